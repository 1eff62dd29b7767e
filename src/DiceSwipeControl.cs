using UnityEngine;

public class DiceSwipeControl : MonoBehaviour {

	public static string juegoAJugar;
	public static DiceSwipeControl Instance;

	void Awake(){
		Instance = this;
	}

	// Lanza el dado: quita el aviso del turno y pasa a GM una tirada de 1 a 6.
	public void lanzarDado(){
		GM.instance.cambiarCanvasAlLanzar ();
		GM.instance.tirarDado (Random.Range (1, 7));
	}

}

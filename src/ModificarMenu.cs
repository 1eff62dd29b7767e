using UnityEngine;
using UnityEngine.SceneManagement;

public class ModificarMenu : MonoBehaviour {

	// El idioma es el que ya guarda GameHelper.IDIOMA (0: inglés, 1: español, 2: portugués).
	public static int idioma {
		get { return GameHelper.IDIOMA; }
		set { GameHelper.IDIOMA = value; }
	}

	// Botón de jugadores: 1 juega contra la máquina, de 2 a 4 jugadores entre sí.
	public void elegirJugadores(int jugadores){
		GM._nJugadores = jugadores;
		SceneManager.LoadScene ("Oca");
	}

}

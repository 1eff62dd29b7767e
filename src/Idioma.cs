/*
 * At Start, copies one of three inspector strings, chosen by ModificarMenu.idioma, into the Text
 * on this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class Idioma : MonoBehaviour {

	public string Español;
	public string Ingles;
	public string Portugues;


	// Use this for initialization
	void Start () {
	
		// Indexes other than 0, 1 or 2 leave the text unchanged.
		switch (ModificarMenu.idioma) {

		case 0:		
			gameObject.GetComponent<Text>().text = Ingles;
			break;
		
		case 1:		
			gameObject.GetComponent<Text>().text = Español;
			break;

		case 2:		
			gameObject.GetComponent<Text>().text = Portugues;
			break;

		}

	}

}

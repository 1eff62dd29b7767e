/*
 * Runs a turn-based race for up to four tokens over the board squares in fichas, with index 62 as
 * the last square. A dice value enters through tirarDado. That call either spends a turn the
 * player must sit out or starts moverFicha, which repeats every 0.5 s and steps the token one
 * square at a time. When the steps run out, the landing square's name picks a rule: jump and roll
 * again through pantallaCompletaVolverATirar, sit out turns, end the game, or pass the turn. The
 * ordinary paths end in cambiarTurnoWithDelay plus pantallaCompleta, which return to the overview
 * screen and prepare the next roll. Per-player arrays indexed by turno hold position, waiting
 * turns and bounce target, and coroutines read turno when they resume, not when they start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GM : MonoBehaviour {

	/// <summary>
	/// Set before the scene loads and copied into numeroJugadores in Start; the value 1 means one
	/// human against a second token that rolls by itself.
	/// </summary>
	public static int _nJugadores= 0;
	public Camera camara;
	public GameObject[] fichas;
	public GameObject[] boxGUI;
	public Sprite[] fichasOca;
	public Sprite[] fichasPosada;
	public Sprite[] fichasPozo;
	public Sprite[] fichasCarcel;
	public AudioSource audioSourceElement;
	public AudioSource audioSourceMoverficha;


	public GameObject jugador;
	public GameObject[] jugadores;
	public int turno;
	public GameObject[] dados;
	public GameObject gameCanvas;
	public Sprite[] dado;
    private int numero_dado;
	/// <summary>
	/// Board index per player; -1 means off the board, so the first step lands on fichas[0].
	/// </summary>
	private int[] casilla_jugadores;
    /// <summary>
    /// Turns each player must still sit out; Posada sets 1, Pozo 2 and Carcel 3, and the count
    /// drops each time that player's turn comes up.
    /// </summary>
    private int[] turnos_espera;
    /// <summary>
    /// Square where a bounce off 62 stops, e.g. from 60 with a 5 it is 62 + (62 - 65) = 59.
    /// </summary>
    private int[] casillas_atras;
    /// <summary>
    /// Set when a waiting player's roll is used up; the turn change it asks for is only started at
    /// the next tirarDado call.
    /// </summary>
    private bool cambioDeTurno;
    /// <summary>
    /// While true, LateUpdate keeps the camera over the token whose turn it is.
    /// </summary>
    private bool jugadorActivo;
	private GameObject dadoCopia;

	public int numeroJugadores=0;

	private string[] nombreJugadores;

	public GameObject canvasFichas;
	public GameObject canvasJuego;
	private Color32 rojo;
	private Color32 verde;
	private Color32 amarillo;
	private Color32 azul;
	/// <summary>
	/// Indexed by player in the same order as nombreJugadores, so colores[0] goes with the
	/// "AMARILLO" panel.
	/// </summary>
	private Color32[] colores;
	public static GM instance=null;


	/// <summary>
	/// Each message array is indexed by idioma: 0 English, 1 Spanish, 2 Portuguese.
	/// </summary>
	private string[] _tirarElDado;
	private string[] _pierdeTurno;
	private string[] _vuelveTirar;
	private string[] _haGanado;
	private string[] _quedan;
	private string[] _faltan;
	public GameObject canvasGanar;
	private int idioma;

	public GameObject animacionOca;
	public GameObject animacionDados;
	public GameObject animacionPuente;
	public GameObject animacionPozo;
	public GameObject animacionCarcel;
	public GameObject animacionLaberinto;
	public GameObject animacionPosada;
	public GameObject animacionMuerte;
	public GameObject animacionGanar;

	public AudioClip SonidoDado;
	public AudioClip SonidoOca;
	public AudioClip SonidoPuente;
	public AudioClip SonidoMuerte;
	public AudioClip SonidoPosada;
	public AudioClip SonidoGanar;
	public GameObject manoUnJugador;

	/// <summary>
	/// True while the token walks back from 62 during the current roll; tirarDado clears it before
	/// each roll.
	/// </summary>
	private bool haciaAtras;


	/// <summary>
	/// Only the first GM becomes instance; a later one leaves it unchanged.
	/// </summary>
	void Awake(){
		if (instance == null)
			instance = this;
		
	}




	/// <summary>
	/// Runs after this frame's movement coroutines, so the top-down camera at height 2.5 follows
	/// the token without lag and turns with its yaw.
	/// </summary>
	void LateUpdate () {
		if (jugadorActivo) {
			camara.transform.position=new Vector3 (jugadores [turno].transform.position.x, 2.5f,jugadores[turno].transform.position.z);
			camara.transform.rotation = Quaternion.Euler (90, jugadores [turno].transform.localEulerAngles.y, 0);
		}
	}
	void Start (){
		idioma = ModificarMenu.idioma;
        DiceSwipeControl.juegoAJugar = "Oca";
		// With English the tokens are renamed P1 to P4, because their names are shown in the
		// messages.
		if (idioma == 0) {
			for (int i = 0; i < jugadores.Length; i++) {
				jugadores [i].name = "P" + (i + 1);
			}
		}
		_tirarElDado=new string[3];
		_tirarElDado [0] = " throws the dice";
		_tirarElDado [1] = " tira el dado";
		_tirarElDado [2] = " rolar os dados";
		_pierdeTurno=new string[3];
		_pierdeTurno [0] = " loses his turn";
		_pierdeTurno [1] = " pierde el turno";
		_pierdeTurno [2] = " perde a sua vez";
		_vuelveTirar=new string[3];
		_vuelveTirar [0] = " throws the dice again";
		_vuelveTirar [1] = " vuelve a tirar el dado";
		_vuelveTirar [2] = " rolar novamente o dado";
		_haGanado = new string[3];
		_haGanado [0] = "Won the player ";
		_haGanado [1] = "¡Ha ganado el jugador ";
		_haGanado [2] = "Ele ganhou o jogador ";
		_quedan = new string[3];
		_quedan [0] = "REMAIN";
		_quedan [1] = "QUEDAN";
		_quedan [2] = "TOTAL";
		_faltan = new string[3];
		_faltan [0] = "LEFT";
		_faltan [1] = "FALTAN";
		_faltan [2] = "FALTAN";
		audioSourceElement.loop = false;
		numeroJugadores = _nJugadores;
		rojo=new Color32(236,31,36,255);
		amarillo = new Color32(255,174,0,255);
		verde = new Color32(57,203,99,255);
		azul = new Color32(0,142,255,255);
		colores = new Color32[]{ amarillo, verde, rojo, azul};
		canvasFichas.transform.Find ("ImagenFondo").Find ("TextoPantalla").GetComponent<Text> ().text = jugadores [turno].name + _tirarElDado [idioma];
		canvasFichas.transform.Find ("ImagenFondo").Find ("TextoPantalla").GetComponent<Text> ().color = colores[turno];
		nombreJugadores = new string[]{ "AMARILLO", "VERDE", "ROJO", "AZUL" };
		//casilla actual que va cambiando segun se mueva -1 porque comienza en el inicio
		casilla_jugadores = new int[]{-1,-1,-1,-1};
		//los turnos que tiene que esperar si cae en posada/pozo/carcel
        turnos_espera = new int[4];
		casillas_atras = new int[4];
        
		// The die is spawned with tag Swipe so MoveObject can destroy it once the token starts
		// moving.
		dadoCopia= Instantiate (dados[turno]);
		dadoCopia.tag = "Swipe";
		// In single-player the test is i > 1, so tokens 0 and 1 stay active; otherwise only the
		// first numeroJugadores tokens stay.
		if (numeroJugadores == 1) {
			for (int i = 0; i < jugadores.Length; i++) {
				if (i > numeroJugadores) {
					jugadores [i].SetActive (false);
					boxGUI [i].SetActive (false);
				} else {
					boxGUI [i].GetComponent<Image> ().sprite = fichasOca [i];
				}
				canvasFichas.transform.Find (nombreJugadores [i]).transform.Find ("CASILLAS").Find ("Texto").GetComponent<Text> ().text = _faltan [idioma];
			}
		} else {
			for (int i = 0; i < jugadores.Length; i++) {
				if (i >= numeroJugadores) {
					jugadores [i].SetActive (false);
					boxGUI [i].SetActive (false);
				} else {
					boxGUI [i].GetComponent<Image> ().sprite = fichasOca [i];
				}
				canvasFichas.transform.Find (nombreJugadores [i]).transform.Find ("CASILLAS").Find ("Texto").GetComponent<Text> ().text = _faltan [idioma];
			}
		}
		// The hand prompt appears only on the human's turn in single-player.
		if (turno == 0 && numeroJugadores == 1) {
			manoUnJugador.SetActive (true);
		}
    }
	public void cambiarCanvasAlLanzar(){
		canvasFichas.transform.Find ("ImagenFondo").gameObject.SetActive (false);
	}

	/// <summary>
	/// Takes a rolled value i, shows its die face, plays the spoken number from Resources and then
	/// moves or skips the current player.
	/// </summary>
	public void tirarDado(int i){
		camaraAtras ();
		jugadorActivo = true;
		//cargo la imagen del dado
		canvasJuego.transform.Find ("Dado").Find ("Imagen").GetComponent<Image> ().sprite = dado [i];
		canvasJuego.transform.Find ("Dado").Find ("Imagen2").GetComponent<Image> ().sprite = dado [i];
				

		string aux = "Numeros/"+idioma+"/translate_tts_" + i;
		audioSourceElement.clip = Instantiate (Resources.Load (aux)) as AudioClip;
		audioSourceElement.volume = 1;
		audioSourceElement.Play ();

			// WaitForSeconds(0) still yields, so turno changes only after the rest of this call
			// has run for the current player.
			if (cambioDeTurno) {
				StartCoroutine (cambiarTurnoWithDelay (0));
				cambioDeTurno = false;
			}
		
		haciaAtras = false;
		// Sets the bounce target when the roll reaches or passes 62; with an exact hit the target
		// is 62 itself.
		if (casilla_jugadores [turno] + i >= 62) {
			casillas_atras [turno] = 62 + (62-(casilla_jugadores [turno] + i));
		}
			
		// A waiting player's roll only spends one waiting turn; otherwise the token steps i times,
		// one square every 0.5 s.
		if (turnos_espera [turno] == 0) {
			numero_dado = i;
			InvokeRepeating ("moverFicha", 0.5f, 0.5f);
		} else {
			turnos_espera [turno]--;
            cambioDeTurno=true;
		}


	}

	/// <summary>
	/// Close-up mode: narrow field of view, leftover dice destroyed, game canvas shown instead of
	/// the board overview.
	/// </summary>
	private void camaraAtras(){
		camara.fieldOfView = 30f;
		manoUnJugador.SetActive (false);
		eliminarCopias("Dice");
		canvasJuego.SetActive (true);
		canvasFichas.SetActive (false);
	}
	/// <summary>
	/// Overview mode: camera centred above the board at a wide field of view, with the "Copia"
	/// animations removed.
	/// </summary>
	private void camaraDelante(){
		camara.transform.position=new Vector3 (0,2.5f,0);
		camara.transform.rotation = Quaternion.Euler (90, 0, 0);
		canvasJuego.SetActive (false);
		canvasFichas.SetActive (true);
		camara.fieldOfView = 64.5f;
		eliminarCopias ("Copia");
	}

	/// <summary>
	/// Runs once per square through InvokeRepeating until numero_dado reaches 0.
	/// </summary>
	private void moverFicha(){ 
		camaraAtras ();

		// Standing on 62 with steps left starts the walk back. From 60 with a 5 the token goes 61,
		// 62, 61, 60, 59 and stops on the bounce target.
		if (casilla_jugadores [turno] == 62) {
			haciaAtras = true;

		}

		if (haciaAtras) {
			casilla_jugadores [turno]--;
			if (casilla_jugadores [turno] == casillas_atras[turno]) {
				haciaAtras = false;
				casillas_atras [turno] = 0;
			}
		} else {
			casilla_jugadores [turno]++;
		}
		numero_dado--;

		// The 0.3 s glide ends before the next 0.5 s step starts.
		StartCoroutine(MoveObject(jugadores[turno].transform.position, fichas[casilla_jugadores[turno]].transform.position, jugadores[turno].transform.rotation, fichas[casilla_jugadores[turno]].transform.rotation , 0.3f));
	
		if (numero_dado==0) {
			CancelInvoke ("moverFicha");
			// The landing square's GameObject name selects the rule.
			switch (fichas [casilla_jugadores [turno]].name) {
			case "Oca":
				GameObject animacion = Instantiate (animacionOca, gameCanvas.transform, false);
				animacion.tag = "Copia";
				animacion.SetActive (true);
				// moverOca and moverCasilla store the new index at once, so cambiarTexto already
				// shows the destination count while the token is still waiting to jump.
				moverOca ();
				audioSourceElement.clip=SonidoOca;
				audioSourceElement.Play ();
				cambiarTexto (turno);

				break;
			case "PrimerDado":
				animacion = Instantiate (animacionDados, gameCanvas.transform, false);
				animacion.tag = "Copia";
				animacion.SetActive (true);
				audioSourceElement.clip=SonidoDado;
				audioSourceElement.Play ();
				// Jump squares go through moverCasilla, which keeps turno and lets the same player
				// roll again.
				moverCasilla (52);
				cambiarTexto (turno);
				break;
			case "SegundoDado":
				animacion = Instantiate (animacionDados, gameCanvas.transform, false);
				animacion.tag = "Copia";
				animacion.SetActive (true);
				audioSourceElement.clip=SonidoDado;
				audioSourceElement.Play ();
				moverCasilla (25);
				cambiarTexto (turno);
				break;
			case "PrimerPuente":
				animacion = Instantiate (animacionPuente, gameCanvas.transform, false);
				animacion.tag = "Copia";
				animacion.SetActive (true);
				audioSourceElement.clip=SonidoPuente;
				audioSourceElement.Play ();
				moverCasilla (11);
				cambiarTexto (turno);
				break;
			case "SegundoPuente":
				animacion = Instantiate (animacionPuente, gameCanvas.transform, false);
				animacion.tag = "Copia";
				audioSourceElement.clip=SonidoPuente;
				audioSourceElement.Play ();
				animacion.SetActive (true);
				moverCasilla (5);
				cambiarTexto (turno);
				break;
			case "Muerte":
				animacion = Instantiate (animacionMuerte, gameCanvas.transform, false);
				animacion.tag = "Copia";
				animacion.SetActive (true);
				audioSourceElement.clip=SonidoMuerte;
				audioSourceElement.Play ();
				// Muerte sends the token back to square 0, still through moverCasilla.
				moverCasilla (0);
				cambiarTexto (turno);
				break;
			case "UltimaOca":
				animacion = Instantiate (animacionOca, gameCanvas.transform, false);
				animacion.tag = "Copia";
				animacion.SetActive (true);
				audioSourceElement.clip=SonidoOca;
				audioSourceElement.Play ();
				// The token goes straight to 62 and the win screen follows after 3 s; no turn
				// change is started.
				StartCoroutine(MoveObjectWithDelay(jugadores[turno].transform.position, fichas[62].transform.position, jugadores[turno].transform.rotation, fichas[62].transform.rotation , 0.5f));
				casilla_jugadores [turno] = 62;
				StartCoroutine(ganarJuegoFicha(3f));

				break;
			case "Ficha":
				// Ordinary square: both coroutines wait 1.5 s, and pantallaCompleta uses whatever
				// turno holds when it resumes.
				StartCoroutine (cambiarTurnoWithDelay(1.5f));
				colocarCasilla (casilla_jugadores [turno]);
				StartCoroutine(pantallaCompleta(1.5f));
				cambiarTexto (turno);
				break;
            case "Posada":
				animacion = Instantiate (animacionPosada, gameCanvas.transform, false);
				animacion.tag = "Copia";
				animacion.SetActive (true);
                // Posada makes the player sit out one turn, Pozo two and Carcel three; each waits
                // 5.5 s, Carcel 6 s, before passing the turn.
                turnos_espera[turno]=1;
				boxGUI [turno].GetComponent<Image> ().sprite = fichasPosada [turno];
				StartCoroutine (cambiarTurnoWithDelay(5.5f));
                textoEspera(turno);
				audioSourceElement.clip = SonidoPosada;
				audioSourceElement.Play ();
					colocarCasilla (casilla_jugadores [turno]);
				StartCoroutine (pantallaCompleta (5.5f));


                break;
            case "Pozo":
				animacion = Instantiate (animacionPozo, gameCanvas.transform, false);
				animacion.tag = "Copia";
				animacion.SetActive (true);
                turnos_espera[turno]=2;
				boxGUI [turno].GetComponent<Image> ().sprite = fichasPozo [turno];
				StartCoroutine (cambiarTurnoWithDelay(5.5f));
                textoEspera(turno);
				audioSourceElement.clip = SonidoPosada;
				audioSourceElement.Play ();
					colocarCasilla (casilla_jugadores [turno]);
				StartCoroutine (pantallaCompleta (5.5f));
                break;
			case "Laberinto":
				animacion=Instantiate (animacionLaberinto, gameCanvas.transform, false);
				animacion.tag = "Copia";
				audioSourceElement.clip=SonidoPosada;
				audioSourceElement.Play ();
				animacion.SetActive (true);
				moverCasilla (30);
				cambiarTexto (turno);
				break;
			case "Fin":
				// Landing on the square named "Fin" shows the win screen at once.
				StartCoroutine (ganarJuegoFicha(0));
				break;
			case "Carcel":
				animacion = Instantiate (animacionCarcel, gameCanvas.transform, false);
				animacion.tag = "Copia";
				animacion.SetActive (true);
                turnos_espera[turno]=3;
                textoEspera(turno);
				audioSourceElement.clip = SonidoPosada;
				audioSourceElement.Play ();
					StartCoroutine (cambiarTurnoWithDelay(6f));
				boxGUI [turno].GetComponent<Image> ().sprite = fichasCarcel [turno];
				StartCoroutine (pantallaCompleta (6f));
                break;
            }
		}
	}
	/// <summary>
	/// Shows the squares still left to 62, e.g. 22 for a token on 40.
	/// </summary>
	private void cambiarTexto(int turno){
		canvasFichas.transform.Find (nombreJugadores [turno]).transform.Find ("CASILLAS").Find ("Texto").GetComponent<Text> ().text = _faltan[idioma];
		canvasFichas.transform.Find (nombreJugadores [turno]).transform.Find ("CASILLAS").GetComponent<Text> ().text = (62 - casilla_jugadores [turno]) + "";
	}
    /// <summary>
    /// Reuses the same panel to show the waiting turns left instead of squares.
    /// </summary>
    private void textoEspera(int turno){
		canvasFichas.transform.Find (nombreJugadores [turno]).transform.Find ("CASILLAS").Find ("Texto").GetComponent<Text> ().text = _quedan[idioma];
        canvasFichas.transform.Find (nombreJugadores [turno]).transform.Find ("CASILLAS").GetComponent<Text> ().text = turnos_espera [turno] + "";
	}

	/// <summary>
	/// Searches forward from the next square for the next goose; if none is found, no jump or
	/// re-roll is started.
	/// </summary>
	private void moverOca(){
		for (int i = casilla_jugadores[turno]+1; i < fichas.Length; i++) {
			if (fichas[i].name=="Oca"||fichas[i].name=="UltimaOca") {
				moverCasilla(i);
				break;
			}
		}
	}
	/// <summary>
	/// The jump starts after 1 s and takes 0.5 s, and the re-roll screen comes at 3.5 s, after the
	/// jump has ended.
	/// </summary>
	private void moverCasilla(int i){
		StartCoroutine(MoveObjectWithDelay(jugadores[turno].transform.position, fichas[i].transform.position, jugadores[turno].transform.rotation, fichas[i].transform.rotation , 0.5f));
		casilla_jugadores [turno] = i;
		StartCoroutine(pantallaCompletaVolverATirar(3.5f));
	}

	private void colocarCasilla(int i){
		casilla_jugadores [turno] = i;
	}

	/// <summary>
	/// Destroys every object with the given tag; dice use "Dice" or "Swipe", animations "Copia".
	/// </summary>
	private void eliminarCopias(string name){
		GameObject[] copias = GameObject.FindGameObjectsWithTag (name);
		for (int i = 0; i < copias.Length; i++) {
			Destroy (copias [i]);
		}
	}

	/// <summary>
	/// Glides the current token from source to target over overTime seconds with Lerp on Time.time,
	/// then snaps it exactly onto the target.
	/// </summary>
	IEnumerator MoveObject(Vector3 source, Vector3 target,Quaternion sourceRot,Quaternion targetRot, float overTime) {
		eliminarCopias ("Swipe");
		float startTime = Time.time;
		audioSourceMoverficha.Play ();
		while(Time.time < startTime + overTime) {
			jugadores[turno].transform.position = Vector3.Lerp(source, target, (Time.time - startTime)/overTime);
			jugadores[turno].transform.rotation = Quaternion.Lerp(sourceRot,targetRot,(Time.time - startTime)/overTime);
			yield return null;
		}
		jugadores[turno].transform.position = target;
		jugadores[turno].transform.rotation = targetRot;
	}
	/// <summary>
	/// Same glide after a 1 s pause, so the landing animation is seen first; it plays no step
	/// sound.
	/// </summary>
	IEnumerator MoveObjectWithDelay(Vector3 source, Vector3 target,Quaternion sourceRot,Quaternion targetRot, float overTime) {
		yield return new WaitForSeconds(1);
		eliminarCopias ("Swipe");
		float startTime = Time.time;
		while(Time.time < startTime + overTime) {
			jugadores[turno].transform.position = Vector3.Lerp(source, target, (Time.time - startTime)/overTime);
			jugadores[turno].transform.rotation = Quaternion.Lerp(sourceRot,targetRot,(Time.time - startTime)/overTime);
			yield return null;
		}
		jugadores[turno].transform.rotation = targetRot;
		jugadores[turno].transform.position = target;
	}
	/// <summary>
	/// After the delay, returns to the overview and prepares the player in turno, which by now is
	/// the next one.
	/// </summary>
	IEnumerator pantallaCompleta(float time){
		yield return new WaitForSeconds (time);
		canvasFichas.transform.Find ("ImagenFondo").gameObject.SetActive(true);
		camaraDelante();
		int turnoM = turno;
		// All tokens are drawn at order 1 and the current one at 2, so it shows on top when tokens
		// share a square.
		for (int i = 0; i < jugadores.Length; i++) {
			jugadores [i].transform.Find ("Imagen").GetComponent<SpriteRenderer> ().sortingOrder = 1;
		}
		jugadores [turnoM].transform.Find ("Imagen").GetComponent<SpriteRenderer> ().sortingOrder = 2;
		if (turnos_espera [turnoM] == 0) {
			cambiarTexto (turnoM);
			StartCoroutine (tirarDadoCPU (1));
			boxGUI [turnoM].GetComponent<Image> ().sprite =fichasOca [turnoM];
			canvasFichas.transform.Find ("ImagenFondo").Find ("TextoPantalla").GetComponent<Text> ().text = jugadores [turnoM].name + _tirarElDado [idioma];
			canvasFichas.transform.Find ("ImagenFondo").Find ("TextoPantalla").GetComponent<Text> ().color = colores[turnoM];
			dadoCopia= Instantiate (dados[turnoM]);
			dadoCopia.tag = "Swipe";
		} else {
			canvasFichas.transform.Find ("ImagenFondo").Find ("TextoPantalla").GetComponent<Text> ().text = jugadores [turnoM].name +    _pierdeTurno [idioma];
			canvasFichas.transform.Find ("ImagenFondo").Find ("TextoPantalla").GetComponent<Text> ().color = colores[turnoM];
            turnos_espera [turnoM]--;
            textoEspera (turnoM);
			StartCoroutine (cambiarTurnoWithDelay(0));
			StartCoroutine (pantallaCompleta (1.5f));
		}
		eliminarCopias ("Copia");
		// Stops the camera follow so the overview position set by camaraDelante stays.
		jugadorActivo = false;
		if (turno == 0 && numeroJugadores == 1) {
			manoUnJugador.SetActive (true);
		}
		yield return null;
	}

	/// <summary>
	/// Same player rolls again: overview screen, "throws again" message and a new die, with no
	/// change of turno.
	/// </summary>
	IEnumerator pantallaCompletaVolverATirar(float time){
		yield return new WaitForSeconds (time);
		camaraDelante();
		StartCoroutine (tirarDadoCPU (1));
		if (turno == 0 && numeroJugadores == 1) {
			manoUnJugador.SetActive (true);
		}
		canvasFichas.transform.Find ("ImagenFondo").Find ("TextoPantalla").GetComponent<Text> ().text = 	jugadores [turno].name + _vuelveTirar [idioma];
		canvasFichas.transform.Find ("ImagenFondo").Find ("TextoPantalla").GetComponent<Text> ().color = colores[turno];
		canvasFichas.transform.Find ("ImagenFondo").gameObject.SetActive(true);
		dadoCopia= Instantiate (dados[turno]);
		dadoCopia.tag = "Swipe";
		jugadorActivo = false;
		yield return null;
	}

	/// <summary>
	/// Rolls by itself only for token 1 in single-player, after the given delay; for any other turn
	/// it does nothing.
	/// </summary>
	IEnumerator tirarDadoCPU(float time){
		if (turno == 1 && numeroJugadores== 1) {
			yield return new WaitForSeconds (time);
			DiceSwipeControl.Instance.lanzarDado();
		}
		yield return null;
	}
	/// <summary>
	/// Shows the win animation with a player number of turno + 1 in that player's colour, and swaps
	/// the game canvas for the end canvas.
	/// </summary>
	IEnumerator ganarJuegoFicha(float time){
		yield return new WaitForSeconds(time);
		GameObject animg = Instantiate (animacionGanar, gameCanvas.transform, false);
		animg.tag = "Copia";
		int ganador = turno + 1;
		if (ganador == 5) {
			ganador = 1;
		}
		animg.transform.Find("Texto").GetComponent<Text> ().text = _haGanado[idioma] + ganador + "!";
		animg.transform.Find("Texto").GetComponent<TextFx.TextFxUGUI> ().color = colores[turno];
		audioSourceElement.clip=SonidoGanar;
		audioSourceElement.Play ();
		animg.SetActive (true);
		canvasJuego.SetActive (false);
		canvasGanar.SetActive (true);
		yield return null;
	}
	/// <summary>
	/// Single-player toggles turno between 0 and 1; otherwise turno wraps from numeroJugadores - 1
	/// back to 0, e.g. with 3 players 2 goes to 0.
	/// </summary>
	IEnumerator cambiarTurnoWithDelay(float time){
		yield return new WaitForSeconds (time);
		if (numeroJugadores == 1) {
			if (turno == numeroJugadores) {
				turno = 0;
			} else {
				turno = 1;
			}
		}else if (turno == numeroJugadores-1) {
			turno = 0;
		}else {
			turno++;
	}
		yield return null;
}
}

// Programa de ejemplo: hace la parte de Unity sobre el sustituto de stubs/. Construye en código las
// escenas "Menu" y "Oca" (con marcadores vacíos donde Unity tendría el arte), corre fotogramas de
// 0.1 s, pulsa los botones del menú y pasa al dado los gestos del jugador.
// Uso: dotnet run --project Oca.csproj -- [rate|more|share|http(s)://…|ad|video]… [1-4]
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	// El objeto del menú, con GameHelper y ModificarMenu.
	public static GameObject menu;
	/// <summary>
	/// Names of the four per-player counter objects that EscenaOca hangs under canvasFichas;
	/// Pantalla reads them in this order, after its three fixed entries.
	/// </summary>
	static readonly string[] marcadores = { "AMARILLO", "VERDE", "ROJO", "AZUL" };

	/// <summary>
	/// Returns 0 when a game is won and 1 when 100000 frames of 0.1 s pass without a winner. The
	/// first frame after loading Menu runs Start on the menu's components before the labels and
	/// title are printed.
	/// </summary>
	public static int Main(string[] args){
		RegistrarEscenas ();
		SceneManager.LoadScene ("Menu");
		Motor.Fotograma (0.1f);
		GameHelper ayuda = menu.GetComponent<GameHelper> ();
		Console.WriteLine (string.Join (" | ", ayuda.txtRate.text, ayuda.txtMoreGames.text, ayuda.txtShare.text));
		Console.WriteLine (menu.transform.Find ("Titulo").GetComponent<Text> ().text);
		int jugadores = 2;
		// Only a numeric last argument is taken as the player count, and the other arguments are
		// buttons. Example: the arguments rate 3 give jugadores 3 and the button list [rate]; the
		// arguments rate share give 2 players and both buttons.
		if (args.Length > 0 && int.TryParse (args [args.Length - 1], out int numero)) {
			jugadores = numero;
			args = args.Take (args.Length - 1).ToArray ();
		}
		foreach (string boton in args)
			Pulsar (boton);
		// Loading Oca destroys every living object, the menu included, so Main uses nothing from
		// the menu scene after this point.
		menu.GetComponent<ModificarMenu> ().elegirJugadores (jugadores);

		string[] antes = new string[0];
		for (int i = 0; i < 100000; i++) {
			Motor.Fotograma (0.1f);
			string[] pantalla = Pantalla ();
			// Pantalla always returns seven entries, so entries are compared by index. A hidden
			// entry is null and is never printed, and because antes starts empty the first frame
			// prints every visible entry.
			for (int j = 0; j < pantalla.Length; j++)
				if (pantalla [j] != null && (j >= antes.Length || pantalla [j] != antes [j]))
					Console.WriteLine (pantalla [j]);
			antes = pantalla;
			if (GM.instance.canvasGanar.activeSelf)
				return 0;
			// Only people's dice are thrown here; TurnoDePersona leaves out the one-player case
			// with turno 1.
			if (TurnoDePersona ())
				DiceSwipeControl.Instance.lanzarDado ();
		}
		Console.WriteLine ("Nadie ha ganado");
		return 1;
	}

	// Los botones del menú, por su nombre en la línea de órdenes.
	public static void Pulsar(string boton){
		GameHelper ayuda = menu.GetComponent<GameHelper> ();
		switch (boton) {
		case "rate":
			ayuda.openRate ();
			break;
		case "more":
			ayuda.openLinkBradevan ();
			break;
		case "share":
			ayuda.shareGame ();
			break;
		case "ad":
			GameHelper.ShowIntestitial ();
			break;
		case "video":
			GameHelper.RequestRewardBasedVideo ();
			GameHelper.ShowRewardBasedVideo ();
			break;
		default:
			if (boton.StartsWith ("http://") || boton.StartsWith ("https://"))
				ayuda.openLink (boton);
			else
				Console.Error.WriteLine ("Botón desconocido: " + boton);
			break;
		}
	}

	// Hay un dado que lanzar en la pantalla y el turno no es de la máquina.
	public static bool TurnoDePersona(){
		GM gm = GM.instance;
		// All three conditions must hold: some active object tagged Swipe, canvasFichas active,
		// and not the one-player game with turno 1. Example: numeroJugadores 1 with turno 0 gives
		// true, and numeroJugadores 1 with turno 1 gives false.
		return GameObject.FindGameObjectsWithTag ("Swipe").Length > 0 && gm.canvasFichas.activeSelf && !(gm.numeroJugadores == 1 && gm.turno == 1);
	}

	// Lo que muestra la pantalla: el aviso del turno y la cara del dado mientras se ven (null si no),
	// el contador de cada jugador y el texto del ganador.
	public static string[] Pantalla(){
		GM gm = GM.instance;
		// These Find chains need the Oca scene built by EscenaOca to be loaded; a missing child
		// gives null, and the next call on it throws.
		Text aviso = gm.canvasFichas.transform.Find ("ImagenFondo").Find ("TextoPantalla").GetComponent<Text> ();
		Image cara = gm.canvasJuego.transform.Find ("Dado").Find ("Imagen").GetComponent<Image> ();
		// The winner text exists only once a copy of animacionGanar, named with the (Clone) suffix
		// that Instantiate adds, is a direct child of gameCanvas.
		Transform ganar = gm.gameCanvas.transform.Find ("animacionGanar(Clone)");
		return new[] {
			aviso.gameObject.activeInHierarchy ? "Turno: " + aviso.text : null,
			cara.gameObject.activeInHierarchy ? "Dado: " + cara.sprite?.name : null,
			ganar == null ? null : "Ganador: " + ganar.Find ("Texto").GetComponent<Text> ().text
		}.Concat (marcadores.Select (m => {
			Transform casillas = gm.canvasFichas.transform.Find (m).Find ("CASILLAS");
			// The counter text followed by its child Texto, for instance AMARILLO: 60 FALTAN in
			// the tests.
			return m + ": " + casillas.GetComponent<Text> ().text + " " + casillas.Find ("Texto").GetComponent<Text> ().text;
		})).ToArray ();
	}

	public static void RegistrarEscenas(){
		// This must run before SceneManager.LoadScene, which looks the scene name up in
		// Motor.Escenas.
		Motor.Escenas ["Menu"] = EscenaMenu;
		Motor.Escenas ["Oca"] = EscenaOca;
	}

	static void EscenaMenu(){
		menu = Objeto ("Menu");
		GameHelper ayuda = menu.AddComponent<GameHelper> ();
		menu.AddComponent<ModificarMenu> ();
		ayuda.txtRate = Texto ("txtRate", menu, "Rate");
		ayuda.txtMoreGames = Texto ("txtMoreGames", menu, "More games");
		ayuda.txtShare = Texto ("txtShare", menu, "Share");
		// The title starts empty; the tests show it ends up as the one of these three strings that
		// matches GameHelper.IDIOMA.
		Idioma titulo = Texto ("Titulo", menu, "").gameObject.AddComponent<Idioma> ();
		titulo.Español = "Elige el número de jugadores";
		titulo.Ingles = "Choose the number of players";
		titulo.Portugues = "Escolha o número de jogadores";
	}

	static void EscenaOca(){
		// Squares are indexed 0 to 62, and each one keeps the name Ficha unless a role is assigned
		// to it below.
		string[] casillas = Enumerable.Repeat ("Ficha", 63).ToArray ();
		foreach (int i in new[] { 4, 8, 13, 17, 22, 26, 31, 35, 40, 44, 49, 53 })
			casillas [i] = "Oca";
		casillas [58] = "UltimaOca";
		casillas [5] = "PrimerPuente";
		casillas [11] = "SegundoPuente";
		casillas [18] = "Posada";
		casillas [25] = "PrimerDado";
		casillas [52] = "SegundoDado";
		casillas [30] = "Pozo";
		casillas [41] = "Laberinto";
		casillas [51] = "Carcel";
		casillas [57] = "Muerte";
		casillas [62] = "Fin";
		string[] colores = { "Amarillo", "Verde", "Rojo", "Azul" };

		GM gm = Objeto ("GM").AddComponent<GM> ();
		gm.camara = Objeto ("Main Camera").AddComponent<Camera> ();
		gm.fichas = casillas.Select ((nombre, i) => {
			GameObject ficha = Objeto (nombre);
			// Lays the squares on a grid eight wide: square 58 goes to x 2, z 7.
			ficha.transform.position = new Vector3 (i % 8, 0, i / 8);
			return ficha;
		}).ToArray ();
		gm.jugadores = colores.Select (color => {
			GameObject jugador = Objeto (color);
			Objeto ("Imagen", jugador).AddComponent<SpriteRenderer> ();
			return jugador;
		}).ToArray ();
		gm.boxGUI = colores.Select (color => Objeto ("box" + color)).ToArray ();
		foreach (GameObject box in gm.boxGUI)
			box.AddComponent<Image> ();
		gm.dados = colores.Select (color => Objeto ("dado" + color)).ToArray ();
		gm.dado = Sprites ("cara", 7);
		gm.fichasOca = Sprites ("oca", 4);
		gm.fichasPosada = Sprites ("posada", 4);
		gm.fichasPozo = Sprites ("pozo", 4);
		gm.fichasCarcel = Sprites ("carcel", 4);

		gm.canvasFichas = Objeto ("canvasFichas");
		Texto ("TextoPantalla", Objeto ("ImagenFondo", gm.canvasFichas), "");
		foreach (string marcador in marcadores)
			Texto ("Texto", Texto ("CASILLAS", Objeto (marcador, gm.canvasFichas), "63").gameObject, "");
		// This canvas starts inactive, so the Dado image under it is hidden and Pantalla reports
		// no die face until the canvas is activated.
		gm.canvasJuego = Objeto ("canvasJuego", null, false);
		GameObject dado = Objeto ("Dado", gm.canvasJuego);
		Objeto ("Imagen", dado).AddComponent<Image> ();
		Objeto ("Imagen2", dado).AddComponent<Image> ();
		gm.gameCanvas = Objeto ("gameCanvas");
		gm.canvasGanar = Objeto ("canvasGanar", null, false);
		// Fills the public GM fields animacionOca and the rest by reflection. GetField returns
		// null for a name that GM lacks, and the SetValue call then throws NullReferenceException.
		foreach (string animacion in new[] { "Oca", "Dados", "Puente", "Pozo", "Carcel", "Laberinto", "Posada", "Muerte", "Ganar" })
			typeof(GM).GetField ("animacion" + animacion).SetValue (gm, Objeto ("animacion" + animacion, null, false));
		// TextFxUGUI derives from Text in the stub, so the GetComponent<Text> call in Pantalla
		// finds this component in the winner copy.
		Objeto ("Texto", gm.animacionGanar).AddComponent<TextFx.TextFxUGUI> ();

		gm.audioSourceElement = Objeto ("audioSourceElement").AddComponent<AudioSource> ();
		gm.audioSourceMoverficha = Objeto ("audioSourceMoverficha").AddComponent<AudioSource> ();
		foreach (string sonido in new[] { "Dado", "Oca", "Puente", "Muerte", "Posada", "Ganar" })
			typeof(GM).GetField ("Sonido" + sonido).SetValue (gm, new AudioClip { name = sonido });
		gm.manoUnJugador = Objeto ("manoUnJugador", null, false);
		// The object is active, so its Awake runs as the component is added, and that sets
		// DiceSwipeControl.Instance.
		Objeto ("DiceSwipeControl").AddComponent<DiceSwipeControl> ();
	}

	static GameObject Objeto(string nombre, GameObject padre = null, bool activo = true){
		GameObject objeto = new GameObject (nombre);
		objeto.transform.SetParent (padre?.transform);
		// An inactive object also hides all its descendants, because activeInHierarchy checks
		// every parent.
		objeto.SetActive (activo);
		return objeto;
	}

	static Text Texto(string nombre, GameObject padre, string texto){
		Text t = Objeto (nombre, padre).AddComponent<Text> ();
		t.text = texto;
		return t;
	}

	static Sprite[] Sprites(string nombre, int cuantos){
		return Enumerable.Range (0, cuantos).Select (i => new Sprite { name = nombre + i }).ToArray ();
	}
}

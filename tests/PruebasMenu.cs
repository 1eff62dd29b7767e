/*
 * Exercises the menu scene built by example/Program.cs: the title and labels in each language,
 * what the buttons print through the stubs, and RandomizeArray. Each test loads the menu through
 * CargarMenu, which PruebasJuego also uses to start its games. Shared static state such as
 * GameHelper.IDIOMA, LANG and Console.Out is changed and then put back in finally blocks, and the
 * tests run one at a time because these statics are shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Las estáticas del juego son compartidas: las pruebas van de una en una.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class PruebasMenu {

	[Theory]
	[InlineData (0, "Choose")]
	[InlineData (1, "Elige")]
	[InlineData (2, "Escolha")]
	public void IdiomaPoneElTextoDelIdiomaDelMenu(int idioma, string comienzo){
		// The language is set before loading the menu and reset to 1 afterward, the Spanish value
		// that the expected texts in the game tests rely on.
		ModificarMenu.idioma = idioma;
		try {
			CargarMenu ();
			Assert.StartsWith (comienzo, Program.menu.transform.Find ("Titulo").GetComponent<Text> ().text);
		} finally {
			ModificarMenu.idioma = 1;
		}
	}

	internal static GameHelper CargarMenu(){
		Program.RegistrarEscenas ();
		SceneManager.LoadScene ("Menu");
		// One frame runs Start on the new menu components before the caller reads them.
		Motor.Fotograma (0.1f);
		return Program.menu.GetComponent<GameHelper> ();
	}

	// Lo que imprimen los botones pulsados.
	static string Pulsar(params string[] botones){
		TextWriter consola = Console.Out;
		StringWriter salida = new StringWriter ();
		// Output is captured by swapping Console.Out and restored in finally, so a button that
		// throws leaves the console as it was.
		Console.SetOut (salida);
		try {
			foreach (string boton in botones)
				Program.Pulsar (boton);
		} finally {
			Console.SetOut (consola);
		}
		return salida.ToString ();
	}

	[Fact]
	public void LasEtiquetasSiguenElIdiomaDelSistema(){
		string lang = Environment.GetEnvironmentVariable ("LANG");
		Environment.SetEnvironmentVariable ("LANG", "pt_BR.UTF-8");
		try {
			GameHelper ayuda = CargarMenu ();
			Assert.Equal (new[] { "Avalie", "Mais jogos", "Compartilhar" }, new[] { ayuda.txtRate.text, ayuda.txtMoreGames.text, ayuda.txtShare.text });
		} finally {
			// Restoring a null value removes LANG again.
			Environment.SetEnvironmentVariable ("LANG", lang);
		}
	}

	[Fact]
	public void LosEnlacesAbrenSusDirecciones(){
		CargarMenu ();
		string salida = Pulsar ("rate", "more", "https://example.org/oca");
		Assert.Contains ("OpenURL: " + GameHelper.URL_ANDROID_MARKET_GAME, salida);
		Assert.Contains ("OpenURL: " + GameHelper.URL_ANDROID_MARKET_BRADEVAN, salida);
		Assert.Contains ("OpenURL: https://example.org/oca", salida);
	}

	[Fact]
	public void CompartirPasaLaDireccionHttpsAStartActivity(){
		CargarMenu ();
		string salida = Pulsar ("share");
		Assert.Contains ("startActivity(android.content.Intent [setAction(android.content.Intent.ACTION_SEND)", salida);
		Assert.Contains ("putExtra(android.content.Intent.EXTRA_TEXT, " + GameHelper.URL_ANDROID_PLAYSTORE_GAME + ")", salida);
	}

	[Fact]
	public void ElIntersticialSeMuestraEnLaSegundaLlamada(){
		CargarMenu ();
		Assert.DoesNotContain ("Anuncio intersticial mostrado", Pulsar ("ad"));
		// The first press prints no interstitial and the second one does, so the order of the
		// presses matters.
		Assert.Contains ("Anuncio intersticial mostrado: ADMOB_INTERSTITIAL_AD_UNIT_ID", Pulsar ("ad"));
	}

	[Fact]
	public void ElVideoConRecompensaSeMuestraTrasPedirlo(){
		CargarMenu ();
		Assert.Contains ("Vídeo con recompensa mostrado: ADMOB_REWARDED_VIDEO_AD_UNIT_ID", Pulsar ("video"));
	}

	[Fact]
	public void RandomizeArrayDejaLosMismosElementos(){
		int[] numeros = Enumerable.Range (0, 20).ToArray ();
		GameHelper.RandomizeArray (numeros);
		// Sorting the result back to 0..19 shows that the shuffle is a permutation, with nothing
		// lost or duplicated.
		Assert.Equal (Enumerable.Range (0, 20), numeros.OrderBy (n => n));
	}
}

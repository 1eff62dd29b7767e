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
		ModificarMenu.idioma = idioma;
		try {
			Program.RegistrarEscenas ();
			SceneManager.LoadScene ("Menu");
			Motor.Fotograma (0.1f);
			Assert.StartsWith (comienzo, Program.menu.transform.Find ("Titulo").GetComponent<Text> ().text);
		} finally {
			ModificarMenu.idioma = 1;
		}
	}

	[Fact]
	public void RandomizeArrayDejaLosMismosElementos(){
		int[] numeros = Enumerable.Range (0, 20).ToArray ();
		GameHelper.RandomizeArray (numeros);
		Assert.Equal (Enumerable.Range (0, 20), numeros.OrderBy (n => n));
	}
}

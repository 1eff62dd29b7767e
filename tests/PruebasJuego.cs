using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Las partidas van por las escenas de example/Program.cs, con tiradas fijas y fotogramas de 0.1 s.
public class PruebasJuego {

	static void Empezar(int jugadores){
		PruebasMenu.CargarMenu ().GetComponent<ModificarMenu> ().elegirJugadores (jugadores);
		Motor.Fotograma (0.1f);
	}

	// Tira cada cara y corre hasta que una persona tiene un dado que lanzar o alguien gana; devuelve
	// todo lo que se vio en la pantalla.
	static HashSet<string> Tirar(params int[] caras){
		HashSet<string> vistas = new HashSet<string> ();
		foreach (int cara in caras) {
			GM.instance.tirarDado (cara);
			for (int i = 0; i < 600; i++) {
				Motor.Fotograma (0.1f);
				vistas.UnionWith (Program.Pantalla ().Where (linea => linea != null));
				if (Program.TurnoDePersona () || GM.instance.canvasGanar.activeSelf)
					break;
			}
		}
		return vistas;
	}

	[Fact]
	public void ElBotonDeJugadoresCargaElTableroYUnaTiradaPasaElTurno(){
		Empezar (3);
		Assert.Equal (3, GM.instance.jugadores.Count (j => j.activeSelf));
		Tirar (3);
		Assert.Contains ("AMARILLO: 60 FALTAN", Program.Pantalla ());
		Assert.Contains ("Turno: Verde tira el dado", Program.Pantalla ());
	}

	[Theory]
	[InlineData ("5", "AMARILLO: 54 FALTAN", "Turno: Amarillo vuelve a tirar el dado")]      // oca: de 4 a 8
	[InlineData ("6,6,3", "AMARILLO: 10 FALTAN", "Turno: Amarillo vuelve a tirar el dado")]  // puente 5→11, oca 17→22, dado 25→52
	[InlineData ("5,5,5,5,6", "AMARILLO: 32 FALTAN", "Turno: Amarillo vuelve a tirar el dado")] // laberinto: de 41 a 30
	[InlineData ("6,6,3,5", "AMARILLO: 62 FALTAN", "Turno: Amarillo vuelve a tirar el dado")] // muerte: de 57 a 0
	[InlineData ("6,6,3,1,6", "AMARILLO: 2 FALTAN", "Turno: Verde tira el dado")]           // de 58 con un 6 rebota a 60
	[InlineData ("6,6,3,1,4", "Ganador: ¡Ha ganado el jugador 1!", null)]                   // llega a 62
	public void LasCasillasAplicanSusReglas(string caras, string esperado, string aviso){
		Empezar (2);
		Tirar (caras.Split (',').Select (int.Parse).ToArray ());
		Assert.Contains (esperado, Program.Pantalla ());
		if (aviso != null)
			Assert.Contains (aviso, Program.Pantalla ());
	}

	[Fact]
	public void LaPosadaHacePerderUnTurno(){
		Empezar (2);
		Tirar (5, 6, 2);   // Amarillo a 14, Verde a 1
		Assert.Contains ("AMARILLO: 1 QUEDAN", Tirar (4));   // Amarillo a la posada (18)
		HashSet<string> vistas = Tirar (1);
		Assert.Contains ("Turno: Amarillo pierde el turno", vistas);
		Assert.Contains ("Turno: Verde tira el dado", Program.Pantalla ());
		Tirar (1);
		Assert.Contains ("Turno: Amarillo tira el dado", Program.Pantalla ());
	}

	[Fact]
	public void ConUnJugadorLaMaquinaTiraSolaYDevuelveElTurno(){
		Empezar (1);
		HashSet<string> vistas = Tirar (3);
		Assert.Contains ("Turno: Verde tira el dado", vistas);
		Assert.Contains (vistas, linea => linea.StartsWith ("VERDE: ") && linea != "VERDE: 63 FALTAN");
		Assert.Equal (0, GM.instance.turno);
		Assert.Contains ("Turno: Amarillo tira el dado", Program.Pantalla ());
	}

	[Fact]
	public void EnInglesLasFichasSonP1aP4(){
		ModificarMenu.idioma = 0;
		try {
			Empezar (4);
			Assert.Equal (new[] { "P1", "P2", "P3", "P4" }, GM.instance.jugadores.Select (j => j.name));
			Assert.Contains ("Turno: P1 throws the dice", Program.Pantalla ());
		} finally {
			ModificarMenu.idioma = 1;
		}
	}
}

// La parte del anfitrión en el sustituto de Unity, propia del sustituto (no es API de Unity): guarda
// las escenas por nombre y corre los fotogramas, como haría el motor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Motor {
		// Constructores de escena por nombre; SceneManager.LoadScene los corre.
		public static readonly Dictionary<string, Action> Escenas = new Dictionary<string, Action> ();

		internal static readonly List<GameObject> vivos = new List<GameObject> ();
		internal static readonly List<Invocacion> invocaciones = new List<Invocacion> ();
		static readonly List<MonoBehaviour> comportamientos = new List<MonoBehaviour> ();
		static readonly List<Rutina> rutinas = new List<Rutina> ();
		internal static decimal tiempo;
		static int fotograma;

		internal class Invocacion { public MonoBehaviour dueño; public string metodo; public decimal proxima, intervalo; }
		class Rutina { public MonoBehaviour dueño; public IEnumerator pasos; public decimal despertar; public int fotograma; }

		// Un fotograma: avanza el tiempo, Start de los nuevos, invocaciones y rutinas que tocan, LateUpdate.
		public static void Fotograma(float segundos){
			tiempo += (decimal)segundos;
			fotograma++;
			comportamientos.RemoveAll (c => c.destruido);
			foreach (MonoBehaviour c in comportamientos.ToList ())
				if (!c.iniciado && !c.destruido && c.gameObject.activeInHierarchy) {
					c.iniciado = true;
					llamar (c, "Start");
				}
			foreach (Invocacion i in invocaciones.ToList ())
				if (invocaciones.Contains (i) && !i.dueño.destruido && i.proxima <= tiempo) {
					i.proxima += i.intervalo;
					llamar (i.dueño, i.metodo);
				}
			invocaciones.RemoveAll (i => i.dueño.destruido);
			foreach (Rutina r in rutinas.ToList ())
				if (!r.dueño.destruido && r.fotograma < fotograma && r.despertar <= tiempo)
					avanzar (r);
			rutinas.RemoveAll (r => r.dueño.destruido);
			foreach (MonoBehaviour c in comportamientos.ToList ())
				if (c.iniciado && !c.destruido && c.gameObject.activeInHierarchy)
					llamar (c, "LateUpdate");
		}

		// Destruye todo lo vivo y construye la escena.
		internal static void cargar(string escena){
			foreach (GameObject g in vivos.ToList ())
				Object.Destroy (g);
			Escenas [escena] ();
		}

		internal static void registrar(MonoBehaviour c){
			if (c == null)
				return;
			c.iniciado = false;
			comportamientos.Add (c);
			if (c.gameObject.activeInHierarchy)
				llamar (c, "Awake");
		}

		// Corre la rutina hasta su primer yield; null la sigue el fotograma siguiente y
		// WaitForSeconds(t) el primero que llegue t segundos después.
		internal static void empezarRutina(MonoBehaviour dueño, IEnumerator pasos){
			Rutina r = new Rutina { dueño = dueño, pasos = pasos };
			rutinas.Add (r);
			avanzar (r);
		}
		static void avanzar(Rutina r){
			if (!r.pasos.MoveNext ()) {
				rutinas.Remove (r);
				return;
			}
			WaitForSeconds espera = r.pasos.Current as WaitForSeconds;
			r.despertar = tiempo + (espera == null ? 0 : (decimal)espera.segundos);
			r.fotograma = fotograma;
		}

		static void llamar(MonoBehaviour c, string metodo){
			MethodInfo m = c.GetType ().GetMethod (metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				((Action)m.CreateDelegate (typeof(Action), c)) ();
		}
	}
}

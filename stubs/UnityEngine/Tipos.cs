// Sustituto de los tipos sencillos de UnityEngine que usa el juego: vectores, colores, cámara, audio,
// sprites, tiempo, recursos, aplicación y azar. Sin render ni sonido: solo guardan sus valores.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){
			t = Math.Clamp (t, 0f, 1f);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	// Guarda los ángulos de Euler: no hay render que necesite cuaterniones.
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z){ return new Quaternion { eulerAngles = new Vector3 (x, y, z) }; }
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t){
			return new Quaternion { eulerAngles = Vector3.Lerp (a.eulerAngles, b.eulerAngles, t) };
		}
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a){ this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Camera : Component { public float fieldOfView = 60f; }
	public class AudioClip : Object { }
	public class AudioSource : Component {
		public bool loop;
		public AudioClip clip;
		public float volume = 1f;
		public void Play(){ }
	}
	public class Sprite : Object { }
	public class SpriteRenderer : Component { public int sortingOrder; }

	public static class Time {
		public static float time { get { return (float)Motor.tiempo; } }
	}
	public class WaitForSeconds {
		internal readonly float segundos;
		public WaitForSeconds(float seconds){ segundos = seconds; }
	}

	public static class Resources {
		// Un AudioClip con el nombre del archivo si Resources/<path>.<extensión> está junto al programa.
		public static Object Load(string path){
			string carpeta = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string nombre = Path.GetFileName (path);
			bool existe = Directory.Exists (carpeta) && Directory.EnumerateFiles (carpeta, nombre + ".*").Any ();
			return existe ? new AudioClip { name = nombre } : null;
		}
	}

	public enum SystemLanguage { English, Portuguese, Spanish }

	public static class Application {
		// El idioma del sistema sale de la variable LANG.
		public static SystemLanguage systemLanguage {
			get {
				string lang = Environment.GetEnvironmentVariable ("LANG") ?? "";
				return lang.StartsWith ("es") ? SystemLanguage.Spanish : lang.StartsWith ("pt") ? SystemLanguage.Portuguese : SystemLanguage.English;
			}
		}
		// Hace de la versión del dispositivo, no del editor.
		public static bool isEditor { get { return false; } }
		public static void OpenURL(string url){ Console.WriteLine ("OpenURL: " + url); }
	}

	public static class Random {
		static readonly System.Random azar = new System.Random ();
		public static int Range(int min, int max){ return azar.Next (min, max); }
	}
}

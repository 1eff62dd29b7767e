// Sustituto de UnityEngine.UI y UnityEngine.SceneManagement: textos e imágenes guardan lo que se les
// pone; LoadScene pasa la escena al Motor.
using UnityEngine;

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
		public Color32 color;
	}
	public class Image : Component { public Sprite sprite; }
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName){ Motor.cargar (sceneName); }
	}
}

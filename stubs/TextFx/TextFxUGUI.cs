// Sustituto del componente TextFxUGUI del paquete TextFx: un Text, sin sus efectos animados.
namespace TextFx {
	public class TextFxUGUI : UnityEngine.UI.Text { }
}

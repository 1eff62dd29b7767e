// Sustituto del SDK de anuncios (GoogleMobileAds.Api): sin red, una carga se completa al momento y
// Show imprime qué bloque de anuncios se mostró y lo descarga.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public const string TestDeviceSimulator = "SIMULATOR";
		public class Builder {
			public Builder AddTestDevice(string deviceId){ return this; }
			public AdRequest Build(){ return new AdRequest (); }
		}
	}

	public class InterstitialAd {
		readonly string bloque;
		bool cargado;
		public InterstitialAd(string adUnitId){ bloque = adUnitId; }
		public void LoadAd(AdRequest request){ cargado = true; }
		public bool IsLoaded(){ return cargado; }
		public void Show(){
			Console.WriteLine ("Anuncio intersticial mostrado: " + bloque);
			cargado = false;
		}
		public void Destroy(){ cargado = false; }
		// Sin red ninguna carga falla, así que el aviso no llega nunca.
		public event EventHandler<EventArgs> OnAdFailedToLoad { add {} remove {} }
	}

	public class RewardBasedVideoAd {
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd ();
		string bloque;
		public void LoadAd(AdRequest request, string adUnitId){ bloque = adUnitId; }
		public bool IsLoaded(){ return bloque != null; }
		public void Show(){
			Console.WriteLine ("Vídeo con recompensa mostrado: " + bloque);
			bloque = null;
		}
	}
}

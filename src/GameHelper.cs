using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.UI;

public class GameHelper : MonoBehaviour {

    public Text txtRate;
    public Text txtMoreGames;
    public Text txtShare;

    public static int IDIOMA = 1; // 0: English, 1: Spanish, 2: Portuguese

    // Url
    public static string URL_ANDROID_MARKET_BRADEVAN = "market://search?q=pub:bradeVan"; // Market bradeVan
    public static string URL_ANDROID_MARKET_GAME = "market://details?id=com.bradevan.boardgameskids"; // Market juego

    public static string URL_ANDROID_PLAYSTORE_GAME = "https://play.google.com/store/apps/details?id=com.bradevan.boardgameskids"; // Playstore Market juego

    // Share
    public static string SHARE_title = "Educational Games 5";
    public static string SHARE_subject = "bradeVan games";

    /// <summary>
    /// Matches the SystemLanguage enum name as text; any other language keeps the labels set in the
    /// editor.
    /// </summary>
    void Start() {
        if(Application.systemLanguage.ToString() == "Spanish") {
            txtRate.text = "Puntuar";
            txtMoreGames.text = "Más juegos";
            txtShare.text = "Compartir";
        }else if (Application.systemLanguage.ToString() == "Portuguese") {
            txtRate.text = "Avalie";
            txtMoreGames.text = "Mais jogos";
            txtShare.text = "Compartilhar";
        }
    }

    // Abre el market de aplicaciones en el juego
    public static void openLinkRate()
    {
        string url = URL_ANDROID_MARKET_GAME;
        Application.OpenURL(url);
    }


    // Abre el market de aplicaciones
    public void openLinkBradevan()
    {
        string url = URL_ANDROID_MARKET_BRADEVAN;
        Application.OpenURL(url);
    }

    // Abre una url con los links a las redes sociales
    public void openLink(string socialLink)
    {
        Application.OpenURL(socialLink);
    }

    public void openRate() {
        openLinkRate();
    }

    // Inicializa el intestitial adMob
    static InterstitialAd interstitial; // adMob (anuncios)
    /// <summary>
    /// Each call destroys the previous interstitial and builds a new one.
    /// </summary>
    public static void RequestInterstitial()
    {
        
        print("*** RequestInterstitial");
        string adUnitId = "ADMOB_INTERSTITIAL_AD_UNIT_ID"; // ID de adMob interestitial

        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = new InterstitialAd(adUnitId);
        // Si la carga falla, se destruye y la siguiente llamada a ShowIntestitial pide otro.
        interstitial.OnAdFailedToLoad += (sender, args) => { interstitial.Destroy(); interstitial = null; };
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)       // Simulator.
            .AddTestDevice("TEST_DEVICE_ID_1")
            .AddTestDevice("TEST_DEVICE_ID_2")
            .Build();

        interstitial.LoadAd(request);
    }

    public static void ShowIntestitial()
    {
        print("*** ShowIntestitial");

        // The first call only starts loading, so nothing is shown until a later call.
        if(interstitial == null)
        {
            RequestInterstitial();
        }
        else
        {
            // A new load starts only after an ad was shown, so a load in progress is not
            // discarded.
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                RequestInterstitial();
            }
        }
    }

    public static RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Instance is a singleton, so repeated calls reload the same object.
    /// </summary>
    public static void RequestRewardBasedVideo()
    {
        print("---------------> RequestRewardBasedVideo");

        string adUnitId = "ADMOB_REWARDED_VIDEO_AD_UNIT_ID";

        // Get singleton reward based video ad reference.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Create empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the rewarded video ad with the request.
        rewardBasedVideo.LoadAd(request, adUnitId);
    }


    public static void ShowRewardBasedVideo() {
        print("---------------> ShowRewardBasedVideo");
        if (rewardBasedVideo.IsLoaded())
        {
            print("---------------> ShowRewardBasedVideo: Show");
            rewardBasedVideo.Show();
        }

        // Reloads after every call so an ad can be ready next time.
        RequestRewardBasedVideo();
    }

    public void shareGame()
    {
        // AndroidJavaClass needs the Android runtime, so in the editor sharing does nothing.
        if (!Application.isEditor)
        {
            AndroidJavaClass jclass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject jobject = new AndroidJavaObject("android.content.Intent");

            // setAction and putExtra return the Intent itself, hence the typed Call.
            jobject.Call<AndroidJavaObject>("setAction", jclass.GetStatic<string>("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");

            jobject.Call<AndroidJavaObject>("putExtra", jclass.GetStatic<string>("EXTRA_TITLE"), SHARE_title);
            // Sends the https store address rather than the market: link, so recipients get a web
            // link.
            jobject.Call<AndroidJavaObject>("putExtra", jclass.GetStatic<string>("EXTRA_TEXT"), URL_ANDROID_PLAYSTORE_GAME);
            jobject.Call<AndroidJavaObject>("putExtra", jclass.GetStatic<string>("EXTRA_SUBJECT"), SHARE_subject);
            jobject.Call<AndroidJavaObject>("setType", "text/plain");

            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

            currentActivity.Call("startActivity", jobject);
        }
    }

    /// <summary>
    /// In-place Fisher–Yates shuffle. Range(int,int) excludes its upper bound, so randomIndex runs
    /// from i to length-1 and an element may stay put. An empty array is left as is.
    /// </summary>
    public static void RandomizeArray<T>(T[] array)
    {
        int length = array.Length;
        for (int i = 0; i < length; i++)
        {
            int randomIndex = UnityEngine.Random.Range(i, length);
            T temp = array[i];
            array[i] = array[randomIndex];
            array[randomIndex] = temp;
        }
    }

}

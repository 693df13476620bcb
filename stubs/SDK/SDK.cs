// Stand-in for the ads and analytics SDK (not rebuilt): it prints what it is asked to do. An
// interstitial shows only once loaded (opened, then dismissed), else it fails; a banner loads.
// Once started, it reports finished a frame later, after startSDK has returned.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 67 // events the scripts listen to that this stand-in never raises
namespace SDK.Api
{
    public class AdListenerEventAgr : EventArgs
    {
        public string param;
    }

    public class LBListenerEventAgr : EventArgs
    {
        public int requestCode;
        public int requestResult;
    }

    public class SDKControl
    {
        public event EventHandler SDKFinishedListener;
        public event EventHandler SDKFinishedExcuteListener;
        public event EventHandler SDKErrorListener;

        public void startSDK()
        {
            Debug.Log("SDK: started");
            GameObject runner = new GameObject("~SDK");
            UnityEngine.Object.DontDestroyOnLoad(runner);
            runner.AddComponent<SDKRunner>().StartCoroutine(Finish(runner));
        }

        IEnumerator Finish(GameObject runner)
        {
            yield return null;
            UnityEngine.Object.Destroy(runner);
            if (SDKFinishedListener != null) SDKFinishedListener(this, EventArgs.Empty);
            if (SDKFinishedExcuteListener != null) SDKFinishedExcuteListener(this, EventArgs.Empty);
        }

        public void showTest(string message) { Debug.Log("SDK: " + message); }
        public void exitApp() { Application.Quit(); }
    }

    /// <summary>Runs the SDK's report on the engine's frames.</summary>
    public class SDKRunner : MonoBehaviour { }

    public class GAControl
    {
        public void trackAppView() { Debug.Log("GA: app view"); }
        public void trackScreenView(string screen) { Debug.Log("GA: screen view " + screen); }
    }

    public class LBControl
    {
        public event EventHandler<LBListenerEventAgr> LBOnActivityResult;

        public void onActivityResult(int requestCode, int requestResult) { Debug.Log("LB: activity result " + requestCode + " " + requestResult); }
        public void disConnect() { Debug.Log("LB: disconnected"); }
    }

    public class InterstitialAdControl
    {
        HashSet<string> loaded = new HashSet<string>();

        public event EventHandler<AdListenerEventAgr> AdOpened;
        public event EventHandler<AdListenerEventAgr> AdFailed;
        public event EventHandler<AdListenerEventAgr> AdDismissed;

        public void setAdListener() { }

        public void loadAd(string id)
        {
            loaded.Add(id);
            Debug.Log("Ads: loaded " + id);
        }

        public void showAd(string id)
        {
            AdListenerEventAgr args = new AdListenerEventAgr { param = id };
            if (!loaded.Remove(id)) { Debug.Log("Ads: " + id + " is not loaded"); if (AdFailed != null) AdFailed(this, args); return; }
            Debug.Log("Ads: showing " + id);
            if (AdOpened != null) AdOpened(this, args);
            if (AdDismissed != null) AdDismissed(this, args);
        }
    }

    public class BannerAdControl
    {
        public event EventHandler AdOpened;
        public event EventHandler<AdListenerEventAgr> AdFailed;
        public event EventHandler AdDismissed;
        public event EventHandler AdLoaded;

        public void setBannerAdListener() { }

        public void loadBannerAd()
        {
            Debug.Log("Ads: banner loaded");
            if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
        }
    }
}

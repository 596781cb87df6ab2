/*
 * Sets up Appodeal interstitial and rewarded video ads and drives a reward button in either the
 * menu or the game scene. Update shows the button only while a rewarded video is loaded and
 * unused, and plays the video when _button reports a click. The finish callback then grants the
 * reward: the IsSaveMe flag on _gameInterface in game, or five coins stored under "Coints" in the
 * menu. An interstitial shows once isGameOver is true and an interstitial is loaded.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class _advertice : MonoBehaviour, IRewardedVideoAdListener
{
    public GameObject ButtonGame, ButtonMenu, Camera;
    public bool isMenu, isGame, DontShowVideo, DontShowInter;
    public string appKey;
    public bool isGameOver;
    public int Money;

    void Start()
    {
        appKey = "YOUR_APPODEAL_APP_KEY";
        Appodeal.disableLocationPermissionCheck();
        Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO);
        // Registers this object for the listener callbacks below; onRewardedVideoFinished is where
        // the reward is handed out.
        Appodeal.setRewardedVideoCallbacks(this);

        // The buttons start hidden until Update sees a loaded video.
        if (isMenu)
        {
            ButtonMenu.SetActive(false);
        }
        if (isGame)
        {
            ButtonGame.SetActive(false);
        }

        Money = PlayerPrefs.GetInt("Coints");
    }

    void Update()
    {
        // DontShowVideo is set after one show and never cleared here, so the button offers at most
        // one video for the life of this component.
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO) && DontShowVideo == false)
        {
            if (isMenu)
            {
                ButtonMenu.SetActive(true);
                if (ButtonMenu.GetComponent<_button>().IsClick == true)
                {
                    ShowVideo();
                    DontShowVideo = true;
                    // Clearing IsClick keeps the same held press from starting another show on the
                    // next frame.
                    ButtonMenu.GetComponent<_button>().IsClick = false;
                }
            }
            if (isGame)
            {
                ButtonGame.SetActive(true);
                if (ButtonGame.GetComponent<_button>().IsClick == true)
                {
                    ShowVideo();
                    DontShowVideo = true;
                    ButtonGame.GetComponent<_button>().IsClick = false;
                }
            }
        }

        else
        {
            if (isGame)
            {
                ButtonGame.SetActive(false);
            }
            if (isMenu)
            {
                ButtonMenu.SetActive(false);
            }
        }

        // isGameOver is cleared after the show, so each game over plays one interstitial. While
        // none is loaded, the request waits and is retried every frame.
        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL) && isGameOver == true)
        {
            print("inter");
            ShowInter();
            DontShowInter = true;
            isGameOver = false;
        }
    }

    void ShowInter()
    {
        Appodeal.show(Appodeal.INTERSTITIAL);
    }

    void ShowVideo()
    {
        Appodeal.show(Appodeal.REWARDED_VIDEO);
    }

    public void onRewardedVideoLoaded()
    {
        print("Video loaded");
    }

    public void onRewardedVideoFailedToLoad()
    {
        print("Video failed");
    }

    public void onRewardedVideoShown()
    {
        print("Video shown");
    }

    public void onRewardedVideoClosed()
    {
        print("Video closed");
    }

    public void onRewardedVideoFinished(int amount, string name)
    {
        if (isGame == true)
        {
            Camera.GetComponent<_gameInterface>().IsSaveMe = true;
        }

        if (isMenu == true)
        {
            // Money was read at Start, so the stored total is that value plus 5 for each finished
            // video.
            Money += 5;
            PlayerPrefs.SetInt("Coints", Money);
        }
    }
}

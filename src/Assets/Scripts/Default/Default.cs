/*
 * Shows a startup splash and then loads the game's first scene. Start picks the splash from the
 * platform and the distribution channel: a fading logo texture, a full-screen movie, or no splash
 * at all. Each path ends in StartGame, which calls EnterGame to load either the test login scene
 * or the main game scene. The movie path depends on the app pausing while the native player runs.
 * isMoviePlaying is set before playback, so OnApplicationPause can treat the next resume as the
 * end of the movie and continue from there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Default : MonoBehaviour
{
    private bool isMoviePlaying = false;
    public Texture2D logoTexture;

    // Use this for initialization
    void Start()
    {
        // GATransit.Start runs before any splash branch, so it happens on every platform and
        // channel.
        GATransit.Start();

        if (Application.platform == RuntimePlatform.Android)
        {
            if (Global.Channel == ChannelType.Android_Vtc)
            {
                // Fades the logo in over 2 seconds and out over 1, so the whole splash lasts 3
                // seconds before the scene loads.
                StartCoroutine(this.PlayDefaultTexture(2, 1));
            }
            else if (Global.Channel == ChannelType.Android_YaoWan
                || Global.Channel == ChannelType.Android_ZHZW
                || Global.Channel == ChannelType.Android_Laohu
                || Global.Channel == ChannelType.Android_360
                || Global.Channel == ChannelType.Android_Xiaomi
                || Global.Channel == ChannelType.Android_Wandoujia
                || Global.Channel == ChannelType.Android_Oppo
                || Global.Channel == ChannelType.Android_JinLi
                || Global.Channel == ChannelType.Android_PPS
                || Global.Channel == ChannelType.Android_KuPai
                || Global.Channel == ChannelType.Android_YiWan
                || Global.Channel == ChannelType.Android_Tencent
                || Global.Channel == ChannelType.Android_JiFeng
                || Global.Channel == ChannelType.Android_ElroTor_Google 
                || Global.Channel == ChannelType.Android_ElroTor_Asus)
            {
                this.PlayDefaultMovie();
            }
            else
            {
                // Android channels not listed above skip the splash and load the game straight
                // away.
                MoviePlayFinishedCallback();
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Global.Channel == ChannelType.Channel_Kuaiyong_Jailbreak 
                || Global.Channel == ChannelType.Channel_Haima_Jailbreak 
                || Global.Channel == ChannelType.Channel_VTC_iOS)
            {
                StartCoroutine(this.PlayDefaultTexture(2, 1));
            }
            else if (Global.Channel == ChannelType.Channel_eFun_iOS)
            {
                // This channel skips the splash and loads the game straight away.
                MoviePlayFinishedCallback();
            }
            else
            {
                this.PlayDefaultMovie();
            }
        }
        else
        {
            // Any platform other than Android and iPhone, the editor included, uses the logo fade.
            StartCoroutine(this.PlayDefaultTexture(2, 1));
        }
    }

    private void PlayDefaultMovie()
    {
        // The flag must be set before playback starts, because the resume that follows the movie
        // is the only signal this script gets that the movie has ended.
        isMoviePlaying = true;
        Handheld.PlayFullScreenMovie("Default.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
    }

    private void OnApplicationPause(bool paused)
    {
        // Only a resume counts, and only while a movie is marked as playing. Clearing the flag
        // first means a later pause and resume cannot load the scene a second time.
        if (!paused && isMoviePlaying)
        {
            isMoviePlaying = false;
            MoviePlayFinishedCallback();
        }
    }

    private void MoviePlayFinishedCallback()
    {
        StartGame();
    }

    IEnumerator PlayDefaultTexture(float inTime , float outTime)
    {
        // With no logo texture assigned, the fade is skipped and the game loads at once.
        if (logoTexture == null)
        {
            StartGame();
            yield break;
        }

        // Adds a camera overlay that shows the logo, then fades its alpha to 1 over inTime and
        // waits for that same time.
        iTween.CameraFadeAdd(logoTexture);
        iTween.CameraFadeTo(1, inTime);
        yield return new WaitForSeconds(inTime);

        iTween.CameraFadeTo(0, outTime);
        yield return new WaitForSeconds(outTime);

        // The overlay is removed before the scene changes.
        iTween.CameraFadeDestroy();

        StartGame();
    }

    /// <summary>
    /// Public so DownloadObbExample can call it once the expansion download succeeds.
    /// </summary>
    public void StartGame()
    {
        EnterGame();
    }

    IEnumerator CheckAndroidObb()
    {
        string expPath = GooglePlayDownloader.GetExpansionFilePath();
        if (expPath != null)
        {
            string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
            if (mainPath == null)
            {
                DownloadObbExample obbScript = this.gameObject.GetComponent<DownloadObbExample>();
                if (obbScript != null)
                {
                    obbScript.StartDownload();
                }
                yield break;
            }
        }
    }

    private void EnterGame()
    {
        // Global.TEST_VERSION decides whether the test login scene or the main game scene is
        // loaded.
        if (Global.TEST_VERSION)
        {
            Application.LoadLevel("TestLogin");
        }
        else
        {
            Application.LoadLevel("MainGame");
        }
    }
}

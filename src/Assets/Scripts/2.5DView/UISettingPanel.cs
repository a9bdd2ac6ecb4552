using UnityEngine;

/// <summary>
/// The settings page (UIPageName.Setting, from the city HUD's settings button): the music and the sound switch,
/// each showing and setting SoundManage's state (kept in PlayerPrefs), and the close back to the city.
/// Prefab: /package_UI/Player/UISettingPanel
/// </summary>
public class UISettingPanel : UIBase
{
    public UILabel _labelMusic;
    public UILabel _labelSound;

    public void Init()
    {
        UpdateView();
    }

    // the switches' buttons
    public void ClickMusic()
    {
        // Flips the current state and redraws at once so the label follows SoundManage.
        SoundManage.MusicSwitch(!SoundManage.GetMusicOn());
        UpdateView();
    }

    public void ClickSound()
    {
        SoundManage.SoundSwitch(!SoundManage.GetSoundOn());
        UpdateView();
    }

    // SoundManage's "mute" states are true while the music / the sounds play
    private void UpdateView()
    {
        _labelMusic.text = Language.Get(SoundManage.GetMusicOn() ? "开" : "关");
        _labelSound.text = Language.Get(SoundManage.GetSoundOn() ? "开" : "关");
    }

    /// <summary>
    /// Also releases the panel's object through PGResouceManage, so this instance is not reused
    /// after Close.
    /// </summary>
    public override void Close()
    {
        base.Close();
        PGResouceManage.Instance.DestroyRes(gameObject);
    }
}

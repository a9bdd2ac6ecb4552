/*
 * Per-title UI state: id, new and owned flags, and title info.
 */
using UnityEngine;

public class CUITitleData  {
    public int _id;
    public bool _isNew;
    public bool _isHave;
    public WSTitleInfo _wdTitleInfo = new WSTitleInfo();
}

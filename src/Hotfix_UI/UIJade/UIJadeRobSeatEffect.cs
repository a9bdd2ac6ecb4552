using UnityEngine;
using ixteTro;

/// <summary>
/// The seat-robbing animation of a jade table: this player's head against the seated player's,
/// then whether the seat was taken. Part of /package_UI/JADE/UI_Jade_Table_Panel.
/// </summary>
public class UIJadeRobSeatEffect : MonoBehaviour
{
    public UISprite _iconSelf;
    public UISprite _iconTarget;
    public UILabel _labelResult;
    public float _showSeconds = 2.0f;

    private string _selfModelPath;
    private int _targetIcon;

    public void Hide()
    {
        CancelInvoke("Hide");
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Prepares the heads before the rob request goes out.
    /// </summary>
    public void Init(string selfModelPath, int targetIcon)
    {
        _selfModelPath = selfModelPath;
        _targetIcon = targetIcon;
        _iconSelf.spriteName = Game.getGame().GetIconNameWithIconId(Game.getGame()._playerInfo.IconId);
        _iconTarget.spriteName = Game.getGame().GetIconNameWithIconId(targetIcon);
        _labelResult.text = string.Empty;
    }

    /// <summary>
    /// Shows the answer of the rob and hides itself after a while.
    /// </summary>
    public void StartAnim(JadeTableRobSeatResponse resp)
    {
        gameObject.SetActive(true);
        bool success = resp != null && resp.messageResponse != null && resp.messageResponse.state == 0;
        if (success)
        {
            _labelResult.text = Language.Get("抢座成功！");
        }
        else
        {
            string msg = resp != null && resp.messageResponse != null ? resp.messageResponse.msg : string.Empty;
            _labelResult.text = string.IsNullOrEmpty(msg) ? Language.Get("抢座失败！") : msg;
        }
        CancelInvoke("Hide");
        Invoke("Hide", _showSeconds);
    }
}

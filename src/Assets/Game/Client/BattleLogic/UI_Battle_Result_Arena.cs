/*
 * Shows the rank from the arena fight response. A click on either the close button or the
 * background destroys the panel through PGResouceManage, with no continue callback.
 */
using UnityEngine;

// Shown over the victory panel after an arena fight: the rank the player has reached.
public class UI_Battle_Result_Arena : MonoBehaviour
{
    public UILabel _labelRank;
    public UIButton _btnClose;
    public GameObject _btnBg;

    private void Close()
    {
        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }

    public void Init(ixteTro.ArenaFightResponse resp)
    {
        if (_labelRank != null)
        {
            _labelRank.text = resp.currentRank.ToString();
        }
        if (_btnClose != null)
        {
            // Both clicks reach OnBtnClick by its string name, so renaming that method breaks them
            // without any compile error.
            WSUITools.GetOrAddUIButtonMessage(_btnClose.gameObject, this.gameObject, "OnBtnClick");
        }
        if (_btnBg != null)
        {
            WSUITools.GetOrAddUIButtonMessage(_btnBg, this.gameObject, "OnBtnClick");
        }
    }

    void OnBtnClick(GameObject obj)
    {
        Close();
    }
}

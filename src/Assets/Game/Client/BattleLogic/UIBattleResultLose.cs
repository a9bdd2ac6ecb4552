using UnityEngine;

// The result panel of a lost battle (/package_UI/Battle/UI_Battle_Result_Lose): a word of comfort
// or the reason of the loss; any click goes on (back to the city) and closes it.
public class UIBattleResultLose : MonoBehaviour
{
    public UILabel _labelDescrip;
    public UILabel _labelNotice;
    public UIButton _btnContinue;
    public GameObject _btnBg;

    private OnDelegateWithNoArgs _continueCallback;

    private void Close()
    {
        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }

    public void Init(OnDelegateWithNoArgs continueCallback, string descrip, string notice)
    {
        _continueCallback = continueCallback;
        if (_labelDescrip != null)
        {
            _labelDescrip.text = descrip;
        }
        if (_labelNotice != null)
        {
            _labelNotice.text = notice;
            NGUITools.SetActive(_labelNotice.gameObject, !string.IsNullOrEmpty(notice));
        }
        if (_btnContinue != null)
        {
            WSUITools.GetOrAddUIButtonMessage(_btnContinue.gameObject, this.gameObject, "OnBtnClick");
        }
        if (_btnBg != null)
        {
            WSUITools.GetOrAddUIButtonMessage(_btnBg, this.gameObject, "OnBtnClick");
        }
    }

    void OnBtnClick(GameObject obj)
    {
        if (_continueCallback != null)
        {
            _continueCallback();
        }
        Close();
    }
}

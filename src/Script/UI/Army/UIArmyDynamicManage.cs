/*
 * Switches the army screen's general panel between detail text, the card image, and pop-up
 * equipment and accompany windows, passing requests up to the owning UIArmyManage. Detail and
 * image are in-place panels: choosing either one hides both, then records the state and general.
 * Equipment and accompany are created as separate windows that hide the data view and card model.
 * Their close callbacks restore those and call Show with the stored general, which shows the last
 * in-place state again. SetArmyManage must be called before those windows open, since that path
 * uses the manager without a null check.
 */
using UnityEngine;
public enum UIArmyDynamicState
{
    NULL,
    DETAIL,
    IMAGE,
    EQUIP,
    ACCOMPANY
}
public class UIArmyDynamicManage : MonoBehaviour {

    public UIArmyDynamicDetail _detailUI;
    public UICard _cardUI;
    public UIArmyAccompany _accompanyUI;
    public UIArmyEquip _equipUI;

    GeneralInfo _general;
    /// <summary>
    /// Last in-place state. Show(GeneralInfo) reuses it, so closing a pop-up returns to the same
    /// view.
    /// </summary>
    public UIArmyDynamicState _state = UIArmyDynamicState.DETAIL;

    UIArmyManage _armyManage;

    public void Show(GeneralInfo info)
    {
        Show(_state, info);
    }

    public void SetArmyManage(UIArmyManage armyManage)
    {
        _armyManage = armyManage;
    }

    public void Show(UIArmyDynamicState state,GeneralInfo info)
    {
        // Pop-up states skip this block, so _state and _general stay on the view underneath, which
        // the close callbacks return to.
        if (state != UIArmyDynamicState.EQUIP && state != UIArmyDynamicState.ACCOMPANY)
        {
            DisableAll();
            _state = state;
            _general = info;
        }
        switch (state)
        {
            // NULL leaves both panels hidden.
            case UIArmyDynamicState.NULL:
                break;
            case UIArmyDynamicState.DETAIL:
                _detailUI.gameObject.SetActive(true);
                _detailUI.Init(info);
                break;
            case UIArmyDynamicState.IMAGE:
                _cardUI.gameObject.SetActive(true);
                _cardUI.UpdateGeneralInfo(info, false);
                break;
            case UIArmyDynamicState.EQUIP:
			UnityEngine.Object childres = PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Army_Equip", ".prefab", typeof(GameObject), false);
			GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, childres as GameObject, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Child);
                _equipUI = child.GetComponent<UIArmyEquip>();
                ShowDataUI(false);
                _armyManage.SetCardModelDisplay(false);
                _equipUI.Init(info,this);
                break;
            case UIArmyDynamicState.ACCOMPANY:
                UnityEngine.Object accres = PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Army_Accompany", ".prefab",typeof(GameObject), false);
                GameObject acc = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, accres as GameObject, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                _accompanyUI = acc.GetComponent<UIArmyAccompany>();
                ShowDataUI(false);
                _armyManage.SetCardModelDisplay(false);
                _accompanyUI.Init(info, this);
                break;
        }
    }

    void DisableAll()
    {
        _detailUI.gameObject.SetActive(false);
        _cardUI.gameObject.SetActive(false);
    }

    public void AccompanyHeadClick(GeneralInfo info,GeneralInfo master)
    {
        _armyManage.ShowAccompanyGeneral(info, master);
    }

    public void UpdateContentUI()
    {
        _armyManage.UpdateContentUI();
    }

    public void UpdateHeadUI()
    {
        _armyManage.UpdateHeadUI();
    }

    public void OpenAchieveWay(WSAchieveWayStageType stageType, int stageId)
    {
        _armyManage.OpenAchieveWay(stageType,stageId, RefreshUI);
    }

    public void ShowDataUI(bool show)
    {
        _armyManage.ShowDataUI(show);
    }

    /// <summary>
    /// Only the equipment window is refreshed, and only while it is open, because its close
    /// callback clears _equipUI.
    /// </summary>
    public void RefreshUI()
    {
        if (_equipUI != null)
            _equipUI.RefreshUI();
    }

    /// <summary>
    /// This overload ignores its argument and forwards the call.
    /// </summary>
    public void RefreshUI(int tmp)
    {
        RefreshUI();
    }

    public void SetCloseGuide()
    {
        if (_armyManage != null)
        {
            _armyManage.SetCloseGuide();
        }
    }

    public void ReleaseResouce()
    {
        if (_cardUI != null)
            _cardUI.ReleaseAll();
    }

    public void HandleMoneyShortage()
    {
        if (_armyManage != null)
        {
            _armyManage.HandleMoneyShortage();
        }
    }

    /// <summary>
    /// The window reference is cleared first so RefreshUI stops targeting it. Then the data view
    /// and card model are restored and the last in-place view is rebuilt.
    /// </summary>
    public void EquipCloseCallback()
    {
        _equipUI = null;
        ShowDataUI(true);
        UpdateContentUI();
        _armyManage.SetCardModelDisplay(true);
        Show(_general);
    }

    public void AccompanyCloseCallback()
    {
        _accompanyUI = null;
        ShowDataUI(true);
        UpdateContentUI();
        _armyManage.SetCardModelDisplay(true);
        Show(_general);
    }
}

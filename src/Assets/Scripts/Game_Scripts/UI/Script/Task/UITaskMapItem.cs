/*
 * One chapter map. It fetches a common or elite instance by id and fills its fixed element slots
 * with that instance's stages. It then sets up the chest bar. Clicks from the elements pass
 * through OnItemClick to the select callback. The slot index decides which element subclass each
 * slot holds.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITaskMapItem : MonoBehaviour
{
    public UITaskMapItemBox _boxUI;

    public List<UITaskMapElement> _taskList = new List<UITaskMapElement>();
    public List<PGUITextureTools> _textureList = new List<PGUITextureTools>();

    private OnDelegateWithInt _selectTask;
    private OnDelegateWithInt _boxCallback;

    private PGInstanceInfo _instanceInfo;

    private int _targetStage;

    public void Init(OnDelegateWithInt del, OnDelegateWithInt del2, int id, bool isCommon, int targetStage)
    {
        _selectTask = del;
        _boxCallback = del2;
        _targetStage = targetStage;

        if (isCommon)
        {
            // The bool chooses which player instance list the id is looked up in.
            _instanceInfo = Game.getGame()._playerInfo.GetCommonInstance(id);
        }
        else
        {
            _instanceInfo = Game.getGame()._playerInfo.GetEliteInstance(id);
        }

        RefreshUI();
    }

    public void RefreshUI()
    {
        // The loop runs to the shorter of the two lists. Extra slots stay as they were, and extra
        // stages get no slot.
        for (int i = 0; i < _taskList.Count && i < _instanceInfo._stageList.Count; i++)
        {
            bool showArrow = false;
            // Only the stage whose id equals the target stage gets the arrow.
            if (_targetStage == _instanceInfo._stageList[i]._id)
            {
                showArrow = true;
            }
            UITaskMapElement item = _taskList[i];
            // The layout is fixed: slots 0, 2, 4 and 6 are small, 1 and 5 are medium, and 3 and 7
            // are big. Each subclass Init hides the base one rather than overriding it, so the
            // cast is what calls the subclass version. The cast also requires the prefab's
            // component to match. Slots past 7 are never initialised.
            if (i == 0 || i == 2 || i == 4 || i == 6)
            {
                UITaskMapElementSmall itemSmall = (UITaskMapElementSmall)item;
                // Whether a node is enabled comes from the instance's own availability check for
                // that stage id.
                itemSmall.Init(_instanceInfo._stageList[i], _instanceInfo.isStageAvaliable(_instanceInfo._stageList[i]._id), showArrow, OnItemClick);
            }
            else if (i == 1 || i == 5)
            {
                UITaskMapElementMedium itemMedium = (UITaskMapElementMedium)item;
                itemMedium.Init(_instanceInfo._stageList[i], _instanceInfo.isStageAvaliable(_instanceInfo._stageList[i]._id), showArrow, OnItemClick);
            }
            else if (i == 3 || i == 7)
            {
                UITaskMapElementBig itemBig = (UITaskMapElementBig)item;
                itemBig.Init(_instanceInfo._stageList[i], _instanceInfo.isStageAvaliable(_instanceInfo._stageList[i]._id), showArrow, OnItemClick);
            }
        }

        // The chest bar is set up after the elements and reads the same instance.
        _boxUI.Init(_instanceInfo, _boxCallback);

    }

    public void RefreshBox()
    {
        _boxUI.RefreshUI();
    }

    void OnItemClick(int id)
    {
        if (_selectTask != null)
            _selectTask(id);
    }

    /// <summary>
    /// Returns true only when every texture tool reports finished. An empty list gives true.
    /// </summary>
    public bool IsLoadFinish()
    {
        bool load = true;

        foreach(PGUITextureTools item in _textureList)
        {
            if(!item.IsLoadFinish)
            {
                load = false;
                break;
            }
        }

        return load;
    }
}

/*
 * A manual page that lists combo skills in a table and details the selected one, either as text or
 * as a 3D model. Start copies the prototype list, builds the table and selects the first cell
 * through its Click. Every selection goes through OnCellDidClick, which moves the marker and sets
 * _curIndex. UpdateDetail then draws in the current show type, which ChangeShowType toggles. The
 * model viewer is created on the first 3D view, reused after that, and released in OnDestroy.
 */
using System;
using ixteTro;
using System.Collections.Generic;
using UnityEngine;

public class UIManualComboSkill : MonoBehaviour, OWTableViewDelegate {

    public enum ShowType {
        text,
        model3D,
    }

    private ShowType _curShowType = ShowType.text;

    public GameObject _leftDown;
    public GameObject _rightUp;

    public OWTableView _tableView;
    public GameObject _3dBack;
    public UIManualComboSkillDetail _comboSkillDetail;

    private UIManualComboSkillCell _lastCell;
    private Appreciation _appreciation;
    private int _curIndex;
    private List<WSComboSkillInfo> _infoList = new List<WSComboSkillInfo>();

	// Use this for initialization
	void Start () {
        WSComboSkillInfoContainer container = Game.getGame()._wsComboSkillInfoContainer;
        _infoList.Clear();
        // Copies the whole prototype list so that clearing the local list leaves the container
        // untouched.
        _infoList.AddRange(container._prototypeList.GetRange(0, container._prototypeList.Count));
        _tableView.Init(this);
        _tableView.UpdateTable();
        // The detail view is set up before the first cell is clicked, because that click fills it
        // in.
        _comboSkillDetail.init();
        if (_tableView._cellList.Count > 0) {
            // Clicking the first cell makes the detail show the first skill as soon as the page
            // opens.
            UIManualComboSkillCell cell = (UIManualComboSkillCell) _tableView._cellList[0];
            cell.Click();
        }
	}
	
	public OWTableViewCell ConfigCellAtTable(OWTableView table, int index) {
        if (index < _infoList.Count) {
    		GameObject obj = (GameObject) PGResouceManage.Instance.
	            InstantiateRes("/package_UI/Manual/UIManualComboSkillCell", ".prefab", typeof(GameObject), false);
	        GameObject objInstance = UIRootManage.AddChild(table._uiTable.gameObject, obj);
	        UIManualComboSkillCell cell = objInstance.GetComponent<UIManualComboSkillCell>();
	        cell.UpdateInfo(_infoList[index], index, OnCellDidClick);
	        return cell;
	    }
		return null;
    }
    
    private void OnCellDidClick(int n) {
    	// The index matches the table's cell list, because each cell was given its index in
    	// ConfigCellAtTable.
    	UIManualComboSkillCell cell = (UIManualComboSkillCell) _tableView._cellList[n];
    	// Clicking the cell that is already selected does nothing.
    	if (_lastCell == cell) {
    		return;
    	}
    	if (_lastCell != null) {
    		_lastCell.SetMark(false);
    	}
    	cell.SetMark(true);
    	_lastCell = cell;
    	_curIndex = n;
    	UpdateDetail();
    }

    public void Refresh() {
        _comboSkillDetail.Refresh();
    }

    private void UpdateDetail() {
        if (_curShowType == ShowType.text) {
            ShowTestDetail();
        } else if (_curShowType == ShowType.model3D) {
            Show3DModel();
        }
    }
	
    public void ChangeShowType() {
        if (_curShowType == ShowType.text) {
            _curShowType = ShowType.model3D;
        } else if (_curShowType == ShowType.model3D) {
            _curShowType = ShowType.text;
        }
        UpdateDetail();
    }

    private void Show3DModel() {
        if (_appreciation == null) {
    		GameObject obj = (GameObject) PGResouceManage.Instance.InstantiateRes("/package_UI/Manual/Appreciation", ".prefab", typeof(GameObject), false);
            // Places the viewer at x 10000, away from the origin, before its camera is fitted to
            // the rectangle between the two corner objects.
            obj.transform.position = new Vector3(10000, 0, 0);
    		_appreciation = obj.GetComponent<Appreciation>();
    		_appreciation.Init(_leftDown, _rightUp);
        }
        _appreciation.SetCamera(true);
        _3dBack.SetActive(true);
        // This resets the viewer's loading state, so the model appears only after its play button
        // is pressed.
        _appreciation.InitCombo(_infoList[_curIndex]);
        _comboSkillDetail.gameObject.SetActive(false);
    }

    private void ShowTestDetail() {
        _comboSkillDetail.gameObject.SetActive(true);
        _comboSkillDetail.UpdateInfo(_infoList[_curIndex]);
        _3dBack.SetActive(false);
        // The viewer may not exist yet if 3D mode has never been shown.
        if (_appreciation != null) {
            _appreciation.SetCamera(false);
        }
    }

    //播放合体技
    public void PlayComboSkill() {
        // Appreciation ignores this while a model is loading or has not been shown.
        _appreciation.PlayComboSkill();
    }

    void OnDestroy() {
        if (_appreciation != null && !PGResouceManage.IsDestroying) {
            PGResouceManage.Instance.DestroyRes(_appreciation.gameObject, 0);
        }
    }
}

/*
 * Shows a general's model or a combo skill's model through its own camera, limited to a rectangle
 * of the screen. Awake adds an ObjectShow that is bound to the model node and the camera.
 * InitGenera or InitCombo picks what to show, clears the other choice, sets the loading flag and
 * shows the play button. Play asks ObjectShow to show the choice and waits frame by frame until it
 * finishes. Only after that do the PlaySkill methods trigger named animations.
 */
using ixteTro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Appreciation : MonoBehaviour {
    public enum AppType {
        General,
        Combo,
    }

    public GameObject _modelNode;
    public Camera _camera;
    public GameObject _label;
    public GameObject _button;

    private WSGeneralInfo _curGeneralInfo;
    private WSComboSkillInfo _curComboSkillInfo;
    private ObjectShow _objectShow;
    private bool _isLoading;

    public void Init(GameObject leftDown, GameObject rightUp) {
        // Fits the camera's viewport to the rectangle between the two given UI corner objects.
        _camera.rect = WSUITools.WorldToCameraRect(leftDown.transform.position, rightUp.transform.position);
        NGUITools.SetActive(_button, true);
        // The button triggers Play.
        WSUITools.GetOrAddUIEventTrigger(_button, this, "Play");
        NGUITools.SetActive(_label, false);
    }

    public void Play() {
        StartCoroutine(InPlay());
    }

    private IEnumerator InPlay() {
        if (_curGeneralInfo != null) {
            _isLoading = true;
            NGUITools.SetActive(_button, false);
            NGUITools.SetActive(_label, true);
            _objectShow.Show(_curGeneralInfo);
            while (true) {
                if (_objectShow.IsFinish) {
                    break;
                }
                // Polls ObjectShow once per frame until IsFinish becomes true.
                yield return -1;
            }
            NGUITools.SetActive(_label, false);
            _isLoading = false;
        } else if (_curComboSkillInfo != null) {
            _isLoading = true;
            NGUITools.SetActive(_button, false);
            NGUITools.SetActive(_label, true);
            _objectShow.Show(_curComboSkillInfo);
            while (true) {
                if (_objectShow.IsFinish) {
                    break;
                }
                yield return -1;
            }
            _isLoading = false;
            NGUITools.SetActive(_label, false);
        }

    }

    public void InitGenera(WSGeneralInfo info) {
        _curGeneralInfo = info;
        _curComboSkillInfo = null;
        // Blocks skill playback until Play has finished showing the new model.
        _isLoading = true;
        NGUITools.SetActive(_button, true);
    }

    public void InitCombo(WSComboSkillInfo comboInfo) {
        this._curComboSkillInfo = comboInfo;
        this._curGeneralInfo = null;
        _isLoading = true;
        NGUITools.SetActive(_button, true);
    }
    // Use this for initialization
    void Awake () {
        _objectShow = gameObject.AddComponent<ObjectShow>();
        _objectShow.Init(_modelNode, _camera);
	}
    

    public void PlayComboSkill() {
        // Ignored while a model is loading or has not been shown yet.
        if (!_isLoading) {
            _objectShow.Play("combSkill");
        }

    }

    public void PlaySkill1() {
        if (!_isLoading) {
            _objectShow.Play("attack1");
        }

    }

    public void PlaySkill2() {
        Debug.Log("播放技能2");
        if (!_isLoading) {
            _objectShow.Play("attack2");
        }

    }

    public void PlaySkill3() {
        Debug.Log("播放技能3");
        if (!_isLoading) {
            _objectShow.Play("skill");
        }
    }
	
    void OnDestroy() {
        // The release is skipped while the resource manager is itself being destroyed.
        if (!PGResouceManage.IsDestroying) {
            PGResouceManage.Instance.DestroyRes(_objectShow.gameObject, 0);
        }
    }
	
	public void SetCamera(bool state) {
        _camera.gameObject.SetActive(state);
    }
}

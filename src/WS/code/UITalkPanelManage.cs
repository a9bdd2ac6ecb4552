/*
 * Runs a dialogue panel that shows a list of talk entries one at a time, advancing on each click
 * of the background sprite. ShowTalk stores the list and callback, routes the background click to
 * Talk, and shows the first entry. Each Talk call picks the left or right layout, finds the
 * speaker's name and model path, swaps or moves the 3D model, starts any packaged voice clip, and
 * advances the position. Once the list runs out, Talk calls Close, which stops sound, invokes the
 * callback and releases the panel. _lastModelPath and _lastIsLeft let consecutive lines from one
 * speaker reuse the loaded model.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class UITalkPanelManage : MonoBehaviour
{
    private GameObject _model;
    private bool _lastIsLeft;
    public UILabel _labelPlayerName;
    public UILabel _labelPlayerText;
    public UILabel _labelNpcName;
    public UISprite _bgPlayer;
    public UISprite _bgNpc;
    public UISprite _spBg;
    public GameObject _btnSkip;
    public GameObject _objFinger;
    private List<WSTalkInfo> _talkList;
    private bool _leftTurn;
    private int _position;
    private OnDelegateWithNoArgs _delegate;
    private bool _displayModel;

    private bool _showGuide;
    private string _lastModelPath = string.Empty;

    public void ShowTalk(List<WSTalkInfo> list, OnDelegateWithNoArgs del, bool displayModel = true, bool lockSpeaking = false, bool showSkip = true, bool showGuide = false, float autoDestroyTime = -1f)
    {
        _talkList = list;
        _position = 0;
        _delegate = del;
        _displayModel = displayModel;
        _showGuide = showGuide;
        _btnSkip.SetActive(showSkip);
        // Every tap on the background sends the "Talk" message here, so each click advances
        // exactly one entry; _position is reset first so a reused panel starts from entry 0.
        WSUITools.GetOrAddUIButtonMessage(_spBg.gameObject, gameObject, "Talk");
        Talk();
    }

    public void Talk()
    {
        UIGuideNoForceManage.DestroyInstance();
        if (_position < _talkList.Count)
        {
            WSTalkInfo talk = _talkList[_position];
            // Any side other than LEFT uses the right-hand layout; both layouts share
            // _labelPlayerText for the spoken text.
            if (talk._side == WSTalkSide.LEFT)
            {
                _leftTurn = true;
                _labelPlayerName.gameObject.SetActive(true);
                _labelPlayerText.gameObject.SetActive(true);
                _bgPlayer.gameObject.SetActive(true);
                _bgNpc.gameObject.SetActive(false);
                _labelNpcName.gameObject.SetActive(false);
            }
            else
            {
                _leftTurn = false;
                _labelPlayerName.gameObject.SetActive(false);
                _labelPlayerText.gameObject.SetActive(true);
                _bgPlayer.gameObject.SetActive(false);
                _labelNpcName.gameObject.SetActive(true);
                _bgNpc.gameObject.SetActive(true);
            }

            string modelPath = string.Empty;
            if (_leftTurn)
            {
                // A positive speaker is an NPC id; zero or negative means the local player. If the
                // NPC lookup returns null, the name label keeps its old text and modelPath stays
                // empty, so the current model is left untouched.
                if (talk._speaker > 0)
                {
                    WS2dNpcInfo wsnpc = Game.getGame()._ws2dNpcInfoContainer.GetNpc(talk._speaker);
                    if (wsnpc != null)
                    {
                        _labelPlayerName.text = wsnpc._name;
                        modelPath = wsnpc._source;
                    }
                }
                else
                {
                    _labelPlayerName.text = Game.getGame()._playerInfo._nickName;
                    modelPath = Game.getGame()._playerInfo._modelPath;
                }
                _labelPlayerText.text = string.Empty;
            }
            else
            {
                if (talk._speaker > 0)
                {
                    WS2dNpcInfo wsnpc = Game.getGame()._ws2dNpcInfoContainer.GetNpc(talk._speaker);
                    if (wsnpc != null)
                    {
                        _labelNpcName.text = wsnpc._name;
                        modelPath = wsnpc._source;
                    }
                }
                else
                {
                    _labelNpcName.text = Game.getGame()._playerInfo._nickName;
                    modelPath = Game.getGame()._playerInfo._modelPath;
                }
                _labelPlayerText.text = string.Empty;
            }

            if (!string.IsNullOrEmpty(modelPath))
            {
                // A new path destroys the old model at once and loads the new one only when
                // _displayModel is set, so with models disabled the panel ends up with none.
                // _lastModelPath is updated only after a load finishes.
                if (!_lastModelPath.Equals(modelPath))
                {
                    if (_model != null)
                    {
                        Destroy(_model);
                    }
                    if (_displayModel)
                        StartCoroutine(LoadModel(modelPath, _leftTurn));
                }
                else
                {
                    if (_model != null)
                    {
                        // Same speaker as before: the model is only mirrored to the other side
                        // when the side changed, avoiding a reload.
                        if (_lastIsLeft != _leftTurn)
                        {
                            SetModelPos(_leftTurn);
                        }
                    }
                }
            }

            // Only sound paths beginning with "/package" are played; others are ignored.
            if (!string.IsNullOrEmpty(talk._sound) && talk._sound.StartsWith("/package"))
            {
                StartCoroutine(PlayAudio(talk._sound));
            }
            // "%usename%" becomes the player's nickname wrapped in the [7cfc00]…[-] colour tags,
            // e.g. "Hi %usename%" → "Hi [7cfc00]Ann[-]". Incrementing afterwards makes the next
            // click show the following entry.
            _labelPlayerText.text = _talkList[_position]._content.Replace("%usename%", "[7cfc00]" + Game.getGame()._playerInfo._nickName + "[-]");
            _position++;
           
        }
        else
        {
            Close();
        }
    }

    IEnumerator PlayAudio(string path)
    {
        PGResultObject refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, path, ".mp3", typeof(AudioClip), true));
        // Other sounds are stopped only after the clip has loaded, so a new line's voice cuts off
        // the previous one; the clip is released after its own length.
        SoundManage.StopAllSound();
        AudioClip clip = refRes.Obj as AudioClip;
        SoundManage.PlaySound(clip);
        PGResouceManage.Instance.DestroyRes(refRes.Obj, clip.length);
    }

    public void Close()
    {
        SoundManage.StopAllSound();
        if (_delegate != null)
        {
            _delegate();
        }
        // The callback runs before the panel's own object is released with no delay.
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }

    IEnumerator LoadModel(string path, bool leftTurn)
    {
        // Loading starts a frame later; if another model was assigned while loading, it is
        // destroyed so only one model stays parented here.
        yield return -1;
        PGResultObject refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, path, ".prefab", typeof(GameObject), true));
        GameObject model = refRes.Obj as GameObject;
        model.transform.parent = gameObject.transform;
        if (_model != null)
        {
            Destroy(_model);
        }
        _model = model;
        SetModelPos(leftTurn);
        _lastModelPath = path;
        // The model is scaled up 100 times and its layer is copied to every child so it renders on
        // the panel's layer.
        model.transform.localScale = Vector3.one * 100;
        model.layer = gameObject.layer;
        foreach (Transform child in model.GetComponentsInChildren<Transform>())
        {
            child.gameObject.layer = gameObject.layer;
        }
    }

    private void SetModelPos(bool isLeft)
    {
        // Left puts the model at x = -380 turned 160°; right mirrors it to x = 380 and -160°.
        // _lastIsLeft records the side for Talk's comparison.
        if (isLeft)
        {
            _model.transform.localPosition = new Vector3(-380, -256, -500);
            _model.transform.localEulerAngles = new Vector3(10, 160, 0);
        }
        else
        {
            _model.transform.localPosition = new Vector3(380, -256, -500);
            _model.transform.localEulerAngles = new Vector3(10, -160, 0);
        }
        _lastIsLeft = isLeft;
    }
}

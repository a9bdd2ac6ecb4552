/*
 * Shows one model at a time under a preview node. Each Show passes a general's or combo skill's
 * model path to LoadModel, which destroys the previous model, instantiates the prefab, resets it
 * under the node in that node's layer, enables the camera and plays idle. Call Init first; without
 * it the model goes under this object and no camera is enabled.
 */
using System.Collections;
using UnityEngine;

// Shows a general's (or a combo skill's) model under a node for the manual's appreciation view,
// seen by its own camera, and plays its clips on request. IsFinish is false while a model loads.
public class ObjectShow : MonoBehaviour
{
    GameObject _modelNode;
    Camera _camera;
    GameObject _model;
    Animator _animator;
    /// <summary>
    /// Starts true so IsFinish reports idle before the first Show.
    /// </summary>
    bool _isFinish = true;

    public bool IsFinish
    {
        get { return _isFinish; }
    }

    public void Init(GameObject modelNode, Camera camera)
    {
        _modelNode = modelNode;
        _camera = camera;
    }

    public void Show(WSGeneralInfo info)
    {
        StartCoroutine(LoadModel(info.ModelPath()));
    }

    public void Show(WSComboSkillInfo info)
    {
        StartCoroutine(LoadModel(info.ModelPath()));
    }

    IEnumerator LoadModel(string path)
    {
        _isFinish = false;
        // Only one model is kept. Clearing _animator as well makes Play a no-op until the new
        // model is ready.
        if (_model != null)
        {
            PGResouceManage.Instance.DestroyRes(_model, 0);
            _model = null;
            _animator = null;
        }
        PGResultObject refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, path, ".prefab", typeof(GameObject), true));
        GameObject obj = refRes.Obj as GameObject;
        if (obj == null)
        {
            Debug.LogError("load model fail : " + path);
            _isFinish = true;
            yield break;
        }
        _model = obj;
        // Falls back to this object when Init gave no node.
        Transform parent = _modelNode != null ? _modelNode.transform : transform;
        _model.transform.parent = parent;
        _model.transform.localPosition = Vector3.zero;
        _model.transform.localRotation = Quaternion.identity;
        _model.transform.localScale = Vector3.one;
        NGUITools.SetLayer(_model, parent.gameObject.layer);
        _model.SetActive(true);
        _animator = _model.GetComponentInChildren<Animator>();
        if (_camera != null)
        {
            _camera.enabled = true;
        }
        Play("idle");
        _isFinish = true;
    }

    public void Play(string clipName)
    {
        if (_animator != null)
        {
            _animator.Play(clipName);
        }
    }
}

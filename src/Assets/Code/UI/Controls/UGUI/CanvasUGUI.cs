/*
 * Sets up the root UGUI canvas. Awake adds a GraphicRaycaster, publishes the instance, creates a
 * hidden tooltip object under the canvas and fills the client version text. InitVersionInfo later
 * reveals the resource version line and moves both version texts to the end of the sibling list,
 * so they draw over the canvas's other children.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasUGUI : MonoBehaviour
{
	public static CanvasUGUI _instance = null;
	public Text _resourceVersion;
	public Text _version;
	void Awake()
	{
		GraphicRaycaster rayObj = gameObject.AddComponent<GraphicRaycaster>();
		rayObj.ignoreReversedGraphics = true;


		_instance = this;
		//加载tips信息
		GameObject obj = Instantiate(Resources.Load("UGUI/Prefabs/UGUITooltips")) as GameObject;
		obj.transform.parent = transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.SetActive(false);

		_resourceVersion.gameObject.SetActive(false);
		_version.text = Language.GetForUGUI("客户端版本号:{0}" , Global.ClientVersion);
	}

	public void InitVersionInfo( string versionInfo )
	{
		_resourceVersion.gameObject.SetActive(true);
		_resourceVersion.text = versionInfo;

        _resourceVersion.transform.SetAsLastSibling();
        _version.transform.SetAsLastSibling();

	}
}

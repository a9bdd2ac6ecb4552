/*
 * Drives a loading screen. Awake publishes the instance statically and shows a default title,
 * empty info and scale texts and a full slider, after which other code updates the texts and the
 * slider through the two setters.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResourceLoading : MonoBehaviour {
	
	public static ResourceLoading _Instance = null;
	public Slider _Slider;
	public Text  _LoadingType;
	public Text _LoadingInfo;
	public Text _Scale; 
    void Awake()
    {
		_Instance = this;
		_LoadingType.text = Language.GetForUGUI("努力准备中......");
		_LoadingInfo.text = string.Empty;
		_Scale.text = string.Empty;
		_Slider.value = 1;
    }

	public void UpdateLoadingInfo(string title, string info, string Scale)
	{
		_LoadingType.text = title;
		_LoadingInfo.text = info;
		_Scale.text = Scale;
	}
	
	public void SetSlider( float value)
	{
        _Slider.value = value;
	}
}

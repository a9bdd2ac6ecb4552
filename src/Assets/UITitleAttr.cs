/*
 * Shows one title attribute line by setting its label text.
 */
using UnityEngine;

public class UITitleAttr : MonoBehaviour
{
	public UILabel 		_lbName;
	public void Init(string info)
	{
		_lbName.text = info;
	}
}

/*
 * Describes one queued head text: its string, its label style, its buff type, and the minimum and
 * maximum scale it animates between.
 */
using UnityEngine;

public class UIGeneralHeadInfo
{
	public string _text;
	public UILabelStyleManage.UILabelStyle _style;
	public ixteTro.BuffType _buffType;
	public float _minScale = 1f;
	public float _maxScale = 1.5f;
}

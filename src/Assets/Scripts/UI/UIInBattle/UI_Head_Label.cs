/*
 * Exposes the label of one pooled head text so UI_General_Head_Text can style and animate it.
 */
using UnityEngine;

public class UI_Head_Label : MonoBehaviour 
{
	public  UILabel _label;
}

/*
 * Component that only exposes one UILabel field, _content, to other scripts.
 */
using UnityEngine;

public class UIArmyDecripeCell : MonoBehaviour
{
	public	UILabel 	_content;
}

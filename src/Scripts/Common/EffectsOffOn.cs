/*
 * Shows or hides this GameObject by the game's quality level.
 */
using UnityEngine;

public class EffectsOffOn : MonoBehaviour
{
	public RPGEffectType _type;

	private void Start()
	{
		// Global.CurGameQuality is cast directly to the enum.
		this.SetEffect((RPGEffectType)Global.CurGameQuality);
	}

	public void SetEffect(RPGEffectType type)
	{
		// High shows everything, middle shows only objects tagged middle, normal hides all. Other
		// values leave the active state unchanged.
		if (type == RPGEffectType.high)
		{
			base.gameObject.SetActive(true);
		}
		else if (type == RPGEffectType.middle)
		{
			if (this._type == RPGEffectType.middle)
			{
				base.gameObject.SetActive(true);
			}
			else
			{
				base.gameObject.SetActive(false);
			}
		}
		else if (type == RPGEffectType.normal)
		{
			base.gameObject.SetActive(false);
		}
	}
}

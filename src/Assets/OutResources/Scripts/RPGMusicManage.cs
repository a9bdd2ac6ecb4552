/*
 * Turns the music-play object on or off through NGUI, doing nothing when none is assigned.
 */
using UnityEngine;

public class RPGMusicManage : MonoBehaviour
{
	
	#region 音乐
	public GameObject		    m_iMusicPlay;
	#endregion
	public void On()
	{
		if (m_iMusicPlay != null)
		{
            NGUITools.SetActive(m_iMusicPlay, true);
		}
	}
	
	public void Off()
	{
        if (m_iMusicPlay != null)
		{
            NGUITools.SetActive(m_iMusicPlay, false);
		}
	}
}

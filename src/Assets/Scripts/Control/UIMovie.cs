/*
 * Slideshow on two RawImages. Every m_sep seconds Update advances the frame, and show swaps in the
 * matching picture and text textures at native size.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIMovie : MonoBehaviour 
{
    public Texture[] m_textureA;
    public Texture[] m_txtA;
	public int FrameCount
	{
		get{ return m_textureA.Length; }
	}

    public RawImage m_texture;
    public RawImage m_txt;
    public float m_sep = 5;

    float m_delta = 0;
    int m_curFrame = 0;
	void Start()
	{
		show(m_curFrame);
	}
	public void show(int frame)
	{
        // Past the last frame, playback wraps to frame 0 and resets the counter. For example, with
        // 3 frames, a request for frame 3 shows frame 0.
        if (frame >= FrameCount)
        {
            frame = 0;
            m_curFrame = frame;
        }
        m_texture.texture = m_textureA[frame];
        m_txt.texture = m_txtA[frame];
		m_texture.SetNativeSize();
		m_txt.SetNativeSize();
	}
	
	void Update () 
	{
        m_delta += Time.deltaTime;
        if (m_delta > m_sep)
        {
            // Time beyond m_sep is discarded rather than carried over.
            m_delta = 0;
            m_curFrame++;
            show(m_curFrame);
        }
	}

}

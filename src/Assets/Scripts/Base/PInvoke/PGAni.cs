/*
 * Holds animation event data as a list of named clips, each with its own event list; GetClip
 * returns the first clip whose name matches exactly, or null if none does.
 */
using System.Collections.Generic;
using UnityEngine;


public class PGAni
{
    public class PGAniEvent
    {
        public int _index;//声音有效
        public float _time;
        public string _fun;//声音有效
        public int _enumType;//声音有效
        public string _effectPath;//特效有效
        public WiEffectType _type;
    }

    public class PGAniClip
    {
        public string _clipName;
        public WiAniEventProxy.T_ANI_EVT_TYPE _type;
        public List<PGAniEvent> _list = new List<PGAniEvent>();
    }

    public string _generalPath;
    public WiAniEventProxy.T_ANI_EVT_TYPE _type;

    public List<PGAniClip> _list = new List<PGAniClip>();

    public PGAniClip GetClip(string clipName)
    {
        foreach (PGAniClip pgAniClip in _list)
        {
            if (pgAniClip._clipName == clipName)
            {
                return pgAniClip;
            }
        }

        return null;
    }
}

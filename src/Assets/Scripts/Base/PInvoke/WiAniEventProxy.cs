using UnityEngine;

// Sits on a general's model: the model's animation clips raise their events here
// (clip name and the event's index in the clip), and the general or the model effect
// listening on EvtHandle plays what PGAni lists for that index.
public class WiAniEventProxy : MonoBehaviour
{
    // how a model's clips are played (PGAni's "type" attribute)
    public enum T_ANI_EVT_TYPE
    {
        COMB_GENERAL = 1,        // combo skill: the generals of the combo are shown together
        GENERAL_MULTISTEP = 2,   // a skill that hits its targets one after another
    }

    public delegate void AniEventHandle(string clipName, int index);

    public event AniEventHandle EvtHandle;
}

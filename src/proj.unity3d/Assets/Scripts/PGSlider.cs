/*
 * UISlider subclass whose Unity Start runs the base slider's OnStart setup.
 */
using UnityEngine;

public class PGSlider : UISlider {

	void Start () 
    {
        base.OnStart();
	}
}

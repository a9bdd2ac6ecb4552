/*
 * Logs, on Start, one line per direct child of this object giving its local position as x;y;z, all
 * in a single Debug.Log entry.
 */
using UnityEngine;


public class GetPositionTools : MonoBehaviour
{
    void Start() 
    {
        Output();
    }

    private void Output()
    {
        int childCount = this.gameObject.transform.childCount;
        string strAll = string.Empty;
        for (int i = 0; i < childCount; i++)
        {
            Transform t = this.gameObject.transform.GetChild(i);
            string str = string.Format("{0};{1};{2}", t.localPosition.x, t.localPosition.y, t.localPosition.z);
            strAll += str;
            strAll += "\n";
        }
        Debug.Log(strAll);
    }
	
    void OnGUI()
    {
    }
}

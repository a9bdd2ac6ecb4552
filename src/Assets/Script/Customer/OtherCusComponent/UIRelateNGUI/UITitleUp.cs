/*
 * Sets a label's text and font size, and destroys its own GameObject on request.
 */
using UnityEngine;

public class UITitleUp : MonoBehaviour
{ 
     public UILabel _info;
     public void Init(string info,int size)
     {
         _info.text = info;
         _info.fontSize = size;
     }
     public void DestroyUI()
     {
         Destroy(this.gameObject);
     }
}

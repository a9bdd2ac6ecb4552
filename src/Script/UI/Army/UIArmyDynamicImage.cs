/*
 * Shows a general's portrait. Show finds the player's general by ID and starts a coroutine that
 * loads its image from the icon package into the texture. The loaded object is kept so OnDestroy
 * can hand it back to the resource manager.
 */
using UnityEngine;
using System.Collections;

public class UIArmyDynamicImage : MonoBehaviour
{
    public UITexture _texture;
    Object refRes;
    public void Show(long id)
    {
        GeneralInfo info = Game.getGame()._playerInfo.GetGeneralWithGID(id);
        if (info != null)
        {
            StartCoroutine(LoadTexture("/package_image_icon/"+info._baseGeneralInfo._image));
        }
    }

    IEnumerator LoadTexture(string textureName)
    {
        PGResultObject result = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(result, textureName, ".jpg", typeof(Texture2D), true));
        refRes = result.Obj;
        _texture.mainTexture = refRes as Texture2D;
    }

    void OnDestroy()
    {
        if (!PGResouceManage.IsDestroying && refRes != null)
        {
            PGResouceManage.Instance.DestroyRes(refRes, 0f);
        }
    }
}

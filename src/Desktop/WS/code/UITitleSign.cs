/*
 * Shows the image for a title id on a UITexture. The id is looked up in the game's title table and
 * the named .png is loaded asynchronously into the texture; when the id is unknown, the texture is
 * cleared.
 */
using UnityEngine;
using System.Collections;

public class UITitleSign : MonoBehaviour
{
    public UITexture _texture;
    public void SetTitle(int titleId)
    {
        WSTitleInfo info = Game.getGame()._wsTitleInfoContainer.GetTitleInfoByID(titleId);
        if (info != null)
        {
            StartCoroutine(LoadTexture(info._texName));
        }
        else
        {
            _texture.mainTexture = null;
        }
    }

    IEnumerator LoadTexture(string path)
    {
        // An empty texture name leaves whatever texture is already shown.
        if (string.IsNullOrEmpty(path))
        {
            yield break;
        }
        PGResultObject refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, path, ".png", typeof(Texture2D), true));
        _texture.mainTexture = refRes.Obj as Texture2D;
    }
}

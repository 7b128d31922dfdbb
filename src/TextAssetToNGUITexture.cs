/*
 * Decodes an image stored as a TextAsset under Resources into a point-filtered Texture2D and
 * assigns it to a UITexture. It also runs in the editor. Nothing changes when the UITexture is
 * unset or the asset is missing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TextAssetToNGUITexture : MonoBehaviour
{
    public void LoadTexture(string imgpath)
    {
        this.path = imgpath;
        this.LoadTexture();
    }

    public void LoadTexture()
    {
        // This call only checks whether a texture can be made; the assigned texture comes from a
        // second, separate load.
        if (this.LoadTextureFromTextAsset(this.path) == null)
        {
            return;
        }
        this.texture.mainTexture = this.LoadTextureFromTextAsset(this.path);
    }

    private Texture2D LoadTextureFromTextAsset(string path)
    {
        if (this.texture == null)
        {
            return null;
        }
        TextAsset textAsset = Resources.Load<TextAsset>(path);
        if (textAsset == null)
        {
            return null;
        }
        // LoadImage resizes this 1×1 placeholder to the decoded image's size.
        Texture2D texture2D = new Texture2D(1, 1);
        texture2D.LoadImage(textAsset.bytes);
        // Point filtering keeps pixels sharp when the texture is scaled.
        texture2D.filterMode = FilterMode.Point;
        return texture2D;
    }

    public void RemoveTexture()
    {
        this.texture.mainTexture = null;
    }

    [HideInInspector]
    public string path;

    public UITexture texture;
}

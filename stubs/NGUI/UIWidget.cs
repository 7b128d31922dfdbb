// Stand-in for NGUI's widgets and panels (UIRect, UIWidget, UISprite, UITexture, UILabel,
// UIPanel, UIRoot, UIAtlas). Nothing is drawn: each keeps the text, sprite, colour, alpha, size
// and depth the scripts set, and gives them back.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    // an edge's anchor, kept as plain data
    [Serializable]
    public class AnchorPoint
    {
        public int absolute;
    }

    public AnchorPoint bottomAnchor = new AnchorPoint();

    public abstract float alpha { get; set; }

    protected void Start()
    {
    }
}

public class UIWidget : UIRect
{
    [SerializeField] Color mColor = Color.white;
    [SerializeField] int mDepth;
    [SerializeField] int mWidth = 100;
    [SerializeField] int mHeight = 100;
    [SerializeField] Texture mTexture;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    public virtual Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    // bottom-left, top-left, top-right, bottom-right, around the centre
    public virtual Vector3[] localCorners
    {
        get
        {
            float x = mWidth * 0.5f, y = mHeight * 0.5f;
            return new[] { new Vector3(-x, -y, 0f), new Vector3(-x, y, 0f), new Vector3(x, y, 0f), new Vector3(x, -y, 0f) };
        }
    }

    // blank art has no size of its own to take
    public virtual void MakePixelPerfect()
    {
    }
}

public abstract class UIBasicSprite : UIWidget
{
}

public class UISprite : UIBasicSprite
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName = "";
    [SerializeField] bool mGray;

    // a sprite of a scene or prefab has its atlas; here the blank one, unless the code sets another
    public UIAtlas atlas
    {
        get { return mAtlas != null ? mAtlas : (mAtlas = gameObject.AddComponent<UIAtlas>()); }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    // the project's own change to NGUI: draws the sprite in grey, or in its colours again
    public void GrayScale(bool gray)
    {
        mGray = gray;
    }
}

public class UITexture : UIBasicSprite
{
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }
}

public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth;
    [SerializeField] int mSortingOrder;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp(value, 0f, 1f); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public int sortingOrder
    {
        get { return mSortingOrder; }
        set { mSortingOrder = value; }
    }

    // the panel covers the screen
    public float width
    {
        get { return Screen.width; }
    }

    public float height
    {
        get { return Screen.height; }
    }
}

public class UIRoot : MonoBehaviour
{
}

// the size of one sprite in an atlas
public class UISpriteData
{
    public int width;
    public int height;
}

// a blank atlas: it holds every sprite asked for, with no art and no size
public class UIAtlas : MonoBehaviour
{
    public UISpriteData GetSprite(string name)
    {
        return new UISpriteData();
    }
}

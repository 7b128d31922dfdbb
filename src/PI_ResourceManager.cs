/*
 * Caches textures decoded from Resources TextAsset bytes, keyed by path with a use count. LoadPng
 * reuses an entry or creates one and increments its count; ClearPng decrements the count and
 * removes the entry at zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class PI_ResourceData
{
    public int usecount;
    public Texture2D img;
}

public class PI_ResourceManager {
    static Dictionary<string, PI_ResourceData> dic_datas = new Dictionary<string, PI_ResourceData>();
	public static Texture2D LoadPng(string path)
    {
        if (dic_datas.ContainsKey(path))
        {
            dic_datas[path].usecount++;
            return dic_datas[path].img;
        }

        // A missing asset returns null without being cached, so that path is tried again on the
        // next call.
        TextAsset asset = Resources.Load<TextAsset>(path);
        if (asset == null)
            return null;
        PI_ResourceData data = new PI_ResourceData();
        // The 2x2 size is only a starting size, because LoadImage resizes the texture to the
        // decoded image.
        data.img = new Texture2D(2, 2);
        data.img.LoadImage(asset.bytes);

        data.usecount++;
        dic_datas[path] = data;

        return data.img;
    }

    public static void ClearPng(string path)
    {
        if( dic_datas.ContainsKey( path ) )
        {
            dic_datas[path].usecount--;
            if (dic_datas[path].usecount <= 0)
                dic_datas.Remove(path);

        }
   }
}

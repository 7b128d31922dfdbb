// Stand-in for the engine's assets: textures, text assets and audio clips, and Resources.Load
// from the project's resources folder (data/Resources). Nothing is drawn or played: a texture
// keeps its size, a text asset its bytes.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        int textureWidth;
        int textureHeight;

        public FilterMode filterMode { get; set; }

        public virtual int width
        {
            get { return textureWidth; }
            set { textureWidth = value; }
        }

        public virtual int height
        {
            get { return textureHeight; }
            set { textureHeight = value; }
        }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
        {
        }

        internal Texture2D() : this(2, 2)
        {
        }

        // takes the size of a PNG image; other data is no image
        public bool LoadImage(byte[] data)
        {
            byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            // Only a PNG is accepted, and only its header size is read; Unity's LoadImage also
            // takes JPG and loads the pixels.
            if (data == null || data.Length < 24 || !data.Take(8).SequenceEqual(signature))
                return false;
            width = BigEndian(data, 16);
            height = BigEndian(data, 20);
            return true;
        }

        static int BigEndian(byte[] data, int at)
        {
            return (data[at] << 24) | (data[at + 1] << 16) | (data[at + 2] << 8) | data[at + 3];
        }

        public void Apply()
        {
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
        }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4
    }

    public enum FilterMode
    {
        Point,
        Bilinear,
        Trilinear
    }

    public class TextAsset : Object
    {
        byte[] data = new byte[0];

        public byte[] bytes
        {
            get { return data; }
        }

        internal TextAsset(byte[] data)
        {
            this.data = data;
        }

        internal TextAsset()
        {
        }
    }

    public sealed class AudioClip : Object
    {
    }

    public static class Resources
    {
        // a file under data/Resources with that path and any extension; a missing asset is null
        public static T Load<T>(string path) where T : Object
        {
            string folder = Standin.Paths.Find("data/Resources");
            string relative = path.Replace('\\', '/');
            string dir = folder == null ? null : Path.GetDirectoryName(Path.Combine(folder, relative));
            string file = dir != null && Directory.Exists(dir)
                ? Directory.GetFiles(dir, Path.GetFileName(relative) + ".*").OrderBy(f => f).FirstOrDefault()
                : null;
            if (file == null)
                return null;
            byte[] data = File.ReadAllBytes(file);
            Object asset;
            // Only textures and text assets are made; any other type, such as AudioClip, gives
            // null here, where Unity would load it.
            if (typeof(T) == typeof(Texture2D) || typeof(T) == typeof(Texture))
            {
                Texture2D texture = new Texture2D();
                texture.LoadImage(data);
                asset = texture;
            }
            else if (typeof(T) == typeof(TextAsset) || typeof(T) == typeof(Object))
                asset = new TextAsset(data);
            else
                return null;
            asset.name = Path.GetFileNameWithoutExtension(file);
            return (T)asset;
        }
    }
}

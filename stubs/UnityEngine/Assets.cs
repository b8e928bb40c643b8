// Stand-in for UnityEngine's assets: Resources (the folder Resources beside the program), TextAsset, Texture2D, Sprite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static void Reset()
        {
            loaded.Clear();
        }

        public static Object Load(string path)
        {
            return Load(path, null);
        }

        // Text from path + .xml/.txt/.bytes; no scene or prefab is written, and the art is missing: a prefab load gives
        // a blank GameObject, a texture (a path under a ...Pics or image folder, or asked by type) a blank placeholder.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = null;
            foreach (string ext in new[] { ".xml", ".txt", ".bytes" })
            {
                string f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (file == null && File.Exists(f))
                {
                    file = f;
                }
            }
            string name = Path.GetFileName(path);
            if (systemTypeInstance == typeof(TextAsset) || systemTypeInstance == null && file != null)
            {
                return file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = name };
            }
            string key = path + "|" + systemTypeInstance;
            if (!loaded.TryGetValue(key, out Object asset))
            {
                bool art = systemTypeInstance == typeof(Texture2D) || systemTypeInstance == typeof(Sprite)
                    || systemTypeInstance == null && Array.Exists(path.Split('/')[..^1], d => d.EndsWith("Pics", StringComparison.OrdinalIgnoreCase) || d == "image");
                Texture2D texture = art ? new Texture2D(1, 1) { name = name } : null;
                asset = systemTypeInstance == typeof(Sprite) ? Sprite.Create(texture, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f))
                    : art ? texture : new GameObject(name, false);
                loaded[key] = asset;
            }
            return asset;
        }
    }

    public class TextAsset : Object
    {
        internal TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; }

        public string text
        {
            get { return new StreamReader(new MemoryStream(bytes), Encoding.UTF8).ReadToEnd(); }
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Returns true for any non-empty data without decoding it or resizing the texture; Unity
        /// decodes PNG or JPG and returns false on data that it cannot read.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            return data != null && data.Length > 0;
        }

        /// <summary>
        /// This is empty, unlike Unity, which stores the pixels for Apply to upload.
        /// </summary>
        public void SetPixels32(Color32[] colors)
        {
        }

        public void Apply()
        {
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = texture.name };
        }
    }
}

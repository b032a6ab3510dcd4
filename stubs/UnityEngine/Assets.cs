// Stand-in for the Unity engine's assets (UnityEngine): Resources, asset bundles, clips, materials,
// textures and sprites, read from files in the program's output folder.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Material : Object { }

    public class Texture2D : Object
    {
        public int width, height;

        // A PNG's width and height stand big-endian at bytes 16 and 20.
        internal static Texture2D FromPng(string file, string name)
        {
            var header = new byte[24];
            using (var stream = File.OpenRead(file)) stream.ReadExactly(header);
            return new Texture2D { name = name, width = BigEndian(header, 16), height = BigEndian(header, 20) };
        }
        static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Vector2 pivot;
        public float pixelsPerUnit = 100;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
            => new Sprite { name = texture.name, texture = texture, rect = rect, pivot = pivot };
    }

    public static class Resources
    {
        /// <summary>Finds Resources/path.* beside the program; null where no such file is.</summary>
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            var dir = Path.GetDirectoryName(file);
            var found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(file) + ".*").FirstOrDefault() : null;
            if (found == null) return null;
            var name = Path.GetFileName(path);
            if (typeof(T) == typeof(Texture2D)) return Texture2D.FromPng(found, name) as T;
            if (typeof(T) == typeof(Sprite))
            {
                var texture = Texture2D.FromPng(found, name);
                return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)) as T;
            }
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = name;
            return asset;
        }
    }

    /// <summary>A bundle file lists one asset a line: its name, then after a colon what the asset holds.</summary>
    public class AssetBundle : Object
    {
        string[] lines;

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
            => new AssetBundleCreateRequest { assetBundle = File.Exists(path) ? new AssetBundle { name = Path.GetFileName(path), lines = File.ReadAllLines(path) } : null };

        public string[] GetAllAssetNames() => lines.Where(l => l.Trim() != "").Select(l => l.Split(':')[0].Trim()).ToArray();

        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object
        {
            var line = lines.FirstOrDefault(l => l.Split(':')[0].Trim() == name);
            if (line == null) return new AssetBundleRequest();
            // Any T is built from the line, whatever the asset holds; Unity gives null for an
            // asset not of the requested type.
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = name;
            asset.assetData = line.Contains(':') ? line.Substring(line.IndexOf(':') + 1).Trim() : "";
            return new AssetBundleRequest { asset = asset };
        }
    }

    public class AssetBundleCreateRequest { public AssetBundle assetBundle; }
    public class AssetBundleRequest { public Object asset; }
}

// Stand-in for Unity 4's asset loading: Resources, TextAsset, Texture2D, AssetBundle and WWW. Assets are plain files
// under Simulation.AssetsRoot (Assets/Resources, Assets/AssetBundle/<name>_android.unity3d/); WWW reads file:// URLs
// from disk and fetches http:// URLs with HttpClient on a background task.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal byte[] m_Bytes;

        internal TextAsset() { }

        public byte[] bytes { get { return m_Bytes; } }

        public string text { get { return AssetFiles.DecodeText(m_Bytes); } }

        public override string ToString() { return text; }
    }

    public class Texture : Object
    {
        internal Texture() { }
    }

    public class Texture2D : Texture
    {
        internal Texture2D() { }
    }

    internal static class AssetFiles
    {
        // Tried in this order for a path without extension.
        internal static readonly string[] Extensions = { ".layout", ".txt", ".csv", ".bytes", ".json", ".xml", ".wav", ".png", ".jpg" };

        internal static string DecodeText(byte[] bytes)
        {
            if (bytes == null) return null;
            int start = bytes.Length >= 3 && bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(bytes, start, bytes.Length - start);
        }

        // One asset from one file, named by the file name without extension; null for an unknown kind of file.
        internal static Object Load(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".layout":
                    return Layout.LoadPrefab(file, name);
                case ".txt":
                case ".csv":
                case ".bytes":
                case ".json":
                case ".xml":
                    TextAsset text = new TextAsset();
                    text.m_Name = name;
                    text.m_Bytes = File.ReadAllBytes(file);
                    return text;
                case ".wav":
                    return AudioClip.FromWav(file, name);
                case ".png":
                case ".jpg":
                    Texture2D texture = new Texture2D();
                    texture.m_Name = name;
                    return texture;
            }
            return null;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static void ClearCache() { s_Cache.Clear(); }

        // Assets/Resources/<path>.<ext>; the same asset object on every call; null when nothing is there.
        public static Object Load(string path)
        {
            string root = Simulation.AssetsRoot;
            if (root == null || path == null) return null;
            foreach (string ext in AssetFiles.Extensions)
            {
                // Unity finds resources whatever the case of the path.
                string file = FindIgnoringCase(Path.Combine(root, "Resources"), path + ext);
                if (file == null) continue;
                Object cached;
                if (s_Cache.TryGetValue(file, out cached) && Object.IsAlive(cached)) return cached;
                Object asset = AssetFiles.Load(file);
                s_Cache[file] = asset;
                return asset;
            }
            return null;
        }

        static string FindIgnoringCase(string folder, string path)
        {
            foreach (string part in path.Split('/', '\\'))
            {
                if (!Directory.Exists(folder)) return null;
                string next = Path.Combine(folder, part);
                if (!File.Exists(next) && !Directory.Exists(next))
                    next = Array.Find(Directory.GetFileSystemEntries(folder), e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase));
                if (next == null) return null;
                folder = next;
            }
            return File.Exists(folder) ? Path.GetFullPath(folder) : null;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(true); }
    }

    // A bundle is a folder of asset files.
    public sealed class AssetBundle : Object
    {
        readonly string m_Folder;
        readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();
        bool m_Unloaded;

        internal AssetBundle(string folder)
        {
            m_Folder = folder;
            m_Name = Path.GetFileName(folder);
        }

        string[] Files()
        {
            string[] files = Directory.GetFiles(m_Folder);
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        Object LoadFile(string file)
        {
            Object asset;
            if (m_Loaded.TryGetValue(file, out asset)) return asset;
            asset = AssetFiles.Load(file);
            if (asset != null) m_Loaded[file] = asset;
            return asset;
        }

        public Object Load(string name)
        {
            if (m_Unloaded) return null;
            foreach (string ext in AssetFiles.Extensions)
            {
                string file = Path.Combine(m_Folder, name + ext);
                if (File.Exists(file)) return LoadFile(file);
            }
            return null;
        }

        public Object[] LoadAll()
        {
            List<Object> all = new List<Object>();
            if (m_Unloaded) return all.ToArray();
            foreach (string file in Files())
            {
                Object asset = LoadFile(file);
                if (asset != null) all.Add(asset);
            }
            return all.ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in m_Loaded.Values) Engine.DestroyNow(asset);
            }
            m_Loaded.Clear();
            m_Unloaded = true;
        }
    }

    public sealed class WWW : IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient();

        readonly string m_Url;
        volatile bool m_Done;
        volatile float m_Progress;
        volatile string m_Error;
        byte[] m_Bytes;
        string m_BundleFolder;
        AssetBundle m_Bundle;
        CancellationTokenSource m_Cancel;

        public WWW(string url)
        {
            m_Url = url;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) ReadFile();
            else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)) StartHttp();
            else Finish(null, "Unsupported URL: " + url);
        }

        // No cache: the same as a plain download.
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        public string url { get { return m_Url; } }
        public bool isDone { get { return m_Done; } }
        public float progress { get { return m_Done ? 1f : m_Progress; } }
        public string error { get { return m_Done ? m_Error : null; } }
        public byte[] bytes { get { return m_Done && m_Error == null ? m_Bytes : new byte[0]; } }
        public string text { get { return m_Done && m_Error == null ? AssetFiles.DecodeText(m_Bytes) : ""; } }

        // The bundle folder: the file:// path itself, or Assets/AssetBundle/<the URL's file name>.
        public AssetBundle assetBundle
        {
            get
            {
                if (!m_Done || m_Error != null) return null;
                if (m_Bundle == null)
                {
                    string folder = m_BundleFolder;
                    if (folder == null && Simulation.AssetsRoot != null)
                    {
                        string candidate = Path.Combine(Simulation.AssetsRoot, "AssetBundle", FileName());
                        if (Directory.Exists(candidate)) folder = candidate;
                    }
                    if (folder == null)
                    {
                        Debug.LogError("The asset bundle '" + m_Url + "' can't be loaded: it is not a bundle");
                        return null;
                    }
                    m_Bundle = new AssetBundle(folder);
                }
                return m_Bundle;
            }
        }

        public void Dispose()
        {
            if (m_Cancel != null) m_Cancel.Cancel();
        }

        string FileName()
        {
            string path = m_Url;
            int cut = path.IndexOfAny(new[] { '?', '#' });
            if (cut >= 0) path = path.Substring(0, cut);
            return Uri.UnescapeDataString(path.TrimEnd('/').Substring(path.TrimEnd('/').LastIndexOf('/') + 1));
        }

        void ReadFile()
        {
            string path = Uri.UnescapeDataString(m_Url.Substring("file://".Length));
            if (path.Length >= 3 && path[0] == '/' && path[2] == ':') path = path.Substring(1);   // file:///C:/...
            try
            {
                path = Path.GetFullPath(path);
                if (Directory.Exists(path))
                {
                    m_BundleFolder = path;
                    Finish(new byte[0], null);
                }
                else if (File.Exists(path))
                {
                    Finish(File.ReadAllBytes(path), null);
                }
                else
                {
                    Finish(null, "Couldn't open file " + path);
                }
            }
            catch (Exception e)
            {
                Finish(null, e.Message);
            }
        }

        void StartHttp()
        {
            m_Cancel = new CancellationTokenSource();
            CancellationToken token = m_Cancel.Token;
            Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage response = await s_Http.GetAsync(m_Url, HttpCompletionOption.ResponseHeadersRead, token))
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            Finish(null, (int)response.StatusCode + " " + response.ReasonPhrase);
                            return;
                        }
                        long? total = response.Content.Headers.ContentLength;
                        using (Stream stream = await response.Content.ReadAsStreamAsync(token))
                        using (MemoryStream memory = new MemoryStream())
                        {
                            byte[] buffer = new byte[81920];
                            int read;
                            while ((read = await stream.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
                            {
                                memory.Write(buffer, 0, read);
                                if (total.HasValue && total.Value > 0) m_Progress = (float)memory.Length / total.Value;
                            }
                            Finish(memory.ToArray(), null);
                        }
                    }
                }
                catch (Exception e)
                {
                    Finish(null, e.Message);
                }
            });
        }

        void Finish(byte[] data, string error)
        {
            m_Bytes = data;
            m_Error = error;
            m_Progress = 1f;
            m_Done = true;
        }
    }
}

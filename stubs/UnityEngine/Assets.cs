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
        internal string m_Text;

        internal TextAsset() { }

        public string text { get { return m_Text; } }
    }

    // The game only names the type; no picture is loaded.
    public class Texture2D : Object
    {
        internal Texture2D() { }
    }

    internal static class AssetFiles
    {
        // Tried in this order for a path without extension.
        internal static readonly string[] Extensions = { ".layout", ".txt", ".csv", ".wav" };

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
                    TextAsset text = new TextAsset();
                    text.m_Name = name;
                    text.m_Text = File.ReadAllText(file, Encoding.UTF8);
                    return text;
                case ".wav":
                    return AudioClip.FromWav(file, name);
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

        /// <summary>
        /// In this stub nothing is unloaded and the operation is done at once, unlike Unity, which
        /// frees unused assets in the background.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(true); }
    }

    // A bundle is a folder of asset files.
    public sealed class AssetBundle : Object
    {
        readonly string m_Folder;
        bool m_Unloaded;

        internal AssetBundle(string folder)
        {
            m_Folder = folder;
            m_Name = Path.GetFileName(folder);
        }

        // Every asset of the folder, in file name order; none once the bundle is unloaded.
        public Object[] LoadAll()
        {
            List<Object> all = new List<Object>();
            if (m_Unloaded) return all.ToArray();
            string[] files = Directory.GetFiles(m_Folder);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                Object asset = AssetFiles.Load(file);
                if (asset != null) all.Add(asset);
            }
            return all.ToArray();
        }

        // The assets already loaded stay (the game only unloads with false).
        public void Unload(bool unloadAllLoadedObjects) { m_Unloaded = true; }
    }

    public sealed class WWW : IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient();

        readonly string m_Url;
        volatile bool m_Done;
        volatile float m_Progress;
        volatile string m_Error;
        string m_BundleFolder;
        AssetBundle m_Bundle;
        CancellationTokenSource m_Cancel;

        public WWW(string url)
        {
            m_Url = url;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) ReadFile();
            else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)) StartHttp();
            else Finish("Unsupported URL: " + url);
        }

        // No cache: the same as a plain download.
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        public bool isDone { get { return m_Done; } }
        public float progress { get { return m_Done ? 1f : m_Progress; } }
        public string error { get { return m_Done ? m_Error : null; } }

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
                        // Unlike Unity, which builds the bundle from the downloaded bytes, an http
                        // bundle here comes from a local folder named after the URL; the download
                        // only decides when the WWW is done and whether it failed.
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
                if (Directory.Exists(path)) m_BundleFolder = path;
                Finish(Directory.Exists(path) || File.Exists(path) ? null : "Couldn't open file " + path);
            }
            catch (Exception e)
            {
                Finish(e.Message);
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
                            Finish((int)response.StatusCode + " " + response.ReasonPhrase);
                            return;
                        }
                        long? total = response.Content.Headers.ContentLength;
                        using (Stream stream = await response.Content.ReadAsStreamAsync(token))
                        {
                            byte[] buffer = new byte[81920];
                            long received = 0;
                            int read;
                            // The body is read and thrown away, so only progress and completion
                            // are kept, unlike Unity's WWW, which keeps the downloaded bytes.
                            while ((read = await stream.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
                            {
                                received += read;
                                if (total.HasValue && total.Value > 0) m_Progress = (float)received / total.Value;
                            }
                            Finish(null);
                        }
                    }
                }
                catch (Exception e)
                {
                    Finish(e.Message);
                }
            });
        }

        void Finish(string error)
        {
            m_Error = error;
            m_Progress = 1f;
            m_Done = true;
        }
    }
}

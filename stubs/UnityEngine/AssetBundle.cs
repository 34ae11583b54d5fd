// Stand-in for UnityEngine.AssetBundle. A bundle file on disk is a zip archive of data (each entry a TextAsset, as the
// table bundle is), or a placeholder bundle file (a text file naming the scripts of the prefab, see Hosting/Placeholder);
// a bundle that is not on disk is blank: its main asset is a placeholder GameObject named after it.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine.Hosting;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly Dictionary<string, Object> m_Assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        bool m_Art;
        Object m_Main;

        public Object mainAsset
        {
            get { return m_Main; }
        }

        internal static AssetBundle FromBytes(string name, byte[] bytes)
        {
            AssetBundle b = new AssetBundle();
            b.m_Name = name;
            if (bytes != null && bytes.Length > 4 && bytes[0] == 'P' && bytes[1] == 'K' && bytes[2] == 3 && bytes[3] == 4)
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        MemoryStream ms = new MemoryStream();
                        using (Stream s = e.Open())
                        {
                            s.CopyTo(ms);
                        }
                        TextAsset t = new TextAsset(ms.ToArray());
                        t.name = Path.GetFileNameWithoutExtension(e.Name);
                        b.m_Assets[t.name] = t;
                        if (b.m_Main == null)
                        {
                            b.m_Main = t;
                        }
                    }
                }
                return b;
            }
            b.m_Art = true;
            GameObject main = bytes == null || bytes.Length == 0 ? Placeholder.Blank(name) : Placeholder.FromText(name, Encoding.UTF8.GetString(bytes));
            b.m_Main = main;
            b.m_Assets[name] = main;
            return b;
        }

        public Object Load(string name)
        {
            return Load(name, typeof(Object));
        }

        public Object Load(string name, Type type)
        {
            Object found;
            if (m_Assets.TryGetValue(name, out found) && type.IsInstanceOfType(found))
            {
                return found;
            }
            if (!m_Art)
            {
                return null;
            }
            // A name that is not in a placeholder bundle gives a freshly made object, which is
            // kept for later loads; Unity returns null for an asset its bundle lacks.
            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                found = Placeholder.Blank(name);
            }
            else if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && !typeof(Component).IsAssignableFrom(type) && type != typeof(TextAsset))
            {
                found = (Object)Activator.CreateInstance(type, true);
                found.name = name;
            }
            else
            {
                return null;
            }
            m_Assets[name] = found;
            return found;
        }

        public AssetBundleRequest LoadAsync(string name, Type type)
        {
            return new AssetBundleRequest(Load(name, type));
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object o in m_Assets.Values)
                {
                    o.m_Destroyed = true;
                }
            }
            m_Assets.Clear();
            m_Main = null;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Always done, because LoadAsync and UnloadUnusedAssets finish their work before they
        /// return; Unity reports progress and finishes over later frames.
        /// </summary>
        public bool isDone
        {
            get { return true; }
        }
    }

    public sealed class AssetBundleRequest : AsyncOperation
    {
        readonly Object m_Asset;

        internal AssetBundleRequest(Object asset)
        {
            m_Asset = asset;
        }

        public Object asset
        {
            get { return m_Asset; }
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        public TextAsset()
        {
            m_Bytes = new byte[0];
        }

        internal TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public string text
        {
            get
            {
                string s = Encoding.UTF8.GetString(m_Bytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Unloads nothing and returns an operation that is already done; Unity frees the assets
        /// that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return Object.Find(type, true);
        }
    }
}

// Stand-in for UnityEngine.AssetBundle: a downloaded bundle; its assets come from Resources (blank when missing).
using System;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        public Object Load(string name, Type type) { return Resources.Load(name, type); }

        public AssetBundleRequest LoadAsync(string name, Type type)
        {
            AssetBundleRequest r = new AssetBundleRequest { asset = Load(name, type) };
            r.m_Done = true;
            return r;
        }

        public void Unload(bool unloadAllLoadedObjects) { }
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the bundle references an object took through AddRef and gives them back when it is destroyed.
/// </summary>
public class ResourceRefHolder : MonoBehaviour
{
    private List<ResourceManager.BundleKey> m_Keys = new List<ResourceManager.BundleKey>();

    public void Add(ResourceManager.BundleKey key)
    {
        ResourceManager.RefIncrease(key.name, key.type);
        m_Keys.Add(key);
    }

    void OnDestroy()
    {
        foreach (ResourceManager.BundleKey key in m_Keys)
        {
            ResourceManager.RefDecrease(key.name, key.type);
        }
        m_Keys.Clear();
    }
}

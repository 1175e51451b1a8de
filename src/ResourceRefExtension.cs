using UnityEngine;

/// <summary>
/// AddRef ties one reference to a loaded bundle to the object that uses it: the reference is
/// dropped when that object is destroyed.
/// </summary>
public static class ResourceRefExtension
{
    public static void AddRef(this Component user, string resName, ResourceManager.ResType resType)
    {
        ResourceRefHolder holder = user.GetComponent<ResourceRefHolder>();
        if (holder == null)
        {
            holder = user.gameObject.AddComponent<ResourceRefHolder>();
        }
        holder.Add(new ResourceManager.BundleKey(resName, resType));
    }
}

using UnityEngine;

public static class FindTransform
{
    /// <summary>
    /// The descendant at the given path below root, or else the first descendant, depth first,
    /// whose name equals the path's last part; null when there is none.
    /// </summary>
    public static Transform FindInChild(Transform root, string path)
    {
        Transform found = root.Find(path);
        if (found != null)
        {
            return found;
        }
        string name = path.Substring(path.LastIndexOf('/') + 1);
        for (int i = 0; i < root.childCount; i++)
        {
            Transform child = root.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            found = FindInChild(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}

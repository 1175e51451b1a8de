// Stand-in for UnityEngine.LayerMask: layer names to numbers (Unity's built-in layers, then the game's own).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly List<string> s_Layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public int value;

        // A name not yet known gets the next free user layer (8 and up), as if the project had defined it.
        public static int NameToLayer(string layerName)
        {
            int i = s_Layers.IndexOf(layerName);
            if (i >= 0) return i;
            while (s_Layers.Count < 8) s_Layers.Add("");
            s_Layers.Add(layerName);
            return s_Layers.Count - 1;
        }
    }
}

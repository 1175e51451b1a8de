// Stand-in for Unity's Instantiate: a deep copy of an object tree and its components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Instantiate(Object original)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return original.ShallowCopy();

            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            // Built as a template (no life cycle), then brought to life in one go.
            GameObject root = CopyTree(source, null, map, pairs);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> p in pairs) SerializedFields.Copy(p.Key, p.Value, map, 0);
            root.m_IsTemplate = false;
            root.m_ActiveSelf = source.m_ActiveSelf;
            if (root.activeInHierarchy) EngineLoop.OnActiveChanged(root, true);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(src.name, parent == null || src.m_IsTemplate);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer;
            Transform st = src.transform, t = go.transform;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            if (parent != null) t.SetParent(parent, false);
            map[src] = go;
            map[st] = t;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_GameObject = go;
                if (c is Behaviour b) ((Behaviour)copy).m_Enabled = b.m_Enabled;
                if (c is MonoBehaviour mb) ((MonoBehaviour)copy).m_NoAutoFill = mb.m_NoAutoFill;
                go.m_Components.Add(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in st.m_Children) CopyTree(child.gameObject, t, map, pairs);
            return go;
        }
    }
}

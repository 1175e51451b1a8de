// Stand-in for UnityEngine.Renderer: what draws an object; keeps its materials (nothing is drawn).
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_Materials = { new Material() };

        public bool enabled = true;

        // Unity gives each renderer its own copy of the shared material on first use of .material.
        public Material material
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }

        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { return m_Materials; } set { m_Materials = value ?? new Material[0]; } }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
}

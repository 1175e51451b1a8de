// Stand-in for UnityEngine.Material: a shader and the named parameters set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }

        /// <summary>
        /// True only for a name already given a value through one of the setters here, unlike
        /// Unity, which asks the shader whether it declares the property.
        /// </summary>
        public bool HasProperty(string propertyName) { return m_Values.ContainsKey(propertyName); }
        public Color GetColor(string propertyName)
        {
            object v;
            return m_Values.TryGetValue(propertyName, out v) && v is Color c ? c : Color.white;
        }
        public void SetColor(string propertyName, Color color) { m_Values[propertyName] = color; }
        public void SetFloat(string propertyName, float value) { m_Values[propertyName] = value; }
        public void SetVector(string propertyName, Vector4 vector) { m_Values[propertyName] = vector; }
        public void SetMatrix(string propertyName, Matrix4x4 matrix) { m_Values[propertyName] = matrix; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { m_Values[propertyName + "_Offset"] = offset; }
    }
}

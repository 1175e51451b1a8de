// Stand-in for UnityEngine.Texture2D: a blank image that keeps the bytes it is given.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        byte[] m_Data;

        public Texture2D() : this(2, 2) { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public bool LoadImage(byte[] data)
        {
            m_Data = data;
            return data != null && data.Length > 0;
        }
    }
}

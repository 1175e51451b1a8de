// Stand-in for UnityEngine.Texture: an image; the stand-in keeps only its size.
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }
}

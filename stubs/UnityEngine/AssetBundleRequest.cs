// Stand-in for UnityEngine.AssetBundleRequest: an asset loaded from a bundle.
namespace UnityEngine
{
    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}

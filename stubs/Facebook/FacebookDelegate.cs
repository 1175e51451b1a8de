// Stand-in for the Facebook SDK's callback types.
namespace Facebook
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate(FBResult result);
}

// Stand-in for UnityEngine.HideInInspector: an editor marker: the field is serialized but not shown.
using System;

namespace UnityEngine
{
    public sealed class HideInInspector : Attribute
    {
    }
}

// Stand-in for UnityEngine.SerializeField: a private field Unity serializes.
using System;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute
    {
    }
}

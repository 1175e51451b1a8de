// Stand-in for UnityEngine.ExecuteInEditMode: an editor marker (scripts run in the editor too).
using System;

namespace UnityEngine
{
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}

// Stand-in for UnityEngine.AddComponentMenu: an editor menu marker.
using System;

namespace UnityEngine
{
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

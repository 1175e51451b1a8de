using System;

namespace GameServer
{
    /// <summary>Marks a request handler that runs before the connection has logged a player in.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class BeforeLoginAttribute : Attribute
    {
    }
}

using System;
using System.Reflection;

namespace GameServer
{
    /// <summary>
    /// A client's reply interface (ProtocolGame_ICallbackReceiver, ...) whose every call sends the
    /// matching frame: calling On_X(args) writes the method id uMethodID_X and the arguments.
    /// </summary>
    public class Replies : DispatchProxy
    {
        private short m_Protocol;
        private Type m_Methods;
        private Action<string, byte[]> m_Send;

        /// <param name="methods">The ProtocolX_METHOD class holding the reply ids.</param>
        /// <param name="send">Sends a frame; gets the reply's name for the log.</param>
        public static T Create<T>(short protocol, Type methods, Action<string, byte[]> send) where T : class
        {
            T proxy = DispatchProxy.Create<T, Replies>();
            Replies replies = (Replies)(object)proxy;
            replies.m_Protocol = protocol;
            replies.m_Methods = methods;
            replies.m_Send = send;
            return proxy;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            string name = method.Name.Substring("On_".Length);
            m_Send(method.Name, Wire.Frame(m_Protocol, Wire.MethodId(m_Methods, name), method.GetParameters(), args));
            return null;
        }
    }
}

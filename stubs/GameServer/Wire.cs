using System;
using System.Collections.Generic;
using System.Reflection;

namespace GameServer
{
    /// <summary>
    /// The game's frames, read and written through the client's own protocol classes so that no layout
    /// is restated here. A frame is an int body length, a short protocol (CommModule.PROTOCOL_*), then
    /// the body: the int method id and the arguments. A request's arguments are read in the order and
    /// types of the parameters of its builder in ProtocolX_SendRequest (the method whose name follows
    /// "uMethodID_" in ProtocolX_METHOD); a reply's are written in the order and types of the parameters
    /// of its handler in ProtocolX_ICallbackReceiver ("On_" + the name). Numbers and strings go through
    /// Packet; every other type through its own static Read(Packet, out T) / Write(Packet, T).
    /// </summary>
    public static class Wire
    {
        public const int HEADER_SIZE = 6;

        // Guild myst requests travel as game protocol; their ids don't clash with the game's.
        private static readonly Dictionary<int, MethodInfo> s_GameRequests = Requests(
            typeof(ProtocolGame_SendRequest), typeof(ProtocolGame_METHOD),
            typeof(ProtocolGuildMyst_Game_Client_SendRequest), typeof(ProtocolGuildMyst_Game_Client_METHOD));

        private static readonly Dictionary<int, MethodInfo> s_BattleRequests = Requests(
            typeof(ProtocolBattle_SendRequest), typeof(ProtocolBattle_METHOD));

        /// <summary>Every request builder of the given protocol (the one a frame's short names).</summary>
        public static IEnumerable<MethodInfo> AllRequests(short protocol)
        {
            return protocol == CommModule.PROTOCOL_BATTLE ? s_BattleRequests.Values : s_GameRequests.Values;
        }

        /// <summary>The request builder of a method id, or null for an id the client never sends.</summary>
        public static MethodInfo FindRequest(short protocol, int methodId)
        {
            MethodInfo request;
            Dictionary<int, MethodInfo> table = protocol == CommModule.PROTOCOL_BATTLE ? s_BattleRequests : s_GameRequests;
            return table.TryGetValue(methodId, out request) ? request : null;
        }

        /// <summary>Reads a request's arguments (the body after the method id).</summary>
        public static object[] ReadArgs(MethodInfo request, Packet body)
        {
            ParameterInfo[] parameters = request.GetParameters();
            object[] args = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                args[i] = Read(body, parameters[i].ParameterType);
            }
            return args;
        }

        /// <summary>A whole frame: header, the method id, then each argument written by its parameter's type.</summary>
        public static byte[] Frame(short protocol, int methodId, ParameterInfo[] parameters, object[] args)
        {
            Packet pak = new Packet();
            pak.WriteInt(0);
            pak.WriteShort(protocol);
            pak.WriteInt(methodId);
            for (int i = 0; i < parameters.Length; i++)
            {
                Write(pak, parameters[i].ParameterType, args[i]);
            }
            pak.Patch(pak.get_used_size() - HEADER_SIZE, 0);
            return pak.GetBytes();
        }

        /// <summary>The value of ProtocolX_METHOD.uMethodID_name.</summary>
        public static int MethodId(Type methods, string name)
        {
            FieldInfo field = methods.GetField("uMethodID_" + name, BindingFlags.Public | BindingFlags.Static);
            if (field == null)
            {
                throw new ArgumentException(methods.Name + " has no id for " + name);
            }
            return (int)field.GetValue(null);
        }

        public static object Read(Packet p, Type t)
        {
            if (t == typeof(int)) return p.ReadInt();
            if (t == typeof(long)) return p.ReadLong();
            if (t == typeof(string)) return p.ReadString();
            if (t == typeof(bool)) return p.ReadBool();
            if (t == typeof(byte)) return p.ReadByte();
            if (t == typeof(sbyte)) return p.ReadInt8();
            if (t == typeof(short)) return p.ReadShort();
            if (t == typeof(uint)) return p.ReadUint();
            if (t == typeof(ulong)) return p.ReadUint64();
            if (t == typeof(float)) return p.ReadFloat();
            object[] args = new object[] { p, null };
            WireMethod(t, "Read", t.MakeByRefType()).Invoke(null, args);
            return args[1];
        }

        public static void Write(Packet p, Type t, object v)
        {
            if (t == typeof(int)) p.WriteInt((int)v);
            else if (t == typeof(long)) p.WriteLong((long)v);
            else if (t == typeof(string)) p.WriteString((string)v);
            else if (t == typeof(bool)) p.WriteBool((bool)v);
            else if (t == typeof(byte)) p.WriteByte((byte)v);
            else if (t == typeof(sbyte)) p.WriteInt8((sbyte)v);
            else if (t == typeof(short)) p.WriteShort((short)v);
            else if (t == typeof(uint)) p.WriteUint((uint)v);
            else if (t == typeof(ulong)) p.WriteUint64((ulong)v);
            else if (t == typeof(float)) p.WriteFloat((float)v);
            else WireMethod(t, "Write", t).Invoke(null, new object[] { p, v });
        }

        private static MethodInfo WireMethod(Type t, string name, Type valueParameter)
        {
            MethodInfo m = t.GetMethod(name, BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(Packet), valueParameter }, null);
            if (m == null)
            {
                throw new NotSupportedException(t.Name + " has no static " + name + "(Packet, " + t.Name + ")");
            }
            return m;
        }

        private static Dictionary<int, MethodInfo> Requests(params Type[] builderAndMethodPairs)
        {
            Dictionary<int, MethodInfo> table = new Dictionary<int, MethodInfo>();
            for (int i = 0; i < builderAndMethodPairs.Length; i += 2)
            {
                foreach (MethodInfo m in builderAndMethodPairs[i].GetMethods(BindingFlags.Public | BindingFlags.Static))
                {
                    if (m.ReturnType == typeof(Packet))
                    {
                        table[MethodId(builderAndMethodPairs[i + 1], m.Name)] = m;
                    }
                }
            }
            return table;
        }
    }
}

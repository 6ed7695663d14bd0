// Stand-in for the fork's PType: the registry of message types by the name their TypeName attributes use ("Shark.SMDSkill").
using System;
using System.Collections.Generic;

namespace ProtoBuf
{
    public static class PType
    {
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        public static void RegisterType(string typeName, Type type)
        {
            lock (s_Types)
            {
                s_Types[typeName] = type;
            }
        }

    }
}

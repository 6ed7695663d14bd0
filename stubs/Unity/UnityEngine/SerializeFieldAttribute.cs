// Stand-in for UnityEngine.SerializeFieldAttribute (an editor/serialization hint; Object.Instantiate copies such fields).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class SerializeFieldAttribute : Attribute
	{
	}
}

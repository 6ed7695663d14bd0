// Stand-in for UnityEngine.DisallowMultipleComponentAttribute (an editor/serialization hint; no effect hereDisallowMultipleComponent).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class DisallowMultipleComponentAttribute : Attribute
	{
	}
}

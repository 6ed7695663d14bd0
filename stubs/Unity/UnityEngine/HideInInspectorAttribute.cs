// Stand-in for UnityEngine.HideInInspectorAttribute (an editor/serialization hint; no effect hereHideInInspector).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class HideInInspectorAttribute : Attribute
	{
	}
}

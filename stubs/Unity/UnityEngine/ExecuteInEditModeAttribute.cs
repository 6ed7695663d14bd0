// Stand-in for UnityEngine.ExecuteInEditModeAttribute (an editor/serialization hint; no effect hereExecuteInEditMode).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class ExecuteInEditModeAttribute : Attribute
	{
	}
}

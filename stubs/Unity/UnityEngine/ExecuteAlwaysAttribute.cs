// Stand-in for UnityEngine.ExecuteAlwaysAttribute (an editor/serialization hint; no effect hereExecuteAlways).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class ExecuteAlwaysAttribute : Attribute
	{
	}
}

// Stand-in for the namespace BehaviorDesigner.Runtime, which files import and never use.
namespace BehaviorDesigner.Runtime
{
	public static class RuntimeNamespace
	{
	}
}

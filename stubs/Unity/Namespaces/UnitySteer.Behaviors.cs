// Stand-in for the namespace UnitySteer.Behaviors, which files import and never use.
namespace UnitySteer.Behaviors
{
	public static class BehaviorsNamespace
	{
	}
}

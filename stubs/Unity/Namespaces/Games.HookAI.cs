// Stand-in for the namespace Games.HookAI, which files import and never use.
namespace Games.HookAI
{
	public static class HookAINamespace
	{
	}
}

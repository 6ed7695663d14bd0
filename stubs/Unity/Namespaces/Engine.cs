// Stand-in for the namespace Engine, which files import and never use.
namespace Engine
{
	public static class EngineNamespace
	{
	}
}

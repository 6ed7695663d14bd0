// Stand-in for the namespace LogicSystem, which files import and never use.
namespace LogicSystem
{
	public static class LogicSystemNamespace
	{
	}
}

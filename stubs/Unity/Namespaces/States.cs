// Stand-in for the namespace States, which files import and never use.
namespace States
{
	public static class StatesNamespace
	{
	}
}

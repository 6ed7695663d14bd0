// Stand-in for the namespace Module.ContestModel, which files import and never use.
namespace Module.ContestModel
{
	public static class ContestModelNamespace
	{
	}
}

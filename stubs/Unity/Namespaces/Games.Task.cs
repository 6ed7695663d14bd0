// Stand-in for the namespace Games.Task, which files import and never use.
namespace Games.Task
{
	public static class TaskNamespace
	{
	}
}

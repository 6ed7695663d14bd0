// Stand-in for the namespace Games.Item.Task, which files import and never use.
namespace Games.Item.Task
{
	public static class TaskNamespace
	{
	}
}

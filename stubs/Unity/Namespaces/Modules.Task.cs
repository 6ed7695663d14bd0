// Stand-in for the namespace Modules.Task, which files import and never use.
namespace Modules.Task
{
	public static class TaskNamespace
	{
	}
}

// Stand-in for the namespace Games.OperationActivity, which files import and never use.
namespace Games.OperationActivity
{
	public static class OperationActivityNamespace
	{
	}
}

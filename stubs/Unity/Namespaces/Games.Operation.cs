// Stand-in for the namespace Games.Operation, which files import and never use.
namespace Games.Operation
{
	public static class OperationNamespace
	{
	}
}

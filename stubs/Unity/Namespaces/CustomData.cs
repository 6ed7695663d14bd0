// Stand-in for the namespace CustomData, which files import and never use.
namespace CustomData
{
	public static class CustomDataNamespace
	{
	}
}

// Stand-in for the namespace ComponentEvent, which files import and never use.
namespace ComponentEvent
{
	public static class ComponentEventNamespace
	{
	}
}

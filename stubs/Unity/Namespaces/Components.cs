// Stand-in for the namespace Components, which files import and never use.
namespace Components
{
	public static class ComponentsNamespace
	{
	}
}

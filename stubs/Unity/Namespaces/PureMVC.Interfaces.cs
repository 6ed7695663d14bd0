// Stand-in for the namespace PureMVC.Interfaces, which files import and never use.
namespace PureMVC.Interfaces
{
	public static class InterfacesNamespace
	{
	}
}

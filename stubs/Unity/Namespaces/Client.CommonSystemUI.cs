// Stand-in for the namespace Client.CommonSystemUI, which files import and never use.
namespace Client.CommonSystemUI
{
	public static class CommonSystemUINamespace
	{
	}
}

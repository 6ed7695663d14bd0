// Stand-in for the namespace ZhuXian.Navigate, which files import and never use.
namespace ZhuXian.Navigate
{
	public static class NavigateNamespace
	{
	}
}

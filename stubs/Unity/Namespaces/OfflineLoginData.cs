// Stand-in for the namespace OfflineLoginData, which files import and never use.
namespace OfflineLoginData
{
	public static class OfflineLoginDataNamespace
	{
	}
}

// Stand-in for the namespace Common.DataStruct.UserCache, which files import and never use.
namespace Common.DataStruct.UserCache
{
	public static class UserCacheNamespace
	{
	}
}

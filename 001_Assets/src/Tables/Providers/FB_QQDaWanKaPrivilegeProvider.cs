/*
 * An empty subclass naming FBProvider for FB_QQDaWanKaPrivilege, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_QQDaWanKaPrivilegeProvider : FBProvider<FB_QQDaWanKaPrivilegeProvider, FB_QQDaWanKaPrivilege>
	{
	}
}

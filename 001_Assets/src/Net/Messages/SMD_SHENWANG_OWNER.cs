/*
 * SSO_PLAYER is 0, also the enum's default; SSO_SHENWANG is 1.
 */
namespace Shark
{
	// 神王装备/战甲的归属
	public enum SMD_SHENWANG_OWNER
	{
		SSO_PLAYER = 0,
		SSO_SHENWANG = 1,
	}
}

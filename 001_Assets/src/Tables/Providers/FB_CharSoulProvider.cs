/*
 * FB_CharSoul rows reached through this provider's single static Instance.
 */
namespace Shark
{
	public class FB_CharSoulProvider : FBProvider<FB_CharSoulProvider, FB_CharSoul>
	{
	}
}

/*
 * Keeps FB_Effect rows; duplicate ids stay twice in ListData.
 */
namespace Shark
{
	public class FB_EffectProvider : FBProvider<FB_EffectProvider, FB_Effect>
	{
	}
}

/*
 * FB_HunJiangJuHun rows; GetData exposes the live dictionary.
 */
namespace Shark
{
	public class FB_HunJiangJuHunProvider : FBProvider<FB_HunJiangJuHunProvider, FB_HunJiangJuHun>
	{
	}
}

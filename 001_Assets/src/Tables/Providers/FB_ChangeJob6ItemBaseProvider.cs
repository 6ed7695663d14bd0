/*
 * FB_ChangeJob6ItemBase store, held by its own single static Instance.
 */
namespace Shark
{
	public class FB_ChangeJob6ItemBaseProvider : FBProvider<FB_ChangeJob6ItemBaseProvider, FB_ChangeJob6ItemBase>
	{
	}
}

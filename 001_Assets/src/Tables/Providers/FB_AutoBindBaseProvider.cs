/*
 * FB_AutoBindBase rows; a lookup of an absent id returns null.
 */
namespace Shark
{
	public class FB_AutoBindBaseProvider : FBProvider<FB_AutoBindBaseProvider, FB_AutoBindBase>
	{
	}
}

/*
 * An empty subclass naming FBProvider for FB_OldGodItemBase, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_OldGodItemBaseProvider : FBProvider<FB_OldGodItemBaseProvider, FB_OldGodItemBase>
	{
	}
}

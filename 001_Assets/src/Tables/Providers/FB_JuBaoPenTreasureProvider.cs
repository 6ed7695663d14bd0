/*
 * An empty subclass naming FBProvider for FB_JuBaoPenTreasure, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_JuBaoPenTreasureProvider : FBProvider<FB_JuBaoPenTreasureProvider, FB_JuBaoPenTreasure>
	{
	}
}

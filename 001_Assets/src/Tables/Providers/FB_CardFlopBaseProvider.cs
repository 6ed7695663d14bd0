/*
 * Holds FB_CardFlopBase rows; RowType tells the loader the row class.
 */
namespace Shark
{
	public class FB_CardFlopBaseProvider : FBProvider<FB_CardFlopBaseProvider, FB_CardFlopBase>
	{
	}
}

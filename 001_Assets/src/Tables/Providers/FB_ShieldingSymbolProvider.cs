/*
 * Closes FBProvider over this class and FB_ShieldingSymbol; it adds no members of its own.
 */
namespace Shark
{
	public class FB_ShieldingSymbolProvider : FBProvider<FB_ShieldingSymbolProvider, FB_ShieldingSymbol>
	{
	}
}

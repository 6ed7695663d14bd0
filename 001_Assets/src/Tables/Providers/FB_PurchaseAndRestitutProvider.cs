/*
 * All behaviour for FB_PurchaseAndRestitut comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_PurchaseAndRestitutProvider : FBProvider<FB_PurchaseAndRestitutProvider, FB_PurchaseAndRestitut>
	{
	}
}

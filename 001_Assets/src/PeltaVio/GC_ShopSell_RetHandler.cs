/*
 * Casts the incoming message to a shop sell reply and reads its success flag.
 */
using Shark;

public class GC_ShopSell_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ShopSell_Ret gC_ShopSell_Ret = msg as GC_ShopSell_Ret;
		if (gC_ShopSell_Ret != null)
		{
			_ = gC_ShopSell_Ret.sucessed;
		}
	}
}

/*
 * Sends one AncientSeal search, copying searchType and searchLevel unchanged into the message.
 */
using Shark;

// 上古封印寻宝: 在一个宝藏里寻一次 (回复 GC_SearchAncientSeal)
public class CG_SearchAncientSeal_RetHandler
{
	public static void Execute(int searchType, int searchLevel)
	{
		CG_SearchAncientSeal msg = new CG_SearchAncientSeal();
		msg.SearchType = searchType;
		msg.SearchLevel = searchLevel;
		NetworkSystem.Instance.SendMessage(msg);
	}
}

/*
 * Copies the flag from a GC_AddChiJiEffect message into PlayerDataPool.IsChiJiZhongDu and ignores
 * any other message type.
 */
namespace Shark
{
	public class GC_AddChiJiEffect_Handler
	{
		public static void Execute(object msg)
		{
			GC_AddChiJiEffect gc_AddChiJiEffect = msg as GC_AddChiJiEffect;
			if (gc_AddChiJiEffect == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.IsChiJiZhongDu = gc_AddChiJiEffect.bFlag;
		}
	}
}

/*
 * Applies a PeiShi operation reply chosen by OptType, with each branch updating PeiShi data and
 * showing its own tip.
 */
using Games.GlobeDefine;
using Shark;

public class GC_PeiShi_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_PeiShi_Ret mc = msg as Shark.GC_PeiShi_Ret;
        if (mc == null)
            return;

        // Only OptType 0 passes the unit along with ID, while 1 and 2 pass ID alone; the tips are
        // 8104, 8105 and 8106. Any other value changes nothing and shows no tip.
        switch (mc.OptType)
        {
            case 0://添加
                GameManager.gameManager.PlayerDataPool.PeiShiData.OnAddPeiShiUnit(mc.ID, mc.PeiShiUnit);
                MessageTipManager.ShowTips(8104);
                break;
            case 1://替换
                GameManager.gameManager.PlayerDataPool.PeiShiData.OnChangePeiShiUnit(mc.ID);
                MessageTipManager.ShowTips(8105);
                break;
            case 2://卸下
                GameManager.gameManager.PlayerDataPool.PeiShiData.OnDischargePeiShiUnit(mc.ID);
                MessageTipManager.ShowTips(8106);
                break;
            default:
                break;
        }
    }
}

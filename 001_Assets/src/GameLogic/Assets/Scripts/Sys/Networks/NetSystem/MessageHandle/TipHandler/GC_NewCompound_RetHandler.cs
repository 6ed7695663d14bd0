/*
 * Routes a compound result to the code for its kind. Equipment compounds are recognised by
 * IsEquipCompound and IsPeiShiCompound ones by their flag. Other results are looked up by item id
 * in FB_ItemCompoundBase, and the Page of that row's type picks the target.
 */
using Shark;

public class GC_NewCompound_RetHandler
{
    public static void Execute(object msg)
    {
        GC_NewCompound_Ret gC_NewCompound_Ret = msg as GC_NewCompound_Ret;
        if (gC_NewCompound_Ret == null)
        {
            return;
        }
        if (gC_NewCompound_Ret.IsEquipCompound)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateEquipCompoundResult, gC_NewCompound_Ret);
            return;
        }
        // IsPeiShiCompound counts only when IsPeiShiCompoundSpecified is also set; otherwise the
        // lookup below decides.
        if (gC_NewCompound_Ret.IsPeiShiCompoundSpecified && gC_NewCompound_Ret.IsPeiShiCompound)
        {
            GameManager.gameManager.PlayerDataPool.InlayData.PeiShi_Compound(gC_NewCompound_Ret);
            return;
        }
        // An item id with no compound row ends handling with no event.
        FB_ItemCompoundBase dataById = FB_ItemCompoundBaseProvider.Instance.GetDataById(gC_NewCompound_Ret.ItemId);
        if (dataById == null)
        {
            return;
        }
        // Example: Page 2 goes to Diamond_Compound and Page 14 fires
        // Event_UpdateMenPiaoCompoundResult, while a page not listed, such as 3, does nothing.
        switch (FB_ItemCompoundTypeProvider.Instance.GetDataById(dataById.Type).Page)
        {
            case 1:
                GameManager.gameManager.PlayerDataPool.InlayData.MenPiao_Compound(gC_NewCompound_Ret);
                break;
            case 2:
                GameManager.gameManager.PlayerDataPool.InlayData.Diamond_Compound(gC_NewCompound_Ret);
                break;
            case 14:
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateMenPiaoCompoundResult, gC_NewCompound_Ret);
                break;
            case 5:
            case 6:
            case 7:
            case 13:
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateEquipCompoundResult, gC_NewCompound_Ret);
                break;
        }
    }
}

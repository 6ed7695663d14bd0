/*
 * Drives one entry of a selection list. InitItem stores a FB_ShengLingCopySceneType row, shows its
 * TypeName and decides from the row's unlock conditions whether the entry is locked.
 * ItemBtnOnClick later reads that stored row and lock flag: a locked entry only shows a tip, while
 * an unlocked one fires Event_UpdateShengLingBossList with the row for its listeners.
 */
using Shark;
using UnityEngine;

public class ShengLingSelectItem : ComponentBase // 圣灵关卡的选择界面
{
    UILabel m_SelectName; // 每一项的标题

    private FB_ShengLingCopySceneType m_Data;
    private bool m_IsLock = false;
    
    void InitInspector()
    {
        var attributeList = transform.GetComponent<AttributeList>();
        m_SelectName = attributeList.m_lstGameObj[0].GetComponent<UILabel>();
        attributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(ItemBtnOnClick));
    }

    // 传递数据来填充信息
    public void InitItem(FB_ShengLingCopySceneType vData)
    {
        InitInspector();
        m_Data = vData;
        m_SelectName.text = vData.TypeName;
        // The normal colour is reset on each call because a locked entry is recoloured further
        // down.
        m_SelectName.color = Utils.GetColorByString("2D303C", false);

        // 判断是否点击起来有反应
        m_IsLock = false;
        // Each index pairs a condition type with a threshold. Type 1 compares the player level and
        // type 2 the summed equip level. A key of -1 or any other type is skipped, and the scan
        // stops at the first unmet condition. For example, with pairs (1,30) and (2,50) and player
        // level 25, the first pair locks the entry.
        for (int i = 0; i < vData.UnLockTypeListLength; i++)
        {
            int typeKey = vData.GetUnLockTypeList(i);
            int typeCount = vData.GetUnLockParamList(i);
            if (typeKey != -1)
            {
                switch (typeKey)
                {
                    case 1:
                     if (GameManager.gameManager.PlayerDataPool.AttrData.Level < typeCount)
                     {
                         m_IsLock = true;
                     }
                     break;
                    case 2:
                     if (GameManager.gameManager.PlayerDataPool.PetData.GetAllShengLingEquipLvl() < typeCount)
                     {
                         m_IsLock = true;
                     }
                     break;
                }
            }

            if (m_IsLock)
            {
                break;
            }
        }

        // 锁定的状态
        if (m_IsLock)
        {
            m_SelectName.color = Utils.GetColorByString("FF5D6B", false);
            m_SelectName.effectStyle = UILabel.Effect.Outline;
        }
    }

    public void ItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_Data == null)
        {
            return;
        }

        // 说明是锁定状态
        if (m_IsLock)
        {
            // The tip formats LockStrId with the first unlock threshold only, whichever condition
            // actually failed.
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(m_Data.LockStrId, m_Data.GetUnLockParamList(0)));
            return;
        }

        // Unlocked entries hand their row to whichever listener handles this event.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShengLingBossList, m_Data);
    }
}

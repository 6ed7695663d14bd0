/*
 * Keeps the player's life skill ids, one slot per skill type, and relays server replies to the UI
 * as events. CleanUp must run before InitData because CleanUp creates the list that InitData
 * appends to. Learn then overwrites the slot at index skillType. Make only fires events carrying
 * the message and the vitality values.
 */
using System.Collections.Generic;
using Shark;
using Games.Item;

public class LifeSkillData
{
    public List<int> m_skillIds { get; set; }
    public int CurrentSelectIndex { get; set; }
    
    public void CleanUp()
    {
        m_skillIds = new List<int>();
        CurrentSelectIndex = -1;
    }
    
    public void InitData(List<int> skillIds,int vitality)
    {
        if (skillIds != null)
        {
            m_skillIds.AddRange(skillIds);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainPropertyVitality,vitality,GameManager.gameManager.PlayerDataPool.Money.GetMoney_MaxVitality());
    }

    public void OnItemChange()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateWingPromoteItemCost);
    }

    public void Learn(GC_LifeSkillLearn_Ret vMsg)
    {
        // Out-of-range skill types are ignored, and no event is fired for them.
        if(vMsg.skillType<0 || vMsg.skillType>= m_skillIds.Count)
            return;
        m_skillIds[vMsg.skillType] = vMsg.skillId;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateLifeSkillPanelByLearn,vMsg);
    }

    public void Make(GC_LifeSkillMake_Ret vMsg)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateLifeSkillPanelByMake,vMsg);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainPropertyVitality,vMsg.vitality,
            GameManager.gameManager.PlayerDataPool.Money.GetMoney_MaxVitality());
    }
}

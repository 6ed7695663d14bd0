/*
 * Shows a result popup that reports an equipment count, gained experience and any change in
 * star-soul level and attack. It binds eight widgets from the attribute list, listens for
 * Event_InitStarSoulMessage and fills the labels from the event's GuaJiTunShiData. A level change
 * shows the old values with the gains as "+n". Otherwise it zeroes the old values, hides both
 * arrows and clears the gains. Missing data closes UI 245, the same window the close button shuts.
 * Destroying the component sends a CG_GuaJiOperation_Ask with Type 10.
 */
using UnityEngine;

using Shark;

public class TipStarSoulMessageLogic : ComponentBase
{
    #region UI
    private UILabel m_EquipCount;
    private UILabel m_ExpLabel;
    private UILabel m_OldAtk;
    private GameObject m_Arrow1;
    private UILabel m_CurAtk;
    private UILabel m_OldLevel;
    private GameObject m_Arrow2;
    private UILabel m_CurLevel;
    #endregion
    private AttributeList m_attrlist;

    public override void Awake()
    {
        base.Awake();

        // Awake calls OnEnable itself, so widget binding and event registration happen as soon as
        // the component wakes.
        OnEnable();
    }

    public override void OnEnable()
    {
        InitBing();
        CEventManager.Instance.RegisterEvent<EventUnit>(EEventType.Event_InitStarSoulMessage, InitStarSoulMessage);
    }

    public override void OnDisable()
    {
        // Removes the same handler OnEnable added, so a disabled panel no longer reacts to the
        // event.
        CEventManager.Instance.UnRegisterEvent<EventUnit>(EEventType.Event_InitStarSoulMessage, InitStarSoulMessage);
    }

    public override void OnDestroy()
    {
        var msg = new CG_GuaJiOperation_Ask();
        msg.Type = 10;
        NetworkSystem.Instance.SendMessage(msg);
    }

    private void InitBing()
    {
        m_attrlist = GetAttrList();

        // Slots follow a fixed order in the attribute list: 0 equip count, 1 experience, 2 old
        // attack, 3 arrow, 4 attack gain, 5 old level, 6 arrow, 7 level gain. Reordering the
        // prefab's list breaks these bindings.
        m_EquipCount = m_attrlist.m_lstGameObj[0].GetComponent<UILabel>();
        m_ExpLabel = m_attrlist.m_lstGameObj[1].GetComponent<UILabel>();
        m_OldAtk = m_attrlist.m_lstGameObj[2].GetComponent<UILabel>();
        m_Arrow1 = m_attrlist.m_lstGameObj[3];
        m_CurAtk = m_attrlist.m_lstGameObj[4].GetComponent<UILabel>();
        m_OldLevel = m_attrlist.m_lstGameObj[5].GetComponent<UILabel>();
        m_Arrow2 = m_attrlist.m_lstGameObj[6];
        m_CurLevel = m_attrlist.m_lstGameObj[7].GetComponent<UILabel>();
    }

    public void InitStarSoulMessage(EventUnit vData)
    {
        // Missing data closes the panel instead of showing stale values.
        if (vData == null || vData.GuaJiTunShiData == null || vData.GuaJiTunShiData.Equals(null))
        {
            UIManager.CloseUI(245);
            return;
        }
        var data = vData.GuaJiTunShiData;
        m_EquipCount.text = data.EquipCount.ToString();
        m_ExpLabel.text = data.TunShiExp.ToString();
        if (data.OldLvl != data.CurLvl)
        {
            #region 获取攻击力信息
            var oldLevelData = FB_StarSoulLevelProvider.Instance.GetDataById(data.OldLvl);
            var curLevelData = FB_StarSoulLevelProvider.Instance.GetDataById(data.CurLvl);
            if (oldLevelData != null && curLevelData != null)
            {
                m_OldAtk.text = oldLevelData.AttackValue.ToString();
                // Gains are shown as deltas. Old level 3 with 50 attack and new level 5 with 80
                // gives "+30" and "+2". If either level row is missing, all four labels keep their
                // previous text.
                m_CurAtk.text = "+" + (curLevelData.AttackValue - oldLevelData.AttackValue);
                m_OldLevel.text = data.OldLvl.ToString();
                m_CurLevel.text = "+" + (data.CurLvl - data.OldLvl);
            }
        #endregion
            return;
        }
        m_OldAtk.text = "0";
        m_Arrow1.SetActive(false);
        m_CurAtk.text = "";
        m_OldLevel.text = "0";
        m_Arrow2.SetActive(false);
        m_CurLevel.text = "";
    }

    public void CloseUIBtnOnClick()
    {
        UIManager.CloseUI(245);
    }
}

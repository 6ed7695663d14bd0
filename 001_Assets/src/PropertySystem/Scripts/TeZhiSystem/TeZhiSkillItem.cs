/*
 * Shows one passive skill icon with a lock overlay. The overlay stays visible while the player's
 * total trait strengthening level is below the skill's UnLockLevel, for example a total of 12
 * against 15. A click opens window 435. Once the window is shown, it fires Event_InitTeZhiSkillTip
 * with the skill data and an anchor moved left by half the icon width and up by half its height.
 */
using UnityEngine;
using Shark;

public class TeZhiSkillItem : ComponentBase
{
    private UISprite m_SkillIcon;
    private GameObject m_LockObj;

    private FB_XingHunTeZhiPassiveSkill m_Data;

    public void InitItem(FB_XingHunTeZhiPassiveSkill vData)
    {
        if (m_SkillIcon == null)
        {
            m_SkillIcon = transform.Find("SillPrefab/Icon").GetComponent<UISprite>();
        }

        if (m_LockObj == null)
        {
            m_LockObj = transform.Find("SillPrefab/Lock").gameObject;
        }

        transform.GetComponent<UIButton>().onClick.Clear();
        transform.GetComponent<UIButton>().onClick.Add(new EventDelegate(ItemBtnOnClick));
        
        m_Data = vData;

        FB_PassiveSkillBase vSkillData = FB_PassiveSkillBaseProvider.Instance.GetDataById(m_Data.PassiveSkillId);
        // If the skill config is missing, the method stops here and the icon and lock keep their
        // previous state.
        if (vSkillData == null)
        {
            return;
        }
        UIManager.SetSkillIcon(m_SkillIcon,vSkillData.Icon);

        if (m_LockObj != null)
        {
            if (GameManager.gameManager.PlayerDataPool.XingHunData.GetAllTeZhiStrengthLvl() >= vData.UnLockLevel)
            {
                m_LockObj.SetActive(false);
            }
            else
            {
                m_LockObj.SetActive(true);
            }
        }
    }

    public void ItemBtnOnClick()
    {
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
        pos.x = pos.x - m_SkillIcon.width / 2f;
        pos.y = pos.y + m_SkillIcon.height / 2f;

        UIManager.ShowUI(435, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitTeZhiSkillTip,m_Data,pos,null);
        });
    }
}

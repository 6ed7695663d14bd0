/*
 * Drives one skill slot in a war pet's skill row. Init must run first: it caches the Icon, Level,
 * LockIcon, AddIcon and RedPoint children of this object, which the other methods then switch on
 * and off. The icon and add-icon objects are renamed to the slot index, so their names carry that
 * index. Each slot is then put into one of three states. SetUnLock shows a learned skill with its
 * icon and level, SetCanUnLock shows the add icon, and SetLock shows the level needed to unlock
 * it.
 */
using UnityEngine;
using Shark;

public class WarPetSkillItem : ComponentBase {

    public UISprite skillIcon;
    //成长技能状态显示
    public bool isUnLock = false;

    private UILabel level;

    private GameObject lockIcon;

    public GameObject addIcon;

    public GameObject redPoint;

    public void Init(int index)
    {
        skillIcon = gameObject.transform.Find("Icon").gameObject.GetComponent<UISprite>();
        skillIcon.gameObject.name = index.ToString();
        
        level = gameObject.transform.Find("Level").gameObject.GetComponent<UILabel>();
        lockIcon = gameObject.transform.Find("LockIcon").gameObject;
        addIcon = gameObject.transform.Find("AddIcon").gameObject;
        addIcon.gameObject.name = index.ToString();

        redPoint = gameObject.transform.Find("RedPoint").gameObject;
    }

    /// <summary>
    /// 已学习技能
    /// </summary>
    /// <param name="data"></param>
    /// <param name="guid"></param>
    public void SetUnLock(SMDWarPetSkillData data, long guid)
    {
        isUnLock = true;
        skillIcon.gameObject.SetActive(true);
        addIcon.gameObject.SetActive(false);
        lockIcon.gameObject.SetActive(false);
        FB_WarPetSkill skillData = FB_WarPetSkillProvider.Instance.GetDataById(data.SkillTabId);
        UIManager.SetSkillIcon(skillIcon.GetComponent<UISprite>(), skillData.Icon, 0);

        // Only the pet whose guid matches the main player's ShowWarPetId shows the talent-boosted
        // level and can light the red point. Any other pet shows its base Level only.
        if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == guid)
        {
            System.Text.StringBuilder sb = MyStrBuilder.Get();
            string strContent = sb.Append("[DCE3EC]Lv.").Append(data.Level + data.TalentAddLevel).ToString();
            MyStrBuilder.Recycle(sb);
            UIManager.SetLabel(level, strContent);

            if (data.Level < skillData.MaxLevel)
            {
                // The next-level row id is SkillTabId * 1000 + Level + 1, so SkillTabId 12 at
                // Level 3 gives 12004. The red point is lit only when that row exists and the
                // backpack holds at least CostItemNum of its cost item. SetUnLock never turns the
                // red point off.
                FB_WarPetSkillLevelUp data1 = FB_WarPetSkillLevelUpProvider.Instance.GetDataById((data.SkillTabId * 1000) + data.Level + 1);
                if (data1 != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data1.CostItemId) >= data1.CostItemNum)
                {
                    redPoint.SetActive(true);
                }
            }
        }
        else
        {
            System.Text.StringBuilder sb = MyStrBuilder.Get();
            string strContent = sb.Append("[DCE3EC]Lv.").Append(data.Level).ToString();
            MyStrBuilder.Recycle(sb);
            UIManager.SetLabel(level, strContent);
        }
    }

    /// <summary>
    /// Sets the red point directly. This is the only method in the class that can clear it after
    /// SetUnLock has lit it.
    /// </summary>
    public void SetRedPointOfLearSkillToShowWarPetId(bool b)
    {
        redPoint.SetActive(b);
    }

    //可学习技能
    public void SetCanUnLock()
    {
        skillIcon.gameObject.SetActive(false);
        addIcon.gameObject.SetActive(true);
        lockIcon.gameObject.SetActive(false);
        UIManager.SetLabel(level, StrDictionary.GetClientDictionaryString(30008023));            
    }
    //锁定
    public void SetLock(FB_WarPetSkillLimit warPetSkillLimit)
    {
        skillIcon.gameObject.SetActive(false);
        addIcon.gameObject.SetActive(false);
        lockIcon.gameObject.SetActive(true);
        UIManager.SetLabel(level, StrDictionary.GetClientDictionaryString(30008024, warPetSkillLimit.LimitLevel));
    } 
}

/*
 * Shows every war pet skill in the table, split by Type into an active grid (1) and a passive grid
 * (2), with two tab buttons switching which scroll view is visible. Init builds the items and
 * selects the first active skill. Clicking an item shows its name and two descriptions, one filled
 * from its first level row and one from its max level row. Each item's name holds its skill id,
 * which the click handler parses back.
 */
using System.Collections.Generic;
using DG.Tweening;
using Shark;
using Symbol;
using UnityEngine;

public class WarPetSkillShowPanel : ComponentBase
{
    GameObject m_ActiveTabBtn1;
    GameObject m_ActiveTabBtn2;
    GameObject m_PassiveBtn1;
    GameObject m_PassiveBtn2;
    UIScrollView m_ActiveSc;
    UIGrid m_ActiveGird;
    UIScrollView m_PassiveSc;
    UIGrid m_PassiveGird;
    GameObject m_SkillPrefab;


    UILabel m_SkillName;
    UILabel m_SkillDesc1;
    UILabel m_SkillDesc2;

    /// <summary>
    /// Set by Init; Init instantiates new items on every call rather than reusing children.
    /// </summary>
    public bool AlreadyInit;

    public override void Awake()
    {
        // Bindings are by list position, so the order must match the attribute list on the panel
        // object.
        AttributeList attrList = GetAttrList();
        m_ActiveTabBtn1 = attrList.m_lstGameObj[0];
        m_ActiveTabBtn2 = attrList.m_lstGameObj[1];
        m_PassiveBtn1 = attrList.m_lstGameObj[2];
        m_PassiveBtn2 = attrList.m_lstGameObj[3];
        m_ActiveSc = attrList.m_lstGameObj[4].GetComponent<UIScrollView>();
        m_ActiveGird = attrList.m_lstGameObj[5].GetComponent<UIGrid>();
        m_PassiveSc = attrList.m_lstGameObj[6].GetComponent<UIScrollView>();
        m_PassiveGird = attrList.m_lstGameObj[7].GetComponent<UIGrid>();
        m_SkillPrefab = attrList.m_lstGameObj[8];

        m_SkillName = attrList.m_lstLabel[0];
        m_SkillDesc1 = attrList.m_lstLabel[1];
        m_SkillDesc2 = attrList.m_lstLabel[2];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(ActiveTabBtn1OnClick));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(PassiveTabBtnOnClick));

    }

    public void Init()
    {
        AlreadyInit = true;
        List<FB_WarPetSkill> lstData = FB_WarPetSkillProvider.Instance.ListData;
        GameObject item = null;
        for (int i = 0; i < lstData.Count; i++)
        {
            item = null;
            // Skills of any type other than 1 or 2 get no item.
            switch (lstData[i].Type)
            {
                case 1: 
                    item = Instantiate(m_SkillPrefab, m_ActiveGird.transform);
                    break;
                case 2:
                    item = Instantiate(m_SkillPrefab, m_PassiveGird.transform);
                    break;
            }
            if (item != null)
            {
                item.name = lstData[i].ID.ToString();
                item.SetActive(true);
                SetSkillItem(item, lstData[i]);
            }
        }
        m_ActiveGird.Reposition();
        m_PassiveGird.Reposition();
        // Switches to the active tab and selects its first item, if there is one.
        ShowDefaultSkill();
    }

    public void ShowDefaultSkill()
    {
        ActiveTabBtn1OnClick();
        if (m_ActiveGird.transform.childCount > 0)
        {
            ShowSkillIconClick(m_ActiveGird.transform.GetChild(0).gameObject);
        }
    }

    public void SetSkillItem(GameObject item,FB_WarPetSkill warPetSkill)
    {
        // The drag component is tied to the grid's own scroll view so dragging an item scrolls
        // that list.
        if (item.GetComponent<UIDragScrollView>() == null)
        {
            item.AddComponent<UIDragScrollView>();
        }

        switch (warPetSkill.Type)
        {
            case 1:
                item.GetComponent<UIDragScrollView>().scrollView = m_ActiveSc;
                break;
            case 2:
                item.GetComponent<UIDragScrollView>().scrollView = m_PassiveSc;
                break;
        }
        UIManager.SetSkillIcon(item.transform.Find("Icon").GetComponent<UISprite>(), warPetSkill.Icon,0);
        UIButton scaleBtn = item.GetComponent<UIButton>();
        // Clearing before adding keeps a single click handler if the same item is set up again.
        scaleBtn.onClick.Clear();
        item.GetComponent<UIButtonScale>().enabled = true;
        scaleBtn.onClick.Add(new EventDelegate(ShowSkillIconClick, item));
    }

    GameObject m_LastSelect;
    /// <summary>
    /// Clears the previous highlight and sets this one (set, not toggled, so a repeat click keeps
    /// it on), then fills the name and both descriptions.
    /// </summary>
    void ShowSkillIconClick(GameObject go)
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021, 1f);
        int id;
        if (int.TryParse(go.name, out id))
        {
            if (m_LastSelect != null)
                m_LastSelect.gameObject.transform.Find("Select").gameObject.SetActive(false);
            go.transform.Find("Select").gameObject.SetActive(true);
            FB_WarPetSkill warPetSkill = FB_WarPetSkillProvider.Instance.GetDataById(id);
            UIManager.SetLabel(m_SkillName, warPetSkill.Name);


          // Level rows are keyed as skill id times 1000 plus level: skill 12 with MaxLevel 5 reads
          // rows 12001 and 12005.
          FB_WarPetSkillLevelUp skill=FB_WarPetSkillLevelUpProvider.Instance.GetDataById(id * 1000 + 1);

          // Counts params that are not -1 and passes the first that many to the description
          // string; a count of 0 or above 3 leaves the description empty.
          int skillDesc1ParamsCount = 0;
          for (int ii = 0; ii < skill.DescParamListLength; ii++)
          {
            if (skill.GetDescParamList(ii) != -1)
              skillDesc1ParamsCount++;
          }
          string skillDesc1 = "";
          switch (skillDesc1ParamsCount)
          {
            case 1:
              skillDesc1 = StrDictionary.GetClientDictionaryString(warPetSkill.SkillDesc, skill.GetDescParamList(0));
              break;
            case 2:
              skillDesc1 = StrDictionary.GetClientDictionaryString(warPetSkill.SkillDesc, skill.GetDescParamList(0), skill.GetDescParamList(1));
              break;
            case 3:
              skillDesc1 = StrDictionary.GetClientDictionaryString(warPetSkill.SkillDesc, skill.GetDescParamList(0), skill.GetDescParamList(1), skill.GetDescParamList(2));
              break;
          }

          // Same formatting as above for the max level row, giving the second description.
          FB_WarPetSkillLevelUp skill1= FB_WarPetSkillLevelUpProvider.Instance.GetDataById(id * 1000 + warPetSkill.MaxLevel);

              int skillDesc2ParamsCount = 0;
          for (int ii = 0; ii < skill1.DescParamListLength; ii++)
          {
            if (skill1.GetDescParamList(ii) != -1)
              skillDesc2ParamsCount++;
          }
          string skillDesc2 = "";
          switch (skillDesc2ParamsCount)
          {
            case 1:
              skillDesc2 = StrDictionary.GetClientDictionaryString(warPetSkill.SkillDesc, skill1.GetDescParamList(0));
              break;
            case 2:
              skillDesc2 = StrDictionary.GetClientDictionaryString(warPetSkill.SkillDesc, skill1.GetDescParamList(0), skill1.GetDescParamList(1));
              break;
            case 3:
              skillDesc2 = StrDictionary.GetClientDictionaryString(warPetSkill.SkillDesc, skill1.GetDescParamList(0), skill1.GetDescParamList(1), skill1.GetDescParamList(2));
              break;
          }

          UIManager.SetLabel(m_SkillDesc1, skillDesc1);
            UIManager.SetLabel(m_SkillDesc2, skillDesc2);
            m_LastSelect = go;
        }

    }

    /// <summary>
    /// Shows the active scroll view, swaps both tab buttons to their other state and selects the
    /// first active item, if any.
    /// </summary>
    public void ActiveTabBtn1OnClick()
    {
        m_ActiveTabBtn1.SetActive(false);
        m_ActiveTabBtn2.SetActive(true);
        m_PassiveBtn1.SetActive(true);
        m_PassiveBtn2.SetActive(false);
        m_ActiveSc.gameObject.SetActive(true);
        m_PassiveSc.gameObject.SetActive(false);
        if (m_ActiveGird.transform.childCount > 0)
        {
            ShowSkillIconClick(m_ActiveGird.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// Mirror of ActiveTabBtn1OnClick for the passive grid.
    /// </summary>
    public void PassiveTabBtnOnClick()
    {
        m_ActiveTabBtn1.SetActive(true);
        m_ActiveTabBtn2.SetActive(false);
        m_PassiveBtn1.SetActive(false);
        m_PassiveBtn2.SetActive(true);
        m_ActiveSc.gameObject.SetActive(false);
        m_PassiveSc.gameObject.SetActive(true);
        if (m_PassiveGird.transform.childCount > 0)
        {
            ShowSkillIconClick(m_PassiveGird.GetChild(0).gameObject);
        }
    }
}

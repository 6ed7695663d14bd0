/*
 * Builds the passive skill list and its detail panel. Awake takes its widgets from the attribute
 * list in a fixed order, then Start builds one list item per FB_SkillList row and selects the
 * first child. Each item's object name holds its row id, which the click handler parses to find
 * the row again. The shown passive skill is the row's PassiveSkillID, raised by the player's
 * MenPai rounded down to tens when IsAddMenPai is set. The list and the detail panel both show a
 * lock when the player's passive skill list lacks that id.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using System.Collections.Generic;
using UnityEngine;
  
  public class PassiveSkillUI : ComponentBase
  {
    public GameObject PassiveSkillPrefab;
    public UIGrid PassiveSkillList;
    public Transform PassiveSkillListTr;
    public UILabel SkillName;
    public UILabel SkillGetPath;
    public UISprite SkillIcon;
    public UILabel SkillDesc;
    public GameObject SkillLock;
    public UILabel PathItemName;

    /// <summary>
    /// Starts at -2 so the first selection is not taken for a repeat of the current one.
    /// </summary>
    private int CurId = -2;


    private GameObject SelectSkillItem;

    private bool IsFirst = true;


    public override void Awake()
    {
        // Indices 0 to 7 must match the attribute list order; these assignments replace any values
        // set on the public fields.
        var goList = GetAttrList().m_lstGameObj;
        PassiveSkillPrefab = goList[0];
        PassiveSkillList = goList[1].GetComponent<UIGrid>();
        PassiveSkillListTr = PassiveSkillList.transform;
        SkillName = goList[2].GetComponent<UILabel>();
        SkillGetPath = goList[3].GetComponent<UILabel>();
        SkillIcon = goList[4].GetComponent<UISprite>();
        SkillDesc = goList[5].GetComponent<UILabel>();
        SkillLock = goList[6];
        PathItemName = goList[7].GetComponent<UILabel>();

        UIEventListener.Get(PassiveSkillPrefab).onClick = OnPassiveSkillBtnClick;
        Start();
        OnEnable();
    }
    private void Start()
    {
        Init();
        // The first selection runs while IsFirst is still true, so it plays no sound.
        OnPassiveSkillBtnClick(PassiveSkillListTr.GetChild(0).gameObject);
    }

    public void OnPassiveSkillBtnClick(GameObject go)
    {
        int id = -1;
        // Item names must be numeric row ids, as set in Init; any other name is ignored.
        bool istrue = int.TryParse(go.name, out id);
        if (!istrue)
            return;
        // Clicking the current item again changes nothing.
        if (this.CurId == id)
            return;
        if (null != SelectSkillItem)
        {
            // Returns the previous item to its unselected look before the new one is highlighted.
            SelectSkillItem.transform.Find("Bg2").gameObject.SetActive(false);

            UIManager.SetLabelColor(SelectSkillItem.transform.Find("Name").GetComponent<UILabel>(), "[B8D7FFFF]");
            UIManager.SetLabelColor(SelectSkillItem.transform.Find("GetPath").GetComponent<UILabel>(), "[FBFFFFFF]");
        }

        SelectSkillItem = go;
        CurId = id;
        SelectSkillItem.transform.Find("Bg2").gameObject.SetActive(true);
        UIManager.SetLabelColor(SelectSkillItem.transform.Find("Name").GetComponent<UILabel>(), "[2D303CFF]");
        UIManager.SetLabelColor(SelectSkillItem.transform.Find("GetPath").GetComponent<UILabel>(), "[2D303CFF]");
        UpdateRightPanel(id);
        if(!IsFirst)
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        IsFirst = false;
    }


    void Init()
    {
        int i = 0;
        List<FB_SkillList> list = FB_SkillListProvider.Instance.ListData;
        for (int j = 0; j < list.Count; j++)
        {
            GameObject go = null;
            // Existing children are reused in order, and the prefab is cloned only for extra rows.
            // With 5 rows and 3 children, children 0 to 2 are refilled and two clones are added.
            // With 7 children, the last two are hidden by the loop below.
            if (i < PassiveSkillListTr.childCount)
                go = PassiveSkillListTr.GetChild(i).gameObject;

            if (go == null)
            {
                go = GameObject.Instantiate(PassiveSkillPrefab);
                go.transform.parent = PassiveSkillList.transform;
                // Resets the clone's local transform under the grid; Reposition then places it.
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
            }

            go.SetActive(true);
            go.name = list[j].Id.ToString();
            UIEventListener.Get(go).onClick = OnPassiveSkillBtnClick;
            ++i;
            // The row fills the item after its name and click handler are set, so an item whose
            // skill is missing still stays clickable.
            ResetSkillUnit(go.transform, list[j]);
        }


        // Hides children left over from a longer earlier list.
        for (int k = i; k < PassiveSkillListTr.childCount; k++)
        {
            PassiveSkillListTr.GetChild(k).gameObject.SetActive(false);
        }

        PassiveSkillList.Reposition();
    }


    void ResetSkillUnit(Transform trans, FB_SkillList vSkillList)
    {
        if (vSkillList == null)
            return;

        int id = vSkillList.PassiveSkillID;
        if(vSkillList.IsAddMenPai)
        {
            // Integer division rounds MenPai down to tens: MenPai 23 with PassiveSkillID 1000
            // gives id 1020.
            id = vSkillList.PassiveSkillID + GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 * 10;
        }
        FB_PassiveSkillBase skillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(id);

        // With no matching skill, the item keeps whatever text and icon it had before.
        if (skillBase == null)
            return;

        Transform transEx = trans.Find("Name");
        if (transEx != null)
        {
            UILabel lbl = transEx.GetComponent<UILabel>();
            UIManager.SetLabel(lbl, skillBase.Name);
        }

        transEx = trans.Find("GetPath");
        if (transEx != null)
        {
            UILabel lbl = transEx.GetComponent<UILabel>();
            UIManager.SetLabel(lbl, vSkillList.Introduce);
        }

        transEx = trans.Find("Icon");
        if(transEx != null)
        {
            UISprite us = transEx.GetComponent<UISprite>();
            UIManager.SetSkillIcon(us, skillBase.Icon);
        }

        transEx = trans.Find("Lock");
        if(transEx != null)
        {
            // The lock shows when the player does not own this derived id.
            transEx.gameObject.SetActive(!ActivePassiveSkill(id));
        }
        
    }


    void UpdateRightPanel(int nId)
    {
        // nId is the FB_SkillList row id taken from the item name; it is mapped to a passive skill
        // id the same way as in ResetSkillUnit.
        FB_SkillList fb_skillList = FB_SkillListProvider.Instance.GetDataById(nId);
        if (fb_skillList == null)
            return;

        int id = fb_skillList.PassiveSkillID;
        if (fb_skillList.IsAddMenPai)
        {
            id = fb_skillList.PassiveSkillID + GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 * 10;
        }

        FB_PassiveSkillBase skillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(id);

        // A missing skill leaves the panel showing the previous one.
        if (skillBase == null)
            return;

        UIManager.SetLabel(SkillName, skillBase.Name);
        UIManager.SetLabel(SkillGetPath, fb_skillList.GetPathName);
        UIManager.SetSkillIcon(SkillIcon, skillBase.Icon);
        UIManager.SetLabel(PathItemName, fb_skillList.PathItemName);

        string str = UITool.GetPassiveDesc(skillBase);

        UIManager.SetLabel(SkillDesc, str);

        SkillLock.SetActive(!ActivePassiveSkill(id));

    }   

    bool ActivePassiveSkill(int nId)
    {
        // Ownership is a membership test on the player's passive skill list.
        return GameManager.gameManager.PlayerDataPool.PassiveSkillList.Contains(nId);
    }


  }

/*
 * Lists the war pet skills the selected pet has not learned yet, grouped into low, middle and high
 * quality grids, and shows the description and cost of the picked one. InitSkillItems filters the
 * skill table by slot type, then reuses or spawns grid items. It stacks the three grids vertically
 * and auto-selects the first low-quality item. Each item's click goes to OnAddSkillIconClick,
 * which reads the skill id back from the object's name, fills in the level-1 description and cost,
 * and records CurSelectSkillId. LearnBtnClick then sends the pet guid, that skill id and the slot
 * index to the server.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;
using System;
using Games.Item;

public class WarPetSkillLearnPanel : ComponentBase
{

	private UIGrid m_LowGrid;
	private UIGrid m_MiddleGrid;
	private UIGrid m_HighGrid;
	private GameObject m_SkillPrefab;
	private UIScrollView m_ScrollView;
    private UILabel m_SkillItemName;
    private UILabel m_SkillDesc;
	private GameObject m_SquareItem;
	private GameObject m_CanNotBtn;
	private GameObject m_LastSelectObj;
    private long CurSelectWarPetId;
    private int CurSelectSkillId;
    private int CurSelectIndex;
    private int m_BitNum;

	WarPetData WarPetData { get { return GameManager.gameManager.PlayerDataPool.WarPetData; } }


	/// <summary>
	/// Fields are read by position from the attribute list, so the order of objects and labels set
	/// on the prefab must match these indices.
	/// </summary>
	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		m_LowGrid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
		m_MiddleGrid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
		m_HighGrid = attrList.m_lstGameObj[2].GetComponent<UIGrid>();
		m_SkillPrefab = attrList.m_lstGameObj[3];
		m_ScrollView = attrList.m_lstGameObj[4].GetComponent<UIScrollView>();
		m_SquareItem = attrList.m_lstGameObj[5];
		m_CanNotBtn = attrList.m_lstGameObj[6];
        m_SkillItemName = attrList.m_lstLabel[0];
        m_SkillDesc = attrList.m_lstLabel[1];
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(LearnBtnClick));
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(ItemShowType.MapChgHightLightTobBag);
	}

    /// <summary>
    /// Index picks the slot kind: 0 lists skills of Type 1, and any other value lists Type 2. A
    /// skill qualifies only when the pet's level for it is below zero.
    /// </summary>
    public void InitSkillItems(long CurWarPetId,int Index)
    {
        // Items from an earlier call are hidden first. Only the children reused below are switched
        // back on, so any surplus children stay hidden.
        HideAllSkillItems();
        CurSelectWarPetId = CurWarPetId;
        CurSelectIndex = Index;
        List<FB_WarPetSkill> list = FB_WarPetSkillProvider.Instance.ListData;
        List<FB_WarPetSkill> matchlist = new List<FB_WarPetSkill>();

        if (Index == 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (this.WarPetData.GetWarPetSkillLevelBySkillId(CurSelectWarPetId, list[i].ID) < 0 && list[i].Type == 1)
                    matchlist.Add(list[i]);
            }
        }
        else
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (this.WarPetData.GetWarPetSkillLevelBySkillId(CurSelectWarPetId, list[i].ID) < 0 && list[i].Type == 2)
                    matchlist.Add(list[i]);
            }
        }

        int countLow = 0;
        int countMiddle = 0;
        int countHigh = 0;
        GameObject go;
        // Each quality keeps its own counter, which both indexes the next child to reuse and
        // counts the items for layout. Existing children are reused before new prefab copies are
        // made, so a grid only ever grows. A Quality other than 1, 2 or 3 leaves go null, and that
        // skill is skipped.
        for (int i = 0; i < matchlist.Count; i++)
        {
            go = null;
            switch (matchlist[i].Quality)
            {
                case 1:
                    {
                        if (countLow < m_LowGrid.transform.childCount)
                        {
                            go = m_LowGrid.GetChild(countLow).gameObject;
                        }
                        else
                        {
                            go = GameObject.Instantiate(m_SkillPrefab, m_LowGrid.transform) as GameObject;
                        }
                        countLow++;
                    }
                    break;
                case 2:
                    {
                        if (countMiddle < m_MiddleGrid.transform.childCount)
                        {
                            go = m_MiddleGrid.GetChild(countMiddle).gameObject;
                        }
                        else
                        {
                            go = GameObject.Instantiate(m_SkillPrefab, m_MiddleGrid.transform) as GameObject;
                        }
                        countMiddle++;
                    }
                    break;
                case 3:
                    {
                        if (countHigh < m_HighGrid.transform.childCount)
                        {
                            go = m_HighGrid.GetChild(countHigh).gameObject;
                        }
                        else
                        {
                            go = GameObject.Instantiate(m_SkillPrefab, m_HighGrid.transform) as GameObject;
                        }
                        countHigh++;
                    }
                    break;
            }
            if (go != null)
            {
                // The object name holds the skill id, and OnAddSkillIconClick parses it back, so
                // the name must stay numeric.
                go.name = matchlist[i].ID.ToString();
                go.SetActive(true);
                SetSkillItem(go, matchlist[i]);
            }
            
        }
        double l = countLow;
        double m = countMiddle;
        m_LowGrid.Reposition();
        m_MiddleGrid.Reposition();
        m_HighGrid.Reposition();

        // Each lower grid is placed below the one above it by Ceiling(count / 4) steps of 80 units
        // plus a 70-unit gap. With 5 low items, Ceiling(1.25) = 2, so the middle grid's parent
        // sits 2 * 80 + 70 = 230 below the low grid's parent. The high count is not used here.
        m_MiddleGrid.transform.parent.localPosition = new Vector3(-140, m_LowGrid.transform.parent.localPosition.y - (float)System.Math.Ceiling(l / 4) * 80 - 70, 0);
        m_HighGrid.transform.parent.localPosition = new Vector3(-140, m_MiddleGrid.transform.parent.localPosition.y - (float)System.Math.Ceiling(m / 4) * 80 - 70, 0);

        // Only a low-quality item is auto-selected. With no low items, nothing is selected and the
        // detail labels keep their previous text.
        if (countLow > 0)
            OnAddSkillIconClick(m_LowGrid.transform.GetChild(0).gameObject);

    }

    /// <summary>
    /// The drag component is added only once and pointed at the panel's scroll view, so dragging an
    /// item scrolls the list. onClick is cleared before the handler is added because items are
    /// reused across calls, and handlers would otherwise pile up.
    /// </summary>
    void SetSkillItem(GameObject item,FB_WarPetSkill warPetSkill)
	{
        if (item.GetComponent<UIDragScrollView>() == null)
        {
            item.AddComponent<UIDragScrollView>();
        }
		item.GetComponent<UIDragScrollView>().scrollView = m_ScrollView;
        UIButton btn = item.GetComponent<UIButton>();
        btn.onClick.Clear();
        btn.onClick.Add(new EventDelegate(OnAddSkillIconClick, item));
		item.transform.Find("Mask").gameObject.SetActive(false);
        UIManager.SetSkillIcon(item.transform.Find("Icon").GetComponent<UISprite>(), warPetSkill.Icon, 0);
        int warPetLevel = this.WarPetData.GetWarPetSkillLevelBySkillId(CurSelectWarPetId, warPetSkill.ID);
        bool b = this.WarPetData.HaveSkillBook(warPetSkill.ID);
        // The mask is shown when the pet already has a level for the skill (not -1) or the player
        // has no skill book for it. The item still stays clickable.
        if (warPetLevel != -1 || !b)
        {
            item.transform.Find("Mask").gameObject.SetActive(true);
        }
		
	}

	/// <summary>
	/// Does nothing when the object's name is not an integer. Only one item shows its Select marker
	/// at a time, because the previous one, held in m_LastSelectObj, is cleared first.
	/// </summary>
	public void OnAddSkillIconClick(GameObject go)
    {
		GameManager.Instance.SoundManager.PlaySoundEffect(22021, 1f);
		int skillid = -1;
        if (int.TryParse(go.name, out skillid))
        {
			if (m_LastSelectObj != null)
            {
                m_LastSelectObj.transform.Find("Select").gameObject.SetActive(false);
            }

			go.transform.Find("Select").gameObject.SetActive(true);
            CurSelectSkillId = skillid;
            FB_WarPetSkill skillData = FB_WarPetSkillProvider.Instance.GetDataById(skillid);
            UIManager.SetLabel(m_SkillItemName, skillData.Name + "  Lv.1");
            // Learning shows level 1, so the level-up row is skillid * 1000 + 1; skill 12 gives
            // 12001.
            FB_WarPetSkillLevelUp data = FB_WarPetSkillLevelUpProvider.Instance.GetDataById(skillid * 1000 + 1);
            // Entries equal to -1 count as unused, and the number of used entries picks how many
            // arguments the description format gets. A count of 0 or above 3 leaves the
            // description empty.
            int count = 0;
            for (int i = 0; i < data.DescParamListLength; i++)
            {
                if (data.GetDescParamList(i) != -1)
                {
                    count++;
                }
            }
            string strContent = "";
            switch (count)
            {
                case 1:
                    strContent = StrDictionary.GetClientDictionaryString(skillData.SkillDesc, data.GetDescParamList(0));
                    break;
                case 2:
                    strContent = StrDictionary.GetClientDictionaryString(skillData.SkillDesc, data.GetDescParamList(0), data.GetDescParamList(1));
                    break;
                case 3:
                    strContent = StrDictionary.GetClientDictionaryString(skillData.SkillDesc, data.GetDescParamList(0), data.GetDescParamList(1), data.GetDescParamList(2));
                    break;

            }
            UIManager.SetLabel(m_SkillDesc, strContent);
			CItem item = new CItem();
			item.ItemId = data.CostItemId;
            UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_SquareItem, true, null);
            itemCtrl.ChangeItem(item, m_BitNum);
            itemCtrl.SetBtnOnClickNoneBtn();
			m_CanNotBtn.SetActive(false);
			// When the backpack holds fewer than CostItemNum of the cost item, m_CanNotBtn and the
			// add sprite are shown. The count label uses a different dictionary string in each
			// case.
			int ownCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.CostItemId);
			if (ownCount >= data.CostItemNum)
			{
				itemCtrl.m_AddSprite.SetActive(false);
				UIManager.SetLabel(itemCtrl.m_ItemCount, StrDictionary.GetClientDictionaryString(30008033, ownCount, data.CostItemNum));
			}
			else
			{
				m_CanNotBtn.SetActive(true);
				itemCtrl.m_AddSprite.SetActive(true);
				UIManager.SetLabel(itemCtrl.m_ItemCount, StrDictionary.GetClientDictionaryString(30008034, ownCount, data.CostItemNum));
			}
			m_LastSelectObj = go;
            
        }
    }

    public void HideAllSkillItems()
    {
        for (int i = 0; i < m_HighGrid.transform.childCount; i++)
        {
            m_HighGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < m_MiddleGrid.transform.childCount; i++)
        {
            m_MiddleGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < m_LowGrid.transform.childCount; i++)
        {
            m_LowGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Learning is refused for the pet matching the main player's ShowWarPetId. Otherwise the
    /// request sends the slot index as Component, and the panel closes right after sending, without
    /// waiting for a reply.
    /// </summary>
    void LearnBtnClick()
    {
        if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == CurSelectWarPetId)
        {
            MessageTipManager.ShowTips(30008088);
            return;
        }
        CG_WarPetSkillLevelUp msg = new CG_WarPetSkillLevelUp();
        msg.Guid = CurSelectWarPetId;
        msg.SkillId = CurSelectSkillId;
        msg.Component = CurSelectIndex;
        NetworkSystem.Instance.SendMessage(msg);
        gameObject.SetActive(false);
    }
}

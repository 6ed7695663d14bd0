/*
 * Drives the golden-badge panel: a left column of badge entries whose GameObject names are badge
 * ids, and a right side that shows the selected badge's current and next level attributes, the
 * upgrade cost and an activate button. Level rows are looked up by the id badgeId * 10000 + level,
 * so badge 3 at level 2 reads row 30002 and its next level reads row 30003. Awake binds the
 * widgets, selects badge 1, draws everything and then sends a badge request with action 0. After
 * that the panel redraws on Event_UpdateHuiJiPanel, refreshes red points on
 * Event_UpdateHuiJiRedPoint and jumps to a badge on Event_RefHuiJiBtn.
 */
using System;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.Item;
using Games.UI.TipsManager;
using Shark;
using UIWidgets;
using UnityEngine;

public class HuiJiLogic : ComponentBase
{
  private UIButton m_AttrBtn;
  private GameObject m_ItemListObj;
  private GameObject m_CurDes1;
  private GameObject m_CurDes2;
  private GameObject m_CurDes3;
  private GameObject m_NextLevel;
  private GameObject m_NextDes1;
  private GameObject m_NextDes2;
  private GameObject m_NextDes3;
  private GameObject m_ConditionObj;
  private UIItemCtrl m_ItemCtr;
  private UIButton m_ActivtyBtn;
  private GameObject m_MaxObj;
  private UICommonTitle m_Title;
  private GameObject m_ActivityRedPoint;
  private UILabel m_TitleLabel;
  private UILabel m_Title1Label;
  private UILabel m_ActivityLabel;
  /// <summary>
  /// Value from Utils.GetBitNumOfItemShowTypeList, computed once in Awake and passed to the cost
  /// item control on each redraw.
  /// </summary>
  private int m_BitNum = -1;
  /// <summary>
  /// Badge id shown on the right side; -1 makes UpdateRight stop after refreshing the red points.
  /// </summary>
  private int m_CurSelectId = -1;
  private int m_CurTabId = -1;
  /// <summary>
  /// Owned badges with their Id and Level, taken from the player data pool; an id missing from it
  /// counts as not yet activated.
  /// </summary>
  private List<SMDGoldenBadgeData> m_DataList = new List<SMDGoldenBadgeData>();
  private List<GameObject> LeftItemList = new List<GameObject>();
  private List<GameObject> LeftRedPointList = new List<GameObject>();
  private List<GameObject> CurDesList = new List<GameObject>();
  private List<GameObject> NextLevelList = new List<GameObject>();
  /// <summary>
  /// Ids of owned badges, added by UpdateAll and read by UpdateLeft to decide which entries show
  /// their Select state.
  /// </summary>
  private List<int> tmpIntList = new List<int>();
  /// <summary>
  /// Scratch list that UpdataLeftRedPoint rebuilds with the owned ids, so its second pass can skip
  /// them.
  /// </summary>
  private List<int> alreadyJiHuoList = new List<int>();

  public override void Awake()
  {
    this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(3902);
    this.InitSpr();
    // Every entry starts in its unselected look before the first redraw.
    this.SetLeftAllUn();
    this.m_CurSelectId = 1;
    this.UpdateAll();
    // Calling OnEnable here sends the action 0 request and registers the three event handlers.
    this.OnEnable();
  }

  public override void OnEnable()
  {
    this.ApplyMsg();
    CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateHuiJiPanel, new System.Action(this.UpdateAll));
    CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateHuiJiRedPoint, new System.Action(this.UpdataLeftRedPoint));
    CEventManager.Instance.RegisterEvent<int>(EEventType.Event_RefHuiJiBtn, new System.Action<int>(this.JumpSelectBtn));
  }

  public override void Update()
  {
  }

  public override void OnDisable()
  {
    // New delegates over the same methods compare equal to the ones added in OnEnable, because
    // delegate equality checks target and method, so these calls remove those handlers.
    CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateHuiJiPanel, new System.Action(this.UpdateAll));
    CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateHuiJiRedPoint, new System.Action(this.UpdataLeftRedPoint));
    CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_RefHuiJiBtn, new System.Action<int>(this.JumpSelectBtn));
  }

  /// <summary>
  /// Destroy goes through the same unregistration as disable.
  /// </summary>
  public override void OnDestroy() => this.OnDisable();

  /// <summary>
  /// Binds widgets by fixed slots in the attribute list: object 0 is the attribute button, 1 the
  /// entry list, 2–4 the current-level rows, 5 the next-level block, 6–8 the next-level rows, 9 the
  /// condition, 10 the cost item, 11 the activate button, 12 the max marker and 13 the title;
  /// labels 0–2 are the name, the heading and the button text.
  /// </summary>
  private void InitSpr()
  {
    AttributeList attrList = this.GetAttrList();
    this.m_AttrBtn = attrList.m_lstGameObj[0].GetComponent<UIButton>();
    this.m_ItemListObj = attrList.m_lstGameObj[1];
    for (int index = 0; index < 3; ++index)
      this.CurDesList.Add(attrList.m_lstGameObj[2 + index]);
    this.m_NextLevel = attrList.m_lstGameObj[5];
    for (int index = 0; index < 3; ++index)
      this.NextLevelList.Add(attrList.m_lstGameObj[6 + index]);
    this.m_ConditionObj = attrList.m_lstGameObj[9];
    this.m_ItemCtr = this.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[10]);
    this.m_ActivtyBtn = attrList.m_lstGameObj[11].GetComponent<UIButton>();
    this.m_MaxObj = attrList.m_lstGameObj[12];
    this.m_Title = this.CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[13]);
    this.m_Title.Init(825, true, false, MONEYTYPE.MONEYTYPE_BINDGAMEPOINT, MONEYTYPE.MONEYTYPE_STRENGTHPOINT, MONEYTYPE.MONEYTYPE_APPOINT, MONEYTYPE.MONEYTYPE_NUM);
    this.m_TitleLabel = attrList.m_lstLabel[0];
    this.m_Title1Label = attrList.m_lstLabel[1];
    this.m_ActivityLabel = attrList.m_lstLabel[2];
    this.LeftItemList.Clear();
    // Each child of the entry list is one badge entry, and its RedPoint child goes into
    // LeftRedPointList at the same index, which UpdataLeftRedPoint later addresses as Id - 1.
    for (int index = 0; index < this.m_ItemListObj.transform.childCount; ++index)
    {
      this.LeftItemList.Add(this.m_ItemListObj.transform.GetChild(index).gameObject);
      this.LeftRedPointList.Add(this.m_ItemListObj.transform.GetChild(index).transform.Find("RedPoint")?.gameObject);
    }
    this.m_DataList = GameManager.gameManager.PlayerDataPool.HuiJiData;
    this.m_AttrBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickAttr)));
    this.m_ActivtyBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.ActBtnOnClick)));
    // Red points start hidden; UpdateRight, run by UpdateAll, turns on the ones that apply.
    for (int index = 0; index < this.LeftRedPointList.Count; ++index)
      this.LeftRedPointList[index].gameObject.SetActive(false);
    this.m_ActivityRedPoint = this.m_ActivtyBtn.transform.Find("RedPoint")?.gameObject;
  }

  private void SetLeftAllUn()
  {
    for (int index = 0; index < this.LeftItemList.Count; ++index)
    {
      this.LeftItemList[index].transform.Find("Select")?.gameObject.SetActive(false);
      this.LeftItemList[index].transform.Find("Unselect")?.gameObject.SetActive(true);
      this.LeftItemList[index].transform.Find("SelectEffect")?.gameObject.SetActive(false);
    }
  }

  /// <summary>
  /// Full redraw: collects the owned ids, then refreshes the left entries, the right side and the
  /// selection highlight, in that order.
  /// </summary>
  private void UpdateAll()
  {
    for (int index = 0; index < this.m_DataList.Count; ++index)
      this.tmpIntList.Add(this.m_DataList[index].Id);
    this.UpdateLeft();
    this.UpdateRight();
    this.SetSelectState();
  }

  /// <summary>
  /// Maps a cost item id to a badge by finding the first level row that consumes it; the badge id
  /// is the row id divided by 10000, so row 30002 selects badge 3. With no match the id stays -1,
  /// and integer division turns that into 0.
  /// </summary>
  private void JumpSelectBtn(int itemId)
  {
    int levelUpId = -1;
    List<FB_GoldenBadgeLevelUp> listData = FB_GoldenBadgeLevelUpProvider.Instance.ListData;
    for (int index = 0; index < listData.Count; ++index)
    {
      if (listData[index].CostItemId == itemId)
      {
        levelUpId = listData[index].Id;
        break;
      }
    }
    this.m_CurSelectId = levelUpId / 10000;
    this.UpdateAll();
  }

  /// <summary>
  /// Entry names must parse as badge ids, and the first name that doesn't stops the loop, leaving
  /// later entries untouched. Owned badges show their Select child, the others show Unselect.
  /// Assigning onClick replaces any earlier handler, so repeated redraws don't stack clicks.
  /// </summary>
  private void UpdateLeft()
  {
    int badgeId = 0;
    for (int index = 0; index < this.LeftItemList.Count; ++index)
    {
      if (!int.TryParse(this.LeftItemList[index].gameObject.name, out badgeId))
        return;
      this.SetLeftSprState(this.LeftItemList[index].gameObject, this.tmpIntList.Contains(badgeId));
      UIEventListener.Get(this.LeftItemList[index].gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickLeftItem);
    }
  }

  private void UpdateRight()
  {
    this.UpdataLeftRedPoint();
    if (this.m_CurSelectId == -1)
      return;
    int curLevelUpId = -1;
    int nextLevelUpId = -1;
    FB_GoldenBadgeBase badgeBase = FB_GoldenBadgeBaseProvider.Instance.GetDataById(this.m_CurSelectId);
    if (badgeBase != null)
      this.m_TitleLabel.text = badgeBase.Name + "Lv." + (object) this.GetCurLevelId(this.m_CurSelectId);
    // Not owned: GetCurLevelId gives 0, so both rows point at level 1 (badge 3 gives 30001), and
    // the level-1 attributes appear greyed in the current block and again in the next block.
    if (!this.IsContainId(this.m_CurSelectId))
    {
      curLevelUpId = this.GetCurLevelId(this.m_CurSelectId) + this.m_CurSelectId * 10000 + 1;
      nextLevelUpId = this.GetCurLevelId(this.m_CurSelectId) + this.m_CurSelectId * 10000 + 1;
      this.m_Title1Label.text = StrDictionary.GetClientDictionaryString(44000000);
      this.m_ActivityLabel.text = StrDictionary.GetClientDictionaryString(44000001);
    }
    else
    {
      // Owned at level 2 of badge 3: the current row is 30002 and the next row is 30003.
      curLevelUpId = this.GetCurLevelId(this.m_CurSelectId) + this.m_CurSelectId * 10000;
      nextLevelUpId = this.GetCurLevelId(this.m_CurSelectId) + 1 + 10000 * this.m_CurSelectId;
      this.m_Title1Label.text = StrDictionary.GetClientDictionaryString(44000002);
      this.m_ActivityLabel.text = StrDictionary.GetClientDictionaryString(44000003);
    }
    FB_GoldenBadgeLevelUp curLevelUp = FB_GoldenBadgeLevelUpProvider.Instance.GetDataById(curLevelUpId);
    if (curLevelUp != null)
    {
      this.m_CurTabId = curLevelUp.Id;
      for (int index = 0; index < this.CurDesList.Count; ++index)
      {
        // A row is shown only when both its attribute id and its value are set; -1 in either marks
        // an empty slot.
        this.CurDesList[index].gameObject.SetActive(curLevelUp.GetAttrIdList(index) != -1 && curLevelUp.GetAttrValueList(index) != -1);
        Transform attrDesTr = this.CurDesList[index].transform.Find("SevenStarAttrDes");
        if ((UnityEngine.Object) attrDesTr != (UnityEngine.Object) null)
        {
          UILabel uiLabel = attrDesTr.GetComponent<UILabel>();
          if ((UnityEngine.Object) uiLabel != (UnityEngine.Object) null)
          {
            uiLabel.text = StrDictionary.GetClientDictionaryString(curLevelUp.GetAttrIdList(index));
            // Grey text marks a badge that isn't owned yet.
            uiLabel.color = Utils.GetColorByString(this.IsContainId(this.m_CurSelectId) ? "FFFFFF" : "818181");
          }
          UILabel valueLabel = attrDesTr.transform.Find("AttrValue").GetComponent<UILabel>();
          if ((UnityEngine.Object) valueLabel != (UnityEngine.Object) null)
          {
            string valuePrefix = string.Empty;
            // The second slot is stored in ten-thousandths and shown as a percentage with two
            // decimals, so 1500 becomes 15.00%; other slots print the raw value.
            string strValue = index != 1 ? curLevelUp.GetAttrValueList(index).ToString() : ((float) curLevelUp.GetAttrValueList(index) / 10000f * 100f).ToString("f2") + "%";
            valueLabel.text = valuePrefix + strValue;
            valueLabel.color = Utils.GetColorByString(this.IsContainId(this.m_CurSelectId) ? "5FFFB9" : "818181");
          }
        }
      }
    }
    FB_GoldenBadgeLevelUp nextLevelUp = FB_GoldenBadgeLevelUpProvider.Instance.GetDataById(nextLevelUpId);
    // No next row means the badge is at its top level; the lines after this block then hide the
    // next-level, condition and activate widgets and show the max marker.
    if (nextLevelUp != null)
    {
      this.m_MaxObj.gameObject.SetActive(false);
      for (int index = 0; index < this.NextLevelList.Count; ++index)
      {
        this.NextLevelList[index].gameObject.SetActive(nextLevelUp.GetAttrIdList(index) != -1 && nextLevelUp.GetAttrValueList(index) != -1);
        Transform attrDesTr = this.NextLevelList[index].transform.Find("SevenStarAttrDes");
        if ((UnityEngine.Object) attrDesTr != (UnityEngine.Object) null)
        {
          UILabel uiLabel = attrDesTr.GetComponent<UILabel>();
          if ((UnityEngine.Object) uiLabel != (UnityEngine.Object) null)
          {
            uiLabel.text = StrDictionary.GetClientDictionaryString(nextLevelUp.GetAttrIdList(index));
            uiLabel.color = Utils.GetColorByString(this.IsContainId(this.m_CurSelectId) ? "FFFFFF" : "818181");
          }
          UILabel valueLabel = attrDesTr.transform.Find("AttrValue").GetComponent<UILabel>();
          if ((UnityEngine.Object) valueLabel != (UnityEngine.Object) null)
          {
            string valuePrefix = string.Empty;
            string strValue = index != 1 ? nextLevelUp.GetAttrValueList(index).ToString() : ((float) nextLevelUp.GetAttrValueList(index) / 10000f * 100f).ToString("f2") + "%";
            valueLabel.text = valuePrefix + strValue;
            valueLabel.color = Utils.GetColorByString(this.IsContainId(this.m_CurSelectId) ? "5FFFB9" : "818181");
          }
        }
      }
      // The cost item shows the count held in the bag against the count needed for the next level.
      int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nextLevelUp.CostItemId);
      CItem vItem = new CItem();
      vItem.ItemId = nextLevelUp.CostItemId;
      vItem.ItemCount = itemCountByDataId;
      this.m_ItemCtr.SetNeedCount(nextLevelUp.CostItemCount);
      this.m_ItemCtr.ChangeItem(vItem, this.m_BitNum);
      this.m_ItemCtr.SetBtnOnClickNoneBtnAndNoneGetPath();
      // The activate button's red point lights when the bag holds enough, for example 5 held
      // against 3 needed.
      this.m_ActivityRedPoint.gameObject.SetActive(itemCountByDataId >= nextLevelUp.CostItemCount);
    }
    this.m_NextLevel.gameObject.SetActive(nextLevelUp != null);
    this.m_ConditionObj.gameObject.SetActive(nextLevelUp != null);
    this.m_ActivtyBtn.gameObject.SetActive(nextLevelUp != null);
    this.m_MaxObj.gameObject.SetActive(nextLevelUp == null);
  }

  /// <summary>
  /// The first pass lights an owned badge's entry when the bag holds enough items for its next
  /// level, and clears it when the badge has no next row. Entries are addressed by Id - 1, so badge
  /// 1 is the first child of the entry list.
  /// </summary>
  private void UpdataLeftRedPoint()
  {
    bool hasRedPoint = false;
    this.alreadyJiHuoList.Clear();
    for (int index = 0; index < this.m_DataList.Count; ++index)
    {
      int id = this.m_DataList[index].Id;
      this.alreadyJiHuoList.Add(id);
      int level = this.m_DataList[index].Level;
      FB_GoldenBadgeLevelUp levelUp = FB_GoldenBadgeLevelUpProvider.Instance.GetDataById(level + 1 + id * 10000);
      if (levelUp != null)
      {
        int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(levelUp.CostItemId);
        int costItemCount = levelUp.CostItemCount;
        this.LeftRedPointList[this.m_DataList[index].Id - 1].gameObject.SetActive(itemCountByDataId >= costItemCount);
        if (itemCountByDataId >= costItemCount)
          hasRedPoint = true;
      }
      else
        this.LeftRedPointList[this.m_DataList[index].Id - 1].gameObject.SetActive(false);
    }
    // Unowned badges are checked only when no owned badge can level up.
    if (hasRedPoint)
      return;
    List<FB_GoldenBadgeBase> listData = FB_GoldenBadgeBaseProvider.Instance.ListData;
    for (int index = 0; index < listData.Count; ++index)
    {
      if (!this.alreadyJiHuoList.Contains(listData[index].Id))
      {
        // For an unowned badge the level-1 row, id * 10000 + 1, gives the activation cost; this
        // pass only turns red points on.
        FB_GoldenBadgeLevelUp levelUp = FB_GoldenBadgeLevelUpProvider.Instance.GetDataById(listData[index].Id * 10000 + 1);
        if (levelUp != null)
        {
          int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(levelUp.CostItemId);
          int costItemCount = levelUp.CostItemCount;
          if (itemCountByDataId >= costItemCount)
            this.LeftRedPointList[listData[index].Id - 1].gameObject.SetActive(true);
        }
      }
    }
  }

  /// <summary>
  /// Attribute ids 206–208, 11, 95, 4, 8 and 47 hold ten-thousandths and become a percentage
  /// without fixed decimals, so 250 gives 2.5%; other ids print as integers.
  /// </summary>
  private string GetValue(int attrId, int value)
  {
    string valueText;
    if (attrId >= 206 && attrId <= 208 || attrId == 11 || attrId == 95 || attrId == 4 || attrId == 8 || attrId == 47)
      valueText = ((float) value / 10000f * 100f).ToString() + "%";
    else
      valueText = value.ToString();
    return valueText;
  }

  /// <summary>
  /// Moves only the SelectEffect highlight onto the entry whose name equals m_CurSelectId; a
  /// non-numeric name ends the scan, and so does a negative id.
  /// </summary>
  private void SetSelectState()
  {
    for (int index = 0; index < this.LeftItemList.Count; ++index)
    {
      int badgeId = -1;
      GameObject itemObj = this.LeftItemList[index].gameObject;
      if (!int.TryParse(itemObj.name, out badgeId))
        return;
      if (badgeId < 0)
        break;
      Transform selectEffectTr = itemObj.transform.Find("SelectEffect");
      if ((UnityEngine.Object) selectEffectTr != (UnityEngine.Object) null)
      {
        if (badgeId == this.m_CurSelectId)
          selectEffectTr.gameObject.SetActive(true);
        else
          selectEffectTr.gameObject.SetActive(false);
      }
    }
  }

  /// <summary>
  /// The owned state shows the Select child and hides Unselect; the unowned state does the reverse.
  /// </summary>
  private void SetLeftSprState(GameObject go, bool isActivity)
  {
    Transform stateTr = go.transform.Find("Select");
    if ((UnityEngine.Object) stateTr != (UnityEngine.Object) null)
      stateTr.gameObject.SetActive(isActivity);
    stateTr = go.transform.Find("Unselect");
    stateTr.gameObject.SetActive(!isActivity);
  }

  /// <summary>
  /// Ignores clicks whose object name isn't a non-negative number; otherwise it switches the
  /// selection and redraws only the highlight and the right side, not the left entries.
  /// </summary>
  private void ClickLeftItem(GameObject go)
  {
    if ((UnityEngine.Object) go == (UnityEngine.Object) null)
      return;
    int badgeId = -1;
    if (!int.TryParse(go.name, out badgeId) || badgeId < 0)
      return;
    this.m_CurSelectId = badgeId;
    this.SetSelectState();
    this.UpdateRight();
  }

  private bool IsContainId(int id)
  {
    for (int index = 0; index < this.m_DataList.Count; ++index)
    {
      if (this.m_DataList[index].Id == id)
        return true;
    }
    return false;
  }

  /// <summary>
  /// Level of an owned badge, or 0 for a badge not in the list, which makes id * 10000 + 1 the
  /// first level row.
  /// </summary>
  private int GetCurLevelId(int id)
  {
    for (int index = 0; index < this.m_DataList.Count; ++index)
    {
      if (this.m_DataList[index].Id == id)
        return this.m_DataList[index].Level;
    }
    return 0;
  }

  /// <summary>
  /// Request with action 0 and no parameter, sent each time the panel is enabled.
  /// </summary>
  private void ApplyMsg()
  {
    CG_GoldenBadge_Ask cgGoldenBadgeAsk = new CG_GoldenBadge_Ask();
    cgGoldenBadgeAsk.Action = (byte) 0;
    NetWorkHelper.Instance.SendMessage(cgGoldenBadgeAsk);
  }

  /// <summary>
  /// Totals the attributes of every owned badge at its current level (row id * 10000 + level),
  /// adding values that share an attribute id: two badges giving 300 and 200 of attribute 11 total
  /// 500, shown as 5.00%. It uses the same percentage ids as GetValue, but with two decimals, and
  /// the tip opens at a fixed position.
  /// </summary>
  private void OnClickAttr()
  {
    GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    List<int> attrIds = new List<int>();
    List<long> attrValues = new List<long>();
    Dictionary<int, int> attrValueById = new Dictionary<int, int>();
    for (int index1 = 0; index1 < this.m_DataList.Count; ++index1)
    {
      FB_GoldenBadgeLevelUp levelUp = FB_GoldenBadgeLevelUpProvider.Instance.GetDataById(this.m_DataList[index1].Id * 10000 + this.m_DataList[index1].Level);
      if (levelUp != null)
      {
        for (int index2 = 0; index2 < levelUp.AttrIdListLength; ++index2)
        {
          // Negative attribute ids mark empty slots and are skipped.
          if (levelUp.GetAttrIdList(index2) >= 0)
          {
            if (!attrValueById.ContainsKey(levelUp.GetAttrIdList(index2)))
              attrValueById.Add(levelUp.GetAttrIdList(index2), levelUp.GetAttrValueList(index2));
            else
              attrValueById[levelUp.GetAttrIdList(index2)] += levelUp.GetAttrValueList(index2);
          }
        }
      }
    }
    // Keys and their sums are copied into parallel lists, so index i in the names and the texts
    // refers to the same attribute.
    attrIds.AddRange((IEnumerable<int>) attrValueById.Keys);
    for (int index = 0; index < attrIds.Count; ++index)
      attrValues.Add((long) attrValueById[attrIds[index]]);
    List<string> attrNames = new List<string>();
    List<string> attrValueTexts = new List<string>();
    for (int index = 0; index < attrIds.Count; ++index)
    {
      attrNames.Add(StrDictionary.GetClientDictionaryString(attrIds[index]));
      if (attrIds[index] >= 206 && attrIds[index] <= 208 || attrIds[index] == 11 || attrIds[index] == 95 || attrIds[index] == 4 || attrIds[index] == 8 || attrIds[index] == 47)
      {
        string valueText = ((float) attrValues[index] / 10000f * 100f).ToString("f2") + "%";
        attrValueTexts.Add(valueText);
      }
      else
        attrValueTexts.Add(attrValues[index].ToString());
    }
    Singleton<TipsManager>.Instance.ShowAttrTips(new Vector3(-380f, -130f, 0.0f), attrNames, attrValueTexts, StrDictionary.GetClientDictionaryString(2030153));
  }

  /// <summary>
  /// Action 1 carries the selected badge id; nothing is redrawn here.
  /// </summary>
  private void ActBtnOnClick()
  {
    CG_GoldenBadge_Ask cgGoldenBadgeAsk = new CG_GoldenBadge_Ask();
    cgGoldenBadgeAsk.Action = (byte) 1;
    cgGoldenBadgeAsk.Param = this.m_CurSelectId;
    NetWorkHelper.Instance.SendMessage(cgGoldenBadgeAsk);
  }
}

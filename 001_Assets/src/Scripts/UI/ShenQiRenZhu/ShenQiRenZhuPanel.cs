/*
 * Builds a tabbed panel of artifact classes, each listing tag goals read from the
 * FB_ShenQiRenZhuClass and FB_ShenQiRenZhuType tables, and for the selected class shows its goals
 * plus a bottom summary of how many are opened. In Awake, ShenQiRenZhuPanel creates one
 * ShenQiRenZhuRightTabItem per class and picks a starting class. From then on SetIndex stores the
 * class ID in nID and rebuilds the goal list through UpdatePanel, which ends by calling
 * UpdateDownItem. GetTagStage gives each goal a stage: 1 opened, 2 ready to open, 3 not yet met.
 * These stages drive both the ShenQiRenZhuTag state objects and the red points on the tabs. Open
 * clicks send CG_ShenQiRenZhu_Ask messages, and while enabled the panel listens for events that
 * refresh its tags, its red points or the final class state.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using Shark;
using Games.Item;

class ShenQiRenZhuPanel : ComponentBase
{
    //ScrollView
    UIScrollView m_ScrollView = null;

    //Table
    UIGrid m_Table = null;
    /// <summary>
    /// Cached transform of the tag grid; its children are the pooled tag objects that UpdatePanel
    /// hides and GetOneItemObj reuses by index.
    /// </summary>
    Transform m_TableTr = null;

    //Tag
    GameObject m_Tag = null;

    //TabList
    UIGrid m_TabList = null;

    //DownInfo
    GameObject m_DownInfo = null;
    UILabel m_DownInfoLabel1 = null;
    UILabel m_DownInfoLabel2 = null;
    UILabel m_DownInfoLabel3 = null;
    GameObject m_DownInfoCanOpen = null;
    GameObject m_DownInfoOpened = null;
    GameObject m_DownInfoNotOpen = null;
    GameObject m_DownInfoEffect = null;
    UISprite m_DownInfoIcon = null;
    UILabel m_DownInfoIconLabel = null;

    //RightTabItem
    GameObject rightTabItem = null;

    GameObject itemRoot01 = null;

    /// <summary>
    /// Maps class ID to its tab item; filled by InitPanel and indexed by UpdateRedPoint and
    /// UpdatePanel, so every class row must have an entry before those run.
    /// </summary>
    private IDictionary<int, ShenQiRenZhuRightTabItem> rightTabList;

    /// <summary>
    /// ID of the selected class; set only through SetIndex, sent with the open request and matched
    /// against SetPanelStage events.
    /// </summary>
    private int nID = 0;
    /// <summary>
    /// Counts, for the selected class, of shown tags whose mission bit is set and of all shown
    /// tags; rebuilt by UpdatePanel and shown as [open/all] by UpdateDownItem.
    /// </summary>
    private int nOpenNum = 0;
    private int nAllNum = 0;

    /// <summary>
    /// Shortcut to the player's artifact data, read through the data pool on every access.
    /// </summary>
    private static ArtifactData ArtifactData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.ArtifactData;
        }
    }

    public override void Awake()
    {
        // Fixed indices into the prefab's attribute lists: it must provide at least ten game
        // objects, four labels, one sprite and one button in this order.
        AttributeList tAttr = GetAttrList();
        m_ScrollView = tAttr.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Table = tAttr.m_lstGameObj[1].GetComponent<UIGrid>();
        m_TableTr = m_Table.transform;
        m_Tag = tAttr.m_lstGameObj[2];
        m_TabList = tAttr.m_lstGameObj[3].GetComponent<UIGrid>();
        m_DownInfo = tAttr.m_lstGameObj[4];
        m_DownInfoLabel1 = tAttr.m_lstLabel[0];
        m_DownInfoLabel2 = tAttr.m_lstLabel[1];
        m_DownInfoLabel3 = tAttr.m_lstLabel[2];
        m_DownInfoCanOpen = tAttr.m_lstGameObj[5];
        m_DownInfoOpened = tAttr.m_lstGameObj[6];
        m_DownInfoNotOpen = tAttr.m_lstGameObj[7];
        m_DownInfoEffect = tAttr.m_lstGameObj[8];
        m_DownInfoIcon = tAttr.m_lstSprite[0];
        m_DownInfoIconLabel = tAttr.m_lstLabel[3];
        rightTabItem = tAttr.m_lstGameObj[9];
        tAttr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOpen));

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        if (rightTabList == null)
        {
            rightTabList = new Dictionary<int, ShenQiRenZhuRightTabItem>();
        }
        // Cleared before InitPanel fills it, because Dictionary.Add throws on a duplicate class
        // ID.
        rightTabList.Clear();

        // If the cached value was stored by ShenQiRenZhuTag.OnClickGoTo as typeID*10+1, integer
        // division gives back the type ID, e.g. 12031 / 10 = 1203; values 0 to 9 give 0, meaning
        // no requested tag.
        int tagId = UIManager.GetCacheUIInfo() / 10;
        InitPanel(tagId);

        // Called directly so the event handlers are registered and the grid is laid out as soon as
        // the panel is built.
        OnEnable();
    }

    public override void OnEnable()
    {
        // SetPanelStage receives a class ID; UpdatePanel and UpdateRedPoint take no argument.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShenQiRenZhuPanel, SetPanelStage);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShenQiRenZhuTag, UpdatePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShenQiRenZhuTagRedPoint, UpdateRedPoint);

        // Resetting the scroll view and repositioning the grid puts the list back at its start
        // each time the panel is enabled.
        m_ScrollView.ResetPosition();  
        m_Table.Reposition();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShenQiRenZhuPanel, SetPanelStage);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShenQiRenZhuTag, UpdatePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShenQiRenZhuTagRedPoint, UpdateRedPoint);
    }

    public override void OnDestroy()
    {
        // Unregistering here too means the event manager keeps no handlers pointing at a destroyed
        // panel.
        OnDisable();
    }

    /// <summary>
    /// Sets every tab's red point by the same rule as WhetherTargetTagHasRedPoint: an available
    /// class shows it when any of its tags is at stage 2, or when all its tags are opened but the
    /// class reward is not yet activated.
    /// </summary>
    public void UpdateRedPoint()
    {
        List<FB_ShenQiRenZhuClass> vTabList = FB_ShenQiRenZhuClassProvider.Instance.ListData;
        for (int i = 0; i < vTabList.Count; i++)
        {
            FB_ShenQiRenZhuClass vtab = vTabList[i];
            bool isHasRedPoint = false;
            if (ArtifactData.IsArtifactTabDataAvailable(vtab))
            {
                int canActiveTagCount = 0;
                int activatedTagCount = 0;
                for (int j = 0; j < vtab.TypeIdListLength; ++j)
                {
                    FB_ShenQiRenZhuType vType = FB_ShenQiRenZhuTypeProvider.Instance.GetDataById(vtab.GetTypeIdList(j));
                    if (vType != null)
                    {
                        ++canActiveTagCount;

                        int tagStage = GetTagStage(vType);
                        if (tagStage == 2)
                        {
                            isHasRedPoint = true;
                            // Breaking here leaves activatedTagCount below canActiveTagCount,
                            // since this tag was counted but not activated, so the check below
                            // cannot clear the red point.
                            break;
                        }
                        else if (tagStage == 1)
                        {
                            ++activatedTagCount;
                        }
                    }
                }

                // Also true for a class with no valid types (0 == 0), so such a tab shows a red
                // point until its reward is activated; with three types all at stage 1, 3 == 3 and
                // the red point mirrors whether RewardId is still unactivated.
                if (activatedTagCount == canActiveTagCount)
                {
                    isHasRedPoint = !ArtifactData.IsArtifactActivated(vtab.RewardId);
                }
            }
            
            // The indexer throws if InitPanel has not added this class ID.
            rightTabList[vtab.ID].RedPoint = isHasRedPoint;
        }
    }

    /// <summary>
    /// Creates one tab item per class row in table order, then picks the starting class: the first
    /// available class listing tagId; else, when no tagId is given, the first class with a red
    /// point; else a fallback.
    /// </summary>
    public void InitPanel(int tagId)
    {
        List<FB_ShenQiRenZhuClass> vTabList = FB_ShenQiRenZhuClassProvider.Instance.ListData;
        int result = 0, firstNotLockIndex = -1;
        List<int> notLockList = new List<int>();
        for (int i = 0; i < vTabList.Count; i++)
        {
            FB_ShenQiRenZhuClass vTab = vTabList[i];

            GameObject g = NGUITools.AddChild(m_TabList.gameObject, rightTabItem, false);
            ShenQiRenZhuRightTabItem item = CheckAndAddComp<ShenQiRenZhuRightTabItem>(g);
            item.TagLabel = vTab.Name;
            // vTab is declared inside the loop, so each closure captures its own row and the click
            // switches to that class.
            item.SetCallback(delegate
            {
                SwitchTag(vTab.ID);
            });

            // Set on the very first row, locked or not, so firstNotLockIndex holds the first
            // class's ID.
            if (firstNotLockIndex < 0)
            {
                firstNotLockIndex = vTab.ID;
            }

            item.Lock = !ArtifactData.IsArtifactTabDataAvailable(vTab);
            if (!item.Lock)
            {
                notLockList.Add(vTab.ID);
                // Only the first available class listing tagId is taken; result stays at 0 until
                // one is found.
                if (tagId > 0 && result <= 0)
                {
                    for (int j = 0; j < vTab.TypeIdListLength; ++j)
                    {
                        if (tagId == vTab.GetTypeIdList(j))
                        {
                            result = vTab.ID;
                            break;
                        }
                    }
                }
            }

            // WhetherTargetTagHasRedPoint returns false for unavailable classes, so a locked tab
            // is never chosen here.
            if (tagId <= 0 && result <= 0 && WhetherTargetTagHasRedPoint(vTab))
            {
                result = vTab.ID;
            }
            
            rightTabList.Add(vTab.ID, item);
        }

        // Fallback: with zero or one available class use the first row's ID, otherwise the
        // second-to-last available one; e.g. available IDs [1, 2, 3] give 2.
        if (result <= 0)
        {
            if (notLockList.Count <= 1)
            {
                result = firstNotLockIndex;
            }
            else
            {
                result = notLockList[notLockList.Count - 2];
            }
        }

        // Both calls come after the loop, so every tab item is already in rightTabList when they
        // index it.
        SetIndex(result);
        UpdateRedPoint();
    }

    /// <summary>
    /// Returns the red point state of one class with the same counting as UpdateRedPoint; InitPanel
    /// uses it to choose a starting tab.
    /// </summary>
    private bool WhetherTargetTagHasRedPoint(FB_ShenQiRenZhuClass FB_ShenQiRenZhuClass)
    {
        bool isHasRedPoint = false;
            
        if (ArtifactData.IsArtifactTabDataAvailable(FB_ShenQiRenZhuClass))
        {
            int canActiveTagCount = 0;
            int activatedTagCount = 0;
            for (int j = 0; j < FB_ShenQiRenZhuClass.TypeIdListLength; ++j)
            {
                FB_ShenQiRenZhuType vType = FB_ShenQiRenZhuTypeProvider.Instance.GetDataById(FB_ShenQiRenZhuClass.GetTypeIdList(j));
                if (vType != null)
                {
                    ++canActiveTagCount;

                    int tagStage = GetTagStage(vType);
                    if (tagStage == 2)
                    {
                        isHasRedPoint = true;
                        break;
                    }
                    else if (tagStage == 1)
                    {
                        ++activatedTagCount;
                    }
                }
            }

            if (activatedTagCount == canActiveTagCount)
            {
                isHasRedPoint = !ArtifactData.IsArtifactActivated(FB_ShenQiRenZhuClass.RewardId);
            }
        }

        return isHasRedPoint;
    }

    /// <summary>
    /// Rebuilds the goal list for the class in nID: it highlights that class's tab and hides every
    /// pooled tag object. It then places tags in three passes, so ready tags (stage 2) come first,
    /// then unmet ones (stage 3), then opened ones (stage 1).
    /// </summary>
    private void UpdatePanel()
    {
        nOpenNum = 0;
        nAllNum = 0;

        int nIndex = 0;

        FB_ShenQiRenZhuClass vTabType = FB_ShenQiRenZhuClassProvider.Instance.GetDataById(nID);
        // An unknown nID leaves the list and bottom info as they were, although both counters have
        // already been zeroed.
        if(vTabType == null)
        {
            return;
        }

        foreach (KeyValuePair<int, ShenQiRenZhuRightTabItem> keyValue in rightTabList)
        {
            keyValue.Value.Active = keyValue.Key == vTabType.ID;
        }

        //Active false all tag
        for(int i = 0; i < m_TableTr.childCount; i++)
        {
            m_TableTr.GetChild(i).gameObject.SetActive(false);
        }

        //Place tag
        for (int i = 0; i < vTabType.TypeIdListLength; i++)
        {
            // -1 marks an empty slot in the type list.
            if(vTabType.GetTypeIdList(i) == -1)
            {
                continue;
            }

            FB_ShenQiRenZhuType vTab = FB_ShenQiRenZhuTypeProvider.Instance.GetDataById(vTabType.GetTypeIdList(i));
            if (vTab == null)
            {
                continue;
            }

            int nStage = GetTagStage(vTab);

            if(nStage == 2)
            {
                // nIndex keeps rising across all three passes, so each placed tag takes the next
                // pooled object.
                GameObject g = GetOneItemObj(nIndex);
                nIndex++;
                ShenQiRenZhuTag tItem = CheckAndAddComp<ShenQiRenZhuTag>(g);
                // Type IDs pack class and bit: 1203 gives nBit 1203 % 10 = 3 and class 1203 / 100
                // = 12, read from mission data ID 998 + 12 - 1 = 1009; this local nID is that
                // class part, not the field.
                int nBit = vTab.ID % 10;
                int nID = vTab.ID / 100;
                bool bRet = BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(998 + nID - 1)), nBit);
                if (bRet)
                {
                    // Only set bits count as open, so a tag at stage 1 only because its class
                    // reward is activated adds to nAllNum but not to nOpenNum.
                    nOpenNum++;
                }
                nAllNum++;
                tItem.Init(vTab, nStage);
                g.SetActive(true);
            }
        }

        //Place tag
        for (int i = 0; i < vTabType.TypeIdListLength; i++)
        {
            if (vTabType.GetTypeIdList(i) == -1)
            {
                continue;
            }

            FB_ShenQiRenZhuType vTab = FB_ShenQiRenZhuTypeProvider.Instance.GetDataById(vTabType.GetTypeIdList(i));
            if (vTab == null)
            {
                continue;
            }

            int nStage = GetTagStage(vTab);

            if (nStage == 3)
            {
                GameObject g = GetOneItemObj(nIndex);
                nIndex++;
                ShenQiRenZhuTag tItem = CheckAndAddComp<ShenQiRenZhuTag>(g);
                int nBit = vTab.ID % 10;
                int nID = vTab.ID / 100;
                bool bRet = BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(998 + nID - 1)), nBit);
                if (bRet)
                {
                    nOpenNum++;
                }
                nAllNum++;
                tItem.Init(vTab, nStage);
                g.SetActive(true);
            }
        }

        //Place tag
        for (int i = 0; i < vTabType.TypeIdListLength; i++)
        {
            if (vTabType.GetTypeIdList(i) == -1)
            {
                continue;
            }

            FB_ShenQiRenZhuType vTab = FB_ShenQiRenZhuTypeProvider.Instance.GetDataById(vTabType.GetTypeIdList(i));
            if (vTab == null)
            {
                continue;
            }

            int nStage = GetTagStage(vTab);

            if (nStage == 1)
            {
                GameObject g = GetOneItemObj(nIndex);
                nIndex++;
                ShenQiRenZhuTag tItem = CheckAndAddComp<ShenQiRenZhuTag>(g);
                int nBit = vTab.ID % 10;
                int nID = vTab.ID / 100;
                bool bRet = BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(998 + nID - 1)), nBit);
                if (bRet)
                {
                    nOpenNum++;
                }
                nAllNum++;
                tItem.Init(vTab, nStage);
                g.SetActive(true);
            }
        }

        // Layout is refreshed once, after all three passes.
        m_ScrollView.ResetPosition();
        m_Table.Reposition();

        // UpdateDownItem reads the counters rebuilt above.
        UpdateDownItem();
    }

    /// <summary>
    /// Reuses and activates the pooled child at index, or clones m_Tag as a new child once index
    /// reaches the child count; e.g. with 4 children, index 4 adds a fifth.
    /// </summary>
    private GameObject GetOneItemObj(int index)
    {
        int nChildCount = m_TableTr.childCount;

        if(index + 1 > nChildCount)
        {
            return NGUITools.AddChild(m_Table.gameObject, m_Tag, false);
        }

        Transform childTr = m_TableTr.GetChild(index);
        GameObject g = childTr.gameObject;
        if (g != null)
        {
            g.SetActive(true);
        }

        return g;
    }

    /// <summary>
    /// Returns 1 when the tag's mission bit is set or its class reward is already activated;
    /// otherwise 3 if the goal condition is not met and 2 if it is met. It picks class, mission
    /// data and bit by the same ID split as UpdatePanel.
    /// </summary>
    private static int GetTagStage(FB_ShenQiRenZhuType vTab)
    {
        int vClassId = vTab.ID / 100;
        var vClass = FB_ShenQiRenZhuClassProvider.Instance.GetDataById(vClassId);

        // The ushort cast keeps only the low 16 bits of the computed ID before it becomes the enum
        // value.
        ushort nID = (ushort)(998 + vTab.ID / 100 - 1);
        int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)nID);
        int nBit = vTab.ID % 10;
        if (BitOperator.GetBitFlag(missionData, nBit) || ArtifactData.IsArtifactActivated(vClass.RewardId))
        {
            return 1;
        }
        else
        {
            if (!ArtifactData.CheckArtifactConditionOK((int)vTab.GoalType, vTab.GoalNum, vTab.Param))
            {
                return 3;
            }
            return 2;
        }
    }

    /// <summary>
    /// The single path for changing the selected class; it always rebuilds the goal list and the
    /// bottom info.
    /// </summary>
    public void SetIndex(int id)
    {
        nID = id;
        UpdatePanel();
    }

    /// <summary>
    /// Tab click handler: plays a sound, then selects the class if its data is available; otherwise
    /// it responds according to OpenConditionType.
    /// </summary>
    public void SwitchTag(int id)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        FB_ShenQiRenZhuClass vClass = FB_ShenQiRenZhuClassProvider.Instance.GetDataById(id);
        if (vClass == null)
        {
            return;
        }

        if (ArtifactData.IsArtifactTabDataAvailable(vClass))
        {
            SetIndex(id);
            return;
        }

        switch (vClass.OpenConditionType)
        {
            case 1:
                // Type 1 shows a tip formatted with OpenConditionParam.
                MessageTipManager.ShowTips(38007, new object[] { vClass.OpenConditionParam });
                return;
            case 2:
                // Type 2 opens another UI and, once it is shown, fires Event_OpenShenQiRenZhuTip
                // with the class ID.
                UIManager.ShowUI(510, (delegate (bool bSync, object[] vParam)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_OpenShenQiRenZhuTip, id);
                }));
                return;
            default:
                MessageTipManager.ShowTips(38008);
                return;
        }
    }

    /// <summary>
    /// Fills the bottom summary for the class in nID from nOpenNum and nAllNum; returns without
    /// changes when the class row or its artifact base row is missing.
    /// </summary>
    public void UpdateDownItem()
    {
        FB_ShenQiRenZhuClass vTab = FB_ShenQiRenZhuClassProvider.Instance.GetDataById(nID);
        if (vTab == null)
        {
            return;
        }

        FB_ArtifactBase vArtifactBase = FB_ArtifactBaseProvider.Instance.GetDataById(vTab.RewardId);
        if (vArtifactBase == null)
        {
            return;
        }

        m_DownInfoLabel1.text = StrDictionary.GetClientDictionaryString(38005);

        string label2Str;
        // Builders come from a pool and are recycled right after ToString.
        StringBuilder label2sb = MyStrBuilder.Get();
        label2sb.Append(vTab.Name);
        label2sb.Append("!");
        label2Str = label2sb.ToString();
        MyStrBuilder.Recycle(label2sb);
        m_DownInfoLabel2.text = label2Str;

        string label3Str;
        StringBuilder label3sb = MyStrBuilder.Get();
        // Gives e.g. [2/5] when two of five shown tags are opened.
        label3sb.Append("[");
        label3sb.Append(nOpenNum);
        label3sb.Append("/");
        label3sb.Append(nAllNum);
        label3sb.Append("]");
        label3Str = label3sb.ToString();
        MyStrBuilder.Recycle(label3sb);
        m_DownInfoLabel3.text = label3Str;

        // Three states: reward activated shows green text with Opened; all shown tags opened but
        // reward not activated shows green with CanOpen and its effect; otherwise red with
        // NotOpen. With no shown tags, 0 equals 0 and the second state applies.
        if (ArtifactData.IsArtifactActivated(vTab.RewardId))
        {
            m_DownInfoLabel3.color = new Color(0.345f, 0.678f, 0.494f, 1);
            m_DownInfoLabel3.effectColor = new Color(0.06f, 0.37f, 0.2f, 1);

            UIChecker.SetActive(m_DownInfoOpened, true);
            UIChecker.SetActive(m_DownInfoCanOpen, false);
            UIChecker.SetActive(m_DownInfoNotOpen, false);
        }
        else if(nAllNum == nOpenNum) 
        {
            m_DownInfoLabel3.color = new Color(0.345f, 0.678f, 0.494f, 1);
            m_DownInfoLabel3.effectColor = new Color(0.06f, 0.37f, 0.2f, 1);
            UIChecker.SetActive(m_DownInfoOpened, false);
            UIChecker.SetActive(m_DownInfoCanOpen, true);
            UIChecker.SetActive(m_DownInfoNotOpen, false);
            SetEffect(m_DownInfoEffect.gameObject);
        }
        else
        {
            m_DownInfoLabel3.color = new Color(0.992f, 0.152f, 0.145f, 1);
            m_DownInfoLabel3.effectColor = new Color(1, 0.325f, 0.395f, 1);    
            UIChecker.SetActive(m_DownInfoOpened, false);
            UIChecker.SetActive(m_DownInfoCanOpen, false);
            UIChecker.SetActive(m_DownInfoNotOpen, true);
        }

        m_DownInfoIcon.spriteName = vTab.Icon;
        m_DownInfoIconLabel.text = vTab.Introduce;
    }

    public void OnClickOpen()
    {
        // Requests opening the whole class (Type 1 with the selected class ID);
        // ShenQiRenZhuTag.OnClickOpenBtn sends Type 0 with a single tag's ID instead.
        Shark.CG_ShenQiRenZhu_Ask vAsk = new Shark.CG_ShenQiRenZhu_Ask();
        vAsk.Type = 1;
        vAsk.Index = nID;
        Shark.NetworkSystem.Instance.SendMessage(vAsk);

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }

    /// <summary>
    /// Marks every pooled tag whose Index equals nIndex as stage 1, then adds one to nOpenNum and
    /// refreshes the bottom info; the counter rises once per call even if no tag matched.
    /// </summary>
    public void SetTagStage(int nIndex)
    {
        for (int i = 0; i < m_TableTr.childCount; i++)
        {
            GameObject g = m_TableTr.GetChild(i).gameObject;
            ShenQiRenZhuTag tag = CheckAndAddComp<ShenQiRenZhuTag>(g);
            if(tag.Index == nIndex)
            {
                tag.SetStage(1);
            }
        }

        nOpenNum++;
        UpdateDownItem();
    }

    /// <summary>
    /// Handles the class-opened event only when its class ID is the selected one. It then shows
    /// Opened and records the reward as both the new and the shown artifact. Finally it clears the
    /// cached UI info and moves to another UI.
    /// </summary>
    public void SetPanelStage(int vIndex)
    {
        if(vIndex==nID)
        {
            m_DownInfoOpened.SetActive(true);
            m_DownInfoCanOpen.SetActive(false);
            m_DownInfoNotOpen.SetActive(false);
            var vTab = FB_ShenQiRenZhuClassProvider.Instance.GetDataById(vIndex);
            GameManager.gameManager.PlayerDataPool.ArtifactData.GetNewArtifactId = vTab.RewardId;
            GameManager.gameManager.PlayerDataPool.ArtifactData.ShowArtifactId = vTab.RewardId;
            UIManager.ClearAllCacheUI();
            UIManager.CloseUI(286, true);
            if(UIManager.GetUIByUIInfo(179) != null)
            {
                UIManager.CloseUI(179, true);
            }
            UIManager.ShowUI(247);
        }
    }

    /// <summary>
    /// Creates the effect only when the holder has no children, so repeated refreshes do not stack
    /// copies.
    /// </summary>
    public void SetEffect(GameObject go)
    {
        if (go.transform.childCount <= 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_small", go, 0, "BG_FirstEffect");
        }
    }
}

/// <summary>
/// Tab button for one class; the active and inactive buttons are toggled as a pair, and SetCallback
/// wires only the inactive one.
/// </summary>
public class ShenQiRenZhuRightTabItem : ComponentBase
{
    GameObject unactiveBtn = null;
    GameObject activeBtn = null;
    GameObject redPoint = null;
    GameObject lockSprite = null;

    UILabel unactiveLabel = null;
    UILabel activeLabel = null;

    public override void Awake()
    {
        AttributeList tAttr = GetAttrList();
        unactiveBtn = tAttr.m_lstGameObj[0];
        activeBtn = tAttr.m_lstGameObj[1];
        redPoint = tAttr.m_lstGameObj[2];
        lockSprite = tAttr.m_lstGameObj[3];

        unactiveLabel = tAttr.m_lstLabel[0];
        activeLabel = tAttr.m_lstLabel[1];

        OnEnable();
    }

    public void SetCallback(EventDelegate.Callback cb)
    {
        // Clearing first leaves exactly one handler even if SetCallback is called again.
        unactiveBtn.GetComponent<ProUIButton>().onClick.Clear();
        unactiveBtn.GetComponent<ProUIButton>().onClick.Add(new EventDelegate(cb));
    }

    /// <summary>
    /// Setting writes both labels so the tab reads the same whether selected or not; the getter
    /// reads the inactive label.
    /// </summary>
    public string TagLabel
    {
        get
        {
            return unactiveLabel.text;
        }
        set
        {
            unactiveLabel.text = value;
            activeLabel.text = value;
        }
    }

    /// <summary>
    /// Setting true shows the active button and hides the inactive one; the getter reads the active
    /// button.
    /// </summary>
    public bool Active
    {
        get
        {
            return activeBtn.activeSelf;
        }
        set
        {
            activeBtn.SetActive(value);
            unactiveBtn.SetActive(!value);
        }
    }

    public bool Lock
    {
        get
        {
            return lockSprite.activeSelf;
        }
        set
        {
            lockSprite.SetActive(value);
        }
    }

    public bool RedPoint
    {
        get
        {
            return redPoint.activeSelf;
        }
        set
        {
            redPoint.SetActive(value);
        }
    }
}

/// <summary>
/// One goal row: shows the goal text, a currency reward, item rewards and one of four state objects
/// chosen by nStage.
/// </summary>
class ShenQiRenZhuTag : ComponentBase
{
    //Table
    UITable m_ItemTable = null;

    //Item
    GameObject m_ItemObj = null;

    //CanOpen
    GameObject CanOpen = null;
    GameObject Opened = null;
    GameObject NoOpened = null;
    GameObject Goto = null;
    GameObject CanOpenEffect = null;

    UISprite itemIcon = null;
    UILabel itemDicStr = null;
    UILabel itemMoneyNum = null;

    UILabel itemLabelText = null;

    GameObject itemRoot01 = null;

    public int Index = 0;
    int nStage = 0;
    FB_ShenQiRenZhuType vCurTab = null;
    int itemBitNum = 0;

    public override void Awake()
    {
        // Read once here and passed to every UIItemCtrl.ChangeItem call in Init.
        itemBitNum = Utils.GetBitNumOfItemShowTypeList(6201);
        InitAttr();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
    }

    /// <summary>
    /// CanOpen and Goto are taken from the two buttons' game objects, so UpdateStage can show or
    /// hide the buttons themselves.
    /// </summary>
    private void InitAttr()
    {
        AttributeList tAttr = GetAttrList();

        m_ItemTable = tAttr.m_lstGameObj[0].GetComponent<UITable>();

        m_ItemObj = tAttr.m_lstGameObj[2];

        Opened = tAttr.m_lstGameObj[4];

        NoOpened = tAttr.m_lstGameObj[5];

        CanOpenEffect = tAttr.m_lstGameObj[6];

        itemIcon = tAttr.m_lstSprite[0];

        itemDicStr = tAttr.m_lstLabel[0];
        itemMoneyNum = tAttr.m_lstLabel[1];
        itemLabelText = tAttr.m_lstLabel[2];

        UIButton btn1 = tAttr.m_lstUIButton[0];
        btn1.onClick.Add(new EventDelegate(OnClickOpenBtn));
        CanOpen = btn1.gameObject;

        UIButton btn2 = tAttr.m_lstUIButton[1];
        btn2.onClick.Add(new EventDelegate(OnClickGoTo));
        Goto = btn2.gameObject;
    }

    private void SetMoneyInfoActive(bool isActive)
    {
        itemIcon.gameObject.SetActive(isActive);
        itemMoneyNum.gameObject.SetActive(isActive);
        itemLabelText.gameObject.SetActive(isActive);
    }

    /// <summary>
    /// Must run before SetStage or either click handler, since they use vCurTab; money info is
    /// hidden while filling and shown again once its fields are set.
    /// </summary>
    public void Init(FB_ShenQiRenZhuType vTab, int Stage)
    {
        SetMoneyInfoActive(false);
        vCurTab = vTab;
        nStage = Stage;
        Index = vTab.ID;

        // GoalType 2 replaces the formatted number with a dictionary string for the equipment
        // point.
        string nValue = Utils.GetShenQiRenZhuTagString(vCurTab.GoalNum);
        if (vCurTab.GoalType == 2)
        {
            nValue = GetEquipPointStr(vCurTab.GoalNum);
        }

        NGUITools.HideChildren(m_ItemTable, itemRoot01);

        string iconStr = GetIconSpriteName(vCurTab.RewaredId);

        // Stage 1 or 2 tells the label that the condition counts as met.
        string labelText = ArtifactData.CheckArtifactConditionCountLabel(Stage == 2 || Stage == 1, vTab.GoalType, vTab.GoalNum, vTab.Param);

        itemDicStr.text = StrDictionary.GetClientDictionaryString(vCurTab.DicStrId, nValue);

        itemIcon.spriteName = iconStr;

        itemMoneyNum.text = Utils.GetShenQiRenZhuTagString(vCurTab.RewaredNum);

        itemLabelText.text = labelText;

        SetMoneyInfoActive(true);

        for (int i = 0; i < vCurTab.RewardItemIdListLength; i++)
        {
            // Non-positive IDs mark empty reward slots.
            if(vCurTab.GetRewardItemIdList(i) <=0 )
            {
                continue;
            }

            // The count is shown only when ShowRewardNum is set; otherwise 0 is passed.
            CItem tItem = new CItem
            {
                ItemId = vCurTab.GetRewardItemIdList(i),
                ItemCount = vCurTab.ShowRewardNum ? vCurTab.RewaredNum : 0
            };

            GameObject item = NGUITools.GetChild(m_ItemTable.gameObject, itemRoot01, m_ItemObj);
            UIItemCtrl c = CheckAndAddComp<UIItemCtrl>(item);
            c.ChangeItem(tItem, itemBitNum);
            c.SetBtnOnClickNoneBtnAndNoneGetPath();
        }

        // Repositioned once, after all reward entries are added.
        m_ItemTable.Reposition();

        UpdateStage();
        // The effect is created once per row, on its first Init.
        if (CanOpenEffect.transform.childCount <= 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_small", CanOpenEffect, 0, "BG_FirstEffect");
        }
    }

    public void SetStage(int Stage)
    {
        nStage = Stage;
        UpdateStage();
    }

    /// <summary>
    /// Stages 1, 2 and 3 each show exactly one state object; at stage 3 it is NoOpened when the
    /// reward count is shown and Goto otherwise, and any other stage value hides all four.
    /// </summary>
    private void UpdateStage()
    {
        CanOpen.SetActive(nStage == 2);
        Opened.SetActive(nStage == 1);
        NoOpened.SetActive(nStage == 3 && vCurTab.ShowRewardNum);
        Goto.SetActive(nStage == 3 && !vCurTab.ShowRewardNum);
    }

    public string GetEquipPointStr(int nPoint)
    {
        // Dictionary ID is the base plus the point, e.g. point 3 gives 2003223.
        return StrDictionary.GetClientDictionaryString(2003220 + nPoint);
    }

    /// <summary>
    /// Maps the reward's money type to a sprite name; several types share a sprite, and an unlisted
    /// type gives an empty name.
    /// </summary>
    public string GetIconSpriteName(int nId)
    {
        string szRet = "";
        
        switch((MONEYTYPE)nId)
        {
            case MONEYTYPE.MONEYTYPE_GOLD:
                szRet = "gold_001";
                break;
            case MONEYTYPE.MONEYTYPE_BIND_GOLD:
                szRet = "gold_003";
                break;
            case MONEYTYPE.MONEYTYPE_GOLD_RMB:
                szRet = "gold_005";
                break;
            case MONEYTYPE.MONEYTYPE_WEIWANG:
                szRet = "gold_008";
                break;
            case MONEYTYPE.MONEYTYPE_JUNGONG:
                szRet = "gold_010";
                break;
            case MONEYTYPE.MONEYTYPE_CITY_WEIWANG:
                szRet = "gold_008";
                break;
            case MONEYTYPE.MONEYTYPE_CITY_XP:
                szRet = "gold_009";
                break;
            case MONEYTYPE.MONEYTYPE_PK_VAL:
                szRet = "gold_012";
                break;
            case MONEYTYPE.MONEYTYPE_XUEYE:
                szRet = "gold_010";
                break;
            case MONEYTYPE.MONEYTYPE_APPRAISE:
                szRet = "gold_013";
                break;
            case MONEYTYPE.MONEYTYPE_HOME_TIMES:
                szRet = "gold_007";
                break;
            case MONEYTYPE.MONEYTYPE_MINERAL:
                szRet = "gold_015";
                break;
            case MONEYTYPE.MONEYTYPE_ECTYPE_CHIP_1:
                szRet = "gold_017";
                break;
            case MONEYTYPE.MONEYTYPE_ECTYPE_CHIP_2:
                szRet = "gold_016";
                break;
            default:
                break;
        }

        return szRet;
    }

    public void OnClickOpenBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Requests opening this single tag (Type 0) by its type ID.
        Shark.CG_ShenQiRenZhu_Ask vAsk = new Shark.CG_ShenQiRenZhu_Ask();
        vAsk.Type = 0;
        vAsk.Index = this.vCurTab.ID;
        Shark.NetworkSystem.Instance.SendMessage(vAsk);
    }

    /// <summary>
    /// Sends the player to where the goal can be advanced; does nothing while Utils.IsInOtherWorld
    /// returns true.
    /// </summary>
    public void OnClickGoTo()
    {
        if (Utils.IsInOtherWorld(true))
        {
            return;
        }

        // Stores ID*10+1 as cached UI info; the panel's Awake divides its cached value by 10, so
        // this entry yields the type ID again, e.g. 1203 becomes 12031 and back 1203.
        UIManager.AddCacheUIInfo(vCurTab.ID * 10 + 1);
        // Goal types 5 and 6 open the same UI; types 8 to 10 open one UI and add a cache entry in
        // its callback, type 9 also setting a target VIP level of 4; any other type adds only the
        // entry above.
        switch(vCurTab.GoalType)
        {
            case 5:
                UIManager.ShowUI(852, null);
                break;
            case 6:
                UIManager.ShowUI(852, null);
                break;
            case 7:
                ShopHelper.OpenShopBuyItemById(110010043, null);
                break;
            case 8:
                UIManager.ShowUI(309, (bSync, vParam) => { UIManager.AddCacheUIInfo(6); });
                break;
            case 9:
                UIManager.ShowUI(309, (bSync, vParam) =>
                {
                    VipUILogic.jumpTargetVipLv = 4;
                    UIManager.AddCacheUIInfo(8);
                    
                });
                break;
            case 10:
                UIManager.ShowUI(309, (bSync, vParam) => { UIManager.AddCacheUIInfo(9); });
                break;
            default:
                break;
        }
    }
}

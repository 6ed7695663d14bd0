/*
 * Drives one row of the attribute-breakthrough list: it shows a goal's progress and bonus
 * attributes, and offers a jump to the UI that advances the goal or a button to claim its reward.
 * InitItem lazily binds the row's widgets, then sets which of four buttons or labels are visible
 * and a sort rank from the progress and claim state. The go button routes to a UI by the goal's
 * UIID, ActiveID and FunctionID, checking function unlock bits first. The claim button only sends
 * a request to the server; the row switches to claimed when Event_UpdateAnalyzeItemState carries
 * its ID.
 */
using Shark;
using UnityEngine;

//突破的Item
public class AnalyzeItem : ComponentBase
{
    private UISprite m_ItemIcon;
    private UILabel m_CurRate;
    private GameObject m_BeStrongBtn;
    private GameObject m_DoingSp;
    private UILabel m_CurProgress;
    private UILabel m_TargetNum;
    /// <summary>
    /// Set by InitItem: 1 claimable, 2 in progress, 3 already claimed.
    /// </summary>
    int m_SortIndex;
    AnalyzeType m_TargetType = AnalyzeType.Analyze_Btn;
    GameObject m_lingQuBtn;
    GameObject m_allreadyGetBtn;
    GameObject m_lingQuEffectRoot;
    UILabel m_attributeNumLabel;

    bool m_isFinish = false;
    bool m_isProgressFull = false;
    AnalyzeLogic m_AnalyzeLogic;
    FB_StrengthenBase m_TargetBase;

    public AnalyzeLogic AnalyzeLogic
    {
        get
        {
            return m_AnalyzeLogic;
        }
    }

    public int SortIndex
    {
        get
        {
            return m_SortIndex;
        }

        set
        {
            m_SortIndex = value;
        }
    }

    public AnalyzeType TargetType
    {
        get
        {
            return m_TargetType;
        }

        set
        {
            m_TargetType = value;
        }
    }

    AttributeList vScripy;

    void InitInspector()
    {
        // Widget lookup and button binding run only on the first call, so repeated InitItem calls
        // do not add duplicate click handlers.
        if (vScripy == null)
        {
            vScripy = GetAttrList();

            var objs = vScripy.m_lstGameObj;

            m_ItemIcon = objs[0].GetComponent<UISprite>();  // 突破材料图标
            m_CurRate = objs[1].GetComponent<UILabel>();    //  突破比例 
            m_BeStrongBtn = objs[2];   //前往按钮
            m_CurProgress = objs[4].GetComponent<UILabel>(); //当前进度数字
            m_DoingSp = objs[5];     //等待完成标签     
            m_lingQuBtn = objs[6];//领取按钮
            m_allreadyGetBtn = objs[7];//已领取标签
            m_lingQuEffectRoot = objs[8];//领取特效节点
            m_attributeNumLabel = vScripy.m_lstLabel[0];//属性数值text

            vScripy.m_lstUIButton[0].onClick.Add(new EventDelegate(BeStrongBtnOnClick));
            vScripy.m_lstUIButton[1].onClick.Add(new EventDelegate(LingQuBtnOnClick));
        }
        // The claim effect is hidden on every init; SetLingQuEffet turns it back on.
        m_lingQuEffectRoot.SetActive(false);
    }

    public void SetLingQuEffet()
    {
        m_lingQuEffectRoot.SetActive(true);
    }
    /// <summary>
    /// ID of the goal this row shows; -1 until InitItem gets a goal, so no event ID matches before
    /// then.
    /// </summary>
    int m_curId = -1;

    public override void Awake()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateAnalyzeItemState, UpdateCurState);
    }
    /// <summary>
    /// Every row receives the event; only the row whose goal ID matches switches to the claimed
    /// display.
    /// </summary>
    void UpdateCurState(int id)
    {
        if (m_curId == id)
        {
            m_allreadyGetBtn.SetActive(true);
            m_lingQuBtn.SetActive(false);
        }
    }

    public void InitItem(AnalyzeLogic vAnalyzeLogice, FB_StrengthenBase vTargetBase, bool isFinish)
    {
        InitInspector();
        m_AnalyzeLogic = vAnalyzeLogice;
        m_TargetBase = vTargetBase;

        if (vTargetBase == null)
        {
            // With no goal the row keeps whatever display it had, but the logic and goal fields
            // are already replaced.
            return;
        }

        //隐藏所有按钮
        SetAllBtnFalse();
        m_curId = vTargetBase.ID;

        // A UIID of -1 means there is no UI to jump to, so the row shows the waiting label instead
        // of the go button.
        m_TargetType = vTargetBase.UIID == -1 ? AnalyzeType.Analyze_Sprite : AnalyzeType.Analyze_Btn;

        m_CurRate.text = m_AnalyzeLogic.GetCurRate(vTargetBase);

        m_ItemIcon.spriteName = m_AnalyzeLogic.Icon;

        // Claimed state comes from the player data's list of claimed goal IDs.
        bool isGetReward = GameManager.gameManager.PlayerDataPool.RealmAddAttributeID.Contains(vTargetBase.ID);//已经领取过了


        m_isFinish = isFinish;
        //已经达成
        m_isProgressFull = m_AnalyzeLogic.ProgressFull;

        // StrProgress is expected as "current/target"; e.g. "30/50" splits into "30" and "50",
        // coloured green when done and red otherwise.
        var progressStr = m_AnalyzeLogic.StrProgress.Split('/');

        // The isFinish argument or a full progress counts as reached; the row then shows the claim
        // button or the claimed label.
        if (isFinish || m_AnalyzeLogic.ProgressFull)
        {
            m_CurProgress.text = string.Format("[5FFFB9]{0}[-]/{1}", progressStr[0], progressStr[1]);
            m_DoingSp.SetActive(false);
            m_BeStrongBtn.SetActive(false);

            if (isGetReward)
            {
                m_SortIndex = 3;

                m_allreadyGetBtn.SetActive(true);
                m_lingQuBtn.SetActive(false);
            }
            else
            {
                m_SortIndex = 1;

                m_allreadyGetBtn.SetActive(false);
                m_lingQuBtn.SetActive(true);
            }
        }
        else
        {
            m_SortIndex = 2;
            var tempBuilder = MyStrBuilder.Get();
            tempBuilder.Append("[FF5D6B]");
            tempBuilder.Append(progressStr[0]);
            tempBuilder.Append("[-]/");
            tempBuilder.Append(progressStr[1]);
            var strTemp = tempBuilder.ToString();
            MyStrBuilder.Recycle(tempBuilder);
            m_CurProgress.text = strTemp;
            if (vTargetBase.UIID == -1)
            {
                m_BeStrongBtn.SetActive(false);
                m_DoingSp.SetActive(true);
            }
            else
            {
                m_BeStrongBtn.SetActive(true);
                m_DoingSp.SetActive(false);
            }
        }

        //计算属性字符串
        var strBuilder = MyStrBuilder.Get();
        // Up to two bonus attributes are listed; an attribute ID below 0 means that slot is empty
        // and is skipped.
        if (vTargetBase.GetAttrIdList(0) >= 0)
        {
            strBuilder.Append("[FBFFFF]");
            strBuilder.Append(StrDictionary.GetClientDictionaryString(vTargetBase.GetAttrIdList(0)));
            strBuilder.Append("+ [5FFFB9]");
            strBuilder.Append(UIManager.GetAttrValueTxt(vTargetBase.GetAttrValueList(0), (EPropertyType)vTargetBase.GetAttrIdList(0)));
            strBuilder.Append("   ");
        }
        if (vTargetBase.GetAttrIdList(1) >= 0)
        {
            strBuilder.Append("[FBFFFF]");
            strBuilder.Append(StrDictionary.GetClientDictionaryString(vTargetBase.GetAttrIdList(1)));
            strBuilder.Append("+ [5FFFB9]");
            strBuilder.Append(UIManager.GetAttrValueTxt(vTargetBase.GetAttrValueList(1), (EPropertyType)vTargetBase.GetAttrIdList(1)));
        }
        var tempStr = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        m_attributeNumLabel.text = tempStr;
    }

    private void SetAllBtnFalse()
    {
        m_DoingSp.SetActive(false);
        m_BeStrongBtn.SetActive(false);
        m_allreadyGetBtn.SetActive(false);
        m_lingQuBtn.SetActive(false);
    }

    public void BeStrongBtnOnClick()
    {
        // The click sound plays even when the row has no goal or no target UI.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_AnalyzeLogic == null) return;
        if (m_TargetBase == null) return;

        int nActiveId = m_TargetBase.ActiveID;

        int nUIID = m_TargetBase.UIID;

        if (nUIID == -1)
            return;

        // For UIID 506, ActiveID packs a tab and a function: 2015 gives tab 2 and function 15.
        if(nUIID == 506)
        {
            //转职
            int tabID = nActiveId / 1000;
            int functionID = nActiveId % 1000;

            if(tabID > 0)
            {
                DestinyUI.jumpId = tabID;
            }

            // Tab 2 also needs function bit 519 unlocked; otherwise the locked tip for 519 is
            // shown and nothing opens.
            if (tabID == 2 && !BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 519))
            {
                //转职二的功能没开
                string str = StrDictionary.GetClientDictionaryString(FB_FunctionBaseProvider.Instance.GetDataById(519).LockedTipsID);
                MessageTipManager.ShowTips(str);
                return;
            }

            // The function part is handed to the opened UI only after it has loaded, and only when
            // it is above 0.
            UIManager.ShowUI(nUIID, (bSync, vParam) =>
           {
               if (functionID > 0)
                   UIManager.AddCacheUIInfoToUI(nUIID, functionID);
           });
            return;
        }

        // A goal with a FunctionID opens its UI only when that function's bit is set in the
        // player's unlocked functions.
        if (m_TargetBase.FunctionID != -1)
        {
            int functionid = m_TargetBase.FunctionID;

            //功能不存在
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, functionid))
            {
                int tipsId = FB_FunctionBaseProvider.Instance.GetDataById(functionid).LockedTipsID;
                MessageTipManager.ShowTips(tipsId);
                return;
            }

            if (nActiveId == -1)
            {
                UIManager.ShowUI(nUIID);
                return;
            }

            // After the UI loads, ActiveID is cached for it and Event_SwitchPanel is fired so the
            // UI can switch to that panel.
            UIManager.ShowUI(nUIID, (bSync, vParam) =>
            {
                UIManager.AddCacheUIInfo(nActiveId);

                CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);

            });
            return;
        }

        // Without a FunctionID the same routing runs with no unlock check.
        if (nActiveId == -1)
        {
            UIManager.ShowUI(nUIID);
            return;
        }

        UIManager.ShowUI(nUIID, (bSync, vParam) =>
        {
            UIManager.AddCacheUIInfo(nActiveId);

            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);

        });
    }

    /// <summary>
    /// 点击领取突破奖励
    /// </summary>
    void LingQuBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CG_CombatUpGetAttribute_Ask ans = new CG_CombatUpGetAttribute_Ask();
        // Only the request is sent here; the claimed display waits for
        // Event_UpdateAnalyzeItemState with this ID.
        ans.ID = m_curId;

        NetworkSystem.Instance.SendMessage(ans);

    }


    public override void OnDestroy()
    {
        m_ItemIcon = null;
        m_CurRate = null;
        m_BeStrongBtn = null;
        // Unregisters the handler added in Awake so destroyed rows no longer receive the state
        // event.
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateAnalyzeItemState, UpdateCurState);
    }

    /// <summary>
    /// Set by InitItem from the goal's UIID: Analyze_Sprite when UIID is -1, Analyze_Btn otherwise.
    /// </summary>
    public enum AnalyzeType
    {
        Analyze_Btn,
        Analyze_Sprite,
    }
}

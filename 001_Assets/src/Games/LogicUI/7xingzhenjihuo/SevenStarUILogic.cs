/*
 * Runs the seven-star activation panel: seven star buttons, the selected star's title, current and
 * next-level attribute rows, the cost item and an activate button. Every path shares the selected
 * star id in m_curSelectSSId. A button click fires the select event, which updates the selection
 * marks and calls RefreshSevenStarInfo; that in turn calls SetTitleAndDes to fill the rows and the
 * cost item from the level table. The activate button checks the requirements locally, then sends
 * either an activation or a level-up request. The refresh event that follows redraws the current
 * star and plays a sweep effect.
 */
using Games.Item;
using Shark;
using UnityEngine;

public class SevenStarUILogic : ComponentBase
{
    #region 界面组件
    UnityEngine.GameObject[] m_BtnItems;
    UnityEngine.GameObject m_DesRoot;
    UnityEngine.GameObject m_LvFull;
    UnityEngine.GameObject m_LvNoMaxRoot;
    UnityEngine.GameObject m_LvMaxRoot;
    UnityEngine.GameObject m_EffectRootUse;

    
    SevenStarBtnItem[] m_SevenStarBtnItems;

    UILabel m_LabTitle;
    SevenStarAttrDes[] m_LabEffectActives;
    SevenStarAttrDes[] m_LabEffectLevelUps;
    UILabel m_LabBtnActive;
    UILabel m_LabSenior;
    UILabel m_LabTitleActive;
    UILabel m_LabTitleCondi;
    UISprite m_SprBtnActiveRedPoint;
    UIItemCtrl m_SquareItemBigCtrl;
    #endregion

    #region 界面变量
    /// <summary>
    /// Display flag value passed to the cost item control. It stays -1 until InitVar runs.
    /// </summary>
    int m_SevenStarItemCtrlBitNum = -1;

    /// <summary>
    /// Selected star id, 1 to 7. It is -1 before the first selection, so the first call of
    /// RefreshSevenStarSelectBtn always redraws.
    /// </summary>
    int m_curSelectSSId = -1;
    #endregion

    #region 代理实例
    /// <summary>
    /// The backpack is fetched again on each use, so item counts reflect the backpack at that
    /// moment.
    /// </summary>
    private CItemContainer MyBag
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.BackPack;
        }
    }
    #endregion

    #region 界面初始化和销毁
    /// <summary>
    /// 初始化按钮，并绑定点击事件
    /// <summary>
    public override void Awake()
    {
        InitInspector();
        InitVar();
        OnEnable();
    }

    public override void OnEnable()
    {
        // 更新七星激活信息
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshSevenStarUI, RefreshSevenStarUI);
        // 按钮刷新标记
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_RefreshSevenStarSelectBtn, RefreshSevenStarSelectBtn);
        // Picks the starting star on every enable. RefreshSevenStarSelectBtn returns early for the
        // id already selected, so re-enabling with the same star does not redraw.
        RefreshSevenStarSelectBtn(GetInitCurSelectId());
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshSevenStarUI, RefreshSevenStarUI);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_RefreshSevenStarSelectBtn, RefreshSevenStarSelectBtn);
    }
    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }

    void InitInspector()
    {
        AttributeList comp = GetAttrList();
        m_BtnItems = new GameObject[7];
        m_SevenStarBtnItems = new SevenStarBtnItem[7];
        UnityEngine.GameObject defaultItem = null;
        UnityEngine.GameObject bigItem = null;
        UnityEngine.GameObject resultBigItem = null;
        defaultItem = comp.m_lstGameObj[9];
        bigItem = comp.m_lstGameObj[16];
        // Object slots 0 to 6 are the parents of the seven buttons. The last one (star 7) is built
        // from the larger template at slot 16 and the rest from the template at slot 9. Each
        // button gets id i + 1.
        for (int i = 0; i < m_BtnItems.Length; i++)
        {
            if (i == m_BtnItems.Length - 1)
                resultBigItem = NGUITools.AddChild(comp.m_lstGameObj[i], bigItem);
            else
                resultBigItem = NGUITools.AddChild(comp.m_lstGameObj[i], defaultItem);
            m_SevenStarBtnItems[i] = CheckAndAddComp<SevenStarBtnItem>(resultBigItem);
            m_SevenStarBtnItems[i].InitItem(i + 1);
        }

        //激活和升级信息
        m_DesRoot = comp.m_lstGameObj[12];
        m_LvFull = comp.m_lstGameObj[13];
        m_LvNoMaxRoot = comp.m_lstGameObj[24];
        m_EffectRootUse = comp.m_lstGameObj[14];
        m_LvMaxRoot = comp.m_lstGameObj[23];
        m_SquareItemBigCtrl = CheckAndAddComp<UIItemCtrl>(comp.m_lstGameObj[7]);
        CheckAndAddComp<UICommonTitle>(comp.m_lstGameObj[8]).Init(89, true, false, 
            MONEYTYPE.COIN, MONEYTYPE.BIND_MONEY, MONEYTYPE.YUAN_BAO, MONEYTYPE.VOICE_POINT);

        //七星名称和等级
        m_LabTitle = comp.m_lstLabel[7];
        //buff描述,当前的，current
        m_LabEffectActives = new SevenStarAttrDes[3];
        for (int i = 0; i < m_LabEffectActives.Length; i++)
        {
            // Slots 17 to 19 hold the current-level attribute rows and slots 20 to 22 hold the
            // next-level ones. Row 2 of each block is later reused for the passive skill.
            m_LabEffectActives[i] = CheckAndAddComp<SevenStarAttrDes>(comp.m_lstGameObj[17 + i]);
        }
        //buff描述，下一级的
        m_LabEffectLevelUps = new SevenStarAttrDes[3];
        for (int i = 0; i < m_LabEffectLevelUps.Length; i++)
        {
            m_LabEffectLevelUps[i] = CheckAndAddComp<SevenStarAttrDes>(comp.m_lstGameObj[20 + i]);
        }

        //按钮文字（激活）
        m_LabBtnActive = comp.m_lstLabel[14];
        // 高级提示
        m_LabSenior = comp.m_lstLabel[6];
        //“当前属性”
        m_LabTitleActive = comp.m_lstLabel[5];
        //“升级条件”
        m_LabTitleCondi = comp.m_lstLabel[4];

        //升级“激活按钮红点”
        m_SprBtnActiveRedPoint = comp.m_lstSprite[0];
        //战力加成按钮
        UIEventListener.Get(comp.m_lstGameObj[10]).onClick = OnBtnAttr;
        //“active”按钮
        UIEventListener.Get(comp.m_lstGameObj[11]).onClick = OnBtnActive;
    }
    void InitVar()
    {
        //激活按钮上的道具icon描述
        m_SevenStarItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(1401);
    }
    void ResetInspector()
    {
        m_BtnItems = null;
        m_DesRoot = null;
        m_LvFull = null;
        m_LvNoMaxRoot = null;
        m_LvMaxRoot = null;
        m_EffectRootUse = null;
        m_SevenStarBtnItems = null;
        m_LabTitle = null;
        m_LabEffectActives = null;
        m_LabEffectLevelUps = null;
        m_LabBtnActive = null;
        m_LabSenior = null;
        m_LabTitleActive = null;
        m_LabTitleCondi = null;
        m_SprBtnActiveRedPoint = null;
        m_SquareItemBigCtrl = null;
    }
    void ResetVar()
    {
        m_SevenStarItemCtrlBitNum = -1;
        m_curSelectSSId = -1;
    }
    #endregion

    #region 界面刷新
    void RefreshSevenStarUI()
    {
        RefreshSevenStarInfo(m_curSelectSSId);
        //激活成功流光效果
        if (m_EffectRootUse.activeSelf)
            m_EffectRootUse.SetActive(false);
        // Turning it off and then on restarts the sweep effect after a successful activation or
        // level-up.
        m_EffectRootUse.SetActive(true);
    }

    /// <summary>
    /// Prefers the star the data model flags as able to activate or level up. Otherwise it picks
    /// the first inactive star, and otherwise star 1. Example: if stars 1 to 3 are active and star
    /// 4 is not, the loop stops at i = 3, so 4 is returned.
    /// </summary>
    int GetInitCurSelectId()
    {
        //优先选择可升级的
        int needUpStar = GameManager.gameManager.SevenStarData.IsRedCanActiveOrLvUp();
        if (needUpStar != -1)
            return needUpStar;

        int resultId = -1;
        for (int i = 0; i < m_SevenStarBtnItems.Length; i++)
        {
            SMDSevenStartLevelUpData curData = GameManager.gameManager.SevenStarData.GetSevenDatabyId(i + 1);
            if (curData == null)
            {
                if (resultId == -1 || i < resultId)
                    resultId = i;
            }
        }

        if (resultId != -1)
            return resultId + 1;

        return 1;
    }
    void RefreshSevenStarSelectBtn(int ssId)
    {
        if (m_curSelectSSId == ssId)
            return;

        m_curSelectSSId = ssId;

        for (int i = 0; i < m_SevenStarBtnItems.Length; i++)
        {
            m_SevenStarBtnItems[i].RefreshSelectIcon((i + 1) == ssId);
        }

        // Hiding the sweep effect keeps it from carrying over to the newly selected star.
        RefreshSevenStarInfo(ssId);
        if (m_EffectRootUse != null && m_EffectRootUse.activeSelf)
            m_EffectRootUse.SetActive(false);
    }

    void RefreshSevenStarInfo(int ssId)
    {
        FB_SevenStartBase curData = FB_SevenStartBaseProvider.Instance.GetDataById(ssId);
        if (curData == null)
            return;

        SMDSevenStartLevelUpData ssData = GameManager.gameManager.SevenStarData.GetSevenDatabyId(ssId);

        // An inactive star gets a level 0 title, grayed rows and the activation texts.
        if (ssData == null)
        {
            //(string name 0)
            m_LabTitle.text = StrDictionary.GetClientDictionaryString(2110005, curData.Name, 0);

            SetTitleAndDes(ssId, 0);

            //按钮激活，副标题（当前属性，升级条件）
            m_LabBtnActive.text = StrDictionary.GetClientDictionaryString(2011516);
            m_LabTitleActive.text = StrDictionary.GetClientDictionaryString(2110001);
            m_LabTitleCondi.text = StrDictionary.GetClientDictionaryString(2110002);
            // Inactive stars end up with the same pair of roots as the not-at-max case below,
            // where the two roots are always set to opposite states.
            if (m_LvMaxRoot.activeSelf ==false)
                m_LvMaxRoot.SetActive(true);
            if (m_LvNoMaxRoot.activeSelf == true)
                m_LvNoMaxRoot.SetActive(false);
        }
        else
        {
            // When isShowMax is true, m_LvMaxRoot is hidden and m_LvNoMaxRoot is shown; when it is
            // false, the reverse happens.
            bool isShowMax = GameManager.gameManager.SevenStarData.IsSevenStarLvMaxById(m_curSelectSSId, ssData.Level);

            if (m_LvMaxRoot.activeSelf == isShowMax)
                m_LvMaxRoot.SetActive(!isShowMax);
            if (m_LvNoMaxRoot.activeSelf != isShowMax)
                m_LvNoMaxRoot.SetActive(isShowMax);

            //(string name ssData.Lv)
            m_LabTitle.text = StrDictionary.GetClientDictionaryString(2110005, curData.Name, ssData.Level);

            SetTitleAndDes(ssId, ssData.Level);

            //按钮激活/最高级，副标题（当前属性，劲级条件）
            m_LabBtnActive.text = StrDictionary.GetClientDictionaryString(isShowMax ? 11729 : 1662157);
            m_LabTitleActive.text = StrDictionary.GetClientDictionaryString(4155); //"当前属性"
            m_LabTitleCondi.text = StrDictionary.GetClientDictionaryString(1662444);
        }

        //激活按钮的红点
        bool isTipActive = GameManager.gameManager.SevenStarData.IsRedCanActiveOrLvUp(ssId);
        m_SprBtnActiveRedPoint.enabled = isTipActive;
    }

    void SetTitleAndDes(int ssId, int ssLv)
    {
        FB_SevenStartBase ssBase = FB_SevenStartBaseProvider.Instance.GetDataById(ssId);
        // Level rows are keyed as star id * 10000 + level, with level 0 read as level 1. Example:
        // star 3 at level 5 reads row 30005 for current values and row 30006 for the next level.
        // At level 0 it reads rows 30001 and 30002, and both blocks are grayed.
        int ssLvId = ssId * 10000 + (ssLv == 0 ? 1 : ssLv);
        FB_SevenStartBaseLevelUp curData = FB_SevenStartBaseLevelUpProvider.Instance.GetDataById(ssLvId);
        FB_SevenStartBaseLevelUp lvData = FB_SevenStartBaseLevelUpProvider.Instance.GetDataById(ssLvId + 1);
        if (ssBase == null || curData == null)
            return;

        //(string name ssData.Lv)
        m_LabTitle.text = StrDictionary.GetClientDictionaryString(2110005, ssBase.Name, ssLv);
        SetDes(m_LabEffectActives, curData, ssLv == 0, false);
        //判断属性是否已经满级
        SetDesLvUpState(lvData == null);
        // A missing next row means the star is at its top level. SetDesLvUpState above has then
        // swapped the next-level block for the full-level marker, so no preview is filled.
        if (lvData != null)
            SetDes(m_LabEffectLevelUps, lvData, ssLv == 0, false);

        RefreshSquareItemBig(curData);

        //第七星有特殊而外描述
        SetDesSpecial(ssId == 7);
        // These calls overwrite row 2 of each block with the passive skill when the star has one.
        // SetDes has already filled that row with a plain attribute.
        SetAttrDesSpecial(m_LabEffectActives[2], ssBase, ssLv == 0, ssLv);
        SetAttrDesSpecial(m_LabEffectLevelUps[2], ssBase, ssLv == 0, ssLv + 1);
    }

    // 七星激活详情描述
    void SetDes(SevenStarAttrDes[] gos, FB_SevenStartBaseLevelUp ssLvUp, bool isGray = false, bool isShowLv = false)
    {
        if (gos == null || ssLvUp == null)
            return;
        // Row i shows attribute i of the level row, and an id of -1 hides that row.
        for (int i = 0; i < gos.Length; i++)
        {
            //显示所有的属性描述
            gos[i].SetAtt(ssLvUp.GetAttrIdList(i), ssLvUp.GetAttrValueList(i), isGray);
        }
    }

    // 为第七星设置的特殊描述
    void SetDesSpecial(bool isSenior)
    {
        m_LabSenior.enabled = isSenior;
        if (!isSenior)
            return;

        System.Collections.Generic.List<SMDSevenStartLevelUpData> SevenStartDataList = GameManager.gameManager.SevenStarData.SevenDataList;
        if (SevenStartDataList == null)
            return;
        // Each entry in the data list counts toward the six that OnBtnActive requires before star
        // 7 can be activated. The shown count is capped at 6 and gets one color tag below 6 and
        // another at 6 or more. Example: 4 entries shows 4 of 6, and 8 entries shows 6 of 6.
        int activeNum = SevenStartDataList.Count;
        string color = activeNum < 6 ? "[FF5365]" : "[5fffb9]";
        m_LabSenior.text = StrDictionary.GetClientDictionaryString(2110008) + StrDictionary.GetClientDictionaryString(91023, color + (activeNum < 6 ? activeNum : 6) + "[-]", "[FBFFFF]" + 6 + "[-]");
    }

    void SetAttrDesSpecial(SevenStarAttrDes go, FB_SevenStartBase ssBase, bool isGray, int ssLv)
    {
        // A -1 in the first passive slot means this star has no passive skill, so row 2 keeps its
        // plain attribute.
        if (ssBase.GetPassiveSkillList(0) == -1)
            return;
        //此处为被动技能描述，语言文字id就是被动道具Id
        go.SetAtt(ssBase.GetPassiveSkillList(0), ssBase.GetPassiveValueBaseList(0), ssBase.GetPassiveValueAddList(0), ssLv, isGray);
    }

    void SetDesLvUpState(bool isFull)
    {
        if (m_DesRoot.activeSelf == isFull)
            m_DesRoot.SetActive(!isFull);
        if (m_LvFull.activeSelf != isFull)
            m_LvFull.SetActive(isFull);
    }

    void RefreshSquareItemBig(FB_SevenStartBaseLevelUp ssLvUp)
    {
        if (ssLvUp == null)
            return;
        // This holds the owned count. The required amount from the level row goes to SetNeedCount,
        // so the control can show owned against required.
        int needCount = MyBag.GetItemCountByDataId(ssLvUp.CostItemId);
        CItem tempItem = new CItem();
        tempItem.ItemId = ssLvUp.CostItemId;
        tempItem.ItemCount = needCount;
        m_SquareItemBigCtrl.SetNeedCount(ssLvUp.CostItemCount, true, false);
        m_SquareItemBigCtrl.ChangeItem(tempItem, m_SevenStarItemCtrlBitNum);
        m_SquareItemBigCtrl.SetBtnOnClickNoneBtn();
        m_SquareItemBigCtrl.SetShowGetWay(true);
    }
    #endregion

    #region 界面响应
    void OnBtnAttr(UnityEngine.GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        System.Collections.Generic.List<SMDSevenStartLevelUpData> SevenStartDataList = GameManager.gameManager.SevenStarData.SevenDataList;
        // The attribute bonus view opens only when at least one star has data; otherwise a tip is
        // shown instead.
        if (SevenStartDataList == null || SevenStartDataList.Count <= 0)
        {
            MessageTipManager.ShowTips(2110009);
            return;
        }
        UIManager.ShowUI(513);
    }

    void OnBtnActive(UnityEngine.GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);

        //第七星要求，前6客户端判断需要
        if (m_curSelectSSId == 7)
        {
            // Star 7 needs at least six entries in the data list before any request is sent.
            System.Collections.Generic.List<SMDSevenStartLevelUpData> SevenStartDataList = GameManager.gameManager.SevenStarData.SevenDataList;
            if (SevenStartDataList == null || SevenStartDataList.Count < 6)
            {
                MessageTipManager.ShowTips(2110008);
                return;
            }
        }

        SMDSevenStartLevelUpData ssData = GameManager.gameManager.SevenStarData.GetSevenDatabyId(m_curSelectSSId);
        // The cost is read from the row for the current level, or level 1 when the star is
        // inactive. Example: star 3 at level 4 pays the cost listed in row 30004.
        int ssLvId = m_curSelectSSId * 10000 + (ssData != null ? ssData.Level : 1);
        FB_SevenStartBaseLevelUp curData = FB_SevenStartBaseLevelUpProvider.Instance.GetDataById(ssLvId);
        if (curData == null)
            return;

        //道具
        if (MyBag.GetItemCountByDataId(curData.CostItemId) < curData.CostItemCount)
        {
            // A shortage shows one tip for activation and another for level-up, then triggers the
            // cost item control's own click handling.
            MessageTipManager.ShowTips(ssData == null ? 1428 : 2110010);
            m_SquareItemBigCtrl.BtnOnClickNoneBtn();
            return;
        }

        if (ssData == null)
        {
            CG_ActiveSevenStart_Ask ask = new CG_ActiveSevenStart_Ask();
            ask.tabId = m_curSelectSSId;
            NetworkSystem.Instance.SendMessage(ask); //ToServer
        }
        else
        {
            // The level cap is checked only after the item check, so a star at max level with too
            // few items gets the shortage tip.
            if (GameManager.gameManager.SevenStarData.IsSevenStarLvMaxById(m_curSelectSSId, ssData.Level))
            {
                MessageTipManager.ShowTips(11713);
                return;
            }
            CG_SevenStartLevelUP ask = new CG_SevenStartLevelUP();
            ask.tabId = m_curSelectSSId;
            NetworkSystem.Instance.SendMessage(ask); //ToServer
        }
    }
    
    #endregion
}

/*
 * Builds and lays out an item tooltip. A header is filled first: icon, name, type, level, expiry
 * time and quality art. Optional sections are then stacked below it: a rune, JuHun or explanation
 * block, getting paths, a skill list, a guild-warehouse score and buttons. ChangePos then places
 * the panel and any model or title preview. The integer nHeight is the shared layout cursor: each
 * Init resets it, each section places itself from it and adds its own height, and the background
 * takes the final value. Update later polls input to close the tip and keeps a wing preview
 * animating.
 */
using Games.Item;
using UnityEngine;
using Shark;
using CommonUtility;
using hotfix.FB;
using System;
using System.Collections;
using System.Collections.Generic;

public class CommonItemTipsUILogic : ComponentBase
{
    /// <summary>
    /// Layout cursor in UI units. It starts at 198 for the header, and a section placed at the
    /// current value goes to local y = -175 - (nHeight - 198). Every Init overload resets it to
    /// 198, so showing a second item in the same tip does not add to the first item's height.
    /// </summary>
    int nHeight = 198;
    
    /// <summary>
    /// m_ItemRoot is only assigned in InitAttr. The icon itself is shown through m_ItemCtrl.
    /// </summary>
    Transform m_ItemRoot;
    UIItemCtrl m_ItemCtrl;

    /// <summary>
    /// Section roots. Each receives one live node per section, obtained through NGUITools.GetChild
    /// together with its matching itemRoot node.
    /// </summary>
    GameObject m_ItemExplainRoot;
    Transform m_ItemExplainRootTr;
    GameObject m_GettingPathRoot;
    GameObject m_BtnListRoot;
    GameObject m_SkillListRoot;
    GameObject m_RuneRoot;
    Transform m_RuneRootTr;
    GameObject m_JuHunRoot;

    /// <summary>
    /// m_ItemExplain, m_GettingPath, m_RunePrefab, m_JuHunPrefab and m_BtnList are passed as the
    /// template argument to NGUITools.GetChild. m_SkillListPrefab is instead shown, hidden and
    /// given its component directly.
    /// </summary>
    GameObject m_ItemExplain;
    GameObject m_GettingPath;
    GameObject m_SkillListPrefab;
    GameObject m_RunePrefab;
    GameObject m_JuHunPrefab;
    /// <summary>
    /// Optional widget, because slot 14 may be empty. InitSkillList resizes and recentres it around
    /// the skill area when present.
    /// </summary>
    UIWidget m_StarSoulControl;

    /// <summary>
    /// m_LeftRoot, m_BtnListRoot and m_ShowModel get their x positions from ChangePos. m_Panel gets
    /// the whole clamped tip position.
    /// </summary>
    GameObject m_LeftRoot;
    GameObject m_BtnList;

    GameObject m_Panel;
    
    /// <summary>
    /// Row shown only by InitGuildScore, together with its score label.
    /// </summary>
    GameObject m_GuildWarehouseRoot;
    UILabel m_GuildWarehouseScoreLab;
    UILabel m_NameLab;
    UILabel m_TypeLab;
    UILabel m_LevelLab;
    UILabel m_LevelDescLab;
    UILabel m_TypeDescLab;
    UILabel m_TimeLabel;

    /// <summary>
    /// The quality sprite doubles as the parent of the quality effect instances, and its Transform
    /// is cached for child lookups.
    /// </summary>
    UISprite m_QualitySpr;
    Transform m_QualitySprTr;
    /// <summary>
    /// m_BG's GameObject is what CheckToClose compares raycast hits against. m_BG's height is set
    /// from nHeight in ChangePos.
    /// </summary>
    UISprite m_BG;
    /// <summary>
    /// Optional fourth sprite slot. It stays null when the attribute list has only three sprites.
    /// </summary>
    UISprite m_SpecialBgNew;

    /// <summary>
    /// Filled once by InitAttr. A non-null value is what stops the widget lookup from running
    /// again.
    /// </summary>
    AttributeList attriList;
    Games.Item.CItem m_SelectItem;
    /// <summary>
    /// Empty nodes created in Awake, each paired with one section in the HideChildren/GetChild
    /// calls: 01 getting path, 02 explanation, 03 rune, 04 button list, 05 JuHun.
    /// </summary>
    GameObject itemRoot01;
    GameObject itemRoot02;
    GameObject itemRoot03;
    GameObject itemRoot04;
    GameObject itemRoot05;

    /// <summary>
    /// Preview objects driven by TipsPreview. m_UIModel shows most models, m_HairUIModel under
    /// m_HairModel shows hair, and m_ShowTitle shows titles.
    /// </summary>
    GameObject m_ShowModel;
    UIModel m_UIModel;
    UIModel m_HairUIModel;
    GameObject m_HairModel;
    GameObject m_ShowTitle;
    UILabel m_TitleNameLabel;
    UISprite m_TitleSprite;
    GameObject m_TitleEffectPoint;
    /// <summary>
    /// Effect prefix last applied to m_effectAnimation. TipsPreview compares against it so the
    /// atlas and prefix are only reassigned when the title effect changes.
    /// </summary>
    string m_CurTitleEffectName;
    /// <summary>
    /// Passed to m_ItemCtrl.ChangeItem for every item shown. It is computed once in Awake.
    /// </summary>
    int m_BitNum;

    /// <summary>
    /// Clip that PlayWingAnim restarts whenever the wing animation is not playing.
    /// </summary>
    string WingIdleClipName = "ui_show_01";

    /// <summary>
    /// Optional tweens read from the model object and the title root. TipsPreview enables them or
    /// stops them and resets them to the origin.
    /// </summary>
    TweenPosition m_UIModelTweenPos;
    TweenPosition m_TitleTweenPos;
    UISprite m_effectSprite;
    UISpriteAnimation m_effectAnimation;
    /// <summary>
    /// Preview type recorded by the last TipsPreview call that found a preview row. Update plays
    /// the wing animation only while this is Wing.
    /// </summary>
    TipsPreviewType m_Type;

    /// <summary>
    /// Animation found under the first model child. It is cached here and looked up only while this
    /// field is null.
    /// </summary>
    Animation WingAnim;

    /// <summary>
    /// Effect templates instantiated under the quality sprite by SetQualityEffect, one per quality
    /// level 4 to 9.
    /// </summary>
    GameObject m_QualityEffect_Cheng;
    GameObject m_QualityEffect_Hong;
    GameObject m_QualityEffect_Jin;
    GameObject m_QualityEffect_TGHong;
    GameObject m_QualityEffect_TGJin;
    GameObject m_QualityEffect_Pink;
    GameObject m_QualityEffect_CaiLow;
    GameObject m_QualityEffect_CaiHigh;

    /// <summary>
    /// Child names given to instantiated quality effects so SetQualityEffect can find and
    /// reactivate them instead of instantiating again. Awake sets each one to the text of its own
    /// field name.
    /// </summary>
    string m_QualityEffect_Cheng_Name;
    string m_QualityEffect_Hong_Name;
    string m_QualityEffect_Jin_Name;
    string m_QualityEffect_TGHong_Name;
    string m_QualityEffect_TGJin_Name;
    string m_QualityEffect_Pink_Name;
    string m_QualityEffect_CaiLow_Name;
    string m_QualityEffect_CaiHigh_Name;

    /// <summary>
    /// Item cell whose selection OnCloseBtnClick clears when the tip closes. Leave it null when
    /// nothing needs deselecting.
    /// </summary>
    public UIItemCtrl closeSelectItem
    {
        get; set;
    }

    /// <summary>
    /// One-time setup: assigns the effect child names, computes m_BitNum, resolves widgets through
    /// InitAttr and creates the five itemRoot nodes. The null checks keep a repeated call from
    /// creating extra nodes.
    /// </summary>
    public override void Awake()
    {
        m_QualityEffect_Cheng_Name = "m_QualityEffect_Cheng_Name";
        m_QualityEffect_Hong_Name = "m_QualityEffect_Hong_Name";
        m_QualityEffect_Jin_Name = "m_QualityEffect_Jin_Name";
        m_QualityEffect_TGHong_Name = "m_QualityEffect_TGHong_Name";
        m_QualityEffect_TGJin_Name = "m_QualityEffect_TGJin_Name";
        m_QualityEffect_Pink_Name = "m_QualityEffect_Pink_Name";
        m_QualityEffect_CaiLow_Name = "m_QualityEffect_CaiLow_Name";
        m_QualityEffect_CaiHigh_Name = "m_QualityEffect_CaiHigh_Name";

        m_BitNum = Utils.GetBitNumOfItemShowTypeList(2501);
        InitAttr();
        if (itemRoot01 == null) {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null) {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot03 == null) {
            itemRoot03 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot04 == null) {
            itemRoot04 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot05 == null) {
            itemRoot05 = UIManager.CreateEmptyNode(gameObject);
        }
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    /// <summary>
    /// Maps the prefab's attribute-list slots to fields by fixed index, so the serialized list
    /// order must match these indices. A shorter list throws an out-of-range exception. Only the
    /// first call does any work, which is why Awake and every Init can call it without cost.
    /// </summary>
    void InitAttr()
    {
        if (null == attriList)
        {
            attriList = GetAttrList();
           
            // GameObject slots 0 to 13 hold roots, templates and controls in the order the fields
            // were declared above.
            m_ItemExplainRoot = attriList.m_lstGameObj[0];
            m_ItemExplainRootTr = m_ItemExplainRoot.transform;
            m_GettingPathRoot = attriList.m_lstGameObj[1];
            m_BtnListRoot = attriList.m_lstGameObj[2];
           
            m_ItemExplain = attriList.m_lstGameObj[3];
            m_GettingPath = attriList.m_lstGameObj[4];
            m_BtnList = attriList.m_lstGameObj[5];

            m_Panel = attriList.m_lstGameObj[6];
            m_ItemRoot = attriList.m_lstGameObj[7].transform;
            m_SkillListRoot = attriList.m_lstGameObj[8];
            m_SkillListPrefab = attriList.m_lstGameObj[9];

            m_RuneRoot = attriList.m_lstGameObj[10];
            m_RuneRootTr = m_RuneRoot.transform;
            m_RunePrefab = attriList.m_lstGameObj[11];

            m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(attriList.m_lstGameObj[12]);
       
            m_GuildWarehouseRoot = attriList.m_lstGameObj[13];

            // Slot 14 may be empty. In that case m_StarSoulControl stays null and InitSkillList
            // skips the resize.
            if (attriList.m_lstGameObj[14] != null)
            {
                m_StarSoulControl = attriList.m_lstGameObj[14].GetComponent<UIWidget>();
            }

            m_ShowModel = attriList.m_lstGameObj[15];
            m_UIModel = CheckAndAddComp<UIModel>(attriList.m_lstGameObj[16]);

            m_ShowTitle = attriList.m_lstGameObj[17];

            m_TitleEffectPoint = attriList.m_lstGameObj[18];

            m_LeftRoot = attriList.m_lstGameObj[19];

            m_HairModel = attriList.m_lstGameObj[20];
            m_HairUIModel = CheckAndAddComp<UIModel>(attriList.m_lstGameObj[21]);

            // Slot 22 carries both the sprite and its sprite animation, which TipsPreview uses for
            // animated titles.
            m_effectSprite = attriList.m_lstGameObj[22].GetComponent<UISprite>();
            m_effectAnimation = attriList.m_lstGameObj[22].GetComponent<UISpriteAnimation>();


            m_JuHunRoot = attriList.m_lstGameObj[26];
            m_JuHunPrefab = attriList.m_lstGameObj[27];

            m_UIModelTweenPos = m_UIModel.gameObject.GetComponent<TweenPosition>();
            m_TitleTweenPos = m_ShowTitle.GetComponent<TweenPosition>();

            // Slots 28 to 35 are the quality effect templates, in the same order as the name
            // fields set in Awake.
            m_QualityEffect_Cheng = attriList.m_lstGameObj[28];
            m_QualityEffect_Hong = attriList.m_lstGameObj[29];
            m_QualityEffect_Jin = attriList.m_lstGameObj[30];
            m_QualityEffect_TGHong = attriList.m_lstGameObj[31];
            m_QualityEffect_TGJin = attriList.m_lstGameObj[32];
            m_QualityEffect_Pink = attriList.m_lstGameObj[33];
            m_QualityEffect_CaiLow = attriList.m_lstGameObj[34];
            m_QualityEffect_CaiHigh = attriList.m_lstGameObj[35];

            // Label slots: 0 name, 1 type, 2 level value, 3 level caption, 4 type caption, 5 guild
            // score, 6 title name, 7 time.
            m_NameLab = attriList.m_lstLabel[0];
            m_TypeLab = attriList.m_lstLabel[1];
            m_LevelLab = attriList.m_lstLabel[2];
            m_LevelDescLab = attriList.m_lstLabel[3];
            m_TypeDescLab = attriList.m_lstLabel[4];
            m_GuildWarehouseScoreLab = attriList.m_lstLabel[5];
            m_TitleNameLabel = attriList.m_lstLabel[6];
            m_TimeLabel = attriList.m_lstLabel[7];

            m_BG = attriList.m_lstSprite[0];
            m_QualitySpr = attriList.m_lstSprite[1];
            m_QualitySprTr = m_QualitySpr.transform;
            m_TitleSprite = attriList.m_lstSprite[2];
            // The fourth sprite is optional. Without it, IsShowSpecialBgByQuality returns
            // immediately.
            if (attriList.m_lstSprite.Count > 3)
            {
                m_SpecialBgNew = attriList.m_lstSprite[3];
            }
        }      
    }
    
    /// <summary>
    /// Each tick keeps a wing preview looping, then checks for a press outside the tip.
    /// </summary>
    public override void Update()
    {
        if (m_Type == TipsPreviewType.Wing)
        {
            PlayWingAnim();
        }
        CheckToClose();
    }

    /// <summary>
    /// Full setup with a switch to suppress getting paths and an optional warehouse button mode.
    /// ClassID 16 builds the rune block, and every other class, ClassID 19 included, builds the
    /// explanation block. Sections are then added in a fixed order: paths, skills, guild score,
    /// buttons, position. Each one places itself from the nHeight accumulated by the ones before
    /// it, so reordering these calls moves sections on screen.
    /// </summary>
    public void Init(Games.Item.CItem nCItem, bool isRight, Vector3 pos, bool bNeedBtn, bool bShowGetPath = true, bool bWarehouse = false, List<WarehouseBtnType> warehouseList = null)
    {
        nHeight = 198;
        m_SelectItem = nCItem;
        InitAttr();
        // A null item logs and returns before any widget content changes, so whatever the tip
        // showed before stays visible.
        if (m_SelectItem == null)
        {
            LogModule.ErrorLog("Error");
            return;
        }
        FB_CommonItem vCommonItem = m_SelectItem.GetCommonItemTab;
        // A missing common-item row returns silently at the same point.
        if (vCommonItem == null)
        {
            return;
        }
        InitBase(nCItem, vCommonItem);
        if (vCommonItem.ClassID == 16)
        {
            TipsRuneUILogic tipsRuneUILogic = InitRuneRoot(m_SelectItem);
            FB_GetPathInfo getPathInfo = FB_GetPathInfoProvider.Instance.GetDataById(vCommonItem.GetPathID);
            // The getting-path root goes through HideChildren before any path decision, so a tip
            // reused for an item without paths shows no leftover path node.
            NGUITools.HideChildren(m_GettingPathRoot, itemRoot01, 0);
            // With no path row, HideLine is called on the block above and nHeight drops by 12. For
            // a ClassID 17 item with a star-soul row, the line is hidden instead only if the skill
            // list, after RejectDefaultOnList, is empty, and then 22 is removed. With skills
            // present the line stays, since InitSkillList will add a section below.
            if (getPathInfo == null)
            {
                if (tipsRuneUILogic != null)
                {
                    FB_StarSoulUnitBase starSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nCItem.GetCommonItemTab.UseParamSec);
                    if (starSoulInfo == null || m_SelectItem.GetCommonItemTab.ClassID != 17)
                    {
                        tipsRuneUILogic.HideLine();
                        nHeight = nHeight - 12;
                    }
                    else
                    {
                        List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(starSoulInfo.GetSkillList, starSoulInfo.SkillListLength));
                        if (delVal.Count <= 0)
                        {
                            tipsRuneUILogic.HideLine();
                            nHeight = nHeight - 12 - 10;
                        }
                        // Each list obtained from RejectDefaultOnList in this file is handed to
                        // RejectDefaultRecycleList once it has been counted.
                        Utils.RejectDefaultRecycleList(delVal);
                    }
                }
            }
            else if (bShowGetPath)
            {
                // A path section is built only when the row lists at least one non-default path ID
                // or has a NoPathID other than -1. If neither holds, nothing is added, and in this
                // branch the line above is left as it is.
                List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(getPathInfo.GetGetPathInfoIDList, getPathInfo.GetPathInfoIDListLength));
                if (delVal.Count > 0 || getPathInfo.NoPathID != -1)
                {
                    InitGettingPath(getPathInfo, m_SelectItem);
                }
                Utils.RejectDefaultRecycleList(delVal);
            }
            else
            {
                if (tipsRuneUILogic != null)
                {
                    FB_StarSoulUnitBase starSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nCItem.GetCommonItemTab.UseParamSec);
                    if (starSoulInfo == null || m_SelectItem.GetCommonItemTab.ClassID != 17)
                    {
                        tipsRuneUILogic.HideLine();
                        nHeight = nHeight - 12;
                    }
                    else
                    {
                        List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(starSoulInfo.GetSkillList, starSoulInfo.SkillListLength));
                        if (delVal.Count <= 0)
                        {
                            tipsRuneUILogic.HideLine();
                            nHeight = nHeight - 12 - 10;
                        }
                        Utils.RejectDefaultRecycleList(delVal);
                    }
                }
            }
        }
        else
        {
            // Explanation items follow the same decision tree as rune items, acting on the
            // explanation block's line.
            ItemExplainTipsUILogic itemExplainTipsUILogic = InitItemExplain(vCommonItem);
            FB_GetPathInfo getPathInfo = FB_GetPathInfoProvider.Instance.GetDataById(vCommonItem.GetPathID);
            NGUITools.HideChildren(m_GettingPathRoot, itemRoot01, 0);
            if (getPathInfo == null)
            {
                if (itemExplainTipsUILogic != null)
                {
                    FB_StarSoulUnitBase starSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nCItem.GetCommonItemTab.UseParamSec);
                    if (starSoulInfo == null || m_SelectItem.GetCommonItemTab.ClassID != 17)
                    {
                        itemExplainTipsUILogic.HideLine();
                        nHeight = nHeight - 12;
                    }
                    else
                    {
                        List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(starSoulInfo.GetSkillList, starSoulInfo.SkillListLength));
                        if (delVal.Count <= 0)
                        {
                            itemExplainTipsUILogic.HideLine();
                            nHeight = nHeight - 12 - 10;
                        }
                        Utils.RejectDefaultRecycleList(delVal);
                    }
                }
            }
            else if (bShowGetPath)
            {
                List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(getPathInfo.GetGetPathInfoIDList, getPathInfo.GetPathInfoIDListLength));
                if (delVal.Count > 0 || getPathInfo.NoPathID != -1)
                {
                    InitGettingPath(getPathInfo, m_SelectItem);
                }
                Utils.RejectDefaultRecycleList(delVal);
            }
            else
            {
                if (itemExplainTipsUILogic != null)
                {
                    FB_StarSoulUnitBase starSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nCItem.GetCommonItemTab.UseParamSec);
                    if (starSoulInfo == null || m_SelectItem.GetCommonItemTab.ClassID != 17)
                    {
                        itemExplainTipsUILogic.HideLine();
                        nHeight = nHeight - 12;
                    }
                    else
                    {
                        List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(starSoulInfo.GetSkillList, starSoulInfo.SkillListLength));
                        if (delVal.Count <= 0)
                        {
                            itemExplainTipsUILogic.HideLine();
                            nHeight = nHeight - 12 - 10;
                        }
                        Utils.RejectDefaultRecycleList(delVal);
                    }
                }
            }
        }

        // The skill list and guild score come after the path section so they stack below it.
        InitSkillList(m_SelectItem);
        InitGuildScore(m_SelectItem);
        // A caller's request for buttons is kept only if CommonItemCanShowBtnList finds at least
        // one applicable action.
        if (CommonItemCanShowBtnList(m_SelectItem) && bNeedBtn)
        {
            bNeedBtn = true;
        }
        else
        {
            bNeedBtn = false;
        }
        
        // Warehouse mode always builds the buttons with the warehouse options, whatever bNeedBtn
        // says. ChangePos still receives the filtered bNeedBtn, so horizontal offsets follow that
        // value rather than the warehouse flag.
        if (bWarehouse)
        {
            InitBtnList(m_SelectItem, bWarehouse, warehouseList);
        }
        else if (bNeedBtn)
        {
            InitBtnList(m_SelectItem);
        }
        else
        {
            m_BtnListRoot.SetActive(false);
        }
        
        // Positioning comes last because it needs the final nHeight.
        ChangePos(pos, isRight, bNeedBtn);
    }

    /// <summary>
    /// Setup for a season equipment piece. It always uses the explanation block with seasonId,
    /// skips CommonItemCanShowBtnList, and routes the buttons to the season equipment button set
    /// through InitBtnList.
    /// </summary>
    public void InitZhanJia(Games.Item.CItem nCItem, bool isRight, Vector3 pos, bool bNeedBtn, int seasonId, SMDShenWangEquip vZhanJia)
    {
        nHeight = 198;
        InitAttr();
        m_SelectItem = nCItem;
        if (m_SelectItem == null)
        {
            LogModule.ErrorLog("Error");
            return;
        }
        FB_CommonItem vCommonItem = m_SelectItem.GetCommonItemTab;
        if (vCommonItem == null)
        {
            return;
        }
        InitBase(nCItem, vCommonItem);

        ItemExplainTipsUILogic itemExplainTipsUILogic = InitItemExplain(vCommonItem, seasonId);
        FB_GetPathInfo getPathInfo = FB_GetPathInfoProvider.Instance.GetDataById(vCommonItem.GetPathID);
        NGUITools.HideChildren(m_GettingPathRoot, itemRoot01, 0);
        // With no path row, the line is hidden and 12 removed without the star-soul skill check
        // used by the other overloads.
        if (getPathInfo == null)
        {
            if (itemExplainTipsUILogic != null)
            {
                itemExplainTipsUILogic.HideLine();
                nHeight = nHeight - 12;
            }

        }
        else
        {
            List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(getPathInfo.GetGetPathInfoIDList, getPathInfo.GetPathInfoIDListLength));
            // A row with no paths and no NoPathID falls to the same line trimming used for a
            // missing row, including the 22-unit case for star-soul items without skills.
            if (delVal.Count > 0 || getPathInfo.NoPathID != -1)
            {
                InitGettingPath(getPathInfo, m_SelectItem);

            }
            else
            {
                if (itemExplainTipsUILogic != null)
                {
                    FB_StarSoulUnitBase starSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nCItem.GetCommonItemTab.UseParamSec);
                    if (starSoulInfo == null || m_SelectItem.GetCommonItemTab.ClassID != 17)
                    {
                        itemExplainTipsUILogic.HideLine();
                        nHeight = nHeight - 12;
                    }
                    else
                    {
                        List<int> delVal2 = Utils.RejectDefaultOnList(FBTools.GetListInt(starSoulInfo.GetSkillList, starSoulInfo.SkillListLength));
                        if (delVal2.Count <= 0)
                        {
                            itemExplainTipsUILogic.HideLine();
                            nHeight = nHeight - 12 - 10;
                        }
                        Utils.RejectDefaultRecycleList(delVal2);
                    }
                }
            }

            Utils.RejectDefaultRecycleList(delVal);
        }

        InitSkillList(m_SelectItem);
        InitGuildScore(m_SelectItem);
        // Buttons are dropped for item 250000010 only when seasonId equals the player's current
        // season. Any other season or item keeps the caller's choice.
        if (bNeedBtn && seasonId == GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId && nCItem.ItemId == 250000010)
        {
            bNeedBtn = false;
        }
        if (bNeedBtn)
        {
            InitBtnList(m_SelectItem, false, null, seasonId, vZhanJia);
        }
        else
        {
            m_BtnListRoot.SetActive(false);
        }
        ChangePos(pos, isRight, bNeedBtn);
    }

    /// <summary>
    /// Overload with no path or warehouse options. A call with exactly these four arguments binds
    /// here rather than to the first Init, because C# prefers the candidate that needs no default
    /// parameters. Unlike the first overload, it adds a JuHun block for ClassID 19. A path row that
    /// exists but lists nothing trims the line above, just as a missing row does.
    /// </summary>
    public void Init(Games.Item.CItem nCItem, bool isRight, Vector3 pos, bool bNeedBtn)
    {
        nHeight = 198;
        InitAttr();
        m_SelectItem = nCItem;
        if (m_SelectItem == null)
        {
            LogModule.ErrorLog("Error");
            return;
        }
        FB_CommonItem vCommonItem = m_SelectItem.GetCommonItemTab;
        if (vCommonItem == null)
        {
            return;
        }
        InitBase(nCItem, vCommonItem);
        if (vCommonItem.ClassID == 16)
        {
            TipsRuneUILogic tipsRuneUILogic = InitRuneRoot(m_SelectItem);
            FB_GetPathInfo getPathInfo = FB_GetPathInfoProvider.Instance.GetDataById(vCommonItem.GetPathID);
            NGUITools.HideChildren(m_GettingPathRoot, itemRoot01, 0);
            if (getPathInfo == null)
            {
                if (tipsRuneUILogic != null)
                {
                    FB_StarSoulUnitBase starSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nCItem.GetCommonItemTab.UseParamSec);
                    if (starSoulInfo == null || m_SelectItem.GetCommonItemTab.ClassID != 17)
                    {
                        tipsRuneUILogic.HideLine();
                        nHeight = nHeight - 12;
                    }
                    else
                    {
                        List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(starSoulInfo.GetSkillList, starSoulInfo.SkillListLength));
                        if (delVal.Count <= 0)
                        {
                            tipsRuneUILogic.HideLine();
                            nHeight = nHeight - 12 - 10;
                        }
                        Utils.RejectDefaultRecycleList(delVal);
                    }
                }
            }
            else
            {
                // Paths are always shown here when the row has any. When it has none, the
                // star-soul rule decides how much height to remove.
                List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(getPathInfo.GetGetPathInfoIDList, getPathInfo.GetPathInfoIDListLength));
                if (delVal.Count > 0 || getPathInfo.NoPathID != -1)
                {
                    InitGettingPath(getPathInfo, m_SelectItem);
                }
                else
                {
                    if (tipsRuneUILogic != null)
                    {
                        FB_StarSoulUnitBase starSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nCItem.GetCommonItemTab.UseParamSec);
                        if (starSoulInfo == null || m_SelectItem.GetCommonItemTab.ClassID != 17)
                        {
                            tipsRuneUILogic.HideLine();
                            nHeight = nHeight - 12;
                        }
                        else
                        {
                            List<int> delVal2 = Utils.RejectDefaultOnList(FBTools.GetListInt(starSoulInfo.GetSkillList, starSoulInfo.SkillListLength));
                            if (delVal2.Count <= 0)
                            {
                                tipsRuneUILogic.HideLine();
                                nHeight = nHeight - 12 - 10;
                            }
                            Utils.RejectDefaultRecycleList(delVal2);
                        }
                    }
                 
                }
                Utils.RejectDefaultRecycleList(delVal);
            }
        }
        else if (vCommonItem.ClassID == 19)
        {
            // For JuHun items the block's line is hidden whenever no path section follows, while
            // nHeight keeps the extra height reported by InitJuHunRoot.
            TipsJuHunUILogic tipsJuHunUILogic = InitJuHunRoot(m_SelectItem);
            FB_GetPathInfo getPathInfo = FB_GetPathInfoProvider.Instance.GetDataById(vCommonItem.GetPathID);
            NGUITools.HideChildren(m_GettingPathRoot, itemRoot01, 0);
            if (getPathInfo == null)
            {
                tipsJuHunUILogic.HideLine();
            }
            else
            {
                List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(getPathInfo.GetGetPathInfoIDList, getPathInfo.GetPathInfoIDListLength));
                if (delVal.Count > 0 || getPathInfo.NoPathID != -1)
                {
                    InitGettingPath(getPathInfo, m_SelectItem);
                }
                else
                {
                    tipsJuHunUILogic.HideLine();
                }
                Utils.RejectDefaultRecycleList(delVal);
            }
        }
        else
        {
            ItemExplainTipsUILogic itemExplainTipsUILogic = InitItemExplain(vCommonItem);
            FB_GetPathInfo getPathInfo = FB_GetPathInfoProvider.Instance.GetDataById(vCommonItem.GetPathID);
            NGUITools.HideChildren(m_GettingPathRoot, itemRoot01, 0);
            if (getPathInfo == null)
            {
                if (itemExplainTipsUILogic != null)
                {
                    FB_StarSoulUnitBase starSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nCItem.GetCommonItemTab.UseParamSec);
                    if (starSoulInfo == null || m_SelectItem.GetCommonItemTab.ClassID != 17)
                    {
                        itemExplainTipsUILogic.HideLine();
                        nHeight = nHeight - 12;
                    }
                    else
                    {
                        List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(starSoulInfo.GetSkillList, starSoulInfo.SkillListLength));
                        if (delVal.Count <= 0)
                        {
                            itemExplainTipsUILogic.HideLine();
                            nHeight = nHeight - 12 - 10;
                        }
                        Utils.RejectDefaultRecycleList(delVal);
                    }
                }

            }
            else
            {
                List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(getPathInfo.GetGetPathInfoIDList, getPathInfo.GetPathInfoIDListLength));
                if (delVal.Count > 0 || getPathInfo.NoPathID != -1)
                {
                    InitGettingPath(getPathInfo, m_SelectItem);
                }
                else
                {
                    if (itemExplainTipsUILogic != null)
                    {
                        FB_StarSoulUnitBase starSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nCItem.GetCommonItemTab.UseParamSec);
                        if (starSoulInfo == null || m_SelectItem.GetCommonItemTab.ClassID != 17)
                        {
                            itemExplainTipsUILogic.HideLine();
                            nHeight = nHeight - 12;
                        }
                        else
                        {
                            List<int> delVal2 = Utils.RejectDefaultOnList(FBTools.GetListInt(starSoulInfo.GetSkillList, starSoulInfo.SkillListLength));
                            if (delVal2.Count <= 0)
                            {
                                itemExplainTipsUILogic.HideLine();
                                nHeight = nHeight - 12 - 10;
                            }
                            Utils.RejectDefaultRecycleList(delVal2);
                        }
                    }
                }
                Utils.RejectDefaultRecycleList(delVal);
            }
        }
        InitSkillList(m_SelectItem);
        InitGuildScore(m_SelectItem);
        if (CommonItemCanShowBtnList(m_SelectItem) && bNeedBtn)
        {
            bNeedBtn = true;
        }
        else
        {
            bNeedBtn = false;
        }
        if (bNeedBtn)
        {
            InitBtnList(m_SelectItem);
        }
        else
        {
            m_BtnListRoot.SetActive(false);
        }
        ChangePos(pos, isRight, bNeedBtn);
    }

    /// <summary>
    /// Lets the caller choose the getting-path row. A negative getPathItemId falls back to the
    /// item's own GetPathID; for example, -1 with GetPathID 30 looks up row 30. The row is fetched
    /// once, before the class branch, and all three blocks use it.
    /// </summary>
    public void Init(Games.Item.CItem nCItem, bool isRight, Vector3 pos, bool bNeedBtn, bool bShowGetPath, int getPathItemId)
    {
        nHeight = 198;
        InitAttr();
        m_SelectItem = nCItem;
        if (m_SelectItem == null)
        {
            LogModule.ErrorLog("Error");
            return;
        }
        FB_CommonItem vCommonItem = m_SelectItem.GetCommonItemTab;
        if (vCommonItem == null)
        {
            return;
        }
        InitBase(nCItem, vCommonItem);
        if (getPathItemId < 0)
        {
            getPathItemId = vCommonItem.GetPathID;
        }
        FB_GetPathInfo getPathInfo = FB_GetPathInfoProvider.Instance.GetDataById(getPathItemId);
        if (vCommonItem.ClassID == 16)
        {
            TipsRuneUILogic tipsRuneUILogic = InitRuneRoot(m_SelectItem);
            NGUITools.HideChildren(m_GettingPathRoot, itemRoot01, 0);
            if (getPathInfo == null)
            {
                if (tipsRuneUILogic != null)
                {
                    FB_StarSoulUnitBase starSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nCItem.GetCommonItemTab.UseParamSec);
                    if (starSoulInfo == null || m_SelectItem.GetCommonItemTab.ClassID != 17)
                    {
                        tipsRuneUILogic.HideLine();
                        nHeight = nHeight - 12;
                    }
                    else
                    {
                        List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(starSoulInfo.GetSkillList, starSoulInfo.SkillListLength));
                        if (delVal.Count <= 0)
                        {
                            tipsRuneUILogic.HideLine();
                            nHeight = nHeight - 12 - 10;
                        }
                        Utils.RejectDefaultRecycleList(delVal);
                    }
                }
            }
            else if (bShowGetPath)
            {
                List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(getPathInfo.GetGetPathInfoIDList, getPathInfo.GetPathInfoIDListLength));
                if (delVal.Count > 0 || getPathInfo.NoPathID != -1)
                {
                    InitGettingPath(getPathInfo, m_SelectItem);
                }
                Utils.RejectDefaultRecycleList(delVal);
            }
            else
            {
                if (tipsRuneUILogic != null)
                {
                    FB_StarSoulUnitBase starSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nCItem.GetCommonItemTab.UseParamSec);
                    if (starSoulInfo == null || m_SelectItem.GetCommonItemTab.ClassID != 17)
                    {
                        tipsRuneUILogic.HideLine();
                        nHeight = nHeight - 12;
                    }
                    else
                    {
                        List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(starSoulInfo.GetSkillList, starSoulInfo.SkillListLength));
                        if (delVal.Count <= 0)
                        {
                            tipsRuneUILogic.HideLine();
                            nHeight = nHeight - 12 - 10;
                        }
                        Utils.RejectDefaultRecycleList(delVal);
                    }
                }
            }
        }
        else if (vCommonItem.ClassID == 19)
        {
            TipsJuHunUILogic tipsJuHunUILogic = InitJuHunRoot(m_SelectItem);
            NGUITools.HideChildren(m_GettingPathRoot, itemRoot01, 0);
            // For JuHun items, suppressed paths and a missing row are handled together: the line
            // is hidden and 22 removed. A row with no entries gets the same treatment below.
            if (!bShowGetPath || getPathInfo == null)
            {
                tipsJuHunUILogic.HideLine();
                nHeight = nHeight - 12 - 10;
            }
            else
            {
                List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(getPathInfo.GetGetPathInfoIDList, getPathInfo.GetPathInfoIDListLength));
                if (delVal.Count > 0 || getPathInfo.NoPathID != -1)
                {
                    InitGettingPath(getPathInfo, m_SelectItem);
                }
                else
                {
                    tipsJuHunUILogic.HideLine();
                    nHeight = nHeight - 12 - 10;
                }
                Utils.RejectDefaultRecycleList(delVal);
            }
        }
        else
        {
            ItemExplainTipsUILogic itemExplainTipsUILogic = InitItemExplain(vCommonItem);
            NGUITools.HideChildren(m_GettingPathRoot, itemRoot01, 0);
            if (getPathInfo == null)
            {
                if (itemExplainTipsUILogic != null)
                {
                    FB_StarSoulUnitBase starSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nCItem.GetCommonItemTab.UseParamSec);
                    if (starSoulInfo == null || m_SelectItem.GetCommonItemTab.ClassID != 17)
                    {
                        itemExplainTipsUILogic.HideLine();
                        nHeight = nHeight - 12;
                    }
                    else
                    {
                        List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(starSoulInfo.GetSkillList, starSoulInfo.SkillListLength));
                        if (delVal.Count <= 0)
                        {
                            itemExplainTipsUILogic.HideLine();
                            nHeight = nHeight - 12 - 10;
                        }
                        Utils.RejectDefaultRecycleList(delVal);
                    }
                }
            }
            else if (bShowGetPath)
            {
                List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(getPathInfo.GetGetPathInfoIDList, getPathInfo.GetPathInfoIDListLength));

                if (delVal.Count > 0 || getPathInfo.NoPathID != -1)
                {
                    InitGettingPath(getPathInfo, m_SelectItem);
                }
                Utils.RejectDefaultRecycleList(delVal);
            }
            else
            {
                if (itemExplainTipsUILogic != null)
                {
                    FB_StarSoulUnitBase starSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nCItem.GetCommonItemTab.UseParamSec);
                    if (starSoulInfo == null || m_SelectItem.GetCommonItemTab.ClassID != 17)
                    {
                        itemExplainTipsUILogic.HideLine();
                        nHeight = nHeight - 12;
                    }
                    else
                    {
                        List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(starSoulInfo.GetSkillList, starSoulInfo.SkillListLength));
                        if (delVal.Count <= 0)
                        {
                            itemExplainTipsUILogic.HideLine();
                            nHeight = nHeight - 12 - 10;
                        }
                        Utils.RejectDefaultRecycleList(delVal);
                    }
                }
            }
        }

        InitSkillList(m_SelectItem);
        InitGuildScore(m_SelectItem);
        // Same button filter as the other overloads, written as one expression.
        bNeedBtn = CommonItemCanShowBtnList(m_SelectItem) && bNeedBtn ? true : false;
        if (bNeedBtn)
        {
            InitBtnList(m_SelectItem);
        }
        else
        {
            m_BtnListRoot.SetActive(false);
        }
        ChangePos(pos, isRight, bNeedBtn);
    }
  

    /// <summary>
    /// Fills the header shared by every overload. The rune and JuHun roots are hidden first so only
    /// the block matching this item's class is switched back on below. Name and type are read from
    /// m_SelectItem while the icon uses nCItem, so callers set m_SelectItem before calling this.
    /// </summary>
    void InitBase(Games.Item.CItem nCItem, FB_CommonItem vCommonItem)
    {
        m_RuneRoot.SetActive(false);
        m_JuHunRoot.SetActive(false);
        m_ItemCtrl.ChangeItem(nCItem, m_BitNum);
       
        m_NameLab.text = m_SelectItem.GetName();
        // Name colour comes from the item's quality through two Utils lookups: quality to colour
        // string, then string to Color.
        string color = Utils.GetItemNameColor(m_SelectItem.GetCommonItemTab.Quality);
        m_NameLab.color = Utils.GetColorByString(color);

        m_TypeLab.text = m_SelectItem.GetCommonItemTab.TipsType;
        m_QualitySpr.spriteName = m_SelectItem.GetTipQualityBg();

        IsShowSpecialBgByQuality(vCommonItem);
        SetQualityEffect(vCommonItem);

        // The level row is filled only when the level label slot is assigned. Captions and values
        // depend on class.
        if (m_LevelLab != null)
        {
            if (vCommonItem.ClassID == 16)
            {
                m_RuneRoot.SetActive(true);
                m_LevelDescLab.text = StrDictionary.GetClientDictionaryString(2010005);
                m_TypeDescLab.text = StrDictionary.GetClientDictionaryString(2010008);
                int runeLevel = 1;
                // Rune level: the bag is searched by GUID first, then the equipped rune list. A
                // rune found in neither shows level 1, and a negative stored level shows as 0.
                SMDRuneDataUnit runeData = GameManager.gameManager.PlayerDataPool.RuneData.GetRuneUnitInBagByGuid(m_SelectItem.ItemGuid);
                if (runeData == null)
                {
                    runeData = GameManager.gameManager.PlayerDataPool.RuneData.GetRuneUnitInEquipedRuneList(m_SelectItem.ItemGuid);
                    if (runeData == null)
                    {
                        runeLevel = 1;
                    }
                    else
                    {
                        runeLevel = runeData.Level;
                    }
                }
                else
                {
                    runeLevel = runeData.Level;
                }

                m_LevelLab.color = Utils.GetColorByString("d8e4e5");
                if (runeLevel < 0)
                {
                    runeLevel = 0;
                }
                m_LevelLab.text = runeLevel.ToString();
            }
            else if (vCommonItem.ClassID == 19)
            {
                m_JuHunRoot.SetActive(true);
                m_LevelDescLab.text = StrDictionary.GetClientDictionaryString(2010005);
                m_TypeDescLab.text = StrDictionary.GetClientDictionaryString(2003168);
                int juHunLevel = 1;
                JuHunData data = GameManager.gameManager.PlayerDataPool.JuHunData;
                // JuHun level follows the same order and defaults as runes: bag first, then
                // equipped, then 1, with negatives shown as 0.
                var juHunData = data.GetJuHunInBagByGuid(m_SelectItem.ItemGuid);
                if (juHunData == null)
                {
                    juHunData = data.GetEquipedJuHunByGuid(m_SelectItem.ItemGuid);
                    if (juHunData == null)
                    {
                        juHunLevel = 1;
                    }
                    else
                    {
                        juHunLevel = juHunData.Level;
                    }
                }
                else
                {
                    juHunLevel = juHunData.Level;
                }

                m_LevelLab.color = Utils.GetColorByString("d8e4e5");
                if (juHunLevel < 0)
                {
                    juHunLevel = 0;
                }
                m_LevelLab.text = juHunLevel.ToString();
            }
            else
            {
                m_LevelDescLab.text = StrDictionary.GetClientDictionaryString(2010006);
                m_TypeDescLab.text = StrDictionary.GetClientDictionaryString(2010009);
                int plyLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
                // A requirement of 1 or less shows a fixed dictionary string instead of a number.
                // Above that, the requirement is shown with Utils.Ji in one colour if the player's
                // level meets it and another if not. For example, requirement 30 with the player
                // at 25 takes the second colour.
                if (vCommonItem.MinLevelRequire <= 1)
                {
                    m_LevelLab.color = Utils.GetColorByString("5FFFB9");
                    m_LevelLab.text = StrDictionary.GetClientDictionaryString(2010004);
                }
                else
                {
                    if (plyLevel >= vCommonItem.MinLevelRequire)
                    {
                        m_LevelLab.color = Utils.GetColorByString("5FFFB9");
                        m_LevelLab.text = Utils.GetLvlString(vCommonItem.MinLevelRequire, true) + Utils.Ji;
                    }
                    else
                    {
                        m_LevelLab.color = Utils.GetColorByString("FF5D6B");
                        m_LevelLab.text = Utils.GetLvlString(vCommonItem.MinLevelRequire, true) + Utils.Ji;
                    }
                }
            }
        }

        // A positive ExistTime with a GUID of 0 or more shows a live remaining-time text via
        // CheckTimeLab. A negative ExistTime other than -1 only switches the label on, and its
        // text then comes from InitItemExplain, which calls InitCostMoneyAndTime under the same
        // condition. -1, 0, or a positive time on an item with a negative GUID hide the label.
        if (vCommonItem.ExistTime > 0 && nCItem.ItemGuid >= 0)
        {
            if (!m_TimeLabel.gameObject.activeSelf)
            {
                m_TimeLabel.gameObject.SetActive(true);
            }
            CheckTimeLab(nCItem);
        }
        else if (vCommonItem.ExistTime != -1 && vCommonItem.ExistTime < 0)
        {
            if (!m_TimeLabel.gameObject.activeSelf)
            {
                m_TimeLabel.gameObject.SetActive(true);
            }
        }
        else
        {
            if (m_TimeLabel.gameObject.activeSelf)
            {
                m_TimeLabel.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows at most one quality effect under the quality sprite. All of the sprite's children are
    /// hidden first, so a reused tip never keeps an earlier item's effect, and qualities below 4 or
    /// above 9 end with nothing visible. Qualities 4, 5, 6, 7, 8 and 9 map to Cheng, Hong, Jin,
    /// Pink, CaiLow and CaiHigh.
    /// </summary>
    void SetQualityEffect(FB_CommonItem vCommonItem)
    {
        if (vCommonItem == null || m_QualitySpr == null)
            return;
        
        for (int i = 0; i < m_QualitySprTr.childCount; i++)
        {
            m_QualitySprTr.GetChild(i).gameObject.SetActive(false);
        }

        int quality = vCommonItem.Quality;
        if (quality < 4)
            return;

        Transform trans = null;

        if (quality == 4)
        {
            // Transform.Find with a plain name matches only direct children, which is where
            // NGUITools.AddChild puts the instance. Each effect is therefore created once and
            // reactivated on later calls.
            trans = m_QualitySprTr.Find(m_QualityEffect_Cheng_Name);
            if (trans != null)
            {
                trans.gameObject.SetActive(true);
                return;
            }
            trans = NGUITools.AddChild(m_QualitySpr.gameObject, m_QualityEffect_Cheng).transform;
            // Renaming the new instance to the stored name is what lets the Find above reuse it
            // next time. Without it, every call would instantiate another copy.
            trans.name = m_QualityEffect_Cheng_Name;
            trans.gameObject.SetActive(true);
        }
        else if (quality == 5)
        {
            trans = m_QualitySprTr.Find(m_QualityEffect_Hong_Name);
            if (trans != null)
            {
                trans.gameObject.SetActive(true);
                return;
            }
            trans = NGUITools.AddChild(m_QualitySpr.gameObject, m_QualityEffect_Hong).transform;
            trans.name = m_QualityEffect_Hong_Name;
            trans.gameObject.SetActive(true);
        }
        else if (quality == 6)
        {
            trans = m_QualitySprTr.Find(m_QualityEffect_Jin_Name);
            if (trans != null)
            {
                trans.gameObject.SetActive(true);
                return;
            }
            trans = NGUITools.AddChild(m_QualitySpr.gameObject, m_QualityEffect_Jin).transform;
            trans.name = m_QualityEffect_Jin_Name;
            trans.gameObject.SetActive(true);
        }
        else if (quality == 7)
        {
            trans = m_QualitySprTr.Find(m_QualityEffect_Pink_Name);
            if (trans != null)
            {
                trans.gameObject.SetActive(true);
                return;
            }
            trans = NGUITools.AddChild(m_QualitySpr.gameObject, m_QualityEffect_Pink).transform;
            trans.name = m_QualityEffect_Pink_Name;
            trans.gameObject.SetActive(true);
        }
        else if (quality == 8)
        {
            trans = m_QualitySprTr.Find(m_QualityEffect_CaiLow_Name);
            if (trans != null)
            {
                trans.gameObject.SetActive(true);
                return;
            }
            trans = NGUITools.AddChild(m_QualitySpr.gameObject, m_QualityEffect_CaiLow).transform;
            trans.name = m_QualityEffect_CaiLow_Name;
            trans.gameObject.SetActive(true);
        }
        else if (quality == 9)
        {
            trans = m_QualitySprTr.Find(m_QualityEffect_CaiHigh_Name);
            if (trans != null)
            {
                trans.gameObject.SetActive(true);
                return;
            }
            trans = NGUITools.AddChild(m_QualitySpr.gameObject, m_QualityEffect_CaiHigh).transform;
            trans.name = m_QualityEffect_CaiHigh_Name;
            trans.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Quality 5 and above shows the extra background, with a sprite name built from the quality;
    /// quality 7, for example, selects "tip_qualityNew_7". Lower qualities hide it, and the
    /// activeSelf checks avoid redundant SetActive calls.
    /// </summary>
    void IsShowSpecialBgByQuality(FB_CommonItem vCommonItem)
    {
        if (vCommonItem == null || m_SpecialBgNew == null)
            return;

        if (vCommonItem.Quality >= 5)
        {
            if (!m_SpecialBgNew.gameObject.activeSelf)
            {
                m_SpecialBgNew.gameObject.SetActive(true);
            }
            UIManager.SetSprite(m_SpecialBgNew, "tip_qualityNew_" + vCommonItem.Quality);
        }
        else
        {
            if (m_SpecialBgNew.gameObject.activeSelf)
            {
                m_SpecialBgNew.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Builds the explanation block and returns its logic. It returns null when either slot is
    /// missing, which is why callers check before HideLine. The rune root's children are hidden
    /// first so a tip reused after a rune item does not show both blocks. A seasonId of -1 means no
    /// season data.
    /// </summary>
    ItemExplainTipsUILogic InitItemExplain(FB_CommonItem vCommonItem, int seasonId = -1)
    {
        ItemExplainTipsUILogic itemExplainTipsUILogic = null;
        if (m_ItemExplainRoot != null && m_ItemExplain != null)
        {
            if (m_RuneRoot != null) {
                for (int i = 0; i < m_RuneRootTr.childCount; i++) {
                    m_RuneRootTr.GetChild(i).gameObject.SetActive(false);
                }
            }
            NGUITools.HideChildren(m_ItemExplainRoot, itemRoot02, 0);
            GameObject explainNode = NGUITools.GetChild(m_ItemExplainRoot, itemRoot02, m_ItemExplain);
            itemExplainTipsUILogic = CheckAndAddComp<ItemExplainTipsUILogic>(explainNode);
            itemExplainTipsUILogic.Init(vCommonItem);
            // Same ExistTime condition that InitBase uses to turn m_TimeLabel on, so the label
            // shown there gets its text here.
            if (vCommonItem.ExistTime != -1 && vCommonItem.ExistTime < 0)
            {
                itemExplainTipsUILogic.InitCostMoneyAndTime(vCommonItem, m_TimeLabel, m_SelectItem);
            }            
            if (seasonId != -1)
            {
                itemExplainTipsUILogic.InitSeasonData(seasonId);
            }

            // The block's own reported height is added after all of its content is set, so it
            // includes any season or time rows.
            nHeight += itemExplainTipsUILogic.m_Height;
        }
        return itemExplainTipsUILogic;
    }

    /// <summary>
    /// Adds 12 units of spacing, places the section at the cursor, then adds the section's reported
    /// Height. For example, an explanation of 60 gives nHeight 258, the spacing makes it 270, and
    /// the section sits at y = -175 - 72 = -247.
    /// </summary>
    void InitGettingPath(FB_GetPathInfo vData, Games.Item.CItem item)
    {
        if (m_GettingPathRoot != null && m_GettingPath != null)
        {
            GameObject gettingNode = NGUITools.GetChild(m_GettingPathRoot, itemRoot01, m_GettingPath);
            GettingPathTipsUILogic gettTipsUILogic = CheckAndAddComp<GettingPathTipsUILogic>(gettingNode);

           
            
            nHeight = nHeight + 2 + 10;
                
            // Init runs before Height is read, so the height reflects this item's path entries.
            gettTipsUILogic.Init(vData, item);
            m_GettingPathRoot.transform.localPosition = new Vector3(0, -175 - (nHeight - 198), 0);
            nHeight += gettTipsUILogic.Height;
        }
    }

    /// <summary>
    /// Adds a skill list for three classes: ClassID 17 uses star-soul skills from its unit row, 25
    /// uses a war-pet pair of passive skill and fixed talent, and 28 uses the first passive skill
    /// of a HuanJing skill row. Any other class, or a missing row, hides the list and leaves
    /// nHeight unchanged.
    /// </summary>
    void InitSkillList(Games.Item.CItem vItem)
    {
        if (m_SkillListRoot == null || m_SkillListPrefab == null)
        {
            return;
        }

        if (vItem.GetCommonItemTab.ClassID == 17)
        {
            FB_StarSoulUnitBase starSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(vItem.GetCommonItemTab.UseParamSec);
            if (starSoulInfo == null)
            {
                m_SkillListPrefab.SetActive(false);
                return;
            }
            List<int> delVal = Utils.RejectDefaultOnList(FBTools.GetListInt(starSoulInfo.GetSkillList, starSoulInfo.SkillListLength));
            if (delVal.Count > 0)
            {
                m_SkillListPrefab.SetActive(true);
                SkillListTipsUILogic skillTipsUILogic = CheckAndAddComp<SkillListTipsUILogic>(m_SkillListPrefab);
                if (vItem.GetCommonItemTab.ClassID == 17) {
                    skillTipsUILogic.Init(delVal);
                }
                // Adds 19 units of spacing, places the list at the cursor, then adds the list's
                // own height.
                nHeight = nHeight + 10 + 9;
                m_SkillListRoot.transform.localPosition = new Vector3(0, -175 - (nHeight - 198), 0);
                nHeight += skillTipsUILogic.SkillListHeight;

                if (m_StarSoulControl != null)
                {
                    // Recentres the control between y -164 and the bottom. With nHeight 300 it
                    // sits at -(164 + 136 / 2) = -232 with height 300 - 186 = 114; integer
                    // division drops a half unit when nHeight - 164 is odd.
                    m_StarSoulControl.transform.localPosition = new Vector3(0, -(164 + (nHeight-164)/2), 0);
                    m_StarSoulControl.height = nHeight - 2 - 164 - 20;
                }
                
            }
            else
            {
                m_SkillListPrefab.SetActive(false);
            }

            Utils.RejectDefaultRecycleList(delVal);
        }
        else if (vItem.GetCommonItemTab.ClassID == 25)
        {
            FB_WarPetBase warPetInfo = FB_WarPetBaseProvider.Instance.GetDataById(vItem.GetCommonItemTab.UseParamSec);
            if (warPetInfo == null)
            {
                m_SkillListPrefab.SetActive(false);
                return;
            }
            // The war-pet list always holds exactly two IDs, passive skill then fixed talent, in
            // the order InitWarPetSkill receives them.
            List<int> delVal = new List<int>();
            delVal.Add(warPetInfo.PassiveSkilId);
            delVal.Add(warPetInfo.FixedTalent);

            if (delVal.Count > 0)
            {
                m_SkillListPrefab.SetActive(true);
                SkillListTipsUILogic skillTipsUILogic = CheckAndAddComp<SkillListTipsUILogic>(m_SkillListPrefab);
                skillTipsUILogic.InitWarPetSkill(delVal);
                nHeight = nHeight + 10 + 9;
                m_SkillListRoot.transform.localPosition = new Vector3(0, -175 - (nHeight - 198), 0);
                nHeight += skillTipsUILogic.SkillListHeight;

                if (m_StarSoulControl != null)
                {
                    m_StarSoulControl.transform.localPosition = new Vector3(0, -(164 + (nHeight - 164) / 2), 0);
                    m_StarSoulControl.height = nHeight - 2 - 164 - 20;
                }
            }

        }
        else if (vItem.GetCommonItemTab.ClassID == 28)
        {
            FB_HuanJingBase huanjingUnitBaseInfo = FB_HuanJingBaseProvider.Instance.GetDataById(vItem.GetCommonItemTab.UseParamSec);
            if (huanjingUnitBaseInfo == null)
            {
                m_SkillListPrefab.SetActive(false);
                return;
            }
            int huanjingUnitId = vItem.GetCommonItemTab.UseParamSec;
            // The skill level comes from ShenWangDianData, and a level of 0 is raised to 1 before
            // the skill lookup.
            int skillLv = GameManager.Instance.PlayerDataPool.ShenWangDianData.GetGroupHeroBaseSkillLevel(huanjingUnitId);
            if (skillLv == 0) {
                skillLv = 1;
            }
            // The skill row ID packs unit and level as unit * 100 + level, so unit 35 at level 3
            // gives 3503. The packing stays distinct while level is below 100.
            FB_HuanJingSkill huanjingSkillInfo = FB_HuanJingSkillProvider.Instance.GetDataById(huanjingUnitId* 100 + skillLv);
            if (huanjingSkillInfo == null)
            {
                m_SkillListPrefab.SetActive(false);
                return;
            }
            // Only the first passive skill ID is used, and it must be positive for the list to
            // appear.
            int passiveskillId = huanjingSkillInfo.GetPassiveSkillIdList(0);
            if (passiveskillId > 0)
            {
                m_SkillListPrefab.SetActive(true);
                SkillListTipsUILogic skillTipsUILogic = CheckAndAddComp<SkillListTipsUILogic>(m_SkillListPrefab);
                if (vItem.GetCommonItemTab.ClassID == 28) {
                    skillTipsUILogic.InitShenWangDianFetterSkill(huanjingSkillInfo.GetPassiveSkillIdList(0));
                }
                nHeight = nHeight + 10 + 9;
                m_SkillListRoot.transform.localPosition = new Vector3(0, -175 - (nHeight - 198), 0);
                nHeight += skillTipsUILogic.SkillListHeight;
                if (m_StarSoulControl != null)
                {
                    m_StarSoulControl.transform.localPosition = new Vector3(0, -(164 + (nHeight - 164) / 2), 0);
                    m_StarSoulControl.height = nHeight - 2 - 164 - 20;
                }
            }
            else
            {
                m_SkillListPrefab.SetActive(false);
            }
        }
        else
        {
            m_SkillListPrefab.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the guild warehouse score row only while UI 226 is open. It is placed at the current
    /// cursor and adds a fixed 50 to nHeight.
    /// </summary>
    void InitGuildScore(Games.Item.CItem vItem)
    {
        if (m_GuildWarehouseRoot == null || m_GuildWarehouseScoreLab == null)
            return;

        if (vItem.GetCommonItemTab == null)
        {
            m_GuildWarehouseRoot.SetActive(false);
        }

        if (UIManager.GetUIByUIInfo(226))
        {
            m_GuildWarehouseRoot.SetActive(true);

            // The prefix is an NGUI colour tag. One value is used when GuildWarehouseMoney is at
            // least the item's UseParam, another otherwise, and a third whenever
            // GuildWarehousePanel.guildBagMark is set, overriding both.
            string scoreColorStr = "[FF5D6B]";
            if (GameManager.gameManager.PlayerDataPool.GuildWarehouseMoney >= vItem.GetCommonItemTab.UseParam)
            {
                scoreColorStr = "[5FFFB9]";
            }
            if (GuildWarehousePanel.guildBagMark)
            {
                scoreColorStr = "[FBFFFF]";
            }
            m_GuildWarehouseScoreLab.text = scoreColorStr + vItem.GetCommonItemTab.UseParam.ToString();

            m_GuildWarehouseRoot.transform.localPosition = new Vector3(0, -175 - (nHeight - 198), 0);
            nHeight += 50;
        }
        else
        {
            m_GuildWarehouseRoot.SetActive(false);
        }
    }

    /// <summary>
    /// Rune counterpart of InitItemExplain. It hides the explanation root's children, fills the
    /// rune node under itemRoot03 and adds a fixed 110 to nHeight. It returns null when the rune
    /// slots are missing, and callers check for that before HideLine.
    /// </summary>
    TipsRuneUILogic InitRuneRoot(Games.Item.CItem nItem)
    {
        if (m_RunePrefab != null && m_RuneRoot != null)
        {
            if (m_ItemExplainRoot != null) {
                for (int i = 0; i < m_ItemExplainRootTr.childCount; i++) {
                    m_ItemExplainRootTr.GetChild(i).gameObject.SetActive(false);
                }
            }
            NGUITools.HideChildren(m_RuneRoot, itemRoot03, 0);
            GameObject runeNode = NGUITools.GetChild(m_RuneRoot, itemRoot03, m_RunePrefab);
            TipsRuneUILogic tipsRuneUILogic = CheckAndAddComp<TipsRuneUILogic>(runeNode);
            tipsRuneUILogic.Init(nItem);
            nHeight += 110;
            return tipsRuneUILogic;
        }
        return null;
    }

    /// <summary>
    /// Like InitRuneRoot, except the JuHun logic reports its own height through the out parameter,
    /// which is added to nHeight.
    /// </summary>
    TipsJuHunUILogic InitJuHunRoot(Games.Item.CItem nItem) {
        if (m_JuHunPrefab != null && m_JuHunRoot != null) {
            if (m_ItemExplainRoot != null) {
                for (int i = 0; i < m_ItemExplainRootTr.childCount; i++) {
                    m_ItemExplainRootTr.GetChild(i).gameObject.SetActive(false);
                }
            }
            NGUITools.HideChildren(m_JuHunRoot, itemRoot05, 0);
            GameObject juHunNode = NGUITools.GetChild(m_JuHunRoot, itemRoot05, m_JuHunPrefab);
            TipsJuHunUILogic tipsJuHunUILogic = CheckAndAddComp<TipsJuHunUILogic>(juHunNode);
            int extraHeight = 0;
            tipsJuHunUILogic.Init(nItem, out extraHeight);
            nHeight += extraHeight;
            return tipsJuHunUILogic;
        }
        return null;
    }

    /// <summary>
    /// Switches the button root on and fills one button-list node. Season equipment buttons are
    /// used when seasonId is not -1 and vZhanJia is set. Otherwise TipItemBtnListType picks the
    /// set: 0 gives equipment buttons when the item has an equip-attribute row and plain item
    /// buttons otherwise, both with the warehouse options, 1 gives rune buttons and 2 JuHun
    /// buttons. Other values get no Init call here.
    /// </summary>
    void InitBtnList(Games.Item.CItem vCItem, bool bWarehouse = false, List<WarehouseBtnType> warehouseList = null, int seasonId = -1, SMDShenWangEquip vZhanJia = null)
    {
        if (m_BtnListRoot != null)
        {
            m_BtnListRoot.SetActive(true);
            NGUITools.HideChildren(m_BtnListRoot, itemRoot04, 0);
            GameObject btnListNode = NGUITools.GetChild(m_BtnListRoot, itemRoot04, m_BtnList);
            TipsBtnListUILogic btnListUILogic = CheckAndAddComp<TipsBtnListUILogic>(btnListNode);
            if (seasonId != -1 && vZhanJia != null)
            {
                btnListUILogic.InitZhanJiaBtn(seasonId, vZhanJia);
            }
            else
            {
                if (vCItem.GetCommonItemTab.TipItemBtnListType == 0)
                {
                    if (vCItem.GetEquipAttrTab != null)
                    {
                        btnListUILogic.InitEquip(vCItem, bWarehouse, warehouseList);
                    }
                    else {
                        btnListUILogic.InitItem(vCItem, bWarehouse, warehouseList);
                    }               
                }
                else if (vCItem.GetCommonItemTab.TipItemBtnListType == 1)
                {
                    btnListUILogic.InitRuneItem(vCItem);

                }else if (vCItem.GetCommonItemTab.TipItemBtnListType == 2) {
                    btnListUILogic.InitJuHunItem(vCItem);

                }
            }
                
        }
    }

    /// <summary>
    /// Writes the remaining lifetime of a timed item. ActiveTime and server time are multiplied by
    /// 10,000, the number of DateTime ticks per millisecond, so both are handled as millisecond
    /// values. An ActiveTime of -1 is treated as 7,200,000 ms, two hours, after the current server
    /// time.
    /// </summary>
    void CheckTimeLab(Games.Item.CItem nCommonItem)
    {
        long exitTime = nCommonItem.ActiveTime;

        long curServerTime = ServerTimeHelper.CurServerTime;
        if (exitTime == -1)
        {
            exitTime = (curServerTime + 7200000L) * 10000L;      
        }
        else
        {
            exitTime *= 10000L;
        }

        DateTime newDateTime = new DateTime(exitTime);
        DateTime nowServerTime = new DateTime(curServerTime * 10000L);
        // Only a strictly positive remainder counts as live. A remainder of zero or less takes the
        // branch at the end.
        if (exitTime - curServerTime * 10000L > 0)
        {
            m_TimeLabel.color = Utils.GetColorByString("d8e4e5");
        
            TimeSpan newTs = new TimeSpan(newDateTime.Ticks);
            TimeSpan nowServerTs = new TimeSpan(nowServerTime.Ticks);
            // Only the largest non-zero unit is shown. For example, 1 day 5 hours shows the day
            // count, 90 minutes shows 1 with the hours suffix, and 45 seconds shows 1 with the
            // suffix used for minutes.
            TimeSpan ts = newTs.Subtract(nowServerTs).Duration();

            if (ts.Days > 0)
            {
                m_TimeLabel.text =ts.Days + StrDictionary.GetClientDictionaryString(1662160);
            }
            else
            {
                if (ts.Hours > 0)
                {
                    m_TimeLabel.text =ts.Hours + StrDictionary.GetClientDictionaryString(1662161);
                }
                else
                {
                    if (ts.Minutes > 0)
                    {
                        m_TimeLabel.text = ts.Minutes + StrDictionary.GetClientDictionaryString(1662162);
                    }
                    else
                    {
                        if (ts.Seconds > 0)
                        {
                            // Any remainder under a minute is written as 1 with the minutes suffix
                            // rather than as seconds.
                            m_TimeLabel.text = 1 + StrDictionary.GetClientDictionaryString(1662162);
                        }
                    }
                    
                }
            }
            
        }
        else
        {
            // At or past the end time, the label shows a fixed dictionary string in the second
            // colour and the icon is greyed through m_ItemCtrl.SetGray.
            m_TimeLabel.color = Utils.GetColorByString("FF5D6B");
            m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1662163);
            m_ItemCtrl.SetGray();
        }
    }

    /// <summary>
    /// Closes the tip when a press lands outside it. In the editor and on standalone builds it
    /// reacts to the left mouse button going down, elsewhere to touches. A ray from
    /// UICamera.mainCamera through the point collects every hit, and hitting the tip background,
    /// any collider named TipsBtnItem or one tagged Guide keeps the tip open.
    /// </summary>
    private void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool bClose = true;
                Vector3 v = Input.mousePosition;
                Ray ray = UICamera.mainCamera.ScreenPointToRay(v);
                RaycastHit[] hits = Physics.RaycastAll(ray);
                foreach (RaycastHit hit in hits)
                {
                    if (hit.collider.gameObject == m_BG.gameObject || hit.collider.transform.name == "TipsBtnItem" || hit.collider.CompareTag("Guide"))
                    {
                        bClose = false;
                        break;
                    }
                }
                if (bClose)
                {
                    OnCloseBtnClick();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool bClose = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch _touch = Input.GetTouch(i);
                    // Any touch that is moving, ended or stationary vetoes closing for this frame,
                    // so only touches in Began or Canceled phase are raycast. A press that starts
                    // on the tip and drags off it therefore never closes it.
                    if (_touch.phase == TouchPhase.Moved || _touch.phase == TouchPhase.Ended || _touch.phase == TouchPhase.Stationary) 
                    {
                        bClose = false;
                        break;
                    }
                    Ray ray = UICamera.mainCamera.ScreenPointToRay(_touch.position);
                    RaycastHit[] hits = Physics.RaycastAll(ray);
                    foreach (RaycastHit hit in hits)
                    {
                        if (hit.collider.gameObject == m_BG.gameObject || hit.collider.transform.name == "TipsBtnItem" || hit.collider.CompareTag("Guide"))
                        {
                            bClose = false;
                            break;
                        }
                    }
                    // One touch on the tip is enough to keep it open, so the remaining touches are
                    // skipped.
                    if (!bClose) break;
                }
                if (bClose)
                {
                    OnCloseBtnClick();
                }
            }
        }
    }

    /// <summary>
    /// Decides whether any action button could apply. Rune (16) and JuHun (19) classes always
    /// qualify. Otherwise the first passing test returns true: a button-logic row whose Id is not
    /// 2, class 6 with the OPEN_SIGN_MOUNT function bit set, batch use, auction, sell price above
    /// 0, a stack of more than 1, or throwable. An item that fails every test gets no button list.
    /// </summary>
    bool CommonItemCanShowBtnList(Games.Item.CItem vCItem)
    {
        if (vCItem.GetCommonItemTab.ClassID == 16)
        {
            return true;
        }
        else if (vCItem.GetCommonItemTab.ClassID == 19)
        {
            return true;
        }
        FB_ItemButtonLogic buttonLogic = FB_ItemButtonLogicProvider.Instance.GetDataById(vCItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogic != null && buttonLogic.Id != 2)
        {
            return true;
        }
        if (vCItem.GetCommonItemTab.ClassID == 6 && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenBitMapType.OPEN_SIGN_MOUNT))
        {
            return true;
        }
        if (vCItem.GetCommonItemTab.IsCanBatchUse)
        {
            return true;
        }
        if (vCItem.IsCanAuction())
        {
            return true;
        }
        if (vCItem.GetCommonItemTab.SellPrice > 0)
        {
            return true;
        }
        if (vCItem.ItemCount > 1)
        {
            return true;
        }
        if (vCItem.GetCommonItemTab.CanThrow)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clears the owning cell's selection, then closes UIs 470 and 485. While UI 309 is open, the
    /// close is deferred 0.1 s through a coroutine instead of happening in this frame.
    /// </summary>
    void OnCloseBtnClick()
    {
        if (closeSelectItem != null)
        {
            closeSelectItem.SetSelect(false);
        }
        
        
         
         if (UIManager.GetUIByUIInfo(309))
         {
             AddAndProcessCoroutine(WaitCloseTipUI());
         }
         else
         {
            UIManager.CloseUI(470);
            UIManager.CloseUI(485);
         }
    }

    /// <summary>
    /// Deferred close started by OnCloseBtnClick. WaitForSeconds runs on scaled time, so the delay
    /// stretches when Time.timeScale is below 1 and never ends while it is 0.
    /// </summary>
    IEnumerator WaitCloseTipUI()
    {
        yield return new WaitForSeconds(0.1f);
        UIManager.CloseUI(470);
        UIManager.CloseUI(485);
    }

    /// <summary>
    /// Shows the side preview for item nId and returns true only when a model or title was actually
    /// shown. It returns false with the preview hidden while any listed UI is open (two of them
    /// only together with a PlayerDataPool flag) or when the preview table has no row. Otherwise it
    /// hides every preview part and picks by type; a missing model or title row falls through to
    /// false with m_ShowModel still active but its parts hidden.
    /// </summary>
    bool TipsPreview(int nId)
    {    
        if (UIManager.GetUIByUIInfo(171))
        {
            m_ShowModel.SetActive(false);
             return false;
        }

        if (UIManager.GetUIByUIInfo(48))
        {
            m_ShowModel.SetActive(false);
             return false;
        }

        if (UIManager.GetUIByUIInfo(92))
        {
            m_ShowModel.SetActive(false);
             return false;
        }

        if (UIManager.GetUIByUIInfo(86))
        {
            m_ShowModel.SetActive(false);
             return false;
        }

        if (UIManager.GetUIByUIInfo(319))
        {
            m_ShowModel.SetActive(false);
             return false;
        }
        if (UIManager.GetUIByUIInfo(852))
        {
            m_ShowModel.SetActive(false);
            return false;
        }
        if (UIManager.GetUIByUIInfo(492))
        {
            m_ShowModel.SetActive(false);
            return false;
        }
        if (UIManager.GetUIByUIInfo(500))
        {
            m_ShowModel.SetActive(false);
            return false;
        }
        if (UIManager.GetUIByUIInfo(587))
        {
            m_ShowModel.SetActive(false);
            return false;
        }
        if (UIManager.GetUIByUIInfo(286) && GameManager.gameManager.PlayerDataPool.IsInDailySignPanel)
        {
            m_ShowModel.SetActive(false);
            return false;
        }
        if (UIManager.GetUIByUIInfo(309) && GameManager.gameManager.PlayerDataPool.IsRechargeGiftPanel)
        {
            m_ShowModel.SetActive(false);
            return false;
        }
        if (UIManager.GetUIByUIInfo(332))
        {
            m_ShowModel.SetActive(false);
            return false;
        }
        FB_TipsPreview tiArrtInfo = FB_TipsPreviewProvider.Instance.GetDataById(nId);
        if (tiArrtInfo == null)
        {
            m_ShowModel.SetActive(false);
             return false;
        }
        // All preview parts are hidden before the switch, so only the one a case turns on is
        // visible afterwards.
        m_ShowModel.SetActive(true);
        m_UIModel.gameObject.SetActive(false);
        m_ShowTitle.SetActive(false);
        m_HairModel.SetActive(false);
        // m_Type is recorded before the model lookups, so it keeps this row's type even when no
        // model is shown.
        m_Type = (TipsPreviewType)tiArrtInfo.Type;

        int charModelId = 0;
        int uiModelId = 0;
        switch ((TipsPreviewType)tiArrtInfo.Type)
        {
            case TipsPreviewType.Pet:
            case TipsPreviewType.StarSoul:
            case TipsPreviewType.Wing:
                {
                    // Pet, star soul and wing share one path: the tween is stopped at the origin
                    // and the model comes from the row's UIModelId.
                    if (m_UIModelTweenPos != null)
                    {
                        m_UIModelTweenPos.enabled = false;
                        m_UIModelTweenPos.transform.localPosition = Vector3.zero;
                    }
                   
                    FB_CharModel _ModelInfo = FB_CharModelProvider.Instance.GetDataById(tiArrtInfo.UIModelId);
                    if (_ModelInfo != null)
                    {
                        m_UIModel.gameObject.SetActive(true);
                        m_UIModel.ShowUIModel(_ModelInfo.ResPath, tiArrtInfo.UIModelId,-1, true);
                        return true;
                    }
                    break;
                }
            case TipsPreviewType.FitWeapon:
                {
                    // The tween plays only when the row sets PlayTweenAnim; otherwise it is
                    // stopped and reset. Sex equal to 1 selects CharModelId and UIModelId, and any
                    // other value selects the Woman fields.
                    if (m_UIModelTweenPos != null && tiArrtInfo.Type == (int)TipsPreviewType.FitWeapon && tiArrtInfo.PlayTweenAnim)
                    {
                        m_UIModelTweenPos.enabled = true;
                    }
                    else
                    {
                        m_UIModelTweenPos.enabled = false;
                        m_UIModelTweenPos.transform.localPosition = Vector3.zero;
                    }
                        
                    FB_WeaponModel _WeaponInfo = null;
                    if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
                    {
                        charModelId = tiArrtInfo.CharModelId;
                        uiModelId = tiArrtInfo.UIModelId;
                    }
                    else
                    {
                        charModelId = tiArrtInfo.WomanCharModelId;
                        uiModelId = tiArrtInfo.WomanUIModelId;
                    }
                    FB_CharModel _ModelInfo = FB_CharModelProvider.Instance.GetDataById(uiModelId);
                    _WeaponInfo = FB_WeaponModelProvider.Instance.GetDataById(charModelId);
                    if (_ModelInfo != null && _WeaponInfo != null)
                    {
                        m_UIModel.gameObject.SetActive(true);
                        // The model is loaded from the weapon row's first resource path under
                        // Prefab/Model/Weapon/. The char-model row must exist, but only its ID is
                        // passed on.
                        string path = "Prefab/Model/Weapon/" + _WeaponInfo.GetResPathList(0);
                        m_UIModel.ShowUIModel(path, uiModelId,-1, true);
                        return true;
                    }
                    break;
                }
            case TipsPreviewType.Title:
                {
                    if (m_TitleTweenPos != null && tiArrtInfo.Type == (int)TipsPreviewType.Title && tiArrtInfo.PlayTweenAnim)
                    {
                        m_TitleTweenPos.enabled = true;
                    }
                    else
                    {
                        m_TitleTweenPos.enabled = false;
                        m_TitleTweenPos.transform.localPosition = Vector3.zero;
                    }
                    // The title row is looked up by the preview row's own Id, and the title name
                    // label stays hidden in this preview.
                    FB_TitleBase titleInfo = FB_TitleBaseProvider.Instance.GetDataById(tiArrtInfo.Id);
                    if (titleInfo != null)
                    {
                        m_ShowTitle.SetActive(true);
                        m_TitleNameLabel.gameObject.SetActive(false);
                        // Titles with an effect play it through the sprite animation, using the
                        // effect name as frame prefix, and hide the static sprite. Titles without
                        // one show the icon sprite at pixel-perfect size.
                        if (!String.IsNullOrEmpty(titleInfo.EffectName))
                        {
                            if (m_CurTitleEffectName != titleInfo.EffectName)
                            {
                                UIManager.SetTitleAtlas(m_effectSprite, titleInfo.AtlasId);
                                m_effectAnimation.namePrefix = titleInfo.EffectName;
                                m_CurTitleEffectName = titleInfo.EffectName;
                            }
                            m_TitleEffectPoint.SetActive(true);
                            m_TitleSprite.gameObject.SetActive(false);
                        }
                        else
                        {
                            m_TitleEffectPoint.SetActive(false);
                            m_TitleSprite.spriteName = titleInfo.Icon;
                            m_TitleSprite.MakePixelPerfect();
                            m_TitleSprite.gameObject.SetActive(true);
                        }
                       
                        
                        return true;
                    }
                    break;
                }
            // Shows a player-style model through ShowMainPlayerUIModel with the model IDs chosen
            // by sex, and keeps the hair object hidden.
            case TipsPreviewType.Fit:
                {
                    if (m_UIModelTweenPos != null)
                    {
                        m_UIModelTweenPos.enabled = false;
                        m_UIModelTweenPos.transform.localPosition = Vector3.zero;
                    }
                   
                    FB_CharModel _ModelInfo = null;
                    if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
                    {
                        _ModelInfo = FB_CharModelProvider.Instance.GetDataById(tiArrtInfo.UIModelId);
                        charModelId = tiArrtInfo.CharModelId;
                        uiModelId = tiArrtInfo.UIModelId;
                    }
                    else
                    {
                        _ModelInfo = FB_CharModelProvider.Instance.GetDataById(tiArrtInfo.WomanUIModelId);
                        charModelId = tiArrtInfo.WomanCharModelId;
                        uiModelId = tiArrtInfo.WomanUIModelId;
                    }
                    if (_ModelInfo != null)
                    {
                        m_UIModel.gameObject.SetActive(true);
                        m_HairModel.SetActive(false);
                        m_UIModel.ShowMainPlayerUIModel(_ModelInfo.ResPath, uiModelId, TipsPreviewType.Fit, charModelId, true);
                        return true;
                    }
                    break;
                }
            // Hair uses the separate hair model object instead of m_UIModel, chosen by sex like
            // Fit, and leaves the tween untouched.
            case TipsPreviewType.Hair:
                {                 
                    FB_CharModel _ModelInfo = null;
                    if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
                    {
                        _ModelInfo = FB_CharModelProvider.Instance.GetDataById(tiArrtInfo.UIModelId);
                        charModelId = tiArrtInfo.CharModelId;
                        uiModelId = tiArrtInfo.UIModelId;
                    }
                    else
                    {
                        _ModelInfo = FB_CharModelProvider.Instance.GetDataById(tiArrtInfo.WomanUIModelId);
                        charModelId = tiArrtInfo.WomanCharModelId;
                        uiModelId = tiArrtInfo.WomanUIModelId;
                    }
                    if (_ModelInfo != null)
                    {
                        m_HairModel.SetActive(true);
                        m_UIModel.gameObject.SetActive(false);
                        m_HairUIModel.ShowMainPlayerUIModel(_ModelInfo.ResPath, uiModelId, TipsPreviewType.Hair, charModelId, true);
                        return true;
                    }
                    break;
                }
            // Same as the pet path, except the tween is not touched and the hair object is
            // explicitly hidden.
            case TipsPreviewType.ShouHu:
            case TipsPreviewType.ShenWangDianHero:
                {
                    FB_CharModel _ModelInfo = FB_CharModelProvider.Instance.GetDataById(tiArrtInfo.UIModelId);
                    if (_ModelInfo != null)
                    {
                        m_HairModel.SetActive(false);
                        m_UIModel.gameObject.SetActive(true);
                        m_UIModel.ShowUIModel(_ModelInfo.ResPath, tiArrtInfo.UIModelId,-1, true);
                        return true;
                    }
                    break;
                }
                
        }
        
        return false;
    }

    /// <summary>
    /// While no model child exists, the lookup is retried each tick; once an Animation is found
    /// under the first child it is cached in WingAnim. Restarting the idle clip whenever it is not
    /// playing keeps the wing moving even if the clip plays only once.
    /// </summary>
    void PlayWingAnim()
    {
        if (WingAnim == null)
        {
            if (m_UIModel.transform.childCount > 0)
            {
                Transform tempTrans = m_UIModel.transform.GetChild(0);
                WingAnim = tempTrans.GetComponentInChildren<Animation>();
            }
        }

        if (WingAnim != null)
        {
            if (!WingAnim.isPlaying)
            {
                WingAnim.Play(WingIdleClipName);
            }
        }
    }

    /// <summary>
    /// Runs the preview, sizes the background, chooses x offsets for the left root (A), button list
    /// (B) and model preview (C), then clamps and applies the panel position. The background takes
    /// nHeight before the preview minimum of 502 is applied, so that minimum only affects the
    /// vertical clamp.
    /// </summary>
    void ChangePos(Vector3 pos, bool isRight, bool bNeedBtn)
    {
        bool isPreview = TipsPreview(m_SelectItem.ItemId);
        m_BG.height = nHeight;
        int A = 0;
        int B = 0;
        int C = 0;
        if (isPreview && nHeight < 502)
        {
            nHeight = 502;
        }
        // When isRight is false the offsets are -357, -84 and -742, and without buttons each moves
        // by +170 to -187, 86 and -572. When isRight is true they are 573, 846 and 188, or 198,
        // 471 and -187 once 375 is removed when there is no preview.
        if (isRight == false)
        {
            A = -357;
            B = -84;
            C = -742;

            if (!bNeedBtn)
            {
                A += 170;
                B += 170;
                C += 170;
            }
        }
        else
        {
            A = 573;
            B = 846;
            C = 188;
            if (!isPreview) {
                A = A -375;
                B = B -375;
                C = C-375;
            }
        }

        // pos.y is raised to at least nHeight - 350. For example, with a preview (nHeight 502) and
        // pos.y 100, the panel moves to y 152.
        if (pos.y < nHeight - 350)
        {
             pos.y = nHeight - 350;
        }
        
        // With a preview, pos.x is clamped away from zero. When isRight is false it is at least
        // 295, or 125 without buttons; when true it is at most -295, or -125 without buttons.
        if (isPreview)
        {
            if (isRight == false)
            {
                if (bNeedBtn)
                {
                    if (pos.x < 295)
                    {
                        pos.x = 295;
                    } 
                }
                else
                {
                    if (pos.x < 125)
                    {
                        pos.x = 125;
                    }
                }
                
            }
            else
            {
                if (bNeedBtn)
                {
                    if (pos.x > -295)
                    {
                        pos.x = -295;
                    }
                }
                else
                {
                    if (pos.x > -125)
                    {
                        pos.x = -125;
                    }
                }
                
            }
        }
       
        // The panel takes the clamped position, while the three child roots change only x and keep
        // their current y.
        m_Panel.transform.localPosition = pos;        
        m_LeftRoot.transform.localPosition = new Vector3(A, m_LeftRoot.transform.localPosition.y, 0);
        m_BtnListRoot.transform.localPosition = new Vector3(B, m_BtnListRoot.transform.localPosition.y, 0);
        m_ShowModel.transform.localPosition = new Vector3(C, m_ShowModel.transform.localPosition.y, 0);
    }
}

/*
 * Runs a panel that walks the player through five groups of chapters, each with three chapters,
 * where each chapter is finished when all of its achievements reach GET status. Awake binds
 * widgets by list index, registers the event handlers and groups the config rows by InheritId. It
 * then asks HonorData for the achievement list. UpdateAll is registered for
 * Event_UpdatePanelByAchievementList; it works out curChapter and curInheritID, redraws through
 * SwitchInherit, UpdateChapter, UpdateMission and UpdateRewardState, and then runs Check, which
 * advances and reports the step to the server. Static members drive the story movie and cache
 * achievement data.
 */
using Common;
using Games;
using Games.Event;
using Games.FakeObject;
using Games.GlobeDefine;
using Games.Item;
using Games.UI;
using hotfix.FB;
using LitJson;
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using WellFired;

public partial class TheInheritUI : ComponentBase
{
    /// <summary>
    /// Config rows grouped by InheritId, filled by InitData. UpdateAll and SwitchInherit read keys
    /// 0 to 4 and take element [0] for group-wide values such as InheritLevelLimit, so each of
    /// those keys needs at least one row.
    /// </summary>
    private Dictionary<int, List<FB_TheInherit>> theData = new Dictionary<int, List<FB_TheInherit>>();
    /// <summary>
    /// Chapter widgets reused across tab switches. They are created on demand when a group has more
    /// rows than the list holds, and are never removed.
    /// </summary>
    private List<TheInheritChapterItem> theChpaters = new List<TheInheritChapterItem>();
    /// <summary>
    /// Mission widgets, reused and grown the same way as theChpaters. There is one per achievement
    /// of the chapter being shown.
    /// </summary>
    private List<TheInheritMissionItem> theMissions = new List<TheInheritMissionItem>();
    /// <summary>
    /// Static cache shared by every instance and by the static accessor. It is filled lazily by
    /// GetTheInheritAchievement and emptied only by RequestAchievement. A null lookup result is
    /// cached too.
    /// </summary>
    private static Dictionary<int, SMDAchievementUnitData> smdAchievement = new Dictionary<int, SMDAchievementUnitData>();

    /// <summary>
    /// Tab currently shown, from 0 to 4. A value of -1 means nothing is shown yet, which forces the
    /// next SwitchInherit to load a model and rebuild the chapter list, even for the same id.
    /// </summary>
    private int curInheritID_Select = -1;
    private FakeObject fakeObj = new FakeObject();
    /// <summary>
    /// Item display flag word for the THEINHERIT source. It is recomputed in UpdateAll and passed
    /// to itemCtrl.ChangeItem.
    /// </summary>
    private int bitNum = -1;
    /// <summary>
    /// Handle of the weapon-effect timer, where -1 means none. FakeObjLoadOver creates a timer only
    /// while this is negative.
    /// </summary>
    private int timerId = -1;

    private string effectName = "WSUIeffect/WS_UI_SWCC_03";
    private string effectName2 = "WSPlayer/WSPublic/6_Public_paihangbang_01";    
    //------------头像-------------
    private GameObject normal_1;
    /// <summary>
    /// Each of the five tabs has four exclusive states, normal, select, lock and lockSelect, and
    /// SwitchInherit turns on exactly one of them.
    /// </summary>
    private GameObject select_1;
    private GameObject lock_1, lockSelect_1;
    private UILabel lock_1_label, lockSelect_1_label;

    private GameObject normal_2, normal_3, normal_4, normal_5;
    private GameObject select_2, select_3, select_4, select_5;
    private GameObject lock_2, lock_3, lock_4, lock_5;
    private GameObject lockSelect_2, lockSelect_3, lockSelect_4, lockSelect_5;
    private UILabel lock_2_label, lockSelect_2_label, lock_3_label, lockSelect_3_label, lock_4_label, lockSelect_4_label, lock_5_label, lockSelect_5_label;

    //-----------奖励------------
    //下面的提示控制
    private GameObject rewardHasGot; //已领取红旗
    /// <summary>
    /// Reward footer: shows either the claimed flag, or the progress text together with the claim
    /// button.
    /// </summary>
    private UILabel progressLabel;  //未领取的字
    private UITexture fakeObjTex;   //人物
    private GameObject chapterItem;

    private GameObject item;
    private UIItemCtrl itemCtrl;

    private UILabel progressLabel1, progressLabel2, progressLabel3;
    private GameObject progressBg1, progressBg2, progressBg3;
    private UIGrid chapterGrid, itemGrid;

    private GameObject getRewardBtn;

    //======技能
    private GameObject skillPanel;
    private UIModel skillUIModel;
    private UILabel skillDes;
    private GameObject skillRedPoint;
    private GameObject skillGetPath;
    private GameObject skillGetBtn;
    private GameObject skillHasGot;
    //-----特效-----
    private GameObject openEffect;

    /// <summary>
    /// Group that holds the player's progress, always curChapter / MaxChapter. For example,
    /// curChapter 7 gives group 2, and that is the second chapter within the group because 7 % 3 =
    /// 1.
    /// </summary>
    private int curInheritID = 0;
    /// <summary>
    /// Global id of the player's current chapter row. It is seeded from InheritData.SectionId and
    /// advanced by Check.
    /// </summary>
    private int curChapter = 0;

    /// <summary>
    /// Chapters per group. It also splits the tabs in SwitchInherit: ids 0 to 2 share one loaded
    /// model, while ids 3 and 4 load their own.
    /// </summary>
    public const int MaxChapter = 3;
    private GameObject m_RightRoot, m_LeftRoot;

    /// <summary>
    /// Makes the skill preview model load only on the first OpenSkillPanel call.
    /// </summary>
    private bool isInitSkillModel = false;

    public override void Awake()
    {
        //初始化,如果只播放了第一步礼包的动画就把第二个模型图隐藏
        if (GameManager.gameManager.PlayerDataPool.InheritData.MovStatu <= 0)
        {
            // Exactly one of the two shader keywords is left enabled. PlayFirstEnterAni later
            // switches to FAKEOBJ_ON, and OnDestroy clears both only while MovStatu is still 0 or
            // below.
            Shader.EnableKeyword("NPCDIALOG_ON");
            Shader.DisableKeyword("FAKEOBJ_ON");
        }
        else
        {
            Shader.EnableKeyword("FAKEOBJ_ON");
            Shader.DisableKeyword("NPCDIALOG_ON");
        }

        //==========初始化UI
        AttributeList uiAtt = GetAttrList();
        // The indices follow the prefab's object list. Slots 0 to 19 hold four widgets per tab, 32
        // to 41 hold the lockSelect pair per tab, and 42 is the title bar. Reordering that list
        // means renumbering these lines.
        normal_1 = uiAtt.m_lstGameObj[0];
        select_1 = uiAtt.m_lstGameObj[1];
        lock_1 = uiAtt.m_lstGameObj[2];
        lock_1_label = uiAtt.m_lstGameObj[3].GetComponent<UILabel>();

        lockSelect_1 = uiAtt.m_lstGameObj[32];
        lockSelect_1_label = uiAtt.m_lstGameObj[33].GetComponent<UILabel>();

        normal_2 = uiAtt.m_lstGameObj[4];
        select_2 = uiAtt.m_lstGameObj[5];
        lock_2 = uiAtt.m_lstGameObj[6];
        lock_2_label = uiAtt.m_lstGameObj[7].GetComponent<UILabel>();

        lockSelect_2 = uiAtt.m_lstGameObj[34];
        lockSelect_2_label = uiAtt.m_lstGameObj[35].GetComponent<UILabel>();

        normal_3 = uiAtt.m_lstGameObj[8];
        select_3 = uiAtt.m_lstGameObj[9];
        lock_3 = uiAtt.m_lstGameObj[10];
        lock_3_label = uiAtt.m_lstGameObj[11].GetComponent<UILabel>();

        lockSelect_3 = uiAtt.m_lstGameObj[36];
        lockSelect_3_label = uiAtt.m_lstGameObj[37].GetComponent<UILabel>();

        normal_4 = uiAtt.m_lstGameObj[12];
        select_4 = uiAtt.m_lstGameObj[13];
        lock_4 = uiAtt.m_lstGameObj[14];
        lock_4_label = uiAtt.m_lstGameObj[15].GetComponent<UILabel>();

        lockSelect_4 = uiAtt.m_lstGameObj[38];
        lockSelect_4_label = uiAtt.m_lstGameObj[39].GetComponent<UILabel>();

        normal_5 = uiAtt.m_lstGameObj[16];
        select_5 = uiAtt.m_lstGameObj[17];
        lock_5 = uiAtt.m_lstGameObj[18];
        lock_5_label = uiAtt.m_lstGameObj[19].GetComponent<UILabel>();

        lockSelect_5 = uiAtt.m_lstGameObj[40];
        lockSelect_5_label = uiAtt.m_lstGameObj[41].GetComponent<UILabel>();

        rewardHasGot = uiAtt.m_lstGameObj[20];
        progressLabel = uiAtt.m_lstGameObj[21].GetComponent<UILabel>();
        fakeObjTex = uiAtt.m_lstGameObj[22].GetComponent<UITexture>();
        item = uiAtt.m_lstGameObj[23];
        itemCtrl = CheckAndAddComp<UIItemCtrl>(uiAtt.m_lstGameObj[24], true);

        progressLabel1 = uiAtt.m_lstGameObj[25].GetComponent<UILabel>();
        progressLabel2 = uiAtt.m_lstGameObj[26].GetComponent<UILabel>();
        progressLabel3 = uiAtt.m_lstGameObj[27].GetComponent<UILabel>();
        progressBg1 = uiAtt.m_lstGameObj[28];
        progressBg2 = uiAtt.m_lstGameObj[29];
        itemGrid = uiAtt.m_lstGameObj[30].GetComponent<UIGrid>();

        getRewardBtn = uiAtt.m_lstGameObj[31];

        chapterItem  = uiAtt.m_lstGameObj[43];
        progressBg3 = uiAtt.m_lstGameObj[44];
        chapterGrid  = uiAtt.m_lstGameObj[45].GetComponent<UIGrid>();
        m_LeftRoot = uiAtt.m_lstGameObj[46];
        m_RightRoot = uiAtt.m_lstGameObj[47];

        //======
        skillPanel = uiAtt.m_lstGameObj[48];
        skillUIModel = CheckAndAddComp<UIModel>(uiAtt.m_lstGameObj[49], true);
        skillRedPoint = uiAtt.m_lstGameObj[50];
        skillGetPath = uiAtt.m_lstGameObj[51];
        skillGetBtn = uiAtt.m_lstGameObj[52];
        skillHasGot = uiAtt.m_lstGameObj[53];
        skillDes = uiAtt.m_lstGameObj[54].GetComponent<UILabel>();
        openEffect = uiAtt.m_lstGameObj[55];

        // Button slots 0 to 4 switch to tabs 0 to 4, slot 5 claims the group reward, and slots 6
        // to 8 open, close and claim on the skill panel.
        EventDelegate OnCloth = new EventDelegate(OnClickCloth);
        uiAtt.m_lstUIButton[0].onClick.Add(OnCloth);
        EventDelegate OnWepon = new EventDelegate(OnClickWeapon);
        uiAtt.m_lstUIButton[1].onClick.Add(OnWepon);
        EventDelegate OnWing = new EventDelegate(OnClickWing);
        uiAtt.m_lstUIButton[2].onClick.Add(OnWing);
        EventDelegate OnABdiel = new EventDelegate(OnClickABdiel);
        uiAtt.m_lstUIButton[3].onClick.Add(OnABdiel);
        EventDelegate OnMount = new EventDelegate(OnClickMount);
        uiAtt.m_lstUIButton[4].onClick.Add(OnMount);
        EventDelegate OnClickReward = new EventDelegate(ClickInheritReward);
        uiAtt.m_lstUIButton[5].onClick.Add(OnClickReward);

        EventDelegate OnOpenSkillPanel = new EventDelegate(OpenSkillPanel);
        uiAtt.m_lstUIButton[6].onClick.Add(OnOpenSkillPanel);
        EventDelegate OnCloseSkillPanel = new EventDelegate(CloseSkillPanel);
        uiAtt.m_lstUIButton[7].onClick.Add(OnCloseSkillPanel);
        EventDelegate OnClickSkillBtn = new EventDelegate(OnClickGetSkill);
        uiAtt.m_lstUIButton[8].onClick.Add(OnClickSkillBtn);

        //标题栏
        CheckAndAddComp<UICommonTitle>(uiAtt.m_lstGameObj[42], true).Init((int)UIInfo.StockCharacteristics, true, false,
            MONEYTYPE.YUANBAO, MONEYTYPE.BIND_YUANBAO, MONEYTYPE.COIN, MONEYTYPE.INVALID);

        // Every handler registered here is removed in OnDestroy with the same method, so a new
        // handler needs a matching UnRegisterEvent there.
        CEventManager.Instance.RegisterEvent(EEventType.Event_PlayFirstEnterAni, PlayFirstEnterAni);
        //从头刷新
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdatePanelByAchievementReward, GetChapterReward);
        CEventManager.Instance.RegisterEvent(EEventType.Event_TheInherit, GetInheritReward);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePanelByAchievementList, UpdateAll);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateInheritMission, RequestAchievement);

        CEventManager.Instance.RegisterEvent(EEventType.Event_USStoryPurseControl, MovContinue);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_AddNewPassiveSkill, GetSkill);


        EffectManager.Instance.CreateEffect(effectName, getRewardBtn, 0,effectName);

        //打开界面特效
        int menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10;
        // Builds the opening effect path from MenPai / 10 and Sex, each prefixed with "0". For
        // example, MenPai 23 with Sex 1 ends the path in "_02_01".
        int sex = GameManager.gameManager.PlayerDataPool.AttrData.Sex;
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append("WSUIeffect/WS_UI_shenwangchuancheng_guodu_");
        sb.Append("0");
        sb.Append(menpai);
        sb.Append("_");
        sb.Append("0");
        sb.Append(sex);
        string path = sb.ToString();
        MyStrBuilder.Recycle(sb);
        EffectManager.Instance.CreateEffect(path, openEffect, 0,path);

        // InitData must run before UpdateAll, which indexes theData. RequestAchievement starts the
        // fetch whose list event calls UpdateAll.
        InitData();
        RequestAchievement();
        // Gives TheInheritEvent access to the function-open check of this panel.
        TheInheritEvent.GetMovState =  GetFunctionOpenState;

        //*播动画
        UIAnimationUtil.Animation_6(m_LeftRoot, -200, 0.4f);
        UIAnimationUtil.Animation_6(m_RightRoot, 200, 0.4f);
    }
    public override void OnDestroy()
    {
        // OnDisable runs before unregistering, so cleanup in it still sees the event handlers and
        // the loaded model.
        OnDisable();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_PlayFirstEnterAni, PlayFirstEnterAni);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdatePanelByAchievementReward, GetChapterReward);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_TheInherit, GetInheritReward);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdatePanelByAchievementList, UpdateAll);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateInheritMission, RequestAchievement);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_USStoryPurseControl, MovContinue);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_AddNewPassiveSkill, GetSkill);
        if (fakeObj != null)
        {
            fakeObj.HideFakeObj(true);
        }

        // Drops a pending HideWeaponEffect call, which would otherwise read fakeObj after the
        // panel is gone.
        TimerManager.Inst.RemoveTimer(timerId);
        timerId = -1;
        if (GameManager.gameManager.PlayerDataPool.InheritData.MovStatu <= 0)
        {
            Shader.DisableKeyword("FAKEOBJ_ON");
            Shader.DisableKeyword("NPCDIALOG_ON");
        }
    }

    private void InitData()
    {
        //根据章节分组，但是只有人物不一样
        List<FB_TheInherit>  datas = FB_TheInheritProvider.Instance.ListData;
        // Rows keep their ListData order within each group, and rows with the same InheritId are
        // all appended. Running this twice would duplicate every chapter, so it is called only
        // from Awake.
        for (int i = 0; i < datas.Count; i++)
        {
            int id = datas[i].InheritId;
            if (theData.ContainsKey(id))
            {
                theData[id].Add(datas[i]);
            }
            else
            {   

                List<FB_TheInherit> val = new List<FB_TheInherit>();
                val.Add(datas[i]);
                theData.Add(id, val);
            }
        }
    }
    
    private void RequestAchievement()
    {
        // Clearing the cache makes the coming achievement list be read fresh. Resetting the
        // selection makes the following UpdateAll reload the model and chapter list.
        smdAchievement.Clear();
        curInheritID_Select = -1;
        GameManager.gameManager.PlayerDataPool.HonorData.RequestAchievementList();
    }

    /// <summary>
    /// Returns the cached entry, or fetches it from HonorData and caches it. A null result is
    /// stored as well, and stays until RequestAchievement clears the cache.
    /// </summary>
    public static SMDAchievementUnitData GetTheInheritAchievement(int id)
    {
        if (smdAchievement.ContainsKey(id))
        {
            return smdAchievement[id];
        }
        SMDAchievementUnitData achv = GameManager.gameManager.PlayerDataPool.HonorData.GetAchvSMDDataById(id);
        smdAchievement.Add(id, achv);
        return achv;
    }

    public static void CommonCheckFunc()
    {
        // Broadcasts only. Listeners of Event_UpdateInheritEnterState recompute the entry state
        // themselves.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateInheritEnterState);
    }

    private void UpdateAll()
    {
        // Also points the character texture at the render target of the fake-object camera, so the
        // model loaded in SwitchInherit appears in the panel.
        bitNum = Utils.GetBitNumOfItemShowTypeList((int)ITEMDISPLAYSOURCE.THEINHERIT);
        fakeObjTex.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        //等级
        int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        // Lock captions are written only while the level is below a group's limit. Otherwise the
        // lock widgets are not shown by SwitchInherit, unless the group holds the player's
        // progress, and their text is left untouched.
        if (level < theData[0][0].InheritLevelLimit)
        {
            lock_1_label.text = StrDictionary.GetClientDictionaryString(350000, theData[0][0].InheritLevelLimit);
            lockSelect_1_label.text = lock_1_label.text;
        }

        if (level < theData[1][0].InheritLevelLimit)
        {
            lock_2_label.text = StrDictionary.GetClientDictionaryString(350000, theData[1][0].InheritLevelLimit);
            lockSelect_2_label.text = lock_2_label.text;
        }

        if (level < theData[2][0].InheritLevelLimit)
        {
            lock_3_label.text = StrDictionary.GetClientDictionaryString(350000, theData[2][0].InheritLevelLimit);
            lockSelect_3_label.text = lock_3_label.text;
        }

        if (level < theData[3][0].InheritLevelLimit)
        {
            lock_4_label.text = StrDictionary.GetClientDictionaryString(350000, theData[3][0].InheritLevelLimit);
            lockSelect_4_label.text = lock_4_label.text;
        }

        if (level < theData[4][0].InheritLevelLimit)
        {
            lock_5_label.text = StrDictionary.GetClientDictionaryString(350000, theData[4][0].InheritLevelLimit);
            lockSelect_5_label.text = lock_5_label.text;
        }

        //------------从头刷新----------
        //章节
        List<FB_TheInherit> theInheritDatas = FB_TheInheritProvider.Instance.ListData;

        // SectionId is clamped to the last row index. For example, with 15 rows a SectionId of 20
        // becomes 14, so curInheritID becomes 4. SectionId 7 gives curInheritID 2.
        curChapter = GameManager.gameManager.PlayerDataPool.InheritData.SectionId;
        curChapter = curChapter < theInheritDatas.Count ? curChapter : theInheritDatas.Count - 1;
        curInheritID = (int)(curChapter / MaxChapter);
        
        // Opens the tab holding the player's progress. Check then runs against the freshly drawn
        // panel and may advance it.
        SwitchInherit(curInheritID);
        Check();
    }

    private void OnClickCloth()
    {
        SwitchInherit(0);
    }

    private void OnClickWeapon()
    {
        SwitchInherit(1);
    }
    private void OnClickWing()
    {
        SwitchInherit(2);
    }
    private void OnClickABdiel()
    {
        SwitchInherit(3);
    }
    private void OnClickMount()
    {
        SwitchInherit(4);
    }
    
    /// id:0,1,2,3,4
    private void SwitchInherit(int id)
    {
        // A tab counts as unlocked when the level meets its limit or it holds the player's
        // progress. Unlocked tabs show normal or select, locked tabs show lock or lockSelect, and
        // the choice depends on whether the tab is id. For example, below tab 3's limit with
        // curInheritID 1 and id 3, only lockSelect_4 is shown. A locked tab can still be opened.
        int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        normal_1.SetActive(((level >= theData[0][0].InheritLevelLimit) || curInheritID == 0) && id != 0);
        select_1.SetActive(((level >= theData[0][0].InheritLevelLimit) || curInheritID == 0) && id == 0);
        lock_1.SetActive(level < theData[0][0].InheritLevelLimit && curInheritID != 0 && id != 0);
        lockSelect_1.SetActive(level < theData[0][0].InheritLevelLimit && curInheritID != 0 && id == 0);

        normal_2.SetActive(((level >= theData[1][0].InheritLevelLimit) || curInheritID == 1) && id != 1);
        select_2.SetActive(((level >= theData[1][0].InheritLevelLimit) || curInheritID == 1) && id == 1);
        lock_2.SetActive(level < theData[1][0].InheritLevelLimit && curInheritID != 1 && id != 1);
        lockSelect_2.SetActive(level < theData[1][0].InheritLevelLimit && curInheritID != 1 && id == 1);

        normal_3.SetActive(((level >= theData[2][0].InheritLevelLimit) || curInheritID == 2) && id != 2);
        select_3.SetActive(((level >= theData[2][0].InheritLevelLimit) || curInheritID == 2) && id == 2);
        lock_3.SetActive(level < theData[2][0].InheritLevelLimit && curInheritID != 2 && id != 2);
        lockSelect_3.SetActive(level < theData[2][0].InheritLevelLimit && curInheritID != 2 && id == 2);

        normal_4.SetActive(((level >= theData[3][0].InheritLevelLimit) || curInheritID == 3) && id != 3);
        select_4.SetActive(((level >= theData[3][0].InheritLevelLimit) || curInheritID == 3) && id == 3);
        lock_4.SetActive(level < theData[3][0].InheritLevelLimit && curInheritID != 3 && id != 3);
        lockSelect_4.SetActive(level < theData[3][0].InheritLevelLimit && curInheritID != 3 && id == 3);

        normal_5.SetActive(((level >= theData[4][0].InheritLevelLimit) || curInheritID == 4) && id != 4);
        select_5.SetActive(((level >= theData[4][0].InheritLevelLimit) || curInheritID == 4) && id == 4);
        lock_5.SetActive(level < theData[4][0].InheritLevelLimit && curInheritID != 4 && id != 4);
        lockSelect_5.SetActive(level < theData[4][0].InheritLevelLimit && curInheritID != 4 && id == 4);

        // Re-selecting the shown tab stops after the icon refresh, with no chapter rebuild and no
        // sound.
        if (curInheritID_Select == id) return;
        else
        {
            // A model is reloaded when none is shown yet, when leaving tab 3 or 4, or when going
            // to tab 3 or 4. Moving between tabs 0 to 2 keeps the model and only changes its
            // weapon and wing parts. The model id is the group's entry for MenPai / 10 - 1, plus
            // Sex - 1 for tabs 0 to 2. For example, MenPai 23 and Sex 2 on tab 1 give
            // GetFakeObjIDList(1) + 1.
            if (curInheritID_Select < 0 || curInheritID_Select > MaxChapter - 1 || id > MaxChapter - 1)
            {
                int menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
                int sex = id > 2 ? 0 : GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1;
                int modelid = theData[id][0].GetFakeObjIDList(menpai) + sex;
                fakeObj.initFakeObject(modelid, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer,
                    -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, FakeObjLoadOver, null);
                // Set before loading finishes because FakeObjLoadOver reads it to decide how to
                // set up the model.
                curInheritID_Select = id;
            }
            else
            {
                curInheritID_Select = id;
                CheckModelHide();
            }
        }

        UpdateChapter(id);
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SOUND_ENUM.INHERIT, 1);
    }

    private void FakeObjLoadOver(string modelName, GameObject resObj, object param1, object param2, object param3 = null)
    {
        // Only the shared model of tabs 0 to 2 gets the queued idle clip, the part visibility and,
        // for menpai index 3, a one-shot 6.08 s timer to HideWeaponEffect. Since the timer handle
        // is not cleared when it fires, a new one starts only after a tab 3 or 4 load resets
        // timerId.
        if (curInheritID_Select >= 0 && curInheritID_Select <= MaxChapter - 1)
        {
            Animation[] anims = resObj.GetComponentsInChildren<Animation>();
            for (int i = 0; i < anims.Length; ++i)
            {
                if (null != anims[i].GetClip(TableConst.FakeobjAction.ActionName_chujidaiji))
                {
                    anims[i].PlayQueued(TableConst.FakeobjAction.ActionName_chujidaiji);
                }
            }

            CheckModelHide();
            if(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1 == 3)
            {
                if (timerId < 0)
                {
                    timerId = TimerManager.Inst.CreateTimer(0f, 6.08f, 1, false, HideWeaponEffect);
                }
            }
        }
        else
        {
            // Models for tabs 3 and 4 cancel any pending weapon-effect timer.
            TimerManager.Inst.RemoveTimer(timerId);
            timerId = -1;
        }
    }

    private void CheckModelHide()
    {
        // The config row ids are baseId plus 5000 to 5003, with baseId = menpai * 100 + sex * 10.
        // For example, MenPai 23 with Sex 1 gives 5210 for the wing path and 5211 to 5213 for
        // weapon paths. Each StringParam is a child path on the model.
        if (fakeObj == null || fakeObj.FakeObjModel == null) return;
        int menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10;
        int  sex = GameManager.gameManager.PlayerDataPool.AttrData.Sex;
        int  baseId = menpai * 100 + sex * 10;
        FB_ClientConfig d1 = FB_ClientConfigProvider.Instance.GetDataById(baseId + 5001);
        Transform weapon1 = d1 == null ? null : fakeObj.FakeObjModel.transform.Find(d1.StringParam);
        
        FB_ClientConfig d2 = FB_ClientConfigProvider.Instance.GetDataById(baseId + 5002);
        Transform weapon2 = d2 == null ? null : fakeObj.FakeObjModel.transform.Find(d2.StringParam);

        FB_ClientConfig d3 = FB_ClientConfigProvider.Instance.GetDataById(baseId + 5003);
        Transform weapon3 = d3 == null ? null : fakeObj.FakeObjModel.transform.Find(d3.StringParam);
        
        Transform wing;
        FB_ClientConfig d4 = FB_ClientConfigProvider.Instance.GetDataById(baseId + 5000);
        wing = fakeObj.FakeObjModel.transform.Find(d4.StringParam);

        // Tab 0 hides every weapon and the wing, tab 1 shows the weapons only, and tab 2 shows
        // everything. Other tab values leave the parts as they are.
        switch (curInheritID_Select)
        {
            case 0://衣服
                if (weapon1) weapon1.gameObject.SetActive(false);
                if (weapon2) weapon2.gameObject.SetActive(false);
                if (weapon3) weapon3.gameObject.SetActive(false);
                if (wing) wing.gameObject.SetActive(false);
                break;
            case 1://武器
                if (weapon1) weapon1.gameObject.SetActive(true);
                if (weapon2) weapon2.gameObject.SetActive(true);
                if (weapon3) weapon3.gameObject.SetActive(true);
                if (wing) wing.gameObject.SetActive(false);
                break;
            case 2://翅膀
                if (weapon1) weapon1.gameObject.SetActive(true);
                if (weapon2) weapon2.gameObject.SetActive(true);
                if (weapon3) weapon3.gameObject.SetActive(true);
                if (wing) wing.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Deactivates one fixed-name child under the first weapon part, when both are found on the
    /// current model.
    /// </summary>
    private void HideWeaponEffect(object o)
    {
        int menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10;
        int  sex = GameManager.gameManager.PlayerDataPool.AttrData.Sex;
        int  baseId = menpai * 100 + sex * 10;
        FB_ClientConfig d1 = FB_ClientConfigProvider.Instance.GetDataById(baseId + 5001);
        Transform weapon1 = d1 == null ? null : fakeObj.FakeObjModel.transform.Find(d1.StringParam);
        if (weapon1)
        {
            Transform wepoint02 = weapon1.transform.Find("6_JianKe01_relax_02_wuqi_guadian_01");
            if (wepoint02)
            {
                wepoint02.gameObject.SetActive(false);
            }
        }
    }

    private void UpdateChapter(int id)
    {
        // Chapter widgets are reused by position and given the player's curChapter, so each can
        // show itself as done, current or ahead. UpdateMission is the callback handed to each of
        // them.
        List<FB_TheInherit> datas = theData[id];
        TheInheritChapterItem item = null;
        for (int i = 0; i < datas.Count; i++)
        {
            FB_TheInherit curdata = datas[i];
            if (i < theChpaters.Count)
            {
                theChpaters[i].Init(i, curChapter, curdata, UpdateMission);
            }
            else
            {
                TheInheritChapterItem single = new TheInheritChapterItem(NGUITools.AddChild(chapterGrid.gameObject, chapterItem));
                single.Init(i, curChapter, curdata, UpdateMission);
                theChpaters.Add(single);
            }
            
            //有一个curChapter的话就赋值给item，这个点击一下的item
            if (curdata.Id == curChapter)
            {
                item = theChpaters[i];
            }
        }
        // The chapter matching curChapter is selected as if clicked. In any other group the first
        // chapter is selected.
        chapterGrid.Reposition();
        if (item == null)
        {
            item = theChpaters[0];
        }
        item.OnClick(null); //点击一下
    
    
        // Progress bar: earlier groups are full and later groups are empty. The current group
        // fills up to curChapter % 3 and shows the label for that slot. For example, curChapter 7
        // gives 1, so the first two backgrounds and label 2 are shown.
        if (id < curInheritID)
        {
            progressLabel1.gameObject.SetActive(false);
            progressLabel2.gameObject.SetActive(false);
            progressLabel3.gameObject.SetActive(false);

            progressBg1.SetActive(true);
            progressBg2.SetActive(true);
            progressBg3.SetActive(true);
        }
        else if (id == curInheritID)
        {

            FB_TheInherit data = FB_TheInheritProvider.Instance.GetDataById(curChapter); 
            PlayerData pdp = GameManager.gameManager.PlayerDataPool;
            HonorData hd = pdp.HonorData;
            bool isUpate = true;
            // isUpate is true only when every achievement of the current chapter is in GET status.
            // It decides whether the label asks for the next chapter's level or keeps the plain
            // progress text.
            for (int i = 0; i < data.AchievementIDListLength; i++)
            {
                SMDAchievementUnitData smd = GetTheInheritAchievement(data.GetAchievementIDList(i));
                if (smd == null || smd.Status != (int)ACHIEVEMENTDATASTATU.GET)
                {
                    isUpate = false;
                    break;
                }
            }

            int currentRewardNum = curChapter % MaxChapter;

            if (currentRewardNum == 0)
            {
                progressLabel1.gameObject.SetActive(true);
                progressLabel2.gameObject.SetActive(false);
                progressLabel3.gameObject.SetActive(false);

                progressBg1.SetActive(true);
                progressBg2.SetActive(false);
                progressBg3.SetActive(false);

                if (isUpate)
                {
                    // When the chapter is done, the label names the LevelLimit of the following
                    // chapter row, since Check advances only when the level reaches it.
                    data =FB_TheInheritProvider.Instance.GetDataById(curChapter + 1);
                    progressLabel1.text = StrDictionary.GetClientDictionaryString(350004, data.LevelLimit);
                }
                else
                {
                    progressLabel1.text = StrDictionary.GetClientDictionaryString(350001);
                }
            }
            else if (currentRewardNum == 1)
            {
                progressLabel1.gameObject.SetActive(false);
                progressLabel2.gameObject.SetActive(true);
                progressLabel3.gameObject.SetActive(false);

                progressBg1.SetActive(true);
                progressBg2.SetActive(true);
                progressBg3.SetActive(false);
                if (isUpate)
                {
                    data = FB_TheInheritProvider.Instance.GetDataById(curChapter + 1);
                    progressLabel2.text = StrDictionary.GetClientDictionaryString(350004, data.LevelLimit);
                }
                else
                {
                    progressLabel2.text = StrDictionary.GetClientDictionaryString(350002);
                }
            }
            else
            {
                progressLabel1.gameObject.SetActive(false);
                progressLabel2.gameObject.SetActive(false);
                progressLabel3.gameObject.SetActive(true);

                progressBg1.SetActive(true);
                progressBg2.SetActive(true);
                progressBg3.SetActive(true);

                // On the last chapter of a group the label is the same whether or not the chapter
                // is done.
                progressLabel3.text = StrDictionary.GetClientDictionaryString(350003);
            }
        }
        else
        {
            progressLabel1.gameObject.SetActive(false);
            progressLabel2.gameObject.SetActive(false);
            progressLabel3.gameObject.SetActive(false);

            progressBg1.SetActive(false);
            progressBg2.SetActive(false);
            progressBg3.SetActive(false);
        }

        // The reward footer is refreshed for the same tab after the bar.
        UpdateRewardState(id);
    }

    private void UpdateMission(FB_TheInherit data)
    {
        // Ends true only when the current chapter is fully in GET status, the chosen row is the
        // next one (data.Id == curChapter + 1), and that row is in the same group or the current
        // group's reward is already claimed.
        bool isUpate = true;//curChapter of should be update

        FB_TheInherit confData = FB_TheInheritProvider.Instance.GetDataById(curChapter);
        if (confData == null) return;
        for (int i = 0; i < confData.AchievementIDListLength; i++)
        {
            int achemID = confData.GetAchievementIDList(i);
            // Reads HonorData directly rather than the smdAchievement cache.
            SMDAchievementUnitData smd = GameManager.gameManager.PlayerDataPool.HonorData.GetAchvSMDDataById(achemID);
            if (smd == null || smd.Status != (int)ACHIEVEMENTDATASTATU.GET)
            {
                isUpate = false;
                break;
            }
        }

        if (isUpate)
        {
            isUpate = false;

            if(data.Id -curChapter == 1)
            {
                // After the last chapter of a group, moving on also requires RewList.Count to
                // equal the following group's index. For example, curChapter 5 needs RewList.Count
                // == 2. This local curInheritID hides the field.
                if (curChapter % MaxChapter == MaxChapter - 1)
                {
                    isUpate = false;
                    int curInheritID = (curChapter +1)/ MaxChapter;
                    if(GameManager.gameManager.PlayerDataPool.InheritData.RewList.Count == curInheritID)
                    {
                        isUpate = true;
                    }
                }
                else
                {
                    isUpate = true;
                }
            }
        }
        // One widget per achievement of the chosen chapter. It is told whether the chapter is
        // ahead of the player, whether it is ready to move on, and the chapter's level limit.
        // Extra widgets left from a longer chapter are not touched.
        for (int i = 0; i < data.AchievementIDListLength; i++)
        {
            int id = data.GetAchievementIDList(i);

            if (i < theMissions.Count)
            {
                theMissions[i].Init(id, data.Id> curChapter, isUpate, data.LevelLimit);
            }
            else
            {
                TheInheritMissionItem single = new TheInheritMissionItem(NGUITools.AddChild(itemGrid.gameObject, item));
                single.Init(id, data.Id > curChapter, isUpate, data.LevelLimit);
                theMissions.Add(single);
            }
        }
        itemGrid.Reposition();
    }

    private void UpdateRewardState(int id)
    {
        // The reward item comes from the group's first row, indexed by MenPai / 10 - 1.
        List<FB_TheInherit> data = theData[id];
        int sect = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
        CItem showItem = new CItem();
        showItem.ItemId = data[0].GetInheritRewardList(sect);
        showItem.ItemCount = data[0].GetInheritRewardNumList(sect);
        itemCtrl.transform.parent.gameObject.SetActive(true);
        itemCtrl.ChangeItem(showItem, bitNum);
        itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

        // Earlier groups always show as claimed. The current group shows as claimed once
        // RewList.Count exceeds its index, so RewList.Count serves as the number of groups already
        // rewarded.
        if (id < curInheritID)
        {            
            rewardHasGot.SetActive(true);
            progressLabel.gameObject.SetActive(false);
            getRewardBtn.SetActive(false);
        }
        else if (id == curInheritID)
        {
            if (GameManager.gameManager.PlayerDataPool.InheritData.RewList.Count > curInheritID)
            {
                rewardHasGot.SetActive(true);
                progressLabel.gameObject.SetActive(false);
                getRewardBtn.SetActive(false);
            }
            else
            {
                rewardHasGot.SetActive(false);
                progressLabel.gameObject.SetActive(true);
                int prog = 0, total = 0;
                PlayerData pdp = GameManager.gameManager.PlayerDataPool;
                HonorData hd = pdp.HonorData;
                // The total counts achievements over every chapter row of the group. Progress
                // counts only those in rows up to curChapter whose status is NOT_COMPLE or higher.
                // For example, three chapters of two achievements each give a total of 6.
                for (int i = 0; i < data.Count; i++)
                {
                    List<int> achv = FBTools.GetListInt(data[i].GetAchievementIDList, data[i].AchievementIDListLength);
                    total += achv.Count;
                    if (data[i].Id <= curChapter)
                    {
                        for (int j = 0; j < achv.Count; j++)
                        {
                            SMDAchievementUnitData smd = GetTheInheritAchievement(achv[j]);
                            if (smd != null && smd.Status >= (int)ACHIEVEMENTDATASTATU.NOT_COMPLE)
                            {
                                prog++;
                            }
                        }
                    }
                }

                StringBuilder sb = MyStrBuilder.Get();
                // The count is wrapped in an NGUI color tag, one color while incomplete and
                // another at full. The claim button appears only when prog equals total.
                sb.Append(prog < total ? "[FF5D6B]" : "[FBFFFF]");
                sb.Append(prog);
                sb.Append("[-]");
                string progress = sb.ToString();
                MyStrBuilder.Recycle(sb);
                progressLabel.text = StrDictionary.GetClientDictionaryString(350005, progress, total);
                getRewardBtn.SetActive(prog == total);
            }
        }
        else
        {
            rewardHasGot.SetActive(false);
            progressLabel.gameObject.SetActive(false);
            getRewardBtn.SetActive(false);
        }
    }
    //对进度条的判断,如果达成就发协议到后台,推进下一关
    private void Check()
    {
        // Advances at most one chapter per call, and only when every achievement of curChapter is
        // in GET status. Whatever happens, the skill buttons are refreshed at the end.
        bool isUpate = true;
        FB_TheInherit chapterData = FB_TheInheritProvider.Instance.GetDataById(curChapter);
        for (int i = 0; i < chapterData.AchievementIDListLength; i++)
        {
            int achemID = chapterData.GetAchievementIDList(i);
            SMDAchievementUnitData smd = GetTheInheritAchievement(achemID);
            //不满足协议条件不行
            if (smd == null || smd.Status != (int)ACHIEVEMENTDATASTATU.GET)
            {
                isUpate = false;
                break;
            }
        }

        if (isUpate)
        {
            // Number of group rewards already claimed.
            int progress = GameManager.gameManager.PlayerDataPool.InheritData.RewList.Count;

            //推进下一关
            if (curChapter % MaxChapter + 1 < MaxChapter)
            {
                //如果下一关等级达成了,往后一关推进
                int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
                // Not the last chapter of the group: curChapter moves to the next row once the
                // level meets that row's LevelLimit, and the current group's chapter list is
                // redrawn either way.
                chapterData = FB_TheInheritProvider.Instance.GetDataById(curChapter + 1);
                if (level >= chapterData.LevelLimit)
                {
                    curChapter += 1;
                }
                UpdateChapter(curInheritID);
            }
            //已完成章节数大于当前传承Id，追平。
            else if (progress > curInheritID)
            {//假如当前章节玩家已经做完了，并且等级到了就进入下一个领取页面

                // Last chapter of a claimed group: the next group opens only if its first row
                // exists and the level meets its LevelLimit. For example, curChapter 2 with
                // RewList.Count 1 moves to chapter 3, group 1 and tab 1.
                int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
                //如果已经是最后一个区域。直接达成
                chapterData = FB_TheInheritProvider.Instance.GetDataById(curChapter + 1);
                // If no row follows, curChapter stays put and the SectionId sent below is
                // curChapter + 1.
                if(chapterData == null)
                {//章节和传承Id停在最后一节,报给后台的节号越过表尾一格
                }
                else if (level >= chapterData.LevelLimit)
                {//假如等级也达成要求，传承Id，和章节向前步进一格
                    curChapter += 1;
                    curInheritID += 1;

                    SwitchInherit(curInheritID);
                }
            }

            // Reached only when the chapter is complete. The stored and sent SectionId is
            // curChapter, or one past it when no following row exists.
            GameManager.gameManager.PlayerDataPool.InheritData.SectionId = chapterData == null ? curChapter + 1 : curChapter;
            CG_InheritRewAndState req = new CG_InheritRewAndState();
            req.Type = (int)REWAREANDSTATETYPE.SETP;
            req.SectionId = GameManager.gameManager.PlayerDataPool.InheritData.SectionId;
            NetworkSystem.Instance.SendMessage(req);
        }
        UpdateSkillState();
    }

    //点击领取按钮事件
    private void ClickInheritReward()
    {
        // The result arrives through Event_TheInherit, which runs GetInheritReward.
        CG_InheritRewAndState req = new CG_InheritRewAndState();
        //这个类型：  领取对当前章节对属性奖励,一次很多章节,但只会做完一个章节,由curChapter保存.
        req.Type = (int)REWAREANDSTATETYPE.REWARE;
        // The group is identified by the player's current chapter, not by the tab being viewed.
        req.SectionId = curChapter;
        NetworkSystem.Instance.SendMessage(req);
    }

    private void GetInheritReward()
    {
        // Check runs after the redraw because the new RewList count can unlock the next group.
        UpdateRewardState(curInheritID);
        Check();
    }

    private void GetChapterReward(int achievementId)
    {
        // Only the widget for the achievement just claimed is updated and plays its effect. Other
        // widgets keep their state.
        TheInheritMissionItem result = theMissions.Find((TheInheritMissionItem a) => {
            if (a.AchievementId == achievementId)
            {
                return true;
            }
            else
            {
                return false;
            }
        });

        if (result != null)
        {
            result.UpdateState();
            result.ShowGetEffect();
        }

        // The claim may complete the current chapter, so Check re-evaluates the advance.
        Check();
    }

    #region skill
  


    private void OpenSkillPanel()
    {
        // The panel is shown through the popup animation. OnLoadPanel activates it and
        // OnLoadOverPanel reveals the model.
        UIAnimationUtil.AddPopUIAnimation((int)PopUIAnimationType.CenterAlpha, skillPanel, true, OnLoadPanel, OnLoadOverPanel);

        if (!isInitSkillModel)
        {
            isInitSkillModel = true;
            // The config id is 5500 + (MenPai / 10) * 10 + Sex. For example, MenPai 23 with Sex 1
            // gives 5521. Its Param is the character model id.
            int skillId = 5500 + (GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10) * 10 + GameManager.gameManager.PlayerDataPool.AttrData.Sex;
            FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById(skillId);
            FB_CharModel model = FB_CharModelProvider.Instance.GetDataById(config.Param);
            skillUIModel.ShowUIModel(model.ResPath, model.Id);
            skillUIModel.gameObject.SetActive(true);
        }

        // The description is set on every open.
        skillDes.text = StrDictionary.GetClientDictionaryString(81003);
    }

    private void OnLoadPanel()
    {
        skillPanel.SetActive(true);
    }

    private void OnLoadOverPanel()
    {
        skillUIModel.gameObject.SetActive(true);
    }

    private void CloseSkillPanel()
    {
        // Hides the model together with the panel. OpenSkillPanel shows it again without
        // reloading.
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SOUND_ENUM.SKILLCLOSE, 1);
        skillPanel.SetActive(false);
        skillUIModel.gameObject.SetActive(false);
    }

    private void UpdateSkillState()
    {
        // The skill becomes claimable once rewards are claimed for as many groups as theData
        // holds. It counts as owned when passive skill 409000 + MenPai is in the list, for example
        // 409023 for MenPai 23.
        if (GameManager.gameManager.PlayerDataPool.InheritData.RewList.Count >= theData.Count)
        {
            if (GameManager.gameManager.PlayerDataPool.PassiveSkillList.Contains(409000
                + GameManager.gameManager.PlayerDataPool.AttrData.MenPai))
            {
                skillRedPoint.SetActive(false);
                skillGetPath.SetActive(false);
                skillGetBtn.SetActive(false);
                skillHasGot.SetActive(true);
            }
            else
            {
                skillRedPoint.SetActive(true);
                skillGetPath.SetActive(false);
                skillGetBtn.SetActive(true);
                skillHasGot.SetActive(false);
            }
        }
        else
        {
            skillRedPoint.SetActive(false);
            skillGetPath.SetActive(true);
            skillGetBtn.SetActive(false);
            skillHasGot.SetActive(false);
        }
    }

    private void OnClickGetSkill()
    {
        // The server reply arrives as Event_AddNewPassiveSkill and is handled by GetSkill.
        CG_InheritRewAndState req = new CG_InheritRewAndState();
        req.Type = (int)REWAREANDSTATETYPE.GETSKILL;
        req.SectionId = curChapter;
        NetworkSystem.Instance.SendMessage(req);
    }

    private void GetSkill(int skillId)
    {
        // Only this menpai's inheritance skill triggers the sequence. Any other new passive skill
        // is ignored.
        int baseSkillId = 409000 + GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        if (skillId == baseSkillId)
        {
            // Closes this panel first, then plays effect 630 on the player and stops auto search.
            UIManager.CloseUI(UIInfo.StockCharacteristics);
            Singleton<ObjManager>.Instance.MainPlayer.PlayEffect(630);

            FB_Effect effectData = FB_EffectProvider.Instance.GetDataById(630);
            CEventManager.Instance.FireEvent(EEventType.Event_Update_Common_FunctionOpen);
            GameManager.gameManager.AutoSearch.Stop();
            // Runs on TimerManager rather than on the panel's own timer. After effect 630's
            // Duration it opens the GetSkill UI and initialises it with function 527 and the skill
            // id. The callbacks use only baseSkillId and global managers.
            TimerManager.Inst.CreateTimer(0, effectData.Duration, 1, false, (obj) =>
            {

                UIManager.ShowUI(UIInfo.GetSkill, (bSync, vParam) =>
                {

                    FB_FunctionBase functionData = FB_FunctionBaseProvider.Instance.GetDataById(527);
                    CEventManager.Instance.FireEvent(EEventType.Event_InitGetSkill, functionData, baseSkillId);

                });
            });


        }
    }
    #endregion

    #region 播放剧情动画

    public static bool CheckPlayMov()
    {
        // A positive MovStatu means the movie has already been continued, so nothing plays and
        // false is returned. Otherwise the method returns true as soon as playback starts, before
        // the movie ends.
        if (GameManager.gameManager.PlayerDataPool.InheritData.MovStatu > 0) return false;

        int nMovId = -1;
        // DEACTIVE plays while FirstMov is unset, and FOURBIG plays once it is set.
        if (GameManager.gameManager.PlayerDataPool.InheritData.FirstMov)
        {
            nMovId = (int)MOVINFO.FOURBIG;
        }
        else
        {
            nMovId = (int)MOVINFO.DEACTIVE;
        }

        Singleton<StoryManager>.Instance.Play(nMovId, (obj, nParam) =>
        {
            // When the story ends with the function open, the panel is closed if it is up and an
            // analytics event is sent. Otherwise, after DEACTIVE, FirstMov is set locally and
            // reported, and auto search resumes.
            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionType.God_King_Inheritance))
            {
                if (UIManager.GetUIByUIInfo((int)UIInfo.StockCharacteristics) != null)
                {
                    UIManager.CloseUI(UIInfo.StockCharacteristics);
                }
                JsonData jsonParams = ChanConnector.GetJsonData();
                jsonParams["event_type"] = "EventActivityComplete";
                jsonParams["ActivityName"] = "God King Inheritance";
                jsonParams["ActivityID"] = ((int)ActivityType.God_Kin_Inheritance).ToString();
                jsonParams["ActivityClass"] = "MainMission";
                SdkEvent.Dot(jsonParams);
            }
            else
            {
                if (nMovId == (int)MOVINFO.DEACTIVE)
                {
					GameManager.gameManager.PlayerDataPool.InheritData.FirstMov = true;
                    CG_InheritRewAndState req = new CG_InheritRewAndState();
                    req.Type = (int)REWAREANDSTATETYPE.FIRST_MOV;
                    NetworkSystem.Instance.SendMessage(req);
                }
                GameManager.gameManager.AutoSearch.IsAutoSearching = true;
            }
            // Fired on both branches so the entry button refreshes after any playback.
            CEventManager.Instance.FireEvent(EEventType.Event_ResetInheritBtn);
        }, null, 1);
        return true;
    }

    public void PlayFirstEnterAni()
    {
        // Plays the panel's entry animation state. After 4 s the model plays its relax clip and
        // queues the idle clip, and the shader keywords switch to the fake-object pair. The model
        // must already be loaded by then.
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SOUND_ENUM.INHERIT_PAN, 1);
        gameObject.GetComponent<Animator>().Play("TheInheritUI");
        //动画播放完之后播放人物待机动作
        CreateAndAddTimer(0, 4f, 1, false, (obj) =>
        {
            Animation[] anims = fakeObj.FakeObjModel.GetComponentsInChildren<Animation>();

            for (int i = 0; i < anims.Length; ++i)
            {
                if (null != anims[i].GetClip(TableConst.FakeobjAction.ActionName_xiuxian_01))
                {
                    anims[i].Play(TableConst.FakeobjAction.ActionName_xiuxian_01);
                }

                if (null != anims[i].GetClip(TableConst.FakeobjAction.ActionName_chujidaiji))
                {
                    anims[i].PlayQueued(TableConst.FakeobjAction.ActionName_chujidaiji);
                }
            }

            //假人序列播放完之后的特效
            Transform effectPos = fakeObj.FakeObjModel.transform.Find("EffectPoint");
            // The effect is added only when the model has an "EffectPoint" child.
            if (null != effectPos)
            {
                EffectManager.Instance.CreateEffect(effectName2, effectPos.gameObject, 0, effectName2);
            }

            Shader.EnableKeyword("FAKEOBJ_ON");
            Shader.DisableKeyword("NPCDIALOG_ON");
        });
    }

    private bool GetFunctionOpenState()
    {
        // Returns false when InheritData is null, and otherwise returns the God_King_Inheritance
        // function-open bit.
        if (GameManager.gameManager.PlayerDataPool.InheritData == null)
        {
            return false;
        }
        return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionType.God_King_Inheritance);

    }

    private void MovContinue()
    {
        // Setting MovStatu to 1 makes CheckPlayMov return false from now on and stops OnDestroy
        // from clearing the shader keywords. The movie assets are then unloaded and the server is
        // told to continue.
        GameManager.gameManager.PlayerDataPool.InheritData.MovStatu = 1;
        GameManager.gameManager.PreLoadMgr.UnLoadMov();
        CG_InheritRewAndState req = new CG_InheritRewAndState();
        req.Type = (int)REWAREANDSTATETYPE.CONTINUE;
        NetworkSystem.Instance.SendMessage(req);
    }

  
    #endregion
}

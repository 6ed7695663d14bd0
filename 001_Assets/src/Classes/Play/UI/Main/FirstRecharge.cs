/*
 * Drives a recharge-reward panel that runs in one of two modes, chosen by switchPanel from
 * UIManager's cached value (1 or 2). Awake binds widgets from the AttributeList by fixed index,
 * registers event handlers and calls switchPanel. InitFirstRecharge or InitSecondRecharge then
 * sets curStage and fills the 3D preview, the combat-power widgets and the reward grid through
 * UpdateStage and UpdateItemList. curStage is the shared state: the day buttons, the claim-button
 * text, the reward bitmask checks and the gift table row all derive from it, so it must be set
 * before UpdateStage or UpdateItemList runs. OnClickRecharge either sends a CG_RewardType message
 * or opens UI 309, and Event_SwitchPanel brings the panel back through switchPanel.
 */
using Games;
using Games.FakeObject;
using Games.Global;
using Games.GlobeDefine;
using Games.Item;
using Games.Mission;
using Games.UI;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FirstRecharge : ComponentBase
{
    public UITexture m_Texture1;
    public UIModel m_Model;
    public FakeObject m_FakeObj1;
    public FakeObject m_FakeObj2;
    public GameObject m_CombatRoot1;
    public GameObject m_CombatRoot2;
    public GameObject m_ItemCtrl;
    public GameObject m_ItemList;
    public GameObject m_ItemRoot;
    public GameObject m_Effect1;
    public GameObject m_Effect2;
    public GameObject m_Effect_Btn;

    public GameObject m_Panel;
    public UILabel m_ButtonLabel;

    /// <summary>
    /// These four fields hold config ids looked up in FB_ClientConfigProvider. UpdateStage and
    /// InitSecondRecharge overwrite all four per stage, and the model ids are read again each time
    /// the preview is built.
    /// </summary>
    private int PetModelId = 2100;

    private int WeaponModelId = 2101;

    private int PetPowerNum = 2102;

    private int WeaponPowerNum = 2103;

    private UILabel m_RechargedValue;

    private GameObject mCombatPowerPrefab;

    private GameObject m_RechargedLabelObj;

    private GameObject m_FinishedRechargedLabelObj;




    private GameObject m_Sprite;

    private GameObject m_Sprite_2;

    private GameObject m_TopSprite_1;

    private GameObject m_TopSprite_2;

    private GameObject m_LabelSprite_1_1;

    private GameObject m_LabelSprite_1_2;

    private GameObject m_LabelSprite_2_1;

    private GameObject m_LabelSprite_2_2;

    private GameObject m_labelSprite_1;

    private GameObject m_labelSprite_2;

    private GameObject m_RightLabel;

    private GameObject m_Btn;

    private UIButton m_Btn_2;


    /// <summary>
    /// The values double as day numbers: FirstDay=1, SecondDay=2 and ThirdDay=3 match the reward
    /// bitmask bit (1 &lt;&lt; stage), the day-button names parsed in SelectBtnOnClick and the
    /// day-list index (stage - 1). NotReceive is 0, and Invalid (-1) marks the second mode.
    /// </summary>
    private enum FirstRechargeStage
    {
        FRS_Invalid = -1,
        FRS_NotReceive,
        FRS_FirstDay,
        FRS_SecondDay,
        FRS_ThirdDay
    }

    /// <summary>
    /// Starts at FRS_Invalid. InitFirstRecharge replaces it with a day stage and InitSecondRecharge
    /// resets it to FRS_Invalid, which UpdateItemList and OnClickRecharge test to tell the modes
    /// apart.
    /// </summary>
    private FirstRechargeStage curStage = FirstRechargeStage.FRS_Invalid;

    /// <summary>
    /// Computed once in Awake and passed to every UIItemCtrl.ChangeItem call in UpdateItemList.
    /// </summary>
    private int m_BitNum;

    public override void Awake()
    {
        // Each node is created only while its field is still null. It is later handed to
        // NGUITools.HideChildren/GetChild as the second argument: itemRoot01 for the reward grid,
        // itemRoot02 for both combat roots.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot03 == null)
        {
            itemRoot03 = UIManager.CreateEmptyNode(gameObject);
        }

        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5601);

        AttributeList tAttrList = GetAttrList();

        //按照顺序获取挂件
        List<GameObject> listGameObjs = tAttrList.m_lstGameObj;
        // The indices are fixed positions in the prefab's AttributeList, so reordering that list
        // binds the wrong objects without any error. Index 21 (item root) sits outside the running
        // sequence.
        m_Texture1 = listGameObjs[0].GetComponent<UITexture>();
        m_Model = CheckAndAddComp<UIModel>(listGameObjs[1]);
        m_CombatRoot1 = listGameObjs[2];
        m_CombatRoot2 = listGameObjs[3];
        m_ItemCtrl = listGameObjs[4];
        m_ItemList = listGameObjs[5];
        m_ItemRoot = listGameObjs[21];
        m_Effect1 = listGameObjs[6];
        m_Effect2 = listGameObjs[7];
        m_Effect_Btn = listGameObjs[8];

        m_Panel = listGameObjs[9];
        m_ButtonLabel = listGameObjs[10].GetComponent<UILabel>();

        mCombatPowerPrefab = listGameObjs[11];
        m_RechargedLabelObj = listGameObjs[12];
        m_FinishedRechargedLabelObj = listGameObjs[13];

        m_FirstDayBtn = listGameObjs[14];
        m_SecondDayBtn = listGameObjs[15];
        m_ThirdDayBtn = listGameObjs[16];

        // The three day buttons share one handler, which tells them apart by parsing the
        // GameObject name, so these buttons must be named "1", "2" and "3".
        UIEventListener.Get(m_FirstDayBtn.gameObject).onClick = SelectBtnOnClick;
        UIEventListener.Get(m_SecondDayBtn.gameObject).onClick = SelectBtnOnClick;
        UIEventListener.Get(m_ThirdDayBtn.gameObject).onClick = SelectBtnOnClick;

        m_FirstDayBtnRedPoint = listGameObjs[17];
        m_SecondDayBtnRedPoint = listGameObjs[18];
        m_ThirdDayBtnRedPoint = listGameObjs[19];

        // Label list positions 0 to 6 hold the recharged amount, then the three normal day labels,
        // then the three selected-state day labels, in day order.
        m_RechargedValue = tAttrList.m_lstLabel[0];
        m_FirstDayBtnLbl = tAttrList.m_lstLabel[1];
        m_SecondDayBtnLbl = tAttrList.m_lstLabel[2];
        m_ThirdDayBtnLbl = tAttrList.m_lstLabel[3];
        m_FirstDaySelectBtnLbl = tAttrList.m_lstLabel[4];
        m_SecondDaySelectBtnLbl = tAttrList.m_lstLabel[5];
        m_ThirdDaySelectBtnLbl = tAttrList.m_lstLabel[6];

        UIEventListener.Get(tAttrList.m_lstUIButton[0].gameObject).onClick = OnClickRecharge;   //充值
        UIEventListener.Get(tAttrList.m_lstUIButton[1].gameObject).onClick = OnClickClose;      //关闭

        // The four parallel lists are indexed by day - 1 (0 is the first day, 2 the third).
        // UpdateStage and updateBtnState rely on this to pair a button with its labels and red
        // point.
        m_btns = new List<GameObject>();
        m_btns.Add(m_FirstDayBtn);
        m_btns.Add(m_SecondDayBtn);
        m_btns.Add(m_ThirdDayBtn);

        m_btnLbls = new List<UILabel>();
        m_btnLbls.Add(m_FirstDayBtnLbl);
        m_btnLbls.Add(m_SecondDayBtnLbl);
        m_btnLbls.Add(m_ThirdDayBtnLbl);

        m_btnSelectLbls = new List<UILabel>();
        m_btnSelectLbls.Add(m_FirstDaySelectBtnLbl);
        m_btnSelectLbls.Add(m_SecondDaySelectBtnLbl);
        m_btnSelectLbls.Add(m_ThirdDaySelectBtnLbl);

        m_btnRedPoints = new List<GameObject>();
        m_btnRedPoints.Add(m_FirstDayBtnRedPoint);
        m_btnRedPoints.Add(m_SecondDayBtnRedPoint);
        m_btnRedPoints.Add(m_ThirdDayBtnRedPoint);

        // Paths are relative to m_Panel. Transform.Find returns null for a missing path, so the
        // chained .gameObject throws if the panel hierarchy is renamed.
        m_Sprite = m_Panel.transform.Find("Sprite").gameObject;
        m_Sprite_2 = m_Panel.transform.Find("Sprite_2").gameObject;
        m_TopSprite_1 = m_Panel.transform.Find("Panel/TopSprite_1").gameObject;
        m_TopSprite_2 = m_Panel.transform.Find("Panel/TopSprite_2").gameObject;
        m_LabelSprite_1_1 = m_Panel.transform.Find("LeftInfo/LabelSprite_1_1").gameObject;
        m_LabelSprite_1_2 = m_Panel.transform.Find("LeftInfo/LabelSprite_1_2").gameObject;
        m_LabelSprite_2_1 = m_Panel.transform.Find("LeftInfo/LabelSprite_2_1").gameObject;
        m_LabelSprite_2_2 = m_Panel.transform.Find("LeftInfo/LabelSprite_2_2").gameObject;
        m_labelSprite_1 = m_Panel.transform.Find("RightInfo/labelSprite_1").gameObject;
        m_labelSprite_2 = m_Panel.transform.Find("RightInfo/labelSprite_2").gameObject;
        m_RightLabel = m_Panel.transform.Find("RightInfo/RightLabel").gameObject;
        m_Btn = m_Panel.transform.Find("Btn").gameObject;
        m_Btn_2 = m_Panel.transform.Find("Btn_2/Bg").gameObject.GetComponent<UIButton>();


        // OnEnable is called directly so the event handlers are in place before switchPanel builds
        // the view. UI 320 is closed only if GetUIByUIInfo finds it open.
        OnEnable();
        GameObject tShareUI = UIManager.GetUIByUIInfo(320);
        if (tShareUI)
        {
            UIManager.CloseUI(320, true);
        }

        switchPanel();
    }

    public override void OnEnable()
    {
        // The generic signatures here must match those used on UnRegisterEvent in OnDisable.
        // Event_UpdateFirstRechargeBtn delivers (isNeedRefeash, isFromEvent) to updateBtnState.
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchPanel, switchPanel);
        CEventManager.Instance.RegisterEvent<bool, bool>(EEventType.Event_UpdateFirstRechargeBtn, updateBtnState);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateFirstRechargeUIModel, UpdateUIModel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchPanel, switchPanel);
        CEventManager.Instance.UnRegisterEvent<bool, bool>(EEventType.Event_UpdateFirstRechargeBtn, updateBtnState);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateFirstRechargeUIModel, UpdateUIModel);
    }

    public override void OnDestroy()
    {
        // Hides the preview fake object, if one was made, and reuses OnDisable so no event handler
        // stays registered on a destroyed component.
        if (m_FakeObj1 != null)
        {
            m_FakeObj1.HideFakeObj(true);
        }
        this.OnDisable();
    }

    private void switchPanel()
    {
        // A cached value of 1 builds the day-by-day view, 2 builds the single-offer view, and any
        // other value leaves the panel as it is. OnClickRecharge stores 1 or 2 under id 319, the
        // same id OnClickClose closes.
        int tCacheType = UIManager.GetCacheUIInfo();
        switch (tCacheType)
        {
            case 1:
                InitFirstRecharge();
                break;
            case 2:
                InitSecondRecharge();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Day-button fields are filled in Awake; the list holds the same objects in day order.
    /// </summary>
    private List<GameObject> m_btns;
    private GameObject m_FirstDayBtn;
    private GameObject m_SecondDayBtn;
    private GameObject m_ThirdDayBtn;

    private List<GameObject> m_btnRedPoints;
    private GameObject m_FirstDayBtnRedPoint;
    private GameObject m_SecondDayBtnRedPoint;
    private GameObject m_ThirdDayBtnRedPoint;

    private List<UILabel> m_btnLbls;
    private UILabel m_FirstDayBtnLbl;
    private UILabel m_SecondDayBtnLbl;
    private UILabel m_ThirdDayBtnLbl;

    private List<UILabel> m_btnSelectLbls;
    private UILabel m_FirstDaySelectBtnLbl;
    private UILabel m_SecondDaySelectBtnLbl;
    private UILabel m_ThirdDaySelectBtnLbl;

    /// <summary>
    /// Combat-power widgets under m_CombatRoot1 and m_CombatRoot2, fetched anew in each Init
    /// method. m_CombatShow1 shows the WeaponPowerNum value and m_CombatShow2 the PetPowerNum
    /// value.
    /// </summary>
    private CombatShow m_CombatShow1;
    private CombatShow m_CombatShow2;

    private GameObject itemRoot01;
    private GameObject itemRoot02;
    private GameObject itemRoot03;

    /// <summary>
    /// Rebuilds the day-mode view for curStage. Passing false for isNeedInitFakeObj skips
    /// re-initializing the 3D preview, but the flag is forced true when m_FakeObj1 does not exist
    /// yet.
    /// </summary>
    private void UpdateStage(bool isNeedInitFakeObj = true)
    {
        switch (curStage)
        {
            // Each branch swaps the label art and highlights the selected day's side button with
            // "FirstRechargeSideBtn2". FRS_NotReceive and FRS_FirstDay both fall through to
            // default.
            case FirstRechargeStage.FRS_SecondDay:
                
                m_LabelSprite_1_1.GetComponent<UISprite>().spriteName = "FirstRecharge_8";
                m_labelSprite_1.GetComponent<UISprite>().spriteName = "FirstRecharge_9";
                m_LabelSprite_2_1.SetActive(true);
                m_LabelSprite_2_1.GetComponent<UISprite>().spriteName = "RechargeLabel3";
                m_LabelSprite_2_2.SetActive(false);
                m_RightLabel.SetActive(true);
                m_RightLabel.GetComponent<UISprite>().spriteName = "RechargeLabel4";

                m_FirstDayBtn.GetComponent<GrayUISprite>().spriteName = "FirstRechargeSideBtn";
                m_SecondDayBtn.GetComponent<GrayUISprite>().spriteName = "FirstRechargeSideBtn2";
                m_ThirdDayBtn.GetComponent<GrayUISprite>().spriteName = "FirstRechargeSideBtn";
                break;
            case FirstRechargeStage.FRS_ThirdDay:

                m_LabelSprite_1_1.GetComponent<UISprite>().spriteName = "FirstRecharge_10";
                m_labelSprite_1.GetComponent<UISprite>().spriteName = "FirstRecharge_11";
                m_LabelSprite_2_1.SetActive(true);
                m_LabelSprite_2_1.GetComponent<UISprite>().spriteName = "RechargeLabel5";
                m_LabelSprite_2_2.SetActive(false);
                m_RightLabel.SetActive(true);
                m_RightLabel.GetComponent<UISprite>().spriteName = "RechargeLabel6";

                m_FirstDayBtn.GetComponent<GrayUISprite>().spriteName = "FirstRechargeSideBtn";
                m_SecondDayBtn.GetComponent<GrayUISprite>().spriteName = "FirstRechargeSideBtn";
                m_ThirdDayBtn.GetComponent<GrayUISprite>().spriteName = "FirstRechargeSideBtn2";
                break;
            default:
                
                m_LabelSprite_1_1.GetComponent<UISprite>().spriteName = "FirstRecharge_4";
                m_labelSprite_1.GetComponent<UISprite>().spriteName = "FirstRecharge_5";
                m_LabelSprite_2_1.SetActive(true);
                m_LabelSprite_2_1.GetComponent<UISprite>().spriteName = "RechargeLabel";
                m_LabelSprite_2_2.SetActive(false);
                m_RightLabel.SetActive(false);

                m_FirstDayBtn.GetComponent<GrayUISprite>().spriteName = "FirstRechargeSideBtn2";
                m_SecondDayBtn.GetComponent<GrayUISprite>().spriteName = "FirstRechargeSideBtn";
                m_ThirdDayBtn.GetComponent<GrayUISprite>().spriteName = "FirstRechargeSideBtn";
                break;
        }

        // Example: FRS_SecondDay (2) gives index 1, so the second day shows its selected label and
        // the other two days show normal labels. FRS_NotReceive (0) gives -1, so every day shows
        // its normal label.
        int selectedChildIndex = (int)curStage-1;
        for (int i = 0; i < 3; i++)
        {
            m_btnSelectLbls[i].gameObject.SetActive(i == selectedChildIndex);
            m_btnLbls[i].gameObject.SetActive(!(i == selectedChildIndex));
        }

        // RefreshAwBtnSt reads curStage, so it runs only after the stage is final.
        RefreshAwBtnSt();

        // Only FRS_FirstDay sets a non-zero idOffset: MenPai / 10 - 1 with integer division, so
        // MenPai 30 gives 2. For FRS_NotReceive no case matches, and the four ids keep their
        // previous values.
        int idOffset = 0;
        switch ((FirstRechargeStage)curStage)
        {
            case FirstRechargeStage.FRS_FirstDay:
                PetModelId = 2100;
                WeaponModelId = 2101;
                PetPowerNum = 2102;
                WeaponPowerNum = 2103;
                idOffset = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
                break;
            case FirstRechargeStage.FRS_SecondDay:
                PetModelId = 2112;
                WeaponModelId = 2113;
                PetPowerNum = 2117;
                WeaponPowerNum = 2116;
                break;
            case FirstRechargeStage.FRS_ThirdDay:
                PetModelId = 2114;
                WeaponModelId = 2115;
                PetPowerNum = 2118;
                WeaponPowerNum = 2119;
                break;
        }

        // Sets the final visibility for this mode: the day-mode background and first top sprite
        // are shown, the label sprites and right label are hidden, and the claim button is shown.
        m_Sprite.SetActive(true);
        m_Sprite_2.SetActive(false);
        m_TopSprite_1.SetActive(true);
        m_TopSprite_2.SetActive(false);
        m_LabelSprite_1_1.SetActive(false);
        m_LabelSprite_1_2.SetActive(false);
        m_LabelSprite_2_1.SetActive(false);
        m_LabelSprite_2_2.SetActive(false);
        m_labelSprite_1.SetActive(false);
        m_labelSprite_2.SetActive(false);
        m_RightLabel.SetActive(false);
        m_Btn.SetActive(true);

        // A freshly created FakeObject has not been initialized yet, so the flag is forced true.
        if (m_FakeObj1 == null)
        {
            m_FakeObj1 = new FakeObject();
            isNeedInitFakeObj = true;
        }
        // The fake object is built from the WeaponModelId config's Param. The render target of the
        // FakeObjRoot camera is then shown in m_Texture1.
        FB_ClientConfig tConfig = FB_ClientConfigProvider.Instance.GetDataById(WeaponModelId);

       
        if (isNeedInitFakeObj)
        {
            m_FakeObj1.initFakeObject(tConfig.Param, GameManager.gameManager.ActiveScene.FakeObjTrans,
            GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
        }

        m_Texture1.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        m_Texture1.gameObject.SetActive(true);

        tConfig = FB_ClientConfigProvider.Instance.GetDataById(PetModelId);
        // The pet model row is the config Param plus idOffset; for example, Param 100 with MenPai
        // 20 loads FB_CharModel 101 on the first day. If the row is missing, ShowUIModel is
        // skipped.
        FB_CharModel tModelInfo = FB_CharModelProvider.Instance.GetDataById(tConfig.Param + idOffset);
        if (tModelInfo != null)
        {
            m_Model.ShowUIModel(tModelInfo.ResPath, tModelInfo.Id);
        }

        // When a power config is missing, SetCombat is skipped and the widget is left as it was.
        tConfig = FB_ClientConfigProvider.Instance.GetDataById(WeaponPowerNum);
        if (tConfig != null)
        {
            m_CombatShow1.SetCombat(tConfig.Param, false, true);
        }

        tConfig = FB_ClientConfigProvider.Instance.GetDataById(PetPowerNum);
        if (tConfig != null)
        {
            m_CombatShow2.SetCombat(tConfig.Param, false, true);
        }

        m_FinishedRechargedLabelObj.SetActive(false);
        m_RechargedLabelObj.SetActive(false);

        // The charge data is divided by 10 with integer division before display (285 becomes
        // "28"); the label is then hidden.
        m_RechargedValue.text = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ACTIVITY_CHARGE) / 10).ToString();
        m_RechargedValue.gameObject.SetActive(false);

        // UpdateItemList also reads curStage to pick the gift row.
        UpdateItemList();
    }

    public void InitFirstRecharge()
    {
        // Old combat widgets are hidden, then fresh ones are taken from the mCombatPowerPrefab
        // template, and CheckAndAddComp supplies the CombatShow component on each.
        NGUITools.HideChildren(m_CombatRoot1, itemRoot02);
        NGUITools.HideChildren(m_CombatRoot2, itemRoot02);

        GameObject tShowCombatPrefab = NGUITools.GetChild(m_CombatRoot1, itemRoot02, mCombatPowerPrefab);
        m_CombatShow1 = CheckAndAddComp<CombatShow>(tShowCombatPrefab);

        tShowCombatPrefab = NGUITools.GetChild(m_CombatRoot2, itemRoot02, mCombatPowerPrefab);
        m_CombatShow2 = CheckAndAddComp<CombatShow>(tShowCombatPrefab);

        // Picks the first day whose bit in the reward bitmask is clear: a mask of 2 (bit 1 set)
        // yields FRS_SecondDay. If bits 1, 2 and 3 are all set (mask 14), curStage stays
        // FRS_NotReceive.
        curStage = FirstRechargeStage.FRS_NotReceive;
        for (int i = 1; i <= 3; i++)
        {
            if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ACTIVITY_CHARGE_REWARD) & (1 << i)) == 0u)
            {
                curStage = (FirstRechargeStage)i;
                break;
            }
        }

        // updateBtnState(true) calls UpdateStage(true) only when the charge data is positive.
        // Otherwise it selects day 1 through BtnOnSelect, which also runs UpdateStage.
        updateBtnState(true);

        InitEffectAw();
    }

    public void InitSecondRecharge()
    {

        NGUITools.HideChildren(m_CombatRoot1, itemRoot02);
        NGUITools.HideChildren(m_CombatRoot2, itemRoot02);

        // FRS_Invalid marks this mode for UpdateItemList and OnClickRecharge.
        curStage = FirstRechargeStage.FRS_Invalid;

        // Button text priority: if EMFI_ACTIVITY_CHARGE_BUY is set, text 2011410; if the flag is
        // clear and the charge data is at least 285, text 2011402; otherwise 2011401. The same 285
        // test appears in OnClickRecharge, so the label and the click action agree.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMFI_ACTIVITY_CHARGE_BUY))
        {
            m_ButtonLabel.text = StrDictionary.GetClientDictionaryString(2011410);
        }
        else if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMFI_ACTIVITY_CHARGE_BUY)
            && GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ACTIVITY_CHARGE) >= 285)
        {
            m_ButtonLabel.text = StrDictionary.GetClientDictionaryString(2011402);
        }
        else
        {
            m_ButtonLabel.text = StrDictionary.GetClientDictionaryString(2011401);
        }

        GameObject tShowCombatPrefab = NGUITools.GetChild(m_CombatRoot1, itemRoot02, mCombatPowerPrefab);
        m_CombatShow1 = CheckAndAddComp<CombatShow>(tShowCombatPrefab);

        tShowCombatPrefab = NGUITools.GetChild(m_CombatRoot2, itemRoot02, mCombatPowerPrefab);
        m_CombatShow2 = CheckAndAddComp<CombatShow>(tShowCombatPrefab);

        PetModelId = 2108;
        WeaponModelId = 2109;
        PetPowerNum = 2110;
        WeaponPowerNum = 2111;

        m_Sprite.SetActive(false);
        m_Sprite_2.SetActive(true);
        m_TopSprite_1.SetActive(false);
        m_TopSprite_2.SetActive(true);
        m_RightLabel.SetActive(false);
        m_Btn.SetActive(false);

        m_LabelSprite_1_1.SetActive(false);
        m_LabelSprite_1_2.SetActive(false);
        m_LabelSprite_2_1.SetActive(false);
        m_LabelSprite_2_2.SetActive(false);
        m_labelSprite_1.SetActive(false);
        m_labelSprite_2.SetActive(false);

        if (m_FakeObj1 == null)
        {
            m_FakeObj1 = new FakeObject();
        }
        // Unlike UpdateStage, this path re-initializes the fake object on every call and uses the
        // pet Param without an offset.
        FB_ClientConfig tConfig = FB_ClientConfigProvider.Instance.GetDataById(WeaponModelId);
        m_FakeObj1.initFakeObject(tConfig.Param, GameManager.gameManager.ActiveScene.FakeObjTrans,
            GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);

        m_Texture1.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        m_Texture1.gameObject.SetActive(true);

        tConfig = FB_ClientConfigProvider.Instance.GetDataById(PetModelId);
        FB_CharModel tModelInfo = FB_CharModelProvider.Instance.GetDataById(tConfig.Param );
        if (tModelInfo != null)
        {
            m_Model.ShowUIModel(tModelInfo.ResPath, tModelInfo.Id);
        }

        tConfig = FB_ClientConfigProvider.Instance.GetDataById(WeaponPowerNum);
        if (tConfig != null)
        {
            m_CombatShow1.SetCombat(tConfig.Param, false, true);
        }

        tConfig = FB_ClientConfigProvider.Instance.GetDataById(PetPowerNum);
        if (tConfig != null)
        {
            m_CombatShow2.SetCombat(tConfig.Param, false, true);
        }

        m_FinishedRechargedLabelObj.SetActive(false);
        m_RechargedLabelObj.SetActive(false);

        UpdateItemList();

        InitEffectAw();
    }

    /// <summary>
    /// Handler for Event_UpdateFirstRechargeUIModel; it only toggles the model's visibility.
    /// </summary>
    private void UpdateUIModel(bool bShow)
    {
        if (m_Model != null)
        {
            m_Model.gameObject.SetActive(bShow);
        }
    }

    /// <summary>
    /// Sets each day's red point, then the claim button. isNeedRefeash triggers UpdateStage, and an
    /// isFromEvent of true passes false so an event-driven refresh keeps the existing preview.
    /// </summary>
    private void updateBtnState(bool isNeedRefeash = false, bool isFromEvent = false)
    {
        // With no charge data the red points are left untouched and day 1 is selected.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ACTIVITY_CHARGE) > 0)
        {
            // FirstRechargeTime is read as ticks. CurServerTime is multiplied by 10000, which
            // converts milliseconds to ticks. Days are counted from midnight of the first-recharge
            // day.
            DateTime firstRechargeTime = new DateTime(GameManager.gameManager.PlayerDataPool.FirstRechargeTime);
            DateTime firstRechargeDate = new DateTime(firstRechargeTime.Year, firstRechargeTime.Month, firstRechargeTime.Day);
            DateTime nowDate = new DateTime(ServerTimeHelper.CurServerTime * 10000);

            TimeSpan tSpan = nowDate - firstRechargeDate;
            // Example: first recharge at 22:00 on day D, and now is 01:00 on D+1. The span from D
            // 00:00 is 1 day 1 hour, so tmpDays is 1 and days 1 and 2 count as open.
            int tmpDays = tSpan.Days;

            for (int i = 1; i <= 3; i++)
            {
                // Day i is open when tmpDays >= i - 1. Its red point shows only if the day is open
                // and its bit (1 << i) in the reward bitmask is still clear; a mask of 2 means day
                // 1 is claimed.
                if (nowDate >= firstRechargeTime && tmpDays >= i - 1)
                {
                    //第二天开启，有充值数据则可点击,每日只能领取一次奖励
                    if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ACTIVITY_CHARGE_REWARD) & (1 << i)) == 0u)
                    {
                        m_btnRedPoints[i - 1].SetActive(true);
                    }
                    else
                    {
                        m_btnRedPoints[i - 1].SetActive(false);
                    }
                }
                else
                {
                    m_btnRedPoints[i - 1].SetActive(false);
                }
            }

            RefreshAwBtnSt();

            if (isNeedRefeash)
            {
                UpdateStage(!isFromEvent);
            }
        }
        else
        {
            BtnOnSelect(1);
        }
    }

    /// <summary>
    /// Applies the same date rule as updateBtnState, but to curStage only. Open and unclaimed gives
    /// text 2011414 with the button enabled; open and claimed gives 2011410 with it disabled; not
    /// yet open gives 2011413 enabled, so OnClickRecharge can show its tip. Without charge data
    /// nothing changes.
    /// </summary>
    private void RefreshAwBtnSt()
    {
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ACTIVITY_CHARGE) > 0)
        {
            DateTime firstRechargeTime = new DateTime(GameManager.gameManager.PlayerDataPool.FirstRechargeTime);
            DateTime firstRechargeDate = new DateTime(firstRechargeTime.Year, firstRechargeTime.Month, firstRechargeTime.Day);
            DateTime nowDate = new DateTime(ServerTimeHelper.CurServerTime * 10000);

            TimeSpan tSpan = nowDate - firstRechargeDate;
            int tmpDays = tSpan.Days;

            if (nowDate >= firstRechargeTime && tmpDays >= (int)curStage - 1)
            {
                //第二天开启，有充值数据则可点击,每日只能领取一次奖励
                if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ACTIVITY_CHARGE_REWARD) & (1 << (int)curStage)) == 0u)
                {
                    m_ButtonLabel.text = StrDictionary.GetClientDictionaryString(2011414);
                    SetBtnEffectSt(true);
                }
                else
                {
                    m_ButtonLabel.text = StrDictionary.GetClientDictionaryString(2011410);
                    SetBtnEffectSt(false);
                }
            }
            else
            {
                m_ButtonLabel.text = StrDictionary.GetClientDictionaryString(2011413);
                SetBtnEffectSt(true);
            }
        }
    }

    /// <summary>
    /// Enables the claim button and its effect together; SetActive is called only when the effect's
    /// state differs.
    /// </summary>
    private void SetBtnEffectSt(bool flag)
    {
        m_Btn_2.isEnabled = flag;
        if (m_Effect_Btn.activeSelf != flag)
        {
            m_Effect_Btn.SetActive(flag);
        }
    }

    /// <summary>
    /// A name that does not parse as an integer logs an error and returns. Clicking the current day
    /// does nothing.
    /// </summary>
    private void SelectBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);

        int index = -1;
        if (!Int32.TryParse(go.name, out index))
        {
            LogModule.ErrorLog("預製體按鈕名稱錯誤");
            return;
        }

        if ((int)curStage == index)
        {
            return;
        }
        BtnOnSelect(index);
    }

    /// <summary>
    /// Casts the index straight to FirstRechargeStage and rebuilds the view with the preview
    /// re-initialized.
    /// </summary>
    private void BtnOnSelect(int index)
    {
        curStage = (FirstRechargeStage)index;
        UpdateStage();
    }

    public void InitEffect()
    {
    }

    /// <summary>
    /// Removing the group first keeps repeated calls from stacking copies of the button effect
    /// under m_Effect_Btn.
    /// </summary>
    public void InitEffectAw()
    {
        EffectManager.Instance.RemoveByGroupName("BG_FirstEffect1");
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_chongdianxiaoqian_anniu_01", m_Effect_Btn, 0, "BG_FirstEffect1");
    }

    /// <summary>
    /// Rebuilds the reward grid from an FB_OperationActivityGift row. Day stages map to row 600 +
    /// stage - 1 (first day 600, third day 602), while the second mode uses row 603 and raises the
    /// item root by 30 units.
    /// </summary>
    public void UpdateItemList()
    {
        FB_OperationActivityGift tGiftInfo = null;
        if (curStage != FirstRechargeStage.FRS_Invalid)
        {
            tGiftInfo = FB_OperationActivityGiftProvider.Instance.GetDataById(600 + (int)curStage - 1);
            m_ItemRoot.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            tGiftInfo = FB_OperationActivityGiftProvider.Instance.GetDataById(600 + 3);
            m_ItemRoot.transform.localPosition = new Vector3(0, 30, 0);
        }

        // Existing children are hidden before new ones are fetched from the m_ItemCtrl template.
        // When the gift row is missing, only Reposition and the z pass run.
        NGUITools.HideChildren(m_ItemList, itemRoot01);
        if (tGiftInfo != null)
        {
            // 加載獎勵列表
            CItem tItemInstance1 = new CItem();
            // The job index is MenPai / 10 - 1, the same formula as the first-day model offset.
            // The count label shows only when the amount is above 1.
            int giftJobId = tGiftInfo.GetGiftJobIDList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai/10 - 1);
            tItemInstance1.ItemId = giftJobId;
            GameObject tItemObj1 = NGUITools.GetChild(m_ItemList, itemRoot01, m_ItemCtrl);
            UIItemCtrl tItemCtrl1 = CheckAndAddComp<UIItemCtrl>(tItemObj1);
            tItemCtrl1.ChangeItem(tItemInstance1, m_BitNum);
            // Both job-specific items are named "0" and the common items are named "1" upward, so
            // the name separates job items from common ones.
            tItemCtrl1.gameObject.name = "0";    //这里用UIItemCtrl的gameOjbect的名字来获取索引
            tItemCtrl1.SetBtnOnClickNoneBtnAndNoneGetPath();
            if (tGiftInfo.GiftJobNum > 1)
            {
                UILabel tLabel = tItemCtrl1.transform.Find("ItemCountTxt/label").GetComponent<UILabel>();
                tLabel.text = tGiftInfo.GiftJobNum.ToString();
                tItemCtrl1.transform.Find("ItemCountTxt").gameObject.SetActive(true);
            }
            else
            {
                tItemCtrl1.transform.Find("ItemCountTxt").gameObject.SetActive(false);
            }
            // tag1 marks the first job item and tag2 the second, and only on the first day; common
            // items clear both tags.
            tItemCtrl1.transform.Find("tag/tag1").gameObject.SetActive(curStage == FirstRechargeStage.FRS_FirstDay ? true : false);
            tItemCtrl1.transform.Find("tag/tag2").gameObject.SetActive(false);

            CItem tItemInstance2 = new CItem();
            int twoGiftJobId =  tGiftInfo.GetTwoGiftJobIdList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1);
            tItemInstance2.ItemId = twoGiftJobId;
            GameObject tItemObj2 = NGUITools.GetChild(m_ItemList, itemRoot01, m_ItemCtrl);
            UIItemCtrl tItemCtrl2 = CheckAndAddComp<UIItemCtrl>(tItemObj2);
            tItemCtrl2.ChangeItem(tItemInstance2, m_BitNum);
            tItemCtrl2.gameObject.name = "0";    //这里用UIItemCtrl的gameOjbect的名字来获取索引
            tItemCtrl2.SetBtnOnClickNoneBtnAndNoneGetPath();
            if (tGiftInfo.TwoGiftJobNum > 1)
            {
                UILabel tLabel = tItemCtrl2.transform.Find("ItemCountTxt/label").GetComponent<UILabel>();
                tLabel.text = tGiftInfo.TwoGiftJobNum.ToString();
                tItemCtrl2.transform.Find("ItemCountTxt").gameObject.SetActive(true);
            }
            else
            {
                tItemCtrl2.transform.Find("ItemCountTxt").gameObject.SetActive(false);
            }
            tItemCtrl2.transform.Find("tag/tag1").gameObject.SetActive(false);
            tItemCtrl2.transform.Find("tag/tag2").gameObject.SetActive(curStage == FirstRechargeStage.FRS_FirstDay ? true : false);

            //通用
            for (int i = 0; i < tGiftInfo.GiftIDListLength; i++)
            {
                if (tGiftInfo.GetGiftIDList(i) > 0)
                {
                    CItem tItemInstanceE = new CItem();
                    tItemInstanceE.ItemId = tGiftInfo.GetGiftIDList(i);
                    GameObject tItemObjE = NGUITools.GetChild(m_ItemList, itemRoot01, m_ItemCtrl);
                    UIItemCtrl tItemCtrlE = CheckAndAddComp<UIItemCtrl>(tItemObjE);
                    tItemCtrlE.ChangeItem(tItemInstanceE, m_BitNum);
                    tItemCtrlE.gameObject.name = (i+1).ToString();    //这里用UIItemCtrl的gameOjbect的名字来获取索引
                    tItemCtrlE.SetBtnOnClickNoneBtnAndNoneGetPath();
                    if (tGiftInfo.GetGiftNumList(i) > 1)
                    {
                        UILabel tLabel = tItemCtrlE.transform.Find("ItemCountTxt/label").GetComponent<UILabel>();
                        tLabel.text = tGiftInfo.GetGiftNumList(i).ToString();
                        tItemCtrlE.transform.Find("ItemCountTxt").gameObject.SetActive(true);
                    }
                    else
                    {
                        tItemCtrlE.transform.Find("ItemCountTxt").gameObject.SetActive(false);
                    }
                    tItemCtrlE.transform.Find("tag/tag1").gameObject.SetActive(false);
                    tItemCtrlE.transform.Find("tag/tag2").gameObject.SetActive(false);
                }
            }
        }

        // Reposition runs first to place the children; afterwards each child keeps its x and y and
        // only z is set to -500.
        m_ItemList.GetComponent<UIGrid>().Reposition();
        for (int i = 0; i < m_ItemList.transform.childCount; i++)
        {
            m_ItemList.transform.GetChild(i).localPosition = new Vector3(m_ItemList.transform.GetChild(i).localPosition.x, m_ItemList.transform.GetChild(i).localPosition.y, -500);
        }
    }


    /// <summary>
    /// In the second mode (FRS_Invalid), when the flag is clear and the charge data is at least
    /// 285, a CG_RewardType of Type 14 is sent. Otherwise UI 309 is opened after caching 2 under id
    /// 319.
    /// </summary>
    public void OnClickRecharge(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        if (curStage == FirstRechargeStage.FRS_Invalid)
        {
            if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMFI_ACTIVITY_CHARGE_BUY)
            && GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ACTIVITY_CHARGE) >= 285)
            {
                CG_RewardType tPkg = new CG_RewardType();
                tPkg.Type = 14;
                NetworkSystem.Instance.SendMessage(tPkg);
                GameManager.gameManager.PlayerDataPool.IsYueKaRedPoint = true;

                GameManager.gameManager.PlayerDataPool.ShowTodayRechargeRedPoint = false;
            }
            else
            {
                // The cached values are stored before ShowUI. The callback fires
                // Event_SwitchPanel, which reruns switchPanel on every registered instance.
                UIManager.AddCacheUIInfoToUI(319, 2);
                UIManager.AddCacheUIInfoToUI(309, 1);
                UIManager.ShowUI(309, (bSync, vParam) =>
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                });
            }
        }
        else
        {
            // Day mode uses the same open-day rule as RefreshAwBtnSt. Open and unclaimed sends
            // Type 6 with the day in nParam1, and claimed only refreshes. Not yet open refreshes
            // without re-initializing the preview and shows tip 2011411 or 2011412 for day 2 or 3.
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ACTIVITY_CHARGE) > 0)
            {
                DateTime firstRechargeTime = new DateTime(GameManager.gameManager.PlayerDataPool.FirstRechargeTime);
                DateTime firstRechargeDate = new DateTime(firstRechargeTime.Year, firstRechargeTime.Month, firstRechargeTime.Day);
                DateTime nowDate = new DateTime(ServerTimeHelper.CurServerTime * 10000);

                TimeSpan tSpan = nowDate - firstRechargeDate;
                int tmpDays = tSpan.Days;

                if (nowDate >= firstRechargeTime && tmpDays >= (int)curStage - 1)
                {
                    //第二天开启，有充值数据则可点击,每日只能领取一次奖励
                    if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ACTIVITY_CHARGE_REWARD) & (1 << (int)curStage)) == 0u)
                    {
                        //发送领奖消息给服务端
                        CG_RewardType pkg = new CG_RewardType();
                        pkg.Type = 6;
                        pkg.nParam1 = (int)curStage;
                        NetworkSystem.Instance.SendMessage(pkg);

                        GameManager.gameManager.PlayerDataPool.IsYueKaRedPoint = true;
                    }
                    else
                    {
                        UpdateStage();
                    }
                }
                else
                {
                    UpdateStage(false);
                    if (curStage == FirstRechargeStage.FRS_SecondDay)
                    {
                        MessageTipManager.ShowTips(2011411);
                    }
                    else if (curStage == FirstRechargeStage.FRS_ThirdDay)
                    {
                        MessageTipManager.ShowTips(2011412);
                    }
                }
            }
            else
            {
                // With no charge data yet, 1 is cached under 319 and UI 309 is opened the same way
                // as in the second mode.
                UIManager.AddCacheUIInfoToUI(319, 1);
                UIManager.AddCacheUIInfoToUI(309, 1);
                UIManager.ShowUI(309, (bSync, vParam) =>
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                });
            }
        }
    }

    // 關閉界面
    public void OnClickClose(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1);
        UIManager.CloseUI(319, true);
    }
}

/*
 * Drives the panel for the ShouHuangXi relic. It reads the unlock count, level and config base
 * from the player's ShenShouData and turns them into a config id. From that id it fills four
 * areas: the 3D model with three progress bars on the left, attribute rows on the right (locked or
 * activated list), the skill grid, and the bottom cost, button and combat power. Awake binds
 * widgets from an indexed list, builds the initial view and subscribes to the level-up and
 * model-load events. Buttons only send a request to the server; the refresh and effects run when
 * the level-up event arrives, comparing against remembered old values.
 */
using System.Collections.Generic;
using Games;

using Games.GlobeDefine;
using Games.Item;
using Shark;
using UnityEngine;

/// <summary>
/// Widget references come from the component's indexed attribute list in SetAttributes, so each
/// field is valid only after Awake has run it.
/// </summary>
public class ShenShouHuangXiLogic : ComponentBase
{
	//魂玺Gameobject  

	private Games.FakeObject.FakeObject m_BigIcon; //人物模型

	private UITexture m_TexFakeObj; //fakeobj

	/// <summary>
	/// The left side has three parallel slots (tween, bar sprite, effect), and slot n lights up
	/// once the unlock count reaches n.
	/// </summary>
	private TweenPosition m_LeftTweenPos1;
	private UISprite m_LeftSpriteBar1;
	private GameObject m_LeftEffect1;
	private TweenPosition m_LeftTweenPos2;
	private UISprite m_LeftSpriteBar2;
	private GameObject m_LeftEffect2;
	private TweenPosition m_LeftTweenPos3;
	private UISprite m_LeftSpriteBar3;
	private GameObject m_LeftEffect3;
	private GameObject m_LeftPeiyangEffect;
	private CombatShow m_Combat;
	private GameObject m_AttrBigEffect; //属性大特效
	// 右侧
	private GameObject m_LockParent;  //未激活属性的父节点
	private GameObject m_AttrParent;  //已激活属性的父节点

	private UIScrollView m_AttrScrollView;
	private UIGrid m_AttrGrid;
	private GameObject m_AttrPrefab;  //激活情况下的属性Prefab
	private UIScrollView m_LockScrollView;
	private UIGrid m_LockGrid;
	private GameObject m_LockPrefab;  //未激活情况下的属性Prefab
	private UIScrollView m_SkillScrollView;
	private UIGrid m_SkillGrid;
	private GameObject m_SkillPrefab; //技能Prefab

    //底部进阶
    private UIItemCtrl m_ItemCtrl;
    private GameObject m_JiHuoBtn;//激活按钮
    private GameObject m_JiHuoRedPoint;
    private GameObject m_LevelUpBtn;//升级按钮
    private GameObject m_LevelUpRedPoint;
    private GameObject m_SureBtn;
    private GameObject m_MaxLevel;//已满级

    /// <summary>
    /// Unlock stages needed before activation; also bounds the locked-config loop in OnInitData,
    /// which is inclusive and so reads four configs.
    /// </summary>
    private int m_MaxUnLockCount = 3;
    /// <summary>
    /// Model id passed to initFakeObject for the left-side display.
    /// </summary>
    private int m_fakeobjId = 210200;

    private string EFFECT_NAME_Attr = "WS_UI_shuxingtisheng_01_tip";
    private string EFFECT_NAME_QieHuan = "BG_ui_Shouhuangxi_01_Qiehuan";
    private string EFFECT_NAME_LeftEffect = "6_Public_ShenShouHuangXi_jihuo_01";
    private string EFFECT_NAME_LeftComJiHuo = "WS_UI_ShenShouHuangXi_2_jihuo";
    private string EFFECT_NAME_SkillEffect = "WS_UI_jinengshengji_01";
    private string EFFECT_NAME_PYCC = "WS_UI_ShenShouHuangXi_3_PYCG";
    private string EFFECT_NAME_PYWC = "WS_UI_ShenShouHuangXi_4_PYWC";


    /// <summary>
    /// Read from the data pool on every access, so each refresh sees the latest server-updated
    /// values.
    /// </summary>
    private ShenShouData ShenShouData { get { return (GameManager.gameManager.PlayerDataPool.ShenShouData); } }

    /// <summary>
    /// Level &gt; 0 gives 2 * param + level; otherwise param + unlock count. With param 100: unlock
    /// 2 and level 0 gives 102, and level 3 gives 203.
    /// </summary>
    private int m_CurConfigId;
    /// <summary>
    /// These two old values let UpdateLevelUpSuccess tell which transition just happened; it
    /// overwrites them only after all refresh calls.
    /// </summary>
    private int m_OldUnLock;
    private int m_OldLevel;

    private int m_ShouHuangXiParam; //镇魂玺对应的配置参数
    /// <summary>
    /// One attribute bonus from an unlock-stage config, with the config id it came from.
    /// </summary>
    private struct LockAttrData
    {
        public int LockAttrId;
        public int LockAttrValue;
        public int LockConfigId;
    }
    /// <summary>
    /// Filled once in OnInitData and reused by both branches of UpdateRightAttrList.
    /// </summary>
    List<LockAttrData> LockAttrList;
    /// <summary>
    /// SetAttributes must run first, because OnInitData writes into the widgets it binds.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
        OnInitData();
        HandelOnEnable();
    }

    /// <summary>
    /// Registered handlers must match those removed in OnDestroy exactly, or events keep calling
    /// into a destroyed panel.
    /// </summary>
    private void HandelOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShouHuangXiLevelUp, UpdateLevelUpSuccess);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_FakeObjLoadOver, OnFakeObjLoad);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShouHuangXiLevelUp, UpdateLevelUpSuccess);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_FakeObjLoadOver, OnFakeObjLoad);
        if (m_BigIcon != null)
        {
            // Hides the shared model when the panel is destroyed.
            m_BigIcon.HideFakeObj(true);
        }
    }

    /// <summary>
    /// Indices are fixed positions in the prefab's object list, so reordering that list in the
    /// prefab silently rebinds the wrong widgets.
    /// </summary>
    private void SetAttributes()
    {
        var attributeList = GetAttrList();
        List<GameObject> gris = attributeList.m_lstGameObj;

        m_AttrScrollView = gris[0].GetComponent<UIScrollView>();
        m_AttrGrid = gris[1].GetComponent<UIGrid>();
        m_AttrPrefab = gris[2];
        m_SkillScrollView = gris[3].GetComponent<UIScrollView>();
        m_SkillGrid = gris[4].GetComponent<UIGrid>();
        m_SkillPrefab = gris[5];
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(gris[6]);
        m_JiHuoRedPoint = gris[9];
        m_LevelUpRedPoint = gris[11];
        m_TexFakeObj = gris[13].GetComponent<UITexture>();
        m_LockScrollView = gris[14].GetComponent<UIScrollView>();
        m_LockGrid = gris[15].GetComponent<UIGrid>();
        m_LockPrefab = gris[16];
        m_LockParent = gris[17];
        m_AttrParent = gris[18];
        m_LeftTweenPos1 = gris[19].GetComponent<TweenPosition>();
        m_LeftSpriteBar1 = gris[20].GetComponent<UISprite>();
        m_LeftEffect1 = gris[21];
        m_LeftTweenPos2 = gris[22].GetComponent<TweenPosition>();
        m_LeftSpriteBar2 = gris[23].GetComponent<UISprite>();
        m_LeftEffect2 = gris[24];
        m_LeftTweenPos3 = gris[25].GetComponent<TweenPosition>();
        m_LeftSpriteBar3 = gris[26].GetComponent<UISprite>();
        m_LeftEffect3 = gris[27];
        m_AttrBigEffect = gris[28];
        m_MaxLevel = gris[29];
        m_LeftPeiyangEffect = gris[33];
        m_Combat = CheckAndAddComp<CombatShow>(gris[31]);

        List<UIButton> buttons = attributeList.m_lstUIButton;
        // All three buttons go to the same handler, so the request carries no choice between
        // activation, level-up and confirm.
        m_LevelUpBtn = buttons[0].gameObject;
        m_JiHuoBtn = buttons[1].gameObject;
        m_SureBtn = buttons[2].gameObject;
        Utils.RegistButtonOnClickEnvent(buttons[0], LevelUpBtnOnClick);
        Utils.RegistButtonOnClickEnvent(buttons[1], LevelUpBtnOnClick);
        Utils.RegistButtonOnClickEnvent(buttons[2], LevelUpBtnOnClick);


    }

    private void OnInitData()
    {
        // The config base comes from the player data, not from the panel.
        m_ShouHuangXiParam = ShenShouData.ShouHuangXiParam;
        if (ShenShouData.ShouHuangXiLevel > 0)
        {
            // Same id formula as UpdateLevelUpSuccess; the two must stay in step.
            m_CurConfigId = 2 * m_ShouHuangXiParam + ShenShouData.ShouHuangXiLevel;
        }
        else
        {
            m_CurConfigId = m_ShouHuangXiParam + ShenShouData.ShouHuangXiUnLockCount;
        }
        m_OldUnLock = ShenShouData.ShouHuangXiUnLockCount;
        m_OldLevel = ShenShouData.ShouHuangXiLevel;
        LockAttrList = new List<LockAttrData>();
        // Uses <=, so configs param+0 through param+3 are scanned: four in total with
        // m_MaxUnLockCount at 3.
        for (int index = 0; index <= m_MaxUnLockCount; index++)
        {
             FB_ShouHuangXiLevelUp config = FB_ShouHuangXiLevelUpProvider.Instance.GetDataById(m_ShouHuangXiParam + index);
            if (config != null)
            {
                for (int i = 0; i < config.AttrIdListLength; i++)
                {
                    // -1 in either list marks an empty slot; those entries are skipped.
                    if(config.GetAttrIdList(i)!=-1&&config.GetAttrValueList(i)!=-1)
                    {
                        LockAttrData lockData;
                        lockData = new LockAttrData();
                        lockData.LockAttrId = config.GetAttrIdList(i);
                        lockData.LockAttrValue = config.GetAttrValueList(i);
                        lockData.LockConfigId = config.Id;
                        LockAttrList.Add(lockData);
                    }
                    
                }
            } 
        }


        // CreateFakeObj must precede UpdateFakeObjMaterial, whose OnFakeObjLoad call needs
        // m_BigIcon. If the model is not loaded yet, that call returns early and the load event
        // repeats it later.
        CreateFakeObj();
        CreateSkillList();
        UpdateFakeObjMaterial();
        UpdateRightAttrList();
        UpdateBottomDes();
        UpdateShowRedPoint();
    }


    private void CreateFakeObj()
    {
        // Reuses an existing model object instead of creating a second one.
        if (m_BigIcon == null)
        {
            m_BigIcon = new Games.FakeObject.FakeObject(); 
        }
        m_BigIcon.initFakeObject(m_fakeobjId, GameManager.gameManager.ActiveScene.FakeObjTrans,
        GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
        m_BigIcon.HideWeapons();
        // The model is drawn by the scene's fake-object camera, and its render texture is shown
        // through this UITexture.
        m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
    }

    /// <summary>
    /// The id argument is not checked, so any load event refreshes this model, and -1 is passed for
    /// direct calls. Gray is set to 1 while unlocks are incomplete and to 0 once they are complete
    /// but the relic is unactivated; after activation it is left as it was.
    /// </summary>
    private void OnFakeObjLoad(int fakeObjId)
    {
        if (m_BigIcon == null)
        {
            return;
        }
        if (m_BigIcon.ObjAnim == null)
        {
            return;
        }

        GameObject clone = m_BigIcon.FakeObjModel;
        // The two model parts are shown only once the level is above zero.
        var findAlpha = clone.transform.Find("Model/effect_JH");
        if (findAlpha != null)
        {
            findAlpha.gameObject.SetActive(ShenShouData.ShouHuangXiLevel > 0);
        }
        var find = clone.transform.Find("Model/shouhuangxi_01").GetChild(0);
        if (find != null)
        {
            find.gameObject.SetActive(ShenShouData.ShouHuangXiLevel > 0);
        }



        // Every child MeshRenderer, including inactive ones, gets the shader's _GrayRange value.
        if (ShenShouData.ShouHuangXiUnLockCount < m_MaxUnLockCount)
        {
            MeshRenderer[] renders = clone.GetComponentsInChildren<MeshRenderer>(true);
            foreach (Renderer render in renders)
            {
                render.material.SetFloat("_GrayRange", 1f);
            }
        }
        else
        {
            if (ShenShouData.ShouHuangXiLevel == 0)
            {
                MeshRenderer[] renders = clone.GetComponentsInChildren<MeshRenderer>(true);
                foreach (Renderer render in renders)
                {
                    render.material.SetFloat("_GrayRange", 0f);
                }
            }
        }
    }

    private void OnFakeObjJiHuoEffect()
    {
        if (m_BigIcon == null)
        {
            return;
        }
        if (m_BigIcon.ObjAnim == null)
        {
            return;
        }
        Transform effecttransform = m_BigIcon.FakeObjModel.transform.Find("EffectPoint");
        if (effecttransform == null)
        {
            return;
        }
        EffectManager.Instance.CreateEffect("WSUIeffect/" + EFFECT_NAME_LeftEffect, effecttransform.gameObject, 0, EFFECT_NAME_LeftEffect, -1);
    }

    /// <summary>
    /// Each bar goes white, enables its tween and shows its effect when the count reaches its
    /// index. For example, an unlock count of 2 lights bars 1 and 2 and leaves bar 3 black.
    /// </summary>
    private void UpdateFakeObjMaterial(bool showEffect = false)
    {
        OnFakeObjLoad(-1);
        int unlockCount = ShenShouData.ShouHuangXiUnLockCount;
        m_LeftTweenPos1.enabled = unlockCount >= 1;
        m_LeftTweenPos2.enabled = unlockCount >= 2;
        m_LeftTweenPos3.enabled = unlockCount >= 3;
        m_LeftEffect1.SetActive(unlockCount >= 1);
        m_LeftEffect2.SetActive(unlockCount >= 2);
        m_LeftEffect3.SetActive(unlockCount >= 3);

        m_LeftSpriteBar1.color = (unlockCount >= 1) ? Color.white : Color.black;
        m_LeftSpriteBar2.color = (unlockCount >= 2) ? Color.white : Color.black;
        m_LeftSpriteBar3.color = (unlockCount >= 3) ? Color.white : Color.black;

        // Fires only on the step from level 0 to level 1 with all unlocks done. m_OldLevel still
        // holds the previous level here because it is updated after this call.
        if (unlockCount >= m_MaxUnLockCount && m_OldLevel == 0 && ShenShouData.ShouHuangXiLevel == 1)
        {
            OnFakeObjJiHuoEffect();
        }


        // Per-bar effects play only before activation and only when the caller asks, which is the
        // level-up path and not the initial build.
        if (ShenShouData.ShouHuangXiLevel > 0 || !showEffect)
        {
            return;
        }

        // Plays the effect on the bar matching the stage just reached.
        if (unlockCount == 1)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/" + EFFECT_NAME_LeftComJiHuo, m_LeftTweenPos1.gameObject, 0, EFFECT_NAME_LeftComJiHuo, 1000);
        }
        else if (unlockCount == 2)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/" + EFFECT_NAME_LeftComJiHuo, m_LeftTweenPos2.gameObject, 0, EFFECT_NAME_LeftComJiHuo, 1000);
        }
        else if (unlockCount == 3)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/" + EFFECT_NAME_LeftComJiHuo, m_LeftTweenPos3.gameObject, 0, EFFECT_NAME_LeftComJiHuo, 1000);
        }
    }

    /// <summary>
    /// All four bottom states are hidden first, then exactly one path below turns on what it needs.
    /// </summary>
    private void UpdateBottomDes()
    {
        m_LevelUpBtn.SetActive(false);
        m_JiHuoBtn.SetActive(false);
        m_SureBtn.SetActive(false);
        m_MaxLevel.SetActive(false);

        // Unlocks are full but the relic is not yet activated, so only the confirm button shows
        // and no cost is displayed.
        if (ShenShouData.ShouHuangXiUnLockCount >= m_MaxUnLockCount && ShenShouData.ShouHuangXiLevel == 0)
        {
            m_SureBtn.SetActive(true);
            m_ItemCtrl.gameObject.SetActive(false);
        }
        else if (FB_ShouHuangXiLevelUpProvider.Instance.GetDataById(m_CurConfigId + 1) == null)
        {
            m_MaxLevel.SetActive(true);
            m_ItemCtrl.gameObject.SetActive(false);
        }
        else
        {
            // The activate button shows before activation and the level-up button after; both lead
            // to the same request.
            m_JiHuoBtn.SetActive(ShenShouData.ShouHuangXiLevel <= 0);
            m_LevelUpBtn.SetActive(ShenShouData.ShouHuangXiLevel > 0);
        m_ItemCtrl.gameObject.SetActive(transform);
            UpdateCostItem();
        }
        // Runs on every path, so combat power is refreshed even at max level.
        UpdatePowerByLevel();
    }

    /// <summary>
    /// Both lists reuse child rows by index through GetOrCreateGo, then SetChildActiveFalse hides
    /// rows left over from a longer previous fill.
    /// </summary>
    private void UpdateRightAttrList()
    {
        int level = ShenShouData.ShouHuangXiLevel;

        bool isJiHuo = level > 0;
        m_AttrParent.SetActive(isJiHuo);
        m_LockParent.SetActive(!isJiHuo);
        if (isJiHuo)
        {
            // Same id as m_CurConfigId in the activated state.
            FB_ShouHuangXiLevelUp config = FB_ShouHuangXiLevelUpProvider.Instance.GetDataById(2 * m_ShouHuangXiParam + level);
            if (config == null)
            {
                return;
            }
            int index = 0;
            GameObject go;
            // The first row is the level header, and attribute rows follow from index 1.
            go = UITool.GetOrCreateGo(index, m_AttrGrid.transform, m_AttrPrefab);
            CheckAndAddComp<ShenShouHuangXiAttrInfo>(go).UpdateAttrLevel(config.Id);
            go.SetActive(true);
            index++;

            for (int i = 0; i < config.AttrIdListLength; i++)
            {
                int id = config.GetAttrIdList(i);
                int value = config.GetAttrValueList(i);
                // Unlike the locked scan, this skips values of zero or below, not just -1.
                if (id >= 0 && value > 0)
                {

                    go = UITool.GetOrCreateGo(index, m_AttrGrid.transform, m_AttrPrefab);
                    CheckAndAddComp<ShenShouHuangXiAttrInfo>(go).UpdateAttrInfo(config.Id, id, value, i);
                    go.SetActive(true);
                    index++;
                }
            }
            // Unlock-stage bonuses stay listed after activation, appended below the current
            // level's attributes with slot 0.
            for (int j = 0; j < LockAttrList.Count; j++)
            {
                int lockId = LockAttrList[j].LockAttrId;
                int lockValue = LockAttrList[j].LockAttrValue;
                if(lockId>=0&& lockValue >= 0)
                {
                    go = UITool.GetOrCreateGo(index, m_AttrGrid.transform, m_AttrPrefab);
                    CheckAndAddComp<ShenShouHuangXiAttrInfo>(go).UpdateAttrInfo(LockAttrList[j].LockConfigId, lockId, lockValue, 0);
                    go.SetActive(true);
                    index++;
                }
            }

            UITool.SetChildActiveFalse(index, m_AttrGrid.transform);
            m_AttrGrid.Reposition();
            m_AttrScrollView.ResetPosition();
        }
        else
        {
            int index = 0;
            GameObject go;
            for (int i = 0; i < LockAttrList.Count; i++)
            {
                go = UITool.GetOrCreateGo(index, m_LockGrid.transform, m_LockPrefab);
                UpdateRightLockPrefabData(go, LockAttrList[i]);
                // The row is named by its config id so UpdateLevelUpSuccess can parse it back to
                // choose which rows get the effect.
                go.name = LockAttrList[i].LockConfigId.ToString();
                go.SetActive(true);
                index++;
            }

            UITool.SetChildActiveFalse(index, m_LockGrid.transform);
            m_LockGrid.Reposition();
            m_LockScrollView.ResetPosition();
        }
    }

    /// <summary>
    /// A row counts as unlocked when the count required for its config is at most the current
    /// unlock count. Unlocked rows take their own name and value color tags, and locked rows share
    /// one tag for both labels.
    /// </summary>
    private void UpdateRightLockPrefabData(GameObject lockObj, LockAttrData attrData)
    {
        if (lockObj == null)
        {
            return;
        }

        int id = attrData.LockAttrId;
        int value = attrData.LockAttrValue;
        int needCount = ShenShouData.GetRemainderByConfigId(attrData.LockConfigId);
        bool isUnLock = needCount <= ShenShouData.ShouHuangXiUnLockCount;
        string attrNameColor = isUnLock ? "[B8D7FF]" : "[707070]";
        string attrColor = isUnLock ? "[5FFFB9]" : "[707070]";
        // The NGUI color tag is prefixed to the attribute name and its formatted value.
        string attrName = attrNameColor + UITool.GetFormatAttrName(id) + "+" + UIManager.GetAttrValueTxt(value, (EPropertyType)id);

        UIManager.SetLabel(lockObj.transform.Find("AttrName").GetComponent<UILabel>(), attrName);

        // Unlocked rows show a fixed dictionary string; locked rows show how many unlocks are
        // needed.
        string strNeedCount = isUnLock ? StrDictionary.GetClientDictionaryString(30070010) :
            GetJiHuoAttrDes(needCount);

        UIManager.SetLabel(lockObj.transform.Find("UnLock").GetComponent<UILabel>(), attrColor + strNeedCount);
    }

    /// <summary>
    /// Looks up entry 1662012 offset by the count and inserts the result into template entry
    /// 30070009.
    /// </summary>
    private string GetJiHuoAttrDes(int unlockCount)
    {
       string strNum = StrDictionary.GetClientDictionaryString(1662012 + unlockCount);
        string strContent = StrDictionary.GetClientDictionaryString(30070009,strNum);
        return strContent;
    }

    /// <summary>
    /// Builds one row per skill config, once at init. Row names hold the skill key, which
    /// UpdateSkillLockState and OnSkillItemClick parse back.
    /// </summary>
    private void CreateSkillList()
    {
        Dictionary<int, FB_ShouHuangXiSkill> datas = FB_ShouHuangXiSkillProvider.Instance.GetData();
        if (datas == null)
        {
            return;
        }
        int index = 0;
        GameObject go;
        foreach (var item in datas)
        {
            go = UITool.GetOrCreateGo(index, m_SkillGrid.transform, m_SkillPrefab);
            go.name = item.Key.ToString();
            InitSkillInfo(go, item.Value);

            UIEventListener.Get(go).onClick = OnSkillItemClick;
            index++;
        }

        UITool.SetChildActiveFalse(index, m_SkillGrid.transform);
        m_SkillGrid.Reposition();
        m_SkillScrollView.ResetPosition();
    }

    private void InitSkillInfo(GameObject skillItem, FB_ShouHuangXiSkill skillConfig)
    {
        if (skillItem == null || skillConfig == null)
        {
            return;
        }

        FB_PassiveSkillBase skill = FB_PassiveSkillBaseProvider.Instance.GetDataById(skillConfig.PassiveSkillId);
        if (skill == null)
        {
            return;
        }
        UIManager.SetSkillIcon(skillItem.transform.Find("Icon").GetComponent<UISprite>(), skill.Icon);
        // Here isLock is true when the requirement is met, so the lock icon is shown on !isLock.
        // Type 1 compares the unlock count, type 2 the level, and any other type leaves the row
        // locked.
        bool isLock = false;
        if (skillConfig.UnlockType == 1)
        {
            isLock = ShenShouData.ShouHuangXiUnLockCount >= skillConfig.UnlockParam;
        }
        else if (skillConfig.UnlockType == 2)
        {
            isLock = ShenShouData.ShouHuangXiLevel >= skillConfig.UnlockParam;
        }

        skillItem.transform.Find("IsLock").gameObject.SetActive(!isLock);
    }

    /// <summary>
    /// Refresh after a level-up. Here isLock has the opposite sense to InitSkillInfo (true means
    /// still locked), so the icon is set directly from it.
    /// </summary>
    private void UpdateSkillLockState()
    {
        for (int i = 0; i < m_SkillGrid.transform.childCount; i++)
        {
            GameObject skillItem = m_SkillGrid.transform.GetChild(i).gameObject;
            int skillId = 0;
            // Rows whose name does not parse as an int are skipped.
            if (int.TryParse(skillItem.name, out skillId))
            {
                FB_ShouHuangXiSkill found = FB_ShouHuangXiSkillProvider.Instance.GetDataById(skillId);
                if (found != null)
                {
                    bool isLock = false;
                    GameObject effeoct = skillItem.transform.Find("EffectPoint").gameObject;
                    if (found.UnlockType == 1)
                    {
                     
                        isLock = ShenShouData.ShouHuangXiUnLockCount < found.UnlockParam;
                        // The effect plays only when the count equals the requirement, so it marks
                        // the skill unlocked by this step and not earlier ones. Type 1 effects are
                        // limited to before activation.
                        if (ShenShouData.ShouHuangXiUnLockCount == found.UnlockParam && ShenShouData.ShouHuangXiLevel <= 0)
                        {
                            EffectManager.Instance.CreateEffect("WSUIeffect/" + EFFECT_NAME_SkillEffect, effeoct, 0, EFFECT_NAME_SkillEffect,1000);
                        }
                    }
                    else if (found.UnlockType == 2)
                    {
                        isLock = ShenShouData.ShouHuangXiLevel < found.UnlockParam;
                        if (ShenShouData.ShouHuangXiLevel == found.UnlockParam)
                        {
                            EffectManager.Instance.CreateEffect("WSUIeffect/" + EFFECT_NAME_SkillEffect, effeoct, 0, EFFECT_NAME_SkillEffect,1000);
                        }
                    }

                    skillItem.transform.Find("IsLock").gameObject.SetActive(isLock);
                }
            }
        }
    }

    private void UpdateShowRedPoint()
    {
        m_JiHuoRedPoint.SetActive(ShenShouData.CanShowShouHuangXiJiHuoRedPoint());
        m_LevelUpRedPoint.SetActive(ShenShouData.CanShowShouHuangXiLevelUpRedPoint());
    }

    /// <summary>
    /// Shows the cost from the current config row, with the owned count from the backpack. For
    /// example, owning 3 of 5 shows "3/5" with the 3 colored as short.
    /// </summary>
    private void UpdateCostItem()
    {
        FB_ShouHuangXiLevelUp config = FB_ShouHuangXiLevelUpProvider.Instance.GetDataById(m_CurConfigId);
        if (config == null)
        {
            return;
        }
        int need = config.CostItemCount;
        int own = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(config.CostItemId);
        string strown = own < need ? ChatTool.SetTextColor(ColorManager.UINeedGoldColor[1], own.ToString()) : own.ToString();

        CItem ownItem = new CItem();
        ownItem.ItemId = config.CostItemId;
        ownItem.ItemCount = own;
        m_ItemCtrl.SetNeedCount(need);
        m_ItemCtrl.ChangeItem(ownItem);
        m_ItemCtrl.SetBtnOnClickNoneBtn();
        // The pooled builder is recycled only after ToString, since the string must be taken
        // before the builder is returned.
        var builder = MyStrBuilder.Get();
        builder.Append(strown);
        builder.Append("/");
        builder.Append(need);
        string countText = builder.ToString();
        MyStrBuilder.Recycle(builder);
        m_ItemCtrl.SetCountLabel(countText);
    }

    /// <summary>
    /// Sums power over unlock configs param+0 through param+unlock inclusive, plus the current
    /// level config once activated. An unlock count of 0 yields 0, even though config param+0
    /// exists. For example, unlock 2 at level 0 sums configs param, param+1 and param+2.
    /// </summary>
    private void UpdatePowerByLevel()
    {
        int power = 0;
        int unlockCount = ShenShouData.ShouHuangXiUnLockCount;
        if (unlockCount > 0)
        {
            for (int i = 0; i <= unlockCount; i++)
            {
                FB_ShouHuangXiLevelUp config = FB_ShouHuangXiLevelUpProvider.Instance.GetDataById(m_ShouHuangXiParam + i);
                if (config != null)
                {
                    for (int j = 0; j < config.AttrIdListLength; j++)
                    {
                        int attrId = config.GetAttrIdList(j);
                        int attrValue = config.GetAttrValueList(j);
                        if (attrId!=-1 && attrValue!=-1)
                        {
                            power += GetPowerNumByAttrId(attrId, attrValue);
                        }
                    }
                }
            }

            // The level config is added on top of all unlock-stage configs, matching how the
            // activated attribute list keeps both.
            if (ShenShouData.ShouHuangXiLevel > 0)
            {
                FB_ShouHuangXiLevelUp config = FB_ShouHuangXiLevelUpProvider.Instance.GetDataById(m_CurConfigId);
                if (config != null)
                {
                    for (int i = 0; i < config.AttrIdListLength; i++)
                    {
                        int attrId = config.GetAttrIdList(i);
                        int attrValue = config.GetAttrValueList(i);
                        if (attrId!=-1 && attrValue!=-1)
                        {
                            power += GetPowerNumByAttrId(attrId, attrValue);
                        }
                    }
                }
            }
        }
        m_Combat.SetSelectRootCombat(power);
    }

    /// <summary>
    /// Missing power configs and values of zero or below contribute nothing; any fractional part of
    /// the product is dropped by the int cast.
    /// </summary>
    private int GetPowerNumByAttrId(int attrId, int attrValue)
    {
        FB_AttrPowerBase base2 = FB_AttrPowerBaseProvider.Instance.GetDataById(attrId);
        if (base2 != null && attrValue > 0)
        {
            return (int)(base2.Ratio * attrValue);
        }
        return 0;
    }


    /// <summary>
    /// The id is recomputed first because UpdateBottomDes, UpdateCostItem and UpdatePowerByLevel
    /// read it. Effects are chosen by comparing the new state with m_OldLevel and m_OldUnLock,
    /// which are saved only at the end.
    /// </summary>
    private void UpdateLevelUpSuccess()
    {
        if (ShenShouData.ShouHuangXiLevel > 0)
        {
            m_CurConfigId = 2 * m_ShouHuangXiParam + ShenShouData.ShouHuangXiLevel;
        }
        else
        {
            m_CurConfigId = m_ShouHuangXiParam + ShenShouData.ShouHuangXiUnLockCount;
        }
        UpdateRightAttrList();
        UpdateSkillLockState();
        // Passing true allows the per-bar unlock effect for this step.
        UpdateFakeObjMaterial(true);
        UpdateBottomDes();
        UpdateShowRedPoint();


        int unlock = ShenShouData.ShouHuangXiUnLockCount;
        int level = ShenShouData.ShouHuangXiLevel;

        // If already activated before this step, every attribute row plays its own effect.
        if (m_OldLevel > 0)
        {
            int count = m_AttrGrid.transform.childCount;
            for (int index = 0; index < count; index++)
            {
                GameObject go = m_AttrGrid.transform.GetChild(index).gameObject;
                CheckAndAddComp<ShenShouHuangXiAttrInfo>(go).ShowAttrEffect();
            }
        }
        else
        {
            // This is the activation step, so the switch and completion effects play on the left
            // and center points.
            if (level > 0 && unlock == m_MaxUnLockCount)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/" + EFFECT_NAME_QieHuan, m_AttrBigEffect, 0,EFFECT_NAME_QieHuan,1000);
                EffectManager.Instance.CreateEffect("WSUIeffect/" + EFFECT_NAME_PYWC, m_LeftPeiyangEffect, 0, EFFECT_NAME_PYWC, 1000);
            }
            else
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/" + EFFECT_NAME_PYCC, m_LeftPeiyangEffect, 0, EFFECT_NAME_PYCC, 1000);
                int count = m_LockGrid.transform.childCount;
                for (int index = 0; index < count; index++)
                {
                    Transform lockTr = m_LockGrid.transform.GetChild(index);
                    int lvUpId = 0;
                    // Every row whose config id is within the unlocked range gets the effect. For
                    // example, param 100 and unlock 2 lights rows named 100, 101 and 102.
                    if (int.TryParse(lockTr.name, out lvUpId) && lvUpId <= m_ShouHuangXiParam + unlock)
                    {
                        GameObject effePoint = lockTr.Find("Effect").gameObject;
                        // The effect anchor is enabled if hidden, so the created effect is
                        // visible.
                        if (!effePoint.activeSelf)
                        {
                            effePoint.SetActive(true);
                        }
                        EffectManager.Instance.CreateEffect("WSUIeffect/" + EFFECT_NAME_Attr, effePoint, 0, EFFECT_NAME_Attr,1000);
                    }
                }
            }

        }
        // Stored last so the checks above compare against the state before this event.
        m_OldUnLock = unlock;
        m_OldLevel = level;
    }

    private void OnSkillItemClick(GameObject obj)
    {
        // The click point is converted into the first UIRoot's local space, then shifted by half
        // the icon size toward the icon's top-left corner.
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(obj.transform.position);
        UISprite icon = obj.transform.Find("Icon").GetComponent<UISprite>();
        if (icon != null)
        {
            pos.x -= icon.width / 2f;
            pos.y += icon.height / 2f;
        }
        // The tip event fires only inside the UI-open callback, so the tip window exists before it
        // receives the skill id parsed from the row name and the captured position.
        UIManager.ShowUI(624, delegate (bool bSync, object[] vParam)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShouHuangXiSkillTip, int.Parse(obj.name), pos);
        });
    }

    /// <summary>
    /// Sends an empty activation request; the panel changes only when the server's level-up event
    /// arrives.
    /// </summary>
    private void LevelUpBtnOnClick()
    {
        CG_RequestActiveShouHuangXi_Ask req = new CG_RequestActiveShouHuangXi_Ask();
        NetworkSystem.Instance.SendMessage(req);
    }
}

/*
 * Builds the screen that shows another player's profile: the equipment and wing slots, a
 * combat-power display, the basic and advanced attribute lists, and a 3D model of the player
 * rendered into a texture. Awake drives everything in a fixed order. InitInspector binds every
 * field and fills m_EquipDic first, then the player snapshot is read from
 * GameManager.gameManager.OtherPlayerData before the fill methods use it. Three tab buttons switch
 * panels through SetPanel. The model is built at once when face data is already present; otherwise
 * a request goes to the server and CreatFakeObject runs when Event_RequestOtherPlayerFaceInfo
 * fires, a listener that OnEnable registers and OnDisable removes.
 */
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

// 查看他们信息界面
public class OtherPlayerPropertyUILogic : ComponentBase
{
    /// <summary>
    /// Template row for the advanced attribute grid. SetProperty clones it only when the grid has
    /// fewer children than the rows it needs.
    /// </summary>
    public GameObject m_PropertyItem;

    /// <summary>
    /// These public references are overwritten in InitInspector from fixed slots of the attribute
    /// pack, so whatever the inspector assigned is replaced during Awake.
    /// </summary>
    public UILabel xingMing;
    public UISprite jingJieSprite;
    public UILabel dengJi;
    public GameObject dianFengSprite;
    public UILabel zhiYe;
    public UILabel shiLi;
    public UILabel zhiWu;
    public UILabel xianLv;
    public UILabel shengMing;
    public UILabel wuLiGongJiTitle;
    public UILabel wuLiGongJi;
    public UILabel fangYu;
    public UILabel baoJiJiLv;
    public UILabel mingZhong;
    public UILabel shanBi;
    public UILabel m_HuaShenLevel;

    //  ----------v1.1-------
    public UIGrid m_AdvanceAttrGrid; // 进阶属性列表
    /// <summary>
    /// Bound from label slots 14 to 19 of the pack, each carrying the element penetration or
    /// resistance label named beside it.
    /// </summary>
    public UILabel xuanMinChuanTou; // 玄冥穿透
    public UILabel xuanMinDiKang; // 玄冥抵抗
    public UILabel chunYangChuanTou; // 纯阳穿透
    public UILabel chunYangDiKang; // 纯阳抵抗
    public UILabel wuJiChuanTou; // 无极穿透
    public UILabel wuJiDiKang; // 无极抵抗

    /// <summary>
    /// Bound from label slots 20 to 22 of the pack.
    /// </summary>
    public UILabel moQiGongJi; // 魔气攻击
    public UILabel moQiFangYu; // 魔气防御
    public UILabel moQiHuiXue; // 魔气回血

    /// <summary>
    /// Snapshot of the viewed player taken in Awake. InitCombat, InitOtherEquip, SetProperty and
    /// CreatFakeObject all read it, so it must be assigned before any of them runs.
    /// </summary>
    OtherPlayerData m_OtherPlayerData = null;

    /// <summary>
    /// Receives the render target of the fake-object camera, so the UI shows whatever that camera
    /// draws of the model.
    /// </summary>
    public UITexture m_OtherPlayerTex;
    /// <summary>
    /// Created anew by each CreatFakeObject call and hidden in OnDestroy when one exists.
    /// </summary>
    public Games.FakeObject.FakeObject m_FakeObject;

    /// <summary>
    /// The combat prefab is instantiated under this parent once per InitCombat call.
    /// </summary>
    public GameObject m_CombatParent;
    public GameObject m_CombatPrefab;

    //  ----------v2.0-------
    public GameObject StandardTab;
    public GameObject AdvanceTab;
    public GameObject SpecialTab;
    public GameObject StandardTabBtn;
    public GameObject AdvanceTabBtn;
    public GameObject SpecialTabBtn;

    /// <summary>
    /// Only one of these three panels is active after SetPanel runs with 0, 1 or 2.
    /// </summary>
    public GameObject mStandardPanel;
    public GameObject mAdvancePanel;
    public GameObject mSpecialPanel;

    /// <summary>
    /// Maps each equip point to its slot control. InitInspector builds it with eleven entries, and
    /// the loop in Awake and ChangeEquipCtrl both look slots up here.
    /// </summary>
    private Dictionary<EEquipPoint, UIItemCtrl> m_EquipDic = null; // 装备点

    public UIItemCtrl m_EquipWepone; // 武器
    public UIItemCtrl m_EquipClothes; // 衣服
    public UIItemCtrl m_EquipNeclace; // 项链
    public UIItemCtrl m_EquipViceWeapon; // 副武器
    public UIItemCtrl m_EquipGlove; // 护手
    public UIItemCtrl m_EquipHuTui; // 护腿
    public UIItemCtrl m_EquipYaoDai; // 腰带
    public UIItemCtrl m_EquipShoe; // 鞋子
    public UIItemCtrl m_EquipRing1; // 戒指1
    public UIItemCtrl m_EquipRing2; // 戒指2
    public UIItemCtrl m_ShouHu; // 守护

    /// <summary>
    /// The wing slot sits outside m_EquipDic because it is filled from the XingHun table and uses
    /// the EXingHunPos.Wing1 position, not an equip point.
    /// </summary>
    public UIItemCtrl m_ItemCtrlWing;//翅膀的item

    /// <summary>
    /// Computed once in Awake for the OtherPlayerInfo show type and passed to every ChangeItem
    /// call, so all slots on this screen share the same display flags.
    /// </summary>
    private int m_BitNum = 0;

    /// <summary>
    /// Taken from pack object 28 and handed to every slot through SetRolaAtlas before that slot's
    /// first ChangeItem call.
    /// </summary>
    private UIAtlas m_RoleAtlas;


    /// <summary>
    /// Binds fields by fixed positions in the pack's object, label, texture and sprite lists.
    /// Reordering the pack shifts every binding after the change or throws an index-out-of-range
    /// exception, so pack and indices must change together.
    /// </summary>
    private void InitInspector()
    {
        m_EquipDic = new Dictionary<EEquipPoint, UIItemCtrl>();

        var attrPack = GetAttrList();

        // The title component is set up before the tabs because InitTabs receives it.
        UICommonTitle commontitle = CheckAndAddComp<UICommonTitle>(attrPack.m_lstGameObj[0], true);
        commontitle.Init(68, true, false, MONEYTYPE.MT_BandGold, MONEYTYPE.MT_HCoin, MONEYTYPE.MT_BandHCoin, MONEYTYPE.MT_Invalid);

        UICommonRightDiamondTabs tabs = CheckAndAddComp<UICommonRightDiamondTabs>(attrPack.m_lstGameObj[1], true);
        tabs.InitTabs(commontitle, false);

		// Objects 2 to 28 are bound in order: the grid template, panels and tabs first, then the
		// twelve item slots, then the atlas.
		m_PropertyItem = attrPack.m_lstGameObj[2];
		dianFengSprite = attrPack.m_lstGameObj[3];
		m_AdvanceAttrGrid = attrPack.m_lstGameObj[4].GetComponent<UIGrid>();
		m_CombatParent = attrPack.m_lstGameObj[5];
		m_CombatPrefab = attrPack.m_lstGameObj[6];
		StandardTab = attrPack.m_lstGameObj[7];
		AdvanceTab = attrPack.m_lstGameObj[8];
		SpecialTab = attrPack.m_lstGameObj[9];
		StandardTabBtn = attrPack.m_lstGameObj[10];
		AdvanceTabBtn = attrPack.m_lstGameObj[11];
		SpecialTabBtn = attrPack.m_lstGameObj[12];
		mStandardPanel = attrPack.m_lstGameObj[13];
		mAdvancePanel = attrPack.m_lstGameObj[14];
		mSpecialPanel = attrPack.m_lstGameObj[15];
		m_EquipWepone = CheckAndAddComp<UIItemCtrl>(attrPack.m_lstGameObj[16], true);
		m_EquipClothes = CheckAndAddComp<UIItemCtrl>(attrPack.m_lstGameObj[17], true);
		m_EquipNeclace = CheckAndAddComp<UIItemCtrl>(attrPack.m_lstGameObj[18], true);
		m_EquipViceWeapon = CheckAndAddComp<UIItemCtrl>(attrPack.m_lstGameObj[19], true);
		m_EquipGlove = CheckAndAddComp<UIItemCtrl>(attrPack.m_lstGameObj[20], true);
		m_EquipHuTui = CheckAndAddComp<UIItemCtrl>(attrPack.m_lstGameObj[21], true);
		m_EquipYaoDai = CheckAndAddComp<UIItemCtrl>(attrPack.m_lstGameObj[22], true);
		m_EquipShoe = CheckAndAddComp<UIItemCtrl>(attrPack.m_lstGameObj[23], true);
		m_EquipRing1 = CheckAndAddComp<UIItemCtrl>(attrPack.m_lstGameObj[24], true);
		m_EquipRing2 = CheckAndAddComp<UIItemCtrl>(attrPack.m_lstGameObj[25], true);
		m_ShouHu = CheckAndAddComp<UIItemCtrl>(attrPack.m_lstGameObj[26], true);
		m_ItemCtrlWing = CheckAndAddComp<UIItemCtrl>(attrPack.m_lstGameObj[27], true);
		m_RoleAtlas = attrPack.m_lstGameObj[28].GetComponent<UIAtlas>();

		// Label slot 1 is not read here; the level label comes from slot 2.
		xingMing = attrPack.m_lstLabel[0];
		dengJi = attrPack.m_lstLabel[2];
		zhiYe = attrPack.m_lstLabel[3];
		shiLi = attrPack.m_lstLabel[4];
		zhiWu = attrPack.m_lstLabel[5];
		xianLv = attrPack.m_lstLabel[6];
		shengMing = attrPack.m_lstLabel[7];
		wuLiGongJiTitle = attrPack.m_lstLabel[8];
		wuLiGongJi = attrPack.m_lstLabel[9];
		fangYu = attrPack.m_lstLabel[10];
		baoJiJiLv = attrPack.m_lstLabel[11];
		mingZhong = attrPack.m_lstLabel[12];
		shanBi = attrPack.m_lstLabel[13];
		xuanMinChuanTou = attrPack.m_lstLabel[14];
		xuanMinDiKang = attrPack.m_lstLabel[15];
		chunYangChuanTou = attrPack.m_lstLabel[16];
		chunYangDiKang = attrPack.m_lstLabel[17];
		wuJiChuanTou = attrPack.m_lstLabel[18];
		wuJiDiKang = attrPack.m_lstLabel[19];
		moQiGongJi = attrPack.m_lstLabel[20];
		moQiFangYu = attrPack.m_lstLabel[21];
		moQiHuiXue = attrPack.m_lstLabel[22];
		m_HuaShenLevel = attrPack.m_lstLabel[23];
		m_OtherPlayerTex = attrPack.m_lstTexture[0];
		jingJieSprite = attrPack.m_lstSprite[0];

        // Ring1 and Ring2 get separate entries and separate controls, even though Awake gives both
        // the same position index.
        m_EquipDic.Add(EEquipPoint.EEP_Weapon, m_EquipWepone);
        m_EquipDic.Add(EEquipPoint.EEP_Cloth, m_EquipClothes);
        m_EquipDic.Add(EEquipPoint.EEP_Necklace, m_EquipNeclace);
        m_EquipDic.Add(EEquipPoint.EEP_ViceWeapon, m_EquipViceWeapon);
        m_EquipDic.Add(EEquipPoint.EEP_Gloves, m_EquipGlove);
        m_EquipDic.Add(EEquipPoint.EEP_Leggings, m_EquipHuTui);
        m_EquipDic.Add(EEquipPoint.EEP_Sash, m_EquipYaoDai);
        m_EquipDic.Add(EEquipPoint.EEP_Boots, m_EquipShoe);
        m_EquipDic.Add(EEquipPoint.EEP_Ring1, m_EquipRing1);
        m_EquipDic.Add(EEquipPoint.EEP_Ring2, m_EquipRing2);
        m_EquipDic.Add(EEquipPoint.EEP_Shouhu, m_ShouHu);
    }


    /// <summary>
    /// The call order matters. Bindings come first, then the shared bit flags, the empty slots and
    /// the tab handlers. The data snapshot follows, then content fill, the default tab, and finally
    /// the model or its request.
    /// </summary>
    public override void Awake()
    {
        InitInspector();

        // Must precede the slot loop, since every ChangeItem call below passes m_BitNum.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.OtherPlayerInfo);

        int posIndex = 0;
        //装备
        for (int i = 0; i < m_EquipDic.Count; ++i)
        {
            // Casting the loop counter to EEquipPoint means the eleven registered points must be
            // exactly the enum values 0 to 10. Otherwise the dictionary indexer below throws
            // KeyNotFoundException.
            EEquipPoint ele = (EEquipPoint)i;
            posIndex = i;
            // Both ring slots are initialised with Ring1's position index. For example, when i
            // equals the value of EEP_Ring2, posIndex becomes the value of EEP_Ring1.
            if (i==(int)EEquipPoint.EEP_Ring1 || i==(int)EEquipPoint.EEP_Ring2)
            {
                posIndex = (int)EEquipPoint.EEP_Ring1;
            }
            // The atlas is set before ChangeItem so the empty slot draws with the role atlas.
            // ChangeItem receives a null item here, and real items arrive later from
            // InitOtherEquip.
            m_EquipDic[ele].SetRolaAtlas(m_RoleAtlas);
            m_EquipDic[ele].ChangeItem(null, m_BitNum, posIndex);
            // Each slot records its own equip point before the click handler is attached, so the
            // look-other click knows which slot it belongs to.
            m_EquipDic[ele].OtherEquipPoint = ele;
            m_EquipDic[ele].SetLookOtherBtnOnClick();
        }

        //翅膀
        m_ItemCtrlWing.SetRolaAtlas(m_RoleAtlas);
        // The wing slot starts empty at the Wing1 position. InitOtherEquip replaces it only when
        // the XingHun row exists.
        m_ItemCtrlWing.ChangeItem(null, m_BitNum, (int)EXingHunPos.Wing1);
        m_ItemCtrlWing.SetLookOtherBtnOnClick();

        // Tab buttons map to panels 0, 1 and 2 through the Click handlers below.
        UIEventListener.Get(StandardTabBtn).onClick = ClickStandard;
        UIEventListener.Get(AdvanceTabBtn).onClick = ClickAdvance;
        UIEventListener.Get(SpecialTabBtn).onClick = ClickSpecial;

        // Fetched here rather than in InitInspector, but it must stay ahead of InitCombat,
        // InitOtherEquip and SetProperty, which all dereference it.
        m_OtherPlayerData = GameManager.gameManager.OtherPlayerData;

        InitCombat();
        InitOtherEquip();

        SetProperty();

        // The basic panel is the default view.
        SetPanel(0);

        // Called directly so the face-info listener is in place before the request below is sent.
        this.OnEnable();

        // With face data already cached, the model is built at once. Otherwise a face-info request
        // carrying the player's Guid is sent, and CreatFakeObject runs later from the event
        // registered in OnEnable.
        if (m_OtherPlayerData.KneadFaceData != null)
        {
            CreatFakeObject();
        }
        else
        {
            CG_RequestPlayerFaceInfo msg = new CG_RequestPlayerFaceInfo();
            msg.Guid = m_OtherPlayerData.Guid;
            NetworkSystem.Instance.SendMessage(msg);
        }
    }

    /// <summary>
    /// Listens for the face-info reply that the request in Awake triggers.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_RequestOtherPlayerFaceInfo, CreatFakeObject);
    }
    /// <summary>
    /// While this component is disabled, a face-info reply does not rebuild the model.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RequestOtherPlayerFaceInfo, CreatFakeObject);
    }
    /// <summary>
    /// Only hides the model. The event listener is removed in OnDisable, not here.
    /// </summary>
    public override void OnDestroy()
    {
        if (m_FakeObject != null)
        {
            m_FakeObject.HideFakeObj(true);
        }
    }

    /// <summary>
    /// Builds the 3D preview of the viewed player. Each call replaces m_FakeObject with a new
    /// instance, so the earlier instance is no longer referenced by this component.
    /// </summary>
    private void CreatFakeObject()
    {
        m_FakeObject = new Games.FakeObject.FakeObject();
        // The +1 and -1 cancel, so roleId equals MenPai * 100 + Sex. For example, MenPai 20 and
        // Sex 1 give 2001.
        int roleId = m_OtherPlayerData.MenPai * 100 + 1 + m_OtherPlayerData.Sex - 1;
        // Sums star counts over non-null shown equipment. For example, items with 3 and 5 stars
        // plus an empty entry give 8, and that sum is passed in two argument positions below.
        int starCount = 0;
        for (int i = 0; i < m_OtherPlayerData.ShowEquipList.Count; i++)
        {
            if (m_OtherPlayerData.ShowEquipList[i].Equip != null)
            {
                starCount += m_OtherPlayerData.ShowEquipList[i].Equip.StarCount;
            }
        }

        // Parented under the active scene's fake-object transform and typed as OtherPlayer, with
        // the player's wing id, MenPai and activity avatar id.
        m_FakeObject.initFakeObject(
        roleId,
        GameManager.gameManager.ActiveScene.FakeObjTrans,
        Games.GlobeDefine.GameDefine_Globe.EFakeObjType.OtherPlayer, -1, m_OtherPlayerData.WingId, m_OtherPlayerData.MenPai, starCount, starCount, -1,
        GameManager.gameManager.OtherPlayerData.ActivityAvatarID,
        Games.GlobeDefine.EFakeObjActivityAvatarType.Type_OtherPlayer);

        // Displays the model by pointing the UI texture at the targetTexture of the camera on
        // FakeObjRoot.
        m_OtherPlayerTex.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
    }

    /// <summary>
    /// Instantiates the combat display under m_CombatParent on every call and shows the player's
    /// CombatPower.
    /// </summary>
    private void InitCombat()
    {
        GameObject combatObj = NGUITools.AddChild(m_CombatParent, m_CombatPrefab);
        CombatShow combat = CheckAndAddComp<CombatShow>(combatObj, true);
        combat.SetCombat(m_OtherPlayerData.CombatPower);
    }

    /// <summary>
    /// 初始化装备
    /// </summary>
    private void InitOtherEquip()
    {
        // Places each shown item into its slot. Entries with no Equip, or whose ItemId has no
        // equip-attribute row, are skipped, so those slots stay empty from Awake. The entry's
        // Component value is used as the equip point.
        List<ChatShowEquip> lst = m_OtherPlayerData.ShowEquipList;
        if (lst != null && lst.Count > 0)
        {
            for (int i = 0; i < (int)lst.Count; i++)
            {
                var equip = lst[i];
                if (equip.Equip == null)
                {
                    continue;
                }
                var attr = FB_EquipAttrProvider.Instance.GetDataById(equip.Equip.ItemId);
                if(null == attr)
                {
                    continue;
                }

                CItem item = new CItem(equip.Equip);
                SetPlayerEquipCItem(item, equip.Component);
            }
        }
        //设置翅膀
        int tempWingId = m_OtherPlayerData.XingHunSelectId;
        FB_XingHunUnitBase tempXingHunData = FB_XingHunUnitBaseProvider.Instance.GetDataById(tempWingId);
        if (tempXingHunData!=null)
        {
            CItem tempWingItemData = new CItem();
            tempWingItemData.ItemId = tempXingHunData.ItemId;
            m_ItemCtrlWing.ChangeItem(tempWingItemData, m_BitNum,(int)EXingHunPos.Wing1);
        }
    }

    /// <summary>
    /// 改变装备外形
    /// </summary>
    private UIItemCtrl ChangeEquipCtrl(EEquipPoint point, CItem equip)
    {
        // Returns the updated control, or null when the point is not a key or its control is null.
        // This overload of ChangeItem passes no position index.
        UIItemCtrl ctrl = null;
        if (m_EquipDic.ContainsKey(point))
        {
            UIItemCtrl itemCtrl = m_EquipDic[point];
            if (itemCtrl != null)
            {
                itemCtrl.ChangeItem(equip, m_BitNum);
                ctrl = itemCtrl;
            }
        }
        return ctrl;
    }

    /// <summary>
    /// 设置装备
    /// </summary>
    /// <param name="equip"></param>
    /// <param name="equip_id"></param>
    private void SetPlayerEquipCItem(CItem equip, int equip_id)
    {
        // The integer is cast without a range check. A value that is not a registered point is
        // ignored by the ContainsKey test in ChangeEquipCtrl.
        EEquipPoint equipPoint = (EEquipPoint)equip_id;
        ChangeEquipCtrl(equipPoint, equip);
    }

    /// <summary>
    /// Fills the advanced grid from the property-intro table first, then writes the basic labels
    /// and attaches intro popups to their parent objects.
    /// </summary>
    private void SetProperty()
    {
        // Only rows of type EAT_Property become advanced rows. They are kept in table order, and
        // each row's ID is read as the property type.
        List<FB_PropertyIntro> listProAttribute = FB_PropertyIntroProvider.Instance.ListData;

        List<EPropertyType> proIDLst = new List<EPropertyType>();
        for (int i = 0; i < listProAttribute.Count; i++)
        {
            if (listProAttribute[i].Type == (int)EAttrIntroType.EAT_Property)
            {
                proIDLst.Add((EPropertyType)listProAttribute[i].ID);
            }
        }

        for (int i = 0; i < proIDLst.Count; i++)
        {
            GameObject propertyItemObj = null;
            // Existing grid children are reused by index and new ones are cloned only when the
            // grid is short. For example, 3 children and 5 rows reuse rows 0 to 2 and add rows 3
            // and 4; surplus children beyond the row count are left as they are.
            if (m_AdvanceAttrGrid.transform.childCount <= i)
            {
                propertyItemObj = NGUITools.AddChild(m_AdvanceAttrGrid.gameObject, m_PropertyItem);
            }
            else
            {
                propertyItemObj = m_AdvanceAttrGrid.GetChild(i).gameObject;
            }
            // Odd rows (1, 3, 5 and so on) get the background flag, giving alternating shading.
            // The returned string is not used here; what matters is the row initialisation inside
            // the call.
            GetOtherPlayerValueTxt(proIDLst[i], propertyItemObj, i % 2 == 1);
        }

        xingMing.text = m_OtherPlayerData.Name;
        jingJieSprite.spriteName = UITool.GetJingJieSprite(m_OtherPlayerData.BigLevel);
        // Levels above 350 are shown relative to 350 with the extra sprite visible. For example,
        // level 362 shows 12 and moves the label to x = 63. Otherwise the raw level is shown at x
        // = 31 with the sprite hidden.
        if (m_OtherPlayerData.Level > 350)
        {
            dengJi.text = StrDictionary.GetClientDictionaryString(1672035, m_OtherPlayerData.Level - 350);
            dengJi.transform.localPosition = new Vector3(63f, 0f, 0f);
            dianFengSprite.SetActive(true);
        }
        else
        {
            dengJi.text = StrDictionary.GetClientDictionaryString(1672035, m_OtherPlayerData.Level);
            dengJi.transform.localPosition = new Vector3(31f, 0f, 0f);
            dianFengSprite.SetActive(false);
        }

        m_HuaShenLevel.text = StrDictionary.GetClientDictionaryString(1672035, m_OtherPlayerData.HuaShenLevel);

        // The job row id is the sum of ChangeJobLevel and MenPai. For example, MenPai 20 with
        // ChangeJobLevel 2 reads row 22.
        int menpai = m_OtherPlayerData.ChangeJobLevel + m_OtherPlayerData.MenPai;
        FB_ChangeJobBase jobData = FB_ChangeJobBaseProvider.Instance.GetDataById(menpai);
        zhiYe.text = jobData.MenPaiName;
        // Without a guild, both the guild and position labels show string 1662020, the same string
        // used as the fallback for unknown positions.
        if (string.IsNullOrEmpty(m_OtherPlayerData.GuildName))
        {
            shiLi.text = StrDictionary.GetClientDictionaryString(1662020);
            zhiWu.text = StrDictionary.GetClientDictionaryString(1662020);
        }
        else
        {
            shiLi.text = m_OtherPlayerData.GuildName;
            // Positions 1 to 6 map to the consecutive strings 1662291 to 1662296; any other value
            // falls back to 1662020.
            switch (m_OtherPlayerData.GuildPostition)
            {
                case 1:
                    zhiWu.text = StrDictionary.GetClientDictionaryString(1662291);
                    break;
                case 2:
                    zhiWu.text = StrDictionary.GetClientDictionaryString(1662292);
                    break;
                case 3:
                    zhiWu.text = StrDictionary.GetClientDictionaryString(1662293);
                    break;
                case 4:
                    zhiWu.text = StrDictionary.GetClientDictionaryString(1662294);
                    break;
                case 5:
                    zhiWu.text = StrDictionary.GetClientDictionaryString(1662295);
                    break;
                case 6:
                    zhiWu.text = StrDictionary.GetClientDictionaryString(1662296);
                    break;
                default:
                    zhiWu.text = StrDictionary.GetClientDictionaryString(1662020);
                    break;
            }
        }

        // An empty partner name is replaced by string 1662297.
        xianLv.text = string.IsNullOrEmpty(m_OtherPlayerData.PartnerName) ? StrDictionary.GetClientDictionaryString(1662297) : m_OtherPlayerData.PartnerName;

        // HpMax is written with plain ToString, not through GetAttrValueTxt like the other basic
        // values.
        shengMing.text = m_OtherPlayerData.HpMax.ToString();
        SetPropertyIntroInfo(EPropertyType.HpMax, shengMing.transform.parent);

        // MenPai 10 and 30 label the attack with attribute name 1 and format it as PMAttack.
        // MenPai 20 and 40 use name 2 and MAGAttack. All four read the same PMAttack value, and
        // any other MenPai leaves the title and value labels unchanged.
        switch (m_OtherPlayerData.MenPai)
        {
            case 10: //剑宗
                wuLiGongJiTitle.text = UIManager.GetAttrNameById(1) + "：";
                wuLiGongJi.text = UIManager.GetAttrValueTxt(m_OtherPlayerData.PMAttack, EPropertyType.PMAttack);
                SetPropertyIntroInfo(EPropertyType.PMAttack, wuLiGongJi.transform.parent);
                break;
            case 20: //刀宗
                wuLiGongJiTitle.text = UIManager.GetAttrNameById(2) + "：";
                wuLiGongJi.text = UIManager.GetAttrValueTxt(m_OtherPlayerData.PMAttack, EPropertyType.MAGAttack);
                SetPropertyIntroInfo(EPropertyType.MAGAttack, wuLiGongJi.transform.parent);
                break;
            case 30: //弓宗
                wuLiGongJiTitle.text = UIManager.GetAttrNameById(1) + "：";
                wuLiGongJi.text = UIManager.GetAttrValueTxt(m_OtherPlayerData.PMAttack, EPropertyType.PMAttack);
                SetPropertyIntroInfo(EPropertyType.PMAttack, wuLiGongJi.transform.parent);
                break;
            case 40: //魔宗
                wuLiGongJiTitle.text = UIManager.GetAttrNameById(2) + "：";
                wuLiGongJi.text = UIManager.GetAttrValueTxt(m_OtherPlayerData.PMAttack, EPropertyType.MAGAttack);
                SetPropertyIntroInfo(EPropertyType.MAGAttack, wuLiGongJi.transform.parent);
                break;
        }

        fangYu.text = UIManager.GetAttrValueTxt(m_OtherPlayerData.PMDefence, EPropertyType.PMDefence);
        SetPropertyIntroInfo(EPropertyType.PMDefence, fangYu.transform.parent);

        baoJiJiLv.text = UIManager.GetAttrValueTxt(m_OtherPlayerData.Critical, EPropertyType.Critical);
        SetPropertyIntroInfo(EPropertyType.Critical, baoJiJiLv.transform.parent);

        mingZhong.text = UIManager.GetAttrValueTxt(m_OtherPlayerData.Hit, EPropertyType.Hit);
        SetPropertyIntroInfo(EPropertyType.Hit, mingZhong.transform.parent);

        // The dodge label formats its value and looks up its intro through the property type with
        // value 84, not a named member.
        shanBi.text = UIManager.GetAttrValueTxt(m_OtherPlayerData.Miss, (EPropertyType)84);
        SetPropertyIntroInfo((EPropertyType)84, shanBi.transform.parent);
    }

    // 设置玩家的属性值
    private string GetOtherPlayerValueTxt(EPropertyType ePropertyType, GameObject propertyItemObj, bool bShowBg)
    {
        string ret = string.Empty;
        switch (ePropertyType)
        {
            case EPropertyType.HpMax:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.HpMax, EPropertyType.HpMax);
                break;
            case EPropertyType.PMAttack: //物理攻击
                // The physical-or-magic choice is made from the local main player's RoleBaseID,
                // not the viewed player's. Both branches format the viewed player's PMAttack
                // value. A missing role row falls into the MAGAttack branch.
                var profVoc = FB_RoleBaseAttrProvider.Instance.GetDataById(Singleton<ObjManager>.GetInstance().MainPlayer.BaseAttr.RoleBaseID);
                if (profVoc != null && (int)ECharacterAttackType.PHY == profVoc.AttackType)
                {
                    ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.PMAttack, EPropertyType.PMAttack);
                    SetPropertyIntroInfo(EPropertyType.PMAttack, propertyItemObj, true, ret, bShowBg);
                }
                else
                {
                    ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.PMAttack, EPropertyType.MAGAttack);
                    SetPropertyIntroInfo(EPropertyType.MAGAttack, propertyItemObj, true, ret, bShowBg);
                }
                break;
            case EPropertyType.Hit:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.Hit, EPropertyType.Hit);
                SetPropertyIntroInfo(EPropertyType.Hit, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.Miss:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.Miss, EPropertyType.Miss);
                SetPropertyIntroInfo(EPropertyType.Miss, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.Critical:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.Critical, EPropertyType.Critical);
                SetPropertyIntroInfo(EPropertyType.Critical, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.Penetrate:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.Penetrate, EPropertyType.Penetrate);
                SetPropertyIntroInfo(EPropertyType.Penetrate, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.Tenacity:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.Tenacity, EPropertyType.Tenacity);
                SetPropertyIntroInfo(EPropertyType.Tenacity, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.CritDamInc:
                // From here, many cases pass ePropertyType, which equals the case label, so
                // formatting and intro lookup use the same type.
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.CritDamInc, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.CritDamInc, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.NormalBattleHealing:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.NormalBattleHealing, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.NormalBattleHealing, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.CritDamDec:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.CritDamDec, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.CritDamDec, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.MoveSpeed:
                // Speed is scaled by 20 and truncated to long before formatting. For example, 5.5
                // becomes 110.
                ret = UIManager.GetAttrValueTxt((long)(m_OtherPlayerData.MoveSpeed * 20), ePropertyType);
                SetPropertyIntroInfo(EPropertyType.MoveSpeed, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.GetDamageIncPercent:
                // This value comes from a method on the data object rather than a field, as does
                // PMDamageDecPercent below.
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.GetDamageIncPercent(), ePropertyType);
                SetPropertyIntroInfo(EPropertyType.GetDamageIncPercent, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.MAGAttack:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.PMAttack, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.MAGAttack, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.PMDefence:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.PMDefence, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.PMDefence, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.PMDamageDecPercent:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.GetPMDamageDecPercent(), ePropertyType);
                SetPropertyIntroInfo(EPropertyType.PMDamageDecPercent, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.AttackSpeed:
                // AttackSpeed is truncated to long before formatting, so any fractional part is
                // dropped.
                ret = UIManager.GetAttrValueTxt((long)m_OtherPlayerData.AttackSpeed, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.AttackSpeed, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.ElemAttack:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.ElemAttack, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.ElemAttack, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.ElemDefence:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.ElemDefence, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.ElemDefence, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.HuiXinHitRate:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.HuiXinHitRate, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.HuiXinHitRate, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.HXDamageIncPercent:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.HXDamageIncPercent, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.HXDamageIncPercent, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.DamageDec:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.DamageDec, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.DamageDec, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.DamageInc:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.DamageInc, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.DamageInc, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.ShanBiLv:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.ShanBiLv, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.ShanBiLv, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.DamageIncPercent7:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.DamageIncPercent7, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.DamageIncPercent7, propertyItemObj, true, ret, bShowBg);
                break;

            case EPropertyType.PMDamageDecPercent6:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.PMDamageDecPercent6, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.PMDamageDecPercent6, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.BlockPercent:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.BlockPercent, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.BlockPercent, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.BlockIncPerent:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.BlockIncPerent, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.BlockIncPerent, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.BlockDecPercent:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.BlockDecPercent, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.BlockDecPercent, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.PenetrationPercent:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.PenetrationPercent, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.PenetrationPercent, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.SkillDamageDelPercent:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.SkillDamageDelPercent, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.SkillDamageDelPercent, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.DeCritical:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.DeCritical, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.DeCritical, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.AttackRecoverHp:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.AttackRecoverHp, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.AttackRecoverHp, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.SkillDamageIncPercent:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.SkillDamageIncPercent, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.SkillDamageIncPercent, propertyItemObj, true, ret, bShowBg);
                break;

            #region 消灭武当属性

            // Six paired attack and defence values, each read from the field of the same name.
            case EPropertyType.XuanMingAttack: // 玄冥穿透
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.XuanMingAttack, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.XuanMingAttack, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.XuanMingDefence: // 玄冥防御
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.XuanMingDefence, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.XuanMingDefence, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.ChunYangAttack: // 纯阳穿透
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.ChunYangAttack, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.ChunYangAttack, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.ChunYangDefence: // 纯阳防御
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.ChunYangDefence, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.ChunYangDefence, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.WuJiAttack: // 无极穿透
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.WuJiAttack, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.WuJiAttack, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.WuJiDefence: // 无极抗性
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.WuJiDefence, ePropertyType);
                SetPropertyIntroInfo(EPropertyType.WuJiDefence, propertyItemObj, true, ret, bShowBg);
                break;
            #endregion

            #region 半神
            // The three ShenTong damage bonuses, each read from the field of the same name.
            case EPropertyType.ShenTongPVPDamageIncPercent: // § 神通属性 （玩家_pvp_伤害加成） 
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.ShenTongPVPDamageIncPercent, EPropertyType.ShenTongPVPDamageIncPercent);
                SetPropertyIntroInfo(EPropertyType.ShenTongPVPDamageIncPercent, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.ShenTongPVEDamageIncPercent1: // § 神通属性 （玩家_pve_2倍怪_伤害加成） 
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.ShenTongPVEDamageIncPercent1, EPropertyType.ShenTongPVEDamageIncPercent1);
                SetPropertyIntroInfo(EPropertyType.ShenTongPVEDamageIncPercent1, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.ShenTongPVEDamageIncPercent2: // § 神通属性 （玩家_pve_3倍怪_伤害加成） 
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.ShenTongPVEDamageIncPercent2, EPropertyType.ShenTongPVEDamageIncPercent2);
                SetPropertyIntroInfo(EPropertyType.ShenTongPVEDamageIncPercent2, propertyItemObj, true, ret, bShowBg);
                break;
            #endregion
            // Plain PvP bonus and reduction values, separate from the ShenTong ones above.
            case EPropertyType.PVPDamageIncPercent: // 非神通的 pvp 伤害加成
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.PVPDamageIncPercent, EPropertyType.PVPDamageIncPercent);
                SetPropertyIntroInfo(EPropertyType.PVPDamageIncPercent, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.PVPDamageDecPercent: // 非神通的 pvp 伤害减免
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.PVPDamageDecPercent, EPropertyType.PVPDamageDecPercent);
                SetPropertyIntroInfo(EPropertyType.PVPDamageDecPercent, propertyItemObj, true, ret, bShowBg);
                break;

            // 神魂系统
            case EPropertyType.RealmSuppressPercent:
                // Realm suppression and resistance percentages.
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.RealmSuppressPercent, EPropertyType.RealmSuppressPercent);
                SetPropertyIntroInfo(EPropertyType.RealmSuppressPercent, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.RealmResistPercent:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.RealmResistPercent, EPropertyType.RealmResistPercent);
                SetPropertyIntroInfo(EPropertyType.RealmResistPercent, propertyItemObj, true, ret, bShowBg);
                break;

            // 元素攻击 
            case EPropertyType.XingHuoAttack:
                // Three pairs of element attack and defence values read from the fields of the
                // same names.
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.XingHuoAttack, EPropertyType.XingHuoAttack);
                SetPropertyIntroInfo(EPropertyType.XingHuoAttack, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.XingHuoDefense:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.XingHuoDefense, EPropertyType.XingHuoDefense);
                SetPropertyIntroInfo(EPropertyType.XingHuoDefense, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.XingHuiAttack:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.XingHuiAttack, EPropertyType.XingHuiAttack);
                SetPropertyIntroInfo(EPropertyType.XingHuiAttack, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.XingHuiDefense:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.XingHuiDefense, EPropertyType.XingHuiDefense);
                SetPropertyIntroInfo(EPropertyType.XingHuiDefense, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.XingHunAttack:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.XingHunAttack, EPropertyType.XingHunAttack);
                SetPropertyIntroInfo(EPropertyType.XingHunAttack, propertyItemObj, true, ret, bShowBg);
                break;
            case EPropertyType.XingHunDefense:
                ret = UIManager.GetAttrValueTxt(m_OtherPlayerData.XingHunDefense, EPropertyType.XingHunDefense);
                SetPropertyIntroInfo(EPropertyType.XingHunDefense, propertyItemObj, true, ret, bShowBg);
                break;
            // Unhandled types fall through with an empty string.
            default:
                break;
        }
        return ret;
    }

    /// <summary>
    /// Attaches an intro popup to a fixed basic-tab row. When the property has no intro row,
    /// nothing is added and the label keeps only its text.
    /// </summary>
    private void SetPropertyIntroInfo(EPropertyType id, Transform propertyItemTrans, bool isOtherPlayer = true)
    {
        FB_PropertyIntro data = FB_PropertyIntroProvider.Instance.GetDataById((int)id);
        if (data != null)
        {
            PropertyIntroItem ctrl = CheckAndAddComp<PropertyIntroItem>(propertyItemTrans.gameObject, true);
            ctrl.Init(data, isOtherPlayer);
        }
    }

    /// <summary>
    /// Advanced-grid form: also passes the display text and the alternating-background flag. As
    /// with the other overload, it does nothing when the intro row is missing.
    /// </summary>
    private void SetPropertyIntroInfo(EPropertyType id, GameObject propertyItemObj, bool isOtherPlayer, string sValue, bool bShowBg)
    {
        FB_PropertyIntro data = FB_PropertyIntroProvider.Instance.GetDataById((int)id);
        if (data != null)
        {
            PropertyIntroItem ctrl = CheckAndAddComp<PropertyIntroItem>(propertyItemObj, true);
            ctrl.Init(data, isOtherPlayer, sValue, bShowBg);
        }
    }

    //TAB click

    private void ClickStandard(GameObject go)
    {
        // Index 0 is the basic panel.
        SetPanel(0);
    }
    private void ClickAdvance(GameObject go)
    {
        // Index 1 is the advanced panel.
        SetPanel(1);
    }
    private void ClickSpecial(GameObject go)
    {
        // Index 2 is the special panel.
        SetPanel(2);
    }
    //Set Percent Or Advance Or Chenghao
    private void SetPanel(int type)
    {
        // All panels and tabs are reset before one is enabled, so at most one shows at a time. A
        // type outside 0 to 2 leaves every panel hidden and every tab inactive.
        mStandardPanel.SetActive(false);
        mAdvancePanel.SetActive(false);
        mSpecialPanel.SetActive(false);
        SetTabActive(StandardTab, false);
        SetTabActive(AdvanceTab, false);
        SetTabActive(SpecialTab, false);

        switch (type)
        {
            case 0://基础
                mStandardPanel.SetActive(true);
                SetTabActive(StandardTab, true);
                break;
            case 1://进阶
                mAdvancePanel.SetActive(true);
                SetTabActive(AdvanceTab, true);
                break;
            case 2://称号
                mSpecialPanel.SetActive(true);
                SetTabActive(SpecialTab, true);
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Shows "ActivityBtn" and hides "InactiveBtn" when active, and the reverse otherwise. A child
    /// that cannot be found is skipped without error.
    /// </summary>
    private void SetTabActive(GameObject go, bool bActive)
    {
        Transform transActive = go.transform.Find("ActivityBtn");
        if (transActive != null)
        {
            transActive.gameObject.SetActive(bActive);
        }
        Transform transInactive = go.transform.Find("InactiveBtn");
        if (transInactive != null)
        {
            transInactive.gameObject.SetActive(!bActive);
        }
    }
}

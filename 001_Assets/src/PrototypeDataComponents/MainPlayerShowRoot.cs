/*
 * Drives the main player's equipment screen: a row of slot controls showing what is equipped, plus
 * a live 3D preview of the player model that the scene's fake-object camera renders onto a
 * UITexture. SetAttributes wires the slots once and maps each equip point to its slot. OnEnable
 * (and OnReUse) switches to HuanZhuangPanel mode, creates a fresh model and shows it after a short
 * coroutine delay. Event handlers subscribed in Awake/OnReUse and removed through UnRegisterEvent
 * redraw the slots and the model when equipment or collected suits change. In HuanZhuangPanel mode
 * the slots show the live equip pack; in other modes they show the current favourite suit, with
 * gaps filled from the first collection suit.
 */
using KSFramework.Core;
using Shark;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainPlayerShowRoot : ComponentBase
{
    /// <summary>
    /// Wing slot; it is not in m_EquipDic, so every loop over that dictionary handles it
    /// separately, filling it from the selected XingHun entry.
    /// </summary>
    private UIItemCtrl m_ItemCtrlWing;
    private UIItemCtrl m_PlayerBelt;
    private UIItemCtrl m_PlayerGlove;
    private UIItemCtrl m_PlayerShoe;
    private UIItemCtrl m_PlayerMainWeapon;
    private UIItemCtrl m_ViWeapon;
    private UIItemCtrl m_Shouhu;
    private UIItemCtrl m_PlayerHutui;
    private UIItemCtrl m_PlayerNecklace;
    private UIItemCtrl m_PlayerRing1;
    private UIItemCtrl m_PlayerRing2;
    private UIItemCtrl m_PlayerCloth;
    private GameObject m_FakeObjectTexture;
    /// <summary>
    /// Its text decides which model id formula CreatFakeObject uses ("1" picks the alternate one).
    /// </summary>
    private UILabel m_IsTitlePanel;
    private Transform m_ViWeaponRoot;
    private Transform m_ShouhuRoot;
    private Transform m_PlayerHutuiRoot;
    private Transform m_PlayerNecklaceRoot;
    private Transform m_PlayerRing1Root;
    private Transform m_PlayerRing2Root;
    private Transform m_PlayerClothRoot;
    private const char backlash_flag = '/';
    private Games.FakeObject.FakeObject m_FakeObject;
    private UITexture m_TexFakeObj;
    /// <summary>
    /// Star count last applied to the preview model; UpdateStarEffect uses it as the "old" value of
    /// the transition.
    /// </summary>
    private int nOldStarNum;
    /// <summary>
    /// Seconds accumulated since the last idle animation attempt; reset to 0 every 15 s.
    /// </summary>
    private float AnimaTime;
    /// <summary>
    /// Cached from the fake object's ObjAnim once it exists; only checked for readiness, while
    /// playback goes through m_FakeObject.PlayAnim.
    /// </summary>
    private Games.Animation_Modle.AnimationLogic AnimaLogic;
    /// <summary>
    /// Show-type bits passed to every slot ChangeItem; taken from id 2104 in HuanZhuangPanel mode
    /// and 2108 otherwise, see SetQuickChangePanel.
    /// </summary>
    private int m_BitNum;

    /// <summary>
    /// Read through to ObjManager on every access, so it always reflects the current main player
    /// object rather than a cached one.
    /// </summary>
    private Games.LogicObj.Obj_MainPlayer m_ObjMP
    {
        get { return Singleton<ObjManager>.Instance.MainPlayer; }
    }

    /// <summary>
    /// Slots are wired before subscribing because the event handlers index m_EquipDic and would
    /// fail on a null dictionary.
    /// </summary>
    public override void Awake()
    {
        this.SetAttributes();
        this.RegisterEvent();
    }
    /// <summary>
    /// Pooled reuse path: SetAttributes skips slot wiring once IsInited is set and only rebinds the
    /// render texture; the frame timer is recreated so Update runs again, then events are
    /// resubscribed.
    /// </summary>
    public override void OnReUse()
    {
        base.OnReUse();
        this.SetAttributes();
        this.OnEnable();
        this.CreateUpdateTimer(UpdateTimerType.FRAME);
        this.RegisterEvent();
    }
    /// <summary>
    /// Recycle path: OnDestroy hides the model and settles any pending star change, and the frame
    /// timer is removed so UpdateAnima stops ticking.
    /// </summary>
    public override void OnRecle()
    {
        base.OnRecle();
        this.OnDestroy();
        TimerManager.Inst.RemoveUpdateTimer(UpdateTimerType.FRAME, this);
        this.UnRegisterEvent();

    }

    /// <summary>
    /// Editor-assigned references; m_lstGameObj indices 0–14 and m_lstLabel index 0 are read in
    /// SetAttributes.
    /// </summary>
    AttributeList m_AttrList;
    GameObject m_LeftTweenRoot;
    QuickChangeEquipPanel m_ChangeEquipLogic;
    /// <summary>
    /// Equip point to slot for the 11 slots other than the wing; both rings have their own keys
    /// (ModelRing, ModelRingAssist).
    /// </summary>
    Dictionary<EEquipPoint, UIItemCtrl> m_EquipDic;
    UIAtlas m_RoleAtlas;

    public void SetAttributes()
    {
        // One-time wiring; the render-texture binding after this block runs on every call so the
        // texture follows the current ActiveScene's FakeObjRoot camera.
        if (!IsInited)
        {
            m_EquipDic = new Dictionary<EEquipPoint, UIItemCtrl>();
            m_FakeObjectTexture = transform.Find("PlayerRenderTexture/PlayerTexture").gameObject;
            m_TexFakeObj = transform.Find("PlayerRenderTexture/PlayerTexture").gameObject.GetComponent<UITexture>();
            m_AttrList = GetAttrList();
            // Index order must match m_lstGameObj: 0–11 are slots, 12 the quick-change panel, 13
            // the tween root, 14 the atlas.
            m_ItemCtrlWing = this.CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[0], true, null);
            m_PlayerBelt = this.CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[1], true, null);
            m_PlayerGlove = this.CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[2], true, null);
            m_PlayerShoe = this.CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[3], true, null);
            m_PlayerMainWeapon = this.CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[4], true, null);
            m_ViWeapon = this.CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[5], true, null);
            m_Shouhu = this.CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[6], true, null);
            m_PlayerHutui = this.CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[7], true, null);
            m_PlayerNecklace = this.CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[8], true, null);
            m_PlayerRing1 = this.CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[9], true, null);
            m_PlayerRing2 = this.CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[10], true, null);
            m_PlayerCloth = this.CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[11], true, null);
            m_RoleAtlas = m_AttrList.m_lstGameObj[14].GetComponent<UIAtlas>();
            m_ChangeEquipLogic = this.CheckAndAddComp<QuickChangeEquipPanel>(m_AttrList.m_lstGameObj[12], true, null);
            m_LeftTweenRoot = m_AttrList.m_lstGameObj[13];
            m_IsTitlePanel = m_AttrList.m_lstLabel[0];
            m_BitNum = Utils.GetBitNumOfItemShowTypeList(2104);

            // The loop below casts 0..Count-1 to EEquipPoint and indexes with it, so these 11 keys
            // must be exactly the enum values 0 to 10; any gap would throw KeyNotFoundException.
            m_EquipDic.Add(EEquipPoint.ModelWeapon, m_PlayerMainWeapon);
            m_EquipDic.Add(EEquipPoint.ModelCoat, m_PlayerCloth);
            m_EquipDic.Add(EEquipPoint.ModelNecklace, m_PlayerNecklace);
            m_EquipDic.Add(EEquipPoint.ModelWeaponAssist, m_ViWeapon);
            m_EquipDic.Add(EEquipPoint.ModelGlove, m_PlayerGlove);
            m_EquipDic.Add(EEquipPoint.ModelHutui, m_PlayerHutui);
            m_EquipDic.Add(EEquipPoint.ModelBelt, m_PlayerBelt);
            m_EquipDic.Add(EEquipPoint.ModelShoe, m_PlayerShoe);
            m_EquipDic.Add(EEquipPoint.ModelRing, m_PlayerRing1);
            m_EquipDic.Add(EEquipPoint.ModelRingAssist, m_PlayerRing2);
            m_EquipDic.Add(EEquipPoint.ModelShouhu, m_Shouhu);

            // Gives each slot the atlas, an empty item with its placeholder flag and a click
            // handler; both ring slots use ModelRing's flag so they show the same empty look, and
            // only rings get NotExitsEquipShowAdd.
            int bitFlag = 0;
            for (int i = 0; i < m_EquipDic.Count; i++)
            {
                // Declared inside the body so each click lambda captures its own value; capturing
                // i instead would leave every handler seeing the final value 11, which is not a
                // key.
                EEquipPoint type = (EEquipPoint)i;
                bitFlag = i;
                if (i == (int)EEquipPoint.ModelRing || i == (int)EEquipPoint.ModelRingAssist)
                {
                    bitFlag = (int)EEquipPoint.ModelRing;
                    m_EquipDic[type].NotExitsEquipShowAdd();
                }
                m_EquipDic[type].SetRolaAtlas(m_RoleAtlas);
                m_EquipDic[type].ChangeItem(null, m_BitNum, bitFlag);
                m_EquipDic[type].SetButtonClick(new EventDelegate(() =>
                {
                    OnEquipItemClick(m_EquipDic[type].gameObject);
                }));
            }
            m_ItemCtrlWing.SetRolaAtlas(m_RoleAtlas);
            // The wing slot gets empty flag 9 and its own click handler, mirroring the loop.
            m_ItemCtrlWing.ChangeItem(null, m_BitNum, 9);
            m_ItemCtrlWing.SetButtonClick(new EventDelegate(() =>
            {
                OnEquipItemClick(m_ItemCtrlWing.gameObject);
            }));
        }

        // Both the camera and its component are checked, so a scene without a fake-object camera
        // keeps the old texture.
        if (GameManager.gameManager.ActiveScene.FakeObjRoot != null && GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>() != null)
        {
            m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        }
    }

    public override void Update()
    {
        UpdateAnima();
    }

    /// <summary>
    /// Runs every frame but acts once per 15 s: at 60 fps (deltaTime ≈ 0.0167) that is about 900
    /// frames. The timer resets even while AnimaLogic is still null, so a model that is not ready
    /// yet is retried 15 s later.
    /// </summary>
    private void UpdateAnima()
    {
        if (m_FakeObject == null)
            return;

        AnimaTime += Time.deltaTime;
        if (AnimaTime < 15f)
            return;

        AnimaTime = 0f;

        if (AnimaLogic == null && m_FakeObject.ObjAnim != null && m_FakeObject.ObjAnim.AnimLogic != null)
        {
            AnimaLogic = m_FakeObject.ObjAnim.AnimLogic;
        }

        if (AnimaLogic != null)
        {
            int LeisureId = GetRandomLeisureId();
            m_FakeObject.PlayAnim(LeisureId);
        }
    }

    /// <summary>
    /// Any draw other than 1 maps to 4, so the result is only ever 32 or 4.
    /// </summary>
    int GetRandomLeisureId()
    {
        int iNum = RandomHelper.Instance.Range(0, 2);
        if (iNum == 1)
        {
            iNum = 32;
        }
        else
        {
            iNum = 4;
        }
        return iNum;
    }

    /// <summary>
    /// Subscribes nine handlers; each must have a matching entry in UnRegisterEvent with the same
    /// generic arguments.
    /// </summary>
    void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateQuickChangeEquip, UpdateQuickChangeEquip);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateUnlockQuickChangeEquip, UpdateUnlockQuickChangeEquip);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateCollectionEquip, UpdateCollectEquipedEquip);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateEquipedEquip, UpdateEquipedEquip);
        CEventManager.Instance.RegisterEvent<long, long>(EEventType.Event_UpdateEquipedAndUnEquiped, UpdateEquipAndUnEquip);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeShader, ChangeShander);
        CEventManager.Instance.RegisterEvent<Games.Item.CItem>(EEventType.Event_UpdateUnEquiped, UpdateUnEquiped);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateQuickChangeFavEquip, UpdateCollectEquipView);
        CEventManager.Instance.RegisterEvent<long, long>(EEventType.Event_UpdateReplaceCollectionEquip, UpdateReplaceCollectionEquip);
    }

    /// <summary>
    /// Each enable forces HuanZhuangPanel mode, which resets m_BitNum and redraws the slots from
    /// the live equip pack. It then builds a new model, and RefreshFake shows it after a short
    /// delay.
    /// </summary>
    public override void OnEnable()
    {
        if (m_ChangeEquipLogic != null)
            m_ChangeEquipLogic.OnEnable();

        SetQuickChangePanel(EQuickChangeType.HuanZhuangPanel);

        UIManager.GetCacheUIInfo();
        CreatFakeObject();
        if (m_FakeObject != null)
        {
            AddAndProcessCoroutine(RefreshFake());
        }
    }
    /// <summary>
    /// 展示角色
    /// </summary>
    public void ShowFakeObj()
    {
        if (m_FakeObject != null)
        {
            m_FakeObject.Destroy();
        }
        CreatFakeObject();
        m_FakeObject.ShowFakeObj();
    }
    /// <summary>
    /// Waits 0.1 s before showing, then records the current star count as the nOldStarNum baseline
    /// that UpdateStarEffect transitions from.
    /// </summary>
    IEnumerator RefreshFake()
    {
        yield return new WaitForSeconds(0.1f);
        m_FakeObject.ShowFakeObj();
        nOldStarNum = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount();
        Utils.ProcessEquipStarEffect(m_FakeObject.FakeObjModel.gameObject, nOldStarNum, GameManager.gameManager.PlayerDataPool.AttrData.MenPai);
    }

    public override void OnDisable()
    {
    }

    /// <summary>
    /// Also disables the quick-change panel, so it goes inactive whenever events are removed.
    /// </summary>
    private void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateQuickChangeEquip, UpdateQuickChangeEquip);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateUnlockQuickChangeEquip, UpdateUnlockQuickChangeEquip);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateCollectionEquip, UpdateCollectEquipedEquip);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateQuickChangeFavEquip, UpdateCollectEquipView);
        CEventManager.Instance.UnRegisterEvent<long, long>(EEventType.Event_UpdateReplaceCollectionEquip, UpdateReplaceCollectionEquip);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateEquipedEquip, UpdateEquipedEquip);
        CEventManager.Instance.UnRegisterEvent<long, long>(EEventType.Event_UpdateEquipedAndUnEquiped, UpdateEquipAndUnEquip);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeShader, ChangeShander);
        CEventManager.Instance.UnRegisterEvent<Games.Item.CItem>(EEventType.Event_UpdateUnEquiped, UpdateUnEquiped);

        if (m_ChangeEquipLogic != null)
            m_ChangeEquipLogic.OnDisable();

    }

    public void OnAvatarBtnClick()
    {
        Singleton<FittingManager>.Instance.ShowFittingUI(-1);
    }

    /// <summary>
    /// 创建人物
    /// </summary>
    public void CreatFakeObject()
    {
        m_FakeObject = new Games.FakeObject.FakeObject();

        int Tl = m_ObjMP.MenPai * 100 + 1 + GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1;
        if (m_IsTitlePanel.text == "1")
        {
            Tl = m_ObjMP.MenPai * 110 + 11 + GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1;
        }

        // Parents the model under the scene's FakeObjTrans and passes the wing id, the current and
        // old star counts and the active activity avatar id.
        m_FakeObject.initFakeObject(Tl,
            GameManager.gameManager.ActiveScene.FakeObjTrans,
            Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer, -1,
            GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.WingId,
            GameManager.gameManager.PlayerDataPool.AttrData.MenPai,
            GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount(),
            GameManager.gameManager.PlayerDataPool.OldStarCount,
            -1,
            GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CurActiveActivityAvatarId,
            Games.GlobeDefine.EFakeObjActivityAvatarType.Type_MainPlayer,
            null, null
		);
    }

    /// <summary>
    /// Creates the model lazily if needed, then reapplies m_Qua so a weapon or coat rebuild keeps
    /// the rotation saved in ChangeFakeObject.
    /// </summary>
    private void ShowFakeObject()
    {
        if (m_FakeObject == null)
        {
            CreatFakeObject();

        }
        m_FakeObject.ShowFakeObj();
        m_FakeObject.FakeObjModel.transform.localRotation = m_Qua;
    }

    /// <summary>
    /// If a quick change happened while open, the suit's old→new star change is applied to the real
    /// main player object on close, and the flag is cleared so it happens once.
    /// </summary>
    public override void OnDestroy()
    {
        UnRegisterEvent();
        OnDisable();
        if (m_FakeObject != null)
        {
            m_FakeObject.HideFakeObj(true);
        }

        if (isQuickChangeEquip)
        {
            Utils.OnEquipStarCountChange(Singleton<ObjManager>.Instance.MainPlayer, m_SuitEquipData.OldStarCount, m_SuitEquipData.NewStarCount, Singleton<ObjManager>.Instance.MainPlayer.MenPai);
            isQuickChangeEquip = false;
        }
    }

    /// <summary>
    /// 主角展示
    /// </summary>
    public void MainPlayerShow()
    {
        ShowPlayerEquipment();
    }

    /// <summary>
    /// Each equipped item's config Component picks its slot, and items without a config row are
    /// skipped. The wing slot gets a temporary CItem carrying only the selected XingHun item id.
    /// Slots without an item are left as they were, so callers clear them first.
    /// </summary>
    void ShowPlayerEquipment()
    {
        List<Games.Item.CItem> equipList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        for (int i = 0; i < equipList.Count; i++)
        {
            FB_EquipAttr equipConfig = FB_EquipAttrProvider.Instance.GetDataById(equipList[i].ItemId);
            if (equipConfig != null)
            {
                SetPlayerEquipCItem(equipList[i], equipConfig.Component);
            }
        }

        int wingId = GameManager.gameManager.PlayerDataPool.XingHunData.XingHunSelectId;
        FB_XingHunUnitBase xingHunUnit = FB_XingHunUnitBaseProvider.Instance.GetDataById(wingId);
        if (xingHunUnit != null)
        {
            Games.Item.CItem _item = new Games.Item.CItem();
            _item.ItemId = xingHunUnit.ItemId;
            m_ItemCtrlWing.ChangeItem(_item, m_BitNum);
        }
    }

    /// <summary>
    /// Returns -1 when the item has no config row; SetPlayerEquipCItem finds no slot for -1 and
    /// does nothing.
    /// </summary>
    int GetPlayerEquipComponent(Games.Item.CItem equip)
    {
        int equip_id = -1;
        FB_EquipAttr data = FB_EquipAttrProvider.Instance.GetDataById(equip.ItemId);
        if (data != null)
        {
            equip_id = data.Component;
        }
        return equip_id;
    }

    /// <summary>
    /// Places one item and sets its shadow mask. For ModelRing it ignores which ring was passed and
    /// refills both ring slots from the equipped-ring list (the live pack, or the current favourite
    /// suit when isFav), shadowing only the slot whose guid matches.
    /// </summary>
    void SetPlayerEquipCItem(Games.Item.CItem equip, int equip_id, bool isFav = false)
    {
        bool showShadow = CheckShowShadow(equip, equip_id);
        switch ((EEquipPoint)equip_id)
        {
            case EEquipPoint.ModelRing:
                List<Games.Item.CItem> ring_list;
                if (!isFav)
                {
                    ring_list = GameManager.Instance.PlayerDataPool.EquipPack.GetEquipedRings();
                }
                else
                {
                    SuitEquipData data = GameManager.gameManager.PlayerDataPool.SuitEquipData;
                    ring_list = data.GetSuitEquipData(data.CurrentFavIndex).GetEquipedRings();
                }
                // ring_list[0] fills ring slot 1 and ring_list[1] fills slot 2; with a single
                // ring, slot 2 keeps whatever it showed.
                if(ring_list.Count > 0)
                {
                    m_PlayerRing1.ChangeItem(ring_list[0], m_BitNum);
                    if(ring_list[0].ItemGuid == equip.ItemGuid)
                    {
                        m_PlayerRing1.SetShadowMask(showShadow);
                        MyListPool<Games.Item.CItem>.Recycle(ring_list);
                    }
                }
                if(ring_list.Count > 1)
                {
                    m_PlayerRing2.ChangeItem(ring_list[1], m_BitNum);
                    if (ring_list[1].ItemGuid == equip.ItemGuid)
                    {
                        m_PlayerRing2.SetShadowMask(showShadow);
                    }
                }
                break;
            default:
                // ModelRingAssist lands here and goes to m_PlayerRing2. Components with no slot,
                // such as -1, are ignored, and a null equip clears the slot with no shadow.
                if (m_EquipDic.ContainsKey((EEquipPoint)equip_id))
                {
                    m_EquipDic[(EEquipPoint)equip_id].ChangeItem(equip, m_BitNum);
                    m_EquipDic[(EEquipPoint)equip_id].SetShadowMask(showShadow);
                }
                break;
        }
    }

    /// <summary>
    /// A null item never shadows; otherwise the current mode decides whether the live-suit rule (by
    /// component and guid) or the collection rule (by guid) applies.
    /// </summary>
    bool CheckShowShadow(Games.Item.CItem equip, int equip_id)
    {
        if(equip == null)
        {
            return false;
        }
        if(m_ShowEquipType == EQuickChangeType.HuanZhuangPanel)
        {
            return m_SuitEquipData.IsShowEquipShadow(equip_id, equip.ItemGuid);
        }
        else
        {
            return m_SuitEquipData.IsShowCollectEquipShadow(equip.ItemGuid);
        }
    }

    /// <summary>
    /// 刷新装备时调用更新当前显示装备
    /// </summary>
    public void UpdateStarEffect()
    {
        ShowFakeObj();
        m_FakeObject.ChangeStarCount(nOldStarNum, GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount());
        nOldStarNum = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount();
    }

    /// <summary>
    /// 刷新一件装备和卸载一件装备的逻辑集中换到 UpdateEquipAndUnEquip函数
    /// </summary>
    /// <param name="item_guid"></param>
    public void UpdateEquipedEquip(long item_guid)
    {

        Games.Item.CItem equip_item = GameManager.gameManager.PlayerDataPool.EquipPack.GetItemByGuid(item_guid);
        Games.Item.CItem popItem = GameManager.gameManager.PlayerDataPool.TipItem;
        if (popItem != equip_item)
        {
            LogModule.WarningLog("UIBagCtrl.UpdateEquipedEquip equip_item is not PopItem . Item is lost !");
            if (equip_item == null)
            {
                LogModule.ErrorLog("UIBagCtrl.UpdateEquipedEquip equip_item is null ！ It's Error .");
                return;
            }
            return;
        }
        UpdateStarEffect();
        SetPlayerEquipCItem(equip_item, GetPlayerEquipComponent(equip_item));
        ChangeFakeObject(popItem);
    }

    /// <summary>
    /// Same flow as UpdateEquipedEquip, looked up by equip_guid; the new item's slot is simply
    /// overwritten.
    /// </summary>
    public void UpdateEquipAndUnEquip(long equip_guid, long upequip_guid)
    {
        Games.Item.CItem equip_item = GameManager.gameManager.PlayerDataPool.EquipPack.GetItemByGuid(equip_guid);
        Games.Item.CItem popItem = GameManager.gameManager.PlayerDataPool.TipItem;
        if (popItem != equip_item)
        {
            LogModule.WarningLog("UIBagCtrl.UpdateEquipedEquip equip_item is not PopItem . Item is lost !");
            if (equip_item == null)
            {
                LogModule.ErrorLog("UIBagCtrl.UpdateEquipedEquip equip_item is null ！ It's Error .");
                return;
            }
            return;
        }
        UpdateStarEffect();
        SetPlayerEquipCItem(equip_item, GetPlayerEquipComponent(equip_item));
        ChangeFakeObject(popItem);
    }

    /// <summary>
    /// Components other than 0 and 1 change that part in place. For 0 (weapon) and 1 (coat) it
    /// saves the rotation, hides the scene's preview, changes the model and reshows it through
    /// ShowFakeObject, which restores m_Qua. Nothing happens if the item has no attribute row.
    /// </summary>
    private void ChangeFakeObject(Games.Item.CItem nPopItem)
    {
        if (nPopItem.GetEquipAttrTab != null)
        {
            if (nPopItem.GetEquipAttrTab.Component != 1 && nPopItem.GetEquipAttrTab.Component != 0)
            {
                m_FakeObject.ChangeModel((EEquipPoint)nPopItem.GetEquipAttrTab.Component);
            
            }
            else
            {
                m_Qua = m_FakeObject.FakeObjModel.transform.localRotation;
                GameManager.gameManager.ActiveScene.HideFakeObj();
                if (nPopItem.GetEquipAttrTab.Component == 1)
                {
                    m_FakeObject.ChangeModel(EEquipPoint.ModelCoat);
                }
                else if (nPopItem.GetEquipAttrTab.Component == 0)
                {
                    m_FakeObject.ChangeModel(EEquipPoint.ModelWeapon);
                }
                ShowFakeObject();
                
            }
        }
    }

    private void ChangeShander()
    {
    }

	/// <summary>
	/// Only clears the Shouhu slot (empty flag 10), and only when it holds the unequipped item's
	/// guid; other unequips leave the slots here unchanged.
	/// </summary>
	public void UpdateUnEquiped(Games.Item.CItem vItem)
	{
		if (m_Shouhu.Item != null && m_Shouhu.Item.ItemGuid == vItem.ItemGuid){
			m_Shouhu.ChangeItem(null, m_BitNum, 10);
			return;
		}
	}

    /// <summary>
    /// Empty slots ignore clicks, and outside TiHuan mode the slot handles its own click. In TiHuan
    /// mode the tip goes beside the slot in UIRoot local space: right of centre (x &gt; 0) it opens
    /// leftwards from x minus half the icon width, e.g. x 120 with width 80 gives 80; left of
    /// centre it opens rightwards.
    /// </summary>
    void OnEquipItemClick(GameObject vObj)
    {
        UIItemCtrl vCtrl = this.CheckAndAddComp<UIItemCtrl>(vObj, true, null);
        if (vCtrl == null)
            return;
        if (vCtrl.Item == null)
            return;

        if (m_ShowEquipType != EQuickChangeType.TiHuan)
        {
            vCtrl.BtnOnClick();
            return;
        }
        else
        {
            vCtrl.SetSelect(true);
            // Stored so other code can find the selected slot through PlayerDataPool.ItemCtrl.
            GameManager.gameManager.PlayerDataPool.ItemCtrl = vCtrl;
            bool isShowRight = true;
            Vector3 vPos;
            vPos = UIRoot.list[0].transform.InverseTransformPoint(vCtrl.transform.position);
            if (vPos.x > 0)
            {
                vPos.x -= vCtrl.m_QualityIcon.width / 2;
                isShowRight = false;
            }
            else
            {
                vPos.x = vPos.x + vCtrl.m_QualityIcon.width / 2;
            }
            vPos.y = vPos.y + vCtrl.m_QualityIcon.height / 2;
            Singleton<TipsManager>.Instance.ShowCommonEquipTips(vPos, isShowRight, vCtrl.Item, true, vCtrl, true);
        }
    }

    /// <summary>
    /// Read through to PlayerDataPool on each access, like m_ObjMP.
    /// </summary>
    SuitEquipData m_SuitEquipData
    {
        get { return GameManager.gameManager.PlayerDataPool.SuitEquipData; }
    }

    /// <summary>
    /// Ignored outside HuanZhuangPanel mode. Marks a pending quick change for OnDestroy, redraws
    /// the slots from scratch, rebuilds the model and plays the suit's star change on it.
    /// </summary>
    void UpdateQuickChangeEquip()
    {
        if (m_ShowEquipType != EQuickChangeType.HuanZhuangPanel)
        {
            return;
        }
        isQuickChangeEquip = true;
        ClearPlayerEquipment();
        ShowPlayerEquipment();
        UpdateStarEffect();
        Utils.OnEquipStarCountChange(m_FakeObject.FakeObjModel, m_SuitEquipData.OldStarCount, m_SuitEquipData.NewStarCount, m_FakeObject.MenPai);
    }

    /// <summary>
    /// Same sequence as UpdateQuickChangeEquip, for the unlock event.
    /// </summary>
    void UpdateUnlockQuickChangeEquip()
    {
        if (m_ShowEquipType != EQuickChangeType.HuanZhuangPanel)
        {
            return;
        }
        isQuickChangeEquip = true;
        ClearPlayerEquipment();
        ShowPlayerEquipment();
        UpdateStarEffect();
        Utils.OnEquipStarCountChange(m_FakeObject.FakeObjModel, m_SuitEquipData.OldStarCount, m_SuitEquipData.NewStarCount, m_FakeObject.MenPai);
    }

    /// <summary>
    /// Set only in SetQuickChangePanel; until the first call it holds the enum's default value.
    /// </summary>
    EQuickChangeType m_ShowEquipType;
    bool isQuickChangeEquip;

    /// <summary>
    /// Resets every slot to its empty placeholder and removes shadows. It is needed before each
    /// redraw because the show methods only write slots that have an item.
    /// </summary>
    void ClearPlayerEquipment()
    {
        int bitFlag = 0;
        for (int i = 0; i < m_EquipDic.Count; i++)
        {
            EEquipPoint type = (EEquipPoint)i;
            bitFlag = i;
            if (i == (int)EEquipPoint.ModelRing || i == (int)EEquipPoint.ModelRingAssist)
            {
                bitFlag = (int)EEquipPoint.ModelRing;
                m_EquipDic[type].NotExitsEquipShowAdd();
            }
            m_EquipDic[type].SetRolaAtlas(m_RoleAtlas);
            m_EquipDic[type].ChangeItem(null, m_BitNum, bitFlag);
            m_EquipDic[type].SetShadowMask(false);
        }
        m_ItemCtrlWing.SetRolaAtlas(m_RoleAtlas);
        m_ItemCtrlWing.ChangeItem(null, m_BitNum, 9);
        m_ItemCtrlWing.SetShadowMask(false);
    }

    /// <summary>
    /// Needs m_ChangeEquipLogic from SetAttributes. HuanZhuangPanel uses bits from 2104 and the
    /// live equip pack; any other mode uses 2108 and the collection view.
    /// </summary>
    public void SetQuickChangePanel(EQuickChangeType type)
    {
        m_ShowEquipType = type;
        m_ChangeEquipLogic.UpdateQuickChangeEquipView(type);
        if(type == EQuickChangeType.HuanZhuangPanel)
        {
            m_BitNum = Utils.GetBitNumOfItemShowTypeList(2104);
            ClearPlayerEquipment();
            MainPlayerShow();
            return;
        }
        else
        {
            m_BitNum = Utils.GetBitNumOfItemShowTypeList(2108);
        }
        UpdateCollectEquipView();
    }

    /// <summary>
    /// Reset, then locks, then draws; the lock pass must follow the reset so the freshly cleared
    /// slots get their lock state.
    /// </summary>
    void UpdateCollectEquipView()
    {
        ClearPlayerEquipment();
        SetComponentLock();
        ShowPlayerCollectEquipment();
    }

    /// <summary>
    /// Applies the Lock flag of each fav-point config row whose Id is an equip point in m_EquipDic;
    /// rows for other ids and the wing slot are untouched. The enumerator is disposed by hand
    /// because a while loop is used rather than foreach.
    /// </summary>
    void SetComponentLock()
    {
        var enator = FB_EquipFavPointProvider.Instance.GetData().GetEnumerator();
        while (enator.MoveNext())
        {
            UIItemCtrl item_ctrl;
            if(m_EquipDic.TryGetValue((EEquipPoint)enator.Current.Value.Id, out item_ctrl))
            {
                item_ctrl.SetLock(enator.Current.Value.Lock);
            }
        }
        enator.Dispose();
    }

    /// <summary>
    /// Draws the current favourite suit (isFav so rings come from that suit), then fills its gaps
    /// from collection suit 0. Returns early, leaving the slots cleared, when the current suit has
    /// no pack.
    /// </summary>
    void ShowPlayerCollectEquipment()
    {
        SuitEquipData suitData = GameManager.gameManager.PlayerDataPool.SuitEquipData;
        Games.Item.CItemContainer suitPack = suitData.GetSuitEquipData(suitData.CurrentFavIndex);
        if(suitPack == null)
        {
            return;
        }
        List<Games.Item.CItem> equipList = suitPack.GetList();
        for (int i = 0; i < equipList.Count; i++)
        {
            FB_EquipAttr equipConfig = FB_EquipAttrProvider.Instance.GetDataById(equipList[i].ItemId);
            if (equipConfig != null)
            {
                SetPlayerEquipCItem(equipList[i], equipConfig.Component, true);
            }
        }

        // Walks component types 0–15; both ring types call the ring filler, which gives the same
        // result on the second call, and types without a slot are dropped in SetPlayerEquipCItem.
        for (int type = 0; type < 16; type++)
        {
            if (type == (int)EEquipPoint.ModelRing || type == (int)EEquipPoint.ModelRingAssist)
            {
                SetPlayerRingUnEquipCItem();
                continue;
            }
            if (suitPack.GetEquipedItemByComponent(type) == null)
            {
                SetPlayerUnEquipCItem(type);
            }
        }

    }

    /// <summary>
    /// Ring slots the current suit leaves empty are filled from collection suit 0 with the shadow
    /// forced on: current 1 ring and suit 0 with 2 fills only slot 2.
    /// </summary>
    void SetPlayerRingUnEquipCItem()
    {
        SuitEquipData suitData = GameManager.gameManager.PlayerDataPool.SuitEquipData;
        if(suitData.CollectionSuitEquipList == null)
        {
            return;
        }

        Games.Item.CItemContainer curPack = suitData.GetSuitEquipData(suitData.CurrentFavIndex);
        if(curPack == null)
        {
            return;
        }
        Games.Item.CItemContainer favPack = suitData.CollectionSuitEquipList[0].SuitEquipPack;
        if(favPack == null)
        {
            return;
        }
        List<Games.Item.CItem> curRingList = curPack.GetEquipedRings();
        List<Games.Item.CItem> favRingList = favPack.GetEquipedRings();
        if(curRingList.Count < 1 && favRingList.Count > 0)
        {
            m_PlayerRing1.ChangeItem(favRingList[0]);
            m_PlayerRing1.SetShadowMask(true);
        }
        if(curRingList.Count < 2 && favRingList.Count > 1)
        {
            m_PlayerRing2.ChangeItem(favRingList[1]);
            m_PlayerRing2.SetShadowMask(true);
        }
    }

    /// <summary>
    /// Takes the last item in collection suit 0 with this component; if none matches it passes
    /// null, which leaves the slot empty with no shadow.
    /// </summary>
    void SetPlayerUnEquipCItem(int equip_id)
    {
        SuitEquipData suitData = GameManager.gameManager.PlayerDataPool.SuitEquipData;
        if (suitData.CollectionSuitEquipList == null)
        {
            return;
        }
        Games.Item.CItemContainer favPack = suitData.CollectionSuitEquipList[0].SuitEquipPack;
        if (favPack == null)
        {
            return;
        }
        Games.Item.CItem item = null;
        List<Games.Item.CItem> list = favPack.GetList();
        for (int i = 0; i < list.Count; i++)
        {
            if(list[i].GetEquipAttrTab.Component == equip_id)
            {
                item = list[i];
            }
        }
        SetPlayerEquipCItem(item, equip_id);
    }

    /// <summary>
    /// The guid is not used; the whole collection view is redrawn.
    /// </summary>
    void UpdateCollectEquipedEquip(long lGuid)
    {
        UpdateCollectEquipView();
    }

    /// <summary>
    /// Both guids are ignored; the whole collection view is redrawn.
    /// </summary>
    void UpdateReplaceCollectionEquip(long vGuid, long vUnGuid)
    {
        UpdateCollectEquipView();
    }

    /// <summary>
    /// Starts at identity and holds the model rotation saved before a weapon or coat rebuild.
    /// </summary>
    private Quaternion m_Qua = Quaternion.identity;
}

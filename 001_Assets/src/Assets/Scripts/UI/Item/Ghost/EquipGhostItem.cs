/*
 * Drives one equipment-slot cell of the ghost panel. The cell shows the equipped item or a
 * placeholder name, a status or level text, a red point and a selection highlight, and it plays an
 * upgrade effect. Awake caches the prefab references, computes the display bit number and
 * subscribes PlayEffect to the update event. One of the InitEquipGhostItem overloads or UpdateItem
 * then reads player data and the level-up config to set m_Type. ItemBtnOnClick and the highlight
 * colour methods branch on m_Type. To select itself, the cell fires
 * Event_SetEquipGhostSelectAllFalse first and then calls SetSelectTrue.
 */
using Games;
using Games.Item;
using Shark;
using System.Text;
using UnityEngine;
using GlobeDefine = Games.GlobeDefine;

public class EquipGhostItem : ComponentBase
{
    /// <summary>
    /// CItem装备道具
    /// UILabel名字
    /// UILabel参数文本
    /// UILabel未装备物品名字文本
    /// 红点标志
    /// 未开启背景
    /// 可以开启背景
    /// 选中Icon
    /// 特效Root节点
    /// </summary>
    private UIItemCtrl m_ItemCtrl;

    private UILabel m_ItemName;

    private UILabel m_ParamLabel;

    private UILabel m_LabNoEquipName;

    private GameObject m_RedPoint;

    private GameObject m_NoOpen;

    private GameObject m_CanOpen;

    private GameObject m_SelectIcon;

    private GameObject m_EffectRoot;

    private BoxCollider m_ItemBoxCollider;

    /// <summary>
    /// State chosen by the last InitEquipGhostItem or UpdateItem call. It decides what a click does
    /// and which colours SetSelectFalse restores.
    /// </summary>
    private GlobeDefine.EEquipGhostStateType m_Type;

    /// <summary>
    /// Stays -1 until one of the init or update methods runs. It is exposed through Component.
    /// </summary>
    private int m_EquipComponent = -1;

    private CItem m_EquipItem;

    /// <summary>
    /// Assigned only in the NoOpen branch when the unlock config row exists. A later NoOpen click
    /// uses its LimitDesc in the tip.
    /// </summary>
    private FB_JuLingCSbase m_CopyScene;

    /// <summary>
    /// Computed once in InitVar and passed to every ChangeItem call. ResetVar sets it back to -1.
    /// </summary>
    private int m_BitNum;

    /// <summary>
    /// Group name for effects made by DoUpEffect, so that ResetVar can remove them all together.
    /// </summary>
    private string EFFECT_UP_WS;

    public int Component
	{
        get { return m_EquipComponent; }
    }

	/// <summary>
	/// InitInspector must run before anything touches the UI fields. OnEnable is called here
	/// directly so the event listener is registered from Awake.
	/// </summary>
	public override void Awake()
	{
        InitInspector();
        InitVar();
        OnEnable();
    }

	public override void OnEnable()
	{
        // PlayEffect must be the same delegate that OnDisable unregisters.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateEquipGhostItem, PlayEffect);
	}

	public override void OnDisable()
	{
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateEquipGhostItem, PlayEffect);
    }

	public override void OnDestroy()
	{
        ResetVar();
	}

	/// <summary>
	/// Binds fields by fixed list positions: game objects 0 to 7, label 0 and button 0. Reordering
	/// the prefab's attribute lists silently rebinds these fields. The collider is taken from
	/// object 0, the same object that holds the item control.
	/// </summary>
	private void InitInspector()
    {
        AttributeList attr = GetAttrList();
        var gameObjectList = attr.m_lstGameObj;
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(gameObjectList[0]);
        m_ItemName = gameObjectList[1].GetComponent<UILabel>();
        m_ParamLabel = gameObjectList[2].GetComponent<UILabel>();
        m_RedPoint = gameObjectList[3];
        m_NoOpen = gameObjectList[4];
        m_CanOpen = gameObjectList[5];
        m_SelectIcon = gameObjectList[6];
        m_EffectRoot = gameObjectList[7];
        m_LabNoEquipName = attr.m_lstLabel[0];
        m_ItemBoxCollider = gameObjectList[0].GetComponent<BoxCollider>();
        UIEventListener.Get(attr.m_lstUIButton[0].gameObject).onClick = new UIEventListener.VoidDelegate(this.ItemBtnOnClick);
    }

	/// <summary>
	/// Sets up the cell for an item already known to be equipped, so m_Type is always Common. If
	/// the ghost level is negative or no config row exists, it returns before setting the text, and
	/// UpdateRedPoint is skipped.
	/// </summary>
	public void InitEquipGhostItem(CItem vItem)
	{
        m_EquipItem = vItem;
        m_EquipComponent = vItem.GetEquipAttrTab.Component;
        m_Type = GlobeDefine.EEquipGhostStateType.Type_Common;
        m_NoOpen.SetActive(false);
        m_CanOpen.SetActive(false);
        m_ItemBoxCollider.enabled = true;
        m_ItemCtrl.ChangeItem(m_EquipItem, m_BitNum);
        m_ItemCtrl.SetBtnOnClickNoneBtn();
        SetName(true, m_EquipItem);
        int curGhostLevel = GameManager.gameManager.PlayerDataPool.EquipGhostData.GetGhostLevelByComponent(m_EquipComponent);
        if (curGhostLevel < 0)
            return;
        // Config rows are keyed by component times 10000 plus level. For example, component 3 at
        // level 12 gives 30012.
        int dataId = m_EquipComponent * 10000 + curGhostLevel;
        var data = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(dataId);
        if(data == null)
		{
            return;
		}
        m_ParamLabel.text = GetLevelString(data);
        UpdateRedPoint();
    }

    /// <summary>
    /// Steps 1 to 9 map to consecutive dictionary ids, so step 1 gives 1662091 and step 9 gives
    /// 1662099. The step text and ShowLevel fill format 1662421. Any other step returns an empty
    /// string.
    /// </summary>
    public string GetLevelString(FB_EquipFuLingLevelUp vData)
	{
        string result = string.Empty;
        if (vData.Step > 0 && vData.Step <= 9)
		{
            string stepTxt1 = StrDictionary.GetClientDictionaryString(1662091 + vData.Step - 1);
            result = StrDictionary.GetClientDictionaryString(1662421, stepTxt1, vData.ShowLevel);
		}
        return result;
    }

	/// <summary>
	/// Chooses the state from the slot number alone. If a ghost exists, the state is NoEquip when
	/// nothing is equipped and Common otherwise. If no ghost exists, the level-1 row decides
	/// between CanOpen and NoOpen.
	/// </summary>
	public void InitEquipGhostItem(int nComponent)
    {
        m_EquipItem = null;
        m_EquipComponent = nComponent;
        m_NoOpen.SetActive(false);
        m_CanOpen.SetActive(false);
        // The collider starts disabled and is enabled again only in the equipped-with-ghost
        // branch.
        m_ItemBoxCollider.enabled = false;
        m_ItemCtrl.ChangeItem(null);
        var equipItem = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(m_EquipComponent);
        if(GameManager.gameManager.PlayerDataPool.EquipGhostData.IsHaveGhost(m_EquipComponent))
		{
            if(equipItem == null)
			{
                m_Type = GlobeDefine.EEquipGhostStateType.Type_NoEquip;
                SetName(false);
                m_ParamLabel.text = StrDictionary.GetClientDictionaryString(1662403);
                m_NoOpen.SetActive(true);
                if (m_RedPoint.activeSelf) m_RedPoint.SetActive(false);
            }
			else
			{
                m_EquipItem = equipItem;
                m_Type = GlobeDefine.EEquipGhostStateType.Type_Common;
                m_ItemBoxCollider.enabled = true;
                m_ItemCtrl.ChangeItem(m_EquipItem, m_BitNum);
                m_ItemCtrl.SetBtnOnClickNoneBtn();
                SetName(true, m_EquipItem);
                int curGhostLevel =
                    GameManager.gameManager.PlayerDataPool.EquipGhostData.GetGhostLevelByComponent(
                        m_EquipComponent);
                // These early returns, like the one for a missing config row, also skip
                // UpdateRedPoint at the end of the method.
                if (curGhostLevel < 0)
                    return;

                var dataId = m_EquipComponent * 10000 + curGhostLevel;
                var upConfigData = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(dataId);
                if (upConfigData == null)
                    return;

                m_ParamLabel.text = GetLevelString(upConfigData);
            }
        }
		else
		{
            // Without a ghost, the level-1 row is checked. For example, component 2 uses key
            // 20001.
            var dataId = nComponent * 10000 + 1;
            var upConfigData = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(dataId);
            if (upConfigData == null)
            {
                return;
            }
            if (EquipGhostData.IsUnLockFuLingLevel(upConfigData))
			{
                m_Type = GlobeDefine.EEquipGhostStateType.Type_CanOpen;
                m_CanOpen.SetActive(true);
                // Shows the item's name if something is equipped and the placeholder name
                // otherwise.
                SetName(equipItem != null, equipItem);
                m_ParamLabel.text = StrDictionary.GetClientDictionaryString(1662404);
                if (!m_RedPoint.activeSelf) m_RedPoint.SetActive(true);
            }
			else
			{
                m_Type = GlobeDefine.EEquipGhostStateType.Type_NoOpen;
                m_NoOpen.SetActive(true);
                SetName(false);
                // The unlock condition comes from the row named by UnlockId. Its description
                // becomes the status text and is kept for the click tip.
                var copyScene = FB_JuLingCSbaseProvider.Instance.GetDataById(upConfigData.UnlockId);
                if (copyScene == null)
                    return;

                m_CopyScene = copyScene;
                m_ParamLabel.text = copyScene.LimitDesc;
                if (m_RedPoint.activeSelf) m_RedPoint.SetActive(false);
            } 
        }
        UpdateRedPoint();
    }

    /// <summary>
    /// Re-reads the equipped item for the slot, without checking whether a ghost exists. When a
    /// level row is found, it also makes this cell the selected one.
    /// </summary>
    public void UpdateItem(int nComponent)
	{
        // Both backgrounds are cleared first so that only the branch below can turn one back on.
        m_NoOpen.SetActive(false);
        m_CanOpen.SetActive(false);
        m_EquipComponent = nComponent;
        var equipItem = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(m_EquipComponent);
        if (equipItem == null)
		{
            m_Type = GlobeDefine.EEquipGhostStateType.Type_NoEquip;
            SetName(false);
            m_ParamLabel.text = StrDictionary.GetClientDictionaryString(1662403);
            m_NoOpen.SetActive(true);
            if (m_RedPoint.activeSelf) m_RedPoint.SetActive(false);
        }
		else
		{
            m_EquipItem = equipItem;
            m_ItemBoxCollider.enabled = true;
            m_ItemCtrl.ChangeItem(equipItem, m_BitNum);
            m_ItemCtrl.SetBtnOnClickNoneBtn();
            SetName(true, m_EquipItem);
            int curGhostLevel =
                GameManager.gameManager.PlayerDataPool.EquipGhostData.GetGhostLevelByComponent(
                    m_EquipComponent);
            if (curGhostLevel < 0)
                return;

            var dataId = m_EquipComponent * 10000 + curGhostLevel;
            var upConfigData = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(dataId);
            if (upConfigData == null)
                return;

            m_ParamLabel.text = GetLevelString(upConfigData);
            // Fired before SetSelectTrue so the clear-all event cannot undo this cell's highlight.
            CEventManager.Instance.FireEvent(EEventType.Event_SetEquipGhostSelectAllFalse);
            SetSelectTrue();
        }
        UpdateRedPoint();
    }

	/// <summary>
	/// With isEquiped true, m_Item must be non-null. It supplies the name and the quality colour,
	/// and the placeholder label is cleared. Otherwise the placeholder is filled from GetGhostName
	/// and the item label is cleared.
	/// </summary>
	private void SetName(bool isEquiped ,CItem m_Item = null)
	{
        if(isEquiped == true)
		{
            UIManager.SetLabel(m_ItemName, m_Item.GetName());
            m_ItemName.color = Utils.GetColorByString(null, true, m_Item.GetQuality());
            UIManager.SetLabel(m_LabNoEquipName, string.Empty);
		}
		else
		{
            UIManager.SetLabel(m_LabNoEquipName, GetGhostName(m_EquipComponent));
            UIManager.SetLabel(m_ItemName, string.Empty);
        }
    }

    /// <summary>
    /// Starts from text 1662405. Components 0 to 7 append ids 1662406 to 1662413 in order. Any
    /// other component gets the prefix alone.
    /// </summary>
    private string GetGhostName(int nComponent)
	{
        string result = StrDictionary.GetClientDictionaryString(1662405);
        switch (nComponent)
        {
            case 0:
                result += StrDictionary.GetClientDictionaryString(1662406);
                break;
            case 1:
                result += StrDictionary.GetClientDictionaryString(1662407);
                break;
            case 2:
                result += StrDictionary.GetClientDictionaryString(1662408);
                break;
            case 3:
                result += StrDictionary.GetClientDictionaryString(1662409);
                break;
            case 4:
                result += StrDictionary.GetClientDictionaryString(1662410);
                break;
            case 5:
                result += StrDictionary.GetClientDictionaryString(1662411);
                break;
            case 6:
                result += StrDictionary.GetClientDictionaryString(1662412);
                break;
            case 7:
                result += StrDictionary.GetClientDictionaryString(1662413);
                break;
        }
        return result;
    }

    /// <summary>
    /// Restores the unselected colours according to m_Type. The Common case recolours only the
    /// status label, and only when an item is set.
    /// </summary>
    public void SetSelectFalse()
    {
        if (m_SelectIcon.activeSelf) m_SelectIcon.SetActive(false);
        if (m_Type == GlobeDefine.EEquipGhostStateType.Type_CanOpen)
		{
            m_LabNoEquipName.color = Utils.GetColorByString("FBFFFF", false);
            m_ParamLabel.color = Utils.GetColorByString("53C7FF", false);
        }
		else if(m_Type == GlobeDefine.EEquipGhostStateType.Type_NoOpen || m_Type == GlobeDefine.EEquipGhostStateType.Type_NoEquip)
        {
            m_LabNoEquipName.color = Utils.GetColorByString("FBFFFF", false);
            m_ParamLabel.color = Utils.GetColorByString("ff5d6b", false);
        }
		else
		{
            if (m_EquipItem != null) m_ParamLabel.color = Utils.GetColorByString("B8D7FF", false);
        }
    }

    /// <summary>
    /// The placeholder label is darkened unless the cell is Common with an item. The status label
    /// is darkened in every case.
    /// </summary>
    public void SetSelectTrue()
    {
        if (!m_SelectIcon.activeSelf) m_SelectIcon.SetActive(true);
        if (m_Type != GlobeDefine.EEquipGhostStateType.Type_Common || m_EquipItem == null)
        {
            m_LabNoEquipName.color = Utils.GetColorByString("2D303C", false);
        }
        m_ParamLabel.color = Utils.GetColorByString("2D303C", false);
    }

    /// <summary>
    /// Every subscribed cell gets the event, and only the cell whose component matches the payload
    /// plays the effect.
    /// </summary>
    public void PlayEffect(int nComponent)
    {
        if(m_EquipComponent == nComponent)
		{
            DoUpEffect(m_EffectRoot, "WS_UI_xilian_07");
        }
    }

    /// <summary>
    /// The red point is on when the slot can be opened or levelled up. Only the selected cell
    /// broadcasts canLevelUp.
    /// </summary>
    public void UpdateRedPoint()
	{
        bool canOpen = EquipGhostData.CheckEquipGhostCanOpen(m_EquipComponent);
        bool canLevelUp = EquipGhostData.CheckFuLingLevelUp(m_EquipComponent);
        m_RedPoint.SetActive(canOpen || canLevelUp);
        if (m_SelectIcon.activeSelf)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateGhostLevelUpRedPoint, canLevelUp);
        }
    }

    public bool IsRedPoint()
    {
        return m_RedPoint.activeSelf;
    }

    /// <summary>
    /// Plays the click sound, then acts by state. NoOpen shows the limit tip when the unlock row is
    /// known. CanOpen sends a request with OptType 0 and the component. NoEquip shows a tip, and
    /// Common does nothing. Every state then announces the current ghost, clears all highlights and
    /// updates the level-up red point, which is forced to false while the slot can still be opened.
    /// Finally the cell highlights itself.
    /// </summary>
    public void ItemBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        var packet = new CG_EquipGhost_Ask();
        switch (m_Type)
		{
            case GlobeDefine.EEquipGhostStateType.Type_NoOpen:
                {
                    if(m_CopyScene != null)
					{
                        MessageTipManager.ShowTips(2003180, m_CopyScene.LimitDesc);
                    }
                }
                break;
            case GlobeDefine.EEquipGhostStateType.Type_CanOpen:
                {
                    packet.OptType = 0;
                    packet.Param = this.m_EquipComponent;
                    NetworkSystem.Instance.SendMessage(packet);
                }
                break;
            case GlobeDefine.EEquipGhostStateType.Type_NoEquip:
                {
                    MessageTipManager.ShowTips(1662415);
                }
                break;
            case GlobeDefine.EEquipGhostStateType.Type_Common:
                break;
		}
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCurGhost, m_EquipComponent);
        CEventManager.Instance.FireEvent(EEventType.Event_SetEquipGhostSelectAllFalse);
        bool canOpen = EquipGhostData.CheckEquipGhostCanOpen(m_EquipComponent);
        bool canLevelUp = EquipGhostData.CheckFuLingLevelUp(m_EquipComponent);
        if (!canOpen)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateGhostLevelUpRedPoint, canLevelUp);
        }
        else
		{
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateGhostLevelUpRedPoint, false);
        }
        SetSelectTrue();
    }

    /// <summary>
    /// Runs the same selection sequence as a click, without the sound or the state-specific action.
    /// </summary>
    public void FirstClick()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCurGhost, m_EquipComponent);
        CEventManager.Instance.FireEvent(EEventType.Event_SetEquipGhostSelectAllFalse);
        bool canOpen = EquipGhostData.CheckEquipGhostCanOpen(m_EquipComponent);
        bool canLevelUp = EquipGhostData.CheckFuLingLevelUp(m_EquipComponent);
        if (!canOpen)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateGhostLevelUpRedPoint, canLevelUp);
        }
        else
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateGhostLevelUpRedPoint, false);
        }
        SetSelectTrue();
    }

    /// <summary>
    /// Only moves the highlight here. It does not announce the current ghost or touch the red point
    /// event.
    /// </summary>
    public void SetSelect()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_SetEquipGhostSelectAllFalse);
        SetSelectTrue();
    }

    /// <summary>
    /// Builds the path "WSUIeffect/" plus the name, then creates the effect under the given object
    /// in group EFFECT_UP_WS. The time, 2000 by default, is passed to CreateEffect.
    /// </summary>
    private void DoUpEffect(GameObject go, string name, int time = 2000)
    {
        StringBuilder strBulider = new StringBuilder();
        strBulider.Remove(0, strBulider.Length);
        strBulider.Append("WSUIeffect/").Append(name);

        EffectManager.Instance.CreateEffect(strBulider.ToString(), go, 0, EFFECT_UP_WS, time);
    }

    private void InitVar()
	{
        EFFECT_UP_WS = "EFFECT_GHOST";
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(11201);
    }

    /// <summary>
    /// Effects are removed before the group name is cleared, because once it is null they can no
    /// longer be removed by group.
    /// </summary>
    private void ResetVar()
	{
        EffectManager.Instance.RemoveByGroupName(EFFECT_UP_WS);
        EFFECT_UP_WS = null;
        m_BitNum = -1;
    }
}

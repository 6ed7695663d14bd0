/*
 * Shows one wing spirit stone slot: its icon, quality frame, level, owned count, and an upgrade
 * marker with a glow when the stone can level up. InitWingSpiritItem stores the soul stone id and
 * the item id from the table row and calls RefreshNumAndState, which also reruns on every item
 * update event. A click on an upgradeable slot records its id in curPetSoulId and sends a batch
 * use request. When the add-soul-stone event later fires, CbOnWSBtn refreshes and plays the
 * upgrade effect only for the slot that sent the request. Disabling clears the ids and removes the
 * upgrade effect.
 */
using Games.Item;
using Games.LogicObj;
using Games.Pet;
using Games.UI;
using System.Text;
using UnityEngine;
using Shark;

public class WingSpiritBtn : ComponentBase {

    private GameObject m_WingSpiritBtn;
    private UISprite m_ItemIcon;
    private UISprite m_ItemQua;
    private UILabel m_ItemLv;
    private GameObject m_Upgrade;
    private UILabel m_ItemNum;
    private GameObject m_WSEnableEffect;
    private GameObject m_UpEffectRoot;

    /// <summary>
    /// A value of -1 in these ids means there is no slot data. curPetSoulId holds a value only
    /// while a level-up request sent by this slot is waiting for its event.
    /// </summary>
    private int m_itemID = -1;
    private int m_PetSoulID = -1;
    private int curPetSoulId = -1;
    private const string EFFECT_UP_WS = "WS_UI_yuling_02";
    public override void Awake() {
        InitInspector();
        this.OnEnable();
    }

    public override void OnEnable() {
        CEventManager.Instance.RegisterEvent(EEventType.Event_AddPetSoulStone, new System.Action(CbOnWSBtn));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, new System.Action(RefreshNumAndState));
    }

    public override void OnDisable() {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AddPetSoulStone, new System.Action(CbOnWSBtn));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, new System.Action(RefreshNumAndState));

        ResetData();
    }

    public void InitWingSpiritItem(Shark.FB_PetSoulStone tb) {
        if (tb == null) {
            return;
        }

        Shark.FB_CommonItem cItemTable = FB_CommonItemProvider.Instance.GetDataById(tb.ItemID);
        if (cItemTable == null) {
            return;
        }


        this.m_PetSoulID = tb.Id;
        this.m_itemID = tb.ItemID;
        this.m_ItemIcon.spriteName = cItemTable.Icon;

        // The quality sprite name is "qua_" plus the quality number, so quality 3 gives "qua_3".
        // The string is taken before the pooled builder is recycled.
        StringBuilder tempStr = MyStrBuilder.Get();
        tempStr.Append("qua_");
        tempStr.Append(cItemTable.Quality);
        string quaName = tempStr.ToString();
        MyStrBuilder.Recycle(tempStr);

        this.m_ItemQua.spriteName = quaName;

        RefreshNumAndState();
    }

    void InitInspector() {
        AttributeList para_attrList = this.GetAttrList();
        m_WingSpiritBtn = para_attrList.m_lstGameObj[0];
        m_ItemLv = para_attrList.m_lstGameObj[1].GetComponent<UILabel>();
        m_Upgrade = para_attrList.m_lstGameObj[2];
        m_ItemNum = para_attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_ItemQua = para_attrList.m_lstGameObj[4].GetComponent<UISprite>();
        m_WSEnableEffect = para_attrList.m_lstGameObj[5];
        m_ItemIcon = para_attrList.m_lstGameObj[6].GetComponent<UISprite>();
        m_UpEffectRoot = para_attrList.m_lstGameObj[7];

        UIEventListener.Get(m_WingSpiritBtn).onClick = OnBtnClick;
    }

    Games.Item.CItemContainer MyBag {
        get {
            return GameManager.gameManager.PlayerDataPool.BackPack;
        }
    }

    PetSoulStoneData PetSoulStoneData {
        get {
            return GameManager.gameManager.PlayerDataPool.PetSoulStoneData;
        }
    }

    void ResetData() {
        m_itemID = -1;
        m_PetSoulID = -1;
        curPetSoulId = -1;
        EffectManager.Instance.RemoveByGroupName(EFFECT_UP_WS);
    }

    /// <summary>
    /// The add-soul-stone event reaches every slot, so only the slot whose id matches the pending
    /// request refreshes and plays the effect. It then clears the pending id so that a later event
    /// does not replay the effect.
    /// </summary>
    void CbOnWSBtn() {
        if (curPetSoulId == -1 || curPetSoulId != m_PetSoulID) {
            return;
        }

        RefreshNumAndState();

        DoUpEffect();
        curPetSoulId = -1;
    }

    void RefreshNumAndState() {

        if (m_PetSoulID == -1) {
            return;
        }

        int level = this.PetSoulStoneData.GetPetSoulStoneLevel(m_PetSoulID);
        m_ItemLv.text = StrDictionary.GetClientDictionaryString(2001201, new object[] { level.ToString() });

        // The owned-count label is rewritten only while the stone can level up. Otherwise it keeps
        // its last text while the upgrade marker and glow are hidden.
        if (!this.PetSoulStoneData.CanLevelUp(m_PetSoulID)) {
            this.m_WSEnableEffect.SetActive(false);
            this.m_Upgrade.SetActive(false);
        }
        else {
            this.m_WSEnableEffect.SetActive(true);
            this.m_Upgrade.SetActive(true);
            int dataId = this.MyBag.GetItemCountByDataId(this.m_itemID);
            m_ItemNum.text = dataId.ToString();
        }
    }

    private void DoUpEffect() {
        StringBuilder tempStr = new StringBuilder();
        tempStr.Remove(0, tempStr.Length);
        tempStr.Append("WSUIeffect/" + EFFECT_UP_WS);

        // The effect is created under the group name EFFECT_UP_WS, which is the group ResetData
        // removes on disable.
        EffectManager.Instance.CreateEffect(tempStr.ToString(), this.m_UpEffectRoot, 0, EFFECT_UP_WS, 2000, null, false);
    }

    private void OnBtnClick(GameObject go) {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EnumSoundType.EnumSoundType_UIActionClick, 1f);

        if (PetSoulStoneData.CanLevelUp(m_PetSoulID)) {
            GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
            GameManager.gameManager.SoundManager.PlaySoundEffect(EnumSoundType.EnumSoundType_WingFly, 1f);
            curPetSoulId = m_PetSoulID;
            PetData.SendBatchUseItemMsg(m_PetSoulID, QuickUseSoulStoneType.Wing);
        }
        else {
            // If Left Control is held on a slot that cannot level up, a GM command carrying the
            // item id and its max stack size is sent instead of opening tips.
            if (Input.GetKey(KeyCode.LeftControl)) {
                Shark.FB_CommonItem itemData = FB_CommonItemProvider.Instance.GetDataById(m_itemID);
                if (itemData != null) {
                    Shark.CG_GMCommand msg = new Shark.CG_GMCommand();
                    msg.CommandId = 5;
                    msg.Param1 = m_itemID;
                    msg.Param2 = itemData.MaxStackSize;
                    Shark.NetworkSystem.Instance.SendMessage(msg);
                    return;
                }
            }
            CItem city1 = new CItem();
            city1.ItemId = m_itemID;
            // The button position is converted into the first UIRoot's space. A button right of
            // centre (x > 0) gets showPos false and an anchor 30 units to its left; otherwise the
            // anchor is 30 units to its right. Both are raised 40, so x 120 becomes 90 and y 10
            // becomes 50.
            Vector3 localPos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
            bool showPos = true;
            if (localPos.x > 0) {
                showPos = false;
                localPos.x -= 30;
            }
            else {
                localPos.x += 30;
            }
            localPos.y += 40;

            Singleton<TipsManager>.Instance.ShowCommonItemTips(city1, showPos, localPos, false, true, -1, null);
        }
    }
}

/*
 * Drives the panel for entering a world-boss scene. Another caller opens it through OnShowUI or
 * OnShowUIWithDel, which fire events that this component, once registered in OnEnable, turns into
 * InitPanel or InitPanelWithDel. Both store the target in vData and decide whether the confirm
 * button enters the boss scene or runs the reset callback kept in Del. ShowEnterCopyScenePanel
 * reads the boss table row for vData.IntParam, works out how many cost items are needed, and shows
 * the owned and needed counts plus any gold shortfall; it runs again on every item update.
 * GotoBossScene repeats the same need-count rule before it checks level, gold and the scene-exit
 * prompt.
 */
using System.Collections.Generic;
using Shark;
using Games.Item;
using UnityEngine;

internal class TipGotoWorldBossUILogic : ComponentBase
{
    /// <summary>
    /// Read through PlayerDataPool on every access, so it always reflects the world-boss state the
    /// pool currently holds.
    /// </summary>
    private WorldBossData WorldBossData
    {
        get { return GameManager.gameManager.PlayerDataPool.WorldBossData; }
    }

    public override void Awake()
    {
        // Widgets are taken from the attribute list by position, so the prefab's objects 0 to 6
        // and buttons 0 and 1 must stay in this order.
        AttributeList attrList = GetAttrList();
        List<GameObject> lstGameObj = attrList.m_lstGameObj;
        CSDesc = lstGameObj[0].GetComponent<UILabel>();
        CSNeedItemDesc = lstGameObj[1].GetComponent<UILabel>();
        CSItemCtrl = CheckAndAddComp<UIItemCtrl>(lstGameObj[2], true, null);
        CSNeedMoneyDesc = lstGameObj[3].GetComponent<UILabel>();
        // Object 4 becomes the title bar. It gets the same panel id 296 that every close call here
        // uses, plus the listed money types.
        CheckAndAddComp<UICommonTitle>(lstGameObj[4], true, null).Init(
            296,
            true,
            false,
            MONEYTYPE.MONEYTYPE_NON_BIND_COPPER,
            MONEYTYPE.MONEYTYPE_NON_BIND_GOLD,
            MONEYTYPE.MONEYTYPE_BINDING_GOLD,
            MONEYTYPE.MONEYTYPE_INVALID);
        // The two option objects may be absent; the null checks in OnOptionBtnClick,
        // ShowPiaoMiaoOption and ShowOptionCheckUpdate then skip the option row.
        m_OptionLabel = lstGameObj[5];
        m_OptionCheck = lstGameObj[6];
        List<UIButton> lstUIButton = attrList.m_lstUIButton;
        lstUIButton[0].onClick.Add(new EventDelegate(OnEnterCopySceneBtnClick));
        lstUIButton[1].onClick.Add(new EventDelegate(OnOptionBtnClick));
        // Awake ends by registering the event handlers through OnEnable, so the panel can receive
        // its open events as soon as it is created.
        OnEnable();
    }

    public override void OnEnable()
    {
        // Each registration here has a matching removal in OnDisable, so a disabled panel stops
        // reacting to item updates and open requests.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, OnItemChange);
        CEventManager.Instance.RegisterEvent<WorldBossData.PositionData>(EEventType.Event_OnOpenTipWorldBossUI,
            InitPanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnOpenTipWorldBossUIWithDel, InitPanelWithDel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, OnItemChange);
        CEventManager.Instance.UnRegisterEvent<WorldBossData.PositionData>(EEventType.Event_OnOpenTipWorldBossUI,
            InitPanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnOpenTipWorldBossUIWithDel, InitPanelWithDel);
    }

    private void InitPanel(WorldBossData.PositionData data)
    {
        // Normal open: clearing Del makes the confirm button take the GotoBossScene path.
        vData = data;
        Del = null;
        ShowEnterCopyScenePanel();
    }

    private void InitPanelWithDel(int nId)
    {
        // Reset open: only an id is known, so a new PositionData carries it in IntParam, and the
        // confirm button later passes that id to OnDelScenePointClick.
        vData = new WorldBossData.PositionData();
        vData.IntParam = nId;
        Del = OnDelScenePointClick;
        ShowEnterCopyScenePanel();
    }

    private void OnItemChange()
    {
        // A change in item counts alters the owned count and the shortfall, so the whole panel is
        // rebuilt from the stored vData.
        ShowEnterCopyScenePanel();
    }

    private void ShowEnterCopyScenePanel()
    {
        // Until an open event arrives vData is null, so item updates do nothing.
        if (vData == null)
        {
            return;
        }

        FB_WorldBoss dataById = FB_WorldBossProvider.Instance.GetDataById(vData.IntParam);
        if (dataById == null)
        {
            return;
        }

        // Boss type is the hundreds part of Class by integer division; for example, Class 705
        // gives 7 and Class 10012 gives 100. Types 3, 4, 100, 7 and 9 each set their own
        // description, and other types leave CSDesc unchanged.
        int bossType = dataById.Class / 100;
        FB_CommonItem costItem = FB_CommonItemProvider.Instance.GetDataById(dataById.CostItemID);
        // If the cost item row is missing, the description, item slot and money text keep their
        // old content and only the option row is refreshed.
        if (costItem != null)
        {
            if (bossType == 3)
            {
                UIManager.SetLabel(CSDesc, StrDictionary.GetClientDictionaryString(11171));
            }
            else if (bossType == 4 || bossType == 100)
            {
                UIManager.SetLabel(CSDesc, StrDictionary.GetClientDictionaryString(46002));
            }
            else if (bossType == 7)
            {
                UIManager.SetLabel(CSDesc, StrDictionary.GetClientDictionaryString(46205));
            }
            else if (bossType == 9)
            {
                UIManager.SetLabel(CSDesc, StrDictionary.GetClientDictionaryString(46316));
            }

            // The slot's existing CItem is reused and overwritten below; a new one is created only
            // when the slot has none.
            CItem cItem = CSItemCtrl.Item;
            if (cItem == null)
            {
                cItem = new CItem();
            }

            int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.CostItemID);
            // The base need is CostNum. Types 4, 100, 7, 9 and 11 replace it with ItemNum from the
            // package-unlock row found at base 2000, 2100, 4000, 5000 or 7000 plus the matching
            // mission counter. For example, type 4 with a counter of 3 reads row 2003, and a
            // missing row keeps CostNum.
            int needCount = dataById.CostNum;
            if (bossType == 4 || bossType == 100)
            {
                int unlockId = -1;
                if (bossType == 4)
                {
                    int count = GameManager.gameManager.PlayerDataPool.WorldBossData.GetCount(EMissionDataId.EXTERNAL_STATE_81);
                    unlockId = 2000 + count;
                }
                else if (bossType == 100)
                {
                    int count2 = GameManager.gameManager.PlayerDataPool.WorldBossData.GetCount(EMissionDataId.EXTERNAL_STATE_1760);
                    unlockId = 2100 + count2;
                }

                FB_PackageUnlock unlockData = FB_PackageUnlockProvider.Instance.GetDataById(unlockId);
                if (unlockData != null)
                {
                    needCount = unlockData.ItemNum;
                }
            }
            else if (bossType == 7)
            {
                int count3 = GameManager.gameManager.PlayerDataPool.WorldBossData.GetCount(EMissionDataId.EXTERNAL_STATE_1067);
                FB_PackageUnlock unlockData = FB_PackageUnlockProvider.Instance.GetDataById(4000 + count3);
                if (unlockData != null)
                {
                    needCount = unlockData.ItemNum;
                }
            }
            else if (bossType == 9)
            {
                int count4 = GameManager.gameManager.PlayerDataPool.WorldBossData.GetCount(EMissionDataId.EXTERNAL_STATE_1094);
                FB_PackageUnlock unlockData = FB_PackageUnlockProvider.Instance.GetDataById(5000 + count4);
                if (unlockData != null)
                {
                    needCount = unlockData.ItemNum;
                }
            }
            else if (bossType == 11)
            {
                int count5 = GameManager.gameManager.PlayerDataPool.WorldBossData.GetCount(EMissionDataId.EXTERNAL_STATE_1273);
                FB_PackageUnlock unlockData = FB_PackageUnlockProvider.Instance.GetDataById(7000 + count5);
                if (unlockData != null)
                {
                    needCount = unlockData.ItemNum;
                }
            }

            // On a shortfall the money line shows MoneyCost times the missing count; for example,
            // need 5, owned 2 and MoneyCost 20 give 60. Type 3's string receives that amount
            // twice, and every type without its own string, including 11, uses string 11164.
            if (itemCountByDataId < needCount)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                int lackCount = needCount - itemCountByDataId;
                CSNeedMoneyDesc.gameObject.SetActive(true);
                if (bossType == 4 || bossType == 100)
                {
                    UIManager.SetLabel(CSNeedMoneyDesc,
                        StrDictionary.GetClientDictionaryString(46004, dataById.MoneyCost * lackCount));
                }
                else if (bossType == 7)
                {
                    UIManager.SetLabel(CSNeedMoneyDesc,
                        StrDictionary.GetClientDictionaryString(46206, dataById.MoneyCost * lackCount));
                }
                else if (bossType == 9)
                {
                    UIManager.SetLabel(CSNeedMoneyDesc,
                        StrDictionary.GetClientDictionaryString(46317, dataById.MoneyCost * lackCount));
                }
                else if (bossType == 3)
                {
                    UIManager.SetLabel(CSNeedMoneyDesc,
                        StrDictionary.GetClientDictionaryString(2020203, dataById.MoneyCost * lackCount,
                            dataById.MoneyCost * lackCount));
                }
                else
                {
                    UIManager.SetLabel(CSNeedMoneyDesc,
                        StrDictionary.GetClientDictionaryString(11164, dataById.MoneyCost * lackCount));
                }
            }
            else
            {
                // With enough items the money line is hidden.
                CSNeedMoneyDesc.gameObject.SetActive(false);
            }

            cItem.ItemId = dataById.CostItemID;
            cItem.ItemCount = itemCountByDataId;
            // The slot is given the owned count in ItemCount and the required count through
            // SetNeedCount.
            CSItemCtrl.SetNeedCount(needCount, true, false);
            CSItemCtrl.ChangeItem(cItem, Utils.GetBitNumOfItemShowTypeList(3402));
            CSItemCtrl.SetBtnOnClickNoneBtn();
            // NGUI [RRGGBB] colour tags mark the need count: a reddish tag when the player is
            // short and a near-white one otherwise.
            string needCountText = itemCountByDataId < needCount ? "[FF5D6B]" + needCount : "[FBFFFF]" + needCount;
            UIManager.SetLabel(CSNeedItemDesc,
                StrDictionary.GetClientDictionaryString(46003, costItem.Name, needCountText));
        }

        ShowPiaoMiaoOption();
    }

    public void OnEnterCopySceneBtnClick()
    {
        // With a reset callback, the confirm button runs it with the stored id and then closes the
        // panel. Without one, GotoBossScene decides whether the panel closes.
        if (Del != null)
        {
            Del(vData.IntParam);
            UIManager.CloseUI(296, true, false);
        }
        else
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
            GotoBossScene();
        }
    }

    public void OnCloseEnterCopySceneBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI(296, true, false);
    }

    /// <summary>
    /// Flips IsPiaoMiaoCount on the shared WorldBossData, so the choice outlives this panel and is
    /// read again by GotoBossScene for type 7.
    /// </summary>
    public void OnOptionBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_OptionLabel != null)
        {
            WorldBossData.IsPiaoMiaoCount = !WorldBossData.IsPiaoMiaoCount;
            ShowOptionCheckUpdate();
        }
    }

    private void ShowPiaoMiaoOption()
    {
        if (m_OptionLabel == null)
        {
            return;
        }

        // The option row is hidden and relabelled first, so every early return below leaves it
        // hidden; only type 7 makes it visible.
        m_OptionLabel.SetActive(false);
        m_OptionLabel.GetComponent<UILabel>().text =
            StrDictionary.GetClientDictionaryString(GameConst.StrID_46212);
        if (vData == null)
        {
            return;
        }

        FB_WorldBoss dataById = FB_WorldBossProvider.Instance.GetDataById(vData.IntParam);
        if (dataById == null)
        {
            return;
        }

        int bossType = dataById.Class / 100;
        if (bossType == 7)
        {
            m_OptionLabel.SetActive(true);
            ShowOptionCheckUpdate();
        }
    }

    private void ShowOptionCheckUpdate()
    {
        if (m_OptionCheck == null)
        {
            return;
        }

        // The check mark mirrors the shared flag directly.
        m_OptionCheck.SetActive(WorldBossData.IsPiaoMiaoCount);
    }

    /// <summary>
    /// Checks run in order and the first failure stops the jump: scene level limit, then
    /// item-or-gold shortfall, then the exit prompt for the current scene, then the type 7 tire
    /// limit. ExitSceneGotoBoss runs with vData only when all of them pass.
    /// </summary>
    private void GotoBossScene()
    {
        FB_WorldBoss dataById = FB_WorldBossProvider.Instance.GetDataById(vData.IntParam);
        if (dataById == null)
        {
            return;
        }

        FB_SceneClass bossScene = FB_SceneClassProvider.Instance.GetDataById(dataById.SceneID);
        if (bossScene != null)
        {
            int level = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
            // A missing scene row skips the level check rather than blocking entry.
            if (bossScene.LevelLimit > level)
            {
                MessageTipManager.ShowTips(GameConst.StrID_11002, Utils.GetLvlString(bossScene.LevelLimit, true));
                return;
            }
        }

        int bossType = dataById.Class / 100;
        int itemCountByDataId =
            GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.CostItemID);
        int needCount = dataById.CostNum;
        // Same need rule as ShowEnterCopyScenePanel; keep the two in step, or the requirement
        // shown will differ from the one checked.
        if (bossType == 4)
        {
            int count = GameManager.gameManager.PlayerDataPool.WorldBossData.GetCount(EMissionDataId.EXTERNAL_STATE_81);
            FB_PackageUnlock unlockData = FB_PackageUnlockProvider.Instance.GetDataById(2000 + count);
            if (unlockData != null)
            {
                needCount = unlockData.ItemNum;
            }
        }
        else if (bossType == 100)
        {
            int count5 = GameManager.gameManager.PlayerDataPool.WorldBossData.GetCount(EMissionDataId.EXTERNAL_STATE_1760);
            FB_PackageUnlock unlockData = FB_PackageUnlockProvider.Instance.GetDataById(2100 + count5);
            if (unlockData != null)
            {
                needCount = unlockData.ItemNum;
            }
        }
        else if (bossType == 7)
        {
            int count2 = GameManager.gameManager.PlayerDataPool.WorldBossData.GetCount(EMissionDataId.EXTERNAL_STATE_1067);
            FB_PackageUnlock unlockData = FB_PackageUnlockProvider.Instance.GetDataById(4000 + count2);
            if (unlockData != null)
            {
                needCount = unlockData.ItemNum;
            }
        }
        else if (bossType == 9)
        {
            int count3 = GameManager.gameManager.PlayerDataPool.WorldBossData.GetCount(EMissionDataId.EXTERNAL_STATE_1094);
            FB_PackageUnlock unlockData = FB_PackageUnlockProvider.Instance.GetDataById(5000 + count3);
            if (unlockData != null)
            {
                needCount = unlockData.ItemNum;
            }
        }
        else if (bossType == 11)
        {
            int count4 = GameManager.gameManager.PlayerDataPool.WorldBossData.GetCount(EMissionDataId.EXTERNAL_STATE_1273);
            FB_PackageUnlock unlockData = FB_PackageUnlockProvider.Instance.GetDataById(7000 + count4);
            if (unlockData != null)
            {
                needCount = unlockData.ItemNum;
            }
        }

        int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
        if (itemCountByDataId < needCount)
        {
            // Type 3 with too few items also requires the boss VIP level. Below it, panel 281
            // opens with string 11175 and the VIP limit, and this panel closes.
            if (dataById.Class / 100 == 3 && vipLvl < dataById.VIPLimit)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                UIManager.ShowUI(281, TipRecharge.OnOpenUI,
                    StrDictionary.GetClientDictionaryString(11175), dataById.VIPLimit);
                UIManager.CloseUI(296, true, false);
                return;
            }

            PlayerData.MONEY money = GameManager.gameManager.PlayerDataPool.Money;
            int itemCount = needCount - itemCountByDataId;
            // Non-bound and bound gold together must cover the missing items; for example, 2
            // missing at MoneyCost 50 needs 100 across both.
            if (money.GetMoneyByType((int)MONEYTYPE.MONEYTYPE_NON_BIND_GOLD) +
                money.GetMoneyByType((int)MONEYTYPE.MONEYTYPE_BINDING_GOLD) <
                dataById.MoneyCost * itemCount)
            {
                UIManager.ShowUI(281, null);
                UIManager.CloseUI(296, true, false);
                return;
            }
        }

        FB_SceneClass curScene =
            FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CurSceneClassId);
        // When the current scene has an exit text and IsNeedNotick returns true, entry is deferred
        // to an OK/Cancel box whose OK handler is ExitSceneGotoBoss with vData. On that path the
        // type 7 tire check below never runs.
        if (curScene != null && curScene.ExitTextID > 0 && WorldBossData.IsNeedNotick(curScene.SceneID, vipLvl))
        {
            MessageBoxLogic.OpenOKCancelBox(
                StrDictionary.GetClientDictionaryString(curScene.ExitTextID),
                null, WorldBossData.ExitSceneGotoBoss, null, vData, null, NGUIText.Alignment.Left, -1, -1,
                StrDictionary.GetClientDictionaryString(GameConst.StrID_1672020),
                StrDictionary.GetClientDictionaryString(1990002), null);
            return;
        }

        // For type 7, unless the IsPiaoMiaoCount option is on, entry stops once the tire count
        // from WorldBossData reaches the maximum it reports.
        if (bossType == 7 && !WorldBossData.IsPiaoMiaoCount)
        {
            int maxTireCount = 0;
            int tireId = dataById.Tired != 5 ? 5 : dataById.Tired;
            int worldBossTireCount = WorldBossData.GetWorldBossTireCount(tireId, out maxTireCount);
            if (worldBossTireCount >= maxTireCount)
            {
                MessageTipManager.ShowTips(GameConst.StrID_46213);
                return;
            }
        }

        WorldBossData.ExitSceneGotoBoss(vData);
    }

    public static void OnShowUI(bool bSucc, object[] param)
    {
        // Static open callbacks for UIManager. Here param[0] must be a PositionData; any other
        // type becomes null through as, and the panel then ignores it via the vData check.
        // OnShowUIWithDel unboxes param[0] as an int.
        CEventManager.Instance.FireEvent<WorldBossData.PositionData>(EEventType.Event_OnOpenTipWorldBossUI,
            param[0] as WorldBossData.PositionData);
    }

    public static void OnShowUIWithDel(bool bSucc, object[] param)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_OnOpenTipWorldBossUIWithDel, (int)param[0]);
    }

    private void OnDelScenePointClick(int nId)
    {
        // The panel closes before any validation, so it closes even when the id is unknown or gold
        // is short.
        UIManager.CloseUI(296, true, false);
        FB_WorldBoss dataById = FB_WorldBossProvider.Instance.GetDataById(nId);
        if (dataById == null)
        {
            return;
        }

        // Only types 11 and 9 set an unlock base and counter. Any other type looks up row 0 and
        // returns without sending anything.
        int unlockBaseId = 0;
        int resetCount = 0;
        int itemCountByDataId =
            GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.CostItemID);
        // The need starts at 0 rather than CostNum, so without an unlock row no shortage is found.
        int needCount = 0;
        if (dataById.Class / 100 == 11)
        {
            unlockBaseId = 7000;
            resetCount = GameManager.gameManager.PlayerDataPool.WorldBossData.GetCount(EMissionDataId.EXTERNAL_STATE_1273);
        }
        else if (dataById.Class / 100 == 9)
        {
            unlockBaseId = 5000;
            resetCount = GameManager.gameManager.PlayerDataPool.WorldBossData.GetCount(EMissionDataId.EXTERNAL_STATE_1094);
        }

        LogModule.DebugLog(string.Concat(unlockBaseId, "=======", resetCount));
        FB_PackageUnlock unlockData = FB_PackageUnlockProvider.Instance.GetDataById(unlockBaseId + resetCount);
        if (unlockData != null)
        {
            needCount = unlockData.ItemNum;
        }

        // Same combined-gold check as GotoBossScene, but a shortfall shows a tip instead of
        // opening panel 281.
        if (itemCountByDataId < needCount)
        {
            PlayerData.MONEY money = GameManager.gameManager.PlayerDataPool.Money;
            int itemCount = needCount - itemCountByDataId;
            if (money.GetMoneyByType((int)MONEYTYPE.MONEYTYPE_NON_BIND_GOLD) +
                money.GetMoneyByType((int)MONEYTYPE.MONEYTYPE_BINDING_GOLD) <
                dataById.MoneyCost * itemCount)
            {
                MessageTipManager.ShowTips(GameConst.StrID_3103);
                return;
            }
        }

        if (dataById.Class / 100 == 11)
        {
            // The reset request is sent with no fields set; the boss id is not included in it.
            CG_ResetShenShiKuangMaiScenePoint message = new CG_ResetShenShiKuangMaiScenePoint();
            NetworkSystem.Instance.SendMessage(message);
            return;
        }

        if (dataById.Class / 100 == 9)
        {
            CG_ResetYiLuoZhanJingScenePoint message2 = new CG_ResetYiLuoZhanJingScenePoint();
            NetworkSystem.Instance.SendMessage(message2);
        }
    }

    /// <summary>
    /// The public widget fields are overwritten in Awake from the attribute list.
    /// </summary>
    public UILabel CSDesc;

    public UILabel CSNeedItemDesc;

    public UIItemCtrl CSItemCtrl;

    public UILabel CSNeedMoneyDesc;

    private GameObject m_OptionLabel;

    private GameObject m_OptionCheck;

    /// <summary>
    /// The panel's current target. Either init method sets it, and every later refresh and button
    /// handler reads it.
    /// </summary>
    private WorldBossData.PositionData vData = null;

    /// <summary>
    /// Non-null only after InitPanelWithDel; it switches the confirm button from entering the scene
    /// to the reset flow.
    /// </summary>
    private OnOkBtnClick Del = null;

    public delegate void OnOkBtnClick(int nId);
}

/*
 * Runs a panel with three subviews for experience actions: a choice between two coin options for
 * the encouragement, a list of experience potions from the backpack, and a guardian item view.
 * Other code shows the panel through OnOpenExpCSUI, which fires Event_OpenExpCSUI; OpenExpCSUI
 * then fills the subview selected by the int way. Awake finds the child objects, registers the
 * three event handlers and starts a per-frame timer for Update, which keeps the experience-lost
 * labels in step with mission flag 191. The button handlers send CG_ExpEncourage_Ask or
 * CG_ExpShouHu_Ask to the server. OnDestroy unregisters the handlers and removes the two named
 * effect groups.
 */
using Assets.Scripts.GameLogic.Object;
using Common;
using Common.ClientCore;
using Common.Utils;
using Games.Item;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using MainPlayer = Games.LogicObj.Obj_MainPlayer;

public class SealCSUI : ComponentBase
{

    private GameObject m_Encourage;
    private GameObject m_Potion;
    private GameObject m_CoinOne;
    private GameObject m_CoinTwo;

    private UILabel m_ExpPotionTitle;
    private GameObject m_PrefExpPotionUnit;
    private UIGrid m_ExpPotionGrid;

    private GameObject m_ShouHu;

    private GameObject m_ShouHuNone;
    private UILabel m_ShouHuNoneTitle;
    private UILabel m_ShouHuNoneRate;
    private UILabel m_ShouHuNoneExpLost;
    private UILabel m_ShouHuNoneBottom;
    private GameObject m_ShouHu1;
    private GameObject m_ShouHu2;

    private GameObject m_ShouHuExist;
    private UILabel m_ShouHuExistTitle;
    private UILabel m_ShouHuExistExpLost;
    private UILabel m_ShouHuExistBottom;
    private GameObject m_ShouHu0;

    private GameObject itemRoot01;

    /// <summary>
    /// Potion item IDs in display order; the grid gets one unit for each of these IDs found in the
    /// backpack.
    /// </summary>
    private int[] m_ExpPitionItemIdArray = new int[] { 102300003, 102300002, 102300001, 102300000 };

    /// <summary>
    /// Shop entries offered in the potion grid when the backpack holds none of the potions above.
    /// </summary>
    private int[] m_ExpPitionShopItemIdArray = new int[] { 6000001 };

    /// <summary>
    /// Guardian item IDs searched for in the backpack; among the unexpired ones, the item with the
    /// highest exp rate wins.
    /// </summary>
    private int[] m_ExpShouHuItemIdArray = new int[] { 110010043, 110010053 };

    /// <summary>
    /// Shop entries behind the two offers in the none view: index 0 fills ShouHu1, and index 1
    /// fills ShouHu2, which is shown as bound. The same values are sent by OnClickOpShouHu1Btn and
    /// OnClickOpShouHu2Btn.
    /// </summary>
    private int[] m_ExpShouHuShopItemIdArray = new int[] { 1000014, 6000008 };

    /// <summary>
    /// Item ID of the best unexpired guardian found by OpenExpCSUI, or 0 when none is found;
    /// OnClickOpShouHu0Btn uses it to find the item to send.
    /// </summary>
    private int m_BestShouHuItemId;

    private int m_BestShouHuRate;

    /// <summary>
    /// Effect group names removed in OnDisable.
    /// </summary>
    private const string BestRecordEffectName = "BG_UI_jingyanjiesuan_01";
    private const string WinEffectName = "BG_ui_fuben_shengli_01";

    private float m_ClickEncourageBtnTime;

    public override void Awake()
    {
        // Init must run first, because the handlers registered by OnEnable use the objects it
        // finds; the frame timer drives Update.
        this.Init();
        this.OnEnable();
        this.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Unregisters the events so that the global CEventManager stops calling into the destroyed
        // panel.
        this.OnDisable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OpenExpCSUI, OpenExpCSUI);

        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SwitchSealEncourageType, SwitchEncourageType);

        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseExpSubUI, CloseExpSubUI);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OpenExpCSUI, OpenExpCSUI);

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SwitchSealEncourageType, SwitchEncourageType);

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseExpSubUI, CloseExpSubUI);

        EffectManager.Instance.RemoveByGroupName(BestRecordEffectName);
        EffectManager.Instance.RemoveByGroupName(WinEffectName);
    }

    private void Init()
    {
        //UI
        this.m_Encourage = this.transform.Find("Encourage").gameObject;
        this.m_Potion = this.transform.Find("Potion").gameObject;
        this.m_CoinOne = this.transform.Find("CoinOne/Sprite").gameObject;
        this.m_CoinTwo = this.transform.Find("CoinTwo/Sprite").gameObject;
        this.m_ExpPotionTitle = this.m_Potion.transform.Find("BG/TitelLabel").GetComponent<UILabel>();
        this.m_ExpPotionGrid = this.m_Potion.transform.Find("ExpPotionScrolView/ExpPotionGrid").GetComponent<UIGrid>();
        this.m_ShouHu = this.transform.Find("ShouHu").gameObject;
        this.m_ShouHuNone = this.m_ShouHu.transform.Find("None").gameObject;
        this.m_ShouHuNoneTitle = this.m_ShouHuNone.transform.Find("TitleLabel").GetComponent<UILabel>();
        this.m_ShouHuNoneRate = this.m_ShouHuNone.transform.Find("RateLabel").GetComponent<UILabel>();
        this.m_ShouHuNoneExpLost = this.m_ShouHuNone.transform.Find("ExpLostLabel").GetComponent<UILabel>();
        this.m_ShouHuNoneBottom = this.m_ShouHuNone.transform.Find("BottomLabel").GetComponent<UILabel>();
        this.m_ShouHu1 = this.m_ShouHuNone.transform.Find("ShouHu1").gameObject;
        this.m_ShouHu2 = this.m_ShouHuNone.transform.Find("ShouHu2").gameObject;
        this.m_ShouHuExist = this.transform.Find("Exist").gameObject;
        this.m_ShouHuExistExpLost = this.m_ShouHuExist.transform.Find("ExpLostLabel").GetComponent<UILabel>();
        this.m_ShouHuExistTitle = this.m_ShouHuExist.transform.Find("TitleLabel").GetComponent<UILabel>();
        this.m_ShouHuExistBottom = this.m_ShouHuExist.transform.Find("BottomLabel").GetComponent<UILabel>();
        this.m_ShouHu0 = this.m_ShouHuExist.transform.Find("ShouHu0").gameObject;

        // An empty node under this object, passed together with the grid to NGUITools.HideChildren
        // and GetChild when the potion list is rebuilt.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        AttributeList attrList = GetAttrList();
        // Template cloned for each potion unit.
        m_PrefExpPotionUnit = attrList.m_lstGameObj[0];
    }

    /// <summary>
    /// Edge flags for Update: bSet1 lets the zero text be written once after the flag turns on, and
    /// bSet2 lets the real loss be written once after the flag turns off.
    /// </summary>
    private bool bSet1 = true;
    private bool bSet2 = false;
    public override void Update()
    {

        // Runs only while the guardian view is open. A frame with the flag on clears bSet2, so the
        // next off frame writes the loss again; a frame with the flag off sets bSet1, so the next
        // on frame writes 0 again. Labels set by OpenExpCSUI are not rewritten until the flag
        // changes.
        if (m_ShouHu.activeSelf)
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((Shark.EMissionFlagId)191))
            {
                bSet2 = false;
                if (bSet1)
                {
                    bSet1 = false;

                    m_ShouHuNoneExpLost.text = StrDictionary.GetClientDictionaryString(50037, "0");
                    m_ShouHuExistExpLost.text = StrDictionary.GetClientDictionaryString(50037, "0");
                }

            }
            else
            {
                bSet1 = true;
                if (bSet2 == false)
                {
                    bSet2 = true;
                    m_ShouHuNoneExpLost.text = StrDictionary.GetClientDictionaryString(50037, Utils.GetExpString(GameManager.gameManager.PlayerDataPool.ExpCSData.ExpLost));
                    m_ShouHuExistExpLost.text = StrDictionary.GetClientDictionaryString(50037, Utils.GetExpString(GameManager.gameManager.PlayerDataPool.ExpCSData.ExpLost));
                }
            }
        }
    }

    public void OpenExpCSUI(int type)
    {
        // The three way checks are separate ifs. The encourage and potion ways hide each other,
        // while the guardian way only shows m_ShouHu.
        if ((int)EExpCSUIWay.Way_GetEncourage == type)
        {
            m_Encourage.SetActive(true);
            m_Potion.SetActive(false);


            // Preselects the second coin option when mission data 985 plus 986 reaches 5 (for
            // example 3 + 2); otherwise the first option is preselected.
            if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)985) + GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)986)) >= 5)
            {
                m_CoinOne.SetActive(false);
                m_CoinTwo.SetActive(true);
            }
            else
            {
                m_CoinOne.SetActive(true);
                m_CoinTwo.SetActive(false);
            }
        }
        if ((int)EExpCSUIWay.Way_GetPotion == type)
        {
            m_Encourage.SetActive(false);
            m_Potion.SetActive(true);

            CItemContainer backpack = GameManager.gameManager.PlayerDataPool.BackPack;
            // Hides the units from an earlier fill before the grid is rebuilt.
            NGUITools.HideChildren(m_ExpPotionGrid, itemRoot01);
            m_ExpPotionGrid.gameObject.SetActive(true);

            for (int i = 0; i < m_ExpPitionItemIdArray.Length; i++)
            {
                // Prefers a bound stack of each potion and falls back to any stack; only one unit
                // is made per ID, even if several stacks exist.
                CItem item = backpack.GetBindItemByItemId(m_ExpPitionItemIdArray[i]);

                if (item == null)
                {
                    item = backpack.GetItemByItemId(m_ExpPitionItemIdArray[i]);
                }

                if (item != null)
                {
                    GameObject clone = NGUITools.GetChild(m_ExpPotionGrid.gameObject, itemRoot01, m_PrefExpPotionUnit);
                    ExpPotionUnit potionUnit = CheckAndAddComp<ExpPotionUnit>(clone);
                    potionUnit.SetExpPotion(item.ItemId, item.ItemGuid, item.ItemCount);
                }
            }

            // With no potion in the backpack, the grid is filled with the shop entries instead,
            // and the title uses 2003015 rather than 2003016.
            if (m_ExpPotionGrid.GetChildList().Count <= 0)
            {
                for (int i = 0; i < m_ExpPitionShopItemIdArray.Length; i++)
                {
                    GameObject clone = NGUITools.GetChild(m_ExpPotionGrid.gameObject, itemRoot01, m_PrefExpPotionUnit);
                    ExpPotionUnit potionUnit = CheckAndAddComp<ExpPotionUnit>(clone);
                    potionUnit.CreateExpPotion(m_ExpPitionShopItemIdArray[i]);
                }

                m_ExpPotionTitle.text = StrDictionary.GetClientDictionaryString(2003015);
            }
            else
            {
                m_ExpPotionTitle.text = StrDictionary.GetClientDictionaryString(2003016);
            }

            // Layout runs after all units are added, and the scroll view is reset so that the list
            // starts at its beginning.
            m_ExpPotionGrid.transform.GetComponent<UIGrid>().Reposition();
            m_ExpPotionGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }

        if ((int)EExpCSUIWay.Way_GetShouHu == type)
        {
            m_ShouHu.SetActive(true);

            m_BestShouHuItemId = 0;
            m_BestShouHuRate = 0;
            CItemContainer backpack = GameManager.gameManager.PlayerDataPool.BackPack;
            // Checks every backpack slot against each guardian ID and keeps the unexpired item
            // with the highest rate from GetShouHuExpRate. The first match is taken whatever its
            // rate, and ties keep the earlier item. Example: rates of 10 and then 20 end with the
            // 20 item.
            for (int i = 0; i < m_ExpShouHuItemIdArray.Length; i++)
            {
                for (int j = 0; j < backpack.GetItemCount(); j++)
                {
                    CItem item = backpack.ItemList[j];
                    if (item != null && item.ItemId == m_ExpShouHuItemIdArray[i])
                    {
                        // An ActiveTime at or after the current server time counts as still valid.
                        if (item.ActiveTime >= ServerTimeHelper.CurServerTime)
                        {
                            if (m_BestShouHuItemId == 0)
                            {
                                m_BestShouHuItemId = item.ItemId;
                                m_BestShouHuRate = SealCopySceneStageUILogic.GetShouHuExpRate(m_BestShouHuItemId);
                            }
                            else
                            {
                                int itemRate = SealCopySceneStageUILogic.GetShouHuExpRate(item.ItemId);
                                if (itemRate > m_BestShouHuRate)
                                {
                                    m_BestShouHuItemId = item.ItemId;
                                    m_BestShouHuRate = itemRate;
                                }
                            }
                        }
                    }
                }
            }
            
            // When nothing usable is owned, the two shop offers are shown. Each offer is filled
            // only if both its shop row and its item row exist.
            if (m_BestShouHuItemId == 0)
            {
                m_ShouHuNone.SetActive(true);
                m_ShouHuExist.SetActive(false);

                FB_ShopItem sItem = FB_ShopItemProvider.Instance.GetDataById(m_ExpShouHuShopItemIdArray[0]);
                if (sItem != null)
                {
                    FB_CommonItem cItem = FB_CommonItemProvider.Instance.GetDataById(sItem.ItemID);
                    if (cItem != null)
                    {
                        m_ShouHu1.SetActive(true);
                        CItem item = new CItem();
                        item.ItemId = cItem.Id;
                        CheckAndAddComp<UIItemCtrl>(m_ShouHu1.transform.Find("Item").gameObject).ChangeItem(item);
                        m_ShouHu1.transform.Find("NameLabel").GetComponent<UILabel>().text = cItem.Name;
                        m_ShouHu1.transform.Find("CoinIcon").GetComponent<UISprite>().spriteName = Utils.GetMoneyIcon((MONEYTYPE)sItem.GoldType);
                        m_ShouHu1.transform.Find("CoinLabel").GetComponent<UILabel>().text = sItem.PayGold.ToString();
                    }

                    // The rate line uses the item of the first shop offer only.
                    m_ShouHuNoneRate.text = StrDictionary.GetClientDictionaryString(50036, SealCopySceneStageUILogic.GetShouHuExpRate(sItem.ItemID) + "%");
                }

                sItem = FB_ShopItemProvider.Instance.GetDataById(m_ExpShouHuShopItemIdArray[1]);
                if (sItem != null)
                {
                    FB_CommonItem cItem = FB_CommonItemProvider.Instance.GetDataById(sItem.ItemID);
                    if (cItem != null)
                    {
                        m_ShouHu2.SetActive(true);

                        CItem item = new CItem();
                        item.ItemId = cItem.Id;
                        item.BindFlag = true;
                        CheckAndAddComp<UIItemCtrl>(m_ShouHu2.transform.Find("Item").gameObject).ChangeItem(item);
                        m_ShouHu2.transform.Find("NameLabel").GetComponent<UILabel>().text = cItem.Name;
                        m_ShouHu2.transform.Find("CoinIcon").GetComponent<UISprite>().spriteName = Utils.GetMoneyIcon((MONEYTYPE)sItem.GoldType);
                        m_ShouHu2.transform.Find("CoinLabel").GetComponent<UILabel>().text = sItem.PayGold.ToString();
                    }
                }

                m_ShouHuNoneTitle.text = StrDictionary.GetClientDictionaryString(50035);
                // When mission flag 191 is set, the loss text shows 0 instead of
                // ExpCSData.ExpLost; Update keeps this label in step afterwards.
                if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((Shark.EMissionFlagId)191))
                {
                    m_ShouHuNoneExpLost.text = StrDictionary.GetClientDictionaryString(50037, "0");
                }
                else
                {
                    m_ShouHuNoneExpLost.text = StrDictionary.GetClientDictionaryString(50037, Utils.GetExpString(GameManager.gameManager.PlayerDataPool.ExpCSData.ExpLost));
                }
                m_ShouHuNoneBottom.text = StrDictionary.GetClientDictionaryString(50038);
            }
            else
            {
                m_ShouHuNone.SetActive(false);
                m_ShouHuExist.SetActive(true);

                FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(m_BestShouHuItemId);
                if (item != null)
                {
                    m_ShouHu0.SetActive(true);
                    CItem cItem = new CItem();
                    cItem.ItemId = item.Id;
                    CheckAndAddComp<UIItemCtrl>(m_ShouHu0.transform.Find("Item").gameObject).ChangeItem(cItem);
                    // Shows the rate of the owned best guardian with text 2003017.
                    m_ShouHu0.transform.Find("DescLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003017, m_BestShouHuRate);
                }

                m_ShouHuExistTitle.text = StrDictionary.GetClientDictionaryString(50039);
                if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((Shark.EMissionFlagId)191))
                {
                    m_ShouHuExistExpLost.text = StrDictionary.GetClientDictionaryString(50037, "0");
                }
                else
                {
                    m_ShouHuExistExpLost.text = StrDictionary.GetClientDictionaryString(50037, Utils.GetExpString(GameManager.gameManager.PlayerDataPool.ExpCSData.ExpLost));
                }
                m_ShouHuExistBottom.text = StrDictionary.GetClientDictionaryString(50038);
            }
        }
    }

    public void OnClickOpShouHu1Btn(int index)
    {
        CG_ExpShouHu_Ask msg = new CG_ExpShouHu_Ask();
        // Type 0 carries a shop entry ID in ItemGuid, while Type 1 in OnClickOpShouHu0Btn carries
        // the GUID of a backpack item.
        msg.ItemGuid = m_ExpShouHuShopItemIdArray[0];
        msg.Type = 0;
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnClickOpShouHu2Btn(int index)
    {
        CG_ExpShouHu_Ask msg = new CG_ExpShouHu_Ask();
        msg.ItemGuid = m_ExpShouHuShopItemIdArray[1];
        msg.Type = 0;
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnClickOpShouHu0Btn()
    {
        // Searches again for the first unexpired stack of the best guardian. If that item has
        // expired since the view was filled, no request is sent.
        CItemContainer backpack = GameManager.gameManager.PlayerDataPool.BackPack;
        CItem item = null;
        for (int i = 0; i < backpack.ItemList.Count; i++)
        {
            if (backpack.ItemList[i] != null && backpack.ItemList[i].ItemId == m_BestShouHuItemId)
            {
                if (backpack.ItemList[i].ActiveTime >= ServerTimeHelper.CurServerTime)
                {
                    item = backpack.ItemList[i];
                    break;
                }
            }
        }

        if (item != null)
        {
            CG_ExpShouHu_Ask msg = new CG_ExpShouHu_Ask();
            msg.ItemGuid = item.ItemGuid;
            msg.Type = 1;
            NetworkSystem.Instance.SendMessage(msg);
        }
    }

    private IEnumerator CloseEndUI()
    {
        // Waits 10 seconds and then closes UI 241.
        yield return new WaitForSeconds(10.0f);
        UIManager.CloseUI(241);
    }

    public void OnClickCoinOneBtn()
    {
        // Toggling one coin option always turns the other off, so at most one is active; both can
        // end up off.
        m_CoinOne.SetActive(!m_CoinOne.activeSelf);
        if (m_CoinTwo.activeSelf)
        {
            m_CoinTwo.SetActive(false);
        }
    }

    public void OnClickCoinTwoBtn()
    {
        m_CoinTwo.SetActive(!m_CoinTwo.activeSelf);
        if (m_CoinOne.activeSelf)
        {
            m_CoinOne.SetActive(false);
        }
    }

    public void OnClickOkBtn()
    {
        UIButton.lastClickTime =0.0f;
        CG_ExpEncourage_Ask msg = new CG_ExpEncourage_Ask();

        // The first coin sends Type 2 and the second sends Type 1; with neither selected, no
        // request goes out.
        if (m_CoinOne.activeSelf)
        {
            msg.Type = 2;
            NetworkSystem.Instance.SendMessage(msg);
        }
        else if (m_CoinTwo.activeSelf)
        {
            msg.Type = 1;
            NetworkSystem.Instance.SendMessage(msg);
        }
    }

    public void OnClickCancelBtn()
    {
        UIButton.lastClickTime = 0.0f;
        CG_ExpEncourage_Ask msg = new CG_ExpEncourage_Ask();
        // Cancel sends Type 3 whichever coin is selected.
        msg.Type = 3;
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnClickCloseBtn()
    {
        UIManager.CloseUI(241);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    public void OnClickQuitBtn()
    {
        UIManager.CloseUI(241);
        MainPlayer player = ObjManager.Instance.MainPlayer;
        // Closes the panel and makes the main player leave the copy scene.
        player.QuitCopyScene();
    }

    public static void OnOpenExpCSUI(bool bSync, object[] vParam)
    {
        // Matches the UI show callback signature; vParam[0] must hold the int way that OpenExpCSUI
        // expects.
        CEventManager.Instance.FireEvent(EEventType.Event_OpenExpCSUI, vParam[0]);
    }

    public void SwitchEncourageType(int type)
    {
        // Uses the toggle handlers, so receiving the same type twice switches that option off
        // again.
        if ((int)ESealEncourageType.Shop == type)
        {
            this.OnClickCoinOneBtn();
        }
        else if ((int)ESealEncourageType.Shop_Vipl == type)
        {
            this.OnClickCoinTwoBtn();
        }
    }

    public void CloseExpSubUI()
    {
        // Hides only the three subviews; the panel itself stays open.
        m_Encourage.SetActive(false);
        m_Potion.SetActive(false);
        m_ShouHu.SetActive(false);
    }
}

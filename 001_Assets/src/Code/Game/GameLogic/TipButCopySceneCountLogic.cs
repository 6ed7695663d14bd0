/*
 * Fills and drives the panel for buying extra dungeon entries, based on the player's VIP level. It
 * listens for two events. One carries a copy-scene limit row for a given dungeon. The other
 * carries no data and fills the same widgets for a second mode using fixed table ids. Both
 * handlers choose a no-VIP or VIP layout, find the next VIP level that raises the limit, decode
 * today's bought count from a packed mission value and set the count and cost text. The buy button
 * then sends the request for whichever handler ran last, using the nResidue it stored.
 */
using UnityEngine;
using Shark;
using Games;
using Games.NewWorld;

public class TipButCopySceneCountLogic : ComponentBase
{
    private UILabel m_CostLabel;
    private GameObject m_NoVipObj;
    private GameObject m_VipObj;
    private UILabel m_CurVipLabel;
    private GameObject m_CurObj;
    private UILabel m_CurLabel;
    private GameObject m_FullVipObj;
    private GameObject m_NextVipIcon;
    private UILabel m_NextVipLabel;
    private UILabel m_NextLabel;
    private GameObject m_BuyBtn;
    private UILabel m_BtnLabel;
    private GameObject m_MaxVipCount;
    /// <summary>
    /// Non-null only after the copy-scene event; the second handler clears it, and that is how the
    /// buy button tells the two modes apart.
    /// </summary>
    private FB_CopySceneLimit m_CopySceneData;
    /// <summary>
    /// Set to true by the second handler and never reset in this class.
    /// </summary>
    private bool m_IsShenMoJiangYu = false;
    /// <summary>
    /// Remaining purchases for today, written only in the VIP branch of either handler and read by
    /// the buy button.
    /// </summary>
    private int nResidue;

    /// <summary>
    /// Index into the VIP list whose count is treated as the top limit when checking whether the
    /// current level is already full.
    /// </summary>
    private const int MAX_VIPLVL = 10;

    /// <summary>
    /// Resolves the widgets and then registers the event handlers by calling OnEnable directly.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<FB_CopySceneLimit>(EEventType.Event_InitBuyCopySceneCountUI, InitBuyCopySceneCountUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_InitShenMoJiangYuBuyCountUI, InitShenMoJiangYuBuyCountUI);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<FB_CopySceneLimit>(EEventType.Event_InitBuyCopySceneCountUI, InitBuyCopySceneCountUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitShenMoJiangYuBuyCountUI, InitShenMoJiangYuBuyCountUI);
    }

    /// <summary>
    /// Widgets are fetched by position from the AttributeList, so its object list order must match
    /// indices 0 to 13, and button 0 must be the buy button.
    /// </summary>
    private void InitInspector()
    {
        var list = transform.GetComponent<AttributeList>();
        var uiList = list.m_lstGameObj;
        m_CostLabel = uiList[0].GetComponent<UILabel>();
        m_NoVipObj = uiList[1];
        m_VipObj = uiList[2];
        m_CurVipLabel = uiList[3].GetComponent<UILabel>();
        m_CurObj = uiList[4];
        m_CurLabel = uiList[5].GetComponent<UILabel>();
        m_FullVipObj = uiList[6];
        m_NextVipIcon = uiList[7];
        m_NextVipLabel = uiList[8].GetComponent<UILabel>();
        m_NextLabel = uiList[9].GetComponent<UILabel>();
        m_BuyBtn = uiList[10];
        m_BtnLabel = uiList[11].GetComponent<UILabel>();
        m_MaxVipCount = uiList[12];

        // Sets up the shared title bar with UI id 228, the same id that CloseBtnOnClick closes.
        CheckAndAddComp<UICommonTitle>(uiList[13]).Init(228,true,false,MONEYTYPE.MT_BIND_TOKEN, MONEYTYPE.MT_ByEntireServerFinishingLevelRankingCoin, MONEYTYPE.MT_EliteMapStarLevelConstraints,MONEYTYPE.MT_EXPIRED_TOKEN);
        var btnLs = list.m_lstUIButton;
        // Clearing first keeps repeated InitInspector calls from stacking the click handler.
        btnLs[0].onClick.Clear();
        btnLs[0].onClick.Add(new EventDelegate(BuyBtnOnClcik));
    }

    private void InitBuyCopySceneCountUI(FB_CopySceneLimit vCopySceneData)
    {
        // Runs InitInspector again on every event, which also rebuilds the title bar and rebinds
        // the buy button.
        InitInspector();
        m_CopySceneData = vCopySceneData;
        var vVipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
        var vipData = FB_VIPLimitProvider.Instance.GetDataById(m_CopySceneData.VIPLimitID);
        // If the dungeon has no VIP limit row, the panel is left as it was.
        if (vipData == null) return;
        // A VIP level of 0 or below shows the no-VIP layout and hides the buy button.
        if (vVipLvl <= 0)
        {
            m_NoVipObj.SetActive(true);
            m_VipObj.SetActive(false);
            m_CurVipLabel.gameObject.SetActive(false);
            m_CurObj.SetActive(false);
            m_BuyBtn.SetActive(false);
            m_CurLabel.text = StrDictionary.GetClientDictionaryString(1662042);
            m_FullVipObj.SetActive(false);
            int nextVipLvl = 0;
            // Finds the first level whose count is above zero; for example, counts [0,0,1,...]
            // give VIP2. If no count is positive, the result stays 0.
            for (int i = 0; i < vipData.VIPListLength; i++)
            {
                if (vipData.GetVIPList(i) > 0)
                {
                    nextVipLvl = i;
                    break;
                }
            }
            // The next-level text shows that level's count, and the cost label names the required
            // level, for example "VIP2".
            var builder0 = MyStrBuilder.Get();
            builder0.Append(StrDictionary.GetClientDictionaryString(1662043));
            builder0.Append(vipData.GetVIPList(nextVipLvl));
            builder0.Append(StrDictionary.GetClientDictionaryString(1662044));
            string s0 = builder0.ToString();
            MyStrBuilder.Recycle(builder0);
            m_NextLabel.text = s0;
            var builder1 = MyStrBuilder.Get();
            builder1.Append("VIP");
            builder1.Append(nextVipLvl);
            string s1 = builder1.ToString();
            MyStrBuilder.Recycle(builder1);
            m_NextVipLabel.text = s1;
            m_CostLabel.text = StrDictionary.GetClientDictionaryString(24005, s1);
        }
        else
        {
            //是否为满VIP等级
            int maxVipLvl = vipData.VIPListLength - 3;
            int nextVipLvl = 0;
            // The top level is the list length minus 3; for example, a 13-entry list makes VIP10
            // the top. Below the top, a level whose count already equals the count at MAX_VIPLVL
            // is also shown as full.
            if (vVipLvl != maxVipLvl)
            {
                int fullLimitCount = vipData.GetVIPList(MAX_VIPLVL);
                int curCount = vipData.GetVIPList(vVipLvl);
                if (curCount == fullLimitCount)
                {
                    m_FullVipObj.SetActive(true);
                    m_NextVipIcon.SetActive(false);
                    m_NextVipLabel.gameObject.SetActive(false);
                    m_NextLabel.gameObject.SetActive(false);
                    m_NextLabel.text = StrDictionary.GetClientDictionaryString(1662043) + fullLimitCount +
                                       StrDictionary.GetClientDictionaryString(1662044);
                }
                else
                {
                    // Scans from one below the current level for the first larger count. For
                    // example, counts [0,1,1,2] at VIP2 (count 1) check indices 1 and 2, then stop
                    // at 3 to give VIP3. If no count is larger, the result stays 0.
                    for (int i = vVipLvl - 1; i < vipData.VIPListLength; i++)
                    {
                        if (vipData.GetVIPList(i) > curCount)
                        {
                            nextVipLvl = i;
                            break;
                        }
                    }
                    m_FullVipObj.SetActive(false);
                    m_NextVipLabel.text = "VIP" + nextVipLvl;
                    m_NextLabel.text = StrDictionary.GetClientDictionaryString(1662043) + vipData.GetVIPList(nextVipLvl) +
                                       StrDictionary.GetClientDictionaryString(1662044);
                }
            }
            else
            {
                // At the top level the next-level widgets are hidden and nextVipLvl stays 0.
                m_FullVipObj.SetActive(true);
                m_NextVipLabel.gameObject.SetActive(false);
                m_NextLabel.gameObject.SetActive(false);
                m_NextVipIcon.SetActive(false);
            }
            m_NoVipObj.SetActive(false);
            // m_VipObj is hidden in both layouts.
            m_VipObj.SetActive(false);
            m_CurVipLabel.gameObject.SetActive(true);
            m_CurVipLabel.text = "VIP" + vVipLvl;
            m_CurObj.SetActive(true);
            // The mission value packs a day marker and a count: value / 100 is compared with
            // CheckRefreshTime's result, and value % 100 is the count. For example, 452303 with a
            // matching 4523 gives 3 bought, while a mismatch gives 0.
            var curBuyedCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCopySceneData.BuyAttendTimesMDID);
            var curRefrshDays = TimeCheckHelp.CheckRefreshTime(curBuyedCount, ERefreshType.ERT_DAY0);
            var HasbuyedCount = 0;
            if ((curBuyedCount / 100) != curRefrshDays)
            {
                HasbuyedCount = 0;
            }
            else
            {
                HasbuyedCount = curBuyedCount % 100;
            }
            // Remaining equals the current level's limit minus the bought count; for example,
            // limit 5 with 3 bought gives 2. A result of zero or below is shown inside the red
            // tag.
            nResidue = vipData.GetVIPList(vVipLvl) - HasbuyedCount;
            if (nResidue > 0)
            {
                var builder = MyStrBuilder.Get();
                builder.Append(StrDictionary.GetClientDictionaryString(1662043));
                builder.Append(nResidue);
                builder.Append("/");
                builder.Append(vipData.GetVIPList(vVipLvl));
                builder.Append(StrDictionary.GetClientDictionaryString(1662044));
                var s = builder.ToString();
                MyStrBuilder.Recycle(builder);
                m_CurLabel.text = s;
            }
            else
            {
                var builder = MyStrBuilder.Get();
                builder.Append(StrDictionary.GetClientDictionaryString(1662043));
                builder.Append("[FF5D6B]");
                builder.Append(nResidue);
                builder.Append("[FBFFFF]/");
                builder.Append(vipData.GetVIPList(vVipLvl));
                builder.Append(StrDictionary.GetClientDictionaryString(1662044));
                var s = builder.ToString();
                MyStrBuilder.Recycle(builder);
                m_CurLabel.text = s;
            }
            // Unless the bought count equals the limit exactly, the cost text uses the mop-up
            // row's entry indexed by the bought count, together with the dungeon name.
            if (HasbuyedCount != vipData.GetVIPList(vVipLvl))
            {
                var cost = FB_MopUpBaseProvider.Instance.GetDataById(vCopySceneData.BuyCostID);
                if (cost != null)
                {
                    m_CostLabel.text = StrDictionary.GetClientDictionaryString(24006, cost.GetCountMaxList(HasbuyedCount), m_CopySceneData.Name);
                }
            }
            else
            {
                // With the limit used up, below the last list index and with the full marker
                // hidden, the text points to the next VIP level; otherwise it shows message 24035.
                if (vVipLvl != vipData.VIPListLength - 1)
                {
                    if (!m_FullVipObj.activeSelf)
                    {
                        var builder = MyStrBuilder.Get();
                        builder.Append("VIP");
                        builder.Append(nextVipLvl);
                        var s = builder.ToString();
                        MyStrBuilder.Recycle(builder);
                        m_CostLabel.text = StrDictionary.GetClientDictionaryString(24005, s);
                    }
                    else
                    {
                        m_CostLabel.text = StrDictionary.GetClientDictionaryString(24035);
                    }
                }
                else
                {
                    m_CostLabel.text = StrDictionary.GetClientDictionaryString(24035);
                }
            }
       }
    }

    /// <summary>
    /// Uses the same layout logic as the copy-scene handler, but with fixed ids: VIP limit row 32,
    /// mission data 2410 and mop-up row 18, with cost taken from a separate table indexed by the
    /// bought count. It does not call InitInspector, so it relies on the widgets Awake resolved.
    /// </summary>
    private void InitShenMoJiangYuBuyCountUI()
    {
        // Clearing m_CopySceneData makes the buy button send this mode's request.
        m_IsShenMoJiangYu = true;
        m_CopySceneData = null;
        var vVipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
        var vipData = FB_VIPLimitProvider.Instance.GetDataById(32);
        if (vipData == null)
        {
            return;
        }
        if (vVipLvl <= 0)
        {
            //未开通VIP
            m_NoVipObj.SetActive(true);
            m_VipObj.SetActive(false);
            m_CurVipLabel.gameObject.SetActive(false);
            m_CurObj.SetActive(false);
            m_BuyBtn.SetActive(false);
            m_CurLabel.text = StrDictionary.GetClientDictionaryString(1662042);
            m_FullVipObj.SetActive(false);
            int nextVipLvl = 0;
            for (int i = 0; i < vipData.VIPListLength; i++)
            {
                if (vipData.GetVIPList(i) > 0)
                {
                    nextVipLvl = i;
                    break;
                }
            }
            m_NextVipLabel.text = "VIP" + nextVipLvl;
            m_NextLabel.text = StrDictionary.GetClientDictionaryString(1662043) + vipData.GetVIPList(nextVipLvl) +
                               StrDictionary.GetClientDictionaryString(1662044);
            m_CostLabel.text = StrDictionary.GetClientDictionaryString(24005, "VIP" + nextVipLvl);
        }
        else
        {
            //是否为满VIP等级
            int maxVipLvl = vipData.VIPListLength - 3;
            int nextVipLvl = 0;
            if (vVipLvl != maxVipLvl)
            {
                int fullLimitCount = vipData.GetVIPList(MAX_VIPLVL);
                int curCount = vipData.GetVIPList(vVipLvl);
                if (curCount == fullLimitCount)
                {
                    m_FullVipObj.SetActive(true);
                    m_NextVipIcon.SetActive(false);
                    m_NextVipLabel.gameObject.SetActive(false);
                    m_NextLabel.gameObject.SetActive(false);
                    m_NextLabel.text = StrDictionary.GetClientDictionaryString(1662043) + fullLimitCount +
                                       StrDictionary.GetClientDictionaryString(1662044);
                }
                else
                {
                    for (int i = vVipLvl - 1; i < vipData.VIPListLength; i++)
                    {
                        if (vipData.GetVIPList(i) > curCount)
                        {
                            nextVipLvl = i;
                            break;
                        }
                    }
                    m_FullVipObj.SetActive(false);
                    m_NextVipLabel.text = "VIP" + nextVipLvl;
                    m_NextLabel.text = StrDictionary.GetClientDictionaryString(1662043) + vipData.GetVIPList(nextVipLvl) +
                                       StrDictionary.GetClientDictionaryString(1662044);
                }
            }
            else
            {
                m_FullVipObj.SetActive(true);
                m_NextVipLabel.gameObject.SetActive(false);
                m_NextLabel.gameObject.SetActive(false);
                m_NextVipIcon.SetActive(false);
            }
            m_NoVipObj.SetActive(false);
            m_VipObj.SetActive(false);
            m_CurVipLabel.gameObject.SetActive(true);
            m_CurVipLabel.text = "VIP" + vVipLvl;
            m_CurObj.SetActive(true);
            // Decodes the packed value the same way as the copy-scene handler: value / 100 is the
            // day marker and value % 100 is the count.
            var currBuyedCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)2410);
            var curRefrshDays = TimeCheckHelp.CheckRefreshTime(currBuyedCount, ERefreshType.ERT_DAY0);
            var HasbuyedCount = 0;
            if ((currBuyedCount / 100) != curRefrshDays)
            {
                HasbuyedCount = 0;
            }
            else
            {
                HasbuyedCount = currBuyedCount % 100;
            }
            nResidue = vipData.GetVIPList(vVipLvl) - HasbuyedCount;
            if (nResidue > 0)
            {
                m_CurLabel.text = StrDictionary.GetClientDictionaryString(1662043) + nResidue + "/" +
                                     vipData.GetVIPList(vVipLvl) + StrDictionary.GetClientDictionaryString(1662044);
            }
            else
            {
                m_CurLabel.text = StrDictionary.GetClientDictionaryString(1662043) + "[FF5D6B]" + nResidue +
                                     "[FBFFFF]" + "/" + vipData.GetVIPList(vVipLvl) +
                                     StrDictionary.GetClientDictionaryString(1662044);
            }
            if (HasbuyedCount != vipData.GetVIPList(vVipLvl))
            {
                // A missing mop-up row leaves the cost text unchanged.
                var mopUpData = FB_MopUpBaseProvider.Instance.GetDataById(18);
                if (mopUpData == null)
                {
                    return;
                }
                // If the cost table has a row for the current bought count, the text shows its
                // money amount and type; otherwise message 26804 shows only the count.
                var data = FB_ShenMoJiangYuBuyTimesCostProvider.Instance.GetDataById(HasbuyedCount);
                if (data != null)
                {
                    m_CostLabel.text = StrDictionary.GetClientDictionaryString(26803, data.CostMoneyValue, Utils.GetMoneyName((MONEYTYPE)data.CostMoneyType), mopUpData.GetCountMaxList(HasbuyedCount));
                }
                else
                {
                    (m_CostLabel.text) = StrDictionary.GetClientDictionaryString(26804, mopUpData.GetCountMaxList(HasbuyedCount));
                }
            }
            else
            {
                // The same fallback as the copy-scene handler: it points to the next VIP level
                // only when not at the last index and not marked full.
                if (vVipLvl != vipData.VIPListLength - 1)
                {
                    if (!m_FullVipObj.activeSelf)
                    {
                        m_CostLabel.text = StrDictionary.GetClientDictionaryString(24005, "VIP" + nextVipLvl);
                    }
                    else
                    {
                        m_CostLabel.text = StrDictionary.GetClientDictionaryString(24035);
                    }
                }
                else
                {
                    m_CostLabel.text = StrDictionary.GetClientDictionaryString(24035);
                }
            }
        }
    }

    /// <summary>
    /// In copy-scene mode, a non-VIP player only closes the panel. If neither mode was set up, only
    /// the sound plays.
    /// </summary>
    public void BuyBtnOnClcik()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (m_CopySceneData != null)
        {
            if (GameManager.gameManager.PlayerDataPool.VipLvl <= 0)
            {
                CloseBtnOnClick();
                return;
            }
            // nResidue comes from the last refresh; any nonzero value, including a negative one,
            // sends the request.
            if (nResidue != 0)
            {
                var mess = new CG_BuyCopySceneCout_Ask();
                mess.CopySceneId = m_CopySceneData.Id;
                NetworkSystem.Instance.SendMessage(mess);
            }
            else
            {
                MessageTipManager.ShowTips(24017);
                return;
            }
        }
        else
        {
            if (m_IsShenMoJiangYu)
            {
                // This mode sends the request without checking the VIP level or nResidue.
                var msg = new CG_ShenMoJiangYuBuyKillBossTire_Ask();
                NetworkSystem.Instance.SendMessage(msg);
            }
        }
    }

    /// <summary>
    /// Closes UI 228, the id the title bar was set up with.
    /// </summary>
    public void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        UIManager.CloseUI(228);
    }
}

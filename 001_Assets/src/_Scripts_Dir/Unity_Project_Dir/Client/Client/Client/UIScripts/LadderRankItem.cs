/*
 * Fills one row of a ladder ranking list and turns a click on that row into a ladder data request
 * for the player shown in it. Awake first resolves the row's widgets. The owner then calls
 * InitItem for the normal ranking or InitXinRuiItem for the XinRui list, and each call stores the
 * player record and season that the click handlers later send. Both paths choose a rank badge and
 * a background in the same order: a positive special rank first, then places 1 to 3, then the
 * local player, then alternating rows. Every badge and background object is switched off before
 * one is switched on, so a reused row shows nothing left over from its last use.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using Shark;

public class LadderRankItem : ComponentBase
{
    private UILabel m_RankNum;
    private UISprite m_RankNumIcon;
    private UILabel m_NameLabel;
    private UILabel m_VipLvl;
    private UILabel m_MenPai;
    private UILabel m_CombatPower;
    private UILabel m_PlatformName;
    private UILabel m_ServerName;
    private UILabel m_LadderScore;
    private GameObject m_BgIcon1;
    private GameObject m_BgIcon2;
    private GameObject m_BgIcon3;
    private GameObject m_Num1Icon;
    private GameObject m_Num2Icon;
    private GameObject m_Num3Icon;
    private GameObject m_Num4Icon;
    private UIButton m_ItemBtn;
    private UISprite m_jingJieIcon;
    private UISprite m_DaWanKaIcon;

    /// <summary>
    /// Season passed to the last Init call, sent unchanged in the request built by either click
    /// handler.
    /// </summary>
    private int m_SelectSeason;
    /// <summary>
    /// Player record of the last Init call; both click handlers read its CharGuid as the request
    /// target.
    /// </summary>
    private LadderPlayerUnit m_Data;
    /// <summary>
    /// Badge sprites for places 1 to 3, indexed by rank minus one, so rank 2 reads "paiming_02".
    /// </summary>
    private string[] m_NumIcons;
    private string m_XinRuiInHundredIcon;
    private string[] serverArr = { "A", "B", "C", "D", "E", "F", "G", "H" };

    public override void Awake()
    {
        InitInspector();
    }

    public override void OnDestroy()
    {
        // Removes whichever click handler InitInspector or InitXinRuiItem added before the widget
        // references are dropped.
        m_ItemBtn.onClick.Clear();
        m_RankNum = null;
        m_RankNumIcon = null;
        m_NameLabel = null;
        m_VipLvl = null;
        m_MenPai = null;
        m_CombatPower = null;
        m_PlatformName = null;
        m_ServerName = null;
        m_LadderScore = null;
        m_BgIcon1 = null;
        m_BgIcon2 = null;
        m_BgIcon3 = null;
        m_Num1Icon = null;
        m_Num2Icon = null;
        m_Num3Icon = null;
        m_Num4Icon = null;
        m_DaWanKaIcon = null;
    }

    private void InitInspector()
    {
        // Set here rather than at declaration, so rank badges only work once Awake has run.
        m_NumIcons = new string[] { "paiming_01", "paiming_02", "paiming_03" };
        AttributeList uiAttrList = GetAttrList();
        List<GameObject> lstObj = uiAttrList.m_lstGameObj;
        // Each widget is looked up by its LadderRankListUI enum position in the attribute list, so
        // the prefab's list order must match that enum.
        m_RankNum = lstObj[(int)LadderRankListUI.GameObjEnum.RankNum].GetComponent<UILabel>();
        m_RankNumIcon = lstObj[(int)LadderRankListUI.GameObjEnum.RankNumIcon].GetComponent<UISprite>();
        m_NameLabel = lstObj[(int)LadderRankListUI.GameObjEnum.PlayerName].GetComponent<UILabel>();
        m_VipLvl = lstObj[(int)LadderRankListUI.GameObjEnum.VipLvl].GetComponent<UILabel>();
        m_MenPai = lstObj[(int)LadderRankListUI.GameObjEnum.MenPai].GetComponent<UILabel>();
        m_CombatPower = lstObj[(int)LadderRankListUI.GameObjEnum.CombatPower].GetComponent<UILabel>();
        m_PlatformName = lstObj[(int)LadderRankListUI.GameObjEnum.PlatformName].GetComponent<UILabel>();
        m_ServerName = lstObj[(int)LadderRankListUI.GameObjEnum.ServerName].GetComponent<UILabel>();
        m_LadderScore = lstObj[(int)LadderRankListUI.GameObjEnum.LadderScore].GetComponent<UILabel>();
        m_BgIcon1 = lstObj[(int)LadderRankListUI.GameObjEnum.BgIcon1];
        m_BgIcon2 = lstObj[(int)LadderRankListUI.GameObjEnum.BgIcon2];
        m_BgIcon3 = lstObj[(int)LadderRankListUI.GameObjEnum.BgIcon3];
        m_Num1Icon = lstObj[(int)LadderRankListUI.GameObjEnum.Num1Icon];
        m_Num2Icon = lstObj[(int)LadderRankListUI.GameObjEnum.Num2Icon];
        m_Num3Icon = lstObj[(int)LadderRankListUI.GameObjEnum.Num3Icon];
        m_Num4Icon = lstObj[(int)LadderRankListUI.GameObjEnum.Num4Icon];
        m_jingJieIcon = lstObj[(int)LadderRankListUI.GameObjEnum.JingJieIcon].GetComponent<UISprite>();
        m_DaWanKaIcon = lstObj[(int)LadderRankListUI.GameObjEnum.DaWanKaIcon].GetComponent<UISprite>();

        List<UIButton> lstBtn = uiAttrList.m_lstUIButton;
        m_ItemBtn = lstBtn[(int)LadderRankListUI.ButtonEnum.ItemBtn];
        // Default click handler for normal rows; InitXinRuiItem clears it and installs its own.
        m_ItemBtn.onClick.Add(new EventDelegate(ItemBtnOnClick));
        m_XinRuiInHundredIcon = "xinruibang_baiqiang";
    }

    public void InitItem(LadderPlayerUnit vData, int nIndex, int nSelectSeason)
    {
        m_Data = vData;
        int nRank = vData.Rank;
        // The special rank counts only when the record marks it as specified and it is above zero.
        // Otherwise -1 is passed on, which the badge and background code treat as absent, and they
        // fall back to the plain rank.
        int nZhongShenDianRank = vData.ZhongShenDianRankSpecified && vData.ZhongShenDianRank > 0 ? vData.ZhongShenDianRank : -1;
        m_SelectSeason = nSelectSeason;
        InitRankIcon(nRank, nZhongShenDianRank);
        InitBg(nRank, nZhongShenDianRank, m_Data.CharGuid);

        // With a VIP level the name label moves to x = -355 to make room for the VIP label, so
        // level 5 shows "V5". Without one the name sits at -368 and the VIP label is hidden.
        if (vData.VipLvl > 0)
        {
            m_NameLabel.transform.localPosition = new Vector3(-355, 0, 0);
            m_VipLvl.gameObject.SetActive(true);
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("V");
            sb.Append(vData.VipLvl);
            string strLvl = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_VipLvl.text = strLvl;
        }
        else
        {
            m_NameLabel.transform.localPosition = new Vector3(-368, 0, 0);
            m_VipLvl.gameObject.SetActive(false);
        }
        GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(m_DaWanKaIcon, vData.QQData);
        m_jingJieIcon.spriteName = UITool.GetJingJieSprite(m_Data.JingJie);
        m_NameLabel.text = m_Data.CharName;
        // The school name is looked up from MenpaiExtra; when no entry is found the label keeps
        // the text it already had.
        FB_ChangeJobBase changeJob = FB_ChangeJobBaseProvider.Instance.GetDataById(m_Data.MenpaiExtra);
        if (changeJob != null)
        {
            m_MenPai.text = changeJob.MenPaiName;
        }
        // Combat power goes through Utils.GetCombatString here, while the XinRui path shows the
        // raw number.
        m_CombatPower.text = Utils.GetCombatString(m_Data.FightScore);
        m_PlatformName.text = m_Data.PlatformName;
        m_LadderScore.text = m_Data.LadderScore.ToString();
        int index = RandomHelper.Instance.Range(0, serverArr.Length);
        string serverName = serverArr[index];
        m_ServerName.text = StrDictionary.GetClientDictionaryString(71308, new object[] { serverName });
    }

    /// <summary>
    /// Picks the rank badge. A positive special rank shows its tier icon at 60x60, places 1 to 3
    /// show the matching sprite at 56x48, and any other place shows the number as text with the
    /// icon hidden. The text is cleared first so a reused row never shows both a badge and a
    /// number.
    /// </summary>
    private void InitRankIcon(int nRank, int nZhongShenDianRank)
    {
        m_RankNum.text = null;
        m_RankNumIcon.gameObject.SetActive(true);
        if (nZhongShenDianRank > 0)
        {
            FB_ZhongShenDian curRank = GetZhongShenDianRank(nZhongShenDianRank);
            // If no tier entry is found, the icon stays active with whatever sprite it last had.
            if (curRank != null)
            {
                UIManager.SetSprite(m_RankNumIcon, curRank.Icon);
                m_RankNumIcon.width = 60;
                m_RankNumIcon.height = 60;
            }
        }
        else
        {
            if (nRank < 4)
            {
                // Reached for ranks below 4; rank 1 reads index 0.
                m_RankNumIcon.spriteName = m_NumIcons[nRank - 1];
                m_RankNumIcon.width = 56;
                m_RankNumIcon.height = 48;
            }
            else
            {
                m_RankNum.text = nRank.ToString();
                m_RankNumIcon.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Turns on at most one decoration. A positive special rank gets Num4Icon, places 1 to 3 get
    /// their numbered object, the local player's row gets BgIcon3, and other rows alternate by
    /// parity.
    /// </summary>
    private void InitBg(int nRank, int nZhongShenDianRank, long lGuid)
    {
        m_BgIcon1.SetActive(false);
        m_BgIcon2.SetActive(false);
        m_BgIcon3.SetActive(false);
        m_Num1Icon.SetActive(false);
        m_Num2Icon.SetActive(false);
        m_Num3Icon.SetActive(false);
        m_Num4Icon.SetActive(false);

        if (nZhongShenDianRank > 0)
        {
            m_Num4Icon.SetActive(true);
        }
        else
        {
            if (nRank < 4)
            {
                switch (nRank)
                {
                    case 1: m_Num1Icon.SetActive(true); break;
                    case 2: m_Num2Icon.SetActive(true); break;
                    case 3: m_Num3Icon.SetActive(true); break;
                }
            }
            else
            {
                // The local player's own row gets BgIcon3 whatever its parity, but only from place
                // 4 down.
                if (lGuid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
                {
                    m_BgIcon3.SetActive(true);
                }
                else
                {
                    // Other rows alternate, so rank 4 turns on BgIcon1 and rank 5 turns on
                    // BgIcon2.
                    if (nRank % 2 == 0)
                    {
                        m_BgIcon1.SetActive(true);
                    }
                    else
                    {
                        m_BgIcon2.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Walks the whole tier table and keeps the last entry, in list order, whose ID is not above
    /// nRank, so with IDs 1, 11 and 51 a rank of 20 yields the entry with ID 11. When no ID
    /// qualifies it returns the table's last entry, and an empty table yields null.
    /// </summary>
    private FB_ZhongShenDian GetZhongShenDianRank(int nRank)
    {
        FB_ZhongShenDian curDB = null;
        FB_ZhongShenDian nextDB = null;
        List<FB_ZhongShenDian> listDB = FB_ZhongShenDianProvider.Instance.ListData;
        for (int i = 0; i < listDB.Count; ++i)
        {
            nextDB = listDB[i];
            if (listDB[i].ID <= nRank)
            {
                curDB = listDB[i];
            }
        }

        if (curDB == null)
            curDB = nextDB;
        return curDB;
    }

    /// <summary>
    /// Same layout as InitItem, but for the XinRui list. SoloRank takes the place of the special
    /// rank, a click sends Type 3, combat power is shown unformatted, and the DaWanKa icon is not
    /// updated.
    /// </summary>
    public void InitXinRuiItem(LadderPlayerUnit vData, int nIndex, int nSelectSeason)
    {
        // Clearing first leaves only the XinRui handler on the button; without it a click would
        // also run ItemBtnOnClick and send a second request.
        m_ItemBtn.onClick.Clear();
        m_ItemBtn.onClick.Add(new EventDelegate(XinRuiItemBtnOnClick));
        m_Data = vData;
        int nRank = vData.Rank;
        // SoloRank counts only when specified and positive; otherwise -1 marks it as absent.
        int nSoloRank = vData.SoloRankSpecified && vData.SoloRank > 0 ? vData.SoloRank : -1;
        m_SelectSeason = nSelectSeason;
        InitXinRuiRankIcon(nRank, nSoloRank);
        InitXinRuiBg(nRank, nSoloRank, m_Data.CharGuid);

        if (vData.VipLvl > 0)
        {
            m_NameLabel.transform.localPosition = new Vector3(-355, 0, 0);
            m_VipLvl.gameObject.SetActive(true);
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("V");
            sb.Append(vData.VipLvl);
            string strLvl = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_VipLvl.text = strLvl;
        }
        else
        {
            m_NameLabel.transform.localPosition = new Vector3(-368, 0, 0);
            m_VipLvl.gameObject.SetActive(false);
        }
        m_jingJieIcon.spriteName = UITool.GetJingJieSprite(m_Data.JingJie);
        m_NameLabel.text = m_Data.CharName;
        FB_ChangeJobBase changeJob = FB_ChangeJobBaseProvider.Instance.GetDataById(m_Data.MenpaiExtra);
        if (changeJob != null)
        {
            m_MenPai.text = changeJob.MenPaiName;
        }
        m_CombatPower.text = m_Data.FightScore.ToString();
        m_PlatformName.text = m_Data.PlatformName;
        m_LadderScore.text = m_Data.LadderScore.ToString();
        int index = RandomHelper.Instance.Range(0, serverArr.Length);
        string serverName = serverArr[index];
        m_ServerName.text = StrDictionary.GetClientDictionaryString(71308, new object[] { serverName });
    }

    /// <summary>
    /// Like InitRankIcon, except that any positive solo rank shows the single top-hundred icon
    /// instead of a tier-specific one.
    /// </summary>
    private void InitXinRuiRankIcon(int nRank, int nSoloRank)
    {
        m_RankNum.text = null;
        m_RankNumIcon.gameObject.SetActive(true);
        if (nSoloRank > 0)
        {
            UIManager.SetSprite(m_RankNumIcon, m_XinRuiInHundredIcon);
            m_RankNumIcon.width = 60;
            m_RankNumIcon.height = 60;
        }
        else
        {
            if (nRank < 4)
            {
                m_RankNumIcon.spriteName = m_NumIcons[nRank - 1];
                m_RankNumIcon.width = 56;
                m_RankNumIcon.height = 48;
            }
            else
            {
                m_RankNum.text = nRank.ToString();
                m_RankNumIcon.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same decoration rules as InitBg, with the solo rank in place of the special rank.
    /// </summary>
    private void InitXinRuiBg(int nRank, int nSoloRank, long lGuid)
    {
        m_BgIcon1.SetActive(false);
        m_BgIcon2.SetActive(false);
        m_BgIcon3.SetActive(false);
        m_Num1Icon.SetActive(false);
        m_Num2Icon.SetActive(false);
        m_Num3Icon.SetActive(false);
        m_Num4Icon.SetActive(false);

        if (nSoloRank > 0)
        {
            m_Num4Icon.SetActive(true);
        }
        else
        {
            if (nRank < 4)
            {
                switch (nRank)
                {
                    case 1: m_Num1Icon.SetActive(true); break;
                    case 2: m_Num2Icon.SetActive(true); break;
                    case 3: m_Num3Icon.SetActive(true); break;
                }
            }
            else
            {
                if (lGuid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
                {
                    m_BgIcon3.SetActive(true);
                }
                else
                {
                    if (nRank % 2 == 0)
                    {
                        m_BgIcon1.SetActive(true);
                    }
                    else
                    {
                        m_BgIcon2.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the click sound and sends a ladder data request for this row's player in the stored
    /// season, with Type 1.
    /// </summary>
    public void ItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        CG_LadderData vCGData = new CG_LadderData();
        vCGData.LadderType = 6;
        vCGData.TargetGuid = m_Data.CharGuid;
        vCGData.SeasonId = m_SelectSeason;
        vCGData.Type = 1;
        NetworkSystem.Instance.SendMessage(vCGData);
    }

    /// <summary>
    /// Same request as ItemBtnOnClick but with Type 3; InitXinRuiItem installs this handler.
    /// </summary>
    public void XinRuiItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        CG_LadderData vCGData = new CG_LadderData();
        vCGData.LadderType = 6;
        vCGData.TargetGuid = m_Data.CharGuid;
        vCGData.SeasonId = m_SelectSeason;
        vCGData.Type = 3;
        NetworkSystem.Instance.SendMessage(vCGData);
    }
}

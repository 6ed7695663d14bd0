/*
 * Fills one row of a rank list from an SMDRankUnit and handles clicks on that row. Awake caches
 * the child widgets once. InitItem then fills the row and ends with InitMeiPaiIcon, InitHeadInfo
 * and InitGuildName. InitItem sets or resets most of the widgets it touches, so it can be called
 * again on the same row. What the extra column shows depends on
 * GameManager.gameManager.RankManager.CacheRankeBaseId. All rows share the selection through the
 * static selectItem and lastSelectGuid, and a click sends network requests about the row's player.
 */
using UnityEngine;
using Shark;
using System;
using System.Text;

public class RankItem : ComponentBase
{
    private string[] m_professionIcons = new string[4] { "role_01", "role_02", "role_03", "role_04" };

    /// <summary>
    /// Sprite names for the first three places, indexed by nIndex 0 to 2 in InitItem.
    /// </summary>
    private string[] m_NumIcons = new string[3] { "paiming_01", "paiming_02", "paiming_03" };

    public GameObject m_Num1Icon;

    public GameObject m_Num2Icon;

    public GameObject m_Num3Icon;

    public UILabel m_RankNum;

    public UISprite m_RankNumIcon;

    public UILabel m_NameLabel;

    public UISprite m_MenPaiIcon;

    public UILabel m_MenPai;

    public UILabel m_OtherLabel;

    public UISprite m_Gift;

    public UISprite m_TitleIcon;

    public UnityEngine.GameObject m_selectIcon;

    public UIWidget m_RankItem;

    public GameObject m_DianFengLvl;

    public UILabel m_VipLvl;

    //大腕卡的icon
    private UISprite m_DaWanKaIcon;

    //头像数据
    private UISprite m_HeadIcon;

    //头像挂件
    private UISprite m_HeadPeishi;

    //头像等级底板
    private UISprite m_HeadLevelSp;

    //头像等级
    private UILabel m_HeadLevel;

    //头像公会名字
    private UILabel m_GuildName;

    /// <summary>
    /// The row that currently shows its select icon, shared by all rows; ClickRankBtn hides that
    /// row's icon before taking its place.
    /// </summary>
    public static RankItem selectItem;

    /// <summary>
    /// Guid of the last clicked player; InitItem compares each row's Guid with it to restore the
    /// selection mark.
    /// </summary>
    public static long lastSelectGuid;

    public SMDRankUnit m_Data;

    private int m_ItemId;

    /// <summary>
    /// Set from InitItem's optional arguments, and null when those are omitted.
    /// </summary>
    private VoidIntIntDelegate showFakeObjDel;

    private VoidIntIntDelegate updateCombatPowerDel;

    public static long playerId;

    public static long rankId;

    /// <summary>
    /// Set by ClickRankBtn; it is true when the click came from RankBtnOnClick on the main player's
    /// own row, which skips the player-info request.
    /// </summary>
    public static bool isAutoClick = false;

    public delegate void VoidIntIntDelegate(int jobID, int wingID);

    /// <summary>
    /// The child paths and attr list slots 0 to 10 must match the prefab layout. If a child is
    /// missing, Find returns null and the following .gameObject or GetComponent call throws.
    /// OnEnable is called by hand at the end.
    /// </summary>
    public override void Awake()
    {
        //获取Num1-3
        m_Num1Icon = transform.Find("Num1").gameObject;
        m_Num2Icon = transform.Find("Num2").gameObject;
        m_Num3Icon = transform.Find("Num3").gameObject;
        m_selectIcon = transform.Find("Select").gameObject;
        m_DianFengLvl = transform.Find("Other/Sprite").gameObject;

        m_HeadIcon = transform.Find("HeadInfo/headIcon").GetComponent<UISprite>();
        m_HeadPeishi = transform.Find("HeadInfo/HeadPeiShi").GetComponent<UISprite>();
        m_HeadLevelSp = transform.Find("HeadInfo/Level/LevelSprite").GetComponent<UISprite>();
        m_HeadLevel = transform.Find("HeadInfo/Level").GetComponent<UILabel>();
        m_GuildName = transform.Find("GuildName").GetComponent<UILabel>();

        var attrList = GetAttrList();

        m_RankNum = attrList.m_lstGameObj[0].GetComponent<UILabel>();
        m_RankNumIcon = attrList.m_lstGameObj[1].GetComponent<UISprite>();
        m_NameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_MenPaiIcon = attrList.m_lstGameObj[3].GetComponent<UISprite>();
        m_MenPai = attrList.m_lstGameObj[4].GetComponent<UILabel>();
        m_OtherLabel = attrList.m_lstGameObj[5].GetComponent<UILabel>();
        m_Gift = attrList.m_lstGameObj[6].GetComponent<UISprite>();
        m_TitleIcon = attrList.m_lstGameObj[7].GetComponent<UISprite>();
        m_RankItem = attrList.m_lstGameObj[8].GetComponent<UIWidget>();
        m_VipLvl = attrList.m_lstGameObj[9].GetComponent<UILabel>();
        m_DaWanKaIcon = attrList.m_lstGameObj[10].GetComponent<UISprite>();

        // The first button in the attr list drives row clicks.
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(RankBtnOnClick));

        OnEnable();
    }

    /// <summary>
    /// nIndex is the zero-based position and the shown rank is nIndex + 1. Positions 0 to 2 get a
    /// medal sprite and possibly a gift icon instead of a number.
    /// </summary>
    public void InitItem(SMDRankUnit vData, int nIndex, VoidIntIntDelegate _showFakeObjDel = null, VoidIntIntDelegate _updateCombatPowerDel = null)
    {
        m_Data = vData;
        int data = nIndex + 1;
        switch (nIndex)
        {
            case 0:
            case 1:
            case 2:
                {
                    m_RankNum.text = string.Empty;
                    // Bonus rows are keyed by place starting at 1. The row's rank list is indexed
                    // by CacheRankeBaseId, which must be no more than RankListLength - 1. For
                    // example, with RankListLength 5, id 4 reads index 4, while id 5 sets m_ItemId
                    // to -1 and the gift is hidden.
                    FB_RankBonus dataById = FB_RankBonusProvider.Instance.GetDataById(nIndex + 1);
                    if (dataById != null)
                    {
                        if (dataById.RankListLength - 1 >= GameManager.gameManager.RankManager.CacheRankeBaseId)
                        {
                            m_ItemId = dataById.GetRankList(GameManager.gameManager.RankManager.CacheRankeBaseId);
                            FB_CommonItem dataById2 = FB_CommonItemProvider.Instance.GetDataById(m_ItemId);
                            // The sex-specific item entry wins over the plain one. Its icon
                            // follows the local player's sex: 1 gives MenIcon and any other value
                            // gives WomenIcon.
                            FB_CommonItemDataAboutSex dataById3 = FB_CommonItemDataAboutSexProvider.Instance.GetDataById(m_ItemId);
                            if (dataById3 != null)
                            {
                                if (GameManager.Instance.PlayerDataPool.AttrData.Sex == 1)
                                {
                                    UIManager.SetSprite(m_Gift, dataById3.MenIcon);
                                }
                                else
                                {
                                    UIManager.SetSprite(m_Gift, dataById3.WomenIcon);
                                }
                                UIEventListener.Get(m_Gift.gameObject).onClick = ItemBtnOnClick;
                            }
                            else if (dataById2 != null)
                            {
                                UIManager.SetSprite(m_Gift, dataById2.Icon);
                                UIEventListener.Get(m_Gift.gameObject).onClick = ItemBtnOnClick;
                            }
                        }
                        else
                        {
                            m_ItemId = -1;
                        }
                    }
                    m_RankNumIcon.spriteName = m_NumIcons[nIndex];
                    m_RankNumIcon.gameObject.SetActive(true);
                    // The gift shows whenever m_ItemId is anything other than -1.
                    if (m_ItemId == -1)
                    {
                        m_Gift.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_Gift.gameObject.SetActive(true);
                    }
                    break;
                }
            // From fourth place on, the rank number replaces the medal and no gift shows; for
            // example, nIndex 7 shows "8".
            default:
                m_RankNum.text = data.ToString();
                m_RankNumIcon.gameObject.SetActive(false);
                m_Gift.gameObject.SetActive(false);
                break;
        }
        m_TitleIcon.spriteName = UITool.GetJingJieSprite(m_Data.IntParam4);
        // VipLvl 5 gives "V5". The pooled builder goes back through MyStrBuilder.Recycle after its
        // text is copied out. A VipLvl of zero or less clears the label.
        if (m_Data.VipLvl > 0)
        {
            StringBuilder _sb = MyStrBuilder.Get();
            _sb.Append("V");
            _sb.Append(m_Data.VipLvl);
            string _viplevel = _sb.ToString();
            MyStrBuilder.Recycle(_sb);
            m_VipLvl.text = _viplevel;
        }
        else
        {
            m_VipLvl.text = string.Empty;
        }
        GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(m_DaWanKaIcon, m_Data.QQData);
        // The VIP label's first child follows the same VipLvl > 0 rule.
        Transform _childTrans = m_VipLvl.transform.GetChild(0);
        if (_childTrans != null)
        {
            _childTrans.gameObject.SetActive(m_Data.VipLvl > 0);
        }
        // For the top three exactly one of Num1 to Num3 is on, and from fourth place none is. The
        // activeSelf checks skip SetActive calls that would change nothing.
        if (nIndex > 2)
        {
            if (m_Num1Icon.activeSelf)
            {
                m_Num1Icon.SetActive(false);
            }
            if (m_Num2Icon.activeSelf)
            {
                m_Num2Icon.SetActive(false);
            }
            if (m_Num3Icon.activeSelf)
            {
                m_Num3Icon.SetActive(false);
            }
        }
        else
        {
            switch (nIndex)
            {
                case 0:
                    if (!m_Num1Icon.activeSelf)
                    {
                        m_Num1Icon.SetActive(true);
                    }
                    if (m_Num2Icon.activeSelf)
                    {
                        m_Num2Icon.SetActive(false);
                    }
                    if (m_Num3Icon.activeSelf)
                    {
                        m_Num3Icon.SetActive(false);
                    }
                    break;
                case 1:
                    if (m_Num1Icon.activeSelf)
                    {
                        m_Num1Icon.SetActive(false);
                    }
                    if (!m_Num2Icon.activeSelf)
                    {
                        m_Num2Icon.SetActive(true);
                    }
                    if (m_Num3Icon.activeSelf)
                    {
                        m_Num3Icon.SetActive(false);
                    }
                    break;
                case 2:
                    if (m_Num1Icon.activeSelf)
                    {
                        m_Num1Icon.SetActive(false);
                    }
                    if (m_Num2Icon.activeSelf)
                    {
                        m_Num2Icon.SetActive(false);
                    }
                    if (!m_Num3Icon.activeSelf)
                    {
                        m_Num3Icon.SetActive(true);
                    }
                    break;
            }
        }
        // The default position is restored on every call, because branches below move the label
        // for some rank types.
        m_OtherLabel.transform.localPosition = new Vector3(164f, -24f, 0f);
        // The extra column depends on the rank type in CacheRankeBaseId, and this whole block runs
        // only when IntParam1Specified is set.
        if (m_Data.IntParam1Specified)
        {
            m_DianFengLvl.SetActive(false);
            if (GameManager.gameManager.RankManager.CacheRankeBaseId == 1)
            {
                FB_AdvancedBase dataById4 = FB_AdvancedBaseProvider.Instance.GetDataById(m_Data.IntParam1);
                if (dataById4 != null)
                {
                    m_OtherLabel.text = dataById4.Name;
                }
            }
            else if (GameManager.gameManager.RankManager.CacheRankeBaseId == 2)
            {
                // Values above 350 show the excess and turn on the m_DianFengLvl marker. For
                // example, IntParam1 360 shows "10" with the marker, and 300 shows "300" without
                // it.
                int dianFengOffset = 350;
                if (m_Data.IntParam1 > dianFengOffset)
                {
                    m_OtherLabel.text = (m_Data.IntParam1 - dianFengOffset).ToString();
                    m_DianFengLvl.SetActive(true);
                }
                else
                {
                    m_OtherLabel.text = m_Data.IntParam1.ToString();
                }
                m_OtherLabel.transform.localPosition = new Vector3(170f, -24f, 0f);
            }
            else if (GameManager.gameManager.RankManager.CacheRankeBaseId == 8)
            {
                // IntParam1 1508 and a missing tower entry each show a fixed dictionary string. A
                // found entry shows its RankTowerName followed by its Name, on a shifted label.
                if (m_Data.IntParam1 == 1508)
                {
                    m_OtherLabel.text = StrDictionary.GetClientDictionaryString(1662367);
                }
                else
                {
                    FB_CopySceneTower dataById5 = FB_CopySceneTowerProvider.Instance.GetDataById(m_Data.IntParam1);
                    if (dataById5 != null)
                    {
                        m_OtherLabel.text = dataById5.RankTowerName + dataById5.Name;
                        m_OtherLabel.transform.localPosition = new Vector3(150f, -24f, 0f);
                    }
                    else
                    {
                        m_OtherLabel.text = StrDictionary.GetClientDictionaryString(1662368);
                    }
                }
            }
            else if (GameManager.gameManager.RankManager.CacheRankeBaseId == 22)
            {
                // IntParam1 157 is looked up as entry 156. Otherwise a missing pet entry falls
                // back to a dictionary string.
                FB_PetBase dataById6 = FB_PetBaseProvider.Instance.GetDataById(m_Data.IntParam1);
                if (m_Data.IntParam1 == 157)
                {
                    dataById6 = FB_PetBaseProvider.Instance.GetDataById(156);
                    m_OtherLabel.text = RankManager.GetZuoJiName(dataById6);
                }
                else if (dataById6 != null)
                {
                    m_OtherLabel.text = RankManager.GetZuoJiName(dataById6);
                }
                else
                {
                    m_OtherLabel.text = StrDictionary.GetClientDictionaryString(1662369);
                }
            }
            else if (GameManager.gameManager.RankManager.CacheRankeBaseId == 20)
            {
                // Ids 20 and 0 format LongParam1 instead of IntParam1.
                m_OtherLabel.text = Utils.GetBigValueStringByRank(m_Data.LongParam1);
            }
            else if (GameManager.gameManager.RankManager.CacheRankeBaseId == 0)
            {
                m_OtherLabel.text = Utils.GetCombatString(m_Data.LongParam1);
            }
            else if (GameManager.gameManager.RankManager.CacheRankeBaseId == 25 || GameManager.gameManager.RankManager.CacheRankeBaseId == 26)
            {
                FB_JuLingCSbase dataById7 = FB_JuLingCSbaseProvider.Instance.GetDataById(m_Data.IntParam1);
                if (dataById7 != null)
                {
                    m_OtherLabel.text = dataById7.RankDesc;
                }
            }
            else if (GameManager.gameManager.RankManager.CacheRankeBaseId == 29)
            {
                m_OtherLabel.text = m_Data.IntParam1.ToString();
            }
            else
            {
                m_OtherLabel.text = m_Data.IntParam1.ToString();
            }
        }
        // The name is overwritten only when StrParam1 is present.
        if (m_Data.StrParam1Specified)
        {
            m_NameLabel.text = m_Data.StrParam1;
        }
        showFakeObjDel = _showFakeObjDel;
        updateCombatPowerDel = _updateCombatPowerDel;
        // Restores the selection mark for the remembered Guid and makes this row the shared
        // selectItem.
        if (lastSelectGuid == m_Data.Guid)
        {
            m_selectIcon.SetActive(true);
            selectItem = this;
        }
        else
        {
            m_selectIcon.SetActive(false);
        }

        InitMeiPaiIcon();
        InitHeadInfo();
        InitGuildName();
    }


    /// <summary>
    /// The profession icon is always hidden.
    /// </summary>
    private void InitMeiPaiIcon()
    {
        m_MenPaiIcon.gameObject.SetActive(false);
    }

    /// <summary>
    /// Needs m_Data and all four head widgets; if any of them is missing, the head keeps whatever
    /// it showed before.
    /// </summary>
    private void InitHeadInfo()
    {
        if(m_Data == null)
        {
            return;
        }
        //headIcon输出检查
        if(m_HeadIcon == null || m_HeadPeishi == null || m_HeadLevelSp == null || m_HeadLevel == null)
        {
            return;
        }

        // IntParam2 holds the head code, or IntParam3 when either the cached rank type or the
        // row's RankId is 23. A Sex of 0 or less is derived from the code: a tens digit of 2 gives
        // 2, and anything else gives 1.
        int resSex = m_Data.IntParam2;
        if(GameManager.gameManager.RankManager.CacheRankeBaseId == 23 || m_Data.RankId == 23)
        {
            resSex = m_Data.IntParam3;
        }

        int sex = m_Data.Sex;
        if (sex <= 0)//主界面打开排行榜sex为0
        {
            sex = resSex / 10 == 2 ? 2 : 1;
        }

        // The sprite name is the code rounded down to tens, followed by the sex. For example, code
        // 23 with Sex 0 gives "touxiang_icon_20_02".
        StringBuilder _strbd = new System.Text.StringBuilder();
        _strbd.Append("touxiang_icon_");
        _strbd.Append(((int)(resSex / 10)) * 10);
        _strbd.Append("_0");
        _strbd.Append(sex);

        UIManager.SetSprite(m_HeadIcon, _strbd.ToString());
        _strbd.Clear();

        //挂件
        PeiShiDatacs.SetPeiShi_Head(m_HeadPeishi, m_Data.HeadPeiShiId);

        // The head level badge appears only for rank type 2 and uses the same 350 split as the
        // extra column. Above 350 it shows the excess with DianFengLvl_00, otherwise the raw value
        // with DianFengLvl_01.
        if(GameManager.gameManager.RankManager.CacheRankeBaseId == 2)
        {
            //等级（巅峰等级）
            m_HeadLevel.gameObject.SetActive(true);
            int dianFengOffset = 350;
            if (m_Data.IntParam1 > dianFengOffset) 
            {
                UIManager.SetLabel(m_HeadLevel, (m_Data.IntParam1 - dianFengOffset).ToString());
                UIManager.SetSprite(m_HeadLevelSp, "DianFengLvl_00");
            }
            else
            {
                UIManager.SetLabel(m_HeadLevel, m_Data.IntParam1.ToString());
                UIManager.SetSprite(m_HeadLevelSp, "DianFengLvl_01");
            }
        }
        else
        {
            m_HeadLevel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A null or empty guild name clears the label, so a row filled again does not keep an earlier
    /// guild.
    /// </summary>
    private void InitGuildName()
    {
        if(m_Data == null)
        {
            return;
        }

        string guildName = m_Data.GuildName;
        if(guildName == null || guildName == string.Empty)
        {
            UIManager.SetLabel(m_GuildName, "");
            return;
        }

        UIManager.SetLabel(m_GuildName, guildName);
    }

    private void ItemBtnOnClick(GameObject go)
    {
    }

    /// <summary>
    /// Clicking the main player's own row plays the sound and shows a tip here. It then passes auto
    /// = true, so ClickRankBtn neither repeats the sound nor requests that player's info.
    /// </summary>
    public void RankBtnOnClick()
    {
        bool _auto = Singleton<ObjManager>.Instance.MainPlayer.GUID == m_Data.Guid;
        if (_auto) //点击自己，播放自动点击音效
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
            MessageTipManager.ShowTips(2030201);//点击自己
        }
        
        ClickRankBtn(_auto);
    }

    /// <summary>
    /// Does nothing when there is no data or for rank type 19. Otherwise it hides the previous
    /// selection's icon before this row takes over, so only one row stays marked.
    /// </summary>
    public void ClickRankBtn(bool auto)
    {
        if (m_Data == null)
        {
            return;
        }
        if (GameManager.gameManager.RankManager.CacheRankeBaseId == 19)//幸运排行榜 显示倒计时
        {
            return;
        }
        if (selectItem != null && selectItem.m_selectIcon != null)
        {
            selectItem.m_selectIcon.SetActive(false);
        }
        m_selectIcon.SetActive(true);
        selectItem = this;
        lastSelectGuid = m_Data.Guid;
        isAutoClick = auto;
        // For other players it plays the sound and requests their info by Guid. It also converts
        // this row's origin into the first UIRoot's local space and stores it as ChatUrlPosition.
        if (!isAutoClick)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
            CG_CheckOtherPlayerInfo _info = new CG_CheckOtherPlayerInfo();
            _info.Guid = m_Data.Guid;
            NetworkSystem.Instance.SendMessage(_info);
            //显示Tips
            Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(m_RankItem.cachedTransform.TransformPoint(Vector3.zero));//转换坐标
            GameManager.gameManager.PlayerDataPool.ChatUrlPosition = pos;
        }
        // The rank view request is sent on every click that gets this far, the main player's own
        // row included.
        CG_RankViewPlayerInfo _rank = new CG_RankViewPlayerInfo();
        _rank.guid = m_Data.Guid;
        _rank.rankId = m_Data.RankId;
        NetworkSystem.Instance.SendMessage(_rank);
    }

    /// <summary>
    /// Sets both static ids to -1.
    /// </summary>
    public static void resetCacheID()
    {
        RankItem.rankId = -1;
        RankItem.playerId = -1L;
    }
}

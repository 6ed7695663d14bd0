/*
 * Drives the marriage-request panel. Awake pulls widget references from the AttributeList by fixed
 * index, wires the buttons and then calls Start. Start fills the friend picker, the player's own
 * portrait and name, and the per-tier cost rows, and it highlights the default tier. Clicking a
 * friend entry stores that friend's Guid in OtherGuid and shows their name and portrait. Clicking
 * a tier button moves the highlight and updates Marry_Type. The confirm button reads those two
 * fields, refuses if the player already has a partner or no friend was picked, and otherwise sends
 * a CG_MyMarry_Ask to the server.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class AskMarryPanel : ComponentBase
{
    #region 变量
    public GameObject m_TagList;
    public UISprite m_MySprite;
    public UISprite m_OtherSprite;
    public UILabel m_OtherName;
    public GameObject m_FriendList;
    public GameObject m_FriendTag;
    public UILabel m_MyName;
    public UIGrid m_Grid;

    /// <summary>
    /// The selected tier, kept in the range 1 to 3 by OnClickMarryTag. It also names the child
    /// under m_TagList whose True marker is shown, so each tier number must match a child's name.
    /// </summary>
    private int Marry_Type;
    /// <summary>
    /// The chosen friend's Guid. -1 means no friend has been picked, and OnClickBtn refuses to send
    /// while it holds that value. Only OnClickFriendTag sets it.
    /// </summary>
    private long OtherGuid = -1;
    /// <summary>
    /// Computed once in Awake and passed to every UIItemCtrl.ChangeItem call in UpdateMarryList.
    /// </summary>
    private int m_BitNum;
    #endregion

    #region UGUI函数
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7302);
        // Every field and button is taken from a fixed position in the AttributeList lists, so
        // reordering those lists in the prefab rebinds these fields. Button index 2 is not wired
        // here.
        AttributeList m_AttrTmp = transform.GetComponent<AttributeList>();
        m_TagList = m_AttrTmp.m_lstGameObj[0];
        m_MySprite = m_AttrTmp.m_lstGameObj[1].GetComponent<UISprite>();
        m_OtherSprite = m_AttrTmp.m_lstGameObj[2].GetComponent<UISprite>();
        m_OtherName = m_AttrTmp.m_lstGameObj[3].GetComponent<UILabel>();
        m_FriendList = m_AttrTmp.m_lstGameObj[4];
        m_FriendTag = m_AttrTmp.m_lstGameObj[5];
        m_MyName = m_AttrTmp.m_lstGameObj[6].GetComponent<UILabel>();
        m_Grid = m_AttrTmp.m_lstGameObj[7].GetComponent<UIGrid>();
        m_AttrTmp.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickCloseUI)));
        m_AttrTmp.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickFriend)));
        m_AttrTmp.m_lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickCloseFriend)));
        // Buttons 4 to 6 pass game objects 8 to 10 to OnClickMarryTag, which parses each object's
        // name as the tier number. Those objects therefore need integer names, and any value
        // outside 1 to 3 falls back to 1.
        m_AttrTmp.m_lstUIButton[4].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(OnClickMarryTag), m_AttrTmp.m_lstGameObj[8]));
        m_AttrTmp.m_lstUIButton[5].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(OnClickMarryTag), m_AttrTmp.m_lstGameObj[9]));
        m_AttrTmp.m_lstUIButton[6].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(OnClickMarryTag), m_AttrTmp.m_lstGameObj[10]));
        m_AttrTmp.m_lstUIButton[7].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickBtn)));
        m_AttrTmp.m_lstUIButton[8].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickHelp)));
        // Start is called at the end of Awake, so population uses the references bound just above.
        Start();
    }

    public void Start()
    {
        // Setting the tier to 3 before UpdateMarryTypeList makes the third tier the highlighted
        // default.
        Marry_Type = 3;
        InitFriendList();
        InitMyInfo();
        UpdateMarryList();
        UpdateMarryTypeList();
    }
    #endregion

    #region 自定义函数

    //更新结婚花费
    private void UpdateMarryList()
    {
        // For each row of the marriage base table, finds the m_TagList child named after the row
        // ID and fills up to three item slots named 1, 2 and 3 under ItemList. The order is the
        // base item, then the first and then the second sect-specific item. A slot is activated
        // only when its item ID resolves in FB_CommonItemProvider, and nIndex advances only then,
        // so a missing item leaves no gap. For example, if the base item is missing but both sect
        // items exist, the sect items land in slots 1 and 2.
        List<Shark.FB_MarryBaseInfo> lstTmp = FB_MarryBaseInfoProvider.Instance.ListData;
        for (int i = 0; i < lstTmp.Count; i++)
        {
            Shark.FB_MarryBaseInfo itemTmp = lstTmp[i];
            if (itemTmp != null)
            {
                GameObject connectPetRoot = m_TagList.transform.Find(itemTmp.ID + "/ItemList").gameObject;
                int nIndex = 0;
                if (FB_CommonItemProvider.Instance.GetDataById(itemTmp.ItemId) != null)
                {
                    connectPetRoot.transform.Find((nIndex + 1).ToString()).gameObject.SetActive(true);
                    Games.Item.CItem cItemTemp = new Games.Item.CItem();
                    cItemTemp.ItemId = itemTmp.ItemId;
                    cItemTemp.ItemCount = itemTmp.ItemNum;
                    UIItemCtrl uiItemCtrl = CheckAndAddComp<UIItemCtrl>(connectPetRoot.transform.Find((nIndex + 1).ToString()).gameObject);
                    uiItemCtrl.ChangeItem(cItemTemp, m_BitNum);
                    uiItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    nIndex++;
                }
                //装备1
                if (FB_CommonItemProvider.Instance.GetDataById(itemTmp.GetFirstMenPaiItemIdList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1)) != null)
                {
                    connectPetRoot.transform.Find((nIndex + 1).ToString()).gameObject.SetActive(true);
                    Games.Item.CItem cItemTemp = new Games.Item.CItem();
                    cItemTemp.ItemId = itemTmp.GetFirstMenPaiItemIdList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1);
                    cItemTemp.ItemCount = itemTmp.FirstItemNum;
                    UIItemCtrl uiItemCtrl = CheckAndAddComp<UIItemCtrl>(connectPetRoot.transform.Find((nIndex + 1).ToString()).gameObject);
                    uiItemCtrl.ChangeItem(cItemTemp, m_BitNum);
                    uiItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    nIndex++;
                }
                if (FB_CommonItemProvider.Instance.GetDataById(itemTmp.GetSecondMenPaiItemIdList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1)) != null)
                {
                    connectPetRoot.transform.Find((nIndex + 1).ToString()).gameObject.SetActive(true);
                    Games.Item.CItem cItemTemp = new Games.Item.CItem();
                    cItemTemp.ItemId = itemTmp.GetSecondMenPaiItemIdList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1);
                    cItemTemp.ItemCount = itemTmp.SecondItemNum;
                    UIItemCtrl uiItemCtrl = CheckAndAddComp<UIItemCtrl>(connectPetRoot.transform.Find((nIndex + 1).ToString()).gameObject);
                    uiItemCtrl.ChangeItem(cItemTemp, m_BitNum);
                    uiItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    nIndex++;
                }

                // The HunLiTimes label shows one of two dictionary strings, chosen by HaveHunLi.
                if (itemTmp.HaveHunLi == true)
                {
                    m_TagList.transform.Find(itemTmp.ID + "/HunLiTimes").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2030378);
                }
                else
                {
                    m_TagList.transform.Find(itemTmp.ID + "/HunLiTimes").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2030379);
                }
                // GoldType 21 selects the gold_new_001 currency icon, and any other value selects
                // gold_new_003.
                if (itemTmp.GoldType == 21)
                {
                    m_TagList.transform.Find(itemTmp.ID + "/MoneySprite").GetComponent<UISprite>().spriteName = "gold_new_001";
                }
                else
                {
                    m_TagList.transform.Find(itemTmp.ID + "/MoneySprite").GetComponent<UISprite>().spriteName = "gold_new_003";
                }

                // The cost amount is shown as a plain number, whichever currency icon was chosen.
                m_TagList.transform.Find(itemTmp.ID + "/MoneyNum").GetComponent<UILabel>().text = itemTmp.GoldNum.ToString();
            }
        }
    }

    //更新我的信息
    private void InitMyInfo()
    {
        // Sex 1 maps to the portrait suffix 01 and any other value to 02. The sect part is MenPai
        // rounded down to a multiple of 10, so MenPai 23 with Sex 1 gives touxiang_icon_20_01. The
        // partner's name and portrait stay blank until a friend is picked.
        string strTmp = string.Empty;
        if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
        {
            strTmp = "01";
        }
        else
        {
            strTmp = "02";
        }
        m_MySprite.spriteName = string.Format("touxiang_icon_{0}_{1}", (GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10) * 10, strTmp);
        m_MyName.text = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName;
        m_OtherName.text = "";
        m_OtherSprite.spriteName = "";
    }

    //更新结婚类型列表
    private void UpdateMarryTypeList()
    {
        // Only shows the marker for the current tier. Hiding the previous marker is done by
        // OnClickMarryTag before it changes Marry_Type.
        m_TagList.transform.Find(Marry_Type + "/True").gameObject.SetActive(true);
    }

    //初始化好友列表
    private void InitFriendList()
    {
        // Builds the picker from group 0 of FriendGroup. A friend gets an entry only if their
        // level is at least 180, their group is not 5, their sex differs from the player's and
        // they are online. Each entry's object name is the friend's Guid, which OnClickFriendTag
        // parses back.
        List<long> LstTmp = GameManager.gameManager.FriendManager.FriendGroup[0];
        // Old entries are destroyed first so that repeated calls do not duplicate them.
        NGUITools.DestroyChildren(m_Grid.transform);
        for (int i = 0; i < LstTmp.Count; i++)
        {
            FriendUnit unitTmp = GameManager.gameManager.FriendManager.FriendDict[LstTmp[i]];
            if (unitTmp != null && unitTmp.Level >= 180 && unitTmp.Group != 5 && unitTmp.Sex != GameManager.gameManager.PlayerDataPool.AttrData.Sex && unitTmp.IsOnline == true)
            {
                GameObject m_GoTmp = NGUITools.AddChild(m_Grid.gameObject, m_FriendTag, false);
                m_GoTmp.name = LstTmp[i].ToString();
                if (!m_GoTmp.activeSelf)
                {
                    m_GoTmp.SetActive(true);
                }
                m_GoTmp.GetComponent<UILabel>().text = unitTmp.Name;
                m_GoTmp.GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(OnClickFriendTag), m_GoTmp));
            }
        }
        // Lays out the newly added entries in the grid.
        m_Grid.Reposition();
    }

    #region Btn function
    //关闭结婚界面
    public void OnClickCloseUI()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
        UIManager.CloseUI(389);
    }

    //查看要求
    public void OnClickHelp()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        // The help text stores line breaks as literal backslash-n sequences, and these are turned
        // into real newlines before display.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(34540).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(34539), NGUIText.Alignment.Left);
    }

    //选择好友
    public void OnClickFriendTag(GameObject m_Go)
    {
        // The entry's object name holds the friend Guid that InitFriendList assigned.
        FriendUnit unitTmp = GameManager.gameManager.FriendManager.FriendDict[long.Parse(m_Go.name)];
        if (unitTmp == null)
        {
            return;
        }

        m_OtherName.text = unitTmp.Name;
        string strTmp = string.Empty;
        // The partner's portrait suffix is the opposite of the player's, in line with the picker,
        // which only lists friends of the other sex.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Sex != 1)
        {
            strTmp = "01";
        }
        else
        {
            strTmp = "02";
        }
        // The sect part is rounded down to a multiple of 10, the same way as in InitMyInfo.
        m_OtherSprite.spriteName = string.Format("touxiang_icon_{0}_{1}", (unitTmp.Menpai / 10) * 10, strTmp);
        OtherGuid = unitTmp.Guid;
        // Picking a friend also closes the picker if it is open.
        if (m_FriendList.activeSelf)
        {
            m_FriendList.SetActive(false);
        }
    }

    //选择几方
    public void OnClickMarryTag(GameObject m_Go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
        // Hides the old tier's marker before Marry_Type changes; otherwise two markers would stay
        // lit.
        m_TagList.transform.Find(Marry_Type + "/True").gameObject.SetActive(false);
        Marry_Type = int.Parse(m_Go.name);
        // An out-of-range value is reset to 1, not clamped to the nearest bound, so 5 becomes 1.
        if (Marry_Type > 3 || Marry_Type < 1)
        {
            Marry_Type = 1;
        }
        UpdateMarryTypeList();
    }

    //确认结婚
    public void OnClickBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);

        // A positive PartnerGuid means the player already has a partner, so a tip is shown and
        // nothing is sent.
        if (GameManager.gameManager.PlayerDataPool.PartnerGuid > 0)
        {
            MessageTipManager.ShowTips(34532);
            return;
        }

        if (OtherGuid == -1)
        {
            MessageTipManager.ShowTips(34578);
            return;
        }

        // Tiers 2 and 3 both store TemporaryMarryType 2 in the player data pool. Tier 1 leaves the
        // previous value untouched.
        if (Marry_Type == 2 || Marry_Type == 3)
        {
            GameManager.gameManager.PlayerDataPool.TemporaryMarryType = 2;
        }

        Shark.CG_MyMarry_Ask msgTmp = new Shark.CG_MyMarry_Ask();
        msgTmp.MarryType = Marry_Type;
        msgTmp.OtherGuid = OtherGuid;
        // The panel is not closed after sending.
        Shark.NetworkSystem.Instance.SendMessage(msgTmp);
    }

    //显示或关闭好友列表
    public void OnClickFriend()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        // Flips the picker's visibility on each click.
        m_FriendList.SetActive(!m_FriendList.activeSelf);
    }

    //关闭好友列表
    public void OnClickCloseFriend()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
        if (m_FriendList.activeSelf)
        {
            m_FriendList.SetActive(false);
        }
    }
    #endregion
    #endregion
}

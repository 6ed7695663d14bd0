/*
 * Runs a panel for sending flower items to another player. The player picks a recipient from a
 * name list, which holds an optional remembered player, the main player and online friends from
 * friend group 0. They also pick an item type from a generated list, set a count, toggle
 * anonymity, and then send a CG_SendFlower_Ask. Awake fixes the setup order: InitFlowerUI fills
 * m_UIList and the label fields, and InitClick, AddFlower and every handler depend on that. The
 * handlers share itemId, m_PlyaerId, FlowerCount and isAnonymous as the current selection. Update
 * keeps the owned-count label in line with the backpack, and InitName, InitType and SendAgain let
 * callers preset the recipient and type.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Games.Item;
using Common.Utils;
using Games.GlobeDefine;

/// <summary>
/// 岿
/// </summary>
public class FlowerUI : ComponentBase
{
    /// <summary>
    /// Holds the count to send; OnClickGiveBtn re-parses this label's text into FlowerCount, so
    /// whatever text the label holds at that moment is what gets sent.
    /// </summary>
    private UILabel m_Count;                            //荤
    private UILabel m_Type;                             //绫婚
    private UILabel m_FlowerType;                       //绫诲绛惧
    private UILabel m_PlayerName;                       //╁绛惧
    private UILabel m_Tips;                             //绀烘绛惧
    private UILabel m_ItemCount;                        //╁╁╁
    private GameObject m_AnonymousBtn;                  //垮「
    private GameObject m_Item;                          //绫诲椤归
    private GameObject m_Target;                        //抽搴挎瑰遍
    private GameObject m_NameScroll;
    private GameObject m_TypeScroll;
    private GameObject m_ItemTarget;                    //绫诲抽搴挎瑰遍
    private KeyBoardUI m_KeyBoard;                      //瀛甸
    private UIGrid m_Grid;
    private UIGrid m_ItemGrid;
    private GameObject itemRoot01;
    /// <summary>
    /// Item table row for the current itemId; its UseParam fills the tip text.
    /// </summary>
    private FB_CommonItem vItem;                        //╁╁
    /// <summary>
    /// Mirrors m_AnonymousBtn.activeSelf; it is set from it in InitFlowerUI and after each toggle
    /// in OnClickAnonymousBtn.
    /// </summary>
    private bool isAnonymous = false;                   //ョ
    /// <summary>
    /// 0 means no recipient chosen yet; OnClickGiveBtn refuses to send while it is 0.
    /// </summary>
    private long m_PlyaerId = 0;                        //╁ID
    /// <summary>
    /// The count handlers and UpdateValue keep this at 1 or more.
    /// </summary>
    private int FlowerCount = 1;                        //荤
    private int itemId;
    /// <summary>
    /// Upper and lower bounds handed to the keyboard in OnClickKeyBoardBtn.
    /// </summary>
    private int m_MaxNum = 9999;                        //╁澶绫婚
    private int m_MinNum = 0;                           //╁灏绫婚
    /// <summary>
    /// Maps an item's display name to its id; AddFlower fills it and OnClickItemTag reads it, and
    /// Dictionary.Add throws if two items share a name.
    /// </summary>
    private Dictionary<string,int> m_ItemId;

    private GameObject mKeyBoard;
    private AttributeList m_UIList;
    private UIItemCtrl ItemCtrl;
    
    /// <summary>
    /// A recipient supplied through SendAgain, kept so it can be listed and chosen in the name
    /// view; m_TemGuid of -1 means none is held.
    /// </summary>
    public struct TempPlayerInfo//淇濆朵浠ｈ瑙ｅ靛
    {
        public string m_TemName;
        public long m_TemGuid;}
    
    private TempPlayerInfo m_TempInfo;
    /// <summary>
    /// Computed once here and passed to ItemCtrl.ChangeItem on every type refresh.
    /// </summary>
    private int m_BitNum;
    
    /// <summary>
    /// InitFlowerUI must run before InitClick, OnEnable and Start, because they use m_UIList,
    /// m_Count and m_ItemGrid, which it assigns.
    /// </summary>
    public override void Awake()
    {
        ResetTempInfo();
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7304);
        if(itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        FlowerCount = 1;
        m_PlyaerId = 0;
        m_MaxNum = 9999;
        m_MinNum = 0;
        InitFlowerUI();
        InitClick();
        OnEnable();
        Start();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    private void Start()
    {
        // Builds three type entries, for item ids 103050000, 103050001 and 103050002.
        AddFlower(3);
    }
    public override void OnEnable()
    {
        //归舵扮浠惰吉
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateShopValue, UpdateValue);
    }
    /// <summary>
    /// Handler for Event_UpdateShopValue; only a lower bound is applied, e.g. num 0 gives 1 and num
    /// 5 gives 5.
    /// </summary>
    private void UpdateValue(int num)
    {
        FlowerCount = num;
        if(FlowerCount <= 1)
        {
            FlowerCount = 1;
        }
        m_Count.text = FlowerCount.ToString();
    }
    public override void OnDisable()
    {
        //娉ㄩ舵扮浠惰吉
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateShopValue, UpdateValue);
    }
    /// <summary>
    /// Unregisters the shop-value event through OnDisable, clears click delegates and drops
    /// references.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        //娓氬归会
        for (int i = 0; i < 12; i++)
        {
            if (m_UIList != null && m_UIList.m_lstUIButton[i] != null && m_UIList.m_lstUIButton[i] != null)
            {
                m_UIList.m_lstUIButton[i].onClick.Clear();
            }
        }
        if (m_Item != null && m_Item.GetComponent<UIButton>() != null)
        {
            m_Item.GetComponent<UIButton>().onClick.Clear();
        }
        //娓琚
        m_Count = null;
        m_Type = null;
        m_FlowerType = null;
        m_PlayerName = null;
        m_Tips = null;
        m_ItemCount = null;
        m_AnonymousBtn = null;
        m_Item = null;
        m_Target = null;
        m_NameScroll = null;
        m_TypeScroll = null;
        m_ItemTarget = null;
        m_KeyBoard = null;
        m_Grid = null;
        m_ItemGrid = null;
        vItem = null;
        m_ItemId = null;
        mKeyBoard = null;
        m_UIList = null;
        ItemCtrl = null;
        
    }
    /// <summary>
    /// Button indices follow the attribute list order: 1 and 2 both toggle the name list, 4 and 5
    /// the type list, and 3 and 6 close both lists.
    /// </summary>
    private void InitClick()
    {
        m_UIList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickCloseButton));						//抽涓婚㈣抽
        m_UIList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickNameBtn));                           //濮洪
        m_UIList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickNameBtn));                           //濮㈠/娄ㄩ
        m_UIList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickClose));                             //冲抽
        m_UIList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickTypeBtn));                           //绫诲
        m_UIList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnClickTypeBtn));                           //绫诲/娄ㄩ
        m_UIList.m_lstUIButton[6].onClick.Add(new EventDelegate(OnClickClose));                             //冲抽
        m_UIList.m_lstUIButton[7].onClick.Add(new EventDelegate(OnClickKeyBoardBtn));                       //板板涓伴
        m_UIList.m_lstUIButton[8].onClick.Add(new EventDelegate(OnClickAddCount));                          //㈠
        m_UIList.m_lstUIButton[9].onClick.Add(new EventDelegate(OnClickDelCount));                          //㈠
        m_UIList.m_lstUIButton[10].onClick.Add(new EventDelegate(OnClickAnonymousBtn));                    //垮
        m_UIList.m_lstUIButton[11].onClick.Add(new EventDelegate(OnClickHelpBtn));                          //板
        m_UIList.m_lstUIButton[12].onClick.Add(new EventDelegate(OnClickGiveBtn));                          //寰

    }
    /// <summary>
    /// Label and object indices are fixed by the attribute list layout; the panel starts on item
    /// 103050001.
    /// </summary>
    private void InitFlowerUI()                                                                         //濮ゆUI
    {
        m_UIList = GetAttrList();
        m_Count = m_UIList.m_lstLabel[0];
        m_Type = m_UIList.m_lstLabel[1];
        m_FlowerType = m_UIList.m_lstLabel[2];
        m_PlayerName = m_UIList.m_lstLabel[3];
        m_Tips = m_UIList.m_lstLabel[4];
        m_ItemCount = m_UIList.m_lstLabel[5];
        m_AnonymousBtn = m_UIList.m_lstGameObj[0];
        m_Item = m_UIList.m_lstGameObj[1];
        // ItemCtrl must be set here before RefresTypeview at the end of this method uses it.
        ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_Item);
        m_Target = m_UIList.m_lstGameObj[2];
        m_NameScroll = m_UIList.m_lstGameObj[3];
        m_TypeScroll = m_UIList.m_lstGameObj[4];
        m_ItemTarget = m_UIList.m_lstGameObj[5];
        m_KeyBoard = this.CheckAndAddComp<KeyBoardUI>(m_UIList.m_lstGameObj[6]);
        m_Grid = m_UIList.m_lstGameObj[7].GetComponent<UIGrid>();
        m_ItemGrid = m_UIList.m_lstGameObj[8].GetComponent<UIGrid>();
        itemId = 103050001;
        m_PlayerName.text = StrDictionary.GetClientDictionaryString(1669000);
        m_Count.text = FlowerCount.ToString();                                                          //濮╁伴╂
        m_FlowerType.text = FB_CommonItemProvider.Instance.GetDataById(103050001).Name;                    //濮绫诲涓轰负画鸿姳
        m_Type.text = FB_CommonItemProvider.Instance.GetDataById(103050001).Name;
        // Reading the button's current state keeps the flag and the visual state in step from the
        // start.
        isAnonymous = m_AnonymousBtn.activeSelf;                                                        //濮ヨвョ辩舵
        vItem = FB_CommonItemProvider.Instance.GetDataById(itemId);//濮╁灞
        // RefresTypeview below overwrites this tip with text chosen by item id.
        m_Tips.text =  StrDictionary.GetClientDictionaryString(34556,vItem.UseParam);//濮ず灞
        m_ItemId = new Dictionary<string, int>();
        RefresTypeview();

    }
    public void OnClickCloseButton()                                                                    //抽涓婚㈣抽
    {
        ResetTempInfo();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(399);
    }
    /// <summary>
    /// The count is capped at the number owned; e.g. with 3 owned, count 2 becomes 3, and at count
    /// 3 tip 34632 shows the owned count instead.
    /// </summary>
    public void OnClickAddCount()                                                                       //㈠
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int tempItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);
        // With none owned, it shows a tip naming the item and leaves the count unchanged.
        if (tempItemCount <= 0)
        {
            FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(itemId);
            if (item != null)
            {
                MessageTipManager.ShowTips(2713, item.Name);
            }
            return;
        }

        if (FlowerCount < tempItemCount)
        {
            ++FlowerCount;
            if (FlowerCount <= 1)
            {
                FlowerCount = 1;
            }
            m_Count.text = FlowerCount.ToString();
        }
        else if (FlowerCount >= tempItemCount)
        {
            if(FB_CommonItemProvider.Instance.GetDataById(itemId) != null)
            {
                MessageTipManager.ShowTips(34632, GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId));
            }
        }
    }
    /// <summary>
    /// Lowers the count but never below 1; with none owned it only shows the tip.
    /// </summary>
    public void OnClickDelCount()                                                                       //㈠
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int tempItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);
        if (tempItemCount <= 0)
        {
            FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(itemId);
            if (item != null)
            {
                MessageTipManager.ShowTips(2713, item.Name);
            }
            return;
        }
        if (FlowerCount > 1)
        {
            --FlowerCount;
        }
        if (FlowerCount <= 1)
        {
            FlowerCount = 1;
        }
        m_Count.text = FlowerCount.ToString();
    }
    /// <summary>
    /// Checks run in order: a recipient is chosen, the count is positive, and the recipient is
    /// online unless it is the main player. Only then is the message sent.
    /// </summary>
    public void OnClickGiveBtn()                                                                        //寰
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Int32.Parse throws if the label text is not an integer.
        FlowerCount = Int32.Parse(m_Count.text);
        if (m_PlyaerId == 0)
        {
            MessageTipManager.ShowTips(34585);
            return;
        }
        if (FlowerCount <= 0)
        {
            FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(itemId);
            if (item != null)
            {
                MessageTipManager.ShowTips(34631, item.Name);
            }
            return;
        }
        // JudgeOnline returns true for non-friends, so only friends marked offline or with a null
        // entry block the send.
        if (m_PlyaerId != ObjManager.Instance.MainPlayer.GUID && !JudgeOnline())
        {
            MessageTipManager.ShowTips(34564);
            return;
        }
        CG_SendFlower_Ask netMsg = new CG_SendFlower_Ask();
        netMsg.FlowerCount = FlowerCount;
        netMsg.isAnonymous = isAnonymous;
        netMsg.MainPlayerName = ObjManager.Instance.MainPlayer.BaseAttr.RoleName;
        netMsg.OtherPlayerId = m_PlyaerId;
        netMsg.OtherPlayerName = m_PlayerName.text;
        netMsg.FlowerId = itemId;
        NetworkSystem.Instance.SendMessage(netMsg);
        // Local estimate before the backpack updates; e.g. owning 10 and sending 3 shows 7. A
        // result of 0 or less leaves the label as it was until Update syncs it.
        int count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId) - FlowerCount;//濯杩╂ョ跨宠朵欢瀹╁㈠归ｎ撮浠躲
        if (count > 0)
        {
            m_ItemCount.text = count.ToString();
        }

    }
    public void OnClickHelpBtn()                                                                        //峰杩甯?
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(34558), StrDictionary.GetClientDictionaryString(34557), NGUIText.Alignment.Left);
    }
    /// <summary>
    /// Toggles the button's visibility and then copies the new state into isAnonymous.
    /// </summary>
    public void OnClickAnonymousBtn()                                                                   //垮
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        SetActive(m_AnonymousBtn);
        if (m_AnonymousBtn.activeSelf == true)
        {
            isAnonymous = true;
        }
        else
        {
            isAnonymous = false;
        }
    }
    /// <summary>
    /// The list is rebuilt on every click, whether the toggle opens or closes it.
    /// </summary>
    public void OnClickNameBtn()                                                                        //濮靥ㄩ
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        RefreshNameview();
        SetActive(m_NameScroll);
    }
    public void OnClickTypeBtn()                                                                        //绫诲ㄩ
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        SetActive(m_TypeScroll);
    }
    /// <summary>
    /// Creates count entries with consecutive ids from 103050000; this local itemId hides the
    /// field. Each entry's object name is the item name, which OnClickItemTag uses as the m_ItemId
    /// key.
    /// </summary>
    private void AddFlower(int count)                                                                      //ユ╁佃〃
    {
        int itemId = 103050000;
        for (int i = 0; i < count; i++)
        {
            FB_CommonItem Flower = FB_CommonItemProvider.Instance.GetDataById(itemId);
            //刊濉ヤ茬╁剁哄悕绉帮昏哄昂骞跺帮
            GameObject itemInfo = NGUITools.AddChild(this.m_ItemGrid.gameObject, m_ItemTarget);
            itemInfo.name = Flower.Name;
            itemInfo.SetActive(true);
            itemInfo.GetComponent<UILabel>().text = Flower.Name;
            UIEventListener.Get(itemInfo).onClick = OnClickItemTag;
            itemId++;
            //娣诲╁灏辨扮绫诲悕绉扮ID甯
            m_ItemId.Add(Flower.Name,Flower.Id);
        }
        m_ItemGrid.Reposition();
    }
    /// <summary>
    /// Hides the previous entries, then lists the remembered player (if any), the main player and
    /// the online friends of group 0, in that order. A remembered player who is a friend or the
    /// main player is reset instead, so they are not shown twice through it.
    /// </summary>
    private void RefreshNameview()                                                                        //垫伙浠ュゅ彲鸿础浜哄
    {
        List<long> friendlist = GameManager.gameManager.FriendManager.FriendGroup[0];//垫伙充富涓暟
        NGUITools.HideChildren(m_Grid, itemRoot01, 0);
        if (m_TempInfo.m_TemGuid != -1 )
        {
            if (friendlist.Contains(m_TempInfo.m_TemGuid))
            {
                ResetTempInfo();
            }
            else if (m_TempInfo.m_TemGuid == ObjManager.Instance.MainPlayer.GUID)
            {
                ResetTempInfo();
            }
            else
            {
                InitNameView(m_TempInfo.m_TemGuid.ToString(),m_TempInfo.m_TemName);
            }
            
        }
        

        //濮瀹朵富缁╁ㄩ

        InitNameView(ObjManager.Instance.MainPlayer.BaseAttr.RoleBaseID.ToString(),ObjManager.Instance.MainPlayer.BaseAttr.RoleName);
    
        //濮濂藉ㄩ
        //硅剧ㄧ嚎濂藉╁ㄩ
        for (int i = 0; i < friendlist.Count; i++)
        {
            // Friend entries that are null or offline are skipped.
            FriendUnit tmpUnitInfo = GameManager.gameManager.FriendManager.FriendDict[friendlist[i]];
            if (tmpUnitInfo == null) continue;//涓虹┖璺宠繃
            //า涓轰妇剧藉朵
            if (!tmpUnitInfo.IsOnline) continue;
            InitNameView(friendlist[i].ToString(),//ユ╁惰法ユ
            tmpUnitInfo.Name);//ユ╁垮
        }
        m_Grid.Reposition();
    }
    /// <summary>
    /// Takes a child node from m_Grid by way of itemRoot01 and the m_Target template. The object
    /// name carries the id that OnClickFriendTag parses back.
    /// </summary>
    private void InitNameView(string objname,string playerName)
    {
        //藉哄锛扮帮璁惧ㄨ啓讹ら负ç╁憒迈淬?
        GameObject mytempObj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Target);
        mytempObj.name = objname;//硅剧╁版?
        mytempObj.SetActive(true);//ð杩╄
        mytempObj.GetComponent<UILabel>().text = playerName;
        UIEventListener.Get(mytempObj).onClick = OnClickFriendTag;//╁
    }
    /// <summary>
    /// Resolves the clicked entry in three steps. A label equal to the main player's role name
    /// selects the main player. An object name equal to the remembered guid selects the remembered
    /// player. Any other name is parsed as a friend guid.
    /// </summary>
    public void OnClickFriendTag(GameObject go)                                                             //╁ㄩ
    {

        if (go.GetComponent<UILabel>().text.Equals(ObjManager.Instance.MainPlayer.BaseAttr.RoleName))
        {
            m_PlyaerId = ObjManager.Instance.MainPlayer.GUID;
            m_PlayerName.text = ObjManager.Instance.MainPlayer.BaseAttr.RoleName;
        }
        else
        {
            if (m_TempInfo.m_TemGuid != -1 && go.name == m_TempInfo.m_TemGuid.ToString())
            {
                m_PlayerName.text = m_TempInfo.m_TemName;
                m_PlyaerId = m_TempInfo.m_TemGuid;
            }
            else
            {


                // A null friend entry returns early, leaving the list open and playing no sound.
                if (GameManager.gameManager.FriendManager.FriendDict[long.Parse(go.name)] == null) return;
                m_PlayerName.text = GameManager.gameManager.FriendManager.FriendDict[long.Parse(go.name)].Name;
                m_PlyaerId = GameManager.gameManager.FriendManager.FriendDict[long.Parse(go.name)].Guid;
            }

            
        }
            
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_NameScroll.SetActive(false);
    }
    /// <summary>
    /// If the name is not in m_ItemId, the label changes but itemId keeps its previous value.
    /// </summary>
    public void OnClickItemTag(GameObject go)                                                               //绫诲ㄩ
    {
        m_FlowerType.text = go.name;
        if (m_ItemId.ContainsKey(go.name))
        {
            itemId = m_ItemId[go.name];
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        RefresTypeview();
        m_TypeScroll.SetActive(false);
    }
    public void OnClickClose()                                                                              //冲抽
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_NameScroll.SetActive(false);
        m_TypeScroll.SetActive(false);
    }
    /// <summary>
    /// Flips the object's own active state.
    /// </summary>
    private void SetActive(GameObject go)
    {
        if (go.activeSelf)
        {
            go.SetActive(false);
        }
        else
        {
            go.SetActive(true);
        }

    }

    /// <summary>
    /// Queries the backpack every frame but writes the label only when its text parses as an
    /// integer and differs from the owned count.
    /// </summary>
    public override void Update()
    {
        if (m_ItemCount == null) return;
        int tempInt = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);//╁╁叉扮ョ
        int count = 0;
        if (Int32.TryParse(m_ItemCount.text, out count))
        {
            if (count != tempInt)//濡叉伴灏辨挎捐
            {
                m_ItemCount.text = tempInt.ToString();
            }
        }
    }
    /// <summary>
    /// Copies the chosen type name into m_Type and redraws the icon from a new CItem carrying only
    /// ItemId, with its click disabled. It then shows the owned count and picks tip 34636 for item
    /// 103050000 or 34556 for any other item.
    /// </summary>
    private void RefresTypeview()                                                                           //垮薄
    {
        m_Type.text = m_FlowerType.text;
        CItem temp = new CItem();
        temp.ItemId = itemId;
        ItemCtrl.ChangeItem(temp,m_BitNum);
        ItemCtrl.SetBtnOnClickNoneBtn();
        vItem = FB_CommonItemProvider.Instance.GetDataById(itemId);//濮╁灞
        m_ItemCount.text =  GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId).ToString();
        if(itemId == 103050000)
        {
            m_Tips.text = StrDictionary.GetClientDictionaryString(34636,
                                                                    vItem.UseParam);//濮ず灞
        }
        else
        {
            m_Tips.text = StrDictionary.GetClientDictionaryString(34556,vItem.UseParam);//濮ず灞
        }
    }
    /// <summary>
    /// Sets the recipient directly, without any online or friend check.
    /// </summary>
    public void InitName(string name,long playerid)
    {
        m_PlayerName.text = name;
        m_PlyaerId = playerid;
    }
    /// <summary>
    /// -1 is the "no remembered player" marker tested in RefreshNameview and OnClickFriendTag.
    /// </summary>
    private void ResetTempInfo()
    {
        m_TempInfo.m_TemName = "";//灏ヤ晴濮╁
        m_TempInfo.m_TemGuid = -1;

    }

    /// <summary>
    /// Switches the current item and refreshes the icon, count and tip for it.
    /// </summary>
    public void InitType(int ItemId)
    {
        vItem = FB_CommonItemProvider.Instance.GetDataById(ItemId);
        itemId = ItemId;
        m_Type.text = vItem.Name;
        m_FlowerType.text = vItem.Name;
        RefresTypeview();
    }
    /// <summary>
    /// A null name is replaced by a dictionary string and nothing is remembered, but playerid still
    /// becomes the recipient. A non-null name is remembered, so the next RefreshNameview can list
    /// that player.
    /// </summary>
    public void SendAgain(string name, long playerid, int itemid)
    {
        if (name == null)
        {
            name = StrDictionary.GetClientDictionaryString(1669000);//剁ㄥㄧ つ
        }
        else
        {
            m_TempInfo.m_TemName = name;//灏ヤ披惧版?
            m_TempInfo.m_TemGuid = playerid;//锛ㄥㄤ负ョㄧ垮ョ绌
        }
 
        InitName(name, playerid);
        InitType(itemid);
    }
    /// <summary>
    /// Opens only when hidden, then passes the count bounds; a click while it is visible does
    /// nothing.
    /// </summary>
    public void OnClickKeyBoardBtn()
    {
        if (!m_KeyBoard.gameObject.activeSelf)                                                              //濡规病锲捐瀛ч╃灏卞嚭ユュ?
        {
            m_KeyBoard.gameObject.SetActive(true);
            m_KeyBoard.SetMaxMinNum(m_MaxNum, m_MinNum);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        }
    }
    /// <summary>
    /// Returns true for players missing from FriendDict, otherwise whether the friend entry exists
    /// and is online.
    /// </summary>
    private bool JudgeOnline()
    {
        if (!GameManager.gameManager.FriendManager.FriendDict.ContainsKey(m_PlyaerId))
        {
            return true;
        }
        FriendUnit oFriend = GameManager.gameManager.FriendManager.FriendDict[m_PlyaerId];
        return oFriend != null && oFriend.IsOnline;
    }
}

/*
 * Fills one row of a friend search or recommendation list and handles its add-friend button.
 * SetSearchitem binds widgets from the row's AttributeList, copies the found player's data into
 * properties, then sets the level, name, reason text, head icon and profession icon. The
 * add-friend sprite is grayed when the player is already a friend, and this check reruns whenever
 * Event_UpdateAddFreiendPanel fires while the row is registered. A successful add fires refresh
 * events for the friend, recent and search lists.
 */
using System;
using UnityEngine;
using Common.Structs;
using Shark;

public class SearchItem : ComponentBase {
    /// <summary>
    /// SetSearchitem indexes this array with MenPai / 10 - 1, so only MenPai values 10 to 49 land
    /// inside its four entries.
    /// </summary>
    private readonly string[] m_professionIcons = new string[] { "role_01", "role_02", "role_03", "role_04" };
    private string m_HeadNamePrefix = "touxiang_icon_";

    private UISprite m_HeadIcon;

    private UISprite m_ProfessionIcon;

    private UILabel m_LevelLabel;

    private UILabel m_NameLabel;

    private UILabel m_RecommendType;

    private GameObject m_SelectIcon;

    private UISprite m_DianFengLvlBg;

    private GrayUISprite m_AddFriendSprite;

    public long Guid {
    get;
    set;
}

    public long GuildId {
        get;
        set;
    }

    public bool IsOnLine {
        get;
        set;
    }

    public int Level {
        get;
        set;
    }

    public int MenPai {
        get;
        set;
    }

    public string Name {
        get;
        set;
    }

    public int ObjId {
        get;
        set;
    }

    public int Portrait {
        get;
        set;
    }

    public int RecommendType {
        get;
        set;
    }
    public bool IsSelect { get; set; }

    private int m_Sex;

    /// <summary>
    /// Awake calls OnEnable so the refresh handler is registered when the row wakes.
    /// </summary>
    public override  void Awake() {
       OnEnable();
    }

    public override void OnEnable() 
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAddFreiendPanel, UpdateAddFreiendPanel);
    }

    public override void OnDisable() 
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAddFreiendPanel, UpdateAddFreiendPanel);
    }
    
    /// <summary>
    /// Goes through OnDisable so the event manager drops this handler when the row is destroyed.
    /// </summary>
    public override void OnDestroy() 
    {
        OnDisable();
    }

    /// <summary>
    /// Widgets come from fixed slots of the AttributeList: entries 0 to 3 and 5 to 8 are read and
    /// entry 4 is skipped, so the prefab's list order must match these indexes. Button 0 is wired
    /// to AddFriendBtnOnClick.
    /// </summary>
    private void InitInspector() {
        AttributeList inspector = transform.GetComponent<AttributeList>();
        var list = inspector.m_lstGameObj;
        m_HeadIcon = list[0].GetComponent<UISprite>();
        m_ProfessionIcon = list[1].GetComponent<UISprite>();
        m_LevelLabel = list[2].GetComponent<UILabel>();
        m_NameLabel = list[3].GetComponent<UILabel>();
        m_RecommendType = list[5].GetComponent<UILabel>();
        m_SelectIcon = list[6];
        m_DianFengLvlBg = list[7].GetComponent<UISprite>();
        m_AddFriendSprite = list[8].GetComponent<GrayUISprite>();
        inspector.m_lstUIButton[0].onClick.Add(new EventDelegate(AddFriendBtnOnClick));
    }

    /// <summary>
    /// Checks the Guid that SetSearchitem stored against the friend list, graying the sprite for
    /// existing friends and restoring it otherwise.
    /// </summary>
    public void UpdateAddFreiendPanel()
    {
        if (GameManager.gameManager.FriendManager.IsFriend(this.Guid))
        {
            this.m_AddFriendSprite.SetGray();
        }
        else
        {
            this.m_AddFriendSprite.ClearGray();
        }
    }

    public void SetSearchitem(SearchUnit item) {
        // Widgets are bound here rather than in Awake, so this must run before
        // UpdateAddFreiendPanel or UpdateIsSelectStatus touch them.
        InitInspector();
        Guid = item.FriendMember.Guid;
        GuildId = item.FriendMember.GuildId;
        IsOnLine = item.FriendMember.isOnline;
        Level = item.FriendMember.Level;
        MenPai = item.FriendMember.Menpai;
        Name = item.FriendMember.Name;
        ObjId = item.FriendMember.ObjId;
        Portrait = item.FriendMember.Portrait;
        RecommendType = item.RecommendType;
        m_Sex = item.FriendMember.Sex;

        // Levels above 350 show only the part past 350 on a different background: level 360 shows
        // 10 on DianFengLvl_00, while level 350 shows 350 on DianFengLvl_01.
        const int DianFengLvl = 350;
        if (Level > DianFengLvl)
        {
            m_LevelLabel.text = (Level - DianFengLvl).ToString();
            m_DianFengLvlBg.spriteName = "DianFengLvl_00";
        } else
        {
            m_LevelLabel.text = Level.ToString();
            m_DianFengLvlBg.spriteName = "DianFengLvl_01";
        }
        m_NameLabel.text = Name;
        // Types 0 to 4 each pick a dictionary string; any other value leaves the label's earlier
        // text unchanged.
        switch ( RecommendType )
        {
            case 1:
                m_RecommendType.text = StrDictionary.GetClientDictionaryString( 1662257 );
                break;
            case 2:
                m_RecommendType.text = StrDictionary.GetClientDictionaryString( 1662258 );
                break;
            case 3:
                m_RecommendType.text = StrDictionary.GetClientDictionaryString( 1662259 );
                break;
            case 4:
                m_RecommendType.text = StrDictionary.GetClientDictionaryString( 1662260 );
                break;
            case 0:
                m_RecommendType.text = StrDictionary.GetClientDictionaryString( 2733 );
                break;
        }
        GameManager.Instance.SetHeadIcon( m_HeadIcon, MenPai, m_Sex );
        // For example, MenPai 20 gives 20 / 10 - 1 = 1, which selects role_02.
        int icon_id = MenPai / 10 - 1;
        m_ProfessionIcon.spriteName = m_professionIcons[ icon_id ];
        UpdateAddFreiendPanel();
    }


    /// <summary>
    /// Calls SetActive only when the icon's current state differs from IsSelect.
    /// </summary>
    public void UpdateIsSelectStatus() {
        if (this.IsSelect) {
            if (!m_SelectIcon.activeSelf) { m_SelectIcon.SetActive(true); }
        } else {
            if (m_SelectIcon.activeSelf) { m_SelectIcon.SetActive(false); }
        }
    }

    /// <summary>
    /// A player who is already a friend only gets a tip. Otherwise every selection is cleared, and
    /// only a local player at level 125 or above sends the add request, records the Guid as recent
    /// and fires the refresh events; a lower-level player gets a tip instead.
    /// </summary>
    public void AddFriendBtnOnClick() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (GameManager.gameManager.FriendManager.IsFriend(this.Guid))
        {
            MessageTipManager.ShowTips(1662250);
        }
        else
        {
            GameManager.gameManager.FriendManager.SetAllSelectFalse();
            if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 125)
            {

                GameManager.gameManager.FriendManager.AddFriend(Guid);

                GameManager.gameManager.FriendManager.AddRecent(Guid,false);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateFriend);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateRecent);

                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSearchFriend);
            }
            else
            {
                MessageTipManager.ShowTips(1662219);
            }
        }
    }
}

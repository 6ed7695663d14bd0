/*
 * Draws the in-battle score display: each camp's points against the maximum, player and flag
 * counts, and five flag icons that can be clicked to move the player toward that flag. For both
 * the red and blue roots, Init shows either the MyGuild or the Enemy child, depending on whether
 * the player's guild is red. It also caches the visible point labels and the player's Attack
 * marker. UpdatePoint and UpdateFlag run once from Init and again on Event_GuildBattleUpdateInfo
 * and Event_GuildBattleFlagStateChange, which OnEnable registers only after Init has filled the
 * cached widgets.
 */
using System.Collections.Generic;
using DataTable;
using UnityEngine;
using Shark;

public class GuildBattlePointUILogic : ComponentBase
{
    private GuildManager GuildManager
    {
        get { return GameManager.gameManager.GuildManager; }
    }

    /// <summary>
    /// Five flag icons and five matching buttons, filled in Awake from the first five sprite and
    /// button slots; their order is screen order, not flag data order.
    /// </summary>
    private List<UISprite> FlagList = new List<UISprite>();
    private List<UIButton> BtnList = new List<UIButton>();
    
    private Transform Red;
    private Transform Blue;

    private UILabel RedCount;
    private UILabel BlueCount;
    private UILabel RedFlag;
    private UILabel BlueFlag;

    private UILabel Desc1;
    private UILabel Desc2;
    
    private UILabel RedPointLabel;
    private UILabel BluePointLabel;

    private GameObject CanAttack;

    public override void Awake()
    {
        AttributeList attribute = GetAttrList();
        var spriteAry = attribute.m_lstSprite;
        var labelAry = attribute.m_lstLabel;
        var btnAry = attribute.m_lstUIButton;
        Red = attribute.m_lstGameObj[0].transform;
        Blue = attribute.m_lstGameObj[1].transform;
        RedCount = labelAry[0];
        BlueCount = labelAry[1];
        RedFlag = labelAry[2];
        BlueFlag = labelAry[3];
        // The AttributeList must hold at least five sprites, five buttons, six labels and two
        // objects.
        for (int i = 0; i < 5; i++)
        {
            FlagList.Add(spriteAry[i]);
        }
        Desc1 = labelAry[4];
        Desc2 = labelAry[5];
        for (int i = 0; i < 5; i++)
        {
            BtnList.Add(btnAry[i]);
        }
        OnEnable();
    }

    public override void OnEnable()
    {
        Init();
        CEventManager.Instance.RegisterEvent(EEventType.Event_GuildBattleUpdateInfo, UpdatePoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GuildBattleFlagStateChange,UpdateFlag);
    }
    
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GuildBattleUpdateInfo, UpdatePoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GuildBattleFlagStateChange, UpdateFlag);
    }
    
    public override void OnDestroy()
    {
        OnDisable();
    }

    public void OnFlagBtnClick(GameObject go)
    {
        // The button's name holds the flag data index written by UpdateFlag; names that are not
        // numbers or are out of range are ignored.
        int index = -1;
        if (!int.TryParse(go.name, out index))
        {
            return;
        }
        if (index < 0 || index >= FlagList.Count)
        {
            return;
        }
        // Each flag has two consecutive client config entries, x at 2009+2*index and y at
        // 2010+2*index; for example, index 3 reads 2015 and 2016.
        float x = FB_ClientConfigProvider.Instance.GetDataById(2009 + index * 2).Param;
        float y = FB_ClientConfigProvider.Instance.GetDataById(2010 + index * 2).Param;
        GameManager.gameManager.PlayerDataPool.MiniMapData.StartShiLiMoveTo(x, y);
    }

    private void Init()
    {
        // Any player not in the red guild is treated as blue here, so the Blue side's MyGuild
        // child shows for them.
        bool isMine = GameManager.gameManager.PlayerDataPool.GuildId == GuildManager.GuildBattle.RedGuildGuid;//要把是不是我的给算出来，因为写死了所以麻烦
        Transform tmp = Red.Find("MyGuild");
        if (tmp != null)
        {
            tmp.gameObject.SetActive(isMine);
            if (isMine)
            {
                RedPointLabel = tmp.Find("Point").GetComponent<UILabel>();
            }
            // Attack starts hidden on both sides. Only the one under the player's MyGuild is kept
            // in CanAttack for UpdatePoint.
            Transform attack = tmp.Find("Attack");
            if (attack != null)
            {
                attack.gameObject.SetActive(false);
                if (isMine)
                {
                    CanAttack = attack.gameObject;
                }
            }
        }
        tmp = Red.Find("Enemy");
        if (tmp != null)
        {
            tmp.gameObject.SetActive(!isMine);
            if (!isMine)
            {
                RedPointLabel = tmp.Find("Point").GetComponent<UILabel>();
            }
        }
        tmp = Blue.Find("MyGuild");
        if (tmp != null)
        {
            tmp.gameObject.SetActive(!isMine);
            if (!isMine)
            {
                BluePointLabel = tmp.Find("Point").GetComponent<UILabel>();
            }
            Transform attack = tmp.Find("Attack");
            if (attack != null)
            {
                attack.gameObject.SetActive(false);
                if (!isMine)
                {
                    CanAttack = attack.gameObject;
                }
            }
        }
        tmp = Blue.Find("Enemy");
        if (tmp != null)
        {
            tmp.gameObject.SetActive(isMine);
            if (isMine)
            {
                BluePointLabel = tmp.Find("Point").GetComponent<UILabel>();
            }
        }
        // The point and flag updates need RedPointLabel, BluePointLabel and CanAttack, which are
        // set above.
        UpdatePoint();
        UpdateFlag();
        UIManager.SetLabel(Desc1, StrDictionary.GetClientDictionaryString(14205));
        UIManager.SetLabel(Desc2, StrDictionary.GetClientDictionaryString(14206));
    }

    private void UpdatePoint()
    {
        // Both point labels are made visible and Attack is hidden before the check, so a later
        // update with fewer points undoes an earlier swap.
        RedPointLabel.gameObject.SetActive(true);
        BluePointLabel.gameObject.SetActive(true);
        CanAttack.SetActive(false);
        int red = GuildManager.GuildBattle.RedPoint;
        int blue = GuildManager.GuildBattle.BluePoint;
        int max = GuildManager.GuildBattle.MaxPoint;
        UIManager.SetLabel(RedPointLabel, string.Format("{0}/{1}", red.ToString(), max.ToString()));
        UIManager.SetLabel(BluePointLabel, string.Format("{0}/{1}", blue.ToString(), max.ToString()));
        // When the player's side reaches the maximum, its point label is replaced by the Attack
        // marker. For example, red 100 of max 100 for a red player hides RedPointLabel and shows
        // Attack. The other side's total never triggers this.
        if (GameManager.gameManager.PlayerDataPool.GuildId == GuildManager.GuildBattle.RedGuildGuid)
        {
            if (red >= max)
            {
                RedPointLabel.gameObject.SetActive(false);
                CanAttack.SetActive(true);
            }
        }
        else
        {
            if (blue >= max)
            {
                BluePointLabel.gameObject.SetActive(false);
                CanAttack.SetActive(true);
            }
        }
        UIManager.SetLabel(RedCount, GuildManager.GuildBattle.RedPlayerCount.ToString());
        UIManager.SetLabel(BlueCount, GuildManager.GuildBattle.BluePlayerCount.ToString());
    }

    private void UpdateFlag()
    {
        int red, blue;
        GuildManager.GuildBattle.GetFlagCount(out red, out blue);
        UIManager.SetLabel(RedFlag, red.ToString());
        UIManager.SetLabel(BlueFlag, blue.ToString());
        // The camp stays red unless the guild matches the blue id, so a player in neither guild
        // gets the red mapping.
        EGuildBattleCamp mine = EGuildBattleCamp.EGBC_Red;
        if (GameManager.gameManager.PlayerDataPool.GuildId == GuildManager.GuildBattle.BlueGuildGuid)
        {
            mine = EGuildBattleCamp.EGBC_Blue;
        }
        for (int i = 0; i < FlagList.Count; i++)
        {
            // A flag with no entry in FlagCamp keeps camp 0 and gets the default sprite.
            int camp = 0;
            int index = GetFlagIndex(i, mine);
            if (index < GuildManager.GuildBattle.FlagCamp.Count)
            {
                camp = GuildManager.GuildBattle.FlagCamp[index];
            }
            UIManager.SetSprite(FlagList[i], GetFlagSp(camp));
            // Icons and buttons are renamed to the data index so OnFlagBtnClick can read it back
            // from the clicked object's name.
            FlagList[i].name = index.ToString();
            BtnList[i].name = index.ToString();
        }

        for (int i = 0; i < 5; i++)
        {
            // The handler is assigned rather than added, so repeated updates leave one click
            // handler per button.
            UIEventListener.Get(BtnList[i].gameObject).onClick = OnFlagBtnClick;
        }
    }
    
    /// <summary>
    /// Maps a screen slot to a flag data index, mirrored by camp. For red, slots 0 to 4 show flags
    /// 0, 2, 3, 4, 1; for blue they show 1, 4, 3, 2, 0. Slot 2 is always flag 3, and unknown slots
    /// fall back to 0.
    /// </summary>
    private int GetFlagIndex(int nIndex, EGuildBattleCamp camp)//左右两个营地，是不一样的
    {
        switch (nIndex)
        {
            case 0:
                return camp == EGuildBattleCamp.EGBC_Red ? 0 : 1;
            case 1:
                return camp == EGuildBattleCamp.EGBC_Red ? 2 : 4;
            case 2:
                return 3;
            case 3:
                return camp == EGuildBattleCamp.EGBC_Red ? 4 : 2;
            case 4:
                return camp == EGuildBattleCamp.EGBC_Red ? 1 : 0;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Camps 1 and 2 get their own sprites; 0 and any other value use gb_flag_01.
    /// </summary>
    private string GetFlagSp(int camp)
    {
        if (camp == 1)
        {
            return "gb_flag_02";
        }
        if (camp == 2)
        {
            return "gb_flag_03";
        }
        return "gb_flag_01";
    }
}

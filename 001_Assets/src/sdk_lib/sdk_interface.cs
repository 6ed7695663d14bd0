/*
 * Holds the string keys and event names used for SDK reporting, and sends role events through
 * ChanConnector.GameEvent. Dot(string) forwards only the three event types registered in
 * mDotEventDict. It builds each payload with GetRoleData, which copies account, server and player
 * fields into the JSON object from ChanConnector.GetJsonData. DotCreatRole sends the role-created
 * event with the caller's name and id. When the FirstCreateRole preference is 0, it also sends the
 * same payload again as the first-creation event.
 */
using LitJson;
using System.Collections.Generic;
using Foundation;

public class SdkEvent
{
    //键 - 角色信息
    public const string PARAM_SERVER_ID = "serverID";
    /// <summary>
    /// PARAM_* values are the JSON keys written by GetRoleData and DotCreatRole; they differ in
    /// case from the EVENT_PARAM_* keys (for example "serverID" versus "ServerID"), and JSON treats
    /// those as separate keys.
    /// </summary>
    public const string PARAM_SERVER_NAME = "serverName";
    public const string PARAM_ROLE_ID = "roleID";
    public const string PARAM_ROLE_NAME = "roleName";
    public const string PARAM_ROLE_LEVEL = "roleLevel";
    public const string PARAM_VIP_LEVEL = "vipLevel";
    public const string PARAM_CREATE_TIME = "roleCreateTime";
    public const string PARAM_FIGHT_POWER = "rolePower";
    /// <summary>
    /// GetRoleData fills this from the Diamond money type.
    /// </summary>
    public const string PARAM_USER_BALANCE = "leftYuanBao";
    public const string PARAM_PART_NAME = "partyName";
    public const string PARAM_PART_SEX = "sex";

    //======
    public const string EVENT_CREATEROLE_SUCCESS = "EVENT_CREATEROLE_SUCCESS"; //创建角色
    /// <summary>
    /// Dot(string) sends nothing for this constant or for EVENT_USER_VIP_LEVELUP,
    /// EVENT_ROLENAME_CHANGE or EVENT_SYNC_COIN, because only create, enter-game and level-up are
    /// registered.
    /// </summary>
    public const string EVENT_SELECT_ROLE_SUCCESS = "EVENT_SELECT_ROLE_SUCCESS"; //选择角色
    public const string EVENT_ENTER_GAME = "EVENT_ENTER_GAME"; //进入游戏
    public const string EVENT_USER_ROLE_LEVELUP = "EVENT_USER_ROLE_LEVELUP"; //角色升级
    public const string EVENT_USER_VIP_LEVELUP = "EVENT_USER_VIP_LEVELUP"; //vip升级
    public const string EVENT_ROLENAME_CHANGE = "EVENT_ROLENAME_CHANGE"; //改名
    /// <summary>
    /// DotCreatRole sends this only while FirstCreateRole is 0.
    /// </summary>
    public const string EVENT_ROLE_FIREST_CREATE = "EVENT__ROLE_FIREST_CREATE"; //角色首次创建
    public const string EVENT_SYNC_COIN = "EVENT_SYNC_COIN"; //向sdk同步金额

    /// <summary>
    /// EVENT_NAME_* values have no handling in this class; passing one to Dot(string) returns early
    /// because none is in mDotEventDict.
    /// </summary>
    public const string EVENT_NAME_GAME_START = "EventGameStart";
    public const string EVENT_NAME_INIT = "EventInit";
    public const string EVENT_NAME_GAME_LOGIN = "EventGameLogin";
    public const string EVENT_NAME_MISSION = "EventMission";
    public const string EVENT_NAME_GET_LEVEL = "EventGetLevel";
    public const string EVENT_NAME_GET_STORE_COIN = "EventGetStoreCoin";
    public const string EVENT_NAME_GET_GAME_COIN = "EventGetGameCoin";
    public const string EVENT_NAME_GAME_RESUME = "EventGameResume";
    public const string EVENT_NAME_PURCHASE_ITEM = "EventItemPurchase";
    public const string EVENT_NAME_USE_ITEM = "EventItemUse";
    public const string EVENT_NAME_REGISTRATION = "EventRegistration";
    public const string EVENT_NAME_ACTIVATED_APP = "fb_mobile_activate_app";
    //openid
    public const string EVENT_NAME_SENDOPENID = "SendOpenIdToServer";
    //
    public const string EVENT_NAME_CUSTOM = "SendCustomEvent";
    public const string EVENT_NAME_PURCHASE_START = "EventPurchaseStart";
    public const string EVENT_NAME_PURCHASE_CANCEL = "EventPurchaseCancel";
    public const string EVENT_NAME_PURCHASE_OK = "EventPurchaseOK";
    public const string EVENT_NAME_STORE_OPEN = "EventStoreOpen";
    public const string EVENT_NAME_CHAT = "EventChat";
    public const string EVENT_NAME_GAMEMAIL = "EventGameMail";
    public const string EVENT_NAME_GAMEMAIL_RECEIVE = "EventGameMailReceive";
    public const string EVENT_NAME_SKILL_UP = "EventSkillUp";
    public const string EVENT_NAME_TEAM_CREATE = "EventTeamCreate";
    public const string EVENT_NAME_TEAM_JOIN = "EventTeamJoin";
    public const string EVENT_NAME_TEAM_QUIT = "EventTeamQuit";
    public const string EVENT_NAME_OPEN_BACKPACK = "EventBackPackOpen";
    public const string EVENT_NAME_ENTER_ACTIVITY = "EventActivityEnter";
    public const string EVENT_NAME_CHAT_OPEN = "EventChatOpen";
    public const string EVENT_NAME_CHAT_OPEN_GUILD = "EventChatOpenGuild";
    public const string EVENT_NAME_COMBAT_POWER = "EventCombatPower";
    public const string EVENT_NAME_GAME_USER_INFO = "EventGameUserInfo";
    public const string EVENT_NAME_STORE_CLOSE = "EventStoreClose";
    public const string EVENT_NAME_GIFT_CODE = "EventGiftCode";
    public const string EVENT_NAME_PATH_START = "EventPathStart";
    public const string EVENT_NAME_PATH_END = "EventPathEnd";
    public const string EVENT_NAME_STAGE_START = "EventStageStart";
    public const string EVENT_NAME_STAGE_END = "EventStageEnd";
    public const string EVENT_NAME_ITEM_GET = "EventItemGet";
    public const string EVENT_NAME_CS_OPEN = "EventCSOpen";
    public const string EVENT_NAME_CS_SEND = "EventCSSend";
    public const string EVENT_NAME_STAGE_QUICK_PASS = "EventStageQuickPass";
    public const string EVENT_NAME_TOOLLIST_TRACK_CLICK = "EventToollistTrackClick";
    public const string EVENT_NAME_RECEIVE_GIFTS = "EventReceiveGifts";
    public const string EVENT_NAME_LEVEL_END = "EventLevelEnd";
    public const string EVENT_NAME_LEVEL_START = "EventLevelStart";
    public const string EVENT_NAME_LEVEL_UP = "EventLevelUp";
    public const string EVENT_NAME_UNLOCK_ACHIEVEMENT = "EventUnlockAchievement";
    public const string EVENT_NAME_JOIN_GROUP = "EventJoinGroup";
    public const string EVENT_NAME_IN_APP_CLICK = "EventInAppClick";
    public const string EVENT_NAME_JOIN_FRIENDS = "EventJoinFriends";
    public const string EVENT_NAME_FANS_LIKE = "EventFansLike";
    public const string EVENT_NAME_FANS_GIFT = "EventFansGift";
    public const string EVENT_NAME_CREATE_GROUP = "EventCreateGroup";
    public const string EVENT_NAME_ACTIVITY_START = "EventActivityStart";
    public const string EVENT_NAME_ACTIVITY_COMPLETE = "EventActivityComplete";
    public const string EVENT_NAME_SELECT_CONTENT = "EventSelectContent";
    public const string EVENT_NAME_EXTEND_LEVEL_UP = "EventExtendLevelUp";
    public const string EVENT_NAME_REVENUE_PAY = "EventRevenuePay";
    public const string EVENT_NAME_ITEM_UNLOCK = "EventItemUnlock";
    public const string EVENT_NAME_IN_GAME = "EventInGame";
    public const string EVENT_NAME_TOOL_CLICK = "EventToolClick";
    public const string EVENT_NAME_BILLING = "EventBilling";
    public const string EVENT_NAME_BILLINGSERVERBACK = "EventBillingServerBack";
    public const string EVENT_NAME_BILLINGSENDINFO = "EventBillingSendParseInfo";

    //CN
    public const string EVENT_NAME_ACCOUNT_TRANSFER = "EventAccountTransfer";
    public const string EVENT_NAME_ACCOUNT_BINDING = "EventAccountBinding";
    public const string EVENT_NAME_ACCOUNT_SWITCH = "EventAccountSwitch";
    //CN
    public const string EVENT_NAME_STACKEVENT = "EventStackEvent";
    public const string EVENT_NAME_DAILY_CHECK = "EventDailyCheck";
    // 首次付费埋点
    public const string EVENT_NAME_FIRST_PAY = "EventFirstPay";

    /// <summary>
    /// LobbyScene开始时发送
    /// </summary>
    public const string EVENT_NAME_AFINFO = "EventAFInfo";

    public const string EVENT_PARAM_VERSION = "Version";
    public const string EVENT_PARAM_UID = "UID";
    /// <summary>
    /// These are capitalised, unlike PARAM_SERVER_ID and PARAM_ROLE_ID, so the two sets produce
    /// distinct JSON keys.
    /// </summary>
    public const string EVENT_PARAM_SERVER_ID = "ServerID";
    public const string EVENT_PARAM_ROLE_ID = "RoleID";
    /// <summary>
    /// ROLE_CREATE_TYPE, MISSION_TYPE, LEVEL_TYPE, CHANNEL_TYPE, PURCHASE_COIN_TYPE and
    /// EVENT_PARAM_TYPE all hold "Type"; if two are written into one JSON object, only the last
    /// value survives.
    /// </summary>
    public const string EVENT_PARAM_ROLE_CREATE_TYPE = "Type";
    public const string EVENT_PARAM_MISSION_TYPE = "Type";
    public const string EVENT_PARAM_MISSION_STATUS = "Status";
    public const string EVENT_PARAM_MISSION_ID = "MID";
    public const string EVENT_PARAM_LEVEL_TYPE = "Type";
    /// <summary>
    /// "Amount" is likewise shared by LEVEL_AMOUNT, CHANNEL_AMOUNT, PURCHASE_AMOUNT,
    /// USE_ITEM_AMOUNT, POWER_AMOUNT and DAILY_CHECK_AMOUNT.
    /// </summary>
    public const string EVENT_PARAM_LEVEL_AMOUNT = "Amount";
    public const string EVENT_PARAM_CHANNEL_TYPE = "Type";
    public const string EVENT_PARAM_CHANNEL_AMOUNT = "Amount";
    public const string EVENT_PARAM_PURCHASE_COIN_TYPE = "Type";
    /// <summary>
    /// "ItemID" is shared by PURCHASE_ITEM_ID, USE_ITEM_ID and GIFT_ITEM_ID.
    /// </summary>
    public const string EVENT_PARAM_PURCHASE_ITEM_ID = "ItemID";
    public const string EVENT_PARAM_PURCHASE_AMOUNT = "Amount";
    public const string EVENT_PARAM_USE_ITEM_ID = "ItemID";
    public const string EVENT_PARAM_USE_ITEM_AMOUNT = "Amount";
    public const string EVENT_PARAMS_REGISTRATION = "Registrationway";
    /// <summary>
    /// The skill and activity keys here hold the same strings as EVENT_PARAM_EVENT_PARAMS_SKILL_ID,
    /// EVENT_PARAM_SKIILL_LEVEL and EVENT_PARAM_ACTIVITY_ID, so either name yields the same JSON
    /// key.
    /// </summary>
    public const string EVENT_PARAMS_SKILL_ID = "SkillID";
    public const string EVENT_PARAMS_SKIILL_LEVEL = "SkillLevel";
    public const string EVENT_PARAMS_ACTIVITY_ID = "ActivityID";

    public const string EVENT_PARAM_POWER_AMOUNT = "Amount";
    /// <summary>
    /// EVENT_PARAM_LEVEL holds the same "Level" string.
    /// </summary>
    public const string EVENT_PARAM_USER_LEVEL = "Level";
    public const string EVENT_PARAM_USER_CP = "CP";
    public const string EVENT_PARAM_USER_VIPLEVEL = "VIPLevel";
    public const string EVENT_PARAM_USER_CASH_POINT = "CashPoint";
    public const string EVENT_PARAM_USER_GAME_POINT = "GamePoint";
    public const string EVENT_PARAM_GIFT_ITEM_ID = "ItemID";
    public const string EVENT_PARAM_STAGE_ID = "StageID";
    public const string EVENT_PARAM_PASS_NUM = "PassNum";
    public const string EVENT_PARAM_APPID = "Appid";
    public const string EVENT_PARAM_SUBTYPE = "SubType";
    public const string EVENT_PARAM_LINKURL = "LinkUrl";
    public const string EVENT_PARAM_PAGETYPE = "PageType";
    public const string EVENT_PARAM_ITEM_AMOUNT = "ItemAmount";
    public const string EVENT_PARAM_SOURCE = "Source";
    public const string EVENT_PARAM_TEAM_ID = "TeamID";
    public const string EVENT_PARAM_STAGE_STATUS = "StageStatus";
    public const string EVENT_PARAM_GIFT_NAME = "GiftName;";
    public const string EVENT_PARAM_GIFT_ID = "GiftID;";
    public const string EVENT_PARAM_GIFT_QUANTITY = "GiftQuantity;";
    public const string EVENT_PARAM_LEVEL_NAME = "LevelName;";
    public const string EVENT_PARAM_LEVEL_SUCCESS = "Levelsuccess;";
    public const string EVENT_PARAM_LEVEL_CHARACTER = "LevelCharacter";
    public const string EVENT_PARAM_LEVEL = "Level";
    public const string EVENT_PARAM_ACHIEVEMENT_ID = "AchievementID";
    public const string EVENT_PARAM_ACHIEVEMENT_NAME = "AchievementName";
    public const string EVENT_PARAM_ACHIEVEMENT_TYPE = "AchievementType";
    public const string EVENT_PARAM_GROUP_ID = "GroupID";
    public const string EVENT_PARAM_GROUP_NAME = "GroupName";
    public const string EVENT_PARAM_BUTTON_ID = "ButtonID";
    public const string EVENT_PARAM_BUTTON_NAME = "ButtonName";
    public const string EVENT_PARAM_BUTTON_CLASS = "ButtonClass";
    public const string EVENT_PARAM_ITEM_NAME = "ItemName";
    public const string EVENT_PARAM_ACTIVITY_NAME = "ActivityName";
    public const string EVENT_PARAM_ACTIVITY_ID = "ActivityID";
    public const string EVENT_PARAM_ACTIVITY_CLASS = "ActivityClass";
    public const string EVENT_PARAM_CONTENT_TYPE = "ContentType";
    public const string EVENT_PARAM_PAGE_ID = "PageID";
    public const string EVENT_PARAM_TOOLLIST_TOKEN = "ToollistToken";
    public const string EVENT_PARAM_TOOLLIST_URL = "ToollistUrl";

    //CN
    //账号转移参数
    public const string EVENT_PARAMS_OLDUID = "OLDUID";
    /// <summary>
    /// Same string as EVENT_PARAM_OPENID, so both names write one key.
    /// </summary>
    public const string EVENT_PARAMS_OPENID = "OpenID";
    public const string EVENT_PARAMS_TARGETUID = "TargetUID";
    //账号绑定参数
    public const string EVENT_PARAMS_TRANSFEROPENID = "TransferOpenID";
    //统一时间戳
    public const string EVENT_PARAMS_CREATETIME = "UtcTimeStamp";


    //5stra  获取福利时触发统计加点
    public const string EVENT_NAME_FIVESTAR_BANNER = "EventFiveStarTrackBanner";
    public const string EVENT_NAME_FIVESTAR_BOARD = "EventFiveStarTrackBoard";
    public const string EVENT_NAME_FIVESTAR_MEMBER = "EventFiveStarTrackMember";
    public const string EVENT_PARAM_ITEM = "Item";
    public const string EVENT_PARAM_TYPE = "Type";

    //支付参数
    public const string EVENT_PARAMS_PAYMENTINFO = "PaymentInfo";
    //9spaymentid
    public const string EVENT_PARAMS_PAYMENTGALLETECID = "9spaymentid";
    public const string EVENT_PARAM_CURRENCY = "Currency";
    public const string EVENT_PARAM_ORDERID = "OrderId";

    //openid
    public const string EVENT_PARAM_OPENID = "OpenID";

    //NPAPPID
    public const string EVENT_PARAM_NPAPPID = "NPAPPID";
    //公司名称
    public const string EVENT_PARAM_COMPANYNAME = "NPCOMPANYNAME";
    //NPAPPKEY
    public const string EVENT_PARAM_NPAPPKEY = "NPAPPKEY";

    //gameuid
    public const string EVENT_PARAM_GAMEUID = "gameuid";
    //gamenumber
    public const string EVENT_PARAM_GAMENUMBER = "gamenumber";
    //gameserverid
    public const string EVENT_PARAM_GAMESERVERID = "gameserverid";
    //gameevent
    public const string EVENT_PARAM_GAMEEVENT = "gameevent";

    //计费结束

    public const string EVENT_PARAM_DAILY_CHECK_AMOUNT = "Amount";



    //USEN
    public const string EVENT_PARAM_MEDIASOURCE = "MediaSource";
    public const string EVENT_PARAM_SITEID = "SiteID";
    public const string EVENT_PARAM_PARTNER = "Partner";
    public const string EVENT_PARAMDATA = "Data";

    //bird
    public const string EVENT_PARAM_EVENT_PARAMS_SKILL_ID = "SkillID";
    public const string EVENT_PARAM_SKIILL_LEVEL = "SkillLevel";
    public const string EVENT_PARAM_VALUE_TO_SUM = "valueToSum";
    
    //不需要SDK做处理 直接发送Event的事件
    private static Dictionary<string, bool> mDotEventDict;

    /// <summary>
    /// 向sdk通知事件
    /// </summary>
    /// <param name="eventType"></param>
    public static void Dot(string eventType)
    {
        // The lookup is by string value, so any caller string equal to a registered constant
        // passes and every other value returns before GetRoleData runs; a null eventType makes
        // ContainsKey throw ArgumentNullException.
        if (!mDotEventDict.ContainsKey(eventType))
        {
            return;
        }
        JsonData rJsonData = GetRoleData();
        rJsonData["event_type"] = eventType;
        // Each registered type gets its own dataType code: enter game "2", role creation "3",
        // level-up "4". All three are registered, so every payload that reaches GameEvent carries
        // one of these codes.
        if (eventType == EVENT_ENTER_GAME)
        {
            rJsonData["dataType"] = "2";
        }
        if (eventType == EVENT_CREATEROLE_SUCCESS)
        {
            rJsonData["dataType"] = "3";
        }
        if (eventType == EVENT_USER_ROLE_LEVELUP)
        {
            rJsonData["dataType"] = "4";
        }
        ChanConnector.GameEvent(rJsonData);
    }

    public static void DotCreatRole(string roleName, string roleId)
    {
        JsonData rJsonData = GetRoleData();
        // Matches what Dot(EVENT_CREATEROLE_SUCCESS) would set, but the caller's id and name then
        // overwrite the values GetRoleData filled.
        rJsonData["event_type"] = EVENT_CREATEROLE_SUCCESS;
        rJsonData["dataType"] = "3";
        rJsonData[PARAM_ROLE_ID] = roleId;
        rJsonData[PARAM_ROLE_NAME] = roleName;
        // Replaces the create time that GetRoleData took from PlayerCreateTime with the current
        // server time divided by 1000.
        rJsonData[PARAM_CREATE_TIME] = (ServerTimeHelper.CurServerTime / 1000).ToString();
        ChanConnector.GameEvent(rJsonData);
        // The same JsonData object is sent again with only event_type changed, so it keeps the
        // same role fields; FirstCreateRole is set to 1 before the send, so later calls skip this
        // block.
        if (PlayerPreferenceData.FirstCreateRole == 0)
        {
            rJsonData["event_type"] = EVENT_ROLE_FIREST_CREATE;
            rJsonData["dataType"] = "3";
            PlayerPreferenceData.FirstCreateRole = 1;
            ChanConnector.GameEvent(rJsonData);
        }
    }

    private static JsonData GetRoleData()
    {
        // Each block below runs only when its source is non-null, so a missing source leaves its
        // keys out of the payload instead of writing empty values.
        JsonData rJsonData = ChanConnector.GetJsonData();
        if (ObjManager.Instance.MainPlayer != null)
        {
            // DotCreatRole replaces this GUID-based id with its roleId argument.
            rJsonData[PARAM_ROLE_ID] = ObjManager.Instance.MainPlayer.GUID.ToString();
        }
        LoginData.AccountData acc = GameManager.gameManager.LoginInfo.AccData;
        if (acc != null)
        {
            rJsonData[PARAM_SERVER_ID] = acc.m_nServerId.ToString();
            rJsonData[PARAM_SERVER_NAME] = acc.m_strServerName;
        }
        PlayerData pd = GameManager.gameManager.PlayerDataPool;
        if (pd != null)
        {
            rJsonData[PARAM_USER_BALANCE] = pd.Money.GetMoneyByType((int)GameCommon.MoneyType.Diamond).ToString();
            // VipLvl, Level and m_Sex are assigned without ToString, so their JSON types follow
            // their own types while the other fields are strings.
            rJsonData[PARAM_VIP_LEVEL] = pd.VipLvl;
            rJsonData[PARAM_CREATE_TIME] = pd.PlayerCreateTime.ToString();
            rJsonData[PARAM_FIGHT_POWER] = pd.AttrData.CombatValue.ToString();
            rJsonData[PARAM_PART_NAME] = pd.GuildName;
            BaseAttr ba = pd.MainPlayerBaseAttr;
            if (ba != null)
            {
                rJsonData[PARAM_ROLE_NAME] = ba.RoleName;
                rJsonData[PARAM_ROLE_LEVEL] = ba.Level;
                // Sex is written only when both the base attributes and m_AttrData are present.
                if (pd.m_AttrData != null)
                {
                    rJsonData[PARAM_PART_SEX] = pd.m_AttrData.m_Sex;
                }
            }
        }
        return rJsonData;
    }

    /// <summary>
    /// 埋点事件
    /// </summary>
    /// <param name="jsonData"></param>
    public static void Dot(JsonData jsonData)
    {

    }

    /// <summary>
    /// Registers the three event types Dot(string) forwards; only key presence is read, never the
    /// bool values, and Dictionary.Add throws if two added constants hold the same string.
    /// </summary>
    static SdkEvent()
    {
        mDotEventDict = new Dictionary<string, bool>();
        mDotEventDict.Add(EVENT_CREATEROLE_SUCCESS, true);
        mDotEventDict.Add(EVENT_ENTER_GAME, true);
        mDotEventDict.Add(EVENT_USER_ROLE_LEVELUP, true);
    }
}

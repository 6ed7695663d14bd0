/*
 * Holds login-time data: the account record for the current session, plus server and notice tables
 * parsed from line-based text. AccountData sets up a test account in the editor, takes channel or
 * account info after login, and clears itself along with the saved preferences. ReadSvrLst and
 * ReadNotices load rows into dictionaries keyed by id.
 */
using System.Collections.Generic;

public class LoginData
{
    /// <summary>
    /// Several setters write PlayerPreferenceData as well as their own fields, so account changes
    /// reach the saved preferences too.
    /// </summary>
    public class AccountData
    {
        public string m_account = string.Empty;
        public string m_accountName = string.Empty;
        public string m_strSession = string.Empty;
        public string m_strSign = string.Empty;
        /// <summary>
        /// 渠道登录类型ID，写死为-1
        /// </summary>
        public int m_nIdChannel = -1; 
        public string m_strChannelData = string.Empty;
        public bool m_bInit = false;
        public string m_strGameId = string.Empty;		// 游戏 ID
        public string m_strGameKey = string.Empty;		// 游戏 key
        public int ysdkLoginType = 0;
        public string m_strServerName = string.Empty;		// 服务器name
        public int m_nServerId = -1;		// 服务器ID
        public long m_nGameStartTime = 0;
        public string m_strToken = string.Empty; // 为了腾讯AppStore登录加入
        public string m_strVerifyUrl = string.Empty; //广州渠道使用
        public bool m_bIsSavedAccount = false;  //判断是游戏内保存的账户方式登录还是渠道方式登录方式
        public string m_pf = string.Empty; // 腾讯登录的验证参数
        public string m_pfkey = string.Empty;
        public string m_accessToken = string.Empty;
        public string m_time = string.Empty; // 移动sdk实名
        public int m_nUnderAge = 0;  //是否是未成年
        public string m_sdkUserId = string.Empty; 
        public int m_IsVisitor = 0;
        
        public string m_CpdPi; // 传给私服的参数。

        public string m_strOaid = string.Empty;
        public string m_strUmid = string.Empty;

        /// <summary>
        /// Outside the editor, fields keep their defaults and m_bInit stays false until SetTestData
        /// or SetChannelData runs.
        /// </summary>
        public AccountData()
        {
            // 编辑器模式下，如果没有token数据，默认赋值，不用登陆页登陆
            if (EnvUtils.IsUnity_Editor())
            {
                SetTestData(GetTestAccount());
            }
        }

        /// <summary>
        /// Clears session and sign, sets the channel to -1, marks the data initialised, and saves
        /// the account as the last one used.
        /// </summary>
        public void SetTestData(string account)
        {
            m_account = account;
            m_strSession = string.Empty;
            m_strSign = string.Empty;
            m_bInit = true;
            m_nIdChannel = -1;
            PlayerPreferenceData.LastAccount = m_account;
        }

        /// <summary>
        /// Empties the account and keeps the platform's validation string in m_strSession.
        /// </summary>
        public void SetChannelData(string validateInfo)
        {
            m_account = string.Empty;
            m_strSession = validateInfo;// 平台登录返回数据
            m_bInit = true;
        }

        /// <summary>
        /// Of the arguments, only sign is kept on this object; userID goes to both saved
        /// preferences.
        /// </summary>
        public void SetAccountInfo(string userID, string sign, string accessToken, int gameServerValidateInfo)
        {
            PlayerPreferenceData.LastAccount = userID;
            PlayerPreferenceData.UserID = userID;
            m_strSign = sign;
        }


        /// <summary>
        /// Clears identity, session and the two flags, plus both saved preferences. Sign, tokens,
        /// channel and server fields keep their values.
        /// </summary>
        public void CleanData()
        {
            m_account = string.Empty;
            m_accountName = string.Empty;
            m_strSession = string.Empty;
            m_bInit = false;
            m_bIsSavedAccount = false;
            PlayerPreferenceData.LastAccount = string.Empty;
            PlayerPreferenceData.UserID = string.Empty;
        }

        private string GetTestAccount()
        {
            //为了每台电脑都可以使用GM进行测试，每台电脑拥有唯一账号名称
            string account = PlayerPreferenceData.LastAccount;
            // When nothing is saved, the current DateTime tick count becomes the name and is saved
            // for later runs.
            if (string.IsNullOrEmpty(account))
            {
                account = System.DateTime.Now.Ticks.ToString();
                PlayerPreferenceData.LastAccount = account;
            }
            return account;
        }
    }

    public AccountData AccData = new AccountData();

    public Dictionary<int, Tab_fwqlist> ServerList = new Dictionary<int, Tab_fwqlist>(); // 数据库获取的服务器列表

    public Dictionary<int, Tab_gonggao> NoticeList = new Dictionary<int, Tab_gonggao>();

    public bool m_isOpenedPlacardUI = false;

    public void ReadSvrLst(string txtSvrLst)
    {
        //解析服务器列表信息
        string txtSvrTable = txtSvrLst;
        string[] strLines = txtSvrTable.Split('\n');
        // The loop starts at index 1, so the first line is never parsed. Empty lines and lines
        // starting with # are skipped, and duplicate ids keep the first row.
        for (int i = 1, length = strLines.Length; i < length; i++)
        {
            if (!string.IsNullOrEmpty(strLines[i]) && !strLines[i].StartsWith("#"))
            {
                Tab_fwqlist sl = new Tab_fwqlist();
                sl.Load(strLines[i]);
                if (!ServerList.ContainsKey(sl.Id))
                {
                    ServerList.Add(sl.Id, sl);
                }
            }
        }
    }

    public void ReadNotices(string txtNotices)
    {
        string txtTbGonggao = txtNotices;
        string[] strLines = txtTbGonggao.Split('\n');
        // Same rules as the server list: the first line is never parsed, blank and # lines are
        // skipped, and the first row per ID wins.
        for (int i = 1, length = strLines.Length; i < length; i++)
        {
            if (!string.IsNullOrEmpty(strLines[i]) && !strLines[i].StartsWith("#"))
            {
                Tab_gonggao gg = new Tab_gonggao();
                gg.Load(strLines[i]);
                if (!NoticeList.ContainsKey(gg.ID))
                {
                    NoticeList.Add(gg.ID, gg);
                }
            }
        }
    }
    
    /// <summary>
    /// Not filled by any method in this class.
    /// </summary>
    public Dictionary<int, Tab_fwqlist> SecServerList = new Dictionary<int, Tab_fwqlist>();
}

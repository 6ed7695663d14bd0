/*
 * Draws one rank row for a server or a player, and is also used as the player's own row. Awake
 * fills the sprite name tables and binds the widgets. The two Init methods then write the name,
 * score, camp label and rank badge, and for rows other than the own row they also set a top-three
 * background.
 */
using UnityEngine;

public class ShenYuRightItem : ComponentBase
{
    private UISprite m_RankNum1;

    private UILabel m_RankNum2;

    private UILabel m_NameLabel;

    private UILabel m_ServerName;

    private UILabel m_PowerLabel;

    private UISprite m_Bg;

    private UILabel m_VipLabel;

    private string[] m_NumIcons;

    private string[] m_NumBg;

    public override void Awake()
    {
        m_NumIcons = new string[] // 设置排行榜的图标名称
        {
            "paiming_01",
            "paiming_02",
            "paiming_03"
        };

        m_NumBg = new string[] // 设置排行榜前三名的背景图片名称
        {
            "RankTop1",
            "RankTop2",
            "RankTop3"
        };

        AttributeList attrList = GetAttrList();
        m_RankNum1 = attrList.m_lstGameObj[0].GetComponent<UISprite>();
        m_RankNum2 = attrList.m_lstGameObj[1].GetComponent<UILabel>();
        m_NameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_ServerName = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_PowerLabel = attrList.m_lstGameObj[4].GetComponent<UILabel>();
        // Needs a child named Bg on this object.
        m_Bg = this.transform.Find("Bg").GetComponent<UISprite>();
    }

    /// <summary>
    /// Null data leaves the row unchanged. nIndex is the 0-based list position, and
    /// leftCurrentMainIndex is the viewed main tab, which picks the camp label.
    /// </summary>
    public void InitServerItem(Shark.SMDShenYuServerRankUnit vData, int nIndex, int leftCurrentMainIndex, bool isSelf = false)
    {
        if (vData == null)
        {
            return;
        }

        InitRankIcon(nIndex);
        // The own row keeps its background as it is.
        if (!isSelf)
        {
            InitItemBg(nIndex);
        }

        m_NameLabel.text = vData.ServerName;
        m_PowerLabel.text = vData.TotalPoint.ToString();

        // Any index other than 0 to 2 falls back to the first camp string.
        switch (leftCurrentMainIndex)
        {
            case 0:
                m_ServerName.text =
                    StrDictionary.GetClientDictionaryString(71309); // 在排行帮的服务器一栏看到的阵营名称
                break;
            case 1:
                m_ServerName.text =
                    StrDictionary.GetClientDictionaryString(71310); // 在排行帮的服务器一栏看到的阵营名称
                break;
            case 2:
                m_ServerName.text =
                    StrDictionary.GetClientDictionaryString(71311); // 在排行帮的服务器一栏看到的阵营名称
                break;
            default:
                m_ServerName.text =
                    StrDictionary.GetClientDictionaryString(71309); // 在排行帮的服务器一栏看到的阵营名称
                break;
        }
    }

    public void InitUserItem(Shark.SMDShenYuUserRankUnit vData, int nIndex, int leftCurrentMainIndex, bool isSelf = false)
    {
        if (vData == null)
        {
            return;
        }

        InitRankIcon(nIndex);
        if (!isSelf)
        {
            InitItemBg(nIndex);
        }

        m_NameLabel.text = vData.UserName;
        // User rows show RankValue through Utils.GetCombatString, while server rows show
        // TotalPoint as a plain number.
        m_PowerLabel.text = Utils.GetCombatString(vData.RankValue);

        switch (leftCurrentMainIndex)
        {
            case 0:
                m_ServerName.text =
                    StrDictionary.GetClientDictionaryString(71309); // 在排行帮的服务器一栏看到的阵营名称
                break;
            case 1:
                m_ServerName.text =
                    StrDictionary.GetClientDictionaryString(71310); // 在排行帮的服务器一栏看到的阵营名称
                break;
            case 2:
                m_ServerName.text =
                    StrDictionary.GetClientDictionaryString(71311); // 在排行帮的服务器一栏看到的阵营名称
                break;
            default:
                m_ServerName.text =
                    StrDictionary.GetClientDictionaryString(71309); // 在排行帮的服务器一栏看到的阵营名称
                break;
        }
    }

    /// <summary>
    /// Positions 0 to 2 show a badge sprite and later ones a 1-based number, so nIndex 5 shows 6.
    /// The cast to uint turns a negative index into a large value, so -1 takes the number branch
    /// and shows 0.
    /// </summary>
    private void InitRankIcon(int nIndex)
    {
        uint uintNum = (uint)nIndex;
        if (uintNum <= 2)
        {
            m_RankNum2.gameObject.SetActive(false);
            m_RankNum1.gameObject.SetActive(true);
            m_RankNum1.spriteName = m_NumIcons[uintNum];
        }
        else
        {
            m_RankNum2.gameObject.SetActive(true);
            m_RankNum1.gameObject.SetActive(false);
            m_RankNum2.text = (nIndex + 1).ToString();
        }
    }

    // 初始化Item的背景图
    private void InitItemBg(int nIndex)
    {
        // Uses the same uint test as InitRankIcon: the top three get their background sprite, and
        // other rows hide it.
        uint uintNum = (uint)nIndex;
        if (uintNum <= 2)
        {
            m_Bg.gameObject.SetActive(true);
            m_Bg.spriteName = m_NumBg[uintNum];
        }
        else
        {
            m_Bg.gameObject.SetActive(false);
        }
    }
}

/*
 * Fills one row of the ZhuQue rank list from an SMDRankUnit: a rank number or medal sprite, an
 * alternating background, the name, a packed time, the IntParam1 value and an optional gift icon
 * looked up by rank. Awake caches the widgets and wires two buttons. RosefinchUILogic then calls
 * InitItem with a row index each time the wrap content renders this object. InitItem sets every
 * toggled element in both branches, so nothing carries over from an earlier call except where a
 * lookup fails. Clicking the row asks the server for that team's members.
 */
using UnityEngine;
using Shark;
using Games.Item;



/// <summary>
/// 排行榜选项item
/// </summary>
public class RosefinchItem : ComponentBase
{
    private string[] m_professionIcons = new string[] { "Create-role_icon_occupation_10_on","Create-role_icon_occupation_20_on",
                                           "Create-role_icon_occupation_30_on","Create-role_icon_occupation_40_on"};
    private string[] m_NumIcons = new string[] { "paiming_01", "paiming_02", "paiming_03"};

    [HideInInspector]
    public UILabel m_RankNum;
    [HideInInspector]
    public UISprite m_RankBgIcon;
    [HideInInspector]
    public UILabel m_RankName;

    [HideInInspector]
    public UILabel m_RankTime;
    [HideInInspector]
    public UILabel m_OtherLabel;
    [HideInInspector]
    public UIItemCtrl m_GiftItem;
    [HideInInspector]
    public GameObject m_GiftBtn;
    [HideInInspector]
    public GameObject m_Select;
    [HideInInspector]
    public GameObject m_BgIcon1;
    [HideInInspector]
    public GameObject m_BgIcon2;

    private SMDRankUnit m_Data;
    private int m_ItemId;

    /// <summary>
    /// Attribute list indices 0 to 5 must follow the prefab's order: number label, medal sprite,
    /// name, time, other label and gift slot. If that order changes, the wrong widgets are bound or
    /// the lookup throws.
    /// </summary>
    public override void Awake()
    {
        m_GiftBtn = transform.Find("GiftBtn").gameObject;

        m_BgIcon1 = transform.Find("BgIcon1").gameObject;
        m_BgIcon2 = transform.Find("BgIcon2").gameObject;

        AttributeList tAttributeList = GetAttrList();
        m_RankNum = tAttributeList.m_lstGameObj[0].GetComponent<UILabel>();
        m_RankBgIcon = tAttributeList.m_lstGameObj[1].GetComponent<UISprite>();
        m_RankName = tAttributeList.m_lstGameObj[2].GetComponent<UILabel>();
        m_RankTime = tAttributeList.m_lstGameObj[3].GetComponent<UILabel>();
        m_OtherLabel = tAttributeList.m_lstGameObj[4].GetComponent<UILabel>();

        m_GiftItem = CheckAndAddComp<UIItemCtrl>(tAttributeList.m_lstGameObj[5]);



        tAttributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(ItemBtnOnClick));
        // The gift button is registered with the first button's game object, which GiftBtnOnClick
        // receives as go.
        tAttributeList.m_lstUIButton[1].onClick.Add(new EventDelegate(GiftBtnOnClick, tAttributeList.m_lstUIButton[0].gameObject));
    }

    public void InitItem(SMDRankUnit vData, int nIndex)
    {
        m_Data = vData;

        // Bonus rows are keyed by the one-based rank, so row index 0 reads bonus id 1. When no row
        // exists, the gift button and m_ItemId keep whatever they had.
        FB_RankBonus tRankBonus = FB_RankBonusProvider.Instance.GetDataById(nIndex + 1);

        if (tRankBonus != null)
        {
            // GetRankList(17) yields the gift item id, and -1 means no gift, which hides the
            // button.
            m_ItemId = tRankBonus.GetRankList(17);
            if (m_ItemId == -1)
            {
                m_GiftBtn.gameObject.SetActive(false);
            }
            else
            {
                m_GiftBtn.gameObject.SetActive(true);

                // The slot icon changes only when the item table knows the id.
                if (FB_CommonItemProvider.Instance.GetDataById(m_ItemId) != null)
                {
                    CItem tCItem = new CItem();
                    tCItem.ItemId = m_ItemId;
                    m_GiftItem.ChangeItem(tCItem);
                }
            }
        }


        // Ranks 1 to 3 swap the number label for a medal sprite read at m_NumIcons[nIndex], so
        // only indices 0 to 2 are used.
        if (nIndex + 1 <= 3)
        {
            m_RankNum.gameObject.SetActive(false);
            m_RankBgIcon.gameObject.SetActive(true);
            m_RankBgIcon.spriteName = m_NumIcons[nIndex];
        }
        else
        {
            m_RankNum.gameObject.SetActive(true);
            m_RankBgIcon.gameObject.SetActive(false);
        }

        // Even rows show BgIcon1 and odd rows show BgIcon2. SetActive is called only when the
        // state actually has to change.
        if(nIndex%2==0)
        {
            if(!m_BgIcon1.activeSelf)
            {
                m_BgIcon1.SetActive(true);
            }
            if (m_BgIcon2.activeSelf)
            {
                m_BgIcon2.SetActive(false);
            }
        }
        else
        {
            if (m_BgIcon1.activeSelf)
            {
                m_BgIcon1.SetActive(false);
            }
            if (!m_BgIcon2.activeSelf)
            {
                m_BgIcon2.SetActive(true);
            }
        }

        m_RankNum.text = (nIndex + 1).ToString();


        m_RankName.text = StrDictionary.GetClientDictionaryString(2003138, m_Data.StrParam1);

        // After the sign is dropped, the last two digits go after Utils.Hour and the rest before
        // it, with a leading zero under 10. For example, 1205 gives 12, Utils.Hour, 05,
        // Utils.Minute.
        int tTime = System.Math.Abs(m_Data.IntParam2);
        var tSecond = tTime % 100;
        var tString = MyStrBuilder.Get();
        tString.Append(tTime / 100);
        tString.Append(Utils.Hour);
        if (tSecond < 10) tString.Append("0");
        tString.Append(tSecond);
        tString.Append(Utils.Minute);
        string tTimeString = tString.ToString();
        MyStrBuilder.Recycle(tString);
        m_RankTime.text = tTimeString;

        m_OtherLabel.text = m_Data.IntParam1.ToString();
    }

    public void GiftBtnOnClick(GameObject go)
    {
        CItem tItem = new CItem();
        tItem.ItemId = m_ItemId;
        tItem.ItemGuid = -1;


        Vector3 tTipsPos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);

        tTipsPos.x -= go.GetComponent<UISprite>().width / 2;
        tTipsPos.y += go.GetComponent<UISprite>().height / 2;
    }

    public void ItemBtnOnClick()
    {
        CG_ZhuQueTeamInfo tMsg = new CG_ZhuQueTeamInfo();
        // Requests the members of this row's team. RosefinchUILogic fills its team grid from its
        // Event_UpdateZhuQueTeamInfo handler.
        tMsg.TeamId = System.Convert.ToInt32(m_Data.Guid);
        NetworkSystem.Instance.SendMessage(tMsg);
    }
}

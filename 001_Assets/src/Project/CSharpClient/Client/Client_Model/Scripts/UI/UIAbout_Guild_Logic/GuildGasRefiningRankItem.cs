/*
 * Renders one row of a guild ranking list. InitItem stores the guild's total point data and shows
 * the guild name and score. The top three ranks get a medal sprite plus one of three highlight
 * objects; lower ranks get a plain 1-based number. Awake must run first, because it looks up the
 * child objects and the six attribute-list entries that InitItem writes to.
 */
using UnityEngine;

class GuildGasRefiningRankItem : ComponentBase
{
    public UILabel m_RankNum;
    public UISprite m_RankNumIcon;
    public UILabel m_NameLabel;
    public UILabel m_scoreLabel;
    public UILabel m_rewardLabel;
    public GameObject m_Num1Icon;
    public GameObject m_Num2Icon;
    public GameObject m_Num3Icon;
    public GameObject m_selectIcon;
    public UIWidget m_RankItem;
    public Shark.GuildTotalPointData m_Data;

    /// <summary>
    /// Sprite names for ranks 1 to 3, indexed by nIndex 0 to 2.
    /// </summary>
    string[] m_NumIcons = { "paiming_01", "paiming_02", "paiming_03" };

    public override void Awake()
    {
        m_Num1Icon = transform.Find("Num1").gameObject;
        m_Num2Icon = transform.Find("Num2").gameObject;
        m_Num3Icon = transform.Find("Num3").gameObject;
        m_selectIcon = transform.Find("Select").gameObject;

        var attriList = GetAttrList();
        // Entries 0 to 5 of the game object list must carry, in order, a label, a sprite, three
        // labels and a widget.
        m_RankNum = attriList.m_lstGameObj[0].GetComponent<UILabel>();
        m_RankNumIcon = attriList.m_lstGameObj[1].GetComponent<UISprite>();
        m_NameLabel = attriList.m_lstGameObj[2].GetComponent<UILabel>();
        m_scoreLabel = attriList.m_lstGameObj[3].GetComponent<UILabel>();
        m_rewardLabel = attriList.m_lstGameObj[4].GetComponent<UILabel>();
        m_RankItem = attriList.m_lstGameObj[5].GetComponent<UIWidget>();
    }

    public void InitItem(Shark.GuildTotalPointData vData, int nIndex)
    {
        m_Data = vData;
        //设置前三的icon
        switch (nIndex)
        {
            case 0:
            case 1:
            case 2:
                // For the top three, the number text is cleared and the sprite for that index is
                // shown instead.
                m_RankNum.text = string.Empty;
                m_RankNumIcon.spriteName = m_NumIcons[nIndex];
                m_RankNumIcon.gameObject.SetActive(true);
                break;
            default:
                // The index is zero-based, so nIndex 5 shows "6".
                m_RankNum.text = (nIndex + 1).ToString();
                m_RankNumIcon.gameObject.SetActive(false);
                break;
        }

        // Only the icon matching nIndex 0, 1 or 2 is active, and from index 3 on all three are
        // hidden; the activeSelf checks skip SetActive calls that would change nothing.
        if (nIndex > 2)
        {
            if (m_Num1Icon.activeSelf) m_Num1Icon.SetActive(false);
            if (m_Num2Icon.activeSelf) m_Num2Icon.SetActive(false);
            if (m_Num3Icon.activeSelf) m_Num3Icon.SetActive(false);
        }
        else
        {
            switch (nIndex)
            {
                case 0:
                    if (!m_Num1Icon.activeSelf) m_Num1Icon.SetActive(true);
                    if (m_Num2Icon.activeSelf)  m_Num2Icon.SetActive(false);
                    if (m_Num3Icon.activeSelf) m_Num3Icon.SetActive(false);
                    break;
                case 1:
                    if (m_Num1Icon.activeSelf) m_Num1Icon.SetActive(false);
                    if (!m_Num2Icon.activeSelf) m_Num2Icon.SetActive(true);
                    if (m_Num3Icon.activeSelf) m_Num3Icon.SetActive(false);
                    break;
                case 2:
                    if (m_Num1Icon.activeSelf) m_Num1Icon.SetActive(false);
                    if (m_Num2Icon.activeSelf) m_Num2Icon.SetActive(false);
                    if (!m_Num3Icon.activeSelf) m_Num3Icon.SetActive(true);
                    break;
            }
        }
        // The name and score come from the stored data, so m_Data always matches what the row
        // shows.
        m_NameLabel.text = m_Data.GuildName;
        m_scoreLabel.text = m_Data.TotalPoint.ToString();
    }
}

/*
 * Fills one row of a guild lucky-packet detail list: Awake binds a head sprite, name label, amount
 * label and currency sprite from AttributeList slots 0 to 3, and SetGuildLuckyPacketDetailUnit
 * writes one entry into them.
 */
using UnityEngine;
using System;
using Shark;

public class GuildLuckyPacketDetailUnit : ComponentBase
{
    public UISprite m_HeadIcon;
    public UILabel m_NameLabel;
    public UILabel m_ShowLabel;
    public UISprite m_ShowSprite;

    public override void Awake()
    {
        AttributeList components = transform.GetComponent<AttributeList>();
        m_HeadIcon = components.m_lstGameObj[0].GetComponent<UISprite>();
        m_NameLabel = components.m_lstGameObj[1].GetComponent<UILabel>();
        m_ShowLabel = components.m_lstGameObj[2].GetComponent<UILabel>();
        m_ShowSprite = components.m_lstGameObj[3].GetComponent<UISprite>();
    }

    public void SetGuildLuckyPacketDetailUnit(int menPai,string name,int money,int moneyType,Int64 guild,int sex)
    {

        GameManager.Instance.SetHeadIcon(m_HeadIcon, menPai, sex);
        // The name gets the [5FFFB9] NGUI color tag only when the given id equals the main
        // player's GUID; every other entry gets [ECD77B].
        if (guild == Singleton<ObjManager>.Instance.MainPlayer.GUID)
        {
            m_NameLabel.text = "[5FFFB9]" + name;
        }
        else
        {
            m_NameLabel.text = "[ECD77B]" + name;
        }

        m_ShowLabel.text = money.ToString();
        // A moneyType of 1 picks one currency icon, and any other value picks the other.
        if (moneyType == 1)
        {
            m_ShowSprite.spriteName = "gold_new_003";
        }
        else
        {
            m_ShowSprite.spriteName = "gold_new_001";
        }
    }
}

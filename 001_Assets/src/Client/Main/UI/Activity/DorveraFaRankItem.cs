/*
 * Renders one row of the boss damage ranking. Init binds the row's widgets and resets every rank
 * marker. It then shows either a medal sprite and marker for the top three, or a 1-based number
 * with a background. The background is chosen by the row's parity, or a separate one is used when
 * the row is the local player's. Finally it fills the VIP tag, the icon supplied by QQGameData,
 * the name, the server and the damage, formatted by DorveraFaRankUILogic.ShowDamage.
 */
using Shark;
using Games.GlobeDefine;
using Games.LogicObj;
using UnityEngine;

public class DorveraFaRankItem : ComponentBase 
{
    /// <summary>
    /// Indexed by zero-based rank 0 to 2.
    /// </summary>
    private string[] m_NumIcons = new string[]
    {
        "paiming_01",
        "paiming_02",
        "paiming_03"
    };
    private UILabel m_RankIndex;
    private UILabel m_Name;
    private UILabel m_Server;
    private UILabel m_Damage;
    private GameObject m_Num1;
    private GameObject m_Num2;
    private GameObject m_Num3;
    private GameObject m_Bg1;
    private GameObject m_Bg2;
    private GameObject m_Bg3;
    private UISprite m_BgIcon;
    private UILabel m_VIP;
    private UISprite m_DaWanKaIcon;
    private AttributeList m_attrlist;
    private SMDRankUnit m_Data;

    private void InitBind()
    {
        m_attrlist = GetAttrList();

        m_RankIndex = m_attrlist.m_lstLabel[0];
        m_Name = m_attrlist.m_lstLabel[1];
        m_Server = m_attrlist.m_lstLabel[2];
        m_Damage = m_attrlist.m_lstLabel[3];
        m_VIP = m_attrlist.m_lstLabel[4];

        m_Num1 = m_attrlist.m_lstGameObj[0];
        m_Num2 = m_attrlist.m_lstGameObj[1];
        m_Num3 = m_attrlist.m_lstGameObj[2];
        m_Bg1 = m_attrlist.m_lstGameObj[3];
        m_Bg2 = m_attrlist.m_lstGameObj[4];
        m_Bg3 = m_attrlist.m_lstGameObj[5];

        m_BgIcon = m_attrlist.m_lstSprite[0];
        m_DaWanKaIcon = m_attrlist.m_lstSprite[1];
    }


    public override void OnDestroy()
    {
        m_RankIndex = null;
        m_Name = null;
        m_Server = null;
        m_Damage = null;
        m_Num1 = null;
        m_Num2 = null;
        m_Num3 = null;
        m_Bg1 = null;
        m_Bg2 = null;
        m_Bg3 = null;
        m_BgIcon = null;
        m_VIP = null;
        m_DaWanKaIcon = null;
        m_attrlist = null;
        m_Data = null;
    }

    /// <summary>
    /// InitBind runs on every call and re-reads the attribute list. All six markers are cleared
    /// first because the same row object is initialised again for different indices, and a marker
    /// from an earlier rank would otherwise stay visible.
    /// </summary>
    public void Init(SMDRankUnit vData, int Index)
    {
        InitBind();
        m_Data = vData;
        m_Num1.SetActive(false);
        m_Num2.SetActive(false);
        m_Num3.SetActive(false);
        m_Bg1.SetActive(false);
        m_Bg2.SetActive(false);
        m_Bg3.SetActive(false);
        // Index is zero-based, so index 0 uses "paiming_01" and m_Num1. The local-player highlight
        // applies only outside the top three.
        if (Index <= 2)
        {
            m_RankIndex.text = "";
            m_BgIcon.spriteName = m_NumIcons[Index];
            m_BgIcon.gameObject.SetActive(true);
            switch (Index)
            {
                case 0:
                    m_Num1.SetActive(true);
                    break;
                case 1:
                    m_Num2.SetActive(true);
                    break;
                case 2:
                    m_Num3.SetActive(true);
                    break;
            }
        }
        else
        {
            // Index 7 shows "8" with m_Bg2 because it is odd, and index 4 shows "5" with m_Bg1. A
            // row holding the local player's GUID gets m_Bg3 instead.
            m_RankIndex.text = (Index+1).ToString();
            m_BgIcon.gameObject.SetActive(false);
            if (m_Data.Guid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
            {
                m_Bg3.SetActive(true);
            }
            else
            {
                if (Index % 2 == 0)
                {
                    m_Bg1.SetActive(true);
                }
                else
                {
                    m_Bg2.SetActive(true);
                }
            }
        }
        // VIP level 0 hides the label, and level 5 shows "V5". The pooled builder is handed back
        // through Recycle once its string has been taken.
        if (m_Data.VipLvl == 0)
        {
            m_VIP.gameObject.SetActive(false);
        }
        else
        {
            System.Text.StringBuilder sb = MyStrBuilder.Get();
            string str = sb.Append("V").Append(m_Data.VipLvl).
                ToString();
            MyStrBuilder.Recycle(sb);
            m_VIP.text = str;
            m_VIP.gameObject.SetActive(true);
        }
            
        GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(m_DaWanKaIcon,vData.QQData);
        m_Name.text = m_Data.StrParam1;
        m_Server.text = m_Data.StrParam2;
        m_Damage.text = DorveraFaRankUILogic.ShowDamage(m_Data.LongParam1);
    }
}

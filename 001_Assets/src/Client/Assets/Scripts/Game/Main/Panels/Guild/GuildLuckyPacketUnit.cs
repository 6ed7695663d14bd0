/*
 * Shows one lucky-packet entry in a guild list and turns clicks on it into an action. Awake finds
 * the state child objects and the labels from AttributeList slots, and sends clicks on Send, Open
 * and Check to one handler. SetGuildLuckyPacketUnit must run before any click. It stores the
 * packet's Guid and list type, fills the labels, and shows the state children that match the
 * packet state and whether the local player sent or already received it. OnClickOpBtn picks its
 * action from whichever of those children is active, finding the packet again by Guid in the list
 * that the stored type selects.
 */
using UnityEngine;
using Shark;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class GuildLuckyPacketUnit : ComponentBase
{
    /// <summary>
    /// Effect path attached under m_Send in Awake and later, once only, under m_Open; the same
    /// string is also passed as the effect's name argument.
    /// </summary>
    private string m_OpenEffectName = "WSUIeffect/WS_UI_kaihongbao_01_shili";
    /// <summary>
    /// A value of 0 makes GetLuckyPacketByGuid search the guild list and any other value the global
    /// list; it is also sent as LuckyPacketType when receiving.
    /// </summary>
    private int m_Type;

    /// <summary>
    /// These public fields are overwritten by the lookups in Awake, so any references set in the
    /// inspector are replaced.
    /// </summary>
    public UILabel m_NameLabel;
    public UISprite m_HeadIcon;
    public UILabel m_ContentLabel;
    public UILabel m_DescLabel;

    public GameObject m_Send;
    public GameObject m_None;
    public GameObject m_Open;
    public GameObject m_Already;
    public GameObject m_Miss;
    public GameObject m_Check;

    public GameObject m_SendBG;
    public UILabel m_lbCount;

    /// <summary>
    /// Guid of the packet shown last; clicks look the packet up again by this value instead of
    /// keeping the data object.
    /// </summary>
    private long m_Guid;

    public override void Awake()
    {
        m_Send = transform.Find("State/Send").gameObject;
        m_None = transform.Find("State/None").gameObject;
        m_Open = transform.Find("State/Open").gameObject;
        m_Already = transform.Find("State/Already").gameObject;
        m_Miss = transform.Find("State/Miss").gameObject;
        m_Check = transform.Find("State/Check").gameObject;
        m_SendBG = transform.Find("Send").gameObject;

        // AttributeList slots 0 to 4 must hold objects with these components in this order, or the
        // fields stay null.
        AttributeList attribue = this.GetComponent<AttributeList>();
        this.m_NameLabel = attribue.m_lstGameObj[0].GetComponent<UILabel>();
        this.m_HeadIcon = attribue.m_lstGameObj[1].GetComponent<UISprite>();
        this.m_ContentLabel = attribue.m_lstGameObj[2].GetComponent<UILabel>();
        this.m_DescLabel = attribue.m_lstGameObj[3].GetComponent<UILabel>();
        this.m_lbCount = attribue.m_lstGameObj[4].GetComponent<UILabel>();

        UIEventListener.Get(m_Send).onClick = OnClickOpBtn;
        UIEventListener.Get(m_Open).onClick = OnClickOpBtn;
        UIEventListener.Get(m_Check).onClick = OnClickOpBtn;

        EffectManager.Instance.CreateEffect(m_OpenEffectName, m_Send, 0, m_OpenEffectName);
    }

    public void SetGuildLuckyPacketUnit(SMDGuildLuckyPacket LuckyPacket, int type)
    {
        m_Guid = LuckyPacket.Guid;
        m_Type = type;
        m_NameLabel.text = LuckyPacket.SenderName;
        GameManager.Instance.SetHeadIcon(m_HeadIcon, LuckyPacket.SenderMemPai, LuckyPacket.Sex);
        m_ContentLabel.text = LuckyPacket.Content;
        m_DescLabel.text = LuckyPacket.Desc;

        long MainPlayerGuid = Singleton<ObjManager>.Instance.MainPlayer.GUID;

        // Every state child is hidden first so a reused unit keeps nothing from an earlier packet;
        // if State matches none of the three values below, all of them stay hidden.
        m_Send.SetActive(false);
        m_None.SetActive(false);
        m_Open.SetActive(false);
        m_Already.SetActive(false);
        m_Check.SetActive(false);
        m_SendBG.SetActive(false);
        m_Miss.SetActive(false);


        if (LuckyPacket.State == (int)LuckyPacketState.Init)//红包初始化
        {
            // Before the packet is ready, only its sender gets the Send button with the money
            // count; everyone else sees the None state.
            if (LuckyPacket.SenderGuid == MainPlayerGuid)
            {
                m_Send.SetActive(true);
                m_SendBG.SetActive(true);
                m_lbCount.text = LuckyPacket.MoneyNum.ToString();
            }
            else
            {
                m_SendBG.SetActive(false);
                m_None.SetActive(true);
            }
        }
        else if (LuckyPacket.State == (int)LuckyPacketState.Ready)//已经可以 领取
        {
            // CopyReceiverGuid holds the players who already received; such a player gets Already
            // plus Check, and anyone else gets Open.
            if (LuckyPacket.CopyReceiverGuid.Contains(MainPlayerGuid)) 
            {
                m_Already.SetActive(true);
                m_Check.SetActive(true);
                m_DescLabel.gameObject.SetActive(false);
            }
            else
            {
                m_Open.SetActive(true);
                // The effect is added only while m_Open has no children, so repeated refreshes
                // don't stack copies.
                if (m_Open.transform.childCount == 0)
                {
                    EffectManager.Instance.CreateEffect(m_OpenEffectName, m_Open, 0, m_OpenEffectName);
                }
            }
        }
        else if (LuckyPacket.State == (int)LuckyPacketState.End ) //已经结束
        {
            if (LuckyPacket.CopyReceiverGuid.Contains(MainPlayerGuid))
            {
                m_Already.SetActive(true);
            }
            else
            {
                m_Miss.SetActive(true);
            }
            // Once ended, every viewer gets Check, plus Already or Miss depending on whether they
            // received.
            m_Check.SetActive(true);
            m_DescLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Tests Send, then Open, then Check; SetGuildLuckyPacketUnit never makes Send or Open active
    /// together with Check, so at most one branch applies.
    /// </summary>
    public void OnClickOpBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        //发红包 或者 分享 按钮
        if (m_Send.activeSelf)
        {
            // The event carries the packet found by Guid, which is null if it is no longer in the
            // selected list.
            CEventManager.Instance.FireEvent<SMDGuildLuckyPacket>(EEventType.Event_ShareGuildLuckyPacket, GetLuckyPacketByGuid(m_Guid));
            return;
        }
        else if (m_Open.activeSelf)
        {
            //抢红包按钮
            CG_OpGuildLuckyPacket msg = new CG_OpGuildLuckyPacket();
            // The receive request carries the Guid and the stored list type; the unit's display is
            // not changed here.
            msg.Guid = m_Guid;
            msg.Op = (int)LuckyPacketOperateType.Recive;
            msg.LuckyPacketType = m_Type;
            NetworkSystem.Instance.SendMessage(msg);
        }
        else if (m_Check.activeSelf)//查看红包详情
        {
            CEventManager.Instance.FireEvent<SMDGuildLuckyPacket>(EEventType.Event_CheckGuildLuckyPacket, GetLuckyPacketByGuid(m_Guid));

        }

    }

    /// <summary>
    /// Searches the list chosen by m_Type in order and returns the first packet with a matching
    /// Guid, or null if the list is null or holds no match.
    /// </summary>
    private SMDGuildLuckyPacket GetLuckyPacketByGuid(long Guid)
    {
        List<SMDGuildLuckyPacket> LuckyPackets;

        if (m_Type == 0)
        {
            LuckyPackets = GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList;
        }
        else 
        {
            LuckyPackets = GameManager.gameManager.PlayerDataPool.GlobalLuckyPacketList;
        }

        if (LuckyPackets != null)
        {
            for (int i = 0; i < LuckyPackets.Count; i++)
            {
                if (Guid == LuckyPackets[i].Guid)
                {
                    return LuckyPackets[i];
                }
            }
        }
        return null;
    }
}

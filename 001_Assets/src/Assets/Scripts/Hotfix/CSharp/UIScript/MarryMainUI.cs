/*
 * Marriage hub panel: Awake binds a label, a sprite and an effect root from the attribute list,
 * instantiates the effect once and wires six buttons to the handlers below. Start sets the label
 * text and shows the sprite when the player has no partner. Most handlers play a click, check for
 * a partner through PartnerGuid, then either show a tip id or open another UI.
 */
using System;
using Shark;
using UnityEngine;
using notBase;
using Object = UnityEngine.Object;

public class MarryMainUI : ComponentBase
{
    public UILabel m_Label;
    public GameObject m_Sprite;


    private GameObject m_EffectRoot;

    private GameObject m_EffectPrefab;

    private GameObject m_EffectObj;
    public override void Awake()
    {
        // Reads the AttributeList straight from this transform; game-object slots 0 to 3 and
        // buttons 0 to 5 must match the prefab order.
        AttributeList attrlist = transform.GetComponent<AttributeList>();
        m_Label = attrlist.m_lstGameObj[0].GetComponent<UILabel>();
        m_Sprite = attrlist.m_lstGameObj[1];

        m_EffectRoot = attrlist.m_lstGameObj[2];
        m_EffectPrefab = attrlist.m_lstGameObj[3];
		
        if (m_EffectObj == null)
        {
            m_EffectObj = NGUITools.AddChild(m_EffectRoot, m_EffectPrefab);
        }

        attrlist.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        attrlist.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickTiQin));
        attrlist.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickYuYue));
        attrlist.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickYaoQing));
        attrlist.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickHunYan));
        attrlist.m_lstUIButton[5].onClick.Add(new EventDelegate(OnClickJiNian));

        Start();
    }

    public void Start()
    {
        m_Label.text = StrDictionary.GetClientDictionaryString(34603);
        // Only ever turns the sprite on; with a partner it keeps whatever state it already had.
        if (GameManager.gameManager.PlayerDataPool.PartnerGuid <= 0 && !m_Sprite.activeSelf)
        {
            m_Sprite.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(enSoundID.SoundID_Ui_Button_Click);
        UIManager.CloseUI(388);
    }

    /// <summary>
    /// 提亲
    /// </summary>
    public void OnClickTiQin()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(enSoundID.SoundID_Item_Click);
        UIManager.ShowUI(389);
    }


    /// <summary>
    /// 好友
    /// </summary>
    public void OnClickYuYue()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(enSoundID.SoundID_Item_Click);

        // Requires a partner; without one, tip 34505 is shown and no messages are sent.
        if (GameManager.gameManager.PlayerDataPool.PartnerGuid <= 0)
        {
            MessageTipManager.ShowTips(34505);
            return;
        }

        // Requests a friend sync and the guild member list, setting GuildManager.OpenMark before
        // the guild request, then opens UI 392 without waiting for replies.
        var msg = new CG_SyncFriends();
        
        NetworkSystem.Instance.SendMessage(msg);
        
        GameManager.gameManager.GuildManager.OpenMark = true;
        var vasd = new CG_GetAllGuildMembersData();
        vasd.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        NetworkSystem.Instance.SendMessage(vasd);
        
        UIManager.ShowUI(392);
    }

    /// <summary>
    /// 邀请-婚钥
    /// </summary>
    public void OnClickYaoQing()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(enSoundID.SoundID_Item_Click);
		
        if (GameManager.gameManager.PlayerDataPool.PartnerGuid <= 0)
        {
            MessageTipManager.ShowTips(34506);
            return;
        }
		
        // A MyHunLiId of 0 or more opens UI 394; a negative id shows the same tip as having no
        // partner.
        if (GameManager.gameManager.PlayerDataPool.MyHunLiId >= 0)
        {
            UIManager.ShowUI(394);
        }
        else
        {
            MessageTipManager.ShowTips(34506);
        }
		
    }

    /// <summary>
    /// 婚宴
    /// </summary>
    public void OnClickHunYan()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(enSoundID.SoundID_Item_Click);
         
        if (GameManager.gameManager.PlayerDataPool.PartnerGuid <= 0)
        {
            MessageTipManager.ShowTips(34536);

            return;
        }

        // Checks run in order: partner present, banquet mission flag (tip 34538), main player
        // present (silent return), then MyHunLiId.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MARRY_BANQUET))
        {
            MessageTipManager.ShowTips(34538);
            return;
        }

        if (ObjManager.Instance.MainPlayer == null)
        {
            return;
        }

        // Any id other than -1 passes here, unlike the >= 0 test in OnClickYaoQing; once UI 396
        // opens, its callback fires Event_XinHunDaJiPanelType with FquInfo.
        if (GameManager.gameManager.PlayerDataPool.MyHunLiId != -1)
        {
            UIManager.ShowUI(396, (bool bSync, object[] vParam) =>
            {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_XinHunDaJiPanelType,
                    (int) (XinHunDaJiType.FquInfo));
            });
        }
        else
        {
            MessageTipManager.ShowTips(34504);
        }
        
       
    }

    /// <summary>
    /// 纪念
    /// </summary>
    public void OnClickJiNian()
    {
        // Only plays a click and shows tip 34507; no UI is opened.
        GameManager.gameManager.SoundManager.PlaySoundEffect(enSoundID.SoundID_Item_Click);
        MessageTipManager.ShowTips(34507);
    }
}

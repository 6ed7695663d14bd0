/*
 * Shows a booking confirmation: a fixed item, the player's and partner's portraits, and a message
 * with the partner's name and a start time. Awake binds widgets, computes m_BitNum, registers for
 * Event_UpdateYuYueChengGongPanel and calls Start, which builds the item and portraits. The text
 * labels are filled only when that event delivers a ceremony id. The action button closes this
 * panel and opens the XingHunType UI.
 */
using System;
using UnityEngine;

using Shark;
using Games.Item;

public class YuYueChengGong : ComponentBase
{
    /// <summary>
    /// 头像
    /// </summary>
    public UISprite m_Sprite_1;
    /// <summary>
    /// 头像
    /// </summary>
    public UISprite m_Sprite_2;

    public UILabel m_Label_1;
    public UILabel m_Label_2;
    public UILabel m_Label_3;

    public UIItemCtrl m_ItemCtrl;

    /// <summary>
    /// Display flag value for item show type list 7304, passed to ChangeItem in InitPanel.
    /// </summary>
    int m_BitNum = 0;

    public override void Awake()
    {
        // Computed before Start runs later in Awake, because InitPanel reads it.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7304);

        AttributeList al = transform.GetComponent<AttributeList>();
        m_Sprite_1 = al.m_lstGameObj[0].GetComponent<UISprite>();
        m_Sprite_2 = al.m_lstGameObj[1].GetComponent<UISprite>();
        m_Label_1 = al.m_lstGameObj[2].GetComponent<UILabel>();
        m_Label_3 = al.m_lstGameObj[4].GetComponent<UILabel>();
        // Makes sure the item object has a UIItemCtrl before InitPanel sets the item on it.
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(al.m_lstGameObj[5], true, null);

        al.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        al.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickClose));
        al.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickBtn));
        OnEnable();
        Start();
    }

    public void Start()
    {

        InitPanel();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateYuYueChengGongPanel, InitLabelInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateYuYueChengGongPanel, InitLabelInfo);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    void InitPanel()
    {
        CItem vData = new CItem();
        // The shown item is fixed here, with a count of 1.
        vData.ItemId = 103051001;
        vData.ItemCount = 1;
        m_ItemCtrl.ChangeItem(vData, m_BitNum);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        string vStr = string.Empty;
        string vStr1 = string.Empty;
        // The player's icon suffix is "01" for Sex 1 and "02" otherwise; the partner gets the
        // other one.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
        {
            vStr = "01";
            vStr1 = "02";
        }
        else
        {
            vStr = "02";
            vStr1 = "01";
        }

        // Sex 1 puts the player in slot 1 and the partner in slot 2; any other value swaps them.
        // MenPai / 10 * 10 rounds the school down, so 23 becomes 20. If GetParnetMenPai returns
        // -1, the partner slot is left as it was.
        if(GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
        {
            m_Sprite_1.spriteName = string.Format("touxiang_icon_{0}_{1}", (GameManager.gameManager.PlayerDataPool.AttrData.MenPai) / 10 * 10, vStr);

            int vParnetSchool = GameManager.gameManager.MarryManager.GetParnetMenPai();
            if (vParnetSchool != -1)
            {
                m_Sprite_2.spriteName = string.Format("touxiang_icon_{0}_{1}", vParnetSchool,vStr1);
            }
        }
        else
        {
            m_Sprite_2.spriteName = string.Format("touxiang_icon_{0}_{1}", (GameManager.gameManager.PlayerDataPool.AttrData.MenPai) / 10 * 10, vStr);

            int vParnetSchool = GameManager.gameManager.MarryManager.GetParnetMenPai();
            if (vParnetSchool != -1)
            {
                m_Sprite_1.spriteName = string.Format("touxiang_icon_{0}_{1}", vParnetSchool, vStr1);
            }
        }
    }

    void InitLabelInfo(int HunLiId)
    {
        // The event's id is shifted by one to get the scene row, so 0 reads row 1; with no row
        // found the labels stay unchanged.
        FB_MarrySceneInfo vData = FB_MarrySceneInfoProvider.Instance.GetDataById(HunLiId + 1);
        if(vData == null)
        {
            return;
        }

        DateTime vDateTime = new DateTime(ServerTimeHelper.CurServerTime* 10000);

        // Today's server month and day, followed by StartTime read as HHMMSS, so 200000 shows
        // "20:00".
        string vStr1 = vDateTime.Month + StrDictionary.GetClientDictionaryString(1662041) + vDateTime.Day + StrDictionary.GetClientDictionaryString(1662012) + (vData.StartTime/10000).ToString("00") + ":" + (vData.StartTime / 100 % 100).ToString("00");

        m_Label_1.text = StrDictionary.GetClientDictionaryString(34553,GameManager.gameManager.PlayerDataPool.PartnerName, vStr1);
        m_Label_3.text = StrDictionary.GetClientDictionaryString(34555);
    }

    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SystemSoundType.Button_Common_Close);
        UIManager.CloseUI(UIInfo.YuYueChengGong);
    }

    /// <summary>
    /// 举办婚礼
    /// </summary>
    public void OnClickBtn()
    {
        // This panel closes before the follow-up UI opens.
        OnClickClose();
        UIManager.ShowUI(UIInfo.XingHunType);
    }
}

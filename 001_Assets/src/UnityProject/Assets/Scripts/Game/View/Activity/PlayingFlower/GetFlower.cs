/*
 * Shows the popup a player sees on receiving flowers and offers reply actions. ShowTips stores the
 * sender's name, id and anonymity flag and builds the message, putting a generic string in place
 * of the name when the sender is anonymous. It must run before the buttons are used. For an
 * anonymous sender the return and kiss buttons only show tip 1669001. Otherwise, return fires
 * Event_FlowerUIOpen with the sender and item 103050001, and kiss sends CG_SendKiss_Ask and closes
 * UI 399.
 */
using Shark;
using UnityEngine;
using Common.Utils;
using Games.GlobeDefine;

public class GetFlower : ComponentBase
{
    private UILabel Tips;                       
    private UILabel Close;                      
    private string m_PlayerName;
    private bool m_isAnonymous;
    private long m_PlayerId;
    private AttributeList m_UIList;


	/// <summary>
	/// Buttons 0 and 3 both close; 1 sends flowers back and 2 sends a kiss.
	/// </summary>
	public override void Awake()
    {
        m_UIList = GetAttrList();
        Tips = m_UIList.m_lstLabel[0];
        Close = m_UIList.m_lstLabel[1];
        m_UIList.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseBtn));
        m_UIList.m_lstUIButton[1].onClick.Add(new EventDelegate(InReturnBtn));
        m_UIList.m_lstUIButton[2].onClick.Add(new EventDelegate(KissBtn));
        m_UIList.m_lstUIButton[3].onClick.Add(new EventDelegate(CloseBtn));

    }
    /// <summary>
    /// Clears the four button delegates registered in Awake and drops references.
    /// </summary>
    public override void OnDestroy()
    {
        Tips = null;
        Close = null;
        if(m_UIList == null)
        {
            return;
        }
        for (int i = 0; i < 4; i++)
        {
            if(m_UIList.m_lstUIButton[i])
            {
                m_UIList.m_lstUIButton[i].onClick.Clear();
            }
        }
        m_UIList = null;
    }
    /// <summary>
    /// The item is looked up only to show its name in the message.
    /// </summary>
    public void ShowTips(string SendName, int count, int flowerId, bool isAnonymous, long SendId)
    {
        m_PlayerName = SendName;
        m_isAnonymous = isAnonymous;
        m_PlayerId = SendId;
        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(flowerId);
        if (isAnonymous)
        {
            
            Tips.text = StrDictionary.GetClientDictionaryString(34560, StrDictionary.GetClientDictionaryString(1669002), count.ToString(), item.Name);
        }
        else
        {
            Tips.text = StrDictionary.GetClientDictionaryString(34560, SendName, count.ToString(), item.Name);
        }
        Close.text = StrDictionary.GetClientDictionaryString(34581);
    }
    public void InReturnBtn()
    {
        if (m_isAnonymous)
        {
            MessageTipManager.ShowTips(1669001);
        }
        else
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            // The argument types match FlowerUI.SendAgain(string, long, int).
            CEventManager.Instance.FireEvent<string, long, int>(EEventType.Event_FlowerUIOpen, m_PlayerName, m_PlayerId, 103050001);
        }
    } 
    public void KissBtn()
    {
        if (m_isAnonymous)
        {
            MessageTipManager.ShowTips(1669001);
        }
        else
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            CG_SendKiss_Ask netMsg = new CG_SendKiss_Ask();
            netMsg.MainPlayerName = ObjManager.Instance.MainPlayer.BaseAttr.RoleName;
            netMsg.OtherPlayerId = m_PlayerId;
            NetworkSystem.Instance.SendMessage(netMsg);
            MessageTipManager.ShowTips(34561);
            UIManager.CloseUI(399);
        }
    }
    public void CloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        //磋烩扮?
        UIManager.CloseUI(399);
    }
    /// <summary>
    /// Reads the first element of m_parm as the name and returns if UI 399 has no object. Otherwise
    /// it gets or adds the FlowerUI component there and presets the name with the stored sender id.
    /// </summary>
    private void InitName(bool isShow,object[] m_parm)
    {
        string playerName = (string)m_parm[0];
        GameObject go = UIManager.GetUIByUIInfo(399);
        if (go == null) return;
        FlowerUI tempInfo = this.CheckAndAddComp<FlowerUI>(go);
        tempInfo.InitName(playerName, m_PlayerId);
    }

}

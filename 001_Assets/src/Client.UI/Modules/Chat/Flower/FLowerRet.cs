/*
 * Shows a result panel after flowers are chosen for another player. The panel states the
 * recipient, the count, the flower name and the item's UseParam multiplied by the count. It keeps
 * the recipient and flower id so that its send button can fire Event_FlowerUIOpen, which
 * FlowerMainUI handles by switching back to the sending panel.
 */
using Shark;
using UnityEngine;

/// <summary>
/// Flower UI
/// </summary>
public class FLowerRet : ComponentBase
{
    UILabel Tips;
    long m_OtherId;
    string m_OtherName;

    int m_FlowerId;
    AttributeList m_UIList;
    public override void Awake()
    {
        m_UIList = GetAttrList();
        // The label at index 0 and the buttons at indexes 0 and 1 must exist in the attribute
        // list, or Awake throws.
        Tips = m_UIList.m_lstLabel[0];

        m_UIList.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseBtn));
        m_UIList.m_lstUIButton[1].onClick.Add(new EventDelegate(SendFlowerBtn));
    }

    public override void OnDestroy()
    {
        Tips = null;

        if (m_UIList == null)
        {
            return;
        }

        for (int i = 0; i < 2; i++)
        {
            // This uses Unity's object truth test, so buttons that are already destroyed are
            // skipped; the loop covers only the two buttons wired in Awake.
            if (m_UIList.m_lstUIButton[i])
            {
                m_UIList.m_lstUIButton[i].onClick.Clear();
            }
        }

        m_UIList = null;
    }

    public void CloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        UIManager.CloseUI(UIInfo.FLowerRetUI);
    }

    public void ShowTips(string OtherName, int count, int flowerId, long OtherId)
    {
        FB_CommonItem FB = FB_CommonItemProvider.Instance.GetDataById(flowerId);
        // The last argument is UseParam times count; for example, UseParam 5 and count 3 give 15.
        Tips.text = StrDictionary.GetClientDictionaryString(34559, OtherName, count.ToString(), FB.Name, FB.UseParam * count);
        m_OtherId = OtherId;
        m_OtherName = OtherName;
        m_FlowerId = flowerId;
    }

    public void SendFlowerBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // The type arguments (string, long, int) must match FlowerMainUI's registration, or its
        // OnFlowerUI handler is not reached.
        CEventManager.Instance.FireEvent<string, long, int>(EEventType.Event_FlowerUIOpen, m_OtherName, m_OtherId, m_FlowerId);


    }
}

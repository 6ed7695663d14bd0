/*
 * An on-screen number pad with no state of its own. Every press becomes a CEventManager event that
 * BuyOfflineCompetitionCountUI handles. Digit buttons read their value from a child label and fire
 * Event_OfflineCompetitionGetKeyBoardNum with it. Button 3 fires the backspace event. Buttons 11
 * and 12 both fire the submit event, which hides the pad.
 */
using System.Collections.Generic;
using UnityEngine;

class OfflineCompetitionKeyBoard : ComponentBase
{
    public override void Awake()
    {
        var vAttrList = GetAttrList();
        List<UIButton> BtnList = vAttrList.m_lstUIButton;
        //0-9
        BtnList[0].onClick.Add(new EventDelegate(GetBuyKeyBoardNum, BtnList[0].gameObject));
        // Digit values come from each button's label text, not from its list index. Index 3 is the
        // backspace key.
        BtnList[1].onClick.Add(new EventDelegate(GetBuyKeyBoardNum, BtnList[1].gameObject));
        BtnList[2].onClick.Add(new EventDelegate(GetBuyKeyBoardNum, BtnList[2].gameObject));
        BtnList[3].onClick.Add(new EventDelegate(BuyKeyBoardBack));
        BtnList[4].onClick.Add(new EventDelegate(GetBuyKeyBoardNum, BtnList[4].gameObject));
        BtnList[5].onClick.Add(new EventDelegate(GetBuyKeyBoardNum, BtnList[5].gameObject));
        BtnList[6].onClick.Add(new EventDelegate(GetBuyKeyBoardNum, BtnList[6].gameObject));
        BtnList[7].onClick.Add(new EventDelegate(GetBuyKeyBoardNum, BtnList[7].gameObject));
        BtnList[8].onClick.Add(new EventDelegate(GetBuyKeyBoardNum, BtnList[8].gameObject));
        BtnList[9].onClick.Add(new EventDelegate(GetBuyKeyBoardNum, BtnList[9].gameObject));
        BtnList[10].onClick.Add(new EventDelegate(GetBuyKeyBoardNum, BtnList[10].gameObject));
        BtnList[11].onClick.Add(new EventDelegate(BuyKeyBoardSubmit));
        BtnList[12].onClick.Add(new EventDelegate(BuyKeyBoardMashOnClick));
        OnEnable();
    }

    public void GetBuyKeyBoardNum(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Needs a child named "Label" whose text is a whole number, or Find returns null or
        // int.Parse throws.
        int _temp = int.Parse(go.transform.Find("Label").GetComponent<UILabel>().text);
        CEventManager.Instance.FireEvent<int>(EEventType.Event_OfflineCompetitionGetKeyBoardNum, _temp);
    }

    public void BuyKeyBoardBack()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CEventManager.Instance.FireEvent(EEventType.Event_OfflineCompetitionGetKeyBoardBack);
    }

    public void BuyKeyBoardSubmit()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        CEventManager.Instance.FireEvent(EEventType.Event_OfflineCompetitionGetKeyBoardSumbit);
    }
    /// <summary>
    /// Has the same effect as BuyKeyBoardSubmit, sound included, so tapping button 12 closes the
    /// pad like the submit key.
    /// </summary>
    public void BuyKeyBoardMashOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        CEventManager.Instance.FireEvent(EEventType.Event_OfflineCompetitionGetKeyBoardSumbit);
    }
}

/*
 * Drives one row of a festival list, shown either as a placeholder panel for a future entry or as
 * a festival entry. For a festival, Init_Festival fills in the name and description, then compares
 * the current time with the entry's open and end times. If the entry is open, it shows the active
 * sprite and a go button. If not, it shows the inactive sprite and a button labelled with the
 * start hour and minute taken from OpenTime. The go button walks the player to the festival NPC,
 * selects that NPC on arrival, and closes UI 153.
 */
using Games.LogicObj;
using Shark;
using System.Text;
using UnityEngine;

public class FestivalItem : ComponentBase
{
    GameObject m_FestivalPanel;
    UILabel m_NameLabel;
    UILabel m_InfoLabel;
    GameObject m_GoRewardBtn;
    GameObject m_FestivalBtn;
    GameObject m_ActivitySprite;
    GameObject m_NoActivitySprite;
    /// <summary>
    /// Set only by Init_Festival for a non-future entry; it stays null for placeholder rows, and
    /// GoRewardBtnOnClick checks for that.
    /// </summary>
    FB_SYHFestivalActivityList m_Data;


    GameObject m_FuturePanel;

    public override void Awake()
    {
        m_FestivalPanel = transform.Find("Festival").gameObject;
        m_GoRewardBtn = transform.Find("Festival/GoRewardBtn").gameObject;
        m_FestivalBtn = transform.Find("Festival/FestivalBtn").gameObject;
        m_ActivitySprite = transform.Find("Festival/AcitvitySprite").gameObject;
        m_NoActivitySprite = transform.Find("Festival/NoAcitvitySprite").gameObject;

        // The child is looked up by the name "Futrue", exactly as spelled.
        m_FuturePanel = transform.Find("Futrue").gameObject;

        AttributeList pAttrList = GetAttrList();
        m_NameLabel = pAttrList.m_lstLabel[0];
        m_InfoLabel = pAttrList.m_lstLabel[1];
        //加载和按钮事件
        pAttrList.m_lstUIButton[0].onClick.Add(new EventDelegate(GoRewardBtnOnClick));
    }
    /// <summary>
    /// vData may be null only when bIsFuture is true; the festival branch reads it without a null
    /// check. nCurTime is compared directly with OpenTime and EndTime, so it must use the same
    /// encoding.
    /// </summary>
    public void Init_Festival(bool bIsFuture, Shark.FB_SYHFestivalActivityList vData = null, int nCurTime = 0)
    {
        if(bIsFuture)
        {
            m_FuturePanel.SetActive(true);
        }
        else
        {
            m_FestivalPanel.SetActive(true);

            m_Data = vData;

            m_NameLabel.text = vData.Name;
            m_InfoLabel.text = vData.Describe;

            // Both bounds are inclusive, so the entry counts as open at exactly OpenTime and at
            // exactly EndTime.
            if (vData.OpenTime <= nCurTime && vData.EndTime >= nCurTime)
            {
                m_ActivitySprite.SetActive(true);
                m_NoActivitySprite.SetActive(false);
                m_GoRewardBtn.SetActive(true);
            }
            else
            {
                m_ActivitySprite.SetActive(false);
                m_NoActivitySprite.SetActive(true);
                m_FestivalBtn.SetActive(true);

                // Only the last four digits of OpenTime are used, as HHMM: for a value ending in
                // 0930, 930 / 100 gives hour 9, shown as "09", and 930 % 100 gives minute 30.
                int nStartHour = (vData.OpenTime % 10000) / 100;
                int nStartMin = (vData.OpenTime % 10000) % 100;
                StringBuilder strMySb = MyStrBuilder.Get();
                if (nStartHour < 10)
                    strMySb.Append("0");
                strMySb.Append(nStartHour);
                var strStartHour = strMySb.ToString();
                MyStrBuilder.Recycle(strMySb);

                strMySb = MyStrBuilder.Get();
                if (nStartMin < 10)
                    strMySb.Append("0");
                strMySb.Append(nStartMin);
                var strStartMin = strMySb.ToString();
                MyStrBuilder.Recycle(strMySb);

                m_FestivalBtn.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003061, strStartHour, strStartMin);
            }
        }
    }
    public void Init_Future()
    {
        m_FuturePanel.SetActive(true);
    }

    public void GoRewardBtnOnClick()
    {
        if (m_Data != null)
        {
            //执行自动寻路
            AutoSearchPoint pAutoSearchPoint = new AutoSearchPoint(m_Data.SceneID, m_Data.NPCX, m_Data.NPCZ, -1);
			pAutoSearchPoint.ChangeSenceType = 2;
            // After arrival, the path callback gets the NPC ID in a one-item array, which
            // OnSelectNPC unpacks.
            GameManager.gameManager.AutoSearch.BuildPath(pAutoSearchPoint, true, true, 2.0f, OnSelectNPC, new object[] { m_Data.NPCID });
        }
        // The UI closes whether or not a path was started.
        UIManager.CloseUI(153);
    }

    private void OnSelectNPC(object[] vParams)
    {
        int iNPCId = (int)vParams[0];
        // The NPC is looked up by its role base ID among the characters in the scene; if none is
        // found, nothing is selected.
        Obj_Character character = ObjManager.Instance.FindObjCharacterInSceneByRoleBaseId(iNPCId);
        if (character != null)
        {
            ObjManager.Instance.MainPlayer.OnSelectTarget(character);
        }
    }
}

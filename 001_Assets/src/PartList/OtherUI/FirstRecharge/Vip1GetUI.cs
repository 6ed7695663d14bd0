/*
 * Popup that lists the VIP level 1 benefits. Awake wires both buttons to OnClickClose, fills the
 * grid through Init and starts a once-per-second countdown. When the countdown runs out or either
 * button is pressed, OnClickClose asks the server for free VIP level 1, removes the timer and
 * closes the UI, so every way out sends the request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class Vip1GetUI : ComponentBase
{
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_LabelObj;
    private UILabel leftTimeLabel;
    private int leftTimerID = -1;
    /// <summary>
    /// Seconds before the popup closes on its own. UpdateLeftTime decrements before showing the
    /// value, so the label reads 9 after the first tick and the close happens on the tenth tick.
    /// </summary>
    private int leftTime = 10;
    private GameObject itemRoot01;

    public override void Awake()
    {
        AttributeList attrList = GetAttrList();

        List<GameObject> lstGos = attrList.m_lstGameObj;
        m_ScrollView = lstGos[0].GetComponent<UIScrollView>();
        m_Grid = lstGos[1].GetComponent<UIGrid>();
        m_LabelObj = lstGos[2];
        leftTimeLabel = lstGos[3].GetComponent<UILabel>();

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickClose));

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        Init();

        this.leftTimerID = TimerManager.Inst.CreateTimer(0, 1.0f, -1, false, UpdateLeftTime);
    }

    public void Init()
    {
        UIManager.CloseUI(78);
        NGUITools.HideChildren(m_Grid, itemRoot01, 0);
        FB_VIPPower vip = FB_VIPPowerProvider.Instance.GetDataById(1);
        // Each client string id in the inclusive range StartStrID to EndStrID becomes one row.
        // Text containing '|' is split into the main label and the child Label2, with only the
        // first two parts used; otherwise Label2 is cleared so a reused row shows no leftover
        // text.
        for (int i = vip.StartStrID; i <= vip.EndStrID; i++)
        {
            string str = StrDictionary.GetClientDictionaryString(i);
            var go = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_LabelObj);
            go.SetActive(true);
            if (str.Contains("|"))
            {
                string[] strArray = str.Split('|');
                go.GetComponent<UILabel>().text = strArray[0];
                go.transform.Find("Label2").GetComponent<UILabel>().text = strArray[1];
            }
            else
            {
                go.GetComponent<UILabel>().text = str;
                go.transform.Find("Label2").GetComponent<UILabel>().text = string.Empty;
            }
        }

        m_Grid.Reposition();
    }

    private void UpdateLeftTime(object obj)
    {
        --this.leftTime;
        if (this.leftTime > 0)
        {
            this.leftTimeLabel.text = StrDictionary.GetClientDictionaryString(590023, this.leftTime);
        }
        else
        {
           this.OnClickClose();
        }
    }

    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        CG_GetFreeVip cg_GetFreeVip = new CG_GetFreeVip();
        cg_GetFreeVip.VipLvl = 1;
        NetworkSystem.Instance.SendMessage(cg_GetFreeVip);

        TimerManager.Inst.RemoveTimer(this.leftTimerID);
        this.leftTimerID = -1;
        UIManager.CloseUI(494);
    }


}

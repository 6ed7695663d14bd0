/*
 * Shows a trial VIP offer. Init closes the direct shop window, fills a grid with one label row per
 * dictionary string in the range given by VIP power entry 1, then starts a countdown from ten.
 * Either of the two buttons, or the countdown reaching zero, sends CG_VipProbation and closes the
 * window. The timer id is kept so OnDestroy can remove it.
 */
using Games.GlobalDefine;
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class VipProbation : ComponentBase
{
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_LabelObj;
    private GameObject m_Label;
    private int nTimeId = -1;
    private int counter = -1;
    private UILabel leftTimeLabel;
    private GameObject itemRoot01;

    public override void Awake()
    {
        AttributeList vList = GetAttrList();
        List<GameObject> objList = vList.m_lstGameObj;
        m_ScrollView = objList[0].GetComponent<UIScrollView>();
        m_Grid = objList[1].GetComponent<UIGrid>();
        m_LabelObj = objList[2];
        m_Label = objList[3];
        leftTimeLabel = objList[4].GetComponent<UILabel>();
        vList.m_lstUIButton[0].onClick.Add(new EventDelegate(this.OnClickActive));
        vList.m_lstUIButton[1].onClick.Add(new EventDelegate(this.OnClickActive));
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        Init();
    }

    public override void OnDestroy()
    {
        RemoveTimer(nTimeId);
    }

    public void Init()
    {
        UIManager.CloseUI(EUIID.UI_DirectShop);

        // 先隐藏文字组件
        NGUITools.HideChildren(m_Grid, itemRoot01);

        // 再更新布局
        FB_VIPPower data = FB_VIPPowerProvider.Instance.GetDataById(1);
        // Both ends of the id range are included, giving End - Start + 1 rows.
        for (int i = data.ActivateStartStrID; i <= data.ActivateEndStrID; i++)
        {
            string txt = StrDictionary.GetClientDictionaryString(i);
            GameObject go = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_LabelObj);
            go.SetActive(true);
            // Text before the first '|' goes to the main label and the second part to Label2. Any
            // further parts are dropped, and text without '|' clears Label2.
            if (txt.Contains("|"))
            {
                string[] strs = txt.Split('|');
                go.GetComponent<UILabel>().text = strs[0];
                go.transform.Find("Label2").GetComponent<UILabel>().text = strs[1];
            }
            else
            {
                go.GetComponent<UILabel>().text = txt;
                go.transform.Find("Label2").GetComponent<UILabel>().text = String.Empty;
            }
        }

        m_Grid.Reposition();

        // Each callback decrements before display, so the first tick shows 9 and the tenth reaches
        // 0 and activates automatically.
        counter = 10;
        nTimeId = CreateAndAddTimer(0, 1f, -1, false, UpdateBtnCountDownTxt, null);
    }


    public void OnClickActive()
    {
        CG_VipProbation msg = new CG_VipProbation();
        NetworkSystem.Instance.SendMessage(msg);
        UIManager.CloseUI(EUIID.UI_VipProbation);
        return;
    }

    void UpdateBtnCountDownTxt(object o)
    {
        counter--;
        UIManager.SetLabel(leftTimeLabel, String.Format("{0}秒後自動使用", counter));

        // At zero the countdown label is hidden before the same activation as a button click runs.
        if (counter == 0)
        {
            leftTimeLabel.gameObject.SetActive(false);
            m_Label.transform.localPosition = new Vector3(0, 0, 0);

            OnClickActive();
            return;
        }
    }
}

/*
 * Builds the marriage title list once in Awake. It clones the template object into the grid for
 * each FB_MarryTitleBase row, attaches a MarryTitleItem and fills it. Then it lays out the grid
 * and resets the scroll view. The close button plays a sound and closes the title UI.
 */
using System.Collections.Generic;
using UnityEngine;
using GCGame;
using Games.GlobeDefine;
using Shark;
using Games.Operation;

public class MarryTitlePanel : ComponentBase
{
    private GameObject vItemObj = null;

    private UIGrid m_Grid = null;
    private UIScrollView m_ScrollView = null;
    public override void Awake()
    {
        // InitAttr must run first, because InitItem uses the template, grid and scroll view it
        // binds.
        InitAttr();

        InitItem();
    }

    void InitAttr()
    {
        AttributeList vAList = GetAttrList();
        vItemObj = vAList.m_lstGameObj[0];
        m_Grid = vAList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_ScrollView = vAList.m_lstGameObj[2].GetComponent<UIScrollView>();
        vAList.m_lstUIButton[0].onClick.Add(new EventDelegate(ClosePanel));

    }

    void InitItem()
    {
        List<FB_MarryTitleBase> vTitleList = FB_MarryTitleBaseProvider.Instance.ListData;
        for (int i = 0; i < vTitleList.Count; ++i)
        {
            GameObject vItem = UnityEngine.Object.Instantiate(vItemObj, m_Grid.transform) as GameObject;
            // Instantiate copies the template's active state, so each clone is activated
            // explicitly.
            vItem.SetActive(true);
            MarryTitleItem vItemLogic = CheckAndAddComp<MarryTitleItem>(vItem);

            vItemLogic.InitItem(vTitleList[i]);
        }
        // Layout and scroll reset run after all rows are added, so the list starts at its first
        // entry.
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
    }

    void ClosePanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI((int)EUIType.EUIType_MarryTitle);
    }
}

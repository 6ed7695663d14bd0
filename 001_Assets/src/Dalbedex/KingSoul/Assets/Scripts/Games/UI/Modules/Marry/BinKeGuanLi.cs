/*
 * Runs a guest-management panel. It lists the entries in PlayerDataPool.MarryApplyList with two
 * buttons each and shows how many guest places remain. Its buttons send CG_BinKeGuanLi_Ask
 * messages whose Type code selects a per-entry or a bulk action. InitPanel rebuilds the list at
 * start and whenever Event_UpdateBinKeGuanLiPanel fires, so the display follows the pool's current
 * data. The add button sends CG_AddWeddingMaxNum_Ask, either directly or after a confirmation box.
 */
using System;
using System.Linq;
using UnityEngine;

public class BinKeGuanLi : ComponentBase
{
    #region 变量
    public UIGrid m_Grid;
    public UIScrollView m_ScrollView;
    public GameObject m_Tag;
    public UILabel m_NumLabel;
    #endregion
    public override void Awake()
    {
        AttributeList m_AttrTemp = transform.GetComponent<AttributeList>();
        m_Grid = m_AttrTemp.m_lstGameObj[0].GetComponent<UIGrid>();
        m_ScrollView = m_AttrTemp.m_lstGameObj[1].GetComponent<UIScrollView>();
        m_Tag = m_AttrTemp.m_lstGameObj[2];
        m_NumLabel = m_AttrTemp.m_lstGameObj[3].GetComponent<UILabel>();
        // Buttons 3 and 4 are not wired here; index 5 closes the panel.
        m_AttrTemp.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickBtn_1)));
        m_AttrTemp.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickBtn_2)));
        m_AttrTemp.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickAddBtn)));
        m_AttrTemp.m_lstUIButton[5].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickClose)));
        // OnEnable is called before Start so the update event is already registered when the list
        // is first built.
        OnEnable();
        Start();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBinKeGuanLiPanel, new System.Action(InitPanel));
    }
    public override void OnDisable()
    {
        // A fresh Action is passed here. It compares equal to the registered one because both wrap
        // InitPanel on this same instance.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBinKeGuanLiPanel, new System.Action(InitPanel));
    }
    public override void OnDestroy()
    {
        // Destroying the panel also drops the event subscription, so the event no longer reaches
        // this object.
        OnDisable();
    }
    public void Start()
    {
        InitPanel();
    }
    public void InitPanel()
    {
        // The grid is emptied first so that each rebuild starts clean. Each entry is named after
        // the applicant's Guid, which the Btn_1 and Btn_2 handlers parse back.
        NGUITools.DestroyChildren(m_Grid.transform);
        for (int i = 0; i < (GameManager.gameManager.PlayerDataPool.MarryApplyList.Count); i++)
        {
            GameObject m_OtherTmp = NGUITools.AddChild(m_Grid.gameObject, m_Tag, false);
            m_OtherTmp.name = GameManager.gameManager.PlayerDataPool.MarryApplyList[i].Guid.ToString();
            if (!m_OtherTmp.activeSelf)
            {
                m_OtherTmp.SetActive(true);
            }
            m_OtherTmp.transform.Find("Name").GetComponent<UILabel>().text = GameManager.gameManager.PlayerDataPool.MarryApplyList[i].Name;
            m_OtherTmp.transform.Find("Btn_1").GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(OnClickFlase), m_OtherTmp));
            m_OtherTmp.transform.Find("Btn_2").GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(OnClickTrue), m_OtherTmp));
        }
        m_Grid.Reposition();
        // Remaining places are HunLiPeopleMaxNum minus the count of MarryBinKeList; for example,
        // 30 - 12 shows 18.
        m_NumLabel.text = (GameManager.gameManager.PlayerDataPool.HunLiPeopleMaxNum - GameManager.gameManager.PlayerDataPool.MarryBinKeList.Count).ToString();
    }

    #region Btn functions
    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
        UIManager.CloseUI(404);
    }
    /// <summary>
    /// An entry's Btn_2 sends Type 2 with that entry's Guid, and its Btn_1 (OnClickFlase) sends
    /// Type 3.
    /// </summary>
    public void OnClickTrue(GameObject m_GO)
    {
        Shark.CG_BinKeGuanLi_Ask msgTmp = new Shark.CG_BinKeGuanLi_Ask();
        msgTmp.Guid = long.Parse(m_GO.name);
        msgTmp.Type = 2;
        Shark.NetworkSystem.Instance.SendMessage(msgTmp);
    }

    public void OnClickFlase(GameObject m_GO)
    {
        Shark.CG_BinKeGuanLi_Ask msgTmp = new Shark.CG_BinKeGuanLi_Ask();
        msgTmp.Guid = long.Parse(m_GO.name);
        msgTmp.Type = 3;
        Shark.NetworkSystem.Instance.SendMessage(msgTmp);
    }

    /// <summary>
    /// The bulk actions send Guid -1, with Type 4 here and Type 1 in OnClickBtn_2. Both are refused
    /// with a tip while the list is empty.
    /// </summary>
    public void OnClickBtn_1()
    {
        if (GameManager.gameManager.PlayerDataPool.MarryApplyList.Count <= 0)
        {
            MessageTipManager.ShowTips(34635);
            return;
        }
        Shark.CG_BinKeGuanLi_Ask msgTmp = new Shark.CG_BinKeGuanLi_Ask();
        msgTmp.Guid = -1;
        msgTmp.Type = 4;
        Shark.NetworkSystem.Instance.SendMessage(msgTmp);
    }
    public void OnClickBtn_2()
    {
        if (GameManager.gameManager.PlayerDataPool.MarryApplyList.Count <= 0)
        {
            MessageTipManager.ShowTips(34635);
            return;
        }
        Shark.CG_BinKeGuanLi_Ask msgTmp = new Shark.CG_BinKeGuanLi_Ask();
        msgTmp.Guid = -1;
        msgTmp.Type = 1;
        Shark.NetworkSystem.Instance.SendMessage(msgTmp);
    }
    public void OnClickAddBtn()
    {
        // Once HunLiPeopleMaxNum reaches 50, no increase is requested.
        if (GameManager.gameManager.PlayerDataPool.HunLiPeopleMaxNum >= 50)
        {
            MessageTipManager.ShowTips(34513);
            return;
        }
        // When IsHunLiAdd is already true, the confirmation box is skipped and the request is sent
        // at once.
        if (GameManager.gameManager.PlayerDataPool.IsHunLiAdd == true)
        {
            Shark.CG_AddWeddingMaxNum_Ask msgTmp = new Shark.CG_AddWeddingMaxNum_Ask();
            Shark.NetworkSystem.Instance.SendMessage(msgTmp);
        }
        else
        {
            string strTmp = StrDictionary.GetClientDictionaryString(34579, 5);
            string strTmp_2 = StrDictionary.GetClientDictionaryString(34580);
            // SrueOpen is passed as the OK callback.
            MessageBoxLogic.OpenOptionOkCancelBox(strTmp, null, SrueOpen, null, strTmp_2, NGUIText.Alignment.Left);
        }
    }
    public void SrueOpen(System.Object param)
    {
        // The value passed in is cast to bool and saved as IsHunLiAdd, which OnClickAddBtn checks
        // to decide whether to skip the box next time. The request is sent whatever that value is.
        GameManager.gameManager.PlayerDataPool.IsHunLiAdd = (bool)param;
        Shark.CG_AddWeddingMaxNum_Ask msgTmp = new Shark.CG_AddWeddingMaxNum_Ask();
        Shark.NetworkSystem.Instance.SendMessage(msgTmp);
    }
    #endregion
}

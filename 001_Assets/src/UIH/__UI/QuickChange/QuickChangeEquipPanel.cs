/*
 * Runs a drop-down that switches the player between equipment sets or favourite sets, depending on
 * the mode passed to UpdateQuickChangeEquipView. That call stores the mode, reads the current
 * index from the suit-equipment data, rebuilds the sub-button list from the table rows of that
 * type, sets the main label and closes the list. Choosing a sub-button closes the list and then
 * either opens the unlock panel for a locked entry or sends the matching ask message to the
 * server. Handlers registered in OnEnable refresh the label and lock state when the server data
 * changes, and OnDisable and OnDestroy remove them.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class QuickChangeEquipPanel : ComponentBase
{
    GameObject m_SubBtnPrefab;
    UIButton m_MainBtn;
    UILabel m_MainLabel;
    UISprite m_Arrow;
    GameObject m_SubPanel;
    UIGrid m_Grid;
    Transform m_GridTr;
    UIButton m_CloseBtn;
    int m_BitNum;
    public EQuickChangeType m_QuickChangeType = EQuickChangeType.ChangeEquip;
    int m_CurEquipIndex;
    int m_CurSelectId;
    DropDownSubBtn m_SelectBtn;
    /// <summary>
    /// Looked up on every access, so it reflects the current player data pool rather than a cached
    /// copy.
    /// </summary>
    SuitEquipData m_SuitEquipData => GameManager.gameManager.PlayerDataPool.SuitEquipData;
    /// <summary>
    /// Attributes are bound first because Init hides the sub-panel they supply; OnEnable is also
    /// called directly so the four event handlers are registered right away.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        Init();
        Start();
        OnEnable();
    }

    void Start()
    {

    }

    void Init()
    {
        UIChecker.SetActive(m_SubPanel, false);
    }

    void InitAttr()
    {
        AttributeList attrList = GetAttrList();
        m_SubPanel = attrList.m_lstGameObj[0];
        m_SubBtnPrefab = attrList.m_lstGameObj[1];
        m_Grid = attrList.m_lstGameObj[2].GetComponent<UIGrid>();
        m_GridTr = m_Grid.transform;
        m_Arrow = attrList.m_lstSprite[0];
        m_MainLabel = attrList.m_lstLabel[0];
        m_MainBtn = attrList.m_lstUIButton[0];
        // Click handlers for the main and close buttons are added once here; later refreshes only
        // rebind the sub-buttons.
        m_MainBtn.onClick.Add(new EventDelegate(MainBtnOnClick));
        m_CloseBtn = attrList.m_lstUIButton[1];
        m_CloseBtn.onClick.Add(new EventDelegate(CloseSubPanel));
    }

    public void UpdateQuickChangeEquipView(EQuickChangeType type)
    {
        m_QuickChangeType = type;
        // The index has to be refreshed before SetMainLabel, which looks its row up by this index.
        m_CurEquipIndex = GetCurrentEquipIndex();
        InitSubPanel();
        SetMainLabel();
        CloseSubPanel();
    }

    /// <summary>
    /// Collecion mode tracks the favourite index; every other mode uses the equipment index.
    /// </summary>
    int GetCurrentEquipIndex()
    {
        if (m_QuickChangeType == EQuickChangeType.Collecion)
        {
            return m_SuitEquipData.CurrentFavIndex;
        }
        return m_SuitEquipData.CurrentEquipIndex;
    }

    void InitSubPanel()
    {
        // Keeps only rows whose Type equals the mode's integer value, in table order.
        List<FB_QuickChangeEquip> newList = new List<FB_QuickChangeEquip>();
        List<FB_QuickChangeEquip> allList = FB_QuickChangeEquipProvider.Instance.ListData;
        for (int i = 0; i < allList.Count; i++)
        {
            FB_QuickChangeEquip data = allList[i];
            if (data.Type == ((int)m_QuickChangeType))
            {
                newList.Add(data);
            }
        }
        GameObject subBtnGo;
        // Existing grid children are reused and the prefab is only instantiated for extra rows.
        // For example, 3 rows with 5 children reuse children 0 to 2 and hide 3 and 4, while 7 rows
        // with 5 children add two new objects.
        for (int i = 0; i < newList.Count; i++)
        {
            if (i < m_GridTr.childCount)
            {
                subBtnGo = m_GridTr.GetChild(i).gameObject;
            }
            else
            {
                subBtnGo = GameObject.Instantiate(m_SubBtnPrefab, m_GridTr);
            }
            UIChecker.SetActive(subBtnGo, true);
            FB_QuickChangeEquip tb = newList[i];
            DropDownSubBtn btnBase = this.CheckAndAddComp<DropDownSubBtn>(subBtnGo);
            // Every rebuild re-initialises the button with its row and rebinds the click, so a
            // reused object never keeps data from an earlier mode.
            btnBase.Init(tb);
            btnBase.SetBtnOnClick(SubBtnOnClick, subBtnGo);
        }
        for (int i = newList.Count; i < m_GridTr.childCount; i++)
        {
            UIChecker.SetActive(m_GridTr.GetChild(i).gameObject, false);
        }
        m_Grid.Reposition();
    }

    void SetMainLabel()
    {
        // ChangeEquip mode always shows a fixed dictionary string. Other modes show the name of
        // the row at the current index and leave the old text when no row matches.
        if (m_QuickChangeType == EQuickChangeType.ChangeEquip)
        {
            m_MainLabel.text = StrDictionary.GetClientDictionaryString(7261);
            return;
        }
        FB_QuickChangeEquip data = FB_QuickChangeEquipProvider.Instance.GetDataById(m_CurEquipIndex);
        if (null != data)
        {
            m_MainLabel.text = data.Name;
        }
    }

    void SetArrow(bool isShow)
    {
        // A horizontal flip marks the open list and a vertical flip the closed one.
        m_Arrow.flip = isShow ? UIBasicSprite.Flip.Horizontally : UIBasicSprite.Flip.Vertically;
    }

    void MainBtnOnClick()
    {
        // In ChangeEquip mode the main button never opens the list.
        if(m_QuickChangeType == EQuickChangeType.ChangeEquip)
        {
            return;
        }
        bool isOpen = true;
        if (m_QuickChangeType == EQuickChangeType.ChangeEquip)
        {
            isOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)BitPositionType.EQuickChangeEquip);
        }
        else
        {
            isOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)BitPositionType.EQuickChangeFavoriteEquip);
        }
        // When the function-open bit for this mode is clear, a tip is shown and the list stays
        // shut.
        if (!isOpen)
        {
            MessageTipManager.ShowTips(2003005);
            return;
        }
        // A second click while the list is open does nothing; the list closes through the close
        // button or a selection.
        if (m_SubPanel.activeSelf)
        {
            return;
        }
        SetArrow(true);
        UIChecker.SetActive(m_SubPanel, true);
    }
    
    void SubBtnOnClick(GameObject go)
    {
        DropDownSubBtn subBtn = this.CheckAndAddComp<DropDownSubBtn>(go);
        if (subBtn == null)
            return;
        // The list is closed before the choice is handled, so it is shut even when the choice is
        // ignored or needs the unlock panel.
        CloseSubPanel();
        OnSuitEquipBtnClick(subBtn);
    }

    void CloseSubPanel()
    {
        UIChecker.SetActive(m_SubPanel, false);
        SetArrow(false);
    }

    void OnSuitEquipBtnClick(DropDownSubBtn btnItem)
    {
        int tbId = btnItem.GetDataId();
        // The id is stored before the early return so the unlock tip always names the last entry
        // tapped.
        m_CurSelectId = tbId;
        // Picking the entry already in use sends nothing.
        if (tbId == m_CurEquipIndex)
        {
            return;
        }
        // Kept so UpdateUnLockBtn can refresh this button's lock sprite once the unlock event
        // arrives.
        m_SelectBtn = btnItem;
        if(btnItem.bLock)
        {
            SetUnLockEquipSuitPanel();
            return;
        }
        // The mode decides which ask message carries the chosen id to the server.
        if (m_QuickChangeType == EQuickChangeType.ChangeEquip )
        {
            CG_QuickChangeEquip_Ask msg = new CG_QuickChangeEquip_Ask();
            msg.Index = tbId;
            NetworkSystem.Instance.SendMessage(msg);
        }
        else
        {
            CG_QuickChangeFavEquip_Ask msg = new CG_QuickChangeFavEquip_Ask();
            msg.Index = tbId;
            NetworkSystem.Instance.SendMessage(msg);
        }
       
    }

    void SetUnLockEquipSuitPanel()
    {
        // The callback fires the unlock-tip event with the last tapped id without checking
        // bSuccess.
        UIManager.ShowUI((int)UIControllID.UnLockEquipQuickChangePanel, (bSuccess, objs) =>
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_ShowEquipQuickChangeItemUnlockTip, m_CurSelectId);
        });
    }

    void UpdateDropDownPanel()
    {
        // Only the index and label are refreshed; the sub-button list is not rebuilt.
        m_CurEquipIndex = GetCurrentEquipIndex();
        SetMainLabel();
    }

    void UpdateUnLockBtn()
    {
        // Shared by the unlock and favourite-update events; it redraws the label and the lock
        // state of the last button that was tapped.
        SetMainLabel();
        if (m_SelectBtn != null)
        {
            m_SelectBtn.SetLockSpState();
        } 
    }

    void UpdateItemUnlockPanel()
    {
        // Finds the first child whose Lock child is active and feeds it through SubBtnOnClick, the
        // same path as a user tap; any later locked children are left alone.
        for (int i = 0; i < m_GridTr.childCount; i++)
        {
            Transform TrCh = m_GridTr.GetChild(i).Find("Lock");
            if (TrCh != null && TrCh.gameObject.activeSelf)
            {
                SubBtnOnClick(TrCh.parent.gameObject);
                break;
            }
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateQuickChangeEquip, UpdateDropDownPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateUnlockQuickChangeEquip, UpdateUnLockBtn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateQuickChangeFavEquip, UpdateUnLockBtn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateEquipQuickChangeItemUnlock, UpdateItemUnlockPanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateQuickChangeEquip, UpdateDropDownPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateUnlockQuickChangeEquip, UpdateUnLockBtn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateQuickChangeFavEquip, UpdateUnLockBtn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateEquipQuickChangeItemUnlock, UpdateItemUnlockPanel);
    }

    public override void OnDestroy()
    {
        // Removes the event handlers even when the object is destroyed without first being
        // disabled.
        OnDisable();
    }
}

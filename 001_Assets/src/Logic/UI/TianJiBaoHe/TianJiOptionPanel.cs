/*
 * Holds the nine cells shown after a prize is confirmed. Open pops the panel and gives every cell
 * the same price and currency. It shows a cell closed when its state is 0 and opened otherwise,
 * with the confirmed prize at winIndex and the filler reward elsewhere. OpenCell events from the
 * box panel animate one cell with the same prize-or-filler choice.
 */
using Games.Item;
using Games.UI;
using Shark;
using UnityEngine;

public class TianJiOptionPanel : ComponentBase
{
    TianJiOption[] m_Options = new TianJiOption[9];

    private int m_ItemID;
    private int m_FillerId;
    private int m_ItemNumber;
    private int m_FillerNumber;
    /// <summary>
    /// Keeps the caller's array reference rather than a copy of its values.
    /// </summary>
    private int[] m_CellState;

    void InitInspector()
	{
        var _attributeList = GetAttrList();

        _attributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        for (int i = 0; i < 9; ++i)
        {
            m_Options[i] = this.CheckAndAddComp<TianJiOption>(_attributeList.m_lstGameObj[i]);
        }
    }

    // Use this for initialization
    public override void Awake()
    {
        this.InitInspector();
        this.OnEnable();
        this.Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        this.OnDisable();
    }

    void Start()
    {
    }

    public override void OnEnable()
    {

    }

    public override void OnDisable()
    {

    }

    public void Open(int itemId, int itemNumber, int fillerId, int fillerNumber, int[] cellState, int winIndex, int money, int moneyType)
    {
        UIAnimationUtil.AddPopUIAnimation(UIAnimationUtil.AnimationType.ANIMATION_POP, gameObject);
        m_ItemID = itemId;
        m_FillerId = fillerId;
        m_ItemNumber = itemNumber;
        m_FillerNumber = fillerNumber;
        m_CellState = cellState;
        for (int i = 0; i < 9; ++i)
        {
            m_Options[i].Init(i, money, moneyType);
            if (cellState[i] == 0)
            {
                m_Options[i].SetLock();
            }
            else
            {
                // For example, with winIndex 4 and cells 2 and 4 opened, cell 4 shows the prize
                // and cell 2 the filler; with winIndex -1 every opened cell shows filler.
                m_Options[i].SetUnlock((winIndex == i) ? m_ItemID : m_FillerId,
                    (winIndex == i) ? m_ItemNumber : m_FillerNumber);
            }
        }
    }

    void OnClickClose()
    {
        SetRootObjActive(false);
    }

    /// <summary>
    /// The index must be 0 to 8. The win flag picks both the prize item and the red effect.
    /// </summary>
    public void OnEvent_TianJiBaoHe_OpenCell(int index, bool win)
    {
        m_Options[index].PlayUnlockAnim(
            win ? m_ItemID : m_FillerId,
            win ? m_ItemNumber : m_FillerNumber, win);
    }
}

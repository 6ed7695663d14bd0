/*
 * Runs one of the nine lockable cells in the cell panel. Init stores the cell index and opening
 * price, SetLock restores the closed look with every tween at its start, and SetUnlock shows an
 * already opened cell's item without animation. Clicking a closed cell checks the player's
 * currency and sends a Type 5 request with the cell index. The reply reaches PlayUnlockAnim
 * through the option panel, which plays the tweens and uses two timers to reveal first the effect
 * and then the item. m_Unlock makes clicks do nothing once a cell is open or opening.
 */
using Games.Item;
using Games.UI;
using Shark;
using UnityEngine;

public class TianJiOption : ComponentBase
{
    UnityEngine.GameObject m_LockPart;
    UIItemCtrl m_Item;
    UnityEngine.GameObject m_LeftDoor;
    UnityEngine.GameObject m_RightDoor;
    UnityEngine.GameObject m_Lock;
    UnityEngine.GameObject m_LockCore;
    UnityEngine.GameObject m_EffectWhite;
    UnityEngine.GameObject m_EffectRed;
    UILabel m_MoneyLabel;
    UISprite m_MoneySprite;
    UnityEngine.GameObject m_Effect;

    private int m_Index;
    private int m_Money;
    private MONEYTYPE m_MoneyType;
    private bool m_Unlock;
    /// <summary>
    /// These hold the TimerManager ids of the two delayed reveal steps in PlayUnlockAnim.
    /// </summary>
    private int m_Timer;
    private int m_Timer2;

    void InitInspector()
	{
        var _attributeList = GetAttrList();

        m_LockPart = _attributeList.m_lstGameObj[0];
        m_Item = this.CheckAndAddComp<UIItemCtrl>(_attributeList.m_lstGameObj[1]);
        m_LeftDoor = _attributeList.m_lstGameObj[2];
        m_RightDoor = _attributeList.m_lstGameObj[3];
        m_Lock = _attributeList.m_lstGameObj[4];
        m_LockCore = _attributeList.m_lstGameObj[5];
        m_EffectWhite = _attributeList.m_lstGameObj[6];
        m_EffectRed = _attributeList.m_lstGameObj[7];
        m_MoneyLabel = _attributeList.m_lstLabel[0];
        m_MoneySprite = _attributeList.m_lstSprite[0];

        UIEventListener.Get(m_LockPart).onClick = OnClickUnlock;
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
        // Removes the reveal timers whose ids are non-negative.
        if (m_Timer >= 0)
        {
            TimerManager.Inst.RemoveTimer(m_Timer);
        }

        if (m_Timer2 >= 0)
		{
            TimerManager.Inst.RemoveTimer(m_Timer2);
        }
    }

    /// <summary>
    /// Recurses through every descendant, so children that were deactivated one by one are switched
    /// as well, not only the root.
    /// </summary>
    private void SetAllActive(Transform trans, bool show)
    {
        trans.gameObject.SetActive(show);
        for (int i = 0; i < trans.childCount; ++i)
        {
            SetAllActive(trans.GetChild(i), show);
        }
    }

    /// <summary>
    /// Sets the layer on every particle renderer in the subtree and skips objects that have none.
    /// </summary>
    private void SetParticleRenderSortingLayer(Transform trans, string layerName)
    {
        var renderer = trans.gameObject.GetComponent<ParticleSystemRenderer>();
        if (renderer != null)
        {
            renderer.sortingLayerName = layerName;
        }

        for (int i = 0; i < trans.childCount; ++i)
        {
            SetParticleRenderSortingLayer(trans.GetChild(i), layerName);
        }
    }

    /// <summary>
    /// Init always ends in the locked state; the caller then switches opened cells with SetUnlock.
    /// </summary>
    public void Init(int index, int money, int moneyType)
    {
        m_Index = index;
        m_MoneySprite.spriteName = Utils.GetMoneyIcon((MONEYTYPE)moneyType);
        m_MoneyLabel.text = money.ToString();
        m_MoneyType = (MONEYTYPE)moneyType;
        m_Money = money;
        m_Unlock = false;
        SetLock();
    }

    public void SetLock()
    {
        m_LockPart.SetActive(true);
        m_Item.gameObject.SetActive(false);
        m_EffectRed.SetActive(false);
        m_EffectWhite.SetActive(false);
        // Tweens are stopped and snapped to their from value, so a reopened panel shows the closed
        // state rather than the end of an earlier animation.
        foreach (var comp in this.gameObject.GetComponentsInChildren<TweenPosition>())
        {
            comp.enabled = false;
            comp.value = comp.from;
        }
        foreach (var comp in this.gameObject.GetComponentsInChildren<TweenAlpha>())
        {
            comp.enabled = false;
            comp.value = comp.from;
        }
        m_Unlock = false;
        m_LockPart.GetComponent<UIPanel>().sortingLayerName = "TYPE_TIP";
    }

    public void SetUnlock(int itemId, int itemNumber)
    {
        m_LockPart.SetActive(false);
        m_Item.gameObject.SetActive(true);
        m_EffectRed.SetActive(false);
        m_EffectWhite.SetActive(false);

        CItem _item = new CItem();
        _item.ItemId = itemId;
        _item.ItemCount = itemNumber;
        m_Item.ChangeItem(_item, Utils.GetBitNumOfItemShowTypeList(17003));
        m_Item.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_Item.SetItemQuality();
        m_Unlock = true;
    }

    public void OnClickUnlock(GameObject go)
    {
        if (m_Unlock)
        {
            return;
        }

        // When unbound currency is too low for an unbound price, the recharge panel opens instead
        // of sending.
        if (m_MoneyType == MONEYTYPE.YUANBAO && GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < m_Money)
        {
            UIManager.ShowUI(UIInfo.RechargePanel);
            return;
        }

        // For a bound price the gap may be paid from unbound currency after a confirm box. For
        // example, price 50 with 20 bound gives need 30, and unbound below 30 opens recharge.
        // Other currency types skip both checks.
        if (m_MoneyType == MONEYTYPE.BIND_YUANBAO && GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao() < m_Money)
        {
            int needMoney = m_Money - (int)GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao();
            if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= needMoney)
            {

                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(740125, needMoney),
                    null, delegate (object param) {
                        CG_TianJiBaoGe_Ask result = new CG_TianJiBaoGe_Ask();
                        result.Type = 5;
                        result.Param = m_Index;
                        NetworkSystem.Instance.SendMessage(result);
                    });
            }
            else
            {
                UIManager.ShowUI(UIInfo.RechargePanel);
            }
            return;
        }

        CG_TianJiBaoGe_Ask ask = new CG_TianJiBaoGe_Ask();
        ask.Type = 5;
        ask.Param = m_Index;
        NetworkSystem.Instance.SendMessage(ask);
    }

    /// <summary>
    /// The item is set up at once but hidden. After 1 s both effects move to "TYPE_TIP" and the red
    /// one shows for the prize, the white one for filler. After 1.3 s the item appears, 0.3 s after
    /// its effect.
    /// </summary>
    public void PlayUnlockAnim(int itemId, int itemNumber, bool trueItem)
    {
        foreach (var comp in this.gameObject.GetComponentsInChildren<TweenPosition>())
        {
            comp.enabled = true;
            comp.ResetToBeginning();
            comp.PlayForward();
        }
        foreach (var comp in this.gameObject.GetComponentsInChildren<TweenAlpha>())
        {
            comp.enabled = true;
            comp.ResetToBeginning();
            comp.PlayForward();
        }

        CItem _item = new CItem();
        _item.ItemId = itemId;
        _item.ItemCount = itemNumber;
        m_Item.ChangeItem(_item, Utils.GetBitNumOfItemShowTypeList(17003));
        m_Item.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_Item.SetItemQuality();

        m_Item.gameObject.SetActive(false);
        m_Timer = TimerManager.Inst.CreateTimer(1f, 0f, 1, false,
            (o) => {
                SetParticleRenderSortingLayer(m_EffectWhite.transform, "TYPE_TIP");
                SetParticleRenderSortingLayer(m_EffectRed.transform, "TYPE_TIP");
                SetAllActive(m_EffectWhite.transform, !trueItem);
                SetAllActive(m_EffectRed.transform, trueItem);
            });
        m_Timer2 = TimerManager.Inst.CreateTimer(1.3f, 0f, 1, false,
            (o) => {
                m_Item.gameObject.SetActive(true);
            });
        // Set at once, so clicks during the animation are ignored.
        m_Unlock = true;
    }
}

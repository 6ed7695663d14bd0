/*
 * Drives one cell that shows a JieYuan item. A bind call takes an id or a SMDJieYuanItemUnit,
 * looks up its FB_JieYuanBase row and refreshes the icon, level label, quality frame, the
 * "QualityEffect" child and the new badge. A Set*OnClick method then chooses how the cell reacts
 * to clicks. On a click, the handlers mark this cell as the selected one in the shared
 * PlayerDataPool and then either open a TipsManager tip or send an equip or unequip request.
 * ChangeItem must run before SetBtnOnDoubleClick, which reads the bound row. ChangeItem also turns
 * double-click mode off, so click handlers must be attached again after each rebind.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System;
using Shark;

public class JieYuanItemCtrl : ComponentBase
{

    /// <summary>
    /// Time.time of the latest click in double-click mode. It starts negative so that OnClickUpdate
    /// ignores it until the first click is recorded.
    /// </summary>
    private float ClickTime = -1.0f;
    /// <summary>
    /// The public view references here are filled from the attribute list in InitAttribute, by slot
    /// index 0 to 7.
    /// </summary>
    public UIAtlas m_Atlas;
    public UISprite m_Icon;
    public UISprite m_Quality;
    public UILabel m_LevelLabel;
    public TweenAlpha m_Better;
    public GameObject m_Select;
    public GameObject m_NewTitle;
    public GameObject m_QualityEffectPrefab;
    /// <summary>
    /// Config row for the bound item. When it is null the cell shows the empty state and every
    /// click handler returns after playing its sound.
    /// </summary>
    FB_JieYuanBase m_JieYuanData;
    /// <summary>
    /// The bound unit. ChangeItem(int) builds a placeholder with Guid -1, while ChangeItem(unit)
    /// keeps the caller's object.
    /// </summary>
    SMDJieYuanItemUnit m_JieYuanItem;
    /// <summary>
    /// Chooses in UpdateQuality between the quality frame with its effect and the special symbol
    /// shown alone.
    /// </summary>
    bool m_IsBgIcon;
    bool m_IsSelect;
    /// <summary>
    /// Set by CheckEquipEd from the player's equip list. UpdateLevel only shows a level while this
    /// is true.
    /// </summary>
    bool m_bIsEquiped;
    /// <summary>
    /// Component on the child named "QualityEffect", which InitQualityEffect finds or creates.
    /// </summary>
    QualityEffect m_QualityEffect;
    /// <summary>
    /// Passed to the TipsManager tips from BtnOnClick.
    /// </summary>
    bool m_bIsShowBtn;
    /// <summary>
    /// True only after SetBtnOnDoubleClick takes its listener branch. Both ChangeItem overloads
    /// reset it to false, which disables the click handlers and the timed fallback in
    /// OnClickUpdate.
    /// </summary>
    bool m_IsDouble = false;
    /// <summary>
    /// Set by the first listener click and cleared by ResetBtnClickParam. While it is true,
    /// OnClickUpdate waits to resolve the click.
    /// </summary>
    bool m_bClicking = false;
    /// <summary>
    /// Forwarded unchanged to each TipsManager call that takes a path flag.
    /// </summary>
    public bool bIsGetPath = false;
    /// <summary>
    /// Number of listener clicks since the last reset. A value of 2 or more means a real double
    /// click.
    /// </summary>
    int m_ClickCount = 0;
    /// <summary>
    /// Cached UIEventListener so that repeated SetBtnOnDoubleClick calls reuse one listener.
    /// </summary>
    public UIEventListener m_Listener;

	public override void Awake()
	{
		// The base Awake runs first so that GetAttrList is ready before InitAttribute reads it.
		base.Awake();

        InitAttribute();

		// Registers a per-frame update timer for this component.
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

    private void InitAttribute()
    {
        // Slots are read by position, so the list needs at least eight entries. A null slot leaves
        // the matching field as it was.
        List<GameObject> attrList = GetAttrList().m_lstGameObj;
        if (attrList[0] != null)
        {
            m_Atlas = attrList[0].GetComponent<UIAtlas>();
        }
        if (attrList[1] != null)
        {
            m_Icon = attrList[1].GetComponent<UISprite>();
        }
        if (attrList[2] != null)
        {
            m_Quality = attrList[2].GetComponent<UISprite>();
        }
        if (attrList[3] != null)
        {
            m_LevelLabel = attrList[3].GetComponent<UILabel>();
        }
        if (attrList[4] != null)
        {
            m_Better = attrList[4].GetComponent<TweenAlpha>();
        }
        if (attrList[5] != null)
        {
            m_Select = attrList[5];
        }
        if (attrList[6] != null)
        {
            m_NewTitle = attrList[6];
        }
        if (attrList[7] != null)
        {
            m_QualityEffectPrefab = attrList[7];
        }
    }
    public override void Update()
    {
        // Each frame only checks whether a pending single click has waited long enough.
        OnClickUpdate();
    }
    private void OnClickUpdate()
    {
        if (!m_IsDouble)
        {
            return;
        }
        // Waits 0.24 s after the last click for the listener's double-click event. For example,
        // with a click at 10.00 s and no second click, the first frame after 10.24 s calls
        // BtnOnDoubleClick. There the count is 1, so it falls back to BtnOnClick before the state
        // is reset.
        if (ClickTime > 0 && m_bClicking && (Time.time - ClickTime > 0.24f))
        {
            BtnOnDoubleClick(this.gameObject);
            ResetBtnClickParam();
        }
    }

    public void ChangeItem(int nItemId,bool bIsBgIcon = true,bool bIsShowBtn = true)
    {
        // Binding a new item disables double-click mode until SetBtnOnDoubleClick is called again.
        m_IsDouble = false;
        m_JieYuanData = FB_JieYuanBaseProvider.Instance.GetDataById(nItemId);
        // For an unknown id it returns here, and the cell keeps its previous display.
        if (m_JieYuanData == null)
        {
            return;
        }

        m_JieYuanItem = new SMDJieYuanItemUnit();
        m_JieYuanItem.Id = nItemId;
        // A Guid of -1 marks a config-only item with no owned instance, and it is never shown as
        // new.
        m_JieYuanItem.Guid = -1;
        m_JieYuanItem.IsNew = false;
        m_IsBgIcon = bIsBgIcon;

        m_bIsShowBtn = bIsShowBtn;
        // CheckEquipEd must run before UpdateLevel, which reads m_bIsEquiped. InitQualityEffect
        // must run before UpdateQuality so that the "QualityEffect" child exists when the effect
        // is applied.
        CheckEquipEd();
        UpdateIcon();
        UpdateLevel();
        InitQualityEffect();
        UpdateQuality();
        SetSelect(false);
        UpdateNewTitle();
        // Id-only cells always get the plain tip handler.
        SetNoneBtnOnClick();
    }
    public void ChangeItem(SMDJieYuanItemUnit vItem, bool bIsBgIcon = true, bool bIsShowBtn = true)
    {
        m_IsDouble = false;
        // A null unit clears both references, so every Update* call below draws the empty state.
        if (vItem != null)
        {
            m_JieYuanData = FB_JieYuanBaseProvider.Instance.GetDataById(vItem.Id);
            if (m_JieYuanData == null)
            {
                // An unknown id returns early, so the effect, level and badge are not refreshed.
                return;
            }

            m_JieYuanItem = vItem;
            m_IsBgIcon = bIsBgIcon;

            m_bIsShowBtn = bIsShowBtn;
        }
        else
        {
            m_JieYuanData = null;
            m_JieYuanItem = null;
        }

        // No click handler is attached here; the caller picks one with a Set*OnClick method.
        InitQualityEffect();
        CheckEquipEd();
        UpdateIcon();
        UpdateLevel();
        UpdateQuality();
        SetSelect(false);
        UpdateNewTitle();
    }
    public void SetSelect(bool bSelect)
    {
        // Only toggles the highlight object. The selection owner in PlayerDataPool is managed by
        // the click handlers.
        m_IsSelect = bSelect;
        if (m_Select != null)
        {
            m_Select.SetActive(m_IsSelect);
        }
    }
    private void UpdateIcon()
    {
        // The empty state clears the icon's atlas instead of setting a sprite.
        if (m_JieYuanData == null && m_JieYuanItem == null)
        {
            UIManager.SetAtlas(m_Icon, null);
            return;
        }
        UIManager.SetSprite(m_Icon, m_JieYuanData.Icon, m_Atlas);
    }

    public void UpdateLevel()
    {
        if (m_LevelLabel != null)
        {
            // The level only shows for equipped items, and a strengthen level of zero also shows
            // nothing. For example, level 3 for the item's Component shows "Lv.3".
            if (m_JieYuanItem == null && m_JieYuanData == null)
            {
                m_LevelLabel.text = string.Empty;
                return;
            }

            if (m_bIsEquiped)
            {
                if (GameManager.gameManager.PlayerDataPool.JieYuanData.StrengthenLevel.Count>0)
                {
                    int nLevel = GameManager.gameManager.PlayerDataPool.JieYuanData.GetJieYuanStrengthenLevel(m_JieYuanData.Component);
                    if (nLevel > 0)
                    {
                        // The StringBuilder comes from a shared pool and is returned right after
                        // ToString, so it must not be used after Recycle.
                        StringBuilder sb = MyStrBuilder.Get();
                        sb.Append("Lv.");
                        sb.Append(nLevel);
                        string levelStr = sb.ToString();
                        MyStrBuilder.Recycle(sb);
                        m_LevelLabel.text = levelStr;
                    }
                    else
                    {
                        m_LevelLabel.text = string.Empty;
                    }
                }
                else
                {
                    m_LevelLabel.text = string.Empty;
                }       
            }
            else
            {
                m_LevelLabel.text = string.Empty; 
            }
        }
    }
    /// <summary>
    /// Overwrites whatever UpdateLevel wrote, until the next UpdateLevel or ChangeItem call.
    /// </summary>
    public void SetLevelLabel(string vStr)
    {
        if (m_LevelLabel != null)
        {
            m_LevelLabel.text = vStr;
        }
    }
    void CheckEquipEd()
    {
        if (m_JieYuanItem == null)
        {
            m_bIsEquiped = false;
            return;
        }

        // Equipped means the player's equip list holds an entry with this unit's Guid.
        m_bIsEquiped = GameManager.gameManager.PlayerDataPool.JieYuanData.GetJieYuanItemInEquipByGuid(m_JieYuanItem.Guid) != null ? true : false;
    }
    private void UpdateQuality()
    {
        if (m_JieYuanItem == null && m_JieYuanData == null)
        {
            // The empty state resets to the default border sprite and removes both the effect and
            // the symbol.
            m_Quality.spriteName = "common_border_0";
            ClearQualityEffect();
            if (m_QualityEffect != null) m_QualityEffect.ClearJieYuanSymbol();
            return;
        }
        // With a background, the frame and effect are drawn by SetQualityEffect. Without one, the
        // frame is hidden and only the special symbol is placed at icon depth + 4, above the icon.
        if (m_IsBgIcon)
        {
            m_Quality.enabled = true;
            UIManager.SetItemQualityIcon(m_Quality, m_JieYuanData.Quality);
            SetQualityEffect();
        }
        else
        {
            m_Quality.enabled = false;
            ClearQualityEffect();
            if (m_QualityEffect != null) m_QualityEffect.ClearJieYuanSymbol();
            Transform trans = this.transform.Find("QualityEffect");
            if (trans != null)
            {
                QualityEffect qualityEffect = this.CheckAndAddComp<QualityEffect>(trans.gameObject);
                if (qualityEffect != null)
                {
                    if (m_JieYuanData != null)
                    {
                        qualityEffect.SetJieYuanSymbol(m_JieYuanData.SpecialSymbol, m_Icon.depth + 4);
                    }
                }
            }
        }
    }
    public void InitQualityEffect()
    {
        // Without a prefab, m_QualityEffect stays as it was.
        if (m_QualityEffectPrefab != null)
        {
            Transform trans = this.transform.Find("QualityEffect");

            // A new child is renamed "QualityEffect" so that the transform.Find calls in the other
            // methods locate it. Both branches start from a cleared effect and symbol.
            if (trans == null)
            {
                m_QualityEffect = this.CheckAndAddComp<QualityEffect>(NGUITools.AddChild(this.gameObject, m_QualityEffectPrefab));
                m_QualityEffect.gameObject.name = "QualityEffect";
                m_QualityEffect.ClearEffect();
                m_QualityEffect.ClearJieYuanSymbol();
            }
            else
            {
                m_QualityEffect = this.CheckAndAddComp<QualityEffect>(trans.gameObject);
                m_QualityEffect.ClearEffect();
                m_QualityEffect.ClearJieYuanSymbol();
            }
        }
    }
    public void ClearQualityEffect()
    {
        // Clears the particle effect on the found child and the symbol on the cached
        // m_QualityEffect.
        Transform trans = this.transform.Find("QualityEffect");
        if (trans != null)
        {
            QualityEffect qualityEffect = this.CheckAndAddComp<QualityEffect>(trans.gameObject);
            if (qualityEffect != null)
            {
                qualityEffect.ClearEffect();
                m_QualityEffect.ClearJieYuanSymbol();
            }
        }
    }
    /// <summary>
    /// Scale passed to the quality effect. SetQualityEffect recomputes it from the icon width, so a
    /// value from SetQualityScale lasts only until the next SetQualityEffect call.
    /// </summary>
    float m_QuialityScale = 1f;
    public void SetQualityScale(float nScale)
    {
        m_QuialityScale = nScale;
    }
    public void SetQualityEffect()
    {
        Transform trans = this.transform.Find("QualityEffect");
        if (trans != null)
        {
            QualityEffect qualityEffect = this.CheckAndAddComp<QualityEffect>(trans.gameObject);
            if (qualityEffect != null)
            {
                if (m_JieYuanData != null)
                {
                    // Icons at least 76 wide use scale 1, while narrower ones use 0.87. For
                    // example, a 64-wide icon gets 0.87.
                    if (m_Icon.width >= 76)
                    {
                        m_QuialityScale = 1f;
                    }
                    else
                    {
                        m_QuialityScale = 0.87f;
                    }
                    UIManager.SetItemQualityIcon(m_Quality, m_JieYuanData.Quality);
                    // The effect goes at icon depth + 3 and the symbol at depth + 4, so both draw
                    // above the icon.
                    qualityEffect.SetQualityEffect(m_JieYuanData.Quality, 0, m_Icon.depth + 3,m_QuialityScale);
                    qualityEffect.SetJieYuanSymbol(m_JieYuanData.SpecialSymbol, m_Icon.depth + 4);
                }
            }
        }
    }
    public void UpdateNewTitle()
    {
        if (m_NewTitle != null)
        {
            if (m_JieYuanItem != null)
            {
                // Badge visibility follows the unit's IsNew flag.
                m_NewTitle.SetActive(m_JieYuanItem.IsNew);
                if (m_NewTitle.transform.childCount > 0 && m_NewTitle.transform.GetChild(0) != null)
                {
                    // The first child is forced to a fixed sprite at its native size and given a
                    // looping 3 s TweenScale from 1 to 0.8. That tween ignores time scale and
                    // follows the curve below.
                    UISprite spr = m_NewTitle.transform.GetChild(0).GetComponent<UISprite>();
                    spr.spriteName = "JieYuanSymbol_03";
                    spr.type = UIBasicSprite.Type.Simple;
                    spr.MakePixelPerfect();
                    TweenScale tp = spr.GetComponent<TweenScale>();
                    // The tween is reused if present, so repeated calls do not stack TweenScale
                    // components.
                    if (tp == null)
                    {
                        tp = spr.gameObject.AddComponent<TweenScale>();
                    }
                    if (tp)
                    {
                        tp.from = Vector3.one;
                        tp.to = Vector3.one * 0.8f;
                        tp.updateTable = false;
                        tp.duration = 3.0f;
                        tp.style = UITweener.Style.Loop;
                        tp.delay = 0f;
                        tp.ignoreTimeScale = true;
                        tp.animationCurve = new AnimationCurve(new Keyframe(0.0000f, 0.0000f, 0.0000f, 0.0000f), new Keyframe(0.0575f, 1.0000f, 1.000017f, 1.000017f), new Keyframe(0.1150f, 0.0000f, 0.3916025f, 0.3916025f), new Keyframe(0.1725f, 1.0000f, 0.7933006f, 0.7933006f), new Keyframe(0.2300f, 0.0000f, -0.0974769f, float.PositiveInfinity), new Keyframe(1.047363f, 0.0375061f, 1.0000f, 1.0000f));
                    }
                }
            }
            else
            {
                // With no bound unit the badge is always hidden.
                m_NewTitle.SetActive(false);
            }
        }
    }
    public void ShowNewTitle( bool bIsShow = true)
    {
        if (m_NewTitle != null)
        {
            // Overrides the badge directly; the next UpdateNewTitle restores it from IsNew.
            m_NewTitle.SetActive(bIsShow);
        }
    }

    public int GetJieYuanBaseId()
    {
        // Reads the bound row, so an item must be bound first.
        return m_JieYuanData.ID;
    }
    public SMDJieYuanItemUnit GetJieYuanItem()
    {
        return m_JieYuanItem;
    }
    #region onclick event
    /// <summary>
    /// add none button onclick
    /// </summary>
    public void SetNoneBtnOnClick()
    {
        // Removes every existing onClick delegate before adding the plain tip handler. A cell
        // without a UIButton is left untouched.
        UIButton btn = this.transform.GetComponent<UIButton>();
        if (btn == null)
        {
            return;
        }
        else
        {
            btn.onClick.Clear();
            btn.onClick.Add(new EventDelegate(NoneBtnOnClick));
        }
    }
    /// <summary>
    /// clear button click method
    /// </summary>
    public void ClearBtnOnClick()
    {
        // Besides removing the delegates, it disables the BoxCollider so that the cell stops
        // receiving clicks at all.
        UIButton btn = this.transform.GetComponent<UIButton>();
        if (btn == null)
        {
            return;
        }
        else
        {
            btn.onClick.Clear();
            BoxCollider collider = this.transform.GetComponent<BoxCollider>();
            if (collider != null)
            {
                collider.enabled = false;
            }
        }
    }
    /// <summary>
    /// btn onclick for none
    /// </summary>
    public void NoneBtnOnClick()
    {
        // The sound plays even when the cell is empty.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if(m_JieYuanData==null)
        {
            return;
        }

        // Only one cell is the selection owner: the previous one's highlight is turned off before
        // this cell replaces it. This handler does not turn its own highlight on.
        if (GameManager.gameManager.PlayerDataPool.JieYuanItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.JieYuanItemCtrl.SetSelect(false);
        }
        GameManager.gameManager.PlayerDataPool.JieYuanItemCtrl = this;

        GameManager.gameManager.PlayerDataPool.TipJieYuanItem = m_JieYuanItem;
        bool bDir = true;
        // The cell position is converted into the first UIRoot's local space. Cells right of
        // centre get a leftward tip anchored at their left edge. For example, x = 120 with a frame
        // 80 wide gives x = 80 and bDir false, and y moves up by half the frame height.
        Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
        if (vPos.x > 0)
        {
            vPos.x -= m_Quality.width / 2f;
            bDir = false;
        }
        else
        {
            vPos.x += m_Quality.width / 2f;
        }
        vPos.y += m_Quality.height / 2f;
        //show comom tip
        Singleton<TipsManager>.Instance.ShowCommonJieYuanTips(vPos, bDir, m_JieYuanItem, false,bIsGetPath);
    }
    /// <summary>
    /// add auction button onclick
    /// </summary>
    public void SetAuctionItemBtnOnClick()
    {
        // Replaces all onClick delegates with the auction handler.
        UIButton btn = this.transform.GetComponent<UIButton>();
        if (btn == null)
        {
            return;
        }
        else
        {
            btn.onClick.Clear();
            btn.onClick.Add(new EventDelegate(AuctionBtnOnClick));
        }
    }
    /// <summary>
    /// btn onclick for auction
    /// </summary>
    public void AuctionBtnOnClick()
    {
        // Unlike the other handlers, this registers this cell as the owner without turning off the
        // previous cell's highlight.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_JieYuanData==null)
        {
            return;
        }
        //show auction tip
        GameManager.gameManager.PlayerDataPool.JieYuanItemCtrl = this;
        GameManager.gameManager.AuctionManager.ToPopAuctionItemTip(m_JieYuanItem, EAuctionItemType.JIEYUAN);
    }
    /// <summary>
    /// btn onclick for auction
    /// </summary>
    public void BtnOnClickByAuction()
    {
        // Same selection handling as BtnOnClick. If another equipped unit fills this item's
        // Component, a compare tip opens; otherwise a common tip opens, in both cases with its
        // button shown.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        if (m_JieYuanData == null)
        {
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.JieYuanItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.JieYuanItemCtrl.SetSelect(false);
        }
        GameManager.gameManager.PlayerDataPool.JieYuanItemCtrl = this;

        GameManager.gameManager.PlayerDataPool.TipJieYuanItem = m_JieYuanItem;
        SMDJieYuanItemUnit vSameEquip = null;
        if (IsEquipSame(out vSameEquip))
        {
            if (vSameEquip != null)
            {
                Singleton<TipsManager>.Instance.ShowJieYuanCompose(m_JieYuanItem, vSameEquip, true, bIsGetPath);
            }
        }
        else
        {
            bool bDir = true;
            Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
            if (vPos.x > 0)
            {
                vPos.x -= m_Quality.width / 2f;
                bDir = false;
            }
            else
            {
                vPos.x += m_Quality.width / 2f;
            }
            vPos.y += m_Quality.height / 2f;
            Singleton<TipsManager>.Instance.ShowCommonJieYuanTips(vPos, bDir, m_JieYuanItem, true, bIsGetPath);
        }
    }
    /// <summary>
    /// add button onclick
    /// </summary>
    public void SetBtnOnClick()
    {
        // The cell's GameObject is passed as the delegate parameter to BtnOnClick.
        UIButton btn = this.transform.GetComponent<UIButton>();
        if (btn == null)
        {
            return;
        }
        else
        {
            btn.onClick.Clear();
            btn.onClick.Add(new EventDelegate(BtnOnClick,this.gameObject));
        }
    }
    /// <summary>
    /// btn onclick event
    /// </summary>
    public void BtnOnClick(GameObject go)
    {
        // Selection and the TipJieYuanItem hand-off happen before the tip opens, so tip actions
        // can find this cell and unit.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        if (m_JieYuanData==null)
        {
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.JieYuanItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.JieYuanItemCtrl.SetSelect(false);
        }
        GameManager.gameManager.PlayerDataPool.JieYuanItemCtrl = this;

        GameManager.gameManager.PlayerDataPool.TipJieYuanItem = m_JieYuanItem;

        // Component 0 items get the JingHua tip. Other items open a compare tip when a different
        // equipped unit fills the same Component, and otherwise the common tip.
        if (m_JieYuanData.Component == 0)
        {
            bool bDir = true;
            Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
            if (vPos.x > 0)
            {
                vPos.x -= m_Quality.width / 2f;
                bDir = false;
            }
            else
            {
                vPos.x += m_Quality.width / 2f;
            }
            vPos.y += m_Quality.height / 2f;
            Singleton<TipsManager>.Instance.ShowJieYuanJingHuaTips(vPos, bDir, m_JieYuanItem);
        }
        else
        {
            SMDJieYuanItemUnit vSameEquip = null;
            if (IsEquipSame(out vSameEquip))
            {
                if (vSameEquip != null)
                {
                    Singleton<TipsManager>.Instance.ShowJieYuanCompose(m_JieYuanItem,vSameEquip,m_bIsShowBtn, bIsGetPath);
                }
            }
            else
            {
                bool bDir = true;
                Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
                if (vPos.x > 0)
                {
                    vPos.x -= m_Quality.width / 2f;
                    bDir = false;
                }
                else
                {
                    vPos.x += m_Quality.width / 2f;
                }
                vPos.y += m_Quality.height / 2f;
                //show comom tip
                Singleton<TipsManager>.Instance.ShowCommonJieYuanTips(vPos, bDir, m_JieYuanItem, m_bIsShowBtn, bIsGetPath);
            }
        }
    }


    /// <summary>
    /// add button onclick
    /// </summary>
    public void SetBtnOnDoubleClick()
    {
        // Reads m_JieYuanData.Component, so an item must be bound first. Component 0 items keep a
        // single-click UIButton handler; the others switch to the listener pair and enable the
        // timed double-click mode.
        UIButton btn = this.transform.GetComponent<UIButton>();
        if (btn == null)
        {
            return;
        }
        // The UIButton delegates are cleared so that they do not also fire alongside the listener.
        btn.onClick.Clear();

        if (m_JieYuanData.Component == 0)
        {
            btn.onClick.Add(new EventDelegate(BtnOnClick, this.gameObject));
        }
        else
        {
            if (m_Listener == null)
            {
                m_Listener = UIEventListener.Get(this.gameObject);
            }

            if (m_Listener == null)
            {
                return;
            }
            m_Listener.onClick = OnBtnOneClickFunc;
            m_Listener.onDoubleClick = BtnOnDoubleClickFunc;
            m_IsDouble = true;
        }
    }
    /// <summary>
    /// btn onclick event
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnOneClickFunc(GameObject go)
    {
        // Only records the click. The action is chosen later by BtnOnDoubleClickFunc or by the
        // timeout in OnClickUpdate.
        if (!m_IsDouble)
        {
            return;
        }
        ClickTime = Time.time;
        m_ClickCount++;
        m_bClicking = true;
        
    }
    public void BtnOnDoubleClickFunc(GameObject go)
    {
        if (!m_IsDouble)
        {
            return;
        }
        // A double-click event with fewer than two recorded clicks is handled as a single click.
        if (m_ClickCount<2)
        {
            ResetBtnClickParam();
            BtnOnClick(go);
        }
        else
        {
            BtnOnDoubleClick(go);
            ResetBtnClickParam();
        }
    }
    private void ResetBtnClickParam()
    {
        m_ClickCount = 0;
        m_bClicking = false;
    }
    private void BtnOnDoubleClick(GameObject go)
    {
        // Fewer than two clicks falls back to the single-click tip, which covers the timeout path
        // from OnClickUpdate.
        if(m_ClickCount<2)
        {
            BtnOnClick(this.gameObject);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        if (m_JieYuanItem!=null)
        {
            // Toggles by Guid: a unit already in the equip list gets an unequip request, and any
            // other unit gets an equip request. The local state changes only when the server
            // replies.
            if (GameManager.gameManager.PlayerDataPool.JieYuanData.GetJieYuanItemInEquipByGuid(m_JieYuanItem.Guid) != null)
            {
                CG_UnEquipJieYuan_Ask vUnEquip = new CG_UnEquipJieYuan_Ask();
                vUnEquip.Guid = m_JieYuanItem.Guid;
                NetworkSystem.Instance.SendMessage(vUnEquip);
            }
            else
            {
                CG_EquipJieYuan_Ask vEquip = new CG_EquipJieYuan_Ask();
                vEquip.Guid = m_JieYuanItem.Guid;
                NetworkSystem.Instance.SendMessage(vEquip);
            }
        }     
    }


    /// <summary>
    /// equip same
    /// </summary>
    /// <param name="vSameEquip"></param>
    /// <returns></returns>
    private bool IsEquipSame(out SMDJieYuanItemUnit vSameEquip)
    {
        // Returns the first equipped unit whose config Component matches this item's but whose
        // Guid differs, so the item itself never matches. For example, with Component 2 equipped
        // under Guid 7, clicking another Component 2 unit returns Guid 7 and true. It returns
        // false when the list is empty or any lookup is null.
        bool vResult = false;
        vSameEquip = null;
        //search already equip list
        List<SMDJieYuanItemUnit> vEquiped = GameManager.gameManager.PlayerDataPool.JieYuanData.EquipList;
        for (int i = 0; i < vEquiped.Count; i++)
        {
            SMDJieYuanItemUnit unit = vEquiped[i];
            FB_JieYuanBase vBase = FB_JieYuanBaseProvider.Instance.GetDataById(unit.Id);
            if (vBase != null && m_JieYuanData != null && m_JieYuanItem != null)
            {
                if (vBase.Component == m_JieYuanData.Component && m_JieYuanItem.Guid != unit.Guid)
                {
                    vSameEquip = unit;
                    vResult = true;
                    break;
                }
            }
        }
        return vResult;
    }
    #endregion

    #region special effect
    /// <summary>
    /// show better effect
    /// </summary>
    /// <param name="bShow"></param>
    public void ShowBetterEffect(bool bShow)
    {
        // Showing it clears the particle effect on the "QualityEffect" child, then starts the
        // alpha tween forward and resets it to its first frame.
        if (m_Better != null)
        {
            m_Better.gameObject.SetActive(bShow);
            if (bShow)
            {
                Transform trans = this.transform.Find("QualityEffect");
                if (trans != null)
                {
                    QualityEffect qualityEffect = this.CheckAndAddComp<QualityEffect>(trans.gameObject);
                    if (qualityEffect != null)
                    {
                        qualityEffect.ClearEffect();
                    }
                }
                m_Better.PlayForward();
                m_Better.ResetToBeginning();
            }
        }
    }
    /// <summary>
    /// set quality effect small 
    /// </summary>
    public void SetSmallQualityEffect()
    {

    }
    #endregion
}

/*
 * Controls one slot in the war-pet tactical array, switching it between three exclusive looks:
 * locked, unlocked but empty with an add button, and occupied by a pet. SetUnit stores the pet
 * guid and slot index for later use and fills the quality, icon and quality-effect children from
 * the pet's table row. Removing a pet takes two steps: one button reveals the off button and
 * another hides it, and pressing the off button sends a go-down request for the stored slot.
 */
using System;
using Engine;
using UnityEngine;
using Games.AztecDance;
using Shark;
using Games.FakeObject;
using StatesMachine;
using Games.GlobalDefine;
using Games.HighlinessCollection;
using Cutscene;
using Utils = global::Utils;
using Excel2Json;
using Games;

public class TacticalItem : ComponentBase
{
    private WarPetData WarPetData => GameManager.gameManager.PlayerDataPool.WarPetData;

    private Int64 WarPetGuid;
    private Int32 Index;

    private GameObject m_ShangZhenUnit;
    private GameObject m_RedPoint;
    private UILabel m_UnLockLabel;
    public UIButton m_LockItem;
    public UIButton m_AddBtn;
    public UIButton m_OffBtn;


    public override void Awake()
    {
        var tempAttr = GetAttrList();

        // Children come from the attribute list by position; button slots 2 and 4 only show or
        // hide the off button.
        m_ShangZhenUnit = tempAttr.m_lstGameObj[0];
        m_RedPoint = tempAttr.m_lstGameObj[1];
        m_UnLockLabel = tempAttr.m_lstLabel[0];

        m_LockItem = tempAttr.m_lstUIButton[0];
        m_AddBtn = tempAttr.m_lstUIButton[1];
        tempAttr.m_lstUIButton[2].onClick.Add(new EventDelegate(ShowOffBtnClick));
        m_OffBtn = tempAttr.m_lstUIButton[3];
        m_OffBtn.onClick.Add(new EventDelegate(OffBtnClick));
        tempAttr.m_lstUIButton[4].onClick.Add(new EventDelegate(CloseOffBtnClick));

    }

    public void SetUnLockLabel(String str)
    {
        UIManager.SetLabel(m_UnLockLabel, str);
    }

    public void SetRedPoint(Boolean b)
    {
        m_RedPoint.SetActive(b);
    }

    /// <summary>
    /// The red point is refreshed only when asked; otherwise it keeps its previous state.
    /// </summary>
    public void SetLockState(Boolean redPoint = false)
    {
        m_LockItem.gameObject.SetActive(true);
        m_AddBtn.gameObject.SetActive(false);
        m_ShangZhenUnit.SetActive(false);
        if (redPoint)
        {
            SetRedPoint(WarPetData.CanShowTacticalItemUnLockRedPoint());
        }
    }

    public void SetUnLockState()
    {
        m_LockItem.gameObject.SetActive(false);
        m_AddBtn.gameObject.SetActive(true);
        m_ShangZhenUnit.SetActive(false);
        SetRedPoint(WarPetData.CanShowTacticalItemRedPoint());
    }

    public void SetUnitState(Boolean isUpdate = false)
    {
        // The placement effect plays only when the unit view goes from hidden to shown, so
        // refreshing an already occupied slot does not replay it.
        if (isUpdate && !m_ShangZhenUnit.activeSelf)
        {
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_zs_02", m_ShangZhenUnit, bBind: false, effectOffsetName: "djshiyong");
        }
        m_LockItem.gameObject.SetActive(false);
        m_AddBtn.gameObject.SetActive(false);
        m_ShangZhenUnit.SetActive(true);
    }

    public void SetUnit(FB_WarPetBase vData, Int64 guid, Int32 index)
    {
        // Guid and index are stored before the null check, so even a null row updates what
        // OffBtnClick sends.
        WarPetGuid = guid;
        Index = index;
        if (vData == null)
        {
            return;
        }
        var tran = m_ShangZhenUnit.transform;
        var sprite = tran.Find("QualityIcon");
        if (sprite != null)
        {
            sprite.gameObject.SetActive(true);
            UIManager.SetSprite(sprite.GetComponent<UISprite>(), global::Utils.GetItemQualityContent(vData.Quality));
        }

        sprite = tran.Find("Icon");
        if (sprite != null)
        {
            sprite.gameObject.SetActive(true);
            UIManager.SetSprite(sprite.GetComponent<UISprite>(), vData.ItemIcon);
        }

        sprite = tran.Find("QualityEffect/Common");
        if (sprite != null)
        {
            sprite.gameObject.SetActive(true);
            for (var i = 0; i < sprite.childCount; i++)
            {
                // Quality-effect children start at quality 4: quality 5 lights child 1, and a
                // quality below 4 lights none.
                sprite.GetChild(i).gameObject.SetActive((vData.Quality - 4 == i));
            }
        }

    }


    #region OffClick

    private void ShowOffBtnClick()
    {
        m_OffBtn.gameObject.SetActive(true);
    }

    private void CloseOffBtnClick()
    {
        m_OffBtn.gameObject.SetActive(false);
    }

    private void OffBtnClick()
    {
        // Hides the off button first, then asks the server to take down the pet with the guid and
        // index stored by SetUnit.
        m_OffBtn.gameObject.SetActive(false);
        var netData = new CG_WarPetArrayGoDown_Ask();
        netData.Index = Index;
        netData.WarPetGuid = WarPetGuid;
        netData.Type = 2;
        NetworkSystem.Instance.SendMessage(netData);
    }

    #endregion

}

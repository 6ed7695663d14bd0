/*
 * Tips-panel button component: it caches its widgets in Awake, stores whichever kind of selected
 * item the tip is showing, and checks actions against the player's function-open bit flags.
 * Setting SelectItem also loads the button configuration row that both parameterless checks read,
 * so it must be set before they run. The checks come in two kinds: CheckFunctionOpen shows the
 * function's locked tip when the flag is off, while CheckUseLogic only returns the flag.
 * ClosePopUI closes the tips and clears selection highlights.
 */
using Games.Item;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public partial class TipsBtnItem : ComponentBase
{
    private GameObject m_RedPointObj;
    private UILabel m_Lab;
    private UIButton m_Btn;
    private UISprite m_Sprite;
    private AttributeList attriList;
    private FB_ItemButtonLogic m_CommonData;


    /// <summary>
    /// Reads through the shared pool on each access, so it always reflects the current player data
    /// rather than a cached copy.
    /// </summary>
    private ZhanJiaData ZhanJiaData
    {
        get { return GameManager.gameManager.PlayerDataPool.ZhanJiaData; }
    }


    public Games.Item.CItem SelectItem
    {
        set
        {
            m_SelectItem = value;
            // This is the only assignment of m_CommonData, so the parameterless checks depend on
            // SelectItem having been set.
            m_CommonData = FB_ItemButtonLogicProvider.Instance.GetDataById(value.GetCommonItemTab.ItemButtonID);
        }
    }
    private Games.Item.CItem m_SelectItem;

    public SMDShenShouItem SelectShenShouItem
    {
        set
        {
            m_SelectShenShouItem = value;
        }
    }
    private SMDShenShouItem m_SelectShenShouItem;

    public SMDWarPetEquipData SelectWarPetEquipItem
    {
        set
        {
            m_SelectWarPetEquipItem = value;
        }
    }
    private SMDWarPetEquipData m_SelectWarPetEquipItem;


    public SMDShenWangEquip SelectZhanJiaItem
    {
        set
        {
            m_SelectZhanJiaItem = value;
        }
    }
    private SMDShenWangEquip m_SelectZhanJiaItem;


    public int ShenShouUnitId
    {
        set
        {
            m_nShenShouUnitId = value;
        }
    }
    private int m_nShenShouUnitId;


    public int WarPetEquipUnitId
    {
        set
        {
            m_nWarPetEquipUnitId = value;
        }
    }
    private int m_nWarPetEquipUnitId;

    private SMDBenYuanItemUnit m_SelectBenYuanItem;

    public SMDBenYuanItemUnit SelectBenYuanItem
    {
        set
        {
            m_SelectBenYuanItem = value;
        }
    }

    public SMDJieYuanItemUnit m_SelectJieYuanItem;

    private SMDTeZhiItem m_SelectTeZhiItem;

    public SMDTeZhiItem SelectTeZhiItem
    {
        set
        {
            m_SelectTeZhiItem = value;
        }
    }


    public override void Awake()
    {
        // Takes the first entry of each list, so the attribute list must hold at least one
        // GameObject, label, button and sprite, or indexing throws.
        attriList = GetAttrList();
        m_RedPointObj = attriList.m_lstGameObj[0];
        m_Lab = attriList.m_lstLabel[0];
        m_Btn = attriList.m_lstUIButton[0];
        m_Sprite = attriList.m_lstSprite[0];
    }

    private bool CheckFunctionOpen()
    {
        // An id of -1 means no gate. Any other id is looked up in the FunctionOpen bit set, and
        // when it is off, the locked tip is shown if a config row exists.
        if (m_CommonData.FuntionOpenID != -1)
        {
            bool bOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, m_CommonData.FuntionOpenID);
            if (!bOpen)
            {
                FB_FunctionBase funcData = FB_FunctionBaseProvider.Instance.GetDataById(m_CommonData.FuntionOpenID);
                if (funcData != null)
                {
                    MessageTipManager.ShowTips(funcData.LockedTipsID);
                }
            }
            return bOpen;
        }
        return true;
    }


    /// <summary>
    /// Works like the overload above but takes the id from the caller and has no -1 shortcut.
    /// </summary>
    private bool CheckFunctionOpen(int nFuncId)
    {
        bool bOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, nFuncId);
        if (!bOpen)
        {
            FB_FunctionBase funcData = FB_FunctionBaseProvider.Instance.GetDataById(nFuncId);
            if (funcData != null)
            {
                MessageTipManager.ShowTips(funcData.LockedTipsID);
            }
        }
        return bOpen;
    }

    private bool IsEquiped(long lGuid)
    {
        // Linear scan by GUID over the equipped items. An empty pack gives false.
        List<CItem> lstEquip = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        for (int i = 0; i < lstEquip.Count; ++i)
        {
            if (lstEquip[i].ItemGuid == lGuid)
            {
                return true;
            }
        }
        return false;
    }

    public void ClosePopUI()
    {
        // Closes every tip first, then clears the highlight on each item control that is set; null
        // controls are skipped.
        UIManager.CloseAllTipUI();
        if (null != GameManager.gameManager.PlayerDataPool.ItemCtrl)
        {
            GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
        }
        if (null != GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl)
        {
            GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl.SetSelect(false);
        }
        if (null != GameManager.gameManager.PlayerDataPool.ZhanJiaEquipItemCtrl)
        {
            GameManager.gameManager.PlayerDataPool.ZhanJiaEquipItemCtrl.SetSelect(false);
        }
    }

    /// <summary>
    /// Silent form: it returns the flag but shows no locked tip.
    /// </summary>
    private bool CheckUseLogic(EFunctionOpenID eFuncId)
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)eFuncId))
        {
            return false;
        }
        return true;
    }

    private bool CheckUseLogic()
    {
        // Stays -1 when no button row is loaded. Because the test below needs an id above 0, both
        // -1 and 0 count as open here.
        int nFuncId = -1;
        if (m_CommonData != null)
        {
            nFuncId = m_CommonData.FuntionOpenID;
        }
        if (nFuncId > 0 && !BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, nFuncId))
        {
            return false;
        }
        return true;
    }
}

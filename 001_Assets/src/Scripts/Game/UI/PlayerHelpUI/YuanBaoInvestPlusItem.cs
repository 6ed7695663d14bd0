/*
 * Shows one reward row of an investment list: two optional tip labels, an amount with its
 * money-type icon, a fixed item icon, and one of three button states. InitItem stores the config
 * row and its Index, then calls UpdateIsLingQuBtn, which picks the visible button from two mission
 * data values and the player's level. Index packs two numbers: Index / 100 is the invest type and
 * Index % 100 is a bit position.
 */
using GameSystem;

using Games.Item;
using Modules.Task;
using System.Collections.Generic;
using System;
using UnityEngine;
using Shark;

public class YuanBaoInvestPlusItem : ComponentBase
{
    public FB_SYHYuanBaoInvest ShopData { get; set; }
    public UILabel m_Tips1;
    public UILabel m_Tips2;
    public UILabel m_MoneyNum;
    public UISprite m_MoneyIcon = null;
    public const int MDId = 1092;
    public const int MDId2 = 1093;
    public GameObject m_LingQuBtn = null;
    public GameObject m_NoLingQuBtn = null;
    public GameObject m_YiLingQuBtn = null;
    public GameObject m_LingQuEff = null;
    public UISprite m_Item = null;
    private const int BindYuanBaoItemId = 150000009;

    /// <summary>
    /// Stays -1 until InitItem runs. UpdateIsLingQuBtn and the click handler both read it, so
    /// InitItem must be called first.
    /// </summary>
    public int Index = -1;

    /// <summary>
    /// Children are taken by position, so the prefab's attribute list must keep this exact order:
    /// labels 0-2, buttons 3-5, effect 6, sprites 7-8.
    /// </summary>
    public override void Awake()
    {
        AttributeList al = GetAttrList();
        List<GameObject> objs = al.m_lstGameObj;

        m_Tips1 = objs[0].GetComponent<UILabel>();
        m_Tips2 = objs[1].GetComponent<UILabel>();
        m_MoneyNum = objs[2].GetComponent<UILabel>();

        m_LingQuBtn = objs[3];
        m_NoLingQuBtn = objs[4];
        m_YiLingQuBtn = objs[5];
        m_LingQuEff = objs[6];
        m_Item = objs[7].GetComponent<UISprite>();
        m_MoneyIcon = objs[8].GetComponent<UISprite>();

        UIEventListener.Get(m_LingQuBtn).onClick = LingQuBtnOnClick;

        OnEnable();
    }

    public void echangeBtn(GameObject vObj)
    {

    }

    public void InitItem(FB_SYHYuanBaoInvest vShopInfo, int index)
    {
        this.Index = index;
        ShopData = vShopInfo;
        // -1 means no text, so the label is hidden instead of filled.
        if(vShopInfo.StrDic==-1)
        {
            m_Tips1.gameObject.SetActive(false);
        }
        else
        {
            m_Tips1.text = StrDictionary.GetClientDictionaryString(vShopInfo.StrDic);
        }
        if (vShopInfo.Dic == -1)
        {
            m_Tips2.gameObject.SetActive(false);
        }
        else
        {
            m_Tips2.text = StrDictionary.GetClientDictionaryString(vShopInfo.Dic);
        }

        m_MoneyNum.text = vShopInfo.MoneyNum.ToString();
        UIManager.SetSprite(m_MoneyIcon, Utils.GetMoneyIcon((MONEYTYPE)vShopInfo.MoneyType));

        UpdateIsLingQuBtn();

        // The icon is always that of BindYuanBaoItemId, and it is set only when that item's table
        // row exists.
        CItem cItem = new CItem();
        cItem.ItemId = BindYuanBaoItemId;
        if(cItem.GetCommonItemTab!=null)
        {
            UIManager.SetSprite(m_Item, cItem.GetIcon());
        }
    }

    public void UpdateIsLingQuBtn()
    {
        int Id = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)MDId);

        // The effect is created only while the holder has no children, so repeated refreshes don't
        // stack copies.
        if(m_LingQuEff.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("UIEffect/BG_UI_lingqu_huodong_pop_01", m_LingQuEff, effectName: "BG_FirstEffect");
        }

        // A row whose type differs from the value stored under MDId only shows m_NoLingQuBtn. For
        // example, Index 305 needs the stored value 3.
        if (Id != Index/100)
        {
            m_NoLingQuBtn.SetActive(true);
            m_LingQuBtn.SetActive(false);
            m_YiLingQuBtn.SetActive(false);

            return;
        }
        int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;

        int Index2 = Index % 100;
        if (level< ShopData.LevelLimit)
        {
            m_NoLingQuBtn.SetActive(true);
            m_LingQuBtn.SetActive(false);
            m_YiLingQuBtn.SetActive(false);
        }
        else
        {
            // A set bit in the MDId2 mask shows m_YiLingQuBtn, and a clear bit shows the clickable
            // m_LingQuBtn.
            if(!GetYuanBaoInvest(Index2))
            {
                m_NoLingQuBtn.SetActive(false);
                m_LingQuBtn.SetActive(false);
                m_YiLingQuBtn.SetActive(true);
            }
            else
            {
                m_NoLingQuBtn.SetActive(false);
                m_LingQuBtn.SetActive(true);
                m_YiLingQuBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// For example, Index 305 sends Index 5 and YuanBaoInvestType 3 with OptType 5.
    /// </summary>
    public void LingQuBtnOnClick(GameObject vObj)
    {
        CG_YuanBaoInvest_Ask ask = new CG_YuanBaoInvest_Ask();
        ask.Index = Index % 100;
        ask.YuanBaoInvestType = Index / 100;
        ask.OptType = 5;
        NetworkSystem.Instance.SendMessage(ask);
    }

    /// <summary>
    /// Returns true when bit Index of the MDId2 value is clear. For example, Index 2 against the
    /// mask 0b100 returns false.
    /// </summary>
    public bool GetYuanBaoInvest(int Index)
    {
        int Open = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)MDId2);
        if((Open & (1<<Index))==0)
        {
            return true;
        }
        
        return false;
    }
}

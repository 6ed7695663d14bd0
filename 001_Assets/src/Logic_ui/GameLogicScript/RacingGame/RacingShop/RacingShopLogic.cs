/*
 * Binds the shop panel's widgets and wires a close button and a refresh button. UpdateShopItemInfo
 * builds, on its first call, a cache of RacingShopItemLogic components taken from the commodity
 * root's children. It then shows one cached item per entry in its argument and hides the rest. Of
 * the argument, only its Count is read.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class RacingShopLogic : ComponentBase
{
    UISlider m_BuySlider;
    GameObject m_BuyPointRoot;
    GameObject m_BuyBarRoot;
    GameObject m_AwardListRoot;
    GameObject m_CommodityListRoot;
    UILabel m_HintLabel;
    UILabel m_PropertyLabel;

    UILabel m_RefreshNum;
    UILabel m_RefreshMoney;
    UILabel m_RefreshHint;

    UILabel m_BuyNum;

    /// <summary>
    /// This stays null until the first UpdateShopItemInfo call. Its order follows the child order
    /// under m_CommodityListRoot.
    /// </summary>
    List<RacingShopItemLogic> racingShopItemLogics;


    public override void Awake()
    {
        InitInspector();
    }
    public override void OnEnable()
    {
  
    }

    public override void OnDisable()
    {
       
    }
    void InitInspector()
    {
        AttributeList attrinfo = GetAttrList();

        m_BuySlider = attrinfo.m_lstGameObj[0].GetComponent<UISlider>();
        m_BuyPointRoot = attrinfo.m_lstGameObj[1];
        m_BuyBarRoot = attrinfo.m_lstGameObj[2];
        m_AwardListRoot = attrinfo.m_lstGameObj[3];
        m_CommodityListRoot = attrinfo.m_lstGameObj[4];
        m_HintLabel = attrinfo.m_lstLabel[0];
        m_PropertyLabel = attrinfo.m_lstLabel[1];
        m_RefreshNum = attrinfo.m_lstLabel[2];
        m_RefreshMoney = attrinfo.m_lstLabel[3];
        m_RefreshHint = attrinfo.m_lstLabel[4];
        m_BuyNum = attrinfo.m_lstLabel[5];
        attrinfo.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseRacingShopBtnClick));
        attrinfo.m_lstUIButton[1].onClick.Add(new EventDelegate(RefreshCommodityBtnClick));
    }

    void CloseRacingShopBtnClick()
    {
        UIManager.CloseUI(637, true, false, null);
    }

    void RefreshCommodityBtnClick()
    {

    }

    void UpdateShopItemInfo(List<RacingShopItemLogic> ShopItemLogics)
    {
        // The cache is built only once, so children added under the root after this point are
        // never picked up.
        if (racingShopItemLogics == null)
        {
            racingShopItemLogics = new List<RacingShopItemLogic>();
            for (int i = 0; i < m_CommodityListRoot.transform.childCount; i++)
            {
                GameObject awardItem = m_CommodityListRoot.transform.GetChild(i).gameObject as GameObject;
                RacingShopItemLogic awardItemLogic = CheckAndAddComp<RacingShopItemLogic>(awardItem);
                // Children whose component lookup returns null are left out, so list positions can
                // differ from child indices.
                if (awardItemLogic != null)
                {
                    racingShopItemLogics.Add(awardItemLogic);
                }
            }
        }

        // Example: with 6 cached items and a list of 4, items 0–3 are shown and initialised and
        // items 4–5 are hidden. If the list is longer than the cache, its extra entries have no
        // slot.
        for (int i = 0; i < racingShopItemLogics.Count; i++)
        {
            if (i >= ShopItemLogics.Count)
            {
                racingShopItemLogics[i].SetRootObjActive(false);
                continue;
            }
            racingShopItemLogics[i].SetRootObjActive(true);
            racingShopItemLogics[i].InitInfo();
        }    
    }
}

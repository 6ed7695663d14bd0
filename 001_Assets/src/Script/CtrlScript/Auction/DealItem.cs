/*
 * Fills one row of the auction deal record list from an SMDAuctionDealRecord. The item id's class
 * picks which of three item views is shown and how the name is built. The price is always shown,
 * and a remaining-review countdown appears only for records in the review time-out state.
 * InitInspector runs first on every call and rebinds all controls from the attribute list.
 */
using System;
using System.Text;
using Com.Game.Data;
using Shark;
using System.Collections.Generic;
using Games.Item;
using UnityEngine;

public class DealItem : ComponentBase
{
    #region InspectorAttribute

    private JieYuanItemCtrl m_ItemCtrl_JieYuan;
    private BenYuanItemCtrl m_ItemCtrl_BenYuan;
    private UIItemCtrl m_ItemCtrl;
    private UILabel m_ItemName;
    private UILabel m_PriceLabel;
    private UILabel m_CDTimeLabel;
    private GameObject m_TimeObj;
    #endregion

    #region Event
    private void InitInspector()
    {
        List<GameObject> attrList = this.GetAttrList().m_lstGameObj;

        m_ItemCtrl_JieYuan = this.CheckAndAddComp<JieYuanItemCtrl>(attrList[0]);
        m_ItemCtrl_BenYuan = this.CheckAndAddComp<BenYuanItemCtrl>(attrList[1]);
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(attrList[2]);

        m_ItemName = attrList[3].GetComponent<UILabel>();
        m_PriceLabel = attrList[4].GetComponent<UILabel>();
        m_CDTimeLabel = attrList[6].GetComponent<UILabel>();
        m_TimeObj = attrList[7];
    }

    #endregion

    #region Methods
    /// <summary>
    /// 设置交易记录Item初始化信息
    /// </summary>
    /// <param name="nData"></param>
    public void SetDealItemInfo(SMDAuctionDealRecord nData)
    {
        InitInspector();
        // All three item views start hidden so a reused row never keeps the previous record's
        // view; at most one branch below turns a view back on.
        UIChecker.SetActive(m_ItemCtrl_BenYuan.gameObject, false);
        UIChecker.SetActive(m_ItemCtrl.gameObject, false);
        UIChecker.SetActive(m_ItemCtrl_JieYuan.gameObject, false);
        int itemid = nData.ItemId;
        var itemclass = ItemTool.GetItemClass(itemid);
        if (itemclass == EItemClass.EquipmentBenYuan)
        {
            var data = FB_BenYuanItemBaseProvider.Instance.GetDataById(itemid);
            // BenYuan records carry only the id and star count, so a display unit is built with
            // level 0.
            SMDBenYuanItemUnit itemData = new SMDBenYuanItemUnit();
            itemData.Id = itemid;
            itemData.Level = 0;
            itemData.StarCount = nData.StartCount;
            m_ItemCtrl_BenYuan.gameObject.SetActive(true);
            m_ItemCtrl_BenYuan.ChangeItem(itemData);
            m_ItemName.text = data != null ? data.Name : string.Empty;
        }
        else if (itemclass == EItemClass.EquipmentJieYuan)
        {
            FB_JieYuanBase data = FB_JieYuanBaseProvider.Instance.GetDataById(itemid);
            // When the JieYuan base data is missing, no view is shown and the name label keeps its
            // previous text.
            if (data != null)
            {
                m_ItemCtrl_JieYuan.gameObject.SetActive(true);
                m_ItemCtrl_JieYuan.ChangeItem(itemid);
                m_ItemCtrl_JieYuan.ClearBtnOnClick();
                FB_JieYuanSuitInfo suitInfo = FB_JieYuanSuitInfoProvider.Instance.GetDataById(data.SuitId);
                if (suitInfo != null)
                {
                    // The name is wrapped in a quality colour prefix and the [-] closing tag; with
                    // suit info, the suit name is put before the item name with no separator.
                    m_ItemName.text = string.Format("{0}{1}[-]", Utils.GetFellowNameColor(data.Quality), suitInfo.Name + data.Name);
                }
                else
                {
                    m_ItemName.text = string.Format("{0}{1}[-]", Utils.GetFellowNameColor(data.Quality), data.Name);
                }
            }
        }
        else 
        {
            FB_CommonItem tmpData = FB_CommonItemProvider.Instance.GetDataById(itemid);
            CItem tmpItem = new CItem();
            tmpItem.ItemId = tmpData.Id;
            tmpItem.ItemGuid = 1;
            tmpItem.ItemCount = nData.Count;
            tmpItem.StartCount = nData.StartCount;
            m_ItemCtrl.gameObject.SetActive(true);
            m_ItemCtrl.ChangeItem(tmpItem, Utils.GetBitNumOfItemShowTypeList((int)EItemDlgShowType.Max));
            m_ItemName.text = tmpData.Name;
        }

        m_PriceLabel.text = nData.Price.ToString();
        if (nData.State == (int)EAuctionState.EAS_ReviewTimeOut)
        {
            if (!m_TimeObj.activeSelf)
            {
                m_TimeObj.SetActive(true);
            }
            // Remaining review time is the start time plus the manager's review duration minus the
            // current server time; the tick conversion below treats it as milliseconds.
            long surplusTime = nData.BeginTime + GameManager.gameManager.AuctionManager.ItemReviewTime
                - ServerTimeHelper.CurServerTime;

            if (surplusTime > 0)
            {
                //需要的是不带秒的时间
                DateTime reviewTime = new DateTime(surplusTime * 10000);

                StringBuilder tSb = MyStrBuilder.Get();
                tSb.Append(FormatTime(reviewTime.Hour));
                tSb.Append(":");
                tSb.Append(FormatTime(reviewTime.Minute));
                string timeInfo = tSb.ToString();
                MyStrBuilder.Recycle(tSb);

                m_CDTimeLabel.text = timeInfo;
            }
            else 
            {
                UIChecker.SetActive(m_TimeObj, false);
            }
        }
        else
        {
            if (m_TimeObj.activeSelf)
            {
                m_TimeObj.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Pads single-digit values with a leading zero: 7 gives "07" and 12 stays "12". It uses a
    /// pooled StringBuilder that is recycled before returning.
    /// </summary>
    private string FormatTime(int vTime)
    {
        StringBuilder tSb = MyStrBuilder.Get();
        if (vTime < 10)
        {
            tSb.Append("0");
        }
        tSb.Append(vTime);
        string info = tSb.ToString();
        MyStrBuilder.Recycle(tSb);
        return info;
    }
    #endregion

}

/*
 * Recharge shop panel that builds one TianYuProductItem per eligible FB_RMB row under a grid,
 * fades the items in and reacts to clicks on them. Awake resolves the widgets, runs Init, then
 * subscribes to events; the first-recharge-data event runs Init again. Init lays kept rows into
 * consecutive grid slots, lays out the grid, adds extra sprites for long lists and starts the
 * fade. A click plays a sound, records the selected item and hands it to BuyProduct. The
 * subscriptions made from Awake are removed in OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using Shark;

///<summary>
/// 天鱼商店充值面板
///</summary> 
public class TianYuRechargePanel : ComponentBase
{
    UIScrollView m_ScrollView;
    UIGrid m_Grid;
    GameObject m_PrefabInfo;
    GameObject m_SpriteInfo;
    GameObject m_EffectRoot;
    UILabel m_TianyuLabel;

    static string EFFECT_GROUP_NAME = "RechargePanelEffect";

    /// <summary>
    /// Items added by Init in display order; StartTween plays the fade on each entry in this list.
    /// </summary>
    private List<TianYuProductItem> m_LineItemList;

    /// 当前选中的天鱼物品.
    private TianYuProductItem m_CurSelectItem;

    static PlayerData PlayerData
    {
        get { return GameManager.gameManager.PlayerDataPool; }
    }

    public override void Awake()
    {
        SetAttributes();
        Init();
        HandelOnEnable();
    }

    /// <summary>
    /// 处理页面打开时候的操作.
    /// </summary>
    private void HandelOnEnable()
    {
        // Registered from Awake and undone in OnDestroy with the same method groups; the
        // first-recharge event reruns Init.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTianYu, this.SetTianYuNum);
        CEventManager.Instance.RegisterEvent(EEventType.Event_FirstRechargeData, Init);

        SetTianYuNum();
    }

    /// <summary>
    /// 页面关闭时候的操作.
    /// </summary>
    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTianYu, this.SetTianYuNum);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_FirstRechargeData, Init);
    }

    #region Set Attributes
    /// <summary>
    /// The list is created here because Init runs right after and adds to it. Attribute-list slots
    /// are fixed by the prefab: object 0 scroll view, 1 grid, 2 item template, 3 effect root, 4 the
    /// sprite template CreateSpriteList copies; label 0 is the balance label.
    /// </summary>
    private void SetAttributes()
    {
        m_LineItemList = new List<TianYuProductItem>();

        AttributeList attrList = GetAttrList();
        List<GameObject> lstGo = attrList.m_lstGameObj;
        m_ScrollView = lstGo[0].GetComponent<UIScrollView>();
        m_Grid = lstGo[1].GetComponent<UIGrid>();
        m_PrefabInfo = lstGo[2];
        m_EffectRoot = lstGo[3];
        m_SpriteInfo = lstGo[4];

        List<UILabel> lstUILable = attrList.m_lstLabel;
        m_TianyuLabel = lstUILable[0];
    }
    #endregion

    #region  Data Operation
    /// <summary>
    /// Walks every FB_RMB row in table order and keeps a row only if it has no ShopId, grants
    /// TianYu, and carries a usable product id for the running platform. iIndex counts kept rows,
    /// so it is both the grid slot and the item's display index, and kept rows fill slots 0, 1, 2
    /// without gaps even when earlier rows were skipped.
    /// </summary>
    private void Init()
    {
        GameObject go;
        int iIndex = 0;
        int cnt = FB_RMBProvider.Instance.ListData.Count;

        #region 天鱼买量列表
        for (int i = 0; i < cnt; i++)
        {
            // Rows with a nonzero ShopId or a TianYu amount of zero or less are skipped.
            if (FB_RMBProvider.Instance.ListData[i].ShopId != 0
    || FB_RMBProvider.Instance.ListData[i].TianYu <= 0)
            {
                continue;
            }
            // In the editor the PlatformProductId column decides; on a device the channel id picks
            // which product-id column must be set. An empty id or the literal "Nil" excludes the
            // row, and a channel id not listed falls through the switch and keeps the row.
            if (EnvUtils.IsUnity_Editor())
            {
                if (string.IsNullOrEmpty(FB_RMBProvider.Instance.ListData[i].PlatformProductId))
                {
                    continue;
                }
                else if(FB_RMBProvider.Instance.ListData[i].PlatformProductId.Equals("Nil"))
                {
                    continue;
                }
            }
            else
            {
                // Inside this switch, continue skips to the next row of the for loop, while break
                // only leaves the switch and lets the row be built.
                switch (ChanConnector.GetChannelId())
                {
                    case "7712":        // IOS
                        if (string.IsNullOrEmpty(FB_RMBProvider.Instance.ListData[i].PlatformProductId))
                        {
                            continue;
                        }
                        else if (FB_RMBProvider.Instance.ListData[i].PlatformProductId.Equals("Nil"))
                        {
                            continue;
                        }
                        break;
                    case "7711":        // Android
                        if (string.IsNullOrEmpty(FB_RMBProvider.Instance.ListData[i].AOSProductId))
                        {
                            continue;
                        }
                        else if (FB_RMBProvider.Instance.ListData[i].AOSProductId.Equals("Nil"))
                        {
                            continue;
                        }
                        break;
                    case "7713":        //AOS 9S
                        if (string.IsNullOrEmpty(FB_RMBProvider.Instance.ListData[i].AOS9SProductId) || FB_RMBProvider.Instance.ListData[i].AOS9SProductId.Equals("Nil"))
                        {
                            continue;
                        }
                        break;
                }
            }
            go = UITool.GetOrCreateGo(iIndex, m_Grid.transform, m_PrefabInfo);
            TianYuProductItem itemCtrl = CheckAndAddComp<TianYuProductItem>(go);
            itemCtrl.OnInitData(FB_RMBProvider.Instance.ListData[i], iIndex);
            // Assigning onClick with = replaces any earlier handler, so an object set up again by
            // a rerun of Init keeps a single click handler.
            UIEventListener.Get(go).onClick = TianYuProductItemOnClickSound;
            m_LineItemList.Add(itemCtrl);
            iIndex ++;
        }
        #endregion
        // Runs after the loop with the final count of kept rows, then Reposition lays out the
        // grid.
        UITool.SetChildActiveFalse(iIndex, m_Grid.transform);
        m_Grid.Reposition();

        CreateSpriteList(iIndex);
        this.StartTween();
    }

    /// <summary>
    /// Adds one sprite per started group of four items beyond the first eight, stacked downward
    /// inside the scroll view. Example: 17 items give cnt 9, and 9 / 4 = 2 with remainder 1, so
    /// iNum is 3 and the sprites sit at y -410, -663 and -916. Eight or fewer items add none.
    /// </summary>
    private void CreateSpriteList(int childCount)
    {
        int cnt = childCount - 8;
        if (cnt > 0)
        {
            int iNum = cnt / 4;
            if ((cnt % 4) > 0)
            {
                iNum += 1;
            }
            if (iNum <= 0)
            {
                return;
            }
            for (int i = 0;i < iNum;i++ )
            {
                GameObject go = NGUITools.AddChild(m_ScrollView.gameObject, m_SpriteInfo, false);
                go.SetActive(true);
                go.transform.localPosition = new Vector3(5f, -253 * (i + 1) - 157, 0f);
            }
            
        }
    }

    /// <summary>
    /// 和UI动画有关
    /// </summary>
    private void StartTween()
    {
        // 播放list中所有TianYuProductItem 的AlphaTween
        for (int i = 0; i < m_LineItemList.Count; i++)
        {
            m_LineItemList[i].PlayTweenAlpha();
        }
    }

    private void SetTianYuNum()
    {
    }
    #endregion

    #region Widget Callback
    /// <summary>
    /// 点击物品图片回调
    /// </summary>
    private void TianYuProductItemOnClickSound(GameObject go)
    {
        // Play Sound Effect
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        TianYuProductItemOnClick(go);
    }
    /// <summary>
    /// 点击物品图片回调
    /// </summary>
    void TianYuProductItemOnClick(GameObject vGo)
    {
        // This is the same CheckAndAddComp call Init made on this object, so it returns the
        // component holding that row's m_rmbData.
        TianYuProductItem itemCtrl = CheckAndAddComp<TianYuProductItem>(vGo);

        if (itemCtrl == null)
        {
            return;
        }

        // 更改选中状态.
        m_CurSelectItem = itemCtrl;

        this.BuyProduct(m_CurSelectItem);
    }
    #endregion

    #region BuyProduct
    /// <summary>
    /// 购买物品.
    /// </summary>
    private void BuyProduct(TianYuProductItem vTianYuProductItem)
    {
        
        // Reads the selected row and picks the product-id column that matches the channel id,
        // using the same channel cases as the filter in Init.
        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        LoginData loginInfo = GameManager.gameManager.LoginInfo;
        FB_RMB fb_RMB = vTianYuProductItem.m_rmbData;
       
		string channelId = ChanConnector.GetChannelId();
		switch(channelId)
		{
			case "7712":		// IOS
				 string curPlatformProductId = fb_RMB.PlatformProductId;
				break;
			case "7711":                                        // Android
				string curAOSProductId = fb_RMB.AOSProductId;
				break;
			case "7713":                                        // AOS 9S
				string curAOS9SProductId = fb_RMB.AOS9SProductId;
				break;
		}
    }

    #endregion


}

/*
 * Fills and closes a card detail popup. Awake wires children from the positional attribute list,
 * creates two empty nodes used when rebuilding the bond and path lists, and registers the close
 * event. Init looks up the card by id and sets its name colour, model and description. It then
 * lists every bond whose card list holds the card, colouring active bonds by quality and inactive
 * ones grey, and shows active over total. Unless the call is for an end screen, it also fills the
 * acquisition-path list. Clicking the mask or firing Event_CloseCardTipsPanel plays a sound,
 * clears the texture and runs a close animation that ends by deactivating the panel.
 */
using UnityEngine;
using Shark;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LuaInterface;
using hotfix.FB;

/// <summary>
/// 卡牌详情界面
/// </summary>
public class CardTipsPanel : ComponentBase
{
    private UITexture m_cardTex;        //卡牌贴图
    private UISprite m_qualityFrame;    //品质框
    private UILabel m_nameLabel;
    private UILabel m_processLabel;     //羁绊进度
    private UILabel m_descriptionLabel; //详情描述
    private UIScrollView m_scrollView;
    private UIGrid m_grid;              //UIgrid
    private GameObject m_prfbItem;
    private UILabel m_ownedCountLabel;  //收集数量
    private GameObject m_GetPathBg;     //获取途径背景
    private GameObject _GetPathItemObj;  //获取途径预设
    private UIGrid _PathGrid;           //获取途径列表整体
    private UIScrollView _PathScrollView;
    private UILabel m_NoPathLabel;      //暂无获取途径提示
    UIModel m_model;
    /// <summary>
    /// Passed with m_grid to NGUITools.HideChildren and GetChild whenever the bond list is rebuilt.
    /// </summary>
    private GameObject itemRoot01;
    /// <summary>
    /// Plays the same role as itemRoot01 for the acquisition-path grid.
    /// </summary>
    private GameObject itemRoot02;

    public override void Awake()
    {
        SetAttributes();
        // Registers the close listener.
        OnEnable();
    }
    /// <summary>
    /// 加载并设置该实例所有组件属性
    /// </summary>
    private void SetAttributes()
    {
        #region 设置AttributeList
        // Index 14 is not read here. Index 17 is optional and handled only when present and
        // non-null.
        AttributeList attrs = GetAttrList();

        this.m_cardTex = attrs.m_lstGameObj[0].GetComponent<UITexture>();
        this.m_qualityFrame = attrs.m_lstGameObj[1].GetComponent<UISprite>();
        this.m_nameLabel = attrs.m_lstGameObj[2].GetComponent<UILabel>();
        this.m_processLabel = attrs.m_lstGameObj[3].GetComponent<UILabel>();
        this.m_descriptionLabel = attrs.m_lstGameObj[4].GetComponent<UILabel>();
        this.m_scrollView = attrs.m_lstGameObj[5].GetComponent<UIScrollView>();
        this.m_grid = attrs.m_lstGameObj[6].GetComponent<UIGrid>();
        this.m_prfbItem = attrs.m_lstGameObj[7];
        this.m_ownedCountLabel = attrs.m_lstGameObj[8].GetComponent<UILabel>();
        this.m_GetPathBg = attrs.m_lstGameObj[9];
        this._GetPathItemObj = attrs.m_lstGameObj[10];
        this._PathGrid = attrs.m_lstGameObj[11].GetComponent<UIGrid>();
        this._PathScrollView = attrs.m_lstGameObj[12].GetComponent<UIScrollView>();
        this.m_NoPathLabel = attrs.m_lstGameObj[13].GetComponent<UILabel>();
        this.m_model = CheckAndAddComp<UIModel>(attrs.m_lstGameObj[15]);
        //遮罩
        attrs.m_lstGameObj[16].GetComponent<UIButton>().onClick.Add(new EventDelegate(this.MaskOnClick));

        // The null checks make sure each node is created only once.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
        if (attrs.m_lstGameObj.Count > 17)
        {
            if (attrs.m_lstGameObj[17] != null)
                CheckAndAddComp<UICommonTitle>(attrs.m_lstGameObj[17]);
        }

        #endregion
    }

    /// <summary>
    /// 归于卡牌详情界面的初始化方法
    /// </summary>
    /// <param name="nCardId">卡牌ID</param>
    /// <param name="isEndTips">是否为结算界面的提示</param>
    public void Init(int nCardId,bool isEndTips = false)
    {
        FB_CardBase cardBaseItem = FB_CardBaseProvider.Instance.GetDataById(nCardId);
        // An unknown card id returns before anything is changed, so the panel keeps its previous
        // content.
        if (cardBaseItem == null)
        {
            return;
        } 

        // Hides the items from the previous card before the list is refilled.
        NGUITools.HideChildren(this.m_grid, itemRoot01, 0);

        //设置卡牌名字和颜色
        this.m_nameLabel.text = cardBaseItem.CardName;
        UIManager.SetCardUILabelColorByQuality(m_nameLabel, (int)GameManager.gameManager.PlayerDataPool.CardGameData.GetCardQuality(cardBaseItem.ID));

        FB_ChapterCardBase chapterCardBaseItem = FB_ChapterCardBaseProvider.Instance.GetDataById(nCardId);
        // Returning here leaves the name updated and the bond list hidden, while the model,
        // description, progress and paths stay as they were.
        if (chapterCardBaseItem == null)
        {
            return;
        }
        FB_CharModel charModelItem = FB_CharModelProvider.Instance.GetDataById(chapterCardBaseItem.UIModelID);
        if (charModelItem != null)
        {
            m_model.ShowUIModel(charModelItem.ResPath, chapterCardBaseItem.UIModelID);
        }
        this.m_descriptionLabel.text = cardBaseItem.Tips;
        //羁绊列表

        int jiBanNums = 0;
        int jiBanActiveNums = 0;
        List<FB_JiBanBase> dataCacheJiBanList = FB_JiBanBaseProvider.Instance.ListData;
        UILabel label;
        // Every bond row is scanned. Each time the card id appears in a row's card list, one label
        // is added and the total grows by one.
        for (int i = 0; i < dataCacheJiBanList.Count; i++)
        {
            for (int j = 0; j < dataCacheJiBanList[i].CardIDListLength; j++)
            {
                if (chapterCardBaseItem.ID == dataCacheJiBanList[i].GetCardIDList(j))
                {
                    jiBanNums++;
                    GameObject item = NGUITools.GetChild(this.m_grid.gameObject, itemRoot01, this.m_prfbItem);
                    item.SetActive(true);
                    label = item.GetComponent<UILabel>();
                    label.text = dataCacheJiBanList[i].Name;

                    // A bond with level above zero counts as active and is coloured by its
                    // quality.
                    if (GameManager.gameManager.PlayerDataPool.CardGameData.GetJiBanLevel(dataCacheJiBanList[i].ID) > 0)
                    {
                        jiBanActiveNums++;
                        UIManager.SetCardUILabelColorByQuality(label, GameManager.gameManager.PlayerDataPool.CardGameData.GetJiBanQuality(dataCacheJiBanList[i].ID));
                    }
                    else
                    {
                        // Inactive bonds are grey. On the end screen they are recoloured by
                        // quality, but they still do not count toward the active total.
                        UIManager.SetLabelColor(label, "[818181FF]");
                        if (isEndTips)
                        {
                            UIManager.SetCardUILabelColorByQuality(label, GameManager.gameManager.PlayerDataPool.CardGameData.GetJiBanQuality(dataCacheJiBanList[i].ID));
                        }
                    }
                }
            }
        }
        // The grid is repositioned once, after all items are added, and the scroll view is then
        // reset to its start.
        this.m_grid.Reposition();
        this.m_scrollView.ResetPosition();

        //羁绊进度 信息
        StringBuilder info = new StringBuilder();
        // Dictionary prefix followed by active and total, for example 2 active of 5 gives the
        // prefix then "2/5".
        info.Append(StrDictionary.GetClientDictionaryString(1667000)).Append(jiBanActiveNums).Append("/").Append(jiBanNums);
        this.m_processLabel.text = info.ToString();
        info = null;
        //获取途径列表
        if (!isEndTips)
        {
            // End-screen tips skip the path list entirely.
            InitGetPathList(cardBaseItem);
        }
    }

    /// <summary>
    /// 初始化获取途径列表
    /// </summary>
    private void InitGetPathList(FB_CardBase vCardBase)
    {
        // Clears the path items left from the previous card.
        NGUITools.HideChildren(this._PathGrid, itemRoot02, 0);
        FB_GetPathInfo getPathInfoItem = FB_GetPathInfoProvider.Instance.GetDataById(vCardBase.GetWayStrId);
        if (getPathInfoItem == null)
        {
            return;
        }
        // A NoPathID of -1 means real paths should be listed; any other value is a dictionary id
        // for the no-path message.
        if (getPathInfoItem.NoPathID == -1)
        {
            m_NoPathLabel.gameObject.SetActive(false);
            List<int> pathList = PopTipItem.GetPathIdList(FBTools.GetListInt(getPathInfoItem.GetGetPathInfoIDList, getPathInfoItem.GetPathInfoIDListLength));
            // An empty path list returns nothing to show and leaves the no-path label hidden.
            if (pathList.Count > 0)
            {
                for (int i = 0; i < pathList.Count; i++)
                {
                    FB_GetPathBase getPathBaseItem = FB_GetPathBaseProvider.Instance.GetDataById(pathList[i]);
                    // A missing path row ends the method at once: items already added stay, and
                    // the grid is not repositioned.
                    if (getPathBaseItem == null)
                    {
                        return;
                    }
                    GameObject pathItemObj = NGUITools.GetChild(this._PathGrid.gameObject, itemRoot02, this._GetPathItemObj);
                    GetPathItem getPathItem = CheckAndAddComp<GetPathItem>(pathItemObj);
                    // The loop index is passed as the item's position in the list.
                    getPathItem.InitItem(getPathBaseItem, -1, i);
                }
                this._PathGrid.Reposition();
                this._PathScrollView.ResetPosition();
                return;
            }
        }
        else
        {
            m_NoPathLabel.gameObject.SetActive(true);
            m_NoPathLabel.text = StrDictionary.GetClientDictionaryString(getPathInfoItem.NoPathID);
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseCardTipsPanel, this.MaskOnClick);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseCardTipsPanel, this.MaskOnClick);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    public void MaskOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // The texture is released before the close animation starts.
        m_cardTex.mainTexture = null;
        // The close animation calls CardTipsPanelCloseFinished when done, which deactivates the
        // panel.
        UIAnimationUtil.CommonCloseUI(gameObject, CardTipsPanelCloseFinished);
    }
    void CardTipsPanelCloseFinished()
    {
        gameObject.SetActive(false);
    }
}

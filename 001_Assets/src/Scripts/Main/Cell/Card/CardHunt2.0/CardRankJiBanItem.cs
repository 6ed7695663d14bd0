/*
 * Shows one bond row: its coloured name, up to four member cards, how many of them are owned, and
 * either an activate button or an already-active mark. Awake caches the player's card data and
 * wires the prefab slots. Init(jiBanId) fills the row from the bond table, the level-up table and
 * that data, and can be called again for another id. The activate button passes the bond id and
 * quality to JiBanPanel through its static fields and opens that panel.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;

public class CardRankJiBanItem : ComponentBase
{
    private UIButton m_ActiveBtn;
    private UISprite m_AlreadyActiveBtn;
    private UILabel m_Name;
    private UILabel m_Count;
    private CardGameData m_cardGameData;
    /// <summary>
    /// m_JiBanId is set by Init even when the table lookup fails, while m_JiBanType is set only
    /// when it succeeds. ActiveBtnClick reads both.
    /// </summary>
    private int m_JiBanId = -1;
    private int m_JiBanType = -1;
    private GameObject m_RedPoint;

    public override void Awake()
    {
        m_cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
        InitAttr();
        OnEnable();
    }
	
    private void InitAttr()
    {
        AttributeList curAttrList = this.GetAttrList();
		
        // Card slots are bound by position, and Init indexes them by the bond's card list
        // position, so a bond can list at most four cards.
        m_cardList.Add(this.CheckAndAddComp<CardItem>(curAttrList.m_lstGameObj[0]));
        m_cardList.Add(this.CheckAndAddComp<CardItem>(curAttrList.m_lstGameObj[1]));
        m_cardList.Add(this.CheckAndAddComp<CardItem>(curAttrList.m_lstGameObj[2]));
        m_cardList.Add(this.CheckAndAddComp<CardItem>(curAttrList.m_lstGameObj[3]));

        m_RedPoint = curAttrList.m_lstGameObj[4];

        m_Name = curAttrList.m_lstLabel[0];
        m_Count = curAttrList.m_lstLabel[1];

        m_AlreadyActiveBtn = curAttrList.m_lstSprite[0];
        m_ActiveBtn = curAttrList.m_lstUIButton[0];
        m_ActiveBtn.onClick.Add(new EventDelegate(ActiveBtnClick));
    }

    public override void OnEnable()
    {

    }

    public override void OnDisable()
    {

    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    /// <summary>
    /// The field initializer runs before Awake, so InitAttr can add to this list.
    /// </summary>
    private List<CardItem> m_cardList = new List<CardItem>(4);

    public void Init(int jiBanId)
    {
        m_JiBanId = jiBanId;

        m_RedPoint.SetActive(false);

        FB_JiBanBase curTableData = FB_JiBanBaseProvider.Instance.GetDataById(jiBanId);

        // An unknown id returns after hiding the red point and leaves the rest of the row as the
        // previous Init drew it.
        if (curTableData == null)
            return;
        m_JiBanType = curTableData.InitQuality;

        string jiBanColor = Utils.GetFellowNameColor((int)curTableData.InitQuality);

        UIManager.SetLabel(m_Name, jiBanColor + curTableData.Name);

        bool isNoActive = false;
        bool isMaxLevel = false;
        FB_JiBanAttrLevelUp JiBanAttrLevelUpCur = null;
        FB_JiBanAttrLevelUp JiBanAttrLevelUpBefore = null;
        int jiBanLevel = m_cardGameData.GetJiBanLevel(curTableData.ID); ;
        // Stored level 0 means the bond is not activated. Otherwise the level is reduced by one
        // before the lookup key is built.
        if (jiBanLevel == 0)
        {
            m_ActiveBtn.gameObject.SetActive(true);
            m_AlreadyActiveBtn.gameObject.SetActive(false);
            isNoActive = true;
        }
        else
        {
            m_ActiveBtn.gameObject.SetActive(false);
            m_AlreadyActiveBtn.gameObject.SetActive(true);
            jiBanLevel -= 1;
        }
        // Level-up rows are keyed as bond ID × 100 + level. For example, bond 12 at stored level 3
        // reads rows 1202 and 1203; if the second row is missing, the bond counts as max level.
        int jiBanIdBeforeLevel = curTableData.ID * 100 + jiBanLevel;
        JiBanAttrLevelUpBefore = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(jiBanIdBeforeLevel);
        JiBanAttrLevelUpCur = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(jiBanIdBeforeLevel + 1);
        if (JiBanAttrLevelUpCur == null)
        {
            isMaxLevel = true;
        }
        int count = 0;
        int activeCount = 0;
        // Card colliders are turned off so the cards ignore clicks. The quality argument is -1 at
        // max level, 0 when the bond is inactive, and otherwise the next level-up row's Quality.
        for (int i = 0; i < curTableData.CardIDListLength; i++)
        {
            m_cardList[i].gameObject.GetComponent<BoxCollider>().enabled = false;
            if (curTableData.GetCardIDList(i) > 0)
            {
                count++;
                int cardLevel = m_cardGameData.GetCardLevel(curTableData.GetCardIDList(i));
                if (cardLevel > 0)
                    activeCount++;

                m_cardList[i].gameObject.SetActive(true);
                if (isMaxLevel)
                {
                    m_cardList[i].InitForJiBan(curTableData.GetCardIDList(i), -1, jiBanId);
                }
                else if (isNoActive)
                {
                    m_cardList[i].InitForJiBan(curTableData.GetCardIDList(i), 0, jiBanId);
                }
                else
                {
                    m_cardList[i].InitForJiBan(curTableData.GetCardIDList(i), JiBanAttrLevelUpCur.Quality, jiBanId);
                }
            }
            else
            {
                m_cardList[i].gameObject.SetActive(false);
            }
        }

        // When every listed card has a level above 0, the count uses the NGUI colour tag [5FFFB9].
        // A bond listing no cards also passes, since 0 equals 0.
        if (count == activeCount)
        {
            //显示红点
            jiBanColor = "[" + "5FFFB9" + "]";
            // jiBanLevel is the reduced value here, so the red point shows both for an inactive
            // bond and for a bond at stored level 1.
            if (jiBanLevel == 0)
                m_RedPoint.SetActive(true);
        }

        // The pooled builder is taken with Get and returned with Recycle right after ToString,
        // producing the colour tag followed by text such as "(3/4)".
        StringBuilder strBuilder = MyStrBuilder.Get();

        strBuilder.Append(jiBanColor);
        strBuilder.Append("(");
        strBuilder.Append(activeCount);
        strBuilder.Append("/");
        strBuilder.Append(count);
        strBuilder.Append(")");

        string strCount = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);

        UIManager.SetLabel(m_Count, strCount);
    }

    private void ActiveBtnClick()
    {
        // The selection is written to JiBanPanel's static fields before ShowUI opens it, and a
        // cache entry for JiBanGetAwardUsePanel on the guide layer is added afterward.
        JiBanPanel.JumpInSelectId = m_JiBanId;
        JiBanPanel.JumpInSelectType = m_JiBanType;

        UIManager.AddCacheUIInfoToUI((int)UIASSETS.JIBAN_PANEL, (int)LAYER.PANEL_LAYER);
        UIManager.ShowUI((int)UIASSETS.JIBAN_PANEL, null);

        UIManager.AddCacheUIInfoToUI((int)UIASSETS.JiBanGetAwardUsePanel, (int)LAYER.GUIDE_LAYER);
    }
}

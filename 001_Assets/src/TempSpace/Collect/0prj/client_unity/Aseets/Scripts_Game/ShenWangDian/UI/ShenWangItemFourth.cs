/*
 * Renders one equipment row as a state label and a title taken from the equipment config.
 * UpdateItem is the only entry point. It colours the state text by whether the player's data marks
 * that hero's equipment as active.
 */
using Common;
using Games.GlobeDefine;
using Games.Item;
using GameResource;
using hotfix;
using Shark;
using UnityEngine;

public class ShenWangItemFourth : ComponentBase
{
    #region 属性

    private ShenWangDianData m_ShenWangDianData;

    #endregion


    #region Mono

    public override void Awake()
    {
        InitAttributes();
        InitData();
        BindEvents();

        OnEnable();
        Start();
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitData()
    {
        m_ShenWangDianData = GameManager.Instance.PlayerDataPool.ShenWangDianData;
    }

    void Start()
    {

    }
    #endregion

    #region 逻辑

    /// <summary>
    /// The id is the equipment config id. When the config has no row, both labels keep their
    /// previous text.
    /// </summary>
    public void UpdateItem(int heroId, int id)
    {
        var data = FB_HuanJingEquipProvider.Instance.GetDataById(id);
        if (data == null)
        {
            return;
        }

        string stateTxt;

        // Active and inactive states use different string table entries and are coloured with
        // entries 1 and 5 of the item quality colour table.
        if (m_ShenWangDianData.CheckShenWangEquipIsActive(heroId, id))
        {
            stateTxt = ChatTool.SetTextColor(ColorManager.ItemQualityColor[1], StrDictionary.GetClientDictionaryString(108305));
        }
        else
        {
            stateTxt = ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], StrDictionary.GetClientDictionaryString(108306));
        }

        UIManager.SetLabel(m_Lb_State, stateTxt);
        UIManager.SetLabel(m_Lb_NormlName, data.TitleEquip);
    }

    #endregion

    #region 事件

    #endregion


    #region Override

    public override void OnDestroy()
    {
        #region 成员

        PartMemberDispose();

        #endregion

        OnDisable();
    }

    public override void OnEnable()
    {

    }

    public override void OnDisable()
    {

    }

    #endregion

    #region 事件响应
    private void Btn_Item_OnClick()
    {
    }


    #endregion


    #region 成员
    private UILabel m_Lb_State;
    private UILabel m_Lb_NormlName;
    private UIButton m_Btn_Item;

    /// <summary>
    /// Index order must match the AttributeList set up on the object.
    /// </summary>
    void InitAttributes()
    {
        var attrs = transform.GetComponent<AttributeList>();
        m_Lb_State = attrs.m_lstLabel[0];
        m_Lb_NormlName = attrs.m_lstLabel[1];
        m_Btn_Item = attrs.m_lstUIButton[0];
    }
    void BindEvents()
    {
        m_Btn_Item.onClick.Add(new EventDelegate(Btn_Item_OnClick));
    }
    void PartMemberDispose()
    {
        m_Lb_State = null;
        m_Lb_NormlName = null;
        m_Btn_Item = null;
    }
    #endregion
}

/*
 * Builds and lays out a scrollable NGUI tooltip for equipment of several kinds: ordinary CItem
 * equipment, battle armor (ZhanJia), divine-beast (ShenShou) gear, war-pet gear and ancient-god
 * (GuShen) items. Awake caches every widget root, section prefab and label from the attribute
 * list, and the Init methods then fill a shared header (name, quality background and effects,
 * compare arrows, level, job, part, score). Each attribute section is created once under its own
 * root from a prefab and reused later. Its score is added into two running combat-power fields. An
 * UpdateSize method then stacks the active sections top to bottom and sizes the background, slider
 * and description area. The item is read from arguments or from the player data pool, and a
 * shop-compare flag in other-player data is cleared when the tip is disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using Shark;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Events;
using Games;
using U3D_Render.Common;
using System.Text;
using Games.Item;

/// <summary>
/// 装备Tips
/// </summary>
public class EquipTipsUILogic : ComponentBase
{
    /// <summary>
    /// Height limits for the scrollable attribute area in the layout pass: sections stack until
    /// their total reaches BG_MAX, after which the area is capped at BG_MAX and scrolls, while
    /// BG_MINI is the starting background height that section heights are added to.
    /// </summary>
    private const int BG_MINI = 170;
    private const int BG_MAX = 265;

    private Transform		m_ItemRoot;				//物品根节点
    private GameObject		m_AddRoot;				//改变后属性
    private GameObject		m_BtnListRoot;			//按钮列表
    private GameObject      m_EquipSetRoot;         //装备预览按钮列表
    private int				m_ShenShouUnitId = -1;	//神兽的Id
    private int             m_WarPetEquipUnitId = -1;//战宠的ID
    //评分：
    private float			m_BaseCombatPower;		//基础属性评分
    private float			m_AddCombatPower;		//附加属性评分.

    private UIItemCtrl		m_ItemCtrl;				//物品Ctrl

    private GameObject		m_BaseRoot;				//基础数据父节点
    private GameObject		m_LegendRoot;			//神器属性父节点
    private GameObject      m_ExtinctAttrRoot;		//湮灭属性父节点
    private GameObject      m_DiamonRoot;		    //镶嵌宝石属性父节点
    private GameObject      m_EquipGhostRoot;		//装备附灵属性父节点
    private GameObject      m_EquipZhuHunRoot;		//装备爆石附灵属性父节点
    private GameObject      m_DescRoot;				//描述父节点
    private GameObject      m_XiLianRoot;			//洗练父根节点
    private GameObject      m_FusionRoot;			//融合技能属性
    private GameObject      m_ZhanJiaRoot;          //战甲属性
    private GameObject      m_ZhanJiaCostRoot;      //战甲消耗
    private GameObject      m_SpecialEffectRoot;    //战甲特效
    private GameObject      m_ZhanJiaDescRoot;      //战甲赛季描述父节点
    private GameObject      m_StoneRoot;            //装备宝石属性
    private GameObject      m_ShenZhuangRoot;       //神装属性
    private GameObject      m_EquipPassiveRoot;     //装备属性
    private GameObject      m_ShenZhuangStrengthenRoot; //神装强化属性

    private Transform       m_BaseRootTr;				//基础数据父节点
    private Transform       m_LegendRootTr;				//神器属性父节点
    private Transform       m_ExtinctAttrRootTr;		//湮灭属性父节点
    private Transform       m_DiamonRootTr;		        //镶嵌宝石属性父节点
    private Transform       m_EquipGhostRootTr;		    //装备附灵属性父节点
    private Transform       m_EquipZhuHunRootTr;		//装备爆石附灵属性父节点
    private Transform       m_DescRootTr;				//描述父节点
    private Transform       m_XiLianRootTr;				//洗练父根节点
    private Transform       m_FusionRootTr;				//融合技能属性
    private Transform       m_ZhanJiaRootTr;            //战甲属性
    private Transform       m_ZhanJiaCostRootTr;        //战甲消耗
    private Transform       m_SpecialEffectRootTr;      //战甲特效
    private Transform       m_ZhanJiaDescRootTr;        //战甲赛季描述父节点
    private Transform       m_StoneRootTr;              //装备镶嵌宝石属性
    private Transform       m_ShenZhuangRootTr;         //神装属性
    private Transform       m_EquipPassiveRootTr;       //装备特性属性
    private Transform       m_ShenZhuangStrengthenRootTr;//神装强化属性

    private GameObject      m_GuildWarehouseScorePanel;        //装备背包行会贡献面板
    private UILabel         m_GuildWarehouseScoreLab;          //装备背包行会贡献

    private GameObject      m_BaseTips;				//基础数据Prefab
    private GameObject      m_LegendTips;			//神器属性Prefab
    private GameObject      m_BtnListTips;			//按钮列表Prefab
    private GameObject      m_ExtinctAttrTips;		//湮灭属性Prefab
    private GameObject		m_EquipGhostAttrTips;	//装备附灵属性Prefab
    private GameObject		m_ZhuHunAttrTips;		//铸魂属性Prefab
    private GameObject      m_DiamonTips;		    //镶嵌宝石属性Prefab
    private GameObject		m_StoneTips;		    //镶嵌宝石属性Prefab
    private GameObject      m_FusionTips;			//融合技能属性
    private GameObject      m_ZhanJiaTips;          //战甲属性
    private GameObject      m_ZhanJiaCostTips;      //战甲消耗
    private GameObject      m_SpecialEffectTips;    //战甲特效
    private GameObject      m_ZhanJiaDescTips;      //战甲赛季Tips
    private GameObject      m_ShenZhuangAttrTips;   //神装属性
    private GameObject      m_EquipPassiveAttrTips; //装备特性属性

    private UILabel         m_NameLab;				//名称
    private UILabel         m_EquipValue;			//装备评分
    private UILabel         m_ScoreValue;			//评分
    private UILabel         m_LevelValue;			//等级
    private UILabel         m_JobName;				//职业
    private UILabel         m_PartName;				//部位
    private UILabel         m_DescLab;				//描述
    private UILabel         m_ShouHuLimit;			//守护还有多久消失
    private UISprite        m_QualitySpr;			//品质背景
    private Transform       m_QualitySprTr;         //品质背景transform
    private UISprite		m_UpOrDownSpr;			//升降箭头
    private UISprite		m_SelfOrOther;			//自己的还是别人的
    private UISprite		m_SelfOrOther2;			//战甲自己还是别人
    private UISprite        m_BG;					//背景
    private UISprite        m_SpecialBg;            //橙色及以上品质装备装饰UI
    private UISprite        m_SpecialBgNew;         //橙色及以上品质新的装饰UI
    private UISprite        m_Sign;					//标签
    private UISprite		m_SliderBg;				//滑动条背景
    private UISprite		m_SliderFg;				//滑动条
    private UISprite        m_ItemTitle;			//称号的标记
    private UIScrollView    m_ScrollView;			//滚动列表
    private BoxCollider     m_Collider;				//碰撞Box
    private UIWidget        m_Widget;				//强度

    /// <summary>
    /// Exposes the current background sprite height so callers can position the tip; it reports 0
    /// before Awake has cached the sprite.
    /// </summary>
    public int BGHeight			{ get { if (m_BG == null) return 0; return m_BG.height; } }
    /// <summary>
    /// Holds the one icon instance made for ZhanJia, ShenShou and war-pet tips; once set, those
    /// paths reuse it and only swap the item control component on it, while the ordinary Init path
    /// draws its icon from the object pool when this is still null.
    /// </summary>
    private GameObject mCItemClone = null;

    private AttributeList attriList;

    private GameObject m_QualityEffect_Cheng;
    private GameObject m_QualityEffect_Hong;
    private GameObject m_QualityEffect_Jin;
    private GameObject m_QualityEffect_TGHong;
    private GameObject m_QualityEffect_TGJin;
    private GameObject m_QualityEffect_Pink;
    private GameObject m_QualityEffect_CaiLow;
    private GameObject m_QualityEffect_CaiHigh;
    
    /// <summary>
    /// Child names used for quality effect instances under the quality sprite;
    /// SetQualityEffectByName looks a child up by this name first, so each effect prefab is
    /// instantiated at most once per tip and only toggled afterwards.
    /// </summary>
    private String m_QualityEffect_Cheng_Name;
    private String m_QualityEffect_Hong_Name;
    private String m_QualityEffect_Jin_Name;
    private String m_QualityEffect_TGHong_Name;
    private String m_QualityEffect_TGJin_Name;
    private String m_QualityEffect_Pink_Name;
    private String m_QualityEffect_CaiLow_Name;
    private String m_QualityEffect_CaiHigh_Name;

    //神兽Tips
    private SMDShenShouItem m_ShenShouItem;					        //当前装备的神兽装备
    private ShenShouItemCtrl m_ShenShouItemCtrl;                    //当前装备神兽
    private ShenShouItemCtrl m_ShenShouTipsItemCtrl;		        //神兽Tips的神兽数据
    private bool m_IsShenShouEquiped = false;                       //是神兽已装备
    private FB_ShenShouEquipBase m_ShenShouEquipData = null;

    private GameObject ExplainEquip;                                //这里显示装备or神兽的描述
    private GameObject ExplainShenShou;
    private UILabel m_ShenShouDescLab;                              //神兽的描述Lab
    private GameObject ShenShouItemPref;                            //神兽Tips显示的物品Prefeb
    private GameObject LevelLabObj;                                 


    //战宠Tips
    private SMDWarPetEquipData m_WarPetEquipItem;					   //当前的战宠装备
    private CombatPetItemCtrl m_WarPetEquipItemCtrl;                 //当前战宠装备Ctrl
    private CombatPetItemCtrl m_WarPetEquipTipsItemCtrl;		       //战宠装备Tips的数据
    private GameObject WarPetEquipItemPref;                          //战宠装备Tips显示的物品Prefeb

    private FB_WarPetEquip m_WarPetEquipData = null;
    private GameObject ExplainWarPetEquip;                           //战宠装备显示描述
    private UILabel m_WarPetEquipDescLab;                            //战宠装备描述Lab

    //---------------------- 战甲Tips 相关
    private SMDShenWangEquip m_ZhanJiaItem;					        //当前的战甲装备
    private ZhanJiaItemCtrl m_ZhanJiaItemCtrl;                    //当前战甲Ctrl
    private ZhanJiaItemCtrl m_ZhanJiaTipsItemCtrl;		        //战甲Tips的数据
    private bool m_IsZhanJiaEquiped = false;                       //是战甲已装备

    private FB_ShenWangZhanJiaEquip m_ZhanJiaEquipData = null;

    private GameObject ExplainZhanJia;                                //这里显示装备or神兽or战甲的描述
    private UILabel m_ZhanJiaDescLab;                              //战甲的描述Lab
    private GameObject ZhanJiaItemPref;                            //战甲Tips显示的物品Prefeb
    private GameObject PracticeLabObj;
    private UILabel m_PracticeValue;
    private GameObject TypeLabObj;
    private GameObject ComponentLabObj;
    private UILabel m_ComponentValue;

    private GameObject m_ShowModel;
    private UIModel m_UIModel;

    /// <summary>
    /// Set by Init; when true the tip is in compare mode, and TipsPreview then hides the model
    /// preview and reports no preview.
    /// </summary>
    private bool m_bCompose;
    /// <summary>
    /// Synthesis-screen flag stored by every Init path and handed to section builders, which use it
    /// to pick preview variants and, for war-pet gear, to hide the legend section.
    /// </summary>
    private bool m_isHeChengUI;

    /// <summary>
    /// Binds fixed list positions to fields, so the prefab's attribute lists must keep this order;
    /// entries past the first block are optional and guarded by Count checks, which leaves those
    /// fields null on shorter prefabs and makes later code test them before use.
    /// </summary>
    public override void Awake()
    {

        // Each effect name is simply its field's own name as text; the only requirement is that
        // the eight names differ, since they key child lookups under the quality sprite.
        m_QualityEffect_Cheng_Name = "m_QualityEffect_Cheng_Name";
        m_QualityEffect_Hong_Name = "m_QualityEffect_Hong_Name";
        m_QualityEffect_Jin_Name = "m_QualityEffect_Jin_Name";
        m_QualityEffect_TGHong_Name = "m_QualityEffect_TGHong_Name";
        m_QualityEffect_TGJin_Name = "m_QualityEffect_TGJin_Name";
        m_QualityEffect_Pink_Name = "m_QualityEffect_Pink_Name";
        m_QualityEffect_CaiLow_Name = "m_QualityEffect_CaiLow_Name";
        m_QualityEffect_CaiHigh_Name = "m_QualityEffect_CaiHigh_Name";

        // Positions 0 to 35 are read without a bound check, so any prefab using this script must
        // supply at least 36 objects, 10 labels and 11 sprites or Awake throws.
        attriList = GetAttrList();
        m_ItemRoot = attriList.m_lstGameObj[0].transform;
        m_BaseRoot = attriList.m_lstGameObj[2];
        m_LegendRoot = attriList.m_lstGameObj[3];
        m_BtnListRoot = attriList.m_lstGameObj[4];
        m_BaseTips = attriList.m_lstGameObj[5];
        m_LegendTips = attriList.m_lstGameObj[6];
        m_BtnListTips = attriList.m_lstGameObj[7];
        m_ExtinctAttrRoot = attriList.m_lstGameObj[8];
        m_AddRoot = attriList.m_lstGameObj[9];
        m_DiamonRoot = attriList.m_lstGameObj[10];
        m_EquipSetRoot = attriList.m_lstGameObj[11];
        m_EquipGhostRoot = attriList.m_lstGameObj[12];
        m_EquipZhuHunRoot = attriList.m_lstGameObj[13];
        m_ExtinctAttrTips = attriList.m_lstGameObj[14];
        m_EquipGhostAttrTips = attriList.m_lstGameObj[15];
        m_ZhuHunAttrTips = attriList.m_lstGameObj[16];
        m_DiamonTips = attriList.m_lstGameObj[17];
        m_DescRoot = attriList.m_lstGameObj[18];
        m_Widget = attriList.m_lstGameObj[19].GetComponent<UIWidget>();
        m_ScrollView = attriList.m_lstGameObj[20].GetComponent<UIScrollView>();
        m_GuildWarehouseScorePanel = attriList.m_lstGameObj[21];
        m_XiLianRoot = attriList.m_lstGameObj[22];
        m_StoneRoot = attriList.m_lstGameObj[23];
        m_StoneTips = attriList.m_lstGameObj[24];
        m_QualityEffect_Cheng = attriList.m_lstGameObj[25];
        m_QualityEffect_Hong = attriList.m_lstGameObj[26];
        m_QualityEffect_Jin = attriList.m_lstGameObj[27];
        m_QualityEffect_TGHong = attriList.m_lstGameObj[28];
        m_QualityEffect_TGJin = attriList.m_lstGameObj[29];
        ExplainEquip = attriList.m_lstGameObj[30];
        ExplainShenShou = attriList.m_lstGameObj[31];
        ShenShouItemPref = attriList.m_lstGameObj[32];
        LevelLabObj = attriList.m_lstGameObj[33];
        m_ShowModel = attriList.m_lstGameObj[34];
        m_UIModel = CheckAndAddComp<UIModel>(attriList.m_lstGameObj[35]);
        // Fusion objects occupy 36 and 37; the check is on Count > 36, so a list with exactly 37
        // entries would still read index 37.
        if (attriList.m_lstGameObj.Count > 36)
        {
            m_FusionRoot = attriList.m_lstGameObj[36];
            m_FusionTips = attriList.m_lstGameObj[37];
        }

        #region 战甲
        // The ZhanJia and war-pet block spans 38 to 52 and is loaded as a whole; the later ZhanJia
        // paths dereference these fields, so they need a prefab that reaches this block.
        if (attriList.m_lstGameObj.Count > 38)
        {
            PracticeLabObj = attriList.m_lstGameObj[38];    // 练习相关
            m_ZhanJiaTips = attriList.m_lstGameObj[39];
            m_ZhanJiaRoot = attriList.m_lstGameObj[40];
            ExplainZhanJia = attriList.m_lstGameObj[41];
            ZhanJiaItemPref = attriList.m_lstGameObj[42];
            m_ZhanJiaCostTips = attriList.m_lstGameObj[43];
            m_ZhanJiaCostRoot = attriList.m_lstGameObj[44];
            m_SpecialEffectRoot = attriList.m_lstGameObj[45];
            m_SpecialEffectTips = attriList.m_lstGameObj[46];
            TypeLabObj = attriList.m_lstGameObj[47];
            ComponentLabObj = attriList.m_lstGameObj[48];
            m_ZhanJiaDescRoot = attriList.m_lstGameObj[49];
            m_ZhanJiaDescTips = attriList.m_lstGameObj[50];
            WarPetEquipItemPref = attriList.m_lstGameObj[51];
            ExplainWarPetEquip = attriList.m_lstGameObj[52];
        }
        #endregion
        // Divine-gear (ShenZhuang), passive and ShenZhuang strengthen roots occupy 53 to 57; their
        // transforms are only cached below when the objects exist, and each user checks the
        // GameObject for null first.
        if (attriList.m_lstGameObj.Count > 53)
        {
            m_ShenZhuangRoot = attriList.m_lstGameObj[53];//神装属性
            m_ShenZhuangAttrTips = attriList.m_lstGameObj[54];
            m_EquipPassiveRoot = attriList.m_lstGameObj[55];//装备属性
            m_EquipPassiveAttrTips = attriList.m_lstGameObj[56];
            m_ShenZhuangStrengthenRoot = attriList.m_lstGameObj[57];
        }
        // The pink and two tiered colour effects come last; when absent, SetQualityEffectByName
        // returns early for those qualities because the effect object is null.
        if (attriList.m_lstGameObj.Count > 58)
        {
            m_QualityEffect_Pink = attriList.m_lstGameObj[58];
            m_QualityEffect_CaiLow = attriList.m_lstGameObj[59];
            m_QualityEffect_CaiHigh = attriList.m_lstGameObj[60];
        }

        // Label order is fixed the same way as objects; the ZhanJia practice, description and
        // component labels and the war-pet description label only exist when the list has more
        // than 10 entries.
        m_NameLab = attriList.m_lstLabel[0];
        m_ShenShouDescLab = attriList.m_lstLabel[1];
        m_EquipValue = attriList.m_lstLabel[2];
        m_ScoreValue = attriList.m_lstLabel[3];
        m_LevelValue = attriList.m_lstLabel[4];
        m_JobName = attriList.m_lstLabel[5];
        m_PartName = attriList.m_lstLabel[6];
        m_DescLab = attriList.m_lstLabel[7];
        m_ShouHuLimit = attriList.m_lstLabel[8];
        m_GuildWarehouseScoreLab = attriList.m_lstLabel[9];
        #region 战甲Label
        if (attriList.m_lstLabel.Count > 10)
        {
            m_PracticeValue = attriList.m_lstLabel[10];
            m_ZhanJiaDescLab = attriList.m_lstLabel[11];
            m_ComponentValue = attriList.m_lstLabel[12];
            m_WarPetEquipDescLab = attriList.m_lstLabel[13];
        }
        #endregion
        // The quality sprite transform is cached because every quality effect method clears and
        // adds children under it.
        m_QualitySpr = attriList.m_lstSprite[0];
        m_QualitySprTr = m_QualitySpr.transform;
        m_UpOrDownSpr = attriList.m_lstSprite[1];
        m_SelfOrOther = attriList.m_lstSprite[2];
        m_SelfOrOther2 = attriList.m_lstSprite[3];
        m_BG = attriList.m_lstSprite[4];
        m_Sign = attriList.m_lstSprite[6];
        m_SliderBg = attriList.m_lstSprite[7];
        m_SliderFg = attriList.m_lstSprite[8];
        m_ItemTitle = attriList.m_lstSprite[9];
        m_SpecialBg = attriList.m_lstSprite[10];
        // The newer decorative background is optional; IsShowCommSpecialBgByQuality does nothing
        // when it is missing.
        if (attriList.m_lstSprite.Count > 11)
        {
            m_SpecialBgNew = attriList.m_lstSprite[11];
        }
        // Transforms are cached once so the section builders and layout passes can check
        // childCount and position roots without repeated lookups; optional roots get a transform
        // only when present.
        m_BaseRootTr = m_BaseRoot.transform;
        m_LegendRootTr = m_LegendRoot.transform;
        m_ExtinctAttrRootTr = m_ExtinctAttrRoot.transform;
        m_DiamonRootTr = m_DiamonRoot.transform;
        m_EquipGhostRootTr = m_EquipGhostRoot.transform;
        m_EquipZhuHunRootTr = m_EquipZhuHunRoot.transform;
        m_DescRootTr = m_DescRoot.transform;
        m_XiLianRootTr = m_XiLianRoot.transform;
        if (m_FusionRoot != null)
        {
            m_FusionRootTr = m_FusionRoot.transform;
        }
        if (m_ZhanJiaRoot != null)
        {
            m_ZhanJiaRootTr = m_ZhanJiaRoot.transform;
        }
        if (m_ZhanJiaCostRoot != null)
        {
            m_ZhanJiaCostRootTr = m_ZhanJiaCostRoot.transform;
        }
        if (m_SpecialEffectRoot != null)
        {
            m_SpecialEffectRootTr = m_SpecialEffectRoot.transform;
        }
        if (m_ZhanJiaDescRoot != null)
        {
            m_ZhanJiaDescRootTr = m_ZhanJiaDescRoot.transform;
        }
        if (m_StoneRoot != null)
        {
            m_StoneRootTr = m_StoneRoot.transform;
        }
        if (m_ShenZhuangRoot != null)
        {
            m_ShenZhuangRootTr = m_ShenZhuangRoot.transform;
        }
        if (m_EquipPassiveRoot != null)
        {
            m_EquipPassiveRootTr = m_EquipPassiveRoot.transform;
        }
        if (m_ShenZhuangStrengthenRoot!=null)
        {
            m_ShenZhuangStrengthenRootTr = m_ShenZhuangStrengthenRoot.transform;
        }
    }

    /// <summary>
    /// Fills the tip for a battle-armor piece: the shown entry is taken from the pool's tip item,
    /// the table row comes from vItem, the pool's item control, or the pool's id in that order, and
    /// an unequipped vItem is compared to the armor worn in the same component to choose the arrow.
    /// All sections are built before UpdateSizeZhanJia lays them out.
    /// </summary>
    public void InitZhanJia(bool bIsEquiped,SMDShenWangEquip vItem = null, bool isHeChengUI = false)
    {
        // The pool's ZhanJia data is read once and used for season lookup, combat values and
        // levels throughout the method.
        ZhanJiaData ZhanJiaData = GameManager.gameManager.PlayerDataPool.ZhanJiaData;

        m_isHeChengUI = isHeChengUI;
        m_ZhanJiaItem = GameManager.gameManager.PlayerDataPool.TipZhanJiaEquipItem;
        m_ZhanJiaItemCtrl = GameManager.gameManager.PlayerDataPool.ZhanJiaEquipItemCtrl;

        // The icon clone is made from the ZhanJia item prefab only on first use; later calls reuse
        // it, and CheckAndAddComp attaches the ZhanJia control if missing.
        if (mCItemClone == null)
        {
            mCItemClone = GameObject.Instantiate<GameObject>(ZhanJiaItemPref, m_ItemRoot);
            mCItemClone.SetActive(true);
        }
        
        m_ZhanJiaTipsItemCtrl = CheckAndAddComp<ZhanJiaItemCtrl>(mCItemClone);

        // 评分不显示
        m_ZhanJiaTipsItemCtrl.IsShowCombat(false);

        // 设置prefab的
        m_ZhanJiaTipsItemCtrl.SetItem(m_ZhanJiaItem.TabId);
        m_ZhanJiaTipsItemCtrl.SetBtnOnClickNone();
        // Without vItem the tip shows the pool's current item; the item control's cached table row
        // is preferred, otherwise the row is looked up by the pool's stored id.
        if (vItem == null)
        {
            if (m_ZhanJiaItemCtrl != null)
            {
                m_ZhanJiaEquipData = m_ZhanJiaItemCtrl.EquipData;
            }
            else
            {
                m_ZhanJiaEquipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.m_ZhanJiaEquipId);
            }
        }
        else
        {
            m_ZhanJiaEquipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vItem.TabId);
            // Only a non-equipped candidate gets a compare arrow; the season record found for
            // vItem selects which season's worn piece of the same component is the comparison
            // target.
            if (!bIsEquiped)
            {
                var seasonData = ZhanJiaData.GetSMDSeasonDataByGuid(1, vItem.Guid);
                m_UpOrDownSpr.gameObject.SetActive(false);
                var equipedZJ = ZhanJiaData.GetZhanJiaByComponent(seasonData.SeasonId, 2, vItem.Component);
                // Combat of the worn piece against the candidate: worn lower shows the green arrow
                // on both sprites, worn higher shows red, and equal hides both; for example worn
                // 800 and candidate 950 gives green.
                if (ZhanJiaData.GetEquipCombat(equipedZJ) < ZhanJiaData.GetEquipCombat(vItem))
                {
                    m_UpOrDownSpr.spriteName = "tips_jiantou_green";
                    m_UpOrDownSpr.gameObject.SetActive(true);
                    m_Sign.spriteName = "tips_jiantou_green";
                    m_Sign.gameObject.SetActive(true);
                }
                else if (ZhanJiaData.GetEquipCombat(equipedZJ) > ZhanJiaData.GetEquipCombat(vItem))
                {
                    m_UpOrDownSpr.spriteName = "tips_jiantou_red";
                    m_UpOrDownSpr.gameObject.SetActive(true);
                    m_Sign.spriteName = "tips_jiantou_red";
                    m_Sign.gameObject.SetActive(true);
                }
                else
                {
                    m_UpOrDownSpr.gameObject.SetActive(false);
                    m_Sign.gameObject.SetActive(false);
                }
            }
        }

        // Without a table row nothing further is drawn, so the header keeps whatever the earlier
        // steps set.
        if (m_ZhanJiaEquipData == null)
        {
            return;
        }

        // The season of the pool's tip item drives the equipped badge, level lookup, legend id and
        // description; without a season record the method stops before any section is built.
        SMDSeasonData seasonData2 = ZhanJiaData.GetSMDSeasonDataByGuid(m_ZhanJiaItem.Guid);
        if (seasonData2 == null)
        {
            return;
        }

        ExplainEquip.SetActive(false);
        ExplainShenShou.SetActive(false);
        ExplainZhanJia.SetActive(true);

        m_ShouHuLimit.gameObject.SetActive(false);        //装备描述一行
        // An item from the current season uses the first equipped badge, one from another season
        // uses the second, and only the chosen one follows bIsEquiped.
        if (seasonData2.SeasonId == ZhanJiaData.CurrSeasonId)
        {
            m_SelfOrOther.gameObject.SetActive(bIsEquiped);
            m_SelfOrOther2.gameObject.SetActive(false);
        }
        else
        {
            m_SelfOrOther.gameObject.SetActive(false);
            m_SelfOrOther2.gameObject.SetActive(bIsEquiped);
        }

        // The quality background comes from TipsManager and the armor variant of the effect setter
        // also switches the decorative background.
        m_QualitySpr.spriteName = Singleton<TipsManager>.Instance.GetQualityBg(m_ZhanJiaEquipData.Quality);
        SetZhanJiaQualityEffect(m_ZhanJiaEquipData.Quality);

        // The level passed to the base-info header is looked up per season and component; the null
        // test only guards the level value, since the fields of m_ZhanJiaItem are read earlier in
        // the method.
        int nLevel = m_ZhanJiaItem == null ? (int)0 : ZhanJiaData.GetLevelByComponent(seasonData2.SeasonId, 1, m_ZhanJiaItem.Component);
        if (vItem != null)
        {
            EquipUtils.InitZhanJiaEquipBaseInfo(m_ZhanJiaTipsItemCtrl, m_ZhanJiaEquipData, m_NameLab, nLevel, vItem);
        }
        else
        {
            EquipUtils.InitZhanJiaEquipBaseInfo(m_ZhanJiaTipsItemCtrl, m_ZhanJiaEquipData, m_NameLab, nLevel, m_ZhanJiaItem);
        }

        FB_ShenWangZhanJiaBase zhanJiaBase = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(seasonData2.SeasonId);
        if (zhanJiaBase == null)
        {
            return;
        }
        // The season description is a dictionary format filled with the season Info text, where
        // each "#r" marker becomes a newline; items from a past season get one more dictionary
        // line appended.
        var descTips = StrDictionary.GetClientDictionaryString(1150011, zhanJiaBase.Info.Replace("#r", "\n"));
        if (seasonData2.SeasonId != ZhanJiaData.CurrSeasonId)
        {
            descTips += "\n" + StrDictionary.GetClientDictionaryString(1150012);
        }
        // The header description label receives the season Tag, while the longer descTips text
        // goes to the season description section below.
        m_ZhanJiaDescLab.text = zhanJiaBase.Tag;

        #region 基础数据
        // Each section follows the same pattern: reuse the root's first child if it exists,
        // otherwise instantiate the prefab under the root, then fill it from vItem, from the pool
        // item, or from the table row for a preview.
        if (m_BaseTips != null)
        {
            GameObject baseDataP = null;
            if (m_BaseRootTr.childCount == 0)
            {
                baseDataP = NGUITools.AddChild(m_BaseRoot, m_BaseTips, false);
            }
            else
            {
                baseDataP = m_BaseRootTr.GetChild(0).gameObject;
            }
            BaseDataTips baseData = CheckAndAddComp<BaseDataTips>(baseDataP);
            if (m_ZhanJiaItem != null)
            {
                if (vItem != null)
                {
                    baseData.InitZhanJiaEquipBaseAttr(vItem);
                }
                else
                {
                    baseData.InitZhanJiaEquipBaseAttr(m_ZhanJiaItem);
                }
            }
            else
            {
                baseData.InitZhanJiaEquipBaseAttr_Preview(m_ZhanJiaEquipData, m_isHeChengUI);
            }

            // Section scores are summed into the shared totals; the base part is replaced later by
            // the item's combat value, so only AddCombatPower from these sections reaches the
            // final score.
            m_BaseCombatPower += baseData.BaseCombatPower;
            m_AddCombatPower += baseData.AddCombatPower;
        }
        #endregion

        #region 战甲属性
        if (m_ZhanJiaTips != null)
        {
            GameObject zhanjiaAttr = null;
            if (m_ZhanJiaRootTr.childCount == 0)
            {
                zhanjiaAttr = NGUITools.AddChild(m_ZhanJiaRoot, m_ZhanJiaTips, false);
            }
            else
            {
                zhanjiaAttr = m_ZhanJiaRootTr.GetChild(0).gameObject;
            }
            ZhanJiaDataTips zhanjiaData = CheckAndAddComp<ZhanJiaDataTips>(zhanjiaAttr);
            if (m_ZhanJiaItem != null)
            {
                if (vItem != null)
                {
                    zhanjiaData.InitZhanJiaEquipBaseAttr(vItem);
                }
                else
                {
                    zhanjiaData.InitZhanJiaEquipBaseAttr(m_ZhanJiaItem);
                }
            }
            else
            {
                zhanjiaData.InitZhanJiaEquipBaseAttr_Preview(m_ZhanJiaEquipData, m_isHeChengUI);
            }

            m_BaseCombatPower += zhanjiaData.BaseCombatPower;
            m_AddCombatPower += zhanjiaData.AddCombatPower;
        }
        #endregion

        #region 神迹
        if (m_LegendTips != null)
        {
            // The legend row id joins season and table id: seasonId * 100000 + TabId, so season 3
            // with TabId 2105 gives 302105; when no row exists the section is not built or
            // touched.
            FB_ShenWangZhanJiaLegendAttr data = FB_ShenWangZhanJiaLegendAttrProvider.Instance.GetDataById(seasonData2.SeasonId*100000 + m_ZhanJiaItem.TabId );
            if (data != null)
            {
                GameObject miracleObj = null;
                if (m_LegendRootTr.childCount == 0)
                {
                    miracleObj = NGUITools.AddChild(m_LegendRoot, m_LegendTips, false);
                }
                else
                {
                    miracleObj = m_LegendRootTr.GetChild(0).gameObject;
                }
                LegendOrXiLianTips miracleTips = CheckAndAddComp<LegendOrXiLianTips>(miracleObj);
                if (m_ZhanJiaItem != null)
                {
                    if (vItem != null)
                    {
                        miracleTips.InitZhanJiaMiracleAttr(vItem, seasonData2.SeasonId);
                    }
                    else
                    {
                        miracleTips.InitZhanJiaMiracleAttr(m_ZhanJiaItem, seasonData2.SeasonId);
                    }
                }

                m_BaseCombatPower += miracleTips.BaseCombatPower;
                m_AddCombatPower += miracleTips.AddCombatPower;
            }
        }
        #endregion

        #region 战甲赛季描述
        // The season description section is filled with the composed descTips text whenever a
        // table row is present.
        if (m_ZhanJiaDescTips != null)
        {
            GameObject zhanjiaDescObj = null;
            if (m_ZhanJiaDescRootTr.childCount == 0)
            {
                zhanjiaDescObj = NGUITools.AddChild(m_ZhanJiaDescRoot, m_ZhanJiaDescTips, false);
            }
            else
            {
                zhanjiaDescObj = m_ZhanJiaDescRootTr.GetChild(0).gameObject;
            }
            ZhanJiaDescTips zhanjiaDescTips = CheckAndAddComp<ZhanJiaDescTips>(zhanjiaDescObj);
            if (m_ZhanJiaEquipData != null)
            {
                zhanjiaDescTips.InitZhanJiaDesc(descTips);
            }
        }
        #endregion

        #region 战甲消耗
        if (m_ZhanJiaCostTips != null)
        {
            GameObject zhanjiaCostObj = null;
            if (m_ZhanJiaCostRootTr.childCount == 0)
            {
                zhanjiaCostObj = NGUITools.AddChild(m_ZhanJiaCostRoot, m_ZhanJiaCostTips, false);
            }
            else
            {
                zhanjiaCostObj = m_ZhanJiaCostRootTr.GetChild(0).gameObject;
            }
            ZhanJiaCostTips zhanjiaCost = CheckAndAddComp<ZhanJiaCostTips>(zhanjiaCostObj);
            if (m_ZhanJiaEquipData != null)
            {
                // An ExpType of -1 marks armor with no cost data, and the cost section is
                // deactivated so the layout pass skips it.
                if (m_ZhanJiaEquipData.ExpType != -1)
                {
                    zhanjiaCost.InitZhanJiaCost(m_ZhanJiaEquipData);
                }
                else
                {
                    zhanjiaCostObj.SetActive(false);
                }
            }
        }
        #endregion

        #region 战甲特性
        if (m_SpecialEffectTips != null)
        {
            GameObject specialEffectObj = null;
            if (m_SpecialEffectRootTr.childCount == 0)
            {
                specialEffectObj = NGUITools.AddChild(m_SpecialEffectRoot, m_SpecialEffectTips, false);
            }
            else
            {
                specialEffectObj = m_SpecialEffectRootTr.GetChild(0).gameObject;
            }
            SpecialEffectTips specialEffectTips = CheckAndAddComp<SpecialEffectTips>(specialEffectObj);
            if (m_ZhanJiaEquipData != null)
            {
                // A PassiveSkill of -1 means no special effect, so that section is deactivated;
                // otherwise its description is built from the row.
                if (m_ZhanJiaEquipData.PassiveSkill != -1)
                {
                    specialEffectTips.InitZhanJiaEffectDesc(m_ZhanJiaEquipData);
                }
                else
                {
                    specialEffectObj.SetActive(false);
                }
            }
        }
        #endregion

        TypeLabObj.SetActive(false);
        // The part label uses a dictionary id offset by component: component 3 reads entry
        // 1150057.
        m_ComponentValue.text = StrDictionary.GetClientDictionaryString(1150054 + m_ZhanJiaEquipData.Component);
        ComponentLabObj.SetActive(true);

        // With a pool item the score is its own combat value plus section extras, cast to int;
        // without one both labels fall back to a fixed dictionary string.
        if (m_ZhanJiaItem != null)
        {
            if (vItem != null)
            {
                m_BaseCombatPower = ZhanJiaData.GetEquipCombat(vItem);
            }
            else
            {
                m_BaseCombatPower = ZhanJiaData.GetEquipCombat(m_ZhanJiaItem);
            }
            int combatPower = (int)(m_BaseCombatPower + m_AddCombatPower);
            m_ScoreValue.text = combatPower.ToString();
        }
        else
        {
            m_ScoreValue.text = StrDictionary.GetClientDictionaryString(1662171);
        }
        
        LevelLabObj.SetActive(false);
        // The practice count shows as "x" and a number only for equipped armor whose component
        // level of the second kind is above 0, for example level 4 shows "x4".
        if (bIsEquiped)
        {
            int levelInt = ZhanJiaData.GetLevelByComponent(seasonData2.SeasonId, 2, m_ZhanJiaItem.Component);
            if (levelInt > 0)
            {
                m_PracticeValue.text = "x" + levelInt.ToString();
                PracticeLabObj.SetActive(true);
            }
            else
            {
                PracticeLabObj.SetActive(false);
            }
        }
        else
        {
            PracticeLabObj.SetActive(false);
        }
        
        // Layout runs after all sections are active so the height sums match what is shown; the
        // title badge is then hidden because armor tips never use it.
        UpdateSizeZhanJia();

        if (m_ItemTitle != null && m_ItemTitle.gameObject.activeSelf == true)
        {
            m_ItemTitle.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same flow as InitZhanJia but for display only: no compare arrows are computed, the current
    /// season replaces the item's own season, the header level is 0, and the OnlyShow variants of
    /// the base, armor and legend section builders are used.
    /// </summary>
    public void InitZhanJiaOnlyShow(bool bIsEquiped, SMDShenWangEquip vItem = null, bool isHeChengUI = false)
    {
        ZhanJiaData ZhanJiaData = GameManager.gameManager.PlayerDataPool.ZhanJiaData;

        m_isHeChengUI = isHeChengUI;
        m_ZhanJiaItem = GameManager.gameManager.PlayerDataPool.TipZhanJiaEquipItem;
        m_ZhanJiaItemCtrl = GameManager.gameManager.PlayerDataPool.ZhanJiaEquipItemCtrl;

        if (mCItemClone == null)
        {
            mCItemClone = GameObject.Instantiate<GameObject>(ZhanJiaItemPref, m_ItemRoot);
            mCItemClone.SetActive(true);
        }

        m_ZhanJiaTipsItemCtrl = CheckAndAddComp<ZhanJiaItemCtrl>(mCItemClone);

        // 评分不显示
        m_ZhanJiaTipsItemCtrl.IsShowCombat(false);

        // 设置prefab的
        m_ZhanJiaTipsItemCtrl.SetItem(m_ZhanJiaItem.TabId);
        m_ZhanJiaTipsItemCtrl.SetBtnOnClickNone();
        if (vItem == null)
        {
            if (m_ZhanJiaItemCtrl != null)
            {
                m_ZhanJiaEquipData = m_ZhanJiaItemCtrl.EquipData;
            }
            else
            {
                m_ZhanJiaEquipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.m_ZhanJiaEquipId);
            }
        }
        else
        {
            m_ZhanJiaEquipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vItem.TabId);
            // Both arrow sprites are hidden for vItem tips here instead of being compared.
            m_UpOrDownSpr.gameObject.SetActive(false);
            m_Sign.gameObject.SetActive(false);
        }

        if (m_ZhanJiaEquipData == null)
        {
            return;
        }

        ExplainEquip.SetActive(false);
        ExplainShenShou.SetActive(false);
        ExplainZhanJia.SetActive(true);

        m_ShouHuLimit.gameObject.SetActive(false);        //装备描述一行
        // The equipped badge always uses the first sprite here, as no season check is made.
        m_SelfOrOther.gameObject.SetActive(bIsEquiped);

        m_QualitySpr.spriteName = Singleton<TipsManager>.Instance.GetQualityBg(m_ZhanJiaEquipData.Quality);
        SetQualityEffect(m_ZhanJiaEquipData.Quality);

        // The current season id stands in for the item season in the legend id, the description
        // and the practice level lookup.
        int seasonId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;
        int nLevel = 0;
        if (vItem != null)
        {
            EquipUtils.InitZhanJiaEquipBaseInfo(m_ZhanJiaTipsItemCtrl, m_ZhanJiaEquipData, m_NameLab, nLevel, vItem);
        }
        else
        {
            EquipUtils.InitZhanJiaEquipBaseInfo(m_ZhanJiaTipsItemCtrl, m_ZhanJiaEquipData, m_NameLab, nLevel, m_ZhanJiaItem);
        }

        FB_ShenWangZhanJiaBase zhanJiaBase = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(seasonId);
        if (zhanJiaBase == null)
        {
            return;
        }
        var descTips = StrDictionary.GetClientDictionaryString(1150011, zhanJiaBase.Info.Replace("#r", "\n"));
        if (seasonId != ZhanJiaData.CurrSeasonId)
        {
            descTips += "\n" + StrDictionary.GetClientDictionaryString(1150012);
        }
        m_ZhanJiaDescLab.text = zhanJiaBase.Tag;

        #region 基础数据
        if (m_BaseTips != null)
        {
            GameObject baseDataP = null;
            if (m_BaseRootTr.childCount == 0)
            {
                baseDataP = NGUITools.AddChild(m_BaseRoot, m_BaseTips, false);
            }
            else
            {
                baseDataP = m_BaseRootTr.GetChild(0).gameObject;
            }
            BaseDataTips baseData = CheckAndAddComp<BaseDataTips>(baseDataP);
            if (m_ZhanJiaItem != null)
            {
                if (vItem != null)
                {
                    baseData.InitZhanJiaEquipBaseAttrOnlyShow(vItem);
                }
                else
                {
                    baseData.InitZhanJiaEquipBaseAttrOnlyShow(m_ZhanJiaItem);
                }
            }
            else
            {
                baseData.InitZhanJiaEquipBaseAttr_Preview(m_ZhanJiaEquipData, m_isHeChengUI);
            }

            m_BaseCombatPower += baseData.BaseCombatPower;
            m_AddCombatPower += baseData.AddCombatPower;
        }
        #endregion

        #region 战甲属性
        if (m_ZhanJiaTips != null)
        {
            GameObject zhanjiaAttr = null;
            if (m_ZhanJiaRootTr.childCount == 0)
            {
                zhanjiaAttr = NGUITools.AddChild(m_ZhanJiaRoot, m_ZhanJiaTips, false);
            }
            else
            {
                zhanjiaAttr = m_ZhanJiaRootTr.GetChild(0).gameObject;
            }
            ZhanJiaDataTips zhanjiaData = CheckAndAddComp<ZhanJiaDataTips>(zhanjiaAttr);
            if (m_ZhanJiaItem != null)
            {
                if (vItem != null)
                {
                    zhanjiaData.InitZhanJiaEquipBaseAttrOnlyShow(vItem);
                }
                else
                {
                    zhanjiaData.InitZhanJiaEquipBaseAttrOnlyShow(m_ZhanJiaItem);
                }
            }
            else
            {
                zhanjiaData.InitZhanJiaEquipBaseAttr_Preview(m_ZhanJiaEquipData, m_isHeChengUI);
            }

            m_BaseCombatPower += zhanjiaData.BaseCombatPower;
            m_AddCombatPower += zhanjiaData.AddCombatPower;
        }
        #endregion

        #region 神迹
        if (m_LegendTips != null)
        {
            FB_ShenWangZhanJiaLegendAttr data = FB_ShenWangZhanJiaLegendAttrProvider.Instance.GetDataById(seasonId * 100000 + m_ZhanJiaItem.TabId);
            if (data != null)
            {
                GameObject miracleObj = null;
                if (m_LegendRootTr.childCount == 0)
                {
                    miracleObj = NGUITools.AddChild(m_LegendRoot, m_LegendTips, false);
                }
                else
                {
                    miracleObj = m_LegendRootTr.GetChild(0).gameObject;
                }
                LegendOrXiLianTips miracleTips = CheckAndAddComp<LegendOrXiLianTips>(miracleObj);
                if (m_ZhanJiaItem != null)
                {
                    if (vItem != null)
                    {
                        miracleTips.InitZhanJiaMiracleAttrOnlyShow(vItem, seasonId);
                    }
                    else
                    {
                        miracleTips.InitZhanJiaMiracleAttrOnlyShow(m_ZhanJiaItem, seasonId);
                    }
                }

                m_BaseCombatPower += miracleTips.BaseCombatPower;
                m_AddCombatPower += miracleTips.AddCombatPower;
            }
        }
        #endregion

        #region 战甲赛季描述
        if (m_ZhanJiaDescTips != null)
        {
            GameObject zhanjiaDescObj = null;
            if (m_ZhanJiaDescRootTr.childCount == 0)
            {
                zhanjiaDescObj = NGUITools.AddChild(m_ZhanJiaDescRoot, m_ZhanJiaDescTips, false);
            }
            else
            {
                zhanjiaDescObj = m_ZhanJiaDescRootTr.GetChild(0).gameObject;
            }
            ZhanJiaDescTips zhanjiaDescTips = CheckAndAddComp<ZhanJiaDescTips>(zhanjiaDescObj);
            if (m_ZhanJiaEquipData != null)
            {
                zhanjiaDescTips.InitZhanJiaDesc(descTips);
            }
        }
        #endregion

        #region 战甲消耗
        if (m_ZhanJiaCostTips != null)
        {
            GameObject zhanjiaCostObj = null;
            if (m_ZhanJiaCostRootTr.childCount == 0)
            {
                zhanjiaCostObj = NGUITools.AddChild(m_ZhanJiaCostRoot, m_ZhanJiaCostTips, false);
            }
            else
            {
                zhanjiaCostObj = m_ZhanJiaCostRootTr.GetChild(0).gameObject;
            }
            ZhanJiaCostTips zhanjiaCost = CheckAndAddComp<ZhanJiaCostTips>(zhanjiaCostObj);
            if (m_ZhanJiaEquipData != null)
            {
                if (m_ZhanJiaEquipData.ExpType != -1)
                {
                    zhanjiaCost.InitZhanJiaCost(m_ZhanJiaEquipData);
                }
                else
                {
                    zhanjiaCostObj.SetActive(false);
                }
            }
        }
        #endregion

        #region 战甲特性
        if (m_SpecialEffectTips != null)
        {
            GameObject specialEffectObj = null;
            if (m_SpecialEffectRootTr.childCount == 0)
            {
                specialEffectObj = NGUITools.AddChild(m_SpecialEffectRoot, m_SpecialEffectTips, false);
            }
            else
            {
                specialEffectObj = m_SpecialEffectRootTr.GetChild(0).gameObject;
            }
            SpecialEffectTips specialEffectTips = CheckAndAddComp<SpecialEffectTips>(specialEffectObj);
            if (m_ZhanJiaEquipData != null)
            {
                if (m_ZhanJiaEquipData.PassiveSkill != -1)
                {
                    specialEffectTips.InitZhanJiaEffectDesc(m_ZhanJiaEquipData);
                }
                else
                {
                    specialEffectObj.SetActive(false);
                }
            }
        }
        #endregion

        TypeLabObj.SetActive(false);
        m_ComponentValue.text = StrDictionary.GetClientDictionaryString(1150054 + m_ZhanJiaEquipData.Component);
        ComponentLabObj.SetActive(true);

        if (m_ZhanJiaItem != null)
        {
            if (vItem != null)
            {
                m_BaseCombatPower = ZhanJiaData.GetEquipCombat(vItem);
            }
            else
            {
                m_BaseCombatPower = ZhanJiaData.GetEquipCombat(m_ZhanJiaItem);
            }
            int combatPower = (int)(m_BaseCombatPower + m_AddCombatPower);
            m_ScoreValue.text = combatPower.ToString();
        }
        else
        {
            m_ScoreValue.text = StrDictionary.GetClientDictionaryString(1662171);
        }

        LevelLabObj.SetActive(false);
        if (bIsEquiped)
        {
            int levelInt = ZhanJiaData.GetLevelByComponent(seasonId, 2, m_ZhanJiaItem.Component);
            if (levelInt > 0)
            {
                m_PracticeValue.text = "x" + levelInt.ToString();
                PracticeLabObj.SetActive(true);
            }
            else
            {
                PracticeLabObj.SetActive(false);
            }
        }
        else
        {
            PracticeLabObj.SetActive(false);
        }

        UpdateSizeZhanJia();

        if (m_ItemTitle != null && m_ItemTitle.gameObject.activeSelf == true)
        {
            m_ItemTitle.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Fills the tip for divine-beast gear on the beast unit nUnitId; the table row is resolved as
    /// in the armor path, and for an unequipped vItem the unit's worn piece of the same component
    /// is searched to set the compare arrow before base and legend sections are built and
    /// UpdateSizeShenShou lays them out.
    /// </summary>
    public void InitShenShou(bool bIsEquiped,int nUnitId,SMDShenShouItem vItem = null, bool isHeChengUI = false)
    {
        m_isHeChengUI = isHeChengUI;
        m_ShenShouItem = GameManager.gameManager.PlayerDataPool.TipShenShouEquipItem;
        m_ShenShouItemCtrl = GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl;

        if (mCItemClone == null)
        {
            mCItemClone = GameObject.Instantiate<GameObject>(ShenShouItemPref, m_ItemRoot);
            mCItemClone.SetActive(true);
        }

        m_ShenShouTipsItemCtrl = CheckAndAddComp<ShenShouItemCtrl>(mCItemClone);
        m_ShenShouUnitId = nUnitId;

        if (vItem == null)
        {
            if (m_ShenShouItemCtrl != null)
            {
                m_ShenShouEquipData = m_ShenShouItemCtrl.EquipData;
            }
            else
            {
                m_ShenShouEquipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.m_ShenShouEquipId);
            }
        }
        else
        {
            m_ShenShouEquipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem.Id);
            if (!bIsEquiped)
            {
                m_UpOrDownSpr.gameObject.SetActive(false);
                // The unit's equipment is scanned in order and the first piece whose table
                // component matches the shown row is the comparison target; tmp stays null when
                // the unit wears nothing in that component.
                SMDShenShouUnit unitData = GameManager.gameManager.PlayerDataPool.ShenShouData.GetShenShouUnitById(m_ShenShouUnitId);
                SMDShenShouItem tmp = null;
                FB_ShenShouEquipBase data = null;
                for (int i = 0; i < unitData.Equipment.Count;i++ )
                {
                    data = FB_ShenShouEquipBaseProvider.Instance.GetDataById(unitData.Equipment[i].Id);
                    if (data!=null && data.Component == m_ShenShouEquipData.Component)
                    {
                        tmp = unitData.Equipment[i];
                        break;
                    }
                }
                // The comparison uses the pool's tip item m_ShenShouItem rather than vItem; worn
                // lower gives green, higher gives red, equal hides both arrows.
                if (GameManager.gameManager.PlayerDataPool.ShenShouData.GetEquipCombat(tmp) < GameManager.gameManager.PlayerDataPool.ShenShouData.GetEquipCombat(m_ShenShouItem))
                {
                    m_UpOrDownSpr.spriteName = "tips_jiantou_green";
                    m_UpOrDownSpr.gameObject.SetActive(true);
                    m_Sign.spriteName = "tips_jiantou_green";
                    m_Sign.gameObject.SetActive(true);
                }
                else if (GameManager.gameManager.PlayerDataPool.ShenShouData.GetEquipCombat(tmp) > GameManager.gameManager.PlayerDataPool.ShenShouData.GetEquipCombat(m_ShenShouItem))
                {
                    m_UpOrDownSpr.spriteName = "tips_jiantou_red";
                    m_UpOrDownSpr.gameObject.SetActive(true);
                    m_Sign.spriteName = "tips_jiantou_red";
                    m_Sign.gameObject.SetActive(true);
                }
                else
                {
                    m_UpOrDownSpr.gameObject.SetActive(false);
                    m_Sign.gameObject.SetActive(false);
                }
            }
        }
        
        if (m_ShenShouEquipData == null)
        {
            return;
        }

        ExplainEquip.SetActive(false);     
        ExplainShenShou.SetActive(true);

        m_ShouHuLimit.gameObject.SetActive(false);        //装备描述一行
        m_SelfOrOther.gameObject.SetActive(bIsEquiped);

        m_QualitySpr.spriteName = Singleton<TipsManager>.Instance.GetQualityBg(m_ShenShouEquipData.Quality);       
        SetQualityEffect(m_ShenShouEquipData.Quality);
        // Divine-beast tips set the plain quality effect and then choose between the old and new
        // decorative backgrounds through the common background helper.
        IsShowCommSpecialBgByQuality(true, m_ShenShouEquipData.Quality);

        if (vItem != null)
        {
            // The header level comes from vItem when given, otherwise from the pool tip item, and
            // 0 when that is null.
            EquipUtils.InitPetEquipBaseInfo(m_ShenShouTipsItemCtrl, m_ShenShouEquipData, m_NameLab, vItem == null ? (int)0 : vItem.Level, -1, vItem);
        }
        else
        {
            EquipUtils.InitPetEquipBaseInfo(m_ShenShouTipsItemCtrl, m_ShenShouEquipData, m_NameLab, m_ShenShouItem == null ? (int)0 : m_ShenShouItem.Level, -1, m_ShenShouItem);
        }

        // The beast description replaces "#r" markers with newlines and goes to its own label,
        // which UpdateSizeShenShou later adds into the background height.
        m_ShenShouDescLab.text = m_ShenShouEquipData.Tips.Replace("#r", "\n");

        #region 基础数据
        if (m_BaseTips != null)
        {
            GameObject baseDataP = null;
            if (m_BaseRootTr.childCount == 0)
            {
                baseDataP = NGUITools.AddChild(m_BaseRoot, m_BaseTips, false);
            }
            else
            {
                baseDataP = m_BaseRootTr.GetChild(0).gameObject;
            }
            BaseDataTips baseData = CheckAndAddComp<BaseDataTips>(baseDataP);
            if (m_ShenShouItem != null)
            {
                if (vItem != null)
                {
                    baseData.InitPetEquipBaseAttr(vItem);
                }
                else
                {
                    baseData.InitPetEquipBaseAttr(m_ShenShouItem);
                }
            }
            else
            {
                baseData.InitPetEquipBaseAttr_Preview(m_ShenShouEquipData, m_isHeChengUI);
            }
            m_BaseCombatPower += baseData.BaseCombatPower;
            m_AddCombatPower += baseData.AddCombatPower;
        }
        #endregion

        #region 神迹
        if (m_LegendTips != null)
        {
            GameObject miracleObj = null;
            if (m_LegendRootTr.childCount == 0)
            {
                miracleObj = NGUITools.AddChild(m_LegendRoot, m_LegendTips, false);
            }
            else
            {
                miracleObj = m_LegendRootTr.GetChild(0).gameObject;
            }
            LegendOrXiLianTips miracleTips = CheckAndAddComp<LegendOrXiLianTips>(miracleObj);
            if (m_ShenShouItem != null)
            {
                if (vItem != null)
                {
                    miracleTips.InitMiracleAttr(vItem);
                }
                else
                {
                    miracleTips.InitMiracleAttr(m_ShenShouItem);
                }
            }
            else
            {
                miracleTips.InitRandomMiracleAttr(m_ShenShouEquipData);
            }

            // Only the legend base score is taken here, and it is replaced when the item's own
            // combat value is assigned below.
            m_BaseCombatPower += miracleTips.BaseCombatPower;
        }
        #endregion

        // A real item shows its combat value as the equipment score and combat value plus extras
        // as the total; a preview with no item shows a dictionary placeholder in both.
        if (m_ShenShouItem != null)
        {
            if (vItem != null)
            {
                m_BaseCombatPower = GameManager.gameManager.PlayerDataPool.ShenShouData.GetEquipCombat(vItem);
            }
            else
            {
                m_BaseCombatPower = GameManager.gameManager.PlayerDataPool.ShenShouData.GetEquipCombat(m_ShenShouItem);
            }
            m_EquipValue.text = string.Format("{0}", (int)m_BaseCombatPower);
            int combatPower = (int)(m_BaseCombatPower + m_AddCombatPower);
            m_ScoreValue.text = combatPower.ToString();
        }
        else
        {
            m_EquipValue.text = StrDictionary.GetClientDictionaryString(1662171);
            m_ScoreValue.text = StrDictionary.GetClientDictionaryString(1662171);
        }
        LevelLabObj.SetActive(false);

        UpdateSizeShenShou();
        if (m_ItemTitle != null && m_ItemTitle.gameObject.activeSelf == true)
        {
            m_ItemTitle.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 装备战宠装备
    /// </summary>
    public void InitWarPetEquip(bool bIsEquiped, int nUnitId, SMDWarPetEquipData vItem = null, bool isHeChengUI = false)
    {
        // Same structure as InitShenShou for war-pet gear: the pet unit is found by guid, the
        // first worn piece of the matching component is the comparison target, the header level is
        // the strengthen level, and UpdateSizeWarPetEquip lays the sections out.
        m_isHeChengUI = isHeChengUI;
        m_WarPetEquipItem= GameManager.gameManager.PlayerDataPool.TipCombatPetEquipItem;
        m_WarPetEquipItemCtrl = GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl;

        if (mCItemClone == null)
        {
            mCItemClone = GameObject.Instantiate<GameObject>(WarPetEquipItemPref, m_ItemRoot);
            mCItemClone.SetActive(true);
        }

        m_WarPetEquipTipsItemCtrl = CheckAndAddComp<CombatPetItemCtrl>(mCItemClone);
        m_WarPetEquipUnitId = nUnitId;

        if (vItem == null)
        {
            if (m_WarPetEquipItemCtrl != null)
            {
                m_WarPetEquipData = m_WarPetEquipItemCtrl.EquipData;
            }
            else
            {
                m_WarPetEquipData = FB_WarPetEquipProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.m_WarPetEquipId);
            }
        }
        else
        {
            m_WarPetEquipData = FB_WarPetEquipProvider.Instance.GetDataById(vItem.TabId);
            if (!bIsEquiped)
            {
                m_UpOrDownSpr.gameObject.SetActive(false);
                // Arrows compare the unit's worn piece with the pool tip item m_WarPetEquipItem,
                // not vItem; worn lower gives green, higher red, equal hides both.
                SMDWarPetData unitData = GameManager.gameManager.PlayerDataPool.WarPetData.GetWarPetUnitByGuid(m_WarPetEquipUnitId);
                SMDWarPetEquipData tempData = null;
                FB_WarPetEquip data = null;

                for (int i = 0; i < unitData.EquipedList.Count; i++)
                {
                    data = FB_WarPetEquipProvider.Instance.GetDataById(unitData.EquipedList[i].TabId);
                    if (data != null && data.Component == m_WarPetEquipData.Component)
                    {
                        tempData = unitData.EquipedList[i];
                        break;
                    }
                }
                if (GameManager.gameManager.PlayerDataPool.WarPetData.GetEquipCombat(tempData) < GameManager.gameManager.PlayerDataPool.WarPetData.GetEquipCombat(m_WarPetEquipItem))
                {
                    m_UpOrDownSpr.spriteName = "tips_jiantou_green";
                    m_UpOrDownSpr.gameObject.SetActive(true);
                    m_Sign.spriteName = "tips_jiantou_green";
                    m_Sign.gameObject.SetActive(true);
                }
                else if (GameManager.gameManager.PlayerDataPool.WarPetData.GetEquipCombat(tempData) > GameManager.gameManager.PlayerDataPool.WarPetData.GetEquipCombat(m_WarPetEquipItem))
                {
                    m_UpOrDownSpr.spriteName = "tips_jiantou_red";
                    m_UpOrDownSpr.gameObject.SetActive(true);
                    m_Sign.spriteName = "tips_jiantou_red";
                    m_Sign.gameObject.SetActive(true);
                }
                else
                {
                    m_UpOrDownSpr.gameObject.SetActive(false);
                    m_Sign.gameObject.SetActive(false);
                }
            }
        }

        if (m_WarPetEquipData == null)
        {
            return;
        }

        ExplainEquip.SetActive(false);
        ExplainShenShou.SetActive(false);
        // The war-pet description panel is switched on after hiding the equipment and beast
        // panels, so the header shows only the matching text.
        ExplainWarPetEquip.SetActive(true);

        m_ShouHuLimit.gameObject.SetActive(false);        //装备描述一行
        m_SelfOrOther.gameObject.SetActive(bIsEquiped);

        m_QualitySpr.spriteName = Singleton<TipsManager>.Instance.GetQualityBg(m_WarPetEquipData.Quality);
        SetQualityEffect(m_WarPetEquipData.Quality);

        if (vItem != null)
        {
            EquipUtils.InitWarPetEquipBaseInfo(m_WarPetEquipTipsItemCtrl, m_WarPetEquipData, m_NameLab, vItem == null ? (int)0 : vItem.StrengthenLevel, -1, vItem);
        }
        else
        {
            EquipUtils.InitWarPetEquipBaseInfo(m_WarPetEquipTipsItemCtrl, m_WarPetEquipData, m_NameLab, m_WarPetEquipItem == null ? (int)0 : m_WarPetEquipItem.StrengthenLevel,-1, m_WarPetEquipItem);
        }

        m_WarPetEquipDescLab.text = m_WarPetEquipData.Tips.Replace("#r", "\n");

        #region 基础数据
        if (m_BaseTips != null)
        {
            GameObject baseDataP = null;
            if (m_BaseRootTr.childCount == 0)
            {
                baseDataP = NGUITools.AddChild(m_BaseRoot, m_BaseTips, false);
            }
            else
            {
                baseDataP = m_BaseRootTr.GetChild(0).gameObject;
            }
            BaseDataTips baseData = CheckAndAddComp<BaseDataTips>(baseDataP);
            if (m_WarPetEquipItem != null)
            {
                if (vItem != null)
                {
                    baseData.InitWarPetEquipBaseAttr(vItem);
                }
                else
                {
                    baseData.InitWarPetEquipBaseAttr(m_WarPetEquipItem);
                }
            }
            else
            {
                baseData.InitWarPetEquipBaseAttr_Preview(m_WarPetEquipData, m_isHeChengUI);
            }
            m_BaseCombatPower += baseData.BaseCombatPower;
            m_AddCombatPower += baseData.AddCombatPower;
        }
        #endregion

        #region 神迹
        // In the synthesis screen the legend prefab is switched off and the section is skipped, so
        // the layout pass finds no active legend child unless one remains from an earlier fill.
        m_LegendTips.SetActive(!isHeChengUI);
        if (! isHeChengUI && m_LegendTips != null)
        {
            GameObject miracleObj = null;
            if (m_LegendRootTr.childCount == 0)
            {
                miracleObj = NGUITools.AddChild(m_LegendRoot, m_LegendTips, false);
            }
            else
            {
                miracleObj = m_LegendRootTr.GetChild(0).gameObject;
            }
            LegendOrXiLianTips miracleTips = CheckAndAddComp<LegendOrXiLianTips>(miracleObj);
            if (m_WarPetEquipItem != null)
            {
                if (vItem != null)
                {
                    miracleTips.InitMiracleAttr(vItem);
                }
                else
                {
                    miracleTips.InitMiracleAttr(m_WarPetEquipItem);
                }
            }
            else
            {
                miracleTips.InitRandomMiracleAttr(m_WarPetEquipData);
            }

            m_BaseCombatPower += miracleTips.BaseCombatPower;
        }
        #endregion

        // The final score is the item's combat value plus section extras; with no pool tip item
        // both labels show the dictionary placeholder.
        if (m_WarPetEquipItem != null)
        {
            if (vItem != null)
            {
                m_BaseCombatPower = GameManager.gameManager.PlayerDataPool.WarPetData.GetEquipCombat(vItem);
            }
            else
            {
                m_BaseCombatPower = GameManager.gameManager.PlayerDataPool.WarPetData.GetEquipCombat(m_WarPetEquipItem);
            }
            m_EquipValue.text = string.Format("{0}", (int)m_BaseCombatPower);
            int combatPower = (int)(m_BaseCombatPower + m_AddCombatPower);
            m_ScoreValue.text = combatPower.ToString();
        }
        else
        {
            m_EquipValue.text = StrDictionary.GetClientDictionaryString(1662171);
            m_ScoreValue.text = StrDictionary.GetClientDictionaryString(1662171);
        }
        LevelLabObj.SetActive(false);

        UpdateSizeWarPetEquip();
        if (m_ItemTitle != null && m_ItemTitle.gameObject.activeSelf == true)
        {
            m_ItemTitle.gameObject.SetActive(false);
        }
    }



    //vTab vItem(奇物，灵饰) isMineItem(自己的物品)
    public void Init(List<int> nAttrTypeList, CItem vCommonEquip, bool isCompose, bool bIsOther = false,ShowItem nOtherItem = null, bool isHeChengUI = false,bool isCollect = false)
    {
        // Fills the tip for ordinary equipment from vCommonEquip, or from nOtherItem when that is
        // null, then builds each attribute section named in nAttrTypeList in list order and calls
        // UpdateSize; when neither source yields an item it returns after storing the flags and
        // before drawing anything.
        m_isHeChengUI = isHeChengUI;
        m_bCompose = isCompose;
        // When no icon clone exists the big square item control is taken from the object pool;
        // OnPreDestroy returns it under the same key.
        if (mCItemClone == null)
        {
            CommonItemManager.Instacne.GetCommonItemByCommonItemType(CommonItemType.Square_Big);
            m_ItemCtrl = Singleton<GameObjPool>.Instance.AddChild<UIItemCtrl>("SquareItemBig", m_ItemRoot, true);
        }

        CItem equip = null;
        if (vCommonEquip != null)
        {
            equip = vCommonEquip;
        }
        else
        {
            if (nOtherItem != null)
            {
                equip = nOtherItem.Equip;
            }
        }

        if (equip == null)
        {
            return;
        }

        FB_EquipAttr equipAttrTab = equip.GetEquipAttrTab;
        FB_CommonItem commonItemTab = equip.GetCommonItemTab;

        // The item control shows the equipment with a bit set made from the listed show types.
        m_ItemCtrl.ChangeItem(equip, Utils.GetBitNumOfItemShowTypeList(ItemShowType.NAME | ItemShowType.TIPS | ItemShowType.Blue | ItemShowType.Green | ItemShowType.Highlight | ItemShowType.Yellow | ItemShowType.Orange));

        m_QualitySpr.spriteName = equip.GetTipQualityBg();
        SetQualityEffect(equip);

        // A NamePrefix of "-1" means the table has no prefix; otherwise prefix and name are
        // joined.
        if (commonItemTab.NamePrefix == "-1")
        {
            //不加前缀
            m_NameLab.text = commonItemTab.Name;
        }
        else
        {
            m_NameLab.text = commonItemTab.NamePrefix + commonItemTab.Name;
        }

        // Component 10 items with a non-negative guid get the remaining-time line, which
        // CheckShouHuLab fills and may grey the icon for.
        if (equipAttrTab.Component == 10
            && equip.ItemGuid >= 0)
        {
            m_ShouHuLimit.gameObject.SetActive(true);
            CheckShouHuLab(equip);
        }
        else
        {
            m_ShouHuLimit.gameObject.SetActive(false);
        }

        //强化装备的等级
        bool isInEquipPack = false;
        int strengthenLvl = 0;
        // The strengthen level applies only when this guid is in the worn equipment pack; it is
        // then read from the per-component strengthen list, for example component 4 reads entry 4.
        List<CItem> cItemList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        for (int i = 0; i < cItemList.Count; i++)
        {
            if (cItemList[i].ItemGuid == equip.ItemGuid)
            {
                isInEquipPack = true;
                break;
            }
        }
        if (isInEquipPack)
        {
            strengthenLvl = GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl[equipAttrTab.Component];
        }
        // A strengthened item keeps the plain name and appends a coloured "+level" tag, so "Sword"
        // at level 5 becomes "Sword [5FFFB9]+5[-]"; otherwise the name is wrapped in the quality
        // colour from GetFellowNameColor and closed with "[-]".
        if (strengthenLvl > 0)
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(m_NameLab.text);
            sb.Append(" [5FFFB9]+");
            sb.Append(strengthenLvl);
            sb.Append("[-]");
            string tmp = sb.ToString();
            m_NameLab.text = tmp;
            MyStrBuilder.Recycle(sb);
        }
        else
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(Utils.GetFellowNameColor(commonItemTab.Quality));
            sb.Append(m_NameLab.text);
            sb.Append("[-]");
            string tmp = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_NameLab.text = tmp;
        }

        #region
        List<CItem> items = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        bool isEqiuped = false;
        for (int i = 0; i < items.Count; i++)
        {
            if (equip.ItemGuid == items[i].ItemGuid)
            {
                isEqiuped = true;
                break;
            }
        }

        // The guild contribution line is shown only while the guild warehouse window is open and
        // the item is not worn; it shows the item's UseParam with a colour prefix.
        if (UIManager.GetUIByUIInfo(UIInfo.GuildWarehouseUI) != null
            && !isEqiuped)
        {
            m_GuildWarehouseScorePanel.SetActive(true);

            string guildWarehouseScorePrefixColor = "[FF5D6B]";          //行会仓库资金不够时资金的颜色            
            
            // The prefix is picked in steps, later ones winning: start with the shortfall colour,
            // switch when the guild money covers UseParam, and the bag mode override replaces
            // both.
            if (GameManager.gameManager.PlayerDataPool.GuildWarehouseMoney >= commonItemTab.UseParam)
            {
                guildWarehouseScorePrefixColor = "[5FFFB9]";             //行会仓库资金够时资金的颜色             
            }

            //全包模式下行会灰色展示
            if (GuildWarehousePanel.guildBagMark)
            {
                guildWarehouseScorePrefixColor = "[FBFFFF]";
            }
            
            m_GuildWarehouseScoreLab.text = guildWarehouseScorePrefixColor + commonItemTab.UseParam;
        }
        else
        {
            m_GuildWarehouseScorePanel.SetActive(false);
        }
        #endregion 

        // 组合其他物品看比较
        #region 上下箭头对比 物品比较(对比同类物品)
        if (isCompose == true)
        {
            // Compare mode decides the badges and arrows in priority order: item in the current
            // favourite suit, item worn, otherwise a score comparison against what occupies the
            // same component.
            List<CItem> equipItems = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
            bool isFound = false;
            for (int i = 0; i < equipItems.Count; i++)
            {
                if (equip.ItemGuid == equipItems[i].ItemGuid)
                {
                    isFound = true;
                    break;
                }
            }

            // Favourite-suit membership is checked by guid in the suit at CurrentFavIndex only.
            var favData = GameManager.Instance.PlayerDataPool.SuitEquipData;
            bool equipInMyFav = false;
            if (favData!=null)
            {
                var currItem = favData.GetSuitEquipData(favData.CurrentFavIndex);
                if (currItem != null && currItem.GetItemByGuid(equip.ItemGuid)!=null)
                {
                    equipInMyFav = true;
                }
            }
            
            // A favourite-suit item shows only the second badge with no arrows, so it wins even
            // over a worn item.
            if (equipInMyFav)
            {
                m_SelfOrOther2.gameObject.SetActive(true);
                m_SelfOrOther.gameObject.SetActive(false);
                m_UpOrDownSpr.gameObject.SetActive(false);
                m_Sign.gameObject.SetActive(false);
            }
            else if (isFound)
            {
                //已装备
                m_SelfOrOther2.gameObject.SetActive(false);
                m_SelfOrOther.gameObject.SetActive(true);
                m_SelfOrOther.spriteName = "tips_sign_yizhuangbei";
                m_UpOrDownSpr.gameObject.SetActive(false);
                m_Sign.gameObject.SetActive(false);
            }
            else
            {
                int combatPower = 0;
                // In collect mode the reference score comes from the default suit first and is
                // then overwritten by the current favourite suit whenever that suit has an item in
                // the same component.
                if (isCollect)
                {
                    var currFavData = GameManager.Instance.PlayerDataPool.SuitEquipData;
                    if (currFavData != null)
                    {
                        var data = currFavData.GetSuitEquipData(currFavData.GetDefaultSuitEquipIndex());
                        if (data!=null)
                        {
                            var existItem = data.GetEquipedItemByComponent(equip.GetEquipAttrTab.Component);
                            if (existItem != null)
                            {
                                combatPower = existItem.GetCombatValue();
                            }
                        }
                        data = currFavData.GetSuitEquipData(currFavData.CurrentFavIndex);
                        if (data != null)
                        {
                            var existItem = data.GetEquipedItemByComponent(equip.GetEquipAttrTab.Component);
                            if (existItem != null)
                            {
                                combatPower = existItem.GetCombatValue();
                            }
                        }
                    }                    
                }
                else
                {
                    // Otherwise the first worn item with the same component gives the reference;
                    // if none is found the reference stays 0 and any positive score gives the
                    // green arrow.
                    for (int i = 0; i < equipItems.Count; i++)
                    {
                        if (equipItems[i].GetEquipAttrTab.Component == equip.GetEquipAttrTab.Component)
                        {
                            combatPower = equipItems[i].GetCombatValue();
                            break;
                        }
                    }
                }

                // Arrows are turned on before the comparison and turned off again only in the
                // equal case; for example 1200 against 1000 shows green plus the recommend badge,
                // 900 against 1000 shows red with no badge.
                m_UpOrDownSpr.gameObject.SetActive(true);
                m_Sign.gameObject.SetActive(true);
                if (equip.GetCombatValue() > combatPower)
                {
                    m_SelfOrOther.gameObject.SetActive(true);
                    m_SelfOrOther.spriteName = "tips_sign_tuijian";
                    m_UpOrDownSpr.spriteName = "tips_jiantou_green";
                    m_Sign.spriteName = "tips_jiantou_green";
                }
                else if (equip.GetCombatValue() < combatPower)
                {
                    m_SelfOrOther.gameObject.SetActive(false);
                    m_UpOrDownSpr.spriteName = "tips_jiantou_red";
                    m_Sign.spriteName = "tips_jiantou_red";
                }
                else
                {
                    m_SelfOrOther.gameObject.SetActive(false);
                    m_UpOrDownSpr.gameObject.SetActive(false);
                    m_Sign.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            m_SelfOrOther.gameObject.SetActive(false);
            m_UpOrDownSpr.gameObject.SetActive(false);
            m_Sign.gameObject.SetActive(false);
        }
        #endregion

        #region 装备部位

        // The part text depends on component 0 to 10, with 8 and 9 sharing one part string; any
        // other component leaves it empty.
        string partString = string.Empty;

        if (equipAttrTab.IsShenZhuang)
        {
            // Divine gear uses dictionary format 7223 filled with the tier (JieLvl) and the part
            // string.
            switch (equipAttrTab.Component)
            {
                case 0: partString = StrDictionary.GetClientDictionaryString(7223, equipAttrTab.JieLvl, StrDictionary.GetClientDictionaryString(1662182)); break;
                case 1: partString = StrDictionary.GetClientDictionaryString(7223, equipAttrTab.JieLvl, StrDictionary.GetClientDictionaryString(1662183)); break;
                case 2: partString = StrDictionary.GetClientDictionaryString(7223, equipAttrTab.JieLvl, StrDictionary.GetClientDictionaryString(1662184)); break;
                case 3: partString = StrDictionary.GetClientDictionaryString(7223, equipAttrTab.JieLvl, StrDictionary.GetClientDictionaryString(1662185)); break;
                case 4: partString = StrDictionary.GetClientDictionaryString(7223, equipAttrTab.JieLvl, StrDictionary.GetClientDictionaryString(1662186)); break;
                case 5: partString = StrDictionary.GetClientDictionaryString(7223, equipAttrTab.JieLvl, StrDictionary.GetClientDictionaryString(1662187)); break;
                case 6: partString = StrDictionary.GetClientDictionaryString(7223, equipAttrTab.JieLvl, StrDictionary.GetClientDictionaryString(1662188)); break;
                case 7: partString = StrDictionary.GetClientDictionaryString(7223, equipAttrTab.JieLvl, StrDictionary.GetClientDictionaryString(1662189)); break;
                case 8: partString = StrDictionary.GetClientDictionaryString(7223, equipAttrTab.JieLvl, StrDictionary.GetClientDictionaryString(1662190)); break;
                case 9: partString = StrDictionary.GetClientDictionaryString(7223, equipAttrTab.JieLvl, StrDictionary.GetClientDictionaryString(1662190)); break;
                case 10: partString = StrDictionary.GetClientDictionaryString(7223, equipAttrTab.JieLvl, StrDictionary.GetClientDictionaryString(1662191)); break;
                default: break;
            }
        }
        else
        {
            // Ordinary gear writes the tier number directly in front of the part string, for
            // example tier 7 followed by the part text.
            switch (equipAttrTab.Component)
            {
                case 0: partString = equipAttrTab.JieLvl.ToString() + StrDictionary.GetClientDictionaryString(1662182); break;
                case 1: partString = equipAttrTab.JieLvl.ToString() + StrDictionary.GetClientDictionaryString(1662183); break;
                case 2: partString = equipAttrTab.JieLvl.ToString() + StrDictionary.GetClientDictionaryString(1662184); break;
                case 3: partString = equipAttrTab.JieLvl.ToString() + StrDictionary.GetClientDictionaryString(1662185); break;
                case 4: partString = equipAttrTab.JieLvl.ToString() + StrDictionary.GetClientDictionaryString(1662186); break;
                case 5: partString = equipAttrTab.JieLvl.ToString() + StrDictionary.GetClientDictionaryString(1662187); break;
                case 6: partString = equipAttrTab.JieLvl.ToString() + StrDictionary.GetClientDictionaryString(1662188); break;
                case 7: partString = equipAttrTab.JieLvl.ToString() + StrDictionary.GetClientDictionaryString(1662189); break;
                case 8: partString = equipAttrTab.JieLvl.ToString() + StrDictionary.GetClientDictionaryString(1662190); break;
                case 9: partString = equipAttrTab.JieLvl.ToString() + StrDictionary.GetClientDictionaryString(1662190); break;
                case 10: partString = equipAttrTab.JieLvl.ToString() + StrDictionary.GetClientDictionaryString(1662191); break;
                default: break;
            }
        }        
        m_PartName.text = partString;
        #endregion

        #region 门派         

        if (m_JobName != null)
        {
            // The job requirement id selects a job row; when the row is missing a fixed dictionary
            // string is shown instead of a job name.
            int needSchoolValue = commonItemTab.MenPaiRequire;
            FB_ChangeJobBase temp = FB_ChangeJobBaseProvider.Instance.GetDataById(needSchoolValue);            
            if (temp != null)
            {
                // When EquipUtils returns a non-empty job tier string it is appended in
                // parentheses after the job name.
                if (string.IsNullOrEmpty(EquipUtils.GetChangJobLvl(needSchoolValue)))
                {
                    m_JobName.text = temp.MenPaiName;
                }
                else
                {
                    StringBuilder sb = MyStrBuilder.Get();
                    sb.Append(temp.MenPaiName);
                    sb.Append("(");
                    sb.Append(EquipUtils.GetChangJobLvl(needSchoolValue));
                    sb.Append(")");
                    string tmp = sb.ToString();
                    MyStrBuilder.Recycle(sb);
                    m_JobName.text = tmp;
                }
                            
                // The label colour marks whether the player's job meets the requirement as tested
                // by IsFitMenPai.
                if (IsFitMenPai(needSchoolValue) == false) //调用门派接口判断            
                {
                    m_JobName.color = Utils.GetColorByString("FF5D6B");
                }
                else
                {
                    m_JobName.color = Utils.GetColorByString("dac898");
                }
            }
            else
            {
                m_JobName.text = StrDictionary.GetClientDictionaryString(1662180);
            }       
        }
        #endregion

        #region 等级
        if (m_LevelValue != null)
        {
            // Divine gear compares the YuanShen level with MinYuanShenLevel, other gear compares
            // the player level with MinLevelRequire; a shortfall appends a dictionary string and
            // the missing amount, so required 60 at level 52 appends 8.
            int playerLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;            
            if (equipAttrTab.IsShenZhuang)
            {
                playerLevel = GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel;
                if (playerLevel >= commonItemTab.MinYuanShenLevel)
                {
                    m_LevelValue.color = Utils.GetColorByString("ffffff");      //没少于上限是　白色
                    m_LevelValue.text = Utils.GetShenZhuangLvlString(commonItemTab.MinYuanShenLevel);
                }
                else
                {
                    m_LevelValue.color = Utils.GetColorByString("ff0a0a");
                    StringBuilder sb = MyStrBuilder.Get();
                    sb.Append(Utils.GetShenZhuangLvlString(commonItemTab.MinYuanShenLevel));
                    sb.Append("(");
                    sb.Append(StrDictionary.GetClientDictionaryString(1662181));
                    sb.Append(commonItemTab.MinYuanShenLevel - playerLevel);
                    sb.Append(")");
                    string tmp = sb.ToString();
                    MyStrBuilder.Recycle(sb);
                    m_LevelValue.text = tmp;
                }
            }
            else
            {
                if (playerLevel >= commonItemTab.MinLevelRequire)
                {
                    m_LevelValue.color = Utils.GetColorByString("d8e4e5");      //没少于上限是　白色
                    m_LevelValue.text = Utils.GetLvlString(commonItemTab.MinLevelRequire);
                }
                else
                {
                    m_LevelValue.color = Utils.GetColorByString("FF5D6B");
                    StringBuilder sb = MyStrBuilder.Get();
                    sb.Append(Utils.GetLvlString(commonItemTab.MinLevelRequire));
                    sb.Append("(");
                    sb.Append(StrDictionary.GetClientDictionaryString(1662181));
                    sb.Append(commonItemTab.MinLevelRequire - playerLevel);
                    sb.Append(")");
                    string tmp = sb.ToString();
                    MyStrBuilder.Recycle(sb);
                    m_LevelValue.text = tmp;
                }
            }           
        }
        #endregion

        // The item description turns each "#r" marker into a newline; its label height feeds the
        // final background height in UpdateSize.
        m_DescLab.text = commonItemTab.Tips.Replace("#r", "\n");

        // All reused sections under the base, legend, extinct, diamond, ghost, soul-forge and
        // passive roots are hidden first so only sections rebuilt for this item can be active
        // during layout.
        HideAttrDataObj();

        // Section types are built in list order, and only the last one receives isEnd = true,
        // which the base, legend and ghost sections take as a parameter.
        for (int i = 0; i < nAttrTypeList.Count; i++)
        {
            bool isEnd = false;
            if (i == nAttrTypeList.Count - 1)
            {
                isEnd = true;
            }
            InitAttrData(nAttrTypeList[i], equip, bIsOther, nOtherItem, isEnd);
        }

        // Items with a positive guid get a real score, combat value plus section extras cast to
        // int; previews show the dictionary placeholder in both labels.
        if (equip.ItemGuid > 0)
        {
            m_BaseCombatPower = (equip as CItem).GetCombatValue();
            m_EquipValue.text = string.Format("{0}", (int)m_BaseCombatPower);
            int combatPower = (int)(m_BaseCombatPower + m_AddCombatPower);
            m_ScoreValue.text = combatPower.ToString() ;
        }
        else
        {
            m_EquipValue.text = string.Format("{0}", StrDictionary.GetClientDictionaryString(1662171));
            m_ScoreValue.text = string.Format("{0}", StrDictionary.GetClientDictionaryString(1662171));
        }

        // The title badge is hidden first and shown again only when one of the rules below
        // matches, so a badge from a previous item cannot remain.
        if (m_ItemTitle != null)
        {
            if (m_ItemTitle.gameObject.activeSelf == true)
            {
                m_ItemTitle.gameObject.SetActive(false);
            }

            if (equip != null && equipAttrTab != null)
            {
                // StartCount is the star count used by the badge rules below, for example a
                // red-quality weapon or chest piece with RMBAttribute above 0 and 2 stars gets one
                // badge and with 3 stars another.
                int jewelQualityNum = equip.StartCount;
                if (equipAttrTab.IsShenZhuang)
                {
                    if (equip.IsHongMengWeapon())
                    {
                        m_ItemTitle.spriteName = "Icon_tips22_0";
                        m_ItemTitle.gameObject.SetActive(true);
                    }
                    else
                    {
                        switch (equip.GetQuality())
                        {
                            case (int)ItemQuality.QUALITY_RED:
                                m_ItemTitle.gameObject.SetActive(true); 
                                m_ItemTitle.spriteName = "Icon_tips20_0";                                   //血红神装
                                break;
                            case (int)ItemQuality.QUALITY_GOLD:
                                m_ItemTitle.gameObject.SetActive(true);
                                m_ItemTitle.spriteName = "Icon_tips21_0";                                   //金灿神装
                                break;
                            default:
                                break;
                        }
                    }                    
                }
                else
                {
                    // Items with RMBAttribute above 0 get a badge only for components 0 and 3, red
                    // by star count and gold at 3 or more stars.
                    if (equipAttrTab.RMBAttribute > 0)
                    {
                        if (equipAttrTab.Component == 0 || equipAttrTab.Component == 3)
                        {
                            switch (equip.GetQuality())
                            {
                                case (int)ItemQuality.QUALITY_RED:
                                    if (jewelQualityNum <= 2)
                                    {
                                        m_ItemTitle.gameObject.SetActive(true);
                                        m_ItemTitle.spriteName = "";
                                        m_ItemTitle.spriteName = "Icon_tips17_0";                                   //紫上橙中
                                    }
                                    else
                                    {
                                        m_ItemTitle.gameObject.SetActive(true);
                                        m_ItemTitle.spriteName = "";
                                        m_ItemTitle.spriteName = "Icon_tips16_0";                                   //紫满橙
                                    }
                                    break;
                                case (int)ItemQuality.QUALITY_GOLD:
                                    if (jewelQualityNum >= 3)
                                    {
                                        m_ItemTitle.gameObject.SetActive(true);
                                        m_ItemTitle.spriteName = "";
                                        m_ItemTitle.spriteName = "Icon_tips14_0";                                   //金满星
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Other items get a badge only at 3 or more stars: red uses one sprite and
                        // gold, pink and the two tiered qualities share another.
                        switch (equip.GetQuality())
                        {
                            case (int)ItemQuality.QUALITY_RED:
                                if (jewelQualityNum >= 3)
                                {
                                    m_ItemTitle.gameObject.SetActive(true);
                                    m_ItemTitle.spriteName = "";
                                    m_ItemTitle.spriteName = "Icon_tips18_0";                                       //紫满橙
                                }
                                break;
                            case (int)ItemQuality.QUALITY_GOLD:
                            case (int)ItemQuality.QUALITY_PINK:
                            case (int)ItemQuality.QUALITY_CAILAN:
                            case (int)ItemQuality.QUALITY_CAIBAI:
                                if (jewelQualityNum >= 3)
                                {
                                    m_ItemTitle.gameObject.SetActive(true);
                                    m_ItemTitle.spriteName = "";
                                    m_ItemTitle.spriteName = "Icon_tips15_0";                                   //紫满星
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        // Layout runs last, after every section has been filled and activated, so heights read in
        // UpdateSize are current.
        UpdateSize();

    }

    /// <summary>
    /// Shows an ancient-god gem's base attributes only: diamond, description and legend roots are
    /// hidden, and for a missing table row the method returns with nothing filled.
    /// </summary>
    public void InitGuShenDiaBaseAttr(int tabId)
    {
        m_DiamonRoot.SetActive(false);
        m_DescRoot.SetActive(false);
        m_LegendRoot.SetActive(false);

        FB_OldGodDiamondBase data = FB_OldGodDiamondBaseProvider.Instance.GetDataById(tabId);
        if (data == null)
        {
            return;
        }
        #region 基础数据
        if (m_BaseTips != null)
        {
            GameObject baseDataP = null;
            if (m_BaseRoot.transform.childCount == 0)
            {
                baseDataP = NGUITools.AddChild(m_BaseRoot, m_BaseTips, false);
            }
            else
            {
                baseDataP = m_BaseRoot.transform.GetChild(0).gameObject;
            }
            BaseDataTips baseData = CheckAndAddComp<BaseDataTips>(baseDataP);
            baseData.InitGuShenDiamondBaseAttr(data.ID, true, false);
        }
        #endregion
    }

    /// <summary>
    /// Shows an ancient-god item: base attributes come from the unit id and guid, and the legend
    /// section shows a random-attribute preview for a guid of 0 or less, or the real rolled
    /// attributes when the unit has any.
    /// </summary>
    public void InitGuShenEquip(SMDOldGodItemUnit vSameComponentUnit)
    {
        m_DiamonRoot.SetActive(false);
        m_DescRoot.SetActive(false);
        m_LegendRoot.SetActive(true);
        if(vSameComponentUnit == null)
        {
            return;
        }

        FB_OldGodItemBase data = FB_OldGodItemBaseProvider.Instance.GetDataById(vSameComponentUnit.Id);
        if (data == null)
        {
            return;
        }
        
        #region 基础数据
        if (m_BaseTips != null)
        {
            GameObject baseDataP = null;
            if (m_BaseRoot.transform.childCount == 0)
            {
                baseDataP = NGUITools.AddChild(m_BaseRoot, m_BaseTips, false);
            }
            else
            {
                baseDataP = m_BaseRoot.transform.GetChild(0).gameObject;
            }
            BaseDataTips baseData = CheckAndAddComp<BaseDataTips>(baseDataP);
            baseData.InitGuShenBaseAttr(vSameComponentUnit.Id, vSameComponentUnit.Guid,true,false);
        }
        #endregion

        #region 神迹
        if (m_LegendTips != null)
        {
            GameObject miracleObj = null;
            if (m_LegendRoot.transform.childCount == 0)
            {
                miracleObj = NGUITools.AddChild(m_LegendRoot, m_LegendTips, false);
            }
            else
            {
                miracleObj = m_LegendRoot.transform.GetChild(0).gameObject;
            }
            LegendOrXiLianTips miracleTips = CheckAndAddComp<LegendOrXiLianTips>(miracleObj);

            // A positive guid whose attribute list is null or empty leaves the legend section
            // unfilled.
            if (vSameComponentUnit.Guid <= 0)
            {
                //预览
                miracleTips.InitRandomMiracleAttr(data,true);
            }
            else if (vSameComponentUnit.AttrAndValue != null && vSameComponentUnit.AttrAndValue.Count > 0)
            {
                //神迹预览
                miracleTips.InitMiracleAttr(vSameComponentUnit, true);
            }
        }
        #endregion
        
        // The scroll view is reset because section contents changed without going through an
        // UpdateSize pass.
        m_ScrollView.ResetPosition();
    }

    //得到评分
    private void SetSign(int nCombatValue)
    {
        // Sets arrows for a shop item score against the first worn item in the same component as
        // the shown item; if that worn item is the shown one it returns with arrows unchanged.
        List<CItem> items = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        int port = 0;
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].GetEquipAttrTab.Component == m_ItemCtrl.Item.GetEquipAttrTab.Component)
            {
                if (m_ItemCtrl.Item.ItemGuid == items[i].ItemGuid)
                {
                    return;
                }
                else
                {
                    port = items[i].GetCombatValue();
                }
                break;
            }
        }

        #region 对比上下箭头

        // Rules match the compare branch of Init: higher shows green and recommend, lower shows
        // red, equal hides everything; with no worn item in that component the reference is 0.
        m_UpOrDownSpr.gameObject.SetActive(true);
        m_Sign.gameObject.SetActive(true);
        if (nCombatValue > port)
        {
            m_SelfOrOther.gameObject.SetActive(true);
            m_SelfOrOther.spriteName = "tips_sign_tuijian";
            m_UpOrDownSpr.spriteName = "tips_jiantou_green";
            m_Sign.spriteName = "tips_jiantou_green";
        }
        else if (nCombatValue < port)
        {
            m_SelfOrOther.gameObject.SetActive(false);
            m_UpOrDownSpr.spriteName = "tips_jiantou_red";
            m_Sign.spriteName = "tips_jiantou_red";
        }
        else
        {
            m_SelfOrOther.gameObject.SetActive(false);
            m_UpOrDownSpr.gameObject.SetActive(false);
            m_Sign.gameObject.SetActive(false);
        }
        #endregion
    }

    #region 隐藏属性
    /// <summary>
    /// Deactivates every child under these roots, not just the first, so old instances cannot count
    /// in the layout pass.
    /// </summary>
    private void HideAttrDataObj()
    {
        for (int i = 0; i < m_BaseRootTr.childCount; i++)
        {
            m_BaseRootTr.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < m_LegendRootTr.childCount; i++)
        {
            m_LegendRootTr.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < m_ExtinctAttrRootTr.childCount; i++)
        {
            m_ExtinctAttrRootTr.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < m_DiamonRootTr.childCount; i++)
        {
            m_DiamonRootTr.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < m_EquipGhostRootTr.childCount; i++)
        {
            m_EquipGhostRootTr.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < m_EquipZhuHunRootTr.childCount; i++)
        {
            m_EquipZhuHunRootTr.GetChild(i).gameObject.SetActive(false);
        }

        if(m_EquipPassiveRoot != null)
        {
            for (int i = 0; i < m_EquipPassiveRootTr.childCount; i++)
            {
                m_EquipPassiveRootTr.GetChild(i).gameObject.SetActive(false);
            }
        }

    }
    #endregion

    #region 初始化属性项
    /// <summary>
    /// Routes one attribute type to its builder, using the other-player data when bIsOther is set
    /// and the local data otherwise; unknown types do nothing.
    /// </summary>
    private void InitAttrData(int type,CItem vEquip,bool bIsOther,ShowItem nOtherEquip,bool bIsEnd)
    {
        switch ((EquipAttrType)type)
        {
            case EquipAttrType.BaseAttr:
                InitBaseAttr(vEquip, bIsOther, bIsEnd, nOtherEquip);
                break;
            case EquipAttrType.LegendAttr:
                InitLegendAttr(vEquip, bIsEnd);
                break;
            case EquipAttrType.ExtinctAttr:
                InitExtinctAttr(vEquip, bIsOther, nOtherEquip);
                break;
            case EquipAttrType.EquipGhostAttr:
                InitEquipGhostAttr(vEquip, bIsEnd, bIsOther, nOtherEquip);
                break;
            case EquipAttrType.ZhuHunAttr:
                InitZhuHunAttr(vEquip, bIsOther, nOtherEquip);
                break;
            case EquipAttrType.DiamondAttr:
                // For another player's item the VIP level is found by matching the item guid in
                // the shown-equipment list; -1 remains when no entry matches.
                if (bIsOther)
                {
                    int nVipLvl = -1;   //对方VIP
                    List<ChatShowEquip> chatShowEquipLst = GameManager.gameManager.OtherPlayerData.ShowEquipList;
                    for (int i = 0; i < chatShowEquipLst.Count; i++)
                    {
                        if (nOtherEquip != null)
                        {
                            if (chatShowEquipLst[i].Equip.ItemGuid == nOtherEquip.Equip.ItemGuid)
                            {
                                nVipLvl = chatShowEquipLst[i].VipLvl;
                                break;
                            }
                        }
                        else
                        {
                            if (chatShowEquipLst[i].Equip.ItemGuid == vEquip.ItemGuid)
                            {
                                nVipLvl = chatShowEquipLst[i].VipLvl;
                                break;
                            }
                        }
                    }
                    if (nOtherEquip != null)
                    {
                        InitDiamondAttr(nOtherEquip.Equip, false, nVipLvl, nOtherEquip);
                    }
                    else
                    {
                        InitDiamondAttr(vEquip, false, nVipLvl);
                    }
                }
                else
                {
                    InitDiamondAttr(vEquip, false);
                }
                break;
            case EquipAttrType.XiLianAttr:
                if (bIsOther)
                {
                    InitXiLianAttr(null, nOtherEquip);
                }
                else
                {
                    InitXiLianAttr(vEquip);
                }
                break;
            case EquipAttrType.StoneAttr:
                if (bIsOther)
                {
                    InitStoneAttrOther(nOtherEquip);
                }
                else
                {
                    InitStoneAttr(vEquip);
                }
                break;
            case EquipAttrType.FusionAttr:
                if (bIsOther)
                {
                    InitFusionAttrOther(nOtherEquip);
                }
                else
                {
                    InitFusionAttr(vEquip);
                }
                break;
            case EquipAttrType.ShenZhuangAttr:
                InitShenZhuangAttr(vEquip);
                break;
            case EquipAttrType.EquipPassiveDesc:
                InitEquipPassiveDesc(vEquip);
                break;
            case EquipAttrType.ShenZhuangStrengthenAttr:
                InitShenZhuangStrengthAttr(vEquip);
                break;
            default:
                break;
        }
    }
    #endregion

    #region 基础数据属性
    /// <summary>
    /// Returns true when there is no requirement (-1) or when the player's job id has the same tens
    /// group and is at least the requirement; for example job 23 meets 21 but not 31 or 24.
    /// </summary>
    public static bool IsFitMenPai(int nMenPaiRequire)
    {        
        if (nMenPaiRequire == -1)
        {
            return true;
        }

        int bigMenPai = GameManager.gameManager.PlayerDataPool.ChangeJobId;
        if (bigMenPai / 10 == nMenPaiRequire / 10 && bigMenPai >= nMenPaiRequire)
        {
            return true;
        }

        return false;
    }

    //基础数据　评分　需求等级　门派　部位 名称颜色
    private void InitBaseAttr(CItem nEquip, bool bIsOther, bool bIsEnd, ShowItem nOtherEquip)
    {
        // The base section is shown for another player's item whenever its show data exists, and
        // for an own item when any of the four table attribute values is above 0.
        if (m_BaseTips != null && m_BaseRoot != null)
        {
            bool showBaseAttr = false;
            if (bIsOther)
            {
                if (nOtherEquip != null)
                {
                    showBaseAttr = true;
                }
            }
            else
            {
                // Each check only sets the flag, so one positive attribute is enough.
                if (nEquip.GetEquipAttrTab.Attribute0Value > 0)
                {
                    showBaseAttr = true;
                }
                if (nEquip.GetEquipAttrTab.Attribute1Value > 0)
                {
                    showBaseAttr = true;
                }
                if (nEquip.GetEquipAttrTab.Attribute2Value > 0)
                {
                    showBaseAttr = true;
                }
                if (nEquip.GetEquipAttrTab.Attribute3Value > 0)
                {
                    showBaseAttr = true;
                }
            }

            if (showBaseAttr)
            {
                GameObject go = null;
                if (m_BaseRootTr.childCount > 0)
                {
                    go = m_BaseRootTr.GetChild(0).gameObject;
                }
                else
                {
                    go = NGUITools.AddChild(m_BaseRoot, m_BaseTips, false);
                }

                go.SetActive(true);
                BaseDataTips baseData = CheckAndAddComp<BaseDataTips>(go);
                // Only the extra score is collected here, since the base part comes from the
                // item's own combat value later.
                baseData.Init(nEquip, bIsOther, bIsEnd, nOtherEquip, m_isHeChengUI);
                m_AddCombatPower += baseData.AddCombatPower;
            }
        }
    }

    //神迹属性
    private void InitLegendAttr(CItem vEquip, bool bIsEnd)
    {
        // Component 10 items never get a legend section.
        if (vEquip.GetEquipAttrTab.Component == 10)
        {
            return;
        }

        GameObject go = null;
        if (m_LegendRootTr.childCount > 0)
        {
            go = m_LegendRootTr.GetChild(0).gameObject;
        }
        else
        {
            go = NGUITools.AddChild(m_LegendRoot, m_LegendTips, false);
        }
        // The section starts hidden with zero height, so it only takes space when a branch below
        // activates it.
        go.SetActive(false);
        LegendOrXiLianTips legendTips = CheckAndAddComp<LegendOrXiLianTips>(go);
        legendTips.LegendAttrHeight = 0;
        if (m_LegendRoot != null && m_LegendTips != null)
        {
            //预览
            if (vEquip.ArtifactAttrList == null || vEquip.ItemGuid < 0)
            {
                // Preview items of quality 3 or higher show a random legend preview without adding
                // any score; real items show only when they have at least one rolled attribute,
                // and add its extra score.
                if (vEquip.GetCommonItemTab.Quality >= 3)
                {                  
                    go.SetActive(true);  
                    legendTips.InitRandomMiracleAttr(vEquip);
                }
            }
            else
            {
                if (vEquip.ArtifactAttrList != null && vEquip.ArtifactAttrList.Count > 0)
                {
                    go.SetActive(true);
                    legendTips.Init(vEquip, bIsEnd);
                    m_AddCombatPower += legendTips.AddCombatPower;                    
                }
            }
        }
    }

    //灵饰洗练数据
    private void InitXiLianAttr(CItem vEquip, ShowItem nShowItem = null)
    {
        // The refining section reuses the legend prefab under its own root, because the same
        // LegendOrXiLianTips component draws both kinds.
        GameObject go = null;
        if (m_XiLianRootTr.childCount > 0)
        {
            go = m_XiLianRootTr.GetChild(0).gameObject;
        }
        else
        {
            go = NGUITools.AddChild(m_XiLianRoot, m_LegendTips, false);
        }
        go.SetActive(false);
        LegendOrXiLianTips xiLianTips = CheckAndAddComp<LegendOrXiLianTips>(go);
        xiLianTips.XiLianAttrHeight = 0;
        if (m_XiLianRoot != null && m_LegendTips != null)
        {
            // Own items must be worn: the part index comes from the equipment pack, cached
            // refining values are read for that part, and the section is shown only when
            // EquipUtils reports displayable entries.
            if (nShowItem == null)
            {
                if (vEquip.GetEquipAttrTab.Component == 10)
                {
                    return;
                }
                bool isInEquipPack = false;
                List<CItem> cItemList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
                for (int i = 0; i < cItemList.Count; i++)
                {
                    if (cItemList[i].ItemGuid == vEquip.ItemGuid)
                    {
                        isInEquipPack = true;
                        break;
                    }
                }
                if (isInEquipPack)
                {
                    int nEquipPart = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vEquip.ItemGuid);                    
                    List<long> cacheValue = GameManager.gameManager.PlayerDataPool.GetXiLianAttr(nEquipPart);
                    List<long> showSkillLst = new List<long>();
                    #region 得到可显示的洗练自动
                    if (EquipUtils.IsHaveXiLianAttr(cacheValue,ref showSkillLst))
                    {
                        go.SetActive(true);
                        xiLianTips.InitXiLianAttr(showSkillLst);
                        m_AddCombatPower += xiLianTips.AddCombatPower;
                    }
                    #endregion
                }
            }
            else
            {
                if (nShowItem.Equip.GetEquipAttrTab.Component == 10)
                {
                    return;
                }

                // Another player's refining list is shown as supplied; a null list leaves the
                // section hidden.
                if (nShowItem.XiLianAttrList == null)
                {
                    return;
                }
                go.SetActive(true);
                xiLianTips.InitXiLianAttr(nShowItem.XiLianAttrList);
                m_AddCombatPower += xiLianTips.AddCombatPower;
            }
        }
    }

    //融合技能属性
    private void InitFusionAttr(CItem vEquip)
    {
        // The highest activated fusion level is found by testing each fusion base id against an id
        // built as base * 100 + component, so base 3 on component 4 tests 304.
        var allFusionList = GameManager.gameManager.PlayerDataPool.EquipFusionData;
        int maxLv = 0;
        int componet = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vEquip.ItemGuid);
        int id = 0;
        for (int i = 0; i < allFusionList.Count; i++)
        {
            id = allFusionList[i].FustionBaseId * 100 + componet;
            if (GameManager.gameManager.EquipFusionManager.IsActivited(id, allFusionList[i].FustionBaseId))
            {
                if (maxLv < allFusionList[i].FustionBaseId)
                {
                    maxLv = allFusionList[i].FustionBaseId;
                }
            }
        }
        // No fusion section for component 10, for items the player is not wearing, or when no
        // fusion level is active.
        if (vEquip.GetEquipAttrTab.Component == 10 || !vEquip.IsPlayerEquiped() ||
            maxLv == 0)
        {
            return;
        }
        if (m_FusionRoot != null && m_FusionTips != null)
        {
            GameObject go = null;
            if (m_FusionRootTr.childCount > 0)
            {
                go = m_FusionRootTr.GetChild(0).gameObject;
            }
            else
            {
                go = NGUITools.AddChild(m_FusionRoot, m_FusionTips, false);
            }
            FusionTipsItem fusionTipsItem = CheckAndAddComp<FusionTipsItem>(go);
            fusionTipsItem.Init(maxLv, componet);
        }
    }

    //融合技能属性(对方)
    private void InitFusionAttrOther(ShowItem showItem)
    {
        // For another player the highest activated entry is tracked together with its record,
        // which is passed on with the full list.
        if (showItem.EquipFusionDataList != null && showItem.EquipFusionDataList.Count > 0)
        {
            int maxLv = 0;
            int componet = showItem.Equip.GetEquipAttrTab.Component;
            int id = 0;
            SMDEquipFusionData curEquipFusion = null;
            for (int i = 0; i < showItem.EquipFusionDataList.Count; i++)
            {
                id = showItem.EquipFusionDataList[i].FustionBaseId * 100 + componet;
                if (GameManager.gameManager.EquipFusionManager.OtherPlayerIsActivited(id, showItem.EquipFusionDataList[i]))
                {
                    if (maxLv < showItem.EquipFusionDataList[i].FustionBaseId)
                    {
                        curEquipFusion = showItem.EquipFusionDataList[i];
                        maxLv = showItem.EquipFusionDataList[i].FustionBaseId;
                    }
                }
            }
            if (showItem.Equip.GetEquipAttrTab.Component == 10 || maxLv == 0)
            {
                return;
            }
            if (m_FusionRoot != null && m_FusionTips != null)
            {
                GameObject go = null;
                if (m_FusionRootTr.childCount > 0)
                {
                    go = m_FusionRootTr.GetChild(0).gameObject;
                }
                else
                {
                    go = NGUITools.AddChild(m_FusionRoot, m_FusionTips, false);
                }
                FusionTipsItem fusionTipsItem = CheckAndAddComp<FusionTipsItem>(go);
                fusionTipsItem.InitOtherPlayer(maxLv, componet, curEquipFusion, showItem.EquipFusionDataList);
            }
        }
    }

    //宝石属性
    private void InitStoneAttr(CItem vEquip)
    {
        // Stone-set effects are shown only for worn items outside component 10, and only when the
        // pack reports a slot for the guid.
        if (vEquip.GetEquipAttrTab.Component == 10 || !vEquip.IsPlayerEquiped() )
        {
            return;
        }

        if (m_StoneRoot != null && m_StoneTips != null)
        {
            GameObject go = null;
            int suitComponent = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vEquip.ItemGuid);
            if (suitComponent == -1) 
            {
                return;
            }
            //得到组合数据
            List<EquipSetStone> tempStoneData = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(suitComponent);
            // showIndex counts the effects actually shown, so the nth qualifying hole reuses the
            // nth child under the stone root or adds a new one; holes that fail any check take no
            // slot.
            int showIndex = 0;
            if (tempStoneData != null && tempStoneData.Count > 0)
            {
                for (int i = 0; i < tempStoneData.Count; i++)
                {
                    if (tempStoneData[i].Id > 0
                        && EquipSetStoneManager.CheckCanSetStone(vEquip, i)
                        && EquipSetStoneManager.CheckCanActiveGroupAttr(vEquip, tempStoneData[i].HoleIndex))
                    {
                        var tuple = GameManager.gameManager.EquipSetStoneManager.GetSuitedTab(tempStoneData[i].EquipComponent, tempStoneData[i].HoleIndex);
                        FB_EquipSetStoneGroupAttr curSuitedStoneGroup = tuple.Item1;
                        var curSuitedCountMinus1 = tuple.Item2;
                        if (curSuitedStoneGroup != null)
                        {
                            // A hole qualifies when it holds a stone (Id above 0), the item allows
                            // a stone at that index, and the group attribute can activate for that
                            // hole.
                            if (m_StoneRootTr.childCount > showIndex)
                            {
                                go = m_StoneRootTr.GetChild(showIndex).gameObject;
                            }
                            else
                            {
                                go = NGUITools.AddChild(m_StoneRoot, m_StoneTips, false);
                            }
                            StoneEffectItem stoneAttri = CheckAndAddComp<StoneEffectItem>(go);
                            stoneAttri.InitStoneEffect(curSuitedStoneGroup, curSuitedCountMinus1, null, tempStoneData[i].EquipComponent, true);
                            m_AddCombatPower += stoneAttri.AddCombatPower;
                            showIndex++;
                        }
                    }
                }
            }
        }
    }

    //宝石属性(对方)
    private void InitStoneAttrOther(ShowItem  showItem)
    {
        // Another player's stone data is a list of groups; a group qualifies when its first entry
        // holds a stone and a suited table row is found, and the same showIndex reuse applies.
        if (m_StoneRoot != null && m_StoneTips != null)
        {
            GameObject go = null;
            int showIndex = 0;
            if (showItem.EquipSuitDataList != null && showItem.EquipSuitDataList.Count > 0)
            {
                for (int i = 0; i < showItem.EquipSuitDataList.Count; i++)
                {
                    if (showItem.EquipSuitDataList[i][0].Id > 0)
                    {
                        var tuple = GameManager.gameManager.EquipSetStoneManager.OtherPlayerGetSuitedTab(showItem.EquipSuitDataList[i]);
                        FB_EquipSetStoneGroupAttr curSuitedStoneGroup = tuple.Item1;
                        var curSuitedCountMinus1 = tuple.Item2;
                        if (curSuitedStoneGroup != null)
                        {
                            if (m_StoneRootTr.childCount > showIndex)
                            {
                                go = m_StoneRootTr.GetChild(showIndex).gameObject;
                            }
                            else
                            {
                                go = NGUITools.AddChild(m_StoneRoot, m_StoneTips, false);
                            }
                            StoneEffectItem stoneEffectTip = CheckAndAddComp<StoneEffectItem>(go);
                            stoneEffectTip.InitOtherPlayerStoneEffect(showItem, curSuitedStoneGroup, curSuitedCountMinus1, null, true);
                            m_AddCombatPower += stoneEffectTip.AddCombatPower;
                            showIndex++;
                        }
                    }
                }
            }
        }
    }

    //湮灭属性
    private void InitExtinctAttr(CItem nEquip, bool bIsOther, ShowItem nOtherEquip)
    {
        // The extinct section is shown whenever RMBAttribute is -1 or above, checked on the other
        // player's equipment or on the own item.
        if (m_ExtinctAttrRoot != null && m_ExtinctAttrTips != null)
        {
            bool showExtinctAttr = false;            

            if (bIsOther)
            {
                if(nOtherEquip.Equip.GetEquipAttrTab.RMBAttribute > -1)
                {
                    showExtinctAttr = true;
                }
            }
            else
            {
                if (nEquip.GetEquipAttrTab.RMBAttribute > -1)
                {
                    showExtinctAttr = true;
                }
            }

            if (showExtinctAttr)
            {
                GameObject go = null;
                if (m_ExtinctAttrRootTr.childCount > 0)
                {
                    go = m_ExtinctAttrRootTr.GetChild(0).gameObject;
                }
                else
                {
                    go = NGUITools.AddChild(m_ExtinctAttrRoot, m_ExtinctAttrTips, false);
                }
                go.SetActive(true);
                ExtinctAttrTip extinctTips = CheckAndAddComp<ExtinctAttrTip>(go);
                // For another player the synthesis flag is passed as false regardless of
                // m_isHeChengUI.
                if (bIsOther)
                {
                    extinctTips.InitEquipExtinctAttr(nEquip,nOtherEquip, false);
                }
                else
                {
                    extinctTips.InitEquipExtinctAttr(nEquip, null, m_isHeChengUI);
                }

            }
        }
    }

    //装备附灵属性
    private void InitEquipGhostAttr(CItem vEquip, bool bIsEnd, bool bIsOther, ShowItem nOtherEquip = null)
    {
        // Component 10 is always skipped; own items must also be worn, while another player's
        // items skip that check.
        if (vEquip.GetEquipAttrTab.Component == 10 || (!bIsOther && !vEquip.IsPlayerEquiped()))
        {
            return;
        }
        if (m_EquipGhostAttrTips != null && m_EquipGhostRoot != null)
        {
            GameObject go = null;
            if (m_EquipGhostRootTr.childCount > 0)
            {
                go = m_EquipGhostRootTr.GetChild(0).gameObject;
            }
            else
            {
                go = NGUITools.AddChild(m_EquipGhostRoot, m_EquipGhostAttrTips, false);
            }
            EquipGhostAttrTip equipGhostTips = CheckAndAddComp<EquipGhostAttrTip>(go);
            equipGhostTips.InitEquipGhostAttr(vEquip, bIsEnd, bIsOther, nOtherEquip, m_isHeChengUI);
            m_AddCombatPower += equipGhostTips.AddCombatPower;
        }
    }

    //装备神兵附灵属性
    private void InitZhuHunAttr(CItem vEquip, bool bIsOther, ShowItem nOtherEquip)
    {
        // Own items must be worn and have a table row; components 2, 8, 9 and 10 never show a
        // soul-forge section.
        if (!bIsOther)
        {
            if (!vEquip.IsPlayerEquiped())
            {
                return;
            }

            FB_EquipAttr equipAttr = vEquip.GetEquipAttrTab;
            if (equipAttr == null)
            {
                return;
            }

            switch (equipAttr.Component)
            {
                case 2:
                case 8:
                case 9:
                case 10:
                    return;
            }

            // The section is shown when either the shen-bing level or the bao-shi level of that
            // component is above 0.
            if (m_EquipZhuHunRoot != null && m_ZhuHunAttrTips != null)
            {
                //显示物品可以显示的
                if (GetZhuHunLowLevelByComponent(equipAttr.Component) > 0 || GetZhuHunHighLevelByComponent(equipAttr.Component) > 0)
                {
                    GameObject go = null;
                    if (m_EquipZhuHunRootTr.childCount > 0)
                    {
                        go = m_EquipZhuHunRootTr.GetChild(0).gameObject;
                    }
                    else
                    {
                        go = NGUITools.AddChild(m_EquipZhuHunRoot, m_ZhuHunAttrTips, false);
                    }
                    ZhuHunAttrTip equipGhostTips = CheckAndAddComp<ZhuHunAttrTip>(go);
                    if (equipGhostTips != null)
                    {
                        equipGhostTips.InitZhuHunAttr(vEquip, null);
                    }
                }
            }
        }
        else
        {
            // For another player the same component rule applies, using the levels stored in the
            // show data.
            if (nOtherEquip == null)
                return;
            switch (nOtherEquip.Componet)
            {
                case 2:
                case 8:
                case 9:
                case 10:
                    return;
            }

            if (m_EquipZhuHunRoot != null && m_ZhuHunAttrTips != null)
            {
                //显示物品可以显示的
                if (nOtherEquip.ZhuHunShenBingLevel > 0 || nOtherEquip.ZhuHunBaoshiLevel > 0)
                {
                    GameObject go = null;
                    if (m_EquipZhuHunRootTr.childCount > 0)
                    {
                        go = m_EquipZhuHunRootTr.GetChild(0).gameObject;
                    }
                    else
                    {
                        go = NGUITools.AddChild(m_EquipZhuHunRoot, m_ZhuHunAttrTips, false);
                    }
                    ZhuHunAttrTip equipGhostTips = CheckAndAddComp<ZhuHunAttrTip>(go);
                    if (equipGhostTips != null)
                    {
                        equipGhostTips.InitZhuHunAttr(vEquip, nOtherEquip);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads the per-component level with a bounds check, so a component past the end of the list
    /// gives 0; for example 10 entries and component 10 gives 0.
    /// </summary>
    private int GetZhuHunLowLevelByComponent(int vComponent)
    {
        int nLevel = 0;
        if (GameManager.gameManager.PlayerDataPool.EquipShenBingLevel.Count > vComponent)
        {
            nLevel = GameManager.gameManager.PlayerDataPool.EquipShenBingLevel[vComponent];
        }
        return nLevel;
    }

    private int GetZhuHunHighLevelByComponent(int vComponent)
    {
        int nLevel = 0;
        if (GameManager.gameManager.PlayerDataPool.EquipBaoShiLevel.Count > vComponent)
        {
            nLevel = GameManager.gameManager.PlayerDataPool.EquipBaoShiLevel[vComponent];
        }
        return nLevel;
    }

    //镶嵌宝石属性
    private void InitDiamondAttr(CItem vEquipItem, bool bIsCompare = false, int nVipLvl_Other = 0, ShowItem nOtherItem = null)
    {
        // The diamond section is always shown when its prefab and root exist; the dispatcher
        // passes bIsCompare as false, and own items get VIP level 0 by default.
        if (m_DiamonTips != null && m_DiamonRoot != null)
        {
            GameObject go = null;
            if (m_DiamonRootTr.childCount > 0)
            {
                go = m_DiamonRootTr.GetChild(0).gameObject;
            }
            else
            {
                go = NGUITools.AddChild(m_DiamonRoot, m_DiamonTips, false);
            }

            go.SetActive(true);
            DiamondInlayedTips diamondAttrTips = CheckAndAddComp<DiamondInlayedTips>(go);
            diamondAttrTips.Init(vEquipItem, bIsCompare, nVipLvl_Other, nOtherItem);
            m_AddCombatPower += diamondAttrTips.AddCombatPower;
        }
    }

    //神装属性
    private void InitShenZhuangAttr(CItem vEquip)
    {
        // Only divine gear outside component 10 with both a root and a prefab gets this section.
        if (!vEquip.GetEquipAttrTab.IsShenZhuang)
        {
            return;
        }
        if (vEquip.GetEquipAttrTab.Component == 10)
        {
            return;
        }
        if (m_ShenZhuangRoot == null || m_ShenZhuangAttrTips == null)
        {
            return;
        }

        GameObject go = null;
        if (m_ShenZhuangRootTr.childCount > 0)
        {
            go = m_ShenZhuangRootTr.GetChild(0).gameObject;
        }
        else
        {
            go = NGUITools.AddChild(m_ShenZhuangRoot, m_ShenZhuangAttrTips, false);
        }
        // The section starts hidden with zero height so it takes no space unless a branch below
        // activates it.
        go.SetActive(false);
        ShenZhuangAttrTip shenZhuangTips = CheckAndAddComp<ShenZhuangAttrTip>(go);
        shenZhuangTips.ShenZhuangAttrHeight = 0;
        //预览
        if (vEquip.ArtifactAttrList == null || vEquip.ItemGuid < 0 || vEquip.ArtifactAttrList.Count < 3)
        {
            // Fewer than 3 rolled attributes, a negative guid or no list counts as a preview;
            // quality 3 or higher then shows a random preview with no score, otherwise real
            // attributes are shown and their base score is added as extra.
            if (vEquip.GetCommonItemTab.Quality >= 3)
            {
                go.SetActive(true);
                shenZhuangTips.InitRandomShenZhuangAttr(vEquip);
            }
        }
        else if (vEquip.ArtifactAttrList != null && vEquip.ArtifactAttrList.Count > 0)
        {
            go.SetActive(true);
            shenZhuangTips.InitShenZhuangAttr(vEquip);
            m_AddCombatPower += shenZhuangTips.BaseCombatPower;
        }
    }

    //装备特性描述
    private void InitEquipPassiveDesc(CItem vEquip)
    {
        // A first passive description index below 0 means the item has no passive text, so no
        // section is built.
        if (vEquip.GetEquipAttrTab == null)
        {
            return;
        }
        if (vEquip.GetEquipAttrTab.GetPassiveSkillDesList(0) < 0)
        {
            return;
        }
        if (m_EquipPassiveAttrTips != null)
        {
            EquipPassiveTip passiveTip;
            // A new child is activated directly; an existing child is reused with its
            // SetRootObjActive(true) called before it is filled.
            if (m_EquipPassiveRootTr.childCount == 0)
            {
                GameObject go = NGUITools.AddChild(m_EquipPassiveRoot, m_EquipPassiveAttrTips, false);
                passiveTip = CheckAndAddComp<EquipPassiveTip>(go);
                go.SetActive(true);
            }
            else
            {
                passiveTip = CheckAndAddComp<EquipPassiveTip>(m_EquipPassiveRootTr.GetChild(0).gameObject);
                passiveTip.SetRootObjActive(true);
            }
            passiveTip.InitEquipPassiveDesc(vEquip);
        }
    }

    //神装强化属性
    private void InitShenZhuangStrengthAttr(CItem vEquip)
    {
        // Strengthen attributes need the player's own divine gear in a pack slot with a level
        // above 0; the level is read from the per-slot ShenZhuang list.
        if (!vEquip.GetEquipAttrTab.IsShenZhuang || !vEquip.IsMyEquip())
        {
            return;
        }
        int equipSlot = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vEquip.ItemGuid);
        int strengthenLevel = -1;
        if (equipSlot >= 0)
        {
            strengthenLevel = GameManager.Instance.PlayerDataPool.ShenZhuangData.ShenZhuangLevel[equipSlot];
        }
        if (strengthenLevel <= 0)
        {
            return;
        }
        if (m_ShenZhuangStrengthenRoot == null || m_ShenZhuangAttrTips == null)
        {
            return;
        }

        GameObject go = null;
        if (m_ShenZhuangStrengthenRootTr.childCount > 0)
        {
            go = m_ShenZhuangStrengthenRootTr.GetChild(0).gameObject;
        }
        else
        {
            // The same divine-gear prefab is instantiated under the strengthen root, and its base
            // score counts as extra.
            go = NGUITools.AddChild(m_ShenZhuangStrengthenRoot, m_ShenZhuangAttrTips, false);
        }
        ShenZhuangAttrTip strengthenTips = CheckAndAddComp<ShenZhuangAttrTip>(go);
        strengthenTips.InitShenZhuangStrengthenAttr(vEquip);
        m_AddCombatPower += strengthenTips.BaseCombatPower;
    }
    #endregion

    #region 刷新Tips大小
    /// <summary>
    /// 刷新战甲
    /// </summary>
    private void UpdateSizeZhanJia()
    {
        // Stacks the armor sections in a fixed order, placing each active root 10 units below the
        // running total and adding its height, and remembers the last one that sets eType so its
        // trailing line can be hidden.
        int bgHeight = BG_MINI;
        int bgPosY = 0;
        EquipAttrType eType = EquipAttrType.BaseAttr;
        #region 基础属性
        if (m_BaseRootTr.childCount > 0)
        {
            BaseDataTips baseTips = CheckAndAddComp<BaseDataTips>(m_BaseRootTr.GetChild(0).gameObject);
            if (baseTips.gameObject.activeSelf)
            {
                bgPosY += baseTips.BaseDataPanelHeight;
            }
        }
        #endregion
        #region 战甲属性
        // The armor attribute block moves the running height but leaves eType unchanged.
        if (m_ZhanJiaRootTr.childCount > 0)
        {
            ZhanJiaDataTips extinctTips = CheckAndAddComp<ZhanJiaDataTips>(m_ZhanJiaRootTr.GetChild(0).gameObject);
            if (extinctTips.gameObject.activeSelf)
            {
                bgPosY += 10;
                m_ZhanJiaRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY += extinctTips.BaseDataPanelHeight;
            }
        }
        #endregion
        #region 战甲附魂卷轴
        if (m_LegendRootTr.childCount > 0)
        {
            LegendOrXiLianTips legendTips = CheckAndAddComp<LegendOrXiLianTips>(m_LegendRootTr.GetChild(0).gameObject);
            if (legendTips.gameObject.activeSelf)
            {
                bgPosY += 10;
                m_LegendRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY += legendTips.LegendAttrHeight;
                eType = EquipAttrType.LegendAttr;
            }
        }
        #endregion
        #region 战甲赛季描述
        if (m_ZhanJiaDescRootTr.childCount > 0)
        {
            ZhanJiaDescTips zhanJiaDescTips = CheckAndAddComp<ZhanJiaDescTips>(m_ZhanJiaDescRootTr.GetChild(0).gameObject);
            if (zhanJiaDescTips.gameObject.activeSelf)
            {
                bgPosY += 10;
                m_ZhanJiaDescRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY += zhanJiaDescTips.BaseDataPanelHeight;
                eType = EquipAttrType.ZhanJiaDesc;
            }
        }
        #endregion
        #region 战甲消耗
        if (m_ZhanJiaCostRootTr.childCount > 0)
        {
            ZhanJiaCostTips zhanJiaDescTips = CheckAndAddComp<ZhanJiaCostTips>(m_ZhanJiaCostRootTr.GetChild(0).gameObject);
            if (zhanJiaDescTips.gameObject.activeSelf)
            {
                bgPosY += 10;
                m_ZhanJiaCostRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY += zhanJiaDescTips.BaseDataPanelHeight;
                eType = EquipAttrType.ZhanJiaCost;
            }
        }
        #endregion
        #region 战甲技能特性
        if (m_SpecialEffectRootTr.childCount > 0)
        {
            SpecialEffectTips specialEffectTips = CheckAndAddComp<SpecialEffectTips>(m_SpecialEffectRootTr.GetChild(0).gameObject);
            if (specialEffectTips.gameObject.activeSelf)
            {
                bgPosY += 10;
                m_SpecialEffectRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY += specialEffectTips.BaseDataPanelHeight;
                eType = EquipAttrType.SpecialEffect;
            }
        }
        #endregion
        #region 隐藏背景尾端分割线
        HideEndLine(eType);
        #endregion

        #region 计算bg和desc的位置替换原来的属性计算方法
        // Capped case: total 265 or more fixes the area at 265 and adds 396 to the background;
        // otherwise 4 is added, the area takes that height, and the unused space Skip moves the
        // area up by half of it and the description up by all of it.
        if (bgPosY >= BG_MAX)
        {
            m_Widget.height = BG_MAX;
            m_Widget.transform.localPosition = new Vector3(0, 0, 0);
            m_DescRootTr.localPosition = new Vector3(0, -160, 0);
            bgHeight += 396;
        }
        else
        {
            // For example a total of 200 becomes 204, Skip is 61, the area moves up by 30, the
            // description sits at -99, and the background reaches 170 + 204 + 136 = 510.
            bgPosY += 4;
            int Skip = BG_MAX - bgPosY;
            m_Widget.height = bgPosY;
            m_Widget.transform.localPosition = new Vector3(0, Skip / 2, 0);
            m_DescRootTr.localPosition = new Vector3(0, -160 + Skip, 0);
            bgHeight += bgPosY;
            bgHeight += 136;
        }
        #endregion

        m_SliderBg.height = m_Widget.height;
        m_SliderFg.height = m_Widget.height;
        m_ScrollView.ResetPosition();
        // The last assignment wins: background = total - 30 + description label height - 60, plus
        // 40 while the guild warehouse window is open.
        m_BG.height = bgHeight - 5 - 25 - 90;
        m_SliderBg.height = m_Widget.height;
        m_SliderFg.height = m_Widget.height;
        m_ScrollView.ResetPosition();
        m_BG.height = bgHeight - 5 - 25 + m_ZhanJiaDescLab.height - 60;
        if(UIManager.GetUIByUIInfo(UIInfo.GuildWarehouseUI) != null)
        {
            m_BG.height += 40;
        }

        // When a shop tip has set the flag, the arrows are recomputed from its combat value after
        // layout.
        if (GameManager.gameManager.OtherPlayerData.m_bCopySceneShopTip)
        {
            SetSign(GameManager.gameManager.OtherPlayerData.m_bCopySceneShopCombatValue);
        }
    }

    /// <summary>
    /// 刷新神兽Tips大小
    /// </summary>
    private void UpdateSizeShenShou()
    {
        // Same layout rules as the armor pass but with only the base and legend sections.
        int bgHeight = BG_MINI;
        int bgPosY = 0;
        EquipAttrType eType = EquipAttrType.BaseAttr;
        #region 基础属性
        if (m_BaseRootTr.childCount > 0)
        {
            BaseDataTips baseTips = CheckAndAddComp<BaseDataTips>(m_BaseRootTr.GetChild(0).gameObject);
            if (baseTips.gameObject.activeSelf)
            {
                bgPosY += baseTips.BaseDataPanelHeight;
            }
        }
        #endregion
        #region 神兽附魂卷轴
        if (m_LegendRootTr.childCount > 0)
        {
            LegendOrXiLianTips legendTips = CheckAndAddComp<LegendOrXiLianTips>(m_LegendRootTr.GetChild(0).gameObject);
            if (legendTips.gameObject.activeSelf)
            {
                bgPosY += 10;
                m_LegendRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY += legendTips.LegendAttrHeight;
                eType = EquipAttrType.LegendAttr;
            }
        }
        #endregion
        #region 隐藏背景尾端分割线
        HideEndLine(eType);
        #endregion

        #region 计算bg和desc的位置替换原来的属性计算方法
        if (bgPosY >= BG_MAX)
        {
            m_Widget.height = BG_MAX;
            m_Widget.transform.localPosition = new Vector3(0, 0, 0);
            m_DescRootTr.localPosition = new Vector3(0, -160, 0);
            bgHeight += 396;
        }
        else
        {
            bgPosY += 4;
            int Skip = BG_MAX - bgPosY;
            m_Widget.height = bgPosY;
            m_Widget.transform.localPosition = new Vector3(0, Skip / 2, 0);
            m_DescRootTr.localPosition = new Vector3(0, -160 + Skip, 0);
            bgHeight += bgPosY;
            bgHeight += 136;
        }
        #endregion

        m_SliderBg.height = m_Widget.height;
        m_SliderFg.height = m_Widget.height;
        m_ScrollView.ResetPosition();
        // The beast description label height is added, so a 48-high label with bgHeight 510 gives
        // 510 - 30 + 48 - 60 = 468.
        m_BG.height = bgHeight - 5 - 25 + m_ShenShouDescLab.height - 60;
        if (UIManager.GetUIByUIInfo(UIInfo.GuildWarehouseUI) != null)
        {
            m_BG.height += 40;
        }

        if (GameManager.gameManager.OtherPlayerData.m_bCopySceneShopTip)
        {
            SetSign(GameManager.gameManager.OtherPlayerData.m_bCopySceneShopCombatValue);
        }
    }

    /// <summary>
    /// 刷新战宠装备Tips大小
    /// </summary>
    private void UpdateSizeWarPetEquip()
    {
        // Same two-section layout as the beast tip, used for war-pet gear.
        int bgHeight = BG_MINI;
        int bgPosY = 0;
        EquipAttrType eType = EquipAttrType.BaseAttr;
        #region 基础属性
        if (m_BaseRootTr.childCount > 0)
        {
            BaseDataTips baseTips = CheckAndAddComp<BaseDataTips>(m_BaseRootTr.GetChild(0).gameObject);
            if (baseTips.gameObject.activeSelf)
            {
                bgPosY += baseTips.BaseDataPanelHeight;
            }
        }
        #endregion
        #region 战宠装备附魂卷轴
        if (m_LegendRootTr.childCount > 0)
        {
            LegendOrXiLianTips legendTips = CheckAndAddComp<LegendOrXiLianTips>(m_LegendRootTr.GetChild(0).gameObject);
            if (legendTips.gameObject.activeSelf)
            {
                bgPosY += 10;
                m_LegendRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY += legendTips.LegendAttrHeight;
                eType = EquipAttrType.LegendAttr;
            }
        }
        #endregion
        #region 隐藏背景尾端分割线
        HideEndLine(eType);
        #endregion

        #region 计算bg和desc的位置替换原来的属性计算方法
        if (bgPosY >= BG_MAX)
        {
            m_Widget.height = BG_MAX;
            m_Widget.transform.localPosition = new Vector3(0, 0, 0);
            m_DescRootTr.localPosition = new Vector3(0, -160, 0);
            bgHeight += 396;
        }
        else
        {
            bgPosY += 4;
            int Skip = BG_MAX - bgPosY;
            m_Widget.height = bgPosY;
            m_Widget.transform.localPosition = new Vector3(0, Skip / 2, 0);
            m_DescRootTr.localPosition = new Vector3(0, -160 + Skip, 0);
            bgHeight += bgPosY;
            bgHeight += 136;
        }
        #endregion

        m_SliderBg.height = m_Widget.height;
        m_SliderFg.height = m_Widget.height;
        m_ScrollView.ResetPosition();
        // The war-pet description label height is added the same way as in the beast tip.
        m_BG.height = bgHeight - 5 - 25 + m_WarPetEquipDescLab.height - 60;
        if (UIManager.GetUIByUIInfo(UIInfo.GuildWarehouseUI) != null)
        {
            m_BG.height += 40;
        }

        if (GameManager.gameManager.OtherPlayerData.m_bCopySceneShopTip)
        {
            SetSign(GameManager.gameManager.OtherPlayerData.m_bCopySceneShopCombatValue);
        }
    }

    /// <summary>
    /// 刷新Tips大小
    /// </summary>
    private void UpdateSize()
    {
        // Stacks the ordinary equipment sections in display order, with the first active base
        // section at 0 and each later active one 10 below the running total; the last active
        // section that sets eType loses its trailing line.
        int bgHeight = BG_MINI;
        int bgPosY   = 0;
        EquipAttrType eType = EquipAttrType.BaseAttr;
        #region 基础属性
        if (m_BaseRootTr.childCount > 0)
        {
            BaseDataTips baseTips = CheckAndAddComp<BaseDataTips>(m_BaseRootTr.GetChild(0).gameObject);
            if(baseTips.gameObject.activeSelf)
            {
                bgPosY += baseTips.BaseDataPanelHeight;
            }
        }
        #endregion
        #region 湮灭属性
        // For example base 120 and extinct 80 give 120, then 130 as the extinct position, then
        // 210.
        if (m_ExtinctAttrRootTr.childCount > 0)
        {
            ExtinctAttrTip extinctTips = CheckAndAddComp<ExtinctAttrTip>(m_ExtinctAttrRootTr.GetChild(0).gameObject);
            if(extinctTips.gameObject.activeSelf)
            {
                bgPosY        += 10;
                m_ExtinctAttrRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY        += extinctTips.ExtinctAttrHeight;
                eType = EquipAttrType.ExtinctAttr;
            }
        }
        #endregion
        #region 特性属性
        if(m_EquipPassiveRoot !=null)
        {
            if (m_EquipPassiveRootTr.childCount > 0)
            {
                EquipPassiveTip extinctTips = CheckAndAddComp<EquipPassiveTip>(m_EquipPassiveRootTr.GetChild(0).gameObject);
                if (extinctTips.gameObject.activeSelf)
                {
                    bgPosY += 10;
                    m_EquipPassiveRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                    bgPosY += extinctTips.EquipPassiveHeight;
                    eType = EquipAttrType.EquipPassiveDesc;
                }
            }
        }
        #endregion
        #region 是否有神装
        if (m_ShenZhuangRoot != null)
        {
            if (m_ShenZhuangRootTr.childCount > 0)
            {
                ShenZhuangAttrTip shenZhuangTips = CheckAndAddComp<ShenZhuangAttrTip>(m_ShenZhuangRootTr.GetChild(0).gameObject);
                if(shenZhuangTips.gameObject.activeSelf)
                {
                    bgPosY += 10;
                    m_ShenZhuangRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                    bgPosY += shenZhuangTips.ShenZhuangAttrHeight;
                    eType = EquipAttrType.ShenZhuangAttr;
                }
            }
        }
        #endregion
        #region 传奇属性
        if (m_LegendRootTr.childCount > 0)
        {
            LegendOrXiLianTips legendTips = CheckAndAddComp<LegendOrXiLianTips>(m_LegendRootTr.GetChild(0).gameObject);
            if(legendTips.gameObject.activeSelf)
            {
                bgPosY        += 10;
                m_LegendRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY        += legendTips.LegendAttrHeight;
                eType = EquipAttrType.LegendAttr;
            }
        }
        #endregion
        #region 洗练属性
        if (m_XiLianRootTr.childCount > 0)
        {
            LegendOrXiLianTips xiLianTips = CheckAndAddComp<LegendOrXiLianTips>(m_XiLianRootTr.GetChild(0).gameObject);
            if (xiLianTips.gameObject.activeSelf)
            {
                bgPosY += 10;
                m_XiLianRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY += xiLianTips.XiLianAttrHeight;
                eType = EquipAttrType.XiLianAttr;
            }
        }
        #endregion
        #region 镶嵌宝石属性
        if (m_DiamonRootTr.childCount > 0)
        {
            DiamondInlayedTips diamondTips = CheckAndAddComp<DiamondInlayedTips>(m_DiamonRootTr.GetChild(0).gameObject);
            if(diamondTips.gameObject.activeSelf)
            {
                bgPosY        += 10;
                m_DiamonRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY        += (int)diamondTips.ContentHeight;
                eType = EquipAttrType.DiamondAttr;
            }
        }
        #endregion
        #region 神装强化属性
        if (m_ShenZhuangStrengthenRoot != null)
        {
            if (m_ShenZhuangStrengthenRootTr.childCount > 0)
            {
                ShenZhuangAttrTip shenZhuangTips = CheckAndAddComp<ShenZhuangAttrTip>(m_ShenZhuangStrengthenRootTr.GetChild(0).gameObject);
                if (shenZhuangTips.gameObject.activeSelf)
                {
                    bgPosY += 10;
                    m_ShenZhuangStrengthenRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                    bgPosY += shenZhuangTips.ShenZhuangAttrHeight;
                    eType = EquipAttrType.ShenZhuangAttr;
                }
            }
        }
        #endregion
        #region 装备附灵
        if (m_EquipGhostRootTr.childCount > 0)
        {
            Transform equipTrans = m_EquipGhostRootTr.GetChild(0);
            if(equipTrans.gameObject.activeSelf)
            {
                EquipGhostAttrTip equipTips = CheckAndAddComp<EquipGhostAttrTip>(equipTrans.gameObject);
                bgPosY        += 10;
                m_EquipGhostRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY        += equipTips.BaseAttrHeight;
                eType = EquipAttrType.EquipGhostAttr;
            }
        }
        #endregion
        #region 融合属性
        if (m_FusionRoot != null && m_FusionRootTr.childCount > 0)
        {
            Transform equipTrans = m_FusionRootTr.GetChild(0);
            if (equipTrans.gameObject.activeSelf)
            {
                FusionTipsItem equipTips = CheckAndAddComp<FusionTipsItem>(equipTrans.gameObject, false);
                bgPosY += 10;
                m_FusionRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY += equipTips.Height;
                eType = EquipAttrType.FusionAttr;
            }
        }
        #endregion
        #region 装备爆石附灵
        if (m_EquipZhuHunRootTr.childCount > 0)
        {
            Transform equipTrans = m_EquipZhuHunRootTr.GetChild(0);
            if (equipTrans.gameObject.activeSelf)
            {
                ZhuHunAttrTip zhTips = CheckAndAddComp<ZhuHunAttrTip>(equipTrans.gameObject);
                bgPosY += 10;
                m_EquipZhuHunRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY += zhTips.Height;
                eType = EquipAttrType.ZhuHunAttr;
            }
        }
        #endregion
        #region 装备宝石
        if (m_StoneRootTr.childCount > 0)
        {
            Transform stoneTrans = m_StoneRootTr.GetChild(0);
            if (stoneTrans.gameObject.activeSelf)
            {
                StoneEffectItem stoneTips = CheckAndAddComp<StoneEffectItem>(stoneTrans.gameObject);
                bgPosY += 10;
                m_StoneRootTr.localPosition = new Vector3(0, -bgPosY, 0);
                bgPosY += stoneTips.Height;
                eType = EquipAttrType.StoneAttr;
            }
        }
        #endregion
        #region 隐藏背景尾端分割线
        HideEndLine(eType);
        #endregion

        #region 计算bg和desc的位置替换原来的属性计算方法
        // Capped and uncapped cases follow the same arithmetic as the other layout passes.
        if (bgPosY >= BG_MAX)
        {
            m_Widget.height = BG_MAX;
            m_Widget.transform.localPosition = new Vector3(0, 0, 0);
            m_DescRootTr.localPosition = new Vector3(0, -160, 0);
            bgHeight += 396;
        }
        else
        {
            // Continuing the example, 210 becomes 214, Skip is 51, the area moves up by 25 because
            // of integer division, and the background height becomes 170 + 214 + 136 = 520.
            bgPosY += 4;
            int Skip = BG_MAX - bgPosY;
            m_Widget.height = bgPosY;
            m_Widget.transform.localPosition = new Vector3(0, Skip / 2, 0);
            m_DescRootTr.localPosition = new Vector3(0, -160 + Skip, 0);
            bgHeight += bgPosY;
            bgHeight += 136;
        }
        #endregion
        m_SliderBg.height = m_Widget.height;
        m_SliderFg.height = m_Widget.height;
        m_ScrollView.ResetPosition();
        // The ordinary tip subtracts 8 rather than 60 after the description height, so 520 with a
        // 40-high label gives 522.
        m_BG.height = bgHeight - 5 - 25 + m_DescLab.height - 8;
        if (UIManager.GetUIByUIInfo(UIInfo.GuildWarehouseUI) != null)
        {
            m_BG.height += 40;
        }

        if (GameManager.gameManager.OtherPlayerData.m_bCopySceneShopTip)
        {
            SetSign(GameManager.gameManager.OtherPlayerData.m_bCopySceneShopCombatValue);
        }
    }
    #endregion

    #region 显示剩余时间
    /// <summary>
    /// 显示剩余时间
    /// </summary>
    private void CheckShouHuLab(CItem m_EquipItem)
    {
        // ActiveTime is milliseconds; multiplying by 10000 turns it into DateTime ticks of 100
        // nanoseconds, and the server time is scaled the same way.
        long time = m_EquipItem.ActiveTime;
        long curServerTime = ServerTimeHelper.CurServerTime;
        // An ActiveTime of -1 is treated as two hours from the current server time (2 * 1000 * 60
        // * 60 ms).
        if (time == -1)
        {
            time = (curServerTime + 2 * 1000 * 60 * 60) * 10000;
        }
        else
        {
            time *= 10000;
        }
        long curTimeMilliSecond = curServerTime * 10000;

        DateTime dateTime = new DateTime(time);
        DateTime curTargetTime = new DateTime(curTimeMilliSecond);
        // Only the largest non-zero unit is shown: 3 days 5 hours shows the day count, 4 hours 10
        // minutes shows 4 with the hour string.
        if (time - curTimeMilliSecond > 0)
        {
            m_ShouHuLimit.color = Utils.GetColorByString("d8e4e5");
            
            System.TimeSpan end = new System.TimeSpan(dateTime.Ticks);
            System.TimeSpan cur = new System.TimeSpan(curTargetTime.Ticks);
            System.TimeSpan time_3 = end.Subtract(cur).Duration();

            //神器名称的大约时间间隔数字，秒转时间格式
            if (time_3.Days > 0)
            {
                m_ShouHuLimit.text = time_3.Days + StrDictionary.GetClientDictionaryString(1662160);
            }
            else if (time_3.Hours > 0)
            {
                m_ShouHuLimit.text = time_3.Hours + StrDictionary.GetClientDictionaryString(1662161);
            }
            else if (time_3.Minutes > 0)
            {
                m_ShouHuLimit.text = time_3.Minutes + StrDictionary.GetClientDictionaryString(1662162);
            }
            else if (time_3.Seconds > 0)
            {
                // Under one minute still shows 1 with the minutes string, so the count never reads
                // 0.
                m_ShouHuLimit.text = 1 + StrDictionary.GetClientDictionaryString(1662162);
            }
        }
        else
        {
            // An expired item shows the expiry string in the shortfall colour and greys the item
            // icon.
            m_ShouHuLimit.color = Utils.GetColorByString("FF5D6B");
            m_ShouHuLimit.text = StrDictionary.GetClientDictionaryString(1662163);
            m_ItemCtrl.SetGray();
        }
    }
    #endregion

    #region 隐藏尾端分割线
    /// <summary>
    /// Turns off the divider at the bottom of the last stacked section; each case reads the first
    /// child of its root, and the stone, divine-gear and passive cases take no action.
    /// </summary>
    private void HideEndLine(EquipAttrType eType)
    {
        switch (eType)
        {
            case EquipAttrType.BaseAttr:
                CheckAndAddComp<BaseDataTips>(m_BaseRootTr.GetChild(0).gameObject).HideLine();
                break;
            case EquipAttrType.LegendAttr:
                CheckAndAddComp<LegendOrXiLianTips>(m_LegendRootTr.GetChild(0).gameObject).HideLine();
                break;
            case EquipAttrType.XiLianAttr:
                CheckAndAddComp<LegendOrXiLianTips>(m_XiLianRootTr.GetChild(0).gameObject).HideLine();
                break;
            case EquipAttrType.ExtinctAttr:
                CheckAndAddComp<ExtinctAttrTip>(m_ExtinctAttrRootTr.GetChild(0).gameObject);
                break;
            case EquipAttrType.DiamondAttr:
                CheckAndAddComp<DiamondInlayedTips>(m_DiamonRootTr.GetChild(0).gameObject).CloseLine();
                break;
            case EquipAttrType.EquipGhostAttr:
                CheckAndAddComp<EquipGhostAttrTip>(m_EquipGhostRootTr.GetChild(0).gameObject).HideLine();
                break;
            case EquipAttrType.FusionAttr:
                CheckAndAddComp<FusionTipsItem>(m_FusionRootTr.GetChild(0).gameObject).HideLine();
                break;
            case EquipAttrType.ZhanJiaAttr:
                CheckAndAddComp<ZhanJiaDataTips>(m_ZhanJiaRootTr.GetChild(0).gameObject).HideLine();
                break;
            case EquipAttrType.ZhanJiaCost:
                CheckAndAddComp<ZhanJiaCostTips>(m_ZhanJiaCostRootTr.GetChild(0).gameObject).HideLine();
                break;
            case EquipAttrType.SpecialEffect:
                CheckAndAddComp<SpecialEffectTips>(m_SpecialEffectRootTr.GetChild(0).gameObject).HideLine();
                break;
            case EquipAttrType.ZhanJiaDesc:
                CheckAndAddComp<ZhanJiaDescTips>(m_ZhanJiaDescRootTr.GetChild(0).gameObject).HideLine();
                break;
            case EquipAttrType.ZhuHunAttr:
                CheckAndAddComp<ZhuHunAttrTip>(m_EquipZhuHunRootTr.GetChild(0).gameObject).HideLine();
                break;
            case EquipAttrType.StoneAttr:
                break;
            case EquipAttrType.ShenZhuangAttr:
                break;
            case EquipAttrType.EquipPassiveDesc:
                break;
        }
    }
    #endregion

    #region 品质特效设置
    /// <summary>
    /// Clears every effect under the quality sprite, then below orange quality hides the decorative
    /// backgrounds and returns; orange or above picks the common decorative background and effect
    /// for that quality.
    /// </summary>
    private void SetZhanJiaQualityEffect(int nQuality)
    {
        if (m_QualitySpr == null)
        {
            return;
        }

        for (int i = 0; i < m_QualitySprTr.childCount; i++)
        {
            m_QualitySprTr.GetChild(i).gameObject.SetActive(false);
        }

        if (nQuality < (int)ItemQuality.QUALITY_ORANGE)
        {
            IsShowCommSpecialBgByQuality(false, 0);
            return;
        }
        else
        {
            IsShowCommSpecialBgByQuality(true, nQuality);
            SetQualityEffectByQuality(nQuality);
        }
    }

    /// <summary>
    /// For an item, divine gear or gear with RMBAttribute above 0 uses the older decorative
    /// background with an offset sprite and only red or gold effects; other items use the common
    /// background and the standard effect for their quality.
    /// </summary>
    private void SetQualityEffect(CItem nCItem)
    {
        if (nCItem == null || m_QualitySpr == null)
        {
            return;
        }

        for (int i = 0; i < m_QualitySprTr.childCount; i++)
        {
            m_QualitySprTr.GetChild(i).gameObject.SetActive(false);
        }

        int nQuality = nCItem.GetQuality();
        if (nQuality < (int)ItemQuality.QUALITY_ORANGE)
        {
            IsShowSpecialBgByQuality(false, 0);
            return;
        }
        if (nCItem.GetEquipAttrTab != null)
        {
            if (nCItem.GetEquipAttrTab.IsShenZhuang || nCItem.GetEquipAttrTab.RMBAttribute > 0)  //神装或湮灭的特效会有所不同
            {
                IsShowSpecialBgByQuality(true, nQuality); //红金色背景

                switch (nCItem.GetQuality())
                {
                    case (int)ItemQuality.QUALITY_RED: SetQualityEffectByName(m_QualityEffect_TGHong_Name, m_QualityEffect_TGHong); break;
                    case (int)ItemQuality.QUALITY_GOLD: SetQualityEffectByName(m_QualityEffect_TGJin_Name, m_QualityEffect_TGJin); break;
                    default: break;
                }
                return;
            }
        }
        IsShowCommSpecialBgByQuality(true, nQuality);
        SetQualityEffectByQuality(nQuality);
    }

    /// <summary>
    /// 没有物品预览时传入品质设置特效
    /// </summary>
    /// <param name="nQuality">品质</param>
    private void SetQualityEffect(int nQuality)
    {
        // Used when only a quality is known; clears the effects and sets the standard one without
        // touching the decorative backgrounds.
        if (m_QualitySpr == null)
        {
            return;
        }

        for (int i = 0; i < m_QualitySprTr.childCount; i++)
        {
            m_QualitySprTr.GetChild(i).gameObject.SetActive(false);
        }

        SetQualityEffectByQuality(nQuality);
    }

    /// <summary>
    /// 品质特效的具体实现
    /// </summary>
    private void SetQualityEffectByQuality(int quality)
    {
        // Maps each quality from orange upward to its effect prefab and child name; lower or
        // unmapped qualities show nothing.
        if (quality < (int)ItemQuality.QUALITY_ORANGE)
        {
            return;
        }

        if (quality == (int)ItemQuality.QUALITY_ORANGE)
        {
            SetQualityEffectByName(m_QualityEffect_Cheng_Name, m_QualityEffect_Cheng);
            return;
        }
        if (quality == (int)ItemQuality.QUALITY_RED)
        {
            SetQualityEffectByName(m_QualityEffect_Hong_Name, m_QualityEffect_Hong);
            return;
        }
        if (quality == (int)ItemQuality.QUALITY_GOLD)
        {
            SetQualityEffectByName(m_QualityEffect_Jin_Name, m_QualityEffect_Jin);
            return;
        }
        if (quality == (int)ItemQuality.QUALITY_PINK)
        {
            SetQualityEffectByName(m_QualityEffect_Pink_Name, m_QualityEffect_Pink);
            return;
        }
        if (quality == (int)ItemQuality.QUALITY_CAILAN)
        {
            SetQualityEffectByName(m_QualityEffect_CaiLow_Name, m_QualityEffect_CaiLow);
            return;
        }
        if (quality == (int)ItemQuality.QUALITY_CAIBAI)
        {
            SetQualityEffectByName(m_QualityEffect_CaiHigh_Name, m_QualityEffect_CaiHigh);
            return;
        }
    }

    /// <summary>
    /// A missing effect prefab (null when the prefab list is short) skips the effect.
    /// </summary>
    private void SetQualityEffectByName(String effectName, GameObject effectObj)
    {
        if (effectObj == null)
        {
            return;
        }

        // An existing child with this name is reactivated; otherwise the prefab is instantiated
        // under the quality sprite and renamed so the next lookup finds it.
        Transform tmpQualityEffect = m_QualitySprTr.Find(effectName);
        if (tmpQualityEffect != null)
        {
            tmpQualityEffect.gameObject.SetActive(true);
        }
        else
        {
            tmpQualityEffect = NGUITools.AddChild(m_QualitySpr.gameObject, effectObj, false).transform;
            tmpQualityEffect.name = effectName;
            tmpQualityEffect.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Orange quality uses the older decorative sprite, every other quality the newer one, and the
    /// other sprite is always hidden; sprite names append the quality number, for example quality 6
    /// gives "tip_qualityNew_6".
    /// </summary>
    private void IsShowCommSpecialBgByQuality(bool isShow, int quality = 0)
    {
        if (m_SpecialBgNew == null)
        {
            return;
        }
        if (quality == (int)ItemQuality.QUALITY_ORANGE)
        {
            m_SpecialBgNew.gameObject.SetActive(false);
            if (isShow)
            {
                if (!m_SpecialBg.gameObject.activeSelf)
                {
                    m_SpecialBg.gameObject.SetActive(true);
                }
                UIManager.SetSprite(m_SpecialBg, "tip_quality_" + quality);
            }
            else
            {
                if (m_SpecialBg.gameObject.activeSelf)
                {
                    m_SpecialBg.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            m_SpecialBg.gameObject.SetActive(false);
            if (isShow)
            {
                if (!m_SpecialBgNew.gameObject.activeSelf)
                {
                    m_SpecialBgNew.gameObject.SetActive(true);
                }
                UIManager.SetSprite(m_SpecialBgNew, "tip_qualityNew_" + quality);
            }
            else
            {
                if (m_SpecialBgNew.gameObject.activeSelf)
                {
                    m_SpecialBgNew.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The newer sprite is always hidden and the older one shows a sprite offset by 10, so quality
    /// 6 becomes "tip_quality_16".
    /// </summary>
    private void IsShowSpecialBgByQuality(bool isShow, int quality = 0)
    {
        if (m_SpecialBgNew != null)
        {
            m_SpecialBgNew.gameObject.SetActive(false);
        }
        if (isShow)
        {
            if (!m_SpecialBg.gameObject.activeSelf)
            {
                m_SpecialBg.gameObject.SetActive(true);
            }
            UIManager.SetSprite(m_SpecialBg, "tip_quality_" + (10 + quality));
        }
        else
        {
            if (m_SpecialBg.gameObject.activeSelf)
            {
                m_SpecialBg.gameObject.SetActive(false);
            }
        }
    }
    #endregion
    /// <summary>
    /// Clears the shop-compare flag so the next tip's layout pass does not recompute arrows from a
    /// stale shop score.
    /// </summary>
    public override void OnDisable()
    {
        GameManager.gameManager.OtherPlayerData.m_bCopySceneShopTip = false;   
    }
    /// <summary>
    /// Returns the pooled item control under the same key used when it was taken in Init.
    /// </summary>
    public override void OnPreDestroy()
    {
        base.OnPreDestroy();
        if (m_ItemCtrl != null)
        {
            Singleton<GameObjPool>.Instance.Put<UIItemCtrl>("SquareItemBig", m_ItemCtrl?.transform);
        }
        
    }
    /// <summary>
    /// Destroy goes through the same flag reset as disable.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Shows a model preview for the table entry nId and returns true only when a model was
    /// actually displayed; compare mode and missing entries hide the model and return false.
    /// </summary>
    public bool TipsPreview(int nId)
    {
        if (m_bCompose)
        {
            m_ShowModel.SetActive(false);
            return false;
        }
        FB_TipsPreview previewData = FB_TipsPreviewProvider.Instance.GetDataById(nId);
        if (previewData == null)
        {
            m_ShowModel.SetActive(false);
            return false;
        }
        // Only the ShouHu preview type shows the model; other types return false without changing
        // the model object, and a missing model row leaves the container active but returns false.
        TipsPreviewType previewType = (TipsPreviewType)previewData.Type;
        if (previewType == TipsPreviewType.ShouHu)
        {
            m_ShowModel.SetActive(true);
            FB_CharModel charModelData = FB_CharModelProvider.Instance.GetDataById(previewData.UIModelId);
            if (charModelData != null)
            {
                m_UIModel.gameObject.SetActive(true);
                m_UIModel.ShowUIModel(charModelData.ResPath, previewData.UIModelId);
                return true;
            }
        }
        return false;
    }
}

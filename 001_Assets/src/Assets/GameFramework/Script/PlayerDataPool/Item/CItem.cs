/*
 * Holds one inventory item on the client: its identity, count, binding, timing and equipment-only
 * data. It is filled from a common-item or an equipment message through a constructor or the
 * matching Init method, and CleanUp empties it for reuse. Static data is pulled lazily from the
 * FB_CommonItem, FB_CommonItemDataAboutSex and FB_EquipAttr providers and cached in fields, so
 * most queries go through GetCommonItemTab or GetEquipAttrTab and fall back to -1, false or an
 * empty string when the id is not positive or no row exists. Combat value is built from
 * per-attribute ratios in FB_AttrPowerBase, filtered by the player's attack type, and other checks
 * read player state such as packs, cooldowns, VIP level and function-open flags from GameManager.
 */
using System;
using System.Collections.Generic;
using Shark;
using Games.GlobeDefine;
using Games.Seal;
using Games.UI;
using Games.Events;
using Games.LogicObj;
using DataCenter; 
using Games.CloneObj;


namespace Games.Item
{
    /// <summary>
    /// An instance can be refilled: CleanUp returns the fields it lists to the same sentinels the
    /// default constructor uses, after which InitComItem or InitEquipItem load new message data and
    /// fetch the table rows again.
    /// </summary>
    public class CItem {
        /// <summary>
        /// Table id; -1 after construction or CleanUp. Any value not above zero makes the
        /// GetCommonItemTab, GetCommonItemDataAboutSexTab and GetEquipAttrTab accessors return
        /// null.
        /// </summary>
        public int m_nItemId;
        //物品唯一标识
        public long m_nItemGuid;
        //绑定标志，是否绑定玩家
        public bool BindFlag;
        //物品叠加数量
        public int m_nItemCount;
        //UNIX时间戳 CT类物品的开始时间
        private long m_nItemData;

        // equip 独有数据
        private int m_ExAttrCombatValue;
        /// <summary>
        /// Packed extra attributes from the equipment message: the low digits give the attribute id
        /// and the value divided by 10000 gives the amount, so 1250003 is id 3 with amount 125.
        /// Null for common items, and for equipment a list holding only the positive slots.
        /// </summary>
        private List<int> m_ArtifactAttrList;
        /// <summary>
        /// Expiry moment compared with ServerTimeHelper.CurServerTime; a negative value means
        /// IsTimeOut reports no expiry.
        /// </summary>
        private long m_ActiveTime = -1;
        //宝石镶嵌表
        private List<FB_EquipSetStone> m_StoneHoles;

        /// <summary>
        /// Star count sent by the server for equipment and -1 for common items; StartCount reads
        /// the equipment table instead only when the item has no positive guid.
        /// </summary>
        private int m_nStarCount;
        private int m_DealCD;
        /// <summary>
        /// Holds the whole ItemAttr value of a common item, the same number whose last decimal
        /// digit decides IsConsumption.
        /// </summary>
        private int m_nItemUseCount;
        private bool m_ShowGetPath = true;
        /// <summary>
        /// Set from ItemAttr % 10 for common items, where a non-zero digit means true, and forced
        /// to false for equipment; SetIsConsumption can override it.
        /// </summary>
        private bool IsConsumption;  /// 判断是否是道具的消耗品，消耗品是可以用血水兑换成钻石
        // 策划表引用
        public FB_CommonItem m_vItemInfo;
        /// <summary>
        /// Cached equipment row, loaded eagerly by the equipment paths and lazily by
        /// GetEquipAttrTab, CanAddCombatForAttack and GetCombatValue.
        /// </summary>
        public FB_EquipAttr m_vEquipInfo;
        /// <summary>
        /// Cached per-sex row used by GetIcon; when there is none, the common row's plain Icon is
        /// used.
        /// </summary>
        private FB_CommonItemDataAboutSex m_vItemSexInfo;
        /// <summary>
        /// True when the common row's ClassID is 6. The message constructors and Init methods only
        /// ever set it to true, so CleanUp is what clears it before an instance is reused.
        /// </summary>
        public bool m_bIsDiamond;
        public int ShenBingLevel = 0;       //神兵等级
        public int BaoShiLevel = 0;         //宝石等级
        public int ShenQiLvl = 0;           //神器等级
        public int WuHunLvl = 0;            //武魂等级
        private int m_CuiLianLevel;         //淬炼等级

        public int ItemId { get { return m_nItemId; } set { m_nItemId = value; } }
        public long ItemGuid { get { return m_nItemGuid; } set { m_nItemGuid = value; } }
        public int  ItemCount { get { return m_nItemCount; } set { m_nItemCount = value; } }
        public long ItemData { get { return m_nItemData; } set { m_nItemData = value; } }
        public int ItemDealCD { get { return m_DealCD; } set { m_DealCD = value; } }
        public bool ItemShowGetPath { get { return m_ShowGetPath; } set { m_ShowGetPath = value; } }
        public int CuiLianLevel {
            get {
                return m_CuiLianLevel;
            }
            set {
                m_CuiLianLevel = value;
            }
        }
        public int ItemUseCount { get { return m_nItemUseCount; } set { m_nItemUseCount = value; } }
        /// <summary>
        /// Returns the list object itself, so callers change it in place; it is null unless the
        /// SMDEquipItem constructor allocated it.
        /// </summary>
        public List<FB_EquipSetStone> StoneHoles { get { return m_StoneHoles; } }
        /// <summary>
        /// Empty item: ids, data, star count and active time hold -1, so IsValid is false and
        /// IsTimeOut is false until real data arrives.
        /// </summary>
        public CItem(){
            m_nItemId = -1;
            m_nItemGuid = -1;
            BindFlag = false;
            m_nItemCount = 0;
            m_nItemData = -1;
            m_ExAttrCombatValue = -1;
            m_vItemInfo = null;
            m_vEquipInfo = null;
            m_vItemSexInfo = null;
            m_ArtifactAttrList = null;
            m_ActiveTime = -1;
            m_StoneHoles = null;
            m_nStarCount = -1;
            m_DealCD = 0;
            m_ShowGetPath = true;
            IsConsumption = false; //默认是不可兑换
            
            ShenBingLevel = 0;
            BaoShiLevel = 0;
            m_nItemUseCount = 0;
            m_bIsDiamond = false;
            m_CuiLianLevel = 0;
        }
        /// <summary>
        /// Builds a stackable non-equipment item with no equipment row and no artifact list; the
        /// expiry comes from the message's DeletTime.
        /// </summary>
        public CItem(SMDComItem nItem)
        {
            m_nItemId           = nItem.ItemId;
            m_nItemGuid         = nItem.ItemGuid;
            BindFlag            = nItem.ItemBind;
            m_nItemCount        = nItem.ItemCount;
            m_nItemData         = nItem.ItemData;
            m_ExAttrCombatValue = -1;
            // The row is fetched once here. If it is missing, m_bIsDiamond keeps its default false
            // and GetCommonItemTab will retry the lookup later.
            m_vItemInfo         = FB_CommonItemProvider.Instance.GetDataById(m_nItemId);
            if (m_vItemInfo != null && m_vItemInfo.ClassID == 6) {
                m_bIsDiamond = true;
            }
            m_vItemSexInfo      = FB_CommonItemDataAboutSexProvider.Instance.GetDataById(m_nItemId);
            m_vEquipInfo        = null;
            m_ArtifactAttrList  = null;
            m_ActiveTime        = nItem.DeletTime;
            m_StoneHoles        = null;
            m_nStarCount        = -1;
            m_DealCD            = nItem.ItemDealCd;
            m_ShowGetPath       = true;
            // Only the last decimal digit of ItemAttr decides consumption: 25 gives 5 and so true,
            // 30 gives 0 and so false, while the full value still goes into m_nItemUseCount below.
            if (nItem.ItemAttr % 10 == 0)
            {
                IsConsumption = false;
            }
            else
            {
                IsConsumption = true;
            }
            ShenBingLevel = 0;
            BaoShiLevel = 0;
            m_nItemUseCount = (int)nItem.ItemAttr;
            CuiLianLevel = nItem.CuiLianLevel;
        }
        /// <summary>
        /// Builds an equipment item: the count is fixed at 1, the equipment row is loaded, both
        /// lists are allocated, and star count and active time come from the message.
        /// </summary>
        public CItem(SMDEquipItem nEquip)
        {
            m_nItemId           = nEquip.ItemId;
            m_nItemGuid         = nEquip.ItemGuid;
            BindFlag            = nEquip.ItemBind;
            m_nItemData         = nEquip.ItemData;
            m_nItemCount        = 1;
            m_DealCD            = nEquip.ItemDealCd;
            m_ShowGetPath       = true;
            m_ExAttrCombatValue = -1;
            m_vItemInfo         = FB_CommonItemProvider.Instance.GetDataById(m_nItemId);
            if (m_vItemInfo != null && m_vItemInfo.ClassID == 6)
            {
                m_bIsDiamond    = true;
            }
            m_vItemSexInfo      = FB_CommonItemDataAboutSexProvider.Instance.GetDataById(m_nItemId);
            m_vEquipInfo        = FB_EquipAttrProvider.Instance.GetDataById(m_nItemId);
            m_ArtifactAttrList  = new List<int>();
            m_StoneHoles        = new List<FB_EquipSetStone>();
            m_nStarCount        = nEquip.StarCount;
            m_ActiveTime        = nEquip.ActiveTime;

            ///防止 装备类型的消耗品 没有赋值

            IsConsumption = false;


            // The six attribute slots are copied in order and any slot that is zero or negative is
            // skipped, so the list holds between zero and six packed values with no gaps.
            if (nEquip.AttrAndValue1 > 0)
            {
                m_ArtifactAttrList.Add(nEquip.AttrAndValue1);
            }
            if (nEquip.AttrAndValue2 > 0)
            {
                m_ArtifactAttrList.Add(nEquip.AttrAndValue2);
            }
            if (nEquip.AttrAndValue3 > 0)
            {
                m_ArtifactAttrList.Add(nEquip.AttrAndValue3);
            }
            if (nEquip.AttrAndValue4 > 0)
            {
                m_ArtifactAttrList.Add(nEquip.AttrAndValue4);
            }
            if (nEquip.AttrAndValue5 > 0)
            {
                m_ArtifactAttrList.Add(nEquip.AttrAndValue5);
            }
            if (nEquip.AttrAndValue6 > 0)
            {
                m_ArtifactAttrList.Add(nEquip.AttrAndValue6);
            }

            // The Specified flags decide whether the message carries these levels; without them
            // the levels fall back to 0.
            if (nEquip.ShenBingLevelSpecified)
            {
                ShenBingLevel = nEquip.ShenBingLevel;
            }
            else
            {
                ShenBingLevel = 0;
            }

            if (nEquip.BaoShiLevelSpecified)
            {
                BaoShiLevel = nEquip.BaoShiLevel;
            }
            else
            {
                BaoShiLevel = 0;
            }
        }
        /// <summary>
        /// Refills this instance from a common-item message. Unlike the matching constructor it
        /// sets ActiveTime to -1 instead of reading DeletTime, and it leaves StoneHoles,
        /// ShenBingLevel and BaoShiLevel untouched, so they keep whatever the instance held before.
        /// </summary>
        public void InitComItem(SMDComItem nItem)
        {
            m_nItemId           = nItem.ItemId;
            m_nItemGuid         = nItem.ItemGuid;
            BindFlag            = nItem.ItemBind;
            m_nItemCount        = nItem.ItemCount;
            m_nItemData         = nItem.ItemData;
            m_ExAttrCombatValue = -1;
            m_vItemInfo         = FB_CommonItemProvider.Instance.GetDataById(m_nItemId);
            if (m_vItemInfo != null && m_vItemInfo.ClassID == 6) {
                m_bIsDiamond = true;
            }
            m_vItemSexInfo      = FB_CommonItemDataAboutSexProvider.Instance.GetDataById(m_nItemId);
            m_vEquipInfo        = null;
            m_ArtifactAttrList  = null;
            m_nStarCount        = -1;
            m_DealCD = nItem.ItemDealCd;
            m_ShowGetPath = true;
            m_ActiveTime = -1;
            if (nItem.ItemAttr % 10 == 0)
            {
                IsConsumption = false;
            }
            else
            {
                IsConsumption = true;
            }

   

            m_nItemUseCount     = (int)nItem.ItemAttr;
            CuiLianLevel = nItem.CuiLianLevel;
        }
        /// <summary>
        /// Refills this instance from an equipment message. Unlike the SMDEquipItem constructor it
        /// neither allocates StoneHoles nor reads ShenBingLevel and BaoShiLevel, so those keep
        /// their earlier values.
        /// </summary>
        public void InitEquipItem(SMDEquipItem nEquip)
        {
            m_nItemId           = nEquip.ItemId;
            m_nItemGuid         = nEquip.ItemGuid;
            BindFlag            = nEquip.ItemBind;
            m_nItemData         = nEquip.ItemData;
            m_nItemCount        = 1;
            m_DealCD            = nEquip.ItemDealCd;
            m_ShowGetPath       = true;
            m_ExAttrCombatValue = -1;
            m_vItemInfo         = FB_CommonItemProvider.Instance.GetDataById(m_nItemId);
            if (m_vItemInfo != null && m_vItemInfo.ClassID == 6)
            {
                m_bIsDiamond    = true;
            }
            m_vItemSexInfo      = FB_CommonItemDataAboutSexProvider.Instance.GetDataById(m_nItemId);
            m_vEquipInfo        = FB_EquipAttrProvider.Instance.GetDataById(m_nItemId);
            m_ArtifactAttrList  = new List<int>();
            m_nStarCount        = nEquip.StarCount;
            ///防止 装备类型的消耗品 没有赋值

            IsConsumption = false;



            if (nEquip.AttrAndValue1 > 0)
            {
                m_ArtifactAttrList.Add(nEquip.AttrAndValue1);
            }
            if (nEquip.AttrAndValue2 > 0)
            {
                m_ArtifactAttrList.Add(nEquip.AttrAndValue2);
            }
            if (nEquip.AttrAndValue3 > 0)
            {
                m_ArtifactAttrList.Add(nEquip.AttrAndValue3);
            }
            if (nEquip.AttrAndValue4 > 0)
            {
                m_ArtifactAttrList.Add(nEquip.AttrAndValue4);
            }
            if (nEquip.AttrAndValue5 > 0)
            {
                m_ArtifactAttrList.Add(nEquip.AttrAndValue5);
            }
            if (nEquip.AttrAndValue6 > 0)
            {
                m_ArtifactAttrList.Add(nEquip.AttrAndValue6);
            }

            m_ActiveTime = nEquip.ActiveTime;
        }
        /// <summary>
        /// Resets every field it lists to the default constructor's values; StoneHoles,
        /// ShenBingLevel and BaoShiLevel are left as they are.
        /// </summary>
        public void CleanUp()
        {
            m_nItemId           = -1;
            m_nItemGuid         = -1;
            BindFlag            = false;
            m_nItemCount        = 0;
            m_nItemData         = -1;
            m_ExAttrCombatValue = -1;
            m_vItemInfo         = null;
            m_vItemSexInfo      = null;
            m_vEquipInfo        = null;
            m_ArtifactAttrList  = null;
            m_nStarCount        = -1;
            m_DealCD            = 0;
            m_ShowGetPath       = true;
            m_ActiveTime        = -1;
            IsConsumption       = false;
            m_nItemUseCount     = 0;
            m_bIsDiamond        = false;
            m_CuiLianLevel      = 0;
        }

        /// <summary>
        /// Needs both a positive id and a common row; calling it also fills the m_vItemInfo cache
        /// as a side effect.
        /// </summary>
        public bool IsValid() {
            return (m_nItemId > 0 && GetCommonItemTab != null);
        }

        /// <summary>
        /// Lazy cache: a non-positive id clears the cache and returns null, otherwise the provider
        /// is asked only while the cache is null. A row already cached is returned as is, even if
        /// ItemId was changed through its setter afterwards.
        /// </summary>
        public FB_CommonItem GetCommonItemTab { get {
            if (m_nItemId <= 0) {
                m_vItemInfo = null;
                return null;
            }
            if (m_vItemInfo == null) {
                m_vItemInfo = FB_CommonItemProvider.Instance.GetDataById(m_nItemId);
            }
            return  m_vItemInfo;
        } }
        public FB_CommonItemDataAboutSex GetCommonItemDataAboutSexTab { get {
            if (m_nItemId <= 0){
                m_vItemSexInfo = null;
                return null;
            }
            if(m_vItemSexInfo == null) {
                m_vItemSexInfo = FB_CommonItemDataAboutSexProvider.Instance.GetDataById(m_nItemId);
            }
            return  m_vItemSexInfo;
        } }
        /// <summary>
        /// A cached row is returned at once. Otherwise the row is loaded only when the common row's
        /// ClassID is 4, the same test IsEquipMent uses, and a missing row is logged. A failed
        /// lookup leaves the cache null, so each later call repeats the lookup and the log.
        /// </summary>
        public FB_EquipAttr GetEquipAttrTab { get {
            if (m_vEquipInfo != null) {
                return  m_vEquipInfo;
            }
            if (m_nItemId > 0)
            {
                if (GetCommonItemTab == null || GetCommonItemTab.ClassID != 4) {
                    m_vEquipInfo = null;
                    return  null;
                }
                m_vEquipInfo = FB_EquipAttrProvider.Instance.GetDataById(m_nItemId);
                if(m_vEquipInfo == null) {
                    LogModule.ErrorLog("FB_EquipAttr±í ID Îª " + m_nItemId + "µÄÊý¾Ý²»´æÔÚ£¡ÇëÑÏ¸ñ¼ì²éTXT¡¢EXCELÏà¹ØÎÄ¼þ£¡");
                }
            }
            else
            {
                m_vEquipInfo = null;
            }
             
            return  m_vEquipInfo;
        } }
        public List<int> ArtifactAttrList { get { return m_ArtifactAttrList; } }
        /// <summary>
        /// For a ClassID 4 item without a positive guid, the star count comes from the equipment
        /// row. Every other item returns m_nStarCount, and so does an item whose common row is
        /// missing, after logging its id.
        /// </summary>
        public int StartCount  { get {
            var tab = m_vItemInfo ?? GetCommonItemTab;  /// copy出来，避免多次调用
            if (tab == null) {
                LogModule.ErrorLog("找不到的 item id: " + this.m_nItemId);
                return m_nStarCount;
            }
            if (tab.ClassID == 4) {
                if (m_nItemGuid <= 0) {
                    if (m_vEquipInfo != null) {
                        return  m_vEquipInfo.StarCount;
                    }
                    else {
                        return GetEquipAttrTab.StarCount;
                    }
                }
                else {
                    return  m_nStarCount;
                }
            }
            else {
                return  m_nStarCount;
            }
        }
            set { m_nStarCount = value; }
        }
        public long ActiveTime { get { return m_ActiveTime; } set { m_ActiveTime = value; } }

        /// <summary>
        /// Returns -1 when there is no common row; the getter call makes sure m_vItemInfo is loaded
        /// before it is read.
        /// </summary>
        public int SortId() {
            int sortID = -1;
            if( GetCommonItemTab != null )
                sortID = m_vItemInfo.SortId;
            return  sortID;
        }
        /// <summary>
        /// Repeats the GetCommonItemTab caching inline; ClassID 4 is the class this file treats as
        /// equipment in every equipment check.
        /// </summary>
        public bool IsEquipMent() {
            bool ret = false;
            if (m_vItemInfo == null) {
                if (m_nItemId > 0) {
                    if (m_vItemInfo == null) {
                        m_vItemInfo = FB_CommonItemProvider.Instance.GetDataById(m_nItemId);
                    }
                }
                else {
                    m_vItemInfo = null;
                }
            }
            if (m_vItemInfo != null) {
                ret = (m_vItemInfo.ClassID == 4);
            }
            return  ret;
        }
        /// <summary>
        /// Three fixed ids always count as consumable; any other item follows the row's IsDestory
        /// flag, and an item without a row never counts.
        /// </summary>
        public bool IsConsumble() {
            if (GetCommonItemTab != null) {
                if (m_vItemInfo.Id == 109260001 || m_vItemInfo.Id == 109260002 || m_vItemInfo.Id == 109260003)
                { //遗失装备补偿券
                    return true; 
                }
                return m_vItemInfo.IsDestory;
            }
            return false;
        }
        /// <summary>
        /// Recomputes the flag only when the common row has not been loaded yet; once the row is
        /// cached, the flag stored at construction or Init is returned unchanged.
        /// </summary>
        public bool IsDiamond() {
            if(m_nItemId > 0 && m_vItemInfo == null) {
                m_vItemInfo = FB_CommonItemProvider.Instance.GetDataById(m_nItemId);
                m_bIsDiamond = m_vItemInfo != null && m_vItemInfo.ClassID == 6;
            }
            return m_bIsDiamond;
        }

        //用于判断material
        //黑铁矿石的id 101010001,材料的SubClassID==30
        public bool IsMaterial() {
            bool ret = false;
            if (GetCommonItemTab != null) {
                ret = (m_vItemInfo.SubClassID == 30);
            }
            return ret;
        }
        /// <summary>
        /// Equipment is judged by quality against a threshold that depends on the component: GENE
        /// equipment counts from quality 2 and any other equipment from 3, so a quality-2 item of
        /// another component returns false. Items of other classes use the row's IsRareItem flag.
        /// </summary>
        public bool IsRareItem() {  //是否值得注意的装备
            if (GetCommonItemTab == null)
            {
                return false;
            }
            else
            {
                if (GetCommonItemTab.ClassID == 4)
                {
                    if (GetEquipAttrTab.Component == (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_GENE)
                    {
                        if (GetCommonItemTab.Quality < 2)
                        {
                            return false;
                        }
                        return true;
                    }
                    else
                    {
                        if (GetCommonItemTab.Quality < 3)
                        {
                            return false;

                        }
                        return true;
                    }                    
                }
                else
                {
                    return GetCommonItemTab.IsRareItem;
                }
                
            }
        }
        ///是否是可分解道具
        public bool CanDecompose() {
            bool ret = false;
            if (GetCommonItemTab != null) {
                ret =(m_vItemInfo.DecomposeId > 0);
            }
            return ret;
        }
        /// <summary>
        /// This check and IsZhenFaItem compare ClassID with 16 and 9 respectively, and both return
        /// false when there is no common row.
        /// </summary>
        public bool IsMountEquipMent() {
            bool ret = false;
            if (GetCommonItemTab != null) {
                ret = (m_vItemInfo.ClassID == 16);
            }
            return ret;
        }
        public bool IsZhenFaItem(){
            bool ret = false;
            if (GetCommonItemTab != null) {
                ret =(m_vItemInfo.ClassID == 9);
            }
            return ret;
        }
        /// <summary>
        /// Returns the same MinLevelRequire value as GetMinLevelRequire.
        /// </summary>
        public int GetEquipLevel() {    //装备等级
            int eLevel = -1;
            if (GetCommonItemTab != null) {
                eLevel = m_vItemInfo.MinLevelRequire;
            }
            return eLevel;
        }
        /// <summary>
        /// Stays -1 unless GetEquipAttrTab finds an equipment row, which it only does for ClassID 4
        /// items.
        /// </summary>
        public int GetEquipStep() {     //装备品阶
            int stepLv = -1;
            if (GetEquipAttrTab != null) {
                stepLv = m_vEquipInfo.JieLvl;
            }
            return stepLv;
        }

        /// <summary>
        /// Decides whether an attribute id may add combat value. Only the GENE, SHOU_HU_SHENG and
        /// SHOU_HU_FU components are filtered: the player's MenPai leads through FB_OccupationBase
        /// to FB_RoleBaseAttr.AttackType, and attribute 1 is kept only when that type is 0,
        /// attribute 2 only when it is 1. Every other attribute id, and every other component,
        /// returns true.
        /// </summary>
        public bool CanAddCombatForAttack(int nAttrId) {
            #region 不添加红名属性的战斗力
            int nBaseId = 0;
            // Loads the equipment row straight from the provider, without the ClassID 4 check that
            // GetEquipAttrTab applies.
            if (m_vEquipInfo == null) {
                m_vEquipInfo = FB_EquipAttrProvider.Instance.GetDataById(m_nItemId);
            }
            switch (m_vEquipInfo.Component) {
                case (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_GENE:            //副武器
                case (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_SHOU_HU_SHENG:   //守护神
                case (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_SHOU_HU_FU:      //守护符
                    // Without a main player the attack type cannot be read, so the attribute is
                    // left out of the total.
                    if (ObjManager.GetInstance() == null || ObjManager.GetInstance().m_MainPlayer == null) {
                        return false;
                    }
                    PlayerData pool = GameManager.gameManager.PlayerDataPool;
                    FB_OccupationBase occBase = FB_OccupationBaseProvider.Instance.GetDataById(pool.m_AttrData.m_MenPai);
                    // If no occupation row exists, nBaseId stays 0, which keeps attribute 1 and
                    // drops attribute 2.
                    if (occBase != null) {
                        FB_RoleBaseAttr rolebase = FB_RoleBaseAttrProvider.Instance.GetDataById(occBase.RoleBaseId);
                        nBaseId = rolebase.AttackType;
                    }
                    // With AttackType 1, attribute 1 makes the first pair true and is rejected,
                    // while attribute 2 makes both pairs false and is accepted.
                    if (nAttrId == 1 && nBaseId != 0 // 物攻
                         || nAttrId == 2 && nBaseId != 1)    // 法攻
                    {
                        return false;
                    }
                    return true;
                default:
                    break;
            }
            #endregion

            return true;
        }
        /// 计算装备的战斗力。
        public int GetCombatValue()
        {
            // Sums ratio times value over the six base attribute slots of the equipment row,
            // skipping negative ids and ids rejected by CanAddCombatForAttack, then adds the
            // packed extra attributes. Returns -1 when there is no equipment row.
            if (m_vEquipInfo == null)
            {
                m_vEquipInfo = FB_EquipAttrProvider.Instance.GetDataById(m_nItemId);
            }
            if ( m_vEquipInfo == null )     // 消耗品没有策划表数据，因此显示-1
            {
                return -1;
            }
            float fFightValue = 0.0f;
            FB_AttrPowerBase AttrPowerTemp;
            // 下面 都是属性计算
            if (m_vEquipInfo.Attribute0ID >= 0 && CanAddCombatForAttack(m_vEquipInfo.Attribute0ID))
            {
                AttrPowerTemp = FB_AttrPowerBaseProvider.Instance.GetDataById(m_vEquipInfo.Attribute0ID);
                if (AttrPowerTemp != null)
                {
                    fFightValue += AttrPowerTemp.Ratio * m_vEquipInfo.Attribute0Value;
                }

            }
            if (m_vEquipInfo.Attribute1ID >= 0 && CanAddCombatForAttack(m_vEquipInfo.Attribute1ID))
            {
                AttrPowerTemp = FB_AttrPowerBaseProvider.Instance.GetDataById(m_vEquipInfo.Attribute1ID);
                if (AttrPowerTemp != null)
                {
                    fFightValue += AttrPowerTemp.Ratio * m_vEquipInfo.Attribute1Value;
                }
            }
            if (m_vEquipInfo.Attribute2ID >= 0 && CanAddCombatForAttack(m_vEquipInfo.Attribute2ID))
            {
                AttrPowerTemp = FB_AttrPowerBaseProvider.Instance.GetDataById(m_vEquipInfo.Attribute2ID);
                if (AttrPowerTemp != null)
                {
                    fFightValue += AttrPowerTemp.Ratio * m_vEquipInfo.Attribute2Value;
                }
            }
            if (m_vEquipInfo.Attribute3ID >= 0 && CanAddCombatForAttack(m_vEquipInfo.Attribute3ID))
            {
                AttrPowerTemp = FB_AttrPowerBaseProvider.Instance.GetDataById(m_vEquipInfo.Attribute3ID);
                if (AttrPowerTemp != null)
                {
                    fFightValue += AttrPowerTemp.Ratio * m_vEquipInfo.Attribute3Value;
                }
            }
            if (m_vEquipInfo.Attribute4ID >= 0 && CanAddCombatForAttack(m_vEquipInfo.Attribute4ID))
            {
                AttrPowerTemp = FB_AttrPowerBaseProvider.Instance.GetDataById(m_vEquipInfo.Attribute4ID);
                if (AttrPowerTemp != null)
                {
                    fFightValue += AttrPowerTemp.Ratio * m_vEquipInfo.Attribute4Value;
                }
            }
            if (m_vEquipInfo.Attribute5ID >= 0 && CanAddCombatForAttack(m_vEquipInfo.Attribute5ID))
            {
                AttrPowerTemp = FB_AttrPowerBaseProvider.Instance.GetDataById(m_vEquipInfo.Attribute5ID);
                if (AttrPowerTemp != null )
                {
                    fFightValue += AttrPowerTemp.Ratio * m_vEquipInfo.Attribute5Value;
                }
            }
            // ShenZhuang items take the attribute id from the last three digits and other items
            // from the last four, while both take the amount as the value divided by 10000. For
            // 1251003, a ShenZhuang item looks up id 3 and any other item id 1003, both with
            // amount 125.
            if (m_ArtifactAttrList != null && m_vEquipInfo != null)
            {
                if (m_vEquipInfo.IsShenZhuang)
                {
                    for (int i = 0; i < m_ArtifactAttrList.Count; i++)
                    {
                        int nAttrId = m_ArtifactAttrList[i] % 1000;
                        if (CanAddCombatForAttack(nAttrId))
                        {
                            AttrPowerTemp = FB_AttrPowerBaseProvider.Instance.GetDataById(nAttrId);
                            if (AttrPowerTemp != null)
                            {
                                // The division is done in integers before the multiply, so the
                                // digits below 10000 never reach the amount.
                                fFightValue += AttrPowerTemp.Ratio * (m_ArtifactAttrList[i] / 10000);
                            }
                        }

                    }
                }
                else
                {
                    for (int i = 0; i < m_ArtifactAttrList.Count; i++)
                    {
                        int nAttrId = m_ArtifactAttrList[i] % 10000;
                        if (CanAddCombatForAttack(nAttrId))
                        {
                            AttrPowerTemp = FB_AttrPowerBaseProvider.Instance.GetDataById(nAttrId);
                            if (AttrPowerTemp != null)
                            {
                                fFightValue += AttrPowerTemp.Ratio * (m_ArtifactAttrList[i] / 10000);
                            }
                        }
                    }
                }
            }
            // Convert.ToInt32 rounds to the nearest integer and sends ties to the even number, so
            // 12.5 gives 12 and 13.5 gives 14; GetExAttrPower truncates instead.
            return System.Convert.ToInt32(fFightValue);
        }
        /// 计算装备的战斗力。
        public int GetExAttrPower()
        {
            // Adds up only the packed extra attributes, always splitting off the last four digits
            // as the id, and caches the total in m_ExAttrCombatValue. When the list is null, as
            // for common items, it returns the cached value, which every constructor, Init method
            // and CleanUp sets to -1.
            FB_AttrPowerBase AttrPowerTemp;
            float fFightValue = 0.0f;

            if (m_ArtifactAttrList != null)
            {
                for (int i = 0; i < m_ArtifactAttrList.Count; i++)
                {
                    int nAttrId = m_ArtifactAttrList[i] % 10000;
                    if (CanAddCombatForAttack(nAttrId))
                    {
                        AttrPowerTemp = FB_AttrPowerBaseProvider.Instance.GetDataById(nAttrId);
                        if (AttrPowerTemp != null)
                        {
                            fFightValue += AttrPowerTemp.Ratio * (m_ArtifactAttrList[i] / 10000);
                        }
                    }
                }
                // The cast drops the fraction, so 12.9 becomes 12.
                m_ExAttrCombatValue = (int)fFightValue;
            }
            return m_ExAttrCombatValue;
        }
        /// <summary>
        /// 计算出 该装备 在 该品阶 的  指定类型的基础属性 和，品质加成的值。
        /// 非 基础属性 返回0.
        /// </summary>
        /// <param name="nJingJieLvl"></param>
        /// <param name="nQualityId"></param>
        /// <param name="attrType"></param>
        /// <returns></returns>
        public int GetEquipAttrAndValue(int nJingJieLvl, int nQualityId, int attrType){

            return 0;
        }
        /// <summary>
        /// This getter and the three requirement getters after GetMinLevelRequire return -1 when
        /// the item has no common row.
        /// </summary>
        public int GetMenPaiRequire() {
            int menPai = -1;
            if (GetCommonItemTab != null) {
                menPai = m_vItemInfo.MenPaiRequire;
            }
            return menPai;
        }
        public int GetMinLevelRequire() {
            int minLevel = -1;
            if (GetCommonItemTab != null) {
                minLevel = m_vItemInfo.MinLevelRequire;
            }
            return minLevel;
        }
        public int GetMaxLevelRequire() {
            int maxLevel = -1;
            if (GetCommonItemTab != null) {
                maxLevel = m_vItemInfo.MaxLevelRequire;
            }

            return maxLevel;
        }
        public int GetMinAdvRequire() {
            int minAdv = -1;
            if (GetCommonItemTab != null) {
                minAdv = m_vItemInfo.MinAdvRequire;
            }

            return minAdv;
        }
        public int GetMaxAdvRequire() {
            int maxAdv = -1;
            if (GetCommonItemTab != null) {
                maxAdv = m_vItemInfo.MaxAdvRequire;
            }
            return maxAdv;
        }
        //默认是不需要消息提示
        public bool IsNeedAddRemind()
        { 
            // Only a positive SystemRemind asks for a reminder; zero, a negative value or a
            // missing row gives false.
            var ret = false;
            if (GetCommonItemTab != null) 
                ret = m_vItemInfo.SystemRemind > 0;
            return ret;
        }
        /// <summary>
        /// 满足特殊条件，可以使用。不可用返回false；可用返回true。
        /// 参考 C++ ReplaceStonebTimeLimited
        /// </summary>
        /// <returns></returns>
        public bool IsMeetSpecialConditions() {
            var ret = true;
            // 判断是否是活动宝箱
            if (GetCommonItemTab != null && m_vItemInfo.UseParam == (int) ECommonItemUseType.ECOMMONITEMUSETYPE_USEBAG) {
                FB_BagTreasure bag = FB_BagTreasureProvider.Instance.GetDataById(m_vItemInfo.Id);
                if (bag.VipLimit < 0 && bag.LevelLimit < 0 && bag.LimitType < 0) { // 如果 这项都是 -1 表示 无条件，可以使用
                    ret = true;
                } 
                else if (bag.VipLimit > 0 && GameManager.gameManager.PlayerDataPool.VipLvl >= bag.VipLimit) {
                    ret = true;
                }
                else if (bag.LevelLimit > 0 && GameManager.gameManager.PlayerDataPool.AttrData.Level >= bag.LevelLimit) {
                    ret = true;
                }
                else if (bag.LimitType > 0) {
                    EMissionDataId DataId = EMissionDataId.EMISSIONDATAID_BAGCOUNT_CHANGETARGET;
                    ret = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(DataId) > 0);
                }
                else {
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Prefers the per-sex row: Sex 1 takes MenIcon and any other value WomenIcon. Without that
        /// row the common row's Icon is used, and without a common row the result is empty.
        /// </summary>
        public string GetIcon() {
            var icon = string.Empty;
            if (GetCommonItemTab != null) {
                if (GetCommonItemDataAboutSexTab != null) {
                    if (GameManager.Instance.PlayerDataPool.AttrData.Sex == 1) {
                        icon = m_vItemSexInfo.MenIcon;
                    }
                    else {
                        icon = m_vItemSexInfo.WomenIcon;
                    }
                }
                else {
                    icon = m_vItemInfo.Icon;
                }
            }
            return icon;
        }
        public string GetName() {
            string name = string.Empty;
            if (GetCommonItemTab != null) {
                name = m_vItemInfo.Name;
            }
            return name;
        }
        public int GetClass() {
            int perClass = -1;
            if (GetCommonItemTab != null) {
                perClass = m_vItemInfo.ClassID;
            }
            return perClass;
        }
        public int GetSubClass() {
            int subType = -1;
            if (GetCommonItemTab != null) {
                subType = m_vItemInfo.SubClassID;
            }
            return subType;
        }
        public int GetQuality() {
            if (GetCommonItemTab != null)
                return m_vItemInfo.Quality;
            else
                return -1;
        }
        /// <summary>
        /// Passes -1 to GetQualityBg when there is no common row.
        /// </summary>
        public string GetTipQualityBg() {
            var quality = GetQuality();
            return TipsManager.Instance.GetQualityBg(quality);
        }
        public bool CanSell() {
            bool ret = false;
            if (GetCommonItemTab != null) {
                ret = m_vItemInfo.SellPrice > 0;
            }
            return ret;
        }
        /// <summary>
        /// An item counts as usable when its UseLogicId is anything other than -1, including 0.
        /// </summary>
        public bool CanUse() {
            bool ret = false;
            if (GetCommonItemTab != null) {
                ret = (m_vItemInfo.UseLogicId != -1);
            }
            return ret;
        }
        public bool CanThrow()
        {
            bool ret = false;
            if (GetCommonItemTab != null)
            {
                ret = m_vItemInfo.CanThrow;
            }
            return ret;
        }
        /// <summary>
        /// Checks validity and class before looking the guid up in the equipment pack, so a
        /// non-equipment item never counts even if its guid were found there.
        /// </summary>
        public bool IsPlayerEquiped() {
            if (IsValid() == false)
                return false;
            if (IsEquipMent() == false)
                return false;
            if (GameManager.gameManager.PlayerDataPool.EquipPack.GetItemByGuid(this.ItemGuid) != null) {
                return  true;
            }
            return false;
        }
        /// <summary>
        /// Only an ExistTime of exactly -1 means unlimited; any other value, 0 and other negatives
        /// included, marks the item as time-limited.
        /// </summary>
        public bool IsTimeLimitItem() {
            bool ret = false;
            if (GetCommonItemTab != null) {
                ret = !(m_vItemInfo.ExistTime == -1);
            }
            return ret;
        }
        /// <summary>
        /// Multiplies the table's ExistTime by 60 and clamps the result at 0: ExistTime 30 gives
        /// 1800, and -1 gives -60, which becomes 0. It reads the table, not the item's own
        /// ActiveTime.
        /// </summary>
        public int GetLeftTime() {
            int leftTime = 0;
            if (GetCommonItemTab != null) {
                leftTime = m_vItemInfo.ExistTime * 60;
                if (leftTime < 0) {
                    leftTime = 0;
                }
            }
            return leftTime;
        }
        /// <summary>
        /// The item expires once ActiveTime is strictly earlier than the current server time; an
        /// equal value still counts as active.
        /// </summary>
        public bool IsTimeOut() {
            // -1 表示永不超时
            if (this.ActiveTime < 0)
                return false;
            return (ActiveTime < ServerTimeHelper.CurServerTime);
        }
        /// <summary>
        /// Counts as full only at exactly MaxStackSize, so a count above it returns false.
        /// </summary>
        public bool IsItemFull() {
            bool ret = false;
            if (GetCommonItemTab != null && m_nItemCount == m_vItemInfo.MaxStackSize) {
                ret = true;
            }
            return ret; 
        }
        /// <summary>
        /// This and the following cooldown queries pass the row's CooldownId to the player's
        /// CoolDownData and return 0 or false when there is no common row.
        /// </summary>
        public int GetItemCDTime() {    //该物品CD时间
            int nCD = 0;
            if (GetCommonItemTab != null) {
                nCD = GameManager.gameManager.PlayerDataPool.CoolDownData.GetCdTime(m_vItemInfo.CooldownId);
            }
            return nCD;
        }
        public long GetItemCDStartTime() {
            long nCDStartTime = 0;
            if (GetCommonItemTab != null) {
                nCDStartTime = GameManager.gameManager.PlayerDataPool.CoolDownData.GetCdStartTime(m_vItemInfo.CooldownId);
            }
            return nCDStartTime;
        }
        public long GetItemCDTimeLeft() {    //该物品CD时间
            long nCDLeft = 0;
            if (GetCommonItemTab != null) {
                nCDLeft = GameManager.gameManager.PlayerDataPool.CoolDownData.GetCdTimeLeft(GetCommonItemTab.CooldownId);
            }
            return nCDLeft;
        }
        public long GetItemCDTimeElapsed(){
            long nCDElapsed = 0;
            if(GetCommonItemTab != null){
                nCDElapsed = GameManager.gameManager.PlayerDataPool.CoolDownData.GetCdTimeElapsed(this.GetCommonItemTab.CooldownId);
            }
            return  nCDElapsed;
        }
        public bool GetItemIsCD() {    //该物品CD时间
            bool bIsCD = false;
            if (GetCommonItemTab != null) {
                bIsCD =  GameManager.gameManager.PlayerDataPool.CoolDownData.WhetherOutCd(GetCommonItemTab.CooldownId);
            }
            return bIsCD;
        }
        /// <summary>
        /// Returns -1 when ItemData is not positive. Otherwise it returns ItemData minus the
        /// current server time, which turns negative once that moment has passed: ItemData 1000 at
        /// server time 400 gives 600.
        /// </summary>
        public long GetTmpItemRemainTime()  {   //获取临时物品的剩余
            long remainTime = -1;
            if (ItemData > 0) {
                remainTime = ItemData -  (ServerTimeHelper.CurServerTime);
            }
            return remainTime;
        }
        public bool GetIsConsumption( )
        {
            return  IsConsumption;
        }

        public void SetIsConsumption(bool value)
        {
             IsConsumption = value;
        }


       /// <summary>
       /// 是否可以拍卖
       /// </summary>
       /// <returns></returns>
        public bool IsCanAuction()
        {
            // Bound items are never auctionable. Otherwise the row must have IsAuctionItem set;
            // ClassID 4 items then pass directly, and other items also need an FB_AuctionItem row
            // for their id.
            if (this.BindFlag)
            {
                return false;
            }
            if (this.GetCommonItemTab != null && this.GetCommonItemTab.IsAuctionItem)
            {
                if (this.GetCommonItemTab.ClassID == 4)//装备都可以拍卖
                {
                    return true;
                }
                FB_AuctionItem Auction = FB_AuctionItemProvider.Instance.GetDataById(this.ItemId);
                if (Auction != null)
                {
                    return true;
                }
            }
            return false;
        }
        //判断是否是自己的道具或者装备
        public bool IsMyEquip()
        {
            // Looks in BackPack first and then in EquipPack, by guid only, so an item found in
            // either pack counts.
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(this.ItemGuid) != null)
            {
                return true;
            }
            if (GameManager.gameManager.PlayerDataPool.EquipPack.GetItemByGuid(this.ItemGuid) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only equipment of the CAREER component can expire here. Expiry means ActiveTime minus
        /// the current server time is zero or less, so unlike IsTimeOut a negative ActiveTime such
        /// as -1 counts as expired.
        /// </summary>
        public bool IsShouHuTimeOut() { // 此类装备 有时间限制，装备已过时，判断为true。
            if (this.IsEquipMent() ) {
                if (GetEquipAttrTab.Component == (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_CAREER) {
                    if ((this.m_ActiveTime - ServerTimeHelper.CurServerTime) > 0) {
                        return false;
                    }
                    else {
                        return true;
                    }
                }
                else {
                    return false;
                }
                
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Looks the equipment row up again from the provider instead of using the cached
        /// m_vEquipInfo.
        /// </summary>
        public bool IsShenZhuangEquipMent()
        {
            bool bRet = false;
            if (GetCommonItemTab != null && m_vItemInfo.ClassID == 4)
            {
                FB_EquipAttr equipInfo = FB_EquipAttrProvider.Instance.GetDataById(m_vItemInfo.Id);
                if (null != equipInfo && equipInfo.IsShenZhuang)
                    bRet = true;
            }
            return bRet;
        }
        //能被分解的装备
        public bool IsCollectionEquipMent() {
            // The checks run in order: both rows present, ClassID 4, an unlocked FB_EquipFavPoint
            // row for the component, not ShenZhuang, and a matching MenPai group. After that, any
            // one of the four conditions below is enough.
            if (this.GetCommonItemTab == null) {
                return false;
            }
            if (this.GetEquipAttrTab == null) {
                return false;
            }
            if (GetCommonItemTab.ClassID != 4) {
                return false;
            }
            FB_EquipFavPoint favPoint = FB_EquipFavPointProvider.Instance.GetDataById(m_vEquipInfo.Component);
            if (favPoint == null) {
                return false;
            }
            if (favPoint.Lock == true) {
                return false;
            }

            // 神装不能分解
            if (m_vEquipInfo.IsShenZhuang)
                return false;
            
            // 门派物品不能分解
            if (GetCommonItemTab.MenPaiRequire > 0 && GetCommonItemTab.MenPaiRequire/10 !=
                GameManager.gameManager.PlayerDataPool.AttrData.MenPai/10) {
                // The MenPai match compares tens digits by integer division: a requirement of 23
                // passes for a player MenPai of 27, since both give 2, but fails for 31.
                return false;
            }

            //红名武器(红名炼境专用武器)
            bool bHongMingWeapon = m_vEquipInfo.RMBAttribute >= 0;
            // The components in bWeapon count from EITEMCOLOR_ORANGE upward by numeric quality,
            // and components 1 and 4 to 7 in bDefend count from EITEMCOLOR_RED upward.
            bool bWeapon = ((this.m_vEquipInfo.Component == (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_SHOU_HU_SHENG
                            || this.m_vEquipInfo.Component == (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_SHOU_HU_FU
                            || this.m_vEquipInfo.Component == (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_GENE)
                            && this.GetCommonItemTab.Quality >= ((int)EITEM_COLOR.EITEMCOLOR_ORANGE));
            bool bDefend = ((this.m_vEquipInfo.Component == 1
                            || (this.m_vEquipInfo.Component >= 4 && this.m_vEquipInfo.Component <= 7))
                            && this.GetCommonItemTab.Quality >= ((int)EITEM_COLOR.EITEMCOLOR_RED));
            // Any JieLvl at or above EQUIPMENT_JIELVL_AIR qualifies on its own, whatever the
            // component or quality.
            bool bJieLv = (m_vEquipInfo.JieLvl >= (int)EEQUIPMENT_JIELVL.EQUIPMENT_JIELVL_AIR);
            return bHongMingWeapon || bWeapon || bDefend || bJieLv;
        }
        //神装类型判断(只有会进阶才分类)
        public bool IsShenZhuangStrengthenEquip() {
            // True only for a ClassID 4 item that is not ShenZhuang, is neither GENE nor in the
            // SHOU_HU_SHENG to SHOU_HU_FU range, has RMBAttribute -1, and is blue quality with
            // table StarCount 3 and JieLvl at least AIR. It uses the table's star count, not
            // m_nStarCount.
            if (GetCommonItemTab != null && m_vItemInfo.ClassID == 4) {
                FB_EquipAttr temp = FB_EquipAttrProvider.Instance.GetDataById(m_vItemInfo.Id);
                if (null == temp) {
                    return false;
                }
                // 炼境不是神装 || 武器 || 守护神 / 守护符

                if (temp.IsShenZhuang) {
                    return false;
                }
                if (temp.Component == (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_GENE ||
                   (temp.Component >= (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_SHOU_HU_SHENG
                    && temp.Component <= (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_SHOU_HU_FU)) {
                    return false;
                }
                // 炼境不是红命武器
                if (temp.RMBAttribute != -1) {
                    return false;
                }
                if (m_vItemInfo.Quality == (int)EITEM_COLOR.EITEMCOLOR_BLUE 
                    && temp.StarCount == (int)EEQUIPMENT_STAR.EQUIPMENT_STAR_3
                     && temp.JieLvl >= (int)EEQUIPMENT_JIELVL.EQUIPMENT_JIELVL_AIR) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 是否红命武器
        /// </summary>
        /// <returns></returns>
        public Boolean IsHongMengWeapon() {
            // Requires both ShenZhuang and a positive RMBAttribute, while IsCollectionEquipMent
            // already treats an RMBAttribute of 0 or more as a case of its own.
            if (GetEquipAttrTab == null) {
                return false;
            }
            if (GetEquipAttrTab.IsShenZhuang && GetEquipAttrTab.RMBAttribute > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// 装备进阶 - 这件装备是否有下一级
        /// </summary>
        /// <returns></returns>
        public bool IsCanExchange() {
            // Builds an FB_EquipExchange id from the exchange type, step, quality and this item's
            // own star count, and reports whether that row exists. GENE, the SHOU_HU_SHENG to
            // SHOU_HU_FU range and CAREER are excluded first.
            if (GetCommonItemTab == null || GetEquipAttrTab == null) {
                return false;
            }
            if (GetEquipAttrTab.Component == (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_GENE ||
                (GetEquipAttrTab.Component >= (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_SHOU_HU_SHENG &&
                GetEquipAttrTab.Component <= (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_SHOU_HU_FU) ||
                GetEquipAttrTab.Component == (int)EEQUIP_COMPONENT.EQUIP_COMPONENT_CAREER) {
                return false;
            }

            int nType = -1;
            // The ShenZhuang branch needs the EFUNCTIONOPEN_PILLANDPOWDER bit and the other branch
            // EFUNCTIONOPEN_EQUIPMENTS; in each, a positive RMBAttribute picks the red exchange
            // type.
            if (GetEquipAttrTab.IsShenZhuang) {
                // 检查功能未开启
                if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,
                (int)EFunctionOpen.EFUNCTIONOPEN_PILLANDPOWDER)) {
                    return false;
                }
                if (GetEquipAttrTab.RMBAttribute > 0) {
                    nType = (int)EEQUIP_EXCHANGE_TYPE.EQUIP_EXCHANGE_RED_SHENZHUANG;
                }
                else {
                    nType = (int)EEQUIP_EXCHANGE_TYPE.EQUIP_EXCHANGE_NORMAL_SHENZHUANG;
                }
            }
            else {
                // 检查功能未开启
                if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,
                (int)EFunctionOpen.EFUNCTIONOPEN_EQUIPMENTS)) {
                    return false;
                }
                if (GetEquipAttrTab.RMBAttribute > 0) {
                    nType = (int)EEQUIP_EXCHANGE_TYPE.EQUIP_EXCHANGE_RED_FACTION;
                }
                else {
                    nType = (int)EEQUIP_EXCHANGE_TYPE.EQUIP_EXCHANGE_NORMAL_FACTION;
                }
            }

            if (nType < 0) {
                return false;
            }
            // Each part has its own decimal places: with nType 2, JieLvl 5, quality 4 and 3 stars
            // the id is 200000 + 5000 + 400 + 3 = 205403. A JieLvl above 99, a quality above 9 or
            // a star count above 99 would carry into the next part.
            int nId = nType * 100000 + GetEquipAttrTab.JieLvl * 1000
                            + GetCommonItemTab.Quality * 100 + m_nStarCount;


            if (FB_EquipExchangeProvider.Instance.GetDataById(nId) != null) {
                return true;
            }
            return false;
        }
    }
}

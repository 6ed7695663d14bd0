/*
 * Drives a three-slot upgrade screen with two modes: level-up and GongMing. Awake caches scene
 * objects from the prefab's AttributeList by fixed index, builds the label arrays, sets red points
 * and shows slot 1. Slot buttons, the two mode tabs and the two registered events all funnel into
 * UpdateBaseAttr. It reads the slot's level from JiLingData, looks up table rows keyed as slot *
 * 10000 + level, and fills current values, next-level gains, cost colours and red points. The
 * bGongMing flag chosen by the tabs picks the branch, and the action buttons send
 * CG_JiLingQiLingLevelUp with type 1 or 2 for the selected slot.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Shark;
using GameClient;
using Games.Item;

public class JiLingQiLingUILogic : ComponentBase
{
    /// <summary>
    /// Slot ids run 1 to 3. QLJewelry's value, 3, is also the slot count used by the loop in
    /// InitAttr.
    /// </summary>
    private enum QiLingType
    {
        QLWeapon = 1,
        QLArmor,
        QLJewelry,
    }
    private UICommonTitle m_UITitle;
    //基础属性物体
    private GameObject m_BaseAttr;
    //传说属性物体
    private GameObject m_LegendAttr;

    private GameObject m_OpenObj;
    private GameObject m_ItemObj;

    //左侧部件背景
    private GameObject[] m_BgObj = new GameObject[3];
    /// <summary>
    /// Selected slot, 1-based. Per-slot arrays are read at m_LeftIndex - 1, and the value 1 makes
    /// Awake open on the first slot.
    /// </summary>
    private int m_LeftIndex = 1;

    //等级按钮状态
    private GameObject m_LevelBtnNoSelect;
    private GameObject m_LevelUpSelect;
    //共鸣按钮状态
    private GameObject m_GongMingNoSelect;
    private GameObject m_GongMingSelect;

    private GameObject m_DecRedPoint;

    private GameObject m_LevelUpRedPoint;

    private GameObject m_GongMingRedPoint;

    private GameObject m_QiLingTabRedPoint;

    private GameObject m_GongMingTabRedPoint;

    //特效挂载点
    private GameObject m_BaseEffectPoint;
    private GameObject m_LenEffectPoint;

    private GameObject m_LeftUpEffect;

    private GameObject m_GongMingMaxSprite;

    //升级需要圣杯图标
    private GameObject m_LevelUpNeed;

    //底板等级
    private UILabel m_Level1;
    private UILabel m_Level2;
    private UILabel m_Level3;
    
    private UILabel m_BaseNeedCount;

    private UILabel m_BaseType1;
    private UILabel m_BaseType2;

    private UILabel m_LengAttr1;
    private UILabel m_LengAttr2;

    private UILabel m_GongMingNeedCount;
    private UILabel m_GongMingBagNeedCount;
    private UISprite m_Sprite;

    private UIButton m_LevelBtn;
    private UIButton m_GongMingBtn;
    private UIButton m_AttrBtn;

    private UILabel[] m_AttrLevel;
    private UILabel[] m_AttrNextValue;
    private UILabel[] m_LengAttrLevel;
    private UILabel[] m_LengAttrNextValue;

    //左侧部件红点
    private GameObject[] m_LeftRedPoint;

    /// <summary>
    /// Filled once in Awake and passed to m_Item.ChangeItem whenever the GongMing cost item is
    /// redrawn.
    /// </summary>
    private int m_BitNum = 0;

    private GameObject itemRoot01;

    /// <summary>
    /// Fetched from the player data pool on every access, so each read sees the current levels and
    /// counts rather than a cached copy.
    /// </summary>
    private JiLingData mJiLingData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.JiLingData;
        }
    }

    private UIItemCtrl m_Item;

    /// <summary>
    /// Order matters here. InitAttr must fill the fields before InitArry reads m_BaseAttr,
    /// m_LegendAttr, m_ItemObj and m_BgObj, and UpdateBaseAttr needs the arrays built by InitArry.
    /// OnEnable is called directly at the end so the two events are registered.
    /// </summary>
    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        m_BitNum = Utils.GetBitNumOfItemShowTypeList(15000);


        InitAttr();
        InitArry();
        InitRedPoint();
        UpdateLeftEffect();
        //初始showUI默认进来为武器
        UpdateBaseAttr(m_LeftIndex);
        OnEnable();
    }

    /// <summary>
    /// Both events carry a slot index (1 to 3) that becomes the selected slot when handled.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_JLUpdateQiLing, LevelUp);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_JLUpdateQiLingMoney, UpdateMoney);
    }

    /// <summary>
    /// Removes the same delegate instances that OnEnable added, so the two methods must stay in
    /// step.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_JLUpdateQiLing, LevelUp);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_JLUpdateQiLingMoney, UpdateMoney);
    }

    /// <summary>
    /// Every index below is tied to the prefab's AttributeList order. Entry 9 of m_lstGameObj is
    /// not read. Buttons 0 to 2 are the slot buttons, and each must have "Effect" and "RedPoint"
    /// children.
    /// </summary>
    private void InitAttr()
    {
        AttributeList attrList = GetAttrList();
        m_UITitle = this.CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[0]);
        m_UITitle.Init(614, true, false, MONEYTYPE.TOTALDIAMND, MONEYTYPE.BINDDIAMOND, MONEYTYPE.DIAMOND, MONEYTYPE.INVALID);
        m_BaseAttr = attrList.m_lstGameObj[1];
        m_LegendAttr = attrList.m_lstGameObj[2];
        m_OpenObj = attrList.m_lstGameObj[3];
        m_ItemObj = attrList.m_lstGameObj[4];
        m_LevelBtnNoSelect = attrList.m_lstGameObj[5];
        m_LevelUpSelect = attrList.m_lstGameObj[6];
        m_GongMingNoSelect = attrList.m_lstGameObj[7];
        m_GongMingSelect = attrList.m_lstGameObj[8];

        m_DecRedPoint = attrList.m_lstGameObj[10];
        m_LevelUpRedPoint = attrList.m_lstGameObj[11];
        m_GongMingRedPoint = attrList.m_lstGameObj[12];
        m_QiLingTabRedPoint = attrList.m_lstGameObj[13];
        m_GongMingTabRedPoint = attrList.m_lstGameObj[14];

        m_BaseEffectPoint = attrList.m_lstGameObj[15];
        m_LenEffectPoint = attrList.m_lstGameObj[16];

        m_LeftUpEffect = attrList.m_lstGameObj[17];

        m_GongMingMaxSprite = attrList.m_lstGameObj[18];

        m_LevelUpNeed = attrList.m_lstGameObj[19];

        m_Level1 = attrList.m_lstLabel[0];
        m_Level2 = attrList.m_lstLabel[1];
        m_Level3 = attrList.m_lstLabel[2];

        m_BaseNeedCount = attrList.m_lstLabel[3];

        m_BaseType1 = attrList.m_lstLabel[4];
        m_BaseType2 = attrList.m_lstLabel[5];

        m_LengAttr1 = attrList.m_lstLabel[6];
        m_LengAttr2 = attrList.m_lstLabel[7];

        // These two labels are reached by path under m_ItemObj instead of through the list, so
        // renaming those nodes breaks this lookup.
        m_GongMingNeedCount = m_ItemObj.transform.Find("ItemRoot/NeedCount/Label").GetComponent<UILabel>();
        m_GongMingBagNeedCount = m_ItemObj.transform.Find("ItemRoot/NeedCount2/Label").GetComponent<UILabel>();
        
        m_Sprite = attrList.m_lstSprite[0];

        m_LevelBtn = attrList.m_lstUIButton[7];
        m_GongMingBtn = attrList.m_lstUIButton[8];
        m_AttrBtn = attrList.m_lstUIButton[3];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(WeaponBtnOnClick));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(AromorBtnOnClick));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(JewelryBtnOnClick));
        attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(AttrInfoBtnOnClick));
        attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(ChangeQiLingBtnOnClick));
        attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(ChangeGongMingBtnOnClick));
        attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(DecomposeBtnOnClick));
        attrList.m_lstUIButton[7].onClick.Add(new EventDelegate(LevelUpBtnOnClick));
        attrList.m_lstUIButton[8].onClick.Add(new EventDelegate(JiHuoBtnOnClick));

        // Runs 0 to 2, filling the three background slots from the three slot buttons.
        for (int i = 0; i < (int)QiLingType.QLJewelry; i++)
        {
            m_BgObj[i] = attrList.m_lstUIButton[i].transform.Find("Effect").gameObject;
        }

        m_LeftRedPoint = new GameObject[3];

        for (int i = 0; i < m_LeftRedPoint.Length; i++)
        {
            m_LeftRedPoint[i] = attrList.m_lstUIButton[i].transform.Find("RedPoint").gameObject;
        }
    }

    /// <summary>
    /// Each array is sized by its enum's Max and filled at the _lv, _attr1 and _attr2 positions
    /// from the Attr1 to Attr3 children. UpdateBaseAttr loops over the full Length, so every entry
    /// must be assigned here.
    /// </summary>
    private void InitArry()
    {
        m_AttrLevel = new UILabel[(int)EquipOnlyBaseType.EquipOnlyBaseType_Max];
        m_AttrLevel[(int)EquipOnlyBaseType.EquipOnlyBaseType_lv] = m_BaseAttr.transform.Find("Attr1/Level").GetComponent<UILabel>();
        m_AttrLevel[(int)EquipOnlyBaseType.EquipOnlyBaseType_attr1] = m_BaseAttr.transform.Find("Attr2/Level").GetComponent<UILabel>();
        m_AttrLevel[(int)EquipOnlyBaseType.EquipOnlyBaseType_attr2] = m_BaseAttr.transform.Find("Attr3/Level").GetComponent<UILabel>();

        m_AttrNextValue = new UILabel[(int)EquipOnlyBaseType.EquipOnlyBaseType_Max];
        m_AttrNextValue[(int)EquipOnlyBaseType.EquipOnlyBaseType_lv] = m_BaseAttr.transform.Find("Attr1/NextValue").GetComponent<UILabel>();
        m_AttrNextValue[(int)EquipOnlyBaseType.EquipOnlyBaseType_attr1] = m_BaseAttr.transform.Find("Attr2/NextValue").GetComponent<UILabel>();
        m_AttrNextValue[(int)EquipOnlyBaseType.EquipOnlyBaseType_attr2] = m_BaseAttr.transform.Find("Attr3/NextValue").GetComponent<UILabel>();

        m_LengAttrLevel = new UILabel[(int)EquipOnlyGongMingType.EquipOnlyGongMingType_Max];
        m_LengAttrLevel[(int)EquipOnlyGongMingType.EquipOnlyGongMingType_lv] = m_LegendAttr.transform.Find("Attr1/Level").GetComponent<UILabel>();
        m_LengAttrLevel[(int)EquipOnlyGongMingType.EquipOnlyGongMingType_attr1] = m_LegendAttr.transform.Find("Attr2/Level").GetComponent<UILabel>();
        m_LengAttrLevel[(int)EquipOnlyGongMingType.EquipOnlyGongMingType_attr2] = m_LegendAttr.transform.Find("Attr3/Level").GetComponent<UILabel>();

        m_LengAttrNextValue = new UILabel[(int)EquipOnlyGongMingType.EquipOnlyGongMingType_Max];
        m_LengAttrNextValue[(int)EquipOnlyGongMingType.EquipOnlyGongMingType_lv] = m_LegendAttr.transform.Find("Attr1/NextValue").GetComponent<UILabel>();
        m_LengAttrNextValue[(int)EquipOnlyGongMingType.EquipOnlyGongMingType_attr1] = m_LegendAttr.transform.Find("Attr2/NextValue").GetComponent<UILabel>();
        m_LengAttrNextValue[(int)EquipOnlyGongMingType.EquipOnlyGongMingType_attr2] = m_LegendAttr.transform.Find("Attr3/NextValue").GetComponent<UILabel>();

        m_Item = this.CheckAndAddComp<UIItemCtrl>(m_ItemObj.transform.Find("ItemRoot/SquareItemBig").gameObject);

        // The effect is created only when the Effect node has no children yet, so a second pass
        // does not stack copies.
        for (int i = 0; i < m_BgObj.Length; i++)
        {
            if (m_BgObj[i].transform.childCount < 1)
            {
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_JLqiling_01", m_BgObj[i].gameObject, 0, "WS_UI_JLqiling_01");
            }
        }
    }

    /// <summary>
    /// A money change can alter only the cost colour and red points, so a plain refresh of that
    /// slot is enough.
    /// </summary>
    private void UpdateMoney(int index)
    {
        UpdateBaseAttr(index);
    }

    /// <summary>
    /// Same refresh as a money change, then the upgrade effects are played for the mode that is
    /// showing.
    /// </summary>
    private void LevelUp(int index)
    {
        UpdateBaseAttr(index);
        UpdateEffect();
    }

    /// <summary>
    /// mType becomes the selected slot, so any caller also changes the highlighted slot. Example:
    /// slot 2 at level 5 reads row 20005 as current and 20006 as next.
    /// </summary>
    private void UpdateBaseAttr(int mType)
    {
        m_LeftIndex = (int)mType;

        UpdateLeftEffect();

        if (false == bGongMing)
        {
            UIManager.SetLabel(m_Level1, StrDictionary.GetClientDictionaryString(30050055, mJiLingData.GetQLLevelUpLevel(1)));
            UIManager.SetLabel(m_Level2, StrDictionary.GetClientDictionaryString(30050056, mJiLingData.GetQLLevelUpLevel(2)));
            UIManager.SetLabel(m_Level3, StrDictionary.GetClientDictionaryString(30050057, mJiLingData.GetQLLevelUpLevel(3)));

            // At level 0 the next-value labels are hidden. The code below still shows row level 1
            // and fills the next labels, but they stay hidden because nothing here reactivates
            // them.
            if (0 == mJiLingData.GetQLLevelUpLevel(mType))
            {
                for (int i = 0; i < m_AttrNextValue.Length; i++)
                {
                    m_AttrNextValue[i].gameObject.SetActive(false);
                }
            }
            else
            {
                for (int i = 0; i < m_AttrNextValue.Length; i++)
                {
                    m_AttrNextValue[i].gameObject.SetActive(true);
                }
            }
            int level = (0 == mJiLingData.GetQLLevelUpLevel(mType)) ? 1 : mJiLingData.GetQLLevelUpLevel(mType);
            FB_JiLingQiLingLevelUp curLevelData = FB_JiLingQiLingLevelUpProvider.Instance.GetDataById(mType * 10000 + level);
            // A missing current row aborts before the red points and the level button are updated.
            if (null == curLevelData)
            {
                LogModule.ErrorLog("!!!error!!!");
                return;
            }
            UIManager.SetLabel(m_AttrLevel[(int)EquipOnlyBaseType.EquipOnlyBaseType_lv], level + "");

            UIManager.SetLabel(m_AttrLevel[(int)EquipOnlyBaseType.EquipOnlyBaseType_attr1], curLevelData.GetAttrValueList(0) + "");
            // The second attribute is stored in ten-thousandths and shown as a percent. For
            // example, 250 becomes 250 / 10000 * 100 = 2.5%.
            UIManager.SetLabel(m_AttrLevel[(int)EquipOnlyBaseType.EquipOnlyBaseType_attr2], (curLevelData.GetAttrValueList(1) / 10000.0f * 100.0f) + "%");
            // These attribute names come from the current row and are overwritten below by the
            // next row's names whenever a next level exists.
            UIManager.SetLabel(m_BaseType1, StrDictionary.GetClientDictionaryString(curLevelData.GetAttrIDList(0)) + ":");
            UIManager.SetLabel(m_BaseType2, StrDictionary.GetClientDictionaryString(curLevelData.GetAttrIDList(1)) + ":");

            FB_JiLingQiLingLevelUp nextLevelData = FB_JiLingQiLingLevelUpProvider.Instance.GetDataById(mType * 10000 + level + 1);

            if (null != nextLevelData)
            {
                UIManager.SetLabel(m_AttrNextValue[(int)EquipOnlyBaseType.EquipOnlyBaseType_lv], level + 1 + "");

                // Shows the gain rather than the total. For example, a current value of 100 and a
                // next value of 120 shows "+20".
                UIManager.SetLabel(m_AttrNextValue[(int)EquipOnlyBaseType.EquipOnlyBaseType_attr1], "+" + (nextLevelData.GetAttrValueList(0) - curLevelData.GetAttrValueList(0)) + "");

                UIManager.SetLabel(m_AttrNextValue[(int)EquipOnlyBaseType.EquipOnlyBaseType_attr2], "+" + ((nextLevelData.GetAttrValueList(1) / 10000.0f * 100.0f
                     - curLevelData.GetAttrValueList(1) / 10000.0f * 100.0f)) + "%");
                //下一级属性
                UIManager.SetLabel(m_BaseType1, StrDictionary.GetClientDictionaryString(nextLevelData.GetAttrIDList(0)) + ":");
                UIManager.SetLabel(m_BaseType2, StrDictionary.GetClientDictionaryString(nextLevelData.GetAttrIDList(1)) + ":");

                // Each slot pays in its own currency and icon. If mType is outside 1 to 3, the
                // money type stays -1 and the sprite name is empty.
                int moneyType = -1;
                string icon = "";
                switch (mType)
                {
                    case 1:
                        moneyType = 58;
                        icon = "gold_001";
                        break;
                    case 2:
                        moneyType = 59;
                        icon = "gold_002";
                        break;
                    case 3:
                        moneyType = 60;
                        icon = "gold_003";
                        break;
                }
                // Compares the player's money against the next row's CostValue, so the cost shown
                // is for reaching the next level.
                mJiLingData.SetNeedCountColor(m_BaseNeedCount, (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(moneyType)), (int)nextLevelData.CostValue);

                //更新本体升级至所需材料
                m_Sprite.spriteName = icon;
            }
            else
            {
                for (int i = 0; i < m_AttrNextValue.Length; i++)
                {
                    m_AttrNextValue[i].transform.gameObject.SetActive(false);
                }
            }

            // Passing null here disables the level button and hides the cost icon.
            UpdateQiLingRed(nextLevelData);
        }
        else 
        {
            // Mirrors the level-up branch using the GongMing table and the legend labels.
            int gongMingLevel = mJiLingData.GetQLGongMingLevel(mType);

            UIManager.SetLabel(m_Level1, StrDictionary.GetClientDictionaryString(30050058, mJiLingData.GetQLGongMingLevel(1)));
            UIManager.SetLabel(m_Level2, StrDictionary.GetClientDictionaryString(30050059, mJiLingData.GetQLGongMingLevel(2)));
            UIManager.SetLabel(m_Level3, StrDictionary.GetClientDictionaryString(30050060, mJiLingData.GetQLGongMingLevel(3)));

            if (0 == gongMingLevel)
            {
                for (int i = 0; i < m_LengAttrNextValue.Length; i++)
                {
                    m_LengAttrNextValue[i].gameObject.SetActive(false);
                }
            }
            else
            {
                for (int i = 0; i < m_LengAttrNextValue.Length; i++)
                {
                    m_LengAttrNextValue[i].gameObject.SetActive(true);
                }
            }

            // Any level of 0 or less is read as row 1, so a slot without GongMing still previews
            // the first row.
            if (0 >= gongMingLevel)
            {
                gongMingLevel = 1;
            }

            FB_JiLingQiLingGongMing curGongMingData = FB_JiLingQiLingGongMingProvider.Instance.GetDataById(mType * 10000 + gongMingLevel);

            if (null == curGongMingData)
            {
                LogModule.ErrorLog("!!!!!!!!!QiLingDataList[i].StrengthenLevel==0!!!!");
                return;
            }
            UIManager.SetLabel(m_LengAttrLevel[(int)EquipOnlyGongMingType.EquipOnlyGongMingType_lv], (gongMingLevel + "").ToString());

            UIManager.SetLabel(m_LengAttrLevel[(int)EquipOnlyGongMingType.EquipOnlyGongMingType_attr1], curGongMingData.GetAttrValueList(0) + "");
            UIManager.SetLabel(m_LengAttrLevel[(int)EquipOnlyGongMingType.EquipOnlyGongMingType_attr2], (curGongMingData.GetAttrValueList(1) / 10000.0f * 100.0f) + "%");
            //展示属性
            UIManager.SetLabel(m_LengAttr1, StrDictionary.GetClientDictionaryString(curGongMingData.GetAttrIDList(0)) + ":");
            UIManager.SetLabel(m_LengAttr2, StrDictionary.GetClientDictionaryString(curGongMingData.GetAttrIDList(1)) + ":");

            FB_JiLingQiLingGongMing nextGongMingData = FB_JiLingQiLingGongMingProvider.Instance.GetDataById(mType * 10000 + gongMingLevel + 1);

            if (null != nextGongMingData)
            {
                UIManager.SetLabel(m_LengAttrNextValue[(int)EquipOnlyGongMingType.EquipOnlyGongMingType_lv], (gongMingLevel + 1) + "");

                UIManager.SetLabel(m_LengAttrNextValue[(int)EquipOnlyGongMingType.EquipOnlyGongMingType_attr1]
                    , "+" + (nextGongMingData.GetAttrValueList(0) - curGongMingData.GetAttrValueList(0)) + "");
                UIManager.SetLabel(m_LengAttrNextValue[(int)EquipOnlyGongMingType.EquipOnlyGongMingType_attr2], "+" +
                    ((nextGongMingData.GetAttrValueList(1) / 10000.0f * 100.0f)
                    - (curGongMingData.GetAttrValueList(1) / 10000.0f * 100.0f)) + "%");
                //下一级属性
                UIManager.SetLabel(m_LengAttr1, StrDictionary.GetClientDictionaryString(nextGongMingData.GetAttrIDList(0)) + ":");
                UIManager.SetLabel(m_LengAttr2, StrDictionary.GetClientDictionaryString(nextGongMingData.GetAttrIDList(1)) + ":");

                // A temporary item carrying only the next row's ItemID is built so the slot can
                // show the required item's icon.
                CItem item = new CItem();
                item.ItemId = nextGongMingData.ItemID;
                m_Item.ChangeItem(item, m_BitNum);
                m_Item.SetBtnOnClickNoneBtnAndNoneGetPath();

                //共鸣判断消灵的数量(改成共鸣背包了)
                int myItemCount = mJiLingData.GetCountInFenShenBag(nextGongMingData.ItemID);
                
                int countInBag = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(curGongMingData.RealityItemID);
            
                mJiLingData.SetNeedCountColor(m_GongMingNeedCount, (int)myItemCount, (int)nextGongMingData.ItemCount);
                mJiLingData.SetNeedCountColor(m_GongMingBagNeedCount, (int)countInBag, (int)nextGongMingData.ItemCount);

                // bEnough is set only on this path and is never set back to false here.
                if (myItemCount >= (int)nextGongMingData.ItemCount)
                {
                    bEnough = true;
                }
  
            }
            else 
            {    
                //没有占位置的必要性
                m_GongMingMaxSprite.SetActive(nextGongMingData == null);
                m_ItemObj.SetActive(nextGongMingData != null);
                
                for (int i = 0; i < m_LengAttrNextValue.Length; i++)
                {
                    m_LengAttrNextValue[i].transform.gameObject.SetActive(false);
                }
            }

            UpdateGongMingRed(nextGongMingData);
        }
    }

    /// <summary>
    /// At top level the button is disabled and its label is replaced with a dictionary string. When
    /// a next level exists, the button is only re-enabled and its label is not reset here.
    /// </summary>
    private void UpdateQiLingRed(FB_JiLingQiLingLevelUp vNextLevel)
    {
        if (null == vNextLevel)
        {
            m_LevelUpNeed.SetActive(false);
            
            m_LevelBtn.isEnabled = false;

            UIManager.SetLabel(m_LevelBtn.transform.Find("Label").GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2030005)); 
        }
        else 
        {
            m_LevelUpNeed.SetActive(true);

            m_LevelBtn.isEnabled = true;
        }

        m_LevelUpRedPoint.SetActive(mJiLingData.QlLeftRedPoint(m_LeftIndex));

        m_QiLingTabRedPoint.SetActive(mJiLingData.QlLeftRedPoint(m_LeftIndex));

        // The loop below rewrites every slot's point, including this one, so the loop's result is
        // what stays visible.
        m_LeftRedPoint[m_LeftIndex - 1].SetActive(mJiLingData.QlLeftRedPoint(m_LeftIndex));

        for (int i = 0; i < m_LeftRedPoint.Length; i++)
        {
            m_LeftRedPoint[i].gameObject.SetActive(mJiLingData.QlLeftRedPoint(i + 1));
        }
    }

    /// <summary>
    /// At GongMing top level the button is hidden entirely rather than disabled, and the max sprite
    /// takes the cost item's place.
    /// </summary>
    private void UpdateGongMingRed(FB_JiLingQiLingGongMing vNextLevel)
    {
        m_GongMingBtn.gameObject.SetActive(vNextLevel != null);

        m_GongMingMaxSprite.SetActive(vNextLevel == null);

        m_ItemObj.SetActive(vNextLevel != null);

        m_GongMingRedPoint.SetActive(mJiLingData.QlGongMingLeftRedPoint(m_LeftIndex));

        m_GongMingTabRedPoint.SetActive(mJiLingData.QlGongMingLeftRedPoint(m_LeftIndex));

        m_LeftRedPoint[m_LeftIndex - 1].SetActive(mJiLingData.QlGongMingLeftRedPoint(m_LeftIndex));

        // In GongMing mode the left-side slot points reflect only the GongMing check, replacing
        // whatever the level-up check set.
        for (int i = 0; i < m_LeftRedPoint.Length; i++)
        {
            m_LeftRedPoint[i].gameObject.SetActive(mJiLingData.QlGongMingLeftRedPoint(i + 1));
        }
    }

    /// <summary>
    /// Plays the tip effect on each child of the mode's effect point, then one more on
    /// m_LeftUpEffect. Only LevelUp calls this, after the labels are refreshed.
    /// </summary>
    private void UpdateEffect()
    {
        //升级特效播放
        if (true == bGongMing)
        {
            for (int i = 0; i < m_LenEffectPoint.transform.childCount; i++)
            {
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shuxingtisheng_01_tip", m_LenEffectPoint.transform.GetChild(i).transform.gameObject, 0, "WS_UI_shuxingtisheng_01_tip", 1000);
            }
        }
        else 
        {
            for (int i = 0; i < m_BaseEffectPoint.transform.childCount; i++)
            {
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shuxingtisheng_01_tip", m_BaseEffectPoint.transform.GetChild(i).transform.gameObject, 0, "WS_UI_shuxingtisheng_01_tip", 1000);
            }
        }

        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_ZC_zfshengji_01_tip", m_LeftUpEffect, 0, "WS_UI_ZC_zfshengji_01_tip", 1000);
    }

    /// <summary>
    /// Exactly one background glow stays on. For example, m_LeftIndex 2 leaves only m_BgObj[1]
    /// active.
    /// </summary>
    private void UpdateLeftEffect()
    {
        for (int i = 0; i < m_BgObj.Length; i++)
        {
            //用和自身武器相符的枚举去判断
            if (i == m_LeftIndex - 1)
            {
                m_BgObj[i].SetActive(true);
            }
            else 
            {
                m_BgObj[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Uses the whole-panel checks for the tab and button points and the per-slot checks for the
    /// left points. The left points are set by the level-up check first and overwritten by the
    /// GongMing check only in GongMing mode, which is off when Awake runs.
    /// </summary>
    private void InitRedPoint() 
    {
        m_GongMingRedPoint.SetActive(mJiLingData.QiLiCanGongMing());
        m_GongMingTabRedPoint.SetActive(mJiLingData.QiLiCanGongMing());
        
        m_LevelUpRedPoint.SetActive(mJiLingData.QiLiCanLevelUp());
        m_QiLingTabRedPoint.SetActive(mJiLingData.QiLiCanLevelUp());

        m_DecRedPoint.SetActive(mJiLingData.QiLingDec());

        for (int i = 0; i < m_LeftRedPoint.Length; i++)
        {
            m_LeftRedPoint[i].gameObject.SetActive(mJiLingData.QlLeftRedPoint(i + 1));
        }

        if (true == bGongMing)
        {
            for (int i = 0; i < m_LeftRedPoint.Length; i++)
            {
                m_LeftRedPoint[i].gameObject.SetActive(mJiLingData.QlGongMingLeftRedPoint(i + 1));
            }
        }
    }
    #region 按钮消息事件
    /// <summary>
    /// The slot buttons change only the slot; the current mode is kept.
    /// </summary>
    void WeaponBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UpdateBaseAttr(1);
    }

    void AromorBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UpdateBaseAttr(2);
    }

    void JewelryBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UpdateBaseAttr(3);
    }

    /// <summary>
    /// False means level-up mode. The tab handlers set it and UpdateBaseAttr, UpdateEffect and
    /// InitRedPoint branch on it.
    /// </summary>
    private bool bGongMing = false;

    private bool bEnough = false;

    private List<int> nAllAttr;

    private List<long> nAllAttrNum;

    /// <summary>
    /// Stores the button as the UI manager's current item before showing UI 621.
    /// </summary>
    void AttrInfoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.Instance().CurUIItem = m_AttrBtn.gameObject;
        UIManager.ShowUI(621);
    }

    void ChangeQiLingBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        ShowQiLingPanel();
    }

    /// <summary>
    /// The mode flag must be set before the refresh so UpdateBaseAttr takes the level-up branch.
    /// The max sprite is hidden afterwards because the level-up branch never touches it and it may
    /// still be showing from GongMing mode.
    /// </summary>
    void ShowQiLingPanel()
    {
        bGongMing = false;
        m_BaseAttr.SetActive(true);
        m_LegendAttr.SetActive(false);

        m_LevelUpSelect.SetActive(true);
        m_LevelBtnNoSelect.SetActive(false);

        m_GongMingSelect.SetActive(false);
        m_GongMingNoSelect.SetActive(true);

        m_ItemObj.SetActive(false);
        m_OpenObj.SetActive(true);

        UpdateBaseAttr(m_LeftIndex);

        m_GongMingMaxSprite.SetActive(false);
    }

    void ChangeGongMingBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        ShowGongMingPanel();
    }

    /// <summary>
    /// m_ItemObj is shown before the refresh so that UpdateGongMingRed can hide it again when the
    /// slot is at GongMing top level; the refresh has the last word.
    /// </summary>
    void ShowGongMingPanel()
    {
        bGongMing = true;
        m_BaseAttr.SetActive(false);
        m_LegendAttr.SetActive(true);

        m_LevelUpSelect.SetActive(false);
        m_LevelBtnNoSelect.SetActive(true);

        m_GongMingSelect.SetActive(true);
        m_GongMingNoSelect.SetActive(false);

        m_OpenObj.SetActive(false);
        m_ItemObj.SetActive(true);

        UpdateBaseAttr(m_LeftIndex);
    }

    void DecomposeBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.ShowUI(619);
    }

    /// <summary>
    /// Checks locally with QLisEnough before sending. On failure it shows the slot's own tip and
    /// sends nothing; an index outside 1 to 3 passes -1 to ShowTips.
    /// </summary>
    void LevelUpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (!mJiLingData.QLisEnough(m_LeftIndex))
        {
            int qlStr = -1;
            switch (m_LeftIndex)
            {
                case 1:
                    qlStr = 30050104;
                    break;
                case 2:
                    qlStr = 30050105;
                    break;
                case 3:
                    qlStr = 30050106;
                    break;
                default:
                    break;
            }
            MessageTipManager.ShowTips(qlStr);
            return;
        }

        // Type 1 is the level-up request for the selected slot; SendMsg uses type 2 for GongMing.
        CG_JiLingQiLingLevelUp msg = new CG_JiLingQiLingLevelUp();
        msg.type = 1;
        msg.TabId = m_LeftIndex;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Decides whether to send the GongMing request. If QLGongMingisEnough passes, it sends at
    /// once. Otherwise a saved confirmation in JilLingQiLingGongMingIsCheck also sends at once.
    /// Otherwise, if QLBenTiGongMingisEnough passes, a confirm box opens with SetIsLevelUpEnough as
    /// its OK callback. If none of these hold, only a tip is shown.
    /// </summary>
    void JiHuoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        bool isLevelUpEnough = GameManager.gameManager.PlayerDataPool.JilLingQiLingGongMingIsCheck;

        if (false == mJiLingData.QLGongMingisEnough(m_LeftIndex))
        {
            if (isLevelUpEnough)
            {
                SendMsg();
            }
            else 
            {
                if (true == mJiLingData.QLBenTiGongMingisEnough(m_LeftIndex))
                {
                    string tipText = StrDictionary.GetClientDictionaryString(30050204);
                    string button = StrDictionary.GetClientDictionaryString(11415);
                    MessageBoxLogic.OpenOptionOkCancelBox(tipText, null, SetIsLevelUpEnough, null, button, NGUIText.Alignment.Center,
                       -1, -1, StrDictionary.GetClientDictionaryString(2010013), StrDictionary.GetClientDictionaryString(2010014));
                    GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                }
                else 
                {
                    MessageTipManager.ShowTips(30050107);
                }
            }
         
        }
        else 
        {
            SendMsg();
        }
    }

    /// <summary>
    /// Shared by both send paths in JiHuoBtnOnClick and by the confirm callback. It always targets
    /// the slot selected at the moment of sending.
    /// </summary>
    private void SendMsg() 
    {
        CG_JiLingQiLingLevelUp data = new CG_JiLingQiLingLevelUp();
        data.type = 2;
        data.TabId = m_LeftIndex;
        NetworkSystem.Instance.SendMessage(data);
    }

    /// <summary>
    /// The confirm box's OK callback. A non-null value is converted with Convert.ToBoolean and
    /// saved in the player data pool, so later clicks can skip the box. A null value leaves the
    /// saved flag as it was, and the request is sent either way.
    /// </summary>
    void SetIsLevelUpEnough(object vObj)
    {
        if (null != vObj)
        {
            bool isLevelUpEnough = Convert.ToBoolean(vObj);

            GameManager.gameManager.PlayerDataPool.JilLingQiLingGongMingIsCheck = isLevelUpEnough;
        }
       
        SendMsg();
    }
    #endregion
}

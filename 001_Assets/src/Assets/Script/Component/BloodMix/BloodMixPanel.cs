/*
 * Builds the bloodline screen. On Awake it binds inspector-listed objects and labels, registers
 * for the click and mix-complete events, clones the sect-specific left panel and gathers its seven
 * item buttons and six progress bars, then picks a bloodline and refreshes. UpdateMixPanel is the
 * single refresh path: it reads SelectBloodIndex and redraws combat power, attributes, skills, the
 * bottom cost area, item states and bars from the config tables and the player's blood data. Item
 * clicks re-enter through SetSelectIndex, the mix button sends a request with the selected ID, and
 * the completion event re-enters through MixSuc. Bloodline IDs are used as 1-based slots, so ID -
 * 1 indexes m_MixItemList.
 */
using Games;
using Games.Item;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;
public class BloodMixPanel : ComponentBase
{

    private UILabel m_LevelLimit;           //升级条件
    private UILabel m_MixLimit;             //合脉条件
    private UILabel[] m_MixAttrName;        //属性名
    private UILabel[] m_MixAttrValue;       //属性值
    private UILabel m_Level;                //膻中穴
    private GameObject m_ZhiHuiMix;         //智慧属性
    private UIGrid m_MixSkillGrid;          //特殊技能列表
    private GameObject m_MixObj;          //特殊技能列表预制体
    private GameObject m_Limit;             //合脉条件
    private GameObject m_ZhiHui;            //智慧属性
    private GameObject m_NoAct;             //未激活
    private GameObject Act;                 //已激活
    private GameObject m_MixBtn;            //合脉按钮
    private UIItemCtrl CostItem;             //特殊道具
    private GameObject m_Red_MixItem;       //红色特殊道具
    private GameObject m_lineEffect;        //进度条特效预设
    /// <summary>
    /// Combat power display, created in InitAttr as a child of litObj[10] cloned from litObj[11].
    /// </summary>
    private CombatShow combatMix;

    /// <summary>
    /// Slot k holds the item for bloodline ID k + 1; InitPanel fills it from Btn1..Btn7.
    /// </summary>
    private BloodMixItem[] m_MixItemList;   //所有血脉的列表
    /// <summary>
    /// Effect roots of ExpBar1..ExpBar6. Slot k is the bar between the k-th and (k+1)-th table
    /// entries.
    /// </summary>
    private GameObject[] m_Line;            //进度条
    private GameObject m_XingPanel1;        //少林
    private GameObject m_XingPanel2;        //丐帮
    private GameObject m_XingPanel3;        //翠烟
    private GameObject m_XingPanel4;        //铁掌
    private GameObject m_LeftPanel;         //面板左侧


    /// <summary>
    /// Holds a bloodline ID, not an array index. It stays -1 until FirstSelectIndex finds a table
    /// entry.
    /// </summary>
    private int SelectBloodIndex = -1;      //选中的血脉ID     
    private int NowExp;                     //当前气血丹数量
    private int OldExp;                     //废弃气血丹数量
    private int NowLevel;
    private int OldLevel;
    /// <summary>
    /// Empty node created once in InitAttr under this object. It is passed with the skill grid to
    /// the hide and get helpers in InitMixSkill.
    /// </summary>
    private GameObject itemRoot02;

    public override void Awake()
    {
        // Order matters: InitAttr binds the fields that InitPanel and the refresh path read, and
        // OnEnable registers the handlers before the first refresh.
        InitAttr();
        OnEnable();
        InitPanel();
    }

    private void InitAttr()
    {
        var litComp = GetAttrList();
        var litObj = litComp.m_lstGameObj;
        // These sizes fix the layout at seven bloodline items and six connecting bars.
        m_MixItemList = new BloodMixItem[7];
        m_Line = new GameObject[6];

        // The litObj indices follow the inspector list order, so moving an entry in the prefab
        // list shifts every binding below.
        m_ZhiHuiMix = litObj[0];
        m_MixSkillGrid = litObj[1].GetComponent<UIGrid>();
        m_MixObj = litObj[2];
        m_Limit = litObj[3];
        m_ZhiHui = litObj[4];
        m_NoAct = litObj[5];
        Act = litObj[6];
        m_MixBtn = litObj[7];
        CostItem = CheckAndAddComp<UIItemCtrl>(litObj[8]);
        m_Red_MixItem = litObj[9];
        combatMix = CheckAndAddComp<CombatShow>(NGUITools.AddChild(litObj[10], litObj[11]));
        m_lineEffect = litObj[12];
        m_LeftPanel = litObj[13];
        m_XingPanel1 = litObj[14];
        m_XingPanel2 = litObj[15];
        m_XingPanel3 = litObj[16];
        m_XingPanel4 = litObj[17];

        var litLabel = litComp.m_lstLabel;
        m_MixAttrName = new UILabel[4];
        m_MixAttrValue = new UILabel[4];
        m_LevelLimit = litLabel[0];
        m_MixLimit = litLabel[1];
        m_MixAttrName[0] = litLabel[2];
        m_MixAttrName[1] = litLabel[3];
        m_MixAttrName[2] = litLabel[4];
        m_MixAttrName[3] = litLabel[5];
        m_Level = litLabel[6];
        m_MixAttrValue[0] = litLabel[7];
        m_MixAttrValue[1] = litLabel[8];
        m_MixAttrValue[2] = litLabel[9];
        m_MixAttrValue[3] = litLabel[10];

        var litButton = litComp.m_lstUIButton;
        // Only button 0 is wired, and it triggers the mix request.
        litButton[0].onClick.Add(new EventDelegate(OnClickMixBtn));
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
    }
    public void OnClickMixBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        var msg = new Shark.CG_BloodMis_Ask();
        // Sends the selected bloodline ID. The panel does not change until the completion event
        // calls MixSuc.
        msg.Id = SelectBloodIndex;
        Shark.NetworkSystem.Instance.SendMessage(msg);
    }

    private void InitPanel()
    {
        var MenPaiID = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;

        GameObject tmpPanel = null;
        // Sect IDs 10, 20 and 30 pick the first three layouts; any other value falls through to
        // the fourth.
        if (MenPaiID == 10)
        {
            tmpPanel = m_XingPanel1;
        }
        else if (MenPaiID == 20)
        {
            tmpPanel = m_XingPanel2;
        }
        else if (MenPaiID == 30)
        {
            tmpPanel = m_XingPanel3;
        }
        else
        {
            tmpPanel = m_XingPanel4;
        }

        // The chosen template is cloned under the left panel, and every item and bar lookup below
        // searches inside this clone.
        GameObject Panel = NGUITools.AddChild(m_LeftPanel, tmpPanel);
        Panel.SetActive(true);

        // 等级名字相关和那些曲线绘制条之类的
        Transform btnTran = Panel.transform.Find("BtnList");
        if (btnTran != null)
        {
            // Buttons are looked up by name as "Btn1".."Btn7", so Btn(k+1) is bound to slot k and
            // therefore to bloodline ID k + 1.
            for (int i = 0; i < 7; i++)
            {
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append("Btn");
                sb.Append(i + 1);
                string testText = sb.ToString();
                MyStrBuilder.Recycle(sb);
                GameObject mixItemObj = btnTran.Find(testText).gameObject;
                if (mixItemObj != null)
                {
                    m_MixItemList[i] = CheckAndAddComp<BloodMixItem>(mixItemObj);
                }
            }
        }
        for (int i = 0; i < 6; i++)
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("ExpBar");
            sb.Append(i + 1);
            string tem = sb.ToString();
            MyStrBuilder.Recycle(sb);
            Transform temp = Panel.transform.Find(tem);
            if (temp != null)
            {
                // Stores the bar's EffectRoot child. InitMixLine reaches the UIProgressBar through
                // its parent.
                m_Line[i] = temp.Find("CurExp/EffectRoot").gameObject;
            }
        }

        NowExp = GameManager.gameManager.PlayerDataPool.BloodData.Exp;
        NowLevel = GameManager.gameManager.PlayerDataPool.BloodData.Level;
        OldExp = NowExp;
        OldLevel = NowLevel;

        // The selection must exist before the refresh, because every Init method below reads
        // SelectBloodIndex.
        FirstSelectIndex();
        UpdateMixPanel();

        InitEffect();
    }


    public void InitEffect()
    {
        for (int i = 0; i < 6; i++)
        {
            // Each bar root gets one instance of the line effect template. Calling this method
            // again would add another instance.
            NGUITools.AddChild(m_Line[i], m_lineEffect, true);
        }
    }


    public void UpdateMixPanel()
    {
        // Level row IDs are the bloodline ID * 1000 + 1; for example, ID 3 reads row 3001.
        // InitMixAtt reads the same row.
        InitPowerByMix(SelectBloodIndex * 1000 + 1);
        InitMixAtt();
        InitMixSkill();
        InitBottom();
        InitActEff();
        InitMixLine();
    }

    /// <summary>
    /// Handler for Event_UpdataBloodMis. MixId is the bloodline just mixed, and MixId - 1 selects
    /// its item.
    /// </summary>
    public void MixSuc(int MixId)
    {
        // 取本次血脉信息
        var vBloodMix = FB_BloodMixProvider.Instance.GetDataById(MixId);
        if (vBloodMix != null)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString_WithNameSex(3434, vBloodMix.Name));
        }

        //打开红点, 通知主界面打开按钮图标红点
        CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnBlood);

        // Refreshes with the current selection before the effects run, so the skill entries are
        // rebuilt first and the effects play on them.
        UpdateMixPanel();
        // 特效
        m_MixItemList[MixId - 1].SetUnlockEffect(true);
        // Every skill entry now in the grid plays the unlock effect.
        for (int i = 0; i < m_MixSkillGrid.GetChildList().Count; i++)
        {
            GameObject panel = m_MixSkillGrid.GetChildList()[i].gameObject;
            var vComp = CheckAndAddComp<BloodSkillItem>(panel);
            vComp.PlaySkillEffect();
        }
    }
    //第一次打开这个界面的时候选中的索引默认第一个没有合脉的属性
    public void FirstSelectIndex()
    {
        var BloodMixList = GetBloodMixList();
        if (BloodMixList.Count > 0)
        {
            // Starts from the last entry's ID, so it stays selected when every bloodline is mixed.
            // Otherwise the first unmixed entry in table order wins; for example, IDs 1..7 with 1
            // and 2 mixed selects 3.
            SelectBloodIndex = BloodMixList[BloodMixList.Count - 1].ID;
            for (int i = 0; i < BloodMixList.Count; i++)
            {
                if (!JugleIsMix(BloodMixList[i].ID))
                {
                    SelectBloodIndex = BloodMixList[i].ID;
                    break;
                }
            }
        }
    }


    public void InitMixLine()
    {
        int level = GameManager.gameManager.PlayerDataPool.BloodData.Level;
        var BloodMixList = GetBloodMixList();

        // 第一个有气血只接填满进度条即可
        if (BloodMixList.Count > 0)
        {
            // Bar i - 1 spans the required levels of entries i - 1 and i, giving Count - 1 bars;
            // seven entries fill all six slots.
            for (int i = 1; i < BloodMixList.Count; i++)
            {
                int level_max = BloodMixList[i].GetLevelUpConditionValueList(0);
                int level_min = BloodMixList[i - 1].GetLevelUpConditionValueList(0);
                // Progress fraction: for example, min 20, max 30 and level 25 gives 5 / 10 = 0.5.
                m_Line[i - 1].transform.parent.GetComponent<UIProgressBar>().value = (float)(level - level_min) / (float)(level_max - level_min);

                // The effect overlay shows only at quality setting 4. At any other setting every
                // bar's effect root is hidden, though the bar value is still set.
                if (PlayerPreferenceData.GameFrameQuality == 4)
                {
                    // A level exactly equal to max goes to the last branch, where the scale comes
                    // out at 1.
                    if (level > level_max)//超过等级上限进度条填满
                    {
                        m_Line[i - 1].SetActive(true);
                        m_Line[i - 1].transform.localScale = Vector3.one;
                    }
                    else if (level <= level_min)//超过等级下限没进度条
                    {
                        m_Line[i - 1].SetActive(false);
                    }
                    else//正常计算即可
                    {
                        m_Line[i - 1].SetActive(true);
                        // Scales the effect root vertically by the same fraction used for the bar
                        // value.
                        m_Line[i - 1].transform.localScale =
                            new Vector3(1f, (float)(level - level_min) / (float)(level_max - level_min), 1f);
                    }
                }
                else
                {
                    m_Line[i - 1].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Returns a new list holding the table entries in table order, so callers can index it freely.
    /// </summary>
    private List<FB_BloodMix> GetBloodMixList()
    {
        List<FB_BloodMix> listBloodMix = new List<FB_BloodMix>();
        var List = FB_BloodMixProvider.Instance.ListData;
        for (int i = 0; i < List.Count; i++)
        {
            FB_BloodMix temp = List[i];

            listBloodMix.Add(temp);
        }
        return listBloodMix;
    }

    public void InitActEff()
    {
        var BloodMixList = GetBloodMixList();
        if (BloodMixList.Count > 0)
        {
            int level = GameManager.gameManager.PlayerDataPool.BloodData.Level;
            for (int i = 0; i < BloodMixList.Count; i++)
            {
                // 激活特效和激活界面显示切换
                int curId = BloodMixList[i].ID;
                // A bloodline counts as mixed when the player's blood data has a record for its
                // ID.
                bool isAct = JugleIsMix(curId);

                m_MixItemList[curId - 1].SetIsActivity(isAct);
                // An item unlocks once the player level reaches condition value 0. The hint effect
                // shows only for items that are unlocked but not yet mixed.
                bool levelLimit = level >= BloodMixList[i].GetLevelUpConditionValueList(0);
                m_MixItemList[curId - 1].SetLock(!levelLimit);
                m_MixItemList[curId - 1].SetActEff(!isAct && levelLimit);

                // 设置选中效果
                m_MixItemList[curId - 1].SetSelect(curId == SelectBloodIndex);

                // 刷新按钮等级
                var vBlood = FB_BloodMixProvider.Instance.GetDataById(curId);
                m_MixItemList[curId - 1].SetConditionInfo(vBlood);
            }
        }
    }
    public void OnClickBloodMisBtn()
    {

    }
    //检测这个ID的属性是否已经被合脉了
    public bool JugleIsMix(int Index)
    {
        // Only the presence of a record is tested; its contents are not inspected.
        var tempMix = GameManager.gameManager.PlayerDataPool.BloodData.GetBloodMixById(Index);
        if (tempMix == null)
        {
            return false;
        }
        return true;
    }

    //底部显示条件和道具等，升级或者合脉的时候进行道具是否足够的判断
    public void InitBottom()
    {
        var BloodMix = FB_BloodMixProvider.Instance.GetDataById(SelectBloodIndex);
        int level = GameManager.gameManager.PlayerDataPool.BloodData.Level;
        //用来判断当前是否满足升级条件
        bool IsSuccOrFail = true;
        if (BloodMix != null)
        {
            //升级条件
            {
                string tem = null;
                // The row reads "<label>： level/required" behind the unmet or met color tag.
                if (level < BloodMix.GetLevelUpConditionValueList(0))
                {
                    tem = "[FF5D6B]";
                    IsSuccOrFail = false;
                }
                else
                {
                    tem = "[5FFFB9]";
                }

                StringBuilder sb = MyStrBuilder.Get();
                sb.Append(tem);
                sb.Append(StrDictionary.GetClientDictionaryString(1671041));
                sb.Append("： ");
                sb.Append(level);
                sb.Append("/");
                sb.Append(BloodMix.GetLevelUpConditionValueList(0));
                string str = sb.ToString();
                MyStrBuilder.Recycle(sb);

                tem = str;
                m_LevelLimit.text = tem;
            }
            //合脉条件
            {
                //如何等级满足条件，就把前因血脉显示
                string tem = null;
                // Condition value 1 is a prerequisite bloodline ID, with -1 meaning none. The
                // prerequisite must itself be mixed.
                if (BloodMix.GetLevelUpConditionValueList(1) == -1)
                {
                    tem = StrDictionary.GetClientDictionaryString(1671039);
                }
                else
                {
                    var tempBlood = FB_BloodMixProvider.Instance.GetDataById(BloodMix.GetLevelUpConditionValueList(1));

                    //这个ID的血脉已经合脉了
                    if (JugleIsMix(BloodMix.GetLevelUpConditionValueList(1)))
                    {
                        tem = "[5FFFB9]";
                    }
                    else
                    {
                        tem = "[FF5D6B]";
                        IsSuccOrFail = false;
                    }
                    // If the prerequisite row is missing, the label shows only the color tag.
                    if (tempBlood != null)
                    {
                        tem = tem + StrDictionary.GetClientDictionaryString(1671040) + tempBlood.Name;
                    }
                }
                m_MixLimit.text = tem;

            }
        }
        //这个ID的血脉已经合脉了
        if (JugleIsMix(SelectBloodIndex))
        {
            CostItem.gameObject.SetActive(false);
            m_MixBtn.SetActive(false);
            m_ZhiHuiMix.SetActive(false);
            Act.SetActive(true);
        }
        else
        {
            m_NoAct.SetActive(true);
            Act.SetActive(false);
            CostItem.gameObject.SetActive(true);
            //最后一步设置道具
            InitCostItem(IsSuccOrFail);
        }
    }

    public void InitCostItem(bool bIsSucc)
    {
        var BloodMix = FB_BloodMixProvider.Instance.GetDataById(SelectBloodIndex);
        if (BloodMix == null)
            return;

        // The owned count of the cost item is shown against CostItemCount.
        int count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(BloodMix.CostItemID);

        var cItem = new CItem();
        cItem.ItemShowGetPath = true;
        cItem.ItemId = BloodMix.CostItemID;
        cItem.ItemCount = count;

        CostItem.SetNeedCount(BloodMix.CostItemCount, true, false);
        CostItem.ChangeItem(cItem, Utils.GetBitNumOfItemShowTypeList(1301));
        CostItem.SetBtnOnClickNoneBtn();
        // The mix button and red marker appear only when the item count and the InitBottom
        // conditions are both met. Example: with 5 needed and 3 owned, the button stays hidden
        // whatever bIsSucc is.
        if (count < BloodMix.CostItemCount)
        {
            m_Red_MixItem.SetActive(false);
            m_MixBtn.SetActive(false);
            m_ZhiHui.SetActive(true);
        }
        else
        {
            if (bIsSucc)
            {
                m_Red_MixItem.SetActive(true);
                m_MixBtn.SetActive(true);
                m_ZhiHui.SetActive(false);
            }
            else
            {
                m_Red_MixItem.SetActive(false);
                m_MixBtn.SetActive(false);
                m_ZhiHui.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Handler for Event_BloodMisOnClick. NewIndex is the clicked item's 1-based position, used
    /// directly as the bloodline ID.
    /// </summary>
    public void SetSelectIndex(int NewIndex)
    {
        // Running unlock effects are cleared before the switch so they do not carry over to the
        // next bloodline's skill entries.
        for (int i = 0; i < m_MixSkillGrid.GetChildList().Count; i++)
        {
            GameObject panel = m_MixSkillGrid.GetChildList()[i].gameObject;
            var vComp = CheckAndAddComp<BloodSkillItem>(panel);
            vComp.RemoveSkillEffect();
        }

        SelectBloodIndex = NewIndex;
        UpdateMixPanel();
    }

    //显示吃了这个丹药之后，各个属性的数据
    public void InitMixAtt()
    {
        // Reads the same level row as InitPowerByMix. Attribute IDs of -1 are skipped, and at most
        // four attributes are shown.
        var blood = FB_BloodMixLevelProvider.Instance.GetDataById(SelectBloodIndex * 1000 + 1);
        var bloodData = GameManager.gameManager.PlayerDataPool.BloodData;
        int Index = 0;
        // All four names are shown first, and the loop after the attributes hides the unfilled
        // ones; for example, two attributes leave names 2 and 3 hidden.
        for (int i = 0; i < 4; i++)
        {
            m_MixAttrName[i].gameObject.SetActive(true);
        }
        if (blood != null)
        {
            for (int i = 0; i < blood.AttrIdListLength; i++)
            {
                if (blood.GetAttrIdList(i) != -1)
                {
                    var MixAttrType = FB_StrDictionaryProvider.Instance.GetDataById(blood.GetAttrIdList(i));
                    if (MixAttrType == null)
                    {
                        // A missing dictionary entry returns at once, so for this refresh the
                        // hiding of unused names and the level line below are skipped.
                        return;
                    }
                    if (Index < 4)
                    {
                        // A two-character name is split around a fixed markup segment. Other names
                        // are followed directly by the colon.
                        if (MixAttrType.StrDictionary.Length == 2)
                        {
                            StringBuilder sb = MyStrBuilder.Get();
                            sb.Append(MixAttrType.StrDictionary[0]);
                            sb.Append("[00000000]哈哈[-]");
                            sb.Append(MixAttrType.StrDictionary[1]);
                            sb.Append("：");
                            string extraName = sb.ToString();
                            MyStrBuilder.Recycle(sb);
                            m_MixAttrName[Index].text = extraName;
                        }
                        else
                        {
                            m_MixAttrName[Index].text = MixAttrType.StrDictionary + "：";
                        }

                        // The attribute ID doubles as the EPropertyType used to format the value.
                        m_MixAttrValue[Index].text = "+" + UIManager.GetAttrValueTxt(blood.GetAttrValueList(i), (Shark.EPropertyType)blood.GetAttrIdList(i));

                        ++Index;
                    }
                }
            }
        }
        //初始化没有属性的提示符
        for (int i = Index; i < 4; i++)
        {
            m_MixAttrName[i].gameObject.SetActive(false);
        }
        //闭脉
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(StrDictionary.GetClientDictionaryString(1671038));
            sb.Append("： ");
            sb.Append(bloodData.Level);
            string level = sb.ToString();
            MyStrBuilder.Recycle(sb);

            m_Level.text = level;
        }
    }

    public void InitMixSkill()
    {
        // Existing skill entries are hidden before the loop, and only skill IDs above zero get an
        // entry.
        NGUITools.HideChildren(m_MixSkillGrid, itemRoot02);
        var Blood = FB_BloodMixProvider.Instance.GetDataById(SelectBloodIndex);
        int Index = 0;
        if (Blood != null)
        {
            for (int i = 0; i < Blood.PassiveSkillListLength; i++)
            {
                // True when the bloodline is mixed. The entry receives !IsLock, so its lock icon
                // shows while the bloodline is unmixed.
                bool IsLock = JugleIsMix(Blood.ID);
                if (Blood.GetPassiveSkillList(i) > 0)
                {
                    GameObject BloodSkill = NGUITools.GetChild(m_MixSkillGrid.gameObject, itemRoot02, m_MixObj);
                    var vComp = CheckAndAddComp<BloodSkillItem>(BloodSkill);

                    vComp.InitSkillItem(Blood.GetPassiveSkillList(i), !IsLock, SelectBloodIndex);
                    ++Index;
                }
            }
        }
        // Lays the entries out again after their count may have changed.
        m_MixSkillGrid.Reposition();
    }

    public void InitPowerByMix(int Index)
    {
        var BloodPower = FB_BloodMixLevelProvider.Instance.GetDataById(Index);
        if (BloodPower != null)
        {
            int AllPower = 0;
            for (int i = 0; i < BloodPower.AttrIdListLength; i++)
            {
                if (BloodPower.GetAttrIdList(i) >= 0)
                {
                    var AttrPower = FB_AttrPowerBaseProvider.Instance.GetDataById(BloodPower.GetAttrIdList(i));
                    if (AttrPower != null)
                    {
                        // Each attribute adds value × ratio, truncated to int; for example, 150 ×
                        // 1.5 adds 225. An attribute with no ratio row adds nothing.
                        AllPower = AllPower + (int)(BloodPower.GetAttrValueList(i) * AttrPower.Ratio);
                    }
                }
            }
            // When the level row is missing, this call is skipped and the previous combat value
            // stays on screen.
            this.combatMix.SetCombat(AllPower, false, true, 0);
        }
    }

    public override void OnEnable()
    {
        // Paired with the removals in OnDisable. Awake also calls this directly, before InitPanel.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdataBloodMis, MixSuc);//血脉合成完成，通知控件进行改变
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BloodMisOnClick, SetSelectIndex);//点击血脉按钮之后，通知控件进行改变
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdataBloodMis, MixSuc);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BloodMisOnClick, SetSelectIndex);
    }
}

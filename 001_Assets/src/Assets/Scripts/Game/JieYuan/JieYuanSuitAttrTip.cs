/*
 * Fills an NGUI tip panel that lists a suit's tiers and their attribute bonuses, either as plain
 * attribute lines or, in power mode, with a combat-power total for each tier. An InitSuitAttr
 * overload looks up the suit record and reads the active tier count and the equipped piece count
 * from the player's JieYuan data. It then hands off to SetNoPowerAttr or SetPowerAttr, which walk
 * the children of EffectRoot, one row per tier, colour each tier as active or not, and call
 * SetSuitAttr or SetPowerSuitAttr for every attribute line. The line setters add to the shared
 * SuiHeight counter, which the tier loops read to place each next tier lower; SetSuitAttr also
 * grows the public AttrHeight. Awake must run before any InitSuitAttr call, since it caches the
 * label and root transforms.
 */
using UnityEngine;
using Shark;
using System.Text;

/// <summary>
/// 套装属性Tip信息界面
/// </summary>
public class JieYuanSuitAttrTip : ComponentBase
{
    /// <summary>
    /// 套装属性类型
    /// 激活状态，未激活状态
    /// </summary>
    private enum ESuitAttrType
    {
        /// <summary>
        /// Attribute lines of an active tier; both line setters draw these in green.
        /// </summary>
        Type_Actice = 0,
        /// <summary>
        /// Attribute lines of a tier that is not active; the name is drawn in [B8D7FFFF] and the
        /// value in [FBFFFF].
        /// </summary>
        Type_NoOpen = 1,
        /// <summary>
        /// Combat-power summary line of an active tier; with attribute id -1 the number is shown
        /// after dictionary string 1662217.
        /// </summary>
        Type_Power = 2, //战力加成
        /// <summary>
        /// Combat-power summary line of an inactive tier, drawn in the not-active colours.
        /// </summary>
        Type_PowerNoOpen = 3,
    }

    /// <summary>
    /// Shows "name equipped/needed" in normal mode and is hidden in power mode.
    /// </summary>
    private UILabel m_SuitName;     //套装名称
    /// <summary>
    /// EffectRoot; each child is one tier row with Title and AttrList children, and in power mode
    /// also a Cut child.
    /// </summary>
    private GameObject m_AttrRoot;
    private Transform m_AttrRootTr;
    /// <summary>
    /// Running vertical offset, in local units, for the next tier row; reset to 0 by each
    /// InitSuitAttr and grown by 30 per attribute line, plus 50 per tier in power mode.
    /// </summary>
    private int SuiHeight = 0;
    /// <summary>
    /// Public height total: a base of 40 from the first InitSuitAttr overload, plus 25 for the name
    /// line and 25 for each line written by SetSuitAttr; power mode adds nothing past the base.
    /// </summary>
    public int AttrHeight = 0;

    private string m_GrayColor = "[818181]";
    /// <summary>
    /// Same green as the [5FFFB9FF] prefixes but without an alpha part; only the active case of
    /// SetPowerSuitAttr uses it.
    /// </summary>
    private string m_GreenColor = "[5FFFB9]";

    public override void Awake()
    {
        // Transform.Find with a plain name matches direct children, so Label and EffectRoot must
        // sit right under this object; a missing child makes these lines throw.
        m_SuitName = transform.Find("Label").GetComponent<UILabel>();
        m_AttrRoot = transform.Find("EffectRoot").gameObject;
        m_AttrRootTr = m_AttrRoot.transform;
    }


    /// <summary>
    /// 显示 套装属性
    /// </summary>
    /// <param name="vData"></param>
    /// <param name="bIsPower">是否是战力属性加成</param>
    public void InitSuitAttr(FB_JieYuanBase vData, bool bIsPower = false)
    {
        // A missing suit record returns early and leaves the panel and both height counters as an
        // earlier call left them.
        FB_JieYuanSuitInfo vInfo = FB_JieYuanSuitInfoProvider.Instance.GetDataById(vData.SuitId);
        if(vInfo == null)
        {
            return;
        }
        // Resetting both counters lets one panel be reused for a new suit; the tier loops start
        // placing rows from SuiHeight 0.
        AttrHeight = 40;
        SuiHeight = 0;
        // 获取激活的数量
        int activeCount = GameManager.gameManager.PlayerDataPool.JieYuanData.GetActiveSuitCount(vData.SuitId);
        // Tiers whose index is below activeCount are drawn as active; SuitEquipeCount appears only
        // in the name line.
        int SuitEquipeCount = GameManager.gameManager.PlayerDataPool.JieYuanData.GetSuitEquipCount(vData.SuitId);
        // bIsPower picks between the plain attribute layout and the combat-power layout; both
        // write into the same EffectRoot rows.
        if (!bIsPower)
        {
            m_SuitName.gameObject.SetActive(true);
            StringBuilder sb = MyStrBuilder.Get();
            // The denominator counts two pieces per tier: with ActiveCount 3 and 4 pieces equipped
            // the label reads "Name 4/6".
            sb.Append(vInfo.Name).Append(" ").Append(SuitEquipeCount).Append("/").Append(vInfo.ActiveCount * 2);
            string _Str = sb.ToString();
            // ToString copies the text out before the builder is handed back to Recycle.
            MyStrBuilder.Recycle(sb);
            m_SuitName.text = _Str;
            // Accounts for the name line in AttrHeight; power mode hides the name and so skips
            // this.
            AttrHeight += 25;

            SetNoPowerAttr(vInfo, activeCount);
        }
        else
        {
            // Power mode hides the name line, and since the power setters never touch AttrHeight
            // it stays at its base of 40.
            m_SuitName.gameObject.SetActive(false);
            SetPowerAttr(vInfo, activeCount);
        }
    }

    /// <summary>
    /// 显示套装属性
    /// </summary>
    /// <param name="nSuitId">套装ID</param>
    public void InitSuitAttr(int nSuitId,bool bIsPower)
    {
        // Same flow as the other overload, but keyed by suit id and without resetting AttrHeight,
        // so SetSuitAttr adds to whatever value AttrHeight already held.
        FB_JieYuanSuitInfo vInfo = FB_JieYuanSuitInfoProvider.Instance.GetDataById(nSuitId);
        if (vInfo == null)
        {
            return;
        }
        SuiHeight = 0;
        // 获取激活的数量
        int activeCount = GameManager.gameManager.PlayerDataPool.JieYuanData.GetActiveSuitCount(nSuitId);
        int SuitEquipeCount = GameManager.gameManager.PlayerDataPool.JieYuanData.GetSuitEquipCount(nSuitId);
        if (!bIsPower)
        {
            m_SuitName.gameObject.SetActive(true);
            StringBuilder sb = MyStrBuilder.Get();
            // Here the name is wrapped in 【】 with no space before the count, e.g. 【Name】4/6.
            sb.Append("【").Append(vInfo.Name).Append("】").Append(SuitEquipeCount).Append("/").Append(vInfo.ActiveCount * 2);
            string _Str = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_SuitName.text = _Str;

            SetNoPowerAttr(vInfo, activeCount);
        }
        else
        {
            m_SuitName.gameObject.SetActive(false);
            SetPowerAttr(vInfo, activeCount);
        }
    }

    /// <summary>
    /// 战力属性加成
    /// </summary>
    /// <param name="vInfo"></param>
    private void SetPowerAttr(FB_JieYuanSuitInfo vInfo, int nActiveCount)
    {
        // Walks every tier row under EffectRoot; rows past vInfo.ActiveCount are hidden, so a suit
        // with fewer tiers hides rows left over from a larger one.
        for (int i = 0; i < m_AttrRootTr.childCount; i++)
        {
            Transform AttrTran = m_AttrRootTr.GetChild(i);
            if (i < vInfo.ActiveCount)
            {
                // When the tier record is missing, the row is neither shown nor hidden and keeps
                // the state and text it had before.
                var vSuitInfo = FB_JieYuanSuitProvider.Instance.GetDataById(vInfo.GetSuitIDList(i));
                if (vSuitInfo != null)
                {
                    AttrTran.gameObject.SetActive(true);
                    // Rows stack downward: each earlier tier added 30 per attribute line, 30 for
                    // its power line and 50 more, so a first tier with 3 attributes puts the
                    // second tier at y = -170.
                    AttrTran.localPosition = new Vector3(0, -SuiHeight, 0);
                    //套装激活数量
                    if (i < nActiveCount)
                    {
                        // Cut is moved to the same place in both branches.
                        AttrTran.Find("Cut").localPosition = new Vector3(84, 50, 0);
                        //标题 2件套 激活效果
                        UILabel TitleLabel = AttrTran.Find("Title").GetComponent<UILabel>();
                        StringBuilder sb = MyStrBuilder.Get();
                        sb.Append("[5FFFB9FF]");
                        // The title is dictionary string 1662216 given the piece count (i + 1) *
                        // 2, so tier 0 shows 2 and tier 2 shows 6; the green prefix marks an
                        // active tier.
                        sb.Append(StrDictionary.GetClientDictionaryString(1662216, (i + 1) * 2));
                        string _Str = sb.ToString();
                        MyStrBuilder.Recycle(sb);
                        TitleLabel.text = _Str;

                        //评价属性信息
                        Transform AttrContentTran = AttrTran.Find("AttrList");
                        // Reset for each tier, so each summary line shows only its own tier's
                        // total.
                        var fAttrValue = 0f;
                        // AttrList child 0 is kept for the combat-power line, so attribute n goes
                        // to child n + 1 and nAttrIndex is Attr - 1.
                        for (int Attr = 1; Attr < AttrContentTran.childCount; Attr++)
                        {
                            Transform AttrItemTran = AttrContentTran.GetChild(Attr);
                            int nAttrIndex = Attr - 1;
                            if (nAttrIndex < vSuitInfo.AttrIdListLength)
                            {
                                UILabel AttrValueLabel = AttrItemTran.transform.Find("AttrValue").GetComponent<UILabel>();
                                SetPowerSuitAttr(AttrValueLabel, vSuitInfo.GetAttrIdList(nAttrIndex), vSuitInfo.GetAttrValueList(nAttrIndex), ESuitAttrType.Type_Actice);
                                // Each attribute's combat-power share from
                                // MyUtility.CalcCombatPowerByAdd is summed into fAttrValue for the
                                // summary line.
                                fAttrValue += MyUtility.CalcCombatPowerByAdd(vSuitInfo.GetAttrValueList(nAttrIndex), vSuitInfo.GetAttrIdList(nAttrIndex));
                            }
                            else
                            {
                                // Children with no attribute are hidden; SetPowerSuitAttr shows
                                // them again on a later call that fills them.
                                AttrItemTran.gameObject.SetActive(false);
                            }
                        }
                        //额外属性
                        UILabel PowerValueLabel = AttrContentTran.GetChild(0).Find("AttrValue").GetComponent<UILabel>();
                        // Id -1 selects the summary format in SetPowerSuitAttr; the float total is
                        // truncated by the cast, so 152.9 shows as 152.
                        SetPowerSuitAttr(PowerValueLabel, -1, (int)fAttrValue, ESuitAttrType.Type_Power);
                        // Extra gap after the tier, on top of the 30 per line that
                        // SetPowerSuitAttr already added.
                        SuiHeight += 50;
                    }
                    else //没有激活套装
                    {
                        // Same layout as the active branch; only the title colour and the line
                        // types differ.
                        AttrTran.Find("Cut").localPosition = new Vector3(84, 50, 0);
                        //标题 2件套 激活效果
                        UILabel TitleLabel = AttrTran.Find("Title").GetComponent<UILabel>();
                        StringBuilder sb = MyStrBuilder.Get();
                        sb.Append("[B8D7FFFF]");
                        sb.Append(StrDictionary.GetClientDictionaryString(1662216, (i + 1) * 2));
                        string _Str = sb.ToString();
                        MyStrBuilder.Recycle(sb);
                        TitleLabel.text = _Str;

                        //评价属性信息
                        Transform AttrContentTran = AttrTran.Find("AttrList");
                        var fAttrValue = 0f;
                        for (int Attr = 1; Attr < AttrContentTran.childCount; Attr++)
                        {
                            Transform AttrItemTran = AttrContentTran.GetChild(Attr);
                            int nAttrIndex = Attr - 1;
                            if (nAttrIndex < vSuitInfo.AttrIdListLength)
                            {
                                UILabel AttrValueLabel = AttrItemTran.transform.Find("AttrValue").GetComponent<UILabel>();
                                SetPowerSuitAttr(AttrValueLabel, vSuitInfo.GetAttrIdList(nAttrIndex), vSuitInfo.GetAttrValueList(nAttrIndex), ESuitAttrType.Type_NoOpen);
                                // Inactive tiers still add their attributes to the summary total,
                                // so the player sees what the tier would give.
                                fAttrValue += MyUtility.CalcCombatPowerByAdd(vSuitInfo.GetAttrValueList(nAttrIndex), vSuitInfo.GetAttrIdList(nAttrIndex));
                            }
                            else
                            {
                                AttrItemTran.gameObject.SetActive(false);
                            }
                        }
                        //额外属性战力加成
                        UILabel PowerValueLabel = AttrContentTran.GetChild(0).Find("AttrValue").GetComponent<UILabel>();
                        // Type_PowerNoOpen also gets past the negative-id guard in
                        // SetPowerSuitAttr, so inactive tiers show a summary line too.
                        SetPowerSuitAttr(PowerValueLabel, -1, (int)fAttrValue, ESuitAttrType.Type_PowerNoOpen);
                        SuiHeight += 50;
                    }
                }
            }
            else
            {
                AttrTran.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Lays out tier rows without combat power: the first vInfo.ActiveCount rows show their
    /// attributes, active tiers in green and the rest in the not-active colours, and surplus rows
    /// are hidden. Unlike the power layout, every AttrList child holds an attribute and no per-tier
    /// gap is added, so each tier sits 30 lower for each line shown above it.
    /// </summary>
    private void SetNoPowerAttr(FB_JieYuanSuitInfo vInfo, int nActiveCount)
    {
        for (int i = 0; i < m_AttrRootTr.childCount; i++)
        {
            Transform AttrTran = m_AttrRootTr.GetChild(i);
            if (i < vInfo.ActiveCount)
            {
                var vSuitInfo = FB_JieYuanSuitProvider.Instance.GetDataById(vInfo.GetSuitIDList(i));
                // A missing tier record skips the row and leaves its active state, text and
                // position as they were.
                if (vSuitInfo == null)
                    continue;
                AttrTran.gameObject.SetActive(true);

                //套装激活数量
                if(i < nActiveCount)
                {
                    //标题 2件套 激活效果
                    UILabel TitleLabel = AttrTran.Find("Title").GetComponent<UILabel>();
                    StringBuilder sb = MyStrBuilder.Get();
                    sb.Append("[5FFFB9FF]");
                    sb.Append(StrDictionary.GetClientDictionaryString(1662216, (i + 1) * 2));
                    string _Str = sb.ToString();
                    MyStrBuilder.Recycle(sb);
                    TitleLabel.text = _Str;

                    //评价属性信息
                    Transform AttrContentTran = AttrTran.Find("AttrList");
                    // Only indices 0 to 4 have cases; a higher tier is shown and gets its title,
                    // but its position and attribute lines are not set.
                    switch (i)
                    {
                        case 0:
                            // SuiHeight is still 0 for the first tier, so this gives the same
                            // place as the -SuiHeight placement in the other cases.
                            AttrTran.localPosition = Vector3.zero;
                            for (int Attr = 0; Attr < AttrContentTran.childCount; Attr++)
                            {
                                Transform AttrItemTran = AttrContentTran.GetChild(Attr);
                                // Attributes fill AttrList children from index 0; children past
                                // AttrIdListLength are hidden.
                                if (Attr < vSuitInfo.AttrIdListLength)
                                {
                                    UILabel AttrValueLabel = AttrItemTran.transform.Find("AttrValue").GetComponent<UILabel>();
                                    SetSuitAttr(AttrValueLabel, vSuitInfo.GetAttrIdList(Attr), vSuitInfo.GetAttrValueList(Attr), ESuitAttrType.Type_Actice);
                                }
                                else
                                {
                                    AttrItemTran.gameObject.SetActive(false);
                                }
                            }
                            break;
                        case 1:
                            // Placed below the lines of all earlier tiers: a first tier with 2
                            // shown attributes leaves SuiHeight at 60, so this tier goes to y =
                            // -60.
                            AttrTran.localPosition = new Vector3(0, -SuiHeight, 0);
                            for (int Attr = 0; Attr < AttrContentTran.childCount; Attr++)
                            {
                                Transform AttrItemTran = AttrContentTran.GetChild(Attr);
                                if (Attr < vSuitInfo.AttrIdListLength)
                                {
                                    UILabel AttrValueLabel = AttrItemTran.transform.Find("AttrValue").GetComponent<UILabel>();
                                    SetSuitAttr(AttrValueLabel, vSuitInfo.GetAttrIdList(Attr), vSuitInfo.GetAttrValueList(Attr), ESuitAttrType.Type_Actice);
                                }
                                else
                                {
                                    AttrItemTran.gameObject.SetActive(false);
                                }
                            }
                            break;
                        case 2:
                            AttrTran.localPosition = new Vector3(0, -SuiHeight, 0);
                            for (int Attr = 0; Attr < AttrContentTran.childCount; Attr++)
                            {
                                Transform AttrItemTran = AttrContentTran.GetChild(Attr);
                                if (Attr < vSuitInfo.AttrIdListLength)
                                {
                                    UILabel AttrValueLabel = AttrItemTran.transform.Find("AttrValue").GetComponent<UILabel>();
                                    SetSuitAttr(AttrValueLabel, vSuitInfo.GetAttrIdList(Attr), vSuitInfo.GetAttrValueList(Attr), ESuitAttrType.Type_Actice);
                                }
                                else
                                {
                                    AttrItemTran.gameObject.SetActive(false);
                                }
                            }
                            break;
                        case 3:
                            AttrTran.localPosition = new Vector3(0, -SuiHeight, 0);
                            for (int Attr = 0; Attr < AttrContentTran.childCount; Attr++)
                            {
                                Transform AttrItemTran = AttrContentTran.GetChild(Attr);
                                if (Attr < vSuitInfo.AttrIdListLength)
                                {
                                    UILabel AttrValueLabel = AttrItemTran.transform.Find("AttrValue").GetComponent<UILabel>();
                                    SetSuitAttr(AttrValueLabel, vSuitInfo.GetAttrIdList(Attr), vSuitInfo.GetAttrValueList(Attr), ESuitAttrType.Type_Actice);
                                }
                                else
                                {
                                    AttrItemTran.gameObject.SetActive(false);
                                }
                            }
                            break;
                        case 4:
                            AttrTran.localPosition = new Vector3(0, -SuiHeight, 0);
                            for (int Attr = 0; Attr < AttrContentTran.childCount; Attr++)
                            {
                                Transform AttrItemTran = AttrContentTran.GetChild(Attr);
                                if (Attr < vSuitInfo.AttrIdListLength)
                                {
                                    UILabel AttrValueLabel = AttrItemTran.transform.Find("AttrValue").GetComponent<UILabel>();
                                    SetSuitAttr(AttrValueLabel, vSuitInfo.GetAttrIdList(Attr), vSuitInfo.GetAttrValueList(Attr), ESuitAttrType.Type_Actice);
                                }
                                else
                                {
                                    AttrItemTran.gameObject.SetActive(false);
                                }
                            }
                            break;
                    }
                }
                else
                {
                    //标题 2件套 激活效果
                    UILabel TitleLabel = AttrTran.Find("Title").GetComponent<UILabel>();
                    StringBuilder sb = MyStrBuilder.Get();
                    sb.Append("[B8D7FFFF]");
                    sb.Append(StrDictionary.GetClientDictionaryString(1662216, (i + 1) * 2));
                    string _Str = sb.ToString();
                    MyStrBuilder.Recycle(sb);
                    TitleLabel.text = _Str;

                    //评价属性信息
                    Transform AttrContentTran = AttrTran.Find("AttrList");
                    // Same per-index layout as the active branch, with Type_NoOpen colouring.
                    switch (i)
                    {
                        case 0:
                            AttrTran.localPosition = Vector3.zero;
                            for (int Attr = 0; Attr < AttrContentTran.childCount; Attr++)
                            {
                                Transform AttrItemTran = AttrContentTran.GetChild(Attr);
                                if (Attr < vSuitInfo.AttrIdListLength)
                                {
                                    UILabel AttrValueLabel = AttrItemTran.transform.Find("AttrValue").GetComponent<UILabel>();
                                    SetSuitAttr(AttrValueLabel, vSuitInfo.GetAttrIdList(Attr), vSuitInfo.GetAttrValueList(Attr), ESuitAttrType.Type_NoOpen);
                                }
                                else
                                {
                                    AttrItemTran.gameObject.SetActive(false);
                                }
                            }
                            break;
                        case 1:
                            AttrTran.localPosition = new Vector3(0, -SuiHeight, 0);
                            for (int Attr = 0; Attr < AttrContentTran.childCount; Attr++)
                            {
                                Transform AttrItemTran = AttrContentTran.GetChild(Attr);
                                if (Attr < vSuitInfo.AttrIdListLength)
                                {
                                    UILabel AttrValueLabel = AttrItemTran.transform.Find("AttrValue").GetComponent<UILabel>();
                                    SetSuitAttr(AttrValueLabel, vSuitInfo.GetAttrIdList(Attr), vSuitInfo.GetAttrValueList(Attr), ESuitAttrType.Type_NoOpen);
                                }
                                else
                                {
                                    AttrItemTran.gameObject.SetActive(false);
                                }
                            }
                            break;
                        case 2:
                            AttrTran.localPosition = new Vector3(0, -SuiHeight, 0);
                            for (int Attr = 0; Attr < AttrContentTran.childCount; Attr++)
                            {
                                Transform AttrItemTran = AttrContentTran.GetChild(Attr);
                                if (Attr < vSuitInfo.AttrIdListLength)
                                {
                                    UILabel AttrValueLabel = AttrItemTran.transform.Find("AttrValue").GetComponent<UILabel>();
                                    SetSuitAttr(AttrValueLabel, vSuitInfo.GetAttrIdList(Attr), vSuitInfo.GetAttrValueList(Attr), ESuitAttrType.Type_NoOpen);
                                }
                                else
                                {
                                    AttrItemTran.gameObject.SetActive(false);
                                }
                            }
                            break;
                        case 3:
                            AttrTran.localPosition = new Vector3(0, -SuiHeight, 0);
                            for (int Attr = 0; Attr < AttrContentTran.childCount; Attr++)
                            {
                                Transform AttrItemTran = AttrContentTran.GetChild(Attr);
                                if (Attr < vSuitInfo.AttrIdListLength)
                                {
                                    UILabel AttrValueLabel = AttrItemTran.transform.Find("AttrValue").GetComponent<UILabel>();
                                    SetSuitAttr(AttrValueLabel, vSuitInfo.GetAttrIdList(Attr), vSuitInfo.GetAttrValueList(Attr), ESuitAttrType.Type_NoOpen);
                                }
                                else
                                {
                                    AttrItemTran.gameObject.SetActive(false);
                                }
                            }
                            break;
                        case 4:
                            AttrTran.localPosition = new Vector3(0, -SuiHeight, 0);
                            for (int Attr = 0; Attr < AttrContentTran.childCount; Attr++)
                            {
                                Transform AttrItemTran = AttrContentTran.GetChild(Attr);
                                if (Attr < vSuitInfo.AttrIdListLength)
                                {
                                    UILabel AttrValueLabel = AttrItemTran.transform.Find("AttrValue").GetComponent<UILabel>();
                                    SetSuitAttr(AttrValueLabel, vSuitInfo.GetAttrIdList(Attr), vSuitInfo.GetAttrValueList(Attr), ESuitAttrType.Type_NoOpen);
                                }
                                else
                                {
                                    AttrItemTran.gameObject.SetActive(false);
                                }
                            }
                            break;
                    }
                }
            }
            else
            {
                // Rows past the suit's tier count are hidden.
                AttrTran.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 设置套装属性
    /// </summary>
    /// <param name="vLabel"></param>
    /// <param name="nAttrId"></param>
    /// <param name="nAttrValue"></param>
    /// <param name="eType"></param>
    private void SetSuitAttr(UILabel vLabel, int nAttrId, int nAttrValue, ESuitAttrType eType)
    {
        // AttrValue is found as a direct child of its row, so its parent is the row itself;
        // activating it undoes a SetActive(false) that an earlier, shorter suit may have left.
        vLabel.transform.parent.gameObject.SetActive(true);
        // A negative id hides only the value label and adds no height, except for Type_Power.
        if(nAttrId < 0 && eType != ESuitAttrType.Type_Power)
        {
            vLabel.gameObject.SetActive(false);
            return;
        }
        // Each written line moves the next tier 30 lower and adds 25 to the reported AttrHeight.
        SuiHeight += 30;
        AttrHeight += 25;
        switch (eType)
        {
            case ESuitAttrType.Type_Actice:
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append("[5FFFB9FF]");
                sb.Append(StrDictionary.GetClientDictionaryString(nAttrId));
                // Active lines carry only the opening colour tag, so the whole line, value
                // included, stays green.
                sb.Append("+");  
                sb.Append(UIManager.GetAttrValueTxt(nAttrValue,(EPropertyType)nAttrId));
                string _Str = sb.ToString();
                MyStrBuilder.Recycle(sb);

                vLabel.text = _Str;
                break;
            case ESuitAttrType.Type_NoOpen:
                // Not-active lines: the name in [B8D7FFFF], then a white "+value"; each [-] closes
                // the colour before it.
                vLabel.text = string.Format( "[B8D7FFFF]{0}[-][FBFFFF]+{1}[-]", StrDictionary.GetClientDictionaryString(nAttrId), UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType)nAttrId));
                break;
            case ESuitAttrType.Type_Power:
                if (nAttrId == -1)
                {
                    // Summary form: dictionary string 1662217 followed directly by the number,
                    // with no colour tag.
                    vLabel.text = StrDictionary.GetClientDictionaryString(1662217)+ nAttrValue;
                }
                else
                {
                    // A Type_Power line with a real attribute id is written without any colour
                    // tag.
                    StringBuilder sb1 = MyStrBuilder.Get();
                    sb1.Append(StrDictionary.GetClientDictionaryString(nAttrId));
                    sb1.Append("+");
                    sb1.Append(UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType)nAttrId));
                    string _Str1 = sb1.ToString();
                    MyStrBuilder.Recycle(sb1);
                    vLabel.text = _Str1;
                }
                break;
        }
    }

    /// <summary>
    /// 设置战力属性套装属性
    /// </summary>
    /// <param name="vLabel"></param>
    /// <param name="nAttrId"></param>
    /// <param name="nAttrValue"></param>
    /// <param name="eType"></param>
    private void SetPowerSuitAttr(UILabel vLabel, int nAttrId, int nAttrValue, ESuitAttrType eType)
    {
        // Negative ids are hidden only for the attribute types; both power types let id -1 through
        // as the summary line.
        if (nAttrId < 0 && eType != ESuitAttrType.Type_Power && eType != ESuitAttrType.Type_PowerNoOpen)
        {
            vLabel.gameObject.SetActive(false);
            return;
        }
        // Both the label and its row are shown again, since SetPowerAttr may have hidden the row
        // on an earlier call.
        vLabel.gameObject.SetActive(true);
        vLabel.transform.parent.gameObject.SetActive(true);
        // Only SuiHeight grows here; AttrHeight is left unchanged in power mode.
        SuiHeight += 30;
        // One pooled builder serves every case and is recycled after the switch, once its text has
        // been copied out.
        StringBuilder sb = MyStrBuilder.Get();
        switch (eType)
        {
            case ESuitAttrType.Type_Actice:
                sb.Append(m_GreenColor);
                sb.Append(StrDictionary.GetClientDictionaryString(nAttrId));
                sb.Append("+");
                sb.Append(UIManager.GetAttrValueTxt(nAttrValue,(EPropertyType)nAttrId));
                break;
            case ESuitAttrType.Type_NoOpen:
                sb.Append("[B8D7FFFF]");
                sb.Append(StrDictionary.GetClientDictionaryString(nAttrId));
                sb.Append("[-][FBFFFF]+");
                sb.Append(UIManager.GetAttrValueTxt(nAttrValue,(EPropertyType)nAttrId));
                sb.Append("[-]");
                break;
            case ESuitAttrType.Type_Power:
                if (nAttrId == -1)
                {
                    sb.Append("[5FFFB9]");
                    sb.Append(StrDictionary.GetClientDictionaryString(1662217));
                    sb.Append(" ");
                    // The total follows the label text after a space, e.g. " 152", all in green.
                    sb.Append(nAttrValue);
                    sb.Append("[-]");
                }
                else
                {
                    sb.Append("[5FFFB9]");
                    sb.Append(StrDictionary.GetClientDictionaryString(nAttrId));
                    sb.Append("+");
                    sb.Append(UIManager.GetAttrValueTxt(nAttrValue,(EPropertyType)nAttrId));
                    sb.Append("[-]");
                }
                break;
            case ESuitAttrType.Type_PowerNoOpen:
                if (nAttrId == -1)
                {
                    sb.Append("[B8D7FFFF]");
                    sb.Append(StrDictionary.GetClientDictionaryString(1662217));
                    // The inactive summary uses "+" instead of a space, so the label text is
                    // followed by a white "+152".
                    sb.Append("[-][FBFFFF]+");
                    sb.Append(nAttrValue);
                    sb.Append("[-]");
                }
                else
                {
                    sb.Append("[B8D7FFFF]");
                    sb.Append(StrDictionary.GetClientDictionaryString(nAttrId));
                    sb.Append("[-][FBFFFF]+");
                    sb.Append(UIManager.GetAttrValueTxt(nAttrValue,(EPropertyType)nAttrId));
                    sb.Append("[-]");
                }
                break;
        }
        string _Str = sb.ToString();
        MyStrBuilder.Recycle(sb);

        vLabel.text = _Str;
    }

}

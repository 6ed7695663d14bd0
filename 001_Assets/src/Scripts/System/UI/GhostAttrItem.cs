/*
 * Shows one attribute row for a FB_EquipFuLingAttr entry. InitItem reads the player's ghost level
 * for the entry's component and draws either the attribute in its tier colour or a locked row with
 * the unlock requirement. While enabled, it listens for the tier-up event and plays a small effect
 * on this row when the player's level equals the row's UnlockLevel.
 */
using Shark;
using UnityEngine;

public class GhostAttrItem : ComponentBase
{
    //精品title
    private UILabel m_JieTitle = null;
    //阶位提示
    private UILabel m_LimitLabel = null;
    //附灵属性
    private UILabel m_AttrLabel;
    //未开阶
    private GameObject m_NoOpen = null;
    private UILabel m_NoOpenAttr;
    //阶位升级的做ws特效Root
    private GameObject m_EffectRoot = null;
    /// <summary>
    /// The effect path is also passed as the group name to CreateEffect.
    /// </summary>
    private string effectName = "WSUIeffect/WS_UI_shuxingtisheng_01_small_tip";
    private FB_EquipFuLingAttr m_vData;

    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnGhostAttrEffectJieUp, GhostAttrEffectJieUp);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnGhostAttrEffectJieUp, GhostAttrEffectJieUp);
    }

    private void InitInspector()
    {
        // Slots 0 to 5 of the AttributeList object list, in order: tier title, limit text,
        // attribute text, locked root, locked attribute text, effect root.
        var attrList = GetAttrList().m_lstGameObj;
        m_JieTitle = attrList[0].GetComponent<UILabel>();
        m_LimitLabel = attrList[1].GetComponent<UILabel>();
        m_AttrLabel = attrList[2].GetComponent<UILabel>();
        m_NoOpen = attrList[3];
        m_NoOpenAttr = attrList[4].GetComponent<UILabel>();
        m_EffectRoot = attrList[5];
    }

    /// <summary>
    /// 初始化 
    /// </summary>
    public void InitItem(FB_EquipFuLingAttr vData)
    {
        // Stored so GhostAttrEffectJieUp can read Component and UnlockLevel later; that handler
        // relies on InitItem having run.
        m_vData = vData;

        // The tier is the last decimal digit of ID, e.g. ID 1234 gives tier 4.
        m_JieTitle.text = GetJieTitle(vData.ID % 10);
        //判断解锁
        bool isUnlock = GameManager.gameManager.PlayerDataPool.EquipGhostData.GetGhostLevelByComponent(vData.Component) >= vData.UnlockLevel;

        //解锁的阶位
        int unlockNum = -1;
        if (isUnlock)
        {
            unlockNum = vData.ID % 10;

            m_LimitLabel.gameObject.SetActive(false);
            m_NoOpen.SetActive(false);
            m_AttrLabel.gameObject.SetActive(true);

            //显示文字就好了
            var stb = MyStrBuilder.Get();
            // Text is the GetAttrColor prefix for this tier, then the attribute name, '+', and the
            // formatted value.
            stb.Append(EquipGhostData.GetAttrColor(unlockNum));
            stb.Append(StrDictionary.GetClientDictionaryString(vData.AttrId));
            stb.Append("+");
            stb.Append(UIManager.GetAttrValueTxt(vData.AttrValue, (Shark.EPropertyType)vData.AttrId, 0));
            var attrDesc = stb.ToString();
            // The pooled builder is returned right after ToString and must not be used after
            // Recycle.
            MyStrBuilder.Recycle(stb);

            m_AttrLabel.text = attrDesc;
        }
        else
        {
            // Level-up table key is component times 10000 plus unlock level, e.g. component 3 and
            // level 25 give 30025.
            int lvlId = vData.Component * 10000 + vData.UnlockLevel;

            var lvlData = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(lvlId);
            // If either lookup fails, the method returns and leaves the row's visibility as it
            // was.
            if (lvlData == null)
            {
                return;
            }

            //解锁需求ID
            var limitProviderData = FB_JuLingCSbaseProvider.Instance.GetDataById(lvlData.UnlockId);
            if (limitProviderData == null)
            {
                return;
            }
            //是否满足了觉灵等级，如果满足了签名不能显示
            if (EquipGhostData.IsUnLockFuLingLevel(lvlData))
                m_LimitLabel.gameObject.SetActive(false);
            else
            {
                m_LimitLabel.gameObject.SetActive(true);
                m_LimitLabel.text = limitProviderData.LimitDesc;
            }
            m_NoOpen.SetActive(true);

            m_AttrLabel.gameObject.SetActive(false);

            var stb = MyStrBuilder.Get();
            // Locked rows use a fixed NGUI colour tag instead of the tier colour.
            stb.Append("[818181]");
            stb.Append(StrDictionary.GetClientDictionaryString(vData.AttrId));
            stb.Append("+");
            stb.Append(UIManager.GetAttrValueTxt(vData.AttrValue, (Shark.EPropertyType)vData.AttrId, 0));
            var attrDesc = stb.ToString();
            MyStrBuilder.Recycle(stb);

            m_NoOpenAttr.text = attrDesc;
        }
    }

    /// <summary>
    /// Only tiers 2 through 9 get a title; 0 and 1 return an empty string. The tier word is string
    /// id 1662091 + nJie - 1, e.g. tier 3 reads 1662093, and it is inserted into format string
    /// 2040142.
    /// </summary>
    private string GetJieTitle(int nJie)
    {
        if (nJie > 1 && nJie <= 9)
        {
            //几阶
            var numJie = StrDictionary.GetClientDictionaryString(1662091 + nJie - 1);
            return StrDictionary.GetClientDictionaryString(2040142, numJie);
        }

        return string.Empty;
    }

    /// <summary>
    /// 阶位升级播放特效
    /// </summary>
    private void GhostAttrEffectJieUp()
    {
        // Plays only when the level exactly equals this row's UnlockLevel, e.g. UnlockLevel 20
        // plays at level 20 but not at 21.
        var ghostLevel = GameManager.gameManager.PlayerDataPool.EquipGhostData.GetGhostLevelByComponent(m_vData.Component);
        if (ghostLevel == m_vData.UnlockLevel)
        {
            //播放特效
            EffectManager.Instance.CreateEffect(effectName, m_EffectRoot, 0, effectName, 2000);
        }
    }
}

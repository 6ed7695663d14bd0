/*
 * Drives one entry in the boss grid of the selection screen. InitItem binds a config row and works
 * out whether the player's level locks the boss. It then sets frame sprites (with a "_gray" suffix
 * when locked), queues the head texture load, and shows the name and level. A click toggles
 * selection, limited by the parent screen's selected count against GetShengLingBossCount. Each
 * change fires Event_SetShengLingTarget with the boss id and new state, and
 * ShengLingCopySceneUILogic keeps its selected list from that event. Until InitItem has run,
 * clicks do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 当前文件依赖的资源：
/// 资源路径：AssetBundles/Prefabs/UI/UIFb/UIShengLing/UIShengLingItem.prefab
/// Lua对应界面为：LuaFramework/Lua/GameLogic/UI/UIFb/UIShengLing/UIShengLingItemLogic.lua
/// 
/// 文件功能描述：神灵Boss挑战界面boss列表中每个item的逻辑
/// </summary>
public class ShengLingBossItem : ComponentBase
{
    #region UI引用
    /// <summary>
    /// Filled by position from the AttributeList in InitInspector, so the prefab's object order
    /// must match the read order there.
    /// </summary>
    private GrayUISprite m_BgIcon = null;
    private GrayUISprite m_HeadBgIcon = null;
    private GrayUITexture m_HeadIcon = null;
    private GameObject m_SelectObj = null;
    private UILabel m_BossName = null;
    private UILabel m_BossLimit = null;
    #endregion

    #region 成员变量
    /// <summary>
    /// Config row for this boss; stays null until InitItem, and ItemBtnOnClick returns early while
    /// it is null.
    /// </summary>
    private Shark.FB_ShengLingCopyScene m_Data = null;

    [HideInInspector]
    public bool IsSelect = false;                   //是否被选中了
    [HideInInspector]
    public bool IsLock = false;
    private ShengLingCopySceneUILogic m_Logic = null;
    /// <summary>
    /// Returns -1 before InitItem; SetDefaultSelect matches cached boss ids against this value.
    /// </summary>
    public int ID
    {
        get
        {
            if (m_Data == null)
            {
                return -1;
            }

            return m_Data.Id;
        }
    }
    #endregion


    #region 通用逻辑
    /// <summary>
    /// Reads six objects in fixed order and wires the first button; a shorter list in the prefab
    /// would throw on indexing.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attribute_list_component = transform.GetComponent<AttributeList>();
        List<GameObject> attribute_list = attribute_list_component.m_lstGameObj;
        int index = 0;
        m_BgIcon = attribute_list[index++].GetComponent<GrayUISprite>();
        m_HeadBgIcon = attribute_list[index++].GetComponent<GrayUISprite>();
        m_HeadIcon = attribute_list[index++].GetComponent<GrayUITexture>();
        m_SelectObj = attribute_list[index++];
        m_BossName = attribute_list[index++].GetComponent<UILabel>();
        m_BossLimit = attribute_list[index++].GetComponent<UILabel>();

        int button_index = 0;
        attribute_list_component.m_lstUIButton[button_index++].onClick.Add(new EventDelegate(RealItemBtnOnClick));
    }
    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }
    /// <summary>
    /// 初始化Item
    /// </summary>
    /// <param name="vData">数据</param>
    /// <param name="nIndex">是第几个</param>
    public void InitItem(Shark.FB_ShengLingCopyScene vData, int nIndex, ShengLingCopySceneUILogic vLogic)
    {
        m_Data = vData;
        m_Logic = vLogic;
        // Items are reinitialised whenever the parent rebuilds the list, which also clears its
        // selected ids, so selection starts off here to stay in step.
        IsSelect = false;
        m_SelectObj.SetActive(false);

        //限制是否可选
        IsLock = GameManager.gameManager.PlayerDataPool.AttrData.Level < vData.UnLockLevel;
        string gray_str = IsLock ? "_gray" : "";

        //头像框
        if (nIndex == 7)
        {
            System.Text.StringBuilder bgBuilder = MyStrBuilder.Get();
            bgBuilder.Append("shenling_17").Append(gray_str);
            string bg_icon_name = bgBuilder.ToString();
            MyStrBuilder.Recycle(bgBuilder);
            m_BgIcon.spriteName = bg_icon_name;
            m_BgIcon.transform.localPosition = Vector3.up;
        }
        else
        {
            System.Text.StringBuilder bgBuilder = MyStrBuilder.Get();
            bgBuilder.Append("shenling_19").Append(gray_str);
            string bg_icon_name = bgBuilder.ToString();
            MyStrBuilder.Recycle(bgBuilder);
            m_BgIcon.spriteName = bg_icon_name;
            m_BgIcon.transform.localPosition = Vector3.zero;
        }
        // Resizes the sprite to its native size, since the two frame sprites can differ.
        m_BgIcon.MakePixelPerfect();

        //头像底框和角色信息
        m_HeadBgIcon.spriteName = GetHeadBgIcon();

        var roleAttr = Shark.FB_RoleBaseAttrProvider.Instance.GetDataById(m_Data.RoleBaseAttrId);
        // If the role or model row is missing, the method stops here, leaving the head icon, name
        // and level text from any earlier data.
        if (roleAttr == null) { return; }
        var charModel = Shark.FB_CharModelProvider.Instance.GetDataById(roleAttr.CharModelID);
        if (charModel == null) { return; }

        System.Text.StringBuilder pathBuilder = MyStrBuilder.Get();
        pathBuilder.Append("Texture/BossIcon/")
            .Append(charModel.HeadPic);
        string path2 = pathBuilder.ToString();
        MyStrBuilder.Recycle(pathBuilder);
        // The texture arrives later through the asset loader; graying below is applied to the
        // component straight away.
        GameManager.gameManager.ABManager.AddLoadTask(
            new TexutrueLoadTask(path2, m_HeadIcon, null));

        if (this.IsLock) { m_HeadIcon.SetGray(); }
        else { m_HeadIcon.ClearGary(); }

        m_BossName.text = roleAttr.Name;

        System.Text.StringBuilder levelBuilder = MyStrBuilder.Get();
        levelBuilder.Append("Lv.")
            .Append(roleAttr.Level);
        string str = levelBuilder.ToString();
        MyStrBuilder.Recycle(levelBuilder);
        m_BossLimit.text = str;
    }
    /// <summary>
    /// 获取头像框图标
    /// </summary>
    private string GetHeadBgIcon()
    {
        // A Type outside 1 to 4 gives an empty name, or just "_gray" when locked.
        string result = string.Empty;

        switch (m_Data.Type)
        {
            case 1:
                result = "shenling_10";
                break;
            case 2:
                result = "shenling_11";
                break;
            case 3:
                result = "shenling_12";
                break;
            case 4:
                result = "shenling_13";
                break;
        }

        result = IsLock ? result + "_gray" : result;
        return result;
    }
    /// <summary>
    /// 设置选中状态
    /// </summary>
    /// <param name="bFlag"></param>
    public void SetSelect(bool bFlag)
    {
        m_SelectObj.SetActive(bFlag);
        IsSelect = bFlag;
    }

    /// <summary>
    /// Click path with sound; the parent calls ItemBtnOnClick directly for default selection, so
    /// that path plays no sound.
    /// </summary>
    private void RealItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        ItemBtnOnClick();
    }
    /// <summary>
    /// 单击了某个按钮
    /// </summary>
    public void ItemBtnOnClick()
    {
        if (m_Data == null)
        {
            return;
        }

        // Locked bosses only show the unlock-level tip and never change selection.
        if (IsLock)
        {
            //提示解锁
            string content = StrDictionary.GetClientDictionaryString(16001, Utils.GetLvlString(m_Data.UnLockLevel, true));
            MessageTipManager.ShowTips(content);
            return;
        }

        if (IsSelect)
        {
            // Deselecting is always allowed and needs no cap check.
            SetSelect(false);
            CEventManager.Instance.FireEvent<int, bool>(EEventType.Event_SetShengLingTarget, m_Data.Id, false);
        }
        else
        {
            if (m_Logic != null)
            {
                int count = Games.Pet.PetData.GetShengLingBossCount();
                // Example: with a cap of 2 and two bosses already in the parent's list, a third
                // click only shows the limit tip.
                if (m_Logic.GetSelectBossCout() >= count)
                {
                    //提示最多可选择几个
                    MessageTipManager.ShowTips(16009, count);
                    return;
                }
            }
            SetSelect(true);
            // Local state is set first, then the event tells the parent to add the id.
            CEventManager.Instance.FireEvent<int, bool>(EEventType.Event_SetShengLingTarget, m_Data.Id, true);
        }
    }
    #endregion
}

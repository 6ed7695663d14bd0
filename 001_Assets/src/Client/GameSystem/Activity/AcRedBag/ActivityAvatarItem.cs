/*
 * A reusable list entry for an activity avatar frame. InitItem binds the UI once, then fills the
 * name, the lock or open label and the in-use marker from FB_ActivityShowBase and the player's
 * ActivityAvatarData. UpdateItem and SetSelectFalse refresh those states for an item that InitItem
 * has already filled. A click fires a deselect-all event, highlights this item and sends its
 * GameObject to listeners.
 */
using UnityEngine;
using Shark;
using System.Text;

/// <summary>
/// 描述： 活动头像框列表item
/// </summary>
public class ActivityAvatarItem : ComponentBase
{
    /// <summary>
    /// 数据
    /// </summary>
    public FB_ActivityShowBase AvatarData { get; private set; }


    private GameObject m_SelectIcon;
    private UILabel m_AvatarName;
    private UILabel m_LockObj;
    private GameObject m_Show;
    private UILabel m_LimitObj;
    private UILabel m_OpenObj;

    AttributeList list;


    /// <summary>
    /// 绑定UI
    /// </summary>
    private void InitAttr()
    {
      
        // The null check makes binding run once, so InitItem can be called again on the same item
        // without adding a second click handler.
        if (list == null)
        {
            list = GetAttrList();

            m_SelectIcon = list.m_lstGameObj[0];
            m_Show = list.m_lstGameObj[1];

            m_AvatarName = list.m_lstLabel[0];
            m_LockObj = list.m_lstLabel[1];
            m_LimitObj = list.m_lstLabel[2];
            m_OpenObj = list.m_lstLabel[3];

            list.m_lstUIButton[0].onClick.Add(new EventDelegate(ItemBtnOnClick));

        }
    }



    /// <summary>
    /// 初始化item
    /// </summary>
    public void InitItem(FB_ActivityShowBase vData)
    {
        InitAttr();

        AvatarData = vData;
        m_AvatarName.text = AvatarData.Name;
       
        ActivityAvatarData ac = GameManager.gameManager.PlayerDataPool.ActivityAvatarData;

        // InitItem always starts the item unselected: the selection marker is hidden and the name
        // uses the unselected color.
        if (m_SelectIcon.activeSelf)
            m_SelectIcon.SetActive(false);

        UIManager.SetLabelColor(m_AvatarName, "[B8D7FFFF]"); 
       

        // The item is locked when its unlock level is above the player's avatar level. For
        // example, UnLockLevel 5 at level 3 shows "Lv.5" followed by dictionary text 1662046. At
        // level 5 or higher the open label shows instead.
        if (AvatarData.UnLockLevel > ac.ActivityAvatarLevel)
        {

            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("Lv.");
            sb.Append(AvatarData.UnLockLevel);
            sb.Append(StrDictionary.GetClientDictionaryString(1662046));
            string temp = sb.ToString();

            // ToString is taken before the builder goes back to the pool, since the pooled builder
            // can be handed out again.
            MyStrBuilder.Recycle(sb);
            m_LockObj.text = temp;
            if (!m_LockObj.gameObject.activeSelf)
                m_LockObj.gameObject.SetActive(true);
            if (m_OpenObj.gameObject.activeSelf)
                m_OpenObj.gameObject.SetActive(false);


        }
        else
        {
            if (m_LockObj.gameObject.activeSelf)
                m_LockObj.gameObject.SetActive(false);
         

            if (!m_OpenObj.gameObject.activeSelf)
                m_OpenObj.gameObject.SetActive(true);

        }

        // m_Show marks the avatar that is currently in use.
        if (ac.CurActiveActivityAvatarId == AvatarData.ID)
        {
            if (!m_Show.activeSelf)
                m_Show.SetActive(true);
        }
        else
        {
            if (m_Show.activeSelf)
                m_Show.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新关闭某些变量
    /// </summary>
    public void UpdateItem( )
    {
        // Needs InitItem to have run, since it reads AvatarData and the bound labels. Unlike
        // InitItem, it leaves selection and color alone. Its locked branch only rewrites the lock
        // text and hides the open label; it does not turn the lock label on.
        ActivityAvatarData ac = GameManager.gameManager.PlayerDataPool.ActivityAvatarData;

        if (AvatarData.UnLockLevel > ac.ActivityAvatarLevel)
        {

            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("Lv.");
            sb.Append(AvatarData.UnLockLevel );
            sb.Append(StrDictionary.GetClientDictionaryString(1662046));
            string temp = sb.ToString();

            MyStrBuilder.Recycle(sb);
            m_LockObj.text = temp;

            if (m_OpenObj.gameObject.activeSelf)
                m_OpenObj.gameObject.SetActive(false);


        }
        else
        {
            if (m_LockObj.gameObject.activeSelf)
                m_LockObj.gameObject.SetActive(false);

          
            if (!m_OpenObj.gameObject.activeSelf)
                m_OpenObj.gameObject.SetActive(true);

        }

        if (ac.CurActiveActivityAvatarId == AvatarData.ID)
        {
            if (!m_Show.activeSelf)
                m_Show.SetActive(true);
        }
        else
        {
            if (m_Show.activeSelf)
                m_Show.SetActive(false);
        }
    }

    //设置选中
    public void SetSelectTrue()
    {
        if (!m_SelectIcon.activeSelf)
            m_SelectIcon.SetActive(true);
        UIManager.SetLabelColor(m_AvatarName, "[2D303CFF]"); 
    }
    //设置选中false
    public void SetSelectFalse()
    {
        // Restores the unselected color and the lock or open visibility without rewriting the lock
        // text.
        if (m_SelectIcon.activeSelf)
            m_SelectIcon.SetActive(false);
        UIManager.SetLabelColor(m_AvatarName, "[B8D7FFFF]"); 

        ActivityAvatarData ac = GameManager.gameManager.PlayerDataPool.ActivityAvatarData;

        if (AvatarData.UnLockLevel > ac.ActivityAvatarLevel)
        {
            if (!m_LockObj.gameObject.activeSelf)
                m_LockObj.gameObject.SetActive(true);

            if (m_OpenObj.gameObject.activeSelf)
                m_OpenObj.gameObject.SetActive(false);

        

        }
        else
        {
            if (m_LockObj.gameObject.activeSelf)
                m_LockObj.gameObject.SetActive(false);

            if (!m_OpenObj.gameObject.activeSelf)
                m_OpenObj.gameObject.SetActive(true);

           

        }
    }

    /// <summary>
    /// btn点击方法   主方法，实现点击声音和点击方法
    /// </summary>
    private void ItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        ItemBtnOnClickByNoSoundPlay();
    }

    /// <summary>
    /// 无声音的btn修改方法
    /// </summary>
    public void ItemBtnOnClickByNoSoundPlay()
    {
        ActivityAvatarData ac = GameManager.gameManager.PlayerDataPool.ActivityAvatarData;

        // The deselect-all event fires before SetSelectTrue, so any deselection it causes cannot
        // undo this item's highlight. This public method lets callers select an item without the
        // click sound.
        CEventManager.Instance.FireEvent(EEventType.Event_SetAcvtivityAvatarAllFalse);

        SetSelectTrue();
        CEventManager.Instance.FireEvent(EEventType.Event_ActivityAvatarBtnOnClick, this.gameObject);


    }



}

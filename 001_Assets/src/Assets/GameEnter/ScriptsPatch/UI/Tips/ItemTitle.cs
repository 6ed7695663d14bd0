/*
 * Picks the badge sprite drawn on an equipment tip's title from the item's equip table, its
 * quality and its star count. Sprites are bound lazily from the attribute list, and every call
 * first hides both, so a null or non-equipment item, or any case no branch covers, leaves no
 * badge. ShenZhuang items use the top-right sprite, other items the main one.
 */
using Games.GlobeDefine;
using Games.Item;
using UnityEngine;

public class ItemTitle : ComponentBase
{
  private UISprite m_TitleIcon;
  private UISprite m_TitleIcon_TopRight;
  private AttributeList attrLst;

  /// <summary>
  /// Binds once, on the first call; the top-right sprite exists only when the list holds a second
  /// sprite.
  /// </summary>
  private void SetAttributes()
  {
    if (!((Object) this.attrLst == (Object) null))
      return;
    this.attrLst = this.GetAttrList();
    this.m_TitleIcon = this.attrLst.m_lstSprite[0];
    if (this.attrLst.m_lstSprite.Count <= 1)
      return;
    this.m_TitleIcon_TopRight = this.attrLst.m_lstSprite[1];
  }

  public void SetItemTitle(CItem vItem)
  {
    this.SetAttributes();
    this.ClearTitle();
    if (vItem == null)
      return;
    if (!vItem.IsEquipMent())
      return;
    int startCount = vItem.StartCount;
    if (vItem.GetEquipAttrTab.IsShenZhuang)
    {
      if ((Object) this.m_TitleIcon_TopRight == (Object) null)
        return;
      // HongMeng weapons get their own sprite whatever their quality.
      if (vItem.IsHongMengWeapon())
      {
        this.m_TitleIcon_TopRight.spriteName = "Icon_tips22_1";
        UIChecker.SetActive(this.m_TitleIcon_TopRight.gameObject, true);
      }
      else
      {
        // Quality 5 and qualities 6–9 map to two different sprites; any other quality leaves the
        // top-right sprite hidden.
        switch ((int) vItem.GetQuality())
        {
          case 5:
            this.m_TitleIcon_TopRight.spriteName = "Icon_tips20_1";
            UIChecker.SetActive(this.m_TitleIcon_TopRight.gameObject, true);
            return;
          case 6:
          case 7:
          case 8:
          case 9:
            this.m_TitleIcon_TopRight.spriteName = "Icon_tips21_1";
            UIChecker.SetActive(this.m_TitleIcon_TopRight.gameObject, true);
            return;
          default:
            return;
        }
      }
    }
    else if (vItem.GetEquipAttrTab.RMBAttribute > 0)
    {
      // Items with RMBAttribute get a badge only when their Component is 0 or 3.
      if (vItem.m_vEquipInfo.Component != (byte) 0 && vItem.m_vEquipInfo.Component != (byte) 3)
        return;
      switch ((int) vItem.GetQuality())
      {
        // Quality 5 always gets a badge here, with the sprite chosen by star count: 2 or fewer
        // stars versus 3 or more.
        case 5:
          if (startCount <= 2)
          {
            this.m_TitleIcon.gameObject.SetActive(true);
            this.m_TitleIcon.spriteName = "";
            this.m_TitleIcon.spriteName = "Icon_tips17_1";
          }
          else
          {
            this.m_TitleIcon.gameObject.SetActive(true);
            this.m_TitleIcon.spriteName = "";
            this.m_TitleIcon.spriteName = "Icon_tips16_1";
          }
          break;
        case 6:
        case 7:
        case 8:
        case 9:
          // Qualities 6–9 need at least 3 stars, so a quality 7 item with 2 stars shows nothing.
          if (startCount < 3)
            break;
          this.m_TitleIcon.gameObject.SetActive(true);
          this.m_TitleIcon.spriteName = "";
          this.m_TitleIcon.spriteName = "Icon_tips14_1";
          break;
      }
    }
    else
    {
      // Without ShenZhuang or RMBAttribute, qualities 5–9 need at least 3 stars to get a badge.
      switch ((int) vItem.GetQuality())
      {
        case 5:
          if (startCount < 3)
            break;
          this.m_TitleIcon.gameObject.SetActive(true);
          this.m_TitleIcon.spriteName = "";
          this.m_TitleIcon.spriteName = "Icon_tips18_1";
          break;
        case 6:
        case 7:
        case 8:
        case 9:
          if (startCount < 3)
            break;
          this.m_TitleIcon.gameObject.SetActive(true);
          this.m_TitleIcon.spriteName = "";
          this.m_TitleIcon.spriteName = "Icon_tips15_1";
          break;
      }
    }
  }

  public void ClearTitle()
  {
    this.SetAttributes();
    UIChecker.SetActive(this.m_TitleIcon.gameObject, false);
    if (!((Object) this.m_TitleIcon_TopRight != (Object) null))
      return;
    UIChecker.SetActive(this.m_TitleIcon_TopRight.gameObject, false);
  }
}

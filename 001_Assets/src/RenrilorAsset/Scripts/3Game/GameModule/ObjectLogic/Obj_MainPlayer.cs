/*
 * Main-player logic for the item containers, team following, auto-match and temporary manual mode,
 * plus per-second area checks for the guild dinner and world bosses. Item methods mostly validate
 * locally and then send a request through NetworkSystem, or apply a server list to the local
 * containers. Team following is a small state machine: EnterTeamFollow stores the target id and
 * first destination, and each TeamFollowUpdate call moves the player and mirrors the target's
 * flying, mount and speed-up state. The shared flags isChanging, isChangeMoveState and
 * isTeamFollowWaiting stop the same request from being sent on every call, and TeamFollowCleanUp
 * resets them all. Temporary manual mode uses m_fTempManualTime, with -1 meaning the mode is off.
 */
using PureMVC.Interfaces;
using Shark;
using System;
using System.Collections.Generic;
using Games.Item;
using UnityEngine;

namespace Games.LogicObj
{
  public partial class Obj_MainPlayer : Obj_OtherPlayer
  {
    /// <summary>
    /// A negative nWarehouseIndex selects the backpack and any other value selects the warehouse
    /// list. The index only goes into the outgoing message and the event. If any two partial stacks
    /// could merge, the server is asked to sort and nothing is sorted locally. Otherwise the list
    /// is sorted on the client.
    /// </summary>
    public void SortItem(int nWarehouseIndex, bool bAllItemTab, bool bSyncEvent = true)
    {
      CItemContainer itemContainer = null;
      if (nWarehouseIndex < 0)
      {
        itemContainer = m_playDataTool.BackPack;
      }
      else
      {
        itemContainer = m_playDataTool.WarehouseData.WarehouseList;
      }

      if (itemContainer == null)
      {
        return;
      }

      List<CItem> lstItem = itemContainer.GetList();
      //--------------------------------------检测是否是过期物品前后置整理--------------------
      bool bNeedToSortTmpBag = false;
      // This pairwise scan checks each non-full stack against every later one. The outer loop
      // stops at Count - 2 because the last entry has nothing after it. For example, with [A 5/10,
      // B full, A 3/10], i = 0 matches j = 2 if CanMergeItem agrees, so the server sort is used.
      for (int i = 0; i < lstItem.Count - 1; i++)
      {
        if (!lstItem[i].IsItemFull())
        {
          for (int j = i + 1; j < lstItem.Count; j++)
          {
            if (lstItem[i].ItemId == lstItem[j].ItemId
              && !lstItem[j].IsItemFull()
              && ItemTool.CanMergeItem(lstItem[i], lstItem[j]))
            {
              bNeedToSortTmpBag = true;
              break;
            }
          }
        }
      }

      // This branch returns before the local sort, so the container keeps its current order until
      // a reply updates it.
      if (bNeedToSortTmpBag)
      {
        //这个过程是为了解决，过期物品生成新物品后需要排序的问题
        CG_SortItemBag msg = new CG_SortItemBag();
        msg.WarehouseIndex = nWarehouseIndex;
        NetworkSystem.Instance.SendMessage(msg);
        return;
      }
      //--------------------------------------检测是否是过期物品前后置整理--------------------

      //通知服务器排序
      ItemTool.ItemSortOfUIBag(lstItem, bAllItemTab);

      // The comparison is with -1 exactly, so a backpack sort with the usual -1 index never fires
      // Event_SortItemBag.
      if (nWarehouseIndex != -1 && bSyncEvent)
      {
        CEventManager.Instance.FireEvent<int>(EEventType.Event_SortItemBag, nWarehouseIndex);
      }
    }


    /// <summary>
    /// 接收排序返回
    /// </summary>
    /// <param name="list"></param>
    /// <param name="nWarehouseIndex"></param>
    public void SortItemRet(List<SMDComItem> list, int nWarehouseIndex)
    {
      // For each server entry, the item is found by guid and its count and bind flag are
      // overwritten. Entries whose count drops to zero or below are removed. The whole container
      // is then re-sorted with ItemSort, not the UI-bag ordering.
      CItemContainer itemContainer = null;
      if (nWarehouseIndex < 0)
      {
        itemContainer = m_playDataTool.BackPack;
      }
      else
      {
        itemContainer = GameManager.gameManager.PlayerDataPool.WarehouseData.WarehouseList;
      }

      CItem itemTemp = null;
      for (int i = 0; i < list.Count; i++)
      {
        itemTemp = itemContainer.GetItemByGuid(list[i].ItemGuid);
        itemTemp.ItemCount = list[i].ItemCount;
        itemTemp.BindFlag = list[i].ItemBind;
        // The removal is done on the container's list, not on the server list being walked, so
        // index i keeps advancing normally.
        if (itemTemp.ItemCount <= 0)
        {
          itemContainer.GetList().Remove(itemTemp);
        }
      }

      // Sorting runs only after every update and removal, so emptied stacks play no part in the
      // final order.
      ItemTool.ItemSort(itemContainer.GetList());
    }

    /// <summary>
    /// 丢弃物品
    /// </summary>
    /// <param name="item"></param>
    public void ThrowItem(CItem item)
    {

    }

    // 检测丢弃物品
    public bool CheckThrowItem(CItem item)
    {
      return true;
    }

    ///接收临时背包单个物品
    public void ReceiveTmpItem(int nItemId, long nItemGuid)
    {
      // Only the main backpack's free space is checked here. When it is full, a tip is shown and
      // no request is sent.
      if (BackPackIsFullForOnceReceive(true))
      {
        return;
      }

      CG_ReceiveTmpItem_Ask msg = new CG_ReceiveTmpItem_Ask();

      msg.ItemGuid = nItemGuid;

      msg.ItemId = nItemId;

      NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// 一键收取临时背包物品
    /// </summary>
    public void OnceReceiveTmpItem()
    {
      // The request has no payload and asks for every temporary-bag item. It is guarded by the
      // same backpack-only check as the single-item request.
      if (BackPackIsFullForOnceReceive(true))
      {
        return;
      }

      CG_OnceReceiveTmpItem_Ask msg = new CG_OnceReceiveTmpItem_Ask();

      NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// 更新临时背包剩余时间
    /// </summary>
    public void UpdateTmpBagRemainTime()
    {
      List<CItem> list = m_playDataTool.TmpBackPack.GetList();
      // The loop walks backwards so that RemoveAt(i) does not shift an unvisited item into the
      // current slot. Event_UpdateTmpBagItem fires once for each expired item.
      for (int i = list.Count - 1; i >= 0; i--)
      {
        if (list[i].GetTmpItemRemainTime() <= 0)
        {
          list.RemoveAt(i);
          CEventManager.Instance.FireEvent(EEventType.Event_UpdateTmpBagItem);
        }
        // Because the loop runs backwards, the list can only become empty when index 0 is removed,
        // which ends the loop. The UI close and Event_FindEventUnit therefore happen at most once
        // per call. A bag that is already empty triggers nothing.
        if (list.Count == 0)
        {
          UIManager.CloseUI(81);
          CEventManager.Instance.FireEvent<int>(EEventType.Event_FindEventUnit, 1);
        }
      }
    }

    /// <summary>
    /// 获取穿戴的衣饰ID
    /// </summary>
    /// <returns></returns>
    public int GetEquipedClothId()
    {
      // The first equipped item whose attribute table has Component == 1 is returned. The result
      // is -1 when there is no equip pack or no item matches.
      CItemContainer equipList = GameManager.gameManager.PlayerDataPool.EquipPack;
      if (equipList == null)
      {
        return -1;
      }
      for (int i = 0; i < equipList.ItemList.Count; i++)
      {
        if (equipList.ItemList[i].GetEquipAttrTab != null && equipList.ItemList[i].GetEquipAttrTab.Component == 1)
        {
          return equipList.ItemList[i].ItemId;
        }
      }
      return -1;
    }

    /// <summary>
    /// //把不可以分解的删除掉列表
    /// </summary>
    /// <param name="lstItem">Lst item.</param>
    public void CheckNotCanDescomposeItem(List<CItem> lstItem)
    {
      // The caller's list is changed in place. The loop walks backwards so that each RemoveAt
      // keeps the remaining indices valid. Null entries and items that fail CanDecompose are
      // dropped.
      if (lstItem == null || lstItem.Count == 0)
      {
        return;
      }

      for (int i = lstItem.Count - 1; i >= 0; i--)
      {
        if (lstItem[i] == null)
        {
          lstItem.RemoveAt(i);
          continue;
        }

        if (!lstItem[i].CanDecompose())
        {
          lstItem.RemoveAt(i);
          continue;
        }
      }
    }

    /// <summary>
    /// 背包空间是否可以分解物品
    /// </summary>
    /// <returns><c>true</c>, if can decompose item was caned, <c>false</c> otherwise.</returns>
    public bool CanDecomposeItem()
    {
      // The free count is 20 minus the number of temporary-bag items. Decomposing is refused only
      // when that count is 5 or less and the backpack also has no free slot. For example, 16
      // temporary items give 4, and a full backpack then returns false. With 10 temporary items,
      // the method returns true whatever the backpack holds.
      int tmpFreeSize = 20 - GameManager.gameManager.PlayerDataPool.TmpBackPack.ItemList.Count;
      if (tmpFreeSize <= 5 &&
        (GameManager.gameManager.PlayerDataPool.TotalBagSize - GameManager.gameManager.PlayerDataPool.BackPack.GetItemCount()) <= 0)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// 分解多个物品
    /// </summary>
    /// <param name="lstItem">Lst item.</param>
    public void DecomposeItem(List<CItem> lstItem)
    {
      if (lstItem == null || lstItem.Count == 0)
      {
        return;
      }

      // This filters the caller's list in place, so the caller sees the reduced list afterwards.
      // Each remaining item is sent with its full stack count. Unlike the single-item overload, no
      // level threshold is checked here.
      CheckNotCanDescomposeItem(lstItem);

      CG_DecomposeItem_Ask msg = new CG_DecomposeItem_Ask();
      for (int i = 0; i < lstItem.Count; i++)
      {
        if (lstItem[i] != null)
        {
          msg.ItemGuid.Add(lstItem[i].ItemGuid);
          msg.ItemCount.Add(lstItem[i].ItemCount);
        }
      }
      NetworkSystem.Instance.SendMessage(msg);
    }

    public void ShowMutiBreakPanel(object obj)
    {
      // obj is cast with as, so anything that is not a CItem reaches the popup as null. Which
      // DecomposeItem overload binds as the callback depends on the popup's delegate type.
      PopBatchUsed.OpenPopBatchUsedUI(obj as CItem, DecomposeItem, PopBatchUsed.BatchTipType.Decompose);
    }

    /// <summary>
    /// 分解物品
    /// </summary>
    /// <param name="vItem">V item.</param>
    /// <param name="count">Count.</param>
    public void DecomposeItem(CItem vItem, int count, bool bConfirmed = false)
    {
      if (vItem == null)
      {
        return;
      }


      // The level gate is checked before decomposability, so a player below level 20 gets tip
      // 11639 even for items that cannot be decomposed.
      if (BaseAttr.Level < 20)
      {
        MessageTipManager.ShowTips(11639, 20);
        return;
      }

      if (!vItem.CanDecompose())
      {
        return;
      }

      // The requested count is capped at the stack size. For example, asking for 50 from a stack
      // of 12 sends 12.
      count = Mathf.Min(count, vItem.ItemCount);

      CG_DecomposeItem_Ask msg = new CG_DecomposeItem_Ask();

      msg.ItemGuid.Add(vItem.ItemGuid);

      msg.ItemCount.Add(count);

      NetworkSystem.Instance.SendMessage(msg);
    }

    public void DecomposeOjbectItem(object obj)
    {
      // The call is dispatched on the runtime type: a CItem decomposes its whole stack, a
      // List<CItem> uses the list overload, and any other value or null is ignored.
      CItem citem = obj as CItem;
      if (citem != null)
      {
        DecomposeItem(citem, citem.ItemCount);
        return;
      }
      List<CItem> Citems = obj as List<CItem>;
      if (Citems != null)
      {
        DecomposeItem(Citems);
        return;
      }
    }

    /// <summary>
    /// 背包是否已满
    /// </summary>
    /// <returns><c>true</c>, if pack is full was backed, <c>false</c> otherwise.</returns>
    /// <param name="nItemId">道具的ID</param>
    /// <param name="bShowTips">是否显示提示</param>
    public bool BackPackIsFull(int nItemId, bool bShowTips)
    {
      EItemClass itemClass;
      // Several item classes are checked against their own dedicated bags and return early.
      // Costume, Mount, Suit and Rune items never count as full. All other classes fall through to
      // the general backpack check.
      itemClass = ItemTool.GetItemClass(nItemId);
      if (itemClass == EItemClass.EItemClass_Shenshou)
      {
        bool bIsFull = GameManager.gameManager.PlayerDataPool.ShenShouData.IsBagFull();
        if (bIsFull && bShowTips)
        {
          MessageTipManager.ShowTips(7106);
        }
        return bIsFull;
      }
      if (itemClass == EItemClass.EItemClass_BattleHorse)
      {
        bool bIsFull = GameManager.gameManager.PlayerDataPool.ZhanJiaData.IsShenWangZhanJiaBagFull();
        if (bIsFull && bShowTips)
        {
          MessageTipManager.ShowTips(1150054);
        }
        return bIsFull;
      }
      else if (itemClass == EItemClass.EItemClass_Costume || itemClass == EItemClass.EItemClass_Mount)
        return false;
      else if (itemClass == EItemClass.EItemClass_Jieyuan)
      {
        bool bIsFull = GameManager.gameManager.PlayerDataPool.JieYuanData.IsBagFull();
        if (bIsFull && bShowTips)
        {
          MessageTipManager.ShowTips(25618);
        }
        return bIsFull;
      }
      else if (itemClass == EItemClass.EItemClass_Suit)
      {
        return false;
      }
      else if (itemClass == EItemClass.EItemClass_Rune)
      {
        return false;
      }

      CItemContainer backpack = GameManager.gameManager.PlayerDataPool.BackPack;
      CItemContainer tmpBag = GameManager.gameManager.PlayerDataPool.TmpBackPack;

      bool bFull = false;

      // The result is full only when both the backpack and the temporary bag have no room. For
      // example, a full backpack with 3 free temporary slots returns false.
      if (backpack.GetCanContainerSize() <= 0
        && tmpBag.GetCanContainerSize() <= 0)
      {
          bFull = true;
      }

      if (bFull && bShowTips)
      {
        MessageTipManager.ShowTips(11624);
      }

      return bFull;
    }

    /// <summary>
    /// 背包是否已满(一键收取)
    /// </summary>
    /// <returns><c>true</c>, if pack is full was backed, <c>false</c> otherwise.</returns>
    /// <param name="bShowTips">是否显示提示</param>
    public bool BackPackIsFullForOnceReceive(bool bShowTips)
    {
      // Unlike BackPackIsFull, the temporary bag is ignored, because this check guards moving
      // items out of the temporary bag into the backpack.
      CItemContainer backpack = GameManager.gameManager.PlayerDataPool.BackPack;

      bool bFull = false;

      if (backpack.GetCanContainerSize() <= 0)
      {
        bFull = true;
      }

      if (bFull && bShowTips)
      {
        MessageTipManager.ShowTips(11624);
      }

      return bFull;
    }

    /// <summary>
    /// 符文盒子是否可使用
    /// </summary>
    /// <returns><c>true</c>, if are rune box was caned used, <c>false</c> otherwise.</returns>
    /// <param name="vCitem">V citem.</param>
    private bool CanUseRuneBox(CItem vCitem)
    {
      // Below 180 runes, the box can always be used. At 180 or more, it can be used only if some
      // rune's table quality is Precious or lower. Null entries and missing table rows are
      // skipped.
      if (GameManager.gameManager.PlayerDataPool.RuneData.RuneDataBag.Count >= 180)
      {
        FB_CommonItem RuneItem = null;

        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.RuneData.RuneDataBag.Count; i++)
        {
          if (GameManager.gameManager.PlayerDataPool.RuneData.RuneDataBag[i] != null)
          {
            RuneItem = FB_CommonItemProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.RuneData.RuneDataBag[i].Id);
            if (RuneItem != null && RuneItem.Quality <= (int)EItemQuality.Precious)
            {
              return true;
            }
          }
        }
        return false;
      }
      return true;
    }


    //---------------------------队伍数据-----------------------------------------
    #region team data
    public override int TeamId
    {
      get { return TeamManager.TeamId; }
    }

    /// <summary>
    /// 是否组队
    /// </summary>
    /// <returns><c>true</c>, if in team was ised, <c>false</c> otherwise.</returns>
    public bool IsInTeam()
    {
      // Any team id of 0 or above counts as being in a team.
      if (TeamManager.TeamId < 0)
        return false;

      return true;
    }

    /// <summary>
    /// 是否队长
    /// </summary>
    /// <returns><c>true</c>, if team leader was ised, <c>false</c> otherwise.</returns>
    public bool IsTeamLeader()
    {
      // The player is the leader when TeamManager's leader guid equals this object's GUID.
      if (TeamManager.GuidTeamLeader == this.GUID)
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// 处在战船中
    /// </summary>
    /// <returns><c>true</c>, if in team ship was ised, <c>false</c> otherwise.</returns>
    public bool IsInTeamShip()
    {
      // Both conditions must hold: a positive ship id and the InTeamShip flag.
      if (TeamManager.TeamShipId > 0 && TeamManager.InTeamShip)
        return true;

      return false;
    }

    public override bool InTeamShipNotCanAttacked
    {
      get
      {
        // This is true only for a non-leader member aboard a team ship.
        return IsInTeamShipCanNotMove();
      }
    }

    /// <summary>
    /// 处在战船中不可统领
    /// </summary>
    /// <returns><c>true</c>, if in team ship was ised, <c>false</c> otherwise.</returns>
    public bool IsInTeamShipCanNotMove()
    {
      // The leader is excluded, so only the leader keeps control while aboard.
      if (TeamManager.TeamShipId > 0 && TeamManager.InTeamShip && !IsTeamLeader())
        return true;

      return false;
    }

    /// <summary>
    /// 跟随队友
    /// </summary>
    /// <returns><c>true</c>, if follow leader was caned, <c>false</c> otherwise.</returns>
    public bool CanFollowLeader()
    {
      // The checks run in order, and the first failure shows its tip and returns false. Being the
      // leader or being aboard the ship fails without a tip. The ship test at the next step uses
      // >= 0, so a ship id of 0 passes IsInTeamShip but is still checked against the Sink function
      // bit.
      if (IsTeamLeader())
      {
        return false;
      }

      if (IsInTeamShip())
        return false;

      if ((TeamManager.TeamShipId >= 0) && (!(BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EnumFunctionType.Sink))))
      {
        MessageTipManager.ShowTips(1076);
        return false;
      }

      if (IsDie())
      {
        MessageTipManager.ShowTips(1064);
        return false;
      }


      if (BianShenId > 0)
      {
        MessageTipManager.ShowTips(1068);
        return false;
      }

      if (GameManager.gameManager.PlayerDataPool.DimensionId != 0)
      {
        MessageTipManager.ShowTips(1068);
        return false;
      }

      if (IsCombatLimit)
      {
        if (TeamManager.TeamShipId >= 0)
          MessageTipManager.ShowTips(1055);
        else
          MessageTipManager.ShowTips(1075);
        return false;
      }

      if (GameManager.gameManager.TeamManager.TeamShipId > 0 && base.BloodAwakenId >= 0)
      {
        //血脉觉醒状态不能跟随队长
        MessageTipManager.ShowTips(3423);
        return false;
      }

      return true;
    }

    public void QuitCopyScene()
    {
      // The exit request is sent first, and then all local movement operations are cancelled.
      CG_OptOnCSEnd msg = new CG_OptOnCSEnd();
      msg.OptRequest = 0;
      NetworkSystem.Instance.SendMessage(msg);
      CancelAllMoveOpt(false, false);
    }

    #endregion


    //----------------队伍跟随--------------------------------------------------
    #region  team follow
    public void TeamFollowCleanUp()
    {
      // This sets the target id to -1, which IsTeamFollow treats as not following. It also
      // restores the 2.0 arrival radius and clears the cached target and every pending-change
      // flag.
      m_nTeamFollowObjId = -1;

      m_vNextPosition = Vector3.zero;

      m_fTestRadius = 2.0f;

      isTeamFollowWaiting = false;

      this.m_TeamFollowTarget = null;

      isChanging = false;

      isChangeMoveState = false;
    }

    public bool IsTeamFollow()
    {
      // Only positive object ids count as following, so an id of 0 also means not following.
      return m_nTeamFollowObjId > 0;
    }

    /// <summary>
    /// 进入队友跟随
    /// </summary>
    /// <param name="nObjId">目标ID</param>
    /// <param name="vPosition">目标当前位置</param>
    public void EnterTeamFollow(int nObjId, Vector3 vPosition, bool isFlying, bool bNeedNotice = true)
    {
      // The id is stored before the flying permission check because LeaveTeamFollow only cleans up
      // when the id is positive. A flying destination keeps this player's own height. A ground
      // destination is snapped to the terrain.
      m_nTeamFollowObjId = nObjId;
      m_vNextPosition = vPosition;
      if (isFlying)
      {
        //不允许飞行直接结束跟随
        if (!(BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EnumFunctionType.Sink)))
        {
          LeaveTeamFollow(false);
          return;
        }
        m_vNextPosition.y = ObjTransform.position.y;
      }
      else if (!isFlying)
      {
        m_vNextPosition = Scene.ActiveScene.GetTerrainPosition(m_vNextPosition);
      }

      isTeamFollowWaiting = false;

      isChanging = false;
      
      isChangeMoveState = false;

      if (bNeedNotice)
      {
        MessageTipManager.ShowTips(1047);
      }

      // The target may be missing from the scene and stored as null here. SetFollowObj looks it up
      // again on later updates.
      Obj_OtherPlayer currTarget = ObjManager.Instance.FindObjCharacterInScene(nObjId) as Obj_OtherPlayer;
      this.m_TeamFollowTarget = currTarget;

      // If this player is on the ground and the target is flying, takeoff starts, and isChanging
      // makes TeamFollowUpdate wait until it finishes.
      if (IsFlying == false && isFlying == true)//当前地面需要飞行
      {
        if (IsCanFlyStateChange)
        {
          ChangeFlyModeRequest(true, true);
          isChanging = true;
        }
      }

      UpdateMoveState();
    }

    public void LeaveTeamFollow(bool bShowTips = true)
    {
      // This does nothing unless a follow is active. The state is cleaned up before movement
      // stops, and then a flying player goes to fly-idle while a walking player is stopped.
      if (m_nTeamFollowObjId > 0)
      {
        TeamFollowCleanUp();
        if (IsFlyMoving)
        {
          ResetToFlyIdle();
        }
        else if (IsMoving)
        {
          RequestStopMove();
        }
        if (bShowTips)
        {
          MessageTipManager.ShowTips(1048);
        }
      }
    }

    void TeamFollowUpdate()
    {
      // isChanging is cleared once a takeoff has finished (flying and able to fly-operate) or a
      // landing has finished (grounded and in the Land state). Until then, the update returns
      // early.
      if (!IsTeamFollow())
        return;

      if (isChanging)//处在主角状态切换过程中
      {
        if ((IsFlying && IsCanFlyOperate) || (!IsFlying && CurFlyState == Flying_State.Land))
        {
          isChanging = false;
        }

        if (isChanging)
        {
          return;
        }
      }

      SetFollowObj();  //设置追随目标

      // Squared distance is compared with the squared radius. With the default radius of 2, a
      // target 1.5 away gives 2.25 <= 4 and counts as arrived.
      if (GetTargetDestance() <= m_fTestRadius * m_fTestRadius)
      {
        // When the target is null, GetTargetDestance measured against the last stored destination.
        // Arriving there without a target ends the follow.
        if (m_TeamFollowTarget == null)
        {
          LeaveTeamFollow();
          return;
        }

        if (!RequestChangeFlyState(true)) //同步起降状态
        {
          return;
        }

        if (isChanging) //如果还在起降过程中等待结束
        {
          return;
        }

        // The stop is issued only once. isTeamFollowWaiting keeps it from being re-sent on each
        // update until the target moves out of range again.
        if (!isTeamFollowWaiting)
        {
          if (IsFlyMoving)
          {
            ResetToFlyIdle();
          }
          else
          {
            RequestStopMove();
          }

          isTeamFollowWaiting = true;
        }
      }
      else
      {
        // This returns false only when there is no target, and the next update's SetFollowObj
        // tries the lookup again.
        if (!GetNextPosition()) //同步移动目的地
        {
          return;
        }

        // While far from the target, only takeoff is considered. Landing is attempted only near
        // the target.
        if (!RequestChangeFlyState(false)) //同步起降状态
        {
          return;
        }

        UpdateMoveState(); //同步移动速度和状态

        if (isChanging) //如果还在起降过程中等待结束
        {
          return;
        }

        // If neither flying nor walking is allowed, no move is sent, but the waiting flag is still
        // cleared.
        if (IsFlying && IsCanFly())
        {
          FlyToDest(m_vNextPosition);
        }
        else if(IsCanOperate_Move())
        {
          RequestMoveTo(m_vNextPosition);
        }

        isTeamFollowWaiting = false;
      }
    }

    void SetFollowObj()
    {
      // The lookup happens only when no target is cached. A cached reference is not checked again
      // here.
      if (null == m_TeamFollowTarget)
      {
        Obj_OtherPlayer currTarget = ObjManager.Instance.FindObjCharacterInScene(this.m_nTeamFollowObjId) as Obj_OtherPlayer;
        this.m_TeamFollowTarget = currTarget;
      }
    }

    bool GetNextPosition()
    {
      Vector3 vLeaderPostion = Vector3.zero;
      if (null == m_TeamFollowTarget)
      {
        return false;
      }

      // A flying follower with a grounded leader aims at the leader's x and z at its own current
      // height, so it does not descend.
      if (IsFlying && !m_TeamFollowTarget.IsFlying)
      {
        vLeaderPostion = new Vector3(m_TeamFollowTarget.ObjTransform.position.x, ObjTransform.position.y, m_TeamFollowTarget.ObjTransform.position.z);
      }
      else
      {
        vLeaderPostion = m_TeamFollowTarget.ObjTransform.position;
      }
      m_vNextPosition = vLeaderPostion;

      return true;
    }

    float GetTargetDestance()
    {
      // This returns a squared distance. It is horizontal only when this player is flying and the
      // target is grounded. With no target, it measures to the last stored destination.
      if (null == m_TeamFollowTarget)
      {
        return (ObjTransform.position - m_vNextPosition).sqrMagnitude;
      }
      if (IsFlying && !m_TeamFollowTarget.IsFlying)
      {
        Vector3 destance = ObjTransform.position - m_TeamFollowTarget.ObjTransform.position;
        destance.y = 0;
        return destance.sqrMagnitude;
      }
      else
      {
        return (ObjTransform.position - m_TeamFollowTarget.ObjTransform.position).sqrMagnitude;
      }
    }
    /// <summary>
    /// The method returns false only when there is no target, or when the follow ended because
    /// flying is not allowed. It returns true in every other case, even when no change could be
    /// started. bDestance true means near the target: land, or take off. False means far: take off
    /// only.
    /// </summary>
    bool RequestChangeFlyState(bool bDestance)
    {
      if (null == m_TeamFollowTarget)
      {
        return false;
      }
      if (IsFlying == m_TeamFollowTarget.IsFlying)
        return true;


      if (bDestance)
      {
        if (IsCanFlyStateChange)
        {
          // A flying player who cannot land yet gets no request, and the method still returns
          // true, so the check repeats on the next update.
          if (IsFlying && IsCanLand)
          {
            ChangeFlyModeRequest(false, true);
            isChanging = true;
          }
          else if (!IsFlying)
          {
            if (!(BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EnumFunctionType.Sink)))
            {
              LeaveTeamFollow();
              return false;
            }
            ChangeFlyModeRequest(true, true);
            isChanging = true;
            isChangeMoveState = false;
          }
        }
      }
      else if (!IsFlying && IsCanFlyStateChange)
      {
        //不允许飞行直接结束跟随
        if (!(BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EnumFunctionType.Sink)))
        {
          LeaveTeamFollow();
          return false;
        }

        ChangeFlyModeRequest(true, true);
        isChanging = true;
        
        isChangeMoveState = false;
      }
      return true;
    }

    //提交骑乘要求
    void UpdateMoveState()
    {
      // While on the ground, the mount state follows the target: mount if the target is mounted
      // and this player is not, dismount in the opposite case. isChangeMoveState blocks repeat
      // requests. It is cleared once there is no target or both mount states agree.
      if (!IsFlying)
      {
        if (null != m_TeamFollowTarget && !m_TeamFollowTarget.IsFlying&& !isChangeMoveState)
        {
          if (m_TeamFollowTarget.MountID >= 0 && MountID < 0)
          {
            AskRideMount(true);
            isChangeMoveState = true;
          }
          if (m_TeamFollowTarget.MountID < 0 && MountID >= 0)
          {
            AskRideMount(false);
            isChangeMoveState = true;
            return;
          }
        }
        else if (null == m_TeamFollowTarget
          ||( m_TeamFollowTarget.MountID >= 0 && MountID >= 0)
          ||( m_TeamFollowTarget.MountID < 0 && MountID < 0))
        {
          if (isChangeMoveState)
          {
            isChangeMoveState = false;
            return;
          }
        }
      }
      else
      {
        // While flying, speed-up is only ever turned on to match the target.
        // SetSpeedUp(!IsSpeedup) is reached only when IsSpeedup is false, so it passes true. The
        // flag is cleared once speed-up is active.
        if (null != m_TeamFollowTarget 
          && m_TeamFollowTarget.IsSpeedup 
          && !IsSpeedup  
          && !isChangeMoveState )
        {
          SetSpeedUp(!IsSpeedup);
          isChangeMoveState = true;
          return;      
        }
        if (IsSpeedup)
        {
          if (isChangeMoveState)
          {
            isChangeMoveState = false;
          }
        }
      }
    }
    #endregion

    // ------------------------组队自动匹配--------------------------------
    #region automatch team
    /// <summary>
    /// 用户自动匹配
    /// </summary>
    public void OnUserAutoMatch()
    {
      // This restarts the 360-second wait and re-arms the prompt. It is also the OK callback of
      // that prompt, so choosing OK starts a new wait.
      m_fUserAutoMatchStartTime = Time.time;
      m_bSendMessage = false;
    }

    /// <summary>
    /// 用户取消自动匹配
    /// </summary>
    public void OnUserCancleAutoMatch()
    {
      // Passing -1 as the target id cancels matching.
      TeamManager.RequestUserAutoMatch(-1);
    }

    /// <summary>
    /// 组队自动匹配更新
    /// </summary>
    public void UserAutoMatchUpdate()
    {
      // The check runs only while a match target id is 0 or above and no prompt is open.
      // m_bSendMessage keeps the prompt from reopening until OnUserAutoMatch resets it.
      if (TeamManager.UserAutoMatchTargetId < 0)
        return;

      if (m_bSendMessage)
        return;

      if ((Time.time - m_fUserAutoMatchStartTime) >= 360f)
      {
        m_bSendMessage = true;
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1053), null, OnUserAutoMatch, OnUserCancleAutoMatch);
      }
    }
    #endregion

    // ------------------------加入退出队伍处理--------------------------------
    #region Join or Quit Team
    public void OnJoinOrQuitTeam()
    {
      // Any team change refreshes the team id and stops following without a tip.
      OnTeamIdChange();
      LeaveTeamFollow(false);
    }
    #endregion


    public int TempManualClickCount
    {
      get { return m_fTempManualClickCount; }
      // Every set, including the decrement in UpdateTempManual, resets the release timer. Each
      // decrement therefore needs another 10 seconds, so a count of 3 reaches 0 after about 30
      // seconds.
      set 
      { 
        m_fTempManualClickCount = value;
        m_fTempManualClickReleaseTime = 0.0f;
      }
    }

    // 临时手动
    #region temp manual model
    public bool IsTempManualModel
    {
      // -1 is the off value. ClearTempManualTime sets it, and EnterTempManualModel replaces it
      // with 0.
      get { return m_fTempManualTime != -1.0f; }
    }

    void UpdateTempManual()
    {
      // This only runs during auto combat or auto search. In temporary manual mode, moving keeps
      // resetting the timer, so the mode ends after about 2 seconds without moving. Outside that
      // mode, the click count decays.
      if (GameManager.gameManager.IsAutoCombat || 
        GameManager.gameManager.AutoSearch.IsAutoSearching)
      {
        if (IsTempManualModel)
        {
          if (IsMoving)
          {
            m_fTempManualTime = 0.0f;
          }

          m_fTempManualTime += Time.deltaTime;
          if (m_fTempManualTime >= 2.0f)
          {
            LeaveTempManualModel(false);
          }
        }
        else
        {
          if (TempManualClickCount > 0)
          {
            m_fTempManualClickReleaseTime += Time.deltaTime;
            if (m_fTempManualClickReleaseTime >= 10.0f)
            {
              TempManualClickCount -= 1;
            }
          }
        }
      }
    }
    // 进入临时手动模式
    public void EnterTempManualModel()
    {
      // The event and tip fire only when entering from off. Repeated calls just reset the timer
      // and clicks. Auto combat also clears the current skill and stops item pickup.
      if (GameManager.gameManager.IsAutoCombat)
      {
        if (!IsTempManualModel)
        {
          CEventManager.Instance.FireEvent<bool>(EEventType.Event_TempManualStatus, true);
          MessageTipManager.ShowTips(3800);
        }

        CurUseSkillId = -1;
        m_fTempManualTime = 0.0f;
        TempManualClickCount = 0;

        //临时手动的时候也停止拾取
        Singleton<DropItemManager>.Instance.StopPick();
      }

      // If auto combat already set the timer to 0 above, IsTempManualModel is true here, so the
      // event and tip are not repeated.
      if (GameManager.gameManager.AutoSearch.IsAutoSearching)
      {
        if (!IsTempManualModel)
        {
          CEventManager.Instance.FireEvent<bool>(EEventType.Event_TempManualStatus, true);
          MessageTipManager.ShowTips(3800);
        }

        m_fTempManualTime = 0.0f;
        TempManualClickCount = 0;
      }
    }

    // 离开临时手动模式
    public void LeaveTempManualModel(bool bSearchPath = false)
    {
      // During auto combat, auto combat always restarts and the timer is cleared. The auto-search
      // branch's IsTempManualModel check then fails, so its tip is not shown a second time.
      if (GameManager.gameManager.IsAutoCombat)
      {
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_TempManualStatus, false);
        BreakWillEnterAutoCombat();
        OnBeginAutoCombat();
        ClearTempManualTime();
        MessageTipManager.ShowTips(3801);
        GfxLogicBrige.Instance.IsAutocombat = true;
      }

      if (GameManager.gameManager.AutoSearch.IsAutoSearching)
      {
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_TempManualStatus, false);
        if (IsTempManualModel)
        {
          ClearTempManualTime();
          MessageTipManager.ShowTips(3801);
          GfxLogicBrige.Instance.IsAutocombat = true;
        }

        // When the mission check fails and no path search was requested, auto search stops and
        // auto combat starts. Otherwise control returns to AutoSearch.
        if (!GameManager.gameManager.MissionManager.IsCanAutoMissionGJ())
        {
          if (!bSearchPath)
          {
            GameManager.gameManager.AutoSearch.Stop();
            BreakWillEnterAutoCombat();
            OnBeginAutoCombat();
          }
        }
        else
        {
          GameManager.gameManager.AutoSearch.LeaveTempManual();
        }
      }
    }

    public void ClearTempManualTime()
    {
      m_fTempManualTime = -1.0f;
      // The setter also resets the click release timer.
      TempManualClickCount = 0;
    }
    #endregion

    #region world boss window
    public int LastBossId
    {
      // This is the id recorded by UpdateWorldBossPK on entering a boss area. It is reset to -1 on
      // leaving that area.
      get { return m_nLastBossId; }
    }
    #endregion
    /// <summary>
    /// 判断公会聚餐状态
    /// </summary>
    /// <returns></returns>
    private bool IsGuildDinnerOpen()
    {
      bool ret = false;
      // The dinner activity is resolved through two table lookups. A missing row is logged and
      // treated as closed.
      FB_GuildActiveBase guildActiveBase = FB_GuildActiveBaseProvider.Instance.GetDataById((int)EActiveType.EActiveType_Dinner);
      if (guildActiveBase == null)
      {
        LogModule.ErrorLog("Can not Get The GuildActiveBase Tabel");
        return ret;
      }

      FB_ActivityBase activityBase = FB_ActivityBaseProvider.Instance.GetDataById(guildActiveBase.ActivityID);
      if (activityBase == null)
      {
        LogModule.ErrorLog("Can not Get The ActivityBase Tabel");
        return ret;
      }

      for (int i = 0; i < activityBase.OpenTimeListLength; i++)
      {
        // Open and end slots are read pairwise by index, and -1 in either one ends the list. The
        // activity is open when both helper checks pass for the same index.
        if (activityBase.GetOpenTimeList(i) == -1 ||
          activityBase.GetEndTimeList(i) == -1)
        {
          break;
        }
        if (m_ServerTimeHelper.IsTrigger_BeginTime(activityBase.OpenTimeType, activityBase.GetOpenTimeList(i))
          && m_ServerTimeHelper.IsTrigger_EndTime(activityBase.OpenTimeType, activityBase.GetEndTimeList(i)))
        {
          ret = true;
          break;
        }
      }

      return ret;
    }
    /// <summary>
    /// 显示/隐藏 公会聚餐阶段状态面板
    /// </summary>
    private void UpdatGuildDinnerInfoPanel()
    {
      // When the dinner is closed, the panel is hidden once if the player was in the guild scene.
      // That path runs before the one-second throttle, so it is never delayed.
      if (!IsGuildDinnerOpen())
      {
        if (m_isLastTimeInGuildScene)
        {
          m_isLastTimeInGuildScene = false;
          CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateGuildDinnerStagePanel, false);
        }
        return;
      }
      if (m_fCheckGuildDestacneTime > Time.time)
        return;

      // The remaining checks run at most once per second of Time.time.
      m_fCheckGuildDestacneTime = Time.time + 1.0f;

      if (m_playDataTool.CurSceneClassId != (int)EntityScene.GuildScene)
      {
        if (m_isLastTimeInGuildScene)
        {
          m_isLastTimeInGuildScene = false;
          CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateGuildDinnerStagePanel, false);
        }
        return;
      }
      else
      {
        m_isLastTimeInGuildScene = true;
      }

      Vector3 dinnerAddress = Vector3.zero;
      Vector3 curPlayerPosition = Vector3.zero;

      // Only horizontal distance counts, radius 25, so the squared limit is 625. A player at x 70,
      // z 150 gives 7² + 10² = 149 and is inside. Outside, the hide event fires on every check.
      dinnerAddress.Set(63, 0, 140);
      curPlayerPosition = ObjTransform.position;
      curPlayerPosition.y = 0F;
      if ((curPlayerPosition - dinnerAddress).sqrMagnitude >= Mathf.Pow((float)25, 2f))
      {
        m_isInGuildDinnerArea = false;
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateGuildDinnerStagePanel, false);
        return;
      }
      else if (m_isFirstTimeLogin)
      {
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateGuildDinnerStagePanel, true);
        m_isFirstTimeLogin = false;
      }
      else
      {
        if (!m_isInGuildDinnerArea)
        {
          CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateGuildDinnerStagePanel, true);

          m_isInGuildDinnerArea = true;
        }
      }
    }
    /// <summary>
    /// 世界BOSS复仇模式下发起PK
    /// </summary>
    private void UpdateWorldBossPK()
    {
      // This is throttled to once per second and only runs when the scene instance id is 0.
      // curPkModel is read once, so every comparison uses the mode from the start of the call.
      if (m_fCheckPKDestacneTime > Time.time)
        return;

      int curPkModel = GameManager.gameManager.PlayerDataPool.m_EnterSceneCache.m_PkModelId;
      m_fCheckPKDestacneTime = Time.time + 1.0f;
      FB_SceneClass sceneClass = null;
      int instId = m_playDataTool.m_nCurSceneInstId;
      int classId = m_playDataTool.CurSceneClassId;
      int nTmpSceneId = GameManager.gameManager.m_RunningScene;
      if (instId != 0)
      {
        return;
      }

      // 复仇模式
      Vector3 bossPosition = Vector3.zero;
      Vector3 curPlayerPosition = Vector3.zero;
      List<FB_WorldBoss> sceneBossList = GameManager.gameManager.PlayerDataPool.WorldBossData.m_CurSceneWorldBosTabs;
      int sceneType = 0;

      // The transform is filled from the GameObject because the position reads below depend on it.
      if( ObjTransform == null && gameObject != null)
      {
        m_ObjTransform = gameObject.transform;
      }

      for (int i = 0; i < sceneBossList.Count; i++)
      {
        // The category is Class / 100 with integer division, so a class of 305 gives 3.
        sceneType = sceneBossList[i].Class / 100;
        // Kick out the small boss and the hero boss
        switch (sceneType)
        {
          case (int)BossWindowTable.SmallBoss:
            continue;
          case (int)BossWindowTable.HeroBoss:
            continue;
          case (int)BossWindowTable.GuildBoss:
            continue;
            // 坠落神殿只显示对应层数的BOSS血条框
          case (int)BossWindowTable.ShenYuBoss:
            // Bosses of this category count only when their refresh level matches the player's
            // current level.
            if (sceneBossList[i].RefreshLevel != m_playDataTool.OtherWorldData.ShenYuLevel)
            {
              continue;
            }
            break;
          default:
            break;
        }
        //----------------------------PK判断开始----------------------------

        // 检测条件
        if (sceneBossList[i].PKDistance >= 0   //跳出界面

            // 在组队BOSS的场景中去掉
            && sceneBossList[i].Type != (int)EnterMissionType.ETeamBoss
            && instId <= 0

            // 对应的场景
            && classId == sceneBossList[i].SceneID)
        {
          bossPosition.Set(sceneBossList[i].PosX, 0, sceneBossList[i].PosZ);
          curPlayerPosition = ObjTransform.position;
          curPlayerPosition.y = 0F;

          // 距离检测
          if ((curPlayerPosition - bossPosition).sqrMagnitude >= Mathf.Pow(sceneBossList[i].PKDistance, 2f))
          {
            // 离开距离检查
            if (m_nLastBossId == sceneBossList[i].Id)
            {
              IsInShareBossArea = false;

              m_nLastBossId = -1;

              if (sceneType != (int)BossWindowTable.VIPBoss)//如果是VIPBoss不用管PKMode
              {
                // 如果以前在PK区域,需要跳到初始的PKMode
                if (sceneClass == null)
                {
                  // The scene row is looked up lazily, at most once per call.
                  sceneClass = FB_SceneClassProvider.Instance.GetDataById(nTmpSceneId);
                }

                if (sceneClass != null)
                {
                  if (curPkModel > sceneClass.PkModeAutoChange)
                  {
                    ChangePKModel(sceneClass.PkModeAutoChange,true);
                  }
                }
              }

              if (sceneType != (int)BossWindowTable.IllusionBoss)
              {
                CEventManager.Instance.FireEvent<bool, int>(EEventType.Event_OpenWorldBossDamagePanel, false, -1);
              }
            }
          }
          // 距离进入检测
          else
          {
            // Entering a new boss area records its id. Share-award bosses switch to Peace. Other
            // non-VIP bosses raise the mode to Revenge only when the current mode is lower.
            if (m_nLastBossId != sceneBossList[i].Id)
            {
              m_nLastBossId = sceneBossList[i].Id;

              if (sceneBossList[i].AwardType == (int)WorldBossDamageAwardType_COPY.SHARE)
              {
                IsInShareBossArea = true;

                ChangePKModel((int)PkModel.Peace, true);
              }

              if (sceneType != (int)BossWindowTable.VIPBoss
                && sceneBossList[i].AwardType != (int)WorldBossDamageAwardType_COPY.SHARE
                && curPkModel < (int)PkModel.Revenge)
              {
                ChangePKModel((int)PkModel.Revenge, true);
              }

              // The damage panel opens except for lost-ship, illusion and cross-server bosses, and
              // for normal bosses other than id 13000.
              if (sceneType != (int)BossWindowTable.LostShipBoss && sceneType != (int)BossWindowTable.IllusionBoss
                 && !((sceneType == (int)BossWindowTable.NormalBoss) && (sceneBossList[i].Id != 13000)) && sceneType != (int)BossWindowTable.CrossServerBoss)
              {
                CEventManager.Instance.FireEvent<bool, int>(EEventType.Event_OpenWorldBossDamagePanel, true, m_nLastBossId);
              }
            }

            // lastid != -1,说明离开距离检查块失败过 
            if (m_nLastBossId != -1 && sceneType != (int)BossWindowTable.LostShipBoss 
              && sceneType != (int)BossWindowTable.IllusionBoss && !SwitchMissionTeamUILogic.IsShowDamagePanel 
              && !((sceneType == (int)BossWindowTable.NormalBoss) && (sceneBossList[i].Id != 13000)) && sceneType != (int)BossWindowTable.CrossServerBoss)
            {
              CEventManager.Instance.FireEvent<bool, int>(EEventType.Event_OpenWorldBossDamagePanel, true, m_nLastBossId);
            }
          }
        }
      }

    }

    public void UpdateWorldBoss()
    {
      
      WorldBossData worldBossData = m_playDataTool.WorldBossData;
      WorldBossAtentionData = m_playDataTool.WorldBossData.WorldAttentionList;

      // A boss already notified is removed from the notified list once its respawn time passes, so
      // its next respawn can notify again.
      for (int i = 0; i < WorldBossAtentionData.Count; i++)
      {
        int nBossId = WorldBossAtentionData[i].BossId;

        if (worldBossData.WorldAttentionedList.Contains(nBossId))
        {
          if (WorldBossAtentionData[i].RespawnTime <= ServerTimeHelper.CurServerTime)
          {
            worldBossData.WorldAttentionedList.Remove(nBossId);
          }
        }
        else if (WorldBossAtentionData[i].RespawnTime > ServerTimeHelper.CurServerTime
          && WorldBossAtentionData[i].RespawnTime - ServerTimeHelper.CurServerTime <= 300 * 1000)
        {
          bool bEmpty = (worldBossData.ShowAttentionList.Count <= 0);

          worldBossData.ShowAttentionList.Enqueue(nBossId);

          worldBossData.AddAttentionList(nBossId);

          // The UI event fires only when the queue was empty before this boss was added, so queued
          // bosses do not trigger extra opens.
          if (bEmpty)
          {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowBossAttentionUI);
          }
        }
      }
    }

    /// <summary>
    /// 改变PK模式请求
    /// </summary>
    private void ChangePKModel(int nModel, bool bNoTips)
    {
      CG_ChangePkModel msg = new CG_ChangePkModel();
      msg.PkModelId = nModel;
      // IsNoTips is set only when bNoTips is true. Otherwise the message keeps its default value.
      if (bNoTips) msg.IsNoTips = true;
      NetworkSystem.Instance.SendMessage(msg);
    }
  }
}

/*
 * Places a dropped-loot object on the terrain, scatters one child object per item id around it and
 * lets the main player pick the loot up, by auto-pickup requests or by server-driven removal. Init
 * must run first: it records the player's GUID and the owner list that IsCanPick reads, sizes
 * SubDropItems and queues the asynchronous loads. OnCreateDropItem then fills those slots. Update
 * sends a pickup request, guarded by m_bIsSendMsg and m_nLeftCount. UpdateDropItemDel moves or
 * hides removed children and lowers m_nLeftCount. Delete unregisters the drop once CanDelete is
 * set and no child is still entering the bag.
 */
using Common;
using Games.GlobeDefine;
using Games.Scene;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace Games.LogicObj
{
    public class Obj_DropItem : Obj
    {
        /// <summary>
        /// Players allowed to pick this drop up; IsCanPick also treats an empty list as open to
        /// everyone.
        /// </summary>
        public List<long> OwnerGuid { get;  set; }
        /// <summary>
        /// Main player's GUID captured in Init; stays -1 if Init returned early.
        /// </summary>
        private long m_fMainPlayerGuid = -1;
        /// <summary>
        /// Local time at which the drop expires, set in Init as the server's remaining time plus
        /// the current local time.
        /// </summary>
        public long LifeEndTime { get; set; }

        /// <summary>
        /// One slot per item id, filled asynchronously by OnCreateDropItem; a slot stays null if
        /// its id is -1, placement failed, the load failed or the child has no billboard.
        /// </summary>
        public Obj_SubDropItem[] SubDropItems { get;  set; }

        /// <summary>
        /// Gate checked by Delete; nothing is removed while it is false.
        /// </summary>
        public bool CanDelete { get; set; }

        public Obj_DropItem()
        {
            m_ObjType = GameDefine_Globe.OBJ_TYPE.OBJ_DROP_ITEM;
        }

        void OnDisable()
        {
            DropItemManager.Instance.RemoveDropItem(m_ServerID);
        }
        EffectLogic  m_EffectLogic;
        const float Range = 1.5f;
        float m_fRotation;
        float m_fAutoPickUpCheckDelay = 0;

        /// <summary>
        /// Items not yet picked up or removed; starts at the item count in Init and drops by one
        /// per child handled in UpdateDropItemDel.
        /// </summary>
        int m_nLeftCount = 0;
        /// <summary>
        /// Set when a pickup request goes out; Update sends no new request until it clears this
        /// flag.
        /// </summary>
        bool m_bIsSendMsg = false;
        protected override void Update()
        {
            // The interval depends on the AutoPickUp attribute: for example 60 checks every 3 s,
            // 10 every 5 s, and 0 or less disables auto-pickup.
            if (IsCanPick == false) return;
            if (GameManager.gameManager.PlayerDataPool.AttrData.AutoPickUp <= 0)
            {
                return;
            }
            m_fAutoPickUpCheckDelay += Time.deltaTime;
            if (m_fAutoPickUpCheckDelay > (GameManager.gameManager.PlayerDataPool.AttrData.AutoPickUp >= 50 ? 3f : 5f))
            {
                m_fAutoPickUpCheckDelay = 0;
                Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
                if (player == null)
                {
                    return;
                }
               
                var id = GetSubDropItemId();
                // The bag check uses the id of the first loaded child, so a full bag for that item
                // blocks the request.
                if (!m_bIsSendMsg)
                {
                    if (!player.BackPackIsFull(id, true))
                    {
                        SendPickUpMsg();
                    }
                }
                else
                {
                    // Re-arms the request when the bag has room again and items remain, so the
                    // next tick can resend.
                    if (!player.BackPackIsFull(id, false)&&m_nLeftCount>0)
                        m_bIsSendMsg = false;
                }
                
            }
        }
        public   override void LateUpdate()
        {
            base.LateUpdate();
        }

        /// <summary>
        /// Returns the item id of the first non-null slot, or -1 when there is none; for slots
        /// [null, id 5, id 7] it returns 5.
        /// </summary>
        public int GetSubDropItemId()
        {
            var id = -1;
            if (SubDropItems == null) return id;
            for(int i=0;i< SubDropItems.Length;i++)
            {
                var item = SubDropItems[i];
                if (item == null) continue;
                id = item.ItemId;
                break;
            }
            return id;
        }
        private void SendPickUpMsg()
        {
            CG_ASK_PICKUP_ITEM vMsg = new CG_ASK_PICKUP_ITEM();
            // Asks for every item of this drop in one message.
            vMsg.pickupAll = true;
            vMsg.objId = ServerID;
            m_bIsSendMsg = true;
            NetworkSystem.Instance.SendMessage(vMsg);
        }

        /// <summary>
        /// Returns false before reading initData when there is no main player. In that case the
        /// drop is parented but never positioned or registered with DropItemManager.
        /// </summary>
        public virtual bool Init(Obj_DropItemData initData,bool isNeedAnim)
        {
            if (null == ObjTransform)
            {
                m_ObjTransform = gameObject.transform;
            }

            if (GameManager.gameManager.ActiveScene != null
                && null != GameManager.gameManager.ActiveScene.DropItemBoardRoot)
            {
                ObjTransform.parent = GameManager.gameManager.ActiveScene.DropItemBoardRoot.transform;
            }
            else
            {
                LogModule.ErrorLog("GameManager.gameManager.ActiveScene.DropItemBoardRoot is null");
            }
            //设置掉落位置。
            var player = ObjManager.Instance.MainPlayer;
            if (player==null)
            {
                return false;
            }
            this.m_fMainPlayerGuid = player.GUID;

            ServerID = initData.m_nServerID;
            OwnerGuid = initData.m_OwnerGuidList;

            LifeEndTime = initData.m_nLeftTime + ServerTimeHelper.CurLocalTime;

            Vector3 pos = new Vector3(initData.m_fX, 0, initData.m_fZ);
            pos = ActiveScene.GetTerrainPosition(pos);
            // Lifts the drop slightly above the sampled terrain height.
            pos.y += 0.2f;
            ObjTransform.position = pos;
            ObjTransform.Rotate(Vector3.up * m_fRotation);

            if (initData.m_nItemIds != null)
            {
                // The array covers every id, including -1 ids that never get a child, so indexes
                // match the server's item indexes.
                SubDropItems = new Obj_SubDropItem[initData.m_nItemIds.Length];
                m_nLeftCount = initData.m_nItemIds.Length;
            }
              
            
          
            InitSubDropItems(initData,isNeedAnim);

            // Registered right after the loads are queued, while SubDropItems may still be empty.
            DropItemManager.Instance.AddDropItemCanPickup(this);

            return true;
        }

       /// <summary>
       /// True when the main player is an owner or the owner list is empty.
       /// </summary>
       public bool IsCanPick
        {
            get
            {
                return OwnerGuid.Contains(m_fMainPlayerGuid) || OwnerGuid.Count<=0;
            }
        }

        private void ListRandom(int[] myList)
        {
            System.Random j = new System.Random();
            int b = 0, temp = 0;
            for (int a = 0; a < myList.Length; a++)
            {
                b = j.Next(0, myList.Length - 1);

                if (b != a)
                {
                    temp = myList[a];
                    myList[a] = myList[b];
                    myList[b] = temp;
                }
            }
        }

        /// <summary>
        /// 初始化子物件
        /// </summary>
        void InitSubDropItems(Obj_DropItemData vData,bool isNeedAnim=true)
        {
            if (null == vData.m_nItemIds)
            {
                return;
            }

            int dropNum = 0;//初始为0；

            // Drops of more than five items play effect 42 on the source monster, if it is in the
            // scene and allows drop effects.
            if (vData.m_nItemIds.Length > 5)
            {
                Obj_Character monster = ObjManager.GetInstance().FindObjCharacterInScene(vData.m_MonObjId);
                if (monster != null)
                {
                    if (monster.CanPlayDropEffect())
                    {
                        monster.PlayEffect(42);
                    }
                }
            }
            int i = 0;
            while (i < vData.m_nItemIds.Length)
            {
                float x = float.MaxValue;
                float y = float.MaxValue;
                //计算掉落位置
                if (dropNum < 10)
                {
                    x = UnityEngine.Random.Range(0f, 1.59f);
                    y = x;
                }
                else if (dropNum < 20)
                {
                    x = UnityEngine.Random.Range(1.59f, 2.11f);
                    y = x;
                }
                else if (dropNum < 30)
                {
                    x = UnityEngine.Random.Range(2.11f, 2.59f);
                    y = x;
                }
                else if (dropNum < 40)
                {
                    x = UnityEngine.Random.Range(2.59f, 2.99f);
                    y = x;
                }
                else
                {
                    x = UnityEngine.Random.Range(2.99f, 3.66f);
                    y = x;
                }

                if (x != float.MaxValue && y != float.MaxValue)
                {
                    // Picks an angle in degrees inside sector dropNum%10, so ten consecutive
                    // attempts cover the full circle in 36° steps.
                    var dd = UnityEngine.Random.Range(dropNum % 10 * 36, (dropNum % 10 + 1) * 36);
                    var dt = 0.017453292519943295 * (dd);

                    // Because x equals y and is positive, RotatePoint starts from 45° at distance
                    // x·√2. For x=1 and dd=20 the radians are about 0.785−0.349=0.436, giving
                    // about (1.28, 0.60); multiplied by Range that is an offset of about (1.92,
                    // 0.90).
                    Vector2 vv = RotatePoint(x, y, dt);
                    x = vv.x; y = vv.y;

                    float tempX = x * Range;
                    float tempZ = y * Range;

                    // Starts the downward ray 200 units up so that it clears terrain above the
                    // drop.
                    Vector3 _Pos = new Vector3(tempX + this.ObjTransform.position.x, 200, tempZ + this.ObjTransform.position.z);

                    RaycastHit hitInfo;
                    // Casts down up to 500 units, hitting only layers in mask 512.
                    if (Physics.Raycast(new Ray(_Pos, -Vector3.up), out hitInfo, 500, 512))
                    {
                        _Pos.y = hitInfo.point.y;
                        NavMeshHit sampledNeshMeshHit;
                        if (NavMesh.SamplePosition(_Pos, out sampledNeshMeshHit, 200f, NavMesh.AllAreas) == true)
                        {
                            //判断是否穿墙
                            if (MyUtility.GetDistance2D(sampledNeshMeshHit.position, _Pos) < 0.1f)
                            {
                                // An id of -1 still uses up a valid position but loads no child.
                                if (vData.m_nItemIds[i] != -1)
                                {
                                    // Passes a local offset: XZ relative to the drop, Y as navmesh
                                    // height minus the drop's height.
                                    InitSubDropItem(vData, i, new Vector3(tempX, sampledNeshMeshHit.position.y - ObjTransform.position.y, tempZ),isNeedAnim);
                                }

                                i++;
                            }
                        }
                    }
                }

                dropNum++;
                if (dropNum > 200)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the angle of (x, y): exact values on the axes, a fixed π/4 in the first
        /// quadrant, and a random offset of up to π/2 from π or 2π in the other quadrants.
        /// </summary>
        double radPOX(double x, double y)
        {
            if (x == 0 && y == 0) return 0;
            if (y == 0 && x > 0) return 0;
            if (y == 0 && x < 0) return Math.PI;
            if (x == 0 && y > 0) return Math.PI * 0.5;
            if (x == 0 && y < 0) return Math.PI * 1.5;

            var cnt =UnityEngine.Random.Range(0f, Mathf.PI * 0.5f);
            if (x > 0 && y > 0) return Math.PI*0.25;
            if (x < 0 && y > 0) return Math.PI - cnt;
            if (x < 0 && y < 0) return Math.PI + cnt;
            if (x > 0 && y < 0) return Math.PI*2- cnt;
            return 0;
        }
        /// <summary>
        /// 旋转
        /// </summary>
        /// <param name="rad">转的弧度</param>
        /// <param name="isClockwise">是否是顺时针</param>
        Vector2 RotatePoint(float xP, float yP, double rad, bool isClockwise = true)
        {
            float dis = (float)Math.Sqrt((0.0f - xP) * (0.0f - xP) + (0.0f - yP) * (0.0f - yP));
            float radP = (float)radPOX(xP, yP) - (isClockwise ? 1 : -1) * (float)rad;
            var ssssx = dis * (float)Math.Cos(radP);
            var ssssa = dis * (float)Math.Sin(radP);
            return new Vector2(ssssx, ssssa);
        }
        
        /// <summary>
        /// Packs the arguments in a fixed order that OnCreateDropItem unpacks by index, then loads
        /// resource 34 asynchronously.
        /// </summary>
        void InitSubDropItem(Obj_DropItemData vData, int nIndex, Vector3 vPosition,bool isNeedAnim)
        {
            List<object> paramList = new List<object>();
            paramList.Add(nIndex);
            paramList.Add(vData);
            paramList.Add(vPosition);
            paramList.Add(this);
            paramList.Add(isNeedAnim);
            UIManager.LoadItem(34, OnCreateDropItem, paramList);
        }

        /// <summary>
        /// Load callback: checks the packed arguments, names the child after its index, parents it
        /// to the drop, attaches and initializes Obj_SubDropItem, and stores it in its slot.
        /// </summary>
        public void OnCreateDropItem(UnityEngine.GameObject resObj, object param)
        {
            if (null == resObj)
            {
                LogModule.ErrorLog("create sub drop item error");
                return;
            }
            List<object> paramList = param as List<object>;
            if (null == paramList)
            {
                return;
            }
            int nIndex = Convert.ToInt32(paramList[0]);
            Obj_DropItemData data = paramList[1] as Obj_DropItemData;
            Vector3 vPosition = (Vector3)paramList[2];
            Obj_DropItem dropItem = paramList[3] as Obj_DropItem;
            bool isNeedAnim = Convert.ToBoolean(paramList[4]);
            if (null == dropItem)
            {
                return;
            }
            if (null == data)
            {
                return;
            }
            // A load that returns with an index outside the item ids is dropped, leaving its
            // instance unparented and without a component.
            if (nIndex < 0 || nIndex >= data.m_nItemIds.Length)
            {
                return;
            }
            resObj.name = nIndex.ToString();

            Transform mTrans = resObj.transform;
            if (dropItem.ObjTransform != null)
            {
                mTrans.parent = dropItem.ObjTransform;
            }
            else
            {
                mTrans.parent = ObjTransform;
            }      

            Obj_SubDropItem tempSubDropItem = this.CheckAndAddComp<Obj_SubDropItem>(this, resObj, true);
            if (tempSubDropItem !=null)
            {
                tempSubDropItem.Init(data.m_nItemIds[nIndex], ServerID, nIndex, vPosition, this, data.m_nItemIds.Length, isNeedAnim);
                GameManager.gameManager.AddComponentBase<Obj_SubDropItem>(tempSubDropItem);
            }

            // A child without a billboard is initialized but never stored, so the slot-based
            // methods here skip it.
            if (tempSubDropItem != null && tempSubDropItem.m_BillBoard != null && nIndex >= 0 && nIndex < SubDropItems.Length)
            {
                SubDropItems[nIndex] = tempSubDropItem;
            }
        }

        /// <summary>
        /// Replaces the owner list in place, then registers the drop with DropItemManager again.
        /// </summary>
        public void UpdateOwner(List<long> lGuid)
        {
            OwnerGuid.Clear();
            OwnerGuid.AddRange(lGuid);
            DropItemManager.Instance.AddDropItemCanPickup(this);
        }

        /// <summary>
        /// Handles server-removed indexes. If the main player picked them up, each child enters the
        /// bag; the move flag is set when more than one index is given, and the position counter
        /// counts only entered children. Otherwise the children are hidden. For indexes [2,5,9]
        /// with slot 5 null, slots 2 and 9 get EnterBag(true,0) and (true,1), and m_nLeftCount
        /// drops by 2.
        /// </summary>
        public void UpdateDropItemDel(List<int> vDelIndexs, long lPickUpGuid)
        {
            int _pickUpIndex = 0;//设置物品位置
            bool _isMover = vDelIndexs.Count > 1;
            for (int i = 0; i < vDelIndexs.Count; ++i)
            {
                int nSubIndex = vDelIndexs[i];
                if (nSubIndex < 0 || nSubIndex >= SubDropItems.Length) continue;
                Obj_SubDropItem subDropItem = SubDropItems[nSubIndex];
                if (null == subDropItem) continue;

                var mainPlayerGuid = ObjManager.Instance.MainPlayer.GUID;
                
                if (lPickUpGuid== mainPlayerGuid)//是自己的掉落物
                {
                    subDropItem.EnterBag(_isMover, _pickUpIndex);
                    _pickUpIndex++;
                }
                else
                {
                    if (subDropItem.gameObject.activeSelf == true)
                    {
                        subDropItem.gameObject.SetActive(false);
                    }
                }                
                m_nLeftCount--;

            }
        }
      
        /// <summary>
        /// Deletes only when no child is still entering the bag with a real id and no child holds
        /// item 103000603. The manager entry is removed only if ObjManager removed the object.
        /// </summary>
        public void Delete()
        {
          if(CanDelete)
           {
                bool isCanDeleteSubItem = true;

                for (int i = 0; i < SubDropItems.Length; i++)
                {
                    Obj_SubDropItem subDropItem = SubDropItems[i];
                    if (subDropItem == null)
                    {
                        continue;
                    }
                    if ((subDropItem.IsEnterBag == true && subDropItem.ItemId != -1)|| subDropItem.ItemId == 103000603)
                    {
                        isCanDeleteSubItem = false;
                    }
                }
                if (isCanDeleteSubItem)
                {
                    if (ObjManager.GetInstance().RemoveObj(ServerID))
                    {
                        DropItemManager.Instance.RemoveDropItem(m_ServerID);
                    }
                }
           }
          
        }
    }
}

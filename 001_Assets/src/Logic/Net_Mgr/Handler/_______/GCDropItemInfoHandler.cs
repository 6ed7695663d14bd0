/*
 * Spawns a ground drop object from a server drop message and plays a sound for its owner. A drop
 * already shown under the scene's drop board root is ignored; any other object with the same id is
 * removed first, so the new drop replaces it. The height comes from the terrain at the drop's x
 * and z. When the main player's GUID is in the owner list, the highest quality among the dropped
 * items picks the sound.
 */
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.Scene;
using Games.LogicObj;
using Games.Item;

public class GCDropItemInfoHandler
{
    public static void Execute(object msg)
    {
        GC_DROPITEM_INFO dropItem = msg as GC_DROPITEM_INFO;
        if (dropItem == null)
        {
            return;
        }
        if (GameManager.gameManager.ActiveScene != null)
        {
            // Board children are named by the server object id as text, so a repeated message for
            // the same id leaves the existing drop untouched.
            if (null != GameManager.gameManager.ActiveScene.DropItemBoardRoot.transform.Find(dropItem.objId.ToString()))
            {
                return;
            }
        }
        if (ObjManager.GetInstance().IsObjExist(dropItem.objId))
        {
            ObjManager.GetInstance().RemoveObj(dropItem.objId);
        }
        Obj_DropItemData objDropItemData = new Obj_DropItemData();
        objDropItemData.m_fX = dropItem.pos_x;
        objDropItemData.m_fZ = dropItem.pos_z;
        objDropItemData.m_MonObjId = dropItem.MonObjId;
        objDropItemData.m_fY = ActiveScene.GetTerrainPosition(new Vector3(objDropItemData.m_fX, 0f, objDropItemData.m_fZ)).y;
        objDropItemData.m_nItemIds = dropItem.dropItemIds.ToArray();
        objDropItemData.m_nServerID = dropItem.objId;
        objDropItemData.m_OwnerGuidList.AddRange(dropItem.ownerGuid);
        objDropItemData.m_nLeftTime = dropItem.LeftTime;
        // Animation defaults to on when the message leaves IsNeedPlayAnim unset.
        ObjManager.GetInstance().NewDropObj(GameDefine_Globe.OBJ_TYPE.OBJ_DROP_ITEM, objDropItemData, dropItem.IsNeedPlayAnimSpecified ? dropItem.IsNeedPlayAnim : true);
        bool isOwner = false;
        Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
        for (int i = 0; i < dropItem.ownerGuid.Count; i++)
        {
            if (dropItem.ownerGuid[i] == mainPlayer.GUID)
            {
                isOwner = true;
                break;
            }
        }
        // level holds the highest item quality found; it stays 0 when the player is not an owner
        // or no item matches a table row.
        int level = 0;
        if (isOwner)
        {
            for (int j = 0; j < objDropItemData.m_nItemIds.Length; j++)
            {
                int itemQuality = 0;
                int id = objDropItemData.m_nItemIds[j];
                EItemClass itemClass = ItemTool.GetItemClass(id);
                if (itemClass == EItemClass.EquipShenShou)
                {
                    FB_ShenShouEquipBase shenShouData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(id);
                    if (shenShouData != null && shenShouData.Component > 0)
                    {
                        itemQuality = shenShouData.Quality;
                    }
                }
                // This starts a new if chain after the ShenShou check, but itemClass holds one
                // value, so at most one table sets itemQuality. Equipment tables count only rows
                // whose Component is above 0, while common items count any row that is found.
                if (itemClass == EItemClass.EquipShenWang)
                {
                    FB_ShenWangZhanJiaEquip shenWangData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(id);
                    if (shenWangData != null && shenWangData.Component > 0)
                    {
                        itemQuality = shenWangData.Quality;
                    }
                }
                else if (itemClass == EItemClass.EquipBenYuan)
                {
                    FB_BenYuanItemBase benyuanData = FB_BenYuanItemBaseProvider.Instance.GetDataById(id);
                    if (benyuanData != null && benyuanData.Component > 0)
                    {
                        itemQuality = benyuanData.Quality;
                    }
                }
                else if (itemClass == EItemClass.CommonItem)
                {
                    FB_CommonItem commonData = FB_CommonItemProvider.Instance.GetDataById(id);
                    if (commonData != null)
                    {
                        itemQuality = commonData.Quality;
                    }
                }
                if (itemQuality > level)
                {
                    level = itemQuality;
                }
            }
            // Only qualities 4 and 5 play a sound, each with its own effect; for example, items of
            // quality 2, 5 and 3 give level 5 and the second sound, and anything below 4 plays
            // nothing.
            if (level == 4)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(52901, 1f);
                return;
            }
            if (level == 5)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(52902, 1f);
            }
        }
    }
}

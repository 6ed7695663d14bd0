/*
 * Keeps one suit's parts keyed by part ID, each an AvatarPartUnit. The config constructor builds
 * an unowned suit with the default dye for each part. The server constructor and UpdateAvatarUnit
 * build or refresh owned parts from server records. CleanUp passes down to every part, so
 * uncommitted dye edits are dropped.
 */
using UnityEngine;
using Shark;
using System.Collections.Generic;

public class AvatarUnit
{
    public int Id;//套装Id
    public long ExpireTime;//有效期
    public bool UnGet;//是否未获得
    public bool IsSelect;//是否被穿戴
    /// <summary>
    /// Maps part ID to part; DictAvatarParts hands out this same dictionary, so callers edit it in
    /// place.
    /// </summary>
    private Dictionary<int, AvatarPartUnit> m_dictAvatarParts = new Dictionary<int, AvatarPartUnit>();
    public Dictionary<int, AvatarPartUnit> DictAvatarParts
    {
        get { return m_dictAvatarParts; }
    }
    /// <summary>
    /// 生成玩家皮肤基础信息
    /// </summary>
    /// <param name="vSkinBase"></param>
    public AvatarUnit(FB_PlayerSkinBase vSkinBase)
    {
        UnGet       = true;
        Id          = vSkinBase.ID;
        ExpireTime  = 0;

        //生成皮肤部件
        for (int colorIdx = 0; colorIdx < vSkinBase.PartColorIDListLength; colorIdx++)
        {
            int vPartId = vSkinBase.GetPartColorIDList(colorIdx);
            // An ID of -1 marks an empty entry in the config list and is skipped; a repeated ID
            // keeps only its first part.
            if(vPartId == -1)
            {
                continue;
            }

            if(!m_dictAvatarParts.ContainsKey(vPartId))
            {
                m_dictAvatarParts.Add(vPartId, new AvatarPartUnit(Id,vPartId));
            }
        }
    }
    /// <summary>
    /// 生成玩家本身的套装数据
    /// </summary>
    /// <param name="vAvatarUnit"></param>
    public AvatarUnit(SMDAvatarUnit vAvatarUnit)
    {
        UnGet       = false;
        Id          = vAvatarUnit.Id;
        ExpireTime  = vAvatarUnit.ExpireTime;

        //生成皮肤部件
        for (int colorIdx = 0; colorIdx < vAvatarUnit.AvatarPartUnit.Count; colorIdx++)
        {
            SMDAvatarPartUnit vAvatarPartUnit = vAvatarUnit.AvatarPartUnit[colorIdx];
            // If two server records share a PartId, only the first is kept.
            if(!m_dictAvatarParts.ContainsKey(vAvatarPartUnit.PartId))
               m_dictAvatarParts.Add(vAvatarPartUnit.PartId, new AvatarPartUnit(vAvatarPartUnit));
        }
    }

    /// <summary>
    /// 根据服务器数据良好皮肤单元
    /// </summary>
    /// <param name="vAvatarUnit"></param>
    public void UpdateAvatarUnit(SMDAvatarUnit vAvatarUnit)
    {
        UnGet                   = false;
        Id                      = vAvatarUnit.Id;
        ExpireTime              = vAvatarUnit.ExpireTime;

        //生成皮肤部件
        for (int colorIdx = 0; colorIdx < vAvatarUnit.AvatarPartUnit.Count; colorIdx++)
        {
            SMDAvatarPartUnit vAvatarPartUnit = vAvatarUnit.AvatarPartUnit[colorIdx];
            // New part IDs are added and known ones are refreshed in place; parts absent from the
            // message are left as they were and never removed.
            if (!m_dictAvatarParts.ContainsKey(vAvatarPartUnit.PartId))
            {
                m_dictAvatarParts.Add(vAvatarPartUnit.PartId, new AvatarPartUnit(vAvatarPartUnit));
            }
            else
            {
                m_dictAvatarParts[vAvatarPartUnit.PartId].UpdateAvatarPartUnit(vAvatarPartUnit);
            }
        }
    }
    /// <summary>
    /// Returns null when the suit has no part with that ID.
    /// </summary>
    public AvatarPartUnit GetPartUnit(int nPartId)
    {
        AvatarPartUnit vPartUnit;
        if (m_dictAvatarParts.TryGetValue(nPartId, out vPartUnit))
        {
            return vPartUnit;
        }
        else
        {
            return null;
        }
    }
    //清理中间数据
    public void CleanUp()
    {
        // Resets every part to its server slot and color through AvatarPartUnit.CleanUp.
        var eptr = DictAvatarParts.Values.GetEnumerator();
        while (eptr.MoveNext())
        {
            eptr.Current.CleanUp();
        }
    }
}

/*
 * Holds one avatar part's chosen color slot and tint, filled from config defaults or from server
 * data. UpdateAvatarPartUnit remembers the server slot in m_LocalSelectIndex. Callers may then
 * change SelectIndex, Color and ColorOpt, IsChanged reports whether that differs, and CleanUp
 * restores the server slot and its color.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class AvatarPartUnit
{
    public int AvatarId;
    public int PartId;
    public int SelectIndex;
    public int ColorId = -1; //rgb映射表ID
    /// <summary>
    /// Server slot; it stays -1 for parts built from config.
    /// </summary>
    private int m_LocalSelectIndex = -1; //从本地的数据设来的
    private int m_nColor;
    public int Color
    {
        get
        {
            return m_nColor;
        }
        set
        {
            // Zero is ignored, so setting 0 keeps the old tint; SetDefaultColor writes the field
            // directly when it needs to clear it.
            if(value != 0)
            {
                m_nColor = value;
            }
        }
    }

    public List<SMDAvatarPartColor> ColorList = new List<SMDAvatarPartColor>();
    public EColorOptType ColorOpt; //是替换还是新增
    public bool bIsSelect; //当前部位是否被设置

    //玩家直接生成AvatarPartUnit
    public AvatarPartUnit(int nAvatarId, int nPartId)
    {
        AvatarId = nAvatarId;
        SelectIndex = -1;
        PartId = nPartId;

        SetDefaultColor();
    }

    /// <summary>
    /// 拿到默认染色信息
    /// </summary>
    void SetDefaultColor()
    {
        FB_PlayerSkinPart vPart = FB_PlayerSkinPartProvider.Instance.GetDataById(PartId);
        if (vPart != null)
        {
            ColorId = vPart.DefaultColor;
            // A default ID of -1 clears the tint to 0. A missing part row changes nothing, and a
            // missing color row updates ColorId but keeps the old tint.
            if (ColorId == -1)
            {
                m_nColor = 0;
                return;
            }

            FB_PlayerSkinColor vColor = FB_PlayerSkinColorProvider.Instance.GetDataById(ColorId);
            if (vColor != null)
            {
                Color = vColor.RGB;
            }
        }
    }
    //主角生成使用的AvatarPartUnit
    public AvatarPartUnit(SMDAvatarPartUnit vAvatarPartUnit)
    {
        UpdateAvatarPartUnit(vAvatarPartUnit);
    }

    /// <summary>
    /// 由服务器数据更新AvatarPartUnit
    /// </summary>
    /// <param name="vAvatarPartUnit"></param>
    public void UpdateAvatarPartUnit(SMDAvatarPartUnit vAvatarPartUnit)
    {
        AvatarId = vAvatarPartUnit.AvatarId;
        PartId = vAvatarPartUnit.PartId;
        SelectIndex = vAvatarPartUnit.SelectIndex;
        m_LocalSelectIndex = vAvatarPartUnit.SelectIndex;
        ColorList = vAvatarPartUnit.Colors;

        ColorOpt = EColorOptType.None;

        //部位染色
        if (SelectIndex != -1)
        {
            // Slot -1 falls back to the config defaults; any other slot indexes Colors, so it must
            // be below its count.
            ColorId = vAvatarPartUnit.Colors[SelectIndex].ColorId;
            Color = vAvatarPartUnit.Colors[SelectIndex].Color;
        }
        else
        {
            SetDefaultColor();
        }
    }

    //部件是否改变了方便清理数据
    public bool IsChanged()
    {
        // IndexChanged counts only when SelectIndex has moved off the server slot, e.g. 2 to 3 but
        // not 2 back to 2; unlisted values give false.
        if (ColorOpt == EColorOptType.None)
        {
            return false;
        }
        else if (ColorOpt == EColorOptType.ColorChanged)
        {
            return true;
        }
        else if (ColorOpt == EColorOptType.IndexChanged)
        {
            if (m_LocalSelectIndex != SelectIndex)
            {
                return true;
            }
        }
        return false;
    }
    //清理中间数据
    public void CleanUp()
    {
        ColorOpt = EColorOptType.None;
        //清除数据
        SelectIndex = m_LocalSelectIndex;
        //记录染色ID
        if(SelectIndex != -1)
        {
            ColorId = ColorList[SelectIndex].ColorId;
            Color   = ColorList[SelectIndex].Color;
        }
        else
        {
            SetDefaultColor();
        }
    }

    //获得染色数据第一个为空的索引，不满足返回-1
    public int GetEmptyColorIndex()
    {
        // Example: ColorIds [5, -1, -1] give 1; an empty list, or one with no -1, gives -1.
        for (int index = 0; index < ColorList.Count; index++)
        {
            if(ColorList[index].ColorId == -1)
            {
                return index;
            }
        }
        return -1;
    }
}

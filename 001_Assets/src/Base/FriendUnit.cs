/*
 * Holds one friend-list entry, built either from a server SMDFriendUnit record or from a LitJson
 * object, with each field copied into a settable property. Equality and hashing go by Guid alone,
 * so list and dictionary lookups treat two entries for the same player as one. Neither source sets
 * IsSelect or IsHaveNoReadMsg, so both start false.
 */
using Games.LogicObj;
using GUITextureUtilNamespace;
using LitJson;
using Shark;
using Sharks;
using System;
using System.Collections.Concurrent;
using UnityEngine;

public class FriendUnit
{
    public FriendUnit(Shark.SMDFriendUnit vSmdFriendUnit)
    {
        InitData(vSmdFriendUnit);
    }

    /// <summary>
    /// Refreshes every server-sourced property from the record. IsSelect and IsHaveNoReadMsg are
    /// left untouched, so calling this again on a live entry keeps those flags. RealmLvl comes from
    /// the member's ReamlLevel.
    /// </summary>
    public void InitData(Shark.SMDFriendUnit vSmdFriendUnit)
    {
        Group           = vSmdFriendUnit.Group;
        Type            = vSmdFriendUnit.Type;
        FriendPoint     = vSmdFriendUnit.FriendPoint;
       
        Guid            = vSmdFriendUnit.Member.Guid;
        Level           = vSmdFriendUnit.Member.Level;
        Menpai          = vSmdFriendUnit.Member.Menpai;
        Name            = vSmdFriendUnit.Member.Name;
        Portrait        = vSmdFriendUnit.Member.Portrait;
        GulidId         = vSmdFriendUnit.Member.GuildId;
        IsOnline        = vSmdFriendUnit.Member.isOnline;
        ObjId           = vSmdFriendUnit.Member.ObjId;
        IsVerif         = vSmdFriendUnit.IsVerif;
        GuildName       = vSmdFriendUnit.Member.Guildname;
        RealmLvl        = vSmdFriendUnit.Member.ReamlLevel;
        Sex             = vSmdFriendUnit.Member.Sex;
    }


    /// <summary>
    /// Each value is read through ToString and then System.Convert, so a field stored as a JSON
    /// number or as a numeric string parses the same way (12 and "12" both give 12). Keys are read
    /// as written, including MenPai, GulidId, IsOnLine and IsVerrf.
    /// </summary>
    public FriendUnit(LitJson.JsonData vData)
    {
        Group           = System.Convert.ToInt32(vData["Group"].ToString());
        Type            = System.Convert.ToInt32(vData["Type"].ToString());
        FriendPoint     = System.Convert.ToInt32(vData["FriendPoint"].ToString());

        Guid            = System.Convert.ToInt64(vData["Guid"].ToString());
        Level           = System.Convert.ToInt32(vData["Level"].ToString());
        Menpai          = System.Convert.ToInt32(vData["MenPai"].ToString());
        Name            = vData["Name"].ToString();
        Portrait        = System.Convert.ToInt32(vData["Portrait"].ToString());
        GulidId         = System.Convert.ToInt64(vData["GulidId"].ToString());
        IsOnline        = System.Convert.ToBoolean(vData["IsOnLine"].ToString());
        ObjId           = System.Convert.ToInt32(vData["ObjId"].ToString());
        IsVerif         = System.Convert.ToBoolean(vData["IsVerrf"].ToString());
        // RealmLvl is optional: when the serialized object lacks it, the level defaults to 1.
        if(vData.ToJson().Contains("RealmLvl"))
        {
            RealmLvl = System.Convert.ToInt32(vData["RealmLvl"].ToString());
        }
        else
        {
            RealmLvl = 1;
        }
        if(vData["GuildName"] != null)
        {
            GuildName = vData["GuildName"].ToString();
        }
        else
        {
            GuildName = string.Empty;
        }
        // Without a Sex key the property keeps its default of 0.
        if(vData.ToJson().Contains("Sex"))
        {
            Sex = System.Convert.ToInt32(vData["Sex"].ToString());
        }
    }

    public int Group
    {
        get;
        set;
    }

    public int Type
    {
        get;
        set;
    }
    
    public int FriendPoint
    {
        get;
        set;
    }

    public long Guid
    {
        get;
        set;
    }

    public int Level
    {
        get;
        set;
    }

    public int Menpai
    {
        get;
        set;
    }

    public string Name
    {
        get;
        set;
    }

    public int Portrait
    {
        get;
        set;
    }

    public long GulidId
    {
        get;
        set;
    }

    public bool IsOnline
    {
        get;
        set;
    }

    public bool IsSelect
    {
        get;
        set;
    }

    public int ObjId
    {
        get;
        set;
    }

    public bool IsHaveNoReadMsg
    {
        get;
        set;
    }

    public bool IsVerif
    {
        get;
        set;
    }

    public string GuildName
    {
        get;
        set;
    }
    
    public int RealmLvl
    {
        get;
        set;
    }

    public int Sex
    {
        get;
        set;
    }
    #region override

    /// <summary>
    /// Two entries match only when both are exactly FriendUnit (not a subclass) and share a Guid;
    /// every other field is ignored.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null || this.GetType() != obj.GetType()) 
            return false;

        return this.Guid == ((FriendUnit)obj).Guid;
    }

    /// <summary>
    /// Hashes by Guid so the hash agrees with Equals.
    /// </summary>
    public override int GetHashCode()
    {
        return Guid.GetHashCode();
    }

    #endregion
}

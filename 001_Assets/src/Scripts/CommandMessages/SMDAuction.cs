/*
 * Defines three protobuf contracts for auction data. SMDAuctionDealRecord is a flat record of nine
 * numbered members: item ids, begin time, price, state, counts, a message type and the buyer guid.
 * SMDAuctionItemRecord ties an ItemId to a list of SMDTimeIntervalRecord entries, and each entry
 * holds a Price, a Count and a Time. Every scalar uses the same pattern: the setter stores the
 * public backing field and raises a private HasVal flag, and the Specified getter returns that
 * flag.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
/// <summary>
/// ProtoMember numbers 1 through 9 identify the members on the wire, and any peer encoding or
/// decoding this record must use the same numbers. A new member needs a number not already used in
/// this class.
/// </summary>
[ProtoContract]
[Message(1871)]
public class SMDAuctionDealRecord
{
    private bool ItemGuidHasVal;
    /// <summary>
    /// ItemGuid is long while ItemId below is int, so the two are not interchangeable without a
    /// conversion.
    /// </summary>
    public long _ItemGuid;
    [ProtoMember(1, IsRequired = true)]
    public long ItemGuid
    {
        get
        {
            return _ItemGuid;
        }
        set
        {
            _ItemGuid = value;
            this.ItemGuidHasVal = true;
        }
    }
    /// <summary>
    /// False on a fresh instance; true after any assignment through ItemGuid, including 0.
    /// </summary>
    public bool ItemGuidSpecified
    {
        get
        {
            long ItemGuid = this.ItemGuid;
            return this.ItemGuidHasVal;
        }
    }

    private bool ItemIdHasVal;
    public int _ItemId;
    [ProtoMember(2, IsRequired = true)]
    public int ItemId
    {
        get
        {
            return _ItemId;
        }
        set
        {
            _ItemId = value;
            this.ItemIdHasVal = true;
        }
    }
    public bool ItemIdSpecified
    {
        get
        {
            int ItemId = this.ItemId;
            return this.ItemIdHasVal;
        }
    }

    private bool BeginTimeHasVal;
    public long _BeginTime;
    [ProtoMember(3, IsRequired = true)]
    public long BeginTime
    {
        get
        {
            return _BeginTime;
        }
        set
        {
            _BeginTime = value;
            this.BeginTimeHasVal = true;
        }
    }
    public bool BeginTimeSpecified
    {
        get
        {
            long BeginTime = this.BeginTime;
            return this.BeginTimeHasVal;
        }
    }

    private bool PriceHasVal;
    /// <summary>
    /// Price is int here but long in SMDTimeIntervalRecord. Copying an interval price into this
    /// member needs an explicit cast, which cannot hold values above 2147483647.
    /// </summary>
    public int _Price;
    [ProtoMember(4, IsRequired = true)]
    public int Price
    {
        get
        {
            return _Price;
        }
        set
        {
            _Price = value;
            this.PriceHasVal = true;
        }
    }
    /// <summary>
    /// Reports only whether the Price setter ran; a stored price of 0 set through the property
    /// still reports true.
    /// </summary>
    public bool PriceSpecified
    {
        get
        {
            int Price = this.Price;
            return this.PriceHasVal;
        }
    }

    private bool StateHasVal;
    public int _State;
    [ProtoMember(5, IsRequired = true)]
    public int State
    {
        get
        {
            return _State;
        }
        set
        {
            _State = value;
            this.StateHasVal = true;
        }
    }
    public bool StateSpecified
    {
        get
        {
            int State = this.State;
            return this.StateHasVal;
        }
    }

    private bool CountHasVal;
    /// <summary>
    /// Writing _Count directly changes the count without raising CountHasVal, so CountSpecified
    /// keeps its earlier answer.
    /// </summary>
    public int _Count;
    [ProtoMember(6, IsRequired = true)]
    public int Count
    {
        get
        {
            return _Count;
        }
        set
        {
            _Count = value;
            this.CountHasVal = true;
        }
    }
    public bool CountSpecified
    {
        get
        {
            int Count = this.Count;
            return this.CountHasVal;
        }
    }

    private bool DealSysMsgTypeHasVal;
    public int _DealSysMsgType;
    [ProtoMember(7, IsRequired = true)]
    public int DealSysMsgType
    {
        get
        {
            return _DealSysMsgType;
        }
        set
        {
            _DealSysMsgType = value;
            this.DealSysMsgTypeHasVal = true;
        }
    }
    public bool DealSysMsgTypeSpecified
    {
        get
        {
            int DealSysMsgType = this.DealSysMsgType;
            return this.DealSysMsgTypeHasVal;
        }
    }

    private bool BuyerGuidHasVal;
    /// <summary>
    /// BuyerGuid is long like ItemGuid, so both guids share one range.
    /// </summary>
    public long _BuyerGuid;
    [ProtoMember(8, IsRequired = true)]
    public long BuyerGuid
    {
        get
        {
            return _BuyerGuid;
        }
        set
        {
            _BuyerGuid = value;
            this.BuyerGuidHasVal = true;
        }
    }
    public bool BuyerGuidSpecified
    {
        get
        {
            long BuyerGuid = this.BuyerGuid;
            return this.BuyerGuidHasVal;
        }
    }

    private bool StartCountHasVal;
    public int _StartCount;
    /// <summary>
    /// StartCount is a separate member (number 9) from Count (number 6). Setting one does not touch
    /// the other or its flag.
    /// </summary>
    [ProtoMember(9, IsRequired = true)]
    public int StartCount
    {
        get
        {
            return _StartCount;
        }
        set
        {
            _StartCount = value;
            this.StartCountHasVal = true;
        }
    }
    public bool StartCountSpecified
    {
        get
        {
            int StartCount = this.StartCount;
            return this.StartCountHasVal;
        }
    }
}

[ProtoContract]
[Message(1872)]
public class SMDAuctionItemRecord
{
    /// <summary>
    /// Each instance gets its own flag, so an item record reports ItemIdSpecified false until
    /// ItemId is assigned on that instance.
    /// </summary>
    private bool ItemIdHasVal;
    public int _ItemId;
    [ProtoMember(1, IsRequired = true)]
    public int ItemId
    {
        get
        {
            return _ItemId;
        }
        set
        {
            _ItemId = value;
            this.ItemIdHasVal = true;
        }
    }
    public bool ItemIdSpecified
    {
        get
        {
            int ItemId = this.ItemId;
            return this.ItemIdHasVal;
        }
    }

    /// <summary>
    /// Uses wire number 4 alongside ItemId's 1. The list starts empty rather than null, so callers
    /// can Add or iterate at once.
    /// </summary>
    [ProtoMember(4, TypeName = "Shark.SMDTimeIntervalRecord")]
    public List<SMDTimeIntervalRecord> TimeIntervalRecord = new List<SMDTimeIntervalRecord>();
}

[ProtoContract]
[Message(1873)]
public class SMDTimeIntervalRecord
{
    /// <summary>
    /// The flag set by the Price setter below; it is what PriceSpecified returns.
    /// </summary>
    private bool PriceHasVal;
    /// <summary>
    /// Long, unlike the int Price in SMDAuctionDealRecord.
    /// </summary>
    public long _Price;
    [ProtoMember(1, IsRequired = true)]
    public long Price
    {
        get
        {
            return _Price;
        }
        set
        {
            _Price = value;
            this.PriceHasVal = true;
        }
    }
    public bool PriceSpecified
    {
        get
        {
            long Price = this.Price;
            return this.PriceHasVal;
        }
    }

    private bool CountHasVal;
    public int _Count;
    [ProtoMember(2, IsRequired = true)]
    public int Count
    {
        get
        {
            return _Count;
        }
        set
        {
            _Count = value;
            this.CountHasVal = true;
        }
    }
    public bool CountSpecified
    {
        get
        {
            int Count = this.Count;
            return this.CountHasVal;
        }
    }

    private bool TimeHasVal;
    /// <summary>
    /// Time is int here, unlike the long BeginTime in SMDAuctionDealRecord.
    /// </summary>
    public int _Time;
    [ProtoMember(3, IsRequired = true)]
    public int Time
    {
        get
        {
            return _Time;
        }
        set
        {
            _Time = value;
            this.TimeHasVal = true;
        }
    }
    /// <summary>
    /// True once Time has been assigned through the property, even to 0; a direct write to _Time
    /// leaves it false.
    /// </summary>
    public bool TimeSpecified
    {
        get
        {
            int Time = this.Time;
            return this.TimeHasVal;
        }
    }
}
}

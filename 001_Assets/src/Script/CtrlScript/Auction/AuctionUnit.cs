using Shark;
using System;

//自定义拍卖传数据类型，传数据类型加入做类型判断
public class AuctionSaleUnit
{
    //long
    public long LongParma { get; set; }
    //int0
    public int IntParam0 { get; set; }
    //int1
    public int IntParam1 { get; set; }
    //string
    public string Password { get; set; }
    //EAuctionSaleType int
    public int Type { get; set; }

}

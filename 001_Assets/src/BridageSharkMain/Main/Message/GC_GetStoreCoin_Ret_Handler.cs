/*
 * Reports a completed token purchase to SDK analytics. It builds a JSON event with the purchase
 * type, amount, currency and player level, plus the paid value from the FB_RMB table row whose key
 * equals the reply's Product. While PlayerPreferenceData.FirstRecharge is 0, a second first-pay
 * event is sent and the flag is set to 1 so it is not sent again.
 */
using System;
using System.Collections.Generic;
using Shark;
using LitJson;

/// <summary>
  /// 购买代币回包
  /// </summary>
public class GC_GetStoreCoin_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_GetStoreCoin_Ret retMessage = msg as GC_GetStoreCoin_Ret;

        if (null == retMessage)
        {
            return;
        }

        JsonData jsonData = ChanConnector.GetJsonData();
        jsonData["event_type"] = "EventGetStoreCoin";
        jsonData["Type"] = retMessage.Type + "";
        jsonData["Amount"] = retMessage.Amount + "";
        jsonData["Currency"] = retMessage.Currency;
        jsonData["Level"] = GameManager.gameManager.PlayerDataPool.AttrData.Level + "";
        string boughtManyMoney = "";
        Dictionary<int, Shark.FB_RMB> rmbs =  FB_RMBProvider.Instance.GetData();
        // Walks the table keys until one equals Product; if none does, valueToSum is sent as an
        // empty string.
        Dictionary<int, Shark.FB_RMB>.KeyCollection.Enumerator itr = rmbs.Keys.GetEnumerator();
        while (itr.MoveNext())
        {
            int productId = itr.Current;
            if (productId == retMessage.Product)
            {
             
                // TWD purchases report Price, and every other currency reports PriceUS.
                boughtManyMoney = retMessage.Currency == "TWD" ?   rmbs[productId].Price.ToString() : rmbs[productId].PriceUS.ToString();
                break;
            }
        }
        
        jsonData["valueToSum"] = boughtManyMoney; // 购买金额
        SdkEvent.Dot(jsonData);

        if ( PlayerPreferenceData.FirstRecharge == 0)
        {
            jsonData = ChanConnector.GetJsonData();
            jsonData["event_type"] = "EventFirstPay";
            jsonData["valueToSum"] = (boughtManyMoney ?? "");       
            jsonData["Currency"] = retMessage.Currency;
            jsonData["Amount"] = retMessage.Amount + "";
            SdkEvent.Dot(jsonData);
            // Setting the flag after sending keeps the first-pay event to one per stored
            // preference.
            PlayerPreferenceData.FirstRecharge = 1;
        }
    }
}

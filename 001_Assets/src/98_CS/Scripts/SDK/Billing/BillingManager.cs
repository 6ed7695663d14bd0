/*
 * Keeps payment callbacks until the server acknowledges them. Each callback is stored by order id
 * and sent to the server, and the whole set is written to player preferences as JSON. When
 * OnBillingCallbackRet arrives for an order, that order is dropped and the set is saved again.
 * InitBillingOnLogin reloads the saved set and resends every entry, so unconfirmed callbacks are
 * retried on each login. The other methods pass verify, order-id and print-point requests to the
 * server or to ChanConnector.
 */
using VelvomexGame.GameManager;
using LitJson;
using Shark;
using Strings;
using BillingUnit = VelvomexGame.GameManager.BillingManager.BillingUnit;

public class BillingManager : Singleton<BillingManager>
{
    /// <summary>
    /// Holds at most one pending callback per order id.
    /// </summary>
    System.Collections.Generic.Dictionary<long, BillingUnit> m_BillingUnits = new System.Collections.Generic.Dictionary<long, BillingUnit>();

    public void BillingCallBack(long lOrderId, int nChannelType, string channelParams)
    {
        // Dictionary.Add throws on an order id that is already pending, so a repeated callback for
        // the same order stops before anything is sent or saved.
        m_BillingUnits.Add(lOrderId, new BillingUnit(lOrderId, nChannelType, channelParams));

        SendBillingCallbackMsg(lOrderId, nChannelType, channelParams);
        // Saved right after sending, so the entry is persisted before any reply; the set is
        // rewritten in full on every change.
        SaveBillingCallback();
    }

    void SendBillingCallbackMsg(long lOrderId, int nChannelType, string channelParams)
    {
        CG_BillingCallback_Ask askMsg = new CG_BillingCallback_Ask();
        askMsg.ChannelParams = channelParams;
        askMsg.ChannelType = nChannelType;
        askMsg.OrderId = lOrderId;
        NetworkSystem.Instance.SendMessage(askMsg);
    }

    public void OnBillingCallbackRet(long lOrderId)
    {
        if (m_BillingUnits.ContainsKey(lOrderId))
        {
            m_BillingUnits.Remove(lOrderId);
        }
        // Saves even when the id was not pending, which rewrites an unchanged set.
        SaveBillingCallback();
    }

    void SaveBillingCallback()
    {
        JsonData billingUnitsData = new JsonData();
        var billingUnitsValues = m_BillingUnits.Values.GetEnumerator();
        while (billingUnitsValues.MoveNext())
        {
            BillingUnit unit = billingUnitsValues.Current;
            JsonData unitData = new JsonData();
            unitData["orderid"] = unit.OrderId;
            unitData["channelType"] = unit.ChannelType;
            unitData["channelparams"] = unit.ChannelParams;
            // Each entry is stored under its order id as a string key; loading ignores that key
            // and reads orderid from the entry itself.
            billingUnitsData[unit.OrderId.ToString()] = unitData;
        }
        PlayerPreferenceData.BillingCallback = billingUnitsData.ToJson();
    }

    void LoadBillingCallbackData()
    {
        m_BillingUnits.Clear();
        string billingJsonStr = PlayerPreferenceData.BillingCallback;
        // Null or empty saved text leaves the set empty.
        if (billingJsonStr == null || billingJsonStr.Equals(string.Empty))
        {
        }
        else
        {
            JsonData data = JsonMapper.ToObject(billingJsonStr);
            for (int i = 0; i < data.Count; ++i)
            {
                // Values are read as text and converted, so a non-numeric orderid or channelType
                // makes Convert throw and stops the load.
                long orderid = System.Convert.ToInt64(data[i]["orderid"].ToString());
                int channelType = System.Convert.ToInt32(data[i]["channelType"].ToString());
                string channelparams = (data[i]["channelparams"].ToString());
                BillingUnit unit = new BillingUnit(orderid, channelType, channelparams);
                LogModule.DebugLog(orderid);
                // A duplicate order id keeps the first entry read.
                if (!m_BillingUnits.ContainsKey(orderid))
                {
                    m_BillingUnits.Add(orderid, unit);
                }
            }
        }
    }

    public void InitBillingOnLogin()
    {
        // Loading clears the in-memory set first, so callbacks added earlier in this session are
        // replaced by the saved ones before the resend.
        LoadBillingCallbackData();
        var billingUnitsValues = m_BillingUnits.Values.GetEnumerator();
        while (billingUnitsValues.MoveNext())
        {
            BillingUnit unit = billingUnitsValues.Current;
            SendBillingCallbackMsg(unit.OrderId, unit.ChannelType, unit.ChannelParams);
        }
    }

    public void RemovePaymentRecord(int result, string productId, string orderId)
    {
        ChanConnector.RemovePaymentRecord(orderId);
    }

    public void RequestPaymentVerify(string productId, string orderId, string receipt, int platformId)
    {
        CG_PaymentVerify_Ask askMsg = new CG_PaymentVerify_Ask();
        askMsg.ProductId = productId;
        askMsg.OrderId = orderId;
        askMsg.ReceiptData = receipt;
        askMsg.PlatformId = platformId;
        NetworkSystem.Instance.SendMessage(askMsg);
    }

    public void BatchPaymentVerify()
    {
        ChanConnector.BatchPaymentVerify();
    }

    public void RequestOrderId()
    {
        CG_RechargeOrderId_Ask askMsg = new CG_RechargeOrderId_Ask();
        NetworkSystem.Instance.SendMessage(askMsg);
    }

    public void SetOrderId(string orderId)
    {
        ChanConnector.YSDKSetOrderId(orderId);
    }

    public void OppoPrintPoint(EOppoPrintType type)
    {
        CG_OppoPrintPoint_Ask ask = new CG_OppoPrintPoint_Ask();
        ask.Type = (int)type;
        NetworkSystem.Instance.SendMessage(ask);
    }
}

using AnyPlay;

/// <summary>
/// Payload of E_EVENT_ORDER_INFOR: the product an order is for, and whether it still waits for
/// payment.
/// </summary>
public class tagOrderInfor : tagBaseEvent
{
    public int m_nProductId;
    public bool m_bWait;
}

namespace ABM_6.Forms.GPurchaseR
{
    /// <summary>
    /// Column indexes of the pending-bill (reference) grid laid out from the "selesReturnBillNew"
    /// section: row flag, tick, reference id, type, bill no, order no, date, order date, bill
    /// amount, received, pending and the amount set against this entry.
    /// </summary>
    public enum REFNewEntry1
    {
        Enter = 0,
        cb = 1,
        ID = 2,
        Type = 3,
        ReferenceName = 4,
        OrderNo = 5,
        Date = 6,
        OrderDt = 7,
        NetAmt = 8,
        AmtRcvd = 9,
        AmtPnd = 10,
        RcptAmt_TxfrRef = 11
    }
}

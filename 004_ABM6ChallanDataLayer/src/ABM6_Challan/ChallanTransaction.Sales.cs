using LorraTor;

namespace ABM6_Challan
{
    /// <summary>
    /// One line of a sales challan, a row of challan_transaction. It has the columns of a purchase
    /// challan line (PChallanTransaction) and is saved to the sales table instead.
    /// </summary>
    public class ChallanTransaction : PChallanTransaction
    {
        public ChallanTransaction()
        {
            TableName = "challan_transaction";
        }
    }
}

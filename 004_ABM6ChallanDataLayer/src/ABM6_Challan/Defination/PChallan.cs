using System.Collections.Generic;

namespace ABM6_Challan.Defination
{
    /// <summary>
    /// Purchase challan: the constructor sets the type to "C" (the type PChallanDL numbers purchase
    /// challans under) and the table to "purchasechallan_master", and gives both line lists a new
    /// empty list.
    /// </summary>
    public class PChallan : basePChallan
    {
        public PChallan()
        {
            Type__IM_Type = "C";
            InvoiceItemDetail = new List<PChallanTransaction>();
            InvoiceItemDetail1 = new List<PChallanTransaction1>();
            TableName = "purchasechallan_master";
        }

        public List<PChallanTransaction> InvoiceItemDetail { get; set; }
        public List<PChallanTransaction1> InvoiceItemDetail1 { get; set; }
    }
}

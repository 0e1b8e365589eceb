using System.Collections.Generic;
using ABM6_reference;

namespace ABM6_Challan
{
    /// <summary>
    /// Header of a purchase challan (delivery note received), a row of purchasechallan_master. It
    /// has the header columns of a sales challan (baseChallan); PChallanDL also keeps on it the
    /// advance references saved with the note and the job-out numbers read back from stock.
    /// </summary>
    public class basePChallan : baseChallan
    {
        public List<referenceD> RefD { get; set; }
        public string JobOutNo { get; set; }
    }
}

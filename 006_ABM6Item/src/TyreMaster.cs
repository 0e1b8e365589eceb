/*
 * Holds one row of the tyre_master table as plain fields behind get/set properties, and the
 * constructor sets the table name on the inherited AmiData. Each public property name joins a
 * readable label to its backing field name with a double underscore. Each property reads or writes
 * only that field, with no checks or conversion.
 */
using System;
using LorraTor;


namespace ABM6_Item
{
    /// <summary>
    /// An instance can be passed anywhere an AmiData is expected.
    /// </summary>
    public class TyreMaster : AmiData
    {
        public TyreMaster()
        {
            // Every new instance carries the tyre_master table name, so a caller never has to set
            // it.
            base.TableName = "tyre_master";
        }

        /// <summary>
        /// Until they are set, numeric fields hold 0, string fields hold null and DateTime fields
        /// hold DateTime.MinValue. An unfilled record therefore carries those values, not empty
        /// text or the current date.
        /// </summary>
        long T_Id;

        int T_MacId;
        long T_RecId;
        int T_UserId;
        string T_Year;
        string T_EntryType;
        int T_SrNo;

        string T_BillNo;
        DateTime T_BillDate;
        long T_AccId;
        long T_Acc2Id;
        string T_TyreName;
        string T_TyreNo;
        long T_vehicleId;
        double T_Amt;
        string T_AmtInWords;
        /// <summary>
        /// StartKM and EndKM are independent doubles, and nothing here relates them or checks that
        /// EndKM is not below StartKM.
        /// </summary>
        double T_StartKM;
        double T_EndKM;
        DateTime T_EndDate;
        double T_TotalSr;
        double T_Ret;
        DateTime T_RetDate;
        DateTime T_RetEndDate;
        double T_TotalRetSr;
        string T_ChqNo;
        DateTime T_ChqDate;
        string T_DrawnOn;
        string T_Branch;
        string T_Remarks;

        /// <summary>
        /// The setter stores any value as given, including zero or a negative id.
        /// </summary>
        public long ID__T_Id { get { return T_Id; } set { T_Id = value; } }
        public int MacId__T_MacId { get { return T_MacId; } set { T_MacId = value; } }
        public long RecordId__T_RecId { get { return T_RecId; } set { T_RecId = value; } }
        public int UserId__T_UserId { get { return T_UserId; } set { T_UserId = value; } }
        public string Year__T_Year { get { return T_Year; } set { T_Year = value; } }
        public string EntryType__T_EntryType { get { return T_EntryType; } set { T_EntryType = value; } }
        public int SrNo__T_SrNo { get { return T_SrNo; } set { T_SrNo = value; } }
        public string BillNo__T_BillNo { get { return T_BillNo; } set { T_BillNo = value; } }

        /// <summary>
        /// BillDate and the other DateTime properties cannot hold null, so an absent date stays
        /// DateTime.MinValue unless a caller sets it.
        /// </summary>
        public DateTime BillDate__T_BillDate { get { return T_BillDate; } set { T_BillDate = value; } }
        public long AccountId__T_AccId { get { return T_AccId; } set { T_AccId = value; } }
        public long Acc2Id__T_Acc2Id { get { return T_Acc2Id; } set { T_Acc2Id = value; } }
        public string TyreName__T_TyreName { get { return T_TyreName; } set { T_TyreName = value; } }
        public string TyreNo__T_TyreNo { get { return T_TyreNo; } set { T_TyreNo = value; } }
        public long vehicleId__T_vehicleId { get { return T_vehicleId; } set { T_vehicleId = value; } }
        /// <summary>
        /// Amount and AmtInWords are stored separately, and setting one does not update the other.
        /// </summary>
        public double Amount__T_Amt { get { return T_Amt; } set { T_Amt = value; } }
        public string AmtInWords__T_AmtInWords { get { return T_AmtInWords; } set { T_AmtInWords = value; } }
        public double StartKM__T_StartKM { get { return T_StartKM; } set { T_StartKM = value; } }
        public double EndKM__T_EndKM { get { return T_EndKM; } set { T_EndKM = value; } }
        public DateTime EndDate__T_EndDate { get { return T_EndDate; } set { T_EndDate = value; } }
        public double TotalSr__T_TotalSr { get { return T_TotalSr; } set { T_TotalSr = value; } }
        public double Ret__T_Ret { get { return T_Ret; } set { T_Ret = value; } }
        public DateTime RetDate__T_RetDate { get { return T_RetDate; } set { T_RetDate = value; } }
        public DateTime RetEndDate__T_RetEndDate { get { return T_RetEndDate; } set { T_RetEndDate = value; } }
        public double TotalRetSr__T_TotalRetSr { get { return T_TotalRetSr; } set { T_TotalRetSr = value; } }
        public string ChqNo__T_ChqNo { get { return T_ChqNo; } set { T_ChqNo = value; } }
        public DateTime ChqDate__T_ChqDate { get { return T_ChqDate; } set { T_ChqDate = value; } }
        public string DrawnOn__T_DrawnOn { get { return T_DrawnOn; } set { T_DrawnOn = value; } }
        public string Branch__T_Branch { get { return T_Branch; } set { T_Branch = value; } }
        public string Remarks__T_Remarks { get { return T_Remarks; } set { T_Remarks = value; } }

    }
}

/*
 * A plain property bag for reference records. The constructor keeps the given Company and sets the
 * inherited TableName to RPT_reference. Every other member is an auto-property with no logic. The
 * part of each name after the double underscore carries the R_, RT_ or RD_ prefix of the section
 * comment it sits under.
 */
using System;
using System.Windows.Forms;
using LorraTor;
namespace ABM6_Voucher.Defination
{
    public class RPTreference : AmiData
    {
        /// <summary>
        /// Holds the Company passed to the constructor for the life of this object.
        /// </summary>
        Company objCmp;

        public RPTreference(Company ObjC)
        {
            objCmp = ObjC;
            // Set in the constructor, so every instance names RPT_reference as soon as it is
            // built.
            TableName = "RPT_reference";
        }

        // R_ - For Reference Master
        public String InvoiceNo { get; set; }
        /// <summary>
        /// InvoiceNo and InvoiceId have no double-underscore suffix, unlike the other properties in
        /// the R_ group.
        /// </summary>
        public Int64 InvoiceId { get; set; }
        public Int64 Id__R_Id { get; set; }
        public Int32 MacId__R_MacId { get; set; }
        public Int32 RecId__R_RecId { get; set; }
        public Int32 UserId__R_UserId { get; set; }
        public string Type__R_Type { get; set; }
        public Int32 RefId__R_RefId { get; set; }
        public string RefType__R_RefType { get; set; }
        public string No__R_No { get; set; }
        public String DFactore__R_DFactore { get; set; }
        /// <summary>
        /// Left unset, this is DateTime.MinValue.
        /// </summary>
        public DateTime Date__R_Date { get; set; }
        public Int64 AccId__R_AccId { get; set; }
        public Int64 Acc2Id__R_Acc2Id { get; set; }
        public Double Amount__R_Amt { get; set; }
        /// <summary>
        /// Sign, Clear, ManualClear and Visible are single-character Char values that hold '\0'
        /// until assigned.
        /// </summary>
        public Char Sign__R_Sign { get; set; }
        public Char Clear__R_Clear { get; set; }
        public Char ManualClear__R_ManualClear { get; set; }
        public Int64 AgentId__R_AgentId { get; set; }
        public String CustName__R_CustName { get; set; }
        public String CustAdd__R_CustAdd { get; set; }
        public String SuppName__R_SuppName { get; set; }
        public String SuppAdd__R_SuppAdd { get; set; }
        public Char Visible__R_Visible { get; set; }

        //RT_ - For RPT_AccClearRefDet
        public Int32 SrNo__RT_SrNo { get; set; }
        public Int64 AccId__RT_AccId { get; set; }
        public String AccName__RT_AccName { get; set; }
        public Double Amt__RT_Amt { get; set; }
        public Char Sign__RT_Sign { get; set; }
        public Int32 MaxSrNo__RT_MaxSrNo { get; set; }

        //RD_  - For RPT_AccClearRefChqDet
        public Int64 Id__RD_Id { get; set; }
        public Int32 SrNo__RD_SrNo { get; set; }
        public String Type__RD_Type { get; set; }
        public Int64 RefId__RD_RefId { get; set; }
        public String RefType__RD_RefType { get; set; }
        public DateTime Date__RD_Date { get; set; }
        public Int64 AccId__RD_AccId { get; set; }
        public String DrawnOn__RD_DrawnOn { get; set; }
        public String Branch__RD_Branch { get; set; }
        /// <summary>
        /// The cheque number is held as Int64, so it holds digits only.
        /// </summary>
        public Int64 ChqNo__RD_ChqNo { get; set; }
        public Double Amt__RD_Amt { get; set; }
        public String Remarks__RD_Remarks { get; set; }
    }
}

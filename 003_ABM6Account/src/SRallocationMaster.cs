/*
 * Holds one z_srallocation_master row as typed properties, together with a list of its detail
 * rows. Apart from setting the base table name and creating an empty detail list, it has no logic;
 * loading and saving happen elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;

namespace ABM6_Account
{
    public class SRallocationMaster : AmiData
    {
        public SRallocationMaster()
        {
           
            base.TableName = "z_srallocation_master";
            // The list exists from construction, so callers can add details at once without a null
            // check.
            itemDetail = new List<SRallocationDetails>();
           
        }
        /// <summary>
        /// Detail rows kept with this master in memory; nothing in this class reads or fills them.
        /// </summary>
        public List<SRallocationDetails> itemDetail { get; set; }

        /* public variables */

        private long lId;
        public long Id__M_Id
        {
            get { return lId; }
            set { lId = value; }
        }

        /// <summary>
        /// Stored as int here, while ColorMaster keeps its machine id as long.
        /// </summary>
        private int iMacId;
        public int MacId__M_MacId
        {
            get { return iMacId; }
            set { iMacId = value; }
        }

        private long lRecId;
        public long RecId__M_RecId
        {
            get { return lRecId; }
            set { lRecId = value; }
        }
        private long lUserId;
        public long UserId__M_UserId
        {
            get { return lUserId; }
            set { lUserId = value; }
        }
        private string sYear;
        public string Year__M_Year
        {
            get { return sYear; }
            set { sYear = value; }
        }
        private string sType;
        public string Type__M_Type
        {
            get { return sType; }
            set { sType = value; }
        }
        private string sBookNo;
        public string BookNo__M_BookNo
        {
            get { return sBookNo; }
            set { sBookNo = value; }
        }

        private long lBranchId;
        public long BranchId__M_BranchId
        {
            get { return lBranchId; }
            set { lBranchId = value; }
        }
        /// <summary>
        /// Left at DateTime.MinValue until a caller sets it.
        /// </summary>
        private DateTime dtBookDate;
        public DateTime BookDate__M_BookDate
        {
            get { return dtBookDate; }
            set { dtBookDate = value; }
        }
        private long lFromNo;
        public long FromNo__M_FromNo
        {
            get { return lFromNo; }
            set { lFromNo = value; }
        }
        private long lToNo;
        public long ToNo__M_ToNo
        {
            get { return lToNo; }
            set { lToNo = value; }
        }
        private long lCurrent;
        public long Current__M_Current
        {
            get { return lCurrent; }
            set { lCurrent = value; }
        }
        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        private bool bStatus;
        public bool Status__M_Status
        {
            get { return bStatus; }
            set { bStatus = value; }
        }
        private string sRemarks;
        public string Remarks__M_Remarks
        {
            get { return sRemarks; }
            set { sRemarks = value; }
        }
    }
}

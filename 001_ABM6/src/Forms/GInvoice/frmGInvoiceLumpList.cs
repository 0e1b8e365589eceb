/*
 * Holds the public state of the invoice list form: a period as DateTime and as strings, report
 * names, record ids and a data field and value.
 */
using System;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpList : Form
    {
        public System.DateTime SDate;
        public System.DateTime EDate;
        public string strSDate;
        public string strEDate;
        public string[] itemType;
        public string[] ReportNameInvoice;
        string LogMessage; //****log maintain
        public long InvoiceId;
        public long GvId;
        public int UpdateId;
        public int intRow;
        public string DataField;
        public string DataValue;
        /// <summary>
        /// Starts as an empty string, while the other string fields start as null.
        /// </summary>
        public string InvoiceType = "";
        public string Originaldup;
        public string UpdateFlag;
    }
}

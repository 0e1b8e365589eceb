/*
 * Shows, in a read-only grid headed by the customer and item names, the rows the customer-wise
 * items reader returns for one customer and one item. The caller sets CustId, ItemId, CustName and
 * ItemName before showing the form, because the Load handler reads them once to build the filter
 * and the header.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Reports.DataLayer;
using ABM6_Voucher.Defination;
using Weldano;

namespace ABM_6.Reports.FinalAccounts
{
    /// <summary>
    /// The history the BELLEVIO invoice screen opens for the customer and item of its entry line:
    /// the customer's bills of that item, read as the customer-wise items report reads them.
    /// </summary>
    public partial class frmCustomerWiseItemsBELLEVIO : Form
    {
        public long CustId, ItemId;
        public string CustName = "", ItemName = "";
        string LogMessage = "";
        CustomerWilseItemDL ObjCWIDL = new CustomerWilseItemDL(Program.MyCmp2, Program.oGlobal);

        public frmCustomerWiseItemsBELLEVIO()
        {
            InitializeComponent();
        }

        private void frmCustomerWiseItemsBELLEVIO_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                lblHeader.Text = CustName + " : " + ItemName;
                Filter objSchema = new Filter();
                // The range runs from 1 January 1900 to today, so bills dated after today are left
                // out.
                objSchema.FromDate = new DateTime(1900, 1, 1);
                objSchema.ToDate = DateTime.Today;
                objSchema.Type = "Customer";
                objSchema.CustId = CustId;
                objSchema.ItemId = ItemId;
                // The single quotes are part of the string passed to the reader.
                objSchema.ReturnFlag = "'F'";
                DataTable dt = new DataTable();
                ObjCWIDL.ReadAll_DataTable(objSchema, ref dt);
                dataGridView1.DataSource = dt;
            }
            catch (Exception ex)
            {
                // On any failure the message is shown and logged, and the grid is left as it was.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

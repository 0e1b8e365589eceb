/*
 * Moves a sales return between the form's controls and an ABM6 Invoice object. Set_DataObject
 * reads the header boxes and each grid row marked "I" in column 10 into ObjInvoice. Fillgv writes
 * stored lines into the grid using the same column layout and the same mark, so the column numbers
 * in both methods must be changed together. Both methods catch every exception, show it and write
 * it to the exception log. A failure therefore reaches the caller only as a half-filled object or
 * grid. The last two helpers filter keystrokes in numeric boxes and set the print preview box from
 * the company INI file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Challan.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    // Fields, constructor and the grid/object members of the inventory sales return that no
    // piece holds, written as its twin frmNewInvoiceInventory has them.
    public partial class frmSalesReturnInventory : Form
    {
        private System.ComponentModel.IContainer components = null;

        public string Flag = "N";
        /// <summary>
        /// Only the value "New" makes Set_DataObject stamp EntryDate. Any other value keeps the
        /// entry date already held by ObjInvoice and refreshes only ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv holds this false while it writes and recalculates rows and sets it true only when
        /// it finishes. If that fill throws, the flag stays false.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Copied as it stands into ChallanIds each time Set_DataObject runs.
        /// </summary>
        public string strChallanId = "";
        public string TransactionLogString = "";

        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        List<InvoiceTransaction> lstPendingInvoiceTran = new List<InvoiceTransaction>();
        List<InvoiceTransaction> TemplstPendingInvoiceTran = new List<InvoiceTransaction>();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        public string stringKeyValue = "";
        string LogMessage;
        public int IntRow;
        public long GvId;
        public int GrpId;
        public long ItemId;
        string PurchaseIds = "";

        public frmSalesReturnInventory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header and the item rows (column 10 "I") of the grid into ObjInvoice, as
        /// Fill_ControlsWithData reads them back.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // Returning here leaves ObjInvoice untouched. The method returns nothing, so a
                // caller cannot tell this case apart from a completed copy.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // int.Parse on the invoice number and payment days throws on an empty box. The
                // catch below reports it, and any fields already set before that point keep their
                // new values.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.CustRefNo__IM_CustRefNo = txtcustrefNo.Text;
                // Any text other than exactly "Cash Sale" becomes "Credit".
                ObjInvoice.CashCredit__IM_CashCredit = cmbCashCredit.Text == "Cash Sale" ? "Cash" : "Credit";
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.Weight__IM_Weight = txtweight.Text;
                ObjInvoice.Freight__IM_Freight = txtwidth.Text;
                // Reads the customer's account again on every call and takes its printing address.
                ObjInvoice.CustomerAdd__IM_CustAdd = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId)).AccDetails.PrintingAddress__AD_PrintingAddress;
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                ObjInvoice.HasteName = alstHaste.SelText;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text;
                // An empty box skips the assignment, so the bale count from an earlier load or
                // call stays on the object. The same holds for agent commission below.
                if (txtNoOfBales.Text != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text);
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                if (txtAgentComPer.Text != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text);
                }
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text);
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                SetChargesAndTotal();
                // Runs after SetChargesAndTotal, so it compares whatever bill amount that call
                // leaves. For example, a bill of 1000 with 400 received gives "F". A bill of 1000
                // with 1000 received gives "T".
                ObjInvoice.Cleared__IM_Cleared = ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount ? "F" : "T";

                // The item list is rebuilt from the grid on every call. If a row throws partway
                // through, the list holds only the rows before it.
                ObjInvoice.InvoiceItemDetail.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToString turns a null cell into "", so rows without the mark, such
                    // as blank or total rows, are skipped rather than throwing.
                    if (Convert.ToString(dataGridView1[10, i].Value) != "I")
                    {
                        continue;
                    }
                    InvoiceTransaction T = new InvoiceTransaction();
                    // Cells read with Value.ToString() must be filled. A null cell throws
                    // NullReferenceException, which the catch reports. Only columns 16 to 19 and
                    // 29 are optional here, through their empty checks.
                    T.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                    // Column 1 holds the Id that Fillgv writes for every row it loads.
                    T.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    T.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                    T.ItemName = dataGridView1[5, i].Value.ToString();
                    T.Desc1__IT_Desc1 = Convert.ToString(dataGridView1[7, i].Value);
                    T.Desc3__IT_Desc3 = Convert.ToString(dataGridView1[8, i].Value);
                    T.Desc4__IT_Desc4 = Convert.ToString(dataGridView1[11, i].Value);
                    T.Extra3__IT_Extra3 = Convert.ToString(dataGridView1[13, i].Value);
                    T.Extra4__IT_Extra4 = Convert.ToString(dataGridView1[14, i].Value);
                    if (Convert.ToString(dataGridView1[16, i].Value) != "")
                    {
                        T.PTS__IT_PTS = Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                    }
                    if (Convert.ToString(dataGridView1[17, i].Value) != "")
                    {
                        T.PTR__IT_PTR = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                    }
                    if (Convert.ToString(dataGridView1[18, i].Value) != "")
                    {
                        T.Packing__IT_Packing = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                    }
                    if (Convert.ToString(dataGridView1[19, i].Value) != "")
                    {
                        T.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[19, i].Value.ToString());
                    }
                    T.Extra1__IT_Extra1 = dataGridView1[20, i].Value.ToString();
                    T.Flag__IT_Flag = Convert.ToInt32(dataGridView1[21, i].Value.ToString());
                    T.RefId__IT_refId = Convert.ToInt64(dataGridView1[22, i].Value.ToString());
                    T.RefType__IT_RefType = Convert.ToString(dataGridView1[25, i].Value);
                    // Pieces and metres are read from columns 28 and 29. Columns 12 and 9, which
                    // Fillgv also fills with pieces and metres, are not read back.
                    T.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                    if (Convert.ToString(dataGridView1[29, i].Value) != "")
                    {
                        T.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                    }
                    T.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                    T.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                    T.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                    T.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                    T.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                    ObjInvoice.InvoiceItemDetail.Add(T);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Loads the saved lines of return Id into the grid from row 1 on.</summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                // The objI argument is not read. All line data comes from this call.
                List<InvoiceTransaction> Transaction = Program.ObjInvoiceDL.Read_Transaction_BELVENO(Id);
                blnGridChanged = false;
                for (int j = 0; j < Transaction.Count; j++)
                {
                    // Rows go in from index 1 on, so row 0 stays where it is. Any rows already in
                    // the grid after row 0 are pushed below the new lines.
                    dataGridView1.Rows.Insert(j + 1, 1);
                    // Serial numbers start at 1. For three lines, rows 1, 2 and 3 get 1, 2 and 3.
                    dataGridView1[0, j + 1].Value = (j + 1);
                    dataGridView1[1, j + 1].Value = Id;
                    dataGridView1[2, j + 1].Value = Transaction[j].GroupNo;
                    dataGridView1[3, j + 1].Value = Transaction[j].GrpName;
                    dataGridView1[4, j + 1].Value = Transaction[j].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, j + 1].Value = Transaction[j].ItemName;
                    // The "I" mark is what lets Set_DataObject pick these rows up again.
                    dataGridView1[10, j + 1].Value = "I";
                    dataGridView1[7, j + 1].Value = Transaction[j].Desc1__IT_Desc1;
                    dataGridView1[8, j + 1].Value = Transaction[j].Desc3__IT_Desc3;
                    dataGridView1[9, j + 1].Value = Transaction[j].Mtrs__IT_Mtrs;
                    dataGridView1[11, j + 1].Value = Transaction[j].Desc4__IT_Desc4;
                    dataGridView1[12, j + 1].Value = Transaction[j].Pcs__IT_Pcs;
                    dataGridView1[13, j + 1].Value = Transaction[j].Extra3__IT_Extra3;
                    dataGridView1[14, j + 1].Value = Transaction[j].Extra4__IT_Extra4;
                    dataGridView1[16, j + 1].Value = Transaction[j].PTS__IT_PTS;
                    dataGridView1[17, j + 1].Value = Transaction[j].PTR__IT_PTR;
                    dataGridView1[18, j + 1].Value = Transaction[j].Packing__IT_Packing;
                    // Formatting to the short date and parsing it back in the current culture
                    // drops the time of day.
                    dataGridView1[19, j + 1].Value = Convert.ToDateTime(Transaction[j].MfgDate__IT_MfgDate.ToShortDateString());
                    dataGridView1[20, j + 1].Value = Transaction[j].Extra1__IT_Extra1;
                    dataGridView1[21, j + 1].Value = Transaction[j].Flag__IT_Flag;
                    dataGridView1[22, j + 1].Value = Transaction[j].RefId__IT_refId;
                    dataGridView1[25, j + 1].Value = Transaction[j].RefType__IT_RefType;
                    dataGridView1[28, j + 1].Value = Transaction[j].Pcs__IT_Pcs;
                    dataGridView1[29, j + 1].Value = Transaction[j].Mtrs__IT_Mtrs;
                    dataGridView1[31, j + 1].Value = Transaction[j].RateType__IT_RateType;
                    dataGridView1[32, j + 1].Value = Transaction[j].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, j + 1].Value = Transaction[j].InvQty__IT_InvQty;
                    dataGridView1[34, j + 1].Value = Transaction[j].Rate__IT_Rate.ToString();
                    dataGridView1[35, j + 1].Value = Transaction[j].SubTotal__IT_SubTotal.ToString();
                }
                // Runs once after all rows are written, not after each row.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Lets through digits, backspace and one decimal point.</summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            // A point counts as allowed only while the box has none yet. For example, with "12.5"
            // in the box, a second "." is rejected.
            bool dot = !t.Text.Contains('.') && e.KeyChar == '.';
            // Marking the key handled blocks it. Typing "7" passes, backspace (8) passes, and a
            // letter is blocked.
            e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && !dot;
        }

        /// <summary>Ticks print preview from [SalesInvoiceNew] PrintPreview ("T" by default).</summary>
        public void Fill_PrintPreview_CheckBox()
        {
            string S1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
            // Values other than "T" or "F" leave the check box as it already was.
            if (S1 == "T")
            {
                chkPrintPreview.Checked = true;
            }
            else if (S1 == "F")
            {
                chkPrintPreview.Checked = false;
            }
        }
    }
}

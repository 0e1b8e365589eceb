/*
 * Builds a sales invoice object from this form's header controls and item grid, and fills that
 * grid either from an invoice's stored transactions or from a direct challan. Fillgv and
 * Fill_DirectData_FromChallan insert item rows from grid row 1 onward, mark them with "I" in
 * column 10, and then run Weldano.AmiGridView.InvoiceGridCalculate over the grid. Set_DataObject
 * reads those rows back by fixed column index into ObjInvoice.InvoiceItemDetail, taking only rows
 * marked "I". Picking a customer loads agent, transport, city, payment days and closing balance,
 * and can raise a credit-limit warning. Set_DataObject casts cmbSales.SelectedItem to
 * Weldano.AmisysItem, so cmbSales has to be filled (fill_comboSales) and have an item selected
 * before it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM6_Reports;
using System.Data.Odbc;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using IxveRix;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew1 : Form
    {
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        #region "Variables"

        //String for Log
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of its item loop and then grows it row by row,
        /// so each log write inside the loop repeats every earlier row's text.
        /// </summary>
        public string TransactionLogString = "";

        //classes
        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The single invoice object that Set_DataObject fills on each call; header fields are
        /// overwritten and the item list is emptied and rebuilt from the grid every time.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);


        //Variables


        public string Flag = "N";
        public string stringKeyValue = "";
        public string SFlag = "F";
        /// <summary>
        /// Only the value "New" makes Set_DataObject stamp EntryDate; any other value keeps the
        /// existing entry date and updates just ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set to false while Fillgv and Fill_DirectData_FromChallan insert rows, and back to true
        /// once the rows and the grid calculation are done.
        /// </summary>
        bool blnGridChanged = false;

        /// <summary>
        /// Copied as-is into the invoice's ChallanIds field by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Passed to InvoiceGridCalculate when Fillgv loads an existing invoice; the direct-challan
        /// path passes "F" instead.
        /// </summary>
        public string EditDirectFlag = "F";


        public string SelectedOrderNo = "";
        /// <summary>
        /// Used as the order id for the invoice header and for every item, but only while
        /// txtOrderNo holds text; otherwise 0 is stored.
        /// </summary>
        public long SelectedOrderId = 0, OldSelectedOrderId = 0;
        public long EdityOrderId = 0;
        ABM_6.Forms.Order.frmPendingList frm = new ABM_6.Forms.Order.frmPendingList();
        public int SRFlag = 0;
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();

        #endregion

        #region "Form Events"

        public frmInvoiceZENVATECNew1()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Copies the header controls into ObjInvoice, calls SetChargesAndTotal, sets the Cleared
        /// flag, then rebuilds InvoiceItemDetail from grid rows marked "I". An empty customer text
        /// stops it before any field is written. Any parse failure jumps to the catch, which shows
        /// and logs the message, and leaves ObjInvoice partly updated, perhaps with its item list
        /// already emptied.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account c = new ABM6_Account.Account();

                if (alstcustomerNew.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Select customer", "Message",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }



                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // A null SelectedItem or an item of another type throws here, and the catch
                // handles it.
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Int32.Parse throws on empty or non-numeric text, so the invoice number box needs
                // digits before saving.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                // The challan date is set only when a challan number is typed; otherwise
                // ChallanDate keeps whatever value it already had. Formatting to dd/MM/yyyy and
                // parsing back drops the time of day, and DateTime.Parse reads that text in the
                // current culture's date order.
                if (ObjInvoice.ChallanNo__IM_ChallanNo.ToString().Trim() != "")
                {
                    ObjInvoice.ChallanDate__IM_ChallanDate = DateTime.Parse(dtpChallanDate.Value.ToString("dd/MM/yyyy"));
                    MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                }
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                // The order and LR dates follow the same rule: set only when their number box is
                // non-blank.
                if (ObjInvoice.OrderNo__IM_OrderNo.ToString().Trim() != "")
                {
                    ObjInvoice.OrderDate__IM_OrderDate = DateTime.Parse(dtpOrderDate.Value.ToString("dd/MM/yyyy"));
                }
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                if (ObjInvoice.LRNo__IM_LRNo.ToString().Trim() != "")
                {
                    ObjInvoice.LRDate__IM_LRDate = DateTime.Parse(dtpLrDate.Value.ToString("dd/MM/yyyy"));
                }
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                // An empty bale count leaves NoOfBale at its previous value; any other text must
                // parse as an integer.
                if (txtNoOfBales.Text != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = (int)int.Parse(txtNoOfBales.Text.ToString());

                }


                // Any text other than exactly "Rate" gives 'Q', including an empty combo.
                if (cmbComm.Text == "Rate")
                //put type
                { ObjInvoice.CommFlag__IM_CommFlag = 'R'; }
                else //put size
                { ObjInvoice.CommFlag__IM_CommFlag = 'Q'; }

                // Any text other than exactly "Cash Sale" is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale") { ObjInvoice.CashCredit__IM_CashCredit = "Cash"; }
                else { ObjInvoice.CashCredit__IM_CashCredit = "Credit"; }

                if (txtOrderNo.Text != "")
                {
                    ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;
                }
                else
                {
                    ObjInvoice.OrderId__IM_OrderId = 0;
                }

                // The account is read again here only to take its printing address for the invoice
                // header.
                c = Program.ObjAccountDL.ReadAccountNew(System.Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = c.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                if (SaveFlag == "New")
                {
                    // EntryDate is stamped only for a new invoice; ModifiedDate below is set on
                    // every call.
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                if (txtAgentComPer.Text != null)
                {
                    if (txtAgentComPer.Text.ToString() != "")
                    {
                        ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                    }
                }
                // An empty payment-days box throws here; picking a customer fills it from the
                // account's credit days.
                ObjInvoice.PymtDays__IM_PymtDays = Int32.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";


                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());


                // NetAmt takes ReceivedAmount as it stands at this point, which is before
                // SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(this.MasterLogString);

                // Both notes are forced to "F" on every call, whatever they held before.
                ObjInvoice.Note3__IM_Note3 = "F";
                ObjInvoice.Note2__IM_Note2 = "F";
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;

                SetChargesAndTotal();

                // This comparison runs after SetChargesAndTotal. Only a bill larger than the
                // received amount stays open: bill 1000 with 1000 received gives "T", with 999
                // received gives "F".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Removing from the last index down to 0 keeps the remaining indexes valid, and it
                // always ends with an empty item list before the grid is read.
                int ListCount = ObjInvoice.InvoiceItemDetail.Count;
                if (ListCount > 0)
                {
                    for (int i = ListCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = "frmInvoiceZENVATECNew1 ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);


                // Every grid row is visited, but only rows whose column 10 holds "I" become items,
                // so header and total rows are skipped. The fixed columns are: 0 serial, 1 id, 4
                // item id, 5 item name, 7, 21 and 23 descriptions, 8 challan id, 28 pieces, 29
                // cut, 30 flag, 31 rate type, 33 invoice quantity, 34 rate, 35 subtotal.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction x = new InvoiceTransaction();
                        x.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        x.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        x.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        x.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        if (txtOrderNo.Text != "")
                        {
                            x.OrderId__IT_OrderId = SelectedOrderId;
                        }
                        else
                        {
                            x.OrderId__IT_OrderId = 0;
                        }
                        // Optional text columns are copied only when the cell is neither null nor
                        // empty, so missing values keep the new InvoiceTransaction's defaults.
                        if (dataGridView1[8, i].Value != null)
                        {
                            if (dataGridView1[8, i].Value.ToString() != "")
                            {
                                x.ChallanId__IT_ChallanId = long.Parse(dataGridView1[8, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[7, i].Value != null)
                        {
                            if (dataGridView1[7, i].Value.ToString() != "")
                            {
                                x.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                            }
                        }
                        if (dataGridView1[21, i].Value != null)
                        {
                            if (dataGridView1[21, i].Value.ToString() != "")
                            {
                                x.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                            }
                        }
                        if (dataGridView1[23, i].Value != null)
                        {
                            if (dataGridView1[23, i].Value.ToString() != "")
                            {
                                x.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                            }
                        }
                        if (dataGridView1[28, i].Value != null)
                        {
                            if (dataGridView1[28, i].Value.ToString() != " ")
                            {
                                x.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }
                        }


                        if (dataGridView1[29, i].Value != null)
                        {
                            if (dataGridView1[29, i].Value.ToString() != " ")
                            {
                                x.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                                // The one value in column 29 fills both the cut and the metres
                                // fields.
                                x.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            }
                        }
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        if (dataGridView1[30, i].Value != null)
                        {
                            if (dataGridView1[30, i].Value.ToString() != "")
                            {
                                x.Flag__IT_Flag = Int32.Parse(dataGridView1[30, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[33, i].Value != null)
                        {
                            if (dataGridView1[33, i].Value.ToString() != " ")
                            {
                                x.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                            }
                        }
                        // Column 31 is read with no null check, so every item row needs a rate
                        // type; both grid fillers in this class set it.
                        x.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null)
                        {
                            if (dataGridView1[34, i].Value.ToString() != " ")
                            {
                                x.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                            }
                        }
                        // Column 35 is also read with no null check, so every item row needs a
                        // subtotal.
                        x.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        // The line is marked cleared when the earlier quantity in column 26 is
                        // covered by column 27 plus the current pieces in column 28. For example,
                        // 100 old with 60 added and 40 now gives 100, so "T"; with 30 now it gives
                        // 90, so "F". An empty or "0" column 26 leaves Cleard unset.
                        if (dataGridView1[26, i].Value != null)
                        {
                            if (dataGridView1[26, i].Value.ToString() != "")
                            {
                                if (dataGridView1[26, i].Value.ToString() != "0")
                                {
                                    double QtyOld = Convert.ToDouble(dataGridView1[26, i].Value);
                                    double AddQty = Convert.ToDouble(dataGridView1[27, i].Value);
                                    double QtyNow = Convert.ToDouble(dataGridView1[28, i].Value);
                                    double TotalQty = AddQty + QtyNow;
                                    if (QtyOld <= TotalQty)
                                    {
                                        x.Cleard = "T";
                                    }
                                    else
                                    {
                                        x.Cleard = "F";
                                    }
                                }
                            }
                        }
                        // Column 36 is compared with the text "True", the string form of a checked
                        // box value. Manual clearing needs that check and a "T" anywhere in column
                        // 15; ManualClear__IT_ManualCLeared is set only when the pieces are also
                        // zero.
                        if (dataGridView1[36, i].Value != null)
                        {
                            if (dataGridView1[36, i].Value.ToString() != "")
                            {
                                if (dataGridView1[36, i].Value.ToString() == "True")
                                {
                                    string Extra2 = "";
                                    if (dataGridView1[15, i].Value != null)
                                    {
                                        if (dataGridView1[15, i].Value.ToString() != "")
                                        {
                                            Extra2 = dataGridView1[15, i].Value.ToString();
                                        }
                                    }
                                    if (Extra2.Contains("T"))
                                    {
                                        if (Convert.ToDouble(dataGridView1[28, i].Value.ToString()) == 0)
                                        {
                                            x.ManualClear__IT_ManualCLeared = "T";
                                        }
                                        x.ManualCleared = "T";
                                        x.Extra1__IT_Extra1 = "T";
                                    }
                                    else
                                    {
                                        x.ManualCleared = "F";
                                        // The unchecked value is stored as " F " with a space on
                                        // each side, not as "F".
                                        x.Extra1__IT_Extra1 = " F ";
                                    }
                                }
                                else
                                {
                                    x.ManualCleared = "F";
                                    x.Extra1__IT_Extra1 = " F ";
                                }
                            }
                        }
                        // The log is written once per item row, and because TransactionLogString
                        // keeps growing, each write repeats the earlier rows.
                        ObjInvoice.InvoiceItemDetail.Add(x);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {

                // The header and items may already be partly written when this runs; the message
                // is shown and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the stored transactions for Id and inserts one grid row per transaction from row 1
        /// onward, each marked "I" in column 10. It then runs InvoiceGridCalculate with
        /// EditDirectFlag. Column 1 gets the Id passed in for every row, and Set_DataObject later
        /// reads that value back as each item's Id. Inserting at i + 1 keeps row 0 above the items,
        /// and the grid needs at least one row already, because Insert rejects an index past the
        /// row count.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<InvoiceTransaction> trans = new List<InvoiceTransaction>();

                trans = Program.ObjInvoiceDL.Read_TransactionNew(
                    Id
                    , 0
                    );

                // Held false while rows are inserted and the grid is calculated, and set true only
                // after the calculation finishes.
                this.blnGridChanged = false;

                for (int i = 0; i < trans.Count; i++)
                {
                    this.dataGridView1.Rows.Insert(i + 1, 1);
                    this.dataGridView1[0, i + 1].Value = (i + 1);
                    this.dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = trans[i].GroupNo;
                    dataGridView1[3, i + 1].Value = trans[i].GrpName;
                    dataGridView1[4, i + 1].Value = trans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = trans[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = trans[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = trans[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = trans[i].ChallanId__IT_ChallanId.ToString();
                    dataGridView1[21, i + 1].Value = trans[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = trans[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = trans[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(trans[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(trans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(trans[i].Cut__IT_Cut.ToString());
                    dataGridView1[31, i + 1].Value = trans[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = trans[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = trans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = trans[i].SubTotal__IT_SubTotal.ToString();
                }

                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);

                this.blnGridChanged = true;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Allows only digits (48–57), backspace (8) and one decimal point (46). The point is
        /// rejected once the box's text already has one: with "12", a '.' is allowed; with "12.5",
        /// a second '.' is blocked. Minus signs and letters are always blocked. The check looks at
        /// the whole text, so a selected range that holds the point still blocks typing a new one.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)//check only for digit
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)//check only for digit
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads PrintPreview from the SalesInvoiceNew section of the company INI file, with "T" as
        /// the default. Only "T" or "F" change the checkbox; any other value leaves it as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreviewFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                if (PrintPreviewFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreviewFlag == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads a challan into the form for direct invoicing. Only the first header row is used;
        /// it locks the customer, challan and LR controls and fills them along with dates,
        /// transport and delivery. The challan's transaction rows then go into the grid from row 1,
        /// the grid is calculated with "F", and the pieces and total are read from the last row. An
        /// empty header table leaves those controls enabled, but the transactions are still loaded.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                DataTable dt = new DataTable();
                Program.ObjInvoiceDL.Read_DirectChallanToInvoiceRSH(Id, ref dt);
                if (dt.Rows.Count > 0)
                {
                    //fill customer
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                    dtpChallanDate.Enabled = false;
                    txtLrNo.Enabled = false;
                    dtpLrDate.Enabled = false;

                    alstcustomerNew.SelId = int.Parse(dt.Rows[0]["IM_CustId"].ToString());
                    alstcustomerNew.SelText = dt.Rows[0]["CustName"].ToString();
                    txtChallanNo.Text = dt.Rows[0]["ChallanNo"].ToString();
                    txtLrNo.Text = dt.Rows[0]["LrNo"].ToString();
                    txtBaleNo.Text = dt.Rows[0]["BaleNo"].ToString();

                    ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(dt.Rows[0]["IM_SalesAccId"].ToString());
                    // The loop does not stop at the first match, so the last item whose Value
                    // equals the sales account id sets the combo text.
                    for (int j = 0; j < cmbSales.Items.Count; j++)
                    {
                        Weldano.AmisysItem item = new Weldano.AmisysItem();
                        item = (Weldano.AmisysItem)cmbSales.Items[j];
                        if (item.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                        {
                            cmbSales.Text = item.Text;
                        }
                    }

                    dtpDate.Value = DateTime.Parse(dt.Rows[0]["IM_Date"].ToString());
                    // The invoice date and the challan date both come from the same IM_Date
                    // column.
                    dtpChallanDate.Value = DateTime.Parse(dt.Rows[0]["IM_Date"].ToString());
                    // A database null comes back as DBNull rather than null, and its ToString is
                    // empty, so the inner empty check is the one that skips a missing LR date.
                    if (dt.Rows[0]["IM_LRDate"] != null)
                    {
                        if (dt.Rows[0]["IM_LRDate"].ToString() != "")
                        {
                            dtpLrDate.Value = DateTime.Parse(dt.Rows[0]["IM_LRDate"].ToString());
                        }
                    }
                    txtTransport.Text = dt.Rows[0]["IM_Transport"].ToString();
                    txtDeliveryAt.Text = dt.Rows[0]["IM_DeliveryAt"].ToString();
                }

                //fill transaction
                DataTable dt1 = new DataTable();
                Program.ObjInvoiceDL.Read_DirectChallanToinvoice_transaction_RSH(Id, ref dt1);
                this.blnGridChanged = false;
                if (dt1.Rows.Count > 0)
                {
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        this.dataGridView1.Rows.Insert(i + 1, 1);
                        dataGridView1[0, i + 1].Value = (i + 1);
                        // Column 1 is 0 here instead of an invoice id, and Set_DataObject saves
                        // that 0 into each item's Id.
                        dataGridView1[1, i + 1].Value = 0;
                        dataGridView1[2, i + 1].Value = dt1.Rows[i]["GrpId"].ToString();
                        dataGridView1[3, i + 1].Value = dt1.Rows[i]["GrpName"].ToString();
                        dataGridView1[4, i + 1].Value = dt1.Rows[i]["IT_ItemId"].ToString();
                        dataGridView1[5, i + 1].Value = dt1.Rows[i]["ItemName"].ToString();
                        dataGridView1[7, i + 1].Value = dt1.Rows[i]["IT_Desc1"].ToString();
                        // The challan transaction's IT_Id goes into column 8, which Set_DataObject
                        // saves as the item's challan id.
                        dataGridView1[8, i + 1].Value = dt1.Rows[i]["IT_Id"].ToString();
                        dataGridView1[10, i + 1].Value = "I";
                        dataGridView1[28, i + 1].Value = dt1.Rows[i]["IT_Pcs"].ToString();
                        // The stock quantity goes into column 29, which Set_DataObject stores as
                        // both cut and metres, and every row's rate type is fixed to "M".
                        dataGridView1[29, i + 1].Value = dt1.Rows[i]["IT_StockQty"].ToString();
                        dataGridView1[31, i + 1].Value = "M";
                        dataGridView1[34, i + 1].Value = dt1.Rows[i]["IT_Rate"].ToString();
                    }
                }
                this.blnGridChanged = true;

                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                // The last grid row is read as the totals row after the calculation; with no rows
                // at all the index is -1, which throws into the catch.
                int Rows = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, Rows - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, Rows - 1].Value.ToString();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the form theme and focuses the customer list; the start entry goes through
        /// WriteFormLog and the end entry through WriteLog.
        /// </summary>
        private void frmInvoiceZENVATECNew1_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For a selected customer id above 0, reads the account and fills agent, transport, city,
        /// payment days and the closing balance with its sign. It then checks the credit limit. The
        /// agent text is copied only when it is not null, but the agent id is always copied. For
        /// example, a limit of 50000 with 60000 outstanding on a non-credit sign shows the warning,
        /// while 40000 outstanding does not.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string n = alstcustomerNew.SelText;
                long i = alstcustomerNew.SelId;
                if (i > 0)
                {
                    ABM6_Account.Account MSTCom = new ABM6_Account.Account();
                    MSTCom = Program.ObjAccountDL.ReadAccountNew(i);
                    if (MSTCom.AccDetails.AgentName1 != null)
                    {
                        alstAgent.SelText = MSTCom.AccDetails.AgentName1;
                    }
                    alstAgent.SelId = Int32.Parse(MSTCom.AccDetails.AgentId1__AD_AgentId1.ToString());

                    if (MSTCom.AccDetails.Transport__AD_Transport != null)
                    {
                        txtTransport.Text = MSTCom.AccDetails.Transport__AD_Transport.ToString();
                    }

                    if (MSTCom.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = MSTCom.AccDetails.City__AD_City;
                    }

                    txtpymtdays.Text = MSTCom.AccDetails.creditDays__AD_CreditDays.ToString();

                    double outstanding = MSTCom.Closing__AM_Closing;
                    txtCustClosing.Text = outstanding.ToString() + " " + MSTCom.ClosingSign__AM_ClosingSign.ToString();

                    double CreditLimit = MSTCom.AccDetails.Limit__AD_CreditLimit;
                    // A limit of zero or less means no limit is checked. The warning does not
                    // block the selection, and a credit (C) closing balance never raises it.
                    if (CreditLimit > 0)
                    {
                        if (outstanding > CreditLimit && !MSTCom.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            var message = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreditLimit + " " + Environment.NewLine +
                                "Outstanding Amount : " + outstanding + " ";

                            System.Windows.Forms.MessageBox.Show(message, "Message",
                     System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Refills cmbSales with the accounts in the sales group, leaving out the goods-return and
        /// rate-difference accounts. Each item carries the account name, id and first contact
        /// person, and the combo text is then set to the first item. Any earlier choice is lost,
        /// and an empty result leaves the combo with no items.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                List<ABM6_Account.Account> MSTCom = new List<ABM6_Account.Account>();
                MSTCom = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", ""); 
                if (MSTCom.Count > 0)
                {
                    for (int i = 0; i < MSTCom.Count; i++)
                    {
                        if (Program.oGlobal.GoodsReturnAcc != MSTCom[i].Id__AM_AccId && Program.oGlobal.RateDiffAcc != MSTCom[i].Id__AM_AccId)
                        {
                            cmbSales.Items.Add(new Weldano.AmisysItem(MSTCom[i].Name__AM_AccName.ToString(), MSTCom[i].Id__AM_AccId, MSTCom[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        }
                    }
                }
                if (cmbSales.Items.Count > 0)
                {
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

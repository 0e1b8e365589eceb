/*
 * The form gathers the header and item lines of a sales invoice and copies them into the one
 * ObjInvoice instance it keeps for saving. Set_DataObject reads the customer, sales and rate-list
 * choices, numbering, dates, agent, transport and bale boxes into ObjInvoice and builds a log
 * string as it goes. It then calls SetChargesAndTotal and rebuilds InvoiceItemDetail from the grid
 * rows marked "I" in column 10. Fillgv does the reverse: it loads saved transactions into grid
 * rows starting at row 1 and recalculates the grid. Picking a customer fills credit days, agent,
 * transport, commission and rate list from the account row, and INI keys under SalesInvoiceNew set
 * print preview, design box visibility and the customer discount.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressNew : Form
    {
        /// <summary>
        /// Holds the error text built in the latest catch block; each handler overwrites it before
        /// showing or logging it.
        /// </summary>
        private string LogMessage;
        public int IntRow;
        public long GvId;
        public int GrpId;
        public int DesginId;

        private ComboBox cmbSales;
        private Button btnCancel;
        private Button btnSave;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private DateTimePicker dtpDate;
        private TextBox txtChallanNo;
        private TextBox txtLrNo;
        private TextBox txtInvNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Panel pnlFooter;
        private GroupBox gbMain;
        private TextBox txtNoOfBales;
        private Label label19;
        private TextBox txtBaleNo;
        private Label label18;
        private Label label21;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private CheckBox chkPrintPreview;
        private Label label23;
        private TextBox txtTotal;
        private TextBox txtP;
        private Label label24;
        private ComboBox cmbCashCredit;
        private GroupBox groupBox1;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private Label label25;
        private TextBox txtCut;
        private TextBox txtDesign;
        private TextBox txtRate;
        private Label label16;
        private TextBox txtPcs;
        private Label label15;
        private Label label22;
        private Label lblDesign;
        private Label label12;
        private Button btnAdd;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label14;
        private TextBox txtpymtdays;
        private Label label13;
        private Label label20;
        private ComboBox cmbratelist;
        private ComboBox cmbPCSMtrs;
        private Label label26;
        private Label label27;
        /// <summary>
        /// Set_DataObject uses this list's SelText being empty as the sign that no customer is
        /// chosen, and SelId as the customer's account id.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private ObbeNix.ObbeNixGrid alstAgent;
        private ObbeNix.ObbeNixGrid alstHaste;
        private TextBox txtPackedby;
        private Label label31;
        private TextBox txtDeliveryBy;
        private Label label17;
        private CheckBox ChkWithAddress;
        private ComboBox cmbGoDown;
        private Label label38;
        private ComboBox cmbUnit;
        private Label lblGodown;

        /// <summary>
        /// These public fields can be set from outside the form. In the code here SaveFlag is
        /// compared with "New" to decide whether EntryDate is stamped, EditDirectFlag goes to the
        /// grid calculation in Fillgv, and strChallanId is stored unchanged as the invoice's
        /// challan ids.
        /// </summary>
        public string Flag = "N";
        public string SFlag = "F";
        public string SaveFlag = "New";
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        /// <summary>
        /// Set_DataObject only appends to MasterLogString and never clears it first, so text from
        /// an earlier call stays in front of the new values in the next log line.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of the item loop, then appends each item row and
        /// logs the whole string after every row, so each log line also repeats the rows before it.
        /// </summary>
        public string TransactionLogString = "";
        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// This one instance is reused by every Set_DataObject call, and its item list is emptied
        /// and refilled each time, so fields a call does not set keep their earlier values.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        private ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        private System.ComponentModel.IContainer components = null;

        // Grid columns the charges and totals rows are written to (description, amount).
        private enum GridColNo { Desp = 3, Amount = 35 }

        public frmInvoiceDressNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills ObjInvoice from the form controls. It requires a chosen customer: with an empty
        /// SelText it shows a message, focuses the list and returns normally without changing
        /// ObjInvoice or throwing. Any exception in the rest is logged and rethrown by the catch at
        /// the end.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                #region For Control Object

                var objAcc = new ABM6_Account.Account();
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();

                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // If no sales account is selected, the cast gives null and reading Value throws a
                // NullReferenceException, which the catch logs and rethrows. The rate list combo
                // on the next lines behaves the same way.
                var objItem1 = (AmisysItem) cmbSales.SelectedItem;
                var lId = objItem1.Value;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(lId.ToString());
                ObjInvoice.RateListId__IM_RateListId = ((AmisysItem) cmbratelist.SelectedItem).Value;
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws a FormatException on a blank or non-numeric invoice number, and
                // the save stops through the catch.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text + " ,"; 
                // Only the exact text "Cash Sale" maps to "Cash". Any other text, including an
                // empty combo, is saved as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                else ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // The customer address is read fresh from the account record for the selected id,
                // not from any box on the form.
                objAcc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objAcc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // EntryDate is stamped only for a new invoice, so an edit keeps the EntryDate
                // already held in ObjInvoice. ModifiedDate is updated on every call.
                if (SaveFlag == "New") ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part drops the time of day, here and for the challan, LR and
                // order dates below.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date + " ,";

                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId);
                MasterLogString += " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText;
                MasterLogString += " Haste Name : " + ObjInvoice.HasteName + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text;
                MasterLogString = MasterLogString + txtBaleNo.Text + " ,";

        
                // The bale count is set only when the box has text, otherwise ObjInvoice keeps its
                // earlier value. Convert.ToInt16 throws an OverflowException above 32767, for
                // example for 40000.
                if (txtNoOfBales.Text != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text);
                    MasterLogString = MasterLogString + txtNoOfBales.Text + " ,";
                }
    
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The log records the picker's full value including the time, while the stored LR
                // date keeps only the date part.
                MasterLogString = MasterLogString + dtpLrDate.Value + " ,";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId + " ,";
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text);
                }
                ObjInvoice.PackedBy__IM_PackedBy = txtPackedby.Text;
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text;

                // An empty payment days box, as for a customer without credit days, saves 0.
                if (txtpymtdays.Text != null && txtpymtdays.Text.Trim() != "")
                {
                    // int.Parse accepts the leading and trailing spaces that the Trim test
                    // ignores, so " 30 " saves 30.
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                else
                {
                    ObjInvoice.PymtDays__IM_PymtDays = 0;
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text;
                MasterLogString = MasterLogString + txtTransport.Text + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text;
                MasterLogString = MasterLogString + txtDeliveryAt.Text + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text + " Set_MasterObject   End. ,";
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                // NetAmt takes the ReceivedAmount value held at this point, before
                // SetChargesAndTotal is called.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // This call comes after every header field is set and before the Cleared flag and
                // the item list are built, so the comparison below sees the amounts as this call
                // leaves them.
                SetChargesAndTotal();

                #endregion

                #region  For Data Grid Object

                // A bill larger than the received amount marks the invoice not cleared. For
                // example, bill 1000 with 600 received gives "F", and bill 1000 with 1000 received
                // gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount) ObjInvoice.Cleared__IM_Cleared = "F";
                else ObjInvoice.Cleared__IM_Cleared = "T";


                int i12 = ObjInvoice.InvoiceItemDetail.Count;
                if (i12 > 0)
                {
                    // Each pass removes one item, so after Count passes the list is empty. Walking
                    // from the last index down keeps every index valid while the list shrinks.
                    for (int i = ObjInvoice.InvoiceItemDetail.Count - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmInvoiceDressNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is scanned, but only rows marked "I" in column 10 become invoice
                // lines, and rows with any other marker are skipped. A null value in column 10
                // makes ToString throw, and the save stops through the catch.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        var objInvoiceTransaction = new ABM6_Invoice.Defination.InvoiceTransaction();

                        // Column layout read back here matches what Fillgv writes: 0 serial, 1 id,
                        // 4 item id, 5 item name, 7, 21 and 23 descriptions, 24 godown, 28 pieces,
                        // 29 cut, 31 rate type, 33 quantity, 34 rate and 35 sub total.
                        objInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        objInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        objInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        objInvoiceTransaction.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        objInvoiceTransaction.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        objInvoiceTransaction.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        objInvoiceTransaction.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {
                            objInvoiceTransaction.Godown__IT_Godown = dataGridView1[24, i].Value.ToString();
                        }
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != " ")
                        {
                            objInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != " ")
                        {
                            objInvoiceTransaction.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != " ")
                        {
                            objInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        objInvoiceTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != " ")
                        {
                            objInvoiceTransaction.Rate__IT_Rate =Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        // The sub total has no empty check, so every "I" row needs a number in
                        // column 35, which is the Amount column of GridColNo.
                        objInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(objInvoiceTransaction);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

                #endregion
            }
            catch (Exception ex)
            {
                // On any failure the message is logged and the exception rethrown, so the save
                // stops with one message instead of going on with a partly filled ObjInvoice.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }
        #region  Set Data

        /// <summary>
        /// Set to false while Fillgv inserts rows and back to true after the grid calculation. If
        /// the load fails part way, the catch leaves it false.
        /// </summary>
        private bool blnGridChanged = false;

        /// <summary>
        /// Loads the saved transactions of invoice Id into the grid and then recalculates it. Rows
        /// are inserted from index 1, so whatever row 0 holds stays on top. For example, three
        /// saved lines go to rows 1, 2 and 3 with serials 1, 2 and 3, pushing the existing rows
        /// down.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                var obList = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                obList = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                blnGridChanged = false;
                for (int i = 0; i < obList.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = i + 1;
                    // Every loaded row gets the invoice id in column 1, and Set_DataObject later
                    // reads that column back as the line's Id.
                    dataGridView1[1, i + 1].Value = Id;

                    dataGridView1[2, i + 1].Value = obList[i].GroupNo;
                    dataGridView1[3, i + 1].Value = obList[i].GrpName;
                    dataGridView1[4, i + 1].Value = obList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = obList[i].ItemName.ToString();
                    // The "I" marker is what Set_DataObject checks to collect this row back into
                    // the invoice.
                    dataGridView1[10, i + 1].Value = "I";
                    
                    dataGridView1[6, i + 1].Value = obList[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = obList[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = obList[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = obList[i].Desc4__IT_Desc4;
                    dataGridView1[24, i + 1].Value = obList[i].Godown__IT_Godown;
                    dataGridView1[31, i + 1].Value = obList[i].RateType__IT_RateType.ToString();

                    // Quantity, pieces and cut are stored as doubles while rate, sub total and
                    // stock quantity are stored as strings. Set_DataObject converts all of them
                    // through ToString, so either form is read back.
                    dataGridView1[33, i + 1].Value = (Convert.ToDouble(obList[i].InvQty__IT_InvQty.ToString()));
                    dataGridView1[28, i + 1].Value = (Convert.ToDouble(obList[i].Pcs__IT_Pcs.ToString()));
                    dataGridView1[29, i + 1].Value = (Convert.ToDouble(obList[i].Cut__IT_Cut.ToString()));
                    dataGridView1[32, i + 1].Value = (obList[i].StockQty__IT_StockQty.ToString());

                    dataGridView1[34, i + 1].Value = obList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = (obList[i].SubTotal__IT_SubTotal.ToString());
                }

                // The grid is passed by ref together with EditDirectFlag only after all rows are
                // in, so the calculation sees the complete item list.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                // Unlike Set_DataObject, this catch shows and logs the error without rethrowing,
                // so the caller continues with whatever rows were loaded before the failure.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Utility

        /// <summary>
        /// Lets only digits, backspace (code 8) and a single decimal point through. A '.' is
        /// accepted only while the box has none yet: with "12" a '.' gives "12.", and a second '.'
        /// is then blocked. The test looks at the whole text, so a '.' is still blocked when the
        /// existing dot is selected and about to be replaced. Minus signs and other characters are
        /// always blocked.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar > '9' || e.KeyChar < '0') && e.KeyChar != 8)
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
                    if ((e.KeyChar > '9' || e.KeyChar < '0') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Fill Method

        /// <summary>
        /// Reads two keys from the company INI. The design label and box are shown only when
        /// DesignVisible is exactly "T". Print preview is checked for "T" and unchecked for "F",
        /// and any other value leaves the check box as it is. The default is "T", so print preview
        /// is checked when the key is missing.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreviewFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview",
                    "T");
                string flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (flag == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The placeholder "------" with value 0 is added first and then selected. A customer with
        /// no rate list id, which alstcustomerNew_SelIndexChanged treats as 0, therefore lands back
        /// on the placeholder, and Set_DataObject saves RateListId 0 for it.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                var rcolLst = new List<ABM6_Account.Account>();

                // The rate lists come from the account group held in Program.oGlobal.RateListAcc.
                // Each one is added with its account name as the text and its account id as the
                // value.
                rcolLst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "",
                    "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (rcolLst.Count > 0)
                {
                    for (int i = 0; i < rcolLst.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(rcolLst[i].Name__AM_AccName.ToString(),
                            rcolLst[i].Id__AM_AccId));
                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Places the customer pop-up at 125 and 90 pixels from gbWork's location and sets the
        /// company and the customer group number the list uses.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme before focusing the customer list. An error is shown and logged, and
        /// the load goes on.
        /// </summary>
        private void frmInvoiceDressNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
  
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs only for a customer id above 0 with a matching account row. Transport and delivery
        /// are always overwritten. Agent, commission and rate list are replaced only when the row
        /// has a value, otherwise the previous customer's agent and commission stay in their boxes.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                if (alstcustomerNew.SelId > 0)
                {
                    var dt = new System.Data.DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                            
                        }

                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();
                        if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }
                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        }
                        double dbldisc = 0;
                        double dblOutstandingAmt = 0;
                        double dblCreditLimit = 0;
                        if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            dbldisc = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                        }

                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            dblOutstandingAmt = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }

                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            dblCreditLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }

                        // The warning appears only when a positive credit limit is set and the
                        // closing balance is strictly above it. For example, limit 50000 with
                        // closing 62000 warns, while closing 50000 does not. The warning does not
                        // block the invoice.
                        if (dblCreditLimit > 0)
                        {
                            if (dblOutstandingAmt > dblCreditLimit)
                            {
                                string MessageNote;
                                MessageNote = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + dblCreditLimit + " " + Environment.NewLine + "Outstanding Amount : " + dblOutstandingAmt + " ";
                                MessageBox.Show(MessageNote, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        string b = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                        if (b == "T")
                        {
                            // The discount goes into column 34 of the row counted 20 back from the
                            // grid's end, for example row index 5 in a 25-row grid. With fewer
                            // than 20 rows the index is negative and the indexer throws, which the
                            // catch shows and logs.
                            if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible)
                            {
                                dataGridView1[34, dataGridView1.Rows.Count - 20].Value = dbldisc;
                            }

                        }

                        int i = 0;
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            i = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }
                        // Every entry is checked and the last one whose value matches the rate
                        // list id becomes the combo's text. If none matches, the combo keeps its
                        // current selection.
                        for (int j = 0; j < cmbratelist.Items.Count; j++)
                        {
                            AmisysItem shItem = new AmisysItem();
                            shItem = (AmisysItem)cmbratelist.Items[j];
                            if (shItem.Value == i) { cmbratelist.Text = shItem.Text; }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

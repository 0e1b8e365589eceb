/*
 * Runs an invoice entry form. A grid of invoice lines is filled either from a saved invoice's
 * transactions (by invoice id) or from one or more challans, and is then recalculated by the
 * shared grid helper. When the user saves, the header controls and every grid row marked "I" in
 * column 10 are copied into the form-level ObjInvoice object, which the form keeps between calls.
 * The challan ids in strChallanId must be set before filling from challans, because both the
 * challan lines and the saved invoice's ChallanIds are taken from that field. Every method catches
 * its own exceptions, then shows the message and writes it to the exception log.
 */
#region NameSpace
using System;
using System.Windows.Forms;
using Weldano;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMCFNew : Form
    {
        public frmInvoiceMCFNew()
        {
            InitializeComponent();
        }
        #region Local Variable
        /// <summary>
        /// The challan data layer is built once per form instance from the program-wide company and
        /// global objects. The challan-filling code reads both headers and lines through it.
        /// </summary>
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New", so any other value keeps the
        /// entry date already held by ObjInvoice. ModifiedDate is refreshed on every call either
        /// way.
        /// </summary>
        public string SaveFlag = "New";
        private IContainer components = null;
        bool blnGridChanged = false;
        /// <summary>
        /// Holds the challan ids chosen for this invoice. The same string is stored as the
        /// invoice's ChallanIds and used to read the challan lines, so it must be set before
        /// Fill_DirectData_FromChallan runs.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        /// <summary>
        /// Shown as-is in the number-of-bales box when filling from challans.
        /// </summary>
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Fillgv passes this flag to the grid recalculation for loaded invoices. The challan path
        /// always passes "F" instead.
        /// </summary>
        public string EditDirectFlag = "F";
        /// <summary>
        /// Accumulates a text trail of the header values copied in Set_DataObject, which is then
        /// written to the log in a single call.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The invoice being built. Its item list is emptied and rebuilt from the grid on each
        /// Set_DataObject call.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string stringKeyValue = "";
        #endregion
        #region Set Object
        /// <summary>
        /// Copies the header controls into ObjInvoice, then rebuilds its item list from the grid. A
        /// blank customer is the only case checked up front: it shows a warning, moves focus to the
        /// customer list and returns with nothing changed. Other bad input, such as non-numeric
        /// invoice-number or payment-days text, or a missing sales item, throws; the catch reports
        /// it, and ObjInvoice is left holding whatever was assigned before the failure.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Checks
                ABM6_Account.Account accNew = new ABM6_Account.Account();
                if (alstcustomerNew.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // A null SelectedItem makes this cast give null, and reading Value then throws, so
                // a sales account must be selected before saving.
                AmisysItem o = (AmisysItem)cmbSales.SelectedItem;
                long iItem = o.Value;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(iItem.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;

                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty or non-numeric text, for example "12A", and that ends
                // the whole copy through the catch block.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Taking the date part drops the time of day, whatever the current culture is.
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                // Only the exact text "Rate" gives 'R'. Any other text, including an empty box,
                // gives 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = Convert.ToChar('R');
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = Convert.ToChar('Q');
                }
                // Only the exact text "Cash Sale" is stored as "Cash". Every other choice is
                // stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // The customer account is read again by its id so that the invoice carries the
                // account's current printing address, not whatever is in the form.
                accNew = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = accNew.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The haste id is turned into text and parsed back to an int, so an id outside the
                // int range throws here.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // The bale count is set only when the box has text, so an empty box leaves the
                // earlier value in ObjInvoice. Convert.ToInt16 throws above 32767.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // An empty commission box leaves AgentCommPer at its earlier value instead of
                // setting zero.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                // NetAmt is set from ReceivedAmount before SetChargesAndTotal runs, so it holds
                // the received amount as it stood at this point.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                SetChargesAndTotal();
                // The invoice is marked open ("F") only while the bill is larger than the amount
                // received. For example, a bill of 1000 with 400 received gives "F", while 1000
                // with 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // The existing item list is emptied before the grid rows are added again, so
                // saving twice does not duplicate lines. Removing from the last index down means
                // each removal leaves the lower positions unchanged.
                int j = ObjInvoice.InvoiceItemDetail.Count;
                if (j > 0)
                {
                    for (int p = (j - 1); p >= 0; p--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[p]);
                    }
                }

                TransactionLogString = "frmInvoiceMCFNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows with "I" in column 10 become invoice lines; other rows are skipped.
                // Reading column 10 of a row whose cell is null throws, and the catch ends the
                // loop there.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction InvTrans = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // The columns used are 0 serial number, 1 id, 4 item id, 5 item name, 7,
                        // 21 and 23 descriptions, 28 pieces, 29 cut, 31 rate type, 33 quantity, 34
                        // rate and 35 subtotal. These match the columns that the fill methods
                        // write.
                        InvTrans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        InvTrans.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        InvTrans.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        InvTrans.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        InvTrans.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        InvTrans.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        InvTrans.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        // Pieces, cut, quantity and rate are converted only when the cell is not
                        // null and is not a single space. Otherwise the new line keeps its default
                        // value.
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != " ")
                        {
                            InvTrans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != " ")
                        {
                            InvTrans.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != " ")
                        {
                            InvTrans.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        InvTrans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != " ")
                        {
                            InvTrans.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        // The subtotal has no blank check, so an empty or non-numeric subtotal
                        // cell throws and stops the loop.
                        InvTrans.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(InvTrans);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Any General SQL
        /// <summary>
        /// Loads a saved invoice's transactions into the grid and recalculates it. Rows are
        /// inserted from index 1 upward, so whatever sits at row 0 stays first. For example, three
        /// transactions become rows 1 to 3 with serial numbers 1, 2 and 3, and each row's column 1
        /// holds the invoice id passed in.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> Obj = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                Obj = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                // The flag stays false while rows are written and recalculated. It becomes true
                // only after InvoiceGridCalculate returns, so code reading it can tell a load in
                // progress from a finished grid.
                blnGridChanged = false;
                for (int i = 0; i < Obj.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = Obj[i].GroupNo;
                    dataGridView1[3, i + 1].Value = Obj[i].GrpName;
                    dataGridView1[4, i + 1].Value = Obj[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = Obj[i].ItemName.ToString();
                    // Marks the row as an item line, which is the marker Set_DataObject looks for
                    // when it copies rows back.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = Obj[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = Obj[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = Obj[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = Obj[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = Obj[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(Obj[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(Obj[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(Obj[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = Obj[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = Obj[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = Obj[i].SubTotal__IT_SubTotal.ToString();
                }
                // The grid is passed by ref so the helper can work on the form's grid directly. It
                // receives EditDirectFlag, which decides how rows loaded for editing are
                // recalculated.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Key Press Validation
        /// <summary>
        /// Lets a numeric text box accept digits, backspace (character 8) and at most one decimal
        /// point. Setting Handled to true drops the key. For example, with "12.5" already typed a
        /// second '.' is rejected, while in "12" it is accepted.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the text already in the box, so once a point is present only
                // digits and backspace pass.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (Char)8)
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (Char)8 && e.KeyChar != '.')
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region PrintPreview CheckBox
        /// <summary>
        /// Reads the print-preview and design-field settings from the company INI file under
        /// "SalesInvoiceNew". A missing DesignVisible key reads as empty and hides the design box.
        /// A missing PrintPreview key reads as "T".
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string DesignVisible = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (DesignVisible == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                // Only "T" and "F" change the checkbox. Any other stored value leaves it as the
                // designer set it.
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill Direct Data for Invoice
        /// <summary>
        /// Fills the header from the challans for the given id text, then fills the grid with their
        /// lines and recalculates it. The header takes customer, agent, haste, transport, dates and
        /// remarks from the first challan returned. An empty result makes list[0] throw, and the
        /// catch reports it before any control is changed.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> list = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan challan = new ABM6_Challan.Defination.Challan();
                // When the INI flag is "T", the customer list and challan-number box are locked so
                // the values taken from the challan cannot be edited. A missing key defaults to
                // "F" and leaves both editable.
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (custmoreFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }
                list = ObjChallanDL.Read_ChallanForInvoice(Id);
                challan = list[0];
                string Bales = "";
                string InvNO = "";
                // Joins each challan's InvoiceNumber into the challan-number box and each BaleNo
                // into the bale-number box, each followed by a comma. The trailing comma is then
                // cut off, so "A1,A2," becomes "A1,A2".
                for (int i = 0; i < list.Count; i++)
                {
                    Bales = Bales + list[i].InvoiceNumber__IM_InvoiceNo + ",";
                    InvNO = InvNO + list[i].BaleNo__IM_BaleNo + ",";
                }
                if (Bales.Length > 0)
                {
                    Bales = Bales.Substring(0, Bales.Length - 1);
                }
                if (InvNO.Length > 0)
                {
                    InvNO = InvNO.Substring(0, InvNO.Length - 1);
                }
                txtChallanNo.Text = Bales.ToString();
                txtBaleNo.Text = InvNO.ToString();
                alstcustomerNew.SelId = int.Parse(challan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = challan.CustName.ToString();
                txtLrNo.Text = challan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = (challan.OrderNo__IM_OrderNo.ToString());
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                dtpDate.Value = challan.Date__IM_Date;
                // The challan date box takes the first challan's main date, the same value as the
                // invoice date box above.
                dtpChallanDate.Value = challan.Date__IM_Date;
                dtpLrDate.Value = challan.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(challan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = challan.AgentName.ToString();
                alstHaste.SelId = challan.HasteId__IM_HasteId;
                alstHaste.SelText = challan.HasteName;
                alstDelivery.SelText = challan.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = challan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = challan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = challan.Remarks2__IM_Remarks2;
                txtTransport.Text = challan.TransportName__IM_Transport.ToString();
                alstTrasport.SelText = challan.TransportName__IM_Transport.ToString();
                ABM6_Item.ItemGroup IGobj = new ABM6_Item.ItemGroup();
                ABM6_Item.Item Iobj = new ABM6_Item.Item();
                List<ABM6_Challan.ChallanTransaction> list2 = new List<ABM6_Challan.ChallanTransaction>();
                // The lines are read using the strChallanId field, not the Id parameter, so the
                // field must already name the chosen challans.
                list2 = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                // Inserts from row 1 as Fillgv does. Column 1 holds the customer id, and the group
                // number and name come from a separate item lookup for each line.
                for (int i = 0; i < list2.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    int GrpItemNo = Convert.ToInt32(list2[i].ItemId__IT_ItemId.ToString());
                    // One item read per grid line supplies the group number and group name shown
                    // in columns 2 and 3.
                    Iobj = Program.ObjItemDL.ReadItem(GrpItemNo);
                    int GrpNo = Convert.ToInt32(Iobj.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = GrpNo;
                    dataGridView1[3, i + 1].Value = Iobj.GroupName;
                    dataGridView1[4, i + 1].Value = list2[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = list2[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = list2[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = list2[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = list2[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = list2[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = list2[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = list2[i].Desc4__IT_Desc4;
                    dataGridView1[22, i + 1].Value = list2[i].Remark2__IT_Remark2.ToString();
                    // The challan's piece count goes into both the quantity column (33) and the
                    // pieces column (28).
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(list2[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(list2[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(list2[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = list2[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = list2[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = list2[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = list2[i].SubTotal__IT_SubTotal.ToString();
                }
                // The recalculation always runs with "F" on this path, whatever EditDirectFlag
                // holds.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                // The pieces and total boxes are read from the last grid row after recalculation.
                int gridCount = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, gridCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, gridCount - 1].Value.ToString();
                dataGridView1[34, dataGridView1.Rows.Count - 29].Value = "200";
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region fill ComboBox Rate List
        /// <summary>
        /// Rebuilds the rate-list combo from the accounts in the configured rate-list group. It
        /// starts with a "------" entry whose value is 0 and selects that entry. Clearing first
        /// keeps repeated calls from adding the accounts twice.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> RateListAccountList = new List<ABM6_Account.Account>();
                RateListAccountList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (RateListAccountList.Count > 0)
                {
                    for (int i = 0; i < RateListAccountList.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(RateListAccountList[i].Name__AM_AccName.ToString(), RateListAccountList[i].Id__AM_AccId));
                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Load
        /// <summary>
        /// On load, applies the shared theme to the whole form and moves focus to the customer
        /// list, so entry starts with the customer.
        /// </summary>
        private void frmInvoiceMCFNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region alstcustomer 
        /// <summary>
        /// Sets up the customer picker before its list opens. The list is placed at the work group
        /// box's position plus 125 to the right and 90 down, and it is given the company object and
        /// the customer group number from the global settings.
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
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

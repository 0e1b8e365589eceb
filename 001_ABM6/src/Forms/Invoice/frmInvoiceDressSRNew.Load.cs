/*
 * Backs a goods-return entry form whose account combo offers only the configured goods return
 * account. Choosing a customer fills agent, transport and city, and lists that customer's pending
 * bills in DataGridView2; Fillgv instead reloads a saved invoice's item lines into dataGridView1
 * together with the bills and their earlier adjustments. Set_DataObject copies the header controls
 * and the item grid into ObjInvoice and then calls Set_TransactionData, which turns each bill row
 * with a positive adjustment into a record in ObjreferenceMLst through
 * Set_reference_transactionData. Both grids use fixed column numbers, so reading and writing code
 * must keep the same layout. Every method shows and logs its own exceptions instead of passing
 * them to the caller.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Reflection;
using ABM6_Account;
using ABM6_Item;
using ABM6_Invoice;
using ClassLibrary1;
using ABM6_reference;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressSRNew : Form
    {

        #region public variable
        public string Flag = "N";
        /// <summary>
        /// The value "New" makes Set_DataObject stamp EntryDate with the current time; any other
        /// value leaves ObjInvoice's existing EntryDate untouched.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv clears this while it writes item rows and sets it again only after the grid has
        /// been recalculated.
        /// </summary>
        bool blnGridChanged = false;
        #endregion

        #region Log Message
        /// <summary>
        /// Set_DataObject appends header values to this with += and does not reset it, so repeated
        /// calls keep adding to the text from earlier calls.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this to a start marker before its item loop and writes the whole
        /// accumulated text after each item, so each log line repeats all earlier items.
        /// </summary>
        public string TransactionLogString = "";
        #endregion

        #region object declaration
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Set_DataObject fills this invoice; its InvoiceItemDetail list is emptied and rebuilt on
        /// every call, while header fields are overwritten in place.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

        #endregion

        #region public variable
        public bool CustIndexChange = true;
        #endregion

        public frmInvoiceDressSRNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Logs start and end around applying the theme and the user rights; the start entry goes
        /// through WriteFormLog and the end entry through WriteLog.
        /// </summary>
        private void frmInvoiceDressSRNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every catch block in this form builds the same text, shows it in a message box
                // and writes it to the exception log; the method then returns normally, so the
                // caller carries on.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Holds the bill adjustment records built by Set_TransactionData; each call clears it
        /// first, so it reflects only the grid at the last call.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();

        /// <summary>
        /// Walks the bill rows of DataGridView2 and builds one record for each bill that has a
        /// positive adjustment in column 11, then adds that bill's detail lines.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();
                // Bill rows are always inserted just above the last row, so the last row is never
                // a bill; the first three rows are skipped as well, which keeps the total cell at
                // row 1 out of this loop.
                for (int i = 3; i < DataGridView2.Rows.Count - 1; i++)
                {
                    // Customer selection and Fillgv write "I" into column 0 of every bill row they
                    // add.
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        // A null or empty column 11 counts as 0, so a bill with no adjustment
                        // entered is left out.
                        double BillsAmount = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            BillsAmount = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        // Zero and negative adjustments are both skipped.
                        if (BillsAmount > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "SR";
                            // Columns 2, 3 and 4 are the bill's id, type and number, as written
                            // when the bill rows were loaded.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // Numbering follows grid position, not the count of included bills:
                            // rows 3 and 5 give RecId 1 and 3 when row 4 is skipped.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // InvoiceNo keeps the bill's own number, while No takes this form's
                            // invoice number.
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();
                            // Only the date part of the picker value is kept, which drops the
                            // time part.
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstCustomer.SelId;
                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                            }
                            // Amount is always set by this point, because passing the BillsAmount
                            // > 0 test required a non-empty column 11.
                            ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";

                            // Received so far (column 9) plus this adjustment (column 11); it
                            // stays 0 when column 9 is empty, so such a bill can only count as
                            // cleared if its amount is 0.
                            double TotReceived = 0;

                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                {
                                    TotReceived = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                                }
                            }

                            // The bill is marked cleared ("T") only when received plus this
                            // adjustment equals the bill amount exactly. For example, a bill of
                            // 1000 with 600 received and 400 adjusted is cleared. A bill with 600
                            // received and 350 adjusted stays "F". Both sides are compared as
                            // decimals, so rounding error in the double sum does not stop a match.
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null)
                            {
                                if (Convert.ToDecimal(Convert.ToDouble(DataGridView2[8, i].Value.ToString())) == Convert.ToDecimal(TotReceived))
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                // A null bill amount or a null adjustment leaves the bill
                                // uncleared.
                                ObjreferenceM.Clear__R_Clear = "F";
                            }

                            // Detail lines are attached before the record joins the list.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns columns 11 to 18 of bill row i into detail lines of the record, each posted to the
        /// cash account with sign "D"; lines are appended, so calling this twice for one record
        /// doubles them.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    // Only the exact texts "0" and "" are skipped; a value such as "0.00" passes
                    // and produces a zero-amount line.
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0"
                   && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {
                        referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceT.Type__R_Type = "SR";
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        // Column 11 gives SrNo 1 and column 18 gives SrNo 8; Fillgv reverses this
                        // by writing each amount back to column SrNo + 10.
                        ObjreferenceT.SrNo__R_SrNo = j - 10;
                        // The cash account id is read through its text form, so it must fit in an
                        // int.
                        ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjreferenceT.Flag__R_Flag = "SR";
                        if (DataGridView2[j, i].Value != null)
                        {
                            ObjreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                        }
                        else
                        {
                            ObjreferenceT.Amt__R_Amt = 0;
                        }
                        ObjreferenceT.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Get Data From Form to Object
        /// <summary>
        /// Copies the form into ObjInvoice in a fixed order: header fields and log text first, then
        /// SetChargesAndTotal, then the rebuilt item list, and last the bill adjustments. An
        /// exception at any step ends the method and leaves ObjInvoice partly filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account objAccount = new ABM6_Account.Account();
                // With nothing selected the cast gives null and reading Value throws, which stops
                // the method before any item is copied.
                AmisysItem objSales = (AmisysItem)cmbSales.SelectedItem;
                long SalesAccId = objSales.Value;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(SalesAccId.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString += "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The invoice number must be whole-number text; anything else throws here.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" gives "Cash"; any other text, including an empty
                // one, gives "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // The customer's account is read again here to take its printing address.
                objAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                // Formatting to day/month/year text and parsing it back keeps only the date;
                // DateTime.Parse reads that text with the current culture's settings.
                ObjInvoice.Date__IM_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The Haste id is converted through its text form, so it must be a whole number
                // that fits in an int.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString += " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString += " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = DateTime.Parse(dtpChallanDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = DateTime.Parse(dtpLrDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString += dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                #region Set to Object from Grid
                SetChargesAndTotal();
                // The list is emptied from the end backwards so that stale lines from an earlier
                // call are not added twice.
                int DetailCount = ObjInvoice.InvoiceItemDetail.Count;
                if (DetailCount > 0)
                {
                    for (int i = DetailCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = "frmInvoiceDressSRNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every row of dataGridView1 is checked, but only rows marked "I" in column 10 are
                // copied; Fillgv writes that marker on each item it loads.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction ObjInvoiceTransaction = new ABM6_Invoice.Defination.InvoiceTransaction();
                        ObjInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString += dataGridView1[0, i].Value.ToString() + " ,";
                        ObjInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString += " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        ObjInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString += " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjInvoiceTransaction.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString += " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        // Description 1 and Godown are copied only when non-empty, so a blank cell
                        // keeps the new object's default value.
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                            TransactionLogString += " Item Description : " + dataGridView1[6, i].Value.ToString() + " ,";
                        }
                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.Godown__IT_Godown = dataGridView1[24, i].Value.ToString();
                        }
                        // Unlike Description 1 and Godown, these cells and the numeric columns
                        // below are read with no null check.
                        ObjInvoiceTransaction.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        ObjInvoiceTransaction.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        ObjInvoiceTransaction.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();

                        // Cut is column 26, pieces 28, rate type 31, quantity 33, rate 34 and
                        // subtotal 35, the same columns Fillgv fills when it reloads an invoice.
                        ObjInvoiceTransaction.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        ObjInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString += " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        ObjInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString += " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        ObjInvoiceTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        ObjInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString += " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        ObjInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString += " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTransaction);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                #endregion

                // Bill adjustments are rebuilt last; their results go into ObjreferenceMLst, not
                // into ObjInvoice.
                Set_TransactionData();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Fill User Control
        /// <summary>
        /// Places the customer list at a fixed offset from the gbWork group box and limits it to
        /// the customer group of the current company.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = this.gbWork.Location.X + 145;
                alstCustomer.Y_Axis = this.gbWork.Location.Y + 110;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For a positive customer id, copies agent, transport and city from the customer's
        /// account, then reloads DataGridView2 with that customer's pending bills.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                string CustomerName = alstCustomer.SelText;
                long CustomerId = alstCustomer.SelId;
                // An id of 0 or less leaves every control as it was, including the bills grid.
                if (CustomerId > 0)
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    objAccount = Program.ObjAccountDL.ReadAccountNew(CustomerId);
                    // The agent id is converted through its text form, so it must be a whole
                    // number.
                    alstAgent.SelId = int.Parse(objAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAccount.AccDetails.AgentName1;                    
                    alstTrasport.SelText = objAccount.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = objAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objAccount.AccDetails.City__AD_City;

                    List<referenceM> lstRec = new List<referenceM>();
                   
                    referenceM Rec = new referenceM(Program.MyCmp2, Program.oGlobal);
                    lstRec = Rec.Read_Pending_references_RCPTPYMT_New_July_18(alstCustomer.SelId, "I", "", ""); 
                  
                    int gvRecords = lstRec.Count;
                    // Set_DataGridView runs before any bill row is added.
                    Set_DataGridView();
                    for (int i = 0; i < gvRecords; i++)
                    {
                        // Inserting at Count - 1 puts each new bill just above the last row, so
                        // that row stays at the bottom and bills keep the order of lstRec.
                        int rCount = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(rCount, 1);
                        DataGridView2[0, rCount].Value = "I";
                        // Column 1 is replaced with a check box cell that starts unchecked.
                        DataGridViewCheckBoxCell chk1 = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[rCount].Cells[1] = chk1;
                        DataGridView2[1, rCount].Value = false;
                        // Id, type, number, date, amount, amount received and amount pending go to
                        // columns 2, 3, 4, 6, 8, 9 and 10; Set_TransactionData later reads columns
                        // 2, 3, 4, 8, 9 and 11.
                        DataGridView2[2, rCount].Value = lstRec[i].Id__R_Id;
                        DataGridView2[3, rCount].Value = lstRec[i].Type__R_Type;
                        DataGridView2[4, rCount].Value = lstRec[i].No__R_No;
                        DataGridView2[5, rCount].Value = "";
                        DataGridView2[6, rCount].Value = lstRec[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, rCount].Value = "";
                        DataGridView2[8, rCount].Value = lstRec[i].Amount__R_Amt;
                        DataGridView2[9, rCount].Value = lstRec[i].TotalAmountRcvd;
                        DataGridView2[10, rCount].Value = lstRec[i].AmountPending;

                        DataGridView2.Rows[rCount].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns keyword list 2 into list items pairing each keyword's text with its id and hands
        /// them to the delivery list.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> lstkw = new List<Keyword>();
                lstkw = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> lstai = new List<AmisysItem>();
                for (int i = 0; i < lstkw.Count; i++)
                {
                    lstai.Add(new AmisysItem(lstkw[i].KeyValue__Z_KeyValue, lstkw[i].Id__Z_Id));
                }
                alstDelivery.Items = lstai;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the sales group accounts and keeps only those whose id equals the goods return
        /// account, then selects the first one kept.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                long GoodsReturnAcc = Program.oGlobal.GoodsReturnAcc;
                List<ABM6_Account.Account> lstaccount = new List<ABM6_Account.Account>();
                lstaccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (lstaccount.Count > 0)
                {
                    for (int i = 0; i < lstaccount.Count; i++)
                    {
                        if (GoodsReturnAcc == lstaccount[i].Id__AM_AccId)
                        {
                            cmbSales.Items.Add(new AmisysItem(lstaccount[i].Name__AM_AccName.ToString(), lstaccount[i].Id__AM_AccId));
                        }
                    }
                }
                if (cmbSales.Items.Count > 0)
                {
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
                else
                {
                    // When no account matches, the combo stays empty, and Set_DataObject would
                    // later fail on its selected item.
                    MessageBox.Show("Set Variable - Goods Return Account ", "Warning Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                   + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill and Calculate
        /// <summary>
        /// Reloads a saved invoice for editing. Its item lines go into dataGridView1, each item is
        /// looked up for its group, and the grid is recalculated. The customer's pending bills are
        /// then loaded into DataGridView2 with their earlier adjustments filled back in.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                int ItemId;
                int GroupNo;
                ItemGroup ObjIGroup = new ItemGroup();
                ABM6_Item.Item ObjIItem = new ABM6_Item.Item();
                List<ABM6_Invoice.Defination.InvoiceTransaction> objIT = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                objIT = objI.InvoiceItemDetail;
                blnGridChanged = false;
                for (int i = 0; i < objIT.Count; i++)
                {
                    // Items are inserted from row 1 down, so row 0 stays above them; the first
                    // item is row 1 with serial 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    ItemId = Convert.ToInt32(objIT[i].ItemId__IT_ItemId.ToString());
                    ObjIItem = Program.ObjItemDL.ReadItem(ItemId);
                    GroupNo = Convert.ToInt32(ObjIItem.GroupNo__IM_GrpNo.ToString());
                    // Every item row gets the invoice id passed in, and Set_DataObject reads it
                    // back from column 1 as the line's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = GroupNo;
                    dataGridView1[3, i + 1].Value = ObjIItem.GroupName;
                    dataGridView1[4, i + 1].Value = objIT[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objIT[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = objIT[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = objIT[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = objIT[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = objIT[i].Desc4__IT_Desc4;
                    dataGridView1[24, i + 1].Value = objIT[i].Godown__IT_Godown;

                    dataGridView1[31, i + 1].Value = objIT[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objIT[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objIT[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objIT[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(objIT[i].Cut__IT_Cut.ToString());
                    dataGridView1[29, i + 1].Value = "Mtrs.";
                    dataGridView1[32, i + 1].Value = objIT[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = objIT[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objIT[i].SubTotal__IT_SubTotal.ToString();
                }
                // blnGridChanged stays false until this recalculation has run.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
                int CustomerId = 0;
                CustomerId = alstCustomer.SelId;
                if (CustomerId > 0)
                {
                    List<referenceM> lstRec = new List<referenceM>();                   
                    referenceM Rec = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // The edit read takes this invoice's id and "SR", so bills already adjusted by
                    // this invoice come back with their detail lines.
                    lstRec = Rec.Read_Pending_references_RCPTPYMT_Edit_July_18(CustomerId, "I", Id, "", "SR");

                    int gvRecords = lstRec.Count;

                    Set_DataGridView();
                    // The total cell sits in row 1, outside the rows Set_TransactionData reads; a
                    // non-numeric txtTotal makes double.Parse throw and stops the bill loading.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;


                    for (int i = 0; i < gvRecords; i++)
                    {
                        int rCount = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(rCount, 1);
                        DataGridView2[0, rCount].Value = "I";
                        DataGridViewCheckBoxCell chk1 = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[rCount].Cells[1] = chk1;
                        DataGridView2[1, rCount].Value = false;
                        DataGridView2[2, rCount].Value = lstRec[i].Id__R_Id;
                        DataGridView2[3, rCount].Value = lstRec[i].Type__R_Type;
                        DataGridView2[4, rCount].Value = lstRec[i].No__R_No;
                        DataGridView2[5, rCount].Value = "";
                        DataGridView2[6, rCount].Value = lstRec[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, rCount].Value = "";
                        DataGridView2[8, rCount].Value = lstRec[i].Amount__R_Amt;
                        DataGridView2[9, rCount].Value = lstRec[i].TotalAmountRcvd;
                        DataGridView2[10, rCount].Value = lstRec[i].AmountPending;

                        DataGridView2.Rows[rCount].DefaultCellStyle.BackColor = Color.Pink;

                        // A bill with adjustment details gets each amount put back in the column
                        // given by its SrNo plus 10, and is shown as checked.
                        for (int j = 0; j < lstRec[i].ItemDetail.Count; j++)
                        {
                            // A detail with SrNo 1 goes to column 11, the column
                            // Set_TransactionData reads as the bill's adjustment.
                            DataGridView2[Convert.ToInt32(lstRec[i].ItemDetail[j].SrNo__R_SrNo) + 10, rCount].Value = lstRec[i].ItemDetail[j].Amt__R_Amt;
                            // Bills with no detail lines stay unchecked.
                            DataGridView2[1, rCount].Value = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region validation
        /// <summary>
        /// Lets only digits, backspace (8) and one decimal point (46) through. For example, typing
        /// '.' into "12" is accepted but typing it into "12.5" is rejected, and letters or '-' are
        /// always rejected. Because the whole text is checked, a '.' is refused even when the
        /// existing dot is selected for replacement.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region extra function
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Print preview is read from the SalesReturnNew section with "T" as default, but
                // design visibility comes from the SalesInvoiceNew section with an empty default,
                // which hides the design field.
                string PPrv = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnNew", "PrintPreview", "T");
                string Dsgn = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (Dsgn == "T")
                {
                    this.lblDesign.Visible = true;
                    this.txtDesign.Visible = true;
                }
                else
                {
                    this.lblDesign.Visible = false;
                    this.txtDesign.Visible = false;
                }
                // A print preview value other than "T" or "F" leaves the check box as it was.
                if (PPrv == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PPrv == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}

/*
 * Builds the lump sales invoice entry form: it fills the screen from a saved invoice or from
 * selected challans, and gathers the screen back into the shared ObjInvoice for saving. Fillgv and
 * Fill_DirectData_FromChallan write item rows into dataGridView1 at fixed column indexes and then
 * call AmiGridView.InvoiceGridCalculate, while Set_DataObject reads the same columns back into
 * InvoiceTransaction objects. The form state that drives these steps lives in public fields such
 * as SaveFlag, strChallanId, EditDirectFlag and SelectedChallanNo, which must be set before the
 * matching method runs. The small helpers read company INI settings, fill the rate list combo,
 * filter numeric key presses and size the customer popup. Every method catches its own exceptions,
 * shows the message and writes it to the exception log, so none of them throws to its caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Challan.DataLayer;
using ABM6_Item;
using Weldano;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using System.Linq;


namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceLump : Form
    {
        #region Declaration
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Defaults to "N"; Fill_DirectData_FromChallan declares a local of the same name, so that
        /// method leaves this field unchanged.
        /// </summary>
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this equals "New"; any other value keeps the
        /// entry date already on ObjInvoice and refreshes only the modified date.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Held false while Fillgv writes rows and set true once the grid has been recalculated.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Challan ids copied into ObjInvoice.ChallanId__IM_ChallanIds on save, and also the key
        /// Fill_DirectData_FromChallan uses to read the item rows.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        /// <summary>
        /// Copied into the number-of-bales box when the form is filled from challans.
        /// </summary>
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Passed to InvoiceGridCalculate when an existing invoice is loaded; the challan fill
        /// passes "F" in its place.
        /// </summary>
        public string EditDirectFlag = "F";
        /// <summary>
        /// Set_DataObject only appends header values to this string and never resets it, unlike
        /// TransactionLogString, which it restarts.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The invoice being built; Set_DataObject overwrites its header fields and replaces its
        /// item list on each call.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        private ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string stringKeyValue = "";
        string LogMessage;
        public int IntRow;
        public long GvId;
        public int GrpId;

        #endregion  Declaration

        #region ============ Constructor ===============
        public frmNewInvoiceLump()
        {
            InitializeComponent();
        }
        #endregion Constructor End

        #region ============ Method ===============
        /// <summary>
        /// Copies the header controls and the grid's item rows into ObjInvoice and logs what it
        /// copied. With no customer chosen it warns, focuses the customer list and returns with
        /// ObjInvoice untouched, and the caller gets no signal apart from the message box.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                ABM6_Account.Account objA2 = new ABM6_Account.Account();

                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }


                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                AmisysItem comboBoxItem1 = (AmisysItem)cmbSales.SelectedItem;
				// The sales account id is the Value of the AmisysItem currently chosen in
				// cmbSales.
				Int64 comboBoxValue1 = comboBoxItem1.Value;								
				ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(comboBoxValue1.ToString());                
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // A blank or non-numeric invoice number makes int.Parse throw; the catch reports
                // it, and ObjInvoice keeps only the fields set before this point.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" stores "Cash"; any other text, including an
                // empty box, stores "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // The customer's printing address comes from the account record rather than from
                // the form, so it reflects the account as stored when the invoice is saved.
                objA2 = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objA2.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part of the picker value drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // The bale count is set only when the box has text, so an empty box leaves the
                // previous value on ObjInvoice.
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
                // The commission percent is parsed only from non-empty text; an empty box keeps
                // whatever value ObjInvoice already holds.
                if (txtAgentComPer.Text != null)
                {
                    if (txtAgentComPer.Text.ToString() != "")
                    {
                        ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                    }
                }
                // Payment days goes through int.Parse, so an empty box throws and lands in the
                // catch.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());

                // NetAmt is taken from ReceivedAmount as it stands before SetChargesAndTotal runs
                // below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                ObjInvoice.RcvdChallan__IM_RcvdChallan = CmbYN.Text.ToString();

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // SetChargesAndTotal runs before the cleared test, so the bill amount compared
                // next is the one it has just set.
                SetChargesAndTotal();
                // Example: a bill of 1000 with 400 received stores "F"; with 1000 received, or
                // more, it stores "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                int countO = ObjInvoice.InvoiceItemDetail.Count;
                int i1;
                if (countO > 0)
                {
                    // Removing from the last index down keeps the lower indexes valid while items
                    // are taken out, and empties the list before the grid rows are added again.
                    for (i1 = countO - 1; i1 >= 0; i1--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i1]);
                    }
                }

                TransactionLogString = "frmNewInvoiceLump ~ Set_DataObject Set Transaction Data   Start. ";

                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows with "I" in column 10 become invoice items, so any other row in the
                // grid is left out of the saved list.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction objt = new InvoiceTransaction();
                        // Columns 0, 1, 4 and 5 hold serial number, id, item id and item name, the
                        // same layout Fillgv and Fill_DirectData_FromChallan write.
                        objt.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        objt.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        objt.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        objt.ItemName =dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        objt.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        objt.Extra1__IT_Extra1 = dataGridView1[11, i].Value.ToString();
                        objt.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        objt.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();

                        // A cell that holds null or a single space skips the conversion and leaves
                        // pieces at the new object's default; the same rule applies to metres,
                        // quantity and rate below.
                        if (dataGridView1[28, i].Value != null)
                        {
                            if (dataGridView1[28, i].Value.ToString() != " ")
                            {
                                objt.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }
                        }

                        if (dataGridView1[29, i].Value != null)
                        {
                            if (dataGridView1[29, i].Value.ToString() != " ")
                            {
                                objt.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            }
                        }
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";

                        if (dataGridView1[33, i].Value != null)
                        {
                            if (dataGridView1[33, i].Value.ToString() != " ")
                            {
                                objt.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                            }
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";

                        objt.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        if (dataGridView1[34, i].Value != null)
                        {
                            if (dataGridView1[34, i].Value.ToString() != " ")
                            {
                                objt.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                            }
                        }
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        // Subtotal is converted without the null or blank check used for the other
                        // numbers, so column 35 needs a number in every item row.
                        objt.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(objt);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The log call sits inside the loop, and the string keeps growing across
                        // rows, so each write holds every row gathered so far.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Loads the saved item rows of invoice Id and writes them into the grid, then recalculates
        /// it with EditDirectFlag.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<InvoiceTransaction> arrST = new List<InvoiceTransaction>();
                // The second argument to Read_TransactionNew is always 0 from this form.
                arrST = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                blnGridChanged = false;
                for (int i = 0; i < arrST.Count; i++)
                {

                    // Rows go in at index i + 1, leaving the grid's first row where it is, so the
                    // grid needs at least one row already for index 1 to be valid.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Column 1 gets the invoice id for every row here, while the challan fill
                    // stores the customer id in the same column.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = arrST[i].GroupNo;
                    dataGridView1[3, i + 1].Value = arrST[i].GrpName;
                    dataGridView1[4, i + 1].Value = arrST[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = arrST[i].ItemName.ToString();
                    // The "I" tag in column 10 is what Set_DataObject checks to take a row back as
                    // an item.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = arrST[i].Desc1__IT_Desc1;
                      dataGridView1[7, i + 1].Value = arrST[i].Desc2__IT_Desc2;
                    dataGridView1[11, i + 1].Value = arrST[i].Extra1__IT_Extra1;
                    dataGridView1[21, i + 1].Value = arrST[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = arrST[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = arrST[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(arrST[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(arrST[i].Pcs__IT_Pcs.ToString());
                    // Metres are stored as text with two decimals, for example 12.5 becomes
                    // "12.50".
                    string MtrTemp = string.Format("{0:0.00}", arrST[i].Mtrs__IT_Mtrs);
                    dataGridView1[29, i + 1].Value = MtrTemp;
                    // The pieces and metres cells show the Extra1 text from column 11 as their
                    // tooltip.
                    dataGridView1.Rows[i + 1].Cells[28].ToolTipText = dataGridView1[11, i + 1].Value.ToString();
                    dataGridView1.Rows[i + 1].Cells[29].ToolTipText = dataGridView1[11, i + 1].Value.ToString();

                    dataGridView1[32, i + 1].Value = arrST[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = arrST[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = arrST[i].SubTotal__IT_SubTotal.ToString();

                }

            // The recalculation runs once, after every row is in place.
            AmiGridView.InvoiceGridCalculate(ref dataGridView1,EditDirectFlag);
                blnGridChanged = true;

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Lets through digits, backspace (character 8) and a single decimal point, and marks every
        /// other key as handled so the box ignores it.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text has a dot, a second dot is refused: with "12.5" in the box,
                // pressing '.' sets Handled to true.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (Char)8)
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
                    // Without a dot yet, the dot is allowed along with digits and backspace, so
                    // "12" accepts '.' to become "12.".
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (Char)8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Applies two SalesInvoiceNew settings from the company INI file: whether the design box
        /// is shown and whether print preview starts checked.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string value = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                // DesignVisible defaults to an empty string, so the design label and box stay
                // hidden unless the setting is exactly "T".
                string value1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (value1 == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }

                // PrintPreview defaults to "T" when absent; any value other than "T" or "F" leaves
                // the checkbox in its current state.
                if (value == "T")
                {
                    chkPrintPreview.Checked = true;

                }
                else if (value == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the invoice header from the challans read for Id and fills the grid with their
        /// item rows, then shows the totals in txtP and txtTotal.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {

                List<ABM6_Challan.Defination.Challan> challanCollec = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan challanObj = new ABM6_Challan.Defination.Challan();

                // When custmoreFlag is "T" the customer and challan number boxes are locked, so
                // the values taken from the challan cannot be changed here.
                string Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (Flag == "T")
                {
                    alstcustomerNew.Enabled = false;

                    txtChallanNo.Enabled = false;
                }
                else
                {

                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }
                challanCollec = ObjChallanDL.Read_ChallanForInvoice(Id);
                // The header fields come from the first challan returned; an empty result makes
                // this index throw, and the catch reports it after only the enable state has
                // changed.
                challanObj = challanCollec[0];
                string stringChallanNo = "";
                string stringBaleNo = "";
                // The challan numbers are taken from each challan's InvoiceNumber field and joined
                // with commas, as are the bale numbers.
                for (int i = 0; i < challanCollec.Count; i++)
                {
                    stringChallanNo = stringChallanNo + challanCollec[i].InvoiceNumber__IM_InvoiceNo + ",";
                    stringBaleNo = stringBaleNo + challanCollec[i].BaleNo__IM_BaleNo + ",";
                }
                // Dropping the last character removes the trailing comma, so "C1,C2," becomes
                // "C1,C2"; when nothing was added the length is 0 and the string stays empty.
                if (stringChallanNo.Length > 0)
                {
                    stringChallanNo = stringChallanNo.Substring(0, stringChallanNo.Length - 1);
                }
                if (stringBaleNo.Length > 0)
                {
                    stringBaleNo = stringBaleNo.Substring(0, stringBaleNo.Length - 1);
                }
                txtChallanNo.Text = stringChallanNo.ToString();
                txtBaleNo.Text = stringBaleNo.ToString();
                alstcustomerNew.SelId = int.Parse(challanObj.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = challanObj.CustName.ToString();
                txtLrNo.Text =  challanObj.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = challanObj.OrderNo__IM_OrderNo.ToString();
                // The number of bales is set from SelectedChallanNo, not from the challan records.
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                dtpDate.Value = challanObj.Date__IM_Date;
                // Invoice date and challan date both take the first challan's date.
                dtpChallanDate.Value = challanObj.Date__IM_Date;
                dtpLrDate.Value = challanObj.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(challanObj.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = challanObj.AgentName.ToString();
                alstHaste.SelId = challanObj.HasteId__IM_HasteId;
                alstHaste.SelText = challanObj.HasteName;
                alstTrasport.SelText = challanObj.TransportName__IM_Transport.ToString();
                txtTransport.Text = challanObj.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = challanObj.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = challanObj.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = challanObj.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = challanObj.Remarks2__IM_Remarks2;
                

                ItemGroup objIG = new ItemGroup();
                ABM6_Item.Item objI = new ABM6_Item.Item();
                List<ChallanTransaction> TdetailA = new List<ChallanTransaction>();
                // The item rows are read with strChallanId and not the Id argument, so
                // strChallanId must be set before this method is called.
                TdetailA = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int ItemId;
                int GroupNo;
                for (int i = 0; i < TdetailA.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = (i + 1);
                    ItemId = Convert.ToInt32(TdetailA[i].ItemId__IT_ItemId.ToString());
                    // Each row reads its item record to get the group number and group name, so
                    // the fill costs one item read per row.
                    objI = Program.ObjItemDL.ReadItem(ItemId);
                    GroupNo = Convert.ToInt32(objI.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = GroupNo;
                    dataGridView1[3, i + 1].Value = objI.GroupName;
                    dataGridView1[4, i + 1].Value = TdetailA[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = TdetailA[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = TdetailA[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = TdetailA[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = TdetailA[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = TdetailA[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = TdetailA[i].Desc3__IT_Desc3.ToString();

                    dataGridView1[23, i + 1].Value = TdetailA[i].Desc4__IT_Desc4;

                    dataGridView1[22, i + 1].Value = TdetailA[i].Remark2__IT_Remark2.ToString();

                    // Column 33 is first set to the pieces as a double, then set again below to
                    // the pieces text, which is the value it ends with.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(TdetailA[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(TdetailA[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(TdetailA[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = TdetailA[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = TdetailA[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = TdetailA[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = TdetailA[i].SubTotal__IT_SubTotal.ToString();
                }
                // The grid is recalculated with "F" here, whatever EditDirectFlag holds.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                int irow = dataGridView1.Rows.Count;
                // After the recalculation the pieces in column 28 and the subtotal in column 35 of
                // the grid's last row are copied into txtP and txtTotal.
                txtP.Text = dataGridView1[28, irow - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, irow - 1].Value.ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds cmbratelist from the accounts under the group in Program.oGlobal.RateListAcc,
        /// with a "------" entry of value 0 first.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {

                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> CollectionA = new List<ABM6_Account.Account>();
                // Only the group argument is filled in; the other three filters are passed as
                // empty strings.
                CollectionA = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (CollectionA.Count > 0)
                {
                    for (int i = 0; i < CollectionA.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(CollectionA[i].Name__AM_AccName.ToString(), CollectionA[i].Id__AM_AccId));
                    }
                }
                // The box starts on the "------" entry, so no rate list is chosen until the user
                // picks one.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion End Method

        #region ============= Event ==============
        /// <summary>
        /// Applies the theme and puts focus on the customer list when the form loads; the start is
        /// written with WriteFormLog and the end with WriteLog.
        /// </summary>
        private void frmNewInvoiceLump_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Sets where the customer popup opens and how big it is: 30 pixels right of the control's
        /// left edge, level with its top, 500 by 500.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = this.alstcustomerNew.Location.X + 30;
                alstcustomerNew.Y_Axis = this.alstcustomerNew.Location.Y;

                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion Event End
    }
}

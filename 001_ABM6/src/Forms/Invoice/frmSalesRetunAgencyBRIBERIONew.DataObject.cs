/*
 * Runs a sales return entry form whose records are typed "SR". The first activation resets the
 * form, takes the next SR number and builds the grid and lists. Set_DataObject copies header
 * controls and marked rows of dataGridView1 into the shared ObjInvoice, then calls
 * Set_TransactionData, which turns marked rows of DataGridView2 into referenceM records in
 * ObjreferenceMLst, each filled with referenceT lines by Set_reference_transactionData. Both
 * objects live as long as the form and are refilled on each call. Every method catches its own
 * exceptions, shows and logs them, and leaves whatever was already filled in place.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using ABM6_reference;
using System.Collections.Generic;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyBRIBERIONew : System.Windows.Forms.Form
    {
        public frmSalesRetunAgencyBRIBERIONew()
        {
            InitializeComponent();
        }

        #region  Variable Declaration ...


        /// <summary>
        /// Used by Set_DataObject as a log buffer: header values are appended as "name: value , "
        /// pairs and written once, then the text is reset and rebuilt for each item row.
        /// </summary>
        public string MasterString = "";
        public string TransactionString = "";
        /// <summary>
        /// Kept for the life of the form and filled again by each Set_DataObject call, so any
        /// property that call skips keeps its value from the previous call.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// When "New", Set_DataObject stamps the entry date; when "View", the first activation
        /// disables btnSave.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "N";
        /// <summary>
        /// False while AddColumns rebuilds the grid and true once the layout call returns; if that
        /// call throws, it stays false.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set on the first activation so that the setup in the Activated handler runs once per
        /// form instance.
        /// </summary>
        bool blnFormInitialised = false;
        public bool CustIndexChange = true;
        InvoiceTransaction ObjInvTran = new InvoiceTransaction();
        /// <summary>
        /// Emptied and refilled by Set_TransactionData, one referenceM for each DataGridView2 row
        /// it accepts.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        int UpdateSrNo = 0;

        #endregion

        #region Event...

        /// <summary>
        /// Applies the theme and the user rights as soon as the form loads; both are applied again
        /// in the Activated handler after the grid and lists are built.
        /// </summary>
        private void frmSalesRetunAgencyBRIBERIONew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Excp)
            {
                // The message joins the form name, the method name, the exception text and its
                // source; it is both shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Excp.Message + " Source : " + Excp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Activated fires every time the window regains focus. This block clears the form,
        /// fetches a new number and builds the grid only on the first activation after Load.
        /// </summary>
        private void frmSalesRetunAgencyBRIBERIONew_Activated(object sender, EventArgs e)
        {
            try
            {
                // Later activations return here, so switching back to the form keeps the entered
                // data and does not take a new number.
                if (blnFormInitialised)
                {
                    return;
                }
                // The flag is set before the work, so even if a later step throws, the setup is
                // not attempted again on the next activation.
                blnFormInitialised = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }

                // The form is cleared before the new number is written, so the number is not wiped
                // afterwards.
                Clear();
                int InvNo = 0;

                // The number is shown as text and later read back with int.Parse by
                // Set_DataObject, so txtInvNo must keep holding plain integer text.
                InvNo = Program.ObjInvoiceDL.GetInvNoTypeWise("SR");
                txtInvNo.Text = InvNo.ToString();

                // With CancelButton set, pressing Esc clicks btnCancel.
                CancelButton = btnCancel;
                Fill_ComboUnit();
                Fill_ComboItemGrp();

                AddColumns();

                Fill_ComboTransport();
                cmbTransport.Height = 21;
                // The station list is rebuilt with two fixed entries, and index 0, "Out Station",
                // is the default; Set_DataObject saves the chosen text as Remarks2.
                cmbStation.Items.Clear();
                cmbStation.Items.Add("Out Station");
                cmbStation.Items.Add("Local");
                cmbStation.Text = cmbStation.Items[0].ToString();
                alstCustParty.Focus();
                // The total box is made editable and styled here, after Clear has run.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

                // The theme and user rights are reapplied here, after the grid columns and list
                // items have been added.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                string strPrintPreview = "";
                // Reads key "PrintPreview" of section "InvoiceAgencyNew" in the company INI file,
                // with "T" as the default, so a missing key turns preview on.
                strPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintPreview", "T");
                // The test is exact and case-sensitive: "T" checks the box, while "t", "F" or any
                // other text leaves it unchecked.
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Excp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Excp.Message + " Source : " + Excp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region  Function...

        /// <summary>
        /// Rebuilds the item grid from scratch: the old rows and columns are removed, and the named
        /// layout is applied through Weldano.AmiGridView.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // No blank new-row line is shown, so rows are added only by code.
                dataGridView1.AllowUserToAddRows = false;

                // The layout is passed by ref because the helper works on the grid variable
                // itself.
                Weldano.AmiGridView.SetGridViewInvoice("SalesReturnAgencyNew", ref dataGridView1);

                blnGridChanged = true;
                // Row 0 must exist after the layout call. It is hidden, not removed, so
                // Set_DataObject still visits it and skips it unless its column 10 holds "I".
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception Excp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Excp.Message + " Source : " + Excp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Rebuilds ObjreferenceMLst from DataGridView2. A row is taken only when column 0 is "I"
        /// and column 11 holds an amount above zero. Any exception ends the whole loop, and the
        /// list keeps the records added so far.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();
                int count = DataGridView2.Rows.Count;
                // Rows 0 to 2 and the last row are never read as entries; row 0 supplies account
                // ids to Set_reference_transactionData. With 10 rows, the loop visits rows 3 to 8.
                for (int i = 3; i < count - 1; i++)
                {
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        double gridAmount = 0;
                        // An empty or null column 11 leaves the amount at 0, so the row is
                        // skipped.
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            gridAmount = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        // Zero and negative amounts in column 11 are skipped as well.
                        if (gridAmount > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "SR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // The record number counts from the first data row: row 3 gives RecId
                            // 1 and row 8 gives RecId 6.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // Only the date part is kept, so the time of day is dropped.
                            ObjreferenceM.Date__R_Date = dtpInvoiceDate.Value.Date;
                            // The customer goes in the first account id and the supplier in the
                            // second, taken from the selections on this form.
                            ObjreferenceM.AccId__R_AccId = alstCustomer1.SelId;                            
                            ObjreferenceM.Acc2Id__R_Acc2Id = alstSupplier1.SelId;

                            // If column 19 is empty, Amount keeps whatever value the new
                            // referenceM starts with, and the words on the next step are built
                            // from that value.
                            if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            }
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";

                            // The cleared total is column 9 plus column 19, and it is counted only
                            // when columns 9 and 11 are both filled. For example, 600 and 400 give
                            // 1000; an empty column 9 gives 0 even when column 19 has a value.
                            double CldAmt = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                {
                                    CldAmt = Convert.ToDouble(DataGridView2[9, i].Value.ToString());
                                    if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                                    {
                                        CldAmt += Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                    }
                                }
                            }

                            // This checks only for null. If either cell is null, the bill is
                            // recorded as not cleared.
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null)
                            {
                                // The bill is marked cleared when column 8 equals the cleared
                                // total exactly. For example, 1000 against 600 + 400 gives "T",
                                // and 1000 against 600 + 300 gives "F". The comparison is made on
                                // decimals of 15 significant digits, so binary rounding of the sum is ignored.
                                if (Convert.ToDecimal(Convert.ToDouble(DataGridView2[8, i].Value.ToString())) == Convert.ToDecimal(CldAmt))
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
                                ObjreferenceM.Clear__R_Clear = "F";
                            }

                            // The per-account lines are attached before the record is added to the
                            // list. If the helper throws, it catches the error itself, so the
                            // record is still added with the lines made so far.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (Exception Excp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Excp.Message + " Source : " + Excp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Adds to ObjreferenceM one referenceT for each filled cell in columns 11 to 18 of row i,
        /// at most eight lines. The account of each line comes from the same column in row 0.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {

            try
            {
                // Example: column 13 holds 250 and row 0, column 13 holds "45", which gives SrNo
                // 3, AccId 45 and Amt 250.
                for (int j = 11; j <= 18; j++)
                {
                    // The zero test compares text, so only the exact text "0" is skipped. A cell
                    // reading "0.00" passes and gives a line with amount 0.
                    if ((DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != ""))
                    {
                        referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceT.Type__R_Type = "SR";
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        ObjreferenceT.SrNo__R_SrNo = j - 10;
                        // Row 0 must hold integer text in every column that has an amount;
                        // otherwise int.Parse throws and the remaining columns of this row are not
                        // read.
                        ObjreferenceT.AccId__R_AccId = int.Parse(DataGridView2[j, 0].Value.ToString());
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

                        // Lines are appended in column order, so SrNo rises from 1 upward, with
                        // gaps where cells were empty.
                        ObjreferenceM.ItemDetail.Add(ObjreferenceT);                    
                    }
                }

            }
            catch (Exception Excp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Excp.Message + " Source : " + Excp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Copies the header controls into ObjInvoice and logs them, sets charges and totals,
        /// rebuilds the item list from dataGridView1, and then rebuilds the reference records. The
        /// method returns nothing, so a caller cannot tell an early stop or a caught error from
        /// success.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account objAccount = new ABM6_Account.Account();


                // Without a customer party the method stops here. Only the user and year have been
                // updated at that point, and no items or reference records are rebuilt.
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }
                ObjInvoice.PartyId__IM_CPartyId = alstCustParty.SelId;
                MasterString = " FrmInvoiceNew ~ SetDataObject  Party Id : " + ObjInvoice.PartyId__IM_CPartyId + " , ";

                ObjInvoice.CustomerId__IM_CustId = alstCustomer1.SelId;
                MasterString = MasterString + "CustomerId: " + ObjInvoice.CustomerId__IM_CustId + " , ";

                ObjInvoice.Prefix__IM_Prefix = txtprifix.Text.ToString();

                ObjInvoice.SuppPartyId__IM_SPartyId = alstSupplierParty.SelId;
                MasterString = MasterString + "IM_SPartyId: " + ObjInvoice.SuppPartyId__IM_SPartyId + " , ";

                ObjInvoice.Suffix__IM_Suffix = "SR";
                ObjInvoice.SuppId__IM_SuppId = alstSupplier1.SelId;
                MasterString = MasterString + "IM_SuppId: " + ObjInvoice.SuppId__IM_SuppId + " , ";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterString = MasterString + "IM_AgentId: " + ObjInvoice.AgentId__IM_AgentId + " , ";

                // txtInvNo must hold integer text; anything else throws, and the catch ends the
                // method before items are rebuilt.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterString = MasterString + "IM_InvNo: " + ObjInvoice.InvNo__IM_InvNo + " , ";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterString = MasterString + "IM_InvoiceNo: " + ObjInvoice.InvoiceNumber__IM_InvoiceNo + " , ";

                // A value assigned from dtpEntryDate further down replaces this one, so in every
                // mode the stored entry date ends up being that picker's date.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                ObjInvoice.Date__IM_Date = dtpInvoiceDate.Value.Date;
                MasterString = MasterString + "IM_Date: " + ObjInvoice.Date__IM_Date + " , ";

                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text;
                MasterString = MasterString + "IM_CustRefNo: " + ObjInvoice.CustRefNo__IM_CustRefNo + " , ";

                ObjInvoice.EntryDate__IM_EntryDate = dtpEntryDate.Value.Date;
                MasterString = MasterString + "IM_EntryDate: " + ObjInvoice.EntryDate__IM_EntryDate + " , ";

                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                MasterString = MasterString + "IM_OrderNo: " + ObjInvoice.OrderNo__IM_OrderNo + " , ";

                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                MasterString = MasterString + "IM_OrderDate: " + ObjInvoice.OrderDate__IM_OrderDate + " , ";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterString = MasterString + "IM_ChallanNo: " + ObjInvoice.ChallanNo__IM_ChallanNo + " , ";

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpEntryDate.Value.Date;
                MasterString = MasterString + "IM_ChallanDate: " + ObjInvoice.ChallanDate__IM_ChallanDate + " , ";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterString = MasterString + "IM_LRNo: " + ObjInvoice.LRNo__IM_LRNo + " , ";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterString = MasterString + "IM_LRDate: " + ObjInvoice.LRDate__IM_LRDate + " , ";

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text;
                MasterString = MasterString + "IM_Transport: " + ObjInvoice.TransportName__IM_Transport + " , ";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterString = MasterString + "IM_Remarks1: " + ObjInvoice.Remarks1__IM_Remarks1 + " , ";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text;
                MasterString = MasterString + "IM_BaleNo: " + ObjInvoice.BaleNo__IM_BaleNo + " , ";

                // The customer account is read only to copy its printing address into the invoice,
                // and the supplier account is read the same way below.
                objAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer1.SelId));
                // An empty box leaves the commission from an earlier call on the reused
                // ObjInvoice, and does not reset it to 0.
                if (txtCommPer.Text != null && txtCommPer.Text.ToString() != "")
                {
                    ObjInvoice.CommPer__IM_CommPer = Convert.ToDouble(txtCommPer.Text.ToString());
                }
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                ObjInvoice.From__IM_From = txtfrom.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.CustomerAdd__IM_CustAdd = objAccount.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();
                MasterString = MasterString + "IM_CustAdd: " + ObjInvoice.CustomerAdd__IM_CustAdd + " , ";

                objAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstSupplier1.SelId));
                ObjInvoice.SuppAdd__IM_SuppAdd = objAccount.AccDetails.PrintingAddress__AD_PrintingAddress;

                ObjInvoice.Remarks2__IM_Remarks2 = cmbStation.Text.ToString();
                MasterString = MasterString + "IM_Remarks2: " + ObjInvoice.Remarks2__IM_Remarks2;

                // An empty box stores 0. Other text must be a whole number, so "2.5" throws and is
                // caught.
                if (txtNoOfBales.Text == "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = 0;
                }
                else
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBales.Text);
                }
                MasterString = MasterString + "IM_NoOfBale: " + ObjInvoice.NoOFBale__IM_NoOfBale + " , ";

                // The collected header text is written between blank lines so each block stands
                // apart in the log.
                Program.oGlobal.objLog.WriteLog(System.Environment.NewLine);
                Program.oGlobal.objLog.WriteLog(MasterString);
                Program.oGlobal.objLog.WriteLog(System.Environment.NewLine);

                SetChargesAndTotal();

                // The old item list is emptied before it is refilled, so repeated calls do not
                // duplicate items.
                int NoOfItems = ObjInvoice.InvoiceItemDetail.Count;

                if (NoOfItems > 0)
                {
                    // Items are removed from the last index down, so the indexes still to be
                    // removed stay valid as the list shrinks.
                    for (int n = NoOfItems - 1; n >= 0; n--)
                    {

                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[n]);
                    }
                }

                // Every row, including the hidden row 0, must have a non-null column 10, because
                // it is converted to text before the test.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].Cells[10].Value.ToString() == "I")
                    {
                        // The buffer is reset for each row, since the header text has already been
                        // written.
                        MasterString = "frmSalesRetunAgencyBRIBERIONew ~ Set_DataObject ~";
                        InvoiceTransaction objInvoiceTran = new InvoiceTransaction();

                        // This cell is converted as an object, so a null value becomes 0. The
                        // numeric cells that follow go through ToString, so they must be non-null
                        // and numeric.
                        objInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value);
                        MasterString = MasterString + "IT_SrNo: " + objInvoiceTran.SrNo__IT_SrNo + " , ";

                        objInvoiceTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        MasterString = MasterString + "IT_Id: " + objInvoiceTran.Id__IT_Id + " , ";

                        objInvoiceTran.GrpName = dataGridView1[3, i].Value.ToString();
                        MasterString = MasterString + "GrpName: " + objInvoiceTran.GrpName + " , ";

                        objInvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        MasterString = MasterString + "IT_ItemId: " + objInvoiceTran.ItemId__IT_ItemId + " , ";

                        // The unit is set only when the cell is non-null; otherwise it keeps the
                        // new transaction's starting value.
                        if (dataGridView1[6, i].Value != null)
                        {
                            objInvoiceTran.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                        }
                        objInvoiceTran.ItemName = dataGridView1[5, i].Value.ToString();
                        MasterString = MasterString + "ItemName: " + objInvoiceTran.ItemName + " , ";

                        objInvoiceTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        MasterString = MasterString + "IT_Pcs: " + objInvoiceTran.Pcs__IT_Pcs + " , ";

                        objInvoiceTran.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        MasterString = MasterString + "IT_StockQty: " + objInvoiceTran.StockQty__IT_StockQty + " , ";

                        objInvoiceTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        MasterString = MasterString + "IT_InvQty: " + objInvoiceTran.InvQty__IT_InvQty + " , ";

                        objInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        MasterString = MasterString + "IT_Rate: " + objInvoiceTran.Rate__IT_Rate + " , ";

                        objInvoiceTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        MasterString = MasterString + "IT_SubTotal: " + objInvoiceTran.SubTotal__IT_SubTotal + " , ";

                        // Desc2 is checked only for null, so an empty string is stored. The other
                        // descriptions and the cut are skipped when empty.
                        if (dataGridView1[12, i].Value != null)
                        {
                            objInvoiceTran.Desc2__IT_Desc2 = dataGridView1[12, i].Value.ToString();
                        }

                        if (dataGridView1[27, i].Value != null && dataGridView1[27, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Desc1__IT_Desc1 = dataGridView1[27, i].Value.ToString();
                        }
                        if (dataGridView1[25, i].Value != null && dataGridView1[25, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Desc3__IT_Desc3 = dataGridView1[25, i].Value.ToString();
                        }
                        if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Cut__IT_Cut = Convert.ToDouble(dataGridView1[30, i].Value.ToString());
                        }
                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Desc4__IT_Desc4 = dataGridView1[26, i].Value.ToString();
                        }

                        Program.oGlobal.objLog.WriteLog(System.Environment.NewLine);
                        Program.oGlobal.objLog.WriteLog(MasterString);
                        Program.oGlobal.objLog.WriteLog(System.Environment.NewLine);

                        ObjInvoice.InvoiceItemDetail.Add(objInvoiceTran);
                    }
                }
                // The reference records are rebuilt only after the whole item loop succeeds; an
                // error in any item row skips this call.
                Set_TransactionData();
            }
            catch (Exception Excp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Excp.Message + " Source : " + Excp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Asks whether a duplicate item may be entered. No moves focus back to alstItem, and Yes
        /// does nothing more. The answer is neither returned nor stored.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    alstItem.Focus();
                    return;
                }
                else
                {
                }
            }
            catch (Exception Excp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Excp.Message + " Source : " + Excp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}

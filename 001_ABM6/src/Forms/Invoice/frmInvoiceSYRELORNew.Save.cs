/*
 * Backs a sales return entry form: loading a saved return into the controls, resetting the
 * controls and the summary grid, validating and saving the entry, and printing it afterwards.
 * Everything goes through the shared ObjInvoice object and Program.ObjInvoiceDL. A save validates
 * the header fields, then calls Set_DataObject, then checks the item list and bill amount, then
 * calls Save_SalesReturn in "New" or "Edit" mode according to SaveFlag. After that the grids are
 * rebuilt and a print may be offered. Printing first writes one report row per chosen copy type,
 * then prints the first chosen report or shows it in the viewer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using LorraTor;
using ClassLibrary1;
using ABM_6.Reports.Master;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSYRELORNew : Form
    {
        #region properties

        /// <summary>
        /// Direct_Print_AfterSave overwrites this before each use, so it holds the copy label most
        /// recently passed to the report insert.
        /// </summary>
        public string Originaldup = "Origional";
        #endregion
        #region functions
        /// <summary>
        /// Fills the form from the saved record Id for editing. The customer list is locked so the
        /// record's customer cannot be changed. Any exception, including an id too large for
        /// int.Parse, is shown in a message box and logged, and the controls stay partly filled.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                alstCustomer.Enabled = false;
                // Every later assignment reads from this freshly loaded ObjInvoice, which replaces
                // whatever object the form held before.
                this.ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);

                this.txtid.Text = (Convert.ToInt64(this.ObjInvoice.Id__IM_Id).ToString());
                this.alstCustomer.SelId = int.Parse(this.ObjInvoice.CustomerId__IM_CustId.ToString());
                this.alstCustomer.SelText = this.ObjInvoice.CustName.ToString();
                this.dtpDate.Value = this.ObjInvoice.Date__IM_Date;
                AmisysItem item;
                // Selects the sales account by comparing each item's Value with the stored account
                // id. If no item matches, cmbSales keeps its current text; if several match, the
                // last one wins.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    item = new AmisysItem();
                    item = (AmisysItem)this.cmbSales.Items[i];
                    if (item.Value == this.ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        this.cmbSales.Text = item.Text;
                    }
                }
                // Only the exact stored value "Cash" maps to "Cash Sale". Any other value,
                // including an empty one, shows "Credit Sale".
                if (this.ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                this.txtSuffix.Text = this.ObjInvoice.Suffix__IM_Suffix;
                this.txtPrefix.Text = this.ObjInvoice.Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text = this.ObjInvoice.InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text = this.ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                this.txtChallanNo.Text = this.ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                this.txtLrNo.Text = this.ObjInvoice.LRNo__IM_LRNo.ToString();
                this.txtBaleNo.Text = this.ObjInvoice.BaleNo__IM_BaleNo.ToString();
                this.dtpChallanDate.Value = this.ObjInvoice.ChallanDate__IM_ChallanDate;
                this.alstAgent.SelId = int.Parse(this.ObjInvoice.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = this.ObjInvoice.AgentName.ToString();
                this.alstHaste.SelId = this.ObjInvoice.HasteId__IM_HasteId;
                this.alstHaste.SelText = this.ObjInvoice.HasteName;
                this.alstTrasport.SelText = this.ObjInvoice.TransportName__IM_Transport.ToString();
                this.txtTransport.Text = this.ObjInvoice.TransportName__IM_Transport.ToString();
                this.alstDelivery.SelText = this.ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtDeliveryAt.Text = this.ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = this.ObjInvoice.Remarks1__IM_Remarks1;
                // Fillgv loads the rows and FillSetChargesAndTotal runs next. The stored BillAmt
                // is then written over txtTotal, so the figure on screen is the saved amount
                // rather than anything recomputed here.
                this.Fillgv(Id, ObjInvoice);
                this.FillSetChargesAndTotal();
                this.txtTotal.Text = this.ObjInvoice.BillAmt__IM_BillAmt.ToString();
                this.blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds DataGridView2 from the "selesReturnBillNew" layout and seeds its four fixed
        /// rows: a hidden row 0, then "Total On A/c.", "On A/c." and "Total" labels in column 4.
        /// User row adding is turned off, so rows 0 to 3 must come from the layout helper; an index
        /// error otherwise is caught and logged.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                this.DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                // Row 0 is shown while its cells are seeded and hidden again at the end, so only
                // the three labelled rows stay visible.
                this.DataGridView2.Rows[0].Visible = true;
                this.DataGridView2[0/*col*/, 0/*row*/].Value = 0;
                this.DataGridView2[1/*col*/, 0/*row*/].Value = "";

                this.DataGridView2[0, 1/*row*/].Value = 0;
                this.DataGridView2[4, 1/*row*/].Value = "Total On A/c.";

                this.DataGridView2[0, 2/*row*/].Value = 0;
                this.DataGridView2[4, 2/*row*/].Value = "On A/c.";

                this.DataGridView2[0, 3].Value = 0;
                this.DataGridView2[4, 3].Value = "Total";
                this.DataGridView2.Rows[0].Visible = false;
                this.blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the form for a new entry. After the generic clear it restores the defaults:
        /// suffix "SR", empty pick lists, reloaded sales and group combos, and a Credit/Cash combo
        /// rebuilt with "Credit Sale" as the first item and the selection.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The grid-changed flag is cleared before anything else, so the control resets
                // below start from a clean flag.
                this.blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                this.txtSuffix.Text = "SR";
                this.alstCustomer.Clear();
                this.alstAgent.SelId = 0;
                this.alstAgent.SelText = "";
                this.alstTrasport.Clear();
                this.alstDelivery.Clear();
                this.txtChallanNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtRemarks.Text = "";
                this.txtTransport.Text = "";
                this.fill_comboSales();
                this.Fill_ComboItemGrp();
                this.alstHaste.SelText = "";
                this.txtBaleNo.Text = "";
                this.alstCustomer.SelId = 0;
                this.alstCustomer.SelText = "";
                // The items are cleared before they are added, so repeated clears never duplicate
                // "Credit Sale" or "Cash Sale".
                this.cmbCashCredit.Items.Clear();
                this.cmbCashCredit.Items.Add("Credit Sale");
                this.cmbCashCredit.Items.Add("Cash Sale");
                this.cmbCashCredit.Text = this.cmbCashCredit.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Validates and saves the sales return, then offers printing. Each failed check shows a
        /// warning, focuses the offending control and returns without saving. Exceptions, such as a
        /// non-numeric txtInvNo reaching int.Parse, are shown and logged by the outer catch.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long lngId = 0;
            // "T" means nothing has failed yet; a failed save sets it to "F", which suppresses the
            // print prompt further down.
            string blnSaveStatus = "T";
            string strMessage = "";
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // An empty sales account text blocks the save before any date or customer check
                // runs.
                if(cmbSales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Goods Return Account ","Warning Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }
                string Message = "";
                // Each of the three dates (bill, challan, LR) must pass Validate_Date_License,
                // which fills Message with the text to show. Message is reset before each call so
                // one date's text does not carry into the next.
                if (!MyString.Validate_Date_License(this.dtpDate.Value, ref Message))
                {
                    MessageBox.Show(Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.dtpDate.Focus();
                    return;
                }

                Message = "";
                if (!MyString.Validate_Date_License(this.dtpChallanDate.Value, ref Message))
                {
                    MessageBox.Show(Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.dtpChallanDate.Focus();
                    return;
                }

                Message = "";
                if (!MyString.Validate_Date_License(this.dtpLrDate.Value, ref Message))
                {
                    MessageBox.Show(Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.dtpLrDate.Focus();
                    return;
                }

                if (alstCustomer.SelId == 0)
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.alstCustomer.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice> InvoiceObjectLst = new List<ABM6_Invoice.Defination.Invoice>();

                //Check for Duplicate Bill No
                int iVoucherNo = int.Parse(this.txtInvNo.Text.ToString());
                // Prefix, suffix and number are checked together, with GvId passed alongside them.
                // A hit stops the save before the form's data is copied into ObjInvoice.
                bool Flag = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(this.txtPrefix.Text.ToString(), this.txtSuffix.Text, int.Parse(this.txtInvNo.Text.ToString()), this.GvId);
                if (Flag)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtInvNo.Focus();
                    return;
                }

                // The item-count and bill-amount checks that follow read ObjInvoice, so this call
                // must come before them.
                this.Set_DataObject();


                if (this.ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cmbGroup.Focus();
                    return;
                }
                // Both zero and negative totals are rejected.
                if (this.ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                if (SaveFlag == "New")
                {
                    this.ObjInvoice.SaveFlag = "New";
                    this.ObjInvoice.WhereCondition = "";
                    // New records are saved with an empty WhereCondition. Edit mode below sets it
                    // to the record key instead.
                    lngId = Program.ObjInvoiceDL.Save_SalesReturn(this.ObjInvoice, ObjreferenceMLst);


                    // This is tested before the success check, so a return of 9 always gets the
                    // already-exists message and never counts as a saved record id.
                    if (lngId == 9)
                    {
                        string Mssg = "Bill No " + iVoucherNo.ToString() + "   Already Exists " + Environment.NewLine;

                        switch (MessageBox.Show(Mssg + " Do you want to incerement bill no from " + iVoucherNo.ToString() + " to " + (iVoucherNo + 1).ToString() + " ???", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                this.txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                this.txtInvNo.Text = (iVoucherNo + 1).ToString();
                                // Answering Yes bumps the number by one (for example 105 becomes
                                // 106) and reruns this handler from the top, so every validation
                                // repeats. If 106 is also taken the question appears again. The
                                // return after the switch keeps this outer call from reaching the
                                // print prompt a second time.
                                this.btnSave_Click(sender, e);
                                break;
                            default:
                                break;
                        }
                        return;
                    }
                    if (lngId > 0)
                    {

                        LogMessage = "Record Saved Successfully.";

                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Clear_Controls();
                    }
                    else
                    {

                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        blnSaveStatus = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    ItemId = Convert.ToInt64(this.ObjInvoice.Id__IM_Id.ToString());
                    this.ObjInvoice.SaveFlag = "Edit";
                    // The update targets the loaded record's key, for example "IM_Id=42" when
                    // Id__IM_Id is 42.
                    this.ObjInvoice.WhereCondition = "IM_Id=" + this.ObjInvoice.Id__IM_Id;
                    lngId = Program.ObjInvoiceDL.Save_SalesReturn(this.ObjInvoice, ObjreferenceMLst);


                    if (lngId == 9)
                    {
                        string Mssg = "Bill No " + iVoucherNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(Mssg);
                        this.txtInvNo.Focus();
                        return;
                    }
                    // Edit mode counts only values above 1 as success, while new mode accepts any
                    // value above 0. A result of 1 here reports "not updated" but still passes the
                    // grid rebuild check below.
                    if (lngId > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Clear_Controls();
                        // The form closes right after an edit succeeds, but the code below this
                        // point still runs, including the grid rebuild and the print prompt.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        blnSaveStatus = "F";
                    }
                }
                this.blnGridChanged = false;
                // The grids are rebuilt from scratch with new columns and the fixed summary rows
                // whenever the save call returned a positive value.
                if (lngId > 0)
                {
                    this.dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    this.DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    this.AddColumns();
                    this.Set_DataGridView();
                }


                // After a successful save, blnSaveStatus is replaced here by the INI print setting.
                // The print prompt shows unless the save failed or that setting itself reads "F".
                if (blnSaveStatus != "F")
                    blnSaveStatus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnNew", "PrintFlag", "Invoice");

                // The value read from the INI file is passed to Direct_Print_AfterSave as its
                // PrintFlag. The default "Invoice" takes the copy-type branch there.
                if (blnSaveStatus != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:

                            this.Direct_Print_AfterSave(lngId, blnSaveStatus);
                            break;
                        case DialogResult.No:
                            break;
                    }
                }

                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region printfunctions
        /// <summary>
        /// Prepares report rows for record Id and prints them, or shows them in a preview. The work
        /// starts with Delete_rpt_invoice(0), so it runs before any new rows are inserted. itemType
        /// and ReportNameInvoice are form fields, so when PrintFlag is not "Invoice" they keep the
        /// values set by an earlier print.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                int rv = this.dataGridView1.Rows.Count;
                string SelectionFormula = "";
                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice InvoiceObject = new ABM6_Invoice.Defination.Invoice();
                char PrintAmt = 'T';
                // SelectionFormula first holds the InvTypeOption setting. It is reset to "" before
                // the inserts and reaches them empty.
                SelectionFormula = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (SelectionFormula.ToString() == "T")
                    {
                        // With the option set to "T", a modal dialog chooses the copy types and
                        // report names. Closing it with nothing chosen (an empty itemType) ends
                        // the print without inserting anything.
                        frmInvoiceMultiTypeNew f = new frmInvoiceMultiTypeNew();
                        f.SectionName = "SalesReturnList";
                        f.ShowDialog();
                        itemType = f.item;
                        ReportNameInvoice = f.ReportNameInvoice;
                        f.Dispose();

                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Without the dialog there is a single "Original" copy, printed with the
                        // "RInvoiceD" report.
                        Originaldup = "Original";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { "RInvoiceD" };
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                SelectionFormula = "";

                // The initial 'T' is never used; every insert receives 'Y'.
                PrintAmt = 'Y';

                if (PrintFlag == "Invoice")
                {
                    // One insert runs per chosen copy type, each with PrintFlag "SalesReturnList".
                    // For example, choosing Original and Duplicate inserts two sets of rows for
                    // the same Id.
                    for (int s = 0; s < itemType.Length; s++)
                    {
                        PrintFlag = "SalesReturnList";
                        Originaldup = itemType[s].ToString();
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, SelectionFormula, PrintFlag, PrintAmt);
                    }
                }

                rptViewerCustomer frmrptViewer1 = new rptViewerCustomer();

                // Only the first report name is used, for both the viewer and direct printing; for
                // example "RInvoiceD" becomes "RInvoiceD.rpt".
                frmrptViewer1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string a = ReportNameInvoice[0].ToString() + ".rpt";
                frmrptViewer1.ReportPath = Program.oGlobal.RptPath;
                frmrptViewer1.ParameterFieldCount = 3;
                // Only the first of the ten slots is filled, with the machine id, while the
                // parameter count passed is 3.
                string[] x1 = new string[10];
                x1[0] = Program.oGlobal.MacId.ToString();
                // An unchecked preview box sends the report straight to the printer through the
                // static call. A checked box opens the viewer instead.
                if (!chkPrintPreview.Checked)
                    rptViewerCustomer.MyDirect_PrintToPrinter(a, Program.oGlobal.RptPath, 3, x1);
                else if (chkPrintPreview.Checked)
                {

                    frmrptViewer1.item[0] = Program.oGlobal.MacId.ToString();

                    frmrptViewer1.Show();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Splits strPerc into five comma-separated parts (IsCGST, GST rate, IsGstAdd, cess amount,
        /// remainder) and writes them into row intRow of dataGridView1. A string with fewer than
        /// four commas makes IndexOf return -1, Substring throws, and the empty catch leaves the
        /// row partly written with no message.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strtemp = "";
                strtemp = strPerc;
                // Each step takes the text before the next comma, then keeps the rest. The rest's
                // length is the current length minus the taken field minus one for the comma.
                // Trace for "Y,18,N,2.5,#" (length 12): "Y", then "18,N,2.5,#" (length 10), "18",
                // then "N,2.5,#", "N", then "2.5,#", "2.5", and finally "#".
                string strIsCGST = strtemp.Substring(0, strtemp.IndexOf(","));
                strtemp = strtemp.Substring(strtemp.IndexOf(",") + 1, (strtemp.Length - strIsCGST.Length - 1));
                string strGstRate = strtemp.Substring(0, strtemp.IndexOf(","));
                double decEditRoundOff = Convert.ToDouble(strGstRate);
                strtemp = strtemp.Substring(strtemp.IndexOf(",") + 1, (strtemp.Length - strGstRate.Length - 1));
                string strIsGstAdd = strtemp.Substring(0, strtemp.IndexOf(","));
                strtemp = strtemp.Substring(strtemp.IndexOf(",") + 1, (strtemp.Length - strIsGstAdd.Length - 1));
                string strcessAmt = strtemp.Substring(0, strtemp.IndexOf(","));
                strtemp = strtemp.Substring(strtemp.IndexOf(",") + 1, (strtemp.Length - strcessAmt.Length - 1));
                string strExtra = strtemp;

                // Columns 31, 5, 34 and 2 receive the first four parts in order; column 2 gets the
                // cess part.
                dataGridView1[31/*IsCGST*/, intRow/* inrow*/].Value = strIsCGST;
                dataGridView1[5/*GstRate*/, intRow/* inrow*/].Value = decEditRoundOff.ToString();
                dataGridView1[34/* IsGstAdd*/, intRow/* inrow*/].Value = strIsGstAdd;
                dataGridView1[2/*GstAmt*/, intRow/* inrow*/].Value = strcessAmt;
                // A remainder of "#" leaves IsGstAdd unchanged. Any other remainder is appended to
                // it, so "N" with remainder "X" becomes "NX", and any extra commas in the
                // remainder stay in that text.
                if (strExtra == "#")
                {
                    dataGridView1[34/* IsGstAdd*/, intRow/* inrow*/].Value = strIsGstAdd;
                }
                else
                {
                    dataGridView1[34/* IsGstAdd*/, intRow/* inrow*/].Value = (strIsGstAdd + strExtra);
                }
            }
            catch (Exception e)
            {
            }
        }
    }
}

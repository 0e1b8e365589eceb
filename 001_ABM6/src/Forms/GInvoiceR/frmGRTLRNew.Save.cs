/*
 * Loads a stored invoice into the form, validates and saves it, prints challan-style reports and
 * copies a grid row back into the item-entry controls for editing. Fill_ControlsWithData reads the
 * invoice into the shared ObjInvoice, fills the header controls, then builds the grid and
 * recalculates totals. btnSave_Click relies on Set_DataObject to fill ObjInvoice from the controls
 * before it checks and saves it with Save_SalesReturn, and then it clears and rebuilds the form.
 * Form fields shared across these methods include ObjInvoice, SaveFlag, GvId, blnGridChanged,
 * Flag, IntRow and LogMessage.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using System.Reflection;
using LorraTor;
using ABM6_reference;

using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Logging;
using Excel = Microsoft.Office.Interop.Excel;

#endregion

namespace ABM_6.Forms.GInvoiceR
{
    // =====================================================================================
    // MODULE:      1. Sales -> Direct Sales -> Sales Invoice 
    //           2. Sales -> Sales Order -> Bill 
    // =====================================================================================
    public partial class frmGRTLRNew : Form
    {
        #region Variable   ------------



        #endregion close

        #region Fill_ControlsWithData   ------------


        /// <summary>
        /// Reads invoice Id with type "I" into ObjInvoice and copies its header values into the
        /// controls in order. Any exception stops the fill at that point and is shown and logged,
        /// so controls set before the failure keep their new values.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");

                // int.Parse on the customer id's text throws for a non-integer value, and the
                // catch below then ends the whole fill.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // The challan id counts as present only when it is non-null, non-empty and not
                // "0". EditDirectFlag is set to "T" then and is not reset to anything otherwise.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                { EditDirectFlag = "T"; }


                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;


                // Each rate-list item is cast to AmisysItem, so a non-AmisysItem entry throws. The
                // loop does not break, so when several items share the stored id the last match
                // sets the text.
                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {
                    // The new object is replaced at once by the cast item on the next line.
                    AmisysItem objItem = new AmisysItem();
                    objItem = (AmisysItem)cmbratelist.Items[i];

                    if (objItem.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = objItem.Text;
                    }
                }

                // Only the exact value "Cash" maps to "Cash Sale". Any other value, null included,
                // shows "Credit Sale". Both strings match the items Clear_Controls adds.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }


                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                // txtInvNo was set on the line above, which fires txtInvNo_TextChanged and
                // overwrites the invoice and challan numbers. These two lines run after it, so the
                // stored values win over the generated ones.
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;

                // The LR date is copied only when an LR number exists. Otherwise dtpLrDate keeps
                // whatever value it already had.
                if(txtLrNo.Text!="")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                // Haste id and name are assigned directly, without the int.Parse used for customer
                // and agent.
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;

                // CommFlag 'Q' shows "Qty" and any other character shows "Rate". These match the
                // two cmbComm items Clear_Controls adds.
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }

                // The grid is filled first because the charges fill and the GST calculation below
                // work on its rows.
                Fillgv(Id, ObjInvoice);
                // blnGridChanged stays false while charges are filled and GST totals recalculated,
                // and it is set true only afterwards.
                blnGridChanged = false;
                FillSetChargesAndTotal();
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                // The total is read from column 55 of the last grid row. With an empty grid the
                // row index is -1, which throws and is caught below.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Clear_Controls   ------------
        /// <summary>
        /// Resets every control through the theme helper, starts a new empty Invoice and then
        /// rebuilds the fixed combo lists with their first item selected. btnSave_Click calls it
        /// after each save attempt that gets past validation.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                // A fresh Invoice keeps values from the previous record out of the next save.
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                alstcustomerNew.Clear();

                alstAgent.SelId = 0; alstAgent.SelText = "";

                alstHaste.Clear();

                txtChallanNo.Text = ""; txtRemarks.Text = "";

                // Each list is cleared before items are added, so repeated calls never duplicate
                // entries. Index 0 becomes the default, here "Cash Sale".
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();

                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();
                // Fill_ControlsWithData writes the stored Remarks3 value into this combo's Text,
                // so these three labels are the values it expects.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion close

        #region btnSave_Click   ------------
        /// <summary>
        /// Checks run in a fixed order: the licence date, the duplicate number, Set_DataObject, the
        /// item count, the zero bill amount and received versus bill amount. Any failed check
        /// returns before anything is saved and leaves the form untouched.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                #region for ini
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                Int64 intflg = 0;
                string strDeactiveMessage = "";
                // The validator fills strDeactiveMessage by ref, and that text is what the user
                // sees when the date is rejected.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strDeactiveMessage))
                {
                    MessageBox.Show(strDeactiveMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus(); return;
                }


                List<ABM6_Invoice.Defination.Invoice> InvoiceLst = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on an empty or non-numeric invoice number. The outer catch then
                // shows the error and nothing is saved.
                int IntREfNo = int.Parse(txtInvNo.Text.ToString());

                // GvId is passed along with the prefix, suffix and number.
                bool DuplicateInvNo = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);

                if (DuplicateInvNo)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus(); return;
                }

                // ObjInvoice must be filled from the controls here before the item-count and
                // amount checks below read it.
                if (!Set_DataObject()) { return; }

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save",
                        "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtBarCode.Focus();
                    return;
                }

                // A zero bill amount is saved only when the user answers Yes. Any other answer
                // returns.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    { }
                    else
                        return;
                }

                // For example, a bill of 1000 with 1200 received is blocked, while 1000 received
                // against 1000 passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.",
                        "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                #endregion

                // A SaveFlag other than "New" or "Edit" skips both branches. intflg then stays 0,
                // so the form is cleared but the grids are not rebuilt.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); alstcustomerNew.Focus(); return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";


                    // This code reads the return value of 9 as a duplicate bill number, above 0 as
                    // saved and anything else as not saved.
                    intflg = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);

                    // This check must come before the > 0 test, because 9 is also positive and
                    // would otherwise be reported as saved.
                    if (intflg == 9) // for Duplicate Bill no  
                    {
                        string strMsg1 = "Bill No " + IntREfNo.ToString() + "   Already Exists " + Environment.NewLine;

                        strMsg1 = strMsg1 + " Do you want to incerement bill no from " + IntREfNo.ToString() + " to " + (IntREfNo + 1).ToString() + " ???";

                        DialogResult resDlg = MessageBox.Show(strMsg1, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (resDlg)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus(); return;
                            case DialogResult.Yes:
                                {
                                    // For example, if 105 is taken, the text becomes 106. That
                                    // fires txtInvNo_TextChanged to regenerate the invoice and
                                    // challan numbers, and the recursive call repeats every check
                                    // and the save. The return stops this call from going on to
                                    // the success and clear steps.
                                    txtInvNo.Text = (IntREfNo + 1).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                                }
                        }
                    }

                    if (intflg > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {

                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); alstcustomerNew.Focus(); return;
                    }

                    // GvId takes the loaded invoice's id, and WhereCondition limits the update to
                    // that IM_Id row.
                    GvId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    intflg = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);

                    // In edit mode a duplicate number is only reported. No increment is offered
                    // and the form stays as it is.
                    if (intflg == 9)
                    {
                        string strMsg1 = "Bill No " + IntREfNo.ToString() + "   Already Exists " + Environment.NewLine; 
                        MessageBox.Show(strMsg1);
                        txtInvNo.Focus();
                        return;
                    }

                    else if (intflg > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }


                }
                // Every path that reaches here clears the controls. The grids are rebuilt only
                // when intflg is positive.
                blnGridChanged = false;
                Clear_Controls();
                if (intflg > 0)
                {
                    // Rows and columns are both removed, so AddColumns must recreate the columns
                    // before Set_DataGridView lays out the grid again.
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                    Set_DataGridView();
                }
                alstcustomerNew.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion close

        #region Print_Invoice_New   ------------
        /// <summary>
        /// Opens DeliveryChallanReport.Rpt with HeaderVisible always "Y". It passes the given ids,
        /// a DMFactor read from the company INI file, the company name, the GST number, fixed state
        /// values and the GST charges group as named report parameters.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ start");

            rptViewer objPrint = new rptViewer();

            string HeaderVisible = "Y";
            objPrint.ReportName = "DeliveryChallanReport.Rpt";
            objPrint.ReportPath = Program.oGlobal.RptPath;

            // DirectPrint is set to "T" only when preview is unchecked. Otherwise it keeps
            // rptViewer's own default.
            if (!chkPrintPreview.Checked) { objPrint.DirectPrint = "T"; }

            // The value comes from section ChallanList, key MaxCounter1, and falls back to "20"
            // when the key is absent.
            string StrDmfactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> List = new List<AmisysItem>();
            List.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            List.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            List.Add(new AmisysItem("DMFactor", 0, StrDmfactor, 0));
            List.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            List.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
            List.Add(new AmisysItem("State", 0, "Gujarat", 0));
            List.Add(new AmisysItem("StateCode", 0, "24", 0));
            List.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

            objPrint.ParameterList = List;
            objPrint.Show();

            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ End");
        }
        #endregion close

        #region Print_DelivaryChallan_Double   ------------
        /// <summary>
        /// Flag chooses the report and header. "Challan" uses rptDeliveryChallanReport with the
        /// delivery-challan header. "Challan-Double" uses DeliveryChallanReportDouble. "Transport"
        /// uses rptTransportCopy. Any other value keeps rptDeliveryChallanReport with the
        /// packing-slip header. Unlike Print_Invoice1, no GST or state parameters are passed.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            string HeaderVisible = "N";
            // The header block is shown only when ChkWithAddress is checked.
            if (ChkWithAddress.Checked)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            string Header = "D E L I V E R Y  C H A L L A N";
            rptViewer objPrint = new rptViewer();
            objPrint.ReportName = "rptDeliveryChallanReport.Rpt";

            if (Flag == "Challan" || Flag == "Transport")
            {
                Header = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                objPrint.ReportName = "DeliveryChallanReportDouble.Rpt";
                Header = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                Header = "P A C K I N G   S L I P";
            }
            objPrint.ReportPath = Program.oGlobal.RptPath;

           
            // The Transport report name is set after the branch above, so it keeps the
            // delivery-challan header chosen there.
            if (Flag == "Transport")
            {
                objPrint.ReportName = "rptTransportCopy.Rpt";
            }

           
            if (!chkPrintPreview.Checked) { objPrint.DirectPrint = "T"; }


            string StrDmfactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> List = new List<AmisysItem>();
            List.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            List.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            List.Add(new AmisysItem("DMFactor", 0, StrDmfactor, 0));
            List.Add(new AmisysItem("Header", 0, Header, 0));
            List.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            objPrint.ParameterList = List;
            objPrint.Show();
        }
        #endregion close


        #region btnCancel_Click   ------------
        /// <summary>
        /// When the INI key Common/CloseWindowProbing is "T", or missing because the default is
        /// "T", the form closes only after a Yes answer. Any other value closes it without asking.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {

                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    { }
                    else
                        return;
                }

                Close();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion close

        #region txtInvNo_TextChanged   ------------
        /// <summary>
        /// Empty text gives 0. Non-numeric text makes Convert.ToInt32 throw, and the catch then
        /// shows a message for each such change. The challan number always mirrors the invoice
        /// number typed here.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int prefixNo = 0;
                if (txtInvNo.Text.Length > 0)
                { prefixNo = Convert.ToInt32(txtInvNo.Text); }

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(prefixNo);
                txtChallanNo.Text = prefixNo.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion close

        #region Fill_Controls_From_GridView   ------------

        /// <summary>
        /// The current row is copied into the item-entry controls only when three things hold.
        /// Column 10 must be non-empty and equal to "I", and column 1 must not contain "T". A null
        /// CurrentRow throws on dr.Index and is caught below.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {

                // The new row object is replaced at once by CurrentRow.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {

                    string strFlag = dataGridView1[1, dr.Index].Value.ToString();
                    if (!strFlag.Contains("T"))
                    {

                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {

                            IntRow = dr.Index;
                            txtBarCode.Text = dataGridView1[3, dr.Index].Value.ToString();
                            int IntItemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            string strItem = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = strItem.ToString();
                            alstItem.SelId = IntItemId;

                            // Only columns 6, 12 and 40 are checked for null. A null value in any
                            // other copied column throws from ToString and leaves the copy half
                            // done.
                            if (dataGridView1[6, dr.Index].Value != null && dataGridView1[6, dr.Index].Value.ToString() != "")
                            { txtSrNo.Text = dataGridView1[6, dr.Index].Value.ToString(); }

                           
                            txtGodown.Text = dataGridView1[7, dr.Index].Value.ToString();
                            txtIPacking.Text = dataGridView1[8, dr.Index].Value.ToString();
                            txtMrp.Text = dataGridView1[9, dr.Index].Value.ToString();
                            txtRateNetAmt.Text = dataGridView1[13, dr.Index].Value.ToString();
                            txtColor.Text = dataGridView1[23, dr.Index].Value.ToString();
                            txtOffer.Text = dataGridView1[24, dr.Index].Value.ToString();
                            // The HSN id comes from column 12 and its text from column 11. They
                            // are set only when the id cell has a value.
                            if (dataGridView1[12, dr.Index].Value != null && dataGridView1[12, dr.Index].Value.ToString() != "")
                            { alstHSNCode.SelId = long.Parse(dataGridView1[12, dr.Index].Value.ToString()); alstHSNCode.SelText = dataGridView1[11, dr.Index].Value.ToString(); }
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                            if (dataGridView1[40, dr.Index].Value != null && dataGridView1[40, dr.Index].Value.ToString() != "")
                            {
                                txtDiscper.Text = dataGridView1[40, dr.Index].Value.ToString();
                            }
                            txtcgstper.Text = dataGridView1[46, dr.Index].Value.ToString();
                            txtsgstper.Text = dataGridView1[48, dr.Index].Value.ToString();
                            txtIgstPer.Text = dataGridView1[50, dr.Index].Value.ToString();

                            // Flag becomes "E" and IntRow is recorded only when the row passes the
                            // filters. Rows that are skipped leave both unchanged.
                            Flag = "E";
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion close

        #region dataGridView1_DoubleClick   ------------
        /// <summary>
        /// The button text changes to "&amp;Edit" before the filters in Fill_Controls_From_GridView
        /// run, so it changes even when the row is not copied. The ampersand makes Alt+E the
        /// button's access key.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "&Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion close

        #region alstTrasport_Load   ------------
        /// <summary>
        /// Empty handler, so the load event has no effect.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {            
        }
        #endregion close

        #region txtChallanNo_TextChanged   ------------
        /// <summary>
        /// Empty handler. The challan number text is set from txtInvNo_TextChanged and
        /// Fill_ControlsWithData instead.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion close
        

    }
}

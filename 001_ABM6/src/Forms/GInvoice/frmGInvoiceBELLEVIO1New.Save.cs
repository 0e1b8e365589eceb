/*
 * Saves a sales invoice from the form, prints it, and loads grid rows back into the entry controls
 * for editing. btnSave_Click runs its checks in order: date licence, duplicate number, sales
 * account, item count and amounts. It then fills ObjInvoice through Set_DataObject and passes it
 * to Program.ObjInvoiceDL.Save_BELLEVIO with SaveFlag "New" or "Edit". After the save it rebuilds
 * the grid, calls Get_InvNo, and may print through Print_Invoice1 or Print_DelivaryChallan_Double
 * based on company INI entries. Each event handler catches exceptions, shows them in a message box
 * and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Voucher;
using ClassLibrary1;


using Excel = Microsoft.Office.Interop.Excel;


using System.Reflection;
using System.Data.SqlClient;

using System.Xml.Serialization;

using ABM6_Invoice.Defination;

using System.Linq.Expressions;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIO1New : Form
    {
        /// <summary>
        /// Each check below returns early and leaves the form as it is, so the user can correct the
        /// field that was focused and press Save again. The order matters: Set_DataObject must run
        /// before the item-count and amount checks, because those checks read ObjInvoice.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // svId holds the result of Save_BELLEVIO. The value 9 is handled as a number clash,
            // and the later steps treat values above zero as success. blnSaveFlag becomes "F" when
            // a save fails, which suppresses the print prompt and the automatic close.
            long svId = 0;
            string blnSaveFlag = "T";
            string strMessage = "";

            List<ABM6_Invoice.Defination.Invoice> lst = null;
            int NewInvNo;
            bool dupInvno;
            long dd;
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                    "() ~   Start.  SaveFlag : " + SaveFlag);

                svId = 0;
                blnSaveFlag = "T";
                strMessage = "";

                // strMessage is passed by ref so the validator can fill in the text that is shown
                // when the date is rejected.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strMessage))
                {
                    MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }


                lst = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on empty or non-numeric text; the catch block below turns that
                // into a logged error message.
                NewInvNo = int.Parse(txtInvNo.Text.ToString());
                // The duplicate check passes GvId, so in edit mode the record's own number does
                // not count as a clash.
                dupInvno = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text,
              txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);

                if (dupInvno)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                dd = long.Parse(cmbSales.SelectedValue.ToString());


                // The two accounts RateDiffAcc and GoodsReturnAcc are treated as "no sales account
                // chosen". The user may confirm and go on; answering No logs the refusal and
                // returns focus to cmbSales.
                if (dd == Program.oGlobal.RateDiffAcc || dd == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult dialogResult = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                    }
                    else if (dialogResult == DialogResult.No)
                    {
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                  "() ~   You are Not Selected SalesAccount. You Want To Save this Record : NO");

                        cmbSales.Focus();
                        return;
                    }
                }
                if (Set_DataObject() == false)
                {
                    return;
                }

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtBarCode.Focus();
                    return;
                }

                // A zero bill amount is allowed only when the user confirms it. A received amount
                // greater than the bill is always rejected.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                    }
                    else if (dialogResult == DialogResult.No)
                    {
                        return;
                    }
                }
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                if (SaveFlag == "New")
                {

                    // An empty SelText on the customer list means no customer is selected, so the
                    // save is refused. The Edit branch repeats the same check.
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }


                    ObjInvoice.SaveFlag = "New";
                    // For a new record the where condition is blank. In edit mode it is set to
                    // "IM_Id=" plus the record id, so the update targets that row.
                    ObjInvoice.WhereCondition = "";

                    svId = Program.ObjInvoiceDL.Save_BELLEVIO(ObjInvoice, "SalesInvoiceNew");

                    // A result of 9 means the number was taken at save time, for example by
                    // another entry made after the duplicate check. Answering Yes bumps the
                    // number, e.g. 15 to 16, and calls this handler again. That call rechecks and
                    // saves on its own, and the return stops this call from running the post-save
                    // steps a second time.
                    if (svId == 9)
                    {
                        strMessage = "Bill No " + NewInvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        strMessage += " Do you want to incerement bill no from " + NewInvNo.ToString() + " to " + (NewInvNo + 1).ToString() + " ???";

                        switch (MessageBox.Show(strMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                // Setting txtInvNo.Text also fires txtInvNo_TextChanged, which
                                // refreshes txtInvoiceNo and txtChallanNo before the retry runs.
                                txtInvNo.Text = (NewInvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }

                    if (svId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";

                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        // On success the entry controls are cleared for the next invoice. On
                        // failure they are kept, so the user can try again.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        blnSaveFlag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {

                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }

                    // GvId is refreshed from the loaded record's id before saving, keeping it
                    // consistent with the where condition built next.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    svId = Program.ObjInvoiceDL.Save_BELLEVIO(ObjInvoice, "SalesInvoiceNew");

                    // In edit mode a number clash is only reported. The number is not incremented,
                    // because the record already exists.
                    if (svId == 9)
                    {
                        strMessage = "Bill No " + NewInvNo.ToString() + "   Already Exists " + Environment.NewLine;

                        MessageBox.Show(strMessage);
                        txtInvNo.Focus();
                        return;

                    }
                    if (svId > 1)
                    {
                        LogMessage = "Record Update Successfully.";

                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // A successful update closes the form. The steps after this still run in
                        // the same call.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        blnSaveFlag = "F";
                    }
                }

                // The grid-changed marker is reset whatever the save outcome was.
                blnGridChanged = false;

                // The grid is emptied and its columns rebuilt only after a save that returned an
                // id above zero. A failed save keeps the rows on screen.
                if(svId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();

                    this.AddColumns();
                }
                

                // Get_InvNo runs after every save attempt that reaches this point, successful or
                // not.
                Get_InvNo();


                alstcustomerNew.Focus();



                // The saved record's id is passed to the report as its id parameter.
                long cntID = svId;

                // Both reads use the PrintFlag key in the SalesInvoiceNew section. When the entry
                // is missing, PrintPrompt falls back to "F", so no print prompt appears, and
                // PrintFlag falls back to "InvoiceD".
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");

                string PrintPrompt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                // The print prompt appears only after a successful save and when printing is not
                // switched off in the INI file.
                if (blnSaveFlag != "F" && PrintPrompt != "F")
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to Print Invoice ? ", " ",
                             MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                    }
                    else if (dialogResult == DialogResult.No)
                    {
                        // Declining to print closes the form when it was opened with DirectFlag
                        // "T". The return skips the end-of-method log line and the final close
                        // check.
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }

                    // A PrintFlag of "Challan" prints the delivery challan layout. Any other value
                    // prints through Print_Invoice1.
                    if (PrintFlag == "Challan")
                    {
                        Print_DelivaryChallan_Double(cntID.ToString(), PrintFlag);
                    }
                    else
                    {
                        Print_Invoice1(cntID.ToString());
                    }
                }
                else
                {
                    alstcustomerNew.Focus();
                }

                if (blnSaveFlag == "F")
                {
                    alstcustomerNew.Focus();
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                        "() ~   End.");

                // In direct mode the form closes after a successful save. A failed save keeps it
                // open for correction.
                if (DirectFlag == "T" && blnSaveFlag != "F")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds a report viewer for the given record ids and shows it. The report reads its
        /// settings from named parameters.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ start");

            ABM_6.Reports.Master.rptViewer ObjReportViewer = new ABM_6.Reports.Master.rptViewer();
            string strHeaderVisible = "Y";

            ObjReportViewer.ReportName = "DeliveryChallanReport.Rpt";
            ObjReportViewer.ReportPath = Program.oGlobal.RptPath;
            // When print preview is unchecked, DirectPrint is set to "T" so the viewer prints
            // directly instead of showing a preview.
            if (chkPrintPreview.Checked == false)
            {
                ObjReportViewer.DirectPrint = "T";
            }

            // MaxCounter1 in the ChallanList section is read as text, with "20" as the default,
            // and passed unchanged as the DMFactor parameter.
            string mxctr1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> ParameterList = new List<AmisysItem>();
            ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
            ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            ParameterList.Add(new AmisysItem("DMFactor", 0, mxctr1, 0));
            ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

            ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
            // State and StateCode are fixed values passed to the report on every print.
            ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
            ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
            ParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));           
            
            ObjReportViewer.ParameterList = ParameterList;
            ObjReportViewer.Show();

            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ End");
        }

        /// <summary>
        /// Chooses the report file and header text from Flag. "Challan" gives
        /// rptDeliveryChallanReport.Rpt with the delivery challan header. "Challan-Double" gives
        /// DeliveryChallanReportDouble.Rpt. "Transport" gives rptTransportCopy.Rpt with the
        /// delivery challan header. Any other value gives rptDeliveryChallanReport.Rpt with the
        /// packing slip header.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            string strHeaderVisible = "N";
            // The address-header parameter follows the ChkWithAddress checkbox: "Y" when it is
            // checked, "N" otherwise.
            if (ChkWithAddress.Checked == true)
            {
                strHeaderVisible = "Y";
            }
            else
            {
                strHeaderVisible = "N";
            }
            string strHeader = "D E L I V E R Y  C H A L L A N";


            ABM_6.Reports.Master.rptViewer ObjReportViewer = new ABM_6.Reports.Master.rptViewer();
            ObjReportViewer.ReportName = "rptDeliveryChallanReport.Rpt";
            if (Flag == "Challan" || Flag == "Transport")
            {
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                ObjReportViewer.ReportName = "DeliveryChallanReportDouble.Rpt";
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                strHeader = "P A C K I N G   S L I P";
            }

            ObjReportViewer.ReportPath = Program.oGlobal.RptPath;

            // This check runs after the first branch, so "Transport" overrides the report name set
            // there while keeping the challan header.
            if (Flag == "Transport")
            {
                ObjReportViewer.ReportName = "rptTransportCopy.Rpt";
            }

            if (chkPrintPreview.Checked == false)
            {
                ObjReportViewer.DirectPrint = "T";
            }


            // The same MaxCounter1 setting used by Print_Invoice1 goes to the report as DMFactor,
            // again with a default of "20".
            string mxrn = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> ParameterList = new List<AmisysItem>();
            ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
            ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            ParameterList.Add(new AmisysItem("DMFactor", 0, mxrn, 0));
            ParameterList.Add(new AmisysItem("Header", 0, strHeader, 0));
            ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            ObjReportViewer.ParameterList = ParameterList;
            ObjReportViewer.Show();
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation dialog is shown unless CloseWindowProbing in the Common section
                // is set to something other than "T". A missing entry counts as "T", so closing
                // asks by default.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to Close the Invoice ", " ",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                    }
                    else if (dialogResult == DialogResult.No)
                    {
                        return;
                    }
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the derived number fields in step with the typed invoice number. Empty text maps
        /// to 0, so clearing the box still updates both fields.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int result = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    // Non-numeric text makes Convert.ToInt32 throw, and the catch below reports
                    // it. This can happen while the user is typing.
                    result = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(result);

                // The challan number mirrors the plain numeric value, e.g. typing 42 sets
                // txtChallanNo to "42".
                txtChallanNo.Text = result.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Copies the current grid row back into the item entry controls. This happens only when
        /// column 10 is non-empty, column 1 does not contain 'T', and column 10 equals "I". Any
        /// other row is left untouched with no message.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow drow = new DataGridViewRow();

                drow = dataGridView1.CurrentRow;
                // The grid cells are read by fixed column position, so these indexes must match
                // the column order that AddColumns creates.
                if (dataGridView1[10, drow.Index].Value != null && dataGridView1[10, drow.Index].Value.ToString() != "")
                {
                    if (!dataGridView1[1, drow.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, drow.Index].Value.ToString() == "I")
                        {
                            // IntRow and Flag are class fields, so the row index and the "E" value
                            // set at the end persist after this method returns.
                            IntRow = drow.Index;

                            txtBarCode.Text = dataGridView1[3, drow.Index].Value.ToString();

                            // The item id is parsed as an int, then widened to long and cast back
                            // to int for SelId. Ids beyond the int range throw here.
                            long ItemID = int.Parse(dataGridView1[4, drow.Index].Value.ToString());
                            string ItemName = dataGridView1[5, drow.Index].Value.ToString();

                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = (int)ItemID;

                            // Columns 6, 12 and 40 are checked for empty values before use. The
                            // other columns are read directly, so a null cell there throws and
                            // ends up in the catch.
                            if (dataGridView1[6, drow.Index].Value != null && dataGridView1[6, drow.Index].Value.ToString() != "")
                            {
                                txtSrNo.Text = dataGridView1[6, drow.Index].Value.ToString();
                            }
                            txtGodown.Text = dataGridView1[7, drow.Index].Value.ToString();
                            txtIPacking.Text = dataGridView1[8, drow.Index].Value.ToString();
                            txtMrp.Text = dataGridView1[9, drow.Index].Value.ToString();

                            txtRateNetAmt.Text = dataGridView1[13, drow.Index].Value.ToString();

                            txtColor.Text = dataGridView1[23, drow.Index].Value.ToString();
                            txtOffer.Text = dataGridView1[24, drow.Index].Value.ToString();

                            // The HSN id in column 12 is set before its text in column 11, and
                            // only when the id is present.
                            if (dataGridView1[12, drow.Index].Value != null && dataGridView1[12, drow.Index].Value.ToString() != "")
                            {
                                alstHSNCode.SelId = long.Parse(dataGridView1[12, drow.Index].Value.ToString());
                                alstHSNCode.SelText = dataGridView1[11, drow.Index].Value.ToString();
                            }

                            txtPcs.Text = dataGridView1[28, drow.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, drow.Index].Value.ToString();


                            if (dataGridView1[40, drow.Index].Value != null && dataGridView1[40, drow.Index].Value.ToString() != "")
                            {
                                txtDiscper.Text = dataGridView1[40, drow.Index].Value.ToString();
                            }
                            // The CGST, SGST and IGST percentages come from columns 46, 48 and 50.
                            txtcgstper.Text = dataGridView1[46, drow.Index].Value.ToString();
                            txtsgstper.Text = dataGridView1[48, drow.Index].Value.ToString();
                            txtIgstPer.Text = dataGridView1[50, drow.Index].Value.ToString();


                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The button caption changes to "&amp;Edit" before the row is checked, so it shows Edit
        /// even when the clicked row is not an item row. The ampersand makes Alt+E its keyboard
        /// shortcut.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "&Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Left empty; txtChallanNo is set by txtInvNo_TextChanged, and nothing extra happens when
        /// it changes.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}

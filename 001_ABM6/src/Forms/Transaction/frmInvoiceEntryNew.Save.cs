/*
 * Validates an invoice entered on the form and saves it as new or as an update, and prints
 * invoices and delivery challans through report viewer windows. The save handler runs a fixed
 * chain of checks, has Set_DataObject fill ObjInvoice from the controls, and then hands the object
 * to Program.ObjInvoiceDL.Save_LR, with SaveFlag choosing between insert ("New") and update
 * ("Edit"). A duplicate bill number, found either before the save or reported by Save_LR, lets the
 * user move to the next number, which re-runs the whole handler. The print methods read settings
 * from the company INI file and pass them to rptViewer as a named parameter list. Changes to the
 * invoice number text keep the formatted invoice number and the challan number in step with it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dt = System.DateTime;
using SysC = System.Convert;
using CrystalDecisions;
using CrystalDecisions.Shared;
using Weldano;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Account;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using System.Reflection;
using LorraTor;
using ABM6_Challan;

namespace ABM_6.Forms.Transaction
{
    public partial class frmInvoiceEntryNew : System.Windows.Forms.Form
    {
        //  -- Button Events (S)

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Any exception in the save path is caught below, shown to the user and written to the
            // exception log. It is not rethrown, so the form stays open in its current state.
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // recordSaved stays 0 unless Save_LR runs. The grid reset near the end checks it,
                // so a failed validation, or a SaveFlag that is neither "New" nor "Edit", leaves
                // the grid untouched.
                long recordSaved = 0;
                string err = "";
                // The invoice date and the challan date must both pass the license date check. On
                // failure err holds the message to show, and focus moves to the date picker that
                // failed.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref err))
                {
                    MessageBox.Show(err, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }

                // err is cleared so that the text from the first check is not carried into the
                // second call, which takes it by ref.
                err = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref err))
                {
                    MessageBox.Show(err, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }

                // Only a blank number or a literal "0" is rejected here. Text that is not numeric
                // makes the int.Parse below throw, and the catch block handles it.
                if (txtInvNo.Text.Trim() == "" || txtInvNo.Text == "0")
                {
                    MessageBox.Show("Please Enter Valid InvoiceNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                int iCurrNo = int.Parse(txtInvNo.Text.ToString());

                // A true result from Validate_SRNo blocks the save for this number within the
                // sales selection. cmbSales must have a selected value, or the ToString call
                // throws.
                if (ObjSRAllocationDL.Validate_SRNo(iCurrNo, "INVOICE", int.Parse(cmbSales.SelectedValue.ToString())))
                {
                    MessageBox.Show("Please Enter Valid InvoiceNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> listInv = new List<ABM6_Invoice.Defination.Invoice>();
                // The duplicate check uses the prefix, the suffix, the number and GvId, and runs
                // before any data object is built.
                bool blnExist = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(this.txtPrefix.Text, this.txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (blnExist)
                {
                    string strmsg = "Bill No " + iCurrNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                    strmsg = strmsg + " Do you want to incerement bill no from " + iCurrNo.ToString() + " to " + (iCurrNo + 1).ToString() + " ???";

                    DialogResult dlgResult = MessageBox.Show(strmsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // A Yes/No box returns only Yes or No, so both cases leave the handler. Yes
                    // raises the number by one and calls this handler again, which re-runs every
                    // check. For example, if 105 exists the handler tries 106, and if 106 also
                    // exists the user is asked again.
                    switch (dlgResult)
                    {
                        case DialogResult.No:
                            txtInvNo.Focus();
                            return;

                        case DialogResult.Yes:
                            txtInvNo.Text = (iCurrNo + 1).ToString();
                            btnSave_Click(sender, e);
                            return;
                    }
                }
                // Set_DataObject fills ObjInvoice from the controls, and a true result means the
                // save must stop. The checks below therefore always see the values just entered.
                if (Set_DataObject())
                {
                    return;
                }
                // A payment larger than the bill is refused. For example, a bill of 1000 with 1200
                // received cannot be saved.
                if (this.ObjInvoice.BillAmt__IM_BillAmt < this.ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }

                // An invoice with no item lines is rejected, and focus goes back to item entry.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }


                // A zero bill amount needs explicit consent. Yes falls through to the save, and No
                // returns focus to the Add button.
                if (this.ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dlgResultAmt = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dlgResultAmt)
                    {
                        case DialogResult.Yes:

                            break;
                        case DialogResult.No:
                            btnAdd.Focus();
                            return;
                    }
                }


                // Both modes require a selected customer. New inserts with no where condition, and
                // Edit updates the row whose IM_Id matches the loaded invoice.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    recordSaved = Program.ObjInvoiceDL.Save_LR(ObjInvoice);
                    // A return value of 9 from Save_LR means the bill number was taken at save
                    // time. The user gets the same choice to move to the next number as in the
                    // earlier duplicate check.
                    if (recordSaved == 9)
                    {
                        string strmsg = "Bill No " + iCurrNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        strmsg = strmsg + " Do you want to incerement bill no from " + iCurrNo.ToString() + " to " + (iCurrNo + 1).ToString() + " ???";

                        DialogResult dlgResult = MessageBox.Show(strmsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        switch (dlgResult)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                txtInvNo.Text = (iCurrNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // In New mode, any other positive result counts as saved. The form is cleared,
                    // and Get_InvNo loads the next number for the following entry.
                    if (recordSaved > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Clear_Controls();
                        Get_InvNo();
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
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }

                    // GvId is set from the loaded invoice's id so that it refers to the record
                    // being updated.
                    GvId = Convert.ToInt64(this.ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + this.ObjInvoice.Id__IM_Id;
                    recordSaved = Program.ObjInvoiceDL.Save_LR(ObjInvoice);

                    // In Edit mode a duplicate number is only reported. No automatic increment is
                    // offered, because the number belongs to an existing record.
                    if (recordSaved == 9)
                    {
                        string strmsg = "Bill No " + iCurrNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(strmsg);
                        txtInvNo.Focus();
                        return;
                    }

                    // In Edit mode the update is counted as successful only when Save_LR returns
                    // more than 1. After a successful update the form is cleared and closed.
                    if (recordSaved > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // blnGridChanged is reset whatever the outcome. Then, after any positive save
                // result, the grid's rows and columns are dropped and AddColumns rebuilds the
                // empty layout.
                blnGridChanged = false;
                if (recordSaved > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                cmbSales.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = string.Concat("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the invoice-type dialog modally, then opens one or two report viewers for the
        /// report names chosen there. StrRefIds is passed to the report as strIds1, and the ids
        /// returned by the dialog as strIds2.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            int Rwcnt = dataGridView1.Rows.Count - 1;
            string DefaultReport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
            string strInvoiceType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objfrm = new Forms.Invoice.frmInvoiceMultiTypeNew();
            objfrm.SectionName = "DBSalesGInvoiceList";

            // DefaultrReport "Invoice" maps to flag "0". Any other value passes its last
            // character, so for example "Invoice2" gives "2".
            if (DefaultReport == "Invoice")
                objfrm.InvoiceFlag = "0";
            else
                objfrm.InvoiceFlag = DefaultReport.Substring(DefaultReport.Length - 1);

            objfrm.ShowDialog();

            string[] strFormList = objfrm.item;
            string[] ReportName;
            string strIds = objfrm.Ids;
            ReportName = objfrm.ReportNameInvoice;
            // If no form type was picked in the dialog, nothing is printed.
            if (strFormList.Length == 0)
            {
            }
            else
            {
                int FormCount = strFormList.Length;
                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                    strHeaderVisible = "Y";
                else
                    strHeaderVisible = "N";

                ABM_6.Reports.Master.rptViewer frm1 = new ABM_6.Reports.Master.rptViewer();
                // ReportName1 differs from the first name only when a second, different report was
                // chosen. For example, ["A"] or ["A","A"] opens one viewer, and ["A","B"] opens
                // two.
                frm1.ReportName = ReportName[0].ToString() + ".rpt";
                string ReportName1 = ReportName[0].ToString() + ".rpt";
                if (ReportName.Length > 1)
                    ReportName1 = ReportName[1].ToString() + ".rpt";

                if (ReportName1 == frm1.ReportName)
                {

                    frm1.ReportPath = Program.oGlobal.RptPath;
                    // With preview unchecked, the viewer is told to print directly ("T") instead
                    // of only displaying the report.
                    if (!chkPrintPreview.Checked)
                        frm1.DirectPrint = "T";

                    // MaxCounter1 from the DBSalesGInvoiceList section, default "20", is passed to
                    // the report as DMFactor.
                    string strMaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> li = new List<AmisysItem>();
                    li.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    li.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    li.Add(new AmisysItem("strIds2", 0, strIds, 0));
                    li.Add(new AmisysItem("DMFactor", 0, strMaxCounter, 0));
                    li.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    li.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // State and StateCode are fixed values. GST number, footer name and charges
                    // group come from the program's global settings.
                    li.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    li.Add(new AmisysItem("StateCode", 0, "24", 0));
                    li.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    frm1.ParameterList = li;
                    frm1.Show();
                }
                else
                {
                    #region Frame 1

                    frm1.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                        frm1.DirectPrint = "T";

                    string strMaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> li = new List<AmisysItem>();
                    li.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    li.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    li.Add(new AmisysItem("strIds2", 0, strIds, 0));
                    li.Add(new AmisysItem("DMFactor", 0, strMaxCounter, 0));
                    li.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    li.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    li.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    li.Add(new AmisysItem("StateCode", 0, "24", 0));
                    li.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    frm1.ParameterList = li;
                    frm1.Show();
                    #endregion

                    #region Frame 2

                    // A new viewer instance and a new parameter list are created so that the first
                    // window keeps its own report and parameters. This second window shows the
                    // second chosen report with the same parameter values.
                    frm1 = new ABM_6.Reports.Master.rptViewer();
                    frm1.ReportName = ReportName[1].ToString() + ".rpt";
                    frm1.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                        frm1.DirectPrint = "T";

                    strMaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    li = new List<AmisysItem>();
                    li.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    li.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    li.Add(new AmisysItem("strIds2", 0, strIds, 0));
                    li.Add(new AmisysItem("DMFactor", 0, strMaxCounter, 0));
                    li.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    li.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    li.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    li.Add(new AmisysItem("StateCode", 0, "24", 0));
                    li.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    frm1.ParameterList = li;
                    frm1.Show();

                    #endregion
                }
            }
        }

        /// <summary>
        /// Prints the delivery documents for StrRefIds through one report viewer. Flag decides both
        /// the report file and the header text printed on it.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            string strHeaderVisible = "N";
            if (ChkWithAddress.Checked)
                strHeaderVisible = "Y";
            else
                strHeaderVisible = "N";
            string strHeader = "D E L I V E R Y  C H A L L A N";

            ABM_6.Reports.Master.rptViewer frm1 = new ABM_6.Reports.Master.rptViewer();
            frm1.ReportName = "rptDeliveryChallanReport.Rpt";
            // "Challan" keeps the default report, and "Transport" has its report replaced by
            // rptTransportCopy below; both use the delivery challan header. "Challan-Double"
            // switches to the double report with the same header. Any other flag keeps the default
            // report but prints a packing slip header.
            if (Flag == "Challan" || Flag == "Transport")
            {
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                frm1.ReportName = "DeliveryChallanReportDouble.Rpt";
                strHeader = "D E L I V E R Y  C H A L L A N";
            }

            else
            {
                strHeader = "P A C K I N G   S L I P";
            }

            frm1.ReportPath = Program.oGlobal.RptPath;
            if (Flag == "Transport")
            {
                frm1.ReportName = "rptTransportCopy.Rpt";
            }

            if (!chkPrintPreview.Checked)
                frm1.DirectPrint = "T";
            // The counter for challans comes from the ChallanList section, default "20", and is
            // passed as DMFactor.
            string strMaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> li = new List<AmisysItem>();
            li.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
            li.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            li.Add(new AmisysItem("DMFactor", 0, strMaxCounter, 0));
            li.Add(new AmisysItem("Header", 0, strHeader, 0));
            li.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            frm1.ParameterList = li;
            frm1.Show();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // CloseWindowProbing defaults to "T", so the confirmation is shown unless the INI
                // file sets a different value.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dlgResult = MessageBox.Show("Do You want to Close ??? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.No) return;
                }
                this.Close();
            }
            catch (Exception err)
            {
                LogMessage = string.Concat("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //  -- Button Events (E)


        //  -- Text Events (S)

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int _no = 0;
                // Empty text counts as 0, and text that is not numeric throws into the catch
                // below. The number is formatted for the display box by GetInvoiceNumber, while
                // the challan number copies the raw value, so for example 57 becomes "57".
                if (txtInvNo.Text.Length > 0) _no = SysC.ToInt32(txtInvNo.Text);
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(_no);

                string strBaleNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceNew", "BaleNo", "T");
                txtChallanNo.Text = _no.ToString();
            }
            catch (Exception err)
            {
                LogMessage = string.Concat("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception err)
            {
                LogMessage = string.Concat("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source);
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }

}

/*
 * Saves, prints and navigates sales invoices on this entry form. btnSave_Click runs a fixed series
 * of checks on the date, customer, invoice number, duplicate number, sales account, and the
 * AD_BlackCustFlag of the customer and agent. It then builds ObjInvoice, checks its items and
 * amounts, and writes it through Save_ZENVATEC, either as a new record or as an edit keyed on
 * IM_Id. The id returned by the save can then go to GST_Print_Invoice1, which asks a picker form
 * for report names and opens one or two report viewers. The handlers share SaveFlag, ObjInvoice,
 * GvId, blnGridChanged and the static dgFocusFlag, and the first activation sets up the columns,
 * combos and grid focus handlers they rely on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;


using ABM6_Reference;
using ABM6_Reports.Defination;
using ABM6_Item.Defination;
using ABM6_Item;
using ABM6_Account.Defination;
using ABM6_Reports;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Challan.Defination;
using ABM6_Challan;
using IxveRix.Defination;
using IxveRix;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using ABM6_Attendence;
using ABM_6.Reports.Master;
using ClassLibrary1;
using Weldano;
using ObbeNix;
using ABM6_Item;
using ABM_6;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRESNew : Form
    {
        #region "METHODS"

        /// <summary>
        /// Each check below shows a message, moves focus to the field at fault and returns before
        /// anything is written, so a save happens only if every check passes in order. Any
        /// exception is caught at the end of the method and shown and logged, so nothing after the
        /// failing line runs.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            #region "Check Conditions for SEND DATA TO LOTNOFORM"
            try
            {
                #region "INITIALIZATION"

                // The start entry records SaveFlag, which decides below whether the record is
                // inserted ("New") or updated ("Edit").
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long lngSavedId = 0;
                // strRefIds begins as "T" and becomes "F" when a save or update fails; "F" stops
                // the print prompt at the end of this method.
                string strRefIds = "T";
                string strMessage = "";

                #endregion

                #region "CHECK FIELDS"

                // Validate_Date_License fills strMessage through ref, and the message box shows
                // that text when the date is rejected.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strMessage))
                {
                    MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                // Only the displayed text is tested here; the SelId checks further down read the
                // selected account id.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }
                // Check Record No
                List<ABM6_Invoice.Defination.Invoice> LstInv = new List<ABM6_Invoice.Defination.Invoice>();
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter Invoice No.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                else
                {
                    // Convert.ToInt32 throws on non-numeric text such as "12a"; the catch block
                    // then shows and logs the error instead of saving. A value of 0 parses but is
                    // rejected just below.
                    long recNo = Convert.ToInt32(txtInvNo.Text.ToString());
                    if (recNo == 0)
                    {
                        MessageBox.Show("Record No is  Not Valid.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtInvNo.Focus();
                        return;
                    }
                }

                long PurchaseID = long.Parse(cmbtaxtype.SelectedValue.ToString());

                // The clash test uses the prefix, the suffix and the parsed number together, with
                // GvId also passed in. A true result stops the save before Save_ZENVATEC is ever
                // called.
                bool dup = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (dup)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                //ac no same salesAc No then not save
                long SalesAccId = long.Parse(cmbSales.SelectedValue.ToString());

                // The two global accounts RateDiffAcc and GoodsReturnAcc cannot be used as the
                // sales account of an invoice; choosing either one ends the save.
                if (SalesAccId == Program.oGlobal.RateDiffAcc || SalesAccId == Program.oGlobal.GoodsReturnAcc)
                {
                    MessageBox.Show("You are Not Selected SalesAccount.You Can Not Save Record", "Question", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmbSales.Focus();
                    return;
                }

                // This check runs only when a customer id is selected. It reads the customer's
                // account row and uses Rows[0], so the lookup is expected to return at least one
                // row for that id.
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable RstrCheckCountry = new System.Data.DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstcustomerNew.SelId, ref RstrCheckCountry);
                    string ms = RstrCheckCountry.Rows[0]["AD_Remarks"].ToString();

                    // When AD_BlackCustFlag is "T", AD_Remarks is shown in a large bold font, the
                    // selected customer is cleared (SelText and SelId), and the save stops. The
                    // user must pick the customer again.
                    if (RstrCheckCountry.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                    {
                        Font Fnt = new System.Drawing.Font("Calibri", 20, System.Drawing.FontStyle.Bold);
                        AmisysMessageBox.Show(ms + ". " + Environment.NewLine + "  You Can not save Record for this customer", "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, Fnt);
                        alstcustomerNew.Focus();
                        alstcustomerNew.SelText = "";
                        alstcustomerNew.SelId = 0;
                        return;
                    }
                }
                // The agent gets the same AD_BlackCustFlag test as the customer, but only when an
                // agent id is selected; a blank agent skips the check.
                if (alstAgent.SelId > 0)
                {
                    DataTable RstrCheckCountry = new System.Data.DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstAgent.SelId, ref RstrCheckCountry);
                    string ms = RstrCheckCountry.Rows[0]["AD_Remarks"].ToString();

                    if (RstrCheckCountry.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                    {
                        Font Fnt = new System.Drawing.Font("Calibri", 20, System.Drawing.FontStyle.Bold);
                        AmisysMessageBox.Show(ms + ". " + Environment.NewLine + "  You Can not save Record for this agent", "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, Fnt);
                        alstAgent.Focus();
                        alstAgent.SelText = "";
                        alstAgent.SelId = 0;
                        return;
                    }
                }

                #endregion
                #region " Calculation And Set Data "

                // set object for calculation
                if (Set_DataObject()) return;

                // Set_DataObject has just filled ObjInvoice, so an empty InvoiceItemDetail means
                // no items were added. Focus goes back to the item group combo so entry can start
                // there.
                if (this.ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }
                DialogResult DR;
                // A bill amount of exactly zero is allowed only when the user answers Yes. Any
                // other amount goes straight on to the received-amount check.
                if (this.ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DR = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DR == DialogResult.No)
                    {
                        return;
                    }
                }

                // Equal amounts pass, but a larger received amount blocks the save. For example, a
                // bill of 1000 with 1200 received is refused, while 1000 with 1000 received is
                // saved.
                if (this.ObjInvoice.BillAmt__IM_BillAmt < this.ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                #endregion
                #region "INSERT/UPDATE INVOICE MASTER"
                // For a new record, WhereCondition is left empty, so the insert is not tied to an
                // existing row.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    lngSavedId = Program.ObjInvoiceDL.Save_ZENVATEC(this.ObjInvoice);

                    // Save_ZENVATEC returning 9 is read as a bill-number clash rather than a row id, so
                    // this check must come before the "> 0" success test below, which 9 would also
                    // pass.
                    if (lngSavedId == 9)
                    {
                        // The prompt offers the next number up. For example, a clash on 41 asks
                        // whether to try 42.
                        string duplicateflagError = "Bill No " + int.Parse(txtInvNo.Text.ToString()) + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from "+ int.Parse(txtInvNo.Text.ToString()) + " to "+ (int.Parse(txtInvNo.Text.ToString()) + 1) + " ???";
                        DialogResult dialogResult = MessageBox.Show(duplicateflagError, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dialogResult)
                        {
                            case DialogResult.No:
                                {
                                    txtInvNo.Focus();
                                    return ;
                                }
                            case DialogResult.Yes:
                                {
                                    // After the number is raised by one, the whole handler runs
                                    // again from the top, including every check and the duplicate
                                    // test. Each further clash shows this prompt again for the
                                    // next number. The return keeps this outer call from going on
                                    // with the failed result.
                                    txtInvNo.Text = (int.Parse(txtInvNo.Text.ToString()) + 1).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                                }
                        }

                    }
                    // A positive id means the insert succeeded; Clear_Controls then empties the
                    // form so a new bill can be entered.
                    if (lngSavedId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Marking the failure here also keeps the grid rows below, since they are
                        // cleared only when lngSavedId is positive.
                        strRefIds = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // In edit mode GvId is reset from the loaded invoice's IM_Id, and the update
                    // is limited to that row through WhereCondition. For example, id 57 gives
                    // "IM_Id=57".
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lngSavedId = Program.ObjInvoiceDL.Save_ZENVATEC(this.ObjInvoice);

                    // Unlike a new record, an edit that clashes on its bill number is not given a
                    // higher number. The user has to change the number and save again.
                    if (lngSavedId == 9)
                    {
                        string duplicateflagError = "Bill No " + int.Parse(txtInvNo.Text.ToString()) + "   Already Exists " + Environment.NewLine ;
                        MessageBox.Show(duplicateflagError);
                        txtInvNo.Focus();
                        return;
                    }
                    else if (lngSavedId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close() returns to this method, so the grid reset, Get_InvNo and the
                        // print prompt below still run after a successful update.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strRefIds = "F";
                    }
                }
                #endregion

                #region "CLEAR GRID VIEW"
                blnGridChanged = false;//this stops the calculation senario while clearing data from form
                // The columns are rebuilt only after a successful save. After a failed save the
                // entered rows stay in the grid so they can be corrected and saved again.
                if (lngSavedId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                blnGridChanged = true;//changing it back to true

                // Get_InvNo runs whether the save worked or not, before focus goes back to the
                // customer list.
                Get_InvNo();
                alstcustomerNew.Focus();
                #endregion

                // Print Invoice
                long J1 = lngSavedId;
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");

                // A failed save keeps its "F". After a successful save, whether to offer printing
                // comes from PrintFlag in the SalesInvoiceNew section, which defaults to "F" when
                // the key is absent.
                if (strRefIds != "F")
                    strRefIds = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");

                // The print prompt appears only when the save succeeded and PrintFlag is not "F".
                if (strRefIds !="F")
                {
                    DialogResult DR1 = MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // Any answer other than No prints, using the id just saved.
                    if (DR1 != DialogResult.No)
                    {
                        // J1 is the id returned by Save_ZENVATEC; it is passed to the reports as
                        // strIds1.
                        GST_Print_Invoice1(J1.ToString());
                    }
                    else
                    {
                        // Returning here skips the End log entry, so that entry is written only
                        // when printing ran or was not offered.
                        alstcustomerNew.Focus();
                        return;
                    }

                }

                else
                {
                    alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                

            }
            catch (Exception Err)
            {
                // The error text includes the form name, the method name, the exception message
                // and its source, and it is both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Yes lets the deletion go ahead and, while blnGridChanged is true, recalculates the grid
        /// through InvoiceGridCalculate_BefoteDisc_GST. No sets e.Cancel so the row stays and is
        /// made visible again. A YesNo box returns only these two results.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(Object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
                DialogResult dialogResult = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dialogResult)
                {

                    case DialogResult.Yes:

                        if (blnGridChanged)
                        {
                            // The grid is passed by ref to the shared calculator, and calculation
                            // is skipped while blnGridChanged is false, as it is during the grid
                            // reset after a save.
                            AmiGridView.InvoiceGridCalculate_BefoteDisc_GST(ref dataGridView1);

                        }
                        break;

                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;

                        }
                        break;
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The picker form must close before anything else happens here. Its item types, its Ids
        /// (sent as strIds2) and its report names decide what is printed. If no item type is
        /// returned, nothing is printed.
        /// </summary>
        public void GST_Print_Invoice1(string StrRefIds)
        {
            string invoiceType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew rpt12 = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            rpt12.SectionName = "DBSalesGInvoiceList";
            rpt12.InvoiceFlag = "OLD";
            rpt12.ShowDialog();
            itemType = rpt12.item;
            string OrderRefIds = rpt12.Ids;
            ReportNameInvoice = rpt12.ReportNameInvoice;

            // An empty item-type array ends the method with no report opened.
            if (itemType.Length == 0)
            { }
            else
            {
                int itemtypeLength = itemType.Length;
                string strHeaderVisible = "Y";
                string Logo = "T";


                // New Code for two Report

                rptViewer objrpt = new rptViewer();
               
                // ReportNameInvoice needs at least one entry here. The first name plus ".rpt"
                // always gives the first viewer's report.
                objrpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string SelectedInvoiceFormatName = ReportNameInvoice[0].ToString() + ".rpt";

                // A second name replaces the comparison target. With names ["A"] or ["A","A"] only
                // A.rpt opens; with ["A","B"] both A.rpt and B.rpt open one after the other.
                if (ReportNameInvoice.Length > 1)
                {
                    SelectedInvoiceFormatName = ReportNameInvoice[1].ToString() + ".rpt";
                }

                if (SelectedInvoiceFormatName == objrpt.ReportName)
                {
                    objrpt.ReportPath = Program.oGlobal.RptPath;

                    // When Print Preview is unchecked, DirectPrint is set to "T"; when checked,
                    // DirectPrint is left as the viewer's default.
                    if (chkPrintPreview.Checked == false)
                    {
                        objrpt.DirectPrint = "T";
                    }

                    // DMFactor comes from MaxCounter1 in the DBSalesGInvoiceList section and falls
                    // back to "20" when the key is missing.
                    string strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> myParameterList = new List<AmisysItem>();
                    myParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    myParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    myParameterList.Add(new AmisysItem("strIds2", 0, OrderRefIds, 0));
                    myParameterList.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    myParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    myParameterList.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    myParameterList.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    myParameterList.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    myParameterList.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    myParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // State and StateCode are fixed text values passed to the report as they are,
                    // not read from settings.
                    myParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    myParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    myParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    myParameterList.Add(new AmisysItem("Logo", 0, Logo, 0));
                    // Both branches build the same parameter list, so the two reports of a pair
                    // receive identical ids, factor, company and GST values.
                    objrpt.ParameterList = myParameterList;

                    objrpt.Show();

                }
                else
                {
                    // Two different report names were chosen, so the first report is shown here
                    // and the second in a new viewer below.
                    objrpt.ReportPath = Program.oGlobal.RptPath;

                    if (chkPrintPreview.Checked == false)
                    {
                        objrpt.DirectPrint = "T";
                    }


                    string strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> myParameterList = new List<AmisysItem>();
                    myParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    myParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    myParameterList.Add(new AmisysItem("strIds2", 0, OrderRefIds, 0));
                    myParameterList.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    myParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    myParameterList.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    myParameterList.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    myParameterList.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    myParameterList.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    myParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    myParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    myParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    myParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    myParameterList.Add(new AmisysItem("Logo", 0, Logo, 0));
                    objrpt.ParameterList = myParameterList;

                    objrpt.Show();

                    // New Code Two

                    objrpt = new rptViewer();
                    // A fresh viewer is created so that the second report gets its own name and
                    // settings while the first viewer stays open.
                    objrpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                  
                    objrpt.ReportPath = Program.oGlobal.RptPath;

                    if (chkPrintPreview.Checked == false)
                    {
                        objrpt.DirectPrint = "T";
                    }

                    // MaxCounter1 is read again for the second viewer, with the same "20"
                    // fallback.
                    strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    myParameterList = new List<AmisysItem>();
                    myParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    myParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    myParameterList.Add(new AmisysItem("strIds2", 0, OrderRefIds, 0));
                    myParameterList.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    myParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    myParameterList.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    myParameterList.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    myParameterList.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    myParameterList.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    myParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    myParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    myParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    myParameterList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    myParameterList.Add(new AmisysItem("Logo", 0, Logo, 0));
                    objrpt.ParameterList = myParameterList;

                    objrpt.Show();

                }

            }
        }




        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // CloseWindowProbing defaults to "T", so the close question is asked unless the
                // company settings set it to something else. A No answer keeps the form open.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult WinClose = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (WinClose != DialogResult.No)
                    { }
                    else
                        return;
                }

                // Program.FormTypeFlag is set to "A" before the form closes, and it is set on
                // every close path through this handler.
                Program.FormTypeFlag = "A";
                this.Close();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {

                // An empty box is formatted as number 0, not treated as an error.
                int no = 0;
                if (txtInvNo.Text.Length > 0)
                    no = Convert.ToInt32(txtInvNo.Text);

                // The formatted invoice number from GetInvoiceNumber is copied unchanged into the
                // challan and bale number boxes, so those two boxes follow every edit of txtInvNo.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(no);
                txtChallanNo.Text = txtInvoiceNo.Text.ToString();
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// blnActivatedDone is set on the first activation so that the setup in
        /// frmGInvoiceRESNew_Activated does not run again.
        /// </summary>
        private bool blnActivatedDone;

        /// <summary>
        /// Runs its setup only the first time the form becomes active. It rebuilds the
        /// columns, clears the controls, refills the combos and adds the pair of focus handlers
        /// to the grid, so a bill being entered or opened for edit is kept when the form is
        /// activated again.
        /// </summary>
        private void frmGInvoiceRESNew_Activated(object sender, EventArgs e)
        {
            try
            {
                #region"INITIALIZATION & ADD COLUMN"
                // The flag is set before any setup work. If a step throws, the catch reports it
                // and later activations still skip the setup rather than retrying it.
                if (blnActivatedDone) return;
                blnActivatedDone = true;
                
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                // The columns must exist before Clear_Controls and the combo fills that follow.
                AddColumns();
                #endregion
                #region "CLEAR AND FILL COMBO BOX ON FORM"
                Clear_Controls();
              
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                // Credit Sale is the first item, so every newly set-up form starts as a credit
                // sale.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                Fill_PrintPreview_CheckBox();

                string custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                #endregion
                #region "INVOICE EDIT"
                if (this.SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }

                #endregion
                
                // The total and P boxes are made editable and styled in maroon bold Calibri 10,
                // with the total right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);

                txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // This decides the final state of the box after the fills above, with "T" as the
                // default. An unchecked box makes GST_Print_Invoice1 print directly instead of
                // previewing.
                string PrintPriview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");

                if (PrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                alstcustomerNew.Focus();

                // These handlers are added once, on the first activation; they only set a flag.
                dataGridView1.GotFocus += new EventHandler(dg_GotFocus);
                dataGridView1.LostFocus += new EventHandler(dg_LostFocus);
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Because the field is static, one value is shared by every open instance of this form.
        /// Its value is set by the grid's focus handlers and read by the Space-key toggle in
        /// frmGInvoiceRESNew_KeyPress.
        /// </summary>
        static bool dgFocusFlag;
        static void dg_GotFocus(object sender, EventArgs e)
        {
            dgFocusFlag = true;
        }
        static void dg_LostFocus(object sender, EventArgs e)
        {
            dgFocusFlag = false;
        }

        /// <summary>
        /// Input filtering for the pieces box is delegated to KeyPressValidation, which receives
        /// the box by ref along with the key event.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The rate box uses the same KeyPressValidation filter as the pieces box.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keyword list 11 is loaded into a popup as text and group-number pairs. The popup is
        /// placed 20 pixels right of txtDeliveryAt at a fixed 320 by 350 size, and the text of the
        /// chosen item is written back into txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem Item;
                MDI.frmList obj = new MDI.frmList();
                obj.strKeyCode = "DeliveryAt";
                obj.intKeyNo = 11;
                List<Keyword> Key1 = new List<Keyword>();
                Key1 = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < Key1.Count; i++)
                {
                    items.Add(new AmisysItem(Key1[i].KeyValue__Z_KeyValue, Key1[i].GrpNo__Z_GrpNo));
                }

                obj.Myitems = items;
                obj.X_Axis = txtDeliveryAt.Location.X + 20;
                obj.Y_Axis = txtDeliveryAt.Location.Y;
                obj.W_Width = 320;
                obj.H_Height = 350;
                obj.ShowDialog();
                Item = obj.SelItem;
                txtDeliveryAt.Text = Item.Text;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all the text on entry means the first key typed replaces the whole
                // value.
                txtPcs.SelectAll();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        /// <summary>
        /// Selecting the whole challan number on entry lets a keystroke overwrite it instead of
        /// adding to it.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Selecting the whole LR number on entry makes retyping it a single step.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        #endregion
        
        private void frmGInvoiceRESNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter is turned into Tab, so Enter moves focus to the next control on the form.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
                // Space toggles the last column only while the grid has focus (dgFocusFlag), only
                // for a row other than the grid's last row, and only when column 10 holds "I".
                if (e.KeyChar == (char)Keys.Space)
                    if (dgFocusFlag)
                    {
                        int rowindex = dataGridView1.CurrentRow.Index;
                        if ((dataGridView1.Rows.Count - 1 != rowindex) && dataGridView1[10, rowindex].Value.ToString() == "I")
                        {
                            // A stored "0" or "1" is first changed to false or true so that the
                            // flip below works on a boolean. For example, "1" becomes true and is
                            // then flipped to false.
                            if(Convert.ToString(dataGridView1[dataGridView1.ColumnCount - 1, rowindex].Value) == "0")
                            {
                                dataGridView1[dataGridView1.ColumnCount - 1, rowindex].Value = false;
                            }
                            if (Convert.ToString(dataGridView1[dataGridView1.ColumnCount - 1, rowindex].Value)  == "1")
                            {
                                dataGridView1[dataGridView1.ColumnCount - 1, rowindex].Value = true;
                            }
                            // An empty cell becomes true, and a boolean cell is flipped. For
                            // example, a value of "0" becomes false and then ends as true.
                            if (dataGridView1[dataGridView1.ColumnCount - 1, rowindex].Value != null)
                                if (Convert.ToBoolean(dataGridView1[dataGridView1.ColumnCount - 1, rowindex].Value.ToString()))
                                {
                                    dataGridView1[dataGridView1.ColumnCount - 1, rowindex].Value = false;
                                }
                                else
                                {
                                    dataGridView1[dataGridView1.ColumnCount - 1, rowindex].Value = true;
                                }
                            else
                            {
                                dataGridView1[dataGridView1.ColumnCount - 1, rowindex].Value = true;
                            }
                        }
                    }

            }
            catch (Exception Err)
            {
                // Errors in key handling, such as a missing current row or an empty column 10, are
                // reported through this catch, and the keystroke's toggle is not applied.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

     
    }
}

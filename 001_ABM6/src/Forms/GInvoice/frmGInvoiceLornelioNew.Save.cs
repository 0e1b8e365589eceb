/*
 * Saves the invoice entered on this form and then offers to print it. btnSave_Click checks the
 * customer, both dates, the invoice number, the order and gate-pass selections and the amounts. It
 * fills ObjInvoice through SetDataObject and passes it to Program.ObjInvoiceDL.SaveFor_Soltemex in
 * "New" or "Edit" mode, as chosen by the SaveFlag field. A positive returned id resets the form
 * through Clear_Controls and a rebuilt grid, and, if the company INI allows, goes to
 * Print_Invoice1. Print_Invoice1 asks a selection dialog for one or two report names and opens a
 * viewer for each with the same parameters.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using ABM6_Item.Defination;
using Weldano;
using ObbeNix;

using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_Challan.Defination;

using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ClassLibrary1;
using System.Security.Permissions;


#endregion

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioNew : Form
    {
        #region Methods

        /// <summary>
        /// Each validation failure shows a message, focuses the control to correct and returns
        /// before anything is written, so the checks run in order and the first one that fails
        /// stops the save.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // A blank SelText means no customer has been chosen in the list control.
                if (alstCustomer .SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }

                string strMessage = "";
                // Validate_Date_License fills strMessage through the ref parameter when it returns
                // false, and that text is shown as is.
                if (LorraTor.MyString.Validate_Date_License(dtpInvoiceDate.Value, ref strMessage) == false)
                    {
                        MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dtpInvoiceDate.Focus();
                        return;
                    }

                // strMessage is reset so the LR date check starts from an empty message.
                strMessage = "";
                if (LorraTor.MyString.Validate_Date_License(dtpLRDate.Value, ref strMessage) == false)
                {
                    MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLRDate.Focus();
                    return;
                }

                long ret_invoice_No = 0;
                List<ABM6_Invoice.Defination.Invoice> ObjList_Invoice = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on an empty or non-numeric invoice number; that exception is
                // caught below and shown as an error instead of a validation message.
                Boolean duplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text, int.Parse( txtInvNo.Text.ToString()), InvoiceId);
                if (duplicate == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                // The order and gate-pass combos hold Weldano.AmisysItem entries whose Value is
                // the record id; with no selection the cast is on null and the access throws into
                // the catch block.
                long lngOrderId = ((Weldano.AmisysItem)(cmbOANo.SelectedItem)).Value;
                long lngGpId = 0;
                string strInvChallanid = "";

                // With DirectFlag "F" the gate-pass id comes from cmbGpNo; otherwise lngGpId stays
                // 0 and the challan id string set on the form is passed instead.
                if (DirectFlag == "F")
                {
                    lngGpId = ((Weldano.AmisysItem)(cmbGpNo.SelectedItem)).Value;
                } 
                else
                {
                    strInvChallanid = DirectInvoicechallanid;
                }
                // SetDataObject is called here for its side effect of filling ObjInvoice from the
                // form, so it must run before the item-count and amount checks that read
                // ObjInvoice; a true result is treated as a zero-quantity line.
                if (SetDataObject())
                {
                    MessageBox.Show("You Can Not Save Zero Pcs ");
                    dataGridView1.Focus();
                    return;
                }

                if (ObjInvoice.InvoiceItemDetail.Count== 0)
                {
                    MessageBox.Show("Add New Item First And Then Save","Message",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }

                // Only when ResultFlag is set are the "----" placeholder entries checked: both
                // placeholders block the save as a zero-amount bill, and an order without a gate
                // pass asks for the gate pass.
                if (ResultFlag)
                {
                    if (cmbOANo.Text == "----" && cmbGpNo.Text == "----")
                    {
                        MessageBox.Show("You Can Not Save Zero Amount Bill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstItem.Focus();
                        return;
                    }

                    if (cmbOANo.Text != "----")
                    {
                        if (cmbGpNo.Text == "----")
                        {
                            MessageBox.Show("Please Select G.P NO ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            cmbGpNo.Focus();
                            return;
                        }
                    }
                }
                
                // A received amount above the bill amount blocks the save; an equal amount is
                // allowed.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if ( SaveFlag == "New")
                {
                            ObjInvoice.SaveFlag = "New";
                            ObjInvoice.WhereCondition = "";
                            // New mode sends the order id from the combo and an empty
                            // WhereCondition.
                            ret_invoice_No = Program.ObjInvoiceDL.SaveFor_Soltemex(ObjInvoice, InvoiceId, lngOrderId, lngGpId, EDITGpId, DeleteFlag,strInvChallanid);
                            // A return value of 9 is handled as "bill number already exists", and
                            // this check comes before the positive-id check.
                            if (ret_invoice_No == 9)
                            {
                                string message1 = "Bill No " + InvNo + "   Already Exists " + System.Environment.NewLine;
                                // Answering Yes writes InvNo + 1 into txtInvNo and re-enters this
                                // handler, so every validation runs again with the new number; for
                                // example bill 105 is retried as 106. The return stops the outer
                                // call from going on to the reset and print steps.
                                switch (MessageBox.Show(message1 + " Do you want to incerement bill no from " + InvNo + " to " + (InvNo + 1) + " ???", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {
                                    case DialogResult.Yes:
                                        txtInvNo.Text = (InvNo + 1).ToString();
                                        btnSave_Click(sender, e);
                                        return;
                                    case DialogResult.No:
                                        txtInvNo.Focus();
                                        return;
                                }

                            }
                            // Any other positive value is taken as the saved invoice id and later
                            // passed to printing.
                            if (ret_invoice_No > 0)
                            {

                                LogMessage = "Record Saved Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                                Clear_Controls();

                            }
                            else
                            {

                                LogMessage = "Record Not Saved.";
                                MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                Program.oGlobal.objLog.WriteLog(LogMessage);

                            }
                    }
                    else if (SaveFlag == "Edit")
                    {
                        if (alstCustomer.SelText == "")
                        {
                            MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            alstCustomer.Focus();
                            return;
                        }

                            // ItemId records the id of the invoice being edited.
                            ItemId = Convert.ToInt64( ObjInvoice.Id__IM_Id.ToString());
                            ObjInvoice.SaveFlag = "Edit";
                            // The update is limited to this invoice's row; an id of 42 gives
                            // "IM_Id=42".
                            ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                            // Edit mode sends EDITOrderId, the order held on the form, rather than
                            // the current combo selection.
                            ret_invoice_No = Program.ObjInvoiceDL.SaveFor_Soltemex(ObjInvoice, InvoiceId, EDITOrderId, lngGpId, EDITGpId, DeleteFlag,strInvChallanid );

                            // In Edit mode a clash of bill numbers offers no increment; the user
                            // must change the number by hand.
                            if (ret_invoice_No == 9)
                            {

                                string message1 = "Bill No " + InvNo + "   Already Exists " + System.Environment.NewLine;
                                MessageBox.Show(message1);
                                txtInvNo.Focus();
                                return;
                            }
                            if (ret_invoice_No > 0)
                            {

                                LogMessage = "Record Update Successfully.";

                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                                Clear_Controls();
                                // The method keeps running after Close, so the grid reset and
                                // print prompt below still run.
                                Close();
                            }
                            else
                            {

                                LogMessage = "Record is not Updated ";
                                MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                Program.oGlobal.objLog.WriteLog(LogMessage);

                            }
                    }

                    // This runs after either mode whether or not the save succeeded; if SaveFlag
                    // is neither "New" nor "Edit", ret_invoice_No stays 0.
                    blnGridChanged = false;
                    // The grid is emptied and its columns rebuilt only after a successful save, so
                    // a failed save keeps the entered lines for correction.
                    if (ret_invoice_No > 0)
                    {
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        AddColumns();
                    }
                    // Get_InvNo is called after every attempt that reaches this point.
                    Get_InvNo();

                IniPath = Program.oGlobal.CompanyIni;
                // Printing after save defaults to on ("T") when the INI key is missing.
                PrintAfterSave = ClassLibrary1.INIAccess.INIRead(IniPath, "SalesGInvoiceNewLornelio", "PrintAfterSave", "T");
                PrintFlag = ClassLibrary1.INIAccess.INIRead(IniPath, "SalesGInvoiceNewLornelio", "PrintFlag ", "InvoiceD");

              // The print prompt appears only when printing after save is enabled and a record id
              // came back.
              if (PrintAfterSave == "T" && ret_invoice_No > 0)
                {
                    switch (MessageBox.Show("Do you Want To Print Invoice", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {

                        case DialogResult.Yes:

                            Print_Invoice1(ret_invoice_No.ToString());
                            break;
                        case DialogResult.No:
                            break;
                    }

                }
                // Forms opened as direct invoices close once the save flow ends.
                if (DirectFlag == "T")
                {
                    Close();
                }

                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

                }
            catch (Exception ex)
            {
                // Any exception in the flow is shown and logged with the form name, method name,
                // message and source, and nothing after the failing step runs.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// StrRefIds holds the saved invoice id(s) and is passed to each report as strIds1, while
        /// the selection dialog supplies strIds2.
        /// </summary>
        public  void Print_Invoice1(string StrRefIds)
        {
            int CounttotalGrid = dataGridView1.Rows.Count - 1;

            // DefaultrReport picks which report type the selection dialog starts with.
            string DefaultInvReport = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
            string strInvOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
         
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInvoiceMultiTypeNew = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            frmInvoiceMultiTypeNew.SectionName = "DBSalesGInvoiceList";
            // The literal "Invoice" maps to flag "0"; any other value uses its last character, so
            // "Invoice2" gives "2".
            if (DefaultInvReport == "Invoice")
            {
                frmInvoiceMultiTypeNew.InvoiceFlag = "0";
            }
            else
            {
                frmInvoiceMultiTypeNew.InvoiceFlag = DefaultInvReport.Substring(DefaultInvReport.Length - 1);
            }
            // The dialog is modal, so its item, Ids and ReportNameInvoice properties are read only
            // after it closes.
            frmInvoiceMultiTypeNew.ShowDialog();
            string[] item = frmInvoiceMultiTypeNew.item;
            string[] itemReport;
            string ids = frmInvoiceMultiTypeNew.Ids;

            itemReport = frmInvoiceMultiTypeNew.ReportNameInvoice;
            // An empty selection means the user chose nothing, and no report is opened.
            if (item.Length == 0)
            {

                return;
            }
            int Count = item.Length;

            string HeaderShow = "N";
            // The address checkbox is passed to the reports as HeaderVisible "Y" or "N".
            if (chkWithAddress.Checked)
            {
                HeaderShow = "Y";
            }
            else
            {
                HeaderShow = "N";
            }
                ABM_6.Reports.Master.rptViewer ObjrptViewer = new ABM_6.Reports.Master.rptViewer();
                // The first report name always gets a viewer; a second name is compared so that a
                // repeated or missing second name opens just one viewer.
                ObjrptViewer.ReportName = itemReport[0].ToString() + ".rpt";
                string strReportName1 = itemReport[0].ToString() + ".rpt";
                if (itemReport.Length > 1)
                {
                    strReportName1 = itemReport[1].ToString() + ".rpt";
                }

                // For example ["InvA"] or ["InvA", "InvA"] opens InvA.rpt once, while ["InvA",
                // "InvB"] opens InvA.rpt and then InvB.rpt.
                if(strReportName1 == ObjrptViewer.ReportName)
                {
                    ObjrptViewer.ReportPath = Program.oGlobal.RptPath;
                    // When print preview is unchecked the viewer is told to print directly.
                    if (chkPrintPreview.Checked == false)
                        ObjrptViewer.DirectPrint = "T";

                    // MaxCounter1 defaults to "20" and is sent as the DMFactor parameter.
                    string MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


                    // Each viewer gets its own parameter list; State and StateCode are fixed
                    // values, while company name, GST number and charges group come from Program
                    // settings.
                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderShow, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, ids, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0,  Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    ObjrptViewer.ParameterList = ParameterList;
                    ObjrptViewer.Show();
                }
                else
                {
                    // The two-report branch builds the first viewer with the same settings as the
                    // single-report branch.
                    ObjrptViewer.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        ObjrptViewer.DirectPrint = "T";

                    string MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderShow, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, ids, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0,  Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    ObjrptViewer.ParameterList = ParameterList;
                    ObjrptViewer.Show();

                    // A new viewer instance is created for the second report so the first, already
                    // shown non-modally, keeps its own report and parameters.
                    ObjrptViewer = new ABM_6.Reports.Master.rptViewer();
                    ObjrptViewer.ReportName = itemReport[1].ToString() + ".rpt";
                    ObjrptViewer.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        ObjrptViewer.DirectPrint = "T";

                    MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderShow, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, ids, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterList.Add(new AmisysItem("ChargesGroup", 0,  Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    ObjrptViewer.ParameterList = ParameterList;
                    ObjrptViewer.Show();
                }
        }

        /// <summary>
        /// Clear_Controls prepares the form for the next invoice and reports any exception instead
        /// of throwing it back to btnSave_Click.
        /// </summary>
        public void Clear_Controls()
        {

            try
            {
                // A fresh Invoice object keeps the next save from carrying over the previous item
                // details or ids.
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                alstCustomer.Clear();
                txtTransport.Text = "";
                txtFrom.Text = "";
                txtTo.Text = "";
                txtfromtype.Text = "";
                txtremarks.Text = "";


                txtdocthrough.Text = "";
                txtBoxNo.Text = "";
                txtchallanno.Text = "";
                txtLRno.Text = "";
                txtorderno.Text = "";
                txtPaymtDays.Text = "";
                txtPymtterms.Text = "";
                txtSuffix.Text = "";
                lblorder.Visible = true;
                lblgp.Visible = false;
                alstCustomer.Focus();

                // The list is cleared before adding so repeated calls do not duplicate the three
                // registration types, and "Registered" is selected as the default.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // The suffix is reloaded from a per-year key made by appending Program.MyYear to
                // "Suffix"; if the key is missing it stays empty, as cleared above.
                txtSuffix.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion


    }
}

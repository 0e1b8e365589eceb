/*
 * Saves an invoice from this form, then offers to print it and resets the form for the next entry.
 * btnSave_Click runs a chain of checks (tax setup, customer, dates, invoice number, item rows,
 * OA/GP choice, amounts), each of which stops the save with a message. It then calls
 * SaveFor_Soltemex in new or edit mode depending on SaveFlag, reports the result, rebuilds the
 * grid, refreshes the invoice number and reads print settings from the company INI file. PrintFlag
 * is set there before printInvoice reads it to choose the report file. Clear_Controls empties the
 * header fields after a successful save.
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
using System.Data.OleDb;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewForLornelio : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every check returns early after showing a message and focusing the control at fault, so
        /// nothing is written unless all of them pass. Any exception, such as a parse or cast
        /// failure below, is shown and written to the exception log instead of escaping the click
        /// handler.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The three tax combos are checked only when the tax type text is exactly "Service
                // Tax". Each combo must have at least one item loaded, whether or not one is
                // selected.
                if (cmbtaxtype.Text == "Service Tax")
                {
                    if (cmbTax1.Items.Count == 0)
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Service Tax1 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (cmbTax2.Items.Count == 0)
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Service Tax2 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (cmbTax3.Items.Count == 0)
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Service Tax3 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // An empty SelText is taken as no customer chosen.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                string strMsg = "";
                // On false, Validate_Date_License puts the reason into strMsg, and that text is
                // shown as it is.
                if (MyString.Validate_Date_License(dtpInvoiceDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpInvoiceDate.Focus();
                    return;
                }

                // strMsg is emptied so the LR date check starts with no message carried over from
                // the invoice date check.
                strMsg = "";
                if (MyString.Validate_Date_License(dtpLRDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLRDate.Focus();
                    return;
                }

                long lngInsertedId = 0L;

                List<ABM6_Invoice.Defination.Invoice> lstInvoiceStructDuplicate = new List<ABM6_Invoice.Defination.Invoice>();
                // Int32.Parse throws on an empty or non-numeric invoice number, which sends
                // control to the catch block rather than to a validation message.
                Boolean blnDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, Int32.Parse(txtInvNo.Text.ToString()), InvoiceId);

                if (blnDuplicate == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // If no OA item is selected, SelectedItem is null and reading Value throws, which
                // also ends in the catch block.
                long lngAOId = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Value;
                long lngGPId = 0;


                string StrChallanId = "";

                // With DirectFlag "F" the gate pass id comes from cmbGpNo. With any other value
                // lngGPId stays 0 and the challan id stored on the form is passed instead.
                if (DirectFlag == "F")
                {
                    lngGPId = ((Weldano.AmisysItem)cmbGpNo.SelectedItem).Value;
                }
                else
                {
                    StrChallanId = DirectInvoicechallanid;
                }

                // A true result from SetDataObject blocks the save as a zero-piece entry.
                // ObjInvoice's item list is read right after this call, so the two must stay in
                // this order.
                if (SetDataObject() == true)
                {
                    MessageBox.Show("You Can Not Save Zero Pcs ");
                    dataGridView1.Focus();
                    return;
                }

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;

                }
                // With ResultFlag set, "----" in both OA and GP means nothing was picked, and an
                // OA without a GP is also refused.
                if (ResultFlag == true)
                {
                    if ((cmbOANo.Text == "----") && (cmbGpNo.Text == "----"))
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

                // A received amount equal to the bill amount is allowed; only a larger one blocks
                // the save.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine
                                  + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Only "New" and "Edit" save anything. Any other SaveFlag skips both branches and
                // leaves lngInsertedId at 0, so the grid reset and print prompt are skipped, but
                // Get_InvNo still runs.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    // New mode passes the OA id from the combo, while edit mode passes EDITOrderId
                    // in that position.
                    lngInsertedId = Program.ObjInvoiceDL.SaveFor_Soltemex(ObjInvoice, InvoiceId, lngAOId, lngGPId, EDITGpId, DeleteFlag, StrChallanId);

                    // A return of 9 from SaveFor_Soltemex is treated as "bill number already
                    // exists" rather than as an inserted id. This check must stay ahead of the ">
                    // 0" test below, or a 9 would be reported as a successful save.
                    if (lngInsertedId == 9)
                    {
                        string str = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        str = str + " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";
                        // Yes writes InvNo + 1 into the box (for example 105 becomes 106) and
                        // reruns the whole handler, so every check runs again. The return stops
                        // this outer call from repeating the post-save steps.
                        switch (MessageBox.Show(str, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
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


                    // Any positive id counts as saved; 0 or a negative value is reported as not
                    // saved.
                    if (lngInsertedId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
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


                    // The customer check is repeated here for edit mode.
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }

                    // ItemId is set to the id of the invoice being edited.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    // The update is aimed at the single row whose IM_Id matches the loaded
                    // invoice.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    lngInsertedId = Program.ObjInvoiceDL.SaveFor_Soltemex(ObjInvoice, InvoiceId, EDITOrderId, lngGPId, EDITGpId, DeleteFlag, StrChallanId);

                    // Unlike new mode, edit mode offers no renumbering and only shows the clash.
                    if (lngInsertedId == 9)
                    {
                        string str = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(str);
                        txtInvNo.Focus();
                        return;
                    }

                    // A successful update clears the header and closes the form. The lines below
                    // still run on the closed form in this same call.
                    if (lngInsertedId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }

                // The grid-changed flag is reset whatever the outcome, but the grid is rebuilt
                // from fresh columns only after a successful save.
                blnGridChanged = false;
                if (lngInsertedId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                // The next invoice number is fetched on every path that reaches here, including
                // failed saves.
                Get_InvNo();

                IniPath = Program.oGlobal.CompanyIni;
                // Missing INI keys fall back to "T" for PrintAfterSave and "InvoiceD" for
                // PrintFlag. PrintFlag is stored on the form because printInvoice uses it as the
                // report file name.
                PrintAfterSave = INIAccess.INIRead(IniPath, "SalesInvoiceNewLornelio", "PrintAfterSave", "T").ToString();
                PrintFlag = INIAccess.INIRead(IniPath, "SalesInvoiceNewLornelio", "PrintFlag ", "InvoiceD").ToString();
                if (PrintAfterSave == "T" && lngInsertedId > 0)
                {
                    DialogResult dr = MessageBox.Show("Do you Want To Print Invoice", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dr)
                    {
                        case DialogResult.Yes:
                            {
                                printInvoice(lngInsertedId);
                                break;
                            }
                        case DialogResult.No:
                            {
                                break;
                            }
                    }
                }

                // In direct mode the form closes after the save attempt, whether it succeeded or
                // not.
                if (DirectFlag == "T")
                {
                    this.Close();
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Clears the report data and, for a positive id, fills it from the saved invoice. It then
        /// either sends the report straight to the printer or opens it in the viewer, depending on
        /// the preview checkbox.
        /// </summary>
        public void printInvoice(Int64 PrintId)
        {
            try
            {
                Int32 intStatus = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Convert.ToChar throws unless the INI value is exactly one character; the default
                // is "N".
                Char WithAddress = Convert.ToChar(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNewLornelio", "WithAddress", "N"));
                String InvType = "Original";
                string Title = "";
                // For an id of 0 or less nothing is inserted, but the report is still printed or
                // shown.
                if (PrintId > 0)
                {
                    Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoiceForLornelio(PrintId, InvType, Title, PrintFlag, WithAddress);
                }

                string pdfpath = "";

                // The report file is named after PrintFlag, so the default "InvoiceD" loads
                // "InvoiceD.rpt" from RptPath.
                pdfpath = PrintFlag + ".rpt";



                Reports.Master.rptViewerCustomer rptfrmForm = new Reports.Master.rptViewerCustomer();
                rptfrmForm.ReportName = pdfpath.ToString();
                rptfrmForm.ReportPath = Program.oGlobal.RptPath;
                rptfrmForm.ParameterFieldCount = 3;
                // Only the first of the ten slots is filled, with the machine id, while three
                // parameter fields are declared.
                String[] Myarr = new String[10];
                Myarr[0] = Program.oGlobal.MacId.ToString();
                // Direct printing goes through the static method and never shows rptfrmForm. The
                // viewer form is shown only in the preview branch, with the machine id as its
                // first item.
                if (!chkPrintPreview.Checked)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(pdfpath, Program.oGlobal.RptPath, 3, Myarr);
                }
                else if (chkPrintPreview.Checked)
                {
                    rptfrmForm.item[0] = Program.oGlobal.MacId.ToString();
                    rptfrmForm.Show();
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
        /// Empties the customer and header text fields, shows the order label and hides the gate
        /// pass label, then returns focus to the customer list. The invoice number and prefix are
        /// left alone, and so is the grid, which btnSave_Click rebuilds separately.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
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
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

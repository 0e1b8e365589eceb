/*
 * Handles saving a sales invoice from this form and resetting the form afterwards. The save button
 * handler first runs a chain of checks, each of which shows a message, focuses the control at
 * fault and returns early: tax setup, sales account, customer, five dates, a duplicate bill
 * number, zero pieces, empty items, the order/GP choice and the received amount. It then hands the
 * populated ObjInvoice to SaveFor_ZALDANO as a new record or an edit, depending on SaveFlag. On
 * success it calls Clear_Controls, rebuilds the item grid, fetches the next invoice number and may
 * offer to print. The form also closes when it is in direct mode.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Invoice.Defination;
using Weldano;
using System.Collections.Generic;
using System.Reflection;
using ABM6_Reference;
using ObbeNix;
using ABM6_Reference.Defination;
using IxveRix;
using System.Drawing.Imaging;
using ABM6_Utilites;
using LorraTor;
using ABM6_Invoice;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZALDANONew : Form
    {
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The matching End entry is written only when the handler runs to its last line,
                // so any early return or exception leaves a Start entry with no End.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // For service tax, all three tax combos must have at least one item loaded; the
                // first empty one blocks the save and names the missing variable.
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

                // This check is skipped entirely when the sales combo has no items.
                if (cmbSales.Items.Count > 0)
                {
                    // The cast assumes the selected item is a AmisysItem whose Value parses as
                    // an int.
                    if (int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString()) == Program.oGlobal.GoodsReturnAcc)
                    {
                        MessageBox.Show("Please Select Another Account", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbSales.Focus();                        
                        return;
                    }
                }
                // Only the customer's display text is tested here, not its id.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }

                // Each date check resets error to empty first, because the validator fills it by
                // reference. The first picker that fails shows its own message and gets focus, so
                // only one date error is reported per click.
                string error = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpInvoiceDate.Value, ref error))
                {
                    MessageBox.Show(error, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpInvoiceDate.Focus();
                    return;
                }
                error = "";
                if (!LorraTor.MyString.Validate_Date_License(dtporderdate.Value, ref error))
                {
                    MessageBox.Show(error, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtporderdate.Focus();
                    return;
                }
                error = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpGPDate.Value, ref error))
                {
                    MessageBox.Show(error, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpGPDate.Focus();
                    return;
                }
                error = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpOADate.Value, ref error))
                {
                    MessageBox.Show(error, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOADate.Focus();
                    return;
                }
                error = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLRDate.Value, ref error))
                {
                    MessageBox.Show(error, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLRDate.Focus();
                    return;
                }

                long lngInvoiceNo = 0;
                List<ABM6_Invoice.Defination.Invoice> DupList = new List<ABM6_Invoice.Defination.Invoice>();

                // InvoiceId is passed along with prefix, suffix and number. If txtInvNo is not a
                // whole number, int.Parse throws and the catch reports it instead of this warning.
                Boolean k = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), InvoiceId);
                if (k == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // The cast assumes cmbOANo has a selected AmisysItem. A null selection throws
                // and is reported by the catch.
                long lngAccountId = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Value;

                // lngGpId stays 0 unless the form is not direct (DirectFlag "F") and a real GP
                // entry is chosen; "----" and empty text count as no GP. In direct mode the
                // challan id string is sent as GpDeleteIds instead.
                long lngGpId = 0;
                string GpDeleteIds = "";
                if (DirectFlag == "F")
                {
                    if (cmbGpNo.Text != "----" && cmbGpNo.Text != "")
                    {
                        lngGpId = ((Weldano.AmisysItem)cmbGpNo.SelectedItem).Value;
                    }
                }
                else
                {
                    GpDeleteIds = DirectInvoicechallanid;
                }

                // SetDataObject returns true when a row has zero pieces. The item count and amount
                // checks after it read ObjInvoice, so they have to come after this call.
                bool IsZeroPcs = SetDataObject();

                if (IsZeroPcs)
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

                // When ResultFlag is set, an invoice needs either an order or a GP. Leaving both
                // at "----" is refused as a zero amount bill, and choosing an order without a GP
                // asks for the GP.
                if (ResultFlag == true)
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

                // For example, a bill amount of 500 with 600 received is refused; equal amounts
                // are allowed.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                if (SaveFlag == "New")
                {
                    // A new record uses an empty WhereCondition and passes the order account id
                    // chosen in cmbOANo.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    lngInvoiceNo = Program.ObjInvoiceDL.SaveFor_ZALDANO(ObjInvoice, InvoiceId, lngAccountId, lngGpId, EDITGpId, DeleteFlag, GpDeleteIds);

                    // SaveFor_ZALDANO returns 9 when the bill number is already taken. Answering
                    // Yes writes InvNo + 1 into txtInvNo and runs this whole handler again, so
                    // every check above is repeated with the new number. For example, a clash on
                    // 120 retries with 121, and if 121 also clashes the prompt comes up again.
                    if (lngInvoiceNo == 9)
                    {
                        string msg = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        msg = msg + " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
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
                    // Any positive result other than the 9 handled above counts as success. Zero
                    // or a negative value is reported as not saved, and the form keeps its
                    // entries.
                    if (lngInvoiceNo > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
                    // The customer check is repeated here, although the earlier check already
                    // returns on empty customer text.
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    // For an edit, the record id becomes the filter, so an id of 42 gives the
                    // condition "IM_Id=42". EDITOrderId is passed in place of the account id taken
                    // from cmbOANo.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lngInvoiceNo = Program.ObjInvoiceDL.SaveFor_ZALDANO(ObjInvoice, InvoiceId, EDITOrderId, lngGpId, EDITGpId, DeleteFlag, GpDeleteIds);


                    // For an edit, a clashing bill number only shows a message and focuses the
                    // number box; there is no offer to increment it.
                    if (lngInvoiceNo == 9)
                    {
                        string msg = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(msg);
                        txtInvNo.Focus();
                        return;
                    }

                    if (lngInvoiceNo > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
                // This point is reached for any SaveFlag. If SaveFlag is neither "New" nor "Edit",
                // nothing is saved and lngInvoiceNo stays 0.
                blnGridChanged = false;

                // After a successful save the grid's rows and columns are cleared and AddColumns
                // rebuilds the empty layout.
                if (lngInvoiceNo > 0)
                {
                    this.dataGridView1.Rows.Clear();
                    this.dataGridView1.Columns.Clear();
                    AddColumns();
                }
                // Get_InvNo runs whether or not the save succeeded.
                Get_InvNo();

                IniPath = Program.oGlobal.CompanyIni;
                // A missing PrintAfterSave key defaults to "T", so after a successful save the print
                // prompt is shown unless the company INI sets the key otherwise.
                PrintAfterSave = INIAccess.INIRead(IniPath, "SalesInvoiceNewZALDANO", "PrintAfterSave", "T");
                // The returned value is also the id passed to Print_Invoice, so printing is
                // offered only for a positive result.
                if (PrintAfterSave == "T" && lngInvoiceNo > 0)
                {
                    switch (MessageBox.Show("Do you Want To Print Invoice", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            this.Print_Invoice(lngInvoiceNo);
                            break;
                        case DialogResult.No:
                            break;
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
            catch (Exception ex)
            {
                // The message names the form, the method and the exception source; it is both
                // shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

       
        /// <summary>
        /// Clear_Controls resets the header fields for the next invoice: selectors go back to id 0
        /// with empty text, and the bales count goes back to 1. It leaves the prefix, invoice
        /// number and grid alone; btnSave_Click rebuilds the grid separately.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstCustomer.SelId = 0;
                alstCustomer.SelText = "";
                alstHaste.SelId = 0;
                alstHaste.SelText = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtfromtype.Text = "";
                txtremarks.Text = "";
                txtchallanno.Text = "";
                txtLRno.Text = "";
                txtorderno.Text = "";
                txtpymtdays.Text = "";
                txtSuffix.Text = "";
                // These two lines restore the order label and hide the GP label.
                lblorder.Visible = true;
                lblgp.Visible = false;
                alstCustomer.Focus();
                txtCustRefNo.Text = "";
                txtOthersRefNo.Text = "";
                txtNoOfBales.Text="1";
                txtCity.Text = "";
                // This reloads the sales type from the company INI, replacing the blank set a few
                // lines earlier. It falls back to "Readymade Goods" when the Common/SalesType key
                // is missing.
                txtfromtype.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SalesType", "Readymade Goods");

            }
            catch (Exception ex)
            {
                // Any failure while resetting is shown and logged. The controls already cleared
                // stay cleared, and the rest are left as they were.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }
}

/*
 * Partial form code for an invoice list grid: it keeps a totals row at the bottom of the grid and
 * acts on the rows ticked in column 0. Most actions scan the rows, keep those that are ticked and
 * visible, join their IM_Id values into a comma-separated list, and pass that list to
 * Program.ObjInvoiceDL for SMS text, agent updates, e-invoice or e-way bill generation,
 * cancellation and PDF creation. cmbPrintList.Text selects which e-invoice or e-way bill operation
 * runs, and Print_EwayBill_Einvoice uses the same text to pick its report file. Filter controls
 * reload the grid through Fill_InviceGridView, mostly only when the shared FilterFlag field is
 * "T". The grid is reloaded through FillGV(ObjInvoiceFilter) after server calls, and through
 * Update_FillGV after a manual clear.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using ClassLibrary1;
using Weldano;
using ABM_6;
using System.Drawing.Printing;
using System.Reflection;
using System.IO;
using System.Diagnostics;



namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpList : Form
    {

        #region : LastRow : 
        /// <summary>
        /// Writes column totals from the DataTable dt into the last grid row and colours that row
        /// as a totals row, so it should be called after the grid is filled. DataTable.Compute
        /// returns DBNull when there are no rows or every value is null, and DBNull.ToString() is
        /// empty, so such columns keep their old value. Only the bill amount is turned into a
        /// two-decimal string; for example, a sum of 1234.5 is shown as "1234.50". The other totals
        /// are stored as the raw computed values.
        /// </summary>
        public void SumOfLastRow()
        {
            // With an empty grid there is no totals row to write into, so nothing is done.
            if (dataGridView1.Rows.Count > 0)
            {
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {

                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                }
                if (dt.Compute("Sum(Mtrs)", "") != null && dt.Compute("Sum(Mtrs)", "").ToString() != "")
                {
                    dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Mtrs)", "");
                }
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = (String.Format("{0:0.00}", dt.Compute("Sum(IM_BillAmt)", "")));
                }
                if (dt.Compute("Sum(IM_NetAmt)", "") != null && dt.Compute("Sum(IM_NetAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_NetAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_NetAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_NetAmt)", "");
                }
                if (dt.Compute("Sum(IM_GrAmt)", "") != null && dt.Compute("Sum(IM_GrAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GrAmt)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }

                if (dt.Compute("Sum(IM_Chrg1Amt)", "") != null && dt.Compute("Sum(IM_Chrg1Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg1Amt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_Chrg1Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg1Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg2Amt)", "") != null && dt.Compute("Sum(IM_Chrg2Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg2Amt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_Chrg2Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg2Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg3Amt)", "") != null && dt.Compute("Sum(IM_Chrg3Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg3Amt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_Chrg3Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg3Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg4Amt)", "") != null && dt.Compute("Sum(IM_Chrg4Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg4Amt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_Chrg4Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg4Amt)", "");
                }
                if (dt.Compute("Sum(IM_CommAmt)", "") != null && dt.Compute("Sum(IM_CommAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_CommAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_CommAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_CommAmt)", "");
                }

                // Focus moves to the grid before the totals row gets the program-wide last-row
                // back and fore colours.
                dataGridView1.Focus(); dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
        }
        #endregion : Last Row : 

        /// <summary>
        /// Every edit of the delivery text reloads the grid, whatever FilterFlag holds.
        /// </summary>
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
        /// <summary>
        /// Gets the SMS text for the selected invoices and opens the self-SMS dialog with it. The
        /// selection count comes back through the ref argument.
        /// </summary>
        private void btnSelf_Click(object sender, EventArgs e)
        {
            Int32 intSelRecs = 0;
            string strSMS = Get_Selected_Invoices_ForSMS(ref intSelRecs);
            // The count is 0 both when nothing is ticked and when the read failed, because the
            // catch in Get_Selected_Invoices_ForSMS resets it. Either case stops here before the
            // dialog opens.
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record any record", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dataGridView1.Focus();
                return;
            }

            ABM_6.Forms.Invoice.frmSelfsms ObjfrmSelfsms = new ABM_6.Forms.Invoice.frmSelfsms();
            ObjfrmSelfsms.StrMessage = strSMS;
            ObjfrmSelfsms.ShowDialog();
            string strFalg = "";
            strFalg = ObjfrmSelfsms.SMSFlag;
            // The dialog reports its outcome in SMSFlag, and any value other than "Cancel" is
            // shown to the user as is.
            if (strFalg != "Cancel")
            {
                MessageBox.Show(strFalg);
            }
        }
        /// <summary>
        /// Builds the SMS text for the ticked, visible rows. Their IM_Id values are joined with
        /// commas (ids 12 and 45 give "12,45") and passed to Read_AllBill_SMS. It returns an empty
        /// string when nothing is selected and null after an exception, with intSelRecs set to the
        /// number of ids used.
        /// </summary>
        public string Get_Selected_Invoices_ForSMS(ref Int32 intSelRecs)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strRefIdsTORead = "";
                intSelRecs = 0;
                string strSMS = "";
                for (int i = 0; i < intRows; i++)
                {
                    // Column 0 holds the tick box. Convert.ToBoolean turns a null cell into false,
                    // so rows that were never ticked are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngRefId = 0;
                        // Rows hidden by filtering are left out even when they are still ticked.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngRefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strRefIdsTORead = strRefIdsTORead + lngRefId.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Removes the trailing comma that the loop adds after every id.
                    strRefIdsTORead = strRefIdsTORead.Substring(0, strRefIdsTORead.Length - 1);
                }
                else
                {
                    strRefIdsTORead = "";
                }
                if (strRefIdsTORead.Length > 0)
                {
                    strSMS = Program.ObjInvoiceDL.Read_AllBill_SMS(strRefIdsTORead);
                }
                return strSMS;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Resetting the count lets callers treat a failure like an empty selection.
                intSelRecs = 0;
                return null;
            }
        }
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        /// <summary>
        /// Toggles the manual-clear state of the invoice in the current row, then reloads the grid.
        /// The selected row index and id are kept in the form fields intRow and GvId, and GvId is
        /// set back to 0 once the action ends.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // The last row holds the totals, so the action is ignored when it is the current
                // row. For any other row, the index and IM_Id are saved before the checks below.
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; } else { intRow = dataGridView1.CurrentRow.Index; GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString()); }
                // A light yellow background in column 3 marks rows that may not be cleared. The
                // colour is compared through its string form.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString()) { MessageBox.Show("You can not Clear this Record."); return; }
                
                // An empty or null IM_RMClear cell counts as "F", meaning the bill has not been
                // cleared manually.
                string clearFlag = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    clearFlag = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string rowFlag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    rowFlag = dataGridView1["Flag", intRow].Value.ToString();
                }
                // A row whose Flag is "C" but which was not cleared by hand is already cleared, so
                // there is nothing to toggle. A manually cleared row (IM_RMClear "T") skips this
                // check and goes to the unclear branch.
                if (rowFlag == "C" && clearFlag == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                if (clearFlag == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // GvId is set from the row above, so it is greater than 0 whenever the
                            // row's IM_Id is greater than 0. Passing "F" to ManualClear_Bill
                            // undoes the manual clear.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                // Passing "T" marks the bill as manually cleared.
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // The grid is reloaded after either answer, so the shown flags match the database.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkDiscount_CheckedChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        /// <summary>
        /// Sets the agent chosen in alstUpdateAgent on every ticked, visible invoice with one
        /// Update_AgentName call. The grid's AgentName cells are then updated in place, without
        /// reloading.
        /// </summary>
        private void btnUpdateAgent_Click(object sender, EventArgs e)
        {
            try
            {
                // SelId is 0 while no agent has been picked from the list.
                if (alstUpdateAgent.SelId == 0)
                {
                    MessageBox.Show("Select AgentName");
                    alstUpdateAgent.Focus();
                    return;
                }
                int intSelRecs = 0;
                string strloopIdsTORead = "";
                StringBuilder loopIdsTORead = new StringBuilder(strloopIdsTORead);
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngRefId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngRefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            loopIdsTORead.Append(lngRefId.ToString() + ",");
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                strloopIdsTORead = loopIdsTORead.ToString();

                // Drops the trailing comma. At least one id was appended here, so the string is
                // never empty.
                strloopIdsTORead = strloopIdsTORead.Substring(0, strloopIdsTORead.Length - 1);

                switch (MessageBox.Show("Are You sure want to update Agent Name for selected Record", "Confirmation Update Agent", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        long lngItemId = alstUpdateAgent.SelId;
                        Program.ObjInvoiceDL.Update_AgentName(strloopIdsTORead, lngItemId);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // The loop stops before the last row, so the totals row's AgentName cell
                        // is never written.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    dataGridView1["AgentName", i].Value = alstUpdateAgent.SelText;
                                }
                            }
                        }
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the agent pick list relative to the gbWork group box and fills it with the
        /// accounts in the agent group, Program.oGlobal.GrpAgent.
        /// </summary>
        private void alstUpdateAgent_ShowList()
        {
            alstUpdateAgent.X_Axis = gbWork.Location.X + 200;
            alstUpdateAgent.Y_Axis = gbWork.Location.Y + 600;
            alstUpdateAgent.W_Width = 300;
            alstUpdateAgent.H_Height = 350;
            alstUpdateAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
        }
        /// <summary>
        /// Runs the e-invoice action named by cmbPrintList.Text on the ticked, visible rows:
        /// "E-Invoice-Gen", "E-Invoice-Cancel" or "E-Invoice-Print". A row counts as having an
        /// e-invoice when its IM_EInvoiceIRN cell is not empty. The first pass filters and collects
        /// ids; the second pass makes one data-layer call with the comma-separated list.
        /// </summary>
        public void Generate_EInvoice()
        {
            Int32 intRet = 0; 
            // A GST id must be set in the global settings before any e-invoice call is made.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string PdfPath = Program.oGlobal.EwayPath;
            int intSelRecs = 0;
            string strRefIdsTORead = "";
            string strInvNo = "";
            string strEwayBillNo = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                PdfPath = Program.oGlobal.EwayPath;
              
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    long lngRefId = 0;
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Both cells are read with ToString directly, so rows are expected to hold
                        // a value (an empty string when there is no IRN) in these columns.
                        strInvNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        strEwayBillNo = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();

                        string fileName = strInvNo + "_" + strEwayBillNo;
                        PdfPath = PdfPath + fileName + ".pdf";
                        // For generation, rows that already have an IRN are reported one by one
                        // and unticked, and the rest of the selection still goes ahead.
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            if ((strEwayBillNo != ""))
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                lngRefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIdsTORead = strRefIdsTORead + lngRefId.ToString() + ",";
                                intSelRecs++;
                            }
                        }
                        else if(cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // For cancellation, the first ticked row without an IRN is unticked
                            // and ends the whole method, so nothing is cancelled.
                            if ((strEwayBillNo == ""))
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            else
                            {
                                lngRefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIdsTORead = strRefIdsTORead + lngRefId.ToString() + ",";
                                intSelRecs++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // For printing, rows without an IRN are unticked without a message and
                            // left out of the report.
                            if ((strEwayBillNo == ""))
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                lngRefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIdsTORead = strRefIdsTORead + lngRefId.ToString() + ",";
                                intSelRecs++;
                            }
                        }
                    }
                }
            }
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (strRefIdsTORead.Length > 0)
                {
                    strRefIdsTORead = strRefIdsTORead.Substring(0, strRefIdsTORead.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // One call generates e-invoices for every collected id. The grid is then reloaded
                // with the current filter so the new IRN values show. The completion message
                // appears only when the call returns a positive count.
                intRet = Program.ObjInvoiceDL.Generate_EInvoice_Http(strRefIdsTORead);
                FillGV(ObjInvoiceFilter);
                if (intRet > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Cancellation works on a single invoice, so a selection of more than one row
                    // stops here after the confirmation.
                    if (intSelRecs > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (strRefIdsTORead.Length > 0)
                    {
                        strRefIdsTORead = strRefIdsTORead.Substring(0, strRefIdsTORead.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // The "I" argument is passed along with the single id to
                    // Cancel_EInvoiceBill_Http.
                    intRet = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strRefIdsTORead,"I");
                    FillGV(ObjInvoiceFilter);
                    if (intRet > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                else
                {
                    return;
                }
            }
            else if(cmbPrintList.Text == "E-Invoice-Print")
            {
                // When no row has an IRN, the print option returns without a message.
                if (strRefIdsTORead.Length > 0)
                {
                    strRefIdsTORead = strRefIdsTORead.Substring(0, strRefIdsTORead.Length - 1);
                }
                else
                {
                    return;
                }
                Print_EwayBill_Einvoice(strRefIdsTORead, "0");
            }
        }

        /// <summary>
        /// E-way bill version of Generate_EInvoice, driven by the cmbPrintList.Text options
        /// "E-WayBill-Gen", "E-WayBill-Cancel", "E-WayBill-GeneratePDF", "E-WayBill-Print" and
        /// "E-WayBill(ShipTo)-Print". A row counts as having an e-way bill when its IM_EwayBillNo
        /// cell is not empty, and IM_StrInvno is used as the invoice number.
        /// </summary>
        public void Generate_EwayBill()
        {
            Int32 intRet = 0; 
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string PdfPath = Program.oGlobal.EwayPath;
            int intSelRecs = 0;
            string strRefIdsTORead = "";
            string strInvNo = "";
            string strEwayBillNo = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // PdfPath is reset to the base folder on every row, so file names from earlier
                // rows are not chained together.
                PdfPath = Program.oGlobal.EwayPath;
              
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    long lngRefId = 0;
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        strInvNo = dataGridView1["IM_StrInvno", i].Value.ToString();
                        strEwayBillNo = dataGridView1["IM_EwayBillNo", i].Value.ToString();

                        string fileName = strInvNo + "_" + strEwayBillNo;
                        // The expected PDF name is the invoice number and e-way bill number joined
                        // by an underscore. For example, invoice "A12" with bill "3456" looks for
                        // "A12_3456.pdf" in EwayPath.
                        PdfPath = PdfPath + fileName + ".pdf";
                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            if ((strEwayBillNo != ""))
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                lngRefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIdsTORead = strRefIdsTORead + lngRefId.ToString() + ",";
                                intSelRecs++;
                            }
                        }
                        else if(cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // As with e-invoice cancellation, one ticked row without an e-way bill
                            // number unticks that row and ends the method.
                            if ((strEwayBillNo == ""))
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            else
                            {
                                lngRefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIdsTORead = strRefIdsTORead + lngRefId.ToString() + ",";
                                intSelRecs++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // In PDF mode, a PDF already on disk is opened at once with its
                            // associated program, and that row is not sent for regeneration. Rows
                            // without a file are queued only if they have an e-way bill number.
                            if (File.Exists(PdfPath))
                            {
                                System.Diagnostics.Process.Start(PdfPath);
                            }
                            else
                            {
                                if ((strEwayBillNo == ""))
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    lngRefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strRefIdsTORead = strRefIdsTORead + lngRefId.ToString() + ",";
                                    intSelRecs++;
                                }
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text=="E-WayBill(ShipTo)-Print")
                        {
                            if ((strEwayBillNo == ""))
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                lngRefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIdsTORead = strRefIdsTORead + lngRefId.ToString() + ",";
                                intSelRecs++;
                            }
                        }
                       
                    }
                }
            }
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (strRefIdsTORead.Length > 0)
                {
                    strRefIdsTORead = strRefIdsTORead.Substring(0, strRefIdsTORead.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Generates e-way bills for all collected ids in one call, then reloads the grid
                // so the new numbers show.
                intRet = Program.ObjInvoiceDL.Generate_EwayBill_Http(strRefIdsTORead);
                FillGV(ObjInvoiceFilter);
                if (intRet > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if(cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // Only one e-way bill can be cancelled at a time. Unlike the e-invoice path, no
                // confirmation is asked.
                if (intSelRecs > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strRefIdsTORead.Length > 0)
                {
                    strRefIdsTORead = strRefIdsTORead.Substring(0, strRefIdsTORead.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // strEwayBillNo still holds the value read from the last ticked, visible row. With
                // the one-row limit above, that is the number of the bill being cancelled.
                intRet = Program.ObjInvoiceDL.Cancel_EwayBill_Http(strRefIdsTORead, strEwayBillNo);
                FillGV(ObjInvoiceFilter);
                if (intRet > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                if (strRefIdsTORead.Length > 0)
                {
                    strRefIdsTORead = strRefIdsTORead.Substring(0, strRefIdsTORead.Length - 1);
                }
                else
                {
                    return;
                }
                // Asks the data layer to produce PDFs for bills whose files were not found, then
                // reloads the grid.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(strRefIdsTORead);
                FillGV(ObjInvoiceFilter);
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (strRefIdsTORead.Length > 0)
                {
                    strRefIdsTORead = strRefIdsTORead.Substring(0, strRefIdsTORead.Length - 1);
                }
                else
                {
                    return;
                }
                // Both print options share this call. Print_EwayBill_Einvoice tells them apart by
                // cmbPrintList.Text, which picks the report layout.
                Print_EwayBill_Einvoice(strRefIdsTORead, "0");
            }
        }
        /// <summary>
        /// Opens a report for the given comma-separated invoice ids, or hands it to the viewer for
        /// e-mail when chkEmail is ticked. The report file follows cmbPrintList.Text: the ship-to
        /// layout, the e-invoice layout, or rptEwaybill.rpt for any other text.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds,string strtype)
        {
            try
            {
                string strFileName = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    strFileName = "rptEwaybill_shipto.rpt";
                }
                else if(cmbPrintList.Text== "E-Invoice-Print")
                {
                    strFileName = "rptEInvoicebill.rpt";
                }
                ABM_6.Reports.Master.rptViewer oReport = new Reports.Master.rptViewer();
                List<AmisysItem> oList = new List<AmisysItem>();
                oReport.ReportName = strFileName;
                oReport.ReportPath = Program.oGlobal.RptPath;
                // The place parameter is built as "city,state-pincode" from the global company
                // settings.
                string strCompanyAddress = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // The report receives the id list as strIds1, along with the company's GST number,
                // name and place.
                oList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                oList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                oList.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                oList.Add(new AmisysItem("Place",0,strCompanyAddress,0));
                oReport.ParameterList = oList;
                // In e-mail mode, the viewer gets the recipient from the form's MailId and runs
                // Load_Function instead of being shown.
                if (chkEmail.Checked == true)
                {
                    oReport.blnmail = true;
                    oReport.ToEmail = this.MailId;
                    oReport.Load_Function();
                }
                else
                {
                    oReport.Show();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs Update_NetAmountIn_invoice_master once for each ticked row, then reloads the grid.
        /// A failure in any call is not caught here.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Int32 intSelRecs = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    // This loop does not check row visibility, so ticked rows hidden by a filter
                    // are updated too.
                    long lngRefId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());    
                    Program.ObjInvoiceDL.Update_NetAmountIn_invoice_master(lngRefId);
                    intSelRecs++;
                }
            }
            if (intSelRecs <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                MessageBox.Show("Done");
                Fill_InviceGridView();
            }
        }

        private void chkDiscount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
       
        /// <summary>
        /// Places the item pick list relative to gbWork and sets its search mode from the company
        /// INI file (section "Common", key "ItemFilter"). The default is "false" when the key is
        /// missing.
        /// </summary>
        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 125;
            alstItem.Y_Axis = gbWork.Location.Y + 630;
            alstItem.objCmp = Program.MyCmp2;
           
            alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }
 
        /// <summary>
        /// A new item choice reloads the grid only while filtering is on (FilterFlag "T").
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
       
        /// <summary>
        /// Only the digits 0 to 9 and Backspace reach the discount box. A decimal point is refused,
        /// so a value such as 12.5 cannot be typed.
        /// </summary>
        private void txtDiscPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)(Keys.Back)))
            { e.Handled = true; }
            else
            { e.Handled = false; }
        }
        /// <summary>
        /// When e-mail output is chosen, checks that a sender address and password are set, shows
        /// where to set them, and returns false if either is empty. When e-mail is not ticked it
        /// always returns true.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked == true)
                {
                    string strMessage = "";
                    strMessage = "Please configure email" + System.Environment.NewLine;
                    strMessage += " Menu : Setting -> SMS and E-Mail Setting ";
                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(strMessage, " Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(strMessage, " Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                  
                }
                return true;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// E-mail and WhatsApp output are mutually exclusive. Unticking chkWhatsapp may fire its
        /// handler and set the button text to "&amp;Print", so this handler sets the "E-Mail"
        /// caption afterwards so that it is the one shown.
        /// </summary>
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked == true)
            {
                chkWhatsapp.Checked = false;
                // The result is ignored here, so this call only warns the user; the check does not
                // stop the box from being ticked.
                Validate_Mail();
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                btnPrintNew.Text="&Print";
            }
        }


        /// <summary>
        /// Mirrors chkEmail_CheckedChanged: ticking WhatsApp unticks e-mail first, then sets the
        /// button caption.
        /// </summary>
        private void chkWhatsapp_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWhatsapp.Checked == true)
            {
                chkEmail.Checked = false;
                btnPrintNew.Text = "&Whatsapp";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }
        
    }
}

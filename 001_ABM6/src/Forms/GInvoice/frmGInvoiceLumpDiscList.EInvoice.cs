/*
 * Part of the invoice list form that acts on the rows a user has ticked in the first column of
 * dataGridView1, whose last row holds the column totals. Most actions gather the IM_Id values of
 * ticked, visible rows into a comma-separated string. That string goes to Program.ObjInvoiceDL for
 * SMS text, agent updates and e-invoice or e-way bill generation and cancellation, or to
 * Print_EwayBill_Einvoice for a report. For the e-invoice and e-way bill paths, cmbPrintList.Text
 * picks the mode, and after each server call the grid is reloaded through FillGV or
 * Fill_InviceGridView. Filter controls reload the grid on change, most of them only while
 * FilterFlag is "T". The e-mail and WhatsApp checkboxes exclude each other, set the caption of
 * btnPrintNew, and e-mail also decides whether a report is mailed or shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ClassLibrary1;
using System.IO;
using Newtonsoft.Json.Linq;
using ABM_6.Reports.Master;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Linq;
using System.Web.Script.Serialization;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpDiscList : Form
    {
        /// <summary>
        /// Writes the totals of dt into the last grid row, which acts as the total row, then
        /// colours that row. Each block sums one column over every row of dt, since the filter is
        /// empty, and writes only when the sum is not empty. DataTable.Compute returns DBNull when
        /// there is nothing to sum and DBNull.ToString() is "", so such a column keeps its current
        /// cell. Example: Pcs values 3 and 5 put 8 in the total row. With no grid rows nothing
        /// happens.
        /// </summary>
        public  void SumOfLastRow()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                if (dt.Compute("Sum(Pcs)", "") != null && (dt.Compute("Sum(Pcs)", "")).ToString() != "")
                {
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                }
                if (dt.Compute("Sum(Mtrs)", "") != null && (dt.Compute("Sum(Mtrs)", "")).ToString() != "")
                {
                    dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Mtrs)", "");
                }
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && (dt.Compute("Sum(IM_BillAmt)", "")).ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    // Bill amount is the only total written as text with two decimals, so a sum of
                    // 1234.5 shows as "1234.50"; the other columns receive the raw sum object.
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = string.Format("{0:0.00}", dt.Compute("Sum(IM_BillAmt)", ""));
                }
                 if (dt.Compute("Sum(IM_NetAmt)", "") != null && (dt.Compute("Sum(IM_NetAmt)", "")).ToString() != "")
                {
                    dataGridView1["IM_NetAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_NetAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_NetAmt)", "");
                }
                if (dt.Compute("Sum(IM_GrAmt)", "") != null && ( dt.Compute("Sum(IM_GrAmt)", "")).ToString() != "")
                {
                    dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GrAmt)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && (dt.Compute("Sum(PendingAmt)", "")).ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg1Amt)", "") != null && (dt.Compute("Sum(IM_Chrg1Amt)", "")).ToString() != "")
                {
                    dataGridView1["IM_Chrg1Amt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_Chrg1Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg1Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg2Amt)", "") != null && (dt.Compute("Sum(IM_Chrg2Amt)", "")).ToString() != "")
                {
                    dataGridView1["IM_Chrg2Amt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_Chrg2Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg2Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg3Amt)", "") != null && (dt.Compute("Sum(IM_Chrg3Amt)", "")).ToString() != "")
                {
                    dataGridView1["IM_Chrg3Amt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_Chrg3Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg3Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg4Amt)", "") != null && (dt.Compute("Sum(IM_Chrg4Amt)", "")).ToString() != "")
                {
                    dataGridView1["IM_Chrg4Amt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_Chrg4Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg4Amt)", "");
                }
                if (dt.Compute("Sum(IM_CommAmt)", "") != null && (dt.Compute("Sum(IM_CommAmt)", "")).ToString() != "")
                {
                    dataGridView1["IM_CommAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    dataGridView1["IM_CommAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_CommAmt)", "");
                }

                dataGridView1.Focus();

                // The total row uses the program-wide last-row colours; other handlers here tell
                // it apart by its index, not its colour.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
        }
        
        /// <summary>
        /// Reloads on every text change with no FilterFlag check, so each keystroke causes a full
        /// Fill_InviceGridView call.
        /// </summary>
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Sends an SMS for the ticked invoices. Get_Selected_Invoices_ForSMS builds the text and
        /// counts the selection, then frmSelfsms opens modally with that text.
        /// </summary>
        private void btnSelf_Click(object sender, EventArgs e)
        {

            int intSelRecs = 0;


            string strMessage = Get_Selected_Invoices_ForSMS(ref intSelRecs);
            // A count of zero also covers the error path, where the helper resets the count and
            // returns null, so the dialog never opens with a null message.
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record any record", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dataGridView1.Focus();
                return;
            }

            Invoice.frmSelfsms frmOBj = new ABM_6.Forms.Invoice.frmSelfsms();
            frmOBj.StrMessage = strMessage;
            frmOBj.ShowDialog();

            // SMSFlag is read after the modal dialog closes, and any value other than "Cancel" is
            // shown to the user as the outcome.
            string SMSflag = "";
            SMSflag = frmOBj.SMSFlag;
            if (SMSflag != "Cancel")
            {
                MessageBox.Show(SMSflag);
            }
        }
        /// <summary>
        /// Counts the ticked, visible rows through the ref parameter and joins their IM_Id values
        /// into a list such as "12,40" for Read_AllBill_SMS, whose text it returns. It returns ""
        /// when nothing is selected. When any step throws, it returns null with the count reset to
        /// 0.
        /// </summary>
        public string Get_Selected_Invoices_ForSMS(ref int intSelRecs)
        {
            // Returns the SMS text for the selected invoices
            try
            {
                int iTotRows = dataGridView1.Rows.Count;
                string strRefIds = "";
                long Id;
                intSelRecs = 0;

                string resultMessage = "";


                for (int ctr = 0; ctr < iTotRows; ++ctr)
                {
                    // Column 0 is the selection checkbox; Convert.ToBoolean turns a null cell into
                    // false, so rows never ticked are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, ctr].Value) == true)
                    {
                        Id = 0;
                        // Hidden rows are ignored even when ticked, so only rows on view are sent.
                        if (dataGridView1.Rows[ctr].Visible)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", ctr].Value.ToString());
                            strRefIds = strRefIds + Id.ToString() + ",";
                            ++intSelRecs;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma left by the loop, so "12,40," becomes "12,40"; the
                    // else branch keeps an empty selection as "".
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }
                else
                {
                    strRefIds = "";
                }
                if (strRefIds.Length > 0)
                {
                    resultMessage = Program.ObjInvoiceDL.Read_AllBill_SMS(strRefIds);
                }

                return resultMessage;

            }
            catch (Exception Ex)
            {
                // The log text holds the form name, method name, exception message and source, and
                // it is both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                intSelRecs = 0;
                return null;
            }
        }

        /// <summary>
        /// Reloads on every click, with no FilterFlag check.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            
            Fill_InviceGridView();
        }

        /// <summary>
        /// Filter changes reload the grid only while FilterFlag is "T", so changes made while it is
        /// not "T" leave the grid as it is.
        /// </summary>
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
        /// Toggles the manual clear of the bill in the current row, asking for confirmation in both
        /// directions and refreshing the grid afterwards.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {

            try
            {
                if (dataGridView1.CurrentRow == null)
                    return;

                // The last grid row holds the totals, so clearing is refused for it.
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)//skip total row 
                {
                    return;
                }
                else
                {
                    // intRow and GvId are form fields, so the chosen row and id stay set for the
                    // rest of the handler, and GvId is set back to 0 at the end.
                    intRow = dataGridView1.CurrentRow.Index;
                    this.GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                // A LightYellow background in column 3 marks a row that may not be cleared; the
                // colours are compared through their string forms.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() ==	System.Drawing.Color.LightYellow.ToString() )
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                // Null or empty cells default to "F", so a row without a value counts as not
                // manually cleared.
                string RMClear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                    RMClear = dataGridView1["IM_RMClear", intRow].Value.ToString();


                string FlagValue = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                    FlagValue = dataGridView1["Flag", intRow].Value.ToString();

                // Flag "C" without a manual clear means the bill already counts as clear, so it is
                // left alone.
                if (FlagValue == "C" && RMClear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                // A manual clear can be undone: "T" leads to an unclear prompt that calls
                // ManualClear_Bill with "F", and otherwise the clear prompt calls it with "T".
                if (RMClear == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:

                            // The data call runs only for a positive id.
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
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage= "Bill  Clear Successfully.";

                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);

                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }

                }

                // The grid is refreshed after either answer, No included, and GvId goes back to 0
                // so a later click starts from a fresh id.
                Update_FillGV();

                GvId = 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Gives the agent picked in alstUpdateAgent to every ticked, visible row. The ids go in
        /// one Update_AgentName call, then the AgentName cells are updated in place rather than
        /// reloading the grid.
        /// </summary>
        private void btnUpdateAgent_Click(object sender, EventArgs e)
        {
            try
            {
                // SelId 0 means no agent is picked; focus goes back to the list so the user can
                // choose one.
                if (alstUpdateAgent.SelId == 0)
                {
                    MessageBox.Show("Select AgentName");
                    alstUpdateAgent.Focus();
                    return;
                }
                int intCtr;

                int j = 0;
                bool lresult;
                string StrIds = "";
                System.Text.StringBuilder strRefIds = new System.Text.StringBuilder(StrIds);

                for (intCtr = 0; intCtr < dataGridView1.Rows.Count; ++intCtr)
                {
                    lresult = Convert.ToBoolean(dataGridView1[0, intCtr].Value);
                    if (lresult == true)
                    {
                        long IMId = 0;
                        if ((dataGridView1.Rows[intCtr].Visible))
                        {
                            IMId = long.Parse(dataGridView1["IM_Id", intCtr].Value.ToString());
                            strRefIds.Append(IMId.ToString() + ",");
                            ++j;
                        }
                    }
                }

                if (!(j > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The trailing comma is removed; j > 0 ensures the string is not empty here.
                StrIds = strRefIds.ToString();
                StrIds = StrIds.Substring(0, StrIds.Length - 1);

                switch (MessageBox.Show("Are You sure want to update Agent Name for selected Record", "Confirmation Update Agent", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:


                        long lngAgent = alstUpdateAgent.SelId;

                        Program.ObjInvoiceDL.Update_AgentName(StrIds, lngAgent);

                        MessageBox.Show("Update Record Saved Successfully .");


                        // This loop stops before the last row, the total row, so its AgentName
                        // cell keeps its value.
                        for (intCtr = 0; intCtr < dataGridView1.Rows.Count  - 1; ++intCtr)
                        {
                            lresult = Convert.ToBoolean(dataGridView1[0, intCtr].Value);
                            if (lresult == true)
                            {
                                if ((dataGridView1.Rows[intCtr].Visible))
                                {
                                    dataGridView1["AgentName", intCtr].Value = alstUpdateAgent.SelText;
                                }
                            }
                        }
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the agent pick list relative to gbWork and fills it with the accounts of the
        /// group in Program.oGlobal.GrpAgent.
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
        /// Runs the e-invoice action named in cmbPrintList: "E-Invoice-Gen", "E-Invoice-Cancel" or
        /// "E-Invoice-Print". The loop checks each ticked, visible row against its IRN cell,
        /// unticks rows that do not fit the action and collects the rest as an IM_Id list. The
        /// second part sends that list to the matching ObjInvoiceDL call or to
        /// Print_EwayBill_Einvoice. Any other text in cmbPrintList collects nothing and does
        /// nothing.
        /// </summary>
        public void Generate_EInvoice()
        {
            // A GST id must be set before any e-invoice action runs.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int intResult = 0;

            string MessagePath = Program.oGlobal.EwayPath;
            int num = 0;
            string strInvIds = "";
            string STREinvIRN = "";

            for (int iRow = 0; iRow < dataGridView1.Rows.Count; iRow++)
            {
                MessagePath = Program.oGlobal.EwayPath;
                //---if chkbox checked
                if (Convert.ToBoolean(dataGridView1[0, iRow].Value) == true)
                {
                    long lngIMId = 0;
                    if (dataGridView1.Rows[iRow].Visible)
                    {
                        string strInvNo = dataGridView1["IM_InvoiceNo", iRow].Value.ToString();
                        // An empty IRN is what this method reads as no e-invoice yet for the row.
                        STREinvIRN = dataGridView1["IM_EInvoiceIRN", iRow].Value.ToString();
                        string fileName1 = strInvNo + "_" + STREinvIRN;
                        MessagePath = MessagePath + fileName1 + ".pdf";

                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            // Rows that already have an IRN are unticked with a warning for each
                            // one and left out, while the remaining rows still go for generation.
                            if (STREinvIRN != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, iRow].Value = false;
                            }
                            else
                            {
                            lngIMId = long.Parse(dataGridView1["IM_Id", iRow].Value.ToString());
                            strInvIds = strInvIds + lngIMId.ToString() + ",";
                            num++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // In cancel mode, a single ticked row without an IRN stops the whole
                            // action after unticking that row, before any confirmation is asked.
                            if (STREinvIRN == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, iRow].Value = false;
                                return;
                            }

                            lngIMId = long.Parse(dataGridView1["IM_Id", iRow].Value.ToString());
                            strInvIds = strInvIds + lngIMId.ToString() + ",";
                            num++;
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // In print mode, rows without an IRN are unticked without a message.
                            if (STREinvIRN == "")
                            {
                                dataGridView1[0, iRow].Value = false;
                            }
                            else
                            {
                                lngIMId = long.Parse(dataGridView1["IM_Id", iRow].Value.ToString());
                                strInvIds = strInvIds + lngIMId.ToString() + ",";
                                num++;
                            }
                        }
                    }
                }
            }
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The grid is reloaded with the current ObjInvoiceFilter whatever the result, and
                // the completion message shows only for a positive result.
                intResult = Program.ObjInvoiceDL.Generate_EInvoice_Http(strInvIds);
                FillGV(ObjInvoiceFilter);
                if (intResult > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                DialogResult result = MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // Cancellation takes exactly one invoice; with two or more ticked the user is
                    // warned and nothing is sent.
                    if (num > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (strInvIds.Length > 0)
                        {
                            strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        intResult = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strInvIds, "I");
                        FillGV(ObjInvoiceFilter);
                        if (intResult > 0)
                        {
                            MessageBox.Show("E-Invoice Cancellation Process Completed");
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                // If print mode has nothing left after unticking, the method ends without a
                // message; otherwise the report opens with the collected ids.
                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                }
                else
                {
                    return;
                }

                Print_EwayBill_Einvoice(strInvIds, "0");
            }
        }
        /// <summary>
        /// Same scheme as Generate_EInvoice for e-way bills, keyed on IM_EwayBillNo instead of the
        /// IRN. It adds "E-WayBill-GeneratePDF" and the ship-to print as modes. Unlike the
        /// e-invoice path, cancel runs without a confirmation prompt, and success only shows
        /// "Done".
        /// </summary>
        public void Generate_EwayBill()
        {
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int intResult = 0;

            string MessagePath = Program.oGlobal.EwayPath;
            int num = 0;
            string strInvIds = "";
            string STREBillNo = "";

            for (int iRow = 0; iRow < dataGridView1.Rows.Count; iRow++)
            {
                // MessagePath is reset for each row because the file name is appended to it.
                // Invoice "A12" with bill number "345" gives EwayPath + "A12_345.pdf".
                MessagePath = Program.oGlobal.EwayPath;
                //---if chkbox checked
                if (Convert.ToBoolean(dataGridView1[0, iRow].Value) == true)
                {
                    long lngIMId = 0;
                    if (dataGridView1.Rows[iRow].Visible)
                    {
                        // The file name uses IM_StrInvno, while the e-invoice path reads
                        // IM_InvoiceNo.
                        string strInvNo = dataGridView1["IM_StrInvno", iRow].Value.ToString();
                        STREBillNo = dataGridView1["IM_EwayBillNo", iRow].Value.ToString();
                        string fileName1 = strInvNo + "_" + STREBillNo;
                        MessagePath = MessagePath + fileName1 + ".pdf";

                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            if (STREBillNo != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, iRow].Value = false;
                            }
                            else
                            {
                                lngIMId = long.Parse(dataGridView1["IM_Id", iRow].Value.ToString());
                                strInvIds = strInvIds + lngIMId.ToString() + ",";
                                num++;
                            }

                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // As with e-invoice cancel, one ticked row without a bill number stops
                            // the whole action after unticking it.
                            if (STREBillNo == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, iRow].Value = false;
                                return;
                            }

                            lngIMId = long.Parse(dataGridView1["IM_Id", iRow].Value.ToString());
                            strInvIds = strInvIds + lngIMId.ToString() + ",";
                            num++;

                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {

                            // In PDF mode a file already on disk opens through the shell at once.
                            // Rows with a bill number but no file are queued for generation, and
                            // rows with neither are unticked with a warning.
                            if (File.Exists(MessagePath))
                            {
                                System.Diagnostics.Process.Start(MessagePath);
                            }
                            else
                            {
                                if (STREBillNo == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, iRow].Value = false;

                                }
                                else
                                {
                                    lngIMId = long.Parse(dataGridView1["IM_Id", iRow].Value.ToString());
                                    strInvIds = strInvIds + lngIMId.ToString() + ",";
                                    num++;
                                }
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // Both print modes untick rows without a bill number silently, as in
                            // the e-invoice print path.
                            if (STREBillNo == "")
                            {
                                dataGridView1[0, iRow].Value = false;
                            }
                            else
                            {
                                lngIMId = long.Parse(dataGridView1["IM_Id", iRow].Value.ToString());
                                strInvIds = strInvIds + lngIMId.ToString() + ",";
                                num++;
                            }
                        }
                    }
                }
            }
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                intResult = Program.ObjInvoiceDL.Generate_EwayBill_Http(strInvIds);
                FillGV(ObjInvoiceFilter);
                if (intResult > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {

                // Cancellation takes exactly one bill; with more than one ticked nothing is sent.
                if (num > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (strInvIds.Length > 0)
                    {
                        strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // STREBillNo still holds the bill number of the last ticked visible row. With
                    // num at 1 that is the only collected row, so the id and bill number passed
                    // here belong to the same bill.
                    intResult = Program.ObjInvoiceDL.Cancel_EwayBill_Http(strInvIds, STREBillNo);
                    FillGV(ObjInvoiceFilter);
                    if (intResult > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }

            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                }
                else
                {
                    return;
                }

                // The grid is reloaded after the PDF generation call, with no completion message
                // in this mode.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(strInvIds);
                FillGV(ObjInvoiceFilter);
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                }
                else
                {
                    return;
                }

                Print_EwayBill_Einvoice(strInvIds, "0");
            }
        }
        /// <summary>
        /// Opens the report for the given id list in a report viewer, or mails it when chkEmail is
        /// ticked. The report file follows cmbPrintList: the ship-to e-way print and the e-invoice
        /// print each have their own file, and every other mode uses rptEwaybill.rpt.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                string reportName = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    reportName = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    reportName = "rptEInvoicebill.rpt";
                }

                ABM_6.Reports.Master.rptViewer frmView = new ABM_6.Reports.Master.rptViewer();
                System.Collections.Generic.List<Weldano.AmisysItem> lstItem = new System.Collections.Generic.List<Weldano.AmisysItem>();
                frmView.ReportName = reportName;
                frmView.ReportPath = Program.oGlobal.RptPath;

                // Place is joined as City,State-Pincode, e.g. "CityA,StateB-123456".
                string Place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // The viewer's parameters are the id list under strIds1 plus the firm's GST
                // number, firm name and place.
                lstItem.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0));
                lstItem.Add(new Weldano.AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                lstItem.Add(new Weldano.AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                lstItem.Add(new Weldano.AmisysItem("Place", 0, Place, 0));

                frmView.ParameterList = lstItem;

                // With e-mail ticked, the viewer gets MailId and runs Load_Function without being
                // shown; otherwise it opens non-modally, so the list form stays usable.
                if (chkEmail.Checked == true)
                {
                    frmView.blnmail = true;
                    frmView.ToEmail = MailId;
                    frmView.Load_Function();
                }
                else
                {
                                        
                    frmView.Show();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Recalculates the net amount of each ticked invoice with one
        /// Update_NetAmountIn_invoice_master call per row, then reloads the grid.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int j = 0;
            for (int iRow = 0; iRow < dataGridView1.Rows.Count; iRow++)
            {
                
                //---if chkbox checked
                if (Convert.ToBoolean(dataGridView1[0, iRow].Value) == true)
                {
                    long lngIMId = 0;

                    lngIMId = Convert.ToInt64(dataGridView1["IM_Id", iRow].Value.ToString());
                    Program.ObjInvoiceDL.Update_NetAmountIn_invoice_master(lngIMId);
                    j++;
                }
            }

            // The warning comes after the loop, so it shows only when no update call was made.
            if (!(j > 0))
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            MessageBox.Show("Done");
            Fill_InviceGridView();
        }

        private void chkDiscount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Places the item pick list near gbWork and reads its search mode from the company INI
        /// file: section "Common", key "ItemFilter", default "false".
        /// </summary>
        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 125;
            alstItem.Y_Axis = gbWork.Location.Y + 630;
            alstItem.objCmp = Program.MyCmp2;
            alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void alstItem_SelIndexChanged()
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Key codes 48 to 57 are the digits 0 to 9 and 8 is backspace. Every other key, the
        /// decimal point and minus sign included, is dropped, so only whole numbers can be typed.
        /// </summary>
        private void txtDiscPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8) //numeric data or backspace
            {
                e.Handled = false;  //Value accepted
            }
            else
            {
                e.Handled = true; //Value rejected
            }
        }
        /// <summary>
        /// Returns false and points the user to the settings menu when e-mail is ticked but the
        /// sender address or password is empty. Returns true when e-mail is not ticked or both
        /// values are set.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked == true)
                {
                    string connFailProcessFlag = "";
                    connFailProcessFlag = "Please configure email" + System.Environment.NewLine;
                    connFailProcessFlag = connFailProcessFlag + " Menu : Setting -> SMS and E-Mail Setting ";

                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(connFailProcessFlag, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(connFailProcessFlag, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Ticking e-mail first unticks WhatsApp. That fires chkWhatsapp_CheckedChanged, which sets
        /// the caption to "&amp;Print", so the caption is set afterwards to end as "E-Mail". The
        /// Validate_Mail result only warns the user and does not untick the box.
        /// </summary>
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked == true)
            {
                chkWhatsapp.Checked = false;
                Validate_Mail();
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }

        /// <summary>
        /// Same order: unticking e-mail runs its handler, which sets "&amp;Print", before the
        /// caption becomes "&amp;Whatsapp".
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

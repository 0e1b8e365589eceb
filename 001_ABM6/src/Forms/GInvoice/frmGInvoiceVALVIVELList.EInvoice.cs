/*
 * Runs the invoice list grid's bulk actions. They read the checkbox in column 0 of dataGridView1.
 * The id-based actions collect the checked rows' IM_Id values into a comma-separated list and pass
 * it to Program.ObjInvoiceDL or to the report viewer. Generate_EInvoice and Generate_EwayBill
 * choose their branch from cmbPrintList.Text, check each row against its stored IRN or e-way bill
 * number, call the HTTP service through the data layer, and then reload the grid with
 * FillGV(ObjInvoiceFilter); their print modes route into Print_EwayBill_Einvoice. The search box
 * and filter combos rebuild the grid from the shared DataTable dt. The two send methods build
 * WhatsApp links or per-number messages from the selected invoices, and the try/catch methods show
 * and log errors through Program.oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop;
using Microsoft.Office.Interop.Excel;
using ObbeNix;
using Newtonsoft.Json;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALVIVELList : Form
    {

        /// <summary>
        /// Assigns the agent chosen in alstAgentBill to the invoices selected in the grid, after a
        /// Yes/No confirmation. A SelId of 0 means no agent is chosen, so the method stops with a
        /// warning and puts focus back on the list.
        /// </summary>
        private void btnUpdateBill_Click(object sender, EventArgs e)
        {
            if (alstAgentBill.SelId == 0)
            {
                System.Windows.Forms.MessageBox.Show("Please Select Agent", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                alstAgentBill.Focus();
            }
            else
            {
                int selCount = 0; string selText = "";                
                // Get_Selected_Invoices returns the selection as text and reports its count
                // through selCount. Only the text's length is tested here, so an empty string is
                // the "nothing selected" signal.
                selText = Get_Selected_Invoices(ref selCount);
                if (selText.Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Invoice Bill", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    this.dataGridView1.Focus();
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Update Agent In Selected Bill", "Conformation Message", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            // Update_AgentInBill receives the same selection text and the agent
                            // id. Its return value is treated as the number of updated bills, and
                            // only a positive value produces the success message.
                            int decCancel = Program.ObjInvoiceDL.Update_AgentInBill(selText, alstAgentBill.SelId);
                            if (decCancel > 0)
                            {
                                System.Windows.Forms.MessageBox.Show("AgentName Updated Successfully in All Selected Bill", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            }
                            // The reset runs whether or not any bill was updated. The agent picker
                            // is cleared and every row's checkbox cell is set to 0, which
                            // Convert.ToBoolean reads as false in the selection loops, so the next
                            // action starts with nothing selected.
                            alstAgentBill.SelId = 0; alstAgentBill.SelText = "";
                            for (int i_col = 0; i_col < dataGridView1.Rows.Count; i_col++)
                            {
                                dataGridView1[0, i_col].Value = 0;
                            }
                            break;
                        // Answering No leaves the agent choice and the row selections untouched.
                        case System.Windows.Forms.DialogResult.No:
                            break;
                    }
                }
            }
        }

        #region Custom Generated Code

        /// <summary>
        /// Sends the checked invoices to the current-year customer due-list report. The loop stops
        /// at Rows.Count - 1, so the final grid row is never examined. Example: rows with IM_Id 7
        /// and 9 checked produce "7,9,", which is trimmed to "7,9" and passed as strIds1.
        /// </summary>
        public void Print_CurrentYearDueList()
        {
            int totalRows = ((dataGridView1.Rows.Count) - 1), selCount = 0;
            string selIds = "";

            for (int ik = 0; ik < totalRows; ik++)
            {
                Int64 inum = 0;
                // A checked row must have a numeric IM_Id. Otherwise Int64.Parse throws, and
                // nothing in this method catches it.
                if (System.Convert.ToBoolean(dataGridView1[0, ik].Value) == true)
                {
                    inum = Int64.Parse(dataGridView1["IM_Id", ik].Value.ToString());
                    selIds += inum.ToString() + ",";
                    selCount++;
                }
            }
            if (selCount == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select Record To Print", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            else
            {
                // This branch is reached only when selCount is at least one, so the string is
                // known to end with a comma that can be dropped.
                selIds = selIds.Substring(0, selIds.Length - 1);
                // chkWithAddress becomes the HeaderVisible report parameter as "Y" or "N"; the
                // else branch only repeats the default.
                string flag = "N";
                if (chkWithAddress.Checked == true)
                {
                    flag = "Y";
                }
                else
                {
                    flag = "N";
                }
                // chkWithPymtDays becomes the PymtDaysFlag parameter in the same "Y"/"N" form.
                string flagPDf = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    flagPDf = "Y";
                }
                else
                {
                    flagPDf = "N";
                }
                ABM_6.Reports.Master.rptViewer obj = new ABM_6.Reports.Master.rptViewer();
                obj.ReportName = "rptCurrentCustomerDueList.rpt";
                obj.ReportPath = Program.oGlobal.RptPath;
                // When preview is off, the viewer is given DirectPrint "T". When preview is on,
                // the property keeps whatever value the viewer starts with.
                if (chkPrintPreview.Checked == false)
                {
                    obj.DirectPrint = "T";
                }
                // Each item pairs a parameter name with its value, and the names are passed
                // exactly as written. Year comes from Program.CurrentYear, and the others come
                // from the flags and the id list built above.
                List<Weldano.AmisysItem> Array = new List<Weldano.AmisysItem>();
                Array.Add(new Weldano.AmisysItem("HeaderVisible", 0, flag, 0));
                Array.Add(new Weldano.AmisysItem("strIds1", 0, selIds, 0));
                Array.Add(new Weldano.AmisysItem("Year", 0, Program.CurrentYear, 0));
                Array.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, flagPDf, 0));
                obj.ParameterList = Array;
                obj.Show();
            }
        }

        #endregion

        /// <summary>
        /// Runs when the search box loses focus. If the box is empty, the placeholder is restored,
        /// any filter is undone by binding a new DataView over the full dt, and colors and totals
        /// are recomputed through Set_Color_CalculateTotal. If the box is not empty, the current
        /// filter stays.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting this text raises TextChanged. The placeholder check in that handler
                    // keeps it from running as a search.
                    txtSerch.Text = "type what you looking";

                    DataView dv_total = new DataView(dt);
                    this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    this.dataGridView1.DataSource = dv_total;
                    Set_Color_CalculateTotal();
                    return;
                }
            }
            catch (Exception ex)
            {

                // The log line has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown to the user first and then written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters the grid on every edit through Weldano.AmiGridView.Serch_New, which receives the
        /// grid, the box and dt by ref. The exact placeholder string is skipped, so restoring it
        /// never applies a filter.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
           
        }

        /// <summary>
        /// Both filter combos reload the grid through Fill_InviceGridView only while FilterFlag is
        /// "T". Any other value leaves the grid as it is.
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T") { Fill_InviceGridView(); }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T") { Fill_InviceGridView(); }
        }

        #region Defainition
        /// <summary>
        /// Generates, cancels or prints e-invoices for the checked, visible rows, choosing the
        /// action from cmbPrintList.Text. The company GSTId must be set first. Each row is judged
        /// by IM_EInvoiceIRN, where an empty IRN means no e-invoice exists yet. If the combo text
        /// matches none of the three modes, only the scan runs.
        /// </summary>
        public void Generate_EInvoice()
        {
            int Retval = 0;
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                System.Windows.Forms.MessageBox.Show("please set setting for e-invoice", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            else
            {
                string InvPathName = Program.oGlobal.EwayPath;
                // totalRows counts the queued rows and is used only by the cancel mode's one-row
                // rule.
                int totalRows = 0;
                string selIds = "";
                string invoiceNo = "";
                string decLRNo3 = "";


                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    InvPathName = Program.oGlobal.EwayPath;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 inum = 0;
                        // Rows that are checked but not visible are skipped and keep their
                        // checkbox.
                        if (true == dataGridView1.Rows[i].Visible)
                        {
                            // Both cells are read with ToString(), so a null value in either cell
                            // throws here.
                            invoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                            decLRNo3 = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                            string InvFileName = invoiceNo + "_" + decLRNo3;
                            InvPathName = InvPathName + InvFileName + ".pdf";
                            if (cmbPrintList.Text == "E-Invoice-Gen")
                            {
                                // Generate mode warns about each row that already has an IRN,
                                // unchecks it and keeps scanning. One run can therefore skip
                                // several rows and still submit the rest.
                                if (decLRNo3 != "")
                                {
                                    System.Windows.Forms.MessageBox.Show("E-Invoice already Generate for bill no : " + invoiceNo + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    inum = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    selIds += inum.ToString() + ",";
                                    totalRows++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Cancel")
                            {
                                // Cancel mode ends the whole method at the first selected row
                                // without an IRN. Nothing is sent, not even for rows already
                                // collected, and the confirmation is never reached.
                                if (decLRNo3 == "")
                                {
                                    System.Windows.Forms.MessageBox.Show("E-Invoice not Generated for bill no : " + invoiceNo + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    return;
                                }
                                else
                                {
                                    inum = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    selIds += inum.ToString() + ",";
                                    totalRows++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Print")
                            {
                                // Print mode silently unchecks rows without an IRN, leaving only
                                // printable rows selected.
                                if (decLRNo3 == "")
                                {
                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    inum = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    selIds += inum.ToString() + ",";
                                    totalRows++;
                                }
                            }
                        }
                    }
                }
                // After the scan, selIds holds ids each followed by a comma, for example "12,15,".
                // Each branch either trims the last comma or, when no row qualified, returns.
                if (cmbPrintList.Text == "E-Invoice-Gen")
                {
                    if (selIds.Length > 0)
                    {
                        selIds = selIds.Substring(0, selIds.Length - 1);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }
                    // The grid is reloaded with ObjInvoiceFilter after the call whatever Retval
                    // is, so new IRNs show up. The completion message appears only when Retval is
                    // positive.
                    Retval = Program.ObjInvoiceDL.Generate_EInvoice_Http(selIds);
                    FillGV(ObjInvoiceFilter);
                    if (Retval > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                else if (cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    // The confirmation comes before the one-record check. Answering Yes with two
                    // rows selected therefore leads only to the warning.
                    if (System.Windows.Forms.MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Cancel handles one invoice per run. A totalRows above 1 stops here
                        // without any service call.
                        if (totalRows > 1)
                        {
                            System.Windows.Forms.MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        else
                        {
                            if (selIds.Length > 0)
                            {
                                selIds = selIds.Substring(0, selIds.Length - 1);
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                return;
                            }
                            // "I" is passed to Cancel_EInvoiceBill_Http together with the single
                            // id. The grid is reloaded afterwards, as in the generate branch.
                            Retval = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(selIds, "I");
                            FillGV(ObjInvoiceFilter);
                            if (Retval > 0)
                            {
                                MessageBox.Show("E-Invoice Generation Process Completed");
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
                    // When no row qualifies, the print ends without a message, consistent with the
                    // silent unchecking above.
                    if (selIds.Length > 0)
                    {
                        selIds = selIds.Substring(0, selIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }
                    // Print_EwayBill_Einvoice picks the report from cmbPrintList.Text, which in
                    // this branch selects rptEInvoicebill.rpt.
                    Print_EwayBill_Einvoice(selIds, "0");
                }
            }
        }

        /// <summary>
        /// Works like Generate_EInvoice but for e-way bills. Rows are judged by IM_EwayBillNo, and
        /// besides generate, cancel and print there is a PDF mode that opens files already saved.
        /// GSTId must be set first, and totalRows again matters only to the cancel rule.
        /// </summary>
        public void Generate_EwayBill()
        {
            int Retval = 0;
            if(Program.oGlobal.GSTId ==null || Program.oGlobal.GSTId == "") 
            {
                System.Windows.Forms.MessageBox.Show("please set setting for e-waybill ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);            
            }
            else
            {
                string InvPathName = Program.oGlobal.EwayPath;               
                int totalRows = 0;               
                string selIds="";
                string invoiceNo = "";
                string decLRNo3 = "";                
                

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // The path is reset for every row, so each file name is appended to the bare
                    // EwayPath as "<IM_StrInvno>_<IM_EwayBillNo>.pdf". For example, invoice INV12
                    // with bill 3456 gives EwayPath + "INV12_3456.pdf". Nothing is inserted
                    // between folder and name, so EwayPath must end with a path separator.
                    InvPathName = Program.oGlobal.EwayPath;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 inum = 0;
                        if (true == dataGridView1.Rows[i].Visible)
                        {
                            invoiceNo = dataGridView1["IM_StrInvno", i].Value.ToString();
                            decLRNo3 = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                            string InvFileName = invoiceNo + "_" + decLRNo3;
                            InvPathName = InvPathName + InvFileName + ".pdf";
                            if (cmbPrintList.Text == "E-WayBill-Gen")
                            {
                                if (decLRNo3 != "")
                                {
                                    System.Windows.Forms.MessageBox.Show("E-WayBill already Generate for bill no : " + invoiceNo + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    inum = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    selIds += inum.ToString() + ",";
                                    totalRows++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Cancel")
                            {
                                if (decLRNo3 == "")
                                {
                                    System.Windows.Forms.MessageBox.Show("E-WayBill not Generated for bill no : " + invoiceNo + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    return;
                                }
                                else
                                {
                                    inum = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    selIds += inum.ToString() + ",";
                                    totalRows++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                            {
                                // A PDF already on disk is opened at once through its associated
                                // program, and that row is not queued. A missing file for a row
                                // with a bill number is queued for Generate_EwayBill_Http_Print.
                                if (File.Exists(InvPathName))
                                {
                                    System.Diagnostics.Process.Start(InvPathName);
                                }
                                else
                                {
                                    // A row with no file and no bill number is unchecked with a
                                    // warning, and the scan continues.
                                    if (decLRNo3 == "")
                                    {
                                        System.Windows.Forms.MessageBox.Show("E-WayBill not Generate for bill no : " + invoiceNo + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                        dataGridView1[0, i].Value = false;
                                    }
                                    else {
                                        inum = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                        selIds += inum.ToString() + ",";
                                        totalRows++;
                                    }
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                            {
                                if (decLRNo3 == "")
                                {
                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    inum = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    selIds += inum.ToString() + ",";
                                    totalRows++;
                                }
                            }
                        }
                    }
                }
                if (cmbPrintList.Text == "E-WayBill-Gen")
                {
                    if (selIds.Length > 0)
                    {
                        selIds = selIds.Substring(0, selIds.Length - 1);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }
                    // As with e-invoices, the grid reloads whatever Retval is, and "Done" appears
                    // only for a positive value.
                    Retval = Program.ObjInvoiceDL.Generate_EwayBill_Http(selIds);
                    FillGV(ObjInvoiceFilter);
                    if (Retval > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
                else if (cmbPrintList.Text == "E-WayBill-Cancel")
                {
                    // Unlike e-invoice cancel, this branch has no confirmation prompt before the
                    // one-row check.
                    if (totalRows > 1)
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (selIds.Length > 0)
                        {
                            selIds = selIds.Substring(0, selIds.Length - 1);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            return;
                        }
                        // decLRNo3 still holds the bill number from the last checked, visible row
                        // scanned. Cancel mode returns on any such row without a number, and only
                        // one row may be queued, so this is the bill number for the id in selIds.
                        Retval = Program.ObjInvoiceDL.Cancel_EwayBill_Http(selIds, decLRNo3);
                        FillGV(ObjInvoiceFilter);
                        if (Retval > 0)
                        {
                            MessageBox.Show("Done");
                        }
                    }
                }
                else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    if (selIds.Length > 0)
                    {
                        selIds = selIds.Substring(0, selIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }
                    // The call's result is not inspected; the grid is reloaded afterwards either
                    // way.
                    Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(selIds);
                    FillGV(ObjInvoiceFilter);
                }
                else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    if (selIds.Length > 0)
                    {
                        selIds = selIds.Substring(0, selIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }
                    Print_EwayBill_Einvoice(selIds, "0");
                }
            }
        }
        /// <summary>
        /// Opens the report viewer for e-way bill or e-invoice printing. "E-WayBill(ShipTo)-Print"
        /// uses rptEwaybill_shipto.rpt, "E-Invoice-Print" uses rptEInvoicebill.rpt, and any other
        /// combo text falls back to rptEwaybill.rpt. StrRefIds is the comma-separated IM_Id list,
        /// and any failure is shown and logged in the catch.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds,string strtype)
        {
            try
            {
                string printFileName = "rptEwaybill.rpt";
                if(cmbPrintList.Text=="E-WayBill(ShipTo)-Print")
                {
                    printFileName = "rptEwaybill_shipto.rpt";
                }
                else if(cmbPrintList.Text=="E-Invoice-Print")
                {
                    printFileName = "rptEInvoicebill.rpt";
                }
                    ABM_6.Reports.Master.rptViewer obj = new ABM_6.Reports.Master.rptViewer();
                    List<Weldano.AmisysItem> Array = new List<Weldano.AmisysItem>();
                    obj.ReportName = printFileName;
                    obj.ReportPath = Program.oGlobal.RptPath;

                    // Place is built as "City,State-Pincode" from the company settings. For
                    // example, city A, state B and pincode 111111 give "A,B-111111".
                    string place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                    Array.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0));
                    Array.Add(new Weldano.AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                    Array.Add(new Weldano.AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                    Array.Add(new Weldano.AmisysItem("Place", 0, place, 0));

                    obj.ParameterList = Array;
                    obj.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one WhatsApp text covering every checked row and opens web WhatsApp links for it.
        /// All selected rows must share IM_CustId. Returns true when nothing is selected or an
        /// exception occurs, and false otherwise, including when the customer check stops the send.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType,string strFlag)
        {
            try
            {
                string SMSDesc = "";

                string sms_final = "";
                bool err = false;
                // Unlike Print_CurrentYearDueList, this loop scans every grid row, the last one
                // included.
                int totalRows = (this.dataGridView1.Rows.Count);
               
                int tcount = 0; string CustId="";

                for (int i_row = 0; i_row < totalRows; i_row++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i_row].Value) == true)
                    {
                        // The first selected row fixes CustId. Any later selected row with a
                        // different customer shows a warning, and the method returns before any
                        // link is opened.
                        if (CustId == "") { CustId = dataGridView1["IM_CustId", i_row].Value.ToString(); }
                        if (CustId != dataGridView1["IM_CustId", i_row].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                            return err;
                        }

                        #region sms
                        Weldano.SmsVariable s1 = new Weldano.SmsVariable();
                      
                        // Invoice number, customer reference and the three name columns are copied
                        // only when the grid has those columns. The date, LR, amount and transport
                        // cells are always read, and their conversions throw on blank or malformed
                        // values, which the catch reports.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo")) 
                        {
                            s1.InvoiceNo = dataGridView1["IM_InvoiceNo", i_row].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo")) 
                        {
                            s1.CustRefNo = dataGridView1["IM_CustRefNo", i_row].Value.ToString();
                        }
                      
                        s1.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i_row].Value.ToString());
                        s1.LrNo = dataGridView1["IM_LRNo", i_row].Value.ToString();
                        s1.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i_row].Value.ToString());
                        s1.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i_row].Value.ToString());
                        s1.TransportName = dataGridView1["IM_Transport", i_row].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            s1.CustName = dataGridView1["CustName", i_row].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName")) 
                        {
                            s1.SuppName = dataGridView1["SuppName", i_row].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            s1.AgentName = dataGridView1["AgentName", i_row].Value.ToString();
                        }
                        
                        // SMSDescription[0] is applied to every row. A second template, when
                        // supplied, adds a second block for the same row, and each block is
                        // followed by two newlines.
                        SMSDesc = SMSDescription[0];
                        sms_final = sms_final + Weldano.sms.Create_Message_Invoice_Whatsapp(SMSDesc,Program.CmpName, s1);
                        sms_final = sms_final + Environment.NewLine+Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            SMSDesc = SMSDescription[1];
                            sms_final = sms_final + Weldano.sms.Create_Message_Invoice_Whatsapp(SMSDesc,Program.CmpName, s1);
                            sms_final = sms_final + Environment.NewLine + Environment.NewLine;
                        }

                        // tcount counts the selected rows and decides below whether anything is
                        // sent.
                        tcount += 1;
                        #endregion
                    }
                }

                if (tcount > 0)
                {
                    #region start
                    // itemType[0] is wrapped in asterisks and placed at the top, which WhatsApp
                    // shows as bold text.
                    sms_final = "*" + itemType[0] + "*" + Environment.NewLine + Environment.NewLine + sms_final;

                    #region Footer
                    string strsms_final = "";
                    // The footer comes from the amicompanyfooter key in the company INI's "SMS"
                    // section, defaulting to "T". "F" gives no footer, "T" gives the bold company
                    // name, and any other value is used as its own bold text, so "Thanks" becomes
                    // "*Thanks*".
                    strsms_final = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    strsms_final = "*" + strsms_final + "*";
                    if (strsms_final != "*F*")
                    {
                        sms_final = sms_final + (strsms_final == "*T*" ? "*" + Program.CmpName + "*" : strsms_final);
                    }

                    // Each CRLF pair becomes %0a, the URL-encoded newline, so line breaks survive
                    // inside the text query parameter. Other characters are left as they are.
                    sms_final = sms_final.Replace("\r\n", "%0a");
                    #endregion

                    string whatsappURl = "";int iSend = 0;
                    // Each of the three contacts in objAcc.AccDetails whose check flag is 'T' and
                    // whose mobile is non-empty gets its own link, with "91" placed before the
                    // number. These contacts are read from objAcc, not from the grid rows used
                    // above.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "") 
                    {
                        whatsappURl = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + sms_final;
                        // Process.Start with a URL hands it to the shell's default handler.
                        System.Diagnostics.Process.Start(whatsappURl);
                        iSend = iSend + 1;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "") 
                    {
                        whatsappURl = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + sms_final;
                        System.Diagnostics.Process.Start(whatsappURl);
                        iSend = iSend + 1;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "") 
                    {
                        whatsappURl = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + sms_final;
                        System.Diagnostics.Process.Start(whatsappURl);
                        iSend = iSend + 1;
                    }
                    // When no contact qualifies, one link without a phone number is opened, so the
                    // recipient is picked inside WhatsApp.
                    if (iSend == 0) 
                    {
                        whatsappURl = "https://web.whatsapp.com/send/?app_absent=1&text=" + sms_final;
                        System.Diagnostics.Process.Start(whatsappURl);                    
                    }
                    #endregion
                }
                else
                {
                    // With no checked row, a notice is shown and the method returns true.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                // err is never set to true in this method, so a normal finish returns false.
                return err;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }           
        }

        /// <summary>
        /// Sends one message per stored mobile number for each selected invoice. strFlag "C" reads
        /// the invoices with customer accounts, and any other value reads them with agent accounts.
        /// The two lists are walked by the same index, so lstAcc[i] must belong to lstA[i]. Returns
        /// true when numbers are missing, nothing is selected or an exception occurs.
        /// </summary>
        public bool sendSMS(string SMSDesc,  string strFlag)
        {
            try
            {
                bool err = false;
                int totalRows = (this.dataGridView1.Rows.Count);
                string selIds = "";
                int tcount = 0;
                Int64 inum = 0;

                for (int i_row = 0; i_row < totalRows; i_row++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i_row].Value) == true)
                    {

                        inum = 0;
                        // IM_Id must parse as Int64; a failure goes to the catch, which returns
                        // true.
                        inum = Int64.Parse(dataGridView1["IM_Id", i_row].Value.ToString());
                        selIds += inum.ToString() + ",";
                        tcount += 1;
                    }
                }

                if (tcount > 0)
                {
                    // Trimming the last comma turns, for example, "4,8," into "4,8" before the
                    // data layer reads those invoices.
                    selIds = selIds.Substring(0, selIds.Length - 1);
                }
                else
                {
                    selIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstA = new List<ABM6_Invoice.Defination.Invoice>();

                // selIds cannot be empty here, because the empty case already returned.
                if (selIds != "")
                 {
                     if (strFlag == "C")
                     {
                         // The data layer fills lstAcc through the ref argument and returns the
                         // matching invoices.
                         lstA = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcc, selIds);
                     }
                     else
                     {
                         lstA = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAcc, selIds);
                     }
                    
                
                    for (int i = 0; i < lstA.Count; i++)
                    {
                        // The joined list only tests whether any of the five numbers is filled.
                        // For example, numbers in slots 1 and 3 give "a,c,", trimmed to "a,c"; the
                        // sends below then use each slot separately.
                        string mobile = "";
                        if (lstAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            mobile = lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() + ",";
                        }
                        if (lstAcc[i].AccDetails.CtMob2__AD_CtMob2 != null && lstAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            mobile = mobile + lstAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString() + ",";
                        }
                        if (lstAcc[i].AccDetails.CtMob3__AD_CtMob3 != null && lstAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            mobile = mobile + lstAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString() + ",";
                        }
                        if (lstAcc[i].AccDetails.CtMob4__AD_CtMob4 != null && lstAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            mobile = mobile + lstAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString() + ",";
                        }
                        if (lstAcc[i].AccDetails.CtMob5__AD_CtMob5 != null && lstAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            mobile = mobile + lstAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString() + ",";
                        }
                        // The first invoice whose account has no number stops the method with
                        // true. Messages already sent for earlier invoices stay sent, and later
                        // invoices are not processed.
                        if(mobile=="")
                        {
                            MessageBox.Show("Enter  Number First");
                            err = true;
                            return true;
                        }
                        mobile = mobile.Substring(0, mobile.Length - 1);
                        // One SmsVariable per invoice carries the prefix, numbers, dates, LR,
                        // amount, transport, customer and agent values. The same object is passed
                        // to every Send_Message call for that invoice along with SMSDesc.
                        Weldano.SmsVariable s1 = new Weldano.SmsVariable();
                        s1.Prefix = lstA[i].Prefix__IM_Prefix;
                        s1.InvNo = lstA[i].InvNo__IM_InvNo;
                        s1.InvoiceNo = lstA[i].InvoiceNumber__IM_InvoiceNo;
                        s1.InvDate = lstA[i].Date__IM_Date;
                        s1.LrNo = lstA[i].LRNo__IM_LRNo;
                        s1.LrDate = lstA[i].LRDate__IM_LRDate;
                        s1.Amount = lstA[i].BillAmt__IM_BillAmt;
                        s1.TransportName = lstA[i].TransportName__IM_Transport;
                        s1.CustName = lstA[i].CustName;
                        s1.AgentName = lstA[i].AgentName;
                        // Each filled slot gets its own Send_Message call with the invoice number,
                        // so an account with two numbers produces two sends for that invoice.
                        if (lstAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            mobile = lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, mobile, lstA[i].InvNo__IM_InvNo.ToString(), s1);
                        }
                        if (lstAcc[i].AccDetails.CtMob2__AD_CtMob2 != null && lstAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            mobile = lstAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, mobile, lstA[i].InvNo__IM_InvNo.ToString(), s1);
                        }
                        if (lstAcc[i].AccDetails.CtMob3__AD_CtMob3 != null && lstAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            mobile = lstAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, mobile, lstA[i].InvNo__IM_InvNo.ToString(), s1);
                        }
                        if (lstAcc[i].AccDetails.CtMob4__AD_CtMob4 != null && lstAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            mobile = lstAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, mobile, lstA[i].InvNo__IM_InvNo.ToString(), s1);
                        }
                        if (lstAcc[i].AccDetails.CtMob5__AD_CtMob5 != null && lstAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            mobile = lstAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, mobile, lstA[i].InvNo__IM_InvNo.ToString(), s1);
                        }
                    }
                }
                // err stays false once every invoice is processed, because the missing-number case
                // returns directly.
                return err;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
           
        }

        #endregion
    }
}

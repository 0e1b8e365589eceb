/*
 * Prints, filters and edits the selection in a grid of invoices. Checkbox column 0 marks rows, the
 * "IM_Id" column carries each invoice id, and column 5 separates "reference" rows from the rest.
 * Print routines collect the checked ids and call the invoice data layer, either once per invoice
 * or once for a comma-joined list. They then open a report viewer or send the report straight to
 * the printer. Button handlers run a print routine and then uncheck all rows and chkSelectAll.
 * Filter events reload the grid through Fill_InviceGridView, and most handlers catch exceptions,
 * show them and write them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeList : Form
    {
        /// <summary>
        /// Print the Selected Invoices from the datagridview
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            // The whole routine sits in one try, so a failure in a grid cell, a parse or a data
            // call lands in the catch; Print calls made before the failure are not undone.
            try
            {
                int intRecords = dataGridView1.Rows.Count;
                string strActualNames = "";
                string strReportName = "";
                List<long> myIds = new List<long>();

                // If the grid has no current row, CurrentRow is null, row.Index throws, and
                // control reaches the catch before anything is deleted or printed; the index is
                // kept in the form field intRow.
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                // Every row is scanned, the last one included, and checked rows are kept in grid
                // order.
                for (int i = 0; i < intRecords; i++)
                {
                    // Convert.ToBoolean accepts the 0/1 values written by the select-all and reset
                    // loops as well as true/false, and a null cell converts to false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            myIds.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            // One checked row that is a reference, or has no column-5 value,
                            // cancels the whole batch even when other checked rows are valid;
                            // nothing has been deleted or printed yet.
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                // Reached when no row is checked.
                if (myIds.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int intRec = myIds.Count;

                // The delete runs once, before any Print call in the loop below, so it never falls
                // between invoices of the same batch.
                int iResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // This instance is only a starting value; each pass of the loop replaces it with
                // the record read by id.
                ABM6_Invoice.Defination.Invoice Inv = new ABM6_Invoice.Defination.Invoice();

                //For Print With Out Address
                char flgPrinType = 'T';
                // The InvTypeOption key in the DBSalesGInvoiceList section of the company INI
                // decides whether the copy label and report name come from a dialog or from
                // cmbInvoiceType; a missing key reads as "".
                strActualNames = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // Only the "Invoice" flag chooses a copy label and report name here; other flags
                // fix Originaldup to "Original" and leave strReportName empty until the
                // flag-specific block below sets it.
                if (PrintFlag == "Invoice")
                {
                    if (strActualNames.ToString() == "T")
                    {
                        // The type dialog is modal, and its choice is read back from
                        // Program.oGlobal after it closes; empty label and empty report name
                        // together stop the print.
                        Forms.Invoice.frmInvoiceType frm = new Forms.Invoice.frmInvoiceType();

                        frm.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        strReportName = Program.oGlobal.ReportName;
                        if (Originaldup == "" && strReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The selected combo item gives the copy label (Text) and the report file
                        // stem (Text2), which gets ".rpt" added, so Text2 "InvoiceA" becomes
                        // "InvoiceA.rpt"; with no selection, SelectedItem is null and this line
                        // throws into the catch.
                        Originaldup = ((AmisysItem)(this.cmbInvoiceType.SelectedItem)).Text.ToString();
                        strReportName = ((AmisysItem)(this.cmbInvoiceType.SelectedItem)).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }


                // One pass per collected id: each invoice is read fresh from the data layer and
                // handed to a print call by itself.
                for (int i = 0; i < intRec; i++)
                {
                    // myIds already holds longs, so the string round trip gives back the same
                    // number.
                    long InvId = Convert.ToInt64(myIds[i].ToString());
                    Inv = Program.ObjInvoiceDL.Read_InvoiceNew(InvId);

                    // For challan and packing slip without chkwithRate, Remarks3 is set to "False"
                    // on the loaded copy only, just before it is passed to Print.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            Inv.Remarks3__IM_Remarks3 = "False";
                        }
                    }

                    // flgPrinType is recomputed from ChkWithAddress on every pass as 'Y' or 'N',
                    // so its starting value 'T' never reaches a print call.
                    if (ChkWithAddress.Checked == true)
                    {
                        flgPrinType = 'Y';
                    }
                    else
                    {
                        flgPrinType = 'N';
                    }

                    // "InvoiceList" goes through Print_InvoiceList and every other flag through
                    // Print; both get the same label, address flag and PrintFlag, and iResult is
                    // overwritten on each pass.
                    if (PrintFlag == "InvoiceList")
                    {
                        iResult = Program.ObjInvoiceDL.Print_InvoiceList(Inv, Originaldup, flgPrinType, PrintFlag);
                    }
                    else
                    {
                        iResult = Program.ObjInvoiceDL.Print(Inv, Originaldup, flgPrinType, PrintFlag);
                    }
                }
                if (intRec == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The report file is chosen by flag: Challan and Packing Slip share
                // ChallanNew.rpt, Transport and InvoiceList have their own, and Invoice keeps the
                // name picked earlier.
                if (intRec != 0)
                {
                    Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frm.ReportName = "InvoiceList.rpt";
                        strReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // For "Invoice", strReportName already holds the chosen file, so preview
                        // and direct print use the same report.
                        frm.ReportName = strReportName.ToString();
                    }
                    frm.ReportPath = Program.oGlobal.RptPath;
                    // The values array has ten slots but only slot 0, the machine id, is filled;
                    // the direct-print call is told there are 3 parameters.
                    frm.ParameterFieldCount = 3;
                    string[] values = new string[3 + 7];
                    values[0] = Program.oGlobal.MacId.ToString();

                    // With preview unchecked, the report goes straight to the printer and the
                    // viewer form is never shown; with preview checked, the viewer gets the
                    // machine id and opens non-modally, so this method returns while it is still
                    // open.
                    if (chkPrintPreview.Checked == false)
                    {
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, values);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frm.item[0] = Program.oGlobal.MacId.ToString();
                        frm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // The log line joins form name, method name, exception message and source with "~"
                // separators; each handler below builds it the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Returns the ids of checked, visible rows joined by commas and sets intSelRecs to how
        /// many were taken; checked rows that are hidden are skipped. Checked visible rows with ids
        /// 12 and 40 give "12,40" and a count of 2. After an exception it returns null, and
        /// intSelRecs holds the count reached so far.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intRecords = dataGridView1.Rows.Count;
                string IM_Ids = "";
                // The ref counter is reset first, so a value the caller passes in is not added to.
                intSelRecs = 0;
                for (int i = 0; i < intRecords; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long IM_Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            IM_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IM_Ids = IM_Ids + IM_Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                // Only a non-empty list has a trailing comma to drop; "12,40," becomes "12,40".
                if (intSelRecs > 0)
                {
                    IM_Ids = IM_Ids.Substring(0, IM_Ids.Length - 1);
                }
                else
                {
                    IM_Ids = "";
                }
                return IM_Ids;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Collects ids and a count exactly like Get_Selected_Invoices, and also sets Result to
        /// true when any taken row has a Flag other than "C" or an AgentName cell painted
        /// YellowGreen. Result is only ever set to true here, so the caller must pass it in as
        /// false to read it.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int intRecords = dataGridView1.Rows.Count;
                string IM_Ids = "";
                intSelRecs = 0;
                for (int i = 0; i < intRecords; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long IM_Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {

                            // A null Flag cell makes ToString throw, which sends control to the
                            // catch and returns null; rows that pass or fail the test are taken
                            // either way.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == System.Drawing.Color.YellowGreen)
                            {
                                Result = true;
                            }
                            IM_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IM_Ids = IM_Ids + IM_Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    IM_Ids = IM_Ids.Substring(0, IM_Ids.Length - 1);
                }
                else
                {
                    IM_Ids = "";
                }
                return IM_Ids;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked rows as "Transport" and then clears the selection;
        /// Read_InvoiceData_ToPrint catches its own errors, so the reset runs even after a failed
        /// or cancelled print.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int count = dataGridView1.Rows.Count;
                // Setting Checked in code does not raise the Click event, so chkSelectAll_Click
                // does not run here; the loop below clears every row, the last one included.
                chkSelectAll.Checked = false;
                for (int i = 0; i < count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads the grid using whatever filter controls are set now.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds CmbUser with a "User" item with id 0 first, then one item per entry in
        /// Program.lstUser carrying that user's name and id.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // Because this item is always added, index 0 exists for the final Text assignment
                // even when lstUser is empty.
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // The combo shows the string the first item's ToString gives, so after a rebuild
                // the "User" entry is displayed.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void gbMain_Enter(object sender, EventArgs e)
        {
        }

        private void cmbSearch_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            { 

                // Changing the filter type clears the list's selected id and text, so a choice
                // made under the previous type is not carried over.
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Places and sizes the filter popup relative to gbWork, and picks which account group it
        /// lists from cmbFilter's text: Customer, Agent or Haste. Any other text leaves GrpNo as it
        /// was.
        /// </summary>
        void alstFilter_ShowList()
        {
            try
            {
                // The offsets are added to gbWork's current location, so the popup follows the
                // group box if it moves.
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        void alstFilter_SelIndexChanged()
        {
            try
            {
                // Each new selection in the filter list reloads the grid right away.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        void amPeriod_PeriodChanged()
        {
            try
            {
                // While chkshowLastyer is checked, any change of period is forced back to
                // "MONTHWISE".
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                // Packing slips go through Read_InvoiceData_ToPrintNew, so the "Packing Slip"
                // branches in Read_InvoiceData_ToPrint are not used by this button.
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int count = dataGridView1.Rows.Count;
                // Clears selection the same way as the Transport button, whether or not printing
                // went ahead.
                chkSelectAll.Checked = false;
                for (int i = 0; i < count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                // Challans also go through Read_InvoiceData_ToPrintNew; the reset below matches
                // the other print buttons.
                Read_InvoiceData_ToPrintNew("Challan");
                int count = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes 1 or 0 into column 0 for every row except the last, because the loop stops at
        /// count - 1; the reset loops elsewhere do include the last row.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int count = dataGridView1.Rows.Count;
                    for (int i = 0; i < count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int count = dataGridView1.Rows.Count;
                    for (int i = 0; i < count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR-number editor in edit mode for the current row's invoice, then refreshes
        /// the grid with Update_FillGV and resets GvId to 0.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // If no row is current, row.Index throws and the editor never opens.
                intRow = row.Index;

                // When the current row is the grid's last row, GvId is not read and keeps its
                // previous value, which the end of each completed run resets to 0.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                Forms.Invoice.frmUpdateLRNo Obj = new Forms.Invoice.frmUpdateLRNo();
                Obj.SaveFlag = "Edit";
                Obj.Flag = "N";
                Obj.ItemId =System.Convert.ToInt64(GvId.ToString());
                // ShowDialog blocks, so Update_FillGV runs only after the editor closes.
                Obj.ShowDialog();
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (character 13) is turned into a Tab keystroke, which moves focus to the
                // next control.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key in txtTransport opens a modal picker filled from the keyword list that
        /// FillList(12) returns, writes the chosen item's text into the box, and tabs onward.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strStation = txtTransport.Text.ToString();
                AmisysItem Obj;
                
                MDI.frmList frm = new MDI.frmList();

                frm.strKeyCode = "Transport";
                frm.Text ="Transport";
                frm.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z, and such a key is passed to the
                // picker as its starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyValue = new List<ABM6_Item.Keyword>();
                lstKeyValue = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myItems = new List<AmisysItem>();
                for (int i = 0; i < lstKeyValue.Count; i++)
                {
                    // Each keyword becomes a picker item whose text is the keyword value and whose
                    // id is its GrpNo.
                    myItems.Add(new AmisysItem(lstKeyValue[i].KeyValue__Z_KeyValue, (long)lstKeyValue[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = myItems;
                frm.X_Axis = gbWork.Location.X + 225;
                frm.Y_Axis = gbWork.Location.Y - 5;
                frm.W_Width = 300;
                frm.H_Height = 350;

                // The picker is told whether Enter opened it through EnterKeyPressed.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                // If the picker returns no item, SelItem is null, Obj.Text throws, and the catch
                // shows the message with the box unchanged.
                Obj = frm.SelItem;
                txtTransport.Text = Obj.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceBarcodeList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter reaching the form's KeyPress reloads the grid with the current filters.
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints one InvoiceList entry per invoice through Print_InvoiceList, then clears
                // the selection.
                Read_InvoiceData_ToPrint("InvoiceList");
                int count = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints one InvoiceListNew.rpt for all selected rows at once. Ids come as a comma list
        /// from Get_Selected_Invoices, so hidden rows are left out and reference rows are not
        /// refused, unlike in Read_InvoiceData_ToPrint. The list is passed in a single
        /// Insert_Data_In_RptInvoice call.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int intRecords = dataGridView1.Rows.Count;
                string strReportName = "";
                List<long> myIds = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // The current row index is taken only to be stored in intRow, and a null
                // CurrentRow stops the method here.
                intRow = row.Index;

                string strIds = "";
                int intRec = 0;
                strIds = Get_Selected_Invoices(ref intRec);

                // The empty branch means carry on; only a selection of zero stops here, and the
                // checkboxes then stay checked.
                if (intRec > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The delete runs before the insert of strIds, the same order
                // Read_InvoiceData_ToPrint keeps before its Print calls.
                int iResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                iResult = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);


                Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();

                frm.ReportName = "InvoiceListNew.rpt";
                strReportName = "InvoiceListNew.rpt";

                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                string[] values = new string[3 + 7];
                values[0] = Program.oGlobal.MacId.ToString();

                // Preview and direct print behave as in Read_InvoiceData_ToPrint: only the machine
                // id is supplied as a parameter.
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, values);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }

                int count = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits checked, visible rows by column 5: "reference" rows go to strIds2 and all others,
        /// a null column 5 included, go to strIds. The text of cmbPrintList picks two report files,
        /// the first for the ordinary list and the second for the reference list. Each non-empty
        /// list gets its own rptViewer and parameter list. With chkEmail checked the viewer is not
        /// shown; it is given blnmail and MailId and run through Load_Function.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = ""; string strIds2 = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int intRecords = dataGridView1.Rows.Count - 1;
                int intRec = 0;
                int intRec1 = 0;

                long[] lngGrpIds = new long[intRecords];
                long[] lngGrpIds1 = new long[intRecords];

                // This loop runs over every row by Rows.Count, while the two arrays above are one
                // slot shorter than the row count.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long IM_Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                IM_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds2 = strIds2 + IM_Id.ToString() + ",";
                                lngGrpIds1[intRec1] = IM_Id;
                                intRec1 = intRec1 + 1;
                            }
                            else
                            {
                                IM_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + IM_Id.ToString() + ",";
                                lngGrpIds[intRec] = IM_Id;
                                intRec = intRec + 1;
                            }
                        }
                    }
                }

                if (intRec > 0 || intRec1 > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Each list loses its trailing comma only if it has entries, so "5,9," becomes
                // "5,9".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                if (strIds2.Length > 0)
                {
                    strIds2 = strIds2.Substring(0, strIds2.Length - 1);
                }

                // The "HeaderVisible" parameter of both reports gets "Y" or "N" from
                // ChkWithAddress.
                string strWithAddress = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }

                // The "PymtDaysFlag" parameter gets "Y" or "N" from chkWithPymtDays and goes only
                // to the ordinary-list report.
                string strWithPymtDays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strWithPymtDays = "Y";
                }
                else
                {
                    strWithPymtDays = "N";
                }
                string strReportName1 = "";
                string strReportName2 = "";
                // These defaults apply when cmbPrintList's text matches none of the names below;
                // names compare exactly, case and spacing included.
                strReportName1 = "rptInvoiceList.rpt";
                strReportName2 = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    strReportName1 = "rptCustomerWiseSummary.rpt";
                    strReportName2 = "OPCustWiseSummary1.rpt";

                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    strReportName1 = "rptAgentWiseSummary.rpt";
                    strReportName2 = "OPAgentWiseSummary1.rpt";

                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    strReportName1 = "rptCustDueList.rpt";
                    strReportName2 = "OPInvoiceList1.rpt";

                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    // Branches that set only strReportName1, such as this one and the last four,
                    // keep OPReferenceList1.rpt for reference rows.
                    strReportName1 = "rptTillDateCustomerDueList.rpt";

                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    strReportName1 = "rptCustDueListL.rpt";
                    strReportName2 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    strReportName1 = "rptAgentWiseDueList.rpt";
                    strReportName2 = "OPrptAgentWiseDueList.rpt";

                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    strReportName1 = "AgentCustSummary1.rpt";
                    strReportName2 = "OPAgentCustSummary1.rpt";

                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    strReportName1 = "AgentSummary1.rpt";
                    strReportName2 = "OPAgentSummary1.rpt";

                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    // Both commission choices use the same report file for ordinary and reference
                    // rows.
                    strReportName1 = "GSTCommissionBillList.rpt";
                    strReportName2 = "GSTCommissionBillList.rpt";

                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    strReportName1 = "GSTCommissionBillSummary.rpt";
                    strReportName2 = "GSTCommissionBillSummary.rpt";

                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    strReportName1 = "rptAgentWiseDueDetailList.rpt";

                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    strReportName1 = "rptAgentWiseDueDetailList.rpt";

                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    strReportName1 = "rptOutstandingCust.rpt";

                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    strReportName1 = "rptCustDueListDetail.rpt";

                }

                // The header uses the current culture's short date format for both ends of the
                // amPeriod range.
                string strheader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                List<AmisysItem> lstFilter = new List<AmisysItem>();

                // The test is "> 0", so a trimmed list of non-reference ids that is one digit
                // long, such as "7", still prints. The reference branch below uses "> 0" too.
                if (strIds.Length > 0)
                {
                    // The ordinary list gets the fullest parameter set; each parameter is a named
                    // item whose third argument is the value.
                    frm.ReportName = strReportName1;
                    frm.ReportPath = Program.oGlobal.RptPath;
                    lstFilter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    lstFilter.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    lstFilter.Add(new AmisysItem("PymtDaysFlag", 0, strWithPymtDays, 0));
                    lstFilter.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    lstFilter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    lstFilter.Add(new AmisysItem("Header", 0, strheader, 0));
                    // The "Todate" parameter is filled from amPeriod.ToDate in yyyy-MM-dd form,
                    // even though the local variable is called fromDate.
                    string fromDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    lstFilter.Add(new AmisysItem("Todate", 0, fromDate.ToString(), 0));

                    // HeaderName is "CUSTOMER DUE LIST" whatever report cmbPrintList picked.
                    string strheadername = "CUSTOMER DUE LIST";
                    lstFilter.Add(new AmisysItem("HeaderName", 0, strheadername, 0));
                    string strBankAccIds = "";
                    // GetIds gets the bank and cash group numbers joined by a comma, and its
                    // result is passed on as BankAccIds.
                    strBankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    lstFilter.Add(new AmisysItem("BankAccIds", 0, strBankAccIds, 0));
                    lstFilter.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    lstFilter.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    lstFilter.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    lstFilter.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    lstFilter.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    lstFilter.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    frm.ParameterList = lstFilter;
                    // In the mail path the viewer is never shown; Load_Function runs with blnmail
                    // set and ToEmail taken from MailId.
                    if (chkEmail.Checked == true)
                    {
                        frm.blnmail = true;
                        frm.ToEmail = MailId;
                        frm.Load_Function();
                    }
                    else
                    {
                        frm.Show();
                    }
                }

                if (strIds2.Length > 0)
                {
                     // A new viewer and a new parameter list replace the earlier ones, so the
                     // ordinary-list viewer keeps its own parameters.
                     frm = new Reports.Master.rptViewer();

                    frm.ReportName = strReportName2;
                    frm.ReportPath = Program.oGlobal.RptPath;
                    lstFilter = new List<AmisysItem>();


                    // The reference report gets only three parameters: HeaderVisible, its id list
                    // as strIds1, and CurrentYear.
                    lstFilter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    lstFilter.Add(new AmisysItem("strIds1", 0, strIds2, 0));
                    lstFilter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                    frm.ParameterList = lstFilter;
                    if (chkEmail.Checked == true)
                    {
                        frm.blnmail = true;
                        frm.ToEmail = MailId;

                        frm.Load_Function();
                    }
                    else
                    {
                        frm.Show();
                    }

                }

                // Selection is cleared only on this path; the early return for an empty selection
                // leaves the checkboxes as they were.
                int count = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }
}

/*
 * Drives the bulk actions of an invoice list grid whose column 0 holds a checkbox for marking
 * rows. Checked, visible rows become IM_Id values. These go out either as a list, read one invoice
 * at a time into report rows, or as a comma-joined string passed to Program.ObjInvoiceDL. Print
 * paths clear the report table first, then print directly or open a report viewer depending on
 * chkPrintPreview. Print buttons then clear chkSelectAll and every row checkbox, and filter
 * controls and the Enter key refill the grid. E-invoice work picks generate, cancel or print from
 * cmbPrintList and refreshes the grid with FillGV.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Reflection;
using System.Net.Mail;
using CrystalDecisions.CrystalReports.Engine;
using System.Diagnostics;
using ABM_6.Reports;

using ABM_6.Reports.Master;

using ABM_6.Forms.Account;
using ABM_6.Forms;
using ABM_6.Forms.Invoice;
using System.Xml.Serialization;




namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderRetailList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Prints the checked, visible invoices as the report chosen by PrintFlag ("Invoice",
        /// "Challan", "Packing Slip", "Transport" or "InvoiceList"). It gathers ids first, clears
        /// the report table, picks a copy label and report file, then writes one record per invoice
        /// through Print or Print_InvoiceList. It finally prints directly or opens a viewer. Errors
        /// are shown and logged here rather than thrown, so callers continue after it returns.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {

                // Rows.Count can include the grid's trailing new row; its empty checkbox converts
                // to false, so it is not selected.
                int count = dataGridView1.Rows.Count;

                string RptName = "";
                string InvTypeOption = "";

                System.Collections.Generic.List<long> intSelItems = new System.Collections.Generic.List<long>();
                
                //Get the current row

                DataGridViewRow gvRow = new DataGridViewRow();
               
                // The current row index is stored in the form-level intRow. With no current row,
                // reading Index throws and the catch block reports it, so nothing is printed.
                gvRow = dataGridView1.CurrentRow;
                intRow = gvRow.Index;
                for (int i = 0; i < count; i++)
                {
                    //Check for the Checkbox
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) && dataGridView1.Rows[i].Visible)
                    {
                        // One checked row with a null or "reference" value in column 5 cancels the
                        // whole batch. Because this check runs before Delete_rpt_invoice, the
                        // report table is left untouched in that case.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {

                            // long.Parse throws on a blank or non-numeric IM_Id, which ends the
                            // print in the catch block.
                            intSelItems.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                if (intSelItems.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                int SelRows = intSelItems.Count;
                int AddFlag = 0;
                // The report table is emptied before any Print call so the report shows only this
                // batch; the returned flag is not checked.
                AddFlag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                char DispAddress = 'T';

                // Reads the InvTypeOption setting from the company INI file, defaulting to empty,
                // so only the exact value "T" switches to the invoice-type dialog.
                InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (InvTypeOption.ToString() == "T")
                    {
                        // The dialog returns its choice through Program.oGlobal.InvoiceType and
                        // ReportName, which are read back after ShowDialog closes. Printing stops
                        // only when both are empty.
                        frmInvoiceType obj = new frmInvoiceType();
                        obj.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        RptName = Program.oGlobal.ReportName;
                        if (Originaldup == "" && RptName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Otherwise the cmbInvoiceType item supplies both values: Text becomes the
                        // copy label and Text2 plus ".rpt" the report file, so Text2 "InvA" gives
                        // "InvA.rpt". With no selected item, reading Text throws and the catch
                        // block reports it.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        RptName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints as "Original"; RptName stays empty
                    // here and is set from PrintFlag further down.
                    Originaldup = "Original";
                }

                for (int i = 0; i <= SelRows - 1; i++)
                {
                    // Each id is read back as a full invoice object, which is then written to the
                    // report table one at a time.
                    long Im_id = Convert.ToInt64(intSelItems[i].ToString());
                    ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Im_id);
                   // For challans and packing slips printed without rates, Remarks3 on the
                   // in-memory invoice is set to "False" before it is written, so the record
                   // carries that marker.
                   if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            ObjInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // The address flag passed to Print is 'Y' or 'N' from ChkWithAddress,
                    // re-evaluated on each pass.
                    if (ChkWithAddress.Checked)
                    {
                        DispAddress = 'Y';
                    }
                    else
                    {
                        DispAddress = 'N';
                    }
                    // The invoice list report is filled through Print_InvoiceList and every other
                    // flag through Print; AddFlag is overwritten each time and not inspected.
                    if (PrintFlag == "InvoiceList")
                    {
                        AddFlag = Program.ObjInvoiceDL.Print_InvoiceList(ObjInvoice, Originaldup, DispAddress, PrintFlag);
                    }
                    else
                    {
                        AddFlag = Program.ObjInvoiceDL.Print(ObjInvoice, Originaldup, DispAddress, PrintFlag);
                    }
                    
                }

                if (SelRows == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }



                if (SelRows != 0)
                {
                    // The viewer object is built even for direct printing, where only its static
                    // print method is used.
                    ABM_6.Reports.Master.rptViewerCustomer obj2 = new ABM_6.Reports.Master.rptViewerCustomer();
                  
                    // Maps PrintFlag to a report file: "Challan" and "Packing Slip" share
                    // ChallanNew.rpt, "Transport" uses Transport.rpt and "InvoiceList" uses
                    // InvoiceList.rpt. "Invoice" falls through to the name chosen from the dialog
                    // or combo.
                    if (PrintFlag == "Challan")
                    {
                        obj2.ReportName = "ChallanNew.rpt";
                        RptName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        obj2.ReportName = "Transport.rpt";
                        RptName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        obj2.ReportName = "InvoiceList.rpt";
                        RptName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        obj2.ReportName = "ChallanNew.rpt";
                        RptName = "ChallanNew.rpt";
                    }
                    else
                    {
                        obj2.ReportName = RptName.ToString();
                    }
                    obj2.ReportPath = Program.oGlobal.RptPath;
                    // Only the first of the ten parameter slots is filled, with the machine id;
                    // the count of 3 is passed to both the viewer and the direct print call.
                    obj2.ParameterFieldCount = 3;
                    string[] str = new string[10];
                    str[0] = Program.oGlobal.MacId.ToString();
                    // Unchecked preview sends the report straight to the printer; checked preview
                    // hands the machine id to the viewer and shows it non-modally.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, str);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        obj2.item[0] = Program.oGlobal.MacId.ToString();
                        obj2.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // Builds "Err ~ form name ~ method name() : message Source : source", shows it and
                // writes it to the exception log; the other handlers use the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id values of checked, visible rows joined by commas and counts them in
        /// intSelRecs, which is reset to 0 first. For example, checked rows with ids 12 and 40 give
        /// "12,40" and a count of 2. Hidden checked rows are skipped. On an exception it returns
        /// null after reporting, and intSelRecs keeps whatever count was reached.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int count;
                string InvNo;
                long Im_id;
                count = dataGridView1.Rows.Count;
                InvNo = "";
                intSelRecs = 0;
                for (int i = 0; i <= count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Im_id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Im_id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            InvNo = InvNo + Im_id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                // Strips the trailing comma added after the last id; with no selection the result
                // is an empty string.
                if (intSelRecs > 0)
                {
                    InvNo = InvNo.Substring(0, InvNo.Length - 1);
                }
                else
                {
                    InvNo = "";
                }
                return InvNo;
            }
            
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices but also sets Result to true when any selected row has
        /// a Flag other than "C" or an AgentName cell coloured YellowGreen. Result is only ever set
        /// to true here, never to false, so the caller must pass it in as false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int count;
                string InvNo;
                long Im_id;
                count = dataGridView1.Rows.Count;
                InvNo = "";
                intSelRecs = 0;
                for (int i = 0; i <= count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Im_id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Reading Flag with ToString throws when the cell value is null, which
                            // ends in the catch block and returns null.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == System.Drawing.Color.YellowGreen)
                            {
                                Result = true;
                                
                            }
                            Im_id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            InvNo = InvNo + Im_id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    InvNo = InvNo.Substring(0, InvNo.Length - 1);
                }
                else
                {
                    InvNo = "";
                }
                return InvNo;
            }
            
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Prints the transport report for the checked rows, then unchecks everything. The reset
        /// runs even when printing stopped early, because Read_InvoiceData_ToPrint handles its own
        /// errors.
        /// </summary>
        private void btnTransport_Click(object sender, System.EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int row, Rows;
                Rows = dataGridView1.Rows.Count;
                // Setting Checked in code does not raise chkSelectAll_Click, so the loop below
                // clears each row itself, including the last row.
                chkSelectAll.Checked = false;
                for (row = 0; row < Rows; row++)
                {
                    // Zero converts to false, so every row reads as unchecked to the selection
                    // helpers.
                    dataGridView1[0, row].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, System.EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills CmbUser with a placeholder "User" item with id 0, followed by one item per entry
        /// in Program.lstUser holding its name and id. It then shows the placeholder text, so no
        /// real user is selected after a refill.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {

                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {

                    for (int i = 0; i <= Program.lstUser.Count - 1; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the chosen account whenever the filter kind changes, so an id picked under one
        /// group is not applied to another.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the account list popup's position, 430 and 96 pixels right of and below gbWork's
        /// location, and its 420 by 350 size. The account group is chosen from the filter text:
        /// "Customer", "Agent" or "Haste". Any other text leaves GrpNo as it was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picking an account in the filter list refills the grid straight away.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {

            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While chkshowLastyer is checked, any period change is forced back to "MONTHWISE".
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Packing slips go through Read_InvoiceData_ToPrintNew rather than
        /// Read_InvoiceData_ToPrint; afterwards all row checkboxes are cleared.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int row, Rows;
                Rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (row = 0; row < Rows; row++)
                {
                    dataGridView1[0, row].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Challans also use Read_InvoiceData_ToPrintNew, with the same checkbox reset afterwards.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int row, Rows;
                Rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (row = 0; row < Rows; row++)
                {
                    dataGridView1[0, row].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets column 0 to 1 or 0 for rows 0 through Count minus 2, so the last row, the new-row
        /// placeholder when present, is never touched. With 5 rows, rows 0 to 3 change. Hidden rows
        /// are marked too, but the selection helpers skip rows that are not visible.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int i;

                if (chkSelectAll.Checked)
                {
                    i = dataGridView1.Rows.Count;

                    for (int j = 0; j < i - 1; j++)
                    {
                        dataGridView1[0, j].Value = 1;
                    }
                }

                else if (!chkSelectAll.Checked)
                {
                    i = dataGridView1.Rows.Count;

                    for (int j = 0; j < i - 1; j++)
                    {
                        dataGridView1[0, j].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR number editor for the current row's invoice and refreshes the grid through
        /// Update_FillGV once the dialog closes. GvId is reset to 0 afterwards.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow gvRow = new DataGridViewRow();

                gvRow = dataGridView1.CurrentRow;
                intRow = gvRow.Index;
                //Check if the current row is NOT dummy row
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    //Get the ID
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                frmUpdateLRNo obj = new frmUpdateLRNo();
                obj.SaveFlag = "Edit";
                obj.Flag = "N";
                obj.ItemId = Convert.ToInt64(GvId.ToString());
                obj.ShowDialog();
                Update_FillGV();
                GvId = 0;
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns Enter in the account list into a Tab so focus moves to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in txtTransport opens a picker listing keyword group 12. A letter key,
        /// KeyValue 65 to 90, seeds the search text with its key name, so pressing B passes "B".
        /// After the picker closes, the selected item's Text replaces the box text and focus moves
        /// on with Tab. If no item was selected, reading Text throws and the catch block reports
        /// it.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strItemCode;
                strItemCode = txtTransport.Text.ToString();
                Weldano.AmisysItem Item;
                ABM_6.MDI.frmList ObjF;
                ObjF = new ABM_6.MDI.frmList();
                ObjF.strKeyCode = "Transport";
                ObjF.Text = "Transport";
                ObjF.intKeyNo = 12;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjF.InputText = e.KeyCode.ToString();
                }

                //Get the Data
                System.Collections.Generic.List<ABM6_Item.Keyword> MyKeywordList;
                MyKeywordList = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                // FillList replaces the empty list created on the previous line; each keyword
                // becomes an item of its KeyValue text and GrpNo.
                MyKeywordList = Program.ObjKeywordDL.FillList(12);
                System.Collections.Generic.List<Weldano.AmisysItem> myItems;
                myItems = new System.Collections.Generic.List<Weldano.AmisysItem>();
                for (int i = 0; i <= MyKeywordList.Count - 1; i++)
                {
                    myItems.Add(new Weldano.AmisysItem(MyKeywordList[i].KeyValue__Z_KeyValue, MyKeywordList[i].GrpNo__Z_GrpNo));
                }
                ObjF.Myitems = myItems;
                ObjF.X_Axis = gbWork.Location.X + 225;
                ObjF.Y_Axis = gbWork.Location.Y - 5;
                ObjF.W_Width = 300;
                ObjF.H_Height = 350;
                // Enter is flagged separately so the picker can tell it apart from a typed letter.
                if (e.KeyCode == Keys.Return)
                    ObjF.EnterKeyPressed = true;
                else
                    ObjF.EnterKeyPressed = false;
                ObjF.ShowDialog();

                Item = ObjF.SelItem;
                txtTransport.Text = Item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter pressed on the form reruns the grid fill with the current filters.
        /// </summary>
        private void frmGInvoiceDressOrderRetailList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice list report from the checked rows, then clears every checkbox.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int row, Rows;
                Rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (row = 0; row < Rows; row++)
                {
                    dataGridView1[0, row].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds an invoice list by id string instead of one invoice at a time. It joins the
        /// selected ids, clears the report table, and has Insert_Data_In_RptInvoice copy those
        /// invoices in. It then prints InvoiceListNew.rpt directly or in the viewer and clears the
        /// selection itself. Unlike Read_InvoiceData_ToPrint it does not test column 5.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {

                int count = dataGridView1.Rows.Count;


                string RptName = "";

                System.Collections.Generic.List<long> intSelItems = new System.Collections.Generic.List<long>();

                //Get the current row

                DataGridViewRow gvRow = new DataGridViewRow();

                gvRow = dataGridView1.CurrentRow;
                intRow = gvRow.Index;

                string InvId = "";

                int SelRows = 0;

                // SelRows is filled through the ref parameter; zero selected rows stops here with
                // a warning.
                InvId = Get_Selected_Invoices(ref SelRows);

                if (SelRows <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int AddFlag = 0;

                // The table must be emptied before the insert so rows from an earlier print do not
                // appear in this report.
                AddFlag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                AddFlag = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvId);

                ABM_6.Reports.Master.rptViewerCustomer obj2 = new ABM_6.Reports.Master.rptViewerCustomer();
                obj2.ReportName = "InvoiceListNew.rpt";
                RptName = "InvoiceListNew.rpt";

                obj2.ReportPath = Program.oGlobal.RptPath;
                obj2.ParameterFieldCount = 3;
                string[] str = new string[10];
                str[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, str);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    obj2.item[0] = Program.oGlobal.MacId.ToString();
                    obj2.Show();
                }
                int row, Rows;
                Rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (row = 0; row < Rows; row++)
                {
                    dataGridView1[0, row].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region E-Invoice
        /// <summary>
        /// Runs one of three e-invoice actions on the checked, visible rows, chosen by
        /// cmbPrintList: "E-Invoice-Gen", "E-Invoice-Cancel" or "E-Invoice-Print". Each row's IRN
        /// column decides whether it qualifies. Qualifying ids are joined with commas and sent to
        /// the matching ObjInvoiceDL call or to Print_EwayBill_Einvoice. There is no try block
        /// here, so exceptions reach the caller.
        /// </summary>
        public void Generate_EInvoice()
        {
            int result = 0;

            // Nothing runs until a GST id is configured; null and empty are both rejected.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                System.Windows.Forms.MessageBox.Show("please set setting for e-invoice", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            string pathString = Program.oGlobal.EwayPath;

            int selrow = 0;
            string selIds = "";
            string invNo = "";
            string EinvIrn = "";

            for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
            {
                // The path is reset to EwayPath for each row, so invoice "101" with IRN "abc"
                // gives EwayPath followed by "101_abc.pdf" rather than names piling up.
                pathString = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    long Im_id = 0;
                    if (dataGridView1.Rows[i].Visible)
                    {
                       invNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        // An empty IRN string is what marks an invoice as not yet generated in the
                        // three branches below.
                        EinvIrn = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();

                        string FileName = invNo + "_" + EinvIrn;
                        pathString = pathString + FileName + ".pdf";
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            // Generation skips invoices that already have an IRN: each one gets a
                            // warning and is unchecked, and the rest still go ahead.
                            if (EinvIrn != "" )
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + invNo + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                Im_id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                selIds = selIds + Im_id.ToString() + ",";
                                selrow++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {

                            // Cancellation stops completely at the first selected row without an
                            // IRN, discarding rows already collected.
                            if (EinvIrn == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + invNo + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }

                            Im_id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            selIds = selIds + Im_id.ToString() + ",";
                            selrow++;
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // Printing silently unchecks rows without an IRN and keeps the others.
                            if (EinvIrn == "" )
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                Im_id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                selIds = selIds + Im_id.ToString() + ",";
                                selrow++;
                            }
                        }
                    }
                }
            }

            // Trims the trailing comma and sends the ids for generation; with nothing eligible it
            // warns and stops.
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (selIds.Length > 0)
                {
                    selIds = selIds.Substring(0, selIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                result = Program.ObjInvoiceDL.Generate_EInvoice_Http(selIds);

                // The grid is refilled with the saved filter whatever the result, so new IRNs
                // show; the completion message appears only when the result is positive.
                FillGV(ObjInvoiceFilter);
                if (result > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The count is checked only after the user confirms, and cancellation accepts
                    // exactly one invoice; two or more stop with a warning.
                    if (selrow > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        if (selIds.Length > 0)
                        {
                            selIds = selIds.Substring(0, selIds.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        result = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(selIds, "I");
                        FillGV(ObjInvoiceFilter);
                        if (result > 0)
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
                // With no row holding an IRN, printing ends silently without a message.
                if (selIds.Length > 0)
                {
                    selIds = selIds.Substring(0, selIds.Length - 1);
                }
                else
                {
                    return;
                }

                // The joined ids are passed with "0" as the second argument to the shared e-way
                // bill and e-invoice print routine.
                Print_EwayBill_Einvoice(selIds, "0");
            }
        }
        #endregion E-Invoice
    }
}

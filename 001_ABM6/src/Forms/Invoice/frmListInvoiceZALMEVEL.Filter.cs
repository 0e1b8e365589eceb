/*
 * Handles the invoice list form's grid actions: deleting or editing one invoice, choosing filter
 * sources, and sending ticked invoices to printed reports. Column 0 of dataGridView1 holds the
 * tick box and column 2 the invoice ID. Most actions start by collecting IDs from ticked, visible
 * rows, or, for single-record actions, from the current row, depending on
 * Program.oGlobal.CurrentRowFlag. Report actions first call Delete_rpt_invoice(0), then pass the
 * data layer either one invoice at a time or a comma-separated ID list, and finally print directly
 * or open rptViewerCustomer according to chkPrintPreview. The fields intRow, GvId and Originaldup
 * are shared between these handlers, and after a print or update every tick is cleared so the next
 * action starts from an empty selection.
 */
using ABM_6.MDI;
using Weldano;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceZALMEVEL : Form
    {
        /// <summary>
        /// Deletes one invoice only after three gates pass: exactly one record is chosen, column 1
        /// of that row is not painted LightYellow, and Validate_InvoiceDelete does not report a
        /// block. Only then does a Yes in the confirmation box call DELETE_Function. GvId is reset
        /// to 0 at the end of the normal path whatever the answer, but the early returns leave it
        /// holding the ID that was read.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                                                "() ~   Start.");
                int intSelRecs = 0;
                // With CurrentRowFlag "T" the target is taken from the ticked rows; any other
                // value uses the grid's current row instead.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // GvId is passed by ref, so this call can set the chosen ID while it counts
                    // the ticked rows into intSelRecs.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Both zero ticks and several ticks are rejected. The ticks are then cleared
                    // and focus returns to the first column of the current row, so the user starts
                    // the selection again.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no current row there is nothing to delete, and the handler returns
                    // silently.
                    if (dataGridView1.CurrentRow == null) return;
                    // The final grid row is never treated as a record. When it is current, the
                    // handler returns without a message, which matches chkSelectAll_Click never
                    // ticking that row.
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Column 2 holds the invoice ID. A blank or non-numeric value makes
                        // long.Parse throw, and the catch below shows and logs the error.
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Rows whose column 1 is painted LightYellow cannot be deleted. The colours are
                // compared through their string forms, so only a cell set to the named LightYellow
                // colour matches, not a colour built from the same ARGB values.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // A true result means the data layer blocks deleting this ID. The user is warned,
                // and the same text is written to the log.
                var isPedingValidation = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (isPedingValidation == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                else
                {
                    string InvNo;
                    // Column 3 supplies the invoice number that is shown in the confirmation box
                    // and written to the log.
                    InvNo = dataGridView1[3, intRow].Value.ToString(); // Ac_InvNoto Delete. 
                    switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record",
                        "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // The ID and number are logged before DELETE_Function runs, so the log
                            // entry exists even if the delete then throws.
                            Program.oGlobal.objLog.WriteLog("Deleted Id : " + GvId + " and  InvNo : " + InvNo);
                            DELETE_Function();

                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                                                            "() ~   User selected No to delete the record.");
                            break;
                    }

                }
                // GvId is shared with the other handlers. Resetting it to 0 here means a later
                // action reads 0 unless it selects a record again.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                                                "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every handler in this file formats exceptions the same way: form name, method
                // name, message and source. The text is shown to the user and written to the
                // exception log, and the handler does not rethrow.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints invoices through Read_InvoiceData_ToPrintNew with the "Invoice" flag. It then
        /// unchecks chkSelectAll and clears the tick on every row, including the final one.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                // The ticks are cleared only after this call returns. If it throws, the catch runs
                // and the selection stays ticked.
                Read_InvoiceData_ToPrintNew("Invoice");
                int RecCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RecCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends each ticked invoice to the data layer's Print or Print_InvoiceList, then prints or
        /// previews one report chosen from PrintFlag. The recognised flags are "Invoice",
        /// "Challan", "Packing Slip", "Transport" and "InvoiceList". Only "Invoice" asks for an
        /// invoice type; every other flag uses "Original" as the copy label in Originaldup.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int RecCount = dataGridView1.Rows.Count;
                string StrFileName = "";
                string SelRepName = "";
                List<long> SelInvIDs = new List<long>();
                DataGridViewRow CurRow = new DataGridViewRow();
                // intRow is set from the current row even though the selection comes from the
                // ticks. With no current row, CurRow is null, the Index access throws, and the
                // catch reports it.
                CurRow = dataGridView1.CurrentRow;
                intRow = CurRow.Index;
                // Ticked rows are collected whether they are visible or not, unlike
                // Get_Selected_Invoices, which skips hidden rows.
                for (int i = 0; i < RecCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        SelInvIDs.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }
                int SelInvCount = SelInvIDs.Count;
                if (SelInvIDs.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    // Delete_rpt_invoice(0) runs before any invoice is passed to Print or
                    // Print_InvoiceList, so it acts ahead of everything this run sends.
                    int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    ABM6_Invoice.Defination.Invoice InvoiceToPrint = new ABM6_Invoice.Defination.Invoice();
                    // 'T' is the starting address mode. Inside the loop it changes to 'Y' or 'N'
                    // only when OptWithAddress or optWithoutAdd is checked.
                    char PrintAddress = 'T';
                    // The InvTypeOption key under SalesInvoiceList in the company INI decides how
                    // the invoice type is chosen. "T" opens a dialog; any other value, including
                    // the empty default, reads cmbInvoiceType.
                    StrFileName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList",
                        "InvTypeOption", "");
                    if (PrintFlag == "Invoice")
                    {
                        if (StrFileName.ToString() == "T")
                        {
                            // The dialog returns its choice through Program.oGlobal.InvoiceType
                            // and ReportName. When both are empty, the print is abandoned before
                            // any invoice is sent.
                            var frmInvoiceTyp = new frmInvoiceType();
                            frmInvoiceTyp.ShowDialog();
                            Originaldup = Program.oGlobal.InvoiceType;
                            SelRepName = Program.oGlobal.ReportName;

                            if (Originaldup == "" && SelRepName == "")
                            {
                                return;
                            }
                        }
                        else
                        {
                            // Text of the selected item becomes the copy label and Text2 gets
                            // ".rpt" appended. For example, Text2 "InvA" gives SelRepName
                            // "InvA.rpt". With no selected item, the cast yields null and the
                            // property access throws into the catch.
                            Originaldup = ((AmisysItem) cmbInvoiceType.SelectedItem).Text.ToString();
                            SelRepName = ((AmisysItem) cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        }
                    }
                    else
                    {
                        Originaldup = "Original";
                    }

                    for (int i = 0; i < SelInvCount; i++)
                    {
                        // The stored long is turned into a string and parsed back, giving the same
                        // value.
                        long InvId = System.Convert.ToInt64(SelInvIDs[i].ToString());
                        InvoiceToPrint = Program.ObjInvoiceDL.Read_InvoiceNew(InvId);
                        if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                        {
                            // With chkwithRate unchecked, challans and packing slips get "False"
                            // in Remarks3 of the invoice object handed to Print. The value is
                            // changed on that object only, for this print call.
                            if (chkwithRate.Checked == false)
                            {
                                InvoiceToPrint.Remarks3__IM_Remarks3 = "False";
                            }
                        }
                        // The radio buttons are re-read for each invoice. They cannot change
                        // during the loop, so every invoice in one run gets the same address mode.
                        if (OptWithAddress.Checked == true)
                        {
                            PrintAddress = 'Y';
                        }
                        else if (optWithoutAdd.Checked == true)
                        {
                            PrintAddress = 'N';
                        }

                        // The "InvoiceList" flag goes through Print_InvoiceList; every other flag
                        // goes through Print, with the same four arguments.
                        if (PrintFlag == "InvoiceList")
                        {
                            result = Program.ObjInvoiceDL.Print_InvoiceList(InvoiceToPrint, Originaldup, PrintAddress,
                                PrintFlag);
                        }
                        else
                        {
                            result = Program.ObjInvoiceDL.Print(InvoiceToPrint, Originaldup, PrintAddress,
                                PrintFlag);
                        }
                    }

                    if (SelInvCount == 0)
                    {
                        MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        return;
                    }

                    // Challan and Packing Slip share ChallanNew.rpt, while Transport and
                    // InvoiceList have their own files. For "Invoice", the report name chosen from
                    // the dialog or the combo box is used.
                    if (SelInvCount != 0)
                    {
                        var ObjReports = new Reports.Master.rptViewerCustomer();
                        if (PrintFlag == "Challan")
                        {
                            ObjReports.ReportName = "ChallanNew.rpt";
                            SelRepName = "ChallanNew.rpt";
                        }
                        else if (PrintFlag == "Transport")
                        {
                            ObjReports.ReportName = "Transport.rpt";
                            SelRepName = "Transport.rpt";
                        }
                        else if (PrintFlag == "InvoiceList")
                        {
                            ObjReports.ReportName = "InvoiceList.rpt";
                            SelRepName = "InvoiceList.rpt";
                        }

                        else if (PrintFlag == "Packing Slip")
                        {
                            ObjReports.ReportName = "ChallanNew.rpt";
                            SelRepName = "ChallanNew.rpt";
                        }
                        else
                        {
                            ObjReports.ReportName = SelRepName.ToString();
                        }

                        ObjReports.ReportPath = Program.oGlobal.RptPath;
                        ObjReports.ParameterFieldCount = 3;
                        // Of the ten slots, only item[0] is set, to Program.oGlobal.MacId, before
                        // the report is printed with a parameter count of 3.
                        string[] item = new string[10];
                        item[0] = Program.oGlobal.MacId.ToString();
                        // With preview unchecked, the static MyDirect_PrintToPrinter sends the
                        // report straight to the printer. With preview checked, the viewer window
                        // opens with the same machine ID in its own item array.
                        if (chkPrintPreview.Checked == false)
                        {
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(SelRepName, Program.oGlobal.RptPath,
                                3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            ObjReports.item[0] = Program.oGlobal.MacId.ToString();
                            ObjReports.Show();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IDs of ticked, visible rows as a comma-separated string, and their count
        /// through intSelRecs. For example, ticked visible rows with IDs 15 and 22 build "15,22,",
        /// and the trailing comma is cut to give "15,22" with a count of 2. No selection gives ""
        /// and 0. An exception gives null, with intSelRecs holding the count reached so far.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int RecCount = dataGridView1.Rows.Count;
                string StrToReturn = "";
                intSelRecs = 0;
                for (int i = 0; i < RecCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long InvId = 0;
                        // Rows that are not visible are skipped even when ticked, so they are
                        // neither counted nor returned.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            InvId = long.Parse(dataGridView1[2, i].Value.ToString());
                            StrToReturn = StrToReturn + InvId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // The trim runs only when at least one ID was added, so Substring is never
                    // asked to shorten an empty string.
                    StrToReturn = StrToReturn.Substring(0, StrToReturn.Length - 1);
                }
                else
                {
                    StrToReturn = "";
                }

                return StrToReturn;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds the same ID string and count as Get_Selected_Invoices. It also sets Result to
        /// true when any selected, visible row has a column 29 value other than "C", or has a Green
        /// back colour in cell 11. Result is never set to false here, so the caller's starting
        /// value remains when no row matches.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int RecCount = dataGridView1.Rows.Count;
                string StrToReturn = "";
                intSelRecs = 0;
                for (int i = 0; i < RecCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long InvId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Either condition on a single selected row is enough. The check runs
                            // before that row's ID is parsed, so Result can already be true if the
                            // parse then throws and null is returned.
                            if ((dataGridView1[29, i].Value.ToString() != "C") || (dataGridView1.Rows[i].Cells[11].Style.BackColor == Color.Green))
                            {
                                Result = true;
                            }
                            InvId = long.Parse(dataGridView1[2, i].Value.ToString());
                            StrToReturn = StrToReturn + InvId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    StrToReturn = StrToReturn.Substring(0, StrToReturn.Length - 1);
                }
                else
                {
                    StrToReturn = "";
                }

                return StrToReturn;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same pattern as the other print buttons, but calls Read_InvoiceData_ToPrint
        /// with "Transport", which selects Transport.rpt and labels the copy "Original".
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int RecCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RecCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds CmbUser with a leading "User" entry of ID 0, followed by one entry per
        /// Program.lstUser element in list order. It then shows the first entry, so the box always
        /// starts on the placeholder after a refill.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(),
                            Program.lstUser[i].ID__UM_Id));
                    }
                }

                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the filter type clears the item picked in alstFilter, so an ID chosen under one
        /// filter type is not carried into another.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Places the filter list at a fixed offset from gbWork and picks its account group from
        /// cmbFilter. "Customer" and "Haste" each map to a group number from Program.oGlobal; any
        /// other text leaves GrpNo as it was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = this.gbWork.Location.X + 435;
                alstFilter.Y_Axis = this.gbWork.Location.Y + 93;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an item in the filter list calls Fill_InviceGridView at once, the same call the
        /// Filter button makes.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While chkshowLastyer is checked, any period change is set back to "MONTHWISE".
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            if (chkshowLastyer.Checked == true)
            {
                amPeriod.Period = "MONTHWISE";
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Unlike the other print buttons, this handler has no try/catch. An exception from the
        /// packing-slip path is therefore not logged or shown by this handler, and the tick
        /// clearing below is skipped.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            Read_InvoiceData_ToPrintNew("Packing Slip");
            int RecCount = dataGridView1.Rows.Count;
            chkSelectAll.Checked = false;
            for (int i = 0; i < RecCount; i++)
            {
                dataGridView1[0, i].Value = 0;
            }
        }

        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                // The challan flag selects ChallanNew.rpt. When chkwithRate is unchecked, it also
                // marks Remarks3 on each printed invoice.
                Read_InvoiceData_ToPrintNew("Challan");
                int RecCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RecCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ticks or unticks every row except the last, which is the same row that btnDelete_Click
        /// and btnUpdateLRNo_Click refuse as a current-row target. The values written are 1 and 0,
        /// which Convert.ToBoolean reads back as true and false in the selection loops.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int RecCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RecCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }

                else if (chkSelectAll.Checked == false)
                {
                    int RecCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RecCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmUpdateLRNo in edit mode for exactly one invoice, chosen by the same rules as
        /// btnDelete_Click. It then refreshes that grid row through Update_Fill_GridView and clears
        /// all ticks and chkSelectAll.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
               // The braces after the constructor form an ordinary statement block, not an object
               // initializer. The three properties are set as separate statements before
               // ShowDialog, and the trailing semicolon is an empty statement.
               var frmUpdateLRNo= new frmUpdateLRNo();
                {
                    frmUpdateLRNo.SaveFlag = "Edit";
                    frmUpdateLRNo.Flag = "N";
                    frmUpdateLRNo.ItemId = Convert.ToInt64(GvId.ToString());
                };
                frmUpdateLRNo.ShowDialog();
                // Runs after the modal dialog closes, whatever the user did in it, using the GvId
                // and intRow from the selection above.
                Update_Fill_GridView(GvId, intRow);
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the filter list moves focus on as if Tab had been pressed.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in txtTransport opens the Transport picker. A letter key from A to Z
        /// (key values 65 to 90) is passed as the starting search text, and Enter is flagged
        /// through EnterKeyPressed.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string CurText = txtTransport.Text.ToString();
                AmisysItem SelItem;
                var frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                // Keyword group 12 supplies the transport entries, matching intKeyNo above. Each
                // entry becomes an item holding its KeyValue text and its group number.
                lstKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> LstTransport = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    LstTransport.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue,
                        (long) lstKeyword[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = LstTransport;
                frm.X_Axis = gbWork.Location.X + 225;
                frm.Y_Axis = gbWork.Location.Y - 5;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                SelItem = frm.SelItem;
                // The picked item's text replaces the box contents, and a Tab moves focus to the
                // next control. With no item picked, SelItem is null and the catch reports the
                // failure.
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter that reaches the form's KeyPress calls Fill_InviceGridView, just like the Filter
        /// button.
        /// </summary>
        private void frmListInvoiceZALMEVEL_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the "InvoiceList" flag, so each invoice goes through Print_InvoiceList and the
        /// report file is InvoiceList.rpt.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int RecCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RecCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unlike Read_InvoiceData_ToPrint, this method hands the whole selection over at once.
        /// Get_Selected_Invoices builds the comma-separated IDs, Insert_Data_In_RptInvoice receives
        /// that string after Delete_rpt_invoice(0), and InvoiceListNew.rpt is printed or previewed.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {
                int RecCount = dataGridView1.Rows.Count;
                string StrFileName = "";
                List<long> SelInvIDs = new List<long>();
                DataGridViewRow CurRow = new DataGridViewRow();
                CurRow = dataGridView1.CurrentRow;
                intRow = CurRow.Index;
                string SelInvNos = "";
                int RecSel = 0;
                SelInvNos = Get_Selected_Invoices(ref RecSel);
                // The count is tested rather than the string, and an empty result always comes
                // with a count of 0, so nothing is cleared or inserted without a selection.
                if (RecSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                // The order matters: the call with 0 runs first, and then the selected IDs are
                // inserted, before the report reads them.
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(SelInvNos);
                Reports.Master.rptViewerCustomer CrtViewer = new Reports.Master.rptViewerCustomer();
                CrtViewer.ReportName = "InvoiceListNew.rpt";
                StrFileName = "InvoiceListNew.rpt";
                CrtViewer.ReportPath = Program.oGlobal.RptPath;
                CrtViewer.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(StrFileName, Program.oGlobal.RptPath, 3,
                        item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    CrtViewer.item[0] = Program.oGlobal.MacId.ToString();
                    CrtViewer.Show();
                }

                int InvoiceCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < InvoiceCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same flow as Print_InvoiceList, with cmbPrintList choosing the report. "Cust
        /// Due List" gives InvoiceList.rpt, and any other text gives CustWiseInvoiceList.rpt.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int RecCount = dataGridView1.Rows.Count;
                string StrFileName = "";
                List<long> SelInvIDs = new List<long>();
                DataGridViewRow CurRow = new DataGridViewRow();
                CurRow = dataGridView1.CurrentRow;
                intRow = CurRow.Index;
                string SelInvNos = "";
                int RecSel = 0;
                SelInvNos = Get_Selected_Invoices(ref RecSel);
                if (RecSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(SelInvNos);
                Reports.Master.rptViewerCustomer CrtViewer = new Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "Cust Due List")
                {
                    CrtViewer.ReportName = "InvoiceList.rpt";
                    StrFileName = "InvoiceList.rpt";
                }
                else
                {
                    CrtViewer.ReportName = "CustWiseInvoiceList.rpt";
                    StrFileName = "CustWiseInvoiceList.rpt";
                }

                CrtViewer.ReportPath = Program.oGlobal.RptPath;
                CrtViewer.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(StrFileName, Program.oGlobal.RptPath, 3,
                        item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    CrtViewer.item[0] = Program.oGlobal.MacId.ToString();
                    CrtViewer.Show();
                }

                int InvoiceCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < InvoiceCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints SalesRegister.rpt for the ticked, visible invoices, using the same steps as
        /// Print_InvoiceList: call Delete_rpt_invoice(0), insert the selected IDs, then print or
        /// preview. It also sets the shared Originaldup field to "Original", which later handlers
        /// then see.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int RecCount = dataGridView1.Rows.Count;
                string StrFileName = "";
                string SelRepName = "";
                List<long> SelInvIDs = new List<long>();
                DataGridViewRow CurRow = new DataGridViewRow();
                CurRow = dataGridView1.CurrentRow;
                intRow = CurRow.Index;
                string SelInvNos = "";
                int RecSel = 0;
                SelInvNos = Get_Selected_Invoices(ref RecSel);
                if (RecSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                var result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice InvoiceToPrint = new ABM6_Invoice.Defination.Invoice();
                StrFileName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList",
                    "InvTypeOption", "");
                Originaldup = "Original";
                result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(SelInvNos);
                Reports.Master.rptViewerCustomer CrtViewer = new Reports.Master.rptViewerCustomer();
                CrtViewer.ReportName = "SalesRegister.rpt";
                SelRepName = "SalesRegister.rpt";
                CrtViewer.ReportPath = Program.oGlobal.RptPath;
                CrtViewer.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(SelRepName, Program.oGlobal.RptPath, 3,
                        item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    CrtViewer.item[0] = Program.oGlobal.MacId.ToString();
                    CrtViewer.Show();
                }

                int InvoiceCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < InvoiceCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

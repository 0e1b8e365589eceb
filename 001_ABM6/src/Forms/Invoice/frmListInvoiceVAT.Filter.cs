/*
 * Runs the invoice list form's delete, print, filter and lookup actions over dataGridView1, where
 * column 0 holds a selection check (0 or 1), column 2 the invoice id and column 3 the invoice
 * number. Actions read the checked or current row into the shared fields GvId and intRow, check or
 * prepare data through Program.ObjInvoiceDL, and then pass a report name to rptViewerCustomer.
 * That viewer either prints directly or shows a preview, depending on chkPrintPreview. Report
 * preparation first clears the report table with Delete_rpt_invoice(0), then fills it per invoice
 * through Print or Print_InvoiceList, or in one call with the comma-separated id list built by
 * Get_Selected_Invoices. After a print run the handlers untick chkSelectAll and every row check,
 * so the next action starts with nothing selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ClassLibrary1;
using ABM6_Item;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using ABM6_Account.Defination;
using ABM6_Reference.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceVAT : Form
    {
        #region [ Delete Function ]

        /// <summary>
        /// Deletes one invoice after a chain of checks: pick the target row, refuse rows shown in
        /// light yellow, refuse invoices that Validate_InvoiceDelete or
        /// Validate_InvoiceDelete_NotGST flag, then ask for confirmation before calling
        /// DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int iRec = 0;
              
                #region [ Current Datagrid View Flag ]
                // A CurrentRowFlag of "T" means the target comes from the ticked checkboxes; any
                // other value means it comes from the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref iRec, ref GvId);
                    // Exactly one ticked row is required. With zero or several ticked, every tick
                    // is cleared and focus returns to the current row's checkbox cell, so the user
                    // can pick again.
                    if (iRec > 1 || iRec == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                    // Without a current row there is nothing to delete, so the handler exits
                    // silently.
                    if(dataGridView1.CurrentRow==null){return;}
                                   
                    // When the current row is the grid's last row, it is not treated as an invoice
                    // record and nothing happens. chkSelectAll_Click excludes that same last row.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;

                        // The invoice id in column 2 is parsed into the shared GvId field, which
                        // the validation calls and DELETE_Function both rely on.
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else { return; }
                }
                #endregion

                // A light yellow background on column 1 marks a row that may not be deleted. The
                // colours are compared through their string forms, so only an exact LightYellow
                // colour matches.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A true result from Validate_InvoiceDelete blocks the delete; the reason is shown
                // to the user and also logged.
                if (Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString()) == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // A true result here means the invoice is a GST invoice, which can only be edited
                // or deleted from the GST invoice list, so the user is sent there instead.
                if (Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId) == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The invoice number in column 3 appears in the confirmation prompt and in the
                // delete log line, so the user confirms by number rather than by internal id.
                string strInvNo = dataGridView1[3, intRow].Value.ToString();
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            Program.oGlobal.objLog.WriteLog("Deleted Id : " + GvId + " and  InvNo : " + strInvNo);
                            // The id and number are logged before DELETE_Function runs, so the
                            // attempt is recorded even if the delete then throws.
                            DELETE_Function();
                        };
                        break;
                    case DialogResult.No:
                        {
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        };
                        break;
                }
                // GvId is reset after either answer, so a later action cannot reuse this id by
                // accident. The earlier returns skip this reset.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box and written to the exception log, with the
                // form name, method name, message and source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [ Print Function ]

        #region [ Invoice Print New ]

        /// <summary>
        /// Prints the ticked invoices with the "Invoice" flag, then clears the select-all box and
        /// every row tick.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                this.Read_InvoiceData_ToPrintNew("Invoice");
                int iRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices for the given flag ("Invoice", "Challan", "Transport",
        /// "Packing Slip" or "InvoiceList"). It clears the report table, works out the copy type
        /// and report file, feeds each invoice to the data layer's print routine, and then prints
        /// or previews the chosen report.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;

                string strRptName1 = "";
                string strRptName2 = "";

                List<Int64> MyInvoices = new List<Int64>();
                DataGridViewRow oGrid = new DataGridViewRow();
                // Storing the current row index in intRow keeps the shared field up to date. This
                // line throws when the grid has no current row, and the catch then reports the
                // error.
                oGrid = dataGridView1.CurrentRow;
                intRow = oGrid.Index;

                // Only ticked rows are collected. Convert.ToBoolean turns a stored 1 into true,
                // and a 0 or empty value into false. Unlike Get_Selected_Invoices, hidden rows are
                // included here.
                for (int i = 0; i < iRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        MyInvoices.Add(Int64.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }

                int Count = MyInvoices.Count;

                // With nothing ticked the method stops before touching the report table.
                if (MyInvoices.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int intRptDelete;
                // The report staging data is cleared by passing id 0 before any invoice is
                // written, so rows from an earlier run do not mix into this report.
                intRptDelete = Program.ObjInvoiceDL.Delete_rpt_invoice(Int64.Parse("0"));

                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                // 'T' is the value used when neither address option is chosen; 'Y' and 'N' below
                // mean with and without address.
                char OriCopy = 'T'; //None Value

                // The InvTypeOption key in the SalesInvoiceList section of the company INI decides
                // how an "Invoice" print picks its copy type and report file.
                strRptName1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    // With the option set to "T", the frmInvoiceType dialog asks the user. Its
                    // choices come back through Program.oGlobal.InvoiceType and
                    // Program.oGlobal.ReportName.
                    if (strRptName1.ToString() == "T")
                    {
                        frmInvoiceType h = new frmInvoiceType();
                        h.ShowDialog();

                        Originaldup = Program.oGlobal.InvoiceType;
                        strRptName2 = Program.oGlobal.ReportName;

                        // Both values empty means the dialog ended with no choice, so the print is
                        // abandoned. The report table has already been cleared at this point.
                        if (Originaldup == "" && strRptName2 == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Without the dialog, the copy type is the selected cmbInvoiceType item's
                        // Text, and the report file is its Text2 plus ".rpt". For example, a Text2
                        // of "InvA" gives "InvA.rpt". This throws if no item is selected.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        strRptName2 = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints as "Original" and ignores the
                    // invoice-type settings.
                    Originaldup = "Original";
                }



                for (int i = 0; i < Count; i++)
                {
                    Int64 Invoice = Convert.ToInt64(MyInvoices[i].ToString());

                    // Each invoice is reloaded in full from the data layer before being written to
                    // the report.
                    oInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Invoice);

                    // For challans and packing slips with chkwithRate unticked, Remarks3 is set to
                    // "False" on the in-memory invoice before it is passed to Print.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            oInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }

                    if (OptWithAddress.Checked == true)
                    {
                        OriCopy = 'Y';
                    }

                    else if (optWithoutAdd.Checked == true)
                    {
                        OriCopy = 'N';
                    }
                    // The "InvoiceList" flag goes through Print_InvoiceList; every other flag goes
                    // through Print. Both receive the same invoice, copy type, address flag and
                    // print flag.
                    if (PrintFlag == "InvoiceList")
                    {
                        int intsucc = Program.ObjInvoiceDL.Print_InvoiceList(oInvoice, Originaldup, OriCopy, PrintFlag);
                    }
                    else
                    {
                        int intsucc = Program.ObjInvoiceDL.Print(oInvoice, Originaldup, OriCopy, PrintFlag);
                    }
                }
                if (Count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    if (Count != 0)
                    {
                        Reports.Master.rptViewerCustomer oPrint = new Reports.Master.rptViewerCustomer();

                        // Challan, Transport, InvoiceList and Packing Slip use fixed report files,
                        // with Packing Slip sharing ChallanNew.rpt. An "Invoice" print uses the
                        // file chosen earlier from the dialog or the combo box.
                        if (PrintFlag == "Challan")
                        {
                            oPrint.ReportName = "ChallanNew.rpt";
                            strRptName2 = "ChallanNew.rpt";
                        }
                        else if (PrintFlag == "Transport")
                        {
                            oPrint.ReportName = "Transport.rpt";
                            strRptName2 = "Transport.rpt";
                        }
                        else if (PrintFlag == "InvoiceList")
                        {
                            oPrint.ReportName = "InvoiceList.rpt";
                            strRptName2 = "InvoiceList.rpt";
                        }
                        else if (PrintFlag == "Packing Slip")
                        {
                            oPrint.ReportName = "ChallanNew.rpt";
                            strRptName2 = "ChallanNew.rpt";
                        }
                        else
                        {
                            oPrint.ReportName = strRptName2.ToString();
                        }

                        oPrint.ReportPath = Program.oGlobal.RptPath;
                        // The report takes three parameters, but only the first slot of the
                        // ten-element value array is filled, with the machine id.
                        oPrint.ParameterFieldCount = 3;
                        string[] strsubmitVal = new string[10];
                        strsubmitVal[0] = Program.oGlobal.MacId.ToString();

                        // With preview off, the report goes straight to the printer through the
                        // static helper. With preview on, the viewer form is shown, carrying the
                        // machine id in item[0].
                        if (chkPrintPreview.Checked == false)
                        {
                            // Set the crystal report.
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptName2, Program.oGlobal.RptPath, 3, strsubmitVal);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            oPrint.item[0] = Program.oGlobal.MacId.ToString();
                            oPrint.Show();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region [ Get Selected Invoices ]

        /// <summary>
        /// Builds a comma-separated string of the invoice ids in ticked, visible rows and returns
        /// their count through intSelRecs. For example, ticked visible rows with ids 5 and 9 give
        /// "5,9" and a count of 2.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int iRowCounts = dataGridView1.Rows.Count;
                string Records = "";
                intSelRecs = 0;

                for (int i = 0; i < iRowCounts; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 Invoice = 0;
                        // Ticked rows hidden by filtering are skipped, so only what the user can
                        // see is included.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Invoice = Int64.Parse(dataGridView1[2, i].Value.ToString());

                            Records = Records + Invoice.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                // The trailing comma left by the loop is removed only when at least one id was
                // added; otherwise an empty string is returned.
                if (intSelRecs > 0)
                {
                    Records = Records.Substring(0, Records.Length - 1);
                }
                else
                {
                    Records = "";
                }
                return Records;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure the count is forced to 0 and null is returned, so callers that check
                // the count stop before using the string.
                intSelRecs = 0;
                return null;
            }

        }
        #endregion

        #region [ Get Paid Invoices ]

        /// <summary>
        /// Works like Get_Selected_Invoices, and also sets Result to true when any selected visible
        /// row has a column 29 value other than "C" or a green column 11. Result is never set back
        /// to false, so the caller must start it at false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int iRowCounts = dataGridView1.Rows.Count;
                string Records = "";
                intSelRecs = 0;

                for (int i = 0; i < iRowCounts; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 Invoice = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Column 29 is converted with ToString, so a null value in that cell
                            // throws and the method returns null through the catch.
                            if (dataGridView1[29, i].Value.ToString() != "C" || dataGridView1.Rows[i].Cells[11].Style.BackColor == Color.Green)
                            {
                                Result = true;
                            }
                            Invoice = Int64.Parse(dataGridView1[2, i].Value.ToString());

                            Records = Records + Invoice.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    Records = Records.Substring(0, Records.Length - 1);
                }
                else
                {
                    Records = "";
                }
                return Records;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        #endregion

        #region [ Data Grid View ]

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [ Print Button ]
        /// <summary>
        /// Prints the ticked invoices with the "Transport" report through Read_InvoiceData_ToPrint,
        /// then clears all ticks.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int iRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [ Filter ]
        /// <summary>
        /// Reloads the grid with the current filter settings.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [ Combo User ]

        /// <summary>
        /// Refills the user combo from Program.lstUser. A placeholder "User" entry with id 0 comes
        /// first, and each user follows as an AmisysItem holding the name and id.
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
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Setting the text to the first item's string shows the "User" placeholder, which
                // is always present because it is added before the loop.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        #endregion

        #region [ Combo Filter ]

        /// <summary>
        /// Changing the filter type clears the list's selected id and text, so a pick made under
        /// the previous type is not carried over.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [ Filter Panel ]

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Positions and sizes the filter list relative to gbWork and sets the account group it
        /// lists. "Customer" and "Haste" map to their groups in Program.oGlobal; any other filter
        /// text leaves GrpNo unchanged.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 435;
                alstFilter.Y_Axis = gbWork.Location.Y + 93;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A new pick in the filter list reloads the grid straight away.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// While chkshowLastyer is ticked, any period change is set back to "MONTHWISE".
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
        /// Prints the ticked invoices as packing slips, then clears all ticks. This handler has no
        /// exception handling of its own.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            this.Read_InvoiceData_ToPrintNew("Packing Slip");
            int iRowCount = dataGridView1.Rows.Count;
            chkSelectAll.Checked = false;
            for (int i = 0; i < iRowCount; i++)
            {
                dataGridView1[0, i].Value = 0;
            }

        }

        /// <summary>
        /// Prints the ticked invoices as challans, then clears all ticks.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                this.Read_InvoiceData_ToPrintNew("Challan");
                int iRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [ Invoice No ]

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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region [ Amount Period ]
        private void amPeriod_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region  [ Select All Checked ]

        /// <summary>
        /// Ticks or unticks every row except the last, following the select-all box.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int iRowCount = dataGridView1.Rows.Count;
                    // The loop stops one short of Rows.Count, which leaves the last row unchanged.
                    // The delete handler also treats that last row as not being an invoice.
                    for (int i = 0; i < iRowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int iRowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < iRowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [ Update LR No ]

        /// <summary>
        /// Opens the LR number editor for the current row's invoice, then refreshes just that grid
        /// row and clears all ticks.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oGrid = new DataGridViewRow();
                oGrid = dataGridView1.CurrentRow;
                intRow = oGrid.Index;

                // An empty or null id in column 2 means the row is not an invoice, so nothing is
                // opened.
                if (dataGridView1[2, intRow].Value != null && dataGridView1[2, intRow].Value.ToString() != "")
                {
                    GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());

                    frmUpdateLRNo frmLrNo = new frmUpdateLRNo();
                    // The editor is opened in "Edit" mode with Flag "N", and the invoice id is
                    // passed as ItemId.
                    frmLrNo.SaveFlag = "Edit";
                    frmLrNo.Flag = "N";
                    frmLrNo.ItemId = Convert.ToInt64(GvId.ToString());
                    frmLrNo.ShowDialog();

                    // The dialog is modal, so the refresh runs only after the editor closes and
                    // shows whatever it saved.
                    this.Update_Fill_GridView(GvId, intRow);

                    this.chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [ Key Press Events ]
        /// <summary>
        /// Enter in the filter list is turned into Tab, which moves focus to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key in the transport box opens a pick list built from keyword group 12. The selected
        /// item's text is copied into the box, and focus then moves on with Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string InputTransport = txtTransport.Text.ToString();
                AmisysItem Item;
                MDI.frmList newVoucherList = new MDI.frmList();
                newVoucherList.strKeyCode = "Transport";
                newVoucherList.Text = "Transport";
                newVoucherList.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z, and that letter is passed as the
                // list's starting search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    newVoucherList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Myvoucher = new List<Keyword>();
                Myvoucher = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < Myvoucher.Count; i++)
                {
                    // Each keyword becomes an item holding its value text and its group number.
                    items.Add(new AmisysItem(Myvoucher[i].KeyValue__Z_KeyValue, (long)Myvoucher[i].GrpNo__Z_GrpNo));
                }

                newVoucherList.Myitems = items;
                newVoucherList.X_Axis = gbWork.Location.X + 225;
                newVoucherList.Y_Axis = gbWork.Location.Y - 5;
                newVoucherList.W_Width = 300;
                newVoucherList.H_Height = 350;
                // The list is told whether Enter opened it, so it can react to that key.
                if (e.KeyCode == Keys.Enter) newVoucherList.EnterKeyPressed = true; else newVoucherList.EnterKeyPressed = false;
                newVoucherList.ShowDialog();

                Item = newVoucherList.SelItem;

                txtTransport.Text = Item.Text;

                System.Windows.Forms.SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Enter anywhere on the form reloads the grid.
        /// </summary>
        private void frmListInvoiceVAT_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the selected invoices through the per-invoice "InvoiceList" path, then clears all
        /// ticks.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                this.Read_InvoiceData_ToPrint("InvoiceList");

                int iRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListNew.rpt for the ticked, visible invoices. Instead of printing invoice
        /// by invoice, it fills the report table in one call from the comma-separated id list.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;
                string strRptName2 = "";
                List<Int64> MyInvoices = new List<Int64>();
                DataGridViewRow oGrid = new DataGridViewRow();
                oGrid = dataGridView1.CurrentRow;
                intRow = oGrid.Index;

                string InvId = "";
                int intDPrint = 0;
                // intDPrint comes back as 0 both when nothing is ticked and when selection fails,
                // and either case stops here.
                InvId = Get_Selected_Invoices(ref intDPrint);
                if (intDPrint <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }


                int intInsert;
                // The report table is cleared before the selected ids are inserted, so the report
                // contains only this selection.
                intInsert = Program.ObjInvoiceDL.Delete_rpt_invoice(Int64.Parse("0"));
                intInsert = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvId);

                Reports.Master.rptViewerCustomer oPrint = new Reports.Master.rptViewerCustomer();
                oPrint.ReportName = "InvoiceListNew.rpt";
                strRptName2 = "InvoiceListNew.rpt";
                oPrint.ReportPath = Program.oGlobal.RptPath;
                oPrint.ParameterFieldCount = 3;
                string[] strsubmitVal = new string[10];
                strsubmitVal[0] = Program.oGlobal.MacId.ToString();
                // Printing goes straight to the printer unless preview is ticked; with preview,
                // the viewer is shown with the machine id.
                if (chkPrintPreview.Checked == false)
                {
                    // Set the crystal report.
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptName2, Program.oGlobal.RptPath, 3, strsubmitVal);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    oPrint.item[0] = Program.oGlobal.MacId.ToString();
                    oPrint.Show();
                }
                // Ticks are cleared only after a successful print; the early return above leaves
                // them in place.
                int iRowCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRowCount1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a list report for the ticked, visible invoices, loading them into the report
        /// table with a single insert.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;

                string strRptName2 = "";

                List<Int64> MyInvoices = new List<Int64>();
                DataGridViewRow oGrid = new DataGridViewRow();
                oGrid = dataGridView1.CurrentRow;
                intRow = oGrid.Index;

                String InvId = "";
                int intDPrint = 0;
                InvId = Get_Selected_Invoices(ref intDPrint);
                if (intDPrint <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                int intInsert;
                intInsert = Program.ObjInvoiceDL.Delete_rpt_invoice(Int64.Parse("0"));
                intInsert = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvId);

                Reports.Master.rptViewerCustomer oPrint = new Reports.Master.rptViewerCustomer();
                // "Cust Due List" in cmbPrintList selects InvoiceList.rpt, and any other text
                // selects CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    oPrint.ReportName = "InvoiceList.rpt";
                    strRptName2 = "InvoiceList.rpt";
                }
                else
                {
                    oPrint.ReportName = "CustWiseInvoiceList.rpt";
                    strRptName2 = "CustWiseInvoiceList.rpt";
                }

                oPrint.ReportPath = Program.oGlobal.RptPath;
                oPrint.ParameterFieldCount = 3;
                string[] strsubmitVal = new string[10];
                strsubmitVal[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    // Set the crystal report.
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptName2, Program.oGlobal.RptPath, 3, strsubmitVal);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    oPrint.item[0] = Program.oGlobal.MacId.ToString();
                    oPrint.Show();
                }

                int iRowCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRowCount1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints SalesRegister.rpt for the ticked, visible invoices, following the same clear,
        /// bulk-insert, then print-or-preview sequence as the list reports.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;

                string strRptName2 = "";

                List<Int64> MyInvoices = new List<Int64>();
                DataGridViewRow oGrid = new DataGridViewRow();
                oGrid = dataGridView1.CurrentRow;
                intRow = oGrid.Index;

                string InvId = "";
                int intDPrint = 0;
                InvId = Get_Selected_Invoices(ref intDPrint);
                if (intDPrint <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }



                int intRptDelete;
                intRptDelete = Program.ObjInvoiceDL.Delete_rpt_invoice(Int64.Parse("0"));

                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                String strRptName1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                // The shared Originaldup field is set to "Original" here, and later prints that
                // read it will see this value.
                Originaldup = "Original";
                // The selected ids are inserted only after the table has been cleared above, so
                // the register holds just this selection.
                intRptDelete = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvId);

                Reports.Master.rptViewerCustomer oPrint = new Reports.Master.rptViewerCustomer();

                oPrint.ReportName = "SalesRegister.rpt";
                strRptName2 = "SalesRegister.rpt";




                oPrint.ReportPath = Program.oGlobal.RptPath;
                oPrint.ParameterFieldCount = 3;
                string[] strsubmitVal = new string[10];
                strsubmitVal[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    // Set the crystal report.
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptName2, Program.oGlobal.RptPath, 3, strsubmitVal);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    oPrint.item[0] = Program.oGlobal.MacId.ToString();
                    oPrint.Show();
                }

                int iRowCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRowCount1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

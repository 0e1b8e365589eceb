/*
 * Backs an invoice list form whose grid holds one invoice per row: column 0 is a check box, column
 * 2 the invoice id and column 3 the invoice number. The delete, print, LR-number and filter
 * handlers pick their invoice either from the checked rows or from the current row, and share the
 * form fields intRow, GvId, Originaldup and LogMessage. Printing reads each selected invoice,
 * writes it through the invoice data layer and then opens a report, either sent straight to the
 * printer or shown in a viewer, with the machine id as its parameter. After printing, the handlers
 * clear every check box so the next action starts with no rows selected. Every handler catches its
 * own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObbeNix;
using System.Data.SqlClient;
using Weldano;
using ABM_6.Reports.Master;

using ABM6_Invoice.Defination;
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;

using ABM6_Item;
using ABM_6.Forms;
using ABM_6.MDI;
using ABM6_Invoice;
using System.Drawing.Imaging; // BitmapLock,..
using System.Media; // SoundPlayer,..
using System.Globalization; // Value of Local Properties,..
using AmisysPeriodL;
using System.CodeDom;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
public partial class frmInvoiceMATList : Form
{
        /// <summary>
        /// Picks one invoice and deletes it once every block passes. When
        /// Program.oGlobal.CurrentRowFlag is "T", the checked rows decide and exactly one must be
        /// checked; otherwise the grid's current row decides. Before the confirmation, four checks
        /// can stop the delete: the row's LightYellow colour, column 28 equal to "C", and each of
        /// the two data-layer validations returning true.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   Start.");

                int intSelRecs = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Zero checked rows and more than one checked row are handled the same way:
                    // the user is told to pick one and the selection is reset.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        // Every row's check cell is set back to 0, the placeholder row included,
                        // so the user has to select again from scratch.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Moves the grid's current cell to the check column of the row that is
                        // already current, which keeps the user on the same row.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {

                    // With no current row there is nothing to delete, so the method returns
                    // quietly with no message.
                    if (dataGridView1.CurrentRow == null)
                        return;

                    // The last grid row counts as the empty new-row placeholder: with 5 rows,
                    // index 4 returns here and never reaches the id parse below.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Column 2 must hold a whole number; a blank or non-numeric value throws
                        // and ends up in the catch below.
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else return;
                }

                // The colours are compared by their string forms. A LightYellow back colour on
                // column 1 marks a row that cannot be deleted.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A "C" in column 28 blocks the delete and is also written to the log, which the
                // colour check above does not do.
                if (dataGridView1[28, intRow].Value.ToString() == "C")
                {
                    LogMessage = "User can not delete this record";
                    MessageBox.Show(LogMessage, "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                //Now validate all the restrictions before Record Delete
                //is done
                bool inRes = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                // A true result means the invoice is blocked, not that it is valid; false lets the
                // method go on.
                if (inRes)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning",
                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // This GST check takes the id as a long, while the check above takes it as a
                // string.
                inRes = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (inRes)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning",
                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The invoice number comes from column 3 and is used only in the confirmation
                // text.
                string InvoiceNo = dataGridView1[3, intRow].Value.ToString();

                // With Yes/No buttons the dialog returns one of these two results, so exactly one
                // branch runs.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record",
                         "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   User selected No to delete the record.");
                        break;
                }
                // GvId is set back to 0 after either answer. A later action that reads GvId
                // without setting it first gets 0, not this invoice.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   End.");

            }
            catch (Exception ex)
            {
                // Builds the message from the form name, the method name, the exception message
                // and its source. The same message is shown and logged, and the handler then
                // returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// To Print the Invoice
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            // Prints the checked invoices as "Invoice" documents through
            // Read_InvoiceData_ToPrintNew. It then unticks select-all and every row's check cell,
            // placeholder row included.
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Print the selected Invoices
        /// </summary>
        /// <param name="PrintFlag"> "Invoice", "Challan", "Packing Slip", "Transport" or "InvoiceList"
        /// </param>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            // Gathers the checked invoice ids and writes each invoice for printing with the copy
            // label and address flag. It then opens the report file that matches PrintFlag. Any
            // checked row that fails the column 5 test stops the whole run before any invoice is
            // written.
            try
            {
                int rows = dataGridView1.Rows.Count;

                #region Begin Invoice Print

                string rptName = "";

                List<long> lstLong = new List<long>();

                # region Read Grid Data.
                // The new row object is replaced at once by the current row, and only its index is
                // kept in the shared field intRow.
                DataGridViewRow pos = new DataGridViewRow();
                pos = dataGridView1.CurrentRow;
                intRow = pos.Index;

                // All rows are scanned, the placeholder included. A checked row is accepted only
                // when column 5 is non-null and not "reference"; then its column 2 id is added to
                // lstLong.
                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1[5, i].Value != null &&
                            dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lstLong.Add(
                                long.Parse(
                                    dataGridView1[2, i].Value
                                        .ToString()));

                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }

                // When no row is checked, the method returns here, before Delete_rpt_invoice or
                // any dialog runs.
                if (lstLong.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                # endregion

                // Runs once, before the loop that writes each selected invoice.
                int cnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                int outt;

                // Every pass of the loop below overwrites this with 'Y' or 'N', and lstLong is not
                // empty here, so 'T' never reaches Print or Print_InvoiceList.
                char CompleeAddressPrint = 'T';

                // Reads InvTypeOption from the SalesInvoiceList section of the company INI file,
                // with "" as the default. Only the value "T" turns on the type dialog.
                string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    // The frmInvoiceType dialog is modal. Its choices are read afterwards from
                    // Program.oGlobal.InvoiceType and ReportName. Both empty means the dialog was
                    // left without a choice, and the method returns; if only one is empty, the
                    // print goes on.
                    if (InvTypeOption.ToString() == "T")
                    {
                        frmInvoiceType Test = new frmInvoiceType();
                        Test.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        rptName = Program.oGlobal.ReportName;

                        if (Originaldup == "" && rptName == "")
                            return;
                    }
                    else
                    {
                        // Text on the selected cmbInvoiceType item is the copy label, and Text2
                        // plus ".rpt" is the report file: a Text2 of "InvA" gives "InvA.rpt".
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        rptName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Challan, packing slip, transport and invoice-list prints always use the
                    // "Original" label.
                    Originaldup = "Original";
                }

                for (int i = 0; i < lstLong.Count; i++)
                {
                    // Each id is read back into a full invoice object through Read_InvoiceNew
                    // before it is written for printing.
                    long invoice_Id = Convert.ToInt64(lstLong[i].ToString());
                    oInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(invoice_Id);

                    // For a challan or packing slip without rates, Remarks3 on the in-memory
                    // invoice is set to "False" before that object is passed to Print.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            oInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }

                    // Chooses 'Y' or 'N' from ChkWithAddress for each invoice, so all invoices in
                    // one run get the same flag.
                    if (ChkWithAddress.Checked)
                        CompleeAddressPrint = 'Y';
                    else
                        CompleeAddressPrint = 'N';

                    // Only "InvoiceList" goes through Print_InvoiceList. Every other flag goes
                    // through Print, and PrintFlag is passed on in both cases.
                    if (PrintFlag == "InvoiceList")
                    {
                        outt = Program.ObjInvoiceDL.Print_InvoiceList(oInvoice, Originaldup, CompleeAddressPrint, PrintFlag);
                    }
                    else
                    {
                        outt = Program.ObjInvoiceDL.Print(oInvoice, Originaldup, CompleeAddressPrint, PrintFlag);
                    }
                }


                if (lstLong.Count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                if (lstLong.Count != 0)
                {
                    // Chooses the report file by PrintFlag. Challan and Packing Slip share
                    // ChallanNew.rpt, and "Invoice" keeps the rptName chosen above. rptName is
                    // updated together with ReportName so that the direct-print path uses the same
                    // file as the viewer.
                    rptViewerCustomer formRep = new rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        formRep.ReportName = "ChallanNew.rpt";
                        rptName = "ChallanNew.rpt";
                    }


                    else if (PrintFlag == "Transport")
                    {
                        formRep.ReportName = "Transport.rpt";
                        rptName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        formRep.ReportName = "InvoiceList.rpt";
                        rptName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        formRep.ReportName = "ChallanNew.rpt";
                        rptName = "ChallanNew.rpt";
                    }
                    else
                    {
                        formRep.ReportName = rptName.ToString();
                    }
                    formRep.ReportPath = Program.oGlobal.RptPath;

                    // Of the ten parameter slots, only the first is filled, with the machine id,
                    // in both the direct-print and preview paths.
                    formRep.ParameterFieldCount = 3;

                    string[] items = new string[10];
                    items[0] = Program.oGlobal.MacId.ToString();
                    // Without preview, the report goes straight to the printer through the static
                    // MyDirect_PrintToPrinter. With preview, the viewer opens without blocking, so
                    // this method returns while the viewer stays open.
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, items);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        formRep.item[0] = Program.oGlobal.MacId.ToString();
                        formRep.Show();
                    }

                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// To Return All Selected Invoice Id in One Strings
        /// </summary>
        /// <param name="intSelRecs"></param>
        /// <returns>strInvoice_Ids - "1,2,3"</returns>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            // Joins the ids of rows that are both checked and visible into a comma-separated
            // string and counts them in intSelRecs. Checked rows that are hidden are skipped. If
            // an exception occurs, the method returns null, and intSelRecs keeps whatever count it
            // had reached.
            try
            {
                int _rowCount = dataGridView1.Rows.Count;
                string strInvoice_Ids = "";
                intSelRecs = 0;
                // Example: checked, visible rows with ids 12 and 15 build "12,15," and a count of
                // 2 in this loop.
                for (int i = 0; i < _rowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long InvoiceMatNo = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            InvoiceMatNo = long.Parse(dataGridView1[2, i].Value
                                .ToString());
                            strInvoice_Ids += InvoiceMatNo.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Removes the trailing comma, so "12,15," becomes "12,15". It runs only when
                    // at least one id was added, so an empty string is never cut.
                    strInvoice_Ids = strInvoice_Ids.Substring(0, strInvoice_Ids.Length - 1);
                }
                else
                {
                    strInvoice_Ids = "";
                }
                return strInvoice_Ids;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            // Works like Get_Selected_Invoices, checking rows for selection and visibility. It
            // also sets Result to true when any of those rows has column 29 other than "C", or a
            // Green or YellowGreen back colour on cell 11.
            try
            {
                int rows = dataGridView1.Rows.Count;
                string Invoice_Ids = "";
                intSelRecs = 0;
                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[29, i].Value.ToString() != "C" ||
                                dataGridView1.Rows[i].Cells[11].Style.BackColor == Color.Green ||
                                dataGridView1.Rows[i].Cells[11].Style.BackColor == Color.YellowGreen)
                            {
                                // Result is only ever set to true here, never back to false, so a
                                // caller that passes true gets true back whatever is selected. A
                                // row that trips the flag is still added to the id list.
                                Result = true;
                            }

                            Id = long.Parse(dataGridView1[2, i].Value
                                .ToString());
                            Invoice_Ids = Invoice_Ids + Id.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Cuts off the trailing comma only when at least one id was added, the same as
                    // Get_Selected_Invoices.
                    Invoice_Ids = Invoice_Ids.Substring(0, Invoice_Ids.Length - 1);
                }
                else
                {
                    Invoice_Ids = "";
                }
                return Invoice_Ids;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The try block is empty, so a cell click does nothing apart from the grid's own
            // handling.
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }



        private void btnTransport_Click(object sender, EventArgs e)
        {
            // Unlike the invoice, challan and packing-slip buttons, this button goes through
            // Read_InvoiceData_ToPrint with "Transport". That uses Transport.rpt and the
            // "Original" label.
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            // Reloads the grid with the current filter values.
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        public void Fill_ComboUser()
        {
            try
            {
                // The list always starts with a "User" entry whose id is 0, followed by one entry
                // per user from Program.lstUser with that user's name and id.
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Sets the combo text to the first entry, so after a refill it shows "User".
                CmbUser.Text = CmbUser.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Clears the earlier selection in the filter list, so an id picked for one
                // category is not carried over into a new one.
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        private void alstFilter_ShowList()
        {
            try
            {
                // Places the filter list at fixed offsets from the gbWork group box and gives it a
                // fixed size and section name.
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                // The group number follows the filter combo text: Customer, Agent or Haste. Any
                // other text leaves GrpNo as it was.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // Choosing an entry in the filter list reloads the grid straight away.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {
            try
            {
                // While the last-year box is ticked, every period change is forced back to
                // "MONTHWISE"; when the box is clear, the period is left alone.
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Print Packing Slip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints the checked rows as packing slips through Read_InvoiceData_ToPrintNew,
                // then clears all the checks.
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Print Challan method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints the checked rows as challans through Read_InvoiceData_ToPrintNew, then
                // clears all the checks.
                Read_InvoiceData_ToPrintNew("Challan");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            // The try block is empty, so leaving the invoice-number box triggers no work.
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks or unchecks rows with the value 1 or 0. The loop stops at rows - 1, so
                // the last, placeholder row is never set by select-all, although the print
                // handlers clear it too.
                if (chkSelectAll.Checked)
                {
                    int rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the index of the current row is kept, in intRow, and the new row object is
                // thrown away.
                DataGridViewRow pos = new DataGridViewRow();
                pos = dataGridView1.CurrentRow;
                intRow = pos.Index;
                // On the placeholder row the method returns without opening the update dialog.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                }
                else return;

                // Opens the LR-number dialog modally in "Edit" mode with Flag "N" for the current
                // invoice. The grid is reloaded and the checks cleared only after the dialog
                // closes.
                frmMATUpdateLRNo Test = new frmMATUpdateLRNo();
                Test.SaveFlag = "Edit";
                Test.Flag = "N";
                Test.ItemId = Convert.ToInt64(GvId.ToString());
                
                Test.ShowDialog();

                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the filter list moves focus to the next control, as Tab would.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Every key press in the transport box opens a modal picker filled from keyword
                // list 12. Each item's text is KeyValue and its id is GrpNo. The chosen item's
                // text is put back into the box, and focus moves on with Tab.
                frmList frm = new frmList();
                string Text = txtTransport.Text.ToString();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z. The letter becomes the picker's
                // starting text: pressing T passes "T".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstItem.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, (long)lstKeyword[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = lstItem;
                frm.X_Axis = gbWork.Location.X + 225;
                frm.Y_Axis = gbWork.Location.Y - 5;
                frm.W_Width = 300;
                frm.H_Height = 350;
                // Tells the picker whether Enter, rather than a letter or another key, opened it.
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;
                frm.ShowDialog();
                AmisysItem item4 = frm.SelItem;
                txtTransport.Text = item4.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

        private void frmInvoiceMATList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter on the form reloads the grid with the current filters.
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                
            }
        }

        /// <summary>
        /// Print Invoice List of the selected Invoices
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints the invoice list through Read_InvoiceData_ToPrint with "InvoiceList",
                // which writes each invoice with Print_InvoiceList and opens InvoiceList.rpt.
                Read_InvoiceData_ToPrint("InvoiceList");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

        /// <summary>
        /// Print InvoiceList Old Method
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                // Prints InvoiceListNew.rpt from the checked, visible rows. It passes their ids as
                // one comma-separated string to Insert_Data_In_RptInvoice and does not read each
                // invoice itself. Unlike Read_InvoiceData_ToPrint, it does not test column 5, and
                // hidden rows are left out.
                int rows = dataGridView1.Rows.Count;

                #region Begin Invoice Print

                string rptName = "";

                List<long> lstLong = new List<long>();

                # region Read Grid Data.
                DataGridViewRow pos = new DataGridViewRow();
                pos = dataGridView1.CurrentRow;
                intRow = pos.Index;

                string Result = "";
                int row = 0;
                Result = Get_Selected_Invoices(ref row);
                #endregion

                // A count of 0 from Get_Selected_Invoices means no checked, visible row, so the
                // method returns before Delete_rpt_invoice runs.
                if (!(row > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                // Delete_rpt_invoice runs before Insert_Data_In_RptInvoice, and both run before
                // the report opens.
                int cnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                cnt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Result);

                rptViewerCustomer formRep = new rptViewerCustomer();
                formRep.ReportName = "InvoiceListNew.rpt";
                rptName = "InvoiceListNew.rpt";

                formRep.ReportPath = Program.oGlobal.RptPath;

                formRep.ParameterFieldCount = 3;

                string[] items = new string[10];
                items[0] = Program.oGlobal.MacId.ToString();

                // As in Read_InvoiceData_ToPrint, the report is printed directly unless preview is
                // ticked; with preview, the viewer is shown without blocking and gets the machine
                // id as its first parameter.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, items);
                }
                else if (chkPrintPreview.Checked)
                {
                    formRep.item[0] = Program.oGlobal.MacId.ToString();
                    formRep.Show();
                }

                //Uncheck All Check Box

                int rows2 = dataGridView1.Rows.Count;
                // After printing, select-all is unticked and every row's check is cleared,
                // placeholder row included.
                chkSelectAll.Checked = false;

                for (int i = 0; i < rows2; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // As in the other handlers, any failure is shown, written to the exception log,
                // and the method returns with no print.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }

}

/*
 * Event handlers for the weight-invoice list form: deleting one invoice after several checks,
 * printing the ticked invoices as invoice, challan, packing slip, transport, invoice list or sales
 * register reports, updating an LR number, and reloading the grid when filters change. Column 0 of
 * dataGridView1 holds the tick box, column 2 the invoice id and column 3 the invoice number, and
 * most actions start by collecting ids from those columns. Print actions pass the ids to
 * Program.ObjInvoiceDL, either one invoice at a time or as a comma-separated string, and then
 * either send the report straight to the printer or open rptViewerCustomer, depending on
 * chkPrintPreview. The handlers share the form fields GvId, intRow, Originaldup and LogMessage, so
 * a value left in one of them by an earlier action is still there for the next. After a print
 * action the handlers untick chkSelectAll and clear column 0 of every row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using System.Linq;
using ABM6_Item;
using ABM_6.Forms.Complaint;
using ABM6_Account;




namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWGTList : Form
    {

        /// <summary>
        /// Deletes a single invoice. The target comes from the ticked rows when
        /// Program.oGlobal.CurrentRowFlag is "T", otherwise from the current row. It then runs a
        /// colour check and two data-layer checks, asks for confirmation, and only on Yes logs and
        /// calls DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int selRecords = 0;
                int i;


                // In "T" mode exactly one ticked row is required. The two-argument
                // Get_Selected_Invoices call fills selRecords and GvId by reference.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selRecords, ref GvId);
                    // Zero ticks and two or more ticks are both refused. All ticks are cleared so
                    // the user starts the selection again.
                    if (selRecords > 1 || selRecords == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0,i].Value = 0 ;
                        }
                        dataGridView1.Focus();
                        // Moves the current cell back to the tick column of the current row. This
                        // reads CurrentRow.Index, so a grid with no current row throws here, and
                        // the catch block reports the error.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The last grid row is treated as not holding an invoice; chkSelectAll_Click
                    // also stops one row short of it. If the current row is the last one, the
                    // method ends without doing anything.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Column 2 carries the invoice id. An empty or non-numeric cell makes
                        // long.Parse throw, which the catch block reports.
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // A row whose column 1 cell has a LightYellow background cannot be deleted. The
                // colours are compared by their ToString text, so a named Color.LightYellow
                // matches, and in "T" mode the row index is whatever intRow already holds, because
                // that branch does not assign it.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A true result from this data-layer check blocks the delete. The id is passed as
                // a string here but as a long to the next check.
                bool ResultFlag = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (ResultFlag)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // A true result means the invoice must be edited or deleted from the GST invoice
                // list instead, so the user is told where to go and the method stops.
                ResultFlag = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (ResultFlag)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                DialogResult CheckDelete;
                // The invoice number from column 3 of intRow is shown in the prompt and written to
                // the log together with GvId.
                string strLRNo = dataGridView1[3, intRow].Value.ToString();
                CheckDelete = MessageBox.Show("Are You sure want to delete This Invoice No : " + strLRNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // A YesNo box can only return Yes or No, so these two cases cover every answer.
                switch (CheckDelete)
                {
                    case DialogResult.Yes:
                        Program.oGlobal.objLog.WriteLog("Deleted Id : " + GvId + " and  InvNo : " + strLRNo);
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared after either answer. The early returns above leave it holding
                // the id they read.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception error3)
            {
                // Every catch block in this file builds the same text: form name, method name,
                // exception message and exception Source. It shows the text to the user and also
                // writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error3.Message + " Source : " + error3.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked rows through Read_InvoiceData_ToPrintNew with the "Invoice" flag, then
        /// clears every tick. Setting chkSelectAll.Checked in code does not raise its Click
        /// handler, so the loop has to clear column 0 itself.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int totrows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < totrows; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception error1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error1.Message + " Source : " + error1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints each ticked invoice by loading it with Read_InvoiceNew and handing it to the data
        /// layer's Print or Print_InvoiceList. It then picks the report file from PrintFlag and
        /// either prints directly or shows a preview. Unlike Get_Selected_Invoices, this method
        /// collects ticked rows without checking whether they are visible.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int totRows = dataGridView1.Rows.Count;
                string currentValue = "";
                string oldValue = "";
                List<long> myItemIdList = new List<long>();
                DataGridViewRow AgRow = new DataGridViewRow();
                // intRow is set from the current row before anything else. With no current row,
                // reading Index throws and the catch block reports it.
                AgRow = dataGridView1.CurrentRow;
                intRow = AgRow.Index;
                for (int j = 0; j < totRows; j++)
                {
                    // Convert.ToBoolean turns the 1/0 values the handlers write into true/false
                    // and turns a null cell into false. A string other than "True" or "False"
                    // would throw.
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        myItemIdList.Add(long.Parse(dataGridView1[2, j].Value.ToString()));
                    }

                }
                int totCheckedData = myItemIdList.Count;
                if (myItemIdList.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Called once, with 0, before the per-invoice loop runs.
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char showaddress = 'T';
                // Reads InvTypeOption from the SalesInvoiceList section of the company INI file,
                // with "" when the key is absent. For the "Invoice" flag this choice decides where
                // the copy label and report file come from.
                currentValue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // When the option is "T", the frmInvoiceType dialog is shown modally, and its
                    // choices come back through Program.oGlobal.InvoiceType and
                    // Program.oGlobal.ReportName.
                    if (currentValue.ToString() == "T")
                    {
                        frmInvoiceType objInvoiceType = new frmInvoiceType();
                        objInvoiceType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        oldValue = Program.oGlobal.ReportName;
                        // If the dialog leaves both the invoice type and the report name empty,
                        // the print is abandoned before any invoice is read.
                        if ((Originaldup == "") && (oldValue == ""))
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Without the dialog, the selected cmbInvoiceType item supplies the copy
                        // label from Text and the report file from Text2 plus ".rpt"; for example,
                        // Text2 "InvA" gives "InvA.rpt". No selected item causes a
                        // NullReferenceException, which the catch block reports.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        oldValue = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Challan, packing slip, transport and invoice list prints always use the
                    // "Original" label.
                    Originaldup = "Original";
                }
                for (int k = 0; k < totCheckedData; k++)
                {
                    // Converts the stored id to a string and back, which leaves the value
                    // unchanged.
                    long selInvoiceId = Convert.ToInt64(myItemIdList[k].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(selInvoiceId);
                    // For challans and packing slips printed without chkwithRate, Remarks3 is set
                    // to "False" on the loaded invoice object before it goes to Print.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            objInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // The address flag is 'Y' or 'N' from the two option buttons and stays 'T' if
                    // neither is checked. It is decided from the current form state, so every
                    // invoice in the batch gets the same value.
                    if (OptWithAddress.Checked)
                    {
                        showaddress = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        showaddress = 'N';
                    }

                    int Result;
                    // The "InvoiceList" flag goes through Print_InvoiceList; every other flag goes
                    // through Print with the same arguments.
                    if (PrintFlag == "InvoiceList")
                    {
                        Result = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, showaddress, PrintFlag);

                    }
                    else
                    {
                        Result = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, showaddress, PrintFlag);
                    }
                }
                if (totCheckedData == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (totCheckedData != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer oFrmrptView = new ABM_6.Reports.Master.rptViewerCustomer();
                    // Picks the report file. Challan and Packing Slip both use ChallanNew.rpt,
                    // Transport and InvoiceList have their own files, and "Invoice" keeps the file
                    // chosen above. oldValue is set alongside ReportName because the direct-print
                    // call takes the file name from oldValue.
                    if (PrintFlag == "Challan")
                    {
                        oFrmrptView.ReportName = "ChallanNew.rpt";
                        oldValue = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        oFrmrptView.ReportName = "Transport.rpt";
                        oldValue = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        oFrmrptView.ReportName = "InvoiceList.rpt";
                        oldValue = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        oFrmrptView.ReportName = "ChallanNew.rpt";
                        oldValue = "ChallanNew.rpt";
                    }
                    else
                    {
                        oFrmrptView.ReportName = oldValue.ToString();
                    }
                    oFrmrptView.ReportPath = Program.oGlobal.RptPath;
                    // The viewer is told to expect three parameter fields. Only the first slot of
                    // the ten-entry value array is filled, with Program.oGlobal.MacId, so the rest
                    // stay null.
                    oFrmrptView.ParameterFieldCount = 3;
                    string[] returnValue = new string[10];
                    returnValue[0] = Program.oGlobal.MacId.ToString();
                    // With preview off, the static MyDirect_PrintToPrinter prints with no window.
                    // With preview on, the viewer is opened with Show, not ShowDialog, so this
                    // method returns and the caller clears the ticks while the viewer is still
                    // open.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(oldValue, Program.oGlobal.RptPath, 3, returnValue);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        oFrmrptView.item[0] = Program.oGlobal.MacId.ToString();
                        oFrmrptView.Show();
                    }
                }
            }
            catch (Exception error1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error1.Message + " Source : " + error1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Returns the ids of rows that are both ticked and visible, joined with commas, and counts
        /// them into intSelRecs. For example, ticked visible rows with ids 15 and 42 give "15,42"
        /// and a count of 2. No match gives "" and 0, and on an exception it returns null with
        /// intSelRecs holding the count reached so far.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intTotalRows = dataGridView1.Rows.Count;
                string GvIdString = "";

                intSelRecs = 0;

                for (int intLoop = 0; intLoop < intTotalRows; intLoop++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intLoop].Value))
                    {
                        long SelectedDataId = 0;
                        if (dataGridView1.Rows[intLoop].Visible)
                        {
                            SelectedDataId = long.Parse(dataGridView1[2, intLoop].Value.ToString());
                            // Each id is followed by a comma. The comma after the last id is cut
                            // off below, but only when at least one id was added, because
                            // Substring would fail on an empty string.
                            GvIdString = GvIdString + SelectedDataId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    GvIdString = GvIdString.Substring(0, GvIdString.Length - 1);
                }
                else
                {
                    GvIdString = "";
                }
                return GvIdString;
            }
            catch (Exception error1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error1.Message + " Source : " + error1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Builds the same id string and count as Get_Selected_Invoices. In addition, it sets
        /// Result to true when any selected row has column 29 other than "C" or a Green background
        /// on cell 11. It never sets Result to false, so the caller's starting value stands when no
        /// row matches.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int intTotalRows = dataGridView1.Rows.Count;
                string GvIdString = "";

                intSelRecs = 0;

                for (int intLoop = 0; intLoop < intTotalRows; intLoop++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intLoop].Value))
                    {
                        long SelectedDataId = 0;
                        if (dataGridView1.Rows[intLoop].Visible)
                        {
                            // A null value in column 29 of a selected row makes ToString throw,
                            // which ends the scan in the catch block and returns null.
                            if (dataGridView1[29, intLoop].Value.ToString() != "C" || dataGridView1.Rows[intLoop].Cells[11].Style.BackColor == Color.Green)
                            {
                                Result = true;
                            }
                            SelectedDataId = long.Parse(dataGridView1[2, intLoop].Value.ToString());
                            GvIdString = GvIdString + SelectedDataId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    GvIdString = GvIdString.Substring(0, GvIdString.Length - 1);
                }
                else
                {
                    GvIdString = "";
                }
                return GvIdString;
            }
            catch (Exception error1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error1.Message + " Source : " + error1.Source;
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
            catch (Exception error8)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error8.Message + " Source : " + error8.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        /// <summary>
        /// Prints the ticked rows through Read_InvoiceData_ToPrint with the "Transport" flag. That
        /// produces Transport.rpt with the "Original" label, and the ticks are cleared afterwards.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int totrows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < totrows; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception error1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error1.Message + " Source : " + error1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Reloads the grid with whatever filter values are currently set on the form.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception error4)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error4.Message + " Source : " + error4.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Clears the selected id and text in alstFilter whenever the filter type changes, so a
        /// choice made under the previous type is not used with the new one.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception error6)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error6.Message + " Source : " + error6.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Places the alstFilter popup at a fixed offset (435, 93) from the gbWork group box, with
        /// a size of 420 by 350. Its account group comes from the filter combo: "Customer" and
        /// "Haste" map to their global group numbers, and any other text leaves GrpNo as it was.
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
            catch (Exception error3)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error3.Message + " Source : " + error3.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Choosing an entry in alstFilter reloads the grid right away, without waiting for the
        /// filter button.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception error4)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error4.Message + " Source : " + error4.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While chkshowLastyer is ticked, every period change is forced back to "MONTHWISE".
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            if (chkshowLastyer.Checked)
            {
                amPeriod.Period = "MONTHWISE";
            }           
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints packing slips through Read_InvoiceData_ToPrintNew with the "Packing Slip" flag,
        /// then clears every tick, including the last row's.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            Read_InvoiceData_ToPrintNew("Packing Slip");
            int totrows = dataGridView1.Rows.Count;
            chkSelectAll.Checked = false;
            for (int j = 0; j < totrows; j++)
            {
                dataGridView1[0, j].Value = 0;
            }
        }

        /// <summary>
        /// Prints challans through Read_InvoiceData_ToPrintNew with the "Challan" flag, then clears
        /// the select-all box and every tick.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int totrows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < totrows; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception error1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error1.Message + " Source : " + error1.Source;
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
            catch (Exception error1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error1.Message + " Source : " + error1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks or unticks rows 0 to Count-2 to match chkSelectAll and leaves the last row
        /// untouched; for example, a grid of 5 rows changes rows 0 to 3. On an empty grid the bound
        /// is -1, so the loop does not run.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int totRows, j;
                if (chkSelectAll.Checked)
                {
                    totRows = dataGridView1.Rows.Count;
                    for (j = 0; j < totRows - 1; j++)
                    {
                        dataGridView1[0, j].Value = 1;
                    }

                }
                else if (!chkSelectAll.Checked)
                {
                    totRows = dataGridView1.Rows.Count;
                    for (j = 0; j < totRows - 1; j++)
                    {
                        dataGridView1[0, j].Value = 0;
                    }
                }

            }
            catch (Exception error7)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error7.Message + " Source : " + error7.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens frmUpdateLRNo in "Edit" mode for one invoice, choosing it the same way
        /// btnDelete_Click does. After the dialog closes, it refreshes that grid row whatever the
        /// dialog result and clears all ticks.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {

                int selRecords = 0;
                int i;



                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selRecords, ref GvId);
                    if (selRecords > 1 || selRecords == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // As in the delete handler, this reads CurrentRow.Index, so a grid with no
                        // current row throws and the catch block reports it.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }


                frmUpdateLRNo oFrmLRNo = new frmUpdateLRNo();
                oFrmLRNo.SaveFlag = "Edit";
                oFrmLRNo.Flag = "N";
                // Turns GvId into a string and back, so ItemId receives the same number.
                oFrmLRNo.ItemId = Convert.ToInt64(GvId.ToString());
                oFrmLRNo.ShowDialog();
                // Runs after the modal dialog returns, so the row is redrawn with whatever the
                // dialog saved. It uses the GvId and intRow set above, and in "T" mode intRow
                // still holds its earlier value.
                Update_Fill_GridView(GvId, intRow);

                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception error1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error1.Message + " Source : " + error1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Turns Enter in the filter list into Tab, so focus moves to the next control instead of
        /// the key being handled in place.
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
            catch (Exception error6)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error6.Message + " Source : " + error6.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens the keyword picker for list 12 (Transport) on any key-down in the transport box,
        /// then writes the chosen text back and tabs on. The picker items are built from each
        /// keyword's KeyValue and GrpNo.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string SearchText = txtTransport.Text.ToString();
                AmisysItem oselItem;
                MDI.frmList oFrmList = new MDI.frmList();
                oFrmList.strKeyCode = "Transport";
                oFrmList.Text = "Transport";
                oFrmList.intKeyNo = 12;
                // KeyValue 65 to 90 are the letter keys A to Z. The key name is passed as the
                // starting search text, so pressing T gives "T".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oFrmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> MyKeyList = new List<Keyword>();
                MyKeyList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myItems = new List<AmisysItem>();
                for (int i = 0; i < MyKeyList.Count; i++)
                {
                    myItems.Add(new AmisysItem(MyKeyList[i].KeyValue__Z_KeyValue, MyKeyList[i].GrpNo__Z_GrpNo));
                }
                oFrmList.Myitems = myItems;
                oFrmList.X_Axis = this.gbWork.Location.X + 225;
                oFrmList.Y_Axis = this.gbWork.Location.Y - 5;
                oFrmList.W_Width = 300;
                oFrmList.H_Height = 350;
                // Tells the picker whether it was opened with Enter or with another key.
                if (e.KeyCode == Keys.Return) oFrmList.EnterKeyPressed = true; else oFrmList.EnterKeyPressed = false;
                oFrmList.ShowDialog();
                oselItem = oFrmList.SelItem;
                // Reads SelItem after the modal picker closes. If nothing was chosen and SelItem
                // is null, the exception ends up in the catch block and the text box is left
                // unchanged.
                txtTransport.Text = oselItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception error8)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error8.Message + " Source : " + error8.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter on the form reloads the grid. For keys typed inside child controls, this handler
        /// only fires when the form's KeyPreview is on.
        /// </summary>
        private void frmInvoiceWGTList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception error6)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error6.Message + " Source : " + error6.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked rows with the "InvoiceList" flag, which sends each invoice through
        /// Print_InvoiceList and shows InvoiceList.rpt, then clears the ticks.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int totrows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < totrows; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception error1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error1.Message + " Source : " + error1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints every ticked, visible invoice in one report. The ids go to the data layer as a
        /// single comma string through Insert_Data_In_RptInvoice, after Delete_rpt_invoice(0), and
        /// the report file is always InvoiceListNew.rpt.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {
                int totRows = dataGridView1.Rows.Count;
                string currentValue = "";
                List<long> myItemIdList = new List<long>();
                DataGridViewRow AgRow = new DataGridViewRow();
                AgRow = dataGridView1.CurrentRow;
                // As in the other print methods, an empty grid with no current row throws here
                // before the selection is checked.
                intRow = AgRow.Index;
                string GvIdString = "";
                int selectCounter = 0;
                GvIdString = Get_Selected_Invoices(ref selectCounter);

                // Stops before touching the data layer when no visible row is ticked.
                if (!(selectCounter > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Receives the whole id string at once, for example "15,42", instead of one call
                // per invoice.
                ret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(GvIdString);
                ABM_6.Reports.Master.rptViewerCustomer oFrmrptView = new ABM_6.Reports.Master.rptViewerCustomer();
                {
                    oFrmrptView.ReportName = "InvoiceListNew.rpt";
                    currentValue = "InvoiceListNew.rpt";
                }
                oFrmrptView.ReportPath = Program.oGlobal.RptPath;
                oFrmrptView.ParameterFieldCount = 3;
                string[] returnValue = new string[10];

                returnValue[0] = Program.oGlobal.MacId.ToString();
                // Prints directly or opens a non-modal preview with the same three-parameter setup
                // used by the other print paths.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(currentValue, Program.oGlobal.RptPath, 3, returnValue);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    oFrmrptView.item[0] = Program.oGlobal.MacId.ToString();
                    oFrmrptView.Show();
                }

                {
                    // Unlike the paths through Read_InvoiceData_ToPrint, this method clears the
                    // select-all box and every tick itself.
                    int totRow = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int j = 0; j < totRow; j++)
                    {
                        dataGridView1[0, j].Value = 0;
                    }
                }
            }
            catch (Exception error1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error1.Message + " Source : " + error1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints the ticked, visible invoices in one list report, passing the ids through
        /// Insert_Data_In_RptInvoice as a comma string. The file depends on cmbPrintList: "Cust Due
        /// List" gives InvoiceList.rpt, and any other text gives CustWiseInvoiceList.rpt.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int totrows = dataGridView1.Rows.Count;
                string currentValue = "";
                List<long> myItemIdList = new List<long>();
                DataGridViewRow AgRow = new DataGridViewRow();
                AgRow = dataGridView1.CurrentRow;
                intRow = AgRow.Index;
                string GvIdString = "";
                int selectCounter = 0;
                GvIdString = Get_Selected_Invoices(ref selectCounter);

                if (!(selectCounter > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(GvIdString);
                ABM_6.Reports.Master.rptViewerCustomer oFrmrptView = new ABM_6.Reports.Master.rptViewerCustomer();
                // The match is on the exact combo text, so any change to that item's wording sends
                // the print to the customer-wise report.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    oFrmrptView.ReportName = "InvoiceList.rpt";
                    currentValue = "InvoiceList.rpt";
                }
                else
                {
                    oFrmrptView.ReportName = "CustWiseInvoiceList.rpt";
                    currentValue = "CustWiseInvoiceList.rpt";
                }
                oFrmrptView.ReportPath = Program.oGlobal.RptPath;
                oFrmrptView.ParameterFieldCount = 3;
                string[] returnValue = new string[10];
                returnValue[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(currentValue, Program.oGlobal.RptPath, 3, returnValue);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    oFrmrptView.item[0] = Program.oGlobal.MacId.ToString();
                    oFrmrptView.Show();
                }

                {
                    int totRow = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int j = 0; j < totRow; j++)
                    {
                        dataGridView1[0, j].Value = 0;
                    }
                }

            }
            catch (Exception error1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error1.Message + " Source : " + error1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints SalesRegister.rpt for the ticked, visible invoices, using the same
        /// clear-then-insert sequence as the list reports. It also sets the shared Originaldup
        /// field to "Original".
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int totrows = dataGridView1.Rows.Count;
                string currentValue = "";
                string oldValue = "";
                List<long> myItemIdList = new List<long>();
                DataGridViewRow AgRow = new DataGridViewRow();
                AgRow = dataGridView1.CurrentRow;
                intRow = AgRow.Index;
                string GvIdString = "";
                int selectCounter = 0;
                GvIdString = Get_Selected_Invoices(ref selectCounter);

                if (!(selectCounter > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                currentValue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
                // The ids are inserted after Delete_rpt_invoice(0) has been called, the same order
                // used by the two list reports.
                ret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(GvIdString);
                ABM_6.Reports.Master.rptViewerCustomer oFrmrptView = new ABM_6.Reports.Master.rptViewerCustomer();
                {
                    oFrmrptView.ReportName = "SalesRegister.rpt";
                    oldValue = "SalesRegister.rpt";
                }
                oFrmrptView.ReportPath = Program.oGlobal.RptPath;
                oFrmrptView.ParameterFieldCount = 3;
                string[] returnValue = new string[10];
                returnValue[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(oldValue, Program.oGlobal.RptPath, 3, returnValue);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    oFrmrptView.item[0] = Program.oGlobal.MacId.ToString();
                    oFrmrptView.Show();
                }

                {
                    int totRow = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int j = 0; j < totRow; j++)
                    {
                        dataGridView1[0, j].Value = 0;
                    }
                }
            }
            catch (Exception error1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error1.Message + " Source : " + error1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid on a change of cmbSales only while FilterFlag is "T"; any other value
        /// leaves the grid as it is.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception error1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error1.Message + " Source : " + error1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }

}

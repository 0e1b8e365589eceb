/*
 * Windows Forms handlers for an invoice list grid (dataGridView1), in which column 0 is a tick box
 * and the hidden "IM_Id" column holds each invoice's key. The print paths gather the ticked ids,
 * read each invoice through Program.ObjInvoiceDL, pass it to Print or Print_InvoiceList, and then
 * either print the chosen .rpt straight away or open it in rptViewerCustomer, passing the machine
 * id as the first report parameter. The other handlers fill the user combo, place the filter list
 * and the transport picker, open the LR number dialog, and send ticked rows to the e-invoice
 * generate, cancel or print calls. The fields intRow, GvId, Originaldup and LogMessage are shared
 * between methods. Nearly every handler builds the same "Err ~ form ~ method()" text on failure,
 * shows it, and writes it to the exception log.
 */
namespace ABM_6.Forms.GInvoice
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using ClassLibrary1;

    public partial class frmGInvoiceDressOrderReverseList : Form
    {
        /// <summary>
        /// Prints every ticked invoice in one of several layouts chosen by PrintFlag ("Invoice",
        /// "Challan", "Transport", "InvoiceList", "Packing Slip"). It checks the rows, resolves the
        /// copy type and report name, runs a Print call once per invoice id, and only then prints
        /// or previews the report. The grid ticks are left as they are; the button handlers clear
        /// them after this returns.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int count = this.dataGridView1.Rows.Count;
                string str2 = "";
                string reportName = "";
                List<long> list = new List<long>();
                // The new row object is replaced at once by CurrentRow. If the grid has no current
                // row, reading Index throws, and the catch below reports it.
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                int num3 = 0;
                while (num3 < count)
                {
                    // Convert.ToBoolean turns an empty (null) tick cell into false, so rows that
                    // were never touched are skipped rather than throwing.
                    if (Convert.ToBoolean(this.dataGridView1[0, num3].Value))
                    {
                        // A ticked row whose column 5 is empty or holds the text "reference" stops
                        // the whole print. This check runs before any report call, so nothing has
                        // been cleared or printed when the message appears.
                        if ((this.dataGridView1[5, num3].Value != null) && (this.dataGridView1[5, num3].Value.ToString() != "reference"))
                        {
                            list.Add(long.Parse(this.dataGridView1["IM_Id", num3].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    num3++;
                }
                // This branch is reached only when no row is ticked. Any rejected ticked row has
                // already returned above.
                if (list.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    int num4 = list.Count;
                    // Runs once, before any Print or Print_InvoiceList call below. The order
                    // matters because the per-invoice calls come after it, and the report is
                    // produced from whatever those calls leave behind.
                    int num2 = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                    ABM6_Invoice.Defination.Invoice iInvPrint = new ABM6_Invoice.Defination.Invoice();
                    // 'T' is only a starting value. The loop always overwrites it with 'Y' or 'N'
                    // before it is used.
                    char ch = 'T';
                    // The company INI option decides how an "Invoice" print picks its copy type.
                    // The value "T" opens the type dialog, and any other value, including the
                    // empty default, uses cmbInvoiceType.
                    str2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                    if (PrintFlag == "Invoice")
                    {
                        // The dialog is modal, and the copy type and report name are read back
                        // from Program.oGlobal after it closes. If both come back empty, the print
                        // is abandoned before any Print call runs.
                        if (str2 == "T")
                        {
                            ABM_6.Forms.Invoice.frmInvoiceType type = new ABM_6.Forms.Invoice.frmInvoiceType();
                            type.ShowDialog();
                            this.Originaldup = Program.oGlobal.InvoiceType;
                            reportName = Program.oGlobal.ReportName;
                            if ((this.Originaldup == "") && (reportName == ""))
                            {
                                return;
                            }
                        }
                        else
                        {
                            // The combo's selected item gives the copy type (Text) and the report
                            // file name (Text2). For example, an item whose Text2 is "InvA" gives
                            // reportName "InvA.rpt". If nothing is selected, the cast and property
                            // access throw and the catch reports it.
                            this.Originaldup = ((Weldano.AmisysItem)this.cmbInvoiceType.SelectedItem).Text.ToString();
                            reportName = ((Weldano.AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        }
                    }
                    else
                    {
                        // Every flag other than "Invoice" always prints as "Original". Its report
                        // name is fixed further down for the four known layouts.
                        this.Originaldup = "Original";
                    }
                    num3 = 0;
                    while (num3 < num4)
                    {
                        // Each stored id is read back as a full invoice object. That object is
                        // then changed for this print only and passed to the Print call.
                        long num5 = Convert.ToInt64(list[num3].ToString());
                        iInvPrint = Program.ObjInvoiceDL.Read_InvoiceNew(num5);
                        // For Challan and Packing Slip, clearing chkwithRate sets Remarks3 to
                        // "False" on the object passed to Print. When the box is ticked, Remarks3
                        // keeps the value read from the data layer.
                        if ((PrintFlag == "Challan") || (PrintFlag == "Packing Slip"))
                        {
                            if (!this.chkwithRate.Checked)
                            {
                                iInvPrint.Remarks3__IM_Remarks3 = "False";
                            }
                        }
                        // The same ChkWithAddress state gives 'Y' or 'N' for every invoice in this
                        // run, and that character is passed to the Print call.
                        if (this.ChkWithAddress.Checked)
                        {
                            ch = 'Y';
                        }
                        else
                        {
                            ch = 'N';
                        }
                        // Only "InvoiceList" goes through Print_InvoiceList. Every other flag,
                        // including "Transport", goes through Print. Both receive the copy type,
                        // the address flag and the flag text itself.
                        if (PrintFlag == "InvoiceList")
                        {
                            num2 = Program.ObjInvoiceDL.Print_InvoiceList(iInvPrint, this.Originaldup, ch, PrintFlag);
                        }
                        else
                        {
                            num2 = Program.ObjInvoiceDL.Print(iInvPrint, this.Originaldup, ch, PrintFlag);
                        }
                        num3++;
                    }
                    if (num4 == 0)
                    {
                        MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (num4 != 0)
                    {
                        // Here the report file is chosen by PrintFlag. Challan and Packing Slip
                        // share ChallanNew.rpt. "Invoice" and any unlisted flag keep the
                        // reportName from the dialog or combo, or "" when nothing set it.
                        ABM_6.Reports.Master.rptViewerCustomer customer = new ABM_6.Reports.Master.rptViewerCustomer();
                        if (PrintFlag == "Challan")
                        {
                            customer.ReportName = "ChallanNew.rpt";
                            reportName = "ChallanNew.rpt";
                        }
                        else if (PrintFlag == "Transport")
                        {
                            customer.ReportName = "Transport.rpt";
                            reportName = "Transport.rpt";
                        }
                        else if (PrintFlag == "InvoiceList")
                        {
                            customer.ReportName = "InvoiceList.rpt";
                            reportName = "InvoiceList.rpt";
                        }
                        else if (PrintFlag == "Packing Slip")
                        {
                            customer.ReportName = "ChallanNew.rpt";
                            reportName = "ChallanNew.rpt";
                        }
                        else
                        {
                            // The viewer's ReportName is set here, but the direct-print call below
                            // takes the local reportName instead. For the four fixed layouts both
                            // are assigned the same value.
                            customer.ReportName = reportName.ToString();
                        }
                        customer.ReportPath = Program.oGlobal.RptPath;
                        customer.ParameterFieldCount = 3;
                        // A 10-slot parameter array is built, but only slot 0 is filled, with the
                        // machine id. The parameter count given to the report is 3.
                        string[] discrete = new string[10];
                        discrete[0] = Program.oGlobal.MacId.ToString();
                        
                        // An unticked print preview sends the report straight to the printer
                        // through the static call. A ticked preview opens the viewer without
                        // blocking, with the machine id in item[0].
                        if (!this.chkPrintPreview.Checked)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportName, Program.oGlobal.RptPath, 3, discrete);
                        }
                        else if (this.chkPrintPreview.Checked)
                        {
                            customer.item[0] = Program.oGlobal.MacId.ToString();
                            customer.Show();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The log text has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown to the user and then written to the exception log; the
                // same pattern repeats in the handlers below.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id values of ticked, visible rows joined by commas, and reports their
        /// count through intSelRecs, which is reset to 0 first. For example, rows with ids 15 and
        /// 42 build "15,42,", which is trimmed to "15,42" with intSelRecs = 2. No selection returns
        /// "", and an exception returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int count = this.dataGridView1.Rows.Count;
                string str2 = "";
                intSelRecs = 0;
                for (int i = 0; i < count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long num3 = 0L;
                        // A ticked row that a filter has hidden is neither counted nor listed.
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            num3 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            str2 = str2 + num3.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // This removes the single trailing comma added after the last id. It is safe
                    // only because intSelRecs > 0 guarantees at least one "id," piece.
                    str2 = str2.Substring(0, str2.Length - 1);
                }
                else
                {
                    str2 = "";
                }
                return str2;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // On failure intSelRecs may already hold a partial count. Callers that test only
                // the count cannot tell a failure from a selection.
                return null;
            }
        }

        /// <summary>
        /// Builds the same comma-joined id list and count as Get_Selected_Invoices. It also sets
        /// Result to true if any ticked, visible row has a Flag other than "C" or an AgentName cell
        /// coloured YellowGreen. Result is never set to false here, so the caller's starting value
        /// stands when no row matches.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int count = this.dataGridView1.Rows.Count;
                string str2 = "";
                intSelRecs = 0;
                for (int i = 0; i < count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long num3 = 0L;
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            // An empty Flag cell makes ToString throw, and the catch then returns
                            // null for the whole selection.
                            if ((this.dataGridView1["Flag", i].Value.ToString() != "C") || (this.dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen))
                            {
                                Result = true;
                            }
                            num3 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            str2 = str2 + num3.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    str2 = str2.Substring(0, str2.Length - 1);
                }
                else
                {
                    str2 = "";
                }
                return str2;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Prints the Transport layout, then unticks chkSelectAll and every grid row. The reset
        /// runs even when the print stopped early with a message.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                this.Read_InvoiceData_ToPrint("Transport");
                // Setting 0 on every row, including the last one, clears the ticks.
                // Convert.ToBoolean reads 0 as false on the next pass.
                int count = this.dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < count; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid with the current filter settings through Fill_InviceGridView.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InviceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds CmbUser from Program.lstUser. A "User" entry with id 0 always sits first, ahead
        /// of the real users, and it is selected after the rebuild.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                this.CmbUser.Items.Clear();
                this.CmbUser.Items.Add(new Weldano.AmisysItem("User", (long)0));
                if (Program.lstUser.Count > 0)
                {
                    for (int j = 0; j < Program.lstUser.Count; j++)
                    {
                        this.CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[j].User__UM_User.ToString(), Program.lstUser[j].ID__UM_Id));
                    }
                }
                // Setting Text to the first entry's text shows the id-0 placeholder. An empty
                // lstUser still leaves this one entry, so Items[0] always exists here.
                this.CmbUser.Text = this.CmbUser.Items[0].ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Clears the filter list's chosen id and text whenever the filter category changes. A
        /// choice made under one category then does not carry into the next.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.alstFilter.SelId = 0;
                this.alstFilter.SelText = "";
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Positions and sizes the filter pop-up relative to gbWork. It then points the pop-up at
        /// the account group that matches the cmbFilter category.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The offsets are 430 pixels to the right and 96 (0x60) pixels down from gbWork's
                // top-left corner.
                this.alstFilter.X_Axis = this.gbWork.Location.X + 430;
                this.alstFilter.Y_Axis = this.gbWork.Location.Y + 0x60;
                this.alstFilter.objCmp = Program.MyCmp2;
                this.alstFilter.W_Width = 420;
                this.alstFilter.H_Height = 350;
                this.alstFilter.strSectionName = "UserAccountList12";
                // Only "Customer", "Agent" and "Haste" set GrpNo. Any other filter text leaves
                // GrpNo at whatever value it already held.
                if (this.cmbFilter.Text.ToString() == "Customer")
                {
                    this.alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (this.cmbFilter.Text.ToString() == "Agent")
                {
                    this.alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (this.cmbFilter.Text.ToString() == "Haste")
                {
                    this.alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Picking an entry in the filter list reloads the grid straight away, the same way the
        /// Filter button does.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                this.Fill_InviceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// While chkshowLastyer is ticked, any period change is forced back to "MONTHWISE".
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (this.chkshowLastyer.Checked)
                {
                    this.amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Prints the Packing Slip layout through Read_InvoiceData_ToPrintNew, then unticks
        /// chkSelectAll and every row, as the other print buttons do.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                this.Read_InvoiceData_ToPrintNew("Packing Slip");
                int count = this.dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < count; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints the Challan layout through Read_InvoiceData_ToPrintNew and then clears all ticks.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                this.Read_InvoiceData_ToPrintNew("Challan");
                int count = this.dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < count; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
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
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ticks or unticks rows to match chkSelectAll. The click event fires after the box has
        /// already toggled, so Checked is the new state.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.chkSelectAll.Checked)
                {
                    int count = this.dataGridView1.Rows.Count;
                    // The loop stops at count - 1, so the grid's last row is never changed here.
                    // The button handlers, by contrast, clear every row.
                    for (int i = 0; i < (count - 1); i++)
                    {
                        this.dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!this.chkSelectAll.Checked)
                {
                    int num2 = this.dataGridView1.Rows.Count;
                    for (int j = 0; j < (num2 - 1); j++)
                    {
                        this.dataGridView1[0, j].Value = 0;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR number editor in "Edit" mode for the current row's invoice, then refreshes
        /// the grid with Update_FillGV.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                // When the current row is the grid's last row, GvId is not read from the grid. It
                // keeps its current value, which this handler resets to 0 after each use.
                if (this.intRow != (this.dataGridView1.Rows.Count - 1))
                {
                    this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                }
                // The dialog gets its invoice id through ItemId, with Flag "N". ShowDialog blocks,
                // so the refresh below runs only after the dialog closes.
                ABM_6.Forms.Invoice.frmUpdateLRNo no = new ABM_6.Forms.Invoice.frmUpdateLRNo {
                    SaveFlag = "Edit",
                    Flag = "N",
                    ItemId = Convert.ToInt64(this.GvId)
                };
                no.ShowDialog();
                this.Update_FillGV();
                // Resetting GvId here means a later click on the last row does not reuse this
                // invoice's id.
                this.GvId = 0L;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Pressing Enter in the filter list sends a Tab key, which moves focus to the next
        /// control.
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
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Any key in the transport box opens the keyword picker (key number 12) and writes the
        /// chosen entry's text back into the box. A letter key seeds the search text, and Enter is
        /// passed through as EnterKeyPressed.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string text = this.txtTransport.Text.ToString();
                ABM_6.MDI.frmList list = new ABM_6.MDI.frmList {
                    strKeyCode = "Transport",
                    Text = "Transport",
                    intKeyNo = 12L
                };
                // Key values 0x41 to 90 are Keys.A to Keys.Z. Only a letter key is copied as the
                // picker's starting input, and its KeyCode name is the letter itself, for example
                // "K".
                if ((e.KeyValue >= 0x41) && (e.KeyValue <= 90))
                {
                    list.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> list2 = new List<ABM6_Item.Keyword>();
                // The keyword group passed here, 12, is the same number as intKeyNo above. Each
                // keyword becomes a picker item built from KeyValue__Z_KeyValue as its text and
                // GrpNo__Z_GrpNo as its id.
                list2 = Program.ObjKeywordDL.FillList(12L);
                List<Weldano.AmisysItem> list3 = new List<Weldano.AmisysItem>();
                for (int i = 0; i < list2.Count; i++)
                {
                    list3.Add(new Weldano.AmisysItem(list2[i].KeyValue__Z_KeyValue, (long)list2[i].GrpNo__Z_GrpNo));
                }
                list.Myitems = list3;
                // The picker is placed 225 (0xe1) pixels right of gbWork and 5 pixels above it,
                // and is 300 by 350 pixels.
                list.X_Axis = this.gbWork.Location.X + 0xe1;
                list.Y_Axis = this.gbWork.Location.Y - 5;
                list.W_Width = 300;
                list.H_Height = 350;
                // EnterKeyPressed tells the picker whether Enter opened it. A letter or any other
                // key sets it to false.
                if (e.KeyCode == Keys.Return)
                {
                    list.EnterKeyPressed = true;
                }
                else
                {
                    list.EnterKeyPressed = false;
                }
                list.ShowDialog();
                // If SelItem is null after the dialog closes, reading Text throws and the catch
                // reports it. On success, a Tab moves focus on from the transport box.
                Weldano.AmisysItem selItem = list.SelItem;
                this.txtTransport.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Pressing Enter anywhere on the form reloads the grid, the same as the Filter button.
        /// </summary>
        private void frmGInvoiceDressOrderReverseList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints the InvoiceList layout, which goes through Print_InvoiceList for each invoice,
        /// and then clears chkSelectAll and every row tick.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                this.Read_InvoiceData_ToPrint("InvoiceList");
                int count = this.dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < count; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices as InvoiceListNew.rpt from a single id list, without any
        /// per-invoice Print calls. The grid ticks are cleared only after a successful print.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int count = this.dataGridView1.Rows.Count;
                string str = "";
                List<long> list = new List<long>();
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                string ids = "";
                int intSelRecs = 0;
                // Ids and count come from Get_Selected_Invoices, so only ticked rows that are
                // still visible are included.
                ids = this.Get_Selected_Invoices(ref intSelRecs);
                if (!(intSelRecs > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // The order matters: Delete_rpt_invoice(0) runs first, and then
                    // Insert_Data_In_RptInvoice receives the whole comma-joined id list. The
                    // report opened after this reads the result of both calls.
                    int num2 = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                    num2 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(ids);
                    ABM_6.Reports.Master.rptViewerCustomer customer = new ABM_6.Reports.Master.rptViewerCustomer();
                    customer.ReportName = "InvoiceListNew.rpt";
                    str = "InvoiceListNew.rpt";
                    customer.ReportPath = Program.oGlobal.RptPath;
                    customer.ParameterFieldCount = 3;
                    string[] discrete = new string[10];
                    discrete[0] = Program.oGlobal.MacId.ToString();
                    // As in Read_InvoiceData_ToPrint, an unticked preview prints directly with the
                    // machine id as parameter 0, and a ticked preview opens the viewer.
                    if (!this.chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(str, Program.oGlobal.RptPath, 3, discrete);
                    }
                    else if (this.chkPrintPreview.Checked)
                    {
                        customer.item[0] = Program.oGlobal.MacId.ToString();
                        customer.Show();
                    }
                    // The ticks are cleared only on this success path. When nothing is selected,
                    // the existing ticks are left in place.
                    int num3 = this.dataGridView1.Rows.Count;
                    this.chkSelectAll.Checked = false;
                    for (int i = 0; i < num3; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Generates, cancels or prints e-invoices for ticked, visible rows, depending on
        /// cmbPrintList.Text: "E-Invoice-Gen", "E-Invoice-Cancel" or "E-Invoice-Print". It has no
        /// try/catch, so an empty IM_EInvoiceIRN cell or a failing call raises an exception to the
        /// caller. Any other combo text collects nothing and calls nothing.
        /// </summary>
        public void Generate_EInvoice()
        {
            int num = 0;
            // Nothing is sent until Program.oGlobal.GSTId holds a value. Null and the empty string
            // are both treated as "not set up".
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                string eWayBillPath = Program.oGlobal.EwayPath;
                int num2 = 0;
                string ids = "";
                string ewayNo = "";
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    eWayBillPath = Program.oGlobal.EwayPath;
                    // The tick and the row's visibility are tested before any cell text is read.
                    // Rows that are unticked or filtered out are never touched.
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long num4 = 0L;
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            string billNo = this.dataGridView1["IM_InvoiceNo", i].Value.ToString();
                            ewayNo = this.dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                            string eFileSavename = billNo + "_" + ewayNo;
                            eWayBillPath = eWayBillPath + eFileSavename + ".pdf";
                            // In Gen mode, a row that already has an IRN gets a message and is
                            // unticked but is not collected. The loop goes on, so the other ticked
                            // rows are still generated.
                            if (this.cmbPrintList.Text == "E-Invoice-Gen")
                            {
                                if (ewayNo != "")
                                {
                                    MessageBox.Show("E-Invoice already Generate for bill no : " + billNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    this.dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    num4 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                    ids = ids + num4.ToString() + ",";
                                    num2++;
                                }
                            }
                            else if (this.cmbPrintList.Text == "E-Invoice-Cancel")
                            {
                                // In Cancel mode, the first ticked row without an IRN stops the
                                // whole method, and nothing is sent for any row.
                                if (ewayNo == "")
                                {
                                    MessageBox.Show("E-Invoice not Generated for bill no : " + billNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    this.dataGridView1[0, i].Value = false;
                                    return;
                                }
                                num4 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                ids = ids + num4.ToString() + ",";
                                num2++;
                            }
                            else if (this.cmbPrintList.Text == "E-Invoice-Print")
                            {
                                // In Print mode, rows without an IRN are unticked with no message.
                                // Only rows that have an IRN go on to printing.
                                if (ewayNo == "")
                                {
                                    this.dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    num4 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                    ids = ids + num4.ToString() + ",";
                                    num2++;
                                }
                            }
                        }
                    }
                }
                // The trailing comma is trimmed in Gen mode. If no row qualified, a message is
                // shown and nothing is sent. After the call the grid is refilled with
                // ObjInvoiceFilter, so the new IRN values appear.
                if (this.cmbPrintList.Text == "E-Invoice-Gen")
                {
                    if (ids.Length > 0)
                    {
                        ids = ids.Substring(0, ids.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // A positive return value is the only case that brings up the completion
                    // message. A zero or negative result refreshes the grid with no message.
                    num = Program.ObjInvoiceDL.Generate_EInvoice_Http(ids);
                    this.FillGV(this.ObjInvoiceFilter);
                    if (num > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                else if (this.cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Cancel needs the user's Yes and exactly one collected row. Two or more
                        // rows give a message and send nothing; zero rows give "Please Select Any
                        // Record.".
                        if (num2 > 1)
                        {
                            MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            if (ids.Length > 0)
                            {
                                ids = ids.Substring(0, ids.Length - 1);
                            }
                            else
                            {
                                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            // The single id is sent with type "I", and the grid is then refilled
                            // from ObjInvoiceFilter.
                            num = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(ids, "I");
                            this.FillGV(this.ObjInvoiceFilter);
                            if (num > 0)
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
                else if (this.cmbPrintList.Text == "E-Invoice-Print")
                {
                    // In Print mode, an empty list returns with no message. Otherwise the trimmed
                    // ids go to Print_EwayBill_Einvoice with "0" as the second argument.
                    if (ids.Length > 0)
                    {
                        ids = ids.Substring(0, ids.Length - 1);
                    }
                    else
                    {
                        return;
                    }
                    this.Print_EwayBill_Einvoice(ids, "0");
                }
            }
        }
    }
}

/*
 * Lets the user delete, print and update rows of an invoice list grid, and refreshes or narrows
 * that grid through filter controls. The grid's checkbox column 0 marks the rows to act on, column
 * 2 holds each row's invoice id, and the shared fields intRow and GvId carry the chosen row and id
 * from the selection step into the data-layer call. The print paths clear the rpt_invoice table,
 * write one report set per selected invoice (or insert the comma-joined ids), and then either send
 * the report straight to the printer or open the viewer, passing the machine id as the first
 * parameter. Every handler catches its own exceptions, then shows and logs the message, so a
 * failure never leaves the form. After each print or update action, all grid checkboxes and the
 * select-all box are cleared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM_6.MDI;
using MySql.Data.MySqlClient;
using ABM_6.Reports;
using ABM_6.Reports.Master;
using ABM6_Invoice.Defination;
using CrystalDecisions.CrystalReports.Engine;
using System.Reflection;
using ABM6_Invoice;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceLumpOld : Form
    {
        /// <summary>
        /// Picks one invoice, checks that it may be deleted, asks the user to confirm, and only
        /// then calls DELETE_Function. In check-box mode, exactly one checked row must be found.
        /// Otherwise the grid's current row is used. The choice is left in the GvId and intRow
        /// fields for DELETE_Function to use.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start."); 
                
                int intSelRecs = 0; ;
                // A flag of "T" means rows are chosen with the checkbox column. Any other value
                // means the highlighted current row is the target.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                   Get_Selected_Invoices(ref intSelRecs,ref GvId);
                    // Zero or several checked rows are both refused. For example, two checked rows
                    // give intSelRecs = 2, so the user is told to pick one, every checkbox is
                    // cleared and focus returns to column 0 of the current row.
                    if (intSelRecs > 1 || intSelRecs == 0)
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
                    // If the grid has no current row, there is nothing to act on, so the method
                    // leaves without a message.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last grid row is never treated as an invoice. If it is the current row,
                    // the method returns without showing a message.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Column 2 is parsed as the invoice id. A cell that doesn't parse as a
                        // long throws, and the catch block reports it.
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }

                }
                // A row whose column 1 is painted LightYellow is blocked from deletion. The two
                // colours are compared by their ToString text, so the match depends on the colour
                // having been set as the named LightYellow.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A true result from Validate_InvoiceDelete means the invoice must be kept. The
                // refusal is shown and logged, and no confirmation is asked.
                bool bResult = Program.ObjInvoiceDL.Validate_InvoiceDelete((GvId).ToString());
                if (bResult)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // Column 3 supplies the invoice number that the confirmation text shows to the
                // user.
                string DocNo = dataGridView1[3, intRow].Value.ToString();
                DialogResult res1 = MessageBox.Show("Are You sure want to delete This Invoice No : " + DocNo + " Record","Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // A YesNo box returns only Yes or No, so these two cases cover every answer. Only
                // Yes reaches DELETE_Function.
                switch (res1)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;

                }  

                // GvId is reset whichever answer was given, so a later action can't pick up this
                // invoice id by mistake.
                GvId = 0;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End."); 
          
            }
            catch (Exception ex)
            {
                // Every handler in this form uses the same catch pattern. It builds one text from
                // the form name, the method name, the exception message and its source, shows it,
                // and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the invoice print through Read_InvoiceData_ToPrintNew. It then unchecks select-all
        /// and sets every row's checkbox, including the last row, back to 0, so the next action
        /// starts with nothing selected.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iRow = 0; iRow < rowCount; iRow++)
                {
                    dataGridView1[0, iRow].Value = 0;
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
        /// Prints the checked invoices as the kind of document named by PrintFlag. It collects
        /// their ids, clears rpt_invoice, resolves the copy type and report file, writes each
        /// invoice's report data through the data layer, and then prints directly or opens a
        /// preview. If any one checked row can't be printed, the whole print is stopped before
        /// anything is written.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string TransportSelection = "";
                string ReportName = "";
                List<long> InvoiceIds = new List<long>();
                DataGridViewRow dGrid = new DataGridViewRow();
                // The current row is read only to set the shared intRow field. If the grid has no
                // current row, the Index access throws and the catch block reports it.
                dGrid = dataGridView1.CurrentRow;
                intRow = dGrid.Index;
                for (int i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Column 5 must hold a value other than "reference". The first checked row
                        // that fails this test shows a message and ends the method, so none of the
                        // selected invoices are printed.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            InvoiceIds.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        
                    }
                }
                // When no checkbox is set, InvoiceIds stays empty and the user is asked to select
                // a record.
                if (InvoiceIds.Count == 0 )
                {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                }
                int iTot = InvoiceIds.Count;

                // rpt_invoice is emptied before the type dialog opens. If that dialog is then
                // cancelled, the table is left empty and nothing is printed.
                int irec = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice oInv = new ABM6_Invoice.Defination.Invoice();
                // 'T' is kept when neither address option is checked. 'Y' means the with-address
                // option and 'N' the without-address option.
                char OptAdd = 'T';

                // The company INI key InvTypeOption decides where the copy type and report file
                // come from. "T" means they are asked for in a dialog. Any other value, including
                // the empty default, means the form's combo box is used.
                TransportSelection = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (TransportSelection.ToString() == "T")
                    {
                        // frmInvoiceType returns its choice through Program.oGlobal.InvoiceType
                        // and Program.oGlobal.ReportName, which are read right after the dialog is
                        // disposed.
                        frmInvoiceType objInvType = new frmInvoiceType();
                        objInvType.ShowDialog();
                        objInvType.Dispose();
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;
                        // Both values being empty is treated as a cancelled dialog, so printing
                        // stops here.
                        if (Originaldup == "" && ReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The selected combo item gives the copy type in Text, and the report
                        // file's base name in Text2. For example, a Text2 of "InvA" gives the
                        // report "InvA.rpt".
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every print kind other than "Invoice" is printed as the "Original" copy.
                    Originaldup = "Original";
                }
                
                    for (int i = 0; i < iTot; i++)
                    {
                        long lInvoiceId = 0;

                        lInvoiceId = Convert.ToInt64(InvoiceIds[i].ToString());

                        // Each invoice is read again from the data layer by its id, so the report
                        // uses stored data rather than the grid's cell values.
                        oInv = Program.ObjInvoiceDL.Read_InvoiceNew(lInvoiceId);
                        if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                        {
                            // For a challan or packing slip with the with-rate box unchecked, the
                            // invoice's Remarks3 is set to "False" before it is passed to Print.
                            if (!(chkwithRate.Checked))
                            {
                                // FOR CHALLAN OR PACKING SLIP WITHOUT RATE
                                oInv.Remarks3__IM_Remarks3 = "False";
                            }
                        }

                        if (OptWithAddress.Checked == true)
                        {
                            OptAdd = 'Y';
                        }
                        else if (optWithoutAdd.Checked == true)
                        {
                            OptAdd = 'N';
                        }


                        // "InvoiceList" goes through Print_InvoiceList. Every other kind goes
                        // through Print, which receives the same invoice, copy type, address
                        // option and flag.
                        if (PrintFlag == "InvoiceList") 
                        {
                            irec = Program.ObjInvoiceDL.Print_InvoiceList(oInv, Originaldup, OptAdd, PrintFlag);
                        }
                        else
                        {
                            irec = Program.ObjInvoiceDL.Print(oInv, Originaldup, OptAdd, PrintFlag);
                        }


                    }
                if(iTot == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (iTot != 0)
                {
                    rptViewerCustomer frmCn = new rptViewerCustomer();
                    // Challan and Packing Slip share ChallanNew.rpt. Transport and InvoiceList
                    // each have their own file. Any other flag keeps the ReportName resolved above
                    // from the dialog or the combo box.
                    if (PrintFlag == "Challan")
                    {
                        frmCn.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if(PrintFlag == "Transport")
                    {
                        frmCn.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frmCn.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmCn.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        frmCn.ReportName = ReportName.ToString();
                    }
                    frmCn.ReportPath = Program.oGlobal.RptPath;
                    // Three report parameters are declared, but only the first slot of the
                    // ten-slot condition array is filled, and it holds the machine id.
                    frmCn.ParameterFieldCount = 3;
                    string[] conditionfield = new string[10];
                    conditionfield[0] = "" + Program.oGlobal.MacId.ToString() + "";
                    // With preview unchecked, the report goes straight to the printer. With it
                    // checked, the viewer form opens, using the machine id as its first item.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, conditionfield);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frmCn.item[0] = Program.oGlobal.MacId.ToString();
                        frmCn.Show();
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
        /// Builds a comma-separated list of the invoice ids in checked, visible rows, and counts
        /// them in intSelRecs. For example, checked visible rows with ids 101 and 205 give
        /// "101,205" and a count of 2. If nothing qualifies, the result is "" with a count of 0. If
        /// an exception occurs, the result is null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {


                int rowcount = dataGridView1.Rows.Count;
                string Result = "";
                intSelRecs = 0;
                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngInvoiceId = 0;
                        // A checked row that is hidden is neither counted nor listed. Only rows
                        // the user can see take part.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lngInvoiceId = long.Parse(dataGridView1[2, i].Value.ToString());
                            Result = Result + lngInvoiceId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;

                        }
                    }
                }
                // The trailing comma is removed only when at least one id was appended. For
                // example, "101,205," becomes "101,205".
                if (intSelRecs > 0)
                {
                    Result = Result.Substring(0, Result.Length - 1);
                }
                else
                {
                    Result = "";                  
                }
                return Result;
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
        /// Works like Get_Selected_Invoices, and also sets Result to true if any listed row meets
        /// the test below. Result is only ever set to true here, never reset, so the caller must
        /// pass false in to get a meaningful flag.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                string resultInvoice = "";
                intSelRecs = 0;
                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngInvoiceId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {

                            // The row sets the flag when column 29's text is anything other than
                            // "C", or when cell 11 is coloured Green or YellowGreen. A null value
                            // in column 29 throws, and the method then returns null.
                            if (dataGridView1[29, i].Value.ToString() != "C" || dataGridView1.Rows[i].Cells[11].Style.BackColor == Color.Green || dataGridView1.Rows[i].Cells[11].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }


                        lngInvoiceId = long.Parse(dataGridView1[2, i].Value.ToString());
                        resultInvoice = resultInvoice + lngInvoiceId.ToString() + ",";
                        intSelRecs = intSelRecs + 1;

                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    resultInvoice = resultInvoice.Substring(0, resultInvoice.Length - 1);
                }
                else
                {
                    resultInvoice = "";
                }
                return resultInvoice;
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
        /// Prints a transport report for the checked invoices through Read_InvoiceData_ToPrint,
        /// then clears every checkbox and the select-all box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int rowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iRow = 0; iRow < rowCount; iRow++)
                {
                    dataGridView1[0, iRow].Value = 0;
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
        /// Reloads the grid through Fill_InviceGridView, using the current filter settings.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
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
        /// Fills the user combo box. Item 0 is a "User" entry with id 0, followed by one entry per
        /// loaded user, and the box starts on that first entry.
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
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the filter kind clears the picked id and text in alstFilter, so a choice made
        /// for the previous kind isn't carried over.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sets the position, size and settings section of the alstFilter popup list, and chooses
        /// the account group to list from the filter kind.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The popup's position is an offset from gbContainer's top-left corner: 430 pixels
                // right and 96 pixels down.
                this.alstFilter.X_Axis = gbContainer.Location.X + 430;
                this.alstFilter.Y_Axis = gbContainer.Location.Y + 96;
                this.alstFilter.objCmp = Program.MyCmp2;
                this.alstFilter.W_Width = 420;
                this.alstFilter.H_Height = 350;
                this.alstFilter.strSectionName = "UserAccountList12";
                // Customer, Agent and Haste each map to their own group number. For any other
                // filter text, GrpNo keeps its previous value.
                if (this.cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (this.cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (this.cmbFilter.Text.ToString() == "Haste")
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

        /// <summary>
        /// Picking an entry in the filter list reloads the grid straight away.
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While the last-year box is checked, every change of period is forced back to
        /// "MONTHWISE".
        /// </summary>
        private void amPeriod_PeriodChanged()
            {
            try
            {
                if (chkshowLastyer.Checked)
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
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int rowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iRow = 0; iRow < rowCount; iRow++)
                {
                    dataGridView1[0, iRow].Value = 0;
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
                Read_InvoiceData_ToPrintNew("Challan");


                int rowCount = dataGridView1.Rows.Count;
                
                chkSelectAll.Checked = false;
                for (int iRow = 0; iRow < rowCount; iRow++)
                {
                    dataGridView1[0, iRow].Value = 0;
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
        /// Checks (1) or unchecks (0) every row except the last one. That is the same final row
        /// which the delete and LR-number handlers refuse to act on as the current row.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int rowCount = dataGridView1.Rows.Count;
                    for (int iRow = 0; iRow < rowCount-1; iRow++)
                    {
                        dataGridView1[0, iRow].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int rowCount = dataGridView1.Rows.Count;
                    for (int iRow = 0; iRow < rowCount-1; iRow++)
                    {
                        dataGridView1[0, iRow].Value = 0;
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
        /// Chooses one invoice with the same rules as the delete handler, and opens frmUpdateLRNo
        /// in edit mode for it. After the dialog closes, only that grid row is refreshed, and all
        /// checkboxes are cleared.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {

                int intSelRecs = 0; ;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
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
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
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
                // The dialog gets the chosen invoice id through ItemId, with SaveFlag "Edit" and
                // Flag "N".
                frmUpdateLRNo DataShowForm = new frmUpdateLRNo();
                DataShowForm.SaveFlag = "Edit";
                DataShowForm.Flag = "N";

                DataShowForm.ItemId = Convert.ToInt64(GvId.ToString());
                DataShowForm.ShowDialog();
                DataShowForm.Dispose();
                // The grid row is refreshed after the modal dialog closes, so it shows whatever
                // the dialog saved, without reloading the whole grid.
                Update_Fill_GridView(GvId,intRow);
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Pressing Enter (character 13) in the filter list is turned into a Tab, which moves focus
        /// to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13) // Defalut Condition Press Enter Key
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
        /// Any key pressed in the transport box opens a modal pick list of keyword group 12. The
        /// chosen item's Text is written into the box, and focus then moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Text = txtTransport.Text.ToString();

                AmisysItem Item;
                frmList DataShowForm = new frmList();
                DataShowForm.strKeyCode = "Transport";
                DataShowForm.Text = "Transport";
                DataShowForm.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z. Only these keys are passed on as
                // the list's starting search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    DataShowForm.InputText = ((Keys)e.KeyCode).ToString();
                }

                List<ABM6_Item.Keyword> List = new List<ABM6_Item.Keyword>();
                // Each keyword entry becomes one AmisysItem, with its key value as the text and
                // its group number as the id.
                List = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> MyList = new List<AmisysItem>();
                for (int i = 0; i < List.Count; i++)
                {
                    MyList.Add(new AmisysItem(List[i].KeyValue__Z_KeyValue, List[i].GrpNo__Z_GrpNo));
                }
                DataShowForm.Myitems = MyList;
                DataShowForm.X_Axis = this.gbContainer.Location.X + 40;
                DataShowForm.Y_Axis = this.gbContainer.Location.Y + 30;
                DataShowForm.W_Width = 300;
                DataShowForm.H_Height = 350;
                // The list form is told whether Enter opened it, so it can act on that case
                // differently.
                if (e.KeyCode == Keys.Enter)
                    DataShowForm.EnterKeyPressed = true;
                else
                    DataShowForm.EnterKeyPressed = false;
                DataShowForm.ShowDialog();

                Item = DataShowForm.SelItem;
                DataShowForm.Dispose();


                txtTransport.Text = Item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Pressing Enter anywhere on the form reloads the grid with the current filters.
        /// </summary>
        private void frmListInvoiceLump_KeyPress(object sender, KeyPressEventArgs e)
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice-list report for the checked invoices through
        /// Read_InvoiceData_ToPrint, then clears every checkbox and the select-all box.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int rowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iRow = 0; iRow < rowCount; iRow++)
                {
                    dataGridView1[0, iRow].Value = 0;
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
        /// Prints InvoiceListNew.rpt for the checked, visible invoices. It does not write report
        /// data invoice by invoice: it clears rpt_invoice once and then inserts all of the
        /// comma-joined ids in one call.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string ReportName = "";
                List<long> InvoiceIds = new List<long>();
                DataGridViewRow dGrid = new DataGridViewRow();
                dGrid = dataGridView1.CurrentRow;
                // intRow is set from the current row before anything else runs. If the grid has no
                // current row, the method throws here and the catch block reports it.
                intRow = dGrid.Index;
                string Invoiceids = "";
                int intSelRecs = 0;
                Invoiceids = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The table is cleared first, so that the report shows only this print's ids.
                // Insert_Data_In_RptInvoice then receives the list exactly as
                // Get_Selected_Invoices built it, for example "101,205".
                int irec = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Insert Records in rpt_invoice Table.
                irec = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Invoiceids);


                rptViewerCustomer frmCn = new rptViewerCustomer();

                // Printing uses the same machine-id parameter as Read_InvoiceData_ToPrint. Whether
                // the report is printed directly or previewed depends on chkPrintPreview.
                frmCn.ReportName = "InvoiceListNew.rpt";
                ReportName = "InvoiceListNew.rpt";
                frmCn.ReportPath = Program.oGlobal.RptPath;
                frmCn.ParameterFieldCount = 3;
                string[] conditionfield = new string[10];
                conditionfield[0] = "" + Program.oGlobal.MacId.ToString() + "";
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, conditionfield);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmCn.item[0] = Program.oGlobal.MacId.ToString();
                    frmCn.Show();
                }

                // Every checkbox, including the last row's, is cleared after printing or
                // previewing.
                int rowCount2 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iRow = 0; iRow < rowCount2; iRow++)
                {
                    dataGridView1[0, iRow].Value = 0;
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

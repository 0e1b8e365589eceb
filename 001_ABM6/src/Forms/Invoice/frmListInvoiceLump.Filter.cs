using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using System.Drawing.Imaging;
using ObbeNix;
using Weldano;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Reference = ABM6_Reference;
using System.Reflection;


namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceLump : Form
    {
        /// <summary>
        /// Deletes a single invoice after four gates: exactly one selection, a row not painted
        /// LightYellow, a data-layer check, and a Yes confirmation. Control only reaches
        /// DELETE_Function when every gate passes.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Int32 iRowCount = 0;
                int i;

                #region Get_Selected_Rows
                // With CurrentRowFlag "T" the checked boxes define the selection and exactly one
                // must be ticked; any other flag value falls back to the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref iRowCount, ref GvId);
                    // Zero or several ticked rows are both refused, and all ticks are wiped so the
                    // user starts the selection again, for example three ticked rows give the
                    // warning and an unticked grid.
                    if (iRowCount > 1 || iRowCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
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
                    // The current row is accepted only when it is not the last grid row; with 5
                    // rows, indexes 0 to 3 go on and index 4 returns without any message.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                #endregion
                // The lock test compares the string forms of the colours, so only a column 1 cell
                // whose BackColor is exactly LightYellow blocks the delete.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                bool bcheckValidRecToDelete = false;
                // A true result from Validate_InvoiceDelete means the invoice must not be deleted,
                // so true stops the method here with a warning that is also logged.
                bcheckValidRecToDelete = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (bcheckValidRecToDelete)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string sInvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                // Only a Yes answer runs DELETE_Function; a No answer is just logged, and both
                // answers go on to clear GvId.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + sInvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared so that a later action does not pick up the id of the invoice
                // handled here.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region "CODE For PRINT"
        /// <summary>
        /// Prints the ticked invoices with the "Invoice" flag through Read_InvoiceData_ToPrintNew,
        /// then unticks Select All and every row so the next action starts with no selection.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int Grd_RowCount;
                Grd_RowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Grd_RowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Collects the IM_Id of every ticked row, passes each invoice through the data layer's
        /// print routine, and then sends the report to the printer or shows it in a viewer,
        /// depending on chkPrintPreview. PrintFlag picks the report file, decides whether
        /// Print_InvoiceList or Print is called, and for "Invoice" may ask the user for the invoice
        /// type and report.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                Int32 Grd_RowCount;
                Grd_RowCount = dataGridView1.Rows.Count;
                string cStrYN = "";
                string ReportName = "";
                List<Int64> Reg = new List<Int64>();
                DataGridViewRow dgrCurrentRow = new DataGridViewRow();
                
                // intRow is taken from the current row before the loop; when the grid has no
                // current row, reading its Index throws and the catch below reports the error.
                dgrCurrentRow = dataGridView1.CurrentRow;
                intRow = dgrCurrentRow.Index;


                // A single ticked row whose column 5 holds "IO" aborts the whole print with a
                // warning, before any invoice is written. Each unticked row sets GvId to the
                // current row's id, so GvId ends as that id whenever at least one row is unticked.
                for (int i = 0; i < Grd_RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1[5, i].Value.ToString() != "IO")
                        {
                            Reg.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                             MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                             return;
                        }
                    }
                    else
                    {
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", dgrCurrentRow.Index].Value.ToString());
                    }
                }

                int iRecordscount = Reg.Count;
                // Delete_rpt_invoice(0) is called once, before any per-invoice print call in the
                // loop; its result is overwritten by those calls and never checked.
                Int32 iResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objinv = new ABM6_Invoice.Defination.Invoice();
                char cPrintWithAddress = 'T';
                // The InvTypeOption entry under DBSalesInvoiceList in the company INI decides
                // whether Invoice prints first ask for the invoice type; only the value "T" opens
                // that dialog.
                cStrYN = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                        if (cStrYN.ToString() == "T")
                        {
                            frmInvoiceType objInvoiceType = new frmInvoiceType();
                            objInvoiceType.ShowDialog();

                            // The type dialog returns its choice through
                            // Program.oGlobal.InvoiceType and Program.oGlobal.ReportName; when
                            // both come back empty, nothing is printed.
                            Originaldup = Program.oGlobal.InvoiceType;
                            ReportName = Program.oGlobal.ReportName;
                            if (Originaldup == "" && ReportName == "")
                            {
                                return;
                            }
                        }
                }
                else
                {
                    // Every flag other than "Invoice" prints as "Original". For "Invoice" without
                    // the dialog, Originaldup keeps whatever value the field already held and
                    // ReportName stays empty.
                    Originaldup = "Original";
                }



                // Each selected id is read afresh with Read_InvoiceNew, so the printed data
                // reflects the stored invoice and not the grid text.
                for (int iInvoiceCount = 0; iInvoiceCount < iRecordscount; iInvoiceCount++)
                {
                    Int64 iInvId = Convert.ToInt64(Reg[iInvoiceCount].ToString());

                    objinv = Program.ObjInvoiceDL.Read_InvoiceNew(iInvId);
                    // For Challan and Packing Slip with chkwithRate unticked, Remarks3 on the
                    // loaded invoice is set to "False" before printing; the change is made only on
                    // this object.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            objinv.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // The initial 'T' never reaches a print call, because every pass through the
                    // loop replaces it with 'Y' or 'N' from chkWithAddress.
                    if (chkWithAddress.Checked)
                    {
                        cPrintWithAddress = 'Y';
                    }
                    else
                    {
                        cPrintWithAddress = 'N';
                    }
                    // The "InvoiceList" flag goes through Print_InvoiceList; every other flag goes
                    // through Print with the same arguments.
                    if (PrintFlag == "InvoiceList")
                        iResult = Program.ObjInvoiceDL.Print_InvoiceList(objinv, Originaldup, cPrintWithAddress, PrintFlag);
                    else
                        iResult = Program.ObjInvoiceDL.Print(objinv, Originaldup, cPrintWithAddress, PrintFlag);

                }
                // The empty-selection warning comes after the loop, so with no ticked rows
                // Delete_rpt_invoice and, for Invoice, the type dialog have already run.
                if (iRecordscount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                    if (iRecordscount != 0)
                    {
                        rptViewerCustomer frmR = new rptViewerCustomer();
                        // The report file follows the flag: Challan and Packing Slip share
                        // ChallanNew.rpt, while Transport and InvoiceList have their own files.
                        // Any other flag, such as "Invoice", uses the report name chosen in the
                        // type dialog.
                        if (PrintFlag == "Challan")
                        {
                            frmR.ReportName = "ChallanNew.rpt";
                            ReportName = "ChallanNew.rpt";
                        }
                        else if (PrintFlag == "Transport")
                        {
                            frmR.ReportName = "Transport.rpt";
                            ReportName = "Transport.rpt";
                        }
                        else if (PrintFlag == "InvoiceList")
                        {
                            frmR.ReportName = "InvoiceList.rpt";
                            ReportName = "InvoiceList.rpt";
                        }
                        else if (PrintFlag == "Packing Slip")
                        {
                            frmR.ReportName = "ChallanNew.rpt";
                            ReportName = "ChallanNew.rpt";
                        }
                        else
                        {
                            frmR.ReportName = ReportName.ToString();
                        }
                        frmR.ReportPath = Program.oGlobal.RptPath;
                        frmR.ParameterFieldCount = 3;
                        // Only slot 0 of the ten-slot parameter array is filled, with the machine
                        // id, while the parameter count passed is 3.
                        string[] ReportParameterValue = new string[10];
                        ReportParameterValue[0] = Program.oGlobal.MacId.ToString();
                        // With preview off, the static MyDirect_PrintToPrinter prints straight
                        // away and the viewer form is never shown. With preview on, the viewer
                        // gets the machine id as item[0] and opens non-modally, so this method
                        // returns while it stays open.
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, ReportParameterValue);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frmR.item[0] = Program.oGlobal.MacId.ToString();
                            frmR.Show();
                        }
                    }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Returns the IM_Id values of ticked and visible rows as a comma-separated string and sets
        /// intSelRecs to how many there are. For example, ticked visible rows with ids 12 and 40
        /// give "12,40" and 2, and a ticked hidden row is left out. With no such rows the result is
        /// "" and the count is 0, and on an exception the error is shown and null is returned.
        /// </summary>
        public string Get_Selected_Invoices(ref Int32 intSelRecs)
        {
            try
            {
                Int32 Grd_RowCount;
                Grd_RowCount = dataGridView1.Rows.Count;
                string InvoiceIds="";
                intSelRecs = 0;

                for (int i = 0; i < Grd_RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long GvId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            GvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            InvoiceIds = InvoiceIds + GvId.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                if(intSelRecs>0)
                {
                // The trailing comma added after each id is cut off, so "12,40," becomes "12,40";
                // this runs only when at least one id was added.
                InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                }
                else
                {
                    InvoiceIds = "";
                }
                return InvoiceIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Builds the same comma-separated IM_Id list and count as Get_Selected_Invoices, but it
        /// includes hidden ticked rows too. It also sets Result to true when any ticked row has a
        /// nonzero PendingAmt or an AgentName cell coloured Green or YellowGreen.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref Int32 intSelRecs, ref bool Result)
        {
            try
            {
                Int32 Grd_RowCount;
                Grd_RowCount = dataGridView1.Rows.Count;
                string InvoiceIds = "";
                intSelRecs = 0;
                for (int i = 0; i < Grd_RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long GvId = 0;

                        // Result is only ever set to true here, never to false, so the caller's
                        // starting value stays when no ticked row matches, for example when every
                        // PendingAmt is "0" and no AgentName cell has either colour.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0 || (dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Color.Green || dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Color.YellowGreen))
                        {
                            Result = true;
                        }
                        GvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        InvoiceIds = InvoiceIds + GvId.ToString() + ",";
                        intSelRecs++;
                    }
                }
                if (intSelRecs > 0)
                {
                    // The trailing comma is removed only when at least one id was added; otherwise
                    // the result is forced to an empty string.
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                }
                else
                {
                    InvoiceIds = "";
                }
                return InvoiceIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion "CODE For PRINT"
        /// <summary>
        /// Prints the ticked invoices as the Transport report through Read_InvoiceData_ToPrint,
        /// then unticks Select All and every row.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int Grd_RowCount;
                Grd_RowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Grd_RowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads the grid with the current filter settings through Fill_InviceGridView.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds CmbUser from scratch: a "User" item with id 0 goes first, followed by one item
        /// per entry in Program.lstUser, and the text is set to that first item.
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

                // Items[0] always exists here because the "User" item is added before the list, so
                // an empty Program.lstUser still leaves a valid selection.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Changing the filter type resets alstFilter's selection to id 0 and empty text, so a
        /// value picked under the old filter is not applied to the new one.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Sets up the filter list popup before it opens: its position is offset from gbWork by 430
        /// and 96, its size is 420 by 350, and it gets the company object, the "UserAccountList12"
        /// section and the customer group number.
        /// </summary>
        private void alstFilter_ShowList()
        {
            #region UsedInObbeNix
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }
        /// <summary>
        /// Picking an entry in the filter list reloads the grid at once, without waiting for the
        /// Filter button.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void amPeriod_PeriodChanged()
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstFilter_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Prints the ticked invoices as a Packing Slip through Read_InvoiceData_ToPrintNew, then
        /// clears every tick.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");

                int Grd_RowCount;
                Grd_RowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Grd_RowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the ticked invoices as a Challan through Read_InvoiceData_ToPrintNew, then clears
        /// every tick.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                
                    Read_InvoiceData_ToPrintNew("Challan");

                int Grd_RowCount;
                Grd_RowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Grd_RowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks or unticks column 0 of every row except the last, since the loop stops at
        /// Rows.Count - 1; with 6 rows, indexes 0 to 4 change and row 5 is left as it was.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int Grd_RowCount;
                    Grd_RowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < Grd_RowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }

                }
                else if (chkSelectAll.Checked == false)
                {
                    int Grd_RowCount;
                    Grd_RowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < Grd_RowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Opens the LR number editor for one invoice, using the same selection rules as the delete
        /// handler, then reloads the grid and clears every tick once the editor closes.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 iRowCount = 0;
                int i ;

                #region Get_Selected_Rows
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref iRowCount,ref GvId);
                    // As in the delete handler, zero or several ticked rows are refused and all
                    // ticks are wiped before returning.
                    if (iRowCount > 1 || iRowCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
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
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                #endregion
                // The editor opens modally in "Edit" mode with Flag "N" and ItemId set to GvId, so
                // the grid refresh below runs only after it closes; GvId is not reset afterwards.
                frmUpdateLRNo frmOrder = new frmUpdateLRNo();
                frmOrder.SaveFlag = "Edit";
                frmOrder.Flag = "N";
                frmOrder.ItemId = Convert.ToInt64(GvId.ToString());
                frmOrder.ShowDialog();
                // The grid is reloaded after the editor closes so the list shows the updated
                // invoice, and the ticks are cleared on the refreshed rows.
                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Pressing Enter in the filter list sends a Tab keystroke, which moves focus to the next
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a pick list of transport names on key down and copies the chosen item's text into
        /// txtTransport. The list is built from keyword group 12, and a letter key (KeyValue 65 to
        /// 90, A to Z) is passed on as the list's starting text. Enter is flagged through
        /// EnterKeyPressed, and after the choice a Tab keystroke moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string cText = "";
                cText = txtTransport.Text.ToString();
                AmisysItem sItem;

                ABM_6.MDI.frmList frmListObj = new ABM_6.MDI.frmList();
                frmListObj.strKeyCode = "Transport";
                frmListObj.Text = "Transport";
                frmListObj.intKeyNo = 12;
                // Only letter keys seed the list's input, for example pressing D passes "D", while
                // digits and other keys open the list with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmListObj.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> keywordPara = new List<ABM6_Item.Keyword>();
                // Each keyword in group 12 becomes an item whose text is its key value and whose
                // id is its group number.
                keywordPara = Program.ObjKeywordDL.FillList((int)12);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < keywordPara.Count; i++)
                {
                    lst.Add(new AmisysItem(keywordPara[i].KeyValue__Z_KeyValue, keywordPara[i].GrpNo__Z_GrpNo));
                }
                frmListObj.Myitems = lst;
                frmListObj.X_Axis = gbWork.Location.X + 225;
                frmListObj.Y_Axis = gbWork.Location.Y - 5;
                frmListObj.W_Width = 300;
                frmListObj.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    frmListObj.EnterKeyPressed = true;
                else
                    frmListObj.EnterKeyPressed = false;
                frmListObj.ShowDialog();
                sItem = frmListObj.SelItem;
                // The list form is modal, so its SelItem is read only after the user closes it,
                // and its Text replaces whatever was typed in the box.
                txtTransport.Text = sItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Form-level keys: Enter reloads the grid with the current filters and Escape (character
        /// 27) closes the form.
        /// </summary>
        private void frmListInvoiceLump_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }
                if (e.KeyChar == (char)27)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices as the InvoiceList report through Read_InvoiceData_ToPrint,
        /// then clears every tick.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int Grd_RowCount;
                Grd_RowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Grd_RowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListNew.rpt for the ticked, visible invoices. Unlike
        /// Read_InvoiceData_ToPrint, it checks for an empty selection before touching the data
        /// layer, and it passes all ids at once as the comma-separated string from
        /// Get_Selected_Invoices.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                Int32 Grd_RowCount;
                Grd_RowCount = dataGridView1.Rows.Count;
                string ReportName = "";
                List<long> Reg = new List<long>();

                DataGridViewRow dgrCurrentRow = new DataGridViewRow();
                // intRow is taken from the current row; with no current row this throws and the
                // catch below reports it.
                dgrCurrentRow = dataGridView1.CurrentRow;
                intRow = dgrCurrentRow.Index;

                string InvoiceIds = "";
                int iLoopCount = 0;
                InvoiceIds = Get_Selected_Invoices(ref iLoopCount);

                // When nothing is ticked, the method returns before any data-layer call and also
                // skips the tick clearing at the end.
                if (iLoopCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Delete_rpt_invoice(0) runs first and Insert_Data_In_RptInvoice then receives the
                // whole id list in one call, for example "12,40", and the report is opened only
                // after both.
                Int32 iResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                iResult = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvoiceIds);

                rptViewerCustomer frmR = new rptViewerCustomer();
                frmR.ReportName = "InvoiceListNew.rpt";
                ReportName = "InvoiceListNew.rpt";
                frmR.ReportPath = Program.oGlobal.RptPath;
                frmR.ParameterFieldCount = 3;
                string[] ReportParameterValue = new string[10];
                ReportParameterValue[0] = Program.oGlobal.MacId.ToString();
                // Preview off prints directly through the static helper; preview on opens the
                // viewer non-modally with the machine id as item[0].
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, ReportParameterValue);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmR.item[0] = Program.oGlobal.MacId.ToString();
                    frmR.Show();
                }
                Int32 Grd_RowCnt;
                Grd_RowCnt = dataGridView1.Rows.Count;
                // Select All and every row's tick are reset after printing, so the next action
                // starts with no selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i < Grd_RowCnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

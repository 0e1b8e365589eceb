/*
 * Handlers for an invoice list form: they fill the user combo, set up a pop-up filter list and a
 * transport picker, reload the invoice grid, open the lorry-receipt edit dialog and print the
 * checked grid rows. The print paths work from the checked and visible rows of dataGridView1,
 * where column 0 holds the check value and the "IM_Id" column holds the invoice id. They join
 * those ids into comma-separated lists and either hand them to Program.ObjInvoiceDL or pass them
 * as named parameters to a report viewer. Every print button and print routine ends by clearing
 * chkSelectAll and setting every row's check cell to 0, so each print starts from an empty
 * selection. Every handler catches its own exceptions, builds the message in the LogMessage field,
 * shows it and writes it to the exception log; intRow and GvId are further form fields written
 * here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Reports;
using ABM_6.Forms.Invoice;


using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMCFList : Form
    {
        #region Methods

        /// <summary>
        /// Rebuilds CmbUser from Program.lstUser, with a placeholder item "User" of value 0 placed
        /// first, so index 0 never stands for a real user. After filling, the combo text is set to
        /// that placeholder. With an empty user list only the placeholder remains.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        // Each user becomes an item whose text is the user name and whose value is
                        // the user id cast to long, so the id can be read back from the selected
                        // item.
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), (long)Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                // The message joins the form name, the current method name (read through
                // reflection), the exception message and its source. It is shown to the user first
                // and then written to the exception log; every handler below repeats this pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      

        #endregion
        #region Events

     
        /// <summary>
        /// Changing the filter category resets alstFilter's selection to id 0 and empty text, so an
        /// entry picked under one category is not carried over to another.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Prepares alstFilter before it opens: position, size, company object, section name, and a
        /// group number chosen from the text of cmbFilter. Only "Customer", "Agent" and "Haste" set
        /// GrpNo; any other text leaves GrpNo at whatever value it already had.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The position is an offset from gbWork's location, so the list moves with the
                // group box. For example, gbWork at (10, 20) places the list at (440, 116).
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
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picking an entry in the filter list reloads the invoice grid straight away through
        /// Fill_InviceGridView.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

        



        /// <summary>
        /// While chkshowLastyer is checked, each period change ends with Period set to "MONTHWISE".
        /// The user therefore cannot keep any other period mode while that box is ticked.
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
         }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Hands the print to Read_InvoiceData_ToPrintNew with the "Packing Slip" label, then
        /// clears the selection. Clearing after printing means the checked rows are still set while
        /// the print routine reads them.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int Cnt = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                // This loop covers every row, including the last row that has no invoice, unlike
                // the select-all loop.
                for (int J = 0; J < Cnt; J++)
                {
                    this.dataGridView1[0, J].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as the packing slip button, but labelled "Challan"; the selection is cleared
        /// only after the print call returns without an exception.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {

            try
            {
                Read_InvoiceData_ToPrintNew("Challan");

                int Cnt = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int J = 0; J < Cnt; J++)
                {
                    this.dataGridView1[0, J].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets column 0 to 1 or 0 on every row except the last one. For example, a grid of 5 rows
        /// changes rows 0 to 3. Rows hidden from view are also set; the print routines below that
        /// test Visible leave them out anyway.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int Cnt = dataGridView1.Rows.Count;
                    for (int J = 0; J < Cnt - 1; J++)
                    {
                        this.dataGridView1[0, J].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int Cnt = dataGridView1.Rows.Count;
                    for (int J = 0; J < Cnt - 1; J++)
                    {
                        this.dataGridView1[0, J].Value = 0;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the lorry-receipt edit dialog for the grid's current row and refreshes the grid
        /// afterwards. The row index is stored in the intRow field and the invoice id in GvId. If
        /// the grid has no current row, reading Index throws and the error is logged by the catch.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow r1 = new DataGridViewRow();
                r1 = dataGridView1.CurrentRow;
                intRow = r1.Index;
                // The last grid row has no invoice behind it, so the dialog is not opened for it.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // The dialog is opened in "Edit" mode with flag "N" and the chosen invoice id as
                // ItemId.
                frmUpdateLRNo frm = new frmUpdateLRNo();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                // ShowDialog blocks until the dialog closes, so Update_FillGV refreshes the grid
                // only after the edit is finished. GvId is then reset to 0 so a later call does
                // not reuse the old id.
                frm.ShowDialog();
                Update_FillGV();
                GvId = 0;

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the filter list is turned into a Tab, so it moves focus to the next control
        /// instead of doing anything else.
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in txtTransport opens the frmList picker, filled with transport
        /// keywords. The text of the picked item is copied into the box and focus then moves on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string mystr1 = txtTransport.Text.ToString();
                Weldano.AmisysItem m1;
                ABM_6.MDI.frmList f1 = new ABM_6.MDI.frmList();

                f1.strKeyCode = "Transport";
                f1.Text = "Transport";
                f1.intKeyNo = 12;//For Transport
                // Key values 65 to 90 are the letter keys A to Z, so only a letter is passed on as
                // InputText. For example, pressing B sets "B"; digits, arrows and other keys leave
                // InputText unset.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f1.InputText = e.KeyCode.ToString();
                }

                // Each keyword from ObjKeywordDL becomes a picker item, with the keyword text as
                // its text and its group number as its value.
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(12);//For Transport

                List<Weldano.AmisysItem> list = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    list.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, (long)lst[i].GrpNo__Z_GrpNo));
                }

                f1.Myitems = list;
                // The picker is placed 225 pixels right of and 5 pixels above gbWork's location,
                // at a size of 300 by 350.
                f1.X_Axis = gbWork.Location.X + 225;
                f1.Y_Axis = gbWork.Location.Y -5;
                f1.W_Width = 300;
                f1.H_Height = 350;

                // The picker is told whether the key that opened it was Return, so it can treat
                // that case differently from a typed letter.
                if (e.KeyCode == Keys.Return)
                    f1.EnterKeyPressed = true;
                else
                    f1.EnterKeyPressed = false;

                f1.ShowDialog();

                // SelItem is read only after the modal picker closes. Its text replaces whatever
                // was typed in txtTransport, and the Tab then moves focus on.
                m1 = f1.SelItem;
                txtTransport.Text = m1.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Pressing Enter on the form reloads the invoice grid through Fill_InviceGridView.
        /// </summary>
        private void frmInvoiceMCFList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();                
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hands the print to Read_InvoiceData_ToPrint with the "InvoiceList" label, then clears
        /// every row's check and the select-all box.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");

                int Cnt = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int J = 0; J < Cnt; J++)
                {
                    this.dataGridView1[0, J].Value = 0;
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked invoices with InvoiceListNew.rpt, after Program.ObjInvoiceDL stores
        /// them. Get_Selected_Invoices returns the id list and, through the ref argument, how many
        /// were selected. A count of zero shows a warning and returns before any data-layer call is
        /// made.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int Cnt = dataGridView1.Rows.Count;
                string StrText = "";
                List<long> lstId = new List<long>();

                // Reading the current row writes its index into the intRow field; with no current
                // row this throws and goes to the catch.
                DataGridViewRow r1 = new DataGridViewRow();
                r1 = dataGridView1.CurrentRow;
                intRow = r1.Index;

                string invoiceNos = "";
                int ref_count = 0;
                invoiceNos = Get_Selected_Invoices(ref ref_count);

                if (ref_count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Delete_rpt_invoice(0) runs before Insert_Data_In_RptInvoice, and both run only
                // after the count check. An empty selection therefore leaves the stored data
                // untouched.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(invoiceNos);

                ABM_6.Reports.Master.rptViewerCustomer R = new ABM_6.Reports.Master.rptViewerCustomer();
                R.ReportName = "InvoiceListNew.rpt";
                // invoiceNos is reused to hold the report file name, because the ids were already
                // passed to the insert. The file name is the first argument of the direct-print
                // call.
                invoiceNos = "InvoiceListNew.rpt";
                R.ReportPath = Program.oGlobal.RptPath;
                R.ParameterFieldCount = 3;
                string[] item1;
                // The array has 10 slots, but only slot 0 is filled, with the machine id; the
                // parameter count passed along is 3.
                item1 = new String[10];
                item1[0] = Program.oGlobal.MacId.ToString();

                // Without preview, the static direct-print method sends the report straight to the
                // printer and the viewer R is never shown. With preview, the machine id goes into
                // R.item[0] and the viewer is shown instead.
                if (chkPrintPreview.Checked == false)
                {
                    

                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(invoiceNos, Program.oGlobal.RptPath, 3, item1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    R.item[0] = Program.oGlobal.MacId.ToString();
                    R.Show();
                }
                int Cnt1 = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int J1 = 0; J1 < Cnt1; J1++)
                {
                    this.dataGridView1[0, J1].Value = 0;
                }
                
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits the checked, visible rows into reference rows (column 5 reads "reference") and
        /// all other rows. It builds one comma list of ids for each group and picks a report pair
        /// from cmbPrintList. It then opens one viewer for the normal ids and a separate viewer for
        /// the reference ids, each with its own parameter list.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strId = "";
                string strRefId = "";

                DateTime dtFrom = new DateTime();
                DateTime dtTo = new DateTime();
                dtFrom = amPeriod.FromDate;
                dtTo = amPeriod.ToDate;

                // The id arrays have one slot fewer than the grid has rows, which leaves out the
                // last row. Ival and RefId count the entries written into each array.
                int Cnt = dataGridView1.Rows.Count - 1;
                int Ival = 0;
                int RefId = 0;
                long[] IId = new long[Cnt];
                long[] RIId = new long[Cnt];
                long intid;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToBoolean turns the 1 or 0 written by select-all into true or false,
                    // and turns an empty (null) cell into false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intid = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // A null or different value in column 5 counts as a normal row. For
                            // example, checked rows with ids 7 (reference), 9 and 12 give strRefId
                            // "7," and strId "9,12,".
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefId = strRefId + intid.ToString() + ",";
                                RIId[RefId] = intid;
                                RefId++;
                            }
                            else
                            {
                                intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strId = strId + intid.ToString() + ",";
                                IId[Ival] = intid;
                                Ival++;
                            }
                        }
                    }
                }

                if (Ival <= 0 && RefId <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Removes the trailing comma, so "9,12," becomes "9,12". An empty list stays
                // empty, and an empty list later skips that group's viewer.
                if (strId.Length > 0)
                    strId = strId.Substring(0, strId.Length - 1);

                if (strRefId.Length > 0)
                    strRefId = strRefId.Substring(0, strRefId.Length - 1);

                string strHeadAdd = "Y";
                if (ChkWithAddress.Checked)
                    strHeadAdd = "Y";
                else
                    strHeadAdd = "N";

                string strpmds = "N";
                if (chkWithPymtDays.Checked)
                    strpmds = "Y";
                else
                    strpmds = "N";

                // OrderBy is "D" only when cmbOrderBy reads exactly "Date"; any other text,
                // including empty, gives "N".
                string strOrder = "D";
                if (cmbOrderBy.Text == "Date")
                    strOrder = "D";
                else
                    strOrder = "N";

                // These defaults apply when cmbPrintList matches no case below. Cases that set
                // only ReportName1 keep the default reference report OPReferenceList1.rpt for
                // reference rows.
                string ReportName1 = "";
                string ReportNameRef = "";
                ReportName1 = "rptInvoiceList.rpt";
                ReportNameRef = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    ReportName1 = "rptCustomerWiseSummary.rpt";
                    ReportNameRef = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    ReportName1 = "rptAgentWiseSummary.rpt";
                    ReportNameRef = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    ReportName1 = "rptCustDueList.rpt";
                    ReportNameRef = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    // For example, "Till Date Cust Due List" with both kinds selected prints the
                    // normal rows with rptTillDateCustomerDueList.rpt and the reference rows with
                    // OPReferenceList1.rpt.
                    ReportName1 = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    ReportName1 = "rptCustDueListL.rpt";
                    ReportNameRef = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "Customer Sales Register")
                {
                    ReportName1 = "rptCustomerWiseInvoiceList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    ReportName1 = "rptAgentWiseDueList.rpt";
                    ReportNameRef = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    ReportName1 = "AgentCustSummary1.rpt";
                    ReportNameRef = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    ReportName1 = "AgentSummary1.rpt";
                    ReportNameRef = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    ReportName1 = "AgentCommOutStanding.rpt";
                    ReportNameRef = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    ReportName1 = "CommissionBillSummary.rpt";
                    ReportNameRef = "CommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    // "Agent OutStanding Detail" and "OutStandingDetail" both map to the same
                    // report.
                    ReportName1 = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    ReportName1 = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    ReportName1 = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    ReportName1 = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    ReportName1 = "rptTransport.rpt";
                }
                else if (cmbPrintList.Text == "Transport-Haste")
                {
                    ReportName1 = "rptTransportHaste.rpt";
                }
                // ToShortDateString follows the current culture's date format, so the header text
                // changes with regional settings.
                string Header = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();
                ABM_6.Reports.Master.rptViewer R = new ABM_6.Reports.Master.rptViewer();
                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();

                // The normal viewer opens only when at least one non-reference row was selected.
                // Each parameter is passed by name, with its value as text.
                if (strId.Length > 0)
                {
                    R.ReportName = ReportName1;
                    R.ReportPath = Program.oGlobal.RptPath;
                    myItems.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeadAdd, 0));
                    myItems.Add(new Weldano.AmisysItem("strIds1", 0, strId, 0));
                    myItems.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strpmds, 0));
                    myItems.Add(new Weldano.AmisysItem("OrderBy", 0, strOrder, 0));
                    myItems.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    myItems.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
                    myItems.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName , 0));
                    
                    // Todate is sent as fixed yyyy-MM-dd text, so it does not depend on the
                    // culture-dependent Header format.
                    string str = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    myItems.Add(new Weldano.AmisysItem("Todate", 0, str.ToString(), 0));
                    // HeaderName is always "CUSTOMER DUE LIST", whichever report was chosen.
                    string CustomerDueList = "CUSTOMER DUE LIST";
                    myItems.Add(new Weldano.AmisysItem("HeaderName", 0, CustomerDueList, 0));
                    
                    string strBankAccIds = "";
                    // GetIds is given the bank and cash group numbers joined by a comma. The text
                    // it returns is passed as BankAccIds.
                    strBankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    myItems.Add(new Weldano.AmisysItem("BankAccIds", 0, strBankAccIds, 0));
                    // The commission, bank, cash, discount, goods-return and rate-difference
                    // settings from Program.oGlobal are passed as text parameters.
                    myItems.Add(new Weldano.AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    myItems.Add(new Weldano.AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString() , 0));
                    myItems.Add(new Weldano.AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString() , 0));
                    myItems.Add(new Weldano.AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    myItems.Add(new Weldano.AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    myItems.Add(new Weldano.AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                   
                    R.ParameterList = myItems;
                    R.Show();
                }

                // The reference viewer is a new instance with a new, shorter list holding only
                // HeaderVisible, strIds1 and CurrentYear. When both groups were selected, both
                // viewers end up shown.
                if (strRefId.Length > 0)
                {
                    R = new ABM_6.Reports.Master.rptViewer();
                    R.ReportName = ReportNameRef;
                    R.ReportPath = Program.oGlobal.RptPath;

                    myItems = new List<Weldano.AmisysItem>();
                    myItems.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeadAdd, 0));
                    myItems.Add(new Weldano.AmisysItem("strIds1", 0, strRefId, 0));
                    myItems.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    R.ParameterList = myItems;
                    R.Show();
                }

                // The selection is cleared only after both viewers have been shown.
                int Cnt1 = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int J1 = 0; J1 < Cnt1; J1++)
                {
                    this.dataGridView1[0, J1].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same split into reference and normal rows as Print_InvoiceListNew, but opens a
        /// single viewer. An empty id list becomes "0" instead of being skipped, and only three
        /// report choices are offered.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strId = "";
                string strRefId = "";

                DateTime dtFrom = new DateTime();
                DateTime dtTo = new DateTime();
                dtFrom = amPeriod.FromDate;
                dtTo = amPeriod.ToDate;

                int Cnt = dataGridView1.Rows.Count - 1;
                int Ival = 0;
                int RefId = 0;
                long[] IId = new long[Cnt];
                long[] RIId = new long[Cnt];
                long intid;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intid = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                RIId[RefId] = intid;
                                strRefId = strRefId + intid.ToString() + ",";
                                RefId++;
                            }
                            else
                            {
                                intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                IId[Ival] = intid;
                                strId = strId + intid.ToString() + ",";
                                Ival++;
                            }
                        }
                    }
                }

                if (Ival <= 0 && RefId <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // For example, when only normal rows are checked, strRefId becomes "0" while strId
                // holds their ids.
                if (strRefId.Length > 0)
                    strRefId = strRefId.Substring(0, strRefId.Length - 1);
                else
                    strRefId = "0";

                if (strId.Length > 0)
                    strId = strId.Substring(0, strId.Length - 1);
                else
                    strId = "0";

                string strHeadAdd = "Y";
                if (ChkWithAddress.Checked)
                    strHeadAdd = "Y";
                else
                    strHeadAdd = "N";

                string strpmds = "N";
                if (chkWithPymtDays.Checked)
                    strpmds = "Y";
                else
                    strpmds = "N";
                ABM_6.Reports.Master.rptViewer R = new ABM_6.Reports.Master.rptViewer();
                R.ReportName = "rptInvoiceList.rpt";

                // Any text other than the two summary names keeps rptInvoiceList.rpt.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                    R.ReportName = "rptCustomerWiseSummary.rpt";
                else if (cmbPrintList.Text == "AgentWiseSummary")
                    R.ReportName = "rptAgentWiseSummary.rpt";
                string Header = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();
                R.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                myItems.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeadAdd, 0));
                // strIds1 carries the reference id list here; the normal ids reach the viewer only
                // through the R.intid array.
                myItems.Add(new Weldano.AmisysItem("strIds1", 0, strRefId, 0));
                myItems.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strpmds, 0));
                // OrderBy is fixed at "D" here, whatever cmbOrderBy shows.
                myItems.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                myItems.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                myItems.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
                
                R.ParameterList = myItems;
                // Both arrays keep the Rows.Count - 1 length, so any slots past the Ival and RefId
                // entries hold 0.
                R.intid = IId;
                R.intRefid = RIId;
                R.Show();

                int Cnt1 = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int J1 = 0; J1 < Cnt1; J1++)
                {
                    this.dataGridView1[0, J1].Value = 0;
                }


            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Stores the checked invoices through Program.ObjInvoiceDL, then prints or previews
        /// InvoiceList.rpt or CustWiseInvoiceList.rpt. The first pass runs only when
        /// chkShowreference is checked: it takes checked, visible rows whose column 1 back color is
        /// LightYellow and passes them to Insert_DataFromReference_In_RptInvoice. The second pass
        /// takes checked, visible rows of any other color and passes them to
        /// Insert_Data_In_RptInvoice.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int Cnt = dataGridView1.Rows.Count;
                string StrText = "";
                List<long> lstId = new List<long>();

                DataGridViewRow r1 = new DataGridViewRow();
                r1 = dataGridView1.CurrentRow;
                intRow = r1.Index;

                // Delete_rpt_invoice(0) runs before any selection check, so it has already been
                // called even when the "Please Select" warning appears later.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string invoiceNos = "";
                int ref_count = 0;
                invoiceNos = "";
                long intid;

                if (chkShowreference.Checked == true)
                {
                    for (int K = 0; K < Cnt; K++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, K].Value) == true)
                        {
                            intid = 0;

                            // The colors are compared by their text form, so a row matches only
                            // when its cell color's text equals that of Color.LightYellow.
                            if (dataGridView1[1, K].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[K].Visible == true)
                                {
                                    intid = long.Parse(dataGridView1["IM_Id",K].Value.ToString());
                                    invoiceNos = invoiceNos + intid.ToString() + ",";
                                    ref_count = ref_count + 1;
                                }
                            }
                        }
                    }
                    // A pass with no matches skips its insert; otherwise the trailing comma is
                    // removed first.
                    if (ref_count > 0)
                    {
                        invoiceNos = invoiceNos.Substring(0, invoiceNos.Length - 1);
                        i = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(invoiceNos);
                    }
                    else
                    {
                        invoiceNos = "";
                    }
                }
                
                // invoiceNos is reset, but ref_count is not, so the count covers both passes. For
                // example, 2 yellow rows and 3 other rows give 5.
                invoiceNos = "";
                for (int K2 = 0; K2 < Cnt; K2++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, K2].Value) == true)
                    {
                        intid = 0;

                        // When chkShowreference is unchecked, yellow rows are left out of both
                        // passes.
                        if (dataGridView1[1, K2].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[K2].Visible == true)
                            {
                                intid = long.Parse(dataGridView1["IM_Id", K2].Value.ToString());
                                invoiceNos = invoiceNos + intid.ToString() + ",";
                                ref_count = ref_count + 1;
                            }
                        }
                    }
                }
                if (invoiceNos.Length > 0)
                {
                    invoiceNos = invoiceNos.Substring(0, invoiceNos.Length - 1);
                    i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(invoiceNos);
                }
                else
                {
                    invoiceNos = "";
                }

                // The count check runs after both inserts, so it stops only the printing.
                if (ref_count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer R = new ABM_6.Reports.Master.rptViewerCustomer();

                // "Cust Due List" selects InvoiceList.rpt and any other choice selects
                // CustWiseInvoiceList.rpt. The name is also kept in invoiceNos for the
                // direct-print call.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    R.ReportName = "InvoiceList.rpt";
                    invoiceNos = "InvoiceList.rpt";
                }
                else
                {
                    R.ReportName = "CustWiseInvoiceList.rpt";
                    invoiceNos = "CustWiseInvoiceList.rpt";
                }
                R.ReportPath = Program.oGlobal.RptPath;
                R.ParameterFieldCount = 3;
                string[] item1;
                item1 = new String[10];
                item1[0] = Program.oGlobal.MacId.ToString();

                // Without preview, the report goes straight to the printer through the static
                // method with the machine id as its first item. With preview, the viewer R is
                // shown with the same id in R.item[0].
                if (chkPrintPreview.Checked == false)
                {
                    


                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(invoiceNos, Program.oGlobal.RptPath, 3, item1);
                        
                   
                }
                else if (chkPrintPreview.Checked == true)
                {
                    R.item[0] = Program.oGlobal.MacId.ToString();
                    
                    R.Show();
                }
                int Cnt1 = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int J1 = 0; J1 < Cnt1; J1++)
                {
                    this.dataGridView1[0, J1].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

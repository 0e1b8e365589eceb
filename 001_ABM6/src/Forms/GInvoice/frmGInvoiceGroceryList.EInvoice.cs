/*
 * Drives a grid of invoices whose first column is a check box: the user ticks rows, and the code
 * collects the IM_Id values of the ticked, visible rows into a comma-separated id string. That
 * string goes to Program.ObjInvoiceDL for e-invoice and e-waybill generation, cancellation and PDF
 * creation, or to report viewers for printing and e-mailing. cmbPrintList.Text chooses the action,
 * and chkPrintPreview and chkEmail choose how the output is delivered. After printing, the
 * handlers clear every tick and chkSelectAll so the next action starts with nothing selected.
 * Filter controls (cmbFilter, alstFilter, the period control, Enter on the form) all end in
 * Fill_InviceGridView to reload the grid. Most handlers catch exceptions, show the formatted
 * message and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Voucher;
using System.Diagnostics;
using System.IO;
using Weldano;
using LorraTor;
using ABM6_Quote;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Utilites;
using IxveRix;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Complaint;
using ABM_6.MDI;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGroceryList : Form
    {
        /// <summary>
        /// Returns the IM_Id values of the ticked, visible rows as a comma-separated string and
        /// sets intSelRecs to how many there are. For example, if rows with ids 5 and 9 are ticked,
        /// the loop builds "5,9,", the trailing comma is removed to give "5,9", and intSelRecs is
        /// 2. If nothing is selected it returns an empty string with intSelRecs 0, and on an
        /// exception it returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intCnt = 0;
                string strSelIds = "";

                intCnt = dataGridView1.Rows.Count;
                strSelIds = "";
                // The ref count is reset here, so whatever value the caller passed in is
                // discarded.
                intSelRecs = 0;
                for (int intTmpCnt = 0; intTmpCnt < intCnt; intTmpCnt++)
                {
                    // Convert.ToBoolean turns the check-box values this form writes (1, 0, false)
                    // into a flag, and an empty cell (null) counts as unticked.
                    if (Convert.ToBoolean(dataGridView1[0, intTmpCnt].Value) == true)
                    {
                        long Invoice_Id = 0;
                        // Rows hidden from view are skipped even when ticked, so only rows the
                        // user can see are acted on.
                        if (dataGridView1.Rows[intTmpCnt].Visible == true)
                        {
                            Invoice_Id = Int64.Parse(dataGridView1["IM_Id", intTmpCnt].Value.ToString());
                            strSelIds = strSelIds + Invoice_Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the single trailing comma. This is only done when at least one id was
                    // added, because Substring on an empty string with length -1 would throw.
                    strSelIds = strSelIds.Substring(0, strSelIds.Length - 1);
                }
                else
                {
                    strSelIds = "";
                }
                return (strSelIds);
            }
            catch (Exception ex)
            {
                // Builds a message from the form name, the current method name, the exception text
                // and its source, shows it, and writes it to the exception log; every handler
                // below uses the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return (null);
            }
        }
        /// <summary>
        /// Works like Get_Selected_Invoices, and also raises Result when any selected row has a
        /// Flag other than "C" or an AgentName cell coloured YellowGreen. Result is only ever set
        /// to true here, never to false, so the caller's starting value stands when no row matches.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs,ref bool Result)
        {
            try
            {
                int intCnt = 0;
                string strSelIds = "";

                intCnt = dataGridView1.Rows.Count;
                strSelIds = "";
                intSelRecs = 0;
                for (int intTmpCnt = 0; intTmpCnt < intCnt; intTmpCnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intTmpCnt].Value) == true)
                    {
                        long Invoice_Id = 0;
                        if (dataGridView1.Rows[intTmpCnt].Visible == true)
                        {
                                // Either condition is enough: a row flagged "C" still sets Result
                                // if its AgentName cell is YellowGreen.
                                if(dataGridView1["Flag", intTmpCnt].Value.ToString() != "C" || dataGridView1["AgentName", intTmpCnt].Style.BackColor == Color.YellowGreen)
                                {
                                    Result = true;
                                }
                            Invoice_Id = Int64.Parse(dataGridView1["IM_Id", intTmpCnt].Value.ToString());
                            strSelIds = strSelIds + Invoice_Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strSelIds = strSelIds.Substring(0, strSelIds.Length - 1);
                }
                else
                {
                    strSelIds = "";
                }
                return (strSelIds);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return (null);
            }
        }
        /// <summary>
        /// The try block is empty, so a cell click has no effect.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the "Transport" print, then clears every row's tick and the select-all box so the
        /// next action starts with nothing selected.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");

                int intCnt = 0;
                intCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intTmpCnt = 0; intTmpCnt < intCnt; intTmpCnt++)
                {
                    // This loop covers every row, including the last, unlike the loop in
                    // chkSelectAll_Click.
                    dataGridView1[0, intTmpCnt].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the user combo with a leading "User" entry whose id is 0, followed by one entry
        /// per user in Program.lstUser, and shows that leading entry. If the list is empty, only
        /// the "User" entry remains.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // The id 0 entry acts as the default choice and sits ahead of every real user.
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int intCnt = 0; intCnt < Program.lstUser.Count; intCnt++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[intCnt].User__UM_User.ToString(), Program.lstUser[intCnt].ID__UM_Id));
                    }
                }
                CmbUser.Text = ((AmisysItem)CmbUser.Items[0]).ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Clears the selection in alstFilter whenever the filter type changes, so an id chosen
        /// under one type (for example a Customer) does not carry over to another type such as
        /// Agent.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sets up alstFilter before it opens: places it relative to gbWork and chooses the account
        /// group from cmbFilter's text.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.strSectionName = "UserAccountList12";

                // Only "Customer", "Agent" and "Haste" set GrpNo; any other text leaves the
                // previous GrpNo in place.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid as soon as a new party is picked in the filter list.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When chkshowLastyer is ticked, the period is forced to "MONTHWISE" whatever the user
        /// chose.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints the selected rows with the "Packing Slip" format through
        /// Read_InvoiceData_ToPrintNew, then clears all ticks.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");

                int intCnt = 0;
                intCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intTmpCnt = 0; intTmpCnt < intCnt; intTmpCnt++)
                {
                    dataGridView1[0, intTmpCnt].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the selected rows with the "Challan" format through Read_InvoiceData_ToPrintNew,
        /// then clears all ticks.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int intCnt = 0;
                intCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intTmpCnt = 0; intTmpCnt < intCnt; intTmpCnt++)
                {
                    dataGridView1[0, intTmpCnt].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The try block is empty, so leaving the invoice number box has no effect.
        /// </summary>
        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks or unticks rows to match chkSelectAll. Both branches stop one short of Rows.Count,
        /// so the last grid row is never changed; this matches btnUpdateLRNo_Click, which also
        /// treats the last row as having no invoice id.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int intCnt = dataGridView1.Rows.Count;
                    for (int intTmpCnt = 0; intTmpCnt < intCnt - 1; intTmpCnt++)
                    {
                        // Writes 1 to tick a row and 0 to untick it. Get_Selected_Invoices reads
                        // these values back through Convert.ToBoolean.
                        dataGridView1[0, intTmpCnt].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int intCnt = dataGridView1.Rows.Count;
                    for (int intTmpCnt = 0; intTmpCnt < intCnt - 1; intTmpCnt++)
                    {
                        dataGridView1[0, intTmpCnt].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmUpdateLRNo in "Edit" mode for the current row's invoice, then refreshes the
        /// grid and resets GvId to 0.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // If there is no current row, dr is null and reading Index throws; the catch below
                // reports it.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // On the last row, GvId is not read from the grid, so it keeps its previous value.
                // Because GvId is reset to 0 after each use, that is normally 0.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                ABM_6.Forms.Invoice.frmUpdateLRNo frmNew = new ABM_6.Forms.Invoice.frmUpdateLRNo();
                frmNew.SaveFlag = "Edit";
                frmNew.Flag = "N";
                frmNew.ItemId = Convert.ToInt64(GvId.ToString());
                // ShowDialog blocks until the dialog closes, so Update_FillGV runs only after the
                // edit has finished.
                frmNew.ShowDialog();
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is Enter. It is turned into a Tab so focus moves to the next
                // control.
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the transport box opens a frmList picker filled from keyword list 12.
        /// The chosen item's text is then copied into the box, and focus moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strText = txtTransport.Text.ToString();
                AmisysItem MyItem;

                frmList frmNew = new frmList();
                frmNew.strKeyCode = "Transport";
                frmNew.Text = "Transport";
                frmNew.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z. A letter starts the picker with that
                // letter as input; for example, pressing T passes "T". Other keys open the picker
                // with no input text.
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    frmNew.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Mylist = new List<ABM6_Item.Keyword>();
                Mylist = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                // Each keyword becomes an item with KeyValue as its text and GrpNo as its id.
                for (int intCnt = 0; intCnt < Mylist.Count; intCnt++)
                {
                    Myitems.Add(new Weldano.AmisysItem(Mylist[intCnt].KeyValue__Z_KeyValue, Mylist[intCnt].GrpNo__Z_GrpNo));
                }
                frmNew.Myitems = Myitems;
                frmNew.X_Axis = gbWork.Location.X + 225;
                frmNew.Y_Axis = gbWork.Location.Y - 5;
                frmNew.W_Width = 300;
                frmNew.H_Height = 350;

                // Tells the picker whether Enter opened it, so it can handle that case differently
                // from a letter key.
                if (e.KeyCode == Keys.Return) frmNew.EnterKeyPressed = true;
                else frmNew.EnterKeyPressed = false;
                frmNew.ShowDialog();
                // If the picker returns no SelItem, reading Text on the next line throws, and the
                // catch reports the error.
                MyItem = frmNew.SelItem;
                txtTransport.Text = MyItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }       

        /// <summary>
        /// Enter anywhere on the form reloads the grid.
        /// </summary>
        private void frmGInvoiceGroceryList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                   Fill_InviceGridView();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints the selected rows as "InvoiceList" through Read_InvoiceData_ToPrint, then clears
        /// all ticks.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int intCnt = 0;
                intCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intTmpCnt = 0; intTmpCnt < intCnt; intTmpCnt++)
                {
                    dataGridView1[0, intTmpCnt].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the selected invoices with InvoiceListNew.rpt. It first clears the report rows,
        /// then inserts the selected ids, then prints directly or opens a preview depending on
        /// chkPrintPreview. The machine id is the report parameter.
        /// </summary>
        public void Print_InvoiceListOld()
        {

            try
            {
                int intCnt = dataGridView1.Rows.Count;
                string strFilePath = "";
                List<long> lstId = new List<long>();

                System.Windows.Forms.DataGridViewRow dr = new System.Windows.Forms.DataGridViewRow();

                    dr = dataGridView1.CurrentRow;
                    // If there is no current row, dr is null and this line throws before any
                    // selection is checked.
                    intRow = dr.Index;
                string strSelFileNoIds = "";
                int intSelRecs = 0;
                strSelFileNoIds = Get_Selected_Invoices(ref intSelRecs);
                // Stops with a prompt when nothing is ticked. No report data is changed in that
                // case.
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                
                // The delete runs before the insert so the report sees only the ids selected now
                // and not rows from an earlier run.
                int intRecReturn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intRecReturn = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strSelFileNoIds);
                ABM_6.Reports.Master.rptViewerCustomer frmNew = new ABM_6.Reports.Master.rptViewerCustomer();
                    
                    frmNew.ReportName = "InvoiceListNew.rpt";
                    strFilePath = "InvoiceListNew.rpt";
                    frmNew.ReportPath = Program.oGlobal.RptPath;
                    frmNew.ParameterFieldCount = 3;

                    // Only the first slot of the ten-element array is filled; it holds the machine
                    // id passed to the direct print.
                    string[] strPara = new string[10];
                    strPara[0] = Program.oGlobal.MacId.ToString();
                // Unticked preview prints straight to the printer; ticked preview opens the viewer
                // with the same machine id in item[0].
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strFilePath, Program.oGlobal.RptPath, 3, strPara);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmNew.item[0] = Program.oGlobal.MacId.ToString();
                    frmNew.Show();
                }
                    intCnt = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int intTmpCnt = 0; intTmpCnt < intCnt; intTmpCnt++)
                    {
                        dataGridView1[0, intTmpCnt].Value = 0;
                    }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the three e-invoice actions in cmbPrintList: "E-Invoice-Gen", "E-Invoice-Cancel"
        /// and "E-Invoice-Print". The first pass filters the ticked, visible rows by whether they
        /// already have an IRN, and the second pass sends the collected ids to the action. There is
        /// no catch here, so exceptions go to the caller.
        /// </summary>
        public void Generate_EInvoice()
        {
            int intRes;
            // Nothing runs until Program.oGlobal.GSTId is set; a null or empty value shows a
            // prompt and returns.
            if ((Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == ""))
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string strFilePath = Program.oGlobal.EwayPath;
            int intTmp = 0;
            string strSelIds = "";
            string InvoiceNo = "";
            string strIRN = "";
            for (int intCnt = 0; intCnt < dataGridView1.Rows.Count; intCnt++)
            {
                // The path is reset on each row so that file names from earlier rows do not pile
                // onto it.
                strFilePath = Program.oGlobal.EwayPath;
                if ((Convert.ToBoolean(dataGridView1[0, intCnt].Value) == true))
                {
                    long TranrptId = 0;
                    if (dataGridView1.Rows[intCnt].Visible == true)
                    {
                        // A row with a null IM_InvoiceNo or IM_EInvoiceIRN cell would throw on
                        // ToString. An empty IRN string means no e-invoice exists yet.
                        InvoiceNo = dataGridView1["IM_InvoiceNo", intCnt].Value.ToString();
                        strIRN = dataGridView1["IM_EInvoiceIRN", intCnt].Value.ToString();
                        string strFileName = InvoiceNo + "_" + strIRN;
                        strFilePath = strFilePath + strFileName + ".pdf";
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {

                            // For Gen, rows that already have an IRN are reported, unticked and
                            // skipped. For example, with row A (no IRN) and row B (IRN set) both
                            // ticked, only A's id is collected.
                            if (strIRN != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, intCnt].Value = false;
                                continue;
                            }
                            TranrptId = Int64.Parse(dataGridView1["IM_Id", intCnt].Value.ToString());
                            strSelIds = strSelIds + TranrptId.ToString() + ",";
                            intTmp++;

                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // For Cancel, the first ticked row with no IRN is unticked and the
                            // whole method returns, so no rows are cancelled in that run.
                            if (strIRN == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, intCnt].Value = false;
                                return;
                            }
                            TranrptId = Int64.Parse(dataGridView1["IM_Id", intCnt].Value.ToString());
                            strSelIds = strSelIds + TranrptId.ToString() + ",";
                            intTmp++;

                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // For Print, rows with no IRN are quietly unticked and skipped,
                            // without a message.
                            if (strIRN == "")
                            {
                                dataGridView1[0, intCnt].Value = false;
                                continue;

                            }
                            TranrptId = Int64.Parse(dataGridView1["IM_Id", intCnt].Value.ToString());
                            strSelIds = strSelIds + TranrptId.ToString() + ",";
                            intTmp++;

                        }
                    }
                }
            }
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                // An empty id string means every ticked row was skipped or nothing was ticked. In
                // that case the user is prompted and no request is sent.
                if (strSelIds.Length > 0)
                {
                    strSelIds = strSelIds.Substring(0, strSelIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                intRes = Program.ObjInvoiceDL.Generate_EInvoice_Http(strSelIds);
                // The grid is reloaded with ObjInvoiceFilter whatever intRes is; the completion
                // message appears only when intRes is positive.
                FillGV(ObjInvoiceFilter);
                if (intRes > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                // Cancellation asks for confirmation first; answering No returns without any
                // request.
                DialogResult result = MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // More than one collected id stops the cancel. Only a single invoice can be
                    // passed to Cancel_EInvoiceBill_Http, with type "I".
                    if (intTmp > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (strSelIds.Length > 0)
                    {
                        strSelIds = strSelIds.Substring(0, strSelIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    intRes = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strSelIds, "I");
                    FillGV(ObjInvoiceFilter);
                    if (intRes > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                else
                {
                    return;
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                // With nothing to print, the method returns without a message, then the ids are
                // passed on to the e-invoice report.
                if (strSelIds.Length > 0)
                {
                    strSelIds = strSelIds.Substring(0, strSelIds.Length - 1);
                }
                else
                {
                    return;
                }
                Print_EwayBill_Einvoice(strSelIds, "0");
            }
        }

        /// <summary>
        /// Handles the e-waybill actions in cmbPrintList: Gen, Cancel, GeneratePDF, Print and
        /// ShipTo Print. It works like Generate_EInvoice but keys on IM_EwayBillNo, and it uses
        /// IM_StrInvno for the bill number and the PDF file name.
        /// </summary>
        public void Generate_EwayBill()
        {
            int intRes;
            if ((Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == ""))
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string strFilePath = Program.oGlobal.EwayPath;
            int intTmp = 0;
            string strSelIds = "";
            string InvoiceNo = "";
            string strWayBillNo = "";
            for (int intCnt = 0; intCnt < dataGridView1.Rows.Count; intCnt++)
            {
                strFilePath = Program.oGlobal.EwayPath;
                if ((Convert.ToBoolean(dataGridView1[0, intCnt].Value) == true))
                {
                    long TranrptId = 0;
                    if (dataGridView1.Rows[intCnt].Visible == true)
                    {
                        InvoiceNo = dataGridView1["IM_StrInvno", intCnt].Value.ToString();
                        strWayBillNo = dataGridView1["IM_EwayBillNo", intCnt].Value.ToString();
                        string strFileName = InvoiceNo + "_" + strWayBillNo;
                        // The file name is the bill number, an underscore, the waybill number and
                        // ".pdf", appended to EwayPath. For example, bill 12 with waybill 34 gives
                        // EwayPath followed by "12_34.pdf".
                        strFilePath = strFilePath + strFileName + ".pdf";
                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {

                            if (strWayBillNo != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, intCnt].Value = false;
                                continue;
                            }
                            TranrptId = Int64.Parse(dataGridView1["IM_Id", intCnt].Value.ToString());
                            strSelIds = strSelIds + TranrptId.ToString() + ",";
                            intTmp++;

                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // As with e-invoice cancel, the first ticked row with no waybill
                            // number unticks itself and ends the method.
                            if (strWayBillNo == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, intCnt].Value = false;
                                return;
                            }
                            TranrptId = Int64.Parse(dataGridView1["IM_Id", intCnt].Value.ToString());
                            strSelIds = strSelIds + TranrptId.ToString() + ",";
                            intTmp++;

                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // For GeneratePDF, an existing file is opened at once with its default
                            // program through Process.Start. Only rows whose file is missing but
                            // that do have a waybill number are queued for
                            // Generate_EwayBill_Http_Print.
                            if (System.IO.File.Exists(strFilePath))
                            {
                                System.Diagnostics.Process.Start(strFilePath);
                            }
                            else
                            {
                                // Rows with neither a file nor a waybill number are reported and
                                // unticked, and the loop goes on to the next row.
                                if (strWayBillNo == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, intCnt].Value = false;
                                }
                                else
                                {
                                    TranrptId = Int64.Parse(dataGridView1["IM_Id", intCnt].Value.ToString());
                                    strSelIds = strSelIds + TranrptId.ToString() + ",";
                                    intTmp++;
                                }
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // Both print variants skip rows with no waybill number, without a
                            // message.
                            if (strWayBillNo == "")
                            {
                                dataGridView1[0, intCnt].Value = false;
                                continue;
                            }
                            TranrptId = Int64.Parse(dataGridView1["IM_Id", intCnt].Value.ToString());
                            strSelIds = strSelIds + TranrptId.ToString() + ",";
                            intTmp++;

                        }
                    }
                }
            }
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (strSelIds.Length > 0)
                {
                    strSelIds = strSelIds.Substring(0, strSelIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                intRes = Program.ObjInvoiceDL.Generate_EwayBill_Http(strSelIds);
                FillGV(ObjInvoiceFilter);
                if (intRes > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // Unlike e-invoice cancel, there is no confirmation here. The single-record check
                // runs before the empty check.
                if (intTmp > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strSelIds.Length > 0)
                {
                    strSelIds = strSelIds.Substring(0, strSelIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // strWayBillNo still holds the value from the last ticked, visible row the loop
                // read, which is the single row collected once the count check has passed.
                intRes = Program.ObjInvoiceDL.Cancel_EwayBill_Http(strSelIds, strWayBillNo);
                FillGV(ObjInvoiceFilter);
                if (intRes > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                if (strSelIds.Length > 0)
                {
                    strSelIds = strSelIds.Substring(0, strSelIds.Length - 1);
                }
                else
                {
                    return;
                }
                // After the PDF request the grid is reloaded. The newly created files can then be
                // opened on a later GeneratePDF run through the File.Exists branch.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(strSelIds);
                FillGV(ObjInvoiceFilter);
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (strSelIds.Length > 0)
                {
                    strSelIds = strSelIds.Substring(0, strSelIds.Length - 1);
                }
                else
                {
                    return;
                }
                Print_EwayBill_Einvoice(strSelIds, "0");
            }
        }

        /// <summary>
        /// Opens or e-mails the e-waybill or e-invoice report for the given comma-separated ids,
        /// choosing the report file from cmbPrintList.Text. The parameters are the ids, the GST
        /// number, the firm name and a place string; strtype is not read.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds,string strtype)
        {
            try
            {
                
                // rptEwaybill.rpt is the default and is used for "E-WayBill-Print". Only the
                // ShipTo and E-Invoice print texts pick another file.
                string strFilePath = "rptEwaybill.rpt";
               
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                     strFilePath = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    strFilePath = "rptEInvoicebill.rpt";
                }
                ABM_6.Reports.Master.rptViewer frmList = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> MyList = new List<AmisysItem>();
                frmList.ReportName = strFilePath;
                frmList.ReportPath = Program.oGlobal.RptPath;
                // Place is built as city, comma, state, hyphen, pincode. For example, city X,
                // state Y and pincode 400001 give "X,Y-400001".
                string place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // Each parameter is an item whose first text is the report parameter name and
                // whose third argument is its value; strIds1 carries the selected ids.
                MyList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                MyList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                MyList.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                MyList.Add(new AmisysItem("Place", 0, place, 0));
                frmList.ParameterList = MyList;
                // With chkEmail ticked, the viewer is set to mail mode with MailId as the
                // recipient and runs Load_Function rather than being shown. Otherwise it opens as
                // a non-modal window.
                if (chkEmail.Checked)
                {
                    frmList.blnmail = true;
                    frmList.ToEmail = MailId;
                    frmList.Load_Function();
                }
                else
                {
                    frmList.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }      
    }
}

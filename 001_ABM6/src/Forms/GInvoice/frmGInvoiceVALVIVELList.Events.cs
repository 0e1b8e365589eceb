/*
 * Handles the buttons, filters and lookups of an invoice list form built around dataGridView1,
 * whose first column holds a 0/1 tick per row. Filter changes, list picks, the Enter key and city
 * edits rebuild the grid through Fill_InviceGridView. The print buttons collect the ticked invoice
 * ids with Get_Selected_Invoices and hand them to Program.ObjInvoiceDL, then either print an .rpt
 * report directly or open rptViewerCustomer as a preview, depending on chkPrintPreview. Most
 * actions end by unticking chkSelectAll and setting every row's tick back to 0, so a selection
 * does not carry over into the next action. The transport and city lookups open an MDI.frmList
 * dialog modally and copy the chosen text back into the textbox.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALVIVELList : Form
    {
        /// <summary>
        /// Hands printing to Read_InvoiceData_ToPrint with the "Transport" label, then clears the
        /// ticks on every row, including the last row that chkSelectAll_Click leaves alone.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int cnt = dataGridView1.Rows.Count;
                // Setting Checked from code does not raise the checkbox's Click event, so
                // chkSelectAll_Click does not run here. The loop below therefore does the per-row
                // reset itself.
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                    dataGridView1[0, i].Value = 0;
            }
            catch (Exception ex)
            {
                // Builds one diagnostic line from the form name, the running method's name
                // (obtained through reflection), the exception message and its source. The same
                // line is shown to the user and then passed to WriteExceptionLog, and the
                // exception goes no further than this handler. The other catch blocks in this file
                // follow the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid on demand from the current filter settings. The same refresh also runs
        /// on a list pick, the Enter key, the sales and paid-type combos, and every change to
        /// txtCity.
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
        /// Rebuilds CmbUser from scratch. A placeholder item "User" with id 0 always comes first,
        /// followed by one item per Program.lstUser entry carrying the user text and its ID__UM_Id.
        /// For example, two users give three items. Clearing first means repeated calls never add
        /// duplicate entries.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0L));
                if (Program.lstUser.Count > 0)
                {
                    for (int ii = 0; ii < Program.lstUser.Count; ii++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[ii].User__UM_User.ToString(), Program.lstUser[ii].ID__UM_Id));
                    }
                }
                // Shows the placeholder item, which exists even when Program.lstUser is empty, so
                // the index 0 lookup always has an item.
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
        /// Changing the filter type drops the current list pick by resetting SelId to 0 and SelText
        /// to empty. An account picked under one filter type therefore never carries into the next;
        /// the due-list buttons then receive 0 until a new pick is made.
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
        /// Positions and sizes the alstFilter popup relative to gbWork and sets which group it
        /// lists from cmbFilter's text. "Customer" maps to Program.oGlobal.GrpCustomer and "Haste"
        /// maps to GrpHaste. Any other text leaves GrpNo at whatever it held before.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The offsets are added to gbWork's location, so moving gbWork moves the popup
                // with it.
                alstFilter.X_Axis = gbWork.Location.X + 435;
                alstFilter.Y_Axis = gbWork.Location.Y + 93;

                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Customer")
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                else if (cmbFilter.Text.ToString() == "Haste")
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A new pick in alstFilter refreshes the grid immediately, without waiting for the Filter
        /// button.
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
        /// While chkshowLastyer is ticked, any period change is forced back to "MONTHWISE". With it
        /// unticked, the chosen period stands.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            if (chkshowLastyer.Checked)
                amPeriod.Period = "MONTHWISE";
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {
            

        }

        /// <summary>
        /// Same steps as the transport button, but goes through Read_InvoiceData_ToPrintNew with
        /// the "Packing Slip" label, then clears all ticks.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try 
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                    dataGridView1[0, i].Value = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same steps as the packing slip button, with the "Challan" label passed to
        /// Read_InvoiceData_ToPrintNew.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try 
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                    dataGridView1[0, i].Value = 0;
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
        /// Sets column 0 to 1 or 0 on every row except the last, in line with the blank-row check
        /// in btnUpdateLRNo_Click. For a grid with five rows, rows 0 to 3 change and row 4 keeps
        /// its value. Checked is read after the click has toggled it.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int cnt = dataGridView1.Rows.Count;
                    for (int i = 0; i < cnt - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else
                    if (!chkSelectAll.Checked)
                    {
                        int cnt = dataGridView1.Rows.Count;
                        for (int i = 0; i < cnt - 1; i++)
                        {
                            dataGridView1[0, i].Value = 0;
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
        /// Picks one invoice id into GvId and opens frmUpdateLRNo for it. When
        /// Program.oGlobal.CurrentRowFlag is "T", the id must come from exactly one ticked row.
        /// Otherwise it comes from the current row, and the handler ends quietly when there is no
        /// current row or the current row is the last one.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                int cnt=0;
                int i;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Gets the number of ticked rows through cnt and the chosen id through GvId,
                    // both passed by reference.
                    Get_Selected_Invoices(ref cnt, ref GvId);
                    // Zero ticks and several ticks are both rejected. All ticks are cleared, and
                    // focus returns to column 0 of the current row, which requires a current row
                    // to exist; without one, the catch reports the exception.
                    if (cnt > 1 || cnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                            dataGridView1[0, i].Value = 0;
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    if (!((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index)) //check for blank row
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Reads the id from the IM_Id cell as text and parses it. An empty or
                        // non-numeric cell throws here, and the catch reports it before any dialog
                        // opens.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                Invoice.frmUpdateLRNo oForm = new Invoice.frmUpdateLRNo();
                oForm.SaveFlag = "Edit";
                oForm.Flag = "N";
                oForm.ItemId = Convert.ToInt64(GvId.ToString());
                // ShowDialog is modal, so Update_FillGV runs only after the LR number form closes,
                // and the refreshed grid reflects what that form saved.
                oForm.ShowDialog();
                Update_FillGV();

                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                    dataGridView1[0, i].Value = 0;
            }
            catch (Exception ex) 
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (character 13) in the list control is turned into a Tab keystroke, which
                // moves focus to the next control.
                if (e.KeyChar == (char)13)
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
        /// Every key pressed in txtTransport opens a modal keyword picker filled from FillList(12),
        /// the same number given to intKeyNo, and writes the picked text back. A letter key A to Z
        /// (KeyValue 65 to 90) becomes the dialog's starting InputText, so pressing T starts with
        /// "T". Enter sets EnterKeyPressed for the dialog.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string MyKey = txtTransport.Text.ToString();

                Weldano.AmisysItem item;
                MDI.frmList f1 = new MDI.frmList();

                f1.strKeyCode = "Transport";
                f1.Text = "Transport";
                f1.intKeyNo = 12;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f1.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> arrs = new List<ABM6_Item.Keyword>();
                arrs = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                // Each keyword becomes one item, using its KeyValue text and its GrpNo widened to
                // long as the id.
                for (int ii = 0; ii < arrs.Count; ii++)
                {
                    myItems.Add(new Weldano.AmisysItem(arrs[ii].KeyValue__Z_KeyValue, (long)arrs[ii].GrpNo__Z_GrpNo));
                }
                f1.Myitems = myItems;
                f1.X_Axis = gbWork.Location.X + 225;
                f1.Y_Axis = gbWork.Location.Y - 5;
                f1.W_Width = 300;
                f1.H_Height = 350;

                if (e.KeyCode == Keys.Return) 
                    f1.EnterKeyPressed = true;
                else 
                    f1.EnterKeyPressed = false;
                f1.ShowDialog();
                // SelItem is read after the dialog closes, and the next line needs it to be set.
                // If it is not set, item.Text throws, the catch reports the exception, and the
                // textbox keeps its old text.
                item = f1.SelItem;

                txtTransport.Text = item.Text;

                // Sends Tab so that focus leaves the textbox once a value has been chosen.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceVALVIVELList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter, when the form receives the keypress, refreshes the grid with the current
                // filters.
                if (e.KeyChar == (char)13)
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
        /// Prints through Read_InvoiceData_ToPrint with the "InvoiceList" label, then clears all
        /// ticks.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                    dataGridView1[0, i].Value = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListNew.rpt for the ticked invoices. It collects their ids, stops with a
        /// warning when none are ticked, refills the report data through Program.ObjInvoiceDL, then
        /// prints directly or shows a preview, and finally clears all ticks.
        /// </summary>
        public void Print_InvoiceList() 
        {
                try
                {
                    int cnt = dataGridView1.Rows.Count;
                    string rptname = "";
                    List<long> MyMr = new List<long>();
                    DataGridViewRow dr = new DataGridViewRow();
                    // Requires a current row. With none, dr.Index throws before the selection
                    // check runs and the catch reports it. intRow keeps this index in the form's
                    // field.
                    dr = dataGridView1.CurrentRow;
                    intRow = dr.Index;

                    string mItemId = "";
                    int abc = 0;
                    // Returns the ticked ids as a string and their count through abc. A count of 0
                    // or less stops here, before any report data is touched.
                    mItemId = Get_Selected_Invoices(ref abc);
                    if (abc <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }


                    // Delete_rpt_invoice runs before Insert_Data_In_RptInvoice receives the
                    // selected ids. Keep this order, because the report is opened only after both
                    // calls.
                    int xInvDel = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    xInvDel = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(mItemId);


                    ABM_6.Reports.Master.rptViewerCustomer oForm = new ABM_6.Reports.Master.rptViewerCustomer();
                    oForm.ReportName = "InvoiceListNew.rpt";
                    rptname = "InvoiceListNew.rpt";

                    oForm.ReportPath = Program.oGlobal.RptPath;
                    oForm.ParameterFieldCount = 3;

                    // Only the first slot is filled, with Program.oGlobal.MacId. The direct-print
                    // call receives this array with the parameter count 3, while the preview path
                    // sets the same value through oForm.item[0].
                    string[] vv = new string[10];
                    vv[0] = Program.oGlobal.MacId.ToString();

                    // With chkPrintPreview unticked, the static MyDirect_PrintToPrinter sends the
                    // report straight to the printer and oForm is never shown. With it ticked,
                    // oForm opens non-modally through Show, so the method carries on and clears
                    // the ticks while the preview is still open.
                    if (!chkPrintPreview.Checked)
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 3, vv);
                    else
                        if (chkPrintPreview.Checked)
                        {                            
                            oForm.item[0] = Program.oGlobal.MacId.ToString();                       
                            oForm.Show();
                        }

                    int cnt2 = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < cnt2; i++)
                        dataGridView1[0, i].Value = 0;
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
        }

        /// <summary>
        /// Uses the same selection, data and print steps as Print_InvoiceList, but the report file
        /// is chosen from cmbPrintList.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;
                string rptname = "";
                List<long> MyMr = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string mItemId = "";
                int abc = 0;
                mItemId = Get_Selected_Invoices(ref abc);
                if (abc <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

              
                int xInvDel = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                xInvDel = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(mItemId);


                ABM_6.Reports.Master.rptViewerCustomer oForm = new ABM_6.Reports.Master.rptViewerCustomer();
                // "Cust Due List" selects InvoiceList.rpt, and any other text, including an empty
                // one, selects CurrentCustomerDueList.rpt. The name goes to both oForm and
                // rptname, so the preview and the direct print use the same file.
                if (cmbPrintList.Text == "Cust Due List" )
                {
                    oForm.ReportName = "InvoiceList.rpt";
                    rptname = "InvoiceList.rpt";
                }
                else
                {
                    oForm.ReportName = "CurrentCustomerDueList.rpt";
                    rptname = "CurrentCustomerDueList.rpt";
                }

                oForm.ReportPath = Program.oGlobal.RptPath;
                oForm.ParameterFieldCount = 3;

                string[] vv = new string[10];
                vv[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 3, vv);
                else
                    if (chkPrintPreview.Checked)
                    {
                        oForm.item[0] = Program.oGlobal.MacId.ToString();
                        oForm.Show();
                    }

                int cnt2 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt2; i++)
                    dataGridView1[0, i].Value = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints SalesRegister.rpt for the ticked invoices using the same selection check,
        /// delete-then-insert order and print-or-preview choice as the invoice list reports. An INI
        /// read and an update to the Originaldup field fall between the delete and the insert.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;
                string MyInvType = "";
                string rptname = "";
                List<long> MyMr = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string mItemId = "";
                int abc = 0;
                mItemId = Get_Selected_Invoices(ref abc);
                if (abc <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                int xInvDel = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice MyInv = new ABM6_Invoice.Defination.Invoice();
                MyInvType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // Originaldup is a form field. It is set to "Original" before the report data is
                // inserted and the report is opened.
                Originaldup = "Original";

                xInvDel = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(mItemId);


                ABM_6.Reports.Master.rptViewerCustomer oForm = new ABM_6.Reports.Master.rptViewerCustomer();

                oForm.ReportName = "SalesRegister.rpt";
                rptname = "SalesRegister.rpt";

                oForm.ReportPath = Program.oGlobal.RptPath;
                oForm.ParameterFieldCount = 3;

                string[] vv = new string[10];
                vv[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 3, vv);
                else
                    if (chkPrintPreview.Checked)
                    {
                        oForm.item[0] = Program.oGlobal.MacId.ToString();
                        oForm.Show();
                    }

                int cnt2 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt2; i++)
                    dataGridView1[0, i].Value = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Refreshes only when FilterFlag is "T". Any other value, null included, leaves
                // the grid unchanged when the sales combo changes.
                if (FilterFlag == "T")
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
        /// Builds CustomerDueList.rpt for one account over amPeriod's FromDate to ToDate, and does
        /// not depend on the grid ticks. The report always opens as a preview, regardless of
        /// chkPrintPreview.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {

                string mGrpType = "";
                long mACId=0;
                // The delete runs before Insert_DueData_In_RptInvoiceNew, keeping the same
                // delete-then-insert order as the invoice reports.
                int Id = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // "Customer" takes the account from alstFilter with group type "C". Any other
                // filter text takes it from alstagent with type "A". An account that has not been
                // picked passes its SelId as it stands, which is 0 after a filter-type change.
                if (cmbFilter.Text == "Customer")
                {
                    mGrpType = "C";
                    mACId = alstFilter.SelId;
                }
                else
                {
                    mGrpType = "A";
                    mACId = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(mACId, mGrpType, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer oForm = new ABM_6.Reports.Master.rptViewerCustomer();

                oForm.ReportName = "CustomerDueList.rpt";
           
                oForm.ReportPath = Program.oGlobal.RptPath;
                oForm.ParameterFieldCount = 3;
                oForm.item[0] = Program.oGlobal.MacId.ToString();
                oForm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Refreshes only when FilterFlag is "T", as the sales combo does.
                if (FilterFlag == "T")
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
        /// Identical to btnDueList_Click step for step, except that it opens AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string mGrpType = "";
                long mACId = 0;
                int Id = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    mGrpType = "C";
                    mACId = alstFilter.SelId;
                }
                else
                {
                    mGrpType = "A";
                    mACId = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(mACId, mGrpType, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer oForm = new ABM_6.Reports.Master.rptViewerCustomer();

                oForm.ReportName = "AgentDueList.rpt";

                oForm.ReportPath = Program.oGlobal.RptPath;
                oForm.ParameterFieldCount = 3;
                oForm.item[0] = Program.oGlobal.MacId.ToString();
                oForm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refreshes the grid on every text change. Each typed character, and each value written by
        /// the city picker, triggers a full Fill_InviceGridView.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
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
        /// Works like the transport picker but loads keyword list 2, places the dialog further
        /// right on gbWork's top edge, and never sets EnterKeyPressed. Assigning the picked text to
        /// txtCity raises TextChanged, which refreshes the grid before Tab moves focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;
                MDI.frmList f1 = new MDI.frmList();

                f1.strKeyCode = "City";
                f1.Text = "City";
                f1.intKeyNo = 2;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f1.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> arrs = new List<ABM6_Item.Keyword>();
                arrs = Program.ObjKeywordDL.FillList(2);

                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                for (int ii = 0; ii < arrs.Count; ii++)
                {
                    myItems.Add(new Weldano.AmisysItem(arrs[ii].KeyValue__Z_KeyValue, (long)arrs[ii].GrpNo__Z_GrpNo));
                }
                f1.Myitems = myItems;
                f1.X_Axis = gbWork.Location.X + 710;
                f1.Y_Axis = gbWork.Location.Y - 30;
                f1.W_Width = 300;
                f1.H_Height = 350;
                f1.ShowDialog();
                item = f1.SelItem;
                txtCity.Text = item.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Prints through Read_InvoiceData_ToPrintNew with the "Invoice" label, then clears the
        /// ticks on every row.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                    dataGridView1[0, i].Value = 0;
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

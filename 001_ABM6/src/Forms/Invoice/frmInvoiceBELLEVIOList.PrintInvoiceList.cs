/*
 * Runs the filter controls and the list-style print paths of the invoice list form. The print
 * buttons call Read_InvoiceData_ToPrint, Read_InvoiceData_ToPrintNew or one of the
 * Print_InvoiceList methods, and then clear every tick in grid column 0 and the Select All box.
 * Print_InvoiceList copies ticked, visible grid rows into rpt_invoice objects by fixed column
 * position and inserts them through the data layer, then prints or previews with the machine id as
 * the report argument. Print_InvoiceListNew sends comma-separated ids as report parameters
 * instead, and sends rows marked "reference" to a second report. Filter changes lead to
 * Fill_InviceGridView. Every method with a body wraps it in the same try/catch, which shows the
 * error and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using System.Data.OleDb;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceBELLEVIOList : Form
    {
        /// <summary>
        /// Prints the transport format for the ticked rows by calling Read_InvoiceData_ToPrint with
        /// the key "Transport". btnPrintNew_Click also comes here when the print combo reads
        /// "Transport".
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {             
                    // After each print the ticks and Select All are cleared so the next print
                    // starts with an empty selection.
                    Read_InvoiceData_ToPrint("Transport");
                    // Unticking writes the integer 0 to each cell, which Convert.ToBoolean in the
                    // scan loops reads as false.
                    int cnt = dataGridView1.Rows.Count;
                    // Setting Checked in code does not raise chkSelectAll_Click, which runs only
                    // on a click. The loop below is therefore what actually clears the ticks.
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < cnt; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
               
            }
            catch (Exception ex)
            {
                // Every handler reports failures the same way, showing the message and writing it
                // to the exception log, so errors never escape to the form.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid from the current filter controls. The form's Enter key, a pick in the
        /// filter list and the payment-days box reach the same Fill_InviceGridView.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Rebuilds the user combo from Program.lstUser. Items are cleared first, so calling it
        /// again does not duplicate entries.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();

                // Index 0 is the "User" placeholder with id 0, and the combo text is set to it
                // after filling.
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        // Each entry shows the user name and carries the user id, so a selection
                        // can be mapped back to that id.
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // If lstUser is null, the Count check throws before this line, so the combo keeps
                // only the placeholder and its text is not set.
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
                    // Changing the filter type clears the previous selection so an account from
                    // another group is not applied.
                    alstFilter.SelId = 0;
                    // SelText is emptied together with SelId so that the text and the id of the
                    // list never refer to different accounts.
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

        /// <summary>
        /// Sets up alstFilter: its screen placement relative to gbWork, its size, the company
        /// object, the settings section name and the account group that follows cmbFilter.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {             
                    // The coordinates are offsets from gbWork's Location. For example, gbWork at
                    // (10, 20) puts the list at (440, 116), sized 420 by 350.
                    alstFilter.X_Axis = gbWork.Location.X + 430;
                    alstFilter.Y_Axis = gbWork.Location.Y + 96;
                    alstFilter.objCmp = Program.MyCmp2;
                    alstFilter.W_Width = 420;
                    alstFilter.H_Height = 350;
                    alstFilter.strSectionName = "UserAccountList12";

                    // The chosen filter type selects which account group the filter list shows;
                    // any other text leaves GrpNo unchanged.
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

        /// <summary>
        /// Picking an entry in the filter list reloads the grid at once, so the filter takes effect
        /// without the filter button.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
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

        /// <summary>
        /// Runs on every period change. Outside last-year mode it does nothing.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {

                // When showing the last year, the period is forced back to month-wise whenever it
                // changes.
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
        /// Prints a packing slip for the ticked rows through Read_InvoiceData_ToPrintNew, then
        /// clears the selection the same way as the transport button.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
               
                    // Packing slip and challan use Read_InvoiceData_ToPrintNew; transport and
                    // invoice list use Read_InvoiceData_ToPrint.
                    Read_InvoiceData_ToPrintNew("Packing Slip");
                    int cnt = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < cnt; i++)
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
        /// Same as the packing slip button, except that the key "Challan" is passed to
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

        /// <summary>
        /// A click has already toggled Checked by the time this runs, so the new state is applied
        /// to the data rows.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int cnt = dataGridView1.Rows.Count;
                    // Stops at cnt-1 to leave the new-row placeholder unticked; the reset loops
                    // after printing run to cnt and also write to that row.
                    for (int i = 0; i < cnt-1; i++)
                    {
                        // Rows hidden by a filter are ticked too. Print_InvoiceList and
                        // Print_InvoiceListNew skip hidden rows later, while Print_Invoice1 and
                        // Print_HasteInvoice do not check visibility.
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int cnt = dataGridView1.Rows.Count;
                    for (int i = 0; i < cnt-1; i++)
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

        /// <summary>
        /// Opens the LR number editor for the current grid row, not for the ticked rows, and
        /// reloads the grid when the editor closes.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                // The new DataGridViewRow is replaced at once by CurrentRow. If no cell is
                // current, CurrentRow is null and dr.Index throws, which the catch reports.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // intRow is the form field that Get_Selected_Invoices also writes, so this
                // replaces the row index stored there.
                intRow = dr.Index;
                // The last grid row is the new-row placeholder and has no IM_Id, so GvId keeps its
                // previous value when that row is current.
                if (intRow != (dataGridView1.Rows.Count - 1))
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                frmUpdateLRNo ObJfrmUpdateLRNo= new frmUpdateLRNo();

                ObJfrmUpdateLRNo.SaveFlag = "Edit";

                ObJfrmUpdateLRNo.Flag = "N";

                // GvId is reset to 0 after each use, so opening the dialog on the placeholder row
                // passes 0.
                ObJfrmUpdateLRNo.ItemId = Convert.ToInt64(GvId.ToString());

                // ShowDialog blocks until the editor closes, so the reload below sees whatever the
                // editor saved.
                ObJfrmUpdateLRNo.ShowDialog();

          
                // Reloads the grid after the modal dialog closes so the edited receipt number
                // shows.
                Update_FillGV();
                GvId = 0;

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
                // Enter (13) is turned into TAB so the filter list behaves like the rest of the
                // form.
                if (e.KeyChar == 13)
                {
                    // SendKeys sends the TAB to the active control, so focus moves to the next
                    // control in tab order.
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

        /// <summary>
        /// Every key down in the transport box opens the transport pick list, including keys such
        /// as Tab and the arrows, because there is no key filter. The chosen name is then written
        /// back into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                string OrderNo = this.txtTransport.Text.ToString();
                AmisysItem ReturnItem;

                // A new list form is built on each key press and filled from the keyword data each
                // time.
                ABM_6.MDI.frmList ObjfrmList = new ABM_6.MDI.frmList();

                ObjfrmList.strKeyCode = "Transport";
                ObjfrmList.Text = "Transport";
                ObjfrmList.intKeyNo = 12;


                // Only A to Z key codes are passed to the list as starting search text; Enter and
                // other keys open it empty.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    // KeyCode.ToString() gives the key name, so Keys.A becomes "A" and the list
                    // opens already searching for that letter. The text is upper case whatever the
                    // shift state.
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> LstItem = new List<ABM6_Item.Keyword>();
                // Keyword group 12 supplies the transporter names; intKeyNo above uses the same
                // number.
                LstItem = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < LstItem.Count; i++)
                {
                    // Each entry shows the keyword value and carries its group number as the id.
                    lst.Add(new AmisysItem(LstItem[i].KeyValue__Z_KeyValue, LstItem[i].GrpNo__Z_GrpNo));
                }

                ObjfrmList.Myitems = lst;              

                // The list is placed 225 to the right of gbWork's left edge and 5 above its top,
                // at 300 by 350.
                ObjfrmList.X_Axis = this.gbWork.Location.X + 225;
                ObjfrmList.Y_Axis = this.gbWork.Location.Y - 5;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;
                // EnterKeyPressed tells the list whether Enter opened it rather than a letter key.
                if (e.KeyCode == Keys.Return)
                    ObjfrmList.EnterKeyPressed = true;
                else
                    ObjfrmList.EnterKeyPressed = false;

                ObjfrmList.ShowDialog();
                // SelItem is read only after the modal list has closed.
                ReturnItem = ObjfrmList.SelItem;

                // ReturnItem comes from the dialog; if it is null, the exception is caught and
                // logged and TAB is not sent.
                this.txtTransport.Text = ReturnItem.Text;

                // Moves focus on after a pick, which mimics Enter-to-next-field behaviour.
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles Escape and Enter for the whole form: Escape asks before closing, and Enter
        /// reloads the grid.
        /// </summary>
        private void frmInvoiceBELLEVIOList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Escape (27) asks before closing; answering No keeps the form open.
                if (e.KeyChar == 27)
                {
                    DialogResult d = MessageBox.Show("Do You want to Close Invoice List", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d == DialogResult.No)
                    {
                        return;
                    }
                    // Close raises FormClosed, which resets the shared selection ids and replaces
                    // Program.frmZInvoiceList with a fresh form.
                    Close();
                }
                // Enter anywhere on the form reloads the grid with the current filters.
                if (e.KeyChar == 13)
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
        /// Prints the invoice list through Read_InvoiceData_ToPrint with the key "InvoiceList",
        /// then clears all ticks and Select All.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {               
                    Read_InvoiceData_ToPrint("InvoiceList");
                    int cnt = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < cnt; i++)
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
        /// Fills the report data from a selection string built by the Get_Selected_Invoices
        /// overload that takes only a count, then prints or previews InvoiceListNew.rpt with the
        /// machine id as its argument.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {             
                    int NoOfRecords = dataGridView1.Rows.Count;
                    string strId = "";
                           
                    List<long> strIds = new List<long>();
                    // CurrentRow is read only to store its index in intRow. A null CurrentRow
                    // throws here, before anything is deleted or printed.
                    DataGridViewRow dr = new DataGridViewRow();
                    dr = dataGridView1.CurrentRow;
                    intRow = dr.Index;

                    string strPerticular = "";
                    int NoOfRecordsSelect = 0;
                    // This overload returns the selection as a string and sets the count through
                    // ref. The string goes unchanged to Insert_Data_In_RptInvoice.
                    strPerticular = Get_Selected_Invoices(ref NoOfRecordsSelect);

                    if (NoOfRecordsSelect <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Clears the report table before inserting the selected invoices; the argument
                    // 0 is passed as it stands.
                    int n = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                    n = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strPerticular);

                    ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                    rptViewer.ReportName = "InvoiceListNew.rpt";
                    strId = "InvoiceListNew.rpt";
                    rptViewer.ReportPath = Program.oGlobal.RptPath;
                    // The count of 3 here matches the 3 passed to MyDirect_PrintToPrinter. Only
                    // ar[0] is filled, so the other nine slots stay null.
                    rptViewer.ParameterFieldCount = 3;

                    string[] ar = new string[10];
                    ar[0] = Program.oGlobal.MacId.ToString();
                    // Direct print calls the static MyDirect_PrintToPrinter with the file name and
                    // the argument array. Preview instead sets item[0] on the viewer to the same
                    // machine id.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strId, Program.oGlobal.RptPath, 3, ar);
                    }
                    else if(chkPrintPreview.Checked)
                    {
                        rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        rptViewer.Show();
                    }
                    // The ticks are cleared after both print and preview.
                    int cnt = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < cnt; i++)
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
        /// Builds one rpt_invoice per ticked, visible row from fixed grid column positions and
        /// inserts them all in one call. It then prints or previews the report chosen in
        /// cmbPrintList, with the machine id as its argument.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {
                int NoOfRecords = dataGridView1.Rows.Count;
                string strId = "";

                List<long> strIds = new List<long>();

                List<ABM6_Quote.Defination.rpt_invoice> lstRptInvoice = new List<ABM6_Quote.Defination.rpt_invoice>();

                int NoOfRecordsSelect = 0;
                
                // The report table is cleared before the selection is checked, so clicking with
                // nothing ticked still empties it.
                int n = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // The scan covers every grid row, including the last. The list grows as rows are
                // added, so it has no fixed size.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A row counts only if it is both ticked and visible; rows hidden by a grid
                    // filter are skipped even when ticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible) //ONLY GO INTO UPDATION WHEN FILTERING IS OFF
                        {
                            NoOfRecordsSelect = NoOfRecordsSelect + 1;

                            ABM6_Quote.Defination.rpt_invoice ObjDef = new ABM6_Quote.Defination.rpt_invoice();

                            // An empty IM_Id leaves Id at the value a new rpt_invoice gives it,
                            // and the five-digit step below works on that value's text.
                            if (dataGridView1["IM_Id", i].Value != null && dataGridView1["IM_Id", i].Value.ToString() != "")
                            {
                                ObjDef.Id__IM_Id = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                            }

                            // MacId is the same value later passed as ar[0], so the report reads
                            // back the rows stamped here. Type is fixed to "I", and UserId comes
                            // from Program.UserId.
                            ObjDef.MacId__IM_MacId = Program.oGlobal.MacId;
                            ObjDef.Type__IM_Type = "I";
                            ObjDef.UserId__IM_UserId = Program.UserId;

                            strId = ObjDef.Id__IM_Id.ToString();
                            // Keeps only the last five digits of the invoice id as the record id,
                            // e.g. 2024000123 gives "00123" and then 123; an id with fewer than
                            // five digits makes Substring throw and the whole print is abandoned
                            // through the catch block.
                            strId = strId.Substring(strId.Length - 5);
                            ObjDef.RecordId__IM_RecId = int.Parse(strId.ToString());

                            // Columns are read by position: 3 is the invoice number, 4 the date, 5
                            // the LR number, 6 the LR date, 7 the customer id, 8 the name and 9
                            // the city. Reordering the grid's columns changes what lands in each
                            // field.
                            if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString() != "")
                            {
                                ObjDef.InvoiceNumber__IM_InvoiceNo = dataGridView1[3, i].Value.ToString();
                            }
                            if (dataGridView1[4, i].Value != null && dataGridView1[4, i].Value.ToString() != "")
                            {
                                // Convert.ToDateTime parses the cell text with the current
                                // culture, so the grid's date text must parse in that culture.
                                ObjDef.Date__IM_Date = Convert.ToDateTime(dataGridView1[4, i].Value.ToString());
                            }
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                            {
                                // Column 5 containing "reference" leaves LRNo unset so the marker
                                // text is not printed as a receipt number.
                                if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference") //NOT PRINT REFERENCE
                                {
                                    ObjDef.LRNo__IM_LRNo = dataGridView1[5, i].Value.ToString();
                                }
                            }
                            if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                            {
                                ObjDef.LRDate__IM_LRDate = Convert.ToDateTime(dataGridView1[6, i].Value.ToString());
                            }
                            if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                            {
                                // int.Parse throws on a customer id that is not a number, and the
                                // catch then abandons the whole print, not just this row.
                                ObjDef.CustomerId__IM_CustId = int.Parse(dataGridView1[7, i].Value.ToString());
                            }
                            if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                            {
                                ObjDef.CustomerName__IM_CustName = dataGridView1[8, i].Value.ToString();
                            }
                            if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                            {
                                ObjDef.City__IM_City = dataGridView1[9, i].Value.ToString();
                            }
                            // Column 10 is not read. Columns 11 and 12 hold the agent name and
                            // commission percent, and 13 the haste name.
                            if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                            {
                                ObjDef.AgentName__IM_AgentName = dataGridView1[11, i].Value.ToString();
                            }
                            if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                            {
                                ObjDef.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                            }
                            if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                            {
                                ObjDef.HasteName__IM_HasteName = dataGridView1[13, i].Value.ToString();
                            }
                            // Columns 14 and 15 hold the challan number and date, 16 the
                            // transport, 17 the bill amount and 18 the CashCredit text.
                            if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                            {
                                ObjDef.ChallanNo__IM_ChallanNo = dataGridView1[14, i].Value.ToString();
                            }
                            if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                            {
                                ObjDef.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dataGridView1[15, i].Value.ToString());
                            }
                            if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                            {
                                ObjDef.TransportName__IM_Transport = dataGridView1[16, i].Value.ToString();
                            }
                            if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                            {
                                ObjDef.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                            }
                            if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                            {
                                ObjDef.CashCredit__IM_CashCredit = dataGridView1[18, i].Value.ToString();
                            }
                            // Columns 19 to 22 carry the four charge amounts. Columns 23 to 25 are
                            // not read.
                            if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                            {
                                ObjDef.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                            }
                            if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                            {
                                ObjDef.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                            }
                            if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                            {
                                ObjDef.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                            }
                            if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                            {
                                ObjDef.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                            }
                            if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                            {
                                // The same column 26 value fills both Rate and ReceivedAmount.
                                ObjDef.Rate__IT_Rate = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                                ObjDef.ReceivedAmount = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                            }
                            // Column 28 gives the pending amount. Columns 27 and 29 are not read.
                            if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                            {
                                ObjDef.PendingAmount = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }
                            // Columns 30 to 35 are copied as text: bale number, number of bales,
                            // delivery place, two remarks and RcvdChallan.
                            if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                            {
                                ObjDef.BaleNo__IM_BaleNo = dataGridView1[30, i].Value.ToString();
                            }
                            if (dataGridView1[31, i].Value != null && dataGridView1[31, i].Value.ToString() != "")
                            {
                                ObjDef.NoOfBale__IM_NoOfBale = dataGridView1[31, i].Value.ToString();
                            }
                            if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                            {
                                ObjDef.DeliveryAt__IM_DeliveryAt = dataGridView1[32, i].Value.ToString();
                            }
                            if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                            {
                                ObjDef.Remarks1__IM_Remarks1 = dataGridView1[33, i].Value.ToString();
                            }
                            if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                            {
                                ObjDef.Remarks2__IM_Remarks2 = dataGridView1[34, i].Value.ToString();
                            }
                            if (dataGridView1[35, i].Value != null && dataGridView1[35, i].Value.ToString() != "")
                            {
                                ObjDef.RcvdChallan__IM_RcvdChallan = dataGridView1[35, i].Value.ToString();
                            }
                            if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                            {
                                // Payment days from column 36 must be a whole number, or int.Parse
                                // throws and the catch ends the print.
                                ObjDef.PymtDays__IM_PymtDays =int.Parse( dataGridView1[36, i].Value.ToString());
                            }

                            // ChkWithAddress is stored per row as 'Y' or 'N' in the Visible field
                            // the report reads.
                            if (ChkWithAddress.Checked)
                            {
                                ObjDef.Visible__IM_Visible = 'Y';
                            }
                            else
                            {
                                ObjDef.Visible__IM_Visible = 'N';
                            }
                            lstRptInvoice.Add(ObjDef);
                        }
                    }
                }

                // Checked after the loop, so nothing is inserted when no visible row was ticked.
                if (NoOfRecordsSelect <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // All rows go to the data layer in one call after the loop, so a failure on any
                // row means none are inserted. The earlier Delete_rpt_invoice call has already run
                // by then.
                Program.ObjInvoiceDL.inset_data_into_rpt_invoice(lstRptInvoice);

                ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                rptViewer.ReportName = "InvoiceListNew.rpt";
                // Any cmbPrintList text other than the two summaries falls back to
                // InvoiceListNew.rpt.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptViewer.ReportName = "CustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptViewer.ReportName = "AgentWiseSummary.rpt";
                }

                rptViewer.ReportPath = Program.oGlobal.RptPath;
                // The count of 3 is passed although only ar[0] is filled in the ten-slot array.
                rptViewer.ParameterFieldCount = 3;

                    string[] ar = new string[10];
                    // The machine id is the first report argument, which lets the report pick this
                    // machine's rows from the shared table.
                    ar[0] = Program.oGlobal.MacId.ToString();
                    if (!chkPrintPreview.Checked)
                    {
                        // Direct print uses rptViewer.ReportName, so the summary choice above
                        // applies to both printing and preview.
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptViewer.ReportName, Program.oGlobal.RptPath, 3, ar);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        rptViewer.Show();
                    }

                    int cnt = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < cnt; i++)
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
        /// Sends the ticked invoice ids straight to the reports as comma-separated text, with no
        /// report table. A pair of report files is chosen from cmbPrintList: one for ordinary rows
        /// and one for rows marked "reference".
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "";
                string strIdsRef = "";
                DateTime fromDate;
                DateTime toDate;
                // These dates feed only the Header text. The Todate parameter reads
                // amPeriod.ToDate again.
                fromDate = amPeriod.FromDate;
                toDate = amPeriod.ToDate;

             
                // Arrays are sized to Rows.Count - 1 because the last grid row is the new-row
                // placeholder; ct plus cf together never exceed the number of ticked data rows.
                int totalRows = dataGridView1.Rows.Count - 1;
                int ct = 0;
                int cf = 0;
                long[] TransId = new long[totalRows];
                long[] TransIdRef = new long[totalRows];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // The tick test comes first, so an unticked row is never checked for
                    // visibility or the reference marker.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long invoiceId = 0;
                        if (dataGridView1.Rows[i].Visible) //ONLY GO INTO UPDATION WHEN FILTERING IS OFF
                        {
                            // Rows whose column 5 holds the literal "reference" are routed to the
                            // second report (ReportName1) instead of the main one, so one click
                            // can open two viewers.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                // long.Parse throws if IM_Id is empty, and the catch then abandons
                                // the whole print.
                                invoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIdsRef = strIdsRef + invoiceId.ToString() + ",";
                                TransIdRef[cf] = invoiceId;
                                cf = cf + 1;
                            }
                            else
                            {
                                invoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + invoiceId.ToString() + ",";
                                TransId[ct] = invoiceId;
                                ct = ct + 1;
                            }
                        }
                    }
                }
                // The empty first branch lets the method go on when either list has ids. The
                // warning shows only when both are empty.
                if (ct > 0 || cf > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Drops the trailing comma, so ids 101, 102 become "101,102" for the strIds1
                // report parameter.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                if (strIdsRef.Length > 0)
                {
                    // The reference ids are trimmed the same way, for the strIds1 of the second
                    // report. For example, "7,9," becomes "7,9".
                    strIdsRef = strIdsRef.Substring(0, strIdsRef.Length - 1);
                }


                string HeaderVisible = "Y"; 
                    if (ChkWithAddress.Checked)
                    {
                        HeaderVisible = "Y";
                    }
                    else
                    {
                        HeaderVisible = "N";
                    }
                // PymtDaysFlag is "Y" or "N" from chkWithPymtDays. Only the main report receives
                // it.
                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }

                string ReportName = "";
                string ReportName1 = "";
                // The defaults are the plain invoice list and the reference list. Each
                // cmbPrintList choice below replaces one or both names.
                ReportName = "rptInvoiceList.rpt";
                ReportName1 = "OPReferenceList1.rpt";
                
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    ReportName = "rptCustomerWiseSummary.rpt";
                    ReportName1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    ReportName = "rptAgentWiseSummary.rpt";
                    ReportName1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    ReportName = "rptCustDueList.rpt";
                    ReportName1 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    // This choice leaves ReportName1 at "OPReferenceList1.rpt", so reference rows
                    // still print with the default reference list.
                    ReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    ReportName = "rptCustDueListL.rpt";
                    ReportName1 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    ReportName = "rptAgentWiseDueList.rpt";
                    ReportName1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    ReportName = "AgentCustSummary1.rpt";
                    ReportName1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    ReportName = "AgentSummary1.rpt";
                    ReportName1 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    // Both commission choices use the same file for ordinary and reference rows.
                    // Reference rows therefore open that report a second time, with only three
                    // parameters.
                    ReportName = "AgentCommOutStanding.rpt";
                    ReportName1 = "AgentCommOutStanding.rpt";
                    
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    ReportName = "CommissionBillSummary.rpt";
                    ReportName1 = "CommissionBillSummary.rpt";
                }

                // ToShortDateString follows the machine's culture, so the header text changes with
                // regional settings.
                string Header = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();

                // This variable is reassigned below for the reference report, after the first
                // viewer has already been shown.
                ABM_6.Reports.Master.rptViewer rptViewer = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> Parameter = new List<AmisysItem>();

                    // The main report opens when any id was collected; the reference report below
                    // checks its own list.
                    if (strIds.Length > 0)
                    {
                        rptViewer.ReportName = ReportName;
                        rptViewer.ReportPath = Program.oGlobal.RptPath;
                        Parameter.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0)); 
                        Parameter.Add(new AmisysItem("strIds1", 0, strIds, 0));
                        Parameter.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                        // OrderBy is always "D", and CurrentYear comes from Program.CurrentYear.
                        Parameter.Add(new AmisysItem("OrderBy", 0, "D", 0));
                        Parameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                        Parameter.Add(new AmisysItem("Header", 0, Header, 0));
                        // The report receives the period end date as "yyyy-MM-dd" text under the
                        // name Todate, even though the local variable is called fromdate.
                        string fromdate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                        Parameter.Add(new AmisysItem("Todate", 0, fromdate.ToString(), 0));
                        // HeaderName is always "CUSTOMER DUE LIST", whichever report was chosen.
                        string newHeader = "CUSTOMER DUE LIST";
                        Parameter.Add(new AmisysItem("HeaderName", 0, newHeader, 0));
                        string BankAccIds = "";
                        // Bank and cash group numbers are joined with a comma and resolved to
                        // account ids for the report's BankAccIds parameter.
                        BankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                        Parameter.Add(new AmisysItem("BankAccIds", 0, BankAccIds , 0));
                        // CommIds carries the commission account id as text.
                        Parameter.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                       
                        rptViewer.ParameterList = Parameter;
                        rptViewer.Show();
                    }
                    // Opens a second, separate viewer with its own parameter list; only
                    // HeaderVisible, strIds1 and CurrentYear are passed to the reference report.
                    if (strIdsRef.Length > 0)
                    {
                        rptViewer = new ABM_6.Reports.Master.rptViewer();
                        rptViewer.ReportName = ReportName1;
                        rptViewer.ReportPath = Program.oGlobal.RptPath;
                        Parameter = new List<AmisysItem>();
                        Parameter.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                        Parameter.Add(new AmisysItem("strIds1", 0, strIdsRef, 0));
                        Parameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                        rptViewer.ParameterList = Parameter;
                        rptViewer.Show();
                    }
                    // At least one viewer has been opened by this point, because at least one id
                    // string is not empty. The ticks are then cleared for the next print.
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
    }
}

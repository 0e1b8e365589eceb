/*
 * Lists invoices in dataGridView1 and refilters the list as the user changes the account filter,
 * period, city, transport, sales and paid-type inputs, most of which call Fill_InviceGridView to
 * reload the grid. Column 0 of the grid is a tick column, and each row carries its invoice id in
 * the IM_Id column. The action handlers (LR number update, invoice list printing, agent reports,
 * SMS file export) read the ticked or current rows' ids, hand them to a dialog, a report viewer or
 * the data layer, and then clear the ticks. The form-level fields GvId, intRow, FilterFlag and
 * LogMessage are shared between handlers. Each method with a body catches its own exceptions,
 * shows the composed message, writes it to the exception log and returns without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_Account.Defination;
using ClassLibrary1;
using System.Data.OleDb;
using System.IO;
using ABM6_Invoice.Defination;
using ABM6_Account;



namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALRALINList : Form
    {
        #region Method

        /// <summary>
        /// Rebuilds the user combo from Program.lstUser, adding one item per user with the user
        /// name as text and the user id as value.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                // Clearing first lets this run again without duplicating entries. With an empty
                // lstUser only the placeholder remains.
                CmbUser.Items.Clear();
                // Index 0 is the "User" entry with id 0 and is selected by default.
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem((Program.lstUser[i].User__UM_User).ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }

                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". The same pattern is used in each catch block below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Resets the account lookup to id 0 and empty text, so an account picked under one filter
        /// type does not stay selected after switching to another type.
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
        /// Sets up the alstFilter lookup: position, size, company object and section name, then the
        /// account group to list. GrpNo is set only for "Customer", "Agent" and "Haste". For any
        /// other cmbFilter text it keeps whatever value it held before.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // Offsets place the lookup list relative to gbWork. GrpNo limits it to the account
                // group matching the filter type.
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";

                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = (Program.oGlobal.GrpCustomer).ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = (Program.oGlobal.GrpAgent).ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = (Program.oGlobal.GrpHaste).ToString();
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
        /// Picking an account in the lookup reloads the grid at once, with no FilterFlag check.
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
        /// Does not reload the grid; it only constrains amPeriod.Period while chkshowLastyer is
        /// ticked. With the box unticked, the chosen period stands.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                // When "show last year" is ticked, any period change is forced back to month-wise.
                if (chkshowLastyer.Checked == true)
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

        /// <summary>
        /// Ticks or unticks every data row to match chkSelectAll. Other methods set
        /// chkSelectAll.Checked = false directly, which does not raise Click, so those methods
        /// clear the ticks with their own loops.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int gridrowcount;
                int i;

                // On Click, Checked already holds the new state, so Checked == true means the user
                // has just ticked the box.
                if (chkSelectAll.Checked == true)
                {

                    // With an empty grid, gridrowcount - 1 is -1 and neither loop runs.
                    gridrowcount = dataGridView1.Rows.Count;

                    // Stops one short of Rows.Count to leave the trailing new-row placeholder
                    // unticked.
                    for (i = 0; i < gridrowcount - 1; i++)
                    {
                        // The value 1 is later read with Convert.ToBoolean, which turns it into
                        // true. 0 reads as false.
                        dataGridView1[0, i].Value = 1;
                    }

                }
                else if (chkSelectAll.Checked == false)
                {
                    gridrowcount = dataGridView1.Rows.Count;
                    for (i = 0; i < gridrowcount - 1; i++)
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
        /// Picks one invoice id into GvId and opens frmUpdateLRNo in "Edit" mode for it. Then it
        /// refreshes the grid and clears every tick.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                int vcnt = 0;
                int i;

                // With CurrentRowFlag "T", exactly one ticked row is required. Otherwise the
                // current row is used, and the trailing new row is ignored.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // vcnt and GvId are passed by reference to receive the number of ticked rows
                    // and the id used for the dialog.
                    Get_Selected_Invoices(ref vcnt, ref GvId);

                    // On a wrong count every tick is cleared before returning, so the user starts
                    // the selection again.
                    if (vcnt > 1 || vcnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // This loop runs over every row, including the last, unlike the loops in
                        // chkSelectAll_Click.
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }

                        dataGridView1.Focus();
                        // Returns focus to the tick cell of the current row so the user can tick
                        // again.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no current row, the button does nothing and shows no message.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last grid row is the empty new-row placeholder and has no IM_Id.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // IM_Id is parsed with long.Parse, so a non-numeric cell value throws, and
                        // the catch block reports it.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }

                }

                // ShowDialog is modal, so Update_FillGV runs only after the dialog is closed.
                ABM_6.Forms.Invoice.frmUpdateLRNo frmLRNoUpdate = new ABM_6.Forms.Invoice.frmUpdateLRNo();
                frmLRNoUpdate.SaveFlag = "Edit";
                frmLRNoUpdate.Flag = "N";
                frmLRNoUpdate.ItemId = Convert.ToInt64(GvId.ToString());
                frmLRNoUpdate.ShowDialog();

                // The grid is refilled after the dialog closes so the edited LR number shows.
                Update_FillGV();

                // Ticks are cleared after the refill, so no row stays selected for the next
                // action.
                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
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

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (13) acts as Tab to move between fields.
                if (e.KeyChar == 13)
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
        /// Each key press in txtTransport opens the Transport picker, built from keyword list 12.
        /// The same number feeds intKeyNo and FillList.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string originalValue = txtTransport.Text.ToString();
                AmisysItem strSelectedText = null;

                MDI.frmList alst = new MDI.frmList();

                alst.strKeyCode = "Transport";
                alst.Text = "Transport";
                alst.intKeyNo = 12;

                // Key codes 65 to 90 are the letters A to Z. A typed letter seeds the list's
                // search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    //chars A to Z
                    alst.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstVat = new List<Keyword>();

                // Each keyword becomes an AmisysItem with KeyValue as its text and GrpNo as its
                // value. The picker shows these items.
                lstVat = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < lstVat.Count; i++)
                {
                    items.Add(new AmisysItem(lstVat[i].KeyValue__Z_KeyValue, lstVat[i].GrpNo__Z_GrpNo));
                }

                alst.Myitems = items;

                alst.X_Axis = gbWork.Location.X + 225;
                alst.Y_Axis = gbWork.Location.Y - 5;
                alst.W_Width = 300;
                alst.H_Height = 350;

                // The picker is told whether Enter opened it, as opposed to a letter or another
                // key.
                if (e.KeyCode == Keys.Return)
                    alst.EnterKeyPressed = true;
                else
                    alst.EnterKeyPressed = false;


                alst.ShowDialog();

                // After the modal picker closes, the chosen item's text is written to
                // txtTransport. Its TextChanged handler then refills the grid.
                strSelectedText = alst.SelItem;
                // SelItem is read without a null check. If the list closes with no selection, this
                // throws and the catch below reports it.
                txtTransport.Text = strSelectedText.Text;

                // Tab moves focus on, so the KeyDown does not reopen the list straight away.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceVALRALINList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter anywhere on the form reapplies the filters and reloads the grid.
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
        /// Prints the invoice list through Read_InvoiceData_ToPrint with the "InvoiceList" choice,
        /// then clears the select-all box and every tick.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                   Read_InvoiceData_ToPrint("InvoiceList");
              
                // The clearing loop covers every row, including the last.
                int gridrowcount = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int i = 0; i < gridrowcount; i++)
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
        /// Splits the ticked, visible rows into main and reference invoices. Each group becomes a
        /// comma-separated id list, and a report pair is chosen from cmbPrintList. One viewer opens
        /// for each non-empty list. Example: ticked IM_Id 15 and 20, plus 12 with "reference" in
        /// column 5, give strIds "15,20" and strIds1 "12", so two viewer windows open.
        /// </summary>
        public void Print_InvoiceListNew()
		{
            try
            {
                string strIds = "";
                string strIds1 = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
				int rows = dataGridView1.Rows.Count-1;
			    int cnt = 0;
                int cnt1 = 0;
                // Both arrays are sized to the grid rows minus the trailing new-row placeholder.
                // At most that many ticked visible rows can be collected.
                long[] itemlist = new long[rows];
                long[] itemlist1 = new long[rows];
              
                // The loop also reaches the trailing placeholder row. Its empty tick cell gives
                // Convert.ToBoolean(null), which is false, so that row is skipped.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
					// Only ticked rows that are also visible count. Rows hidden by a filter are
					// skipped even when ticked.
					if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
						long Id = 0;

						if (dataGridView1.Rows[i].Visible == true)
                        {

                            // Column 5 holding "reference" sends the invoice to the reference
                            // report (strIds1). Every other ticked row goes to the main report
                            // (strIds).
                            if (dataGridView1[5, i].Value != null && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds1 = strIds1 + Id.ToString() + ",";

                                itemlist1[cnt1] = Id;
                                cnt1++;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Id.ToString() + ",";

                                itemlist[cnt] = Id;
                                cnt++;
                            }
                        }
                    }

					}
  

                // When neither list collected an id, the warning is shown and the method returns
                // with the ticks left as they were, and no viewer opens.
                if (cnt > 0 || cnt1 > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Drops the trailing comma: "15,20," becomes "15,20".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }


                // HeaderVisible is "Y" only when chkWithAddress is ticked. Both reports receive
                // it.
                string strShHeader = "Y";
                if (chkWithAddress.Checked)
                {
                    strShHeader = "Y";
                }
                else
                {
                    strShHeader = "N";
                }

                // PymtDaysFlag is "Y" only when chkWithPymtDays is ticked. Only the main report
                // receives it.
                string pymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    pymtDaysFlag = "Y";
                }
                else
                {
                    pymtDaysFlag = "N";
                }

                string rptName = "";
                string rptname1 = "";

                rptName = "rptInvoiceList.rpt";
                rptname1 = "OPReferenceList1.rpt";
                
                // Unmatched choices, including "InvoiceList", keep the default rptInvoiceList and
                // OPReferenceList1 pair.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptName = "rptCustomerWiseSummary.rpt";
                    rptname1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptName = "rptAgentWiseSummary.rpt";
                    rptname1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    rptName = "rptCustDueList.rpt";
                    rptname1 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    rptName = "rptCustDueListL.rpt";
                    rptname1 = "OPrptCustomerDueListL.rpt";
                }

                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    rptName = "rptAgentWiseDueList.rpt";
                    rptname1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rptName = "AgentCustSummary1.rpt";
                    rptname1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    rptName = "AgentSummary1.rpt";
                    rptname1 = "OPAgentSummary1.rpt";
                }

                // ToShortDateString follows the current culture, so the header's date format
                // depends on the machine's regional settings.
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                ABM_6.Reports.Master.rptViewer oform = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> lst = new List<AmisysItem>();

                // A single id is at least one digit long, so this test passes whenever any main
                // invoice was ticked.
                if (strIds.Length > 0)
                {
                    oform.ReportName = rptName;
                    oform.ReportPath = Program.oGlobal.RptPath;

                    // The main report receives the ids under the parameter name "strIds1", the
                    // same name the reference report uses for its own ids.
                    lst.Add(new AmisysItem("HeaderVisible", 0, strShHeader, 0));
                    lst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    lst.Add(new AmisysItem("PymtDaysFlag", 0, pymtDaysFlag, 0));
                    // Sort order and HeaderName are fixed values here, whichever report
                    // cmbPrintList selects.
                    lst.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    lst.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    lst.Add(new AmisysItem("Header", 0, Header, 0));

                    string HeaderName = "CUSTOMER DUE LIST";

                    lst.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));

                    oform.ParameterList = lst;

                    // Show is non-modal, so the method continues and clears the ticks while the
                    // viewer windows stay open.
                    oform.Show();

                }

                //Reference invoices
                if (strIds1.Length > 0)
                { 
                    // Reference invoices open in a second viewer, so one print can show two report
                    // windows.
                    oform = new ABM_6.Reports.Master.rptViewer();

                    oform.ReportName = rptname1;
                    oform.ReportPath = Program.oGlobal.RptPath;

                    // The reference report gets a fresh list with three parameters. PymtDaysFlag,
                    // OrderBy, Header and HeaderName are not passed to it.
                    lst = new List<AmisysItem>();
                    lst.Add(new AmisysItem("HeaderVisible", 0, strShHeader, 0));
                    lst.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    lst.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                    oform.ParameterList = lst;

                    oform.Show();

                }

                // Ticks are cleared only on this path. The early return for an empty selection
                // leaves them as they were.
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
        /// Builds and shows the agent-wise customer report for the agent chosen in alstagent over
        /// the amPeriod range. The steps run in order: clear the report rows, fill them, then open
        /// the viewer with MacId.
        /// </summary>
        public void Print_AgentWiseCustListDetail()
        {
            try
            {
                // SelId 0 means no agent is chosen, the same value cmbFilter_SelectedIndexChanged
                // resets the filter lookup to.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Select Agent");
                    alstagent.Focus();
                    return;
                }

                // Rows for this MacId are cleared first so the report, filtered by MacId, shows
                // only this run's data.
                int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(Program.oGlobal.MacId);

                InvoiceFilter obj = new InvoiceFilter();

                obj.AgentId = alstagent.SelId;
                obj.FromDate = amPeriod.FromDate;
                obj.ToDate = amPeriod.ToDate;
                obj.Flag = "F";

                // The Flag is "T" only for the Detail choice of cmbPrintList. Otherwise it stays
                // "F".
                if (cmbPrintList.Text == "AgentWise CustList-Detail")
                {
                    obj.Flag = "T";
                }


                // The fill uses the agent, the date range and the Flag. It has to run before the
                // viewer opens so the report reads this run's rows.
                Program.ObjInvoiceDL.ReadALL_Print_AgentWiseCustListDetail_VALRALIN(obj);

                string Header = "From :  " + obj.FromDate.ToShortDateString() + "   To :  " + obj.ToDate.ToShortDateString();
                
                ABM_6.Reports.Master.rptViewer oform = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> lst = new List<AmisysItem>();

                // The report file is the same for both Flag values, so only the data written above
                // differs between the summary and the Detail choice.
                oform.ReportName = "AgentCustSummary1.rpt";
                oform.ReportPath = Program.oGlobal.RptPath;           

                lst.Add(new AmisysItem("Header", 0, Header, 0));
                lst.Add(new AmisysItem("HeaderVisible", 0, "Y", 0));
                    // MacId is passed as text and is the value the report filters its rows by.
                    lst.Add(new AmisysItem("MacId", 0, Program.oGlobal.MacId.ToString(), 0));

                    

                    oform.ParameterList = lst;

                    oform.Show();
         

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


        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid refills only when FilterFlag is "T", so combo changes can be made
                // without reloading.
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
        /// Follows the same FilterFlag rule as cmbSales_SelectedIndexChanged.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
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
        /// Writes due data for one customer or agent over the amPeriod range, then opens
        /// AgentDueList.rpt in a customer report viewer.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string alstflag = "";
                long SelId = 0;

                // Clears with id 0 here, while the report below is given MacId as its first
                // parameter.
                int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Any filter other than "Customer" uses the agent list selection and flag "A".
                if (cmbFilter.Text == "Customer")
                {
                    // Flag "C" pairs with the filter lookup's selected account. Flag "A" pairs
                    // with the agent lookup's selection.
                    alstflag = "C";
                    SelId = alstFilter.SelId;
                }
                else
                {
                    alstflag = "A";
                    SelId = alstagent.SelId;
                }
                // The insert must finish before the viewer is shown, because the report reads the
                // rows this call writes.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(SelId, alstflag, amPeriod.FromDate, amPeriod.ToDate);

                Reports.Master.rptViewerCustomer oform = new Reports.Master.rptViewerCustomer();

                oform.ReportName = "AgentDueList.rpt";
                oform.ReportPath = Program.oGlobal.RptPath;

                // The viewer is told of three parameter fields, and only the first, MacId as text,
                // is assigned here.
                oform.ParameterFieldCount = 3;
                oform.item[0] = Program.oGlobal.MacId.ToString();              

                oform.Show();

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
        /// Reloads on every text change, with no FilterFlag check, including the change made when a
        /// city is picked in txtCity_KeyDown.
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
        /// Opens the City picker from keyword list 2, in the same way as txtTransport_KeyDown.
        /// Unlike that method, it does not set EnterKeyPressed.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem strSelectedText = null;

                MDI.frmList alst = new MDI.frmList();

                alst.strKeyCode = "City";
                alst.Text = "City";
                alst.intKeyNo = 2;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    //chars A to Z
                    alst.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstVat = new List<Keyword>();

                lstVat = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < lstVat.Count; i++)
                {
                    items.Add(new AmisysItem(lstVat[i].KeyValue__Z_KeyValue, lstVat[i].GrpNo__Z_GrpNo));
                }

                alst.Myitems = items;

                alst.X_Axis = gbWork.Location.X + 710;
                alst.Y_Axis = gbWork.Location.Y - 30;
                alst.W_Width = 300;
                alst.H_Height = 350;

                // The picker is modal, so the text assignment below waits until it closes.
                alst.ShowDialog();

                strSelectedText = alst.SelItem;
                // Setting the text raises TextChanged, which refills the grid.
                txtCity.Text = strSelectedText.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both amount boxes share KeyPressValidation. The field itself is passed by
                // reference.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through only digits (48 to 57), backspace (8) and, when the box has no "." yet, the
        /// point (46). Setting Handled to true drops the key. Example: with "12.5" in the box, "7"
        /// is accepted but a second "." is dropped. With "12" in the box, "." is accepted. A "-" is
        /// always dropped, so negative amounts cannot be typed.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Digits and backspace are always allowed. A "." is allowed only while the box has
                // none, so at most one decimal point can be typed.
                if (t.Text.Contains("."))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && e.KeyChar != 8)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && e.KeyChar != 8 && e.KeyChar != 46)
                        e.Handled = true;
                    else
                        e.Handled = false;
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
        /// Reloads on every text change, with no FilterFlag check, including the change made when a
        /// transport is picked from the list.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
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

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Collects the ticked invoice ids and reads the matching invoices and accounts. For each
        /// invoice it fills in an SMS template and writes a one-line CSV file with the mobile
        /// number and the text into the SMS folder next to the application.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int gridrowcount = dataGridView1.Rows.Count;
                string strIds = "";
                int vcnt = 0;

             
                // Unlike Print_InvoiceListNew, hidden rows are included here, because only the
                // tick is checked.
                for (int i = 0; i < gridrowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + Id.ToString() + ",";
                        vcnt++;
                    }
                }
                if (vcnt > 0)
                {
                    // Drops the trailing comma, so ids 15 and 20 become "15,20".
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }

                List<ABM6_Account.Account> lstacc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstinvs = new List<ABM6_Invoice.Defination.Invoice>();


                // With nothing ticked, the method ends without any message and without writing
                // files.
                if (strIds != "")
                {
                    lstinvs = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstacc, strIds);


                    for (int i = 0; i < lstinvs.Count; i++)
                    {
                        string SMStext = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The company ini value under [SMS] SMS1 takes precedence. SMStext is used
                        // only when that key is absent.
                        string smsconfig = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMStext);

                        // lstacc is read by the same index as lstinvs. ReadAll_SelectedCustomerNum
                        // has to fill both lists in matching order and length.
                        string strmobNos = lstacc[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                 
                        // A template with no "@" skips the loop, and the line becomes "mobile,"
                        // followed by the whole template.
                        bool smsflag = smsconfig.Contains("@");
                        int cntcheck = 0;

                        // Trace with template "Bill @Invno due @Cmpname" and invoice number 42.
                        // The first pass copies "Bill ", replaces "@Invno" with "42 " and leaves "
                        // due @Cmpname". The second pass copies " due ", and the remaining
                        // "@Cmpname" becomes the company name. Result: "mobile,Bill 42  due
                        // <company>". There are two spaces after 42, because an inserted value
                        // carries its own space and the template's space is kept too.
                        while (smsflag == true)
                        {
                            string strins = "";
                            // Builds the message in strmobNos, which starts as "mobile," so each
                            // file line is the number, a comma, then the text. Each pass copies
                            // the literal text before the next "@" and then handles one
                            // placeholder.
                            int indx = smsconfig.IndexOf("@");
                            strins = smsconfig.Substring(0, indx);
                            strmobNos = strmobNos + strins;
                            smsconfig = smsconfig.Substring(indx);

                            // The placeholder ends at the first space after "@", or at the end of
                            // the template.
                            int spceind = smsconfig.IndexOf(" ");
                            if (spceind < 0) spceind = smsconfig.Length;
                            if (spceind > 0)
                            {
                                strins = smsconfig.Substring(0, spceind);

                                // Placeholder names are matched case-sensitively, so "@invamt"
                                // must stay lower-case and "@Invno" and "@Invdate" capitalised.
                                // Any other "@" word is copied as it stands.
                                if (strins == "@Invno")
                                {
                                    strmobNos = strmobNos + lstinvs[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    smsconfig = smsconfig.Substring(spceind);
                                }
                                else if (strins == "@Invdate")
                                {
                                    strmobNos = strmobNos + lstinvs[i].Date__IM_Date.ToShortDateString() + " ";
                                    smsconfig = smsconfig.Substring(spceind);
                                }
                                else if (strins == "@invamt")
                                {
                                    strmobNos = strmobNos + lstinvs[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    smsconfig = smsconfig.Substring(spceind);
                                }
                                else if (smsconfig != "@Cmpname")
                                {
                                    strmobNos = strmobNos + strins;
                                    smsconfig = smsconfig.Substring(spceind);
                                }
                                // "@Cmpname" is replaced only when it is the whole remaining
                                // template, so it must be the last token; elsewhere it is copied
                                // as it stands.
                                if (smsconfig == "@Cmpname")
                                {
                                    smsconfig = "";
                                    strmobNos = strmobNos + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (smsconfig == "@Cmpname")
                                {
                                    smsconfig = "";
                                    strmobNos = strmobNos + Program.CmpName.ToString();
                                }
                            }

                            // The loop ends only once no "@" is left; the text after the last
                            // placeholder is added below. cntcheck is counted but never limits
                            // the loop.
                            smsflag = smsconfig.Contains("@");
                            cntcheck++;
                        }
                        strmobNos = strmobNos + smsconfig;

                        // The folder is resolved from the application's base directory, not the
                        // current working directory.
                        string currDirectory = AppDomain.CurrentDomain.BaseDirectory;

                        // Outbox is created only when the SMS folder itself is new. An existing
                        // SMS folder without Outbox is left as it is.
                        if (!Directory.Exists(currDirectory + @"\" + "SMS"))
                        {
                            Directory.CreateDirectory(currDirectory + @"\" + "SMS");

                            if (!Directory.Exists(currDirectory + @"\" + "SMS" + @"\" + "Outbox"))
                            {
                                Directory.CreateDirectory(currDirectory + @"\" + "SMS" + @"\" + "Outbox");
                            }
                        }


                        // Example: 5 Mar 2024 at 09:07:03 gives "20240305_090703". Since the stamp
                        // has one-second resolution, two invoices with the same InvNo written in
                        // the same second share a path, and FileMode.Create overwrites the first
                        // file.
                        string strDate = System.DateTime.Now.Date.Year + System.DateTime.Now.Date.Month.ToString("00") + System.DateTime.Now.Date.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");
                        // Files are written directly under "SMS", not "SMS\Outbox". BaseDirectory
                        // normally ends with a separator, so no "\" is added here.
                        string filePath = currDirectory + "SMS" + @"\" + Program.CmpCode.ToString() + "_" + strDate + "_" + lstinvs[i].InvNo__IM_InvNo.ToString() + ".csv";
                    

                        // FileMode.Create makes a new file or truncates an existing one. Closing
                        // the StreamWriter also closes the FileStream beneath it.
                        FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                        StreamWriter m_streamWriter = new StreamWriter(fs);
                        m_streamWriter.WriteLine(strmobNos); 
                        m_streamWriter.Close();

                        
                    }

                    // Shown once after all files are written, including when the data layer
                    // returned no invoices.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

	}
}

/*
 * Shows the accounts that ReadAllNagativeLedger returns in a read-only grid, filtered by an
 * account group and a sub group, with a total row, and prints them through a report. On load, the
 * grid layout is applied and the group combo is filled. Selecting its first real group fills the
 * sub group combo, whose own selection fills the grid, so one load runs the whole chain. Filter,
 * Enter and a sub group change re-run the same grid fill. Printing copies the grid rows, except
 * the last, into report ledger records keyed by the machine id and opens the report viewer with
 * that id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Account;
using ABM6_Reports.DataLayer;
using ABM6_Reports.Defination;
using ABM_6.Reports.Master;


namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmNagativeLedger : Form
    {
        #region Global Variable 
        /// <summary>
        /// Data layer built when the form is constructed, from the program-wide connection and
        /// global objects; both the grid fill and the print path go through it.
        /// </summary>
        LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Scratch text shared by every catch block, which builds the error line, shows it and
        /// writes it to the exception log.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Running sum of the closing amounts shown in the grid; FillGV resets it on each call, so
        /// repeated fills do not add to the previous total.
        /// </summary>
        double TotalDebit = 0;
        #endregion Global Variable 

        #region 1: Constructor 
        public frmNagativeLedger()
        {
            InitializeComponent();
        }
        #endregion
        #region 2: Form KeyPress & Load Event 
        private void frmNagativeLedger_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                // Escape closes the form through the Cancel button's click handler.
                CancelButton = btnCancel;
                // Order matters: Fill_ComboGroup selects a group, which sets off the sub group
                // fill and then FillGV, and FillGV writes to grid columns by index up to 11. The
                // grid layout from AddColumn must therefore be applied first.
                AddColumn();
                Fill_ComboGroup();
                
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        public void Fill_ComboGroup()
        {
            try
            {
                List<AccountGroup> GroupList = new List<AccountGroup>();
                GroupList = Program.ObjAccountDL.ReadAllGroup();

                // The "All" entry carries value 0 and an empty third field. When it is selected,
                // FillGV passes an empty group id and, through the sub group, account id 0.
                cmbGroup.Items.Add(new AmisysItem("-------   All   -------", 0, "", 0));

                if (GroupList.Count > 0)
                {
                    for (int i = 0; i < GroupList.Count; i++)
                    {
                        // The account type becomes the item's third field, which FillGV later
                        // reads back as the group id for the query.
                        string Group2 = GroupList[i].AccType__AM_AccType.ToString();
                         cmbGroup.Items.Add(new AmisysItem(GroupList[i].Name__AM_AccName.ToString(),
                            GroupList[i].Id__AM_AccId, Group2,0));
                    }
                    // Setting Text on a drop-down list picks the matching item. Index 1 is the
                    // first real group, not "All", and the resulting index change calls
                    // Fill_ComboSubGroup.
                    cmbGroup.Text = cmbGroup.Items[1].ToString();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_ComboSubGroup()
        {
            try
            {
                long Id = ((AmisysItem)cmbGroup.SelectedItem).Value;
                // The sub groups are looked up by the first character of the selected group's
                // display text, not by its id. For example, a group shown as "Sundry Debtors"
                // queries with "S", and the "All" entry queries with "-".
                string _Text2 = ((AmisysItem)cmbGroup.SelectedItem).Text.Substring(0, 1);
                // Cleared first so each group change replaces the list rather than appending to
                // the previous group's sub groups.
                cmbSubGroup.Items.Clear();

                List<AccountGroup> GroupList = new List<AccountGroup>();
                GroupList = Program.ObjAccountDL.ReadAllUnderGroup(_Text2);

                cmbSubGroup.Items.Add(new AmisysItem("-------   All   -------", 0, "", 0));
                if (GroupList.Count > 0)
                {
                    for (int i = 0; i < GroupList.Count; i++)
                    {
                        // Each sub group item holds the account id as its value, "0" as its third
                        // field and the group number as its last field. FillGV uses only the
                        // value.
                        cmbSubGroup.Items.Add(new AmisysItem(GroupList[i].Name__AM_AccName.ToString(),
                            GroupList[i].Id__AM_AccId, "0", GroupList[i].GroupNo__AM_GrpNo));
                    }
                    // Selecting the first real sub group fires cmbSubGroup_SelectedIndexChanged,
                    // which fills the grid for it.
                    cmbSubGroup.Text = cmbSubGroup.Items[1].ToString();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region 3: Events
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_ComboSubGroup();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbSubGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void AddColumn()
        {
            try
            {
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The named layout "NagativeLedger" is applied to the grid. FillGV assumes the
                // resulting column order, writing to indexes 0-6, 10 and 11 and leaving 7-9
                // untouched.
                AmiGridView.SetGridViewList("NagativeLedger", ref dataGridView1);
                dataGridView1.RowHeadersVisible = false;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void FillGV()
        {
            try
            {
                long AccId = 0;
                string GroupId = "";
                // Rows and total are reset together so that a refill shows only the new query's
                // result and sum.
                dataGridView1.Rows.Clear();
                TotalDebit = 0;

                List<Account> AccList = new List<Account>();
                // The group filter is the selected group's account type; the sub group filter is
                // the selected sub group's account id. The "All" entries supply "" and 0.
                GroupId = ((AmisysItem)cmbGroup.SelectedItem).Text2.ToString();
                AccId = Convert.ToInt64(((AmisysItem)cmbSubGroup.SelectedItem).Value.ToString());
                AccList = ObjLedgerDL.ReadAllNagativeLedger(GroupId, AccId);

                for (int i = 0; i < AccList.Count; i++)
                {
                    dataGridView1.Rows.Add();

                    // Column 0 is a 1-based serial number, not a database value.
                    dataGridView1[0, i].Value = (i + 1);
                    dataGridView1[1, i].Value = AccList[i].Id__AM_AccId;
                    dataGridView1[2, i].Value = AccList[i].Code__AM_AccCode;
                    dataGridView1[3, i].Value = AccList[i].Name__AM_AccName;
                    dataGridView1[4, i].Value = AccList[i].GroupName;
                    dataGridView1[5, i].Value = AccList[i].SaveFlag;
                    dataGridView1[6, i].Value = AccList[i].AccDetails.City__AD_City;
                    // The closing amount is stored rounded to two places, and the total below is
                    // summed from this rounded cell text. Closings of 10.456 and 5.004 therefore
                    // show as 10.46 and 5, giving a total of 15.46.
                    dataGridView1[10, i].Value = Math.Round(AccList[i].Closing__AM_Closing, 2);
                    // The sign is stored as text. btnPrint_Click later converts it back to a
                    // single character, which needs it to be exactly one character long.
                    dataGridView1[11, i].Value = AccList[i].ClosingSign__AM_ClosingSign.ToString();
                    TotalDebit += Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                    
                    
                }
                int cnt = dataGridView1.Rows.Count;
                TotalDebit = Math.Round(TotalDebit,2);
                // The grid's last row gets the "Total" label and the summed amount, and is
                // coloured with the program-wide last-row colours. The print loop skips that row
                // for this reason.
                dataGridView1[4, cnt - 1].Value = "Total";
                dataGridView1[10, cnt - 1].Value = Math.Round(TotalDebit, 2);
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
              
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region 4: Key Press
        /// <summary>
        /// The designer sets KeyPreview, so these keys reach the form even while a child control
        /// has focus.
        /// </summary>
        private void frmNagativeLedger_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)// Escape
                {
                    // Reassigns the same Cancel button already set in the Load handler.
                    CancelButton = btnCancel;
                }
                if (e.KeyChar == 13) //'Enter key
                {
                    // Enter re-runs the grid fill with the current combo selections, the same as
                    // the Filter button.
                    FillGV();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region 5: Button click
        /// <summary>
        /// Runs each time the form gains focus, not only once, so the theme, menu and focus below
        /// are reapplied on every return to this form.
        /// </summary>
        private void frmNagativeLedger_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                // The context menu strip belongs to the shared global object. Its items are
                // replaced with this form's single Print entry before it is attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, new System.EventHandler(this.btnPrint_Click));
               
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                cmbGroup.Focus();
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {

                // Earlier report rows stored under this machine id are deleted before the new ones
                // are saved, so the report shows only the current grid.
                int DelRow = ObjLedgerDL.Delete_rpt_ledgerList(Program.oGlobal.MacId);

                List<RptLedger> Ledger = new List<RptLedger>();

                int cnt = dataGridView1.Rows.Count;
                // The loop stops short of the last row of the grid, which holds the
                // total line.
                for (int i = 0; i < cnt-1 ; i++)
                {
                    RptLedger objLedger = new RptLedger();
                    objLedger.MacId__L_MacId = Program.oGlobal.MacId;
                    // Record ids restart at 1 for each print, following the grid row order.
                    objLedger.Id__L_Id = (i + 1);
                    
                    if (dataGridView1[1,i].Value != null)
                    {
                        objLedger.AccId__L_AccId = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    }
                    if (dataGridView1[3, i].Value != null)
                    {
                        objLedger.AccName__L_AccName = dataGridView1[3, i].Value.ToString();
                    }
                    // Every record carries the sub group text as shown in its combo, the same for
                    // all rows.
                    objLedger.Extra__L_Extra = cmbSubGroup.Text.ToString();
                    if (dataGridView1[5, i].Value != null)
                    {
                        objLedger.Type__L_Type = dataGridView1[5, i].Value.ToString();
                        // Only the first character of the column 5 value is kept.
                        objLedger.Type__L_Type = objLedger.Type__L_Type.Substring(0, 1);
                   }
                    if (dataGridView1[10, i].Value != null)
                    {
                        // The single closing amount in column 10 fills both the debit and the
                        // credit field of the record.
                        objLedger.DebitAmt__L_DebitAmt = Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                    }
                    if (dataGridView1[10, i].Value != null)
                    {
                        objLedger.CreditAmt__L_CreditAmt = Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                    }
                    if (dataGridView1[10, i].Value != null)
                    {
                        // Convert.ToChar on a string needs exactly one character; any other length
                        // throws, and the catch below reports it.
                        objLedger.Sign__L_Sign = Convert.ToChar(dataGridView1[11, i].Value.ToString());
                    }
                    objLedger.Extra2__L_Extra2 = "Y";
                    Ledger.Add(objLedger);
                }

                
                // The records are saved before the viewer opens, because the report reads them
                // back by machine id.
                ObjLedgerDL.SaveIntoRptLedger(Ledger);
                string FileName = "";
                FileName = "NagativeLedger.rpt";
           
                 rptViewerCustomer oCustomer = new rptViewerCustomer();         
                oCustomer.ReportName = FileName.ToString();
                oCustomer.ReportPath = Program.oGlobal.RptPath;
                oCustomer.ParameterFieldCount = 3;
                // The machine id is the first report parameter, which ties the report to the rows
                // saved just above.
                oCustomer.item[0] = Program.oGlobal.MacId.ToString();
                oCustomer.Show();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        #endregion
        #region 5: button click event
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The placeholder text is treated as "no search". Any other text, including an
                // empty box, is passed to the grid search.
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Runs after the search, so an empty box first searches with empty text and
                    // then shows the placeholder again.
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmNagativeLedger_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the selection ids kept on the shared global object when this form closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The program-level reference is replaced with a new instance, so the next opening
            // uses a fresh, unloaded form rather than this closed one.
            Program.frmZNagativeLedger = new frmNagativeLedger();
        }


    }
}

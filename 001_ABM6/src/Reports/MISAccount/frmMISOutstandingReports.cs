/*
 * Drives a maximised screen for outstanding and ageing reports. The user picks one report kind
 * from a set of radio buttons, narrows it with party, agent, city, bill-status, group and period
 * filters, and Print hands a report file name and a parameter list to a report viewer. Ageing
 * reports first refill the rpt_invoice work table for this machine through the invoice data layer,
 * then pass a select over that table. The agent-style and party-style due lists instead build long
 * MySQL query texts and pass them to the report as parameters. Defaults are applied once, on first
 * activation, and most radio changes swap the option panels and reload the group combo.
 */
using Weldano;
using ClassLibrary1;
using ExpandableGridView;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Reports.MISAccount
{
    public partial class frmMISOutstandingReports : Form
    {
        #region Decalration
        /// <summary>
        /// Holds the latest error text. Each catch block formats it, shows it in a message box and
        /// writes it to the exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Filter values shared by the print paths. The ageing path replaces it with a new instance
        /// on every print, while the two query builders write into whatever instance is current.
        /// Fields the builders do not set, such as the sales-man ids, therefore keep values from an
        /// earlier ageing print.
        /// </summary>
        InvoiceFilter ObjFilter = new InvoiceFilter();
        /// <summary>
        /// Guards the one-time default setup in the Activated handler. It is set before that setup
        /// runs, so an exception part-way through the setup is not retried on the next activation.
        /// </summary>
        bool blnDefaultsSet = false;
        #endregion

        #region Constructor
        public frmMISOutstandingReports()
        {
            // Builds the controls and wires the handlers declared in the designer part; no filter
            // defaults are applied here, only on the first Activated event.
            InitializeComponent();
        }
        #endregion

        #region Activation
        /// <summary>
        /// Only logs entry and exit; all default setup is done in the Activated handler instead.
        /// </summary>
        private void frmMISOutstandingReports_Load(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Also reached by the Escape key, because the Activated handler registers this button
            // as the form's CancelButton.
            this.Close();
        }

        /// <summary>
        /// Activated fires every time the form regains focus, including on return from a report
        /// viewer. The combos, period and checkboxes below are set only on the first activation,
        /// so the user's choices are kept.
        /// </summary>
        private void frmMISOutstandingReports_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // Theme and user-rights status are applied again on every activation, before the
                // early return, so they run even after the defaults have been set.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                if (blnDefaultsSet) { return; }
                blnDefaultsSet = true;

                // Fills the group combo for whichever report radio is checked. On the first
                // activation that is the designer default, customer ageing, so the list comes from
                // the customer and GrpHaste groups.
                Fill_SubGroupCombo();

                // The query builders compare these texts literally: "Paid Bills" gives R_Clear
                // 'T', "UnPaid Bills" gives 'F', and any other text adds no clear filter. Renaming
                // an item here therefore changes which bills are shown.
                CmbPaidType.Items.Clear();
                CmbPaidType.Items.Add("----All Bills----");
                CmbPaidType.Items.Add("Paid Bills");
                CmbPaidType.Items.Add("UnPaid Bills");
                // CmbPaidType is a DropDownList, so setting Text selects the matching item; the
                // first item means no paid filter.
                CmbPaidType.Text = CmbPaidType.Items[0].ToString();

                // The period starts at the program-wide financial-year bounds.
                amPeriod.FromDate = Program.FromDate;
                amPeriod.ToDate = Program.ToDate;
                // The period passes through DATEWISE before it is set to MONTHWISE, so the final
                // assignment is a change from the previous value whatever the control held before.
                // The month is then set to its all-months entry.
                amPeriod.Period = "DATEWISE";
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                // On-account adjustment and Opening Bill start checked. The Opening Bill
                // checkbox's own handler also resets the period to month-wise with all months when
                // it becomes checked.
                chkOnAcc.Checked = true;
                this.chkshowLastyer.Checked = true;

                // Focus is left on the period control, so the user starts from the date range.
                amPeriod.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // A failure during activation is shown and logged, and the form stays open.
                // Because blnDefaultsSet is already true, the failed steps are not repeated.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Runs before the party grid shows its pick list, so the list matches the report radio
        /// that is checked at that moment.
        /// </summary>
        private void alstCustParty_ShowList()
        {
            try
            {
                // The popup is placed relative to the work group box, 400 to the right and 90
                // down, with a fixed size of 400 by 350. The agent, sales-man and sub-sales-man
                // lists use the same geometry.
                alstCustParty.X_Axis = gbWork.Location.X + 400;
                alstCustParty.Y_Axis = gbWork.Location.Y + 90;
                alstCustParty.W_Width = 400;
                alstCustParty.H_Height = 350;
                // The grid reads its list through the second company connection held by Program.
                alstCustParty.objCmp = Program.MyCmp2;

                // GrpNo sets which account groups the list offers. The two supplier radios give
                // the supplier group and the two worker radios the worker group. Every other
                // radio, including supplier agent and supplier city, gives the customer and
                // GrpHaste groups joined with a comma.
                if (rdSupplierOutstanding.Checked||rdSuppAgingAnalisys.Checked)
                {
                    alstCustParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                }
                else if (rdworkerOutstanding.Checked || rdWorkerAgingAnalisys.Checked)
                {
                    alstCustParty.GrpNo = Program.oGlobal.GrpWorker.ToString();
                }
                else
                {
                    alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpHaste;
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
        /// Configures the agent pick list before it opens. GrpNo joins the supplier-agent and agent
        /// groups with a comma, so one list offers both kinds.
        /// </summary>
        private void alstAgent_ShowList()
        {
            alstAgent.X_Axis = gbWork.Location.X + 400;
            alstAgent.Y_Axis = gbWork.Location.Y + 90;
            alstAgent.W_Width = 400;
            alstAgent.H_Height = 350;
            alstAgent.objCmp = Program.MyCmp2;
            alstAgent.GrpNo = Program.oGlobal.GrpSupplierAgent.ToString()+","+Program.oGlobal.GrpAgent.ToString();
        }
        /// <summary>
        /// Any key pressed in the city box opens the city keyword list as a modal dialog, and the
        /// chosen keyword becomes the box's text.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;

                // Key values 65 to 90 are the letter keys A to Z. Only those keys seed the list's
                // search text with the key name, so a digit or an arrow key opens the list with no
                // search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> PartyKeywordItem = new List<ABM6_Item.Keyword>();
                // Keyword list 2 is loaded again on every key press, matching intKeyNo above.
                PartyKeywordItem = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> oItems = new List<AmisysItem>();
                for (int i = 0; i < PartyKeywordItem.Count; i++)
                {
                    // Each keyword becomes one item holding its text and its group number, cast to
                    // long.
                    oItems.Add(new AmisysItem(PartyKeywordItem[i].KeyValue__Z_KeyValue, (long)PartyKeywordItem[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = oItems;

                // The city list is placed 220 to the right of and 10 above the work group box, at
                // 300 by 350.
                frm.X_Axis = gbWork.Location.X + 220;
                frm.Y_Axis = gbWork.Location.Y - 10;
                frm.W_Width = 300;
                frm.H_Height = 350;

                // ShowDialog blocks until the list closes; the selection is then read back from
                // frm.SelItem.
                frm.ShowDialog();
                SelItem = frm.SelItem;

                txtCity.Text = SelItem.Text;
                // A Tab key is sent so focus moves on to the next control once a city is chosen.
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
        /// Reloads the Group combo with the sub-groups under the account groups that match the
        /// checked report radio. It is called on the first activation and whenever a handled report
        /// radio changes.
        /// </summary>
        public void Fill_SubGroupCombo()
        {
            try
            {
                List<ABM6_Account.AccountGroup> oAccGrp = new List<ABM6_Account.AccountGroup>();

                // Defaults to the customer and GrpHaste groups joined with a comma. The supplier
                // and worker radios, ageing or outstanding, replace this with a single group
                // number.
                string strGrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpHaste.ToString();

                if (rdSupplierOutstanding.Checked || rdSuppAgingAnalisys.Checked)
                {
                    strGrpNo = Program.oGlobal.GrpSupplier.ToString();
                }
                else if (rdworkerOutstanding.Checked || rdWorkerAgingAnalisys.Checked)
                {
                    strGrpNo = Program.oGlobal.GrpWorker.ToString();
                }

                oAccGrp = Program.ObjAccountDL.ReadAllUnderGroup(("-"), "", "SG", strGrpNo);

                // The combo is cleared before each refill, and a "-" entry created with 0 is
                // placed first. The builders skip the group filter when ManualGrpIds is empty or
                // "0", so "-" means all groups.
                cmbSubUnderGroup.Items.Clear();
                cmbSubUnderGroup.Items.Add(new AmisysItem("-", 0));

                if (oAccGrp.Count > 0)
                {
                    for (int i = 0; i < oAccGrp.Count; i = i + 1)
                    {

                        // Each sub-group becomes an item holding its name, id and account type.
                        // The print paths read the selected item's Value as the group id.
                        cmbSubUnderGroup.Items.Add(new AmisysItem(oAccGrp[i].Name__AM_AccName, oAccGrp[i].Id__AM_AccId, ((ABM6_Account.baseAccount)oAccGrp[i]).AccType__AM_AccType));
                    }
                }


                // Setting Text to the first item's string selects "-", so every refill resets the
                // group choice to all groups.
                cmbSubUnderGroup.Text = cmbSubUnderGroup.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (rdCustAgingAnalisys.Checked)
            {
                Print_DueList_Aging_New("I");
            }
            else if (rdSuppAgingAnalisys.Checked)
            {
                Print_DueList_Aging_New("P");
            }
            else if (rdWorkerAgingAnalisys.Checked)
            {
                Print_DueList_Aging_New("J");
            }
            else if (rdCityOutstanding.Checked || rdAgentOutstanding.Checked ||
                    rdSubAgentOutstanding.Checked || rdSalesManOutstanding.Checked ||
                    rdsubSalesManOutstanding.Checked || rdSupplierAgentOutstanding.Checked ||
                    rdSupplierCityOutstanding.Checked
                    )
            {
                Print_AgentDueList_All();
            }
            else if (rdCustomerOutstanding.Checked || rdworkerOutstanding.Checked || rdSupplierOutstanding.Checked)
            {
                Print_DueList_All();
            }

        }

        public void Print_DueList_Aging_New(string strFlag)
        {
            try
            {
                string strRptName = "rptAgingAnalisysDays1.rpt";
                string strHeaderType = "DEBTORS";
                if (strFlag != "I")
                {
                    strHeaderType = "CREDITORS";
                    strRptName = "rptAgingAnalisysDays2.rpt";
                }

                string strT1 = "";
                string strT2 = "";
                string strT3 = "";
                string strT4 = "";
                string strT5 = "";
                string strT6 = "";

                // T1 to T6 are the upper day limits of six ageing bands, and F1 to F6 are the
                // lower limits, all read from the AgeingDays section. The last argument, "0", is
                // also the value the checks below treat as unset.
                strT1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "T1", "0");
                strT2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "T2", "0");
                strT3 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "T3", "0");
                strT4 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "T4", "0");
                strT5 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "T5", "0");
                strT6 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "T6", "0");

                string strF1 = "";
                string strF2 = "";
                string strF3 = "";
                string strF4 = "";
                string strF5 = "";
                string strF6 = "";

                // Lower limits are read the same way; below they are overwritten with the caption
                // text the report prints for each band.
                strF1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "F1", "0");
                strF2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "F2", "0");
                strF3 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "F3", "0");
                strF4 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "F4", "0");
                strF5 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "F5", "0");
                strF6 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "F6", "0");

                // Band 1 caption: T1=30 gives "<=30". With T1 unset and F1=90 it gives "90&Above",
                // and with both unset it gives "DueDays". The INI value of F1 is dropped whenever
                // T1 is set.
                if (strT1 != "0") { strF1 = "<=" + strT1; }
                else if (strF1 != "0") { strF1 = strF1 + "&Above"; }
                else { strF1 = "DueDays"; }

                // Bands 2 to 6 join both limits, so F2=31 with T2=60 gives "31-60", and F6=181
                // with T6 unset gives "181&Above". With both limits unset the caption stays "0",
                // unlike band 1.
                if (strT2 != "0") { strF2 = strF2 + "-" + strT2; }
                else if (strF2 != "0") { strF2 = strF2 + "&Above"; }

                if (strT3 != "0") { strF3 = strF3 + "-" + strT3; }
                else if (strF3 != "0") { strF3 = strF3 + "&Above"; }

                if (strT4 != "0") { strF4 = strF4 + "-" + strT4; }
                else if (strF4 != "0") { strF4 = strF4 + "&Above"; }

                if (strT5 != "0") { strF5 = strF5 + "-" + strT5; }
                else if (strF5 != "0") { strF5 = strF5 + "&Above"; }

                if (strT6 != "0") { strF6 = strF6 + "-" + strT6; }
                else if (strF6 != "0") { strF6 = strF6 + "&Above"; }

                // The report receives the on-account and show-opening options as "T" or "F" text.
                string strOnAcc = "F";
                if (chkOnAcc.Checked == true)
                {
                    strOnAcc = "T";
                }


                string strShowOp = "F";
                if (chkShowOpening.Checked == true)
                {
                    strShowOp = "T";
                }

                // A fresh filter is built on every ageing print, replacing the shared instance
                // that the query builders also write to.
                ObjFilter = new InvoiceFilter();
                ObjFilter.FromDate = amPeriod.FromDate;
                ObjFilter.ToDate = amPeriod.ToDate;

                // Each pick grid's SelId is the chosen account id. The sub-agent, sales-man and
                // sub-sales-man grids start hidden with SelId 0.
                ObjFilter.CustId = alstCustParty.SelId;
                ObjFilter.AgentId = alstAgent.SelId;
                ObjFilter.SalesManId = alstSalesMan.SelId;
                ObjFilter.SubAgentId = alstSubAgent.SelId;
                ObjFilter.SubSalesManId = alstSubSalesMan.SelId;
                ObjFilter.City = txtCity.Text.ToString();
                // GrpNo mirrors the party flag: customer plus GrpHaste for I, supplier for P and
                // worker for J.
                if (strFlag == "I")
                {
                    ObjFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpHaste.ToString();
                }
                else if (strFlag == "P")
                {
                    ObjFilter.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                }
                else if (strFlag == "J")
                {
                    ObjFilter.GrpNo = Program.oGlobal.GrpWorker.ToString();
                }

                // Here Flag carries the party letter; the query builders use the same field for
                // the paid/unpaid R_Clear value.
                ObjFilter.Flag = strFlag;
                // blnShowOpenning follows the Opening Bill box in the filter panel. The separate
                // Show Opening box only feeds the report's Opflag parameter.
                ObjFilter.blnShowOpenning = chkshowLastyer.Checked;
                ObjFilter.blnAdjustOP = chkOnAcc.Checked;
                ObjFilter.blnDetails = chkAllAccount.Checked;
                // The selected group's Value becomes ManualGrpIds; when nothing is selected it is
                // empty.
                if (cmbSubUnderGroup.SelectedItem != null) { ObjFilter.ManualGrpIds = ((AmisysItem)cmbSubUnderGroup.SelectedItem).Value.ToString(); }
                else { ObjFilter.ManualGrpIds = ""; }

                // This machine's rows are deleted from rpt_invoice before any ageing data is read,
                // so a print never shows rows left over from an earlier print on the same machine.
                // Rows of other machines are left untouched.
                MySql.Data.MySqlClient.MySqlConnection MyConn2 = Program.MyCmp2.ConnectForReader();
                MySql.Data.MySqlClient.MySqlCommand InsCmd = new MySql.Data.MySqlClient.MySqlCommand("delete from rpt_invoice where IM_MAcId = @MacId", MyConn2);
                // The machine id is passed as a string parameter to the delete.
                InsCmd.Parameters.AddWithValue("@MacId", Convert.ToString(Program.oGlobal.MacId));
                InsCmd.ExecuteNonQuery();

                // Each checked company box adds its own ReadAmt_Ageing call into the work table,
                // passing the box's code text and the credit/debit option. If no box is checked,
                // the table stays empty for this machine and the report has no rows.
                if (chkSJM.Checked == true)
                {
                    Program.ObjInvoiceDL.ReadAmt_Ageing(ObjFilter, "SJM", chkCredit.Checked);
                }
                if (chkZENVATEC.Checked == true)
                {
                    Program.ObjInvoiceDL.ReadAmt_Ageing(ObjFilter, "ZENVATEC", chkCredit.Checked);
                }
                if (chkSPL.Checked == true)
                {
                    Program.ObjInvoiceDL.ReadAmt_Ageing(ObjFilter, "SPL", chkCredit.Checked);
                }
                if (chkKPL.Checked == true)
                {
                    Program.ObjInvoiceDL.ReadAmt_Ageing(ObjFilter, "KPL", chkCredit.Checked);
                }
                // The report reads back only this machine's rows from the work table.
                string StrSql = " select * from rpt_invoice where IM_MacId = " + Program.oGlobal.MacId;
                // The financial-year caption is built from Program.Year1 and Program.Year2 around
                // fixed day-month text.
                string SelFinancialYear = "01-04-" + Program.Year1 + " To 31-03-" + Program.Year2;

                // The viewer is a separate form that receives the report file name and the report
                // folder from the program settings.
                ABM_6.Reports.Master.rptViewer ObjViewer = new ABM_6.Reports.Master.rptViewer();

                ObjViewer.ReportName = strRptName;
                ObjViewer.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> ParameterList = new List<AmisysItem>();

                // Parameters are name/value items with 0 as the middle argument. Todate is
                // formatted dd-MM-yyyy here, unlike the yyyy-MM-dd used by the due-list reports.
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, "Y"));
                ParameterList.Add(new AmisysItem("Todate", 0, amPeriod.ToDate.ToString("dd-MM-yyyy")));
                ParameterList.Add(new AmisysItem("T1", 0, strT1));
                ParameterList.Add(new AmisysItem("T2", 0, strT2));
                ParameterList.Add(new AmisysItem("T3", 0, strT3));
                ParameterList.Add(new AmisysItem("T4", 0, strT4));
                ParameterList.Add(new AmisysItem("T5", 0, strT5));
                ParameterList.Add(new AmisysItem("T6", 0, strT6));

                ParameterList.Add(new AmisysItem("F1", 0, strF1));
                ParameterList.Add(new AmisysItem("F2", 0, strF2));
                ParameterList.Add(new AmisysItem("F3", 0, strF3));
                ParameterList.Add(new AmisysItem("F4", 0, strF4));
                ParameterList.Add(new AmisysItem("F5", 0, strF5));
                ParameterList.Add(new AmisysItem("F6", 0, strF6));

                ParameterList.Add(new AmisysItem("Year", 0, SelFinancialYear));
                // StrQuery is the select the report runs against the work table.
                ParameterList.Add(new AmisysItem("StrQuery", 0, StrSql));

                ParameterList.Add(new AmisysItem("strOnAcc", 0, strOnAcc));
                ParameterList.Add(new AmisysItem("Opflag", 0, strShowOp));

                ParameterList.Add(new AmisysItem("HeaderType", 0, strHeaderType));
                ObjViewer.ParameterList = ParameterList;

                // Show is modeless, so this call returns at once. Activated fires again when focus
                // returns, but the defaults are not applied a second time.
                ObjViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens one of the agent-style due-list reports. It picks the header and report file from
        /// the radio and builds the bill query and the on-account query through
        /// Set_Query_AgentDueList. Both are passed as StrQuery and StrQuery1.
        /// </summary>
        public void Print_AgentDueList_All()
        {
            try
            {
                // Agent-wise is the default. Each later branch swaps in its own header and file,
                // and only one of them can match because the radios exclude each other.
                string strHeader = "Agent Wise OutStanding";
                string strRptName = "rptMISAgentOutStanding.rpt";
                if (rdSubAgentOutstanding.Checked)
                {
                    strHeader = "SubAgent Wise OutStanding";
                    strRptName = "rptMISSubAgentOutStanding.rpt";
                }
                else if (rdSalesManOutstanding.Checked)
                {
                    strHeader = "SalesMan Wise OutStanding";
                    strRptName = "rptMISSalesManOutStanding.rpt";
                }
                else if (rdsubSalesManOutstanding.Checked)
                {
                    strHeader = "SubSalesMan Wise OutStanding";
                    strRptName = "rptMISSubSaleManOutStanding.rpt";
                }
                else if (rdCityOutstanding.Checked)
                {
                    strHeader = "City Wise OutStanding";
                    strRptName = "rptMISCityWiseOutStanding.rpt";
                }
                else if (rdSupplierAgentOutstanding.Checked)
                {
                    strHeader = "Supplier Agent Wise OutStanding";
                    strRptName = "rptMISSuppAgentOutStanding.rpt";
                }
                else if (rdSupplierCityOutstanding.Checked)
                {
                    strHeader = "Supplier City Wise OutStanding";
                    strRptName = "rptMISSuppCityOutStanding.rpt";
                }
                                
                DateTime fDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;


                string StrSql1 = "";
                // StrSql1 starts empty and the builder fills it, through the ref parameter, with
                // the on-account voucher query.
                string StrSql = Set_Query_AgentDueList(ref StrSql1);

                ABM_6.Reports.Master.rptViewer ObjViewer = new ABM_6.Reports.Master.rptViewer();

                ObjViewer.ReportName = strRptName;
                ObjViewer.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> ParameterList = new List<AmisysItem>();

                ParameterList.Add(new AmisysItem("HeaderVisible", 0, "Y"));
                // Dates go to the report as yyyy-MM-dd text.
                ParameterList.Add(new AmisysItem("FromDate", 0, amPeriod.FromDate.ToString("yyyy-MM-dd")));
                ParameterList.Add(new AmisysItem("Todate", 0, amPeriod.ToDate.ToString("yyyy-MM-dd")));

                ParameterList.Add(new AmisysItem("Header", 0, strHeader));
                ParameterList.Add(new AmisysItem("StrQuery", 0, StrSql));
                ParameterList.Add(new AmisysItem("StrQuery1", 0, StrSql1));


                ObjViewer.ParameterList = ParameterList;

                ObjViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a customer, supplier or worker due list. The report file, header and StrType
        /// depend on the party radio and on the Formate 1/2 choice, and the query text comes from
        /// Set_Query_DueList_ALL.
        /// </summary>
        public void Print_DueList_All()
        {
            try
            {
                // Despite its name, CmpName holds the report file name here. The Print routing and
                // the format radio group ensure that one party/format pair below matches.
                string CmpName = "";
                // The financial-year caption uses the program-wide dates in the current culture's
                // short date format.
                string SelFinancialYear = Program.FromDate.ToShortDateString() + " - " + Program.ToDate.ToShortDateString();

                DateTime fDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

               

                string strHeader = "Customer Wise OutStanding";
                string strFlag = "I";
                if (rdCustomerOutstanding.Checked && rdFormate1.Checked)
                {
                    strFlag = "I";
                    CmpName = "rptMISOutStandingF1.rpt";
                }
                else if (rdCustomerOutstanding.Checked && rdFormate2.Checked)
                {
                    strFlag = "I";
                    CmpName = "rptMISOutStandingF2.rpt";
                }
                else if (rdSupplierOutstanding.Checked && rdFormate1.Checked)
                {
                    CmpName = "rptMISOutStandingF1.rpt";
                    strHeader = "Supplier Wise OutStanding";
                    strFlag = "P";
                }
                else if (rdSupplierOutstanding.Checked && rdFormate2.Checked)
                {
                    strHeader = "Supplier Wise OutStanding";
                    strFlag = "P";
                    CmpName = "rptMISOutStandingF2.rpt";
                }
                else if (rdworkerOutstanding.Checked && rdFormate1.Checked)
                {
                    CmpName = "rptMISOutStandingF1.rpt";
                    strHeader = "Worker Wise OutStanding";
                    strFlag = "P";
                }
                else if (rdworkerOutstanding.Checked && rdFormate2.Checked)
                {
                    CmpName = "rptMISOutStandingF2.rpt";
                    strHeader = "Worker Wise OutStanding";
                    strFlag = "P";
                }

                string StrSql1 = "";
                // The builder reads the filter controls itself and writes them into ObjFilter
                // before composing the text.
                string StrSql = Set_Query_DueList_ALL(ref StrSql1);

                ABM_6.Reports.Master.rptViewer ObjViewer = new ABM_6.Reports.Master.rptViewer();

                ObjViewer.ReportName = CmpName;
                ObjViewer.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> ParameterList = new List<AmisysItem>();

                ParameterList.Add(new AmisysItem("HeaderVisible", 0, "Y"));
                ParameterList.Add(new AmisysItem("FromDate", 0, amPeriod.FromDate.ToString("yyyy-MM-dd")));
                ParameterList.Add(new AmisysItem("Todate", 0, amPeriod.ToDate.ToString("yyyy-MM-dd")));

                ParameterList.Add(new AmisysItem("FinancialYear", 0, SelFinancialYear));
                ParameterList.Add(new AmisysItem("Header", 0, strHeader));
                ParameterList.Add(new AmisysItem("StrQuery", 0, StrSql));
                ParameterList.Add(new AmisysItem("StrQuery1", 0, StrSql1));

                ParameterList.Add(new AmisysItem("StrType", 0, strFlag));
                ObjViewer.ParameterList = ParameterList;

                ObjViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the program-wide selected customer, item, supplier and agent ids. It then stores
        /// a new instance in Program.frmZMISoutstandingreports, so the next opening starts from an
        /// unused form with fresh defaults.
        /// </summary>
        private void frmMISOutstandingReports_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZMISoutstandingreports = new frmMISOutstandingReports();
        }

        /// <summary>
        /// Builds two MySQL texts for the agent-style due lists. The returned text lists bills from
        /// the reference table with party, agent, city and mobile details, sub-agent and sales-man
        /// names from invoice_master, the settled amount and a due date. StrSql1 receives the
        /// on-account receipt or payment vouchers. With All Company checked, both texts are
        /// repeated for every company database and joined with UNION.
        /// </summary>
        public string Set_Query_AgentDueList(ref string StrSql1)
        {
            // CmpCode is the database-name prefix for the tables, and CmpName is written into
            // every row as a constant column.
            string DbName = Program.oGlobal.CmpCode;
            string CmpName = Program.oGlobal.CmpName;

            DateTime fDate = amPeriod.FromDate;
            DateTime ToDate = amPeriod.ToDate;

            // The single party grid feeds both SuppId and CustId; only CustId is used in the text.
            ObjFilter.SuppId = alstCustParty.SelId;
            ObjFilter.CustId = alstCustParty.SelId;
            ObjFilter.AgentId = alstAgent.SelId;            
            ObjFilter.City = txtCity.Text.ToString();
            // PaidType keeps the combo text; the query filters on Flag, set below.
            ObjFilter.PaidType = CmbPaidType.Text.ToString();
            ObjFilter.FromDate = fDate;
            ObjFilter.ToDate = ToDate;
            if (cmbSubUnderGroup.SelectedItem != null) { ObjFilter.ManualGrpIds = ((AmisysItem)cmbSubUnderGroup.SelectedItem).Value.ToString(); }
            else { ObjFilter.ManualGrpIds = ""; }

            // LastYearFlag "T" lets opening rows through regardless of their date; see the date
            // clause below.
            if (chkshowLastyer.Checked == true)
            {
                ObjFilter.LastYearFlag = "T";
            }
            else
            {
                ObjFilter.LastYearFlag = "F";
            }



            // Flag is reset first, so "----All Bills----" leaves it empty and adds no R_Clear
            // condition. Paid gives 'T' and UnPaid gives 'F'.
            ObjFilter.Flag = "";
            if (CmbPaidType.Text == "Paid Bills")
            {
                ObjFilter.Flag = "T";
            }

            else if (CmbPaidType.Text == "UnPaid Bills")
            {
                ObjFilter.Flag = "F";
            }


            // RType holds two type codes joined by ','. Wrapping it in ('...') yields an IN list,
            // so "I','IO" becomes ('I','IO'). RTypeOp is the opening-row type, and RCPT is the
            // voucher entry type for on-account rows.
            string RType = "I','IO";
            string RTypeOp = "IO";
            string RCPT = "RCPT";

            // The two supplier radios switch to purchase types P and PO and to payment vouchers;
            // every other radio keeps the sales defaults.
            if (rdSupplierAgentOutstanding.Checked||rdSupplierCityOutstanding.Checked)
            {
                RType = "P','PO";
                RTypeOp = "PO";
                RCPT = "PYMT";
            }
            if (rdAgentOutstanding.Checked)
            {
                RType = "I','IO";
                RTypeOp = "IO";
            }

            string StrSql = "";
            string srType = "";

            // Each bill row A is joined to its invoice details and its settlements. DueDate is the
            // bill date plus IM_PymtDays days, or the bill date itself when no invoice row
            // matches, so a bill on day D with 30 payment days is due on D+30. Company and
            // database names are added as constant columns so rows from several companies stay
            // distinguishable.
            StrSql = StrSql + " ( select A.*,IM.*,ifnull(B.RcvdAmt,0) RcvdAmt,B.RcvdDate,DATE_ADD(R_Date,INTERVAL ifnull(IM.IM_PymtDays,0) Day) DueDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName from ( " + Environment.NewLine;
            StrSql = StrSql + " select IM.*,AM.AM_AccName CustName,AM1.AM_AccName Agentname,AD.AD_City CustCity  ,AD.AD_Mobile1 CustMobile   ,ADG.AD_Mobile1 AMobile  " + Environment.NewLine;
            // Comma joins pair the bill's account (AM, AD) with its agent account (AM1, ADG). A
            // bill whose agent id has no account_master or account_detail row is therefore
            // dropped.
            StrSql = StrSql + "  from " + DbName + ".reference IM ," + DbName + ".account_master AM , " + DbName + ".account_master AM1 ," + DbName + ".account_detail AD," + DbName + ".account_detail ADG  " + Environment.NewLine;
            StrSql = StrSql + "   where  IM.R_AccId = AM.AM_AccId " + Environment.NewLine;
            StrSql = StrSql + "  and IM.R_AgentId = AM1.AM_AccId " + Environment.NewLine;
            StrSql = StrSql + "   and IM.R_AccId = AD.AD_AccId " + Environment.NewLine;
            StrSql = StrSql + "   and IM.R_AgentId = ADG.AD_AccId " + Environment.NewLine;
            // Accounts flagged as deleted are excluded, whether they are the party or the agent.
            StrSql = StrSql + " and AM1.AM_DeleteFlag != 'T' and AM.AM_DeleteFlag != 'T' ";

            if (rdSupplierOutstanding.Checked)
            {
                StrSql = StrSql + " AND AM.AM_GrpNo  = '" + Program.oGlobal.GrpSupplier + "' " + Environment.NewLine;
            }
            if (rdworkerOutstanding.Checked)
            {
                StrSql = StrSql + " AND AM.AM_GrpNo  = '" + Program.oGlobal.GrpWorker + "' " + Environment.NewLine;
            }
            // Optional filters are added only when they are set: a paid/unpaid flag, a party id
            // above 0, a group id other than empty or "0", an agent id above 0 and a non-empty
            // city.
            if (ObjFilter.Flag != "")
            {
                StrSql = StrSql + " AND IM.R_Clear ='" + ObjFilter.Flag + "' " + Environment.NewLine;
            }
            if (ObjFilter.CustId > 0)
            {
                StrSql = StrSql + " AND IM.R_AccId = " + ObjFilter.CustId + " " + Environment.NewLine;
            }
            if (ObjFilter.ManualGrpIds.Length > 0 && ObjFilter.ManualGrpIds != "0")
            {
                // This subquery names account_master without a database prefix, so it reads the
                // connection's default database.
                StrSql = StrSql + " AND IM.R_AccId in (select AM_AccId from account_master where AM_SubGrpNo = " + ObjFilter.ManualGrpIds + ") " + Environment.NewLine;
            }
            if (ObjFilter.AgentId > 0)
            {
                StrSql = StrSql + " AND IM.R_AgentId = " + ObjFilter.AgentId + " " + Environment.NewLine;
            }
            // The city is escaped with MySqlHelper.EscapeString before it is placed between
            // quotes.
            if (ObjFilter.City != "")
            {
                StrSql = StrSql + " aND AD.AD_City ='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(ObjFilter.City) + "' " + Environment.NewLine;
            }
            // This open parenthesis pairs with the one closed after the optional opening clause.
            // Without the opening option, rows need a date in range and a type in RType. With it,
            // the group reads (date in range and type in RType) or R_Type = RTypeOp, so IO or PO
            // rows pass whatever their date; the earlier conditions still apply.
            StrSql = StrSql + " and ( date(IM.R_Date) BETWEEN ('" + fDate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') ";
            StrSql = StrSql + "  and IM.R_Type  in  ('" + RType + "' )" + Environment.NewLine;

            if (ObjFilter.LastYearFlag == "T")
            {
                StrSql = StrSql + "   or      R_Type = '" + RTypeOp + "' " + Environment.NewLine;
            }

            StrSql = StrSql + " )";
            StrSql = StrSql + "  ORDER BY IM.R_Date, IM.R_No) A " + Environment.NewLine;
            StrSql = StrSql + "  left join " + Environment.NewLine;
            StrSql = StrSql + "  ( " + Environment.NewLine;
            // Invoice details: for each invoice id, its payment days and the names of its
            // sub-agent, sales-man and sub-sales-man accounts. A bill without such a row gets
            // nulls here through the left join.
            StrSql = StrSql + "  select IM_PymtDays,IM_Id,SA.AM_AccName SubAgentname ,S.AM_AccName SalesMan,SS.AM_AccName SubSalesMan";
            StrSql = StrSql + "  from " + DbName + ".invoice_master IM," + DbName + ".account_master SA," + DbName + ".account_master S," + DbName + ".account_master SS  " + Environment.NewLine;
            StrSql = StrSql + "  where IM.IM_SubAgentId = SA.AM_AccId and IM.IM_SalesManId = S.AM_AccId and IM.IM_SubSalesManId = SS.AM_AccId " + Environment.NewLine;
            StrSql = StrSql + "  ) IM on A.R_Id = IM.IM_Id " + Environment.NewLine;
            StrSql = StrSql + " left join " + Environment.NewLine;
            // B sums R_Amt over all reference rows that point back to a bill through R_RefId and
            // R_RefType, giving RcvdAmt. The ifnull above turns a bill with no such rows into 0.
            // RcvdDate comes from one of the grouped rows.
            StrSql = StrSql + " (select Sum(R_Amt) RcvdAmt,R_RefId,R_Date RcvdDate,R_RefType " + Environment.NewLine;
            StrSql = StrSql + " from " + DbName + ".reference  " + Environment.NewLine;
            StrSql = StrSql + " where R_RefType  in  ('" + RType + "') " + Environment.NewLine;
            StrSql = StrSql + "  group by R_RefId,R_RefType ) B On " + Environment.NewLine;
            StrSql = StrSql + "  A.R_Id = B.R_RefId and A.R_Type = B.R_RefType )  " + Environment.NewLine;

            // StrSql1 lists vouchers that still have an on-account amount: RCPT (or PYMT) entries
            // with V_SrNo 9 and, after the UNION, SR (or PR) entries with V_SrNo 1. Each row is
            // tagged with the company and database name, and rows with V_extra2 'T' are left out.
            StrSql1 = StrSql1 + " (select A.V_AccId AccId,A.V_VoucherNo VchNo,V_Type,A.V_Date Date,A.V_ChqNo ChqNo,A.V_onAccAmt PendingAmt, " + Environment.NewLine;
            StrSql1 = StrSql1 + " '" + CmpName + "'  Cmpname,'" + DbName + "'  DBName from " + Environment.NewLine;
            StrSql1 = StrSql1 + " " + DbName + ".vouchers A where   V_EntryType = '" + RCPT + "' and V_SrNo = 9 and  V_extra2 != 'T' and A.V_onAccAmt > 0 )" + Environment.NewLine;

            /// For Without reference 

            if (RCPT == "RCPT")
            {
                // srType follows RCPT: SR goes with receipts and PR with payments.
                srType = "SR";
            }
            else
            {
                srType = "PR";
            }
            StrSql1 = StrSql1 + " Union " + Environment.NewLine;

            StrSql1 = StrSql1 + " (select A.V_AccId AccId,concat(A.V_Prefix,'-',A.V_VoucherNo) VchNo,V_Type,A.V_Date Date,A.V_ChqNo ChqNo,A.V_onAccAmt PendingAmt, " + Environment.NewLine;
            StrSql1 = StrSql1 + " '" + CmpName + "'  Cmpname,'" + DbName + "'  DBName from " + Environment.NewLine;
            StrSql1 = StrSql1 + " " + DbName + ".vouchers A where   V_EntryType = '" + srType + "' and V_SrNo = 1 and  V_extra2 != 'T' and A.V_onAccAmt > 0 )" + Environment.NewLine;

            // Repeats both queries for every row of dtCmpName, using that row's database and
            // company name, and joins them with UNION. If the list also holds the current company,
            // its rows are generated twice, and UNION drops rows that are identical in every
            // column.
            if (chkAllCompany.Checked == true)
            {
                for (int i = 0; i < Program.MyCmp2.dtCmpName.Rows.Count; i++)
                {
                    DbName = Program.MyCmp2.dtCmpName.Rows[i]["DBName"].ToString();
                    CmpName = Program.MyCmp2.dtCmpName.Rows[i]["CmpName"].ToString();

                    if (DbName == "XYZ") { continue; }

                    // Each company block copies the single-company text with DbName swapped in, so
                    // any filter change above must be mirrored here to keep companies consistent.
                    StrSql = StrSql + " Union ";
                    StrSql = StrSql + " ( select A.*,IM.*,ifnull(B.RcvdAmt,0) RcvdAmt,B.RcvdDate,DATE_ADD(R_Date,INTERVAL ifnull(IM.IM_PymtDays,0) Day) DueDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName from ( " + Environment.NewLine;
                    StrSql = StrSql + " select IM.*,AM.AM_AccName CustName,AM1.AM_AccName Agentname,AD.AD_City CustCity  ,AD.AD_Mobile1 CustMobile   ,ADG.AD_Mobile1 AMobile  " + Environment.NewLine;
                    StrSql = StrSql + "  from " + DbName + ".reference IM ," + DbName + ".account_master AM , " + DbName + ".account_master AM1 ," + DbName + ".account_detail AD," + DbName + ".account_detail ADG  " + Environment.NewLine;
                    StrSql = StrSql + "   where  IM.R_AccId = AM.AM_AccId " + Environment.NewLine;
                    StrSql = StrSql + "  and IM.R_AgentId = AM1.AM_AccId " + Environment.NewLine;
                    StrSql = StrSql + "   and IM.R_AccId = AD.AD_AccId " + Environment.NewLine;
                    StrSql = StrSql + "   and IM.R_AgentId = ADG.AD_AccId " + Environment.NewLine;
                    StrSql = StrSql + " and AM1.AM_DeleteFlag != 'T' and AM.AM_DeleteFlag != 'T' ";

                    if (rdSupplierOutstanding.Checked)
                    {
                        StrSql = StrSql + " AND AM.AM_GrpNo  = '" + Program.oGlobal.GrpSupplier + "' " + Environment.NewLine;
                    }
                    if (rdworkerOutstanding.Checked)
                    {
                        StrSql = StrSql + " AND AM.AM_GrpNo  = '" + Program.oGlobal.GrpWorker + "' " + Environment.NewLine;
                    }
                    if (ObjFilter.Flag != "")
                    {
                        StrSql = StrSql + " AND IM.R_Clear ='" + ObjFilter.Flag + "' " + Environment.NewLine;
                    }
                    if (ObjFilter.CustId > 0)
                    {
                        StrSql = StrSql + " AND IM.R_AccId = " + ObjFilter.CustId + " " + Environment.NewLine;
                    }
                    if (ObjFilter.ManualGrpIds.Length > 0 && ObjFilter.ManualGrpIds != "0")
                    {
                        // In the per-company copy, the group subquery is prefixed with the company
                        // database, so each company's groups are matched in its own
                        // account_master.
                        StrSql = StrSql + " AND IM.R_AccId in (select AM_AccId from " + DbName + ".account_master where AM_SubGrpNo = " + ObjFilter.ManualGrpIds + ") " + Environment.NewLine;
                    }
                    if (ObjFilter.AgentId > 0)
                    {
                        StrSql = StrSql + " AND IM.R_AgentId = " + ObjFilter.AgentId + " " + Environment.NewLine;
                    }
                    if (ObjFilter.City != "")
                    {
                        StrSql = StrSql + " aND AD.AD_City ='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(ObjFilter.City) + "' " + Environment.NewLine;
                    }
                    StrSql = StrSql + " and ( date(IM.R_Date) BETWEEN ('" + fDate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') ";
                    StrSql = StrSql + "  and IM.R_Type  in  ('" + RType + "' )" + Environment.NewLine;

                    if (ObjFilter.LastYearFlag == "T")
                    {
                        StrSql = StrSql + "   or      R_Type = '" + RTypeOp + "' " + Environment.NewLine;
                    }

                    StrSql = StrSql + " )";
                    StrSql = StrSql + "  ORDER BY IM.R_Date, IM.R_No) A " + Environment.NewLine;
                    StrSql = StrSql + "  left join " + Environment.NewLine;
                    StrSql = StrSql + "  ( " + Environment.NewLine;
                    StrSql = StrSql + "  select IM_PymtDays,IM_Id,SA.AM_AccName SubAgentname ,S.AM_AccName SalesMan,SS.AM_AccName SubSalesMan";
                    StrSql = StrSql + "  from " + DbName + ".invoice_master IM," + DbName + ".account_master SA," + DbName + ".account_master S," + DbName + ".account_master SS  " + Environment.NewLine;
                    StrSql = StrSql + "  where IM.IM_SubAgentId = SA.AM_AccId and IM.IM_SalesManId = S.AM_AccId and IM.IM_SubSalesManId = SS.AM_AccId " + Environment.NewLine;
                    StrSql = StrSql + "  ) IM on A.R_Id = IM.IM_Id " + Environment.NewLine;
                    StrSql = StrSql + " left join " + Environment.NewLine;
                    StrSql = StrSql + " (select Sum(R_Amt) RcvdAmt,R_RefId,R_Date RcvdDate,R_RefType " + Environment.NewLine;
                    StrSql = StrSql + " from " + DbName + ".reference  " + Environment.NewLine;
                    StrSql = StrSql + " where R_RefType  in  ('" + RType + "') " + Environment.NewLine;
                    StrSql = StrSql + "  group by R_RefId,R_RefType ) B On " + Environment.NewLine;
                    StrSql = StrSql + "  A.R_Id = B.R_RefId and A.R_Type = B.R_RefType )  " + Environment.NewLine;

                    StrSql1 = StrSql1 + " Union ";
                    StrSql1 = StrSql1 + " (select A.V_AccId AccId,A.V_VoucherNo VchNo,V_Type,A.V_Date Date,A.V_ChqNo ChqNo,A.V_onAccAmt PendingAmt, " + Environment.NewLine;
                    StrSql1 = StrSql1 + " '" + CmpName + "'  Cmpname,'" + DbName + "'  DBName from " + Environment.NewLine;
                    StrSql1 = StrSql1 + " " + DbName + ".vouchers A where   V_EntryType = '" + RCPT + "' and V_SrNo = 9 and  V_extra2 != 'T' and A.V_onAccAmt > 0 )" + Environment.NewLine;

                    /// For Without reference 

                    if (RCPT == "RCPT")
                    {
                        srType = "SR";
                    }
                    else
                    {
                        srType = "PR";
                    }
                    StrSql1 = StrSql1 + " Union " + Environment.NewLine;

                    StrSql1 = StrSql1 + " (select A.V_AccId AccId,concat(A.V_Prefix,'-',A.V_VoucherNo) VchNo,V_Type,A.V_Date Date,A.V_ChqNo ChqNo,A.V_onAccAmt PendingAmt, " + Environment.NewLine;
                    StrSql1 = StrSql1 + " '" + CmpName + "'  Cmpname,'" + DbName + "'  DBName from " + Environment.NewLine;
                    StrSql1 = StrSql1 + " " + DbName + ".vouchers A where   V_EntryType = '" + srType + "' and V_SrNo = 1 and  V_extra2 != 'T' and A.V_onAccAmt > 0 )" + Environment.NewLine;
                }
            }

            return StrSql;
        }

        /// <summary>
        /// Builds the party due-list query: one derived table unions outstanding bills with
        /// on-account and unadjusted voucher rows for a company. The union is then filtered by
        /// party group, date, party, group, agent and city. With All Company checked, a further
        /// block per company database is appended with UNION. Every branch of the inner union must
        /// return the same 22 columns in the same order, from Id to GrpType.
        /// </summary>
        public string Set_Query_DueList_ALL(ref string StrSql1)
        {
            string DbName = Program.oGlobal.CmpCode;
            string CmpName = Program.oGlobal.CmpName;

            DateTime fDate = amPeriod.FromDate;
            DateTime ToDate = amPeriod.ToDate;

            


            // Filter capture is the same as in Set_Query_AgentDueList: one party grid feeds both
            // ids, and the paid combo and the Opening Bill box set Flag and LastYearFlag.
            ObjFilter.SuppId = alstCustParty.SelId;
            ObjFilter.CustId = alstCustParty.SelId;
            ObjFilter.AgentId = alstAgent.SelId;            
            ObjFilter.City = txtCity.Text.ToString();
            ObjFilter.PaidType = CmbPaidType.Text.ToString();
            ObjFilter.FromDate = fDate;
            ObjFilter.ToDate = ToDate;
            if (cmbSubUnderGroup.SelectedItem != null) { ObjFilter.ManualGrpIds = ((AmisysItem)cmbSubUnderGroup.SelectedItem).Value.ToString(); }
            else { ObjFilter.ManualGrpIds = ""; }

            if (chkshowLastyer.Checked == true)
            {
                ObjFilter.LastYearFlag = "T";
            }
            else
            {
                ObjFilter.LastYearFlag = "F";
            }



            // Flag is empty for All Bills. It restricts only the bill branch, because every
            // voucher branch returns a fixed Clear of 'F'.
            ObjFilter.Flag = "";
            if (CmbPaidType.Text == "Paid Bills")
            {
                ObjFilter.Flag = "T";
            }

            else if (CmbPaidType.Text == "UnPaid Bills")
            {
                ObjFilter.Flag = "F";
            }



            // Customer defaults are sales bill types, RCPT on-account vouchers and SR entries.
            // Workers and suppliers switch to purchase types, PYMT and PR. With RType "I','IO",
            // the text ('" + RType + "') becomes ('I','IO').
            string RType = "I','IO";            
            string RTypeOp = "IO";
            string RCPT = "RCPT";
            string srType = "SR";
            if (rdworkerOutstanding.Checked || rdSupplierOutstanding.Checked)
            {
                RType = "P','PO";
                RTypeOp = "PO";
                srType = "PR";
                RCPT = "PYMT";
            }
            if (rdAgentOutstanding.Checked)
            {
                RType = "I','IO";
                RTypeOp = "IO";
            }

            string StrSql = "";
            // Opens the wrapper "( select * from (" that is closed after the outer filters; the
            // inner union is aliased A.
            StrSql = StrSql + "  ( select * from ( " + Environment.NewLine;
            // GrpType 'A' marks bill rows from reference; every voucher-based branch below uses
            // 'B'.
            StrSql = StrSql + " ( select A.*,ifnull(B.RcvdAmt,0) RcvdAmt,B.RcvdDate,ifnull(C.GRAmt,0) GRAmt,C.GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName,'A' GrpType from (  " + Environment.NewLine;
            StrSql = StrSql + "  select R_Id Id ,R_AccId AccId,R_No  VchNo,R_Type Etype,R_Date VDate,R_Amt Amount, R_Sign Sign,R_Clear Clear,'' ChqNo, " + Environment.NewLine;
            // PymtDays here is the account's credit days from account_detail, not an invoice
            // value.
            StrSql = StrSql + "  AM.AM_AccName CustName,AM1.AM_AccName Agentname,AD.AD_City CustCity,AD.AD_CreditDays PymtDays ,R_AgentId AgentId ,AM.AM_GrpNo GrpNo " + Environment.NewLine;
            StrSql = StrSql + "   from " + DbName + ".reference IM ," + DbName + ".account_master AM , " + DbName + ".account_master AM1 ," + DbName + ".account_detail AD  " + Environment.NewLine;
            StrSql = StrSql + "    where  IM.R_AccId = AM.AM_AccId   and IM.R_AgentId = AM1.AM_AccId    and IM.R_AccId = AD.AD_AccId  " + Environment.NewLine;
            StrSql = StrSql + "  and AM1.AM_DeleteFlag != 'T' and AM.AM_DeleteFlag != 'T'  " + Environment.NewLine;

            if (ObjFilter.AgentId > 0)
            {
                StrSql = StrSql + " AND IM.R_AgentId = " + ObjFilter.AgentId + " " + Environment.NewLine;
            }
            if (ObjFilter.Flag != "")
            {
                StrSql = StrSql + " AND IM.R_Clear ='" + ObjFilter.Flag + "' " + Environment.NewLine;
            }
            // The date and opening-row logic matches the agent builder: (date in range and type in
            // RType) or type = RTypeOp.
            StrSql = StrSql + " and ( date(IM.R_Date) BETWEEN ('" + fDate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') ";
            StrSql = StrSql + "  and IM.R_Type  in  ('" + RType + "' )" + Environment.NewLine;

            if (ObjFilter.LastYearFlag == "T")
            {
                StrSql = StrSql + "   or      IM.R_Type = '" + RTypeOp + "' " + Environment.NewLine;
            }

            StrSql = StrSql + "  ) ORDER BY IM.R_Date, IM.R_No) A  " + Environment.NewLine;
            // B sums links to each bill whose R_Type is not srType, and C sums those whose R_Type
            // is srType, splitting a bill's settlements into RcvdAmt and GRAmt. A bill with a 500
            // receipt link and a 200 SR link gets RcvdAmt 500 and GRAmt 200; with no links, both
            // are 0 through ifnull.
            StrSql = StrSql + "  left join  (select Sum(R_Amt) RcvdAmt,R_RefId,R_Date RcvdDate,R_RefType  " + Environment.NewLine;
            StrSql = StrSql + "  from " + DbName + ".reference   where R_RefType  in  ('" + RType + "') and R_Type not in ('" + srType + "')" + "  group by R_RefId,R_RefType ) B On  " + Environment.NewLine;
            StrSql = StrSql + "   A.Id = B.R_RefId and A.Etype = B.R_RefType  " + Environment.NewLine;
            StrSql = StrSql + "  left join  (select Sum(R_Amt) GRAmt,R_RefId,R_Date GRDate,R_RefType  " + Environment.NewLine;
            StrSql = StrSql + "  from " + DbName + ".reference   where R_RefType  in  ('" + RType + "')  and R_Type in ('" + srType + "') " + " group by R_RefId,R_RefType ) C On  " + Environment.NewLine;
            StrSql = StrSql + "   A.Id = C.R_RefId and A.Etype = C.R_RefType ) " + Environment.NewLine;

            //==============================================================================
            /// Opeaning  A
            //==============================================================================  
            StrSql = StrSql + "   union " + Environment.NewLine;
            // On-account vouchers of type RCPT (or PYMT) with V_SrNo 9 and no reference flag. The
            // open on-account amount becomes Amount, and fields a voucher lacks are filled with
            // constants such as agent id 1 and 0 received.
            StrSql = StrSql + "    (select V.V_Id Id,V.V_AccId AccId,V.V_VoucherNo VchNo,V.V_Type Etype,V.V_Date VDate, " + Environment.NewLine;
            StrSql = StrSql + " V.V_onAccAmt Amount, V.V_Sign Sign,'F' Clear, V.V_ChqNo ChqNo, AM.AM_AccName CustName,'' Agentname,''CustCity ,0 PymtDays" + Environment.NewLine;
            StrSql = StrSql + "  ,1 AgentId ,AM.AM_GrpNo GrpNo,0 RcvdAmt,''RcvdDate,0 GRAmt,''GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName ,'B' GrpType " + Environment.NewLine;
            StrSql = StrSql + " from  " + DbName + ".vouchers V , " + DbName + ".account_master AM "+ Environment.NewLine;
            StrSql = StrSql + "  where   V_EntryType = '" + RCPT + "' and V_SrNo = 9   and V_ReferenceFlag != 'T' and V.V_extra2 != 'T' and V.V_AccId = AM.AM_AccId " + Environment.NewLine;
            StrSql = StrSql + "  and V.V_onAccAmt > 0) " + Environment.NewLine;

           
            /// For Without reference 

            StrSql = StrSql + "  union " + Environment.NewLine;
            // SR (or PR) vouchers with V_SrNo 1 and an open on-account amount. The voucher number
            // is shown as prefix, hyphen, number.
            StrSql = StrSql + "   (select V.V_Id Id,V.V_AccId AccId,concat(V.V_Prefix,'-',V.V_VoucherNo) VchNo,V.V_Type Etype,V.V_Date VDate, " + Environment.NewLine;
            StrSql = StrSql + " V.V_onAccAmt Amount, V.V_Sign Sign,'F' Clear, V.V_ChqNo ChqNo, AM.AM_AccName CustName,'' Agentname,''CustCity,0 PymtDays " + Environment.NewLine;
            StrSql = StrSql + "  ,1 AgentId ,AM.AM_GrpNo GrpNo,0 RcvdAmt,''RcvdDate,0 GRAmt,''GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName ,'B' GrpType " + Environment.NewLine;
            StrSql = StrSql + " from  " + DbName + ".vouchers V , " + DbName + ".account_master AM " + Environment.NewLine;
            StrSql = StrSql + "  where   V_EntryType = '" + srType + "' and V_SrNo = 1  and   V_extra2 != 'T' and V.V_AccId = AM.AM_AccId " + Environment.NewLine;
            StrSql = StrSql + "  and V.V_onAccAmt > 0) " + Environment.NewLine;

            /// For Journal BalRecv Entry 

            StrSql = StrSql + "  union " + Environment.NewLine;
            // Journal, debit-note and credit-note vouchers with an open on-account amount use the
            // full V_Amt as Amount. In this first block their account_master is named without a
            // database prefix, so it resolves in the connection's default database.
            StrSql = StrSql + " (select V.V_Id Id,V.V_AccId AccId,V.V_VoucherNo VchNo,V.V_Type Etype,V.V_Date VDate, " + Environment.NewLine;
            StrSql = StrSql + " V.V_Amt Amount, V.V_Sign Sign,'F' Clear, V.V_ChqNo ChqNo, AM.AM_AccName CustName,'' Agentname,''CustCity,0 PymtDays " + Environment.NewLine;
            StrSql = StrSql + "  ,1 AgentId ,AM.AM_GrpNo GrpNo,0 RcvdAmt,''RcvdDate,0 GRAmt,''GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName ,'B' GrpType " + Environment.NewLine;
            StrSql = StrSql + " from  " + DbName + ".vouchers V ,account_master AM " + Environment.NewLine;
            StrSql = StrSql + "  where   V_EntryType = 'JN'   and V.V_AccId = AM.AM_AccId   and V.V_onAccAmt > 0 ) " + Environment.NewLine;

            StrSql = StrSql + "   union " + Environment.NewLine;
            StrSql = StrSql + "  (select V.V_Id Id,V.V_AccId AccId,V.V_VoucherNo VchNo,V.V_Type Etype,V.V_Date VDate, " + Environment.NewLine;
            StrSql = StrSql + " V.V_Amt Amount, V.V_Sign Sign,'F' Clear, V.V_ChqNo ChqNo, AM.AM_AccName CustName,'' Agentname,''CustCity ,0 PymtDays" + Environment.NewLine;
            StrSql = StrSql + "  ,1 AgentId ,AM.AM_GrpNo GrpNo,0 RcvdAmt,''RcvdDate,0 GRAmt,''GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName ,'B' GrpType " + Environment.NewLine;
            StrSql = StrSql + " from  " + DbName + ".vouchers V ,account_master AM " + Environment.NewLine;
            StrSql = StrSql + "  where   V_EntryType = 'DN'    and V.V_AccId = AM.AM_AccId  and V.V_onAccAmt > 0) " + Environment.NewLine;

            StrSql = StrSql + "   union " + Environment.NewLine;
            StrSql = StrSql + " (select V.V_Id Id,V.V_AccId AccId,V.V_VoucherNo VchNo,V.V_Type Etype,V.V_Date VDate, " + Environment.NewLine;
            StrSql = StrSql + " V.V_Amt Amount, V.V_Sign Sign,'F' Clear, V.V_ChqNo ChqNo, AM.AM_AccName CustName,'' Agentname,''CustCity,0 PymtDays " + Environment.NewLine;
            StrSql = StrSql + "  ,1 AgentId ,AM.AM_GrpNo GrpNo,0 RcvdAmt,''RcvdDate,0 GRAmt,''GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName ,'B' GrpType " + Environment.NewLine;
            StrSql = StrSql + " from  " + DbName + ".vouchers V ,account_master AM " + Environment.NewLine;
            StrSql = StrSql + "  where   V_EntryType = 'CN'     and V.V_AccId = AM.AM_AccId  and V.V_onAccAmt > 0) " + Environment.NewLine;

            ////For Sales Receipt BalRecv Entry
            StrSql = StrSql + "  union " + Environment.NewLine;
            // Unsettled PYMT rows, and then RCPT rows, from reference whose R_RefType is 'Z'. Each
            // is joined to the sum of reference rows that point back at it, which becomes RcvdAmt.
            StrSql = StrSql + " (select  Id , AccId,  VchNo, Etype, VDate, Amount,  Sign, " + Environment.NewLine;
            StrSql = StrSql + " Clear,'' ChqNo,   CustName,'' Agentname,'' CustCity,0 PymtDays , AgentId , GrpNo " + Environment.NewLine;
            StrSql = StrSql + " ,ifnull(B.RcvdAmt,0) RcvdAmt,B.RcvdDate,0 GRAmt,''GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName,'B' GrpType " + Environment.NewLine;
            StrSql = StrSql + " from (    select R_Id Id ,R_AccId AccId,R_No  VchNo,R_Type Etype,R_Date VDate,R_Amt Amount, R_Sign Sign, " + Environment.NewLine;
            StrSql = StrSql + "   R_Clear Clear,'' ChqNo, AM.AM_AccName CustName ,R_AgentId AgentId ,AM.AM_GrpNo GrpNo  " + Environment.NewLine;
            StrSql = StrSql + "    from " + DbName + ".reference IM ," + DbName + ".account_master AM   " + Environment.NewLine;
            StrSql = StrSql + "  where  IM.R_AccId = AM.AM_AccId     and AM.AM_DeleteFlag != 'T'   " + Environment.NewLine;
            StrSql = StrSql + "  AND IM.R_Clear ='F'  and IM.R_Type  in  ('PYMT' ) and IM.R_RefType = 'Z' " + Environment.NewLine;
            StrSql = StrSql + "  ORDER BY IM.R_Date, IM.R_No) A   " + Environment.NewLine;
            StrSql = StrSql + "   left join  (select Sum(R_Amt) RcvdAmt,R_RefId,R_Date RcvdDate,R_RefType   " + Environment.NewLine;
            StrSql = StrSql + "   from " + DbName + ".reference   where R_RefType  in  ('PYMT')   group by R_RefId,R_RefType ) B On   " + Environment.NewLine;
            StrSql = StrSql + "    A.Id = B.R_RefId and A.Etype = B.R_RefType )" + Environment.NewLine;
            StrSql = StrSql + "  union " + Environment.NewLine;
            StrSql = StrSql + " (select  Id , AccId,  VchNo, Etype, VDate,  Amount,  Sign, " + Environment.NewLine;
            StrSql = StrSql + " Clear,'' ChqNo,   CustName,'' Agentname,'' CustCity ,0 PymtDays, AgentId , GrpNo " + Environment.NewLine;
            StrSql = StrSql + " ,ifnull(B.RcvdAmt,0) RcvdAmt,B.RcvdDate,0 GRAmt,''GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName,'B' GrpType " + Environment.NewLine;
            StrSql = StrSql + " from (    select R_Id Id ,R_AccId AccId,R_No  VchNo,R_Type Etype,R_Date VDate,R_Amt Amount, R_Sign Sign, " + Environment.NewLine;
            StrSql = StrSql + "   R_Clear Clear,'' ChqNo, AM.AM_AccName CustName ,R_AgentId AgentId ,AM.AM_GrpNo GrpNo  " + Environment.NewLine;
            StrSql = StrSql + "    from " + DbName + ".reference IM ," + DbName + ".account_master AM   " + Environment.NewLine;
            StrSql = StrSql + "  where  IM.R_AccId = AM.AM_AccId     and AM.AM_DeleteFlag != 'T'   " + Environment.NewLine;
            StrSql = StrSql + "  AND IM.R_Clear ='F'  and IM.R_Type  in  ('RCPT' ) and IM.R_RefType = 'Z' " + Environment.NewLine;
            StrSql = StrSql + "  ORDER BY IM.R_Date, IM.R_No) A   " + Environment.NewLine;
            StrSql = StrSql + "   left join  (select Sum(R_Amt) RcvdAmt,R_RefId,R_Date RcvdDate,R_RefType   " + Environment.NewLine;
            StrSql = StrSql + "   from " + DbName + ".reference   where R_RefType  in  ('RCPT')   group by R_RefId,R_RefType ) B On   " + Environment.NewLine;
            StrSql = StrSql + "    A.Id = B.R_RefId and A.Etype = B.R_RefType )" + Environment.NewLine;

            //==============================================================================
            StrSql = StrSql + "  )  A " + Environment.NewLine;
            // The outer filters apply to every branch of the union. One party clause follows the
            // where, because this builder is reached only with one of the three party radios
            // checked.
            StrSql = StrSql + " where  ";
            if (rdCustomerOutstanding.Checked == true)
            {
                StrSql = StrSql + "  A.GrpNo  in (" + Program.oGlobal.GrpCustomer + "," + Program.oGlobal.GrpHaste + ") " + Environment.NewLine;
            }
            if (rdSupplierOutstanding.Checked == true)
            {
                StrSql = StrSql + "  A.GrpNo  = '" + Program.oGlobal.GrpSupplier + "' " + Environment.NewLine;
            }
            if (rdworkerOutstanding.Checked == true)
            {
                StrSql = StrSql + "  A.GrpNo  = '" + Program.oGlobal.GrpWorker + "' " + Environment.NewLine;
            }

            
                // The outer date test also applies to voucher rows. A voucher dated outside the
                // period is dropped unless the opening option is on and its Etype equals RTypeOp.
                StrSql = StrSql + " and  ( date(A.VDate) BETWEEN ('" + fDate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') ";
            

            if (ObjFilter.LastYearFlag == "T")
            {
                StrSql = StrSql + "   or    A.Etype = '" + RTypeOp + "' " + Environment.NewLine;
            }
            StrSql = StrSql + "  ) ";


            

            // Party, group, agent and city filters act on the account id of every row, so they
            // also narrow the voucher rows.
            if (ObjFilter.CustId > 0)
            {
                StrSql = StrSql + " AND A.AccId = " + ObjFilter.CustId + " " + Environment.NewLine;
            }
            
            if (ObjFilter.ManualGrpIds.Length > 0 && ObjFilter.ManualGrpIds != "0")
            {
                StrSql = StrSql + " AND A.AccId in (select AM_AccId from account_master where AM_SubGrpNo = " + ObjFilter.ManualGrpIds + ") " + Environment.NewLine;
            }
            // The agent filter keeps every row of any account that has a reference row with that
            // agent and a type in RType, so those accounts' on-account vouchers stay in.
            if (ObjFilter.AgentId> 0)
            {
                StrSql = StrSql + " and A.AccId in (select R_AccId from  " + DbName + ".reference  where R_AgentId  = " + ObjFilter.AgentId + "" +
                                                    " and R_Type in ('" + RType + "') group by R_AccId)" + Environment.NewLine;
            }
           
            // The city is matched through account_detail after escaping with
            // MySqlHelper.EscapeString.
            if (ObjFilter.City != "")
            {
                StrSql = StrSql + " and A.AccId in (select AD_AccId from  " + DbName + ".account_detail where AD_City = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(ObjFilter.City) + "')" + Environment.NewLine;
            }

            // Closes the wrapper opened at the start of the query.
            StrSql = StrSql + " ) ";



            /// For Running Multiple Compnay

            if (chkAllCompany.Checked == true)
            {
                // Appends one full copy of the query for each company row, as "union ( select *
                // from ( ... ) A where ... )", with DbName and CmpName taken from that row. The
                // rules match the first block, so edits there must be repeated here.
                for (int i = 0; i < Program.MyCmp2.dtCmpName.Rows.Count; i++)
                {
                    DbName = Program.MyCmp2.dtCmpName.Rows[i]["DBName"].ToString();
                    CmpName = Program.MyCmp2.dtCmpName.Rows[i]["CmpName"].ToString();

                    if (DbName == "XYZ") { continue; }

                    StrSql = StrSql + " union ( select * from ( " + Environment.NewLine;
                    StrSql = StrSql + " ( select A.*,ifnull(B.RcvdAmt,0) RcvdAmt,B.RcvdDate,ifnull(C.GRAmt,0) GRAmt,C.GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName,'A' GrpType from (  " + Environment.NewLine;
                    StrSql = StrSql + "  select R_Id Id ,R_AccId AccId,R_No  VchNo,R_Type Etype,R_Date VDate,R_Amt Amount, R_Sign Sign,R_Clear Clear,'' ChqNo, " + Environment.NewLine;
                    StrSql = StrSql + "  AM.AM_AccName CustName,AM1.AM_AccName Agentname,AD.AD_City CustCity,AD.AD_CreditDays PymtDays ,R_AgentId AgentId ,AM.AM_GrpNo GrpNo " + Environment.NewLine;
                    StrSql = StrSql + "   from " + DbName + ".reference IM ," + DbName + ".account_master AM , " + DbName + ".account_master AM1 ," + DbName + ".account_detail AD  " + Environment.NewLine;
                    StrSql = StrSql + "    where  IM.R_AccId = AM.AM_AccId   and IM.R_AgentId = AM1.AM_AccId    and IM.R_AccId = AD.AD_AccId  " + Environment.NewLine;
                    StrSql = StrSql + "  and AM1.AM_DeleteFlag != 'T' and AM.AM_DeleteFlag != 'T'  " + Environment.NewLine;

                    if (ObjFilter.AgentId > 0)
                    {
                        StrSql = StrSql + " AND IM.R_AgentId = " + ObjFilter.AgentId + " " + Environment.NewLine;
                    }

                    if (ObjFilter.Flag != "")
                    {
                        StrSql = StrSql + " AND IM.R_Clear ='" + ObjFilter.Flag + "' " + Environment.NewLine;
                    }
                    StrSql = StrSql + " and ( date(IM.R_Date) BETWEEN ('" + fDate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') ";
                    StrSql = StrSql + "  and IM.R_Type  in  ('" + RType + "' )" + Environment.NewLine;

                    if (ObjFilter.LastYearFlag == "T")
                    {
                        StrSql = StrSql + "   or      IM.R_Type = '" + RTypeOp + "' " + Environment.NewLine;
                    }

                    StrSql = StrSql + "  ) ORDER BY IM.R_Date, IM.R_No) A  " + Environment.NewLine;
                    StrSql = StrSql + "  left join  (select Sum(R_Amt) RcvdAmt,R_RefId,R_Date RcvdDate,R_RefType  " + Environment.NewLine;
                    StrSql = StrSql + "  from " + DbName + ".reference   where R_RefType  in  ('" + RType + "') and R_Type not in ('" + srType + "')" + "  group by R_RefId,R_RefType ) B On  " + Environment.NewLine;
                    StrSql = StrSql + "   A.Id = B.R_RefId and A.Etype = B.R_RefType  " + Environment.NewLine;
                    StrSql = StrSql + "  left join  (select Sum(R_Amt) GRAmt,R_RefId,R_Date GRDate,R_RefType  " + Environment.NewLine;
                    StrSql = StrSql + "  from " + DbName + ".reference   where R_RefType  in  ('" + RType + "')  and R_Type in ('" + srType + "') " + " group by R_RefId,R_RefType ) C On  " + Environment.NewLine;
                    StrSql = StrSql + "   A.Id = C.R_RefId and A.Etype = C.R_RefType ) " + Environment.NewLine;
                    //==============================================================================
                    /// Opeaning  A
                    //==============================================================================  
                    StrSql = StrSql + "   union " + Environment.NewLine;
                    StrSql = StrSql + "    (select V.V_Id Id,V.V_AccId AccId,V.V_VoucherNo VchNo,V.V_Type Etype,V.V_Date VDate, " + Environment.NewLine;
                    StrSql = StrSql + " V.V_onAccAmt Amount, V.V_Sign Sign,'F' Clear, V.V_ChqNo ChqNo, AM.AM_AccName CustName,'' Agentname,''CustCity ,0 PymtDays" + Environment.NewLine;
                    StrSql = StrSql + "  ,1 AgentId ,AM.AM_GrpNo GrpNo,0 RcvdAmt,''RcvdDate,0 GRAmt,''GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName ,'B' GrpType " + Environment.NewLine;
                    StrSql = StrSql + " from  " + DbName + ".vouchers V , " + DbName + ".account_master AM " + Environment.NewLine;
                    StrSql = StrSql + "  where   V_EntryType = '" + RCPT + "' and V_SrNo = 9   and V_ReferenceFlag != 'T' and V.V_extra2 != 'T' and V.V_AccId = AM.AM_AccId " + Environment.NewLine;
                    StrSql = StrSql + "  and V.V_onAccAmt > 0) " + Environment.NewLine;


                    /// For Without reference 

                    StrSql = StrSql + "  union " + Environment.NewLine;
                    StrSql = StrSql + "   (select V.V_Id Id,V.V_AccId AccId,concat(V.V_Prefix,'-',V.V_VoucherNo) VchNo,V.V_Type Etype,V.V_Date VDate, " + Environment.NewLine;
                    StrSql = StrSql + " V.V_onAccAmt Amount, V.V_Sign Sign,'F' Clear, V.V_ChqNo ChqNo, AM.AM_AccName CustName,'' Agentname,''CustCity,0 PymtDays " + Environment.NewLine;
                    StrSql = StrSql + "  ,1 AgentId ,AM.AM_GrpNo GrpNo,0 RcvdAmt,''RcvdDate,0 GRAmt,''GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName ,'B' GrpType " + Environment.NewLine;
                    StrSql = StrSql + " from  " + DbName + ".vouchers V , " + DbName + ".account_master AM " + Environment.NewLine;
                    StrSql = StrSql + "  where   V_EntryType = '" + srType + "' and V_SrNo = 1  and   V_extra2 != 'T' and V.V_AccId = AM.AM_AccId " + Environment.NewLine;
                    StrSql = StrSql + "  and V.V_onAccAmt > 0) " + Environment.NewLine;

                    /// For Journal BalRecv Entry 

                    StrSql = StrSql + "  union " + Environment.NewLine;
                    StrSql = StrSql + " (select V.V_Id Id,V.V_AccId AccId,V.V_VoucherNo VchNo,V.V_Type Etype,V.V_Date VDate, " + Environment.NewLine;
                    StrSql = StrSql + " V.V_Amt Amount, V.V_Sign Sign,'F' Clear, V.V_ChqNo ChqNo, AM.AM_AccName CustName,'' Agentname,''CustCity,0 PymtDays " + Environment.NewLine;
                    StrSql = StrSql + "  ,1 AgentId ,AM.AM_GrpNo GrpNo,0 RcvdAmt,''RcvdDate,0 GRAmt,''GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName ,'B' GrpType " + Environment.NewLine;
                    // In these per-company copies, the journal, debit-note and credit-note
                    // branches prefix account_master with the company database.
                    StrSql = StrSql + " from  " + DbName + ".vouchers V ," + DbName + ".account_master AM " + Environment.NewLine;
                    StrSql = StrSql + "  where   V_EntryType = 'JN'   and V.V_AccId = AM.AM_AccId   and V.V_onAccAmt > 0 ) " + Environment.NewLine;

                    StrSql = StrSql + "   union " + Environment.NewLine;
                    StrSql = StrSql + "  (select V.V_Id Id,V.V_AccId AccId,V.V_VoucherNo VchNo,V.V_Type Etype,V.V_Date VDate, " + Environment.NewLine;
                    StrSql = StrSql + " V.V_Amt Amount, V.V_Sign Sign,'F' Clear, V.V_ChqNo ChqNo, AM.AM_AccName CustName,'' Agentname,''CustCity ,0 PymtDays" + Environment.NewLine;
                    StrSql = StrSql + "  ,1 AgentId ,AM.AM_GrpNo GrpNo,0 RcvdAmt,''RcvdDate,0 GRAmt,''GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName ,'B' GrpType " + Environment.NewLine;
                    StrSql = StrSql + " from  " + DbName + ".vouchers V ," + DbName + ".account_master AM " + Environment.NewLine;
                    StrSql = StrSql + "  where   V_EntryType = 'DN'    and V.V_AccId = AM.AM_AccId  and V.V_onAccAmt > 0) " + Environment.NewLine;

                    StrSql = StrSql + "   union " + Environment.NewLine;
                    StrSql = StrSql + " (select V.V_Id Id,V.V_AccId AccId,V.V_VoucherNo VchNo,V.V_Type Etype,V.V_Date VDate, " + Environment.NewLine;
                    StrSql = StrSql + " V.V_Amt Amount, V.V_Sign Sign,'F' Clear, V.V_ChqNo ChqNo, AM.AM_AccName CustName,'' Agentname,''CustCity,0 PymtDays " + Environment.NewLine;
                    StrSql = StrSql + "  ,1 AgentId ,AM.AM_GrpNo GrpNo,0 RcvdAmt,''RcvdDate,0 GRAmt,''GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName ,'B' GrpType " + Environment.NewLine;
                    StrSql = StrSql + " from  " + DbName + ".vouchers V ," + DbName + ".account_master AM " + Environment.NewLine;
                    StrSql = StrSql + "  where   V_EntryType = 'CN'     and V.V_AccId = AM.AM_AccId  and V.V_onAccAmt > 0) " + Environment.NewLine;

                    ////For Sales Receipt BalRecv Entry
                    StrSql = StrSql + "  union " + Environment.NewLine;
                    StrSql = StrSql + " (select  Id , AccId,  VchNo, Etype, VDate, Amount,  Sign, " + Environment.NewLine;
                    StrSql = StrSql + " Clear,'' ChqNo,   CustName,'' Agentname,'' CustCity,0 PymtDays , AgentId , GrpNo " + Environment.NewLine;
                    StrSql = StrSql + " ,ifnull(B.RcvdAmt,0) RcvdAmt,B.RcvdDate,0 GRAmt,''GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName,'B' GrpType " + Environment.NewLine;
                    StrSql = StrSql + " from (    select R_Id Id ,R_AccId AccId,R_No  VchNo,R_Type Etype,R_Date VDate,R_Amt Amount, R_Sign Sign, " + Environment.NewLine;
                    StrSql = StrSql + "   R_Clear Clear,'' ChqNo, AM.AM_AccName CustName ,R_AgentId AgentId ,AM.AM_GrpNo GrpNo  " + Environment.NewLine;
                    StrSql = StrSql + "    from " + DbName + ".reference IM ," + DbName + ".account_master AM   " + Environment.NewLine;
                    StrSql = StrSql + "  where  IM.R_AccId = AM.AM_AccId     and AM.AM_DeleteFlag != 'T'   " + Environment.NewLine;
                    StrSql = StrSql + "  AND IM.R_Clear ='F'  and IM.R_Type  in  ('PYMT' ) and IM.R_RefType = 'Z' " + Environment.NewLine;
                    StrSql = StrSql + "  ORDER BY IM.R_Date, IM.R_No) A   " + Environment.NewLine;
                    StrSql = StrSql + "   left join  (select Sum(R_Amt) RcvdAmt,R_RefId,R_Date RcvdDate,R_RefType   " + Environment.NewLine;
                    StrSql = StrSql + "   from " + DbName + ".reference   where R_RefType  in  ('PYMT')   group by R_RefId,R_RefType ) B On   " + Environment.NewLine;
                    StrSql = StrSql + "    A.Id = B.R_RefId and A.Etype = B.R_RefType )" + Environment.NewLine;
                    StrSql = StrSql + "  union " + Environment.NewLine;
                    StrSql = StrSql + " (select  Id , AccId,  VchNo, Etype, VDate,  Amount,  Sign, " + Environment.NewLine;
                    StrSql = StrSql + " Clear,'' ChqNo,   CustName,'' Agentname,'' CustCity ,0 PymtDays, AgentId , GrpNo " + Environment.NewLine;
                    StrSql = StrSql + " ,ifnull(B.RcvdAmt,0) RcvdAmt,B.RcvdDate,0 GRAmt,''GRDate,'" + CmpName + "'  Cmpname,'" + DbName + "'  DBName,'B' GrpType " + Environment.NewLine;
                    StrSql = StrSql + " from (    select R_Id Id ,R_AccId AccId,R_No  VchNo,R_Type Etype,R_Date VDate,R_Amt Amount, R_Sign Sign, " + Environment.NewLine;
                    StrSql = StrSql + "   R_Clear Clear,'' ChqNo, AM.AM_AccName CustName ,R_AgentId AgentId ,AM.AM_GrpNo GrpNo  " + Environment.NewLine;
                    StrSql = StrSql + "    from " + DbName + ".reference IM ," + DbName + ".account_master AM   " + Environment.NewLine;
                    StrSql = StrSql + "  where  IM.R_AccId = AM.AM_AccId     and AM.AM_DeleteFlag != 'T'   " + Environment.NewLine;
                    StrSql = StrSql + "  AND IM.R_Clear ='F'  and IM.R_Type  in  ('RCPT' ) and IM.R_RefType = 'Z' " + Environment.NewLine;
                    StrSql = StrSql + "  ORDER BY IM.R_Date, IM.R_No) A   " + Environment.NewLine;
                    StrSql = StrSql + "   left join  (select Sum(R_Amt) RcvdAmt,R_RefId,R_Date RcvdDate,R_RefType   " + Environment.NewLine;
                    StrSql = StrSql + "   from " + DbName + ".reference   where R_RefType  in  ('RCPT')   group by R_RefId,R_RefType ) B On   " + Environment.NewLine;
                    StrSql = StrSql + "    A.Id = B.R_RefId and A.Etype = B.R_RefType )" + Environment.NewLine;  


                    //==============================================================================

                    StrSql = StrSql + "  )  A " + Environment.NewLine;
                    StrSql = StrSql + " where  ";
                    if (rdCustomerOutstanding.Checked == true)
                    {
                        StrSql = StrSql + "  A.GrpNo  in (" + Program.oGlobal.GrpCustomer + "," + Program.oGlobal.GrpHaste + ") " + Environment.NewLine;
                    }
                    if (rdSupplierOutstanding.Checked == true)
                    {
                        StrSql = StrSql + "  A.GrpNo  = '" + Program.oGlobal.GrpSupplier + "' " + Environment.NewLine;
                    }
                    if (rdworkerOutstanding.Checked == true)
                    {
                        StrSql = StrSql + "  A.GrpNo  = '" + Program.oGlobal.GrpWorker + "' " + Environment.NewLine;
                    }

                    StrSql = StrSql + " and  ( date(A.VDate) BETWEEN ('" + fDate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') ";

                    if (ObjFilter.LastYearFlag == "T")
                    {
                        StrSql = StrSql + "   or    A.Etype = '" + RTypeOp + "' " + Environment.NewLine;
                    }
                    StrSql = StrSql + "  ) ";




                    if (ObjFilter.CustId > 0)
                    {
                        StrSql = StrSql + " AND A.AccId = " + ObjFilter.CustId + " " + Environment.NewLine;
                    }

                    if (ObjFilter.ManualGrpIds.Length > 0 && ObjFilter.ManualGrpIds != "0")
                    {
                        StrSql = StrSql + " AND A.AccId in (select AM_AccId from " + DbName + ".account_master where AM_SubGrpNo = " + ObjFilter.ManualGrpIds + ") " + Environment.NewLine;
                    }
                    if (ObjFilter.AgentId > 0)
                    {
                        StrSql = StrSql + " and A.AccId in (select R_AccId from  " + DbName + ".reference  where R_AgentId  = " + ObjFilter.AgentId + "" +
                                                            " and R_Type in ('" + RType + "') group by R_AccId)" + Environment.NewLine;
                    }

                    if (ObjFilter.City != "")
                    {
                        StrSql = StrSql + " and A.AccId in (select AD_AccId from  " + DbName + ".account_detail where AD_City = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(ObjFilter.City) + "')" + Environment.NewLine;
                    }

                    StrSql = StrSql + " ) ";
                }
            }
            // The returned text is not run here; it is passed to the report as StrQuery.
            return StrSql;
        }

        

        #endregion

        /// <summary>
        /// Checking Opening Bill puts the period back to month-wise with all months; unchecking it
        /// leaves the period as it is.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            
            if (this.chkshowLastyer.Checked==true)
            {
            amPeriod.Period = "MONTHWISE";

            amPeriod.Period = "MONTHWISE";
            amPeriod.Month = "-------All-------";
            
            }
        }

        /// <summary>
        /// Checking the credit (or debit) box forces the bill-status combo back to All Bills;
        /// unchecking changes nothing.
        /// </summary>
        private void chkCredit_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCredit.Checked == true)
            {
                CmbPaidType.Text = "----All Bills----";
            }
        }

        /// <summary>
        /// Shared CheckedChanged handler for eleven report radios. It runs for the radio being
        /// unchecked and again for the one being checked, so switching between two handled radios
        /// refills the group combo twice.
        /// </summary>
        private void rdCustAgingAnalisys_CheckedChanged(object sender, EventArgs e)
        {
            // Ageing radios show the ageing options and hide the due-list options; every other
            // state does the reverse. The supplier agent and supplier city radios have no handler,
            // so switching to them reaches the else branch through the radio being unchecked.
            if (rdCustAgingAnalisys.Checked || rdSuppAgingAnalisys.Checked || rdWorkerAgingAnalisys.Checked)
            {
                // Supplier and worker ageing relabel the credit box as Show Debit; customer ageing
                // keeps Show Credit.
                if (rdSuppAgingAnalisys.Checked || rdWorkerAgingAnalisys.Checked)
                {
                    chkCredit.Text = "Show Debit";
                }
                else
                {
                    chkCredit.Text = "Show Credit";
                }
                grpAgeing.Visible = true;
                grpDueList.Visible = false;
            }
            else
            {
                grpAgeing.Visible = false;
                grpDueList.Visible = true;
            }
            // The group list depends on the party radio, so it is rebuilt on every change.
            Fill_SubGroupCombo();
        }

        /// <summary>
        /// When the sub-agent grid's selection changes, the agent grid is set to the agent group
        /// alone, with the usual popup geometry.
        /// </summary>
        private void alstSubAgent_SelIndexChanged()
        {
            alstAgent.X_Axis = gbWork.Location.X + 400;
            alstAgent.Y_Axis = gbWork.Location.Y + 90;
            alstAgent.W_Width = 400;
            alstAgent.H_Height = 350;
            alstAgent.objCmp = Program.MyCmp2;
            alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
        }

        /// <summary>
        /// Sales-man pick list: the GrpSalesMan group, with the same geometry as the other lists.
        /// </summary>
        private void alstSalesMan_ShowList()
        {
            alstSalesMan.X_Axis = gbWork.Location.X + 400;
            alstSalesMan.Y_Axis = gbWork.Location.Y + 90;
            alstSalesMan.W_Width = 400;
            alstSalesMan.H_Height = 350;
            alstSalesMan.objCmp = Program.MyCmp2;
            alstSalesMan.GrpNo = Program.oGlobal.GrpSalesMan.ToString();
        }

        /// <summary>
        /// The sub-sales-man list offers the same GrpSalesMan group as the sales-man list.
        /// </summary>
        private void alstSubSalesMan_ShowList()
        {
            alstSubSalesMan.X_Axis = gbWork.Location.X + 400;
            alstSubSalesMan.Y_Axis = gbWork.Location.Y + 90;
            alstSubSalesMan.W_Width = 400;
            alstSubSalesMan.H_Height = 350;
            alstSubSalesMan.objCmp = Program.MyCmp2;
            alstSubSalesMan.GrpNo = Program.oGlobal.GrpSalesMan.ToString();
        }
    }
}

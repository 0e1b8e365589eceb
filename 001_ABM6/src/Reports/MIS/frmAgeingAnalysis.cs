/*
 * Drives an aging-analysis report screen. The user picks customer, supplier or worker aging, a
 * period, a ledger, an agent, a city and some options, and btnPrint turns that choice into a
 * one-letter flag for Print_DueList_Aging_New. That method reads bucket limits from the company
 * INI file, builds an InvoiceFilter, clears and refills this machine's rpt_invoice rows through
 * Program.ObjInvoiceDL, then hands a report file and a parameter list to rptViewer, which shows or
 * mails it. The two lookup lists get their ledger groups only when they raise ShowList, so the
 * aging radio that is checked at that moment decides which ledgers they offer. button1 runs the
 * customer report through a BackgroundWorker, and closing the form clears shared selection ids and
 * replaces the global form instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Weldano;
using System.Windows.Forms.DataVisualization.Charting;

namespace ABM_6.Reports.MIS
{
    public partial class frmAgeingAnalysis : Form
    {
        /// <summary>
        /// Holds the text of the last caught error. Each catch block builds it, shows it in a
        /// message box and writes it to the exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Replaced with a new InvoiceFilter on every print, so no filter value carries over from
        /// an earlier run.
        /// </summary>
        InvoiceFilter ObjFilter = new InvoiceFilter();
        /// <summary>
        /// Becomes true after the first Activated event has set the defaults. Later activations
        /// check it so they do not overwrite what the user has chosen.
        /// </summary>
        bool blnDefaultsSet = false;

        public frmAgeingAnalysis()
        {
            InitializeComponent();
        }

        #region Form Events ...............

        #region /// Form_Load Event ///
        private void frmAgeingAnalysis_Load(object sender, EventArgs e)
        {
            // Makes the background-email button visible at load time, even though the designer
            // creates it hidden.
            button1.Visible = true;
            // Logs a start entry and an end entry. The two go through different log methods,
            // WriteFormLog and WriteLog.
            Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
        }
        #endregion

        #region /// Btn_Cancel Event ///
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region /// Form_Activate Event ///
        /// <summary>
        /// Activated fires each time the form regains focus, not only the first time. The bill
        /// status, period, checkboxes and focus are therefore set only on the first activation,
        /// so later activations keep the user's choices.
        /// </summary>
        private void frmAgeingAnalysis_Activated(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme, the user-rights check, the Cancel-key binding and Fill_SubGroupCombo
                // run on every activation, outside the first-time guard below.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                this.Fill_SubGroupCombo();
                if (!blnDefaultsSet)
                {
                // The combo is cleared before the three bill-status entries are added, and the
                // first entry is then selected as the default.
                CmbPaidType.Items.Clear();
                CmbPaidType.Items.Add("----All Bills----");
                CmbPaidType.Items.Add("Paid Bills");
                CmbPaidType.Items.Add("UnPaid Bills");
                CmbPaidType.Text = CmbPaidType.Items[0].ToString();
                // Switches the period control from the designer's MONTHWISE mode to DATEWISE. The
                // range then runs from the program's FromDate to the current moment.
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = Program.FromDate;
                amPeriod.ToDate = DateTime.Now;
                chkOnAcc.Checked = true;
               chkshowLastyer.Checked = true;
                amPeriod.Focus();
                blnDefaultsSet = true;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }
        #endregion

        #endregion
    
        #region Customer/Party List .........
        private void alstCustParty_ShowList()
        {
            try
            {
                // Places the popup list relative to gbWork and sizes it before it opens. Its
                // height is 5 * 70 = 350.
                alstCustParty.X_Axis = gbWork.Location.X + 400;
                alstCustParty.Y_Axis = gbWork.Location.Y + 90;
                alstCustParty.W_Width = 400;
                alstCustParty.H_Height = 5 * 70;
                alstCustParty.objCmp = Program.MyCmp2;
                // Picks the ledger groups from the aging radio. The supplier and worker radios
                // each give a single group. Both customer radios fall to the else branch, which
                // joins the customer group and GrpHaste with a comma.
                if (rdSuppAgingAnalisys.Checked)
                {
                    alstCustParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                }
                else if (rdWorkerAgingAnalisys.Checked)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }
        #endregion

        #region ..........Agent List .......
        private void alstAgent_ShowList()
        {
            // Uses the same popup placement and size as the customer list. It has no try/catch, so
            // an exception here is not caught in this method.
            alstAgent.X_Axis = gbWork.Location.X + 400;
            alstAgent.Y_Axis = gbWork.Location.Y + 90;
            alstAgent.W_Width = 400;
            alstAgent.H_Height = 5 * 70;
            alstAgent.objCmp = Program.MyCmp2;
            // The agent list offers both the supplier-agent group and the agent group, joined with
            // a comma.
            alstAgent.GrpNo = Program.oGlobal.GrpSupplierAgent + "," + Program.oGlobal.GrpAgent;
        }
        #endregion

        #region ......... City keydown ......
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Every key press in the city box opens the city picker dialog.
                Weldano.AmisysItem SelItem;
                MDI.frmList ObjFrmList = new MDI.frmList();
                ObjFrmList.strKeyCode = "City";
                ObjFrmList.Text = "City";
                ObjFrmList.intKeyNo = (int)ABM_6.Keywords.City;

                // Keys.A to Keys.Z have key values 65 to 90. For a letter key, its key name, such
                // as "M", is used as the picker's starting InputText.
                if (e.KeyValue >= 65 & e.KeyValue <= 90)
                {
                    ObjFrmList.InputText = e.KeyCode.ToString();
                }

                // Loads the City keywords and turns each one into an AmisysItem built from its key
                // value and group number, which the picker then lists.
                List<ABM6_Item.Keyword> KeywordList = new List<ABM6_Item.Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList((int)ABM_6.Keywords.City);
                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    MyItems.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].GrpNo__Z_GrpNo));
                }
                ObjFrmList.Myitems = MyItems;
                ObjFrmList.X_Axis = gbWork.Location.X + 220;
                ObjFrmList.Y_Axis = gbWork.Location.Y - 10;
                ObjFrmList.W_Width = 300;
                ObjFrmList.H_Height = 5 * 70;
                // ShowDialog blocks until the picker closes. The selected item's text is then
                // copied into the city box.
                ObjFrmList.ShowDialog();
                SelItem = ObjFrmList.SelItem;
                txtCity.Text = SelItem.Text;
                // Sends a Tab key so focus moves on to the next control after the city is filled
                // in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }
        #endregion

        #region Fill Sub Group Combo

        public void Fill_SubGroupCombo()
        {
            try
            {
                List<ABM6_Account.AccountGroup> SubgrpList = new List<ABM6_Account.AccountGroup>();
                // Starts from the customer and GrpHaste groups, then overrides that with the
                // supplier or worker group when one of those radios is checked, the same choice
                // alstCustParty_ShowList makes.
                string strgrpFilter = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpHaste.ToString();
                if (rdSuppAgingAnalisys.Checked)
                {
                    strgrpFilter = Program.oGlobal.GrpSupplier.ToString();
                }
                else if (rdWorkerAgingAnalisys.Checked)
                {
                    strgrpFilter = Program.oGlobal.GrpWorker.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }
        #endregion

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Both customer radios pass "I". Inside Print_DueList_Aging_New, rdCustAgingAnalisys1
            // then picks a different report and data routine. Nothing is printed if none of the
            // four radios is checked.
            if (rdCustAgingAnalisys.Checked)
            {
                Print_DueList_Aging_New("I");
            }
            else if (rdCustAgingAnalisys1.Checked)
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
        }

        #region Validation 
        /// <summary>
        /// Returns false after a warning when email is on and the sender id or the sender password
        /// in Program.oGlobal is an empty string. It returns true when email is off.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked)
                {
                    string strmessage = "";

                    // The same configuration message is used for a missing sender id and a missing
                    // password.
                    strmessage = "Please configure email" + System.Environment.NewLine;
                    strmessage = strmessage + " Menu : Setting -> SMS and E-Mail Setting ";
                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(strmessage, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(strmessage, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        #endregion

        #region Print Function
        /// <summary>
        /// Runs the whole aging report. It checks the recipient, builds the bucket captions and the
        /// filter, refills the per-machine rpt_invoice rows, then shows the report or mails it.
        /// strFlag is "I" for customers, "P" for suppliers and "J" for workers, and it picks the
        /// ledger group list. Returns 1 when the viewer was shown or the mail path finished, and 0
        /// on missing sender settings, a missing recipient or any exception.
        /// </summary>
        public int Print_DueList_Aging_New(string strFlag)
        {
            try
            {

                // An empty recipient box is rejected here. The sender settings are checked
                // through Validate_Mail.
                if (chkEmail.Checked)
                {
                    if (!Validate_Mail())
                    {
                        return 0;
                    }
                    if (txtToMail.Text == "")
                    {
                        MessageBox.Show("Enter at least one recipient email", " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtToMail.Focus();
                        return 0;
                    }


                }

                string ReportPath;
                string T1;
                string T2;
                string T3;
                string T4;
                string T5;
                string T6;
                string F1;
                string F2;
                string F3;
                string F4;
                string F5;
                string F6;
                // Each T and F key in the AgeingDays section is read as a string and falls back to
                // "0" when absent. Here "0" means the bound is not set.
                T1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "T1", "0");
                T2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "T2", "0");
                T3 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "T3", "0");
                T4 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "T4", "0");
                T5 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "T5", "0");
                T6 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "T6", "0");

                F1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "F1", "0");
                F2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "F2", "0");
                F3 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "F3", "0");
                F4 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "F4", "0");
                F5 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "F5", "0");
                F6 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "F6", "0");
                // Builds the bucket captions. For example, with T1="30" F1 becomes "<=30". With
                // F2="31" and T2="60" F2 becomes "31-60". With F6="181" and T6="0" F6 becomes
                // "181&Above". Only F1 falls back to "DueDays" when both of its values are "0". F2
                // to F6 keep the text "0" in that case.
                if (T1 != "0")
                {
                    F1 = "<=" + T1;
                }
                else if (F1 != "0")
                {
                    F1 = F1 + "&Above";
                }
                else
                {
                    F1 = "DueDays";
                }

                // From the second bucket on, a set upper bound gives the caption "from-to". With
                // no upper bound, a set lower bound gives "from&Above".
                if (T2 != "0")
                {
                    F2 = F2 + "-" + T2;
                }
                else if (F2 != "0")
                {
                    F2 = F2 + "&Above";
                }
                if (T3 != "0")
                {
                    F3 = F3 + "-" + T3;
                }
                else if (F3 != "0")
                {
                    F3 = F3 + "&Above";
                }

                if (T4 != "0")
                {
                    F4 = F4 + "-" + T4;
                }
                else if (F4 != "0")
                {
                    F4 = F4 + "&Above";
                }
                if (T5 != "0")
                {
                    F5 = F5 + "-" + T5;
                }
                else if (F5 != "0")
                {
                    F5 = F5 + "&Above";
                }

                if (T6 != "0")
                {
                    F6 = F6 + "-" + T6;
                }
                else if (F6 != "0")
                {
                    F6 = F6 + "&Above";
                }
                // On-account adjustment goes to the report twice: as the string "T" or "F" in the
                // strOnAcc parameter, and as the boolean blnAdjustOP on the filter.
                string strOnAcc = "F";
                if (chkOnAcc.Checked)
                {
                    strOnAcc = "T";
                }


                // Copies every screen choice into a new filter. CustId and AgentId come from the
                // lookup lists' SelId values.
                ObjFilter = new InvoiceFilter();
                ObjFilter.FromDate = amPeriod.FromDate;
                ObjFilter.ToDate = amPeriod.ToDate;
                ObjFilter.CustId = alstCustParty.SelId;
                ObjFilter.AgentId = alstAgent.SelId;
                ObjFilter.City = txtCity.Text.ToString();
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
                
                ObjFilter.Flag = strFlag;
                ObjFilter.blnShowOpenning = chkshowLastyer.Checked;
                ObjFilter.blnAdjustOP = chkOnAcc.Checked;
                // The TillDate checkbox goes to the data layer as blFlag.
                if (chkTillDate.Checked)
                {
                    ObjFilter.blFlag = true;
                }
                else
                {
                    ObjFilter.blFlag = false;
                }
                
                // The bill-date and due-date radios share panel2, so one of them sets DateType. If
                // neither were checked, DateType would keep whatever a new InvoiceFilter starts
                // with.
                if (rdbilldate.Checked)
                {
                    ObjFilter.DateType = "BillDate";
                }
                else if (rdDueDate.Checked)
                {
                    ObjFilter.DateType = "DueDate";
                }

                // Deletes this machine's rows from rpt_invoice before the data routine refills it.
                // Rows from an earlier run would otherwise stay in the report, which reads rows by
                // machine id.
                MySql.Data.MySqlClient.MySqlConnection VConn = Program.MyCmp2.ConnectForReader(0);
                MySql.Data.MySqlClient.MySqlCommand cmd2 = new MySql.Data.MySqlClient.MySqlCommand("delete from rpt_invoice where IM_MAcId = @MacId", VConn);
                cmd2.Parameters.AddWithValue("@MacId", Convert.ToString(Program.oGlobal.MacId));
                cmd2.ExecuteNonQuery();
                // The age-wise outstanding radio uses ReadAmt_Ageing_Outstanding and, for flag
                // "I", rptAgingOutstandingDays1.rpt. Every other case uses ReadAmt_Ageing_Common
                // with rptAgingAnalisysDays1.rpt. Flags other than "I" always get
                // rptAgingAnalisysDays2.rpt.
                if (rdCustAgingAnalisys1.Checked)
                {
                    ReportPath = "rptAgingOutstandingDays1.rpt";
                    if (strFlag != "I")
                    {
                        ReportPath = "rptAgingAnalisysDays2.rpt";
                    }
                    Program.ObjInvoiceDL.ReadAmt_Ageing_Outstanding(ObjFilter, false);
                }
                else
                {
                    ReportPath = "rptAgingAnalisysDays1.rpt";
                    if (strFlag != "I")
                    {
                        ReportPath = "rptAgingAnalisysDays2.rpt";
                    }
                    Program.ObjInvoiceDL.ReadAmt_Ageing_Common(ObjFilter, Program.DBName, false);
                }

                string strHeaderType = "DEBTORS";
                // The report receives this query as a parameter. It selects the rpt_invoice rows
                // that carry this machine's id.
                string StrQuery = " select * from rpt_invoice where IM_MacId = " + Program.oGlobal.MacId;
                string Period;
                // The Year caption always covers 1 April of Year1 to 31 March of Year2, whatever
                // period is picked on screen.
                Period = "01-04-" + Program.Year1.ToString() + " To 31-03-" + Program.Year2.ToString();
                ABM_6.Reports.Master.rptViewer ObjFrm = new ABM_6.Reports.Master.rptViewer(); ;

                ObjFrm.ReportName = ReportPath;
                ObjFrm.ReportPath = Program.oGlobal.RptPath;

                // Each parameter is an AmisysItem of name, 0, value, 0. The list carries T1 to T5
                // and F1 to F6; T6 only shapes the F6 caption.
                List<AmisysItem> MyParameterList1 = new List<AmisysItem>();
                MyParameterList1.Add(new AmisysItem("HeaderVisible", 0, "Y", 0));
                MyParameterList1.Add(new AmisysItem("Todate", 0, amPeriod.ToDate.ToString("dd-MM-yyyy"), 0));
                MyParameterList1.Add(new AmisysItem("T1", 0, T1, 0));
                MyParameterList1.Add(new AmisysItem("T2", 0, T2, 0));
                MyParameterList1.Add(new AmisysItem("T3", 0, T3, 0));
                MyParameterList1.Add(new AmisysItem("T4", 0, T4, 0));
                MyParameterList1.Add(new AmisysItem("T5", 0, T5, 0));
                MyParameterList1.Add(new AmisysItem("F1", 0, F1, 0));
                MyParameterList1.Add(new AmisysItem("F2", 0, F2, 0));
                MyParameterList1.Add(new AmisysItem("F3", 0, F3, 0));
                MyParameterList1.Add(new AmisysItem("F4", 0, F4, 0));
                MyParameterList1.Add(new AmisysItem("F5", 0, F5, 0));
                MyParameterList1.Add(new AmisysItem("F6", 0, F6, 0));
                MyParameterList1.Add(new AmisysItem("Year", 0, Period, 0));
                MyParameterList1.Add(new AmisysItem("StrQuery", 0, StrQuery, 0));
                MyParameterList1.Add(new AmisysItem("strOnAcc", 0, strOnAcc, 0));
                MyParameterList1.Add(new AmisysItem("HeaderType", 0, strHeaderType, 0));
                ObjFrm.ParameterList = MyParameterList1;
                // With email on, the viewer is flagged for mail, given the recipient text, and
                // driven through Load_Function instead of being shown.
                if (chkEmail.Checked)
                {
                    ObjFrm.blnmail = true;
                    ObjFrm.ToEmail = txtToMail.Text.ToString();
                    ObjFrm.Load_Function();

                    MessageBox.Show("Successfully sent mail");
                }
                else
                {
                    ObjFrm.Show();
                }
                // Returns 1 once the viewer has been shown or the mail path has finished without
                // an exception.
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion
    
        #region FormClosed 
        /// <summary>
        /// Clears the selection ids shared through Program.oGlobal, so no selection from this form
        /// stays behind for other screens.
        /// </summary>
        private void frmAgeingAnalysis_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Points the global reference at a new, unopened instance, ready for the next time
            // this report screen is opened.
            Program.frmAgeingAnalysis = new frmAgeingAnalysis();
        }
        #endregion

        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// All three aging radios that have this handler recompute the group filter when their
        /// checked state changes.
        /// </summary>
        private void rdCustAgingAnalisys_CheckedChanged(object sender, EventArgs e)
        {
            Fill_SubGroupCombo();
        }

        #region Sub Agent List .........
        /// <summary>
        /// Sets up alstAgent the same way as alstAgent_ShowList, except that it limits the list to
        /// GrpAgent alone.
        /// </summary>
        private void alstSubAgent_SelIndexChanged()
        {
            alstAgent.X_Axis = gbWork.Location.X + 400;
            alstAgent.Y_Axis = gbWork.Location.Y + 90;
            alstAgent.W_Width = 400;
            alstAgent.H_Height = 5 * 70;
            alstAgent.objCmp = Program.MyCmp2;
            alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
        }
        #endregion

        /// <summary>
        /// Ticking Email shows the recipient box and label and renames the print button. Unticking
        /// restores the button name and hides them.
        /// </summary>
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked == true)
            {
                // Only warns here; the result is not used. Print_DueList_Aging_New checks the
                // sender settings again before it sends.
                Validate_Mail();
                txtToMail.Visible = true;
                lblTo.Visible = true;
                btnPrint.Text = "&PDF (Mail)"; 
            }
            else
            {
                txtToMail.Visible = false;
                lblTo.Visible = false;
                btnPrint.Text = "&Print"; 
            }
        }

        private void chkAllAccount_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the customer report ("I") on the UI thread, invoked from the worker. Its 1 or 0 result comes back
        /// through e.Result.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            // Control.Invoke blocks the worker thread until the call returns on the UI thread. Its
            // int result, 1 or 0, becomes e.Result.
            e.Result = this.Invoke(new Func<int>(() => Print_DueList_Aging_New("I")));
                       
            // Cancellation is checked only after the report call has returned.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shows one message after the worker ends: the cancel notice, the error text, or "Result =
        /// " followed by the returned 1 or 0.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
            if (e.Cancelled)
            {
                MessageBox.Show("Operation was canceled");
            }
            else
            {
                // e.Error is checked before e.Result is read, because reading Result after a
                // failed run raises an exception.
                if (e.Error != null)
                {
                    string msg = String.Format("An error occurred: {0}", e.Error.Message);
                    MessageBox.Show(msg);
                }
                else
                {
                    string msg = String.Format("Result = {0}", e.Result);
                    MessageBox.Show(msg);
                }
            }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException if the worker is still busy, so a second
        /// click before the first run ends lands in no try/catch here.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }
        }
}

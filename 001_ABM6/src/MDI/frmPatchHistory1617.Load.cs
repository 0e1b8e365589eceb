/*
 * Form that applies numbered database patches to the current company database and, for some
 * patches, to every database named in Program.MyCmp2.dtCmpName. Each activation disables the patch
 * buttons whose number is at or below Program.MaxPatchTableNo, asks the backup question, and shows
 * a message when Program.MaxPatchNo is below that number. Set_Value recalculates voucher
 * on-account amounts and Set_Menu_SalesOrder copies menu settings. Save records a run through
 * PatchHistory.Save_1617, and Get_Id counts the history rows for a patch number. Closing clears
 * the selected ids on Program.oGlobal and can exit the application while MaxPatchNo is above
 * MaxPatchTableNo.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using LorraTor;

namespace ABM_6.MDI
{
    public partial class frmPatchHistory1617 : Form
    {
        /// <summary>
        /// Set from Program.MyCmp2 at construction and again in Load. Save and Get_Id use it for
        /// the company list and the connection.
        /// </summary>
        Company objCmp = Program.MyCmp2;
        /// <summary>
        /// Form-level text that Save stores in Extra2. The message built in the Activated handler
        /// is a separate local with the same name and does not change it.
        /// </summary>
        string Msg =  "";
        ToolTip DescTip = new ToolTip();
        string CurrentVerson = "";
        /// <summary>
        /// Re-entrancy flag for the Activated handler. A message box shown there reactivates the
        /// form when it closes, and this flag makes that nested activation return at once.
        /// </summary>
        bool blnInActivated = false;

        public frmPatchHistory1617()
        {
            InitializeComponent();
        }

        private void frmPatchHistory1617_Load(object sender, EventArgs e)
        {
            // The theme and the cancel button are also set again on every activation.
            AmiTheme2016.ApplyTheme(this);
            this.CancelButton = this.btnCancel;
            objCmp = Program.MyCmp2;
            ObjAmiDL = new AmiDataDL(Program.MyCmp2, Program.oGlobal);
            // The common-patch button is shown only when Program.SpecialPassword is set, so other
            // users never see it.
            if (Program.SpecialPassword)
            {
                this.btnCommonPatch.Visible = true;
            }
            else
            {
                this.btnCommonPatch.Visible = false;
            }
        }
        private void frmPatchHistory1617_FormClosed(object sender, FormClosedEventArgs e)
        {
            // These run after btnCancel_Click has replaced Program.oGlobal, so they clear the ids
            // on the new object.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
             // Exits the whole application when Program.MaxPatchNo is still above
             // Program.MaxPatchTableNo, unless SpecialPassword is set. For example, 310 against
             // 305 exits and 305 against 305 does not.
             if (Program.MaxPatchNo > Program.MaxPatchTableNo)
            {
                if (!Program.SpecialPassword)
                {
                    Application.Exit();
                }
            }

        }
        /// <summary>
        /// Runs on every activation, not just the first, apart from the reactivation caused by
        /// closing its own message boxes. The button state refreshes after each
        /// patch, and the backup question is asked again each time the form regains focus.
        /// </summary>
        private void frmPatchHistory1617_Activated(object sender, EventArgs e)
        {
            // Returns at once while an earlier call is still running, for example when one of its
            // own message boxes closes.
            if (blnInActivated)
            {
                return;
            }
            blnInActivated = true;
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = this.btnCancel;
                // The buttons are refreshed before the backup question, so the enabled set already
                // matches the current patch table number.
                ReadBtn();
                Backup_Message();
                // Shown only when the database's patch number is ahead of Program.MaxPatchNo, for
                // example 305 against 300.
                if (Program.MaxPatchNo < Program.MaxPatchTableNo)
                {
                    string Msg = "";
                    Msg += "Your software has been updated on Server." + Environment.NewLine;
                    Msg += "Please Call on 5550101234 for software update" + Environment.NewLine;
                    Msg += "Or update your exe to " + Program.MaxExe +Environment.NewLine;
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
            catch (Exception)
            {
                MessageBox.Show("Err ~ frmPatchHistory1617 ~  frmPatchHistory1617_Activated :");
            }
            finally
            {
                // Cleared in finally so that an exception cannot leave later activations blocked.
                blnInActivated = false;
            }
        }
        /// <summary>
        /// Shows a Yes/No backup question. Both branches are empty, so the answer does not change
        /// what happens next.
        /// </summary>
        public void Backup_Message()
        {
            string strMsg = "Have you taken backup before run patch  ?";
            DialogResult d = MessageBox.Show(strMsg, "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            if (d == DialogResult.No)
            {
            }
            else
            {
            }


        }
        /// <summary>
        /// Recalculates V_onAccAmt for every voucher of the given entry type. It first sets the
        /// field to zero, then writes V_Amt minus the summed reference amounts back wherever that
        /// result is positive. Any exception stops the method at that point and shows its message,
        /// and updates already executed stay as they are.
        /// </summary>
        public void Set_Value(string strType)
        {
            try
            {


                cn = Program.MyCmp2.ConnectForReader(0);

                // Sets every voucher of the type to zero first, so vouchers that the HAVING filter
                // drops below end at 0 and keep no stale amount.
                string strQ = " update vouchers set V_onAccAmt = 0 where V_EntryType = @Type ";
                MySqlCommand da = new MySqlCommand(strQ, cn);
                da.Parameters.AddWithValue("@Type", strType);
                da.ExecuteNonQuery();

                strQ = "";
                // Example: V_Amt 1000 with reference rows of 300 and 200 gives OnAccAmt 500. With
                // no reference rows, ifnull makes the sum 0 and the result is 1000. A total of
                // 1000 or more gives 0 or less, so the row is filtered out.
                strQ += " select  (A.V_Amt - (ifnull(B.RefAmt,0))  ) OnAccAmt ,V_Id,V_EntryType,V_onAccAmt  from ( " + Environment.NewLine;
                strQ += " select V_onAccAmt,V_Amt,V_Id,V_EntryType  from vouchers V where V_EntryType = @Type" + " group by V_Id)  A " + Environment.NewLine;
                strQ += " left join " + Environment.NewLine;
                // The join pairs references with vouchers where R_Id equals V_Id and R_Type equals
                // the same entry type as V_EntryType.
                strQ += " (select sum(R_Amt) RefAmt,R_Id from reference where R_Type = @Type" + " group by R_Id) B on A.V_Id = B.R_Id " + Environment.NewLine;
                strQ += " having (OnAccAmt > 0)  ";

                DataTable dt = new DataTable();
                MySqlDataAdapter sda = new MySqlDataAdapter(strQ, cn);
                sda.SelectCommand.Parameters.AddWithValue("@Type", strType);
                sda.Fill(dt);

                // Asks for a reader connection again before the per-row updates, after the adapter
                // fill.
                cn = Program.MyCmp2.ConnectForReader(0);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string strAmt = "";
                    string strid = "";
                    // Converted with the invariant culture, so the decimal separator is always a
                    // period whatever the machine's regional settings are.
                    strAmt = Convert.ToString(dt.Rows[i]["OnAccAmt"], System.Globalization.CultureInfo.InvariantCulture);
                    strid = dt.Rows[i]["V_Id"].ToString();

                    strQ = " update vouchers set V_onAccAmt = @Amt where V_EntryType = @Type ";
                    strQ += " and V_Id= @Id ";
                    da = new MySqlCommand(strQ, cn);
                    da.Parameters.AddWithValue("@Amt", strAmt);
                    da.Parameters.AddWithValue("@Type", strType);
                    da.Parameters.AddWithValue("@Id", strid);
                    da.ExecuteNonQuery();
                }


                // Runs the same reset, query and per-row updates against each company database,
                // but only when RunAllCompanyPatch is "T".
                if (Program.oGlobal.RunAllCompanyPatch == "T")
                {
                    for (int p = 0; p < Program.MyCmp2.dtCmpName.Rows.Count; p++)
                    {
                        string strDBName = Program.MyCmp2.dtCmpName.Rows[p]["DBName"].ToString();
                        // Each company database gets its own connection, opened by its DBName
                        // value.
                        cn = Program.MyCmp2.ConnectForNewConnection(strDBName);
                         strQ = " update vouchers set V_onAccAmt = 0 where V_EntryType = @Type ";
                        da = new MySqlCommand(strQ, cn);
                        da.Parameters.AddWithValue("@Type", strType);
                        da.ExecuteNonQuery();

                        strQ = "";
                        strQ += " select  (A.V_Amt - (ifnull(B.RefAmt,0))  ) OnAccAmt ,V_Id,V_EntryType,V_onAccAmt  from ( " + Environment.NewLine;
                        strQ += " select V_onAccAmt,V_Amt,V_Id,V_EntryType  from vouchers V where  V_EntryType = @Type" + " group by V_Id)  A " + Environment.NewLine;
                        strQ += " left join " + Environment.NewLine;
                        strQ += " (select sum(R_Amt) RefAmt,R_Id from reference where R_Type = @Type" + " group by R_Id) B on A.V_Id = B.R_Id " + Environment.NewLine;
                        strQ += " having (OnAccAmt > 0)  ";

                        dt = new DataTable();
                        sda = new MySqlDataAdapter(strQ, cn);
                        sda.SelectCommand.Parameters.AddWithValue("@Type", strType);
                        sda.Fill(dt);

                        // Asks for a fresh connection to the same company database before the
                        // update loop.
                        cn = Program.MyCmp2.ConnectForNewConnection(strDBName);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            string strDBAmt = "";
                            string strDBid = "";
                            strDBAmt = Convert.ToString(dt.Rows[i]["OnAccAmt"], System.Globalization.CultureInfo.InvariantCulture);
                            strDBid = dt.Rows[i]["V_Id"].ToString();

                            strQ = " update vouchers set V_onAccAmt = @Amt where V_EntryType = @Type ";
                            strQ += " and V_Id= @Id ";
                            da = new MySqlCommand(strQ, cn);
                            da.Parameters.AddWithValue("@Amt", strDBAmt);
                            da.Parameters.AddWithValue("@Type", strType);
                            da.Parameters.AddWithValue("@Id", strDBid);
                            da.ExecuteNonQuery();
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void frmPatchHistory1617_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) is turned into a Tab keypress, so Enter moves focus to the next
            // control.
            if (e.KeyChar == (char)13)
            {
                SendKeys.Send("{TAB}");
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Records a history entry under the current Program.MaxPatchNo with empty short and
            // long descriptions.
            Save(Program.MaxPatchNo, "Alex", "", "");
            MessageBox.Show("Done");
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Rebuilds the global settings from Program.dtSetting before closing, which drops any
            // values changed on the old object while this form was open.
            Program.oGlobal = new LorraTor.ABM6_Global();
            Program.oGlobal.Z_setvalue(Program.dtSetting);
            this.Close();
        }
        /// <summary>
        /// Fills one PatchHistory1617 record and saves it to the current database, passing an empty
        /// database name. When RunAllCompanyPatch is "T", it saves the same record object again to
        /// each database in objCmp.dtCmpName.
        /// </summary>
        public void Save(Int64 No, string DevelopeBy, string ShortDesc = "", string Description = "")
        {
            PatchHistory1617 objPH = new PatchHistory1617();
            objPH.Id__P_Id = No;
            // The record takes the machine id, the form's CurrentVerson text, the caller's
            // descriptions and author, and the current time as the implement date.
            objPH.MacId__P_MacId = Program.oGlobal.MacId;
            objPH.VersionNO__P_VersionNO = this.CurrentVerson;
            objPH.ShortDesc__P_ShortDesc = ShortDesc;
            objPH.Description__P_Description = Description;
            objPH.Develope__P_Develope = DevelopeBy;
            objPH.CreatedDate__P_CreatedDate = date;
            objPH.ImplementDate__P_ImplementDate = System.DateTime.Now;
            string strOld = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            objPH.Extra1__P_Extra1 = strOld;
            objPH.Extra2__P_Extra2 = Msg;

            PatchHistory objSave = new PatchHistory(Program.MyCmp2, Program.oGlobal);
            int k = objSave.Save_1617(objPH, "");

            if (Program.oGlobal.RunAllCompanyPatch == "T")
            {
                for (int p = 0; p < objCmp.dtCmpName.Rows.Count; p++)
                {
                    string strDBName = objCmp.dtCmpName.Rows[p]["DBName"].ToString();
                    // Each call overwrites k, so only the result of the last save remains.
                    k = objSave.Save_1617(objPH, strDBName);
                }
            }
        }
        /// <summary>
        /// Returns how many history rows have P_Id equal to Id. The value is interpolated directly
        /// because it is an Int64. A failure shows a message and also returns 0, which callers
        /// cannot tell apart from "not found".
        /// </summary>
        public int Get_Id(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = " SELECT count(*) FROM z_patch_history_1617 where P_Id =  " + Id + "  ";

                MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                // ExecuteScalar returns the count, and parsing its text gives an int.
                int exists = int.Parse(cmd.ExecuteScalar().ToString());
                return exists;
            }
            catch (Exception)
            {
                MessageBox.Show("Err ~ frmZTesrting2 ~ Get_Id : ");
                return 0;
            }
        }
        /// <summary>
        /// Disables every patch button in gbPatch and gbPatch2 whose number is at or below
        /// Program.MaxPatchTableNo and selects the tab that matches that number. Buttons above the
        /// number are left as they are, so the method never re-enables a button.
        /// </summary>
        public void ReadBtn()
        {
            try
            {
                // The database's latest applied patch number is the threshold for both the tab
                // choice and the button loops.
                int CrrPatchNo = Program.MaxPatchTableNo;
                // Patches numbered above 300 live on the second tab, so it opens on whichever tab
                // holds the next pending patch.
                if(CrrPatchNo < 300)
                {
                    this.tabControl1.SelectedTab = this.tabPage1;
                }
                else
                {
                    this.tabControl1.SelectedTab = this.tabPage2;
                }
                 
                int TotalControl = gbPatch.Controls.Count;
                for (int i = 0; i < TotalControl; i++)
                {
                    string strbtn = (gbPatch.Controls[i].Name).ToString();
                    int length = strbtn.Length;

                    // The patch number is read from the control name by dropping its first eight
                    // characters. For example, an eight-character prefix followed by "305" gives
                    // 305.
                    strbtn = strbtn.Substring(8, length - 8);

                    // With a threshold of 305, button 305 and lower are disabled and 306 stays
                    // enabled.
                    if (CrrPatchNo >= int.Parse(strbtn.ToString()))
                    {
                        gbPatch.Controls[i].Enabled = false;
                    }
                    else
                    {

                    }
                }

                TotalControl = gbPatch2.Controls.Count;
                for (int i = 0; i < TotalControl; i++)
                {
                    string strbtn = (gbPatch2.Controls[i].Name).ToString();
                    int length = strbtn.Length;

                    strbtn = strbtn.Substring(8, length - 8);

                    // A name shorter than eight characters or a remainder that is not a number
                    // throws. The catch then shows a message and skips the remaining controls.
                    if (CrrPatchNo >= int.Parse(strbtn.ToString()))
                    {
                        gbPatch2.Controls[i].Enabled = false;
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Err ~ frmZTesrting2 ~ ReadBtn : ");
            }
        }
        /// <summary>
        /// Copies M_Visible and M_Form from four menu groups to fixed target ids in m_menumaster:
        /// 103030–103034 to 203090–203094, 103140–103143 to 203100–203103, 103010–103012 to
        /// 203110–203112, and 103020–103022 to 203120–203122. It does this first on the current
        /// database and then on every company database, with no RunAllCompanyPatch check.
        /// </summary>
        public void Set_Menu_SalesOrder()
        {
            try
            {
                //Sales Order
                cn = Program.MyCmp2.ConnectForReader(0);
                // Selects the group row itself and its child rows, which are the rows whose
                // M_GrpNO is the group id.
                string strQ = " select * from m_menumaster where M_Id = 103030 or M_GrpNO = 103030;";

                DataTable dt = new DataTable();
                MySqlDataAdapter sda = new MySqlDataAdapter(strQ, cn);
                sda.Fill(dt);
                string Qry = "";
                // Each matched id appends one semicolon-terminated update, so a whole group runs
                // as one batched command. Rows with any other id add nothing.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string Form = "";
                    string Visible = "";
                    string MId = "";
                    Form = dt.Rows[i]["M_Form"].ToString();
                    MId = dt.Rows[i]["M_id"].ToString();
                    Visible = dt.Rows[i]["M_Visible"].ToString();

                    // The id is compared as text, so the M_id value must convert to exactly these
                    // digits.
                    if (MId == "103030")
                    {
                        // Both values are escaped with MySqlHelper.EscapeString because they are
                        // placed inside quoted literals in the SQL text.
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203090 ;" + Environment.NewLine;
                    }
                    else if(MId == "103031")
                    {
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203091 ;" + Environment.NewLine;
                    }
                    else if (MId == "103032")
                    {
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203092 ;" + Environment.NewLine;
                    }
                    else if (MId == "103033")
                    {
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203093 ;" + Environment.NewLine;
                    }
                    else if (MId == "103034")
                    {
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203094 ;" + Environment.NewLine;
                    }

                }
                MySqlCommand da = new MySqlCommand(Qry, cn);
                da.ExecuteNonQuery();

                //Reference
                cn = Program.MyCmp2.ConnectForReader(0);
                // Same copy for the 103140 group into 203100–203103.
                strQ = " select * from m_menumaster where M_Id = 103140 or M_GrpNO = 103140;";

                dt = new DataTable();
                sda = new MySqlDataAdapter(strQ, cn);
                sda.Fill(dt);
                Qry = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string Form = "";
                    string Visible = "";
                    string MId = "";
                    Form = dt.Rows[i]["M_Form"].ToString();
                    MId = dt.Rows[i]["M_id"].ToString();
                    Visible = dt.Rows[i]["M_Visible"].ToString();

                    if (MId == "103140")
                    {
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203100 ;" + Environment.NewLine;
                    }
                    else if (MId == "103141")
                    {
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203101 ;" + Environment.NewLine;
                    }
                    else if (MId == "103142")
                    {
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203102 ;" + Environment.NewLine;
                    }
                    else if (MId == "103143")
                    {
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203103 ;" + Environment.NewLine;
                    }


                }
                 da = new MySqlCommand(Qry, cn);
                da.ExecuteNonQuery();
                //Reciept
                cn = Program.MyCmp2.ConnectForReader(0);
                // Same copy for the 103010 group into 203110–203112.
                strQ = " select * from m_menumaster where M_Id = 103010 or M_GrpNO = 103010;";

                dt = new DataTable();
                sda = new MySqlDataAdapter(strQ, cn);
                sda.Fill(dt);
                Qry = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string Form = "";
                    string Visible = "";
                    string MId = "";
                    Form = dt.Rows[i]["M_Form"].ToString();
                    MId = dt.Rows[i]["M_id"].ToString();
                    Visible = dt.Rows[i]["M_Visible"].ToString();

                    if (MId == "103010")
                    {
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203110 ;" + Environment.NewLine;
                    }
                    else if (MId == "103011")
                    {
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203111 ;" + Environment.NewLine;
                    }
                    else if (MId == "103012")
                    {
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203112 ;" + Environment.NewLine;
                    }
                }
                da = new MySqlCommand(Qry, cn);
                da.ExecuteNonQuery();

                //Payment
                cn = Program.MyCmp2.ConnectForReader(0);
                // Same copy for the 103020 group into 203120–203122.
                strQ = " select * from m_menumaster where M_Id = 103020 or M_GrpNO = 103020;";

                dt = new DataTable();
                sda = new MySqlDataAdapter(strQ, cn);
                sda.Fill(dt);
                Qry = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string Form = "";
                    string Visible = "";
                    string MId = "";
                    Form = dt.Rows[i]["M_Form"].ToString();
                    MId = dt.Rows[i]["M_id"].ToString();
                    Visible = dt.Rows[i]["M_Visible"].ToString();

                    if (MId == "103020")
                    {
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203120 ;" + Environment.NewLine;
                    }
                    else if (MId == "103021")
                    {
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203121 ;" + Environment.NewLine;
                    }
                    else if (MId == "103022")
                    {
                        Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                        Qry += " where M_Id= 203122 ;" + Environment.NewLine;
                    }
                }
                da = new MySqlCommand(Qry, cn);
                da.ExecuteNonQuery();

                // Repeats all four group copies inside each company database, connecting by DBName
                // before each group.
                for (int p = 0; p < Program.MyCmp2.dtCmpName.Rows.Count; p++)
                {
                    string strDBName = Program.MyCmp2.dtCmpName.Rows[p]["DBName"].ToString();
                    //Sales Order
                    cn = Program.MyCmp2.ConnectForNewConnection(strDBName);
                    strQ = " select * from m_menumaster where M_Id = 103030 or M_GrpNO = 103030;";

                    dt = new DataTable();
                    sda = new MySqlDataAdapter(strQ, cn);
                    sda.Fill(dt);
                    Qry = "";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string Form = "";
                        string Visible = "";
                        string MId = "";
                        Form = dt.Rows[i]["M_Form"].ToString();
                        MId = dt.Rows[i]["M_id"].ToString();
                        Visible = dt.Rows[i]["M_Visible"].ToString();

                        if (MId == "103030")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203090 ;" + Environment.NewLine;
                        }
                        else if (MId == "103031")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203091 ;" + Environment.NewLine;
                        }
                        else if (MId == "103032")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203092 ;" + Environment.NewLine;
                        }
                        else if (MId == "103033")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203093 ;" + Environment.NewLine;
                        }
                        else if (MId == "103034")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203094 ;" + Environment.NewLine;
                        }
                    }
                    da = new MySqlCommand(Qry, cn);
                    da.ExecuteNonQuery();

                    //Reference
                    cn = Program.MyCmp2.ConnectForNewConnection(strDBName);
                    strQ = " select * from m_menumaster where M_Id = 103140 or M_GrpNO = 103140;";

                    dt = new DataTable();
                    sda = new MySqlDataAdapter(strQ, cn);
                    sda.Fill(dt);
                    Qry = "";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string Form = "";
                        string Visible = "";
                        string MId = "";
                        Form = dt.Rows[i]["M_Form"].ToString();
                        MId = dt.Rows[i]["M_id"].ToString();
                        Visible = dt.Rows[i]["M_Visible"].ToString();

                        if (MId == "103140")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203100 ;" + Environment.NewLine;
                        }
                        else if (MId == "103141")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203101 ;" + Environment.NewLine;
                        }
                        else if (MId == "103142")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203102 ;" + Environment.NewLine;
                        }
                        else if (MId == "103143")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203103 ;" + Environment.NewLine;
                        }


                    }
                    da = new MySqlCommand(Qry, cn);
                    da.ExecuteNonQuery();
                    //Reciept
                    cn = Program.MyCmp2.ConnectForNewConnection(strDBName);
                    strQ = " select * from m_menumaster where M_Id = 103010 or M_GrpNO = 103010;";

                    dt = new DataTable();
                    sda = new MySqlDataAdapter(strQ, cn);
                    sda.Fill(dt);
                    Qry = "";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string Form = "";
                        string Visible = "";
                        string MId = "";
                        Form = dt.Rows[i]["M_Form"].ToString();
                        MId = dt.Rows[i]["M_id"].ToString();
                        Visible = dt.Rows[i]["M_Visible"].ToString();

                        if (MId == "103010")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203110 ;" + Environment.NewLine;
                        }
                        else if (MId == "103011")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203111 ;" + Environment.NewLine;
                        }
                        else if (MId == "103012")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203112 ;" + Environment.NewLine;
                        }
                    }
                    da = new MySqlCommand(Qry, cn);
                    da.ExecuteNonQuery();

                    //Payment
                    cn = Program.MyCmp2.ConnectForNewConnection(strDBName);
                    strQ = " select * from m_menumaster where M_Id = 103020 or M_GrpNO = 103020;";

                    dt = new DataTable();
                    sda = new MySqlDataAdapter(strQ, cn);
                    sda.Fill(dt);
                    Qry = "";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string Form = "";
                        string Visible = "";
                        string MId = "";
                        Form = dt.Rows[i]["M_Form"].ToString();
                        MId = dt.Rows[i]["M_id"].ToString();
                        Visible = dt.Rows[i]["M_Visible"].ToString();

                        if (MId == "103020")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203120 ;" + Environment.NewLine;
                        }
                        else if (MId == "103021")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203121 ;" + Environment.NewLine;
                        }
                        else if (MId == "103022")
                        {
                            Qry += " update m_menumaster set M_Visible = '" + MySqlHelper.EscapeString(Visible) + "' , M_Form = '" + MySqlHelper.EscapeString(Form) + "' ";
                            Qry += " where M_Id= 203122 ;" + Environment.NewLine;
                        }
                    }
                    da = new MySqlCommand(Qry, cn);
                    da.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // An exception at any step stops the method. Groups and databases already updated
                // keep their changes, and later ones are not processed.
                MessageBox.Show("Err ~ frmPatchHistory1617 ~ Set_Menu_SalesOrder : " + ex.Message);
            }
        }
    }
}

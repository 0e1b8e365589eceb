/*
 * Dialog that loads message entries from the company INI file into dataGridView1, lets the user
 * tick which ones go to the account and, in SMS mode, also to the agent and to self, and hands the
 * ticked names and texts back through the public arrays and ReturnSMSType. The caller sets
 * smsType, blnlrflag, SectionName and CustId before the form loads, because Load picks the channel
 * from the INI, and that choice fires rdWhatsapp_CheckedChanged, which builds the columns and rows
 * for that channel and smsType. dataGridView2 shows three contact persons read for CustId. On
 * Send, the ticks are collected, the contacts are copied into ObjAcc and can be written to the
 * account master, and the hide choice is saved back to the INI.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ABM6_Account;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmsmsNew : Form
    {
        /// <summary>
        /// Only the exact value "Order" selects the Order fill methods in
        /// rdWhatsapp_CheckedChanged; any other value, including this default, selects the invoice
        /// ones.
        /// </summary>
        public string smsType = "Invoice";
        /// <summary>
        /// btnSave_Click sets this to 2 when WhatsApp is selected and to 1 for SMS; it keeps this
        /// default of 1 if the dialog is cancelled.
        /// </summary>
        public int ReturnSMSType = 1;
        /// <summary>
        /// INI section from which every Fill_SMSType variant reads its count and entry keys; the
        /// channel and hide settings in Load and btnSave_Click always use the "SMS" section
        /// instead.
        /// </summary>
        public string SectionName = "SMS";
        /// <summary>
        /// When true, Fill_SMSType and Fill_SMSType_WhatsApp read only index 0 (InvLRC or WInvLRC)
        /// and force index 1 empty, so at most one row is listed.
        /// </summary>
        public bool blnlrflag = false;
        /// <summary>
        /// Account whose contacts Fill_MobileNo reads; Read_ContactPersion writes the edited
        /// contacts back only when this is above zero.
        /// </summary>
        public long CustId = 0;
        /// <summary>
        /// Receives the edited contact names, mobiles and tick flags in Read_ContactPersion and is
        /// the object passed to Update_ContactDetail.
        /// </summary>
        public ABM6_Account.Account ObjAcc = new ABM6_Account.Account();
        private string LogMessage;
        /// <summary>
        /// Type names (column 2) of rows ticked in the Acc column, set by Save_Whatsapp or
        /// Save_SMS; btnCancel_Click replaces it with an empty array, so an empty Item means
        /// nothing was chosen.
        /// </summary>
        public string[] Item;
        /// <summary>
        /// Filled only by Save_SMS, from rows ticked in the Self column (8); it stays parallel to
        /// SMSDescriptionSelf.
        /// </summary>
        public string[] ItemS;
        /// <summary>
        /// Filled only by Save_SMS, from rows ticked in the Agent column (7); it stays parallel to
        /// SMSAgentDescriptionAgent.
        /// </summary>
        public string[] ItemA;
        /// <summary>
        /// Same length and order as Item, holding the customer text (column 3) of each ticked row.
        /// </summary>
        public string[] SMSDescription;
        public string[] SMSDescriptionSelf;
        public string[] SMSAgentDescriptionAgent;

        /// <summary>
        /// Kept as a field and added back at index 0 each time AddColumn_WhatsApp or AddColumn_SMS
        /// rebuilds the layout after Columns.Clear.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        /// <summary>
        /// Load and the fill methods read the public fields above, so the caller must assign them
        /// after construction and before the form is shown.
        /// </summary>
        public frmsmsNew()
        {
            InitializeComponent();
        }

        private void frmsmsNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The designer sets rdWhatsapp checked before wiring CheckedChanged, so clearing
                // it here always raises the event once and builds the SMS grid. If the INI then
                // selects WhatsApp, checking it raises the event again and rebuilds for WhatsApp.
                // Selecting SMS by checking rdSMS raises nothing more, because rdWhatsapp is
                // already unchecked.
                rdWhatsapp.Checked = false;

                //rest sms type from ini
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMSType", "2") == "2")
                    rdWhatsapp.Checked = true;
                else
                    rdSMS.Checked = true;

                //Set cancel and accept button
                CancelButton = btnCancel;
                // With these form properties set, Enter triggers Send and Esc triggers Cancel.
                AcceptButton = btnSave;

                //Add column in datagidview2
                AddColumn();
                // AddColumn has to run first, because Fill_MobileNo writes to columns by names
                // that only the layout applied in AddColumn provides.
                Fill_MobileNo();

                //Set Back color 
                BackColor = Program.FormBackColor;

                //For Contact Detail Hide / Show
                if(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "HideCtDetail", "F") == "F")
                {
                    // Only an exact "F", which is also the default when the key is missing, shows
                    // the contact section; any other stored value hides it.
                    chkHide.Checked = false;
                    groupBox3.Visible = true;
                }
                else
                {
                    chkHide.Checked = true;
                    groupBox3.Visible = false;
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // An exception stops the remaining steps of Load, so the back color or the contact
                // visibility may not be applied.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_MobileNo()
        {
            try
            {
                // The empty table created here is replaced by the one that Read_MobileNo_ForSMS
                // returns.
                System.Data.DataTable dt = new System.Data.DataTable();
                dt = Program.ObjAccountDL.Read_MobileNo_ForSMS(CustId);

                // Only the first returned row is used. With no rows, no contact rows are added,
                // and Read_ContactPersion later fails on its row indexes and only logs that
                // failure.
                if (dt.Rows.Count > 0)
                {
                    // Three rows are added, one per contact slot, and each tick cell starts at 0
                    // before the stored flags are applied.
                    dataGridView2.Rows.Add(3);
                    dataGridView2[0, 0].Value = 0;
                    dataGridView2[0, 1].Value = 0;
                    dataGridView2[0, 2].Value = 0;

                    // The else-if chain ticks at most one row, and the first stored flag equal to
                    // "T" wins: if slots 1 and 3 are both "T", only row 0 is ticked.
                    if (dt.Rows[0]["AD_CtChk1"] != null && dt.Rows[0]["AD_CtChk1"].ToString() != "" && dt.Rows[0]["AD_CtChk1"].ToString() == "T")
                    {
                        dataGridView2[0, 0].Value = 1;
                    }
                    else if (dt.Rows[0]["AD_CtChk2"] != null && dt.Rows[0]["AD_CtChk2"].ToString() != "" && dt.Rows[0]["AD_CtChk2"].ToString() == "T")
                    {
                        dataGridView2[0, 1].Value = 1;
                    }
                    else if (dt.Rows[0]["AD_CtChk3"] != null && dt.Rows[0]["AD_CtChk3"].ToString() != "" && dt.Rows[0]["AD_CtChk3"].ToString() == "T")
                    {
                        dataGridView2[0, 2].Value = 1;
                    }

                    // FieldName holds the source column name of each slot next to the displayed
                    // name and mobile.
                    dataGridView2["FieldName", 0].Value = "AD_CtPerson1";
                    dataGridView2["Name", 0].Value = dt.Rows[0]["AD_CtPerson1"].ToString();
                    dataGridView2["Mobile", 0].Value = dt.Rows[0]["AD_CtMob1"].ToString();

                    dataGridView2["FieldName", 1].Value = "AD_CtPerson2";
                    dataGridView2["Name", 1].Value = dt.Rows[0]["AD_CtPerson2"].ToString();
                    dataGridView2["Mobile", 1].Value = dt.Rows[0]["AD_CtMob2"].ToString();

                    dataGridView2["FieldName", 2].Value = "AD_CtPerson3";
                    dataGridView2["Name", 2].Value = dt.Rows[0]["AD_CtPerson3"].ToString();
                    dataGridView2["Mobile", 2].Value = dt.Rows[0]["AD_CtMob3"].ToString();

                    // Puts the user on the first contact's name.
                    dataGridView2.CurrentCell = dataGridView2["Name", 0];
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_SMSType()
        {
            try
            {
                String Str = "";
                int counter;
                String sectiontypeName, sectionflag;
                String desc = "";
                String descAgent = "";
                String initvalue = "";

                // The entry count comes from SMSTypeCount, default 2. A non-numeric value makes
                // int.Parse throw before Rows.Clear runs, and the catch only logs it, so the grid
                // is left as it was.
                counter = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "SMSTypeCount", "2"));
                // Each call rebuilds the list from scratch, so any ticks the user made are
                // dropped.
                dataGridView1.Rows.Clear();
                for (int i = 0; i < counter; i++)
                {
                    // With blnlrflag set, only index 0 reads a key (InvLRC); index 1 is forced
                    // empty and is then skipped by the length test.
                    if (blnlrflag)
                    {
                        Str = "";
                        if (i == 1)
                        {
                        }
                        else if (i == 0)
                        {
                            Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "InvLRC", "");
                        }
                    }
                    else
                    {
                        // Otherwise index 0 reads InvDueC and index 1 reads InvLRC; a missing key
                        // returns the empty default and produces no row.
                        if (i == 0)
                        {
                            Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "InvDueC", "");
                        }
                        else if (i == 1)
                        {
                            Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "InvLRC", "");
                        }
                    }
                    if (Str.Length > 0)
                    {
                        // An entry is a name, a comma, one flag character, one more separator
                        // character and then the text. For "Due,T,Pay now" the name is "Due", the
                        // flag is "T" and the text is "Pay now". An entry with no comma makes
                        // IndexOf return -1, Substring then throws, and the catch only logs it.
                        sectiontypeName = Str.Substring(0, Str.IndexOf(','));
                        sectionflag = Str.Substring(Str.IndexOf(',') + 1, 1);
                        initvalue = Str.Substring(Str.IndexOf(',') + 3);

                        bool subflag;

                        subflag = initvalue.Contains("###");

                        // The customer text is cut at the first "###". Without "###", the agent
                        // gets the same text as the customer.
                        if (subflag)
                        {

                            // Worked case: "Pay now###Agent note" gives desc "Pay now" and
                            // descAgent "Agent note"; p + 3 skips the three marker characters.
                            int p = initvalue.IndexOf("###");
                            desc = initvalue.Substring(0, p);
                            descAgent = initvalue.Substring(p + 3);
                        }
                        else
                        {
                            desc = initvalue;
                            descAgent = desc;
                        }

                        // Rows are added one per non-empty entry, and each entry is written into
                        // the row that was added for it.
                        int r = i;
                        // Example: with counter 2, an empty index 0 and a filled index 1,
                        // Rows.Count is 0, so a row is added at index 0, r becomes 0 and the entry
                        // is shown as number 1.
                        if (counter != dataGridView1.Rows.Count)
                        {
                            r = dataGridView1.Rows.Add();
                        }
                        // A flag of "T" pre-ticks the Acc column (6) with 1; any other flag leaves
                        // it at 0. The flag text itself is also kept in hidden column 4.
                        if (sectionflag == "T")
                        {
                            dataGridView1[6, r].Value = 1;
                        }
                        else
                        {
                            dataGridView1[6, r].Value = 0;
                        }

                        // The one-based number comes from the row index r, so numbering stays
                        // continuous even when entries are skipped.
                        dataGridView1[1, r].Value = (r + 1);
                        dataGridView1[2, r].Value = sectiontypeName;
                        dataGridView1[3, r].Value = desc;
                        dataGridView1[4, r].Value = sectionflag;
                        dataGridView1[5, r].Value = descAgent;
                        // The Agent column (7) starts unticked. The Self column (8) is left null,
                        // and Save_SMS treats null as unticked.
                        dataGridView1[7, r].Value = 0;
                    }
                }
            }
            catch (Exception Ex)
            {
                // Errors here are only logged, with no message box, so a malformed entry can leave
                // the list partly filled without telling the user.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_SMSType_Order()
        {
            try
            {
                String Str = "";
                int counter;
                String sectiontypeName, sectionflag;
                String desc = "";
                String descAgent = "";
                String initvalue = "";

                // The count comes from OrderCount, default 1. Only index 0 reads a key (Order),
                // and blnlrflag plays no part here.
                counter = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "OrderCount", "1"));
                dataGridView1.Rows.Clear();
                for (int i = 0; i < counter; i++)
                {
                    if (i == 0)
                    {
                        Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "Order", "");
                    }
                    if (Str.Length > 0)
                    {
                        sectiontypeName = Str.Substring(0, Str.IndexOf(','));
                        sectionflag = Str.Substring(Str.IndexOf(',') + 1, 1);
                        initvalue = Str.Substring(Str.IndexOf(',') + 3);

                        bool subflag;

                        subflag = initvalue.Contains("###");

                        if (subflag)
                        {

                            // The split is at the first "#" character. For "Ready###Call", desc is
                            // "Ready" and descAgent is "Call".
                            int p = initvalue.IndexOf("#");
                            desc = initvalue.Substring(0, p);
                            descAgent = initvalue.Substring(p + 3);
                        }
                        else
                        {
                            desc = initvalue;
                            descAgent = desc;
                        }

                        // Unlike Fill_SMSType, the values are written to row i directly rather
                        // than to the index returned by Rows.Add.
                        if (counter != dataGridView1.Rows.Count)
                        {
                            dataGridView1.Rows.Add();
                        }
                        if (sectionflag == "T")
                        {
                            dataGridView1[6, i].Value = 1;
                        }
                        else
                        {
                            dataGridView1[6, i].Value = 0;
                        }

                        dataGridView1[1, i].Value = (i + 1);
                        dataGridView1[2, i].Value = sectiontypeName;
                        dataGridView1[3, i].Value = desc;
                        dataGridView1[4, i].Value = sectionflag;
                        dataGridView1[5, i].Value = descAgent;
                        // Resets the Agent tick, which exists in the SMS layout built by
                        // AddColumn_SMS.
                        dataGridView1[7, i].Value = 0;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_SMSType_WhatsApp()
        {
            try
            {
                String Str = "";
                int counter;
                String sectiontypeName, sectionflag;
                String desc = "";
                String descAgent = "";
                String initvalue = "";

                // The count comes from WSMSTypeCount, default 2. The keys are WInvDueC and
                // WInvLRC, with the same blnlrflag rule as Fill_SMSType.
                counter = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "WSMSTypeCount", "2"));
                dataGridView1.Rows.Clear();
                for (int i = 0; i < counter; i++)
                {
                    if (blnlrflag)
                    {
                        Str = "";
                        if (i == 1)
                        {
                        }
                        else if (i == 0)
                        {
                            Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "WInvLRC", "");
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "WInvDueC", "");
                        }
                        else if (i == 1)
                        {
                            Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "WInvLRC", "");
                        }
                    }
                    if (Str.Length > 0)
                    {
                        sectiontypeName = Str.Substring(0, Str.IndexOf(','));
                        sectionflag = Str.Substring(Str.IndexOf(',') + 1, 1);
                        initvalue = Str.Substring(Str.IndexOf(',') + 3);

                        bool subflag;

                        subflag = initvalue.Contains("###");

                        if (subflag)
                        {
                            int p = initvalue.IndexOf("#");
                            desc = initvalue.Substring(0, p);
                            descAgent = initvalue.Substring(p + 3);
                        }
                        else
                        {
                            desc = initvalue;
                            descAgent = desc;
                        }

                        if (counter != dataGridView1.Rows.Count)
                        {
                            dataGridView1.Rows.Add();
                        }
                        if (sectionflag == "T")
                        {
                            dataGridView1[6, i].Value = 1;
                        }
                        else
                        {
                            dataGridView1[6, i].Value = 0;
                        }

                        dataGridView1[1, i].Value = (i + 1);
                        dataGridView1[2, i].Value = sectiontypeName;
                        dataGridView1[3, i].Value = desc;
                        dataGridView1[4, i].Value = sectionflag;
                        // The last write is to column 5, because the WhatsApp layout from
                        // AddColumn_WhatsApp ends at the Acc column (6) and has no Agent column to
                        // reset.
                        dataGridView1[5, i].Value = descAgent;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_SMSType_WhatsApp_Order()
        {
            try
            {
                String Str = "";
                int counter;
                String sectiontypeName, sectionflag;
                String desc = "";
                String descAgent = "";
                String initvalue = "";

                // The count comes from WSMSTypeOrderCount, default 1. Every index that reads a key
                // reads WOrder, so with a count of 2 and blnlrflag false the same entry fills two
                // rows; with blnlrflag true only index 0 reads it.
                counter = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "WSMSTypeOrderCount", "1"));
                dataGridView1.Rows.Clear();
                for (int i = 0; i < counter; i++)
                {
                    if (blnlrflag)
                    {
                        Str = "";
                        if (i == 1)
                        {
                        }
                        else if (i == 0)
                        {
                            Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "WOrder", "");
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "WOrder", "");
                        }
                        else if (i == 1)
                        {
                            Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "WOrder", "");
                        }
                    }
                    if (Str.Length > 0)
                    {
                        sectiontypeName = Str.Substring(0, Str.IndexOf(','));
                        sectionflag = Str.Substring(Str.IndexOf(',') + 1, 1);
                        initvalue = Str.Substring(Str.IndexOf(',') + 3);

                        bool subflag;

                        subflag = initvalue.Contains("###");

                        if (subflag)
                        {
                            int p = initvalue.IndexOf("#");
                            desc = initvalue.Substring(0, p);
                            descAgent = initvalue.Substring(p + 3);
                        }
                        else
                        {
                            desc = initvalue;
                            descAgent = desc;
                        }

                        if (counter != dataGridView1.Rows.Count)
                        {
                            dataGridView1.Rows.Add();
                        }
                        if (sectionflag == "T")
                        {
                            dataGridView1[6, i].Value = 1;
                        }
                        else
                        {
                            dataGridView1[6, i].Value = 0;
                        }

                        dataGridView1[1, i].Value = (i + 1);
                        dataGridView1[2, i].Value = sectiontypeName;
                        dataGridView1[3, i].Value = desc;
                        dataGridView1[4, i].Value = sectionflag;
                        dataGridView1[5, i].Value = descAgent;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumn_WhatsApp()
        {
            try
            {
                // Rebuilds the layout from scratch. The positions are fixed because the fill, save
                // and click code address cells by index: 0 is a hidden tick, then 1 No, 2 Type, 3
                // CustSMS, 4 Flag, 5 AgentSMS and 6 Acc.
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.Columns.Add("No", "No");
                dataGridView1.Columns.Add("Type", "Type");
                dataGridView1.Columns.Add("CustSMS", "CustSMS");
                dataGridView1.Columns.Add("Flag", "Flag");
                dataGridView1.Columns.Add("AFgentSMS", "AgentSMS");
                DataGridViewCheckBoxColumn Ochk1 = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(Ochk1);

                dataGridView1.Columns[6].HeaderText = "Acc";
                dataGridView1.Columns[0].Width = 20;
                dataGridView1.Columns[1].Width = 25;
                dataGridView1.Columns[2].Width = 85;
                dataGridView1.Columns[3].Width = 30;
                dataGridView1.Columns[6].Width = 42;
                // Only No, Type and Acc stay visible; the texts and the flag stay in hidden
                // columns so the save methods can read them.
                dataGridView1.Columns[0].Visible = false;
                dataGridView1.Columns[3].Visible = false;
                dataGridView1.Columns[4].Visible = false;
                dataGridView1.Columns[5].Visible = false;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.Width = 240;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumn_SMS()
        {
            try
            {
                // Builds the same first seven columns as AddColumn_WhatsApp, plus the Agent (7)
                // and Self (8) tick columns that Save_SMS reads.
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.Columns.Add("No", "No");
                dataGridView1.Columns.Add("Type", "Type");
                dataGridView1.Columns.Add("CustSMS", "CustSMS");
                dataGridView1.Columns.Add("Flag", "Flag");
                dataGridView1.Columns.Add("AFgentSMS", "AgentSMS");
                DataGridViewCheckBoxColumn Ochk1 = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(Ochk1);
                DataGridViewCheckBoxColumn Ochk2 = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(Ochk2);
                DataGridViewCheckBoxColumn Ochk3 = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(Ochk3);

                dataGridView1.Columns[6].HeaderText = "Acc";
                dataGridView1.Columns[7].HeaderText = "Agent";
                dataGridView1.Columns[8].HeaderText = "Self";
                dataGridView1.Columns[0].Width = 20;
                dataGridView1.Columns[1].Width = 25;
                dataGridView1.Columns[2].Width = 85;
                dataGridView1.Columns[3].Width = 30;
                dataGridView1.Columns[6].Width = 42;
                dataGridView1.Columns[7].Width = 42;
                dataGridView1.Columns[8].Width = 42;

                dataGridView1.Columns[7].Visible = true;
                dataGridView1.Columns[8].Visible = true;

                dataGridView1.Columns[0].Visible = false;
                dataGridView1.Columns[3].Visible = false;
                dataGridView1.Columns[4].Visible = false;
                dataGridView1.Columns[5].Visible = false;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.Width = 240;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumn()
        {
            try
            {
                // The layout comes from the saved grid list "DBSMSAccList". Fill_MobileNo and
                // Read_ContactPersion rely on it to provide a tick column at index 0 and columns
                // named FieldName, Name and Mobile.
                dataGridView2.Columns.Clear();
                dataGridView2.SelectionMode = DataGridViewSelectionMode.CellSelect;
                Weldano.AmiGridView.SetGridViewList("DBSMSAccList", ref dataGridView2, "F");
                dataGridView2.AllowUserToDeleteRows = false;
                dataGridView2.AutoGenerateColumns = false;
                // This overrides the designer's false setting for dataGridView2.
                dataGridView2.AllowUserToAddRows = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty Item tells the caller that nothing was chosen. ReturnSMSType and the
                // other arrays are left as they were.
                Item = new string[0];
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                //Select SMS type Flow
                if (rdWhatsapp.Checked)
                {
                    //whatsapp selected
                    ReturnSMSType = 2; //indicate in return flag 

                    // Save_Whatsapp has no try block of its own, so an error in it jumps to this
                    // method's catch and skips the contact update, the INI write and Close.
                    Save_Whatsapp();
                }
                else
                {
                    //sms select
                    ReturnSMSType = 1; //indicate in return flag

                    // Save_SMS catches its own errors and also closes the form before control
                    // returns here, after which the remaining steps still run.
                    Save_SMS();
                }

                //after select from whatsapp or sms
                //common for both part

                //Read account contact detail from grid
                //if check true then update in master
                Read_ContactPersion();

                //For Hide Contact Details
                if (chkHide.Checked)
                {
                    // Saving the checkbox state lets the next Load restore the same visibility.
                    INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SMS", "HideCtDetail", "T");
                }
                else
                {
                    INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SMS", "HideCtDetail", "F");
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Read_ContactPersion()
        {
            try
            {
                // Rows 0 to 2 are read by index, so this depends on the three rows that
                // Fill_MobileNo added. Only ticked rows set their flag to 'T'; an unticked row
                // leaves its flag as ObjAcc already had it.
                if (Convert.ToBoolean(dataGridView2[0, 0].Value) == true)
                {
                    ObjAcc.AccDetails.CtChk1__AD_CtChk1 = 'T';
                }
                if (Convert.ToBoolean(dataGridView2[0, 1].Value) == true)
                {
                    ObjAcc.AccDetails.CtChk2__AD_CtChk2 = 'T';
                }
                if (Convert.ToBoolean(dataGridView2[0, 2].Value) == true)
                {
                    ObjAcc.AccDetails.CtChk3__AD_CtChk3 = 'T';
                }

                // Cell values are copied as strings. A null cell makes ToString throw, and the
                // catch only logs it, so the master is not updated while btnSave_Click carries on.
                ObjAcc.AccDetails.ContactPerson1__AD_CtPerson1 = dataGridView2["Name", 0].Value.ToString();
                ObjAcc.AccDetails.CtMob1__AD_CtMob1 = dataGridView2["Mobile", 0].Value.ToString();

                ObjAcc.AccDetails.ContactPerson2__AD_CtPerson2 = dataGridView2["Name", 1].Value.ToString();
                ObjAcc.AccDetails.CtMob2__AD_CtMob2 = dataGridView2["Mobile", 1].Value.ToString();

                ObjAcc.AccDetails.ContactPerson3__AD_CtPerson3 = dataGridView2["Name", 2].Value.ToString();
                ObjAcc.AccDetails.CtMob3__AD_CtMob3 = dataGridView2["Mobile", 2].Value.ToString();

                // The master is written only when the user asked for it, the contact section is
                // visible and an account is set; otherwise the edits stay only in ObjAcc.
                if (chkUpdateInMaster.Checked == true && chkHide.Checked == false && CustId > 0)
                {
                    Program.ObjAccountDL.Update_ContactDetail(CustId, ObjAcc);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Save_Whatsapp()
        {
            // Works in two passes. The first counts rows ticked in Acc (column 6) so the arrays
            // get exactly that size, and the second copies the type and customer text of those
            // rows in grid order. Example: three rows with only rows 0 and 2 ticked give an Item
            // of length 2 holding rows 0 and 2.
            int rows = (dataGridView1.Rows.Count);
            int counter = 0;
            for (int i = 0; i < rows; i++)
            {
                // Convert.ToBoolean gives true for the integer 1 written by the fill and click
                // code, and false for 0 or null.
                if (Convert.ToBoolean(dataGridView1[6, i].Value) == true)
                {
                    counter++;
                }
            }
            int j = 0;
            Item = new string[counter];
            SMSDescription = new string[counter];
            for (int i = 0; i < rows; i++)
            {
                if (Convert.ToBoolean(dataGridView1[6, i].Value) == true)
                {
                    Item[j] = dataGridView1[2, i].Value.ToString();
                    SMSDescription[j] = dataGridView1[3, i].Value.ToString();
                    j++;
                }
            }
        }

        public void Save_SMS()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Uses the same two-pass scheme as Save_Whatsapp over three tick columns at once:
                // Acc (6) feeds Item, Agent (7) feeds ItemA and Self (8) feeds ItemS.
                int rows = (dataGridView1.Rows.Count);
                int counter = 0;
                int counterS = 0;
                int counterA = 0;
                int i;
                for (i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[6, i].Value) == true)
                    {
                        counter++;
                    }
                    if (dataGridView1[7, i].Value != null)
                    {
                        if (Convert.ToBoolean(dataGridView1[7, i].Value) == true)
                        {
                            counterA++;
                        }
                    }
                    // No fill method writes the Self column, so its cells stay null until the user
                    // clicks them.
                    if (dataGridView1[8, i].Value != null)
                    {
                        if (Convert.ToBoolean(dataGridView1[8, i].Value) == true)
                        {
                            counterS++;
                        }
                    }
                }
                int j = 0;
                int k = 0;
                int l = 0;
                Item = new string[counter];
                ItemS = new string[counterS];
                ItemA = new string[counterA];
                SMSDescription = new string[counter];
                SMSDescriptionSelf = new string[counterS];
                SMSAgentDescriptionAgent = new string[counterA];


                for (i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[6, i].Value) == true)
                    {
                        Item[j] = dataGridView1[2, i].Value.ToString();
                        SMSDescription[j] = dataGridView1[3, i].Value.ToString();
                        j++;
                    }

                        if (Convert.ToBoolean(dataGridView1[8, i].Value) == true)
                        {
                            ItemS[k] = dataGridView1[2, i].Value.ToString();
                            // The Self list takes the customer text (column 3), not the agent
                            // text.
                            SMSDescriptionSelf[k] = dataGridView1[3, i].Value.ToString();
                            k++;
                        }
                        if (Convert.ToBoolean(dataGridView1[7, i].Value) == true)
                        {
                            ItemA[l] = dataGridView1[2, i].Value.ToString();
                            // The Agent list takes column 5, which holds the text after the "###"
                            // marker, or the customer text when there is no marker.
                            SMSAgentDescriptionAgent[l] = dataGridView1[5, i].Value.ToString();
                            l++;
                        }
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // The form is closed here, but btnSave_Click continues after this returns.
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks have a row index of -1 and are ignored.
                if (e.RowIndex < 0)
                    return;

                DataGridViewCell cell = dataGridView1.CurrentCell;

                int totalrows = dataGridView1.Rows.Count;
                int columnno = cell.ColumnIndex;
                int rowno = cell.RowIndex;

                // The grid is read-only, so clicks do not tick cells by themselves; this handler
                // flips the tick columns 0, 6, 7 and 8 between 1 and 0. A null cell, such as
                // column 8 after filling, becomes 1. In the WhatsApp layout, columns 7 and 8 do
                // not exist, so only 0 and 6 can match.
                if (e.ColumnIndex == 0 || e.ColumnIndex == 6  || e.ColumnIndex == 7 || e.ColumnIndex == 8)
                {
                    if (dataGridView1[e.ColumnIndex, cell.RowIndex].Value != null)
                    {
                        // Only the exact text "1" counts as ticked; any other value, such as 0,
                        // becomes 1.
                        if (dataGridView1[e.ColumnIndex, cell.RowIndex].Value.ToString() == "1")
                        {
                            dataGridView1[e.ColumnIndex, cell.RowIndex].Value = 0;
                        }
                        else
                        {
                            dataGridView1[e.ColumnIndex, cell.RowIndex].Value = 1;
                        }
                    }
                    else
                    {
                        dataGridView1[e.ColumnIndex, cell.RowIndex].Value = 1;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Raised both when rdWhatsapp is checked and when it is unchecked. The two radio buttons
        /// share groupBox1, so choosing SMS unchecks rdWhatsapp and takes the else branch. Each
        /// switch rebuilds the columns and rows, so earlier ticks are lost.
        /// </summary>
        private void rdWhatsapp_CheckedChanged(object sender, EventArgs e)
        {
            if (rdWhatsapp.Checked == true)
            {
                AddColumn_WhatsApp();
                if (smsType == "Order")
                {
                    Fill_SMSType_WhatsApp_Order();
                }

                else
                {
                    Fill_SMSType_WhatsApp();
                }
            }
            else
            {
                AddColumn_SMS();
                if (smsType == "Order")
                {
                    Fill_SMSType_Order();
                }
                else
                {
                    Fill_SMSType();
                }
            }
        }

        private void dataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            // ReadOnly applies to the whole grid and is worked out again on every cell entry: the
            // grid is read-only while the current cell is on the last row, and editable on any
            // other row, so the user can change names and mobiles there.
            dataGridView2.ReadOnly = true;
            DataGridViewCell cell = dataGridView2.CurrentCell;
            int totalrows = dataGridView2.Rows.Count;
            int columnno = cell.ColumnIndex;
            int rowno = cell.RowIndex;
            if (rowno == totalrows - 1)
                dataGridView2.ReadOnly = true;
            else
                dataGridView2.ReadOnly = false;
        }

        private void chkHide_CheckedChanged(object sender, EventArgs e)
        {
            // This only changes visibility. Read_ContactPersion still copies the grid into ObjAcc
            // but skips the master update while the section is hidden.
            if (chkHide.Checked)
            {
                groupBox3.Visible = false;
            }
            else
            {
                groupBox3.Visible = true;
            }
        }

        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // Every row except the last is cleared first. A click on any of those rows therefore
            // finds a false value and sets it to true, leaving just that row ticked. Example: with
            // row 0 ticked, clicking row 1 clears row 0 and turns row 1 from false to true.
            // Clicking a ticked row again still leaves it ticked.
            for (int i = 0; i < dataGridView2.Rows.Count - 1; i++)
            {
                dataGridView2[0, i].Value = false;
            }


            // The last row is not cleared by the loop, so its value is toggled as it stands; a
            // null or empty value is left alone.
            if (dataGridView2[0, e.RowIndex].Value != null && dataGridView2[0, e.RowIndex].Value.ToString() != "")
            {
                if (Convert.ToBoolean(dataGridView2[0, e.RowIndex].Value) == true)
                {
                    dataGridView2[0, e.RowIndex].Value = false;
                }
                else if (Convert.ToBoolean(dataGridView2[0, e.RowIndex].Value) == false)
                {
                    dataGridView2[0, e.RowIndex].Value = true;
                }
            }
        }

    }
}

/*
 * Lets the user pick message types from a small read-only grid and hands the picks back through
 * public arrays. On load the columns are built first, then one of three fill methods, chosen by
 * smsType, reads settings from the company INI file under SectionName and writes one row per
 * setting. Because the grid is read-only, clicks on checkbox columns flip cell values between 1
 * and 0 in code. OK copies each ticked row into the arrays for the Acc, Agent and Self columns,
 * while Cancel empties three of them. smsType, SectionName and blnlrflag must be set before the
 * form loads, since Load reads them.
 */
using System;
using System.Windows.Forms;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmsms : Form
    {
        /// <summary>
        /// Shared by every catch block, which puts the error text here and then shows and logs it.
        /// </summary>
        string LogMessage = null;
        /// <summary>
        /// On OK, Item and SMSDescription get one entry per row with the Acc column (index 6)
        /// ticked: that row's Type (column 2) and CustSMS (column 3), in grid order.
        /// </summary>
        public string[] Item;
        /// <summary>
        /// On OK, ItemS and SMSDescriptionSelf get one entry per row with the Self column (index 8)
        /// ticked: its Type and CustSMS values.
        /// </summary>
        public string[] ItemS;
        /// <summary>
        /// On OK, ItemA and SMSAgentDescriptionAgent get one entry per row with the Agent column
        /// (index 7) ticked.
        /// </summary>
        public string[] ItemA;
        public string[] SMSDescription;
        public string[] SMSDescriptionSelf;
        /// <summary>
        /// Unlike the other description arrays, this one takes the AgentSMS text from column 5
        /// rather than the customer text from column 3.
        /// </summary>
        public string[] SMSAgentDescriptionAgent;
        /// <summary>
        /// Load compares this exactly: "Order" and "WhatsApp" pick their own fill methods, and any
        /// other value, including the default, uses the invoice settings.
        /// </summary>
        public string smsType = "Invoice";
        public string SectionName = "SMS";  
        /// <summary>
        /// When true, the invoice and WhatsApp fills read only the LR setting, into the first pass,
        /// and leave every other pass empty, so at most one row appears.
        /// </summary>
        public bool blnlrflag = false;
        /// <summary>
        /// Becomes hidden column 0. It is created once per form, and AddColumn clears the columns
        /// before adding it again.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        public frmsms()
        {
            InitializeComponent();
        }

        private void frmsms_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                // This has to run before any fill, because the fill methods write cells by column
                // index 1 to 7 and fail if the columns are missing.
                AddColumn();
                if (smsType == "Order")
                {
                    Fill_SMSType_Order();
                }
                else if (smsType == "WhatsApp")
                {
                    Fill_SMSType_WhatsApp();
                }
                else
                {
                    Fill_SMSType();
                }
                // Esc triggers Cancel and Enter triggers OK, so both keys run the same handlers as
                // the buttons.
                CancelButton = btnCancel;
                AcceptButton = btnSave;
                BackColor = Program.FormBackColor;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds one grid row per non-empty invoice setting. Each setting has the form
        /// flow,flag,text. Example: "Due,T,Pay now###Agent" has its comma at index 3, so flow is
        /// "Due", the flag is the single character at index 4 ("T"), and the text starts at index
        /// 6, skipping whatever character sits two places after the comma.
        /// </summary>
        public void Fill_SMSType()
        {
            try
            {
                string stxtLR = "";
                Int32 intMaxSMSType;
                string strFlowact="";
                string strSMSS="";
                string strSMSPara = "";
                string strSMStxt = "";
                string strdesc = "";
                // The loop count comes from the INI file. A value that isn't a number makes
                // int.Parse throw, and the catch below reports it with the grid still empty.
                intMaxSMSType = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "SMSTypeCount", "2").ToString());
                // Clearing first means a second call replaces the rows rather than appending to
                // them.
                dataGridView1.Rows.Clear();
                for (int i = 0; i < intMaxSMSType; i++)
                {
                    if (blnlrflag)
                    {
                        // Reset on each pass in this branch, so a pass that reads nothing produces
                        // no row instead of repeating the last setting.
                        stxtLR = "";
                        if (i == 1)
                        {
                        }
                        else if (i == 0)
                        {
                            stxtLR = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "InvLRC", "");
                        }
                    }
                    else
                    {
                        // Without the LR flag, pass 0 reads the due setting and pass 1 reads the
                        // LR setting.
                        if (i == 0)
                        {
                            stxtLR = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "InvDueC", "");
                        }
                        else if (i == 1)
                        {
                            stxtLR = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "InvLRC", "");
                        }
                    }
                    // A setting that is missing or empty is skipped, so no row is added for it.
                    if (stxtLR.Length > 0)
                    {
                        strFlowact= stxtLR.Substring(0, stxtLR.IndexOf(','));
                        strSMSPara = stxtLR.Substring(stxtLR.IndexOf(',') + 1, 1);
                        strSMStxt = stxtLR.Substring(stxtLR.IndexOf(',') + 3);
                        bool strSMStxt1 = strSMStxt.Contains("###");
                        if (strSMStxt1)
                        {
                            // The split point is the first "###", so a single "#" in the customer
                            // text is kept. Example: "Due on #1###Agent" splits at position 9,
                            // giving "Due on #1" and "Agent".
                            int SMStxt=strSMStxt.IndexOf("###");
                            strSMSS = strSMStxt.Substring(0, SMStxt);
                            strdesc = strSMStxt.Substring(SMStxt+3);
                        }
                        else
                        {
                            strSMSS = strSMStxt;
                            strdesc = strSMSS;
                        }
                        // A row is added for each non-empty setting, and the setting is written into
                        // the row that was added for it, so an empty setting leaves no gap.
                        int r = i;
                        if (intMaxSMSType != dataGridView1.Rows.Count)
                        {
                            r = dataGridView1.Rows.Add();
                        }
                        // A flag of exactly "T" pre-ticks the Acc column. Any other flag character
                        // leaves it unticked (0).
                        if (strSMSPara == "T")
                        {
                            dataGridView1[6, r].Value = 1;
                        }
                        else
                        {
                            dataGridView1[6, r].Value = 0;
                        }
                        // The number shown is r + 1, not i + 1, so numbering stays 1, 2, ... even
                        // when an earlier setting was skipped.
                        dataGridView1[1, r].Value = (r + 1);
                        dataGridView1[2, r].Value = strFlowact;
                        dataGridView1[3, r].Value = strSMSS;
                        dataGridView1[4, r].Value = strSMSPara;
                        dataGridView1[5, r].Value = strdesc;
                        // The Agent column starts at 0 and the Self column is left null. OK treats
                        // both as unticked.
                        dataGridView1[7, r].Value = 0;
                    }
                }
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Fills the grid from the Order setting, which uses the same flow,flag,text format as the
        /// invoice fill. Here the row index is the loop index i, and empty settings are not
        /// skipped.
        /// </summary>
        public void Fill_SMSType_Order()
        {
            try
            {
                string stxtLR = "";
                Int32 intMaxSMSType;
                string strFlowact="";
                string strSMSS="",strdesc="";
                string strSMSPara="";
                string strSMSOrder="";
                intMaxSMSType = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "OrderCount", "1").ToString());
                dataGridView1.Rows.Clear();
                for (int i = 0; i < intMaxSMSType; i++)
                {
                    // Only the first pass reads the setting. Any later pass parses the text
                    // already held in stxtLR again.
                    if (i == 0)
                    {
                        stxtLR = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "Order", "");
                    }
                    strFlowact = stxtLR.Substring(0, stxtLR.IndexOf(','));
                    strSMSPara = stxtLR.Substring(stxtLR.IndexOf(',') + 1, 1);
                    strSMSOrder = stxtLR.Substring(stxtLR.IndexOf(',') + 3);
                    bool stxtSMSOrder = strSMSOrder.Contains("###");
                    if (stxtSMSOrder)
                    {
                        int orderSMS=strSMSOrder.IndexOf("###");
                        strSMSS= strSMSOrder.Substring(0,orderSMS);
                        strdesc = strSMSOrder.Substring(orderSMS+3);
                    }
                    else
                    {
                        strSMSS = strSMSOrder;
                        strdesc = strSMSS;
                    }


                    // Rows were cleared above, so while fewer than intMaxSMSType rows exist, each
                    // pass adds the row at index i.
                    if (intMaxSMSType != dataGridView1.Rows.Count)
                    {
                        dataGridView1.Rows.Add();
                    }
                    if (strSMSPara == "T")
                    {
                        dataGridView1[6, i].Value = 1;
                    }
                    else
                    {
                        dataGridView1[6, i].Value = 0;
                    }
                    dataGridView1[1, i].Value = (i + 1);
                    dataGridView1[2, i].Value = strFlowact;
                    dataGridView1[3, i].Value = strSMSS;
                    dataGridView1[4, i].Value = strSMSPara;
                    dataGridView1[5, i].Value = strdesc;
                    dataGridView1[7, i].Value = 0;
                }
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same logic as Fill_SMSType, but the count, due and LR settings come from the
        /// WSMSTypeCount, WInvDueC and WInvLRC keys.
        /// </summary>
        public void Fill_SMSType_WhatsApp()
        {
            try
            {
                string stxtLR = "";
                Int32 intMaxSMSType;
                string strFlowact="";
                string strSMSS="",strdesc="";
                string strSMSPara="",strSMStxt="";
                intMaxSMSType = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "WSMSTypeCount", "2").ToString());
                dataGridView1.Rows.Clear();
                for (int i = 0; i < intMaxSMSType; i++)
                {
                    if (blnlrflag)
                    {
                        // Cleared on each pass so that only pass 0 can produce a row while the LR
                        // flag is set.
                        stxtLR = "";
                        if (i == 1)
                        {
                        }
                        else if (i == 0)
                        {
                            stxtLR = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "WInvLRC", "");
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            stxtLR = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "WInvDueC", "");
                        }
                        else if (i == 1)
                        {
                            stxtLR = INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "WInvLRC", "");
                        }
                    }
                    if (stxtLR.Length > 0)
                    {
                        strFlowact= stxtLR.Substring(0, stxtLR.IndexOf(','));
                        strSMSPara = stxtLR.Substring(stxtLR.IndexOf(',') + 1, 1);
                        strSMStxt = stxtLR.Substring(stxtLR.IndexOf(',') + 3);
                        
                        bool strSMStxt1= strSMStxt.Contains("###");
                        if (strSMStxt1)
                        {
                            int SMStxt = strSMStxt.IndexOf("###");
                            strSMSS = strSMStxt.Substring(0, SMStxt);
                            strdesc = strSMStxt.Substring(SMStxt + 3);
                        }
                        else
                        {
                            strSMSS = strSMStxt;
                            strdesc = strSMSS;
                        }

                        // r follows the actual number of rows added, so skipped settings leave no
                        // gaps in the grid.
                        int r = i;
                        if (intMaxSMSType != dataGridView1.Rows.Count)
                        {
                            r = dataGridView1.Rows.Add();
                        }
                        if (strSMSPara == "T")
                        {
                            dataGridView1[6, r].Value = 1;
                        }
                        else
                        {
                            dataGridView1[6, r].Value = 0;
                        }
                        dataGridView1[1, r].Value = (r + 1);
                        dataGridView1[2, r].Value = strFlowact;
                        dataGridView1[3, r].Value = strSMSS;
                        dataGridView1[4, r].Value = strSMSPara;
                        dataGridView1[5, r].Value = strdesc;
                        dataGridView1[7, r].Value = 0;
                    }
                }
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        
        /// <summary>
        /// Column layout that the rest of the class depends on: 0 hidden check, 1 No, 2 Type, 3
        /// CustSMS, 4 Flag, 5 AgentSMS, 6 Acc, 7 Agent, 8 Self. Changing this order means changing
        /// every numeric index used in the fill, click and OK code.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                // Clearing first lets this run again without doubling the columns.
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.Columns.Add("No", "No");
                dataGridView1.Columns.Add("Type", "Type");
                dataGridView1.Columns.Add("CustSMS", "CustSMS");
                dataGridView1.Columns.Add("Flag", "Flag");
                dataGridView1.Columns.Add("AFgentSMS", "AgentSMS");
                DataGridViewCheckBoxColumn O1Chk = new DataGridViewCheckBoxColumn();               
                dataGridView1.Columns.Add(O1Chk);
                DataGridViewCheckBoxColumn O2Chk = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(O2Chk);
                DataGridViewCheckBoxColumn O3Chk = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(O3Chk);
                // The three added checkbox columns have no names, so they are reached only by
                // index from here on.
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
                // Hidden columns still hold values. OK reads columns 3 and 5 for the message
                // texts.
                dataGridView1.Columns[0].Visible = false;
                dataGridView1.Columns[3].Visible = false;
                dataGridView1.Columns[4].Visible = false;
                dataGridView1.Columns[5].Visible = false;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.Width = 240;
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Only these three arrays are emptied. The description arrays keep whatever they
                // held before.
                Item = new string[0];
                ItemS = new string[0];
                ItemA = new string[0];
                Close();
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works in two passes over the rows. The first counts ticks in the Acc, Agent and Self
        /// columns so each array can be sized exactly; the second copies Type and text into them.
        /// Example: row 0 has Acc=1, Agent=0, Self=1 and row 1 has Acc=1, Agent=1, Self=null. That
        /// gives sizes 2, 1 and 1: Item holds both types, ItemS holds row 0 and ItemA holds row 1.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                int Count = dataGridView1.Rows.Count;
                int i = 0;
                int IntS = 0;
                int IntA = 0;
                for(int j = 0; j < Count; j++)// Count count of Enabled row 
                {
                    // Cells hold the integers 0 or 1 set in code, which Convert.ToBoolean turns
                    // into false or true.
                    if(Convert.ToBoolean(dataGridView1[6,j].Value))
                    {
                        i = i + 1;
                    }
                    if (dataGridView1[7, j].Value != null)
                    {
                        if (Convert.ToBoolean(dataGridView1[7, j].Value))
                        {
                            IntA = IntA + 1;
                        }
                    }
                    if (dataGridView1[8, j].Value != null)
                    {
                        if (Convert.ToBoolean(dataGridView1[8, j].Value))
                        {
                            IntS = IntS + 1;
                        }
                    }
                }                               
                int v = 0;
                int k = 0;
                int I = 0;
                Item = new string[i];
                ItemS = new string[IntS];
                ItemA = new string[IntA];//Agent
                SMSDescription = new string[i];
                SMSDescriptionSelf = new string[IntS];
                SMSAgentDescriptionAgent = new string[IntA];
                // Each array has its own write position, so one row can add to all three lists.
                for (int j = 0; j < Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[6, j].Value))
                    {
                        // The Type and text cells are read with ToString, so a ticked row needs
                        // those cells filled. The fill methods fill them for every row they add.
                        Item[v] = dataGridView1[2, j].Value.ToString();
                        SMSDescription[v] = dataGridView1[3, j].Value.ToString();
                        v = v + 1;
                    }
                    if (Convert.ToBoolean(dataGridView1[8, j].Value))
                    {
                        ItemS[k] = dataGridView1[2, j].Value.ToString();
                        SMSDescriptionSelf[k] = dataGridView1[3, j].Value.ToString();
                        k = k + 1;
                    }
                    if (Convert.ToBoolean(dataGridView1[7, j].Value))
                    {
                        ItemA[I] = dataGridView1[2, j].Value.ToString();
                        SMSAgentDescriptionAgent[I] = dataGridView1[5, j].Value.ToString();
                        I = I + 1;
                    }
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
                Close();
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stands in for checkbox editing, which the read-only grid blocks: it flips the value of
        /// the clicked checkbox cell.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowcount =dataGridView1.Rows.Count;
                int currentcol = cell.ColumnIndex;
                int currentrow = cell.RowIndex;
                // A header click has RowIndex -1 and is ignored. Only the four checkbox columns
                // (0, 6, 7, 8) are toggled.
                if (e.RowIndex >= 0 && (e.ColumnIndex == 0 || e.ColumnIndex == 6  || e.ColumnIndex == 7 || e.ColumnIndex == 8 ))
                {
                    // The column comes from the event, but the row comes from the grid's current
                    // cell.
                    if(dataGridView1[e.ColumnIndex,cell.RowIndex].Value!=null)
                    {
                        // The value is compared as text, so a cell holding 1 becomes 0, and any
                        // other value, such as 0, becomes 1.
                        if(dataGridView1[e.ColumnIndex,cell.RowIndex].Value.ToString()=="1")
                        {
                            dataGridView1[e.ColumnIndex,cell.RowIndex].Value = 0;
                        }
                        else
                        {
                            dataGridView1[e.ColumnIndex, cell.RowIndex].Value = 1;
                        }
                    }
                    else
                    {
                        // A null cell, such as the untouched Self column, counts as unticked, so
                        // the first click sets it to 1.
                        dataGridView1[e.ColumnIndex, cell.RowIndex].Value = 1;
                    }
                }
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Imports reference and receipt data into the current company, either from a spreadsheet or from
 * another company's database. Two handlers read "Sheet1" of a file in the ABM5_DataTransfer
 * folder, build "Z" references of type "IO" or "PO", save them in one batch, and then link them to
 * accounts by name. Two more handlers copy still-pending references from the company chosen in
 * cmbMaterCmp, for every year up to the selected one. They ask about account-name mismatches, log
 * refused accounts to a CSV, save the rest and then call Update_Flag to write account openings.
 * One more handler copies "RCPT" vouchers one at a time. The handlers share the form fields
 * objCmp, cn, cn1 and AccessDBName and the two combos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using ABM6_reference;
using LorraTor;
using Weldano;
using MySql.Data.MySqlClient;
using System.IO;
using ClassLibrary1;
using ABM6_Voucher;
using Excel = Microsoft.Office.Interop.Excel;
namespace ABM_6.Setting
{
    public partial class frmZTesting2 : Form
    {
        /// <summary>
        /// Imports "IO" references from a spreadsheet whose columns are used by position: 0 holds
        /// the remark and account name, 1 the number, 3 the date and 6 the amount. Nothing is
        /// written until every kept row has been parsed.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Only the Yes answer does any work; No leaves both the data and the database
                // untouched.
                switch (MessageBox.Show("Are You sure Want transfer Reference", "Account", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        int i = 0;
                        DataTable dtMasterImport = new DataTable();
                        // The text box must hold the file name with its extension. The extension
                        // is split off the built path and passed to ReadExcel along with it.
                        AccessDBName = txtAccessDbNameNew.Text;
                        string AccImportFilePath = System.AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;
                        string AccExtension = Path.GetExtension(AccImportFilePath);
                        dtMasterImport = ReadExcel(AccImportFilePath, AccExtension, "Sheet1");
                        List<referenceM> lstReference = new List<referenceM>();

                        for (int j = 0; j < dtMasterImport.Rows.Count; j++)
                        {
                            // Rows with a blank first column are skipped and do not advance i, so
                            // the record ids of the kept rows stay 1..n with no gaps.
                            if (dtMasterImport.Rows[j][0].ToString().Trim() != "")
                            {
                                referenceM objref = new referenceM(Program.MyCmp2, Program.oGlobal);
                                // This is a 1-based running number over the kept rows only. For
                                // example, if sheet row 2 is blank, sheet row 3 gets RecId 2.
                                objref.RecId__R_RecId = i + 1 ;
                                objref.MacId__R_MacId = Program.oGlobal.MacId;
                                // GetId works from RecId, so RecId has to be assigned before this
                                // line.
                                objref.Id__R_Id = objref.GetId(objref.RecId__R_RecId, Program.oGlobal);
                                objref.Remarks__R_Remarks = dtMasterImport.Rows[j][0].ToString();
                                objref.No__R_No = dtMasterImport.Rows[j][1].ToString().Trim();
                                objref.Date__R_Date = Convert.ToDateTime(dtMasterImport.Rows[j][3].ToString().Trim());
                                objref.Amount__R_Amt = Convert.ToDouble((dtMasterImport.Rows[j][6].ToString().Trim()));
                                objref.Year__R_Year = objCmp.CurrentYear;
                                objref.RefType__R_RefType = "Z";
                                objref.Type__R_Type = "IO";
                                objref.UserId__R_UserId = Program.UserId;
                                // The amount is stored as read, and only the sign letter depends
                                // on it. For example, -500 gets 'C', while 500 or 0 gets 'D'.
                                if (objref.Amount__R_Amt < 0)
                                {
                                    objref.Sign__R_Sign = 'C';
                                }
                                else
                                {
                                    objref.Sign__R_Sign = 'D';
                                }
                                objref.Clear__R_Clear = "F";
                                lstReference.Add(objref);
                                i = i + 1;
                            }
                        }

                        // All kept rows are saved in one call after the loop, through a fresh
                        // referenceM that is used only for saving.
                        referenceM objref1 = new referenceM(Program.MyCmp2, Program.oGlobal);
                        objref1.Save_Reference(lstReference, Program.oGlobal);

                        // The form-level cn field is reassigned here to reader connection 0.
                        cn = objCmp.ConnectForReader(0);
                        // Sets R_accId by comparing the remark text with AM_AccName exactly, so
                        // the spreadsheet's first column must match the stored account name. A row
                        // with no matching name gets B's NULL.
                        string qry = " UPDATE Reference A " + Environment.NewLine;
                        qry = qry + "  left JOIN (select * from   account_master ) B " + Environment.NewLine;
                        qry = qry + " on   A.R_Remarks = B.AM_AccName  and A.R_Type = 'IO'" + Environment.NewLine;
                        qry = qry + "   SET A.R_accId = B.Am_AccId " + Environment.NewLine;

                        MySqlCommand cmd = new MySqlCommand(qry, cn);
                        cmd.ExecuteNonQuery();

                        // The count shown is the number of kept, non-blank rows, not the number of
                        // rows the update changed.
                        MessageBox.Show("Count" + i);
                        cn1.Close();
                        break;
                    case DialogResult.No:
                        break;
                }



            }
            catch (Exception EX)
            {
                MessageBox.Show("Err ~ frmZTesting ~ btnEVRARAAccTransfer: " + EX.Message + "Source: " + EX.Source);
            }
        }

        /// <summary>
        /// Works the same way as the "IO" import, but the rows are built as type "PO" and the sign
        /// rule is reversed.
        /// </summary>
        private void button25_Click(object sender, EventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure Want transfer Reference", "Account", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        int i = 0;
                        DataTable dtMasterImport = new DataTable();
                        AccessDBName = txtAccessDbNameNew.Text;
                        string AccImportFilePath = System.AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;
                        string AccExtension = Path.GetExtension(AccImportFilePath);
                        dtMasterImport = ReadExcel(AccImportFilePath, AccExtension, "Sheet1");
                        List<referenceM> lstReference = new List<referenceM>();

                        for (int j = 0; j < dtMasterImport.Rows.Count; j++)
                        {
                            if (dtMasterImport.Rows[j][0].ToString().Trim() != "")
                            {
                                referenceM objref = new referenceM(Program.MyCmp2, Program.oGlobal);
                                objref.RecId__R_RecId = i + 1;
                                objref.MacId__R_MacId = Program.oGlobal.MacId;
                                objref.Id__R_Id = objref.GetId(objref.RecId__R_RecId, Program.oGlobal);
                                objref.Remarks__R_Remarks = dtMasterImport.Rows[j][0].ToString();
                                objref.No__R_No = dtMasterImport.Rows[j][1].ToString().Trim();
                                objref.Date__R_Date = Convert.ToDateTime(dtMasterImport.Rows[j][3].ToString().Trim());
                                objref.Amount__R_Amt = Convert.ToDouble((dtMasterImport.Rows[j][6].ToString().Trim()));
                                objref.Year__R_Year = objCmp.CurrentYear;
                                objref.RefType__R_RefType = "Z";
                                objref.Type__R_Type = "PO";
                                objref.UserId__R_UserId = Program.UserId;
                                // The sign rule is the reverse of the "IO" import. For example,
                                // -500 gets 'D', while 500 or 0 gets 'C'.
                                if (objref.Amount__R_Amt < 0)
                                {
                                    objref.Sign__R_Sign = 'D';
                                }
                                else
                                {
                                    objref.Sign__R_Sign = 'C';
                                }
                                objref.Clear__R_Clear = "F";
                                lstReference.Add(objref);
                                i = i + 1;
                            }
                        }

                        referenceM objref1 = new referenceM(Program.MyCmp2, Program.oGlobal);
                        objref1.Save_Reference(lstReference, Program.oGlobal);

                        cn = objCmp.ConnectForReader(0);
                        string qry = " UPDATE Reference A " + Environment.NewLine;
                        qry = qry + "  left JOIN (select * from   account_master ) B " + Environment.NewLine;
                        // This links only the name-matched accounts of this step, in the same way
                        // as the "IO" import.
                        qry = qry + " on   A.R_Remarks = B.AM_AccName  and A.R_Type = 'PO'" + Environment.NewLine;
                        qry = qry + "   SET A.R_accId = B.Am_AccId " + Environment.NewLine;

                        MySqlCommand cmd = new MySqlCommand(qry, cn);
                        cmd.ExecuteNonQuery();

                        MessageBox.Show("Count" + i);
                        cn1.Close();
                        break;
                    case DialogResult.No:
                        break;
                }



            }
            catch (Exception EX)
            {
                MessageBox.Show("Err ~ frmZTesting ~ btnEVRARAAccTransfer: " + EX.Message + "Source: " + EX.Source);
            }
        }

        /// <summary>
        /// Totals R_Amt per R_AccId over the "Z" references of one type, then writes each total
        /// into that account's opening amount and sign and sets AM_OpeningFlag to 'T'. Flag is
        /// bound as a single string, so the IN list matches one type value only.
        /// </summary>
        public void Update_Flag(string Flag)
        {
            MySqlConnection cn1 = objCmp.ConnectForReader(0);
            // All "Z" rows of the type are summed, including rows left over from earlier imports,
            // not just the batch that was saved last.
            MySqlCommand cmd = new MySqlCommand("Select sum(R_Amt) Amount,R_AccId,R_Sign from reference where R_Type in (@Flag) and R_RefType = 'Z' group by R_AccId", cn1);
            cmd.Parameters.AddWithValue("@Flag", Flag);
            MySqlDataReader dr = cmd.ExecuteReader();
            long AcId = 0;
            int c = 0;
            while (dr.Read())
            {
                double dAmt = 0;
                string dSign = "";

                // A NULL R_AccId becomes an empty string here and makes Convert.ToInt64 throw.
                // Update_Flag has no catch of its own, so the exception reaches the caller after
                // its references and CSV are already written.
                AcId = Convert.ToInt64(dr["R_AccId"].ToString());
                if (dr["Amount"] != null)
                {
                    dAmt = Convert.ToDouble(dr["Amount"].ToString());
                    dSign = dr["R_Sign"].ToString();
                }

                // The update runs on a second connection because connection 0 is still busy with
                // the open reader, and a MySqlConnection cannot run another command while a reader
                // is open on it.
                cn1 = objCmp.ConnectForReader(1);
                string qry = "Update account_master set AM_OpeningFlag = 'T',AM_Opening=@Amt,AM_OpeningSign = @Sign where AM_AccId = @AccId";
                MySqlCommand cmd1 = new MySqlCommand(qry, cn1);
                cmd1.Parameters.AddWithValue("@Amt", dAmt);
                cmd1.Parameters.AddWithValue("@Sign", dSign);
                cmd1.Parameters.AddWithValue("@AccId", AcId);
                cmd1.ExecuteNonQuery();
                c = c + 1;
            }

        }

        /// <summary>
        /// Copies pending customer references ("IO" and "I") from the company selected in
        /// cmbMaterCmp into the current company. It goes year by year from the first year in
        /// cmbYear through the selected one and stores each item as a "Z"/"IO" reference that
        /// carries only its unsettled remainder.
        /// </summary>
        private void button26_Click(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                string strDBPath = "";
                // The base path comes from the "Local"/"DBPath" key of the INI file beside the
                // executable, with an empty default. Paths are joined by plain concatenation, so
                // the value must end with a separator.
                string strFilePath = Application.StartupPath + "\\Weldano.InI";
                strDBPath = INIAccess.INIRead(strFilePath, "Local", "DBPath", "");
                if (!Directory.Exists(strDBPath + Program.CmpCode + @"\Balance_Trasfer"))
                {
                    Directory.CreateDirectory(strDBPath + Program.CmpCode + @"\Balance_Trasfer");
                }
                // The file name is stamped to the minute. Two runs in the same minute reuse the
                // name, and File.Create and WriteAllText then overwrite the earlier file.
                strDBPath = strDBPath + Program.CmpCode + @"\Balance_Trasfer\Customer_" + DateTime.Now.ToString("dd-MM-yyyy-HH-mm") + ".csv";
                // The file is created empty at once, and its content is only written after saving.
                // If the save fails, an empty CSV is left behind.
                File.Create(strDBPath).Close();
                // The selected item must be a DataRowView with a DBName column, which is what
                // Fill_Companies_1 binds. With nothing selected, the cast result is null and
                // dv.Row throws into the catch.
                DataRowView dv = (DataRowView)cmbMaterCmp.SelectedItem;
                DataRow dr = dv.Row;
                string cmpName = dr["DBName"].ToString();
                List<referenceM> lstReference = new List<referenceM>();


                int q = 0;


                string DefaultYear = "";
                // The CSV header names the account-id column, the source company and year, and the
                // target company and year. Later rows list the accounts the user refused.
                string newLine = string.Format("{0},{1},{2}", "AccountId", cmpName + "_" + cmbYear.Text, Program.CmpCode + "_" + Program.CurrentYear);
                sb.AppendLine(newLine);
                // Builds placeholders for years 0 through SelectedIndex. For example,
                // SelectedIndex 2 gives "@Y0,@Y1,@Y2". With SelectedIndex -1 the string stays
                // empty and the year loop below never runs.
                for (int j = 0; j <= cmbYear.SelectedIndex; j++)
                {
                    DefaultYear = DefaultYear + "@Y" + j + ",";
                }
                if (DefaultYear.Length > 0)
                {
                    DefaultYear = DefaultYear.Substring(0, DefaultYear.Length - 1);
                }


                // Runs one query per year q. The references are taken from year q alone, but the
                // settlements against them are summed across all the chosen years.
                while (q <= cmbYear.SelectedIndex)
                { 
                string strQry = "";
                // Pending is R_Amt minus the total of the rows whose R_RefType and R_RefId point
                // back at it, with no settlement counted as 0. For example, a 1000 item with 300
                // and 200 received gives 500, while a fully paid 1000 gives 0 and is dropped.
                strQry = strQry + "  select *,(R_Amt - ifnull(RcvdAMt,0) ) Pending  from " + Environment.NewLine;
                strQry = strQry + " (select R_Id,R_Type,R_Amt,R_Sign,R_No,R_Date,R_AccId,AM.AM_AccName AccName,R_AgentId  " + Environment.NewLine;
                strQry = strQry + " from reference R,account_master AM  " + Environment.NewLine;
                strQry = strQry + "  where R.R_accId = AM.AM_AccId and R_Type in ('IO','I')   " + Environment.NewLine;

                strQry = strQry + "  and R.R_Year = @Year " + Environment.NewLine;
                strQry = strQry + "  order by R_AccId " + Environment.NewLine;

                strQry = strQry + " ) A   " + Environment.NewLine;
                strQry = strQry + "  left join   (select sum(R_Amt) RcvdAMt,R_RefType RefType,R_RefId RefId    " + Environment.NewLine;
                strQry = strQry + @" from reference where R_RefType in ('IO','I')  ";
                // Only placeholder names are put into the SQL text. The year values are bound as
                // parameters at the loop below.
                strQry = strQry + "  and R_Year in ( " + DefaultYear + ")" + Environment.NewLine;
                strQry = strQry + " group by R_RefId,R_RefType ) B    " + Environment.NewLine;
                strQry = strQry + " on A.R_Id = B.RefId  and A.R_Type = B.RefType     " + Environment.NewLine;
                // With no GROUP BY, MySQL applies HAVING to each joined row and can use the
                // Pending alias. Zero and negative remainders are both left out.
                strQry = strQry + " Having Pending  > 0 " + Environment.NewLine;

                // Each year opens its own connection to the source company's database, and that
                // connection is closed as soon as Fill returns.
                MySqlConnection cnCmp = objCmp.ConnectForNewConnection(cmpName);
                MySqlDataAdapter ad = new MySqlDataAdapter(strQry, cnCmp);
                ad.SelectCommand.Parameters.AddWithValue("@Year", cmbYear.Items[q].ToString());
                for (int y = 0; y <= cmbYear.SelectedIndex; y++)
                {
                    ad.SelectCommand.Parameters.AddWithValue("@Y" + y, cmbYear.Items[y].ToString());
                }
                DataTable dt = new DataTable();
                // Allows up to 720 seconds for each year's query, because the settlement subquery
                // scans every chosen year.
                ad.SelectCommand.CommandTimeout = 720;
                ad.Fill(dt);
                cnCmp.Close();



                // These are reset for each year, so an account whose name differs is asked about
                // again in every year it appears in.
                long nAccId = 0;
                bool boolFlag = true;
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    referenceM objref = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // The Id restarts at 1 for each year's result set, so Ids repeat across years
                    // in lstReference.
                    objref.Id__R_Id = j + 1;
                    objref.No__R_No = dt.Rows[j]["R_No"].ToString();
                    objref.StrNo__R_StrNo = objref.No__R_No;
                    objref.Date__R_Date = Convert.ToDateTime(dt.Rows[j]["R_Date"].ToString());
                    objref.ModifiedDate__R_ModifiedDate = objref.Date__R_Date;
                    objref.EntryDate__R_EntryDate = objref.Date__R_Date;
                    objref.RefType__R_RefType = "Z";
                    objref.RefId__R_RefId = 0;
                    objref.Type__R_Type = "IO";
                    objref.Acc2Id__R_Acc2Id = 0;
                    // Only the unsettled remainder is carried over, not the original R_Amt.
                    objref.Amount__R_Amt = Convert.ToDouble(dt.Rows[j]["Pending"].ToString());
                    // char.Parse throws unless R_Sign is exactly one character, and that aborts
                    // the whole transfer before anything is saved.
                    objref.Sign__R_Sign = char.Parse(dt.Rows[j]["R_Sign"].ToString());
                    objref.Clear__R_Clear = "F";
                    objref.ManualClear__R_ManualClear = "F";
                    objref.AccId__R_AccId = Convert.ToInt32(dt.Rows[j]["R_AccId"].ToString());
                    string OLDAccName = dt.Rows[j]["AccName"].ToString();
                    string CityName = "";
                    // Looks up the same account id in the current company, and GetAccName also
                    // fills CityName for the prompt.
                    string AccName = Program.ObjAccountDL.GetAccName(objref.AccId__R_AccId, ref CityName);
                    objref.AgentId__R_AgentId = Convert.ToInt32(dt.Rows[j]["R_AgentId"].ToString());

                    // The decision is made on the first row of each run of one account id and then
                    // carried to the following rows of that run. This relies on rows of the same
                    // account coming one after another.
                    if (nAccId != objref.AccId__R_AccId)
                    {
                        boolFlag = true;
                    }

                    // Asks only at the start of a run, and only when the names differ. For
                    // example, if account 15 is "A" in the source and "B" here, the user is asked
                    // once. Answering No drops every later row of 15 in this year and logs
                    // "15,A,B", with commas replaced so each line keeps three columns.
                    if (OLDAccName != AccName && nAccId != objref.AccId__R_AccId)
                    {
                        string msg = "Account Name does not match." + Environment.NewLine;
                        msg = msg + "Following Account Detail : " + Environment.NewLine;
                        msg = msg + "     " + cmpName + "_" + cmbYear.Text.ToString() + "    : " + objref.AccId__R_AccId + " - #" + OLDAccName + Environment.NewLine;
                        msg = msg + "     " + Program.CmpCode + "_" + Program.CurrentYear + "    : " + objref.AccId__R_AccId + " - #" + AccName + "#(" + CityName + ")" + Environment.NewLine;
                        msg = msg + "Do you want to still transfer entries in new account ? ";

                        if (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            boolFlag = false;
                            newLine = string.Format("{0},{1},{2}", objref.AccId__R_AccId,OLDAccName.Replace(",", " "), AccName.Replace(",", " "));
                            sb.AppendLine(newLine);
                        }
                        else
                        {
                            boolFlag = true;
                        }
                    }

                    // i counts only the rows that will be saved.
                    if (boolFlag == true)
                    {
                        lstReference.Add(objref);
                        i = i + 1;
                    }
                    nAccId = objref.AccId__R_AccId;
                }
                q = q + 1;
                }
                referenceM objref1 = new referenceM(Program.MyCmp2, Program.oGlobal);
                // SaveNew runs only when at least one row was kept. lstReference is created above
                // and is never null here.
                if (lstReference != null)
                {
                    if (lstReference.Count > 0)
                    {
                        objref1.SaveNew(lstReference, Program.oGlobal);
                    }
                }
                File.WriteAllText(strDBPath, sb.ToString());

                // Openings are set only after the new references are saved, so the totals include
                // them.
                Update_Flag("IO");
                MessageBox.Show(i.ToString());
            }
            catch (Exception EX)
            {
                MessageBox.Show("Err ~ frmZTesting ~ btnEVRARAAccTransfer: " + EX.Message + "Source: " + EX.Source);
            }
        }

        /// <summary>
        /// Same flow as the customer transfer, but it works on supplier references ("PO" and "P"),
        /// writes a Supplier_ CSV and sets openings with Update_Flag("PO").
        /// </summary>
        private void button28_Click_1(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                string strDBPath = "";
                string strFilePath = Application.StartupPath + "\\Weldano.InI";
                strDBPath = INIAccess.INIRead(strFilePath, "Local", "DBPath", "");
                if (!Directory.Exists(strDBPath + Program.CmpCode + @"\Balance_Trasfer"))
                {
                    Directory.CreateDirectory(strDBPath + Program.CmpCode + @"\Balance_Trasfer");
                }
                strDBPath = strDBPath + Program.CmpCode + @"\Balance_Trasfer\Supplier_" + DateTime.Now.ToString("dd-MM-yyyy-HH-mm") + ".csv";
                File.Create(strDBPath).Close();
                DataRowView dv = (DataRowView)cmbMaterCmp.SelectedItem;
                DataRow dr = dv.Row;
                string cmpName = dr["DBName"].ToString();
                List<referenceM> lstReference = new List<referenceM>();


                int q = 0;


                string DefaultYear = "";
                string newLine = string.Format("{0},{1},{2}", "AccountId", cmpName + "_" + cmbYear.Text, Program.CmpCode + "_" + Program.CurrentYear);
                sb.AppendLine(newLine);
                for (int j = 0; j <= cmbYear.SelectedIndex; j++)
                {
                    DefaultYear = DefaultYear + "@Y" + j + ",";
                }
                if (DefaultYear.Length > 0)
                {
                    DefaultYear = DefaultYear.Substring(0, DefaultYear.Length - 1);
                }


                while (q <= cmbYear.SelectedIndex)
                {
                    string strQry = "";
                    strQry = strQry + "  select *,(R_Amt - ifnull(RcvdAMt,0) ) Pending  from " + Environment.NewLine;
                    strQry = strQry + " (select R_Id,R_Type,R_Amt,R_Sign,R_No,R_Date,R_AccId,AM.AM_AccName AccName,R_AgentId  " + Environment.NewLine;
                    strQry = strQry + " from reference R,account_master AM  " + Environment.NewLine;
                    // The list of source types here must match the list in the settlement subquery
                    // below, or settled items would show up as pending.
                    strQry = strQry + "  where R.R_accId = AM.AM_AccId and R_Type in ('PO','P')   " + Environment.NewLine;
                    strQry = strQry + "  and R.R_Year = @Year " + Environment.NewLine;
                    strQry = strQry + "  order by R_AccId " + Environment.NewLine;

                    strQry = strQry + " ) A   " + Environment.NewLine;
                    strQry = strQry + "  left join   (select sum(R_Amt) RcvdAMt,R_RefType RefType,R_RefId RefId    " + Environment.NewLine;
                    strQry = strQry + @" from reference where R_RefType in ('PO','P')  ";
                    strQry = strQry + "  and R_Year in ( " + DefaultYear + ")" + Environment.NewLine;
                    strQry = strQry + " group by R_RefId,R_RefType ) B    " + Environment.NewLine;
                    strQry = strQry + " on A.R_Id = B.RefId  and A.R_Type = B.RefType     " + Environment.NewLine;
                    strQry = strQry + " Having Pending  > 0 " + Environment.NewLine;

                    MySqlConnection cnCmp = objCmp.ConnectForNewConnection(cmpName);
                    MySqlDataAdapter ad = new MySqlDataAdapter(strQry, cnCmp);
                    ad.SelectCommand.Parameters.AddWithValue("@Year", cmbYear.Items[q].ToString());
                    for (int y = 0; y <= cmbYear.SelectedIndex; y++)
                    {
                        ad.SelectCommand.Parameters.AddWithValue("@Y" + y, cmbYear.Items[y].ToString());
                    }
                    DataTable dt = new DataTable();
                    ad.SelectCommand.CommandTimeout = 720;
                    ad.Fill(dt);
                    cnCmp.Close();

                    // These are reset for each year, so a mismatched account is asked about again
                    // in every year, as in the customer transfer.
                    long nAccId = 0;
                    bool boolFlag = true;
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        referenceM objref = new referenceM(Program.MyCmp2, Program.oGlobal);
                        objref.Id__R_Id = j + 1;
                        objref.No__R_No = dt.Rows[j]["R_No"].ToString();
                        objref.StrNo__R_StrNo = objref.No__R_No;
                        objref.Date__R_Date = Convert.ToDateTime(dt.Rows[j]["R_Date"].ToString());
                        objref.ModifiedDate__R_ModifiedDate = objref.Date__R_Date;
                        objref.EntryDate__R_EntryDate = objref.Date__R_Date;
                        objref.RefType__R_RefType = "Z";
                        objref.RefId__R_RefId = 0;
                        objref.Type__R_Type = "PO";
                        objref.Acc2Id__R_Acc2Id = 0;
                        objref.Amount__R_Amt = Convert.ToDouble(dt.Rows[j]["Pending"].ToString());
                        objref.Sign__R_Sign = char.Parse(dt.Rows[j]["R_Sign"].ToString());
                        objref.Clear__R_Clear = "F";
                        objref.ManualClear__R_ManualClear = "F";
                        objref.AccId__R_AccId = Convert.ToInt32(dt.Rows[j]["R_AccId"].ToString());
                        string OLDAccName = dt.Rows[j]["AccName"].ToString();
                        string CityName = "";
                        string AccName = Program.ObjAccountDL.GetAccName(objref.AccId__R_AccId, ref CityName);
                        objref.AgentId__R_AgentId = Convert.ToInt32(dt.Rows[j]["R_AgentId"].ToString());

                        if (nAccId != objref.AccId__R_AccId)
                        {
                            boolFlag = true;
                        }

                        // The mismatch prompt fires only on the first row of an account's run.
                        // Answering No logs the account and skips its remaining rows in this year.
                        if (OLDAccName != AccName && nAccId != objref.AccId__R_AccId)
                        {
                            string msg = "Account Name does not match." + Environment.NewLine;
                            msg = msg + "Following Account Detail : " + Environment.NewLine;
                            msg = msg + "     " + cmpName + "_" + cmbYear.Text.ToString() + "    : " + objref.AccId__R_AccId + " - #" + OLDAccName + Environment.NewLine;
                            msg = msg + "     " + Program.CmpCode + "_" + Program.CurrentYear + "    : " + objref.AccId__R_AccId + " - #" + AccName + "#(" + CityName + ")" + Environment.NewLine;
                            msg = msg + "Do you want to still transfer entries in new account ? ";

                            if (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                boolFlag = false;
                                newLine = string.Format("{0},{1},{2}", objref.AccId__R_AccId, OLDAccName.Replace(",", " "), AccName.Replace(",", " "));
                                sb.AppendLine(newLine);
                            }
                            else
                            {
                                boolFlag = true;
                            }
                        }

                        if (boolFlag == true)
                        {
                            lstReference.Add(objref);
                            i = i + 1;
                        }
                        nAccId = objref.AccId__R_AccId;
                    }
                    q = q + 1;
                }
                referenceM objref1 = new referenceM(Program.MyCmp2, Program.oGlobal);
                if (lstReference != null)
                {
                    if (lstReference.Count > 0)
                    {
                        objref1.SaveNew(lstReference, Program.oGlobal);
                    }
                }
                File.WriteAllText(strDBPath, sb.ToString());

                // Sets openings from every "Z"/"PO" reference once the new ones are saved.
                Update_Flag("PO");
                MessageBox.Show(i.ToString());
            }
            catch (Exception EX)
            {
                MessageBox.Show("Err ~ frmZTesting ~ btnEVRARAAccTransfer: " + EX.Message + "Source: " + EX.Source);
            }

        }

        /// <summary>
        /// Copies the source company's "RCPT" vouchers into the current company and year, each
        /// saved as a new voucher. The combo items must be Weldano.AmisysItem here, whose Text2
        /// gives the database name, unlike the transfer handlers, which need DataRowView items.
        /// </summary>
        private void button27_Click_1(object sender, EventArgs e)
        {
            try
            {
                string strCmpName = ((Weldano.AmisysItem)cmbMaterCmp.SelectedItem).Text2;
                // date() drops the time part, so the filter compares whole days and keeps only
                // vouchers strictly after the literal day. Ordering by V_Id keeps the vouchers of
                // one record next to each other.
                string strQry = "  select AM_AccName AccName,V.* from vouchers V,account_master AM where V.V_AccId = AM.AM_AccId and V_Entrytype = 'RCPT' and date(V_Date) > '2021-04-25' order by V_Id; ";

                MySqlConnection cnCmp = objCmp.ConnectForNewConnection(strCmpName);
                MySqlDataAdapter ad = new MySqlDataAdapter(strQry, cnCmp);
                ad.SelectCommand.CommandTimeout = 720;
                DataTable dt = new DataTable();
                ad.Fill(dt);
                cnCmp.Close();

                int i = 0;
                long nRecId = 0;
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    ABM6_Voucher.Voucher oVoucher = new Voucher();

                    // Both branches end with RecId equal to this row's V_RecId and request an Id
                    // from GetId with "G" for it. nRecId tracks the last record seen.
                    if (nRecId != Convert.ToInt32(dt.Rows[j]["V_RecId"].ToString()))
                    {
                        oVoucher.RecordId__V_RecId = Convert.ToInt32(dt.Rows[j]["V_RecId"].ToString());
                        nRecId = oVoucher.RecordId__V_RecId;
                        oVoucher.ID__V_Id = Program.ObjVoucherDL.GetId("G", Convert.ToInt64(oVoucher.RecordId__V_RecId));
                    }
                    else
                    {
                        oVoucher.RecordId__V_RecId = nRecId;
                        nRecId = oVoucher.RecordId__V_RecId;
                        oVoucher.ID__V_Id = Program.ObjVoucherDL.GetId("G", Convert.ToInt64(oVoucher.RecordId__V_RecId));
                    }

                    oVoucher.MacId__V_MacId = Program.oGlobal.MacId;
                    oVoucher.UserId__V_UserId = Program.UserId;
                    oVoucher.Year__V_Year = Program.CurrentYear;
                    oVoucher.EntryType__V_EntryType = "RCPT";
                    oVoucher.SerialNumber__V_SrNo = int.Parse(dt.Rows[j]["V_SrNo"].ToString());
                    oVoucher.VoucherDate__V_Date = DateTime.Parse(dt.Rows[j]["V_Date"].ToString());
                    oVoucher.EntryDate__V_EntryDate = oVoucher.VoucherDate__V_Date;
                    oVoucher.ModifiedDate__V_ModifiedDate = oVoucher.VoucherDate__V_Date;
                    string AccName = dt.Rows[j]["AccName"].ToString();
                    // The account is matched by name in the current company, not by id, so a
                    // renamed account does not map across.
                    oVoucher.AccountId__V_AccId = Program.ObjAccountDL.GetAccId(AccName);
                    oVoucher.Amount__V_Amt = double.Parse(dt.Rows[j]["V_Amt"].ToString());
                    oVoucher.AmountSign__V_Sign = dt.Rows[j]["V_Sign"].ToString();
                    // The whole amount is booked as on-account in both on-account fields.
                    oVoucher.onAccAmt__V_onAccAmt = oVoucher.Amount__V_Amt;
                    oVoucher.onAccAmt1__V_onAccAmt1 = oVoucher.onAccAmt__V_onAccAmt;
                    oVoucher.RefNo__V_RefNo = dt.Rows[j]["V_RefNo"].ToString();
                    oVoucher.RefType__V_RefType = dt.Rows[j]["V_RefType"].ToString();
                    oVoucher.VoucherType__V_Type = dt.Rows[j]["V_Type"].ToString();
                    oVoucher.Remarks__V_Remarks = dt.Rows[j]["V_Remarks"].ToString();
                    oVoucher.BankName__V_BankName = dt.Rows[j]["V_BankName"].ToString();
                    oVoucher.Prefix__V_Prefix = dt.Rows[j]["V_Prefix"].ToString();
                    oVoucher.VchNo__V_VchNo = Convert.ToInt32(dt.Rows[j]["V_VchNo"].ToString());
                    oVoucher.VoucherNo__V_VoucherNo = dt.Rows[j]["V_VoucherNo"].ToString();
                    oVoucher.StrVoucherNo__V_StrVoucherNo = dt.Rows[j]["V_StrVoucherNo"].ToString();
                    oVoucher.ChqNo__V_ChqNo = dt.Rows[j]["V_ChqNo"].ToString();
                    oVoucher.DrawnOn__V_DrawnOn = dt.Rows[j]["V_DrawnOn"].ToString();
                    oVoucher.Branch__V_Branch = dt.Rows[j]["V_Branch"].ToString();
                    // A NULL cheque date reads as DBNull, whose text is empty, so only non-empty
                    // dates are parsed. A text that is present but invalid still throws.
                    if (dt.Rows[j]["V_ChqDate"] != null)
                    {
                        if (dt.Rows[j]["V_ChqDate"].ToString() != "")
                        {
                            oVoucher.ChqDate__V_ChqDate = DateTime.Parse(dt.Rows[j]["V_ChqDate"].ToString());
                        }
                    }
                    // Each voucher is saved on its own. An exception part-way through leaves the
                    // earlier vouchers saved, and the count is not shown.
                    Program.ObjVoucherDL.Save(oVoucher, "New", false);
                    i = i + 1;
                }
                MessageBox.Show(i.ToString());
            }
            catch (Exception EX)
            {
                MessageBox.Show("Err ~ frmZTesting ~ btnEVRARAAccTransfer: " + EX.Message + "Source: " + EX.Source);
            }
        }

        /// <summary>
        /// Refilling the years whenever the company changes keeps the cmbYear indexes, which drive
        /// the year loops, in step with the chosen company.
        /// </summary>
        private void cmbMaterCmp_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_ComboYear();
        }

        /// <summary>
        /// Binds the company combo to objCmp.dtCmpName. Its items are DataRowView rows, and the
        /// transfer handlers read DBName from them.
        /// </summary>
        public void Fill_Companies_1()
        {

            cmbMaterCmp.DisplayMember = "DisplayName";
            cmbMaterCmp.ValueMember = "ctr";
            cmbMaterCmp.DataSource = objCmp.dtCmpName;
        }


    }
}

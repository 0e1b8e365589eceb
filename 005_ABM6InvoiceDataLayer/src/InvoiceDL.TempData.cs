/*
 * Copies chosen invoices, with their transaction, stock, reference and voucher rows, from the
 * current database into another database reached through the same connection. The id list is first
 * reduced to plain integers, then used to copy matching rows into five Temp tables. Each copied
 * invoice gets the next record number in the target's machine-99 series and a new id built from
 * it. All its linked temp rows are renumbered to match, and the temp tables are then appended to
 * the target's tables. The two public methods run the same steps, the first one can also swap line
 * items for a default item, and both drop and rebuild the same temp tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Reduces a comma-separated id list to text that can go straight into the SQL IN lists.
        /// Each part is trimmed of spaces and single quotes and kept only if it parses as a long,
        /// then the parts are joined again. For example " 12,'34', x" gives "12,34". Null or empty
        /// input, or input where no part parses, gives an empty string.
        /// </summary>
        private static string SafeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return "";
            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long value;
                // Parsing and printing the number again means that only digits and an optional
                // minus sign reach the SQL text.
                if (long.TryParse(part.Trim().Trim('\''), out value))
                    list.Add(value.ToString());
            }
            return string.Join(",", list);
        }

        /// <summary>
        /// Wraps a database name in backticks so MySQL reads it as an identifier. Any backtick
        /// inside is doubled so it cannot close the quote early, and null becomes an empty name.
        /// For example ab`c becomes `ab``c`.
        /// </summary>
        private static string QuoteName(string name)
        {
            return "`" + (name ?? "").Replace("`", "``") + "`";
        }

        /// <summary>
        /// Copies the chosen invoices and their linked rows from the current database into
        /// DatabaseName. Each copy gets a new record number and id in the machine-99 series. For
        /// the ZENVATEC and SPL targets, the line items can be replaced by a default item.
        /// </summary>
        public void InserttempData(string IDS,string DatabaseName)
        {
            // Every step runs inside this try. On failure the catch only shows and logs the
            // message, so the caller is not told, and statements that already ran keep their
            // effect.
            try
            {

                string SQr = "";
                // All five copies and the master read below use this reduced list, so this must
                // run before any of them.
                IDS = SafeIdList(IDS);

                // This connection to the current database does the copying, the renumbering
                // updates and the final inserts. cn is a field of the class.
                cn = objCmp.ConnectForReader(0);
                // The five copies are built as one batch. Each table is dropped first so rows from
                // an earlier call are gone. Every table is filtered by its own id column against
                // the same invoice ids, and the stock, reference and voucher copies keep only rows
                // typed 'I'.
                SQr = SQr + " DROP TABLE IF EXISTS Tempinvoice_master; " + Environment.NewLine;
                SQr = SQr + " CREATE TABLE Tempinvoice_master  " + Environment.NewLine;
                SQr = SQr + " SELECT * " + Environment.NewLine;
                SQr = SQr + " FROM   invoice_master " + Environment.NewLine;
                            SQr += "    WHERE IM_id in  (" + IDS + "); " + Environment.NewLine; ;

                SQr = SQr + " DROP TABLE IF EXISTS Tempinvoice_transaction; " + Environment.NewLine;
                SQr = SQr + " CREATE TABLE Tempinvoice_transaction  " + Environment.NewLine;
                SQr = SQr + " SELECT * " + Environment.NewLine;
                SQr = SQr + " FROM   invoice_transaction  " + Environment.NewLine;
                            SQr += "    WHERE IT_id  in  (" + IDS + "); " + Environment.NewLine; 


                SQr = SQr + " DROP TABLE IF EXISTS Tempstock_master; " + Environment.NewLine;
                SQr = SQr + " CREATE TABLE Tempstock_master  " + Environment.NewLine;
                SQr = SQr + " SELECT * " + Environment.NewLine;
                SQr = SQr + " FROM   stock_master  " + Environment.NewLine;
                            SQr += "    WHERE S_id  in  (" + IDS + ") and S_VoucherType = 'I'; " + Environment.NewLine;

                SQr = SQr + " DROP TABLE IF EXISTS TempReference; " + Environment.NewLine;
                SQr = SQr + " CREATE TABLE TempReference  " + Environment.NewLine;
                SQr = SQr + " SELECT * " + Environment.NewLine;
                SQr = SQr + " FROM   Reference  " + Environment.NewLine;
                            SQr += "    WHERE R_id  in  (" + IDS + ") and R_Type = 'I'; " + Environment.NewLine;

                SQr = SQr + " DROP TABLE IF EXISTS Tempvouchers; " + Environment.NewLine;
                SQr = SQr + " CREATE TABLE Tempvouchers  " + Environment.NewLine;
                SQr = SQr + " SELECT * " + Environment.NewLine;
                SQr = SQr + " FROM   vouchers  " + Environment.NewLine;
                            SQr += "    WHERE V_id  in  (" + IDS + ") and V_EntryType = 'I'; " + Environment.NewLine;


                // The whole batch runs as one command, so the temp tables exist before the
                // renumbering below updates them.
                MySqlCommand cmd = new MySqlCommand(SQr, cn);
                cmd.ExecuteNonQuery();

                // This connection to the target database is used only to read where its numbering
                // stands. The copies are written later through cn.
                MySqlConnection Newcn = objCmp.ConnectForNewConnection(DatabaseName);

                int RecID = 0;
                // Finds the highest record number the target already holds for machine-99 invoices
                // of the current year.
                MySqlCommand cmdItem = new MySqlCommand("select max(IM_RecId) from invoice_master  where IM_Type='I' and IM_MacId=99 and IM_Year = '" + objCmp.CurrentYear + "'", Newcn);
                MySqlDataReader drItem = cmdItem.ExecuteReader();
                drItem.Read();
                // With no matching rows the result is DBNull, so numbering starts at 1. Otherwise
                // it continues one past the highest, so a max of 41 gives 42 for the first copy.
                if (drItem.GetValue(0) is System.DBNull)
                {
                    RecID = 1;
                }
                else
                {
                    RecID = int.Parse(drItem.GetValue(0).ToString());
                    RecID++;
                }
                drItem.Close();

                // The rows are read from the real invoice_master, not the temp table, so the old
                // ids stay fixed while the temp rows are renumbered.
                string Sqr = " select * from invoice_master where IM_Id in (" + IDS + ")";
                MySqlDataAdapter da = new MySqlDataAdapter(Sqr, cn);
                DataTable dt = new DataTable();
                da.Fill(dt);

                // Rows take record numbers in the order the table returns them. RecID goes up by
                // one at the end of each pass.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // This is the invoice's old id. Every WHERE clause below uses it to find the
                    // invoice's temp rows.
                    long invoiceID = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                    Invoice voch = new Invoice();
                    voch.RecordId__IM_RecId = RecID;
                    voch.MacId__IM_MacId = 99;

                    int DocID = 1;
                    // DocID becomes 199: the text "1" joined with the machine id text "99".
                    DocID = int.Parse(DocID + voch.MacId__IM_MacId.ToString());
                    // Reads how many digits the record number takes from the company INI file,
                    // with 5 as the default.
                    int iMasterIdDigits = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni,
                                                          "Common", "MasterIdDigits", "5"));
                    // With 5 digits, ZeroCount is 100000, so record 42 gives 199 * 100000 + 42 =
                    // 19900042. A record number of 10^digits or more would run into the 199 part.
                    long ZeroCount = Convert.ToInt64(System.Math.Pow(10, iMasterIdDigits));
                    voch.Id__IM_Id = (DocID * ZeroCount) + RecID;


                    // The year's text is put in front of the id, so a MyYear of 24 would turn
                    // 19900042 into 2419900042. The joined text must still fit in a long or
                    // long.Parse throws.
                    string strYear = objCmp.MyYear.ToString() + voch.Id__IM_Id.ToString();
                    voch.Id__IM_Id = long.Parse(strYear);

                   


                    // The copy starts uncleared, with no commission id, blank voucher and GR
                    // numbers, and zero GR, net and charge amounts.
                    voch.Cleared__IM_Cleared = "F";
                    voch.ManualCLeared__IM_ManualCLeared = "F";
                    voch.RClear__IM_RClear = "F";
                    voch.RMClear__IM_RMClear = "F";
                    voch.CommId__IM_CommId = 0;
                    voch.VchNo__IM_VchNo = "";
                    voch.GrNo__IM_GrNo = "";
                    voch.GRAmt__IM_GRAmt = 0;
                    voch.NetAmt__IM_NetAmt = 0;
                    voch.Chrg1Amt__IM_Chrg1Amt = 0;
                    voch.Chrg2Amt__IM_Chrg2Amt = 0;
                    voch.Chrg3Amt__IM_Chrg3Amt = 0;
                    voch.Chrg4Amt__IM_Chrg4Amt = 0;
                    voch.Chrg5Amt__IM_Chrg5Amt = 0;


                    // One batch per invoice renumbers its rows in all five temp tables. Each
                    // statement matches on the old id, which is why invoiceID, not the new id,
                    // goes in the WHERE clauses.
                    string SQl = " Update  Tempinvoice_master set IM_Id = " + voch.Id__IM_Id + ",IM_MacId = " + voch.MacId__IM_MacId + ",IM_recId = " + voch.RecordId__IM_RecId + "," + Environment.NewLine;
                    SQl += "  IM_Cleared = '" + voch.Cleared__IM_Cleared + "', IM_ManualCLeared = '" + voch.ManualCLeared__IM_ManualCLeared + "'," + Environment.NewLine;
                    SQl += "  IM_RClear = '" + voch.RClear__IM_RClear + "', IM_RMClear = '" + voch.RMClear__IM_RMClear + "'," + Environment.NewLine;
                    SQl += "  IM_VchNo = '" + voch.VchNo__IM_VchNo + "', IM_GrNo = '" + voch.GrNo__IM_GrNo + "'," + Environment.NewLine;
                    SQl += "  IM_CommId = " + voch.CommId__IM_CommId + ", IM_GRAmt = " + voch.GRAmt__IM_GRAmt + "," + Environment.NewLine;
                    SQl += "  IM_NetAmt = " + voch.NetAmt__IM_NetAmt + ", IM_Chrg1Amt = " + voch.Chrg1Amt__IM_Chrg1Amt + "," + Environment.NewLine;
                    SQl += "  IM_Chrg2Amt = " + voch.Chrg2Amt__IM_Chrg2Amt + ", IM_Chrg3Amt = " + voch.Chrg3Amt__IM_Chrg3Amt + "," + Environment.NewLine;
                    SQl += "  IM_Chrg4Amt = " + voch.Chrg4Amt__IM_Chrg4Amt + ", IM_Chrg5Amt = " + voch.Chrg5Amt__IM_Chrg5Amt + Environment.NewLine;
                    SQl += " where IM_id =" + invoiceID + ";" + Environment.NewLine;


                    // Transaction lines get only the new id here, plus an item id when one of the
                    // cases below applies.
                    SQl += " Update  Tempinvoice_transaction set IT_Id = " + voch.Id__IM_Id + Environment.NewLine;

                    // Only the ZENVATEC and SPL targets replace the item, and only when the matching
                    // default item is set above zero. Every line of the invoice then gets that
                    // same item.
                    if (oGlobal.GSTDefaultItem > 0 && DatabaseName == "ZENVATEC")
                        SQl += ", IT_ItemId = " + oGlobal.GSTDefaultItem + " " + Environment.NewLine;
                    if (oGlobal.GSTDefaultItem2 > 0 && DatabaseName == "SPL")
                        SQl += ", IT_ItemId = " + oGlobal.GSTDefaultItem2 + " " + Environment.NewLine;


                    SQl += " where IT_id =" + invoiceID + ";" + Environment.NewLine;


                    // Reference rows also take the new machine id and record number and are marked
                    // uncleared.
                    SQl += " Update  tempreference set R_Id = " + voch.Id__IM_Id + ",R_MacId = " + voch.MacId__IM_MacId + ",R_recId = " + voch.RecordId__IM_RecId + "," + Environment.NewLine;
                    SQl += " R_Clear = 'F' " + Environment.NewLine;
                    SQl += " where R_Id =" + invoiceID + ";" + Environment.NewLine;

                    // Stock rows take the same default item as the transaction lines, under the
                    // same conditions, so both tables point at the same item.
                    SQl += " Update  tempstock_master set S_Id = " + voch.Id__IM_Id + ",S_MacId = " + voch.MacId__IM_MacId + ",S_recId = " + voch.RecordId__IM_RecId + Environment.NewLine;
                    if (oGlobal.GSTDefaultItem > 0 && DatabaseName == "ZENVATEC")
                        SQl += ", S_ItemId = " + oGlobal.GSTDefaultItem + " " + Environment.NewLine;
                    if (oGlobal.GSTDefaultItem2 > 0 && DatabaseName == "SPL")
                        SQl += ", S_ItemId = " + oGlobal.GSTDefaultItem2 + " " + Environment.NewLine;
                    SQl += " where S_Id =" + invoiceID + ";" + Environment.NewLine;

                    SQl += " Update  tempvouchers set V_Id = " + voch.Id__IM_Id + ",V_MacId = " + voch.MacId__IM_MacId + ",V_recId = " + voch.RecordId__IM_RecId + Environment.NewLine;
                    SQl += " where V_Id =" + invoiceID + ";" + Environment.NewLine;


                    // This runs on cn, where the temp tables were created.
                    cmd = new MySqlCommand(SQl, cn);
                    cmd.ExecuteNonQuery();

                    // Moves to the next record number so the next invoice gets a different id.
                    RecID++;

                }

                // Appends the temp tables to the target database's tables through the current
                // connection, so both databases must be reachable from it. Because select *
                // inserts by position, each target table needs the same number and order of
                // columns as its source table.
                SQr = "";
                SQr = SQr + " insert into " + QuoteName(DatabaseName) + ".invoice_master  " + Environment.NewLine;
                SQr = SQr + " select * from Tempinvoice_master;  " + Environment.NewLine;


                SQr = SQr + " insert into " + QuoteName(DatabaseName) + ".invoice_transaction  " + Environment.NewLine;
                SQr = SQr + " select * from Tempinvoice_transaction;  " + Environment.NewLine;

                SQr = SQr + " insert into " + QuoteName(DatabaseName) + ".stock_master  " + Environment.NewLine;
                SQr = SQr + " select * from Tempstock_master;  " + Environment.NewLine;

                SQr = SQr + " insert into " + QuoteName(DatabaseName) + ".Reference  " + Environment.NewLine;
                SQr = SQr + " select * from TempReference;  " + Environment.NewLine;

                SQr = SQr + " insert into " + QuoteName(DatabaseName) + ".vouchers  " + Environment.NewLine;
                SQr = SQr + " select * from Tempvouchers;  " + Environment.NewLine;


                // The temp tables stay in place after this runs. The next call drops them first.
                cmd = new MySqlCommand(SQr, cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The message holds the runtime class name, the method name, the exception message
                // and its source. It is both shown in a message box and written to the exception
                // log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes the same copy as InserttempData, step for step, except that transaction and stock
        /// lines keep their own item ids whatever the target database is.
        /// </summary>
        public void InserttempData1(string IDS, string DatabaseName)
        {
            try
            {

                string SQr = "";
                // Ids that do not parse as numbers are dropped before the list reaches any SQL.
                IDS = SafeIdList(IDS);

                // cn does the copying, renumbering and final inserts, as in InserttempData.
                cn = objCmp.ConnectForReader(0);
                // Builds the same five copies, each dropped and rebuilt, filtered by its own id
                // column and, where present, by type 'I'.
                SQr = SQr + " DROP TABLE IF EXISTS Tempinvoice_master; " + Environment.NewLine;
                SQr = SQr + " CREATE TABLE Tempinvoice_master  " + Environment.NewLine;
                SQr = SQr + " SELECT * " + Environment.NewLine;
                SQr = SQr + " FROM   invoice_master " + Environment.NewLine;
                SQr += "    WHERE IM_id in  (" + IDS + "); " + Environment.NewLine; ;

                SQr = SQr + " DROP TABLE IF EXISTS Tempinvoice_transaction; " + Environment.NewLine;
                SQr = SQr + " CREATE TABLE Tempinvoice_transaction  " + Environment.NewLine;
                SQr = SQr + " SELECT * " + Environment.NewLine;
                SQr = SQr + " FROM   invoice_transaction  " + Environment.NewLine;
                SQr += "    WHERE IT_id  in  (" + IDS + "); " + Environment.NewLine;


                SQr = SQr + " DROP TABLE IF EXISTS Tempstock_master; " + Environment.NewLine;
                SQr = SQr + " CREATE TABLE Tempstock_master  " + Environment.NewLine;
                SQr = SQr + " SELECT * " + Environment.NewLine;
                SQr = SQr + " FROM   stock_master  " + Environment.NewLine;
                SQr += "    WHERE S_id  in  (" + IDS + ") and S_VoucherType = 'I'; " + Environment.NewLine;

                SQr = SQr + " DROP TABLE IF EXISTS TempReference; " + Environment.NewLine;
                SQr = SQr + " CREATE TABLE TempReference  " + Environment.NewLine;
                SQr = SQr + " SELECT * " + Environment.NewLine;
                SQr = SQr + " FROM   Reference  " + Environment.NewLine;
                SQr += "    WHERE R_id  in  (" + IDS + ") and R_Type = 'I'; " + Environment.NewLine;

                SQr = SQr + " DROP TABLE IF EXISTS Tempvouchers; " + Environment.NewLine;
                SQr = SQr + " CREATE TABLE Tempvouchers  " + Environment.NewLine;
                SQr = SQr + " SELECT * " + Environment.NewLine;
                SQr = SQr + " FROM   vouchers  " + Environment.NewLine;
                SQr += "    WHERE V_id  in  (" + IDS + ") and V_EntryType = 'I'; " + Environment.NewLine;


                MySqlCommand cmd = new MySqlCommand(SQr, cn);
                cmd.ExecuteNonQuery();

                // Used only to read the target's highest machine-99 record number for the current
                // year.
                MySqlConnection Newcn = objCmp.ConnectForNewConnection(DatabaseName);

                int RecID = 0;
                MySqlCommand cmdItem = new MySqlCommand("select max(IM_RecId) from invoice_master  where IM_Type='I' and IM_MacId=99 and IM_Year = '" + objCmp.CurrentYear + "'", Newcn);
                MySqlDataReader drItem = cmdItem.ExecuteReader();
                drItem.Read();
                // No matching rows starts numbering at 1. Otherwise numbering continues one past
                // the highest used.
                if (drItem.GetValue(0) is System.DBNull)
                {
                    RecID = 1;
                }
                else
                {
                    RecID = int.Parse(drItem.GetValue(0).ToString());
                    RecID++;
                }
                drItem.Close();

                // The old ids come from the real table so they stay fixed while the temp rows
                // change.
                string Sqr = " select * from invoice_master where IM_Id in (" + IDS + ")";
                MySqlDataAdapter da = new MySqlDataAdapter(Sqr, cn);
                DataTable dt = new DataTable();
                da.Fill(dt);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long invoiceID = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                    Invoice voch = new Invoice();
                    voch.RecordId__IM_RecId = RecID;
                    voch.MacId__IM_MacId = 99;

                    int DocID = 1;
                    // Gives 199, which is "1" joined with "99".
                    DocID = int.Parse(DocID + voch.MacId__IM_MacId.ToString());
                    int iMasterIdDigits = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni,
                                                          "Common", "MasterIdDigits", "5"));
                    // With the default 5 digits, record 42 becomes 19900042 before the year's text
                    // is put in front.
                    long ZeroCount = Convert.ToInt64(System.Math.Pow(10, iMasterIdDigits));
                    voch.Id__IM_Id = (DocID * ZeroCount) + RecID;


                    string strYear = objCmp.MyYear.ToString() + voch.Id__IM_Id.ToString();
                    voch.Id__IM_Id = long.Parse(strYear);




                    voch.Cleared__IM_Cleared = "F";
                    voch.ManualCLeared__IM_ManualCLeared = "F";
                    voch.RClear__IM_RClear = "F";
                    voch.RMClear__IM_RMClear = "F";
                    voch.CommId__IM_CommId = 0;
                    voch.VchNo__IM_VchNo = "";
                    voch.GrNo__IM_GrNo = "";
                    voch.GRAmt__IM_GRAmt = 0;
                    voch.NetAmt__IM_NetAmt = 0;
                    voch.Chrg1Amt__IM_Chrg1Amt = 0;
                    voch.Chrg2Amt__IM_Chrg2Amt = 0;
                    voch.Chrg3Amt__IM_Chrg3Amt = 0;
                    voch.Chrg4Amt__IM_Chrg4Amt = 0;
                    voch.Chrg5Amt__IM_Chrg5Amt = 0;


                    // Renumbers the invoice's rows in all five temp tables, matching each on its
                    // old id.
                    string SQl = " Update  Tempinvoice_master set IM_Id = " + voch.Id__IM_Id + ",IM_MacId = " + voch.MacId__IM_MacId + ",IM_recId = " + voch.RecordId__IM_RecId + "," + Environment.NewLine;
                    SQl += "  IM_Cleared = '" + voch.Cleared__IM_Cleared + "', IM_ManualCLeared = '" + voch.ManualCLeared__IM_ManualCLeared + "'," + Environment.NewLine;
                    SQl += "  IM_RClear = '" + voch.RClear__IM_RClear + "', IM_RMClear = '" + voch.RMClear__IM_RMClear + "'," + Environment.NewLine;
                    SQl += "  IM_VchNo = '" + voch.VchNo__IM_VchNo + "', IM_GrNo = '" + voch.GrNo__IM_GrNo + "'," + Environment.NewLine;
                    SQl += "  IM_CommId = " + voch.CommId__IM_CommId + ", IM_GRAmt = " + voch.GRAmt__IM_GRAmt + "," + Environment.NewLine;
                    SQl += "  IM_NetAmt = " + voch.NetAmt__IM_NetAmt + ", IM_Chrg1Amt = " + voch.Chrg1Amt__IM_Chrg1Amt + "," + Environment.NewLine;
                    SQl += "  IM_Chrg2Amt = " + voch.Chrg2Amt__IM_Chrg2Amt + ", IM_Chrg3Amt = " + voch.Chrg3Amt__IM_Chrg3Amt + "," + Environment.NewLine;
                    SQl += "  IM_Chrg4Amt = " + voch.Chrg4Amt__IM_Chrg4Amt + ", IM_Chrg5Amt = " + voch.Chrg5Amt__IM_Chrg5Amt + Environment.NewLine;
                    SQl += " where IM_id =" + invoiceID + ";" + Environment.NewLine;


                    // Only the id changes on transaction lines. No default item is applied here.
                    SQl += " Update  Tempinvoice_transaction set IT_Id = " + voch.Id__IM_Id + Environment.NewLine;
                    SQl += " where IT_id =" + invoiceID + ";" + Environment.NewLine;


                    SQl += " Update  tempreference set R_Id = " + voch.Id__IM_Id + ",R_MacId = " + voch.MacId__IM_MacId + ",R_recId = " + voch.RecordId__IM_RecId + "," + Environment.NewLine;
                    SQl += " R_Clear = 'F' " + Environment.NewLine;
                    SQl += " where R_Id =" + invoiceID + ";" + Environment.NewLine;

                    // Stock rows take the new id, machine id and record number, and their item is
                    // left as it was.
                    SQl += " Update  tempstock_master set S_Id = " + voch.Id__IM_Id + ",S_MacId = " + voch.MacId__IM_MacId + ",S_recId = " + voch.RecordId__IM_RecId + Environment.NewLine;
                    SQl += " where S_Id =" + invoiceID + ";" + Environment.NewLine;

                    SQl += " Update  tempvouchers set V_Id = " + voch.Id__IM_Id + ",V_MacId = " + voch.MacId__IM_MacId + ",V_recId = " + voch.RecordId__IM_RecId + Environment.NewLine;
                    SQl += " where V_Id =" + invoiceID + ";" + Environment.NewLine;


                    cmd = new MySqlCommand(SQl, cn);
                    cmd.ExecuteNonQuery();

                    // The next invoice gets the next record number.
                    RecID++;

                }

                // Inserts by position into the target tables, so their column layout must match
                // the source tables.
                SQr = "";
                SQr = SQr + " insert into " + QuoteName(DatabaseName) + ".invoice_master  " + Environment.NewLine;
                SQr = SQr + " select * from Tempinvoice_master;  " + Environment.NewLine;


                SQr = SQr + " insert into " + QuoteName(DatabaseName) + ".invoice_transaction  " + Environment.NewLine;
                SQr = SQr + " select * from Tempinvoice_transaction;  " + Environment.NewLine;

                SQr = SQr + " insert into " + QuoteName(DatabaseName) + ".stock_master  " + Environment.NewLine;
                SQr = SQr + " select * from Tempstock_master;  " + Environment.NewLine;

                SQr = SQr + " insert into " + QuoteName(DatabaseName) + ".Reference  " + Environment.NewLine;
                SQr = SQr + " select * from TempReference;  " + Environment.NewLine;

                SQr = SQr + " insert into " + QuoteName(DatabaseName) + ".vouchers  " + Environment.NewLine;
                SQr = SQr + " select * from Tempvouchers;  " + Environment.NewLine;


                cmd = new MySqlCommand(SQr, cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Shows and logs the error without passing it on to the caller.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

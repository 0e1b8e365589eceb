/*
 * Copies legacy data into the MySQL company database. The sources are an Access file in the
 * ABM5_DataTransfer folder under the application directory and the sheets of an Excel workbook,
 * with one routine that relinks invoices to orders inside the MySQL database itself. Stock inward
 * rows and HSN tables come from Access and are mapped field by field onto StockMaster, HSNMaster
 * and HSNTransaction objects before saving. Customer, supplier and agent accounts come from Excel
 * rows read through ReadExcel and are saved as Account plus AccountDetail pairs through
 * ObjAmiDL.Save. The methods share the form fields cn, cn1, ConnectionString1, AccessDBName and
 * strName, and each import replaces earlier data by deleting it first. Because button12 rewrites
 * account_detail values that the account import wrote (AD_CtPerson5, AD_Transport, AD_State), it
 * only has an effect after the accounts have been imported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Linq;
using System.IO;

using MySql.Data.MySqlClient;

using LorraTor;
using Weldano;
using ABM6_Account;
using ABM6_Invoice;
using IxveRix;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM6_Quote;
using ABM6_Reference;
using ABM6_Item;
using ABM6_Challan;

namespace ABM_6.Setting
{
    public partial class frmZTesting2 : Form
    {
        /// <summary>
        /// Imports StockInward rows from an Access table whose name is "stock" plus a suffix cut
        /// from the typed file name. It maps each row to a StockMaster, then replaces this
        /// machine's 'S' rows in stock_master with the new list. Nothing is written unless the user
        /// answers Yes.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            try
            {

                switch (MessageBox.Show("Are You sure Want transfer stock_master  ", "stock_master", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        AccessDBName = txtAccessDbNameNew.Text;
                        strName = AccessDBName.ToString();
                        // The suffix runs from the fourth character up to the first dot. For
                        // "abcXYZ.mdb", IndexOf gives 6 and Substring(3, 3) gives "XYZ", so the
                        // table read is "stockXYZ". A name with no dot, or with its dot before
                        // index 3, makes Substring throw, and the catch below reports it.
                        int DBType1 = strName.IndexOf(".");
                        strName = strName.Substring(3, DBType1 - 3);
                        // The Jet 4.0 provider opens Access .mdb files. The file must sit in the
                        // ABM5_DataTransfer folder beside the executable, because only the typed
                        // name is appended to that path.
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + System.AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName + "";
                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();
                        string ss = "stock" + strName;
                        // Only rows whose S_VoucherType is exactly 'StockInward' are read. Every
                        // other stock movement in the source table is left out.
                        string rd = "select * from " + ss + "  where S_VoucherType ='StockInward' ";
                        OleDbCommand cmd = new OleDbCommand(rd, cn1);
                        OleDbDataReader vDataRec = cmd.ExecuteReader();


                        List<StockMaster> optd = new List<StockMaster>();

                        while (vDataRec.Read())
                        {
                            StockMaster obj = new StockMaster(Program.MyCmp2, Program.oGlobal);

                            // The target record id is the source voucher id as it stands, and the
                            // target Id is derived from it through GetId. Rows that share a
                            // voucher id therefore get the same Id.
                            obj.RecId__S_RecId = int.Parse(vDataRec["S_VoucherId"].ToString());
                            obj.Id__S_Id = obj.GetId(obj.RecId__S_RecId);
                            // The machine id stamped here is the one the delete below matches. A
                            // rerun on the same machine therefore removes exactly the rows an
                            // earlier run on that machine saved.
                            obj.MacId__S_MacId  = Program.oGlobal.MacId;

                            obj.AccId__S_AccId = 0;
                            int AccountNo = 0;
                            // A source account number of zero or less means no account, and the
                            // row is kept with AccId 0 instead of being skipped.
                            AccountNo = int.Parse(vDataRec["S_AcctId"].ToString());
                            if (AccountNo > 0)
                            {
                                // The source number is first turned into a target id through GetId
                                // with type "A". Check_Id then looks that id up, and a result of 0
                                // clears AccId. For example, source 25 maps to some id, and if
                                // Check_Id returns 0 for it the stock row is saved with no
                                // account.
                                obj.AccId__S_AccId = (int.Parse(Program.ObjAccountDL.GetId("A", AccountNo, "", Program.oGlobal.MacId).ToString()));
                                AccountNo = Program.ObjAccountDL.Check_Id(int.Parse(obj.AccId__S_AccId.ToString()));
                                if (AccountNo == 0)
                                {
                                    obj.AccId__S_AccId = 0;
                                }
                            }
                            else
                            {
                                obj.AccId__S_AccId = 0;
                            }

                            int ItemNo = 0;
                            ItemNo = Convert.ToInt32(vDataRec["S_ItemId"].ToString());
                            // Items are mapped through GetId_ZTesting only. Unlike accounts, the
                            // result is not checked, so an item id is stored even when no matching
                            // item exists.
                            if (ItemNo > 0)
                            {
                                obj.ItemId__S_ItemId = (int.Parse(Program.ObjItemDL.GetId_ZTesting("I", ItemNo).ToString()));
                            }
                            else
                            {
                                obj.ItemId__S_ItemId = 0;
                            }

                            // These conversions run on the text form of each column, so a null
                            // date or quantity, which gives empty text, throws FormatException.
                            // The whole import then stops before anything is deleted.
                            obj.Date__S_Date = Convert.ToDateTime(vDataRec["S_Date"].ToString());
                            obj.Qty__S_Qty = Convert.ToDouble(vDataRec["S_Qty"].ToString());
                            // Convert.ToChar on a string needs exactly one character. An empty or
                            // longer sign value throws.
                            obj.QtySign__S_QtySign = Convert.ToChar(vDataRec["S_QtySign"].ToString());
                            // The source voucher type is replaced by "S" for every row, which is
                            // the type both the delete and SaveFor_StockVoucher use.
                            obj.VoucherType__S_VoucherType = "S";
                            obj.SrNo__S_SrNo = (int.Parse(vDataRec["S_EntryNo"].ToString()));
                            obj.Remarks__S_Remarks = (vDataRec["S_Remarks"].ToString());

                            // EntryNo takes the last four characters of the remarks, so "Lot
                            // A-0457" gives "0457". Remarks shorter than four characters leave
                            // EntryNo at whatever the StockMaster constructor set.
                            if (obj.Remarks__S_Remarks != null && obj.Remarks__S_Remarks.Length >= 4)
                            {
                                obj.EntryNo__S_EntryNo = obj.Remarks__S_Remarks.Substring(obj.Remarks__S_Remarks.Length - 4, 4);
                            }
                            optd.Add(obj);
                        }

                        // The Access reader is closed before any MySQL work starts. The Access
                        // connection itself stays open until the finally block.
                        vDataRec.Close();
                        cn = objCmp.ConnectForReader(0);
                        // This clears the stock rows this machine imported before, so that running
                        // the transfer again does not duplicate them. It runs only after all the
                        // Access rows have been read.
                        MySqlCommand cmd1 = new MySqlCommand("Delete from stock_master where S_MacId = " + Program.oGlobal.MacId + " and S_VoucherType = 'S'", cn);
                        cmd1.ExecuteNonQuery();
                        // A separate, empty StockMaster performs the save. It receives the whole
                        // list, so the objects in optd are only data carriers.
                        StockMaster optd1 = new StockMaster(Program.MyCmp2, Program.oGlobal);
                        // All rows are saved in a single call after reading finishes. An exception
                        // during reading therefore saves nothing and deletes nothing.
                        optd1.SaveFor_StockVoucher(optd, "New", "S", 0L, 0, 0);
                        // The count shown is the number of rows read and passed to the save, not a
                        // count returned by the save.
                        MessageBox.Show("Saved " + optd.Count.ToString() + "");
                        break;

                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Every failure is reported in this box and then swallowed, whether it comes from
                // name parsing, a column conversion, the delete or the save. The Yes path simply
                // ends early.
                MessageBox.Show("Err ~ frmZTesting ~ btninvoicetransfer_Click: " + ex.Message + "Source: " + ex.Source);
            }
            finally
            {
                // cn1 is a form field, so this may close a connection left from an earlier run
                // when this run failed before reassigning it. Closing an already closed
                // OleDbConnection raises no error.
                if (cn1 != null) cn1.Close();
            }

        }

        /// <summary>
        /// Rebuilds the links between invoices and orders. It clears every order's cleared flag and
        /// every invoice's order id, relinks invoices by order number, and then calls
        /// UpdateOrderClear_Dress once per linked order. It asks no confirmation, and exceptions
        /// are not caught in this method.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            string s = " ";

            // None of these four statements has a WHERE clause, so every row in the four tables is
            // reset before relinking. They run as one batch on one command.
            s = s + " update  order_master set IM_Cleared = 'F'; ";
            s = s + " update  order_transaction set IT_Cleared = 'F';";

            s = s + " update  invoice_master set IM_OrderId = 0;";
            s = s + " update  invoice_transaction set IT_OrderId =0;";

            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand(s, cn);
            cmd.ExecuteNonQuery();

            // The join matches an invoice's IM_OrderNo to order_master.IM_InvoiceNo, so the
            // order's own number is held in its IM_InvoiceNo column. Grouping by IM_OrderNo yields
            // one row per order number, and IM_Id comes from one of the grouped invoices.
            s = " select IM.IM_Id,IM.IM_OrderNo,IM.IM_OrderId,OM.IM_Id OrderId from invoice_master IM,order_master OM where IM.IM_OrderNo !=''";
            s = s + "  and IM.IM_OrderNo = OM.IM_InvoiceNo group by IM.IM_OrderNo ";

            DataTable dt = new DataTable();
            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlDataAdapter dadpt = new MySqlDataAdapter(s, cn);
            dadpt.Fill(dt);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string OrderNo = "";
                Int64 IM_Id = 0;
                Int64 OrderId = 0;
                OrderNo = dt.Rows[i]["IM_OrderNo"].ToString();
                IM_Id = Int64.Parse(dt.Rows[i]["IM_Id"].ToString());
                OrderId = Int64.Parse(dt.Rows[i]["OrderId"].ToString());

                // The first statement links every invoice carrying this order number, not only the
                // grouped one. The second finds transactions through invoices already carrying
                // OrderId, so it depends on the first statement having run earlier in the same
                // batch.
                s = " update invoice_master set IM_OrderId = " + OrderId + " where IM_OrderNo = @OrderNo;";
                s = s + "  update invoice_transaction set IT_OrderId = " + OrderId + " where IT_Id in (select IM_Id from invoice_master where IM_OrderId = " + OrderId + ")";
                cmd = new MySqlCommand(s, cn);
                // Only the order number is passed as a parameter. OrderId is an Int64 parsed above
                // and is concatenated into the text.
                cmd.Parameters.AddWithValue("@OrderNo", OrderNo);
                cmd.ExecuteNonQuery();
            }

            // Grouping by IM_OrderId gives one invoice row per linked order. Orders matched by no
            // invoice are absent and keep the 'F' flags set at the start.
            s = " select * from invoice_master where IM_OrderId > 0 group by IM_OrderId ";
            dt = new DataTable();
            cn = Program.MyCmp2.ConnectForReader(0);
            dadpt = new MySqlDataAdapter(s, cn);
            dadpt.Fill(dt);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Int64 OrderId = 0;
                Int64 IM_Id = 0;
                OrderId = Int64.Parse(dt.Rows[i]["IM_OrderId"].ToString());
                IM_Id = Int64.Parse(dt.Rows[i]["IM_Id"].ToString());
                // The order id and one invoice id of that order are passed with the flag "New".
                // When several invoices share an order, only the invoice chosen by the grouping is
                // passed.
                Program.ObjInvoiceDL.UpdateOrderClear_Dress((long)OrderId, (long)IM_Id, "New");
            }
            MessageBox.Show("Done");
        }

        /// <summary>
        /// Runs the HSN import directly; the confirmation prompt is inside Transfer_HSN.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            Transfer_HSN();

        }

        /// <summary>
        /// Replaces both HSN tables in MySQL with the contents of the g_hsn_master and
        /// g_hsn_transaction tables of the Access file. Source ids are kept, so transaction rows
        /// stay tied to the same masters. cnt counts only transaction rows.
        /// </summary>
        public void Transfer_HSN()
        {
            try
            {
                switch (MessageBox.Show("Are You sure Want transfer HSN ", "HSN", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        int cnt = 0;

                        // The MySQL connection is opened first because the deletes below run while
                        // the Access reader is still open.
                        cn = objCmp.ConnectForReader(0);

                        // This local AccessDBName hides the form field of the same name, and here
                        // the typed name is used whole, with no suffix cut from it.
                        string AccessDBName = txtAccessDbNameNew.Text;
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + System.AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName + "";

                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();

                        string rd = "select * from g_hsn_master A ";

                        OleDbCommand cmd1 = new OleDbCommand(rd, cn1);
                        OleDbDataReader vDataRec = cmd1.ExecuteReader();
                        // Both HSN tables are emptied once the Access table is open, so the target
                        // ends up holding exactly the Access contents. The deletes are not undone
                        // if the import fails partway.
                        MySqlCommand cmd = new MySqlCommand("Delete from  g_hsn_master ", cn);
                        cmd.ExecuteNonQuery();
                        cmd = new MySqlCommand("Delete from  g_hsn_transaction", cn);
                        cmd.ExecuteNonQuery();
                        while (vDataRec.Read())
                        {
                            HSNMaster obj = new HSNMaster();
                            // Source ids are parsed as Int64 and stored unchanged. A null id,
                            // which gives empty text, throws and stops the import after the
                            // deletes have already run.
                            obj.Id__HM_Id = Int64.Parse(vDataRec["HM_Id"].ToString());
                            obj.HSNCode__HM_HSNCode = vDataRec["HM_HSNCode"].ToString();
                            obj.GSTPerc__HM_GSTPerc = double.Parse(vDataRec["HM_GSTPerc"].ToString());
                            obj.CGST__HM_CGST = double.Parse(vDataRec["HM_CGST"].ToString());
                            obj.IGST__HM_IGST = double.Parse(vDataRec["HM_IGST"].ToString());
                            obj.SGST__HM_SGST = double.Parse(vDataRec["HM_SGST"].ToString());
                            // Cess, remarks and both flags are fixed values for every row rather
                            // than read from the source.
                            obj.Cess__HM_Cess = 0;
                            obj.Remarks__HM_Remarks = "";
                            obj.RateWiseSlabs__HM_RateWiseSlabs = "F";
                            obj.DeleteFlag__HM_DeleteFlag = "F";

                            AmiData obj1 = new AmiData();
                            obj.SaveFlag = "New";
                            // HSNMaster is assignable to AmiData, so the same Save entry point
                            // takes every record type. The AmiData created on the line above is
                            // replaced at once.
                            obj1 = obj;
                            ObjAmiDL.Save(obj1);

                        }
                        // The first reader is closed before the second command runs on the same
                        // Access connection.
                        vDataRec.Close();
                        rd = "select * from g_hsn_transaction b  ";
                        cmd1 = new OleDbCommand(rd, cn1);
                        vDataRec = cmd1.ExecuteReader();
                        // Only this second loop increments cnt, so the count shown at the end is
                        // the number of transaction rows saved.
                        while (vDataRec.Read())
                        {
                            HSNTransaction obj = new HSNTransaction();

                            obj.Id__HT_Id = Int64.Parse(vDataRec["HT_Id"].ToString());
                            obj.StartRate__HT_StartRate = double.Parse(vDataRec["HT_StartRate"].ToString());
                            obj.EndRate__HT_EndRate = double.Parse(vDataRec["HT_EndRate"].ToString());
                            obj.GSTPerc__HT_GSTPerc = double.Parse(vDataRec["HT_GSTPerc"].ToString());
                            obj.SGST__HT_SGST = double.Parse(vDataRec["HT_SGST"].ToString());
                            obj.CGST__HT_CGST = double.Parse(vDataRec["HT_CGST"].ToString());
                            obj.IGST__HT_IGST = double.Parse(vDataRec["HT_IGST"].ToString());
                            obj.Cess__HT_Cess = 0;
                            obj.Desc__HT_Desc = vDataRec["HT_Desc"].ToString();

                            AmiData obj1 = new AmiData();
                            obj.SaveFlag = "New";
                            obj1 = obj;
                            ObjAmiDL.Save(obj1);

                            cnt = cnt + 1;
                        }
                        vDataRec.Close();
                        MessageBox.Show(cnt.ToString());
                        break;

                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported and swallowed. Rows saved before it stay in the emptied
                // tables.
                MessageBox.Show("Err ~ frmZTesting_btnItemTransfer_Click: " + ex.Message + "Source: " + ex.Source);
            }
            finally
            {
                if (cn1 != null) cn1.Close();
            }

        }


        /// <summary>
        /// Reads one worksheet into a DataTable over OLE DB. Files ending in .xls, in any case, use
        /// Jet with Excel 8.0 and IMEX=1, and every other extension uses ACE 12.0. HDR=NO makes the
        /// first sheet row a data row and names the columns F1, F2 and so on. The callers therefore
        /// index by "F" names and start at row 1 to skip the header.
        /// </summary>
        public DataTable ReadExcel(string fileName, string fileExt, string SheetName)
        {
            string conn = string.Empty;
            DataTable dtexcel = new DataTable();
            if (string.Equals(fileExt, ".xls", StringComparison.OrdinalIgnoreCase))
                conn = @"provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName + ";Extended Properties='Excel 8.0;HDR=NO;IMEX=1';";
            else
                conn = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileName + ";Extended Properties='Excel 12.0;HDR=NO';"; //for above excel 2007  
            using (OleDbConnection con = new OleDbConnection(conn))
            {
                try
                {
                    // "$" after the name in brackets addresses a whole worksheet. The adapter
                    // opens and closes the connection itself, so no Open call is needed.
                    OleDbDataAdapter oleAdpt = new OleDbDataAdapter("select * from [" + SheetName + "$]", con); //here we read data from the given sheet  
                    oleAdpt.Fill(dtexcel); //fill excel data into dataTable  
                }
                catch (Exception ex)
                {
                    // On failure the error is shown and the method still returns the table, empty
                    // or partly filled. Callers detect failure only through the row count.
                    MessageBox.Show(ex.Message);
                }
            }
            // A new table is returned on every call, so callers never share rows between sheets.
            return dtexcel;
        }

        private void button11_Click(object sender, EventArgs e)
        {
            AccTransfer_Solmefen();
        }

        private void button16_Click(object sender, EventArgs e)
        {
            AccTransfer_Agent_Solmefen();

        }
        /// <summary>
        /// Replaces every account in the group chosen in cmbAccgrp6 with the rows of the matching
        /// Excel sheet. For each non-blank name it saves an Account and then an AccountDetail keyed
        /// by the new account id. The Excel F23 value goes into AD_CtPerson5 for
        /// Read_Agent_Solmefen to resolve later.
        /// </summary>
        public void AccTransfer_Solmefen()
        {
            Int32 cnt = 0;
            try
            {
                // The combo's selected item must be an AmisysItem. With nothing selected the cast
                // throws a NullReferenceException, which the catch reports.
                Int64 GrpNo = ((AmisysItem)cmbAccgrp6.SelectedItem).Value;
                string GrpName = ((AmisysItem)cmbAccgrp6.SelectedItem).Text;
                string AccType = ((AmisysItem)cmbAccgrp6.SelectedItem).Text2;

                string sheet = "";
                
                // Only these two group numbers choose a sheet. Any other group leaves sheet empty,
                // so ReadExcel queries "[$]". If that query fails, ReadExcel shows the error and
                // returns an empty table, and the Yes branch then stops before deleting.
                if (GrpNo == 10100106) { sheet = "Customer"; }
                else if (GrpNo == 10100206) { sheet = "Supplier"; }

                System.Data.DataTable dtexcel = new System.Data.DataTable(); //this is your data table
               
                string FilePath = txtExcelAccountFilePath.Text.ToString();
                string ExcelUploadExt = Path.GetExtension(FilePath);

                // The extension is taken before this check, and Path.GetExtension returns an empty
                // string for an empty path, so the ACE branch is never reached with an empty name.
                if (FilePath.Length == 0)
                {
                    MessageBox.Show("Select Excel File");
                    button14.Focus();
                }
                else
                {
                    // The sheet is read before the question is asked, so a read error appears
                    // first, and the user is still asked afterwards.
                    dtexcel = ReadExcel(FilePath, ExcelUploadExt, sheet);
                   

                    switch (MessageBox.Show("Are You sure Want transfer " + GrpName + " ", "Account", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // An empty sheet ends the Yes branch before the deletes, so existing
                            // accounts survive a failed or blank read.
                            if (dtexcel.Rows.Count == 0) break;
                            cn = objCmp.ConnectForReader(0);
                            // Details are deleted first because they are found through a subquery
                            // on account_master. Deleting the masters first would leave that
                            // subquery empty and the details in place.
                            MySqlCommand cmd = new MySqlCommand("Delete from  account_detail where AD_AccId in (select Am_AccID from account_master where AM_Flag = 'A' and Am_GrpNo = " + GrpNo + " )", cn);
                            cmd.ExecuteNonQuery();

                            cmd = new MySqlCommand("Delete from account_master where  AM_Flag = 'A' and Am_GrpNo = " + GrpNo + "", cn);
                            cmd.ExecuteNonQuery();

                            // Machine id 66 is fixed here rather than taken from Program.oGlobal.
                            // It is used for both the starting record id and each GetId call, so
                            // every imported account shares it.
                            int MacId = 66;
                            // RecId is the next record id for that machine and rises by one per
                            // saved account only. For example, if it starts at 500 and row 2 has a
                            // blank name, rows 1 and 3 get record ids 500 and 501.
                            Int64 RecId = Program.ObjAccountDL.GetRecId("A", "", MacId);
                            int a = 1;
                            // Row 0 holds the sheet's header because HDR=NO, so the loop starts at
                            // 1.
                            for (a = 1; a < dtexcel.Rows.Count; a++)
                            {
                                string AccName = "";
                                AccName = dtexcel.Rows[a]["F2"].ToString();
                                // Apostrophes in names become spaces, so "D'Souza" is saved as "D
                                // Souza".
                                AccName = AccName.Replace("'", " ");

                                if (AccName.Length > 0)
                                {
                                    Account obj = new Account();
                                    AccountDetail objDetail = new AccountDetail();
                                    obj.MacId__AM_MacId = 66;
                                    obj.recordId__AM_RecId = RecId;
                                    Int64 MstId = Program.ObjAccountDL.GetId("A", obj.recordId__AM_RecId, "", 66);
                                    obj.Id__AM_AccId = MstId;
                                    obj.Year__AM_Year = Program.CurrentYear;
                                    obj.UserId__AM_UserId = Program.UserId;

                                    // Name, code and alias all take the same cleaned sheet name,
                                    // with no code column read from the sheet.
                                    obj.Name__AM_AccName = AccName.ToString();
                                    obj.Code__AM_AccCode = AccName.ToString();
                                    obj.DisplayName__AM_AccAlias = AccName.ToString();
                                    obj.AccType__AM_AccType = AccType;

                                    obj.Flag__AM_Flag = "A";

                                    obj.GroupNo__AM_GrpNo = GrpNo;
                                    obj.SubGroupNo__AM_SubGrpNo = 0;
                                    obj.Level__AM_Level = 3;
                                    obj.Opening__AM_Opening = 0;
                                    obj.OpeningSign__AM_OpeningSign = "D";
                                    obj.Closing__AM_Closing = 0;
                                    obj.ClosingSign__AM_ClosingSign = "D";
                                    // Sheet columns are read by position. F1 is the suffix, F2 is
                                    // the name, F3 to F22 hold address, contact and transport
                                    // text, F23 is the agent key, F25 is commission and F27 holds
                                    // remarks.
                                    obj.Suffix__AM_Suffix = dtexcel.Rows[a]["F1"].ToString();
                                    obj.Remarks__AM_Remarks = dtexcel.Rows[a]["F27"].ToString();
                                    obj.DeleteFlag__AM_DeleteFlag = "F";
                                    obj.UpOpening__AM_UpOpening = "F";

                                    AmiData obj1 = new AmiData();
                                    obj.SaveFlag = "New";
                                    obj1 = obj;
                                    ObjAmiDL.Save(obj1);

                                    // The detail must be built after the master save because it
                                    // reuses the account id and user id from the master object.
                                    // PartyId is set to the same id further down.
                                    objDetail.AccID__AD_AccId = obj.Id__AM_AccId;
                                    objDetail.UserId__AD_UserId = obj.UserId__AM_UserId;
                                    objDetail.Address1__AD_Address1 = dtexcel.Rows[a]["F3"].ToString();
                                    objDetail.Address2__AD_Address2 = dtexcel.Rows[a]["F4"].ToString();
                                    objDetail.Address3__AD_Address3 = dtexcel.Rows[a]["F5"].ToString();
                                    objDetail.Area__AD_Area = dtexcel.Rows[a]["F6"].ToString();
                                    objDetail.City__AD_City = dtexcel.Rows[a]["F7"].ToString();
                                    objDetail.PinCode__AD_Pin = dtexcel.Rows[a]["F8"].ToString();
                                    objDetail.State__AD_State = dtexcel.Rows[a]["F9"].ToString();
                                    objDetail.Phone01__AD_Phone_O1 = dtexcel.Rows[a]["F10"].ToString();
                                    objDetail.Phone02__AD_Phone_O2 = dtexcel.Rows[a]["F11"].ToString();
                                    objDetail.PhoneR__AD_Phone_R = dtexcel.Rows[a]["F12"].ToString();
                                    objDetail.CtMob2__AD_CtMob2 = dtexcel.Rows[a]["F13"].ToString();
                                    objDetail.Mobile1__AD_Mobile1 = dtexcel.Rows[a]["F14"].ToString();
                                    objDetail.Fax__AD_Fax = dtexcel.Rows[a]["F15"].ToString();
                                    objDetail.Email__AD_Email = dtexcel.Rows[a]["F16"].ToString();
                                    objDetail.Website__AD_Website = dtexcel.Rows[a]["F17"].ToString();
                                    objDetail.ContactPerson1__AD_CtPerson1 = dtexcel.Rows[a]["F18"].ToString();
                                    objDetail.CtMob1__AD_CtMob1 = dtexcel.Rows[a]["F19"].ToString();
                                    objDetail.ContactPerson2__AD_CtPerson2 = dtexcel.Rows[a]["F20"].ToString();
                                    objDetail.CtMob2__AD_CtMob2 = dtexcel.Rows[a]["F21"].ToString();
                                    objDetail.Transport__AD_Transport = dtexcel.Rows[a]["F22"].ToString();
                                    // Every imported account starts with the global AgentAcc.
                                    // Read_Agent_Solmefen later replaces it only for rows whose
                                    // AD_CtPerson5 matches a key in its TempAgent sheet.
                                    objDetail.AgentId1__AD_AgentId1 = Program.oGlobal.AgentAcc;
                                    // F23 is stored in CtPerson5 as a temporary agent key.
                                    // Read_Agent_Solmefen later matches on it to set AD_AgentId1.
                                    objDetail.ContactPerson5__AD_CtPerson5 = dtexcel.Rows[a]["F23"].ToString();
                                    // The character flags and the "T", "Y" and "Credit" values
                                    // below are fixed for every imported account, whatever the
                                    // sheet holds.
                                    objDetail.UsedInVat__AD_UsedInVat = 'N';
                                    objDetail.TDSFlag__AD_TDSFlag = 'N';
                                    objDetail.CtChk1__AD_CtChk1 = 'F';
                                    objDetail.CtChk2__AD_CtChk2 = 'F';
                                    objDetail.CtChk3__AD_CtChk3 = 'F';
                                    objDetail.CtChk4__AD_CtChk4 = 'F';
                                    objDetail.CtChk5__AD_CtChk5 = 'F';
                                    objDetail.PartyId__AD_PartyId = objDetail.AccID__AD_AccId;
                                    objDetail.MainParty__AD_MainParty = "T";
                                    objDetail.ShowAll__AD_ShowInAll = "Y";
                                    objDetail.CashCredit__AD_CashCredit = "Credit";
                                    objDetail.Comm__AD_Comm = dtexcel.Rows[a]["F25"].ToString();

                                    AmiData obj2 = new AmiData();
                                    objDetail.SaveFlag = "New";
                                    obj2 = objDetail;
                                    ObjAmiDL.Save(obj2);
                                    RecId = RecId + 1;
                                }
                            }
                            MessageBox.Show("Count : " + (a - 1).ToString());
                            break;

                        case DialogResult.No:
                            break;
                    }

                    
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show("Err : " + ex.Message + "Source: " + ex.Source);
                MessageBox.Show(cnt.ToString());
            }
        }

        /// <summary>
        /// Imports the TempAgent sheet as accounts in the group chosen in cmbAccgrp6, following the
        /// same delete-then-save steps as AccTransfer_Solmefen. Their details hold only fixed
        /// defaults. Because the delete targets the selected group, the combo must be set to the
        /// agent group first, or another group's accounts are replaced.
        /// </summary>
        public void AccTransfer_Agent_Solmefen()
        {
            Int32 cnt = 0;
            try
            {
                Int64 GrpNo = ((AmisysItem)cmbAccgrp6.SelectedItem).Value;
                string GrpName = ((AmisysItem)cmbAccgrp6.SelectedItem).Text;
                string AccType = ((AmisysItem)cmbAccgrp6.SelectedItem).Text2;

                string sheet = "";

                // The sheet is fixed to TempAgent whatever group is chosen. Its F1 key becomes the
                // account suffix and its F2 the account name.
                sheet = "TempAgent";

                System.Data.DataTable dtexcel = new System.Data.DataTable(); //this is your data table

                string FilePath = txtExcelAccountFilePath.Text.ToString();
                string ExcelUploadExt = Path.GetExtension(FilePath);

                if (FilePath.Length == 0)
                {
                    MessageBox.Show("Select Excel File");
                    button14.Focus();
                }
                else
                {
                    dtexcel = ReadExcel(FilePath, ExcelUploadExt, sheet);


                    switch (MessageBox.Show("Are You sure Want transfer " + GrpName + " ", "Account", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (dtexcel.Rows.Count == 0) break;
                            cn = objCmp.ConnectForReader(0);
                            MySqlCommand cmd = new MySqlCommand("Delete from  account_detail where AD_AccId in (select Am_AccID from account_master where AM_Flag = 'A' and Am_GrpNo = " + GrpNo + " )", cn);
                            cmd.ExecuteNonQuery();

                            cmd = new MySqlCommand("Delete from account_master where  AM_Flag = 'A' and Am_GrpNo = " + GrpNo + "", cn);
                            cmd.ExecuteNonQuery();

                            int MacId = 66;
                            Int64 RecId = Program.ObjAccountDL.GetRecId("A", "", MacId);
                            int a = 1;
                            for (a = 1; a < dtexcel.Rows.Count; a++)
                            {
                                string AccName = "";
                                AccName = dtexcel.Rows[a]["F2"].ToString();
                                AccName = AccName.Replace("'", " ");

                                if (AccName.Length > 0)
                                {
                                    Account obj = new Account();
                                    AccountDetail objDetail = new AccountDetail();
                                    obj.MacId__AM_MacId = 66;
                                    obj.recordId__AM_RecId = RecId;
                                    Int64 MstId = Program.ObjAccountDL.GetId("A", obj.recordId__AM_RecId, "", 66);
                                    obj.Id__AM_AccId = MstId;
                                    obj.Year__AM_Year = Program.CurrentYear;
                                    obj.UserId__AM_UserId = Program.UserId;

                                    obj.Name__AM_AccName = AccName.ToString();
                                    obj.Code__AM_AccCode = AccName.ToString();
                                    obj.DisplayName__AM_AccAlias = AccName.ToString();
                                    obj.AccType__AM_AccType = AccType;

                                    obj.Flag__AM_Flag = "A";

                                    obj.GroupNo__AM_GrpNo = GrpNo;
                                    obj.SubGroupNo__AM_SubGrpNo = 0;
                                    obj.Level__AM_Level = 3;
                                    obj.Opening__AM_Opening = 0;
                                    obj.OpeningSign__AM_OpeningSign = "D";
                                    obj.Closing__AM_Closing = 0;
                                    obj.ClosingSign__AM_ClosingSign = "D";
                                    obj.Suffix__AM_Suffix = dtexcel.Rows[a]["F1"].ToString();
                                    obj.DeleteFlag__AM_DeleteFlag = "F";
                                    obj.UpOpening__AM_UpOpening = "F";

                                    AmiData obj1 = new AmiData();
                                    obj.SaveFlag = "New";
                                    obj1 = obj;
                                    ObjAmiDL.Save(obj1);

                                    objDetail.AccID__AD_AccId = obj.Id__AM_AccId;
                                    objDetail.UserId__AD_UserId = obj.UserId__AM_UserId;
                                    // Agent details take no address or contact data from the
                                    // sheet; only this empty address and the fixed flags are
                                    // saved.
                                    objDetail.Address1__AD_Address1 = "";
                                    objDetail.AgentId1__AD_AgentId1 = Program.oGlobal.AgentAcc;
                                    objDetail.UsedInVat__AD_UsedInVat = 'N';
                                    objDetail.TDSFlag__AD_TDSFlag = 'N';
                                    objDetail.CtChk1__AD_CtChk1 = 'F';
                                    objDetail.CtChk2__AD_CtChk2 = 'F';
                                    objDetail.CtChk3__AD_CtChk3 = 'F';
                                    objDetail.CtChk4__AD_CtChk4 = 'F';
                                    objDetail.CtChk5__AD_CtChk5 = 'F';
                                    objDetail.PartyId__AD_PartyId = objDetail.AccID__AD_AccId;
                                    objDetail.MainParty__AD_MainParty = "T";
                                    objDetail.ShowAll__AD_ShowInAll = "Y";
                                    objDetail.CashCredit__AD_CashCredit = "Credit";

                                    AmiData obj2 = new AmiData();
                                    objDetail.SaveFlag = "New";
                                    obj2 = objDetail;
                                    ObjAmiDL.Save(obj2);
                                    RecId = RecId + 1;
                                }
                            }
                            MessageBox.Show("Count : " + (a - 1).ToString());
                            break;

                        case DialogResult.No:
                            break;
                    }


                }
            }

            catch (Exception ex)
            {
                MessageBox.Show("Err : " + ex.Message + "Source: " + ex.Source);
                MessageBox.Show(cnt.ToString());
            }
        }

        /// <summary>
        /// Resolves the temporary keys left by the account import, running the agent, transport and
        /// state lookups in that order. Each method reads the same file path separately, so an
        /// empty path shows "Select Excel File" three times. "Done" is shown either way.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            Read_Agent_Solmefen();
            Read_Transport_Solmefen();
            Read_State_Solmefen();
            MessageBox.Show("Done");
        }

        /// <summary>
        /// Points each imported account at its agent. For every TempAgent row with a name, it gets
        /// the agent's account id and writes it into AD_AgentId1 of all details whose AD_CtPerson5
        /// equals the row's key.
        /// </summary>
        public void Read_Agent_Solmefen()
        {
            string sheet = "TempAgent";

            System.Data.DataTable dtexcel = new System.Data.DataTable(); //this is your data table

            string FilePath = txtExcelAccountFilePath.Text.ToString();
            string ExcelUploadExt = Path.GetExtension(FilePath);

            if (FilePath.Length == 0)
            {
                MessageBox.Show("Select Excel File");
                button14.Focus();
            }
            else
            {
                dtexcel = ReadExcel(FilePath, ExcelUploadExt, sheet);

                // One connection serves every update in the loop, and it is opened only after the
                // sheet has been read.
                cn = objCmp.ConnectForReader(0);
                for (int i = 1; i < dtexcel.Rows.Count; i++)
                {
                    // F1 is the key that AccTransfer_Solmefen stored in AD_CtPerson5 from F23, and
                    // F2 is the agent name.
                    string TempAgent = dtexcel.Rows[i]["F1"].ToString();
                    string Agent = dtexcel.Rows[i]["F2"].ToString();

                    if (Agent.Length > 0)
                    {
                        // Agent is passed by ref, so the lookup may change it, and TempAgent goes
                        // along with it. Only the returned id is used here.
                        Int64 AgentId = Program.ObjAccountDL.Read_Name_Id_Solmefen(ref Agent, TempAgent);

                        string s = "";
                        // The update matches the key alone, so every account with that key gets
                        // the same agent. Accounts whose key has no row keep the global AgentAcc.
                        s = "Update account_detail set AD_AgentId1 = @AgentId where AD_CtPerson5 = @TempAgent";
                        MySqlCommand cmd = new MySqlCommand(s, cn);
                        cmd.Parameters.AddWithValue("@AgentId", AgentId.ToString());
                        cmd.Parameters.AddWithValue("@TempAgent", TempAgent);
                        cmd.ExecuteNonQuery();

                    }

                }
            }
          }

        /// <summary>
        /// Replaces transport codes in account_detail with the names from the Transport sheet. Each
        /// F1 code that has a non-blank F2 name rewrites every detail whose AD_Transport equals
        /// that code.
        /// </summary>
        public void Read_Transport_Solmefen()
        {
            string sheet = "Transport";

            System.Data.DataTable dtexcel = new System.Data.DataTable(); //this is your data table

            string FilePath = txtExcelAccountFilePath.Text.ToString();
            string ExcelUploadExt = Path.GetExtension(FilePath);

            if (FilePath.Length == 0)
            {
                MessageBox.Show("Select Excel File");
                button14.Focus();
            }
            else
            {
                dtexcel = ReadExcel(FilePath, ExcelUploadExt, sheet);

                cn = objCmp.ConnectForReader(0);
                for (int i = 1; i < dtexcel.Rows.Count; i++)
                {
                    string Transport = dtexcel.Rows[i]["F1"].ToString();
                    string TransportName = dtexcel.Rows[i]["F2"].ToString();

                    if (TransportName.Length > 0)
                    {

                        string s = "";
                        // The rows are applied in sheet order, each against the current values. So
                        // rows A→B then B→C turn an account holding A into B and then into C.
                        s = "Update account_detail set AD_Transport = @TransportName where AD_Transport = @Transport";
                        MySqlCommand cmd = new MySqlCommand(s, cn);
                        cmd.Parameters.AddWithValue("@TransportName", TransportName);
                        cmd.Parameters.AddWithValue("@Transport", Transport);
                        cmd.ExecuteNonQuery();

                    }
                }
            }
        }

        /// <summary>
        /// Replaces state codes in account_detail with the names from the State sheet, one update
        /// per row with a non-blank name, in sheet order.
        /// </summary>
        public void Read_State_Solmefen()
        {
            string sheet = "State";
            System.Data.DataTable dtexcel = new System.Data.DataTable(); //this is your data table

            string FilePath = txtExcelAccountFilePath.Text.ToString();
            string ExcelUploadExt = Path.GetExtension(FilePath);

            if (FilePath.Length == 0)
            {
                MessageBox.Show("Select Excel File");
                button14.Focus();
            }
            else
            {
                dtexcel = ReadExcel(FilePath, ExcelUploadExt, sheet);
                cn = objCmp.ConnectForReader(0);
                for (int i = 1; i < dtexcel.Rows.Count; i++)
                {
                    string State = dtexcel.Rows[i]["F1"].ToString();
                    string StateName = dtexcel.Rows[i]["F2"].ToString();

                    if (StateName.Length > 0)
                    {

                        string s = "";
                        // As with transport, each update matches the value currently stored. A row
                        // whose code equals a name written by an earlier row rewrites those
                        // accounts again.
                        s = "Update account_detail set AD_State = @StateName where AD_State = @State";
                        MySqlCommand cmd = new MySqlCommand(s, cn);
                        cmd.Parameters.AddWithValue("@StateName", StateName);
                        cmd.Parameters.AddWithValue("@State", State);
                        cmd.ExecuteNonQuery();

                    }
                }
            }
        }
    }

}

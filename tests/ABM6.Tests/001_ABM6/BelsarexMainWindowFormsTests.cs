using System;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.InvoiceP;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The BELSAREX jobwork purchase that the unstitched jobwork-out list opens: the worker's bill
    /// against a jobwork-out entry. Worker 987811, jobwork-out sales account 987812, jobwork
    /// purchase account 987813 (group 987801, prefix "JB"), TDS account 987814 (group 987802),
    /// item 987822 in group 987821, jobwork-out entry 987831; dated 15/07/2024.
    /// </summary>
    public class BelsarexMainWindowFormsTests
    {
        const long Worker = 987811, SalesAcc = 987812, JobAcc = 987813, TdsAcc = 987814;
        const long ExpGrp = 987801, TdsGrp = 987802, Grp = 987821, Item = 987822, JobOut = 987831;
        static readonly DateTime Day = new DateTime(2024, 7, 15);

        public BelsarexMainWindowFormsTests()
        {
            FormsDriver.Open_Company();
            Program.oGlobal.GrpDirectExp = ExpGrp;
            Program.oGlobal.GrpTdsGroup = TdsGrp;
            TestDb.Exec("delete from reference where R_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from vouchers where V_Type = 'Jobwork' and V_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from jobwork_master where IM_Id = @p0", JobOut);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2, @p3)", Worker, SalesAcc, JobAcc, TdsAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2, @p3)", Worker, SalesAcc, JobAcc, TdsAcc);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Grp, Item);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values " +
                "(@p0, 'Test BX Worker', 0, 'A', '', 'F'), (@p1, 'Test BX Jobwork Out', 0, 'A', '', 'F'), (@p2, 'Test BX Jobwork Purchase', @p4, 'A', '', 'F'), (@p3, 'Test BX TDS', @p5, 'A', '', 'F')",
                Worker, SalesAcc, JobAcc, TdsAcc, ExpGrp, TdsGrp);
            // the detail rows as the account screen saves them (flags 'F', ids 0)
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_Transport, AD_CtPerson1, AD_CtPerson2, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5) values " +
                "(@p0, 'Surat', '', '', '', 'F', 'F', 'F', 'F', 'F'), (@p1, 'Surat', '', '', '', 'F', 'F', 'F', 'F', 'F'), (@p2, 'Surat', '', 'JB', 'J', 'F', 'F', 'F', 'F', 'F'), (@p3, 'Surat', '', '', '', 'F', 'F', 'F', 'F', 'F')",
                Worker, SalesAcc, JobAcc, TdsAcc);
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo) values (@p0, 'Test BX Group', 0), (@p1, 'Test BX Kurti', @p0)", Grp, Item);
            // The jobwork-out entry as the unstitched jobwork-out screen saves it: 10 pieces at 25.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Type, IM_Prefix, IM_InvNo, IM_InvoiceNo, IM_Suffix, IM_Date, IM_Year, IM_CustId, IM_SalesAccId, IM_HasteId, " +
                "IM_BaleNo, IM_Chrg1Amt, IM_Chrg5Amt, IM_BillAmt, IM_Paid) values (@p0, 1, 1, 'J', 'JO', 5, 'JO-5', 'P1', @p1, @p2, @p3, @p4, @p5, 'B-9', 10, 25, 250, 'F')",
                JobOut, Day, Program.MyCmp2.CurrentYear, Worker, SalesAcc, Item);
            // the other numeric columns as the screens' saves leave them
            Zero_Numbers("jobwork_master", "IM_Id", JobOut);
            Zero_Numbers("account_master", "AM_AccId", Worker, SalesAcc, JobAcc, TdsAcc);
            Zero_Numbers("account_detail", "AD_AccId", Worker, SalesAcc, JobAcc, TdsAcc);
        }

        static void Zero_Numbers(string table, string key, params long[] ids)
        {
            var cols = new System.Collections.Generic.List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name from information_schema.columns where table_schema = database() and table_name = @t and data_type in ('decimal','int','tinyint','double')", cn))
            {
                cmd.Parameters.AddWithValue("@t", table);
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) cols.Add(r.GetString(0));
            }
            foreach (long id in ids)
                TestDb.Exec("update " + table + " set " + string.Join(", ", cols.ConvertAll(c => c + " = ifnull(" + c + ", 0)")) + " where " + key + " = @p0", id);
        }

        [Fact]
        public void Jobwork_purchase_saves_the_bill_against_the_jobwork_out_entry()
        {
            // As the list's bill button opens it for the ticked entry.
            var form = new frmJobworkPurchaseBELSAREXNew { SaveFlag = "New", Flag = "N", DirectFlag = "T", Suffix = "P1" };
            // The bill grid's layout (section PurchaseJobworkNewProcess, which AMI.ini lacks), here
            // the purchase screen's columns and charge rows in the company INI, removed afterwards.
            string section = null;
            foreach (string line in System.IO.File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "AMI.ini"))
            {
                if (line.StartsWith("[")) section = line;
                else if (section == "[PurchaseGInvoiceNew]" && line.Contains("="))
                    ClassLibrary1.INIAccess.INIWrite(Weldano.AmiGridView.CmpIniPath, "PurchaseJobworkNewProcess", line.Substring(0, line.IndexOf('=')), line.Substring(line.IndexOf('=') + 1));
            }
            try
            {
                form.Show();
                Application.DoEvents();
                // (the activation the main window gives its child lays the grid out and fills the combos)
                FormsDriver.Click(form, "frmJobworkPurchaseBELSAREXNew_Activated");
                // Mono raises CellValueChanged on every cell write, also of an unchanged value, so
                // the grid's recalculation (which writes cells) would call itself without end: the
                // line is filled with it held, then the grid is recalculated once, as that handler does.
                FormsDriver.Set(form, "blnGridChanged", false);
                form.Fill_DirectData_FromJobworkNew(JobOut.ToString(), "");
                var grid = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Weldano.AmiGridView.InvoiceGridCalculate(ref grid, "F");
                FormsDriver.Get<DateTimePicker>(form, "dtpDate").Value = Day;
                FormsDriver.Get<TextBox>(form, "txtPurchaseInvNo").Text = "W-77";
                Assert.Equal("JO-5", FormsDriver.Get<TextBox>(form, "txtChallanNo").Text);
                Assert.Equal("250", grid[35, grid.Rows.Count - 1].Value.ToString());

                // Saved as the save button does once the licence check has passed.
                FormsDriver.Call(form, "Set_DataObject");
                var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(form, "ObjInvoice");
                bill.SaveFlag = "New";
                bill.WhereCondition = "";
                bill.Year__IM_Year = Program.CurrentYear;
                long id = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal).Save_InJobworkForBELSAREX(bill);
                string said = FormsDriver.Said();
                Assert.True(id > 0 && said == "", said);

                Assert.Equal("JB|P1|W-77|987831|250.000", TestDb.Scalar("select concat(IM_Prefix, '|', IM_Suffix, '|', IM_CustRefNo, '|', IM_ChallanIds, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
                Assert.Equal("987822|10.000|250.000", TestDb.Scalar("select concat(IT_ItemId, '|', IT_Pcs, '|', IT_SubTotal) from purchase_transaction where IT_Id = @p0", id));
                // The jobwork-out entry is marked billed, so the list refuses a second bill.
                Assert.Equal("T", TestDb.Scalar("select IM_Paid from jobwork_master where IM_Id = @p0", JobOut));
            }
            finally
            {
                if (!form.IsDisposed) form.Close();
                ClassLibrary1.INIAccess.INIDelete(Weldano.AmiGridView.CmpIniPath, "PurchaseJobworkNewProcess");
            }
        }
    }
}

/*
 * Drives the process screens through their own private controls and methods against a live
 * database, then checks the rows those screens write and the rows their lists read back. Each test
 * builds a fresh instance, whose constructor opens the company, deletes the fixed test ids and
 * reinserts the accounts and items. Entry screens are shown, filled through reflection and
 * FormsDriver, and saved through Set_DataObject, which returns the new id. List screens go through
 * Listed, which sets a one-day window around Day and refreshes. Rows a test cannot enter on a
 * screen are inserted by SQL first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Process;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The jobwork process screens the main window opens: the process 1 job inward (RTT) saved on its
    /// screen, listed with its pending metres and edited; the stitching, packing, cutting, dupatta and
    /// unstitched jobwork out challans saved on their screens and found again by their lists; the
    /// process 2 / 3, return metres, stitching / packing in and Quadalio jobwork in lists on saved
    /// rows. Worker 988011, customer 988012, supplier 988013, process account 988014 (contact person
    /// "JOU"), item 988031 in group 988030, dupatta quality 988032; everything dated 10/06/2024.
    /// </summary>
    public class ProcessMainWindowFormsTests
    {
        /// <summary>
        /// Fixed ids let every run find and delete its own rows; Pick casts them to int, so they
        /// must stay within int range.
        /// </summary>
        const long Worker = 988011, Cust = 988012, Supp = 988013, ProcAcc = 988014, Grp = 988030, Item = 988031, Dupatta = 988032;
        static readonly DateTime Day = new DateTime(2024, 6, 10);

        /// <summary>
        /// Runs before every test, so each test starts from the same accounts and items with none
        /// of its jobs left over.
        /// </summary>
        public ProcessMainWindowFormsTests()
        {
            FormsDriver.Open_Company();
            // Stock rows go first because the subquery finds them through jobwork_master, which is
            // emptied two lines later. The return-metres row 988501 is named on its own because
            // its S_Id matches no jobwork_master id.
            TestDb.Exec("delete from stock_master where S_Id = 988501 or S_Id in (select IM_Id from jobwork_master where IM_CustId in (@p0, @p1))", Worker, Cust);
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_CustId in (@p0, @p1))", Worker, Cust);
            TestDb.Exec("delete from jobwork_master where IM_CustId in (@p0, @p1)", Worker, Cust);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2, @p3)", Worker, Cust, Supp, ProcAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2, @p3)", Worker, Cust, Supp, ProcAcc);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1, @p2)", Grp, Item, Dupatta);
            // Four accounts, with only the process account carrying contact person JOU, which the
            // unstitched test expects as its prefix.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values " +
                "(@p0, 'Test PR Worker', 0, 'A', '', 'F'), (@p1, 'Test PR Customer', 0, 'A', '', 'F'), (@p2, 'Test PR Supplier', 0, 'A', '', 'F'), (@p3, 'Test PR Process', 0, 'A', '', 'F')", Worker, Cust, Supp, ProcAcc);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_CtPerson1) values (@p0, 'Surat', ''), (@p1, 'Surat', ''), (@p2, 'Surat', ''), (@p3, 'Surat', 'JOU')", Worker, Cust, Supp, ProcAcc);
            // Account 0 is added only when missing, since the jobs inserted below use 0 as their
            // supplier and sales account.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            // The group row is inserted in the same statement as the two items that point at it
            // through IM_GrpNo.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo) values (@p0, 'Test PR Group', 0), (@p1, 'Test PR Grey', @p0), (@p2, 'Test PR Dupatta', @p0)", Grp, Item, Dupatta);
        }

        /// <summary>The numeric columns a saved row holds as 0 where the test's insert left them out.</summary>
        static void Zero_Numbers(string table, string where)
        {
            // Takes the decimal, int, tinyint and double column names of the table in the current
            // database from information_schema, then sets each NULL among them to 0, only in the
            // rows matched by where.
            var cols = new System.Collections.Generic.List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name from information_schema.columns where table_schema = database() and table_name = '" + table + "' and data_type in ('decimal','int','tinyint','double')", cn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) cols.Add(r.GetString(0));
            TestDb.Exec("update " + table + " set " + string.Join(", ", cols.ConvertAll(c => c + " = ifnull(" + c + ", 0)")) + " where " + where);
        }

        /// <summary>
        /// Show followed by DoEvents lets the form's load handlers run before a test sets its
        /// controls. The same form comes back, so calls can be chained.
        /// </summary>
        static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Sets a picker control held in a private field: SelId takes the id cast to int, and
        /// SelText takes the name the screen would show.
        /// </summary>
        static void Pick(Form form, string name, long id, string text)
        {
            object c = form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
            c.GetType().GetProperty("SelId").SetValue(c, (int)id);
            c.GetType().GetProperty("SelText").SetValue(c, text);
        }

        /// <summary>
        /// The window runs from the day before Day to the day after, so rows dated Day are listed
        /// whatever their time part.
        /// </summary>
        static DataGridView Listed(Form list)
        {
            Open(list);
            FormsDriver.Get<DateTimePicker>(list, "dtpFromDate").Value = Day.AddDays(-1);
            FormsDriver.Get<DateTimePicker>(list, "dtpToDate").Value = Day.AddDays(1);
            FormsDriver.Click(list, "btnRefresh_Click");
            return FormsDriver.Get<DataGridView>(list, "dataGridView1");
        }

        /// <summary>
        /// Compares cells and the expected value as strings, so a number must be given in the
        /// grid's format, such as "300.000". A count of 1 means the value appears exactly once, and
        /// 0 means it is absent.
        /// </summary>
        static int RowsWith(DataGridView dg, string col, object value)
        {
            int n = 0;
            foreach (DataGridViewRow r in dg.Rows)
                if (Convert.ToString(r.Cells[col].Value) == Convert.ToString(value)) n++;
            return n;
        }

        [Fact]
        public void Process1_job_is_saved_listed_with_its_pending_metres_and_edited()
        {
            var form = Open(new frmProcess1RTTNew());
            FormsDriver.Get<DateTimePicker>(form, "dtpEntryDate").Value = Day;
            Pick(form, "alstCustParty", Cust, "Test PR Customer");
            Pick(form, "alstSuppParty", Supp, "Test PR Supplier");
            Pick(form, "alstItem", Item, "Test PR Grey");
            FormsDriver.Get<TextBox>(form, "txtPcs").Text = "10";
            FormsDriver.Get<TextBox>(form, "txtMtrs").Text = "500";
            // Saved as the save button does once the licence check has passed.
            long id = (long)FormsDriver.Call(form, "Set_DataObject");
            // On failure the message shows what the screen reported, as returned by
            // FormsDriver.Said.
            Assert.True(id > 0, FormsDriver.Said());
            form.Close();
            Assert.Equal(id, Convert.ToInt64(TestDb.Scalar("select IM_Id from jobwork_master where IM_Prefix = 'P1' and IM_CustId = @p0", Cust)));
            // The job takes in 500 metres as one P1 stock row with a plus sign.
            Assert.Equal(500m, Convert.ToDecimal(TestDb.Scalar("select S_Qty from stock_master where S_Id = @p0 and S_VoucherType = 'P1' and S_QtySign = '+'", id)));

            var list = new frmProcess1RTTList();
            DataGridView dg = Listed(list);
            Assert.Equal(1, RowsWith(dg, "IM_Id", id));
            list.Close();

            // Edited to 400 metres: the job keeps one stock row, now of 400.
            var edit = Open(new frmProcess1RTTNew { SaveFlag = "Edit", EditId = id });
            // Loads the saved job back, since EditId already holds the id. The item picker showing
            // the item's name proves the reload.
            edit.Fill_ControlsWithData();
            Assert.Equal("Test PR Grey", FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(edit, "alstItem").SelText);
            FormsDriver.Get<TextBox>(edit, "txtMtrs").Text = "400";
            Assert.Equal(id, (long)FormsDriver.Call(edit, "Set_DataObject"));
            // A count of 1 with a sum of 400.000 shows that the edit replaced the 500 row rather
            // than adding a second row beside it.
            Assert.Equal("1|400.000", TestDb.Scalar("select concat(count(*), '|', sum(S_Qty)) from stock_master where S_Id = @p0 and S_VoucherType = 'P1'", id));
        }

        [Fact]
        public void Process2_and_process3_lists_show_their_jobs()
        {
            // The P3 job 988301 points at the P2 job through IM_RefId 988201. Both rows are dated
            // in the current year so the lists take them.
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Prefix, IM_InvNo, IM_InvoiceNo, IM_Suffix, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_HasteId, IM_RefId, IM_PackingCharges, IM_DeliveryCharges) values " +
                "(988201, 1, 1, 'P2', 1, '1', 'A', @p0, @p1, @p2, 0, @p3, 0, 300, 0), (988301, 1, 1, 'P3', 1, '1', '', @p0, @p1, @p2, 0, @p3, 988201, 0, 120)", Day, Program.MyCmp2.CurrentYear, Cust, Item);
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Mtrs) values (988301, 1, @p0, 120)", Item);

            var p2 = new frmProcess2RTTList();
            Assert.Equal(1, RowsWith(Listed(p2), "IM_Id", 988201));
            p2.Close();
            var p3 = new frmProcess3RTTList();
            DataGridView dg = Listed(p3);
            Assert.Equal(1, RowsWith(dg, "IM_Id", 988301));
            // 300 appears only as the packing charges of the P2 job that the P3 row refers to; the
            // P3 row's own metres and delivery charges are 120.
            Assert.Equal(1, RowsWith(dg, "JobMtrs", "300.000"));
            p3.Close();
        }

        /// <summary>Fills an out challan screen with one line of the item and saves it; returns the new challan's id.</summary>
        static long Save_Out(Form form, string prefix, string lot, string pcs, string mtrs, string rate)
        {
            // Open may be called on a form that is already shown, as in the dupatta and unstitched
            // tests, which pick their extra controls first.
            Open(form);
            FormsDriver.Get<DateTimePicker>(form, "dtpEntryDate").Value = Day;
            Pick(form, "alstCustParty", Worker, "Test PR Worker");
            Pick(form, "alstItem", Item, "Test PR Grey");
            FormsDriver.Get<TextBox>(form, "txtLot").Text = lot;
            FormsDriver.Get<TextBox>(form, "txtPcs").Text = pcs;
            FormsDriver.Get<TextBox>(form, "txtMtrs").Text = mtrs;
            FormsDriver.Get<TextBox>(form, "txtRate").Text = rate;
            // Adds the line to the screen's grid before saving; Set_DataObject then saves the
            // challan with that line.
            FormsDriver.Click(form, "btnAdd_Click");
            // Saved as the save button does once the licence check has passed.
            long id = (long)FormsDriver.Call(form, "Set_DataObject");
            Assert.True(id > 0, FormsDriver.Said());
            form.Close();
            // Also checks that the challan was saved under the expected prefix for the worker.
            Assert.Equal(id, Convert.ToInt64(TestDb.Scalar("select IM_Id from jobwork_master where IM_Prefix = @p0 and IM_CustId = @p1", prefix, Worker)));
            return id;
        }

        [Fact]
        public void Stitching_out_challan_is_saved_listed_and_loaded_again()
        {
            long id = Save_Out(new frmJobworkStitchOutNew(), "JO-S", "L7", "40", "0", "12.5");
            // The amount goes by pieces: 40 pieces × 12.5 = 500.000, with the metres left at 0.
            // The lot L7 is kept in IT_Extra4.
            Assert.Equal("40.000|L7|500.000", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Extra4, '|', IT_SubTotal) from jobwork_transaction where IT_Id = @p0", id));
            // An out challan writes a minus stock row of 40, the piece count.
            Assert.Equal(40m, Convert.ToDecimal(TestDb.Scalar("select S_Qty from stock_master where S_Id = @p0 and S_VoucherType = 'JO-S' and S_QtySign = '-'", id)));

            var list = new frmJobworkStitchOutList();
            Assert.Equal(1, RowsWith(Listed(list), "Id__IM_Id", id));
            list.Close();

            var edit = Open(new frmJobworkStitchOutNew { SaveFlag = "Edit" });
            // Here the id is passed to Fill_ControlsWithData, whereas the process 1 screen reads
            // EditId.
            edit.Fill_ControlsWithData(id);
            DataGridView dg = FormsDriver.Get<DataGridView>(edit, "dataGridView1");
            Assert.Equal(1, dg.Rows.Count);
            Assert.Equal("L7", Convert.ToString(dg["Lot", 0].Value));
            Assert.Equal("Test PR Worker", FormsDriver.Get<ObbeNix.ObbeNixGrid>(edit, "alstCustParty").SelText);
            edit.Close();
        }

        [Fact]
        public void Packing_and_cutting_out_challans_are_saved_and_packing_is_listed()
        {
            // Packing is stocked by pieces, 25, with no lot.
            long packing = Save_Out(new frmjobworkPackingOutNew(), "JO-P", "", "25", "0", "4");
            Assert.Equal(25m, Convert.ToDecimal(TestDb.Scalar("select S_Qty from stock_master where S_Id = @p0 and S_VoucherType = 'JO-P'", packing)));
            var list = new frmJobworkPackingOutList();
            Assert.Equal(1, RowsWith(Listed(list), "Id__IM_Id", packing));
            list.Close();

            // Cutting works in metres: the stock row and the amount go by them.
            long cutting = Save_Out(new frmjobworkCutingOutNew(), "JO-C", "R1", "3", "75", "2");
            Assert.Equal(75m, Convert.ToDecimal(TestDb.Scalar("select S_Qty from stock_master where S_Id = @p0 and S_VoucherType = 'JO-C'", cutting)));
            Assert.Equal(150m, Convert.ToDecimal(TestDb.Scalar("select IM_BillAmt from jobwork_master where IM_Id = @p0", cutting)));
        }

        [Fact]
        public void Dupatta_out_challan_is_saved_for_its_quality_and_listed()
        {
            var form = new frmJobworkDupattaOutNewKMS();
            Open(form);
            // The quality is picked before Save_Out shows the form again. It is saved as
            // IM_SPartyId, with suffix P2.
            Pick(form, "alstDupatta", Dupatta, "Test PR Dupatta");
            long id = Save_Out(form, "JO-D", "", "60", "0", "1");
            Assert.Equal("P2|" + Dupatta, TestDb.Scalar("select concat(IM_Suffix, '|', IM_SPartyId) from jobwork_master where IM_Id = @p0", id));

            var list = new frmJobworkDupattaOutListKMS();
            DataGridView dg = Listed(list);
            Assert.Equal(1, RowsWith(dg, "IM_Id", id));
            Assert.Equal(1, RowsWith(dg, "Dupatta", "Test PR Dupatta"));
            list.Close();
        }

        [Fact]
        public void Unstitched_out_challan_takes_its_prefix_from_the_process_account()
        {
            // Setting the process group and moving the process account into it lets cmbsales offer
            // that account, which FormsDriver.Pick then selects by id.
            Program.oGlobal.GrpProcess = 988099;
            TestDb.Exec("update account_master set AM_GrpNo = 988099 where AM_AccId = @p0", ProcAcc);
            var form = new frmJobworkOutUnstichedNewBELSAREX();
            Open(form);
            ComboBox cmb = FormsDriver.Get<ComboBox>(form, "cmbsales");
            FormsDriver.Pick(cmb, ProcAcc);
            long id = Save_Out(form, "JOU", "", "30", "0", "5");
            // Suffix JO and IT_RMExtra1 M go with the prefix JOU taken from the account's contact
            // person, and the sales account is the process account.
            Assert.Equal("JO|M|" + ProcAcc, TestDb.Scalar("select concat(IM_Suffix, '|', IT_RMExtra1, '|', IM_SalesAccId) from jobwork_master, jobwork_transaction where IM_Id = IT_Id and IM_Id = @p0", id));
        }

        [Fact]
        public void Return_metres_and_jobwork_in_lists_show_their_entries()
        {
            // Gate pass 3 of 10/06/2024 returning 40 metres against P1 job 988501.
            TestDb.Exec("insert into stock_master (S_Id, S_Year, S_Date, S_BillNo, S_AccId, S_ItemId, S_Qty, S_RollNo, S_QtySign, S_VoucherType, S_Extra1, S_Extra2, S_Extra3) values " +
                "(988501, @p0, @p1, '1', @p2, @p3, 40, '2', '-', 'P1', '3', '10/06/2024', 'P1-R')", Program.MyCmp2.CurrentYear, Day, Cust, Item);
            // The return row carries P1 as voucher type, gate pass 3 in S_Extra1, its date as text
            // in S_Extra2 and P1-R in S_Extra3.
            var ret = new frmProcess1RTTReturnMtrsList();
            DataGridView dg = Listed(ret);
            Assert.Equal(1, RowsWith(dg, "S_Id", 988501));
            ret.Close();

            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Prefix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_SalesAccId, IM_BillAmt) values " +
                "(988601, 1, 1, 'JI-S', 1, '1', @p0, @p1, @p2, 0, 0, 0), (988602, 1, 1, 'JI-P', 1, '1', @p0, @p1, @p2, 0, 0, 0)", Day, Program.MyCmp2.CurrentYear, Worker);
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs) values (988601, 1, @p0, 8), (988602, 1, @p0, 9)", Item);
            // The inserts leave most numeric columns NULL, and the lists are then given 0 in their
            // place.
            Zero_Numbers("jobwork_master", "IM_Id in (988601, 988602)");
            Zero_Numbers("jobwork_transaction", "IT_Id in (988601, 988602)");
            var stitch = new frmJobworkStitchInList();
            dg = Listed(stitch);
            // The stitch-in list shows only the JI-S entry, and the packing-in list shows only the
            // JI-P one.
            Assert.Equal(1, RowsWith(dg, "Id__IM_Id", 988601));
            Assert.Equal(0, RowsWith(dg, "Id__IM_Id", 988602));
            stitch.Close();
            var packing = new frmJobworkPackingInList();
            Assert.Equal(1, RowsWith(Listed(packing), "Id__IM_Id", 988602));
            packing.Close();
        }

        [Fact]
        public void Quadalio_jobwork_in_list_shows_the_process1_in_entries()
        {
            // Both entries are JI. Only the one whose sales account is Process1InAcc should be
            // listed, while 988402 uses the supplier instead.
            Program.oGlobal.Process1InAcc = ProcAcc;
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_RecId, IM_MacId, IM_Prefix, IM_InvNo, IM_InvoiceNo, IM_Date, IM_Year, IM_CustId, IM_SuppId, IM_SalesAccId, IM_BillAmt) values " +
                "(988401, 1, 1, 'JI', 1, '1', @p0, @p1, @p2, 0, @p3, 0), (988402, 1, 1, 'JI', 2, '2', @p0, @p1, @p2, 0, @p4, 0)", Day, Program.MyCmp2.CurrentYear, Worker, ProcAcc, Supp);
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs) values (988401, 1, @p0, 5), (988402, 1, @p0, 5)", Item);
            Zero_Numbers("jobwork_master", "IM_Id in (988401, 988402)");
            Zero_Numbers("jobwork_transaction", "IT_Id in (988401, 988402)");
            var list = new frmJobworkInListForQuadalio();
            DataGridView dg = Listed(list);
            Assert.Equal(1, RowsWith(dg, "Id__IM_Id", 988401));
            Assert.Equal(0, RowsWith(dg, "Id__IM_Id", 988402));
            list.Close();
        }
    }
}

/*
 * Tests the process 3 jobwork in list and its entry screen against the test database, from a
 * receipt made against a job out through to its edit, its effect on stock and the job out, and its
 * delete. Out_And_Receipt saves a job out on its own screen and a receipt of 4 of its 10 pieces
 * through JobworkDL.SaveToJobInP3; the tests then reach that receipt through the lists. The
 * constructor points Process3InAcc at the test account, and Dispose puts each process global back
 * only when it still holds that account. The receipt's date is fixed, so each list test sets its
 * period around it before filling.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Process;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The process 3 jobwork in list (frmjobworkInListDALLALIA) finds a receipt made against a job
    /// out, opens it in its entry (frmjobworkInNewDALLALIA), whose save books the pieces in and
    /// clears the job out, and deletes it. Worker 570001, supplier 570002, process account 570003
    /// (prefix T7I), item 570011.
    /// </summary>
    public class ProcessJobworkInDallaliaFormsTests : IDisposable
    {
        /// <summary>
        /// The three account ids are consecutive so Zero_Numbers can cover them with one between
        /// range.
        /// </summary>
        const long Worker = 570001, Supp = 570002, ProcAcc = 570003, Item = 570011;
        /// <summary>
        /// The process account globals as they were before the test, put back by Dispose.
        /// </summary>
        long savedProcess3InAcc, savedProcess1InAcc;

        static ProcessJobworkInDallaliaFormsTests()
        {
            MessageBoxes.CloseAll();
        }

        /// <summary>
        /// Runs before every test. Dispose runs before the globals are saved, so the saved values
        /// are taken once any leftover test account has been set back.
        /// </summary>
        public ProcessJobworkInDallaliaFormsTests()
        {
            FormsDriver.Open_Company();
            Dispose();
            savedProcess3InAcc = Program.oGlobal.Process3InAcc;
            savedProcess1InAcc = Program.oGlobal.Process1InAcc;
            Program.oGlobal.Process3InAcc = ProcAcc;
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values (@p0, 'Test S10 Stitcher', 0, 'A', '', 'F'), (@p1, 'Test S10 Mill', 0, 'A', '', 'F'), (@p2, 'Test S10 Stitching In', 0, 'A', '', 'F')", Worker, Supp, ProcAcc);
            // The process account's AD_CtPerson1 is T7I, the prefix the receipt below is saved
            // with.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_CtPerson1) values (@p0, 'Surat', ''), (@p1, 'Surat', ''), (@p2, 'Surat', 'T7I')", Worker, Supp, ProcAcc);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo) values (@p0, 'Test S10 Kurta', 0)", Item);
            // Zero_Numbers works as in the cutting and dyeing tests: each NULL numeric column of
            // the matching rows becomes 0.
            Zero_Numbers("account_master", "AM_AccId between 570001 and 570003");
            Zero_Numbers("account_detail", "AD_AccId between 570001 and 570003");
        }

        /// <summary>The numeric columns a saved row holds as 0 where the test's insert left them out.</summary>
        static void Zero_Numbers(string table, string where)
        {
            var cols = new System.Collections.Generic.List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select column_name from information_schema.columns where table_schema = database() and table_name = '" + table + "' and data_type in ('decimal','int','tinyint','double')", cn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) cols.Add(r.GetString(0));
            TestDb.Exec("update " + table + " set " + string.Join(", ", cols.ConvertAll(c => c + " = ifnull(" + c + ", 0)")) + " where " + where);
        }

        public void Dispose()
        {
            // The matching forms are copied with ToList first, since closing one removes it from
            // Application.OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmjobworkInListDALLALIA || f is frmjobworkInList1 || f is frmjobworkInNewDALLALIA || f is frmjobworkOutNewDALLALIA).ToList())
                f.Close();
            // Set back only if the global still holds the test account, so a value a test itself
            // restored is left alone.
            if (Program.oGlobal.Process3InAcc == ProcAcc)
                Program.oGlobal.Process3InAcc = savedProcess3InAcc;
            if (Program.oGlobal.Process1InAcc == ProcAcc)
                Program.oGlobal.Process1InAcc = savedProcess1InAcc;
            Program.frmZJobworkInProcess2List = Program.frmZJobworkInP1List = null;
            // Rows keyed by a jobwork id go before jobwork_master, because their subqueries find
            // those ids through the worker's master rows.
            TestDb.Exec("delete from stock_reference where SR_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from stock_master where S_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2)", Worker, Supp, ProcAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2)", Worker, Supp, ProcAcc);
            TestDb.Exec("delete from items where IM_ItemId = @p0", Item);
        }

        static void Pick(Form form, string name, long id, string text)
        {
            // Unlike the cutting tests' Pick, the control is found through FormsDriver.Get; SelId
            // and SelText are then set by reflection, the id cast to int.
            object c = FormsDriver.Get<object>(form, name);
            c.GetType().GetProperty("SelId").SetValue(c, (int)id);
            c.GetType().GetProperty("SelText").SetValue(c, text);
        }

        /// <summary>
        /// A job out of 10 pieces (the Add Process out entry) and a receipt of 4 against it, saved as
        /// the list's Job In screen (frmjobworkInNewForPacking1) saves one. Returns (out, in) ids.
        /// </summary>
        static Tuple<long, long> Out_And_Receipt()
        {
            var outForm = new frmjobworkOutNewDALLALIA();
            long outId;
            try
            {
                outForm.Show();
                Application.DoEvents();
                ComboBox cmbsales = FormsDriver.Get<ComboBox>(outForm, "cmbsales");
                // Add returns the new item's index, which is made the selected one, so the job out
                // is saved under the test process account with the T7O prefix.
                cmbsales.SelectedIndex = cmbsales.Items.Add(new AmisysItem("Test S10 Stitching", ProcAcc, "T7O", 0.0));
                Pick(outForm, "alstCustParty", Worker, "Test S10 Stitcher");
                Pick(outForm, "alstItem", Item, "Test S10 Kurta");
                FormsDriver.Get<TextBox>(outForm, "txtPcs").Text = "10";
                FormsDriver.Get<TextBox>(outForm, "txtMtrs").Text = "25";
                FormsDriver.Get<TextBox>(outForm, "txtRate").Text = "0";
                FormsDriver.Click(outForm, "btnAdd_Click");
                // Set_DataObject saves the job out and returns its new id, 10 pieces and 25 metres
                // at rate 0.
                outId = (long)FormsDriver.Call(outForm, "Set_DataObject");
                Assert.True(outId > 0, FormsDriver.Said());
            }
            finally
            {
                outForm.Close();
            }

            // The receipt is built as the data object directly, not on a screen, with the test
            // worker, supplier and process account and the job out's prefix T7O and challan number
            // 1.
            var inEntry = new Jobwork { SaveFlag = "New", WhereCondition = "" };
            inEntry.UserId__IM_UserId = Program.UserId;
            inEntry.Year__IM_Year = Program.CurrentYear;
            inEntry.CustomerId__IM_CustId = (int)Worker;
            inEntry.SuppId__IM_SuppId = (int)Supp;
            inEntry.SalesAccId__IM_SalesAccId = (int)ProcAcc;
            inEntry.Prefix__IM_Prefix = "T7I";
            inEntry.Suffix__IM_Suffix = "P3";
            inEntry.InvNo__IM_InvNo = 57;
            inEntry.InvoiceNumber__IM_InvoiceNo = "57";
            inEntry.Date__IM_Date = new DateTime(2024, 6, 10);
            inEntry.ChallanDate__IM_ChallanDate = new DateTime(2024, 6, 3);
            inEntry.From__IM_From = "T7O";
            inEntry.ChallanNo__IM_ChallanNo = "1";
            inEntry.RefId__IM_RefId = outId;
            inEntry.InvoiceItemDetail.Add(new JobworkTransaction { SrNo__IT_SrNo = 1, RefSrNo__IT_RefSrNo = 1, ItemId__IT_ItemId = Item, Mtrs__IT_Mtrs = 25, Pcs__IT_Pcs = 10, RcvdPcs__IT_RcvdPcs = 4, TotalPCS__IT_TotalPCS = 4, StockQty__IT_StockQty = 4, Rate__IT_Rate = 5, SubTotal__IT_SubTotal = 20, RefId__IT_refId = outId });
            long inId = new JobworkDL(Program.MyCmp2, Program.oGlobal).SaveToJobInP3(inEntry);
            Assert.True(inId > 0, FormsDriver.Said());
            return Tuple.Create(outId, inId);
        }

        /// <summary>
        /// Sets up the entry the way the list's Edit does; Fill_ControlsWithData loads the saved
        /// receipt once the form is shown.
        /// </summary>
        static frmjobworkInNewDALLALIA Open_Entry(long inId)
        {
            // As the list's Edit opens it.
            var form = new frmjobworkInNewDALLALIA { SaveFlag = "Edit", Flag = "N", ItemId = inId };
            form.Show();
            Application.DoEvents();
            form.Fill_ControlsWithData(inId);
            return form;
        }

        [Fact]
        public void In_list_finds_the_receipt_its_entry_saves_the_pieces_in_and_clears_the_job_out_and_the_list_deletes_it()
        {
            var ids = Out_And_Receipt();
            var list = new frmjobworkInListDALLALIA();
            try
            {
                list.Show();
                Application.DoEvents();
                // Activated prepares the list; the period and worker filter set next only take
                // effect with Fill_InvoiceGridView.
                FormsDriver.Click(list, "frmjobworkInListDALLALIA_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                period.FromDate = new DateTime(2024, 6, 1);
                period.ToDate = new DateTime(2024, 6, 30);
                Pick(list, "alstFilter", Worker, "Test S10 Stitcher");
                FormsDriver.Call(list, "Fill_InvoiceGridView");
                string said = FormsDriver.Said();
                // An empty Said means the fill raised no message.
                Assert.True(said == "", said);
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == ids.Item2.ToString());
                // Column 3 shows the receipt as prefix-number (T7I-57), column 5 the job out as
                // its prefix and challan number (T7O-1), then worker, supplier and the 4 pieces
                // received.
                Assert.Equal("T7I-57|T7O-1|Test S10 Stitcher|Test S10 Mill|4", row.Cells[3].Value + "|" + row.Cells[5].Value + "|" + row.Cells[9].Value + "|" + row.Cells[12].Value + "|" + row.Cells[17].Value);
                // Those columns show, under their captions; no column shows a placeholder name.
                Assert.Equal("In No|Date|Job Out No|Worker|Supplier|Pcs", string.Join("|", grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && c.Index >= 3 && c.Index <= 14).Select(c => c.HeaderText)));

                // The current cell picks the row that btnEdit_Click opens.
                grid.CurrentCell = row.Cells[3];
                FormsDriver.Click(list, "btnEdit_Click");
                var form = Application.OpenForms.OfType<frmjobworkInNewDALLALIA>().Single();
                // The entry shows the receipt's supplier and the job out's prefix and challan
                // number it was made against.
                Assert.Equal("Test S10 Mill|T7O|1", FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstSupp").SelText + "|" + FormsDriver.Get<TextBox>(form, "txtprefixji").Text + "|" + FormsDriver.Get<TextBox>(form, "txtInvoiceNumJo").Text);
                DataGridView lines = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                lines["PcsIn", 0].Value = "8";
                lines["Damaged", 0].Value = "2";
                FormsDriver.Call(form, "Calculate_Row", 0);
                // 8 received plus 2 damaged gives the total of 10; the bill of 40.00 is the 8
                // received at rate 5, so damaged pieces are not charged.
                Assert.Equal("10|40.00", FormsDriver.Get<TextBox>(form, "txtTotalPcs").Text + "|" + FormsDriver.Get<TextBox>(form, "txtBillAmt").Text);
                // Saved as the save button does once the licence check has passed.
                Assert.Equal(ids.Item2, (long)FormsDriver.Call(form, "Set_DataObject"));
                form.Close();

                Assert.Equal("8.000|2.000|10.000|40.000", TestDb.Scalar("select concat(IT_RcvdPcs, '|', IT_DamagedPcs, '|', IT_TotalPCS, '|', IT_SubTotal) from jobwork_transaction where IT_Id = @p0", ids.Item2));
                // The '+' stock row holds only the 8 good pieces, not the 10 total.
                Assert.Equal("+|8.000", TestDb.Scalar("select concat(S_QtySign, '|', S_Qty) from stock_master where S_Id = @p0 and S_VoucherType = 'T7I'", ids.Item2));
                // All 10 pieces of the job out are now accounted for, so it is cleared.
                Assert.Equal("T", TestDb.Scalar("select IM_Cleared from jobwork_master where IM_Id = @p0", ids.Item1));

                // The delete the confirmation runs takes the receipt and its stock away and opens the job out again.
                FormsDriver.Call(list, "DELETE_Function");
                // After the delete, neither the receipt nor its stock rows are left, and the job
                // out is no longer cleared.
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from jobwork_master where IM_Id = @p0", ids.Item2)));
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from stock_master where S_Id = @p0", ids.Item2)));
                Assert.Equal("F", TestDb.Scalar("select IM_Cleared from jobwork_master where IM_Id = @p0", ids.Item1));
            }
            finally
            {
                list.Close();
            }
        }

        [Fact]
        public void In_list_keeps_its_loaded_rows_and_filter_when_activated_again()
        {
            var ids = Out_And_Receipt();
            var list = new frmjobworkInListDALLALIA();
            try
            {
                list.Show();
                Application.DoEvents();
                // The first Activated, then a fill with period and filter set.
                FormsDriver.Click(list, "frmjobworkInListDALLALIA_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                period.FromDate = new DateTime(2024, 6, 1);
                period.ToDate = new DateTime(2024, 6, 30);
                Pick(list, "alstFilter", Worker, "Test S10 Stitcher");
                FormsDriver.Call(list, "Fill_InvoiceGridView");
                // The user comes back from another window.
                FormsDriver.Click(list, "frmjobworkInListDALLALIA_Activated");
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                Assert.Equal(1, grid.Rows.Cast<DataGridViewRow>().Count(r => Convert.ToString(r.Cells[2].Value) == ids.Item2.ToString()));
                Assert.Equal(new DateTime(2024, 6, 1), period.FromDate.Date);
            }
            finally
            {
                FormsDriver.Said();
                list.Close();
            }
        }

        [Fact]
        public void Process1_in_list_opens_its_receipt_in_the_same_entry_which_keeps_the_receipts_account()
        {
            var ids = Out_And_Receipt();
            // Process3InAcc is set back to what it was and Process1InAcc is pointed at the test
            // account, so the receipt is listed by the process 1 list.
            Program.oGlobal.Process3InAcc = savedProcess3InAcc;
            Program.oGlobal.Process1InAcc = ProcAcc;
            var list = new frmjobworkInList1();
            try
            {
                list.Show();
                Application.DoEvents();
                FormsDriver.Click(list, "frmjobworkInList1_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                period.FromDate = new DateTime(2024, 6, 1);
                period.ToDate = new DateTime(2024, 6, 30);
                Pick(list, "alstFilter", Worker, "Test S10 Stitcher");
                FormsDriver.Call(list, "Fill_InvoiceGridView");
                DataGridView grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == ids.Item2.ToString()).Cells[3];
                FormsDriver.Click(list, "btnEdit_Click");
                var form = Application.OpenForms.OfType<frmjobworkInNewDALLALIA>().Single();
                // The entry opened from the process 1 list still selects the receipt's own process
                // account in cmbsales.
                Assert.Equal(ProcAcc, ((AmisysItem)FormsDriver.Get<ComboBox>(form, "cmbsales").SelectedItem).Value);
                // Saving keeps the same id and writes that account back as IM_SalesAccId.
                Assert.True(ids.Item2 == (long)FormsDriver.Call(form, "Set_DataObject"), FormsDriver.Said());
                Assert.Equal(ProcAcc, Convert.ToInt64(TestDb.Scalar("select IM_SalesAccId from jobwork_master where IM_Id = @p0", ids.Item2)));
            }
            finally
            {
                list.Close();
            }
        }

        /// <summary>
        /// The list's Job In screen (frmjobworkInNewForPacking1) built again for a second Save, after
        /// the first stopped at a check, counts its pieces once (it added them on top).
        /// </summary>
        [Fact]
        public void Packing_job_in_entry_counts_its_pieces_once_when_save_is_pressed_again()
        {
            // A new direct entry on the Job In screen used by the list, with every amount box at 0
            // and 6 pieces in txtCurrent.
            var form = new frmjobworkInNewForPacking1 { SaveFlag = "New", DirectFlag = "T" };
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmjobworkInNewForPacking1_Activated");
                foreach (string box in new[] { "txtMtrs", "txtOutPcs", "txtRcvdPcs", "txtRate" })
                    FormsDriver.Get<TextBox>(form, box).Text = "0";
                FormsDriver.Get<TextBox>(form, "txtCurrent").Text = "6";
                // Saved twice on the same form; after both, InvQty must be 6, not 12.
                FormsDriver.Call(form, "Set_DataObject");
                FormsDriver.Call(form, "Set_DataObject");
                Assert.True(6d == FormsDriver.Get<Jobwork>(form, "ObjInvoice").InvQty, FormsDriver.Said());
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void In_entry_refuses_more_pieces_than_the_job_out_has_pending()
        {
            // The job out has 10 pieces, and the receipt opened here is the only one against it.
            var ids = Out_And_Receipt();
            var form = Open_Entry(ids.Item2);
            try
            {
                DataGridView lines = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                // 11 pieces is one more than the job out sent.
                lines["PcsIn", 0].Value = "11";
                FormsDriver.Call(form, "Calculate_Row", 0);
                // The message gives 10 as pending, so the 4 of the receipt being edited do not
                // count against it.
                Assert.Contains("Pending Pcs : 10", FormsDriver.Said());
                // The refused line's pieces are put back to 0, and the total follows.
                Assert.Equal("0|0", lines["PcsIn", 0].Value + "|" + FormsDriver.Get<TextBox>(form, "txtTotalPcs").Text);
            }
            finally
            {
                form.Close();
            }
        }
    }
}

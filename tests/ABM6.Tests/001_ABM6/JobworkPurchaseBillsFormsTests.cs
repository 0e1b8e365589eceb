/*
 * Seeds a worker, a jobwork purchase account marked 'J', a TDS account and an item under a group,
 * then fills each jobwork purchase bill screen with one line of 2 pieces at 50. Each test saves
 * the bill through the screen's own data layer, just as btnSave_Click does once the licence check
 * has passed. Assert_Saved_And_Listed checks the stored bill and that the jobwork purchase list
 * shows it. Other tests re-run a screen's Activated handler, delete a line, fill a bill from two
 * challans, or switch the culture. Global settings changed by a test are saved first and restored
 * afterwards, either in finally or in Dispose.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.InvoiceP;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Issue #24: the jobwork purchase bills of the DALLALIA, Job, SOLMEREX, VALVIVEL, VELLAVAN, ZENVOBEX and ZENVOBEX stock-in screens (opened
    /// by the jobwork-in lists) save a bill of the worker's pieces that the jobwork purchase list of
    /// its process (menu "Jobwork Purchase List", frmJobworkPurchaseMATList) finds. The saves start
    /// behind the licence check of btnSave_Click, at the code it guards. Worker 987961, jobwork
    /// purchase account 987962, item 987964 of group 987963.
    /// </summary>
    public class JobworkPurchaseBillsFormsTests : IDisposable
    {
        /// <summary>
        /// Fixed ids removed by Cleanup before and after each test.
        /// </summary>
        const long Worker = 987961, JobAcc = 987962, Group = 987963, Item = 987964, TdsGrp = 987968, TdsAcc = 987965;
        /// <summary>
        /// All bill, challan and LR dates are set to this day.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 6, 10);
        /// <summary>
        /// Keeps the global jobwork purchase account, which the constructor replaces with JobAcc
        /// and Dispose restores.
        /// </summary>
        readonly long oldJobAcc;

        static JobworkPurchaseBillsFormsTests() { MessageBoxes.CloseAll(); }

        public JobworkPurchaseBillsFormsTests()
        {
            FormsDriver.Open_Company();
            oldJobAcc = Program.oGlobal.jobworkpurchaseAcc;
            // The saved bill's IM_SalesAccId is expected to be this account.
            Program.oGlobal.jobworkpurchaseAcc = JobAcc;
            // Removes rows left by an earlier run before inserting the same ids.
            Cleanup();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_SubGrpNo, AM_Flag, AM_Type, AM_MacId, AM_RecId, AM_UserId, AM_DeleteFlag) values " +
                "(@p0, 'S8 Worker', 0, 0, 'A', '', 0, 0, 0, 'F'), (@p1, 'S8 Jobwork Purchase', 0, 0, 'A', '', 0, 0, 0, 'F'), (@p2, 'S8 TDS', @p3, 0, 'A', '', 0, 0, 0, 'F')", Worker, JobAcc, TdsAcc, TdsGrp);
            // the jobwork purchase account is marked 'J' (as the direct expense lists pick it)
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CtPerson1, AD_CtPerson2, AD_City, AD_Transport, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5) values " +
                "(@p0, '', '', 'Surat', '', 'F', 'F', 'F', 'F', 'F'), (@p1, '', 'J', '', '', 'F', 'F', 'F', 'F', 'F'), (@p2, '', '', '', '', 'F', 'F', 'F', 'F', 'F')", Worker, JobAcc, TdsAcc);
            // the other numeric columns as the account screen's save leaves them
            foreach (var t in new[] { "account_master|AM_AccId", "account_detail|AD_AccId" })
            {
                // Each entry names a table and its key column, separated by "|".
                var p = t.Split('|');
                // group_concat yields a single "col = ifnull(col, 0), ..." clause over the table's
                // numeric columns.
                var cols = Convert.ToString(TestDb.Scalar("select group_concat(concat(column_name, ' = ifnull(', column_name, ', 0)')) from information_schema.columns where table_schema = database() and table_name = @p0 and data_type in ('decimal','int','tinyint','double')", p[0]));
                // Only null numeric columns of the three seeded accounts become 0; values already
                // set are kept.
                TestDb.Exec("update " + p[0] + " set " + cols + " where " + p[1] + " in (@p0, @p1, @p2)", Worker, JobAcc, TdsAcc);
            }
            // Adds an account with id 0 only when none exists, and Cleanup leaves it in place.
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_DeleteFlag) values (@p0, 'S8 Group', 'G', 0, 0, 0, 0, 'F')", Group);
            // The item sits under the group, which Fill_Bill picks in cmbGroup before it picks the
            // item.
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_Flag, IM_GrpNo, IM_MacId, IM_RecId, IM_UserId, IM_ReOrderLevel, IM_PRate1, IM_DeleteFlag) values (@p0, 'S8 Grey', 'I', @p1, 0, 0, 0, 0, 0, 'F')", Item, Group);
        }

        public void Dispose()
        {
            Cleanup();
            Program.oGlobal.jobworkpurchaseAcc = oldJobAcc;
        }

        static void Cleanup()
        {
            // Closes every bill screen and purchase list, so a later test finds none of them open
            // with old data.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmJobworkPurchaseDALLALIANew || f is frmJobworkPurchaseNewVALVIVEL || f is frmJobworkPurchaseNewVELLAVAN || f is frmJobworkPurchaseJobNew || f is frmJobworkPurchaseSOLMEREXNew || f is frmJobworkPurZENVOBEXNew || f is frmJobworkPurchaseZENVOBEXNew || f is frmJobworkPurchaseMATList).ToList())
                f.Close();
            // References and lines are deleted through the worker's bills before the bills, then
            // the stock references, accounts and items.
            TestDb.Exec("delete from reference where R_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from purchase_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from stock_reference where SR_AccId = @p0", Worker);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1, @p2)", Worker, JobAcc, TdsAcc);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2)", Worker, JobAcc, TdsAcc);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Group, Item);
        }

        /// <summary>Fills the bill of process P1 with one line of 2 pcs at 50 and hands over the
        /// purchase that Set_DataObject made of it, as btnSave_Click does past the licence check.</summary>
        static ABM6_Invoice.Defination.Purchase Fill_Bill(Form entry, string billNo)
        {
            entry.Show();
            Application.DoEvents();
            // Each screen's Activated handler is named after its type, e.g.
            // frmJobworkPurchaseJobNew_Activated.
            FormsDriver.Click(entry, entry.GetType().Name + "_Activated");
            var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstCustomer");
            cust.SelId = (int)Worker; cust.SelText = "S8 Worker";
            // Setting SelId and SelText does not raise the selection event, so its handler is
            // called here.
            FormsDriver.Call(entry, "alstCustomer_SelIndexChanged");
            foreach (var d in new[] { "dtpDate", "dtpChallanDate", "dtpLrDate" })
                FormsDriver.Get<DateTimePicker>(entry, d).Value = Day;
            FormsDriver.Get<TextBox>(entry, "txtSuffix").Text = "P1";
            // txtInvoiceNo and txtPurchaseInvNo both take the bill number; the stored IM_CustRefNo
            // is checked against it.
            FormsDriver.Get<TextBox>(entry, "txtInvNo").Text = "1";
            FormsDriver.Get<TextBox>(entry, "txtInvoiceNo").Text = billNo;
            FormsDriver.Get<TextBox>(entry, "txtPurchaseInvNo").Text = billNo;
            FormsDriver.Pick(FormsDriver.Get<ComboBox>(entry, "cmbGroup"), Group);
            var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(entry, "alstItem");
            item.SelId = (int)Item; item.SelText = "S8 Grey";
            FormsDriver.Get<TextBox>(entry, "txtPcs").Text = "2";
            // 2 pieces at 50 give the bill amount of 100 that Assert_Saved_And_Listed expects.
            FormsDriver.Get<TextBox>(entry, "txtRate").Text = "50";
            FormsDriver.Click(entry, "btnAdd_Click");
            // Set_DataObject fills ObjInvoice from the controls; the result is what the save
            // receives.
            FormsDriver.Call(entry, "Set_DataObject");
            var bill = FormsDriver.Get<ABM6_Invoice.Defination.Purchase>(entry, "ObjInvoice");
            // Marks the purchase as a new record, as a save of a new bill would.
            bill.SaveFlag = "New"; bill.WhereCondition = "";
            return bill;
        }

        static ABM6_Invoice.DataLayer.PurchaseDL DL(Form entry)
        {
            // The data layer the screen itself saves with.
            return FormsDriver.Get<ABM6_Invoice.DataLayer.PurchaseDL>(entry, "ObjPurchaseDL");
        }

        /// <summary>The saved bill holds the worker's line and the jobwork purchase list of its
        /// process shows it.</summary>
        static void Assert_Saved_And_Listed(long id, string billNo, string suffix = "P1")
        {
            Assert.True(id > 0, FormsDriver.Said());
            // Suffix, bill number, purchase account and amount 2 × 50 = 100.000 are read back in
            // one concatenated string.
            Assert.Equal(suffix + "|" + billNo + "|" + JobAcc + "|100.000", TestDb.Scalar("select concat(IM_Suffix, '|', IM_CustRefNo, '|', IM_SalesAccId, '|', IM_BillAmt) from purchase_master where IM_Id = @p0", id));
            Assert.Equal("2.000|50.000", TestDb.Scalar("select concat(IT_Pcs, '|', IT_Rate) from purchase_transaction where IT_Id = @p0 and IT_ItemId = @p1", id, Item));
            // The list is filtered by the bill's suffix, and the bill is expected in its first
            // row, with the worker's name in column 4.
            var list = new frmJobworkPurchaseMATList { Suffix = suffix };
            list.Show();
            Application.DoEvents();
            var grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
            Assert.Equal(id.ToString(), grid[0, 0].Value.ToString());
            Assert.Equal("S8 Worker", grid[4, 0].Value.ToString());
            list.Close();
            // Nothing about the save or the list may have shown a message.
            Assert.Equal("", FormsDriver.Said());
        }

        /// <summary>The screens whose save takes the year btnSave_Click sets.</summary>
        static long Save_With_Year(Form entry, string billNo, bool belsarex = false)
        {
            var bill = Fill_Bill(entry, billNo);
            // Supplies the user and year that btnSave_Click sets before these screens' saves.
            bill.UserId__IM_UserId = Program.UserId; bill.Year__IM_Year = Program.CurrentYear;
            // belsarex selects Save_InJobworkForBELSAREX; otherwise Save_InJobworkForQuadalio is
            // used.
            return belsarex ? DL(entry).Save_InJobworkForBELSAREX(bill) : DL(entry).Save_InJobworkForQuadalio(bill);
        }

        [Fact]
        public void Dallalia_jobwork_purchase_saves_a_bill_that_the_jobwork_purchase_list_shows()
        {
            Assert_Saved_And_Listed(Save_With_Year(new frmJobworkPurchaseDALLALIANew { Suffix = "P1" }, "S8D-1"), "S8D-1");
        }

        [Fact]
        public void Job_jobwork_purchase_saves_a_bill_that_the_jobwork_purchase_list_shows()
        {
            Assert_Saved_And_Listed(Save_With_Year(new frmJobworkPurchaseJobNew(), "S8J-1"), "S8J-1");
        }

        /// <summary>The Job bill keeps its entry when its window is activated again (its
        /// activation cleared the controls and the lines each time).</summary>
        [Fact]
        public void Job_jobwork_purchase_keeps_its_entry_when_activated_again()
        {
            var entry = new frmJobworkPurchaseJobNew();
            Fill_Bill(entry, "S8J-2");
            FormsDriver.Click(entry, "frmJobworkPurchaseJobNew_Activated");
            // Row 1 column 4 holds the added line's item id, which must survive the second
            // Activated.
            Assert.Equal(Item.ToString(), Convert.ToString(FormsDriver.Get<DataGridView>(entry, "dataGridView1")[4, 1].Value));
            Assert.Equal("S8J-2", FormsDriver.Get<TextBox>(entry, "txtPurchaseInvNo").Text);
        }

        /// <summary>Deleting the Job bill's line (answered Yes) leaves totals without it (they were
        /// recalculated while the line was still in the grid).</summary>
        [Fact]
        public void Job_jobwork_purchase_totals_drop_the_deleted_line()
        {
            var entry = new frmJobworkPurchaseJobNew();
            Fill_Bill(entry, "S8J-3");
            var grid = FormsDriver.Get<DataGridView>(entry, "dataGridView1");
            DataGridViewRow line = grid.Rows[1];
            // The delete confirmation is answered Yes; finally resets the answer, so later tests
            // are not answered automatically.
            MessageBoxes.Answer = DialogResult.Yes;
            try
            {
                // as the grid deletes a row: the deleting event, the removal, the deleted event
                FormsDriver.Call(entry, "dataGridView1_UserDeletingRow", grid, new DataGridViewRowCancelEventArgs(line));
                grid.Rows.Remove(line);
                FormsDriver.Call(entry, "dataGridView1_UserDeletedRow", grid, new DataGridViewRowEventArgs(line));
            }
            finally { MessageBoxes.Answer = DialogResult.None; }
            // The last row holds the totals, and with the single line deleted column 35 must read
            // 0.
            Assert.Equal(0.0, Convert.ToDouble(grid[35, grid.Rows.Count - 1].Value));
        }

        [Fact]
        public void Zenvobex_jobwork_stock_in_purchase_saves_a_bill_that_the_jobwork_purchase_list_shows()
        {
            // (its bills always take the suffix "S" of stock in)
            var entry = new frmJobworkPurZENVOBEXNew();
            // This screen saves with Save_InJobwork and is checked under suffix "S" instead of P1.
            Assert_Saved_And_Listed(DL(entry).Save_InJobwork(Fill_Bill(entry, "S8Z-1")), "S8Z-1", "S");
        }

        [Fact]
        public void Zenvobex_jobwork_purchase_saves_a_bill_that_the_jobwork_purchase_list_shows()
        {
            // (its bill takes a TDS account of the TDS group and a 'J' account of direct expenses)
            long id, tds = Program.oGlobal.GrpTdsGroup, exp = Program.oGlobal.GrpDirectExp;
            // The TDS group is set to TdsAcc's group and direct expenses to 0, the group of the
            // 'J' account JobAcc.
            Program.oGlobal.GrpTdsGroup = TdsGrp; Program.oGlobal.GrpDirectExp = 0;
            try { id = Save_With_Year(new frmJobworkPurchaseZENVOBEXNew(), "S8X-1", true); }
            finally { Program.oGlobal.GrpTdsGroup = tds; Program.oGlobal.GrpDirectExp = exp; }
            Assert_Saved_And_Listed(id, "S8X-1");
            // The bill stores the TDS account picked from the TDS group in IM_OrderId.
            Assert.Equal(TdsAcc.ToString(), TestDb.Scalar("select IM_OrderId from purchase_master where IM_Id = @p0", id).ToString());
        }

        /// <summary>Returning to a half-filled ZENVOBEX bill (its Activated runs again) keeps the
        /// supplier's bill number typed and the line added.</summary>
        [Fact]
        public void Zenvobex_bills_keep_their_entry_when_activated_again()
        {
            // Both ZENVOBEX bill screens are checked in turn, and each is closed before the next.
            foreach (var entry in new Form[] { new frmJobworkPurZENVOBEXNew(), new frmJobworkPurchaseZENVOBEXNew() })
            {
                Fill_Bill(entry, "S8R-1");
                FormsDriver.Click(entry, entry.GetType().Name + "_Activated");
                // The supplier's bill number typed before the second Activated is still there.
                Assert.Equal("S8R-1", FormsDriver.Get<TextBox>(entry, "txtPurchaseInvNo").Text);
                Assert.Equal(Item.ToString(), Convert.ToString(FormsDriver.Get<DataGridView>(entry, "dataGridView1")[4, 1].Value));
                entry.Close();
            }
        }

        /// <summary>A ZENVOBEX bill made from two challans lists the lines of both in challan order,
        /// numbered on, with their fractional metres.</summary>
        [Fact]
        public void Zenvobex_bills_from_two_challans_list_the_lines_of_both()
        {
            foreach (var entry in new Form[] { new frmJobworkPurZENVOBEXNew(), new frmJobworkPurchaseZENVOBEXNew() })
            {
                entry.Show();
                Application.DoEvents();
                // Two challans of 2 pieces each, with 2.5 and 3.5 metres, numbered "C2.5" and
                // "C3.5".
                var challans = new[] { 2.5, 3.5 }.Select(m => new ABM6_Challan.Defination.Challan
                {
                    CustomerId__IM_CustId = (int)Worker, CustName = "S8 Worker", Prefix__IM_Prefix = "", InvoiceNumber__IM_InvoiceNo = "",
                    ChallanNo__IM_ChallanNo = "C" + m, LRNo__IM_LRNo = "", ChallanDate__IM_ChallanDate = Day, LRDate__IM_LRDate = Day,
                    AgentName = "", Remarks1__IM_Remarks1 = "",
                    ItemDetail = new System.Collections.Generic.List<ABM6_Challan.ChallanTransaction>
                    {
                        new ABM6_Challan.ChallanTransaction { ItemId__IT_ItemId = (int)Item, ItemName = "S8 Grey", Pcs__IT_Pcs = 2, Mtrs__IT_Mtrs = m },
                    },
                }).ToList();
                FormsDriver.Said();
                // Fill_ControlsForInvoice builds the bill's lines from the challan list.
                FormsDriver.Call(entry, "Fill_ControlsForInvoice", challans);
                var grid = FormsDriver.Get<DataGridView>(entry, "dataGridView1");
                // Rows 1 and 2 hold the challans' lines numbered 1 and 2, with metres 2.5 and 3.5
                // in column 29.
                Assert.Equal("1|2.5 2|3.5", grid[0, 1].Value + "|" + grid[29, 1].Value + " " + grid[0, 2].Value + "|" + grid[29, 2].Value);
                Assert.Equal("", FormsDriver.Said());
                entry.Close();
            }
        }

        [Fact]
        public void Solmerex_jobwork_purchase_saves_a_bill_that_the_jobwork_purchase_list_shows()
        {
            Assert_Saved_And_Listed(Save_With_Year(new frmJobworkPurchaseSOLMEREXNew(), "S8S-1"), "S8S-1");
        }

        [Fact]
        public void Solmerex_jobwork_purchase_keeps_the_bill_dates_on_a_month_first_culture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // en-US reads dates month first; the bill must still carry 10 June 2024 for both
            // dates, not a day and month swapped.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                var bill = Fill_Bill(new frmJobworkPurchaseSOLMEREXNew(), "S8S-2");
                // Date and challan date are read from the object Set_DataObject filled.
                Assert.Equal(Day, bill.Date__IM_Date);
                Assert.Equal(Day, bill.ChallanDate__IM_ChallanDate);
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void Valvivel_jobwork_purchase_saves_a_bill_that_the_jobwork_purchase_list_shows()
        {
            long id;
            // The entry picks the second unit of the company's unit list by default.
            var units = Program.lstUnitMaster;
            Program.lstUnitMaster = new System.Collections.Generic.List<ABM6_Item.UnitMaster>
            {
                new ABM6_Item.UnitMaster { UnitID__UM_Id = 987966, UnitCode__UM_UnitCode = "MTR" },
                new ABM6_Item.UnitMaster { UnitID__UM_Id = 987967, UnitCode__UM_UnitCode = "PCS" },
            };
            var entry = new frmJobworkPurchaseNewVALVIVEL();
            // Saves through Save_InJobwork without setting the year, then checks the result after
            // the units are restored.
            try { id = DL(entry).Save_InJobwork(Fill_Bill(entry, "S8V-1")); }
            finally { Program.lstUnitMaster = units; }
            Assert_Saved_And_Listed(id, "S8V-1");
        }

        [Fact]
        public void Vellavan_jobwork_purchase_saves_a_bill_that_the_jobwork_purchase_list_shows()
        {
            var entry = new frmJobworkPurchaseNewVELLAVAN();
            // Also saved through Save_InJobwork and listed under suffix P1.
            Assert_Saved_And_Listed(DL(entry).Save_InJobwork(Fill_Bill(entry, "S8L-1")), "S8L-1");
        }
    }
}

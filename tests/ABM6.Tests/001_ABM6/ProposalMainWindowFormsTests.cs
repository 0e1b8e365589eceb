/*
 * Tests the path from a confirmed proposal to a saved sales order. The constructor clears rows
 * left by any earlier test and seeds the account tree, category, type and item. Save_Proposal
 * stores a proposal through ComplaintDL. The test then fills the proposal list, ticks that
 * proposal and generates an order. It checks the order screen's party and product, enters a
 * quantity and rate, and saves through the order's data layer. Last, it reads the stored order
 * rows back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.InquiryNew;
using ABM_6.Forms.Order;
using CMS_ComplaintNew.DataLayer;
using CMS_ComplaintNew.Defination;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The proposal list (menu Proposal List) and the sales order its "generate order" button opens:
    /// customer 989010 "Test Prop Shah" (group 989001) has a confirmed proposal for item 989020,
    /// engineer 989011 (group 989002), category 989 with type 9891.
    /// </summary>
    public class ProposalMainWindowFormsTests
    {
        /// <summary>
        /// Customer and Engineer lie inside the 989000 to 989099 range that the constructor clears
        /// from account_master.
        /// </summary>
        const long Customer = 989010, Engineer = 989011, Product = 989020;

        public ProposalMainWindowFormsTests()
        {
            FormsDriver.Open_Company();
            // These are the two group rows inserted below, under which the test customer and
            // engineer are placed.
            Program.oGlobal.GrpCustomer = 989001;
            Program.oGlobal.GrpEmployee = 989002;
            // Child rows go first because their deletes select ids from the master rows. Deleting
            // a master first would leave its children behind.
            TestDb.Exec("delete from order_transaction where IT_Id in (select IM_Id from order_master where IM_CustId = @p0)", Customer);
            TestDb.Exec("delete from order_master where IM_CustId = @p0", Customer);
            TestDb.Exec("delete from solution_master where sl_id in (select cm_id from comp_master where cm_custid = @p0)", Customer);
            TestDb.Exec("delete from comp_master where cm_custid = @p0", Customer);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Customer, Engineer);
            TestDb.Exec("delete from account_master where AM_AccId between 989000 and 989099");
            // A three-level tree: group 989000, then customer and staff groups, then the two
            // accounts (flag A) under them.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccCode, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag) values " +
                "(989000, 'TEST PROP', '', 'A', 0, 'G', 1, 'F'), (989001, 'Test Prop Customers', '', 'A', 989000, 'G', 2, 'F'), (989002, 'Test Prop Staff', '', 'L', 989000, 'G', 2, 'F'), " +
                "(989010, 'Test Prop Shah', 'TPS', 'A', 989001, 'A', 3, 'F'), (989011, 'Test Prop Engineer', 'TPE', 'L', 989002, 'A', 3, 'F')");
            TestDb.Exec("insert into account_detail (AD_AccId, AD_Area) values (989010, 'Athwa'), (989011, '')");
            TestDb.Exec("delete from comp_category where c_id = 989");
            TestDb.Exec("insert into comp_category (c_id, c_categoryname) values (989, 'Test Prop Software')");
            TestDb.Exec("delete from comp_type where ct_id = 9891");
            // Type 9891 is a 'P' type under category 989, matching the proposal's category and
            // type ids.
            TestDb.Exec("insert into comp_type (ct_id, ct_comptype, ct_Type, ct_categoryid) values (9891, 'Quotation', 'P', 989)");
            TestDb.Exec("delete from items where IM_ItemId = @p0", Product);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName) values (@p0, 'Test Prop Billing Software')", Product);
        }

        /// <summary>Saves a confirmed proposal through the proposal data layer as frmProposalNew does.</summary>
        static long Save_Proposal()
        {
            var proposal = new Cust_Comp
            {
                SaveFlag = "New", WhereCondition = "", Type__cm_type = "P", intype__cm_intype = "S",
                Prefix__cm_prefix = "P", No__cm_no = 1, CompNo__cm_compno = "1", ComplainNo__cm_complainno = "TP-989",
                Date__cm_date = new DateTime(2024, 6, 10), CustId__cm_custid = Customer, EnggId__cm_enggid = Engineer,
                MainEngId__cm_mainengid = Engineer, CategoryId__cm_categoryid = 989, CompTypeId__cm_comptypeid = 9891,
                productiid__cm_productiid = (int)Product, CompReport__cm_compreport = "Billing with GST",
                Remarks__cm_remarks = "Two users", Status__cm_status = "Confirmed", Year__cm_year = Program.CurrentYear,
            };
            // Carries the same engineer, confirmed status and type P as the proposal, dated on the
            // proposal's date.
            var solution = new solution_master
            {
                EnggId__sl_enggid = Engineer, TaskStatus__sl_taskstatus = "Confirmed", MasterStatus__sl_masterstatus = "Confirmed",
                AllocatedDate__sl_allocateddate = proposal.Date__cm_date, ReportNo__sl_reportno = "0", Type__sl_type = "P",
            };
            // Save returns the new proposal id. FormsDriver.Said() is the failure message.
            long id = new ComplaintDL(Program.MyCmp2, Program.oGlobal).Save(proposal, solution, "P");
            Assert.True(id > 0, FormsDriver.Said());
            return id;
        }

        [Fact]
        public void Confirmed_proposal_generates_a_sales_order_with_its_party_and_product()
        {
            long proposalId = Save_Proposal();
            frmProposalList list = new frmProposalList();
            list.Show();
            Application.DoEvents();
            frmSalesOrderIXTANIXNew order = null;
            try
            {
                // Calls the Activated handler directly; the rows read next depend on it having
                // filled dataGridView1.
                FormsDriver.Click(list, "frmProposalList_Activated");
                DataGridView dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                // Single fails if the saved proposal is missing or listed twice.
                DataGridViewRow row = dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["cm_id"].Value) == proposalId.ToString());
                // Ticks the first cell, which marks this proposal for btnGeneratePO_Click.
                row.Cells[0].Value = true;
                FormsDriver.Click(list, "btnGeneratePO_Click");
                // Exactly one sales order screen must be open after generating.
                order = Application.OpenForms.OfType<frmSalesOrderIXTANIXNew>().Single();
                Assert.Equal("", FormsDriver.Said());

                Assert.Equal((int)Customer, FormsDriver.Get<ObbeNix.ObbeNixGrid>(order, "alstCustomer").SelId);
                Assert.Equal("Test Prop Shah", FormsDriver.Get<ObbeNix.ObbeNixGrid>(order, "alstCustomer").SelText);
                DataGridView lines = FormsDriver.Get<DataGridView>(order, "dataGridView1");
                Assert.Equal(Product.ToString(), Convert.ToString(Assert.Single(lines.Rows.Cast<DataGridViewRow>()).Cells["ItemId"].Value));
                Assert.Equal("Test Prop Billing Software", Convert.ToString(lines["ItemName", 0].Value));
                lines["Qty", 0].Value = "2";
                lines["Rate", 0].Value = "1500";
                // Qty 2 at rate 1500 gives 3000, shown with two decimals.
                Assert.Equal("3000.00", FormsDriver.Get<TextBox>(order, "txtTotal").Text);
                FormsDriver.Get<DateTimePicker>(order, "dtpDate").Value = new DateTime(2024, 6, 15);

                // The save button stays behind the licence check (the test company has no
                // licence); the order is saved as the button would, through its data layer.
                FormsDriver.Click(order, "btnSave_Click");
                // Set_DataObject fills ObjOrder from the screen. It is saved as a new record with
                // no WhereCondition, as Save_Proposal does.
                Assert.Contains("Licence", FormsDriver.Said());
                FormsDriver.Call(order, "Set_DataObject");
                var o = FormsDriver.Get<IxveRix.Defination.Order>(order, "ObjOrder");
                o.SaveFlag = "New";
                o.WhereCondition = "";
                long id = FormsDriver.Get<IxveRix.DataLayer.OrderDL>(order, "ObjOrderDL").Save(o);
                Assert.True(id > 0, FormsDriver.Said());

                // IM_Type 'O' confirms the row is stored as an order.
                Assert.Equal(Customer, Convert.ToInt64(TestDb.Scalar("select IM_CustId from order_master where IM_Id = @p0 and IM_Type = 'O'", id)));
                // The proposal's complain number TP-989 becomes the order's customer reference.
                Assert.Equal("TP-989", TestDb.Scalar("select IM_CustRefNo from order_master where IM_Id = @p0", id));
                Assert.Equal(3000m, Convert.ToDecimal(TestDb.Scalar("select IM_BillAmt from order_master where IM_Id = @p0", id)));
                Assert.Equal(Product, Convert.ToInt64(TestDb.Scalar("select IT_ItemId from order_transaction where IT_Id = @p0", id)));
                // IT_RefId links the order line back to the proposal it came from.
                Assert.Equal(proposalId, Convert.ToInt64(TestDb.Scalar("select IT_RefId from order_transaction where IT_Id = @p0", id)));
                Assert.Equal(3000m, Convert.ToDecimal(TestDb.Scalar("select IT_SubTotal from order_transaction where IT_Id = @p0", id)));
            }
            finally
            {
                // order stays null if the test fails before the order screen is found.
                if (order != null) order.Close();
                list.Close();
            }
        }
    }
}

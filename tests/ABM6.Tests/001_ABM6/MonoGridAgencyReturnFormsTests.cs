/*
 * Checks that picking a customer and a supplier on the agency sales return lists the supplier's
 * open bill to that customer in the bill grid. The grid's own handler must then carry the totals
 * into its fixed rows. The constructor and Dispose both delete the bill and the two accounts, so
 * each test starts and ends without them. The test inserts the accounts and an uncleared reference
 * row, sets each party list's id and text by hand, and calls the selection handlers in order:
 * customer first, then supplier.
 */
using System;
using System.Windows.Forms;
using ABM_6.Forms.Invoice;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The agency sales return's bill grid under Mono: picking its customer and supplier (500001,
    /// 500002) lists the supplier's open bill 500010 to that customer, and the grid's own
    /// CellValueChanged handler copies its totals into row 1.
    /// </summary>
    public class MonoGridAgencyReturnFormsTests : IDisposable
    {
        const long Cust = 500001, Supp = 500002, Bill = 500010;

        /// <summary>
        /// Runs once before the first test of the class.
        /// </summary>
        static MonoGridAgencyReturnFormsTests() { MessageBoxes.CloseAll(); }

        public MonoGridAgencyReturnFormsTests()
        {
            FormsDriver.Open_Company();
            // Dispose is called here as well as after the test, removing rows a failed earlier run
            // may have left.
            Dispose();
        }

        public void Dispose()
        {
            TestDb.Exec("delete from reference where R_Id = @p0", Bill);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Cust, Supp);
        }

        [Fact]
        public void Picking_the_parties_of_an_agency_return_lists_the_suppliers_open_bills()
        {
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'MG Cust', 'A', 0, 'F'), (@p1, 'MG Supp', 'A', 0, 'F')", Cust, Supp);
            // An uncleared reference of 1500 debit from the supplier to the customer, the one bill
            // the grid should list.
            TestDb.Exec("insert into reference (R_Id, R_Type, R_No, R_AccId, R_Acc2Id, R_Amt, R_Sign, R_Date, R_Clear, R_ManualClear, R_MacId, R_RecId, R_UserId, R_RefId, R_AgentId) " +
                "values (@p0, 'IC', 'MG-1', @p1, @p2, 1500, 'D', '2024-06-01', 'F', 'F', 0, 0, 0, 0, 0)", Bill, Supp, Cust);
            var form = new frmSalesRetunAgencyNew();
            try
            {
                form.Show();
                Application.DoEvents();
                // The Activated handler is run by name so the form's setup runs without relying on
                // window activation.
                FormsDriver.Click(form, "frmSalesRetunAgencyNew_Activated");
                FormsDriver.Said();
                var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstCustParty");
                cust.SelId = (int)Cust;
                cust.SelText = "MG Cust";
                FormsDriver.Call(form, "alstCustomer_SelIndexChanged");
                var supp = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstSupplierParty");
                supp.SelId = (int)Supp;
                supp.SelText = "MG Supp";
                // Both selection handlers run in the order the screen uses, customer then
                // supplier, before the grid is read.
                FormsDriver.Call(form, "alstSupplierParty_SelIndexChanged");
                Assert.Equal("", FormsDriver.Said());
                var dg = FormsDriver.Get<DataGridView>(form, "DataGridView2");
                // Rows 0-2 fixed, the bill, the total row.
                Assert.Equal(5, dg.Rows.Count);
                Assert.Equal("MG-1", Convert.ToString(dg[4, 3].Value));
                Assert.Equal(1500d, Convert.ToDouble(dg[10, 3].Value));
                // With one bill of 1500, the total row 4 equals that bill's amount in column 10.
                Assert.Equal(1500d, Convert.ToDouble(dg[10, 4].Value));
                // The handler's copy of the totals into row 1.
                Assert.Equal("0", Convert.ToString(dg[12, 1].Value));
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }
    }
}

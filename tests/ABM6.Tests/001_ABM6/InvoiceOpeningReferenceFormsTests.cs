using System;
using System.Windows.Forms;
using ABM_6.Forms.Invoice;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The opening reference list of the sales invoices (frmInvoiceOpeningReference): customer
    /// 9873510 has an opening bill 9873511 of 1000, of which 400 came in.
    /// </summary>
    public class InvoiceOpeningReferenceFormsTests : IDisposable
    {
        const long Cust = 9873510, OpeningRef = 9873511;

        static InvoiceOpeningReferenceFormsTests() { MessageBoxes.CloseAll(); }

        public InvoiceOpeningReferenceFormsTests()
        {
            FormsDriver.Open_Company();
            Forget();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag, AM_OpeningFlag) values (@p0, 'Opening Ref Cust', 'A', 0, 'A', 3, 'F', 'F')", Cust);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", Cust);
            TestDb.Exec("insert into reference (R_Id, R_AccId, R_Amt, R_Type, R_No, R_Date, R_Year, R_Clear) values (@p0, @p1, 1000, 'IO', 'OB-9', '2024-04-01', '2024-2025', 'F')", OpeningRef, Cust);
            TestDb.Exec("insert into reference (R_Id, R_AccId, R_Amt, R_Type, R_RefType, R_RefId, R_Date, R_Clear) values (@p0, @p1, 400, 'R', 'IO', @p2, '2024-05-01', 'F')", OpeningRef + 1, Cust, OpeningRef);
        }

        public void Dispose() { Forget(); }

        static void Forget()
        {
            TestDb.Exec("delete from reference where R_AccId = @p0", Cust);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Cust);
            TestDb.Exec("delete from account_master where AM_AccId = @p0", Cust);
        }

        [Fact]
        public void Opening_bill_of_a_customer_is_listed_with_its_pending_amount()
        {
            // A company without invoice types (the list's type combo stays hidden).
            ClassLibrary1.INIAccess.INIWrite(ABM_6.Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "T");
            var form = new frmInvoiceOpeningReference();
            form.Show();
            FormsDriver.Click(form, "frmInvoiceOpeningReference_Activated");
            try
            {
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(form, "amPeriod");
                period.FromDate = new DateTime(2024, 4, 1);
                period.ToDate = new DateTime(2025, 3, 31);
                FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstFilter").SelId = (int)Cust;
                form.Fill_InviceGridView();
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                DataGridView dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(2, dg.Rows.Count);
                Assert.Equal("OB-9", dg["R_No", 0].Value.ToString());
                Assert.Equal(OpeningRef, Convert.ToInt64(dg["R_Id", 0].Value));
                Assert.Equal(400m, Convert.ToDecimal(dg["RcvdAmt", 0].Value));
                Assert.Equal(600m, Convert.ToDecimal(dg["PendAmt", 0].Value));
                Assert.Equal(1000m, Convert.ToDecimal(dg["R_AMt", 0].Value));
            }
            finally
            {
                form.Close();
                ClassLibrary1.INIAccess.INIDelete(ABM_6.Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption");
            }
        }
    }
}

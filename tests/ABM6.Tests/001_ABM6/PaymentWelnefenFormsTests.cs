using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Forms.Voucher;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Payment screens that settle a supplier's bills, audited: a payment saved
    /// against one pending bill of the grid (the code behind btnSave_Click's licence check).
    /// </summary>
    public class PaymentWelnefenFormsTests : IDisposable
    {
        const long Cash = 465101, Bank = 465102, Cust = 465103, Supp = 465104, Bill = 465001;
        static readonly DateTime Day = new DateTime(2024, 6, 3);

        static PaymentWelnefenFormsTests() { MessageBoxes.CloseAll(); }

        public PaymentWelnefenFormsTests()
        {
            FormsDriver.Open_Company();
            Dispose();
            var g = ABM_6.Program.oGlobal;
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (@p0, 'S10B Cash', 'A', @p1, 'F'), (@p2, 'S10B Bank', 'A', @p3, 'F'), (@p4, 'S10B Customer', 'A', @p5, 'F'), (@p6, 'S10B Supplier', 'A', @p7, 'F')",
                Cash, g.GrpCash, Bank, g.GrpBank, Cust, g.GrpCustomer, Supp, g.GrpSupplier);
            foreach (long a in new[] { Cash, Bank, Cust, Supp })
                TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", a);
            // One pending sale bill of the supplier to the customer, 100 unpaid.
            TestDb.Exec("insert into reference (R_Id, R_Type, R_No, R_Date, R_AccId, R_Acc2Id, R_AgentId, R_Amt, R_Sign, R_Clear, R_ManualClear, R_OrderId, R_RefId, R_MacId, R_RecId, R_UserId, R_RecordNo, R_SrNo) values (@p0, 'IS', 'S10B-1', @p1, @p2, @p3, 0, 100, 'C', 'F', 'F', 0, 0, 0, 0, 0, 0, 0)",
                Bill, new DateTime(2024, 5, 1), Supp, Cust);
        }

        public void Dispose()
        {
            const string ours = "(465101, 465102, 465103, 465104)";
            TestDb.Exec("delete from reference_transaction where R_AccId in " + ours);
            TestDb.Exec("delete from reference where R_AccId in " + ours);
            TestDb.Exec("delete from vouchers where V_AccId in " + ours);
            TestDb.Exec("delete from account_master where AM_AccId in " + ours);
            TestDb.Exec("delete from account_detail where AD_AccId in " + ours);
        }

        static Form Open(Type screen)
        {
            var form = (Form)Activator.CreateInstance(screen);
            form.Show();
            Application.DoEvents();
            FormsDriver.Click(form, screen.Name + "_Activated");
            FormsDriver.Said();
            return form;
        }

        static void Sel(Form form, string name, long id, string text)
        {
            object list = FormsDriver.Get<object>(form, name);
            list.GetType().GetProperty("SelId").SetValue(list, (int)id);
            list.GetType().GetProperty("SelText").SetValue(list, text);
        }

        static void Said_nothing()
        {
            string said = FormsDriver.Said();
            Assert.True(said == "", said);
        }

        /// <summary>Supplier and customer picked, the pending bill read into the grid, 40 paid on it,
        /// saved; the payment's bill reference points at the bill.</summary>
        static void Paid_against_the_bill(Type screen, string date, string save, string[] saveArgs)
        {
            var f = Open(screen);
            try
            {
                FormsDriver.Get<DateTimePicker>(f, date).Value = Day;
                Sel(f, "alstSupp", Supp, "S10B Supplier");
                Sel(f, "alstCustomer", Cust, "S10B Customer");
                FormsDriver.Call(f, "Read_PendingBill");
                Said_nothing();
                var gv = FormsDriver.Get<DataGridView>(f, "dataGridView1");
                var row = gv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == Bill.ToString());
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbBank"), Bank);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(f, "cmbCash"), Cash);
                gv[16, row.Index].Value = "40";
                FormsDriver.Get<TextBox>(f, "txtBankAmt").Text = "40";
                Said_nothing();
                FormsDriver.Call(f, "Set_DataObject");
                Said_nothing();
                object dl = FormsDriver.Get<object>(f, "ObjPYMTAgencyDL");
                object[] args = saveArgs.Select(n => FormsDriver.Get<object>(f, n)).ToArray();
                long id = Convert.ToInt64(dl.GetType().GetMethods().First(m => m.Name == save && m.GetParameters().Length == args.Length).Invoke(dl, args));
                Said_nothing();
                Assert.Equal(40m, Convert.ToDecimal(TestDb.Scalar("select V_Amt from vouchers where V_Id = @p0 and V_AccId = @p1", id, Bank)));
                Assert.Equal(40m, Convert.ToDecimal(TestDb.Scalar("select sum(R_Amt) from reference where R_Type = 'PYMT' and R_RefId = @p0 and R_RefType = 'IS'", Bill)));
            }
            finally { f.Close(); }
        }

        [Fact]
        public void Payment_WELNEFEN_settles_a_pending_bill_of_the_grid()
        {
            Paid_against_the_bill(typeof(frmPaymentWELNEFENNew1), "dtpDate", "SaveBRIBERIO", new[] { "ObjReceipt", "SaveFlag", "ObjreferenceMLst", "ObjreferenceDLst", "ObjreferenceCLst", "ObjreferenceGRLst" });
        }
    }
}

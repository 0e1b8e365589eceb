using System;
using System.Windows.Forms;
using ABM_6.Forms.Invoice;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Screens of Forms/Invoice other than the invoice entry screens: the line view of an entry
    /// (invoice 984201 with two lines) and the opening reference list (customer 984210 with an
    /// opening bill 984211 of 1000, of which 400 came in), the LR update screen of the MAT invoices
    /// (invoice 984220 of customer 984210, agent and haste 984221) and the SMS type picker.
    /// </summary>
    public class InvoiceOtherFormsTests
    {
        const long InvId = 984201, Cust = 984210, OpeningRef = 984211, LrInv = 984220, Agent = 984221;

        public InvoiceOtherFormsTests()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Cust, Agent);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Cust);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag, AM_OpeningFlag) values " +
                "(@p0, 'Test Cust OR', 'A', 0, 'A', 3, 'F', 'F'), (@p1, 'Test Agent OR', 'A', 0, 'A', 3, 'F', 'F')", Cust, Agent);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", Cust);
        }

        [Fact]
        public void Entry_lines_are_shown_in_serial_order()
        {
            TestDb.Exec("delete from invoice_transaction where IT_Id = @p0", InvId);
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_SrNo, IT_Pcs, IT_Rate) values (@p0, 2, 5, 20), (@p0, 1, 3, 10)", InvId);
            var form = new frmTranaction { Id = InvId, InvoiceNum = "T-1", InvDate = new DateTime(2024, 6, 5), AccName = "Test Cust", Amt = "160", TableName = "invoice_transaction" };
            form.Show();
            Application.DoEvents();
            try
            {
                DataGridView dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal(2, dg.Rows.Count);
                Assert.Equal(3m, Convert.ToDecimal(dg["IT_Pcs", 0].Value));
                Assert.Equal(5m, Convert.ToDecimal(dg["IT_Pcs", 1].Value));
                Assert.Equal("", FormsDriver.Said());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Opening_bill_is_listed_with_its_pending_amount()
        {
            TestDb.Exec("delete from reference where R_AccId = @p0", Cust);
            TestDb.Exec("insert into reference (R_Id, R_AccId, R_Amt, R_Type, R_No, R_Date, R_Year, R_Clear) values (@p0, @p1, 1000, 'IO', 'OB-1', '2024-04-01', '2024-2025', 'F')", OpeningRef, Cust);
            TestDb.Exec("insert into reference (R_Id, R_AccId, R_Amt, R_Type, R_RefType, R_RefId, R_Date, R_Clear) values (@p0, @p1, 400, 'R', 'IO', @p2, '2024-05-01', 'F')", OpeningRef + 1, Cust, OpeningRef);
            var form = new frmOpeningReferenceList();
            form.Show();
            Application.DoEvents();
            try
            {
                form.FillGV(new InvoiceFilter { FromDate = new DateTime(2024, 4, 1), ToDate = new DateTime(2025, 3, 31), CustId = Cust, InvoiceNo = "", AmountFrom = -1, AmountTo = -1 });
                DataGridView dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
                Assert.Equal("OB-1", dg["R_No", 0].Value.ToString());
                Assert.Equal(400m, Convert.ToDecimal(dg["RcvdAmt", 0].Value));
                Assert.Equal(600m, Convert.ToDecimal(dg["PendAmt", 0].Value));
            }
            finally { form.Close(); }
        }
   
        [Fact]
        public void Lr_number_of_a_mat_invoice_is_updated()
        {
            TestDb.Exec("delete from invoice_master where IM_Id = @p0", LrInv);
            TestDb.Exec("insert into invoice_master (IM_Id, IM_CustId, IM_AgentId, IM_HasteId, IM_InvoiceNo, IM_Date, IM_LRDate, IM_BillAmt) " +
                "values (@p0, @p1, @p2, @p2, 'M-5', '2024-06-05', '2024-06-05', 500)", LrInv, Cust, Agent);
            // A saved invoice has every number set: the read parses each one.
            string zeros = (string)TestDb.Scalar("select group_concat(concat(column_name, '=coalesce(', column_name, ',0)')) from information_schema.columns " +
                "where table_schema = database() and table_name = 'invoice_master' and data_type in ('decimal', 'int', 'tinyint', 'bigint', 'double', 'float')");
            TestDb.Exec("update invoice_master set " + zeros + " where IM_Id = @p0", LrInv);
            var form = new frmMATUpdateLRNo { ItemId = LrInv };
            form.Show();
            Application.DoEvents();
            try
            {
                Assert.Equal("M-5", FormsDriver.Get<TextBox>(form, "txtInvoiceNo").Text);
                FormsDriver.Get<TextBox>(form, "txtLrNo").Text = "LR-88";
                FormsDriver.Get<TextBox>(form, "txtTempo").Text = "Tempo 7";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Lr No Successfully Updated", FormsDriver.Said());
            }
            finally { form.Close(); }
            Assert.Equal("LR-88", TestDb.Scalar("select IM_LRNo from invoice_master where IM_Id = @p0", LrInv));
            Assert.Equal("Tempo 7", TestDb.Scalar("select IM_OtherRef from invoice_master where IM_Id = @p0", LrInv));
        }

        [Fact]
        public void Ticked_sms_type_is_handed_back_with_its_text()
        {
            string ini = ABM_6.Program.oGlobal.CompanyIni;
            ClassLibrary1.INIAccess.INIWrite(ini, "SMS", "InvDueC", "DueBill,T,Bill due###Agent: bill due");
            var form = new frmsms();
            form.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Equal(new[] { "DueBill" }, form.Item);
                Assert.Equal(new[] { "Bill due" }, form.SMSDescription);
                Assert.Empty(form.ItemA);
            }
            finally
            {
                form.Close();
                ClassLibrary1.INIAccess.INIWrite(ini, "SMS", "InvDueC", "");
            }
        }

        [Fact]
        public void Sms_dialog_offers_the_lr_template_when_the_due_one_is_empty()
        {
            string ini = ABM_6.Program.oGlobal.CompanyIni;
            ClassLibrary1.INIAccess.INIWrite(ini, "SMS", "InvDueC", "");
            ClassLibrary1.INIAccess.INIWrite(ini, "SMS", "InvLRC", "L.R.,T,LR #5 sent###Agent: LR sent");
            var form = new frmsms();
            form.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Equal("", FormsDriver.Said());
                Assert.Equal(new[] { "L.R." }, form.Item);
                Assert.Equal(new[] { "LR #5 sent" }, form.SMSDescription);
            }
            finally
            {
                form.Close();
                ClassLibrary1.INIAccess.INIWrite(ini, "SMS", "InvLRC", "");
            }
        }
    }
}

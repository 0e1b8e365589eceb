using System;
using System.Data;
using System.Windows.Forms;
using ABM_6.Forms.Voucher;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The voucher and process screens: a debit note of 400 from account
    /// 987001 (debit) to 987002 (credit) filled into its screen and saved through the screen's own
    /// objects, then found by the debit note list; the save button stays behind the licence check.
    /// And the bank split dialog of the receipt and payment screens: receipt 987101 already has a
    /// cheque of 300 (type RCPTD); the dialog loads it, takes one more cheque and hands both back.
    /// And the photo expense screen of a jobwork: a line of 4 at 12.5 added on the screen is saved
    /// as an extra line (50) of jobwork 987201.
    /// </summary>
    public class VoucherProcessFormsTests
    {
        const long Debit = 987001, Credit = 987002, RcptId = 987101, JobId = 987201;

        public VoucherProcessFormsTests()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from vouchers where V_Id in (select V_Id from (select V_Id from vouchers where V_AccId in (@p0, @p1)) x)", Debit, Credit);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Debit, Credit);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo) values (@p0, 'Debit Note Party', @p0), (@p1, 'Debit Note Purchase', @p1)", Debit, Credit);
            // The party's GST state decides the tax split; without it the screen refuses the party.
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Debit);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_AgentId1, AD_RateListId, AD_TransportId, AD_GStateCode) values (@p0, @p0, @p0, @p0, '27')", Debit);
            // The company's grid layouts: the note's allocation grid (25 columns, as its code reads
            // them) and the list's columns.
            var cols = new string[25];
            for (int i = 0; i < 25; i++) cols[i] = "C" + i;
            Layout("DebitNoteNew", cols);
            Layout("DBDebitNoteList", "V_VchNo", "V_Date", "DebitAccountName", "CreditAccountName", "V_Amt", "V_onAccAmt");
        }

        static void Layout(string section, params string[] cols)
        {
            string ini = ABM_6.Program.MyCmp2.CompanyINI;
            ClassLibrary1.INIAccess.INIWrite(ini, section, "NoOfCols", cols.Length.ToString());
            for (int i = 0; i < cols.Length; i++)
                ClassLibrary1.INIAccess.INIWrite(ini, section, "C" + i.ToString("00") + "_Name", cols[i] + "," + cols[i] + ",T,60,1,1");
        }

        [Fact]
        public void Debit_note_saved_on_its_screen_is_listed()
        {
            var form = new DebitNoteNew();
            form.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(form, "DebitNoteNew_Activated");
                if (FormsDriver.Get<TextBox>(form, "txtRcptNo").Text.Length == 0)
                    FormsDriver.Get<TextBox>(form, "txtRcptNo").Text = "1";
                ObbeNix.ObbeNix dr = FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstDebit");
                dr.SelId = (int)Debit; dr.SelText = "Debit Note Party";
                ObbeNix.ObbeNix cr = FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstCredit");
                cr.SelId = (int)Credit; cr.SelText = "Debit Note Purchase";
                FormsDriver.Get<TextBox>(form, "txtAmt").Text = "400";
                FormsDriver.Get<TextBox>(form, "txtRemarks").Text = "test debit note";
                FormsDriver.Call(form, "Set_DataObject");
                long id = FormsDriver.Get<ABM6_Voucher.DataLayer.DebitNoteDL>(form, "ObjDebitNoteDL")
                    .Save(FormsDriver.Get<ABM6_Voucher.DebitNote>(form, "ObjDebitNote"), "New",
                          FormsDriver.Get<System.Collections.Generic.List<ABM6_reference.referenceM>>(form, "ObjreferenceMLst"));
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.True(id > 0);
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_Id = @p0 and V_AccId = @p1 and V_Type = 'Debit' and V_Amt = 400", id, Debit)));
            }
            finally { if (!form.IsDisposed) form.Close(); }

            var list = new DebitNoteList();
            list.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(list, "DebitNoteList_Activated");
                FormsDriver.Call(list, "FillGV");
                DataTable dt = FormsDriver.Get<DataTable>(list, "dt");
                Assert.Contains(dt.Select(), r => Convert.ToInt64(r["V_AccId"]) == Debit && Convert.ToInt64(r["CreditAccountId"]) == Credit);
                Assert.Equal("Debit Note Party", FormsDriver.Get<DataGridView>(list, "dataGridView1")["DebitAccountName", 0].Value);
                // The list then writes its totals into the bound grid's new row, which Mono's
                // DataGridView refuses (NullReferenceException in DataColumnPropertyDescriptor), so
                // the list's messages are not checked here.
                FormsDriver.Said();
            }
            finally { if (!list.IsDisposed) list.Close(); }
        }

        [Fact]
        public void Bank_split_loads_saved_cheques_and_hands_back_the_new_one()
        {
            TestDb.Exec("delete from reference_details where RD_Id = @p0", RcptId);
            TestDb.Exec("insert into reference_details (RD_Id, RD_SrNo, RD_Type, RD_Date, RD_Amt, RD_Amt1, RD_Amt2, RD_Remarks, RD_RefType, RD_ChqNo) " +
                "values (@p0, 1, 'RCPTD', '2024-06-03', 300, 0, 0, 'first', 'Z', '111222')", RcptId);
            var form = new ABM_6.frmBankAmt { SaveFlag = "Edit", Id = RcptId, Type = "RCPTD" };
            form.Show();
            Application.DoEvents();
            try
            {
                Assert.Equal(300.0, form.TotalAmt);
                FormsDriver.Get<TextBox>(form, "txtChqno").Text = "333444";
                FormsDriver.Get<TextBox>(form, "txtAmt").Text = "200";
                FormsDriver.Click(form, "btnAdd_Click");
                Assert.Equal(500.0, form.TotalAmt);
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Equal(2, form.lstRefD.Count);
                Assert.Equal("111222", form.lstRefD[0].ChqNo__RD_ChqNo);
                Assert.Equal(RcptId, form.lstRefD[0].Id__RD_Id);
                Assert.Equal("333444", form.lstRefD[1].ChqNo__RD_ChqNo);
                Assert.Equal(200.0, form.lstRefD[1].Amt__RD_Amt);
                Assert.Equal("RCPTD", form.lstRefD[1].Type__RD_Type);
                Assert.Equal("", FormsDriver.Said());
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        [Fact]
        public void Photo_expense_line_added_on_the_screen_is_saved_for_the_jobwork()
        {
            TestDb.Exec("delete from jobwork_transaction where IT_Id = @p0", JobId);
            var cols = new string[19];
            for (int i = 0; i < 19; i++) cols[i] = "C" + i;
            Layout("JobworkOutManualNew", cols);
            var form = new ABM_6.Forms.Process.frmPhotoExpense { ItemId = JobId };
            form.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(form, "frmPhotoExpense_Activated");
                ObbeNix.WeldanoItemListGrid item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(form, "alstManual");
                item.SelId = 987202; item.SelText = "Photography";
                FormsDriver.Get<TextBox>(form, "txtManualMtrs").Text = "4";
                FormsDriver.Get<TextBox>(form, "txtManualRate").Text = "12.5";
                FormsDriver.Click(form, "btnManualAdd_Click");
                FormsDriver.Click(form, "btnSave_Click");
                string said = FormsDriver.Said();
                Assert.True(said == "Rate Successfully Updated ", said);
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from jobwork_transaction where IT_Id = @p0 and IT_ItemId = 987202 and IT_RMExtra1 = 'E' and IT_RMExtra2 = 'T' and IT_Mtrs = 4 and IT_SubTotal = 50", JobId)));
            }
            finally { if (!form.IsDisposed) form.Close(); }
        }
    }
}

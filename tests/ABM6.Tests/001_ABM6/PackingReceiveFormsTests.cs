using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Process;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The packing receive (Jobwork > Verification Process > Show > Receive, frmjobworkInPackingNewImages)
    /// on a packing challan of PACKING OUT NEW (frmjobworkPackingOutNew) and the packing in list that
    /// shows what it received and deletes it: worker 893001, packing in account 893002 (prefix JI-P), items 893011 and 893012.
    /// </summary>
    public class PackingReceiveFormsTests : IDisposable
    {
        const long Worker = 893001, InAcc = 893002, Item = 893011, Item2 = 893012;
        readonly long savedProcess3InAcc;

        public PackingReceiveFormsTests()
        {
            FormsDriver.Open_Company();
            savedProcess3InAcc = Program.oGlobal.Process3InAcc;
            Dispose();
            Program.oGlobal.Process3InAcc = InAcc;
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values (@p0, 'Test PR Packer', 0, 'A', '', 'F'), (@p1, 'Test PR Packing In', 0, 'A', '', 'F')", Worker, InAcc);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_CtPerson1) values (@p0, 'Surat', ''), (@p1, 'Surat', 'JI-P')", Worker, InAcc);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Flag, IM_DeleteFlag) values (@p0, 'Test PR Saree', 0, 'I', 'F'), (@p1, 'Test PR Dupatta', 0, 'I', 'F')", Item, Item2);
            Zero_Numbers("account_master", "AM_AccId between 893001 and 893002");
            Zero_Numbers("account_detail", "AD_AccId between 893001 and 893002");
            Zero_Numbers("items", "IM_ItemId between 893011 and 893012");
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
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmjobworkPackingOutNew || f is frmjobworkOutForPackingListImages || f is frmjobworkInPackingNewImages || f is frmJobworkPackingInList).ToList())
                f.Close();
            Program.oGlobal.Process3InAcc = savedProcess3InAcc;
            TestDb.Exec("delete from stock_master where S_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_CustId = @p0)", Worker);
            TestDb.Exec("delete from jobwork_master where IM_CustId = @p0", Worker);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Worker, InAcc);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Worker, InAcc);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Item, Item2);
        }

        static void Pick(Form form, string name, long id, string text)
        {
            object c = FormsDriver.Get<object>(form, name);
            c.GetType().GetProperty("SelId").SetValue(c, (int)id);
            c.GetType().GetProperty("SelText").SetValue(c, text);
        }

        [Fact]
        public void Packing_challan_is_received_with_its_lines_clears_shows_in_the_packing_in_list_and_its_delete_opens_it_again()
        {
            // The challan: 12 sarees and 8 dupattas, saved as its Save does behind the licence check.
            var outForm = new frmjobworkPackingOutNew();
            long outId;
            try
            {
                outForm.Show();
                Application.DoEvents();
                Pick(outForm, "alstCustParty", Worker, "Test PR Packer");
                Pick(outForm, "alstItem", Item, "Test PR Saree");
                FormsDriver.Get<TextBox>(outForm, "txtPcs").Text = "12";
                FormsDriver.Click(outForm, "btnAdd_Click");
                Pick(outForm, "alstItem", Item2, "Test PR Dupatta");
                FormsDriver.Get<TextBox>(outForm, "txtPcs").Text = "8";
                FormsDriver.Click(outForm, "btnAdd_Click");
                outId = outForm.Set_DataObject();
                Assert.True(outId > 0, FormsDriver.Said());
            }
            finally { outForm.Close(); }

            var list = new frmjobworkOutForPackingListImages();
            try
            {
                list.Show();
                Application.DoEvents();
                var dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["Id__IM_Id"].Value) == outId.ToString()).Cells["InvoiceNumber__IM_InvoiceNo"];
                FormsDriver.Said();
                FormsDriver.Click(list, "btnNew_Click");
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                var entry = Application.OpenForms.OfType<frmjobworkInPackingNewImages>().Single();
                // As the program runs them: the window's activation (its account and prefix), then the fill.
                FormsDriver.Click(entry, "frmjobworkInPackingNewImages_Activated");
                entry.Fill_DirectData_FromJobworkOut(outId);
                said = FormsDriver.Said();
                Assert.True(said == "", said);
                Assert.Equal("JI-P", FormsDriver.Get<TextBox>(entry, "txtPrefix").Text);
                Assert.Equal("Test PR Packer", FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstWorker").SelText);
                Assert.Equal("20", FormsDriver.Get<TextBox>(entry, "txtOutPcs").Text);
                Assert.Equal("20", FormsDriver.Get<TextBox>(entry, "txtPendingPcs").Text);
                Assert.Equal("20", FormsDriver.Get<TextBox>(entry, "txtCurrent").Text);
                // Saved as its Save does once the licence check has passed.
                FormsDriver.Call(entry, "Set_DataObject");
                var inv = FormsDriver.Get<Jobwork>(entry, "ObjInvoice");
                Assert.Equal(2, inv.InvoiceItemDetail.Count);
                Assert.Equal(20d, inv.InvQty);
                inv.SaveFlag = "New";
                inv.WhereCondition = "";
                Assert.True(FormsDriver.Get<JobworkDL>(entry, "ObjJobworkDL").SaveToJobInP3(inv) > 0, FormsDriver.Said());
                entry.Close();
            }
            finally { list.Close(); }
            Assert.Equal("T|T", TestDb.Scalar("select group_concat(IT_Cleared order by IT_SrNo separator '|') from jobwork_transaction where IT_Id = @p0", outId));

            var inList = new frmJobworkPackingInList();
            try
            {
                inList.Show();
                Application.DoEvents();
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                var row = FormsDriver.Get<DataGridView>(inList, "dataGridView1").Rows.Cast<DataGridViewRow>()
                    .Single(r => Convert.ToString(r.Cells["CustName"].Value) == "Test PR Packer");
                Assert.Equal(20d, Convert.ToDouble(row.Cells["TotalQty"].Value));
                // Its Delete, answered Yes, opens the challan's lines again.
                FormsDriver.Get<DataGridView>(inList, "dataGridView1").CurrentCell = row.Cells["CustName"];
                MessageBoxes.Answer = DialogResult.Yes;
                try { FormsDriver.Click(inList, "btnDelete_Click"); }
                finally { MessageBoxes.Answer = DialogResult.None; }
            }
            finally { inList.Close(); }
            Assert.Equal("F|F", TestDb.Scalar("select group_concat(IT_Cleared order by IT_SrNo separator '|') from jobwork_transaction where IT_Id = @p0", outId));
        }

        /// <summary>The receipt's four piece boxes carry the captions of their twin, the packing in entry.</summary>
        [Fact]
        public void Packing_receive_piece_boxes_are_captioned()
        {
            var entry = new frmjobworkInPackingNewImages();
            try
            {
                entry.Show();
                Application.DoEvents();
                var captions = new[] { "txtOutPcs", "txtRcvdPcs", "txtPendingPcs", "txtCurrent" }.Select(n =>
                {
                    TextBox box = FormsDriver.Get<TextBox>(entry, n);
                    return box.Parent.Controls.OfType<Label>().Where(l => l.Visible && l.Right <= box.Left && l.Top < box.Bottom && l.Bottom > box.Top).Select(l => l.Text).SingleOrDefault();
                });
                Assert.Equal("TotalPcs|Rcvd|Pending|Total", string.Join("|", captions));
            }
            finally { entry.Close(); }
        }
    }
}

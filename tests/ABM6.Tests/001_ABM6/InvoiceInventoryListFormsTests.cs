using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Invoice;
using ABM6_Invoice.Defination;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The inventory invoice list over the shared SalesInvoiceList layout: a list of two bills
    /// shows both (customer 595001, sales account 595002, item 595003; invoice numbers 59501..).
    /// </summary>
    public class InvoiceInventoryListFormsTests : IDisposable
    {
        const long Cust = 595001, SalesAcc = 595002, Item = 595003;

        static InvoiceInventoryListFormsTests() { MessageBoxes.CloseAll(); }

        bool iniWritten;

        public InvoiceInventoryListFormsTests()
        {
            FormsDriver.Open_Company();
            Dispose();
            // The list's invoice-type filter reads its types from the company INI unless this option hides it.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "T");
            iniWritten = true;
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_SubGrpNo, AM_MacId, AM_RecId, AM_UserId, AM_Opening, AM_Closing, AM_IsService, AM_DeleteFlag) " +
                "values (@p0, 'S10b Inv Cust', 'A', @p2, 0, 0, 0, 0, 0, 0, 0, 'F'), (@p1, 'S10b Inv Sales', 'A', @p3, 0, 0, 0, 0, 0, 0, 0, 'F')", Cust, SalesAcc, Program.oGlobal.GrpCustomer, Program.oGlobal.GrpSales);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_UserId, AD_City, AD_CtPerson1) values (@p0, 0, 'Surat', ''), (@p1, 0, '', '')", Cust, SalesAcc);
        }

        public void Dispose()
        {
            if (iniWritten) ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption");
            TestDb.Exec("delete from invoice_transaction where IT_Id in (select IM_Id from invoice_master where IM_CustId = @p0)", Cust);
            TestDb.Exec("delete from invoice_master where IM_CustId = @p0", Cust);
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Cust, SalesAcc);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Cust, SalesAcc);
        }

        /// <summary>Saves an inventory bill of one line (the sales account stands for agent and haste).</summary>
        static long Save_Bill(string no, string note)
        {
            var inv = new Invoice();
            inv.SaveFlag = "New";
            inv.WhereCondition = "";
            inv.Year__IM_Year = Program.CurrentYear;
            inv.Date__IM_Date = new DateTime(2024, 7, 1);
            inv.Prefix__IM_Prefix = "";
            inv.Suffix__IM_Suffix = "";
            inv.InvNo__IM_InvNo = int.Parse(no);
            inv.InvoiceNumber__IM_InvoiceNo = no;
            inv.CustomerId__IM_CustId = (int)Cust;
            inv.CashCredit__IM_CashCredit = "Credit";
            inv.SalesAccId__IM_SalesAccId = (int)SalesAcc;
            inv.AgentId__IM_AgentId = (int)SalesAcc;
            inv.HasteId__IM_HasteId = (int)SalesAcc;
            inv.BillAmt__IM_BillAmt = 100;
            inv.Note1__IM_Note1 = note;
            var line = new InvoiceTransaction();
            line.ItemId__IT_ItemId = (int)Item;
            line.Pcs__IT_Pcs = 1;
            line.Mtrs__IT_Mtrs = 10;
            inv.InvoiceItemDetail.Add(line);
            return Program.ObjInvoiceDL.Save_Inventory(inv);
        }

        [Fact]
        public void Inventory_list_of_two_bills_shows_both_with_their_note()
        {
            long first = Save_Bill("59501", "first"), second = Save_Bill("59502", "second");
            Assert.True(first > 9 && second > 9, FormsDriver.Said());

            var mdi = new Form { IsMdiContainer = true };
            mdi.Show();
            var list = new frmListInvoiceInventory { MdiParent = mdi };
            list.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(list, "frmListInvoiceInventory_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                period.FromDate = new DateTime(2024, 4, 1);
                period.ToDate = new DateTime(2025, 3, 31);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(list, "cmbsales"), SalesAcc);
                FormsDriver.Said();
                list.Fill_InviceGridView();
                string said = FormsDriver.Said();
                Assert.True(said == "", said);
                var dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                string notes = "";
                for (int i = 0; i < dg.Rows.Count; i++)
                    if (Convert.ToString(dg[8, i].Value) == "S10b Inv Cust") notes += Convert.ToString(dg[39, i].Value) + ";";
                Assert.Equal("first;second;", notes);
            }
            finally { list.Close(); mdi.Close(); }
        }

        /// <summary>With the copy-type popup off, Invoice prints a ticked bill in the report its type combo names.</summary>
        [Fact]
        public void Inventory_list_prints_a_ticked_bill_in_the_combo_type()
        {
            long id = Save_Bill("59503", "combo");
            Assert.True(id > 9, FormsDriver.Said());
            // The print takes only ticked rows with an LR number.
            TestDb.Exec("update invoice_master set IM_LRNo = 'L1' where IM_Id = @p0", id);
            // The company keeps one invoice type in the list's combo instead of the copy-type popup.
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "F");
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "1");
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceType0", "Original,Invoice");
            ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter", "20");
            var mdi = new Form { IsMdiContainer = true };
            mdi.Show();
            var list = new frmListInvoiceInventory { MdiParent = mdi };
            list.Show();
            Application.DoEvents();
            try
            {
                FormsDriver.Click(list, "frmListInvoiceInventory_Activated");
                var period = FormsDriver.Get<AmisysPeriodL.AmisysPeriodL>(list, "amPeriod");
                period.FromDate = new DateTime(2024, 4, 1);
                period.ToDate = new DateTime(2025, 3, 31);
                FormsDriver.Pick(FormsDriver.Get<ComboBox>(list, "cmbsales"), SalesAcc);
                FormsDriver.Said();
                list.Fill_InviceGridView();
                FormsDriver.Said();
                var dg = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                dg.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[2].Value) == id.ToString()).Cells[0].Value = true;
                FormsDriver.Get<CheckBox>(list, "chkPrintPreview").Checked = true;
                FormsDriver.Get<ComboBox>(list, "cmbInvoiceType").SelectedIndex = 0;
                FormsDriver.Said();
                list.Read_InvoiceData_ToPrintNew("Invoice");
                { string said = FormsDriver.Said(); Assert.True(said == "", said); }
                var viewer = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Namespace == "ABM_6.Reports.Master");
                Assert.Equal("Invoice.rpt", viewer.GetType().GetProperty("ReportName").GetValue(viewer));
                viewer.Close();
            }
            finally
            {
                list.Close();
                mdi.Close();
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount");
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceType0");
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption");
                ClassLibrary1.INIAccess.INIDelete(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter");
            }
        }
    }
}

using System;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Invoice;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The TORVAVO sales invoice entry: picking its tax type (987761) lists that type's invoice
    /// type (987762) and then the sales account of both (987765, prefix "TV"), which gives the
    /// bill its number; the bill for customer 987764 is saved with that chain.
    /// </summary>
    public class InvoiceTorvavoSession7bFormsTests : IDisposable
    {
        const long Tax = 987761, InvType = 987762, OtherTax = 987763, Cust = 987764, Sales = 987765, Item = 987766;
        const string LrNo = "S7B-TORV";

        static InvoiceTorvavoSession7bFormsTests()
        {
            MessageBoxes.CloseAll();
        }

        public InvoiceTorvavoSession7bFormsTests()
        {
            FormsDriver.Open_Company();
            Forget();
        }

        public void Dispose()
        {
            Forget();
        }

        static void Forget()
        {
            object id;
            while ((id = TestDb.Scalar("select IM_Id from invoice_master where IM_LRNo = @p0 limit 1", LrNo)) != null)
            {
                TestDb.Exec("delete from invoice_transaction where IT_Id = @p0", id);
                TestDb.Exec("delete from vouchers where V_Id = @p0 and V_EntryType = 'I'", id);
                TestDb.Exec("delete from reference where R_Id = @p0", id);
                TestDb.Exec("delete from invoice_master where IM_Id = @p0", id);
            }
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Cust, Sales);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Cust, Sales);
            TestDb.Exec("delete from z_taxtype where Z_Id in (@p0, @p1)", Tax, OtherTax);
            TestDb.Exec("delete from z_invoicetype where Z_Id = @p0", InvType);
        }

        [Fact]
        public void Torvavo_bill_is_saved_with_the_tax_type_invoice_type_and_sales_account_chain()
        {
            // The entry opens on the second tax type of the company: two are there at least.
            TestDb.Exec("insert into z_taxtype (Z_Flag, Z_Id, Z_InvType, z_taxtype) values ('Y', @p0, @p1, 'S7b Tax'), ('Y', @p2, '', 'S7b Other')", Tax, InvType.ToString(), OtherTax);
            TestDb.Exec("insert into z_invoicetype (Z_Id, Z_InvType) values (@p0, 'S7b Local')", InvType);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_SubGrpNo, AM_Type, AM_MacId, AM_RecId, AM_UserId, AM_Closing, AM_DeleteFlag) values (@p0, 'S7b Torv Cust', 'A', 0, 0, '', 0, 0, 0, 0, 'F'), (@p1, 'S7b Torv Sales', 'A', @p2, 0, '', 0, 0, 0, 0, 'F')", Cust, Sales, Program.oGlobal.GrpSales);
            // As the account screen saves them; the customer's agent, rate list and transport are "none": the account 0.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City, AD_Transport, AD_CtPerson1, AD_UserId, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5, AD_IsExportIGST, AD_CreditLimit, AD_Discount, AD_AgentId1, AD_AgentId2, AD_CreditDays, AD_HasteId, AD_PartyId, AD_TransportId, AD_CommRate, AD_TDSPer, AD_TaxPer, AD_InvTypeId, AD_Tax1AccId, AD_TaxTypeId, AD_RateListId) values (@p0, 'Surat', 'Road', '', 0, 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, 0, 30, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0), (@p1, '', '', 'TV', 0, 'F', 'F', 'F', 'F', 'F', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, @p3, 0, @p2, 0)", Cust, Sales, Tax, InvType);
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
            var entry = new frmInvoiceTORVAVONew();
            entry.Show();
            try
            {
                FormsDriver.Click(entry, "frmInvoiceTORVAVONew_Activated");
                // The tax type it opens on may be another test's, without sales accounts: its messages are not this bill's.
                FormsDriver.Said();
                // picked by its row: under Mono a long SelectedValue matches no row of the table's int column
                var taxType = FormsDriver.Get<ComboBox>(entry, "cmbtaxtype");
                for (int i = 0; i < taxType.Items.Count; i++)
                    if (Convert.ToInt64(((System.Data.DataRowView)taxType.Items[i])["Z_Id"]) == Tax) taxType.SelectedIndex = i;
                { string said = FormsDriver.Said(); Assert.True(said == "", said); }
                Assert.Equal(InvType.ToString(), FormsDriver.Get<ComboBox>(entry, "cmbInvType").SelectedValue.ToString());
                Assert.Equal(Sales.ToString(), FormsDriver.Get<ComboBox>(entry, "cmbSales").SelectedValue.ToString());
                Assert.Equal("TV", FormsDriver.Get<TextBox>(entry, "txtPrefix").Text);
                var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(entry, "alstcustomerNew");
                cust.SelId = (int)Cust;
                cust.SelText = "S7b Torv Cust";
                var item = FormsDriver.Get<ObbeNix.WeldanoItemListGrid>(entry, "alstItem");
                item.SelId = (int)Item;
                item.SelText = "S7b Torv Item";
                FormsDriver.Get<TextBox>(entry, "txtPcs").Text = "4";
                FormsDriver.Get<TextBox>(entry, "txtRate").Text = "30";
                FormsDriver.Get<ComboBox>(entry, "cmbPCSMtrs").Text = "PCS";
                FormsDriver.Get<TextBox>(entry, "txtLrNo").Text = LrNo;
                FormsDriver.Click(entry, "btnAdd_Click");
                // btnSave_Click past MyString.Validate_Date_License.
                FormsDriver.Call(entry, "Set_DataObject");
                { string said = FormsDriver.Said(); Assert.True(said == "", said); }
                var invoice = FormsDriver.Get<ABM6_Invoice.Defination.Invoice>(entry, "ObjInvoice");
                invoice.SaveFlag = "New";
                invoice.WhereCondition = "";
                Assert.True(Program.ObjInvoiceDL.Save(invoice) > 0, FormsDriver.Said());
            }
            finally { entry.Close(); }
            Assert.Equal(Sales + "|" + Tax + "|" + InvType + "|TV|120.000", Convert.ToString(TestDb.Scalar(
                "select concat_ws('|', IM_SalesAccId, IM_TaxTypeId, IM_InvoiceTypeId, IM_Prefix, IM_BillAmt) from invoice_master where IM_LRNo = @p0", LrNo)));
        }
    }
}

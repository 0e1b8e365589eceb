using System.Reflection;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.GInvoice;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The GST invoice entry's customer picker, raised as typing in it raises it: its ShowList
    /// hands the list the company and the customer group, its selection reaches the screen.
    /// </summary>
    public class SalesPickerWiringFormsTests
    {
        static SalesPickerWiringFormsTests() { MessageBoxes.CloseAll(); }

        [Fact]
        public void GInvoice_customer_picker_gets_company_and_reports_selection()
        {
            FormsDriver.Open_Company();
            var form = new frmGInvoiceNew();
            try
            {
                form.Show();
                Application.DoEvents();
                var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstcustomerNew");
                typeof(ObbeNix.ObbeNixGrid).GetMethod("OnShowList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cust, null);
                Assert.Same(Program.MyCmp2, cust.objCmp);
                Assert.Equal(Program.oGlobal.GrpCustomer.ToString(), cust.GrpNo);
                cust.SelId = 4242;
                typeof(ObbeNix.ObbeNixGrid).GetMethod("OnitemselChange", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cust, null);
                Assert.Equal(4242, (long)Program.oGlobal.SelectedCustomerId);
            }
            finally { form.Close(); form.Dispose(); }
        }

        /// <summary>GST Invoice New: an HSN picked (after the customer or not) gives the line the GST of its rate band.</summary>
        [Fact]
        public void GInvoice_hsn_picked_gives_the_line_its_gst()
        {
            FormsDriver.Open_Company();
            const long Hsn = 987351;
            TestDb.Exec("delete from g_hsn_transaction where HT_Id = @p0", Hsn);
            TestDb.Exec("delete from g_hsn_master where HM_Id = @p0", Hsn);
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode, HM_DeleteFlag) values (@p0, '6109', 'F')", Hsn);
            TestDb.Exec("insert into g_hsn_transaction (HT_Id, HT_StartRate, HT_EndRate, HT_CGST, HT_SGST, HT_IGST) values (@p0, 0, 0, 6, 6, 12)", Hsn);
            var form = new frmGInvoiceNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Get<TextBox>(form, "txtRate").Text = "100";
                FormsDriver.Get<ObbeNix.ObbeNixHSN>(form, "alstHSNCode").SelId = Hsn;
                Assert.Equal(6.0, double.Parse(FormsDriver.Get<TextBox>(form, "txtcgstper").Text));
            }
            finally { form.Close(); form.Dispose(); }
        }

        /// <summary>ZENVATEC GST entry 1: a customer picked reaches the screen, an HSN picked gives the line the GST of its rate band.</summary>
        [Fact]
        public void Zenvatec_gst_entry_customer_and_hsn_picked_reach_the_screen()
        {
            FormsDriver.Open_Company();
            const long Hsn = 987352;
            TestDb.Exec("delete from g_hsn_transaction where HT_Id = @p0", Hsn);
            TestDb.Exec("delete from g_hsn_master where HM_Id = @p0", Hsn);
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode, HM_DeleteFlag) values (@p0, '6110', 'F')", Hsn);
            TestDb.Exec("insert into g_hsn_transaction (HT_Id, HT_StartRate, HT_EndRate, HT_CGST, HT_SGST, HT_IGST) values (@p0, 0, 0, 6, 6, 12)", Hsn);
            var form = new frmGInvoiceZENVATECNew1();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmGInvoiceZENVATECNew1_Activated");
                Program.oGlobal.SelectedCustomerId = 0;
                FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstcustomerNew").SelId = 4243;
                Assert.Equal(4243, (long)Program.oGlobal.SelectedCustomerId);
                FormsDriver.Get<ObbeNix.ObbeNixHSN>(form, "alstHSNCode").SelId = Hsn;
                Assert.Equal(6.0, double.Parse(FormsDriver.Get<TextBox>(form, "txtcgstper").Text));
            }
            finally { form.Close(); form.Dispose(); }
        }

        /// <summary>
        /// Invoice > Sales Invoice > Invoice New (frmNewInvoice): typing in Customer hands its list
        /// the company and the customer group (obbeNixGrid1_ShowList), so the list is read.
        /// </summary>
        [Fact]
        public void Sales_invoice_customer_picker_gets_company_and_customer_group()
        {
            FormsDriver.Open_Company();
            var form = new ABM_6.Forms.Invoice.frmNewInvoice();
            try
            {
                form.Show();
                Application.DoEvents();
                var cust = FormsDriver.Get<ObbeNix.ObbeNixGrid>(form, "alstcustomerNew");
                typeof(ObbeNix.ObbeNixGrid).GetMethod("OnShowList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cust, null);
                Assert.Same(Program.MyCmp2, cust.objCmp);
                Assert.Equal(Program.oGlobal.GrpCustomer.ToString(), cust.GrpNo);
            }
            finally { form.Close(); form.Dispose(); }
        }

        /// <summary>Every screen whose designer wires its pieces' picker, button and form handlers is made without error.</summary>
        [Fact]
        public void Screens_with_wired_designers_are_made()
        {
            FormsDriver.Open_Company();
            var failed = new System.Collections.Generic.List<string>();
            foreach (string name in new[] { "frmGInvoiceBarcodeList", "frmGInvoiceDressDiscList", "frmGInvoiceDressDiscNew", "frmGInvoiceDressList", "frmGInvoiceDressNew", "frmGInvoiceDressOrderList", "frmGInvoiceDressOrderRetailList", "frmGInvoiceDressRDNew", "frmGInvoiceGARRERELList", "frmGInvoiceGARRERELNew", "frmGInvoiceGroceryList", "frmGInvoiceList", "frmGInvoiceList1", "frmGInvoiceLumpDiscList", "frmGInvoiceLumpList", "frmGInvoiceLumpNew", "frmGInvoiceMDSList", "frmGInvoiceNew", "frmGInvoiceOBDEZAList", "frmGInvoicePharmaList1", "frmGInvoicePharmaNew1", "frmGInvoicePrirotorNew", "frmGInvoiceRESList", "frmGInvoiceRSHNew", "frmGInvoiceRetailList1", "frmGInvoiceSSCOrderList", "frmGInvoiceVALVIVELList", "frmGInvoiceVALVIVELNew", "frmGInvoiceZENVATECList", "frmGInvoiceZENVATECList1", "frmGInvoiceZENVATECNew1", "frmGPurchasediscountBELLEVIONew", "frmGSRPharmaList1", "frmInvoiceAgencyFoldList", "frmInvoiceAgencyMList", "frmInvoiceAgencyMList1", "frmInvoiceAgencyNKAList", "frmInvoiceAgencyNKAList1", "frmInvoiceDressList", "frmInvoiceDressNew", "frmInvoiceDressOrderList", "frmInvoiceDressOrderNew", "frmInvoiceGARRERELList", "frmInvoiceMILEVIANew", "frmInvoiceRSHNew", "frmInvoiceSELRELIAList", "frmInvoiceSELRELIANew", "frmInvoiceVATMtrsList", "frmInvoiceVATMtrsNew", "frmInvoiceWELNEFENNew", "frmInvoiceWGTList", "frmInvoiceWGTNew", "frmInvoiceZENVATECNew", "frmInvoiceZENVATECNew1", "frmJobworkOutNewForBELSAREX", "frmLREntryNew", "frmListInvoiceAMI", "frmMFEntryNew", "frmNewChallanQuadalio", "frmNewExportInvoiceForFactory", "frmNewInvoiceAMI", "frmNewInvoiceBELSAREX1", "frmNewInvoiceForFactory", "frmNewInvoiceZALMEVEL", "frmPurchaseNewVAT", "frmPurchaseReturnVATNew", "frmjobworkOutForPackingNew" })
            {
                System.Type type = System.Linq.Enumerable.Single(typeof(Program).Assembly.GetTypes(), t => t.Name == name && typeof(Form).IsAssignableFrom(t));
                try { ((Form)System.Activator.CreateInstance(type)).Dispose(); }
                catch (System.Exception ex) { failed.Add(name + ": " + (ex.InnerException ?? ex).Message); }
            }
            Assert.Empty(failed);
        }
    }
}

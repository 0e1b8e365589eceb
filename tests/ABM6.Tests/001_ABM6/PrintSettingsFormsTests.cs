using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Invoice;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The print settings a new company's lists read: the copy types the print chooser lists for
    /// the GST invoice, GST sales return and purchase lists, and the lines per page the challan
    /// and invoice prints page by.
    /// </summary>
    public class PrintSettingsFormsTests
    {
        static PrintSettingsFormsTests() { MessageBoxes.CloseAll(); }

        [Fact]
        public void Print_chooser_and_page_counters_read_the_shipped_sections()
        {
            FormsDriver.Open_Company();
            foreach (string section in new[] { "DBSalesGInvoiceList", "DBSalesRGInvoiceList", "DBPurchasesInvoiceList" })
            {
                var chooser = new frmInvoiceMultiTypeNew { SectionName = section, InvoiceFlag = "0" };
                try
                {
                    chooser.Show();
                    Application.DoEvents();
                    Assert.Equal("", FormsDriver.Said());
                    Assert.Equal("Original", FormsDriver.Get<DataGridView>(chooser, "dataGridView1")[2, 0].Value);
                }
                finally { chooser.Close(); }
            }
            // A new company's settings are a copy of AMI.ini.
            string companyIni = Program.oGlobal.CompanyIni;
            Program.oGlobal.CompanyIni = Program.oGlobal.CommonIni;
            try
            {
                var challans = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
                Assert.Equal(20, challans.Read_MaxCounter_ForReport("ChallanList"));
                Assert.Equal(20, challans.Read_MaxCounter_ForReport("SalesInvoiceList"));
            }
            finally { Program.oGlobal.CompanyIni = companyIni; }
        }

        [Fact]
        public void Print_chooser_shows_its_buttons_whole()
        {
            using (var chooser = new frmInvoiceMultiTypeNew())
                foreach (string name in new[] { "btnSave", "btnCancel" })
                    Assert.True(chooser.ClientRectangle.Contains(FormsDriver.Get<Button>(chooser, name).Bounds), name);
        }
    }
}

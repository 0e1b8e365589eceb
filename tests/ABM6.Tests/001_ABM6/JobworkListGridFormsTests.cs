using System.Windows.Forms;
using ABM_6.MDI;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Jobwork Return List and GST Invoice > Purchase > Jobwork List show their grid each time
    /// they open: the theme stretches a box named gbWork over the screen, and their date filter
    /// sat in one, leaving the grid no height.
    /// </summary>
    public class JobworkListGridFormsTests
    {
        static JobworkListGridFormsTests() { MessageBoxes.CloseAll(); }

        [Fact]
        public void The_jobwork_lists_show_their_grid_when_opened_again()
        {
            FormsDriver.Open_Company();
            var mdi = new mdi1ABM6();
            mdi.Show();
            try
            {
                foreach (string menu in new[] { "MnuJobworkReturnList_Click", "mnuJPurchaseGInvoiceList_Click" })
                    for (int time = 0; time < 2; time++)
                    {
                        FormsDriver.Click(mdi, menu);
                        Application.DoEvents();
                        Form list = mdi.ActiveMdiChild;
                        DataGridView grid = FormsDriver.Get<DataGridView>(list, "dataGridView1");
                        Assert.True(grid.Height > list.ClientSize.Height / 2, menu + ": grid " + grid.Bounds);
                        list.Close();
                    }
            }
            finally { mdi.Dispose(); }
        }
    }
}

using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Order;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The order screens of this folder: frmGInvoiceOrderNew takes the next "O" number of the year
    /// in invoice_master (here after order 984301, number 41 of prefix O); frmOrderCALRIVIONew
    /// saves a transport order (vehicle 984311) and refuses one without a vehicle.
    /// </summary>
    public class ChallanOrderFormsTests
    {
        const long OrderId = 984301, Vehicle = 984311;

        public ChallanOrderFormsTests()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from invoice_master where IM_Prefix = 'O' and IM_Year = @p0", Program.CurrentYear);
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Prefix, IM_InvNo, IM_Year) values (@p0, 'O', 41, @p1)", OrderId, Program.CurrentYear);
        }

        [Fact]
        public void Order_entry_takes_the_next_O_number_of_the_year()
        {
            var form = new frmGInvoiceOrderNew();
            try
            {
                FormsDriver.Call(form, "Get_InvNo");
                Assert.Equal("O", FormsDriver.Get<TextBox>(form, "txtPrefix").Text);
                Assert.Equal("42", FormsDriver.Get<TextBox>(form, "txtInvNo").Text);
                Assert.Equal("00042", FormsDriver.Get<TextBox>(form, "txtInvoiceNo").Text);
                Assert.Equal("", FormsDriver.Said());
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void Order_entry_keeps_what_was_typed_when_it_is_activated_again()
        {
            Form menuForm = Program.frmZOrderSalesNew;   // its FormClosed puts a fresh instance here
            var form = new frmGInvoiceOrderNew();
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmGInvoiceOrderNew_Activated");
                FormsDriver.Get<TextBox>(form, "txtRemarks").Text = "S14 remark";
                // back from a lookup dialog or a message box
                FormsDriver.Click(form, "frmGInvoiceOrderNew_Activated");
                Assert.Equal("S14 remark", FormsDriver.Get<TextBox>(form, "txtRemarks").Text);
                Assert.Equal("42", FormsDriver.Get<TextBox>(form, "txtInvNo").Text);
            }
            finally { form.Close(); Program.frmZOrderSalesNew = menuForm; FormsDriver.Said(); }
        }

        static frmOrderCALRIVIONew OpenCalrivio()
        {
            TestDb.Exec("delete from order_master where IM_OrderNo = '98431'");
            var form = new frmOrderCALRIVIONew();
            form.Show();
            Application.DoEvents();
            FormsDriver.Call(form, "Clear_Controls");
            FormsDriver.Said();
            return form;
        }

        [Fact]
        public void Calrivio_order_is_saved_through_its_save_button()
        {
            frmOrderCALRIVIONew form = OpenCalrivio();
            try
            {
                var vehicle = FormsDriver.Get<TeldeRia.TeldeRia>(form, "alstvehicleNo");
                vehicle.SelId = Vehicle;
                vehicle.SelText = "MH01CD4321";
                FormsDriver.Get<TextBox>(form, "txtOrderNo").Text = "98431";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Record Saved Successfully", FormsDriver.Said());
                Assert.Equal(Vehicle.ToString(), TestDb.Scalar("select IM_TransportId from order_master where IM_OrderNo = '98431'").ToString());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Calrivio_entry_stays_when_the_form_is_activated_again()
        {
            frmOrderCALRIVIONew form = OpenCalrivio();
            try
            {
                FormsDriver.Click(form, "frmOrderCALRIVIONew_Activated");
                FormsDriver.Get<TextBox>(form, "txtOrderNo").Text = "98431";
                FormsDriver.Get<TextBox>(form, "txtRemarks").Text = "Fragile";
                // A pick list closing gives the form back its activation.
                FormsDriver.Click(form, "frmOrderCALRIVIONew_Activated");
                Assert.Equal("Fragile", FormsDriver.Get<TextBox>(form, "txtRemarks").Text);
                Assert.Equal("98431", FormsDriver.Get<TextBox>(form, "txtOrderNo").Text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Calrivio_order_without_a_vehicle_is_refused()
        {
            frmOrderCALRIVIONew form = OpenCalrivio();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtOrderNo").Text = "98431";
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Enter vehicle No", FormsDriver.Said());
                Assert.Equal(0L, System.Convert.ToInt64(TestDb.Scalar("select count(*) from order_master where IM_OrderNo = '98431'")));
            }
            finally { form.Close(); }
        }
    }
}

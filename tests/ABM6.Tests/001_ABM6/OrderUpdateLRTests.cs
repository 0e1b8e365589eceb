/*
 * Seeds one order with its customer, agent, driver account and vehicle, loads it into the
 * LR-number form in Edit mode, saves an LR number and checks what order_master holds afterwards.
 * The first test checks the LR number and the agent commission percent after the freight payer is
 * chosen. The second test saves under a month-first culture and checks that the LR date is stored
 * as picked. The constructor clears and re-inserts all five rows before each test.
 */
using System;
using System.Windows.Forms;
using ABM_6.Forms.Order;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The LR-number screen of the CALRIVIO sales orders: order 984102 of customer 984120, agent
    /// 984121, sub-agent (driver) 984122 on vehicle 984123 gets its LR number and freight payer.
    /// </summary>
    public class OrderUpdateLRTests
    {
        const long OrderId = 984102, Cust = 984120, Agent = 984121, Driver = 984122, Vehicle = 984123;

        public OrderUpdateLRTests()
        {
            FormsDriver.Open_Company();
            // Deletes come before the inserts, so leftovers from an earlier run cannot cause
            // duplicate keys.
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1, @p2)", Cust, Agent, Driver);
            TestDb.Exec("delete from account_detail where AD_AccId = @p0", Driver);
            TestDb.Exec("delete from vehicle where V_Id = @p0", Vehicle);
            TestDb.Exec("delete from order_master where IM_Id = @p0", OrderId);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag, AM_OpeningFlag) values " +
                "(@p0, 'Test Cust LR', 'A', 0, 'A', 3, 'F', 'F'), (@p1, 'Test Agent LR', 'A', 0, 'A', 3, 'F', 'F'), (@p2, 'Test Driver LR', 'A', 0, 'A', 3, 'F', 'F')", Cust, Agent, Driver);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CtMob1) values (@p0, '9800000022')", Driver);
            TestDb.Exec("insert into vehicle (V_Id, V_No) values (@p0, 'MH01AB1234')", Vehicle);
            TestDb.Exec("insert into order_master (IM_Id, IM_MacId, IM_CustId, IM_AgentId, IM_SubAgentId, IM_TransportId, IM_InvoiceNo, IM_Date, IM_LRDate, IM_AgentCommPer, IM_Cleared) " +
                "values (@p0, 1, @p1, @p2, @p3, @p4, 'CO-9', '2024-06-05', '2024-06-05', 0, 'F')", OrderId, Cust, Agent, Driver, Vehicle);
        }

        [Fact]
        public void Lr_number_and_freight_payer_are_saved_on_the_order()
        {
            // SaveFlag is set to "Edit" before Show, so the form treats the order it is given as
            // an existing one.
            var form = new frmUpdateLRNoCALRIVIO { SaveFlag = "Edit" };
            form.Show();
            Application.DoEvents();
            try
            {
                // Fill_ControlsWithData loads the order by IM_Id; the invoice number CO-9
                // appearing in txtInvoiceNo shows the order was read.
                form.Fill_ControlsWithData(OrderId);
                Assert.Equal("CO-9", FormsDriver.Get<TextBox>(form, "txtInvoiceNo").Text);
                FormsDriver.Get<TextBox>(form, "txtLrNo").Text = "LR-77";
                FormsDriver.Get<RadioButton>(form, "rdConsignee").Checked = true;
                FormsDriver.Click(form, "btnSave_Click");
                Assert.Contains("Lr No Successfully Updated", FormsDriver.Said());
            }
            finally { form.Close(); }
            Assert.Equal("LR-77", TestDb.Scalar("select IM_LRNo from order_master where IM_Id = @p0", OrderId));
            // After the save, IM_AgentCommPer reads 2, where the setup stored 0.
            Assert.Equal(2m, Convert.ToDecimal(TestDb.Scalar("select IM_AgentCommPer from order_master where IM_Id = @p0", OrderId)));
        }

        [Fact]
        public void Lr_date_is_saved_as_picked_on_a_month_first_culture()
        {
            // The thread culture is kept, then restored in finally before the form closes, so
            // later tests run under their own culture.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            var form = new frmUpdateLRNoCALRIVIO { SaveFlag = "Edit" };
            try
            {
                form.Show();
                Application.DoEvents();
                form.Fill_ControlsWithData(OrderId);
                FormsDriver.Get<TextBox>(form, "txtLrNo").Text = "LR-78";
                // The day 15 cannot be read as a month, so a date taken with day and month swapped
                // would either raise an error message or fail to store 15 June.
                FormsDriver.Get<DateTimePicker>(form, "dtpLrDate").Value = new DateTime(2024, 6, 15);
                FormsDriver.Said();
                FormsDriver.Click(form, "btnSave_Click");
                string said = FormsDriver.Said();
                // Passing said as the assertion message shows the form's text when an error
                // message appears.
                Assert.True(!said.Contains("Err"), said);
                Assert.Contains("Lr No Successfully Updated", said);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                if (!form.IsDisposed) form.Close();
            }
            Assert.Equal(new DateTime(2024, 6, 15), Convert.ToDateTime(TestDb.Scalar("select IM_LRDate from order_master where IM_Id = @p0", OrderId)));
        }
    }
}

/*
 * Saves and then edits one entry on each customer and supplier variant screen, checking the group
 * it lands in and the city stored in account_detail. Before any screen opens, the constructor
 * points the company's customer and supplier groups at the test groups, then rebuilds those
 * groups. Open shows a screen and discards its startup messages. Save_New fills in the name and
 * city, saves, closes the screen and returns the new id. Each test loads that id into a fresh
 * screen in edit mode, and Save_Edit then moves the entry to another city.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Forms.Account;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The customer and supplier master screens of the company variants the menu table may name
    /// (frmCustomerANew, frmCustomerWELNEFENNew, frmCustomerIXTANIXNew, frmSupplierANew, frmSupplierWELNEFENNew) on the
    /// test database: customers go under group 987001 "Test Var Debtors", suppliers under 987002
    /// "Test Var Creditors". Account 0 ("-") stands for "no agent" and "no transport".
    /// </summary>
    public class AccountVariantFormsTests
    {
        /// <summary>
        /// Customers sits under Head as an assets group and Suppliers as a liabilities group.
        /// </summary>
        const long Head = 987000, Customers = 987001, Suppliers = 987002;

        public AccountVariantFormsTests()
        {
            FormsDriver.Open_Company();
            // The screens read these globals to choose the group for a new entry; Save_New checks
            // the saved group against them.
            Program.oGlobal.GrpCustomer = Customers;
            Program.oGlobal.GrpSupplier = Suppliers;
            // Detail rows go before master rows, and the fixed group ids are removed so the insert
            // below cannot clash with rows from an earlier run.
            TestDb.Exec("delete from account_detail where AD_AccId in (select AM_AccId from account_master where AM_AccName like 'Test Var%')");
            TestDb.Exec("delete from account_master where AM_AccName like 'Test Var%' or AM_AccId in (@p0, @p1, @p2)", Head, Customers, Suppliers);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag, AM_OpeningFlag) values " +
                "(@p0, 'TEST VAR PARTIES', 'A', 0, 'G', 1, 'F', 'F'), (@p1, 'Test Var Debtors', 'A', @p0, 'G', 2, 'F', 'F'), (@p2, 'Test Var Creditors', 'L', @p0, 'G', 2, 'F', 'F')",
                Head, Customers, Suppliers);
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from account_master where AM_AccId = 0")) == 0)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_Flag, AM_GrpNo, AM_DeleteFlag) values (0, '-', 'A', 0, 'F')");
        }

        /// <summary>
        /// The new() constraint lets one helper build any variant screen; reading Said after the
        /// load discards what the screen reported while opening.
        /// </summary>
        static T Open<T>() where T : Form, new()
        {
            T form = new T();
            form.Show();
            Application.DoEvents();
            FormsDriver.Said();
            return form;
        }

        /// <summary>Saves a new entry named name in city on the open form and returns its id.</summary>
        static long Save_New(Form form, string name, string city, long group)
        {
            // The form is closed in finally so a failed assert cannot leave it open; the checks
            // want the success text and no text marked 'Err ~'.
            try
            {
                FormsDriver.Get<TextBox>(form, "txtAccountName").Text = name;
                FormsDriver.Get<TextBox>(form, "txtCity").Text = city;
                FormsDriver.Click(form, "btnSave_Click");
                string said = FormsDriver.Said();
                Assert.Contains("Record Saved Successfully", said);
                Assert.DoesNotContain("Err ~", said);
            }
            finally { form.Close(); }
            // The lookup by name skips rows flagged 'T', then the group and the account_detail
            // city are checked against the arguments.
            long id = Convert.ToInt64(TestDb.Scalar("select AM_AccId from account_master where AM_AccName = @p0 and AM_DeleteFlag != 'T'", name));
            Assert.Equal(group, Convert.ToInt64(TestDb.Scalar("select AM_GrpNo from account_master where AM_AccId = @p0", id)));
            Assert.Equal(city, TestDb.Scalar("select AD_City from account_detail where AD_AccId = @p0", id));
            return id;
        }

        /// <summary>Moves the loaded entry id to city through the open form's save.</summary>
        static void Save_Edit(Form form, long id, string name, string city)
        {
            try
            {
                // The name check shows the edit load filled the screen before the city is changed.
                Assert.Equal(name, FormsDriver.Get<TextBox>(form, "txtAccountName").Text);
                FormsDriver.Get<TextBox>(form, "txtCity").Text = city;
                FormsDriver.Click(form, "btnSave_Click");
                string said = FormsDriver.Said();
                Assert.Contains("Record Update Successfully", said);
                Assert.DoesNotContain("Err ~", said);
            }
            finally { if (!form.IsDisposed) form.Close(); }
            Assert.Equal(city, TestDb.Scalar("select AD_City from account_detail where AD_AccId = @p0", id));
            // A single row with this name shows the save updated the entry instead of adding a
            // second one.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from account_master where AM_AccName = @p0", name)));
        }

        [Fact]
        public void Customer_A_is_saved_and_edited()
        {
            frmCustomerANew form = Open<frmCustomerANew>();
            // SaveFlag is set to New before saving only on this variant, and the state is chosen
            // by setting SelText on the TeldeRia control.
            form.SaveFlag = "New";
            FormsDriver.Get<TeldeRia.TeldeRia>(form, "alstState").SelText = "Gujarat";
            long id = Save_New(form, "Test Var Joshi Textiles", "Surat", Customers);

            form = Open<frmCustomerANew>();
            // SaveFlag and CustId are set before Fill_ControlsWithData1 loads the row, so the save
            // in Save_Edit updates id.
            form.SaveFlag = "Edit";
            form.CustId = id;
            form.Fill_ControlsWithData1(id);
            Save_Edit(form, id, "Test Var Joshi Textiles", "Navsari");
        }

        [Fact]
        public void Customer_WELNEFEN_is_saved_and_edited()
        {
            frmCustomerWELNEFENNew form = Open<frmCustomerWELNEFENNew>();
            long id = Save_New(form, "Test Var Kapadia Sarees", "Surat", Customers);

            form = Open<frmCustomerWELNEFENNew>();
            form.SaveFlag = "Edit";
            form.CustId = id;
            form.Fill_ControlsWithData1(id);
            Save_Edit(form, id, "Test Var Kapadia Sarees", "Bardoli");
        }

        /// <summary>The WELNEFEN customer's second-address button writes the entry picked from its list into the second address line.</summary>
        [Fact]
        public void Customer_WELNEFEN_second_address_button_fills_the_second_address_line()
        {
            frmCustomerWELNEFENNew form = Open<frmCustomerWELNEFENNew>();
            try
            {
                FormsDriver.Get<TextBox>(form, "txtArea").Text = "Adajan";
                // The second-address button returns only once frmList is done, so this timer,
                // ticking in that list's message loop, types the entry into the visible list and
                // presses OK; earlier ticks just return.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var list = Application.OpenForms.OfType<ABM_6.MDI.frmList>().FirstOrDefault(f => f.Visible);
                    if (list == null) return;
                    timer.Stop();
                    FormsDriver.Get<TextBox>(list, "txtName").Text = "Ring Road";
                    FormsDriver.Click(list, "btnOK_Click");
                };
                timer.Start();
                FormsDriver.Click(form, "btnAdd2_Click");
                timer.Dispose();
                // Joined into one string so a single assert shows the picked entry went to the
                // second address line and the area typed before was left alone.
                Assert.Equal("Ring Road|Adajan", FormsDriver.Get<TextBox>(form, "txtAddress2").Text + "|" + FormsDriver.Get<TextBox>(form, "txtArea").Text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Customer_IXTANIX_is_saved_and_edited()
        {
            frmCustomerIXTANIXNew form = Open<frmCustomerIXTANIXNew>();
            FormsDriver.Get<TeldeRia.TeldeRia>(form, "alstState").SelText = "Gujarat";
            long id = Save_New(form, "Test Var Trivedi Agencies", "Rajkot", Customers);

            form = Open<frmCustomerIXTANIXNew>();
            form.SaveFlag = "Edit";
            form.CustId = id;
            form.Fill_ControlsWithData1(id);
            Save_Edit(form, id, "Test Var Trivedi Agencies", "Morbi");
        }

        [Fact]
        public void Supplier_A_is_saved_and_edited()
        {
            frmSupplierANew form = Open<frmSupplierANew>();
            // The supplier agent is set to '-', the account 0 row the constructor makes sure
            // exists.
            FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstSupplierAgent").SelText = "-";
            long id = Save_New(form, "Test Var Vora Yarns", "Bhiwandi", Suppliers);

            form = Open<frmSupplierANew>();
            form.SaveFlag = "Edit";
            // Suppliers use SupplierId and Fill_ControlsWithData where the customer screens use
            // CustId and Fill_ControlsWithData1.
            form.SupplierId = id;
            form.Fill_ControlsWithData(id);
            Save_Edit(form, id, "Test Var Vora Yarns", "Thane");
        }

        [Fact]
        public void Supplier_WELNEFEN_is_saved_and_edited()
        {
            frmSupplierWELNEFENNew form = Open<frmSupplierWELNEFENNew>();
            FormsDriver.Get<ObbeNix.ObbeNix>(form, "alstSupplierAgent").SelText = "-";
            long id = Save_New(form, "Test Var Modi Fabrics", "Bhiwandi", Suppliers);

            form = Open<frmSupplierWELNEFENNew>();
            form.SaveFlag = "Edit";
            form.SupplierId = id;
            form.Fill_ControlsWithData(id);
            Save_Edit(form, id, "Test Var Modi Fabrics", "Kalyan");
        }
    }
}

/*
 * Prepares the test database once per test run and defines an order header model whose
 * orderdetails list holds line models. DatabaseSetup deploys the database project and then
 * generates test data. ordermodel and Orderdetailmodel use public string fields with no
 * conversion, so dates, quantities, rates and amounts are kept as text.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace SyncModels
{
    [TestClass()]
    public class DatabaseSetup
    {
        /// <summary>
        /// MSTest calls this once before any test in the assembly, which requires it to be public
        /// static with a TestContext parameter; deployment comes first so data generation has a
        /// database to fill.
        /// </summary>
        [AssemblyInitialize()]
        public static void IntializeAssembly(TestContext ctx)
        {
            // Deploys the test database project
            Microsoft.VisualStudio.TeamSystem.Data.UnitTesting.DatabaseTestClass.TestService.DeployDatabaseProject();

            // Generates database unit test data for the tests
            Microsoft.VisualStudio.TeamSystem.Data.UnitTesting.DatabaseTestClass.TestService.GenerateData();
        }
    }
    public class ordermodel
    {
        public string om_id;
        public string om_no;
        public string om_date;
        public string om_custid;
        public string om_custname;
        public string CustName;
        public string om_noofitems;
        public string om_totalqty;
        public string om_orderamt;
        public string om_deliverytype;
        public string om_custtype;
        public string om_custgststatecode;

        private List<Orderdetailmodel> orderdetails1;

        /// <summary>
        /// Null until set, because orderdetails1 has no initializer.
        /// </summary>
        public List<Orderdetailmodel> orderdetails
        {
            get { return orderdetails1; }
            set { orderdetails1 = value; }
        }

    }
    public class Orderdetailmodel
    {
        public string ot_id;
        public string ot_srno;
        public string ot_itemid;
        public string ot_qty;
        public string ot_rate;
        public string ot_amt;
        public string IM_ItemName;
        public string c_pcspercartoon;
        public string c_images;
        public string c_mrp;
        public string c_packing;
        public string c_company;
        public string c_hsnid;
        public string c_hsncode;
        public string c_barcode;
        public string c_godown;
        public string c_color;
        // "1" on the lines an invoice reopened from this order counts its ordered quantity from.
        public string ot_openingorder;
    }

}

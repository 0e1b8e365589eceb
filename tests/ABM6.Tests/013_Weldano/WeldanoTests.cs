/*
 * Tests the invoice, receipt, purchase, transport and no-GST grid calculations of AmiGridView on
 * grids built from a freshly written company INI, and also checks INI reading and writing and SMS
 * sending against a local HTTP listener. InvoiceGrid writes the INI and points the static
 * AmiGridView.CmpIniPath and CommonIniPath at it before SetGridViewInvoice lays out the grid, so a
 * grid must be built before any calculation that reads settings. Each test fills item and footer
 * cells, runs a calculation and checks the resulting cells. The SMS tests set the static
 * sms.GatewayHost themselves before sending.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Every test sets the static AmiGridView INI paths or sms.GatewayHost before relying on them,
    /// so the result does not depend on the order the tests run in.
    /// </summary>
    public class WeldanoTests
    {
        // The invoice grid as a sales invoice form lays it out: 36 columns and the 33 footer rows
        // of the company settings (item total, five groups of five charge rows each closed by a
        // subtotal, round-off, bill amount). The charges fill rows R02 on.
        private static DataGridView InvoiceGrid(string commonSettings, params string[] charges)
        {
            // Builds the 36-column layout of the sales invoice form.
            return InvoiceGrid(36, commonSettings, charges);
        }

        // The same grid with more columns, as the GST screens lay it out (taxes up to column 55).
        private static DataGridView InvoiceGrid(int columns, string commonSettings, params string[] charges)
        {
            // Each grid gets its own temporary folder, so no test reads another test's settings.
            string dir = Path.Combine(Path.GetTempPath(), "WeldanoTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // NoOfRows is fixed at 33 to match the footer rows built below, and the common
            // settings passed in go into the Common section of the same file.
            var ini = new StringBuilder("[Common]\n" + commonSettings + "\n[SalesInvoiceNew]\nNoOfCols=" + columns + "\nNoOfRows=33\n");
            for (int c = 0; c < columns; c++)
                ini.Append("C" + c.ToString("00") + "_Name=Col" + c + ",Head" + c + ",T,50,1,1\n");
            // Footer row 1 is the item total, and the caller's charges follow it from R02.
            var rows = new List<string> { "TOT1,Item Total,T,,,," };
            rows.AddRange(charges);
            // Each group is padded with filler charges to a multiple of six and then closed by a
            // subtotal. With no caller charges, group 1 fills C01 to C05 and adds TOT2 as entry 7,
            // and group 5 ends with TOT6 as entry 31. RND and BILL then make 33. Passing more than
            // five charges would push the count past the 33 declared rows.
            for (int group = 1; group <= 5; group++)
            {
                // Filler names take the list index at the time they are added, so the second group
                // starts at C07.
                while (rows.Count < group * 6)
                    rows.Add("C" + rows.Count.ToString("00") + ",Charge,T,+,,%,");
                rows.Add("TOT" + (group + 1) + ",Total,T,,,,");
            }
            rows.Add("RND,Round Off,T,,,,");
            rows.Add("BILL,Bill Amount,T,,,,");
            for (int r = 0; r < rows.Count; r++)
                ini.Append("R" + (r + 1).ToString("00") + "_Name=" + rows[r] + "\n");
            // Both paths point at one file, so common settings and the screen layout are read from
            // the same INI.
            AmiGridView.CmpIniPath = Path.Combine(dir, "Company.ini");
            AmiGridView.CommonIniPath = AmiGridView.CmpIniPath;
            File.WriteAllText(AmiGridView.CmpIniPath, ini.ToString());

            DataGridView dg = new DataGridView();
            // Without the new-row placeholder, Rows.Count holds only real rows, so Rows.Count - 33
            // lands on the item-total row.
            dg.AllowUserToAddRows = false;
            AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dg);
            return dg;
        }

        // An item line as the invoice forms insert it above the footer: kind "I", pieces in 28,
        // metres in 29, rate type in 31 and rate in 34.
        private static void AddItem(DataGridView dg, int row, double pcs, double mtrs, string rateType, string rate)
        {
            // Inserting pushes the footer down, so the tests compute the footer index only after
            // the items are added.
            dg.Rows.Insert(row, 1);
            dg[0, row].Value = row;
            dg[10, row].Value = "I";
            dg[28, row].Value = pcs;
            dg[29, row].Value = mtrs;
            dg[31, row].Value = rateType;
            dg[34, row].Value = rate;
        }

        [Fact]
        public void InvoiceGridTotalsItemsChargesAndBill()
        {
            // Freight is a flat amount ("="), and Discount is a percentage of the T-01 base.
            DataGridView dg = InvoiceGrid("", "C01,Freight,T,+,,=,", "C02,Discount,T,-,T-01,%,");
            AddItem(dg, 1, 10, 25.5, "M", "40");
            AddItem(dg, 2, 3, 0, "P", "99.99");
            // foot is the item-total row, foot + 1 the first charge, foot + 6 the first subtotal,
            // foot + 31 round-off and foot + 32 the bill.
            int foot = dg.Rows.Count - 33;
            dg[34, foot + 1].Value = "50=";
            dg[34, foot + 2].Value = "2";

            // The form recalculates on every cell change; the discount takes its base (the item
            // total written to column 5) from the run before.
            AmiGridView.InvoiceGridCalculate(ref dg, "F");
            AmiGridView.InvoiceGridCalculate(ref dg, "F");

            // 25.5 metres at 40 gives 1020 for rate type M, whatever the pieces. 3 pieces at 99.99
            // gives 299.97 for P.
            Assert.Equal(1020.0, Convert.ToDouble(dg[35, 1].Value));
            Assert.Equal(299.97, Convert.ToDouble(dg[35, 2].Value));
            Assert.Equal(1319.97, Convert.ToDouble(dg[35, foot].Value), 2);
            // The discount is 2% of 1319.97, which is 26.3994 and is shown as 26.4. The subtotal
            // is then 1319.97 + 50 - 26.4 = 1343.57, which rounds to a bill of 1344 with 0.43
            // round-off.
            Assert.Equal("26.4", dg[35, foot + 2].Value.ToString());
            Assert.Equal(1343.57, Convert.ToDouble(dg[35, foot + 6].Value), 2);
            Assert.Equal(0.43, Convert.ToDouble(dg[35, foot + 31].Value), 2);
            Assert.Equal(1344.0, Convert.ToDouble(dg[35, foot + 32].Value));
            // The bill row's pieces column is expected to sum the items: 10 + 3 = 13.
            Assert.Equal(13.0, Convert.ToDouble(dg[28, foot + 32].Value));
        }

        /// <summary>
        /// The TDS is 1% of the rate. T expects nearest (12.5 to 13, 12.3 to 12), H expects up
        /// (12.3 to 13), L expects down (12.7 to 12), and F keeps 12.5.
        /// </summary>
        [Theory]
        [InlineData("T", "1250", "13")]
        [InlineData("T", "1230", "12")]
        [InlineData("H", "1230", "13")]
        [InlineData("L", "1270", "12")]
        [InlineData("F", "1250", "12.5")]
        public void InvoiceGridRoundsTdsByTdsRoundOff(string tdsRoundOff, string rate, string tds)
        {
            DataGridView dg = InvoiceGrid("TDSRoundOff=" + tdsRoundOff, "C01,TDS,T,-,T-01,%,");
            AddItem(dg, 1, 1, 0, "P", rate);
            int foot = dg.Rows.Count - 33;
            dg[34, foot + 1].Value = "1%";

            AmiGridView.InvoiceGridCalculate(ref dg, "F");
            AmiGridView.InvoiceGridCalculate(ref dg, "F");

            Assert.Equal(tds, dg[35, foot + 1].Value.ToString());
        }

        [Fact]
        public void InvoiceGridBillAmtRoungOffKeepsPaise()
        {
            // With bill round-off on and general round-off off, 3 x 10.15 stays 30.45 and the
            // round-off row stays 0.
            DataGridView dg = InvoiceGrid("BillAmtRoungOff=T\nRoundOff=F");
            AddItem(dg, 1, 3, 0, "P", "10.15");
            int foot = dg.Rows.Count - 33;

            AmiGridView.InvoiceGridCalculate(ref dg, "F");

            Assert.Equal(30.45, Convert.ToDouble(dg[35, foot + 32].Value), 2);
            Assert.Equal(0.0, Convert.ToDouble(dg[35, foot + 31].Value));
        }

        // A receipt grid as the return and payment screens lay it out: row 1 the amounts to
        // share out, row 2 what is left of them, rows from 3 the bills, the last row the totals.
        private static DataGridView ReceiptGrid(int bills)
        {
            DataGridView dg = new DataGridView();
            dg.AllowUserToAddRows = false;
            // The column count only has to reach 29, the highest column the receipt calculations
            // are tested on.
            for (int c = 0; c < 30; c++)
                dg.Columns.Add("Col" + c, "Head" + c);
            // Adds the bills plus four rows: an unused row 0, amounts, remainder and totals. Two
            // bills give rows 0 to 5, with totals in row 5.
            dg.Rows.Add(bills + 4);
            return dg;
        }

        [Fact]
        public void RcptPymtGridLeavesAWipedBillOutOfTheTotals()
        {
            DataGridView dg = ReceiptGrid(2);
            dg[11, 1].Value = "1000";
            dg[10, 3].Value = "500";
            // 800 set against a 500 bill is expected to be wiped to 0, with 500 in column 20, and
            // left out of the totals.
            dg[11, 3].Value = "800";
            dg[10, 4].Value = "600";
            dg[11, 4].Value = "300";

            AmiGridView.RcptPymtGridCalculate(ref dg);

            Assert.Equal("0|500", dg[11, 3].Value + "|" + dg[20, 3].Value);
            Assert.Equal(300.0, Convert.ToDouble(dg[11, 5].Value));
            // The remainder is the 1000 to share out less the 300 still applied.
            Assert.Equal(700.0, Convert.ToDouble(dg[11, 2].Value));
        }

        [Fact]
        public void RcptPymtGridForRNATakesABlankColumn29AsZero()
        {
            DataGridView dg = ReceiptGrid(2);
            dg[11, 1].Value = "1000";
            dg[10, 3].Value = "1000";
            dg[11, 3].Value = "100";
            dg[29, 3].Value = "50";
            dg[10, 4].Value = "1000";
            dg[11, 4].Value = "200";

            AmiGridView.RcptPymtGridCalculateForRNA(ref dg);

            // Column 19 is expected to be column 11 plus column 29: 100 + 50 = 150. For the second
            // bill the blank column 29 counts as 0, giving 200.
            Assert.Equal(150.0, Convert.ToDouble(dg[19, 3].Value));
            Assert.Equal(200.0, Convert.ToDouble(dg[19, 4].Value));
        }

        [Fact]
        public void CurrencyToWordReadsAThirdDecimalAsRoundedPaisa()
        {
            // 1234.567 is expected to read exactly like 1234.57.
            Assert.Equal(AmiGridView.CurrencyToWord(1234.57, ""), AmiGridView.CurrencyToWord(1234.567, ""));
        }

        [Fact]
        public void PurchaseGridTakesPercentDiscount()
        {
            MessageBoxes.CloseAll();
            // Uses 56 columns because the GST calculations use item columns up to 55.
            DataGridView dg = InvoiceGrid(56, "");
            AddItem(dg, 1, 10, 0, "P", "50");
            dg[40, 1].Value = "10%";

            AmiGridView.PurchaseGridCalculate_GST(ref dg, "Registered", false, "");

            // 10 pieces at 50 gives 500. The 10% entered in column 40 gives a discount of 50 in
            // column 42 and a net of 450 in column 45.
            Assert.Equal(50.0, Convert.ToDouble(dg[42, 1].Value));
            Assert.Equal(450.0, Convert.ToDouble(dg[45, 1].Value));
        }

        [Fact]
        public void PurchaseGridClearsTaxesOfUnregisteredParty()
        {
            DataGridView dg = InvoiceGrid(56, "");
            AddItem(dg, 1, 10, 0, "P", "50");
            dg[50, 1].Value = "18";

            // An 18% rate in column 50 gives a tax of 90 on 500. Recalculating for an unregistered
            // party is expected to zero it, leaving 500 in column 55.
            AmiGridView.PurchaseGridCalculate_GST(ref dg, "Registered", false, "");
            Assert.Equal(90.0, Convert.ToDouble(dg[51, 1].Value));
            AmiGridView.PurchaseGridCalculate_GST(ref dg, "UnRegistered", false, "");

            Assert.Equal(0.0, Convert.ToDouble(dg[51, 1].Value));
            Assert.Equal(500.0, Convert.ToDouble(dg[55, 1].Value));
        }

        [Fact]
        public void CalrivioBillRoundsHalfUp()
        {
            DataGridView dg = InvoiceGrid(56, "");
            AddItem(dg, 1, 2344.5, 0, "P", "1");
            int foot = dg.Rows.Count - 33;

            AmiGridView.InvoiceGridCalculate_CALRIVIO(ref dg, "F", "Y");

            // 2344.5 rounds up to 2345. Math.Round's default rounds half to even and would give
            // 2344.
            Assert.Equal(2345.0, Convert.ToDouble(dg[35, foot + 32].Value));
            Assert.Equal(0.5, Convert.ToDouble(dg[35, foot + 31].Value), 2);
        }

        [Fact]
        public void InvoiceGridTdsRoundOffTRoundsALongFractionOnce()
        {
            DataGridView dg = InvoiceGrid("TDSRoundOff=T", "C01,TDS,T,-,T-01,%,");
            AddItem(dg, 1, 1, 0, "P", "1256.7");
            int foot = dg.Rows.Count - 33;
            dg[34, foot + 1].Value = "1%";

            AmiGridView.InvoiceGridCalculate(ref dg, "F");
            AmiGridView.InvoiceGridCalculate(ref dg, "F");

            // 12.567 is past the half, so it rounds to 13 and gets no extra unit.
            Assert.Equal("13", dg[35, foot + 1].Value.ToString());
        }

        // The transport and no-GST calculations read item columns up to 55.
        [Fact]
        public void TransportGridChargeTakesItsBaseInTheFirstCalculation()
        {
            MessageBoxes.CloseAll();
            // The freight is 10% of the T-01 base, and the grid is widened to 56 columns for the
            // later item columns.
            DataGridView dg = InvoiceGrid("", "C01,Freight,T,+,T-01,%,");
            while (dg.Columns.Count < 56) dg.Columns.Add("X" + dg.Columns.Count, "");
            AddItem(dg, 1, 10, 0, "P", "100");
            int foot = dg.Rows.Count - 33;
            dg[34, foot + 1].Value = "10%";

            AmiGridView.InvoiceGridCalculate_Transport(ref dg);

            // The charge is expected after a single run: 10% of 1000 is 100, so the bill is 1100.
            Assert.Equal("100", dg[35, foot + 1].Value.ToString());
            Assert.Equal(1100.0, Convert.ToDouble(dg[35, foot + 32].Value));
        }

        [Fact]
        public void NoGstGridTakesADiscountWithAPercentSign()
        {
            MessageBoxes.CloseAll();
            DataGridView dg = InvoiceGrid("");
            while (dg.Columns.Count < 56) dg.Columns.Add("X" + dg.Columns.Count, "");
            AddItem(dg, 1, 10, 0, "P", "100");
            // The 5% with its sign is expected to give 50 off 1000, leaving 950.
            dg[40, 1].Value = "5%";

            AmiGridView.InvoiceGridCalculate_NoGST_Final(ref dg, "", "");

            Assert.Equal(50.0, Convert.ToDouble(dg[42, 1].Value));
            Assert.Equal(950.0, Convert.ToDouble(dg[45, 1].Value));
        }

        [Fact]
        public void IniWriteReadDeleteRoundTrip()
        {
            string dir = Path.Combine(Path.GetTempPath(), "WeldanoTests_" + Guid.NewGuid().ToString("N"));
            // The folder is never created here, so the first INIWrite call has to cope with a
            // missing folder.
            string ini = Path.Combine(dir, "Company.ini");

            INIAccess.INIWrite(ini, "Common", "RoundOff", "T");
            INIAccess.INIWrite(ini, "Common", "FontSize", "9");
            INIAccess.INIWrite(ini, "SalesInvoiceNew", "NoOfCols", "36");
            INIAccess.INIWrite(ini, "Common", "RoundOff", "F");
            // Section and key lookups are expected to ignore case, and a second write to a key is
            // expected to replace its value.
            Assert.Equal("F", INIAccess.INIRead(ini, "common", "roundoff", "x"));
            Assert.Equal("9", INIAccess.INIRead(ini, "Common", "FontSize", "x"));

            INIAccess.INIDelete(ini, "Common", "RoundOff");
            Assert.Equal("x", INIAccess.INIRead(ini, "Common", "RoundOff", "x"));
            Assert.Equal("9", INIAccess.INIRead(ini, "Common", "FontSize", "x"));

            // Deleting a whole section is expected to drop all its keys while leaving other
            // sections untouched.
            INIAccess.INIDelete(ini, "Common");
            Assert.Equal("x", INIAccess.INIRead(ini, "Common", "FontSize", "x"));
            Assert.Equal("36", INIAccess.INIRead(ini, "SalesInvoiceNew", "NoOfCols", "x"));
        }

        // Stands in for the SMS gateway: takes one posted form on this machine and keeps it.
        private static Task<string> Gateway(out string host)
        {
            // Binding to port 0 makes the OS pick a free port, which is released and then claimed
            // by the HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            host = "127.0.0.1:" + port;
            var listener = new HttpListener();
            listener.Prefixes.Add("http://" + host + "/");
            listener.Start();
            // Serves exactly one request. The listener is closed in the finally block even when
            // reading the request fails.
            return Task.Run(() =>
            {
                try
                {
                    HttpListenerContext ctx = listener.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes("<status>sent</status>");
                    ctx.Response.ContentLength64 = reply.Length;
                    ctx.Response.KeepAlive = false;
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                    // Returns the path and the posted form body, so the test can compare them as
                    // one URL.
                    return ctx.Request.Url.AbsolutePath + "?" + body;
                }
                finally
                {
                    listener.Close();
                }
            });
        }

        [Fact]
        public void SmsGoesToTheGatewayWithTheFilledMessage()
        {
            string host;
            Task<string> received = Gateway(out host);
            sms.GatewayHost = host;
            var values = new SmsVariable { InvNo = 12, Prefix = "GST", Qty = 13, CustName = "Shah & Sons" };
            // Per the expected URL, @invno becomes the prefix and number ("GST-12.") and @qty
            // becomes "13.".
            string text = sms.Create_Message_Invoice("Bill @invno. Qty @qty", "ACME", values);

            string reply = sms.SendSMS_GateWay_New("9800000001", text + " for " + values.CustName, "acme", "pw");

            Assert.Equal("<status>sent</status>", reply);
            Assert.True(received.Wait(10000));
            // The expected body form-encodes spaces as "+" and drops the "&" from the customer
            // name.
            Assert.Equal("/api/sendsms.jsp?user=acme&password=pw&mobiles=9800000001&sms=Bill+GST-12.+Qty+13.+for+Shah++Sons",
                received.Result.Replace("//", "/"));
        }

        [Fact]
        public void SmsToNoNumberIsNotSent()
        {
            // Points at loopback port 1, so a send would not reach the test gateway. With an empty
            // number, the expected reply is an empty string.
            sms.GatewayHost = "127.0.0.1:1";
            Assert.Equal("", sms.SendSMS_GateWay_New("", "Bill 12", "acme", "pw"));
        }
    }
}

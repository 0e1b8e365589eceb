using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using LorraTor;
using MySql.Data.MySqlClient;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Sales invoices through InvoiceDL on the test database, as the GST invoice form drives it:
    /// machine 7, year 2024-2025, a company ini of its own beside the test dll. The invoice carries
    /// two lines, CGST and SGST and a freight charge.
    /// </summary>
    public class InvoiceTests : IDisposable
    {
        const int Cust = 50701, Agent = 50702, Sales = 50703, Cgst = 50704, Sgst = 50705, Freight = 50706, Haste = 50707;
        const int Item = 50711, Group = 50712, Hsn = 50721, Unit = 50731;
        readonly Company cmp;
        readonly ABM6_Global oGlobal;
        readonly InvoiceDL dl;
        static bool dbStructWritten;

        public InvoiceTests()
        {
            MessageBoxes.CloseAll();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            AmiGridView.CmpIniPath = Path.Combine(dir, "InvoiceTests.ini");
            File.WriteAllText(AmiGridView.CmpIniPath, "[Common]\r\nYear=1\r\nYear1=2024-2025\r\n");
            cmp = new Company(TestDb.Name, TestDb.Host);
            cmp.CurrentYear = "2024-2025";
            cmp.MyYear = 24;
            oGlobal = new ABM6_Global();
            oGlobal.MacId = 7;
            oGlobal.CompanyIni = AmiGridView.CmpIniPath;
            oGlobal.GSTChargesGroup = 99;
            if (!dbStructWritten)
            {
                new DatabaseField(cmp).WriteDBStructIni();
                dbStructWritten = true;
            }
            dl = new InvoiceDL(cmp, oGlobal);

            TestDb.Exec("delete from invoice_transaction where IT_ItemId = @p0", Item);
            TestDb.Exec("delete from invoice_master where IM_MacId = 7");
            TestDb.Exec("delete from vouchers where V_MacId = 7");
            TestDb.Exec("delete from reference where R_MacId = 7");
            TestDb.Exec("delete from reference_transaction where R_AccId = @p0", Cust);
            TestDb.Exec("delete from stock_master where S_ItemId in (@p0, @p1)", Item, Group);
            TestDb.Exec("delete from account_master where AM_AccId between 50701 and 50707");
            TestDb.Exec("delete from account_detail where AD_AccId between 50701 and 50707");
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Item, Group);
            TestDb.Exec("delete from g_hsn_master where HM_Id = @p0", Hsn);
            TestDb.Exec("delete from unit_master where UM_Id = @p0", Unit);
            for (int a = Cust; a <= Haste; a++)
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName) values (@p0, @p1)", a, "Acc" + a);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_City) values (@p0, 'Surat')", Cust);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo, IM_Year) values (@p0, 'Shirting', @p1, '2024-2025'), (@p1, 'Cloth', @p1, '2024-2025')", Item, Group);
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode, HM_GSTPerc) values (@p0, '5208', 5)", Hsn);
            TestDb.Exec("insert into unit_master (UM_Id, UM_Unit) values (@p0, 'Pcs')", Unit);
        }

        /// <summary>
        /// Gives the company's five connections back to the pool: a run opens one company a
        /// case, and the pool's hundred connections would run out.
        /// </summary>
        public void Dispose()
        {
            foreach (MySqlConnection c in new[] { cmp.cn, cmp.cn1, cmp.cn2, cmp.cn3, cmp.cn4 })
                if (c != null) c.Close();
        }

        static InvoiceTransaction Line(int srNo, double pcs, double stockQty)
        {
            var t = new InvoiceTransaction();
            t.SrNo__IT_SrNo = srNo;
            t.ItemId__IT_ItemId = Item;
            t.ItemId1__IT_ItemId1 = Item;
            t.GroupNo = Group;
            t.HSNId__IT_HSNId = Hsn;
            t.UnitId__IT_UnitId = Unit;
            t.RateType__IT_RateType = "P";
            t.Pcs__IT_Pcs = pcs;
            t.StockQty__IT_StockQty = stockQty;
            t.Rate__IT_Rate = 10;
            t.SubTotal__IT_SubTotal = pcs * 10;
            return t;
        }

        /// <summary>A credit GST bill: 200 of goods, CGST 9, SGST 9, freight 20, billed 238.</summary>
        static Invoice NewInvoice(int invNo)
        {
            var inv = new Invoice();
            inv.SaveFlag = "New";
            inv.Prefix__IM_Prefix = "GST";
            inv.Suffix__IM_Suffix = "";
            inv.InvNo__IM_InvNo = invNo;
            inv.InvoiceNumber__IM_InvoiceNo = invNo.ToString("0000");
            inv.Year__IM_Year = "2024-2025";
            inv.Date__IM_Date = new DateTime(2024, 7, 10);
            inv.CashCredit__IM_CashCredit = "Credit";
            inv.CustomerId__IM_CustId = Cust;
            inv.AgentId__IM_AgentId = Agent;
            inv.HasteId__IM_HasteId = Haste;
            inv.SalesAccId__IM_SalesAccId = Sales;
            inv.TaxTypeId__IM_TaxTypeId = 10;
            inv.GCGST__IM_GCGST = 9;
            inv.Tax08AccId__IM_Tax08AccId = Cgst;
            inv.GSGST__IM_GSGST = 9;
            inv.Tax09AccId__IM_Tax09AccId = Sgst;
            inv.Charges01Amt__IM_Charges01Amt = 20;
            inv.Charges01AccId__IM_Charges01AccId = Freight;
            inv.Charges01Perc__IM_Charges01Perc = "+";
            inv.BillAmt__IM_BillAmt = 238;
            inv.ChallanId__IM_ChallanIds = "";
            inv.Remarks1__IM_Remarks1 = "";
            inv.InvoiceItemDetail.Add(Line(1, 12, 0));
            inv.InvoiceItemDetail.Add(Line(2, 8, 7.5));
            return inv;
        }

        static double Posted(long id, long accId, string sign)
        {
            object v = TestDb.Scalar("select sum(V_Amt) from vouchers where V_Id = @p0 and V_AccId = @p1 and V_Sign = @p2", id, accId, sign);
            return v == DBNull.Value ? 0 : Convert.ToDouble(v);
        }

        [Fact]
        public void SalesInvoice_IsSavedReadListedPostedAndDeleted()
        {
            long id = dl.Save(NewInvoice(1));
            Assert.True(id > 0);

            Invoice read = dl.Read_Invoice(id, "I");
            Assert.Equal("0001", read.InvoiceNumber__IM_InvoiceNo);
            Assert.Equal(238, read.BillAmt__IM_BillAmt);
            Assert.Equal(Cust, read.CustomerId__IM_CustId);
            Assert.Equal(2, dl.Read_TransactionNew(id, 0).Count);

            var filter = new InvoiceFilter
            {
                FromDate = new DateTime(2024, 7, 1), ToDate = new DateTime(2024, 7, 31), CashCredit = "Credit",
                InvoiceNo = "", LRNo = "", OrderNo = "", CustRefNo = "", City = "", TransportName = "", strStartNum = "", strEndNum = "",
                AmountFrom = -1, AmountTo = -1
            };
            Assert.Contains(dl.ReadAll_InvoiceList(filter), i => i.Id__IM_Id == id);

            // Posted: the customer is debited with the bill; taxes, freight and sales are credited.
            Assert.Equal(238, Posted(id, Cust, "D"));
            Assert.Equal(9, Posted(id, Cgst, "C"));
            Assert.Equal(9, Posted(id, Sgst, "C"));
            Assert.Equal(20, Posted(id, Freight, "C"));
            Assert.Equal(200, Posted(id, Sales, "C"));

            dl.DeleteInvoice(id, false);
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", id)));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_transaction where IT_Id = @p0", id)));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_Id = @p0", id)));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from stock_master where S_Id = @p0", id)));
        }

        /// <summary>A bill posted to eleven voucher rows (party, taxes, charges, sales) is deleted whole.</summary>
        [Fact]
        public void SalesInvoice_WithElevenVoucherRows_IsDeletedWhole()
        {
            long id = dl.Save(NewInvoice(5));
            for (int n = 0; n < 6; n++)
                TestDb.Exec("insert into vouchers (V_Id, V_EntryType, V_AccId, V_SrNo, V_Amt, V_Sign, V_MacId) values (@p0, 'I', @p1, 7, 0, 'C', 7)", id, Freight);
            Assert.Equal(11L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_Id = @p0", id)));

            dl.DeleteInvoice(id, false);
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_Id = @p0", id)));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from stock_master where S_Id = @p0", id)));
        }

        /// <summary>An invoice's voucher rows are all deleted, even past a hundred of them.</summary>
        [Fact]
        public void VoucherDelete_OfMoreThanAHundredRows_RemovesThemAll()
        {
            const long id = 7000101;
            TestDb.Exec("insert into vouchers (V_Id, V_EntryType, V_AccId, V_SrNo, V_Amt, V_Sign, V_MacId) values "
                + string.Join(", ", Enumerable.Range(1, 101).Select(n => "(@p0, 'I', @p1, " + n + ", 1, 'C', 7)")), id, Freight);
            Assert.Equal(101L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_Id = @p0", id)));

            dl.Delete_FromVoucher(id, "I");
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_Id = @p0", id)));
        }

        [Fact]
        public void SalesInvoice_WithNoThirdTax_IsReadWhole()
        {
            Invoice inv = NewInvoice(1);
            inv.TransportId__IM_TransportId = Freight;
            long id = dl.Save(inv);

            Invoice read = dl.Read_InvoiceNew(id);
            Assert.NotNull(read);
            Assert.Equal(238, read.BillAmt__IM_BillAmt);
        }

        /// <summary>A bill whose lines are not saved (or were removed) is still read with its header.</summary>
        [Fact]
        public void SalesInvoice_WithoutLines_IsReadWithItsHeader()
        {
            Invoice inv = NewInvoice(3);
            inv.TransportId__IM_TransportId = Freight;
            long id = dl.Save(inv);
            TestDb.Exec("delete from invoice_transaction where IT_Id = @p0", id);

            Invoice read = dl.Read_InvoiceNew(id);
            Assert.NotNull(read);
            Assert.Equal(id, read.Id__IM_Id);
            Assert.Equal(238, read.BillAmt__IM_BillAmt);
        }

        [Fact]
        public void SalesReturn_IsSavedWithStockBackInAndTheCustomerCredited()
        {
            File.AppendAllText(AmiGridView.CmpIniPath, "[SalesInvoiceNew]\r\nVoucherreferenceSaveFlag=T\r\n");
            Invoice ret = NewInvoice(1);
            ret.Type__IM_Type = "SR";
            ret.Prefix__IM_Prefix = "SR";
            long id = dl.Save_SalesReturn(ret, new List<ABM6_reference.referenceM>());
            Assert.True(id > 0);
            Assert.Equal("SR", TestDb.Scalar("select IM_Type from invoice_master where IM_Id = @p0", id).ToString());

            Assert.Equal(238, Posted(id, Cust, "C"));
            Assert.Equal(9, Posted(id, Cgst, "D"));
            Assert.Equal(200, Posted(id, Sales, "D"));

            var stock = new List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select concat(S_QtySign, S_VoucherType, ' ', cast(S_Qty as double)) from stock_master where S_Id = @id order by S_SrNo", cn))
            {
                cmd.Parameters.AddWithValue("@id", id);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        stock.Add(r.GetString(0));
            }
            Assert.Equal(new[] { "+SR 12", "+SR 7.5" }, stock);
        }

        /// <summary>
        /// The id of a new bill joins the year, the type (1 for an invoice), the machine in two
        /// digits and the record number in the ini's MasterIdDigits (5 by default).
        /// </summary>
        [Fact]
        public void BillNumbering_IdJoinsYearTypeMachineAndRecord_AndNumbersAreNotReused()
        {
            Assert.Equal(2410700007L, dl.GetId("I", 7));

            long id = dl.Save(NewInvoice(2));
            // A GST bill number is taken within its prefix and year, except by the bill itself.
            Assert.True(dl.IsDuplicate_InvoiceNo_GST("GST", "", 2, 0));
            Assert.False(dl.IsDuplicate_InvoiceNo_GST("GST", "", 2, id));
            Assert.False(dl.IsDuplicate_InvoiceNo_GST("GST", "", 3, 0));
            Assert.False(dl.IsDuplicate_InvoiceNo_GST("RET", "", 2, 0));
        }

        /// <summary>A saved bill brings the customer's stored closing of the year up to it (Ageing ages that figure).</summary>
        [Fact]
        public void SavedBill_BringsTheCustomersStoredClosingUpToIt()
        {
            TestDb.Exec("delete from account_balance where AB_AccId = @p0", Cust);
            dl.Save(NewInvoice(7));
            Assert.Equal(238.0, Convert.ToDouble(TestDb.Scalar("select AB_Closing from account_balance where AB_AccId = @p0 and AB_Year = '2024-2025'", Cust)));
        }

        /// <summary>
        /// A credit bill is debited to the customer and left outstanding against him; a cash bill
        /// is debited to the cash account and leaves nothing outstanding.
        /// </summary>
        [Fact]
        public void CashOrCredit_DecidesTheDebitAccountAndTheOutstanding()
        {
            const int CashAcc = 50707;
            oGlobal.cashAcc = CashAcc;
            long credit = dl.Save(NewInvoice(5));
            Invoice cashBill = NewInvoice(6);
            cashBill.CashCredit__IM_CashCredit = "Cash";
            long cash = dl.Save(cashBill);

            Assert.Equal(238, Posted(credit, Cust, "D"));
            Assert.Equal(238.0, Convert.ToDouble(TestDb.Scalar("select sum(R_Amt) from reference where R_Id = @p0 and R_Type = 'I' and R_AccId = @p1", credit, Cust)));
            Assert.Equal(238, Posted(cash, CashAcc, "D"));
            Assert.Equal(0, Posted(cash, Cust, "D"));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from reference where R_Id = @p0", cash)));
        }

        /// <summary>An edited bill, with no posting setting in the company ini, is posted again at its new amount.</summary>
        [Fact]
        public void EditedBill_IsPostedAgainAtItsNewAmount()
        {
            var refs = new List<ABM6_reference.referenceM>();
            Invoice inv = NewInvoice(15);
            long id = dl.Save_WithCreditNote(inv, refs);
            inv.SaveFlag = "Edit";
            inv.WhereCondition = "IM_Id = " + id;
            inv.Charges01Amt__IM_Charges01Amt = 40;
            inv.BillAmt__IM_BillAmt = 258;
            dl.Save_WithCreditNote(inv, refs);

            Assert.Equal(258, Posted(id, Cust, "D"));
            Assert.Equal(40, Posted(id, Freight, "C"));
        }

        /// <summary>
        /// Each line leaves stock as a minus entry of type I: its stock quantity when one is given,
        /// else its pieces.
        /// </summary>
        [Fact]
        public void StockMovement_EachLineLeavesStockByStockQtyElsePieces()
        {
            long id = dl.Save(NewInvoice(4));
            var rows = new List<Tuple<int, double, string, string>>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select S_SrNo, S_Qty, S_QtySign, S_VoucherType from stock_master where S_Id = @id order by S_SrNo", cn))
            {
                cmd.Parameters.AddWithValue("@id", id);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        rows.Add(Tuple.Create(Convert.ToInt32(r[0]), Convert.ToDouble(r[1]), r[2].ToString(), r[3].ToString()));
            }
            Assert.Equal(2, rows.Count);
            Assert.Equal(12, rows[0].Item2);
            Assert.Equal(7.5, rows[1].Item2);
            Assert.All(rows, r => { Assert.Equal("-", r.Item3); Assert.Equal("I", r.Item4); });
        }

        /// <summary>
        /// A local stand-in for the e-way bill server on 127.0.0.1: it answers every post with the
        /// reply given and keeps the bodies posted.
        /// </summary>
        internal static string EwayServer(string reply, List<string> posted)
        {
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = "http://127.0.0.1:" + port + "/";
            var http = new System.Net.HttpListener();
            http.Prefixes.Add(url);
            http.Start();
            new System.Threading.Thread(() =>
            {
                while (http.IsListening)
                {
                    var ctx = http.GetContext();
                    using (var r = new StreamReader(ctx.Request.InputStream))
                        lock (posted) posted.Add(ctx.Request.Url.AbsolutePath + "?" + r.ReadToEnd());
                    byte[] body = System.Text.Encoding.UTF8.GetBytes(reply);
                    ctx.Response.ContentLength64 = body.Length;
                    ctx.Response.KeepAlive = false;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return url;
        }

        /// <summary>A saved GST bill to a customer with GST number, pincode and a transporter.</summary>
        long SavedBillForEway(int invNo, string reply, List<string> posted)
        {
            oGlobal.WebURLWay = EwayServer(reply, posted);
            oGlobal.GSTNo = "24AAACA1111A1Z1";
            oGlobal.FormName = "Test Mills";
            oGlobal.FormPincode = "395003";
            oGlobal.FormStateCode = "24";
            oGlobal.EwayCounter = 1000;
            TestDb.Exec("update account_detail set AD_CGSTNo = '24BBBCB2222B1Z2', AD_Pin = '395007', AD_GStateCode = '24', AD_Distance = 12, AD_Address1 = 'Ring Road' where AD_AccId = @p0", Cust);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CGSTNo) values (@p0, '24CCCCC3333C1Z3')", Freight);
            TestDb.Exec("insert into z_ewaybill_token (e_token, e_validity) values ('tok1', @p0)", DateTime.Now.AddDays(1));
            Invoice inv = NewInvoice(invNo);
            inv.HasteId__IM_HasteId = 0;
            inv.TransportId__IM_TransportId = Freight;
            inv.StrInvNo__IM_StrInvNo = "G" + invNo.ToString("0000");
            inv.GTaxable__IM_GTaxable = 200;
            inv.GNetAmt__IM_GNetAmt = 238;
            return dl.Save(inv);
        }

        /// <summary>
        /// The e-way bill of a saved bill: its JSON (bill, parties, one line per HSN) goes to the
        /// server with the stored token, and the bill number the server gives is kept on the bill.
        /// </summary>
        [Fact]
        public void EwayBill_OfASavedBill_IsPostedAndItsNumberKept()
        {
            var posted = new List<string>();
            long id = SavedBillForEway(7, "{\"status_cd\":\"1\",\"data\":{\"ewayBillNo\":391001234567,\"ewayBillDate\":\"2026-12-14 17:30:00\",\"validUpto\":\"2026-12-15 23:59:00\"}}", posted);

            Assert.Equal(1, dl.Generate_EwayBill_Http(id.ToString()));

            string post = posted.Single(p => p.StartsWith("/ewaybillapi1.php?"));
            Assert.Contains("&token=tok1&", post);
            string json = post.Substring(post.IndexOf("json1=") + 6);
            json = json.Substring(0, json.IndexOf("&aspid="));
            var bill = (Dictionary<string, object>)new System.Web.Script.Serialization.JavaScriptSerializer().DeserializeObject(json);
            Assert.Equal("G0007", bill["docNo"]);
            Assert.Equal("24BBBCB2222B1Z2", bill["toGstin"]);
            Assert.Equal("395007", bill["toPincode"]);
            Assert.Equal("24CCCCC3333C1Z3", bill["transporterId"]);
            var line = (Dictionary<string, object>)((object[])bill["itemList"]).Single();
            Assert.Equal(5208, Convert.ToInt32(line["hsnCode"]));
            Assert.Equal(20, Convert.ToDouble(line["quantity"]));

            Assert.Equal("391001234567", TestDb.Scalar("select IM_EwayBillNo from invoice_master where IM_Id = @p0", id).ToString());
        }

        /// <summary>
        /// A rejected e-way bill keeps no number on the bill, and the user is told the error codes
        /// the reply carries.
        /// </summary>
        [Fact]
        public void EwayBill_Rejected_KeepsNoNumberAndTellsTheErrorCodes()
        {
            var posted = new List<string>();
            long id = SavedBillForEway(8, "{\"status_cd\":\"0\",\"error\":\"{\\\"errorCodes\\\":\\\"238,312,\\\"}\"}", posted);

            dl.Generate_EwayBill_Http(id.ToString());

            Assert.Single(posted, p => p.StartsWith("/ewaybillapi1.php?"));
            Assert.Equal("", TestDb.Scalar("select ifnull(IM_EwayBillNo, '') from invoice_master where IM_Id = @p0", id).ToString());
            Assert.Contains(MessageBoxes.Texts, t => t.Contains("Invoice no :G0008 is not done.") && t.Contains("Error code : 238") && t.Contains("Error code : 312"));
        }

        /// <summary>A bill with no transport (account 0 "-") is not sent: the user is told to add the transporter's GST number.</summary>
        [Fact]
        public void EwayBill_OfABillWithNoTransport_AsksForTheTransportersGstNumber()
        {
            var posted = new List<string>();
            long id = SavedBillForEway(14, "{\"status_cd\":\"1\"}", posted);
            TestDb.Exec("update invoice_master set IM_TransportId = 0 where IM_Id = @p0", id);

            dl.Generate_EwayBill_Http(id.ToString());

            Assert.DoesNotContain(posted, p => p.StartsWith("/ewaybillapi1.php?"));
            Assert.Contains(MessageBoxes.Texts, t => t.Contains("Add Transport GSTNumber  for bill no G0014"));
        }

        /// <summary>
        /// A bill-to ship-to e-way bill whose ship-to account has no distance: the distance the
        /// portal reports is kept on the ship-to account, and the customer's own distance stays.
        /// </summary>
        [Fact]
        public void EwayBill_ShipTo_KeepsThePortalsDistanceOnTheShipToAccount()
        {
            var posted = new List<string>();
            long id = SavedBillForEway(24, "{\"status_cd\":\"1\",\"data\":{\"ewayBillNo\":391001234568,\"ewayBillDate\":\"2026-12-14 17:30:00\",\"validUpto\":\"2026-12-15 23:59:00\"},\"alert\":\"Distance between these two pincodes is 245, \"}", posted);
            TestDb.Exec("update invoice_master set IM_HasteId = @p1 where IM_Id = @p0", id, Haste);
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CGSTNo, AD_Pin, AD_GStateCode, AD_Distance) values (@p0, '24DDDDD4444D1Z4', '395010', '24', 0)", Haste);

            MessageBoxes.Answer = System.Windows.Forms.DialogResult.Yes;
            try { Assert.Equal(1, dl.Generate_EwayBill_Http(id.ToString())); }
            finally { MessageBoxes.Answer = System.Windows.Forms.DialogResult.None; }

            Assert.Single(posted, p => p.StartsWith("/ewaybillapi1.php?"));
            Assert.Equal(245, Convert.ToInt32(TestDb.Scalar("select AD_Distance from account_detail where AD_AccId = @p0", Haste)));
            Assert.Equal(12, Convert.ToInt32(TestDb.Scalar("select AD_Distance from account_detail where AD_AccId = @p0", Cust)));
        }
        /// <summary>
        /// A raw-material bill (Note1 "T") takes its lines out of purchase rolls: each line is kept
        /// as an "I" stock reference to its roll, and a roll issued in full is cleared; deleting the
        /// bill opens the roll again and removes its references.
        /// </summary>
        [Fact]
        public void RawMaterialBill_ClearsThePurchaseRollAndItsDeleteOpensItAgain()
        {
            const long Roll = 2410100001;
            TestDb.Exec("delete from stock_reference where SR_ItemId = @p0", Item);
            TestDb.Exec("insert into stock_reference (SR_Id, SR_Type, SR_ItemId, SR_SrNo, SR_Mtrs, SR_Clear) values (@p0, 'P', @p1, 1, 12, 'F')", Roll, Item);
            Invoice inv = NewInvoice(9);
            inv.Type__IM_Type = "I";
            inv.Note1__IM_Note1 = "T";
            inv.InvoiceItemDetail.RemoveAt(1);
            inv.InvoiceItemDetail[0].OrderId__IT_OrderId = Roll;
            inv.InvoiceItemDetail[0].Mtrs__IT_Mtrs = 12;
            inv.InvoiceItemDetail[0].Cleard = "T";

            long id = dl.Save_KNY(inv);

            Assert.True(id > 0);
            Assert.Equal("T", TestDb.Scalar("select SR_Clear from stock_reference where SR_Id = @p0 and SR_Type = 'P'", Roll));
            Assert.Equal(Roll, Convert.ToInt64(TestDb.Scalar("select SR_RefId from stock_reference where SR_Id = @p0 and SR_Type = 'I' and SR_RefType = 'P'", id)));

            dl.DeleteInvoice_BELSAREX(id);

            Assert.Equal("F", TestDb.Scalar("select SR_Clear from stock_reference where SR_Id = @p0 and SR_Type = 'P'", Roll));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from stock_reference where SR_Id = @p0", id)));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_master where IM_Id = @p0", id)));
        }

        static List<string> Stock(long id)
        {
            var stock = new List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select concat(S_QtySign, S_VoucherType, ' ', S_VchFlag, ' ', cast(S_Qty as double)) from stock_master where S_Id = @id order by S_SrNo", cn))
            {
                cmd.Parameters.AddWithValue("@id", id);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        stock.Add(r.GetString(0));
            }
            return stock;
        }

        /// <summary>
        /// An inventory bill takes each line out of stock under its prefix, and its return brings
        /// the lines back in; an edit replaces the rows, and the delete removes them.
        /// </summary>
        [Fact]
        public void InventoryBillAndReturn_MoveStockUnderTheirPrefix()
        {
            Invoice inv = NewInvoice(10);
            inv.Type__IM_Type = "I";
            long id = dl.Save_Inventory(inv);
            Assert.Equal(new[] { "-I GST 12", "-I GST 7.5" }, Stock(id));

            Invoice edit = NewInvoice(10);
            edit.Type__IM_Type = "I";
            edit.SaveFlag = "Edit";
            edit.Id__IM_Id = id;
            edit.Edit_Prefix = "GST";
            edit.MacId__IM_MacId = 7;
            edit.WhereCondition = "IM_Id = " + id;
            edit.InvoiceItemDetail.RemoveAt(1);
            dl.Save_Inventory(edit);
            Assert.Equal(new[] { "-I GST 12" }, Stock(id));

            dl.DeleteInvoice_Inventory(id);
            Assert.Empty(Stock(id));

            Invoice ret = NewInvoice(11);
            ret.Type__IM_Type = "SR";
            ret.Prefix__IM_Prefix = "SR";
            long retId = dl.Save_Inventory_Return(ret);
            Assert.Equal(new[] { "+SR SR 12", "+SR SR 7.5" }, Stock(retId));
        }
        /// <summary>
        /// The e-invoice of a saved bill: its JSON (bill, buyer, lines) goes to the e-invoice server
        /// with the stored token, and the IRN and acknowledgement the server gives are kept.
        /// </summary>
        [Fact]
        public void EInvoice_OfASavedBill_IsPostedAndItsIrnKept()
        {
            var posted = new List<string>();
            long id = SavedBillForEway(12, "{\"Status\":\"1\",\"Data\":\"{\\\"AckNo\\\":\\\"112010036563310\\\",\\\"AckDt\\\":\\\"2026-12-14 17:30:00\\\",\\\"Irn\\\":\\\"6b4f0c7e1d\\\",\\\"SignedInvoice\\\":\\\"x\\\"}\"}", posted);
            TestDb.Exec("insert into z_einvoice_token (e_token, e_validity) values ('tok2', @p0)", DateTime.Now.AddDays(1));

            Assert.Equal(1, dl.Generate_EInvoice_Http(id.ToString()));

            string post = posted.Single(p => p.StartsWith("/einvbillapi1.php?"));
            Assert.Contains("&token=tok2", post);
            Assert.Contains("G0012", post);
            Assert.Contains("24BBBCB2222B1Z2", post);
            Assert.Equal("6b4f0c7e1d", TestDb.Scalar("select IM_EInvoiceIRN from invoice_master where IM_Id = @p0", id).ToString());
            Assert.Equal("112010036563310", TestDb.Scalar("select IM_EInvoiceAckNo from invoice_master where IM_Id = @p0", id).ToString());
        }
        /// <summary>
        /// The e-invoice gives the bill date as day/month/year on a machine whose short date is
        /// month/day/year, and a quote in the buyer's address goes into the JSON escaped.
        /// </summary>
        [Fact]
        public void EInvoice_DateIsDayMonthYearAndAddressQuotesAreEscaped()
        {
            var posted = new List<string>();
            long id = SavedBillForEway(17, "{\"Status\":\"1\",\"Data\":\"{\\\"AckNo\\\":\\\"112010036563317\\\",\\\"AckDt\\\":\\\"2026-12-14 17:30:00\\\",\\\"Irn\\\":\\\"6b4f0c7e17\\\",\\\"SignedInvoice\\\":\\\"x\\\"}\"}", posted);
            TestDb.Exec("update account_detail set AD_Address1 = 'Shop 4, \"Silk\" Market' where AD_AccId = @p0", Cust);
            TestDb.Exec("insert into z_einvoice_token (e_token, e_validity) values ('tok17', @p0)", DateTime.Now.AddDays(1));
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                dl.Generate_EInvoice_Http(id.ToString());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            string post = posted.Single(p => p.StartsWith("/einvbillapi1.php?"));
            Assert.Contains("\"Dt\":\"10/07/2024\"", post);
            Assert.Contains("\"Addr1\":\"Shop 4, \\\"Silk\\\" Market\"", post);
        }
        /// <summary>
        /// The e-invoice of a bill no entry refers to is cancelled: its IRN goes to the server, and
        /// the bill is marked cancelled with the server's reply kept.
        /// </summary>
        [Fact]
        public void EInvoice_OfABillNoEntryRefersTo_IsCancelled()
        {
            var posted = new List<string>();
            long id = SavedBillForEway(16, "{\"Status\":\"1\",\"Data\":\"{}\"}", posted);
            TestDb.Exec("update invoice_master set IM_EInvoiceIRN = 'irn16' where IM_Id = @p0", id);
            TestDb.Exec("insert into z_einvoice_token (e_token, e_validity) values ('tok3', @p0)", DateTime.Now.AddDays(1));

            Assert.Equal(1, dl.Cancel_EInvoiceBill_Http(id.ToString(), "I"));

            Assert.Contains(posted, p => p.StartsWith("/einvcancel.php?") && p.Contains("\"Irn\":\"irn16\""));
            Assert.Equal(1, Convert.ToInt32(TestDb.Scalar("select IM_IsCancel from invoice_master where IM_Id = @p0", id)));
        }
        /// <summary>
        /// A factory bill takes each line out of stock as "I", and a line with metres and flag 1
        /// also takes its metres out of its second item as "B"; an edit replaces both.
        /// </summary>
        [Fact]
        public void FactoryBill_TakesPiecesAndTheMetresOfTheSecondItemOutOfStock()
        {
            Invoice inv = NewInvoice(13);
            inv.Type__IM_Type = "I";
            inv.InvoiceItemDetail.RemoveAt(1);
            inv.InvoiceItemDetail[0].ItemId1__IT_ItemId1 = Group;
            inv.InvoiceItemDetail[0].Mtrs__IT_Mtrs = 30;
            inv.InvoiceItemDetail[0].Flag__IT_Flag = 1;
            long id = dl.Save_Factory(inv);

            inv.SaveFlag = "Edit";
            inv.WhereCondition = "IM_Id = " + id;
            inv.InvoiceItemDetail[0].Mtrs__IT_Mtrs = 25;
            dl.Save_Factory(inv);

            var stock = new List<string>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select concat(S_QtySign, S_VoucherType, ' ', S_ItemId, ' ', cast(S_Qty as double)) from stock_master where S_Id = @id order by S_VoucherType desc", cn))
            {
                cmd.Parameters.AddWithValue("@id", id);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        stock.Add(r.GetString(0));
            }
            Assert.Equal(new[] { "-I " + Item + " 12", "-B " + Group + " 25" }, stock);
        }

        /// <summary>
        /// Payments from two accounts that no charge slot names both land in charge 1 of the
        /// sales summary row.
        /// </summary>
        [Fact]
        public void SummaryPayments_FromUnlistedAccounts_AddUpInChargeOne()
        {
            TestDb.Exec("delete from reference_transaction where R_RefId = 50799");
            TestDb.Exec("insert into reference_transaction (R_RefId, R_AccId, R_Amt, R_Type) values (50799, @p0, 40, 'PYMT'), (50799, @p1, 60, 'PYMT')", Cust, Agent);
            var row = new ABM6_Quote.Defination.rpt_invoice();
            dl.Get_Amount(50799, ref row);
            Assert.Equal(100, row.Chrg1Amt__IM_Chrg1Amt);
        }

        /// <summary>A new bill whose challan list was never set still takes its lines out of stock.</summary>
        [Fact]
        public void NewBillWithNoChallanList_TakesItsLinesOutOfStock()
        {
            Invoice inv = NewInvoice(17);
            inv.ChallanId__IM_ChallanIds = null;
            long id = dl.Save_TALMERA(inv, 0, "");
            Assert.Equal(2, Stock(id).Count);
        }

        /// <summary>
        /// In the outstanding report a bill with no LR date and no city does not take them from
        /// the bill listed before it.
        /// </summary>
        [Fact]
        public void OutstandingReport_BillWithNoLrDateOrCity_KeepsThemEmpty()
        {
            long a = dl.Save(NewInvoice(18));
            Invoice other = NewInvoice(19);
            other.CustomerId__IM_CustId = Agent;
            long b = dl.Save(other);
            TestDb.Exec("update invoice_master set IM_LRDate = '2024-07-12' where IM_Id = @p0", a);
            TestDb.Exec("update invoice_master set IM_LRDate = NULL where IM_Id = @p0", b);
            TestDb.Exec("delete from rpt_invoice where IM_Id in (@p0, @p1)", a, b);

            dl.Insert_Data_In_RptInvoiceForLornelioCustOutStandingList(a + "," + b, DateTime.Today, DateTime.Today, "", "", 'T');

            Assert.Equal("Surat", TestDb.Scalar("select IM_City from rpt_invoice where IM_Id = @p0", a));
            Assert.Equal("", TestDb.Scalar("select ifnull(IM_City, '') from rpt_invoice where IM_Id = @p0", b));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from rpt_invoice where IM_Id = @p0 and year(IM_LRDate) = 2024", b)));
        }

        /// <summary>
        /// An edited bill with no VoucherreferenceSaveFlag in the ini posts again, as a new one
        /// does: the customer is debited with the new bill amount.
        /// </summary>
        [Fact]
        public void EditedBill_WithoutTheIniKey_PostsTheNewAmount()
        {
            Invoice inv = NewInvoice(15);
            long id = dl.Save_KNY(inv);
            inv.SaveFlag = "Edit";
            inv.WhereCondition = "IM_Id = " + id;
            inv.Charges01Amt__IM_Charges01Amt = 32;
            inv.BillAmt__IM_BillAmt = 250;
            dl.Save_KNY(inv);
            Assert.Equal(250, Posted(id, Cust, "D"));
            Assert.Equal(32, Posted(id, Freight, "C"));
        }

        /// <summary>The main save posts an edited bill again at its new amount, with no VoucherreferenceSaveFlag in the ini.</summary>
        [Fact]
        public void MainSave_EditedBill_WithoutTheIniKey_PostsTheNewAmount()
        {
            Invoice inv = NewInvoice(15);
            long id = dl.Save(inv);
            inv.SaveFlag = "Edit";
            inv.WhereCondition = "IM_Id = " + id;
            inv.Charges01Amt__IM_Charges01Amt = 32;
            inv.BillAmt__IM_BillAmt = 250;
            dl.Save(inv);
            Assert.Equal(250, Posted(id, Cust, "D"));
        }

        /// <summary>
        /// On an edit the WELNEFEN recompute sets each delivery-note line from the quantities
        /// invoiced: a line of 10 that the bill now takes 4 of is open again.
        /// </summary>
        [Fact]
        public void WelnefenEdit_ReopensADeliveryLineNoLongerInvoicedInFull()
        {
            const long Challan = 2410300001;
            TestDb.Exec("delete from challan_transaction where IT_Id = @p0", Challan);
            TestDb.Exec("insert into challan_transaction (IT_Id, IT_ItemId, IT_SrNo, IT_Mtrs, IT_Cleared, IT_ManualCleared) values (@p0, @p1, 1, 10, 'T', 'F')", Challan, Item);
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_OrderId, IT_ItemId, IT_SrNo, IT_Mtrs, IT_Flag) values (50799, @p0, @p1, 1, 4, 0)", Challan, Item);
            Invoice inv = NewInvoice(16);
            inv.SaveFlag = "Edit";
            inv.InvoiceItemDetail.RemoveAt(1);
            inv.InvoiceItemDetail[0].OrderId__IT_OrderId = Challan;
            inv.InvoiceItemDetail[0].Cleard = "T";
            inv.InvoiceItemDetail[0].ManualCleared = "F";

            dl.UpdateChallanClearForWELNEFEN(inv, "T");

            Assert.Equal("F", TestDb.Scalar("select IT_Cleared from challan_transaction where IT_Id = @p0", Challan));
        }

        /// <summary>The bill list comes in date order, whatever order the bills were entered in.</summary>
        [Fact]
        public void BillList_ComesInDateOrder()
        {
            Invoice later = NewInvoice(21);
            later.Date__IM_Date = new DateTime(2024, 7, 20);
            long laterId = dl.Save(later);
            long earlierId = dl.Save(NewInvoice(22));
            var filter = new InvoiceFilter
            {
                FromDate = new DateTime(2024, 7, 1), ToDate = new DateTime(2024, 7, 31), FilterAccType = "Customer", CustId = Cust,
                InvoiceNo = "", LRNo = "", City = "", TransportName = "", AmountFrom = -1, AmountTo = -1
            };
            var list = new List<Invoice>();
            dl.ReadAll_InvoiceList_ForZALMEVEL(ref list, filter);
            Assert.Equal(new[] { earlierId, laterId }, list.Select(i => i.Id__IM_Id));
        }

        /// <summary>A bill of 500 to customer custId, dated and entered on entryDate, with nothing received.</summary>
        static void AgencyBill(long id, int custId, string entryDate, string challanDate)
        {
            TestDb.Exec("delete from rpt_invoice where IM_Id = @p0", id);
            TestDb.Exec("insert into invoice_master (IM_Id, IM_MacId, IM_RecId, IM_UserId, IM_InvNo, IM_InvoiceNo, IM_Type, IM_Date, IM_EntryDate, IM_ChallanDate, " +
                "IM_CPartyId, IM_CustId, IM_SPartyId, IM_SuppId, IM_AgentId, IM_Cust2Id, IM_SalesAccId, IM_SalesDrAccId, IM_SubAgentId, IM_HasteId, " +
                "IM_BillAmt, IM_VoucherId, IM_CommPer, IM_AgentCommPer) values (@p0, 7, 1, 1, 1, '1', 'IS', @p1, @p1, @p2, " +
                "@p3, @p4, @p3, @p3, @p5, @p3, @p3, 0, 0, 0, 500, 0, 0, 0)", id, entryDate, challanDate, Cust, custId, Agent);
        }

        /// <summary>
        /// A bill entered late on the last day of the period with nothing received is an unpaid
        /// bill of the sales summary, not a paid one.
        /// </summary>
        [Fact]
        public void SalesSummary_UnpaidBillOfTheLastDay_IsUnpaidNotPaid()
        {
            AgencyBill(50791, Cust, "2024-07-31 15:00:00", null);
            var filter = new InvoiceFilter { FromDate = new DateTime(2024, 7, 1), ToDate = new DateTime(2024, 7, 31), CustId = Cust, AgentIds = "" };
            filter.BillType = "Paid Bills";
            Assert.Equal(0, dl.InsertInTo_RptInvoice_RptSalesSummary(filter, "EntryDate", "IS"));
            filter.BillType = "UnPaid Bills";
            Assert.Equal(1, dl.InsertInTo_RptInvoice_RptSalesSummary(filter, "EntryDate", "IS"));
            Assert.Equal(500.0, Convert.ToDouble(TestDb.Scalar("select IT_SubTotal from rpt_invoice where IM_Id = 50791")));
        }

        /// <summary>A bill entered late on the last day of the period is in the agency list by entry date.</summary>
        [Fact]
        public void AgencyList_BillEnteredLateOnTheLastDay_IsListedByEntryDate()
        {
            Invoice inv = NewInvoice(23);
            inv.EntryDate__IM_EntryDate = new DateTime(2024, 7, 31, 15, 0, 0);
            inv.SuppId__IM_SuppId = Cust;
            long id = dl.Save(inv);
            var filter = new InvoiceFilter
            {
                FromDate = new DateTime(2024, 7, 1), ToDate = new DateTime(2024, 7, 31), CustId = Cust,
                StationType = "--All--", LRNo = "", TransportName = "", AmountFrom = -1, AmountTo = -1
            };
            System.Data.DataTable dt = null;
            dl.ReadAll_InvoiceList_Agency_Common(filter, "EntryDate", "IC", ref dt);
            Assert.Equal(new[] { id }, dt.Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt64(r["IM_ID"])));
        }

        /// <summary>A customer's bill with no challan date keeps none in the customer list, whatever the row before had.</summary>
        [Fact]
        public void CustomerList_RowWithNoChallanDate_TakesNoneFromTheRowBefore()
        {
            AgencyBill(50791, Cust, "2024-07-10", "2024-07-05");
            AgencyBill(50792, Agent, "2024-07-10", null);
            var filter = new InvoiceFilter { FromDate = new DateTime(2024, 7, 1), ToDate = new DateTime(2024, 7, 31), SuppId = Cust };
            Assert.Equal(2, dl.InsertInto_RptInvoice_CustListSuppWise(filter));
            Assert.Equal("2024-07-05", TestDb.Scalar("select ifnull(date_format(IM_ChallanDate, '%Y-%m-%d'), '') from rpt_invoice where IM_Id = 50791"));
            Assert.Equal("", TestDb.Scalar("select ifnull(date_format(IM_ChallanDate, '%Y-%m-%d'), '') from rpt_invoice where IM_Id = 50792"));
        }

        /// <summary>Print rows that fill two pages of 10 exactly get no page of blank rows.</summary>
        [Fact]
        public void PrintRows_FillingWholePages_GetNoPageOfBlankRows()
        {
            ClassLibrary1.INIAccess.INIWrite(oGlobal.CompanyIni, "ChallanList", "MaxCounter", "10");
            TestDb.Exec("delete from rpt_invoice where IM_Id = 50799");
            var rows = Enumerable.Range(0, 20).Select(i => new ABM6_Quote.Defination.rpt_invoice { Id__IM_Id = 50799 }).ToList();
            dl.SaveTo_rpt_invoice(rows, "Challan");
            Assert.Equal(20L, Convert.ToInt64(TestDb.Scalar("select count(*) from rpt_invoice where IM_Id = 50799 and IM_MaxSrNo = 20")));
        }

        /// <summary>Of two orders billed together, the one its bill lines fill is closed and the one left short stays open.</summary>
        [Fact]
        public void PendingOrders_TheFilledOneClosesAndTheShortOneStaysOpen()
        {
            TestDb.Exec("delete from order_master where IM_Id in (50791, 50792)");
            TestDb.Exec("delete from order_transaction where IT_Id in (50791, 50792)");
            TestDb.Exec("insert into order_master (IM_Id, IM_Cleared) values (50791, 'F'), (50792, 'F')");
            TestDb.Exec("insert into order_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_ItemId1, IT_Pcs) values (50791, 1, @p0, @p0, 10), (50792, 1, @p0, @p0, 10)", Item);
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_OrderId, IT_Flag, IT_ItemId, IT_ItemId1, IT_Pcs) values (50790, 50791, 1, @p0, @p0, 10), (50790, 50792, 1, @p0, @p0, 4)", Item);
            dl.Clear_PendingOrder_ZENVATEC("50791,50792", "", 0);
            Assert.Equal("T", TestDb.Scalar("select IM_Cleared from order_master where IM_Id = 50791").ToString());
            Assert.Equal("F", TestDb.Scalar("select IM_Cleared from order_master where IM_Id = 50792").ToString());
        }

        /// <summary>An order with one item on two lines stays open while the bill covers only one of them.</summary>
        [Fact]
        public void OrderClear_ItemOnTwoLines_StaysOpenUntilBothAreBilled()
        {
            TestDb.Exec("delete from order_master where IM_Id = 50793");
            TestDb.Exec("delete from order_transaction where IT_Id = 50793");
            TestDb.Exec("insert into order_master (IM_Id, IM_Cleared) values (50793, 'F')");
            TestDb.Exec("insert into order_transaction (IT_Id, IT_SrNo, IT_ItemId, IT_Pcs) values (50793, 1, @p0, 6), (50793, 2, @p0, 4)", Item);
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_OrderId, IT_ItemId, IT_Pcs) values (50790, 50793, @p0, 6)", Item);
            dl.UpdateOrderClear_Dress(50793, 50790, "New");
            Assert.Equal("F", TestDb.Scalar("select IM_Cleared from order_master where IM_Id = 50793").ToString());
        }

        /// <summary>A bill whose lines were all taken out still opens.</summary>
        [Fact]
        public void BillWithNoLines_IsStillRead()
        {
            long id = dl.Save(NewInvoice(1));
            TestDb.Exec("delete from invoice_transaction where IT_Id = @p0", id);
            Invoice read = dl.Read_Invoice_ForLornelio(id);
            Assert.NotNull(read);
            Assert.Equal(238, read.BillAmt__IM_BillAmt);
        }

        /// <summary>Order line 1 of 5 pieces, wholly invoiced on flag 0 lines of a bill.</summary>
        static void OrderOfFivePiecesInvoiced(long order)
        {
            TestDb.Exec("delete from order_transaction where IT_Id = @p0", order);
            TestDb.Exec("delete from order_master where IM_Id = @p0", order);
            TestDb.Exec("insert into order_master (IM_Id, IM_Cleared) values (@p0, 'F')", order);
            TestDb.Exec("insert into order_transaction (IT_Id, IT_ItemId, IT_SrNo, IT_Pcs, IT_Cleared, IT_ManualCleared) values (@p0, @p1, 1, 5, 'F', 'F')", order, Item);
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_OrderId, IT_ItemId, IT_SrNo, IT_Pcs, IT_Flag) values (@p0, @p0, @p1, 1, 5, 0)", order, Item);
        }

        /// <summary>The order a job-work bill leaves is recounted from its invoiced pieces.</summary>
        [Fact]
        public void OrderLeftByAJobworkBill_IsRecounted()
        {
            OrderOfFivePiecesInvoiced(50741);
            Assert.Equal(1, dl.UpdateOrderClearSalesOrderChange_MILEVIA(50741));
            Assert.Equal("T", Convert.ToString(TestDb.Scalar("select IT_Cleared from order_transaction where IT_Id = 50741")));
            Assert.Equal("T", Convert.ToString(TestDb.Scalar("select IM_Cleared from order_master where IM_Id = 50741")));
        }

        /// <summary>A job-work bill edited with the delete flag recounts every line of its order.</summary>
        [Fact]
        public void JobworkBillEditedWithDeleteFlag_RecountsItsOrder()
        {
            OrderOfFivePiecesInvoiced(50742);
            var inv = new Invoice { SaveFlag = "Edit", OrderId__IM_OrderId = 50742 };
            dl.UpdateOrderClearForMILEVIA(inv, "T");
            Assert.Equal("T", Convert.ToString(TestDb.Scalar("select IT_Cleared from order_transaction where IT_Id = 50742")));
            Assert.Equal("T", Convert.ToString(TestDb.Scalar("select IM_Cleared from order_master where IM_Id = 50742")));
        }

        /// <summary>A bill over two delivery notes, edited with the delete flag, closes both notes.</summary>
        [Fact]
        public void BillOverTwoNotesEditedWithDeleteFlag_ClosesBothNotes()
        {
            TestDb.Exec("delete from challan_transaction where IT_Id in (50751, 50752)");
            TestDb.Exec("delete from challan_master where IM_Id in (50751, 50752)");
            TestDb.Exec("insert into challan_master (IM_Id, IM_Cleared) values (50751, 'F'), (50752, 'F')");
            TestDb.Exec("insert into challan_transaction (IT_Id, IT_OrderId, IT_ItemId, IT_SrNo, IT_Pcs, IT_Flag, IT_Cleared, IT_ManualCleared) values (50751, 50743, @p0, 1, 5, 0, 'F', 'F'), (50752, 50743, @p0, 2, 4, 0, 'F', 'F')", Item);
            TestDb.Exec("insert into invoice_transaction (IT_Id, IT_OrderId, IT_ItemId, IT_SrNo, IT_Pcs, IT_Flag, IT_Extra2, IT_ChallanId) values (50743, 50743, @p0, 1, 5, 0, '0', 50751), (50743, 50743, @p0, 2, 4, 0, '0', 50752)", Item);
            var inv = new Invoice { SaveFlag = "Edit", OrderId__IM_OrderId = 50743, ChallanId__IM_ChallanIds = "50751,50752" };
            dl.updateChallanClearForLornelioold(inv, "T");
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from challan_transaction where IT_Id in (50751, 50752) and IT_Cleared = 'T'")));
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from challan_master where IM_Id in (50751, 50752) and IM_Cleared = 'T'")));
        }

        /// <summary>A receipt with two lines of one customer counts its amount and its journal part once.</summary>
        [Fact]
        public void Receipt_WithTwoLinesOfOneCustomer_CountsOnce()
        {
            TestDb.Exec("insert into vouchers (V_EntryType, V_Id, V_AccId, V_SrNo, V_Amt, V_Date, V_MacId) values ('RCPT', 50790, @p0, 1, 100, '2024-07-10', 7), ('RCPT', 50790, @p0, 2, 30, '2024-07-10', 7)", Cust);
            Assert.Equal(100, dl.Get_RcvdAmt_VALRALIN(Cust, "2024-07-01", "2024-07-31"));
            Assert.Equal(30, dl.Get_ReceiptJVAmt_VALRALIN(Cust, "2024-07-01", "2024-07-31"));
        }

        /// <summary>A return line with no category posts none, not the category of the line before it.</summary>
        [Fact]
        public void SalesReturnStock_LineWithNoCategory_TakesNoneFromTheLineBefore()
        {
            Invoice ret = NewInvoice(4);
            ret.Id__IM_Id = 50798;
            ret.InvoiceItemDetail[0].Desc1__IT_Desc1 = "Red";
            dl.Save_SalesReturnToStockMaster(ref ret, "New");
            Assert.Equal("", TestDb.Scalar("select ifnull(S_Category, '') from stock_master where S_Id = 50798 and S_SrNo = 2").ToString());
        }

        /// <summary>
        /// On an edit over two challans of an order, a challan with no lines of the order is passed
        /// over and the other challan's clear flag is still worked out.
        /// </summary>
        [Fact]
        public void ChallanClear_SkipsAChallanWithNoLinesOfTheOrder()
        {
            TestDb.Exec("delete from challan_transaction where IT_Id in (50791, 50792)");
            TestDb.Exec("delete from challan_master where IM_Id in (50791, 50792)");
            TestDb.Exec("insert into challan_transaction (IT_Id, IT_ItemId, IT_Pcs, IT_SrNo, IT_Flag, IT_OrderId) values (50792, @p0, 5, 1, 0, 50790)", Item);
            TestDb.Exec("insert into challan_master (IM_Id, IM_Cleared) values (50792, 'T')");
            var inv = new Invoice { SaveFlag = "Edit", ChallanId__IM_ChallanIds = "50791,50792", OrderId__IM_OrderId = 50790 };
            dl.updateChallanClear_ZALDANO(inv, "T");
            Assert.Equal("F", TestDb.Scalar("select IM_Cleared from challan_master where IM_Id = 50792").ToString());
        }

        /// <summary>
        /// A sales return of 300 and a credit note of 200 on one account against one bill: the
        /// bill's return total is 500, its credit-note part 200, and both numbers are kept.
        /// </summary>
        [Fact]
        public void ReturnAndCreditNote_OnOneAccount_KeepTheCreditNotePartApart()
        {
            TestDb.Exec("delete from reference_transaction where R_RefId = 50795");
            TestDb.Exec("insert into invoice_master (IM_Id, IM_MacId) values (50795, 7)");
            TestDb.Exec("insert into reference (R_Id, R_RefId, R_Type, R_No, R_Date, R_MacId) values (50796, 50795, 'SR', 'S1', '2024-07-12', 7), (50797, 50795, 'CN', 'C1', '2024-07-15', 7)");
            TestDb.Exec("insert into reference_transaction (R_Id, R_RefId, R_Type, R_RefType, R_AccId, R_Amt) values (50796, 50795, 'SR', 'I', @p0, 300), (50797, 50795, 'CN', 'I', @p0, 200)", Cust);
            dl.Update_NetAmountIn_invoice_master(50795);
            Assert.Equal(500, Convert.ToDouble(TestDb.Scalar("select IM_GRAmt from invoice_master where IM_Id = 50795")));
            Assert.Equal(200, Convert.ToDouble(TestDb.Scalar("select IM_Chrg11Amt from invoice_master where IM_Id = 50795")));
            Assert.Equal(new[] { "C1", "S1" }, TestDb.Scalar("select IM_GrNo from invoice_master where IM_Id = 50795").ToString().Split(',').OrderBy(n => n));
        }

        /// <summary>A bill whose lines are not saved yet still loads.</summary>
        [Fact]
        public void Bill_WithNoLines_Loads()
        {
            long id = dl.Save(NewInvoice(5));
            TestDb.Exec("delete from invoice_transaction where IT_Id = @p0", id);
            Assert.NotNull(dl.Read_Invoice_ZALDANO(id));
        }

        /// <summary>
        /// A sales return and a credit note of one account against one bill: the bill's return
        /// total takes both, its charge eleven the credit note alone.
        /// </summary>
        [Fact]
        public void SalesReturnAndCreditNote_OfOneAccount_PutTheNoteAloneInChargeEleven()
        {
            TestDb.Exec("insert into invoice_master (IM_Id, IM_MacId, IM_Type) values (50795, 7, 'I')");
            TestDb.Exec("insert into reference (R_Id, R_Type, R_RefId, R_RefType, R_AccId, R_Amt, R_No, R_Date, R_MacId) values (50796, 'SR', 50795, 'I', @p0, 300, 'SR1', '2024-07-05', 7), (50797, 'CN', 50795, 'I', @p0, 200, 'CN1', '2024-07-06', 7)", Cust);
            TestDb.Exec("insert into reference_transaction (R_Id, R_Type, R_RefId, R_RefType, R_AccId, R_Amt) values (50796, 'SR', 50795, 'I', @p0, 300), (50797, 'CN', 50795, 'I', @p0, 200)", Cust);
            dl.Update_NetAmountIn_invoice_master_Edit(50796, "New");
            Assert.Equal("500.000|200.000", TestDb.Scalar("select concat(IM_GRAmt, '|', IM_Chrg11Amt) from invoice_master where IM_Id = 50795").ToString());
        }

        /// <summary>The voucher rebuild for chosen ids leaves the vouchers of an AC invoice, which it does not repost.</summary>
        [Fact]
        public void VoucherRebuild_KeepsTheVouchersOfAnAcInvoice()
        {
            TestDb.Exec("insert into invoice_master (IM_Id, IM_Prefix, IM_MacId, IM_Year, IM_TaxTypeId) values (50781, 'AC', 7, '2024-2025', 10)");
            TestDb.Exec("insert into vouchers (V_Id, V_EntryType, V_AccId, V_SrNo, V_Amt, V_Sign, V_MacId) values (50781, 'I', @p0, 1, 100, 'D', 7)", Cust);

            dl.TransferGST_Invoice_Voucher_Temp("50781");

            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_Id = 50781")));
        }

        /// <summary>A bill with CGST and SGST and no voucher yet is posted once by the GST transfer.</summary>
        [Fact]
        public void GstTransfer_PostsABillWithBothTaxesOnce()
        {
            long id = dl.Save(NewInvoice(6));
            TestDb.Exec("update invoice_master set IM_Year = '2033-2034' where IM_Id = @p0", id);
            TestDb.Exec("delete from vouchers where V_Id = @p0", id);
            cmp.CurrentYear = "2033-2034";
            oGlobal.CGSTAcc = Cgst;
            oGlobal.SGSTAcc = Sgst;

            dl.TransferGST_Invoice_Voucher_GST();

            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from vouchers where V_Id = @p0 and V_SrNo = 1", id)));
            Assert.Equal(238, Posted(id, Cust, "D"));
        }

        /// <summary>The inventory bill list carries the charge amounts stored on the bill.</summary>
        [Fact]
        public void InventoryBillList_CarriesTheBillsChargeAmounts()
        {
            Invoice inv = NewInvoice(13);
            inv.Type__IM_Type = "I";
            long id = dl.Save_Inventory(inv);
            TestDb.Exec("update invoice_master set IM_Chrg3Amt = 15, IM_NetAmt = 100 where IM_Id = @p0", id);
            var filter = new InvoiceFilter
            {
                FromDate = new DateTime(2024, 7, 1), ToDate = new DateTime(2024, 7, 31), FilterAccType = "", Complex = "",
                InvoiceNo = "", LRNo = "", City = "", TransportName = "", AmountFrom = -1, AmountTo = -1
            };
            var list = new List<Invoice>();
            dl.ReadAll_InvoiceList_Inventory(ref list, filter);
            Invoice read = list.Single(i => i.Id__IM_Id == id);
            Assert.Equal(15, read.Chrg3Amt__IM_Chrg3Amt);
            Assert.Equal(100, read.NetAmt__IM_NetAmt);
        }

        /// <summary>A bill saved with no transport account is read with transport id 0.</summary>
        [Fact]
        public void Bill_WithNoTransport_IsReadWithTransportZero()
        {
            long id = dl.Save(NewInvoice(14));
            TestDb.Exec("update invoice_master set IM_TransportId = NULL where IM_Id = @p0", id);
            Invoice read = dl.Read_Invoice(id, "I");
            Assert.NotNull(read);
            Assert.Equal(0, read.TransportId__IM_TransportId);
        }

        /// <summary>Three print rows at ten a page are padded with blank rows to a full page of ten.</summary>
        [Fact]
        public void PrintRows_ShortOfAPage_ArePaddedToAFullPage()
        {
            ClassLibrary1.INIAccess.INIWrite(oGlobal.CompanyIni, "ChallanList", "MaxCounter", "10");
            TestDb.Exec("delete from rpt_invoice where IM_Id = 50788");
            var rows = Enumerable.Range(0, 3).Select(i => new ABM6_Quote.Defination.rpt_invoice { Id__IM_Id = 50788 }).ToList();
            dl.SaveTo_rpt_invoice(rows, "Challan");
            Assert.Equal(10L, Convert.ToInt64(TestDb.Scalar("select count(*) from rpt_invoice where IM_Id = 50788 and IM_MaxSrNo = 10")));
        }

        /// <summary>A chosen bill whose transport account is gone keeps the transport typed on it.</summary>
        [Fact]
        public void ChosenBill_WithItsTransportAccountGone_KeepsTheTypedTransport()
        {
            TestDb.Exec("update account_master set AM_GrpNo = 1, AM_MacId = 7, AM_RecId = 1, AM_UserId = 1 where AM_AccId = @p0", Cust);
            TestDb.Exec("delete from account_master where AM_AccId = 50709");
            TestDb.Exec("insert into invoice_master (IM_Id, IM_InvNo, IM_CustId, IM_TransportId, IM_Transport, IM_BillAmt, IM_MacId) values (50787, 1, @p0, 50709, 'Road Lines', 100, 7)", Cust);
            var accs = new List<ABM6_Account.Account>();
            List<Invoice> read = dl.ReadAll_SelectedCustomerNum(ref accs, "50787");
            Assert.Equal("Road Lines", read.Single().TransportName__IM_Transport);
        }

        /// <summary>A bill whose stored lines were all taken out gets its lines back on a Lornelio edit.</summary>
        [Fact]
        public void LornelioEdit_OfABillWithNoLines_SavesItsLines()
        {
            File.AppendAllText(oGlobal.CompanyIni, "[SalesInvoiceNewLornelio]\r\nVoucherreferenceSaveFlag=F\r\nStockSaveFlag=F\r\n");
            Invoice inv = NewInvoice(18);
            long id = dl.Save(inv);
            TestDb.Exec("delete from invoice_transaction where IT_Id = @p0", id);
            inv.SaveFlag = "Edit";
            inv.WhereCondition = "IM_Id = " + id;
            inv.Id__IM_Id = id;
            Assert.Equal(id, dl.SaveFor_Soltemex(inv, id, 0, 0, 0, "F", ""));
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from invoice_transaction where IT_Id = @p0", id)));
        }

        /// <summary>A sale line with no size posts none to stock, not the size of the line before it.</summary>
        [Fact]
        public void SalesStock_LineWithNoSize_TakesNoneFromTheLineBefore()
        {
            Invoice inv = NewInvoice(4);
            inv.InvoiceItemDetail[0].Size__IT_Size = "XL";
            long id = dl.Save(inv);
            Assert.Equal("", TestDb.Scalar("select ifnull(S_Size, '') from stock_master where S_Id = @p0 and S_SrNo = 2", id).ToString());
        }

        /// <summary>
        /// The e-way bill of a bill to a customer with no distance on record is still posted, and
        /// the distance the portal reports is kept on the customer.
        /// </summary>
        [Fact]
        public void EwayBill_OfACustomerWithNoDistance_IsPostedAndThePortalsDistanceKept()
        {
            var posted = new List<string>();
            long id = SavedBillForEway(25, "{\"status_cd\":\"1\",\"data\":{\"ewayBillNo\":391001234569,\"ewayBillDate\":\"2026-12-14 17:30:00\",\"validUpto\":\"2026-12-15 23:59:00\"},\"alert\":\"Distance between these two pincodes is 245, \"}", posted);
            TestDb.Exec("update account_detail set AD_Distance = NULL where AD_AccId = @p0", Cust);

            Assert.Equal(1, dl.Generate_EwayBill_Http(id.ToString()));

            Assert.Single(posted, p => p.StartsWith("/ewaybillapi1.php?"));
            Assert.Equal("391001234569", TestDb.Scalar("select IM_EwayBillNo from invoice_master where IM_Id = @p0", id).ToString());
            Assert.Equal(245, Convert.ToInt32(TestDb.Scalar("select AD_Distance from account_detail where AD_AccId = @p0", Cust)));
        }
    }
}

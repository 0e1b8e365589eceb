using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ABM6_reference;
using ABM6_Voucher;
using ABM6_Voucher.DataLayer;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Company and globals as the program builds them, with the accounts the voucher tests post to.
    /// </summary>
    public class VoucherFixture
    {
        public const long Cash = 120001, Customer = 120002, Supplier = 120003, Discount = 120004, Expense = 120005;

        public readonly LorraTor.Company Cmp;
        public readonly LorraTor.ABM6_Global Global;

        public VoucherFixture()
        {
            Cmp = new LorraTor.Company(TestDb.Name, TestDb.Host);
            Cmp.CurrentYear = "2023-2024";
            Cmp.MyYear = 24;
            new LorraTor.DatabaseField(Cmp).WriteDBStructIni();

            Global = new LorraTor.ABM6_Global();
            Global.CompanyIni = Path.Combine(Path.GetTempPath(), "abm6voucher_" + Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(Global.CompanyIni, "[Common]\r\nMasterIdDigits=5\r\nVNumberFormate=00000\r\nYear=1\r\nYear1=2023-2024\r\n");
            Global.MacId = 3;

            TestDb.Exec("delete from account_master where AM_AccId between 120001 and 120099");
            foreach (long acc in new[] { Cash, Customer, Supplier, Discount, Expense })
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_DeleteFlag) values (@p0, @p1, 'A', 0, 'F')", acc, "Acc " + acc);
        }

        /// <summary>Removes every voucher line, bill link and balance row of the test accounts.</summary>
        public void Clear()
        {
            TestDb.Exec("delete from vouchers where V_AccId between 120001 and 120099");
            TestDb.Exec("delete from reference where R_AccId between 120001 and 120099");
            TestDb.Exec("delete from reference_transaction where R_AccId between 120001 and 120099");
            TestDb.Exec("delete from account_balance where AB_AccId between 120001 and 120099");
        }

        public Receipt NewReceipt(double amount)
        {
            return new Receipt
            {
                UserId__V_UserId = 1,
                Year__V_Year = Cmp.CurrentYear,
                VoucherDate__V_Date = new DateTime(2023, 6, 15),
                VchFlag__V_VchFlag = "",
                ReferenceFlag__V_ReferenceFlag = "F",
                CustomerAccountId = Customer,
                CustomerAmount = amount,
                CashBankAccountId = Cash,
                CashBankAmount = amount,
            };
        }

        /// <summary>Sign and amount of each line of a voucher, by serial number.</summary>
        public Dictionary<int, Tuple<long, string, double>> Lines(long id, string entryType)
        {
            var lines = new Dictionary<int, Tuple<long, string, double>>();
            using (var cn = TestDb.Open())
            using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("select V_SrNo, V_AccId, V_Sign, V_Amt from vouchers where V_Id = @id and V_EntryType = @t", cn))
            {
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@t", entryType);
                using (var dr = cmd.ExecuteReader())
                    while (dr.Read())
                        lines[Convert.ToInt32(dr[0])] = Tuple.Create(Convert.ToInt64(dr[1]), dr[2].ToString(), Convert.ToDouble(dr[3]));
            }
            return lines;
        }

        /// <summary>The closing balance the ledger holds for an account, with its sign, e.g. "1000.000 D".</summary>
        public string Closing(long acc)
        {
            object o = TestDb.Scalar("select concat(AB_Closing, ' ', AB_ClosingSign) from account_balance where AB_AccId = @p0 and AB_Year = '2023-2024'", acc);
            return o == null ? null : o.ToString();
        }
    }

    [CollectionDefinition("ABM6Voucher")]
    public class VoucherCollection : ICollectionFixture<VoucherFixture> { }

    [Collection("ABM6Voucher")]
    public class VoucherTests
    {
        private readonly VoucherFixture F;
        public VoucherTests(VoucherFixture f) { F = f; F.Clear(); }

        // Job: a receipt is saved as a cash debit and a customer credit and posted to the ledger.
        [Fact]
        public void Receipt_IsSavedAsCashDebitAndCustomerCredit_AndPostedToTheLedger()
        {
            long id = new ReceiptDL(F.Cmp, F.Global).Save(F.NewReceipt(1000), "New", new List<referenceM>(), "");

            var lines = F.Lines(id, "RCPT");
            Assert.Equal(2, lines.Count);
            Assert.Equal(Tuple.Create(VoucherFixture.Cash, "D", 1000.0), lines[1]);
            Assert.Equal(Tuple.Create(VoucherFixture.Customer, "C", 1000.0), lines[9]);
            Assert.Equal("1000.000 D", F.Closing(VoucherFixture.Cash));
            Assert.Equal("1000.000 C", F.Closing(VoucherFixture.Customer));
        }

        // Job: a payment is saved as a supplier debit and a cash credit and posted to the ledger.
        [Fact]
        public void Payment_IsSavedAsSupplierDebitAndCashCredit_AndPostedToTheLedger()
        {
            var p = new Payment
            {
                UserId__V_UserId = 1,
                Year__V_Year = F.Cmp.CurrentYear,
                VoucherDate__V_Date = new DateTime(2023, 7, 1),
                VoucherType__V_Type = "Payment",
                ReferenceFlag__V_ReferenceFlag = "F",
                SupplierAccountId = VoucherFixture.Supplier,
                SupplierAmount = 750,
                CashBankAccountId = VoucherFixture.Cash,
                CashBankAmount = 750,
            };

            long id = new PaymentDL(F.Cmp, F.Global).Save(p, "New", new List<referenceM>(), "");

            var lines = F.Lines(id, "PYMT");
            Assert.Equal(2, lines.Count);
            Assert.Equal(Tuple.Create(VoucherFixture.Supplier, "D", 750.0), lines[9]);
            Assert.Equal(Tuple.Create(VoucherFixture.Cash, "C", 750.0), lines[1]);
            Assert.Equal("750.000 D", F.Closing(VoucherFixture.Supplier));
            Assert.Equal("750.000 C", F.Closing(VoucherFixture.Cash));
        }

        // Job: a credit note rewrites the return figures of the bill it is set against.
        [Fact]
        public void CreditNote_BillWithReturnAndCreditNote_KeepsBothNumbersAndTheLatestDate()
        {
            TestDb.Exec("delete from invoice_master where IM_Id = 120901");
            TestDb.Exec("insert into invoice_master (IM_Id) values (120901)");
            TestDb.Exec("insert into reference (R_Id, R_RefId, R_Type, R_No, R_Date, R_AccId) values (120911, 120901, 'SR', '5', '2023-07-05', @p0), (120912, 120901, 'CN', '7', '2023-07-10', @p0)", VoucherFixture.Customer);
            TestDb.Exec("insert into reference_transaction (R_Id, R_RefId, R_Type, R_RefType, R_Amt, R_AccId) values (120911, 120901, 'SR', 'I', 300, @p0), (120912, 120901, 'CN', 'I', 200, @p0)", VoucherFixture.Customer);
            var refs = new List<referenceM> { new referenceM(F.Cmp, F.Global) { RefId__R_RefId = 120901, RefType__R_RefType = "I", Amount__R_Amt = 200 } };

            new CreditNoteDL(F.Cmp, F.Global).Update_NetAmountIn_invoice_master(ref refs, 120912);

            Assert.Equal(new[] { "5", "7" }, TestDb.Scalar("select IM_GRNo from invoice_master where IM_Id = 120901").ToString().Split(',').OrderBy(n => n));
            Assert.Equal(new DateTime(2023, 7, 10), Convert.ToDateTime(TestDb.Scalar("select IM_GRDate from invoice_master where IM_Id = 120901")));
        }

        // Job: a journal is saved as a debit line and a credit line for the same amount.
        [Fact]
        public void Journal_IsSavedAsDebitAndCreditLine_AndPostedToTheLedger()
        {
            var j = new Journal
            {
                UserId__V_UserId = 1,
                Year__V_Year = F.Cmp.CurrentYear,
                VoucherDate__V_Date = new DateTime(2023, 8, 1),
                VoucherType__V_Type = "Journal",
                DebitAccountId = VoucherFixture.Expense,
                CreditAccountId = VoucherFixture.Supplier,
                VoucherAmount = 300,
            };

            long id = new JournalDL(F.Cmp, F.Global).Save(j, "New");

            var lines = F.Lines(id, "JN");
            Assert.Equal(Tuple.Create(VoucherFixture.Expense, "D", 300.0), lines[1]);
            Assert.Equal(Tuple.Create(VoucherFixture.Supplier, "C", 300.0), lines[9]);
            Assert.Equal("300.000 D", F.Closing(VoucherFixture.Expense));
            Assert.Equal("300.000 C", F.Closing(VoucherFixture.Supplier));
        }

        // Job: deleting a receipt removes its lines and bill links, reopens the bill and clears the ledger.
        [Fact]
        public void Receipt_Deleted_RemovesLinesAndLinks_ReopensTheBill_AndClearsTheLedger()
        {
            Bill(7120001, 1000);
            var dl = new ReceiptDL(F.Cmp, F.Global);
            long id = dl.Save(F.NewReceipt(1000), "New", Against(7120001, 1000, "T"), "");
            Assert.Equal("T", TestDb.Scalar("select R_Clear from reference where R_Id = 7120001 and R_Type = 'I'"));

            Assert.Equal(1, dl.Delete(id));

            Assert.Empty(F.Lines(id, "RCPT"));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from reference where R_Id = @p0 and R_Type = 'RCPT'", id)));
            Assert.Equal("F", TestDb.Scalar("select R_Clear from reference where R_Id = 7120001 and R_Type = 'I'"));
            Assert.Equal("0.000 D", F.Closing(VoucherFixture.Cash));
        }

        // Rule: debit equals credit. A line entered with a negative amount is stored as a credit of
        // the positive amount, so the lines still balance.
        [Fact]
        public void Receipt_LinesBalance_NegativeExtraLineIsStoredAsCredit()
        {
            Receipt r = F.NewReceipt(1000);
            r.CashBankAmount = 940;
            r.Account2Id = VoucherFixture.Discount; r.Account2Amt = 80; r.Account2Sign = "D";
            r.Account3Id = VoucherFixture.Expense; r.Account3Amt = -20; r.Account3Sign = "D";

            long id = new ReceiptDL(F.Cmp, F.Global).Save(r, "New", new List<referenceM>(), "");

            var lines = F.Lines(id, "RCPT");
            Assert.Equal(Tuple.Create(VoucherFixture.Expense, "C", 20.0), lines[3]);
            double debit = 0, credit = 0;
            foreach (var l in lines.Values)
                if (l.Item2 == "D") debit += l.Item3; else credit += l.Item3;
            Assert.Equal(1020.0, debit);
            Assert.Equal(debit, credit);
        }

        // Rule: debit equals credit. A negative extra line entered as a credit is stored as a
        // debit of the positive amount.
        [Fact]
        public void Receipt_LinesBalance_NegativeCreditExtraLineIsStoredAsDebit()
        {
            Receipt r = F.NewReceipt(1000);
            r.CashBankAmount = 980;
            r.Account3Id = VoucherFixture.Expense; r.Account3Amt = -20; r.Account3Sign = "C";

            long id = new ReceiptDL(F.Cmp, F.Global).Save(r, "New", new List<referenceM>(), "");

            Assert.Equal(Tuple.Create(VoucherFixture.Expense, "D", 20.0), F.Lines(id, "RCPT")[3]);
        }

        // Rule: editing a commission receipt reopens the bill of every one of its old lines.
        [Fact]
        public void CommissionReceipt_Edited_ReopensTheBillOfEachOldLine()
        {
            TestDb.Exec("delete from reference where R_Id in (7120010, 7120011, 7120012)");
            TestDb.Exec("insert into reference (R_Id, R_RefId, R_Type, R_AccId, R_Clear) values (7120011, 0, 'COMR', @p0, 'T'), (7120012, 0, 'COMR', @p0, 'T'), (7120010, 7120011, 'RCPTC', @p0, 'F'), (7120010, 7120012, 'RCPTC', @p0, 'F')", VoucherFixture.Customer);
            var lines = new List<referenceM>();

            new ReceiptDL(F.Cmp, F.Global).Save_Reference_Master_Transaction_ForComm(ref lines, 7120010, 1);

            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from reference where R_Id in (7120011, 7120012) and R_Clear = 'T'")));
        }

        // Rule: bill-wise adjustment. The part of a receipt set against a bill is linked to it,
        // marks it, is written onto the invoice, and only the rest stays on account.
        [Fact]
        public void Receipt_AdjustedAgainstBill_LinksAndMarksTheBill_LeavesTheRestOnAccount()
        {
            Bill(7120002, 1000);

            long id = new ReceiptDL(F.Cmp, F.Global).Save(F.NewReceipt(1000), "New", Against(7120002, 600, "P"), "");

            Assert.Equal(600.0, Convert.ToDouble(TestDb.Scalar("select R_Amt from reference where R_Id = @p0 and R_Type = 'RCPT' and R_RefId = 7120002", id)));
            Assert.Equal("P", TestDb.Scalar("select R_Clear from reference where R_Id = 7120002 and R_Type = 'I'"));
            Assert.Equal(600.0, Convert.ToDouble(TestDb.Scalar("select IM_NetAmt from invoice_master where IM_Id = 7120002")));
            Assert.Equal(400.0, Convert.ToDouble(TestDb.Scalar("select V_onAccAmt from vouchers where V_Id = @p0 and V_SrNo = 9", id)));
        }

        // Rule: numbering. Voucher numbers run on per type within the year; ids put the year before
        // the machine prefix and the record number; the printed number follows the INI format.
        [Fact]
        public void Numbering_VoucherNoRunsPerType_IdIsYearMachineRecord_PrintedNumberIsPadded()
        {
            var rdl = new ReceiptDL(F.Cmp, F.Global);
            var pdl = new PaymentDL(F.Cmp, F.Global);
            int receiptNo = rdl.GetVchNo(0, 0);
            int paymentNo = pdl.GetVchNo(0, 0, "Payment");

            Receipt r = F.NewReceipt(10);
            r.VchNo__V_VchNo = receiptNo;
            rdl.Save(r, "New", new List<referenceM>(), "");

            Assert.Equal(receiptNo + 1, rdl.GetVchNo(0, 0));
            Assert.Equal(paymentNo, pdl.GetVchNo(0, 0, "Payment"));
            Assert.Equal(2410300042L, new VoucherDL(F.Cmp, F.Global).GetId("G", 42));
            Assert.Equal("00042", rdl.GetVoucherNumber(42, new DateTime(2023, 6, 15)));
        }

        // Rule: debit equals credit. With the others amount deducted (OthersOperator "-"), the agency
        // payment posts it as a debit and the receipt made with it mirrors it as a credit.
        [Fact]
        public void AgencyPayment_OthersDeducted_ReceiptPostsOthersAsCredit_AndBalances()
        {
            MessageBoxes.CloseAll();
            var g = new LorraTor.ABM6_Global { MacId = F.Global.MacId };
            g.CompanyIni = Path.Combine(Path.GetTempPath(), "abm6voucher_" + Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(g.CompanyIni, File.ReadAllText(F.Global.CompanyIni) + "[PaymentAgencyNew]\r\nOthersOperator=-\r\n");
            var p = new Payment
            {
                UserId__V_UserId = 1,
                Year__V_Year = F.Cmp.CurrentYear,
                VoucherDate__V_Date = new DateTime(2023, 7, 1),
                VoucherNo__V_VoucherNo = "PY-1",
                SupplierAccountId = VoucherFixture.Supplier,
                CustomerAccountId = VoucherFixture.Customer,
                SupplierAmount = 950,
                CashBankAccountId = VoucherFixture.Cash,
                CashBankAmount = 1000,
                Account9Id = VoucherFixture.Discount,
                Account9Amt = 50,
            };

            long id = new PYMTAgencyDL(F.Cmp, g).SaveWELNEFEN(p, "New", new List<referenceM>(), new List<referenceD>(), new List<referenceD>());

            var lines = F.Lines(id, "RCPT");
            Assert.Equal(Tuple.Create(VoucherFixture.Discount, "C", 50.0), lines[10]);
            double debit = 0, credit = 0;
            foreach (var l in lines.Values)
                if (l.Item2 == "D") debit += l.Item3; else credit += l.Item3;
            Assert.Equal(1000.0, debit);
            Assert.Equal(debit, credit);
        }

        // Job: deleting an agency payment removes its lines, all eleven when every line is used.
        [Fact]
        public void AgencyPayment_WithElevenLines_IsDeleted()
        {
            MessageBoxes.CloseAll();
            const long id = 7120101;
            for (int sr = 1; sr <= 11; sr++)
                TestDb.Exec("insert into vouchers (V_Id, V_EntryType, V_SrNo, V_AccId, V_Amt, V_Sign, V_Year) values (@p0, 'PYMT', @p1, @p2, 10, @p3, @p4)",
                    id, sr, sr == 9 ? VoucherFixture.Supplier : VoucherFixture.Cash, sr == 9 ? "D" : "C", F.Cmp.CurrentYear);

            Assert.Equal(1, new PYMTAgencyDL(F.Cmp, F.Global).Delete(id));

            Assert.Empty(F.Lines(id, "PYMT"));
        }

        // Rule: editing an agency receipt reopens every bill it settled before, not only the first.
        [Fact]
        public void ReceiptAgency_Edited_ReopensEveryBillItSettledBefore()
        {
            Bill(7120003, 500);
            Bill(7120004, 500);
            var dl = new ReceiptAgencyDL(F.Cmp, F.Global);
            var refs = Against(7120003, 500, "T");
            refs.AddRange(Against(7120004, 500, "T"));
            Receipt r = F.NewReceipt(1000);
            r.ID__V_Id = dl.Save(r, "New", refs, new List<referenceD>());

            var none = Against(7120003, 0, "F");
            none.AddRange(Against(7120004, 0, "F"));
            dl.Save(r, "Edit", none, new List<referenceD>());

            Assert.Equal("F", TestDb.Scalar("select R_Clear from reference where R_Id = 7120003 and R_Type = 'I'"));
            Assert.Equal("F", TestDb.Scalar("select R_Clear from reference where R_Id = 7120004 and R_Type = 'I'"));
        }

        // Rule: a bill an edited agency receipt no longer settles has its received amount worked out again.
        [Fact]
        public void ReceiptAgency_EditedToZeroOnABill_TakesItsAmountOffTheBill()
        {
            Bill(7120005, 1000);
            var dl = new ReceiptAgencyDL(F.Cmp, F.Global);
            Receipt r = F.NewReceipt(600);
            r.ID__V_Id = dl.Save(r, "New", Against(7120005, 600, "P"), new List<referenceD>());
            Assert.Equal(600.0, Convert.ToDouble(TestDb.Scalar("select IM_NetAmt from invoice_master where IM_Id = 7120005")));

            dl.Save(r, "Edit", Against(7120005, 0, "F"), new List<referenceD>());

            Assert.Equal(0.0, Convert.ToDouble(TestDb.Scalar("select IM_NetAmt from invoice_master where IM_Id = 7120005")));
        }

        // Job: deleting a printed agency receipt removes its own cheque lines and no other receipt's.
        [Fact]
        public void ReceiptAgency_PrintedReceiptDeleted_RemovesItsChequeLinesOnly()
        {
            TestDb.Exec("delete from reference_details where RD_Id = 7120006");
            TestDb.Exec("insert into reference_details (RD_Id, RD_Type, RD_AccId, RD_Amt, RD_ChqNo) values (7120006, 'RCPTD', @p0, 100, '111'), (7120006, 'RCPT', @p0, 50, '222')", VoucherFixture.Customer);

            Assert.Equal(1, new ReceiptAgencyDL(F.Cmp, F.Global).DeleteBRIBERIO(7120006));

            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from reference_details where RD_Id = 7120006 and RD_Type = 'RCPTD'")));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from reference_details where RD_Id = 7120006 and RD_Type = 'RCPT'")));
        }

        /// <summary>A sales bill of the customer, open in the reference table and on invoice_master.</summary>
        private static void Bill(long billId, double amount)
        {
            TestDb.Exec("delete from reference where R_Id = @p0 and R_Type = 'I'", billId);
            TestDb.Exec("delete from invoice_master where IM_Id = @p0", billId);
            TestDb.Exec("insert into reference (R_Id, R_Type, R_No, R_AccId, R_Amt, R_Sign, R_Clear, R_ManualClear, R_RefId, R_RefType) values (@p0, 'I', 'INV-1', @p1, @p2, 'D', 'F', 'F', 0, '')", billId, VoucherFixture.Customer, amount);
            TestDb.Exec("insert into invoice_master (IM_Id, IM_CustId, IM_BillAmt, IM_NetAmt) values (@p0, @p1, @p2, 0)", billId, VoucherFixture.Customer, amount);
        }

        /// <summary>The bill-wise part of a receipt the way the receipt form builds it.</summary>
        private List<referenceM> Against(long billId, double amount, string clear)
        {
            var m = new referenceM(F.Cmp, F.Global)
            {
                Type__R_Type = "RCPT",
                RefId__R_RefId = billId,
                RefType__R_RefType = "I",
                No__R_No = "RC-1",
                Date__R_Date = new DateTime(2023, 6, 15),
                AccId__R_AccId = VoucherFixture.Customer,
                Amount__R_Amt = amount,
                Sign__R_Sign = 'C',
                Clear__R_Clear = clear,
                ManualClear__R_ManualClear = "F",
            };
            m.ItemDetail.Add(new referenceT(F.Cmp, F.Global)
            {
                Type__R_Type = "RCPT",
                RefId__R_RefId = billId,
                RefType__R_RefType = "I",
                AccId__R_AccId = (int)VoucherFixture.Customer,
                Amt__R_Amt = amount,
                Sign__R_Sign = "C",
            });
            return new List<referenceM> { m };
        }
    }
}

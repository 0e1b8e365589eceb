/*
 * Saves an income voucher through IncomeDL, reads it back and deletes it, checking the stored
 * lines through the VoucherFixture shared by the ABM6Voucher collection. The constructor clears
 * the fixture's data, so each test starts with no earlier vouchers.
 */
using System;
using ABM6_Voucher;
using ABM6_Voucher.DataLayer;
using Xunit;

namespace ABM6.Tests
{
    [Collection("ABM6Voucher")]
    public class IncomeTests
    {
        private readonly VoucherFixture F;
        public IncomeTests(VoucherFixture f) { F = f; F.Clear(); }

        // Job: an income voucher is saved as a cash debit and an income credit, read back whole,
        // and deleted with both lines.
        [Fact]
        public void Income_SavedAsCashDebitAndIncomeCredit_ReadBack_Deleted()
        {
            var dl = new IncomeDL(F.Cmp, F.Global);
            var inc = new Income
            {
                UserId__V_UserId = 1,
                Year__V_Year = F.Cmp.CurrentYear,
                VoucherDate__V_Date = new DateTime(2023, 6, 15),
                VchFlag__V_VchFlag = "",
                Prefix__V_Prefix = "I",
                VchNo__V_VchNo = dl.GetVchNo(0, 0),
                VoucherType__V_Type = "Income",
                Remarks__V_Remarks = "rent",
                IncomeAccountId = VoucherFixture.Expense,
                CashBankAccountId = VoucherFixture.Cash,
                IncomeAmount = 750,
            };
            // The voucher number is the next VchNo, formatted with the date by GetVoucherNumber,
            // behind the prefix "I-".
            inc.VoucherNo__V_VoucherNo = "I-" + dl.GetVoucherNumber(inc.VchNo__V_VchNo, inc.VoucherDate__V_Date);

            long id = dl.Save(inc, "New");

            Assert.True(id > 0);
            var lines = F.Lines(id, "INC");
            // The income account, here the fixture's Expense id, is credited at index 1 and the
            // cash account debited at index 9, both for the full 750.
            Assert.Equal(Tuple.Create(VoucherFixture.Expense, "C", 750.0), lines[1]);
            Assert.Equal(Tuple.Create(VoucherFixture.Cash, "D", 750.0), lines[9]);
            Assert.False(dl.Validate_RcptNo(inc.VchNo__V_VchNo, 0, 0, 0));

            Income back = dl.Read(id);
            Assert.Equal(VoucherFixture.Expense, back.IncomeAccountId);
            Assert.Equal(VoucherFixture.Cash, back.CashBankAccountId);
            Assert.Equal(750.0, back.Amount__V_Amt);
            Assert.Equal(inc.VoucherNo__V_VoucherNo, back.VoucherNo__V_VoucherNo);

            dl.Delete(id);
            Assert.Empty(F.Lines(id, "INC"));
        }
    }
}

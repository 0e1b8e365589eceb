/*
 * Checks the account-detail clean-up of frmZTesting2 on the test database. The test seeds a detail
 * row for an account that exists and one for an account that does not. It then clicks button5 and
 * checks that only the orphan detail is gone.
 */
using System;
using System.Windows.Forms;
using ABM_6.Setting;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The ABM5 data transfer screen (ABM_6.Setting.frmZTesting2) on the test database: the one of
    /// its jobs that needs no Access file.
    /// </summary>
    public class ZTestingMainWindowFormsTests
    {
        const long Kept = 987301, Orphan = 987302;

        [Fact]
        public void Account_detail_clean_up_deletes_the_details_whose_account_is_missing()
        {
            FormsDriver.Open_Company();
            TestDb.Exec("delete from account_master where AM_AccId in (@p0, @p1)", Kept, Orphan);
            TestDb.Exec("delete from account_detail where AD_AccId in (@p0, @p1)", Kept, Orphan);
            // Only Kept gets a master row, so Orphan's detail below has no account.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_AccType, AM_GrpNo, AM_Flag, AM_Level, AM_DeleteFlag) values (@p0, 'Test ZT Kept', 'A', 1, 'A', 3, 'F')", Kept);
            TestDb.Exec("insert into account_detail (AD_AccId) values (@p0)", Kept);
            TestDb.Exec("insert into account_detail (AD_AccId) values (@p0)", Orphan);

            var form = new frmZTesting2();
            form.Show();
            Application.DoEvents();
            // The click runs synchronously, so the database can be checked straight away.
            FormsDriver.Click(form, "button5_Click");

            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from account_detail where AD_AccId = @p0", Orphan)));
            // The detail whose account exists must survive the clean-up.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from account_detail where AD_AccId = @p0", Kept)));
            form.Close();
        }
    }
}

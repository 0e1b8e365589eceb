/*
 * Checks three database-backed pick boxes: the plain account list fed from a data layer query, the
 * account grid that queries by group and can narrow to one main party, and the HSN list. Each test
 * arms a WhenShown callback for the expected dialog type and then sends one key to the box's text
 * field, which opens the modal dialog. The callback picks a row, and the box's Sel properties are
 * read once the dialog has closed.
 */
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account.DataLayer;
using ObbeNix;
using Xunit;
using static ABM6.Tests.PickListDriver;

namespace ABM6.Tests
{
    /// <summary>
    /// The account and HSN boxes of the forms: a key typed in the box opens a list read from the
    /// company database, and the row picked there comes back to the box as id and name. The rows
    /// of the test live in their own groups.
    /// </summary>
    public class ObbeNixTests : IClassFixture<PickListColors>
    {
        const long AccGrp = 915002;

        static ObbeNixTests()
        {
            TestDb.Exec("delete from account_detail where AD_AccId between 915200 and 915299");
            TestDb.Exec("delete from account_master where AM_AccId between 915200 and 915299");
            TestDb.Exec("delete from g_hsn_master where HM_Id between 915200 and 915299");
            // Four accounts in the test group; Baroda Mills and Baroda Mills Branch share a name
            // prefix, so one typed text can match two rows.
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_DeleteFlag) values " +
                        "(915201, 'Zq015 Anand Fabrics', @p0, 'A', 'F'), (915202, 'Zq015 Baroda Mills', @p0, 'A', 'F'), " +
                        "(915203, 'Zq015 Baroda Mills Branch', @p0, 'A', 'F'), (915204, 'Zq015 Deesa Cloth', @p0, 'A', 'F')", AccGrp);
            // 915202 is marked as main party 'Y'; 915203 is 'S' with AD_PartyId 915202, the one
            // sub account the main party test expects.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_MainParty, AD_PartyId, AD_City) values " +
                        "(915201, '', 0, 'Anand'), (915202, 'Y', 0, 'Baroda'), (915203, 'S', 915202, 'Baroda'), (915204, '', 0, 'Deesa')");
            // 915203 carries delete flag 'T', which gives the HSN list a removed row beside two
            // active ones.
            TestDb.Exec("insert into g_hsn_master (HM_Id, HM_HSNCode, HM_DeleteFlag) values " +
                        "(915201, '91520101', 'F'), (915202, '91520202', 'F'), (915203, '91520303', 'T')");
        }

        /// <summary>A key typed in the box opens its list seeded with that key.</summary>
        static void TypeKey(Control box, char key)
        {
            var txt = box.Controls["txtName"];
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(txt, new object[] { new KeyPressEventArgs(key) });
        }

        [Fact]
        public void ObbeNix_TypedTextPicksAccountOfItsListFromDatabase()
        {
            // Items is filled up front from GetAccountListByGroupNo, unlike the grid boxes below,
            // which take the company and group and run their own query.
            var box = new ObbeNix.ObbeNix { Items = new AccountDL(Company(), new LorraTor.ABM6_Global()).GetAccountListByGroupNo(AccGrp.ToString()) };
            // 'zq015 baroda' matches both 915202 and 915203; the asserts pin the first of them,
            // Baroda Mills.
            WhenShown<MyList>(f => { f.Controls["txtName"].Text = "zq015 baroda"; ((Button)f.Controls["btnOK"]).PerformClick(); });

            TypeKey(box, 'z');

            Assert.Equal(915202, box.SelId);
            // SelText carries the city in brackets after the name, and SelText2 carries the
            // AD_MainParty value 'Y'.
            Assert.Equal("Zq015 Baroda Mills - (Baroda )", box.SelText);
            Assert.Equal("Y", box.SelText2);
        }

        [Fact]
        public void ObbeNixGrid_TypedTextPicksAccountOfTheGroupFromDatabase()
        {
            var box = new ObbeNixGrid { objCmp = Company(), GrpNo = AccGrp.ToString(), strSectionName = "UserAccountList12" };
            WhenShown<MyGridList>(f => { f.Controls["txtName"].Text = "zq015 de"; f.Save(); });

            TypeKey(box, 'z');

            Assert.Equal(915204, box.SelId);
            Assert.Equal("Zq015 Deesa Cloth", box.SelText);
            Assert.Equal("Deesa", box.SelectedItem.AccDetails.City__AD_City);
        }

        [Fact]
        public void ObbeNixGrid_MainPartyListsOnlyTheAccountsOfThatParty()
        {
            // With flag 'S' and party 915202, the grid lists only the rows tied to that party. In
            // the seed that is 915203 alone, so one row is shown and Save picks it.
            var box = new ObbeNixGrid { objCmp = Company(), GrpNo = AccGrp.ToString(), MainPartyFlag = "S", MainPartyId = 915202 };
            int shown = -1;
            WhenShown<MyGridList>(f => { shown = ((DataGridView)f.Controls["dgvAccounts"]).Rows.Count; f.Save(); });

            TypeKey(box, 'z');

            Assert.Equal(1, shown);
            Assert.Equal(915203, box.SelId);
        }

        [Fact]
        public void ObbeNixHSN_TypedTextPicksActiveHSNCodeFromDatabase()
        {
            var box = new ObbeNixHSN { objCmp = Company() };
            // '9152020' matches only code 91520202 among the seeded rows.
            WhenShown<MyListNew>(f => { f.Controls["txtName"].Text = "9152020"; f.Save(); });

            TypeKey(box, '9');

            Assert.Equal(915202, box.SelId);
            Assert.Equal("91520202", box.SelText);
        }
    }
}

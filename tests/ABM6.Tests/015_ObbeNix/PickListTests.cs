/*
 * Exercises the list controls that take a ready DataTable: the single-pick control with its
 * MyListNew dialog, and the multi-pick control with its checked list. Most tests read the three
 * seeded accounts through Accounts, arm WhenShown for the dialog, and call OpenDialog, which
 * blocks until the dialog closes; they then check SelId and SelText. Two tests build small
 * in-memory tables to reach matching cases that the seed cannot.
 */
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ObbeNix;
using Xunit;
using static ABM6.Tests.PickListDriver;

namespace ABM6.Tests
{
    /// <summary>
    /// The account pick lists: a list filled from the company database, narrowed by typed text,
    /// hands the chosen row back to the control that opened it. The accounts of the test live in
    /// their own group.
    /// </summary>
    public class PickListTests : IClassFixture<PickListColors>
    {
        const long AccGrp = 915001;

        static PickListTests()
        {
            // Rows are cleared by group rather than by id range, so any other row left in this
            // group is removed too before the three accounts go in.
            TestDb.Exec("delete from account_master where AM_GrpNo = @p0", AccGrp);
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_DeleteFlag) values " +
                        "(915011, 'Zq015 Ahmedabad Silk', @p0, 'F'), (915012, 'Zq015 Bombay Traders', @p0, 'F'), " +
                        "(915013, 'Zq015 Delhi Mart', @p0, 'F')", AccGrp);
        }

        /// <summary>The accounts of the test group, as a form reads them for its list.</summary>
        static DataTable Accounts()
        {
            var cmp = Company();
            var dt = new DataTable();
            // Rows come back ordered by name, giving the list order Ahmedabad, Bombay, Delhi,
            // which the multi-pick asserts below rely on.
            var da = new MySqlDataAdapter("select AM_AccId, AM_AccName from account_master where AM_GrpNo = @Grp order by AM_AccName", cmp.ConnectForReader(0));
            da.SelectCommand.Parameters.AddWithValue("@Grp", AccGrp);
            da.Fill(dt);
            return dt;
        }

        [Fact]
        public void TeldeRia_TypedTextPicksAccountFromDatabase()
        {
            var ctl = new TeldeRia.TeldeRia { dt = Accounts(), DisplayMember = "AM_AccName", ValueMember = "AM_AccId" };
            // 'zq015 bo' matches only Bombay Traders, id 915012; this control returns SelId as a
            // long.
            WhenShown<MyListNew>(f => { f.Controls["txtName"].Text = "zq015 bo"; f.Save(); });

            ctl.OpenDialog();

            Assert.Equal(915012L, ctl.SelId);
            Assert.Equal("Zq015 Bombay Traders", ctl.SelText);
        }

        [Fact]
        public void MyListNew_TextThatMatchesNothingIsCutBackToTheLastMatch()
        {
            var ctl = new TeldeRia.TeldeRia { dt = Accounts(), DisplayMember = "AM_AccName", ValueMember = "AM_AccId" };
            string typed = null;
            // 'dx' matches no name, so the dialog cuts the text back to 'zq015 d', the longest
            // prefix that still matches, and Save then picks Delhi Mart.
            WhenShown<MyListNew>(f => { f.Controls["txtName"].Text = "zq015 dx"; typed = f.Controls["txtName"].Text; f.Save(); });

            ctl.OpenDialog();

            Assert.Equal("zq015 d", typed);
            Assert.Equal(915013L, ctl.SelId);
        }

        [Fact]
        public void MyListNew_CancelKeepsTheEarlierPick()
        {
            var ctl = new TeldeRia.TeldeRia { dt = Accounts(), DisplayMember = "AM_AccName", ValueMember = "AM_AccId" };
            WhenShown<MyListNew>(f => { f.Controls["txtName"].Text = "zq015 a"; f.Save(); });
            ctl.OpenDialog();

            // The second dialog is cancelled; the asserts show that the earlier pick stays in
            // SelId and SelText while row is cleared to null.
            WhenShown<MyListNew>(f => ((Button)f.Controls["btnCancel"]).PerformClick());
            ctl.OpenDialog();

            Assert.Null(ctl.row);
            Assert.Equal(915011L, ctl.SelId);
            Assert.Equal("Zq015 Ahmedabad Silk", ctl.SelText);
        }

        [Fact]
        public void TeldeRia_KeyThenCancelLeavesNoId()
        {
            var ctl = new TeldeRia.TeldeRia { dt = Accounts(), DisplayMember = "AM_AccName", ValueMember = "AM_AccId" };
            WhenShown<MyListNew>(f => { f.Controls["txtName"].Text = "zq015 a"; f.Save(); });
            ctl.OpenDialog();

            WhenShown<MyListNew>(f => ((Button)f.Controls["btnCancel"]).PerformClick());
            // Opening the list with a key press instead of OpenDialog and then cancelling resets
            // SelId to 0, unlike the cancel in the previous test.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(ctl.Controls["txtName"], new object[] { new KeyPressEventArgs('z') });

            Assert.Equal(0L, ctl.SelId);
        }

        [Fact]
        public void MyListNew_PickedNameThatStartsAnEarlierNameKeepsItsOwnRow()
        {
            var dt = new DataTable();
            dt.Columns.Add("AM_AccId", typeof(long));
            dt.Columns.Add("AM_AccName");
            dt.Rows.Add(1L, "Zq015 Surat Silk Mills");
            // Row 2's name is a prefix of row 1's, and row 1 comes first, so a lookup by name
            // prefix would land on row 1; selecting index 1 must still return id 2.
            dt.Rows.Add(2L, "Zq015 Surat Silk");
            var ctl = new TeldeRia.TeldeRia { dt = dt, DisplayMember = "AM_AccName", ValueMember = "AM_AccId" };
            WhenShown<MyListNew>(f => { ((ListBox)f.Controls["lstList"]).SelectedIndex = 1; f.Save(); });

            ctl.OpenDialog();

            Assert.Equal(2L, ctl.SelId);
            Assert.Equal("Zq015 Surat Silk", ctl.SelText);
        }

        [Fact]
        public void MyListNew_FilterFlagVNarrowsToVoucherNumbersHoldingTheText()
        {
            var dt = new DataTable();
            dt.Columns.Add("V_Id", typeof(long));
            dt.Columns.Add("V_No");
            dt.Rows.Add(1L, "RC-0105");
            dt.Rows.Add(2L, "RC-0212");
            dt.Rows.Add(3L, "RC-0312");
            // Flag 'V' narrows to numbers that contain the typed text anywhere: only RC-0312 holds
            // '312', so one item is shown and id 3 is picked.
            var ctl = new TeldeRia.TeldeRia { dt = dt, DisplayMember = "V_No", ValueMember = "V_Id", FilterFlag = "V" };
            int shown = -1;
            WhenShown<MyListNew>(f =>
            {
                f.Controls["txtName"].Text = "312";
                shown = ((ListBox)f.Controls["lstList"]).Items.Count;
                f.Save();
            });

            ctl.OpenDialog();

            Assert.Equal(1, shown);
            Assert.Equal(3L, ctl.SelId);
        }

        [Fact]
        public void FendeVan_TickedAccountsComeBackAsIdAndNameLists()
        {
            var ctl = new FendeVan.FendeVan { dt = Accounts(), DisplayMember = "AM_AccName", ValueMember = "AM_AccId" };
            WhenShown<MyMultiListNew>(f =>
            {
                var lst = (CheckedListBox)f.Controls["lstList"];
                // FindString finds the first item that starts with the text. Delhi is ticked
                // before Ahmedabad, which lets the asserts show that the result follows list
                // order, not tick order.
                lst.SetItemChecked(lst.FindString("Zq015 Delhi"), true);
                lst.SetItemChecked(lst.FindString("Zq015 Ahmedabad"), true);
                ((Button)f.Controls["btnOK"]).PerformClick();
            });

            ctl.OpenDialog();

            // Ids and names come back comma-joined in list order, with Ahmedabad first even though
            // it was ticked second.
            Assert.Equal("915011,915013", ctl.SelId);
            Assert.Equal("Zq015 Ahmedabad Silk,Zq015 Delhi Mart", ctl.SelText);
        }
    }
}

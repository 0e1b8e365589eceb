/*
 * Tests LorraTor's connection classes, the settings load into ABM6_Global, the generic AmiDataDL
 * save, the 1617 patch history and the licence date check against the test database. Each test
 * builds its own Company and globals, while tests that save go through NewCompany so DBStruct.ini
 * is written first. Tests that write rows clear them out before, after or both, so their counts
 * and reads see only their own data. Shared state, such as the cmp_master licence rows and the
 * thread culture, is put back in finally blocks.
 */
using System;
using System.Data;
using System.IO;
using LorraTor;
using MySql.Data.MySqlClient;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Company connection, settings, the generic save and the licence check of LorraTor, against the
    /// test database named in TestDb, reached through the Amisys.ini beside the test dll.
    /// </summary>
    public class LorraTorTests
    {
        /// <summary>
        /// Writes DBStruct.ini from the database before returning, and every test that saves builds
        /// its company through this helper.
        /// </summary>
        private static Company NewCompany()
        {
            Company cmp = new Company(TestDb.Name, TestDb.Host);
            new DatabaseField(cmp).WriteDBStructIni();
            return cmp;
        }

        [Fact]
        public void CompanyServer_and_Server_open_the_named_database_with_the_ini_user()
        {
            CompanyServer cs = new CompanyServer(TestDb.Name, TestDb.Host);
            // Slot 2 opens the connection held in cn2 and returns that same object, not a copy.
            MySqlConnection cn = cs.ConnectForReader(2);
            Assert.Equal(ConnectionState.Open, cn.State);
            Assert.Equal(TestDb.Name, cn.Database);
            Assert.Same(cs.cn2, cn);

            Server srv = new Server(TestDb.Name);
            MySqlConnection scn = srv.Connect();
            Assert.Equal(ConnectionState.Open, scn.State);
            Assert.Equal(TestDb.Name, scn.Database);
        }

        [Fact]
        public void Company_slots_are_separate_so_two_readers_can_overlap()
        {
            Company cmp = new Company(TestDb.Name, TestDb.Host);
            // MySqlConnector allows one open reader per connection, so both readers can be read at
            // once only because slots 0 and 1 are separate connections.
            MySqlDataReader r0 = new MySqlCommand("select 1", cmp.ConnectForReader()).ExecuteReader();
            MySqlDataReader r1 = new MySqlCommand("select 2", cmp.ConnectForReader(1)).ExecuteReader();
            Assert.True(r0.Read());
            Assert.True(r1.Read());
            // A slot number outside the known ones falls back to the default connection cn.
            Assert.Same(cmp.cn, cmp.ConnectForReader(7));
        }

        [Fact]
        public void Settings_table_sets_the_globals_and_missing_keys_take_their_defaults()
        {
            // Clearing the whole table leaves only the three rows inserted next, so any other
            // setting takes its default.
            TestDb.Exec("delete from setting");
            TestDb.Exec("insert into setting (S_Name, S_Keyword, S_Value) values ('Invoice','Days1',@p0), ('Invoice','CustomerOverDueLock','T'), ('Server','WebUrl',@p1)", "45", "http://127.0.0.1/web/");

            Company cmp = new Company(TestDb.Name, TestDb.Host);
            DataTable dt = new DataTable();
            new MySqlDataAdapter("select * from setting", cmp.ConnectForReader(0)).Fill(dt);

            ABM6_Global g = new ABM6_Global();
            g.Z_setvalue(dt);

            // Days1 is parsed from the stored text 45, while Days2 has no row and falls back to
            // 180.
            Assert.Equal(45, g.Days1);
            Assert.Equal(180, g.Days2);
            Assert.Equal("T", g.CustomerOverDueLock);
            Assert.Equal("http://127.0.0.1/web/", g.WebURL);
        }

        [Fact]
        public void AmiDataDL_saves_a_new_row_and_edits_only_the_row_its_where_names()
        {
            Company cmp = NewCompany();
            ABM6_Global g = new ABM6_Global();
            AmiDataDL dl = new AmiDataDL(cmp, g);
            // Emptying the table first lets the checks look rows up by number without matching
            // rows from earlier runs.
            TestDb.Exec("delete from z_wa_msgs");

            foreach (string number in new[] { "911111", "912222" })
            {
                // The message holds single quotes and the date has seconds, so the checks also
                // show that the save quotes text and keeps the full time.
                wa_msgs m = new wa_msgs { SaveFlag = "New", type__w_type = "T", number__w_number = number, msg__w_msg = "Bill 'A' sent", date__w_date = new DateTime(2024, 5, 6, 7, 8, 9) };
                Assert.Equal(1, dl.Save(m));
            }
            Assert.Equal("Bill 'A' sent", TestDb.Scalar("select w_msg from z_wa_msgs where w_number = '911111'"));
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), TestDb.Scalar("select w_date from z_wa_msgs where w_number = '911111'"));

            wa_msgs e = new wa_msgs { SaveFlag = "Edit", WhereCondition = "w_number = '912222'", type__w_type = "E", number__w_number = "912222", msg__w_msg = "changed", date__w_date = new DateTime(2024, 6, 1) };
            // The edit must change only the row its WhereCondition names, which the check on the
            // untouched 911111 row confirms.
            Assert.Equal(1, dl.Save(e));
            Assert.Equal("changed", TestDb.Scalar("select w_msg from z_wa_msgs where w_number = '912222'"));
            Assert.Equal("Bill 'A' sent", TestDb.Scalar("select w_msg from z_wa_msgs where w_number = '911111'"));
        }

        [Fact]
        public void Patch_1617_is_saved_once_per_machine_and_a_repeat_appends_to_its_own_row()
        {
            Company cmp = NewCompany();
            ABM6_Global g = new ABM6_Global();
            g.MacId = 4;
            TestDb.Exec("delete from z_patch_history_1617 where P_Id = 501");
            TestDb.Exec("delete from z_patch_history where P_Id = 501");
            // A row with the same id in the plain patch table shows that Save_1617 writes only to
            // its own table.
            TestDb.Exec("insert into z_patch_history (P_Id, P_Extra3) values (501, 'other')");

            PatchHistory ph = new PatchHistory(cmp, g);
            PatchHistory1617 p = new PatchHistory1617 { Id__P_Id = 501, MacId__P_MacId = 4, ShortDesc__P_ShortDesc = "Database Changes", Extra3__P_Extra3 = "A", ImplementDate__P_ImplementDate = new DateTime(2024, 5, 1) };
            Assert.Equal(1, ph.Save_1617(p, ""));
            p.Extra3__P_Extra3 = "B";
            // A repeat save for the same id and machine appends its Extra3 to the existing row
            // with a comma, giving "A,B", rather than adding a row.
            Assert.Equal(1, ph.Save_1617(p, ""));

            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from z_patch_history_1617 where P_Id = 501")));
            Assert.Equal("A,B", TestDb.Scalar("select P_Extra3 from z_patch_history_1617 where P_Id = 501 and P_MacId = 4"));
            Assert.Equal("other", TestDb.Scalar("select P_Extra3 from z_patch_history where P_Id = 501"));
            // MaxCount_1617 returns 501 here, the id just saved.
            Assert.Equal(501, ph.MaxCount_1617());
            TestDb.Exec("delete from z_patch_history_1617 where P_Id = 501");
            TestDb.Exec("delete from z_patch_history where P_Id = 501");
        }

        [Fact]
        public void Licence_check_refuses_a_date_past_every_code_even_with_the_latest_code_stored()
        {
            Company.CurrentCompany = TestDb.Name;
            TestDb.Exec("delete from cmp_master");
            // A stored code with a far-future stored date still does not let a check date beyond
            // every code pass.
            TestDb.Exec("insert into cmp_master (cm_id, cm_clientname, cm_license, cm_licensedate) values (1, 'Test', @p0, @p1)", "PADR3MSARGW31", new DateTime(2099, 12, 31));

            string msg = "";
            try
            {
                Assert.False(MyString.Validate_Date_License(new DateTime(2026, 4, 1), ref msg));
                // The refusal message carries the last allowed day, shown in the current culture's
                // short date form.
                Assert.Contains(new DateTime(2026, 3, 31).ToShortDateString(), msg);
            }
            finally
            {
                // The other tests run behind the licence check, with no code stored.
                TestDb.Exec("delete from cmp_master");
            }
        }

        [Fact]
        public void Licence_check_refuses_when_no_known_code_is_stored_whatever_date_is_stored()
        {
            Company.CurrentCompany = TestDb.Name;
            TestDb.Exec("delete from cmp_master");
            string msg = "";
            // With no row in cmp_master the check fails and fills the message.
            Assert.False(MyString.Validate_Date_License(new DateTime(2024, 4, 1), ref msg));
            Assert.NotEqual("", msg);

            // The same code with a lowercase first letter is also refused, so the code match is
            // case-sensitive and the far-future date alone does not pass.
            TestDb.Exec("insert into cmp_master (cm_id, cm_license, cm_licensedate) values (1, @p0, @p1)", "pADR3MSARGW31", new DateTime(2099, 12, 31));
            msg = "";
            Assert.False(MyString.Validate_Date_License(new DateTime(2024, 4, 1), ref msg));
            Assert.NotEqual("", msg);
            TestDb.Exec("delete from cmp_master");
        }

        [Fact]
        public void AmiDataDL_saves_and_edits_fractional_figures_under_a_comma_decimal_culture()
        {
            MessageBoxes.CloseAll();
            Company cmp = NewCompany();
            AmiDataDL dl = new AmiDataDL(cmp, new ABM6_Global());
            // A fixed account id, cleared before and after, keeps this test's balance row apart
            // from any other.
            TestDb.Exec("delete from items_balance where IB_AccId = 990117");
            ABM6_Item.ItemBalance b = new ABM6_Item.ItemBalance { SaveFlag = "New", Id__IB_Id = 2324, Year__IB_Year = "2023-2024", AccId__IB_AccId = 990117, Opening__IB_Opening = 12.5, Closing__IB_Closing = 7.25, OpeningSign__IB_OpeningSign = "+", ClosingSign__IB_ClosingSign = "+" };
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so the save and the edit must still send 12.5,
            // 7.25 and 3.75 to MySQL as valid numbers.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            int saved, edited;
            try
            {
                saved = dl.Save(b);
                b.SaveFlag = "Edit";
                b.WhereCondition = "IB_AccId = 990117";
                b.Closing__IB_Closing = 3.75;
                edited = dl.Save(b);
            }
            finally
            {
                // The culture is restored before the asserts, so the values read back and any
                // later code on this thread use the original culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Equal(1, saved);
            Assert.Equal(1, edited);
            Assert.Equal(12.5, Convert.ToDouble(TestDb.Scalar("select IB_Opening from items_balance where IB_AccId = 990117")));
            // The edit changed only the closing, so the opening must still read 12.5.
            Assert.Equal(3.75, Convert.ToDouble(TestDb.Scalar("select IB_Closing from items_balance where IB_AccId = 990117")));
            TestDb.Exec("delete from items_balance where IB_AccId = 990117");
        }
    }
}

/*
 * Checks that picking a company and year, then a user, sets up the shared Program state. The
 * connection reaches the test database, the one seeded setting row lands in oGlobal.Days1, and the
 * 2024-2025 year runs from 2024 to 31 March 2025. The data layers are created, and user 7's single
 * rights entry is built from the seeded menu row.
 */
using ABM_6;
using Xunit;

namespace ABM6.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void Start_opens_the_company_reads_its_settings_and_loads_the_user_rights()
        {
            // Emptying setting first leaves Days1 as the only row, so a value of 45 can only come
            // from it.
            TestDb.Exec("delete from setting");
            TestDb.Exec("insert into setting (S_Name, S_Keyword, S_Value) values ('Invoice','Days1','45')");
            TestDb.Exec("delete from m_menumaster where M_Id = 900001");
            TestDb.Exec("delete from z_userrights where ZR_UserId = 7");
            TestDb.Exec("insert into m_menumaster (M_Id, M_Name, M_Visible, M_Form) values (900001, 'mnuTestInvoiceNew', 'T', 'frmInvoiceNew')");
            TestDb.Exec("insert into z_userrights (ZR_UserId, ZR_MenuId, ZR_Insert, ZR_Update, ZR_Del) values (7, 900001, 'T', 'F', 'F')");

            Program.Set_Company(TestDb.Name, "2024-2025");
            Program.Set_User(7, "F");

            Assert.Equal(TestDb.Name, Program.MyCmp2.ConnectForReader(0).Database);
            Assert.Equal(45, Program.oGlobal.Days1);
            Assert.Equal(2024, Program.Year1);
            Assert.Equal(new System.DateTime(2025, 3, 31), Program.ToDate);
            Assert.NotNull(Program.ObjAccountDL);
            Assert.NotNull(Program.ObjItemDL);
            Assert.NotNull(Program.ObjVoucherDL);
            Assert.Single(Program.dtMenu.Select("M_Name = 'mnuTestInvoiceNew'"));
            LorraTor.UserRights r = Assert.Single(Program.LstUserRights);
            Assert.Equal("frmInvoiceNew", r.FormName);
            Assert.Equal("T", r.Save);
            Assert.Equal("F", r.Edit);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Item;
using ABM6_Item.DataLayer;
using ABM6_Account.DataLayer;
using ABM6_Voucher.DataLayer;

namespace ABM_6
{
    /// <summary>
    /// The start of the program and the values every screen shares: the open company, the global
    /// settings read from its setting table, the logged-in user and rights, the data layers, and
    /// one cached instance per menu screen. The login screen picks company, year and user; the
    /// main window opens after it.
    /// </summary>
    public static partial class Program
    {
        #region Company and year
        public static Company MyCmp2;
        public static ABM6_Global oGlobal;
        public static DataTable dtSetting;
        public static DataTable dtMenu;

        public static string CmpCode;
        public static string CmpName;
        public static string CmpType;
        public static string CmpSubType;
        public static int CmpId;
        public static string DBName;
        public static string ClientId;

        public static string CurrentYear;
        public static int Year1;
        public static int Year2;
        public static int MyYear;
        public static DateTime FromDate = DateTime.Now;
        public static DateTime ToDate = DateTime.Now;
        public static DateTime StartDate;
        public static DateTime EndDate;

        public static int MaxPatchNo = 363;
        public static int MaxPatchTableNo;
        public static int MaxExe;
        #endregion

        #region User
        public static int UserId;
        public static List<UserMaster> lstUser;
        public static List<UserRights> LstUserRights;
        public static string UserdashboardFlag;
        public static bool SpecialPassword;
        #endregion

        #region Data layers
        public static AccountDL ObjAccountDL;
        public static ItemDL ObjItemDL;
        public static KeywordDL ObjKeywordDL;
        public static VoucherDL ObjVoucherDL;
        public static RateListDL ObjRateListDL;
        public static UnitMasterDL ObjUnitMasterDL;
        public static List<UnitMaster> lstUnitMaster;
        #endregion

        #region Screen state
        public static string ColorsINI = AppDomain.CurrentDomain.BaseDirectory + "Colors.ini";
        public static Color FormBackColor;
        public static Color GridViewLastRorBackColor;
        public static Color GridViewLastRorForeColor;
        public static string OSFlag;
        public static string FormTypeFlag;
        public static string ShortCutFlag;
        public static string AllowItemDilogFlag;
        public static string Reportflag;
        public static long GrpFocusId;
        #endregion

        #region Screens
        // One cached instance per menu screen; a menu handler builds it when it is null or has
        // an empty Name, and shows it again otherwise. The screens are of many classes, so each
        // is held as a Form.
        public static Form frmAgeingAnalysis, frmAgentwiseCustomer, frmCommission, frmMISReprot;
        public static Form frmZAccontNew, frmZAdvancePaymentList, frmZAdvancePaymentNew, frmZAgentCommissionList;
        public static Form frmZAgentCommissionNew, frmZAgentCommList, frmZAgentNew, frmZBalanceSheet;
        public static Form frmZBalanceSheetLastYear, frmZBankMonthly, frmZBankreconcialtion, frmZBankRegister;
        public static Form frmZBranchMasterList, frmZBranchMasterNew, frmZCashMonthly, frmZCashRegister;
        public static Form frmZChallanPurchaseList, frmZChallanPurchaseNew, frmZChallansalesList, frmZChallansalesNew;
        public static Form frmZChallanSupplierWiseitems, frmZColorList, frmZColorNew, frmZCommreceiptList;
        public static Form frmZCommreceiptNew, frmZComplaintNew, frmZContraList, frmZContraNew;
        public static Form frmZCreditNoteList, frmZCreditNoteNew, frmZCustomerList, frmZCustomerNew;
        public static Form frmZCustomerWiseitems, frmZdashboard, frmZDebditNoteList, frmZDebditNoteNew;
        public static Form frmZDifferenceReprot, frmZDriverList, frmZDriverNew, frmZDuptaProcessReprot;
        public static Form frmZEmployeeList, frmZEmployeeNew, frmZExpenseList, frmZExpenseNew;
        public static Form frmZGenerateCommReport, frmZGExpenseVoucherList, frmZGExpenseVoucherNew, frmZGIncomeVoucherNew;
        public static Form frmZGInvoiceList, frmZGInvoiceNew, frmZGInvoiceView, frmZGJobworkPurchaseList;
        public static Form frmZGJobworkPurchaseNew, frmZGJobworkReturnList, frmZGJobworkReturnNew, frmZGPurchaseList;
        public static Form frmZGPurchaseNew, frmZGPurchaseReturnList, frmZGPurchaseReturnNew, frmZGroupList;
        public static Form frmZGroupSummary, frmZGSalesReturnList, frmZGSalesReturnNew, frmZGSTSummary;
        public static Form frmZHSNList, frmZHSNNew, frmZIncomesList, frmZIncomesNew;
        public static Form frmZInterestCalculator, frmZInterestCalculatorBillWise, frmZInvoiceCustomerWiseItems, frmZInvoiceList;
        public static Form frmZInvoiceNew, frmZItemCatalogueList, frmZItemCatalogueNew, frmZItemGroupNew;
        public static Form frmZitemLedger, frmZItemList, frmZItemNew, frmZItemsubGroupList;
        public static Form frmZItemsubGroupNew, frmZItemWiseProfitLoss, frmZJobworkInDuptaList, frmZJobworkInList;
        public static Form frmZJobworkInNew, frmZJobworkInP1List, frmZJobworkInPackingList, frmZJobworkInProcess2List;
        public static Form frmZJobworkInProcessList, frmZJobworkList, frmZJobworkNew, frmZJobworkOrderDuptaList;
        public static Form frmZJobworkOutDuptaList, frmZJobworkOutDuptaNew, frmZJobworkOutDuptaOrderList, frmZJobworkOutDuptaOrderNew;
        public static Form frmZJobworkOutList, frmZJobworkOutNew, frmZJobworkOutPackingList, frmZJobworkOutPackingNew;
        public static Form frmZJobworkOutProcess2List, frmZJobworkOutProcess2New, frmZJobworkOutProcessList, frmZJobworkOutProcessNew;
        public static Form frmZJobworkPurchaseNew, frmZJobworkPurchasePList, frmZJobworkPurchaseReturnNew, frmZJournalList;
        public static Form frmZJournalNew, frmZKeywordNew, frmZLedger, frmZLedgerMonthly;
        public static Form frmZMISbankcashregisters, frmZMISLRCosting, frmZMISLRCosting1, frmZMISLRPOSReport;
        public static Form frmZMISLRReport, frmZMISMFReport, frmZMISOrderReport, frmZMISOutStandingP;
        public static Form frmZMISOutStandingR, frmZMISoutstandingreports, frmZMISsalepurchaseregister, frmZMISStockports;
        public static Form frmZNagativeLedger, frmZOpeningReferenceList, frmZOrderItemSummary, frmZOrderPurchaseList;
        public static Form frmZOrderPurchaseNew, frmZOrderSalesList, frmZOrderSalesNew, frmZOrderStatusList;
        public static Form frmZPaymentCommList, frmZPaymentList, frmZPaymentList1, frmZPaymentNew;
        public static Form frmZPaymentNew1, frmZProcess1In, frmZProcess1Out, frmZProcess2In;
        public static Form frmZProcess2Out, frmZProductList, frmZProductNew, frmZProfitLoss;
        public static Form frmZPurchaseList, frmZPurchaseMonthly, frmZPurchaseNew, frmZPurchaseProcessList;
        public static Form frmZPurchaseRegister, frmZPurchaseReturnList, frmZPurchaseReturnNew, frmZQuoteList;
        public static Form frmZQuoteNew, frmZRateListNew, frmZRateListQty, frmZReceiptList;
        public static Form frmZReceiptNew, frmZRepairingBillList, frmZRepairingBillNew, frmZSalesManList;
        public static Form frmZSalesManNew, frmZSalesMonthly, frmZSalesPurchaseSummary, frmZSalesRegister;
        public static Form frmZSalesReturnList, frmZSalesReturnNew, frmZStockAgingReport, frmZStockAnalysis;
        public static Form frmZStockCatalogueList, frmZStockCatalogueNew, frmZStockReport, frmZStockSummory;
        public static Form frmZStockVoucherInvoiceList, frmZStockVoucherInvoiceNew, frmZStockVoucherList, frmZStockVoucherNew;
        public static Form frmZSubGroupList, frmZSubGroupNew, frmZSupplierList, frmZSuppLierNew;
        public static Form frmZSuppOpeningReferenceList, frmZTDSList, frmZTDSNew, frmZTradingAccount;
        public static Form frmZTransportList, frmZTransportNew, frmZTrialBalance, frmZTrialBalanceLastYear;
        public static Form frmZTruckMasterList, frmZTruckMasterNew, frmZUnitNew, frmZvehicleList;
        public static Form frmZvehicleNew, frmZVoucherRenumbering, frmZWorkerOpeningReferenceList, VatSummary;
        #endregion

        /// <summary>
        /// The login comes first; when it closes with a company, year and user set, the main
        /// window runs until it is closed.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Weldano.MonoListControl.Install();
            Weldano.MonoDataGridView.Install();
            Weldano.MonoDataGridViewComboBoxCell.Install();
            Weldano.MonoMdiClient.Install();
            Weldano.MonoButtonBase.Install();

            OSFlag = (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 5) ? "XP" : "";

            ABM_6.Forms.Account.frmLogin f = new ABM_6.Forms.Account.frmLogin();
            if (f.ShowDialog() == DialogResult.OK)
            {
                Run_MainWindow();
            }
        }

        static partial void Run_MainWindow();
        static partial void Set_InvoiceDL();

        /// <summary>
        /// Opens the company database strCmpCode (on the data source Amisys.ini names) for the
        /// financial year strYear ("2024-2025"): the company INI and report paths, the global
        /// settings from its setting table, the data layers, the users, the menu table and the
        /// patch numbers.
        /// </summary>
        public static void Set_Company(string strCmpCode, string strYear)
        {
            string INIPath = AppDomain.CurrentDomain.BaseDirectory + "Amisys.ini";
            string strDataSource = INIAccess.INIRead(INIPath, "Local", "DataSource", "127.0.0.1");
            string strDBPath = INIAccess.INIRead(INIPath, "Local", "DBPath", "");

            Company.CurrentCompany = strCmpCode;
            CompanyServer.CurrentCompany = strCmpCode;
            MyCmp2 = new Company(strCmpCode, strDataSource);
            DBName = MyCmp2.CmpCode;
            // The settings folder of a code with an underscore is named by its last three
            // characters, as Company names the company INI.
            if (strCmpCode.Contains("_"))
                CmpCode = strCmpCode.Substring(strCmpCode.Length - 3);
            else
                CmpCode = strCmpCode;

            Weldano.AmiGridView.CmpIniPath = MyCmp2.CompanyINI;
            Weldano.AmiGridView.CmpRptPath = strDBPath + CmpCode + @"\rpts\";
            Weldano.AmiGridView.CommonIniPath = AppDomain.CurrentDomain.BaseDirectory + "AMI.ini";

            // A company whose INI lists no year yet (a new one) gets the year it is opened in as
            // Year1, as the year change lists the year a company is in: the yearly balances of
            // its accounts are rebuilt over the listed years.
            bool blnYearListed = false;
            if (INIAccess.INIRead(MyCmp2.CompanyINI, "Common", "Year", "0") == "0")
            {
                INIAccess.INIWrite(MyCmp2.CompanyINI, "Common", "Year1", strYear);
                INIAccess.INIWrite(MyCmp2.CompanyINI, "Common", "Year", "1");
                blnYearListed = true;
            }
            CurrentYear = strYear;
            Year1 = int.Parse(strYear.Substring(0, 4));
            Year2 = int.Parse(strYear.Substring(5, 4));
            MyYear = Get_YearNo(MyCmp2.CompanyINI, strYear);
            FromDate = new DateTime(Year1, 4, 1);
            ToDate = new DateTime(Year2, 3, 31);
            MyCmp2.CurrentYear = CurrentYear;
            MyCmp2.Year1 = Year1;
            MyCmp2.Year2 = Year2;
            MyCmp2.MyYear = MyYear;
            Company.CurrentYearP = CurrentYear;
            Company.FromDate = FromDate;
            Company.ToDate = ToDate;

            oGlobal = new ABM6_Global();
            UserMasterDL objUserDL = new UserMasterDL(MyCmp2, oGlobal);
            dtSetting = objUserDL.ReadAll_Setting();
            oGlobal.dtSetting = dtSetting;
            oGlobal.Z_setvalue(dtSetting);
            // As the year change does for the year it lists, the accounts the company starts with
            // get their balances of the listed year (the trial balance lists a ledger by them).
            if (blnYearListed)
            {
                // Their save reads the column types that Referesh writes beside the program.
                if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "DBStruct.ini"))
                    new DatabaseField(MyCmp2).WriteDBStructIni();
                DataTable dtAcc = new DataTable();
                new MySqlDataAdapter("select AM_AccId from account_master where AM_Flag = 'A' and AM_DeleteFlag != 'T'", MyCmp2.ConnectForReader(0)).Fill(dtAcc);
                AmiDataDL ObjAmiDL = new AmiDataDL(MyCmp2, oGlobal);
                foreach (DataRow dr in dtAcc.Rows)
                    ABM6_Account.UpdateOP.UpdateopeningClosing(Convert.ToInt64(dr["AM_AccId"]), MyCmp2, oGlobal, ObjAmiDL);
            }

            CmpName = oGlobal.CmpName;
            CmpType = INIAccess.INIRead(MyCmp2.CompanyINI, "Company", "CmpTYPE", "I");
            CmpSubType = INIAccess.INIRead(MyCmp2.CompanyINI, "Company", "CmpSubType", "");
            ClientId = new CompanyMaster(MyCmp2, oGlobal).Read().clientid__cm_clientid;
            CmpId = Get_CmpId();

            ObjAccountDL = new AccountDL(MyCmp2, oGlobal);
            ObjItemDL = new ItemDL(MyCmp2, oGlobal);
            ObjKeywordDL = new KeywordDL(MyCmp2, oGlobal);
            ObjVoucherDL = new VoucherDL(MyCmp2, oGlobal);
            ObjRateListDL = new RateListDL(MyCmp2, oGlobal);
            ObjUnitMasterDL = new UnitMasterDL(MyCmp2, oGlobal);
            Set_InvoiceDL();
            lstUnitMaster = ObjUnitMasterDL.ReadAll();

            lstUser = objUserDL.ReadAll();
            dtMenu = Read_Menu();

            PatchHistory objPatch = new PatchHistory(MyCmp2, oGlobal);
            MaxPatchTableNo = objPatch.MaxCount_1617();
            MaxExe = objPatch.MaxCount_exe();

            FormBackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(ColorsINI, "Form", "BackColor", "-986896")));
            GridViewLastRorBackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(ColorsINI, "GridView", "LastRowBackColor", "-2562824")));
            GridViewLastRorForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(ColorsINI, "GridView", "LastRowForeColor", "-16777216")));
        }

        /// <summary>
        /// Takes the user that the login validated, with the dashboard flag of that user, and
        /// reads the rights the user has on each menu screen.
        /// </summary>
        public static void Set_User(int intUserId, string strDashboardFlag)
        {
            UserId = intUserId;
            UserdashboardFlag = strDashboardFlag;
            LstUserRights = Read_UserRights(intUserId);
        }

        /// <summary>
        /// The financial years of a company are kept in its INI as Common/Year (the count) and
        /// Year1 ... YearN; with none listed, the year that today falls in is the only one.
        /// </summary>
        public static List<string> Read_Years(string CompanyIni)
        {
            List<string> lstYear = new List<string>();
            int Count = int.Parse(INIAccess.INIRead(CompanyIni, "Common", "Year", "0"));
            for (int i = 1; i <= Count; i++)
            {
                string strYear = INIAccess.INIRead(CompanyIni, "Common", "Year" + i.ToString(), "");
                if (strYear != "")
                    lstYear.Add(strYear);
            }
            if (lstYear.Count == 0)
            {
                int y = DateTime.Today.Month >= 4 ? DateTime.Today.Year : DateTime.Today.Year - 1;
                lstYear.Add(y.ToString() + "-" + (y + 1).ToString());
            }
            return lstYear;
        }

        /// <summary>
        /// The number N of the INI key YearN that holds the year; the suffix keys of the year
        /// (Suffix + N) use it. 1 when the year is not listed.
        /// </summary>
        static int Get_YearNo(string CompanyIni, string strYear)
        {
            int Count = int.Parse(INIAccess.INIRead(CompanyIni, "Common", "Year", "0"));
            for (int i = 1; i <= Count; i++)
            {
                if (INIAccess.INIRead(CompanyIni, "Common", "Year" + i.ToString(), "") == strYear)
                    return i;
            }
            return 1;
        }

        /// <summary>
        /// The company databases on the server, those holding a company_master table, with
        /// columns ctr, DisplayName, CmpCode and DBName as the company lists read them.
        /// </summary>
        public static DataTable Read_CompanyList()
        {
            string INIPath = AppDomain.CurrentDomain.BaseDirectory + "Amisys.ini";
            string strDataSource = INIAccess.INIRead(INIPath, "Local", "DataSource", "127.0.0.1");
            string strDBPath = INIAccess.INIRead(INIPath, "Local", "DBPath", "");
            Company objCmp = new Company(INIAccess.INIRead(INIPath, "Local", "DBName", ""), strDataSource);

            DataTable dtDB = new DataTable();
            MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder(objCmp.strConnString);
            csb.Database = "";
            MySqlConnection cn = new MySqlConnection(csb.ConnectionString);
            try
            {
                cn.Open();
                MySqlDataAdapter da = new MySqlDataAdapter("select table_schema DBName from information_schema.tables where table_name = 'company_master' order by table_schema", cn);
                da.Fill(dtDB);
            }
            finally
            {
                cn.Close();
            }

            DataTable dtCmp = new DataTable();
            dtCmp.Columns.Add("ctr", typeof(int));
            dtCmp.Columns.Add("DisplayName", typeof(string));
            dtCmp.Columns.Add("CmpCode", typeof(string));
            dtCmp.Columns.Add("DBName", typeof(string));
            for (int i = 0; i < dtDB.Rows.Count; i++)
            {
                string strDB = dtDB.Rows[i]["DBName"].ToString();
                string strCode = strDB.Contains("_") ? strDB.Substring(strDB.Length - 3) : strDB;
                string strIni = strDBPath + strCode + @"\" + strCode + ".ini";
                string strName = INIAccess.INIRead(strIni, "Company", "CmpName", "");
                dtCmp.Rows.Add(i + 1, strName == "" ? strDB : strDB + " - " + strName, strCode, strDB);
            }
            return dtCmp;
        }

        /// <summary>
        /// Every row of the menu table; the menu handlers find the screen of an item by M_Name
        /// and read its class name from M_Form.
        /// </summary>
        static DataTable Read_Menu()
        {
            DataTable dt = new DataTable();
            MySqlConnection cn = MyCmp2.ConnectForReader(0);
            MySqlDataAdapter da = new MySqlDataAdapter("select * from m_menumaster order by M_Id", cn);
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// The rights of one user, one entry per menu the user has a rights row for. FormName is
        /// the screen class (M_Form), which UserStatus matches against the form's Name; Save,
        /// Edit, Delete and Print are the insert, update, delete and print flags.
        /// </summary>
        static List<UserRights> Read_UserRights(int intUserId)
        {
            List<UserRights> lst = new List<UserRights>();
            MySqlConnection cn = MyCmp2.ConnectForReader(0);
            string strSql = " select M.*, U.ZR_UserId, U.ZR_Active, U.ZR_Insert, U.ZR_Update, U.ZR_Del, U.ZR_Print ";
            strSql += " from m_menumaster M inner join z_userrights U on M.M_Id = U.ZR_MenuId where U.ZR_UserId = @UserId order by M.M_Id ";
            MySqlCommand cmd = new MySqlCommand(strSql, cn);
            cmd.Parameters.AddWithValue("@UserId", intUserId);
            MySqlDataReader rd = cmd.ExecuteReader();
            while (rd.Read())
            {
                UserRights obj = new UserRights();
                obj.Id = long.Parse(rd["M_Id"].ToString());
                obj.UserId = long.Parse(rd["ZR_UserId"].ToString());
                obj.MenuName = rd["M_Name"].ToString();
                obj.Visible = rd["M_Visible"].ToString();
                obj.UserVisible = rd["ZR_Active"].ToString();
                obj.MainForm = rd["M_MainForm"].ToString();
                obj.FormName = rd["M_Form"].ToString();
                obj.FormType = rd["M_FormType"].ToString();
                obj.Remarks = rd["M_Remarks"].ToString();
                if (rd["M_GrpNO"].ToString() != "")
                    obj.GrpNo = long.Parse(rd["M_GrpNO"].ToString());
                obj.Save = rd["ZR_Insert"].ToString();
                obj.Edit = rd["ZR_Update"].ToString();
                obj.Delete = rd["ZR_Del"].ToString();
                obj.Print = rd["ZR_Print"].ToString();
                lst.Add(obj);
            }
            rd.Close();
            return lst;
        }

        /// <summary>
        /// Cmp_Id of the open company in its company_master, 0 when it has no row there.
        /// </summary>
        static int Get_CmpId()
        {
            MySqlConnection cn = MyCmp2.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand("select Cmp_Id from company_master where Cmp_Code = @Code order by Cmp_Id limit 1", cn);
            cmd.Parameters.AddWithValue("@Code", CmpCode);
            object obj = cmd.ExecuteScalar();
            if (obj == null || obj == DBNull.Value)
                return 0;
            return int.Parse(obj.ToString());
        }
    }
}

/*
 * Reads account groups, accounts and one account's detail record from the MySQL tables
 * account_master and account_detail, turning rows into AccountGroup or Account objects. Every
 * method opens a reader through objCmp.ConnectForReader, stores it in the shared cn field, builds
 * its query text, runs it and maps columns by name. The three list readers fill the same four
 * fields per row and differ only in which rows their WHERE clause keeps. On an exception, each
 * method shows the error in a message box, writes it to oGlobal.objLog through the shared
 * LogMessage field, and returns null instead of a partial result, so callers must test for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Reflection;
using ABM6_Account;
using LorraTor;
using System.Windows.Forms;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        /// <summary>
        /// Lists group rows (AM_Flag 'G') whose AM_GrpNO is above zero, sorted by name. Each
        /// numeric column is converted through its text, so a NULL AM_AccId or AM_GrpNo becomes an
        /// empty string and Convert.ToInt32 throws. The whole call then returns null rather than
        /// skipping that row.
        /// </summary>
        public List<AccountGroup> ReadAllGroupForSetting()
        {
            try
            {

                // Passes 0 to ConnectForReader, as both ReadAllAccountForSetting overloads do,
                // while Readaccount_detail passes 1.
                cn = objCmp.ConnectForReader(0);
                List<AccountGroup> LAG = new List<AccountGroup>(); string q = "";
                // AM.* fetches every column, but only the four mapped below are read.
                q = " select AM.* from account_master AM  where  AM.AM_Flag = 'G' and AM.AM_GrpNO >0  order by AM.AM_AccName";
                MySqlCommand cmd = new MySqlCommand(q, cn);
                MySqlDataReader dr;
                // The using disposes the reader when the loop ends or throws; a query with no rows
                // yields an empty list, not null.
                using (dr = cmd.ExecuteReader())
                while (dr.Read())
                {
                    AccountGroup m_objACM = new AccountGroup();
                    m_objACM.Id__AM_AccId = (Convert.ToInt32((dr["AM_AccId"].ToString())));
                    m_objACM.Name__AM_AccName = dr["AM_AccName"].ToString();
                    m_objACM.GroupNo__AM_GrpNo = (Convert.ToInt32((dr["AM_GrpNo"].ToString())));
                    m_objACM.AccType__AM_AccType = dr["AM_AccType"].ToString();
                    LAG.Add(m_objACM);
                }
                dr.Close();
                return LAG;
            }
            catch (Exception Ex)
            {
                // The text names the runtime class and the current method, for example "Err ~
                // AccountDL ~  ReadAllGroupForSetting()  :   <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                    " Source : " + Ex.Source;

                // The message box blocks until it is dismissed, so the log write and the null
                // return happen only after the user closes it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        
        /// <summary>
        /// Lists non-group, not-deleted accounts, optionally limited to group numbers given as
        /// comma-separated text. An empty string or exactly "0" means all groups. A null string
        /// throws at GrpNo.Length, and the method returns null.
        /// </summary>
        public List<AccountGroup> ReadAllAccountForSetting(string GrpNo)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                List<AccountGroup> LAG = new List<AccountGroup>(); string q = "";
                // The comma join plus the WHERE equality acts as an inner join, so an
                // account_master row with no account_detail row is left out.
                q = " select AM.*,  AD.* from account_master AM ,account_detail AD ";
                q += "  where AM.AM_AccID = AD.AD_AccID and AM.AM_Flag != 'G'  and  AM.AM_DeleteFlag != 'T' ";
                // Starts empty so that, when no filter is applied, the binding loop below adds no
                // parameters.
                string[] grpNos = new string[0];
                if (GrpNo.Length > 0 && GrpNo != "0")
                {
                    // Example: "3, 7" splits into "3" and " 7", giving the placeholders @GrpNo0
                    // and @GrpNo1 and the clause in (@GrpNo0,@GrpNo1). A string such as "0,5" is
                    // not exactly "0", so it filters on both values.
                    grpNos = GrpNo.Split(',');
                    List<string> paramNames = new List<string>();
                    for (int i = 0; i < grpNos.Length; i++)
                    {
                        paramNames.Add("@GrpNo" + i);
                    }
                    q = q + " and AM.AM_GrpNO   in (" + string.Join(",", paramNames) + ") ";
                }
                q += " order by AM.AM_AccName";


                MySqlCommand cmd = new MySqlCommand(q, cn);
                // Binds values under the same names, in the same order, that the placeholder loop
                // produced. Trim drops the space after each comma, so " 7" is sent as "7".
                for (int i = 0; i < grpNos.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@GrpNo" + i, grpNos[i].Trim());
                }
                MySqlDataReader dr;
                // Maps the same four account_master columns as ReadAllGroupForSetting; the
                // account_detail columns brought in by AD.* are not read here.
                using (dr = cmd.ExecuteReader())
                while (dr.Read())
                {
                    AccountGroup m_objACM = new AccountGroup();
                    m_objACM.Id__AM_AccId = (Convert.ToInt32((dr["AM_AccId"].ToString())));
                    m_objACM.Name__AM_AccName = dr["AM_AccName"].ToString();
                    m_objACM.GroupNo__AM_GrpNo = (Convert.ToInt32((dr["AM_GrpNo"].ToString())));
                    m_objACM.AccType__AM_AccType = dr["AM_AccType"].ToString();
                    LAG.Add(m_objACM);
                }
                dr.Close();
                return LAG;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                    " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        
        /// <summary>
        /// Runs the same query as the string overload, but for a single group number. Any value
        /// above zero filters on that group; zero or a negative number returns every non-group,
        /// not-deleted account.
        /// </summary>
        public List<AccountGroup> ReadAllAccountForSetting(Int64 GrpNo)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                List<AccountGroup> LAG = new List<AccountGroup>(); string q = "";
                q = " select AM.*,  AD.* from account_master AM ,account_detail AD ";
                q += "  where AM.AM_AccID = AD.AD_AccID and AM.AM_Flag != 'G'  and  AM.AM_DeleteFlag != 'T' ";
                if (GrpNo > 0)
                {
                    // The number is written into the SQL text directly; for example, GrpNo 12
                    // appends " and AM.AM_GrpNO   in (12) ".
                    q = q + " and AM.AM_GrpNO   in (" + GrpNo + ") ";
                }
                q += " order by AM.AM_AccName";


                MySqlCommand cmd = new MySqlCommand(q, cn);
                MySqlDataReader dr;
                using (dr = cmd.ExecuteReader())
                while (dr.Read())
                {
                    AccountGroup m_objACM = new AccountGroup();
                    m_objACM.Id__AM_AccId = (Convert.ToInt32((dr["AM_AccId"].ToString())));
                    m_objACM.Name__AM_AccName = dr["AM_AccName"].ToString();
                    m_objACM.GroupNo__AM_GrpNo = (Convert.ToInt32((dr["AM_GrpNo"].ToString())));
                    m_objACM.AccType__AM_AccType = dr["AM_AccType"].ToString();
                    LAG.Add(m_objACM);
                }
                dr.Close();
                return LAG;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                    " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Loads the account_detail row for AccId into the AccDetails of a new Account. With no
        /// matching row the loop never runs and a default Account is returned, not null. With
        /// several rows each one overwrites the previous, so the last row read wins.
        /// </summary>
        public Account Readaccount_detail(Int64 AccId)
        {
            try
            {

                cn = objCmp.ConnectForReader(1);
                string q = "";
                q = q + " select AD.*   " + Environment.NewLine;
                q = q + " from  account_detail AD   " + Environment.NewLine;
                // AccId is an Int64 and goes into the text as digits; for example, 42 gives "where
                // AD.ad_Accid=42".
                q = q + " where AD.ad_Accid=" + AccId + "    " + Environment.NewLine;


                MySqlCommand cmd = new MySqlCommand(q, cn);
                MySqlDataReader dr;
                // Created before reading, so the no-row case still returns an object. Fields are
                // assigned straight into objACC.AccDetails, so a new Account must already hold a
                // non-null AccDetails. Otherwise the first assignment throws and the method
                // returns null.
                Account objACC = new Account();
                using (dr = cmd.ExecuteReader())
                while (dr.Read())
                {

                    objACC.AccDetails.ContactPerson1__AD_CtPerson1 = dr["AD_CtPerson1"].ToString();

                    objACC.AccDetails.ContactPerson2__AD_CtPerson2 = dr["AD_CtPerson2"].ToString();
                    objACC.AccDetails.ContactPerson3__AD_CtPerson3 = dr["AD_CtPerson3"].ToString();
                    objACC.AccDetails.ContactPerson4__AD_CtPerson4 = dr["AD_CtPerson4"].ToString();
                    objACC.AccDetails.ContactPerson5__AD_CtPerson5 = dr["AD_CtPerson5"].ToString();

                    objACC.AccDetails.CtMob1__AD_CtMob1 = dr["AD_CtMob1"].ToString();
                    objACC.AccDetails.CtMob2__AD_CtMob2 = dr["AD_CtMob2"].ToString();
                    objACC.AccDetails.CtMob3__AD_CtMob3 = dr["AD_CtMob3"].ToString();
                    objACC.AccDetails.CtMob4__AD_CtMob4 = dr["AD_CtMob4"].ToString();
                    objACC.AccDetails.CtMob5__AD_CtMob5 = dr["AD_CtMob5"].ToString();

                    // An empty (NULL) check flag is left unset. A longer value throws and fails the read.
                    if (dr["AD_CtChk1"].ToString() != "") { objACC.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(dr["AD_CtChk1"].ToString()); }
                    if (dr["AD_CtChk2"].ToString() != "") { objACC.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(dr["AD_CtChk2"].ToString()); }
                    if (dr["AD_CtChk3"].ToString() != "") { objACC.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(dr["AD_CtChk3"].ToString()); }
                    if (dr["AD_CtChk4"].ToString() != "") { objACC.AccDetails.CtChk4__AD_CtChk4 = Convert.ToChar(dr["AD_CtChk4"].ToString()); }
                    if (dr["AD_CtChk5"].ToString() != "") { objACC.AccDetails.CtChk5__AD_CtChk5 = Convert.ToChar(dr["AD_CtChk5"].ToString()); }

                    objACC.AccDetails.District__AD_District = dr["AD_District"].ToString();
                    objACC.AccDetails.TinPassword__AD_TinPassword = dr["AD_TinPassword"].ToString();

                    objACC.AccDetails.Address1__AD_Address1 = dr["AD_Address1"].ToString();
                    objACC.AccDetails.Address2__AD_Address2 = dr["AD_Address2"].ToString();
                    objACC.AccDetails.Address3__AD_Address3 = dr["AD_Address3"].ToString();
                    objACC.AccDetails.Area__AD_Area = dr["AD_Area"].ToString();
                    objACC.AccDetails.City__AD_City = dr["AD_City"].ToString();
                    objACC.AccDetails.PinCode__AD_Pin = dr["AD_Pin"].ToString();
                    objACC.AccDetails.State__AD_State = dr["AD_State"].ToString();
                    objACC.AccDetails.Phone01__AD_Phone_O1 = dr["AD_Phone_O1"].ToString();
                    objACC.AccDetails.Phone02__AD_Phone_O2 = dr["AD_Phone_O2"].ToString();
                    objACC.AccDetails.Mobile1__AD_Mobile1 = dr["AD_Mobile1"].ToString();
                    objACC.AccDetails.Mobile2__AD_Mobile2 = dr["AD_Mobile2"].ToString();
                    objACC.AccDetails.PhoneR__AD_Phone_R = dr["AD_Phone_R"].ToString();
                    objACC.AccDetails.Fax__AD_Fax = dr["AD_Fax"].ToString();
                    objACC.AccDetails.Email__AD_Email = dr["AD_Email"].ToString();
                    objACC.AccDetails.Website__AD_Website = dr["AD_Website"].ToString();

                    objACC.AccDetails.DlNo1__AD_DLNo1 = dr["AD_DLNo1"].ToString();
                    objACC.AccDetails.DlNo2__AD_DLNo2 = dr["AD_DLNo2"].ToString();
                    objACC.AccDetails.PrintingAddress__AD_PrintingAddress = dr["AD_PrintingAddress"].ToString();
                    objACC.AccDetails.CstNo__AD_CSTNo = dr["AD_CSTNo"].ToString();
                    objACC.AccDetails.SGSTNo__AD_SGSTNo = dr["AD_SGSTNo"].ToString();

                    objACC.AccDetails.CGSTNo__AD_CGSTNo = dr["AD_CGSTNo"].ToString();
                    objACC.AccDetails.IGSTNo__AD_IGSTNo = dr["AD_IGSTNo"].ToString();
                    objACC.AccDetails.GSTType__AD_GSTType = dr["AD_GSTType"].ToString();
                    // Convert.ToBoolean accepts only the text "True" or "False", in any letter
                    // case. Text such as "1", "0" or an empty string from NULL throws, and the
                    // whole read returns null.
                    objACC.AccDetails.IsExportIGST__AD_IsExportIGST = Convert.ToBoolean(dr["AD_IsExportIGST"].ToString());

                    objACC.AccDetails.TinNo__AD_TinNo = dr["AD_TinNo"].ToString();
                    objACC.AccDetails.PanNo__AD_PANNo = dr["AD_PANNo"].ToString();
                    objACC.AccDetails.AadharNo__AD_AadharNo = dr["AD_AadharNo"].ToString();
                    objACC.AccDetails.LicenceNo__AD_LicenceNo = dr["AD_LicenceNo"].ToString();
                    objACC.AccDetails.EccNo__AD_ECCNo = dr["AD_ECCNo"].ToString();
                    objACC.AccDetails.EsicNo__AD_ESICNo = dr["AD_ESICNo"].ToString();
                    objACC.AccDetails.OaNo__AD_OANo = dr["AD_OANo"].ToString();
                    objACC.AccDetails.RegNo__AD_RegistrationNo = dr["AD_RegistrationNo"].ToString();
                    objACC.AccDetails.PfNo__AD_PFNo = dr["AD_PFNo"].ToString();
                    objACC.AccDetails.Division__AD_Division = dr["AD_Division"].ToString();
                    objACC.AccDetails.Range__AD_Range = dr["AD_Range"].ToString();
                    objACC.AccDetails.Comm__AD_Comm = dr["AD_Comm"].ToString();
                    objACC.AccDetails.Extra1__AD_ExtraNo1 = dr["AD_ExtraNo1"].ToString();
                    objACC.AccDetails.Extra2__AD_ExtraNo2 = dr["AD_ExtraNo2"].ToString();

                    // These ids and AD_CreditDays below are converted without an empty check, so a
                    // NULL in any of them makes Convert.ToInt32("") throw and fails the read.
                    objACC.AccDetails.AgentId1__AD_AgentId1 = Convert.ToInt32(dr["AD_AgentId1"].ToString());
                    objACC.AccDetails.AgentId2__AD_AgentId2 = Convert.ToInt32(dr["AD_AgentId2"].ToString());
                    objACC.AccDetails.HasteId__AD_HasteId = Convert.ToInt32(dr["AD_HasteId"].ToString());
                    objACC.AccDetails.PartyId__AD_PartyId = Convert.ToInt32(dr["AD_PartyId"].ToString());
                    objACC.AccDetails.TransportId__AD_TransportId = Convert.ToInt32(dr["AD_TransportId"].ToString());
                    objACC.AccDetails.MainParty__AD_MainParty = dr["AD_MainParty"].ToString();
                    objACC.AccDetails.ShowAll__AD_ShowInAll = dr["AD_ShowInAll"].ToString();
                    objACC.AccDetails.Transport__AD_Transport = dr["AD_Transport"].ToString();
                    objACC.AccDetails.DbcPerc__AD_DBCPerc = dr["AD_DBCPerc"].ToString();
                    objACC.AccDetails.QtyDisc__AD_QtyDisc = dr["AD_QtyDisc"].ToString();
                    objACC.AccDetails.creditDays__AD_CreditDays = Convert.ToInt32(dr["AD_CreditDays"].ToString());
                    if (dr["AD_CreditLimit"] != null && dr["AD_CreditLimit"].ToString() != "")
                        objACC.AccDetails.Limit__AD_CreditLimit = Convert.ToDouble(dr["AD_CreditLimit"].ToString());

                    if (dr["AD_Discount"] != null && dr["AD_Discount"].ToString() != "")
                        objACC.AccDetails.Discount__AD_Discount = Convert.ToDouble(dr["AD_Discount"].ToString());

                    if (dr["AD_Distance"] != null && dr["AD_Distance"].ToString() != "")
                        objACC.AccDetails.Distance__AD_Distance = Convert.ToDouble(dr["AD_Distance"].ToString());

                    objACC.AccDetails.CashCredit__AD_CashCredit = dr["AD_CashCredit"].ToString();

                    // char.Parse needs exactly one character; a longer stored flag throws and
                    // fails the whole read.
                    if (dr["AD_TDSFlag"] != null && dr["AD_TDSFlag"].ToString() != "")
                        objACC.AccDetails.TDSFlag__AD_TDSFlag = char.Parse(dr["AD_TDSFlag"].ToString());
                    if (dr["AD_TDSPer"] != null && dr["AD_TDSPer"].ToString() != "")
                        objACC.AccDetails.TDSPer__AD_TDSPer = double.Parse(dr["AD_TDSPer"].ToString());
                    if (dr["AD_UsedInVat"] != null && dr["AD_UsedInVat"].ToString() != "")
                        objACC.AccDetails.UsedInVat__AD_UsedInVat = char.Parse(dr["AD_UsedInVat"].ToString());
                    // int.Parse accepts only whole-number text; a value with a decimal part or
                    // other characters throws and the method returns null.
                    if (dr["AD_TaxTypeId"] != null && dr["AD_TaxTypeId"].ToString() != "")
                        objACC.AccDetails.TaxTypeId__AD_TaxTypeId = int.Parse(dr["AD_TaxTypeId"].ToString());
                    if (dr["AD_InvTypeId"] != null && dr["AD_InvTypeId"].ToString() != "")
                        objACC.AccDetails.InvTypeId__AD_InvTypeId = int.Parse(dr["AD_InvTypeId"].ToString());
                    if (dr["AD_TaxPer"] != null && dr["AD_TaxPer"].ToString() != "")
                        objACC.AccDetails.TaxPer__AD_TaxPer = double.Parse(dr["AD_TaxPer"].ToString());
                    if (dr["AD_TaxForm"] != null && dr["AD_TaxForm"].ToString() != "")
                        objACC.AccDetails.TaxForm__AD_TaxForm = dr["AD_TaxForm"].ToString();
                    if (dr["AD_VatType"] != null && dr["AD_VatType"].ToString() != "")
                        objACC.AccDetails.VatType__AD_VatType = dr["AD_VatType"].ToString();
                    if (dr["AD_Tax1AccId"] != null && dr["AD_Tax1AccId"].ToString() != "")
                        objACC.AccDetails.Tax1AccId__AD_Tax1AccId = int.Parse(dr["AD_Tax1AccId"].ToString());
                    if (dr["AD_TaxFormDesc"] != null && dr["AD_TaxFormDesc"].ToString() != "")
                        objACC.AccDetails.TaxFormDesc__AD_TaxFormDesc = dr["AD_TaxFormDesc"].ToString();


                    // Assigns PrintingAddress again from the same column read earlier in the loop,
                    // so its value does not change.
                    objACC.AccDetails.PrintingAddress__AD_PrintingAddress = dr["AD_PrintingAddress"].ToString();
                    objACC.AccDetails.BlackCustFlag__AD_BlackCustFlag = dr["AD_BlackCustFlag"].ToString();
                    objACC.AccDetails.CommType__AD_CommType = dr["AD_CommType"].ToString();
                    // Unlike the guarded fields above, AD_CommRate has no empty check, so a NULL
                    // here makes double.Parse throw and the read returns null.
                    objACC.AccDetails.CommRate__AD_CommRate = double.Parse(dr["AD_CommRate"].ToString());
                    objACC.AccDetails.DeliveryAt__AD_DeliveryAt = dr["AD_DeliveryAt"].ToString();
                    objACC.AccDetails.Remarks__AD_Remarks = dr["AD_Remarks"].ToString();
                    objACC.AccDetails.CINNo__AD_CINNo = dr["AD_CINNo"].ToString();
                    objACC.AccDetails.BankName__AD_BankName = dr["AD_BankName"].ToString();
                    objACC.AccDetails.BranchName__AD_BranchName = dr["AD_BranchName"].ToString();
                    objACC.AccDetails.IFCSCode__AD_IFCSCode = dr["AD_IFCSCode"].ToString();
                    objACC.AccDetails.GState__AD_GState = dr["AD_GState"].ToString();
                    objACC.AccDetails.GStateCode__AD_GStateCode = dr["AD_GStateCode"].ToString();



                }
                // The using block above closes the reader on every path, so this call finds it
                // already closed.
                dr.Close();
                return objACC;
            }
            catch (Exception ex)
            {
                // Logs in the same format as the list readers. Any partly filled Account is
                // discarded, and null is returned in its place.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }


        }
    }
}

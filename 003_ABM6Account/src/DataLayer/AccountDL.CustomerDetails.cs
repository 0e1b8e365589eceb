/*
 * Reads customer and supplier account data from MySQL into Customer, Supplier, Account,
 * PersonDetail and CustomerBillDetail objects. ReadCustomerAMI loads one account with its detail
 * row, looked-up names and balance for the current year. It then reads the account's opening
 * references and calls ReadPersonDetail and ReadCustBillDetail, which append child rows to lists
 * on the account passed by ref. Every method stores its connection in the shared field cn. On an
 * exception each one builds LogMessage, shows it in a message box and writes it to the exception
 * log. The list- and object-returning methods then return null, and IsDuplicate_CustomerName
 * returns false.
 */
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using System.Collections.Generic;
using ABM6_Account.Defination;
using Reference = ABM6_reference.referenceM;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        #region AccountDL_ReadAccount

        /// <summary>
        /// Loads the account whose AM_AccId equals grpNo, despite the parameter name, as a Customer
        /// with its detail fields, its person and bill detail lists and its opening references. The
        /// first number-to-type conversion that meets an unparsable value throws, and the method
        /// then returns null instead of a partly filled object.
        /// </summary>
        public Customer ReadCustomerAMI(long grpNo)
        {
            MySqlDataReader dr = null;
            try
            {

                cn = objCmp.ConnectForReader(0);
                // The inner query joins account_master four more times (AM1 to AM4) to turn the
                // group, first agent, rate list and party ids into names. The join is a plain
                // comma join, so if any of those four ids has no matching account_master row, no
                // row comes back at all.
                string sq = "select * from (";
                sq += "select  AD.*,AM.*,AM1.AM_AccName GroupName,AM2.AM_AccName AgentName,AM3.AM_AccName RateListName,AM4.AM_AccName PartyName   ";
                sq += " from  account_detail AD ,account_master AM ,account_master AM1,account_master AM2,account_master AM3,account_master AM4 ";
                sq += " where AM.AM_AccId=AD.AD_AccId  and AM.AM_GrpNo = AM1.AM_AccId and AD.AD_AgentId1 = AM2.AM_AccId  and AD.AD_RateListId = AM3.AM_AccId   and AD.AD_PartyId = AM4.AM_AccId ";
                sq += " and AM.AM_AccId=" + grpNo + " ";


                // The left join keeps the account row even when account_balance has no row for the
                // current year. In that case every AB_ column reads as NULL.
                sq += " ) A left join ";
                sq += " (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = @Year  ";
                sq += " order by A.AM_AccName";
                MySqlCommand cmd = new MySqlCommand(sq, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                dr = cmd.ExecuteReader();
                // Created before the loop. If the query returns no rows, the caller gets this
                // Customer with only its constructor defaults rather than null.
                Customer AccountObj = new Customer(oGlobal.GrpCustomer);
                // Each row overwrites the same object, so with several matching rows the last
                // row's values remain. The reference and detail reads below also run once per row.
                while (dr.Read())
                {
                    AccountObj.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    AccountObj.MacId__AM_MacId = Convert.ToInt32(dr["AM_MacId"].ToString());
                    AccountObj.recordId__AM_RecId = Convert.ToInt32(dr["AM_RecId"].ToString());
                    AccountObj.UserId__AM_UserId = Convert.ToInt32(dr["AM_UserId"].ToString());
                    AccountObj.Code__AM_AccCode = dr["AM_AccCode"].ToString();
                    AccountObj.Name__AM_AccName = dr["AM_AccName"].ToString();
                    AccountObj.DisplayName__AM_AccAlias = dr["AM_AccAlias"].ToString();

                    AccountObj.GroupNo__AM_GrpNo = Convert.ToInt32(dr["AM_GrpNo"].ToString());
                    // A NULL column reads as DBNull, whose ToString is "", so the empty-string
                    // test is what skips NULL here. The later null test never decides the outcome.
                    if (dr["AM_OpeningFlag"].ToString() != "" && dr["AM_OpeningFlag"] != null)
                    {
                        AccountObj.OpeningFlag__AM_OpeningFlag = Convert.ToChar(dr["AM_OpeningFlag"].ToString());
                    }
                    if (dr["AM_AccType"].ToString() != "" && dr["AM_AccType"] != null)
                    {
                        AccountObj.AccType__AM_AccType = dr["AM_AccType"].ToString();
                    }
                    else
                    {
                        AccountObj.AccType__AM_AccType = "";
                    }
                    // Two openings are kept. Opening__AM_Opening and its sign come from this
                    // year's account_balance row, while Opening and OpeningSign come from
                    // account_master. For example, with no balance row for the year, the first
                    // pair becomes 0 and "", whatever AM_Opening holds.
                    if (dr["AB_Opening"] != null && dr["AB_Opening"].ToString() != "")
                    {
                        AccountObj.Opening__AM_Opening = Convert.ToDouble(dr["AB_Opening"].ToString());
                    }
                    else
                    {
                        AccountObj.Opening__AM_Opening = 0;
                    }
                    if (dr["AB_OpeningSign"] != null && dr["AB_OpeningSign"].ToString() != "")
                    {
                        AccountObj.OpeningSign__AM_OpeningSign = dr["AB_OpeningSign"].ToString();
                    }
                    else
                    {
                        AccountObj.OpeningSign__AM_OpeningSign = "";
                    }
                    if (dr["AM_Opening"] != null && dr["AM_Opening"].ToString() != "")
                    {
                        AccountObj.Opening = Convert.ToDouble(dr["AM_Opening"].ToString());
                    }
                    else
                    {
                        AccountObj.Opening = 0;
                    }
                    if (dr["AM_OpeningSign"] != null && dr["AM_OpeningSign"].ToString() != "")
                    {
                        AccountObj.OpeningSign = dr["AM_OpeningSign"].ToString();
                    }
                    else
                    {
                        AccountObj.OpeningSign = "";
                    }
                    AccountObj.Remarks__AM_Remarks = dr["AM_Remarks"].ToString();
                  
                    // Unlike the guarded columns above, this and the other direct Convert/Parse
                    // calls below (discount, credit days, agent, rate list, limit, party) throw on
                    // NULL. The catch then makes the whole read return null.
                    AccountObj.AccDetails.UserId__AD_UserId = Convert.ToInt32(dr["AD_UserId"].ToString());
                   
                    AccountObj.AccDetails.ContactPerson1__AD_CtPerson1 = dr["AD_CtPerson1"].ToString();
                    AccountObj.AccDetails.ContactPerson2__AD_CtPerson2 = dr["AD_CtPerson2"].ToString();
                    AccountObj.AccDetails.ContactPerson3__AD_CtPerson3 = dr["AD_CtPerson3"].ToString();
                    
                    AccountObj.AccDetails.CtMob1__AD_CtMob1 = dr["AD_CtMob1"].ToString();
                    AccountObj.AccDetails.CtMob2__AD_CtMob2 = dr["AD_CtMob2"].ToString();
                    AccountObj.AccDetails.CtMob3__AD_CtMob3 = dr["AD_CtMob3"].ToString();
                    AccountObj.AccDetails.CtMob4__AD_CtMob4 = dr["AD_CtMob4"].ToString();
                    AccountObj.AccDetails.CtMob5__AD_CtMob5 = dr["AD_CtMob5"].ToString();
                    AccountObj.Year__AM_Year = dr["AM_Year"].ToString();
                    // An empty (NULL) check flag is left unset. A longer value throws and fails the read.
                    if (dr["AD_CtChk1"].ToString() != "") { AccountObj.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(dr["AD_CtChk1"].ToString()); }
                    if (dr["AD_CtChk2"].ToString() != "") { AccountObj.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(dr["AD_CtChk2"].ToString()); }
                    if (dr["AD_CtChk3"].ToString() != "") { AccountObj.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(dr["AD_CtChk3"].ToString()); }
                    AccountObj.AccDetails.Address1__AD_Address1 = dr["AD_Address1"].ToString();
                    AccountObj.AccDetails.Address2__AD_Address2 = dr["AD_Address2"].ToString();
                    AccountObj.AccDetails.Address3__AD_Address3 = dr["AD_Address3"].ToString();
                    AccountObj.AccDetails.Area__AD_Area = dr["AD_Area"].ToString();
                    AccountObj.AccDetails.City__AD_City = dr["AD_City"].ToString();
                    AccountObj.AccDetails.PinCode__AD_Pin = dr["AD_Pin"].ToString();
                    AccountObj.AccDetails.State__AD_State = dr["AD_State"].ToString();
                    AccountObj.AccDetails.Phone01__AD_Phone_O1 = dr["AD_Phone_O1"].ToString();
                    AccountObj.AccDetails.Mobile1__AD_Mobile1 = dr["AD_Mobile1"].ToString();
                    AccountObj.AccDetails.PhoneR__AD_Phone_R = dr["AD_Phone_R"].ToString();
                    AccountObj.AccDetails.Fax__AD_Fax = dr["AD_Fax"].ToString();
                    AccountObj.AccDetails.BankAcNum__AD_BankACnum = dr["AD_BankACnum"].ToString();
                    AccountObj.AccDetails.Discount__AD_Discount = float.Parse(dr["AD_Discount"].ToString());
                    AccountObj.AccDetails.creditDays__AD_CreditDays = int.Parse(dr["AD_CreditDays"].ToString());
                    AccountObj.AccDetails.Transport__AD_Transport = dr["AD_Transport"].ToString();
                    AccountObj.AccDetails.CstNo__AD_CSTNo = dr["AD_CSTNo"].ToString();
                    AccountObj.AccDetails.TinNo__AD_TinNo = dr["AD_TinNo"].ToString();
                    AccountObj.AccDetails.DlNo1__AD_DLNo1 = dr["AD_DLNo1"].ToString();
                    AccountObj.AccDetails.DlNo2__AD_DLNo2 = dr["AD_DLNo2"].ToString();
                    AccountObj.AccDetails.Division__AD_Division = dr["AD_Division"].ToString();
                    AccountObj.AccDetails.Comm__AD_Comm = dr["AD_Comm"].ToString();
                    AccountObj.AccDetails.EccNo__AD_ECCNo = dr["AD_ECCNo"].ToString();
                    AccountObj.AccDetails.Range__AD_Range = dr["AD_Range"].ToString();
                    AccountObj.AccDetails.PanNo__AD_PANNo = dr["AD_PANNo"].ToString();
                    AccountObj.AccDetails.AadharNo__AD_AadharNo = dr["AD_AadharNo"].ToString();
                    AccountObj.AccDetails.LicenceNo__AD_LicenceNo = dr["AD_LicenceNo"].ToString();
                    AccountObj.AccDetails.AgentId1__AD_AgentId1 = int.Parse(dr["AD_AgentId1"].ToString());
                    AccountObj.AccDetails.PrintingAddress__AD_PrintingAddress = dr["AD_PrintingAddress"].ToString();
                    AccountObj.AccDetails.RateListId__AD_RateListId = Convert.ToInt64(dr["AD_RateListId"].ToString());
                    AccountObj.AccDetails.Limit__AD_CreditLimit = Convert.ToDouble(dr["AD_CreditLimit"].ToString());
                    AccountObj.AccDetails.ShowAll__AD_ShowInAll = dr["AD_ShowInAll"].ToString();
                    AccountObj.AccDetails.MainParty__AD_MainParty = dr["AD_MainParty"].ToString();
                    AccountObj.AccDetails.PartyId__AD_PartyId = int.Parse(dr["AD_PartyId"].ToString());
                    AccountObj.AccDetails.BankName__AD_BankName = dr["AD_BankName"].ToString();
                    AccountObj.AccDetails.BranchName__AD_BranchName = dr["AD_BranchName"].ToString();
                    AccountObj.AccDetails.IFCSCode__AD_IFCSCode = dr["AD_IFCSCode"].ToString();
                    AccountObj.AccDetails.Extra1__AD_ExtraNo1 = dr["AD_ExtraNo1"].ToString();
                    AccountObj.AccDetails.Extra2__AD_ExtraNo2 = dr["AD_ExtraNo2"].ToString();
                    AccountObj.AccDetails.EsicNo__AD_ESICNo = dr["AD_ESICNo"].ToString();
                    AccountObj.AccDetails.Email__AD_Email = dr["AD_Email"].ToString();
                    // The transport id is only set when present, so a NULL leaves the property at
                    // its default.
                    if (dr["AD_TransportId"] != null && dr["AD_TransportId"].ToString() != "")
                    {
                        AccountObj.AccDetails.TransportId__AD_TransportId = Convert.ToInt64(dr["AD_TransportId"].ToString());
                    }
                    // The looked-up names are copied only when non-empty. Because of the inner
                    // joins, a row reaching this point already has all four matches.
                    if (dr["GroupName"] != null && dr["GroupName"].ToString() != "")
                    {
                        AccountObj.GroupName = dr["GroupName"].ToString();
                    }
                    if (dr["RateListName"] != null && dr["RateListName"].ToString() != "")
                    {
                        AccountObj.AccDetails.RateListName = dr["RateListName"].ToString();
                    }
                    if (dr["PartyName"] != null && dr["PartyName"].ToString() != "")
                    {
                        AccountObj.AccDetails.PartName = dr["PartyName"].ToString();
                    }
                    if (dr["AgentName"] != null && dr["AgentName"].ToString() != "")
                    {
                        AccountObj.AccDetails.AgentName1 = dr["AgentName"].ToString();
                    }
                    // Opening references are read by the reference module using the account id
                    // just read from the row.
                    Reference obRedRef = new Reference(objCmp, oGlobal);
                    AccountObj.Openingreferences = obRedRef.ReadCustomerRef(AccountObj.Id__AM_AccId);
                    // obj takes AccountObj. The two detail readers append person and bill rows to
                    // obj's lists before obj is stored in OAccount.
                    Account obj = new Account();
                    obj = AccountObj;
                    ReadPersonDetail(ref obj);
                    ReadCustBillDetail(ref obj);
                    AccountObj.OAccount = obj;
                }
                dr.Close();
                return AccountObj;
            }
            catch (Exception ex)
            {
                // The message is shown and logged before the reader is closed. After this the
                // method returns null, which callers can tell apart from the empty Customer
                // returned when no row matched.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                   + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (dr != null && !dr.IsClosed) dr.Close();
                return null;
            }
            finally
            {
               
            }
        }

        #endregion

        #region person_Detail
        /// <summary>
        /// Appends one PersonDetail per person_detail row whose pd_Id equals the account's id to
        /// ObjAccount.CtPersonDetail. The list is not cleared first, so calling this twice for the
        /// same account adds each row twice.
        /// </summary>
        public void ReadPersonDetail(ref Account ObjAccount)
        {
            MySqlDataReader dr = null;
            try
            {

                // Reassigns the shared cn. When called from ReadCustomerAMI's loop, that method's
                // reader is still open on its own command.
                cn = objCmp.ConnectForReader(2);
                string sqlselect = "select * from person_detail where pd_Id = " + ObjAccount.Id__AM_AccId.ToString() + " ";
                MySqlCommand cmd = new MySqlCommand(sqlselect, cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    PersonDetail objDt = new PersonDetail();
                    objDt.Id__PD_Id = Convert.ToInt64(dr["PD_Id"].ToString());
                    // Birth and anniversary dates are set only when the column is non-empty, so
                    // NULL dates keep the property default. A non-empty text that
                    // Convert.ToDateTime cannot parse throws into the catch.
                    if (dr["PD_BirthDate"] != null && dr["PD_BirthDate"].ToString() != "")
                    {
                        objDt.BirthDate__PD_BirthDate = Convert.ToDateTime(dr["PD_BirthDate"].ToString());
                    }
                    if (dr["PD_AnniversaryDate"] != null && dr["PD_AnniversaryDate"].ToString() != "")
                    {
                        objDt.AnniversaryDate__PD_AnniversaryDate = Convert.ToDateTime(dr["PD_AnniversaryDate"].ToString());
                    }
                    objDt.Gender__PD_Gender = dr["PD_Gender"].ToString();
                    objDt.Address1__PD_Address1 = dr["PD_Address1"].ToString();
                    objDt.Address2__PD_Address2 = dr["PD_Address2"].ToString();
                    objDt.Address3__PD_Address3 = dr["PD_Address3"].ToString();
                    objDt.Area__PD_Area = dr["PD_Area"].ToString();
                    objDt.City__PD_City = dr["PD_City"].ToString();
                    objDt.State__PD_State = dr["PD_State"].ToString();
                    objDt.Pin__PD_Pin = dr["PD_Pin"].ToString();
                    objDt.PrintingAddress__PD_PrintingAddress = dr["PD_PrintingAddress"].ToString();
                    objDt.Mobile1__PD_Mobile1 = dr["PD_Mobile1"].ToString();
                    objDt.Phone_O1__PD_Phone_O1 = dr["PD_Phone_O1"].ToString();
                    objDt.Phone_O2__PD_Phone_O2 = dr["PD_Phone_O2"].ToString();
                    objDt.Phone_R__PD_Phone_R = dr["PD_Phone_R"].ToString();
                    objDt.Email__PD_Email = dr["PD_Email"].ToString();
                    objDt.Flag__PD_Flag = dr["PD_Flag"].ToString();
                    objDt.Fax__PD_Fax = dr["PD_Fax"].ToString();
                    ObjAccount.CtPersonDetail.Add(objDt);

                }
                dr.Close();
            }
            catch (Exception ex)
            {
                // On failure, rows already added stay in the list, so the account can hold a
                // partial set of person details. The error is shown and logged but not rethrown.
                if (dr != null && !dr.IsClosed) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region CustomerBillDetail
        /// <summary>
        /// Appends one CustomerBillDetail per bill row for the account to ObjAccount.CtBillDetail,
        /// with the category name attached. As with person details, the list is not cleared and
        /// rows added before an error are kept.
        /// </summary>
        public void ReadCustBillDetail(ref Account ObjAccount)
        {
            MySqlDataReader dr = null;
            try
            {

                cn = objCmp.ConnectForReader(2);
                // The inner join with comp_category drops any bill row whose CD_CategoryId has no
                // matching C_Id. Bills with a NULL or unknown category therefore never reach the
                // list.
                string sqlselect = "select CB.*,CC.C_CategoryName from customer_billdetail CB, comp_category CC where CB.CD_CategoryId = CC.C_Id AND CB.CD_Id = " + ObjAccount.Id__AM_AccId.ToString() + " ";
                MySqlCommand cmd = new MySqlCommand(sqlselect, cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    CustomerBillDetail objDt = new CustomerBillDetail();
                    objDt.Id__CD_Id = Convert.ToInt64(dr["CD_Id"].ToString());
                    if (dr["CD_InvDate"] != null && dr["CD_InvDate"].ToString() != "")
                    {
                        objDt.Date__CD_InvDate = Convert.ToDateTime(dr["CD_InvDate"].ToString());
                    }
                    objDt.Year__CD_Year = dr["CD_Year"].ToString();
                    objDt.InvNo__CD_InvNo = dr["CD_InvNo"].ToString();
                    // Only a non-empty category id is parsed. The join above already limits rows
                    // to ones with a matching category.
                    if (dr["CD_CategoryId"] != null && dr["CD_CategoryId"].ToString() != "")
                    {
                        objDt.Category__CD_CategoryId = long.Parse(dr["CD_CategoryId"].ToString());
                    }
                    objDt.Category = dr["C_CategoryName"].ToString();
                    // double.Parse throws on a NULL amount or payment, which stops the loop and
                    // leaves only the earlier bill rows in the list.
                    objDt.Amount__CD_Amount = double.Parse(dr["CD_Amount"].ToString());
                    objDt.Pymt__CD_PymtAmt = double.Parse(dr["CD_PymtAmt"].ToString());
                    objDt.PymentRemarks__CD_PymentRemarks = dr["CD_PymentRemarks"].ToString();
                    ObjAccount.CtBillDetail.Add(objDt);

                }
                dr.Close();
            }
            catch (Exception ex)
            {
                if (dr != null && !dr.IsClosed) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region CityList For Supplier
        
        /// <summary>
        /// Returns one Supplier per live account in group 10106, filling only Id__AM_AccId and
        /// City__AD_City. Cities are not de-duplicated, so the same city can appear once per
        /// account.
        /// </summary>
        public List<Supplier> comboCitySupplier()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Supplier> DataList = new List<Supplier>();
                // Under SQL comparison rules a NULL AM_DeleteFlag makes != 'T' unknown, so
                // accounts with a NULL flag are left out along with those marked 'T'. Accounts
                // with no account_detail row are also excluded by the join.
                string sq = "select * from account_master M,account_detail D where M.AM_AccId=D.AD_AccId"
                    + " and AM_DeleteFlag != 'T' and M.AM_GrpNo=" + 10106;
                MySqlCommand cmd = new MySqlCommand(sq, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Supplier Obj = new Supplier(oGlobal.GrpSupplier);
                    Obj.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    Obj.AccDetails.City__AD_City = dr["AD_City"].ToString();
                    DataList.Add(Obj);
                }
                dr.Close();
                return DataList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name
                   + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
            finally
            {               
            }
        }
        #endregion

        #region IsDuplicate_CustomerName
       
        /// <summary>
        /// Returns true when another account in the same group already has this exact name. Pass
        /// the Id of the account being edited so that its own row is not counted.
        /// </summary>
        public bool IsDuplicate_CustomerName(string Name, long GrpNo, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                // Worked example: if account 5 in group 2 is named "X", checking "X" with GrpNo 2
                // and Id 5 counts 0 and returns false. Checking it with an Id that no account has
                // counts 1 and returns true.
                MySqlCommand cmd = new MySqlCommand("select count(*) from account_master where AM_AccName=@Name and AM_GrpNo=" + GrpNo + " and AM_AccId!=" + Id, cn);
                cmd.Parameters.AddWithValue("@Name", Name);
                int IDCol = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                if (IDCol > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + 
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An error returns false, the same answer as "not a duplicate", so a failed check
                // lets the caller proceed.
                return false;
            }
            finally
            {
               
            }
        }
        #endregion

        #region ReadAcc By Party

        /// <summary>
        /// Lists the Id and Name of every account in GrpNo that has an account_detail row, ordered
        /// by name. A non-empty Party narrows the list to accounts whose AD_MainParty equals it
        /// exactly.
        /// </summary>
        public List<Account> ReadAccountGroup_Agency(long GrpNo, string Party)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Account> DtList =
                    new List<Account>();
                string sq = " ";
                sq += "select AM_AccName,AM_AccId from account_master M,account_detail D ";
                sq += " where M.AM_AccId=D.AD_AccId  and M.AM_GrpNo=" + GrpNo + " ";
                // An empty Party adds no filter and returns the whole group. The condition is
                // checked again below so the @Party parameter is added only when the SQL uses it.
                if (Party != "")
                {
                    sq += " and D.AD_MainParty=@Party  ";
                }
                sq += " order by M.AM_AccName";
                MySqlCommand cmd = new MySqlCommand(sq, cn);
                if (Party != "")
                {
                    cmd.Parameters.AddWithValue("@Party", Party);
                }
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Account obj = new Account();
                    obj.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    obj.Name__AM_AccName = dr["AM_AccName"].ToString();
                    DtList.Add(obj);
                }
                dr.Close();
                return DtList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returns null on error, while an empty list means the query ran and found no
                // accounts.
                return null;
            }
            finally
            {
               
            }
        }


        #endregion
    }
}

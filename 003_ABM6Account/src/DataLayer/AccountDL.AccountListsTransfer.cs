 /*
  * Reads active, non-deleted accounts joined with their detail rows into a DataTable, lists of
  * Account objects or lists of AmisysItem entries, and bulk-creates or rewrites account records.
  * Each Get... method calls a Read... method and copies the name, the id and at most one extra
  * column into AmisysItem objects. The Transfer methods read z_userdata rows, map each one onto a
  * new Agent, Account or Customer object and pass it to Save; TransferCustomer looks up an agent
  * id by name through GetAgentId. Each method that queries directly first reassigns the shared cn
  * field from objCmp.ConnectForReader(0), and every catch builds LogMessage, shows it in a message
  * box and writes it to oGlobal.objLog.
  */
 #region NameSpaceReferences
using System;
using System.Collections.Generic;
using System.Data;
using Weldano;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using LorraTor;
using ABM6_Reference;
#endregion

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        #region "Read Functions"

        /// <summary>
        /// Fills dt with accounts in the duties-and-taxes groups whose detail row has AD_Tax1AccId
        /// equal to TaxTypeId and AD_VatType equal to VatType, ordered by account name. The
        /// caller's table is replaced by a new DataTable before filling. If the connect call
        /// throws, the caller keeps its original table; a later failure leaves the new, possibly
        /// partly filled table, because the catch only reports the error.
        /// </summary>
        public void ReadTax2Acc_DataTable(long TaxTypeId, string VatType, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                dt = new DataTable();
                string strSql = "";
                string strGroups = "";

                // The ToString form of oGlobal.GrpDutiesTaxes is placed inside IN(...) as it
                // stands, so it must read as a valid SQL value list; for example, a value that
                // renders as 12 gives AM_GrpNo in(12).
                strGroups = oGlobal.GrpDutiesTaxes.ToString();

                // AM_Flag='A' and AM_DeleteFlag!='T' keep only active, non-deleted master rows,
                // and AM_AccId=AD_AccId pairs each master row with its detail row. TaxTypeId is
                // appended as a number, while VatType is bound as a parameter.
                strSql = "select AM.*,  AD.*, AD.AD_City from account_master AM ,"
                          + "  account_detail AD where AM.AM_Flag='A' " +
                          "     and AM.AM_DeleteFlag !='T'" +
                          "     and AM.AM_GrpNo in(" + strGroups +
                          ") and AM.AM_AccId=AD.AD_AccId and AD.AD_Tax1AccId="
                          + TaxTypeId + " and AD.AD_VatType=@VatType " + " order by AM.AM_AccName";
                MySqlDataAdapter dap = new MySqlDataAdapter(strSql, cn);
                // A null VatType is bound as an empty string, so it matches only rows whose
                // AD_VatType is exactly empty and never rows where the column is NULL.
                dap.SelectCommand.Parameters.AddWithValue("@VatType", VatType ?? "");
                dap.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the duties-and-taxes accounts whose detail row has AD_TaxTypeId fixed at 2 and
        /// the given VatType, ordered by name. It filters on AD_TaxTypeId, whereas
        /// ReadTax2Acc_DataTable filters on AD_Tax1AccId. It returns null on any error, so callers
        /// must check for null before using the list.
        /// </summary>
        public List<Account> ReadTax1Account(String VatType)
        {
            List<Account> t;
            string strSql, strGroups;
            MySqlCommand cmd;
            // The reader is declared outside the try and starts as null, so the finally block
            // closes it only if ExecuteReader actually opened it.
            MySqlDataReader dt = null;
            Account objTx;

            #region "Try"
            try
            {
                cn = objCmp.ConnectForReader(0);
                t = new List<Account>();
                strGroups = oGlobal.GrpDutiesTaxes.ToString();
                strSql = "select AM.*,  AD.*, AD.AD_City from account_master AM ,"
                           + "  account_detail AD where AM.AM_Flag='A'" +
                            "    and AM.AM_DeleteFlag !='T'"
                            + "     and AM.AM_GrpNo in("
                            + strGroups + ") "
                            + "and AM.AM_AccId=AD.AD_AccId and AD.AD_TaxTypeId=2 and AD.AD_VatType=@VatType"
                            + " order by AM.AM_AccName";

                cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@VatType", VatType ?? "");
                dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    objTx = new Account();
                    // AM_AccId is parsed as an Int32 through its text form. A non-numeric value,
                    // or one outside the Int32 range, throws, and the method then returns null
                    // instead of a partial list.
                    objTx.Id__AM_AccId = Convert.ToInt32(dt["AM_AccId"].ToString());
                    objTx.Name__AM_AccName = dt["AM_AccName"].ToString();
                    objTx.AccDetails.City__AD_City = dt["AD_City"].ToString();
                    // A non-empty city is appended to the display name. For example, name "Sales
                    // Tax" with city "Pune" becomes "Sales Tax - (Pune )", with a space before the
                    // closing bracket. An empty city leaves the name unchanged.
                    if (objTx.AccDetails.City__AD_City != null && objTx.AccDetails.City__AD_City.ToString() != "")
                        objTx.Name__AM_AccName = dt["AM_AccName"].ToString() + " - (" + objTx.AccDetails.City__AD_City + " )";
                    t.Add(objTx);
                }
                // The finally block repeats this close, so the reader is also closed when Read or
                // a conversion throws partway through the loop.
                dt.Close();
                return t;
            }
            #endregion

            #region "Catch"
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
            #endregion
            finally
            {
                if (dt != null) dt.Close();
            }
        }

        /// <summary>
        /// Calls ReadAllAccountByGroupNo with three empty filter strings and turns each account
        /// into an AmisysItem holding its name, id, MainParty flag and 0. If that call returns
        /// null, reading Count throws; the exception is caught here, reported, and null is
        /// returned.
        /// </summary>
        public List<AmisysItem> GetAccountListByGroupNo(string strGroups)
        {
            try
            {
                List<Account> lstAccounts = new List<Account>();
                List<AmisysItem> lst = new List<AmisysItem>();

                lstAccounts = ReadAllAccountByGroupNo(strGroups,"","","");

                for (int i = 0; i < lstAccounts.Count; i++)
                {
                    lst.Add(new AmisysItem(lstAccounts[i].Name__AM_AccName, lstAccounts[i].Id__AM_AccId, lstAccounts[i].AccDetails.MainParty__AD_MainParty, 0));
                }

                return lst;
            }
            #region "Catch"
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
            #endregion

        }
        /// <summary>
        /// Works like GetAccountListByGroupNo but reads through ReadAccountByGroupNoAgency, and the
        /// third AmisysItem value is the account's city instead of its MainParty flag.
        /// </summary>
        public List<AmisysItem> GetAccountListByGroupNoAgency(string strGroups)
        {
            try
            {
                List<Account> lstAccounts = new List<Account>();
                List<AmisysItem> lst = new List<AmisysItem>();

                lstAccounts = ReadAccountByGroupNoAgency(strGroups);

                for (int i = 0; i < lstAccounts.Count; i++)
                {
                    lst.Add(new AmisysItem(lstAccounts[i].Name__AM_AccName, lstAccounts[i].Id__AM_AccId, lstAccounts[i].AccDetails.City__AD_City, 0));
                }

                return lst;
            }
            #region "Catch"
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
            #endregion

        }

        /// <summary>
        /// Returns active, non-deleted accounts whose group appears in strGroups and whose detail
        /// row has AD_PartyId equal to PartyId, ordered by name. Only AM_AccId and AM_AccName are
        /// read, so every other Account field keeps whatever the Account constructor sets.
        /// </summary>
        public List<Account> ReadAccountBy_Party(string strGroups, long PartyId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Account> lst = new List<Account>();

                string strSql;
                MySqlCommand cmd;
                MySqlDataReader dt;
                Account objAgent;


                // FIND_IN_SET matches whole list items only. For example, strGroups "10, 12" is
                // bound as "10,12" once spaces are removed, so group 12 matches and group 1 does
                // not. An empty strGroups matches no group at all, so the method returns an empty
                // list.
                strSql = "select M.AM_AccId,M.AM_AccName from account_master M,account_detail D where M.AM_Flag='A' "
                         + "    and M.AM_DeleteFlag !='T'"
                        + "    and M.AM_AccId=D.AD_AccId and FIND_IN_SET(M.AM_GrpNo, @Groups"
                        + ") and D.AD_PartyId=" + PartyId + " order by M.AM_AccName";


                cmd = new MySqlCommand(strSql, cn);
                // strGroups is bound as one comma-separated string and matched with FIND_IN_SET,
                // not spliced in as separate numbers.
                cmd.Parameters.AddWithValue("@Groups", (strGroups ?? "").Replace(" ", ""));
                dt = cmd.ExecuteReader();

                while (dt.Read())
                {
                    objAgent = new Account();
                    objAgent.Id__AM_AccId = Convert.ToInt32(dt["AM_AccId"].ToString());
                    objAgent.Name__AM_AccName = dt["AM_AccName"].ToString();

                    lst.Add(objAgent);
                }

                dt.Close();

                return lst;
            }
            #region "Catch"
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
            #endregion
        }
        /// <summary>
        /// Wraps ReadAccountBy_Party and keeps only the name and id, using the two-argument
        /// AmisysItem constructor. A null result from the read makes Count throw, and that
        /// exception is caught here, so this method also returns null.
        /// </summary>
        public List<AmisysItem> GetAcountListBy_Party(string strGroups, long PartyId)
        {
            try
            {
                List<Account> lstAccounts = new List<Account>();
                List<AmisysItem> lst = new List<AmisysItem>();

                lstAccounts = ReadAccountBy_Party(strGroups, PartyId);

                for (int i = 0; i < lstAccounts.Count; i++)
                {
                    lst.Add(new AmisysItem(lstAccounts[i].Name__AM_AccName, lstAccounts[i].Id__AM_AccId));
                }

                return lst;
            }
            #region "Catch"
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
            #endregion
        }
        #endregion "Read Functions"
     
        #region TransferData

        /// <summary>
        /// Creates one Agent in oGlobal.GrpAgent for each z_userdata row with LEVL_CODE 'B1'.
        /// CASH_ACC supplies the code, the name and the alias; ACC_ADD1 and ACC_ADD2 supply the
        /// address lines, STAT_NAME the city, and ACC_RCNO and ACC_RCNO1 the two phone numbers.
        /// Every other text field is blank, the opening balance is 0 with sign "C", and each record
        /// is saved as "New" under user id 1.
        /// </summary>
        public void TransferAgent()
        {
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strSql = "select * from z_userdata where LEVL_CODE= 'B1'";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                dt = cmd.ExecuteReader();

                // Records is incremented for every row passed to Save, and returnvalue is never
                // checked, so the total shown at the end is the number of rows processed.
                int  Records = 0;

                while (dt.Read())
                {
                    Agent objAcc = new Agent(oGlobal.GrpAgent);

                    // The id is left at 0 here and in TransferCustomer, whereas TransferOthers
                    // generates an id for each row before saving.
                    objAcc.Id__AM_AccId = 0;

                    objAcc.Code__AM_AccCode = dt["CASH_ACC"].ToString();
                    objAcc.Name__AM_AccName = dt["CASH_ACC"].ToString();
                    objAcc.DisplayName__AM_AccAlias = dt["CASH_ACC"].ToString();
                    objAcc.Opening__AM_Opening = 0;
                    objAcc.OpeningSign__AM_OpeningSign = "C";
                    objAcc.GroupNo__AM_GrpNo = oGlobal.GrpAgent;
                    objAcc.Remarks__AM_Remarks = "";
                    objAcc.AccDetails.ContactPerson1__AD_CtPerson1 = "";
                    objAcc.AccDetails.ContactPerson2__AD_CtPerson2 = "";
                    objAcc.AccDetails.Address1__AD_Address1 = dt["ACC_ADD1"].ToString();
                    objAcc.AccDetails.Address2__AD_Address2 = dt["ACC_ADD2"].ToString();
                    objAcc.AccDetails.Address3__AD_Address3 = "";
                    objAcc.AccDetails.Area__AD_Area = "";
                    objAcc.AccDetails.City__AD_City = dt["STAT_NAME"].ToString();
                    objAcc.AccDetails.PinCode__AD_Pin = "";
                    objAcc.AccDetails.State__AD_State = "";
                    objAcc.AccDetails.Phone01__AD_Phone_O1 = dt["ACC_RCNO"].ToString();
                    objAcc.AccDetails.Phone02__AD_Phone_O2 = dt["ACC_RCNO1"].ToString();
                    objAcc.AccDetails.Mobile1__AD_Mobile1 = "";
                    objAcc.AccDetails.PhoneR__AD_Phone_R = "";

                    // Only the first two address lines and the city are passed to GetPrintAdd; the
                    // third line, area, pin and state are passed as empty strings.
                    objAcc.AccDetails.PrintingAddress__AD_PrintingAddress = Customer.GetPrintAdd(objAcc.AccDetails.Address1__AD_Address1,
                        objAcc.AccDetails.Address2__AD_Address2, "", "", objAcc.AccDetails.City__AD_City, "", "");

                    objAcc.AccDetails.Fax__AD_Fax = "";
                    objAcc.AccDetails.Email__AD_Email = "";
                    objAcc.AccDetails.Website__AD_Website = "";
                    objAcc.AccDetails.CstNo__AD_CSTNo = "";
                    objAcc.AccDetails.TinNo__AD_TinNo = "";
                    objAcc.AccDetails.PanNo__AD_PANNo = "";
                    objAcc.AccDetails.ShowAll__AD_ShowInAll = "Y";
                    objAcc.AccDetails.MainParty__AD_MainParty = "N";
                    objAcc.SaveFlag = "New";
                    objAcc.WhereCondition = "";
                    objAcc.UserId__AM_UserId = 1;

                    // Save is called once per row inside the read loop, so records are stored in
                    // the order the reader returns them. An exception from Save ends the loop and
                    // skips the count message; rows already passed to Save are not undone here.
                    Int64 returnvalue = Save(objAcc);

                    Records++;
                }

                dt.Close();

                MessageBox.Show("Records Successfully Transferred : " + Records.ToString());

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                if (dt != null) dt.Close();
            }
        }
        /// <summary>
        /// Does the same import as TransferAgent but for any level code, with the group number,
        /// account type and opening sign supplied by the caller. The account id is generated before
        /// each save. A null OpeningSign throws on the first row, which ends the import through the
        /// catch. A null levelCode is bound as an empty string.
        /// </summary>
        public void TransferOthers(string levelCode, long GrpNo, string AccType, string OpeningSign)
        {
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strSql = "select * from z_userdata where LEVL_CODE= @LevelCode";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@LevelCode", levelCode ?? "");
                dt = cmd.ExecuteReader();

                int  Records = 0;

                while (dt.Read())
                {
                    Account objAcc = new Account();

                    // A new record id is taken from GetRecId_WithLevel("A") for every row and
                    // turned into the account id by GetId together with oGlobal.MacId. Because
                    // this happens inside the loop, each imported row gets its own generated id.
                    Int64 Recid = GetRecId_WithLevel("A");
                    int macId = oGlobal.MacId;

                    Int64 varcode = this.GetId("A", Recid, "", oGlobal.MacId);

                    objAcc.Id__AM_AccId = varcode;

                    objAcc.Code__AM_AccCode = dt["CASH_ACC"].ToString();
                    objAcc.Name__AM_AccName = dt["CASH_ACC"].ToString();
                    objAcc.DisplayName__AM_AccAlias = dt["CASH_ACC"].ToString();
                    objAcc.Opening__AM_Opening = 0;
                    objAcc.AccType__AM_AccType = AccType;
                    objAcc.OpeningSign__AM_OpeningSign = OpeningSign.ToString();
                    objAcc.GroupNo__AM_GrpNo = GrpNo;
                    objAcc.Remarks__AM_Remarks = "";
                    objAcc.AccDetails.ContactPerson1__AD_CtPerson1 = "";
                    objAcc.AccDetails.ContactPerson2__AD_CtPerson2 = "";
                    objAcc.AccDetails.Address1__AD_Address1 = dt["ACC_ADD1"].ToString();
                    objAcc.AccDetails.Address2__AD_Address2 = dt["ACC_ADD2"].ToString();
                    objAcc.AccDetails.Address3__AD_Address3 = "";
                    objAcc.AccDetails.Area__AD_Area = "";
                    objAcc.AccDetails.City__AD_City = dt["STAT_NAME"].ToString();
                    objAcc.AccDetails.PinCode__AD_Pin = "";
                    objAcc.AccDetails.State__AD_State = "";

                    objAcc.AccDetails.PrintingAddress__AD_PrintingAddress = Customer.GetPrintAdd(objAcc.AccDetails.Address1__AD_Address1,
                        objAcc.AccDetails.Address2__AD_Address2, "", "", objAcc.AccDetails.City__AD_City, "", "");


                    objAcc.AccDetails.Phone01__AD_Phone_O1 = dt["ACC_RCNO"].ToString();
                    objAcc.AccDetails.Phone02__AD_Phone_O2 = dt["ACC_RCNO1"].ToString();
                    objAcc.AccDetails.Mobile1__AD_Mobile1 = "";
                    objAcc.AccDetails.PhoneR__AD_Phone_R = "";
                    objAcc.AccDetails.Fax__AD_Fax = "";
                    objAcc.AccDetails.Email__AD_Email = "";
                    objAcc.AccDetails.Website__AD_Website = "";
                    objAcc.AccDetails.CstNo__AD_CSTNo = "";
                    objAcc.AccDetails.TinNo__AD_TinNo = "";
                    objAcc.AccDetails.PanNo__AD_PANNo = "";
                    objAcc.AccDetails.ShowAll__AD_ShowInAll = "Y";
                    objAcc.AccDetails.MainParty__AD_MainParty = "N";
                    objAcc.SaveFlag = "New";
                    objAcc.WhereCondition = "";
                    objAcc.UserId__AM_UserId = 1;

                    Int64 returnvalue = Save(objAcc);

                    Records++;
                }

                dt.Close();

                MessageBox.Show("Records Successfully Transferred : " + Records.ToString());

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                if (dt != null) dt.Close();
            }
        }
        /// <summary>
        /// Imports z_userdata rows with LEVL_CODE 'BD' as Customers in oGlobal.GrpCustomer, with
        /// opening sign "D", MainParty set to "Y" and PartyId set to 0. Each customer is linked to
        /// an agent found through the BROK_ACC name.
        /// </summary>
        public void TransferCustomer()
        {
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strSql = "select * from z_userdata where LEVL_CODE= 'BD'";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                dt = cmd.ExecuteReader();
                
                int Records = 0;

                while (dt.Read())
                {
                    Customer objAcc = new Customer(oGlobal.GrpCustomer);

                    objAcc.Id__AM_AccId = 0;

                    objAcc.Code__AM_AccCode = dt["CASH_ACC"].ToString();
                    objAcc.Name__AM_AccName = dt["CASH_ACC"].ToString();
                    objAcc.DisplayName__AM_AccAlias = dt["CASH_ACC"].ToString();
                    objAcc.Opening__AM_Opening = 0;
                    objAcc.OpeningSign__AM_OpeningSign = "D";
                    objAcc.GroupNo__AM_GrpNo = oGlobal.GrpCustomer;
                    objAcc.Remarks__AM_Remarks = "";
                    objAcc.AccDetails.ContactPerson1__AD_CtPerson1 = "";
                    objAcc.AccDetails.ContactPerson2__AD_CtPerson2 = "";
                    objAcc.AccDetails.Address1__AD_Address1 = dt["ACC_ADD1"].ToString();
                    objAcc.AccDetails.Address2__AD_Address2 = dt["ACC_ADD2"].ToString();
                    objAcc.AccDetails.Address3__AD_Address3 = "";
                    objAcc.AccDetails.Area__AD_Area = "";
                    objAcc.AccDetails.City__AD_City = dt["STAT_NAME"].ToString();
                    objAcc.AccDetails.PinCode__AD_Pin = "";
                    objAcc.AccDetails.State__AD_State = "";
                    objAcc.AccDetails.Phone01__AD_Phone_O1 = dt["ACC_RCNO"].ToString();
                    objAcc.AccDetails.Phone02__AD_Phone_O2 = dt["ACC_RCNO1"].ToString();
                    objAcc.AccDetails.Mobile1__AD_Mobile1 = "";
                    objAcc.AccDetails.PhoneR__AD_Phone_R = "";

                    objAcc.AccDetails.PrintingAddress__AD_PrintingAddress = Customer.GetPrintAdd(objAcc.AccDetails.Address1__AD_Address1,
                        objAcc.AccDetails.Address2__AD_Address2, "", "", objAcc.AccDetails.City__AD_City, "", "");

                    objAcc.AccDetails.Fax__AD_Fax = "";
                    objAcc.AccDetails.Email__AD_Email = "";
                    objAcc.AccDetails.Website__AD_Website = "";
                    objAcc.AccDetails.CstNo__AD_CSTNo = "";
                    objAcc.AccDetails.TinNo__AD_TinNo = "";
                    objAcc.AccDetails.PanNo__AD_PANNo = "";
                    objAcc.AccDetails.ShowAll__AD_ShowInAll = "Y";
                    objAcc.AccDetails.MainParty__AD_MainParty = "Y";
                    objAcc.AccDetails.PartyId__AD_PartyId = 0;

                    // GetAgentId matches on the exact account name across all of account_master.
                    // The Agent accounts made by TransferAgent take their names from CASH_ACC, so
                    // running TransferAgent first lets BROK_ACC values find them. A name that
                    // matches no account gives AgentId1 the value 0.
                    string AccName = dt["BROK_ACC"].ToString();
                    int AccId = GetAgentId(AccName);

                    objAcc.AccDetails.AgentId1__AD_AgentId1 = AccId;

                    objAcc.SaveFlag = "New";
                    objAcc.WhereCondition = "";
                    objAcc.UserId__AM_UserId = 1;

                    Int64 returnvalue = Save(objAcc);

                    Records++;
                }

                dt.Close();

                MessageBox.Show("Records Successfully Transferred : " + Records.ToString());

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                if (dt != null) dt.Close();
            }
        }

        /// <summary>
        /// Returns the AM_AccId of an account whose name equals AccName, or 0 when no account
        /// matches or an error occurs. When several accounts share the name, the loop keeps the id
        /// from the last row read. The query has no ORDER BY, so the database's row order decides
        /// which id wins. A null name is bound as an empty string.
        /// </summary>
        public int GetAgentId(string AccName)
        {
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strSql = "select AM_AccId from account_master where AM_AccName = @AccName ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@AccName", AccName ?? "");
                dt = cmd.ExecuteReader();

                int AccId = 0;

                while (dt.Read())
                {
                    AccId = Convert.ToInt32(dt["AM_AccId"].ToString());
                }

                dt.Close();

                return AccId;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
            finally
            {
                if (dt != null) dt.Close();
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds AD_PrintingAddress with GetPrintAdd for every account_detail row whose AD_AccId
        /// is above 20100000, using all seven stored address parts. It runs one UPDATE per row and
        /// then reports how many rows it processed.
        /// </summary>
        public void Update_PrintAddress()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strSql = "select * from  account_detail where AD_AccId > 20100000";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // The reader stays open while each row's update runs. Execute_Update_Query gets
                // its connection from ConnectForReader(0) and overwrites the shared cn field while
                // this loop is still reading.
                MySqlDataReader dt = cmd.ExecuteReader();
              
                int Records = 0;

                while (dt.Read())
                {
                    int accid=0;
                    string Add1 = "",Add2 = "",Add3 = "",Area = "",City = "",Pin = "",State = "",printAdd = "";

                    // AD_AccId is parsed as an Int32; a value that does not fit ends the loop
                    // through the outer catch, after the earlier rows have been updated.
                    accid = Convert.ToInt32(dt["AD_AccId"].ToString());
                    Add1 = dt["AD_Address1"].ToString();
                    Add2 = dt["AD_Address2"].ToString();
                    Add3 = dt["AD_Address3"].ToString();
                    Area = dt["AD_Area"].ToString();
                    City = dt["AD_City"].ToString();
                    Pin = dt["AD_Pin"].ToString();
                    State = dt["AD_State"].ToString();

                    printAdd = Customer.GetPrintAdd(Add1, Add2, Add3, Area, City, Pin, State);

                    // The printing address is escaped with MySqlHelper.EscapeString and placed
                    // inside single quotes, so a value such as O'Neil Road is stored intact. The
                    // account id is appended as a plain number.
                    string strqry = "Update  account_detail Set AD_PrintingAddress='" + MySqlHelper.EscapeString(printAdd ?? "") + "' where AD_AccId=" + accid.ToString();

                    // Execute_Update_Query catches and reports its own errors. A failed row
                    // therefore shows a message, the loop goes on to the next row, and Records
                    // still counts the failed row.
                    Execute_Update_Query(strqry);

                    Records++;
                }

                dt.Close();

                MessageBox.Show("Records Successfully Updated : " + Records.ToString());

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs the given SQL text with ExecuteNonQuery on a connection from ConnectForReader(0),
        /// which is stored in the shared cn field. Callers must escape any values they build into
        /// the text. The affected-row count is discarded, and failures are reported and swallowed,
        /// so the caller cannot tell whether the statement succeeded.
        /// </summary>
        void Execute_Update_Query(string strUpdSql)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdup = new MySqlCommand(strUpdSql, cn);
                cmdup.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Reads account master, detail and balance rows from MySQL and turns them into report rows, string
 * tables, column-name lists or a single name, and also writes a closing balance back. Each public
 * method opens its reader through objCmp.ConnectForReader and keeps the connection in the shared
 * cn field. On any exception it builds LogMessage, shows it in a message box and writes it to the
 * exception log, then returns null or 0 instead of throwing. Comma-separated id lists become
 * numbered command parameters through AddInParameters, which must be called on the same command
 * that later runs the query.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Collections.Generic;
using LorraTor;
using ABM6_Reference;
using Weldano;
namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        /// <summary>
        /// Builds one RptAccount per requested account and passes the whole list to Save in one
        /// call. LstAccId is a comma-separated id list, and WithAddress is copied into every row.
        /// Save runs only after the read loop finishes, so one row that fails to convert means
        /// nothing is saved: the exception is shown and logged instead.
        /// </summary>
        public void Insert_Data_In_rpt_accountList(string LstAccId, char WithAddress)
        {
            // Declared outside the try so that the finally block can still close it when the query
            // or a conversion throws partway through the rows.
            MySqlDataReader reader = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The command starts with empty text because AddInParameters has to add @AccId0,
                // @AccId1 and so on to this command while the SQL that names them is still being
                // built.
                MySqlCommand cmd = new MySqlCommand("", cn);
                string Strsql = " select * from (";
                // AgentMobNo is the AD_Mobile1 of the account named by AD_AgentId1, or empty when
                // there is none. All of these joins are inner, so an account with no
                // detail row or no group row is left out of the report.
                Strsql += " select AD.*,AM.*,(select AG.AD_Mobile1 from account_detail AG where AG.AD_AccId = AD.AD_AgentId1 limit 1) AgentMobNo,G.AM_AccName GrpName from  account_detail AD,account_master AM , account_master G where AM.AM_GrpNo = G.AM_AccID and  AM.AM_AccId=AD.AD_AccId and AM.AM_AccId in (" + AddInParameters(cmd, "AccId", LstAccId) + ") order by AM.AM_AccName";
                // The balance table is left joined, and the year test is in the ON clause rather
                // than a WHERE, so an account with no account_balance row for the current year
                // still appears, with null AB_ columns that the opening and closing checks below
                // handle.
                Strsql += " ) A left join  (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = @Year ";
                Strsql += "  order by A.AM_AccName  ";
                // The year is bound as text, in the same way as in UpdateClosing.
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                cmd.CommandText = Strsql;
                reader = cmd.ExecuteReader();
                List<ABM6_Account.Defination.RptAccount> Acclist = new List<ABM6_Account.Defination.RptAccount>();
                while (reader.Read())
                {
                    ABM6_Account.Defination.RptAccount acc = new ABM6_Account.Defination.RptAccount(objCmp);

                    // Required numeric columns go through ToString and then Convert.ToInt32. A
                    // null value reads as an empty string, which throws a FormatException and
                    // stops the whole report.
                    acc.Id__AM_AccId = Convert.ToInt32(reader["AM_AccId"].ToString());
                    // MacId comes from the running session's oGlobal.MacId, not from the row's
                    // AM_MacId column, which ReadContactNum uses instead.
                    acc.MacId__AM_MacId = oGlobal.MacId;
                    acc.recordId__AM_RecId = Convert.ToInt32(reader["AM_RecId"].ToString());
                    acc.UserId__AM_UserId = Convert.ToInt32(reader["AM_UserId"].ToString());
                    acc.Code__AM_AccCode = reader["AM_AccCode"].ToString();
                    acc.Name__AM_AccName = reader["AM_AccName"].ToString();
                    acc.DisplayName__AM_AccAlias = reader["AM_AccAlias"].ToString();
                    acc.Type__AM_AccType = reader["AM_AccType"].ToString();
                    acc.GroupNo__AM_GrpNo = Convert.ToInt32(reader["AM_GrpNo"].ToString());
                    // Remarks receives the name of the group account from the G self-join, not
                    // anything stored on the account itself.
                    acc.Remarks__AM_Remarks = reader["GrpName"].ToString();

                    // These two locals are used only for the agent lookup further down.
                    long GrpNoId = 0;string GrpName="";
                  
                    //Added Opning / Closing
                    if(reader["AB_Opening"] != null && reader["AB_Opening"].ToString() != "")
                    {
                        // A missing balance row reads back as DBNull, whose ToString is empty, so
                        // it is the empty-string test that skips it. The amount and its sign are
                        // set together, and both keep their defaults when there is no balance.
                        acc.Opening__AM_Opening = Convert.ToDouble(reader["AB_Opening"].ToString());
                        acc.OpeningSign__AM_OpeningSign = reader["AB_OpeningSign"].ToString();
                    }
                    if (reader["AB_Closing"] != null && reader["AB_Closing"].ToString() != "")
                    {
                        acc.Closing__AM_Closing = Convert.ToDouble(reader["AB_Closing"].ToString());
                        acc.ClosingSign__AM_ClosingSign = reader["AB_ClosingSign"].ToString();
                    }
                    acc.ContactPerson1__AD_CtPerson1 = reader["AD_CtPerson1"].ToString();
                    acc.ContactPerson2__AD_CtPerson2 = reader["AD_CtPerson2"].ToString();
                    acc.CtPerson3__AD_CtPerson3 = reader["AD_CtPerson3"].ToString();

                    acc.CtMob1__AD_CtMob1 = reader["AD_CtMob1"].ToString();
                    acc.CtMob2__AD_CtMob2 = reader["AD_CtMob2"].ToString();
                    acc.CtMob3__AD_CtMob3 = reader["AD_CtMob3"].ToString();
                    // Each check flag is copied only when its text is non-empty, so a null column
                    // leaves RptAccount's default value in place.
                    if(reader["AD_CtChk1"].ToString() != "" && reader["AD_CtChk1"] != null){acc.CtChk1__AD_CtChk1 = reader["AD_CtChk1"].ToString();}
                    if(reader["AD_CtChk2"].ToString() != "" && reader["AD_CtChk2"] != null){acc.CtChk2__AD_CtChk2 = reader["AD_CtChk2"].ToString();}
                    if(reader["AD_CtChk3"].ToString() != "" && reader["AD_CtChk3"] != null){acc.CtChk3__AD_CtChk3 = reader["AD_CtChk3"].ToString();}
                    // PartyName receives the agent's mobile number from the AgentMobNo subquery,
                    // and it keeps its default when the account has no agent or the agent has no
                    // number.
                    if (reader["AgentMobNo"].ToString() != "" && reader["AgentMobNo"] != null) { acc.PartyName__AD_PartyName = reader["AgentMobNo"].ToString(); }
                    acc.Address1__AD_Address1 = reader["AD_Address1"].ToString();
                    acc.Address2__AD_Address2 = reader["AD_Address2"].ToString();
                    acc.Address3__AD_Address3 = reader["AD_Address3"].ToString();
                    acc.Area__AD_Area = reader["AD_Area"].ToString();
                    acc.City__AD_City = reader["AD_City"].ToString();
                    acc.PinCode__AD_Pin = reader["AD_Pin"].ToString();
                    // The state is read from the AD_GState column here, whereas ReadContactNum
                    // reads AD_State.
                    acc.State__AD_State = reader["AD_GState"].ToString();
                    acc.OfficeNo1__AD_Phone_O1 = reader["AD_Phone_O1"].ToString();
                    acc.OfficeNo2__AD_Phone_O2 = reader["AD_Phone_O2"].ToString();
                    acc.Mobile1__AD_Mobile1 = reader["AD_Mobile1"].ToString();
                    acc.Mobile2__AD_Mobile2 = reader["AD_Mobile2"].ToString();
                    acc.PhoneR__AD_Phone_R = reader["AD_Phone_R"].ToString();
                    acc.Fax__AD_Fax = reader["AD_Fax"].ToString();
                    acc.Email__AD_Email = reader["AD_Email"].ToString();
                    acc.Website__AD_Website = reader["AD_Website"].ToString();
                    acc.DlNo1__AD_DLNo1 = reader["AD_DLNo1"].ToString();
                    acc.DlNo2__AD_DLNo2 = reader["AD_DLNo2"].ToString();
                    acc.PrintingAddress__AD_PrintingAddress = reader["AD_PrintingAddress"].ToString();
                    acc.CstNo__AD_CSTNo = reader["AD_CSTNo"].ToString();
                    acc.TinNo__AD_TinNo = reader["AD_TinNo"].ToString();
                    acc.PanNo__AD_PANNo = reader["AD_PANNo"].ToString();
                    acc.EccNo__AD_ECCNo = reader["AD_ECCNo"].ToString();
                    acc.EsicNo__AD_ESICNo = reader["AD_ESICNo"].ToString();
                    acc.OaNo__AD_OANo = reader["AD_OANo"].ToString();
                    acc.RegNo__AD_RegistrationNo = reader["AD_RegistrationNo"].ToString();
                    acc.PfNo__AD_PFNo = reader["AD_PFNo"].ToString();
                    acc.Division__AD_Division = reader["AD_Division"].ToString();
                    acc.Range__AD_Range = reader["AD_Range"].ToString();
                    acc.Comm__AD_Comm = reader["AD_Comm"].ToString();
                    acc.Extra1__AD_ExtraNo1 = reader["AD_ExtraNo1"].ToString();
                    acc.Extra2__AD_ExtraNo2 = reader["AD_ExtraNo2"].ToString();

                    acc.AgentId1__AD_AgentId1 = Convert.ToInt32(reader["AD_AgentId1"].ToString());



                    GrpNoId = acc.AgentId1__AD_AgentId1;
                    // The agent's name is fetched through GetName for every row, which adds one
                    // lookup per account while the reader is still open.
                    GrpName = GetName(GrpNoId);
                    acc.AgentName__AD_AgentName = GrpName.ToString();

                    acc.AgentId2__AD_AgentId2 = Convert.ToInt32(reader["AD_AgentId2"].ToString());
                    acc.HasteId__AD_HasteId = Convert.ToInt32(reader["AD_HasteId"].ToString());
                    acc.PartyId__AD_PartyId = Convert.ToInt32(reader["AD_PartyId"].ToString());
                    acc.MainParty__AD_MainParty = reader["AD_MainParty"].ToString();
                    acc.ShowAll__AD_ShowInAll = reader["AD_ShowInAll"].ToString();
                    acc.Transport__AD_Transport = reader["AD_Transport"].ToString();
                    acc.DbcPerc__AD_DBCPerc = reader["AD_DBCPerc"].ToString();
                    acc.QtyDisc__AD_QtyDisc = reader["AD_QtyDisc"].ToString();
                    acc.creditDays__AD_CreditDays = Convert.ToInt32(reader["AD_CreditDays"].ToString());
                    // These optional columns are set only when they are non-empty, so nulls leave
                    // the defaults. Any text that is present must still parse, because int.Parse
                    // and double.Parse throw on anything non-numeric and that aborts the report.
                    if (reader["AM_OpeningFlag"] != null && reader["AM_OpeningFlag"].ToString() != "") {acc.OpeningFlag__AM_OpeningFlag = reader["AM_OpeningFlag"].ToString(); }
                    if (reader["AD_TDSFlag"] != null && reader["AD_TDSFlag"].ToString() != "") { acc.TDSFlag__AD_TDSFlag = reader["AD_TDSFlag"].ToString(); }
                    if (reader["AD_TDSPer"] != null && reader["AD_TDSPer"].ToString() != "") { acc.TDSPer__AD_TDSPer = double.Parse(reader["AD_TDSPer"].ToString()); }

                    if (reader["AD_UsedInVat"] != null && reader["AD_UsedInVat"].ToString() != "") { acc.UsedInVat__AD_UsedInVat = reader["AD_UsedInVat"].ToString(); }
                    if (reader["AD_TaxTypeId"] != null && reader["AD_TaxTypeId"].ToString() != "") { acc.TaxTypeId__AD_TaxTypeId = int.Parse(reader["AD_TaxTypeId"].ToString()); }
                    if (reader["AD_InvTypeId"] != null && reader["AD_InvTypeId"].ToString() != "") { acc.InvTypeId__AD_InvTypeId = int.Parse(reader["AD_InvTypeId"].ToString()); }
                    if (reader["AD_TaxPer"] != null && reader["AD_TaxPer"].ToString() != "") { acc.TaxPer__AD_TaxPer = double.Parse(reader["AD_TaxPer"].ToString()); }
                    if (reader["AD_TaxForm"] != null && reader["AD_TaxForm"].ToString() != "") { acc.TaxForm__AD_TaxForm = reader["AD_TaxForm"].ToString(); }
                    if (reader["AD_VatType"] != null && reader["AD_VatType"].ToString() != "") { acc.VatType__AD_VatType = reader["AD_VatType"].ToString(); }
                    if (reader["AD_Tax1AccId"] != null && reader["AD_Tax1AccId"].ToString() != "") { acc.Tax1AccId__AD_Tax1AccId = int.Parse(reader["AD_Tax1AccId"].ToString()); }
                    if (reader["AD_UsedInVat"] != null && reader["AD_UsedInVat"].ToString() != "") { acc.UsedInVat__AD_UsedInVat = reader["AD_UsedInVat"].ToString(); }


                    // The char becomes a one-character string, so 'Y' is stored as "Y" on every
                    // row of this report.
                    acc.Visible__AD_Visible = WithAddress.ToString();
                    Acclist.Add(acc);
                }
                reader.Close();  //close reader, very necessary
                cn.Clone();
                // Save is called on a new instance, with the complete list and objCmp, only after
                // the reader has been closed.
                ABM6_Account.Defination.RptAccount rpt = new ABM6_Account.Defination.RptAccount(objCmp);
                rpt.Save(Acclist, objCmp);
            }
            catch (Exception ex)
            {
                // For this class the message looks like "Err ~ AccountDL ~
                // Insert_Data_In_rpt_accountList()  :   <message> Source : <source>". The same
                // format is used by every method below.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // This runs on both paths: after success the reader was already closed above, and
                // after a failure this is the only place it gets closed.
                if (reader != null) reader.Close();
            }

        }


        /// <summary>
        /// Runs the given SQL and returns each row as a string array whose entries follow the order
        /// of the names in ObjString. ObjString is only read here, even though it is passed by ref.
        /// A name that is not in the result throws, which is caught and gives null. A query with no
        /// rows gives an empty list. This method calls ConnectForReader with 1, while the other
        /// methods pass 0.
        /// </summary>
        public List<System.Array> ReadData(string Strsql, ref List<string> ObjString)
        {
            try
            {
                List<System.Array> ObjList = new List<System.Array>();
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand(Strsql, cn);
                MySqlDataReader reader = cmd.ExecuteReader();
                while(reader.Read())
                {
                    // Each row array is sized from the name list, so an empty name list still adds
                    // one zero-length array per row.
                    string[] ObjData = new string[ObjString.Count];
                    for(int i=0;i<ObjString.Count;i++)
                    {
                        // Null column values become empty strings, so callers cannot tell a null
                        // from an empty value.
                        ObjData[i] = reader[ObjString[i].ToString()].ToString();
                    }
                    ObjList.Add(ObjData);
                }
                reader.Close();
                return ObjList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns only the column names of the query's result, in the order they appear, without
        /// reading any rows. The schema is available as soon as ExecuteReader returns. For example,
        /// "select AM_AccId, AM_AccName from account_master" yields AM_AccId and AM_AccName.
        /// </summary>
        public List<string> ExecuteQuery(string Strsql)
        {
            try
            {
                List<string> ObjReader = new List<string>();
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd = new MySqlCommand(Strsql, cn);
                    MySqlDataReader reader = cmd.ExecuteReader();
                    for(int i=0;i< reader.FieldCount;i++)
                    {
                        ObjReader.Add(reader.GetName(i).ToString());
                    }
                    reader.Close();  //close reader, very necessary
                    return ObjReader;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Does the work of ExecuteQuery and ReadData in one pass: it appends the result's column
        /// names to ObjString, which the caller sees through the ref, and then reads every row by
        /// those names. The list is appended to and never cleared, so it needs to be empty on
        /// entry. If a leftover name is not in this result, the read throws and the method returns
        /// null.
        /// </summary>
        public List<System.Array> ExecuteQueryNew(string Strsql, ref List<string> ObjString)
        {
            try
            {
                List<System.Array> ObjList = new List<System.Array>();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(Strsql, cn);
                MySqlDataReader reader = cmd.ExecuteReader();
                int k = 0;
                // The counter is declared outside the loop, but only the names the loop adds are
                // used later.
                for (k = 0; k < reader.FieldCount; k++)
                {
                    ObjString.Add(reader.GetName(k).ToString());
                }

                while(reader.Read())
                {
                    // The array length is taken after the names were appended, so each row has one
                    // entry per name in the list, in the same order.
                    string[] ObjData = new string[ObjString.Count];
                    for (int i = 0; i < ObjString.Count; i++)
                    {
                        ObjData[i] = reader[ObjString[i].ToString()].ToString();
                    }
                    ObjList.Add(ObjData);
                }
                reader.Close();
                return ObjList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns the AM_AccName of one account, or an empty string when no row matches. The inner
        /// join means an account without a detail row also gives an empty string. The loop keeps
        /// the name from the last row read.
        /// </summary>
        public string ReadAllForSetting(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Strsql = "";
                 
                 // Id is a long, so it is written into the SQL as its number; for example, 15
                 // produces "AM.AM_AccId = 15".
                 Strsql = " select AM.*,  AD.* from account_master AM ,account_detail AD where AM.AM_AccID = AD.AD_AccID and AM.AM_AccId = " +Id ;
                string Val = "";
                 
                MySqlCommand cmd = new MySqlCommand(Strsql, cn);
                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    Val = reader["AM_AccName"].ToString();
                }
                reader.Close();  //close reader, very necessary
                return Val;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Writes one closing amount and sign to the account_master row and to that account's
        /// account_balance row for the current year, using one command with two statements that
        /// share the same parameters. It returns 1 whenever the command completes, even if no
        /// balance row exists for the year and the second update changes nothing. It returns 0
        /// after an exception.
        /// </summary>
        public int UpdateClosing(Account ObjAcc)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Qry="";
                Qry = " update account_master set Am_Closing = @Closing,AM_ClosingSign = @ClosingSign where AM_AccId = @AccId;";
                // A semicolon separates the two statements, so both run on the single
                // ExecuteNonQuery call below.
                Qry += "  update account_balance set AB_Closing = @Closing,AB_ClosingSign = @ClosingSign where AB_AccId = @AccId and AB_Year = @Year";

                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@Closing", ObjAcc.Closing__AM_Closing);
                cmd.Parameters.AddWithValue("@ClosingSign", Convert.ToString(ObjAcc.ClosingSign__AM_ClosingSign));
                cmd.Parameters.AddWithValue("@AccId", ObjAcc.Id__AM_AccId);
                // The year is bound as text, the same way the report query binds it.
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Loads Account objects with master fields plus contact and address details for a
        /// comma-separated id list. Accounts that have no detail row are left out because of the
        /// join. With no ORDER BY, the list follows whatever order the server returns. Failures are
        /// logged and give null.
        /// </summary>
        public List<Account> ReadContactNum(string AccId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Strsql;
                List<Account> List = new List<Account>();
                MySqlCommand cmd = new MySqlCommand("", cn);
                Strsql = "select AD.*,  AM.* from  account_detail AD ,account_master AM where  AM.AM_AccId=AD.AD_AccId and AM.AM_AccId in (" + AddInParameters(cmd, "AccId", AccId) + ")";

                cmd.CommandText = Strsql;
                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    Account acc = new Account();
                    acc.Id__AM_AccId = Convert.ToInt32(reader["AM_AccId"].ToString());
                    // Unlike the report, the machine id is taken from the stored row, so it must
                    // be a non-null integer there.
                    acc.MacId__AM_MacId = Convert.ToInt32(reader["AM_MacId"].ToString());
                    acc.recordId__AM_RecId = Convert.ToInt32(reader["AM_RecId"].ToString());
                    acc.UserId__AM_UserId = Convert.ToInt32(reader["AM_UserId"].ToString());
                    acc.Code__AM_AccCode = reader["AM_AccCode"].ToString();
                    acc.Name__AM_AccName = reader["AM_AccName"].ToString();
                    acc.DisplayName__AM_AccAlias = reader["AM_AccAlias"].ToString();
                    acc.AccType__AM_AccType = reader["AM_AccType"].ToString();
                    acc.GroupNo__AM_GrpNo = Convert.ToInt32(reader["AM_GrpNo"].ToString());
                    acc.AccDetails.ContactPerson1__AD_CtPerson1 = reader["AD_CtPerson1"].ToString();
                    acc.AccDetails.ContactPerson2__AD_CtPerson2 = reader["AD_CtPerson2"].ToString();
                    acc.AccDetails.ContactPerson3__AD_CtPerson3 = reader["AD_CtPerson3"].ToString();
                    acc.AccDetails.CtMob1__AD_CtMob1 = reader["AD_CtMob1"].ToString();
                    acc.AccDetails.CtMob2__AD_CtMob2 = reader["AD_CtMob2"].ToString();
                    acc.AccDetails.CtMob3__AD_CtMob3 = reader["AD_CtMob3"].ToString();
                    // An empty check flag is left unset. A longer value
                    // throws and fails the whole read.
                    if (reader["AD_CtChk1"].ToString() != "") { acc.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(reader["AD_CtChk1"].ToString()); }
                    if (reader["AD_CtChk2"].ToString() != "") { acc.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(reader["AD_CtChk2"].ToString()); }
                    if (reader["AD_CtChk3"].ToString() != "") { acc.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(reader["AD_CtChk3"].ToString()); }
                    acc.AccDetails.Address1__AD_Address1 = reader["AD_Address1"].ToString();
                    acc.AccDetails.Address2__AD_Address2 = reader["AD_Address2"].ToString();
                    acc.AccDetails.Address3__AD_Address3 = reader["AD_Address3"].ToString();
                    acc.AccDetails.Area__AD_Area = reader["AD_Area"].ToString();
                    acc.AccDetails.City__AD_City = reader["AD_City"].ToString();
                    acc.AccDetails.PinCode__AD_Pin = reader["AD_Pin"].ToString();
                    // The state comes from AD_State here, whereas the report reads AD_GState.
                    acc.AccDetails.State__AD_State = reader["AD_State"].ToString();
                    acc.AccDetails.Phone01__AD_Phone_O1 = reader["AD_Phone_O1"].ToString();
                    acc.AccDetails.Phone02__AD_Phone_O2 = reader["AD_Phone_O2"].ToString();
                    acc.AccDetails.Mobile1__AD_Mobile1 = reader["AD_Mobile1"].ToString();
                    acc.AccDetails.Mobile2__AD_Mobile2 = reader["AD_Mobile2"].ToString();
                    acc.AccDetails.PhoneR__AD_Phone_R = reader["AD_Phone_R"].ToString();
                    acc.AccDetails.Fax__AD_Fax = reader["AD_Fax"].ToString();
                    acc.AccDetails.Email__AD_Email = reader["AD_Email"].ToString();
                    acc.AccDetails.Website__AD_Website = reader["AD_Website"].ToString();
                    List.Add(acc);
                }
                reader.Close();
                return List;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }   
        }

        private string AddInParameters(MySqlCommand cmd, string prefix, string values)
        {
            // A null or empty input still splits into one empty item, which gives a single
            // parameter with an empty value, so the IN list in the SQL is never empty.
            string[] parts = (values ?? "").Split(',');
            List<string> names = new List<string>();
            for (int i = 0; i < parts.Length; i++)
            {
                string name = "@" + prefix + i;
                // The value is trimmed in three steps: outer spaces, then single quotes, then
                // spaces that were inside the quotes. For example, " ' 7 ' " becomes "' 7 '", then
                // " 7 ", then "7". Values are always bound as strings.
                cmd.Parameters.AddWithValue(name, parts[i].Trim().Trim('\'').Trim());
                names.Add(name);
            }
            return string.Join(",", names);
        }

    }
}

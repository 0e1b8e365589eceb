/*
 * Reads one agent or one driver account from MySQL into an Agent or Driver object. Each method
 * runs one query that joins account_master with account_detail and left-joins the account_balance
 * row for the company's current year. Both methods open a reader on the shared cn field through
 * objCmp and copy each row's columns into an object built with the global group number. They close
 * the reader before returning. ReadAgent also gets group, party and transport names in SQL, plus a
 * haste name and person details from other methods of the class; ReadDriver fetches its group name
 * with GetName. Any exception is shown in a message box, logged, and returned as null.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;



namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {

        /// <summary>
        /// Builds an Agent for the account whose AM_AccId equals grpNo, since the query matches
        /// grpNo against AM.AM_AccId. The party, transport and parent-group rows are required by
        /// the inner joins in the WHERE clause, so an account missing any of them yields no row.
        /// With no row the loop never runs, and the caller gets an Agent holding only what its
        /// constructor set. A null return means an exception was caught.
        /// </summary>
        public Agent ReadAgent(long grpNo)
        {
            // Declared outside the try so the catch block can close a reader that was opened
            // before the failure.
            MySqlDataReader dr = null;
            try
            {
                // cn is a field shared by this partial class, so it is reassigned on every call.
                cn = objCmp.ConnectForReader(0);
                String strquery = "select * from (";
                strquery = strquery + " select AD.*,AM.*,AM1.AM_AccName GroupName,P.AM_AccName PartyName ,T.AM_AccName TransportName " + Environment.NewLine;
                strquery = strquery + " from  account_detail AD ,account_master AM ,account_master AM1, account_master P,account_master T  " + Environment.NewLine;
                strquery = strquery + " where AM.AM_AccId=AD.AD_AccId and AM.AM_GrpNo = AM1.AM_AccId  and AD.AD_PartyId = P.AM_AccId   and AD.AD_TransportId = T.AM_AccId " + Environment.NewLine;
                // grpNo is a long and is written into the SQL text as a number. The outer alias A
                // holds the joined master and detail columns for that single account.
                strquery = strquery + "   and AM.AM_AccId=" + grpNo + " ) A  left join" + Environment.NewLine;
                // The year test sits in the ON clause of a left join, so an account with no
                // balance row for the year is still returned, with empty AB_ columns.
                strquery = strquery + " (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = @year" + Environment.NewLine;
                strquery = strquery + "  order by A.AM_AccName";

                MySqlCommand cmd = new MySqlCommand(strquery, cn);
                // objCmp.CurrentYear picks which yearly balance row is joined, so the opening
                // values read below depend on the company year in use.
                cmd.Parameters.AddWithValue("@year", objCmp.CurrentYear);
                dr = cmd.ExecuteReader();
                // The agent object is created before the loop with oGlobal.GrpAgent. Every row the
                // reader returns is then written into this same object, so if several rows come
                // back the last one read wins.
                Agent objA = new Agent(oGlobal.GrpAgent);  //Assign Group Number  of Agent
                while (dr.Read())
                {
                    // Each ToString of a database NULL gives an empty string. Convert.ToInt32 on
                    // that throws FormatException, which ends the read in the catch block and
                    // makes the method return null, so these id columns must be non-NULL.
                    objA.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    objA.MacId__AM_MacId = Convert.ToInt32(dr["AM_MacId"].ToString());
                    objA.recordId__AM_RecId = Convert.ToInt32(dr["AM_RecId"].ToString());
                    objA.UserId__AM_UserId = Convert.ToInt32(dr["AM_UserId"].ToString());
                    objA.Code__AM_AccCode = dr["AM_AccCode"].ToString();
                    objA.Name__AM_AccName = dr["AM_AccName"].ToString();
                    objA.DisplayName__AM_AccAlias = dr["AM_AccAlias"].ToString();
                    objA.AccType__AM_AccType = dr["AM_AccType"].ToString();
                    objA.Year__AM_Year = dr["AM_Year"].ToString();
                    objA.GroupNo__AM_GrpNo = Convert.ToInt32(dr["AM_GrpNo"].ToString());
                    objA.SubGroupNo__AM_SubGrpNo = Convert.ToInt32(dr["AM_SubGrpNo"].ToString());
                    objA.WhatsappNo__AM_WhatsappNo = dr["AM_WhatsappNo"].ToString();
                    // A database NULL arrives as DBNull rather than null, so it is the
                    // empty-string test that decides here. An empty GroupName leaves the property
                    // at whatever the constructor set.
                    if (dr["GroupName"] != null)
                        if (dr["GroupName"].ToString() != "")
                        {
                            objA.GroupName = dr["GroupName"].ToString();
                        }
                    objA.Remarks__AM_Remarks = dr["AM_Remarks"].ToString();
                    // The yearly balance from account_balance fills Opening__AM_Opening and
                    // OpeningSign__AM_OpeningSign. For example, an account with no balance row for
                    // the year gets an Opening__AM_Opening of 0 and an empty sign.
                    if (dr["AB_Opening"] != null)

                        if (dr["AB_Opening"].ToString() != "")

                        {
                            objA.Opening__AM_Opening = Convert.ToDouble(dr["AB_Opening"].ToString());
                        }
                        else
                        { objA.Opening__AM_Opening = 0; }

                    if (dr["AB_OpeningSign"] != null)
                        if (dr["AB_OpeningSign"].ToString() != "")
                        {
                            objA.OpeningSign__AM_OpeningSign = dr["AB_OpeningSign"].ToString();
                        }
                        else
                        { objA.OpeningSign__AM_OpeningSign = ""; }

                    // The opening kept on account_master itself goes into the separate Opening and
                    // OpeningSign properties, so both the master opening and the yearly opening
                    // are available on the object.
                    if (dr["AM_Opening"] != null)
                        if (dr["AM_Opening"].ToString() != "")
                        {
                            objA.Opening = Convert.ToDouble(dr["AM_Opening"].ToString());
                        }
                        else
                        { objA.Opening = 0; }

                    if (dr["AM_OpeningSign"] != null)
                        if (dr["AM_OpeningSign"].ToString() != "")
                        {
                            objA.OpeningSign = dr["AM_OpeningSign"].ToString();
                        }
                        else
                        { objA.OpeningSign = ""; }

                    // From here on the columns come from account_detail and fill the nested
                    // AccDetails object, which must already exist on a new Agent.
                    objA.AccDetails.UserId__AD_UserId = Convert.ToInt32(dr["AD_UserId"].ToString());
                    objA.AccDetails.ContactPerson1__AD_CtPerson1 = dr["AD_CtPerson1"].ToString();
                    objA.AccDetails.ContactPerson2__AD_CtPerson2 = dr["AD_CtPerson2"].ToString();
                    objA.AccDetails.ContactPerson3__AD_CtPerson3 = dr["AD_CtPerson3"].ToString();
                    objA.AccDetails.ContactPerson4__AD_CtPerson4 = dr["AD_CtPerson4"].ToString();
                    objA.AccDetails.ContactPerson5__AD_CtPerson5 = dr["AD_CtPerson5"].ToString();

                    objA.AccDetails.CtMob1__AD_CtMob1 = dr["AD_CtMob1"].ToString();
                    objA.AccDetails.CtMob2__AD_CtMob2 = dr["AD_CtMob2"].ToString();
                    objA.AccDetails.CtMob3__AD_CtMob3 = dr["AD_CtMob3"].ToString();
                    objA.AccDetails.CtMob4__AD_CtMob4 = dr["AD_CtMob4"].ToString();
                    objA.AccDetails.CtMob5__AD_CtMob5 = dr["AD_CtMob5"].ToString();

                    // An empty (NULL) check flag is left unset. A longer value throws and ends the
                    // read.
                    if (dr["AD_CtChk1"].ToString() != "") { objA.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(dr["AD_CtChk1"].ToString()); }
                    if (dr["AD_CtChk2"].ToString() != "") { objA.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(dr["AD_CtChk2"].ToString()); }
                    if (dr["AD_CtChk3"].ToString() != "") { objA.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(dr["AD_CtChk3"].ToString()); }
                    if (dr["AD_CtChk4"].ToString() != "") { objA.AccDetails.CtChk4__AD_CtChk4 = Convert.ToChar(dr["AD_CtChk4"].ToString()); }
                    if (dr["AD_CtChk5"].ToString() != "") { objA.AccDetails.CtChk5__AD_CtChk5 = Convert.ToChar(dr["AD_CtChk5"].ToString()); }

                    objA.AccDetails.District__AD_District = dr["AD_District"].ToString();
                    objA.AccDetails.TinPassword__AD_TinPassword = dr["AD_TinPassword"].ToString();
                    objA.AccDetails.Distance__AD_Distance = Convert.ToDouble(dr["AD_Distance"].ToString());
                    objA.AccDetails.Address1__AD_Address1 = dr["AD_Address1"].ToString();
                    objA.AccDetails.Address2__AD_Address2 = dr["AD_Address2"].ToString();
                    objA.AccDetails.Address3__AD_Address3 = dr["AD_Address3"].ToString();
                    objA.AccDetails.Area__AD_Area = dr["AD_Area"].ToString();
                    objA.AccDetails.City__AD_City = dr["AD_City"].ToString();
                    objA.AccDetails.PinCode__AD_Pin = dr["AD_Pin"].ToString();
                    objA.AccDetails.State__AD_State = dr["AD_State"].ToString();
                    objA.AccDetails.Phone01__AD_Phone_O1 = dr["AD_Phone_O1"].ToString();
                    objA.AccDetails.Mobile1__AD_Mobile1 = dr["AD_Mobile1"].ToString();
                    objA.AccDetails.PhoneR__AD_Phone_R = dr["AD_Phone_R"].ToString();
                    objA.AccDetails.Fax__AD_Fax = dr["AD_Fax"].ToString();
                    objA.AccDetails.Email__AD_Email = dr["AD_Email"].ToString();
                    objA.AccDetails.Website__AD_Website = dr["AD_Website"].ToString();
                    objA.AccDetails.CstNo__AD_CSTNo = dr["AD_CSTNo"].ToString();
                    objA.AccDetails.SGSTNo__AD_SGSTNo = dr["AD_SGSTNo"].ToString();
                    objA.AccDetails.CGSTNo__AD_CGSTNo = dr["AD_CGSTNo"].ToString();
                    objA.AccDetails.IGSTNo__AD_IGSTNo = dr["AD_IGSTNo"].ToString();

                    objA.AccDetails.GSTType__AD_GSTType = dr["AD_GSTType"].ToString();
                    // Convert.ToBoolean on a string accepts only "True" or "False", in any case,
                    // so the column's string form must be one of these or the whole read fails.
                    objA.AccDetails.IsExportIGST__AD_IsExportIGST = Convert.ToBoolean(dr["AD_IsExportIGST"].ToString());

                    objA.AccDetails.TinNo__AD_TinNo = dr["AD_TinNo"].ToString();
                    objA.AccDetails.PanNo__AD_PANNo = dr["AD_PANNo"].ToString();
                    objA.AccDetails.AadharNo__AD_AadharNo = dr["AD_AadharNo"].ToString();
                    objA.AccDetails.LicenceNo__AD_LicenceNo = dr["AD_LicenceNo"].ToString();
                    // int.Parse throws on empty text, so a NULL AD_AgentId1 makes the method
                    // return null.
                    objA.AccDetails.AgentId1__AD_AgentId1 = int.Parse(dr["AD_AgentId1"].ToString());

                    if (dr["AD_Licencedate"] != null)
                        if (dr["AD_Licencedate"].ToString() != "")
                        {
                            // DateTime.Parse reads the column's string form using the current
                            // culture.
                            objA.AccDetails.Licencedate__AD_Licencedate = DateTime.Parse(dr["AD_Licencedate"].ToString());
                        }
                        else
                        {
                            // A missing licence date is replaced with the current local date and
                            // time, not left empty. Code that saves the object back therefore sees
                            // a real date.
                            objA.AccDetails.Licencedate__AD_Licencedate = System.DateTime.Now;
                        }

                    if (dr["AD_LicenceExpdate"] != null)
                        if (dr["AD_LicenceExpdate"].ToString() != "")
                        {
                            objA.AccDetails.LicenceExpdate__AD_LicenceExpdate = DateTime.Parse(dr["AD_LicenceExpdate"].ToString());
                        }
                        else
                        {
                            objA.AccDetails.LicenceExpdate__AD_LicenceExpdate = System.DateTime.Now;
                        }
                    if (dr["AD_ItemRateType"] != null)
                        if (dr["AD_ItemRateType"].ToString() != "")
                        {
                            objA.AccDetails.ItemRateType__AD_ItemRateType = dr["AD_ItemRateType"].ToString();
                        }
                        else
                        {
                            objA.AccDetails.ItemRateType__AD_ItemRateType = "";
                        }
                    // Unlike the opening fields, an empty AD_CIR has no else branch, so CIR keeps
                    // its prior value.
                    if (dr["AD_CIR"] != null)
                        if (dr["AD_CIR"].ToString() != "")
                        {
                            objA.AccDetails.CIR__AD_CIR = Convert.ToDouble(dr["AD_CIR"].ToString());

                        }

                    objA.AccDetails.ReferenceNo__AD_ReferenceNo = dr["AD_ReferenceNo"].ToString();
                    objA.AccDetails.ReferenceName__AD_ReferenceName = dr["AD_ReferenceName"].ToString();
                    objA.AccDetails.ReputedPersonName__AD_ReputedPersonName = dr["AD_ReputedPersonName"].ToString();
                    objA.AccDetails.ReputedPersonNo__AD_ReputedPersonNo = dr["AD_ReputedPersonNo"].ToString();
                    objA.AccDetails.ShowAll__AD_ShowInAll = dr["AD_ShowInAll"].ToString();
                    objA.AccDetails.Comm__AD_Comm = dr["AD_Comm"].ToString();
                    objA.AccDetails.CINNo__AD_CINNo = dr["AD_CINNo"].ToString();
                    objA.AccDetails.PrintingAddress__AD_PrintingAddress = dr["AD_PrintingAddress"].ToString();
                    objA.AccDetails.BlackCustFlag__AD_BlackCustFlag = dr["AD_BlackCustFlag"].ToString();
                    objA.AccDetails.CommType__AD_CommType = dr["AD_CommType"].ToString();
                    // double.Parse throws on empty text, so AD_CommRate must be set for the read
                    // to succeed.
                    objA.AccDetails.CommRate__AD_CommRate = double.Parse(dr["AD_CommRate"].ToString());
                    objA.AccDetails.DeliveryAt__AD_DeliveryAt = dr["AD_DeliveryAt"].ToString();
                    objA.AccDetails.Remarks__AD_Remarks = dr["AD_Remarks"].ToString();
                    objA.AccDetails.MainParty__AD_MainParty = dr["AD_MainParty"].ToString();
                    objA.AccDetails.PartyId__AD_PartyId = int.Parse(dr["AD_PartyId"].ToString());
                    objA.AccDetails.PartName = dr["PartyName"].ToString();

                    objA.AccDetails.GState__AD_GState = dr["AD_GState"].ToString();
                    objA.AccDetails.GStateCode__AD_GStateCode = dr["AD_GStateCode"].ToString();
                    // An empty AD_HasteId leaves HasteId at its existing value. The name lookup
                    // below then depends on that value.
                    if (dr["AD_HasteId"] != null)
                        if (dr["AD_HasteId"].ToString() != "")
                        {
                            objA.AccDetails.HasteId__AD_HasteId = Convert.ToInt64(dr["AD_HasteId"].ToString());
                        }

                    // GetAgentName is called only for a positive id, so a zero or negative HasteId
                    // leaves HasteName unset.
                    if (objA.AccDetails.HasteId__AD_HasteId > 0)
                    {
                        objA.AccDetails.HasteName = GetAgentName(objA.AccDetails.HasteId__AD_HasteId);
                    }

                    objA.AccDetails.TransportName = dr["TransportName"].ToString();
                    objA.AccDetails.Transport__AD_Transport = dr["AD_Transport"].ToString();
                    // The new Account is replaced at once by objA, so ReadPersonDetail receives a
                    // reference to the agent itself. Because it is passed by ref, the method may
                    // put another object in its place, and objA.OAccount stores whichever
                    // reference comes back.
                    Account OAccount = new Account();
                    OAccount = objA;
                    ReadPersonDetail(ref OAccount);
                    objA.OAccount = OAccount;
                }
                // The reader is closed here on the success path, and in the catch block when an
                // exception is thrown.
                dr.Close();
                // Returned after the loop, so an account with no matching row still gives a
                // non-null Agent with only the constructor's values.
                return objA;
            }
            catch (Exception ex)
            {
                // The reader may be null if the failure came before ExecuteReader, for example
                // while connecting.
                if (dr != null) dr.Close();
                // LogMessage is a shared field holding the class name, the method name from
                // reflection, and the exception's message and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must treat null as a failed read; the user has already been shown the
                // error in a message box.
                return null;
            }
        }

        /// <summary>
        /// Builds a Driver for the account whose AM_AccId equals grpNo. It follows the same pattern
        /// as ReadAgent but with a shorter query that has no party, transport or group joins. The
        /// detail fields copied are fewer, and the group name comes from a separate call.
        /// </summary>
        public Driver ReadDriver(long grpNo)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                String strquery = "select * from  (";
                // Only account_detail and account_master are inner-joined, so a driver needs a
                // detail row but no party or transport records.
                strquery = strquery + "select * from  account_detail AD ,account_master AM where AM.AM_AccId=AD.AD_AccId and AM.AM_AccId=" + grpNo + " ) A left join";
                strquery = strquery + " (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = @year order by A.AM_AccName";
                MySqlCommand cmd = new MySqlCommand(strquery, cn);
                cmd.Parameters.AddWithValue("@year", objCmp.CurrentYear);
                dr = cmd.ExecuteReader();


                // As in ReadAgent, every row read overwrites this one object, and with no row the
                // constructor's values are returned.
                Driver objD = new Driver(oGlobal.GrpDriver); //Assign Group Number of Driver 
                while (dr.Read())
                {

                    objD.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    objD.MacId__AM_MacId = Convert.ToInt32(dr["AM_MacId"].ToString());
                    objD.recordId__AM_RecId = Convert.ToInt32(dr["AM_RecId"].ToString());
                    objD.UserId__AM_UserId = Convert.ToInt32(dr["AM_UserId"].ToString());
                    objD.Year__AM_Year = dr["AM_Year"].ToString();
                    objD.Code__AM_AccCode = dr["AM_AccCode"].ToString();
                    objD.Name__AM_AccName = dr["AM_AccName"].ToString();
                    objD.DisplayName__AM_AccAlias = dr["AM_AccAlias"].ToString();
                    objD.AccType__AM_AccType = dr["AM_AccType"].ToString();
                    objD.GroupNo__AM_GrpNo = Convert.ToInt32(dr["AM_GrpNo"].ToString());
                    // The group name is looked up per row through GetName using the group number
                    // just read, instead of through a join in the query.
                    objD.GroupName = GetName(objD.GroupNo__AM_GrpNo);
                    objD.Remarks__AM_Remarks = dr["AM_Remarks"].ToString();
                    // A missing yearly balance row gives an Opening__AM_Opening of 0 and an empty
                    // sign, the same as for an agent.
                    if (dr["AB_Opening"] != null)
                        if (dr["AB_Opening"].ToString() != "")
                        {
                            objD.Opening__AM_Opening = Convert.ToDouble(dr["AB_Opening"].ToString());
                        }
                        else
                        { objD.Opening__AM_Opening = 0; }
                    if (dr["AB_OpeningSign"] != null)
                        if (dr["AB_OpeningSign"].ToString() != "")
                        {
                            objD.OpeningSign__AM_OpeningSign = dr["AB_OpeningSign"].ToString();
                        }
                        else
                        { objD.OpeningSign__AM_OpeningSign = ""; }

                    if (dr["AM_Opening"] != null)
                        if (dr["AM_Opening"].ToString() != "")
                        {
                            objD.Opening = Convert.ToDouble(dr["AM_Opening"].ToString());
                        }
                        else
                        { objD.Opening = 0; }

                    if (dr["AM_OpeningSign"] != null)
                        if (dr["AM_OpeningSign"].ToString() != "")
                        {
                            objD.OpeningSign = dr["AM_OpeningSign"].ToString();
                        }
                        else
                        { objD.OpeningSign = ""; }

                    // AD_UserId must be numeric; empty text throws and the method returns null.
                    objD.AccDetails.UserId__AD_UserId = Convert.ToInt32(dr["AD_UserId"].ToString());
                    objD.AccDetails.ContactPerson1__AD_CtPerson1 = dr["AD_CtPerson1"].ToString();
                    objD.AccDetails.ContactPerson2__AD_CtPerson2 = dr["AD_CtPerson2"].ToString();
                    objD.AccDetails.ContactPerson3__AD_CtPerson3 = dr["AD_CtPerson3"].ToString();
                    objD.AccDetails.CtMob1__AD_CtMob1 = dr["AD_CtMob1"].ToString();
                    objD.AccDetails.CtMob2__AD_CtMob2 = dr["AD_CtMob2"].ToString();
                    objD.AccDetails.CtMob3__AD_CtMob3 = dr["AD_CtMob3"].ToString();

                    // Only three contact slots are read for a driver. An empty check flag is left
                    // unset, as in ReadAgent.
                    if (dr["AD_CtChk1"].ToString() != "") { objD.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(dr["AD_CtChk1"].ToString()); }
                    if (dr["AD_CtChk2"].ToString() != "") { objD.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(dr["AD_CtChk2"].ToString()); }
                    if (dr["AD_CtChk3"].ToString() != "") { objD.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(dr["AD_CtChk3"].ToString()); }

                    objD.AccDetails.Address1__AD_Address1 = dr["AD_Address1"].ToString();
                    objD.AccDetails.Address2__AD_Address2 = dr["AD_Address2"].ToString();
                    objD.AccDetails.Address3__AD_Address3 = dr["AD_Address3"].ToString();
                    objD.AccDetails.Area__AD_Area = dr["AD_Area"].ToString();
                    objD.AccDetails.City__AD_City = dr["AD_City"].ToString();
                    objD.AccDetails.PinCode__AD_Pin = dr["AD_Pin"].ToString();
                    objD.AccDetails.State__AD_State = dr["AD_State"].ToString();
                    objD.AccDetails.Phone01__AD_Phone_O1 = dr["AD_Phone_O1"].ToString();
                    objD.AccDetails.Mobile1__AD_Mobile1 = dr["AD_Mobile1"].ToString();
                    objD.AccDetails.PhoneR__AD_Phone_R = dr["AD_Phone_R"].ToString();
                    objD.AccDetails.Fax__AD_Fax = dr["AD_Fax"].ToString();
                    objD.AccDetails.Email__AD_Email = dr["AD_Email"].ToString();
                    objD.AccDetails.Transport__AD_Transport = dr["AD_Transport"].ToString();
                    objD.AccDetails.Website__AD_Website = dr["AD_Website"].ToString();
                    objD.AccDetails.CstNo__AD_CSTNo = dr["AD_CSTNo"].ToString();
                    objD.AccDetails.TinNo__AD_TinNo = dr["AD_TinNo"].ToString();
                    objD.AccDetails.PanNo__AD_PANNo = dr["AD_PANNo"].ToString();
                    objD.AccDetails.AadharNo__AD_AadharNo = dr["AD_AadharNo"].ToString();
                    objD.AccDetails.LicenceNo__AD_LicenceNo = dr["AD_LicenceNo"].ToString();
                    // int.Parse throws on empty text, so a NULL AD_AgentId1 ends the read with a
                    // null result.
                    objD.AccDetails.AgentId1__AD_AgentId1 = int.Parse(dr["AD_AgentId1"].ToString());

                    objD.AccDetails.ShowAll__AD_ShowInAll = dr["AD_ShowInAll"].ToString();
                    objD.AccDetails.Comm__AD_Comm = dr["AD_Comm"].ToString();

                    objD.AccDetails.PrintingAddress__AD_PrintingAddress = dr["AD_PrintingAddress"].ToString();



                }
                dr.Close();
                // Driver-specific fields such as dates, GST data and rates are not read here, so
                // they keep their constructor values.
                return objD;
            }
            catch (Exception ex)
            {
                // Error handling matches ReadAgent: the reader is closed, the error is shown,
                // logged with this method's name, and null is returned.
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

    }



}

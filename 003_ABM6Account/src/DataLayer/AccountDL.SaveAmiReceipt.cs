/*
 * Saves account master records, with their detail rows and related child records, and saves
 * receipt masters. Group accounts (flag "G") and ordinary accounts (flag "A") each have a "New"
 * and an "Edit" path; when SaveAllFlag is "Y", each save is repeated into every database named in
 * the DBName column of objCmp.dtCmpName. Helper queries read the parent group row to derive an
 * account's type and level, and repair a stored record id. The methods share the class fields cn,
 * AccId, objCmp, oGlobal, ObjAmiDL and LogMessage. Each method catches every exception, shows it
 * in a message box, logs it and returns 0 or null.
 */
using System;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using Weldano;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        /// <summary>
        /// Returns the account id once the header has been saved, or 0 when a Flag/SaveFlag pair
        /// other than G or A with New or Edit is passed or an exception is caught. A Save result of
        /// 1 is treated as success and replaced by the account id. Later steps are guarded by
        /// retVal &gt; 0, so the header is always written before its detail, settings and child
        /// rows.
        /// </summary>
        public long Save_AMI(baseAccount objAccount)
        {
            try
            {
                long retVal = 0;
                // objHdr is reassigned to each object that is saved in turn (header, detail,
                // persons, bills), so a single Save entry point serves every table.
                AmiData objHdr = new AmiData();
                if (objAccount.Flag__AM_Flag == "G")
                {
                    if (objAccount.SaveFlag == "New")
                    {
                        objAccount.MacId__AM_MacId = oGlobal.MacId;
                        // The record id must be set first, because GetId takes it as input when
                        // building the new account id, which is stored in the AccId field.
                        objAccount.recordId__AM_RecId = GetRecId(objAccount.Flag__AM_Flag, objAccount.DBName, oGlobal.MacId);
                        AccId = GetId(objAccount.Flag__AM_Flag, objAccount.recordId__AM_RecId, objAccount.SaveAllFlag, oGlobal.MacId);
                        objAccount.Id__AM_AccId = AccId;
                        // Type and level come from the parent group's row; for example, a parent
                        // at level 2 gives this group level 3.
                        string AccType = GetAccountType(objAccount.GroupNo__AM_GrpNo);
                        objAccount.AccType__AM_AccType = AccType;
                        long Level = GetAccountLevel(objAccount.GroupNo__AM_GrpNo);
                        objAccount.Level__AM_Level = Level;

                        objHdr = objAccount;
                        retVal = ObjAmiDL.Save(objHdr);

                        // Each replica save overwrites retVal, so with replicas present only the
                        // last replica's result reaches the check below.
                        if (objAccount.SaveAllFlag == "Y")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {

                                string newGName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                retVal = ObjAmiDL.Save(objHdr, newGName);
                            }
                        }

                        // Turning 1 into the new id makes the retVal > 0 checks below pass and
                        // gives the caller the id instead of a status code.
                        if (retVal == 1)
                        {
                            retVal = this.AccId;
                        }
                        objAccount.AccDetails.AccID__AD_AccId = objAccount.Id__AM_AccId;
                        objAccount.AccDetails.UserId__AD_UserId = objAccount.UserId__AM_UserId;
                        objAccount.AccDetails.TableName = "account_detail";
                        objAccount.AccDetails.SaveFlag = objAccount.SaveFlag;
                        // An empty WhereCondition is used for a new detail row; the Edit paths set
                        // "AD_AccId =" plus the id so that only this account's detail row is
                        // targeted.
                        objAccount.AccDetails.WhereCondition = "";
                        objHdr = objAccount.AccDetails;
                        // The detail row is saved only when the header save succeeded; afterwards
                        // retVal is reset to AccId whatever the detail saves returned.
                        if (retVal > 0)
                        {
                            retVal = ObjAmiDL.Save(objHdr);

                            if (objAccount.SaveAllFlag == "Y")
                            {
                                for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                                {

                                    string newGName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                    retVal = ObjAmiDL.Save(objHdr, newGName);
                                }
                            }
                            retVal = this.AccId;
                        }

                        if (retVal > 0)
                        {
                            Save_InToSetting(objAccount);
                        }
                    }
                    else if (objAccount.SaveFlag == "Edit")
                    {

                        // On Edit the existing account id is kept and no new record id is drawn,
                        // but type and level are recomputed, so moving a group under another
                        // parent changes its level.
                        objAccount.AccDetails.AccID__AD_AccId = objAccount.Id__AM_AccId;
                        objAccount.AccDetails.UserId__AD_UserId = objAccount.UserId__AM_UserId;
                        objAccount.MacId__AM_MacId = oGlobal.MacId;
                        string AccType = GetAccountType(objAccount.GroupNo__AM_GrpNo);
                        objAccount.AccType__AM_AccType = AccType;
                        long Level = GetAccountLevel(objAccount.GroupNo__AM_GrpNo);
                        objAccount.Level__AM_Level = Level;



                        objHdr = objAccount;

                        retVal = ObjAmiDL.Save(objHdr);

                        if (objAccount.SaveAllFlag == "Y")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {

                                string newGName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                retVal = ObjAmiDL.Save(objHdr, newGName);
                            }
                        }

                        if (retVal == 1)
                        {
                            retVal = objAccount.Id__AM_AccId;
                        }
                        objAccount.AccDetails.TableName = "account_detail";
                        objAccount.AccDetails.SaveFlag = objAccount.SaveFlag;
                        objAccount.AccDetails.WhereCondition = "AD_AccId =" + objAccount.AccDetails.AccID__AD_AccId;
                        objHdr = objAccount.AccDetails;
                        if (retVal > 0)
                        {
                            retVal = ObjAmiDL.Save(objHdr);
                            if (objAccount.SaveAllFlag == "Y")
                            {
                                for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                                {

                                    string newGName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                    retVal = ObjAmiDL.Save(objHdr, newGName);
                                }
                            }
                            retVal = objAccount.Id__AM_AccId;
                        }

                        // This block runs when retVal is above 1, which holds once it has been
                        // replaced by an account id greater than 1. The group's setting_finalacc
                        // rows are deleted in the current database and in each replica before
                        // Save_InToSetting runs.
                        if (retVal > 1)
                        {
                            cn = objCmp.ConnectForReader(1);
                            MySqlCommand mysqlCommand4 = new MySqlCommand("delete from setting_finalacc where T_GrpId = " + objAccount.Id__AM_AccId, cn);
                            mysqlCommand4.ExecuteNonQuery();
                            if (objAccount.SaveAllFlag == "Y")
                            {
                                for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                                {

                                    string newGName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                    cn = objCmp.ConnectForNewConnection(newGName);
                                    mysqlCommand4 = new MySqlCommand("delete from setting_finalacc where T_GrpId = " + objAccount.Id__AM_AccId, cn);
                                    mysqlCommand4.ExecuteNonQuery();
                                }
                            }
                            Save_InToSetting(objAccount);
                        }
                    }
                }
                else if (objAccount.Flag__AM_Flag == "A")
                {
                    if (objAccount.SaveFlag == "New")
                    {
                        objAccount.MacId__AM_MacId = oGlobal.MacId;
                        objAccount.recordId__AM_RecId = GetRecId(objAccount.Flag__AM_Flag, objAccount.DBName, oGlobal.MacId);
                        // Convert.ToInt32 throws when the value does not fit in an int; that lands
                        // in the catch block and makes the whole method return 0.
                        AccId = Convert.ToInt32(GetId(objAccount.Flag__AM_Flag, objAccount.recordId__AM_RecId, objAccount.SaveAllFlag, oGlobal.MacId));

                        string AccType = GetAccountType(objAccount.GroupNo__AM_GrpNo);
                        objAccount.AccType__AM_AccType = AccType;

                        objAccount.Id__AM_AccId = AccId;

                        // When the account is marked as its own main party, its PartyId points at
                        // its own id.
                        if (objAccount.AccDetails.MainParty__AD_MainParty == "Y")
                        {

                            objAccount.AccDetails.PartyId__AD_PartyId = AccId;
                        }
                        // Ordinary accounts are fixed at level 3, whatever the depth of their
                        // group.
                        objAccount.Level__AM_Level = 3;

                        objHdr = objAccount;

                        retVal = ObjAmiDL.Save(objHdr);
                        if (objAccount.SaveAllFlag == "Y")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                // The primary save has already gone out with the entered opening
                                // balance. Zeroing it on objAccount, which objHdr was assigned
                                // from, makes each replica receive opening 0 with flag 'F'.
                                // objAccount keeps these zeroed values after the loop.
                                objAccount.Opening__AM_Opening = 0;
                                objAccount.OpeningFlag__AM_OpeningFlag = 'F';
                                string newGName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                retVal = ObjAmiDL.Save(objHdr, newGName);
                            }
                        }

                        if (retVal == 1)
                        {
                            retVal = AccId;
                        }

                        objAccount.AccDetails.AccID__AD_AccId = objAccount.Id__AM_AccId;
                        objAccount.AccDetails.UserId__AD_UserId = objAccount.UserId__AM_UserId;
                        objAccount.AccDetails.TableName = "account_detail";
                        objAccount.AccDetails.SaveFlag = objAccount.SaveFlag;
                        objAccount.AccDetails.WhereCondition = "";

                        objHdr = objAccount.AccDetails;
                        if (retVal > 0)
                        {
                            retVal = ObjAmiDL.Save(objHdr);
                            // retVal is set to AccId before the replica loop, so with replicas
                            // present it ends as the last replica's Save result, and that result
                            // decides the opening/closing update below.
                            retVal = AccId;
                            if (objAccount.SaveAllFlag == "Y")
                            {
                                for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                                {

                                    string newGName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                    retVal = ObjAmiDL.Save(objHdr, newGName);
                                }
                            }
                            // Opening references are written only through their own Save(oGlobal),
                            // not per replica. The agent is copied from AgentId1 only when
                            // Update_AgentFlag is set.
                            if (objAccount.Openingreferences != null)
                            {
                                if (objAccount.Openingreferences.Count > 0)
                                {
                                    for (int i = 0; i < objAccount.Openingreferences.Count; i++)
                                    {
                                        if (objAccount.Update_AgentFlag)
                                        {
                                            objAccount.Openingreferences[i].AgentId__R_AgentId = objAccount.AccDetails.AgentId1__AD_AgentId1;

                                        }
                                        objAccount.Openingreferences[i].AccId__R_AccId = objAccount.Id__AM_AccId;
                                        objAccount.Openingreferences[i].Save(oGlobal);
                                    }
                                }
                            }
                        }

                        if (retVal > 0)
                        {

                            // Opening and closing figures are recalculated after the references
                            // are saved, first in the current database and then in each replica.
                            UpdateOP.UpdateopeningClosing(objAccount.Id__AM_AccId,objCmp, oGlobal,ObjAmiDL);
                            if (objAccount.SaveAllFlag == "Y")
                            {
                                for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                                {

                                    string newGName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                    UpdateOP.UpdateopeningClosing(objAccount.Id__AM_AccId, objCmp, oGlobal, newGName,ObjAmiDL);
                                }
                            }
                        }

                        int j = 0;
                        // Each contact person is tagged with the account id and saved as "New" in
                        // the current database and in each replica; j holds only the primary
                        // result.
                        for (int i = 0; i < objAccount.CtPersonDetail.Count; i++)
                        {
                            objAccount.CtPersonDetail[i].Id__PD_Id = objAccount.Id__AM_AccId;
                            objAccount.CtPersonDetail[i].SaveFlag = "New";
                            objHdr = objAccount.CtPersonDetail[i];
                            j = ObjAmiDL.Save(objHdr);
                            if (objAccount.SaveAllFlag == "Y")
                            {
                                for (int k = 0; k < objCmp.dtCmpName.Rows.Count; k++)
                                {

                                    string newGName = objCmp.dtCmpName.Rows[k]["DBName"].ToString();
                                    retVal = ObjAmiDL.Save(objHdr, newGName);
                                }
                            }
                        }
                        // Bill details are saved only to the current database, and only when the
                        // list is non-null and non-empty.
                        if (objAccount.CtBillDetail != null)
                        {
                            if (objAccount.CtBillDetail.Count > 0)
                            {
                                for (int i = 0; i < objAccount.CtBillDetail.Count; i++)
                                {
                                    objAccount.CtBillDetail[i].Id__CD_Id = objAccount.Id__AM_AccId;
                                    objAccount.CtBillDetail[i].SaveFlag = "New";
                                    objHdr = objAccount.CtBillDetail[i];
                                    j = ObjAmiDL.Save(objHdr);
                                }
                            }
                        }
                    }
                    else if (objAccount.SaveFlag == "Edit")
                    {
                        if (objAccount.AccDetails.MainParty__AD_MainParty == "Y")
                        {

                            objAccount.AccDetails.PartyId__AD_PartyId = objAccount.Id__AM_AccId;
                        }
                        string AccType = GetAccountType(objAccount.GroupNo__AM_GrpNo);
                        objAccount.AccType__AM_AccType = AccType;

                        objAccount.Level__AM_Level = 3;
                        objHdr = objAccount;
                        retVal = ObjAmiDL.Save(objHdr);

                        if (objAccount.SaveAllFlag == "Y")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                // Defaults used when the replica has no row for this account:
                                // opening 0, flag 'F' and an empty sign.
                                double Opening = 0;
                                char OpeningFlag = 'F'; string OpeningSign = "";
                                string newGName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(newGName);
                                // Each replica keeps its own opening balance: its stored values
                                // are read back and copied onto objAccount before that replica is
                                // saved. char.Parse throws unless the stored flag is exactly one
                                // character. objAccount is left holding the last replica's values.
                                string StrSQl = @"  select AM_Opening,AM_OpeningFlag,AM_OpeningSign from account_master where am_accid = " + objAccount.Id__AM_AccId + @" ";
                                MySqlCommand mysqlCommand5 = new MySqlCommand(StrSQl, cn);
                                MySqlDataReader drr = mysqlCommand5.ExecuteReader();
                                while (drr.Read())
                                {
                                    Opening = double.Parse(drr["AM_Opening"].ToString());
                                    OpeningFlag = char.Parse(drr["AM_OpeningFlag"].ToString());
                                    OpeningSign = drr["AM_OpeningSign"].ToString();
                                }
                                cn.Close();
                                objAccount.Opening__AM_Opening = Opening;
                                objAccount.OpeningFlag__AM_OpeningFlag = OpeningFlag;
                                objAccount.OpeningSign__AM_OpeningSign = OpeningSign;
                                retVal = ObjAmiDL.Save(objHdr, newGName);
                            }
                        }

                        if (retVal == 1)
                        {
                            retVal = objAccount.Id__AM_AccId;
                        }

                        objAccount.AccDetails.AccID__AD_AccId = objAccount.Id__AM_AccId;
                        objAccount.AccDetails.UserId__AD_UserId = objAccount.UserId__AM_UserId;
                        objAccount.AccDetails.TableName = "account_detail";
                        objAccount.AccDetails.SaveFlag = objAccount.SaveFlag;
                        objAccount.AccDetails.WhereCondition = "AD_AccId=" + objAccount.AccDetails.AccID__AD_AccId;
                        objHdr = objAccount.AccDetails;
                        if (retVal > 0)
                        {
                            retVal = ObjAmiDL.Save(objHdr);

                            // The account's person_detail rows are removed here, and the persons
                            // are saved again further down. That loop runs even when this block is
                            // skipped.
                            cn = objCmp.ConnectForReader(0);
                            string deleteQry = "Delete from person_detail where pd_Id=" + objAccount.Id__AM_AccId + ";";
                            // When OpeningType is set, this also deletes the account's opening
                            // references of that type that no reference row points back to. For
                            // example, opening reference R_Id 10 is kept if some row has R_RefId
                            // 10 and R_RefType equal to the type, and deleted otherwise. The inner
                            // select is wrapped in an extra derived table because MySQL rejects a
                            // DELETE whose subquery reads the same table directly.
                            if (objAccount.OpeningType != null && objAccount.OpeningType.ToString() != "")
                            {
                                deleteQry += " delete from reference where R_Type = @OpeningType and R_AccId = " + objAccount.Id__AM_AccId + " and R_Id in ( ";
                                deleteQry += "  select R_Id from ( ";
                                deleteQry += "  select * from reference where R_AccId = " + objAccount.Id__AM_AccId + " and R_Type =  @OpeningType)  A left join ";
                                deleteQry += "  (select ifnull(sum(R_Amt),0) RcvdAmt,R_RefId,R_RefType ";
                                deleteQry += "  from reference where R_RefType=  @OpeningType  group by R_RefId ,R_RefType ) B ";
                                deleteQry += "  on A.R_Id = B.R_RefId and A.R_Type = B.R_RefType where isnull(B.R_RefId) );";
                            }
                            MySqlCommand mysqlCommand4 = new MySqlCommand(deleteQry, cn);
                            // The parameter is added even when the query has no @OpeningType
                            // placeholder.
                            mysqlCommand4.Parameters.AddWithValue("@OpeningType", Convert.ToString(objAccount.OpeningType));
                            mysqlCommand4.ExecuteNonQuery();

                            // Replicas only lose their person_detail rows; the reference cleanup
                            // above runs only in the current database. The detail row is saved to
                            // the replicas in the next loop.
                            if (objAccount.SaveAllFlag == "Y")
                            {
                                for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                                {

                                    string newGName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                    cn = objCmp.ConnectForNewConnection(newGName);
                                    deleteQry = "Delete from person_detail where pd_Id=" + objAccount.Id__AM_AccId;
                                    mysqlCommand4 = new MySqlCommand(deleteQry, cn);
                                    mysqlCommand4.ExecuteNonQuery();
                                }
                            }
                            
                            if (objAccount.SaveAllFlag == "Y")
                            {
                                for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                                {

                                    string newGName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                    retVal = ObjAmiDL.Save(objHdr, newGName);
                                }
                            }
                            retVal = objAccount.Id__AM_AccId;
                            if (objAccount.Openingreferences != null)
                            {
                                if (objAccount.Openingreferences.Count > 0)
                                {
                                    for (int i = 0; i < objAccount.Openingreferences.Count; i++)
                                    {
                                        if (objAccount.Update_AgentFlag)
                                        {
                                            objAccount.Openingreferences[i].AgentId__R_AgentId = objAccount.AccDetails.AgentId1__AD_AgentId1;
                                        }
                                        // References whose Clear value is "T" or "P" are not saved
                                        // again. Every other reference gets Id 0 and the account
                                        // id before its Save.
                                        if(objAccount.Openingreferences[i].Clear__R_Clear != "T" && objAccount.Openingreferences[i].Clear__R_Clear != "P")
                                        {
                                            objAccount.Openingreferences[i].Id__R_Id = 0;
                                        objAccount.Openingreferences[i].AccId__R_AccId = objAccount.Id__AM_AccId;
                                        objAccount.Openingreferences[i].Save(oGlobal);
                                        }
                                        
                                    }
                                }
                            }
                        }

                        int j = 0;
                        for (int i = 0; i < objAccount.CtPersonDetail.Count; i++)
                        {
                            objAccount.CtPersonDetail[i].Id__PD_Id = objAccount.Id__AM_AccId;
                            objAccount.CtPersonDetail[i].SaveFlag = "New";
                            objHdr = objAccount.CtPersonDetail[i];
                            j = ObjAmiDL.Save(objHdr);
                            if (objAccount.SaveAllFlag == "Y")
                            {
                                for (int k = 0; k < objCmp.dtCmpName.Rows.Count; k++)
                                {

                                    string newGName = objCmp.dtCmpName.Rows[k]["DBName"].ToString();
                                    ObjAmiDL.Save(objHdr, newGName);
                                }
                            }
                        }
                        // This check uses retVal as left by the header and detail saves above.
                        if (retVal > 0)
                        {
                            UpdateOP.UpdateopeningClosing(objAccount.Id__AM_AccId, objCmp, oGlobal, ObjAmiDL);
                            if (objAccount.SaveAllFlag == "Y")
                            {
                                for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                                {

                                    string newGName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                    UpdateOP.UpdateopeningClosing(objAccount.Id__AM_AccId, objCmp, oGlobal, newGName, ObjAmiDL);
                                }
                            }
                        }
                        // Existing bill rows are deleted and replaced only when the new list has
                        // entries, so an empty or null list leaves the stored bill details
                        // untouched. This happens in the current database only.
                        if (objAccount.CtBillDetail != null)
                        {
                            if (objAccount.CtBillDetail.Count > 0)
                            {
                                cn = objCmp.ConnectForReader(0);
                                string deleteQryCD = "Delete from customer_billdetail where cd_Id=" + objAccount.Id__AM_AccId + ";";
                                MySqlCommand mysqlCommand4 = new MySqlCommand(deleteQryCD, cn);
                                mysqlCommand4.ExecuteNonQuery();
                                for (int i = 0; i < objAccount.CtBillDetail.Count; i++)
                                {
                                    objAccount.CtBillDetail[i].Id__CD_Id = objAccount.Id__AM_AccId;
                                    objAccount.CtBillDetail[i].SaveFlag = "New";
                                    objHdr = objAccount.CtBillDetail[i];
                                    j = ObjAmiDL.Save(objHdr);
                                }
                            }
                        }
                    }
                }
                return retVal;
            }
            catch (Exception err)
            {
                // Anything already written before the exception stays written, and the caller
                // receives 0, which is the same value returned when no branch matched.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + "" + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message
                                       + " Source : " + err.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return 0;
            }
        }

        
        /// <summary>
        /// For "New", a receipt id is drawn with GetRecId_Receipt before the save. Both branches
        /// return that id whatever Save returns. Any other SaveFlag returns 0 without saving.
        /// </summary>
        public long Save_Receipt(ReceiptMaster objAccount)
        {
            try
            {
                long retVal =0;
                AmiData objHdr = new AmiData();

                if (objAccount.SaveFlag == "New")
                {
                    
                    objAccount.Id__R_Id= GetRecId_Receipt();
                    

                    objHdr = objAccount;
                    retVal = ObjAmiDL.Save(objHdr);

                    retVal = objAccount.Id__R_Id;
                
                }
                else if (objAccount.SaveFlag == "Edit")
                {

                    objHdr = objAccount;
                    retVal = ObjAmiDL.Save(objHdr);
                    retVal = objAccount.Id__R_Id;

                }
                return retVal;

            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + "" + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message
                                       + " Source : " + err.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);return 0;

            }

        }

        /// <summary>
        /// Returns 0 without changing anything when no account_master row has AM_AccId equal to Id.
        /// Otherwise it finds the row, for this MacId and the given flag, whose AccId equals the
        /// highest AM_AccId among rows with Am_MacID 1 and flag 'A', and takes that row's RecId. If
        /// that RecId is 0, the digits after the first three of the highest id are used instead;
        /// for example, 1230045 gives "0045", which gives 45. The number found is then written as
        /// AM_RecId of account Id.
        /// </summary>
        public int Check_DuplicateId(string Flag, long Id)
        {
            try
            {

                cn = objCmp.ConnectForReader(1);
                int Num =0;
                string stmt = "select count(*) from account_master where AM_AccId='" + Id + "' ";
                MySqlCommand cmd = new MySqlCommand(stmt, cn);
                int NumCount = int.Parse(cmd.ExecuteScalar().ToString());
                cn = objCmp.ConnectForReader(1);
                  if (NumCount > 0)
                {
                    stmt = @" select AM.AM_RecId RecId,AM1.* from account_master AM ,(select max(AM_AccId) Id from account_master where Am_MacID = 1 and AM_Flag = 'A') AM1  where AM.Am_MacID = " + oGlobal.MacId + @"  and AM.AM_Flag = @Flag and AM1.Id = AM.AM_AccID ";

                    cmd = new MySqlCommand(stmt, cn);
                    // A null Flag is sent as an empty string, which the AM_Flag comparison in the
                    // query then uses.
                    cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                    MySqlDataReader rd = cmd.ExecuteReader();
                    // With no matching row, Num stays 0 and the update below stores 0 as the
                    // record id.
                    if (rd.HasRows)
                    {
                        rd.Read();
                        long AmAccId = Convert.ToInt64(rd["Id"].ToString());
                        Num = Convert.ToInt32(rd["RecID"].ToString());
                        if(Num == 0)
                        {
                            string AccId1 = AmAccId.ToString();
                            // An id of three characters or fewer makes Substring return an empty
                            // string or throw, and int.Parse fails on an empty string; either way
                            // the method returns 0 from the catch block.
                            AccId1 = AccId1.Substring(3);
                            Num = int.Parse(AccId1.ToString());
                        }
                    }
                    rd.Close();
                    cmd = new MySqlCommand("update account_master set AM_RecId = " + Num + " where Am_AccID = " + Id + " ", cn);
                    cmd.ExecuteNonQuery();

                }
                
                return Num;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + "" + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message
                                       + " Source : " + err.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);return 0;

            }

        }

      

     

        /// <summary>
        /// Reads the AM_AccType of the group row given by grpno, skipping rows whose AM_DeleteFlag
        /// is 'T'. Returns "" when no such row exists and null when the query throws, so callers
        /// can store either value as the account type.
        /// </summary>
        public string GetAccountType(long grpno)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string AccType = "";
                string gstr = "select * from account_master where AM_AccId=" + grpno + " and AM_DeleteFlag != 'T'";
                MySqlCommand gcmd = new MySqlCommand(gstr, cn);
                MySqlDataReader grd = gcmd.ExecuteReader();
                if (grd.HasRows)
                {
                    grd.Read();
                    AccType = grd["AM_AccType"].ToString();

                }
                grd.Close();
                return AccType;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + "" + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message
                                       + " Source : " + err.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return null;

            }
        }

        /// <summary>
        /// Returns the parent's AM_Level plus one, or 1 when that level is NULL; for example, a
        /// stored level of 2 gives 3. If grpNo matches no row, Read returns false and GetValue
        /// throws, so the message box is shown and 0 is returned.
        /// </summary>
        public long GetAccountLevel(long grpNo)
        {
            try
            {
                string strSQL;
                long Level = 0;
                cn = objCmp.ConnectForReader(1);
                strSQL = "select AM_Level from account_master where AM_AccId=" + grpNo;
                MySqlCommand mycommand = new MySqlCommand(strSQL, cn);
                MySqlDataReader drr = mycommand.ExecuteReader();
                drr.Read();

                if (drr.GetValue(0) is DBNull)
                    Level = 1;
                else
                {
                    Level = int.Parse(drr.GetValue(0).ToString());
                    Level++;
                }
                return Level;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + "" + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message
                                       + " Source : " + err.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return 0;

            }
        }
    }
}

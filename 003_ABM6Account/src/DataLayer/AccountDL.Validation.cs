/*
 * Runs the MySQL checks and restores behind account and group upkeep. It counts where an account
 * id is still referenced, detects duplicate names and mobile numbers, revives soft-deleted
 * accounts or groups by setting their delete flags back to 'F', and loads non-deleted groups into
 * AccountGroup lists. The methods share the class fields cn, objCmp, oGlobal and LogMessage, and
 * cn is reassigned from objCmp before each query or batch of updates. Soft deletion is carried by
 * 'T' and 'F' in the *_DeleteFlag columns. Every method catches all exceptions, shows the message
 * in a dialog, writes it to oGlobal.objLog and returns false, 0 or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using Weldano;
using ClassLibrary1;
using System.Windows.Forms;
using System.Reflection;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {

        /// <summary>
        /// Returns true only when Id is absent from every referencing column checked below and has
        /// an account_master row for objCmp.CurrentYear. It stops at the first table with a nonzero
        /// count. For example, if Id 42 appears in one voucher, the first count is 1 and false
        /// comes back without any other table being queried. An exception also yields false, so the
        /// result alone does not separate "in use" from "query failed".
        /// </summary>
        public bool ValidateUnusedAccoumt(long Id, string DBName)
        {
            try
            {
                // df starts true and each check either sets it true or returns false, so reaching
                // the final return always means true.
                bool df = true;
                // A fresh connection for DBName is taken from objCmp before each of the nine
                // counts.
                cn = objCmp.ConnectForNewConnection(DBName);
                string vEnc1 = "select count(*) from vouchers where V_AccId='" + Id + "' or V_Acc2Id = " + Id;
                MySqlCommand vEc2 = new MySqlCommand(vEnc1, cn);
                // COUNT(*) always yields one scalar row, so ExecuteScalar has a value to convert
                // even when nothing matches.
                int vEc3 = int.Parse(vEc2.ExecuteScalar().ToString());
                if (vEc3 == 0)
                {
                    df = true;
                }
                else
                { return df = false; }
                cn = objCmp.ConnectForNewConnection(DBName);
                // The same eleven IM_ columns are checked in invoice_master, challan_master,
                // order_master, purchase_master, jobwork_master and purchasechallan_master. A
                // column added to one list has to be added to all six to keep the check
                // consistent.
                vEnc1 = "select count(*) from invoice_master  where IM_TaxTypeId='" + Id + "' Or IM_InvoiceTypeId ='" + Id + "' or IM_CPartyId = " + Id + " or IM_CustId = " + Id + " or IM_SPartyId = " + Id + " or IM_SuppId = " + Id + " or  IM_SalesAccId = " + Id +
                      " or IM_AgentId = " + Id + " or IM_SubAgentId = " + Id + " or IM_HasteId = " + Id + " or IM_OrderId = " + Id;
                vEc2 = new MySqlCommand(vEnc1, cn);
                vEc3 = int.Parse(vEc2.ExecuteScalar().ToString());
                if (vEc3 == 0)
                {
                    df = true;
                }
                else
                { return df = false; }


                cn = objCmp.ConnectForNewConnection(DBName);
                vEnc1 = "select count(*) from challan_master where IM_TaxTypeId='" + Id + "' Or IM_InvoiceTypeId ='" + Id + "' or IM_CPartyId = " + Id + " or IM_CustId = " + Id + " or IM_SPartyId = " + Id + " or IM_SuppId = " + Id + " or  IM_SalesAccId = " + Id +
                                             " or IM_AgentId = " + Id + " or IM_SubAgentId = " + Id + " or IM_HasteId = " + Id + " or IM_OrderId = " + Id;
                vEc2 = new MySqlCommand(vEnc1, cn);
                vEc3 = int.Parse(vEc2.ExecuteScalar().ToString());
                if (vEc3 == 0)
                {
                    df = true;
                }
                else
                { return df = false; }

                cn = objCmp.ConnectForNewConnection(DBName);
                vEnc1 = "select count(*) from order_master where IM_TaxTypeId='" + Id + "' Or IM_InvoiceTypeId ='" + Id + "' or IM_CPartyId = " + Id + " or IM_CustId = " + Id + " or IM_SPartyId = " + Id + " or IM_SuppId = " + Id + " or  IM_SalesAccId = " + Id +
                                             " or IM_AgentId = " + Id + " or IM_SubAgentId = " + Id + " or IM_HasteId = " + Id + " or IM_OrderId = " + Id;
                vEc2 = new MySqlCommand(vEnc1, cn);
                vEc3 = int.Parse(vEc2.ExecuteScalar().ToString());
                if (vEc3 == 0)
                {
                    df = true;
                }
                else
                { return df = false; }

                cn = objCmp.ConnectForNewConnection(DBName);
                // Other accounts can point at this Id as their agent or transport in
                // account_detail. Such a link also counts as a use.
                vEnc1 = "select count(*) from  account_detail where AD_agentId1='" + Id + "'   or AD_TransportId = " + Id;
                vEc2 = new MySqlCommand(vEnc1, cn);
                vEc3 = int.Parse(vEc2.ExecuteScalar().ToString());
                if (vEc3 == 0)
                {
                    df = true;
                }
                else
                { return df = false; }

                cn = objCmp.ConnectForNewConnection(DBName);
                vEnc1 = "select count(*) from purchase_master where IM_TaxTypeId='" + Id + "' Or IM_InvoiceTypeId ='" + Id + "' or IM_CPartyId = " + Id + " or IM_CustId = " + Id + " or IM_SPartyId = " + Id + " or IM_SuppId = " + Id + " or  IM_SalesAccId = " + Id +
                                 " or IM_AgentId = " + Id + " or IM_SubAgentId = " + Id + " or IM_HasteId = " + Id + " or IM_OrderId = " + Id;

                vEc2 = new MySqlCommand(vEnc1, cn);
                vEc3 = int.Parse(vEc2.ExecuteScalar().ToString());
                if (vEc3 == 0)
                {
                    df = true;
                }
                else
                { return df = false; }

                cn = objCmp.ConnectForNewConnection(DBName);
                vEnc1 = "select count(*) from jobwork_master where IM_TaxTypeId='" + Id + "' Or IM_InvoiceTypeId ='" + Id + "' or IM_CPartyId = " + Id + " or IM_CustId = " + Id + " or IM_SPartyId = " + Id + " or IM_SuppId = " + Id + " or  IM_SalesAccId = " + Id +
                                 " or IM_AgentId = " + Id + " or IM_SubAgentId = " + Id + " or IM_HasteId = " + Id + " or IM_OrderId = " + Id;

                vEc2 = new MySqlCommand(vEnc1, cn);
                vEc3 = int.Parse(vEc2.ExecuteScalar().ToString());
                if (vEc3 == 0)
                {
                    df = true;
                }
                else
                { return df = false; }

                cn = objCmp.ConnectForNewConnection(DBName);
                vEnc1 = "select count(*) from purchasechallan_master where IM_TaxTypeId='" + Id + "' Or IM_InvoiceTypeId ='" + Id + "' or IM_CPartyId = " + Id + " or IM_CustId = " + Id + " or IM_SPartyId = " + Id + " or IM_SuppId = " + Id + " or  IM_SalesAccId = " + Id +
                             " or IM_AgentId = " + Id + " or IM_SubAgentId = " + Id + " or IM_HasteId = " + Id + " or IM_OrderId = " + Id;


                vEc2 = new MySqlCommand(vEnc1, cn);
                vEc3 = int.Parse(vEc2.ExecuteScalar().ToString());
                if (vEc3 == 0)
                {
                    df = true;
                }
                else
                { return df = false; }






                cn = objCmp.ConnectForNewConnection(DBName);
                // This last test is inverted: a count above zero passes. An Id with no
                // account_master row for the current year therefore returns false even if nothing
                // references it.
                vEnc1 = "select count(*) from account_master where AM_Year='" + objCmp.CurrentYear + "' and  AM_AccId ='" + Id + "'";

                vEc2 = new MySqlCommand(vEnc1, cn);
                vEc3 = int.Parse(vEc2.ExecuteScalar().ToString());
                if (vEc3 > 0)
                {
                    df = true;
                }
                else
                { return df = false; }




                return df;
            }


            catch (Exception ec)
            {

                // The message carries the runtime class name and this method's name, so the dialog
                // and the log show where the error arose.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        /// <summary>
        /// Counts other account_master rows, deleted or not, whose AM_AccName equals Name. It
        /// reports the lowest delete flag among them through DeleteFlag.
        /// </summary>
        public bool IsDuplicate_AccountName(string Name, long Id, string DBName, int ctr, ref string DeleteFlag)
        {
            try
            {
                int vEc3 = 0;
                string vEnc1 = "";
                MySqlCommand vEc2;
                MySqlDataReader vEc4;
                // When DBName is null or empty the lookup falls back to ConnectForReader(1)
                // instead of a named database.
                if (DBName != null && DBName.ToString() != "")
                    cn = objCmp.ConnectForNewConnection(DBName);
                else
                    cn = objCmp.ConnectForReader(1);

                vEc3 = 0;

                vEnc1 = "";
                // With COUNT(*) there is always one row, even when nothing matches. AM_DeleteFlag
                // is the lowest flag among the matching rows, so it is 'T' only when every
                // duplicate is deleted. The caller can use a 'T' here to offer a restore instead
                // of rejecting the name.
                vEnc1 = "select count(*) ctr ,min(AM_DeleteFlag) AM_DeleteFlag from account_master where AM_AccName=@Name and AM_AccId!=" + Id;
                vEc2 = new MySqlCommand(vEnc1, cn);
                // Name is bound as a parameter and null is sent as an empty string. Excluding Id
                // keeps the record being edited from matching itself. For example, editing Id 7
                // named "Cash" while Id 3 is also "Cash" gives a count of 1 and a result of true.
                vEc2.Parameters.AddWithValue("@Name", Name ?? "");
                vEc4 = vEc2.ExecuteReader();
                while (vEc4.Read())
                {
                    vEc3 = int.Parse(vEc4["ctr"].ToString());
                    // When nothing matches, MIN returns NULL, which reads as DBNull and converts
                    // to "". DeleteFlag then keeps whatever value the caller passed in.
                    if(vEc4["AM_DeleteFlag"]!=null && vEc4["AM_DeleteFlag"].ToString()!="")
                    DeleteFlag = vEc4["AM_DeleteFlag"].ToString();

                }
                vEc4.Close();
                // Any count of one or more returns true, including clashes only with deleted rows.
                // DeleteFlag is what tells those apart.
                if (vEc3 == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }

            catch (Exception ec)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;

            }
        }

        /// <summary>
        /// Returns true when another account's AD_CtMob1 equals MobileNo. A null number is sent as
        /// an empty string, so it matches other accounts whose AD_CtMob1 is empty.
        /// </summary>
        public bool IsDuplicate_MobileNo(string MobileNo, long Id)
        {
            try
            {

                cn = objCmp.ConnectForReader(1);
                int vEc3 = 0;
                string vEnc1 = "";
                // AD_AccId != Id leaves the account being edited out of the count.
                vEnc1 = "select count(*) ctr  from account_detail where AD_CtMob1=@MobileNo and AD_AccId !=" + Id;
                MySqlCommand vEc2 = new MySqlCommand(vEnc1, cn);
                vEc2.Parameters.AddWithValue("@MobileNo", MobileNo ?? "");
                MySqlDataReader vEc4 = vEc2.ExecuteReader();
                while (vEc4.Read())
                {

                    vEc3 = int.Parse(vEc4["ctr"].ToString());

                }

                if (vEc3 == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }



            }

            catch (Exception ec)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;

            }
        }


        /// <summary>
        /// Restores a soft-deleted account with this name back to 'F' across its related tables and
        /// stamps the current year. It does the same for its parent group when that group is also
        /// deleted. In Edit mode the account being edited is deleted first through Delete_Torvavo with
        /// "A". Returns 1 on success and 0 on error.
        /// </summary>
        public int Save_AccountName_Retrive(string Name, string SaveFlag, long EditId)
        {
            try
            {
                int cde;
                string Sql;
                long AccId = 0;
                long GroupNo = 0;
                if (SaveFlag == "Edit")
                {
                    // In Edit mode the account being edited is deleted before the lookup runs, so
                    // the revived account takes its place.
                    cde = Delete_Torvavo(EditId, "A");
                }

                cn = objCmp.ConnectForReader(1);
                Sql = "";
                AccId = 0;
                GroupNo = 0;
                //---------for edit time  start

                Sql = "select AM_AccId,AM_GrpNo from account_master where AM_AccName=@Name  AND AM_DeleteFlag ='T' ";
                // The name match is restricted to rows already flagged 'T'. Active accounts with
                // the same name are not touched.
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                cmd.Parameters.AddWithValue("@Name", Name ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                // If several deleted rows share the name, the last one read wins. If none match,
                // AccId and GroupNo stay 0 and every update below targets id 0.
                while (dr.Read())
                {
                    AccId = long.Parse(dr["AM_AccId"].ToString());
                    GroupNo = long.Parse(dr["AM_GrpNo"].ToString());
                }
                //---------for edit time  end


                if (GroupNo == oGlobal.GrpCustomer)
                {

                    // Accounts under the group oGlobal.GrpCustomer also have their reference rows
                    // of type 'IO' revived and stamped with the current year.
                    cn = objCmp.ConnectForReader(0);
                    Sql = "Update  reference  SET R_DeleteFlag = 'F',R_Year = '" + objCmp.CurrentYear + "' Where R_Type = 'IO' and R_AccId = " + AccId;
                    MySqlCommand cmd1 = new MySqlCommand(Sql, cn);
                    cmd1.ExecuteNonQuery();
                }
                if (GroupNo == oGlobal.GrpSupplier)
                {

                    // Accounts under oGlobal.GrpSupplier have their reference rows of type 'PO'
                    // revived in the same way.
                    cn = objCmp.ConnectForReader(0);
                    Sql = "Update  reference SET R_DeleteFlag = 'F',R_Year = '" + objCmp.CurrentYear + "' Where R_Type = 'PO' and R_AccId = " + AccId;
                    MySqlCommand cmd2 = new MySqlCommand(Sql, cn);
                    cmd2.ExecuteNonQuery();
                }

                cn = objCmp.ConnectForReader(0);
                // Only account_master receives the current year here. account_detail,
                // account_balance and person_detail get their flag reset and nothing else.
                Sql = "Update   account_master Set AM_DeleteFlag = 'F' ,AM_Year = '" + objCmp.CurrentYear + "' where AM_AccId=" + AccId;
                MySqlCommand cmd28 = new MySqlCommand(Sql, cn);
                cmd28.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                Sql = "Update   account_detail Set AD_DeleteFlag = 'F' where AD_AccId=" + AccId;
                MySqlCommand cmd29 = new MySqlCommand(Sql, cn);
                cmd29.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                Sql = "Update  account_balance Set AB_DeleteFlag = 'F' where  AB_AccId=" + AccId;
                MySqlCommand cmd30 = new MySqlCommand(Sql, cn);
                cmd30.ExecuteNonQuery();



                cn = objCmp.ConnectForReader(1);
                // person_detail is keyed by PD_Id, which holds the same value as the account's
                // AM_AccId.
                Sql = "Update  person_detail  Set PD_DeleteFlag = 'F' Where  PD_Id = " + AccId;
                MySqlCommand cmd33 = new MySqlCommand(Sql, cn);
                cmd33.ExecuteNonQuery();
                // This call comes only after every row for the account has been flagged 'F'.
                UpdateOP.UpdateopeningClosing(AccId, objCmp, oGlobal, ObjAmiDL);





                cn = objCmp.ConnectForReader(2);
                // GroupNo is itself an AM_AccId, so this finds the parent group only if it is
                // still deleted. An active parent produces no rows and the loop is skipped. For
                // example, an account under group 15 that was deleted along with it brings group
                // 15 back as well.
                Sql = "select AM_AccId from account_master where AM_DeleteFlag ='T'  and AM_AccId = " + GroupNo;
                MySqlCommand cmdGrp = new MySqlCommand(Sql, cn);
                MySqlDataReader drg = cmdGrp.ExecuteReader();
                while (drg.Read())
                {
                    long AccIdGrp = long.Parse(drg["AM_AccId"].ToString());

                    // The updates go through ConnectForReader(0), not index 2 that drg is reading
                    // on. With MySql.Data, a connection that has an open reader cannot run another
                    // command.
                    cn = objCmp.ConnectForReader(0);
                    Sql = "Update   account_master Set AM_DeleteFlag = 'F',AM_Year = '" + objCmp.CurrentYear + "'  where AM_AccId=" + AccIdGrp;
                    MySqlCommand cmdrg = new MySqlCommand(Sql, cn);
                    cmdrg.ExecuteNonQuery();


                    Sql = "Update  account_detail Set AD_DeleteFlag = 'F' where AD_AccId=" + AccIdGrp;
                    MySqlCommand cmdrg1 = new MySqlCommand(Sql, cn);
                    cmdrg1.ExecuteNonQuery();

                    // Reviving the parent group also reactivates its setting_finalacc rows,
                    // matching what Save_GroupName_Retrive does for a group.
                    Sql = "Update  setting_finalacc Set T_DeleteFlag = 'F' where  T_GrpId=" + AccIdGrp;
                    MySqlCommand cmdrg2 = new MySqlCommand(Sql, cn);
                    cmdrg2.ExecuteNonQuery();

                    UpdateOP.UpdateopeningClosing(AccIdGrp, objCmp, oGlobal, ObjAmiDL);

                }



                // The method returns 1 whenever no exception occurs, even if no deleted row
                // matched and the updates hit id 0.
                return 1;
            }

            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// This is the group version of the account restore. It matches only rows with AM_Flag 'G'
        /// and also revives the group's setting_finalacc rows. In Edit mode the edited group is
        /// deleted first through Delete_Torvavo with "G". Returns 1 on success and 0 on error.
        /// </summary>
        public int Save_GroupName_Retrive(string Name, string SaveFlag, long EditId)
        {
            try
            {
                int cde;
                string Sql;
                long AccId = 0;

                if (SaveFlag == "Edit")
                {
                    cde = Delete_Torvavo(EditId, "G");
                }

                cn = objCmp.ConnectForReader(1);
                Sql = "";
                AccId = 0;

                // AM_Flag 'G' limits the match to group rows. With several matches the last one
                // read is used, and with none AccId stays 0.
                Sql = "select AM_AccId from account_master where AM_AccName=@Name  AND AM_DeleteFlag ='T' AND AM_Flag = 'G'  ";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                cmd.Parameters.AddWithValue("@Name", Name ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    AccId = long.Parse(dr["AM_AccId"].ToString());
                }

                // Unlike the account restore, no reference, account_balance, person_detail or
                // parent-group rows are revived here.
                cn = objCmp.ConnectForReader(0);
                Sql = "Update   account_master Set AM_DeleteFlag = 'F',AM_Year = '" + objCmp.CurrentYear + "'  where AM_AccId=" + AccId;
                MySqlCommand cmd1 = new MySqlCommand(Sql, cn);
                cmd1.ExecuteNonQuery();


                // The account_detail and setting_finalacc updates reuse the connection opened for
                // the account_master update.
                Sql = "Update  account_detail Set AD_DeleteFlag = 'F' where AD_AccId=" + AccId;
                MySqlCommand cmd2 = new MySqlCommand(Sql, cn);
                cmd2.ExecuteNonQuery();

                Sql = "Update  setting_finalacc Set T_DeleteFlag = 'F' where  T_GrpId=" + AccId;
                MySqlCommand cmd3 = new MySqlCommand(Sql, cn);
                cmd3.ExecuteNonQuery();

                UpdateOP.UpdateopeningClosing(AccId, objCmp, oGlobal, ObjAmiDL);
                return 1;
            }

            catch (Exception ec)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Lists non-deleted groups ordered by name. An empty AccType gives all groups, including
        /// those with AM_GrpNo 0. "-" keeps only groups with AM_GrpNo above 0. Any other value also
        /// requires AM_AccType to equal it.
        /// </summary>
        public List<AccountGroup> ReadAllUnderGroup(string AccType)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);

                List<AccountGroup> listGroup = new List<AccountGroup>();


                string Sql = "";
                Sql = "select * from account_master where AM_Flag='G'   and AM_DeleteFlag != 'T' ";

                if (AccType == "")
                {
                }
                else if (AccType == "-")
                {
                    Sql = Sql + "  and AM_GrpNo>0";
                }
                else
                {
                    Sql = Sql + " And AM_AccType=@AccType and AM_GrpNo>0";
                }

                Sql = Sql + "  order by AM_AccName";

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                // @AccType is added in all three cases, including the ones where the SQL text has
                // no such placeholder.
                cmd.Parameters.AddWithValue("@AccType", AccType ?? "");
                MySqlDataReader dr1 = cmd.ExecuteReader();

                while (dr1.Read())
                {

                    AccountGroup Temp = new AccountGroup();
                    // Ids are converted to int. A value above Int32.MaxValue throws
                    // OverflowException, which the catch turns into a null result.
                    Temp.Id__AM_AccId = Convert.ToInt32(dr1["AM_AccId"].ToString());
                    Temp.Name__AM_AccName = dr1["AM_AccName"].ToString();
                    Temp.GroupNo__AM_GrpNo = Convert.ToInt32(dr1["AM_GrpNo"].ToString());
                    Temp.AccType__AM_AccType = dr1["AM_AccType"].ToString();

                    listGroup.Add(Temp);

                }
                return listGroup;
            }

            catch (Exception ec)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Errors give null rather than an empty list, so callers need a null check before
                // iterating.
                return null;

            }
        }

        /// <summary>
        /// Same filtering as the one-argument overload, but AM_Flag comes from Flag instead of
        /// being fixed to 'G'. AccIds and GrpIds optionally narrow the rows by account id and by
        /// group number.
        /// </summary>
        public List<AccountGroup> ReadAllUnderGroup(string AccType, string AccIds, string Flag, string GrpIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);

                List<AccountGroup> listGroup = new List<AccountGroup>();


                string Sql = "";
                Sql = "select * from account_master where AM_Flag=@Flag  and AM_DeleteFlag != 'T'";

                if (AccType == "")
                {
                }
                else if (AccType == "-")
                {
                    Sql = Sql + "  and AM_GrpNo>0";
                }
                else
                {
                    Sql = Sql + " And AM_AccType=@AccType and AM_GrpNo>0";
                }

                // The command is created empty so AddIdListParameters can attach its parameters
                // first. Text and connection are set only after the full SQL is built.
                MySqlCommand cmd = new MySqlCommand();

                // Only an empty string skips this filter. The text AddIdListParameters returns is
                // placed inside IN (...), with parameter names based on the given prefix.
                if (AccIds != "")
                {
                    Sql = Sql + " And AM_AccId  in (" + AddIdListParameters(cmd, "@AccId", AccIds) + ") ";
                }

                if (GrpIds != "")
                {
                    Sql = Sql + " And AM_GrpNo  in (" + AddIdListParameters(cmd, "@GrpId", GrpIds) + ") ";
                }

                Sql = Sql + "  order by AM_AccName";

                cmd.CommandText = Sql;
                cmd.Connection = cn;
                // @Flag is bound after the IN-list parameters, so all parameters sit on the same
                // command before it executes.
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                cmd.Parameters.AddWithValue("@AccType", AccType ?? "");
                MySqlDataReader dr1 = cmd.ExecuteReader();

                while (dr1.Read())
                {

                    AccountGroup Temp = new AccountGroup();
                    Temp.Id__AM_AccId = Convert.ToInt32(dr1["AM_AccId"].ToString());
                    Temp.Name__AM_AccName = dr1["AM_AccName"].ToString();
                    Temp.GroupNo__AM_GrpNo = Convert.ToInt32(dr1["AM_GrpNo"].ToString());
                    Temp.AccType__AM_AccType = dr1["AM_AccType"].ToString();

                    listGroup.Add(Temp);

                }
                return listGroup;
            }

            catch (Exception ec)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;

            }
        }

        /// <summary>
        /// Returns the top-level groups, those with AM_GrpNo 0 that are not deleted. There is no
        /// ORDER BY, so the list follows whatever order the server returns.
        /// </summary>
        public List<AccountGroup> ReadAllGroup()
        {
            try
            {
                cn = objCmp.ConnectForReader(1);

                List<AccountGroup> listGroup1 = new List<AccountGroup>();


                string Sql = "";
                Sql = "select * from account_master where AM_Flag='G' and AM_GrpNo = '0' and AM_DeleteFlag != 'T' ";

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                MySqlDataReader dr1 = cmd.ExecuteReader();

                while (dr1.Read())
                {

                    AccountGroup Temp = new AccountGroup();
                    // Like the other readers, ids go through Convert.ToInt32, so an out-of-range
                    // id ends in the catch and a null result.
                    Temp.Id__AM_AccId = Convert.ToInt32(dr1["AM_AccId"].ToString());
                    Temp.Name__AM_AccName = dr1["AM_AccName"].ToString();
                    Temp.GroupNo__AM_GrpNo = Convert.ToInt32(dr1["AM_GrpNo"].ToString());
                    Temp.AccType__AM_AccType = dr1["AM_AccType"].ToString();

                    listGroup1.Add(Temp);

                }

                dr1.Close();
                return listGroup1;
            }

            catch (Exception ec)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;

            }
        }
    }
}

/*
 * Moves every reference from one account id to another across the invoice, challan, purchase,
 * jobwork, voucher, reference, stock and account-detail tables, and reads balances, account
 * records, id lists and distinct ECC numbers from MySQL. All methods share the class-level
 * connection field cn, which objCmp.ConnectForReader or ConnectForNewConnection reassigns on each
 * call. Most methods handle a failure by showing a message box, writing an exception-log entry and
 * returning a neutral value (0, null or an empty string). GetIds returns a comma-joined id list
 * that ReadAccountAll accepts, and both methods turn such a list into numbered parameters through
 * AddIdListParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using System.Data.SqlClient;



using Weldano;





using System.Data;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        /// <summary>
        /// Returns 1 when every statement and call ran, and 0 after any exception. AccType
        /// "Customer", "Worker" or "Supplier" takes the account-id branch; any other value, null
        /// included, takes the agent branch. Flag "Y" repeats the update batch and the
        /// UpdateopeningClosing calls in each database named in the DBName column of
        /// objCmp.dtCmpName. No transaction is opened here, so statements that already ran in one
        /// database keep their changes if a later database or call throws.
        /// </summary>
        public int MergeBill_All(long FromId, long ToId, string AccType, string Flag)
        {

            try
            {


                if (AccType == "Customer" || AccType == "Worker" || AccType == "Supplier")
                {

                    cn = objCmp.ConnectForReader(0);
                    string strQry = "";
                    // "Customer" rewrites the sales-side tables, while "Worker" and "Supplier"
                    // share the purchase, jobwork and purchase-challan tables.
                    if (AccType == "Customer")
                    {
                        strQry = strQry + "update invoice_master  set IM_CustId = " + ToId + " where IM_CustId = " + FromId + ";";
                        strQry = strQry + " update challan_master set IM_CustId = " + ToId + " where IM_CustId = " + FromId + ";";
                    }
                    else
                    {
                        strQry = strQry + "update purchase_master set IM_CustId = " + ToId + " where IM_CustId = " + FromId + ";";
                        strQry = strQry + "update jobwork_master set IM_CustId = " + ToId + " where IM_CustId = " + FromId + ";";
                        strQry = strQry + " update purchasechallan_master set IM_CustId = " + ToId + " where IM_CustId = " + FromId + ";";
                    }
                    // These voucher, reference, stock and account-detail updates run for all three
                    // account types, whichever set of document tables was chosen above.
                    strQry = strQry + "update vouchers set V_AccId = " + ToId + " where V_AccId = " + FromId + ";";
                    strQry = strQry + "update reference set R_AccId = " + ToId + " where R_AccId = " + FromId + ";";
                    strQry = strQry + "update reference_details set RD_AccId = " + ToId + " where RD_AccId = " + FromId + ";";
                    strQry = strQry + "update reference_transaction set R_AccId = " + ToId + " where R_AccId = " + FromId + ";";

                    strQry = strQry + "update stock_master set S_AccId = " + ToId + " where S_AccId = " + FromId + ";";
                    strQry = strQry + "update stock_reference set SR_AccId = " + ToId + " where SR_AccId = " + FromId + ";";
                    strQry = strQry + "update account_detail set AD_PartyId = " + ToId + " where AD_PartyId = " + FromId + ";";
                    strQry = strQry + "update account_detail set AD_AgentId1 = " + ToId + " where AD_AgentId1 = " + FromId + ";";

                    // The batch is sent as one multi-statement command on cn. For example, with
                    // FromId 12 and ToId 7 it contains "update vouchers set V_AccId = 7 where
                    // V_AccId = 12;" and the same pattern for each other table.
                    MySqlCommand myc = new MySqlCommand(strQry, cn);
                    myc.ExecuteNonQuery();



                    // Each iteration replaces cn with a connection to that row's DBName and runs
                    // the same strQry text, so every listed database receives exactly the same
                    // updates.
                    if (Flag == "Y")
                    {
                        for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                        {
                            string dt = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                            cn = objCmp.ConnectForNewConnection(dt);

                            myc = new MySqlCommand(strQry, cn);
                            myc.ExecuteNonQuery();
                        }
                    }


                    // This runs only after the batches have finished in every database, so each
                    // call works on data that already points at ToId. It runs for ToId first, in
                    // the current database and then in each listed one, and then the same sequence
                    // runs for FromId.
                    UpdateOP.UpdateopeningClosing(ToId, objCmp, oGlobal, ObjAmiDL);


                    if (Flag == "Y")
                    {
                        for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                        {
                            string dt = objCmp.dtCmpName.Rows[i]["DBName"].ToString();

                            UpdateOP.UpdateopeningClosing(ToId, objCmp, oGlobal, dt, ObjAmiDL);

                        }
                    }




                    UpdateOP.UpdateopeningClosing(FromId, objCmp, oGlobal, ObjAmiDL);



                    if (Flag == "Y")
                    {
                        for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                        {
                            string dt = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                            UpdateOP.UpdateopeningClosing(FromId, objCmp, oGlobal, dt, ObjAmiDL);

                        }
                    }







                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    string strQry = "";
                    // "Agent" rewrites the invoice and challan tables, and every other type falls
                    // through to the purchase, jobwork and purchase-challan agent columns. The
                    // Agent case also moves invoice_master rows whose IM_CustId is FromId.
                    if (AccType == "Agent")
                    {
                        strQry = strQry + "update invoice_master  set IM_CustId = " + ToId + " where IM_CustId = " + FromId + ";";
                        strQry = strQry + "update invoice_master  set IM_AgentId = " + ToId + " where IM_AgentId = " + FromId + ";";
                        strQry = strQry + " update challan_master set IM_AgentId = " + ToId + " where IM_AgentId = " + FromId + ";";
                    }
                    else
                    {
                        strQry = strQry + "update purchase_master set IM_AgentId = " + ToId + " where IM_AgentId = " + FromId + ";";
                        strQry = strQry + "update jobwork_master set IM_AgentId = " + ToId + " where IM_AgentId = " + FromId + ";";
                        strQry = strQry + " update purchasechallan_master set IM_AgentId = " + ToId + " where IM_AgentId = " + FromId + ";";

                    }
                    // Both the agent columns and the account columns of vouchers and reference are
                    // moved, so a row that holds FromId in either column ends up pointing at ToId.
                    strQry = strQry + "update vouchers set V_AgentId = " + ToId + " where V_AgentId = " + FromId + ";";
                    strQry = strQry + "update reference set R_AgentId = " + ToId + " where R_AgentId = " + FromId + ";";
                    strQry = strQry + "update vouchers set V_AccId = " + ToId + " where V_AccId = " + FromId + ";";
                    strQry = strQry + "update reference set R_AccId = " + ToId + " where R_AccId = " + FromId + ";";
                    strQry = strQry + "update reference_details set RD_AccId = " + ToId + " where RD_AccId = " + FromId + ";";
                    strQry = strQry + "update reference_transaction set R_AccId = " + ToId + " where R_AccId = " + FromId + ";";

                    strQry = strQry + "update stock_master set S_AccId = " + ToId + " where S_AccId = " + FromId + ";";
                    strQry = strQry + "update stock_reference set SR_AccId = " + ToId + " where SR_AccId = " + FromId + ";";
                    // Accounts that named FromId as their first or second agent are moved to ToId.
                    strQry = strQry + "update account_detail set AD_AgentId1 = @ToId where AD_AgentId1 = @FromId;";
                    strQry = strQry + "update account_detail set AD_AgentId2 = @ToId where AD_AgentId2 = @FromId;";

                    // Only the two account_detail statements use @ToId and @FromId, and every
                    // other statement has the ids written into its text. Each new MySqlCommand in
                    // the loop below must add both parameters again, because parameters belong to
                    // the command object.
                    MySqlCommand myc = new MySqlCommand(strQry, cn);
                    myc.Parameters.AddWithValue("@ToId", ToId);
                    myc.Parameters.AddWithValue("@FromId", FromId);
                    myc.ExecuteNonQuery();

                    if (Flag == "Y")
                    {
                        for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                        {
                            string dt = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                            cn = objCmp.ConnectForNewConnection(dt);

                            myc = new MySqlCommand(strQry, cn);
                            myc.Parameters.AddWithValue("@ToId", ToId);
                            myc.Parameters.AddWithValue("@FromId", FromId);
                            myc.ExecuteNonQuery();
                        }
                    }


                    // This follows the same order as the account branch: ToId is handled locally
                    // and then in each listed database, and FromId is handled afterwards.
                    UpdateOP.UpdateopeningClosing(ToId, objCmp, oGlobal, ObjAmiDL);


                    if (Flag == "Y")
                    {

                        for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                        {
                            string dt = objCmp.dtCmpName.Rows[i]["DBName"].ToString();

                            UpdateOP.UpdateopeningClosing(ToId, objCmp, oGlobal, dt, ObjAmiDL);

                        }
                    }



                    UpdateOP.UpdateopeningClosing(FromId, objCmp, oGlobal, ObjAmiDL);


                    if (Flag == "Y")
                    {
                        for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                        {
                            string dt = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                            UpdateOP.UpdateopeningClosing(FromId, objCmp, oGlobal, dt, ObjAmiDL);

                        }
                    }




                }


                // Reaching this line means that no statement and no UpdateopeningClosing call
                // threw.
                return 1;
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ ClassName ~ Method() : message Source : source".
                // The modal MessageBox blocks the thread until the user closes it, and only then
                // is the log entry written.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;

            }




        }











        /// <summary>
        /// Sums Ab_opening for objCmp.CurrentYear, grouped by sign. The 'D' total goes into Debit
        /// and the 'C' total is returned. For example, grouped rows D 500 and C 300 set Debit to
        /// 500 and return 300. If no 'D' group exists, Debit keeps the caller's value, and if no
        /// 'C' group exists the result is 0.
        /// </summary>
        public double ReadOpening(ref double Debit)
        {

            try
            {

                double amt = 0;

                cn = objCmp.ConnectForReader(0);
                // The GROUP BY yields at most one row per distinct sign value, and no rows at all
                // when the year has no balances.
                string Qry = "select sum(Ab_opening) Balance,ab_OpeningSign FROM account_balance  where ab_year = @Year Group by ab_OpeningSign";

                MySqlCommand cm = new MySqlCommand(Qry, cn);
                cm.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                var dt = cm.ExecuteReader();

                while (dt.Read())
                {
                    if (dt["Ab_OpeningSign"].ToString() == "D")
                    {
                        Debit = Convert.ToDouble(dt["Balance"].ToString());

                    }

                    if (dt["Ab_OpeningSign"].ToString() == "C")
                    {
                        amt = Convert.ToDouble(dt["Balance"].ToString());

                    }




                }

                // On an exception the method returns 0, and Debit may already have been set if the
                // 'D' row was read before the failure.
                return amt;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }







        }

        /// <summary>
        /// Filters account_balance on objCmp.CurrentYear and AccId. The loop overwrites strSign and
        /// amt on each row, so when several groups come back, the last row read decides both
        /// values. With no rows, amt is 0 and strSign keeps the caller's value.
        /// </summary>
        public double ReadClosing(ref string strSign, long AccId)
        {
            try
            {
                double amt = 0;

                cn = objCmp.ConnectForReader(0);
                // Rows are grouped by ab_OpeningSign, while the selected sign column is
                // ab_ClosingSign, so one account can produce one row per opening sign.
                string Qry = "select sum(ab_Closing) Balance,ab_ClosingSign FROM account_balance  where ab_year = @Year and AB_AccId= " + AccId + " Group by ab_OpeningSign";

                MySqlCommand cm = new MySqlCommand(Qry, cn);
                cm.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                var dt = cm.ExecuteReader();

                while (dt.Read())
                {

                    strSign = dt["ab_ClosingSign"].ToString();
                    amt = Convert.ToDouble(dt["Balance"].ToString());


                }

                return amt;


            }
            catch (Exception ex)
            {

                // Unlike the other readers, this path shows no message and writes no log entry, so
                // a caller cannot tell a failure apart from a zero balance.
                return 0;
            }







        }


        /// <summary>
        /// AccId is a comma-separated list of numeric ids, and bare or single-quoted ids are both
        /// accepted. The method joins account_master to account_detail, skips rows whose
        /// AM_DeleteFlag is 'T' and orders the result by account name. It returns null after any
        /// failure, including a non-numeric id or an empty integer column.
        /// </summary>
        public List<Account> ReadAccountAll(string AccId)
        {

            try
            {
                cn = objCmp.ConnectForReader(2);
                List<Account> lstItem = new List<Account>();
                MySqlCommand cm = new MySqlCommand();
                cm.Connection = cn;
                // AddIdListParameters adds @AccId0, @AccId1 and so on to cm and returns their
                // names. For example, "5,'7'" becomes "in (@AccId0,@AccId1)". An empty list leaves
                // "in ()", which MySQL rejects, so the method then returns null.
                string Qry = "select * from  account_detail AD ,account_master AM where AM.AM_AccId=AD.AD_AccId and AM.AM_AccId in (" + AddIdListParameters(cm, "@AccId", AccId) + ")    and AM.AM_DeleteFlag !='T' order By AM_AccName";

                cm.CommandText = Qry;
                var dt = cm.ExecuteReader();

                while (dt.Read())
                {
                    Account sv = new Account();
                    // Convert.ToInt32 on an empty string throws a FormatException, so a NULL in
                    // any of these required integer columns aborts the whole read rather than just
                    // that row.
                    sv.Id__AM_AccId = Convert.ToInt32(dt["AM_AccId"].ToString());
                    sv.MacId__AM_MacId = Convert.ToInt32(dt["AM_MacId"].ToString());
                    sv.recordId__AM_RecId = Convert.ToInt32(dt["AM_RecId"].ToString());
                    sv.UserId__AM_UserId = Convert.ToInt32(dt["AM_UserId"].ToString());

                    sv.Code__AM_AccCode = dt["AM_AccCode"].ToString();
                    sv.Name__AM_AccName = dt["AM_AccName"].ToString();
                    sv.DisplayName__AM_AccAlias = dt["AM_AccAlias"].ToString();
                    sv.AccType__AM_AccType = dt["AM_AccType"].ToString();
                    sv.GroupNo__AM_GrpNo = Convert.ToInt32(dt["AM_GrpNo"].ToString());

                    sv.Opening__AM_Opening = Convert.ToDouble(dt["AM_Opening"].ToString());
                    sv.OpeningSign__AM_OpeningSign = dt["AM_OpeningSign"].ToString();
                    sv.Remarks__AM_Remarks = dt["AM_Remarks"].ToString();

                    // sv.AccDetails must already be an object when an Account is constructed, or
                    // this first AD_ assignment throws a NullReferenceException and the method
                    // returns null.
                    sv.AccDetails.UserId__AD_UserId = Convert.ToInt32(dt["AD_UserId"].ToString());
                    sv.AccDetails.ContactPerson1__AD_CtPerson1 = dt["AD_CtPerson1"].ToString();
                    sv.AccDetails.ContactPerson2__AD_CtPerson2 = dt["AD_CtPerson2"].ToString();
                    sv.AccDetails.Address1__AD_Address1 = dt["AD_Address1"].ToString();
                    sv.AccDetails.Address2__AD_Address2 = dt["AD_Address2"].ToString();
                    sv.AccDetails.Address3__AD_Address3 = dt["AD_Address3"].ToString();
                    sv.AccDetails.Area__AD_Area = dt["AD_Area"].ToString();
                    sv.AccDetails.City__AD_City = dt["AD_City"].ToString();
                    sv.AccDetails.PinCode__AD_Pin = dt["AD_Pin"].ToString();
                    sv.AccDetails.State__AD_State = dt["AD_State"].ToString();
                    sv.AccDetails.Phone01__AD_Phone_O1 = dt["AD_Phone_O1"].ToString();
                    sv.AccDetails.Phone02__AD_Phone_O2 = dt["AD_Phone_O2"].ToString();
                    sv.AccDetails.Mobile1__AD_Mobile1 = dt["AD_Mobile1"].ToString();
                    sv.AccDetails.Mobile2__AD_Mobile2 = dt["AD_Mobile2"].ToString();
                    sv.AccDetails.PhoneR__AD_Phone_R = dt["AD_Phone_R"].ToString();
                    sv.AccDetails.Fax__AD_Fax = dt["AD_Fax"].ToString();
                    sv.AccDetails.Email__AD_Email = dt["AD_Email"].ToString();
                    sv.AccDetails.Website__AD_Website = dt["AD_Website"].ToString();
                    sv.AccDetails.Division__AD_Division = dt["AD_Division"].ToString();
                    sv.AccDetails.DlNo1__AD_DLNo1 = dt["AD_DLNo1"].ToString();
                    sv.AccDetails.DlNo2__AD_DLNo2 = dt["AD_DLNo2"].ToString();

                    sv.AccDetails.PrintingAddress__AD_PrintingAddress = dt["AD_PrintingAddress"].ToString();

                    sv.AccDetails.CstNo__AD_CSTNo = dt["AD_CSTNo"].ToString();
                    sv.AccDetails.TinNo__AD_TinNo = dt["AD_TinNo"].ToString();
                    sv.AccDetails.PanNo__AD_PANNo = dt["AD_PANNo"].ToString();
                    sv.AccDetails.AadharNo__AD_AadharNo = dt["AD_AadharNo"].ToString();
                    sv.AccDetails.LicenceNo__AD_LicenceNo = dt["AD_LicenceNo"].ToString();
                    sv.AccDetails.EccNo__AD_ECCNo = dt["AD_ECCNo"].ToString();
                    sv.AccDetails.EsicNo__AD_ESICNo = dt["AD_ESICNo"].ToString();
                    sv.AccDetails.OaNo__AD_OANo = dt["AD_OANo"].ToString();
                    sv.AccDetails.RegNo__AD_RegistrationNo = dt["AD_RegistrationNo"].ToString();
                    sv.AccDetails.PfNo__AD_PFNo = dt["AD_PFNo"].ToString();
                    sv.AccDetails.PrintingAddress__AD_PrintingAddress = dt["AD_PrintingAddress"].ToString();
                    sv.AccDetails.ShowAll__AD_ShowInAll = dt["AD_ShowInAll"].ToString();

                    // A reader never returns null for a column, only DBNull, and DBNull converts
                    // to an empty string. The empty-string check is therefore what skips NULL
                    // values, and the property then keeps its default.
                    if (dt["AD_UsedInVat"] != null)
                        if (dt["AD_UsedInVat"].ToString() != "")
                            sv.AccDetails.UsedInVat__AD_UsedInVat = char.Parse(dt["AD_UsedInVat"].ToString());

                    if (dt["AD_TaxTypeId"] != null)
                        if (dt["AD_TaxTypeId"].ToString() != "")
                            sv.AccDetails.TaxTypeId__AD_TaxTypeId = Int32.Parse(dt["AD_TaxTypeId"].ToString());

                    if (dt["AD_InvTypeId"] != null)
                        if (dt["AD_InvTypeId"].ToString() != "")
                            sv.AccDetails.InvTypeId__AD_InvTypeId = Int32.Parse(dt["AD_InvTypeId"].ToString());

                    if (dt["AD_TaxPer"] != null)
                        if (dt["AD_TaxPer"].ToString() != "")
                            sv.AccDetails.TaxPer__AD_TaxPer = double.Parse(dt["AD_TaxPer"].ToString());

                    if (dt["AD_TaxForm"] != null)
                        if (dt["AD_TaxForm"].ToString() != "")
                            sv.AccDetails.TaxForm__AD_TaxForm = (dt["AD_TaxForm"].ToString());

                    if (dt["AD_VatType"] != null)
                        if (dt["AD_VatType"].ToString() != "")
                            sv.AccDetails.VatType__AD_VatType = (dt["AD_VatType"].ToString());



                    if (dt["AD_Tax1AccId"] != null)
                        if (dt["AD_Tax1AccId"].ToString() != "")
                            sv.AccDetails.Tax1AccId__AD_Tax1AccId = Int32.Parse(dt["AD_Tax1AccId"].ToString());



                    // These four id columns have no empty-value guard, so a NULL in any of them
                    // fails the read.
                    sv.AccDetails.AgentId1__AD_AgentId1 = Convert.ToInt32(dt["AD_AgentId1"].ToString());
                    sv.AccDetails.AgentId2__AD_AgentId2 = Convert.ToInt32(dt["AD_AgentId2"].ToString());
                    sv.AccDetails.HasteId__AD_HasteId = Convert.ToInt32(dt["AD_HasteId"].ToString());
                    sv.AccDetails.PartyId__AD_PartyId = Convert.ToInt32(dt["AD_PartyId"].ToString());
                    sv.AccDetails.Transport__AD_Transport = dt["AD_Transport"].ToString();
                    lstItem.Add(sv);
                }

                // The reader is closed here only on success, because the catch path leaves it
                // open.
                dt.Close();


                return lstItem;

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;

            }
        }










        /// <summary>
        /// GrpNo is a comma-separated list of group numbers. Returns the matching AM_AccID values
        /// joined by commas, for example "3,8,15", in the form ReadAccountAll accepts. When no
        /// account matches, the aggregate yields a single NULL, which reads as an empty string.
        /// </summary>
        public string GetIds(string GrpNo)
        {
            try
            {

                cn = objCmp.ConnectForReader(2);
                string Ids = "";
                MySqlCommand cm = new MySqlCommand();
                cm.Connection = cn;
                // GROUP_CONCAT output is capped at the server's group_concat_max_len, so a very
                // long id list comes back truncated.
                string Qry = "   select Group_Concat(AM_AccID) StrIds from account_master where AM_GrpNo in (" + AddIdListParameters(cm, "@GrpNo", GrpNo) + ");";

                cm.CommandText = Qry;
                var dt = cm.ExecuteReader();

                while (dt.Read())
                {

                    // This null check never matches, because the column arrives as DBNull, whose
                    // string form is empty.
                    if (dt["StrIds"] != null)
                        Ids = dt["StrIds"].ToString();
                }

                return Ids;

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";

            }
        }


        /// <summary>
        /// Splits values on commas and drops empty pieces. Each piece is trimmed of spaces and
        /// single quotes and parsed as a long with the invariant culture, then added as prefix plus
        /// a running index. A non-numeric piece throws a FormatException, and a null values string
        /// throws before any parameter is added.
        /// </summary>
        private static string AddIdListParameters(MySqlCommand cm, string prefix, string values)
        {
            List<string> names = new List<string>();
            foreach (string part in values.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The index comes from names.Count, so the parameter names are 0-based and
                // contiguous even when empty pieces were skipped. For example, "4,,9" yields
                // @GrpNo0 and @GrpNo1.
                string name = prefix + names.Count;
                cm.Parameters.AddWithValue(name, long.Parse(part.Trim().Trim('\''), System.Globalization.CultureInfo.InvariantCulture));
                names.Add(name);
            }
            // An input with no usable pieces returns an empty string, which leaves the caller's IN
            // clause empty.
            return string.Join(",", names);
        }


        /// <summary>
        /// Returns each distinct, non-empty AD_EccNo value from account_detail in sorted order,
        /// wrapped as the Text of an AmisysItem. Returns null after a failure.
        /// </summary>
        public List<AmisysItem> Get_ProductName()
        {
            try
            {
                List<AmisysItem> lstItem = new List<AmisysItem>();
                cn = objCmp.ConnectForReader(0);
                // NULL values are also left out, because the comparison NULL != '' is not true in
                // SQL.
                string Qry = " select Distinct(AD_EccNo) from account_detail WHERE AD_EccNo != '' order by AD_EccNo ";

                MySqlCommand cm = new MySqlCommand(Qry, cn);
                var dt = cm.ExecuteReader();

                while (dt.Read())
                {
                    AmisysItem amtItem = new AmisysItem();
                    amtItem.Text = dt["AD_EccNo"].ToString();
                    lstItem.Add(amtItem);
                }

                return lstItem;

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }










        /// <summary>
        /// Forwards to the wider overload with the same arguments, supplying "", "", 0 and "" for
        /// its four trailing parameters, and fills dt through the same ref.
        /// </summary>
        public void ReadAllAccountNew_DataTable(ref DataTable dt, long EditId, string AccType, long GrpNo, string StrName, string StrCity, string StrArea, long AgentId, string PartyFlag, double FromAmt, double ToAmt, string BlackListFlag, bool opening, bool blnAgentName, string Category, string GState
           )
        {

            ReadAllAccountNew_DataTable(ref dt, EditId, AccType, GrpNo, StrName, StrCity, StrArea, AgentId, PartyFlag, FromAmt, ToAmt, BlackListFlag, opening, blnAgentName, Category, GState, "", "", 0, "");
        }
    }
}

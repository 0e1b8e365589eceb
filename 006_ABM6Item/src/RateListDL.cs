/*
 * Reads and writes customer-specific item rates kept in the rate_list table of a MySQL database,
 * along with the item and account lookups used to choose and show them. Each method gets its
 * connection from objCmp.ConnectForReader, builds SQL text, and then maps rows into RateList or
 * Account objects, fills a DataTable, or runs a delete. Writes follow one pattern: DeleteAll
 * clears what a customer already has for an item, GetId supplies the next R_Id as the maximum plus
 * one, and ObjAmiDL.Save receives the stamped RateList. GetCustItemRate and
 * GetCustItemRate_Tranport ask for connection slot 1, and every other method that connects asks
 * for slot 0; GetCustItemRate is called while a slot-0 reader is still open. Every method catches
 * its own exceptions, shows and logs the message, and returns null, 0 or nothing instead of
 * rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using ABM6_Account;
namespace ABM6_Item
{
    /// <summary>
    /// All methods work through the Company and ABM6_Global objects given to the constructor, so
    /// both must be set before any call.
    /// </summary>
    public class RateListDL
    {
        private LorraTor.Company objCmp;
        /// <summary>
        /// Each method overwrites this with the connection it just obtained, so it only refers to
        /// the connection of the most recent call.
        /// </summary>
        private MySqlConnection cn;
        public int RateId;
        private LorraTor.ABM6_Global oGlobal;
        /// <summary>
        /// Receives each stamped RateList in every Save method; its int result is what
        /// Save(RateList) returns.
        /// </summary>
        LorraTor.AmiDataDL ObjAmiDL;
        baseItem objBaseItem = new baseItem();
        private RateList ObjRate = new RateList();
        /// <summary>
        /// Shared buffer for the last error text; each catch block rebuilds it before showing and
        /// logging it.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Keeps the company and global objects and builds the AmiDataDL that the Save methods hand
        /// their records to.
        /// </summary>
        public RateListDL(LorraTor.Company ObjC, LorraTor.ABM6_Global OG)
        {
            this.objCmp = ObjC;
            this.oGlobal = OG;
            ObjAmiDL = new LorraTor.AmiDataDL(ObjC, OG);
        }
        /// <summary>
        /// Returns id and name of the accounts whose AM_AccId is one of seven ids read from oGlobal
        /// (RateListAcc, GrpCustomer, GrpAgent, WrpGrp1Acc to WrpGrp3Acc, GrpWorker); rows with
        /// AM_DeleteFlag 'T' are left out.
        /// </summary>
        public List<ABM6_Account.Account> comboRate()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Account> lstAC = new List<Account>();
                string strSql;
                // The ids are joined into an IN list such as 5,12,13,20; if any of the globals
                // renders as empty text, the list no longer parses, ExecuteReader throws and the
                // method returns null.
                strSql = "select * from account_master where "+
                    " AM_DeleteFlag != 'T' and "+
                    " AM_AccId in (" + oGlobal.RateListAcc + ","+
                    oGlobal.GrpCustomer + "," + oGlobal.GrpAgent + "," + oGlobal.WrpGrp1Acc + "," + oGlobal.WrpGrp2Acc + "," + oGlobal.WrpGrp3Acc + "," + oGlobal.GrpWorker + ")";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    Account ac = new Account();
                    ac.Id__AM_AccId = Convert.ToInt32(dt["AM_AccId"]);
                    ac.Name__AM_AccName = dt["AM_AccName"].ToString();
                    lstAC.Add(ac);
                }
                dt.Close();
                return lstAC;
            }
            catch (System.Exception ex)
            {
                // Builds text such as "Err ~ RateListDL ~ comboRate() : <message> Source :
                // <source>", shows it in a modal message box and then writes it to the exception
                // log; returning null lets callers tell a failure from an empty list.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Lists the accounts with AM_Flag 'A' in account group id that are not flagged deleted; a
        /// group with no accounts gives an empty list, not null.
        /// </summary>
        public List<ABM6_Account.Account> alstAccount(long id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Account> lstAC = new List<Account>();
                string strSql;
                strSql = "select * from account_master where AM_Flag='A' and AM_GrpNo=" + id + " and AM_DeleteFlag != 'T'";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    Account ac = new Account();
                    ac.Id__AM_AccId = Int32.Parse(dt["AM_AccId"].ToString());
                    ac.Name__AM_AccName = dt["AM_AccName"].ToString();
                    lstAC.Add(ac);
                }
                dt.Close();
                return lstAC;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Builds one RateList per item with IM_Flag 'I' that is not flagged deleted, carrying the
        /// item's master sale rate IM_SRate1 and this customer's own rate; items the customer has
        /// no rate for get 0 from GetCustItemRate.
        /// </summary>
        public List<RateList> ReadAllItem(long CustId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<RateList> Rate = new List<RateList>();
                string strSql = "";
                strSql = "select * from items where IM_Flag='I' and IM_DeleteFlag != 'T' ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    RateList R = new RateList();
                    R.Id__R_Id = 0;
                    R.ItemId__R_ItemId = System.Convert.ToInt32(dt["IM_ItemId"]);
                    R.CustId__R_CustId = CustId;
                    R.ItemName = dt["IM_ItemName"].ToString();
                    R.MasterRate = Convert.ToDouble(dt["IM_SRate1"]);
                    // GetCustItemRate runs a second query for every item while reader dt is still
                    // open, and it asks ConnectForReader for slot 1 rather than the slot 0 used
                    // here.
                    R.Rate__R_Rate = GetCustItemRate(CustId, R.ItemId__R_ItemId);
                    Rate.Add(R);
                }
                dt.Close();
                return Rate;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Copies the rate_list rows of customer CustId to customer CustId2: each copy keeps only
        /// the item and the rate, gets CustId2, and Save then replaces CustId2's existing rate for
        /// that item. With no source rows nothing is saved and an empty list is returned.
        /// </summary>
        public List<RateList> ReadAllItemForCpy(long CustId,long CustId2)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<RateList> Rate = new List<RateList>();

                // The reader dt1 is closed before Save runs its own commands, which call GetId
                // and DeleteAll on connection 0.
                MySqlCommand cmd1 = new MySqlCommand("select * from rate_list where R_CustId="+ CustId.ToString(), cn);
                MySqlDataReader dt1 = cmd1.ExecuteReader();
                while (dt1.Read())
                {
                    RateList R = new RateList();
                    R.ItemId__R_ItemId = Convert.ToInt32( dt1["R_ItemId"]);
                    R.CustId__R_CustId = CustId2;
                    R.Rate__R_Rate = Convert.ToDouble(dt1["R_Rate"]);
                    Rate.Add(R);
                }
                dt1.Close();

                RateList R1 = new RateList();
                // Save acts only on the flag "New"; R1's UserId__R_UserId is never set here, and
                // Save copies it onto every row.
                R1.SaveFlag = "New";
                if (Rate.Count >0)
                Save(Rate, R1);

                return Rate;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Filters items by group, subgroup and item id, each filter used only when its value is
        /// above zero, and with CustId above zero joins that customer's rate as CustRate. F equal
        /// to "Item" sorts by item name; any other value, null included, sorts by IM_SRate1.
        /// </summary>
        public List<RateList> ReadAllItem(long CustId, long GrpId, long SubGrpId, long ItemId, string F)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<RateList> Rate = new List<RateList>();
                string strSql = "select * from ( ";
                strSql += " select I.* from items I where I.IM_Flag='I'   and IM_DeleteFlag != 'T' ";
                if (GrpId > 0)
                {
                    strSql += " and IM_GrpNo=" + GrpId + " ";
                }
                if (SubGrpId > 0)
                {
                    strSql += " and IM_SubGrpNo=" + SubGrpId + " ";
                }
                if (ItemId > 0)
                {
                    strSql += " and IM_ItemId =" + ItemId + " ";
                }

                strSql += " ) I ";

                // Without a customer the join is not added, so the CustRate column does not exist
                // in the result; this is why the read loop reads CustRate only when CustId > 0.
                if (CustId > 0)
                {
                    strSql += " left join  (select R_Rate CustRate,R_ItemId from rate_list where R_CustId = " + CustId + ")  R ";
                    strSql += " on R.R_ItemId = I.IM_ItemId";
                }
                if (F == "Item")
                {
                    strSql += " Order By I.IM_ItemName ";
                }
                else
                {
                    strSql += " Order By I.IM_SRate1 ";
                }
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    RateList R = new RateList();
                    R.ItemId__R_ItemId = Convert.ToInt32(dt["IM_ItemId"]);
                    R.CustId__R_CustId = CustId;
                    R.ItemName = dt["IM_ItemName"].ToString();
                    R.MasterRate = Convert.ToDouble(dt["IM_SRate1"]);
                    if (CustId > 0)
                    {
                        // An item with no customer rate comes out of the left join as NULL, which
                        // reads as DBNull and turns into an empty string, so Rate__R_Rate is left
                        // as it was for that item.
                        if (dt["CustRate"] != null && dt["CustRate"].ToString() != "")
                        {
                            R.Rate__R_Rate = Convert.ToDouble(dt["CustRate"]);
                        }
                    }
                    else
                    {
                        R.Rate__R_Rate = 0;
                    }
                    Rate.Add(R);
                }
                dt.Close();
                return Rate;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Same shape as the filtered ReadAllItem, but the ItemId argument is compared with
        /// IM_GrpNo, so it selects a whole item group, and each row also carries MRP read from
        /// IM_Remark1. One of four SQL texts is chosen from whether ItemId and CustId are above
        /// zero.
        /// </summary>
        public List<RateList> ReadAllItem_BELLEVIO(long CustId, long ItemId, string F)
        {
            // Declared outside try so that the catch block can close a reader left open when an
            // exception interrupts the loop.
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<RateList> Rate = new List<RateList>();
                string strSql = "";
                if (ItemId > 0)
                {
                    if (CustId > 0)
                    {
                        strSql = " select  I.*,R.* from ( select * from items where IM_Flag='I'  and IM_DeleteFlag != 'T'  and IM_GrpNo=" + ItemId + ") I ";
                        strSql += "left join  (select R_Rate CustRate,R_ItemId from rate_list where R_CustId = " + CustId + ")  R ";
                        strSql += " on R.R_ItemId = I.IM_ItemId";
                    }
                    else
                    {
                        strSql = "select I.* from items I where I.IM_Flag='I'  and IM_DeleteFlag != 'T'  and I.IM_GrpNo=" + ItemId;
                    }
                    if (F == "Item")
                    {
                        strSql += " Order By I.IM_ItemName ";
                    }
                    else
                    {
                        strSql += " Order By I.IM_SRate1 ";
                    }
                }
                else
                {
                    if (CustId > 0)
                    {
                        strSql = " select  I.*,R.* from ( select * from items where IM_Flag='I'   and IM_DeleteFlag != 'T' ) I ";
                        strSql += "left join  (select R_Rate CustRate,R_ItemId from rate_list where R_CustId = " + CustId + ")  R ";
                        strSql += " on R.R_ItemId = I.IM_ItemId";
                    }
                    else
                    {
                        strSql = "select I.* from items I where I.IM_Flag='I'   and IM_DeleteFlag != 'T' ";
                    }
                    if (F == "Item")
                    {
                        strSql += " Order By I.IM_ItemName ";
                    }
                    else
                    {
                        strSql += " Order By I.IM_SRate1 ";
                    }
                }

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    RateList R = new RateList();
                    R.ItemId__R_ItemId = Convert.ToInt32(dt["IM_ItemId"]);
                    R.CustId__R_CustId = CustId;
                    R.ItemName = dt["IM_ItemName"].ToString();
                    R.MasterRate = Convert.ToDouble(dt["IM_SRate1"]);
                    if (dt["IM_Remark1"] != null && dt["IM_Remark1"].ToString() != "")
                    {
                        R.MRP = Convert.ToDouble(dt["IM_Remark1"]);
                    }
                    else
                    {
                        R.MRP = 0;
                    }
                    if (CustId > 0)
                    {
                        if (dt["CustRate"] != null && dt["CustRate"].ToString() != "")
                        {
                            R.Rate__R_Rate = Convert.ToDouble(dt["CustRate"]);
                        }
                    }
                    else
                    {
                        R.Rate__R_Rate = 0;
                    }
                    Rate.Add(R);
                }
                dt.Close();
                return Rate;
            }
            catch (Exception ex)
            {
                if (dt != null) dt.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns one RateList for a single item, with its master rate and this customer's rate
        /// from GetCustItemRate on slot 1. If no item matches, a RateList with default values comes
        /// back rather than null, so null only signals an error.
        /// </summary>
        public RateList ReadItemInvoice(long CustId, long ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                RateList R = new RateList();
                MySqlCommand cmd = new MySqlCommand("select * from items where IM_Flag='I'  and IM_DeleteFlag != 'T'  and IM_ItemId=" + ItemId + " ", cn);
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    R.Id__R_Id = 0;
                    R.ItemId__R_ItemId = Convert.ToInt32(dt["IM_ItemId"]);
                    R.CustId__R_CustId = CustId;
                    R.ItemName = dt["IM_ItemName"].ToString();
                    R.MasterRate = Convert.ToDouble(dt["IM_SRate1"]);
                    R.Rate__R_Rate = GetCustItemRate(CustId, R.ItemId__R_ItemId);
                }
                dt.Close();
                return R;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns the size-wise rates of one item from item_size, one row per distinct sale rate,
        /// with the sizes that share that rate joined by commas in Size. RateType "1" uses the
        /// item_size rates with NULL read as 0; any other value prefers the customer's rate_list
        /// rate for the same item and size.
        /// </summary>
        public DataTable ReadItem_Rate(long CustId, long ItemId, string strSize,string RateType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                string strSql = " ";
                if (RateType == "1")
                {
                    strSql += " select PRate,Rate,group_Concat(IM_Size) Size " + System.Environment.NewLine;
                    strSql += "   from ( select ifnull(IM_SRate,0) Rate, ifnull(IM_PRate,0) PRate,IM_Size  " + System.Environment.NewLine;
                    strSql += "  from ( select * from item_size where IM_ItemId = " + ItemId + "    " + System.Environment.NewLine;
                    // An empty strSize means all sizes; any other value, null included, adds the
                    // @Size filter, and a null is then bound as an empty string.
                    if (strSize != "")
                    {
                        strSql += " and  IM_Size = @Size " + System.Environment.NewLine;
                    }
                    strSql += " ) A  " + System.Environment.NewLine;
                    strSql += " ) A group by Rate " + System.Environment.NewLine;
                }
                else
                {
                    strSql += " select PRate,Rate,group_Concat(IM_Size) Size " + System.Environment.NewLine;
                    // When the customer has a rate for a size, that R_Rate replaces both the sale
                    // and the purchase rate of that size; otherwise each column falls back to
                    // IM_SRate or IM_PRate, and unlike RateType "1" a NULL there stays NULL.
                    strSql += "   from ( select ifnull(R_Rate,IM_SRate) Rate,ifnull(R_Rate,IM_PRate) PRate,IM_Size " + System.Environment.NewLine;
                    strSql += "  from ( select * from item_size where IM_ItemId = " + ItemId + "    " + System.Environment.NewLine;
                    if (strSize != "")
                    {
                        strSql += " and  IM_Size = @Size " + System.Environment.NewLine;
                    }
                    strSql += " ) A left join " + System.Environment.NewLine;
                    strSql += " (select * from rate_list where  R_CustId = " + CustId + " and R_ItemId =" + ItemId + "   group by R_Size ) B " + System.Environment.NewLine;
                    strSql += " on A.IM_ItemId = B.R_ItemId and A.IM_Size = B.R_Size " + System.Environment.NewLine;
                    // Grouping by Rate merges sizes: S and M at 100 and L at 120 give two rows,
                    // Rate 100 with S and M in Size and Rate 120 with L.
                    strSql += " ) A group by Rate " + System.Environment.NewLine;
                }
                // Only @Size is passed as a parameter; the customer and item ids are part of the
                // SQL text.
                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                if (strSize != "")
                {
                    da.SelectCommand.Parameters.AddWithValue("@Size", strSize ?? "");
                }
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Loads the id, name and purchase rate of one item with IM_Flag 'I' that is not flagged
        /// deleted; with no matching row an empty Item comes back, not null. For a numeric column
        /// value, Convert.ToInt32 rounds IM_PRate1 to the nearest integer with halves going to
        /// even, so 12.5 becomes 12 and 13.5 becomes 14.
        /// </summary>
        public Item ReadItem(long ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Item itm = new Item();
                MySqlCommand cmd = new MySqlCommand("select * from items where IM_ItemId=" + ItemId + " and IM_Flag='I'  and IM_DeleteFlag != 'T' ", cn);
                MySqlDataReader dt = cmd.ExecuteReader();
                if (dt.HasRows)
                {
                    dt.Read();
                    itm.Id__IM_ItemId = Convert.ToInt64(dt["IM_ItemId"]);
                    itm.Name__IM_ItemName = dt["IM_ItemName"].ToString();
                    itm.PurchaseRate1__IM_PRate1 = Convert.ToInt32(dt["IM_PRate1"]);
                }
                dt.Close();
                dt.Close();
                return itm;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// For the flag "New", stores a whole list of rates. For each row, DeleteAll first removes
        /// what that customer already has for the item; the row is then stamped with this machine's
        /// MacId, one GetId value used as both RecId and Id, and objR's SaveFlag and UserId, and is
        /// handed to ObjAmiDL.Save. Any other flag leaves the list untouched. The same, now stamped
        /// list is returned, or null on error.
        /// </summary>
        public List<RateList> Save(List<RateList> lstRate,RateList objR)
        {
            try
            {
                int i;
                LorraTor.AmiData ft = new LorraTor.AmiData();
                if (objR.SaveFlag == "New")
                {
                    if (lstRate.Count > 0)
                    {
                        for (int j = 0; j < lstRate.Count; j++)
                        {
                            // A row whose ItemId is 0 or less makes DeleteAll remove every rate of
                            // that customer, not just one item.
                            this.DeleteAll(lstRate[j].CustId__R_CustId, lstRate[j].ItemId__R_ItemId);
                            lstRate[j].MacId__R_MacId = oGlobal.MacId;
                            // GetId is read again for each row just before that row is saved, so
                            // it counts rows saved earlier in this loop only once ObjAmiDL.Save
                            // has written them.
                            lstRate[j].RecId__R_RecId = GetId();
                            lstRate[j].Id__R_Id = lstRate[j].RecId__R_RecId;
                            lstRate[j].SaveFlag = objR.SaveFlag;
                            lstRate[j].UserId__R_UserId = objR.UserId__R_UserId;
                            // The assignment compiles because RateList is an AmiData; the AmiData
                            // created before the loop is simply replaced.
                            ft = lstRate[j];
                            // The int result is stored but not checked, so a failed save does not
                            // stop the loop.
                            i = ObjAmiDL.Save( ft);
                        }
                    }
                }
                return lstRate;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Saves two lists in one call, lstRate and objWholesaleRate, and only when objR.SaveFlag
        /// is "New". For each non-empty list with GroupId above zero, it first deletes that list's
        /// customer's rates for every item in the group, then does the same per-row delete, stamp
        /// and save as Save(list, objR).
        /// </summary>
        public void Save_RateListall(List<RateList> lstRate, List<RateList> objWholesaleRate,RateList objR, long GroupId)
        {
            try
            {
                int i;
                LorraTor.AmiData ft = new LorraTor.AmiData();
                string strSql="";
                MySqlCommand cmd1;
                if (objR.SaveFlag == "New")
                {
                    if (lstRate.Count > 0)
                    {
                        if (GroupId > 0)
                        {
                            cn = objCmp.ConnectForReader(0);
                            // The group delete takes the customer from the first row only, and it
                            // also removes rates for group items that are missing from the list.
                            // For example, with items 7, 8 and 9 in the group and only 7 and 8 in
                            // the list, the old rate for 9 is gone too, which the per-row
                            // DeleteAll alone would not do.
                            strSql = "delete from rate_list where R_CustId=" + lstRate[0].CustId__R_CustId +
                                " and R_ItemId in( select IM_ItemId from items where IM_GrpNo = " + GroupId + ") ";
                            cmd1 = new MySqlCommand(strSql, cn);
                            cmd1.ExecuteNonQuery();
                        }

                        for (int j = 0; j < lstRate.Count; j++)
                        {                            
                            this.DeleteAll(lstRate[j].CustId__R_CustId, lstRate[j].ItemId__R_ItemId);
                            lstRate[j].MacId__R_MacId = oGlobal.MacId;
                            lstRate[j].RecId__R_RecId = GetId();
                            // RecId and Id come from two separate GetId calls; this code writes
                            // nothing between them, so they normally hold the same value.
                            lstRate[j].Id__R_Id = GetId();
                            lstRate[j].SaveFlag = objR.SaveFlag;
                            lstRate[j].UserId__R_UserId = objR.UserId__R_UserId;
                            ft = lstRate[j];
                            i = ObjAmiDL.Save(ft);
                        }
                    }
                    // objWholesaleRate is checked even when lstRate was empty; a null list here
                    // throws and ends in the catch block.
                    if (objWholesaleRate.Count > 0)
                    {
                        if (GroupId > 0)
                        {
                            cn = objCmp.ConnectForReader(0);
                            strSql = "delete from rate_list where R_CustId=" + objWholesaleRate[0].CustId__R_CustId +
                                " and R_ItemId in( select IM_ItemId from items where IM_GrpNo = " + GroupId + ") ";
                            cmd1 = new MySqlCommand(strSql, cn);
                            cmd1.ExecuteNonQuery();
                        }
                        for (int j = 0; j < objWholesaleRate.Count; j++)
                        {
                            this.DeleteAll(objWholesaleRate[j].CustId__R_CustId, objWholesaleRate[j].ItemId__R_ItemId);
                            objWholesaleRate[j].MacId__R_MacId = oGlobal.MacId;
                            objWholesaleRate[j].RecId__R_RecId = GetId();
                            objWholesaleRate[j].Id__R_Id = GetId();
                            objWholesaleRate[j].SaveFlag = objR.SaveFlag;
                            objWholesaleRate[j].UserId__R_UserId = objR.UserId__R_UserId;
                            ft = objWholesaleRate[j];
                            i = ObjAmiDL.Save(ft);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Replaces the rate for ItemId of the customer in lstRate and then that of the customer in
        /// objWholesaleRate, forcing SaveFlag "New" on both. Unlike the list saves, DeleteAll takes
        /// the item from the ItemId argument rather than from the rows, and UserId is left as the
        /// caller set it.
        /// </summary>
        public void Save_RateListall_BELLEVIO(RateList lstRate, RateList objWholesaleRate,long ItemId)
        {
            try
            {
                int i;
                LorraTor.AmiData ft = new LorraTor.AmiData();

                this.DeleteAll(lstRate.CustId__R_CustId, ItemId);
                lstRate.MacId__R_MacId = oGlobal.MacId;
                lstRate.RecId__R_RecId = GetId();
                lstRate.Id__R_Id = GetId();
                lstRate.SaveFlag = "New";
                ft = lstRate;
                i = ObjAmiDL.Save(ft);

                // This delete runs after the first save, so if both objects carry the same CustId
                // and the first row was stored under ItemId, that row is removed again here.
                this.DeleteAll(objWholesaleRate.CustId__R_CustId, ItemId);
                objWholesaleRate.MacId__R_MacId = oGlobal.MacId;
                objWholesaleRate.RecId__R_RecId = GetId();
                objWholesaleRate.Id__R_Id = GetId();
                objWholesaleRate.SaveFlag = "New";
                ft = objWholesaleRate;
                i = ObjAmiDL.Save(ft);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Saves one rate without deleting any existing row for the same customer and item. It
        /// stamps MacId and new ids as RecId and Id, keeps SaveFlag and UserId as given, and
        /// returns ObjAmiDL.Save's result, or 0 on error.
        /// </summary>
        public int Save(RateList objR)
        {
            try
            {
                int i;
                LorraTor.AmiData ft = new LorraTor.AmiData();
                objR.MacId__R_MacId = oGlobal.MacId;
                objR.RecId__R_RecId = GetId();
                objR.Id__R_Id = GetId();
                objR.SaveFlag =objR.SaveFlag;
                objR.UserId__R_UserId = objR.UserId__R_UserId;
                ft = objR;
                i = ObjAmiDL.Save(ft);
                return i;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Gives the next R_Id as the current maximum plus one: a maximum of 41 gives 42, and an
        /// empty table gives 1. A failed query returns 0, which the Save methods assign as the id
        /// without checking.
        /// </summary>
        public int GetId()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int id;
                MySqlCommand cmd = new MySqlCommand("select max(R_Id) from rate_list", cn);
                MySqlDataReader dt = cmd.ExecuteReader();
                // An aggregate query returns one row even on an empty table, so the DBNull test
                // below is what handles the empty case.
                if (dt.HasRows)
                {
                    dt.Read();
                    if (dt.GetValue(0) is System.DBNull)
                    {
                        id = 1;
                    }
                    else
                    {
                        id = int.Parse(dt.GetValue(0).ToString());
                        id = id + 1;
                    }

                }
                else
                {
                    id = 1;
                }
                dt.Close();
                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Deletes a customer's rate_list rows, limited to one item only when ItemId is above zero,
        /// so ItemId 0 removes all of that customer's rates. It returns 0 in every case, error
        /// included, so the result carries no information.
        /// </summary>
        public int DeleteAll(long CustId,long ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "delete from rate_list where R_CustId=" + CustId + " ";
                if (ItemId > 0)
                {
                    strSql = strSql + "  and R_ItemId = " + ItemId;
                }
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();

                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Deletes the one rate_list row whose R_Id equals Id; it returns 0 whether a row was
        /// removed, none matched, or the delete failed.
        /// </summary>
        public int Delete_Station(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "delete from rate_list where R_Id=" + Id + " ";
   
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();

                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Looks up one customer's rate for one item on connection slot 1, which ReadAllItem and
        /// ReadItemInvoice call from inside their slot-0 read loops. It returns the first row's
        /// R_Rate, or 0 when there is none; a NULL R_Rate reads as empty text, double.Parse throws,
        /// and 0 comes back after the error box.
        /// </summary>
        public double GetCustItemRate(long CustId, long ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string strSql = "select * from rate_list where R_CustId=" + CustId.ToString() + " and R_ItemId=" + ItemId.ToString() + " ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dt = cmd.ExecuteReader();
                double rtn;
                if (dt.HasRows)
                {
                    dt.Read();
                    rtn = double.Parse(dt["R_Rate"].ToString());
                }
                else
                {
                    rtn = 0;
                }
                dt.Close();
                return rtn;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Clears only this machine's rows from rpt_items, matched on oGlobal.MacId, so rows of
        /// other machines stay.
        /// </summary>
        public void Deleterpt_items()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int mcid = oGlobal.MacId;
                MySqlCommand cmd = new MySqlCommand("delete from rpt_items where IM_MacId=" + mcid + "", cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Replaces dt with a table of items, optionally limited to group GrpNo and item ItemId,
        /// each joined with its retail rate rows (customers in oGlobal.RateListRetailId) and its
        /// wholesale rate (customers in RateListWholeSaleId); Mrp is IM_Remark1, or 0 when that is
        /// NULL.
        /// </summary>
        public void ReadAllItem_RateList(ref DataTable dt, long GrpNo,long ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                // dt is replaced before the query runs, so on failure the caller gets an empty
                // table rather than the one it passed in.
                dt = new DataTable();
                strSql = " select  I.*,ifnull(I.IM_Remark1,0) Mrp,R.*, W.wholesaleRate from ( select * from items where IM_Flag='I' and IM_DeleteFlag !='T' ";

                if (GrpNo > 0)
                {
                    strSql = strSql + "  and IM_GrpNo = " + GrpNo;
                }
                if (ItemId > 0)
                {
                    strSql = strSql + "  and IM_ItemId = " + ItemId;
                }

                strSql += " ) I left join  ";
                strSql += " ( select ifnull(R_Rate,0) RetailRate,R_GRate,R_FromQty,R_ToQty,R_ItemId from rate_list ";
                // The setting is placed inside IN (...) as raw text, so it can hold a
                // comma-separated list of customer ids.
                strSql += " where R_CustId in (" + oGlobal.RateListRetailId +") ";
                if (ItemId > 0)
                {
                    strSql = strSql + "  and R_ItemId = " + ItemId;
                }
                strSql += " ) R ";
                // Both joins match on item only, so rows multiply: an item with two retail rows
                // and one wholesale row appears twice, each time with that wholesale rate. The
                // ifnull inside the subqueries does not cover items with no matching row, and
                // those still get NULL rates.
                strSql += " on R.R_ItemId = I.IM_ItemId";

                strSql += "  left join  (select ifnull(R_Rate,0) wholesaleRate,R_ItemId from rate_list ";
                strSql += " where R_CustId in (" + oGlobal.RateListWholeSaleId + ") ";
                if (ItemId > 0)
                {
                    strSql = strSql + "  and R_ItemId = " + ItemId;
                }
                strSql += " ) W ";
                strSql += " on W.R_ItemId = I.IM_ItemId";
                strSql += " Order By I.IM_ItemName ";

                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.Fill(dt);              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same as ReadAllItem_RateList but for quantity-band rates, taking the retail customers
        /// from RateListQtyRetailWiseId and the wholesale customers from RateListQtyWholeWiseId.
        /// </summary>
        public void ReadAllItem_RateList_Qty(ref DataTable dt, long GrpNo, long ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                dt = new DataTable();
                strSql = " select  I.*,ifnull(I.IM_Remark1,0) Mrp,R.*, W.wholesaleRate ";
                strSql += "  from ( select * from items where IM_Flag='I' and IM_DeleteFlag !='T' ";

                if (GrpNo > 0)
                {
                    strSql = strSql + "  and IM_GrpNo = " + GrpNo;
                }
                if (ItemId > 0)
                {
                    strSql = strSql + "  and IM_ItemId = " + ItemId;
                }

                strSql += " ) I left join  ";
                strSql += " ( select ifnull(R_Rate,0) RetailRate,R_GRate,R_FromQty,R_ToQty,R_ItemId from rate_list ";
                strSql += " where R_CustId in (" + oGlobal.RateListQtyRetailWiseId + ") ";
                if (ItemId > 0)
                {
                    strSql = strSql + "  and R_ItemId = " + ItemId;
                }
                strSql += " ) R ";
                strSql += " on R.R_ItemId = I.IM_ItemId";

                strSql += "  left join  (select ifnull(R_Rate,0) wholesaleRate,R_FromQty,R_ToQty,R_ItemId from rate_list ";
                strSql += " where R_CustId in (" + oGlobal.RateListQtyWholeWiseId + ") ";
                if (ItemId > 0)
                {
                    strSql = strSql + "  and R_ItemId = " + ItemId;
                }
                strSql += " ) W ";
                // Wholesale rows are matched to retail rows by item and R_FromQty, so a retail
                // band starting at 11 pairs only with a wholesale band starting at 11. Wholesale
                // bands with no retail counterpart are not shown, and an item with no retail row
                // gets no wholesale rate because R.R_ItemId is NULL.
                strSql += " on W.R_ItemId = R.R_ItemId and R.R_FromQty = W.R_FromQty ";
                strSql += " Order By I.IM_ItemName ";

                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists rate_list rows with the customer's account name, for one customer when CustId is
        /// above zero or for all customers otherwise; the inner join leaves out rows whose R_CustId
        /// has no account_master row. Sorting by R_Extra1, R_Extra2 and R_Extra3 groups them by the
        /// from station, to station and truck type that GetCustItemRate_Tranport filters on.
        /// </summary>
        public void ReadAllItem_RateList_Transport(ref DataTable dt, long CustId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                dt = new DataTable();
                strSql = " select R.*,AM.AM_AccName CustName from rate_list R,account_master AM where R.R_CustId = AM.AM_AccId ";
                if (CustId > 0)
                {
                    strSql = strSql + "  and R_CustId = " + CustId;
                }
                strSql += " Order By  R_Extra1,R_Extra2,R_Extra3";

                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Finds a customer's rate for a route: FromStation, ToStation, TruckType and RateType
        /// filter R_Extra1, R_Extra2, R_Extra3 and R_Size, each only when it is not empty. On a
        /// match it returns R_Rate and writes R_SizeId into days; with no match it returns 0 and
        /// leaves days as the caller passed it.
        /// </summary>
        public double GetCustItemRate_Tranport(long CustId,string FromStation,string ToStation,string TruckType,string RateType,ref int days)
        {
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader(1);
                string strSql = "select * from rate_list where R_CustId=" + CustId.ToString();
                // A null argument is not equal to "", so its filter is still added, and the
                // parameter below then binds it as an empty string.
                if (FromStation != "")
                {
                    strSql = strSql + " and R_Extra1 = @FromStation";
                }
                if (FromStation != "")
                {
                    strSql = strSql + " and R_Extra1 = @FromStation";
                }
                if (ToStation != "")
                {
                    strSql = strSql + " and R_Extra2 = @ToStation";
                }
                if (TruckType != "")
                {
                    strSql = strSql + " and R_Extra3 = @TruckType";
                }
                if (RateType != "")
                {
                    strSql = strSql + " and R_Size = @RateType";
                }

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // All four parameters are bound even when their filter was left out of the text;
                // the ones the text does not name are simply not referenced.
                cmd.Parameters.AddWithValue("@FromStation", FromStation ?? "");
                cmd.Parameters.AddWithValue("@ToStation", ToStation ?? "");
                cmd.Parameters.AddWithValue("@TruckType", TruckType ?? "");
                cmd.Parameters.AddWithValue("@RateType", RateType ?? "");
                dt = cmd.ExecuteReader();
                double rtn;
                if (dt.HasRows)
                {
                    dt.Read();
                    rtn = double.Parse(dt["R_Rate"].ToString());
                    // R_SizeId must parse as an integer here; a NULL or fractional value makes
                    // int.Parse throw, so the call returns 0 with days unchanged.
                    days = int.Parse(dt["R_SizeId"].ToString());
                }
                else
                {
                    rtn = 0;
                }
                dt.Close();
                return rtn;
            }
            catch (Exception ex)
            {
                // Closes a reader that was opened before the exception, so the slot-1 connection
                // is not left with an open reader.
                if (dt != null) dt.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}

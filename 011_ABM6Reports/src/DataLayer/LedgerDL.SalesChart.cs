/*
 * Reads report data from MySQL and, in one method, saves report rows. A stock list joins item rows
 * with their group, brand, unit and current-year balance. A chart series sums voucher amounts for
 * one account group over several date ranges. A balance sheet walks each settings row, then its
 * accounts, then each account's vouchers, to build closing balances and per-group debit and credit
 * totals. Readers open their connection through objCmp.ConnectForReader with an index, and each
 * method reassigns the shared cn field. On any error the methods show a message box, write the
 * exception log and, where they return a list, return null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Data.OleDb;
using LorraTor;
using ABM6_Voucher;
using ABM6_Quote.Defination;
using ABM6_Account;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Reports.Defination;
using ABM6_Invoice.Defination;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        /// <summary>
        /// Builds one item per product row joined to its group, brand and unit, optionally filtered
        /// by group, brand, location and a name substring. Name must not be null because its Length
        /// is read; the resulting exception is caught and yields null.
        /// </summary>
        public List<Item> ReadAllItemForStocksummary_Pharma(string Name, string Flag, Int64 GrpNo, Int64 BrandId, string Location)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Item> arlstitems = new List<Item>();
                string qry = "";
                int pos = 0;
                pos = qry.Length;
                pos--;
                // The inner query is wrapped so that the current-year balance can be left-joined
                // onto the whole filtered item set.
                qry = "select * from (";
                qry += " select A.*, B.GroupName,C.BrandName,B.IM_Extra5 location,UM.UM_UnitCode UnitName from  ";
                qry += " (Select * from items where IM_Flag ='P') A, ";
                qry += " (select IM_ItemId,IM_GrpNo, IM_ItemName GroupName,IM_Extra5 from items where IM_Flag ='I'  ";
                // The location filter is inside B, so it tests the group row's IM_Extra5. Items
                // whose group has another location drop out of the inner join.
                if (!(Location == ""))
                {
                    qry = qry + " and IM_Extra5  = @Location";
                }
                // Only group and brand rows are filtered on IM_DeleteFlag here; the A rows are
                // taken as they are.
                qry += " AND IM_DeleteFlag != 'T'  order by IM_ItemName) B, ";
                qry += " (select IM_ItemId, IM_ItemName BrandName from items where IM_Flag ='G'  AND IM_DeleteFlag != 'T'   order by IM_ItemName) C, ";
                // These are inner joins, so an item with no matching group, brand or unit row is
                // left out of the result.
                qry += " unit_master UM where A.IM_GrpNo = B.IM_ItemId   and B.IM_GrpNo = C.IM_ItemId and A.IM_UnitId = UM.UM_Id  ";
                // A GrpNo of 0 means no group filter.
                if (GrpNo == 0)
                {
                }
                else
                {
                    // GrpNo and BrandId are Int64, so only digits and a sign can be concatenated
                    // into the SQL.
                    qry += " and A.IM_GrpNo=" + GrpNo;
                }
                if (BrandId != 0)
                {
                    qry += " and A.IM_BrandId=" + BrandId;
                }
                if (Name.Length > 0)
                {
                    // The pattern is bound with wildcards on both sides, so "para" matches any
                    // name containing "para".
                    qry = qry + " and A.IM_ItemName like @Name";
                }
                qry += " order by C.BrandName";
                // A left join keeps items that have no items_balance row for objCmp.CurrentYear;
                // their balance columns come back NULL.
                qry = qry + " ) A left join (select * from items_balance  ) B on  A.IM_ItemId = B.IB_AccId and B.IB_Year = '" + objCmp.CurrentYear + "' ";
                using (MySqlCommand cmd = new MySqlCommand(qry, cn))
                {
                    if (!(Location == ""))
                    {
                        cmd.Parameters.AddWithValue("@Location", Location ?? "");
                    }
                    if (Name.Length > 0)
                    {
                        cmd.Parameters.AddWithValue("@Name", "%" + Name + "%");
                    }
                    using (MySqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            Item objitem = new Item();
                            // These four columns are converted without a NULL check, so a NULL in
                            // any of them throws, and the catch returns null for the whole list.
                            objitem.Id__IM_ItemId = Convert.ToInt32(rdr["IM_ItemId"]);
                            objitem.MacId__IM_MacId = Convert.ToInt32(rdr["IM_MacId"].ToString());
                            objitem.RecordId__IM_RecId = Convert.ToInt32(rdr["IM_RecId"].ToString());
                            objitem.UserId__IM_UserId = Convert.ToInt32(rdr["IM_UserId"].ToString());
                            objitem.Code__IM_ItemCode = rdr["IM_ItemCode"].ToString();
                            objitem.Name__IM_ItemName = rdr["IM_ItemName"].ToString();
                            objitem.DisplayName__IM_ItemAlias = rdr["IM_ItemAlias"].ToString();
                            // A NULL column arrives as DBNull, whose ToString() is empty, so the
                            // empty test is what skips NULLs. The property then keeps its default.
                            if (rdr["IM_ItemDesc"].ToString() != "" && rdr["IM_ItemDesc"] != null)
                            {
                                objitem.ItemDesc__IM_ItemDesc = rdr["IM_ItemDesc"].ToString();
                            }
                            objitem.GroupNo__IM_GrpNo = Convert.ToInt32(rdr["IM_GrpNo"].ToString());
                            objitem.BrandName = rdr["BrandName"].ToString();
                            // location is the alias for the group row's IM_Extra5, not the item's
                            // own column.
                            objitem.Extra5__IM_Extra5 = rdr["location"].ToString();
                            objitem.GroupName = rdr["GroupName"].ToString();
                            objitem.UnitName = rdr["UnitName"].ToString();
                            // Unlike the other optional columns, a missing opening is set to 0
                            // explicitly.
                            if (rdr["IM_Opening"].ToString() != "" && rdr["IM_Opening"] != null)
                            {
                                objitem.Opening__IM_Opening = Convert.ToDouble(rdr["IM_Opening"]);
                            }
                            else
                            {
                                objitem.Opening__IM_Opening = 0;
                            }
                            if (rdr["IM_ReOrderLevel"].ToString() != "" && rdr["IM_ReOrderLevel"] != null)
                            {
                                objitem.ReOrderLevel__IM_ReOrderLevel = Convert.ToInt32(rdr["IM_ReOrderLevel"]);
                            }
                            objitem.UnitId__IM_UnitId = Convert.ToInt32(rdr["IM_UnitId"]);
                            if (rdr["IM_SRate1"].ToString() != "" && rdr["IM_SRate1"] != null)
                            {
                                objitem.SaleRate1__IM_SRate1 = Convert.ToDouble(rdr["IM_SRate1"].ToString());
                            }
                            if (rdr["IM_PRate1"].ToString() != "" && rdr["IM_PRate1"] != null)
                            {
                                objitem.PurchaseRate1__IM_PRate1 = Convert.ToDouble(rdr["IM_PRate1"].ToString());
                            }
                            if (rdr["IM_PRate2"].ToString() != "" && rdr["IM_PRate2"] != null)
                            {
                                objitem.PurchaseRate2__IM_PRate2 = Convert.ToDouble(rdr["IM_PRate2"].ToString());
                            }
                            if (rdr["IM_PRate3"].ToString() != "" && rdr["IM_PRate3"] != null)
                            {
                                objitem.PurchaseRate3__IM_PRate3 = Convert.ToDouble(rdr["IM_PRate3"].ToString());
                            }
                            if (rdr["IM_PRate4"].ToString() != "" && rdr["IM_PRate4"] != null)
                            {
                                objitem.PurchaseRate4__IM_PRate4 = Convert.ToDouble(rdr["IM_PRate4"].ToString());
                            }
                            if (rdr["IM_Packing"].ToString() != "" && rdr["IM_Packing"] != null)
                            {
                                objitem.Packing__IM_Packing = rdr["IM_Packing"].ToString();
                            }
                            if (rdr["IM_ExpDate"].ToString() != "" && rdr["IM_ExpDate"] != null)
                            {
                                objitem.ExpDate__IM_ExpDate = Convert.ToDateTime(rdr["IM_ExpDate"].ToString());
                            }
                            if (rdr["IM_MfgDate"].ToString() != "" && rdr["IM_MfgDate"] != null)
                            {
                                objitem.MFGdate__IM_MfgDate = Convert.ToDateTime(rdr["IM_MfgDate"].ToString());
                            }
                            if (rdr["IM_BrandId"].ToString() != "" && rdr["IM_BrandId"] != null)
                            {
                                objitem.BrandId__IM_BrandId = Convert.ToInt64(rdr["IM_BrandId"].ToString());
                            }
                            arlstitems.Add(objitem);
                        }
                        rdr.Close();
                    }
                }
                return arlstitems;
            }
            catch (Exception ex)
            {
                // Callers must handle a null return, which means the query or the mapping failed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Passes each rpt_invoice to ObjAmiDL.Save in list order, with SaveFlag set to "New" on
        /// both references first.
        /// </summary>
        public void SaveIntoRptInvoice(List<rpt_invoice> LstInvoice)
        {
            try
            {
                // One Save call is made per entry. An exception ends the loop at that entry, and
                // nothing here reverses the calls already made.
                for (int i = 0; i < LstInvoice.Count; i++)
                {
                    rpt_invoice objLNewRptInvoice = new rpt_invoice();
                    objLNewRptInvoice = LstInvoice[i];
                    objLNewRptInvoice.SaveFlag = "New";
                    AmiData objLNewData = new AmiData();
                    objLNewData = objLNewRptInvoice;
                    objLNewData.SaveFlag = "New";
                    int SysGenId = ObjAmiDL.Save(objLNewData);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns one summed amount per date range for vouchers with the given sign on accounts of
        /// group GrpNo. FDate and Tdate are parallel arrays, and Tdate must be at least as long as
        /// FDate, or the index error turns the result into null.
        /// </summary>
        public List<Voucher> ReadSales_ForChart(Int64 GrpNo, string Sign, string[] FDate, string[] Tdate)
        {
            try
            {
                List<Voucher> arlVoucher = new List<Voucher>();
                cn =objCmp.ConnectForReader(0);
                string qry = "";
                int no = 0;
                // A separate query runs for each range, so the result list follows the order of
                // FDate.
                for (int i = 0; i < FDate.Length; i++)
                {
                    qry = "select sum(V_Amt) Amount from vouchers where V_Sign = @Sign ";
                    // The account_master subquery limits the vouchers to accounts whose Am_GRPNo
                    // equals GrpNo.
                    qry = qry + " and  V_AccId in (select Am_AccID from account_master where Am_GRPNo = " + GrpNo + ") ";
                    // Inside the loop i is always below FDate.Length, so the date range is always
                    // applied.
                    if (i < FDate.Length)
                    {
                        // date() drops the time part, so vouchers at any time on the TDate day
                        // fall inside the range.
                        qry = qry + "  and date(V_Date) BETWEEN (@FDate) and (@TDate)";
                    }
                    using (MySqlCommand cmd = new MySqlCommand(qry, cn))
                    {
                        cmd.Parameters.AddWithValue("@Sign", Sign ?? "");
                        if (i < FDate.Length)
                        {
                            cmd.Parameters.AddWithValue("@FDate", FDate[i].ToString());
                            cmd.Parameters.AddWithValue("@TDate", Tdate[i].ToString());
                        }
                        using (MySqlDataReader rdr = cmd.ExecuteReader())
                        {
                            
                            // A SUM without GROUP BY returns exactly one row, even when nothing
                            // matches. So each range adds one entry.
                            if (rdr.HasRows)
                            {
                                Voucher arrVoucher = new Voucher();
                                rdr.Read();
                                // With no matching vouchers SUM gives NULL, which becomes 0. For
                                // example, three ranges where only the second has vouchers give
                                // [0, x, 0].
                                if (rdr["Amount"] != null && rdr["Amount"].ToString() != "")
                                {
                                    arrVoucher.Amount__V_Amt = Convert.ToDouble(rdr["Amount"].ToString());
                                }
                                else
                                {
                                    arrVoucher.Amount__V_Amt = 0;
                                }
                                arlVoucher.Add(arrVoucher);
                            }
                            
                            rdr.Close();
                        }
                    }
                }
                return arlVoucher;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns one SettingsTB per setting_bl row, filled with its group's accounts and their
        /// closing balances. It also sets debit, credit and overall totals for the group. Empty
        /// Strdate or EndDate means all vouchers count.
        /// </summary>
        public List<SettingsTB> ReadAmtForBalanceSheetNew(string Strdate, string EndDate)
        {
            try
            {

                List<SettingsTB> ARL_OBJ_SettingsTB = new List<SettingsTB>();
                cn = objCmp.ConnectForReader(0);
                string qry = "";
                qry = "select * from setting_bl";
                using (MySqlCommand cmd = new MySqlCommand(qry, cn))
                {
                    using (MySqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            SettingsTB objSettingsTB = new SettingsTB();
                            // Totals are reset for every settings row, so each group's totals
                            // cover only its own accounts.
                            double TotCurAmt = 0;
                            double TotDrAmt = 0;
                            double TotCrAmt = 0;

                            objSettingsTB.GrpDisplayName_T_GrpDisplayName =rdr["T_GrpDisplayName"].ToString();
                            objSettingsTB.GrpId__T_GrpId = Convert.ToInt64(rdr["T_GrpId"].ToString());
                            // Convert.ToChar on a string needs exactly one character; any other
                            // length throws and the method returns null.
                            objSettingsTB.Type_T_Type = Convert.ToChar(rdr["T_Type"].ToString());
                            objSettingsTB.Level__T_Level = int.Parse(rdr["T_Level"].ToString());
                            // A second connection index is used because the outer reader on the
                            // first connection is still open. A MySQL connection allows only one
                            // open reader at a time.
                            cn = objCmp.ConnectForReader(1);
                            qry = "select * from (";
                            // Only accounts of this settings row's group that are not flagged
                            // deleted are read, ordered by name.
                            qry = qry + "Select * from account_master where AM_GrpNo = " + objSettingsTB.GrpId__T_GrpId + " and AM_DeleteFlag != 'T'";
                            // A left join keeps accounts without a balance row for the current
                            // year; their opening is left as the Account default.
                            qry = qry + " ) A left join  (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = '" + objCmp.CurrentYear + "'  order by A.AM_AccName";
                            using (MySqlCommand cmduppper = new MySqlCommand(qry, cn))
                            {
                                using (MySqlDataReader rdruper = cmduppper.ExecuteReader())
                                {
                                    while (rdruper.Read())
                                    {
                                        Account arAccount = new Account();
                                        string Sign = "";
                                        double OpBal = 0;

                                        arAccount.Id__AM_AccId = Convert.ToInt64(rdruper["AM_AccID"].ToString());
                                        arAccount.Name__AM_AccName = rdruper["Am_AccName"].ToString();
                                        if (rdruper["AB_Opening"] != null && rdruper["AB_Opening"].ToString() != "")
                                        {
                                            arAccount.Opening__AM_Opening = Convert.ToDouble(rdruper["AB_Opening"].ToString());
                                        }
                                        if (rdruper["AB_OpeningSign"] != null && rdruper["AB_OpeningSign"].ToString() != "")
                                        {
                                            arAccount.OpeningSign__AM_OpeningSign = rdruper["AB_OpeningSign"].ToString();
                                        }
                                        else
                                        {
                                            arAccount.OpeningSign__AM_OpeningSign = "";
                                        }

                                        Sign = arAccount.OpeningSign__AM_OpeningSign;
                                        OpBal = arAccount.Opening__AM_Opening;
                                        // A third connection is used because both outer readers
                                        // stay open while the vouchers are summed.
                                        cn = objCmp.ConnectForReader(2);
                                        // Grouping by V_Sign gives at most one summed row per sign
                                        // value for this account.
                                        qry = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = " + arAccount.Id__AM_AccId;
                                        // The date range is applied only when both dates are
                                        // given; otherwise every voucher of the account is summed.
                                        if (Strdate != "" && EndDate != "")
                                        {
                                            qry = qry + " and  date(V_Date) BETWEEN   (@Strdate) AND  ( @EndDate) ";
                                        }
                                        qry += "  group by V_Sign ";

                                        double DebitAMt = 0;
                                        double CreditAMt = 0;
                                        using (MySqlCommand cmddeatailed = new MySqlCommand(qry, cn))
                                        {
                                            if (Strdate != "" && EndDate != "")
                                            {
                                                cmddeatailed.Parameters.AddWithValue("@Strdate", Strdate ?? "");
                                                cmddeatailed.Parameters.AddWithValue("@EndDate", EndDate ?? "");
                                            }
                                            using (MySqlDataReader rdrdeatailed = cmddeatailed.ExecuteReader())
                                            {
                                                while (rdrdeatailed.Read())
                                                {
                                                    string vouchertype = rdrdeatailed["V_Sign"].ToString();
                                                    // The "C" sum goes to DebitAMt, and any other sign's
                                                    // sum goes to CreditAMt. With more than one non-C
                                                    // sign, the last row read wins.
                                                    if (vouchertype == "C")
                                                    {
                                                        DebitAMt = Convert.ToDouble(rdrdeatailed["OpngBal"].ToString());
                                                    }
                                                    else
                                                    {
                                                        CreditAMt = Convert.ToDouble(rdrdeatailed["OpngBal"].ToString());
                                                    }
                                                }
                                                rdrdeatailed.Close();
                                            }
                                        }
                                        // Example: an opening of 1000 with sign D, a C sum of 300
                                        // and another sum of 200 gives 1000 + 200 - 300 = 900,
                                        // still D.
                                        if ((Sign == "D"))
                                        {
                                            OpBal = OpBal + CreditAMt - DebitAMt;
                                        }
                                        else
                                        {
                                            OpBal = OpBal - CreditAMt + DebitAMt;
                                        }

                                        // A negative result flips the sign and is made positive,
                                        // so -200 on C becomes 200 on D. After a D balance flips
                                        // to C it is positive, so the next check cannot flip it
                                        // back.
                                        if ((Sign == "D") && (OpBal < 0))
                                        {
                                            Sign = "C";
                                            OpBal = OpBal * (-1);

                                        }
                                        // An account with an empty sign and a negative result
                                        // matches neither check and stays negative.
                                        if ((Sign == "C") && (OpBal < 0))
                                        {
                                            Sign = "D";
                                            OpBal = OpBal * (-1);
                                        }

                                        arAccount.Opening__AM_Opening = OpBal;
                                        arAccount.OpeningSign__AM_OpeningSign = Sign;

                                        // Every sign other than D, including an empty one, adds to
                                        // the credit total.
                                        if ((Sign == "D"))
                                        {
                                            TotDrAmt = TotDrAmt + OpBal;
                                            objSettingsTB.DebitAmt = TotDrAmt;
                                        }
                                        else
                                        {
                                            TotCrAmt = TotCrAmt + OpBal;
                                            objSettingsTB.CreditAmt = TotCrAmt;
                                        }

                                        // Amount adds balances from both sides without netting
                                        // them, so 900 D and 200 C give 1100.
                                        TotCurAmt = TotCurAmt + OpBal;
                                        objSettingsTB.Amount = TotCurAmt;
                                        objSettingsTB.Account.Add(arAccount);
                                    }
                                    rdruper.Close();
                                }
                            }
                            // The settings row is added even when its group has no accounts; its
                            // totals then stay as SettingsTB leaves them.
                            ARL_OBJ_SettingsTB.Add(objSettingsTB);
                        }
                        rdr.Close();
                    }
                }
                return ARL_OBJ_SettingsTB;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}

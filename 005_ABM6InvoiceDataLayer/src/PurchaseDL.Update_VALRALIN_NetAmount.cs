/*
 * Keeps purchase records in step after purchase documents and vouchers are saved or deleted. The
 * two VALRALIN methods compare summed metres on a source purchase_transaction row (matched by
 * IT_Id) with the metres on rows that point back to it through IT_ChallanId, then write 'T' or 'F'
 * to IT_Cleared. The two NetAmountIn methods total the PR, JR and DN voucher amounts held against
 * a bill and write the total, the DN part, the voucher numbers and a date to purchase_master. All
 * of them reassign the shared cn field through objCmp.ConnectForReader, using different indices
 * for commands that run while an outer reader is still open. Each method catches any exception,
 * shows and logs it, and returns without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Invoice;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using ABM6_Invoice.Defination;
using System.Windows;
using ABM6_reference;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region Update Purchase

        /// <summary>
        /// For each item of the saved purchase, recomputes whether the source row it was drawn
        /// against is fully received, and links that source row to the item.
        /// </summary>
        public void Update_Purchase_VALRALIN(BaseInvoice ObjChallan)
        {

            // The cast runs before the try, so a BaseInvoice that is not a Purchase throws
            // InvalidCastException to the caller instead of being shown and logged; a null
            // argument gets through the cast and fails inside the try instead.
            Purchase objPurchase = (Purchase)ObjChallan;
            try
            {
                for (int Item = 0; Item < objPurchase.InvoiceItemDetail.Count; Item++)
                {
                    cn = objCmp.ConnectForReader(0);
                    string ID, Desc1, Desc2, Desc3, IT_ItemId;
                    Desc1 = "";
                    Desc2 = "";
                    Desc3 = "";
                    IT_ItemId = "";
                    ID = "";

                    // These four keys plus ID select both the source rows and the receiving rows
                    // below; the value bound to @Desc3 is read from the item's Desc4 property.
                    Desc1 = objPurchase.InvoiceItemDetail[Item].Desc1__IT_Desc1.ToString();
                    Desc2 = objPurchase.InvoiceItemDetail[Item].Desc2__IT_Desc2.ToString();
                    Desc3 = objPurchase.InvoiceItemDetail[Item].Desc4__IT_Desc4.ToString();
                    IT_ItemId = objPurchase.InvoiceItemDetail[Item].ItemId__IT_ItemId.ToString();
                    // ID is the item's challan id, which is the IT_Id of the source rows it was
                    // received against.
                    ID = objPurchase.InvoiceItemDetail[Item].ChallanId__IT_ChallanId.ToString();




                    // An aggregate with no GROUP BY yields exactly one row, so the loop at 58 runs
                    // once; SUM is NULL when no source row matches.
                    string Str = "select SUM(IT_Mtrs) TotalMtrs from purchase_transaction ";
                    Str = Str + " where IT_ItemId = @ItemId and IT_Desc1 = @Desc1";
                    Str = Str + " and IT_Desc2 = @Desc2 and IT_Desc3 = @Desc3";
                    Str = Str + " and IT_Id = @Id";
                    MySqlCommand cmd = new MySqlCommand(Str, cn);
                    cmd.Parameters.AddWithValue("@ItemId", IT_ItemId);
                    cmd.Parameters.AddWithValue("@Desc1", Desc1);
                    cmd.Parameters.AddWithValue("@Desc2", Desc2);
                    cmd.Parameters.AddWithValue("@Desc3", Desc3);
                    cmd.Parameters.AddWithValue("@Id", ID);
                    MySqlDataReader rdr = cmd.ExecuteReader();

                    while (rdr.Read())
                    {
                        double TotalMtrs = 0;
                        double RcvdMtrs = 0;

                        // A NULL sum comes back as DBNull, whose ToString() is "", so TotalMtrs
                        // stays 0 in that case.
                        if (rdr["TotalMtrs"] != null && rdr["TotalMtrs"].ToString() != "")
                        {
                            TotalMtrs = Convert.ToDouble(rdr["TotalMtrs"].ToString());
                        }

                        // rdr is still open here, and a MySqlConnection serves one open reader at
                        // a time, so this command must not run on the connection behind rdr.
                        cn = objCmp.ConnectForReader(1);
                        // Received metres are summed over every row whose IT_ChallanId points at
                        // the source, again giving exactly one row.
                        string Str1 = "select SUM(IT_Mtrs) RcvdMtrs from purchase_transaction ";
                        Str1 = Str1 + " where IT_ItemId = @ItemId and IT_Desc1 = @Desc1";
                        Str1 = Str1 + " and IT_Desc2 = @Desc2 and IT_Desc3 = @Desc3";
                        Str1 = Str1 + " and IT_ChallanId = @Id ";
                        MySqlCommand cmd1 = new MySqlCommand(Str1, cn);
                        cmd1.Parameters.AddWithValue("@ItemId", IT_ItemId);
                        cmd1.Parameters.AddWithValue("@Desc1", Desc1);
                        cmd1.Parameters.AddWithValue("@Desc2", Desc2);
                        cmd1.Parameters.AddWithValue("@Desc3", Desc3);
                        cmd1.Parameters.AddWithValue("@Id", ID);
                        MySqlDataReader rdr1 = cmd1.ExecuteReader();

                        while (rdr1.Read())
                        {
                            if (rdr1["RcvdMtrs"] != null && rdr1["RcvdMtrs"].ToString() != "")
                            {
                                RcvdMtrs = Convert.ToDouble(rdr1["RcvdMtrs"].ToString());
                            }
                            string IT_Cleared = "F";
                            // Example: source 100 m with 60 m received gives 'F'; with 100 m or
                            // more received gives 'T'. With no source rows TotalMtrs is 0, so any
                            // non-negative received sum gives 'T'.
                            if (TotalMtrs <= RcvdMtrs)
                            {
                                IT_Cleared = "T";
                            }




                            // Besides the flag, the source rows get IT_ChallanId set to this
                            // item's own Id__IT_Id; rows whose IT_Remark3 is 'PR' are left out of
                            // the update.
                            string Str2 = "update purchase_transaction set IT_Cleared = '" + IT_Cleared + "' ,IT_ChallanId= " + objPurchase.InvoiceItemDetail[Item].Id__IT_Id;
                            Str2 = Str2 + " where IT_ItemId = @ItemId and IT_Desc1 = @Desc1";
                            Str2 = Str2 + " and IT_Desc2 = @Desc2 and IT_Desc3 = @Desc3";
                            Str2 = Str2 + " and IT_Id = @Id AND IT_Remark3 != 'PR' ";

                            // Index 2 is used because the readers from indices 0 and 1 are both
                            // still open.
                            cn = objCmp.ConnectForReader(2);

                            MySqlCommand cmd2 = new MySqlCommand(Str2, cn);
                            cmd2.Parameters.AddWithValue("@ItemId", IT_ItemId);
                            cmd2.Parameters.AddWithValue("@Desc1", Desc1);
                            cmd2.Parameters.AddWithValue("@Desc2", Desc2);
                            cmd2.Parameters.AddWithValue("@Desc3", Desc3);
                            cmd2.Parameters.AddWithValue("@Id", ID);
                            cmd2.ExecuteNonQuery();

                        }


                    }



                }



            }
            catch (Exception ex)
            {
                // The loop stops at the failing item; updates already executed for earlier items
                // stay in place.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }

        }

        /// <summary>
        /// Before a document with IT_Id = Id is deleted, recomputes the cleared flag of each source
        /// row its PR-marked lines were drawn against, counting receipts from every other document
        /// only.
        /// </summary>
        public void Update_Purchase_Delete_VALRALIN(long Id)
        {

        try
        {
            cn = objCmp.ConnectForReader(0);
            
            // Id is concatenated into the SQL; only the lines of this document marked 'PR' in
            // IT_Remark3 are fetched.
            string SqlStr = "select * from purchase_transaction where it_id = " + Id + "  and IT_Remark3 = 'PR'";
            MySqlDataAdapter da = new MySqlDataAdapter(SqlStr, cn);
            DataTable dtItemTable = new DataTable();

            //Item Fetch
            da.Fill(dtItemTable);

            // An empty table (no PR lines) leaves every source row unchanged.
            for (int Item = 0; Item < dtItemTable.Rows.Count; Item++)
            {
                
                string ID,Desc1, Desc2, Desc3, IT_ItemId;
                Desc1 = "";
                Desc2 = "";
                Desc3 = "";
                IT_ItemId = "";
                ID = "";

                Desc1 = dtItemTable.Rows[Item]["IT_Desc1"].ToString();
                Desc2 = dtItemTable.Rows[Item]["IT_Desc2"].ToString();
                Desc3 = dtItemTable.Rows[Item]["IT_Desc4"].ToString();
                IT_ItemId = dtItemTable.Rows[Item]["IT_ItemId"].ToString();
                // IT_ChallanId of the deleted line identifies the source rows (their IT_Id) whose
                // status must be recomputed.
                ID = dtItemTable.Rows[Item]["IT_ChallanId"].ToString();



                // Index 1 is used for the outer reader; the adapter has already filled the table,
                // so index 0 is free again later.
                cn = objCmp.ConnectForReader(1);
                string Str = "select SUM(IT_Mtrs) TotalMtrs from purchase_transaction ";
                Str = Str + " where IT_ItemId = @ItemId and IT_Desc1 = @Desc1";
                Str = Str + " and IT_Desc2 = @Desc2 and IT_Desc3 = @Desc3";
                Str = Str + " and IT_Id = @Id";
                MySqlCommand cmd = new MySqlCommand(Str, cn);
                cmd.Parameters.AddWithValue("@ItemId", IT_ItemId);
                cmd.Parameters.AddWithValue("@Desc1", Desc1);
                cmd.Parameters.AddWithValue("@Desc2", Desc2);
                cmd.Parameters.AddWithValue("@Desc3", Desc3);
                cmd.Parameters.AddWithValue("@Id", ID);
                MySqlDataReader rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    double TotalMtrs = 0;
                    double RcvdMtrs = 0;

                    if (rdr["TotalMtrs"] != null && rdr["TotalMtrs"].ToString() != "")
                    {
                        TotalMtrs = Convert.ToDouble(rdr["TotalMtrs"].ToString());
                    }

                    cn = objCmp.ConnectForReader(2);
                    string Str1 = "select SUM(IT_Mtrs) RcvdMtrs from purchase_transaction ";
                    Str1 = Str1 + " where IT_ItemId = @ItemId and IT_Desc1 = @Desc1";
                    Str1 = Str1 + " and IT_Desc2 = @Desc2 and IT_Desc3 = @Desc3";
                    // Excluding IT_Id = Id removes the document being deleted from the received
                    // total. Example: source 100 m, this document 40 m, another 60 m: RcvdMtrs is
                    // 60, so the flag becomes 'F'.
                    Str1 = Str1 + " and IT_ChallanId = @Id  AND IT_Id != " + Id;
                    MySqlCommand cmd1 = new MySqlCommand(Str1, cn);
                    cmd1.Parameters.AddWithValue("@ItemId", IT_ItemId);
                    cmd1.Parameters.AddWithValue("@Desc1", Desc1);
                    cmd1.Parameters.AddWithValue("@Desc2", Desc2);
                    cmd1.Parameters.AddWithValue("@Desc3", Desc3);
                    cmd1.Parameters.AddWithValue("@Id", ID);
                    MySqlDataReader rdr1 = cmd1.ExecuteReader();

                    while (rdr1.Read())
                    {
                        if (rdr1["RcvdMtrs"] != null && rdr1["RcvdMtrs"].ToString() != "")
                        {
                            RcvdMtrs = Convert.ToDouble(rdr1["RcvdMtrs"].ToString());
                        }
                        string IT_Cleared = "F";
                        if (TotalMtrs <= RcvdMtrs)
                        {
                            IT_Cleared = "T";
                        }




                        // Unlike the save path, only IT_Cleared changes; IT_ChallanId on the
                        // source rows is not touched.
                        string Str2 = "update purchase_transaction set IT_Cleared = '" + IT_Cleared + "' ";
                        Str2 = Str2 + " where IT_ItemId = @ItemId and IT_Desc1 = @Desc1";
                        Str2 = Str2 + " and IT_Desc2 = @Desc2 and IT_Desc3 = @Desc3";
                        Str2 = Str2 + " and IT_Id = @Id AND IT_Remark3 != 'PR' ";

                        // Index 0 can be reused here because Fill has finished, and only the
                        // readers on indices 1 and 2 are open.
                        cn = objCmp.ConnectForReader(0);

                        MySqlCommand cmd2 = new MySqlCommand(Str2, cn);
                        cmd2.Parameters.AddWithValue("@ItemId", IT_ItemId);
                        cmd2.Parameters.AddWithValue("@Desc1", Desc1);
                        cmd2.Parameters.AddWithValue("@Desc2", Desc2);
                        cmd2.Parameters.AddWithValue("@Desc3", Desc3);
                        cmd2.Parameters.AddWithValue("@Id", ID);
                        cmd2.ExecuteNonQuery();

                    }


                }



            }
        
        
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

            MessageBox.Show(LogMessage);
            oGlobal.objLog.WriteExceptionLog(LogMessage);
            return;
        }
        }
        #endregion
        
        #region Update Challan 
        /// <summary>
        /// After a PR or JR voucher with R_Id = Id is saved, recomputes the goods-return totals on
        /// each purchase bill that voucher references.
        /// </summary>
        public void Update_NetAmountIn_invoice_master_Edit(long Id, String SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Str = "";
                // Id is concatenated into the SQL; each matching reference line yields one
                // referenced bill to refresh.
                Str = "select * from reference_transaction where R_Id = " + Id;
                Str = Str + " and R_Type in ('PR','JR') " ;
                MySqlCommand cm = new MySqlCommand(Str, cn);
                MySqlDataReader rdr_ = cm.ExecuteReader();
                while (rdr_.Read())
                {
                    double InvAmt = 0;
                    double PurRetAmt = 0;
                    System.DateTime currentTime = new System.DateTime();
                    currentTime = System.DateTime.Now;
                    string GrDate = currentTime.ToString("yyyy/MM/dd");
                    string GrNo = "";
                    // long.Parse throws on an empty or non-numeric R_RefId, which lands in the
                    // catch and ends the whole method.
                    long R_RefId = long.Parse(rdr_["R_RefId"].ToString());
                    // The local R_Type actually holds the line's R_RefType; references of type
                    // 'PO' are skipped.
                    string R_Type = rdr_["R_RefType"].ToString();

                    


                 MySqlDataReader rdr;
                

                    if (R_Type != "PO")
                    {

                        cn = objCmp.ConnectForReader(1);
                        Str = "  select sum(RT.R_Amt) Amount,R.R_Date,RT.R_Type,RT.R_AccId,Group_concat(R_No) VchNo from reference_transaction RT ,reference R ";
                        Str = Str + " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type";
                        // All PR, JR and DN vouchers against the bill are summed, grouped by
                        // account and type. Each group contributes its R_Type, date and concatenated
                        // voucher numbers from one of its rows.
                        Str = Str + " and RT.R_RefId = " + R_RefId + "  and RT.R_Type in ('PR','JR','DN') ";
                        // With SaveFlag "New" the voucher Id is left out of the totals; any other
                        // value includes it.
                        if (SaveFlag=="New")
                        {
                            Str = Str + " and RT.R_Id != " + Id + " ";
                        }
                        Str = Str + " Group By RT.R_AccId,RT.R_Type ";


                        MySqlCommand cmd = new MySqlCommand(Str, cn);
                        rdr = cmd.ExecuteReader();
                        while (rdr.Read())
                        {
                            double R_Amt = 0;
                            long R_AccId = 0;
                            string R_Type1 = "";

                            // Example: a PR group of 500 and a DN group of 200 give InvAmt 700 and
                            // PurRetAmt 200, since DN amounts count in both totals.
                            R_Amt = Convert.ToDouble(rdr["Amount"].ToString());
                            R_AccId = Convert.ToInt64(rdr["R_AccId"].ToString());
                            R_Type1 = rdr["R_Type"].ToString();
                            if (rdr["R_Date"] != null && rdr["R_Date"].ToString() != "")
                            {
                                // Each group overwrites GrDate, so the last group read decides the
                                // date; with no groups it stays at today's date.
                                GrDate = Convert.ToDateTime(rdr["R_Date"].ToString()).ToString("yyyy/MM/dd");
                            }
                            if (rdr["VchNo"] != null && rdr["VchNo"].ToString() != "")
                            {
                                // Voucher numbers from every group are joined with a trailing
                                // comma and then passed to DistcintString.
                                GrNo = GrNo + rdr["VchNo"].ToString() + ",";
                            }

                            if (R_Type1 == "DN")
                            {
                                PurRetAmt = PurRetAmt + R_Amt;

                            }
                            InvAmt = InvAmt + R_Amt;

                        }

                        if (GrNo != "")
                        {
                            GrNo = DistcintString(GrNo);
                        }
                        cn = objCmp.ConnectForReader(2);
                        string SqlPurChaseMaster = "update purchase_master  set IM_GRAmt = " + InvAmt + ",IM_Chrg11Amt = " + PurRetAmt + ",IM_GRNo = @GrNo  ,";
                        // When the groups sum to 0 or none were found, IM_GRDate is written as
                        // NULL and IM_GRNo as an empty string.
                        if (InvAmt == 0)
                        {
                            SqlPurChaseMaster = SqlPurChaseMaster + " IM_GRDate = null ";
                        }
                        else {
                             SqlPurChaseMaster = SqlPurChaseMaster + " IM_GRDate = @GrDate ";
                        }
                        
                        SqlPurChaseMaster = SqlPurChaseMaster + " where IM_Id = " + R_RefId;
                        MySqlCommand cmd2 = new MySqlCommand(SqlPurChaseMaster, cn);
                        cmd2.Parameters.AddWithValue("@GrNo", GrNo);
                        cmd2.Parameters.AddWithValue("@GrDate", GrDate);
                        cmd2.ExecuteNonQuery();
                        // rdr is closed only after the update, which is why the update ran on
                        // index 2 rather than index 1.
                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        #endregion
        #region Update Challan List

        /// <summary>
        /// Recomputes goods-return totals on purchase_master for each bill referenced in
        /// ObjreferenceLst, counting all PR and DN vouchers held against it.
        /// </summary>
        public void Update_NetAmountIn_invoice_master(ref List<referenceM> ObjreferenceLst, long Id)
        {
            try
            {
                string Str = "";
                for (int i = 0; i < ObjreferenceLst.Count; i++)
                {
                    double InvAmt = 0;
                    double PurRetAmt = 0;
                    System.DateTime currentTime = new System.DateTime();
                    currentTime = System.DateTime.Now;
                    string GrDate = currentTime.ToString("yyyy/MM/dd");
                    string GrNo = "";
                    long R_RefId = ObjreferenceLst[i].RefId__R_RefId;
                    string R_Type = ObjreferenceLst[i].RefType__R_RefType;




                    MySqlDataReader rdr;
                   

                    if (R_Type != "PO")
                    {

                        cn = objCmp.ConnectForReader(1);
                        // Unlike the edit method, JR vouchers are not counted, no voucher is
                        // excluded, and the join does not compare types, though both sides are
                        // limited to 'PR' and 'DN'.
                        Str = " SELECT sum(RT.R_Amt) R_Amt,R.R_Date ,RT.R_Type, Group_concat(R.R_No) VchNo,RT.R_AccId from reference_transaction RT ,reference R  where  RT.R_RefId = R.R_RefId   and R.R_Id = RT.R_Id " +
                            " and RT.R_RefId =  " + ObjreferenceLst[i].RefId__R_RefId + "    and    R.R_Type in ('PR','DN')   and RT.R_Type in ('PR','DN')  Group by RT.R_AccId,RT.R_Type";
                        MySqlCommand cmd = new MySqlCommand(Str, cn);
                        rdr = cmd.ExecuteReader();
                        while (rdr.Read())
                        {
                            double R_Amt = 0;
                            string R_Type1 = "";

                            R_Amt = Convert.ToDouble(rdr["R_Amt"].ToString());
                            R_Type1 = rdr["R_Type"].ToString();
                            if (rdr["R_Date"] != null && rdr["R_Date"].ToString() != "")
                            {
                                GrDate = Convert.ToDateTime(rdr["R_Date"].ToString()).ToString("yyyy/MM/dd");
                            }
                            if (rdr["VchNo"] != null && rdr["VchNo"].ToString() != "")
                            {
                                GrNo = GrNo + rdr["VchNo"].ToString() + ",";
                            }

                            // DN amounts go to IM_Chrg11Amt and also into the IM_GRAmt total, as
                            // in the edit method.
                            if (R_Type1 == "DN")
                            {
                                PurRetAmt = PurRetAmt + R_Amt;

                            }
                            InvAmt = InvAmt + R_Amt;


                        }

                        if (GrNo != "")
                        {
                            GrNo = DistcintString(GrNo);
                        }
                        cn = objCmp.ConnectForReader(2);
                        Str = "update purchase_master  set IM_GRAmt = " + InvAmt + ",IM_Chrg11Amt = " + PurRetAmt + ",IM_GRNo = @GrNo ";
                        // IM_GRDate is always set here, so a bill with no matching vouchers gets
                        // amounts of 0, an empty IM_GRNo and today's date.
                        Str = Str + ", IM_GRDate = @GrDate";
                        Str = Str + " where IM_Id = " + R_RefId;
                        MySqlCommand cmd2 = new MySqlCommand(Str, cn);
                        cmd2.Parameters.AddWithValue("@GrNo", GrNo);
                        cmd2.Parameters.AddWithValue("@GrDate", GrDate);
                        cmd2.ExecuteNonQuery();
                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, so later entries in the list are not refreshed;
                // bills updated before it keep their new values.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        #endregion
    }
}

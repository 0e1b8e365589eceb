/*
 * Removes jobwork vouchers and the stock data tied to them, and reads the stock-reference lines of
 * one transaction with their item, cut and piece columns and any matching purchase challan bill.
 * Each delete method follows the same sequence on the shared connection field cn. It removes the
 * jobwork_master and jobwork_transaction rows for the id, captures the distinct items booked in
 * stock_master under that id and voucher prefix, and deletes those stock rows. It then has
 * ABM6_Item.UpdateOPStock recompute each captured item. The variants differ in what they read from
 * jobwork_master before deleting and in the follow-up call they make last, such as clearing
 * stock_reference links through Delete_From_reference_Stock. Errors are shown in a message box and
 * logged, and the int-returning methods give 0 whether they finish or fail.
 */
using LorraTor;
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region Other Methods
        /// <summary>
        /// Builds a derived table A of stock_reference lines whose SR_Id equals Id and SR_Type
        /// equals Flag. Each line is joined to its item name and to the jobwork_transaction row
        /// with the same id for cut, pieces and total pieces. A is then left-joined to
        /// purchasechallan_master on SR_RefId to add BillNo and BillDate. Because the join is a
        /// left join, lines with no matching challan still come back, with those two columns null.
        /// Returns null instead of a table when anything throws.
        /// </summary>
        public DataTable Read_Transaction_Item_ForReturnMtrs_SOLMEREX(long Id, string Flag)
        {
            try
            {
                // cn is a class field that every method here overwrites; the adapter below uses
                // whatever connection this call returned.
                cn = objCmp.ConnectForReader(0);

                DataTable DT = new DataTable();
                string strQry = "";
                strQry = " select * from  (";
                strQry += "select SR.*,I.IM_ItemName  ItemName,JT.IT_Cut Cut,JT.IT_Pcs Pcs,JT.IT_TotalPcs RcvdPcs ";
                strQry += " from stock_reference SR,items I,jobwork_transaction JT where ";
                // Id is a long, so the IN list holds exactly one number; Flag goes in as a
                // parameter.
                strQry += " SR.SR_Id in ( " + Id + ") and SR.Sr_Type = @Flag ";
                strQry += " and SR.SR_ItemId = I.IM_ItemId  and Sr.SR_Id = JT.It_Id";
                strQry += " order by SR.SR_Date,SR.SR_InvNo  ) A left join";
                strQry += "  (select IM_CustRefNo BillNo,IM_Date BillDate,IM_Id from purchasechallan_master) B  on  B.IM_Id = A.SR_REfId  ";

                MySqlDataAdapter da = new MySqlDataAdapter(strQry, cn);
                da.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                da.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                // The text has the form "Err ~ ClassName ~  MethodName()  :   message Source :
                // source"; the same string is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }
        /// <summary>
        /// Deletes a jobwork-out voucher: its master and transaction rows and its stock_master rows
        /// for the Prefix voucher type. It then recomputes stock for each affected item and finally
        /// removes its stock_reference rows through Delete_From_reference_Stock. Returns 0 whether
        /// the work finishes or fails.
        /// </summary>
        public int DeleteJobworkOut(long Id, string Prefix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The master and transaction rows are both keyed by the same Id (IM_Id and IT_Id),
                // so one value removes the header and all its lines.
                MySqlCommand del = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id + "", cn);
                del.ExecuteNonQuery();

                MySqlCommand del1 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id + "", cn);
                del1.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                // The item list must be read before the stock_master delete below, since
                // afterwards the rows carrying S_ItemId are gone. GROUP BY S_ItemId yields one row
                // per item, so rows for items 5, 5 and 9 give two rows and two recomputations.
                string Str = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix  group by S_ItemId  ";
                MySqlDataAdapter Da = new MySqlDataAdapter(Str, cn);
                Da.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix);
                DataTable Dt = new DataTable();
                Da.Fill(Dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand del2 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                del2.Parameters.AddWithValue("@Prefix", Prefix);
                del2.ExecuteNonQuery();

                // Recomputation runs after the delete, so whatever it reads from stock_master no
                // longer contains this voucher's rows.
                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    long ItemId = long.Parse(Dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(ItemId, objCmp, oGlobal, ObjAmiDL);
                }

                // Reference cleanup comes last and uses the same Id, with the voucher prefix
                // serving as the SR_Type.
                Delete_From_reference_Stock(Id, Prefix);
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Performs the same deletion and stock recomputation as DeleteJobworkOut but leaves
        /// stock_reference alone. Instead it captures the voucher's IM_RefId first and passes it to
        /// Clear_Challan_Dyeing once everything else is done.
        /// </summary>
        public int DeleteJobworkOut_Dyeing(long Id, string Prefix)
        {
            try
            {
                long RecvId = 0;
                // The referenced id has to be read before jobwork_master is deleted. For an Id of
                // 0 or less no lookup is made and RecvId stays 0; if no row matches it also stays
                // 0, and if several matched the last one read would win.
                if (Id > 0)
                {
                    string Str1 = "";
                    Str1 = " select IM_RefId from jobwork_master where IM_Id = " + Id + " ";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd1 = new MySqlCommand(Str1, cn);
                    MySqlDataReader drd1 = cmd1.ExecuteReader();
                    while (drd1.Read())
                    {
                        RecvId = Convert.ToInt64(drd1["IM_RefId"].ToString());
                    }
                }
                cn = objCmp.ConnectForReader(0);
                MySqlCommand del = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id + "", cn);
                del.ExecuteNonQuery();

                MySqlCommand del1 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id + "", cn);
                del1.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                string Str = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix  group by S_ItemId  ";
                MySqlDataAdapter Da = new MySqlDataAdapter(Str, cn);
                Da.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix);
                DataTable Dt = new DataTable();
                Da.Fill(Dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand del2 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                del2.Parameters.AddWithValue("@Prefix", Prefix);
                del2.ExecuteNonQuery();

                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    long ItemId = long.Parse(Dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
                // Receives 0 when the lookup was skipped or found nothing, together with a zero
                // and an empty string as its other arguments.
                Clear_Challan_Dyeing(RecvId, 0, "");
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Releases the links that one stock_reference group holds to other stock_reference rows,
        /// then deletes the group. Rows with SR_Id = Id and SR_Type = strType are read first. Each
        /// row's SR_RefId and SR_RefType name a referenced row whose SR_Clear is set to 'F', and
        /// only then are the matched rows deleted. For example, a row pointing at SR_RefId 12 of
        /// type T causes an update of the row with SR_Id 12 and SR_Type T.
        /// </summary>
        public void Delete_From_reference_Stock(long Id, string strType)
        {
            string Str;
            try
            {
                Str = "Select * from stock_reference where SR_Id=" + Id.ToString() + " and SR_Type=@Type";

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(Str, cn);
                cmd.Parameters.AddWithValue("@Type", strType);
                MySqlDataReader drd = cmd.ExecuteReader();
                // The links are buffered in a list so the reader can be closed before any update;
                // MySql.Data allows only one open reader per connection, and the updates reuse cn.
                List<AmisysItem> amiItem = new List<AmisysItem>();

                if (drd.HasRows)
                {
                    while (drd.Read())
                    {
                        long RefId = Convert.ToInt64(drd["SR_RefId"].ToString());
                        String Reftable = drd["SR_RefType"].ToString();
                        AmisysItem ami = new AmisysItem(Reftable, RefId);
                        amiItem.Add(ami);
                    }
                }
                drd.Close();

                // Each update names its target by the collected id and type, read back as the
                // buffered item's Value and Text. With no matching rows the list is empty and only
                // the delete runs.
                for (int i = 0; i < amiItem.Count; i++)
                {
                    MySqlCommand cmdselectRefrefId = new MySqlCommand("Update stock_reference Set SR_Clear='F' where SR_Id=" + amiItem[i].Value + " and SR_Type=@Type", cn);
                    cmdselectRefrefId.Parameters.AddWithValue("@Type", amiItem[i].Text);
                    cmdselectRefrefId.ExecuteNonQuery();
                }
                // The delete runs after the updates because it removes the very rows that record
                // which references to reset.
                MySqlCommand cmddeletestock = new MySqlCommand("Delete from stock_reference where SR_Id=" + Id + " and SR_Type=@Type", cn);
                cmddeletestock.Parameters.AddWithValue("@Type", strType);
                cmddeletestock.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Follows the same flow as the single-id overload, for a comma-separated list of SR_Id
        /// values, with a narrower reset. A referenced row is updated only when its SR_Id and
        /// SR_Type match the stored reference and its SR_ItemId and SR_SrNo equal those of the line
        /// being deleted.
        /// </summary>
        public void Delete_From_reference_Stock(string Ids, string strType)
        {
            string Str;
            try
            {
                MySqlCommand cmd = new MySqlCommand();
                // The helper adds one parameter per id to cmd before the connection is attached. A
                // list it cannot parse throws here, before any query runs, and the catch below
                // handles it.
                Str = "Select * from stock_reference where SR_Id  in (" + AddReferenceIdListParameters(cmd, Ids) + ") and SR_Type=@Type";

                cn = objCmp.ConnectForReader(0);
                cmd.Connection = cn;
                cmd.CommandText = Str;
                cmd.Parameters.AddWithValue("@Type", strType);
                MySqlDataReader drd = cmd.ExecuteReader();
                List<AmisysItem> amiItem = new List<AmisysItem>();

                if (drd.HasRows)
                {
                    while (drd.Read())
                    {
                        long RefId = Convert.ToInt64(drd["SR_RefId"].ToString());
                        String Reftable = drd["SR_RefType"].ToString();
                        long RefItemId = Convert.ToInt64(drd["SR_ItemId"].ToString());
                        string RefSrNo = drd["SR_SrNo"].ToString();

                        AmisysItem ami = new AmisysItem(Reftable, RefId, RefSrNo, RefItemId);
                        amiItem.Add(ami);
                    }
                }
                drd.Close();

                for (int i = 0; i < amiItem.Count; i++)
                {
                    MySqlCommand cmdselectRefrefId = new MySqlCommand("Update stock_reference Set SR_Clear='F' where SR_Id=@RefId and SR_Type=@Type and SR_ItemId =@RefItemId and Sr_SrNo = @RefSrNo", cn);
                    cmdselectRefrefId.Parameters.AddWithValue("@RefId", amiItem[i].Value);
                    cmdselectRefrefId.Parameters.AddWithValue("@Type", amiItem[i].Text);
                    cmdselectRefrefId.Parameters.AddWithValue("@RefItemId", amiItem[i].Value2);
                    cmdselectRefrefId.Parameters.AddWithValue("@RefSrNo", amiItem[i].Text2);
                    cmdselectRefrefId.ExecuteNonQuery();
                }
                MySqlCommand cmddeletestock = new MySqlCommand();
                cmddeletestock.Connection = cn;
                // The delete is a new MySqlCommand, so the id list is turned into parameters again
                // for it; both commands get the same names, @RefIdList0 onward, without clashing.
                cmddeletestock.CommandText = "Delete from stock_reference where SR_Id in (" + AddReferenceIdListParameters(cmddeletestock, Ids) + ") and SR_Type=@Type";
                cmddeletestock.Parameters.AddWithValue("@Type", strType);
                cmddeletestock.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private static string AddReferenceIdListParameters(MySqlCommand cmd, string Ids)
        {
            string[] parts = Ids.Split(',');
            string[] names = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                names[i] = "@RefIdList" + i;
                cmd.Parameters.AddWithValue(names[i], long.Parse(parts[i].Trim(' ', '\'')));
            }
            return string.Join(",", names);
        }
        /// <summary>
        /// Deletes a jobwork-in voucher and recomputes stock for its items. It first calls
        /// update_ClearJobOutProcess1_FromDuptta_Quavalia with the id and "Delete", while the
        /// jobwork rows still exist. Unlike the jobwork-out deletes, it recomputes through
        /// UpdateopeningClosing_Stock and leaves stock_reference untouched.
        /// </summary>
        public int DeleteJobworkInOrder(long Id, string Prifix)
        {
            try
            {
                update_ClearJobOutProcess1_FromDuptta_Quavalia(Id, "Delete");
                // The master and transaction deletes use the connection from ConnectForReader(1),
                // while the stock query and delete below go back to ConnectForReader(0).
                cn = objCmp.ConnectForReader(1);
                MySqlCommand del = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id + "", cn);
                del.ExecuteNonQuery();

                MySqlCommand del1 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id + "", cn);
                del1.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                string Str = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix  group by S_ItemId  ";
                MySqlDataAdapter Da = new MySqlDataAdapter(Str, cn);
                Da.SelectCommand.Parameters.AddWithValue("@Prefix", Prifix);
                DataTable Dt = new DataTable();
                Da.Fill(Dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand del2 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                del2.Parameters.AddWithValue("@Prefix", Prifix);
                del2.ExecuteNonQuery();

                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    long ItemId = long.Parse(Dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Follows the same sequence as DeleteJobworkInOrder, with Set_Job_Clear_GSM(Id, "Delete")
        /// as the step that runs before any row is removed.
        /// </summary>
        public int DeleteJobworkIn_GSM(long Id, string Prifix)
        {
            try
            {
                Set_Job_Clear_GSM(Id, "Delete");
                cn = objCmp.ConnectForReader(1);
                MySqlCommand del = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id + "", cn);
                del.ExecuteNonQuery();

                MySqlCommand del1 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id + "", cn);
                del1.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                string Str = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix  group by S_ItemId  ";
                MySqlDataAdapter Da = new MySqlDataAdapter(Str, cn);
                Da.SelectCommand.Parameters.AddWithValue("@Prefix", Prifix);
                DataTable Dt = new DataTable();
                Da.Fill(Dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand del2 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                del2.Parameters.AddWithValue("@Prefix", Prifix);
                del2.ExecuteNonQuery();

                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    long ItemId = long.Parse(Dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Captures the voucher's IM_RefId as JobOutId before deleting, then performs the same
        /// deletion and per-item recomputation as the other jobwork-in deletes. At the end it hands
        /// JobOutId to update_JobOut_ClearP2_CALRIVIO.
        /// </summary>
        public int DeleteJobworkIn_GSM2(long Id, string Prifix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                long JobOutId = 0;
                MySqlCommand cmd = new MySqlCommand("SELECT * from jobwork_master where IM_Id=" + Id + "", cn);
                MySqlDataReader drd = cmd.ExecuteReader();
                // With no matching row JobOutId stays 0, and that 0 is what the final call
                // receives.
                while (drd.Read())
                {
                    JobOutId = Convert.ToInt64(drd["IM_RefId"].ToString());
                }

                drd.Close();
                cn = objCmp.ConnectForReader(1);

                MySqlCommand del = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id + "", cn);
                del.ExecuteNonQuery();

                MySqlCommand del1 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id + "", cn);
                del1.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                string Str = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix  group by S_ItemId  ";
                MySqlDataAdapter Da = new MySqlDataAdapter(Str, cn);
                Da.SelectCommand.Parameters.AddWithValue("@Prefix", Prifix);
                DataTable Dt = new DataTable();
                Da.Fill(Dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand del2 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                del2.Parameters.AddWithValue("@Prefix", Prifix);
                del2.ExecuteNonQuery();

                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    long ItemId = long.Parse(Dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
                update_JobOut_ClearP2_CALRIVIO(JobOutId);
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Like DeleteJobworkIn_GSM2, it reads IM_RefId before deleting and passes it to
        /// Set_RawMaterial_Clear_MST last. In addition it deletes this voucher's own
        /// stock_reference rows after the stock recomputation, without resetting anything they
        /// point at.
        /// </summary>
        public int DeleteJobworkIn_MST(long Id, string Prifix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                long RecvId = 0;
                string ColorWashWhite = "T";
                MySqlCommand cmd = new MySqlCommand("SELECT * from jobwork_master where IM_Id=" + Id + "", cn);
                MySqlDataReader drd = cmd.ExecuteReader();
                while (drd.Read())
                {
                    RecvId = Convert.ToInt64(drd["IM_RefId"].ToString());
                    ColorWashWhite = drd["IM_Note1"].ToString();
                }
                drd.Close();

                cn = objCmp.ConnectForReader(1);

                MySqlCommand del = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id + "", cn);
                del.ExecuteNonQuery();

                MySqlCommand del1 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id + "", cn);
                del1.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                string Str = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix  group by S_ItemId  ";
                MySqlDataAdapter Da = new MySqlDataAdapter(Str, cn);
                Da.SelectCommand.Parameters.AddWithValue("@Prefix", Prifix);
                DataTable Dt = new DataTable();
                Da.Fill(Dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand del2 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                del2.Parameters.AddWithValue("@Prefix", Prifix);
                del2.ExecuteNonQuery();

                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    long ItemId = long.Parse(Dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
                cn = objCmp.ConnectForReader(0);
                // A single parameter inside IN binds as one value, so this matches SR_Type equal
                // to Prifix; a comma-separated Prifix would be compared as one whole string, not
                // split.
                MySqlCommand del3 = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type in (@Prefix)", cn);
                del3.Parameters.AddWithValue("@Prefix", Prifix);
                del3.ExecuteNonQuery();

                // RecvId is 0 when jobwork_master had no row for Id.
                Set_RawMaterial_Clear_MST(RecvId);
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion
    }
}

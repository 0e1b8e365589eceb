/*
 * Loads jobwork transaction lines for direct invoicing by reading MySQL rows into
 * JobworkTransaction objects, in two variants. The ZENVOBEX reader returns one object per
 * transaction line that is flagged in IT_Extra4, together with the finished and raw-material item
 * names and a label built from the jobwork master. The BELSAREX reader groups lines by item and
 * carries summed piece counts. Both readers bind their jobwork ids through AddIdParameters before
 * the command runs. On any exception they close the reader, show and log the message, and return
 * null instead of a list.
 */
#region Using Directives

using System;
using System.Collections.Generic;

//User Defined
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

#endregion

namespace ABM6_Invoice.DataLayer
{
    /// <summary>
    ///  This clsss is contains data access layer methods for JobworkTransaction.
    /// </summary>
    public partial class JobworkDL
    {

        /// <summary>
        /// Returns one object per jobwork_transaction line that has IT_Extra4 equal to 'Y' and an
        /// IT_Id in the comma separated JID list, ordered by IT_Id. The query joins items twice,
        /// once for the finished item and once for the raw material, so a line whose item or
        /// raw-material id has no items row is left out.
        /// </summary>
        public List<ABM6_Invoice.Defination.JobworkTransaction> Read_Transaction_ItemForDirectToInvocie_ZENVOBEX(string Id, string JID)
        {
            // The reader is declared outside the try block so the catch block can still close it
            // when a read or conversion fails partway through.
            MySqlDataReader rdr = null;
            try
            {
                // cn is a class field, and it is reassigned with a new reader connection on every
                // call.
                cn = objCmp.ConnectForReader(0);
                string sql;
                List<ABM6_Invoice.Defination.JobworkTransaction> oList = new List<ABM6_Invoice.Defination.JobworkTransaction>();

                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cn;

                sql = @"  select  IT.* , I.IM_ItemName ItemName, I1.IM_ItemName Material ,JM.IM_ChallanNo,JM.IM_From ";
                sql += @"  from  jobwork_transaction IT,items I,items I1,jobwork_master JM  ";
                // The comma joins are filtered here, so every condition in this clause is a join
                // condition except the IT_Extra4 flag.
                sql += @" where  IT.IT_ItemId = I.IM_ItemId and IT.IT_Id = JM.IM_Id AND IT.IT_RMItemId = I1.IM_ItemId  and IT_Extra4 = 'Y'";
                // Each id in JID becomes its own parameter, so the values never enter the SQL
                // text. For example, JID "12, 15" adds "@jid0,@jid1", bound to "12" and "15".
                sql = sql + "and   IT.IT_Id in ( " + AddIdParameters(cmd, JID) + ")  ";
                sql += @"  order by IT.IT_Id; ";

                cmd.CommandText = sql;
                // The command runs only after AddIdParameters has added every parameter that the
                // IN clause names.
                rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    ABM6_Invoice.Defination.JobworkTransaction oJobworkTransaction = new ABM6_Invoice.Defination.JobworkTransaction();

                    // Each numeric column passes through ToString before Convert. A NULL column
                    // becomes an empty string, so the Convert call throws a FormatException and
                    // the catch returns null for the whole list.
                    oJobworkTransaction.Id__IT_Id = Convert.ToInt64(rdr["IT_Id"].ToString());
                    oJobworkTransaction.SrNo__IT_SrNo = Convert.ToInt32(rdr["IT_SrNo"].ToString());
                    oJobworkTransaction.RMItemId__IT_RMItemId = Convert.ToInt32(rdr["IT_RMItemId"].ToString());
                    oJobworkTransaction.RMName = rdr["Material"].ToString();
                    oJobworkTransaction.RMCut__IT_RMCut = Convert.ToDouble(rdr["IT_RMCut"].ToString());
                    oJobworkTransaction.RMPcs__IT_RMPcs = Convert.ToDouble(rdr["IT_RMPcs"].ToString());
                    oJobworkTransaction.RMPacking__IT_RMPacking = Convert.ToDouble(rdr["IT_RMPacking"].ToString());
                    oJobworkTransaction.RMMtrs__IT_RMMtrs = Convert.ToDouble(rdr["IT_RMMtrs"].ToString());
                    oJobworkTransaction.RMExtra1__IT_RMExtra1 = rdr["IT_RMExtra1"].ToString();
                    oJobworkTransaction.RMExtra2__IT_RMExtra2 = rdr["IT_RMExtra2"].ToString();
                    oJobworkTransaction.RMExtra3__IT_RMExtra3 = rdr["IT_RMExtra3"].ToString();
                    oJobworkTransaction.ItemId__IT_ItemId = Convert.ToInt32(rdr["IT_ItemId"].ToString());
                    oJobworkTransaction.ItemName = rdr["ItemName"].ToString();
                    oJobworkTransaction.Pcs__IT_Pcs = Convert.ToDouble(rdr["IT_Pcs"].ToString());
                    oJobworkTransaction.Packing__IT_Packing = Convert.ToDouble(rdr["IT_Packing"].ToString());
                    oJobworkTransaction.Cut__IT_Cut = Convert.ToDouble(rdr["IT_Cut"].ToString());
                    oJobworkTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(rdr["IT_Mtrs"].ToString());
                    oJobworkTransaction.RateType__IT_RateType = rdr["IT_RateType"].ToString();
                    oJobworkTransaction.SortedPcs__IT_SortedPcs = Convert.ToDouble(rdr["IT_SortedPcs"].ToString());

                    oJobworkTransaction.InvQty__IT_InvQty = Convert.ToDouble(rdr["IT_InvQty"].ToString());
                    oJobworkTransaction.StockQty__IT_StockQty = Convert.ToDouble(rdr["IT_StockQty"].ToString());
                    oJobworkTransaction.Rate__IT_Rate = Convert.ToDouble(rdr["IT_Rate"].ToString());
                    oJobworkTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(rdr["IT_SubTotal"].ToString());
                    oJobworkTransaction.Desc1__IT_Desc1 = rdr["IT_Desc1"].ToString();
                    oJobworkTransaction.Desc2__IT_Desc2 = rdr["IT_Desc2"].ToString();
                    oJobworkTransaction.Desc3__IT_Desc3 = rdr["IT_Desc3"].ToString();
                    oJobworkTransaction.Desc4__IT_Desc4 = rdr["IT_Desc4"].ToString();
                    oJobworkTransaction.Remark1__IT_Remark1 = rdr["IT_Remark1"].ToString();
                    oJobworkTransaction.Extra1__IT_Extra1 = rdr["IT_Extra1"].ToString();
                    oJobworkTransaction.Extra2__IT_Extra2 = rdr["IT_Extra2"].ToString();
                    oJobworkTransaction.Extra4__IT_Extra4 = rdr["IT_Extra4"].ToString();
                    oJobworkTransaction.Extra3__IT_Extra3 = rdr["IT_Extra3"].ToString();
                    oJobworkTransaction.RMExtra3__IT_RMExtra3 = rdr["IT_RMExtra3"].ToString();
                    oJobworkTransaction.StockRemarks__IT_StockRemarks = rdr["IT_StockRemarks"].ToString();
                    oJobworkTransaction.RefId__IT_refId = Convert.ToInt64(rdr["IT_RefId"].ToString());
                    oJobworkTransaction.RefType__IT_RefType = rdr["IT_RefType"].ToString();
                    oJobworkTransaction.Cleared__IT_Cleared = rdr["IT_CLeared"].ToString();
                    oJobworkTransaction.ManualClear__IT_ManualCLeared = rdr["IT_ManualCLeared"].ToString();
                    //Discount & Tax 
                    oJobworkTransaction.DiscPer__IT_DisPer = Convert.ToDouble(rdr["IT_DisPer"].ToString());
                    oJobworkTransaction.VatPer__IT_VatPer = Convert.ToDouble(rdr["IT_VatPer"].ToString());
                    oJobworkTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(rdr["IT_AddTaxPer"].ToString());
                    oJobworkTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(rdr["IT_DisAmt"].ToString());
                    oJobworkTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(rdr["IT_VatAmt"].ToString());
                    oJobworkTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(rdr["IT_AddtaxAmt"].ToString());
                    oJobworkTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(rdr["IT_ToatalRare1"].ToString());
                    oJobworkTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(rdr["IT_ToatalRare2"].ToString());
                    oJobworkTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(rdr["IT_ToatalRare3"].ToString());
                    //Discount & Tax End
                    oJobworkTransaction.MRP__IT_MRP = Convert.ToDouble(rdr["IT_MRP"].ToString());
                    oJobworkTransaction.PTS__IT_PTS = Convert.ToDouble(rdr["IT_PTS"].ToString());
                    oJobworkTransaction.PTR__IT_PTR = Convert.ToDouble(rdr["IT_PTR"].ToString());
                    oJobworkTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(rdr["IT_FreeQty"].ToString());
                    // A NULL date comes back as DBNull, not null, and its text is empty, so the
                    // empty-string test is what skips it. In that case MfgDate keeps the value the
                    // object was created with.
                    if (rdr["IT_MfgDate"] != null && rdr["IT_MfgDate"].ToString() != "")
                    {
                        oJobworkTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(rdr["IT_MfgDate"].ToString());
                    }
                    oJobworkTransaction.RefSrNo__IT_RefSrNo = Convert.ToInt32(rdr["IT_RefSrNo"].ToString());
                    // Remark4 is not read from IT_Remark4. It is built from the master's IM_From
                    // and IM_ChallanNo, so "A" and "101" give "A-101".
                    oJobworkTransaction.Remark4__IT_Remark4 = rdr["IM_From"].ToString()+"-"+rdr["IM_ChallanNo"].ToString();
                    oList.Add(oJobworkTransaction);
                }
                // The reader is closed here on the success path. The failure path closes it in the
                // catch block.
                rdr.Close();
                return oList;
            }
            catch (Exception ex)
            {
                // The reader may already be open when the exception happens, so it is closed here
                // before the connection is used again.
                if (rdr != null && !rdr.IsClosed) rdr.Close();
                // The message takes the class and method names by reflection, so the same text
                // works unchanged in every method.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must tell failure apart from no rows: null means an error, and an empty
                // list means nothing matched.
                return null;
            }
        }
        /// <summary>
        /// Returns one object per item across the selected jobworks. A non-empty Id selects every
        /// jobwork_master row whose IM_RefId equals Id. Only when Id is empty is the JID list used
        /// instead. RMName and Remark4 are not filled in this variant.
        /// </summary>
        public List<ABM6_Invoice.Defination.JobworkTransaction> Read_Transaction_ItemForDirectToInvocie_BELSAREX(string Id, string JID)
        {
            MySqlDataReader rdr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql;
                List<ABM6_Invoice.Defination.JobworkTransaction> oList = new List<ABM6_Invoice.Defination.JobworkTransaction>();

                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cn;

                // Columns taken through the asterisk are not aggregated, so MySQL takes each of
                // them from one row of the item's group. Only the sum aliases hold totals across
                // the whole group.
                sql = @"  select *,sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs, ";
                sql += @" sum(IT_TotalPcs) TotalPcs,I.IM_ItemName ItemName ";
                sql += @"  from  jobwork_transaction IT,items I ";
                sql += @" where  IT.IT_ItemId = I.IM_ItemId  ";
                // Id takes precedence over JID. If both are empty, JID still produces one
                // parameter bound to an empty string, so the IN clause is compared against that
                // single empty value.
                if (Id != "")
                {
                    // The subquery resolves the masters that belong to the reference Id, so the
                    // caller does not have to supply their IT_Id values.
                    sql = sql + "and   IT.IT_Id in (select IM_id from jobwork_master where IM_RefId = @Id)  ";
                    cmd.Parameters.AddWithValue("@Id", Id);
                }
                else
                {
                    sql = sql + "and   IT.IT_Id in ( " + AddIdParameters(cmd, JID) + ")  ";
                }
                // Grouping merges lines of the same item across all chosen jobworks. For example,
                // two lines for item 7 with 10 and 5 pieces give one row whose totalQty is 15.
                sql += " group by IT.IT_ItemId order by IT.IT_Id; ";
                
                cmd.CommandText = sql;
                rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    ABM6_Invoice.Defination.JobworkTransaction oJobworkTransaction = new ABM6_Invoice.Defination.JobworkTransaction();

                    oJobworkTransaction.Id__IT_Id = Convert.ToInt64(rdr["IT_Id"].ToString());
                    oJobworkTransaction.SrNo__IT_SrNo = Convert.ToInt32(rdr["IT_SrNo"].ToString());
                    oJobworkTransaction.RMItemId__IT_RMItemId = Convert.ToInt32(rdr["IT_RMItemId"].ToString());
                    oJobworkTransaction.RMCut__IT_RMCut = Convert.ToDouble(rdr["IT_RMCut"].ToString());
                    oJobworkTransaction.RMPcs__IT_RMPcs = Convert.ToDouble(rdr["IT_RMPcs"].ToString());
                    oJobworkTransaction.RMPacking__IT_RMPacking = Convert.ToDouble(rdr["IT_RMPacking"].ToString());
                    oJobworkTransaction.RMMtrs__IT_RMMtrs = Convert.ToDouble(rdr["IT_RMMtrs"].ToString());
                    oJobworkTransaction.RMExtra1__IT_RMExtra1 = rdr["IT_RMExtra1"].ToString();
                    oJobworkTransaction.RMExtra2__IT_RMExtra2 = rdr["IT_RMExtra2"].ToString();
                    oJobworkTransaction.RMExtra3__IT_RMExtra3 = rdr["IT_RMExtra3"].ToString();
                    oJobworkTransaction.ItemId__IT_ItemId = Convert.ToInt32(rdr["IT_ItemId"].ToString());
                    oJobworkTransaction.ItemName = rdr["ItemName"].ToString();
                    // Pcs holds IT_Pcs from a single row of the group, not the group total. The
                    // total is read from totalQty further down.
                    oJobworkTransaction.Pcs__IT_Pcs = Convert.ToDouble(rdr["IT_Pcs"].ToString());
                    oJobworkTransaction.Packing__IT_Packing = Convert.ToDouble(rdr["IT_Packing"].ToString());
                    oJobworkTransaction.Cut__IT_Cut = Convert.ToDouble(rdr["IT_Cut"].ToString());
                    oJobworkTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(rdr["IT_Mtrs"].ToString());
                    oJobworkTransaction.RateType__IT_RateType = rdr["IT_RateType"].ToString();

                    oJobworkTransaction.InvQty__IT_InvQty = Convert.ToDouble(rdr["IT_InvQty"].ToString());
                    oJobworkTransaction.StockQty__IT_StockQty = Convert.ToDouble(rdr["IT_StockQty"].ToString());
                    oJobworkTransaction.Rate__IT_Rate = Convert.ToDouble(rdr["IT_Rate"].ToString());
                    oJobworkTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(rdr["IT_SubTotal"].ToString());

                    oJobworkTransaction.Desc1__IT_Desc1 = rdr["IT_Desc1"].ToString();
                    oJobworkTransaction.Desc2__IT_Desc2 = rdr["IT_Desc2"].ToString();
                    oJobworkTransaction.Desc3__IT_Desc3 = rdr["IT_Desc3"].ToString();
                    oJobworkTransaction.Desc4__IT_Desc4 = rdr["IT_Desc4"].ToString();
                    oJobworkTransaction.Remark1__IT_Remark1 = rdr["IT_Remark1"].ToString();
                    oJobworkTransaction.Extra1__IT_Extra1 = rdr["IT_Extra1"].ToString();
                    oJobworkTransaction.Extra2__IT_Extra2 = rdr["IT_Extra2"].ToString();
                    oJobworkTransaction.Extra4__IT_Extra4 = rdr["IT_Extra4"].ToString();
                    oJobworkTransaction.Extra3__IT_Extra3 = rdr["IT_Extra3"].ToString();
                    oJobworkTransaction.StockRemarks__IT_StockRemarks = rdr["IT_StockRemarks"].ToString();
                    oJobworkTransaction.RefId__IT_refId = Convert.ToInt64(rdr["IT_RefId"].ToString());
                    oJobworkTransaction.RefType__IT_RefType = rdr["IT_RefType"].ToString();
                    oJobworkTransaction.Cleared__IT_Cleared = rdr["IT_CLeared"].ToString();
                    oJobworkTransaction.ManualClear__IT_ManualCLeared = rdr["IT_ManualCLeared"].ToString();
                    //Discount & Tax 
                    oJobworkTransaction.DiscPer__IT_DisPer = Convert.ToDouble(rdr["IT_DisPer"].ToString());
                    oJobworkTransaction.VatPer__IT_VatPer = Convert.ToDouble(rdr["IT_VatPer"].ToString());
                    oJobworkTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(rdr["IT_AddTaxPer"].ToString());
                    oJobworkTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(rdr["IT_DisAmt"].ToString());
                    oJobworkTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(rdr["IT_VatAmt"].ToString());
                    oJobworkTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(rdr["IT_AddtaxAmt"].ToString());
                    oJobworkTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(rdr["IT_ToatalRare1"].ToString());
                    oJobworkTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(rdr["IT_ToatalRare2"].ToString());
                    oJobworkTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(rdr["IT_ToatalRare3"].ToString());
                    //Discount & Tax End
                    oJobworkTransaction.MRP__IT_MRP = Convert.ToDouble(rdr["IT_MRP"].ToString());
                    oJobworkTransaction.PTS__IT_PTS = Convert.ToDouble(rdr["IT_PTS"].ToString());
                    oJobworkTransaction.PTR__IT_PTR = Convert.ToDouble(rdr["IT_PTR"].ToString());
                    oJobworkTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(rdr["IT_FreeQty"].ToString());
                    if (rdr["IT_MfgDate"] != null && rdr["IT_MfgDate"].ToString() != "")
                    {
                        oJobworkTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(rdr["IT_MfgDate"].ToString());
                    }
                    oJobworkTransaction.RefSrNo__IT_RefSrNo = Convert.ToInt32(rdr["IT_RefSrNo"].ToString());


                    // These four fields are read from the sum aliases, not from the per-row
                    // columns. TotalPCS takes the summed IT_pcs from totalQty. SortedPcs takes the
                    // summed value from the alias of the same name, not from IT_SortedPcs.
                    oJobworkTransaction.TotalPCS__IT_TotalPCS = Convert.ToDouble(rdr["totalQty"].ToString());
                    oJobworkTransaction.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(rdr["DamagedPcs"].ToString());
                    oJobworkTransaction.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(rdr["RcvdPcs"].ToString());
                    oJobworkTransaction.SortedPcs__IT_SortedPcs = Convert.ToDouble(rdr["SortedPcs"].ToString());
                    oList.Add(oJobworkTransaction);
                }
                rdr.Close();
                return oList;
            }
            catch (Exception ex)
            {
                if (rdr != null && !rdr.IsClosed) rdr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Adds one parameter per id of a comma separated list and returns their names for an IN clause.
        /// </summary>
        private static string AddIdParameters(MySqlCommand cmd, string ids)
        {
            // names.Count serves as a running index, so the names come out as @jid0, @jid1 and so
            // on. They stay unique only if the helper is called once per command.
            List<string> names = new List<string>();
            // Split keeps empty entries, so "5,,6" adds three parameters, and the middle one is
            // bound to an empty string. A null ids throws inside the caller's try block, so the
            // caller returns null.
            foreach (string id in ids.Split(','))
            {
                string name = "@jid" + names.Count;
                // Trimming removes the spaces around each id, so "12, 15" binds "15" rather than "
                // 15". The value is bound as a string, and MySQL converts it when comparing it
                // with IT_Id.
                cmd.Parameters.AddWithValue(name, id.Trim());
                names.Add(name);
            }
            // The joined names are placed inside the IN parentheses by the caller. For example,
            // three ids give "@jid0,@jid1,@jid2".
            return string.Join(",", names);
        }
    }
}

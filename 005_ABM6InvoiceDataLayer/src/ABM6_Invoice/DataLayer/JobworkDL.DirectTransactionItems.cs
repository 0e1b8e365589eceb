/*
 * Reads jobwork transaction lines from MySQL and turns each result row into a
 * Defination.JobworkTransaction. There are three shapes: lines of given transactions with their
 * item name and HSN code, lines summed per item for a switch to invoicing, and single lines joined
 * to their jobwork master for the GSM variant. Each reader method first passes its comma-separated
 * id text through InParameters, which appends MySqlParameter objects to a list and returns the
 * placeholder text for the SQL "in (...)" clause; that list is then attached to the command. Every
 * reader sets the shared cn field through objCmp.ConnectForReader(0) before running its query. On
 * any exception each reader shows a message box, writes the exception log and returns null, so
 * callers see null for an error and an empty list when nothing matched.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Windows.Forms;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region "Transaction"
        /// <summary>
        /// Builds the placeholder list for an SQL "in" clause and adds one parameter per id to the
        /// caller's list, so id values reach MySQL as parameter values rather than as SQL text. The
        /// list passed in is changed in place and must be the one later added to the command that
        /// runs the returned text.
        /// </summary>
        private string InParameters(List<MySqlParameter> parameters, string prefix, string ids)
        {
            List<string> names = new List<string>();
            // A null list is treated as empty. Any list with no usable parts returns "NULL", so the
            // query reads "in (NULL)", matches nothing and the caller returns an empty list.
            string[] parts = (ids ?? "").Split(',');
            // Placeholder numbers follow the position in the split, not a running count, so
            // skipped parts leave gaps: "5,,7" yields @Id0 and @Id2. Names stay distinct within
            // one call; a second call on the same list would need a different prefix to keep them
            // distinct.
            for (int n = 0; n < parts.Length; n++)
            {
                // Spaces and single quotes around each part are removed, so "'5', ' 7 '" gives the
                // values 5 and 7: the outer Trim drops spaces, Trim('\'') drops the quotes, and
                // the last Trim drops spaces that were inside the quotes.
                string part = parts[n].Trim().Trim('\'').Trim();
                // Empty parts, such as those from ",," or a trailing comma, add no parameter.
                if (part == "")
                {
                    continue;
                }
                string name = "@" + prefix + n;
                // Each value is passed as its string text. Duplicates are kept, so "5,5" adds two
                // parameters, and the "in" clause treats them as one match.
                parameters.Add(new MySqlParameter(name, part));
                names.Add(name);
            }
            // Example: "12, 15" returns "@Id0,@Id1" and adds parameters holding 12 and 15.
            return names.Count > 0 ? string.Join(",", names) : "NULL";
        }

        /// <summary>
        /// Returns the lines of every transaction whose IT_Id appears in the comma-separated Id
        /// text, each with its item name and the HSN code of its item.
        /// </summary>
        public List<Defination.JobworkTransaction> Read_Transaction_ItemForDirectToJobwork(string Id)
        {
            try
            {
                // Sets the class-level cn connection that the command below runs on.
                cn = objCmp.ConnectForReader(0);
                string strSql;
                List<Defination.JobworkTransaction> JobworkTransactionGL = new List<Defination.JobworkTransaction>();
                List<MySqlParameter> idParameters = new List<MySqlParameter>();
                strSql = "select IT.*,I.IM_ItemName ItemName ,I.IM_HSNId ,HM.HM_HSNCode HSNCode ";
                strSql = strSql + " from jobwork_transaction  IT ,items I,g_hsn_master HM ";
                // Comma joins with equality tests act as inner joins. A line whose item is missing
                // from items, or whose item has no matching g_hsn_master row, is left out of the
                // result.
                strSql = strSql + " where IT.IT_ItemId = I.IM_ItemId  and HM.HM_Id = I.IM_HSNId  ";
                // Sorting by IT_Id and then IT_SrNo keeps the lines of one transaction together
                // and in serial order.
                strSql = strSql + "   And IT.IT_Id in (" + InParameters(idParameters, "Id", Id) + ") order by  IT.IT_Id,IT.IT_SrNo";

                MySqlCommand command = new MySqlCommand(strSql, cn);
                // The parameters must be attached before ExecuteReader, because the SQL text names
                // placeholders that only these parameters fill.
                command.Parameters.AddRange(idParameters.ToArray());
                using (MySqlDataReader reader = command.ExecuteReader())
                {

               
                // Builds one object per row. Columns are read by name, so a column missing from
                // the result makes the indexer throw, and the catch then returns null.
                while (reader.Read())
                {
                    Defination.JobworkTransaction t = new Defination.JobworkTransaction();
                    t.Id__IT_Id = Convert.ToInt64(reader["IT_Id"].ToString());
                    t.SrNo__IT_SrNo = Convert.ToInt32(reader["IT_SrNo"].ToString());

                    t.RMItemId__IT_RMItemId = Convert.ToInt32(reader["IT_RMItemId"].ToString());
                    t.RMCut__IT_RMCut = Convert.ToDouble(reader["IT_RMCut"].ToString());
                    t.RMPcs__IT_RMPcs = Convert.ToDouble(reader["IT_RMPcs"].ToString());
                    t.RMPacking__IT_RMPacking = Convert.ToDouble(reader["IT_RMPacking"].ToString());
                    t.RMMtrs__IT_RMMtrs = Convert.ToDouble(reader["IT_RMMtrs"].ToString());
                    // Text columns turn NULL into an empty string rather than null.
                    t.RMExtra1__IT_RMExtra1 = reader["IT_RMExtra1"].ToString();
                    t.RMExtra2__IT_RMExtra2 = reader["IT_RMExtra2"].ToString();
                    t.RMExtra3__IT_RMExtra3 = reader["IT_RMExtra3"].ToString();

                    t.ItemId__IT_ItemId = Convert.ToInt32(reader["IT_ItemId"].ToString());
                    t.ItemName = reader["ItemName"].ToString();
                    t.Pcs__IT_Pcs = Convert.ToDouble(reader["IT_Pcs"].ToString());
                    t.Packing__IT_Packing = Convert.ToDouble(reader["IT_Packing"].ToString());
                    t.Cut__IT_Cut = Convert.ToDouble(reader["IT_Cut"].ToString());
                    t.Mtrs__IT_Mtrs = Convert.ToDouble(reader["IT_Mtrs"].ToString());
                    t.RateType__IT_RateType = reader["IT_RateType"].ToString();
                    t.InvQty__IT_InvQty = Convert.ToDouble(reader["IT_InvQty"].ToString());
                    t.StockQty__IT_StockQty = Convert.ToDouble(reader["IT_StockQty"].ToString());
                    t.Rate__IT_Rate = Convert.ToDouble(reader["IT_Rate"].ToString());
                    t.SubTotal__IT_SubTotal = Convert.ToDouble(reader["IT_SubTotal"].ToString());
                    
                    t.Desc1__IT_Desc1 = reader["IT_Desc1"].ToString();
                    t.Desc2__IT_Desc2 = reader["IT_Desc2"].ToString();
                    t.Desc3__IT_Desc3 = reader["IT_Desc3"].ToString();
                    t.Desc4__IT_Desc4 = reader["IT_Desc4"].ToString();
                    
                    t.Remark1__IT_Remark1 = reader["IT_Remark1"].ToString();
                    t.Extra1__IT_Extra1 = reader["IT_Extra1"].ToString();
                    t.Extra2__IT_Extra2 = reader["IT_Extra2"].ToString();
                    t.Extra4__IT_Extra4 = reader["IT_Extra4"].ToString();
                    t.Extra3__IT_Extra3 = reader["IT_Extra3"].ToString();
                    t.StockRemarks__IT_StockRemarks = reader["IT_StockRemarks"].ToString();
                    t.RefId__IT_refId = Convert.ToInt64(reader["IT_RefId"].ToString());
                    t.RefType__IT_RefType = reader["IT_RefType"].ToString();
                    t.Cleared__IT_Cleared = reader["IT_CLeared"].ToString();
                    t.ManualClear__IT_ManualCLeared = reader["IT_ManualCLeared"].ToString();
                    t.DiscPer__IT_DisPer = Convert.ToDouble(reader["IT_DisPer"].ToString());
                    t.VatPer__IT_VatPer = Convert.ToDouble(reader["IT_VatPer"].ToString());
                    t.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(reader["IT_AddTaxPer"].ToString());
                    t.DisAmt__IT_DisAmt = Convert.ToDouble(reader["IT_DisAmt"].ToString());
                    t.VatAmt__IT_VatAmt = Convert.ToDouble(reader["IT_VatAmt"].ToString());
                    t.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(reader["IT_AddtaxAmt"].ToString());
                    t.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(reader["IT_ToatalRare1"].ToString());
                    t.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(reader["IT_ToatalRare2"].ToString());
                    t.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(reader["IT_ToatalRare3"].ToString());
                    t.MRP__IT_MRP = Convert.ToDouble(reader["IT_MRP"].ToString());
                    t.PTS__IT_PTS = Convert.ToDouble(reader["IT_PTS"].ToString());
                    t.PTR__IT_PTR = Convert.ToDouble(reader["IT_PTR"].ToString());
                    t.FreeQty__IT_FreeQty = Convert.ToDouble(reader["IT_FreeQty"].ToString());
                  
                    // For a NULL column the indexer returns DBNull rather than null, so the
                    // empty-text test is what skips it. When the date is skipped, MfgDate keeps
                    // the value it has on a new object.
                    if (reader["IT_MfgDate"] != null && reader["IT_MfgDate"].ToString() != "")
                    {
                        t.MfgDate__IT_MfgDate = Convert.ToDateTime(reader["IT_MfgDate"].ToString());
                    }
                    // The HSN id comes from the item master column IM_HSNId, the same value the
                    // join matched against g_hsn_master.
                    t.HSNId__IT_HSNId = Convert.ToInt32(reader["IM_HSNId"].ToString());
                    t.HSNCode = reader["HSNCode"].ToString();
                    t.RefSrNo__IT_RefSrNo = Convert.ToInt32(reader["IT_RefSrNo"].ToString());
                    JobworkTransactionGL.Add(t);
                }
                reader.Close();
                }
                // An empty list means no line matched, which includes the case where InParameters
                // returned "NULL".
                return JobworkTransactionGL;
            }
            catch (Exception ex)
            {
                // The message carries the class name and the method name from reflection, plus the
                // exception text and its source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks, so logging and the return wait until the user closes it.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // null, not an empty list, marks the failure for the caller.
                return null;
            }
        }

        /// <summary>
        /// Returns jobwork lines summed per item. When Id is not empty, it is read as a
        /// comma-separated list of IM_RefId values of jobwork_master, and the lines of the masters
        /// carrying them are selected. When Id is empty, the JID list is matched directly against
        /// IT_Id.
        /// </summary>
        public List<Defination.JobworkTransaction> Read_Transaction_ItemForDirectToInvocie(string Id, string JID)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql;
                List<Defination.JobworkTransaction> JobworkTransactionGL = new List<Defination.JobworkTransaction>();
                // Only one branch below calls InParameters, so this list holds either @Id or @JID
                // parameters, never both.
                List<MySqlParameter> idParameters = new List<MySqlParameter>();


                // The sums are taken over every line of one item within the selected transactions.
                // Columns from the star are not summed; they come from one line of each group, and
                // MySQL picks that line in no set order.
                strSql = "  select *,sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs, ";
                strSql += " sum(IT_TotalPcs) TotalPcs,I.IM_ItemName ItemName ";
                strSql += "  from  jobwork_transaction IT,items I ";
                // Lines whose IT_Color is 'T' are left out. So are lines whose IT_Color is NULL,
                // since a comparison with NULL is never true.
                strSql += " where  IT.IT_ItemId = I.IM_ItemId and IT_Color !='T'  ";
                // An empty Id switches to the JID branch. A null Id does not equal "", so it takes
                // this branch and matches nothing.
                if (Id != "")
                {
                    // The subquery turns reference ids into master ids: a line is kept when its
                    // IT_Id is the IM_id of a jobwork_master row whose IM_RefId is in the list.
                    strSql = strSql + "and   IT.IT_Id in (select IM_id from jobwork_master where IM_RefId in (" + InParameters(idParameters, "Id", Id) + "))  ";
                }
                else {
                    strSql = strSql + "and   IT.IT_Id in ( " + InParameters(idParameters, "JID", JID) + ")  ";
                }
              
                // Grouping by IT_ItemId gives one row per item, so the list holds at most one
                // object per item. Ordering uses the IT_Id of the line each group reports.
                strSql += " group by IT.IT_ItemId order by IT.IT_Id; ";

                MySqlCommand command = new MySqlCommand(strSql, cn);
                command.Parameters.AddRange(idParameters.ToArray());
                using (MySqlDataReader reader = command.ExecuteReader())
                {

                while (reader.Read())
                {
                    Defination.JobworkTransaction t = new Defination.JobworkTransaction();


                    // Uses the same mapping as Read_Transaction_ItemForDirectToJobwork, except the
                    // HSN fields, which this query does not select.
                    t.Id__IT_Id = Convert.ToInt64(reader["IT_Id"].ToString());
                    t.SrNo__IT_SrNo = Convert.ToInt32(reader["IT_SrNo"].ToString());
                    t.RMItemId__IT_RMItemId = Convert.ToInt32(reader["IT_RMItemId"].ToString());
                    t.RMCut__IT_RMCut = Convert.ToDouble(reader["IT_RMCut"].ToString());
                    t.RMPcs__IT_RMPcs = Convert.ToDouble(reader["IT_RMPcs"].ToString());
                    t.RMPacking__IT_RMPacking = Convert.ToDouble(reader["IT_RMPacking"].ToString());
                    t.RMMtrs__IT_RMMtrs = Convert.ToDouble(reader["IT_RMMtrs"].ToString());
                    t.RMExtra1__IT_RMExtra1 = reader["IT_RMExtra1"].ToString();
                    t.RMExtra2__IT_RMExtra2 = reader["IT_RMExtra2"].ToString();
                    t.RMExtra3__IT_RMExtra3 = reader["IT_RMExtra3"].ToString();

                    t.ItemId__IT_ItemId = Convert.ToInt32(reader["IT_ItemId"].ToString());
                    t.ItemName = reader["ItemName"].ToString();
                    // Pcs holds the IT_Pcs of the one reported line, while TotalPCS below holds
                    // the sum for the group.
                    t.Pcs__IT_Pcs = Convert.ToDouble(reader["IT_Pcs"].ToString());
                    t.Packing__IT_Packing = Convert.ToDouble(reader["IT_Packing"].ToString());
                    t.Cut__IT_Cut = Convert.ToDouble(reader["IT_Cut"].ToString());
                    t.Mtrs__IT_Mtrs = Convert.ToDouble(reader["IT_Mtrs"].ToString());
                    t.RateType__IT_RateType = reader["IT_RateType"].ToString();
                    t.InvQty__IT_InvQty = Convert.ToDouble(reader["IT_InvQty"].ToString());
                    t.StockQty__IT_StockQty = Convert.ToDouble(reader["IT_StockQty"].ToString());
                    t.Rate__IT_Rate = Convert.ToDouble(reader["IT_Rate"].ToString());
                    t.SubTotal__IT_SubTotal = Convert.ToDouble(reader["IT_SubTotal"].ToString());



                    t.Desc1__IT_Desc1 = reader["IT_Desc1"].ToString();
                    t.Desc2__IT_Desc2 = reader["IT_Desc2"].ToString();
                    t.Desc3__IT_Desc3 = reader["IT_Desc3"].ToString();
                    t.Desc4__IT_Desc4 = reader["IT_Desc4"].ToString();

                    t.Remark1__IT_Remark1 = reader["IT_Remark1"].ToString();
                    t.Extra1__IT_Extra1 = reader["IT_Extra1"].ToString();
                    t.Extra2__IT_Extra2 = reader["IT_Extra2"].ToString();
                    t.Extra4__IT_Extra4 = reader["IT_Extra4"].ToString();
                    t.Extra3__IT_Extra3 = reader["IT_Extra3"].ToString();
                    t.StockRemarks__IT_StockRemarks = reader["IT_StockRemarks"].ToString();
                    t.RefId__IT_refId = Convert.ToInt64(reader["IT_RefId"].ToString());
                    t.RefType__IT_RefType = reader["IT_RefType"].ToString();
                    t.Cleared__IT_Cleared = reader["IT_CLeared"].ToString();
                    t.ManualClear__IT_ManualCLeared = reader["IT_ManualCLeared"].ToString();
                    t.DiscPer__IT_DisPer = Convert.ToDouble(reader["IT_DisPer"].ToString());
                    t.VatPer__IT_VatPer = Convert.ToDouble(reader["IT_VatPer"].ToString());
                    t.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(reader["IT_AddTaxPer"].ToString());
                    t.DisAmt__IT_DisAmt = Convert.ToDouble(reader["IT_DisAmt"].ToString());
                    t.VatAmt__IT_VatAmt = Convert.ToDouble(reader["IT_VatAmt"].ToString());
                    t.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(reader["IT_AddtaxAmt"].ToString());
                    t.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(reader["IT_ToatalRare1"].ToString());
                    t.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(reader["IT_ToatalRare2"].ToString());
                    t.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(reader["IT_ToatalRare3"].ToString());
                    t.MRP__IT_MRP = Convert.ToDouble(reader["IT_MRP"].ToString());
                    t.PTS__IT_PTS = Convert.ToDouble(reader["IT_PTS"].ToString());
                    t.PTR__IT_PTR = Convert.ToDouble(reader["IT_PTR"].ToString());
                    t.FreeQty__IT_FreeQty = Convert.ToDouble(reader["IT_FreeQty"].ToString());


                    if (reader["IT_MfgDate"] != null && reader["IT_MfgDate"].ToString() != "")
                    {
                        t.MfgDate__IT_MfgDate = Convert.ToDateTime(reader["IT_MfgDate"].ToString());
                    }
                    t.RefSrNo__IT_RefSrNo = Convert.ToInt32(reader["IT_RefSrNo"].ToString());
                    // Example: two lines of item 12 with IT_Pcs 10 and 15 give totalQty 25, so
                    // TotalPCS is 25 while Pcs is 10 or 15.
                    t.TotalPCS__IT_TotalPCS = Convert.ToDouble(reader["totalQty"].ToString());
                    // SUM skips NULL values but returns NULL when every value in a group is NULL.
                    // In that case Convert throws and the call returns null.
                    t.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(reader["DamagedPcs"].ToString());
                    t.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(reader["RcvdPcs"].ToString());
                    t.SortedPcs__IT_SortedPcs = Convert.ToDouble(reader["SortedPcs"].ToString());

                    JobworkTransactionGL.Add(t);
                }
                reader.Close();
                }
                return JobworkTransactionGL;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns one object per jobwork line, without grouping, for the jobwork masters whose
        /// IM_Id appears in the comma-separated Id text. Each line is joined to its master through
        /// IT_RefId.
        /// </summary>
        public List<Defination.JobworkTransaction> Read_Transaction_ItemForDirectToInvocie_GSM(string Id, string JID)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql;
                List<Defination.JobworkTransaction> JobworkTransactionGL = new List<Defination.JobworkTransaction>();
                List<MySqlParameter> idParameters = new List<MySqlParameter>();

                // Here totalQty, RcvdPcs, DamagedPcs and SortedPcs are plain aliases of the line's
                // own columns, so the fields set from them below carry per-line values, not sums.
                // The NewLine breaks only lay out the SQL text and do not change the query.
                strSql = "    select *,IT_pcs totalQty,IT_RcvdPcs RcvdPcs,IT_DamagedPCS DamagedPcs,IT_SortedPcs SortedPcs,  IT_TotalPcs TotalPcs,I.IM_ItemName ItemName  " + System.Environment.NewLine;
                // The star now spans jobwork_transaction, items and jobwork_master, so every row
                // carries the columns of all three joined tables.
                strSql = strSql + "    from  jobwork_transaction IT,items I ,jobwork_master IM " + System.Environment.NewLine;
                // The Id list filters masters. A line is returned only when its IT_RefId points to
                // one of those masters, its item exists in items, and its IT_Color is neither 'T'
                // nor NULL.
                strSql = strSql + "    where  IT.IT_ItemId = I.IM_ItemId and IT_Color !='T' and IM.IM_Id in (" + InParameters(idParameters, "Id", Id) + ") " + System.Environment.NewLine;
                strSql = strSql + "    and   IT.IT_RefId = IM.IM_Id " + System.Environment.NewLine;
                // Rows are ordered only by IT_Id, so lines sharing an IT_Id come in no set order.
                strSql += " order by IT.IT_Id; ";

                MySqlCommand command = new MySqlCommand(strSql, cn);
                command.Parameters.AddRange(idParameters.ToArray());
                using (MySqlDataReader reader = command.ExecuteReader())
                {

                while (reader.Read())
                {
                    Defination.JobworkTransaction t = new Defination.JobworkTransaction();


                    t.Id__IT_Id = Convert.ToInt64(reader["IT_Id"].ToString());
                    t.SrNo__IT_SrNo = Convert.ToInt32(reader["IT_SrNo"].ToString());
                    t.RMItemId__IT_RMItemId = Convert.ToInt32(reader["IT_RMItemId"].ToString());
                    t.RMCut__IT_RMCut = Convert.ToDouble(reader["IT_RMCut"].ToString());
                    t.RMPcs__IT_RMPcs = Convert.ToDouble(reader["IT_RMPcs"].ToString());
                    t.RMPacking__IT_RMPacking = Convert.ToDouble(reader["IT_RMPacking"].ToString());
                    t.RMMtrs__IT_RMMtrs = Convert.ToDouble(reader["IT_RMMtrs"].ToString());
                    t.RMExtra1__IT_RMExtra1 = reader["IT_RMExtra1"].ToString();
                    t.RMExtra2__IT_RMExtra2 = reader["IT_RMExtra2"].ToString();
                    t.RMExtra3__IT_RMExtra3 = reader["IT_RMExtra3"].ToString();

                    t.ItemId__IT_ItemId = Convert.ToInt32(reader["IT_ItemId"].ToString());
                    t.ItemName = reader["ItemName"].ToString();
                    t.Pcs__IT_Pcs = Convert.ToDouble(reader["IT_Pcs"].ToString());
                    t.Packing__IT_Packing = Convert.ToDouble(reader["IT_Packing"].ToString());
                    t.Cut__IT_Cut = Convert.ToDouble(reader["IT_Cut"].ToString());
                    t.Mtrs__IT_Mtrs = Convert.ToDouble(reader["IT_Mtrs"].ToString());
                    t.RateType__IT_RateType = reader["IT_RateType"].ToString();
                    t.InvQty__IT_InvQty = Convert.ToDouble(reader["IT_InvQty"].ToString());
                    t.StockQty__IT_StockQty = Convert.ToDouble(reader["IT_StockQty"].ToString());
                    // Rate is set from the IM_CommPer column of the joined row rather than from
                    // IT_Rate, which this method never reads.
                    t.Rate__IT_Rate = Convert.ToDouble(reader["IM_CommPer"].ToString());
                    t.SubTotal__IT_SubTotal = Convert.ToDouble(reader["IT_SubTotal"].ToString());

                    t.Desc1__IT_Desc1 = reader["IT_Desc1"].ToString();
                    t.Desc2__IT_Desc2 = reader["IT_Desc2"].ToString();
                    t.Desc3__IT_Desc3 = reader["IT_Desc3"].ToString();
                    t.Desc4__IT_Desc4 = reader["IT_Desc4"].ToString();

                    t.Remark1__IT_Remark1 = reader["IT_Remark1"].ToString();
                    t.Extra1__IT_Extra1 = reader["IT_Extra1"].ToString();
                    t.Extra2__IT_Extra2 = reader["IT_Extra2"].ToString();
                    t.Extra4__IT_Extra4 = reader["IT_Extra4"].ToString();
                    t.Extra3__IT_Extra3 = reader["IT_Extra3"].ToString();
                    t.StockRemarks__IT_StockRemarks = reader["IT_StockRemarks"].ToString();
                    t.RefId__IT_refId = Convert.ToInt64(reader["IT_RefId"].ToString());
                    t.RefType__IT_RefType = reader["IT_RefType"].ToString();
                    t.Cleared__IT_Cleared = reader["IT_CLeared"].ToString();
                    t.ManualClear__IT_ManualCLeared = reader["IT_ManualCLeared"].ToString();
                    t.DiscPer__IT_DisPer = Convert.ToDouble(reader["IT_DisPer"].ToString());
                    t.VatPer__IT_VatPer = Convert.ToDouble(reader["IT_VatPer"].ToString());
                    t.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(reader["IT_AddTaxPer"].ToString());
                    t.DisAmt__IT_DisAmt = Convert.ToDouble(reader["IT_DisAmt"].ToString());
                    t.VatAmt__IT_VatAmt = Convert.ToDouble(reader["IT_VatAmt"].ToString());
                    t.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(reader["IT_AddtaxAmt"].ToString());
                    t.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(reader["IT_ToatalRare1"].ToString());
                    t.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(reader["IT_ToatalRare2"].ToString());
                    t.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(reader["IT_ToatalRare3"].ToString());
                    t.MRP__IT_MRP = Convert.ToDouble(reader["IT_MRP"].ToString());
                    t.PTS__IT_PTS = Convert.ToDouble(reader["IT_PTS"].ToString());
                    t.PTR__IT_PTR = Convert.ToDouble(reader["IT_PTR"].ToString());
                    t.FreeQty__IT_FreeQty = Convert.ToDouble(reader["IT_FreeQty"].ToString());


                    if (reader["IT_MfgDate"] != null && reader["IT_MfgDate"].ToString() != "")
                    {
                        t.MfgDate__IT_MfgDate = Convert.ToDateTime(reader["IT_MfgDate"].ToString());
                    }
                    t.RefSrNo__IT_RefSrNo = Convert.ToInt32(reader["IT_RefSrNo"].ToString());
                    // Since totalQty is an alias of IT_pcs, TotalPCS equals Pcs on each object
                    // here; for example, a line with IT_Pcs 10 gives 10 for both.
                    t.TotalPCS__IT_TotalPCS = Convert.ToDouble(reader["totalQty"].ToString());
                    t.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(reader["DamagedPcs"].ToString());
                    t.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(reader["RcvdPcs"].ToString());
                    t.SortedPcs__IT_SortedPcs = Convert.ToDouble(reader["SortedPcs"].ToString());

                    JobworkTransactionGL.Add(t);
                }
                reader.Close();
                }
                // Callers get null on error, and an empty list when no master matched or
                // InParameters returned "NULL".
                return JobworkTransactionGL;
            }
            catch (Exception ex)
            {
                // Uses the same message format as the other readers, so log entries from all three
                // share one layout.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion
    }
}

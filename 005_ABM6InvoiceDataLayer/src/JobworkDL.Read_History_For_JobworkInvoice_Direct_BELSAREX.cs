/*
 * Loads the lines of one or more jobwork transactions, given as a comma-separated id list, and
 * returns them as JobworkTransaction objects. A single MySQL query pairs each line with its item
 * name and with two meter totals taken from other transaction rows that point back at it. One
 * total is summed over rows outside the documents being edited, the other over rows inside them.
 * BuildInParameters turns each id list into named command parameters whose names are spliced into
 * the IN clauses. Errors are shown, logged and turned into a null result.
 */
using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_Reference;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region Read Section
        /// <summary>
        /// Id lists the transactions whose lines are loaded; EditId lists the documents being
        /// edited, whose own rows are kept out of the RcvdMtrs total and counted in CurrentMtrs
        /// instead. The result is an empty list when no line matches and null when anything throws.
        /// </summary>
        public List<JobworkTransaction> Read_History_For_JobworkInvoice_Direct_BELSAREX(string Id, string EditId)
        {
            // Declared outside the try so the catch can close a reader that was opened before the
            // failure.
            MySqlDataReader DR = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sqlText = "";
                List<JobworkTransaction> ListInvoice = new List<JobworkTransaction>();
                // The command starts with no text so the parameters can be attached first; the SQL
                // is then built from the names they return and set just before execution.
                MySqlCommand query = new MySqlCommand("", cn);
                string idParams = BuildInParameters(query, "id", Id);
                // The distinct prefixes keep the two lists from colliding, e.g. @id0 and @editId0;
                // the edit list is referenced twice below, and both places share the same
                // parameters.
                string editIdParams = BuildInParameters(query, "editId", EditId);
                sqlText = "  select * from ( ";
                sqlText += " select IT.*,I.IM_ItemName ItemName  ";
                sqlText += " from jobwork_transaction IT,items I ";
                sqlText += " where IT.IT_ItemId = I.IM_ItemId ";
                // Subquery A holds the requested transaction lines, each with its item name from
                // items.
                sqlText += " and  IT_Id  in (" + idParams + ") ) A left join ";
                // Subquery B sums IT_Mtrs of rows with an empty IT_RefType and outside the edit
                // list, per referenced transaction, flag, item and Desc1; the join matches
                // B.IT_Flag to the line's serial number and B.IT_RmItemId to its item.
                sqlText += " (select IT_RefId, IT_RmItemId,IT_Flag ,IT_Desc1,sum(IT_Mtrs) RcvdMtrs";
                sqlText += " from jobwork_transaction IT  ";
                sqlText += " where IT_RefType = '' and IT_Id not in ( " + editIdParams + ")";
                sqlText += " Group by IT_RefId,IT_RmItemId,IT_Flag,IT_Desc1 ) B";
                sqlText += " on A.IT_Id = B.IT_RefId and A.IT_SrNo = B.IT_Flag and A.IT_ItemId = B.IT_RmItemId";
                sqlText += " and A.IT_Desc1= B.IT_Desc1";
                // Subquery C repeats B over rows inside the edit list, giving CurrentMtrs. Both B
                // and C are left joins, so a line with no referring rows still appears, with null
                // totals.
                sqlText += " left join  (select IT_RefId, IT_RmItemId,IT_Flag ,";
                sqlText += " IT_Desc1,sum(IT_Mtrs) CurrentMtrs from jobwork_transaction IT";
                sqlText += " where IT_RefType = '' and  IT_Id  in ( " + editIdParams + ") Group by IT_RefId,IT_RmItemId,";
                sqlText += " IT_Flag,IT_Desc1 ) C on A.IT_Id = C.IT_RefId and A.IT_SrNo = C.IT_Flag ";
                sqlText += " and A.IT_ItemId = C.IT_RmItemId and A.IT_Desc1= C.IT_Desc1;";
                query.CommandText = sqlText;
                DR = query.ExecuteReader();
                while (DR.Read())
                {
                    JobworkTransaction InvoiceDetailsDefination = new JobworkTransaction();
                    // Convert and int.Parse throw on empty column values, so a null in any of
                    // these unguarded columns sends the whole call to the catch and returns null
                    // rather than skipping the row.
                    InvoiceDetailsDefination.Id__IT_Id = Convert.ToInt64(DR["IT_Id"].ToString());
                    InvoiceDetailsDefination.ItemId__IT_ItemId = Convert.ToInt32(DR["IT_ItemId"].ToString());
                    InvoiceDetailsDefination.ItemName = DR["ItemName"].ToString();
                    InvoiceDetailsDefination.SrNo__IT_SrNo = int.Parse(DR["IT_SrNo"].ToString());
                    InvoiceDetailsDefination.Mtrs__IT_Mtrs = Convert.ToDouble(DR["IT_Mtrs"].ToString());
                    InvoiceDetailsDefination.Remark1__IT_Remark1 = DR["IT_Remark1"].ToString();
                    InvoiceDetailsDefination.Cleared__IT_Cleared = DR["IT_Cleared"].ToString();
                    InvoiceDetailsDefination.ManualClear__IT_ManualCLeared = DR["IT_ManualCLeared"].ToString();
                    // A left join with no match yields DBNull, whose ToString is empty, so the
                    // total falls back to 0; a line with two referring rows of 10 and 15 meters
                    // gets 25.
                    if (DR["RcvdMtrs"] != null && DR["RcvdMtrs"].ToString() != "")
                    {
                        InvoiceDetailsDefination.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(DR["RcvdMtrs"].ToString());
                    }
                    else
                    {
                        InvoiceDetailsDefination.RcvdPcs__IT_RcvdPcs = 0;
                    }
                    InvoiceDetailsDefination.Pcs__IT_Pcs = Convert.ToDouble(DR["IT_Pcs"].ToString());
                    InvoiceDetailsDefination.Packing__IT_Packing = Convert.ToDouble(DR["IT_Packing"].ToString());
                    InvoiceDetailsDefination.Cut__IT_Cut = Convert.ToDouble(DR["IT_Cut"].ToString());
                    InvoiceDetailsDefination.Mtrs__IT_Mtrs = Convert.ToDouble(DR["IT_Mtrs"].ToString());
                    InvoiceDetailsDefination.RateType__IT_RateType = DR["IT_RateType"].ToString();
                    InvoiceDetailsDefination.InvQty__IT_InvQty = Convert.ToDouble(DR["IT_InvQty"].ToString());
                    InvoiceDetailsDefination.StockQty__IT_StockQty = Convert.ToDouble(DR["IT_StockQty"].ToString());
                    InvoiceDetailsDefination.Rate__IT_Rate = Convert.ToDouble(DR["IT_Rate"].ToString());
                    InvoiceDetailsDefination.SubTotal__IT_SubTotal = Convert.ToDouble(DR["IT_SubTotal"].ToString());
                    InvoiceDetailsDefination.Desc1__IT_Desc1 = DR["IT_Desc1"].ToString();
                    InvoiceDetailsDefination.Desc2__IT_Desc2 = DR["IT_Desc2"].ToString();
                    InvoiceDetailsDefination.Desc3__IT_Desc3 = DR["IT_Desc3"].ToString();
                    InvoiceDetailsDefination.Desc4__IT_Desc4 = DR["IT_Desc4"].ToString();
                    InvoiceDetailsDefination.RMExtra1__IT_RMExtra1 = DR["IT_RMExtra1"].ToString();
                    InvoiceDetailsDefination.RMExtra2__IT_RMExtra2 = DR["IT_RMExtra2"].ToString();
                    InvoiceDetailsDefination.RMExtra3__IT_RMExtra3 = DR["IT_RMExtra3"].ToString();
                    InvoiceDetailsDefination.Remark1__IT_Remark1 = DR["IT_Remark1"].ToString();
                    InvoiceDetailsDefination.Extra1__IT_Extra1 = DR["IT_Extra1"].ToString();
                    InvoiceDetailsDefination.Extra2__IT_Extra2 = DR["IT_Extra2"].ToString();
                    InvoiceDetailsDefination.Extra4__IT_Extra4 = DR["IT_Extra4"].ToString();
                    InvoiceDetailsDefination.Extra3__IT_Extra3 = DR["IT_Extra3"].ToString();
                    InvoiceDetailsDefination.StockRemarks__IT_StockRemarks = DR["IT_StockRemarks"].ToString();
                    InvoiceDetailsDefination.RefId__IT_refId = Convert.ToInt64(DR["IT_RefId"].ToString());
                    InvoiceDetailsDefination.RefType__IT_RefType = DR["IT_RefType"].ToString();
                    InvoiceDetailsDefination.Cleared__IT_Cleared = DR["IT_CLeared"].ToString();
                    InvoiceDetailsDefination.ManualClear__IT_ManualCLeared = DR["IT_ManualCLeared"].ToString();
                    InvoiceDetailsDefination.DiscPer__IT_DisPer = Convert.ToDouble(DR["IT_DisPer"].ToString());
                    InvoiceDetailsDefination.VatPer__IT_VatPer = Convert.ToDouble(DR["IT_VatPer"].ToString());
                    InvoiceDetailsDefination.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(DR["IT_AddTaxPer"].ToString());
                    InvoiceDetailsDefination.DisAmt__IT_DisAmt = Convert.ToDouble(DR["IT_DisAmt"].ToString());
                    InvoiceDetailsDefination.VatAmt__IT_VatAmt = Convert.ToDouble(DR["IT_VatAmt"].ToString());
                    InvoiceDetailsDefination.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(DR["IT_AddtaxAmt"].ToString());
                    InvoiceDetailsDefination.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(DR["IT_ToatalRare1"].ToString());
                    InvoiceDetailsDefination.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(DR["IT_ToatalRare2"].ToString());
                    InvoiceDetailsDefination.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(DR["IT_ToatalRare3"].ToString());
                    InvoiceDetailsDefination.MRP__IT_MRP = Convert.ToDouble(DR["IT_MRP"].ToString());
                    InvoiceDetailsDefination.PTS__IT_PTS = Convert.ToDouble(DR["IT_PTS"].ToString());
                    InvoiceDetailsDefination.PTR__IT_PTR = Convert.ToDouble(DR["IT_PTR"].ToString());
                    InvoiceDetailsDefination.FreeQty__IT_FreeQty = Convert.ToDouble(DR["IT_FreeQty"].ToString());
                    // An empty date leaves MfgDate at whatever the new object holds by default.
                    if (DR["IT_MfgDate"] != null && DR["IT_MfgDate"].ToString() != "")
                    {
                        InvoiceDetailsDefination.MfgDate__IT_MfgDate = Convert.ToDateTime(DR["IT_MfgDate"].ToString());
                    }
                    if (DR["IT_Flag"].ToString() != "" && DR["IT_Flag"] != null)
                    {
                        InvoiceDetailsDefination.Flag__IT_Flag = int.Parse(DR["IT_Flag"].ToString());
                    }
                    // When C matched, the FreeQty value read from IT_FreeQty above is replaced by
                    // the meters already recorded on the documents being edited.
                    if (DR["CurrentMtrs"].ToString() != "" && DR["CurrentMtrs"] != null)
                    {
                        InvoiceDetailsDefination.FreeQty__IT_FreeQty = double.Parse(DR["CurrentMtrs"].ToString());

                    }
                    InvoiceDetailsDefination.TotalPCS__IT_TotalPCS = Convert.ToDouble(DR["IT_TotalPCS"].ToString());
                    InvoiceDetailsDefination.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(DR["IT_DamagedPCS"].ToString());
                    InvoiceDetailsDefination.RefSrNo__IT_RefSrNo = Convert.ToInt32(DR["IT_RefSrNo"].ToString());

                    ListInvoice.Add(InvoiceDetailsDefination);

                }
                // The reader is closed here on success, or in the catch on failure, and the
                // connection is not closed in this method.
                DR.Close();
                return ListInvoice;
            }
            catch (Exception Ex)
            {
                // The reader is null if connecting or building the command failed, and may already
                // be closed if the failure came after the loop.
                if (DR != null && !DR.IsClosed)
                {
                    DR.Close();
                }
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source + "";
                // The message box is modal, so the log entry is written only after the user
                // dismisses it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must tell this null, meaning failure, apart from an empty list, meaning
                // no lines.
                return null;
            }

        }

        private static string BuildInParameters(MySqlCommand command, string prefix, string values)
        {
            List<string> names = new List<string>();
            string[] parts = (values ?? "").Split(',');
            for (int index = 0; index < parts.Length; index++)
            {
                string part = parts[index].Trim();
                if (part == "")
                {
                    continue;
                }
                string name = "@" + prefix + index;
                command.Parameters.AddWithValue(name, part);
                names.Add(name);
            }
            return string.Join(",", names);
        }
        #endregion
    }
}

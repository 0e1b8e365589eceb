/*
 * Reads jobwork transaction history and costing rows from MySQL, saves costing lists, sets a flag
 * on jobwork masters, and rebuilds missing 'JI' stock_master entries. Each public method calls
 * objCmp.ConnectForReader(0), stores the result in the shared cn field and runs its SQL there.
 * When a method needs a list of ids, it passes the comma-separated string through IdParameterList,
 * which turns it into named parameters. On an exception, every method builds a message holding the
 * class and method name and shows it in a message box. Most of them also write it to
 * oGlobal.objLog and return null, 0 or nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
namespace ABM6_Invoice.DataLayer
{
   public partial class JobworkDL
    {
        #region "Method Get List"
       

         /// <summary>
         /// Joins master, transaction and item rows and keeps only masters with prefix 'JI' and the
         /// given IM_RefId, ordered by master date, master id and serial number. It returns one
         /// JobworkTransaction per row. The result is an empty list when nothing matches, but null
         /// after any exception, so callers must tell the two apart.
         /// </summary>
         public List<Defination.JobworkTransaction> Read_Transaction_Historty(long RefId)
        {
            try 
            {
                cn = objCmp.ConnectForReader(0);
                string queryString;
                List<Defination.JobworkTransaction> lstInvoice = new List<Defination.JobworkTransaction>();
                queryString = "  select IM.*,IT.*,I.IM_ItemName ItemName ";
                queryString += " from jobwork_master IM,jobwork_transaction IT ,items I";
                queryString += " where IM.IM_Id = IT.IT_Id  and IT.IT_ItemId = I.IM_ITemId  and IM.IM_Prefix = 'JI'  ";
                // RefId is a long, so only its decimal digits are embedded in the SQL text.
                queryString += "   And IM.IM_RefId=" + RefId + " order by IM.IM_Date,IM.IM_Id,IT.IT_SrNo";
                MySqlCommand cmdHost = new MySqlCommand(queryString, cn);
                using (MySqlDataReader myReader = cmdHost.ExecuteReader())
                {
                while (myReader.Read())
                {
                    Defination.JobworkTransaction objInvoiceItem = new Defination.JobworkTransaction();
                    objInvoiceItem.Id__IT_Id = Convert.ToInt64(myReader["IT_Id"].ToString());
                    objInvoiceItem.ItemId__IT_ItemId = Convert.ToInt32(myReader["IT_ItemId"].ToString());
                    objInvoiceItem.ItemName = myReader["ItemName"].ToString();
                    // RackNo is filled from the master's invoice number, not from a transaction
                    // column.
                    objInvoiceItem.RackNo = myReader["IM_InvoiceNo"].ToString();
                    // MfgDate starts as the master date. It is replaced further down only when the
                    // row has its own non-empty IT_MfgDate.
                    objInvoiceItem.MfgDate__IT_MfgDate = Convert.ToDateTime(myReader["IM_Date"].ToString());
                    objInvoiceItem.Pcs__IT_Pcs = Convert.ToDouble(myReader["IT_Pcs"].ToString());
                    objInvoiceItem.Packing__IT_Packing = Convert.ToDouble(myReader["IT_Packing"].ToString());
                    objInvoiceItem.Cut__IT_Cut = Convert.ToDouble(myReader["IT_Cut"].ToString());
                    objInvoiceItem.Mtrs__IT_Mtrs = Convert.ToDouble(myReader["IT_Mtrs"].ToString());
                    objInvoiceItem.RateType__IT_RateType = myReader["IT_RateType"].ToString();
                    objInvoiceItem.InvQty__IT_InvQty = Convert.ToDouble(myReader["IT_InvQty"].ToString());
                    objInvoiceItem.StockQty__IT_StockQty = Convert.ToDouble(myReader["IT_StockQty"].ToString());
                    objInvoiceItem.Rate__IT_Rate = Convert.ToDouble(myReader["IT_Rate"].ToString());
                    objInvoiceItem.SubTotal__IT_SubTotal = Convert.ToDouble(myReader["IT_SubTotal"].ToString());
                    objInvoiceItem.Desc1__IT_Desc1 = myReader["IT_Desc1"].ToString();
                    objInvoiceItem.Desc2__IT_Desc2 = myReader["IT_Desc2"].ToString();
                    objInvoiceItem.Desc3__IT_Desc3 = myReader["IT_Desc3"].ToString();
                    objInvoiceItem.Desc4__IT_Desc4 = myReader["IT_Desc4"].ToString();
                    objInvoiceItem.Remark1__IT_Remark1 = myReader["IT_Remark1"].ToString();
                    // A NULL column reads as DBNull, whose ToString is empty, so the empty-string
                    // test is what sends NULL values to the else branch.
                    if (myReader["IT_Size"] != null && myReader["IT_Size"].ToString() != "")
                    {
                        objInvoiceItem.Size__IT_Size = myReader["IT_Size"].ToString();
                    }
                    else
                    {
                        objInvoiceItem.Size__IT_Size = "";
                    }

                    objInvoiceItem.Extra1__IT_Extra1 = myReader["IT_Extra1"].ToString();
                    objInvoiceItem.Extra2__IT_Extra2 = myReader["IT_Extra2"].ToString();
                    objInvoiceItem.Extra4__IT_Extra4 = myReader["IT_Extra4"].ToString();
                    objInvoiceItem.Extra3__IT_Extra3 = myReader["IT_Extra3"].ToString();
                    
                    objInvoiceItem.StockRemarks__IT_StockRemarks = myReader["IT_StockRemarks"].ToString();
                    // Numeric columns have no empty check. A NULL here reads as an empty string,
                    // the conversion throws FormatException, and the whole call returns null
                    // rather than a partial list.
                    objInvoiceItem.RefId__IT_refId = Convert.ToInt64(myReader["IT_RefId"].ToString());
                    objInvoiceItem.RefType__IT_RefType = myReader["IT_RefType"].ToString();
                    objInvoiceItem.Cleared__IT_Cleared = myReader["IT_CLeared"].ToString();
                    objInvoiceItem.ManualClear__IT_ManualCLeared = myReader["IT_ManualCLeared"].ToString();
                    objInvoiceItem.DiscPer__IT_DisPer = Convert.ToDouble(myReader["IT_DisPer"].ToString());
                    objInvoiceItem.VatPer__IT_VatPer = Convert.ToDouble(myReader["IT_VatPer"].ToString());
                    objInvoiceItem.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(myReader["IT_AddTaxPer"].ToString());
                    objInvoiceItem.DisAmt__IT_DisAmt = Convert.ToDouble(myReader["IT_DisAmt"].ToString());
                    objInvoiceItem.VatAmt__IT_VatAmt = Convert.ToDouble(myReader["IT_VatAmt"].ToString());
                    objInvoiceItem.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(myReader["IT_AddtaxAmt"].ToString());
                    objInvoiceItem.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(myReader["IT_ToatalRare1"].ToString());
                    objInvoiceItem.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(myReader["IT_ToatalRare2"].ToString());
                    objInvoiceItem.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(myReader["IT_ToatalRare3"].ToString());
                    objInvoiceItem.MRP__IT_MRP = Convert.ToDouble(myReader["IT_MRP"].ToString());
                    objInvoiceItem.PTS__IT_PTS = Convert.ToDouble(myReader["IT_PTS"].ToString());
                    objInvoiceItem.PTR__IT_PTR = Convert.ToDouble(myReader["IT_PTR"].ToString());
                    objInvoiceItem.FreeQty__IT_FreeQty = Convert.ToDouble(myReader["IT_FreeQty"].ToString());
                    if (myReader["IT_MfgDate"] != null && myReader["IT_MfgDate"].ToString() != "")
                    {
                        objInvoiceItem.MfgDate__IT_MfgDate = Convert.ToDateTime(myReader["IT_MfgDate"].ToString());
                    }
                    // When IT_Flag is empty, Flag keeps whatever value the new JobworkTransaction
                    // already holds.
                    if(myReader["IT_Flag"].ToString()!="" && myReader["IT_Flag"]!=null ){
                      objInvoiceItem.Flag__IT_Flag = int.Parse( myReader["IT_Flag"].ToString());
                      
                    }

                    objInvoiceItem.TotalPCS__IT_TotalPCS = Convert.ToDouble(myReader["IT_TotalPCS"].ToString());
                    objInvoiceItem.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(myReader["IT_DamagedPCS"].ToString());
                    objInvoiceItem.SortedPcs__IT_SortedPcs = Convert.ToDouble(myReader["IT_SortedPcs"].ToString());
                    objInvoiceItem.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(myReader["IT_RcvdPcs"].ToString());
                    objInvoiceItem.RefSrNo__IT_RefSrNo = Convert.ToInt32(myReader["IT_RefSrNo"].ToString());
                    lstInvoice.Add(objInvoiceItem);
                }
                // The reader is closed when this block ends, whether or not a conversion throws.
                myReader.Close();
                }
                return lstInvoice;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
         /// <summary>
         /// Deletes every jobwork_costing row for IM_Id = GvId, then saves each list element in
         /// order. It returns the id from the last save, or 0 for an empty list or after an
         /// exception. The delete and the saves are separate statements: if a save fails, the
         /// delete and any earlier saves remain in place.
         /// </summary>
         public long Save_JobworkCosting(List<Defination.JobworkCosting> ObjlstInvoice, long GvId)
         {
             try
             {
                 cn = objCmp.ConnectForReader(0);
                 string queryString = " delete from jobwork_costing where IM_Id = " + GvId + ";";
                 MySqlCommand cmdHost = new MySqlCommand(queryString, cn);
                 cmdHost.ExecuteNonQuery();
                 long InvoiceId = 0;
                 for (int i = 0; i <= ObjlstInvoice.Count - 1; i++)
                 {
                     AmiData ObjAmi = new AmiData();
                     Defination.JobworkCosting objTransItem = new Defination.JobworkCosting();
                     // Each JobworkCosting is handed to ObjAmiDL.Save as an AmiData. This method
                     // issues no insert of its own, so what gets written is decided by that call.
                     ObjAmi = ObjlstInvoice[i];
                     InvoiceId = ObjAmiDL.Save(ObjAmi);
                 }

                 // With three elements, for example, this is the id returned by the third Save
                 // call.
                 return InvoiceId;
             }
             catch (Exception Ex)
             {
                 LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                 System.Windows.Forms.MessageBox.Show(LogMessage);
                 oGlobal.objLog.WriteExceptionLog(LogMessage);
                 return 0;
             }
         }
        /// <summary>
        /// Replaces the caller's table with the costing rows for EditId, adding WorkerName from
        /// account_master and ItemName from Items. The joins are inner joins, so a costing row
        /// whose account or item is missing does not appear.
        /// </summary>
        public void ReadAll_JobworkCosting(ref DataTable dt,long EditId)
        {
            try
            {
                // The new table is assigned before the query runs. After an exception the caller
                // therefore holds an empty or partly filled table, never the one it passed in.
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string sCmd = Environment.NewLine ;
            sCmd=" select IM.*,AM.AM_AccName WorkerName,I.IM_ItemName ItemName " ;
            sCmd += "  from jobwork_costing IM,account_master AM,Items I where IM.IM_AccId= AM.AM_AccId and IM.IM_ItemId = I.IM_ItemId";
            sCmd += " and IM_Id =" + EditId + " " + Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(sCmd, cn);
                
                // The DataTable's columns come from the query: every jobwork_costing column plus
                // WorkerName and ItemName.
                da.Fill( dt);

            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duptta_Received_ManualClear_Bill(string strId, string Flag)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                string query = "" ;
                List<MySqlParameter> idParameters = new List<MySqlParameter>();
                query = "  update jobwork_master SET IM_SCommType = @Flag where IM_ID in ("+ IdParameterList(strId, idParameters) +" )"; ;
                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                // The id parameter names never clash with @Flag, so the order in which the two are
                // added does not matter.
                cmd.Parameters.AddRange(idParameters.ToArray());
                cmd.ExecuteNonQuery();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

        /// <summary>
        /// Finds transaction rows marked IT_StockRemarks 'T' whose master has no stock_master row
        /// of voucher type 'JI'. It groups those rows by master id and passes each group to
        /// Save_JonInToStockMaster_Manufacuring with "New".
        /// </summary>
        public void Update_Stock_ReturnJobwork_Css(string InvId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string query = "";
                List<MySqlParameter> idParameters = new List<MySqlParameter>();
                query = query + " select * from ( " + Environment.NewLine;
                query += " select * from jobwork_transaction IT,jobwork_master IM where IM.IM_id = IT.IT_Id and IT_StockRemarks = 'T'  ";
                // With an empty InvId, no id filter is added and every 'T' row is considered.
                if (InvId.Length >0)
                {
                    query = query + " and IT.IT_Id  in ( " + IdParameterList(InvId, idParameters) + ") ";

                }
                query = query + " )  A  " + Environment.NewLine;
                query = query + " left join " + Environment.NewLine;
                // B matches on S_Id alone, so a single 'JI' stock row of any item removes all of
                // that master's rows from the result.
                query = query + " (select S_Id from stock_master where S_VoucherType ='JI'  ) B  " + Environment.NewLine;
                query = query + " on A.IT_Id = B.S_Id " + Environment.NewLine;
                // Keeping only rows where the left join found no S_Id leaves just the transaction
                // rows that have no matching stock entry.
                query = query + " where isnull(S_Id) order by A.IT_Id " + Environment.NewLine;

                MySqlDataAdapter da = new MySqlDataAdapter(query, cn);
                // The id parameters must be attached to the select command before Fill runs,
                // because the query text refers to them by name.
                da.SelectCommand.Parameters.AddRange(idParameters.ToArray());
                DataTable dt = new DataTable();
                da.Fill(dt);
                int I = 0;
                // Rows are ordered by master id. When the master id changes, the items gathered so
                // far are saved under their own header and a new Jobwork object is started.
                Defination.Jobwork objInvoice = new Defination.Jobwork();
                for (I = 0; I <= dt.Rows.Count - 1; I++)
                {
                    long rowMasterId = Convert.ToInt64(dt.Rows[I]["IM_Id"].ToString());
                    // Rows arrive sorted by master id, so a change of id ends a group. For masters
                    // 5, 5, 8: row 2 (master 8) saves master 5 with two items and starts a new
                    // object, and after the loop master 8 is saved with one item. The I > 0 test
                    // stops the first row from comparing against the default Id of the fresh
                    // object.
                    if (I > 0 && objInvoice.Id__IM_Id != rowMasterId)
                    {
                        Save_JonInToStockMaster_Manufacuring(ref objInvoice, "New");
                        objInvoice = new Defination.Jobwork();
                    }
                    Defination.JobworkTransaction objInvoiceItem = new Defination.JobworkTransaction();
                    objInvoice.Id__IM_Id = Convert.ToInt64(  dt.Rows[I]["IM_Id"].ToString());
                    objInvoice.MacId__IM_MacId = Convert.ToInt32( dt.Rows[I]["IM_MacId"].ToString());
                    objInvoice.RecordId__IM_RecId = Convert.ToInt32(dt.Rows[I]["IM_RecId"].ToString());
                    objInvoice.Date__IM_Date = Convert.ToDateTime(dt.Rows[I]["IM_Date"].ToString());
                    objInvoice.CustomerId__IM_CustId = Convert.ToInt32(dt.Rows[I]["IM_CustId"].ToString());
                    objInvoice.Year__IM_Year = dt.Rows[I]["IM_Year"].ToString();
                    objInvoice.Remarks1__IM_Remarks1 = dt.Rows[I]["IM_Remarks1"].ToString();
                    objInvoice.InvoiceNumber__IM_InvoiceNo = dt.Rows[I]["IM_InvoiceNo"].ToString();
                    objInvoice.Prefix__IM_Prefix = dt.Rows[I]["IM_Prefix"].ToString();
                    objInvoiceItem.SrNo__IT_SrNo = Convert.ToInt32(dt.Rows[I]["IT_SrNo"].ToString());
                    objInvoiceItem.ItemId__IT_ItemId = Convert.ToInt32(dt.Rows[I]["IT_ItemId"].ToString());
                    objInvoiceItem.StockQty__IT_StockQty = Convert.ToDouble(dt.Rows[I]["IT_StockQty"].ToString());
                    objInvoice.InvoiceItemDetail.Add(objInvoiceItem);

                    // Removes any existing 'JI' stock row for this master and item before the
                    // grouped save writes the new entries. The delete runs once per row, as each
                    // row is read.
                    query = "delete from stock_master where S_VoucherType ='JI' and S_Id = " + objInvoice.Id__IM_Id + " and  S_ItemId = " + objInvoiceItem.ItemId__IT_ItemId + "";
                    MySqlCommand cmdHost = new MySqlCommand(query, cn);
                    cmdHost.ExecuteNonQuery();

                }

                // Saves the last group, which the loop never flushes. With no rows, the loop does
                // not run and an empty Jobwork object is still passed.
                Save_JonInToStockMaster_Manufacuring(ref objInvoice, "New");
                System.Windows.Forms.MessageBox.Show("Refresh Record " + I);
            }
            catch (Exception Ex)
            {
                // This handler only shows the message and does not write it to oGlobal.objLog.
                string ErrMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(ErrMessage);
            }
        }
        #endregion

        private static string IdParameterList(string ids, List<MySqlParameter> parameters)
        {
            List<string> names = new List<string>();
            foreach (string id in ids.Split(','))
            {
                // Numbering comes from the local list, so each call starts again at @id0. Calling
                // it twice for the same command would produce duplicate names; every method in
                // this class calls it only once per command.
                string name = "@id" + names.Count;
                parameters.Add(new MySqlParameter(name, id.Trim()));
                names.Add(name);
            }
            return string.Join(",", names);
        }

    }
}

/*
 * Reads jobwork entries with prefix P3 into DataTables, either as a list or as a line-level
 * report, and deletes jobwork entries along with their stock movements and stock references. Each
 * reader builds one SQL string from the filter, adds a condition for each filter value that is
 * set, binds the text values as parameters and fills the caller's table. The list reader then adds
 * two metre columns to each row from a second query. The SOLMEREX, MST and Quavalia deletes remove
 * the master and its lines, read the distinct items of the entry's stock movements before deleting
 * those movements, recalculate each of those items and then clear the stock references, and that
 * order must be kept. Every method returning int gives 1 on success and 0 after the error has been
 * shown and logged, while the reference cleanup shown here logs and rethrows instead.
 */
using System;
using System.Linq;
using ABM6_Invoice;
using Weldano;
using LorraTor;
using System.Data;
using MySql.Data.MySqlClient;
using ABM6_Item;
using ABM6_Voucher;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region MyRegion

        /// <summary>
        /// Fills dt with one row per P3 master, joined to its P2 parent through IM_RefId, to the
        /// customer and supplier names and to the quality item name, and adds the challan numbers
        /// and dates of challan lines that refer to it; afterwards LotMtrs and TotalLotMtrs are
        /// added per row. On error the message is shown and logged, and dt keeps whatever rows were
        /// already filled.
        /// </summary>
        public void ReadAll_JobListP3_DataTable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strget = " " + Environment.NewLine;
                MySqlCommand cmdGet = new MySqlCommand();

                // Dates are formatted as yyyy-MM-dd so they can be placed straight into the
                // BETWEEN below, and only the date part is compared because the column is wrapped
                // in date().
                string FromDateFormated = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDateFormated = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer select wraps the filtered master query as A, so the challan aggregates
                // in B are left-joined onto finished, grouped rows.
                strget +=  "select * from ( " + Environment.NewLine;

              
                // JobMtrs is the P2 parent's IM_PackingCharges value, taken through alias P.
                strget += " select M.*, A.Am_AccName CustName ,B.AM_AccName SuppName,I.IM_ItemName Quality,P.IM_PackingCharges JobMtrs   " + Environment.NewLine;
                // These comma joins are inner joins, so a P3 master with no matching customer,
                // supplier, quality item, P2 parent, or with no lines at all, is left out.
                strget += "  from jobwork_master M, account_master A, account_master B,Items I ,jobwork_master P ,jobwork_transaction JT    " + Environment.NewLine;
                strget += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_HasteId = I.IM_ItemId   and M.IM_ID =JT.IT_Id   " + Environment.NewLine;
                strget += " and M.IM_Prefix   in ('P3') " + Environment.NewLine;
                strget += " and P.IM_Prefix   in ('P2') and M.IM_RefId = P.IM_Id " + Environment.NewLine;

                // Numeric ids are appended directly, and a value of 0 or less means no filter.
                if (ObjInvoiceFilter.CustId > 0)
                    strget += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + " " + Environment.NewLine;

                // Here ItemId narrows the master's quality (IM_HasteId), while ItemIds below
                // narrows the line items.
                if (ObjInvoiceFilter.ItemId > 0)
                    strget += " and M.IM_HasteId=" + ObjInvoiceFilter.ItemId + " " + Environment.NewLine;

                if (ObjInvoiceFilter.ItemGrpNo > 0)
                    strget += " and I.IM_GrpNo  =" + ObjInvoiceFilter.ItemGrpNo + " " + Environment.NewLine;

                // "0" means all items; any other value is bound as one parameter and compared for
                // equality with each line's IT_ItemId, and because grouping happens afterwards, a
                // master appears when at least one of its lines matches.
                if (ObjInvoiceFilter.ItemIds != "0")
                {
                    strget += "  and JT.IT_ItemId =@ItemIds " + Environment.NewLine;
                    cmdGet.Parameters.AddWithValue("@ItemIds", ObjInvoiceFilter.ItemIds);
                }

                // OrderNo must match the line's IT_Desc2 exactly.
                if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo.ToString() != "")
                {
                    strget += "  and JT.IT_Desc2 =@OrderNo " + Environment.NewLine;
                    cmdGet.Parameters.AddWithValue("@OrderNo", ObjInvoiceFilter.OrderNo);
                }

              
                // InvoiceNo only switches this filter on; the range bounds are taken from
                // strStartNum and strEndNum.
                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strget += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum) " + Environment.NewLine;
                    cmdGet.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmdGet.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }

                // This is a substring match, so a ChallanNo of "12" also matches "A-123" or "120".
                if (ObjInvoiceFilter.ChallanNo != null && ObjInvoiceFilter.ChallanNo.ToString() != "")
                {
                    strget += " and M.IM_ChallanNo like concat('%', @ChallanNo, '%') " + Environment.NewLine;
                    cmdGet.Parameters.AddWithValue("@ChallanNo", ObjInvoiceFilter.ChallanNo);
                }

                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    strget += " and M.IM_CustRefNo like concat('%', @CustRefNo, '%') " + Environment.NewLine;
                    cmdGet.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo);
                }

                // Cleared 'T' keeps only cleared masters, 'P' keeps masters whose IM_Cleared is
                // not 'T', and any other value adds no clearing condition; under SQL comparison
                // rules, rows with a NULL IM_Cleared fail the 'P' test as well.
                if (ObjInvoiceFilter.Cleared == 'T')
                    strget += " and M.IM_Cleared = '" + ObjInvoiceFilter.Cleared + "' " + Environment.NewLine;

                if (ObjInvoiceFilter.Cleared == 'P')
                    strget += " and M.IM_Cleared != 'T' " + Environment.NewLine;
                
                // A positive EditId selects that one master and skips the year and date conditions
                // entirely.
                if (ObjInvoiceFilter.EditId > 0)
                
                    strget += " and M.IM_Id = " + ObjInvoiceFilter.EditId + " " + Environment.NewLine;
                
                else
                {
                    // The year condition is added only when the requested range lies inside the
                    // company period; a range reaching outside it is limited by dates alone, so
                    // entries from other years can appear.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strget +=" And M.IM_Year = '"+ objCmp.CurrentYear +"' ";
                    }
                    strget += "  and  date(M.IM_Date) BETWEEN  ('" + FromDateFormated + "') and ('" + ToDateFormated + "') " + Environment.NewLine;
                }

                    // Grouping by JT.IT_Id folds the per-line rows of the join back into one row
                    // per master; the ordering is repeated outside because a derived table does
                    // not keep its order.
                    strget += " Group by JT.IT_Id  Order by M.IM_Date,M.IM_InvNo  " + Environment.NewLine;


                    strget += " )A LEFT JOIN     " + Environment.NewLine;

                    // B gives, for each referenced jobwork id (IT_RefId), the distinct challan
                    // numbers and dates as comma-separated strings; for example, two lines from
                    // challan 5 and one from challan 8 give ChallanNo "5,8".
                    strget += " ( select group_concat(distinct(IM_InvoiceNo))ChallanNo,group_concat(distinct(date(IM_Date)))ChallanDate ,IT_Id,IT_RefId   " + Environment.NewLine;
                    strget += " FROM challan_transaction,challan_master where IT_Id = IM_Id GROUP BY IT_RefId )B   " + Environment.NewLine;
                    // The left join keeps masters that have no challans, and for them ChallanNo
                    // and ChallanDate are NULL.
                    strget += " on B.IT_RefId =A.IM_ID     " + Environment.NewLine;

                    strget += " Order by A.IM_Date,A.IM_InvNo  " + Environment.NewLine;


                cmdGet.CommandText = strget;
                cmdGet.Connection = cn;
                MySqlDataAdapter adap = new MySqlDataAdapter(cmdGet);
                adap.Fill(dt);
                cn.Close();

                    // Columns added by name only are string columns, so the metre values below are
                    // stored as text.
                    dt.Columns.Add("LotMtrs");
                    dt.Columns.Add("TotalLotMtrs");
                    // One connection serves all the per-row queries that follow.
                    cn = objCmp.ConnectForReader(1);

                   for (int i = 0; i < dt.Rows.Count; i++)
	                {
                        // For each row this takes the IT_RefId values of the lines of entry
                        // IM_RefId (the P2 parent) and collects IT_Mtrs from all lines of the
                        // entries they point to; for example, lines of 10 and 15 give Mtrs "10,15"
                        // and TotalMtrs 25.
                        strget = " select group_concat(IT_Mtrs) Mtrs,sum(IT_Mtrs) TotalMtrs from jobwork_transaction where IT_Id in (  " + Environment.NewLine;
                        strget += " select IT_RefId from jobwork_transaction  where  IT_Id = " + dt.Rows[i]["IM_RefId"] + " ) ;  " + Environment.NewLine;


                        DataTable dtQty = new DataTable();
                        MySqlDataAdapter adap1 = new MySqlDataAdapter(strget, cn);
                        adap1.Fill(dtQty);
                        // An aggregate with no Group by returns exactly one row, so the loop
                        // copies that row and stops; when nothing matches, both values are NULL
                        // and end up as empty strings.
                        for (int j = 0; j < dtQty.Rows.Count; j++)
                        {
                            dt.Rows[i]["LotMtrs"] = dtQty.Rows[j]["Mtrs"].ToString();
                            dt.Rows[i]["TotalLotMtrs"] = dtQty.Rows[j]["TotalMtrs"].ToString();
                            break;
                        }
	                }
            }
            catch (Exception Ex)
            {
                // The message carries the class name, method name, exception message and source;
                // it is shown and logged, and the caller gets no other sign that the fill failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills dt with one row per P3 line rather than per master, naming the line's item as
        /// Design next to the customer, supplier and quality names; no challan or metre columns are
        /// added.
        /// </summary>
        public void ReadAll_JobListP3_Report(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strget = "";
                MySqlCommand cmdGet = new MySqlCommand();

                string FromDateFormated = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDateFormated = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                strget = " ";
                // Fragments are appended with no line breaks, so each one starts with a space to
                // keep the SQL words apart.
                strget += " select M.*,IT.*,D.IM_ItemName Design, A.Am_AccName CustName ,B.AM_AccName SuppName,I.IM_ItemName Quality ";
                strget += "  from jobwork_master M, account_master A, account_master B,Items I ,jobwork_transaction IT,Items D";
                strget += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_HasteId = I.IM_ItemId   and M.IM_Id = IT.IT_Id and IT.IT_ItemId = D.IM_ItemId ";
                strget += " and M.IM_Prefix   in ('P3')";

                if (ObjInvoiceFilter.CustId > 0)
                    strget +=" and M.IM_CustId=" + ObjInvoiceFilter.CustId;

                // Unlike the list reader, here HasteId filters the master's quality and ItemId
                // filters the line item.
                if (ObjInvoiceFilter.HasteId > 0)
                    strget += " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId;

                if (ObjInvoiceFilter.ItemId > 0)
                    strget += " and IT.IT_ItemId=" + ObjInvoiceFilter.ItemId;

                // color and RollNo must match the line's IT_Desc1 and IT_Desc2 exactly.
                if (ObjInvoiceFilter.color != null && ObjInvoiceFilter.color.ToString() != "")
                {
                    strget += " and IT.IT_Desc1 = @Color";
                    cmdGet.Parameters.AddWithValue("@Color", ObjInvoiceFilter.color);
                }

                if (ObjInvoiceFilter.RollNo != null && ObjInvoiceFilter.RollNo.ToString() != "")
                {
                    strget += " and IT.IT_Desc2 = @RollNo";
                    cmdGet.Parameters.AddWithValue("@RollNo", ObjInvoiceFilter.RollNo);
                }


                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strget += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmdGet.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmdGet.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }

                if (ObjInvoiceFilter.ChallanNo != null && ObjInvoiceFilter.ChallanNo.ToString() != "")
                {
                    strget += " and M.IM_ChallanNo like concat('%', @ChallanNo, '%')";
                    cmdGet.Parameters.AddWithValue("@ChallanNo", ObjInvoiceFilter.ChallanNo);
                }

                // The clearing filters here test each line's IT_Cleared, so cleared and uncleared
                // lines of one master can fall into different results.
                if (ObjInvoiceFilter.Cleared == 'T')
                    strget += " and IT.IT_Cleared = '" + ObjInvoiceFilter.Cleared + "'";

                if (ObjInvoiceFilter.Cleared == 'P')
                    strget += " and IT.IT_Cleared != 'T'";
                
                // As in the list reader, a positive EditId bypasses the year and date conditions.
                if (ObjInvoiceFilter.EditId > 0)
                    strget += " and M.IM_Id = " + ObjInvoiceFilter.EditId;
                else
                {
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strget += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strget += "  and  date(M.IM_Date) BETWEEN  ('" + FromDateFormated + "') and ('" + ToDateFormated + "')";
                }
                // Rows are sorted only by master date and number, so the order of lines within one
                // master is left to the database.
                strget += " Order by M.IM_Date,M.IM_InvNo ";
                cmdGet.CommandText = strget;
                cmdGet.Connection = cn;
                MySqlDataAdapter adap = new MySqlDataAdapter(cmdGet);

                adap.Fill(dt);
                cn.Close();
            
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


     
        #endregion

        #region To delete From Process1 Table

        /// <summary>
        /// Deletes a JO entry and its lines, removes its JO stock movements, recalculates each
        /// affected item and clears its references with type "JO". No transaction spans these
        /// steps, so a failure partway through leaves the earlier deletes in place.
        /// </summary>
        public int Delete_Process1_SOLMEREX(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                #region delete for master and Transactions

                // The master delete requires prefix 'JO' but the line delete matches IT_Id alone,
                // and both run as one batch in a single ExecuteNonQuery.
                string strget = "   delete from jobwork_master where IM_Id = " + Id + "  and IM_Prefix = 'JO' ; " + Environment.NewLine;
                strget += "  delete from jobwork_transaction  where IT_Id = " + Id + " ; ";

                MySqlCommand cmd = new MySqlCommand(strget, cn);
                cmd.ExecuteNonQuery();
                #endregion


                #region to update stock

                cn = objCmp.ConnectForReader(0);

                // Item ids have to be read before the stock rows are deleted, since afterwards
                // nothing shows which items to recalculate; grouping by S_ItemId gives one row per
                // item, so movements for items 7, 7 and 9 give two rows and two recalculations.
                strget = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'JO'" + "  group by S_ItemId  ";
                MySqlDataAdapter adap = new MySqlDataAdapter(strget, cn);

                DataTable dtItemId = new DataTable();
                adap.Fill(dtItemId);


                cn = objCmp.ConnectForReader(0);
                // This removes every JO movement of this entry, whatever its item.
                cmd = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='JO'", cn);
                cmd.ExecuteNonQuery();

                // Recalculation runs only after the stock delete, so it sees the stock table
                // without this entry's JO rows.
                for (int i = 0; i < dtItemId.Rows.Count; i++)
                {
                    // S_ItemId is parsed from its text form, and a value that does not parse
                    // throws into the catch below.
                    Int64 itemId = Int64.Parse(dtItemId.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(itemId, objCmp, oGlobal, ObjAmiDL);
                }
                // Reference cleanup runs last; if it throws, this catch returns 0 even though the
                // deletes have already been done.
                Delete_From_reference_Stock_P1_SOLMEREX(Id, "JO");

                #endregion

                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Deletes only the JO master and its lines; stock movements and references are left
        /// untouched.
        /// </summary>
        public int Delete_Process1_GSM(Int64 Id)
        {
            try
            {
                // The SQL is built before the connection is taken, and both statements run in one
                // batch.
                string strget = "   delete from jobwork_master where IM_Id = " + Id + "  and IM_Prefix = 'JO' ; " + Environment.NewLine;
                strget += "  delete from jobwork_transaction  where IT_Id = " + Id + " ; ";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(strget, cn);
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Runs update_ClearJobOutProcess1_FromPacking_Quavalia with "Delete" while the entry's
        /// rows still exist, then deletes the master by id with no prefix condition, together with
        /// all its lines; no stock or reference work follows.
        /// </summary>
        public int Delete_Process2_GSM(Int64 Id,String Prefix)
        {
            try
            {
                // Because this runs first, an exception here means nothing is deleted and 0 is
                // returned.
                update_ClearJobOutProcess1_FromPacking_Quavalia(Id, "Delete");
                
                string strget = "   delete from jobwork_master where IM_Id = " + Id + "   ; " + Environment.NewLine;
                strget += "  delete from jobwork_transaction  where IT_Id = " + Id + " ; ";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(strget, cn);
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Does the same as the SOLMEREX version but reuses the open connection for the item read, and
        /// finishes with the MST reference cleanup.
        /// </summary>
        public int Delete_Process1_MST(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                #region delete for master and Transactions

                // This is the same batch as the other JO deletes: the master is limited to prefix
                // 'JO' and the lines are matched by id alone.
                string strget = "   delete from jobwork_master where IM_Id = " + Id + "  and IM_Prefix = 'JO' ; " + Environment.NewLine;
                strget += "  delete from jobwork_transaction  where IT_Id = " + Id + " ; ";

                MySqlCommand cmd = new MySqlCommand(strget, cn);
                cmd.ExecuteNonQuery();
                #endregion


                #region to update stock

                // The items are read before the stock delete while they are still known, on the
                // connection that has just run the batch.
                strget = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'JO'" + "  group by S_ItemId  ";
                MySqlDataAdapter adap = new MySqlDataAdapter(strget, cn);

                DataTable dtItemId = new DataTable();
                adap.Fill(dtItemId);


                // A fresh connection is taken for the stock delete and for the rest of the method.
                cn = objCmp.ConnectForReader(0);
                cmd = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='JO'", cn);
                cmd.ExecuteNonQuery();

                for (int i = 0; i < dtItemId.Rows.Count; i++)
                {
                    Int64 itemId = Int64.Parse(dtItemId.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(itemId, objCmp, oGlobal, ObjAmiDL);
                }
                // Here the cleanup goes through the MST variant with type "JO", and if it throws,
                // 0 is returned with the deletes already done.
                Delete_From_reference_Stock_P1_MST(Id, "JO");

                #endregion

                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Works like the fixed-prefix deletes, but the given Prefix selects the master, the stock
        /// voucher type and the reference type. For example, passing "JO" deletes and recalculates
        /// exactly as the SOLMEREX version does.
        /// </summary>
        public int Delete_Process1n2_Quavalia(Int64 Id,String Prefix)
        {
            try
            {
                
                #region delete for master and Transactions

                cn = objCmp.ConnectForReader(0);
                
                // One @Prefix parameter serves the whole batch, but only the master statement uses
                // it, so lines with IT_Id = Id are deleted whatever their master's prefix.
                string strget = "   delete from jobwork_master where IM_Id = " + Id + "  and IM_Prefix = @Prefix ; " + Environment.NewLine;
                strget += "  delete from jobwork_transaction  where IT_Id = " + Id + " ; ";

                MySqlCommand cmd = new MySqlCommand(strget, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                cmd.ExecuteNonQuery();
                #endregion


                #region to update stock

                // The adapter's select command gets its own @Prefix before Fill, so only movements
                // whose voucher type equals Prefix are read.
                strget = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix" + "  group by S_ItemId  ";
                MySqlDataAdapter adap = new MySqlDataAdapter(strget, cn);
                adap.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix);

                DataTable dtItemId = new DataTable();
                adap.Fill(dtItemId);


                cn = objCmp.ConnectForReader(0);
                // This removes the movements of the same voucher type whose items were just read.
                cmd = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                cmd.ExecuteNonQuery();

                for (int i = 0; i < dtItemId.Rows.Count; i++)
                {
                    Int64 itemId = Int64.Parse(dtItemId.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(itemId, objCmp, oGlobal, ObjAmiDL);
                }
                // Prefix is passed on as the reference type; the cleanup rethrows on error, which
                // lands in this catch and gives 0.
                Delete_From_reference_Stock_Quavalia(Id, Prefix);

                #endregion

                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion


        #region to delete From reference_Stock

        /// <summary>
        /// Every entry this one referenced has its matching reference row set back to SR_Clear='F',
        /// and then this entry's own reference rows of type strType are deleted. Errors are
        /// logged, then rethrown so callers report failure.
        /// </summary>
        public void Delete_From_reference_Stock_Quavalia(Int64 Id, String strType)
        {
            string strget;
            MySqlCommand cmd;
            MySqlDataReader dr;

            Int64 retRefId;
            string retRefType;
            string retitemId;
            string retRefNo;
            try
            {
                // First the reference rows of this entry with the given type are read; each one
                // names its target row by SR_RefId, SR_RefType, SR_RefNo and SR_ItemId.
                strget = "Select * from stock_reference where SR_Id=" + Id.ToString() + " and SR_Type=@Type";            
                cn = objCmp.ConnectForReader(0);
                cmd = new MySqlCommand(strget, cn);
                cmd.Parameters.AddWithValue("@Type", strType);
                dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // For example, a row with SR_RefId 40, SR_RefType 'JO', SR_RefNo 3 and
                        // SR_ItemId 7 resets SR_Clear to 'F' on the row with SR_Id 40, SR_Type
                        // 'JO', SR_SrNo 3 and SR_ItemId 7.
                        retRefId = Convert.ToInt64(dr["SR_RefId"].ToString());
                        retRefType = dr["SR_RefType"].ToString();
                        retitemId = dr["SR_ItemId"].ToString();
                        retRefNo = dr["SR_RefNo"].ToString();
                        // Updates are sent through a connection from ConnectForReader(1), taken
                        // again for each row, not through the one the open reader is using.
                        cn = objCmp.ConnectForReader(1);
                        strget = "Update stock_reference Set SR_Clear='F' ";
                        strget += " where SR_Id = " + retRefId + " and SR_Type = @RefType and SR_SrNo = @RefNo and SR_ItemId = @ItemId";
                        MySqlCommand cmdRef = new MySqlCommand(strget, cn);
                        cmdRef.Parameters.AddWithValue("@RefType", retRefType);
                        cmdRef.Parameters.AddWithValue("@RefNo", retRefNo);
                        cmdRef.Parameters.AddWithValue("@ItemId", retitemId);
                        cmdRef.ExecuteNonQuery();

                    }
                }
                // The reader is closed before the delete. The delete uses whichever connection was
                // assigned last: the (1) one when rows were found, otherwise the reader's own (0)
                // connection, which can only run another command once its reader is closed.
                dr.Close();
                cmd = new MySqlCommand("Delete from stock_reference where SR_Id=" + Id + " and SR_Type=@Type", cn);
                cmd.Parameters.AddWithValue("@Type", strType);
                cmd.ExecuteNonQuery();
            }
            catch (Exception Ex)
            {
                // Only the log is written here; throw keeps the original stack trace and leaves
                // the message box to the calling delete's catch.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        #endregion
    



        /// <summary>
        /// Deletes a P2 entry with prefix 'JO-D' and suffix 'P2' and its lines, removes its 'JO-D'
        /// stock movements, recalculates the affected items, and clears its references through the
        /// SOLMEREX cleanup using type 'JO-D'.
        /// </summary>
        public int Delete_Process2_SOLMEREX(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                #region delete for master and Transactions

                // The master must match both prefix 'JO-D' and suffix 'P2', while the lines are
                // matched by id alone.
                string strget = "   delete from jobwork_master where IM_Id = " + Id + "  and IM_Prefix = 'JO-D' And IM_Suffix = 'P2' ; " + Environment.NewLine;
                strget += "  delete from jobwork_transaction  where IT_Id = " + Id + " ; ";

                MySqlCommand cmd = new MySqlCommand(strget, cn);
                cmd.ExecuteNonQuery();
                #endregion


                #region to update stock

                cn = objCmp.ConnectForReader(0);

                // The affected items are read before their 'JO-D' movements are deleted, one row
                // per item.
                strget = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'JO-D'" + "  group by S_ItemId  ";
                MySqlDataAdapter adap = new MySqlDataAdapter(strget, cn);

                DataTable dtItemId = new DataTable();
                adap.Fill(dtItemId);


                cn = objCmp.ConnectForReader(0);
                // This removes all 'JO-D' movements of this entry before the items are
                // recalculated.
                cmd = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='JO-D'", cn);
                cmd.ExecuteNonQuery();

                for (int i = 0; i < dtItemId.Rows.Count; i++)
                {
                    Int64 itemId = Int64.Parse(dtItemId.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(itemId, objCmp, oGlobal, ObjAmiDL);
                }
                // The SOLMEREX cleanup receives type 'JO-D'; if it throws, this catch returns 0
                // after the deletes are already done.
                Delete_From_reference_Stock_P1_SOLMEREX(Id, "JO-D");

                #endregion

                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}

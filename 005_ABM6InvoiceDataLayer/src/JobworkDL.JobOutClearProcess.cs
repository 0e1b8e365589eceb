/*
 * Recomputes the cleared flags of a job-out and posts its stock ledger entries. Each clear method
 * reads the rows of jobwork_transaction whose IT_Id is RefId and sums quantities from the rows
 * whose IT_RefId points back at RefId. It compares the two, writes IT_Cleared as 'T' or 'F' (and,
 * in some variants, the summed counts) onto the RefId rows, then counts the rows still 'F' to set
 * IM_Cleared on the jobwork_master row. The two save methods turn each item line of a Jobwork
 * invoice into a StockMaster entry, save it through ObjAmiDL and recalculate that item's stock.
 * All methods share the partial class's fields cn, objCmp, ObjAmiDL, oGlobal and LogMessage. None
 * of them rethrows: a failure is only shown in a message box and written to the exception log.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using ABM6_Voucher;
using LorraTor;
using ABM6_Voucher.Defination;
using ABM6_Invoice.Defination;

using System.Reflection;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region Methods
        /// <summary>
        /// Clears the job-out as a whole rather than per line. ProcesIn is the sum of IT_InvQty
        /// over the original rows (IT_Id = RefId, IT_RefId = 0), and TotalPCS is the sum of
        /// IT_RMMtrs over every row whose IT_RefId is RefId. For example, lines invoiced at 40 and
        /// 60 give ProcesIn 100. Returns of 60 and 40 give 'T' with IT_RcvdPcs 100. Returns of 50
        /// and 25 give 'F' with IT_RcvdPcs 75.
        /// </summary>
        public void update_JobOut_ClearProcess(long RefId) // this function is used to update the jobout to proecess
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";
                // Only IT_InvQty feeds the result, but the other columns are still parsed on every
                // row. A non-numeric or null value in any of them therefore ends the method in the
                // catch block before any update is made.
                strQuery = "select * from jobwork_transaction where IT_Id =  " + RefId + "  and IT_RefId = 0 ";
                double TotalPCS=0;
                double ProcesIn=0;
                MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                MySqlDataReader drr = cmd.ExecuteReader();
                while (drr.Read())
                {
                 long ItemRecId = Convert.ToInt64(drr["IT_ItemId"].ToString());
                 long RMRecId = Convert.ToInt64(drr["IT_RMItemId"].ToString());
                  ProcesIn= ProcesIn+ Convert.ToDouble(drr["IT_InvQty"].ToString());
                 int SrNo = int.Parse(drr["IT_SrNo"].ToString());

                }
                // Index 1 is requested because drr is still open on the connection from index 0
                // until after the updates. A MySqlConnection allows only one open reader at a
                // time.
                cn = objCmp.ConnectForReader(1);
                string query = "select sum(IT_RMMtrs) TotalPcs " +
                               " from jobwork_transaction where IT_RefId =  " + RefId + " ";
                
                MySqlCommand cmd1 = new MySqlCommand(query, cn);
                MySqlDataReader drr1 = cmd1.ExecuteReader();
                while (drr1.Read())
                {
                    // SUM over no matching rows returns NULL, which reads as DBNull and prints as
                    // an empty string. In that case TotalPCS stays 0, so a job-out with nothing
                    // received is cleared only when ProcesIn is also 0 or less.
                    if (drr1["TotalPcs"] != null && drr1["TotalPcs"].ToString() != "")
                    {

                        TotalPCS = Convert.ToDouble(drr1["TotalPcs"].ToString());
                        
                    }
                 
                }
                drr1.Close();

                // The comparison is inclusive, so receiving exactly the quantity sent clears the
                // job-out, and receiving more also clears it.
                if (TotalPCS >= ProcesIn)
                {
                     // The WHERE filters only on IT_Id, so every row with that IT_Id receives the
                     // same flag and IT_RcvdPcs, not just the IT_RefId = 0 rows summed above.
                     query = " Update  jobwork_transaction set IT_Cleared ='T',IT_RcvdPcs = " + TotalPCS + " ";
                           
                            query = query + " where IT_Id = " + RefId + "  ";
                           
                    MySqlCommand cmd2 = new MySqlCommand(query, cn);
                    cmd2.ExecuteNonQuery();
                }
                else
                {
                    query = " Update  jobwork_transaction set IT_Cleared ='F',IT_RcvdPcs = " + TotalPCS + " ";

                    query = query + " where IT_Id = " + RefId + " ";
                    MySqlCommand cmd3 = new MySqlCommand(query, cn);
                    cmd3.ExecuteNonQuery();
                }


                drr.Close();
                cn = objCmp.ConnectForReader(0);
                // The master flag is derived from the transaction flags just written: IM_Cleared
                // becomes 'T' only when no row of RefId has IT_Cleared = 'F'. Rows whose flag is
                // null or any other value do not hold the master open.
                strQuery = "select count(*) from jobwork_transaction where IT_Id= " + RefId + " and IT_Cleared ='F' ";
                MySqlCommand cmdcount = new MySqlCommand(strQuery, cn);
                int RecCnt;
                // COUNT(*) always returns one row, so ExecuteScalar yields a number even when
                // RefId has no rows, and the master is then set to 'T'.
                RecCnt = int.Parse(cmdcount.ExecuteScalar().ToString());
                if (RecCnt == 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    strQuery = "Update  jobwork_master set IM_Cleared ='T' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd4 = new MySqlCommand(strQuery, cn);
                    cmd4.ExecuteNonQuery();
                   
                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    strQuery = "Update  jobwork_master set IM_Cleared ='F' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd5 = new MySqlCommand(strQuery, cn);
                    cmd5.ExecuteNonQuery();

                }
            }

            catch (System.Exception ex)
            {
                // The exception is not rethrown, and no transaction wraps the statements. Any
                // update that ran before the failure stays in the database, and the caller cannot
                // tell that the method failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Runs the same queries and updates in the same order as update_JobOut_ClearProcess, with
        /// the same inputs and outputs. A change to the clearing rule has to be made in both
        /// methods to keep them consistent.
        /// </summary>
        public void update_JobOut_ClearProcess_VELLAVAN(long RefId) // this function is used to update the jobout to proecess
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";
                strQuery = "select * from jobwork_transaction where IT_Id =  " + RefId + "  and IT_RefId = 0 ";
                double TotalPCS = 0;
                double ProcesIn = 0;
                MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                MySqlDataReader drr = cmd.ExecuteReader();
                while (drr.Read())
                {
                    long ItemRecId = Convert.ToInt64(drr["IT_ItemId"].ToString());
                    long RMRecId = Convert.ToInt64(drr["IT_RMItemId"].ToString());
                    ProcesIn = ProcesIn + Convert.ToDouble(drr["IT_InvQty"].ToString());
                    int SrNo = int.Parse(drr["IT_SrNo"].ToString());

                }
                cn = objCmp.ConnectForReader(1);
                string query = "select sum(IT_RMMtrs) TotalPcs " +
                               " from jobwork_transaction where IT_RefId =  " + RefId + " ";

                MySqlCommand cmd1 = new MySqlCommand(query, cn);
                MySqlDataReader drr1 = cmd1.ExecuteReader();
                while (drr1.Read())
                {
                    if (drr1["TotalPcs"] != null && drr1["TotalPcs"].ToString() != "")
                    {

                        TotalPCS = Convert.ToDouble(drr1["TotalPcs"].ToString());

                    }

                }
                drr1.Close();

                if (TotalPCS >= ProcesIn)
                {
                    query = " Update  jobwork_transaction set IT_Cleared ='T',IT_RcvdPcs = " + TotalPCS + " ";

                    query = query + " where IT_Id = " + RefId + "  ";

                    MySqlCommand cmd2 = new MySqlCommand(query, cn);
                    cmd2.ExecuteNonQuery();
                }
                else
                {
                    query = " Update  jobwork_transaction set IT_Cleared ='F',IT_RcvdPcs = " + TotalPCS + " ";

                    query = query + " where IT_Id = " + RefId + " ";
                    MySqlCommand cmd3 = new MySqlCommand(query, cn);
                    cmd3.ExecuteNonQuery();
                }

                drr.Close();
                cn = objCmp.ConnectForReader(0);
                strQuery = "select count(*) from jobwork_transaction where IT_Id= " + RefId + " and IT_Cleared ='F' ";
                MySqlCommand cmdcount = new MySqlCommand(strQuery, cn);
                int RecCnt;
                RecCnt = int.Parse(cmdcount.ExecuteScalar().ToString());
                if (RecCnt == 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    strQuery = "Update  jobwork_master set IM_Cleared ='T' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd4 = new MySqlCommand(strQuery, cn);
                    cmd4.ExecuteNonQuery();

                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    strQuery = "Update  jobwork_master set IM_Cleared ='F' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd5 = new MySqlCommand(strQuery, cn);
                    cmd5.ExecuteNonQuery();

                }
            }

            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Clears line by line. For each row with IT_Id = RefId, whatever its IT_RefId, ProcesIn is
        /// that row's IT_Pcs. The four sums come from the rows that reference RefId with the same
        /// item id and serial number, and all four are copied back onto the line with its flag.
        /// Example: a line with IT_Pcs 50 and returns of 30 and 20 gets 'T' and IT_TotalPCS 50.
        /// Returns of 30 and 10 give 'F' and IT_TotalPCS 40.
        /// </summary>
        public void update_JobOut_ClearP3(long RefId) // this function is used to update the jobout to proecess
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";
                strQuery = "select * from jobwork_transaction where IT_Id =  " + RefId + "  ";
  
                MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                MySqlDataReader drr = cmd.ExecuteReader();
                while (drr.Read())
                {
                    long ItemRecId = Convert.ToInt64(drr["IT_ItemId"].ToString()); 
                    long RMRecId = Convert.ToInt64(drr["IT_RMItemId"].ToString());
                    double ProcesIn = Convert.ToDouble(drr["IT_Pcs"].ToString());
                    int SrNo = int.Parse(drr["IT_SrNo"].ToString());
                    double RcvdPCS = 0;
                    double DamgPcs = 0;
                    double TotalPCS=0;
                    double SortedPCS=0;
                    // cn is reassigned on every pass while drr keeps reading. A data reader stays
                    // bound to the connection of the command that opened it, not to the cn field.
                    cn = objCmp.ConnectForReader(1);
                    string query = "select sum(IT_TotalPCS) TotalPcs,sum(IT_RcvdPcs) RcvdPcs, sum(IT_DamagedPcs) DamagedPcs,sum(IT_SortedPcs) SortedPcs " +
                                   "from jobwork_transaction where IT_RefId =  " + RefId + " " +
                                   " and It_ItemId = " + ItemRecId + " and It_SrNo = " + SrNo;
                    
                    MySqlCommand cmd1 = new MySqlCommand(query, cn);
                    MySqlDataReader drr1 = cmd1.ExecuteReader();
                    while (drr1.Read())
                    {
                        // Each column is checked separately because each SUM can be NULL when no
                        // matching row exists. A missing sum leaves that count at 0.
                        if (drr1["TotalPcs"] != null && drr1["TotalPcs"].ToString() != "")
                        {

                            TotalPCS = Convert.ToDouble(drr1["TotalPcs"].ToString());
                        }
                        if (drr1["RcvdPcs"] != null && drr1["RcvdPcs"].ToString() != "")
                        {
                            RcvdPCS = Convert.ToDouble(drr1["RcvdPcs"].ToString());
                        }
                        if (drr1["DamagedPcs"] != null && drr1["DamagedPcs"].ToString() != "")
                        {
                            DamgPcs = Convert.ToDouble(drr1["DamagedPcs"].ToString());
                        }
                        if (drr1["SortedPcs"] != null && drr1["SortedPcs"].ToString() != "")
                        {
                            SortedPCS = Convert.ToDouble(drr1["SortedPcs"].ToString());
                        }

                    }
                    drr1.Close();

                    // The decision uses the summed IT_TotalPCS only. Received, damaged and sorted
                    // counts are copied back but do not affect the flag.
                    if (TotalPCS >= ProcesIn)
                    {
                        query = " Update  jobwork_transaction set IT_Cleared ='T',IT_RcvdPcs = " + RcvdPCS + "" +
                                ",IT_DamagedPcs=" + DamgPcs + ",IT_SortedPcs=" + SortedPCS + ",IT_TotalPCS= " + TotalPCS + " ";
                        query = query + " where IT_Id = " + RefId + "  ";
                        // Narrowing on item id and serial number limits the update to the current
                        // line. Several rows sharing both values all get the same result.
                        query = query + "  and IT_ItemId = " + ItemRecId + " and IT_SrNo = " + SrNo + " ";
                        MySqlCommand cmd2 = new MySqlCommand(query, cn);
                        cmd2.ExecuteNonQuery();
                    }
                    else
                    {
                        query = " Update  jobwork_transaction set IT_Cleared ='F',IT_RcvdPcs = " + RcvdPCS + "" +
                                ",IT_DamagedPcs=" + DamgPcs + ",IT_SortedPcs=" + SortedPCS + ",IT_TotalPCS= " + TotalPCS + " ";
                        query = query + " where IT_Id = " + RefId + " ";
                        query = query + "  and IT_ItemId = " + ItemRecId + " and IT_SrNo = " + SrNo + " ";
                        MySqlCommand cmd3 = new MySqlCommand(query, cn);
                        cmd3.ExecuteNonQuery();
                    }

                }
                drr.Close();
                cn = objCmp.ConnectForReader(0);
                // Unlike the other clear methods, rows with IT_Srno of 0 or less are left out
                // here, so an uncleared row of that kind does not keep the master at 'F'.
                strQuery = "select count(*) from jobwork_transaction where IT_Id= " + RefId + " and IT_Cleared ='F' and IT_Srno > 0";
                MySqlCommand cmdcount = new MySqlCommand(strQuery, cn);
                int RecCnt;
                RecCnt = int.Parse(cmdcount.ExecuteScalar().ToString());
                if (RecCnt == 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    strQuery = "Update  jobwork_master set IM_Cleared ='T' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd4 = new MySqlCommand(strQuery, cn);
                    cmd4.ExecuteNonQuery();

                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    strQuery = "Update  jobwork_master set IM_Cleared ='F' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd5 = new MySqlCommand(strQuery, cn);
                    cmd5.ExecuteNonQuery();

                }
            }

            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same per-line loop as update_JobOut_ClearP3, with three differences. ProcesIn is the
        /// line's own IT_RcvdPcs, only IT_Cleared is written, and the update also matches
        /// IT_RMItemId. Example: a line with IT_RcvdPcs 20 becomes 'T' when the referencing rows
        /// for its item and serial total 25 in IT_TotalPCS, and 'F' at 15.
        /// </summary>
        public void update_JobOut_ClearP2(long RefId) // this function is used to update the jobout to proecess
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";
                strQuery = "select * from jobwork_transaction where IT_Id =  " + RefId + " ";

                MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                MySqlDataReader drr = cmd.ExecuteReader();
                while (drr.Read())
                {
                    long ItemRecId = Convert.ToInt64(drr["IT_ItemId"].ToString());
                    long RMRecId = Convert.ToInt64(drr["IT_RMItemId"].ToString());
                    double ProcesIn = Convert.ToDouble(drr["IT_RcvdPcs"].ToString());
                    int SrNo = int.Parse(drr["IT_SrNo"].ToString());
                    double RcvdPCS = 0;
                    double DamgPcs = 0;
                    double TotalPCS = 0;
                    double SortedPCS = 0;
                    cn = objCmp.ConnectForReader(1);
                    string query = "select sum(IT_TotalPCS) TotalPcs,sum(IT_RcvdPcs) RcvdPcs, sum(IT_DamagedPcs) DamagedPcs,sum(IT_SortedPcs) SortedPcs " +
                                   "from jobwork_transaction where IT_RefId =  " + RefId + " " +
                                   " and It_ItemId = " + ItemRecId + " and It_SrNo = " + SrNo;

                    MySqlCommand cmd1 = new MySqlCommand(query, cn);
                    MySqlDataReader drr1 = cmd1.ExecuteReader();
                    while (drr1.Read())
                    {
                        if (drr1["TotalPcs"] != null && drr1["TotalPcs"].ToString() != "")
                        {

                            // Of the four sums read, only TotalPCS takes part in the decision
                            // below. No quantity column is written back by this method.
                            TotalPCS = Convert.ToDouble(drr1["TotalPcs"].ToString());
                        }
                        if (drr1["RcvdPcs"] != null && drr1["RcvdPcs"].ToString() != "")
                        {
                            RcvdPCS = Convert.ToDouble(drr1["RcvdPcs"].ToString());
                        }
                        if (drr1["DamagedPcs"] != null && drr1["DamagedPcs"].ToString() != "")
                        {
                            DamgPcs = Convert.ToDouble(drr1["DamagedPcs"].ToString());
                        }
                        if (drr1["SortedPcs"] != null && drr1["SortedPcs"].ToString() != "")
                        {
                            SortedPCS = Convert.ToDouble(drr1["SortedPcs"].ToString());
                        }

                    }
                    drr1.Close();

                    if (TotalPCS >= ProcesIn)
                    {
                        query = " Update  jobwork_transaction set IT_Cleared ='T' ";
                        query = query + " where IT_Id = " + RefId + "  ";
                        // Matching IT_RMItemId as well means rows sharing item and serial number
                        // but using a different raw-material item are judged separately, each
                        // against the same summed total.
                        query = query + "  and IT_ItemId = " + ItemRecId + " and IT_SrNo = " + SrNo + " and IT_RMItemId =" + RMRecId + "  ";
                        MySqlCommand cmd2 = new MySqlCommand(query, cn);
                        cmd2.ExecuteNonQuery();
                    }
                    else
                    {
                        query = " Update  jobwork_transaction set IT_Cleared ='F' ";
                        query = query + " where IT_Id = " + RefId + " ";
                        query = query + "  and IT_ItemId = " + ItemRecId + " and IT_SrNo = " + SrNo + " and IT_RMItemId  =" + RMRecId + "  ";
                        MySqlCommand cmd3 = new MySqlCommand(query, cn);
                        cmd3.ExecuteNonQuery();
                    }

                }
                drr.Close();
                cn = objCmp.ConnectForReader(0);
                // This count covers every row of RefId, including those with serial number 0,
                // unlike the count in update_JobOut_ClearP3.
                strQuery = "select count(*) from jobwork_transaction where IT_Id= " + RefId + " and IT_Cleared ='F' ";
                MySqlCommand cmdcount = new MySqlCommand(strQuery, cn);
                int RecCnt;
                RecCnt = int.Parse(cmdcount.ExecuteScalar().ToString());
                if (RecCnt == 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    strQuery = "Update  jobwork_master set IM_Cleared ='T' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd4 = new MySqlCommand(strQuery, cn);
                    cmd4.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    strQuery = "Update  jobwork_master set IM_Cleared ='F' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd5 = new MySqlCommand(strQuery, cn);
                    cmd5.ExecuteNonQuery();

                }
            }

            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// For each item line of the invoice with a positive stock quantity, fills a StockMaster
        /// entry from the invoice header and that line. The entry carries the line's IT_RMItemId
        /// and sign '-'. It is saved through ObjAmiDL, and then that item's opening and closing
        /// stock is recalculated. The cast to Jobwork throws for any other BaseInvoice type, which
        /// lands in the catch block before anything is saved.
        /// </summary>
        public void Save_JoboutToStockMasterP2(ref BaseInvoice ObjInvoice,string SaveFlag)
        {
            try
            {
                 cn = objCmp.ConnectForReader(0);
                // One StockMaster object is reused for every line. Each field set below is
                // reassigned on every pass, so none of those values carries over from the previous
                // line.
                StockMaster addStList = new StockMaster(objCmp, oGlobal);
                Jobwork ObjTemp = (Jobwork)ObjInvoice;
                int i;
                for (i = 0; i < ObjTemp.InvoiceItemDetail.Count; i++)
                {
                    // Lines with a stock quantity of zero or less produce no stock entry and no
                    // recalculation.
                    if(ObjTemp.InvoiceItemDetail[i].StockQty__IT_StockQty>0)
                    {
                    addStList.Id__S_Id = ObjTemp.Id__IM_Id;

                    addStList.MacId__S_MacId = ObjTemp.MacId__IM_MacId;
                    addStList.RecId__S_RecId = ObjTemp.RecordId__IM_RecId;
                    addStList.Date__S_Date = ObjTemp.Date__IM_Date;
                    addStList.Year__S_Year = ObjTemp.Year__IM_Year;
                    addStList.EntryNo__S_EntryNo = "";
                    addStList.Remarks__S_Remarks = ObjTemp.Remarks1__IM_Remarks1;
                    addStList.AccId__S_AccId = (long)ObjTemp.CustomerId__IM_CustId;
                    // The sign and the item id source are the only differences from
                    // Save_JonInToStockMasterP2, which uses '+' and the line's IT_ItemId.
                    addStList.QtySign__S_QtySign = '-';
                    addStList.BillNo__S_BillNo = ObjTemp.InvoiceNumber__IM_InvoiceNo.ToString();
                    addStList.VoucherType__S_VoucherType = ObjTemp.Prefix__IM_Prefix.ToString();
                    addStList.SrNo__S_SrNo = int.Parse(ObjTemp.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    addStList.ItemId__S_ItemId = long.Parse(ObjTemp.InvoiceItemDetail[i].RMItemId__IT_RMItemId.ToString());
                    addStList.Qty__S_Qty = double.Parse(ObjTemp.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                    // The entry is always saved as a new record with no where condition. Calling
                    // this twice for the same invoice therefore adds a second set of entries
                    // rather than replacing the first.
                    addStList.SaveFlag = "New";
                    addStList.WhereCondition = "";
                    AmiData ObjTemp1 = new AmiData();
                    // Save receives addStList itself, passed through its AmiData base type; the
                    // freshly constructed AmiData is not what gets saved.
                    ObjTemp1 = addStList;
                    ObjAmiDL.Save(ObjTemp1);
                    // Recalculation runs after each save, so an item appearing on several lines is
                    // recalculated once per line, each time including the entries saved so far.
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(addStList.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }

            }

            catch (System.Exception ex)
            {
                // As in the clear methods, the error is not rethrown. Entries saved for earlier
                // lines remain, and the remaining lines are skipped.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        /// <summary>
        /// Mirror of Save_JoboutToStockMasterP2: each item line with a positive stock quantity
        /// becomes a '+' StockMaster entry for the line's IT_ItemId. Each saved entry is followed
        /// by a stock recalculation for that item.
        /// </summary>
        public void Save_JonInToStockMasterP2(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                StockMaster addStList = new StockMaster(objCmp, oGlobal);
                Jobwork ObjTemp = (Jobwork)ObjInvoice;
                int i;
                for (i = 0; i < ObjTemp.InvoiceItemDetail.Count; i++)
                {
                    if (ObjTemp.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                    {
                        addStList.Id__S_Id = ObjTemp.Id__IM_Id;

                        addStList.MacId__S_MacId = ObjTemp.MacId__IM_MacId;
                        addStList.RecId__S_RecId = ObjTemp.RecordId__IM_RecId;
                        addStList.Date__S_Date = ObjTemp.Date__IM_Date;
                        addStList.Year__S_Year = ObjTemp.Year__IM_Year;
                        addStList.EntryNo__S_EntryNo = "";
                        addStList.Remarks__S_Remarks = ObjTemp.Remarks1__IM_Remarks1;
                        addStList.AccId__S_AccId = (long)ObjTemp.CustomerId__IM_CustId;
                        // The '+' sign, paired with the item id chosen below, is what separates
                        // these entries from those posted by Save_JoboutToStockMasterP2 for the
                        // same invoice header fields.
                        addStList.QtySign__S_QtySign = '+';
                        addStList.BillNo__S_BillNo = ObjTemp.InvoiceNumber__IM_InvoiceNo.ToString();
                        addStList.VoucherType__S_VoucherType = ObjTemp.Prefix__IM_Prefix.ToString();
                        addStList.SrNo__S_SrNo = int.Parse(ObjTemp.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                        // The line's IT_ItemId is used here, where the job-out method uses
                        // IT_RMItemId, so the two methods can post to different items for the same
                        // line.
                        addStList.ItemId__S_ItemId = long.Parse(ObjTemp.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                        addStList.Qty__S_Qty = double.Parse(ObjTemp.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                        addStList.SaveFlag = "New";
                        addStList.WhereCondition = "";
                        AmiData ObjTemp1 = new AmiData();
                        ObjTemp1 = addStList;
                        ObjAmiDL.Save(ObjTemp1);
                        // The item is recalculated immediately after its entry is saved, so its
                        // stock reflects every line processed up to this point.
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(addStList.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }

            }

            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }

}

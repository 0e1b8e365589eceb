/*
 * Reads and writes advance, receipt and payment vouchers in the vouchers_advance table through
 * MySQL, building the SQL text on each call. Each save method fills ids from GetRecId and GetId
 * for a new row and stores the row through AmiDataDL.Save. It then posts matching debit and credit
 * lines to the vouchers table and refreshes each touched account's ledger balance through
 * UpdateOP. Receipt and payment saves also rewrite their reference rows and recompute order_master
 * totals and cleared flags, first without the voucher ("Delete" mode) and then with it ("New"
 * mode). Edits and deletes remove the old vouchers lines through Delete_FromVoucher before new
 * lines go in, and the querying methods all share the cn field, which each call reassigns.
 */
using System;
using System.Collections.Generic;
using ABM6_reference;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;
using LorraTor;
using ABM6_Voucher.Defination;
using ClassLibrary1;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;

namespace ABM6_Voucher.DataLayer
{
    /// <summary>
    /// One instance serves one Company and one global settings object for its whole life. Its
    /// methods are not independent: saves call the posting and recompute methods of the same
    /// instance, and all of them share its fields.
    /// </summary>
    public class AdvanceVoucherDL
    {
        /// <summary>
        /// objCmp supplies connections, CurrentYear and MyYear. cn holds whatever connection the
        /// latest ConnectForReader call returned and is overwritten by nearly every method,
        /// including methods called in the middle of another. A caller's later commands therefore
        /// run on the connection its callee left in cn. ObjAmiDL performs the generic saves of
        /// AmiData objects.
        /// </summary>
        Company objCmp; MySqlConnection cn; AmiDataDL ObjAmiDL;
        /// <summary>
        /// LogMessage is rebuilt in each catch block before it is shown and logged. oGlobal
        /// provides MacId, the company INI path and the exception log.
        /// </summary>
        string LogMessage = ""; ABM6_Global oGlobal;
        #region "--Voucher Adavnce -- "
        /// <summary>
        /// ObjAmiDL is created from the same two arguments; no connection is opened until a method
        /// runs.
        /// </summary>
        public AdvanceVoucherDL(Company ObjC, ABM6_Global OG)   //Constructor Initialization
        {
            objCmp = ObjC; ObjAmiDL = new AmiDataDL(ObjC, OG); oGlobal = OG;            
        }

        /// <summary>
        /// Returns true when no other vouchers_advance row of type Flag in the current year already
        /// uses the number InvNo. The V_Id != Id clause lets an edited voucher keep its own number:
        /// with the voucher's own id that row is ignored, while an id no row has makes every row
        /// count. A query error shows a message and returns false, which a caller cannot tell apart
        /// from a duplicate.
        /// </summary>
        public bool Validate_RcptNo(long InvNo, long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = "select count(*) from vouchers_advance where V_Type = @Flag and V_VchNo = " + InvNo + " and V_Year = '" + objCmp.CurrentYear + "'  and V_Id != " + Id + "";

                MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                // count(*) without grouping always returns exactly one row, so the scalar is
                // present and is parsed from its string form.
                int Inv = int.Parse(cmd.ExecuteScalar().ToString());
                if (Inv == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        } 
        #endregion
        #region
        /// <summary>
        /// Saves an advance row without posting anything to vouchers or touching order_master. For
        /// SaveFlag "New" it stamps this machine's MacId, takes the next RecId and derives the Id
        /// from it, and "Edit" saves the row as it stands. Any other flag saves nothing. The return
        /// value is the object's ID__V_Id rather than the result of AmiDataDL.Save, and 0 means an
        /// exception was caught.
        /// </summary>
        public long Save_MDS(vouchersAdvance objAccount)
        {
            try
            {
                long id = 0;
                AmiData ObjDataTransfer = new AmiData();
                if (objAccount.SaveFlag == "New")
                {
                    objAccount.MacId__V_MacId= oGlobal.MacId;
                    // GetRecId has to run before GetId, because the Id is computed from the RecId
                    // stored on the object.
                    objAccount.RecordId__V_RecId = GetRecId();
                    objAccount.ID__V_Id=GetId("A",objAccount.RecordId__V_RecId);
                    ObjDataTransfer = (AmiData)objAccount;
                    ObjDataTransfer.SaveFlag = objAccount.SaveFlag;
                    id = ObjAmiDL.Save(ObjDataTransfer);
                }
                else if (objAccount.SaveFlag == "Edit")
                {
                    ObjDataTransfer = (AmiData)objAccount;
                    ObjDataTransfer.SaveFlag = objAccount.SaveFlag;
                    id = ObjAmiDL.Save(ObjDataTransfer);
                }
                // For "New" this is the freshly generated id, for "Edit" the existing one, and for
                // any other flag whatever the object already held.
                id = objAccount.ID__V_Id;
                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Saves a third-party advance and posts it to vouchers under entry type "TPAdvance". A new
        /// voucher gets its ids, is saved and then posted. An edit saves the row, removes its old
        /// TPAdvance lines and posts fresh ones, so the lines follow the latest amounts and
        /// accounts. No order figures are recalculated here, unlike in Save.
        /// </summary>
        public long Save_TAdvance(vouchersAdvance objAccount)
        {
            try
            {
                long id = 0;
                AmiData ObjDataTransfer = new AmiData();
                if (objAccount.SaveFlag == "New")
                {
                    objAccount.MacId__V_MacId = oGlobal.MacId;
                    objAccount.RecordId__V_RecId = GetRecId();
                    objAccount.ID__V_Id = GetId("A", objAccount.RecordId__V_RecId);
                    ObjDataTransfer = (AmiData)objAccount;
                    ObjDataTransfer.SaveFlag = objAccount.SaveFlag;
                    id = ObjAmiDL.Save(ObjDataTransfer);
                    // Posting reads the ids just assigned to objAccount, so it has to follow both
                    // the id generation and the save.
                    Save_ThirdPartyToVoucher_Payment(ref objAccount, "New");
                }
                else if (objAccount.SaveFlag == "Edit")
                {
                    ObjDataTransfer = (AmiData)objAccount;
                    ObjDataTransfer.SaveFlag = objAccount.SaveFlag;
                    id = ObjAmiDL.Save(ObjDataTransfer);                  
                    // The delete comes first so that the lines posted next replace, rather than
                    // join, the lines of the previous save; Delete_FromVoucher also refreshes the
                    // ledgers of the removed lines' accounts.
                    Delete_FromVoucher(objAccount.ID__V_Id, "TPAdvance");                 
                    Save_ThirdPartyToVoucher_Payment(ref objAccount, "New");  
                }
                id = objAccount.ID__V_Id;
                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Saves an order advance, posts it as an "Advance" pair unless the entry type starts with
        /// 3 or 4, and then recalculates the order's figures through Update_Advance. The
        /// recalculation runs for every flag and sums the order's vouchers_advance rows of type AP,
        /// so it has to come after the row is stored. Returns the voucher id, or 0 when any step
        /// throws.
        /// </summary>
        public long Save(vouchersAdvance objAccount)
        {
            try
            {
                long id = 0;
                AmiData ObjDataTransfer = new AmiData();

                if (objAccount.SaveFlag == "New")
                {
                    objAccount.MacId__V_MacId = oGlobal.MacId;
                    objAccount.RecordId__V_RecId = GetRecId();
                    objAccount.ID__V_Id = GetId("A", objAccount.RecordId__V_RecId);
                    ObjDataTransfer = (AmiData)objAccount;
                    ObjDataTransfer.SaveFlag = objAccount.SaveFlag;
                    id = ObjAmiDL.Save(ObjDataTransfer);

                    // Entry types beginning with "3" or "4" are stored without vouchers lines. The
                    // test reads the first character, so an empty entry type throws after the row
                    // has already been saved, and the catch then returns 0.
                    if ((objAccount.EntryType__V_EntryType.Substring(0, 1) != "3") && (objAccount.EntryType__V_EntryType.Substring(0, 1) != "4"))
                    {
                        Save_OrderToVoucher_Payment(ref objAccount, "New");
                    }

                }
                else if (objAccount.SaveFlag == "Edit")
                {
                    ObjDataTransfer = (AmiData)objAccount;
                    ObjDataTransfer.SaveFlag = objAccount.SaveFlag;
                    id = ObjAmiDL.Save(ObjDataTransfer);
                    // Every old "Advance" line for this id is removed even when the type now
                    // starts with 3 or 4, so changing an edit to such a type leaves the voucher
                    // with no postings.
                    Delete_FromVoucher(objAccount.ID__V_Id, "Advance");

                    if ((objAccount.EntryType__V_EntryType.Substring(0, 1) != "3") && (objAccount.EntryType__V_EntryType.Substring(0, 1) != "4"))
                    {
                        Save_OrderToVoucher_Payment(ref objAccount, "New");
                    }

                }
                id = objAccount.ID__V_Id;
                // When OrderId__V_OrderId matches no order, Update_Advance's select returns no
                // rows and its update changes nothing.
                Update_Advance(objAccount.OrderId__V_OrderId);
                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Recomputes every order by reading all of order_master and calling Update_Advance for
        /// each IM_Id in turn. Each call runs its own queries, so the time grows with the number of
        /// orders. An error inside one call is caught there and the loop goes on with the next
        /// order, while an error in the outer read stops the whole run.
        /// </summary>
        public void Update_Advance_OrderALL()
        {
            try
            {
                string strQuery;
                strQuery = " select * from order_master";
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                MySqlDataAdapter obj = new MySqlDataAdapter(strQuery, cn);
                obj.Fill(dt);
                // Update_Advance reassigns cn on each pass, but the rows are already in dt, so the
                // loop is not affected.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long id = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                    Update_Advance(id);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds an order's advance figures in order_master from its vouchers_advance rows of
        /// type AP and its ADVANCE receipts. The first query returns one row per distinct entry
        /// type of those rows, each carrying the order's own columns. Types starting with 8 count
        /// as expense and types starting with 7 or 8 count as advance. ADVANCE receipts are then
        /// added to the advance total before four order columns are written.
        /// </summary>
        public void Update_Advance(long OrderId)
        {
            try
            {
                string strQuery;
                strQuery = ""; double RcvdAmt;
                // ifnull yields Amt 0 and type '0' when the left join finds no AP rows, so the
                // loop still runs once and picks up the order's totals.
                strQuery += "  select ifnull(B.V_Amt,0) Amt, ifnull(B.V_EntryType,'0') V_EntryType,A.* from  ( " + Environment.NewLine;
                strQuery += " select * from  order_master  where IM_Id  = " + OrderId + " )  " + Environment.NewLine + "";
                strQuery += " A left join " + Environment.NewLine;
                strQuery += " (select sum(V_Amt) V_Amt,V_EntryType,V_OrderId  from vouchers_advance " + Environment.NewLine;
                // Grouping by V_EntryType gives one summed amount per type; V_OrderId is fixed by
                // the where clause, so the join on it matches every group.
                strQuery += " where   V_OrderId = "+OrderId+" and  V_Type = 'AP' group by V_EntryType ) " + Environment.NewLine + "";
                strQuery += "  B on A.IM_Id = B.V_OrderId " + Environment.NewLine;
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                MySqlDataAdapter obj = new MySqlDataAdapter(strQuery, cn);
                obj.Fill(dt);
                double BillAmt = 0,tDue
                    = 0, 
                    Ser01 = 0, Ser02 = 0,ExpAmt=0,IMBillAmt=0,comAmt=0;
                // The order columns are the same on every row, so the last row's values are the
                // ones used, while ExpAmt and Ser02 accumulate across rows.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string EntTyp = dt.Rows[i]["V_EntryType"].ToString();
                    double Amt = Convert.ToDouble(dt.Rows[i]["Amt"].ToString());

                    // Example: a type starting with 7 summing 2000 and one starting with 8 summing
                    // 300 give ExpAmt 300 and Ser02 2300, because an 8-type amount counts in both
                    // totals.
                    if (EntTyp.Substring(0, 1) == "8")
                    {
                        ExpAmt = ExpAmt + Amt;
                    }
                    if ((EntTyp.Substring(0, 1) == "7") || (EntTyp.Substring(0, 1) == "8"))
                    {
                        Ser02 = Ser02 + Amt;
                    }
                    // IM_TotalAmt05 feeds the balance stored in IM_Charges03Amt, while
                    // IM_TotalAmt06 less commission and expense feeds IM_BillAmt.
                    IMBillAmt = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt05"].ToString());
                    BillAmt= Convert.ToDouble(dt.Rows[i]["IM_TotalAmt06"].ToString());
                    comAmt= Convert.ToDouble(dt.Rows[i]["IM_CommAmt"].ToString());
                    // Commission is taken off IM_TotalAmt06 here, once. Worked example:
                    // TotalAmt06 9000 and CommAmt 500 give BillAmt 8500.
                    // With expenses of 300, tDue = 8500 - 300 = 8200.
                    BillAmt = BillAmt - comAmt;                      
                    tDue = BillAmt - ExpAmt;  
                }

                // Only reference rows with R_Type RCPTO and R_Flag ADVANCE that point at this
                // order count as received advance. Grouping by R_RefId gives at most one row.
                strQuery = " select sum(R_Amt) RcvdAmount,R_RefId from reference where  R_RefId = " + OrderId + " and R_Type = 'RCPTO' and R_Flag = 'ADVANCE' group by R_RefId";               
                cn = objCmp.ConnectForReader(0);
                DataTable dt1 = new DataTable();
                MySqlDataAdapter obj1 = new MySqlDataAdapter(strQuery, cn);
                obj1.Fill(dt1);
                // With no such receipts dt1 is empty. A null sum arrives as DBNull, which passes
                // the null test but prints as an empty string, so the second test skips it.
                if (dt1.Rows.Count > 0)
                {
                    if (dt1.Rows[0]["RcvdAmount"] != null)
                    {
                        if (dt1.Rows[0]["RcvdAmount"].ToString() != "")
                        {
                            RcvdAmt = Convert.ToDouble(dt1.Rows[0]["RcvdAmount"].ToString());
                            Ser02 = Ser02 + RcvdAmt;
                        }
                    }
                }        
                // Continuing the example with IM_TotalAmt05 10000 and 1500 received: Ser02 = 2300
                // + 1500 = 3800, and Ser01 = 10000 - 3800 = 6200. That balance is what
                // Clear_Order_Again_Receipt later compares with receipts.
                Ser01 = IMBillAmt - Ser02; 
                 // IM_Charges01Amt receives Ser02, IM_Charges02Amt receives ExpAmt, IM_BillAmt
                 // receives tDue and IM_Charges03Amt receives Ser01; the doubles go in as their
                 // default string form.
                 strQuery = "update order_master set IM_Charges01Amt = "+Ser02+",IM_Charges02Amt = "+ExpAmt+", ";
                 strQuery += " IM_BillAmt = " + tDue + ", IM_Charges03Amt = " + Ser01 + " ";
                 strQuery += "  where IM_Id = "+OrderId+"";
                // The update runs on the connection fetched for the receipt query.
                MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                cmd.ExecuteNonQuery();                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region
        /// <summary>
        /// Saves a receipt voucher, posts its lines under "RCPT", rewrites its RCPTO reference rows
        /// and refreshes every order and amount that depends on them. On "Edit", the order flags
        /// and, for prefix ADVANCE, the advance totals are first recomputed as if the receipt were
        /// gone. This happens while its old reference rows still exist to show which orders it
        /// touched. The later "New" pass runs after the new rows are written, so orders dropped
        /// from the receipt keep the "Delete" result. Returns the voucher id, or 0 on error.
        /// </summary>
        public long Save_Receipt(vouchersAdvance objAccount, string SaveFlag, List<ABM6_reference.referenceM> ObjreferenceLst)
        {
            try
            {
                long id = 0;
                AmiData ObjDataTransfer = new AmiData();
                if (objAccount.SaveFlag == "New")
                {
                    objAccount.MacId__V_MacId = oGlobal.MacId;
                    objAccount.RecordId__V_RecId = GetRecId();
                    objAccount.ID__V_Id = GetId("A", objAccount.RecordId__V_RecId);
                    ObjDataTransfer = (AmiData)objAccount;
                    ObjDataTransfer.SaveFlag = objAccount.SaveFlag;
                    id = ObjAmiDL.Save(ObjDataTransfer);

                    Save_ReceiptToVoucher(ref objAccount, SaveFlag);
                }
                else if (objAccount.SaveFlag == "Edit")
                {
                    //UpdateAgainClear
                    Clear_Order_Again_Receipt(objAccount.ID__V_Id, "Delete");
                    // Only receipts with prefix ADVANCE count toward order advance totals, so only
                    // they need the order figures recomputed without them before the rewrite.
                    if (objAccount.Prefix__V_Prefix == "ADVANCE")
                    {
                        Update_Advance_Receipt(objAccount.ID__V_Id, "Delete");
                    }

                    ObjDataTransfer = (AmiData)objAccount;
                    ObjDataTransfer.SaveFlag = objAccount.SaveFlag;
                    id = ObjAmiDL.Save(ObjDataTransfer);

                    // The old RCPT lines are removed, with their accounts' ledgers refreshed,
                    // before Save_ReceiptToVoucher posts the current amounts.
                    Delete_FromVoucher(objAccount.ID__V_Id, "RCPT");
                    Save_ReceiptToVoucher(ref objAccount, SaveFlag);
                }
                id = objAccount.ID__V_Id;
                // RefId 0 makes the rewrite delete every RCPTO reference row of this receipt
                // before inserting the list. It must come before the "New" recomputes below, which
                // read those rows.
                Save_Reference_Master_Transaction_RCPT(ref ObjreferenceLst, objAccount.ID__V_Id, objAccount.RecordId__V_RecId, 0);
                if (objAccount.Prefix__V_Prefix == "ADVANCE")
                {
                    Update_Advance_Receipt(objAccount.ID__V_Id, "New");
                }
                // In "New" mode the receipt counts toward each order's received total, so an order
                // becomes cleared once that total reaches its balance.
                Clear_Order_Again_Receipt(objAccount.ID__V_Id, "New");

                // The on-account figure is the part of the amount the newly written reference rows
                // leave unallocated, so it is computed last.
                Update_OnAccount_RCPTPYMT(objAccount.ID__V_Id, "RECEIPT", "RCPTO");
                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Recomputes the advance figures of each order that this receipt's ADVANCE reference rows
        /// point to, using the same formulas as Update_Advance. Flag "Delete" leaves this receipt
        /// out of the received sum, giving the figures as they would be without it; any other flag
        /// includes it. With no matching reference rows the outer loop never runs and nothing
        /// changes.
        /// </summary>
        public void Update_Advance_Receipt(long ReceiptId, string Flag)
        {
            try
            {
                string strQuery;
                // The join with order_master yields one row per referenced order; only R_RefId is
                // read from it.
                strQuery = " select R_RefId,IM.* from reference,order_master IM where IM.IM_Id = R_RefId  and R_Id = " + ReceiptId + " and R_Type = 'RCPTO' and R_Flag = 'ADVANCE' group by R_RefId";
                cn = objCmp.ConnectForReader(0);
                DataTable dt2 = new DataTable();
                MySqlDataAdapter obj2 = new MySqlDataAdapter(strQuery, cn);
                obj2.Fill(dt2);
                for (int j = 0; j < dt2.Rows.Count; j++)
                {
                    long OrderId = long.Parse(dt2.Rows[j]["R_RefId"].ToString());

                    strQuery = "";
                    double RcvdAmt;
                    strQuery += "  select ifnull(B.V_Amt,0) Amt, ifnull(B.V_EntryType,'0') V_EntryType,A.* from  ( " + Environment.NewLine;
                    strQuery += " select * from  order_master  where IM_Id  = " + OrderId + " )  " + Environment.NewLine + "";
                    strQuery += " A left join " + Environment.NewLine;
                    strQuery += " (select sum(V_Amt) V_Amt,V_EntryType,V_OrderId  from vouchers_advance " + Environment.NewLine;
                    strQuery += " where   V_OrderId = " + OrderId + " and  V_Type = 'AP' group by V_EntryType ) " + Environment.NewLine + "";
                    strQuery += "  B on A.IM_Id = B.V_OrderId " + Environment.NewLine;
                    cn = objCmp.ConnectForReader(0);
                    DataTable dt = new DataTable();
                    MySqlDataAdapter obj = new MySqlDataAdapter(strQuery, cn);
                    obj.Fill(dt);
                    double BillAmt = 0,tDue = 0, Ser01 = 0, Ser02 = 0,ExpAmt=0,IMBillAmt=0,comAmt=0;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string EntTyp = dt.Rows[i]["V_EntryType"].ToString();
                        double Amt = Convert.ToDouble(dt.Rows[i]["Amt"].ToString());
                        // Same classification as Update_Advance: types starting with 8 add to
                        // ExpAmt, and types starting with 7 or 8 add to Ser02.
                        if (EntTyp.Substring(0, 1) == "8")
                        {
                            ExpAmt = ExpAmt + Amt;
                        }
                        if ((EntTyp.Substring(0, 1) == "7") || (EntTyp.Substring(0, 1) == "8"))
                        {
                            Ser02 = Ser02 + Amt;
                        }
                        IMBillAmt = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt05"].ToString());
                        BillAmt= Convert.ToDouble(dt.Rows[i]["IM_TotalAmt06"].ToString());
                        comAmt= Convert.ToDouble(dt.Rows[i]["IM_CommAmt"].ToString());
                        // Same single commission deduction as in Update_Advance. For example, 9000
                        // with 500 commission and 300 expense gives tDue 8200.
                        BillAmt = BillAmt - comAmt;                        
                        tDue = BillAmt - ExpAmt;
                    }

                    strQuery = " select sum(R_Amt) RcvdAmount,R_RefId from reference where  R_RefId = " + OrderId + " ";
                    // In "Delete" mode the receipt's own rows are excluded. For example, an order
                    // where this receipt alone contributed 1500 of 3800 drops to a Ser02 of 2300,
                    // and its balance rises by 1500.
                    if (Flag == "Delete")
                    {
                        strQuery += "  and R_Id != " + ReceiptId + "";
                    }
                    strQuery += "  and R_Type = 'RCPTO' and R_Flag = 'ADVANCE' group by R_RefId";                    
                    cn = objCmp.ConnectForReader(0);
                    DataTable dt1 = new DataTable();
                    MySqlDataAdapter obj1 = new MySqlDataAdapter(strQuery, cn);
                    obj1.Fill(dt1);
                    if (dt1.Rows.Count > 0)
                    {
                        if (dt1.Rows[0]["RcvdAmount"] != null)
                        {
                            if (dt1.Rows[0]["RcvdAmount"].ToString() != "")
                            {
                                RcvdAmt = Convert.ToDouble(dt1.Rows[0]["RcvdAmount"].ToString());
                                Ser02 = Ser02 + RcvdAmt;
                            }                           
                        }
                    }

                    // The same four columns are written as in Update_Advance, so whichever of the
                    // two runs last sets the stored figures.
                    Ser01 = IMBillAmt - Ser02;
                    strQuery = "update order_master set IM_Charges01Amt = " + Ser02 + ",IM_Charges02Amt = " + ExpAmt + ", ";
                    strQuery += " IM_BillAmt = " + tDue + ", IM_Charges03Amt = " + Ser01 + " ";
                    strQuery += "  where IM_Id = " + OrderId + "";
                    MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                    cmd.ExecuteNonQuery();
                }                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces the RCPTO reference rows of voucher Id with the given list. Reference and
        /// reference_transaction rows for the id are deleted first, limited to one R_RefId when
        /// RefId is positive. Each reference with a positive amount is then saved with its item
        /// details. The list items are changed in place, so the caller sees the ids, record ids,
        /// words and detail signs set on them. Returns the last save's result, or 0 when nothing
        /// was saved or an error occurred.
        /// </summary>
        public long Save_Reference_Master_Transaction_RCPT(ref List<ABM6_reference.referenceM> ObjreferenceLst, long Id, long RecId, long RefId)
        {
            try
            {
                long id = 0;
                // The count is taken once. Entries with an amount of zero or below are skipped
                // together with all their item details, and their rows stay deleted.
                int TransactionCount = ObjreferenceLst.Count;
                string strSql = "";
                AmiData ObjDataTransfer = new AmiData();
                //Delete
                strSql = "Delete from reference where R_Id=" + Id.ToString() + " and R_Type='RCPTO'";
                if (RefId > 0)
                {
                    strSql += " and R_RefId  = " + RefId;
                }
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();

                strSql = "Delete from reference_transaction where   R_Type='RCPTO' and  R_Id=" + Id.ToString() + " ";
                if (RefId > 0)
                {
                    strSql += " and R_RefId = " + RefId;
                }
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                cmd1.ExecuteNonQuery();

                for (int i = 0; i < TransactionCount; i++)
                {
                    ObjDataTransfer = ObjreferenceLst[i];
                    ObjDataTransfer.SaveFlag = "New";
                    ObjreferenceLst[i].Id__R_Id = (long)Id; ;
                    // RecId is narrowed through int.Parse, so a value beyond int range throws and
                    // the method ends in the catch with 0 after the deletes have already run.
                    ObjreferenceLst[i].RecId__R_RecId = int.Parse(RecId.ToString());
                    if (ObjreferenceLst[i].Amount__R_Amt > 0)
                    {
                        // The words are derived from the amount through AmiGridView.CurrencyToWord
                        // just before the reference is saved.
                        ObjreferenceLst[i].AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");
                        ObjDataTransfer = ObjreferenceLst[i];
                        id = Convert.ToInt64(ObjAmiDL.Save(ObjDataTransfer));

                        double OldAmt = 0;
                        for (int j = 0; j < ObjreferenceLst[i].ItemDetail.Count; j++)
                        {
                            OldAmt = ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt;
                            // A negative detail amount is stored as its absolute value with the
                            // D/C sign swapped, so -250 with sign D is saved as 250 with sign C. A
                            // sign other than D or C is left as it is.
                            if (ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt < 0)
                            {
                                ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt = ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt * -1;
                                if (ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign == "D")
                                {
                                    ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign = "C";
                                }
                                else if (ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign == "C")
                                {
                                    ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign = "D";
                                }
                            }

                            ObjDataTransfer = ObjreferenceLst[i].ItemDetail[j];
                            ObjDataTransfer.SaveFlag = "New";
                            ObjreferenceLst[i].ItemDetail[j].Id__R_Id = Convert.ToInt64(Id);
                            // SrNo numbers the details of each reference from 1 in list order.
                            ObjreferenceLst[i].ItemDetail[j].SrNo__R_SrNo = j + 1;
                            ObjDataTransfer = ObjreferenceLst[i].ItemDetail[j];

                            id = Convert.ToInt64(ObjAmiDL.Save(ObjDataTransfer));
                        }
                    }
                }
                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Sets IM_RClear and IM_NetAmt on each order that this receipt's RCPTO rows reference. The
        /// received total is the sum of all RCPTO rows flagged RECEIPT with reference type O for
        /// that order, minus this receipt's rows in "Delete" mode. In "New" mode the order is
        /// cleared ("T") when its IM_Charges03Amt balance is not above that total. In "Delete" mode
        /// the flag is always written as "F".
        /// </summary>
        public void Clear_Order_Again_Receipt(long ReceiptId, string Flag)
        {
            try
            {
                string strQuery;
                strQuery = " ";
                strQuery += " select * from ( " + Environment.NewLine;
                // The left side picks the orders this receipt touches under any flag; grouping by
                // R_RefId keeps one row per order.
                strQuery += " select IM_Id, IM_Charges03Amt  from reference R,order_master IM  " + Environment.NewLine;
                strQuery += " where R.R_RefId = IM.IM_Id  and R.R_Type = 'RCPTO' and R.R_Id = " + ReceiptId + " " + Environment.NewLine;
                strQuery += " group by R_RefId ) A left join " + Environment.NewLine;
                // The right side sums receipts for every order. The left join keeps orders with no
                // such receipts, and their RcvdAmt is DBNull.
                strQuery += " (select sum(R_Amt) RcvdAmt ,R_RefId OrderId from  reference  where  R_Type = 'RCPTO' and R_Flag ='RECEIPT' and R_RefType = 'O' ";
                if (Flag == "Delete")
                {
                    strQuery += " and R_Id != " + ReceiptId + "";
                }
                strQuery += "  group by R_RefId ) " + Environment.NewLine;
                strQuery += " B on A.IM_Id = B.OrderId " + Environment.NewLine;
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                MySqlDataAdapter obj = new MySqlDataAdapter(strQuery, cn);
                obj.Fill(dt);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    double BillAmt = 0; double RcvdAmt = 0;
                    long OrderId = long.Parse(dt.Rows[i]["IM_Id"].ToString());
                    // IM_Charges03Amt is the balance written by the Update_Advance family:
                    // IM_TotalAmt05 less advances and ADVANCE receipts.
                    BillAmt = double.Parse(dt.Rows[i]["IM_Charges03Amt"].ToString());
                    if (dt.Rows[i]["RcvdAmt"].ToString() != null)
                    {
                        // DBNull prints as an empty string, which leaves RcvdAmt at 0.
                        if (dt.Rows[i]["RcvdAMt"].ToString() != "")
                        {
                            RcvdAmt = double.Parse(dt.Rows[i]["RcvdAmt"].ToString());
                        }
                    }
                    string ClearBal = "F";
                    if (Flag == "New")
                    {
                        // Example: a balance of 6200 with 6200 received gives "T"; with 6000
                        // received it gives "F".
                        if (BillAmt <= RcvdAmt)
                        {
                            ClearBal = "T";
                        }
                        else if (BillAmt == 0)
                        {
                            ClearBal = "T";
                        }
                    }

                    // IM_NetAmt receives the received total, 0 when nothing matched.
                    strQuery = "update order_master set IM_RClear = '" + ClearBal + "',IM_NetAmt = " + RcvdAmt + " where IM_Id = " + OrderId + "";
                    MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Payment counterpart of Save_Receipt: it saves the row, posts "PYMT" lines, rewrites its
        /// PYMTO reference rows and refreshes the dependent figures. Extra3 "D" or "R" makes the
        /// clearing work on the reference rows the payment settles; any other value clears against
        /// orders. On "Edit", clearing and, for prefix ADVANCE, the advance recompute first run in
        /// "Delete" mode while the old reference rows still exist. The "New" passes follow the
        /// rewrite. Returns the voucher id, or 0 on error.
        /// </summary>
        public long Save_Payment(vouchersAdvance objAccount, string SaveFlag, List<ABM6_reference.referenceM> ObjreferenceLst)
        {
            try
            {
                long id = 0;
                AmiData ObjDataTransfer = new AmiData();
                if (objAccount.SaveFlag == "New")
                {
                    objAccount.MacId__V_MacId = oGlobal.MacId;
                    objAccount.RecordId__V_RecId = GetRecId();
                    objAccount.ID__V_Id = GetId("A", objAccount.RecordId__V_RecId);
                    ObjDataTransfer = (AmiData)objAccount;
                    ObjDataTransfer.SaveFlag = objAccount.SaveFlag;
                    id = ObjAmiDL.Save(ObjDataTransfer);


                    Save_PaymentToVoucher(ref objAccount, SaveFlag);
                }
                else if (objAccount.SaveFlag == "Edit")
                {
                    //UpdateAgainClear
                    if ((objAccount.Extra3__V_Extra3 == "D") || (objAccount.Extra3__V_Extra3 == "R"))
                    {
                        // Clearing by reference finds the settled rows through this payment's
                        // current reference rows, so it has to run before they are deleted and
                        // rewritten.
                        Clear_Order_Again_Payment_reference(objAccount.ID__V_Id, "Delete");
                    }
                    else
                    {
                        Clear_Order_Again_Payment_Order(objAccount.ID__V_Id, "Delete");
                    }


                    if (objAccount.Prefix__V_Prefix == "ADVANCE")
                    {
                        Update_Advance_Payment(objAccount.ID__V_Id, "Delete");
                    }

                    ObjDataTransfer = (AmiData)objAccount;
                    ObjDataTransfer.SaveFlag = objAccount.SaveFlag;
                    id = ObjAmiDL.Save(ObjDataTransfer);
                    // Old PYMT lines go before new ones are posted, and Delete_FromVoucher
                    // refreshes their accounts' ledgers.
                    Delete_FromVoucher(objAccount.ID__V_Id, "PYMT");
                    Save_PaymentToVoucher(ref objAccount, SaveFlag);
                }
                id = objAccount.ID__V_Id;
                // Unlike the receipt variant this takes no RefId, so every PYMTO row of the
                // payment is replaced.
                Save_Reference_Master_Transaction_PYMT(ref ObjreferenceLst, objAccount.ID__V_Id, objAccount.RecordId__V_RecId);
                if (objAccount.Prefix__V_Prefix == "ADVANCE")
                {
                    Update_Advance_Payment(objAccount.ID__V_Id, "New");
                }
                // Added for UpdateAgainClear    
                if ((objAccount.Extra3__V_Extra3 == "D") || (objAccount.Extra3__V_Extra3 == "R"))
                {
                    // The "New" passes read the reference rows written just above, so the payment
                    // now counts toward its targets.
                    Clear_Order_Again_Payment_reference(objAccount.ID__V_Id, "New");
                }
                else
                {
                    Clear_Order_Again_Payment_Order(objAccount.ID__V_Id, "New");
                }
                // Same on-account calculation as for receipts, with entry type PAYMENT measured
                // against PYMTO rows.
                Update_OnAccount_RCPTPYMT(objAccount.ID__V_Id, "PAYMENT", "PYMTO");

                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Recomputes the figures of each order that this payment's ADVANCE PYMTO rows reference.
        /// It repeats the Update_Advance calculation and then adds the order's ADVANCE payments to
        /// ExpAmt, which raises IM_Charges02Amt and lowers IM_BillAmt. In "Delete" mode, rows whose
        /// R_Id equals the given id are left out of both the receipt and the payment sums. The
        /// parameter named ReceiptId carries the payment's voucher id.
        /// </summary>
        public void Update_Advance_Payment(long ReceiptId, string Flag)
        {
            try
            {
                string strQuery;
                strQuery = " select R_RefId,IM.* from reference,order_master IM where IM.IM_Id = R_RefId  and R_Id = " + ReceiptId + " and R_Type = 'PYMTO' and R_Flag = 'ADVANCE' group by R_RefId";
                cn = objCmp.ConnectForReader(0);
                DataTable dt2 = new DataTable();
                MySqlDataAdapter obj2 = new MySqlDataAdapter(strQuery, cn);
                obj2.Fill(dt2);
                for (int j = 0; j < dt2.Rows.Count; j++)
                {
                    long OrderId = long.Parse(dt2.Rows[j]["R_RefId"].ToString());

                    strQuery = "";
                    double RcvdAmt,PymntAmount;
                    strQuery += "  select ifnull(B.V_Amt,0) Amt, ifnull(B.V_EntryType,'0') V_EntryType,A.* from  ( " + Environment.NewLine;
                    strQuery += " select * from  order_master  where IM_Id  = " + OrderId + " )  " + Environment.NewLine + "";
                    strQuery += " A left join " + Environment.NewLine;
                    strQuery += " (select sum(V_Amt) V_Amt,V_EntryType,V_OrderId  from vouchers_advance " + Environment.NewLine;
                    strQuery += " where   V_OrderId = " + OrderId + " and  V_Type = 'AP' group by V_EntryType ) " + Environment.NewLine + "";
                    strQuery += "  B on A.IM_Id = B.V_OrderId " + Environment.NewLine;
                    cn = objCmp.ConnectForReader(0);
                    DataTable dt = new DataTable();
                    MySqlDataAdapter obj = new MySqlDataAdapter(strQuery, cn);
                    obj.Fill(dt);
                    double BillAmt = 0,tDue
                        = 0, 
                        Ser01 = 0, Ser02 = 0,ExpAmt=0,IMBillAmt=0,comAmt=0;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string EntTyp = dt.Rows[i]["V_EntryType"].ToString();
                        double Amt = Convert.ToDouble(dt.Rows[i]["Amt"].ToString());
                        if (EntTyp.Substring(0, 1) == "8")
                        {
                            ExpAmt = ExpAmt + Amt;
                        }
                        if ((EntTyp.Substring(0, 1) == "7") || (EntTyp.Substring(0, 1) == "8"))
                        {
                            Ser02 = Ser02 + Amt;
                        }
                        IMBillAmt = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt05"].ToString());
                        BillAmt= Convert.ToDouble(dt.Rows[i]["IM_TotalAmt06"].ToString());
                        comAmt= Convert.ToDouble(dt.Rows[i]["IM_CommAmt"].ToString());
                        BillAmt = BillAmt - comAmt;                        
                        // The tDue computed in this loop is not the one written; it is computed
                        // again after the payment sum has been added.
                        tDue = BillAmt - comAmt - ExpAmt; 
                    }

                    strQuery = " select sum(R_Amt) RcvdAmount,R_RefId from reference where  R_RefId = " + OrderId + " ";
                    if (Flag == "Delete")
                    {
                        strQuery += "  and R_Id != " + ReceiptId + "";
                    }
                    strQuery += "  and R_Type = 'RCPTO' and R_Flag = 'ADVANCE' group by R_RefId";

                    cn = objCmp.ConnectForReader(0);
                    DataTable dt1 = new DataTable();
                    MySqlDataAdapter obj1 = new MySqlDataAdapter(strQuery, cn);
                    obj1.Fill(dt1);
                    if (dt1.Rows.Count > 0)
                    {
                        if (dt1.Rows[0]["RcvdAmount"] != null)
                        {
                            if (dt1.Rows[0]["RcvdAmount"].ToString() != "")
                            {
                                RcvdAmt = Convert.ToDouble(dt1.Rows[0]["RcvdAmount"].ToString());
                                Ser02 = Ser02 + RcvdAmt;
                            }
                        }
                    }
                    // Ser01 is fixed before payments are added, so ADVANCE payments change
                    // IM_Charges02Amt and IM_BillAmt but leave IM_Charges01Amt and IM_Charges03Amt
                    // as the receipt side set them.
                    Ser01 = IMBillAmt - Ser02;

                    strQuery = " select sum(R_Amt) RcvdAmount,R_RefId from reference where  R_RefId = " + OrderId + " ";
                    if (Flag == "Delete")
                    {
                        strQuery += "  and R_Id != " + ReceiptId + "";
                    }
                    // This second sum uses R_Type PYMTO; its result is read into PymntAmount and
                    // added to ExpAmt.
                    strQuery += "  and R_Type = 'PYMTO' and R_Flag = 'ADVANCE' group by R_RefId";

                    cn = objCmp.ConnectForReader(0);
                    dt1 = new DataTable();
                    MySqlDataAdapter obj11 = new MySqlDataAdapter(strQuery, cn);
                    obj11.Fill(dt1);
                    if (dt1.Rows.Count > 0)
                    {
                        if (dt1.Rows[0]["RcvdAmount"] != null)
                        {
                            if (dt1.Rows[0]["RcvdAmount"].ToString() != "")
                            {
                                PymntAmount = Convert.ToDouble(dt1.Rows[0]["RcvdAmount"].ToString());
                                ExpAmt = ExpAmt + PymntAmount;
                            }
                        }
                    }
                    // Here commission comes off once, through BillAmt, the same as in
                    // Update_Advance.
                    tDue = BillAmt - ExpAmt;

                    // Example: IM_TotalAmt06 9000, commission 500, 8-type amounts 300 and payments
                    // 700 give ExpAmt 1000 and IM_BillAmt 8500 - 1000 = 7500.
                    strQuery = "update order_master set IM_Charges01Amt = " + Ser02 + ",IM_Charges02Amt = " + ExpAmt+", ";
                    strQuery += " IM_BillAmt = " + tDue + ", IM_Charges03Amt = " + Ser01 + " ";
                    strQuery += "  where IM_Id = " + OrderId + "";
                    MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same replace-then-insert routine as the RCPTO version, for R_Type PYMTO and with no
        /// RefId limit. Every reference and reference_transaction row of the payment is deleted.
        /// References with positive amounts are then saved with their details, and negative detail
        /// amounts are flipped to positive with the sign swapped. List entries are updated in
        /// place, and the last save's result is returned, or 0 when there is none or on error.
        /// </summary>
        public long Save_Reference_Master_Transaction_PYMT(ref List<ABM6_reference.referenceM> ObjreferenceLst, long Id, long RecId)
        {
            try
            {
                long id = 0;
                int TransactionCount = ObjreferenceLst.Count;
                string strSql = "";
                AmiData ObjDataTransfer = new AmiData();
                //Delete
                strSql = "Delete from reference where R_Id=" + Id.ToString() + " and R_Type='PYMTO'";
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();

                strSql = "Delete from reference_transaction where   R_Type='PYMTO' and  R_Id=" + Id.ToString() + " ";
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                cmd1.ExecuteNonQuery();

                for (int i = 0; i < TransactionCount; i++)
                {
                    ObjDataTransfer = ObjreferenceLst[i];
                    ObjDataTransfer.SaveFlag = "New";
                    ObjreferenceLst[i].Id__R_Id = (long)Id; ;
                    // int.Parse narrows RecId; a value outside int range throws into the catch
                    // after the deletes have run.
                    ObjreferenceLst[i].RecId__R_RecId = int.Parse(RecId.ToString());
                    if (ObjreferenceLst[i].Amount__R_Amt > 0)
                    {
                        ObjreferenceLst[i].AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");
                        ObjDataTransfer = ObjreferenceLst[i];
                        id = Convert.ToInt64(ObjAmiDL.Save(ObjDataTransfer));

                        double OldAmt = 0;
                        for (int j = 0; j < ObjreferenceLst[i].ItemDetail.Count; j++)
                        {
                            OldAmt = ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt;
                            // Example: a detail of -400 with sign C is saved as 400 with sign D.
                            if (ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt < 0)
                            {
                                ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt = ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt * -1;
                                if (ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign == "D")
                                {
                                    ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign = "C";
                                }
                                else if (ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign == "C")
                                {
                                    ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign = "D";
                                }
                            }

                            ObjDataTransfer = ObjreferenceLst[i].ItemDetail[j];
                            ObjDataTransfer.SaveFlag = "New";
                            ObjreferenceLst[i].ItemDetail[j].Id__R_Id = Convert.ToInt64(Id);
                            // Detail serial numbers restart at 1 for each reference.
                            ObjreferenceLst[i].ItemDetail[j].SrNo__R_SrNo = j + 1;

                            ObjDataTransfer = ObjreferenceLst[i].ItemDetail[j];
                            id = Convert.ToInt64(ObjAmiDL.Save(ObjDataTransfer));
                        }
                    }
                }

                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Sets IM_RMClear and IM_GrAmt on each order this payment's PYMTO rows reference. The paid
        /// total sums PYMTO rows flagged PAYMENT with reference type O, minus this payment's rows
        /// in "Delete" mode. It is compared with IM_BillAmt rather than the IM_Charges03Amt used
        /// for receipts. "New" mode writes "T" when IM_BillAmt is not above the paid total, and
        /// "Delete" always writes "F".
        /// </summary>
        public void Clear_Order_Again_Payment_Order(long PAYMENTId, string Flag)
        {
            try
            {
                string strQuery;
                strQuery = " ";
                strQuery += " select * from ( " + Environment.NewLine;
                strQuery += " select IM_Id, IM_BillAmt  from reference R,order_master IM  " + Environment.NewLine;
                strQuery += " where R.R_RefId = IM.IM_Id  and R.R_Type = 'PYMTO' and R.R_Id = " + PAYMENTId + " " + Environment.NewLine;
                // Grouping by R_RefId and R_RefType can give several rows for one order when the
                // payment points at the same id under different reference types. Each such row
                // then updates the same order with the same figures.
                strQuery += " group by R_RefId,R_RefType ) A left join " + Environment.NewLine;
                strQuery += " (select sum(R_Amt) RcvdAmt ,R_RefId OrderId from  reference  where  R_Type = 'PYMTO' and R_Flag ='PAYMENT' and R_RefType = 'O'   ";
                if (Flag == "Delete")
                {
                    strQuery += " and R_Id != " + PAYMENTId + "";
                }
                strQuery += "  group by R_RefId,R_RefType ) " + Environment.NewLine;
                strQuery += " B on A.IM_Id = B.OrderId " + Environment.NewLine;
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                MySqlDataAdapter obj = new MySqlDataAdapter(strQuery, cn);
                obj.Fill(dt);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    double BillAmt = 0; double RcvdAmt = 0;
                    long OrderId = long.Parse(dt.Rows[i]["IM_Id"].ToString());
                    // IM_BillAmt here is the due figure written by the Update_Advance family,
                    // after commission and expenses.
                    BillAmt = double.Parse(dt.Rows[i]["IM_BillAMt"].ToString());
                    if (dt.Rows[i]["RcvdAmt"].ToString() != null)
                    {
                        if (dt.Rows[i]["RcvdAMt"].ToString() != "")
                        {
                            RcvdAmt = double.Parse(dt.Rows[i]["RcvdAmt"].ToString());
                        }
                    }
                    string ClearBal = "F";
                    if (Flag == "New")
                    {
                        // Example: IM_BillAmt 7500 with 7500 paid gives "T"; with 7000 paid it
                        // gives "F".
                        if (BillAmt <= RcvdAmt)
                        {
                            ClearBal = "T";
                        }
                        else if (BillAmt == 0)
                        {
                            ClearBal = "T";
                        }                        
                    }

                    strQuery = "update order_master set IM_RMClear = '" + ClearBal + "',IM_GrAmt = " + RcvdAmt + " where IM_Id = " + OrderId + " ";
                    MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Marks R_Clear on the reference rows that this payment settles; Save_Payment uses it when
        /// Extra3 is D or R. The payment's PYMTO rows point at their targets through R_RefId and
        /// R_RefType. Each target's R_Amt is compared with the total of all PAYMENT-flagged PYMTO
        /// rows pointing at the same id and type, minus this payment in "Delete" mode.
        /// </summary>
        public void Clear_Order_Again_Payment_reference(long PAYMENTId, string Flag)
        {
            try
            {
                string strQuery;
                strQuery = " ";
                strQuery += "   select * from (  " + Environment.NewLine;
                strQuery += "  select P.R_Id, P.R_Amt,P.R_Type  " + Environment.NewLine;
                strQuery += "  from reference R,reference P   " + Environment.NewLine;
                // The self-join matches a payment row to its target by both id and type, so two
                // targets sharing an id but not a type stay apart.
                strQuery += "  where R.R_RefId = P.R_Id  and R.R_RefType = P.R_Type  " + Environment.NewLine;
                strQuery += "  and R.R_Type = 'PYMTO' and R.R_Id = " + PAYMENTId + "    " + Environment.NewLine;
                strQuery += "  group by R.R_RefId ,R.R_RefType) A  " + Environment.NewLine;
                strQuery += "  left join  " + Environment.NewLine;
                strQuery += "  (select sum(R_Amt) RcvdAmt ,R_RefId RefId,R_RefType RefType " + Environment.NewLine;
                strQuery += "  from  reference   where  R_Type = 'PYMTO' and R_Flag ='PAYMENT'   " + Environment.NewLine;
                if (Flag == "Delete")
                {
                    strQuery += "  and R_Id != " + PAYMENTId + " " + Environment.NewLine;
                }
                strQuery += "  group by R_RefId ,R_RefType)  " + Environment.NewLine;
                // Joining on both id and type keeps amounts paid against one document type from
                // counting toward another with the same id.
                strQuery += "  B on A.R_Id = B.RefId   and A.R_Type = B.RefType " + Environment.NewLine;
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                MySqlDataAdapter obj = new MySqlDataAdapter(strQuery, cn);
                obj.Fill(dt);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    double BillAmt = 0; double RcvdAmt = 0;
                    string RefType = "F";
                    long R_Id = long.Parse(dt.Rows[i]["R_Id"].ToString());
                    BillAmt = double.Parse(dt.Rows[i]["R_Amt"].ToString());
                    if (dt.Rows[i]["RcvdAmt"].ToString() != null)
                    {
                        if (dt.Rows[i]["RcvdAMt"].ToString() != "")
                        {
                            RcvdAmt = double.Parse(dt.Rows[i]["RcvdAmt"].ToString());
                        }
                    }
                    RefType = dt.Rows[i]["R_Type"].ToString();
                    string ClearBal = "F";
                    if (Flag == "New")
                    {
                        // Example: a target of 1000 with 600 paid stays "F"; a later payment
                        // bringing the total to 1000 makes it "T".
                        if (BillAmt <= RcvdAmt)
                        {
                            ClearBal = "T";
                        }
                        else if (BillAmt == 0)
                        {
                            ClearBal = "T";
                        }
                    }

                    // The update matches on R_Id and R_Type alone, so every reference row of that
                    // document and type receives the flag.
                    strQuery = "update reference set R_Clear = '" + ClearBal + "' where R_Id = " + R_Id + " and R_Type = @RefType";
                    MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                    cmd.Parameters.AddWithValue("@RefType", RefType);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Sets V_onAccAmt on voucher VId of entry type strType to the part of its amount not
        /// allocated by reference rows of type RefType. The column is first reset to 0 and is then
        /// written only when the remainder is positive. Example: V_Amt 5000 with 3200 referenced
        /// gives 1800. With 5000 or more referenced, the having clause drops the row and the value
        /// stays 0.
        /// </summary>
        public void Update_OnAccount_RCPTPYMT(long VId, string strType, string RefType)
        {
            try
            {
                string strQuery;
                strQuery = "";
                // ifnull treats a voucher with no reference rows as wholly unallocated, so its
                // full amount becomes the on-account figure.
                strQuery += " select  (A.V_Amt - (ifnull(B.RefAmt,0))  ) OnAccAmt ,V_Id,V_EntryType from ( " + Environment.NewLine;
                strQuery += " select * from vouchers_advance where V_EntryType = @EntryType and V_Id = " + VId + " group by V_Id)  A " + Environment.NewLine;
                strQuery += " left join " + Environment.NewLine;
                strQuery += " (select sum(R_Amt) RefAmt,R_Id from reference where R_Type = @RefType  and R_Id = " + VId + " group by R_Id) B on A.V_Id = B.R_Id " + Environment.NewLine;
                strQuery += " having (OnAccAmt > 0) " + Environment.NewLine + "";
                DataTable dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter obj = new MySqlDataAdapter(strQuery, cn);
                obj.SelectCommand.Parameters.AddWithValue("@EntryType", strType);
                obj.SelectCommand.Parameters.AddWithValue("@RefType", RefType);
                obj.Fill(dt);
                // The reset runs on every call, so an earlier positive figure does not survive
                // once the allocations cover the amount.
                string UpdateQry = " update vouchers_advance set V_onAccAmt = 0 where V_EntryType = @EntryType  and V_Id= " + VId + "  ";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(UpdateQry, cn);
                cmd.Parameters.AddWithValue("@EntryType", strType);
                cmd.ExecuteNonQuery();
                // Update OnAccount Amount
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string V_Id = "";
                    // The value read into V_Id is the OnAccAmt figure from the select, written
                    // straight into the update.
                    V_Id = dt.Rows[i]["OnAccAmt"].ToString();
                    UpdateQry = " update vouchers_advance set V_onAccAmt = " + V_Id + " where V_EntryType = @EntryType ";
                    UpdateQry += " and V_Id= " + VId + " ";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd1 = new MySqlCommand(UpdateQry, cn);
                    cmd1.Parameters.AddWithValue("@EntryType", strType);
                    cmd1.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "-- ID Generate --"

        /// <summary>
        /// Builds a voucher id from the machine, the record id and the year. yy is 1 followed by
        /// the machine id, and the record part takes MasterIdDigits digits from the company INI
        /// (default 5). MyYear is then placed in front as text. Example with MacId 3, RecId 42, 5
        /// digits and a MyYear of 24: yy 103, 103 * 100000 + 42 = 10300042, final id 2410300042.
        /// </summary>
        public long GetId(string Flag, long RecId)
        {
            try
            {
                long Id;
                int yy = 0;
                int MacId = oGlobal.MacId;
                // A single-digit machine id gets a "0" pad, so 3 becomes 103 and 9 becomes 109.
                // MacId 10 and above get no pad, so 12 becomes 112.
                if (MacId < 10)
                    yy = int.Parse("10" + MacId.ToString());
                else
                    yy = int.Parse("1" + MacId.ToString());

                // This product with a fixed 10000000 multiplier is replaced by the configurable
                // computation that follows.
                Id = (yy * 10000000) + RecId;

                int IdDigits = Convert.ToInt32(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                // Math.Pow returns a double, and 10 to the power 5 converts exactly to 100000. A
                // RecId of 100000 or more with 5 digits adds into the yy part, as in 103 * 100000
                // + 100000 = 10400000.
                long TenPowVal = Convert.ToInt64(Math.Pow(10, IdDigits));
                Id = (yy * TenPowVal) + RecId;
                string varId = objCmp.MyYear.ToString() + Id.ToString();
                // long.Parse throws when the joined text exceeds a long's range, and the catch
                // turns that into 0.
                Id = long.Parse(varId);

                return Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns the next record number for this machine: the largest V_RecId among its
        /// vouchers_advance rows plus one, or 1 when it has none. The maximum is parsed as an int,
        /// so a stored value beyond int range throws and the method returns 0.
        /// </summary>
        public long GetRecId()
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                int id = 0;
                MySqlCommand cmd = new MySqlCommand("select max(V_RecId) from vouchers_advance where V_MacId=" + oGlobal.MacId, cn);

                MySqlDataReader dr = cmd.ExecuteReader();
                // max() always yields one row, so Read succeeds; a machine with no rows gives
                // DBNull.
                dr.Read();
                if (dr.GetValue(0) is DBNull)
                {
                    id = 1;
                }
                else
                {
                    id = int.Parse(dr.GetValue(0).ToString());
                    id++;
                }
                dr.Close();

                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns the next voucher number for type StrType in the current year: the largest
        /// V_VchNo plus one, 1 when none exists, and 0 when the query fails. Numbering restarts
        /// each year because V_Year is part of the filter.
        /// </summary>
        public int GetVchNo(string StrType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int id = 0;
                string strCmd = "select max(V_VchNo) from vouchers_advance where V_Type=@Type and V_Year = '" + objCmp.CurrentYear + "'";
                MySqlCommand cmd = new MySqlCommand(strCmd, cn);
                cmd.Parameters.AddWithValue("@Type", StrType);

                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    if (dr.GetValue(0) is DBNull)
                    {
                        id = 1;
                    }
                    else
                    {
                        id = int.Parse(dr.GetValue(0).ToString());
                        id++;
                    }
                }
                dr.Close();

                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// Formats a voucher number with the custom numeric format from the company INI, "00000" by
        /// default. 42 becomes "00042" and 123456 stays "123456", since zero placeholders pad but
        /// never cut digits. Returns null if the format cannot be applied.
        /// </summary>
        public string GetVoucherNumber(long no)
        {
            try
            {
                string strFormat = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "VoucherNo", "00000");
                string strInvoiceNo = no.ToString(strFormat);
                return strInvoiceNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Fills dt with vouchers_advance rows joined to their vehicle, plus order columns and both
        /// account names, ordered by date and voucher number. An EditId above 0 selects that one
        /// voucher and skips the date range. Otherwise a FromDate of 0001-01-01, the DateTime
        /// default, means no date filter. Unlike ReadALL_Advance, it never limits by financial
        /// year.
        /// </summary>
        public void ReadALL_Advance_TP(Filter ObjInvoiceFilter, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                // The dates are written as yyyy-MM-dd text for the between clause, which includes
                // both ends.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string strSql = "";
                strSql += " select * from ( " + Environment.NewLine;
                strSql += " SELECT A.*,V.V_No Vehice  " + Environment.NewLine;
                // The inner join with vehicle drops any voucher whose V_vehicleId has no vehicle
                // row.
                strSql += " FROM vouchers_advance A, vehicle V   " + Environment.NewLine;
                strSql += " where  A.V_vehicleId = V.V_Id " + Environment.NewLine;

                if (ObjInvoiceFilter.EditId > 0)
                {
                    strSql += " And A.V_Id = " + ObjInvoiceFilter.EditId + " ";
                }
                else
                {
                    if (FromDate != "0001-01-01")
                    {
                        strSql += " And A.V_Date BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                    }
                }


                if (ObjInvoiceFilter.TransportId > 0)
                {
                    strSql += " And A.V_vehicleId = " + ObjInvoiceFilter.TransportId + " ";
                }

                // OrderId 1 selects every voucher with an order id above 1; any other value,
                // including 0, must match exactly.
                if (ObjInvoiceFilter.OrderId == 1)
                {
                    strSql += " And A.V_OrderId > 1 ";
                }
                else
                {
                    strSql += " And A.V_OrderId = " + ObjInvoiceFilter.OrderId + " ";
                }

                // Both parameters are bound below in every case, but the clauses use them only
                // when the filter strings are non-empty.
                if ((ObjInvoiceFilter.Type != null) && (ObjInvoiceFilter.Type.Length > 0))
                {
                    strSql += " And A.V_EntryType = @EntryType ";
                }
                if ((ObjInvoiceFilter.InvType != null) && (ObjInvoiceFilter.InvType.Length > 0))
                {
                    strSql += " And A.V_Type = @InvType ";
                }

                strSql += " ) A  " + Environment.NewLine;
                strSql += " left join " + Environment.NewLine;
                // The left joins keep vouchers without an order or account; the two account_master
                // copies supply the names for V_AccId and V_Acc2Id.
                strSql += " (select *  from order_master ) O on A.V_OrderId = O.IM_Id" + Environment.NewLine;
                strSql += " left join " + Environment.NewLine;
                strSql += " (select AM_AccId AccId,AM_AccName AccName from account_master ) AM on A.V_AccId = AM.AccId " + Environment.NewLine;
                strSql += " left join " + Environment.NewLine;
                strSql += " (select AM_AccId Acc2Id,AM_AccName Acc2Name from account_master ) AM1 on A.V_Acc2Id = AM1.Acc2Id " + Environment.NewLine;
                strSql += " Order By A.V_Date,A.V_VchNo ";
                // The ref parameter lets the caller's table be replaced by this new one rather
                // than cleared.
                dt = new DataTable();
                MySqlDataAdapter obj = new MySqlDataAdapter(strSql, cn);
                obj.SelectCommand.Parameters.AddWithValue("@EntryType", ObjInvoiceFilter.Type);
                obj.SelectCommand.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                obj.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same query as ReadALL_Advance_TP with one addition: when the requested range lies wholly
        /// inside Company.FromDate to Company.ToDate, rows are also limited to the current V_Year.
        /// </summary>
        public void ReadALL_Advance(Filter ObjInvoiceFilter, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);

                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string strSql = "";
                strSql += " select * from ( " + Environment.NewLine;
                strSql += " SELECT A.*,V.V_No Vehice  " + Environment.NewLine;
                strSql += " FROM vouchers_advance A, vehicle V   " + Environment.NewLine;
                strSql += " where  A.V_vehicleId = V.V_Id " + Environment.NewLine;

                if (ObjInvoiceFilter.EditId > 0)
                {
                    strSql += " And A.V_Id = " + ObjInvoiceFilter.EditId + " ";
                }
                else
                {
                    if (FromDate != "0001-01-01")
                    {
                        // Example: a range inside the company's year adds the year filter, while a
                        // range starting before Company.FromDate searches all years by date alone.
                        if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                        {
                            strSql += " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strSql += " And A.V_Date BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                    }
                }


                if (ObjInvoiceFilter.TransportId > 0)
                {
                    strSql += " And A.V_vehicleId = " + ObjInvoiceFilter.TransportId + " ";
                }

                if (ObjInvoiceFilter.OrderId == 1)
                {
                    strSql += " And A.V_OrderId > 1 ";
                }
                else
                {
                    strSql += " And A.V_OrderId = " + ObjInvoiceFilter.OrderId + " ";
                }
               
                if ((ObjInvoiceFilter.Type != null) && (ObjInvoiceFilter.Type.Length > 0))
                {
                    strSql += " And A.V_EntryType = @EntryType ";
                }
                if ((ObjInvoiceFilter.InvType != null) && (ObjInvoiceFilter.InvType.Length > 0))
                {
                    strSql += " And A.V_Type = @InvType ";
                }
               
                strSql += " ) A  " + Environment.NewLine;
                strSql += " left join " + Environment.NewLine;
                strSql += " (select *  from order_master ) O on A.V_OrderId = O.IM_Id" + Environment.NewLine;
                strSql += " left join " + Environment.NewLine;
                strSql += " (select AM_AccId AccId,AM_AccName AccName from account_master ) AM on A.V_AccId = AM.AccId " + Environment.NewLine;
                strSql += " left join " + Environment.NewLine;
                strSql += " (select AM_AccId Acc2Id,AM_AccName Acc2Name from account_master ) AM1 on A.V_Acc2Id = AM1.Acc2Id " + Environment.NewLine;
                strSql += " Order By A.V_Date,A.V_VchNo ";
                dt = new DataTable();
                MySqlDataAdapter obj = new MySqlDataAdapter(strSql, cn);
                obj.SelectCommand.Parameters.AddWithValue("@EntryType", ObjInvoiceFilter.Type);
                obj.SelectCommand.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                obj.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills dt with vouchers_advance rows and the names of both accounts, ordered by date and
        /// voucher number. The inner joins to account_master mean a row appears only when both
        /// V_AccId and V_Acc2Id match an account. The only filters are EditId, the date range with
        /// its optional year limit, and CustId against V_Acc2Id.
        /// </summary>
        public void ReadALL_Advance_MDS(Filter ObjInvoiceFilter, ref DataTable dt)
        {
            try
            {
                
                cn = objCmp.ConnectForReader(3);

                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string strSql = "";
                
                strSql += " SELECT A.*,AM.AM_AccName AccName,AM2.AM_AccName Acc2Name   " + Environment.NewLine;
                strSql += " FROM vouchers_advance A, account_master AM, account_master AM2  " + Environment.NewLine;
                strSql += " where  A.V_AccId = AM.AM_AccId and   A.V_Acc2Id = AM2.AM_AccId " + Environment.NewLine;

                if (ObjInvoiceFilter.EditId > 0)
                {
                    strSql += " And A.V_Id = " + ObjInvoiceFilter.EditId + " ";
                }
                else
                {
                    if (FromDate != "0001-01-01")
                    {
                        if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                        {
                            strSql += " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strSql += " And A.V_Date BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                    }
                }
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strSql += " And A.V_Acc2Id = " + ObjInvoiceFilter.CustId + " ";
                }
                
                strSql += " Order By A.V_Date,A.V_VchNo ";
                dt = new DataTable();
                MySqlDataAdapter obj = new MySqlDataAdapter(strSql, cn);
                obj.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the vouchers_advance row with this id, whatever its type. No vouchers lines or
        /// order figures are touched, and Save_MDS posts none.
        /// </summary>
        public void Delete_AdvancePayment_MDS(long ExpenseId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                strSql = " Delete from vouchers_advance where V_Id = " + ExpenseId + "";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes an order advance: its vouchers_advance row of the given type and its vouchers
        /// lines of type Advance, as one batch of two statements. It then recomputes the order
        /// through Update_Advance so the removed amount leaves the order totals.
        /// </summary>
        public void Delete_AdvancePayment(long ExpenseId, long OrderId, string Type)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                strSql = " Delete from vouchers_advance where V_Id = " + ExpenseId + " and V_Type = @Type;";
                // The vouchers lines are matched on V_Type 'Advance', the voucher type
                // Save_OrderToVoucher_Payment writes.
                strSql += "  Delete from vouchers where V_Id = " + ExpenseId + " and V_Type = 'Advance';";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Type", Type);
                cmd.ExecuteNonQuery();
                // The recompute has to follow the delete; run before it, the removed row would
                // still be counted.
                Update_Advance(OrderId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes a third-party advance and its TPAdvance vouchers lines in one batch; no order
        /// figures are recomputed, which matches Save_TAdvance.
        /// </summary>
        public void Delete_TPAdvancePayment(long ExpenseId, long OrderId, string Type)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                strSql = " Delete from vouchers_advance where V_Id = " + ExpenseId + " and V_Type = @Type;";
                strSql += " Delete from vouchers where V_Id = " + ExpenseId + " and V_Type = 'TPAdvance';";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Type", Type);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void ReadALL_Receipt(Filter ObjInvoiceFilter, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string strSql = "";   
                strSql += " select * from ( " + Environment.NewLine;
                strSql += " SELECT A.* " + Environment.NewLine;
                strSql += " FROM vouchers_advance A   " + Environment.NewLine;
                strSql += " where V_EntryType = 'RECEIPT' " + Environment.NewLine;


                if (ObjInvoiceFilter.EditId > 0)
                {
                    strSql += " And A.V_Id = " + ObjInvoiceFilter.EditId + " ";
                }
                else
                {
                    if (FromDate != "0001-01-01")
                    {
                        if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                        {
                            strSql += " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strSql += " And A.V_Date BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                    }
                }
              
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strSql += " And A.V_AccId = " + ObjInvoiceFilter.CustId + " ";
                }
                if (ObjInvoiceFilter.Cust2Id > 0)
                {
                    strSql += " And A.V_Acc2Id = " + ObjInvoiceFilter.Cust2Id + " ";
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql += " And A.V_UserId = " + ObjInvoiceFilter.UserId + " ";
                }
               
                if ((ObjInvoiceFilter.strStartNum != null) && (ObjInvoiceFilter.strEndNum != null))
                {
                    if ((ObjInvoiceFilter.strStartNum != "") && (ObjInvoiceFilter.strEndNum != ""))
                    {
                        strSql += " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                    }
                }
                if ((ObjInvoiceFilter.Prefix != null) && (ObjInvoiceFilter.Prefix != ""))
                {
                    strSql += " And A.V_Prefix = @Prefix ";
                }
                if (ObjInvoiceFilter.Flag == "O")
                {
                    strSql += " And A.V_onAccAmt  > 0 and V_IsAgainBill = 'T' ";
                }
                else if (ObjInvoiceFilter.Flag == "A")
                {
                    strSql += " And A.V_onAccAmt  = 0 ";
                }
                else if (ObjInvoiceFilter.Flag == "D")
                {
                    strSql += "  and V_IsAgainBill = 'F'   ";
                }

                strSql += " ) A  " + Environment.NewLine;
                strSql += " left join " + Environment.NewLine;
                strSql += " (select AM_AccId AccId,AM_AccName AccName from account_master ) AM on A.V_AccId = AM.AccId " + Environment.NewLine;
                strSql += " left join " + Environment.NewLine;
                strSql += " (select AM_AccId Acc2Id,AM_AccName Acc2Name from account_master ) AM1 on A.V_Acc2Id = AM1.Acc2Id " + Environment.NewLine;
                strSql += "  left join  " + Environment.NewLine;  
                // Each left join picks the RCPT line with one serial number, so the columns follow
                // Save_ReceiptToVoucher: 1 is cash or bank, 2 to 5 are the extra accounts. The
                // main line, serial 9, is not joined.
                strSql += "  ( select V_Amt BankAMt ,V_Sign BankSign ,V_Id BankVId  from  vouchers V  where  V_EntryType = 'RCPT' and V_SrNo =1 ) V1  " + Environment.NewLine;
                strSql += "  on V1.BankVId =A.V_Id " + Environment.NewLine;
                strSql += "  left join  " + Environment.NewLine;  
                strSql += "  ( select V_Amt CommAMt ,V_Sign CommSign,V_Id CommVId  from  vouchers V  where V_EntryType = 'RCPT' and V_SrNo =2 ) V2 " + Environment.NewLine;
                strSql += "  on V2.CommVId =A.V_Id " + Environment.NewLine;
                strSql += "   left join  " + Environment.NewLine;  
                strSql += "  ( select V_Amt TdsAMt,V_Sign TdsSign ,V_Id TDSVId  from  vouchers V  where  V_EntryType = 'RCPT' and V_SrNo =3 ) V3 " + Environment.NewLine;
                strSql += "  on V3.TDSVId =A.V_Id " + Environment.NewLine;
                strSql += "   left join  " + Environment.NewLine;  
                strSql += "  ( select V_Amt BankC ,V_Sign BankCSign ,V_Id BankVId  from  vouchers V  where  V_EntryType = 'RCPT' and V_SrNo =4 ) V4 " + Environment.NewLine;
                strSql += "  on V4.BankVId =A.V_Id " + Environment.NewLine;
                strSql += "   left join  " + Environment.NewLine;  
                strSql += "  ( select V_Amt Others,V_Sign  OthersSign ,V_Id OthersVId  from  vouchers V  where  V_EntryType = 'RCPT' and V_SrNo =5 ) V5 " + Environment.NewLine;
                strSql += "  on V5.OthersVId =A.V_Id " + Environment.NewLine;
                strSql += " Order By A.V_Date,A.V_VchNo ";
                dt = new DataTable();
                MySqlDataAdapter obj = new MySqlDataAdapter(strSql, cn);
                // All three parameters are bound every time, even when their clauses were not
                // added.
                obj.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                obj.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                obj.SelectCommand.Parameters.AddWithValue("@Prefix", ObjInvoiceFilter.Prefix);
                obj.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void ReadALL_Payment(Filter ObjInvoiceFilter, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string strSql = "";
                strSql += " select * from ( " + Environment.NewLine;
                strSql += " SELECT A.* " + Environment.NewLine;
                strSql += " FROM vouchers_advance A   " + Environment.NewLine;
                strSql += " where V_EntryType = 'PAYMENT' " + Environment.NewLine;


                if (ObjInvoiceFilter.EditId > 0)
                {
                    strSql += " And A.V_Id = " + ObjInvoiceFilter.EditId + " ";
                }
                else
                {
                    if (FromDate != "0001-01-01")
                    {
                        if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                        {
                            strSql += " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strSql += " And A.V_Date BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                    }
                }
    
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strSql += " And A.V_AccId = " + ObjInvoiceFilter.CustId + " ";
                }
                if (ObjInvoiceFilter.Cust2Id > 0)
                {
                    strSql += " And A.V_Acc2Id = " + ObjInvoiceFilter.Cust2Id + " ";
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql += " And A.V_UserId = " + ObjInvoiceFilter.UserId + " ";
                }
              
                if ((ObjInvoiceFilter.strStartNum != null) && (ObjInvoiceFilter.strEndNum != null))
                {
                    if ((ObjInvoiceFilter.strStartNum != "") && (ObjInvoiceFilter.strEndNum != ""))
                    {
                        strSql += " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                    }
                }
                if ((ObjInvoiceFilter.Prefix != null) && (ObjInvoiceFilter.Prefix != ""))
                {
                    strSql += " And A.V_Prefix = @Prefix ";
                }
                if (ObjInvoiceFilter.Flag == "O")
                {
                    strSql += " And A.V_onAccAmt  > 0   and V_IsAgainBill = 'T' ";
                }
                else if (ObjInvoiceFilter.Flag == "A")
                {
                    strSql += " And A.V_onAccAmt  = 0 ";
                }
                else if (ObjInvoiceFilter.Flag == "D")
                {
                    strSql += "  and V_IsAgainBill = 'F'   ";
                }

                strSql += " ) A  " + Environment.NewLine;
                strSql += " left join " + Environment.NewLine;  
                strSql += " (select AM_AccId AccId,AM_AccName AccName from account_master ) AM on A.V_AccId = AM.AccId " + Environment.NewLine;
                strSql += " left join " + Environment.NewLine;  
                strSql += " (select AM_AccId Acc2Id,AM_AccName Acc2Name from account_master ) AM1 on A.V_Acc2Id = AM1.Acc2Id " + Environment.NewLine;
                strSql += "  left join  " + Environment.NewLine;  
                strSql += "  ( select V_Amt BankAMt ,V_Sign BankSign,V_Id BankVId  from  vouchers V  where  V_EntryType = 'PYMT' and V_SrNo =1 ) V1  " + Environment.NewLine;
                strSql += "  on V1.BankVId =A.V_Id " + Environment.NewLine;
                strSql += "  left join  " + Environment.NewLine;  
                strSql += "  ( select V_Amt CommAMt,V_Sign CommSign ,V_Id CommVId  from  vouchers V  where V_EntryType = 'PYMT' and V_SrNo =2 ) V2 " + Environment.NewLine;
                strSql += "  on V2.CommVId =A.V_Id " + Environment.NewLine;
                strSql += "   left join  " + Environment.NewLine;  
                strSql += "  ( select V_Amt TdsAMt,V_Sign TdsSign ,V_Id TDSVId  from  vouchers V  where  V_EntryType = 'PYMT' and V_SrNo =3 ) V3 " + Environment.NewLine;
                strSql += "  on V3.TDSVId =A.V_Id " + Environment.NewLine;
                strSql += "   left join  " + Environment.NewLine;  
                strSql += "  ( select V_Amt BankC,V_Sign BankCSign ,V_Id BankVId  from  vouchers V  where  V_EntryType = 'PYMT' and V_SrNo =4 ) V4 " + Environment.NewLine;
                strSql += "  on V4.BankVId =A.V_Id " + Environment.NewLine;
                strSql += "   left join  " + Environment.NewLine;  
                strSql += "  ( select V_Amt Others,V_Sign OthersCSign  ,V_Id OthersVId  from  vouchers V  where  V_EntryType = 'PYMT' and V_SrNo =5 ) V5 " + Environment.NewLine;
                strSql += "  on V5.OthersVId =A.V_Id " + Environment.NewLine;
                strSql += " Order By A.V_Date,A.V_VchNo ";
                dt = new DataTable();
                MySqlDataAdapter obj = new MySqlDataAdapter(strSql, cn);
                obj.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                obj.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                obj.SelectCommand.Parameters.AddWithValue("@Prefix", ObjInvoiceFilter.Prefix);
                obj.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes a receipt and undoes its effects. The vouchers_advance row goes first. The
        /// clearing flags and advance totals are then recomputed in "Delete" mode, which needs the
        /// reference rows to find the orders, so those rows are deleted only afterwards. The RCPT
        /// lines go last, with a ledger refresh for their accounts. Each step is a separate
        /// command, so a failure part way leaves the earlier steps done.
        /// </summary>
        public void Delete_Receipt(long ExpenseId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                strSql = " Delete from vouchers_advance where V_Id = " + ExpenseId + " and V_EntryType = 'RECEIPT'";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();

                Clear_Order_Again_Receipt(ExpenseId, "Delete");
                // This runs whatever the receipt's prefix; without ADVANCE reference rows it finds
                // no orders and changes nothing.
                Update_Advance_Receipt(ExpenseId, "Delete");

                strSql = "Delete from reference where R_Id=" + ExpenseId + " and R_Type='RCPTO'";
                // cn here is the connection left by the methods just called.
                MySqlCommand cmd2 = new MySqlCommand(strSql, cn);
                cmd2.ExecuteNonQuery();

                strSql = "Delete from reference_transaction where R_Id=" + ExpenseId + " and R_Type='RCPTO'";
                MySqlCommand cmd3 = new MySqlCommand(strSql, cn);
                cmd3.ExecuteNonQuery();

                Delete_FromVoucher(ExpenseId, "RCPT");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes a payment in the same order of steps as Delete_Receipt. strFlag "O" clears
        /// against orders and any other value clears against the settled reference rows;
        /// Save_Payment makes the same choice from Extra3 instead.
        /// </summary>
        public void Delete_Payment(long ExpenseId, string strFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                strSql = " Delete from vouchers_advance where V_Id = " + ExpenseId + " and V_EntryType = 'PAYMENT'";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();

                if (strFlag == "O")
                {
                    Clear_Order_Again_Payment_Order(ExpenseId, "Delete");
                }
                else
                {
                    Clear_Order_Again_Payment_reference(ExpenseId, "Delete");
                }
                // Called for every payment; without ADVANCE PYMTO rows it finds no orders and does
                // nothing.
                Update_Advance_Payment(ExpenseId, "Delete");

                strSql = "Delete from reference where R_Id=" + ExpenseId + " and R_Type='PYMTO'";
                MySqlCommand cmd2 = new MySqlCommand(strSql, cn);
                cmd2.ExecuteNonQuery();

                strSql = "Delete from reference_transaction where R_Id=" + ExpenseId + " and R_Type='PYMTO'";
                MySqlCommand cmd3 = new MySqlCommand(strSql, cn);
                cmd3.ExecuteNonQuery();

                

                Delete_FromVoucher(ExpenseId, "PYMT");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Posts a receipt to vouchers under entry type RCPT. The main line, serial 9, credits
        /// AccountId with the full amount. Up to five further lines follow for non-zero amounts:
        /// cash or bank to Acc2Id as serial 1, then accounts 2 to 5. Each line is saved as new, and
        /// its account's ledger balance is refreshed. One Voucher object is reused, so fields not
        /// reassigned for a line keep the main line's values.
        /// </summary>
        public void Save_ReceiptToVoucher(ref vouchersAdvance ObjAvouchers, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Voucher ObjVoucher = new Voucher();

                ObjVoucher.ID__V_Id = ObjAvouchers.ID__V_Id;
                ObjVoucher.MacId__V_MacId = ObjAvouchers.MacId__V_MacId;
                ObjVoucher.RecordId__V_RecId = ObjAvouchers.RecordId__V_RecId;
                ObjVoucher.UserId__V_UserId = ObjAvouchers.UserId__V_UserId;
                ObjVoucher.Year__V_Year = ObjAvouchers.Year__V_Year;
                ObjVoucher.EntryType__V_EntryType = "RCPT";
                ObjVoucher.VoucherDate__V_Date = ObjAvouchers.VoucherDate__V_Date;
                ObjVoucher.SerialNumber__V_SrNo = 9;
                ObjVoucher.AccountId__V_AccId = ObjAvouchers.AccountId__V_AccId;
                ObjVoucher.Amount__V_Amt = ObjAvouchers.Amount__V_Amt;
                ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                ObjVoucher.AmountSign__V_Sign = "C";
                ObjVoucher.VoucherType__V_Type = "Receipt";
                ObjVoucher.Prefix__V_Prefix = ObjAvouchers.Prefix__V_Prefix;
                ObjVoucher.Suffix__V_Suffix = ObjAvouchers.Suffix__V_Suffix;
                ObjVoucher.VchNo__V_VchNo = ObjAvouchers.VchNo__V_VchNo;
                ObjVoucher.VoucherNo__V_VoucherNo = ObjAvouchers.VoucherNo__V_VoucherNo;
                ObjVoucher.ChqNo__V_ChqNo = ObjAvouchers.ChqNo__V_ChqNo;
                ObjVoucher.ChqDate__V_ChqDate = ObjAvouchers.ChqDate__V_ChqDate;
                ObjVoucher.Branch__V_Branch = ObjAvouchers.Branch__V_Branch;
                ObjVoucher.DrawnOn__V_DrawnOn = ObjAvouchers.DrawnOn__V_DrawnOn;
                ObjVoucher.Remarks__V_Remarks = ObjAvouchers.Remarks__V_Remarks;
                ObjVoucher.AgentId__V_AgentId = ObjAvouchers.AgentId__V_AgentId;
                ObjVoucher.vehicleId__V_vehicleId = ObjAvouchers.vehicleId__V_vehicleId;
                ObjVoucher.From__V_From = ObjAvouchers.From__V_From;
                ObjVoucher.To__V_To = ObjAvouchers.To__V_To;
                ObjVoucher.OrderId__V_OrderId = ObjAvouchers.OrderId__V_OrderId;

                ObjVoucher.SaveFlag = "New";
                ObjVoucher.WhereCondition = "";
                AmiData ObjDataTransfer = new AmiData();
                ObjDataTransfer = ObjVoucher;
                ObjAmiDL.Save(ObjDataTransfer);
                // Update Ledger OpBal
                UpdateOP.UpdateopeningClosing_Transaction(ObjVoucher.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);

                //BANK - DEBIT --Only if value else no Bank amount
                if (ObjAvouchers.CashBankAmount != 0)
                {
                    ObjVoucher.AccountId__V_AccId = ObjAvouchers.Account2Id__V_Acc2Id;
                    ObjVoucher.SerialNumber__V_SrNo = 1;
                    ObjVoucher.AmountSign__V_Sign = "D"; //Debit
                    ObjVoucher.Amount__V_Amt = ObjAvouchers.CashBankAmount; //Native Amount
                    // A negative amount is posted as its absolute value on the other side, so -200
                    // becomes a 200 credit.
                    if (ObjVoucher.Amount__V_Amt < 0)
                    {
                        ObjVoucher.Amount__V_Amt = (ObjVoucher.Amount__V_Amt) * -1;
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    Insert_Data(ObjVoucher);
                }
                if (ObjAvouchers.Account2Amt != 0)
                {
                    ObjVoucher.AccountId__V_AccId = ObjAvouchers.Account2Id;
                    ObjVoucher.SerialNumber__V_SrNo = 2;
                    ObjVoucher.AmountSign__V_Sign = "D"; //Debit
                    ObjVoucher.Amount__V_Amt = ObjAvouchers.Account2Amt; //Native Amount
                    if (ObjVoucher.Amount__V_Amt < 0)
                    {
                        ObjVoucher.Amount__V_Amt = (ObjVoucher.Amount__V_Amt) * -1;
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    Insert_Data(ObjVoucher);
                }
                if (ObjAvouchers.Account3Amt != 0)
                {
                    ObjVoucher.AccountId__V_AccId = ObjAvouchers.Account3Id;
                    ObjVoucher.SerialNumber__V_SrNo = 3;
                    ObjVoucher.AmountSign__V_Sign = "D"; //Debit
                    ObjVoucher.Amount__V_Amt = ObjAvouchers.Account3Amt; //Native Amount
                    if (ObjVoucher.Amount__V_Amt < 0)
                    {
                        ObjVoucher.Amount__V_Amt = (ObjVoucher.Amount__V_Amt) * -1;
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    Insert_Data(ObjVoucher);
                }
                if (ObjAvouchers.Account4Amt != 0)
                {
                    ObjVoucher.AccountId__V_AccId = ObjAvouchers.Account4Id;
                    ObjVoucher.SerialNumber__V_SrNo = 4;
                    // Serial 4 starts as a credit, opposite to serials 1, 2, 3 and 5, and flips to
                    // a debit when its amount is negative.
                    ObjVoucher.AmountSign__V_Sign = "C";
                    ObjVoucher.Amount__V_Amt = ObjAvouchers.Account4Amt; //Native Amount
                    if (ObjVoucher.Amount__V_Amt < 0)
                    {
                        ObjVoucher.Amount__V_Amt = (ObjVoucher.Amount__V_Amt) * -1;
                        ObjVoucher.AmountSign__V_Sign = "D";
                    }
                    Insert_Data(ObjVoucher);
                }
                if (ObjAvouchers.Account5Amt != 0)
                {
                    ObjVoucher.AccountId__V_AccId = ObjAvouchers.Account5Id;
                    ObjVoucher.SerialNumber__V_SrNo = 5;
                    ObjVoucher.AmountSign__V_Sign = "D";  //Debit
                    ObjVoucher.Amount__V_Amt = ObjAvouchers.Account5Amt; //Native Amount
                    if (ObjVoucher.Amount__V_Amt < 0)
                    {
                        ObjVoucher.Amount__V_Amt = (ObjVoucher.Amount__V_Amt) * -1;
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    Insert_Data(ObjVoucher);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
            }
        }


        /// <summary>
        /// Mirror of Save_ReceiptToVoucher under entry type PYMT. The main serial 9 line debits
        /// AccountId with the full amount, and each non-zero extra line, serials 1 to 5, starts as
        /// a credit that flips to a debit when its amount is negative.
        /// </summary>
        public void Save_PaymentToVoucher(ref vouchersAdvance ObjAvouchers, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Voucher ObjVoucher = new Voucher();

                ObjVoucher.ID__V_Id = ObjAvouchers.ID__V_Id;
                ObjVoucher.MacId__V_MacId = ObjAvouchers.MacId__V_MacId;
                ObjVoucher.RecordId__V_RecId = ObjAvouchers.RecordId__V_RecId;
                ObjVoucher.UserId__V_UserId = ObjAvouchers.UserId__V_UserId;
                ObjVoucher.Year__V_Year = ObjAvouchers.Year__V_Year;
                ObjVoucher.EntryType__V_EntryType = "PYMT";
                ObjVoucher.VoucherDate__V_Date = ObjAvouchers.VoucherDate__V_Date;
                ObjVoucher.SerialNumber__V_SrNo = 9;
                ObjVoucher.AccountId__V_AccId = ObjAvouchers.AccountId__V_AccId;
                ObjVoucher.Amount__V_Amt = ObjAvouchers.Amount__V_Amt;
                ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                ObjVoucher.AmountSign__V_Sign = "D";
                ObjVoucher.VoucherType__V_Type = "Payment";
                ObjVoucher.Prefix__V_Prefix = ObjAvouchers.Prefix__V_Prefix;
                ObjVoucher.Suffix__V_Suffix = ObjAvouchers.Suffix__V_Suffix;
                ObjVoucher.VchNo__V_VchNo = ObjAvouchers.VchNo__V_VchNo;
                ObjVoucher.VoucherNo__V_VoucherNo = ObjAvouchers.VoucherNo__V_VoucherNo;
                ObjVoucher.ChqNo__V_ChqNo = ObjAvouchers.ChqNo__V_ChqNo;
                ObjVoucher.ChqDate__V_ChqDate = ObjAvouchers.ChqDate__V_ChqDate;
                ObjVoucher.Branch__V_Branch = ObjAvouchers.Branch__V_Branch;
                ObjVoucher.DrawnOn__V_DrawnOn = ObjAvouchers.DrawnOn__V_DrawnOn;
                ObjVoucher.Remarks__V_Remarks = ObjAvouchers.Remarks__V_Remarks;
                ObjVoucher.AgentId__V_AgentId = ObjAvouchers.AgentId__V_AgentId;
                ObjVoucher.vehicleId__V_vehicleId = ObjAvouchers.vehicleId__V_vehicleId;
                ObjVoucher.From__V_From = ObjAvouchers.From__V_From;
                ObjVoucher.To__V_To = ObjAvouchers.To__V_To;
                ObjVoucher.OrderId__V_OrderId = ObjAvouchers.OrderId__V_OrderId;

                ObjVoucher.SaveFlag = "New";
                ObjVoucher.WhereCondition = "";

                AmiData ObjDataTransfer = new AmiData();
                ObjDataTransfer = ObjVoucher;
                ObjAmiDL.Save(ObjDataTransfer);
                // Update Ledger OpBal
                UpdateOP.UpdateopeningClosing_Transaction(ObjVoucher.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);

                //BANK - CREDIT --Only if value else no Bank amount
                if (ObjAvouchers.CashBankAmount != 0)
                {
                    ObjVoucher.AccountId__V_AccId = ObjAvouchers.Account2Id__V_Acc2Id;
                    ObjVoucher.SerialNumber__V_SrNo = 1;
                    ObjVoucher.AmountSign__V_Sign = "C";
                    ObjVoucher.Amount__V_Amt = ObjAvouchers.CashBankAmount; //Native Amount
                    // Example: a cash amount of -300 is posted as a 300 debit to Acc2Id.
                    if (ObjVoucher.Amount__V_Amt < 0)
                    {
                        ObjVoucher.Amount__V_Amt = (ObjVoucher.Amount__V_Amt) * -1;
                        ObjVoucher.AmountSign__V_Sign = "D";
                    }
                    Insert_Data(ObjVoucher);
                }
                if (ObjAvouchers.Account2Amt != 0)
                {
                    ObjVoucher.AccountId__V_AccId = ObjAvouchers.Account2Id;
                    ObjVoucher.SerialNumber__V_SrNo = 2;
                    ObjVoucher.AmountSign__V_Sign = "C";
                    ObjVoucher.Amount__V_Amt = ObjAvouchers.Account2Amt; //Native Amount
                    if (ObjVoucher.Amount__V_Amt < 0)
                    {
                        ObjVoucher.Amount__V_Amt = (ObjVoucher.Amount__V_Amt) * -1;
                        ObjVoucher.AmountSign__V_Sign = "D";
                    }
                    Insert_Data(ObjVoucher);
                }
                if (ObjAvouchers.Account3Amt != 0)
                {
                    ObjVoucher.AccountId__V_AccId = ObjAvouchers.Account3Id;
                    ObjVoucher.SerialNumber__V_SrNo = 3;
                    ObjVoucher.AmountSign__V_Sign = "C";
                    ObjVoucher.Amount__V_Amt = ObjAvouchers.Account3Amt; //Native Amount
                    if (ObjVoucher.Amount__V_Amt < 0)
                    {
                        ObjVoucher.Amount__V_Amt = (ObjVoucher.Amount__V_Amt) * -1;
                        ObjVoucher.AmountSign__V_Sign = "D";
                    }
                    Insert_Data(ObjVoucher);
                }
                if (ObjAvouchers.Account4Amt != 0)
                {
                    ObjVoucher.AccountId__V_AccId = ObjAvouchers.Account4Id;
                    ObjVoucher.SerialNumber__V_SrNo = 4;
                    ObjVoucher.AmountSign__V_Sign = "C";
                    ObjVoucher.Amount__V_Amt = ObjAvouchers.Account4Amt; //Native Amount
                    if (ObjVoucher.Amount__V_Amt < 0)
                    {
                        ObjVoucher.Amount__V_Amt = (ObjVoucher.Amount__V_Amt) * -1;
                        ObjVoucher.AmountSign__V_Sign = "D";
                    }
                    Insert_Data(ObjVoucher);
                }
                if (ObjAvouchers.Account5Amt != 0)
                {
                    ObjVoucher.AccountId__V_AccId = ObjAvouchers.Account5Id;
                    ObjVoucher.SerialNumber__V_SrNo = 5;
                    ObjVoucher.AmountSign__V_Sign = "C";
                    ObjVoucher.Amount__V_Amt = ObjAvouchers.Account5Amt; //Native Amount
                    if (ObjVoucher.Amount__V_Amt < 0)
                    {
                        ObjVoucher.Amount__V_Amt = (ObjVoucher.Amount__V_Amt) * -1;
                        ObjVoucher.AmountSign__V_Sign = "D";
                    }
                    Insert_Data(ObjVoucher);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
            }
        }


        /// <summary>
        /// Saves objV as a new row and refreshes its account's ledger balance; SaveFlag is set to
        /// "New" on the caller's object itself.
        /// </summary>
        public void Insert_Data(Voucher objV)
        {
            try
            {
                AmiData ObjDataTransfer = new AmiData();

                objV.SaveFlag = "New";
                ObjDataTransfer = objV;

                ObjAmiDL.Save(ObjDataTransfer);

                UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the vouchers lines of voucher Id with entry type Flag and refreshes the ledger
        /// balance of each account they used. The accounts are read first because they cannot be
        /// found once the rows are gone. An account that appears on several lines is refreshed once
        /// per line. Errors are logged only, with no message shown.
        /// </summary>
        public void Delete_FromVoucher(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strqry;
                // in (@Flag) with one parameter matches a single entry type, the same one the
                // delete below uses.
                strqry = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in (@Flag)";
                MySqlCommand cmd = new MySqlCommand(strqry, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                // The array starts with room for 100 account ids and grows as needed.
                string[] AccId = new string[100];
                MySqlDataReader dr = cmd.ExecuteReader();
                int pp = 0;
                while (dr.Read())
                {
                    long vAccId = Convert.ToInt64(dr["V_AccId"].ToString());
                    if (pp == AccId.Length) Array.Resize(ref AccId, AccId.Length * 2);
                    AccId[pp] = vAccId.ToString();
                    pp++;
                }
                // The delete runs on a connection fetched again after reading, and the refresh
                // follows it so balances are taken without the removed lines.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd1 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType=@Flag", cn);
                cmd1.Parameters.AddWithValue("@Flag", Flag);
                cmd1.ExecuteNonQuery();
                // The loop stops at the first empty slot, which follows the last account read.
                for (int i = 0; i < AccId.Length; i++)
                {
                    if (AccId[i] != null)
                    {
                        long AcId = long.Parse(AccId[i].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(AcId, objCmp, oGlobal, ObjAmiDL);

                    }
                    else { break; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Posts a third-party advance as a TPAdvance pair for the full amount: a serial 9 debit to
        /// Acc2Id and a serial 1 credit to AccountId.
        /// </summary>
        public void Save_ThirdPartyToVoucher_Payment(ref vouchersAdvance ObjAvouchers, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Voucher ObjVoucher = new Voucher();

                ObjVoucher.ID__V_Id = ObjAvouchers.ID__V_Id;
                ObjVoucher.MacId__V_MacId = ObjAvouchers.MacId__V_MacId;
                ObjVoucher.RecordId__V_RecId = ObjAvouchers.RecordId__V_RecId;
                ObjVoucher.UserId__V_UserId = ObjAvouchers.UserId__V_UserId;
                ObjVoucher.Year__V_Year = ObjAvouchers.Year__V_Year;
                ObjVoucher.EntryType__V_EntryType = "TPAdvance";
                ObjVoucher.VoucherDate__V_Date = ObjAvouchers.VoucherDate__V_Date;
                ObjVoucher.SerialNumber__V_SrNo = 9;
                ObjVoucher.AccountId__V_AccId = ObjAvouchers.Account2Id__V_Acc2Id;
                ObjVoucher.Amount__V_Amt = ObjAvouchers.Amount__V_Amt;
                ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                ObjVoucher.AmountSign__V_Sign = "D";
                ObjVoucher.VoucherType__V_Type = "TPAdvance";
                ObjVoucher.Prefix__V_Prefix = ObjAvouchers.Prefix__V_Prefix;
                ObjVoucher.Suffix__V_Suffix = ObjAvouchers.Suffix__V_Suffix;
                ObjVoucher.VchNo__V_VchNo = ObjAvouchers.VchNo__V_VchNo;
                ObjVoucher.VoucherNo__V_VoucherNo = ObjAvouchers.VoucherNo__V_VoucherNo;
                ObjVoucher.ChqNo__V_ChqNo = ObjAvouchers.ChqNo__V_ChqNo;
                ObjVoucher.ChqDate__V_ChqDate = ObjAvouchers.ChqDate__V_ChqDate;
                ObjVoucher.Branch__V_Branch = ObjAvouchers.Branch__V_Branch;
                ObjVoucher.DrawnOn__V_DrawnOn = ObjAvouchers.DrawnOn__V_DrawnOn;
                ObjVoucher.Remarks__V_Remarks = ObjAvouchers.Remarks__V_Remarks;
                // Suffix is assigned a second time here, with the entry type, replacing the suffix
                // copied above.
                ObjVoucher.Suffix__V_Suffix = ObjAvouchers.EntryType__V_EntryType;
                ObjVoucher.vehicleId__V_vehicleId = ObjAvouchers.vehicleId__V_vehicleId;
                ObjVoucher.From__V_From = ObjAvouchers.From__V_From;
                ObjVoucher.To__V_To = ObjAvouchers.To__V_To;
                ObjVoucher.AgentId__V_AgentId = ObjAvouchers.AgentId__V_AgentId;
                ObjVoucher.OrderId__V_OrderId = ObjAvouchers.OrderId__V_OrderId;

                ObjVoucher.SaveFlag = "New";
                ObjVoucher.WhereCondition = "";

                AmiData ObjDataTransfer = new AmiData();
                ObjDataTransfer = ObjVoucher;
                ObjAmiDL.Save(ObjDataTransfer);
                // Update Ledger OpBal
                UpdateOP.UpdateopeningClosing_Transaction(ObjVoucher.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);

                ObjVoucher.AccountId__V_AccId = ObjAvouchers.AccountId__V_AccId;
                ObjVoucher.SerialNumber__V_SrNo = 1;
                ObjVoucher.AmountSign__V_Sign = "C";
                // Only account, serial and sign change for the second line, so it carries the same
                // amount and details as the first.
                Insert_Data(ObjVoucher);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
            }
        }


        /// <summary>
        /// Posts an order advance as an Advance pair: a serial 9 debit to the agent account and a
        /// serial 1 credit to AccountId, or to Acc2Id when AccountId is 0 or below. As in the
        /// third-party posting, Suffix ends up holding the entry type.
        /// </summary>
        public void Save_OrderToVoucher_Payment(ref vouchersAdvance ObjAvouchers, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Voucher ObjVoucher = new Voucher();

                ObjVoucher.ID__V_Id = ObjAvouchers.ID__V_Id;
                ObjVoucher.MacId__V_MacId = ObjAvouchers.MacId__V_MacId;
                ObjVoucher.RecordId__V_RecId = ObjAvouchers.RecordId__V_RecId;
                ObjVoucher.UserId__V_UserId = ObjAvouchers.UserId__V_UserId;
                ObjVoucher.Year__V_Year = ObjAvouchers.Year__V_Year;
                ObjVoucher.EntryType__V_EntryType = "Advance";
                ObjVoucher.VoucherDate__V_Date = ObjAvouchers.VoucherDate__V_Date;
                ObjVoucher.SerialNumber__V_SrNo = 9;
                ObjVoucher.AccountId__V_AccId = ObjAvouchers.AgentId__V_AgentId;
                ObjVoucher.Amount__V_Amt = ObjAvouchers.Amount__V_Amt;
                ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                ObjVoucher.AmountSign__V_Sign = "D";
                ObjVoucher.VoucherType__V_Type = "Advance";
                ObjVoucher.Prefix__V_Prefix = ObjAvouchers.Prefix__V_Prefix;
                ObjVoucher.Suffix__V_Suffix = ObjAvouchers.Suffix__V_Suffix;
                ObjVoucher.VchNo__V_VchNo = ObjAvouchers.VchNo__V_VchNo;
                ObjVoucher.VoucherNo__V_VoucherNo = ObjAvouchers.VoucherNo__V_VoucherNo;
                ObjVoucher.ChqNo__V_ChqNo = ObjAvouchers.ChqNo__V_ChqNo;
                ObjVoucher.ChqDate__V_ChqDate = ObjAvouchers.ChqDate__V_ChqDate;
                ObjVoucher.Branch__V_Branch = ObjAvouchers.Branch__V_Branch;
                ObjVoucher.DrawnOn__V_DrawnOn = ObjAvouchers.DrawnOn__V_DrawnOn;
                ObjVoucher.Remarks__V_Remarks = ObjAvouchers.Remarks__V_Remarks;
                ObjVoucher.Suffix__V_Suffix = ObjAvouchers.EntryType__V_EntryType;

                ObjVoucher.vehicleId__V_vehicleId = ObjAvouchers.vehicleId__V_vehicleId;
                ObjVoucher.From__V_From = ObjAvouchers.From__V_From;
                ObjVoucher.To__V_To = ObjAvouchers.To__V_To;
                ObjVoucher.AgentId__V_AgentId = ObjAvouchers.AgentId__V_AgentId;
                ObjVoucher.OrderId__V_OrderId = ObjAvouchers.OrderId__V_OrderId;

                ObjVoucher.SaveFlag = "New";
                ObjVoucher.WhereCondition = "";

                AmiData ObjDataTransfer = new AmiData();
                ObjDataTransfer = ObjVoucher;
                ObjAmiDL.Save(ObjDataTransfer);
                // Update Ledger OpBal
                UpdateOP.UpdateopeningClosing_Transaction(ObjVoucher.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                // Example: AccountId 0 with Acc2Id 57 puts the credit on account 57.
                if (ObjAvouchers.AccountId__V_AccId > 0)
                {
                    ObjVoucher.AccountId__V_AccId = ObjAvouchers.AccountId__V_AccId;
                }
                else
                {
                    ObjVoucher.AccountId__V_AccId = ObjAvouchers.Account2Id__V_Acc2Id;
                }
                ObjVoucher.SerialNumber__V_SrNo = 1;
                ObjVoucher.AmountSign__V_Sign = "C";
                Insert_Data(ObjVoucher);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
            }
        }

        /// <summary>
        /// Reverse of the payment posting: a serial 9 credit to the agent account and a serial 1
        /// debit to CustomerId for the same amount, with entry and voucher type Advance. Vehicle,
        /// route, agent and order fields are not set here, unlike in the payment version.
        /// </summary>
        public void Save_OrderToVoucher_Receipt(ref vouchersAdvance ObjAvouchers, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Voucher ObjVoucher = new Voucher();

                ObjVoucher.ID__V_Id = ObjAvouchers.ID__V_Id;
                ObjVoucher.MacId__V_MacId = ObjAvouchers.MacId__V_MacId;
                ObjVoucher.RecordId__V_RecId = ObjAvouchers.RecordId__V_RecId;
                ObjVoucher.UserId__V_UserId = ObjAvouchers.UserId__V_UserId;
                ObjVoucher.Year__V_Year = ObjAvouchers.Year__V_Year;
                ObjVoucher.EntryType__V_EntryType = "Advance";
                ObjVoucher.VoucherDate__V_Date = ObjAvouchers.VoucherDate__V_Date;
                ObjVoucher.SerialNumber__V_SrNo = 9;
                ObjVoucher.AccountId__V_AccId = ObjAvouchers.AgentId__V_AgentId;
                ObjVoucher.Amount__V_Amt = ObjAvouchers.Amount__V_Amt;
                ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                ObjVoucher.AmountSign__V_Sign = "C";
                ObjVoucher.VoucherType__V_Type = "Advance";
                ObjVoucher.Prefix__V_Prefix = ObjAvouchers.Prefix__V_Prefix;
                ObjVoucher.Suffix__V_Suffix = ObjAvouchers.Suffix__V_Suffix;
                ObjVoucher.VchNo__V_VchNo = ObjAvouchers.VchNo__V_VchNo;
                ObjVoucher.VoucherNo__V_VoucherNo = ObjAvouchers.VoucherNo__V_VoucherNo;
                ObjVoucher.ChqNo__V_ChqNo = ObjAvouchers.ChqNo__V_ChqNo;
                ObjVoucher.ChqDate__V_ChqDate = ObjAvouchers.ChqDate__V_ChqDate;
                ObjVoucher.Branch__V_Branch = ObjAvouchers.Branch__V_Branch;
                ObjVoucher.DrawnOn__V_DrawnOn = ObjAvouchers.DrawnOn__V_DrawnOn;
                ObjVoucher.Remarks__V_Remarks = ObjAvouchers.Remarks__V_Remarks;

                ObjVoucher.SaveFlag = "New";
                ObjVoucher.WhereCondition = "";

                AmiData ObjDataTransfer = new AmiData();
                ObjDataTransfer = ObjVoucher;
                ObjAmiDL.Save(ObjDataTransfer);
                // Update Ledger OpBal
                UpdateOP.UpdateopeningClosing_Transaction(ObjVoucher.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                ObjVoucher.AccountId__V_AccId = ObjAvouchers.CustomerId;
                ObjVoucher.SerialNumber__V_SrNo = 1;
                ObjVoucher.AmountSign__V_Sign = "D";
                ObjVoucher.Amount__V_Amt = ObjAvouchers.Amount__V_Amt; //Native Amount
                Insert_Data(ObjVoucher);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
            }
        }

        /// <summary>
        /// Sets V_IsAgainBill to strType for the listed ids in vouchers under entry type Flag1 and
        /// in vouchers_advance under entry type Flag2, in one batch. Ids is a comma list, and each
        /// part becomes its own parameter: numeric parts as long, others as text. Both statements
        /// share that parameter list. There is no catch here, so errors reach the caller.
        /// </summary>
        public void Update_AgainClear(string Flag1, string Flag2, string Ids, string strType)
        {
            string strQuery;
            cn = objCmp.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand("", cn);
            string[] idParts = Ids.Split(',');
            List<string> idNames = new List<string>();
            for (int i = 0; i < idParts.Length; i++)
            {
                // Example: "12, 15" gives @Id0 = 12 and @Id1 = 15 and the clause in (@Id0,@Id1).
                string idName = "@Id" + i;
                idNames.Add(idName);
                string idPart = idParts[i].Trim();
                long idValue;
                if (long.TryParse(idPart, out idValue))
                {
                    cmd.Parameters.AddWithValue(idName, idValue);
                }
                else
                {
                    cmd.Parameters.AddWithValue(idName, idPart);
                }
            }
            string idList = string.Join(",", idNames);
            strQuery = " update vouchers set V_IsAgainBill = @IsAgainBill where V_Id in (" + idList + ") and V_EntryType=@Flag1 ;";
            strQuery += "  update vouchers_advance set V_IsAgainBill = @IsAgainBill where V_Id in (" + idList + ") and V_EntryType=@Flag2 ;";
            cmd.CommandText = strQuery;
            cmd.Parameters.AddWithValue("@IsAgainBill", strType);
            cmd.Parameters.AddWithValue("@Flag1", Flag1);
            cmd.Parameters.AddWithValue("@Flag2", Flag2);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns true when any jobwork_transaction row refers to Id with reference type RefType,
        /// and false when none does. An error also returns true, so a failed check reads as "in
        /// use".
        /// </summary>
        public bool Validate_Delete_AdvanceOrder(long Id, string RefType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery;
                strQuery = "" +
                           "  select count(*) from jobwork_transaction where IT_RefId = " + Id + "   and IT_RefType = @RefType ";
                MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                cmd.Parameters.AddWithValue("@RefType", RefType);
                int K = int.Parse(cmd.ExecuteScalar().ToString());
                if (K == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

    }
}

/*
 * Handles the database side of petrol-pump and repairing jobwork bills. It writes an
 * agent-commission reference row and lists pending advance vouchers. It flips voucher flags when a
 * bill is saved or deleted, and deletes bills along with their vouchers and references before
 * recalculating the balances of the affected accounts. It also marks linked challans as commission
 * received, reads filtered bill lists with pending amounts, checks for settling references, and
 * renames items. The methods share the class fields cn, objCmp, oGlobal and ObjAmiDL, and most of
 * them set cn from objCmp.ConnectForReader before each command. All methods except
 * Read_PendingPetrollPump and Update_ItemName catch exceptions, show and log them, and return
 * normally, so their callers do not see the failure.
 */
using System;
using System.Linq;

using LorraTor;
using ABM6_Account;
using Weldano;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows;


namespace ABM6_Invoice.DataLayer                    
{
    public partial class JobworkDL                              
    {


        /// <summary>
        /// Builds a new reference record from the invoice's id, machine, record, user, year,
        /// prefix, date, customer, amount and agent, and saves it with ObjAmiDL. RefId is fixed at
        /// 0, RefType at "Z" and the sign at 'C'.
        /// </summary>
        public void Save_InvoiceToreference_ForAgentComm(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                ABM6_reference.referenceM ObjReferenceM = new ABM6_reference.referenceM(objCmp, oGlobal); 
                ObjReferenceM.Id__R_Id = ObjInvoice.Id__IM_Id;
                ObjReferenceM.MacId__R_MacId = ObjInvoice.MacId__IM_MacId;
                ObjReferenceM.RecId__R_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjReferenceM.UserId__R_UserId = ObjInvoice.UserId__IM_UserId;
                ObjReferenceM.Year__R_Year = ObjInvoice.Year__IM_Year;
                ObjReferenceM.Type__R_Type = ObjInvoice.Prefix__IM_Prefix;
                ObjReferenceM.RefId__R_RefId =0;
                ObjReferenceM.RefType__R_RefType = "Z";
                // Only for prefixes "D" and "R" can the customer reference number replace the
                // invoice number. For example, prefix "D" with CustRefNo "" falls back to
                // InvoiceNumber, while any other prefix always uses InvoiceNumber.
                if (ObjInvoice.Prefix__IM_Prefix == "D" || ObjInvoice.Prefix__IM_Prefix == "R")
                {
                    if (ObjInvoice.CustRefNo__IM_CustRefNo != null && ObjInvoice.CustRefNo__IM_CustRefNo != "")
                    {
                        ObjReferenceM.No__R_No = ObjInvoice.CustRefNo__IM_CustRefNo;
                    }
                    else 
                        ObjReferenceM.No__R_No = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                }
                else
                    ObjReferenceM.No__R_No = ObjInvoice.InvoiceNumber__IM_InvoiceNo;

                ObjReferenceM.Date__R_Date = ObjInvoice.Date__IM_Date;
                ObjReferenceM.AccId__R_AccId = ObjInvoice.CustomerId__IM_CustId;
                ObjReferenceM.Amount__R_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                // The amount in words comes from the amount just copied over, so the two fields
                // always agree.
                ObjReferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjReferenceM.Amount__R_Amt, "");
                ObjReferenceM.Sign__R_Sign = 'C';
                // The reference stays open ("F") while the bill exceeds the amount received. For
                // example, bill 1000 with 400 received gives "F", and received 1000 or more gives
                // "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjReferenceM.Clear__R_Clear = "F";
                }
                else
                    ObjReferenceM.Clear__R_Clear = "T";

                ObjReferenceM.ManualClear__R_ManualClear = "F";

                ObjReferenceM.AgentId__R_AgentId = ObjInvoice.AgentId__IM_AgentId;

                // The record is always saved with the "New" flag and an empty WhereCondition,
                // whatever value the caller passes in SaveFlag.
                ObjReferenceM.SaveFlag = "New";
                ObjReferenceM.WhereCondition = "";
                AmiData saveObj = new AmiData();

                // referenceM converts to AmiData, so Save receives the reference record itself and
                // the empty AmiData created on the line above is replaced.
                saveObj = ObjReferenceM;
                ObjAmiDL.Save(saveObj);                
            }
            catch (Exception ex)
            {
                // The message combines the class name, the method name, the exception text and its
                // source. It is shown in a box and written to the exception log, and the exception
                // is not rethrown.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills dt with the advance vouchers for account CustId (matched on V_AccId, the
        /// petrol-pump account) whose V_Flag is not 'T'. It unions two sources: order-linked "AP"
        /// vouchers, which carry agent, customer, trailer and order columns, and vehicle-linked
        /// "TP" vouchers. When EditId is positive, vouchers referenced by that jobwork's
        /// transaction rows are also included even if already flagged, so an edited bill still
        /// lists its own vouchers. This method has no try/catch.
        /// </summary>
        public void Read_PendingPetrollPump(ref DataTable dt, long CustId, long EditId)
        {
            cn = objCmp.ConnectForReader(3);
            string strsql =" ";
            strsql = strsql + "   select V.*,T.V_No TrailorNo,P.AM_AccName PetrolPumpmA,A.AM_AccName AgentName,AM.AM_AccName CustName  , " + Environment.NewLine;
            strsql = strsql + "   IM.IM_Note2, IM.IM_CustId,IM.IM_Note3,IM.IM_From,IM.IM_DeliveryAt,IM.IM_InvoiceNo,IM.IM_Date " + Environment.NewLine;
            strsql = strsql + " from vouchers_advance V,order_master IM,account_master P,account_master A,account_master AM,vehicle T  " + Environment.NewLine;
            strsql = strsql + " where  V.V_OrderId = IM.IM_Id and V.V_AccId = P.AM_AccId and IM.IM_AgentId = A.AM_AccId  and IM.IM_TransportId = T.V_Id    and IM.IM_CustId = AM.AM_AccId  " + Environment.NewLine;
            // Only the two petrol-pump entry types of "AP" advances qualify in the first half.
            strsql = strsql + " and V_EntryType in ('3.PETROL PUMP DIESEL','4.PETROL PUMP CASH') and V.V_Type in ('AP') " + Environment.NewLine;
            strsql = strsql + " and V.V_AccId =" + CustId + " " + Environment.NewLine;
            // The parenthesis opened here is closed after the optional OR, which keeps the EditId
            // branch grouped with the flag test. Without it, the OR would bypass the account and
            // type filters.
            strsql = strsql + " and  (   V_Flag != 'T'   " + Environment.NewLine;
            if (EditId > 0)
            {
                strsql = strsql + "  or V.V_Id in (select IT_RefId from jobwork_transaction where IT_Id = " + EditId + " ) " + Environment.NewLine;
            }
            strsql += " )";

            strsql = strsql + "  union " + Environment.NewLine;

            // The second half supplies literal blanks and a 0 for the order columns so that both
            // halves of the UNION have the same column list.
            strsql = strsql + "  select V.*,T.V_No TrailorNo,P.AM_AccName PetrolPumpmA,'' AgentName ,AM.AM_AccName CustName , " + Environment.NewLine;
            strsql = strsql + "  '' IM_Note2,0 IM_CustId,''IM_Note3,''IM_From,'' IM_DeliveryAt,'' IM_InvoiceNo,'' IM_Date " + Environment.NewLine;
            strsql = strsql + " from vouchers_advance V ,vehicle T ,account_master P,account_master AM " + Environment.NewLine;
            // For "TP" vouchers the customer comes from V_Acc2Id, and the vehicle is joined
            // directly instead of through an order.
            strsql = strsql + " where V.V_Type = 'TP' and T.V_Id = V.V_vehicleId  and V.V_AccId = P.AM_AccId and V.V_Acc2Id = AM.AM_AccId " + Environment.NewLine;
            strsql = strsql + " and V.V_AccId =" + CustId + " " + Environment.NewLine;
            strsql = strsql + " and  (   V.V_Flag != 'T'   " + Environment.NewLine;
            if (EditId > 0)
            {
                strsql = strsql + "  or V.V_Id in (select IT_RefId from jobwork_transaction where IT_Id = " + EditId + " ) " + Environment.NewLine;
            }
            strsql += " )";
            // This ORDER BY sorts the combined UNION result by voucher date, then voucher number.
            strsql += " Order By V_Date, V_VchNo ";

            // A new table is assigned to the ref parameter, so the caller receives fresh rows
            // rather than rows appended to its old table.
            dt = new DataTable();
            MySqlDataAdapter Ad = new MySqlDataAdapter(strsql, cn);
            Ad.Fill(dt);
        }

        /// <summary>
        /// For each transaction row of jobwork Id, sets V_Flag on the advance voucher whose V_Id
        /// and V_Type match IT_RefId and IT_RefType. StrFlag "New" sets 'T', which hides the
        /// voucher from Read_PendingPetrollPump. Any other value, such as "Delete", sets 'F' and
        /// returns the voucher to the pending list.
        /// </summary>
        public void UpdateId_Invoice(long Id, string StrFlag)
        {
            try
            {
                string strsql = " select * from jobwork_transaction where IT_Id = "+Id+" ";

                cn = objCmp.ConnectForReader();
                MySqlDataAdapter Ad = new MySqlDataAdapter(strsql, cn);
                DataTable dt = new DataTable();
                Ad.Fill(dt);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string RefId = dt.Rows[i]["IT_RefId"].ToString();
                    string RefType = dt.Rows[i]["IT_RefType"].ToString();
                    // 'T' is the default; only an exact "New" keeps it.
                    strsql = " update vouchers_advance set V_Flag = 'T' where V_Id = @RefId and V_Type = @RefType";
                    if (StrFlag != "New")
                    {
                        strsql = " update vouchers_advance set V_Flag = 'F' where V_Id = @RefId and V_Type = @RefType";
                    }
                    // Each update gets its own connection from objCmp.
                    cn = objCmp.ConnectForReader();
                    MySqlCommand cmd = new MySqlCommand(strsql, cn);
                    cmd.Parameters.AddWithValue("@RefId", RefId);
                    cmd.Parameters.AddWithValue("@RefType", RefType);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }               

        }

        /// <summary>
        /// Deletes a petrol-pump bill in a fixed order. It first releases the advance vouchers,
        /// then deletes the master and transaction rows. It reads the accounts of the matching
        /// "DIESEL" vouchers, deletes those vouchers and the type-"D" reference, and finally
        /// recalculates the balance of each account it read. It returns 0 both on success and after
        /// a caught error.
        /// </summary>
        public int DeleteInvoice_ForPetrolPump(long Id)
        {
            try
            {
                // This must run before jobwork_transaction is deleted below, because it reads
                // those rows to find which vouchers to release.
                UpdateId_Invoice(Id, "Delete");

                cn = objCmp.ConnectForReader();

                MySqlCommand cmd1 = new MySqlCommand("delete from jobwork_master  where IM_Id=" + Id, cn);
                cmd1.ExecuteNonQuery();

                cn = objCmp.ConnectForReader();
                MySqlCommand cmd2 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                cmd2.ExecuteNonQuery();

                cn = objCmp.ConnectForReader();
                // The voucher accounts are read before the vouchers are deleted, so that their
                // balances can still be recalculated afterwards.
                string strsql = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P') and V_Type='DIESEL' ";
                MySqlCommand cmd3 = new MySqlCommand(strsql, cn);
                // The array holds at most ten account ids. It is filled from index 0 in read
                // order, so the first null slot marks the end of the list.
                string[] StrArray = new string[10];
                MySqlDataReader vdr = cmd3.ExecuteReader();
                int i = 0;
                while (vdr.Read())
                {
                    long Id1 = System.Convert.ToInt64(vdr["V_AccId"].ToString());
                    StrArray[i] = Id1.ToString();
                    i++;
                }

                vdr.Close();

                cn = objCmp.ConnectForReader();
                MySqlCommand cmd5 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_Type='DIESEL'", cn);
                cmd5.ExecuteNonQuery();

                cn = objCmp.ConnectForReader();
                MySqlCommand cmd6 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='D'", cn);
                cmd6.ExecuteNonQuery();

                // The loop stops at the first empty slot, because all ids were stored
                // contiguously.
                for (i = 0; i < StrArray.Length; i++)
                {
                    if (StrArray[i] != null)
                    {
                        long partyId = long.Parse(StrArray[i].ToString());
                        // Recalculation runs only after the deletions, so the removed vouchers no
                        // longer count toward these accounts' balances.
                        UpdateOP.UpdateopeningClosing_Transaction(partyId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                        break;
                }
                return 0;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Follows the same deletion sequence as DeleteInvoice_ForPetrolPump, but works on "REPAIR"
        /// vouchers and the type-"R" reference. No advance voucher flags are released first.
        /// </summary>
        public int DeleteInvoice_ForRepairing(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();

                MySqlCommand cmd1 = new MySqlCommand("delete from jobwork_master  where IM_Id=" + Id, cn);
                cmd1.ExecuteNonQuery();

                cn = objCmp.ConnectForReader();
                MySqlCommand cmd2 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                cmd2.ExecuteNonQuery();

                cn = objCmp.ConnectForReader();
                string strsql = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P') and V_Type='REPAIR' ";
                MySqlCommand cmd3 = new MySqlCommand(strsql, cn);
                // Holds up to ten account ids. They are filled contiguously, which lets the loop
                // below stop at the first null.
                string[] StrArray = new string[10];
                MySqlDataReader vdr = cmd3.ExecuteReader();
                int i = 0;
                while (vdr.Read())
                {
                    long Id1 = System.Convert.ToInt64(vdr["V_AccId"].ToString());
                    StrArray[i] = Id1.ToString();
                    i++;
                }

                vdr.Close();

                cn = objCmp.ConnectForReader();
                MySqlCommand cmd5 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_Type='REPAIR'", cn);
                cmd5.ExecuteNonQuery();

                cn = objCmp.ConnectForReader();
                MySqlCommand cmd6 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='R'", cn);
                cmd6.ExecuteNonQuery();

                for (i = 0; i < StrArray.Length; i++)
                {
                    if (StrArray[i] != null)
                    {
                        long partyId = long.Parse(StrArray[i].ToString());
                        // Each account read from the deleted "REPAIR" vouchers has its opening and
                        // closing totals recalculated.
                        UpdateOP.UpdateopeningClosing_Transaction(partyId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                        break;
                }
                return 0;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Turns the caller's voucher into the opposite entry on the sales account. It reverses the
        /// sign, sets the serial number and account, saves it as "New", and then recalculates the
        /// sales account's balance. The passed objV is changed in place, so the caller sees these
        /// new values afterwards.
        /// </summary>
        public void Insert_salesData(ABM6_Voucher.Voucher objV, long SalesAcId, int SrNo)
        {

            try
            {
                AmiData objAmi = new AmiData();

                objV.SaveFlag = "New";
                // Only "C" becomes "D". Any other value, including "D" or an empty sign, becomes
                // "C".
                if (objV.AmountSign__V_Sign == "C")
                {
                    objV.AmountSign__V_Sign = "D";
                }
                else
                {
                    objV.AmountSign__V_Sign = "C";
                }
                objV.SerialNumber__V_SrNo = SrNo;
                objV.AccountId__V_AccId = SalesAcId;

                objAmi = objV;
                ObjAmiDL.Save(objAmi);
                UpdateOP.UpdateopeningClosing_Transaction(SalesAcId, objCmp, oGlobal, ObjAmiDL);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Reads IM_ChallanIds from jobwork Id. With SaveFlag "New" it marks those jobwork rows as
        /// commission received under InvoiceNo. With any other flag it resets their commission
        /// flag, received mark and challan number.
        /// </summary>
        public void Previous_CommUpdate(long Id, string SaveFlag, string InvoiceNo)
        {

            try
            {
                cn = objCmp.ConnectForReader();
                string StrSql = "select * from  jobwork_master where IM_Id = " + Id;
                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                string Challans = "";
                while (dr.Read())
                {
                    // If several rows matched, the last non-empty challan list wins. A null or
                    // empty list leaves Challans as "", which skips both updates.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        Challans = dr["IM_ChallanIds"].ToString();
                    }
                }
                dr.Close();
                if (SaveFlag == "New")
                {
                    if (Challans != null && Challans.Length > 0)
                    {
                        cn = objCmp.ConnectForReader();
                        // Challans is placed directly inside IN (...), so it must already be a
                        // comma-separated id list such as "12,15".
                        StrSql = "update jobwork_master set IM_CommFlag = 'T',IM_CommRcvd = '1',IM_ChallanNo = @InvoiceNo  where IM_Id in (" + Challans + ")";
                        cmd = new MySqlCommand(StrSql, cn);
                        cmd.Parameters.AddWithValue("@InvoiceNo", InvoiceNo);
                        cmd.ExecuteNonQuery();
                    }
                }
                else
                {
                    if (Challans != null && Challans.Length > 0)
                    {
                        cn = objCmp.ConnectForReader();
                        // This is the reverse of the "New" update: flag 'F', received '0', and the
                        // challan number cleared.
                        StrSql = "update jobwork_master set IM_CommFlag = 'F',IM_CommRcvd = '0',IM_ChallanNo = ''  where IM_Id in (" + Challans + ")";
                        cmd = new MySqlCommand(StrSql, cn);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills dt with jobwork bills in the date range that pass the optional filters, adding the
        /// customer name and city. Each bill is left-joined to the sum of its "D"-type references
        /// to get PendingAmt. For example, a bill of 5000 with references of 2000 and 1000 gives
        /// 2000, and a bill with no references gives its full amount because of ifnull.
        /// </summary>
        public void ReadAll_AgentCommList_DataTable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                MySqlCommand cmdSelect = new MySqlCommand();

                string strsql;
                strsql = "";

                string FromDate, ToDate;
                // Dates are formatted as yyyy-MM-dd to form MySQL date literals. Comparing
                // date(M.IM_Date) drops the time part, so rows from any time on ToDate are
                // included.
                FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strsql = " select * , (A.IM_BillAmt- ifnull(b.RcvdAmount,0)) PendingAmt from ";
                strsql += " (select M.*, A.Am_AccName CustName , C.AD_City City  ";
                strsql += "  from jobwork_master M , account_master A,account_detail C  ";
                strsql += " where  M.IM_CustId=A.AM_AccId   and M.IM_CustId = C.AD_AccId   ";

                strsql = strsql + "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')";

                // A CustId of 0 means every customer.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strsql = strsql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    strsql = strsql + " and M.IM_Prefix = @InvType";
                    cmdSelect.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }

                // InvoiceNo only decides whether the number filter applies. The range bounds come
                // from strStartNum and strEndNum.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strsql = strsql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmdSelect.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmdSelect.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }

                // The sales-account and user filters apply only to positive ids.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strsql = strsql + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strsql = strsql + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }

                strsql += " ) A left join";

                // References are grouped per R_RefId, so each bill joins to at most one row. VchNo
                // lists all the reference numbers joined by commas.
                strsql += " (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date RcvdDate,group_concat(R_No) VchNo,R_REfId from reference where  R_RefType = 'D' group by R_RefId) b on A.IM_Id = b.R_REfId Order by A.IM_date, A.IM_InvoiceNo; ";

                cmdSelect.CommandText = strsql;
                cmdSelect.Connection = cn;
                // Building the adapter from cmdSelect carries the parameters added above along
                // with the query.
                MySqlDataAdapter Ad = new MySqlDataAdapter(cmdSelect);
                Ad.Fill(dt);
                cn.Clone();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }


        /// <summary>
        /// Works like ReadAll_AgentCommList_DataTable, but also joins the vehicle and an "R"-type
        /// reference on R_Id = IM_Id, so only bills that have such a row are listed. PendingAmt
        /// subtracts the "R"-type references summed per bill.
        /// </summary>
        public void ReadAll_RepairingBill(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                MySqlCommand cmdSelect = new MySqlCommand();

                string strsql;
                strsql = "";

                string FromDate, ToDate;
                FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strsql = " select * , (A.IM_BillAmt- ifnull(b.RcvdAmount,0)) PendingAmt from ";
                strsql += " (select M.*, A.Am_AccName CustName , C.AD_City City,V.V_No vehicleNo  ";
                strsql += "  from jobwork_master M , account_master A,account_detail C ,reference R, vehicle V ";
                strsql += " where  M.IM_CustId=A.AM_AccId   and M.IM_CustId = C.AD_AccId and M.IM_TransportId = V.V_Id   and M.IM_Id =R.R_Id and R_Type = 'R'  ";


                // A positive EditId selects that single bill and ignores the date and every other
                // filter.
                if (ObjInvoiceFilter.EditId > 0 )
                {
                    strsql = strsql + " and M.IM_Id = " + ObjInvoiceFilter.EditId + "";
                }
                else
                {
                    strsql = strsql + "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')";

                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strsql = strsql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }

                    if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                    {
                        strsql = strsql + " and M.IM_Prefix = @InvType";
                        cmdSelect.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                    }

                    // InvoiceNo is checked for null before its text is tested. The range still
                    // comes from strStartNum and strEndNum.
                    if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    {
                        strsql = strsql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                        cmdSelect.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                        cmdSelect.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                    }

                    // Cleared 'T' keeps only settled bills and 'P' keeps only unsettled ones. Any
                    // other value applies no clearance filter.
                    if (ObjInvoiceFilter.Cleared == 'T')
                    {

                        strsql += " and R.R_Clear  = 'T' ";
                    }
                    else if (ObjInvoiceFilter.Cleared == 'P')
                    {
                        strsql += " and R.R_Clear  != 'T' ";
                    }

                    if (ObjInvoiceFilter.SalesId > 0)
                    {
                        strsql = strsql + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                    }
                    if (ObjInvoiceFilter.UserId > 0)
                    {
                        strsql = strsql + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                    }

                }




                // The sort is placed before the derived table A is closed.
                strsql += " Order by M.IM_date, M.IM_InvoiceNo ) A left join";

                strsql += " (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date RcvdDate,group_concat(R_No) VchNo,R_REfId from reference where  R_RefType = 'R' group by R_RefId) b on A.IM_Id = b.R_REfId; ";

                cmdSelect.CommandText = strsql;
                cmdSelect.Connection = cn;
                MySqlDataAdapter Ad = new MySqlDataAdapter(cmdSelect);
                Ad.Fill(dt);
                cn.Clone();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }


        /// <summary>
        /// Returns true when at least one reference row has R_RefType equal to StrType and R_RefId
        /// equal to Id, meaning something has been recorded against the bill. It returns false when
        /// no such row exists or when an error is caught.
        /// </summary>
        public bool Validate_InvoiceDeleteEdit_ForPetroll(long Id, string StrType)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string strsql;
                strsql = "select count(*) from reference where R_RefType = @RefType and R_RefId = " + Id;
                MySqlCommand cmd1 = new MySqlCommand(strsql, cn);
                cmd1.Parameters.AddWithValue("@RefType", StrType);
                // COUNT(*) always yields one value, which is parsed through its text form.
                int count = int.Parse(cmd1.ExecuteScalar().ToString());
                if (count == 0)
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
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Sets the item's name, code and alias to the same string. The sale rate changes only when
        /// Rate is positive, so 0 or a negative value leaves it unchanged. There is no try/catch,
        /// so database errors reach the caller.
        /// </summary>
        public void Update_ItemName(long ItemId, string strName, double Rate)
        {
            cn = objCmp.ConnectForReader();
            string strsql = " update items set IM_ItemName = @ItemName,IM_ItemCode = @ItemName,IM_ItemAlias = @ItemName";
            if (Rate > 0)
            {
                strsql = strsql + " ,IM_SRate1 = '" + Rate + "'";
            }
            strsql = strsql + "  where IM_ItemId = " + ItemId;
            MySqlCommand cmd = new MySqlCommand(strsql, cn);
            cmd.Parameters.AddWithValue("@ItemName", strName);
            cmd.ExecuteNonQuery();
        }

    }
}

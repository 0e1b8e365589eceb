/*
 * Loads a jobwork for editing: one method reads the master record by id with worker, city and
 * sales account names. The other reads the jobwork's transaction lines, each with the metres
 * already received against it by other jobworks and by the one being edited. Both get a reader
 * connection from objCmp.ConnectForReader(0) into the shared cn field and fill definition objects
 * column by column from a MySqlDataReader. Any exception is shown in a MessageBox, written to the
 * exception log, and turned into a null return, so callers must check for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_Voucher.Defination;
using ABM6_Challan.Defination;
namespace ABM6_Invoice.DataLayer
{
    using MySql.Data.MySqlClient;

    public partial class JobworkDL
    {


        #region jobwork - BELSAREX

        /// <summary>
        /// Returns the jobwork_master row whose IM_Id equals Id, with the worker name and city from
        /// the customer account and the name of the sales account.
        /// </summary>
        public Jobwork Read_JobworkInEditDupatta_BELSAREX(long Id, long RefId)
        {
            try
            {

                // The connection is kept in the class field cn, so this method shares it with the
                // other readers of the class.
                cn = objCmp.ConnectForReader(0);

                string Query = "";

                // Created before the query runs, so if no row matches, the caller gets a Jobwork
                // with default values rather than null.
                Jobwork oInvMaster = new Jobwork();

                Query += " select M.*, A.Am_AccName WorkerName ,  C.AD_City City,D.AM_AccName SalesAcc    ";
                Query += "  from jobwork_master M, account_master A,account_detail C,account_master D   ";
                // These are inner joins, so a master row with no matching customer account,
                // account_detail row or sales account is not returned at all, and the empty object
                // above comes back.
                Query += "  where  M.IM_CustId=A.AM_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  ";
                Query += "  and  M.IM_Id = @Id ";

                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                // Id is bound as a parameter, not concatenated into the SQL text.
                MySqlDataReader dr = cmd.ExecuteReader();

                // Each row overwrites the same object, so if the joins produce several rows for
                // one id (for example, two account_detail rows for the customer), the values of
                // the last row win.
                while (dr.Read())
                {
                    #region User


                    // Numeric columns go through ToString and then Convert. A NULL column becomes
                    // an empty string, the conversion throws FormatException, and the catch block
                    // makes the whole read return null.
                    oInvMaster.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());

                    oInvMaster.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    oInvMaster.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    oInvMaster.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());

                    oInvMaster.Type__IM_Type = dr["IM_Type"].ToString();
                    oInvMaster.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    oInvMaster.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();

                    oInvMaster.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                    // A NULL date reads as DBNull, whose ToString is empty, so the empty-string
                    // test leaves Date at its default instead of throwing.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        oInvMaster.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }

                    oInvMaster.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        oInvMaster.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }

                    oInvMaster.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    oInvMaster.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        oInvMaster.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    oInvMaster.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        oInvMaster.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    oInvMaster.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    oInvMaster.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    oInvMaster.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // WorkerName and SalesAcc are the aliases given in the select list, so these
                    // lookups depend on the query text above.
                    oInvMaster.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    oInvMaster.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();

                    oInvMaster.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());


                    oInvMaster.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    oInvMaster.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    oInvMaster.CustName = dr["WorkerName"].ToString();


                    oInvMaster.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    oInvMaster.SalesAccName = dr["SalesAcc"].ToString();
                    oInvMaster.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    oInvMaster.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    oInvMaster.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    oInvMaster.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    oInvMaster.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());

                    oInvMaster.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    oInvMaster.From__IM_From = dr["IM_From"].ToString();
                    oInvMaster.To__IM_To = dr["IM_To"].ToString();
                    oInvMaster.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    oInvMaster.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    oInvMaster.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    oInvMaster.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    oInvMaster.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    oInvMaster.Rno__IM_RNo = dr["IM_Rno"].ToString();


                    oInvMaster.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    oInvMaster.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    oInvMaster.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    oInvMaster.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    oInvMaster.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    oInvMaster.Note3__IM_Note3 = dr["IM_Note3"].ToString();


                    // Totals and tax amounts are parsed to double with the current culture, while
                    // tax descriptions and percentages are kept as the raw text stored in the row.
                    oInvMaster.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    oInvMaster.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    oInvMaster.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    oInvMaster.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    oInvMaster.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    oInvMaster.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    oInvMaster.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    oInvMaster.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    oInvMaster.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    oInvMaster.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    oInvMaster.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    oInvMaster.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    oInvMaster.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    oInvMaster.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    oInvMaster.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    oInvMaster.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    oInvMaster.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    oInvMaster.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    oInvMaster.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    oInvMaster.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    oInvMaster.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    oInvMaster.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    oInvMaster.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    oInvMaster.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    oInvMaster.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    oInvMaster.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    oInvMaster.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    oInvMaster.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    oInvMaster.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    oInvMaster.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    oInvMaster.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    oInvMaster.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());

                    oInvMaster.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    oInvMaster.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());

                    oInvMaster.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    oInvMaster.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    oInvMaster.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());


                    // RefId, VoucherId and Id are read as 64-bit values, while the party and
                    // account ids above are 32-bit.
                    oInvMaster.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    oInvMaster.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    oInvMaster.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    oInvMaster.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    oInvMaster.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    oInvMaster.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    oInvMaster.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    oInvMaster.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    #endregion
                }
                // Closing the reader lets the shared connection serve the next command. The object
                // is returned even when the loop never ran.
                dr.Close();
                return oInvMaster;
            }

            catch (Exception ex)
            {
                // The message carries the runtime class name and, by reflection, this method's
                // name, so the log shows where the failure came from.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the lines of jobwork Id, each with the metres received against it. RcvdMtrs is
        /// summed from every other jobwork, excluding EditId, and CurrentMtrs from jobwork EditId
        /// alone. This lets an edit screen show what is still open without counting the document
        /// being edited twice.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_For_JobOutDupatta_Direct_BELSAREX(long Id, long EditId)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                string Query = "";

                List<JobworkTransaction> oTList = new List<JobworkTransaction>();

                // Subquery A is the lines of jobwork @Id, joined to items for the item name.
                // Because of the inner join, a line whose item is missing from items is dropped.
                Query = "  select * from ( ";

                Query += " select IT.*,I.IM_ItemName ItemName  ";
                Query += " from jobwork_transaction IT,items I ";
                Query += " where IT.IT_ItemId = I.IM_ItemId ";
                // Subquery B sums IT_Mtrs of lines with an empty IT_RefType in every jobwork
                // except @EditId, grouped by the line they point back to.
                Query += " and  IT_Id  = @Id ) A left join ";
                Query += " (select IT_RefId, IT_RmItemId,IT_Flag ,IT_Desc1,sum(IT_Mtrs) RcvdMtrs";
                Query += " from jobwork_transaction IT   where IT_RefType = '' and IT_Id != @EditId ";
                Query += " Group by IT_RefId,IT_RmItemId,IT_Flag,IT_Desc1 ) B";
                // A receiving line points back through IT_RefId to the jobwork id, IT_Flag to the
                // line's SrNo, IT_RmItemId to the item, and IT_Desc1 must be equal. A NULL Desc1
                // on either side never matches, so such a line gets no received total.
                Query += " on A.IT_Id = B.IT_RefId and A.IT_SrNo = B.IT_Flag and A.IT_ItemId = B.IT_RmItemId";
                Query += " and A.IT_Desc1= B.IT_Desc1 ";

                // Subquery C uses the same grouping but only for @EditId. For example, if line
                // IT_Id 10, SrNo 2, item 5, Desc1 X has receipts of 30 and 20 in other jobworks
                // and 15 in jobwork 12 with EditId 12, then RcvdMtrs is 50 and CurrentMtrs is 15.
                Query += " left join  (select IT_RefId, IT_RmItemId,IT_Flag ,";
                Query += " IT_Desc1,sum(IT_Mtrs) CurrentMtrs from jobwork_transaction IT";
                Query += " where IT_RefType = '' and IT_Id = @EditId Group by IT_RefId,IT_RmItemId,";
                Query += " IT_Flag,IT_Desc1 ) C on A.IT_Id = C.IT_RefId and A.IT_SrNo = C.IT_Flag ";
                Query += " and A.IT_ItemId = C.IT_RmItemId and A.IT_Desc1= C.IT_Desc1;";

                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@EditId", EditId);
                // When EditId matches no jobwork, as for a new entry with 0, B covers all receipts
                // and C matches nothing, so CurrentMtrs is NULL on every row.
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    #region ProcessIssue Transaction
                    // One object per result row. The left joins keep every line of A, and the
                    // grouping in B and C yields at most one total per line.
                    JobworkTransaction oInv = new JobworkTransaction();

                    oInv.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());

                    oInv.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    oInv.ItemName = dr["ItemName"].ToString();
                    oInv.SrNo__IT_SrNo = int.Parse(dr["IT_SrNo"].ToString());
                    oInv.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    oInv.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    oInv.Cleared__IT_Cleared = dr["IT_Cleared"].ToString();
                    oInv.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    // A line with no receipts gets NULL from the left join, which is stored as 0,
                    // so callers can subtract it from Mtrs directly.
                    if (dr["RcvdMtrs"] != null && dr["RcvdMtrs"].ToString() != "")
                    {
                        oInv.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr["RcvdMtrs"].ToString());
                    }
                    else
                    {
                        oInv.RcvdPcs__IT_RcvdPcs = 0;
                    }
                    oInv.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    oInv.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    oInv.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    oInv.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    oInv.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    oInv.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    oInv.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    oInv.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    oInv.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    oInv.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    oInv.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    oInv.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    oInv.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    oInv.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    oInv.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    oInv.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    oInv.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    oInv.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    oInv.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    oInv.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    oInv.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    oInv.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    oInv.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    oInv.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    oInv.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    oInv.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    oInv.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    oInv.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    oInv.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    oInv.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    oInv.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    oInv.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());

                    oInv.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    oInv.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    oInv.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    oInv.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        oInv.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }

                    // IT_Flag is only parsed when present, so Flag keeps its default for rows
                    // where the column is empty.
                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    {
                        oInv.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }

                    // When the edited jobwork has receipts against this line, FreeQty is
                    // overwritten with that total. Otherwise it keeps the IT_FreeQty value read
                    // above, so FreeQty means different things depending on the row.
                    if (dr["CurrentMtrs"].ToString() != "" && dr["CurrentMtrs"] != null)
                    {
                        oInv.FreeQty__IT_FreeQty = double.Parse(dr["CurrentMtrs"].ToString());
                    }

                    oInv.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                    oInv.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                    oInv.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    // Rows are added in the order MySQL returns them, since the query has no ORDER
                    // BY.
                    oTList.Add(oInv);
                    #endregion
                }
                dr.Close();
                return oTList;
            }
            catch (Exception Ex)
            {
                // The same error path as the master read: the user sees the message, it is logged,
                // and null replaces the partial list, so lines already read are discarded.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
    }
}

/*
 * Two MySQL data-access routines on PurchaseDL share the class fields cn, objCmp, ObjAmiDL,
 * LogMessage and oGlobal. The first rebuilds the 'PR' reference rows for one Id. It collects the
 * existing R_RefId values, resets R_Clear on the 'P'/'PO' rows they point at, deletes the old 'PR'
 * rows from reference and reference_transaction, then saves every list entry and its item details
 * again. The ids must be read before the deletes, or nothing would be found to reset. The second
 * builds one SELECT from the fields of an InvoiceFilter and fills the caller's DataTable. On any
 * exception, both routines show the error in a message box and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data;
using MySql.Data.MySqlClient;
using Weldano;
using LorraTor;

using System.Reflection;
using ABM6_reference;
using ABM6_Invoice;




namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Entries in ObjreferenceLst are changed in place: flag, Id, RecId, type, and the amount
        /// in words for entries with a positive amount. The return value is whatever was assigned
        /// last to lngRefId. With two entries where the second has Amount 0, it is the
        /// Update_InvoiceCleared_Flag result for that second entry. An empty list returns 0, and so
        /// does an exception, so the two cases look the same to the caller.
        /// </summary>
        public long Save_Reference_Master_Transaction_BELSAREX(ref List<referenceM> ObjreferenceLst, Int64 Id, int RecId)
        {
            try
            {

                // The count is taken once, before any rows are deleted or saved.
                int n = ObjreferenceLst.Count;
                AmiData objAmiData = new AmiData();

                cn = objCmp.ConnectForReader(0);
                String strRefCond;
                // GROUP_CONCAT turns every R_RefId of this Id's 'PR' rows into one comma-separated
                // string. For example, rows holding 12 and 15 give "12,15". The aggregate returns
                // a single row even when nothing matches, with a NULL value in that case.
                MySqlCommand cmdRef = new MySqlCommand("Select group_Concat(R_RefId) StrRefId from reference where R_Id=" + Id.ToString() + " and R_Type='PR' ", cn);
                MySqlDataReader cmdref = cmdRef.ExecuteReader();
                Int64 lngRefId = 0;
                String StrRefId = "";
                if (cmdref.HasRows == true)
                {
                    cmdref.Read();
                    // A NULL aggregate reads back as DBNull, whose ToString() is "". StrRefId
                    // therefore stays empty when there are no prior rows.
                    if (cmdref["StrRefId"].ToString() != "" && cmdref["StrRefId"] != null)
                    {
                        StrRefId = cmdref["StrRefId"].ToString();
                    }
                }
                lngRefId = 0;
                strRefCond = "";
                // This step is skipped when there were no prior 'PR' rows, so an empty IN () list
                // is never sent.
                if (StrRefId != "")
                {
                    // The R_RefId values of the 'PR' rows are matched against R_Id of 'P' and 'PO'
                    // rows. With "12,15", those rows with R_Id 12 or 15 get R_Clear = 'F' before
                    // the references are rebuilt.
                    strRefCond = strRefCond + " Update reference Set R_Clear='F' where R_Type in  ('P','PO')  and R_Id  in (" + StrRefId + ")";

                    // Each write statement takes a connection from objCmp.ConnectForReader(1) and
                    // stores it in the shared field cn, replacing the one used for the read.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd = new MySqlCommand(strRefCond, cn);
                    cmd.ExecuteNonQuery();
                }
                cn = objCmp.ConnectForReader(1);
                String StrM;
                // Deleting the old master rows first means the list replaces the stored references
                // instead of adding to them.
                StrM = "Delete from reference where R_Id=" + Id.ToString() + " and R_Type='PR' ";
                MySqlCommand cmd1 = new MySqlCommand(StrM, cn);

                cmd1.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(1);
                // The matching reference_transaction rows for the same Id and type go too, so the
                // saved item details always come from the current list.
                StrM = "Delete from reference_transaction where R_Id=" + Id.ToString() + " and R_Type='PR'  ";
                MySqlCommand cmd12 = new MySqlCommand(StrM, cn);
                cmd12.ExecuteNonQuery();
                for (int i = 0; i < n; i++)
                {
                    // The old rows are gone, so every entry is stamped with SaveFlag "New", the
                    // given Id and RecId, and type "PR" before it is saved.
                    ObjreferenceLst[i].SaveFlag = "New";
                    ObjreferenceLst[i].Id__R_Id = Id;
                    ObjreferenceLst[i].RecId__R_RecId = RecId;
                    ObjreferenceLst[i].Type__R_Type = "PR";
                    // This call runs for every entry, including those with a zero or negative
                    // amount. Its result is overwritten below when the entry is saved.
                    lngRefId = Update_InvoiceCleared_Flag(ObjreferenceLst[i]);
                   
                    // An entry with Amount__R_Amt of 0 or less is not saved, and neither are its
                    // item details. It has still been passed to Update_InvoiceCleared_Flag.
                    if (ObjreferenceLst[i].Amount__R_Amt > 0)
                    {
                        // The words field is filled just before the save, using CurrencyToWord
                        // with an empty second argument.
                        ObjreferenceLst[i].AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");
                        objAmiData = ObjreferenceLst[i];
                        // The referenceM entry is passed to ObjAmiDL.Save through an AmiData
                        // variable, and the returned value is converted to Int64.
                        lngRefId = Convert.ToInt64(ObjAmiDL.Save(objAmiData));
                        
                        // Item details are numbered from 1 within each entry, so the third detail
                        // gets SrNo 3. They receive the Id and type, but no RecId.
                        for (int j = 0; j < ObjreferenceLst[i].ItemDetail.Count; j++)
                        {
                            ObjreferenceLst[i].ItemDetail[j].SaveFlag = "New";
                            ObjreferenceLst[i].ItemDetail[j].Type__R_Type = "PR";
                            ObjreferenceLst[i].ItemDetail[j].Id__R_Id = Convert.ToInt64(Id);
                            ObjreferenceLst[i].ItemDetail[j].SrNo__R_SrNo = j + 1;
                            objAmiData = ObjreferenceLst[i].ItemDetail[j];
                            lngRefId = Convert.ToInt64(ObjAmiDL.Save(objAmiData));
                        }
                    }
                }

                // When the last saved item is a detail row, the return value is that detail's Save
                // result, not the parent entry's.
                return (lngRefId);
            }
            catch (Exception ex)
            {

                // The message reads "Err ~ <runtime type name> ~  <method name>()  :   <exception
                // message> Source : <source>", and it is both shown and logged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Rows are added to the caller's DataTable through MySqlDataAdapter.Fill, and dt is not
        /// cleared here first. Every optional filter is skipped when its field is null, empty, zero
        /// or -1, as the tests below show. Nothing is returned, and an error leaves dt as it was
        /// before the failing step.
        /// </summary>
        public void ReadAll_PurchaseList_DataTable_AfterLockdown(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {

                // The query runs on the connection from objCmp.ConnectForReader(0), held in the
                // shared field cn.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdQry = new MySqlCommand();
                String StrQry;
                // Every fragment starts with a space and most end with NewLine, so the conditions
                // stay separate words in the SQL. The few fragments without NewLine still begin
                // with a space.
                StrQry = System.Environment.NewLine;

                // These yyyy-MM-dd strings are the literals used in the date range conditions
                // further down.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string Todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                StrQry = StrQry + " select M.IM_EntryDate,M.IM_NetAmt RcvdAmount,IM_VchNo VchNo, IM_RcvdDate RcvdDate, M.IM_Id,M.IM_BillAmt,M.IM_Date,M.IM_InvNo,M.IM_CustId, M.IM_CommId AgentCommId,M.IM_AgentCommPer, " + System.Environment.NewLine;
                // PendingAmt is the bill amount less the net and GR amounts. A bill of 1000 with
                // 600 net and 100 GR leaves 300.
                StrQry = StrQry + " (IM_BillAmt - IM_NetAmt - IM_GrAmt ) PendingAmt,IM_GrNo PrNo ,IM_GrAmt PrAmt ,IM_GrDate PrDate, " + System.Environment.NewLine;
                StrQry = StrQry + " IM_CommAmt,IM_GSTApproved ,M.IM_InvoiceNo,M.IM_OrderNo,M.IM_OtherRef, M.IM_ChallanNo,M.IM_ChallanDate,IM_DeliveryAt,M.IM_AgentId,M.IM_CustRefNo,M.IM_LRNo, M.IM_LRDate, " + System.Environment.NewLine;
                StrQry = StrQry + " M.IM_AONo,M.IM_AODate,M.IM_Supp2Id, M.IM_GTotalAmt01, M.IM_GDiscAmt,M.IM_GTaxable,M.IM_GCGST,M.IM_GSGST, M.IM_GIGST, " + System.Environment.NewLine;
                StrQry = StrQry + " M.IM_GST,M.IM_Transport,M.IM_BaleNo,M.IM_NoOfBale, M.IM_CashCredit, " + System.Environment.NewLine;
                StrQry = StrQry + " M.IM_Chrg1Amt,M.IM_Chrg2Amt,M.IM_Chrg3Amt,M.IM_Chrg4Amt, M.IM_GrAmt, " + System.Environment.NewLine;
                StrQry = StrQry + " M.IM_DeliveryAt,M.IM_Remarks1,M.IM_Remarks2,M.IM_Remarks3,M.IM_RcvdChallan,M.IM_PymtDays, M.IM_OrderNo, " + System.Environment.NewLine;
                StrQry = StrQry + " M.IM_Year, W.AM_AccName WorkerName,M.IM_TaxTypeId,M.IM_RMClear,M.IM_Charges11Amt TcsAmt, " + System.Environment.NewLine;
                // InvoiceNo joins the prefix and the number with a hyphen, so prefix A and number
                // 57 give "A-57". Mtrs and Pcs are selected both under an alias and under their
                // own names.
                StrQry = StrQry + "  concat(IM_Prefix,'-',IM_InvoiceNo) InvoiceNo,IM_Mtrs Mtrs,IM_Pcs Pcs,IM_Mtrs ,IM_Pcs , " + System.Environment.NewLine;
                StrQry = StrQry + "  A.Am_AccName CustName ,B.AM_AccName AgentName,H.AM_AccName Haste, C.AD_City City" + System.Environment.NewLine;

                // These are implicit inner joins: W on IM_Supp2Id, A on IM_CustId, B on
                // IM_AgentId, H on IM_HasteId, and C on IM_CustId. A purchase row is left out if
                // any one of these ids has no matching account row.
                StrQry = StrQry + "  from purchase_master M,account_master W, account_master A, account_master B, account_master H,account_detail C " + System.Environment.NewLine;

                // purchase_transaction is joined only when an ItemId, DesignNo or Unit filter is
                // set. The same three-way test repeats for the join condition and the GROUP BY, so
                // the FROM list, the join and the grouping always agree.
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    StrQry = StrQry + " ,purchase_transaction IT " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.DesignNo != null && ObjInvoiceFilter.DesignNo.Length > 0)
                {
                    StrQry = StrQry + " ,purchase_transaction IT " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.Unit != null && ObjInvoiceFilter.Unit != "")
                {
                    StrQry = StrQry + " ,purchase_transaction IT " + System.Environment.NewLine;
                }


                StrQry = StrQry + " where  M.IM_CustId=A.AM_AccId and M.IM_Supp2Id= W.AM_AccId and M.IM_AgentId= B.Am_AccId and M.IM_HasteId= H.Am_AccId  and M.IM_CustId = C.AD_AccId   " + System.Environment.NewLine;

                if (ObjInvoiceFilter.ItemId > 0)
                {
                    StrQry = StrQry + " and M.IM_Id = IT.IT_Id " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.DesignNo != null && ObjInvoiceFilter.DesignNo.Length > 0)
                {
                    StrQry = StrQry + " and M.IM_Id = IT.IT_Id " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.Unit != null && ObjInvoiceFilter.Unit != "")
                {
                    StrQry = StrQry + " and M.IM_Id = IT.IT_Id " + System.Environment.NewLine;
                }

                // Rows with these suffix or prefix values are left out of every result.
                StrQry = StrQry + " and M.IM_Suffix not in ('PR','JR')" + System.Environment.NewLine;
                StrQry = StrQry + " and M.IM_Prefix not  in ('PR','JR','JP','J','E','AC')" + System.Environment.NewLine;

                // A null, empty or "MSME" value applies no filter. "Yes" requires AD_IGSTNo =
                // 'Yes', and any other value requires AD_IGSTNo to differ from 'Yes'.
                if (!string.IsNullOrEmpty(ObjInvoiceFilter.MSME) && ObjInvoiceFilter.MSME != "MSME")
                {
                    if (ObjInvoiceFilter.MSME == "Yes")
                    {
                        StrQry = StrQry + " and C.AD_IGSTNo ='" + ObjInvoiceFilter.MSME + "'" + System.Environment.NewLine;
                    }
                    else
                        StrQry = StrQry + " and C.AD_IGSTNo !='Yes'" + System.Environment.NewLine;
                }
                // A nonzero EditId narrows the list to that single purchase id. The other filters
                // still apply on top of it.
                if (ObjInvoiceFilter.EditId != 0)
                {
                    StrQry = StrQry + " and M.IM_Id = " + ObjInvoiceFilter.EditId + " " + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.CustId > 0)
                {
                    StrQry = StrQry + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.HasteId > 0)
                {
                    StrQry = StrQry + " and M.IM_HasteId =" + ObjInvoiceFilter.HasteId + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.ItemId > 0)
                {
                    // The IT conditions here are added under the same tests that joined
                    // purchase_transaction, so IT is always in the FROM list when it is used.
                    StrQry = StrQry + " and IT.IT_ItemId=" + ObjInvoiceFilter.ItemId + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.DesignNo != null && ObjInvoiceFilter.DesignNo.Length > 0)
                {
                    StrQry = StrQry + " and IT.IT_Desc2 = @DesignNo" + System.Environment.NewLine;
                    // Parameters go onto cmdQry before its CommandText is set at the end. Their
                    // names only have to match the placeholders in the finished string.
                    cmdQry.Parameters.AddWithValue("@DesignNo", ObjInvoiceFilter.DesignNo);
                }
                if (ObjInvoiceFilter.Unit != null && ObjInvoiceFilter.Unit != "")
                {
                    StrQry = StrQry + " and IT.IT_RateType = @Unit";
                    cmdQry.Parameters.AddWithValue("@Unit", ObjInvoiceFilter.Unit);
                }
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    StrQry = StrQry + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + System.Environment.NewLine;
                }
                // The range test depends on InvoiceNo, but its bounds come from strStartNum and
                // strEndNum. A null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    StrQry = StrQry + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + System.Environment.NewLine;
                    cmdQry.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmdQry.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    // The value is used as the LIKE pattern just as given, so any wildcards must
                    // already be in CustRefNo.
                    StrQry = StrQry + " and M.IM_CustRefNo like @CustRefNo" + System.Environment.NewLine;
                    cmdQry.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo);
                }
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    // This is a prefix match: "LR1" matches "LR123" but not "XLR1".
                    StrQry = StrQry + " and M.IM_LRNo like concat(@LRNo,'%')" + System.Environment.NewLine;
                    cmdQry.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                }
                if (ObjInvoiceFilter.OtherRefNo != null && ObjInvoiceFilter.OtherRefNo != "")
                {
                    StrQry = StrQry + " and M.IM_OtherRef = @OtherRefNo" + System.Environment.NewLine;
                    cmdQry.Parameters.AddWithValue("@OtherRefNo", ObjInvoiceFilter.OtherRefNo);
                }
                if (ObjInvoiceFilter.TaxTypeId > 0)
                {
                    // TaxTypeId is compared as a quoted literal, not as a parameter.
                    StrQry = StrQry + " and M.IM_TaxTypeId ='" + ObjInvoiceFilter.TaxTypeId + "'" + System.Environment.NewLine;
                }
                // "T" keeps rows with a commission id and "F" keeps rows without one. Any other
                // value applies no filter.
                if (ObjInvoiceFilter.CommFlag == "T")
                {
                    StrQry = StrQry + " and M.IM_CommId > 0 " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.CommFlag == "F")
                {
                    StrQry = StrQry + " and M.IM_CommId = 0 " + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.Category != null && ObjInvoiceFilter.Category.ToString() != "")
                {
                    StrQry = StrQry + " and M.IM_Category= @Category";
                    cmdQry.Parameters.AddWithValue("@Category", ObjInvoiceFilter.Category.ToString());
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    StrQry = StrQry + " and M.IM_Transport = @TransportName" + System.Environment.NewLine;
                    cmdQry.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                }
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    StrQry = StrQry + " and M.IM_Remarks3 = @GstInvoiceType" + System.Environment.NewLine;
                    cmdQry.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }
                // "Yes" and "No" test whether IM_Charges11Amt, shown as TcsAmt, is above zero or
                // equal to zero. Any other non-null value is ignored.
                if (ObjInvoiceFilter.TCSFlag != null)
                {
                    if (ObjInvoiceFilter.TCSFlag == "Yes")
                    {
                        StrQry = StrQry + " and M.IM_Charges11Amt > 0" + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.TCSFlag == "No")
                    {
                        StrQry = StrQry + " and M.IM_Charges11Amt = 0" + System.Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.GSTApproved != null && ObjInvoiceFilter.GSTApproved != "")
                {
                    StrQry = StrQry + " and M.IM_GSTApproved = @GSTApproved" + System.Environment.NewLine;
                    cmdQry.Parameters.AddWithValue("@GSTApproved", ObjInvoiceFilter.GSTApproved);
                }
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    // "L" keeps rows with no IGST and "O" keeps rows with some IGST. Any other
                    // value adds nothing.
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        StrQry = StrQry + " and M.IM_GIGST = 0" + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        StrQry = StrQry + " and M.IM_GIGST > 0" + System.Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    // The literal text "null" is a marker meaning rows whose field is a single
                    // space. Any other text is matched exactly through a parameter. The same rule
                    // applies to City and AccSubType below.
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        StrQry = StrQry + " and M.IM_DeliveryAt   = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        StrQry = StrQry + " and M.IM_DeliveryAt = @DeliveryAt" + System.Environment.NewLine;
                        cmdQry.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                    }
                }
                if (ObjInvoiceFilter.JobNo != null && ObjInvoiceFilter.JobNo.ToString() != "")
                {
                    // This is a suffix match: "45" matches "A0045".
                    StrQry = StrQry + " and M.IM_AONo like concat('%',@JobNo)" + System.Environment.NewLine;
                    cmdQry.Parameters.AddWithValue("@JobNo", ObjInvoiceFilter.JobNo);
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    StrQry = StrQry + " and M.IM_Prefix = @InvType" + System.Environment.NewLine;
                    cmdQry.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }

                // -1 means the bound is absent, so 0 is still a valid lower or upper limit. Both
                // limits are inclusive.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    StrQry = StrQry + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    StrQry = StrQry + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    StrQry = StrQry + " and M.IM_CashCredit = @CashCredit" + System.Environment.NewLine;
                    cmdQry.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        StrQry = StrQry + " and C.AD_City   = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        StrQry = StrQry + " and C.AD_City = @City" + System.Environment.NewLine;
                        cmdQry.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }
                if (ObjInvoiceFilter.AccSubType != null && ObjInvoiceFilter.AccSubType.ToString() != "")
                {
                    if (ObjInvoiceFilter.AccSubType == "null")
                    {
                        StrQry = StrQry + " and A.AM_SubType   = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        StrQry = StrQry + " and A.AM_SubType = @AccSubType" + System.Environment.NewLine;
                        cmdQry.Parameters.AddWithValue("@AccSubType", ObjInvoiceFilter.AccSubType);
                    }
                }
                // TDSAccId is matched against IM_OrderId as a quoted literal.
                if (ObjInvoiceFilter.TDSAccId > 0)
                {
                    StrQry = StrQry + " and M.IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'" + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    StrQry = StrQry + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // "Due Bills" keeps invoices whose date plus IM_PymtDays is on or before
                    // DueDate. A bill dated the 1st with 30 payment days falls due on the 31st.
                    // Other BillType values apart from "ManualClear Bill" add nothing.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        StrQry = StrQry + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                    {
                        StrQry = StrQry + " and M.IM_RMClear = 'T' " + System.Environment.NewLine;
                    }
                }

                // The current-year condition is added only when the whole filter range lies inside
                // the company's range. The branches below can add the same condition a second
                // time, and repeating the AND does not change the rows returned.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    StrQry = StrQry + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                // "E" filters on IM_EntryDate and every other value filters on IM_Date. With
                // LastYearFlag "T" there is only an upper date limit, plus a month range when
                // AmiMonthId is nonzero. For example, April to June gives month between 4 and 6.
                if (ObjInvoiceFilter.DateType == "E")
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            StrQry = StrQry + " And (M.IM_EntryDate <= ('" + Todate + "')) " + System.Environment.NewLine;
                        }
                        else
                            StrQry = StrQry + "  And ( month(M.IM_EntryDate)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_EntryDate <= ('" + Todate + "')  ) " + System.Environment.NewLine;
                    }
                    else
                    {
                        StrQry = StrQry + "  and  date(M.IM_EntryDate) BETWEEN  ('" + FromDate + "') and ('" + Todate + "')" + System.Environment.NewLine;
                    }
                }
                else
                {
                    // A null LastYearFlag and any value other than "T" both give the full BETWEEN
                    // range on IM_Date.
                    if (ObjInvoiceFilter.LastYearFlag != null)
                    {
                        if (ObjInvoiceFilter.LastYearFlag == "T")
                        {
                            if (ObjInvoiceFilter.AmiMonthId == 0)
                            {
                                StrQry = StrQry + " And (M.IM_Date <= ('" + Todate + "')) " + System.Environment.NewLine;
                            }
                            else
                                StrQry = StrQry + "  And ( month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_Date <= ('" + Todate + "')  ) " + System.Environment.NewLine;
                        }
                        else
                        {
                            if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                            {
                                StrQry = StrQry + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                            }
                            StrQry = StrQry + "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + Todate + "')" + System.Environment.NewLine;
                        }
                    }
                    else
                    {
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            StrQry = StrQry + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        StrQry = StrQry + "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + Todate + "')" + System.Environment.NewLine;
                    }
                }
                // "3, 7,,9" becomes @SalesAccId0..@SalesAccId2 holding 3, 7 and 9, and "0" means
                // no filter. A non-numeric id makes Convert.ToInt64 throw, which ends in the catch
                // block below.
                if (ObjInvoiceFilter.SalesAccIds != null && ObjInvoiceFilter.SalesAccIds.Length > 0 && ObjInvoiceFilter.SalesAccIds != "0")
                {
                    string[] salesAccIds = ObjInvoiceFilter.SalesAccIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> salesAccParams = new List<string>();
                    for (int k = 0; k < salesAccIds.Length; k++)
                    {
                        string paramName = "@SalesAccId" + k;
                        salesAccParams.Add(paramName);
                        cmdQry.Parameters.AddWithValue(paramName, Convert.ToInt64(salesAccIds[k].Trim()));
                    }
                    StrQry = StrQry + "  and M.IM_SalesAccId  in (" + string.Join(",", salesAccParams) + ") " + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    // A bill counts as cleared when net plus GR reaches the bill amount, or it is
                    // a cash bill, or it is marked as manually cleared. A bill of 1000 with 700
                    // net and 300 GR is cleared. 'P' keeps the opposite set.
                    StrQry = StrQry + "  and   ((M.IM_NetAmt + M.IM_GrAmt) >= IM_BillAmt or M.IM_CashCredit = 'Cash' or IM_RMClear = 'T') " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.Cleared == 'P')
                {
                    StrQry = StrQry + "  and  ((M.IM_NetAmt + M.IM_GrAmt) < IM_BillAmt and M.IM_CashCredit <> 'Cash'  and IM_RMClear != 'T') " + System.Environment.NewLine;
                }
                // Grouping by IT_Id, which the join makes equal to IM_Id, gives one row per
                // purchase even when several transaction lines match.
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    StrQry = StrQry + " group by IT.IT_Id " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.DesignNo != null && ObjInvoiceFilter.DesignNo.Length > 0)
                {
                    StrQry = StrQry + " group by IT.IT_Id " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.Unit != null && ObjInvoiceFilter.Unit != "")
                {
                    StrQry = StrQry + " group by IT.IT_Id " + System.Environment.NewLine;
                }
                StrQry = StrQry + " Order by IM_Date,IM_InvNo " + System.Environment.NewLine;
                cmdQry.CommandText = StrQry;
                cmdQry.Connection = cn;
                MySqlDataAdapter obj = new MySqlDataAdapter(cmdQry);
                // Fill adds the result rows to dt, adding columns as the result needs them.
                obj.Fill(dt);

                cn.Close();
            }
            catch (Exception ex)
            {
                // A failure shows and logs the message, and the caller gets dt back without the
                // new rows.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using LorraTor;
using ABM6_Voucher;
using ABM6_Invoice.Defination;
using ABM6_Item;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        public Jobwork Read_JobworkProcess1_Manufacturing(Int64 Id)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader();

                string strSqlText = Environment.NewLine;
                Jobwork obj = new Jobwork();


                // Received and returned quantities come from the same stock_reference rows, split
                // on SR_Color. 'T' rows count as returned and all others as received. The ifnull
                // turns a missing group into 0.
                strSqlText = " SELECT A.*,I.IM_ItemName ItemName,ifnull(B.RcvdMtrs,0) RcvdMtrs ,ifnull(C.RetrunMtrs,0) RetrunMtrs from (  " + Environment.NewLine;
                strSqlText = strSqlText + " select M.*, A.Am_AccName WorkerName , C.AD_City City,D.AM_AccName SalesAcc   " + Environment.NewLine;
                strSqlText = strSqlText + "  from jobwork_master M, account_master A,account_detail C,account_master D  " + Environment.NewLine;
                // These are inner joins. If the worker, its account_detail row or the sales
                // account is missing, no row comes back and the method returns an empty Jobwork
                // rather than null.
                strSqlText = strSqlText + " where  M.IM_CustId=A.AM_AccId   and M.IM_CustId = C.AD_AccId " + Environment.NewLine;
                strSqlText = strSqlText + " and M.IM_SalesAccId = D.AM_AccID   " + Environment.NewLine;
                strSqlText = strSqlText + " and M.IM_Id  = " + Id + ")A  " + Environment.NewLine;
                // IM_AgentId is matched against Items, so the AgentName set below holds an item
                // name, not an account name.
                strSqlText = strSqlText + " left join  ( SELECT IM_ItemId,IM_ItemName FROM Items )I  ON I.IM_ItemId = A.IM_AgentId  " + Environment.NewLine;
                strSqlText = strSqlText + " left join (select SR_RefId,SR_RefType,sum(SR_Mtrs) RcvdMtrs from stock_reference " + Environment.NewLine;
                strSqlText = strSqlText + " where SR_Type = 'JI' and SR_Color != 'T' Group by SR_RefId,SR_RefType ) B " + Environment.NewLine;
                strSqlText = strSqlText + " on A.IM_Id = B.SR_RefId and A.IM_Prefix = B.SR_RefType " + Environment.NewLine;
                strSqlText = strSqlText + " left join " + Environment.NewLine;
                strSqlText = strSqlText + " (select SR_RefId,SR_RefType,sum(SR_Mtrs) RetrunMtrs from stock_reference " + Environment.NewLine;
                strSqlText = strSqlText + " where SR_Type = 'JI' and SR_Color = 'T' Group by SR_RefId,SR_RefType ) C " + Environment.NewLine;
                strSqlText = strSqlText + " on A.IM_Id = C.SR_RefId and A.IM_Prefix = C.SR_RefType " + Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(strSqlText, cn);
                dr = cmd.ExecuteReader();

                // Filtering on one IM_Id should give at most one row. If there is none, obj keeps
                // its default values.
                while (dr.Read())
                {
                    obj.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    obj.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    obj.Type__IM_Type = dr["IM_Type"].ToString();
                    obj.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    obj.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Date columns may be NULL, so they are set only when they have text.
                    // Otherwise the property keeps its default.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        obj.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    obj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }

                    obj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    obj.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    obj.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    obj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    obj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    obj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // Integer and double columns are parsed without a check. A NULL in any of them
                    // throws, and the method then returns null.
                    obj.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    obj.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    obj.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    obj.CustName = dr["WorkerName"].ToString();
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        obj.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                    {
                        obj.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                    obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    obj.SalesAccName = dr["SalesAcc"].ToString();
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    obj.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    obj.AgentName = dr["ItemName"].ToString();
                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    obj.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    obj.From__IM_From = dr["IM_From"].ToString();
                    obj.To__IM_To = dr["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    obj.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    obj.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    obj.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    obj.GRAmt__IM_GRAmt = Convert.ToDouble(dr["IM_GrAmt"].ToString());
                    obj.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    obj.Mtrs__IM_Mtrs = Convert.ToDouble(dr["IM_Mtrs"].ToString());
                    obj.Pcs__IM_Pcs = Convert.ToDouble(dr["IM_Pcs"].ToString());
                    obj.PackinCharges__IM_PackingCharges = Convert.ToDouble(dr["IM_PackingCharges"].ToString());
                    obj.CommPer__IM_CommPer = Convert.ToDouble(dr["IM_CommPer"].ToString());
                    obj.CommAmt__IM_CommAmt = Convert.ToDouble(dr["IM_CommAmt"].ToString());
                    obj.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    if (dr["RcvdMtrs"] != null && dr["RcvdMtrs"].ToString() != "")
                    {
                        obj.RcvdQty = Convert.ToDouble(dr["RcvdMtrs"].ToString());
                    }
                    if (dr["RetrunMtrs"] != null && dr["RetrunMtrs"].ToString() != "")
                    {
                        obj.RetrunMtrs = Convert.ToDouble(dr["RetrunMtrs"].ToString());
                    }
                }
                dr.Close();
                return obj;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                return null;
            }
        }
        /// <summary>
        /// Fills dt with one row per job-work issue of prefix 'JI', with pieces, returned pieces,
        /// used quantity and pending quantity. On error dt keeps whatever it held before, or the
        /// new empty table if the failure came after it was created.
        /// </summary>
        public void ReadAll_JobworkInProcess1_Manufacturing(InvoiceFilter ObjInvoiceFilter, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader();

                string strSqlText = "";
                MySqlCommand cmdSelect = new MySqlCommand();

                string strStartDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strEndDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strSqlText = " ";
                strSqlText = strSqlText + "    select A.* ,ifnull(C.ReturnMtrs,0) ReturnMtrs , " + Environment.NewLine;
                // Pending is issued pieces minus quantity already referenced in stock. For
                // example, Pcs 100 and UsedQty 60 give Pending 40.
                strSqlText = strSqlText + "    ifnull(D.UsedQty,0) UsedQty,(A.Pcs  - ifnull(D.UsedQty,0)) Pending,D.JobNo  , " + Environment.NewLine;
                // TotalPcs is issued pieces less returned pieces, but only when the grouped row's
                // IT_StockRemarks is not 'T'. For example, 100 - 10 gives 90. Otherwise it is 0.
                strSqlText = strSqlText + "  if(IT_StockRemarks != 'T',A.Pcs-ifnull(C.ReturnMtrs,0),0) TotalPcs " + Environment.NewLine;
                strSqlText = strSqlText + "    from (    select IM.IM_Id,IM.IM_Date,IM.IM_CustRefNo,IM.IM_InvNo,IM.IM_ChallanDate,IM.IM_ChallanNo,IM.IM_InvoiceNo, " + Environment.NewLine;
                strSqlText = strSqlText + "    IM.IM_CustId,IM.IM_Remarks1,IM.IM_Prefix,IM.IM_SuppId,IM.IM_Suffix,IM.IM_Cleared,IM.IM_SalesAccId,IM.IM_RefId,IM.IM_CommId,IM.IM_ManualCLeared " + Environment.NewLine;
                strSqlText = strSqlText + "    ,AM.AM_AccName CustName,S.AM_AccName SalesAccName , " + Environment.NewLine;
                strSqlText = strSqlText + "    sum(IT_Pcs) Pcs,sum(IT_4XL) Faint,sum(IT_2XL) DPcs,sum(IT_XL) Damage,sum(IT_3XL) Rnd,IT1.IT_StockRemarks " + Environment.NewLine;
                strSqlText += " from jobwork_master IM ,account_master AM,account_master S,   jobwork_transaction IT1 ";
                strSqlText += " where IM.IM_Prefix  = 'JI'   and IT1.IT_Id = IM.IM_Id  ";
                strSqlText += "  and AM.AM_AccId = IM.IM_CustId  and S.AM_AccId = IM.IM_SalesAccId";

                // A positive EditId selects that one issue and ignores every other filter,
                // including the date range.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    strSqlText += " and IM.IM_Id=" + ObjInvoiceFilter.EditId;
                }
                else
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSqlText += " and IM.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                    if (ObjInvoiceFilter.Note3 != "")
                    {
                        strSqlText = strSqlText + " and IT1.IT_Desc4 = @Note3";
                        cmdSelect.Parameters.AddWithValue("@Note3", ObjInvoiceFilter.Note3.ToString());
                    }

                    if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    {
                        strSqlText = strSqlText + " and IM.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                        cmdSelect.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                        cmdSelect.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                    }

                    if (ObjInvoiceFilter.ChallanNo.ToString() != "")
                    {
                        strSqlText = strSqlText + " and IM.IM_ChallanNo = @ChallanNo";
                        cmdSelect.Parameters.AddWithValue("@ChallanNo", ObjInvoiceFilter.ChallanNo.ToString());
                    }

                    //Cust Ref No............
                    if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        strSqlText = strSqlText + " and IM.IM_CustRefNo = @CustRefNo";
                        cmdSelect.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString());
                    }

                    //Cust Ref Flag.........
                    if (ObjInvoiceFilter.CustRefFlag != null && ObjInvoiceFilter.CustRefFlag.ToString() != "")
                    {
                        if (ObjInvoiceFilter.CustRefFlag == "Yes")
                        {
                            strSqlText += " and IM.IM_CustRefNo != ''";
                        }
                        else if (ObjInvoiceFilter.CustRefFlag == "No")
                        {
                            strSqlText += " and IM.IM_CustRefNo = ''";
                        }
                    }

                    if (ObjInvoiceFilter.Remarks1 != null && ObjInvoiceFilter.Remarks1.ToString() != "")
                    {
                        strSqlText = strSqlText + " and IM.IM_Remarks1 like @Remarks1";
                        cmdSelect.Parameters.AddWithValue("@Remarks1", "%" + ObjInvoiceFilter.Remarks1.ToString() + "%");
                    }

                    // -1 means no bound on bill amount, so 0 is still a real lower or upper limit.
                    if (ObjInvoiceFilter.AmountFrom != -1)
                    {
                        strSqlText += " and IM.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                    }
                    if (ObjInvoiceFilter.AmountTo != -1)
                    {
                        strSqlText += " and IM.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                    }

                    if (ObjInvoiceFilter.SalesId > 0)
                    {
                        strSqlText = strSqlText + " and IM.IM_SalesAccId in (" + ObjInvoiceFilter.SalesId + ")";
                    }

                    if (ObjInvoiceFilter.UserId > 0)
                    {
                        strSqlText += " and IM.IM_UserId =" + ObjInvoiceFilter.UserId;
                    }
                    // The year filter is added only when the whole requested range lies inside the
                    // company's year. Wider ranges rely on the date filter alone.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSqlText = strSqlText + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSqlText = strSqlText + " and  date(IM.IM_Date) BETWEEN ('" + strStartDate + "') and ('" + strEndDate + "')  ";
                }
                // Lines are grouped per issue, so one row stands for the whole issue with summed
                // piece columns.
                strSqlText += "   group by IT1.IT_Id  ) A ";
                strSqlText = strSqlText + " left join " + Environment.NewLine;
                // Return lines are those marked IT_StockRemarks = 'T'. Pieces and IT_XL are added
                // together as the returned quantity.
                strSqlText = strSqlText + " (select sum(IT_Pcs+IT_XL) ReturnMtrs,IT_Id CId,IT_ItemId " + Environment.NewLine;
                strSqlText = strSqlText + " from jobwork_transaction where IT_StockRemarks = 'T' group by IT_Id) C on A.IM_Id = C.CId " + Environment.NewLine;
                strSqlText = strSqlText + " left join " + Environment.NewLine;
                strSqlText = strSqlText + " (select sum(SR_Qty) UsedQty ,SR_RefId DId ,SR_InvNo JobNo " + Environment.NewLine;
                strSqlText = strSqlText + " from stock_reference where SR_RefType = 'JI'  group by SR_RefId,SR_RefType) D on A.IM_Id = D.DId " + Environment.NewLine;
                // Cleared 'T' lists cleared issues, 'P' lists pending ones, and any other value
                // lists all.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    // AND binds tighter than OR here. A manually cleared issue is listed even when
                    // it still has pending pieces or no TotalPcs.
                    strSqlText = strSqlText + " having  Pending =0 and TotalPcs > 0 or IM_ManualCLeared = 'T' " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.Cleared == 'P')
                {
                    // Manually cleared issues are kept out of the pending list even when Pending
                    // is above 0.
                    strSqlText = strSqlText + " having  Pending > 0  and IM_ManualCLeared != 'T' " + Environment.NewLine;
                }

                strSqlText += "  Order By A.IM_Date,A.IM_CustRefNo,A.SalesAccName, A.IM_InvNo";
                dt = new DataTable();
                cmdSelect.CommandText = strSqlText;
                cmdSelect.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmdSelect);
                da.Fill(dt);

            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Saves the issue header and lines, rebuilds its stock entries and stock references, and
        /// updates raw-material clearing. It returns the issue id, or 0 when nothing was saved or
        /// an error occurred.
        /// </summary>
        public Int64 SaveToJobInP1_Manufacuring(Jobwork ObjInvoice, List<ABM6_Voucher.Defination.Stockreference> lststockReference)
        {
            try
            {
                AmiData objAmiData = new AmiData();
                InvoiceId = ObjInvoice.Id__IM_Id;

                Int64 ret = 0;
                // A SaveFlag other than "New" or "Edit" saves nothing and returns 0.
                if (ObjInvoice.SaveFlag == "New")
                {
                    // A new issue gets its machine id, record id and id before the header is
                    // saved. The lines then take that id as IT_Id.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;
                    ret = ObjAmiDL.Save(objAmiData);

                    // Save returns 1 on success. This is mapped to the issue id so that the later
                    // checks on ret > 0 hold.
                    if (ret == 1)
                    {
                        ret = Convert.ToInt64(InvoiceId);
                    }

                    if (ret > 0)
                    {
                        // ret is reassigned on every line, so after the loop it reflects the last
                        // line saved. With no lines it stays the header result.
                        for (int i = 0; i < ObjInvoice.InvoiceItemDetail.Count; i++)
                        {
                            ObjInvoice.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjInvoice.InvoiceItemDetail[i].SaveFlag = "New";

                            objAmiData = ObjInvoice.InvoiceItemDetail[i];
                            ret = ObjAmiDL.Save(objAmiData);

                            if (ret == 1)
                            {
                                ret = Convert.ToInt64(InvoiceId);
                            }

                        }
                    }
                }
                // An edit rewrites the header and then replaces all lines. Old lines are deleted
                // and every current line is inserted again as "New".
                if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;
                    ret = ObjAmiDL.Save(objAmiData);
                    
                    if (ret == 1)
                    {
                        ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    cn = objCmp.ConnectForReader();
                    if (ret > 0)
                    {
                        // Both deletes run in one command and are keyed on the issue id. The
                        // second is also keyed on the issue prefix.
                        string txtSql = " Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + "; ";
                        txtSql = txtSql + " Delete from stock_reference where SR_Id=" + ObjInvoice.Id__IM_Id + " and SR_Type = @Prefix ";
                        MySqlCommand cmd = new MySqlCommand(txtSql, cn);
                        cmd.Parameters.AddWithValue("@Prefix", ObjInvoice.Prefix__IM_Prefix ?? "");
                        cmd.ExecuteNonQuery();

                        for (int i = 0; i < ObjInvoice.InvoiceItemDetail.Count; i++)
                        {
                            ObjInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInvoice.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            objAmiData = ObjInvoice.InvoiceItemDetail[i];

                            ret = ObjAmiDL.Save(objAmiData);

                            if (ret == 1)
                            {
                                ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }


                    }
                }

                // Stock rows for this issue are always removed first. They are written again only
                // when the sales account is the last process.
                if (ret > 0)
                {
                    Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);

                    if(ObjInvoice.SalesAccId__IM_SalesAccId == oGlobal.LastProcess)
                    {
                        string strAutoStockIn = "StockSaveFlag";
                        // The INI setting defaults to "T" when missing, so auto stock-in is on
                        // unless it is turned off explicitly.
                        string strstrAutoStockIn = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", strAutoStockIn, "T");
                        if (strstrAutoStockIn.ToString() == "T")
                        {
                            Save_JonInToStockMaster_Manufacuring(ref ObjInvoice, "New");
                        }   
                    }
                
                    // References are cleared and then rebuilt in two steps. The first records the
                    // cleared references passed in, and the second records this issue's own
                    // references.
                    Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix.ToString());
                    Save_JobInToStockRefernce_Manufacuring_Clear(lststockReference, ObjInvoice);
                    Save_JobInStockRefernce(ref ObjInvoice, "New");

                    // Suffix must hold an integer. Otherwise this throws after the steps above are
                    // already written, and 0 is returned.
                    Set_RawMaterial_Clear_Manucaturing(ObjInvoice.RefId__IM_RefId, int.Parse(ObjInvoice.Suffix__IM_Suffix));
                }
                return ret;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}

/*
 * Writes jobwork invoice rows into the rpt_invoice report table, padding the last page with blank
 * rows. It also reads open stock_reference rows for an account, along with how many metres later
 * rows have taken against each. SaveTo_rpt_invoice gets its page size from the company INI file
 * through Read_MaxCounter_ForReport and uses Clear_Print_Transaction to reset the item fields of
 * each blank row. The three Read_Pending_Stockreferences methods share one pattern: an outer
 * reader over stock_reference joined to items, and for each row a second query on another
 * connection that sums SR_Mtrs from the rows whose SR_RefId points back to it. Type lists are
 * bound as parameters through BindInList, and the list is split either on quote-comma-quote or by
 * SplitQuotedList. Each public method catches its exceptions, shows them in a message box and logs
 * them; the list readers then return null and Read_MaxCounter_ForReport returns 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using System.Reflection;

using MySql.Data.MySqlClient;

using ClassLibrary1;
using LorraTor;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
using ABM6_Item.Defination;
using ABM6_Voucher.Defination;



namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Numbers the rows from 1, stamps each with SectionType and a page number in
        /// DBFactor__IM_DFactor, and saves each one through ObjAmiDL.Save. It then saves blank rows
        /// until the last page holds a full page of rows, and finally stores the last serial number
        /// written in IM_MaxSrNo.
        /// </summary>
        public void SaveTo_rpt_invoice(List<rpt_invoice> lstRptInv, string SectionType)
        {
            try
            {
                AmiData objAD = new AmiData();

                int r = 0;
                int i = 0;

                int MaxReportItem = 0, ItemCntr = 0, DFactor = 0;

                rpt_invoice objIP = new rpt_invoice();

                // The six named jobwork sections map to their own INI section names, and any other
                // SectionType is used as the INI section itself. Both paths fall back to 20 when
                // the key is absent. A non-numeric value on the else path throws into the outer
                // catch, while Read_MaxCounter_ForReport turns it into 0.
                if (SectionType.ToString() == "Jobwork Out")
                {
                    MaxReportItem = Read_MaxCounter_ForReport("JobworkOutlist");
                }
                else if (SectionType.ToString() == "Jobwork In")
                {
                    MaxReportItem = Read_MaxCounter_ForReport("JobworkInlist");
                }

                else if (SectionType.ToString() == "Jobwork In Dupta")
                {
                    MaxReportItem = Read_MaxCounter_ForReport("DuptaOrderlist");
                }
                else if (SectionType.ToString() == "Jobwork Out Packing")
                {
                    MaxReportItem = Read_MaxCounter_ForReport("JobworkOutlistForPacking");
                }

                else if (SectionType.ToString() == "Jobwork In Packing")
                {
                    MaxReportItem = Read_MaxCounter_ForReport("JobworkInlistForPacking");
                }

                else if (SectionType.ToString() == "JobworkOut Process2")
                {
                    MaxReportItem = Read_MaxCounter_ForReport("JobworkOutlistProcess2");
                }

                else
                {
                    string strM = INIAccess.INIRead(oGlobal.CompanyIni, SectionType.ToString(), "MaxCounter", "20");
                    MaxReportItem = Convert.ToInt32(strM.ToString());
                }



                // ItemCntr keeps the page size, while MaxReportItem is reduced further down to the
                // number of blank rows still needed.
                ItemCntr = MaxReportItem;


                // DFactor acts as the page number and starts at 1.
                DFactor = 1;


                for (i = 0; i < lstRptInv.Count; i++)
                {
                    lstRptInv[i].InvoiceType__IM_InvoiceType = SectionType.ToString();
                    lstRptInv[i].SrNo__IT_SrNo = i + 1;
                    lstRptInv[i].DBFactor__IM_DFactor = DFactor;

                    lstRptInv[i].SaveFlag = "New";
                    // After the loop objIP holds the last real row; the blank rows start from it,
                    // so its header values carry over into them.
                    objIP = lstRptInv[i];
                    objAD = lstRptInv[i];

                    r = ObjAmiDL.Save(objAD);

                    // DFactor goes up after the row that ends a page. With page size 20, row 20 (i
                    // = 19) gives 20 / 1 = 20, so DFactor becomes 2, and row 40 (i = 39) gives 40
                    // / 2 = 20, so DFactor becomes 3. DFactor is assigned before this check, so
                    // rows 1-20 carry 1 and rows 21-40 carry 2.
                    if ((i + 1) / DFactor == ItemCntr)
                    {
                        DFactor++;
                    }
                }

                // After the loop i equals lstRptInv.Count. The blank-row count below is worked out
                // from i.
                int CntrLine = 0;

                // When the count is an exact multiple of the page size, MaxReportItem goes
                // negative (20 rows give 20 - 21 = -1). CntrLine stays 0 and the next else-if
                // fails, so no blank rows are added.
                if (i == MaxReportItem || (i > 0 && i % ItemCntr == 0))
                {
                    MaxReportItem = MaxReportItem - (i + 1);
                }
                else
                {
                    // Worked numbers with page size 20. 5 rows: CntrLine = 5 % 20 = 5, and 15
                    // blank rows follow with SrNo 6 to 20. 25 rows: CntrLine = 25 % 20 = 5, and 15
                    // blank rows follow with SrNo 26 to 40. 19 rows: CntrLine = 19 % 20 = 19, and
                    // one blank row follows with SrNo 20. 40 rows: CntrLine = 0, no blank rows.
                    CntrLine = i % ItemCntr;
                    // Within this branch CntrLine is 0 only when i is 0.
                    if (CntrLine > 0)
                    {
                        MaxReportItem = MaxReportItem - CntrLine;
                    }
                }

                // With an empty list i is 0, so CntrLine = 0 and 20 blank rows are written. objIP
                // is then the fresh rpt_invoice created above, with no header values copied from a
                // real row.
                if (CntrLine > 0)
                {
                    // MaxReportItem now holds the number of blank rows to add, and i continues
                    // from the last real SrNo so the serial numbers stay contiguous.
                    for (CntrLine = 1; CntrLine <= MaxReportItem; CntrLine++)
                    {
                        i++;
                        // Clear_Print_Transaction resets only the item fields, so InvoiceType and
                        // DBFactor stay as the last real row had them. With 25 rows, the blank
                        // rows 26 to 40 keep DFactor 2 and fall on the second page.
                        Clear_Print_Transaction(ref objIP);
                        objIP.SrNo__IT_SrNo = i;
                        objIP.Visible__IM_Visible = 'Y';

                        objIP.SaveFlag = "New";
                        objAD = objIP;
                        r = ObjAmiDL.Save(objAD);
                    }
                }
                else if (CntrLine == 0 && (i + 1) < ItemCntr)
                {
                    // Only an empty list reaches this branch, because a count that fills its last
                    // page leaves i + 1 above ItemCntr; MaxReportItem here is still the full page
                    // size.
                    for (CntrLine = 1; CntrLine <= MaxReportItem; CntrLine++)
                    {
                        i++;
                        Clear_Print_Transaction(ref objIP);
                        objIP.SrNo__IT_SrNo = i;
                        objIP.Visible__IM_Visible = 'Y';

                        objIP.SaveFlag = "New";
                        objAD = objIP;
                        r = ObjAmiDL.Save(objAD);
                    }

                }

                int MaxSrNo2 = 0;
                // This is the highest serial number written, real or blank: 25 rows give 40, and
                // 20 rows give 20.
                MaxSrNo2 = i;

                // The UPDATE touches every rpt_invoice row whose IM_Id equals objIP's, which
                // includes the blank rows, since they kept that header Id.
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd2 = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=" + MaxSrNo2 + " where IM_Id=" + objIP.Id__IM_Id, cn);
                cmd2.ExecuteNonQuery();

            }
            catch (Exception Ex)
            {
                // An exception stops the remaining saves and the IM_MaxSrNo update, and the method
                // still returns normally, so the caller sees the failure only through the message
                // box and the log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Reads MaxCounter from the named section of the company INI file, with 20 as the default
        /// when the key is missing. When the value is not an integer, it shows and logs the error
        /// and returns 0.
        /// </summary>
        public int Read_MaxCounter_ForReport(string SectionName)
        {
            try
            {
                string strM = INIAccess.INIRead(oGlobal.CompanyIni, SectionName.ToString(), "MaxCounter", "20");
                return int.Parse(strM.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Resets the line-item (IT_) fields of objIP to zero or empty so it can be saved as a
        /// blank filler row. The header fields, InvoiceType, DBFactor and Visible are left
        /// untouched. IT_Id is set to the header IM_Id rather than to zero, and SrNo is zeroed here
        /// for the caller to assign again.
        /// </summary>
        public void Clear_Print_Transaction(ref rpt_invoice objIP)
        {
            try
            {
                objIP.Id__IT_Id = objIP.Id__IM_Id;
                objIP.ItemId__IT_ItemId = 0;
                objIP.SrNo__IT_SrNo = 0;
                objIP.ItemName__IT_ItemName = "";
                objIP.Packing__IT_Packing = 0;
                objIP.Pcs__IT_Pcs = 0;
                objIP.Cut__IT_Cut = 0;
                objIP.Mtrs__IT_Mtrs = 0;
                objIP.RateType__IT_RateType = "";
                objIP.StockQty__IT_StockQty = 0;
                objIP.InvQty__IT_InvQty = 0;
                objIP.Rate__IT_Rate = 0;
                objIP.SubTotal__IT_SubTotal = 0;
                objIP.Desc1__IT_Desc1 = "";
                objIP.Desc2__IT_Desc2 = "";
                objIP.Desc3__IT_Desc3 = "";
                objIP.Desc4__IT_Desc4 = "";
                objIP.Remark1__IT_Remark1 = "";
                objIP.Remark2__IT_Remark2 = "";
                objIP.Remark3__IT_Remark3 = "";
                objIP.Remark4__IT_Remark4 = "";
                objIP.Extra1__IT_Extra1 = "";
                objIP.Extra2__IT_Extra2 = "";
                objIP.Extra3__IT_Extra3 = "";
                objIP.Extra4__IT_Extra4 = "";
                objIP.StockRemarks__IT_StockRemarks = "";
                objIP.RefId__IT_refId = 0;
                objIP.RefType__IT_RefType = "";
                objIP.Cleared__IT_Cleared = "";
                objIP.ManualClear__IT_ManualCLeared = "";
                objIP.DisPer__IT_DisPer = 0;
                objIP.VatPer__IT_VatPer = 0;
                objIP.AddTaxPer__IT_AddTaxPer = 0;
                objIP.DisAmt__IT_DisAmt = 0;
                objIP.VatAmt__IT_VatAmt = 0;
                objIP.AddtaxAmt__IT_AddtaxAmt = 0;
                objIP.ToatalRare1__IT_ToatalRare1 = 0;
                objIP.ToatalRare2__IT_ToatalRare2 = 0;
                objIP.ToatalRare3__IT_ToatalRare3 = 0;
                objIP.MRP__IT_MRP = 0;
                objIP.PTR__IT_PTR = 0;
                objIP.PTS__IT_PTS = 0;
                objIP.FreeQty__IT_FreeQty = 0;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the open stock_reference rows of account Id whose SR_Type is in strFlag and
        /// whose SR_Clear and SR_ManualClear are both 'F', ordered by date and then invoice number,
        /// each filled with RcvdMtrs and PendingMtrs.
        /// </summary>
        public List<ABM6_Voucher.Defination.Stockreference> Read_Pending_Stockreferences(long Id, string strFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                List<ABM6_Voucher.Defination.Stockreference> olstStkRef = new List<ABM6_Voucher.Defination.Stockreference>();

                MySqlCommand cmd = new MySqlCommand("", cn);
                // strFlag is split on the separator quote-comma-quote, so the text A','B becomes
                // the two parameters @Flag0 and @Flag1 holding A and B. A null strFlag becomes a
                // single empty-string parameter. The inner join with items drops stock rows whose
                // item has no match.
                string sql = "select SR.*,I.Im_ItemName ItemName from stock_reference SR,items I where SR.SR_ItemId = I.IM_ItemId  and SR.SR_AccId=" + Id + " and SR.SR_Type IN (" + BindInList(cmd, (strFlag ?? "").Split(new string[] { "','" }, StringSplitOptions.None), "Flag") + ") and SR.SR_Clear='F' and SR.SR_ManualClear='F' order by SR.SR_Date,SR.SR_InvNo";

                cmd.CommandText = sql;
                MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    ABM6_Voucher.Defination.Stockreference objVellavan = new ABM6_Voucher.Defination.Stockreference();
                    objVellavan.Id__SR_Id = Convert.ToInt64(rdr["SR_Id"].ToString());
                    objVellavan.MacId__SR_MacId = int.Parse(rdr["SR_MacId"].ToString());
                    objVellavan.RecId__SR_RecId = int.Parse(rdr["SR_RecId"].ToString());
                    objVellavan.UserId__SR_UserId = int.Parse(rdr["SR_UserId"].ToString());
                    objVellavan.Year__SR_Year = rdr["SR_Year"].ToString();
                    objVellavan.Type__SR_Type = rdr["SR_Type"].ToString();
                    objVellavan.AccId__SR_AccId = Convert.ToInt32(rdr["SR_AccId"].ToString());
                    objVellavan.InvNo__SR_InvNo = rdr["SR_InvNo"].ToString();
                    // DBNull.Value.ToString() is empty, so a NULL date leaves Date__SR_Date at its
                    // default. The numeric columns get no such check: a NULL in one of them fails
                    // to parse, jumps to the catch and makes the whole call return null.
                    if (rdr["SR_Date"] != null && rdr["SR_Date"].ToString() != "")
                    { objVellavan.Date__SR_Date = System.Convert.ToDateTime(rdr["SR_Date"].ToString()); }
                    objVellavan.ItemId__SR_ItemId = Convert.ToInt32(rdr["SR_ItemId"].ToString());
                    objVellavan.ItemName = rdr["ItemName"].ToString();
                    objVellavan.SrNo__SR_SRNo = int.Parse(rdr["SR_SRNo"].ToString());
                    objVellavan.BaleNo__SR_BaleNo = rdr["SR_BaleNo"].ToString();
                    objVellavan.RefNo__SR_RefNo = rdr["SR_RefNo"].ToString();
                    objVellavan.Qty__SR_Qty = Convert.ToDouble(rdr["SR_Qty"].ToString());
                    objVellavan.Mtrs__SR_Mtrs = Convert.ToDouble(rdr["SR_Mtrs"].ToString());
                    objVellavan.Rate__SR_Rate = Convert.ToDouble(rdr["SR_Rate"].ToString());
                    objVellavan.RefId__SR_RefId = Convert.ToInt64(rdr["SR_RefId"].ToString());
                    objVellavan.RefType__SR_RefType = rdr["SR_RefType"].ToString();
                    objVellavan.Remarks__SR_Remarks = rdr["SR_Remarks"].ToString();
                    objVellavan.Clear__SR_Clear = rdr["SR_Clear"].ToString();
                    objVellavan.ManualClear__SR_ManualClear = rdr["SR_ManualClear"].ToString();

                    // The outer reader still holds the first connection, and a MySqlConnection
                    // allows only one open reader, so the sum runs on the connection from
                    // ConnectForReader(1). Reassigning cn leaves rdr on its own command's
                    // connection.
                    cn = objCmp.ConnectForReader(1);
                    // Sums the metres of the rows that point back to this one: SR_RefId equal to
                    // its SR_Id, SR_RefType equal to its SR_Type (the IN list holds that one
                    // parameter), and the same item and serial number.
                    string strRecSql = ("select Sum(SR_Mtrs) from stock_reference  where SR_RefId=" + objVellavan.Id__SR_Id + " and SR_RefType in (@RefType) and SR_ItemId = " + objVellavan.ItemId__SR_ItemId + " and SR_SrNO = " + objVellavan.SrNo__SR_SRNo + "");
                    MySqlCommand cmdRec = new MySqlCommand(strRecSql, cn);
                    cmdRec.Parameters.AddWithValue("@RefType", objVellavan.Type__SR_Type);
                    MySqlDataReader rdrRec = cmdRec.ExecuteReader();
                    rdrRec.Read();
                    // SUM over no matching rows yields NULL, which is read as 0 metres received.
                    if (rdrRec.GetValue(0) is DBNull)
                    { objVellavan.RcvdMtrs = 0; }
                    else
                    {
                        objVellavan.RcvdMtrs = double.Parse(rdrRec.GetValue(0).ToString());
                    }
                    rdrRec.Close();

                    // For example, SR_Mtrs 100 with referencing rows totalling 60 gives RcvdMtrs
                    // 60 and PendingMtrs 40. Rows with nothing pending are still added, because no
                    // filter is applied on PendingMtrs.
                    objVellavan.PendingMtrs = objVellavan.Mtrs__SR_Mtrs - objVellavan.RcvdMtrs;

                    olstStkRef.Add(objVellavan);
                }
                rdr.Close();



                return olstStkRef;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must tell this null apart from an empty list, which means no open rows.
                return null;
            }
        }

        /// <summary>
        /// Gives the same result as Read_Pending_Stockreferences with three differences: strFlag is
        /// parsed by SplitQuotedList, rows pass whenever SR_ManualClear is not 'T', and only items
        /// whose IM_GrpNo equals oGlobal.ItemGroupP are kept.
        /// </summary>
        public List<ABM6_Voucher.Defination.Stockreference> Read_Pending_Stockreferences_VELLAVAN(long Id, string strFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                List<ABM6_Voucher.Defination.Stockreference> olstStkRef = new List<ABM6_Voucher.Defination.Stockreference>();

                MySqlCommand cmd = new MySqlCommand("", cn);
                string sql = "select SR.*,I.Im_ItemName ItemName from stock_reference SR,items I  ";
                // SplitQuotedList turns 'A','B' and 'A', 'B' and A,B alike into A and B. A NULL
                // SR_ManualClear makes != 'T' unknown in SQL, so those rows are left out.
                sql = sql + " where SR.SR_ItemId = I.IM_ItemId  and SR.SR_AccId=" + Id + " and SR.SR_Type IN (" + BindInList(cmd, SplitQuotedList(strFlag ?? ""), "Flag") + ") and SR.SR_Clear = 'F' and SR.SR_ManualClear != 'T'  ";
                sql = sql + " and I.IM_GrpNo = " + oGlobal.ItemGroupP;
                sql = sql + "  order by SR.SR_Date,SR.SR_InvNo";

                cmd.CommandText = sql;
                MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    ABM6_Voucher.Defination.Stockreference objVellavan = new ABM6_Voucher.Defination.Stockreference();
                    objVellavan.Id__SR_Id = Convert.ToInt64(rdr["SR_Id"].ToString());
                    objVellavan.MacId__SR_MacId = int.Parse(rdr["SR_MacId"].ToString());
                    objVellavan.RecId__SR_RecId = int.Parse(rdr["SR_RecId"].ToString());
                    objVellavan.UserId__SR_UserId = int.Parse(rdr["SR_UserId"].ToString());
                    objVellavan.Year__SR_Year = rdr["SR_Year"].ToString();
                    objVellavan.Type__SR_Type = rdr["SR_Type"].ToString();
                    objVellavan.AccId__SR_AccId = Convert.ToInt32(rdr["SR_AccId"].ToString());
                    objVellavan.InvNo__SR_InvNo = rdr["SR_InvNo"].ToString();
                    if (rdr["SR_Date"] != null && rdr["SR_Date"].ToString() != "")
                    { objVellavan.Date__SR_Date = System.Convert.ToDateTime(rdr["SR_Date"].ToString()); }
                    objVellavan.ItemId__SR_ItemId = Convert.ToInt32(rdr["SR_ItemId"].ToString());
                    objVellavan.ItemName = rdr["ItemName"].ToString();
                    objVellavan.SrNo__SR_SRNo = int.Parse(rdr["SR_SRNo"].ToString());
                    objVellavan.BaleNo__SR_BaleNo = rdr["SR_BaleNo"].ToString();
                    objVellavan.RefNo__SR_RefNo = rdr["SR_RefNo"].ToString();
                    objVellavan.Qty__SR_Qty = Convert.ToDouble(rdr["SR_Qty"].ToString());
                    objVellavan.Mtrs__SR_Mtrs = Convert.ToDouble(rdr["SR_Mtrs"].ToString());
                    objVellavan.Rate__SR_Rate = Convert.ToDouble(rdr["SR_Rate"].ToString());
                    objVellavan.RefId__SR_RefId = Convert.ToInt64(rdr["SR_RefId"].ToString());
                    objVellavan.RefType__SR_RefType = rdr["SR_RefType"].ToString();
                    objVellavan.Remarks__SR_Remarks = rdr["SR_Remarks"].ToString();
                    objVellavan.Clear__SR_Clear = rdr["SR_Clear"].ToString();
                    objVellavan.ManualClear__SR_ManualClear = rdr["SR_ManualClear"].ToString();

                    // This is the same second-connection sum of referencing metres as in
                    // Read_Pending_Stockreferences.
                    cn = objCmp.ConnectForReader(1);
                    string strRecSql = ("select Sum(SR_Mtrs) from stock_reference  where SR_RefId=" + objVellavan.Id__SR_Id + " and SR_RefType in (@RefType) and SR_ItemId = " + objVellavan.ItemId__SR_ItemId + " and SR_SrNO = " + objVellavan.SrNo__SR_SRNo + "");
                    MySqlCommand cmdRec = new MySqlCommand(strRecSql, cn);
                    cmdRec.Parameters.AddWithValue("@RefType", objVellavan.Type__SR_Type);
                    MySqlDataReader rdrRec = cmdRec.ExecuteReader();
                    rdrRec.Read();
                    if (rdrRec.GetValue(0) is DBNull)
                    { objVellavan.RcvdMtrs = 0; }
                    else
                    {
                        objVellavan.RcvdMtrs = double.Parse(rdrRec.GetValue(0).ToString());
                    }
                    rdrRec.Close();

                    objVellavan.PendingMtrs = objVellavan.Mtrs__SR_Mtrs - objVellavan.RcvdMtrs;

                    olstStkRef.Add(objVellavan);
                }
                rdr.Close();
                return olstStkRef;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Serves the editing of record Id of type Prefix. It returns the open rows of AccId just
        /// as Read_Pending_Stockreferences does, plus the row that Id itself references, even when
        /// that row is already cleared. RcvdMtrs leaves out Id's own metres, which are reported
        /// separately in CurrentMtrs.
        /// </summary>
        public List<ABM6_Voucher.Defination.Stockreference> Read_Pending_Stockreferences_ForEdit(long Id, string strFlag, long AccId, string Prefix)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                List<ABM6_Voucher.Defination.Stockreference> olstStkRef = new List<ABM6_Voucher.Defination.Stockreference>();

                MySqlCommand cmd = new MySqlCommand("", cn);
                string sql = "select SR.*,I.IM_ItemName  ItemName from stock_reference SR,items I where ";
                sql = sql + "( (SR.SR_AccId=" + AccId.ToString() + " and SR.SR_Type IN (" + BindInList(cmd, (strFlag ?? "").Split(new string[] { "','" }, StringSplitOptions.None), "Flag") + ") and SR.SR_Clear='F' and SR.SR_ManualClear='F')";
                // This branch finds the edited row by SR_Id = Id and SR_Type = Prefix and selects
                // the row named by its SR_RefId and SR_RefType, with no clear-flag filter. If Id
                // is not of type Prefix, the subqueries return nothing and only the first branch
                // applies.
                sql = sql + " or ( SR.SR_Id in (Select SR_RefId from stock_reference where  SR_Id=" + Id.ToString() + " and SR_Type=@Prefix)";
                sql = sql + " and SR.SR_Type in (Select SR_RefType from stock_reference where SR_Id=" + Id.ToString() + " and SR_Type=@Prefix) ))";
                // The item join sits outside the OR, so it applies to both branches.
                sql = sql + " and SR.SR_ItemId = I.IM_ItemId ";

                sql = sql + " order by SR.SR_Date,SR.SR_InvNo";

                cmd.CommandText = sql;
                // @Prefix appears in both subqueries but is bound only once; the @Flag parameters
                // were already added by BindInList.
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    ABM6_Voucher.Defination.Stockreference objVellavan = new ABM6_Voucher.Defination.Stockreference();
                    objVellavan.Id__SR_Id = Convert.ToInt64(rdr["SR_Id"].ToString());
                    objVellavan.MacId__SR_MacId = int.Parse(rdr["SR_MacId"].ToString());
                    objVellavan.RecId__SR_RecId = int.Parse(rdr["SR_RecId"].ToString());
                    objVellavan.UserId__SR_UserId = int.Parse(rdr["SR_UserId"].ToString());
                    objVellavan.Year__SR_Year = rdr["SR_Year"].ToString();
                    objVellavan.Type__SR_Type = rdr["SR_Type"].ToString();
                    objVellavan.AccId__SR_AccId = Convert.ToInt32(rdr["SR_AccId"].ToString());
                    objVellavan.InvNo__SR_InvNo = rdr["SR_InvNo"].ToString();
                    if (rdr["SR_Date"] != null && rdr["SR_Date"].ToString() != "")
                    { objVellavan.Date__SR_Date = System.Convert.ToDateTime(rdr["SR_Date"].ToString()); }
                    objVellavan.ItemId__SR_ItemId = Convert.ToInt32(rdr["SR_ItemId"].ToString());
                    objVellavan.ItemName = rdr["ItemName"].ToString();
                    objVellavan.SrNo__SR_SRNo = int.Parse(rdr["SR_SRNo"].ToString());
                    objVellavan.BaleNo__SR_BaleNo = rdr["SR_BaleNo"].ToString();
                    objVellavan.RefNo__SR_RefNo = rdr["SR_RefNo"].ToString();
                    objVellavan.Qty__SR_Qty = Convert.ToDouble(rdr["SR_Qty"].ToString());
                    objVellavan.Mtrs__SR_Mtrs = Convert.ToDouble(rdr["SR_Mtrs"].ToString());
                    objVellavan.Rate__SR_Rate = Convert.ToDouble(rdr["SR_Rate"].ToString());
                    objVellavan.RefId__SR_RefId = Convert.ToInt64(rdr["SR_RefId"].ToString());
                    objVellavan.RefType__SR_RefType = rdr["SR_RefType"].ToString();
                    objVellavan.Remarks__SR_Remarks = rdr["SR_Remarks"].ToString();
                    objVellavan.Clear__SR_Clear = rdr["SR_Clear"].ToString();
                    objVellavan.ManualClear__SR_ManualClear = rdr["SR_ManualClear"].ToString();

                    cn = objCmp.ConnectForReader(1);
                    // The extra SR_Id filter counts receipts from every row except the record
                    // being edited.
                    string strRecSql = ("select Sum(SR_Mtrs) from stock_reference  where SR_RefId=" + objVellavan.Id__SR_Id + " and SR_RefType in (@RefType) and SR_ItemId = " + objVellavan.ItemId__SR_ItemId + " and SR_SrNO = " + objVellavan.SrNo__SR_SRNo + " and SR_Id  != " + Id + "");
                    MySqlCommand cmdRec = new MySqlCommand(strRecSql, cn);
                    cmdRec.Parameters.AddWithValue("@RefType", objVellavan.Type__SR_Type);
                    MySqlDataReader rdrRec = cmdRec.ExecuteReader();
                    rdrRec.Read();
                    if (rdrRec.GetValue(0) is DBNull)
                    { objVellavan.RcvdMtrs = 0; }
                    else
                    {
                        objVellavan.RcvdMtrs = double.Parse(rdrRec.GetValue(0).ToString());
                    }
                    rdrRec.Close();

                    cn = objCmp.ConnectForReader(2);
                    // Gets the metres that the edited record itself takes from this row, using
                    // connection slot 2.
                    string strCurRecSql = ("select Sum(SR_Mtrs) from stock_reference  where SR_RefId=" + objVellavan.Id__SR_Id + " and SR_RefType in (@RefType) and SR_ItemId = " + objVellavan.ItemId__SR_ItemId + " and SR_SrNO = " + objVellavan.SrNo__SR_SRNo + " and SR_Id  = " + Id + "");
                    MySqlCommand cmdCurRec = new MySqlCommand(strCurRecSql, cn);
                    cmdCurRec.Parameters.AddWithValue("@RefType", objVellavan.Type__SR_Type);
                    MySqlDataReader rdrCurRec = cmdCurRec.ExecuteReader();
                    rdrCurRec.Read();
                    if (rdrCurRec.GetValue(0) is DBNull)
                    { objVellavan.CurrentMtrs = 0; }
                    else
                    {
                        objVellavan.CurrentMtrs = double.Parse(rdrCurRec.GetValue(0).ToString());
                    }
                    rdrCurRec.Close();
                    // PendingMtrs subtracts only the other rows, so the edited record's own metres
                    // stay available to it. For example, SR_Mtrs 100 with other rows at 30 and the
                    // edited row at 50 gives RcvdMtrs 30, CurrentMtrs 50 and PendingMtrs 70.
                    objVellavan.PendingMtrs = objVellavan.Mtrs__SR_Mtrs - objVellavan.RcvdMtrs;

                    olstStkRef.Add(objVellavan);
                }
                rdr.Close();

                return olstStkRef;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private static string BindInList(MySqlCommand cmd, string[] values, string name)
        {
            string[] names = new string[values.Length];
            for (int k = 0; k < values.Length; k++)
            {
                names[k] = "@" + name + k;
                cmd.Parameters.AddWithValue(names[k], values[k]);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Splits on commas, trims each piece and removes one pair of enclosing single quotes, so
        /// 'A', B ,'C' gives A, B and C. A lone quote, or a piece quoted on one side only, keeps
        /// its quotes, and an empty string gives one empty item. A comma inside quotes still splits
        /// the value.
        /// </summary>
        private static string[] SplitQuotedList(string list)
        {
            string[] items = list.Split(',');
            for (int k = 0; k < items.Length; k++)
            {
                string v = items[k].Trim();
                if (v.Length >= 2 && v[0] == '\'' && v[v.Length - 1] == '\'')
                {
                    v = v.Substring(1, v.Length - 2);
                }
                items[k] = v;
            }
            return items;
        }

    }
}

/*
 * Builds one MySQL query chosen by the filter's Flag, runs it on a reader connection and fills the
 * caller's DataTable with the result. Each recognised Flag lists the inward voucher lines of one
 * prefix in the date range. It left joins the summed outward quantities of a follow-on prefix or
 * table, so each inward row carries what has moved on from it. The Flag values form a chain: PC,
 * JO, JI, JO-C, JI-C, JO-S, JI-S, JO-P, JI-P. Parameters are bound after the text is built. Errors
 * are shown in a message box and logged, not rethrown.
 */
using System;

using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using LorraTor;
using ABM6_Item.Defination;


namespace ABM6_Item.DataLayer
{
	public partial class ItemDL:ABM6_Item.baseItem
    {

        /// <summary>
        /// The ref table receives the rows. ObjItemFilter supplies Flag, ItemId, Cleared and the
        /// date range. A Flag outside the listed values leaves strQry empty, so no query runs and
        /// dt is left as it was.
        /// </summary>
        public void ReadAll_StockSummaryMILEVIA(ref DataTable dt, ItemFilter ObjItemFilter)
        {
            try
            {
                // The connection is taken before the query is built and is closed only after a
                // successful Fill inside the non-empty-query block.
                cn = objCmp.ConnectForReader(0);
                string fDt, tDt;
                // Both bounds are formatted as year-month-day strings, so they compare directly
                // with MySQL's date() output in every branch's BETWEEN clause.
                fDt = ObjItemFilter.FromDate.ToString("yyyy-MM-dd");
                tDt = ObjItemFilter.ToDate.ToString("yyyy-MM-dd");
                string strQry = "";

                // The Flag comparisons are exact and case-sensitive string matches, so "pc" or "
                // PC" selects no branch.
                if (ObjItemFilter.Flag == "PC")
                {


                    // Part A lists purchasechallan lines with prefix 'PC', joined to their item
                    // name and account. IT_PTS is exposed as RollNo and IM_Note1 as Flag.
                    strQry = " select *  from (  select IM.IM_Id,IM.IM_InvoiceNo VchNo, IM.IM_Date Vchdate,IM.IM_Prefix Process,IM_Note1 Flag,IT.IT_SrNo, ";
                    strQry += " I.IM_ItemName,IT.IT_Mtrs Inword,IT.IT_PTS RollNo,IT.IT_ItemId AITtemId  ,AM.AM_AccName AccName,AM.AM_AccId AccId";
                    strQry += " from   purchasechallan_master IM,purchasechallan_transaction IT,Items I,account_master AM  ";
                    strQry += " where IM.IM_Prefix = 'PC' and IT.IT_Id =IM.IM_Id    and I.IM_ItemId  = IT.IT_ItemId   and IM.IM_CustId = AM.AM_AccId";

                    // An ItemId of zero or less adds no item condition, so every item is listed.
                    // The same rule holds in every branch, for both the inward and the outward
                    // subquery.
                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_ItemId = @ItemId ";
                    // Only 'T' and 'F' narrow the result. 'T' binds @Cleared to the string "T",
                    // and any other character adds no clearing condition at all.
                    if (ObjItemFilter.Cleared == 'T')
                        strQry += "  AND IM.IM_Note1= @Cleared ";
                    else if (ObjItemFilter.Cleared == 'F')
                    {
                        // Under MySQL comparison rules, a NULL IM_Note1 makes != 'T' evaluate to
                        // NULL, so rows with no note value are excluded along with the cleared
                        // ones.
                        strQry += "  AND IM.IM_Note1 != 'T' ";
                    }

                    // The year restriction is added only when the whole requested range lies
                    // inside the company's From/To range. A range that crosses that boundary is
                    // matched on dates alone. This check exists only in the PC branch.
                    if (LorraTor.Company.FromDate <= ObjItemFilter.FromDate && ObjItemFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        strQry += " And IM.IM_Year = @CurrentYear ";
                    }
                    // date() drops any time part of IM_Date, so a voucher timed late on the ToDate
                    // still falls inside the range.
                    strQry += " and  date(IM.IM_Date) BETWEEN (@FromDate) and (@ToDate)  ";

                    strQry += "  order by I.IM_ItemName,VchNo) A   ";

                    // Part B sums metres and pieces of 'JO' jobwork lines per referenced document
                    // and item. Those totals become OutWord and OutWordRoll.
                    strQry += " left join  (select IM.IM_HasteId BITtemId,IT.IT_SrNo BSrNo,IM.IM_RefId BRefId,sum(IT_mtrs) OutWord,sum(IT_Pcs) OutWordRoll from   ";
                    strQry += " jobwork_master IM,jobwork_transaction IT  where IM.IM_Prefix = 'JO' and IT.IT_Id =IM.IM_Id   ";
                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IM.IM_HasteId = @ItemId ";
                    // The left join keeps every PC line even when nothing references it. In that
                    // case OutWord and OutWordRoll come back NULL rather than zero. Matching needs
                    // the document id, the item and the serial number to agree.
                    strQry += " group by IM_RefId,IM_HasteId )B on A.IM_Id = B.BRefId and A.AITtemId = B.BITtemId and A.IT_SrNo = B.BSrNo ";
                    // This outer ORDER BY decides the final row order: by voucher date, then
                    // voucher number.
                    strQry += " order by Vchdate,VchNo";
                }

                else if (ObjItemFilter.Flag == "JO")
                {


                    // For JO, the inward side is the 'JO' jobwork lines, and the outward side is
                    // the 'JI' lines that reference them.
                    strQry = " select *  from ( ";

                    // In this branch IM_Cleared supplies Flag and is the column the Cleared filter
                    // tests, where the PC branch uses IM_Note1.
                    strQry += " select IM.IM_Id,IM.IM_InvoiceNo VchNo, IM.IM_Date Vchdate,IM.IM_Prefix Process,IM_Cleared Flag,IT.IT_SrNo,I.IM_ItemName,  ";
                    strQry += " IT.IT_Mtrs Inword,IT.IT_Pcs RollNo,IT.IT_ItemId AITtemId ,AM.AM_AccName AccName,AM.AM_AccId AccId ";
                    strQry += "  from jobwork_master IM,jobwork_transaction IT,Items I ,account_master AM  ";
                    strQry += " where IM.IM_Prefix = 'JO' and IT.IT_Id =IM.IM_Id  and IM.IM_CustId = AM.AM_AccId ";

                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_ItemId = @ItemId ";
                    if (ObjItemFilter.Cleared == 'T')
                        strQry += "  AND IM.IM_Cleared= @Cleared ";
                    else if (ObjItemFilter.Cleared == 'F')
                    {
                        strQry += "  AND IM.IM_Cleared != 'T' ";
                    }
                    strQry += " and  date(IM.IM_Date) BETWEEN (@FromDate) and (@ToDate)  ";

                    // The item-name join condition is placed here, after the date filter, to close
                    // part A. It still has the same effect as the other WHERE conditions.
                    strQry += " and I.IM_ItemId  = IT.IT_ItemId ) A left join ";
                    // Received, damaged and sorted pieces from 'JI' lines are summed per
                    // referenced document, item and serial number. They are exposed as OutWord,
                    // Damage and Faint.
                    strQry += " (select IT.IT_ItemId BITtemId,IT.IT_SrNo BSrNo,IT.IT_RefId BRefId,sum(IT_RcvdPcs) OutWord ,sum(IT_DamagedPcs) Damage ,sum(IT_SortedPcs) Faint from  ";
                    strQry += " jobwork_master IM,jobwork_transaction IT ";
                    strQry += " where IM.IM_Prefix = 'JI' and IT.IT_Id =IM.IM_Id  ";
                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_ItemId = @ItemId ";
                    // Grouping on all three join keys gives at most one B row per A row, so the
                    // left join never duplicates an inward line.
                    strQry += " group by IT_RefId,IT_ItemId,IT_SrNo ";
                    strQry += " ) B on A.IM_Id = B.BRefId and A.AITtemId = B.BITtemId and A.IT_SrNo = B.BSrNo ";
                    strQry += " order by  A.Vchdate,A.VchNo";
                }
                else if (ObjItemFilter.Flag == "JI")
                {

                    // OutWord adds the JO-C total and the stock_master total, with ifnull turning
                    // a missing side into 0. For example, OutWord1 NULL and OutWord2 5 give 5, and
                    // both NULL give 0.
                    strQry = " select *,(ifnull(OutWord1,0)+ifnull(C.OutWord2,0)) OutWord from ( ";
                    // Inward rows here come from stock_reference entries of type 'JO' tied to 'JI'
                    // jobwork documents. SR_Remarks serves as RollNo and becomes the key the later
                    // joins match on.
                    strQry += " select SR.SR_Id,'JI' Process,SR.SR_RefNo VchNo,IM.IM_Date Vchdate,SR_Clear Flag ,SR.SR_ItemId AITtemId,I.IM_ItemName,SR_Remarks RollNo,SR.SR_Mtrs InWord ,AM.AM_AccName AccName,AM.AM_AccId AccId ";
                    strQry += " from stock_reference SR,jobwork_master IM,Items I ,account_master am ";
                    // SR.SR_Id is matched to the jobwork document id. Each stock_reference row
                    // therefore takes its date and account from that 'JI' document.
                    strQry += "  where SR.SR_Id = IM.IM_Id and IM.IM_Prefix  = 'JI' and  SR.SR_Type = 'JO'and I.IM_ItemId  = SR.SR_ItemId and IM.IM_CustId = AM.AM_AccId ";


                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and SR.SR_ItemId = @ItemId ";
                    if (ObjItemFilter.Cleared == 'T')
                        strQry += "  AND SR.SR_Clear= @Cleared ";
                    else if (ObjItemFilter.Cleared == 'F')
                    {
                        strQry += "  AND SR.SR_Clear != 'T' ";
                    }
                    strQry += " and  date(IM.IM_Date) BETWEEN (@FromDate) and (@ToDate)  ";

                    // This ORDER BY sits inside the derived table, and the outer ORDER BY at the
                    // end determines the order returned.
                    strQry += "order by SR_Remarks) A ";
                    // Metres of 'JO-C' lines are summed per referenced id, item and IT_Extra4.
                    // IT_Extra4 is matched to the stock reference's remarks value.
                    strQry += " left join (select IT.IT_ItemId BITtemId,IT.IT_RefId BRefId,IT_Extra4 ,sum(IT_Mtrs) OutWord1 from  ";

                    strQry += " jobwork_master IM,jobwork_transaction IT where IM.IM_Prefix = 'JO-C' and IT.IT_Id =IM.IM_Id  ";
                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_ItemId = @ItemId ";
                    // All three keys must agree: item, roll value against IT_Extra4, and stock
                    // reference id against IT_RefId.
                    strQry += " group by IT_RefId,IT_ItemId,IT_Extra4 Order By  IT_Extra4 ) B on A.AITtemId = B.BITtemId and A.RollNo = B.IT_Extra4 and A.SR_Id = B.BRefId ";


                    // stock_master quantities of voucher types 'I' and 'C' are summed per item and
                    // roll number. These totals are not restricted by date or by the item filter;
                    // only the join limits them to matching rows.
                    strQry += "Left Join  (select SUM(S_Qty) OutWord2, S_ItemId CITtemId,S_RollNo from  ";
                    strQry += "stock_master where S_VoucherType  in ('I','C')  group by S_ItemId,S_RollNo  ";
                    strQry += "Order By  S_RollNo ) C on A.AITtemId = C.CITtemId and A.RollNo = C.S_RollNo  ";

                    strQry += " order by  A.Vchdate,A.VchNo";




                }
                else if (ObjItemFilter.Flag == "JO-C")
                {

                    // OutWord totals the four B products, with each missing value counted as 0.
                    // For example, L=10, XL=NULL, XXL=4 and XXXL=NULL give 14.
                    strQry = " select *,((ifnull(B.L,0)+ifnull(B.XL,0)+ifnull(B.XXL,0)+ifnull(B.XXXL,0))) OutWord from ( ";
                    strQry += " select IM.IM_Id,IM.IM_InvoiceNo VchNo, IM.IM_Date Vchdate,IM.IM_Prefix Process,IM_Note3 Flag,IT.IT_Extra4 RollNo,I.IM_ItemName,IT.IT_Mtrs Inword,IT.IT_ItemId AITtemId  ,AM.AM_AccName AccName,AM.AM_AccId AccId ";
                    strQry += " FROM jobwork_master IM,jobwork_transaction IT,Items I,account_master  AM";

                    strQry += " where IM.IM_Prefix = 'JO-C' and IT.IT_Id =IM.IM_Id and I.IM_ItemId  = IT.IT_ItemId  and IM.IM_CustId = AM.AM_AccId ";

                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_ItemId = @ItemId ";
                    if (ObjItemFilter.Cleared == 'T')
                        strQry += "  AND IM.IM_Note3= @Cleared ";
                    else if (ObjItemFilter.Cleared == 'F')
                    {
                        strQry += "  AND IM.IM_Note3 != 'T' ";
                    }
                    strQry += " and  date(IM.IM_Date) BETWEEN (@FromDate) and (@ToDate)  ";

                    strQry += "  ) A   ";
                    strQry += " left join (select IT.IT_RMItemId BITtemId,IT.IT_RefId BRefId,IT_Extra4 ,   ";
                    // Each size column is a per-line product of two jobwork_transaction fields,
                    // summed across the group. IT_ToatalRare3 and IT_MRP are summed plainly as
                    // Damage and Faint.
                    strQry += " sum(IT_DisAmt*It_DisPer)L,sum(IT_VatAmt*It_VatPer)XL,sum(IT_AddTaxAmt*It_AddTaxPer)XXL,sum(IT_ToatalRare1*IT_ToatalRare2)XXXL ,  ";
                    strQry += " sum(IT_ToatalRare3) Damage,sum(IT_MRP) Faint from   ";
                    strQry += " jobwork_master IM,jobwork_transaction IT where IM.IM_Prefix = 'JI-C' and IT.IT_Id =IM.IM_Id  ";
                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_RMItemId = @ItemId ";
                    // B is keyed on IT_RMItemId, exposed as BITtemId, although it is grouped on
                    // IT_ItemId. A row joins only when the RM item equals the inward item and
                    // IT_Extra4 equals the roll value.
                    strQry += " group by IT_RefId,IT_ItemId,IT_Extra4  ) B on A.AITtemId = B.BITtemId and A.RollNo = B.IT_Extra4 and A.IM_Id = B.BRefId  ";
                    strQry += " order by  A.Vchdate,A.VchNo";
                }
                else if (ObjItemFilter.Flag == "JI-C")
                {

                    // The JI-C and later branches show inward quantities split into L, XL, XXL and
                    // XXXL columns. Beside them sit matching outward sums from the next prefix.
                    strQry = " select * from ( ";
                    strQry += " select IM.IM_Id,IM.IM_InvoiceNo VchNo, IM.IM_Date Vchdate,IM.IM_Prefix Process,IM_Note3 Flag,IT.IT_Extra4 RollNo,I.IM_ItemName,IT.IT_ItemId AITtemId, ";
                    // IT_Pcs is the total inward piece count. IT_DisAmt, IT_VatAmt, IT_AddTaxAmt
                    // and IT_ToatalRare1 are reused here as the four size quantities.
                    strQry += "  IT.IT_Pcs Inword,IT_DisAmt InWordL,IT_VatAmt InWordXL,IT_AddTaxAmt InWordXXL,IT_ToatalRare1 InWordXXXL ,AM.AM_AccName AccName,AM.AM_AccId AccId ";
                    strQry += " FROM jobwork_master IM,jobwork_transaction IT,Items I,account_master AM  ";

                    strQry += " where IM.IM_Prefix = 'JI-C' and IT.IT_Id =IM.IM_Id and I.IM_ItemId  = IT.IT_ItemId    and IM.IM_CustId = AM.AM_AccId";

                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_ItemId = @ItemId ";
                    if (ObjItemFilter.Cleared == 'T')
                        strQry += "  AND IM.IM_Note3= @Cleared ";
                    else if (ObjItemFilter.Cleared == 'F')
                    {
                        strQry += "  AND IM.IM_Note3 != 'T' ";
                    }
                    strQry += " and  date(IM.IM_Date) BETWEEN (@FromDate) and (@ToDate)  ";

                    strQry += "  ) A   ";
                    // The outward side sums the same four columns from 'JO-S' lines. Inward and
                    // outward sizes can then be compared column by column.
                    strQry += " left join (select IT.IT_ItemId BITtemId,IT.IT_RefId BRefId,IT_Extra4 , ";
                    strQry += " sum(IT_Pcs) OutWord , SUM(IT.IT_DisAmt) OutWordL,SUM(IT.IT_VatAmt) OutWordXL,SUM(IT.IT_AddTaxAmt) OutWordXXL,SUM(IT.IT_ToatalRare1) OutWordXXXL ";

                    strQry += " from   jobwork_master IM,jobwork_transaction IT where IM.IM_Prefix = 'JO-S' and IT.IT_Id =IM.IM_Id   ";
                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_ItemId = @ItemId ";
                    // The join keys match the JO-C branch: item, IT_Extra4 as roll, and referenced
                    // document id.
                    strQry += " group by IT_RefId,IT_ItemId,IT_Extra4  ) B on A.AITtemId = B.BITtemId and A.RollNo = B.IT_Extra4 and A.IM_Id = B.BRefId ";
                    strQry += " order by  A.Vchdate,A.VchNo";
                }
                else if (ObjItemFilter.Flag == "JO-S")
                {


                    // Inward 'JO-S' lines are matched against 'JI-S' receipts. The receipts sum
                    // IT_RcvdPcs as OutWord rather than IT_Pcs.
                    strQry = " select * from ( ";
                    strQry += " select IM.IM_Id,IM.IM_InvoiceNo VchNo, IM.IM_Date Vchdate,IM.IM_Prefix Process,IM_Note3 Flag,IT.IT_Extra4 RollNo,I.IM_ItemName,IT.IT_ItemId AITtemId, ";
                    strQry += " IT.IT_Pcs Inword,IT_DisAmt InWordL,IT_VatAmt InWordXL,IT_AddtaxAmt InWordXXL,IT_ToatalRare1 InWordXXXL ,AM.AM_AccName AccName,AM.AM_AccId AccId ";
                    strQry += " FROM jobwork_master IM,jobwork_transaction IT,Items I   ,account_master AM";

                    strQry += " where IM.IM_Prefix = 'JO-S' and IT.IT_Id =IM.IM_Id and I.IM_ItemId  = IT.IT_ItemId and IM.IM_CustId = AM.AM_AccId ";

                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_ItemId = @ItemId ";
                    if (ObjItemFilter.Cleared == 'T')
                        strQry += "  AND IM.IM_Note3= @Cleared ";
                    else if (ObjItemFilter.Cleared == 'F')
                    {
                        strQry += "  AND IM.IM_Note3 != 'T' ";
                    }
                    strQry += " and  date(IM.IM_Date) BETWEEN (@FromDate) and (@ToDate)  ";

                    strQry += " ) A   ";
                    strQry += " left join (select IT.IT_ItemId BITtemId,IT.IT_RefId BRefId,IT_Extra4 , ";
                    // IT_ToatalRare2 and IT_ToatalRare3 of the receipts are summed as Damage and
                    // Faint.
                    strQry += " sum(IT_RcvdPcs) OutWord , SUM(IT.IT_DisAmt) OutWordL,SUM(IT.IT_VatAmt) OutWordXL,SUM(IT.IT_AddTaxAmt) OutWordXXL,SUM(IT.IT_ToatalRare1) OutWordXXXL, ";

                    strQry += " sum(IT_ToatalRare2) Damage,sum(IT_ToatalRare3) Faint    ";
                    strQry += " from   jobwork_master IM,jobwork_transaction IT where IM.IM_Prefix = 'JI-S' and IT.IT_Id =IM.IM_Id   ";
                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_ItemId = @ItemId ";
                    strQry += " group by IT_RefId,IT_ItemId,IT_Extra4  ) B on A.AITtemId = B.BITtemId and A.RollNo = B.IT_Extra4 and A.IM_Id = B.BRefId ";
                    strQry += " order by  A.Vchdate,A.VchNo";
                }
                else if (ObjItemFilter.Flag == "JI-S")
                {

                    strQry = " select * from ( ";
                    // From JI-S on, the serial number IT_SrNo serves as RollNo, and the outward
                    // join matches on IT_SrNo instead of IT_Extra4.
                    strQry += " select IM.IM_Id,IM.IM_InvoiceNo VchNo, IM.IM_Date Vchdate,IM.IM_Prefix Process,IM_Note3 Flag,IT.IT_SrNo RollNo,I.IM_ItemName,IT.IT_ItemId AITtemId, ";
                    strQry += " IT.IT_RcvdPcs Inword,IT_DisAmt InWordL,IT_VatAmt InWordXL,IT_AddTaxAmt InWordXXL,IT_ToatalRare1 InWordXXXL ,AM.AM_AccName AccName,AM.AM_AccId AccId ";
                    strQry += " FROM jobwork_master IM,jobwork_transaction IT,Items I ,account_master AM  ";

                    strQry += " where IM.IM_Prefix = 'JI-S' and IT.IT_Id =IM.IM_Id and I.IM_ItemId  = IT.IT_ItemId   and IM.IM_CustId = AM.AM_AccId ";

                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_ItemId = @ItemId ";
                    if (ObjItemFilter.Cleared == 'T')
                        strQry += "  AND IM.IM_Note3= @Cleared ";
                    else if (ObjItemFilter.Cleared == 'F')
                    {
                        strQry += "  AND IM.IM_Note3 != 'T' ";
                    }
                    strQry += " and  date(IM.IM_Date) BETWEEN (@FromDate) and (@ToDate)  ";

                    strQry += " ) A   ";
                    // Pieces and the four size columns of 'JO-P' lines are summed per referenced
                    // document, item and serial number.
                    strQry += " left join (select IT.IT_ItemId BITtemId,IT.IT_RefId BRefId,IT.IT_SrNo , ";
                    strQry += " sum(IT_Pcs) OutWord, SUM(IT.IT_DisAmt) OutWordL,SUM(IT.IT_VatAmt) OutWordXL,SUM(IT.IT_AddTaxAmt) OutWordXXL,SUM(IT.IT_ToatalRare1) OutWordXXXL ";

                    strQry += " from   jobwork_master IM,jobwork_transaction IT where IM.IM_Prefix = 'JO-P' and IT.IT_Id =IM.IM_Id   ";
                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_ItemId = @ItemId ";
                    // Because RollNo is IT_SrNo here, a JO-P line joins only when its own IT_SrNo
                    // equals the inward line's serial number.
                    strQry += " group by IT_RefId,IT_ItemId,IT_SrNo  ) B on A.AITtemId = B.BITtemId and A.RollNo = B.IT_SrNo and A.IM_Id = B.BRefId ";
                    strQry += " order by  A.Vchdate,A.VchNo";

                }
                else if (ObjItemFilter.Flag == "JO-P")
                {

                    strQry = " select * from ( ";
                    // In this branch IT_Flag of the line is exposed as RollNo, but the join below
                    // compares RollNo with IT_SrNo of the 'JI-P' lines.
                    strQry += " select IM.IM_Id,IM.IM_InvoiceNo VchNo, IM.IM_Date Vchdate,IM.IM_Prefix Process,IM_Note3 Flag,IT.IT_Flag RollNo,I.IM_ItemName,IT.IT_ItemId AITtemId, ";
                    strQry += " IT.IT_Pcs Inword,IT_DisAmt InWordL,IT_VatAmt InWordXL,IT_AddTaxAmt InWordXXL,IT_ToatalRare1 InWordXXXL ,AM.AM_AccName AccName,AM.AM_AccId AccId ";
                    strQry += " FROM jobwork_master IM,jobwork_transaction IT,Items I   ,account_master AM";

                    strQry += " where IM.IM_Prefix = 'JO-P' and IT.IT_Id =IM.IM_Id and I.IM_ItemId  = IT.IT_ItemId   and IM.IM_CustId = AM.AM_AccId ";

                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_ItemId = @ItemId ";
                    if (ObjItemFilter.Cleared == 'T')
                        strQry += "  AND IM.IM_Note3= @Cleared ";
                    else if (ObjItemFilter.Cleared == 'F')
                    {
                        strQry += "  AND IM.IM_Note3 != 'T' ";
                    }
                    strQry += " and  date(IM.IM_Date) BETWEEN (@FromDate) and (@ToDate)  ";

                    strQry += "  ) A   ";
                    // Outward totals are summed from 'JI-P' lines, grouped on the same keys the
                    // join uses.
                    strQry += " left join (select IT.IT_ItemId BITtemId,IT.IT_RefId BRefId,IT_SrNo , ";
                    strQry += " sum(IT_Pcs) OutWord, SUM(IT.IT_DisAmt) OutWordL,SUM(IT.IT_VatAmt) OutWordXL,SUM(IT.IT_AddTaxAmt) OutWordXXL,SUM(IT.IT_ToatalRare1) OutWordXXXL ";

                    strQry += " from   jobwork_master IM,jobwork_transaction IT where IM.IM_Prefix = 'JI-P' and IT.IT_Id =IM.IM_Id   ";
                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_ItemId = @ItemId ";
                    strQry += " group by IT_RefId,IT_ItemId,IT_SrNo  ) B on A.AITtemId = B.BITtemId and A.RollNo = B.IT_SrNo and A.IM_Id = B.BRefId ";
                    strQry += " order by  A.Vchdate,A.VchNo";

                }
                else if (ObjItemFilter.Flag == "JI-P")
                {

                    // The outward side here is the whole own item's open order and invoice totals,
                    // not per-document sums. Every matching inward row therefore receives the same
                    // B and C values.
                    strQry = " select * from ( ";
                    strQry += " select IM.IM_Id,IM.IM_InvoiceNo VchNo, IM.IM_Date Vchdate,IM.IM_Prefix Process,IM_Note3 Flag,IT.IT_SrNo RollNo,I.IM_ItemName,IT.IT_ItemId AITtemId, ";
                    strQry += " IT.IT_RcvdPcs Inword,IT_DisAmt InWordL,IT_VatAmt InWordXL,IT_AddTaxAmt InWordXXL,IT_ToatalRare1 InWordXXXL ,AM.AM_AccName AccName,AM.AM_AccId AccId ";
                    strQry += " FROM jobwork_master IM,jobwork_transaction IT,Items I ,account_master AM  ";

                    strQry += " where IM.IM_Prefix = 'JI-P' and IT.IT_Id =IM.IM_Id and I.IM_ItemId  = IT.IT_ItemId   and IM.IM_CustId = AM.AM_AccId ";

                    if (ObjItemFilter.ItemId > 0)
                        strQry += " and IT.IT_ItemId = @ItemId ";
                    if (ObjItemFilter.Cleared == 'T')
                        strQry += "  AND IM.IM_Note3= @Cleared ";
                    else if (ObjItemFilter.Cleared == 'F')
                    {
                        strQry += "  AND IM.IM_Note3 != 'T' ";
                    }
                    strQry += " and  date(IM.IM_Date) BETWEEN (@FromDate) and (@ToDate)  ";

                    strQry += " ) A   ";

                    // Each size subquery is an aggregate with no GROUP BY, so it returns exactly
                    // one row even when no lines match, giving a NULL sum. Joining these single
                    // rows without conditions yields one combined row. Only order lines whose
                    // IT_Cleared is not 'T' are counted.
                    strQry += "  left join (select * from (SELECT sum(IT_Pcs) OutWordLO from order_transaction  " + System.Environment.NewLine;
                    strQry += " where it_ItemId = @OwnItemId  and IT_Cleared != 'T' and IT_Remark3 = 'L') L join " + System.Environment.NewLine;

                    strQry += " (SELECT sum(IT_Pcs) OutWordXLO FROM order_transaction  " + System.Environment.NewLine;
                    strQry += " where it_ItemId = @OwnItemId  and IT_Cleared != 'T' and IT_Remark3 = 'XL') XL join " + System.Environment.NewLine;

                    strQry += " (SELECT sum(IT_Pcs) OutWordXXLO FROM order_transaction  " + System.Environment.NewLine;
                    strQry += " where it_ItemId = @OwnItemId  and IT_Cleared != 'T' and IT_Remark3 = 'XXL') XXL join " + System.Environment.NewLine;

                    strQry += " (SELECT sum(IT_Pcs) OutWordXXXLO FROM order_transaction  " + System.Environment.NewLine;
                    strQry += " where it_ItemId = @OwnItemId  and IT_Cleared != 'T' and IT_Remark3 = 'XXXL') XXXL  JOIN " + System.Environment.NewLine;

                    // This last piece also returns it_ItemId as BITtemId, which is the only column
                    // the join to A can match on.
                    strQry += " (SELECT sum(IT_Pcs) OutWordO, it_ItemId BITtemId FROM order_transaction  " + System.Environment.NewLine;
                    strQry += " where it_ItemId = @OwnItemId  and IT_Cleared != 'T' and IT_Remark3 = 'L') T) B  on A.AITtemId = B.BITtemId  " + System.Environment.NewLine;


                    // The invoice_transaction totals are built the same way as the order totals,
                    // but without the cleared condition. They are exposed as OutWordL to
                    // OutWordXXXL and OutWord.
                    strQry += " left join (select * from (SELECT sum(IT_Pcs) OutWordL from invoice_transaction  " + System.Environment.NewLine;
                    strQry += " where it_ItemId = @OwnItemId   and IT_Remark3 = 'L') L join " + System.Environment.NewLine;

                    strQry += " (SELECT sum(IT_Pcs) OutWordXL FROM invoice_transaction  " + System.Environment.NewLine;
                    strQry += " where it_ItemId = @OwnItemId   and IT_Remark3 = 'XL') XL join " + System.Environment.NewLine;

                    strQry += " (SELECT sum(IT_Pcs) OutWordXXL FROM invoice_transaction  " + System.Environment.NewLine;
                    strQry += " where it_ItemId = @OwnItemId   and IT_Remark3 = 'XXL') XXL join " + System.Environment.NewLine;

                    strQry += " (SELECT sum(IT_Pcs) OutWordXXXL FROM invoice_transaction  " + System.Environment.NewLine;
                    strQry += " where it_ItemId = @OwnItemId   and IT_Remark3 = 'XXXL') XXXL  JOIN " + System.Environment.NewLine;

                    strQry += " (SELECT sum(IT_Pcs) OutWord, it_ItemId BITtemId FROM invoice_transaction  " + System.Environment.NewLine;
                    strQry += " where it_ItemId = @OwnItemId   and IT_Remark3 = 'L') T) C   on A.AITtemId = B.BITtemId  " + System.Environment.NewLine;

                    strQry += " order by  A.Vchdate,A.VchNo";
                }
                

                // An empty strQry means no branch matched, so the adapter is never created.
                if (strQry != "")
                {

                    MySqlDataAdapter adp = new MySqlDataAdapter(strQry, cn);
                    // All six parameters are bound in every case, whichever branch built the text.
                    // Each branch names only the ones it uses.
                    adp.SelectCommand.Parameters.AddWithValue("@ItemId", ObjItemFilter.ItemId);
                    adp.SelectCommand.Parameters.AddWithValue("@Cleared", ObjItemFilter.Cleared.ToString());
                    adp.SelectCommand.Parameters.AddWithValue("@FromDate", fDt);
                    adp.SelectCommand.Parameters.AddWithValue("@ToDate", tDt);
                    adp.SelectCommand.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                    // @OwnItemId takes this instance's ItemId, not the filter's ItemId, and only
                    // the JI-P text refers to it.
                    adp.SelectCommand.Parameters.AddWithValue("@OwnItemId", ItemId);
                    // Fill adds the result rows to the table passed in and does not clear it
                    // first. A reused table therefore keeps its earlier rows.
                    adp.Fill(dt);
                    cn.Close();
                }
            }
            catch (Exception er)
            {
                // The message combines the runtime class name, this method's name, and the
                // exception's message and source. It is shown to the user and then written to the
                // exception log, and the method returns normally.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}

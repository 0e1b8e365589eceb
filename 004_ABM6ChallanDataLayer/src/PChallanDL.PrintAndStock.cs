/*
 * Prepares rows for the rpt_invoice print table and rebuilds stock entries for purchase challans.
 * SaveTo_rpt_invoice gets a page size from the company INI file through Read_MaxCounter_ForReport.
 * It then numbers and saves each given row with its page number, pads the last page with blank
 * rows made by Clear_Print_Transaction, and stores the final serial number on the header.
 * PurchaseChallan_ToStockMaster first filters its id list through SafeIdList, deletes the matching
 * 'P' stock rows, recomputes stock for the items they touched, and saves the challan lines to
 * stock again one at a time. Both database paths reconnect through objCmp into the shared cn
 * field.
 */
using System;
using ABM6_Challan.Defination;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data;
using System.Collections.Generic;
namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        #region Write Indivisual Sales Invoice
        /// <summary>
        /// Reads the page size for a print section from the MaxCounter key of that section in
        /// oGlobal.CompanyIni. A missing key gives the default "10", so 10 rows per page.
        /// </summary>
        public int Read_MaxCounter_ForReport(string SectionName)
        {
            try
            {
                string reader = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, SectionName.ToString(), "MaxCounter", "10");
                return int.Parse(reader.ToString());

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A value that does not parse as an integer is shown, logged and turned into 0, so
                // the caller receives 0 as the page size instead of an exception.
                return 0;
            }
        }
        /// <summary>
        /// Saves lstRptInv as numbered print rows, tagging each with its page number in
        /// DBFactor__IM_DFactor. It then adds blank rows so the last page is full and records the
        /// highest serial number on the header. SectionType picks both the INI section for the page
        /// size and the title printed on each row.
        /// </summary>
        public void SaveTo_rpt_invoice(List<ABM6_Quote.Defination.rpt_invoice> lstRptInv, string SectionType)
        {
            try
            {
                LorraTor.AmiData objA = new LorraTor.AmiData();
                int result = 0;
                int MaxCounter = 0;
                int LoopCounter = 0;
                int ILines = 0;
                int Pagecounter = 0;
                ABM6_Quote.Defination.rpt_invoice objDummy = new ABM6_Quote.Defination.rpt_invoice();



                // Invoice reads SalesInvoiceList, while Challan, Transport and Packing Slip all
                // share the PurchaseChallanList page size.
                if (SectionType.ToString() == "Invoice")
                {
                    MaxCounter = Read_MaxCounter_ForReport("SalesInvoiceList");
                }
                else if (SectionType.ToString() == "Challan")
                {
                    MaxCounter = Read_MaxCounter_ForReport("PurchaseChallanList");
                }
                else if (SectionType.ToString() == "Transport")
                {
                    MaxCounter = Read_MaxCounter_ForReport("PurchaseChallanList");
                }
                else if (SectionType.ToString() == "Packing Slip")
                {
                    MaxCounter = Read_MaxCounter_ForReport("PurchaseChallanList");
                }
                else
                {
                    // Any other section type names its own INI section, with a default of 20. A
                    // value that fails to convert here is not caught locally and ends in the outer
                    // catch, so no rows are saved.
                    string val = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounter", "20");
                    MaxCounter = Convert.ToInt32(val.ToString());

                }
                // Pagecounter keeps the page size for the remainder checks after the loop, because
                // MaxCounter is later reused as the count of blank rows to write.
                Pagecounter = MaxCounter;
                ILines = 1;

                for (LoopCounter = 0; LoopCounter < lstRptInv.Count; LoopCounter++)
                {

                    // Challan and Packing Slip get fixed printed titles; every other section type,
                    // such as Invoice or Transport, is printed as given.
                    if (SectionType == "Challan")
                    {
                        lstRptInv[LoopCounter].InvoiceType__IM_InvoiceType = "DELIVERY CHALLAN";
                    }
                    else if (SectionType == "Packing Slip")
                    {
                        lstRptInv[LoopCounter].InvoiceType__IM_InvoiceType = "PACKING SLIP";
                    }
                    else
                    {
                        lstRptInv[LoopCounter].InvoiceType__IM_InvoiceType = SectionType.ToString();
                    }
                    lstRptInv[LoopCounter].SrNo__IT_SrNo = LoopCounter + 1;
                    lstRptInv[LoopCounter].DBFactor__IM_DFactor = ILines;
                    lstRptInv[LoopCounter].SaveFlag = "New";

                    // objDummy ends up holding the last row saved. That row is the template for
                    // the blank rows and the source of IM_Id for the final update.
                    objDummy = lstRptInv[LoopCounter]; objA = lstRptInv[LoopCounter];
                    result = ObjAmiDL.Save(objA);

                    // Moves to the next page after every MaxCounter rows. With MaxCounter 10 and
                    // ILines 1, row 10 gives 10 / 1 = 10, so row 11 starts page 2. On page 2, row
                    // 20 gives 20 / 2 = 10, so row 21 starts page 3.
                    if (((LoopCounter + 1) / ILines) == MaxCounter)
                    {
                        ILines = ILines + 1;
                    }
                }
                //blank lines
                int remainder = 0;
                if (LoopCounter == MaxCounter || (LoopCounter > 0 && LoopCounter % Pagecounter == 0))
                {
                    // This branch runs when the list exactly fills one or more pages. Here
                    // MaxCounter goes negative and remainder stays 0, so the padding loops below
                    // write nothing.
                    MaxCounter = MaxCounter - (LoopCounter + 1);
                }
                else
                {
                    // LoopCounter already equals the list count after the loop, and the blank rows
                    // fill the rest of the last page. With 13 lines and a page size of 10,
                    // remainder is 13 % 10 = 3, and 10 - 3 = 7 blank rows are written, numbered
                    // 14 to 20.
                    remainder = LoopCounter % Pagecounter;
                    if (remainder > 0)
                        MaxCounter = MaxCounter - remainder;
                }
                if (remainder > 0)
                {
                    for (remainder = 1; remainder <= MaxCounter; remainder++)
                    {
                        LoopCounter = LoopCounter + 1;
                        // Only the line fields are reset, so each blank row keeps the header
                        // fields and the DBFactor__IM_DFactor page of the last real row. With 13
                        // rows and a page size of 10, blank rows 14 to 20 all carry page 2.
                        Clear_Print_Transaction(ref objDummy);
                        objDummy.SrNo__IT_SrNo = LoopCounter; objDummy.Visible__IM_Visible = 'Y';
                        objDummy.SaveFlag = "New";
                        objA = objDummy;
                        result = ObjAmiDL.Save(objA);
                    }
                }
                else
                {
                    // A remainder of zero here means the lines fill whole pages, so no blank rows
                    // are written, or the list is empty, which gets a full page of blank rows.
                    if (remainder == 0 && (LoopCounter + 1) < Pagecounter)
                    {
                        for (remainder = 1; remainder <= MaxCounter; remainder++)
                        {
                            LoopCounter = LoopCounter + 1;
                            Clear_Print_Transaction(ref objDummy);
                            objDummy.SrNo__IT_SrNo = LoopCounter; objDummy.Visible__IM_Visible = 'Y';
                            objDummy.SaveFlag = "New";
                            objA = objDummy;
                            result = ObjAmiDL.Save(objA);
                        }
                    }
                }

                int LineNum = 0;
                // LineNum is the last serial number written, blank rows included. Thirteen rows on
                // pages of 10 give 20, and exactly 20 rows also give 20.
                LineNum = LoopCounter;
                cn = objCmp.ConnectForReader(0);
                // Stores that number as IM_MaxSrNo on every rpt_invoice row whose IM_Id matches
                // objDummy. After the loops, objDummy is the last list row or the last blank row
                // built from it.
                MySqlCommand SCmd = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=" + LineNum + " where IM_Id=" + objDummy.Id__IM_Id, cn);
                SCmd.ExecuteNonQuery();


            }
            catch (Exception ex)
            {
                // A failure at any step is shown and logged but not rethrown, and rows saved
                // before the failure stay in rpt_invoice.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }


        #endregion

        /// <summary>
        /// Rebuilds a comma-separated id list, keeping only entries that parse as long integers. As
        /// a result, only digits, minus signs and commas reach the SQL text built from it. For
        /// example, "'12', 7,abc" becomes "12,7", and null or an input with no valid entries gives
        /// an empty string.
        /// </summary>
        private static string SafeIdList(string ids)
        {
            List<string> parts = new List<string>();
            foreach (string part in (ids ?? "").Split(','))
            {
                long id;
                if (long.TryParse(part.Trim().Trim('\''), out id))
                    parts.Add(id.ToString());
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Rebuilds the stock entries of the given purchase challans. It removes their existing 'P'
        /// stock rows, recomputes stock for the affected items, then saves each challan line to
        /// stock again. The method has no catch, so database or parse errors propagate to the
        /// caller.
        /// </summary>
        public void PurchaseChallan_ToStockMaster(string StrIds)
        {
            StrIds = SafeIdList(StrIds);
            cn = objCmp.ConnectForReader(0);
            // The affected item ids are read before the delete below, since the delete removes the
            // rows they come from. Grouping by S_ItemId gives one row per item.
            string Qry = " select * from stock_master where S_Id in (" + StrIds + ") and S_VoucherType = 'P'  group by S_ItemId  ", StrSql = "";
            MySqlDataAdapter adap = new MySqlDataAdapter(Qry, cn);
            DataTable dtbl = new DataTable();
            adap.Fill(dtbl);

            StrSql = "Delete from stock_master where S_VoucherType in ('P') and S_Id in (" + StrIds + ")";
            cn = objCmp.ConnectForReader(0);
            MySqlCommand SCmd = new MySqlCommand(StrSql, cn);
            SCmd.ExecuteNonQuery();

            // Stock for each item is recomputed after its challan rows are gone and before the
            // lines are saved again below.
            for (int i = 0; i < dtbl.Rows.Count; i++)
            {
                long itemId = long.Parse(dtbl.Rows[i]["S_ItemId"].ToString());
                ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(itemId, objCmp, oGlobal, ObjAmiDL);
            }

            dtbl = new DataTable();
            StrSql = "  select IM.*,IT.*  from purchasechallan_master IM,purchasechallan_transaction IT ";
            // Joins each header to its lines by IM_Id = IT_Id, giving one row per challan line.
            StrSql = StrSql + "  where IM.IM_Id = IT.IT_Id     and IM_Id in (" + StrIds + ") ";

            adap = new MySqlDataAdapter(StrSql, cn);
            adap.Fill(dtbl);

            // Each joined row becomes a new PChallan holding just that one line, so
            // Save_ChallanToStockMaster runs once per line rather than once per challan.
            for (int i = 0; i < dtbl.Rows.Count; i++)
            {
                PChallan objA = new PChallan();

                // A NULL column reads as an empty string through ToString. That makes int.Parse,
                // long.Parse or double.Parse throw, which stops the whole method.
                objA.Id__IM_Id = long.Parse(dtbl.Rows[i]["IM_Id"].ToString());
                objA.MacId__IM_MacId = int.Parse(dtbl.Rows[i]["IM_MacId"].ToString());
                objA.UserId__IM_UserId = int.Parse(dtbl.Rows[i]["IM_UserId"].ToString());
                objA.RecordId__IM_RecId = int.Parse(dtbl.Rows[i]["IM_RecId"].ToString());
                objA.Date__IM_Date = Convert.ToDateTime(dtbl.Rows[i]["IM_Date"].ToString());
                objA.ModifiedDate__IM_ModifiedDate = Convert.ToDateTime(dtbl.Rows[i]["IM_Date"].ToString());
                objA.EntryDate__IM_EntryDate = Convert.ToDateTime(dtbl.Rows[i]["IM_Date"].ToString());
                objA.Year__IM_Year = dtbl.Rows[i]["IM_Year"].ToString();
                objA.Remarks1__IM_Remarks1 = dtbl.Rows[i]["IM_Remarks1"].ToString();
                objA.CustomerId__IM_CustId = int.Parse(dtbl.Rows[i]["IM_CustId"].ToString());
                objA.CustRefNo__IM_CustRefNo = dtbl.Rows[i]["IM_CustRefNo"].ToString();
                objA.InvoiceNumber__IM_InvoiceNo = dtbl.Rows[i]["IM_InvoiceNo"].ToString();
                objA.Note1__IM_Note1 = dtbl.Rows[i]["IM_Note1"].ToString();

                PChallanTransaction objB = new PChallanTransaction();
                objB.SrNo__IT_SrNo = int.Parse(dtbl.Rows[i]["IT_SrNo"].ToString());
                objB.ItemId__IT_ItemId = int.Parse(dtbl.Rows[i]["IT_ItemId"].ToString());
                objB.ItemId1__IT_ItemId1 = int.Parse(dtbl.Rows[i]["IT_ItemId1"].ToString());
                objB.StockQty__IT_StockQty = double.Parse(dtbl.Rows[i]["IT_StockQty"].ToString());
                objB.Desc1__IT_Desc1 = dtbl.Rows[i]["IT_Desc1"].ToString();
                objB.Desc2__IT_Desc2 = dtbl.Rows[i]["IT_Desc2"].ToString();
                objB.Desc3__IT_Desc3 = dtbl.Rows[i]["IT_Desc3"].ToString();
                objB.Desc4__IT_Desc4 = dtbl.Rows[i]["IT_Desc4"].ToString();
                objB.Remark1__IT_Remark1 = dtbl.Rows[i]["IT_Remark1"].ToString();
                objB.Rate__IT_Rate = double.Parse(dtbl.Rows[i]["IT_Rate"].ToString());
                objB.Pcs__IT_Pcs = double.Parse(dtbl.Rows[i]["IT_Pcs"].ToString());
                objB.Mtrs__IT_Mtrs = double.Parse(dtbl.Rows[i]["IT_Mtrs"].ToString());
                // The stored IT_StockQty read above is replaced here. Stock quantity is pieces by
                // default, metres when the rate type is M, and metres when the rate type is P but
                // pieces are 0.
                objB.StockQty__IT_StockQty = objB.Pcs__IT_Pcs;
                objB.RateType__IT_RateType = dtbl.Rows[i]["IT_RateType"].ToString();
                if (objB.RateType__IT_RateType == "M")
                {
                    objB.StockQty__IT_StockQty = objB.Mtrs__IT_Mtrs;
                }
                if (objB.RateType__IT_RateType == "P" && objB.Pcs__IT_Pcs == 0)
                {
                    objB.StockQty__IT_StockQty = objB.Mtrs__IT_Mtrs;
                }
                // A zero result still falls back to pieces for an M line with no metres. For
                // example, RateType M with Pcs 5 and Mtrs 0 gives 0 from the step above and then 5
                // here.
                if (objB.StockQty__IT_StockQty == 0)
                {
                    if (objB.RateType__IT_RateType == "P" && objB.Pcs__IT_Pcs == 0)
                    {
                        objB.StockQty__IT_StockQty = objB.Mtrs__IT_Mtrs;
                    }
                    if (objB.RateType__IT_RateType == "M" && objB.Mtrs__IT_Mtrs == 0)
                    {
                        objB.StockQty__IT_StockQty = objB.Pcs__IT_Pcs;
                    }
                }
                objB.S__IT_S = double.Parse(dtbl.Rows[i]["IT_S"].ToString());
                objB.M__IT_M = double.Parse(dtbl.Rows[i]["IT_M"].ToString());
                objB.L__IT_L = double.Parse(dtbl.Rows[i]["IT_L"].ToString());
                objB.XL__IT_XL = double.Parse(dtbl.Rows[i]["IT_XL"].ToString());
                objB.TwoXL__IT_2XL = double.Parse(dtbl.Rows[i]["IT_2XL"].ToString());
                objB.ThreeXL__IT_3XL = double.Parse(dtbl.Rows[i]["IT_3XL"].ToString());
                objB.FourXL__IT_4XL = double.Parse(dtbl.Rows[i]["IT_4XL"].ToString());
                objB.FREESIZE__IT_FREESIZE = double.Parse(dtbl.Rows[i]["IT_FREESIZE"].ToString());
                objB.Color__IT_Color = dtbl.Rows[i]["IT_Color"].ToString();
                objB.ColorIds__IT_ColorIds = dtbl.Rows[i]["IT_ColorIds"].ToString();

                objA.InvoiceItemDetail.Add(objB);
                this.Save_ChallanToStockMaster(ref objA, "Save", true);
            }
        }
        /// <summary>
        /// Resets the line-level IT_ fields of a print row to zero or empty so the object can be
        /// saved again as a blank line. The header fields, Visible__IM_Visible and
        /// DBFactor__IM_DFactor are left as they were.
        /// </summary>
        public void Clear_Print_Transaction(ref ABM6_Quote.Defination.rpt_invoice objIP)
        {
            try
            {
                // The blank line keeps the header's IM_Id as its IT_Id, so it stays linked to the
                // same document.
                objIP.Id__IT_Id = objIP.Id__IM_Id;
                objIP.ItemId__IT_ItemId = 0;
                // SrNo is zeroed here and set again by the caller after each clear.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }    
        }
    }
}

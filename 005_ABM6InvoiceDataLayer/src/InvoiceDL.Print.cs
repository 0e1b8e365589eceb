/*
 * Writes invoice data into the rpt_invoice report table so it can be printed. Print_InvoiceList
 * saves a single record carrying received and pending amounts. Print saves one record per invoice
 * item, stamps each with a page number and pads the last page with blank numbered records, then
 * writes the final serial number onto the header with a direct MySQL update. Both methods fill one
 * rpt_invoice object through Print_MasterData and pass it to ObjAmiDL.Save. Print_TransactionData
 * copies one item into that object and adds its pieces to the shared TotalPcs field.
 */
using System;
using System.Windows.Forms;

using ABM6_Account;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Item.Defination;
using MySql.Data.MySqlClient;
using ABM6_Reference;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    #region InvoiceDL
    public partial class InvoiceDL
    {
        #region Print

        /// <summary>
        /// Saves one summary record and no item records. The Rate and SubTotal columns carry
        /// ReceivedAmount and PendingAmount, and EntryDate carries ReceivedDate. These three are
        /// set before Print_MasterData runs; OriginalDup and WithAddress are set after it. Returns
        /// 1 once the save completes and 0 if anything throws.
        /// </summary>
        public int Print_InvoiceList(Invoice ObjInvoice, string OriginalDup, char WithAddress, string SectionType)
        {
            try
            {
                AmiData ObjAmiDataObj = new AmiData();
                rpt_invoice ObjPrintObj = new rpt_invoice();
                int MaxCounter = 0;
                long Save;

                if (SectionType.ToString() == "Invoice")
                {
                    MaxCounter = Read_MaxCounter_ForReport("SalesInvoiceList");
                }
                else if (SectionType.ToString() == "Challan")
                {
                    MaxCounter = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Transport")
                {
                    MaxCounter = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "InvoiceList")
                {
                    MaxCounter = 1;
                }

                ObjPrintObj = new rpt_invoice();
                ObjPrintObj.Rate__IT_Rate = ObjInvoice.ReceivedAmount;
                ObjPrintObj.SubTotal__IT_SubTotal = ObjInvoice.PendingAmount;
                ObjPrintObj.ReceivedAmount = ObjInvoice.ReceivedAmount;
                ObjPrintObj.PendingAmount = ObjInvoice.PendingAmount;
                ObjPrintObj.EntryDate__IM_EntryDate = ObjInvoice.ReceivedDate;
                Print_MasterData(ref ObjPrintObj, ref ObjInvoice);
                ObjPrintObj.OriinalDuplicate__IM_OriginalDup = OriginalDup.ToString();
                ObjPrintObj.Visible__IM_Visible = WithAddress;
                ObjPrintObj.SaveFlag = "New";
                ObjAmiDataObj = ObjPrintObj;
                Save = Convert.ToInt64(ObjAmiDL.Save(ObjAmiDataObj));

                return 1;
            }
            catch (Exception e)
            {
                // The error is both shown to the user and written to the exception log, and the
                // method returns 0 rather than rethrowing. Callers must test for 1 to know the
                // record was saved.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message +
                    " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Sends the header and every item to the report table, then pads the last page so it is
        /// full. The page size comes from Read_MaxCounter_ForReport for the section. A section
        /// matching none of the branches leaves MaxCounter at 0. With any items, the later i %
        /// CompanyId then throws DivideByZeroException, which ends in the catch and a return of 0.
        /// </summary>
        public int Print(Invoice ObjInvoice, string OriginalDup, char WithAddress, string SectionType)
        {
            try
            {
                AmiData ObjAmiDataObj = new AmiData();
                rpt_invoice ObjPrintObj = new rpt_invoice();
                int MaxCounter = 0;
                int i;

                if (SectionType.ToString() == "Invoice")
                {
                    MaxCounter = Read_MaxCounter_ForReport("SalesInvoiceList");
                }
                else if (SectionType.ToString() == "Challan")
                {
                    MaxCounter = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Transport" || SectionType.ToString() == "Transport-Haste")
                {
                    MaxCounter = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Packing Slip" )
                {
                    MaxCounter = Read_MaxCounter_ForReport("ChallanList");
                }

                // CompanyId keeps the rows-per-page value fixed. MaxCounter is later reduced in
                // place to the number of blank rows still needed.
                int CompanyId = MaxCounter;
                // j8 is the current page number, starting at 1. It is passed to
                // Print_TransactionData and stored on each row as DBFactor.
                int j8 = 1;
                int Save = 0;

                ObjPrintObj = new rpt_invoice();
                // Challan and Packing Slip get fixed printed titles. Every other section prints
                // its own name as the title, for example "Transport-Haste".
                if (SectionType == "Challan")
                    ObjPrintObj.InvoiceType__IM_InvoiceType = "DELIVERY CHALLAN";
                else if (SectionType == "Packing Slip")
                    ObjPrintObj.InvoiceType__IM_InvoiceType = "PACKING SLIP";
                else
                    ObjPrintObj.InvoiceType__IM_InvoiceType = SectionType.ToString();
                ObjInvoice.PrintType = SectionType;
                Print_MasterData(ref ObjPrintObj, ref ObjInvoice);

                for (i = 0; i < ObjInvoice.InvoiceItemDetail.Count; i++)
                {
                    // The same print object is reused for every row. It is cleared before the next
                    // item is copied in, so no values from the previous item are carried over.
                    Clear_Print_Transaction(ref ObjPrintObj);
                    Print_TransactionData(ref ObjPrintObj, ref ObjInvoice, i, j8);
                    ObjPrintObj.OriinalDuplicate__IM_OriginalDup = OriginalDup.ToString();
                    ObjPrintObj.Visible__IM_Visible = WithAddress;
                    ObjPrintObj.SaveFlag = "New";
                    ObjAmiDataObj = ObjPrintObj;
                    Save = ObjAmiDL.Save(ObjAmiDataObj);

                    // Moves to the next page after each full page, using integer division. With 10
                    // rows per page: at i = 9, 10 / 1 = 10, so j8 becomes 2. At i = 19, 20 / 2 =
                    // 10, so j8 becomes 3. Rows 1–10 therefore carry page 1 and rows 11–20 carry
                    // page 2.
                    if ((i + 1) / j8 == CompanyId)
                    {
                        ++j8;
                    }
                }
                int XRow = 0;

                // Padding works out how many blank rows are needed to fill the last page. Example:
                // with 10 rows per page and 13 items, the loop leaves i at 13, XRow becomes 13 %
                // 10 = 3, and MaxCounter becomes 10 - 3 = 7, so seven blank rows follow and i ends
                // at 20.
                if (i == MaxCounter || (i > 0 && i % CompanyId == 0))
                {
                    // Here the items exactly fill their pages, so XRow stays 0 and no padding
                    // follows. With 20 items and 10 per page, MaxCounter becomes 10 - 21 = -11.
                    // The check i + 1 < CompanyId also fails, because i is already at least one
                    // page long.
                    MaxCounter -= i + 1;
                }
                else
                {
                    // XRow is how many rows are used on the last, partly filled page. With no
                    // items, i is 0, so XRow is 0 and MaxCounter keeps its full value.
                    XRow = i % CompanyId;
                    if (XRow > 0)
                        MaxCounter -= XRow;
                }

                if (XRow > 0)
                {
                    // Each blank row continues the numbering from the last item. After 13 items,
                    // the blank rows get SrNo 14 through 20.
                    for (XRow = 1; XRow <= MaxCounter; XRow++)
                    {
                        i++;
                        Clear_Print_Transaction(ref ObjPrintObj);
                        ObjPrintObj.SrNo__IT_SrNo = i;
                        ObjPrintObj.OriinalDuplicate__IM_OriginalDup = OriginalDup.ToString();
                        ObjPrintObj.Visible__IM_Visible = WithAddress;
                        ObjPrintObj.SaveFlag = "New";
                        ObjAmiDataObj = ObjPrintObj;
                        Save = ObjAmiDL.Save(ObjAmiDataObj);
                    }
                }
                else if (XRow == 0 && i + 1 < CompanyId)
                {
                    for (XRow = 1; XRow <= MaxCounter; XRow++)
                    {
                        i++;
                        Clear_Print_Transaction(ref ObjPrintObj);
                        ObjPrintObj.SrNo__IT_SrNo = i;
                        ObjPrintObj.OriinalDuplicate__IM_OriginalDup = OriginalDup.ToString();
                        ObjPrintObj.Visible__IM_Visible = WithAddress;
                        ObjPrintObj.SaveFlag = "New";
                        ObjAmiDataObj = ObjPrintObj;
                        Save = ObjAmiDL.Save(ObjAmiDataObj);
                    }
                }

                int MRowNo = 0;
                // After padding, i is the total number of rows written, blank rows included. In
                // the existing 13-item example it is 20; for exactly full pages it equals the item
                // count.
                MRowNo = i;

                cn = objCmp.ConnectForReader(0);
                // The header is keyed by the IM_Id held in the print object after the saves. Its
                // IM_MaxSrNo is set to the last serial number.
                MySqlCommand cmd = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=@MaxSrNo where IM_Id=@Id", cn);
                cmd.Parameters.AddWithValue("@MaxSrNo", MRowNo);
                cmd.Parameters.AddWithValue("@Id", ObjPrintObj.Id__IM_Id);
                cmd.ExecuteNonQuery();

                return 1;
            }
            catch (Exception e)
            {
                // This catch also receives errors that Print_TransactionData logged and rethrew.
                // For those, the message is shown here and the method returns 0.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message +
                    " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Copies item i of InvoiceItemDetail into the item fields of the shared print object; it
        /// does not save anything. The caller must index within the list, or the indexer throws.
        /// The caller must also clear the object first, because only these fields are overwritten.
        /// </summary>
        public void Print_TransactionData(ref rpt_invoice objIP, ref Invoice ObjInvoice, int i, int PageBreakCtr)
        {
            try
            {
                objIP.Id__IT_Id = ObjInvoice.InvoiceItemDetail[i].Id__IT_Id;
                // Serial numbers are 1-based, so item index 0 prints as row 1. Print continues
                // this numbering for its blank rows.
                objIP.SrNo__IT_SrNo = i + 1;
                objIP.ItemId__IT_ItemId = ObjInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId;
                objIP.ItemName__IT_ItemName = ObjInvoice.InvoiceItemDetail[i].ItemName.ToString();
                objIP.Packing__IT_Packing = ObjInvoice.InvoiceItemDetail[i].Packing__IT_Packing;
                objIP.Pcs__IT_Pcs = ObjInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs;
                // TotalPcs is a class field that grows with every item copied. Nothing in this
                // method resets it, so repeated calls keep adding to the same total.
                TotalPcs = TotalPcs + objIP.Pcs__IT_Pcs;
                objIP.Cut__IT_Cut = ObjInvoice.InvoiceItemDetail[i].Cut__IT_Cut;
                objIP.Mtrs__IT_Mtrs = ObjInvoice.InvoiceItemDetail[i].Mtrs__IT_Mtrs;
                objIP.RateType__IT_RateType = ObjInvoice.InvoiceItemDetail[i].RateType__IT_RateType;
                objIP.StockQty__IT_StockQty = ObjInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty;

                objIP.InvQty__IT_InvQty = ObjInvoice.InvoiceItemDetail[i].InvQty__IT_InvQty;
                objIP.Rate__IT_Rate = ObjInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                objIP.SubTotal__IT_SubTotal = ObjInvoice.InvoiceItemDetail[i].SubTotal__IT_SubTotal;
                objIP.Desc1__IT_Desc1 = ObjInvoice.InvoiceItemDetail[i].Desc1__IT_Desc1;
                objIP.Desc2__IT_Desc2 = ObjInvoice.InvoiceItemDetail[i].Desc2__IT_Desc2;
                objIP.Desc3__IT_Desc3 = ObjInvoice.InvoiceItemDetail[i].Desc3__IT_Desc3;
                objIP.Desc4__IT_Desc4 = ObjInvoice.InvoiceItemDetail[i].Desc4__IT_Desc4;
                objIP.Remark1__IT_Remark1 = ObjInvoice.InvoiceItemDetail[i].Remark1__IT_Remark1;
                objIP.Remark2__IT_Remark2 = ObjInvoice.InvoiceItemDetail[i].Remark2__IT_Remark2;
                objIP.Remark3__IT_Remark3 = ObjInvoice.InvoiceItemDetail[i].Remark3__IT_Remark3;
                objIP.Remark4__IT_Remark4 = ObjInvoice.InvoiceItemDetail[i].Remark4__IT_Remark4;
                objIP.Extra1__IT_Extra1 = ObjInvoice.InvoiceItemDetail[i].Extra1__IT_Extra1;
                objIP.Extra2__IT_Extra2 = ObjInvoice.InvoiceItemDetail[i].Extra2__IT_Extra2;
                objIP.Extra3__IT_Extra3 = ObjInvoice.InvoiceItemDetail[i].Extra3__IT_Extra3;
                objIP.StockRemarks__IT_StockRemarks = ObjInvoice.InvoiceItemDetail[i].StockRemarks__IT_StockRemarks;

                objIP.RefId__IT_refId = ObjInvoice.InvoiceItemDetail[i].RefId__IT_refId;
                objIP.RefType__IT_RefType = ObjInvoice.InvoiceItemDetail[i].RefType__IT_RefType;
                objIP.Cleared__IT_Cleared = ObjInvoice.InvoiceItemDetail[i].Cleared__IT_Cleared;
                objIP.ManualClear__IT_ManualCLeared = ObjInvoice.InvoiceItemDetail[i].ManualClear__IT_ManualCLeared;
                objIP.DisPer__IT_DisPer = ObjInvoice.InvoiceItemDetail[i].DiscPer__IT_DisPer;
                objIP.VatPer__IT_VatPer = ObjInvoice.InvoiceItemDetail[i].VatPer__IT_VatPer;
                objIP.AddTaxPer__IT_AddTaxPer = ObjInvoice.InvoiceItemDetail[i].AddTaxPer__IT_AddTaxPer;
                objIP.DisAmt__IT_DisAmt = ObjInvoice.InvoiceItemDetail[i].DisAmt__IT_DisAmt;
                objIP.VatAmt__IT_VatAmt = ObjInvoice.InvoiceItemDetail[i].VatAmt__IT_VatAmt;
                objIP.AddtaxAmt__IT_AddtaxAmt = ObjInvoice.InvoiceItemDetail[i].AddtaxAmt__IT_AddtaxAmt;
                objIP.ToatalRare1__IT_ToatalRare1 = ObjInvoice.InvoiceItemDetail[i].ToatalRare1__IT_ToatalRare1;
                objIP.ToatalRare2__IT_ToatalRare2 = ObjInvoice.InvoiceItemDetail[i].ToatalRare2__IT_ToatalRare2;
                objIP.ToatalRare3__IT_ToatalRare3 = ObjInvoice.InvoiceItemDetail[i].ToatalRare3__IT_ToatalRare3;

                objIP.MRP__IT_MRP = ObjInvoice.InvoiceItemDetail[i].MRP__IT_MRP;
                objIP.PTR__IT_PTR = ObjInvoice.InvoiceItemDetail[i].PTR__IT_PTR;
                objIP.PTS__IT_PTS = ObjInvoice.InvoiceItemDetail[i].PTS__IT_PTS;
                objIP.FreeQty__IT_FreeQty = ObjInvoice.InvoiceItemDetail[i].FreeQty__IT_FreeQty;
                objIP.MfgDate__IT_MfgDate = ObjInvoice.InvoiceItemDetail[i].MfgDate__IT_MfgDate;
                // The page number from Print's j8 counter is stored on the row, so rows 1–10 carry
                // 1 and rows 11–20 carry 2 when there are 10 rows per page.
                objIP.DBFactor__IM_DFactor = PageBreakCtr;
            }
            catch (Exception e)
            {
                // Logged here and passed on; Print shows the one message box and stops.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message +
                    " Source : " + e.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }
        #endregion
    }
    #endregion
}

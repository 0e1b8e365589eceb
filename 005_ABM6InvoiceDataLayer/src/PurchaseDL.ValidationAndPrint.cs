/*
 * Checks whether a purchase may be edited or deleted by counting matching rows in the reference
 * and purchase_master tables, and builds the printable rows of a purchase in rpt_invoice. Each
 * query method stores a fresh connection in the shared member cn before running its command, and
 * every method catches its own exceptions, shows and logs the message, and returns a fallback
 * value. Print reads a page size from the company INI file and fills master fields once. It then
 * refills the same rpt_invoice object for every item, clearing it and copying the item in, and
 * saves each row. It pads the last page with blank rows and stamps the final row count on all rows
 * of the invoice.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using ABM6_Challan.Defination;
using System.Reflection;
using ClassLibrary1;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region *** Validations ***

        /// <summary>
        /// Returns true when at least one reference row of type 'P' points at this purchase Id,
        /// which the comment below reads as journals existing, and false when the count is 0.
        /// </summary>
        public bool Validate_PurchaseEdit(long Id)
        {
            try
            {
                // cn is a class member, not a local, so this call replaces whatever connection the
                // previous method left in it.
                cn = objCmp.ConnectForReader(0);

                //Find whether Journals are made for invoice. If Journal is made with reference to invoice Id, then
                // it will not be editable
                string strQry;
                strQry = "select count(*) from reference where R_RefType = 'P' and R_RefId = " + Id;
                MySqlCommand cmd = new MySqlCommand(strQry, cn);

                // count(*) comes back as a provider numeric object; turning it into text and
                // parsing it gives an int, so a count above int.MaxValue would throw and land in
                // the catch.
                int ctr = int.Parse(cmd.ExecuteScalar().ToString());

                if (ctr == 0)
                    return false;
                else
                    return true;

            }
            catch (Exception ex)
            {
                // On any failure the message is shown in a dialog, written to the exception log,
                // and false is returned.
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false; ;
            }
        }

        /// <summary>
        /// Returns true if the purchase is referenced by either a 'P' row or a 'TDS' row in
        /// reference; false only when both counts are 0 or a query fails.
        /// </summary>
        public bool Validate_PurchaseDelete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                //Find whether Journals are made for invoice. If Journal is made with reference to invoice Id, then
                // it will not be editable
                string strQry;
                strQry = "select count(*) from reference where R_RefType = 'P' and R_RefId = " + Id;
                MySqlCommand cmd = new MySqlCommand(strQry, cn);

                int ctr = int.Parse(cmd.ExecuteScalar().ToString());

                if (ctr > 0)
                    return true;


                // Reached only when the 'P' count was 0, so the 'TDS' query runs just for
                // purchases with no 'P' references; the same command variable is reassigned on the
                // shared connection.
                strQry = "select count(*) from reference where R_RefType = 'TDS' and R_RefId = " + Id;
                cmd = new MySqlCommand(strQry, cn);

                ctr = int.Parse(cmd.ExecuteScalar().ToString());

                if (ctr > 0)
                    return true;

                return false;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false; ;
            }
        }

        /// <summary>
        /// Returns true when a purchase_master row with this IM_Id has IM_TaxTypeId equal to 10;
        /// false when the row has another tax type or no row exists.
        /// </summary>
        public bool Validate_PurchaseDelete_NotGST(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strQry;
                strQry = "select count(*) from purchase_master where IM_TaxTypeId  = 10 and IM_Id = " + Id;
                MySqlCommand cmd = new MySqlCommand(strQry, cn);

                int ctr = int.Parse(cmd.ExecuteScalar().ToString());

                if (ctr == 0)
                    return false;
                else
                    return true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false; ;
            }
        }

        /// <summary>
        /// Mirror of the previous check: true when the purchase_master row with this IM_Id has
        /// IM_TaxTypeId other than 10.
        /// </summary>
        public bool Validate_PurchaseDelete_IsGST(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strQry;
                // Under SQL comparison rules a NULL IM_TaxTypeId satisfies neither "= 10" nor "!=
                // 10", so such a row makes both this check and the previous one return false.
                strQry = "select count(*) from purchase_master where IM_TaxTypeId  !=10 and IM_Id = " + Id;
                MySqlCommand cmd = new MySqlCommand(strQry, cn);

                int ctr = int.Parse(cmd.ExecuteScalar().ToString());

                if (ctr == 0)
                    return false;
                else
                    return true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false; ;
            }
        }

        #endregion

        #region *** Print & PageBreak ***

        /// <summary>
        /// Reads the MaxCounter key from the given section of the company INI file, passing "" as
        /// the default, and parses it as the number of rows per printed page.
        /// </summary>
        public int Read_MaxCounter_ForReport(string SectionName)
        {
            try
            {
                string MaxCount;
                MaxCount = INIAccess.INIRead(oGlobal.CompanyIni, SectionName.ToString(), "MaxCounter", "");
                // An empty or non-numeric value makes int.Parse throw a FormatException, which is
                // caught so the method returns 0; Print then treats 0 as the page size.
                return int.Parse(MaxCount.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Resets every item-level (IT) field of the print row to zero, empty string or
        /// DateTime.MinValue, leaving the master-level (IM) fields set by Print_MasterData
        /// untouched, so each saved row still carries the invoice header.
        /// </summary>
        public void Clear_Print_Transaction(ref rpt_invoice objIP)
        {
            try
            {
                // The item Id is set to the master Id rather than zero, so blank padding rows
                // written by Print carry the invoice's own Id in that column.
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
                objIP.PTR__IT_PTR = 0;
                objIP.FreeQty__IT_FreeQty = 0;
                // DateTime.MinValue stands for "no date" on cleared and blank rows.
                objIP.MfgDate__IT_MfgDate = DateTime.MinValue;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one rpt_invoice row per purchase item, then pads with blank rows so the last page
        /// is full, then stores the total row count in IM_MaxSrNo. Returns 1 on success and 0 if
        /// anything throws.
        /// </summary>
        public int Print(Purchase ObjPurchase, string OriginalDup, char WithAddress, string SectionType)
        {
            try
            {
                AmiData objAmiD = new AmiData();
                rpt_invoice objIP = new rpt_invoice();

                // Read the maxcounter variable as per section name
                // Default--------------------------------------
                int MaxCounter = 0;

                // Purchase reads the PurchaseInvoiceList section, while Challan and Transport both
                // read ChallanList. Any other SectionType leaves MaxCounter at 0, which ends in
                // the divide-by-zero path below.
                if (SectionType.ToString() == "Purchase")
                {
                    MaxCounter = Read_MaxCounter_ForReport("PurchaseInvoiceList");
                }
                else if (SectionType.ToString() == "Challan")
                {
                    MaxCounter = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Transport")
                {
                    MaxCounter = Read_MaxCounter_ForReport("ChallanList");
                }
                // ---------------------------------------------

                int pageCount, RowCount, lnRemainPageData;

                //Lets bring the total rows count on all pages according to counter size
                pageCount = MaxCounter;

                //Set the counter size
                int CounterSize = MaxCounter;

                //Variables
                int res, PRowCount, NextPageBreak;

                PRowCount = 1;      //Page Row Count, to print page number & group page vise sale data
                // NextPageBreak is the current page number, starting at 1. After saving row i it
                // moves to the next page when (i + 1) / NextPageBreak equals the page size. With
                // CounterSize 10, i = 9 gives 10 / 1 = 10 and page 2 starts, and i = 19 gives 20 /
                // 2 = 10 and page 3 starts. With CounterSize 0 the test is never true, so every
                // row stays on page 1.
                NextPageBreak = 1;

                //-------------------------
                //1.Print Master data
                //-------------------------
                objIP = new rpt_invoice();
                // Master fields are filled once before the loop. Because Clear_Print_Transaction
                // only resets item fields, every row saved afterwards repeats this header data.
                Print_MasterData(ref objIP, ref ObjPurchase);

                //-----------------------------------
                //Lets strat with details
                //-----------------------------------
                int i;
                for (i = 0; i < ObjPurchase.InvoiceItemDetail.Count; i++)
                {
                    //Assign dummy initial Breakup data
                    Clear_Print_Transaction(ref objIP);

                    // The page number is passed before the increment test runs, so the 10th item
                    // with page size 10 is still written on page 1.
                    Print_TransactionData(ref objIP, ref ObjPurchase, i, NextPageBreak);

                    //Take care of original / dup
                    objIP.OriinalDuplicate__IM_OriginalDup = OriginalDup.ToString();
                    objIP.Visible__IM_Visible = WithAddress;

                    //Save
                    ((AmiData)objIP).SaveFlag = "New";
                    objAmiD = objIP;
                    // The same objIP instance is refilled and saved for every row; the return
                    // value res is kept only in a local.
                    res = ObjAmiDL.Save(objAmiD);

                    //Increment NextPageBreak depends on Counter Size
                    if ((i + 1) / NextPageBreak == CounterSize)
                        NextPageBreak = NextPageBreak + 1;
                }

                //Lets map if any remainig blank entries to print
                lnRemainPageData = 0;
                // i equals the item count here, the rows written; e.g. 3 items with MaxCounter 10
                // gives pageCount 10 - 3 = 7 blank rows to add.
                if (i < pageCount)
                {
                    pageCount = pageCount - i;
                }
                else if (i % MaxCounter != 0)
                {
                    // When the rows pass MaxCounter without filling whole pages, the remainder of
                    // i by MaxCounter is the fill of the last page; e.g. 13 items, MaxCounter 10:
                    // 13 % 10 = 3, so pageCount becomes 7. MaxCounter of 0 reaches here and throws
                    // DivideByZeroException, which the catch turns into a return of 0.
                    lnRemainPageData = i % MaxCounter;
                    if (lnRemainPageData > 0)
                        pageCount = pageCount - lnRemainPageData;
                }

                // A non-zero remainder means the items ran past at least one full page, and
                // pageCount now holds the blank rows needed to finish the last page. When the item
                // count is an exact multiple of MaxCounter (e.g. 10 or 20 with MaxCounter 10),
                // neither loop runs and no blanks are added.
                if (lnRemainPageData > 0)
                {
                    // Blank rows continue the serial numbers after the items. With 13 items and
                    // MaxCounter 10, j runs 1 to 7 and i goes from 14 to 20.
                    for (int j = 1; j <= pageCount; j = j + 1)
                    {
                        i = i + 1;
                        // Clear_Print_Transaction does not reset DBFactor__IM_DFactor, so blank
                        // rows keep the page number of the last item row. In the 13-item example
                        // that is page 2.
                        Clear_Print_Transaction(ref objIP);

                        //Just increment the page numbers to print it on report
                        objIP.SrNo__IT_SrNo = i;

                        //Take care of original / dup
                        objIP.OriinalDuplicate__IM_OriginalDup = OriginalDup.ToString();
                        objIP.Visible__IM_Visible = WithAddress;

                        //Save
                        ((AmiData)objIP).SaveFlag = "New";
                        objAmiD = objIP;
                        res = ObjAmiDL.Save(objAmiD);
                    }
                }
                else if (lnRemainPageData == 0 && i < MaxCounter)
                {
                    // Covers fewer items than one page, including zero items. With 0 items and
                    // MaxCounter 10, pageCount is 10 and ten blank rows numbered 1 to 10 are
                    // written.
                    for (int j = 1; j <= pageCount; j = j + 1)
                    {
                        i = i + 1;
                        Clear_Print_Transaction(ref objIP);

                        //Just increment the page numbers to print it on report
                        objIP.SrNo__IT_SrNo = i;

                        //Take care of original / dup
                        objIP.OriinalDuplicate__IM_OriginalDup = OriginalDup.ToString();
                        objIP.Visible__IM_Visible = WithAddress;

                        //Save
                        ((AmiData)objIP).SaveFlag = "New";
                        objAmiD = objIP;
                        res = ObjAmiDL.Save(objAmiD);
                    }
                }

                //-------------------------------------------------
                //Update total page numbers on the invoice report
                //-------------------------------------------------
                int MaxSrNo = 0;
                // After the padding loops i is the total number of rows written, items plus
                // blanks: 20 for 13 items with MaxCounter 10, and 10 for 3 items.
                MaxSrNo = i;

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd;       //2017-04-24
                // Every rpt_invoice row with this invoice's IM_Id gets the same IM_MaxSrNo, so
                // each printed row knows the final serial number. objIP still holds the master Id
                // set by Print_MasterData.
                cmd = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=" + MaxSrNo + " where IM_Id=" + objIP.Id__IM_Id, cn);
                cmd.ExecuteNonQuery();

                // Reached only if every step above completed without an exception.
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Copies item number i of the purchase into the print row, field by field, and records
        /// PageBreakCtr as the row's page number. An out-of-range i or any other exception is
        /// caught here, so Print still goes on to save the row.
        /// </summary>
        public void Print_TransactionData(ref rpt_invoice objIP, ref Purchase objPurchase, int i, int PageBreakCtr)
        {
            try
            {
                objIP.Id__IT_Id = objPurchase.InvoiceItemDetail[i].Id__IT_Id;
                objIP.SrNo__IT_SrNo = objPurchase.InvoiceItemDetail[i].SrNo__IT_SrNo;
                objIP.ItemId__IT_ItemId = objPurchase.InvoiceItemDetail[i].ItemId__IT_ItemId;
                // If ItemName is null, ToString throws and the catch stops the copy. The fields
                // below then keep the values Clear_Print_Transaction gave them, while the fields
                // above hold the item's data.
                objIP.ItemName__IT_ItemName = objPurchase.InvoiceItemDetail[i].ItemName.ToString();
                objIP.Pcs__IT_Pcs = objPurchase.InvoiceItemDetail[i].Pcs__IT_Pcs;
                objIP.Cut__IT_Cut = objPurchase.InvoiceItemDetail[i].Cut__IT_Cut;
                objIP.Mtrs__IT_Mtrs = objPurchase.InvoiceItemDetail[i].Mtrs__IT_Mtrs;
                objIP.RateType__IT_RateType = objPurchase.InvoiceItemDetail[i].RateType__IT_RateType;
                objIP.StockQty__IT_StockQty = objPurchase.InvoiceItemDetail[i].StockQty__IT_StockQty;
                objIP.InvQty__IT_InvQty = objPurchase.InvoiceItemDetail[i].InvQty__IT_InvQty;
                objIP.Rate__IT_Rate = objPurchase.InvoiceItemDetail[i].Rate__IT_Rate;
                objIP.SubTotal__IT_SubTotal = objPurchase.InvoiceItemDetail[i].SubTotal__IT_SubTotal;
                objIP.Desc1__IT_Desc1 = objPurchase.InvoiceItemDetail[i].Desc1__IT_Desc1;
                objIP.Desc2__IT_Desc2 = objPurchase.InvoiceItemDetail[i].Desc2__IT_Desc2;
                objIP.Desc3__IT_Desc3 = objPurchase.InvoiceItemDetail[i].Desc3__IT_Desc3;
                objIP.Desc4__IT_Desc4 = objPurchase.InvoiceItemDetail[i].Desc4__IT_Desc4;

                objIP.Remark1__IT_Remark1 = objPurchase.InvoiceItemDetail[i].Remark1__IT_Remark1;
                objIP.Remark2__IT_Remark2 = objPurchase.InvoiceItemDetail[i].Remark2__IT_Remark2;
                objIP.Remark3__IT_Remark3 = objPurchase.InvoiceItemDetail[i].Remark3__IT_Remark3;
                objIP.Remark4__IT_Remark4 = objPurchase.InvoiceItemDetail[i].Remark4__IT_Remark4;
                objIP.Extra1__IT_Extra1 = objPurchase.InvoiceItemDetail[i].Extra1__IT_Extra1;
                objIP.Extra2__IT_Extra2 = objPurchase.InvoiceItemDetail[i].Extra2__IT_Extra2;
                objIP.Extra3__IT_Extra3 = objPurchase.InvoiceItemDetail[i].Extra3__IT_Extra3;
                objIP.StockRemarks__IT_StockRemarks = objPurchase.InvoiceItemDetail[i].StockRemarks__IT_StockRemarks;
                objIP.RefId__IT_refId = objPurchase.InvoiceItemDetail[i].RefId__IT_refId;
                objIP.RefType__IT_RefType = objPurchase.InvoiceItemDetail[i].RefType__IT_RefType;
                objIP.Cleared__IT_Cleared = objPurchase.InvoiceItemDetail[i].Cleared__IT_Cleared;
                objIP.ManualClear__IT_ManualCLeared = objPurchase.InvoiceItemDetail[i].ManualClear__IT_ManualCLeared;
                objIP.DisPer__IT_DisPer = objPurchase.InvoiceItemDetail[i].DiscPer__IT_DisPer;
                objIP.VatPer__IT_VatPer = objPurchase.InvoiceItemDetail[i].VatPer__IT_VatPer;
                objIP.AddTaxPer__IT_AddTaxPer = objPurchase.InvoiceItemDetail[i].AddTaxPer__IT_AddTaxPer;
                objIP.DisAmt__IT_DisAmt = objPurchase.InvoiceItemDetail[i].DisAmt__IT_DisAmt;
                objIP.VatAmt__IT_VatAmt = objPurchase.InvoiceItemDetail[i].VatAmt__IT_VatAmt;
                objIP.AddtaxAmt__IT_AddtaxAmt = objPurchase.InvoiceItemDetail[i].AddtaxAmt__IT_AddtaxAmt;
                objIP.ToatalRare1__IT_ToatalRare1 = objPurchase.InvoiceItemDetail[i].ToatalRare1__IT_ToatalRare1;
                objIP.ToatalRare2__IT_ToatalRare2 = objPurchase.InvoiceItemDetail[i].ToatalRare2__IT_ToatalRare2;
                objIP.ToatalRare3__IT_ToatalRare3 = objPurchase.InvoiceItemDetail[i].ToatalRare3__IT_ToatalRare3;
                objIP.MRP__IT_MRP = objPurchase.InvoiceItemDetail[i].MRP__IT_MRP;
                objIP.PTR__IT_PTR = objPurchase.InvoiceItemDetail[i].PTR__IT_PTR;
                objIP.PTR__IT_PTR = objPurchase.InvoiceItemDetail[i].PTR__IT_PTR;
                objIP.FreeQty__IT_FreeQty = objPurchase.InvoiceItemDetail[i].FreeQty__IT_FreeQty;
                objIP.MfgDate__IT_MfgDate = objPurchase.InvoiceItemDetail[i].MfgDate__IT_MfgDate;

                // DBFactor__IM_DFactor carries the page number computed by Print (1 for the first
                // MaxCounter items, 2 for the next, and so on), so the report can group rows by
                // page.
                objIP.DBFactor__IM_DFactor = PageBreakCtr;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

    }
}

/*
 * Writes print rows into the rpt_invoice report table. The two list methods first pick a page
 * size. They then number each item, store its 1-based page number and save it through
 * ObjAmiDL.Save. After that they pad the last page with blank rows and stamp the final serial
 * number into IM_MaxSrNo with a direct SQL update. The booking-ticket method builds rows from a
 * join over invoice, transaction and account tables, saves them one by one, and then writes
 * passenger counts onto all rows of that invoice. All three use the class's shared cn, objCmp,
 * ObjAmiDL, oGlobal and LogMessage members, and each one catches its own errors, shows them in a
 * message box and logs them.
 */
#region Using Directives
using Weldano;
using System;

using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Reflection;

using ClassLibrary1;
using LorraTor;
using ABM6_Challan.Defination;
using ABM6_Account.Defination;
using Microsoft.Office.Interop.Excel;
using ABM6_Quote.Defination;
#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        /// <summary>
        /// Saves each item as a numbered report row tagged with its page, pads the last page with
        /// blank rows, and records the last serial number on the rows. The page size comes from the
        /// report settings for the invoice, challan, transport and packing slip types. Any other
        /// type reads MaxCounter from its own section of the company INI, with 8 as the default.
        /// Unlike SaveTo_rpt_invoice, it always overwrites the item's invoice type and always pads.
        /// Failures are shown, logged and swallowed, and rows already passed to Save are not undone
        /// here.
        /// </summary>
        public void SaveTo_rpt_invoiceAgency(List<rpt_invoice> lstRptInv, string SectionType)
        {
            try
            {
                AmiData mT = new AmiData();
                int intRes = 0;
                int intMaxCounter = 0;
                int intPageLoop = 0;
                int intDFactor = 0;
                int intCounter = 0;
                rpt_invoice objRptInv = new rpt_invoice();

                // SectionType is compared case-sensitively against exact strings, so any other
                // spelling falls through to the INI lookup; a null SectionType throws here and
                // ends in the catch.
                if (SectionType.ToString() == "Invoice")
                {
                    intMaxCounter = Read_MaxCounter_ForReport("InvoiceAgencyList");
                }
                else if (SectionType.ToString() == "InvoiceD")
                {
                    intMaxCounter = Read_MaxCounter_ForReport("InvoiceAgencyList");
                }
                else if (SectionType.ToString() == "Challan")
                {
                    intMaxCounter = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Transport")
                {
                    intMaxCounter = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Packing Slip")
                {
                    intMaxCounter = Read_MaxCounter_ForReport("ChallanList");
                }
                else
                {
                    string strMaxCounter;
                    // Convert.ToInt32 throws on a non-numeric INI value, which ends the method in
                    // the catch before any row is saved.
                    strMaxCounter = INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounter", "8");
                    intMaxCounter = Convert.ToInt32(strMaxCounter.ToString());
                }

                // intPageLoop keeps the page size fixed, while intMaxCounter is later reused as
                // the count of blank rows still to add. A page size of zero with a non-empty list
                // makes the modulo after the loop throw once every item is saved, so the method
                // ends in the catch with no padding and no IM_MaxSrNo update.
                intPageLoop = intMaxCounter;
                // intDFactor is the 1-based page number written to each row.
                intDFactor = 1;
                int i;
                for (i = 0; i < lstRptInv.Count; i++)
                {
                    if (SectionType == "Challan")
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "DELIVERY CHALLAN";
                    }
                    else if (SectionType == "Packing Slip")
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "PACKING SLIP";
                    }
                    else
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = SectionType.ToString();
                    }

                    // SrNo runs from 1 to the count in list order, and the padding rows continue
                    // the same sequence.
                    lstRptInv[i].SrNo__IT_SrNo = i + 1;
                    // The page number is stored before the page test below, so the last row of a
                    // page still carries that page's number.
                    lstRptInv[i].DBFactor__IM_DFactor = intDFactor;
                    lstRptInv[i].SaveFlag = "New";
                    objRptInv = lstRptInv[i];
                    mT = lstRptInv[i];
                    intRes = ObjAmiDL.Save(mT);
                    // Advances the page after the last row of each page. With a page size of 8,
                    // row 8 gives 8/1 = 8 and row 16 gives 16/2 = 8, so rows 1 to 8 get page 1 and
                    // rows 9 to 16 get page 2. Integer division cannot match early, because the
                    // first row of page k gives (8k-7)/k, which is below 8.
                    if ((i + 1) / intDFactor == intPageLoop)
                    {
                        intDFactor++;
                    }
                }

                #region -- for no. row gap  on invoice print --

                // After the loop i equals the item count. When the count exactly fills one or
                // more pages, intMaxCounter goes negative, intCounter stays 0, and the i+1 <
                // intPageLoop test fails, so no blank rows are added.
                if (i == intMaxCounter || (i > 0 && i % intPageLoop == 0))
                {
                    intMaxCounter = intMaxCounter - (i + 1);
                }
                else
                {
                    // With a page size of 8 and 5 items, 5%8 = 5 and 8-5 = 3, so the loop below
                    // adds 3 blank rows (SrNo 6 to 8), filling the rest of the page.
                    intCounter = i % intPageLoop;

                    // At this point intMaxCounter still equals the page size, so the difference is
                    // the number of empty slots left on the last page.
                    if (intCounter > 0)
                    {
                        intMaxCounter = intMaxCounter - intCounter;
                    }
                }
                if (intCounter > 0)
                {
                    intCounter = 1;
                    while (intCounter <= intMaxCounter)
                    {
                        i++;
                        // Padding rows reuse objRptInv, which was last assigned the final list
                        // item, or the fresh object when the list is empty, after
                        // Clear_Print_Transaction runs on it. Only SrNo, Visible and SaveFlag are
                        // set here.
                        Clear_Print_Transaction(ref objRptInv);
                        objRptInv.SrNo__IT_SrNo = i;
                        objRptInv.Visible__IM_Visible = 'Y';
                        objRptInv.SaveFlag = "New";
                        mT = objRptInv;
                        intRes = ObjAmiDL.Save(mT);
                        intCounter++;
                    }

                }
                else
                {
                    // This is reached when the list is empty or fills whole pages. It pads only
                    // when i+1 is still below the page size, which holds only when the list is
                    // empty (i = 0). In that case intMaxCounter is the full page size, and rows
                    // SrNo 1 to page size are written.
                    if (intCounter == 0 && i + 1 < intPageLoop)
                    {
                        intCounter = 1;
                        while (intCounter <= intMaxCounter)
                        {
                            i++;
                            Clear_Print_Transaction(ref objRptInv);
                            objRptInv.SrNo__IT_SrNo = i;
                            objRptInv.Visible__IM_Visible = 'Y';
                            objRptInv.SaveFlag = "New";
                            mT = objRptInv;
                            intRes = ObjAmiDL.Save(mT);
                            intCounter++;
                        }
                    }
                }
                #endregion;

                // MaxSrNo is the final serial number, padding included; for 5 items on a page of 8
                // it is 8.
                int MaxSrNo = 0;
                MaxSrNo = i;
                // The connection from ConnectForReader(0) is stored in the shared cn field and
                // used for the update.
                cn = objCmp.ConnectForReader(Convert.ToInt32(0));
                // Every rpt_invoice row whose IM_Id equals that of the last row written gets this
                // value; both numbers are concatenated into the SQL text.
                MySqlCommand cmdAdd = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=" + MaxSrNo + " where IM_Id=" + objRptInv.Id__IM_Id + "", cn);
                cmdAdd.ExecuteNonQuery();


            }
            catch (Exception ex)
            {
                // The message joins the class name, method name, exception message and source; the
                // caller gets no signal that the save failed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same numbering, paging and padding steps as SaveTo_rpt_invoiceAgency, with
        /// some differences. Invoice types read SalesInvoiceList, AgentComm reads AgentCommList,
        /// and the INI default is 20. A Pagebreak value of F makes the whole list one page, and
        /// padding happens only when ExtraData is T. For types other than challan and packing slip,
        /// an invoice type already set on an item is kept.
        /// </summary>
        public void SaveTo_rpt_invoice(List<rpt_invoice> lstRptInv, string SectionType)
        {
            try
            {
                AmiData mT = new AmiData();
                int intRes = 0;
                int intMaxCounter = 0;
                int intPageLoop = 0;
                int intDFactor = 0;
                int intCounter = 0;
                rpt_invoice objRptInv = new rpt_invoice();
                if (SectionType.ToString() == "Invoice")
                {
                    intMaxCounter = Read_MaxCounter_ForReport("SalesInvoiceList");
                }
                else if (SectionType.ToString() == "InvoiceD")
                {
                    intMaxCounter = Read_MaxCounter_ForReport("SalesInvoiceList");
                }
                else if (SectionType.ToString() == "Challan")
                {
                    intMaxCounter = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Transport")
                {
                    intMaxCounter = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Packing Slip")
                {
                    intMaxCounter = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "AgentComm")
                {
                    intMaxCounter = Read_MaxCounter_ForReport("AgentCommList");
                }
                else
                {
                    string strMaxCounter;
                    strMaxCounter = INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounter", "20");
                    intMaxCounter = Convert.ToInt32(strMaxCounter.ToString());
                }

                // Pagebreak is read from the SectionType section and defaults to T, so only an
                // explicit F disables paging.
                if (INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "Pagebreak", "T") == "F")
                {
                    // With the page size equal to the count, the first padding test matches and no
                    // blank rows are added. For 5 items the page number moves to 2 only after row
                    // 5, so all rows get page 1. An empty list gives a page size of 0, and the i
                    // == intMaxCounter test catches that before the modulo.
                    intMaxCounter = lstRptInv.Count;
                }

                intPageLoop = intMaxCounter;
                intDFactor = 1;
                int i;
                for (i = 0; i < lstRptInv.Count; i++)
                {
                    if (SectionType == "Challan")
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "DELIVERY CHALLAN";
                    }
                    else if (SectionType == "Packing Slip")
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "PACKING SLIP";
                    }
                    else
                    {
                        // Only an empty type is replaced by SectionType; an item whose type is
                        // null makes ToString throw and ends the method in the catch.
                        if (lstRptInv[i].InvoiceType__IM_InvoiceType.ToString() == "")
                        {
                            lstRptInv[i].InvoiceType__IM_InvoiceType = SectionType.ToString();
                        }
                    }

                    lstRptInv[i].SrNo__IT_SrNo = i + 1;
                    lstRptInv[i].DBFactor__IM_DFactor = intDFactor;
                    lstRptInv[i].SaveFlag = "New";
                    objRptInv = lstRptInv[i];
                    mT = lstRptInv[i];
                    intRes = ObjAmiDL.Save(mT);
                    if ((i + 1) / intDFactor == intPageLoop)
                    {
                        intDFactor++;
                    }
                }

                #region -- for no. row gap  on invoice print --

                // ExtraData is read from the SalesInvoiceList section whatever the SectionType, so
                // this one key turns padding on or off for every report type saved here.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceList", "ExtraData", "T") == "T")
                {

                    // The same padding arithmetic as the agency method. A list that exactly fills
                    // one or more pages gets no padding, and otherwise the count is page size
                    // minus i % page size. With a page size of 20 and 5 items, 20-5 = 15 blank
                    // rows are added.
                    if (i == intMaxCounter || (i > 0 && i % intPageLoop == 0))
                    {
                        intMaxCounter = intMaxCounter - (i + 1);
                    }
                    else
                    {
                        // As in the agency method, the remainder is the number of filled slots on
                        // a part-filled last page, and the page size minus it gives the blank
                        // rows.
                        intCounter = i % intPageLoop;

                        if (intCounter > 0)
                        {
                            intMaxCounter = intMaxCounter - intCounter;
                        }
                    }
                    if (intCounter > 0)
                    {
                        intCounter = 1;
                        while (intCounter <= intMaxCounter)
                        {
                            i++;
                            Clear_Print_Transaction(ref objRptInv);
                            objRptInv.SrNo__IT_SrNo = i;
                            objRptInv.Visible__IM_Visible = 'Y';
                            objRptInv.SaveFlag = "New";
                            mT = objRptInv;
                            intRes = ObjAmiDL.Save(mT);
                            intCounter++;
                        }

                    }
                    else
                    {
                        // This is reached when the list is empty or fills whole pages. It pads only
                        // while i+1 < intPageLoop, which in practice means an empty list.
                        if (intCounter == 0 && i + 1 < intPageLoop)
                        {
                            intCounter = 1;
                            while (intCounter <= intMaxCounter)
                            {
                                i++;
                                Clear_Print_Transaction(ref objRptInv);
                                objRptInv.SrNo__IT_SrNo = i;
                                objRptInv.Visible__IM_Visible = 'Y';
                                objRptInv.SaveFlag = "New";
                                mT = objRptInv;
                                intRes = ObjAmiDL.Save(mT);
                                intCounter++;
                            }
                        }
                    }


                    // With padding on, MaxSrNo is the last serial number written, counting the
                    // blank rows.
                    int MaxSrNo = 0;
                    MaxSrNo = i;
                    cn = objCmp.ConnectForReader(Convert.ToInt32(0));
                    MySqlCommand cmdAdd = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=" + MaxSrNo + " where IM_Id=" + objRptInv.Id__IM_Id + "", cn);
                    cmdAdd.ExecuteNonQuery();
                }
                else
                {
                    // Without padding, IM_MaxSrNo gets the page size rather than the last serial
                    // number. With a page size of 20 and 5 items it is 20, while under Pagebreak F
                    // it equals the item count.
                    int MaxSrNo = 0;
                    MaxSrNo = intMaxCounter;
                    cn = objCmp.ConnectForReader(Convert.ToInt32(0));
                    MySqlCommand cmdAdd = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=" + MaxSrNo + " where IM_Id=" + objRptInv.Id__IM_Id + "", cn);
                    cmdAdd.ExecuteNonQuery();
                }
                #endregion;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies one invoice and its transaction lines into rpt_invoice as ticket rows, one row
        /// per line the join returns. It then writes the passenger counts and a party name onto all
        /// rows of the invoice. It returns 1 on success, including when nothing matches, and 0
        /// after a failure, which is also shown and logged. With no match, no row is saved, but the
        /// update still runs with zero counts and an empty name.
        /// </summary>
        public int InsertInto_RPTInvoiceForBookTicket(long InvoiceId, string Flag)
        {
            MySqlDataReader cReader = null;
            try
            {
                cn = objCmp.ConnectForReader(Convert.ToInt32(0));
                string query = "";
                // The comma-joined tables pair master to transaction on IM_Id = IT_Id and both
                // account tables on the customer id. An invoice whose customer lacks an
                // account_master or account_detail row therefore returns nothing, and several
                // account_detail rows for one customer repeat each line.
                query += "select  IM.*,IT.*,  AM.AM_AccName CustName,  AD.AD_PrintingAddress Address,  AD.AD_Mobile1 MobNo";
                query += " from invoice_master IM ,invoice_transaction IT ,account_master AM ,account_detail AD  ";
                query += "  where  IM.IM_Id = IT.IT_Id  and  IM.IM_CustId = AM.AM_AccId and  IM.IM_CustId  = AD.AD_AccId ";
                // InvoiceId and MacId are numbers concatenated into the text, while the suffix
                // goes in as a parameter; a null Flag is sent as an empty string.
                query = query + " and  IM.IM_Id = " + InvoiceId + " and IM.IM_Suffix = @Flag and  IM.IM_MacId = " + oGlobal.MacId;

                MySqlCommand cmd_SI_Ient = new MySqlCommand(query, cn);
                cmd_SI_Ient.Parameters.AddWithValue("@Flag", Flag ?? "");
                cReader = cmd_SI_Ient.ExecuteReader();

                // intRowCount drives SrNo as 1, 2, 3 and so on in reader order; the query has no
                // ORDER BY, so the server decides that order.
                int intRowCount = 0;
                int intAdult = 0;
                int intChild = 0;
                int intSenior = 0;
                int intQty = 0;
                string strCPartNameT = "";

                while (cReader.Read())
                {
                    #region Invoice
                    rpt_invoice objRpt_Inv = new rpt_invoice();
                    // Numeric columns go through ToString and Convert, which throws on text that
                    // is not a number and ends the whole copy in the catch with a return of 0.
                    objRpt_Inv.Id__IM_Id = Convert.ToInt64(cReader["IM_Id"].ToString());
                    objRpt_Inv.MacId__IM_MacId = oGlobal.MacId;
                    objRpt_Inv.RecordId__IM_RecId = Convert.ToInt32(cReader["IM_RecId"].ToString());
                    objRpt_Inv.UserId__IM_UserId = Convert.ToInt32(cReader["IM_UserId"].ToString());
                    objRpt_Inv.InvoiceNumber__IM_InvoiceNo = cReader["IM_InvoiceNo"].ToString();


                    // Each date is copied only when its text is non-empty; otherwise the property
                    // keeps the value of a new rpt_invoice.
                    if (cReader["IM_Date"] != null && cReader["IM_Date"].ToString() != "")
                    {
                        objRpt_Inv.Date__IM_Date = Convert.ToDateTime(cReader["IM_Date"].ToString());
                    }
                    if (cReader["IM_EntryDate"] != null && cReader["IM_EntryDate"].ToString() != "")
                    {
                        objRpt_Inv.EntryDate__IM_EntryDate = Convert.ToDateTime(cReader["IM_EntryDate"].ToString());
                    }

                    objRpt_Inv.OrderNo__IM_OrderNo = cReader["IM_OrderNo"].ToString();
                    if (cReader["IM_OrderDate"] != null && cReader["IM_OrderDate"].ToString() != "")
                    {
                        objRpt_Inv.OrderDate__IM_OrderDate = Convert.ToDateTime(cReader["IM_OrderDate"].ToString());
                    }
                    objRpt_Inv.ChallanNo__IM_ChallanNo = cReader["IM_ChallanNo"].ToString();
                    if (cReader["IM_ChallanDate"] != null && cReader["IM_ChallanDate"].ToString() != "")
                    {
                        objRpt_Inv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(cReader["IM_ChallanDate"].ToString());
                    }
                    objRpt_Inv.LRNo__IM_LRNo = cReader["IM_LRNo"].ToString();
                    if (cReader["IM_LRDate"] != null && cReader["IM_LRDate"].ToString() != "")
                    {
                        objRpt_Inv.LRDate__IM_LRDate = Convert.ToDateTime(cReader["IM_LRDate"].ToString());
                    }

                    objRpt_Inv.CustRefNo__IM_CustRefNo = cReader["IM_CustRefNo"].ToString();
                    objRpt_Inv.OtherRef__IM_OtherRef = cReader["IM_OtherRef"].ToString();
                    objRpt_Inv.BaleNo__IM_BaleNo = cReader["IM_BaleNo"].ToString();
                    objRpt_Inv.NoOfBale__IM_NoOfBale = cReader["IM_NoOfBale"].ToString();
                    objRpt_Inv.CustomerId__IM_CustId = Convert.ToInt32(cReader["IM_CustId"].ToString());
                    objRpt_Inv.CustomerName__IM_CustName = cReader["CustName"].ToString();
                    objRpt_Inv.From__IM_From = cReader["IM_From"].ToString();
                    objRpt_Inv.To__IM_To = cReader["IM_To"].ToString();
                    objRpt_Inv.Freight__IM_Freight = cReader["IM_Freight"].ToString();
                    objRpt_Inv.Weight__IM_Weight = cReader["IM_Weight"].ToString();
                    objRpt_Inv.Courier__IM_Courier = cReader["IM_Courier"].ToString();
                    objRpt_Inv.Insurance__IM_Insurance = cReader["IM_Insurance"].ToString();
                    objRpt_Inv.Rno__IM_RNo = cReader["IM_Rno"].ToString();
                    objRpt_Inv.Remarks1__IM_Remarks1 = cReader["IM_Remarks1"].ToString();
                    objRpt_Inv.Remarks2__IM_Remarks2 = cReader["IM_Remarks2"].ToString();
                    objRpt_Inv.Remarks3__IM_Remarks3 = cReader["IM_Remarks3"].ToString();
                    objRpt_Inv.Note1__IM_Note1 = cReader["IM_Note1"].ToString();
                    objRpt_Inv.Note2__IM_Note2 = cReader["IM_Note2"].ToString();
                    objRpt_Inv.Note3__IM_Note3 = cReader["IM_Note3"].ToString();
                    objRpt_Inv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(cReader["IM_Tax01Amt"].ToString());
                    objRpt_Inv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(cReader["IM_Tax02Amt"].ToString());
                    objRpt_Inv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(cReader["IM_Tax03Amt"].ToString());
                    objRpt_Inv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(cReader["IM_TotalAmt01"].ToString());
                    objRpt_Inv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(cReader["IM_TotalAmt02"].ToString());
                    objRpt_Inv.BillAmt__IM_BillAmt = Convert.ToDouble(cReader["IM_BillAmt"].ToString());
                    objRpt_Inv.PrintingAddress__IM_PrintingAddress = cReader["Address"].ToString();
                    objRpt_Inv.MobileNo1__IM_Mobile1 = cReader["MobNo"].ToString();

                    if (cReader["IM_EntryDate"] != null && cReader["IM_EntryDate"].ToString() != "")
                    {
                        objRpt_Inv.EntryDate__IM_EntryDate = Convert.ToDateTime(cReader["IM_EntryDate"].ToString());
                    }

                    objRpt_Inv.RateType__IT_RateType = cReader["IT_RateType"].ToString();
                    objRpt_Inv.Extra1__IT_Extra1 = cReader["IT_Extra1"].ToString();
                    objRpt_Inv.Extra2__IT_Extra2 = cReader["IT_Extra2"].ToString();
                    objRpt_Inv.Extra3__IT_Extra3 = cReader["IT_Extra3"].ToString();
                    objRpt_Inv.Extra4__IT_Extra4 = cReader["IT_Extra4"].ToString();
                    objRpt_Inv.StockRemarks__IT_StockRemarks = cReader["IT_StockRemarks"].ToString();
                    objRpt_Inv.Desc1__IT_Desc1 = cReader["IT_Desc1"].ToString();
                    objRpt_Inv.Desc2__IT_Desc2 = cReader["IT_Desc2"].ToString();
                    objRpt_Inv.Desc3__IT_Desc3 = cReader["IT_Desc3"].ToString();
                    objRpt_Inv.Desc4__IT_Desc4 = cReader["IT_Desc4"].ToString();
                    objRpt_Inv.Rate__IT_Rate = Convert.ToDouble(cReader["IT_Rate"].ToString());
                    objRpt_Inv.ChallanIdT__IT_ChallanId = Convert.ToInt64(cReader["IT_ChallanId"].ToString());

                    // NoOfBale is text. An empty value counts as 0 bales, and int.Parse throws on a
                    // non-numeric value; the whole booking print then stops at the catch and
                    // returns 0. For example, 3 bales with Tax01Amt 150 gives a SubTotal of 450.
                    objRpt_Inv.SubTotal__IT_SubTotal = (objRpt_Inv.NoOfBale__IM_NoOfBale.ToString().Trim() == "" ? 0 : int.Parse(objRpt_Inv.NoOfBale__IM_NoOfBale.ToString())) * objRpt_Inv.Tax01Amt__IM_Tax01Amt;

                    // Whenever an entry date is present it replaces the LR date, and whenever an
                    // order date is present it replaces the challan date just below. The LR and
                    // challan values read earlier survive only when the replacing date is empty.
                    if (cReader["IM_EntryDate"] != null && cReader["IM_EntryDate"].ToString() != "")
                    {
                        objRpt_Inv.LRDate__IM_LRDate = Convert.ToDateTime(cReader["IM_EntryDate"].ToString());
                    }

                    if (cReader["IM_OrderDate"] != null && cReader["IM_OrderDate"].ToString() != "")
                    {
                        objRpt_Inv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(cReader["IM_OrderDate"].ToString());
                    }

                    objRpt_Inv.DeliverdBy__IM_DeliveredBy = cReader["IM_DeliverdBy"].ToString();
                    objRpt_Inv.PackedBy__IM_PackedBy = cReader["IM_PackedBy"].ToString();

                    AmiGridView oGrid = new AmiGridView();
                    string strCurrency = "";
                    AmiGridView mG = new AmiGridView();
                    // Each amount is turned into words with an empty second argument and given the
                    // suffix " Only /-": the bill amount goes to BillAmountInWords, TotalAmt02 to
                    // Charges02Desc, TotalAmt01 to Charges01Desc and Tax03 to Next.
                    strCurrency = AmiGridView.CurrencyToWord(objRpt_Inv.BillAmt__IM_BillAmt, ""); objRpt_Inv.BillAmountInWords__IM_BillAountInWords = strCurrency.ToString() + " Only /-";
                    strCurrency = AmiGridView.CurrencyToWord(objRpt_Inv.TotalAmt02__IM_TotalAmt02, ""); objRpt_Inv.Charges02Desc__IM_Charges02Desc = strCurrency.ToString() + " Only /-";
                    strCurrency = AmiGridView.CurrencyToWord(objRpt_Inv.TotalAmt01__IM_TotalAmt01, ""); objRpt_Inv.Charges01Desc__IM_Charges01Desc = strCurrency.ToString() + " Only /-";
                    strCurrency = AmiGridView.CurrencyToWord(objRpt_Inv.Tax03Amt__IM_Tax03Amt, ""); objRpt_Inv.Next__IM_Next = strCurrency.ToString() + " Only /-";
                    // Previous receives the Tax01 amount in words from the second call on this
                    // line.
                    strCurrency = AmiGridView.CurrencyToWord(objRpt_Inv.Tax02Amt__IM_Tax02Amt, ""); strCurrency = AmiGridView.CurrencyToWord(objRpt_Inv.Tax01Amt__IM_Tax01Amt, ""); objRpt_Inv.Previous__IM_Previous = strCurrency.ToString() + " Only /-";

                    // Passenger categories match the exact text of Extra3, so any other value,
                    // including different casing, is counted in none of them.
                    if (objRpt_Inv.Extra3__IT_Extra3 == "Adult")
                    {
                        intAdult = intAdult + 1;
                    }
                    else if (objRpt_Inv.Extra3__IT_Extra3 == "Child")
                    {
                        intChild = intChild + 1;
                    }
                    else if (objRpt_Inv.Extra3__IT_Extra3 == "Senior Citizen")
                    {
                        intSenior = intSenior + 1;
                    }

                    // Lines with rate type A add to the quantity. Among the other lines, the first
                    // non-empty Desc3 becomes the party name, because an empty Desc3 leaves the
                    // name blank for the next line to fill.
                    if (objRpt_Inv.RateType__IT_RateType == "A")
                    {
                        intQty = intQty + 1;
                    }
                    else
                    {
                        if (strCPartNameT == "")
                        {
                            strCPartNameT = cReader["IT_Desc3"].ToString();
                        }
                    }


                    objRpt_Inv.Visible__IM_Visible = 'Y';
                    long intRes = 0;
                    objRpt_Inv.SaveFlag = "New";
                    AmiData mT = new AmiData();
                    // Each row is saved as soon as it is built, so a failure on a later line
                    // leaves the earlier rows saved while the method returns 0.
                    objRpt_Inv.SrNo__IT_SrNo = intRowCount + 1;
                    mT = objRpt_Inv;
                    intRes = Convert.ToInt64(ObjAmiDL.Save(mT));
                    #endregion

                    intRowCount++;
                }
                // The reader is closed before the update, which runs on a fresh connection from
                // ConnectForReader.
                cReader.Close();
                cn = objCmp.ConnectForReader(Convert.ToInt32(0));
                // The totals go onto every rpt_invoice row with this invoice id: adults in IT_Cut,
                // children in IT_Pcs, seniors in IT_Mtrs and rate type A lines in IT_InvQty. For
                // example, lines Adult/A, Adult/A and Child/B give 2, 1, 0 and 2, with the third
                // line's Desc3 as the party name.
                MySqlCommand cmdInvMaster = new MySqlCommand("update rpt_invoice set IT_Cut = " + intAdult +
                                                            ",IT_Pcs = " + intChild +
                                                            ",IT_Mtrs = " + intSenior +
                                                            ",IT_InvQty = " + intQty +
                                                            ",IM_CPartyName = @CPartyName" +
                                                            " where IM_Id = " + InvoiceId + "", cn);
                cmdInvMaster.Parameters.AddWithValue("@CPartyName", strCPartNameT);
                cmdInvMaster.ExecuteNonQuery();


                return 1;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader is closed here only when the failure came before its normal close
                // after the loop.
                if (cReader != null && !cReader.IsClosed)
                {
                    cReader.Close();
                }
                return 0;
            }
        }

    }//class	
}

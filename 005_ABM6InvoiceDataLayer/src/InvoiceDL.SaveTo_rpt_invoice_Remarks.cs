/*
 * Writes a list of invoice or challan print lines into the rpt_invoice report table, giving each
 * line a serial number and a page number, then pads the last page with blank lines. The page size
 * comes from Read_MaxCounter_ForReport for the known section types and from the company INI file
 * for any other. It switches to the INI MaxCounterR value when any line has a remark. Lines are
 * saved through ObjAmiDL.Save in list order, and the blank lines continue the serial numbers. A
 * final UPDATE stores the total line count and the number of remark lines.
 */
using System;
using System.Collections.Generic;
using ABM6_Challan;
using ABM6_Account;
using ABM6_Challan.Defination;
using ABM6_Item;
using ABM6_Invoice;
using LorraTor;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using MySql.Data.Common;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ClassLibrary1;
using ABM6_Quote.Defination;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Changes the caller's rpt_invoice objects in place before saving them. Errors are shown
        /// and logged but not rethrown, so the caller gets no sign of failure. These include a
        /// FormatException from a non-numeric INI value and a DivideByZeroException from a zero
        /// page size with a non-empty list.
        /// </summary>
        public void SaveTo_rpt_invoice_Remarks(List<ABM6_Quote.Defination.rpt_invoice> lstRptInv, string SectionType)
        {
            try
            {
                AmiData oData = new AmiData();
                int nRes = 0;
                int Counter = 0;
                int pageCount = 0;
                int DFactor = 0;
                int NoOfRecRequir = 0;
                int RemarkSrNo = 0;
                int Flag = 0;
                int i = 0;
                rpt_invoice objRInv = new rpt_invoice();

                // Matching is exact and case-sensitive. Invoice sections share the
                // SalesInvoiceList maximum and challan-like sections share the ChallanList
                // maximum.
                if (SectionType.ToString() == "Invoice")
                {
                    Counter = Read_MaxCounter_ForReport("SalesInvoiceList");
                }
                else if (SectionType.ToString() == "InvoiceD")
                {
                    Counter = Read_MaxCounter_ForReport("SalesInvoiceList");
                }
                else if (SectionType.ToString() == "Challan")
                {
                    Counter = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Transport")
                {
                    Counter = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Packing Slip")
                {
                    Counter = Read_MaxCounter_ForReport("ChallanList");
                }
                else
                {
                    //No of remark line
                    String Remarrks = INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounter", "10");
                    Counter = Convert.ToInt32(Remarrks.ToString());
                }

                //Remark Flag
                for (i = 0; i < lstRptInv.Count; i++)
                {
                    // RemarkSrNo counts the lines with a non-empty Remark1. It chooses the page
                    // size below and is stored as IT_Flag at the end.
                    if (lstRptInv[i].Remark1__IT_Remark1.ToString().Length > 0)
                    {
                        RemarkSrNo = RemarkSrNo + 1;
                    }
                }
                if (RemarkSrNo > 0)
                {
                    // Any remark line replaces the page size chosen above for the whole report.
                    String Remarrks = INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounterR", "5");

                    Counter = Convert.ToInt32(Remarrks.ToString());
                }

                // The page size is kept here because Counter is reused later as the number of
                // blank lines to add.
                NoOfRecRequir = Counter;

                pageCount = 1;
                Flag = 0;
                for (i = 0; i < lstRptInv.Count; i++)
                {
                    // Challan and packing slip always overwrite the type title. Other sections
                    // fill it with the section name only when it is empty.
                    if (SectionType == "Challan")
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "DELIVERY CHALLAN";
                    }
                    else if (SectionType == "Packing Slip")
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "PACKING SLIP";
                    }
                    else if (lstRptInv[i].InvoiceType__IM_InvoiceType.ToString() == "")
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = SectionType.ToString();
                    }
                    lstRptInv[i].SrNo__IT_SrNo = i + 1;
                    // The page number is set before the page counter moves, so the last line of a
                    // page keeps that page.
                    lstRptInv[i].DBFactor__IM_DFactor = pageCount;
                    lstRptInv[i].SaveFlag = "New";
                    objRInv = lstRptInv[i];
                    oData = lstRptInv[i];

                    nRes = ObjAmiDL.Save(oData);

                    if (((i + 1) / pageCount) == NoOfRecRequir)
                    {
                        pageCount = pageCount + 1;
                    }

                }

                // Here i equals the number of lines saved. When that fills one or more pages
                // exactly, Counter turns negative and Flag stays 0, so no padding is written.
                if (i == Counter || (i > 0 && i % NoOfRecRequir == 0))
                {
                    Counter = Counter - (i + 1);
                }
                else
                {
                    // With 10 per page and 3 lines, Flag is 3 and Counter becomes 7. That adds
                    // blanks numbered 4 to 10.
                    Flag = i % NoOfRecRequir;
                    if (Flag > 0)
                    {
                        Counter = Counter - Flag;
                    }

                }

                if (Flag > 0)
                {
                    // Blank lines reuse objRInv, which still refers to the last saved line, and
                    // are cleared before each save.
                    int j = 1;
                    while (j <= Counter)
                    {
                        i = i + 1;
                        Clear_Print_Transaction(ref objRInv);
                        objRInv.SrNo__IT_SrNo = i;
                        objRInv.Visible__IM_Visible = 'Y';
                        objRInv.SaveFlag = "New";
                        oData = objRInv;
                        nRes = ObjAmiDL.Save(oData);
                        j = j + 1;
                    }
                }
                else
                {
                    // Flag is 0 when the count is a multiple of the page size. In that case the
                    // (i + 1) < NoOfRecRequir test is false unless no lines were saved, so this
                    // branch adds nothing.
                    if (Flag == 0)
                    {
                        if (((i + 1) < NoOfRecRequir))
                        {
                            // Reached only for an empty list. Here objRInv is the object created
                            // at the start and Counter is still the full page size.
                            int j = 1;
                            while (j <= Counter)
                            {
                                i = i + 1;
                                Clear_Print_Transaction(ref objRInv);
                                objRInv.SrNo__IT_SrNo = i;
                                objRInv.Visible__IM_Visible = 'Y';
                                objRInv.SaveFlag = "New";
                                oData = objRInv;
                                nRes = ObjAmiDL.Save(oData);
                                j = j + 1;
                            }
                        }
                    }
                }

                int NoOfRec = 0;
                // i now counts every saved line, blanks included. For 8 lines with 5 per page,
                // Flag is 3 and Counter is 2. Blanks 9 and 10 are added, so this is 10.
                NoOfRec = i;

                cn = objCmp.ConnectForReader(0);
                MySqlCommand valid = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=@MaxSrNo, IT_Flag = @Flag  where IM_Id=@Id", cn);
                valid.Parameters.AddWithValue("@MaxSrNo", NoOfRec);
                valid.Parameters.AddWithValue("@Flag", RemarkSrNo);
                // The UPDATE filters on objRInv's IM_Id, so it changes every rpt_invoice row with
                // that Id.
                valid.Parameters.AddWithValue("@Id", objRInv.Id__IM_Id);
                valid.ExecuteNonQuery();


            }
            catch (Exception exc)
            {
                // The message names the class and the method, so the log shows where the failure
                // came from.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}

/*
 * Builds the printable line rows for one sales invoice. A single query reads the invoice header,
 * each of its transaction lines and the lookup names, and each row is copied into an rpt_invoice
 * object; the collected objects are then handed to SaveTo_rpt_invoice_Remarks. The query text is
 * assembled in steps: a company INI setting chooses between item-name and serial-number order, and
 * two left joins add challan and order details. Several stored percentage texts are shortened for
 * printing, the bill amount is turned into words, and the caller's arguments set the copy label,
 * address visibility and, for challan printing, a remark. The method relies on the partial class's
 * cn, objCmp, oGlobal and LogMessage members, and any exception stops the whole run and is shown
 * and logged instead of thrown.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Office.Interop.Excel;



using MySql.Data.MySqlClient;


using Weldano;




using ABM6_Account.Defination;
using ABM6_Account.DataLayer;


using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;

using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ClassLibrary1;



using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;

using ABM6_Reference.Defination;
using ABM6_Reference.DataLayer;



using ABM6_Invoice.Defination;
using ABM6_Quote.Defination;

#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {


        /// <summary>
        /// Id is the invoice_master IM_Id to print. Originaldup and withaddress are copied
        /// unchanged onto every row, and Flag replaces Remarks3 only when PrintFlag is exactly
        /// "Challan". Nothing is returned: rows are passed on to SaveTo_rpt_invoice_Remarks, and
        /// failures are reported through a message box and the log.
        /// </summary>
        public void InsertData_FromInvoice_ToRptInvoiceForLornelio(Int64 Id, String Originaldup, String Flag, string PrintFlag, char withaddress)
        {

            // Collects one rpt_invoice per kept invoice line. Only this list is passed on, so rows
            // skipped by the Pcs check at the end of the loop never reach the report.
            List<rpt_invoice> lstRptInvoice = null;
            string strQry = null;
            // Holds the ORDER BY for the outer query. It is set in the same branch as the inner
            // ORDER BY, so both sort on the same key.
            string strOuterOrder = null;
            MySqlCommand comIssInv;
            MySqlDataReader rdrIssInv = null;
            rpt_invoice objrpt = null;
            // strSuffix is reused: first for the invoice number suffix, then as scratch text for
            // each percentage being trimmed.
            string strSuffix = null;
            // iDotPosition holds string lengths during the percentage trimming: first the full
            // length, then the length counted from the comma to the end.
            int iDotPosition = 0;
            int j;
            string strSuffix1;
            AmiGridView objamigrid;
            string strBillAmountWords = null;

            try
            {
                lstRptInvoice = new List<rpt_invoice>();

                // The connection is kept in the class field cn, which the command below runs on.
                cn = objCmp.ConnectForReader(GlobalVariables.Cn_Type.CMPCODE);



                strQry = "";
                // The inner select is wrapped in an outer select * so the challan and order tables
                // can be left-joined to the finished invoice rows, which form the derived table
                // IT.
                strQry = " select * from ";
                // These are implicit inner joins. An invoice line appears only if its item, unit,
                // agent, customer, customer account_detail and invoice type rows all exist. A
                // customer with several account_detail rows yields one copy of each line per such
                // row. The Id is appended as its numeric text, so only this invoice's lines are
                // returned.
                strQry += " ( select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, I.IM_ItemName  ItemName,P.AD_PrintingAddress Address,P.AD_TinNo TinNo,P.AD_CSTNO CSTNO,P.AD_ECCNO ECCNO,P.AD_Division DIVISION,P.AD_RANGE ADRANGE,P.AD_COMM COMM,UM.UM_UnitCode UnitName " +
                   " ,ZI.Z_invType " +
                   " from invoice_master  OM , invoice_transaction OT, items I, account_master C, account_master A,account_detail P,unit_master UM ,z_invoicetype ZI " +
                                    " where OT.It_Id =   OM.IM_Id " +
                                    " and OT.IT_ItemId = I.IM_ItemId " +
                                    " and   OM.IM_AgentId = A.Am_Accid " +
                                    " and P.AD_AccId =   OM.IM_CustId " +
                                    " and   OM.IM_CustId = C.AM_AccId " +
                                     " and UM.UM_Id = I.IM_UnitId" +
                                     " and   OM.IM_InvoiceTypeId = ZI.Z_ID" +

                                                                 " and   OM.IM_Id = " + Id + "    ";
                // Only the text "T" selects ordering by item name. Any other stored value falls
                // back to the line serial number IT_SrNo. "T" is also the last argument passed to
                // INIRead.
                if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNewLornelio", "OrderFlag", "T") == "T")
                {
                    // The server may ignore an ORDER BY inside the derived table IT, so the outer
                    // query sorts again by the same key after the two left joins.
                    strQry = strQry + "    order by I.IM_ItemName) IT";
                    strOuterOrder = "  order by IT.ItemName ";
                }
                else
                {
                    strQry = strQry + "    order by OT.IT_SrNo ) IT";
                    strOuterOrder = "  order by IT.IT_SrNo ";
                }

                // Adds the linked challan's customer reference and date as GPNO and GPDATE,
                // matched on the invoice's IM_challanidS value. With no match, both come back as
                // database nulls and the invoice rows are still kept.
                strQry = strQry + "  LEFT JOIN (SELECT IM_CUSTREFNO GPNO,IM_ID,IM_DATE GPDATE FROM challan_master )IT1 on IT1.IM_ID = IT.IM_challanidS ";

                // Adds the linked order's date, number, prefix and suffix under the aliases
                // OADATE, ORDERNO, ORDERPREFIX and ORDERSUFFIX, so they can be read apart from the
                // invoice's own IM_ columns. An invoice without a matching order keeps its rows,
                // with nulls in these columns.
                strQry = strQry + "  LEFT JOIN (SELECT IM_ID,IM_DATE OADATE, IM_invoiceno ORDERNO,IM_Prefix ORDERPREFIX, IM_Suffix ORDERSUFFIX FROM order_master )IT2 on IT2.IM_ID = IT.IM_ORDERID ";
                // The outer ORDER BY has to follow both joins, so it is appended last.
                strQry = strQry + strOuterOrder;
                comIssInv = new MySqlCommand(strQry, cn);
                rdrIssInv = comIssInv.ExecuteReader();


                // Each pass maps one joined row. Header values are repeated on every line's
                // object, so the report can print them beside each line.
                while (rdrIssInv.Read())
                {

                        
                        objrpt = new rpt_invoice();
                        // Numeric columns are read through ToString and Convert. A database null
                        // gives an empty string, which makes the conversion throw and sends
                        // control to the catch, so no row of this invoice is saved.
                        objrpt.Id__IM_Id = Convert.ToInt64(rdrIssInv["IM_Id"].ToString());
                        // The machine id is taken from oGlobal, not from the invoice row.
                        objrpt.MacId__IM_MacId = oGlobal.MacId;
                        objrpt.RecordId__IM_RecId = Convert.ToInt32(rdrIssInv["IM_RecId"].ToString());
                        objrpt.UserId__IM_UserId = Convert.ToInt32(rdrIssInv["IM_UserId"].ToString());
                        objrpt.Type__IM_Type = rdrIssInv["IM_Type"].ToString();
                        objrpt.InvNo__IM_InvNo = Convert.ToInt32(rdrIssInv["IM_InvNo"].ToString());
                        // The != null test does not catch a database null, because the reader
                        // returns DBNull.Value. The empty-string test does, since DBNull turns
                        // into an empty string. A null date leaves the field unset on the object.
                        if (rdrIssInv["IM_Date"] != null && rdrIssInv["IM_Date"].ToString() != "")
                        {
                            // Converting through text parses the value with the current culture's
                            // date format.
                            objrpt.Date__IM_Date = Convert.ToDateTime(rdrIssInv["IM_Date"].ToString());
                        }
                        objrpt.Prefix = rdrIssInv["IM_Prefix"].ToString();
                        strSuffix = rdrIssInv["IM_Suffix"].ToString();
                        // For example, prefix "S", number 42 and suffix "A" give "S-42- A", and
                        // with no suffix the result is "S-42". An empty prefix still leaves the
                        // leading hyphen, as in "-42".
                        if (strSuffix != "")
                        {
                            objrpt.InvoiceNumber__IM_InvoiceNo = objrpt.Prefix + "-" + rdrIssInv["IM_InvoiceNo"].ToString() + "- " + strSuffix;
                        }
                        else
                        {
                            objrpt.InvoiceNumber__IM_InvoiceNo = objrpt.Prefix + "-" + rdrIssInv["IM_InvoiceNo"].ToString();
                        }

                        if (rdrIssInv["IM_EntryDate"] != null && rdrIssInv["IM_EntryDate"].ToString() != "")
                        {
                            objrpt.EntryDate__IM_EntryDate = Convert.ToDateTime(rdrIssInv["IM_EntryDate"].ToString());
                        }
                        objrpt.OrderNo__IM_OrderNo = rdrIssInv["IM_OrderNo"].ToString();
                        objrpt.ChallanNo__IM_ChallanNo = rdrIssInv["IM_ChallanNo"].ToString();
                        if (rdrIssInv["IM_ChallanDate"] != null && rdrIssInv["IM_ChallanDate"].ToString() != "")
                        {
                            objrpt.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rdrIssInv["IM_ChallanDate"].ToString());
                        }
                        objrpt.LRNo__IM_LRNo = rdrIssInv["IM_LRNo"].ToString();
                        // Int32.Parse throws on empty text just as Convert does, which ends the
                        // run in the catch.
                        objrpt.TaxTypeId__IM_TaxTypeId = Int32.Parse(rdrIssInv["IM_TaxTypeId"].ToString());
                        objrpt.InvoiceTypeId__IM_InvoiceTypeId = Int32.Parse(rdrIssInv["IM_InvoiceTypeId"].ToString());
                        if (rdrIssInv["IM_LRDate"] != null && rdrIssInv["IM_LRDate"].ToString() != "")
                        {
                            objrpt.LRDate__IM_LRDate = Convert.ToDateTime(rdrIssInv["IM_LRDate"].ToString());
                        }
                        objrpt.CustRefNo__IM_CustRefNo = rdrIssInv["IM_CustRefNo"].ToString();
                        objrpt.BaleNo__IM_BaleNo = rdrIssInv["IM_BaleNo"].ToString();
                        objrpt.NoOfBale__IM_NoOfBale = rdrIssInv["IM_NoOfBale"].ToString();
                        objrpt.CashCredit__IM_CashCredit = rdrIssInv["IM_CashCredit"].ToString();
                        objrpt.PartyId__IM_CPartyId = Convert.ToInt32(rdrIssInv["IM_CPartyId"].ToString());

                        // These values come from the customer's account_detail row (alias P), not
                        // from the invoice header.
                        objrpt.TinNo__IM_TinNo = rdrIssInv["TinNo"].ToString();
                        objrpt.CSTNo__IM_CSTNo = rdrIssInv["CSTNO"].ToString();
                        objrpt.EccNo__IM_EccNo = rdrIssInv["ECCNO"].ToString();
                        // The division, range and COMM values are stored in fields named for other
                        // data (DLNo1, DLNo2, Desc1), so the report layout must read them from
                        // those fields.
                        objrpt.DLNo1__IM_DLNo1 = rdrIssInv["DIVISION"].ToString();
                        objrpt.DLNo2__IM_DLNo2 = rdrIssInv["ADRANGE"].ToString();
                        objrpt.Desc1__IT_Desc1 = rdrIssInv["COMM"].ToString();

                        objrpt.CustomerId__IM_CustId = Convert.ToInt32(rdrIssInv["IM_CustId"].ToString());
                        if (rdrIssInv["IM_DeliverDate"] != null && rdrIssInv["IM_DeliverDate"].ToString() != "")
                        {
                            objrpt.DeliverDate__IM_DeliverDate = Convert.ToDateTime(rdrIssInv["IM_DeliverDate"].ToString());
                        }
                        // Copies the invoice's own customer address column. The account_detail
                        // printing address is stored separately below.
                        objrpt.CustomerAddress1__IM_CustAdd1 = rdrIssInv["IM_CustAdd"].ToString();

                        objrpt.PartyId__IM_CPartyId = Convert.ToInt32(rdrIssInv["IM_CPartyId"].ToString());
                        objrpt.SuppPartyId__IM_SPartyId = Convert.ToInt32(rdrIssInv["IM_SPartyId"].ToString());
                        objrpt.SuppId__IM_SuppId = Convert.ToInt32(rdrIssInv["IM_SuppId"].ToString());
                        // Address is the account_detail printing address of the invoice customer,
                        // aliased in the inner select.
                        objrpt.PrintingAddress__IM_PrintingAddress = rdrIssInv["Address"].ToString();


                        objrpt.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rdrIssInv["IM_SalesDrAccId"].ToString());
                        objrpt.AgentId__IM_AgentId = Convert.ToInt32(rdrIssInv["IM_AgentId"].ToString());
                        objrpt.SubAgentId__IM_SubAgentId = Convert.ToInt32(rdrIssInv["IM_SubAgentId"].ToString());
                        objrpt.HasteId__IM_HasteId = Convert.ToInt32(rdrIssInv["IM_HasteId"].ToString());


                        objrpt.TransportName__IM_Transport = rdrIssInv["IM_Transport"].ToString();
                        objrpt.From__IM_From = rdrIssInv["IM_From"].ToString();
                        objrpt.To__IM_To = rdrIssInv["IM_To"].ToString();
                        objrpt.DeliveryAt__IM_DeliveryAt = rdrIssInv["IM_DeliveryAt"].ToString();
                        objrpt.Freight__IM_Freight = rdrIssInv["IM_Freight"].ToString();
                        objrpt.Weight__IM_Weight = rdrIssInv["IM_Weight"].ToString();
                        objrpt.Courier__IM_Courier = rdrIssInv["IM_Courier"].ToString();
                        objrpt.Insurance__IM_Insurance = rdrIssInv["IM_Insurance"].ToString();
                        objrpt.Rno__IM_RNo = rdrIssInv["IM_Rno"].ToString();
                        objrpt.Remarks1__IM_Remarks1 = rdrIssInv["IM_Remarks1"].ToString();
                        objrpt.Remarks2__IM_Remarks2 = rdrIssInv["IM_Remarks2"].ToString();
                        objrpt.Remarks3__IM_Remarks3 = rdrIssInv["IM_Remarks3"].ToString();
                        objrpt.Note1__IM_Note1 = rdrIssInv["IM_Note1"].ToString();
                        objrpt.Note2__IM_Note2 = rdrIssInv["IM_Note2"].ToString();
                        objrpt.Note3__IM_Note3 = rdrIssInv["IM_Note3"].ToString();


                        objrpt.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rdrIssInv["IM_TotalAmt01"].ToString());

                        objrpt.Charges01Desc__IM_Charges01Desc = rdrIssInv["IM_Charges01Desc"].ToString();
                        // The raw percentage text is assigned first, so a value too short to trim
                        // still reaches the report.
                        objrpt.Charges01Perc__IM_Charges01Perc = rdrIssInv["IM_Charges01Perc"].ToString();

                        // The stored percentage text is cut down for printing. The last four
                        // characters are dropped, and then only the text after the first comma
                        // found from index 2 onward is kept. For example, a 12-character value
                        // keeps its first 8 characters, and if the comma is at index 5, characters
                        // 6 and 7 are printed. If no comma is found, the whole shortened text is
                        // kept. A value shorter than six characters keeps its raw text.
                        strSuffix = rdrIssInv["IM_Charges01Perc"].ToString();

                        iDotPosition = 0;
                        iDotPosition = strSuffix.Length;
                        // After the cut at least two characters remain, because the length is at
                        // least six, so IndexOf's start index 2 never passes the end of the text.
                        if (iDotPosition >= 6)
                        {
                            strSuffix = strSuffix.Substring(0, iDotPosition - 4);
                            j = strSuffix.IndexOf(",", 2);
                            iDotPosition = strSuffix.Length - j;
                            strSuffix1 = strSuffix.Substring(j + 1, iDotPosition - 1);
                            // Two spaces separate the number from the sign here. The tax
                            // percentages below use none.
                            objrpt.Charges01Perc__IM_Charges01Perc = strSuffix1 + "  %";
                        }
                        objrpt.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rdrIssInv["IM_Charges01Amt"].ToString());


                        objrpt.Charges02Desc__IM_Charges02Desc = rdrIssInv["IM_Charges02Desc"].ToString();
                        // Charges 02 to 05 keep their percentage text exactly as stored.
                        objrpt.Charges02Perc__IM_Charges02Perc = rdrIssInv["IM_Charges02Perc"].ToString();
                        objrpt.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rdrIssInv["IM_Charges02Amt"].ToString());

                        objrpt.Charges03Desc__IM_Charges03Desc = rdrIssInv["IM_Charges03Desc"].ToString();
                        objrpt.Charges03Perc__IM_Charges03Perc = rdrIssInv["IM_Charges03Perc"].ToString();
                        objrpt.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rdrIssInv["IM_Charges03Amt"].ToString());

                        objrpt.Charges04Desc__IM_Charges04Desc = rdrIssInv["IM_Charges04Desc"].ToString();
                        objrpt.Charges04Perc__IM_Charges04Perc = rdrIssInv["IM_Charges04Perc"].ToString();
                        objrpt.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rdrIssInv["IM_Charges04Amt"].ToString());

                        objrpt.Charges05Desc__IM_Charges05Desc = rdrIssInv["IM_Charges05Desc"].ToString();
                        objrpt.Charges05Perc__IM_Charges05Perc = rdrIssInv["IM_Charges05Perc"].ToString();
                        objrpt.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rdrIssInv["IM_Charges05Amt"].ToString());

                        // Totals are copied as stored; nothing is summed or recomputed here.
                        objrpt.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rdrIssInv["IM_TotalAmt02"].ToString());


                        objrpt.Tax01Desc__IM_Tax01Desc = rdrIssInv["IM_Tax01Desc"].ToString();
                        objrpt.Tax01Perc__IM_Tax01Perc = rdrIssInv["IM_Tax01Perc"].ToString();
                        objrpt.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rdrIssInv["IM_Tax01Amt"].ToString());

                        objrpt.Tax02Desc__IM_Tax02Desc = rdrIssInv["IM_Tax02Desc"].ToString();
                        objrpt.Tax02Perc__IM_Tax02Perc = rdrIssInv["IM_Tax02Perc"].ToString();
                        objrpt.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rdrIssInv["IM_Tax02Amt"].ToString());

                        objrpt.Tax03Des__IM_Tax03Desc = rdrIssInv["IM_Tax03Desc"].ToString();
                        objrpt.Tax03Perc__IM_Tax03Perc = rdrIssInv["IM_Tax03Perc"].ToString();
                        objrpt.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rdrIssInv["IM_Tax03Amt"].ToString());


                        objrpt.Tax04Desc__IM_Tax04Desc = rdrIssInv["IM_Tax04Desc"].ToString();
                        objrpt.Tax04Perc__IM_Tax04Perc = rdrIssInv["IM_Tax04Perc"].ToString();
                        objrpt.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rdrIssInv["IM_Tax04Amt"].ToString());


                        objrpt.Tax05Desc__IM_Tax05Desc = rdrIssInv["IM_Tax05Desc"].ToString();
                        objrpt.Tax05Perc__IM_Tax05Perc = rdrIssInv["IM_Tax05Perc"].ToString();
                        objrpt.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rdrIssInv["IM_Tax05Amt"].ToString());

                        objrpt.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rdrIssInv["IM_TotalAmt03"].ToString());


                        objrpt.Charges06Desc__IM_Charges06Desc = rdrIssInv["IM_Charges06Desc"].ToString();
                        objrpt.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rdrIssInv["IM_Charges06Amt"].ToString());
                        objrpt.Charges06Perc__IM_Charges06Perc = rdrIssInv["IM_Charges06Perc"].ToString();

                        strSuffix = rdrIssInv["IM_Charges06Perc"].ToString();

                        iDotPosition = 0;
                        iDotPosition = strSuffix.Length;
                        if (iDotPosition >= 6)
                        {
                            strSuffix = strSuffix.Substring(0, iDotPosition - 4);
                            j = strSuffix.IndexOf(",", 2);
                            iDotPosition = strSuffix.Length - j;
                            strSuffix1 = strSuffix.Substring(j + 1, iDotPosition - 1);
                        }

                        objrpt.Charges07Desc__IM_Charges07Desc = rdrIssInv["IM_Charges07Desc"].ToString();
                        objrpt.Charges07Perc__IM_Charges07Perc = rdrIssInv["IM_Charges07Perc"].ToString();
                        objrpt.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rdrIssInv["IM_Charges07Amt"].ToString());

                        objrpt.Charges08Desc__IM_Charges08Desc = rdrIssInv["IM_Charges08Desc"].ToString();
                        objrpt.Charges08Perc__IM_Charges08Perc = rdrIssInv["IM_Charges08Perc"].ToString();
                        objrpt.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rdrIssInv["IM_Charges08Amt"].ToString());

                        objrpt.Charges09Desc__IM_Charges09Desc = rdrIssInv["IM_Charges09Desc"].ToString();
                        objrpt.Charges09Perc__IM_Charges09Perc = rdrIssInv["IM_Charges09Perc"].ToString();
                        objrpt.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rdrIssInv["IM_Charges09Amt"].ToString());

                        objrpt.Charges10Desc__IM_Charges10Desc = rdrIssInv["IM_Charges10Desc"].ToString();
                        objrpt.Charges10Perc__IM_Charges10Perc = rdrIssInv["IM_Charges10Perc"].ToString();
                        objrpt.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rdrIssInv["IM_Charges10Amt"].ToString());

                        objrpt.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rdrIssInv["IM_TotalAmt04"].ToString());


                        objrpt.tax06Desc__IM_Tax06Desc = rdrIssInv["IM_Tax06Desc"].ToString();
                        objrpt.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rdrIssInv["IM_Tax06Amt"].ToString());

                        // The trimmed text plus "%" is the only value assigned to Tax06Perc, and
                        // only for texts of six or more characters.
                        strSuffix = rdrIssInv["IM_Tax06Perc"].ToString();
                        iDotPosition = 0;
                        iDotPosition = strSuffix.Length;
                        if (iDotPosition >= 6)
                        {
                            strSuffix = strSuffix.Substring(0, iDotPosition - 4);
                            j = strSuffix.IndexOf(",", 2);
                            iDotPosition = strSuffix.Length - j;
                            strSuffix1 = strSuffix.Substring(j + 1, iDotPosition - 1);
                            objrpt.Tax06Perc__IM_Tax06Perc = strSuffix1 + "%";
                        }

                        objrpt.tax07Desc__IM_Tax07Desc = rdrIssInv["IM_Tax07Desc"].ToString();
                        objrpt.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rdrIssInv["IM_Tax07Amt"].ToString());
                        // Tax07Perc is trimmed the same way and is likewise assigned only inside
                        // the length check.
                        strSuffix = rdrIssInv["IM_Tax07Perc"].ToString();

                        iDotPosition = 0;
                        iDotPosition = strSuffix.Length;
                        if (iDotPosition >= 6)
                        {
                            strSuffix = strSuffix.Substring(0, iDotPosition - 4);
                            j = strSuffix.IndexOf(",", 2);
                            iDotPosition = strSuffix.Length - j;
                            strSuffix1 = strSuffix.Substring(j + 1, iDotPosition - 1);
                            objrpt.Tax07Perc__IM_Tax07Perc = strSuffix1 + "%";
                        }

                        objrpt.tax08Desc__IM_Tax08Desc = rdrIssInv["IM_Tax08Desc"].ToString();

                        // Tax08Perc follows the same trim-and-assign pattern as Tax06 and Tax07.
                        strSuffix = rdrIssInv["IM_Tax08Perc"].ToString();

                        iDotPosition = 0;
                        iDotPosition = strSuffix.Length;
                        if (iDotPosition >= 6)
                        {
                            strSuffix = strSuffix.Substring(0, iDotPosition - 4);
                            j = strSuffix.IndexOf(",", 2);
                            iDotPosition = strSuffix.Length - j;
                            strSuffix1 = strSuffix.Substring(j + 1, iDotPosition - 1);
                            objrpt.Tax08Perc__IM_Tax08Perc = strSuffix1 + "%";
                        }

                        objrpt.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rdrIssInv["IM_Tax08Amt"].ToString());

                        objrpt.tax09Desc__IM_Tax09Desc = rdrIssInv["IM_Tax09Desc"].ToString();
                        // Taxes 09 and 10 keep their stored percentage text.
                        objrpt.Tax09Perc__IM_Tax09Perc = rdrIssInv["IM_Tax09Perc"].ToString();
                        objrpt.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rdrIssInv["IM_Tax09Amt"].ToString());

                        objrpt.tax10Desc__IM_Tax10Desc = rdrIssInv["IM_Tax10Desc"].ToString();
                        objrpt.Tax10Perc__IM_Tax10Perc = rdrIssInv["IM_Tax10Perc"].ToString();
                        objrpt.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rdrIssInv["IM_Tax10Amt"].ToString());

                        objrpt.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rdrIssInv["IM_TotalAmt05"].ToString());


                        objrpt.Charges11Desc__IM_Charges11Desc = rdrIssInv["IM_Charges11Desc"].ToString();
                        objrpt.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rdrIssInv["IM_Charges11Amt"].ToString());
                        // Charges 11 and 13 print the stored text as is. Charges 12 and 14 get "%"
                        // appended without any trimming.
                        strSuffix = rdrIssInv["IM_Charges11Perc"].ToString();
                        objrpt.Charges11Perc__IM_Charges11Perc = strSuffix;

                        objrpt.Charges12Desc__IM_Charges12Desc = rdrIssInv["IM_Charges12Desc"].ToString();
                        objrpt.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rdrIssInv["IM_Charges12Amt"].ToString());

                        strSuffix = rdrIssInv["IM_Charges12Perc"].ToString();

                        // The sign is added even to an empty value, which then prints as a lone
                        // "%".
                        objrpt.Charges12Perc__IM_Charges12Perc = strSuffix + "%";


                        objrpt.Charges13Desc__IM_Charges13Desc = rdrIssInv["IM_Charges13Desc"].ToString();
                        objrpt.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rdrIssInv["IM_Charges13Amt"].ToString());
                        strSuffix = rdrIssInv["IM_Charges13Perc"].ToString();
                        objrpt.Charges13Perc__IM_Charges13Perc = strSuffix;



                        objrpt.Charges14Desc__IM_Charges14Desc = rdrIssInv["IM_Charges14Desc"].ToString();
                        objrpt.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rdrIssInv["IM_Charges14Amt"].ToString());

                        strSuffix = rdrIssInv["IM_Charges14Perc"].ToString();

                        objrpt.Charges14Perc__IM_Charges14Perc = strSuffix + "%";

                        objrpt.Charges15Desc__IM_Charges15Desc = rdrIssInv["IM_Charges15Desc"].ToString();
                        objrpt.Charges15Perc__IM_Charges15Perc = rdrIssInv["IM_Charges15Perc"].ToString();
                        // The raw value is assigned first and then overwritten with the trimmed
                        // one when the value is long enough to be trimmed.
                        strSuffix = rdrIssInv["IM_Charges15Perc"].ToString();
                        iDotPosition = 0;
                        iDotPosition = strSuffix.Length;
                        if (iDotPosition >= 6)
                        {
                            strSuffix = strSuffix.Substring(0, iDotPosition - 4);
                            j = strSuffix.IndexOf(",", 2);
                            iDotPosition = strSuffix.Length - j;
                            strSuffix1 = strSuffix.Substring(j + 1, iDotPosition - 1);
                            objrpt.Charges15Perc__IM_Charges15Perc = strSuffix1 + "%";
                        }

                        objrpt.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rdrIssInv["IM_Charges15Amt"].ToString());

                        objrpt.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rdrIssInv["IM_TotalAmt06"].ToString());


                        objrpt.RoundOff__IM_RndOff = Convert.ToDouble(rdrIssInv["IM_RndOff"].ToString());
                        // BillAmt is read here because the words conversion further down depends
                        // on it.
                        objrpt.BillAmt__IM_BillAmt = Convert.ToDouble(rdrIssInv["IM_BillAmt"].ToString());

                        objrpt.AddInStock__IM_AddInStock = rdrIssInv["IM_AddInStock"].ToString();
                        objrpt.VoucherId__IM_VoucherId = Convert.ToInt64(rdrIssInv["IM_VoucherId"].ToString());
                        objrpt.PymtDays__IM_PymtDays = Convert.ToInt32(rdrIssInv["IM_PymtDays"].ToString());
                        objrpt.PaymentRemarks__IM_PaymentRemarks = rdrIssInv["IM_PaymentRemarks"].ToString();

                        // ChallanIds is assigned only when the column has a value, so a null
                        // leaves the object's default.
                        if (rdrIssInv["IM_ChallanIds"] != null && rdrIssInv["IM_ChallanIds"].ToString() != "")
                        {
                            objrpt.ChallanId__IM_ChallanIds = rdrIssInv["IM_ChallanIds"].ToString();
                        }

                        objrpt.Paid__IM_Paid = rdrIssInv["IM_Paid"].ToString();
                        objrpt.Cleared__IM_Cleared = rdrIssInv["IM_Cleared"].ToString();

                        // IT_ columns come from invoice_transaction and differ from line to line,
                        // unlike the repeated IM_ header values.
                        objrpt.Id__IT_Id = Convert.ToInt64(rdrIssInv["IT_Id"].ToString());

                        objrpt.SrNo__IT_SrNo = Convert.ToInt32(rdrIssInv["IT_SrNo"].ToString());
                        objrpt.ItemId__IT_ItemId = Convert.ToInt32(rdrIssInv["IT_ItemId"].ToString());
                        objrpt.Pcs__IT_Pcs = Convert.ToDouble(rdrIssInv["IT_Pcs"].ToString());
                        objrpt.Cut__IT_Cut = Convert.ToDouble(rdrIssInv["IT_Cut"].ToString());
                        objrpt.Mtrs__IT_Mtrs = Convert.ToDouble(rdrIssInv["IT_Mtrs"].ToString());
                        objrpt.RateType__IT_RateType = rdrIssInv["IT_RateType"].ToString();

                        objrpt.StockQty__IT_StockQty = Convert.ToDouble(rdrIssInv["IT_StockQty"].ToString());
                        objrpt.InvQty__IT_InvQty = Convert.ToDouble(rdrIssInv["IT_InvQty"].ToString());
                        objrpt.Rate__IT_Rate = Convert.ToDouble(rdrIssInv["IT_Rate"].ToString());
                        objrpt.SubTotal__IT_SubTotal = Convert.ToDouble(rdrIssInv["IT_SubTotal"].ToString());
                        objrpt.Desc4__IT_Desc4 = rdrIssInv["IT_Desc4"].ToString();
                        objrpt.Remark1__IT_Remark1 = rdrIssInv["IT_Remark1"].ToString();
                        objrpt.Remark2__IT_Remark2 = rdrIssInv["IT_Remark2"].ToString();
                        objrpt.Remark3__IT_Remark3 = rdrIssInv["IT_Remark3"].ToString();
                        objrpt.Remark4__IT_Remark4 = rdrIssInv["IT_Remark4"].ToString();
                        objrpt.Extra1__IT_Extra1 = rdrIssInv["IT_Extra1"].ToString();
                        objrpt.Extra2__IT_Extra2 = rdrIssInv["IT_Extra2"].ToString();
                        objrpt.StockRemarks__IT_StockRemarks = rdrIssInv["IT_StockRemarks"].ToString();


                        objrpt.RefId__IT_refId = Convert.ToDouble(rdrIssInv["IT_RefId"].ToString());
                        objrpt.RefType__IT_RefType = rdrIssInv["IT_RefType"].ToString();
                        objrpt.Cleared__IT_Cleared = rdrIssInv["IT_CLeared"].ToString();
                        objrpt.ManualClear__IT_ManualCLeared = rdrIssInv["IT_ManualCLeared"].ToString();


                        // Discount percent and net payment days are optional: a null leaves the
                        // field unset instead of failing, unlike IM_PymtDays just below.
                        if (rdrIssInv["IM_DiscPer"] != null && rdrIssInv["IM_DiscPer"].ToString() != "")
                        {
                            objrpt.DiscPer__IM_DiscPer = Convert.ToDouble(rdrIssInv["IM_DiscPer"].ToString());
                        }
                        objrpt.PymtDays__IM_PymtDays = Convert.ToInt32(rdrIssInv["IM_PymtDays"].ToString());
                        if (rdrIssInv["IM_NetPymtDays"] != null && rdrIssInv["IM_NetPymtDays"].ToString() != "")
                        {
                            objrpt.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(rdrIssInv["IM_NetPymtDays"].ToString());
                        }

                        // A matched challan's GPNO goes into Extra3. An unmatched left join gives
                        // an empty Extra3 rather than a null.
                        if (rdrIssInv["GPNO"] != null && rdrIssInv["GPNO"].ToString() != "")
                        {
                            objrpt.Extra3__IT_Extra3 = rdrIssInv["GPNO"].ToString();
                        }
                        else
                        {
                            objrpt.Extra3__IT_Extra3 = "";
                        }
                        // The unit code from unit_master goes into Extra4.
                        if (rdrIssInv["UnitName"] != null && rdrIssInv["UnitName"].ToString() != "")
                        {
                            objrpt.Extra4__IT_Extra4 = rdrIssInv["UnitName"].ToString();
                        }
                        else
                        {
                            objrpt.Extra4__IT_Extra4 = "";
                        }

                        // Only when a challan matched and has a date is DeliverDate replaced by
                        // the challan date, overriding the IM_DeliverDate read earlier. Otherwise
                        // the invoice's own deliver date stays.
                        if (rdrIssInv["GPNO"] != null && rdrIssInv["GPNO"].ToString() != "")
                        {

                            if (rdrIssInv["GPDATE"] != null && rdrIssInv["GPDATE"].ToString() != "")
                            {
                                objrpt.DeliverDate__IM_DeliverDate = Convert.ToDateTime(rdrIssInv["GPDATE"].ToString());
                            }

                        }

                        // Builds the order reference as prefix, hyphen, number and suffix, with no
                        // separator before the suffix. For example, prefix "PO", number 15 and
                        // suffix "B" give "PO-15B", and a missing prefix gives "-15B". Without a
                        // matched order the reference is empty.
                        if (rdrIssInv["ORDERNO"] != null && rdrIssInv["ORDERNO"].ToString() != "")
                        {
                            string orderprefix = "";
                            string ordersuffix = "";
                            if (rdrIssInv["ORDERPREFIX"] != null && rdrIssInv["ORDERPREFIX"].ToString() != "")
                            {
                                orderprefix = rdrIssInv["ORDERPREFIX"].ToString();
                            } if (rdrIssInv["ORDERSUFFIX"] != null && rdrIssInv["ORDERSUFFIX"].ToString() != "")
                            {
                                ordersuffix = rdrIssInv["ORDERSUFFIX"].ToString();
                            }
                            objrpt.OtherRef__IM_OtherRef = orderprefix + "-" + rdrIssInv["ORDERNO"].ToString() + ordersuffix;

                        }
                        else
                        {
                            objrpt.OtherRef__IM_OtherRef = "";
                        }
                        if (rdrIssInv["OADATE"] != null && rdrIssInv["OADATE"].ToString() != "")
                        {
                            // Desc2 gets the reader's text of the order date unchanged, while
                            // Desc3 below uses the short date form.
                            objrpt.Desc2__IT_Desc2 = rdrIssInv["OADATE"].ToString();
                        }

                        if (rdrIssInv["IM_OrderDate"] != null && rdrIssInv["IM_OrderDate"].ToString() != "")
                        {
                            // Desc3 takes the invoice's own IM_OrderDate, converted directly from
                            // the reader value and formatted with the current culture's short date
                            // pattern.
                            objrpt.Desc3__IT_Desc3 = Convert.ToDateTime(rdrIssInv["IM_OrderDate"]).ToShortDateString();

                        }

                        objamigrid = new AmiGridView();
                        // The text from AmiGridView.CurrencyToWord for the bill amount gets " only
                        // /-" appended for printing.
                        strBillAmountWords = AmiGridView.CurrencyToWord(objrpt.BillAmt__IM_BillAmt, "");
                        objrpt.BillAmountInWords__IM_BillAountInWords = strBillAmountWords + " only /-";
                        // The customer, agent and item names come from the aliases set in the
                        // inner select.
                        objrpt.CustomerName__IM_CustName = rdrIssInv["CustName"].ToString();
                        objrpt.AgentName__IM_AgentName = rdrIssInv["AgentName"].ToString();
                        objrpt.ItemName__IT_ItemName = rdrIssInv["ItemName"].ToString();

                      



                        // withaddress is stored as given in Visible on every row.
                        objrpt.Visible__IM_Visible = withaddress;
                        // The comparison is exact and case-sensitive. For any other PrintFlag,
                        // Remarks3 keeps the IM_Remarks3 value read earlier.
                        if (PrintFlag == "Challan")
                        {
                            objrpt.Remarks3__IM_Remarks3 = Flag;

                            
                        }
                        objrpt.OriinalDuplicate__IM_OriginalDup = Originaldup;
                        objrpt.InvoiceType__IM_InvoiceType = rdrIssInv["Z_invType"].ToString();
                        // Only the exact text "Credit" gives the debit memo heading. Any other
                        // value, including an empty one, prints the cash memo heading.
                        if (objrpt.CashCredit__IM_CashCredit == "Credit")
                        {
                            objrpt.CashCreditMemo__IM_CashCreditMemo = "D E B I T - M E M O";
                        }
                        else
                        {
                            objrpt.CashCreditMemo__IM_CashCreditMemo = "C A S H - M E M O";
                        }

                        // Lines with zero or negative pieces are read but left out of the list, so
                        // they never reach the report.
                        if (objrpt.Pcs__IT_Pcs > 0)
                        {
                            lstRptInvoice.Add(objrpt);
                        }
                }

                // The reader is closed here on success, and in the catch if an exception occurs.
                // The connection is not closed.
                rdrIssInv.Close();


                // This is reached only after every row has converted without error. An invoice
                // with no kept lines still passes an empty list, together with the name
                // "SalesInvoiceListLornelio".
                SaveTo_rpt_invoice_Remarks(lstRptInvoice, "SalesInvoiceListLornelio");

            }
            catch (Exception e)
            {
                // The reader is null if the failure came before ExecuteReader returned. It is
                // still open if a row conversion failed.
                if (rdrIssInv != null && !rdrIssInv.IsClosed)
                {
                    rdrIssInv.Close();
                }
                // The log line holds the class name, this method's name, the exception message and
                // its source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                // The exception is not rethrown, so the caller carries on normally. Rows converted
                // before the failure are dropped along with the list.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



    }
}

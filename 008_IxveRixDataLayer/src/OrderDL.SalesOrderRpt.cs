/*
 * Builds report rows for sales orders. For each order id it runs one MySQL query that joins the
 * order header, its transaction lines, the customer account, the account detail and the item name,
 * and adds the order's challan reference numbers, then turns every returned row into an
 * rpt_invoice. Each row also gets the amount received against the order, from which a pending
 * amount is worked out, and the rows of one order are passed to SaveTo_rpt_invoice_Remarks before
 * the next order is read. A second method saves such a list through ObjAmiDL, either every row or
 * only the rows whose type matches "A", numbering them as it goes. Both methods use the class's
 * shared cn, objCmp, oGlobal and LogMessage members, and both report a failure with a message box
 * and a log entry instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using IxveRix.Defination;
using Weldano;
namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns 0 when every id was processed and -1 on the first exception. Ids are handled in
        /// list order and each is saved before the next is read, so after a failure the rows of
        /// earlier ids have already been written and later ids are skipped. An empty list runs no
        /// query and returns 0.
        /// </summary>
        public int Insert_Data_In_RptInoiceForSalesOrder(List<long> strInvList, char withadd)
        {
            try
            {
                // The class-level cn is replaced by the connection this call opens, and the rest
                // of the method runs every query on it.
                cn = objCmp.ConnectForReader();
                String qry = "";
                for (int i = 0; i < strInvList.Count; i++)
                {
                    // A new list is made for each id, so each call to SaveTo_rpt_invoice_Remarks
                    // receives only the rows of that one order.
                    List<ABM6_Quote.Defination.rpt_invoice> lstRptInvoice = new List<ABM6_Quote.Defination.rpt_invoice>();
                    // The query returns one row per order_transaction line, because the header is
                    // joined to its lines on IM_Id = IT_Id. The aliases itemname, CustName, City,
                    // CSTNO, TINNO and printAddress are the column names the reader uses below.
                    qry = "Select * from (SELECT  IM.*,IT.*,I.IM_ItemName itemname,  AM.AM_AccName CustName,  AD.AD_City City,  AD.AD_CSTNo  CSTNO,  AD.AD_TinNo  TINNO,  AD.AD_PrintingAddress printAddress";
                    qry += "   from order_master IM   ,order_transaction IT,account_master AM ,account_detail AD ,items I";
                    qry += "   where  IM.IM_Id = IT.IT_Id  and  IM.IM_CustId = AM.AM_AccId and  IM.IM_CustId = AD.AD_AccId and IT.IT_ItemId = I.IM_ItemId ";
                    // The id is a long and is written straight into the SQL text, so the IN list
                    // always holds exactly one value.
                    qry += "   and  IM.IM_Id  in ("+strInvList[i]+")) A left join";
                    // With no GROUP BY and a WHERE on one order, group_concat folds all of that
                    // order's challans into one row holding their IM_CustRefNo values joined by
                    // commas. If the order has no challan, IM_OrderId is NULL in that row, so the
                    // left join still keeps every order line and leaves GPNo NULL.
                    qry += "(SELECT group_concat(IM_CustRefNo) GPNo,IM_OrderId FROM challan_master where IM_OrderId = " + strInvList[i] + " ) B On B.IM_OrderId = A.IM_Id ";
                    MySqlCommand cmd1 = new MySqlCommand(qry, cn);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    // Each loop pass turns one order line into one rpt_invoice, so every item of
                    // the order repeats the same header fields.
                    while (dr1.Read())
                    {
                        ABM6_Quote.Defination.rpt_invoice invoice = new ABM6_Quote.Defination.rpt_invoice();

                        
                        invoice.Id__IM_Id = Convert.ToInt64(dr1["IM_Id"].ToString());
                        // MacId is taken from the running session in oGlobal, not from the stored
                        // order.
                        invoice.MacId__IM_MacId = oGlobal.MacId;
                        invoice.RecordId__IM_RecId = Convert.ToInt32(dr1["IM_RecId"].ToString());
                        invoice.UserId__IM_UserId = Convert.ToInt32(dr1["IM_UserId"].ToString());
                        invoice.Type__IM_Type = dr1["IM_Type"].ToString();
                        invoice.PrintingAddress__IM_PrintingAddress = dr1["printAddress"].ToString();
                        invoice.Prefix = dr1["IM_PREFIX"].ToString();
                        String Suffix = dr1["IM_Suffix"].ToString();
                        invoice.InvNo__IM_InvNo = Convert.ToInt32(dr1["IM_InvNo"].ToString());
                        // The reader indexer yields DBNull rather than null for a NULL column, so
                        // the empty-string test is what actually skips NULL values and leaves the
                        // property at its default.
                        if (dr1["IM_Date"] != null && dr1["IM_Date"].ToString() != "")
                        {
                            invoice.Date__IM_Date = Convert.ToDateTime(dr1["IM_Date"].ToString());
                        }
                        // For prefix "SO", invoice number 12 and suffix "X" this gives "SO- 12-
                        // X"; an empty suffix gives "SO- 12". A NULL IM_Suffix reads as "" and
                        // takes the shorter form.
                        if (Suffix != "")
                            invoice.InvoiceNumber__IM_InvoiceNo = invoice.Prefix + "- " + dr1["IM_InvoiceNo"].ToString() + "- " + Suffix;
                        else
                            invoice.InvoiceNumber__IM_InvoiceNo = invoice.Prefix + "- " + dr1["IM_InvoiceNo"].ToString();

                        if (dr1["IM_TaxTypeId"] != null && dr1["IM_TaxTypeId"].ToString() != "")
                        {
                            invoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr1["IM_TaxTypeId"].ToString());
                        }
                        if (dr1["IM_InvoiceTypeId"] != null && dr1["IM_InvoiceTypeId"].ToString() != "")
                        {
                            invoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr1["IM_InvoiceTypeId"].ToString());
                        }
                        if (dr1["CSTNO"] != null && dr1["CSTNO"].ToString() != "")
                        {
                            invoice.CSTNo__IM_CSTNo = dr1["CSTNO"].ToString();
                        }
                        if (dr1["TINNO"] != null && dr1["TINNO"].ToString() != "")
                        {
                            invoice.TinNo__IM_TinNo = dr1["TINNO"].ToString();
                        }
                        if (dr1["IM_EntryDate"] != null && dr1["IM_EntryDate"].ToString() != "")
                        {
                            invoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr1["IM_EntryDate"].ToString());
                        }
                        if (dr1["IM_OrderNo"] != null && dr1["IM_OrderNo"].ToString() != "")
                        {
                            invoice.OrderNo__IM_OrderNo = dr1["IM_OrderNo"].ToString();
                        }
                        // Int32.Parse throws on an empty string, so a NULL IM_PymtDays also ends
                        // in the catch block.
                        invoice.PymtDays__IM_PymtDays = Int32.Parse(dr1["IM_PymtDays"].ToString());
                        invoice.PaymentRemarks__IM_PaymentRemarks = dr1["IM_PaymentRemarks"].ToString();
                        // GPNo comes from the challan subquery and holds every challan reference
                        // of the order joined by commas, or nothing when the order has no challan.
                        if (dr1["GPNo"] != null && dr1["GPNo"].ToString() != "")
                        {
                            invoice.ChallanNo__IM_ChallanNo = dr1["GPNo"].ToString();
                        }
                        if (dr1["IM_OrderDate"] != null && dr1["IM_OrderDate"].ToString() != "")
                        {
                            // The order date is stored in the challan date field of the report
                            // row.
                            invoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr1["IM_OrderDate"].ToString());
                        }
                        invoice.LRNo__IM_LRNo = dr1["IM_LRNo"].ToString();
                        if (dr1["IM_LRDate"] != null && dr1["IM_LRDate"].ToString() != "")
                        {
                            invoice.LRDate__IM_LRDate = Convert.ToDateTime(dr1["IM_LRDate"].ToString());
                        }
                        invoice.CustRefNo__IM_CustRefNo = dr1["IM_CustRefNo"].ToString();
                        invoice.OtherRef__IM_OtherRef = dr1["IM_OtherRef"].ToString();
                        invoice.BaleNo__IM_BaleNo = dr1["IM_BaleNo"].ToString();
                        invoice.CashCredit__IM_CashCredit = dr1["IM_CashCredit"].ToString();
                        invoice.PartyId__IM_CPartyId = Convert.ToInt32(dr1["IM_CPartyId"].ToString());
                        invoice.CustomerId__IM_CustId = Convert.ToInt32(dr1["IM_CustId"].ToString());
                        invoice.CustomerName__IM_CustName = dr1["CustName"].ToString();
                        // City is looked up by customer id through GetCity, not read from the City
                        // column the query selects.
                        invoice.City__IM_City = GetCity((invoice.CustomerId__IM_CustId));
                        invoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr1["IM_SPartyId"].ToString());
                        invoice.SuppId__IM_SuppId = Convert.ToInt32(dr1["IM_SuppId"].ToString());
                        invoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr1["IM_SalesAccId"].ToString());
                        if (dr1["IM_Tax1AccId"] != null && dr1["IM_Tax1AccId"].ToString() != "")
                        {
                            invoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr1["IM_Tax1AccId"].ToString());
                        }
                        if (dr1["IM_Tax2AccId"] != null && dr1["IM_Tax2AccId"].ToString() != "")
                        {
                            invoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr1["IM_Tax2AccId"].ToString());
                        }
                        invoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr1["IM_SalesDrAccId"].ToString());
                        invoice.AgentId__IM_AgentId = Convert.ToInt32(dr1["IM_AgentId"].ToString());
                        invoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr1["IM_SubAgentId"].ToString());
                        invoice.HasteId__IM_HasteId = Convert.ToInt32(dr1["IM_HasteId"].ToString());
                        invoice.TransportName__IM_Transport = dr1["IM_Transport"].ToString();
                        invoice.From__IM_From = dr1["IM_From"].ToString();
                        invoice.To__IM_To = dr1["IM_To"].ToString();
                        invoice.DeliveryAt__IM_DeliveryAt = dr1["IM_DeliveryAt"].ToString();
                        invoice.Freight__IM_Freight = dr1["IM_Freight"].ToString();
                        invoice.Weight__IM_Weight = dr1["IM_Weight"].ToString();
                        invoice.Courier__IM_Courier = dr1["IM_Courier"].ToString();
                        invoice.Insurance__IM_Insurance = dr1["IM_Insurance"].ToString();
                        invoice.Rno__IM_RNo = dr1["IM_Rno"].ToString();
                        invoice.Remarks1__IM_Remarks1 = dr1["IM_Remarks1"].ToString();
                        invoice.Remarks2__IM_Remarks2 = dr1["IM_Remarks2"].ToString();
                        invoice.Remarks3__IM_Remarks3 = dr1["IM_Remarks3"].ToString();
                        invoice.Note1__IM_Note1 = dr1["IM_Note1"].ToString();
                        invoice.Note2__IM_Note2 = dr1["IM_Note2"].ToString();
                        invoice.Note3__IM_Note3 = dr1["IM_Note3"].ToString();

                        invoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr1["IM_BillAmt"].ToString());

                        #region Pending
                        ABM6_reference.referenceM refM = new ABM6_reference.referenceM(objCmp, oGlobal);
                        // The object built on the line above is replaced at once by the one this
                        // call returns, and only its amount and date are used.
                        refM = Read_TotalReceived_AmountBy_InvoiceId(invoice.Id__IM_Id, invoice.Type__IM_Type);
                        invoice.ReceivedAmount = refM.Amount__R_Amt;
                        // Rate__IT_Rate is assigned again from the IT_Rate column further down, so
                        // the value kept in the row is the line's own rate.
                        invoice.Rate__IT_Rate = refM.Amount__R_Amt;
                        // The received-amount date overwrites the IM_EntryDate value read earlier.
                        invoice.EntryDate__IM_EntryDate = refM.Date__R_Date;
                        // With a bill of 1000 and 400 received, PendingAmount is 600, and
                        // SubTotal__IT_SubTotal also becomes 600, replacing any line subtotal.
                        invoice.PendingAmount = invoice.BillAmt__IM_BillAmt - invoice.ReceivedAmount;
                        invoice.SubTotal__IT_SubTotal = invoice.PendingAmount;
                        #endregion

                        invoice.ItemName__IT_ItemName = dr1["itemname"].ToString();
                        // double.Parse, like Int32.Parse, throws on an empty string, so IT_Pcs and
                        // IT_Rate must be non-NULL.
                        invoice.Pcs__IT_Pcs = double.Parse(dr1["IT_Pcs"].ToString());
                        invoice.Rate__IT_Rate = double.Parse(dr1["IT_Rate"].ToString());
                        invoice.Remark1__IT_Remark1 = dr1["IT_Remark1"].ToString();
                        invoice.Remark3__IT_Remark3 = dr1["IT_Remark3"].ToString();

                        // The header carries fifteen charge slots and ten tax slots, each with a
                        // description, a percentage kept as text and an amount, read in blocks
                        // with a running total after each block: TotalAmt01 to TotalAmt06.
                        invoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr1["IM_TotalAmt01"].ToString());
                        invoice.Charges01Desc__IM_Charges01Desc = dr1["IM_Charges01Desc"].ToString();
                        invoice.Charges01Perc__IM_Charges01Perc = dr1["IM_Charges01Perc"].ToString();
                        invoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr1["IM_Charges01Amt"].ToString());
                        invoice.Charges02Desc__IM_Charges02Desc = dr1["IM_Charges02Desc"].ToString();
                        invoice.Charges02Perc__IM_Charges02Perc = dr1["IM_Charges02Perc"].ToString();
                        invoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr1["IM_Charges02Amt"].ToString());
                        invoice.Charges03Desc__IM_Charges03Desc = dr1["IM_Charges03Desc"].ToString();
                        invoice.Charges03Perc__IM_Charges03Perc = dr1["IM_Charges03Perc"].ToString();
                        invoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr1["IM_Charges03Amt"].ToString());
                        invoice.Charges04Desc__IM_Charges04Desc = dr1["IM_Charges04Desc"].ToString();
                        invoice.Charges04Perc__IM_Charges04Perc = dr1["IM_Charges04Perc"].ToString();
                        invoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr1["IM_Charges04Amt"].ToString());
                        invoice.Charges05Desc__IM_Charges05Desc = dr1["IM_Charges05Desc"].ToString();
                        invoice.Charges05Perc__IM_Charges05Perc = dr1["IM_Charges05Perc"].ToString();
                        invoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr1["IM_Charges05Amt"].ToString());

                        invoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr1["IM_TotalAmt02"].ToString());


                        invoice.Tax01Desc__IM_Tax01Desc = dr1["IM_Tax01Desc"].ToString();
                        invoice.Tax01Perc__IM_Tax01Perc = dr1["IM_Tax01Perc"].ToString();
                        invoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr1["IM_Tax01Amt"].ToString());
                        invoice.Tax02Desc__IM_Tax02Desc = dr1["IM_Tax02Desc"].ToString();
                        invoice.Tax02Perc__IM_Tax02Perc = dr1["IM_Tax02Perc"].ToString();
                        invoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr1["IM_Tax02Amt"].ToString());
                        invoice.Tax03Des__IM_Tax03Desc = dr1["IM_Tax03Desc"].ToString();
                        invoice.Tax03Perc__IM_Tax03Perc = dr1["IM_Tax03Perc"].ToString();
                        invoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr1["IM_Tax03Amt"].ToString());
                        invoice.Tax04Desc__IM_Tax04Desc = dr1["IM_Tax04Desc"].ToString();
                        invoice.Tax04Perc__IM_Tax04Perc = dr1["IM_Tax04Perc"].ToString();
                        invoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr1["IM_Tax04Amt"].ToString());
                        invoice.Tax05Desc__IM_Tax05Desc = dr1["IM_Tax05Desc"].ToString();
                        invoice.Tax05Perc__IM_Tax05Perc = dr1["IM_Tax05Perc"].ToString();
                        invoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr1["IM_Tax05Amt"].ToString());

                        invoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr1["IM_TotalAmt03"].ToString());


                        invoice.Charges06Desc__IM_Charges06Desc = dr1["IM_Charges06Desc"].ToString();
                        invoice.Charges06Perc__IM_Charges06Perc = dr1["IM_Charges06Perc"].ToString();
                        invoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr1["IM_Charges06Amt"].ToString());
                        invoice.Charges07Desc__IM_Charges07Desc = dr1["IM_Charges07Desc"].ToString();
                        invoice.Charges07Perc__IM_Charges07Perc = dr1["IM_Charges07Perc"].ToString();
                        invoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr1["IM_Charges07Amt"].ToString());
                        invoice.Charges08Desc__IM_Charges08Desc = dr1["IM_Charges08Desc"].ToString();
                        invoice.Charges08Perc__IM_Charges08Perc = dr1["IM_Charges08Perc"].ToString();
                        invoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr1["IM_Charges08Amt"].ToString());
                        invoice.Charges09Desc__IM_Charges09Desc = dr1["IM_Charges09Desc"].ToString();
                        invoice.Charges09Perc__IM_Charges09Perc = dr1["IM_Charges09Perc"].ToString();
                        invoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr1["IM_Charges09Amt"].ToString());
                        invoice.Charges10Desc__IM_Charges10Desc = dr1["IM_Charges10Desc"].ToString();
                        invoice.Charges10Perc__IM_Charges10Perc = dr1["IM_Charges10Perc"].ToString();
                        invoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr1["IM_Charges10Amt"].ToString());

                        invoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr1["IM_TotalAmt04"].ToString());


                        invoice.tax06Desc__IM_Tax06Desc = dr1["IM_Tax06Desc"].ToString();
                        invoice.Tax06Perc__IM_Tax06Perc = dr1["IM_Tax06Perc"].ToString();
                        invoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr1["IM_Tax06Amt"].ToString());
                        invoice.tax07Desc__IM_Tax07Desc = dr1["IM_Tax07Desc"].ToString();
                        invoice.Tax07Perc__IM_Tax07Perc = dr1["IM_Tax07Perc"].ToString();
                        invoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr1["IM_Tax07Amt"].ToString());
                        invoice.tax08Desc__IM_Tax08Desc = dr1["IM_Tax08Desc"].ToString();
                        invoice.Tax08Perc__IM_Tax08Perc = dr1["IM_Tax08Perc"].ToString();
                        invoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr1["IM_Tax08Amt"].ToString());
                        invoice.tax09Desc__IM_Tax09Desc = dr1["IM_Tax09Desc"].ToString();
                        invoice.Tax09Perc__IM_Tax09Perc = dr1["IM_Tax09Perc"].ToString();
                        invoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr1["IM_Tax09Amt"].ToString());
                        invoice.tax10Desc__IM_Tax10Desc = dr1["IM_Tax10Desc"].ToString();
                        invoice.Tax10Perc__IM_Tax10Perc = dr1["IM_Tax10Perc"].ToString();
                        invoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr1["IM_Tax10Amt"].ToString());

                        invoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr1["IM_TotalAmt05"].ToString());

                        invoice.Charges11Desc__IM_Charges11Desc = dr1["IM_Charges11Desc"].ToString();
                        invoice.Charges11Perc__IM_Charges11Perc = dr1["IM_Charges11Perc"].ToString();
                        invoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr1["IM_Charges11Amt"].ToString());
                        invoice.Charges12Desc__IM_Charges12Desc = dr1["IM_Charges12Desc"].ToString();
                        invoice.Charges12Perc__IM_Charges12Perc = dr1["IM_Charges12Perc"].ToString();
                        invoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr1["IM_Charges12Amt"].ToString());
                        invoice.Charges13Desc__IM_Charges13Desc = dr1["IM_Charges13Desc"].ToString();
                        invoice.Charges13Perc__IM_Charges13Perc = dr1["IM_Charges13Perc"].ToString();
                        invoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr1["IM_Charges13Amt"].ToString());
                        invoice.Charges14Desc__IM_Charges14Desc = dr1["IM_Charges14Desc"].ToString();
                        invoice.Charges14Perc__IM_Charges14Perc = dr1["IM_Charges14Perc"].ToString();
                        invoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr1["IM_Charges14Amt"].ToString());
                        invoice.Charges15Desc__IM_Charges15Desc = dr1["IM_Charges15Desc"].ToString();
                        invoice.Charges15Perc__IM_Charges15Perc = dr1["IM_Charges15Perc"].ToString();
                        // Keeps only the text between the second and third comma of Charges15Perc.
                        // For example, "x,y,18,z" becomes "18 % ". With fewer than three commas
                        // the text after the last comma is kept.
                        String str = invoice.Charges15Perc__IM_Charges15Perc;
                        Int32 pos = str.IndexOf(',');
                        str = str.Substring(pos + 1);
                        pos = str.IndexOf(',');
                        str = str.Substring(pos + 1);
                        pos = str.IndexOf(',');
                        // When fewer than three commas are present, pos is -1 here, so the test
                        // keeps the remainder whole instead of calling Substring with a negative
                        // length.
                        if (pos >= 0)
                            str = str.Substring(0, pos);
                        invoice.Charges15Perc__IM_Charges15Perc = str + " % ";
                        invoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr1["IM_Charges15Amt"].ToString());

                        invoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr1["IM_TotalAmt06"].ToString());


                        // Every row built here is marked "Original".
                        invoice.OriinalDuplicate__IM_OriginalDup = "Original";
                        // The caller's withadd character is copied unchanged into every row and
                        // decides nothing inside this method.
                        invoice.Visible__IM_Visible = withadd;

                        // The bill amount in words comes from Weldano.AmiGridView.CurrencyToWord,
                        // with " Only " added after it.
                        String BillAmountInWords = Weldano.AmiGridView.CurrencyToWord(invoice.BillAmt__IM_BillAmt, "") + " Only ";
                        invoice.BillAmountInWords__IM_BillAountInWords = BillAmountInWords;

                        lstRptInvoice.Add(invoice);
                    }
                    // The reader must be closed before the next pass calls ExecuteReader on the
                    // same connection, because a MySqlConnection allows only one open reader at a
                    // time.
                    dr1.Close();
                  
                    // Rows for the current id are saved under the "SalesOrderList" flag before the
                    // loop moves on; an id that returns no rows still makes this call, with an
                    // empty list.
                    SaveTo_rpt_invoice_Remarks(lstRptInvoice,"SalesOrderList");
                }
                return (0);
            }
            catch (Exception e)
            {
                // The text takes the form "Err ~ <runtime class name> ~  <method name>()  :
                // <message> Source : <source>", and the same text is shown to the user and then
                // written to the log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage); //Show User Friendly Message

                //Write Error into Log File.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// Writes report rows one at a time through ObjAmiDL.Save and returns the result of the
        /// last Save call. It returns 0 when nothing is saved and also 0 after an exception, so a
        /// caller cannot tell those two cases apart. Each saved item is changed in place: its SrNo
        /// and SaveFlag are set before it is saved.
        /// </summary>
        public int SaveRtpInvoiceForOrderInvoice(List<ABM6_Quote.Defination.rpt_invoice> LstRptInv,string Flag)
        {
            try
            {
                int result = 0;

                int i = 0;
                int cnt = 0;
                // For types A, B, A with Flag "A", the first and third rows are saved with SrNo 1
                // and 2 and the second row is neither changed nor saved. With any other Flag, such
                // as "B", no filter applies and all three rows are saved with SrNo 1, 2 and 3.
                for (i = 0; i < LstRptInv.Count; i++)
                {
                    if (Flag == "A")
                    {
                        if (LstRptInv[i].Type__IM_Type == Flag)
                        {
                            // cnt counts only the rows saved so far, so serial numbers stay
                            // consecutive even when rows of other types are skipped between them.
                            LstRptInv[i].SrNo__IT_SrNo = cnt + 1;
                            LstRptInv[i].SaveFlag = "New";
                            LorraTor.AmiData dt1 = new LorraTor.AmiData();
                            // The new AmiData made on the line above is replaced by the list item,
                            // so the item itself is what gets saved. That assignment compiles only
                            // because rpt_invoice can be assigned to LorraTor.AmiData.
                            dt1 = LstRptInv[i];
                            // result is overwritten on each pass, so only the outcome of the last
                            // save reaches the caller.
                            result = ObjAmiDL.Save(dt1);
                            cnt++;
                        }
                    }
                    else
                    {
                        // Without the "A" filter the serial number follows the row's position in
                        // the list, counting from 1.
                        LstRptInv[i].SrNo__IT_SrNo = i + 1;
                        LstRptInv[i].SaveFlag = "New";
                        LorraTor.AmiData dt1 = new LorraTor.AmiData();
                        dt1 = LstRptInv[i];
                        result = ObjAmiDL.Save(dt1);
                    }
                }


                return result;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage); //Show User Friendly Message

                //Write Error into Log File.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception stops the loop partway, so rows before the failing one stay saved
                // while later rows are left untouched.
                return (0);
            }
        }
    }
}

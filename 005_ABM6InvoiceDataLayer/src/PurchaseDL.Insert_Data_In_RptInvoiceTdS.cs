/*
 * Copies selected purchase invoices into report records, one record per invoice. A comma-separated
 * id string is parsed into numbers and bound as parameters in an IN list. The query joins each
 * purchase_master row with its customer and sales account in account_master and with the
 * customer's account_detail row. Each row is mapped column by column into a rpt_invoice, stamped
 * with the caller's account name, period bounds and WithAdd flag, and saved through ObjAmiDL.Save
 * before the next row is read. The method returns 0 once every row is saved, or -1 after any
 * exception, which it shows in a message box and logs.
 */
using System;
using System.Collections.Generic;
using LorraTor;
using ABM6_Account;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        // TDS Record Invoice Wise
        public Int32 Insert_Data_In_RptInvoiceTdS(string strInvList, char WithAdd, string AccName, string From, string To)
        {
            // The reader is declared outside the try so the catch block can still reach it and
            // close it when an exception is thrown after it has opened.
            MySqlDataReader Ledgerreader = null;
            try
            {
                // A fresh record object is made for each row, and the date fields are assigned
                // only when the column is non-empty.
                ABM6_Quote.Defination.rpt_invoice objRpt_Inv = new ABM6_Quote.Defination.rpt_invoice();
                // The shared cn field takes the connection from objCmp.ConnectForReader, and the
                // command below runs on that field, so cn must not be replaced while the reader is
                // open.
                cn = objCmp.ConnectForReader();
                string strprn_inv = "";
              
                // IM is the purchase invoice, AM the customer account, AM1 the sales account and
                // AD the customer's account detail row. The aliases CustName, SalesAccName, City
                // and PanNo are the names the loop reads back.
                strprn_inv = strprn_inv + "select  IM.*, AM.AM_AccName CustName , AM1.AM_AccName SalesAccName, AD.AD_City City ,  AD.AD_PANNO PanNo ";
                strprn_inv = strprn_inv + " from  purchase_master IM ,account_master AM , account_master AM1 ,account_detail AD";
                // The comma-listed tables with equality conditions act as inner joins. An invoice
                // with no matching customer, sales account or account_detail row is left out of
                // the result, and several account_detail rows for one customer would repeat that
                // invoice.
                strprn_inv = strprn_inv + " where   IM.IM_CustId = AM.AM_AccId ";
                strprn_inv = strprn_inv + " and  IM.IM_SalesAccId = AM1.AM_AccId  and  IM.IM_CustId = AD.AD_AccId ";

                List<long> lstInvIds = new List<long>();
                // A null list is treated as empty. Each piece is trimmed of spaces and then of
                // single quotes, so "'12', 15 ,x" yields 12 and 15 while "x" is dropped without
                // error. Duplicate ids are kept, and the IN test still returns the invoice once.
                foreach (string strId in (strInvList ?? "").Split(','))
                {
                    long lngId;
                    if (long.TryParse(strId.Trim().Trim('\''), out lngId))
                    {
                        lstInvIds.Add(lngId);
                    }
                }
                // This builds one placeholder per id, in list order, so three ids give
                // "@InvId0,@InvId1,@InvId2". An empty list gives NULL, which matches no row.
                string strInParams = lstInvIds.Count == 0 ? "NULL" : "";
                for (int intIdx = 0; intIdx < lstInvIds.Count; intIdx++)
                {
                    strInParams = strInParams + (intIdx == 0 ? "" : ",") + "@InvId" + intIdx;
                }

                // Rows come back ordered by invoice date and then by customer reference number,
                // and report records are saved in that same order.
                strprn_inv = strprn_inv + " and IM.IM_Id in (" + strInParams + ") order by IM_Date,IM_CustRefNo";

                MySqlCommand cmd2 = new MySqlCommand(strprn_inv, cn);
                // Each id is bound under the same name the loop above wrote into the SQL, so the
                // ids reach the server as parameter values and not as text inside the query.
                for (int intIdx = 0; intIdx < lstInvIds.Count; intIdx++)
                {
                    cmd2.Parameters.AddWithValue("@InvId" + intIdx, lstInvIds[intIdx]);
                }
                Ledgerreader = cmd2.ExecuteReader();
                while (Ledgerreader.Read())
                {
                    objRpt_Inv = new ABM6_Quote.Defination.rpt_invoice();
                  
                    // Numeric columns pass through ToString and then Convert. A NULL column
                    // becomes an empty string, which makes the conversion throw a FormatException
                    // and sends control to the catch block.
                    objRpt_Inv.Id__IM_Id = Convert.ToInt64( Ledgerreader["IM_Id"].ToString());
                    // The machine id comes from oGlobal, not from the invoice row, so every record
                    // saved in one run carries the same value.
                    objRpt_Inv.MacId__IM_MacId = oGlobal.MacId;
                    objRpt_Inv.RecordId__IM_RecId = Convert.ToInt32(Ledgerreader["IM_RecId"].ToString());
                    objRpt_Inv.UserId__IM_UserId = Convert.ToInt32(Ledgerreader["IM_UserId"].ToString());
                    objRpt_Inv.Type__IM_Type = Ledgerreader["IM_Type"].ToString();
                    objRpt_Inv.InvNo__IM_InvNo = Convert.ToInt32(Ledgerreader["IM_InvNo"].ToString());
                    // A NULL date reads back as an empty string, so this test skips the assignment
                    // and leaves the new object's own date value instead of failing the
                    // conversion.
                    if (Ledgerreader["IM_Date"] != null && Ledgerreader["IM_Date"].ToString() != "")
                    {

                        objRpt_Inv.Date__IM_Date = Convert.ToDateTime(Ledgerreader["IM_Date"].ToString());
                    }

                    objRpt_Inv.InvoiceNumber__IM_InvoiceNo =  Ledgerreader["IM_InvoiceNo"].ToString();
                    if (Ledgerreader["IM_EntryDate"] != null && Ledgerreader["IM_EntryDate"].ToString() != "")
                    {

                        objRpt_Inv.EntryDate__IM_EntryDate =  Convert.ToDateTime(Ledgerreader["IM_EntryDate"].ToString());
                    }

                    objRpt_Inv.OrderNo__IM_OrderNo =  Ledgerreader["IM_OrderNo"].ToString();
                    if (Ledgerreader["IM_OrderDate"] != null && Ledgerreader["IM_OrderDate"].ToString() != "")
                    {

                        objRpt_Inv.OrderDate__IM_OrderDate =  Convert.ToDateTime(Ledgerreader["IM_OrderDate"].ToString());
                    }

                    objRpt_Inv.ChallanNo__IM_ChallanNo =  Ledgerreader["IM_ChallanNo"].ToString();
                    if (Ledgerreader["IM_ChallanDate"] != null && Ledgerreader["IM_ChallanDate"].ToString() != "")
                    {

                        objRpt_Inv.ChallanDate__IM_ChallanDate =  Convert.ToDateTime(Ledgerreader["IM_ChallanDate"].ToString());
                    }

                  
                    objRpt_Inv.LRNo__IM_LRNo =  Ledgerreader["IM_LRNo"].ToString();
                    if (Ledgerreader["IM_LRDate"] != null && Ledgerreader["IM_LRDate"].ToString() != "")
                    {

                        objRpt_Inv.LRDate__IM_LRDate =  Convert.ToDateTime(Ledgerreader["IM_LRDate"].ToString());
                    }
                    objRpt_Inv.CustRefNo__IM_CustRefNo =  Ledgerreader["IM_CustRefNo"].ToString();
                    objRpt_Inv.OtherRef__IM_OtherRef = Ledgerreader["IM_OtherRef"].ToString();
                     objRpt_Inv.BaleNo__IM_BaleNo =  Ledgerreader["IM_BaleNo"].ToString();
                     objRpt_Inv.CashCredit__IM_CashCredit =  Ledgerreader["IM_CashCredit"].ToString();
                     objRpt_Inv.PartyId__IM_CPartyId =   Convert.ToInt32(Ledgerreader["IM_CPartyId"].ToString());
                     objRpt_Inv.CustomerId__IM_CustId =   Convert.ToInt32(Ledgerreader["IM_CustId"].ToString());

                     //Customer Name
                     objRpt_Inv.CustomerName__IM_CustName =  Ledgerreader["CustName"].ToString() ;
                     //City
                     objRpt_Inv.City__IM_City =  Ledgerreader["City"].ToString() ;
                     // Note3 is set three times in this loop: here, then from IM_Note3 further
                     // down, and last from AccName again. The value that is saved is therefore
                     // AccName.
                     objRpt_Inv.Note3__IM_Note3 =   AccName.ToString();
                     //PAN No
                     objRpt_Inv.PanNo__IM_PanNo = Ledgerreader["PanNo"].ToString();
                     //Supplier
                     objRpt_Inv.SuppPartyId__IM_SPartyId = Convert.ToInt32(Ledgerreader["IM_SPartyId"].ToString());
                     objRpt_Inv.SuppId__IM_SuppId = Convert.ToInt32(Ledgerreader["IM_SuppId"].ToString());
                    //Sales Account
                     objRpt_Inv.SalesAccId__IM_SalesAccId = Convert.ToInt32(Ledgerreader["IM_SalesAccId"].ToString());
                     objRpt_Inv.SalesAccName__IM_SalesAccName = Ledgerreader["SalesAccName"].ToString();
                     objRpt_Inv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Ledgerreader["IM_SalesDrAccId"].ToString());

                     //Agent
                     objRpt_Inv.AgentId__IM_AgentId =  Convert.ToInt32(Ledgerreader["IM_AgentId"].ToString());
                     objRpt_Inv.SubAgentId__IM_SubAgentId =  Convert.ToInt32(Ledgerreader["IM_SubAgentId"].ToString());
                    //Haste
                     objRpt_Inv.HasteId__IM_HasteId =  Convert.ToInt32(Ledgerreader["IM_HasteId"].ToString());

                     objRpt_Inv.TransportName__IM_Transport =   Ledgerreader["IM_Transport"].ToString() ;
                     objRpt_Inv.Remarks1__IM_Remarks1 =  Ledgerreader["IM_Remarks1"].ToString()  ;
                     objRpt_Inv.Remarks2__IM_Remarks2 =  Ledgerreader["IM_Remarks2"].ToString()  ;
                     objRpt_Inv.Remarks3__IM_Remarks3 =  Ledgerreader["IM_Remarks3"].ToString() ;
                     objRpt_Inv.Note1__IM_Note1 =  Ledgerreader["IM_Note1"].ToString() ;
                     objRpt_Inv.Note2__IM_Note2 =  Ledgerreader["IM_Note2"].ToString() ;
                     objRpt_Inv.Note3__IM_Note3 =  Ledgerreader["IM_Note3"].ToString() ;

                     // Amount columns are parsed as double from their text form using the current
                     // culture's number format.
                     objRpt_Inv.TotalAmt01__IM_TotalAmt01 =  Convert.ToDouble( Ledgerreader["IM_TotalAmt01"].ToString()) ;

                    objRpt_Inv.Charges01Desc__IM_Charges01Desc = Ledgerreader["IM_Charges01Desc"].ToString();
                    objRpt_Inv.Charges01Perc__IM_Charges01Perc = Ledgerreader["IM_Charges01Perc"].ToString();
                    objRpt_Inv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(Ledgerreader["IM_Charges01Amt"].ToString());
                    objRpt_Inv.Charges02Desc__IM_Charges02Desc = Ledgerreader["IM_Charges02Desc"].ToString();
                    objRpt_Inv.Charges02Perc__IM_Charges02Perc = Ledgerreader["IM_Charges02Perc"].ToString();
                    objRpt_Inv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(Ledgerreader["IM_Charges02Amt"].ToString());
                    objRpt_Inv.Charges03Desc__IM_Charges03Desc = Ledgerreader["IM_Charges03Desc"].ToString();
                    objRpt_Inv.Charges03Perc__IM_Charges03Perc = Ledgerreader["IM_Charges03Perc"].ToString();
                    objRpt_Inv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(Ledgerreader["IM_Charges03Amt"].ToString());
                    objRpt_Inv.Charges04Desc__IM_Charges04Desc = Ledgerreader["IM_Charges04Desc"].ToString();
                    objRpt_Inv.Charges04Perc__IM_Charges04Perc = Ledgerreader["IM_Charges04Perc"].ToString();
                    objRpt_Inv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(Ledgerreader["IM_Charges04Amt"].ToString());
                    objRpt_Inv.Charges05Desc__IM_Charges05Desc = Ledgerreader["IM_Charges05Desc"].ToString();
                    objRpt_Inv.Charges05Perc__IM_Charges05Perc = Ledgerreader["IM_Charges05Perc"].ToString();
                    // The fifth charge percentage is read a second time as raw text so that a
                    // display form can be cut out of it when the text is long enough.
                    string val = Ledgerreader["IM_Charges05Perc"].ToString();
                    int len1 = 0;
                    len1 = val.Length;
                    // Text shorter than six characters keeps its raw value.
                    if (len1 >= 6)
                    {
                        // Worked example: "AB,12.5ZZZZ" (length 11) loses its last four characters
                        // and becomes "AB,12.5". The first comma at index 2 or later is at 2, so
                        // len1 becomes 5 and Substring(3, 4) gives "12.5", which is saved as "12.5
                        // %". With no such comma, indx is -1 and the whole shortened text is kept.
                        val = val.Substring(0, len1 - 4);
                        // The search starts at index 2, so commas in the first two characters are
                        // skipped. The shortened text is at least two characters long, so the
                        // start index never goes past its end.
                        int indx = val.IndexOf(",", 2);
                        len1 = val.Length - indx;
                        val = val.Substring(indx + 1, len1 - 1);
                        objRpt_Inv.Charges05Perc__IM_Charges05Perc = val + " %";
                    }
                    // The amount of the fifth charge still comes straight from its column,
                    // whatever happens to the percentage text above.
                    objRpt_Inv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(Ledgerreader["IM_Charges05Amt"].ToString());
                    objRpt_Inv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(Ledgerreader["IM_TotalAmt02"].ToString());
                    objRpt_Inv.Tax01Desc__IM_Tax01Desc = Ledgerreader["IM_Tax01Desc"].ToString();
                    objRpt_Inv.Tax01Perc__IM_Tax01Perc = Ledgerreader["IM_Tax01Perc"].ToString();
                    objRpt_Inv.Tax01Amt__IM_Tax01Amt =Convert.ToDouble(Ledgerreader["IM_Tax01Amt"].ToString());
                    objRpt_Inv.Tax02Desc__IM_Tax02Desc = Ledgerreader["IM_Tax02Desc"].ToString();
                    objRpt_Inv.Tax02Perc__IM_Tax02Perc = Ledgerreader["IM_Tax02Perc"].ToString();
                    objRpt_Inv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(Ledgerreader["IM_Tax02Amt"].ToString());
                    objRpt_Inv.Tax03Des__IM_Tax03Desc = Ledgerreader["IM_Tax03Desc"].ToString();
                    objRpt_Inv.Tax03Perc__IM_Tax03Perc = Ledgerreader["IM_Tax03Perc"].ToString();
                    objRpt_Inv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(Ledgerreader["IM_Tax03Amt"].ToString());
                    objRpt_Inv.Tax04Desc__IM_Tax04Desc = Ledgerreader["IM_Tax04Desc"].ToString();
                    objRpt_Inv.Tax04Perc__IM_Tax04Perc = Ledgerreader["IM_Tax04Perc"].ToString();
                    objRpt_Inv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(Ledgerreader["IM_Tax04Amt"].ToString());
                    objRpt_Inv.Tax05Desc__IM_Tax05Desc = Ledgerreader["IM_Tax05Desc"].ToString();
                    objRpt_Inv.Tax05Perc__IM_Tax05Perc = Ledgerreader["IM_Tax05Perc"].ToString();
                    objRpt_Inv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(Ledgerreader["IM_Tax05Amt"].ToString());
                    objRpt_Inv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(Ledgerreader["IM_TotalAmt03"].ToString());
                    objRpt_Inv.Charges06Desc__IM_Charges06Desc = Ledgerreader["IM_Charges06Desc"].ToString();
                    objRpt_Inv.Charges06Perc__IM_Charges06Perc = Ledgerreader["IM_Charges06Perc"].ToString();
                    objRpt_Inv.Charges06Amt__IM_Charges06Amt =Convert.ToDouble( Ledgerreader["IM_Charges06Amt"].ToString());
                    objRpt_Inv.Charges07Desc__IM_Charges07Desc = Ledgerreader["IM_Charges07Desc"].ToString();
                    objRpt_Inv.Charges07Perc__IM_Charges07Perc = Ledgerreader["IM_Charges07Perc"].ToString();
                    objRpt_Inv.Charges07Amt__IM_Charges07Amt =Convert.ToDouble( Ledgerreader["IM_Charges07Amt"].ToString());
                    objRpt_Inv.Charges08Desc__IM_Charges08Desc = Ledgerreader["IM_Charges08Desc"].ToString();
                    objRpt_Inv.Charges08Perc__IM_Charges08Perc = Ledgerreader["IM_Charges08Perc"].ToString();
                    objRpt_Inv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(Ledgerreader["IM_Charges08Amt"].ToString());
                    objRpt_Inv.Charges09Desc__IM_Charges09Desc = Ledgerreader["IM_Charges09Desc"].ToString();
                    objRpt_Inv.Charges09Perc__IM_Charges09Perc = Ledgerreader["IM_Charges09Perc"].ToString();
                    objRpt_Inv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(Ledgerreader["IM_Charges09Amt"].ToString());
                    objRpt_Inv.Charges10Desc__IM_Charges10Desc = Ledgerreader["IM_Charges10Desc"].ToString();
                    objRpt_Inv.Charges10Perc__IM_Charges10Perc = Ledgerreader["IM_Charges10Perc"].ToString();
                    objRpt_Inv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(Ledgerreader["IM_Charges10Amt"].ToString());
                    objRpt_Inv.TotalAmt04__IM_TotalAmt04 =Convert.ToDouble( Ledgerreader["IM_TotalAmt04"].ToString());
                    objRpt_Inv.tax06Desc__IM_Tax06Desc = Ledgerreader["IM_Tax06Desc"].ToString();
                    objRpt_Inv.Tax06Perc__IM_Tax06Perc = Ledgerreader["IM_Tax06Perc"].ToString();
                    objRpt_Inv.Tax06Amt__IM_Tax06Amt =Convert.ToDouble( Ledgerreader["IM_Tax06Amt"].ToString());
                    objRpt_Inv.tax07Desc__IM_Tax07Desc = Ledgerreader["IM_Tax07Desc"].ToString();
                    objRpt_Inv.Tax07Perc__IM_Tax07Perc = Ledgerreader["IM_Tax07Perc"].ToString();
                    objRpt_Inv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(Ledgerreader["IM_Tax07Amt"].ToString());
                    objRpt_Inv.tax08Desc__IM_Tax08Desc = Ledgerreader["IM_Tax08Desc"].ToString();
                    objRpt_Inv.Tax08Perc__IM_Tax08Perc = Ledgerreader["IM_Tax08Perc"].ToString();
                    objRpt_Inv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(Ledgerreader["IM_Tax08Amt"].ToString());
                    objRpt_Inv.tax09Desc__IM_Tax09Desc = Ledgerreader["IM_Tax09Desc"].ToString();
                    objRpt_Inv.Tax09Perc__IM_Tax09Perc = Ledgerreader["IM_Tax09Perc"].ToString();
                    objRpt_Inv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(Ledgerreader["IM_Tax09Amt"].ToString());
                    objRpt_Inv.tax10Desc__IM_Tax10Desc = Ledgerreader["IM_Tax10Desc"].ToString();
                    objRpt_Inv.Tax10Perc__IM_Tax10Perc = Ledgerreader["IM_Tax10Perc"].ToString();
                    objRpt_Inv.Tax10Amt__IM_Tax10Amt =Convert.ToDouble(Ledgerreader["IM_Tax10Amt"].ToString());
                    objRpt_Inv.TotalAmt05__IM_TotalAmt05 =Convert.ToDouble(Ledgerreader["IM_TotalAmt05"].ToString());
                    objRpt_Inv.Charges11Desc__IM_Charges11Desc = Ledgerreader["IM_Charges11Desc"].ToString();
                    objRpt_Inv.Charges11Perc__IM_Charges11Perc = Ledgerreader["IM_Charges11Perc"].ToString();
                    objRpt_Inv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(Ledgerreader["IM_Charges11Amt"].ToString());
                    objRpt_Inv.Charges12Desc__IM_Charges12Desc = Ledgerreader["IM_Charges12Desc"].ToString();
                    objRpt_Inv.Charges12Perc__IM_Charges12Perc = Ledgerreader["IM_Charges12Perc"].ToString();
                    objRpt_Inv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(Ledgerreader["IM_Charges12Amt"].ToString());
                    objRpt_Inv.Charges13Desc__IM_Charges13Desc = Ledgerreader["IM_Charges13Desc"].ToString();
                    objRpt_Inv.Charges13Perc__IM_Charges13Perc = Ledgerreader["IM_Charges13Perc"].ToString();
                    objRpt_Inv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(Ledgerreader["IM_Charges13Amt"].ToString());
                    objRpt_Inv.Charges14Desc__IM_Charges14Desc = Ledgerreader["IM_Charges14Desc"].ToString();
                    objRpt_Inv.Charges14Perc__IM_Charges14Perc = Ledgerreader["IM_Charges14Perc"].ToString();
                    objRpt_Inv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(Ledgerreader["IM_Charges14Amt"].ToString());
                    objRpt_Inv.Charges15Desc__IM_Charges15Desc = Ledgerreader["IM_Charges15Desc"].ToString();
                    objRpt_Inv.Charges15Perc__IM_Charges15Perc = Ledgerreader["IM_Charges15Perc"].ToString();
                    objRpt_Inv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(Ledgerreader["IM_Charges15Amt"].ToString());
                    objRpt_Inv.TotalAmt06__IM_TotalAmt06 =Convert.ToDouble( Ledgerreader["IM_TotalAmt06"].ToString());
                    objRpt_Inv.RoundOff__IM_RndOff = Convert.ToDouble(Ledgerreader["IM_RndOff"].ToString());
                    objRpt_Inv.BillAmt__IM_BillAmt = Convert.ToDouble(Ledgerreader["IM_BillAmt"].ToString());
                    // From, To, AccName and WithAdd are the caller's values, and they are copied
                    // unchanged into every record of this run.
                    objRpt_Inv.From__IM_From = From.ToString();
                    objRpt_Inv.To__IM_To = To.ToString();
                    objRpt_Inv.Note3__IM_Note3 = AccName;
                    // Every record is marked "Original" and flagged "New" before it is handed to
                    // the save call.
                    objRpt_Inv.OriinalDuplicate__IM_OriginalDup = "Original";
                    objRpt_Inv.Visible__IM_Visible = WithAdd;
                    objRpt_Inv.SaveFlag = "New";
                  
                    Int64 lngSavedRecId = 0;
                     AmiData objAmiData = new AmiData();
                     // The record is passed to ObjAmiDL.Save as an AmiData. Each row is saved
                     // before the next is read, so an exception on a later row leaves the earlier
                     // rows already saved.
                     objAmiData = objRpt_Inv;
                     // Save's result is converted to Int64. A result that cannot be converted
                     // throws and ends the run through the catch block.
                     lngSavedRecId = Convert.ToInt64(ObjAmiDL.Save(objAmiData));

                     
                }

                // This point is reached only after every row has been read and saved. The result
                // is 0 however many rows matched, including none.
                Ledgerreader.Close();
                return 0;

            }
            catch (Exception ex)
            {
                // The reader is closed only if it exists and is still open, because the exception
                // may come before ExecuteReader returns or after the reader has closed.
                if (Ledgerreader != null && !Ledgerreader.IsClosed)
                {
                    Ledgerreader.Close();
                }
                // The message joins the class name, method name, exception message and source. It
                // is shown to the user first and then written to the exception log, after which -1
                // is returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

    }
}

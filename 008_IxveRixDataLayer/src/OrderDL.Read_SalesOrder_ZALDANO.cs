/*
 * Loads one sales order header from MySQL by its id and returns it as an Order, or null if
 * anything throws. The query joins the order_master row to five account_master rows and one
 * account_detail row, and each column is copied into the Order. The item rows are then added by
 * Read_Transaction_Data_Invoice_ZALDANO. The method uses fields shared across the partial OrderDL
 * class (cn, objCmp, LogMessage, oGlobal), so it changes cn for any other member that relies on
 * it. On failure the error is shown in a message box, written to the log, and null is returned.
 */
using System;
using System.Windows.Forms;

using MySql.Data.MySqlClient; 
using LorraTor;
using IxveRix.Defination;


namespace IxveRix.DataLayer
{
     public partial class OrderDL
     {
          #region Sales Order ZALDANO

          /// <summary>
          /// Reads the order whose IM_Id equals Id. The steps run in a fixed order: query and copy
          /// the header, close the reader, then fill the items into the same object.
          /// </summary>
          public Order Read_SalesOrder_ZALDANO(long Id)
          {
               try
               {
                    // cn is a class-level field, so this replaces whatever connection other
                    // members of the partial class last stored there; the argument 3 is passed to
                    // objCmp as is.
                    cn = objCmp.ConnectForReader(3);

                    // The object is created before the query runs, so it is still returned, with
                    // default values, when no row matches.
                    Order objOI = new Order();
                    string selectQuery = "";
                    // The aliases CustName and City are the names the reader looks up below;
                    // renaming an alias here requires the matching drInvoice["..."] key to change
                    // too.
                    selectQuery = " select  IM.*,  AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, AM3.AM_AccName SuppName,AM4.AM_AccName PartyNameCustomer,AM5.AM_AccName PartyNameSupplier, AD.AD_City City ,  AD.AD_CSTNo  CSTNO,  AD.AD_TinNo  TINNO ";
                    // The comma-separated table list acts as an inner join: account_master appears
                    // five times so each alias can resolve a different account id on the same
                    // order.
                    selectQuery = selectQuery + " from order_master IM    ,account_master AM , account_master AM2, account_master AM3,account_master AM4 , account_master AM5 ,account_detail AD ";
               
                    // Every condition must match. If any of the five account ids has no
                    // account_master row, or the customer has no account_detail row, the query
                    // returns no rows at all.
                    selectQuery =selectQuery+" where  IM.IM_CustId = AD.AD_AccId and  IM.IM_CustId = AM.AM_AccId and  IM.IM_SalesAccId = AM2.AM_AccId And  IM.IM_SuppId = AM3.AM_AccId and  IM.IM_CPartyId = AM4.AM_AccId and  IM.IM_SPartyId = AM5.AM_AccId ";

                    // The id is bound as a parameter rather than concatenated into the SQL text.
                    selectQuery = selectQuery + " and IM.IM_Id = @Id";

                    MySqlCommand cmdInvoice = new MySqlCommand(selectQuery, cn);
                    cmdInvoice.Parameters.AddWithValue("@Id", Id);
                    MySqlDataReader drInvoice = cmdInvoice.ExecuteReader();

                    // With zero rows the loop body never runs and objOI keeps its defaults. With
                    // several rows (for example two account_detail rows for one customer) each
                    // pass overwrites the fields, so the last row wins.
                    while (drInvoice.Read())
                    {
                         // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~ Invoice Master : Beginning
                        
                         objOI.Id__IM_Id = Convert.ToInt64(drInvoice["IM_Id"].ToString());
                         // A NULL column reads as DBNull, whose ToString() is "", and
                         // Convert.ToInt32("") throws FormatException. That sends control to the
                         // catch block, so a single NULL numeric column makes the whole method
                         // return null. A value above 2147483647 throws OverflowException the same
                         // way.
                         objOI.MacId__IM_MacId = Convert.ToInt32(drInvoice["IM_MacId"].ToString());
                         objOI.RecordId__IM_RecId =Convert.ToInt32(drInvoice["IM_RecId"].ToString());
                         objOI.UserId__IM_UserId = Convert.ToInt32(drInvoice["IM_UserId"].ToString());

                         // String columns pass through ToString(), so a NULL becomes "" rather
                         // than null.
                         objOI.Type__IM_Type = drInvoice["IM_Type"].ToString();

                         objOI.Prefix__IM_Prefix = drInvoice["IM_Prefix"].ToString();
                         objOI.Suffix__IM_Suffix = drInvoice["IM_Suffix"].ToString();
                         objOI.InvNo__IM_InvNo = Convert.ToInt32(drInvoice["IM_InvNo"].ToString());
                         // For a NULL date the indexer returns DBNull, not null, so it is the
                         // empty-string test that skips it, and Date keeps its default value.
                         if (drInvoice["IM_Date"] != null && drInvoice["IM_Date"].ToString() != "")
                         {
                              objOI.Date__IM_Date = Convert.ToDateTime(drInvoice["IM_Date"].ToString());
                         }              
                         objOI.InvoiceNumber__IM_InvoiceNo = drInvoice["IM_InvoiceNo"].ToString();
                         objOI.OrderNo__IM_OrderNo = drInvoice["IM_OrderNo"].ToString();
                         // Same guard as IM_Date: a NULL order date leaves OrderDate__IM_OrderDate
                         // at its default instead of throwing.
                         if (drInvoice["IM_OrderDate"] != null && drInvoice["IM_OrderDate"].ToString() != "")
                         {
                              objOI.OrderDate__IM_OrderDate = Convert.ToDateTime(drInvoice["IM_OrderDate"].ToString());
                         }           
                         objOI.CustomerId__IM_CustId = Convert.ToInt32(drInvoice["IM_CustId"].ToString());

                         // City is assigned only when non-empty, so for a blank or NULL city the
                         // property keeps whatever default Order gives it.
                         if (drInvoice["City"] != null && drInvoice["City"].ToString() != "")
                         {
                              objOI.City = drInvoice["City"].ToString();
                         }           
                                        
                         // Transport, delivery and remarks text are copied as stored, with NULL
                         // mapped to "".
                         objOI.TransportName__IM_Transport = drInvoice["IM_Transport"].ToString();
                         objOI.DeliveryAt__IM_DeliveryAt = drInvoice["IM_DeliveryAt"].ToString();
                         objOI.Remarks1__IM_Remarks1 = drInvoice["IM_Remarks1"].ToString();


                         // CustName comes from the AM alias, i.e. the account matched by
                         // IM_CustId. The order-quantity lookup that follows passes
                         // objOI.Id__IM_Id, so it depends on that field having been set at the top
                         // of this loop.
                         objOI.CustName = drInvoice["CustName"].ToString();
                         //SalesOrderQTY
                         objOI.InvQty = ReadInvoiceOrderQty(objOI.Id__IM_Id);


                         #region paymentdays
                         // Payment days are parsed as integers and fail on NULL like the other
                         // numeric fields. Paid and Cleared stay as the stored text.
                         objOI.PymtDays__IM_PymtDays = Convert.ToInt32(drInvoice["IM_PymtDays"].ToString());
                         objOI.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(drInvoice["IM_NetPymtDays"].ToString());
                         objOI.PaymentRemarks__IM_PaymentRemarks = drInvoice["IM_PaymentRemarks"].ToString();
                         objOI.Paid__IM_Paid = drInvoice["IM_Paid"].ToString();
                         objOI.Cleared__IM_Cleared = drInvoice["IM_Cleared"].ToString();
                         #endregion

                         #region Amounts & Taxes
                         objOI.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(drInvoice["IM_TotalAmt01"].ToString());


                         // Each charge slot is a Desc/Perc/Amt triple. Perc is kept as the raw
                         // string and only Amt is parsed, so a NULL Perc gives "" while a NULL Amt
                         // throws.
                         objOI.Charges01Desc__IM_Charges01Desc = drInvoice["IM_Charges01Desc"].ToString();
                         objOI.Charges01Perc__IM_Charges01Perc = drInvoice["IM_Charges01Perc"].ToString();
                         objOI.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(drInvoice["IM_Charges01Amt"].ToString());
                         objOI.Charges02Desc__IM_Charges02Desc = drInvoice["IM_Charges02Desc"].ToString();
                         objOI.Charges02Perc__IM_Charges02Perc = drInvoice["IM_Charges02Perc"].ToString();
                         objOI.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(drInvoice["IM_Charges02Amt"].ToString());

                         objOI.Charges03Desc__IM_Charges03Desc = drInvoice["IM_Charges03Desc"].ToString();
                         objOI.Charges03Perc__IM_Charges03Perc = drInvoice["IM_Charges03Perc"].ToString();
                         objOI.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(drInvoice["IM_Charges03Amt"].ToString());

                         objOI.Charges04Desc__IM_Charges04Desc = drInvoice["IM_Charges04Desc"].ToString();
                         objOI.Charges04Perc__IM_Charges04Perc = drInvoice["IM_Charges04Perc"].ToString();
                         objOI.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(drInvoice["IM_Charges04Amt"].ToString());

                         objOI.Charges05Desc__IM_Charges05Desc = drInvoice["IM_Charges05Desc"].ToString();
                         objOI.Charges05Perc__IM_Charges05Perc = drInvoice["IM_Charges05Perc"].ToString();
                         objOI.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(drInvoice["IM_Charges05Amt"].ToString());


                         // Subtotals are copied as stored and never recomputed here. The columns
                         // are read in the order TotalAmt01, charges 01-05, TotalAmt02, taxes
                         // 01-05, TotalAmt03, and so on.
                         objOI.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(drInvoice["IM_TotalAmt02"].ToString());


                         // Tax slots 01-05 use the same Desc/Perc/Amt pattern as the charges, with
                         // Perc kept as text.
                         objOI.Tax01Desc__IM_Tax01Desc = drInvoice["IM_Tax01Desc"].ToString();
                         objOI.Tax01Perc__IM_Tax01Perc = drInvoice["IM_Tax01Perc"].ToString();
                         objOI.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(drInvoice["IM_Tax01Amt"].ToString());
                         objOI.Tax02Desc__IM_Tax02Desc = drInvoice["IM_Tax02Desc"].ToString();
                         objOI.Tax02Perc__IM_Tax02Perc = drInvoice["IM_Tax02Perc"].ToString();
                         objOI.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(drInvoice["IM_Tax02Amt"].ToString());

                         objOI.Tax03Des__IM_Tax03Desc = drInvoice["IM_Tax03Desc"].ToString();
                         objOI.Tax03Perc__IM_Tax03Perc = drInvoice["IM_Tax03Perc"].ToString();
                         objOI.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(drInvoice["IM_Tax03Amt"].ToString());

                         objOI.Tax04Desc__IM_Tax04Desc = drInvoice["IM_Tax04Desc"].ToString();
                         objOI.Tax04Perc__IM_Tax04Perc = drInvoice["IM_Tax04Perc"].ToString();
                         objOI.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(drInvoice["IM_Tax04Amt"].ToString());

                         objOI.Tax05Desc__IM_Tax05Desc = drInvoice["IM_Tax05Desc"].ToString();
                         objOI.Tax05Perc__IM_Tax05Perc = drInvoice["IM_Tax05Perc"].ToString();
                         objOI.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(drInvoice["IM_Tax05Amt"].ToString());
                         // TotalAmt03 is read right after tax slot 05; the following block covers
                         // charge slots 06-10.
                         objOI.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(drInvoice["IM_TotalAmt03"].ToString());
                         //shipping Charges Added

                         objOI.Charges06Desc__IM_Charges06Desc = drInvoice["IM_Charges06Desc"].ToString();
                         // Charge slots 06-10 mirror slots 01-05 and end with TotalAmt04.
                         objOI.Charges06Perc__IM_Charges06Perc = drInvoice["IM_Charges06Perc"].ToString();
                         objOI.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(drInvoice["IM_Charges06Amt"].ToString());

                         objOI.Charges07Desc__IM_Charges07Desc = drInvoice["IM_Charges07Desc"].ToString();
                         objOI.Charges07Perc__IM_Charges07Perc = drInvoice["IM_Charges07Perc"].ToString();
                         objOI.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(drInvoice["IM_Charges07Amt"].ToString());

                         objOI.Charges08Desc__IM_Charges08Desc = drInvoice["IM_Charges08Desc"].ToString();
                         objOI.Charges08Perc__IM_Charges08Perc = drInvoice["IM_Charges08Perc"].ToString();
                         objOI.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(drInvoice["IM_Charges08Amt"].ToString());

                         objOI.Charges09Desc__IM_Charges09Desc = drInvoice["IM_Charges09Desc"].ToString();
                         objOI.Charges09Perc__IM_Charges09Perc = drInvoice["IM_Charges09Perc"].ToString();
                         objOI.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(drInvoice["IM_Charges09Amt"].ToString());

                         objOI.Charges10Desc__IM_Charges10Desc = drInvoice["IM_Charges10Desc"].ToString();
                         objOI.Charges10Perc__IM_Charges10Perc = drInvoice["IM_Charges10Perc"].ToString();
                         objOI.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(drInvoice["IM_Charges10Amt"].ToString());
                         objOI.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(drInvoice["IM_TotalAmt04"].ToString());



                         // Tax slots 06-10 set properties whose Desc names begin with lowercase
                         // "tax", while their Perc and Amt names begin with "Tax". Any edit must
                         // use these exact spellings.
                         objOI.tax06Desc__IM_Tax06Desc = drInvoice["IM_Tax06Desc"].ToString();
                         objOI.Tax06Perc__IM_Tax06Perc = drInvoice["IM_Tax06Perc"].ToString();
                         objOI.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(drInvoice["IM_Tax06Amt"].ToString());

                         objOI.tax07Desc__IM_Tax07Desc = drInvoice["IM_Tax07Desc"].ToString();
                         objOI.Tax07Perc__IM_Tax07Perc = drInvoice["IM_Tax07Perc"].ToString();
                         objOI.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(drInvoice["IM_Tax07Amt"].ToString());

                         objOI.tax08Desc__IM_Tax08Desc = drInvoice["IM_Tax08Desc"].ToString();
                         objOI.Tax08Perc__IM_Tax08Perc = drInvoice["IM_Tax08Perc"].ToString();
                         objOI.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(drInvoice["IM_Tax08Amt"].ToString());

                         objOI.tax09Desc__IM_Tax09Desc = drInvoice["IM_Tax09Desc"].ToString();
                         objOI.Tax09Perc__IM_Tax09Perc = drInvoice["IM_Tax09Perc"].ToString();
                         objOI.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(drInvoice["IM_Tax09Amt"].ToString());

                         objOI.tax10Desc__IM_Tax10Desc = drInvoice["IM_Tax10Desc"].ToString();
                         objOI.Tax10Perc__IM_Tax10Perc = drInvoice["IM_Tax10Perc"].ToString();
                         objOI.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(drInvoice["IM_Tax10Amt"].ToString());
                         // TotalAmt05 closes the second tax block.
                         objOI.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(drInvoice["IM_TotalAmt05"].ToString());




                         // Charge slots 11-15 form the last block before the closing totals.
                         objOI.Charges11Desc__IM_Charges11Desc = drInvoice["IM_Charges11Desc"].ToString();
                         objOI.Charges11Perc__IM_Charges11Perc = drInvoice["IM_Charges11Perc"].ToString();
                         objOI.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(drInvoice["IM_Charges11Amt"].ToString());

                         objOI.Charges12Desc__IM_Charges12Desc = drInvoice["IM_Charges12Desc"].ToString();
                         objOI.Charges12Perc__IM_Charges12Perc = drInvoice["IM_Charges12Perc"].ToString();
                         objOI.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(drInvoice["IM_Charges12Amt"].ToString());
                         objOI.Charges13Desc__IM_Charges13Desc = drInvoice["IM_Charges13Desc"].ToString();
                         objOI.Charges13Perc__IM_Charges13Perc = drInvoice["IM_Charges13Perc"].ToString();
                         objOI.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(drInvoice["IM_Charges13Amt"].ToString());
                         objOI.Charges14Desc__IM_Charges14Desc = drInvoice["IM_Charges14Desc"].ToString();
                         objOI.Charges14Perc__IM_Charges14Perc = drInvoice["IM_Charges14Perc"].ToString();
                         objOI.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(drInvoice["IM_Charges14Amt"].ToString());

                         objOI.Charges15Desc__IM_Charges15Desc = drInvoice["IM_Charges15Desc"].ToString();
                         objOI.Charges15Perc__IM_Charges15Perc = drInvoice["IM_Charges15Perc"].ToString();
                         objOI.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(drInvoice["IM_Charges15Amt"].ToString());
                         // The last three values are TotalAmt06, the round-off and the bill
                         // amount, all copied as stored.
                         objOI.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(drInvoice["IM_TotalAmt06"].ToString());
                         objOI.RoundOff__IM_RndOff = Convert.ToDouble(drInvoice["IM_RndOff"].ToString());
                         objOI.BillAmt__IM_BillAmt = Convert.ToDouble(drInvoice["IM_BillAmt"].ToString());
                          #endregion
                    }

                    // A MySqlConnection allows only one open reader at a time, so the reader is
                    // closed before any further command can run on cn.
                    drInvoice.Close();

                    // Now fill item array.
                    Read_Transaction_Data_Invoice_ZALDANO(ref objOI, Id);


                    // The header and items are returned together. If the query matched no row this
                    // is still a non-null Order with default header fields.
                    return objOI;
               }
               catch (Exception ex)
               {
                    // Example text: "Err ~ OrderDL ~  Read_SalesOrder_ZALDANO()  :   <message>
                    // Source : <source>". GetType() gives the runtime type name.
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    // MessageBox.Show blocks until the user dismisses it, so the log entry below
                    // is written only after that.
                    MessageBox.Show(LogMessage);
                    oGlobal.objLog.WriteExceptionLog(LogMessage);
                    // A null return is the only failure signal callers get, since the exception is
                    // not rethrown.
                    return null;
               }
          }
          #endregion

     }
}

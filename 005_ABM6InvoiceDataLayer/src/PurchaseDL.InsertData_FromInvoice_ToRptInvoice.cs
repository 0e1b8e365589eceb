/*
 * Loads one purchase invoice by joining its header row with each of its line rows, item, unit,
 * customer and agent accounts, and builds one rpt_invoice record per returned row. The records are
 * then passed as a list to SaveTo_rpt_invoice. Each record carries both header and line values, so
 * an invoice with three lines produces three records that repeat the same header data. While
 * copying, three percentage texts are reshaped for printing, the bill amount is spelled out in
 * words, and the caller's print options are stamped on every record. Any exception is caught,
 * shown in a message box and written to the exception log rather than passed to the caller.
 */
namespace ABM6_Invoice.DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Reflection;
    using System.Windows.Forms;
    using MySql.Data.MySqlClient;
    using LorraTor;
    using ABM6_Account.DataLayer;
    using ABM6_Account.Defination;
    using ABM6_Voucher.DataLayer;
    using ABM6_Voucher.Defination;
    using ABM6_Item.DataLayer;
    using ABM6_Item.Defination;
    using ABM6_Challan.Defination;
    
    using ABM6_Reference.DataLayer;
    using ABM6_Reference.Defination;
    using Weldano;
    using ClassLibrary1;
    using ABM6_Quote.Defination;

    public partial class PurchaseDL
    {
        
        /// <summary>
        /// Id selects the purchase_master row. Originaldup is copied into every record. Flag
        /// replaces Remarks3 only for a "Challan" print. PrintFlag is stored as the invoice type
        /// and also passed to the save. withaddress goes into the Visible field. The caller learns
        /// of a failure only through the message box and the log.
        /// </summary>
        public void InsertData_FromInvoice_ToRptInvoice(long Id, string Originaldup, string Flag , string PrintFlag, char withaddress)
        {
            // The reader is declared outside the try so the catch block can close it if a row
            // fails part way through.
            MySqlDataReader reader = null;
            try
            {
                // Holds one record per query row. If the id matches nothing, the list stays empty
                // and the empty list is still passed to the save.
                List<rpt_invoice> lstrpt_invoice = new List<rpt_invoice>();
                // cn is not declared in this method, so the connection lives on the instance and
                // is shared with the rest of the class.
                cn = objCmp.ConnectForReader(0);
                String strSQL = "";
                // OM.* and OT.* bring back every header and line column, and each one is read by
                // name below. Aliases give the two account_master joins distinct names: CustName
                // and AgentName.
                strSQL += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, I.IM_ItemName  ItemName,P.AD_PrintingAddress Address,P.AD_TinNo TinNo,UM.UM_UnitCode UnitName   ";
                // These are implicit inner joins. A row appears only when the invoice has at least
                // one transaction row and every joined table finds a match. If the agent id has no
                // account_master row, the invoice returns no rows at all.
                strSQL += " from purchase_master OM , purchase_transaction OT, items I, account_master C, account_master A,account_detail P,unit_master UM  ";
                // Line rows are tied to the header through OT.It_Id = OM.IM_Id. The printing
                // address is looked up by the customer id. If account_detail holds two rows for
                // one customer, every line comes back twice.
                strSQL += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId  ";
                strSQL += " and   OM.IM_CustId = C.AM_AccId   and UM.UM_Id = I.IM_UnitId   " ;
                // The id is bound as a parameter below rather than pasted into the text.
                strSQL += " and   OM.IM_Id = @Id    ";
                // The INI value defaults to "T", so a missing key orders the lines by item name.
                // Any value other than "T" orders them by the stored serial number.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "OrderFlag", "T") == "T")
                {
                    strSQL += "    order by I.IM_ItemName";
                }
                else
                {
                    strSQL += "    order by OT.IT_SrNo";
                }
                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                // Rows are read one at a time, and the whole loop must finish before anything is
                // saved.
                reader = cmd.ExecuteReader();
                while ((reader.Read()))
                {
                    rpt_invoice objdoc = new rpt_invoice();
                    // Numeric columns go through ToString and then Convert. A NULL column comes
                    // back as DBNull, whose text is empty, so Convert throws FormatException and
                    // the method drops into the catch.
                    objdoc.Id__IM_Id = System.Convert.ToInt64(reader["IM_Id"].ToString());
                    // MacId comes from global state, not from the row, so every record is tagged
                    // with the current machine's id.
                    objdoc.MacId__IM_MacId = oGlobal.MacId;
                    objdoc.RecordId__IM_RecId = System.Convert.ToInt32(reader["IM_RecId"].ToString());
                    objdoc.UserId__IM_UserId = System.Convert.ToInt32(reader["IM_UserId"].ToString());
                    objdoc.Type__IM_Type = reader["IM_Type"].ToString();
                    objdoc.InvNo__IM_InvNo = System.Convert.ToInt32(reader["IM_InvNo"].ToString());
                    // A NULL column is returned as DBNull, not null, so the empty-string test is
                    // what skips it. The date property then keeps its default value.
                    if (reader["IM_Date"] != null
                        && reader["IM_Date"].ToString() != "")
                    {
                        // The date goes through text and back, so Convert.ToDateTime parses it
                        // with the current culture's rules.
                        objdoc.Date__IM_Date = System.Convert.ToDateTime(reader["IM_Date"].ToString());
                    }
                    objdoc.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();
                    if (reader["IM_EntryDate"] != null
                        && reader["IM_EntryDate"].ToString() != "")
                    {
                        objdoc.EntryDate__IM_EntryDate = System.Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                    }
                    objdoc.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
                    if (reader["IM_OrderDate"] != null
                        && reader["IM_OrderDate"].ToString() != "")
                    {
                        objdoc.OrderDate__IM_OrderDate = System.Convert.ToDateTime(reader["IM_OrderDate"].ToString());
                    }
                    objdoc.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                    if (reader["IM_ChallanDate"] != null
                        && reader["IM_ChallanDate"].ToString() != "")
                    {
                        objdoc.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                    }
                    objdoc.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                    if (reader["IM_LRDate"] != null
                        && reader["IM_LRDate"].ToString() != "")
                    {
                        objdoc.LRDate__IM_LRDate = System.Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    }
                    objdoc.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    objdoc.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                    objdoc.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                    objdoc.NoOfBale__IM_NoOfBale = reader["IM_NoOfBale"].ToString();
                    objdoc.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                    objdoc.PartyId__IM_CPartyId = System.Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    // TinNo and Address come from account_detail, joined on the customer id, not
                    // from the purchase_master columns.
                    objdoc.TinNo__IM_TinNo = reader["TinNo"].ToString();
                    objdoc.CustomerId__IM_CustId = System.Convert.ToInt32(reader["IM_CustId"].ToString());
                    if (reader["IM_DeliverDate"] != null
                        && reader["IM_DeliverDate"].ToString() != "")
                    {
                        objdoc.DeliverDate__IM_DeliverDate = System.Convert.ToDateTime(reader["IM_DeliverDate"].ToString());
                    }
 
             
                    // The customer address is taken from the IM_CustAdd header column, while the
                    // printing address below comes from the joined account_detail row.
                    objdoc.CustomerAddress1__IM_CustAdd1 = reader["IM_CustAdd"].ToString();
                   
                    objdoc.PartyId__IM_CPartyId = System.Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    objdoc.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(reader["IM_SPartyId"].ToString());
                    objdoc.SuppId__IM_SuppId = System.Convert.ToInt32(reader["IM_SuppId"].ToString());
                    objdoc.PrintingAddress__IM_PrintingAddress = reader["Address"].ToString();
                    objdoc.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    objdoc.AgentId__IM_AgentId = System.Convert.ToInt32(reader["IM_AgentId"].ToString());
                    objdoc.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                    objdoc.HasteId__IM_HasteId = System.Convert.ToInt32(reader["IM_HasteId"].ToString());
                    // GetAgentName is called for every returned row, even though the haste id is a
                    // header value repeated on each line of the invoice.
                    objdoc.HasteName__IM_HasteName = GetAgentName(objdoc.HasteId__IM_HasteId);
                    objdoc.TransportName__IM_Transport = (reader["IM_Transport"].ToString());
                    objdoc.From__IM_From = (reader["IM_From"].ToString());
                    objdoc.To__IM_To = (reader["IM_To"].ToString());
                    objdoc.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                    objdoc.Freight__IM_Freight = (reader["IM_Freight"].ToString());
                    objdoc.Weight__IM_Weight = (reader["IM_Weight"].ToString());
                    objdoc.Courier__IM_Courier = (reader["IM_Courier"].ToString());
                    objdoc.Insurance__IM_Insurance = (reader["IM_Insurance"].ToString());
                    objdoc.Rno__IM_RNo = (reader["IM_Rno"].ToString());
                    objdoc.Remarks1__IM_Remarks1 = (reader["IM_Remarks1"].ToString());
                    objdoc.Remarks2__IM_Remarks2 = (reader["IM_Remarks2"].ToString());
                    objdoc.Remarks3__IM_Remarks3 = (reader["IM_Remarks3"].ToString());
                    objdoc.Note1__IM_Note1 = (reader["IM_Note1"].ToString());
                    objdoc.Note2__IM_Note2 = (reader["IM_Note2"].ToString());
                    objdoc.Note3__IM_Note3 = (reader["IM_Note3"].ToString());
                    // Amount columns are parsed as double with the current culture. Percentage
                    // columns such as the next one are kept as text, exactly as stored.
                    objdoc.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(reader["IM_TotalAmt01"].ToString());
                    objdoc.Charges01Desc__IM_Charges01Desc = (reader["IM_Charges01Desc"].ToString());
                    objdoc.Charges01Perc__IM_Charges01Perc = (reader["IM_Charges01Perc"].ToString());
                    objdoc.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(reader["IM_Charges01Amt"].ToString());
    
                    objdoc.Charges02Desc__IM_Charges02Desc = reader["IM_Charges02Desc"].ToString();
                    objdoc.Charges02Perc__IM_Charges02Perc = reader["IM_Charges02Perc"].ToString();
                    objdoc.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(reader["IM_Charges02Amt"].ToString());
                    objdoc.Charges03Desc__IM_Charges03Desc = reader["IM_Charges03Desc"].ToString();
                    objdoc.Charges03Perc__IM_Charges03Perc = reader["IM_Charges03Perc"].ToString();
                    objdoc.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(reader["IM_Charges03Amt"].ToString());
                    objdoc.Charges04Desc__IM_Charges04Desc = reader["IM_Charges04Desc"].ToString();
                    objdoc.Charges04Perc__IM_Charges04Perc = reader["IM_Charges04Perc"].ToString();
                    objdoc.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(reader["IM_Charges04Amt"].ToString());
                    objdoc.Charges05Desc__IM_Charges05Desc = reader["IM_Charges05Desc"].ToString();
                    objdoc.Charges05Perc__IM_Charges05Perc = reader["IM_Charges05Perc"].ToString();
                    objdoc.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(reader["IM_Charges05Amt"].ToString());
                    objdoc.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(reader["IM_TotalAmt02"].ToString());
                    objdoc.Tax01Desc__IM_Tax01Desc = reader["IM_Tax01Desc"].ToString();
                    objdoc.Tax01Perc__IM_Tax01Perc = reader["IM_Tax01Perc"].ToString();
                    objdoc.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(reader["IM_Tax01Amt"].ToString());
                    objdoc.Tax02Desc__IM_Tax02Desc = reader["IM_Tax02Desc"].ToString();
                    objdoc.Tax02Perc__IM_Tax02Perc = reader["IM_Tax02Perc"].ToString();
                    objdoc.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(reader["IM_Tax02Amt"].ToString());
                    objdoc.Tax03Des__IM_Tax03Desc = reader["IM_Tax03Desc"].ToString();
                    objdoc.Tax03Perc__IM_Tax03Perc = reader["IM_Tax03Perc"].ToString();
                    // aStr, dLen, aLen and cInt are scratch values reused by the three percentage
                    // reshapes for Tax03, Charges06 and Charges15.
                    string aStr;
                    int dLen;
                    int aLen;
    
                    int cInt;
                    // The Tax03 text is read again from the reader, so the reshape starts from the
                    // raw column value just stored above.
                    aStr = reader["IM_Tax03Perc"].ToString();
                  
                    dLen = 0;
                    dLen = aStr.Length;
                    // The percentage text is cut by trimming its last four characters, then
                    // keeping what follows the first comma found at or after index 2. A text with no
                    // comma from index 2 on gives cInt = -1, so the whole trimmed text is kept. A
                    // text shorter than six characters keeps its raw value.
                    if (dLen >= 6)
                    {
                        // Worked example: "XX,18.0000" has length 10 and is trimmed to "XX,18.0".
                        // The comma is found at index 2, so aLen is 5. Substring(3, 4) gives
                        // "18.0", and the stored text becomes "@ 18.0%".
                        aStr = aStr.Substring(0, dLen - 4);
    
                        cInt = 0;
                        aLen = 0;
                        // IndexOf starts searching at index 2, so a comma in the first two characters
                        // is skipped.
                        cInt = aStr.IndexOf(",",2);
                        aLen = (aStr.Length - cInt);
                        aStr = aStr.Substring(cInt + 1, aLen - 1);
                   
                        objdoc.Tax03Perc__IM_Tax03Perc = "@ " + aStr + "%";
                    }
                    // Tax03Amt stays numeric; only the percentage text is reshaped.
                    objdoc.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader["IM_Tax03Amt"].ToString());
    
                    objdoc.Tax04Desc__IM_Tax04Desc = reader["IM_Tax04Desc"].ToString();
                    objdoc.Tax04Perc__IM_Tax04Perc = reader["IM_Tax04Perc"].ToString();
                    objdoc.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(reader["IM_Tax04Amt"].ToString());
                    objdoc.Tax05Desc__IM_Tax05Desc = reader["IM_Tax05Desc"].ToString();
                    objdoc.Tax05Perc__IM_Tax05Perc = reader["IM_Tax05Perc"].ToString();
                    objdoc.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(reader["IM_Tax05Amt"].ToString());
                    objdoc.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(reader["IM_TotalAmt03"].ToString());
                    objdoc.Charges06Desc__IM_Charges06Desc = reader["IM_Charges06Desc"].ToString();
                    objdoc.Charges06Perc__IM_Charges06Perc = reader["IM_Charges06Perc"].ToString();
                    // Charges06 follows the Tax03 rule but starts from the value already stored on
                    // the record. Its result has no "@ " prefix, so "XX,18.0000" becomes "18.0%".
                    aStr = objdoc.Charges06Perc__IM_Charges06Perc;
                    dLen = 0;
                    aLen = 0;
                    dLen = aStr.Length;
                    if (dLen >= 6)
                    {
                        aStr = aStr.Substring(0, dLen - 4);
                        cInt = aStr.IndexOf(",",2);
                        // dLen is measured again after the trim, so aLen is the trimmed length
                        // minus the comma index, the same value Tax03 computes directly.
                        dLen = aStr.Length;
                        aLen = dLen - cInt;
                        aStr = aStr.Substring(cInt+1, aLen - 1);
                        objdoc.Charges06Perc__IM_Charges06Perc = aStr + "%";
                    }
    
                    objdoc.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader["IM_Charges06Amt"].ToString());
    
                    objdoc.Charges07Desc__IM_Charges07Desc = reader["IM_Charges07Desc"].ToString();
                    objdoc.Charges07Perc__IM_Charges07Perc = reader["IM_Charges07Perc"].ToString();
                    objdoc.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader["IM_Charges07Amt"].ToString());
                    objdoc.Charges08Desc__IM_Charges08Desc = reader["IM_Charges08Desc"].ToString();
                    objdoc.Charges08Perc__IM_Charges08Perc = reader["IM_Charges08Perc"].ToString();
                    objdoc.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader["IM_Charges08Amt"].ToString());
                    objdoc.Charges09Desc__IM_Charges09Desc = reader["IM_Charges09Desc"].ToString();
                    objdoc.Charges09Perc__IM_Charges09Perc = (reader["IM_Charges09Perc"].ToString());
                    objdoc.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader["IM_Charges09Amt"].ToString());
                    objdoc.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
                    objdoc.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
                    objdoc.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader["IM_Charges10Amt"].ToString());
                    // TotalAmt04 through TotalAmt06 are read as stored; none of the totals is
                    // recomputed from the charge and tax amounts.
                    objdoc.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader["IM_TotalAmt04"].ToString());
                    // The tax06 to tax10 description properties begin with a lower-case letter,
                    // matching how rpt_invoice declares them.
                    objdoc.tax06Desc__IM_Tax06Desc = reader["IM_Tax06Desc"].ToString();
                    objdoc.Tax06Perc__IM_Tax06Perc = reader["IM_Tax06Perc"].ToString();
                    objdoc.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(reader["IM_Tax06Amt"].ToString());
                    objdoc.tax07Desc__IM_Tax07Desc = reader["IM_Tax07Desc"].ToString();
                    objdoc.Tax07Perc__IM_Tax07Perc = reader["IM_Tax07Perc"].ToString();
                    objdoc.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(reader["IM_Tax07Amt"].ToString());
                    objdoc.tax08Desc__IM_Tax08Desc = reader["IM_Tax08Desc"].ToString();
                    objdoc.Tax08Perc__IM_Tax08Perc = reader["IM_Tax08Perc"].ToString();
                    objdoc.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(reader["IM_Tax08Amt"].ToString());
                    objdoc.tax09Desc__IM_Tax09Desc = reader["IM_Tax09Desc"].ToString();
                    objdoc.Tax09Perc__IM_Tax09Perc = reader["IM_Tax09Perc"].ToString();
                    objdoc.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(reader["IM_Tax09Amt"].ToString());
                    objdoc.tax10Desc__IM_Tax10Desc = reader["IM_Tax10Desc"].ToString();
                    objdoc.Tax10Perc__IM_Tax10Perc = reader["IM_Tax10Perc"].ToString();
                    objdoc.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(reader["IM_Tax10Amt"].ToString());
                    objdoc.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(reader["IM_TotalAmt05"].ToString());
                    objdoc.Charges11Desc__IM_Charges11Desc = reader["IM_Charges11Desc"].ToString();
                    objdoc.Charges11Perc__IM_Charges11Perc = reader["IM_Charges11Perc"].ToString();
                    objdoc.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(reader["IM_Charges11Amt"].ToString());
                    objdoc.Charges12Desc__IM_Charges12Desc = reader["IM_Charges12Desc"].ToString();
                    objdoc.Charges12Perc__IM_Charges12Perc = reader["IM_Charges12Perc"].ToString();
                    objdoc.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(reader["IM_Charges12Amt"].ToString());
                    objdoc.Charges13Desc__IM_Charges13Desc = reader["IM_Charges13Desc"].ToString();
                    objdoc.Charges13Perc__IM_Charges13Perc = reader["IM_Charges13Perc"].ToString();
                    objdoc.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(reader["IM_Charges13Amt"].ToString());
                    objdoc.Charges14Desc__IM_Charges14Desc = reader["IM_Charges14Desc"].ToString();
                    objdoc.Charges14Perc__IM_Charges14Perc = reader["IM_Charges14Perc"].ToString();
                    objdoc.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(reader["IM_Charges14Amt"].ToString());
                    objdoc.Charges15Desc__IM_Charges15Desc = reader["IM_Charges15Desc"].ToString();
                    objdoc.Charges15Perc__IM_Charges15Perc = reader["IM_Charges15Perc"].ToString();
    
                    // Same trim-and-split rule as Tax03 and Charges06.
                    aStr = reader["IM_Charges15Perc"].ToString();
                    dLen = 0;
                    dLen = aStr.Length;
                    if (dLen >= 6)
                    {
                        aStr = aStr.Substring(0, dLen - 4);
                        cInt = 0;
                        aLen = 0;
                        cInt = aStr.IndexOf(",", 2);
                        aLen = (aStr.Length - cInt);
                        aStr = aStr.Substring(cInt + 1, aLen - 1);
                        // As with Charges06, no "@ " prefix is added here. A text shorter than six
                        // characters is left as stored.
                        objdoc.Charges15Perc__IM_Charges15Perc = aStr + "%";
                    }
    
                    objdoc.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(reader["IM_Charges15Amt"].ToString());
                    objdoc.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(reader["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are copied as stored. The bill amount is later
                    // spelled out in words.
                    objdoc.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                    objdoc.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());
                    objdoc.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
                    objdoc.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    objdoc.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    objdoc.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();
                    // The challan ids are set only when the column is non-empty. Otherwise the
                    // property keeps its default rather than an empty string.
                    if (reader["IM_ChallanIds"] != null
                        && reader["IM_ChallanIds"].ToString() != "")
                    {
                        objdoc.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                    }
                    objdoc.Paid__IM_Paid = reader["IM_Paid"].ToString();
                    objdoc.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();
                    // Line fields start here. Because the join matches IT_Id to IM_Id, Id__IT_Id
                    // always equals the header id Id__IM_Id.
                    objdoc.Id__IT_Id = Convert.ToInt64(reader["IT_Id"].ToString());
                    // IT_SrNo is the serial number used for ordering when the INI flag is not "T".
                    objdoc.SrNo__IT_SrNo = Convert.ToInt32(reader["IT_SrNo"].ToString());
                    objdoc.ItemId__IT_ItemId = Convert.ToInt32(reader["IT_ItemId"].ToString());
                    objdoc.Pcs__IT_Pcs = Convert.ToDouble(reader["IT_Pcs"].ToString());
                    objdoc.Cut__IT_Cut = Convert.ToDouble(reader["IT_Cut"].ToString());
                    objdoc.Mtrs__IT_Mtrs = Convert.ToDouble(reader["IT_Mtrs"].ToString());
                    objdoc.RateType__IT_RateType = reader["IT_RateType"].ToString();
                    objdoc.StockQty__IT_StockQty = Convert.ToDouble(reader["IT_StockQty"].ToString());
                    objdoc.InvQty__IT_InvQty = Convert.ToDouble(reader["IT_InvQty"].ToString());
                    objdoc.Rate__IT_Rate = Convert.ToDouble(reader["IT_Rate"].ToString());
                    objdoc.SubTotal__IT_SubTotal = Convert.ToDouble(reader["IT_SubTotal"].ToString());
                    objdoc.Desc1__IT_Desc1 = reader["IT_Desc1"].ToString();
                 
                    objdoc.Desc2__IT_Desc2 = reader["IT_Desc2"].ToString();
                    objdoc.Desc3__IT_Desc3 = reader["IT_Desc3"].ToString();
                    objdoc.Desc4__IT_Desc4 = reader["IT_Desc4"].ToString();
                    objdoc.Remark1__IT_Remark1 = reader["IT_Remark1"].ToString();
                    objdoc.Remark2__IT_Remark2 = reader["IT_Remark2"].ToString();
                    objdoc.Remark3__IT_Remark3 = reader["IT_Remark3"].ToString();
                    objdoc.Remark4__IT_Remark4 = reader["IT_Remark4"].ToString();
                    objdoc.Extra1__IT_Extra1 = reader["IT_Extra1"].ToString();
                    objdoc.Extra2__IT_Extra2 = reader["IT_Extra2"].ToString();
                    objdoc.Extra3__IT_Extra3 = reader["IT_Extra3"].ToString();
                    objdoc.StockRemarks__IT_StockRemarks = reader["IT_StockRemarks"].ToString();
                    // RefId is parsed as a double, unlike the other id columns, which are parsed
                    // as integers.
                    objdoc.RefId__IT_refId = Convert.ToDouble(reader["IT_RefId"].ToString());
                    objdoc.RefType__IT_RefType = reader["IT_RefType"].ToString();
                    objdoc.Cleared__IT_Cleared = reader["IT_CLeared"].ToString();
                  
                    objdoc.ManualClear__IT_ManualCLeared = reader["IT_ManualCLeared"].ToString();
                    // DiscPer and NetPymtDays are guarded like the dates, so a NULL leaves the
                    // property at its default instead of throwing.
                    if (reader["IM_DiscPer"] != null
                        && reader["IM_DiscPer"].ToString() != "")
                    {
                        objdoc.DiscPer__IM_DiscPer = Convert.ToDouble(reader["IM_DiscPer"].ToString());
                    }
                    objdoc.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    if (reader["IM_NetPymtDays"] != null
                        && reader["IM_NetPymtDays"].ToString() != "")
                    {
                        objdoc.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(reader["IM_NetPymtDays"].ToString());
                    }
    
    
    
                    // Extra4 is filled with the unit code joined through the item's unit id, not
                    // with an IT_Extra4 column.
                    objdoc.Extra4__IT_Extra4 = reader["UnitName"].ToString();
       
                    AmiGridView oAG = new AmiGridView();
                    // CurrencyToWord is called statically with an empty second argument, and "
                    // only /-" is appended. It runs once per row, although the bill amount is the
                    // same on every row of the invoice.
                    string strCurrencyWords = Weldano.AmiGridView.CurrencyToWord(objdoc.BillAmt__IM_BillAmt, "");
                    objdoc.BillAmountInWords__IM_BillAountInWords = strCurrencyWords + " only /-";
                    objdoc.CustomerName__IM_CustName = reader["CustName"].ToString();
                    objdoc.AgentName__IM_AgentName = reader["AgentName"].ToString();
                    // The names come from the query aliases: CustName, AgentName and ItemName.
                    objdoc.ItemName__IT_ItemName = reader["ItemName"].ToString();
                    objdoc.Visible__IM_Visible = withaddress;
                    // The match is exact and case-sensitive. Only the text "Challan" replaces the
                    // database Remarks3 with Flag; any other print type keeps the stored remark.
                    if (PrintFlag == "Challan")
                    {
                        objdoc.Remarks3__IM_Remarks3 = Flag;
                    }
                    objdoc.OriinalDuplicate__IM_OriginalDup = Originaldup;
                    // PrintFlag is stored on every record and is also passed to the save below.
                    objdoc.InvoiceType__IM_InvoiceType = PrintFlag;
                    // Only the exact text "Credit" selects the debit memo heading. Any other
                    // value, including an empty one or "credit", prints the cash memo heading.
                    if (objdoc.CashCredit__IM_CashCredit == "Credit")
                        objdoc.CashCreditMemo__IM_CashCreditMemo = "D E B I T - M E M O";
                    else
                        objdoc.CashCreditMemo__IM_CashCreditMemo = "C A S H - M E M O";
                    lstrpt_invoice.Add(objdoc);
                }
                // The reader is closed here on success, or in the catch if a row throws; then
                // nothing is saved, because the save happens only after the whole loop.
                reader.Close();
                // SaveTo_rpt_invoice receives the full list at once, so a save never sees a partly
                // read invoice.
                SaveTo_rpt_invoice(lstrpt_invoice, PrintFlag);
            }
            catch (Exception ex)
            {
                // The reader is still null if the failure came before ExecuteReader returned, for
                // example while connecting. The IsClosed test skips a reader the try block already
                // closed.
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
                // The message reads "Err ~ <runtime class name> ~ <method>() : <exception message>
                // Source : <source>". It is stored in the shared LogMessage field before being
                // shown and logged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the exception is written to the log only after the
                // user dismisses the box.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        

    }
}

/*
 * Rebuilds the purchase-side voucher and reference entries from the purchase challan master table.
 * It first deletes every voucher row with entry type 'P' and every reference row with type 'P'. It
 * then loads all rows of purchasechallan_master into memory and copies each row's columns into a
 * new PChallan. Each PChallan is passed by reference to three save methods in a fixed order. A
 * final message box reports how many challans were processed, and any exception is shown to the
 * user and written to the exception log instead of being rethrown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using Microsoft.VisualBasic;
using LorraTor;
using ClassLibrary1;
using ABM6_Voucher;
using ABM6_Reference;
using ABM6_Item;
using ABM6_Account;
using ABM6_Challan.Defination;
namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        #region :: Transfer GST For Purchase ::
        /// <summary>
        /// Takes no input and returns nothing. Its only outputs are the rows the save methods
        /// write, a count in a message box, or an error message and log entry. It relies on the
        /// class fields cn, objCmp, oGlobal and LogMessage being usable when it is called.
        /// </summary>
        public void TransferGST_PurchaseChallan_Voucher_Reference_MF()
        {
            try
            {
                // The shared cn field is pointed at the connection that objCmp.ConnectForReader(2)
                // returns, and that connection carries only the delete batch below.
                cn = objCmp.ConnectForReader(2);

                // Both DELETE statements are joined into one command text and sent in a single
                // ExecuteNonQuery. They run before any challan is read, and nothing here wraps the
                // deletes and the rebuild loop in one transaction. So if a later row throws, the
                // deleted rows stay deleted and only the challans handled before the failure have
                // been saved again.
                string sqlDel = " Delete  from vouchers where   V_EntryType = 'P';" + Environment.NewLine;
                sqlDel = sqlDel + " Delete  from reference where   R_Type = 'P'  ;" + Environment.NewLine;
                MySqlCommand cmdDel = new MySqlCommand(sqlDel, cn);
                cmdDel.ExecuteNonQuery();

                // cn is reassigned to the connection from ConnectForReader(3), and that connection
                // is the one the adapter reads the master table through.
                cn = objCmp.ConnectForReader(3);

                // There is no WHERE or ORDER BY, so every master row is transferred, in whatever
                // order the server returns them.
                string sql = " select * from purchasechallan_master  ";

                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);

                DataTable dt = new DataTable();

                // Fill buffers the whole result into dt before the loop starts, so the save calls
                // inside the loop work from memory and not from an open reader on cn.
                da.Fill(dt);
                // Counts only challans for which all three save calls returned; it is the number
                // shown in the final message.
                int count = 0;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A new PChallan per row means no value carries over from the previous
                    // challan. Any property not assigned below keeps whatever default PChallan
                    // gives it.
                    PChallan obj = new PChallan();
                    // Every numeric column is read by converting the cell to a string and parsing
                    // it. A NULL cell becomes DBNull, which turns into an empty string, and
                    // parsing "" throws FormatException. That sends control to the catch block and
                    // stops the transfer at that row.
                    obj.Id__IM_Id = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                    obj.MacId__IM_MacId = int.Parse(dt.Rows[i]["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = int.Parse(dt.Rows[i]["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = int.Parse(dt.Rows[i]["IM_UserId"].ToString());
                    obj.Year__IM_Year = dt.Rows[i]["IM_Year"].ToString();

                    // The DataRow indexer yields DBNull rather than null for a NULL column, so the
                    // empty-string test is what actually filters. A NULL IM_Date leaves
                    // Date__IM_Date at its default instead of throwing.
                    if ((dt.Rows[i]["IM_Date"] != null) && (dt.Rows[i]["IM_Date"].ToString() != ""))
                    {
                        obj.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    }


                    // Unlike the guarded columns further down, tax type, customer id and bill
                    // amount must each hold a parsable number, or the whole run aborts here.
                    obj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt.Rows[i]["IM_TaxTypeId"].ToString());
                    obj.CashCredit__IM_CashCredit = dt.Rows[i]["IM_CashCredit"].ToString();
                    obj.CustomerId__IM_CustId = int.Parse(dt.Rows[i]["IM_CustId"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    obj.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();

                    // When the customer reference is blank it falls back to the invoice number's
                    // text. For example, an empty IM_CustRefNo with IM_InvNo 57 gives CustRefNo
                    // "57".
                    obj.CustRefNo__IM_CustRefNo = (dt.Rows[i]["IM_CustRefNo"].ToString());
                    if (obj.CustRefNo__IM_CustRefNo == "")
                    {
                        obj.CustRefNo__IM_CustRefNo = dt.Rows[i]["IM_InvNo"].ToString();
                    }

                    // The value read from IM_Type is later replaced with "P" before any save call,
                    // so the column's content does not reach the save methods.
                    obj.Type__IM_Type = dt.Rows[i]["IM_Type"].ToString();
                    obj.Suffix__IM_Suffix = dt.Rows[i]["IM_Suffix"].ToString();
                    obj.Prefix__IM_Prefix = dt.Rows[i]["IM_Prefix"].ToString();
                    // The invoice number must parse as a 32-bit int. A NULL, a non-numeric value
                    // or one beyond int range throws OverflowException or FormatException.
                    obj.InvNo__IM_InvNo = int.Parse((dt.Rows[i]["IM_InvNo"].ToString()));
                    obj.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks1"].ToString();
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt.Rows[i]["IM_SalesAccId"].ToString());
                    obj.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = dt.Rows[i]["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = dt.Rows[i]["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = dt.Rows[i]["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = dt.Rows[i]["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = dt.Rows[i]["IM_Note3"].ToString();

                    // The header columns come in fixed groups: TotalAmt01, charges 01–05,
                    // TotalAmt02, taxes 01–05, TotalAmt03, charges 06–10, TotalAmt04, taxes 06–10,
                    // TotalAmt05, charges 11–15 and TotalAmt06. Every slot is copied whether it is
                    // used or not.
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt01"].ToString());
                    obj.Charges01Desc__IM_Charges01Desc = dt.Rows[i]["IM_Charges01Desc"].ToString();
                    // Percentage columns are kept as raw text and never parsed, so a blank or
                    // non-numeric percentage passes through without error. Each matching amount
                    // column is parsed and must be numeric.
                    obj.Charges01Perc__IM_Charges01Perc = dt.Rows[i]["IM_Charges01Perc"].ToString();
                    obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges01Amt"].ToString());
                    obj.Charges02Desc__IM_Charges02Desc = dt.Rows[i]["IM_Charges02Desc"].ToString();
                    obj.Charges02Perc__IM_Charges02Perc = dt.Rows[i]["IM_Charges02Perc"].ToString();
                    obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges02Amt"].ToString());
                    obj.Charges03Desc__IM_Charges03Desc = dt.Rows[i]["IM_Charges03Desc"].ToString();
                    obj.Charges03Perc__IM_Charges03Perc = dt.Rows[i]["IM_Charges03Perc"].ToString();
                    obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges03Amt"].ToString());
                    obj.Charges04Desc__IM_Charges04Desc = dt.Rows[i]["IM_Charges04Desc"].ToString();
                    obj.Charges04Perc__IM_Charges04Perc = dt.Rows[i]["IM_Charges04Perc"].ToString();
                    obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges04Amt"].ToString());
                    obj.Charges05Desc__IM_Charges05Desc = dt.Rows[i]["IM_Charges05Desc"].ToString();
                    obj.Charges05Perc__IM_Charges05Perc = dt.Rows[i]["IM_Charges05Perc"].ToString();
                    obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges05Amt"].ToString());
                    obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt02"].ToString());
                    obj.Tax01Desc__IM_Tax01Desc = dt.Rows[i]["IM_Tax01Desc"].ToString();
                    obj.Tax01Perc__IM_Tax01Perc = dt.Rows[i]["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax01Amt"].ToString());
                    obj.Tax02Desc__IM_Tax02Desc = dt.Rows[i]["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = dt.Rows[i]["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax02Amt"].ToString());
                    obj.Tax03Des__IM_Tax03Desc = dt.Rows[i]["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = dt.Rows[i]["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax03Amt"].ToString());
                    obj.Tax04Desc__IM_Tax04Desc = dt.Rows[i]["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = dt.Rows[i]["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax04Amt"].ToString());
                    obj.Tax05Desc__IM_Tax05Desc = dt.Rows[i]["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = dt.Rows[i]["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax05Amt"].ToString());
                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt03"].ToString());
                    obj.Charges06Desc__IM_Charges06Desc = dt.Rows[i]["IM_Charges06Desc"].ToString();
                    obj.Charges06Perc__IM_Charges06Perc = dt.Rows[i]["IM_Charges06Perc"].ToString();
                    obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges06Amt"].ToString());
                    obj.Charges07Desc__IM_Charges07Desc = dt.Rows[i]["IM_Charges07Desc"].ToString();
                    obj.Charges07Perc__IM_Charges07Perc = dt.Rows[i]["IM_Charges07Perc"].ToString();
                    obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges07Amt"].ToString());
                    obj.Charges08Desc__IM_Charges08Desc = dt.Rows[i]["IM_Charges08Desc"].ToString();
                    obj.Charges08Perc__IM_Charges08Perc = dt.Rows[i]["IM_Charges08Perc"].ToString();
                    obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges08Amt"].ToString());
                    obj.Charges09Desc__IM_Charges09Desc = dt.Rows[i]["IM_Charges09Desc"].ToString();
                    obj.Charges09Perc__IM_Charges09Perc = dt.Rows[i]["IM_Charges09Perc"].ToString();
                    obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges09Amt"].ToString());
                    obj.Charges10Desc__IM_Charges10Desc = dt.Rows[i]["IM_Charges10Desc"].ToString();
                    obj.Charges10Perc__IM_Charges10Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                    obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges10Amt"].ToString());
                    obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt04"].ToString());
                    // The description properties for taxes 06–10 use a lower-case "tax" prefix on
                    // the PChallan side, while the column names keep "IM_Tax".
                    obj.tax06Desc__IM_Tax06Desc = dt.Rows[i]["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = dt.Rows[i]["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax06Amt"].ToString());
                    obj.tax07Desc__IM_Tax07Desc = dt.Rows[i]["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = dt.Rows[i]["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax07Amt"].ToString());
                    obj.tax08Desc__IM_Tax08Desc = dt.Rows[i]["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = dt.Rows[i]["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax08Amt"].ToString());
                    obj.tax09Desc__IM_Tax09Desc = dt.Rows[i]["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = dt.Rows[i]["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax09Amt"].ToString());
                    obj.tax10Desc__IM_Tax10Desc = dt.Rows[i]["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = dt.Rows[i]["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax10Amt"].ToString());
                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt05"].ToString());

                    obj.Charges11Desc__IM_Charges11Desc = dt.Rows[i]["IM_Charges11Desc"].ToString();
                    obj.Charges11Perc__IM_Charges11Perc = dt.Rows[i]["IM_Charges11Perc"].ToString();
                    obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges11Amt"].ToString());
                    obj.Charges12Desc__IM_Charges12Desc = dt.Rows[i]["IM_Charges12Desc"].ToString();
                    obj.Charges12Perc__IM_Charges12Perc = dt.Rows[i]["IM_Charges12Perc"].ToString();
                    obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges12Amt"].ToString());
                    obj.Charges13Desc__IM_Charges13Desc = dt.Rows[i]["IM_Charges13Desc"].ToString();
                    obj.Charges13Perc__IM_Charges13Perc = dt.Rows[i]["IM_Charges13Perc"].ToString();
                    obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges13Amt"].ToString());
                    obj.Charges14Desc__IM_Charges14Desc = dt.Rows[i]["IM_Charges14Desc"].ToString();
                    obj.Charges14Perc__IM_Charges14Perc = dt.Rows[i]["IM_Charges14Perc"].ToString();
                    obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges14Amt"].ToString());
                    obj.Charges15Desc__IM_Charges15Desc = dt.Rows[i]["IM_Charges15Desc"].ToString();
                    obj.Charges15Perc__IM_Charges15Perc = dt.Rows[i]["IM_Charges15Perc"].ToString();
                    obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges15Amt"].ToString());
                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt06"].ToString());


                    // Round-off and its account id are parsed unguarded here, so a NULL IM_RndOff
                    // throws at this point and never reaches the guarded read of the same column
                    // below.
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                    obj.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dt.Rows[i]["IM_RndOffAccId"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());

                    // All fifteen charge account ids and all ten tax account ids are parsed as
                    // Int64. Each column must contain a number, and 0 is accepted like any other
                    // value.
                    obj.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges01AccId"].ToString());
                    obj.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges02AccId"].ToString());
                    obj.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges03AccId"].ToString());
                    obj.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges04AccId"].ToString());
                    obj.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges05AccId"].ToString());

                    obj.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges06AccId"].ToString());
                    obj.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges07AccId"].ToString());
                    obj.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges08AccId"].ToString());
                    obj.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges09AccId"].ToString());
                    obj.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges10AccId"].ToString());

                    obj.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges11AccId"].ToString());
                    obj.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges12AccId"].ToString());
                    obj.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges13AccId"].ToString());
                    obj.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges14AccId"].ToString());
                    obj.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges15AccId"].ToString());

                    obj.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax01AccId"].ToString());
                    obj.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax02AccId"].ToString());
                    obj.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax03AccId"].ToString());
                    obj.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax04AccId"].ToString());
                    obj.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax05AccId"].ToString());

                    obj.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax06AccId"].ToString());
                    obj.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax07AccId"].ToString());
                    obj.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax08AccId"].ToString());
                    obj.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax09AccId"].ToString());
                    obj.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax10AccId"].ToString());

                    // The GST summary columns (taxable, IGST, SGST, CGST, GST, cess and net) are
                    // each set only when non-empty. A NULL in any of them leaves the PChallan
                    // default in place instead of aborting the run.
                    if ((dt.Rows[i]["IM_GTaxable"] != null) && (dt.Rows[i]["IM_GTaxable"].ToString() != ""))
                    {
                        obj.GTaxable__IM_GTaxable = Convert.ToDouble(dt.Rows[i]["IM_GTaxable"].ToString());
                    }
                    if ((dt.Rows[i]["IM_GIGST"] != null) && (dt.Rows[i]["IM_GIGST"].ToString() != ""))
                    {
                        obj.GIGST__IM_GIGST = Convert.ToDouble(dt.Rows[i]["IM_GIGST"].ToString());
                    }
                    if ((dt.Rows[i]["IM_GSGST"] != null) && (dt.Rows[i]["IM_GSGST"].ToString() != ""))
                    {
                        obj.GSGST__IM_GSGST = Convert.ToDouble(dt.Rows[i]["IM_GSGST"].ToString());
                    }
                    if ((dt.Rows[i]["IM_GCGST"] != null) && (dt.Rows[i]["IM_GCGST"].ToString() != ""))
                    {
                        obj.GCGST__IM_GCGST = Convert.ToDouble(dt.Rows[i]["IM_GCGST"].ToString());
                    }

                    if ((dt.Rows[i]["IM_GST"] != null) && (dt.Rows[i]["IM_GST"].ToString() != ""))
                    {
                        obj.GST__IM_GST = Convert.ToDouble(dt.Rows[i]["IM_GST"].ToString());
                    }

                    if ((dt.Rows[i]["IM_CessAmt"] != null) && (dt.Rows[i]["IM_CessAmt"].ToString() != ""))
                    {
                        obj.CessAmt__IM_CessAmt = Convert.ToDouble(dt.Rows[i]["IM_CessAmt"].ToString());
                    }
                    if ((dt.Rows[i]["IM_GNetAmt"] != null) && (dt.Rows[i]["IM_GNetAmt"].ToString() != ""))
                    {
                        obj.GNetAmt__IM_GNetAmt = Convert.ToDouble(dt.Rows[i]["IM_GNetAmt"].ToString());
                    }
                    if ((dt.Rows[i]["IM_RndOff"] != null) && (dt.Rows[i]["IM_RndOff"].ToString() != ""))
                    {
                        obj.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                    }

                    // Reverse charge is copied as text and never interpreted here. An empty value
                    // leaves the property at its default.
                    if ((dt.Rows[i]["IM_ReverseCharge"] != null) && (dt.Rows[i]["IM_ReverseCharge"].ToString() != ""))
                    {
                        obj.ReverseCharge__IM_ReverseCharge = dt.Rows[i]["IM_ReverseCharge"].ToString();
                    }
                    // The reference amount follows the same guard, so a NULL IM_RefAmt is
                    // tolerated.
                    if ((dt.Rows[i]["IM_RefAmt"] != null) && (dt.Rows[i]["IM_RefAmt"].ToString() != ""))
                    {
                        obj.RefAmt__IM_RefAmt = Convert.ToDouble(dt.Rows[i]["IM_RefAmt"].ToString());
                    }



                    // The Chrg1–Chrg12 amounts, along with the delivery, packing and commission
                    // columns after them, are parsed without a guard and must all be numeric.
                    obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg1Amt"].ToString());
                    obj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg2Amt"].ToString());
                    obj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg3Amt"].ToString());
                    obj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg4Amt"].ToString());
                    obj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg5Amt"].ToString());
                    obj.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg6Amt"].ToString());
                    obj.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg7Amt"].ToString());
                    obj.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg8Amt"].ToString());
                    obj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg9Amt"].ToString());

                    obj.Chrg10Amt__IM_Chrg10Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg10Amt"].ToString());
                    obj.Chrg11Amt__IM_Chrg11Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg11Amt"].ToString());
                    obj.Chrg12Amt__IM_Chrg12Amt = Convert.ToDouble(dt.Rows[i]["IM_Chrg12Amt"].ToString());
                    obj.DeliveryCharges__IM_DeliveryCharges = Convert.ToDouble(dt.Rows[i]["IM_DeliveryCharges"].ToString());
                    obj.PackinCharges__IM_PackingCharges = Convert.ToDouble(dt.Rows[i]["IM_PackingCharges"].ToString());
                    obj.CommAmt__IM_CommAmt = Convert.ToDouble(dt.Rows[i]["IM_CommAmt"].ToString());
                    obj.CommRcvd__IM_CommRcvd = Convert.ToDouble(dt.Rows[i]["IM_CommRcvd"].ToString());
                    obj.SComm__IM_SComm = Convert.ToDouble(dt.Rows[i]["IM_SComm"].ToString());



                    // The type is forced to the same letter the deletes above filter on, whatever
                    // the master row held.
                    obj.Type__IM_Type = "P";
                    // The flag "New" is what all three save calls receive as their save mode for
                    // every challan in this run.
                    obj.SaveFlag = "New";

                    // The three calls run in this order for each challan, and obj is passed by
                    // ref, so any change one method makes to it is seen by the next. Both voucher
                    // calls receive "Purchase" and differ only in the final bool: false for the
                    // first call and true for the HamaliBroker call.
                    Save_PurchaseToVoucher_LR(ref obj, obj.SaveFlag, "Purchase", false);
                    Save_PurchaseToVoucher_HamaliBroker_LR(ref obj, obj.SaveFlag, "Purchase", true);
                    Save_PurchaseToreference_LR(ref obj, obj.SaveFlag);
                    // The count is raised only after all three saves return. If any of them
                    // throws, the catch takes over and this row is not counted.
                    count = count + 1;

                }
                // The count is appended directly after the period with no space. For example, 12
                // transferred challans show "Record is Transfered Succesfully.12". The message
                // appears even when count is 0 because the table was empty.
                MessageBox.Show("Record is Transfered Succesfully." + count);

            }
            catch (Exception ex)
            {
                // The log text is built from the runtime class name, the current method name via
                // reflection, the exception message and its Source. For this class it reads like
                // "Err ~ PChallanDL ~  TransferGST_PurchaseChallan_Voucher_Reference_MF()  :
                // <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
              System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
              + ex.Message + " Source : " + ex.Source;
                // The same text is shown and then logged, and the exception is not rethrown. A
                // caller cannot tell a failed run from a successful one, and the number of
                // challans saved before the failure is not reported.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {

            }

        }
        #endregion
    }
}

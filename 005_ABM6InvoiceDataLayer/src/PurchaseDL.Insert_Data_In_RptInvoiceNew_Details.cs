/*
 * Builds report rows for a set of purchase bills: it reads each bill's lines joined with their
 * item, account, city, PAN and agent details, and saves one report record per line.
 * Insert_Data_In_RptInvoiceNew_Details opens a reader on the class's shared connection field cn.
 * It runs one query with a parameter for each id and copies every column of each row into a new
 * rpt_invoice. Each record is handed to ObjAmiDL.Save as it is read. Payment totals come from a
 * left-joined summary of reference rows. Errors are shown in a message box, logged through
 * oGlobal.objLog and turned into a -1 return.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
#region "ami library's"
using LorraTor;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
#endregion


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {


        #region Reports

        /// <summary>
        /// Takes strInvList as a comma-separated list of bill ids, and may wrap each id in single
        /// quotes or spaces. WithAdd is copied into every record's Visible field and AccName into
        /// every record's Note3. Returns 0 once the reader is exhausted, even when no row matched,
        /// and -1 if any step throws.
        /// </summary>
        public int Insert_Data_In_RptInvoiceNew_Details(string strInvList,char WithAdd,string AccName)
        {
            // Declared outside the try so the catch block can close the reader if it is still open
            // when an error occurs.
            MySqlDataReader Myreader = null;
            try
            {
                // Holds the bill id of the previous row read. It starts at 0, so the first row
                // sets BillAmt unless its bill id is 0.
                long OldIM_Id = 0;

                // The connection is kept in the partial class's field cn, and the command below is
                // built on it.
                cn = objCmp.ConnectForReader(0);

                // A null list becomes an empty string, which Split turns into a single empty
                // element, so the query still gets one parameter, @inv0. For "12, '15'" the ids
                // are "12" and " '15'".
                string[] invIds = (strInvList ?? "").Split(',');
                List<string> invParams = new List<string>();
                // Creates one placeholder per id, for example @inv0 and @inv1 for two ids, so the
                // values are bound as parameters and not pasted into the SQL text.
                for (int k = 0; k < invIds.Length; k++)
                {
                    invParams.Add("@inv" + k);
                }

                // Derived table A joins purchase_master, purchase_transaction, items and three
                // aliases of account_master (customer, sales account and agent) plus
                // account_detail with inner joins. A bill therefore appears only if every one of
                // those joins finds a match.
                string sqlCmd = "select * from  ";
                sqlCmd += " (select  IM.*,IT.*,I.IM_ItemName  ItemName, AM.AM_AccName CustName , AM1.AM_AccName SalesAccName, AD.AD_City City , " +
                          " AD.AD_PANNO PanNo,AM2.AM_AccName AgentName";
                sqlCmd += " from  purchase_master IM ,purchase_transaction IT, items I,account_master AM , account_master AM1 ,account_detail AD ,account_master AM2";
                sqlCmd += " where   IM.IM_CustId = AM.AM_AccId and IT.It_Id =  IM.IM_Id  and IT.IT_ItemId = I.IM_ItemId  " +
                          " and  IM.IM_AgentID = AM2.AM_AccId ";
                sqlCmd += " and  IM.IM_SalesAccId = AM1.AM_AccId  and  IM.IM_CustId = AD.AD_AccId ";
                // The IN list is the comma-joined placeholder names, for example "@inv0,@inv1", so
                // its length always equals the number of ids parsed.
                sqlCmd = sqlCmd + " and IM.IM_Id in (" + string.Join(",", invParams) + ") ) A Left join";
                // B groups reference rows of type P or PO by R_RefId, taking the latest R_Date and
                // the sum of R_Amt. The left join keeps bills with no such rows and gives them
                // null PymtDate and PymtAmt.
                sqlCmd += " (select max(R_Date) PymtDate,sum(R_Amt) PymtAmt ,R_REfId from reference where   R_RefType in ('P','PO')   group by R_RefId) B on B.R_RefId = A.IM_Id ";

                MySqlCommand cmd = new MySqlCommand(sqlCmd, cn);
                for (int k = 0; k < invIds.Length; k++)
                {
                    // Each value is trimmed of spaces first and then of single quotes, so " '15'"
                    // binds as "15". The value is passed as a string, and MySQL compares it with
                    // IM_Id.
                    cmd.Parameters.AddWithValue(invParams[k], invIds[k].Trim().Trim('\''));
                }
                Myreader = cmd.ExecuteReader();
                // Each row is one transaction line with its bill header repeated. A bill with
                // three lines yields three records whose header fields are identical.
                while (Myreader.Read())
                {
                    rpt_invoice objAmiDataAdd = new rpt_invoice();

                    // The bill id; the check against OldIM_Id below compares it.
                    objAmiDataAdd.Id__IM_Id = Convert.ToInt64(Myreader["IM_Id"].ToString());
                    // MacId comes from global state, not from the row, so every record saved in
                    // this call carries the same value.
                    objAmiDataAdd.MacId__IM_MacId = oGlobal.MacId;
                    // Numeric columns are read through their string form. A NULL column gives an
                    // empty string, and Convert.ToInt32 rejects that with a FormatException, which
                    // the catch block handles.
                    objAmiDataAdd.RecordId__IM_RecId = Convert.ToInt32(Myreader["IM_RecId"].ToString());
                    objAmiDataAdd.UserId__IM_UserId = Convert.ToInt32(Myreader["IM_UserId"].ToString());
                    objAmiDataAdd.Type__IM_Type = Myreader["IM_Type"].ToString();

                    objAmiDataAdd.InvNo__IM_InvNo = Convert.ToInt32(Myreader["IM_InvNo"].ToString());
                    // A NULL column reads as DBNull, whose string form is empty, so this check
                    // skips the conversion and leaves the record's date unset. The same pattern
                    // guards the other optional dates.
                    if (Myreader["IM_Date"] != null && ((string)Myreader["IM_Date"].ToString()) != "")
                    {
                        objAmiDataAdd.Date__IM_Date = Convert.ToDateTime(Myreader["IM_Date"].ToString());
                    }
                    objAmiDataAdd.InvoiceNumber__IM_InvoiceNo = Myreader["IM_InvoiceNo"].ToString();
                    if (Myreader["IM_EntryDate"] != null && ((string)Myreader["IM_EntryDate"].ToString()) != "")
                    {
                        objAmiDataAdd.EntryDate__IM_EntryDate = Convert.ToDateTime(Myreader["IM_EntryDate"].ToString());
                    }
                    objAmiDataAdd.OrderNo__IM_OrderNo = Myreader["IM_OrderNo"].ToString();
                    if (Myreader["IM_OrderDate"] != null && ((string)Myreader["IM_OrderDate"].ToString()) != "")
                    {
                        objAmiDataAdd.OrderDate__IM_OrderDate = Convert.ToDateTime(Myreader["IM_OrderDate"].ToString());
                    }
                    objAmiDataAdd.ChallanNo__IM_ChallanNo = Myreader["IM_ChallanNo"].ToString();
                    if (Myreader["IM_ChallanDate"] != null && ((string)Myreader["IM_ChallanDate"].ToString()) != "")
                    {
                        objAmiDataAdd.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Myreader["IM_ChallanDate"].ToString());
                    }
                    objAmiDataAdd.LRNo__IM_LRNo = Myreader["IM_LRNo"].ToString();
                    if (Myreader["IM_LRDate"] != null && ((string)Myreader["IM_LRDate"].ToString()) != "")
                    {
                        objAmiDataAdd.LRDate__IM_LRDate = Convert.ToDateTime(Myreader["IM_LRDate"].ToString());
                    }
                    objAmiDataAdd.CustRefNo__IM_CustRefNo = Myreader["IM_CustRefNo"].ToString();
                    objAmiDataAdd.OtherRef__IM_OtherRef = Myreader["IM_OtherRef"].ToString();
                    objAmiDataAdd.BaleNo__IM_BaleNo = Myreader["IM_BaleNo"].ToString();

                    objAmiDataAdd.CashCredit__IM_CashCredit = Myreader["IM_CashCredit"].ToString();

                    objAmiDataAdd.PartyId__IM_CPartyId = Convert.ToInt32(Myreader["IM_CPartyId"].ToString());
                    objAmiDataAdd.CustomerId__IM_CustId = Convert.ToInt32(Myreader["IM_CustId"].ToString());
                    // CustName, City, PanNo, SalesAccName and AgentName are the aliases defined in
                    // the select list of A, not columns of purchase_master.
                    objAmiDataAdd.CustomerName__IM_CustName = Myreader["CustName"].ToString();
                    objAmiDataAdd.City__IM_City = Myreader["City"].ToString();
                    // This Note3 value is overwritten from IM_Note3 further down and set back to
                    // AccName near the end, so AccName is the value that gets saved.
                    objAmiDataAdd.Note3__IM_Note3 = AccName.ToString();
                    objAmiDataAdd.PanNo__IM_PanNo = Myreader["PanNo"].ToString();
                    objAmiDataAdd.SuppPartyId__IM_SPartyId = Convert.ToInt32(Myreader["IM_SPartyId"].ToString());
                    objAmiDataAdd.SuppId__IM_SuppId = Convert.ToInt32(Myreader["IM_SuppId"].ToString());
                    objAmiDataAdd.SalesAccId__IM_SalesAccId = Convert.ToInt32(Myreader["IM_SalesAccId"].ToString());
                    objAmiDataAdd.SalesAccName__IM_SalesAccName = Myreader["SalesAccName"].ToString();
                    objAmiDataAdd.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Myreader["IM_SalesDrAccId"].ToString());
                    objAmiDataAdd.AgentId__IM_AgentId = Convert.ToInt32(Myreader["IM_AgentId"].ToString());
                    objAmiDataAdd.AgentName__IM_AgentName = Myreader["AgentName"].ToString();
                    objAmiDataAdd.SubAgentId__IM_SubAgentId = Convert.ToInt32(Myreader["IM_SubAgentId"].ToString());
                    objAmiDataAdd.HasteId__IM_HasteId = Convert.ToInt32(Myreader["IM_HasteId"].ToString());

                    objAmiDataAdd.TransportName__IM_Transport = Myreader["IM_Transport"].ToString();


                    objAmiDataAdd.Remarks1__IM_Remarks1 = Myreader["IM_Remarks1"].ToString();
                    objAmiDataAdd.Remarks2__IM_Remarks2 = Myreader["IM_Remarks2"].ToString();
                    objAmiDataAdd.Remarks3__IM_Remarks3 = Myreader["IM_Remarks3"].ToString();
                    objAmiDataAdd.Note1__IM_Note1 = Myreader["IM_Note1"].ToString();
                    objAmiDataAdd.Note2__IM_Note2 = Myreader["IM_Note2"].ToString();
                    objAmiDataAdd.Note3__IM_Note3 = Myreader["IM_Note3"].ToString();

                    // Amount columns are parsed as doubles from their string form, which follows
                    // the current culture's number format. Perc columns are kept as plain strings.
                    objAmiDataAdd.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(Myreader["IM_TotalAmt01"].ToString());
                    objAmiDataAdd.Charges01Desc__IM_Charges01Desc = Myreader["IM_Charges01Desc"].ToString();
                    objAmiDataAdd.Charges01Perc__IM_Charges01Perc = Myreader["IM_Charges01Perc"].ToString();
                    objAmiDataAdd.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(Myreader["IM_Charges01Amt"].ToString());
                    objAmiDataAdd.Charges02Desc__IM_Charges02Desc = Myreader["IM_Charges02Desc"].ToString();
                    objAmiDataAdd.Charges02Perc__IM_Charges02Perc = Myreader["IM_Charges02Perc"].ToString();
                    objAmiDataAdd.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(Myreader["IM_Charges02Amt"].ToString());
                    objAmiDataAdd.Charges03Desc__IM_Charges03Desc = Myreader["IM_Charges03Desc"].ToString();
                    objAmiDataAdd.Charges03Perc__IM_Charges03Perc = Myreader["IM_Charges03Perc"].ToString();
                    objAmiDataAdd.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(Myreader["IM_Charges03Amt"].ToString());
                    objAmiDataAdd.Charges04Desc__IM_Charges04Desc = Myreader["IM_Charges04Desc"].ToString();
                    objAmiDataAdd.Charges04Perc__IM_Charges04Perc = Myreader["IM_Charges04Perc"].ToString();
                    objAmiDataAdd.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(Myreader["IM_Charges04Amt"].ToString());
                    objAmiDataAdd.Charges05Desc__IM_Charges05Desc = Myreader["IM_Charges05Desc"].ToString();
                    objAmiDataAdd.Charges05Perc__IM_Charges05Perc = Myreader["IM_Charges05Perc"].ToString();
                    objAmiDataAdd.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(Myreader["IM_Charges05Amt"].ToString());
                    objAmiDataAdd.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(Myreader["IM_TotalAmt02"].ToString());

                    objAmiDataAdd.Tax01Desc__IM_Tax01Desc = Myreader["IM_Tax01Desc"].ToString();
                    objAmiDataAdd.Tax01Perc__IM_Tax01Perc = Myreader["IM_Tax01Perc"].ToString();
                    objAmiDataAdd.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(Myreader["IM_Tax01Amt"].ToString());
                    objAmiDataAdd.Tax02Desc__IM_Tax02Desc = Myreader["IM_Tax02Desc"].ToString();
                    objAmiDataAdd.Tax02Perc__IM_Tax02Perc = Myreader["IM_Tax02Perc"].ToString();
                    objAmiDataAdd.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(Myreader["IM_Tax02Amt"].ToString());
                    // The property name here is spelled Tax03Des, unlike the other tax description
                    // properties, and it must be used exactly as written.
                    objAmiDataAdd.Tax03Des__IM_Tax03Desc = Myreader["IM_Tax03Desc"].ToString();
                    objAmiDataAdd.Tax03Perc__IM_Tax03Perc = Myreader["IM_Tax03Perc"].ToString();
                    objAmiDataAdd.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(Myreader["IM_Tax03Amt"].ToString());
                    objAmiDataAdd.Tax04Desc__IM_Tax04Desc = Myreader["IM_Tax04Desc"].ToString();
                    objAmiDataAdd.Tax04Perc__IM_Tax04Perc = Myreader["IM_Tax04Perc"].ToString();
                    objAmiDataAdd.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(Myreader["IM_Tax04Amt"].ToString());
                    objAmiDataAdd.Tax05Desc__IM_Tax05Desc = Myreader["IM_Tax05Desc"].ToString();
                    objAmiDataAdd.Tax05Perc__IM_Tax05Perc = Myreader["IM_Tax05Perc"].ToString();
                    objAmiDataAdd.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(Myreader["IM_Tax05Amt"].ToString());
                    objAmiDataAdd.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(Myreader["IM_TotalAmt03"].ToString());

                    objAmiDataAdd.Charges06Desc__IM_Charges06Desc = Myreader["IM_Charges06Desc"].ToString();
                    objAmiDataAdd.Charges06Perc__IM_Charges06Perc = Myreader["IM_Charges06Perc"].ToString();
                    objAmiDataAdd.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(Myreader["IM_Charges06Amt"].ToString());
                    objAmiDataAdd.Charges07Desc__IM_Charges07Desc = Myreader["IM_Charges07Desc"].ToString();
                    objAmiDataAdd.Charges07Perc__IM_Charges07Perc = Myreader["IM_Charges07Perc"].ToString();
                    objAmiDataAdd.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(Myreader["IM_Charges07Amt"].ToString());
                    objAmiDataAdd.Charges08Desc__IM_Charges08Desc = Myreader["IM_Charges08Desc"].ToString();
                    objAmiDataAdd.Charges08Perc__IM_Charges08Perc = Myreader["IM_Charges08Perc"].ToString();
                    objAmiDataAdd.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(Myreader["IM_Charges08Amt"].ToString());
                    objAmiDataAdd.Charges09Desc__IM_Charges09Desc = Myreader["IM_Charges09Desc"].ToString();
                    objAmiDataAdd.Charges09Perc__IM_Charges09Perc = Myreader["IM_Charges09Perc"].ToString();
                    objAmiDataAdd.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(Myreader["IM_Charges09Amt"].ToString());
                    objAmiDataAdd.Charges10Desc__IM_Charges10Desc = Myreader["IM_Charges10Desc"].ToString();
                    objAmiDataAdd.Charges10Perc__IM_Charges10Perc = Myreader["IM_Charges10Perc"].ToString();
                    objAmiDataAdd.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(Myreader["IM_Charges10Amt"].ToString());
                    objAmiDataAdd.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(Myreader["IM_TotalAmt04"].ToString());

                    // The description properties for taxes 06 to 10 begin with a lowercase "tax",
                    // and the names must match the record type exactly.
                    objAmiDataAdd.tax06Desc__IM_Tax06Desc = Myreader["IM_Tax06Desc"].ToString();
                    objAmiDataAdd.Tax06Perc__IM_Tax06Perc = Myreader["IM_Tax06Perc"].ToString();
                    objAmiDataAdd.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(Myreader["IM_Tax06Amt"].ToString());
                    objAmiDataAdd.tax07Desc__IM_Tax07Desc = Myreader["IM_Tax07Desc"].ToString();
                    objAmiDataAdd.Tax07Perc__IM_Tax07Perc = Myreader["IM_Tax07Perc"].ToString();
                    objAmiDataAdd.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(Myreader["IM_Tax07Amt"].ToString());
                    objAmiDataAdd.tax08Desc__IM_Tax08Desc = Myreader["IM_Tax08Desc"].ToString();
                    objAmiDataAdd.Tax08Perc__IM_Tax08Perc = Myreader["IM_Tax08Perc"].ToString();
                    objAmiDataAdd.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(Myreader["IM_Tax08Amt"].ToString());
                    objAmiDataAdd.tax09Desc__IM_Tax09Desc = Myreader["IM_Tax09Desc"].ToString();
                    objAmiDataAdd.Tax09Perc__IM_Tax09Perc = Myreader["IM_Tax09Perc"].ToString();
                    objAmiDataAdd.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(Myreader["IM_Tax09Amt"].ToString());
                    objAmiDataAdd.tax10Desc__IM_Tax10Desc = Myreader["IM_Tax10Desc"].ToString();
                    objAmiDataAdd.Tax10Perc__IM_Tax10Perc = Myreader["IM_Tax10Perc"].ToString();
                    objAmiDataAdd.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(Myreader["IM_Tax10Amt"].ToString());
                    objAmiDataAdd.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(Myreader["IM_TotalAmt05"].ToString());

                    objAmiDataAdd.Charges11Desc__IM_Charges11Desc = Myreader["IM_Charges11Desc"].ToString();
                    objAmiDataAdd.Charges11Perc__IM_Charges11Perc = Myreader["IM_Charges11Perc"].ToString();
                    objAmiDataAdd.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(Myreader["IM_Charges11Amt"].ToString());
                    objAmiDataAdd.Charges12Desc__IM_Charges12Desc = Myreader["IM_Charges12Desc"].ToString();
                    objAmiDataAdd.Charges12Perc__IM_Charges12Perc = Myreader["IM_Charges12Perc"].ToString();
                    objAmiDataAdd.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(Myreader["IM_Charges12Amt"].ToString());
                    objAmiDataAdd.Charges13Desc__IM_Charges13Desc = Myreader["IM_Charges13Desc"].ToString();
                    objAmiDataAdd.Charges13Perc__IM_Charges13Perc = Myreader["IM_Charges13Perc"].ToString();
                    objAmiDataAdd.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(Myreader["IM_Charges13Amt"].ToString());
                    objAmiDataAdd.Charges14Desc__IM_Charges14Desc = Myreader["IM_Charges14Desc"].ToString();
                    objAmiDataAdd.Charges14Perc__IM_Charges14Perc = Myreader["IM_Charges14Perc"].ToString();
                    objAmiDataAdd.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(Myreader["IM_Charges14Amt"].ToString());
                    objAmiDataAdd.Charges15Desc__IM_Charges15Desc = Myreader["IM_Charges15Desc"].ToString();
                    objAmiDataAdd.Charges15Perc__IM_Charges15Perc = Myreader["IM_Charges15Perc"].ToString();
                    objAmiDataAdd.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(Myreader["IM_Charges15Amt"].ToString());
                    objAmiDataAdd.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(Myreader["IM_TotalAmt06"].ToString());

                    objAmiDataAdd.RoundOff__IM_RndOff = Convert.ToDouble(Myreader["IM_RndOff"].ToString());
                    // Only a row whose bill id differs from the previous row's gets BillAmt, and
                    // that row then becomes the reference. For consecutive lines of bills 7, 7 and
                    // 9, the first line of 7 and the line of 9 get BillAmt, while the second line
                    // of 7 does not.
                    if (OldIM_Id != objAmiDataAdd.Id__IM_Id)
                    {
                        objAmiDataAdd.BillAmt__IM_BillAmt = Convert.ToDouble(Myreader["IM_BillAmt"].ToString());
                        OldIM_Id = objAmiDataAdd.Id__IM_Id;
                    }
                    // PymtDate, the latest P or PO reference date from B, is stored in the
                    // record's DeliverDate field. It stays unset when the bill has no such
                    // reference.
                    if (Myreader["PymtDate"] != null && ((string)Myreader["PymtDate"].ToString()) != "")
                    {
                        objAmiDataAdd.DeliverDate__IM_DeliverDate = Convert.ToDateTime(Myreader["PymtDate"].ToString());
                    }
                    // PymtAmt, the summed P or PO reference amount from B, is stored in the
                    // record's MRP field. It stays unset when the left join finds no payment row.
                    if (Myreader["PymtAmt"] != null && ((string)Myreader["PymtAmt"].ToString()) != "")
                    {
                        objAmiDataAdd.MRP__IT_MRP = Convert.ToDouble(Myreader["PymtAmt"].ToString());
                    }

                    // Unlike the guarded columns above, IM_PymtDays has no empty check, so a NULL
                    // value stops the whole call through the catch block.
                    objAmiDataAdd.PymtDays__IM_PymtDays = Convert.ToInt32(Myreader["IM_PymtDays"].ToString());



                    // The line's IT_Id. The join requires IT_Id to equal IM_Id, so the value is
                    // the same bill id.
                    objAmiDataAdd.Id__IT_Id = Convert.ToInt64(Myreader["IT_Id"].ToString());
                    objAmiDataAdd.SrNo__IT_SrNo = Convert.ToInt32(Myreader["IT_SrNo"].ToString());
                    objAmiDataAdd.ItemId__IT_ItemId = Convert.ToInt32(Myreader["IT_ItemId"].ToString());
                    // ItemName is the items table's IM_ItemName, aliased in the query. The prefix
                    // does not refer to the purchase_master alias IM.
                    objAmiDataAdd.ItemName__IT_ItemName = Myreader["ItemName"].ToString();
                    objAmiDataAdd.Pcs__IT_Pcs = Convert.ToDouble(Myreader["IT_Pcs"].ToString());
                    objAmiDataAdd.Cut__IT_Cut = Convert.ToDouble(Myreader["IT_Cut"].ToString());
                    objAmiDataAdd.Mtrs__IT_Mtrs = Convert.ToDouble(Myreader["IT_Mtrs"].ToString());
                    objAmiDataAdd.RateType__IT_RateType = Myreader["IT_RateType"].ToString();
                    objAmiDataAdd.StockQty__IT_StockQty = Convert.ToDouble(Myreader["IT_StockQty"].ToString());
                    objAmiDataAdd.InvQty__IT_InvQty = Convert.ToDouble(Myreader["IT_InvQty"].ToString());
                    objAmiDataAdd.Rate__IT_Rate = Convert.ToDouble(Myreader["IT_Rate"].ToString());
                    objAmiDataAdd.SubTotal__IT_SubTotal = Convert.ToDouble(Myreader["IT_SubTotal"].ToString());
                    objAmiDataAdd.Desc1__IT_Desc1 = Myreader["IT_Desc1"].ToString();
                    objAmiDataAdd.Desc2__IT_Desc2 = Myreader["IT_Desc2"].ToString();
                    objAmiDataAdd.Desc3__IT_Desc3 = Myreader["IT_Desc3"].ToString();
                    objAmiDataAdd.Desc4__IT_Desc4 = Myreader["IT_Desc4"].ToString();
                    objAmiDataAdd.Remark1__IT_Remark1 = Myreader["IT_Remark1"].ToString();
                    objAmiDataAdd.Remark2__IT_Remark2 = Myreader["IT_Remark2"].ToString();
                    objAmiDataAdd.Remark3__IT_Remark3 = Myreader["IT_Remark3"].ToString();
                    objAmiDataAdd.Remark4__IT_Remark4 = Myreader["IT_Remark4"].ToString();
                    objAmiDataAdd.Extra1__IT_Extra1 = Myreader["IT_Extra1"].ToString();
                    objAmiDataAdd.Extra2__IT_Extra2 = Myreader["IT_Extra2"].ToString();
                    objAmiDataAdd.Extra3__IT_Extra3 = Myreader["IT_Extra3"].ToString();
                    objAmiDataAdd.Extra4__IT_Extra4 = Myreader["IT_Extra4"].ToString();
                    objAmiDataAdd.StockRemarks__IT_StockRemarks = Myreader["IT_StockRemarks"].ToString();
                    // IT_RefId is parsed as a double, while the other id columns are parsed as
                    // integers.
                    objAmiDataAdd.RefId__IT_refId = Convert.ToDouble(Myreader["IT_RefId"].ToString());
                    objAmiDataAdd.RefType__IT_RefType = Myreader["IT_RefType"].ToString();
                    objAmiDataAdd.Cleared__IT_Cleared = Myreader["IT_CLeared"].ToString();
                    objAmiDataAdd.ManualClear__IT_ManualCLeared = Myreader["IT_ManualCLeared"].ToString();
                    // The final assignment of Note3 for this record, which replaces the IM_Note3
                    // value read above with the caller's AccName.
                    objAmiDataAdd.Note3__IM_Note3 = AccName;
                    // Every record created by this method is labelled "Original". WithAdd is
                    // passed straight into Visible without any check.
                    objAmiDataAdd.OriinalDuplicate__IM_OriginalDup = "Original";
                    objAmiDataAdd.Visible__IM_Visible = WithAdd;
                    objAmiDataAdd.SaveFlag = "New";


                    // One Save call is made per row, inside the read loop, while the reader is
                    // still open on cn.
                    long rtn = 0;
                    AmiData objData = new AmiData();
                    // objData refers to the filled rpt_invoice, so Save receives the row object
                    // itself and not the fresh AmiData created on the previous line.
                    objData = objAmiDataAdd;
                    // If Save throws, the catch block ends the loop. Rows already saved earlier in
                    // the loop are not undone by this method.
                    rtn = Convert.ToInt64(ObjAmiDL.Save(objData));


                }
                // On success the reader is closed after every row has been saved.
                Myreader.Close();

                // Success does not depend on how many rows were read or saved, so an id list that
                // matches nothing also returns 0.
                return 0;

            }

            catch (Exception ex)
            {
                // The reader may still be open if a conversion or Save failed partway through the
                // loop. It may also be null if the command failed before ExecuteReader returned.
                if (Myreader != null && !Myreader.IsClosed)
                {
                    Myreader.Close();
                }
                // The message has the form "Err ~ PurchaseDL ~
                // Insert_Data_In_RptInvoiceNew_Details()  :   <message> Source : <source>", using
                // the runtime type name and the current method's name.
                LogMessage = "Err ~ "+ this.GetType().Name +" ~  "+ MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks the calling thread until the user dismisses it, and the
                // message is written to the exception log only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // -1 is the only failure signal returned to the caller. The exception itself is
                // not rethrown.
                return -1;
            }
        }

        #endregion


    }
}

/*
 * Loads one purchase challan from MySQL into a PChallan and answers whether a case, cut and godown
 * combination is already used for an item in the current year. Read_Challan_BELSAREX reads the
 * header row, joined account names and summed transaction quantities. It then adds the received
 * quantity and the transaction lines through other methods of this partial class. Both methods put
 * a reader connection from objCmp.ConnectForReader(0) into the shared cn field. On failure each
 * builds LogMessage, shows it in a message box, writes it to oGlobal.objLog and returns a
 * fallback: null for the read, false for the duplicate check.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
using LorraTor;
using ABM6_Challan.Defination;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Returns the filled PChallan, or null if any step throws. If no row matches Id, the loop
        /// body never runs, so Read_RcvdMTrs_Belsarex is not called. An almost default PChallan
        /// still goes through the transaction read and is returned, not null.
        /// </summary>
        public PChallan Read_Challan_BELSAREX(long Id)
        {
            // Declared outside the try so the catch block can close a reader that was left open
            // when parsing failed partway through a row.
            MySqlDataReader dt = null;
            try
            {
                // Overwrites the class-wide cn field, so the connection opened here is the one any
                // later use of cn in this instance sees.
                cn = objCmp.ConnectForReader(0);
                PChallan Profile = new PChallan();

                string strSQL = "";

                // Customer, agent and haste names all come from account_master under three
                // aliases. The city comes from the customer's account_detail row.
                strSQL = "select  IM.*,TB.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
                // The comma joins are inner joins: a challan whose customer, customer detail,
                // agent or haste account is missing returns no row at all and falls into the
                // no-match case above.
                strSQL += "  from purchasechallan_master IM, account_master C, account_master A, account_master H ,  account_detail AD , ";
                // The derived table is a single-row aggregate over this challan's transaction
                // lines. With no lines, SUM gives NULL for both Mtrs and Pts, which the
                // empty-string checks further down rely on. Id is a long, so concatenating it can
                // only insert digits and a sign.
                strSQL += "  (select sum(IT_Mtrs) Mtrs,sum(IT_Pts) Pts from purchasechallan_transaction where It_Id = " + Id + ") Tb  ";
                strSQL += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId  and";
                // If the customer has several account_detail rows, the query returns one row per
                // detail row. Each pass of the loop below overwrites the same Profile, so the last
                // row read wins.
                strSQL += "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=" + Id;


                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                dt = cmd.ExecuteReader();

                // Every column is converted through ToString(). A NULL column arrives as DBNull,
                // whose string is empty.
                while (dt.Read())
                {

                    // Unguarded numeric conversions like this throw FormatException on NULL or
                    // empty values. That sends the whole read to the catch block and a null
                    // result, so these columns must always hold numbers.
                    Profile.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    Profile.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());

                    Profile.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    Profile.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    Profile.Type__IM_Type = dt["IM_Type"].ToString();
                    // The empty-string test is what skips NULL here. The property then keeps its
                    // PChallan default instead of throwing.
                    if ((dt["IM_OrderId"].ToString() != "") && (dt["IM_OrderId"] != null))
                    {
                        Profile.OrderId__IM_OrderId = Convert.ToInt64(dt["IM_OrderId"].ToString());
                    }

                    if ((dt["IM_TaxTypeId"] != null) && (dt["IM_TaxTypeId"].ToString() != ""))
                    {
                        Profile.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt["IM_TaxTypeId"].ToString());
                    }

                    if ((dt["IM_InvoiceTypeId"] != null) && (dt["IM_InvoiceTypeId"].ToString() != ""))
                    {
                        Profile.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dt["IM_InvoiceTypeId"].ToString());
                    }

                    Profile.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();

                    Profile.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();

                    Profile.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());

                    // Dates are parsed from their string form with Convert.ToDateTime, which uses
                    // the current culture's date format. A NULL date leaves the property at its
                    // default.
                    if ((dt["IM_Date"] != null) && (dt["IM_Date"].ToString() != ""))
                    {
                        Profile.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    Profile.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();


                    if ((dt["IM_EntryDate"] != null) && (dt["IM_EntryDate"].ToString() != ""))
                    {
                        Profile.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    Profile.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();



                    if ((dt["IM_OrderDate"] != null) && (dt["IM_OrderDate"].ToString() != ""))
                    {
                        Profile.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                    }

                    Profile.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if ((dt["IM_ChallanDate"] != null) && (dt["IM_ChallanDate"].ToString() != ""))
                    {
                        Profile.ChallanDate__IM_ChallanDate =
                            Convert.ToDateTime(dt["IM_ChallanDate"].ToString());

                    }
                    Profile.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if ((dt["IM_LRDate"] != null) && (dt["IM_LRDate"].ToString() != ""))
                    {
                        Profile.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }

                    Profile.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    Profile.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    Profile.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    // NoOfBale has no NULL guard, so an empty bale count fails the whole read.
                    Profile.NoOFBale__IM_NoOfBale = Convert.ToInt32(dt["IM_NoOfBale"].ToString());
                    Profile.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();


                    Profile.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    Profile.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                    Profile.CustName = dt["CustName"].ToString();
                    Profile.City = dt["City"].ToString();

                    Profile.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    Profile.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    Profile.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    Profile.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    if ((dt["IM_Tax1AccId"] != null) && (dt["IM_Tax1AccId"].ToString() != ""))
                    {
                        Profile.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dt["IM_Tax1AccId"].ToString());
                    }
                    if ((dt["IM_Tax2AccId"] != null) && (dt["IM_Tax2AccId"].ToString() != ""))
                    {
                        Profile.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dt["IM_Tax2AccId"].ToString());
                    }

                    Profile.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    Profile.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    Profile.AgentName = dt["AgentName"].ToString();
                    Profile.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    Profile.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    Profile.HasteName = dt["HasteName"].ToString();
                    Profile.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    Profile.From__IM_From = dt["IM_From"].ToString();
                    Profile.To__IM_To = dt["IM_To"].ToString();

                    Profile.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    Profile.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    Profile.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    Profile.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    Profile.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    Profile.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    Profile.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    Profile.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    Profile.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    Profile.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    Profile.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    Profile.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    Profile.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    Profile.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();


                    // Percentages are kept as raw strings and are never parsed, so any text the
                    // column holds, including empty, is accepted.
                    Profile.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    Profile.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());


                    Profile.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    Profile.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    Profile.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());

                    Profile.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    Profile.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    Profile.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());

                    Profile.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    Profile.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    Profile.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());

                    Profile.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    Profile.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    Profile.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    // The pattern repeats in blocks. Five charge or tax slots (description,
                    // percent string, amount) are each followed by a running TotalAmt column, in
                    // the order charges 1–5, taxes 1–5, charges 6–10, taxes 6–10, charges 11–15.
                    Profile.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    Profile.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    Profile.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    Profile.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    Profile.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    Profile.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    Profile.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    Profile.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    Profile.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    Profile.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    Profile.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    Profile.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    Profile.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    Profile.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    Profile.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    Profile.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    Profile.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    Profile.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    Profile.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    Profile.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    Profile.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    Profile.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    Profile.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    Profile.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    Profile.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    Profile.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    Profile.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    Profile.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    Profile.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    Profile.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    Profile.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    Profile.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    Profile.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());

                    Profile.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    Profile.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    Profile.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    Profile.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    Profile.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    Profile.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());

                    Profile.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    Profile.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    Profile.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());

                    Profile.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    Profile.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    Profile.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());

                    Profile.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    Profile.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    Profile.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());

                    Profile.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());

                    Profile.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    Profile.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    Profile.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    Profile.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    Profile.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    Profile.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    Profile.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    Profile.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    Profile.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    Profile.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    Profile.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    Profile.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    Profile.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    Profile.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    Profile.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    Profile.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are read straight from the stored columns; nothing
                    // here recomputes them from the totals above.
                    Profile.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    Profile.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    // Mtrs is SUM(IT_Mtrs) from the derived table. When the challan has no
                    // transaction lines it is NULL and TotalQty keeps its default.
                    if (dt["Mtrs"].ToString() != "")
                        Profile.TotalQty = Convert.ToDouble(dt["Mtrs"].ToString());
                    string strRcvdNote = "";
                    // Asks a sibling method for the received metres of this challan, keyed by id
                    // and prefix. That method also returns a note through strRcvdNote. This runs
                    // while the outer reader is still open on its row.
                    Profile.RcvdQty = Read_RcvdMTrs_Belsarex(Profile.Id__IM_Id, Profile.Prefix__IM_Prefix, ref strRcvdNote);
                    // The received-quantity note replaces the IM_Note3 value read earlier, so the
                    // stored note 3 is never what the caller sees.
                    Profile.Note3__IM_Note3 = strRcvdNote;
                    // ReceivedAmount is not assigned in this method, so whatever the fresh
                    // PChallan holds is used. For example, BillAmt 1500.00 with ReceivedAmount
                    // 200.00 gives PendingAmount 1300.00; with 0 it equals the bill amount.
                    Profile.PendingAmount = Profile.BillAmt__IM_BillAmt - Profile.ReceivedAmount;
                    Profile.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    // VoucherId and PymtDays are unguarded, so NULL in either makes the method
                    // return null.
                    Profile.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());

                    Profile.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    Profile.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    // ChallanIds keeps its default when the column is NULL or empty; otherwise the
                    // raw string is copied unchanged.
                    if ((dt["IM_ChallanIds"] != null) && (dt["IM_ChallanIds"].ToString() != ""))
                    {
                        Profile.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    }
                    Profile.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    Profile.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    // Same NULL-skipping pattern as the order id: an empty discount percent leaves
                    // DiscPer at its default.
                    if ((dt["IM_DiscPer"].ToString() != "") && (dt["IM_DiscPer"] != null))
                    {
                        Profile.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());
                    }

                    // Pts is SUM(IT_Pts). It is stored into Profile.Mtrs, while TotalQty above
                    // holds SUM(IT_Mtrs).
                    if (dt["Pts"].ToString() != "")
                        Profile.Mtrs = Convert.ToDouble(dt["Pts"].ToString());
                }
                // The header reader is closed before the transaction lines are read, so that step
                // does not start with this reader still open.
                dt.Close();
                // Profile is passed by ref together with the same Id, and the lines are filled
                // into it before it is returned.
                Read_Transaction_Data_Invoice_BELSAREX(ref Profile, Id);
                return Profile;
            }
            catch (Exception ex)
            {
                // dt is still null when the failure happened before ExecuteReader, for example
                // while connecting. The check keeps that case from throwing inside the catch.
                if (dt != null && !dt.IsClosed) dt.Close();
                // The message has the form "Err ~ PChallanDL ~  Read_Challan_BELSAREX()  :
                // <message> Source : <source>", shown to the user and written to the exception
                // log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the only failure signal, so callers must check for it before using the
                // result.
                return null;
            }
        }



        /// <summary>
        /// Returns true when at least one other challan's transaction line in the current year has
        /// the same item, CaseNo in IT_Desc3, CutNo in IT_Desc1 and Godown in IT_Desc2. Lines
        /// belonging to challan Id are excluded, so a challan being edited does not match its own
        /// rows. Any exception returns false, the same answer as "not a duplicate".
        /// </summary>
        public bool IsDuplicateCaseNo_VALRALIN(string CaseNo, Int64 ItemId, string CutNo, string Godown, Int64 Id)
        {
            try
            {
                // The same shared cn field is reassigned here, as in the read method.
                cn = objCmp.ConnectForReader(0);
                string strSQL = "";

                strSQL = " select Count(*) from purchasechallan_transaction IT,purchasechallan_master IM ";
                // The master join limits the check to challans of objCmp.CurrentYear. The year is
                // bound as a string parameter.
                strSQL = strSQL + " where IM.IM_Id = IT.IT_Id and IM.IM_Year = @Year ";
                strSQL = strSQL + " and IT_Desc3 = @CaseNo and IT_Desc1 = @CutNo and IT_Desc2 = @Godown";
                // ItemId and Id are Int64 values concatenated into the SQL, so they can only
                // contribute digits. The text values go through parameters instead.
                strSQL = strSQL + " and IT_ItemId = " + ItemId + " and IT_Id != " + Id + " ";

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                // A null argument is bound as an empty string. It then matches only columns
                // holding empty text, never NULL columns, because SQL equality with NULL is not
                // true.
                cmd.Parameters.AddWithValue("@CaseNo", CaseNo ?? "");
                cmd.Parameters.AddWithValue("@CutNo", CutNo ?? "");
                cmd.Parameters.AddWithValue("@Godown", Godown ?? "");
                // COUNT(*) always yields exactly one row, even when nothing matches, so
                // ExecuteScalar returns a number and not null here. For example, two matching
                // lines in another challan give 2.
                int cn1 = int.Parse(cmd.ExecuteScalar().ToString());

                // Any non-zero count counts as a duplicate. A count of 2 behaves the same as a
                // count of 1.
                if (cn1 == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception ex)
            {

                // Same message format as the read method, with this method's name taken at runtime
                // from MethodBase.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error the method reports false. A caller that treats false as "unique" will
                // proceed after a failed check.
                return false;
            }
        }

    }
}

/*
 * Loads orders picked by id, each paired with an account record, and updates an order's LR number,
 * LR date and transport text. Both read methods build the same joined MySQL query over order
 * master, account master, account detail and per-order summed pieces, with left joins for
 * supplier, agent and transport names. They differ only in whose account_detail row is joined, the
 * customer's or the agent's. The id string goes through ToIdList, which keeps only numeric ids,
 * before it is placed in the IN clause. Each row yields one Order and one Account, appended to two
 * lists at the same position so callers pair them by index; failures are logged, shown in a
 * message box and reported as null or 0 rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using IxveRix.Defination;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region Select Challan For Party

        /// <summary>
        /// Returns orders for the comma-separated ids in SelectedId and appends one Account per
        /// order to LstAcc, which the caller must supply non-null. Entries are appended, not
        /// replaced, so if LstAcc starts empty the order at index i pairs with LstAcc[i]. On
        /// failure the method returns null, and LstAcc may already hold accounts from rows read
        /// before the error.
        /// </summary>
        public List<Order> ReadAll_SelectedCustomerNum(ref List<Account> LstAcc, string SelectedId)
        {
            // Declared before the try so the catch block can still close it when a conversion
            // fails part-way through the rows.
            MySqlDataReader dt = null;
            try
            {
                // cn is reassigned on every call and is used by the command built below.
                cn = objCmp.ConnectForReader(0);
                List<Order> LstInvoice = new List<Order>();
                string sQry = "";

                // Derived table A inner-joins each selected order to its customer's account_master
                // and account_detail rows and to its summed pieces, so an order with no
                // order_transaction rows, or whose customer has no account_detail row, is left out
                // of the result.
                sQry = "select * from ( select AM.*, tb.*, AD.*, IM.* from account_master AM ,  account_detail AD , order_master IM ,";
                // Qty is the total of IT_Pcs across an order's transaction rows; rows of 5 and 3
                // pieces give 8.
                sQry = sQry + " (select sum(IT_Pcs) Qty,IT_Id from order_transaction group by IT_Id ) tb  ";
                // The ids are filtered by ToIdList before being placed in the IN list, so only
                // numeric values reach the SQL text.
                sQry = sQry + " where  IM.IM_CustId = AM.AM_AccId and IM.IM_Id = tb.IT_Id and  IM.IM_CustId = AD.AD_AccID and  IM.IM_Id in (" + ToIdList(SelectedId) + ") ) A left join";
                // Supplier, agent and transport names come from left joins on account_master, so a
                // zero or unmatched id leaves that name column NULL instead of dropping the order.
                sQry = sQry + " (select AM_AccId,AM_AccName SuppName from account_master ) B on A.IM_SuppId = B.AM_AccId";
                sQry = sQry + " Left Join (select AM_AccId,AM_AccName AgentName from account_master ) C on A.IM_AgentId = C.AM_AccId";
                sQry = sQry + " Left Join (select AM_AccId,AM_AccName TransportName from account_master ) D on A.IM_TransportId = D.AM_AccId";


                MySqlCommand cmd = new MySqlCommand(sQry, cn);
                // One row per matching order, in whatever order MySQL returns them, because the
                // query has no ORDER BY.
                dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    Order oInv = new Order();
                    Account oAcc = new Account();

                    // Numeric columns go through ToString and Convert. A NULL value prints as an
                    // empty string, which throws FormatException and aborts the whole read, unlike
                    // the dates below, which are checked first.
                    oInv.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    oInv.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    oInv.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    oInv.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // A reader gives DBNull rather than null for a NULL column, and DBNull prints
                    // as an empty string, so it is the second test that skips NULL dates and
                    // leaves Date at its default.
                    if (!(dt["IM_Date"] == null || dt["IM_Date"].ToString() == ""))
                    {
                        // The text is parsed back using the current culture's date rules.
                        oInv.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }

                    oInv.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    oInv.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();

                    if (!(dt["IM_EntryDate"] == null || dt["IM_EntryDate"].ToString() == ""))
                    {
                        oInv.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }

                    oInv.TransportName__IM_Transport = "";

                    oInv.TransportId__IM_TransportId = Convert.ToInt64(dt["IM_TransportId"].ToString());

                    // The transporter's account name is used only when there is a positive
                    // TransportId and the join found a row. Otherwise the free-text IM_Transport
                    // stored on the order is used, including when a positive id has no matching
                    // account.
                    if (oInv.TransportId__IM_TransportId > 0 && !(dt["TransportName"] == null || dt["TransportName"] is DBNull))
                    {
                        oInv.TransportName__IM_Transport = dt["TransportName"].ToString();
                    }
                    else
                    {
                        oInv.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    }

                    if (!(dt["IM_LRDate"] == null || dt["IM_LRDate"].ToString() == ""))
                    {
                        oInv.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }

                    oInv.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();

                    // Supplier and agent names are set only when their join found a name;
                    // otherwise the Order keeps whatever default it was constructed with.
                    if (!(dt["SuppName"] == null || dt["SuppName"].ToString() == ""))
                    {
                        oInv.SupplierName = dt["SuppName"].ToString();
                    }

                    // AM is the account joined on IM_CustId, so CustName and the Account's master
                    // fields below describe the customer.
                    oInv.CustName = dt["AM_AccName"].ToString();

                    if (!(dt["AgentName"] == null || dt["AgentName"].ToString() == ""))
                    {
                        oInv.AgentName = dt["AgentName"].ToString();
                    }

                    oInv.Qty = Convert.ToDouble(dt["Qty"].ToString());
                    oInv.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());


                    // These fields are parsed as Int32, so a value outside that range throws
                    // OverflowException and ends the read like any other conversion error.
                    oAcc.Id__AM_AccId = Convert.ToInt32(dt["AM_AccId"].ToString());
                    oAcc.MacId__AM_MacId = Convert.ToInt32(dt["AM_MacId"].ToString());
                    oAcc.recordId__AM_RecId = Convert.ToInt32(dt["AM_RecId"].ToString());
                    oAcc.UserId__AM_UserId = Convert.ToInt32(dt["AM_UserId"].ToString());
                    oAcc.Code__AM_AccCode = dt["AM_AccCode"].ToString();
                    oAcc.Name__AM_AccName = dt["AM_AccName"].ToString();
                    oAcc.DisplayName__AM_AccAlias = dt["AM_AccAlias"].ToString();
                    oAcc.AccType__AM_AccType = dt["AM_AccType"].ToString();
                    oAcc.GroupNo__AM_GrpNo = Convert.ToInt32(dt["AM_GrpNo"].ToString());

                    oAcc.AccDetails.ContactPerson1__AD_CtPerson1 = dt["AD_CtPerson1"].ToString();
                    oAcc.AccDetails.ContactPerson2__AD_CtPerson2 = dt["AD_CtPerson2"].ToString();
                    oAcc.AccDetails.ContactPerson3__AD_CtPerson3 = dt["AD_CtPerson3"].ToString();

                    // An empty (NULL) check flag is left unset. A longer value throws, and the
                    // whole read is aborted.
                    if (dt["AD_CtChk1"].ToString() != "") { oAcc.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(dt["AD_CtChk1"].ToString()); }
                    if (dt["AD_CtChk2"].ToString() != "") { oAcc.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(dt["AD_CtChk2"].ToString()); }
                    if (dt["AD_CtChk3"].ToString() != "") { oAcc.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(dt["AD_CtChk3"].ToString()); }
                    if (dt["AD_CtChk4"].ToString() != "") { oAcc.AccDetails.CtChk4__AD_CtChk4 = Convert.ToChar(dt["AD_CtChk4"].ToString()); }
                    if (dt["AD_CtChk5"].ToString() != "") { oAcc.AccDetails.CtChk5__AD_CtChk5 = Convert.ToChar(dt["AD_CtChk5"].ToString()); }

                    // Every mobile is cleared first and then filled only where its flag is exactly
                    // 'T', case-sensitive. With CtChk2 'T' and CtChk3 'F', CtMob2 gets the stored
                    // number and CtMob3 stays empty.
                    oAcc.AccDetails.CtMob1__AD_CtMob1 = "";
                    oAcc.AccDetails.CtMob2__AD_CtMob2 = "";
                    oAcc.AccDetails.CtMob3__AD_CtMob3 = "";
                    oAcc.AccDetails.CtMob4__AD_CtMob4 = "";
                    oAcc.AccDetails.CtMob5__AD_CtMob5 = "";

                    if (oAcc.AccDetails.CtChk1__AD_CtChk1 == 'T')
                        oAcc.AccDetails.CtMob1__AD_CtMob1 = dt["AD_CtMob1"].ToString();

                    if (oAcc.AccDetails.CtChk2__AD_CtChk2 == 'T')
                        oAcc.AccDetails.CtMob2__AD_CtMob2 = dt["AD_CtMob2"].ToString();

                    if (oAcc.AccDetails.CtChk3__AD_CtChk3 == 'T')
                        oAcc.AccDetails.CtMob3__AD_CtMob3 = dt["AD_CtMob3"].ToString();

                    if (oAcc.AccDetails.CtChk4__AD_CtChk4 == 'T')
                        oAcc.AccDetails.CtMob4__AD_CtMob4 = dt["AD_CtMob4"].ToString();

                    if (oAcc.AccDetails.CtChk5__AD_CtChk5 == 'T')
                        oAcc.AccDetails.CtMob5__AD_CtMob5 = dt["AD_CtMob5"].ToString();

                    oAcc.AccDetails.Address1__AD_Address1 = dt["AD_Address1"].ToString();
                    oAcc.AccDetails.Address2__AD_Address2 = dt["AD_Address2"].ToString();
                    oAcc.AccDetails.Address3__AD_Address3 = dt["AD_Address3"].ToString();

                    oAcc.AccDetails.Area__AD_Area = dt["AD_Area"].ToString();
                    oAcc.AccDetails.City__AD_City = dt["AD_City"].ToString();
                    oAcc.AccDetails.PinCode__AD_Pin = dt["AD_Pin"].ToString();
                    oAcc.AccDetails.State__AD_State = dt["AD_State"].ToString();

                    oAcc.AccDetails.Phone01__AD_Phone_O1 = dt["AD_Phone_O1"].ToString();
                    oAcc.AccDetails.Phone02__AD_Phone_O2 = dt["AD_Phone_O2"].ToString();
                    oAcc.AccDetails.Mobile1__AD_Mobile1 = dt["AD_Mobile1"].ToString();
                    oAcc.AccDetails.Mobile2__AD_Mobile2 = dt["AD_Mobile2"].ToString();
                    oAcc.AccDetails.PhoneR__AD_Phone_R = dt["AD_Phone_R"].ToString();
                    oAcc.AccDetails.Fax__AD_Fax = dt["AD_Fax"].ToString();
                    oAcc.AccDetails.Email__AD_Email = dt["AD_Email"].ToString();
                    oAcc.AccDetails.Website__AD_Website = dt["AD_Website"].ToString();

                    // Both lists grow together, one entry per row, which keeps orders and accounts
                    // aligned by position.
                    LstInvoice.Add(oInv);
                    LstAcc.Add(oAcc);
                }
                dt.Close();
                return LstInvoice;
            }
            catch (Exception ex)
            {
                // Closing the reader before returning frees the connection, since MySQL allows
                // only one open reader per connection.
                if (dt != null && !dt.IsClosed)
                    dt.Close();
                // The message names the class and this method through reflection, is shown to the
                // user and then written to the exception log; the caller sees only the null
                // result.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Same query and mapping as ReadAll_SelectedCustomerNum, except that account_detail is
        /// joined on IM_Agentid. Each Account therefore combines the customer's master fields
        /// (code, name, group) with the agent's contact, address and phone details. An order whose
        /// agent has no account_detail row is left out.
        /// </summary>
        public List<Order> ReadAll_SelectedAgentNum(ref List<Account> LstAcc, string SelectedId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Order> LstInvoice = new List<Order>();
                string sQry = "";

                sQry = "select * from ( select AM.*, tb.*, AD.*, IM.* from account_master AM ,  account_detail AD , order_master IM ,";
                sQry = sQry + " (select sum(IT_Pcs) Qty,IT_Id from order_transaction group by IT_Id ) tb  ";
                // Only the account_detail condition differs from the customer query; the
                // account_master join still uses IM_CustId.
                sQry = sQry + " where  IM.IM_CustId = AM.AM_AccId and IM.IM_Id = tb.IT_Id and  IM.IM_Agentid = AD.AD_AccID and  IM.IM_Id in (" + ToIdList(SelectedId) + ") ) A left join";
                sQry = sQry + " (select AM_AccId,AM_AccName SuppName from account_master ) B on A.IM_SuppId = B.AM_AccId";
                sQry = sQry + " Left Join (select AM_AccId,AM_AccName AgentName from account_master ) C on A.IM_AgentId = C.AM_AccId";
                sQry = sQry + " Left Join (select AM_AccId,AM_AccName TransportName from account_master ) D on A.IM_TransportId = D.AM_AccId";


                MySqlCommand cmd = new MySqlCommand(sQry, cn);
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    Order oInv = new Order();
                    Account oAcc = new Account();

                    oInv.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    oInv.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    oInv.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    oInv.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    if (!(dt["IM_Date"] == null || dt["IM_Date"].ToString() == ""))
                    {
                        oInv.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }

                    oInv.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    oInv.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();

                    if (!(dt["IM_EntryDate"] == null || dt["IM_EntryDate"].ToString() == ""))
                    {
                        oInv.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }

                    oInv.TransportName__IM_Transport = "";

                    oInv.TransportId__IM_TransportId = Convert.ToInt64(dt["IM_TransportId"].ToString());

                    if (oInv.TransportId__IM_TransportId > 0 && !(dt["TransportName"] == null || dt["TransportName"] is DBNull))
                    {
                        oInv.TransportName__IM_Transport = dt["TransportName"].ToString();
                    }
                    else
                    {
                        oInv.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    }

                    if (!(dt["IM_LRDate"] == null || dt["IM_LRDate"].ToString() == ""))
                    {
                        oInv.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }

                    oInv.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();

                    if (!(dt["SuppName"] == null || dt["SuppName"].ToString() == ""))
                    {
                        oInv.SupplierName = dt["SuppName"].ToString();
                    }

                    oInv.CustName = dt["AM_AccName"].ToString();

                    if (!(dt["AgentName"] == null || dt["AgentName"].ToString() == ""))
                    {
                        oInv.AgentName = dt["AgentName"].ToString();
                    }

                    oInv.Qty = Convert.ToDouble(dt["Qty"].ToString());
                    oInv.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());


                    oAcc.Id__AM_AccId = Convert.ToInt32(dt["AM_AccId"].ToString());
                    oAcc.MacId__AM_MacId = Convert.ToInt32(dt["AM_MacId"].ToString());
                    oAcc.recordId__AM_RecId = Convert.ToInt32(dt["AM_RecId"].ToString());
                    oAcc.UserId__AM_UserId = Convert.ToInt32(dt["AM_UserId"].ToString());
                    oAcc.Code__AM_AccCode = dt["AM_AccCode"].ToString();
                    oAcc.Name__AM_AccName = dt["AM_AccName"].ToString();
                    oAcc.DisplayName__AM_AccAlias = dt["AM_AccAlias"].ToString();
                    oAcc.AccType__AM_AccType = dt["AM_AccType"].ToString();
                    oAcc.GroupNo__AM_GrpNo = Convert.ToInt32(dt["AM_GrpNo"].ToString());

                    oAcc.AccDetails.ContactPerson1__AD_CtPerson1 = dt["AD_CtPerson1"].ToString();
                    oAcc.AccDetails.ContactPerson2__AD_CtPerson2 = dt["AD_CtPerson2"].ToString();
                    oAcc.AccDetails.ContactPerson3__AD_CtPerson3 = dt["AD_CtPerson3"].ToString();

                    if (dt["AD_CtChk1"].ToString() != "") { oAcc.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(dt["AD_CtChk1"].ToString()); }
                    if (dt["AD_CtChk2"].ToString() != "") { oAcc.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(dt["AD_CtChk2"].ToString()); }
                    if (dt["AD_CtChk3"].ToString() != "") { oAcc.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(dt["AD_CtChk3"].ToString()); }
                    if (dt["AD_CtChk4"].ToString() != "") { oAcc.AccDetails.CtChk4__AD_CtChk4 = Convert.ToChar(dt["AD_CtChk4"].ToString()); }
                    if (dt["AD_CtChk5"].ToString() != "") { oAcc.AccDetails.CtChk5__AD_CtChk5 = Convert.ToChar(dt["AD_CtChk5"].ToString()); }

                    oAcc.AccDetails.CtMob1__AD_CtMob1 = "";
                    oAcc.AccDetails.CtMob2__AD_CtMob2 = "";
                    oAcc.AccDetails.CtMob3__AD_CtMob3 = "";
                    oAcc.AccDetails.CtMob4__AD_CtMob4 = "";
                    oAcc.AccDetails.CtMob5__AD_CtMob5 = "";

                    if (oAcc.AccDetails.CtChk1__AD_CtChk1 == 'T')
                        oAcc.AccDetails.CtMob1__AD_CtMob1 = dt["AD_CtMob1"].ToString();

                    if (oAcc.AccDetails.CtChk2__AD_CtChk2 == 'T')
                        oAcc.AccDetails.CtMob2__AD_CtMob2 = dt["AD_CtMob2"].ToString();

                    if (oAcc.AccDetails.CtChk3__AD_CtChk3 == 'T')
                        oAcc.AccDetails.CtMob3__AD_CtMob3 = dt["AD_CtMob3"].ToString();

                    if (oAcc.AccDetails.CtChk4__AD_CtChk4 == 'T')
                        oAcc.AccDetails.CtMob4__AD_CtMob4 = dt["AD_CtMob4"].ToString();

                    if (oAcc.AccDetails.CtChk5__AD_CtChk5 == 'T')
                        oAcc.AccDetails.CtMob5__AD_CtMob5 = dt["AD_CtMob5"].ToString();

                    oAcc.AccDetails.Address1__AD_Address1 = dt["AD_Address1"].ToString();
                    oAcc.AccDetails.Address2__AD_Address2 = dt["AD_Address2"].ToString();
                    oAcc.AccDetails.Address3__AD_Address3 = dt["AD_Address3"].ToString();

                    oAcc.AccDetails.Area__AD_Area = dt["AD_Area"].ToString();
                    oAcc.AccDetails.City__AD_City = dt["AD_City"].ToString();
                    oAcc.AccDetails.PinCode__AD_Pin = dt["AD_Pin"].ToString();
                    oAcc.AccDetails.State__AD_State = dt["AD_State"].ToString();

                    oAcc.AccDetails.Phone01__AD_Phone_O1 = dt["AD_Phone_O1"].ToString();
                    oAcc.AccDetails.Phone02__AD_Phone_O2 = dt["AD_Phone_O2"].ToString();
                    oAcc.AccDetails.Mobile1__AD_Mobile1 = dt["AD_Mobile1"].ToString();
                    oAcc.AccDetails.Mobile2__AD_Mobile2 = dt["AD_Mobile2"].ToString();
                    oAcc.AccDetails.PhoneR__AD_Phone_R = dt["AD_Phone_R"].ToString();
                    oAcc.AccDetails.Fax__AD_Fax = dt["AD_Fax"].ToString();
                    oAcc.AccDetails.Email__AD_Email = dt["AD_Email"].ToString();
                    oAcc.AccDetails.Website__AD_Website = dt["AD_Website"].ToString();

                    LstInvoice.Add(oInv);
                    LstAcc.Add(oAcc);
                }
                dt.Close();
                return LstInvoice;
            }
            catch (Exception ex)
            {
                // On failure null is returned, and accounts appended before the error stay in
                // LstAcc.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Turns a comma-separated id string into a list for an SQL IN clause. Each part is trimmed
        /// of spaces, then of single quotes, and kept only if it parses as a long, so "12, '15', x
        /// ,7" becomes "12,15,7". Duplicates and negative numbers pass through. Null, or input with
        /// no valid ids, gives an empty string.
        /// </summary>
        private static string ToIdList(string SelectedId)
        {
            List<string> LstIds = new List<string>();
            if (SelectedId != null)
            {
                foreach (string sPart in SelectedId.Split(','))
                {
                    long lId;
                    // Spaces are trimmed before quotes, so " '15'" loses its quotes. For "' 15 '"
                    // the quote trim leaves " 15 ", which long.TryParse still accepts because it
                    // allows surrounding whitespace.
                    if (long.TryParse(sPart.Trim().Trim('\''), out lId))
                        LstIds.Add(lId.ToString());
                }
            }
            return string.Join(",", LstIds);
        }

        #endregion

        /// <summary>
        /// Writes the LR number, LR date and transport text onto the order whose id is
        /// ObjInvoice.Id__IM_Id. It returns that id, or 0 if anything throws. The affected-row
        /// count is not checked, so the id is returned even when no row matched.
        /// </summary>
        public long UPdate_LRNo_Invoice(Order ObjInvoice)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                DateTime dt = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate);

                String sDay, sMinute, sYear, sMonth, sSecond, sHour;

                sDay = "";
                sMinute = "";
                sYear = "";
                sMonth = "";
                sSecond = "";
                sHour = "";

                // The parts are not zero-padded and the hour is on a 24-hour clock, so month 3,
                // day 5 at 09:07:03 gives "/3/5 9:7:3" after the year.
                sDay = dt.Day.ToString();
                sMinute = dt.Minute.ToString();
                sYear = dt.Year.ToString();
                sMonth = dt.Month.ToString();
                sSecond = dt.Second.ToString();
                sHour = dt.Hour.ToString();

                String sDate = "";
                sDate = sYear + "/" + sMonth + "/" + sDay +
                    " " + sHour + ":" + sMinute + ":" + sSecond;

                // IM_Transport is the free-text column that the read methods fall back to when an
                // order has no matched transport account, so the text saved here is what they show
                // in that case.
                MySqlCommand cmd = new MySqlCommand("update order_master " +
                                                    " Set IM_LRNo=@LRNo" +
                                                    " , IM_LRDate=@LRDate" +
                                                    " , IM_Transport = @Transport" +
                                                    " where IM_Id=" + ObjInvoice.Id__IM_Id + "", cn);
                // A null LR number or transport text is stored as an empty string rather than
                // NULL.
                cmd.Parameters.AddWithValue("@LRNo", ObjInvoice.LRNo__IM_LRNo ?? "");
                cmd.Parameters.AddWithValue("@LRDate", sDate);
                cmd.Parameters.AddWithValue("@Transport", ObjInvoice.TransportName__IM_Transport ?? "");
                cmd.ExecuteNonQuery();
                return ObjInvoice.Id__IM_Id;
            }
            catch (Exception ex)
            {
                // Errors are shown and logged as in the read methods, and 0 tells the caller the
                // update failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}

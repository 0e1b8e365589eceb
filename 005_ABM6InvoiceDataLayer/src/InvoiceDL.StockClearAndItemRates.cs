/*
 * Marks stock_master rows as cleared or uncleared for invoice lines, writes item HSN, rate and
 * barcode values to the items table, keeps per-account item rates in rate_list, and looks up an
 * account's name and city. The stock methods come in pairs: the clear methods set S_Cleared to 'T'
 * from an in-memory invoice's lines, while the BeforeSave methods read the stored
 * invoice_transaction rows for an invoice id and set S_Cleared back to 'F', reversing what the
 * matching clear method set. The Return pair works on issued rows (sign '-', voucher 'I'), and the
 * other pair works on received rows (sign '+', voucher 'SR' or 'P'), where it also records or
 * resets the received quantity. Every method catches any exception, shows it in a message box and
 * writes it to the exception log, so callers never see an exception; the two lookups return null
 * in that case. Connections come from objCmp.ConnectForReader and are kept in the shared cn field.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using ABM6_Item;
using LorraTor;
using ABM6_Account;
using ClassLibrary1;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Marks as cleared each issued stock row matched by an invoice line: S_Id must equal the
        /// line's reference id, S_SrNo its flag, S_ItemId its item and S_RollNo its third
        /// description, and only outgoing rows ('-') of voucher type 'I' are matched. One UPDATE
        /// runs per line, so an empty line list changes nothing. A null roll number is sent as an
        /// empty string, so it matches only rows whose roll number is empty.
        /// </summary>
        public void UpdateStock_Clear_Return(BaseInvoice ObjInvoice)
        {
            try
            {
                // The cast throws InvalidCastException if ObjInvoice is a different BaseInvoice
                // type; that is caught below and reported like any other error.
                Invoice oinv = (Invoice)ObjInvoice;

                int i = 0;
                string sqc1 = "";
                for (i = 0; i < oinv.InvoiceItemDetail.Count; i++)
                {
                    // A connection is taken on every pass and stored in the shared cn field, which
                    // other methods of this class also read.
                    cn = objCmp.ConnectForReader(0);
                    sqc1 = "update stock_master set S_Cleared = 'T' where";
                    sqc1 = sqc1 + " S_Id = " + oinv.InvoiceItemDetail[i].RefId__IT_refId + " and ";
                    sqc1 = sqc1 + "S_SrNo = " + oinv.InvoiceItemDetail[i].Flag__IT_Flag + " and ";
                    sqc1 = sqc1 + "S_ItemId = " + oinv.InvoiceItemDetail[i].ItemId__IT_ItemId + " and ";
                    sqc1 = sqc1 + "S_RollNo = @RollNo and ";
                    sqc1 = sqc1 + "S_QtySign = '-' and S_voucherType = 'I'";

                    MySqlCommand cmd = new MySqlCommand(sqc1, cn);
                    cmd.Parameters.AddWithValue("@RollNo", oinv.InvoiceItemDetail[i].Desc3__IT_Desc3 ?? "");
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The message holds the class name, method name, exception message and source; it
                // is shown and logged, and the method then returns normally. A failure partway
                // through leaves the lines before it already updated.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Undoes the clearing for the lines already stored for invoice Id. It reads every
        /// invoice_transaction row with IT_Id = Id and, for each one, sets S_Cleared to 'F' on the
        /// issued stock row with the same reference id, flag, item and roll number. It works from
        /// the stored rows, not from an in-memory invoice, so it reverses what an earlier
        /// UpdateStock_Clear_Return cleared for that invoice. If the invoice has no stored lines,
        /// nothing changes.
        /// </summary>
        public void UpdateStock_Clear_BeforeSave_Return(Int64 Id )
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "select * from invoice_transaction where IT_Id = " + Id;

                MySqlCommand Cmd = new MySqlCommand(sql, cn);
                // The using statement covers the whole while loop, so the reader stays open until
                // every row has been handled and is disposed afterwards.
                using (MySqlDataReader dr = Cmd.ExecuteReader())

                while (dr.Read())
                {
                    string strId = "";
                    string strSrNo = "";
                    string strItemId = "";
                    string strRollno = "";

                    // Each column is turned into a string with ToString; a DBNull value becomes an
                    // empty string.
                    strId = dr["IT_RefId"].ToString();
                    strSrNo = dr["IT_Flag"].ToString();
                    strItemId = dr["IT_ItemId"].ToString();
                    strRollno = dr["IT_Desc3"].ToString();
                    // The update runs on the connection from ConnectForReader(1), a different
                    // argument from the reader's ConnectForReader(0), while the reader is still
                    // open.
                    cn = objCmp.ConnectForReader(1);

                    string sqc1 = "update stock_master set S_CLeared ='F'  where";
                    sqc1 = sqc1 + " S_Id = " + strId + " and ";
                    sqc1 = sqc1 + "S_SrNo = " + strSrNo + " and ";
                    sqc1 = sqc1 + "S_ItemId = " + strItemId + " and ";
                    sqc1 = sqc1 + "S_RollNo = @RollNo and ";
                    sqc1 = sqc1 + "S_QtySign = '-'  and S_VoucherType = 'I'";

                    MySqlCommand cmd = new MySqlCommand(sqc1, cn);
                    cmd.Parameters.AddWithValue("@RollNo", strRollno);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Marks received stock as cleared for each invoice line and writes the line's stock
        /// quantity into S_RcvdStock. Lines with RefType "SR" match rows of voucher type 'SR' by
        /// reference id, item and roll number only. Every other line matches voucher type 'P' and
        /// also needs S_SrNo to equal the line's flag. Both branches match only incoming rows
        /// ('+').
        /// </summary>
        public void UpdateStock_Clear(BaseInvoice ObjInvoice )
        {
            try
            {
                Invoice oinv = (Invoice)ObjInvoice;

                int i = 0;
                string sqc1 = "";
                for (i = 0; i < oinv.InvoiceItemDetail.Count; i++)
                {
                    // Example: a line with RefType "SR", RefId 12, ItemId 5 and StockQty 3 sets
                    // S_RcvdStock to 3 on the 'SR' row with S_Id 12 and S_ItemId 5, whatever its
                    // S_SrNo. With any other RefType the flag must also match. The test is
                    // case-sensitive, so "sr" takes the else branch.
                    if (oinv.InvoiceItemDetail[i].RefType__IT_RefType == "SR")
                    {
                        sqc1 = "update stock_master set S_Cleared = 'T',S_RcvdStock = " + oinv.InvoiceItemDetail[i].StockQty__IT_StockQty + " where";
                        sqc1 = sqc1 + " S_Id = " + oinv.InvoiceItemDetail[i].RefId__IT_refId + " and ";
                        sqc1 = sqc1 + "S_ItemId = " + oinv.InvoiceItemDetail[i].ItemId__IT_ItemId + " and ";
                        sqc1 = sqc1 + "S_RollNo = @RollNo and ";
                        sqc1 = sqc1 + "S_QtySign = '+' and S_vouchertype = 'SR' ";
                    }
                    else
                    {
                        sqc1 = "update stock_master set S_Cleared = 'T',S_RcvdStock = " + oinv.InvoiceItemDetail[i].StockQty__IT_StockQty + " where";
                        sqc1 = sqc1 + " S_Id = " + oinv.InvoiceItemDetail[i].RefId__IT_refId + " and ";
                        sqc1 = sqc1 + "S_ItemId = " + oinv.InvoiceItemDetail[i].ItemId__IT_ItemId + " and ";
                        sqc1 = sqc1 + "S_SrNo = " + oinv.InvoiceItemDetail[i].Flag__IT_Flag + " and ";
                        sqc1 = sqc1 + "S_RollNo = @RollNo and ";
                        sqc1 = sqc1 + "S_QtySign = '+' and S_vouchertype = 'P' ";
                    }
                   
                    // No connection is taken in this method; the command runs on whatever cn
                    // already holds, so cn must have been opened by an earlier call before this
                    // one.
                    MySqlCommand cmd1 = new MySqlCommand(sqc1, cn);
                    cmd1.Parameters.AddWithValue("@RollNo", oinv.InvoiceItemDetail[i].Desc3__IT_Desc3 ?? "");
                    cmd1.ExecuteNonQuery();
                    
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reverses UpdateStock_Clear for the stored lines of invoice Id. For each
        /// invoice_transaction row it sets S_Cleared to 'F' and S_RcvdStock to 0 on the matching
        /// received stock row. It picks the 'SR' or 'P' match from the stored IT_RefType, so a row
        /// cleared with a given quantity is reset to zero.
        /// </summary>
        public void UpdateStock_Clear_BeforeSave(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "select * from invoice_transaction where IT_Id = " + Id;

                MySqlCommand Cmd = new MySqlCommand(sql, cn);
                using (MySqlDataReader dr = Cmd.ExecuteReader())

                while (dr.Read())
                {
                    string strId = "";
                    string strSrNo = "";
                    string strItemId = "";
                    string strRollno = "";
                    string Reftype = "";

                    strId = dr["IT_RefId"].ToString();
                    strSrNo = dr["IT_Flag"].ToString();
                    strItemId = dr["IT_ItemId"].ToString();
                    strRollno = dr["IT_Desc3"].ToString();
                    Reftype = dr["IT_RefType"].ToString();
                    // This uses the same branch rule as UpdateStock_Clear, so the row reset here
                    // is the row cleared there; 'SR' rows are matched without the flag.
                    if (Reftype == "SR")
                    {
                        cn = objCmp.ConnectForReader(1);

                        string sqc1 = "update stock_master set S_CLeared ='F',S_RcvdStock =0  where";
                        sqc1 = sqc1 + " S_Id = " + strId + " and ";
                        sqc1 = sqc1 + "S_ItemId = " + strItemId + " and ";
                        sqc1 = sqc1 + "S_RollNo = @RollNo and ";
                        sqc1 = sqc1 + "S_QtySign = '+'  and S_voucherType = 'SR'";

                        MySqlCommand cmd = new MySqlCommand(sqc1, cn);
                        cmd.Parameters.AddWithValue("@RollNo", strRollno);
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(1);

                        string sqc1 = "update stock_master set S_CLeared ='F',S_RcvdStock =0  where";
                        sqc1 = sqc1 + " S_Id = " + strId + " and ";
                        sqc1 = sqc1 + "S_SrNo = " + strSrNo + " and ";
                        sqc1 = sqc1 + "S_ItemId = " + strItemId + " and ";
                        sqc1 = sqc1 + "S_RollNo = @RollNo and ";
                        sqc1 = sqc1 + "S_QtySign = '+'  and S_voucherType = 'P'";

                        MySqlCommand cmd = new MySqlCommand(sqc1, cn);
                        cmd.Parameters.AddWithValue("@RollNo", strRollno);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each listed item's HSN id and sale rate 1 to the items table. strHSNCode and
        /// strRate act as switches, and only the exact string "T" turns on the matching update.
        /// When an update is on, items whose value is zero or negative are skipped, so a value
        /// can't be set to zero this way. The list is passed by ref, but this method changes
        /// neither the list nor its items.
        /// </summary>
        public void Update_Item_Rate_HSNCode(ref List<Item> ObjItem, string  strHSNCode,string strRate)
        {
            try
            {               
                for (int i = 0; i < ObjItem.Count; i++)
                {
                    string sqc1 = "";
                    if (strHSNCode == "T" && ObjItem[i].HSNId__IM_HSNId > 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        sqc1 = " UPdate items Set IM_HSNId = " + ObjItem[i].HSNId__IM_HSNId;
                        sqc1 = sqc1 + "  where IM_ItemId=" + ObjItem[i].Id__IM_ItemId;
                        MySqlCommand cmd = new MySqlCommand(sqc1, cn);
                        cmd.ExecuteNonQuery();
                    }
                    // Example: with strHSNCode "T", strRate "F" and an item with HSNId 7 and rate
                    // 120, only IM_HSNId is set to 7 and the rate is left alone.
                    if (strRate == "T" && ObjItem[i].SaleRate1__IM_SRate1 > 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        sqc1 = " UPdate items Set IM_SRate1=" + ObjItem[i].SaleRate1__IM_SRate1;
                        sqc1 = sqc1 + "  where IM_ItemId=" + ObjItem[i].Id__IM_ItemId;
                        MySqlCommand cmd = new MySqlCommand(sqc1, cn);
                        cmd.ExecuteNonQuery();
                    }                   
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stores the barcode text in IM_Extra5 of item ItemId. A null barcode is written as an
        /// empty string, which clears the field. If no item has that id, no row changes and no
        /// error is raised.
        /// </summary>
        public void Update_Item_Barcode(Int64 ItemId  , string strBarcode)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sqc1 = " UPdate items Set IM_Extra5 = @Barcode";
                    sqc1 = sqc1 + "  where IM_ItemId=" + ItemId;
                MySqlCommand cmd = new MySqlCommand(sqc1, cn);
                cmd.Parameters.AddWithValue("@Barcode", strBarcode ?? "");
                cmd.ExecuteNonQuery();                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        /// <summary>
        /// Saves each item's sale rate 1 into rate_list for an account chosen by the ItemRateType
        /// key in the "SalesInvoiceNew" section of the company INI file. A missing key defaults to
        /// "1", which does nothing. Type "2" uses the customer id, "4" the agent id and "5" the
        /// rate list id. Any other value leaves accId at 0, which also does nothing. For each item
        /// with a positive rate, an existing row for that account and item is updated; if there is
        /// none, a new RateList is saved through ObjRateListDL.
        /// </summary>
        public void Update_CustomerWise_Item_Rate(ref List<Item> ObjItem,BaseInvoice ObjInvoice)
        {
            try
            {
                 Int64 accId = 0;
                  string RateType = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                  if (RateType == "1")
                  {
                      return;
                  }

                  if (RateType == "2")// for customer
                  {
                      accId = ObjInvoice.CustomerId__IM_CustId;
                  }
                  else if (RateType == "4")//for agent
                  {
                      accId = ObjInvoice.AgentId__IM_AgentId;
                  }
                  else if (RateType == "5")// for rateList
                  {
                      accId = ObjInvoice.RateListId__IM_RateListId;
                  }

                  // An invoice whose chosen id is 0, such as one with no agent under type "4",
                  // skips the loop entirely.
                  if (accId > 0)
                  {
                      for (int i = 0; i < ObjItem.Count; i++)
                      {
                          if (ObjItem[i].SaleRate1__IM_SRate1 > 0)
                          {
                              cn = objCmp.ConnectForReader(0);
                              string sql = "select count(*) from rate_list where R_CustId = " + accId
                                  + " and R_ItemId = " + ObjItem[i].Id__IM_ItemId;
                              MySqlCommand cmd = new MySqlCommand(sql, cn);
                              // ExecuteScalar returns the count, which ToString and int.Parse turn
                              // into an int. A count above 1 means there are several rows, and the
                              // UPDATE below changes all of them.
                              int getVal = int.Parse(cmd.ExecuteScalar().ToString());
                              if (getVal > 0)
                              {
                                  MySqlCommand cmd1 = new MySqlCommand("UPdate rate_list Set R_Rate=" + ObjItem[i].SaleRate1__IM_SRate1 + " where R_ItemId=" + ObjItem[i].Id__IM_ItemId + " and R_CustId = " + accId, cn);
                                  cmd1.ExecuteNonQuery();
                              }
                              else
                              {
                                  RateList ORate = new RateList();
                                  ORate.CustId__R_CustId = accId;
                                  ORate.ItemId__R_ItemId = ObjItem[i].Id__IM_ItemId;
                                  ORate.Rate__R_Rate = ObjItem[i].SaleRate1__IM_SRate1;
                                  ORate.SaveFlag = "New";
                                  // Example: account 9, item 40 and rate 55 with no existing row
                                  // give one new RateList holding those three values, marked "New"
                                  // for the save.
                                  int ik = ObjRateListDL.Save(ORate);
                              }
                          }
                      }
                  }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like the two-argument overload, but the caller passes RateType instead of it being
        /// read from the INI file. The values have the same meanings: "1" or an unknown value does
        /// nothing, and "2", "4" and "5" pick the customer, agent or rate list id.
        /// </summary>
        public void Update_CustomerWise_Item_Rate(ref List<Item> ObjItem, BaseInvoice ObjInvoice,string RateType)
        {
            try
            {
                Int64 accId = 0;                 
                  if (RateType == "1")
                  {
                      return;
                  }

                  if (RateType == "2")// for customer
                  {
                      accId = ObjInvoice.CustomerId__IM_CustId;
                  }
                  else if (RateType == "4")//for agent
                  {
                      accId = ObjInvoice.AgentId__IM_AgentId;
                  }
                  else if (RateType == "5")// for rateList
                  {
                      accId = ObjInvoice.RateListId__IM_RateListId;
                  }

                  if (accId > 0)
                  {
                      for (int i = 0; i < ObjItem.Count; i++)
                      {
                          if (ObjItem[i].SaleRate1__IM_SRate1 > 0)
                          {
                              cn = objCmp.ConnectForReader(0);
                              string sql = "select count(*) from rate_list where R_CustId = " + accId
                                  + " and R_ItemId = " + ObjItem[i].Id__IM_ItemId;
                              MySqlCommand cmd = new MySqlCommand(sql, cn);
                              int getVal = int.Parse(cmd.ExecuteScalar().ToString());
                              if (getVal > 0)
                              {
                                  MySqlCommand cmd1 = new MySqlCommand("UPdate rate_list Set R_Rate=" + ObjItem[i].SaleRate1__IM_SRate1 + " where R_ItemId=" + ObjItem[i].Id__IM_ItemId + " and R_CustId = " + accId, cn);
                                  cmd1.ExecuteNonQuery();
                              }
                              else
                              {
                                  RateList ORate = new RateList();
                                  ORate.CustId__R_CustId = accId;
                                  ORate.ItemId__R_ItemId = ObjItem[i].Id__IM_ItemId;
                                  ORate.Rate__R_Rate = ObjItem[i].SaleRate1__IM_SRate1;
                                  ORate.SaveFlag = "New";
                                  int ik = ObjRateListDL.Save(ORate);
                              }
                          }
                      }
                  }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns AM_AccName for account ID, or an empty string if no such account exists, or null
        /// if the query throws. Callers must therefore handle both empty and null. Only the first
        /// row is read.
        /// </summary>
        public string GetAgentName(Int64 ID)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("select AM_AccName from account_master where AM_AccId=" + ID, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                string agentName = "";
                if (dr.HasRows)
                {
                    dr.Read();
                    agentName = dr["AM_AccName"].ToString();
                }
                dr.Close();
                return agentName;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns AD_City from account_detail for account ID. It takes the first row if there are
        /// several, returns an empty string if there are none, and returns null if the query
        /// throws.
        /// </summary>
        public string GetCity(Int64 ID)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("Select AD_City from  account_detail where AD_AccId=" + ID, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                string strcity = "";
                if (dr.HasRows)
                {
                    dr.Read();
                    strcity = dr["AD_City"].ToString();
                }
                dr.Close();
                return strcity;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }        
    }
}

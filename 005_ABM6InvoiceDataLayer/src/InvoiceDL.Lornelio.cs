/*
 * Reads order, challan and account rows from MySQL for invoice entry and maps selected columns
 * onto Invoice or Account objects. Each method opens a reader connection through objCmp into the
 * shared cn field, builds its SQL with named parameters, copies each row into a new object and
 * returns the result. Several queries add a row by id on top of the normal filter, so that a given
 * order or challan can appear even when it would otherwise be filtered out. On any exception every
 * method shows the message in a dialog, writes it to the exception log and returns null, or 0 for
 * the flag counter, instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using LorraTor;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns the customer's orders for the given prefix that are not cleared, plus any order
        /// that has an uncleared challan for this customer, sorted by invoice number.
        /// </summary>
        public List<ABM6_Invoice.Defination.Invoice> ReadOANoforLornelio(long CustId, long OrderId, string Prefix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Invoice.Defination.Invoice> list = new List<ABM6_Invoice.Defination.Invoice>();

                String sql = "";

                // AND binds tighter than OR in MySQL, so the IN branch alone is enough for a row
                // to be returned, whatever its prefix or cleared state.
                sql = "   SELECT *" +
                      " from order_master" +
                      " where" +
                      " IM_CustId = @CustId" +
                      " and IM_Prefix = @Prefix" +
                      " and IM_Cleared != 'T' or " +
                      "     IM_Id in (select IM_OrderId from challan_master where IM_CustId = @CustId and IM_Cleared != 'T') ";
                
                // With a positive OrderId, that order row is returned even if it is cleared or
                // belongs to another customer or prefix; with 0 the clause is left out.
                if (OrderId > 0)
                {
                    sql += "  or im_id = @OrderId";
                }

                sql += " Order By IM_InvoiceNo ";
               
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@CustId", CustId);
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                cmd.Parameters.AddWithValue("@OrderId", OrderId);
                // The using statement covers the whole while loop, so the reader is closed after
                // the last row is mapped or when an exception is thrown.
                using (MySqlDataReader dr = cmd.ExecuteReader())

                while (dr.Read())
                {
                    ABM6_Invoice.Defination.Invoice objinvoice = new ABM6_Invoice.Defination.Invoice();
                    objinvoice.Id__IM_Id = long.Parse(dr["IM_ID"].ToString());
                    objinvoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    objinvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objinvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objinvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    objinvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    // A NULL column comes back as DBNull, whose ToString() is empty, so the
                    // empty-string check is what skips missing dates and leaves the property at
                    // its default.
                    if ((dr["IM_OrderDate"] != null) && (dr["IM_OrderDate"].ToString() != ""))
                    {
                        objinvoice.OrderDate__IM_OrderDate = System.Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    {
                        objinvoice.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    // A NULL or non-numeric IM_PymtDays makes int.Parse throw, and the catch below
                    // then returns null for the whole list instead of a partial one.
                    objinvoice.PymtDays__IM_PymtDays = int.Parse(dr["IM_PymtDays"].ToString());
                    objinvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();

                    list.Add(objinvoice);
                }
                return list;
            }
            catch (Exception dataException)
            {
                // Builds the log text from the class name, method name, exception message and
                // source, then shows it, logs it and returns null so callers must check for null.
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + dataException.Message + " Source : " + dataException.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }

        }


        /// <summary>
        /// Loads one order by id, matched against the customer as well, and also copies the
        /// transport name, which the list reader above does not read.
        /// </summary>
        public ABM6_Invoice.Defination.Invoice ReadOANoWithDataforLornelio(long CustId, long id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                String sql = "";

                sql = "SELECT * FROM order_master where IM_CustId = @CustId and im_id = @Id ";
  
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@CustId", CustId);
                cmd.Parameters.AddWithValue("@Id", id);
                // The object is created before reading, so an id with no matching row returns an
                // Invoice with default values rather than null; if several rows matched, the last
                // one would overwrite the others.
                ABM6_Invoice.Defination.Invoice objinvoice = new ABM6_Invoice.Defination.Invoice();
                using (MySqlDataReader dr = cmd.ExecuteReader())

                while (dr.Read())
                {
                    objinvoice.Id__IM_Id = long.Parse(dr["IM_ID"].ToString());
                    objinvoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    objinvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objinvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objinvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    objinvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    if ((dr["IM_OrderDate"] != null) && (dr["IM_OrderDate"].ToString() != ""))
                    {
                        objinvoice.OrderDate__IM_OrderDate = System.Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    {
                        objinvoice.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objinvoice.PymtDays__IM_PymtDays = int.Parse(dr["IM_PymtDays"].ToString());
                    objinvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    objinvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                }
                return objinvoice;
            }
            catch (Exception dataException)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + dataException.Message + " Source : " + dataException.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }

        }
        /// <summary>
        /// Returns the uncleared challans of order Id for the customer, each joined to its total of
        /// positive piece counts.
        /// </summary>
        public List<ABM6_Invoice.Defination.Invoice> ReadGPforLornelio(long Id, long CustId, long challanid, long EditOrderId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Invoice.Defination.Invoice> list = new List<ABM6_Invoice.Defination.Invoice>();
                String sql = "";
                sql = " select * from ";
                sql += " ( select * from challan_master " + 
                        " where IM_OrderId = @Id and IM_CustId = @CustId and IM_Cleared != 'T'  ";
                // Only when Id equals EditOrderId and challanid is positive is that challan added
                // by id; because of OR precedence it is then included whatever its order, customer
                // or cleared state.
                if (Id == EditOrderId)
                {
                    if (challanid > 0)
                    {
                        sql += " OR IM_ID = @ChallanId";
                    }
                }
                // The inner join drops any challan with no transaction rows having it_pcs above 0.
                // For example, pieces 5, 0 and -2 give pcs 5, while a challan whose only rows have
                // 0 pieces is not returned. The pcs sum itself is not copied into the Invoice.
                sql += " )A join " 
                    + " ( select sum(it_pcs) pcs,IT_Id from challan_transaction where it_pcs > 0 group by It_Id) B  ";
                sql += "  on A.IM_Id = B.IT_Id ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@CustId", CustId);
                cmd.Parameters.AddWithValue("@ChallanId", challanid);
                using (MySqlDataReader dr = cmd.ExecuteReader())
                while (dr.Read())
                {
                    ABM6_Invoice.Defination.Invoice oinvoice = new ABM6_Invoice.Defination.Invoice();
                    oinvoice.Id__IM_Id = long.Parse(dr["IM_ID"].ToString());
                    oinvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    oinvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    oinvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    oinvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    oinvoice.OrderId__IM_OrderId = long.Parse(dr["IM_OrderId"].ToString());

                    if ((dr["IM_OrderDate"] != null) && (dr["IM_OrderDate"].ToString() != ""))
                    {
                        oinvoice.OrderDate__IM_OrderDate = System.Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    {
                        oinvoice.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    list.Add(oinvoice);
                }
                return list;
            }
            catch (Exception dataException)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + dataException.Message + " Source : " + dataException.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the customer's uncleared challans that have no order (IM_OrderId 0) and a
        /// non-zero bill amount, adjusting the filter by Editchallanid.
        /// </summary>
        public List<ABM6_Invoice.Defination.Invoice> ReadGPforLornelioWithoutOrder(long CustId, long ChallanId, long Editchallanid)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Invoice.Defination.Invoice> list = new List<ABM6_Invoice.Defination.Invoice>();
                String sql = "";

                sql = "SELECT * FROM challan_master where IM_OrderId = 0  " +
                       " and IM_CustId = @CustId  and IM_Cleared != 'T' and im_billamt != 0  ";

                // When ChallanId equals Editchallanid the AND narrows the result to that one
                // challan, and only if it also meets the other conditions. For example, ChallanId
                // 3 with Editchallanid 7 keeps all matching challans and adds challan 7 through
                // OR. ChallanId is only compared here and is never sent as a parameter.
                if (Editchallanid > 0)
                {
                    if (ChallanId == Editchallanid)
                    {
                        sql += "   and IM_ID = @EditChallanId";
                    }
                    else
                    {
                        sql += "   OR IM_ID = @EditChallanId";
                    }
                }
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@CustId", CustId);
                cmd.Parameters.AddWithValue("@EditChallanId", Editchallanid);
                using (MySqlDataReader dr = cmd.ExecuteReader())
                while (dr.Read())
                {
                    // Unlike ReadGPforLornelio, the suffix is not copied, so Suffix__IM_Suffix
                    // keeps its default.
                    ABM6_Invoice.Defination.Invoice oinvoice = new ABM6_Invoice.Defination.Invoice();
                    oinvoice.Id__IM_Id = long.Parse(dr["IM_ID"].ToString());
                    oinvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    oinvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    oinvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    oinvoice.OrderId__IM_OrderId = long.Parse(dr["IM_OrderId"].ToString());

                    if ((dr["IM_OrderDate"] != null) && (dr["IM_OrderDate"].ToString() != ""))
                    {
                        oinvoice.OrderDate__IM_OrderDate = System.Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    {
                        oinvoice.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    list.Add(oinvoice);
                }
                return list;
            }
            catch (Exception dataException)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + dataException.Message + " Source : " + dataException.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }

        }
        /// <summary>
        /// Lists the accounts set up in account_detail for a tax type and invoice type, returning
        /// only the account id and its name from account_master.
        /// </summary>
        public List<ABM6_Account.Account> ReadSaleacforLornelio(long TaxId, long InvId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Account.Account> accList = new List<ABM6_Account.Account>();
                String sql = "";

                // The comma join with the WHERE equality acts as an inner join, so detail rows
                // whose account id has no master row are not returned.
                sql = "select AD.*,  AM.AM_ACCName AccName " +
                      "from  account_detail AD ,account_master AM " +
                      "where AD.AD_AccId = AM.AM_Accid " +
                      "and AD.AD_TaxTypeId = @TaxId " +
                      "and AD.AD_InvTypeId = @InvId";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@TaxId", TaxId);
                cmd.Parameters.AddWithValue("@InvId", InvId);
                using (MySqlDataReader dr = cmd.ExecuteReader())
                while (dr.Read())
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();

                    objAccount.Id__AM_AccId = long.Parse(dr["AD_AccId"].ToString());
                    objAccount.Name__AM_AccName = dr["AccName"].ToString();

                    accList.Add(objAccount);
                }
                return accList;
            }
            catch (Exception dataException)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + dataException.Message + " Source : " + dataException.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns one more than the highest IT_flag among the invoice transactions of the given
        /// order. No rows give 1, a highest flag of 3 gives 4, and any exception gives 0.
        /// </summary>
        public int GetTotalSRFlagForLornelio(long id)
        {
            try
            {
                // Unlike the other methods this passes 1 to ConnectForReader.
                cn = objCmp.ConnectForReader(1);

                string sqlselect = "select  max(IT_flag) TotalFlag from invoice_transaction  WHERE IT_ORDERID = @Id GROUP BY IT_ORDERID ";
                MySqlCommand cmd = new MySqlCommand(sqlselect, cn);
                cmd.Parameters.AddWithValue("@Id", id);
                // This reader is not in a using block, so it is only closed by dr.Close() on the
                // normal path.
                MySqlDataReader dr = cmd.ExecuteReader();

                int totflag = 0;
                if (dr.HasRows)
                {
                    dr.Read();
                    // Convert.ToInt16 throws on an empty string, so a NULL maximum goes to the
                    // catch, and the method returns 0 rather than 1.
                    totflag = Convert.ToInt16(dr["TotalFlag"].ToString());
                }
                totflag++;
                dr.Close();
                return totflag;
            }
            catch (Exception exc)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // 0 is never produced on the normal path, since the counter is always incremented
                // at least once, so callers can tell a failure apart from a valid result.
                return 0;
            }
        }

    }
}

/*
 * Reads challan and order data from MySQL for the challan screens and packs the results into
 * existing entity fields rather than dedicated ones. ReadChallanNo loads a customer's uncleared
 * challans and, for each one, runs two aggregate queries on connection slot 1 to fill line count,
 * total pieces and pieces already invoiced. ReadItem_Rate_Itemwise works out, for one item on one
 * order, the ordered quantity, the rate, the quantity already placed on challans and what is left.
 * Both methods show any exception in a message box, log it and return null, so callers must handle
 * null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using ABM6_Item;
using ABM6_Challan.Defination;


namespace ABM6_Challan.DataLayer
{

    public partial class ChallanDL
    {
    
        #region ReadChallanNo

        /// <summary>
        /// Returns challans for CustId whose IM_Cleared is not 'T', ordered by IM_Id; an empty list
        /// means none qualify.
        /// </summary>
        public List<Challan > ReadChallanNo(long CustId)
        {
            try
            {
                List<Challan > oList = new List<Challan >();
                cn = objCmp.ConnectForReader(0);


                String iWhere = "";
                iWhere = " select * from challan_master where IM_CustId = " + CustId + "  and IM_Cleared != 'T' ORDER BY IM_Id ";


                MySqlCommand cmd = new MySqlCommand(iWhere, cn);
                MySqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    Challan objChallan = new Challan();
                    objChallan.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    objChallan.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();
                    if (reader["IM_Date"] != null && reader["IM_Date"].ToString() != "")
                    {
                        objChallan.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                    }

                    // cn is reassigned here, but the outer reader keeps reading from the
                    // connection it was created on, so the per-challan queries use slot 1 while
                    // slot 0 stays busy.
                    cn = objCmp.ConnectForReader(1);

                    // Without GROUP BY this aggregate yields one row even for a challan with no
                    // lines: count 0 and a NULL sum, which the empty-string check below skips.
                    iWhere = "select count(*) items, sum(IT_Pcs) Qty from challan_transaction where IT_Id = " + objChallan.Id__IM_Id;
                    MySqlCommand cmd1 = new MySqlCommand(iWhere, cn);
                    MySqlDataReader reader1 = cmd1.ExecuteReader();
                    if (reader1.HasRows)
                    {
                        reader1.Read();

                        if (reader1["Qty"].ToString() != "" && reader1["Qty"].ToString() != "")
                        {
                            // Pcs__IT_Pcs carries the challan's total pieces, not a single line's
                            // pieces.
                            objChallan.ChallanTran.Pcs__IT_Pcs = Convert.ToDouble(reader1["Qty"].ToString());
                        }
                        // SrNo__IT_SrNo carries the number of transaction lines on the challan.
                        objChallan.ChallanTran.SrNo__IT_SrNo  = int.Parse(reader1["items"].ToString());

                    }
                    reader1.Close();


                    cn = objCmp.ConnectForReader(1);
                    // Totals pieces over every invoice linked to this challan, so a challan billed
                    // by two invoices of 3 and 5 pieces gets InvQty 8.
                    iWhere = "select sum(IT_Pcs) InvQty from invoice_transaction  where  IT_Id in (select IM_Id from invoice_master  where IM_ChallanId = " + objChallan.Id__IM_Id + ")";
                    MySqlCommand cmd2 = new MySqlCommand(iWhere, cn);
                    MySqlDataReader reader2 = cmd2.ExecuteReader();
                    if (reader2.HasRows)
                    {
                        reader2.Read();

                        if (reader2["InvQty"] != null   && reader2["InvQty"].ToString() != "")
                        {


                            objChallan.ChallanTran.InvQty__IT_InvQty = Convert.ToDouble(reader2["InvQty"].ToString());


                            

                        }


                    }
                    reader2.Close();

                    oList.Add(objChallan);
                }
                reader.Close();
                return oList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion


        #region ReadItem_Rate_Itemwise

        /// <summary>
        /// Reuses Item sale-rate fields as carriers: SRate4 ordered quantity, SRate1 rate, SRate3
        /// quantity already on challans, SRate2 remaining quantity.
        /// </summary>
        public Item   ReadItem_Rate_Itemwise(long OrderId ,long ItemId)
        {
            try
            {
                Item objItem = new Item();
                String iWhere = "";
                cn = objCmp.ConnectForReader(0);
                // IT_Rate is read beside an aggregate with no GROUP BY, so one order line's rate
                // is returned when the item appears on several lines.
                iWhere = "select  sum(IT_Pcs) Qty,IT_Rate Rate from  order_transaction where IT_Id = " + OrderId  + " and IT_ItemId = " + ItemId ;

                MySqlCommand cmd = new MySqlCommand(iWhere, cn);
                MySqlDataReader reader = cmd.ExecuteReader();


                if (reader.HasRows)
                {
                    reader.Read();

                    if (reader["Qty"].ToString() != "" && reader["Qty"].ToString() != "")
                    {
                        objItem.SaleRate4__IM_SRate4 = Convert.ToDouble(reader["Qty"].ToString());
                    }

                    if (reader["Rate"].ToString() != "" && reader["Rate"].ToString() != "")
                    {
                        objItem.SaleRate1__IM_SRate1 = Convert.ToDouble(reader["Rate"].ToString());
                    }

                }


                reader.Close();

                #region Linked Sale

                cn = objCmp.ConnectForReader(0);
                // Sums pieces of this item on every challan raised against the order, giving the
                // quantity already dispatched.
                iWhere = "select sum(IT_Pcs) InvQty from challan_transaction  where IT_ItemId = " + ItemId  + " and IT_Id in (select IM_Id from challan_master where IM_OrderId = " + OrderId  + ")";
                MySqlCommand cmd1 = new MySqlCommand(iWhere, cn);
                MySqlDataReader reader1 = cmd1.ExecuteReader();

                if (reader1.HasRows)
                {
                    reader1.Read();

                    if (reader1["InvQty"] != null   && reader1["InvQty"].ToString() != "")
                    {
                        objItem.SaleRate3__IM_SRate3 = Convert.ToDouble(reader1["InvQty"].ToString());
                    }

                }

                

                // Remaining = ordered minus challaned, e.g. 10 ordered and 4 on challans gives 6;
                // when either sum is NULL its field keeps the value the new Item started with.
                objItem.SaleRate2__IM_SRate2 = objItem.SaleRate4__IM_SRate4 - objItem.SaleRate3__IM_SRate3;


                reader1.Close();
                #endregion

                return objItem;
            }
            catch (Exception ex)
            {
                // Exceptions are reported to the user and the log, then null is returned instead
                // of a partial Item.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

    }
}

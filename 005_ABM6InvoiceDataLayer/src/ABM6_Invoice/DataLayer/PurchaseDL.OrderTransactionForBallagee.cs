/*
 * Reads the lines of one order from order_transaction, with their item names, and sets each line
 * against the pieces already booked for the same order on purchase invoices and purchase challans,
 * matched by serial number. The first method lists lines that still have quantity outstanding; the
 * second rebuilds the lines of an existing invoice, given by EditId, for editing. Both build one
 * SQL string, open a reader through objCmp.ConnectForReader(0) and map each result row into a
 * PurchaseTransaction. On any exception they show and log the message and return null instead of a
 * list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using System.Reflection;
using LorraTor;
using ABM6_Voucher;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL 
    {
        /// <summary>
        /// Returns the lines of order Id that are not manually cleared and not yet fully covered,
        /// where covered means invoice pieces plus challan pieces. An empty list means every line
        /// is covered or there are no lines; null means an error occurred.
        /// </summary>
        public List<PurchaseTransaction> Read_OrderTransactionForBallagee(Int64 Id)
        {
            try
            {

                List<PurchaseTransaction> Array = new List<PurchaseTransaction>();
                {
                    cn = objCmp.ConnectForReader(0);

                    string sql = "";

                    // OT1 is the order's lines with their item name, leaving out lines whose
                    // IT_ManualCleared is 'T'. IT sums invoiced pieces from purchase_transaction
                    // rows with no challan (IT_Challanid = 0), and CT sums challan pieces whose
                    // it_flag is 0. Both sums are grouped per serial number and item, and the left
                    // joins leave them NULL for lines with nothing booked.
                    sql = sql + @"   select * from (SELECT OT.*,I.IM_ItemName ItemName FROM " +
                    " order_transaction OT , items I where OT.IT_ItemId = I.IM_ItemId  and OT.IT_ID = " + Id +
                    " and OT.IT_ManualCleared != 'T')OT1 LEFT JOIN " +
                    " (SELECT IT_ID, IT_OrderId ,IT_SRNO,SUM(IT_PCS) InvQty FROM purchase_transaction where It_OrderId = " + Id + " and IT_Challanid =0 " +
                    "   group by IT_SRNO,IT_ITEMID )IT on OT1.IT_ID = IT.IT_OrderId  and OT1.IT_SRNO = IT.IT_SRNO " +
                    "   LEFT JOIN (SELECT SUM(IT_PCS) ChallanQty,it_flag ,IT_OrderID,IT_ID CTID, IT_CHALLANID CTCHALLANID ,IT_SRNO,IT_CLEARED from purchasechallan_transaction where IT_OrderId = " + Id + "  group by IT_SRNO,IT_ITEMID) CT  " +
                    "  ON OT1.IT_ID = CT.IT_OrderID  and OT1.IT_SRNO = CT.IT_SRNO and CT.it_flag =0";

                    MySqlCommand mySqlCommand = new MySqlCommand(sql, cn);
                    MySqlDataReader reader = mySqlCommand.ExecuteReader();
                    while (reader.Read())
                    {
                        // The counters are declared inside the loop, so a NULL sum from a left
                        // join counts as zero rather than carrying over the previous row's value.
                        double Qty = 0;
                        double InvQty = 0;
                        double ChallanQty = 0;
                        double Value = 0;
                        PurchaseTransaction row = new PurchaseTransaction();

                        // A NULL column reads as DBNull, whose ToString() is empty, so the
                        // empty-string test is what skips missing values and leaves the property
                        // as the new object sets it.
                        if (reader["It_Id"] != null && reader["It_Id"].ToString() != "")
                        {
                            row.Id__IT_Id = Convert.ToInt64(reader["It_Id"].ToString());
                        }

                        if (reader["IT_ItemId"] != null && reader["IT_ItemId"].ToString() != "")
                        {
                            row.ItemId__IT_ItemId = Convert.ToInt32(reader["IT_ItemId"].ToString());
                        }

                        row.ItemName = reader["ItemName"].ToString();

                        if (reader["IT_Rate"] != null && reader["IT_Rate"].ToString() != "")
                        {
                            row.Rate__IT_Rate = Convert.ToDouble(reader["IT_Rate"].ToString());
                        }
                        if (reader["IT_SubTotal"] != null && reader["IT_SubTotal"].ToString() != "")
                        {
                            row.SubTotal__IT_SubTotal = Convert.ToDouble(reader["IT_SubTotal"].ToString());

                        }
                        row.Desc2__IT_Desc2 = reader["IT_Desc2"].ToString();
                        row.Desc3__IT_Desc3 = reader["IT_Desc3"].ToString();
                        // int.Parse has no empty check here, so a missing or non-numeric IT_SRNo
                        // throws, and the whole call ends in the catch and returns null.
                        row.SrNo__IT_SrNo = int.Parse(reader["IT_SRNo"].ToString());
                        row.Remark1__IT_Remark1 = reader["IT_Remark1"].ToString();
                        row.Remark3__IT_Remark3 = reader["IT_Remark3"].ToString();
                        
                        if (reader["InvQty"] != null && reader["InvQty"].ToString() != "")
                        {
                            InvQty = Convert.ToDouble(reader["InvQty"].ToString());
                        }
                        if (reader["ChallanQty"] != null && reader["ChallanQty"].ToString() != "")
                        {
                            ChallanQty = Convert.ToDouble(reader["ChallanQty"].ToString());
                        }
                        
                            
                            // Value is the quantity already booked on invoices and challans
                            // together.
                            Value = InvQty + ChallanQty ;
                        
                        // When nothing is booked, Mtrs keeps whatever value the new object starts
                        // with.
                        if (Value != 0)
                        {
                            row.Mtrs__IT_Mtrs = Value;
                        }

                        if (reader["IT_Pcs"] != null && reader["IT_Pcs"].ToString() != "")
                        {
                            Qty = Convert.ToDouble(reader["IT_Pcs"].ToString());

                            row.Pcs__IT_Pcs = Qty;
                        }

                        // PTR holds what is still outstanding. For example, 10 ordered pieces with
                        // 4 invoiced and 3 on challans give Mtrs 7 and PTR 3.
                        row.PTR__IT_PTR = Qty - Value;

                        row.Extra2__IT_Extra2 = "0";

                        // A line is kept only when booked is below ordered, or when both are zero.
                        // With 10 ordered, 7 booked keeps it, while 10 or 12 booked drops it.
                        if (row.Mtrs__IT_Mtrs <= row.Pcs__IT_Pcs)
                        {
                            if (!(row.Mtrs__IT_Mtrs == row.Pcs__IT_Pcs && row.Pcs__IT_Pcs!=0))
                            {
                                Array.Add(row);
                            }
                        }
                    }

                    reader.Close();

                    return Array;
                }
            }
            catch (Exception err)
            {
                // The message carries the class and method names with the exception text and
                // source. It is shown to the user and written to the exception log, and null is
                // returned, so callers must check for null as well as for an empty list.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name +"()  :   " + err.Message + " Source : " + err.Source;                
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Returns the lines of order Id as they stand for editing invoice EditId, with the
        /// quantities split between that invoice and the order's other bookings. Rows are added
        /// only when EditId is positive, so for zero or a negative EditId the list is always empty;
        /// null is returned on error.
        /// </summary>
        public List<PurchaseTransaction> Read_OrderTransactionForBallageeEdit(Int64 Id,Int64 EditId)
        {
            try
            {

                List<PurchaseTransaction> Array = new List<PurchaseTransaction>();
                {
                    cn = objCmp.ConnectForReader(0);

                    string sql = "";

                    // Unlike the first method, OT1 keeps manually cleared lines. IT also returns
                    // the invoice row's id as InvId and its it_extra1 as InvManualCleared.
                    sql = sql + @"   select * from (SELECT OT.*,I.IM_ItemName ItemName FROM " +
                    " order_transaction OT , items I where OT.IT_ItemId = I.IM_ItemId  and OT.IT_ID = " + Id + ")OT1 LEFT JOIN " +
                    "      (SELECT IT_ID InvId, IT_OrderId ,IT_SRNO,SUM(IT_PCS) InvQty,it_extra1 InvManualCleared  FROM purchase_transaction where It_OrderId = " + Id + " and IT_Challanid =0 ";
                    // With a positive EditId, IT is narrowed to the invoice being edited, so
                    // InvQty holds only that invoice's pieces.
                    if (EditId > 0)
                    {
                        sql = sql + "AND IT_ID = " + EditId + " ";
                    }

                    // CT has no it_flag condition here, so every challan row of the order is
                    // summed.
                    sql = sql + "   group by IT_SRNO,IT_ITEMID )IT on OT1.IT_ID = IT.IT_OrderId  and OT1.IT_SRNO = IT.IT_SRNO " +
                    "   LEFT JOIN (SELECT SUM(IT_PCS) ChallanQty ,IT_OrderID,IT_ID CTID, IT_CHALLANID CTCHALLANID " +
                    ",IT_SRNO,IT_CLEARED , group_concat(it_extra1) chnManualClear  from purchasechallan_transaction where IT_OrderId = " + Id + " ";

                    sql = sql + " group by IT_SRNO,IT_ITEMID) CT  " +
                    "  ON OT1.IT_ID = CT.IT_OrderID  and OT1.IT_SRNO = CT.IT_SRNO ";
                    sql = sql + " LEFT JOIN " +
                    " (SELECT IT_ID , IT_OrderId ,IT_SRNO,SUM(IT_PCS) AllInvQty ,IT_ITEMID " +
                    "   FROM purchase_transaction where It_OrderId = " + Id + "  and it_challanid = 0 ";
                    // IT1 mirrors IT: with a positive EditId it sums every other no-challan
                    // invoice row of the order, limited to IT_FLAG 0 and IT_EXTRA2 0. It is also
                    // matched on item id as well as serial number.
                    if (EditId > 0)
                    {
                        sql = sql + "AND IT_ID != " + EditId + " ";
                    }
                    sql = sql + "  AND IT_FLAG = 0 AND IT_EXTRA2 = 0 " +
                   "   group by IT_SRNO,IT_ITEMID )IT1 on OT1.IT_ID = IT1.IT_OrderId  and OT1.IT_SRNO = IT1.IT_SRNO " +
                   " and OT1.IT_ITEMID = IT1.IT_ITEMID  ";

                    MySqlCommand mySqlCommand = new MySqlCommand(sql, cn);
                    MySqlDataReader reader = mySqlCommand.ExecuteReader();
                    while (reader.Read())
                    {
                        double Qty = 0;
                        double InvQty = 0;
                        double ChallanQty = 0;
                        double AllInvQty = 0;
                        double Value = 0;
                        long InvId = 0;
                        PurchaseTransaction row = new PurchaseTransaction();

                        if (reader["It_Id"] != null && reader["It_Id"].ToString() != "")
                        {
                            row.Id__IT_Id = Convert.ToInt64(reader["It_Id"].ToString());
                        }

                        if (reader["IT_ItemId"] != null && reader["IT_ItemId"].ToString() != "")
                        {
                            row.ItemId__IT_ItemId = Convert.ToInt32(reader["IT_ItemId"].ToString());
                        }

                        row.ItemName = reader["ItemName"].ToString();

                        if (reader["IT_Rate"] != null && reader["IT_Rate"].ToString() != "")
                        {
                            row.Rate__IT_Rate = Convert.ToDouble(reader["IT_Rate"].ToString());
                        }
                        if (reader["IT_SubTotal"] != null && reader["IT_SubTotal"].ToString() != "")
                        {
                            row.SubTotal__IT_SubTotal = Convert.ToDouble(reader["IT_SubTotal"].ToString());
                        }
                        row.Desc2__IT_Desc2 = reader["IT_Desc2"].ToString();
                        row.Desc3__IT_Desc3 = reader["IT_Desc3"].ToString();
                        row.SrNo__IT_SrNo = int.Parse(reader["IT_SRNo"].ToString());
                        row.Remark1__IT_Remark1 = reader["IT_Remark1"].ToString();
                        row.Remark3__IT_Remark3 =  reader["IT_Remark3"].ToString();

                        if (reader["InvQty"] != null && reader["InvQty"].ToString() != "")
                        {
                            InvQty = Convert.ToDouble(reader["InvQty"].ToString());
                        }

                        if (reader["IT_Pcs"] != null && reader["IT_Pcs"].ToString() != "")
                        {
                            Qty = Convert.ToDouble(reader["IT_Pcs"].ToString());
                            row.Pcs__IT_Pcs = Qty;
                        }

                        if (reader["AllInvQty"] != null && reader["AllInvQty"].ToString() != "")
                        {
                            AllInvQty = Convert.ToDouble(reader["AllInvQty"].ToString());
                        }

                        // SaveFlag is read from the row just created, so which branch runs depends
                        // only on how PurchaseTransaction initialises it.
                        if (row.SaveFlag == "New")
                        {
                            // For a new line, Mtrs is what the order still leaves after this
                            // invoice; for example, 10 ordered and 3 invoiced give 7.
                            Value = Qty - InvQty;
                            row.Mtrs__IT_Mtrs = Value;
                        }
                        else
                        {
                            // ChallanQty is read only in this branch.
                            if (reader["ChallanQty"] != null && reader["ChallanQty"].ToString() != "")
                            {
                                ChallanQty = Convert.ToDouble(reader["ChallanQty"].ToString());
                            }

                            // Mtrs becomes the quantity booked outside the edited invoice, and PTR
                            // becomes the edited invoice's own quantity. With 2 on challans, 4 on
                            // other invoices and 3 on this one, Mtrs is 6 and PTR is 3.
                            row.Mtrs__IT_Mtrs = ChallanQty + AllInvQty;
                            row.PTR__IT_PTR = InvQty;
                        }

                        if (reader["IT_Flag"] != null && reader["IT_Flag"].ToString() != "")
                        {
                            row.Flag__IT_Flag = Convert.ToInt16(reader["IT_Flag"].ToString());
                        }

                        row.Extra2__IT_Extra2 = "0";

                        // ManualClear comes from the order line and Extra1 from the edited invoice
                        // row's it_extra1. Neither has an empty check, so a NULL becomes an empty
                        // string.
                        row.ManualClear__IT_ManualCLeared = reader["IT_ManualCLeared"].ToString();
                        row.Extra1__IT_Extra1 = reader["InvManualCleared"].ToString();
                        if (reader["InvId"] != null && reader["InvId"].ToString() != "")
                        {
                            InvId = Int64.Parse(reader["InvId"].ToString());
                        }
                        // A line is kept when the edited invoice has a row for it (InvId above
                        // zero) and that row either carries pieces or the order line is manually
                        // cleared ('T').
                        if (EditId > 0)
                        {
                            if (InvId > 0 && (InvQty !=0 || row.ManualClear__IT_ManualCLeared == "T"))
                            {
                                Array.Add(row);
                            }
                        }               
                        
                    }

                    reader.Close();

                    return Array;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name +"()  :   " + err.Message + " Source : " + err.Source;                
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}

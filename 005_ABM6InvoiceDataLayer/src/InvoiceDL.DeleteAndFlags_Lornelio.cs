/*
 * Reads an invoice's line items into an Invoice object, and deletes an invoice along with the rows
 * that depend on it. DeleteInvoice_ForSoltemex first reads the order and challan ids from the
 * invoice master row, then deletes the master, transaction, voucher and reference rows, and
 * optionally the stock rows. It then recomputes per-item stock and per-account balances through
 * UpdateOPStock and UpdateOP. The order or challan ids it read beforehand decide whether
 * UpdateOrderFlagForLornelio or UpdateChallanFlagForLornelio recalculates the cleared flags from
 * the invoice and challan quantities that remain. Errors are not rethrown: each method shows the
 * message in a message box and writes it to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using LorraTor;
using MySql.Data;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ClassLibrary1;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Challan.DataLayer;




namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {


           

        #region Set Data For Reading


        /// <summary>
        /// Appends one InvoiceTransaction to ObjInvoice.InvoiceItemDetail for each
        /// invoice_transaction row whose IT_Id equals Id, in IT_SrNo order, without clearing what
        /// the list already holds. The inner join with items drops any line whose item id has no
        /// match in items. Every value goes through ToString, so a NULL in a numeric column becomes
        /// "" and its conversion throws; the catch block then ends the read, and lines added before
        /// that row stay in the list.
        /// </summary>
        public void Read_Transaction_Data_InvoiceForLornelio(ref Invoice ObjInvoice, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0L);

                string Querry = "Select IT.*,I.Im_ItemName ItemName from invoice_transaction IT , items I  ";

                Querry += " WHERE I.IM_ItemId = IT.IT_ItemId and IT.IT_Id=";
                Querry += Id;
                Querry += "   order by IT.IT_SrNo";

                MySqlCommand oCmd = new MySqlCommand(Querry, cn);
                MySqlDataReader ObjReader = oCmd.ExecuteReader();


                while (ObjReader.Read())
                {
                    InvoiceTransaction ObjInvoiceTransaction = new InvoiceTransaction();

                    ObjInvoiceTransaction.Id__IT_Id = Convert.ToInt64(ObjReader["IT_Id"].ToString());
                    ObjInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(ObjReader["IT_SrNo"].ToString());
                    ObjInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(ObjReader["IT_ItemId"].ToString());
                    ObjInvoiceTransaction.ItemName = (ObjReader["ItemName"].ToString());
                    ObjInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(ObjReader["IT_Pcs"].ToString());
                    ObjInvoiceTransaction.Packing__IT_Packing = Convert.ToDouble(ObjReader["IT_Packing"].ToString());
                    ObjInvoiceTransaction.Cut__IT_Cut = Convert.ToDouble(ObjReader["IT_Cut"].ToString());
                    ObjInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(ObjReader["IT_Mtrs"].ToString());
                    ObjInvoiceTransaction.RateType__IT_RateType = (ObjReader["IT_RateType"].ToString());
                    ObjInvoiceTransaction.StockQty__IT_StockQty = Convert.ToDouble(ObjReader["IT_StockQty"].ToString());
                    ObjInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(ObjReader["IT_InvQty"].ToString());


                    ObjInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(ObjReader["IT_Rate"].ToString());
                    ObjInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(ObjReader["IT_SubTotal"].ToString());
                    ObjInvoiceTransaction.Desc1__IT_Desc1 = (ObjReader["IT_Desc1"].ToString());
                    ObjInvoiceTransaction.Desc2__IT_Desc2 = (ObjReader["IT_Desc2"].ToString());
                    ObjInvoiceTransaction.Desc3__IT_Desc3 = (ObjReader["IT_Desc3"].ToString());
                    ObjInvoiceTransaction.Desc4__IT_Desc4 = (ObjReader["IT_Desc4"].ToString());
                    ObjInvoiceTransaction.Remark1__IT_Remark1 = (ObjReader["IT_Remark1"].ToString());
                    ObjInvoiceTransaction.Remark2__IT_Remark2 = (ObjReader["IT_Remark2"].ToString());
                    ObjInvoiceTransaction.Remark3__IT_Remark3 = (ObjReader["IT_Remark3"].ToString());
                    ObjInvoiceTransaction.Extra1__IT_Extra1 = (ObjReader["IT_Extra1"].ToString());
                    ObjInvoiceTransaction.Extra2__IT_Extra2 = (ObjReader["IT_Extra2"].ToString());
                    ObjInvoiceTransaction.Extra3__IT_Extra3 = (ObjReader["IT_Extra3"].ToString());
                    ObjInvoiceTransaction.Extra4__IT_Extra4 = (ObjReader["IT_Extra4"].ToString());
                    ObjInvoiceTransaction.StockRemarks__IT_StockRemarks = (ObjReader["IT_StockRemarks"].ToString());
                    // RefId, ChallanId and OrderId are optional links. They are converted only
                    // when the column text is not empty, so a NULL leaves the property unassigned
                    // instead of throwing.
                    if (ObjReader["IT_RefId"] != null && ObjReader["IT_RefId"].ToString() != "")
                    {
                        ObjInvoiceTransaction.RefId__IT_refId = Convert.ToInt64(ObjReader["IT_RefId"].ToString());
                    }
                    if (ObjReader["IT_ChallanId"] != null && ObjReader["IT_ChallanId"].ToString() != "")
                    {
                        ObjInvoiceTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(ObjReader["IT_ChallanId"].ToString());
                    }
                    if (ObjReader["It_OrderId"] != null && ObjReader["IT_OrderId"].ToString() != "")
                    {
                        ObjInvoiceTransaction.OrderId__IT_OrderId = Convert.ToInt64(ObjReader["IT_OrderId"].ToString());
                    }
                    ObjInvoiceTransaction.RefType__IT_RefType = (ObjReader["IT_RefType"].ToString());
                    ObjInvoiceTransaction.Cleared__IT_Cleared = (ObjReader["IT_CLeared"].ToString());
                    ObjInvoiceTransaction.ManualClear__IT_ManualCLeared = (ObjReader["IT_ManualCLeared"].ToString());
                    ObjInvoiceTransaction.DiscPer__IT_DisPer = Convert.ToDouble(ObjReader["IT_DisPer"].ToString());
                    ObjInvoiceTransaction.VatPer__IT_VatPer = Convert.ToDouble(ObjReader["IT_VatPer"].ToString());
                    ObjInvoiceTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(ObjReader["IT_AddTaxPer"].ToString());
                    ObjInvoiceTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(ObjReader["IT_DisAmt"].ToString());
                    ObjInvoiceTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(ObjReader["IT_VatAmt"].ToString());
                    ObjInvoiceTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(ObjReader["IT_AddtaxAmt"].ToString());
                    ObjInvoiceTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(ObjReader["IT_ToatalRare1"].ToString());
                    ObjInvoiceTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(ObjReader["IT_ToatalRare2"].ToString());
                    ObjInvoiceTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(ObjReader["IT_ToatalRare3"].ToString());
                    ObjInvoiceTransaction.MRP__IT_MRP = Convert.ToDouble(ObjReader["IT_MRP"].ToString());
                    ObjInvoiceTransaction.PTS__IT_PTS = Convert.ToDouble(ObjReader["IT_PTS"].ToString());
                    ObjInvoiceTransaction.PTR__IT_PTR = Convert.ToDouble(ObjReader["IT_PTR"].ToString());
                    ObjInvoiceTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(ObjReader["IT_FreeQty"].ToString());

                    // The empty-text test is what filters NULL here, because a NULL date reads as
                    // "" and the date is then left unassigned.
                    if (ObjReader["IT_MfgDate"].ToString() != "" && ObjReader["IT_MfgDate"] != null)
                        ObjInvoiceTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(ObjReader["IT_MfgDate"].ToString());
                    // IT_Flag is parsed with int.Parse, so a NULL or non-numeric flag throws and
                    // stops the read at this row.
                    ObjInvoiceTransaction.Flag__IT_Flag = int.Parse(ObjReader["IT_Flag"].ToString());
                    ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTransaction);
                }

                ObjReader.Close();
            }


            catch (Exception Ex)
            {
                // The message combines the runtime class name, the method name, the exception text
                // and its source, for example "Err ~ InvoiceDL ~
                // Read_Transaction_Data_InvoiceForLornelio()  :   <message> Source : <source>".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        #endregion


    
        /// <summary>
        /// Each statement runs as its own command. If one throws, the deletions before it stay
        /// applied and the method returns 0. Returns 1 only after every step, including the flag
        /// and balance updates, has run.
        /// </summary>
        public int DeleteInvoice_ForSoltemex(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0L);

                string Query = "Select * from invoice_master  where  IM_Id = " + Id;

                MySqlCommand oCmd = new MySqlCommand(Query, cn);
                MySqlDataReader ObjReader = oCmd.ExecuteReader();

                // These defaults decide the flag branch later. If no master row exists, both ids
                // stay 0 and the list stays empty, so the final else calls
                // UpdateOrderFlagForLornelio(0).
                long LongOrderId = 0;
                long LongchallanId = 0;
                string multiplechallanIds = "";

                if (ObjReader.HasRows)
                {
                    ObjReader.Read();
                    if (ObjReader["IM_OrderId"] != null && ObjReader["IM_OrderId"].ToString() != "")
                    {
                        LongOrderId = Convert.ToInt64(ObjReader["IM_OrderId"].ToString());
                    }
                    if (ObjReader["IM_ChallanIds"] != null && ObjReader["IM_ChallanIds"].ToString() != "")
                    {
                        // A comma means IM_ChallanIds holds several ids, so the text is passed on
                        // whole. For example, "12,15" is kept as a string, while "12" is parsed to
                        // the long 12.
                        if (ObjReader["im_challanids"].ToString().Contains(","))
                        { multiplechallanIds = ObjReader["im_challanids"].ToString(); }
                        else
                        { LongchallanId = Convert.ToInt64(ObjReader["IM_ChallanIds"].ToString()); }
                    }

                }
                ObjReader.Close();

                #region Delete Transctions And Master Again

                // The master row is deleted only after its order and challan ids have been read.
                // The later flag updates depend on those ids.
                cn = objCmp.ConnectForReader(1L);
                MySqlCommand oCmd1 = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id, cn);
                oCmd1.ExecuteNonQuery();

                MySqlCommand oCmd2 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id, cn);
                oCmd2.ExecuteNonQuery();

                #endregion

                #region Update Account Balances

                cn = objCmp.ConnectForReader(0L);
                // V_EntryType 'I' limits the voucher rows to those posted by invoices that share
                // this Id.
                string q2 = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                MySqlCommand oCmd3 = new MySqlCommand(q2, cn);
                // Voucher account ids are read before the voucher rows are deleted, because they
                // are needed afterwards to recalculate balances. The array starts with room for ten
                // ids and doubles whenever it fills, so every voucher row is kept.
                String[] Acc = new string[10]; // fetching accounts in a senquence.....
                MySqlDataReader Mdr = oCmd3.ExecuteReader();
                int i1 = 0;
                while (Mdr.Read())
                {
                    long Value1 = Convert.ToInt64(Mdr["V_AccId"].ToString());
                    if (i1 == Acc.Length) Array.Resize(ref Acc, Acc.Length * 2);
                    Acc[i1] = Value1.ToString();
                    i1++;
                }
                Mdr.Close();

                cn = objCmp.ConnectForReader(0L);
                MySqlCommand oCmd11 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);
                oCmd11.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0L);
                MySqlCommand oCmd13 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                oCmd13.ExecuteNonQuery();




                // The stock rows are deleted and recalculated only when the StockSaveFlag setting
                // read from the company INI file equals "T".
                string StrSetting = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNewLornelio", "StockSaveFlag", "T");
                if (StrSetting.ToString() == "T")
                {
                    #region  Stock Detail Saving

                    cn = objCmp.ConnectForReader(0L);
                    // Grouping by S_ItemId gives one row per item. An item that appears on several
                    // invoice lines is therefore recalculated once, and the item ids are collected
                    // before the stock rows are deleted.
                    string Query3 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'I'  group by S_ItemId  ";

                    MySqlDataAdapter adpt3 = new MySqlDataAdapter(Query3, cn);
                    DataTable Dt3 = new DataTable();
                    adpt3.Fill(Dt3);



                    cn = objCmp.ConnectForReader(0L);
                    MySqlCommand oCmd4 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='I'", cn);
                    oCmd4.ExecuteNonQuery();

                    // i1 is reused as the row index here. The recalculation runs after the delete,
                    // so the recomputed stock no longer includes this invoice.
                    for (i1 = 0; i1 < Dt3.Rows.Count; i1++)
                    {
                        long ItemId = long.Parse(Dt3.Rows[i1]["S_ItemId"].ToString());

                        UpdateOPStock.UpdateopeningClosing_Stock_Transaction(ItemId, objCmp, oGlobal, ObjAmiDL);

                    }
                    #endregion

                }
                // A challan id list goes to the overload that takes text. A single challan id goes
                // to the long overload whether or not an order id is present, so the two middle
                // branches make the same call. Otherwise the order lines are recalculated. For
                // example, OrderId 5 with challan "7" calls UpdateChallanFlagForLornelio(5, 7),
                // and OrderId 5 with no challan calls UpdateOrderFlagForLornelio(5).
                if (multiplechallanIds != "")
                {
                    UpdateChallanFlagForLornelio(LongOrderId, multiplechallanIds);
                }
                else if (LongOrderId > 0 && LongchallanId > 0)
                {
                    UpdateChallanFlagForLornelio(LongOrderId, LongchallanId);
                }
                else if (LongOrderId == 0 && LongchallanId > 0)
                {
                    UpdateChallanFlagForLornelio(LongOrderId, LongchallanId);
                }
                else
                    UpdateOrderFlagForLornelio(LongOrderId);


                // Acc is filled from index 0 without gaps, so the first null marks the end of the
                // ids read. There is one call per voucher row, so an account that appeared on two
                // vouchers is recalculated twice.
                for (i1 = 0; i1 < Acc.Length; i1++)
                {
                    if (Acc[i1] != null && Acc[i1] != "")
                    {
                        long AccId = long.Parse(Acc[i1].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(AccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                        break;
                }
                #endregion
                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #region Update Order When Delete
        /// <summary>
        /// For each line of order OrderId, sums the pieces still invoiced directly (IT_ChallanId 0)
        /// and the pieces still on challans for the same item and serial number. It marks the line
        /// cleared when those sums cover IT_Pcs, and sets the manual-clear flag from the IT_Extra1
        /// 'T' counts. After each line it also rewrites order_master.IM_Cleared. When OrderId is 0,
        /// only order_transaction rows with IT_Id 0 are touched.
        /// </summary>
        public void UpdateOrderFlagForLornelio(long OrderId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0L);
                string Query = "Select * from  order_transaction where  IT_Id = " + OrderId;

                MySqlCommand oCmd = new MySqlCommand(Query, cn);
                MySqlDataReader ObjReader = oCmd.ExecuteReader();

                double Pcs = 0;
                double PendingQty = 0;
                double InvoiceQty = 0;
                double totalqty = 0;
                int Srno = 0;
                string cleared = "";
                long ItemId = 0;
                while (ObjReader.Read())
                {
                    // These counters and the manual-clear default are reset for every order line,
                    // so one line's marks never carry into the next.
                    int ChallanCount = 0;
                    int InvoiceCount = 0;
                    int TotalCount = 0;
                    string Manualclear = "F";
                    ItemId = Convert.ToInt64(ObjReader["IT_ItemId"].ToString());
                    Pcs = Convert.ToDouble(ObjReader["IT_Pcs"].ToString());
                    Srno = Convert.ToInt16(ObjReader["IT_SrNo"].ToString());
                    cleared = ObjReader["IT_ManualCleared"].ToString();
                    cn = objCmp.ConnectForReader(1L);

                    // Each of the four subqueries is an aggregate with no GROUP BY, so the cross
                    // join always yields exactly one row. Qty and ChallanQty are SUMs and come
                    // back NULL when nothing matches, while the Challan and Invoice counts come
                    // back 0.
                    Query = "";
                    Query = Query + "  select * from (   select sum(IT_Pcs)Qty from invoice_transaction where  IT_OrderId =  " + OrderId + " and it_challanid = 0 and IT_ItemId = " + ItemId + " and IT_SrNo = " + Srno + "  )IT cross join       (SELECT  sum(IT_PCS)ChallanQty from challan_transaction where it_orderid = " + OrderId + " and IT_ItemId = " + ItemId + " and IT_SrNo = " + Srno + "  )CT  cross join  (select count(*)  Challan from challan_transaction where     IT_OrderId =  " + OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + Srno + " and it_extra1 = 'T')CT1 cross join    (select count(*) Invoice from invoice_transaction where      IT_OrderId =  " + OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + Srno + " and it_extra1 = 'T')IT1 ";


                    MySqlCommand oCmd1 = new MySqlCommand(Query, cn);
                    MySqlDataReader Reader = oCmd1.ExecuteReader();




                    if (Reader.HasRows)
                    {
                        cleared = "";
                        Reader.Read();
                        ChallanCount = int.Parse(Reader["Challan"].ToString());
                        InvoiceCount = int.Parse(Reader["Invoice"].ToString());
                        TotalCount = ChallanCount + InvoiceCount;
                        // A NULL sum reads as "", so the conversion is skipped rather than
                        // throwing.
                        if (Reader["Qty"].ToString() != "" && Reader["Qty"] != null)
                            InvoiceQty = Convert.ToDouble(Reader["Qty"].ToString());
                        if (Reader["ChallanQty"].ToString() != "" && Reader["ChallanQty"] != null)
                            PendingQty = Convert.ToDouble(Reader["ChallanQty"].ToString());

                        totalqty = InvoiceQty + PendingQty;
                    }

                    Reader.Close();

                    // Worked example: an order line of 100 pieces with 40 invoiced directly and 60
                    // on challans gives totalqty 100, so it is marked cleared "T". After that
                    // 40-piece invoice is deleted, totalqty is 60, which is less than 100, so the
                    // line becomes "F".
                    if (Pcs <= totalqty)
                    {
                        cleared = "T";
                    }
                    else
                    {
                        cleared = "F";
                    }

                    // The line counts as manually cleared whenever any linked challan or invoice
                    // line has it_extra1 'T', whatever the quantities are.
                    if (TotalCount > 0)
                    {
                        Manualclear = "T";

                    }

                    cn = objCmp.ConnectForReader(1L);
                    Query = "Update order_transaction set IT_Cleared ='" + cleared + "' , IT_ManualCleared = '" + Manualclear + "' where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + " And IT_SrNo = " + Srno + " ";

                    MySqlCommand oCmd2 = new MySqlCommand(Query, cn);
                    
                    oCmd2.ExecuteNonQuery();
                    

                    InvoiceQty = 0d;
                    cn = objCmp.ConnectForReader(1L);
                    // Counts the lines that are neither cleared nor manually cleared. Zero means
                    // the whole order is done. This runs after every line, so the master flag ends
                    // up reflecting all lines once the last one has been written.
                    Query = "select count(*)from  order_transaction where IT_Id= " + OrderId + " and IT_Cleared !='T'  and IT_ManualCleared != 'T' ";
                    MySqlCommand oCmd8 = new MySqlCommand(Query, cn);

                    // count(*) always returns a number, so ExecuteScalar never yields null here.
                    int OrderCount = int.Parse(oCmd8.ExecuteScalar().ToString());

                    if (OrderCount == 0)
                    {
                        cn = objCmp.ConnectForReader(2L);
                        Query = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderId + " ";
                        MySqlCommand oCmd3 = new MySqlCommand(Query, cn);
                        oCmd3.ExecuteNonQuery();

                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(2L);
                        Query = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderId + " ";
                        MySqlCommand oCmd3 = new MySqlCommand(Query, cn);
                        oCmd3.ExecuteNonQuery();

                    }





                }
                //end of reader
                ObjReader.Close();

            }
            catch (Exception Ex)
            {
                // This uses the same log format as the read method, with this method's name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Update Challan When Delete
        /// <summary>
        /// For each line of challan challanId tied to OrderId, sums the pieces on remaining invoice
        /// lines that reference this challan, item and serial number, have it_flag 0, and carry the
        /// challan line's flag in IT_Extra2. It then sets the line's cleared and manual-clear flags
        /// and rewrites challan_master.IM_Cleared. Challan lines whose IT_OrderId differs from
        /// OrderId are not read.
        /// </summary>
        public void UpdateChallanFlagForLornelio(long OrderId, long challanId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0L);
                string Query = "Select * from  challan_transaction where  IT_Id = " + challanId + " and IT_OrderId = " + OrderId;

                MySqlCommand oCmd = new MySqlCommand(Query, cn);
                MySqlDataReader ObjReader = oCmd.ExecuteReader();

                double Pcs = 0;
                double InvoiceQty = 0;
                double InvoiceCount = 0;
                int Srno = 0;
                long ItemId = 0;
                long Flag = 0;
                string pending = "F";
                while (ObjReader.Read())
                {
                    ItemId = Convert.ToInt64(ObjReader["IT_ItemId"].ToString());
                    Pcs = Convert.ToDouble(ObjReader["IT_Pcs"].ToString());
                    // The challan line's flag is matched as text against IT_Extra2 on the invoice
                    // lines, and as a number against IT_Flag in the updates below.
                    Flag = Convert.ToInt64(ObjReader["it_Flag"].ToString());
                    Srno = Convert.ToInt32(ObjReader["IT_SrNo"].ToString());
                    cn = objCmp.ConnectForReader(1L);
                    // The SUM and the count are aggregates without GROUP BY, so the cross join
                    // returns one row. The SUM is NULL when no invoice line still refers to this
                    // challan line.
                    Query = " select * from ( select sum(IT_Pcs)Qty from invoice_transaction where  IT_OrderId =  " + OrderId + " and IT_challanId = " + challanId + " and IT_ItemId = " + ItemId + " and IT_SrNo = " + Srno + " and it_flag = 0  and IT_Extra2 = '" + Flag + "' )IT CROSS JOIN   (select count(*)invoice from invoice_transaction where IT_OrderId =  " + OrderId + " and IT_challanId = " + challanId + " and IT_ItemId = " + ItemId + " and IT_SrNo = " + Srno + " and it_flag = 0  and IT_Extra2 = '" + Flag + "' and IT_EXTRA1 = 'T' )IT1 ";
                    MySqlCommand oCmd1 = new MySqlCommand(Query, cn);
                    MySqlDataReader Reader = oCmd1.ExecuteReader();
                    if (Reader.HasRows)
                    {
                        Reader.Read();
                        if (Reader["Qty"].ToString() != "" && Reader["Qty"] != null)
                            InvoiceQty = Convert.ToDouble(Reader["Qty"].ToString());
                        if (Reader["invoice"].ToString() != "" && Reader["invoice"] != null)
                            InvoiceCount = Convert.ToDouble(Reader["invoice"].ToString());
                    }


                    Reader.Close();
                    // pending becomes "T" when any matching invoice line has IT_Extra1 'T'. It is
                    // written to IT_ManualCleared in both branches below.
                    if (InvoiceCount >0)
                    {
                        pending = "T";
                    }
                    else
                    {
                        pending = "F";
                    }
                    // Worked example: a challan line of 50 pieces with 50 still invoiced stays
                    // cleared "T". If only 30 remain, the else branch sets it to "F".
                    if (Pcs <= InvoiceQty)
                    {
                        cn = objCmp.ConnectForReader(1L);
                        Query = "Update challan_transaction set IT_Cleared ='T' , IT_ManualCleared = '" + pending + "' where IT_Id = " + challanId + " and IT_ItemId = " + ItemId + " And IT_SrNo = " + Srno + " and IT_ChallanId = " + OrderId + " and IT_Flag = " + Flag + " ";
                        MySqlCommand oCmd2 = new MySqlCommand(Query, cn);

                        oCmd2.ExecuteNonQuery();
                        InvoiceQty = 0;
                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(1L);
                        // Besides marking the line not cleared, this branch resets the line's
                        // IT_ChallanId to 0.
                        Query = "Update challan_transaction set IT_Cleared ='F',IT_ManualCleared = '" + pending + "' ,IT_ChallanId=0 where IT_Id = " + challanId + " and IT_ItemId = " + ItemId + " and IT_SrNo = " + Srno + "  and IT_OrderId = " + OrderId + " and  IT_Flag = " + Flag + "";
                        MySqlCommand oCmd2 = new MySqlCommand(Query, cn);

                        oCmd2.ExecuteNonQuery();
                    }

                    cn = objCmp.ConnectForReader(1L);
                    // Counts lines still marked 'F' that are not manually cleared. Zero sets the
                    // challan master to cleared "T", and any other count sets it to "F". Like the
                    // order version, this runs after every line.
                    Query = "select count(*)from  challan_transaction where IT_Id= " + challanId + " and IT_Cleared ='F' and IT_ManualCleared != 'T' and IT_OrderId = " + OrderId + "";
                    MySqlCommand oCmd8 = new MySqlCommand(Query, cn);

                    int OrderCount = int.Parse(oCmd8.ExecuteScalar().ToString());

                    if (OrderCount == 0)
                    {
                        cn = objCmp.ConnectForReader(2L);
                        Query = "Update  challan_master set IM_Cleared ='T' where IM_Id = " + challanId + " and IM_OrderId = " + OrderId + " ";
                        MySqlCommand oCmd3 = new MySqlCommand(Query, cn);
                        oCmd3.ExecuteNonQuery();

                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(2L);
                        Query = "Update challan_master set IM_Cleared ='F' where IM_Id = " + challanId + " and  IM_OrderId = " + OrderId + "";
                        MySqlCommand oCmd3 = new MySqlCommand(Query, cn);
                        oCmd3.ExecuteNonQuery();

                    }





                }
                //end of reader
                ObjReader.Close();

            }
            catch (Exception Ex)
            {
                // This uses the same log format as the other methods, with this method's name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}

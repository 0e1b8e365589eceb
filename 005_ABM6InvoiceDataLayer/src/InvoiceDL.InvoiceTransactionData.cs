/*
 * Loads the line items of one invoice from the invoice_transaction table, matched on IT_Id, in
 * three forms: InvoiceTransaction objects appended to an Invoice's InvoiceItemDetail list, rows
 * filled into a caller's DataTable, and objects that also carry the item's group. Each method gets
 * a reader connection from objCmp into the shared cn field, builds its SQL by string
 * concatenation, adds a sort order and then reads. The two object-building methods take the sort
 * order from the company INI file, while the DataTable method takes it as an argument. Every
 * method catches its own errors, shows them in a message box and writes them to the exception log,
 * so callers see no exception and may get a partly filled result.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using LorraTor;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using ABM6_Reference.Defination;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Appends one InvoiceTransaction per matching row to ObjInvoice.InvoiceItemDetail, with
        /// the item name taken from the items table. ObjInvoice and its InvoiceItemDetail list must
        /// already exist, since rows are added to that list and nothing creates it here.
        /// </summary>
        public void Read_Transaction_Data_Invoice(ref Invoice ObjInvoice, long Id)
        {
            try
            {
                // The connection goes into the shared cn field, so the other methods that use cn
                // see whichever connection was opened last.
                cn = objCmp.ConnectForReader(0);


                // This is an inner join, so a transaction row whose IT_ItemId has no row in items
                // is left out. With Id = 42 and the default flag, the finished text ends
                // "IT.IT_Id=42     order by I.IM_ItemName".
                string aaStr = "Select IT.*,I.Im_ItemName ItemName from invoice_transaction IT , items I WHERE I.IM_ItemId = IT.IT_ItemId and IT.IT_Id=" + Id + " ";
                // OrderFlag in section SalesInvoiceNew defaults to "T" when absent, giving order
                // by item name. The key may be read twice: with "RollWise" the first test fails
                // and the second read matches, giving order by IT_Desc3. Any other value,
                // including "rollwise" (the test is case-sensitive), falls through to order by
                // IT_SRNo.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "T")
                {
                    aaStr = aaStr + "    order by I.IM_ItemName";
                }
                else if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "RollWise")
                {
                    aaStr = aaStr + "    order by IT.IT_Desc3";
                }
                else
                {
                    aaStr = aaStr + "    order by IT.IT_SRNo";
                }
                MySqlCommand cmd = new MySqlCommand(aaStr, cn);

                // The reader is closed when this block exits, including on an error.
                using (MySqlDataReader Reader = cmd.ExecuteReader())
                {
                while (Reader.Read())
                {
                    // A fresh object is built for each row, so no values carry over from one line
                    // item to the next.
                    InvoiceTransaction objInvoiceTransaction = new InvoiceTransaction();
                    // Columns read without a guard must hold a value: a NULL turns into an empty
                    // string through ToString, Convert then throws FormatException, and the catch
                    // block ends the whole read after the rows already added.
                    objInvoiceTransaction.Id__IT_Id = Convert.ToInt64(Reader["IT_Id"].ToString());
                    objInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(Reader["IT_SrNo"].ToString());
                    // IT_Flag is optional; when it is empty the property keeps whatever value a
                    // new InvoiceTransaction starts with.
                    if (Reader["IT_Flag"] != null && Reader["IT_Flag"].ToString() != "") { objInvoiceTransaction.Flag__IT_Flag = Convert.ToInt32(Reader["IT_Flag"].ToString()); }
                    objInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(Reader["IT_ItemId"].ToString());
                    objInvoiceTransaction.ItemId1__IT_ItemId1 = Convert.ToInt32(Reader["IT_ItemId1"].ToString());
                    // ItemName is the alias for items.Im_ItemName given in the select list, not a
                    // column of invoice_transaction.
                    objInvoiceTransaction.ItemName = Reader["ItemName"].ToString();
                    objInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(Reader["IT_Pcs"].ToString());
                    objInvoiceTransaction.Packing__IT_Packing = Convert.ToDouble(Reader["IT_Packing"].ToString());
                    objInvoiceTransaction.Cut__IT_Cut = Convert.ToDouble(Reader["IT_Cut"].ToString());
                    objInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(Reader["IT_Mtrs"].ToString());
                    objInvoiceTransaction.RateType__IT_RateType = Reader["IT_RateType"].ToString();
                    objInvoiceTransaction.StockQty__IT_StockQty = Convert.ToDouble(Reader["IT_StockQty"].ToString());
                    objInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(Reader["IT_InvQty"].ToString());
                    objInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(Reader["IT_Rate"].ToString());
                    objInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(Reader["IT_SubTotal"].ToString());
                    objInvoiceTransaction.Desc1__IT_Desc1 = Reader["IT_Desc1"].ToString();
                    objInvoiceTransaction.Desc2__IT_Desc2 = Reader["IT_Desc2"].ToString();
                    objInvoiceTransaction.Desc3__IT_Desc3 = Reader["IT_Desc3"].ToString();
                    objInvoiceTransaction.Desc4__IT_Desc4 = Reader["IT_Desc4"].ToString();
                    objInvoiceTransaction.Remark1__IT_Remark1 = Reader["IT_Remark1"].ToString();
                    objInvoiceTransaction.Remark2__IT_Remark2 = Reader["IT_Remark2"].ToString();
                    objInvoiceTransaction.Remark3__IT_Remark3 = Reader["IT_Remark3"].ToString();
                    objInvoiceTransaction.Remark4__IT_Remark4 = Reader["IT_Remark4"].ToString();
                    objInvoiceTransaction.Extra1__IT_Extra1 = Reader["IT_Extra1"].ToString();
                    objInvoiceTransaction.Extra2__IT_Extra2 = Reader["IT_Extra2"].ToString();
                    objInvoiceTransaction.Extra3__IT_Extra3 = Reader["IT_Extra3"].ToString();
                    objInvoiceTransaction.Extra4__IT_Extra4 = Reader["IT_Extra4"].ToString();
                    objInvoiceTransaction.StockRemarks__IT_StockRemarks = Reader["IT_StockRemarks"].ToString();

                    // The reference, challan and order ids are optional links; each is set only
                    // when its column holds a value, so an unlinked line keeps the object's
                    // starting value.
                    if (Reader["IT_RefId"] != null && Reader["IT_RefId"].ToString() != "") { objInvoiceTransaction.RefId__IT_refId = Convert.ToInt64(Reader["IT_RefId"].ToString()); }
                    if (Reader["IT_ChallanId"] != null && Reader["IT_ChallanId"].ToString() != "") { objInvoiceTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(Reader["IT_ChallanId"].ToString()); }
                    if (Reader["It_OrderId"] != null && Reader["IT_OrderId"].ToString() != "") { objInvoiceTransaction.OrderId__IT_OrderId = Convert.ToInt64(Reader["IT_OrderId"].ToString()); }

                    objInvoiceTransaction.RefType__IT_RefType = Reader["IT_RefType"].ToString();
                    objInvoiceTransaction.Cleared__IT_Cleared = Reader["IT_CLeared"].ToString();
                    objInvoiceTransaction.ManualClear__IT_ManualCLeared = Reader["IT_ManualCLeared"].ToString();
                    // The discount, VAT, additional tax and rate totals below are read unguarded,
                    // so each needs a stored number on every row.
                    objInvoiceTransaction.DiscPer__IT_DisPer = Convert.ToDouble(Reader["IT_DisPer"].ToString());
                    objInvoiceTransaction.VatPer__IT_VatPer = Convert.ToDouble(Reader["IT_VatPer"].ToString());
                    objInvoiceTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(Reader["IT_AddTaxPer"].ToString());
                    objInvoiceTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(Reader["IT_DisAmt"].ToString());
                    objInvoiceTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(Reader["IT_VatAmt"].ToString());
                    objInvoiceTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(Reader["IT_AddtaxAmt"].ToString());
                    objInvoiceTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(Reader["IT_ToatalRare1"].ToString());
                    objInvoiceTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(Reader["IT_ToatalRare2"].ToString());
                    objInvoiceTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(Reader["IT_ToatalRare3"].ToString());
                    objInvoiceTransaction.MRP__IT_MRP = Convert.ToDouble(Reader["IT_MRP"].ToString());
                    objInvoiceTransaction.PTS__IT_PTS = Convert.ToDouble(Reader["IT_PTS"].ToString());
                    objInvoiceTransaction.PTR__IT_PTR = Convert.ToDouble(Reader["IT_PTR"].ToString());
                    objInvoiceTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(Reader["IT_FreeQty"].ToString());
                    // The manufacturing date is parsed from its string form with
                    // Convert.ToDateTime, and only when the column is not empty.
                    if (Reader["IT_MfgDate"].ToString() != "" && Reader["IT_MfgDate"] != null) { objInvoiceTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(Reader["IT_MfgDate"].ToString()); }
                    // Godown is copied only when non-empty, so an empty column leaves the property
                    // as the new object has it rather than setting it to an empty string.
                    if (Reader["IT_Godown"].ToString() != "" && Reader["IT_Godown"] != null) { objInvoiceTransaction.Godown__IT_Godown = Reader["IT_Godown"].ToString(); }

                    // The CGST, SGST and IGST percentages are each optional and set independently,
                    // so a line may carry some of them and not others.
                    if (Reader["IT_CGSTPer"].ToString() != "" && Reader["IT_CGSTPer"] != null) { objInvoiceTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(Reader["IT_CGSTPer"].ToString()); }
                    if (Reader["IT_SGSTPer"].ToString() != "" && Reader["IT_SGSTPer"] != null) { objInvoiceTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(Reader["IT_SGSTPer"].ToString()); }
                    if (Reader["IT_IGSTPer"].ToString() != "" && Reader["IT_IGSTPer"] != null) { objInvoiceTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(Reader["IT_IGSTPer"].ToString()); }

                    // Rows are appended; the list is not cleared first, so calling this twice on
                    // the same Invoice lists each line twice.
                    ObjInvoice.InvoiceItemDetail.Add(objInvoiceTransaction);
                }
                Reader.Close();
                }
            }
            catch (Exception Ex)
            {
                // The message has the form "Err ~ ClassName ~  MethodName()  :   error text Source
                // : source", written into the shared LogMessage field.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : "
                    + Ex.Source;
                // MessageBox.Show is modal, so logging to the exception log waits until the user
                // closes the box.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the caller's DataTable with the invoice's transaction rows plus a vehicle number,
        /// given the column name ItemName, and an HSN code. The sort order comes from OrderFlag
        /// rather than from the INI file.
        /// </summary>
        public void Read_Transaction_Data_Invoice_Datatable(ref DataTable dt, string OrderFlag, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string aaStr = "";
                // IT.* brings every transaction column into the table, so the table's columns
                // follow the invoice_transaction schema, plus ItemName and HSNCode.
                aaStr = " Select IT.*,I.V_No ItemName,HM.HM_HSNCode HSNCode   ";
                aaStr = aaStr + " from invoice_transaction IT ,vehicle I ,g_hsn_master HM  ";
                // Both joins are inner joins: a row is returned only when IT_ItemId matches a
                // vehicle's V_Id and IT_HSNId matches an HSN master row.
                aaStr = aaStr + " WHERE I.V_Id = IT.IT_ItemId";
                aaStr = aaStr + " and IT.IT_Id=" + Id + "";
                aaStr = aaStr + "  and HM.HM_Id = IT.IT_HSNId   ";

                // Only the exact value "L" orders by IT_Desc1; any other value, null included,
                // orders by IT_SRNo.
                if (OrderFlag == "L")
                {
                    aaStr = aaStr + " order by IT.IT_Desc1 ";
                }
                else
                {
                    aaStr = aaStr + " order by IT.IT_SRNo " ;
                }
                MySqlDataAdapter DataAdapter = new MySqlDataAdapter(aaStr, cn);
                // Fill adds rows to dt without clearing it, so rows already in the table stay and
                // a second call repeats the lines.
                DataAdapter.Fill(dt);
            }
            catch (Exception Ex)
            {
                // The error is reported in the same way as the first method, and dt keeps any rows
                // added before the failure.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : "
                    + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the first method but also loads each item's group number and group name, then
        /// appends the lines to ObjInvoice.InvoiceItemDetail.
        /// </summary>
        public void Read_Transaction_Data_Invoice_Vat(ref Invoice ObjInvoice, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);


                string aaStr = "Select IT.*,I.Im_ItemName ItemName,I.IM_GrpNo GrpNo,G.Im_ItemName GrpName from invoice_transaction IT , items I, items G " +
                                "WHERE I.IM_ItemId = IT.IT_ItemId AND I.IM_GrpNo = G.IM_ItemId  and IT.IT_Id=" + Id + " ";
                // The same OrderFlag setting as in the first method picks the order: "T" by item
                // name, "RollWise" by IT_Desc3, anything else by IT_SRNo.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "T")
                {
                    aaStr = aaStr + "    order by I.IM_ItemName";
                }
                else if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "RollWise")
                {
                    aaStr = aaStr + "    order by IT.IT_Desc3";
                }
                else
                {
                    aaStr = aaStr + "    order by IT.IT_SRNo";
                }
                MySqlCommand cmd = new MySqlCommand(aaStr, cn);

                using (MySqlDataReader Reader = cmd.ExecuteReader())
                {
                while (Reader.Read())
                {
                    InvoiceTransaction objInvoiceTransaction = new InvoiceTransaction();
                    objInvoiceTransaction.Id__IT_Id = Convert.ToInt64(Reader["IT_Id"].ToString());
                    objInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(Reader["IT_SrNo"].ToString());
                    if (Reader["IT_Flag"] != null && Reader["IT_Flag"].ToString() != "") { objInvoiceTransaction.Flag__IT_Flag = Convert.ToInt32(Reader["IT_Flag"].ToString()); }
                    objInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(Reader["IT_ItemId"].ToString());
                    objInvoiceTransaction.ItemId1__IT_ItemId1 = Convert.ToInt32(Reader["IT_ItemId1"].ToString());
                    objInvoiceTransaction.ItemName = Reader["ItemName"].ToString();
                    // The group name and group number are guarded, so an empty value leaves
                    // GrpName or GroupNo as a new object has it. GrpNo is parsed with long.Parse
                    // rather than Convert.
                    if (Reader["GrpName"] != null && Reader["GrpName"].ToString() != "") { objInvoiceTransaction.GrpName = Reader["GrpName"].ToString(); }
                    if (Reader["GrpNo"] != null && Reader["GrpNo"].ToString() != "") { objInvoiceTransaction.GroupNo = long.Parse(Reader["GrpNo"].ToString()); }
                    objInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(Reader["IT_Pcs"].ToString());
                    objInvoiceTransaction.Packing__IT_Packing = Convert.ToDouble(Reader["IT_Packing"].ToString());
                    objInvoiceTransaction.Cut__IT_Cut = Convert.ToDouble(Reader["IT_Cut"].ToString());
                    objInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(Reader["IT_Mtrs"].ToString());
                    objInvoiceTransaction.RateType__IT_RateType = Reader["IT_RateType"].ToString();
                    objInvoiceTransaction.StockQty__IT_StockQty = Convert.ToDouble(Reader["IT_StockQty"].ToString());
                    objInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(Reader["IT_InvQty"].ToString());
                    objInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(Reader["IT_Rate"].ToString());
                    objInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(Reader["IT_SubTotal"].ToString());
                    objInvoiceTransaction.Desc1__IT_Desc1 = Reader["IT_Desc1"].ToString();
                    objInvoiceTransaction.Desc2__IT_Desc2 = Reader["IT_Desc2"].ToString();
                    objInvoiceTransaction.Desc3__IT_Desc3 = Reader["IT_Desc3"].ToString();
                    objInvoiceTransaction.Desc4__IT_Desc4 = Reader["IT_Desc4"].ToString();
                    objInvoiceTransaction.Remark1__IT_Remark1 = Reader["IT_Remark1"].ToString();
                    objInvoiceTransaction.Remark2__IT_Remark2 = Reader["IT_Remark2"].ToString();
                    // Unlike the first method, this one does not read Remark3, Remark4, Godown or
                    // the GST percentages, so those properties stay as a new InvoiceTransaction
                    // has them.
                    objInvoiceTransaction.Extra1__IT_Extra1 = Reader["IT_Extra1"].ToString();
                    objInvoiceTransaction.Extra2__IT_Extra2 = Reader["IT_Extra2"].ToString();
                    objInvoiceTransaction.Extra3__IT_Extra3 = Reader["IT_Extra3"].ToString();
                    objInvoiceTransaction.Extra4__IT_Extra4 = Reader["IT_Extra4"].ToString();
                    objInvoiceTransaction.StockRemarks__IT_StockRemarks = Reader["IT_StockRemarks"].ToString();

                    // These link ids are optional here too and are set only when the column holds
                    // a value.
                    if (Reader["IT_RefId"] != null && Reader["IT_RefId"].ToString() != "") { objInvoiceTransaction.RefId__IT_refId = Convert.ToInt64(Reader["IT_RefId"].ToString()); }
                    if (Reader["IT_ChallanId"] != null && Reader["IT_ChallanId"].ToString() != "") { objInvoiceTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(Reader["IT_ChallanId"].ToString()); }
                    if (Reader["It_OrderId"] != null && Reader["IT_OrderId"].ToString() != "") { objInvoiceTransaction.OrderId__IT_OrderId = Convert.ToInt64(Reader["IT_OrderId"].ToString()); }

                    objInvoiceTransaction.RefType__IT_RefType = Reader["IT_RefType"].ToString();
                    objInvoiceTransaction.Cleared__IT_Cleared = Reader["IT_CLeared"].ToString();
                    objInvoiceTransaction.ManualClear__IT_ManualCLeared = Reader["IT_ManualCLeared"].ToString();
                    objInvoiceTransaction.DiscPer__IT_DisPer = Convert.ToDouble(Reader["IT_DisPer"].ToString());
                    objInvoiceTransaction.VatPer__IT_VatPer = Convert.ToDouble(Reader["IT_VatPer"].ToString());
                    objInvoiceTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(Reader["IT_AddTaxPer"].ToString());
                    objInvoiceTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(Reader["IT_DisAmt"].ToString());
                    objInvoiceTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(Reader["IT_VatAmt"].ToString());
                    objInvoiceTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(Reader["IT_AddtaxAmt"].ToString());
                    objInvoiceTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(Reader["IT_ToatalRare1"].ToString());
                    objInvoiceTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(Reader["IT_ToatalRare2"].ToString());
                    objInvoiceTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(Reader["IT_ToatalRare3"].ToString());
                    objInvoiceTransaction.MRP__IT_MRP = Convert.ToDouble(Reader["IT_MRP"].ToString());
                    objInvoiceTransaction.PTS__IT_PTS = Convert.ToDouble(Reader["IT_PTS"].ToString());
                    objInvoiceTransaction.PTR__IT_PTR = Convert.ToDouble(Reader["IT_PTR"].ToString());
                    objInvoiceTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(Reader["IT_FreeQty"].ToString());
                    // The manufacturing date is the last field read; the lines end here, before
                    // any Godown or GST columns.
                    if (Reader["IT_MfgDate"].ToString() != "" && Reader["IT_MfgDate"] != null) { objInvoiceTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(Reader["IT_MfgDate"].ToString()); }

                    // Lines are appended to the existing list, in the order the query returned
                    // them.
                    ObjInvoice.InvoiceItemDetail.Add(objInvoiceTransaction);
                }
                Reader.Close();
                }
            }
            catch (Exception Ex)
            {
                // A failure part-way through leaves the lines read so far in InvoiceItemDetail,
                // and the caller gets no exception.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : "
                    + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

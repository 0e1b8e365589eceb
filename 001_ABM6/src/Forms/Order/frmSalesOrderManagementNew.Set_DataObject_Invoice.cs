/*
 * Builds two invoice objects, ObjInvoice and ObjInvoice1, from one block of rows in dataGridView1
 * that starts at row i, plus the date, time, tax type, invoice type, sales account and cash/credit
 * controls. Header fields come from named columns of row i. Each column from index 36 up to the
 * last three is one item: its quantity is in row i+1, its rate in row i+2 and a second rate in row
 * i+3. Item id, MRP, unit id and HSN id sit in rows 0, 2, 6 and 7 of that column. Any exception is
 * shown in a message box and logged, and the objects stay as far as they were filled.
 */
using ABM6_Invoice.Defination;
using System;
using System.Data;
using System.Windows.Forms;

namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderManagementNew : Form
    {
        /// <summary>
        /// i must be the first row of the block, because rows i+1 to i+3 are read as well. Both
        /// ObjInvoice and ObjInvoice1 are replaced on every call, so a caller must read or save
        /// them before calling again for the next block.
        /// </summary>
        public void Set_DataObject_Invoice(int i)
        {
            try
            {
                // A new object on each call means no header or item values carry over from an
                // earlier row block.
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date part keeps only the calendar date and drops the time of
                // day. Time is kept separately from dtpTime.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                // Challan, LR and order dates all reuse the date picker's date, so the invoice has
                // only one date.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpDate.Value.Date;

                ObjInvoice.LRDate__IM_LRDate = dtpDate.Value.Date;
                ObjInvoice.OrderDate__IM_OrderDate = dtpDate.Value.Date;
                ObjInvoice.Time__IM_Time = dtpTime.Value;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // SelectedValue is parsed as an integer. A missing selection or a value that is
                // not a number throws, and the catch block at the end reports it.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());

                // The order number comes from the invoice-number text box, while InvNo below comes
                // from the grid row.
                ObjInvoice.OrderNo__IM_OrderNo = txtInvoiceNo.Text.ToString();
                ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;
                ObjInvoice.Suffix__IM_Suffix = "";
                // The sales account combo is bound to data rows, so its selected item is a
                // DataRowView. The prefix is read from that row's AM_Prefix column and is not
                // stored in SelectedValue.
                DataRowView castSales = (DataRowView)cmbSales.SelectedItem;
                DataRow r = castSales.Row;
                string Prefix = r["AM_Prefix"].ToString();
                ObjInvoice.Prefix__IM_Prefix = Prefix;


                // Only the exact text "Cash Sale" gives "Cash". Any other text, including an empty
                // one, gives "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // Most optional grid fields follow this pattern: a null or blank cell is skipped,
                // so the property keeps whatever value the new Invoice gave it. Text that is not
                // blank but is not a number throws.
                if ((dataGridView1["CustId", i].Value != null) && (dataGridView1["CustId", i].Value.ToString().Trim() != ""))
                {
                    ObjInvoice.CustomerId__IM_CustId = Convert.ToInt32(dataGridView1["CustId", i].Value.ToString());
                }
                // These two cells are read without the null check used for the other fields, so a
                // null cell here raises an exception that the catch block reports.
                ObjInvoice.CustomerAdd__IM_CustAdd = dataGridView1["PrintingAddress", i].Value.ToString();
                ObjInvoice.GSTNo__IM_GSTNo = dataGridView1["CGSTNo", i].Value.ToString();
                string InvoiceNoString;


                // An empty InvNo cell skips the whole block. InvoiceNo, StrInvNo, ChallanNo and
                // BaleNo are then left unset too.
                if ((dataGridView1["InvNo", i].Value != null) && (dataGridView1["InvNo", i].Value.ToString().Trim() != ""))
                {
                    InvoiceNoString = dataGridView1["InvNo", i].Value.ToString();
                    // Thousands separators are removed before conversion, so a cell showing
                    // "1,234" is stored as 1234.
                    if (InvoiceNoString.Contains(","))
                    {
                        InvoiceNoString = InvoiceNoString.Replace(",", "");
                    }
                    ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(InvoiceNoString);
                    // An invoice number of zero ends the method here. ObjInvoice keeps only the
                    // header set so far, ObjInvoice1 and both item lists are not rebuilt for this
                    // call, and no totals are computed.
                    if (ObjInvoice.InvNo__IM_InvNo == 0)
                    {
                        return;
                    }
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = dataGridView1["InvoiceNo", i].Value.ToString();
                    ObjInvoice.StrInvNo__IM_StrInvNo = dataGridView1["strInvNo", i].Value.ToString();
                    // Challan number and bale number both copy the invoice number text, so all
                    // three are always equal after this block.
                    ObjInvoice.ChallanNo__IM_ChallanNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                    ObjInvoice.BaleNo__IM_BaleNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;

                }
                if ((dataGridView1["HasteId", i].Value != null) && (dataGridView1["HasteId", i].Value.ToString().Trim() != ""))
                {
                    ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(dataGridView1["HasteId", i].Value.ToString());
                }
                if ((dataGridView1["TransportId", i].Value != null) && (dataGridView1["TransportId", i].Value.ToString().Trim() != ""))
                {
                    ObjInvoice.TransportId__IM_TransportId = Convert.ToInt32(dataGridView1["TransportId", i].Value.ToString());
                    // The transport name is read only when a transport id is present.
                    ObjInvoice.TransportName__IM_Transport = dataGridView1["Transport", i].Value.ToString();
                }

                if ((dataGridView1["AgentId", i].Value != null) && (dataGridView1["AgentId", i].Value.ToString().Trim() != ""))
                {
                    ObjInvoice.AgentId__IM_AgentId = Convert.ToInt32(dataGridView1["AgentId", i].Value.ToString());
                }
                if ((dataGridView1["AgentComm", i].Value != null) && (dataGridView1["AgentComm", i].Value.ToString().Trim() != ""))
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dataGridView1["AgentComm", i].Value.ToString());
                }

                if ((dataGridView1["PymtDays", i].Value != null) && (dataGridView1["PymtDays", i].Value.ToString().Trim() != ""))
                {
                    ObjInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dataGridView1["PymtDays", i].Value.ToString());
                }

                if ((dataGridView1["Discount", i].Value != null) && (dataGridView1["Discount", i].Value.ToString().Trim() != ""))
                {
                    ObjInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(dataGridView1["Discount", i].Value.ToString());
                }

                if ((dataGridView1["Distance", i].Value != null) && (dataGridView1["Distance", i].Value.ToString().Trim() != ""))
                {
                    ObjInvoice.Distance__IM_Distance = Convert.ToInt32(dataGridView1["Distance", i].Value.ToString());
                }
                if ((dataGridView1["DeliveryAt", i].Value != null) && (dataGridView1["DeliveryAt", i].Value.ToString().Trim() != ""))
                {
                    ObjInvoice.DeliveryAt__IM_DeliveryAt = dataGridView1["DeliveryAt", i].Value.ToString();
                }
                // The bale count is read from the Remarks1 column of the quantity row i+1, not
                // from the header row i.
                if ((dataGridView1["Remarks1", i + 1].Value != null) && (dataGridView1["Remarks1", i + 1].Value.ToString().Trim() != ""))
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(dataGridView1["Remarks1", i + 1].Value.ToString());
                }

                string TCSApplicable = "";
                double TCSPer = 0;

                // TCS stays at 0 unless the flag is exactly "Y" and the TCSPer cell holds a
                // number. The value is used only for the totals of ObjInvoice.
                if ((dataGridView1["TCSFlag", i].Value != null) && (dataGridView1["TCSFlag", i].Value.ToString().Trim() != ""))
                {
                    TCSApplicable = dataGridView1["TCSFlag", i].Value.ToString();
                    if (TCSApplicable == "Y")
                    {
                        if ((dataGridView1["TCSPer", i].Value != null) && (dataGridView1["TCSPer", i].Value.ToString().Trim() != ""))
                        {
                            TCSPer = Convert.ToDouble(dataGridView1["TCSPer", i].Value.ToString());
                        }
                    }

                }
                ObjInvoice.AddInStock__IM_AddInStock = "T";
                // "24" is the default state code passed to the GST lookup for every item when the
                // GStateCode cell is empty.
                string GState = "24";

                if ((dataGridView1["GStateCode", i].Value != null) && (dataGridView1["GStateCode", i].Value.ToString().Trim() != ""))
                {
                    GState = dataGridView1["GStateCode", i].Value.ToString();
                }

                // These values are the same for every invoice built here. None of them is taken
                // from the grid.
                ObjInvoice.Remarks3__IM_Remarks3 = "Registered";
                ObjInvoice.TransMode__IM_TransMode = "Road";
                ObjInvoice.vehicleType__IM_vehicleType = "Regular";
                ObjInvoice.Cleared__IM_Cleared = "F";
                // The list is emptied from its last index backwards before any item is added, so
                // the invoice holds only the lines built in the loop below.
                int Count = ObjInvoice.InvoiceItemDetail.Count;
                if (Count > 0)
                {
                    for (int hRow = Count - 1; hRow >= 0; hRow--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[hRow]);
                    }
                }
                ObjInvoice1 = new ABM6_Invoice.Defination.Invoice();


                // ObjInvoice1 is filled by Set_DataObject_Invoice_1 with the same row index.
                // Whatever InvoiceItemDetail1 holds after that call is then removed, so its lines
                // come only from the item loop.
                Set_DataObject_Invoice_1(ref ObjInvoice1, i);

                Count = ObjInvoice1.InvoiceItemDetail1.Count;
                if (Count > 0)
                {
                    for (int hRow = Count - 1; hRow >= 0; hRow--)
                    {
                        ObjInvoice1.InvoiceItemDetail1.Remove(ObjInvoice1.InvoiceItemDetail1[hRow]);
                    }
                }
                TransactionLogString = "frmGInvoiceDressNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                int SrNo = 0;

                // The loop stops three columns before the end, so those last columns are never
                // read as items. For example, with 45 columns Srow runs from 36 to 41.
                for (int Srow = 36; Srow < dataGridView1.Columns.Count - 3; Srow++)
                {
                    double dQty = 0;
                    double dFQty = 0;

                    if ((dataGridView1[Srow, i + 1].Value != null) && (dataGridView1[Srow, i + 1].Value.ToString().Trim() != ""))
                    {
                        dQty = Convert.ToDouble(dataGridView1[Srow, i + 1].Value.ToString());
                    }

                    // dFQty is never assigned after its declaration, so in practice a column
                    // becomes a line only when its quantity in row i+1 is above zero. SrNo counts
                    // only those columns, giving 1, 2, 3 with no gaps.
                    if ((dQty > 0) || (dFQty > 0))
                    {
                        SrNo += 1;
                        InvoiceTransaction objInvTra = new InvoiceTransaction();
                        InvoiceTransaction objInvTra1 = new InvoiceTransaction();
                        objInvTra.SrNo__IT_SrNo = SrNo;

                        if ((dataGridView1["No", i].Value != null) && (dataGridView1["No", i].Value.ToString().Trim() != ""))
                        {
                            objInvTra.SerialNo__IT_SerialNo = Convert.ToInt32(dataGridView1["No", i].Value.ToString());
                        }

                        // The unit id starts at 1 and is replaced further down when row 6 of the
                        // column holds a value.
                        objInvTra.UnitId__IT_UnitId = 1;

                        if ((dataGridView1[Srow, 0].Value != null) && (dataGridView1[Srow, 0].Value.ToString().Trim() != ""))   //Itemid 0 rOW
                        {
                            objInvTra.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[Srow, 0].Value.ToString());
                        }

                        objInvTra.Pcs__IT_Pcs = dQty;
                        objInvTra.InvQty__IT_InvQty = dQty;
                        objInvTra.RateType__IT_RateType = "P";



                        // Column 17 of row i+2 goes into Note3 on both invoices. It is written
                        // again for every item line with the same value, so it is set only if at
                        // least one item has a quantity.
                        if ((dataGridView1[17, i + 2].Value != null) && (dataGridView1[17, i + 2].Value.ToString().Trim() != ""))
                        {
                            ObjInvoice.Note3__IM_Note3 = dataGridView1[17, i + 2].Value.ToString();
                            ObjInvoice1.Note3__IM_Note3 = dataGridView1[17, i + 2].Value.ToString();
                        }

                        if ((dataGridView1[Srow, i + 2].Value != null) && (dataGridView1[Srow, i + 2].Value.ToString().Trim() != ""))
                        {
                            objInvTra.Rate__IT_Rate = Convert.ToDouble(dataGridView1[Srow, i + 2].Value.ToString());
                        }


                        if ((dataGridView1[Srow, i + 3].Value != null) && (dataGridView1[Srow, i + 3].Value.ToString().Trim() != ""))
                        {
                            objInvTra.PTR__IT_PTR = Convert.ToDouble(dataGridView1[Srow, i + 3].Value.ToString());
                        }
                        if ((dataGridView1[Srow, 2].Value != null) && (dataGridView1[Srow, 2].Value.ToString() != ""))
                        {
                            objInvTra.MRP__IT_MRP = Convert.ToDouble(dataGridView1[Srow, 2].Value.ToString());
                        }
                        // Each amount is rounded to two decimals, with halves rounded away from
                        // zero, before it is used in the next step. Example: quantity 10 at rate
                        // 25.5 gives 255.00. A 5% discount gives 12.75, so the taxable amount is
                        // 242.25.
                        objInvTra.Total1__IT_Total1 = (dQty * objInvTra.Rate__IT_Rate);
                        objInvTra.Total1__IT_Total1 = Math.Round(objInvTra.Total1__IT_Total1, 2, MidpointRounding.AwayFromZero);

                        if ((dataGridView1["Discount", i].Value != null) && (dataGridView1["Discount", i].Value.ToString() != ""))
                        {
                            objInvTra.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1["Discount", i].Value.ToString());
                            // Remark4 keeps the discount percentage as text alongside the numeric
                            // value.
                            objInvTra.Remark4__IT_Remark4 = objInvTra.DiscPer__IT_DisPer.ToString();
                        }
                        objInvTra.DisAmt__IT_DisAmt = ((objInvTra.Total1__IT_Total1 * objInvTra.DiscPer__IT_DisPer) / 100);
                        objInvTra.DisAmt__IT_DisAmt = Math.Round(objInvTra.DisAmt__IT_DisAmt, 2, MidpointRounding.AwayFromZero);
                        objInvTra.TaxablAmt__IT_TaxablAmt = objInvTra.Total1__IT_Total1 - objInvTra.DisAmt__IT_DisAmt;



                        if ((dataGridView1[Srow, 6].Value != null) && (dataGridView1[Srow, 6].Value.ToString() != "")) // Unit id
                        {
                            objInvTra.UnitId__IT_UnitId = int.Parse(dataGridView1[Srow, 6].Value.ToString());
                        }

                        if ((dataGridView1[Srow, 7].Value != null) && (dataGridView1[Srow, 7].Value.ToString() != ""))
                        {
                            objInvTra.HSNId__IT_HSNId = long.Parse(dataGridView1[Srow, 7].Value.ToString()); //HSN id in row 7
                        }
                        else
                        {
                            // A missing HSN id is stored as 0 and is still passed to the GST
                            // lookup.
                            objInvTra.HSNId__IT_HSNId = 0;
                        }
                        // The three rates are reset to zero before the lookup, so any rate the
                        // lookup does not write stays zero for this line.
                        double CGSTPerc = 0;
                        double SGSTPerc = 0;
                        double IGSTPerc = 0;
                        //Get gst using HSnCode
                        alstHSNCode_SelIndexChanged(objInvTra.Rate__IT_Rate, GState, objInvTra.HSNId__IT_HSNId,
                        ref CGSTPerc, ref SGSTPerc, ref IGSTPerc);

                        objInvTra.CGSTPer__IT_CGSTPer = CGSTPerc;
                        objInvTra.SGSTPer__IT_SGSTPer = SGSTPerc;
                        objInvTra.IGSTPer__IT_IGSTPer = IGSTPerc;
                        // Continuing the example, a taxable amount of 242.25 with CGST 9% and SGST
                        // 9% gives 21.8025, rounded to 21.80 each. With IGST 0, the total GST is
                        // 43.60, GSTPer is 18 and SubTotal is 285.85.
                        objInvTra.CGSTAmt__IT_CGSTAmt = (objInvTra.TaxablAmt__IT_TaxablAmt * objInvTra.CGSTPer__IT_CGSTPer) / 100;
                        objInvTra.CGSTAmt__IT_CGSTAmt = Math.Round(objInvTra.CGSTAmt__IT_CGSTAmt, 2, MidpointRounding.AwayFromZero);
                        objInvTra.SGSTAmt__IT_SGSTAmt = (objInvTra.TaxablAmt__IT_TaxablAmt * objInvTra.SGSTPer__IT_SGSTPer) / 100;
                        objInvTra.SGSTAmt__IT_SGSTAmt = Math.Round(objInvTra.SGSTAmt__IT_SGSTAmt, 2, MidpointRounding.AwayFromZero);
                        objInvTra.IGSTAmt__IT_IGSTAmt = (objInvTra.TaxablAmt__IT_TaxablAmt * objInvTra.IGSTPer__IT_IGSTPer) / 100;
                        objInvTra.IGSTAmt__IT_IGSTAmt = Math.Round(objInvTra.IGSTAmt__IT_IGSTAmt, 2, MidpointRounding.AwayFromZero);
                        objInvTra.TotalGST__IT_TotalGST = objInvTra.CGSTAmt__IT_CGSTAmt + objInvTra.SGSTAmt__IT_SGSTAmt + objInvTra.IGSTAmt__IT_IGSTAmt;
                        // When IGST is above zero it alone is the GST rate. Otherwise the rate is
                        // CGST plus SGST.
                        if (objInvTra.IGSTPer__IT_IGSTPer > 0)
                        {
                            objInvTra.GSTPer__IT_GSTPer = objInvTra.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            objInvTra.GSTPer__IT_GSTPer = objInvTra.SGSTPer__IT_SGSTPer + objInvTra.CGSTPer__IT_CGSTPer;
                        }
                        objInvTra.SubTotal__IT_SubTotal = objInvTra.TaxablAmt__IT_TaxablAmt + objInvTra.TotalGST__IT_TotalGST;
                        objInvTra.OrderId__IT_OrderId = SelectedOrderId;
                        ObjInvoice.InvoiceItemDetail.Add(objInvTra);
                        // The log text keeps growing and is written in full after each line is
                        // added, so every later log entry repeats all the earlier text.
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);

                        // The second invoice line uses row i+3 as its rate, the same cell that
                        // gave PTR for the first invoice. objInvTra1 is always created, but it is
                        // added only when this rate is above zero.
                        if ((dataGridView1[Srow, i + 3].Value != null) && (dataGridView1[Srow, i + 3].Value.ToString().Trim() != ""))
                        {
                            objInvTra1.Rate__IT_Rate = Convert.ToDouble(dataGridView1[Srow, i + 3].Value.ToString());
                        }
                        if (objInvTra1.Rate__IT_Rate > 0)
                        {
                            // The second line shares SrNo, serial number, item, quantity and rate
                            // type with the first line. This lets the two invoices be matched line
                            // by line.
                            objInvTra1.SrNo__IT_SrNo = SrNo;
                            objInvTra1.SerialNo__IT_SerialNo = objInvTra.SerialNo__IT_SerialNo;
                            objInvTra1.UnitId__IT_UnitId = 1;
                            objInvTra1.ItemId__IT_ItemId = objInvTra.ItemId__IT_ItemId;
                            objInvTra1.Pcs__IT_Pcs = objInvTra.Pcs__IT_Pcs;
                            objInvTra1.InvQty__IT_InvQty = objInvTra.InvQty__IT_InvQty;
                            objInvTra1.RateType__IT_RateType = objInvTra.RateType__IT_RateType;
                            if ((dataGridView1[Srow, 6].Value != null) && (dataGridView1[Srow, 6].Value.ToString() != ""))
                            {
                                objInvTra1.UnitId__IT_UnitId = int.Parse(dataGridView1[Srow, 6].Value.ToString());
                            }
                            // The discount and rounding follow the first line's steps. Example:
                            // quantity 10 at rate 20 gives 200.00, and a 5% discount leaves 190.00
                            // taxable.
                            objInvTra1.Total1__IT_Total1 = (dQty * objInvTra1.Rate__IT_Rate);
                            objInvTra1.Total1__IT_Total1 = Math.Round(objInvTra1.Total1__IT_Total1, 2, MidpointRounding.AwayFromZero);

                            if ((dataGridView1["Discount", i].Value != null) && (dataGridView1["Discount", i].Value.ToString() != ""))
                            {
                                objInvTra1.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1["Discount", i].Value.ToString());
                                objInvTra1.Remark4__IT_Remark4 = objInvTra1.DiscPer__IT_DisPer.ToString();
                            }
                            objInvTra1.DisAmt__IT_DisAmt = ((objInvTra1.Total1__IT_Total1 * objInvTra1.DiscPer__IT_DisPer) / 100);
                            objInvTra1.DisAmt__IT_DisAmt = Math.Round(objInvTra1.DisAmt__IT_DisAmt, 2, MidpointRounding.AwayFromZero);
                            objInvTra1.TaxablAmt__IT_TaxablAmt = objInvTra1.Total1__IT_Total1 - objInvTra1.DisAmt__IT_DisAmt;

                            // GST is fixed at zero on the second invoice. Its tax amounts are
                            // therefore 0, GSTPer is 0 and SubTotal equals the taxable amount.
                            CGSTPerc = 0;
                            SGSTPerc = 0;
                            IGSTPerc = 0;
                            objInvTra1.CGSTPer__IT_CGSTPer = CGSTPerc;
                            objInvTra1.SGSTPer__IT_SGSTPer = SGSTPerc;
                            objInvTra1.IGSTPer__IT_IGSTPer = IGSTPerc;
                            objInvTra1.CGSTAmt__IT_CGSTAmt = (objInvTra1.TaxablAmt__IT_TaxablAmt * objInvTra1.CGSTPer__IT_CGSTPer) / 100;
                            objInvTra1.CGSTAmt__IT_CGSTAmt = Math.Round(objInvTra1.CGSTAmt__IT_CGSTAmt, 2, MidpointRounding.AwayFromZero);
                            objInvTra1.SGSTAmt__IT_SGSTAmt = (objInvTra1.TaxablAmt__IT_TaxablAmt * objInvTra1.SGSTPer__IT_SGSTPer) / 100;
                            objInvTra1.SGSTAmt__IT_SGSTAmt = Math.Round(objInvTra1.SGSTAmt__IT_SGSTAmt, 2, MidpointRounding.AwayFromZero);
                            objInvTra1.IGSTAmt__IT_IGSTAmt = (objInvTra1.TaxablAmt__IT_TaxablAmt * objInvTra1.IGSTPer__IT_IGSTPer) / 100;
                            objInvTra1.IGSTAmt__IT_IGSTAmt = Math.Round(objInvTra1.IGSTAmt__IT_IGSTAmt, 2, MidpointRounding.AwayFromZero);
                            objInvTra1.TotalGST__IT_TotalGST = objInvTra1.CGSTAmt__IT_CGSTAmt + objInvTra1.SGSTAmt__IT_SGSTAmt + objInvTra1.IGSTAmt__IT_IGSTAmt;
                            if (objInvTra1.IGSTPer__IT_IGSTPer > 0)
                            {
                                objInvTra1.GSTPer__IT_GSTPer = objInvTra1.IGSTPer__IT_IGSTPer;
                            }
                            else
                            {
                                objInvTra1.GSTPer__IT_GSTPer = objInvTra1.SGSTPer__IT_SGSTPer + objInvTra1.CGSTPer__IT_CGSTPer;
                            }
                            objInvTra1.SubTotal__IT_SubTotal = objInvTra1.TaxablAmt__IT_TaxablAmt + objInvTra1.TotalGST__IT_TotalGST;
                            objInvTra1.OrderId__IT_OrderId = SelectedOrderId;
                            ObjInvoice1.InvoiceItemDetail1.Add(objInvTra1);
                            TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                            Program.oGlobal.objLog.WriteLog(TransactionLogString);
                        }



                    }
                }
                // Charges and totals are set only after every item line exists. The main invoice
                // gets the TCS percentage found above, and the second invoice always gets 0.
                SetChargesAndTotal(TCSPer, ref ObjInvoice);
                SetChargesAndTotal1(0, ref ObjInvoice1);
            }
            catch (Exception ex)
            {
                // The message names the form, this method and the exception. It is shown to the
                // user and written to the exception log, and nothing is rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }

    }


}

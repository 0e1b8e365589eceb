/*
 * Turns a saved purchase document into stock rows. For each item line it fills a StockMaster, and
 * in some paths a Stockreference, and passes it to ObjAmiDL.Save; some paths then recalculate
 * opening and closing stock for the items touched. All methods share the partial class's cn,
 * objCmp, oGlobal, ObjAmiDL and LogMessage fields. Every method catches any exception, shows it in
 * a message box and writes it to the exception log, so callers never see a failure, and rows
 * handed to Save before the failure are not undone here. The ZENVATEC path writes one row per
 * piece, numbered from Max_SerialNo, and copies each row into stock_reference.
 */
using System;
using System.Windows.Forms;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using System.Reflection;
using MySql.Data.MySqlClient;
using ABM6_Item;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {


        
        /// <summary>
        /// Writes one '+' StockMaster row per purchase line, except lines in the GST charges group.
        /// When OpeningFlag is true it then recalculates opening and closing stock once for each
        /// distinct item stored under this document id.
        /// </summary>
        public void Save_PurchaseToStockMaster(ref Purchase ObjInvoice, string SaveFlag, bool OpeningFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                StockMaster objStockMaster = new StockMaster(objCmp, oGlobal);

                int i = 0;
                while (i < ObjInvoice.InvoiceItemDetail.Count)
                {
                    // Each line gets its own StockMaster object, so no value carries over from
                    // the line before.
                    objStockMaster = new StockMaster(objCmp, oGlobal);
                    objStockMaster.Id__S_Id = ObjInvoice.Id__IM_Id;
                    objStockMaster.MacId__S_MacId = ObjInvoice.MacId__IM_MacId;
                    objStockMaster.RecId__S_RecId = ObjInvoice.RecordId__IM_RecId;
                    objStockMaster.Date__S_Date = ObjInvoice.Date__IM_Date;
                    objStockMaster.Year__S_Year = ObjInvoice.Year__IM_Year;
                    // Entry number is left empty in this path, and the bill number holds the
                    // purchase's invoice number as text.
                    objStockMaster.EntryNo__S_EntryNo = "";
                    objStockMaster.Remarks__S_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                    // The cast to long throws if the customer id cannot convert, and the catch
                    // below then ends the whole save.
                    objStockMaster.AccId__S_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                    objStockMaster.QtySign__S_QtySign = '+';
                    objStockMaster.BillNo__S_BillNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                    objStockMaster.VoucherType__S_VoucherType = ObjInvoice.Type__IM_Type.ToString();

                    // Serial, item and second item ids round-trip through text. A value that does
                    // not parse as an int or long throws, stops the loop at this line and leaves
                    // earlier lines already saved.
                    objStockMaster.SrNo__S_SrNo = int.Parse(ObjInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    objStockMaster.ItemId__S_ItemId = long.Parse(ObjInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    objStockMaster.ItemId2__S_ItemId2 = long.Parse(ObjInvoice.InvoiceItemDetail[i].ItemId1__IT_ItemId1.ToString());
                    // A positive stock quantity always wins. Otherwise rate type "P" takes pieces
                    // and any other rate type takes metres. Example: StockQty 0, Pcs 12, Mtrs 30.5
                    // gives Qty 12 for "P" and 30.5 for any other type.
                    if (ObjInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                    {
                        objStockMaster.Qty__S_Qty = double.Parse(ObjInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                    }
                    else
                    {
                        if (ObjInvoice.InvoiceItemDetail[i].RateType__IT_RateType == "P")
                        {
                            objStockMaster.Qty__S_Qty = double.Parse(ObjInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                        }
                        else
                        {
                            objStockMaster.Qty__S_Qty = double.Parse(ObjInvoice.InvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        }
                    }
                   // Size, colour and colour ids are assigned only when non-null, so a null leaves
                   // them empty.
                   if( ObjInvoice.InvoiceItemDetail[i].Size__IT_Size!=null)
                   {
                       objStockMaster.Size__S_Size = ObjInvoice.InvoiceItemDetail[i].Size__IT_Size.ToString();
                   }
                   if( ObjInvoice.InvoiceItemDetail[i].Color__IT_Color!=null)
                   {
                       objStockMaster.Color__S_Color = ObjInvoice.InvoiceItemDetail[i].Color__IT_Color.ToString();
                   }
                   
                    if(ObjInvoice.InvoiceItemDetail[i].ColorIds__IT_ColorIds!=null)
                    {
                        objStockMaster.ColorIds__S_ColorIds = ObjInvoice.InvoiceItemDetail[i].ColorIds__IT_ColorIds.ToString();
                    }
                  
                    // The per-size quantities, XS through FREESIZE, are copied unchanged from the
                    // line.
                    objStockMaster.XS__S_XS = ObjInvoice.InvoiceItemDetail[i].XS__IT_XS;
                    objStockMaster.S__S_S = ObjInvoice.InvoiceItemDetail[i].S__IT_S;
                    objStockMaster.M__S_M = ObjInvoice.InvoiceItemDetail[i].M__IT_M;
                    objStockMaster.L__S_L = ObjInvoice.InvoiceItemDetail[i].L__IT_L;

                    objStockMaster.XL__S_XL = ObjInvoice.InvoiceItemDetail[i].XL__IT_XL;
                    objStockMaster.TwoXL__S_2XL = ObjInvoice.InvoiceItemDetail[i].TwoXL__IT_2XL;
                    objStockMaster.ThreeXL__S_3XL = ObjInvoice.InvoiceItemDetail[i].ThreeXL__IT_3XL;
                    objStockMaster.FourXL__S_4XL = ObjInvoice.InvoiceItemDetail[i].FourXL__IT_4XL;
                    objStockMaster.FiveXL__S_5XL = ObjInvoice.InvoiceItemDetail[i].FiveXL__IT_5XL;
                    objStockMaster.SixXL__S_6XL = ObjInvoice.InvoiceItemDetail[i].SixXL__IT_6XL;
                    objStockMaster.SevenXL__S_7XL = ObjInvoice.InvoiceItemDetail[i].SevenXL__IT_7XL;
                    objStockMaster.EightXL__S_8XL = ObjInvoice.InvoiceItemDetail[i].EightXL__IT_8XL;
                    objStockMaster.NineXL__S_9XL = ObjInvoice.InvoiceItemDetail[i].NineXL__IT_9XL;
                    objStockMaster.TenXL__S_10XL = ObjInvoice.InvoiceItemDetail[i].TenXL__IT_10XL;
                    objStockMaster.FREESIZE__S_FREESIZE = ObjInvoice.InvoiceItemDetail[i].FREESIZE__IT_FREESIZE;

                    objStockMaster.Rate__S_Rate = ObjInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                    // This overwrites the header remark assigned earlier, so the stored remark is
                    // the line's Remark1, even when that is null.
                    objStockMaster.Remarks__S_Remarks = ObjInvoice.InvoiceItemDetail[i].Remark1__IT_Remark1;



                     // The roll number is taken from the line's third description field.
                     objStockMaster.RollNo__S_RollNo = ObjInvoice.InvoiceItemDetail[i].Desc3__IT_Desc3;
                    objStockMaster.SaveFlag = "New";
                    objStockMaster.WhereCondition = "";
                    // A line whose group equals oGlobal.GSTChargesGroup is built but never saved.
                    // Every other line is saved.
                    if (ObjInvoice.InvoiceItemDetail[i].GroupNo != oGlobal.GSTChargesGroup)
                    {
                        AmiData objAmiData = new AmiData();
                        // StockMaster is handed to the shared data layer as an AmiData, so one
                        // Save method serves every record type in this file.
                        objAmiData = objStockMaster;
                        ObjAmiDL.Save(objAmiData);
                    }
                    i++;
                }
                if (OpeningFlag == true)
                {
                    // The recalculation runs only after every line has been passed to Save. The
                    // query below therefore sees this document's rows, as far as Save has written
                    // them.
                    cn = objCmp.ConnectForReader(0);
                    // GROUP BY returns each item id once, so an item that appears on three lines
                    // is recalculated once rather than three times.
                    string strQuery = " select IT_ItemId from purchase_transaction where IT_Id = " + ObjInvoice.Id__IM_Id + " group by IT_ItemId";
                    System.Data.DataTable dt = new System.Data.DataTable();

                    MySqlDataAdapter sda = new MySqlDataAdapter(strQuery, cn);
                    sda.Fill(dt);
                    i = 0;
                    while (i < dt.Rows.Count)
                    {
                        // A NULL item id would become an empty string here and fail to parse,
                        // which ends the recalculation through the catch.
                        long lngItemId = long.Parse(dt.Rows[i]["IT_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock_Transaction(lngItemId, objCmp, oGlobal, ObjAmiDL);
                        i = i + 1;
                    }
                } 
                    
            }
            

            catch (Exception e)
            {
                // Builds a message of the form "Err ~ <runtime class name> ~ <method>() :
                // <message> Source : <source>". It is shown to the user and then logged, and the
                // method returns normally.
                LogMessage = "Err ~ "+this.GetType().Name+ " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message
                    + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Returns one more than the highest SR_serialNo among every stock_reference row with
        /// process type '+'. It returns 1 when there is no such row or when anything fails.
        /// Example: a highest value of 41 returns 42.
        /// </summary>
        public int Max_SerialNo(long ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = " select max(SR_serialNo) from stock_reference where SR_ProcessType = '+' ";
                MySqlCommand cmd1 = new MySqlCommand(strQuery, cn);
                MySqlDataReader dr = cmd1.ExecuteReader();
                int Max_Serial = 0;
                // MAX always yields exactly one row, so the row is read without checking for one
                // first.
                dr.Read();
                // MAX returns NULL on an empty set, which arrives as DBNull and starts numbering
                // at 1.
                if (dr.GetValue(0) is System.DBNull)
                {
                    Max_Serial = 1;
                }
                else
                {
                    // The stored maximum must fit an int. A larger value throws, and the catch
                    // returns 1.
                    Max_Serial = int.Parse(dr.GetValue(0).ToString());
                    Max_Serial++;
                }
                return Max_Serial;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message
                    + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 1;
            }
            

        }
         
        /// <summary>
        /// Like Save_PurchaseToStockMaster, but it also stores modified and entry dates, the
        /// invoice number as entry number and the customer reference as bill number. Godown and
        /// rack come from Extra4 and Extra3. Each piece becomes its own stock row with a serial
        /// number and a matching stock_reference row.
        /// </summary>
        public void Save_PurchaseToStockMaster_ZENVATEC(ref Purchase ObjInvoice, string SaveFlag, bool OpeningFlag)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                StockMaster objStockMaster = new StockMaster(objCmp, oGlobal);

                int i = 0;
                while (i < ObjInvoice.InvoiceItemDetail.Count)
                {
                    objStockMaster = new StockMaster(objCmp, oGlobal);
                    objStockMaster.Id__S_Id = ObjInvoice.Id__IM_Id;
                    objStockMaster.MacId__S_MacId = ObjInvoice.MacId__IM_MacId;
                    objStockMaster.RecId__S_RecId = ObjInvoice.RecordId__IM_RecId;
                    objStockMaster.Date__S_Date = ObjInvoice.Date__IM_Date;
                    objStockMaster.ModifiedDate__S_ModifiedDate = ObjInvoice.ModifiedDate__IM_ModifiedDate;
                    objStockMaster.EntryDate__S_EntryDate = ObjInvoice.EntryDate__IM_EntryDate;

                     objStockMaster.Year__S_Year = ObjInvoice.Year__IM_Year;
                    // Unlike the purchase path, the entry number is filled here.
                    // Save_PurchaseToStockReference_ZENVATEC copies it into the reference row's
                    // invoice number.
                    objStockMaster.EntryNo__S_EntryNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                    objStockMaster.Remarks__S_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                    objStockMaster.AccId__S_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                    // ToString on a null customer reference throws, and the catch ends the save
                    // for this and all later lines.
                    objStockMaster.BillNo__S_BillNo = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();

                    objStockMaster.VoucherType__S_VoucherType = ObjInvoice.Type__IM_Type.ToString();
                    objStockMaster.SrNo__S_SrNo = int.Parse(ObjInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    objStockMaster.ItemId__S_ItemId = long.Parse(ObjInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    objStockMaster.ItemId2__S_ItemId2 = long.Parse(ObjInvoice.InvoiceItemDetail[i].ItemId1__IT_ItemId1.ToString());

                    // As in the purchase path, a field that is null on this line is left empty.
                    // That includes godown and rack.
                    if (ObjInvoice.InvoiceItemDetail[i].Size__IT_Size != null)
                    {
                        objStockMaster.Size__S_Size = ObjInvoice.InvoiceItemDetail[i].Size__IT_Size.ToString();
                    }
                    if (ObjInvoice.InvoiceItemDetail[i].Color__IT_Color != null)
                    {
                        objStockMaster.Color__S_Color = ObjInvoice.InvoiceItemDetail[i].Color__IT_Color.ToString();
                    }

                    if (ObjInvoice.InvoiceItemDetail[i].ColorIds__IT_ColorIds != null)
                    {
                        objStockMaster.ColorIds__S_ColorIds = ObjInvoice.InvoiceItemDetail[i].ColorIds__IT_ColorIds.ToString();
                    }
                    if (ObjInvoice.InvoiceItemDetail[i].Extra4__IT_Extra4 != null)
                    {
                        objStockMaster.Godown__S_Godown = ObjInvoice.InvoiceItemDetail[i].Extra4__IT_Extra4.ToString();
                    }
                    if (ObjInvoice.InvoiceItemDetail[i].Extra3__IT_Extra3 != null)
                    {
                        objStockMaster.RackNo__S_RackNo = ObjInvoice.InvoiceItemDetail[i].Extra3__IT_Extra3.ToString();
                    }
                    
                    // The rate is set before the piece loop, so every row for this line shares it.
                    objStockMaster.Rate__S_Rate = ObjInvoice.InvoiceItemDetail[i].Rate__IT_Rate;

                    objStockMaster.QtySign__S_QtySign = '+';
                    // The default of 1 means a line that is not piece-rated, or has zero pieces,
                    // produces exactly one row.
                    double dblpcs = 1;
                    double dblmtr = 0;
                    // Only a "P" line with a positive piece count is split. Example: Pcs 3 gives
                    // three rows. Pcs 2.5 also gives three rows, because j takes 0, 1 and 2 while
                    // j < 2.5.
                    if (ObjInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs > 0 && ObjInvoice.InvoiceItemDetail[i].RateType__IT_RateType== "P")

                    {
                        dblpcs = ObjInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs;
                    }
                        // Metres are read for every line but used only as the quantity of lines
                        // that are not "P".
                        dblmtr = ObjInvoice.InvoiceItemDetail[i].Mtrs__IT_Mtrs;
                    
                        // The starting serial is read once per item line and then counted up
                        // locally for each piece. Example: a start of 42 with 3 pieces gives
                        // serials 42, 43 and 44.
                        int serialNo = Max_SerialNo(objStockMaster.ItemId__S_ItemId);
                        int j = 0;
                        while (j < dblpcs)
                        {
                            // A piece-rated row always carries Qty 1, so the pieces of a line add
                            // up to its piece count. Any other row carries the whole metre figure.
                            if (ObjInvoice.InvoiceItemDetail[i].RateType__IT_RateType == "P")
                        {
                            objStockMaster.Qty__S_Qty = 1;
                        }
                        else
                        {
                            objStockMaster.Qty__S_Qty = dblmtr;
                        }
                        // The same object is saved again for each piece, with SaveFlag "New" and
                        // only the serial number, and for non-"P" lines the quantity, changing
                        // between saves.
                        objStockMaster.SerialNo__S_SerialNo = serialNo;
                        objStockMaster.SaveFlag = "New";
                        objStockMaster.WhereCondition = "";
                        AmiData objAmiData = new AmiData();
                        objAmiData = objStockMaster;
                        ObjAmiDL.Save(objAmiData);
                        // The object just saved is passed by reference, so the stock_reference row
                        // copies this exact serial, quantity, godown and rack. A failure in that
                        // call is caught there, and this loop carries on.
                        Save_PurchaseToStockReference_ZENVATEC(ref objStockMaster);
                        serialNo = serialNo + 1;
                        j=j+1;
                    }

                    // Here the recalculation runs inside the line loop, after each line's pieces
                    // are saved. An item on several lines is therefore recalculated once per line,
                    // through UpdateopeningClosing_Stock rather than the _Transaction variant.
                    if (OpeningFlag == true)
                    {
                        UpdateOPStock.UpdateopeningClosing_Stock(objStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                    }

                    i++;
                }


            }

            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message
                    + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Copies one StockMaster row into a new Stockreference with process type "+" and clear
        /// flag "F", then saves it. Rows saved here are what Max_SerialNo counts when it picks the
        /// next serial start.
        /// </summary>
        public void Save_PurchaseToStockReference_ZENVATEC(ref StockMaster ObjInvoice)
        {
            try
            {

                Stockreference objstockMaster = new Stockreference();
                objstockMaster.Id__SR_Id = ObjInvoice.Id__S_Id;
                objstockMaster.MacId__SR_MacId = ObjInvoice.MacId__S_MacId;
                objstockMaster.RecId__SR_RecId = ObjInvoice.RecId__S_RecId;
                objstockMaster.Date__SR_Date = ObjInvoice.Date__S_Date;
                objstockMaster.Year__SR_Year = ObjInvoice.Year__S_Year;
                objstockMaster.InvNo__SR_InvNo = ObjInvoice.EntryNo__S_EntryNo;
                // Convert.ToInt64 changes nothing here, because AccId is already assigned from a
                // long in the caller.
                objstockMaster.AccId__SR_AccId = Convert.ToInt64(ObjInvoice.AccId__S_AccId);

                // The ToString calls mean a null entry number, bill number or voucher type throws.
                // The catch below then reports it and no reference row is saved for this piece.
                objstockMaster.InvNo__SR_InvNo = ObjInvoice.EntryNo__S_EntryNo.ToString();
                objstockMaster.RefNo__SR_RefNo = ObjInvoice.BillNo__S_BillNo.ToString();
                objstockMaster.Type__SR_Type = ObjInvoice.VoucherType__S_VoucherType.ToString();

                // The serial and item ids pass through text and back, with the same parse rules as
                // in the stock row.
                objstockMaster.SrNo__SR_SRNo = int.Parse(ObjInvoice.SrNo__S_SrNo.ToString());
                objstockMaster.ItemId__SR_ItemId = long.Parse(ObjInvoice.ItemId__S_ItemId.ToString());
                objstockMaster.Remarks__SR_Remarks = ObjInvoice.Remarks__S_Remarks;

                // Optional fields left null on the stock row stay unset here too, mirroring the
                // null checks in the caller.
                if (ObjInvoice.Godown__S_Godown != null)
                {
                    objstockMaster.Godown__SR_Godown = ObjInvoice.Godown__S_Godown.ToString();
                }
                if (ObjInvoice.RackNo__S_RackNo != null)
                {
                    objstockMaster.RackNo__SR_RackNo = ObjInvoice.RackNo__S_RackNo.ToString();
                }
                if (ObjInvoice.Size__S_Size != null)
                {
                    objstockMaster.Size__SR_Size = ObjInvoice.Size__S_Size.ToString();
                }
                if (ObjInvoice.Color__S_Color != null)
                {
                    objstockMaster.Color__SR_Color = ObjInvoice.Color__S_Color.ToString();
                }

                if (ObjInvoice.ColorIds__S_ColorIds != null)
                {
                    objstockMaster.ColorIds__SR_ColorIds = ObjInvoice.ColorIds__S_ColorIds.ToString();
                }

                objstockMaster.Rate__SR_Rate = ObjInvoice.Rate__S_Rate;
                objstockMaster.Qty__SR_Qty = ObjInvoice.Qty__S_Qty;
                // "+" is the value Max_SerialNo filters on, so every reference row saved here
                // raises the next starting serial.
                objstockMaster.ProcessType__SR_ProcessType = "+";
                objstockMaster.SerialNo__SR_SerialNo = ObjInvoice.SerialNo__S_SerialNo;
                objstockMaster.Clear__SR_Clear = "F";
                objstockMaster.SaveFlag = "New";
                objstockMaster.WhereCondition = "";
                AmiData objAmiData = new AmiData();
                objAmiData = objstockMaster;
                ObjAmiDL.Save(objAmiData);

            }

            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message
                    + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        /// <summary>
        /// Unlike the other paths, this one creates a single StockMaster and reassigns the same
        /// fields on it for every line. The quantity falls back to pieces only, never metres, and
        /// no line is skipped and no stock recalculation follows.
        /// </summary>
        public void Save_InvoiceToStockMaster(ref Purchase I, string SaveFlag)
        {
            try
            {
                StockMaster objStockMaster = new StockMaster(objCmp, oGlobal);

                int i = 0;
                while (i < I.InvoiceItemDetail.Count)
                {
                    objStockMaster.Id__S_Id = I.Id__IM_Id;
                    objStockMaster.MacId__S_MacId = I.MacId__IM_MacId;
                    objStockMaster.RecId__S_RecId = I.RecordId__IM_RecId;
                    objStockMaster.Date__S_Date = I.Date__IM_Date;
                    objStockMaster.Year__S_Year = I.Year__IM_Year;
                    objStockMaster.EntryNo__S_EntryNo = "";
                    objStockMaster.Remarks__S_Remarks = I.Remarks1__IM_Remarks1;
                    objStockMaster.AccId__S_AccId = (long)I.CustomerId__IM_CustId;
                    objStockMaster.QtySign__S_QtySign = '+';
                    objStockMaster.BillNo__S_BillNo = I.InvoiceNumber__IM_InvoiceNo.ToString();
                    objStockMaster.VoucherType__S_VoucherType = I.Type__IM_Type.ToString();

                    objStockMaster.SrNo__S_SrNo = int.Parse(I.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    objStockMaster.ItemId__S_ItemId = long.Parse(I.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    // Example: StockQty 0 and Pcs 5 give Qty 5 whatever the rate type. StockQty 8
                    // gives 8.
                    if (I.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                    {
                        objStockMaster.Qty__S_Qty = double.Parse(I.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                    }
                    else
                    {
                        objStockMaster.Qty__S_Qty = double.Parse(I.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    }

                    objStockMaster.Rate__S_Rate = I.InvoiceItemDetail[i].Rate__IT_Rate;
                    objStockMaster.SaveFlag = "New";
                    objStockMaster.WhereCondition = "";
                    AmiData objAmiData = new AmiData();
                    objAmiData = objStockMaster;
                    // Each save passes the same object, refilled with the next line's values
                    // before the next call.
                    ObjAmiDL.Save(objAmiData);
                    i++;
                }


            }

            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message
                    + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        /// <summary>
        /// Works only when ObjInvoice is really a Purchase. Any other type throws
        /// InvalidCastException at the cast, which the catch reports before anything is saved.
        /// </summary>
        public void Save_InvoiceToStockMaster_VNT(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                StockMaster objStockMaster = new StockMaster(objCmp, oGlobal);
                Purchase I = (Purchase)ObjInvoice;

                int i = 0;
                while (i < I.InvoiceItemDetail.Count)
                {
                    objStockMaster.Id__S_Id = I.Id__IM_Id;
                    objStockMaster.MacId__S_MacId = I.MacId__IM_MacId;
                    objStockMaster.RecId__S_RecId = I.RecordId__IM_RecId;
                    objStockMaster.Date__S_Date = I.Date__IM_Date;
                    objStockMaster.Year__S_Year = I.Year__IM_Year;
                    objStockMaster.EntryNo__S_EntryNo = "";
                    objStockMaster.Remarks__S_Remarks = I.Remarks1__IM_Remarks1;
                    objStockMaster.AccId__S_AccId = (long)I.CustomerId__IM_CustId;
                    objStockMaster.QtySign__S_QtySign = '+';
                    objStockMaster.BillNo__S_BillNo = I.InvoiceNumber__IM_InvoiceNo.ToString();
                    // This reads the type through the BaseInvoice reference. It is the same object
                    // as I, so the value equals I.Type__IM_Type.
                    objStockMaster.VoucherType__S_VoucherType = ObjInvoice.Type__IM_Type.ToString();

                    objStockMaster.SrNo__S_SrNo = int.Parse(I.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    objStockMaster.ItemId__S_ItemId = long.Parse(I.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    if (I.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                    {
                        objStockMaster.Qty__S_Qty = double.Parse(I.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                    }
                    else
                    {
                        objStockMaster.Qty__S_Qty = double.Parse(I.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    }
                    // The roll number comes from Remark1 and the category from Remark3. ToString
                    // makes a null in either one throw and stops the loop.
                    objStockMaster.RollNo__S_RollNo = I.InvoiceItemDetail[i].Remark1__IT_Remark1.ToString();
                    objStockMaster.Category__S_Category = I.InvoiceItemDetail[i].Remark3__IT_Remark3.ToString();
                    objStockMaster.Rate__S_Rate = I.InvoiceItemDetail[i].Rate__IT_Rate;
                    objStockMaster.SaveFlag = "New";
                    objStockMaster.WhereCondition = "";
                    AmiData objAmiData = new AmiData();
                    objAmiData = objStockMaster;
                    ObjAmiDL.Save(objAmiData);

                    // Opening and closing stock are recalculated after every line, so an item that
                    // repeats across lines is recalculated each time.
                    UpdateOPStock.UpdateopeningClosing_Stock(objStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL); 
                    i++;
                }


            }

            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message
                    + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

       
        
        /// <summary>
        /// Writes one stock_reference row per purchase line, using the document prefix as type and
        /// the customer reference as invoice number. Pieces and metres are stored separately, and
        /// the reference id is either the document's own RefId or, for StrType "C", the challan id
        /// looked up from it.
        /// </summary>
        public void Save_InvoiceToStockRefernce_Return(ref BaseInvoice ObjInvoice, string SaveFlag, string StrType)
        {
            try
            {
                Purchase I = (Purchase)ObjInvoice;
                int i = 0;
                while (i < I.InvoiceItemDetail.Count)
                {
                    Stockreference objstockMaster = new Stockreference();
                    objstockMaster.Id__SR_Id = I.Id__IM_Id;
                    objstockMaster.MacId__SR_MacId = I.MacId__IM_MacId;
                    objstockMaster.RecId__SR_RecId = I.RecordId__IM_RecId;
                    objstockMaster.UserId__SR_UserId = I.UserId__IM_UserId;
                    objstockMaster.Date__SR_Date = I.Date__IM_Date;
                    objstockMaster.Year__SR_Year = I.Year__IM_Year;
                    objstockMaster.Type__SR_Type = I.Prefix__IM_Prefix;

                    objstockMaster.Remarks__SR_Remarks = I.Remarks1__IM_Remarks1;
                    objstockMaster.AccId__SR_AccId = (long)I.CustomerId__IM_CustId;
                    objstockMaster.InvNo__SR_InvNo = I.CustRefNo__IM_CustRefNo.ToString();

                    objstockMaster.SrNo__SR_SRNo = int.Parse(I.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    objstockMaster.ItemId__SR_ItemId = long.Parse(I.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    objstockMaster.Qty__SR_Qty = double.Parse(I.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    objstockMaster.Mtrs__SR_Mtrs = double.Parse(I.InvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());
                    objstockMaster.Rate__SR_Rate = double.Parse(I.InvoiceItemDetail[i].Rate__IT_Rate.ToString());
                    objstockMaster.RefId__SR_RefId = 0;
                    objstockMaster.RefType__SR_RefType = "Z";
                    objstockMaster.Clear__SR_Clear = "F";
                    // The clear flag stays "F" unless the line carries a non-empty Cleard value,
                    // which then replaces it unchanged.
                    if (I.InvoiceItemDetail[i].Cleard != null && I.InvoiceItemDetail[i].Cleard.ToString() != "")
                    {
                        objstockMaster.Clear__SR_Clear = I.InvoiceItemDetail[i].Cleard.ToString();
                    }
                    objstockMaster.ManualClear__SR_ManualClear = "F";
                    // This replaces the 0 assigned above, so the reference id starts as the
                    // document's RefId.
                    objstockMaster.RefId__SR_RefId = I.RefId__IM_RefId;
                    if (StrType == "C")
                    {
                        // For "C", the document's RefId is treated as a purchase_transaction
                        // IT_Id, and its challan id replaces the reference.
                        objstockMaster.RefId__SR_RefId = Read_ChallanId(I.RefId__IM_RefId);
                    }
                    // RefType becomes "P" only for a positive reference id. Example: StrType "C",
                    // RefId 57, lookup returns 0 gives RefType "Z". RefId 57 with any other
                    // StrType gives "P".
                    if (objstockMaster.RefId__SR_RefId > 0)
                    {
                        objstockMaster.RefType__SR_RefType = "P";
                    }
                    objstockMaster.SaveFlag = "New";
                    objstockMaster.WhereCondition = "";
                    AmiData objAmiData = new AmiData();
                    objAmiData = objstockMaster;
                    ObjAmiDL.Save(objAmiData);
                    i++;
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message
                    + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);


            }
        }

        /// <summary>
        /// Returns IT_ChallanId from the first purchase_transaction row whose IT_Id equals Id, and
        /// 0 when no row matches or anything fails. It opens connection slot 1, while the rest of
        /// this file uses slot 0.
        /// </summary>
        public long Read_ChallanId(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("select IT_ChallanId from purchase_transaction  where IT_Id  =" + Id + "", cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                long lngResult = 0;
                if (dr.HasRows == true)
                {
                    dr.Read();
                    // A NULL challan id reads as DBNull, whose text is empty, so long.Parse
                    // throws. The catch then shows the error and returns 0.
                    lngResult = long.Parse(dr["IT_ChallanId"].ToString());
                }
                return lngResult;

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message
                    + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }




    }
}

/*
 * Writes an item's opening stock into a stock record and builds the JSON text for an e-way bill
 * request and for its print view. Save_ItemToStockMaster copies ids, date and sale rate from an
 * Item into a StockMaster and spreads the per-size opening quantities into fixed size columns. It
 * saves the row only when the total is non-zero, then asks UpdateOPStock to refresh the item's
 * opening and closing stock. The get_data methods build JSON by string concatenation: a master
 * method returns a header that ends in an open itemList array, and a transaction method appends
 * one item object to the text passed in, so items are added by calling it repeatedly on the
 * previous result. JsonText escapes the free-text fields inside those strings.
 */
using System;
using LorraTor;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Reference;
using ABM6_Challan;
using ABM6_Account;
using Weldano;
using ABM6_Voucher.Defination;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Builds one StockMaster row for an item's opening stock, saves it through ObjAmiDL, then
        /// refreshes the item's opening and closing stock. No exception reaches the caller: any
        /// exception is shown in a message box and written to the exception log.
        /// </summary>
        public void Save_ItemToStockMaster(Item objBaseItem)
        {
            try
            {
                //Saving to StockMaster table
                StockMaster objStockMaster = new StockMaster(objCmp, oGlobal);
                // The item id fills both the row id and the ItemId column, and the MacId and RecId
                // pair is carried over from the item.
                objStockMaster.Id__S_Id = objBaseItem.Id__IM_ItemId;
                objStockMaster.MacId__S_MacId = objBaseItem.MacId__IM_MacId;
                objStockMaster.RecId__S_RecId = objBaseItem.RecordId__IM_RecId;
                // The stock date is the item's Fromdate, while the entry and modified dates take
                // the current clock time.
                objStockMaster.Date__S_Date = objBaseItem.Fromdate;
                objStockMaster.EntryDate__S_EntryDate = DateTime.Now;
                objStockMaster.ModifiedDate__S_ModifiedDate = DateTime.Now;
                objStockMaster.Year__S_Year = objCmp.CurrentYear;
                // These fixed values for entry number, account, sign, bill numbers, voucher type
                // and serial number are the same for every item.
                objStockMaster.EntryNo__S_EntryNo = "";
                objStockMaster.AccId__S_AccId = 0;
                objStockMaster.QtySign__S_QtySign = '+';
                objStockMaster.BillNo__S_BillNo = "1";
                objStockMaster.StrBillNo__S_StrBillNo = "1";
                objStockMaster.VoucherType__S_VoucherType = "IO";
                objStockMaster.SrNo__S_SrNo = 1;
                objStockMaster.ItemId__S_ItemId = objBaseItem.Id__IM_ItemId;
                // The rate is taken from the item's first sale rate.
                objStockMaster.Rate__S_Rate = objBaseItem.SaleRate1__IM_SRate1;
                // OpQty sums the opening stock of every size entry, including entries whose size
                // label matches none of the branches below.
                double OpQty = 0;

                //Filling up the Sizewise Quantity
                if (objBaseItem.SizeDetail != null)
                {
                    // Each entry's size label is matched by exact, case-sensitive string
                    // comparison. If two entries share a label, the later one overwrites the
                    // column, but both are added to OpQty. Example: entries M=5, L=3 and an
                    // unknown label with 2 set M to 5 and L to 3, and make the total 10.
                    for (int i = 0; i < objBaseItem.SizeDetail.Count; i++)
                    {
                        OpQty += objBaseItem.SizeDetail[i].OpStock;
                        if (objBaseItem.SizeDetail[i].Size__IM_Size == "XS")
                        {
                            objStockMaster.XS__S_XS = objBaseItem.SizeDetail[i].OpStock;
                        }
                        else if (objBaseItem.SizeDetail[i].Size__IM_Size == "S")
                        {
                            objStockMaster.S__S_S = objBaseItem.SizeDetail[i].OpStock;
                        }
                        else if (objBaseItem.SizeDetail[i].Size__IM_Size == "M")
                        {
                            objStockMaster.M__S_M = objBaseItem.SizeDetail[i].OpStock;
                        }
                        else if (objBaseItem.SizeDetail[i].Size__IM_Size == "L")
                        {
                            objStockMaster.L__S_L = objBaseItem.SizeDetail[i].OpStock;
                        }
                        else if (objBaseItem.SizeDetail[i].Size__IM_Size == "XL")
                        {
                            objStockMaster.XL__S_XL = objBaseItem.SizeDetail[i].OpStock;
                        }
                        else if (objBaseItem.SizeDetail[i].Size__IM_Size == "2XL")
                        {
                            objStockMaster.TwoXL__S_2XL = objBaseItem.SizeDetail[i].OpStock;
                        }
                        else if (objBaseItem.SizeDetail[i].Size__IM_Size == "3XL")
                        {
                            objStockMaster.ThreeXL__S_3XL = objBaseItem.SizeDetail[i].OpStock;
                        }
                        else if (objBaseItem.SizeDetail[i].Size__IM_Size == "4XL")
                        {
                            objStockMaster.FourXL__S_4XL = objBaseItem.SizeDetail[i].OpStock;
                        }
                        else if (objBaseItem.SizeDetail[i].Size__IM_Size == "5XL")
                        {
                            objStockMaster.FiveXL__S_5XL = objBaseItem.SizeDetail[i].OpStock;
                        }
                        else if (objBaseItem.SizeDetail[i].Size__IM_Size == "6XL")
                        {
                            objStockMaster.SixXL__S_6XL = objBaseItem.SizeDetail[i].OpStock;
                        }
                        else if (objBaseItem.SizeDetail[i].Size__IM_Size == "7XL")
                        {
                            objStockMaster.SevenXL__S_7XL = objBaseItem.SizeDetail[i].OpStock;
                        }
                        else if (objBaseItem.SizeDetail[i].Size__IM_Size == "8XL")
                        {
                            objStockMaster.EightXL__S_8XL = objBaseItem.SizeDetail[i].OpStock;
                        }
                        else if (objBaseItem.SizeDetail[i].Size__IM_Size == "9XL")
                        {
                            objStockMaster.NineXL__S_9XL = objBaseItem.SizeDetail[i].OpStock;
                        }
                        else if (objBaseItem.SizeDetail[i].Size__IM_Size == "F")
                        {
                            // Size F is stored in the TenXL column, not in a column of its own.
                            objStockMaster.TenXL__S_10XL = objBaseItem.SizeDetail[i].OpStock;
                        }
                    }
                }

                // With no size detail, OpQty stays 0 and the row is not saved.
                objStockMaster.Qty__S_Qty = OpQty;
                objStockMaster.SaveFlag = "New";
                objStockMaster.WhereCondition = "";

                AmiData oData = new AmiData();
                // A zero total skips the save, so no empty stock row is written. Negative totals
                // are still saved. The AmiData created above is replaced by the stock row only
                // when the save runs.
                if (objStockMaster.Qty__S_Qty != 0)
                {
                    oData = objStockMaster;
                    ObjAmiDL.Save(oData);
                }

                long ItemId = objBaseItem.Id__IM_ItemId;
                // The stock update runs whether or not a row was saved.
                UpdateOPStock.UpdateopeningClosing_Stock_Transaction(ItemId, objCmp, oGlobal, ObjAmiDL);

            }
            catch (Exception ex)
            {
                // The log text names the class and this method, followed by the exception message
                // and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log entry is written only after the user closes
                // the box.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds the header of the generate request as JSON text by plain concatenation. Customer
        /// names and addresses have quotes and backslashes escaped; other values are inserted as
        /// is.
        /// </summary>
        public string get_data_master(Filter objfilter)
        {
            // Each field goes on its own line followed by a comma. The text ends with the opening
            // bracket of itemList, so item objects from get_data_Transaction can follow directly.
            string data = "{" + Environment.NewLine;
            data = data + "\"supplyType\":\"O\"," + Environment.NewLine;
            data = data + "\"subSupplyType\":\"1\"," + Environment.NewLine;
            data = data + "\"subSupplyDesc\":\" \"," + Environment.NewLine;
            data = data + "\"docType\":\"INV\"," + Environment.NewLine;
            data = data + "\"docNo\":\"" + objfilter.InvoiceNo + "\"," + Environment.NewLine;
            // The date is written as day/month/year whatever the machine's regional settings.
            data = data + "\"docDate\":\"" + objfilter.FromDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "\"," + Environment.NewLine;
            // Sender fields come from oGlobal and are written without escaping.
            data = data + "\"fromGstin\":\"" + oGlobal.GSTNo + "\"," + Environment.NewLine;
            data = data + "\"fromTrdName\":\"" + oGlobal.FormName + "\"," + Environment.NewLine;
            data = data + "\"fromAddr1\":\"" + oGlobal.FormAdd1 + "\"," + Environment.NewLine; ;
            data = data + "\"fromAddr2\":\"" + oGlobal.FormAdd2 + "\"," + Environment.NewLine;
            data = data + "\"fromPlace\":\"" + oGlobal.FormCity + "\"," + Environment.NewLine;
            // Pincode and state codes are unquoted, so their text must already be a valid JSON
            // number.
            data = data + "\"fromPincode\":" + oGlobal.FormPincode + "," + Environment.NewLine;
            data = data + "\"actFromStateCode\":" + oGlobal.FormStateCode + "," + Environment.NewLine;
            data = data + "\"fromStateCode\":" + oGlobal.FormStateCode + "," + Environment.NewLine;
            // Receiver fields come from the filter, and only the name and address parts pass
            // through JsonText.
            data = data + "\"toGstin\":\"" + objfilter.CustGstNo + "\"," + Environment.NewLine;
            data = data + "\"toTrdName\":\"" + JsonText(objfilter.CustomerName) + "\"," + Environment.NewLine;
            data = data + "\"toAddr1\":\"" + JsonText(objfilter.CustAdd1) + "\"," + Environment.NewLine;
            data = data + "\"toAddr2\":\"" + JsonText(objfilter.CustAdd2) + "\"," + Environment.NewLine;
            data = data + "\"toPlace\":\"" + JsonText(objfilter.CustCity) + "\"," + Environment.NewLine;
            // Here the receiver pincode is quoted as a string, unlike the sender pincode.
            data = data + "\"toPincode\":\"" + objfilter.CustPincode + "\"," + Environment.NewLine;
            data = data + "\"actToStateCode\":" + objfilter.CustStateCode + "," + Environment.NewLine;
            data = data + "\"toStateCode\":" + objfilter.CustStateCode + "," + Environment.NewLine;
            // transactionType comes from the filter here, while the print header fixes it at 4.
            data = data + "\"transactionType\":" + objfilter.TransactionType + "," + Environment.NewLine;
            data = data + "\"dispatchFromGSTIN\":\"" + oGlobal.GSTNo + "\"," + Environment.NewLine;
            data = data + "\"dispatchFromTradeName\":\"" + oGlobal.FormName + "\"," + Environment.NewLine;
            data = data + "\"shipToGSTIN\":\"" + objfilter.HasteGstNo + "\"," + Environment.NewLine;
            data = data + "\"shipToTradeName\":\"" + JsonText(objfilter.HasteName) + "\"," + Environment.NewLine;
            // Amounts are unquoted. If they are numeric types, concatenation formats them with the
            // current culture's number format.
            data = data + "\"otherValue\":" + objfilter.RndAmt + "," + Environment.NewLine;
            data = data + "\"totalValue\":" + objfilter.TaxableValue + "," + Environment.NewLine;
            data = data + "\"cgstValue\":" + objfilter.CGSTValue + "," + Environment.NewLine;
            data = data + "\"sgstValue\":" + objfilter.SGSTValue + "," + Environment.NewLine;
            data = data + "\"igstValue\":" + objfilter.IGSTValue + "," + Environment.NewLine;
            data = data + "\"cessValue\":" + objfilter.CessValue + "," + Environment.NewLine;
            // cessNonAdvolValue repeats CessValue rather than carrying a separate amount.
            data = data + "\"cessNonAdvolValue\":" + objfilter.CessValue + "," + Environment.NewLine;
            data = data + "\"totInvValue\":" + objfilter.BillAmt + "," + Environment.NewLine;
            data = data + "\"transporterId\":\"" + objfilter.TransportGSTNo + "\"," + Environment.NewLine;
            data = data + "\"transporterName\":\"" + objfilter.TransportName + "\"," + Environment.NewLine;
            // Transport document number, mode, document date and vehicle number are written as
            // empty strings, while the distance is quoted from the filter.
            data = data + "\"transDocNo\":\"\"," + Environment.NewLine;
            data = data + "\"transMode\":\"\"," + Environment.NewLine;
            data = data + "\"transDistance\":\"" + objfilter.Distance + "\"," + Environment.NewLine;
            data = data + "\"transDocDate\":\"\"," + Environment.NewLine;
            data = data + "\"vehicleNo\":\"\"," + Environment.NewLine;
            data = data + "\"vehicleType\":\"R\"," + Environment.NewLine;
            data = data + "\"itemList\":" + "[";
            return data;
        }

        /// <summary>
        /// Appends one item object to json and returns the longer string, so the caller must pass
        /// back the previous result to keep earlier items. Each object ends with a closing brace
        /// and a comma, so successive calls chain items; the last call also leaves a comma.
        /// </summary>
        public string get_data_Transaction(Filter objfilter, string json)
        {
            json = json + "{" + Environment.NewLine;
            json = json + "\"productName\":\"" + JsonText(objfilter.ItemName) + "\"," + Environment.NewLine;
            json = json + "\"productDesc\":\"" + JsonText(objfilter.ItemsDesc) + "\"," + Environment.NewLine;
            // The HSN code and quantity are written unquoted, and the unit is always PCS.
            json = json + "\"hsnCode\":" + objfilter.HsnName + "," + Environment.NewLine;
            json = json + "\"quantity\":" + objfilter.Qty + "," + Environment.NewLine;
            json = json + "\"qtyUnit\":\"PCS\"," + Environment.NewLine;
            json = json + "\"cgstRate\":" + objfilter.CGSTRate + "," + Environment.NewLine;
            json = json + "\"sgstRate\":" + objfilter.SGSTRate + "," + Environment.NewLine;
            json = json + "\"igstRate\":" + objfilter.IGSTRate + "," + Environment.NewLine;
            json = json + "\"cessRate\":" + objfilter.CessRate + "," + Environment.NewLine;
            json = json + "\"cessNonAdvol\":" + objfilter.CessRate + "," + Environment.NewLine;
            // taxableAmount is the last field, so no comma comes before the closing brace.
            json = json + "\"taxableAmount\":" + objfilter.TaxableTraValue + Environment.NewLine;
            json = json + "}" + ",";
            return json;
        }

        /// <summary>
        /// Builds the header for the print view, starting with the e-way bill number and date. Like
        /// get_data_master, it ends with an open itemList array for items from
        /// get_data_Transaction_Print. Several status and validity fields are fixed values rather
        /// than filter data.
        /// </summary>
        public string get_data_master_Print(Filter objfilter)
        {
            string data = "{" + Environment.NewLine;

            data = data + "\"ewbNo\":" + objfilter.EWayBillNo + "," + Environment.NewLine;
            // hh gives a 12-hour clock and tt adds the AM or PM designator. No culture is passed,
            // so both the designator and the separators follow the current culture.
            data = data + "\"ewayBillDate\":\"" + objfilter.EWayBillDate.ToString("yyyy-MM-dd hh:mm:ss tt") + "\"," + Environment.NewLine;
            data = data + "\"genMode\":\"API\"," + Environment.NewLine;
            data = data + "\"userGstin\":\"" + oGlobal.GSTNo + "\"," + Environment.NewLine;
            data = data + "\"supplyType\":\"O\"," + Environment.NewLine;
            data = data + "\"subSupplyType\":\"1 \"," + Environment.NewLine;
            data = data + "\"docType\":\"INV\"," + Environment.NewLine;
            data = data + "\"docNo\":\"" + objfilter.InvoiceNo + "\"," + Environment.NewLine;
            // Unlike the generate header, docDate uses the current culture's short date pattern,
            // so its form changes with the machine's regional settings.
            data = data + "\"docDate\":\"" + objfilter.FromDate.ToShortDateString() + "\"," + Environment.NewLine;
            data = data + "\"fromGstin\":\"" + oGlobal.GSTNo + "\"," + Environment.NewLine;
            data = data + "\"fromTrdName\":\"" + oGlobal.FormName + "\"," + Environment.NewLine;
            data = data + "\"fromAddr1\":\"" + oGlobal.FormAdd1 + "\"," + Environment.NewLine; ;
            data = data + "\"fromAddr2\":\"" + oGlobal.FormAdd2 + "\"," + Environment.NewLine;
            data = data + "\"fromPlace\":\"" + oGlobal.FormCity + "\"," + Environment.NewLine;
            data = data + "\"fromPincode\":" + oGlobal.FormPincode + "," + Environment.NewLine;
            data = data + "\"fromStateCode\":" + oGlobal.FormStateCode + "," + Environment.NewLine;
            data = data + "\"toGstin\":\"" + objfilter.CustGstNo + "\"," + Environment.NewLine;
            data = data + "\"toTrdName\":\"" + JsonText(objfilter.CustomerName) + "\"," + Environment.NewLine;
            data = data + "\"toAddr1\":\"" + JsonText(objfilter.CustAdd1) + "\"," + Environment.NewLine;
            data = data + "\"toAddr2\":\"" + JsonText(objfilter.CustAdd2) + "\"," + Environment.NewLine;
            data = data + "\"toPlace\":\"" + JsonText(objfilter.CustCity) + "\"," + Environment.NewLine;
            // The receiver pincode is unquoted here, unlike in the generate header.
            data = data + "\"toPincode\":" + objfilter.CustPincode + "," + Environment.NewLine;
            data = data + "\"toStateCode\":" + objfilter.CustStateCode + "," + Environment.NewLine;
            data = data + "\"totalValue\":" + objfilter.TaxableValue + "," + Environment.NewLine;
            data = data + "\"totInvValue\":" + objfilter.BillAmt + "," + Environment.NewLine;
            data = data + "\"cgstValue\":" + objfilter.CGSTValue + "," + Environment.NewLine;
            data = data + "\"sgstValue\":" + objfilter.SGSTValue + "," + Environment.NewLine;
            data = data + "\"igstValue\":" + objfilter.IGSTValue + "," + Environment.NewLine;
            data = data + "\"cessValue\":" + objfilter.CessValue + "," + Environment.NewLine;
            data = data + "\"transporterId\":\"" + objfilter.TransportGSTNo + "\"," + Environment.NewLine;
            data = data + "\"transporterName\":\"" + objfilter.TransportName + "\"," + Environment.NewLine;
            // Status, distance, validity, extension and rejection fields are constants and do not
            // read the filter.
            data = data + "\"status\":\"ACT\"," + Environment.NewLine;
            data = data + "\"actualDist\":1," + Environment.NewLine;
            data = data + "\"noValidDays\":1," + Environment.NewLine;
            data = data + "\"validUpto\":\"\"," + Environment.NewLine;
            data = data + "\"extendedTimes\":0," + Environment.NewLine;
            data = data + "\"rejectStatus\":\"N\"," + Environment.NewLine;
            data = data + "\"vehicleType\":\"R\"," + Environment.NewLine;
            data = data + "\"actFromStateCode\":" + oGlobal.FormStateCode + "," + Environment.NewLine;
            data = data + "\"actToStateCode\":" + objfilter.CustStateCode + "," + Environment.NewLine;
            data = data + "\"transactionType\":4," + Environment.NewLine;
            data = data + "\"otherValue\":" + objfilter.RndAmt + "," + Environment.NewLine;
            data = data + "\"cessNonAdvolValue\":" + objfilter.CessValue + "," + Environment.NewLine;
            data = data + "\"itemList\":" + "[";
            return data;
        }

        /// <summary>
        /// Appends one print item to json in the same chained way as get_data_Transaction. It adds
        /// the item number from No1 and a productId of 0.
        /// </summary>
        public string get_data_Transaction_Print(Filter objfilter, string json)
        {
            json = json + "{" + Environment.NewLine;
            json = json + "\"itemNo\":" + objfilter.No1 + "," + Environment.NewLine;
            json = json + "\"productId\":0," + Environment.NewLine;
            json = json + "\"productName\":\"" + JsonText(objfilter.ItemName) + "\"," + Environment.NewLine;
            json = json + "\"productDesc\":\"" + JsonText(objfilter.ItemsDesc) + "\"," + Environment.NewLine;
            json = json + "\"hsnCode\":" + objfilter.HsnName + "," + Environment.NewLine;
            json = json + "\"quantity\":" + objfilter.Qty + "," + Environment.NewLine;
            // The unit is the fixed text BOX with a trailing space, while the generate item uses
            // PCS.
            json = json + "\"qtyUnit\":\"BOX \"," + Environment.NewLine;
            json = json + "\"cgstRate\":" + objfilter.CGSTRate + "," + Environment.NewLine;
            json = json + "\"sgstRate\":" + objfilter.SGSTRate + "," + Environment.NewLine;
            json = json + "\"igstRate\":" + objfilter.IGSTRate + "," + Environment.NewLine;
            json = json + "\"cessRate\":" + objfilter.CessRate + "," + Environment.NewLine;
            json = json + "\"cessNonAdvol\":" + objfilter.CessRate + "," + Environment.NewLine;
            json = json + "\"taxableAmount\":" + objfilter.TaxableTraValue + Environment.NewLine;
            json = json + "}" + ",";
            return json;
        }

        /// <summary>
        /// Prepares text for a JSON string literal by doubling backslashes and putting a backslash
        /// before each double quote. Every other character passes through unchanged, control
        /// characters included.
        /// </summary>
        private static string JsonText(string value)
        {
            // Null comes back as null, and string concatenation writes it as nothing, which gives
            // an empty JSON string.
            if (value == null) return value;
            // Backslashes are replaced first so the backslashes added before quotes are not
            // doubled again. Example: ab"c becomes ab\"c; in the reverse order it would become
            // ab\\"c, and the quote would end the string early.
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

    }
}

/*
 * Rebuilds stock_master entries for purchase challans, sales returns and purchase returns, one
 * method per kind. Each method runs the same steps in order: delete that kind's rows from
 * stock_master by voucher type, fetch the shared connection field cn again, and load a table that
 * joins document headers, document lines and items. For each loaded row it builds a header object
 * holding a single line, derives the line's stock quantity from pieces or meters, and passes it to
 * a data-layer save method. The methods share cn and the form's data-layer objects.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using ObbeNix;
using MySql.Data.MySqlClient;
using ABM6_Invoice.DataLayer;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
using System.Xml.Serialization;
using TextBox = System.Windows.Forms.TextBox;
using ComboBox = System.Windows.Forms.ComboBox;

namespace ABM_6.MDI
{
    public partial class frmBugList : Form
    {
        /// <summary>
        /// Replaces every 'P' voucher row in stock_master with rows saved from purchase challan
        /// lines. The delete runs first and is not undone if the loop later throws. In that case,
        /// lines saved before the failure stay and later lines are not written.
        /// </summary>
        public void PurchaseChallan_ToStockMaster()
        {
            string Qry = "";

            // The delete runs before any save, so whatever the save calls write goes into a table
            // that holds no 'P' rows from earlier runs.
            Qry = "Delete from stock_master where S_VoucherType in ('P')";
            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlCommand command = new MySqlCommand(Qry, cn);
            command.ExecuteNonQuery();

        
            // The connection is fetched again before loading. The adapter below takes whatever cn
            // holds at this point.
            cn = Program.MyCmp2.ConnectForReader(0);
            DataTable dtmaster = new DataTable();
            // Listing the tables with commas and filtering in WHERE acts as an inner join. A line
            // whose IT_ItemId has no items row is left out. A header whose IM_Suffix is NULL is
            // also left out, because NULL != 'PR' is not true in SQL.
            Qry = "  select IM.*,IT.*,I.IM_UnitId from purchasechallan_master IM,purchasechallan_transaction IT ,items I";
            Qry += "  where IM.IM_Id = IT.IT_Id and IM_Suffix != 'PR' and IT.IT_ItemId = I.IM_ItemId ";
            MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
            da.Fill(dtmaster);
            // Each result row is one document line with its header columns repeated. A challan
            // with three lines therefore produces three header objects and three save calls, each
            // carrying one line. An empty result skips the loop and leaves stock_master with no
            // 'P' rows.
            for (int i = 0; i < dtmaster.Rows.Count; i++)
                {
                PChallan CGpChallanMaster = new PChallan();
                // Numeric columns are turned into text and then parsed. A database NULL becomes an
                // empty string, which makes Parse throw FormatException and stops the whole
                // rebuild at this row. Parsing uses the current culture.
                CGpChallanMaster.Id__IM_Id = long.Parse(dtmaster.Rows[i]["IM_Id"].ToString());
                CGpChallanMaster.MacId__IM_MacId = int.Parse(dtmaster.Rows[i]["IM_MacId"].ToString());
                CGpChallanMaster.UserId__IM_UserId = int.Parse(dtmaster.Rows[i]["IM_UserId"].ToString());
                CGpChallanMaster.RecordId__IM_RecId = int.Parse(dtmaster.Rows[i]["IM_RecId"].ToString());
                // The date is also converted from its text form, so it depends on the current
                // culture's date format.
                CGpChallanMaster.Date__IM_Date = Convert.ToDateTime(dtmaster.Rows[i]["IM_Date"].ToString());
                CGpChallanMaster.Year__IM_Year = dtmaster.Rows[i]["IM_Year"].ToString();
                CGpChallanMaster.Remarks1__IM_Remarks1 = dtmaster.Rows[i]["IM_Remarks1"].ToString();
                CGpChallanMaster.CustomerId__IM_CustId = int.Parse(dtmaster.Rows[i]["IM_CustId"].ToString());
                CGpChallanMaster.InvoiceNumber__IM_InvoiceNo = dtmaster.Rows[i]["IM_InvoiceNo"].ToString();
                CGpChallanMaster.CustRefNo__IM_CustRefNo = dtmaster.Rows[i]["IM_CustRefNo"].ToString();
                CGpChallanMaster.Note1__IM_Note1 = dtmaster.Rows[i]["IM_Note1"].ToString();



                ABM6_Challan.PChallanTransaction CGPChallanTransaction = new ABM6_Challan.PChallanTransaction();
                CGPChallanTransaction.SrNo__IT_SrNo = int.Parse(dtmaster.Rows[i]["IT_SrNo"].ToString());
                CGPChallanTransaction.ItemId__IT_ItemId = int.Parse(dtmaster.Rows[i]["IT_ItemId"].ToString());
                CGPChallanTransaction.ItemId1__IT_ItemId1 = int.Parse(dtmaster.Rows[i]["IT_ItemId1"].ToString());
                CGPChallanTransaction.StockQty__IT_StockQty = double.Parse(dtmaster.Rows[i]["IT_StockQty"].ToString());
                CGPChallanTransaction.Desc2__IT_Desc2 = dtmaster.Rows[i]["IT_Desc2"].ToString();
                CGPChallanTransaction.Rate__IT_Rate = double.Parse(dtmaster.Rows[i]["IT_Rate"].ToString());
                CGPChallanTransaction.Desc4__IT_Desc4 = dtmaster.Rows[i]["IT_Desc4"].ToString();
                CGPChallanTransaction.Pcs__IT_Pcs = double.Parse(dtmaster.Rows[i]["IT_Pcs"].ToString());
                CGPChallanTransaction.Mtrs__IT_Mtrs = double.Parse(dtmaster.Rows[i]["IT_Mtrs"].ToString());

                // Stock quantity starts from pieces and is switched to meters for rate type "M",
                // or for rate type "P" when pieces are zero. For example, "P" with Pcs 4 gives 4,
                // "P" with Pcs 0 and Mtrs 12.5 gives 12.5, and an unrecognised rate type such as
                // an empty string gives Pcs.
                CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Pcs__IT_Pcs;
                CGPChallanTransaction.RateType__IT_RateType = dtmaster.Rows[i]["IT_RateType"].ToString();
                if (CGPChallanTransaction.RateType__IT_RateType == "M")
                    {
                    CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Mtrs__IT_Mtrs;
                    }
                    if (CGPChallanTransaction.RateType__IT_RateType == "P" && CGPChallanTransaction.Pcs__IT_Pcs == 0)
                    {
                        CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Mtrs__IT_Mtrs;
                    }
                    // Fallback when the result so far is zero. For "M" with Mtrs 0 and Pcs 5, the
                    // quantity was set to 0 above and is set back to 5 here. If both pieces and
                    // meters are zero, it stays 0.
                    if (CGPChallanTransaction.StockQty__IT_StockQty == 0)
                {
                    if (CGPChallanTransaction.RateType__IT_RateType == "P" && CGPChallanTransaction.Pcs__IT_Pcs == 0)
                    {
                        CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Mtrs__IT_Mtrs;
                    }
                    if (CGPChallanTransaction.RateType__IT_RateType == "M" && CGPChallanTransaction.Mtrs__IT_Mtrs == 0)
                    {
                        CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Pcs__IT_Pcs;
                    }
                }

                // Size, color text and color id list are copied as plain strings. A database NULL
                // in these columns becomes an empty string, not null.
                if (dtmaster.Rows[i]["IT_Size"] != null)
                {
                    CGPChallanTransaction.Size__IT_Size = dtmaster.Rows[i]["IT_Size"].ToString();
                    
                }
                if (dtmaster.Rows[i]["IT_Color"] != null)
                {
                    CGPChallanTransaction.Color__IT_Color = dtmaster.Rows[i]["IT_Color"].ToString();
                }

                if (dtmaster.Rows[i]["IT_ColorIds"] != null)
                {
                    CGPChallanTransaction.ColorIds__IT_ColorIds = dtmaster.Rows[i]["IT_ColorIds"].ToString();
                }

                // The per-size quantities, XS through 10XL plus FREESIZE, must all be numeric in
                // every row. Any empty or non-numeric value throws and stops the rebuild, just as
                // the header fields do.
                CGPChallanTransaction.XS__IT_XS = double.Parse(dtmaster.Rows[i]["IT_XS"].ToString());
                CGPChallanTransaction.S__IT_S = double.Parse(dtmaster.Rows[i]["IT_S"].ToString());
                CGPChallanTransaction.M__IT_M = double.Parse(dtmaster.Rows[i]["IT_M"].ToString());
                CGPChallanTransaction.L__IT_L = double.Parse(dtmaster.Rows[i]["IT_L"].ToString());
                CGPChallanTransaction.XL__IT_XL = double.Parse(dtmaster.Rows[i]["IT_XL"].ToString());
                CGPChallanTransaction.TwoXL__IT_2XL = double.Parse(dtmaster.Rows[i]["IT_2XL"].ToString());
                CGPChallanTransaction.ThreeXL__IT_3XL = double.Parse(dtmaster.Rows[i]["IT_3XL"].ToString());
                CGPChallanTransaction.FourXL__IT_4XL = double.Parse(dtmaster.Rows[i]["IT_4XL"].ToString());
                CGPChallanTransaction.FiveXL__IT_5XL = double.Parse(dtmaster.Rows[i]["IT_5XL"].ToString());
                CGPChallanTransaction.SixXL__IT_6XL = double.Parse(dtmaster.Rows[i]["IT_6XL"].ToString());
                CGPChallanTransaction.SevenXL__IT_7XL = double.Parse(dtmaster.Rows[i]["IT_7XL"].ToString());
                CGPChallanTransaction.EightXL__IT_8XL = double.Parse(dtmaster.Rows[i]["IT_8XL"].ToString());
                CGPChallanTransaction.NineXL__IT_9XL = double.Parse(dtmaster.Rows[i]["IT_9XL"].ToString());
                CGPChallanTransaction.TenXL__IT_10XL = double.Parse(dtmaster.Rows[i]["IT_10XL"].ToString());
                CGPChallanTransaction.FREESIZE__IT_FREESIZE = double.Parse(dtmaster.Rows[i]["IT_FREESIZE"].ToString());


                // The line is added to the freshly created header's InvoiceItemDetail, so the
                // object handed to the save call holds exactly this one line.
                CGpChallanMaster.InvoiceItemDetail.Add(CGPChallanTransaction);
                // Only this method sets the header's Type before saving. The sales return and
                // purchase return paths leave it unset.
                CGpChallanMaster.Type__IM_Type = "P";
                // The header is passed by ref, so the save method may replace it. The loop creates
                // a new header for the next row either way.
                ObjPChallanDL.Save_ChallanToStockMaster(ref CGpChallanMaster, "Save", false);

            }
        }
        /// <summary>
        /// Replaces every 'SR' voucher row in stock_master with rows saved from invoice lines whose
        /// header suffix is 'SR'. It runs the same delete, reload and per-line save steps as the
        /// purchase challan path, but uses the invoice definition types and the invoice data layer.
        /// </summary>
        public void SalesReturn_ToStockMaster()
        {
            string Qry = "";

            // Clearing 'SR' rows comes first. If a later row fails to parse, the table is left
            // with only the rows saved before the failure.
            Qry = "Delete from stock_master where S_VoucherType in ('SR')";
            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlCommand command = new MySqlCommand(Qry, cn);
            command.ExecuteNonQuery();


            // The connection is fetched again before the adapter loads the joined rows.
            cn = Program.MyCmp2.ConnectForReader(0);
            DataTable dtmaster = new DataTable();
            Qry = "  select IM.*,IT.*,I.IM_UnitId from invoice_master IM,invoice_transaction IT ,items I";
            // Only headers whose IM_Suffix equals 'SR' exactly are included. Lines without a
            // matching items row, and headers with a NULL suffix, are dropped by the join and
            // filter.
            Qry += "  where IM.IM_Id = IT.IT_Id and IM_Suffix = 'SR'  and IT.IT_ItemId = I.IM_ItemId ";
            MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
            da.Fill(dtmaster);
            for (int i = 0; i < dtmaster.Rows.Count; i++)
            {
                // Each row gets its own Invoice header built from the repeated header columns.
                // Unlike the challan path, CustRefNo is not copied here.
                Invoice CGpChallanMaster = new Invoice();
                CGpChallanMaster.Id__IM_Id = long.Parse(dtmaster.Rows[i]["IM_Id"].ToString());
                CGpChallanMaster.MacId__IM_MacId = int.Parse(dtmaster.Rows[i]["IM_MacId"].ToString());
                CGpChallanMaster.UserId__IM_UserId = int.Parse(dtmaster.Rows[i]["IM_UserId"].ToString());
                CGpChallanMaster.RecordId__IM_RecId = int.Parse(dtmaster.Rows[i]["IM_RecId"].ToString());
                CGpChallanMaster.Date__IM_Date = Convert.ToDateTime(dtmaster.Rows[i]["IM_Date"].ToString());
                CGpChallanMaster.Year__IM_Year = dtmaster.Rows[i]["IM_Year"].ToString();
                CGpChallanMaster.Remarks1__IM_Remarks1 = dtmaster.Rows[i]["IM_Remarks1"].ToString();
                CGpChallanMaster.CustomerId__IM_CustId = int.Parse(dtmaster.Rows[i]["IM_CustId"].ToString());
                CGpChallanMaster.InvoiceNumber__IM_InvoiceNo = dtmaster.Rows[i]["IM_InvoiceNo"].ToString();
                CGpChallanMaster.Note1__IM_Note1 = dtmaster.Rows[i]["IM_Note1"].ToString();



                InvoiceTransaction CGPChallanTransaction = new InvoiceTransaction();
                CGPChallanTransaction.SrNo__IT_SrNo = int.Parse(dtmaster.Rows[i]["IT_SrNo"].ToString());
                CGPChallanTransaction.ItemId__IT_ItemId = int.Parse(dtmaster.Rows[i]["IT_ItemId"].ToString());
                CGPChallanTransaction.ItemId1__IT_ItemId1 = int.Parse(dtmaster.Rows[i]["IT_ItemId1"].ToString());
                // The header and line numeric fields are parsed from text the same way as in the
                // challan path. An empty or non-numeric value throws FormatException and ends the
                // rebuild.
                CGPChallanTransaction.StockQty__IT_StockQty = double.Parse(dtmaster.Rows[i]["IT_StockQty"].ToString());
                CGPChallanTransaction.Desc2__IT_Desc2 = dtmaster.Rows[i]["IT_Desc2"].ToString();
                CGPChallanTransaction.Rate__IT_Rate = double.Parse(dtmaster.Rows[i]["IT_Rate"].ToString());
                CGPChallanTransaction.Desc4__IT_Desc4 = dtmaster.Rows[i]["IT_Desc4"].ToString();
                CGPChallanTransaction.Pcs__IT_Pcs = double.Parse(dtmaster.Rows[i]["IT_Pcs"].ToString());
                CGPChallanTransaction.Mtrs__IT_Mtrs = double.Parse(dtmaster.Rows[i]["IT_Mtrs"].ToString());

                // Same quantity rule as for purchase challans. For example, rate type "M" with
                // Mtrs 2.5 and Pcs 10 gives 2.5, while "M" with Mtrs 0 and Pcs 10 first becomes 0
                // and the zero fallback then sets it to 10.
                CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Pcs__IT_Pcs;
                CGPChallanTransaction.RateType__IT_RateType = dtmaster.Rows[i]["IT_RateType"].ToString();
                if (CGPChallanTransaction.RateType__IT_RateType == "M")
                {
                    CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Mtrs__IT_Mtrs;
                }
                if (CGPChallanTransaction.RateType__IT_RateType == "P" && CGPChallanTransaction.Pcs__IT_Pcs == 0)
                {
                    CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Mtrs__IT_Mtrs;
                }
                if (CGPChallanTransaction.StockQty__IT_StockQty == 0)
                {
                    if (CGPChallanTransaction.RateType__IT_RateType == "P" && CGPChallanTransaction.Pcs__IT_Pcs == 0)
                    {
                        CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Mtrs__IT_Mtrs;
                    }
                    if (CGPChallanTransaction.RateType__IT_RateType == "M" && CGPChallanTransaction.Mtrs__IT_Mtrs == 0)
                    {
                        CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Pcs__IT_Pcs;
                    }
                }

                // Only the S to 4XL sizes and FREESIZE are read on this path. Each must hold a
                // numeric value.
                CGPChallanTransaction.S__IT_S = double.Parse(dtmaster.Rows[i]["IT_S"].ToString());
                CGPChallanTransaction.M__IT_M = double.Parse(dtmaster.Rows[i]["IT_M"].ToString());
                CGPChallanTransaction.L__IT_L = double.Parse(dtmaster.Rows[i]["IT_L"].ToString());
                CGPChallanTransaction.XL__IT_XL = double.Parse(dtmaster.Rows[i]["IT_XL"].ToString());
                CGPChallanTransaction.TwoXL__IT_2XL = double.Parse(dtmaster.Rows[i]["IT_2XL"].ToString());
                CGPChallanTransaction.ThreeXL__IT_3XL = double.Parse(dtmaster.Rows[i]["IT_3XL"].ToString());
                CGPChallanTransaction.FourXL__IT_4XL = double.Parse(dtmaster.Rows[i]["IT_4XL"].ToString());
                CGPChallanTransaction.FREESIZE__IT_FREESIZE = double.Parse(dtmaster.Rows[i]["IT_FREESIZE"].ToString());

                // Color text and color ids are copied directly. A database NULL becomes an empty
                // string.
                CGPChallanTransaction.Color__IT_Color = dtmaster.Rows[i]["IT_Color"].ToString();
                CGPChallanTransaction.ColorIds__IT_ColorIds = dtmaster.Rows[i]["IT_ColorIds"].ToString();


                // The header again carries a single line when it is saved.
                CGpChallanMaster.InvoiceItemDetail.Add(CGPChallanTransaction);

                // Saving goes through the shared Program.ObjInvoiceDL rather than a form field.
                // The header is passed by ref with the "Save" mode string.
                Program.ObjInvoiceDL.Save_SalesReturnToStockMaster(ref CGpChallanMaster, "Save");

            }
        }

        /// <summary>
        /// Replaces every 'PR' voucher row in stock_master with rows saved from purchase lines
        /// whose header suffix is 'PR'. It follows the same delete-then-rebuild order, so a parse
        /// failure part-way leaves only the rows saved before that row.
        /// </summary>
        public void PurchaseReturn_ToStockMaster()
        {
            string Qry = "";

            // The 'PR' rows are removed before the loop, so an empty query result leaves
            // stock_master with none.
            Qry = "Delete from stock_master where S_VoucherType in ('PR')";
            cn = Program.MyCmp2.ConnectForReader(0);
            MySqlCommand command = new MySqlCommand(Qry, cn);
            command.ExecuteNonQuery();


            // The connection is fetched again before the adapter loads the purchase rows.
            cn = Program.MyCmp2.ConnectForReader(0);
            DataTable dtmaster = new DataTable();
            Qry = "  select IM.*,IT.*,I.IM_UnitId from purchase_master IM,purchase_transaction IT ,items I";
            // Only headers with IM_Suffix exactly 'PR' are loaded. Lines whose item is missing
            // from items, and headers with a NULL suffix, are excluded.
            Qry += "  where IM.IM_Id = IT.IT_Id and IM_Suffix = 'PR' and IT.IT_ItemId = I.IM_ItemId ";
            MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
            da.Fill(dtmaster);
            for (int i = 0; i < dtmaster.Rows.Count; i++)
            {
                // The fully qualified Purchase type from the invoice definitions is used for the
                // header, built fresh for each joined row with CustRefNo copied.
                ABM6_Invoice.Defination.Purchase CGpChallanMaster = new ABM6_Invoice.Defination.Purchase();
                CGpChallanMaster.Id__IM_Id = long.Parse(dtmaster.Rows[i]["IM_Id"].ToString());
                CGpChallanMaster.MacId__IM_MacId = int.Parse(dtmaster.Rows[i]["IM_MacId"].ToString());
                CGpChallanMaster.UserId__IM_UserId = int.Parse(dtmaster.Rows[i]["IM_UserId"].ToString());
                CGpChallanMaster.RecordId__IM_RecId = int.Parse(dtmaster.Rows[i]["IM_RecId"].ToString());
                CGpChallanMaster.Date__IM_Date = Convert.ToDateTime(dtmaster.Rows[i]["IM_Date"].ToString());
                CGpChallanMaster.Year__IM_Year = dtmaster.Rows[i]["IM_Year"].ToString();
                CGpChallanMaster.Remarks1__IM_Remarks1 = dtmaster.Rows[i]["IM_Remarks1"].ToString();
                CGpChallanMaster.CustomerId__IM_CustId = int.Parse(dtmaster.Rows[i]["IM_CustId"].ToString());
                CGpChallanMaster.InvoiceNumber__IM_InvoiceNo = dtmaster.Rows[i]["IM_InvoiceNo"].ToString();
                CGpChallanMaster.CustRefNo__IM_CustRefNo = dtmaster.Rows[i]["IM_CustRefNo"].ToString();
                CGpChallanMaster.Note1__IM_Note1 = dtmaster.Rows[i]["IM_Note1"].ToString();



                ABM6_Invoice.Defination.PurchaseTransaction CGPChallanTransaction = new ABM6_Invoice.Defination.PurchaseTransaction();
                // The same text-then-parse conversion applies to the line fields. An empty or
                // non-numeric value ends the rebuild with an exception.
                CGPChallanTransaction.SrNo__IT_SrNo = int.Parse(dtmaster.Rows[i]["IT_SrNo"].ToString());
                CGPChallanTransaction.ItemId__IT_ItemId = int.Parse(dtmaster.Rows[i]["IT_ItemId"].ToString());
                CGPChallanTransaction.ItemId1__IT_ItemId1 = int.Parse(dtmaster.Rows[i]["IT_ItemId1"].ToString());
                CGPChallanTransaction.StockQty__IT_StockQty = double.Parse(dtmaster.Rows[i]["IT_StockQty"].ToString());
                CGPChallanTransaction.Desc2__IT_Desc2 = dtmaster.Rows[i]["IT_Desc2"].ToString();
                CGPChallanTransaction.Rate__IT_Rate = double.Parse(dtmaster.Rows[i]["IT_Rate"].ToString());
                CGPChallanTransaction.Desc4__IT_Desc4 = dtmaster.Rows[i]["IT_Desc4"].ToString();
                CGPChallanTransaction.Pcs__IT_Pcs = double.Parse(dtmaster.Rows[i]["IT_Pcs"].ToString());
                CGPChallanTransaction.Mtrs__IT_Mtrs = double.Parse(dtmaster.Rows[i]["IT_Mtrs"].ToString());

                // Same stock quantity rule as the other two paths. For example, rate type "P" with
                // Pcs 0 and Mtrs 7 gives 7, and "P" with Pcs 3 gives 3 whatever the meters.
                CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Pcs__IT_Pcs;
                CGPChallanTransaction.RateType__IT_RateType = dtmaster.Rows[i]["IT_RateType"].ToString();
                if (CGPChallanTransaction.RateType__IT_RateType == "M")
                {
                    CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Mtrs__IT_Mtrs;
                }
                if (CGPChallanTransaction.RateType__IT_RateType == "P" && CGPChallanTransaction.Pcs__IT_Pcs == 0)
                {
                    CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Mtrs__IT_Mtrs;
                }
                if (CGPChallanTransaction.StockQty__IT_StockQty == 0)
                {
                    if (CGPChallanTransaction.RateType__IT_RateType == "P" && CGPChallanTransaction.Pcs__IT_Pcs == 0)
                    {
                        CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Mtrs__IT_Mtrs;
                    }
                    if (CGPChallanTransaction.RateType__IT_RateType == "M" && CGPChallanTransaction.Mtrs__IT_Mtrs == 0)
                    {
                        CGPChallanTransaction.StockQty__IT_StockQty = CGPChallanTransaction.Pcs__IT_Pcs;
                    }
                }

                // As on the sales return path, only S to 4XL and FREESIZE are read, and each must
                // be numeric.
                CGPChallanTransaction.S__IT_S = double.Parse(dtmaster.Rows[i]["IT_S"].ToString());
                CGPChallanTransaction.M__IT_M = double.Parse(dtmaster.Rows[i]["IT_M"].ToString());
                CGPChallanTransaction.L__IT_L = double.Parse(dtmaster.Rows[i]["IT_L"].ToString());
                CGPChallanTransaction.XL__IT_XL = double.Parse(dtmaster.Rows[i]["IT_XL"].ToString());
                CGPChallanTransaction.TwoXL__IT_2XL = double.Parse(dtmaster.Rows[i]["IT_2XL"].ToString());
                CGPChallanTransaction.ThreeXL__IT_3XL = double.Parse(dtmaster.Rows[i]["IT_3XL"].ToString());
                CGPChallanTransaction.FourXL__IT_4XL = double.Parse(dtmaster.Rows[i]["IT_4XL"].ToString());
                CGPChallanTransaction.FREESIZE__IT_FREESIZE = double.Parse(dtmaster.Rows[i]["IT_FREESIZE"].ToString());

                // Color fields are copied as text, with a database NULL becoming an empty string.
                CGPChallanTransaction.Color__IT_Color = dtmaster.Rows[i]["IT_Color"].ToString();
                CGPChallanTransaction.ColorIds__IT_ColorIds = dtmaster.Rows[i]["IT_ColorIds"].ToString();


                // The header holds just this one line when it is passed to the save call.
                CGpChallanMaster.InvoiceItemDetail.Add(CGPChallanTransaction);

                // Each line is saved by its own call on ObjPurchaseDL, passing the header by ref
                // with the "Save" mode string.
                ObjPurchaseDL.Save_PurchaseReturnToStockMaster(ref CGpChallanMaster, "Save");

            }
        }
    }
}

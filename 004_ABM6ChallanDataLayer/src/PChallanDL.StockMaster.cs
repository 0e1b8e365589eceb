/*
 * Copies purchase challan item lines into stock_master, reads one account's contact person, and
 * deletes a challan's stock rows. The two save methods build one StockMaster per item line and
 * pass it to ObjAmiDL.Save. They may then call UpdateopeningClosing_Stock_Transaction for that
 * item, and the delete method calls it for each item whose rows it removed. All methods share the
 * partial class's objCmp, oGlobal, ObjAmiDL, cn and LogMessage fields. Every method catches any
 * exception, shows it in a message box and writes it to the exception log instead of rethrowing
 * it.
 */
using System;
using System.Linq;
using Weldano;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using LorraTor;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using System.Data.SqlClient;
using System.Data;
using ABM6_Challan.Defination;


namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {

        /// <summary>
        /// Writes one stock_master row per entry in ObjInvoice.InvoiceItemDetail, in list order,
        /// using header values for identity, date, year, customer and remarks. When OpeningFlag is
        /// true, the item's opening and closing stock is recalculated after each row, so an item
        /// that appears on two lines is recalculated twice.
        /// </summary>
        public void Save_ChallanToStockMaster(ref PChallan ObjInvoice, string SaveFlag, bool OpeningFlag)
        {
            try
            {
                StockMaster StockM = new StockMaster(objCmp, oGlobal);

                int i = 0;

                // A fresh StockMaster instance is taken for every line, so a field set only under a
                // null check (category, godown, roll number, colour, extra) keeps its default
                // when the current line's field is null.
                while (i < ObjInvoice.InvoiceItemDetail.Count)
                {
                    StockM = new StockMaster(objCmp, oGlobal);
                    StockM.Id__S_Id = ObjInvoice.Id__IM_Id;
                    StockM.MacId__S_MacId = ObjInvoice.MacId__IM_MacId;
                    StockM.RecId__S_RecId = ObjInvoice.RecordId__IM_RecId;
                    StockM.Date__S_Date = ObjInvoice.Date__IM_Date;
                    StockM.EntryDate__S_EntryDate = ObjInvoice.EntryDate__IM_EntryDate;
                    StockM.ModifiedDate__S_ModifiedDate = ObjInvoice.ModifiedDate__IM_ModifiedDate; ;
                    StockM.Year__S_Year = ObjInvoice.Year__IM_Year;
                    StockM.EntryNo__S_EntryNo = "";
                    StockM.Remarks__S_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                    StockM.AccId__S_AccId = ObjInvoice.CustomerId__IM_CustId;
                    StockM.QtySign__S_QtySign = '+';

                    // The bill number comes from the customer reference number here, while
                    // Save_ChallanToStockMaster_MAT uses the invoice number.
                    StockM.BillNo__S_BillNo = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                    StockM.VoucherType__S_VoucherType = "P";
                    // Each numeric field goes through ToString and Parse. A value that does not
                    // parse, or a null field, throws at this line and ends the loop in the catch
                    // block.
                    StockM.SrNo__S_SrNo = int.Parse(ObjInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    StockM.ItemId__S_ItemId = long.Parse(ObjInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    StockM.ItemId2__S_ItemId2 = long.Parse(ObjInvoice.InvoiceItemDetail[i].ItemId1__IT_ItemId1.ToString());
                    StockM.Rate__S_Rate = double.Parse(ObjInvoice.InvoiceItemDetail[i].Rate__IT_Rate.ToString());
                    // Only an exact "P" selects the piece count, and any other rate type,
                    // including null, takes metres. For example, with Pcs 10 and Mtrs 45.5, "P"
                    // gives Qty 10 and "M" gives Qty 45.5.
                    if (ObjInvoice.InvoiceItemDetail[i].RateType__IT_RateType == "P")
                    {
                        StockM.Qty__S_Qty = double.Parse(ObjInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    }
                    else
                    {
                        StockM.Qty__S_Qty = double.Parse(ObjInvoice.InvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());
                    }
                    // Desc1, Desc2 and Desc3 fill the category, godown and roll number in that
                    // order.
                    if (ObjInvoice.InvoiceItemDetail[i].Desc1__IT_Desc1 != null)
                    {
                        StockM.Category__S_Category = ObjInvoice.InvoiceItemDetail[i].Desc1__IT_Desc1.ToString();
                    }
                    if (ObjInvoice.InvoiceItemDetail[i].Desc2__IT_Desc2 != null)
                    {
                        StockM.Godown__S_Godown = ObjInvoice.InvoiceItemDetail[i].Desc2__IT_Desc2.ToString();
                    }
                    if (ObjInvoice.InvoiceItemDetail[i].Desc3__IT_Desc3 != null)
                    {
                        StockM.RollNo__S_RollNo = ObjInvoice.InvoiceItemDetail[i].Desc3__IT_Desc3.ToString();

                    }
                    if (ObjInvoice.InvoiceItemDetail[i].Remark1__IT_Remark1 != null)
                    {
                        StockM.Extra1__S_Extra1 = ObjInvoice.InvoiceItemDetail[i].Remark1__IT_Remark1.ToString();
                        StockM.Remarks__S_Remarks = ObjInvoice.InvoiceItemDetail[i].Remark1__IT_Remark1.ToString();
                    }
                    if (ObjInvoice.InvoiceItemDetail[i].Color__IT_Color != null)
                    {
                        StockM.Color__S_Color = ObjInvoice.InvoiceItemDetail[i].Color__IT_Color.ToString();
                    }

                    StockM.Level_S_Level = 1;
                    // Every line is saved as a new row with no where condition.
                    StockM.SaveFlag = "New";
                    StockM.WhereCondition = "";
                    AmiData objData = new AmiData();
                    // StockM is handed to Save through its AmiData base type, so the row saved is
                    // the StockMaster built above.
                    objData = StockM;
                    ObjAmiDL.Save(objData);
                    if (OpeningFlag == true)
                    {
                        // Recalculation runs after the save, so the totals include the row just
                        // written.
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(StockM.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                    i = i + 1;
                }
            }
            catch (Exception e)
            {
                // The message has the form "Err ~ Class ~ Method()  :   message Source : source".
                // The exception is not rethrown, so the caller cannot see that the save failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the same work as Save_ChallanToStockMaster but takes the challan through its base
        /// type. It takes fewer header fields, maps Desc1 to colour and always recalculates the
        /// item's stock after each row.
        /// </summary>
        public void Save_ChallanToStockMaster_MAT(ref basePChallan ObjInvoice, string SaveFlag )
        {
            try
            {
                StockMaster StockM = new StockMaster(objCmp, oGlobal);
                PChallan ObjInvoiceNew;
                // If ObjInvoice is not a PChallan, this cast throws and nothing is saved.
                ObjInvoiceNew = (PChallan)ObjInvoice;
                int i = 0;

                while (i < ObjInvoiceNew.InvoiceItemDetail.Count)
                {
                    StockM = new StockMaster(objCmp, oGlobal);
                    StockM.Id__S_Id = ObjInvoiceNew.Id__IM_Id;
                    StockM.MacId__S_MacId = ObjInvoiceNew.MacId__IM_MacId;
                    StockM.RecId__S_RecId = ObjInvoiceNew.RecordId__IM_RecId;
                    StockM.Date__S_Date = ObjInvoiceNew.Date__IM_Date;
                    StockM.Year__S_Year = ObjInvoiceNew.Year__IM_Year;
                    StockM.EntryNo__S_EntryNo = "";
                    StockM.Remarks__S_Remarks = ObjInvoiceNew.Remarks1__IM_Remarks1;
                    StockM.AccId__S_AccId = ObjInvoiceNew.CustomerId__IM_CustId;
                    StockM.QtySign__S_QtySign = '+';
                    // Here the bill number is the challan's invoice number rather than its
                    // customer reference number.
                    StockM.BillNo__S_BillNo = ObjInvoiceNew.InvoiceNumber__IM_InvoiceNo.ToString();
                    StockM.VoucherType__S_VoucherType = "P";
                    StockM.SrNo__S_SrNo = int.Parse(ObjInvoiceNew.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    StockM.ItemId__S_ItemId = long.Parse(ObjInvoiceNew.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    StockM.ItemId2__S_ItemId2 = long.Parse(ObjInvoiceNew.InvoiceItemDetail[i].ItemId1__IT_ItemId1.ToString());
                    StockM.Rate__S_Rate = double.Parse(ObjInvoiceNew.InvoiceItemDetail[i].Rate__IT_Rate.ToString());
                    if (ObjInvoiceNew.InvoiceItemDetail[i].RateType__IT_RateType == "P")
                    {
                        StockM.Qty__S_Qty = double.Parse(ObjInvoiceNew.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    }
                    else
                    {
                        StockM.Qty__S_Qty = double.Parse(ObjInvoiceNew.InvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());
                    }
                    if (ObjInvoiceNew.InvoiceItemDetail[i].Desc1__IT_Desc1 != null)
                    {
                        // In this method Desc1 fills the colour field, whereas the other save
                        // method puts it in the category.
                        StockM.Color__S_Color = ObjInvoiceNew.InvoiceItemDetail[i].Desc1__IT_Desc1.ToString();
                    }
                    StockM.SaveFlag = "New";
                    StockM.WhereCondition = "";
                    AmiData objData = new AmiData();
                    objData = StockM;
                    ObjAmiDL.Save(objData);
                    // Unlike the other save method, recalculation here has no flag and runs for
                    // every saved line.
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(StockM.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);

                    i = i + 1;
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns an AccountDetail whose only field filled is the contact person from
        /// account_detail for this account id. With no matching row or an empty value, the object
        /// comes back with that field unset, and on any error the result is null.
        /// </summary>
        public AccountDetail Read(long Id)
        {
            try
            {
                // The reader connection is stored in the shared cn field, which the other methods
                // in this class also overwrite.
                cn = objCmp.ConnectForReader(0);
                AccountDetail ObjAccDetail = new AccountDetail();

                string sql = "select * from  account_detail where AD_AccId=" + Id + "";
                MySqlCommand cmd = new MySqlCommand(sql, cn);

                MySqlDataReader g_dr = cmd.ExecuteReader();

                // If several rows match, the last one with a non-empty contact person wins.
                while (g_dr.Read())
                {
                    // A database NULL reads as DBNull, whose ToString is empty, so the second test
                    // is what skips it.
                    if (g_dr["AD_CtPerson1"] != null && g_dr["AD_CtPerson1"].ToString() != "")
                    {
                        ObjAccDetail.ContactPerson1__AD_CtPerson1 = g_dr["AD_CtPerson1"].ToString();
                    }

                }
                g_dr.Close();
                return ObjAccDetail;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;

            }
        }

        /// <summary>
        /// Removes every stock_master row for challan Id with voucher type Flag, then recalculates
        /// stock for each item those rows held. A null Flag is sent as an empty string.
        /// </summary>
        public void Delete_Fromstock_master(long Id, string Flag)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                // The select must run before the delete, because afterwards the rows are gone.
                // Grouping by S_ItemId yields one row per item, so each item is recalculated once
                // however many lines it had.
                string Sql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Flag  group by S_ItemId  ";
                MySqlCommand selectCmd = new MySqlCommand(Sql, cn);
                selectCmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                MySqlDataAdapter da = new MySqlDataAdapter(selectCmd);

                DataTable tempstock = new DataTable();
                da.Fill(tempstock);
                MySqlCommand cmd;
                // A fresh reader connection is taken for the delete after the adapter has filled
                // the table.
                cn = objCmp.ConnectForReader(0);
                Sql = "delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Flag";
                cmd = new MySqlCommand(Sql, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                cmd.ExecuteNonQuery();

                // Recalculation runs only after the delete, so the new totals exclude the removed
                // rows. If no rows matched, the table is empty and nothing is recalculated.
                for (int j = 0; j < tempstock.Rows.Count; j++)
                {
                    long i = long.Parse(tempstock.Rows[j]["S_ItemId"].ToString());

                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(i, objCmp, oGlobal, ObjAmiDL);



                }
            }
            catch (Exception e)
            {
                // If the failure comes after the delete but during recalculation, the rows stay
                // deleted and the remaining items are not recalculated.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

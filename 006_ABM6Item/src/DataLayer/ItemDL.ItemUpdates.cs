/*
 * Data-access methods for item records: checking whether a tax code Id is still referenced,
 * reading per-size rates, purchase history and invoice-ready item rows, bulk updates of item
 * columns, and generating the next barcode and tyre master Id from a column maximum. Every method
 * opens its connection through objCmp (ConnectForReader, or ConnectForNewConnection per company
 * database) and stores it in the shared cn field, so each call replaces whatever connection cn
 * held. Most methods catch exceptions, show and log them, then return a fallback value; the rate,
 * barcode, image name and item name updates have no try block and let exceptions reach the caller.
 * Comma-separated item Id lists go through AddItemIdParameters, which adds one numbered parameter
 * per Id to the command.
 */
using LorraTor;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;

namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {
        #region Method

        /// <summary>
        /// Returns true as soon as any table still refers to the tax code Id, so it can be blocked
        /// from deletion. It checks items first, then vouchers, invoice, purchase, order, jobwork,
        /// challan and purchase challan lines. It returns false only if all counts are zero. An
        /// exception is shown, logged and returns true, so the deletion stays blocked.
        /// </summary>
        public bool Validate_HSNDelete(long Id)
        {
            try
            {
                // bSts starts false and is only ever reset to false; each block returns true as
                // soon as its count is nonzero, so reaching the final return means all eight
                // counts were zero.
                bool bSts = false;

                #region Items

                cn = objCmp.ConnectForReader(0);
                string Strsql = "select count(*) from items where IM_HSNId ='" + Id + "' ";
                MySqlCommand Cmd = new MySqlCommand(Strsql, cn);
                // count(*) comes back as a numeric object; ToString then int.Parse turns it into
                // an int, e.g. three items using the Id give Count 3 and the method returns true
                // at once.
                int Count = int.Parse(Cmd.ExecuteScalar().ToString());
                if (Count != 0)
                {
                    return bSts = true;
                }
                else
                {
                    bSts = false;
                }
                #endregion

                #region Invoice

                cn = objCmp.ConnectForReader(0);
                Strsql = "select count(*) from vouchers where V_HSNId =" + Id + " ";
                Cmd = new MySqlCommand(Strsql, cn);
                Count = int.Parse(Cmd.ExecuteScalar().ToString());
                if (Count != 0)
                {
                    return bSts = true;
                }
                else
                {
                    bSts = false;
                }
                #endregion

                #region Invoice_Transaction

                cn = objCmp.ConnectForReader(0);
                Strsql = "select count(*) from invoice_transaction where IT_HSNId =" + Id + " ";
                Cmd = new MySqlCommand(Strsql, cn);
                Count = int.Parse(Cmd.ExecuteScalar().ToString());
                if (Count != 0)
                {
                    return bSts = true;
                }
                else
                {
                    bSts = false;
                }
                #endregion

                #region PurchaseInvoice_transaction

                // No new connection is opened here; this check and the four after it reuse the cn
                // opened for invoice_transaction. All five transaction tables name the column
                // IT_HSNId.
                Strsql = "select count(*)from  purchase_transaction where IT_HSNId=" + Id + " ";
                Cmd = new MySqlCommand(Strsql, cn);
                Count = int.Parse(Cmd.ExecuteScalar().ToString());
                if (Count != 0)
                {
                    return bSts = true;
                }
                else
                {
                    bSts = false;
                }

                #endregion

                #region Order

                Strsql = "select count(*)from  order_transaction where IT_HSNId=" + Id + " ";
                Cmd = new MySqlCommand(Strsql, cn);
                Count = int.Parse(Cmd.ExecuteScalar().ToString());
                if (Count != 0)
                {
                    return bSts = true;
                }
                else
                {
                    bSts = false;
                }

                #endregion

                #region Jobwork

                Strsql = "select count(*)from  jobwork_transaction where IT_HSNId=" + Id + " ";
                Cmd = new MySqlCommand(Strsql, cn);
                Count = int.Parse(Cmd.ExecuteScalar().ToString());
                if (Count != 0)
                {
                    return bSts = true;
                }
                else
                {
                    bSts = false;
                }
                #endregion

                #region Challan

                Strsql = "select count(*)from  challan_transaction where IT_HSNId=" + Id + " ";
                Cmd = new MySqlCommand(Strsql, cn);
                Count = int.Parse(Cmd.ExecuteScalar().ToString());
                if (Count != 0)
                {
                    return bSts = true;
                }
                else
                {
                    bSts = false;
                }

                #endregion

                #region PurchaseChallan

                Strsql = "select count(*)from  purchasechallan_transaction where IT_HSNId =" + Id + " ";
                Cmd = new MySqlCommand(Strsql, cn);
                Count = int.Parse(Cmd.ExecuteScalar().ToString());
                if (Count != 0)
                {
                    return bSts = true;
                }
                else
                {
                    bSts = false;
                }
                #endregion

                return bSts;

            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <runtime class name> ~ Validate_HSNDelete() :
                // <message> Source : <source>"; the other catch blocks in this class build, show
                // and log it the same way.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Looks up the item_size row matching the item and size; when one exists, its IM_SRate and
        /// IM_SRate2 are written to Rate1 and Rate2, otherwise both ref values keep whatever the
        /// caller passed in.
        /// </summary>
        public void ReadItemInvoice_Size_dt(string Size, long ItemId, ref double Rate1, ref double Rate2)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Strsql = " select * from item_size where IM_ItemId = " + ItemId + " and IM_Size = @Size ";
                MySqlCommand Command = new MySqlCommand(Strsql, cn);
                // A null Size is sent as an empty string, so it only matches rows whose IM_Size is
                // empty.
                Command.Parameters.AddWithValue("@Size", Size ?? "");
                MySqlDataReader reader = Command.ExecuteReader();
                if (reader.HasRows == true)
                {
                    // Only the first matching row is read, even if several rows share the same
                    // item and size.
                    reader.Read();
                    // A DBNull rate becomes an empty string and double.Parse throws; the catch
                    // then reports it, and Rate1 may already hold the new value while Rate2 keeps
                    // the old one.
                    Rate1 = double.Parse(reader["IM_SRate"].ToString());
                    Rate2 = double.Parse(reader["IM_SRate2"].ToString());
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the caller's dtpurchase, adding to any rows it already holds; on error the table
        /// keeps whatever had been filled so far.
        /// </summary>
        public void ReadAll_DataTable_PurchaseHistory(long ItemId, ref DataTable dtpurchase)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Strsql = ""; string AliasSql = "";

                AliasSql = " select IT_Pcs,IT_FreeQty,IT_Rate,IT_Mrp  " + Environment.NewLine;
                AliasSql = AliasSql + " from purchase_master IM,purchase_transaction IT  " + Environment.NewLine;

                // purchase_master rows are matched to their transaction lines by IM_Id = IT_Id,
                // limited to lines for this item.
                Strsql = AliasSql + "   where IM.IM_Id = IT.IT_Id and IT.IT_ItemId  = " + ItemId + "    " + Environment.NewLine;
                // Grouping by IT_Mrp gives one row per distinct MRP, listed newest purchase date
                // first.
                Strsql = Strsql + " group by IT_Mrp order by IM_Date Desc " + Environment.NewLine;
                MySqlDataAdapter adapter = new MySqlDataAdapter(Strsql, cn);
                adapter.Fill(dtpurchase);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns one or more rows for the item with its group name, godown, HSN code, unit name,
        /// the customer's rate slab and the current-year closing stock, or null on error.
        /// </summary>
        public DataTable ReadItemInvoice_dt(long CustId, long ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                string AliasSql = " select A.*,ifnull(B.R_Rate,0) CRate,ifnull(B.R_FromQty,0) R_FromQty,ifnull(B.R_ToQty,0) R_ToQty,ifnull(C.Stock,0) Stock from ";

                // The group's own items row (matched through IM_GrpNo) supplies GrpName, and its
                // IM_Extra5 is returned as Godown.
                AliasSql += " ( select I.*,G.IM_ItemName GrpName,G.IM_Extra5 Godown ,HM.HM_HSNCode HSNCode,UM.UM_Unit UnitName ";
                AliasSql += "  from items I,items G,g_hsn_master HM, unit_master UM  ";
                // These are inner joins, so an item with no matching group, HSN or unit row
                // returns no rows; items must also have IM_Flag 'I' and not be marked deleted.
                AliasSql += "  where I.IM_GrpNo = G.IM_ItemId and I.IM_HsnId = HM.HM_Id  and  UM.UM_Id = I.IM_UnitId and I.IM_Flag='I'  and I.IM_DeleteFlag != 'T' ";

                AliasSql += "  and I.IM_ItemId=" + ItemId + " ";
                AliasSql += " ) A left join ";


                // A customer can hold several rate_list rows for one item, one per quantity range;
                // each produces its own result row, e.g. slabs 1–10 and 11–50 give two rows with
                // identical item columns and different CRate, R_FromQty and R_ToQty.
                AliasSql = AliasSql + " ( select R_Rate,R_ItemId,R_ToQty,R_FromQty from rate_list where R_CustId=" + CustId.ToString() + "  ) ";

                AliasSql += " B on  A.IM_ItemId = B.R_ItemId";

                AliasSql += "   left join ";

                // Stock is the items_balance closing figure for objCmp.CurrentYear only; no
                // balance row for that year gives Stock 0 through the ifnull above.
                AliasSql += " ( select IB_AccId,IB_Closing Stock from items_balance where IB_AccId=" + ItemId.ToString() + " and IB_Year = '" + objCmp.CurrentYear + "'  ) ";

                AliasSql += " C on  A.IM_ItemId = C.IB_AccId";

                MySqlDataAdapter adapter = new MySqlDataAdapter(AliasSql, cn); adapter.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds the same query as ReadItemInvoice_dt but without the R_FromQty and R_ToQty
        /// columns; several rate_list rows for the customer still give several result rows, and a
        /// missing rate gives CRate 0.
        /// </summary>
        public DataTable ReadItemInvoice_Qty_dt(long CustId, long ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                string AliasSql = " select A.*,ifnull(B.R_Rate,0) CRate,ifnull(C.Stock,0) Stock from ";

                AliasSql += " ( select I.*,G.IM_ItemName GrpName,G.IM_Extra5 Godown ,HM.HM_HSNCode HSNCode,UM.UM_Unit UnitName ";
                AliasSql += "  from items I,items G,g_hsn_master HM, unit_master UM  ";
                AliasSql += "  where I.IM_GrpNo = G.IM_ItemId and I.IM_HsnId = HM.HM_Id  and  UM.UM_Id = I.IM_UnitId and I.IM_Flag='I'  and I.IM_DeleteFlag != 'T' ";

                AliasSql += "  and I.IM_ItemId=" + ItemId + " ";
                AliasSql += " ) A left join ";


                AliasSql = AliasSql + " ( select R_Rate,R_ItemId from rate_list where R_CustId=" + CustId.ToString() + "  ) ";

                AliasSql += " B on  A.IM_ItemId = B.R_ItemId";

                AliasSql += "   left join ";

                AliasSql += " ( select IB_AccId,IB_Closing Stock from items_balance where IB_AccId=" + ItemId.ToString() + " and IB_Year = '" + objCmp.CurrentYear + "'  ) ";

                AliasSql += " C on  A.IM_ItemId = C.IB_AccId";

                MySqlDataAdapter adapter = new MySqlDataAdapter(AliasSql, cn); adapter.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns items joined to their HSN master and HSN transaction rows, optionally narrowed
        /// to one item or one HSN Id, or null on error.
        /// </summary>
        public DataTable Read_HSNDetail(long ItemId, long HSNId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                string AliasSql = ""; string AliasSql1 = "";
                AliasSql = AliasSql + " select * from  " + Environment.NewLine;
                AliasSql1 = AliasSql1 + "  items I, g_hsn_master HM, g_hsn_transaction HT " + Environment.NewLine;
                AliasSql = AliasSql + AliasSql1;
                // Only HSN masters with HM_DeleteFlag 'F' and active items with IM_Flag 'I' are
                // kept; each HSN transaction row gives a separate row per item.
                AliasSql1 = " where I.IM_HsnId = HM.HM_Id and HM.HM_DeleteFlag = 'F' and  HM.HM_Id = HT.HT_Id and I.IM_Flag='I'  and I.IM_DeleteFlag != 'T'  " + Environment.NewLine;
                AliasSql = AliasSql + " " + AliasSql1;
                // An Id of zero or below adds no filter, so passing 0 for both returns every
                // active item with its HSN details.
                if (ItemId > 0)
                {
                    AliasSql = AliasSql + " and I.IM_ItemId = " + ItemId;
                }
                if (HSNId > 0)
                {
                    AliasSql = AliasSql + " and HM.HM_Id = " + HSNId;
                }


                MySqlDataAdapter adapter = new MySqlDataAdapter(AliasSql, cn); adapter.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Sets IM_HSNId for every Id in the comma-separated list, first in the current database
        /// and then, when the company setting asks for it, in each database listed in
        /// objCmp.dtCmpName.
        /// </summary>
        public void Update_HsnId_Item(string StrItemIds, long HSNId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cn;
                // AddItemIdParameters adds the Id parameters to cmd and returns their names, e.g.
                // "12,15" becomes "in (@ItemId0,@ItemId1)".
                string StrSql = " Update items set IM_HSNId = " + HSNId + " where IM_ItemId in (" + AddItemIdParameters(cmd, StrItemIds) + ")";
                cmd.CommandText = StrSql;
                cmd.ExecuteNonQuery();

                // The flag is read from the Common section of the company ini file with "N" as
                // default; "T" is treated the same as "Y".
                string SaveAllFlag = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "SaveMessgeItemFlag", "N");
                if (SaveAllFlag == "T") { SaveAllFlag = "Y"; }
                if (SaveAllFlag == "Y")
                {
                    // The same SQL text is run against each listed database; an exception in one
                    // stops the loop, leaving the databases already processed updated.
                    for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                    {
                        string id = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                        cn = objCmp.ConnectForNewConnection(id);
                        cmd = new MySqlCommand(StrSql, cn);
                        // Parameters belong to a command, so the new command needs them added
                        // again; the same list yields the same @ItemId names used in StrSql.
                        AddItemIdParameters(cmd, StrItemIds);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Writes Comm into IM_AddTax for every item in the comma-separated list, in the current
        /// database only.
        /// </summary>
        public void Update_Comm_Item(string StrItemIds, double Comm)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cn;
                string StrSql = " Update items set IM_AddTax = " + Comm + " where IM_ItemId in (" + AddItemIdParameters(cmd, StrItemIds) + ")";
                cmd.CommandText = StrSql;
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Returns the HM_HSNCode for the Id, an empty string when no row matches, or null on
        /// error.
        /// </summary>
        public string GetHSNName(long ID)
        {
            try
            {
                // This method connects with argument 2, while the other methods here pass 0.
                cn = objCmp.ConnectForReader(2);

                MySqlCommand Cmd = new MySqlCommand("select HM_HSNCode from g_hsn_master  where HM_Id ='" + ID + "'", cn);
                MySqlDataReader r = Cmd.ExecuteReader();
                string HSNName = "";

                if (r.HasRows)
                {
                    r.Read();
                    HSNName = r["HM_HSNCode"].ToString();
                }
                r.Close();

                return HSNName;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Proposes the next barcode as the highest IM_Extra5 plus one, padded to six digits, e.g.
        /// a maximum of "000041" parses to 41 and gives "000042"; an empty table or all-null column
        /// gives "000001".
        /// </summary>
        public string Get_BarCode()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int Count = 0;

                MySqlCommand Cmd = new MySqlCommand("select max(IM_Extra5) from items ", cn);
                MySqlDataReader r = Cmd.ExecuteReader();
                r.Read();
                if ((r.GetValue(0) is System.DBNull))
                    Count = 1;
                else
                {
                    // A non-numeric maximum makes int.Parse throw and the method return null;
                    // counts above 999999 print with more than six digits.
                    Count = int.Parse(r.GetValue(0).ToString()); Count++;
                }
                r.Close();
                string StrCount = Count.ToString("000000");
                return StrCount;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// A positive GRate sets the item's IM_SRate1; a positive WRate updates or inserts the
        /// rate_list row keyed by RateListId as customer and the item. Zero or negative values skip
        /// their step, and exceptions are not caught here.
        /// </summary>
        public void Update_Rate_ByPurchase(double GRate, double WRate, long ItemId, long RateListId)
        {
            if (GRate > 0)
            {
                cn = objCmp.ConnectForReader(0);
                string StrSql = " Update items set IM_SRate1 = " + GRate + "  where IM_ItemId in (" + ItemId + ")";
                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                cmd.ExecuteNonQuery();
            }

            if (WRate > 0)
            {
                cn = objCmp.ConnectForReader(0);
                string StrSql = "select count(*) from rate_list where R_CustId = " + RateListId + " and R_ItemId = " + ItemId;
                MySqlCommand Cmd = new MySqlCommand(StrSql, cn);
                int Count = int.Parse(Cmd.ExecuteScalar().ToString());
                // An existing row for this customer and item gets its rate overwritten; otherwise
                // a new RateList with SaveFlag "New" is saved through ObjRateListDL.
                if (Count > 0)
                {
                    StrSql = "UPdate rate_list Set R_Rate=" + WRate + " where R_ItemId=" + ItemId + " and R_CustId = " + RateListId + "";
                    MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    RateList ObjRateList = new RateList();
                    ObjRateList.CustId__R_CustId = RateListId;
                    ObjRateList.ItemId__R_ItemId = ItemId;
                    ObjRateList.Rate__R_Rate = WRate;
                    ObjRateList.SaveFlag = "New";
                    int save = ObjRateListDL.Save(ObjRateList);
                }

            }
        }

        /// <summary>
        /// Like the other overload, but also writes IM_PcsPerCarton; the items update runs if
        /// either GRate or cartton is positive, so GRate 0 with cartton 12 writes IM_SRate1 = 0
        /// together with 12 pieces per carton.
        /// </summary>
        public void Update_Rate_ByPurchase(double GRate, double WRate, int cartton, long ItemId, long RateListId)
        {
            if (GRate > 0 || cartton > 0)
            {
                cn = objCmp.ConnectForReader(0);
                string StrSql = " Update items set IM_SRate1 = " + GRate + ",IM_PcsPerCarton = " + cartton + " where IM_ItemId in (" + ItemId + ")";
                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                cmd.ExecuteNonQuery();
            }

            // Same update-or-insert of the rate_list row as the other overload, driven only by
            // WRate.
            if (WRate > 0)
            {
                cn = objCmp.ConnectForReader(0);
                string StrSql = "select count(*) from rate_list where R_CustId = " + RateListId + " and R_ItemId = " + ItemId;
                MySqlCommand Cmd = new MySqlCommand(StrSql, cn);
                int Count = int.Parse(Cmd.ExecuteScalar().ToString());
                if (Count > 0)
                {
                    StrSql = "UPdate rate_list Set R_Rate=" + WRate + " where R_ItemId=" + ItemId + " and R_CustId = " + RateListId + "";
                    MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    RateList ObjRateList = new RateList();
                    ObjRateList.CustId__R_CustId = RateListId;
                    ObjRateList.ItemId__R_ItemId = ItemId;
                    ObjRateList.Rate__R_Rate = WRate;
                    ObjRateList.SaveFlag = "New";
                    int save = ObjRateListDL.Save(ObjRateList);
                }

            }
        }

        /// <summary>
        /// Writes the barcode into IM_Extra5, the column Get_BarCode reads its maximum from; a null
        /// barcode is stored as an empty string.
        /// </summary>
        public void Update_Barcode(long ItemId, string Barcode)
        {
            cn = objCmp.ConnectForReader(0);
            string StrSql = " Update items set IM_Extra5 = @Barcode where IM_ItemId in (" + ItemId + ")";
            MySqlCommand cmd = new MySqlCommand(StrSql, cn);
            cmd.Parameters.AddWithValue("@Barcode", Barcode ?? "");
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Sets IM_ImagesName for the listed items in the current database and, when
        /// objBaseItem.SaveAllFlag is "Y", in each database in objCmp.dtCmpName; exceptions reach
        /// the caller.
        /// </summary>
        public void Update_ItemImagesName(string ItemId, string ItemImagesName, string SaveMessgeItemFlag)
        {
            cn = objCmp.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = cn;
            string StrSql = " Update items set IM_ImagesName = @ImagesName where IM_ItemId in (" + AddItemIdParameters(cmd, ItemId) + ")";
            cmd.CommandText = StrSql;
            cmd.Parameters.AddWithValue("@ImagesName", ItemImagesName ?? "");
            cmd.ExecuteNonQuery();

            if (objBaseItem.SaveAllFlag == "Y")
            {
                for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                {
                    string DBName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                    cn = objCmp.ConnectForNewConnection(DBName);
                    // A fresh command is built for each database so its @ItemId and @ImagesName
                    // parameters are added once to that command.
                    cmd = new MySqlCommand();
                    cmd.Connection = cn;
                    StrSql = " Update items set IM_ImagesName = @ImagesName where IM_ItemId in (" + AddItemIdParameters(cmd, ItemId) + ")";
                    cmd.CommandText = StrSql;
                    cmd.Parameters.AddWithValue("@ImagesName", ItemImagesName ?? "");
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private static string AddItemIdParameters(MySqlCommand cmd, string ItemIds)
        {
            string[] parts = (ItemIds ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] names = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                names[i] = "@ItemId" + i;
                cmd.Parameters.AddWithValue(names[i], long.Parse(parts[i].Trim()));
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Sets the item's name and alias in the current database; null values are stored as empty
        /// strings.
        /// </summary>
        public void Update_ItemName(long ItemId, string ItemName, string ItemDisplayName)
        {
            cn = objCmp.ConnectForReader(0);
            string StrSql = " Update items set IM_ItemName = @ItemName,IM_ItemAlias = @ItemAlias where IM_ItemId in (" + ItemId + ")";
            MySqlCommand cmd = new MySqlCommand(StrSql, cn);
            cmd.Parameters.AddWithValue("@ItemName", ItemName ?? "");
            cmd.Parameters.AddWithValue("@ItemAlias", ItemDisplayName ?? "");
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Saves a tyre master record and returns its Id, or 0 on error.
        /// </summary>
        public int Save_TyreMaster(TyreMaster ObjTyreMaster)
        {
            try
            {

                AmiData ObjAmiData = new AmiData();
                int save = 0;
                if (ObjTyreMaster.SaveFlag == "New")
                {
                    // New records get the next Id from GetId_TyreMaster (maximum plus one), this
                    // machine's MacId, and a record Id equal to the new Id; if GetId_TyreMaster
                    // fails it returns 0, which becomes the Id.
                    ObjTyreMaster.ID__T_Id = GetId_TyreMaster();
                    ObjTyreMaster.MacId__T_MacId = oGlobal.MacId;
                    ObjTyreMaster.RecordId__T_RecId = ObjTyreMaster.ID__T_Id;
                }


                // The TyreMaster object itself is passed to ObjAmiDL.Save through the AmiData
                // variable, replacing the AmiData created above.
                ObjAmiData = ObjTyreMaster;
                ObjAmiData.SaveFlag = ObjTyreMaster.SaveFlag;
                save = ObjAmiDL.Save(ObjAmiData);


                // The method returns the record Id rather than the result of Save; an Id outside
                // the int range makes Convert.ToInt32 throw, and the catch returns 0.
                save = Convert.ToInt32(ObjTyreMaster.ID__T_Id);
                return save;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }

        /// <summary>
        /// Returns the highest T_Id in tyre_master plus one, e.g. 17 gives 18; an empty table gives
        /// 1 and an error gives 0.
        /// </summary>
        public int GetId_TyreMaster()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int Count = 0;

                MySqlCommand Cmd = new MySqlCommand("select max(T_Id) from tyre_master ", cn);
                MySqlDataReader r = Cmd.ExecuteReader();
                r.Read();
                if ((r.GetValue(0) is System.DBNull))
                    Count = 1;
                else
                {
                    Count = int.Parse(r.GetValue(0).ToString()); Count++;
                }
                r.Close();
                return Count;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }

        #endregion
    }
}

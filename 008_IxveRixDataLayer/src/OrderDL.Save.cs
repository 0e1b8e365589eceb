/*
 * Writes orders and printable invoice rows to a MySQL database, and reads account, item, keyword
 * and unit lookup lists. The three order save methods either assign new ids for a "New" order or
 * rewrite the header of an "Edit" order and replace all of its transaction rows, then return the
 * header id. SaveTo_rpt_invoice saves report rows in pages of a configured size and pads the last
 * page with blank rows built by Clear_Print_Transaction. Methods that query set the shared
 * connection field cn through objCmp.ConnectForReader just before use. Every method catches its
 * own exceptions, shows and logs them, and returns 0, null or nothing instead of rethrowing.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using IxveRix;

using Weldano;
using LorraTor;
using ABM6_Quote.Defination;
using ABM6_Item;
using ABM6_Account;
using IxveRix.Defination;


namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {

        #region Saving Method For Order

        /// <summary>
        /// Saves report rows for printing in pages and stamps each row with its page number. It
        /// then appends blank rows so that the last page is padded, and finally records the highest
        /// serial on the invoice's rows. Rows are saved in list order through ObjAmiDL.Save.
        /// </summary>
        public void SaveTo_rpt_invoice(List<rpt_invoice> lstRptInv)
        {

            try
            {

                AmiData ObjAmiData = new AmiData();
                int Id = 0;
                int MaxSrNo = 0;
                int ModSrNo = 0;
                int srno = 0;
                int pageid = 0;
                int initialsrno = 0;
                rpt_invoice objRptInv = new rpt_invoice();

                // The page size comes from the company INI file and is 20 when the key is absent.
                // A value that is not an integer makes Convert.ToInt32 throw, so the method ends
                // in the catch block before any row is saved.
                String TempMax = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "OrderAgencyList", "MaxCounter", "20");

                MaxSrNo = Convert.ToInt32(TempMax.ToString());

                // Only the first row's note decides the page size for the whole list. An empty
                // list throws here and goes straight to the catch block. With a MaxCounter of 20,
                // a "Direct" list gets pages of 22 rows.
                bool IsDirect = lstRptInv[0].Note3__IM_Note3 == "Direct" ? true : false;

                if (IsDirect) { MaxSrNo = MaxSrNo + 2; }

                // ModSrNo keeps the page size fixed, while MaxSrNo is reused below as the number
                // of blank rows still to add. A page size of 0 lets every real row save, and then
                // the remainder test below throws DivideByZeroException.
                ModSrNo = MaxSrNo;

                pageid = 1;
                initialsrno = 0;
                while (initialsrno < lstRptInv.Count)
                {
                    // Each real row is marked visible, tagged with its page in DBFactor and
                    // flagged "New" before saving. Its own SrNo is left as the caller set it.
                    lstRptInv[initialsrno].Visible__IM_Visible = 'Y';
                    lstRptInv[initialsrno].DBFactor__IM_DFactor = pageid;
                    lstRptInv[initialsrno].SaveFlag = "New";
                    // When the loop ends, objRptInv holds the last real row, and the padding below
                    // uses it as the template for every blank row.
                    objRptInv = lstRptInv[initialsrno];
                    ObjAmiData = lstRptInv[initialsrno];
                    Id = ObjAmiDL.Save(ObjAmiData);

                    // Integer division finds the page break. With a page of 20, index 19 gives 20
                    // / 1 = 20 and starts page 2, and index 39 gives 40 / 2 = 20 and starts page
                    // 3. In between, the quotient stays below 20, so each page holds exactly
                    // ModSrNo rows.
                    if ((initialsrno + 1) / pageid == ModSrNo)
                    {
                        pageid++;
                    }
                    initialsrno++;
                }

                int mod = 0;



                // Here initialsrno equals the item count. When the count exactly fills one or
                // more pages, MaxSrNo goes negative (20 - 21 = -1) and mod stays 0. The branch
                // below then adds nothing, because 21 is not below 20.
                if (initialsrno == MaxSrNo || (initialsrno > 0 && initialsrno % ModSrNo == 0))
                {
                    MaxSrNo = MaxSrNo - (initialsrno + 1);
                }
                else
                {
                    // The remainder counts the rows already on the last page. With 5 items and a
                    // page of 20, mod = 5 and MaxSrNo becomes 15, so 15 blank rows follow with
                    // serials 6 to 20. With 25 items, mod = 5 again, and the blank rows take
                    // serials 26 to 40.
                    mod = initialsrno % ModSrNo;
                    if (mod > 0)
                    {
                        MaxSrNo = MaxSrNo - mod;
                    }


                }

                // When mod is 0, the items fill whole pages or there are none. The else branch
                // can then pad only when (count + 1) is below the page size, that is for an empty
                // list.
                if (mod > 0)
                {




                    // mod is now reused as a counter from 1 to MaxSrNo. Each blank row takes the
                    // next serial after the last one given, so initialsrno ends as the final
                    // serial.
                    mod = 1;

                    while (mod <= MaxSrNo)
                    {
                        initialsrno = initialsrno + 1;
                        // Only the item fields are cleared here. Each blank row therefore keeps
                        // the header fields and the DBFactor page of the last real row, and it is
                        // flagged "New" so that it is saved as a row of its own.
                        Clear_Print_Transaction(ref objRptInv);
                        objRptInv.SrNo__IT_SrNo = initialsrno;
                        objRptInv.Visible__IM_Visible = 'Y';
                        objRptInv.SaveFlag = "New";
                        ObjAmiData = objRptInv;
                        Id = ObjAmiDL.Save(ObjAmiData);
                        mod++;
                    }
                }
                else
                {
                    if (mod == 0 && (initialsrno + 1) < ModSrNo)
                    {
                        mod = 1;

                        while (mod <= MaxSrNo)
                        {
                            initialsrno = initialsrno + 1;
                            Clear_Print_Transaction(ref objRptInv);
                            objRptInv.SrNo__IT_SrNo = initialsrno;
                            objRptInv.Visible__IM_Visible = 'Y';
                            objRptInv.SaveFlag = "New";
                            ObjAmiData = objRptInv;
                            Id = ObjAmiDL.Save(ObjAmiData);
                            mod++;
                        }
                    }
                }







                Int32 MaxSrFIN = 0;

                // This is the last serial written. It equals the item count when no padding ran,
                // or the serial of the last blank row otherwise. For example, 5 items on pages of
                // 20 give 20.
                MaxSrFIN = initialsrno;


                // One statement sets this value on all rpt_invoice rows whose IM_Id matches the
                // last row's header id. Both numbers are concatenated into the SQL text.
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=" + MaxSrFIN + " where IM_Id=" + objRptInv.Id__IM_Id, cn);
                cmd.ExecuteNonQuery();


            }
            catch (Exception ex)
            {
                // Errors are not rethrown. The message joins the class name, the method name, the
                // exception message and its source, is shown in a message box and is written to
                // the exception log. Rows saved before the failure stay saved, and the caller only
                // sees that the method returned.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Blanks the item (IT_) fields of a report row in place so that it can be saved as an
        /// empty padding line. The header (IM_) fields, including Visible and DBFactor, are left as
        /// they were. IT_Id is set to the row's own IM_Id so that the blank line belongs to the
        /// same invoice. SrNo is zeroed for the caller to set.
        /// </summary>
        public void Clear_Print_Transaction(ref rpt_invoice objIP)
        {
            try
            {
                objIP.Id__IT_Id = objIP.Id__IM_Id;
                objIP.ItemId__IT_ItemId = 0;
                objIP.SrNo__IT_SrNo = 0;
                objIP.ItemName__IT_ItemName = "";
                objIP.Pcs__IT_Pcs = 0;
                objIP.Cut__IT_Cut = 0;
                objIP.Mtrs__IT_Mtrs = 0;
                objIP.RateType__IT_RateType = "";
                objIP.StockQty__IT_StockQty = 0;
                objIP.InvQty__IT_InvQty = 0;
                objIP.Rate__IT_Rate = 0;
                objIP.SubTotal__IT_SubTotal = 0;
                objIP.Desc1__IT_Desc1 = "";
                objIP.Desc2__IT_Desc2 = "";
                objIP.Desc3__IT_Desc3 = "";
                objIP.Desc4__IT_Desc4 = "";
                objIP.Remark1__IT_Remark1 = "";
                objIP.Remark2__IT_Remark2 = "";
                objIP.Remark3__IT_Remark3 = "";
                objIP.Remark4__IT_Remark4 = "";
                objIP.Extra1__IT_Extra1 = "";
                objIP.Extra2__IT_Extra2 = "";
                objIP.Extra3__IT_Extra3 = "";
                objIP.StockRemarks__IT_StockRemarks = "";
                objIP.RefId__IT_refId = 0;
                objIP.RefType__IT_RefType = "";
                objIP.Cleared__IT_Cleared = "";
                objIP.ManualClear__IT_ManualCLeared = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Formats a number with the custom .NET numeric pattern held in the INI key InvoiceFormat,
        /// which is "0000" by default. With that pattern, 42 becomes "0042", while 12345 stays
        /// "12345" because zero placeholders only pad and never cut digits. It returns null if
        /// reading or formatting throws.
        /// </summary>
        public string GetInvoiceNumber(long no)
        {

            try
            {
                String pattern = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "OrderNew", "InvoiceFormat", "0000");
                String anno = no.ToString(pattern);
                return anno;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Saves an order header and its item rows, and returns the header id, or 0 after an error.
        /// "New" assigns fresh ids and "Edit" keeps the existing one. Any other SaveFlag writes
        /// nothing and simply returns the current Id__IM_Id.
        /// </summary>
        public long Save(baseOrder ObjOrder)
        {
            try
            {

                AmiData ObjAmiData = new AmiData();
                long Id = 0;
                if (ObjOrder.SaveFlag == "New")
                {
                    #region Saving Order Details
                    ObjOrder.MacId__IM_MacId = oGlobal.MacId;
                    // Ids are set before anything is written. GetRecId picks a record id for the
                    // order type, and GetId returns the header id for that type and record id.
                    // That id is kept in the shared OrderId member, which the item loop below
                    // reads.
                    ObjOrder.RecordId__IM_RecId = GetRecId(ObjOrder.Type__IM_Type);

                    OrderId = GetId(ObjOrder.Type__IM_Type, ObjOrder.RecordId__IM_RecId);
                    ObjOrder.Id__IM_Id = Convert.ToInt64(OrderId);
                    // The amount in words is recomputed from BillAmt on both New and Edit saves,
                    // so it follows the current bill amount.
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjOrder;
                    Id = ObjAmiDL.Save(ObjAmiData);
                    // The cast runs after the header is saved. An object of another baseOrder type
                    // makes it throw, and the header then stays saved without items.
                    Order objCOrder = (Order)ObjOrder;
                    for (int i = 0; i < objCOrder.InvoiceItemDetail.Count; i++)
                    {
                        // Each item is linked to the header through IT_Id and flagged "New" so
                        // that it is saved as a fresh row.
                        objCOrder.InvoiceItemDetail[i].Id__IT_Id = OrderId;
                        objCOrder.InvoiceItemDetail[i].SaveFlag = "New";
                        ObjAmiData = objCOrder.InvoiceItemDetail[i];
                        Id = ObjAmiDL.Save(ObjAmiData);
                    }



                    #endregion
                }
                else if (ObjOrder.SaveFlag == "Edit")
                {
                    // An edit keeps the header's existing Id__IM_Id, RecId and MacId and writes
                    // the header before its items are touched.
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");

                    ObjAmiData = ObjOrder;
                    Id = ObjAmiDL.Save(ObjAmiData);
                    cn = objCmp.ConnectForReader(0);
                    // The old item rows are deleted by header id and the current list is written
                    // again in full. Items dropped from the list therefore disappear from
                    // order_transaction.
                    string sqlString = "Delete from order_transaction where IT_Id=" + ObjOrder.Id__IM_Id;
                    MySqlCommand cmd = new MySqlCommand(sqlString, cn);
                    cmd.ExecuteNonQuery();
                    Order objCOrder = (Order)ObjOrder;
                    for (int i = 0; i < objCOrder.InvoiceItemDetail.Count; i++)
                    {
                        objCOrder.InvoiceItemDetail[i].Id__IT_Id = objCOrder.Id__IM_Id;
                        objCOrder.InvoiceItemDetail[i].SaveFlag = "New";
                        ObjAmiData = objCOrder.InvoiceItemDetail[i];
                        Id = ObjAmiDL.Save(ObjAmiData);
                    }

                }
                // The header id is returned instead of the last ObjAmiDL.Save result, which after
                // the loop would come from an item row.
                Id = ObjOrder.Id__IM_Id;
                return Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Follows the same steps as Save in the same order: new ids for "New", a header rewrite
        /// plus item replacement for "Edit", the header id as the result and 0 after an error.
        /// </summary>
        public long Save_LROrder(baseOrder ObjOrder)
        {
            try
            {

                AmiData ObjAmiData = new AmiData();
                long Id = 0;
                if (ObjOrder.SaveFlag == "New")
                {
                    #region Saving Order Details
                    ObjOrder.MacId__IM_MacId = oGlobal.MacId;
                    ObjOrder.RecordId__IM_RecId = GetRecId(ObjOrder.Type__IM_Type);

                    OrderId = GetId(ObjOrder.Type__IM_Type, ObjOrder.RecordId__IM_RecId);
                    ObjOrder.Id__IM_Id = Convert.ToInt64(OrderId);
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjOrder;
                    Id = ObjAmiDL.Save(ObjAmiData);
                    Order objCOrder = (Order)ObjOrder;
                    for (int i = 0; i < objCOrder.InvoiceItemDetail.Count; i++)
                    {
                        objCOrder.InvoiceItemDetail[i].Id__IT_Id = OrderId;
                        objCOrder.InvoiceItemDetail[i].SaveFlag = "New";
                        ObjAmiData = objCOrder.InvoiceItemDetail[i];
                        Id = ObjAmiDL.Save(ObjAmiData);
                    }
                    #endregion

                }
                else if (ObjOrder.SaveFlag == "Edit")
                {
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");

                    ObjAmiData = ObjOrder;
                    Id = ObjAmiDL.Save(ObjAmiData);
                    cn = objCmp.ConnectForReader(0);
                    string sqlString = "Delete from order_transaction where IT_Id=" + ObjOrder.Id__IM_Id;
                    MySqlCommand cmd = new MySqlCommand(sqlString, cn);
                    cmd.ExecuteNonQuery();
                    Order objCOrder = (Order)ObjOrder;
                    for (int i = 0; i < objCOrder.InvoiceItemDetail.Count; i++)
                    {
                        objCOrder.InvoiceItemDetail[i].Id__IT_Id = objCOrder.Id__IM_Id;
                        objCOrder.InvoiceItemDetail[i].SaveFlag = "New";
                        ObjAmiData = objCOrder.InvoiceItemDetail[i];
                        Id = ObjAmiDL.Save(ObjAmiData);
                    }

                }
                Id = ObjOrder.Id__IM_Id;
                return Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }




        /// <summary>
        /// Works like Save, but after either branch, or when SaveFlag matches neither, a positive
        /// PreviousOrderId sends this order's OrderStatus to Update_PreviousOrder. If the save
        /// throws first, the previous order is left unchanged.
        /// </summary>
        public long SaveOrderProcess(baseOrder ObjOrder)
        {
            try
            {

                AmiData ObjAmiData = new AmiData();
                long Id = 0;
                if (ObjOrder.SaveFlag == "New")
                {
                    #region Saving Order Details
                    ObjOrder.MacId__IM_MacId = oGlobal.MacId;
                    ObjOrder.RecordId__IM_RecId = GetRecId(ObjOrder.Type__IM_Type);

                    OrderId = GetId(ObjOrder.Type__IM_Type, ObjOrder.RecordId__IM_RecId);
                    ObjOrder.Id__IM_Id = Convert.ToInt64(OrderId);
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjOrder;
                    Id = ObjAmiDL.Save(ObjAmiData);
                    Order objCOrder = (Order)ObjOrder;
                    for (int i = 0; i < objCOrder.InvoiceItemDetail.Count; i++)
                    {
                        objCOrder.InvoiceItemDetail[i].Id__IT_Id = OrderId;
                        objCOrder.InvoiceItemDetail[i].SaveFlag = "New";
                        ObjAmiData = objCOrder.InvoiceItemDetail[i];
                        Id = ObjAmiDL.Save(ObjAmiData);
                    }
                    #endregion

                }
                else if (ObjOrder.SaveFlag == "Edit")
                {
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");

                    ObjAmiData = ObjOrder;
                    Id = ObjAmiDL.Save(ObjAmiData);
                    cn = objCmp.ConnectForReader(0);
                    string sqlString = "Delete from order_transaction where IT_Id=" + ObjOrder.Id__IM_Id;
                    MySqlCommand cmd = new MySqlCommand(sqlString, cn);
                    cmd.ExecuteNonQuery();
                    Order objCOrder = (Order)ObjOrder;
                    for (int i = 0; i < objCOrder.InvoiceItemDetail.Count; i++)
                    {
                        objCOrder.InvoiceItemDetail[i].Id__IT_Id = ObjOrder.Id__IM_Id;
                        objCOrder.InvoiceItemDetail[i].SaveFlag = "New";
                        ObjAmiData = objCOrder.InvoiceItemDetail[i];
                        Id = ObjAmiDL.Save(ObjAmiData);
                    }

                }
                if (ObjOrder.PreviousOrderId > 0)
                {
                    // This call catches its own errors, so a failed update here still lets the new
                    // order's id be returned.
                    Update_PreviousOrder(ObjOrder.PreviousOrderId, ObjOrder.OrderStatus);

                }

                Id = ObjOrder.Id__IM_Id;
                return Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Marks an earlier order's header and its item rows with a manual-clear status. The
        /// parameter OrderId hides the member of the same name inside this method. Only rows whose
        /// Cleared column is not 'T' are changed. In SQL, a NULL Cleared value also fails the !=
        /// 'T' test, so such rows stay as they were.
        /// </summary>
        public void Update_PreviousOrder(long OrderId, string Status)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                String strsql = "";
                strsql = "Update  order_master set IM_ManualCleared =@Status where IM_Id = "
                          + OrderId + "   and  IM_Cleared != 'T' ";
                var cmd = new MySqlCommand(strsql, cn);
                // The status is bound as a parameter, and null is sent as an empty string. The id,
                // by contrast, is concatenated into the SQL text.
                cmd.Parameters.AddWithValue("@Status", Status ?? "");
                cmd.ExecuteNonQuery();

                // The item rows are updated with a separate command on the same connection. If the
                // first update fails, this one never runs.
                strsql = "Update  order_transaction set IT_ManualCleared =@Status where IT_Id = "
                        + OrderId + " AND It_Cleared != 'T' ";
                var cmd1 = new MySqlCommand(strsql, cn);
                cmd1.Parameters.AddWithValue("@Status", Status ?? "");
                cmd1.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        /// <summary>
        /// Looks up one account name by id. It returns the name, an empty string when no row
        /// matches, or null after an error. When several rows match, only the first one read is
        /// used.
        /// </summary>
        public string GetAgentName(long ID)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);
                string sqlstring = "select AM_AccName from account_master where AM_AccId='" + ID + "'";
                MySqlCommand cmd = new MySqlCommand(sqlstring, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                string Name = "";
                if (dr.HasRows)
                {
                    dr.Read();
                    Name = dr["AM_AccName"].ToString();
                }
                dr.Close();
                return Name;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Uses the same lookup pattern on the items table: the first matching name, "" when there
        /// is none, and null on error.
        /// </summary>
        public string GetItemName(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string sqlstring = "select IM_ItemName from items where IM_ItemId='" + Id + "'";
                MySqlCommand cmd = new MySqlCommand(sqlstring, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                string Name = "";
                if (dr.HasRows)
                {
                    dr.Read();
                    Name = dr["IM_ItemName"].ToString();
                }
                dr.Close();
                return Name;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Lists active accounts, that is with flag 'A' and not marked deleted, in one fixed
        /// account group. Only the id and name of each Account are filled. An empty result gives an
        /// empty list, while null means the query or an id conversion failed.
        /// </summary>
        public List<Account> alstAgent()
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Account> lstacc = new List<Account>();
                string sqlstring = "select * from account_master where AM_Flag='A' " +
                    "    and AM_DeleteFlag !='T' " +
                    "    and AM_GrpNo=" + 1010000018;
                MySqlCommand cmd = new MySqlCommand(sqlstring, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    Account objAcc = new Account();
                    // Convert.ToInt32 throws for an id above Int32.MaxValue or a non-numeric
                    // value, and that turns the whole result into null.
                    objAcc.AccDetails.AccID__AD_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    objAcc.Name__AM_AccName = dr["AM_AccName"].ToString();
                    lstacc.Add(objAcc);
                }
                dr.Close();

                return lstacc;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns items with flag 'I' in group Id as id and name pairs. The same rule applies: an
        /// empty list when nothing matches, and null on error.
        /// </summary>
        public List<Item> alstItem(long Id)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                string sqlstring = "select * from items where IM_Flag='I' and IM_GrpNo=" + Id;
                MySqlCommand cmd = new MySqlCommand(sqlstring, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                List<Item> lstitem = new List<Item>();
                while (dr.Read())
                {
                    Item objItem = new Item();
                    objItem.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"].ToString());
                    objItem.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    lstitem.Add(objItem);
                }
                dr.Close();
                return lstitem;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Loads every unit_master row with no filter and no ordering, keeping only the id and the
        /// unit text.
        /// </summary>
        public List<UnitMaster> ComboUnit()
        {
            #region Adding List To  ComboUnit

            try
            {
                cn = objCmp.ConnectForReader(0);
                List<UnitMaster> objlstUnit = new List<UnitMaster>();
                string sqlstring = "select * from unit_master";
                MySqlCommand cmd = new MySqlCommand(sqlstring, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    UnitMaster objUnitMaster = new UnitMaster();
                    objUnitMaster.UnitID__UM_Id = Convert.ToInt32(dr["UM_Id"].ToString());
                    objUnitMaster.Unit__UM_Unit = dr["UM_Unit"].ToString();
                    objlstUnit.Add(objUnitMaster);
                }
                dr.Close();
                return objlstUnit;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

            #endregion
        }

        /// <summary>
        /// Works the same way as alstAgent, but for a second fixed account group number.
        /// </summary>
        public List<Account> alstCustomer()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Account> lstacc = new List<Account>();
                string sqlstring = "select * from account_master where AM_Flag='A' " +
                    "     and AM_DeleteFlag !='T' " +
                    "   and AM_GrpNo=" + 1010000016;
                MySqlCommand cmd = new MySqlCommand(sqlstring, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    Account objAcc = new Account();
                    objAcc.AccDetails.AccID__AD_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    objAcc.Name__AM_AccName = dr["AM_AccName"].ToString();
                    lstacc.Add(objAcc);
                }
                dr.Close();
                return lstacc;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns keywords with flag 'I' in group Id from z_keywords as id and value pairs. It
        /// gives an empty list when none match and null when the query or a conversion fails.
        /// </summary>
        public List<Keyword> alstKey(long Id)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                string sqlstring = "select * from z_keywords where Z_Flag='I' and Z_GrpNo=" + Id;
                MySqlCommand cmd = new MySqlCommand(sqlstring, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                List<Keyword> lstitem = new List<Keyword>();
                while (dr.Read())
                {
                    Keyword objkey = new Keyword();
                    objkey.Id__Z_Id = Convert.ToInt32(dr["Z_Id"].ToString());
                    objkey.KeyValue__Z_KeyValue = dr["Z_KeyValue"].ToString();
                    lstitem.Add(objkey);
                }
                dr.Close();
                return lstitem;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


    }

}

/*
 * Saves a sales invoice and posts it to the ledgers, and separately marks a reference as cleared
 * once enough has been received against it. Save_Another and Save_CALRIVIO both branch on
 * SaveFlag: "New" gets a record id and invoice id, writes the master row and then each line row,
 * while "Edit" rewrites the master row, deletes the stored lines and inserts them again. After the
 * rows are written, INI switches decide whether references, vouchers and (in Save_Another only)
 * stock entries are posted; on edit, the old postings are deleted before the new ones go in. Both
 * methods share the InvoiceId and cn fields with the rest of the class and overwrite them.
 */
#region Reference

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account;
using ABM6_Item;
using ABM6_Invoice.Defination;
using ABM6_Reference;
using ABM6_Voucher;
using Weldano;
using System.Windows.Forms;
using ClassLibrary1;

#endregion Reference

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Function



        /// <summary>
        /// Sums every R_Amt row whose R_RefId is Id and whose R_RefType is StrType, then sets
        /// R_Clear on the reference row keyed by R_Id and R_Type to 'T' when that sum covers Amount
        /// and to 'F' otherwise. For example, with Amount 1000 and received rows of 600 and 400 the
        /// sum is 1000 and the row becomes 'T'; with only the 600 row it becomes 'F'. Any exception
        /// is shown in a message box and written to the exception log, and no result is returned to
        /// the caller.
        /// </summary>
        public void Clear_Reference_TCS(long Id, string StrType, Double Amount)
        {
            try
            {
                Double RcvdAmt = 0;
                // Id is joined into the text while the type goes in as a parameter; a null StrType
                // is sent as an empty string on both statements.
                string sql = "Select sum(R_Amt) RcvdAmt from reference where R_RefId=" + Id + " and R_RefType=@RefType";
                // Stores the reader connection in the shared cn field, so other methods that use
                // cn afterwards see whichever connection this method assigned last.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@RefType", StrType ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                // A SUM with no GROUP BY yields one row, so this loop body runs once, even when no
                // reference rows match.
                while (dr.Read())
                {
                    // When nothing matches, SUM returns NULL, which reads as an empty string here,
                    // so RcvdAmt stays 0 and only an Amount of 0 or less is marked cleared.
                    if (dr["RcvdAmt"] != null && dr["RcvdAmt"].ToString() != "")
                    {
                        RcvdAmt = Convert.ToDouble(dr["RcvdAmt"].ToString());
                    }
                    // The comparison is inclusive: receiving exactly the amount clears it, and
                    // receiving more than the amount also clears it.
                    if (Amount <= RcvdAmt)
                    {
                        sql = "Update reference Set R_Clear='T' where R_Id=" + Id + " and R_Type=@Type";
                    }
                    else
                    {
                        sql = "Update reference Set R_Clear='F' where R_Id=" + Id + " and R_Type=@Type";
                    }
                    // The update goes through connection index 1 because the reader from index 0
                    // is still open at this point, and MySQL does not accept a second command on a
                    // connection that has an open reader.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                    cmd1.Parameters.AddWithValue("@Type", StrType ?? "");
                    cmd1.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves an invoice into the database named by DBName and returns the invoice id on
        /// success. It returns the master save result unchanged when that result is not 1, and
        /// returns 0 when SaveFlag is neither "New" nor "Edit" or when an exception is caught. The
        /// catch does not undo rows already written before the failure, so a partly saved invoice
        /// can remain.
        /// </summary>
        public long Save_Another(BaseInvoice ObjInvoice, string DBName)
        {
            try
            {
                AmiData oAmiData;
                List<Item> ObjItemList = new List<Item>();
                // If SaveFlag is null, this ToString throws inside the try, so the method shows
                // the error and returns 0 before writing anything.
                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                long I = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;


                    //Create InvoicerecordId(RecId)
                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The record id is taken from the invoice type and year in the target
                    // database, and the invoice id is then built from the type and that record id,
                    // so GetRecId_21 must run before GetId.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year, DBName);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    // The new id is written both to the shared InvoiceId field and to the invoice
                    // object; the line loop below reads the field.
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The amount in words is recomputed from BillAmt on every save, so it always
                    // matches the bill amount that is stored in the master row.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    oAmiData = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    I = ObjAmiDL.Save(oAmiData, DBName);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // Only a result of exactly 1 counts as a successful master save. It is swapped
                    // for the invoice id, and any other value returns at once, before any line,
                    // voucher or stock row is written.
                    if (I == 1)
                    {
                        I = Convert.ToInt64(InvoiceId);
                        // The transport update runs unless the company INI sets UpdateTransport
                        // under SalesInvoiceNew to something other than "T"; when the key is
                        // missing it defaults to "T".
                        string Cr_TransportUpdate = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateTransport", "T");
                        if (Cr_TransportUpdate == "T")
                        {
                            Update_Transport_CustomerWise(ref ObjInvoice, DBName);
                        }

                    }
                    else
                    {
                        return I;
                    }

                    if (I > 0)
                    {
                        // The cast requires the object to be an Invoice at run time; otherwise the
                        // InvalidCastException reaches the catch after the master row has already
                        // been saved.
                        Invoice oInvoice = (Invoice)ObjInvoice;
                        // Each line is tied to the new invoice id and flagged "New" before it is
                        // passed to the same generic Save that wrote the master.
                        for (int i = 0; i <= oInvoice.InvoiceItemDetail1.Count - 1; i++)
                        {
                            oInvoice.InvoiceItemDetail1[i].Id__IT_Id = InvoiceId;
                            oInvoice.InvoiceItemDetail1[i].SaveFlag = "New";

                            Item ObjTempItem = new Item();
                            ObjTempItem.Id__IM_ItemId = Convert.ToInt64(oInvoice.InvoiceItemDetail1[i].ItemId__IT_ItemId);
                            ObjTempItem.SaleRate1__IM_SRate1 = oInvoice.InvoiceItemDetail1[i].Rate__IT_Rate;
                            // When a line is priced by MRP, the item's first sale rate takes the
                            // MRP instead of the line rate.
                            if (oInvoice.InvoiceItemDetail1[i].RateFlag != null && oInvoice.InvoiceItemDetail1[i].RateFlag == "MRP")
                            {
                                ObjTempItem.SaleRate1__IM_SRate1 = oInvoice.InvoiceItemDetail1[i].MRP__IT_MRP;
                            }
                            ObjTempItem.HSNId__IM_HSNId = oInvoice.InvoiceItemDetail1[i].HSNId__IT_HSNId;
                            ObjItemList.Add(ObjTempItem);

                            oAmiData = oInvoice.InvoiceItemDetail1[i];
                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            I = ObjAmiDL.Save(oAmiData, DBName);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (I == 1)
                            {
                                I = Convert.ToInt64(InvoiceId);
                            }

                        }
                    }



                    string VoucherSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    // A null or empty AddInStock is forced to "T" before the posting checks, so a
                    // blank value behaves like "T" and the reference and voucher postings below go
                    // ahead.
                    if ((ObjInvoice.AddInStock__IM_AddInStock ?? "") == "" || string.IsNullOrEmpty(ObjInvoice.AddInStock__IM_AddInStock))
                    {
                        ObjInvoice.AddInStock__IM_AddInStock = "T";
                    }

                    if (VoucherSaveFlag.ToString() == "T")
                    {
                        
                            // Only cash invoices get a reference posting. The voucher below is
                            // posted for both cash and credit, provided AddInStock is "T".
                            if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                            {
                                LogMessage = "Call Function Save_InvoiceToreference";
                                oGlobal.objLog.WriteLog(LogMessage);
                                if (ObjInvoice.AddInStock__IM_AddInStock == "T")
                                {
                                    Save_InvoiceToreference_DBName(ref ObjInvoice, "New", DBName);
                                }
                                LogMessage = "      Success Save_InvoiceToreference";
                                oGlobal.objLog.WriteLog(LogMessage);
                            }

                            LogMessage = "Call Function Save_InvoiceToVoucher";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (ObjInvoice.AddInStock__IM_AddInStock == "T")
                            {
                                // The closing flag from the invoice and the "Sales" voucher kind
                                // are passed through, with the posting mode "New".
                                Save_InvoiceToVoucher_2019_DBName(ref ObjInvoice, "New", ObjInvoice.blnclosing, "Sales", DBName);
                            }
                            LogMessage = "      Success Save_InvoiceToVoucher";
                            oGlobal.objLog.WriteLog(LogMessage);
                        
                    }
                    // Stock posting has its own INI switch, defaulting to "T", and unlike the
                    // voucher posting it does not depend on AddInStock.
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Invoice oInvoice = (Invoice)ObjInvoice;
                        // The stock routine takes an Invoice by ref, so the invoice is cast again
                        // here; this cast also fails inside the try when the object is not an
                        // Invoice.
                        Save_InvoiceToStockMaster_DBName(ref oInvoice, "New", ObjInvoice.blnclosing, DBName);
                        LogMessage = "      Success Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The edit path keeps the existing Id and RecordId and generates no new ones,
                    // so Id__IM_Id must already be set on the object that comes in.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    oAmiData = ObjInvoice;
                    I = ObjAmiDL.Save(oAmiData, DBName);
                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    if (I == 1)
                    {
                        I = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        string Cr_TransportUpdate = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateTransport", "T");
                        if (Cr_TransportUpdate == "T")
                        {
                            Update_Transport_CustomerWise(ref ObjInvoice, DBName);
                        }
                    }
                    else
                    {
                        return I;
                    }
                    // Opens a connection for DBName and stores it in the shared cn field, so the
                    // delete below runs against the same database as the saves.
                    cn = objCmp.ConnectForNewConnection(DBName);

                    if (I > 0)
                    {
                        // Every stored line for the invoice is deleted and then inserted again
                        // from the object, so a line removed on screen disappears and a changed
                        // line replaces the old one; an empty line list leaves the invoice with no
                        // lines.
                        string sql = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + "";
                        MySqlCommand cmd = new MySqlCommand(sql, cn);
                        cmd.ExecuteNonQuery();

                        Invoice oInvoice = (Invoice)ObjInvoice;
                        for (int i = 0; i <= oInvoice.InvoiceItemDetail1.Count - 1; i++)
                        {

                            // Lines are flagged "New" even though the invoice is being edited,
                            // because their old rows were deleted just above.
                            oInvoice.InvoiceItemDetail1[i].SaveFlag = "New";

                            oInvoice.InvoiceItemDetail1[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Item ObjTempItem = new Item();
                            ObjTempItem.Id__IM_ItemId = Convert.ToInt64(oInvoice.InvoiceItemDetail1[i].ItemId__IT_ItemId);
                            ObjTempItem.SaleRate1__IM_SRate1 = oInvoice.InvoiceItemDetail1[i].Rate__IT_Rate;
                            if (oInvoice.InvoiceItemDetail1[i].RateFlag != null && oInvoice.InvoiceItemDetail1[i].RateFlag == "MRP")
                            {
                                ObjTempItem.SaleRate1__IM_SRate1 = oInvoice.InvoiceItemDetail1[i].MRP__IT_MRP;
                            }
                            ObjTempItem.HSNId__IM_HSNId = oInvoice.InvoiceItemDetail1[i].HSNId__IT_HSNId;
                            ObjItemList.Add(ObjTempItem);

                            oAmiData = oInvoice.InvoiceItemDetail1[i];
                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            I = ObjAmiDL.Save(oAmiData, DBName);
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (I == 1)
                            {
                                I = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }

                    // As in the New branch, a missing key defaults to "T", so an edit reposts the
                    // references and vouchers.
                    string VoucherSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if ((ObjInvoice.AddInStock__IM_AddInStock ?? "") == "" || string.IsNullOrEmpty(ObjInvoice.AddInStock__IM_AddInStock))
                    {
                        ObjInvoice.AddInStock__IM_AddInStock = "T";
                    }
                    if (VoucherSaveFlag.ToString() == "T")
                    {
                        
                            LogMessage = "Call Function Delete_FromReference";
                            oGlobal.objLog.WriteLog(LogMessage);
                            // Old reference and voucher postings of type "I" for this invoice are
                            // deleted first, so reposting does not stack a second set of entries
                            // on top of the first.
                            Delete_FromReference_DBName(ObjInvoice.Id__IM_Id, "I", DBName);
                            LogMessage = "      Success.... Delete_FromReference";
                            oGlobal.objLog.WriteLog(LogMessage);

                            LogMessage = "Call Function Delete_FromVoucher";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Delete_FromVoucher_DBName(ObjInvoice.Id__IM_Id, "I", DBName);
                            LogMessage = "      Suceess.... Delete_FromVoucher";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                            {
                                LogMessage = "Call Function Save_InvoiceToreference";
                                oGlobal.objLog.WriteLog(LogMessage);
                                // On edit, AddInStock gates the reposting just as on a new save; a
                                // value other than "T" leaves the invoice with its old postings
                                // deleted and no new reference or voucher.
                                if (ObjInvoice.AddInStock__IM_AddInStock == "T")
                                {
                                    Save_InvoiceToreference_DBName(ref ObjInvoice, "New", DBName);
                                }
                                LogMessage = "      Suceess.... Save_InvoiceToreference";
                                oGlobal.objLog.WriteLog(LogMessage);
                            }

                            LogMessage = "Call Function Save_InvoiceToVoucher";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (ObjInvoice.AddInStock__IM_AddInStock == "T")
                            {
                                Save_InvoiceToVoucher_2019_DBName(ref ObjInvoice, "New", ObjInvoice.blnclosing, "Sales", DBName);
                            }
                            LogMessage = "Success .... Save_InvoiceToVoucher";
                            oGlobal.objLog.WriteLog(LogMessage);
                        
                    }
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // Stock entries are cleared and rebuilt on the same pattern, using the
                        // same "I" type and the same invoice id.
                        Delete_Fromstock_master_DBName(ObjInvoice.Id__IM_Id, "I", DBName);
                        LogMessage = "      Success.... Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call FunctionSave_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Invoice oInvoice = (Invoice)ObjInvoice;
                        Save_InvoiceToStockMaster_DBName(ref oInvoice, "New", ObjInvoice.blnclosing, DBName);
                        LogMessage = "      Suceess.... Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                }

                // Both branches arrive here. An unknown SaveFlag skips both branches, so 0 is
                // logged and returned.
                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                LogMessage = "Return InvoiceId : " + I.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                return I;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Saves an invoice on the default connection, without a database name. Compared with
        /// Save_Another it reads the InvoiceItemDetail list, keeps the line rate even for MRP
        /// lines, skips the transport update, the AddInStock gate and the stock posting, and always
        /// posts the voucher with the closing flag set to true. After a save that ends with a
        /// positive I, it calls UpdateOrderClear_CALRIVIO for the invoice's challan ids.
        /// </summary>
        public long Save_CALRIVIO(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData oAmiData;
                List<Item> ObjItemList = new List<Item>();
                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                long I = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;


                    //Create InvoicerecordId(RecId)
                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    oAmiData = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    I = ObjAmiDL.Save(oAmiData);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // Here only results of zero or below return early. A 1 becomes the invoice id,
                    // and any value above 1 is kept as it is and carried on through the line
                    // saves.
                    if (I <= 0)
                    {
                        return I;
                    }
                    if (I == 1)
                    {
                        I = Convert.ToInt64(InvoiceId);
                    }

                    if (I > 0)
                    {
                        Invoice oInvoice = (Invoice)ObjInvoice;
                        // Lines come from InvoiceItemDetail here, not from the InvoiceItemDetail1
                        // list used by Save_Another.
                        for (int i = 0; i <= oInvoice.InvoiceItemDetail.Count - 1; i++)
                        {
                            oInvoice.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            oInvoice.InvoiceItemDetail[i].SaveFlag = "New";

                            Item ObjTempItem = new Item();
                            ObjTempItem.Id__IM_ItemId = Convert.ToInt64(oInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            // The item's sale rate is always the line rate here, with no MRP
                            // substitution.
                            ObjTempItem.SaleRate1__IM_SRate1 = oInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjTempItem.HSNId__IM_HSNId = oInvoice.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ObjItemList.Add(ObjTempItem);

                            oAmiData = oInvoice.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            I = ObjAmiDL.Save(oAmiData);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (I == 1)
                            {
                                I = Convert.ToInt64(InvoiceId);
                            }

                        }
                    }



                    string VoucherSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    // The voucher and reference switch shares its INI key and its default of "T"
                    // with Save_Another, but there is no AddInStock check, so postings follow only
                    // CashCredit.
                    if (VoucherSaveFlag.ToString() == "T")
                    {
                        if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                        {
                            LogMessage = "Call Function Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Save_InvoiceToreference(ref ObjInvoice, "New");
                            LogMessage = "      Success Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                        }

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // The closing flag is passed as the literal true instead of the invoice's
                        // blnclosing value.
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    oAmiData = ObjInvoice;
                    I = ObjAmiDL.Save(oAmiData);
                    // A master save result of zero or below returns before the stored lines are
                    // deleted, so a failed edit leaves the old lines and postings in place.
                    if (I <= 0)
                    {
                        return I;
                    }
                    if (I == 1)
                    {
                        I = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    // The line delete uses reader connection index 0 and stores it in cn, unlike
                    // the edit path in Save_Another, which opens a connection for a named
                    // database.
                    cn = objCmp.ConnectForReader(0);

                    if (I > 0)
                    {
                        // As in the other edit path, all stored lines are deleted and every line
                        // is reinserted, marked "New", under the existing invoice id.
                        string sql = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + "";
                        MySqlCommand cmd = new MySqlCommand(sql, cn);
                        cmd.ExecuteNonQuery();

                        Invoice oInvoice = (Invoice)ObjInvoice;
                        for (int i = 0; i <= oInvoice.InvoiceItemDetail.Count - 1; i++)
                        {

                            oInvoice.InvoiceItemDetail[i].SaveFlag = "New";

                            oInvoice.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Item ObjTempItem = new Item();
                            ObjTempItem.Id__IM_ItemId = Convert.ToInt64(oInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjTempItem.SaleRate1__IM_SRate1 = oInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjTempItem.HSNId__IM_HSNId = oInvoice.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ObjItemList.Add(ObjTempItem);

                            oAmiData = oInvoice.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            I = ObjAmiDL.Save(oAmiData);
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (I == 1)
                            {
                                I = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }

                    // As in the other edit path, an absent setting defaults to "T", so vouchers and
                    // references are reposted.
                    string VoucherSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (VoucherSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // The old reference and voucher postings are removed before they are
                        // reposted, which keeps a single set of entries per invoice after each
                        // edit.
                        Delete_FromReference(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Success.... Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Suceess.... Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                        {
                            LogMessage = "Call Function Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Save_InvoiceToreference(ref ObjInvoice, "New");
                            LogMessage = "      Suceess.... Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                        }

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                        LogMessage = "Success .... Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                if (I > 0)
                {
                    UpdateOrderClear_CALRIVIO(ObjInvoice.ChallanId__IM_ChallanIds, I, ObjInvoice.InvoiceNumber__IM_InvoiceNo, "New");
                }

                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                LogMessage = "Return InvoiceId : " + I.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                return I;

            }
            catch (Exception ex)
            {
                // Any exception, including one from the order-clearing call, is shown and logged,
                // and the method returns 0 even though the invoice rows may already be saved.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion Function
    }
}

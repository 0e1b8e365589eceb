/*
 * Saves three kinds of purchase-side invoice (the ZENVATEC purchase, expense and job work) and
 * passes each save on to item lines, item master rates, payment references, vouchers and stock.
 * Each method branches on SaveFlag: "New" numbers the invoice through GetRecId and GetId, while
 * "Edit" keeps the existing Id__IM_Id, deletes the dependent rows and writes them again as new.
 * The header is saved first through ObjAmiDL.Save, and its result decides whether the line rows
 * are saved; each line carries the header id in Id__IT_Id. The methods share the class-level
 * InvoiceId, ObjAmiDL, objCmp and oGlobal members, and they switch optional steps on or off
 * through company INI keys compared against "T". Any exception is shown in a message box, written
 * to the exception log and turned into a return value of 0.
 */
using ClassLibrary1;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Item;
using PelneLia = LorraTor.Company;
using LorraTor;
using ABM6_Voucher;
using ABM6_Challan;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        /// <summary>
        /// Saves a purchase invoice. It returns the invoice id when the header save returns 1, the
        /// raw header Save result when that result is anything else, and 0 on any exception. A
        /// SaveFlag other than "New" or "Edit" skips both branches and returns 0. ObjInvoice must
        /// really be a Purchase, because the line and stock steps cast it; any other type throws
        /// InvalidCastException, which the catch block reports and turns into 0.
        /// </summary>
        public long Save_ZENVATEC(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData ObjDb = new AmiData();
                // Holds one Item per invoice line, carrying that line's purchase rate and tax
                // percentages. The optional item-rate updates after the loop read the rates just
                // entered from this list.
                List<ABM6_Item.Item> lstItem = new List<ABM6_Item.Item>();
                long iRetVal = 0;

                // SaveFlag is matched by an exact, case-sensitive string comparison, so any other
                // spelling falls through both branches.
                if (ObjInvoice.SaveFlag == "New")
                {
                    // Numbering happens before the header save. The record number comes from the
                    // invoice type, and the id is built from the type and that record number. The
                    // id is stored on the object so that the header row and every line row share
                    // it.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = InvoiceId;
                    // The amount in words is regenerated from BillAmt on every save, New or Edit,
                    // so it always matches the total being saved.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjDb = ObjInvoice;
                    iRetVal = ObjAmiDL.Save(ObjDb);

                    // Only a Save result of exactly 1 counts as success, and it is replaced by the
                    // invoice id that the caller gets back. Any other result returns at once,
                    // before lines, references, vouchers or stock are written.
                    if (iRetVal == 1)
                    {
                        iRetVal = Convert.ToInt64(InvoiceId);

                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return iRetVal;
                    }
                    if (iRetVal > 0)
                    {
                        // The cast to Purchase gives access to InvoiceItemDetail. Each line is
                        // stamped with the header id and marked "New" before it is saved; for
                        // example, with three lines and invoice id 1205, all three lines get
                        // Id__IT_Id 1205.
                        Purchase PurchaseInvoice = (Purchase)ObjInvoice;
                        for (int i = 0; i < PurchaseInvoice.InvoiceItemDetail.Count; i++)
                        {
                            {
                                PurchaseInvoice.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                                PurchaseInvoice.InvoiceItemDetail[i].SaveFlag = "New";

                                ABM6_Item.Item objItem = new ABM6_Item.Item();
                                objItem.Id__IM_ItemId = Convert.ToInt64(PurchaseInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                // The INI value is read again for every line, with "T" as the
                                // default. "T" copies the line's PTR into the item's purchase
                                // rate, and any other value copies PTS instead.
                                string RateWithVat = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "RateWithVat", "T");
                                if (RateWithVat == "T")
                                {
                                    objItem.PurchaseRate1__IM_PRate1 = PurchaseInvoice.InvoiceItemDetail[i].PTR__IT_PTR;
                                }
                                else
                                {
                                    objItem.PurchaseRate1__IM_PRate1 = PurchaseInvoice.InvoiceItemDetail[i].PTS__IT_PTS;
                                }
                                objItem.Vat__IM_Vat = PurchaseInvoice.InvoiceItemDetail[i].VatPer__IT_VatPer;
                                objItem.AddTax__IM_AddTax = PurchaseInvoice.InvoiceItemDetail[i].AddTaxPer__IT_AddTaxPer;
                                lstItem.Add(objItem);

                                ObjDb = PurchaseInvoice.InvoiceItemDetail[i];
                                // Each line save overwrites iRetVal. After the loop it holds the
                                // invoice id if the last line's Save returned 1, and that line's
                                // raw result otherwise; with no lines it keeps the header id set
                                // above.
                                iRetVal = ObjAmiDL.Save(ObjDb);

                                if (iRetVal == 1)
                                {
                                    iRetVal = Convert.ToInt64(InvoiceId);
                                }
                            }
                        }
                    }
                    //Update Item Table
                    string UpdateItemRateList = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "UpdateItemRateList", "F");
                    // Both item-master updates default to "F", so by default a purchase leaves
                    // item rates untouched. The customer-wise update also receives the invoice;
                    // the plain rate update receives only the collected items.
                    if (UpdateItemRateList == "T")
                    {
                        Update_CustomerWise_Item_Rate(ref lstItem, ObjInvoice);
                    }

                    string UpdateItemRate = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "UpdateItemRate", "F");
                    if (UpdateItemRate == "T")
                    {
                        Update_Item_Rate(ref lstItem);
                    }
                    //For Entering Reference Details of Invoice
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        // Cash invoices get no payment reference entry; an invoice with any other
                        // CashCredit value does.
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }

                    //For Voucher Entry
                    if (ObjInvoice.Remarks3__IM_Remarks3 == "UnRegistered" && ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                    {
                        // The reverse-charge voucher variant is used only when Remarks3 is
                        // "UnRegistered" and ReverseCharge is "T"; both are exact string matches.
                        // Every other combination posts the ordinary purchase voucher.
                        Save_PurchaseToVoucher_UnRegistered(ref ObjInvoice, "New", "Purchase", true);
                    }
                    else
                    {
                        Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);
                    }

                    //For Stock Entry
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "T");
                    // StockSaveFlag defaults to "T", so stock is posted unless the company INI
                    // turns it off.
                    if (StockSaveFlag.ToString() == "T")
                    {
                        Purchase PurchaseInvoice = (Purchase)ObjInvoice;
                        Save_PurchaseToStockMaster_ZENVATEC(ref PurchaseInvoice, "New", true);
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // Edit keeps the existing Id__IM_Id and MacId. It does not call GetRecId or
                    // GetId, and it leaves the shared InvoiceId unchanged.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjDb = ObjInvoice;
                    iRetVal = ObjAmiDL.Save(ObjDb);

                    if (iRetVal == 1)
                    {
                        iRetVal = Convert.ToInt64(ObjInvoice.Id__IM_Id);

                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return iRetVal;
                    }
                    cn = objCmp.ConnectForReader(0);
                    if (iRetVal > 0) //Delete Transaction
                    {
                        // All existing lines of this invoice are deleted by IT_Id before the
                        // current lines are saved again as "New". This way, lines removed in the
                        // form disappear, and edited lines are not stored twice. The delete runs
                        // only after the header save has succeeded.
                        string cmdText = "Delete from purchase_transaction where IT_Id=@IT_Id";
                        MySqlCommand cmdDelete = new MySqlCommand(cmdText, cn);
                        cmdDelete.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        cmdDelete.ExecuteNonQuery();

                        Purchase PurchaseInvoice = (Purchase)ObjInvoice;
                        for (int i = 0; i < PurchaseInvoice.InvoiceItemDetail.Count; i++)
                        {
                            {
                                // The lines are marked "New" even though the invoice is being
                                // edited, because their earlier rows were deleted just above.
                                PurchaseInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                                PurchaseInvoice.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                                ABM6_Item.Item objItem = new ABM6_Item.Item();
                                objItem.Id__IM_ItemId = Convert.ToInt64(PurchaseInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                string RateWithVat = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "RateWithVat", "T");
                                if (RateWithVat == "T")
                                {
                                    objItem.PurchaseRate1__IM_PRate1 = PurchaseInvoice.InvoiceItemDetail[i].PTR__IT_PTR;
                                }
                                else
                                {
                                    objItem.PurchaseRate1__IM_PRate1 = PurchaseInvoice.InvoiceItemDetail[i].PTS__IT_PTS;
                                }
                                objItem.Vat__IM_Vat = PurchaseInvoice.InvoiceItemDetail[i].VatPer__IT_VatPer;
                                objItem.AddTax__IM_AddTax = PurchaseInvoice.InvoiceItemDetail[i].AddTaxPer__IT_AddTaxPer;
                                lstItem.Add(objItem);

                                ObjDb = PurchaseInvoice.InvoiceItemDetail[i];
                                iRetVal = ObjAmiDL.Save(ObjDb);

                                if (iRetVal == 1)
                                {
                                    iRetVal = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                                }
                            }
                        }
                    }

                    //Update Item Table
                    string UpdateItemRateList = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "UpdateItemRateList", "F");
                    if (UpdateItemRateList == "T")
                    {
                        Update_CustomerWise_Item_Rate(ref lstItem, ObjInvoice);
                    }

                    string UpdateItemRate = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "UpdateItemRate", "F");
                    if (UpdateItemRate == "T")
                    {
                        Update_Item_Rate(ref lstItem);
                    }

                    //Updation of Payment Reference
                    Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");


                    // After the type "P" reference and voucher rows are deleted, they are rebuilt
                    // through the same "New" calls used for a fresh save. So changing an invoice
                    // from credit to Cash leaves no reference behind.
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    //For Voucher Entry
                    if (ObjInvoice.Remarks3__IM_Remarks3 == "UnRegistered" && ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                    {
                        Save_PurchaseToVoucher_UnRegistered(ref ObjInvoice, "New", "Purchase", true);
                    }
                    else
                    {
                        Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);
                    }
                    //For Stock Entry
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        // Old stock master and stock reference rows for this id and type are
                        // cleared before stock is posted again. When StockSaveFlag is not "T",
                        // neither the delete nor the repost happens, and the earlier stock rows
                        // stay as they were.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Type__IM_Type.ToString());
                        Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, ObjInvoice.Type__IM_Type.ToString());
                        Purchase PurchaseInvoice = (Purchase)ObjInvoice;
                        Save_PurchaseToStockMaster_ZENVATEC(ref PurchaseInvoice, "New", true);
                    }
                }
                // Both branches return here, and so does an unrecognised SaveFlag, which returns
                // the initial 0.
                return iRetVal;
            }
            catch (Exception ex)
            {
                // The message names the class and the method through reflection. It is shown to
                // the user and logged, and the return value of 0 lets callers treat the exception
                // like a failed save.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Saves an expense invoice: header, lines, payment and TDS references, and an expense
        /// voucher that includes charges. It updates no item rates, transport details or stock, so
        /// lstItem stays empty. It returns iRetVal as traced below, or 0 on any exception.
        /// </summary>
        public long Save_Expense(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData ObjDb = new AmiData();
                List<ABM6_Item.Item> lstItem = new List<ABM6_Item.Item>();
                long iRetVal = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    // Numbering works as in Save_ZENVATEC, with the id converted to long before it
                    // is stored on the header.
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjDb = ObjInvoice;
                    iRetVal = ObjAmiDL.Save(ObjDb);

                    // Here any positive header result lets the lines be saved. The result is
                    // replaced by the invoice id only when a line save returns 1.
                    if (iRetVal > 0)
                    {
                        Purchase PurchaseInvoice = (Purchase)ObjInvoice;
                        for (int i = 0; i < PurchaseInvoice.InvoiceItemDetail.Count; i++)
                        {
                            {
                                // Every line gets the shared InvoiceId and is marked "New" before
                                // it is saved.
                                PurchaseInvoice.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                                PurchaseInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                                ObjDb = PurchaseInvoice.InvoiceItemDetail[i];
                                iRetVal = ObjAmiDL.Save(ObjDb);

                                if (iRetVal == 1)
                                {
                                    iRetVal = Convert.ToInt64(InvoiceId);
                                }
                            }
                        }
                    }


                    //For Entering Reference Details of Invoice
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    // A positive Charges05AccId adds a TDS reference entry next to the ordinary
                    // one; zero or a negative value skips it.
                    if (ObjInvoice.Charges05AccId__IM_Charges05AccId > 0)
                    {
                        Save_PurchaseToreference_TDS(ref ObjInvoice, "New");
                    }
                    //For Voucher Entry
                    if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                    {
                        // For expenses, only ReverseCharge decides the voucher variant; Remarks3
                        // is not checked, unlike in the purchase save. Both variants receive
                        // "Expense" as the voucher kind.
                        Save_JobworkToVoucher_WithCharges_UnRegistered(ref ObjInvoice, "New", "Expense", true);
                    }
                    else
                    {
                        Save_JobworkToVoucher_WithCharges(ref ObjInvoice, "New", "Expense", true);
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // Edit saves the header again and regenerates the amount in words. The line
                    // delete and re-insert below follow the same pattern as in Save_ZENVATEC.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjDb = ObjInvoice;
                    iRetVal = ObjAmiDL.Save(ObjDb);
                    cn = objCmp.ConnectForReader(0);
                    if (iRetVal > 0) //Delete Transaction
                    {
                        string cmdText = "Delete from purchase_transaction where IT_Id=@IT_Id";
                        MySqlCommand cmdDelete = new MySqlCommand(cmdText, cn);
                        cmdDelete.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        cmdDelete.ExecuteNonQuery();
                        Purchase PurchaseInvoice = (Purchase)ObjInvoice;
                        for (int i = 0; i < PurchaseInvoice.InvoiceItemDetail.Count; i++)
                        {
                            {
                                PurchaseInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                                PurchaseInvoice.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                                ObjDb = PurchaseInvoice.InvoiceItemDetail[i];
                                iRetVal = ObjAmiDL.Save(ObjDb);

                                if (iRetVal == 1)
                                {
                                    iRetVal = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                                }
                            }
                        }
                    }
                    //Updation of Payment Reference
                    Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");

                    // After the type "P" reference and voucher delete, the ordinary reference is
                    // rebuilt only for non-Cash invoices, and the TDS reference below only for a
                    // positive Charges05AccId.
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    if (ObjInvoice.Charges05AccId__IM_Charges05AccId > 0)
                    {
                        Save_PurchaseToreference_TDS(ref ObjInvoice, "New");
                    }
                    //For Voucher Entry
                    if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                    {
                        Save_JobworkToVoucher_WithCharges_UnRegistered(ref ObjInvoice, "New", "Expense", true);
                    }
                    else
                    {
                        Save_JobworkToVoucher_WithCharges(ref ObjInvoice, "New", "Expense", true);
                    }
                }
                return iRetVal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Saves a job-work purchase invoice. Like Save_ZENVATEC, it saves the header, updates
        /// transport details and writes lines and references. It also always refreshes item rate
        /// and VAT/tax, always posts an ordinary purchase voucher, can write stock reference rows,
        /// and finally passes the challan ids to UpdateChallanClear. It returns iRetVal as traced
        /// below, or 0 on any exception.
        /// </summary>
        public long Save_Jobwork(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData ObjDb = new AmiData();
                List<ABM6_Item.Item> lstItem = new List<ABM6_Item.Item>();
                long iRetVal = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjDb = ObjInvoice;
                    iRetVal = ObjAmiDL.Save(ObjDb);

                    // Unlike Save_ZENVATEC, a header result other than 1 does not return early.
                    // The lines are skipped only when the result is not positive, and the later
                    // steps still run.
                    if (iRetVal == 1)
                    {
                        iRetVal = Convert.ToInt64(InvoiceId);

                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    if (iRetVal > 0)
                    {
                        Purchase PurchaseInvoice = (Purchase)ObjInvoice;
                        for (int i = 0; i < PurchaseInvoice.InvoiceItemDetail.Count; i++)
                        {
                            {
                                PurchaseInvoice.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                                PurchaseInvoice.InvoiceItemDetail[i].SaveFlag = "New";

                                ABM6_Item.Item objItem = new ABM6_Item.Item();
                                objItem.Id__IM_ItemId = Convert.ToInt64(PurchaseInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                // Job-work settings are read from INI sections named
                                // "PurchasejobworkNew" and "PurchaseJobworkGNew". Each key is
                                // looked up only under the section named at that call, so a
                                // setting must sit in that exact section to take effect.
                                string RateWithVat = INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "RateWithVat", "T");
                                if (RateWithVat == "T")
                                {
                                    objItem.PurchaseRate1__IM_PRate1 = PurchaseInvoice.InvoiceItemDetail[i].PTR__IT_PTR;
                                }
                                else
                                {
                                    objItem.PurchaseRate1__IM_PRate1 = PurchaseInvoice.InvoiceItemDetail[i].PTS__IT_PTS;
                                }
                                objItem.Vat__IM_Vat = PurchaseInvoice.InvoiceItemDetail[i].VatPer__IT_VatPer;
                                objItem.AddTax__IM_AddTax = PurchaseInvoice.InvoiceItemDetail[i].AddTaxPer__IT_AddTaxPer;
                                lstItem.Add(objItem);

                                ObjDb = PurchaseInvoice.InvoiceItemDetail[i];
                                iRetVal = ObjAmiDL.Save(ObjDb);

                                if (iRetVal == 1)
                                {
                                    iRetVal = Convert.ToInt64(InvoiceId);
                                }
                            }
                        }
                    }
                    //Update Item Table
                    string UpdateItemRateList = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkGNew", "UpdateItemRateList", "F");
                    // The customer-wise rate list update is still controlled by its INI key, which
                    // defaults to "F".
                    if (UpdateItemRateList == "T")
                    {
                        Update_CustomerWise_Item_Rate(ref lstItem, ObjInvoice);
                    }

                    // Unlike Save_ZENVATEC, the item purchase rate and tax are always updated for job
                    // work, with no INI switch.
                    Update_Item_Rate(ref lstItem);

                    // Update_Item_VatTax also runs unconditionally, using the VAT and
                    // additional-tax percentages collected from the lines.
                    Update_Item_VatTax(ref lstItem);
                    //For Entering Reference Details of Invoice
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        // Cash job-work invoices get no payment reference; every other CashCredit
                        // value does.
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }

                    //For Voucher Entry
                    Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);

                    //For Stock Entry
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkGNew", "StockSaveFlag", "T");
                    // Stock posting defaults to on, as for purchases, but is read from the
                    // job-work section.
                    if (StockSaveFlag.ToString() == "T")
                    {
                        Purchase PurchaseInvoice = (Purchase)ObjInvoice;
                        // This uses Save_PurchaseToStockMaster, not the _ZENVATEC variant used for
                        // regular purchases.
                        Save_PurchaseToStockMaster(ref PurchaseInvoice, "New", true);
                    }

                    // Stock reference rows are written only when SrockReferenceFlag is "T"; its
                    // default is "F".
                    string SrockReferenceFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkGNew", "SrockReferenceFlag", "F");
                    if (SrockReferenceFlag.ToString() == "T")
                    {
                        Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // Edit saves the header again, replaces a result of 1 with the existing id and
                    // updates transport details. A different result skips the line rebuild but not
                    // the later steps.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjDb = ObjInvoice;
                    iRetVal = ObjAmiDL.Save(ObjDb);

                    if (iRetVal == 1)
                    {
                        iRetVal = Convert.ToInt64(ObjInvoice.Id__IM_Id);

                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    cn = objCmp.ConnectForReader(0);
                    // The current lines replace every stored line of this invoice, as in the other
                    // edit paths.
                    if (iRetVal > 0) //Delete Transaction
                    {
                        string cmdText = "Delete from purchase_transaction where IT_Id=@IT_Id";
                        MySqlCommand cmdDelete = new MySqlCommand(cmdText, cn);
                        cmdDelete.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        cmdDelete.ExecuteNonQuery();

                        Purchase PurchaseInvoice = (Purchase)ObjInvoice;
                        for (int i = 0; i < PurchaseInvoice.InvoiceItemDetail.Count; i++)
                        {
                            {
                                PurchaseInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                                PurchaseInvoice.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                                ABM6_Item.Item objItem = new ABM6_Item.Item();
                                objItem.Id__IM_ItemId = Convert.ToInt64(PurchaseInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                string RateWithVat = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkGNew", "RateWithVat", "T");
                                if (RateWithVat == "T")
                                {
                                    objItem.PurchaseRate1__IM_PRate1 = PurchaseInvoice.InvoiceItemDetail[i].PTR__IT_PTR;
                                }
                                else
                                {
                                    objItem.PurchaseRate1__IM_PRate1 = PurchaseInvoice.InvoiceItemDetail[i].PTS__IT_PTS;
                                }
                                objItem.Vat__IM_Vat = PurchaseInvoice.InvoiceItemDetail[i].VatPer__IT_VatPer;
                                objItem.AddTax__IM_AddTax = PurchaseInvoice.InvoiceItemDetail[i].AddTaxPer__IT_AddTaxPer;
                                lstItem.Add(objItem);

                                ObjDb = PurchaseInvoice.InvoiceItemDetail[i];
                                iRetVal = ObjAmiDL.Save(ObjDb);

                                if (iRetVal == 1)
                                {
                                    iRetVal = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                                }
                            }
                        }
                    }

                    //Update Item Table
                    string UpdateItemRateList = INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "UpdateItemRateList", "F");
                    if (UpdateItemRateList == "T")
                    {
                        Update_CustomerWise_Item_Rate(ref lstItem, ObjInvoice);
                    }

                    // Item rate and VAT/tax updates also run on every edit, using the lines just
                    // saved.
                    Update_Item_Rate(ref lstItem);

                    Update_Item_VatTax(ref lstItem);
                    //Updation of Payment Reference
                    Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");

                    // Reference and voucher rows of type "P" were removed just above, so they are
                    // rebuilt from the edited invoice as a fresh save would build them.
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    //For Voucher Entry
                    Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);
                    //For Stock Entry
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        // Under StockSaveFlag only the stock master is cleared. Stock reference
                        // rows are cleared separately below, under their own flag.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Type__IM_Type.ToString());
                        Purchase PurchaseInvoice = (Purchase)ObjInvoice;
                        Save_PurchaseToStockMaster(ref PurchaseInvoice, "New", true);
                    }
                    string SrockReferenceFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "SrockReferenceFlag", "F");
                    if (SrockReferenceFlag.ToString() == "T")
                    {
                        // Old stock reference rows are removed only when their flag is "T", just
                        // before they are rebuilt.
                        Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, ObjInvoice.Type__IM_Type.ToString());
                        Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                    }
                }
                // New and Edit both end here. A positive result passes ChallanId__IM_ChallanIds
                // together with the result to UpdateChallanClear; a result of 0 leaves the
                // challans alone.
                if (iRetVal > 0)
                {
                    UpdateChallanClear(ObjInvoice.ChallanId__IM_ChallanIds, iRetVal, "");
                }
                return iRetVal;
            }
            catch (Exception ex)
            {
                // An exception anywhere above skips the challan update. The error is shown, logged
                // and returned as 0, as in the other saves.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}

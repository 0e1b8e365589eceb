/*
 * Reads and saves purchase jobwork invoices in MySQL, and marks the jobwork challans an invoice
 * settles as cleared. Read_Transaction_MILEVIA loads the lines of one invoice together with each
 * item's name and group. Save_Jobwork_MILEVIA saves the header, then its lines. It then feeds item
 * rates, the party reference and the voucher, and the stock master and stock reference when
 * company INI flags allow. Last, it passes the saved invoice id to UpdateJobworkInClear_MILEVIA.
 * An edit deletes and re-creates the lines and the derived rows rather than updating them in
 * place. The methods share the class's cn connection field, which each reassigns before its
 * queries, and Save_Jobwork_MILEVIA also sets the InvoiceId field when saving a new invoice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ABM6_Item;
using ABM6_Challan;
using LorraTor;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using ABM6_Reference;
using ABM6_Voucher;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region Jobwork Transaction

        /// <summary>
        /// Returns every line stored under invoice Id, an empty list when there are none, or null
        /// if any step throws. Both joins to items are inner joins, so a line is left out when its
        /// item, or that item's group row, is missing from items.
        /// </summary>
        public List<PurchaseTransaction> Read_Transaction_MILEVIA(long Id)
        {
            List<PurchaseTransaction> aList = new List<PurchaseTransaction>();
            try
            {
                 cn =  objCmp.ConnectForReader(0);  
               
              String Query;
              Query = "select P.*,I.IM_ItemName ItemName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName   ";
                Query +=" from   ";
                Query += " purchase_transaction P, items I, items G  where   ";
                // Id is a long, so only its digits and sign reach the SQL text.
                Query += " P.IT_ItemId = I.IM_ItemId and  I.IM_GrpNo = G.IM_ItemId and  P.IT_Id=" + Id + "  ";
                
                MySqlCommand myCommand = new MySqlCommand(Query, cn);
                MySqlDataReader Dr = myCommand.ExecuteReader();

                // The inner finally closes the reader even when a row fails to convert, before the
                // outer catch handles the error.
                try
                {
                while (Dr.Read())
                {
                    
                    PurchaseTransaction bT = new PurchaseTransaction();

                    // These columns are converted without a check, so they must hold a value. A
                    // NULL reads as "" through ToString, and Convert on "" throws, so one such row
                    // makes the whole method return null.
                    bT.Id__IT_Id = Convert.ToInt64(Dr["IT_Id"].ToString());
                    bT.SrNo__IT_SrNo = Convert.ToInt32( Dr["IT_SrNo"].ToString());
                    bT.ItemId__IT_ItemId = Convert.ToInt32(Dr["IT_ItemId"].ToString());
                    
                    int ItemID = bT.ItemId__IT_ItemId;
                    // GetItemName gives the line a first name. The joined ItemName column
                    // overwrites it further down whenever that column is non-empty.
                    String Itm = GetItemName(ItemID);
                    bT.ItemName = Itm.ToString();
                    bT.Pcs__IT_Pcs = Convert.ToDouble(Dr["IT_Pcs"].ToString());
                    bT.Cut__IT_Cut = Convert.ToDouble( Dr["IT_Cut"].ToString());
                    bT.Mtrs__IT_Mtrs = Convert.ToDouble(Dr["IT_Mtrs"].ToString());
                    bT.RateType__IT_RateType = Dr["IT_RateType"].ToString();
                    bT.InvQty__IT_InvQty = Convert.ToDouble(Dr["IT_InvQty"].ToString());
                    bT.StockQty__IT_StockQty = Convert.ToDouble(Dr["IT_StockQty"].ToString());
                    bT.Rate__IT_Rate = Convert.ToDouble(Dr["IT_Rate"].ToString());
                    bT.SubTotal__IT_SubTotal = Convert.ToDouble(Dr["IT_SubTotal"].ToString());
                    bT.Desc1__IT_Desc1 = Dr["IT_Desc1"].ToString();
                    bT.Desc2__IT_Desc2 = Dr["IT_Desc2"].ToString();
                    bT.Desc3__IT_Desc3 = Dr["IT_Desc3"].ToString();
                    bT.Desc4__IT_Desc4 = Dr["IT_Desc4"].ToString();
                    bT.DiscPer__IT_DisPer = Convert.ToDouble( Dr["IT_DisPer"].ToString());
                    bT.VatPer__IT_VatPer = Convert.ToDouble(Dr["IT_VatPer"].ToString());
                    bT.AddTaxPer__IT_AddTaxPer = Convert.ToDouble( Dr["IT_AddTaxPer"].ToString());
                    bT.DisAmt__IT_DisAmt = Convert.ToDouble(Dr["IT_DisAmt"].ToString());
                    bT.VatAmt__IT_VatAmt = Convert.ToDouble(Dr["IT_VatAmt"].ToString());
                    bT.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(Dr["IT_AddtaxAmt"].ToString());
                    bT.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(Dr["IT_ToatalRare1"].ToString()); 
                    bT.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble( Dr["IT_ToatalRare2"].ToString());
                    bT.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(Dr["IT_ToatalRare3"].ToString());
                    bT.Remark1__IT_Remark1 = Dr["IT_Remark1"].ToString();
                    bT.Remark4__IT_Remark4 = Dr["IT_Remark4"].ToString();
                    bT.Extra1__IT_Extra1 = Dr["IT_Extra1"].ToString();
                    bT.Extra2__IT_Extra2 = Dr["IT_Extra2"].ToString();
                    bT.Extra3__IT_Extra3 = Dr["IT_Extra3"].ToString();
                    bT.StockRemarks__IT_StockRemarks =Dr["IT_StockRemarks"].ToString();
                    bT.RefId__IT_refId = Convert.ToInt64(Dr["IT_RefId"].ToString());
                    bT.RefType__IT_RefType =Dr["IT_RefType"].ToString();
                    bT.Cleared__IT_Cleared =Dr["IT_CLeared"].ToString();
                    bT.ManualClear__IT_ManualCLeared = Dr["IT_ManualCLeared"].ToString();

                    // DBNull.ToString() returns "", so a NULL column fails this test and the field
                    // keeps its default value. The null test covers only the indexer itself
                    // returning null.
                    if (Dr["IT_MfgDate"] != null && Dr["IT_MfgDate"].ToString() != "")
                    {
                        bT.MfgDate__IT_MfgDate = Convert.ToDateTime(Dr["IT_MfgDate"].ToString());
                    }
                    if (Dr["IT_PTS"] != null && Dr["IT_PTS"].ToString() != "")
                    {
                        bT.PTS__IT_PTS = Convert.ToDouble(Dr["IT_PTS"].ToString());
                    }
                    if (Dr["IT_PTR"] != null && Dr["IT_PTR"].ToString() != "")
                    {
                        bT.PTR__IT_PTR = Convert.ToDouble(Dr["IT_PTR"].ToString());
                    }
                    if (Dr["IT_Packing"] != null && Dr["IT_Packing"].ToString() != "")
                    {
                        bT.Packing__IT_Packing = Convert.ToDouble(Dr["IT_Packing"].ToString());
                    }
                    if (Dr["ItemName"] != null && Dr["ItemName"].ToString() != "")
                    {
                        bT.ItemName = Dr["ItemName"].ToString();
                    }
                    // GroupNo and GroupName come from the join: the item's IM_GrpNo and the name
                    // of the items row with that id.
                    if (Dr["GroupNo"] != null && Dr["GroupNo"].ToString() != "")
                    {
                        bT.GroupNo = Convert.ToInt64(Dr["GroupNo"].ToString());
                    }
                    if (Dr["GroupName"] != null && Dr["GroupName"].ToString() != "")
                    {
                        bT.GrpName = Dr["GroupName"].ToString();
                    }

                    aList.Add(bT);
                }
                }
                finally
                {
                    Dr.Close();
                }
                return aList;  
                
            }
            catch (Exception ex)
            {
                // The log text holds the class name, the method name and the exception message.
                // The caller receives null instead of the exception and must test for it.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion Jobwrok Transaction
       
        /// <summary>
        /// Returns the invoice id on success and 0 otherwise. SaveFlag chooses New or Edit; any
        /// other value saves nothing and returns 0. A return of 1 from ObjAmiDL.Save counts as
        /// success throughout. ObjInvoice must be a Purchase at run time because of the casts
        /// below.
        /// </summary>
        public Int64 Save_Jobwork_MILEVIA(BaseInvoice ObjInvoice)
        {

            try
            {
                Int64 Result = 0;
                AmiData objAmiData = new AmiData();
                Int64 InvoiceNo = 0;

                List<Item> LstItem = new List<Item>();

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // RecId is set first because GetId takes it with the type to produce the id.
                    // InvoiceId is the class field, reused for every line below.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);

                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (InvoiceNo > 0)
                    {
                        Int64 i = Check_Max_InvoiceNO(ObjInvoice.Prefix__IM_Prefix);
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(i.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                    }

                    // The amount in words is derived from BillAmt before the header save, so it is
                    // stored with the header.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objAmiData = ObjInvoice;
                    Result = ObjAmiDL.Save(objAmiData);


                    // Result changes from the save's 1 to the invoice id, which then gates the
                    // lines and becomes the challan link at the end.
                    if (Result == 1)
                    {
                        Result = Convert.ToInt64(InvoiceId);
                        //Parivahan   transport details save 
                        Update_Transport_CustomerWise(ref ObjInvoice);

                    }

                    // Lines are saved only after the header has been.
                    if (Result > 0)
                    {
                        Purchase ObjPur = (Purchase)ObjInvoice;
                        for (int i = 0; i < ObjPur.InvoiceItemDetail.Count; i++)
                        {
                            // Each line takes the header id and is marked "New", whatever flag it
                            // carried.
                            ObjPur.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjPur.InvoiceItemDetail[i].SaveFlag = "New";
                            Item oItem = new Item();
                            // LstItem pairs each item id with the line's rate as SaleRate1 for
                            // Update_Item_Rate. An item on two lines appears twice, in line order.
                            oItem.Id__IM_ItemId = Convert.ToInt64(ObjPur.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            oItem.SaleRate1__IM_SRate1 = ObjPur.InvoiceItemDetail[i].Rate__IT_Rate;
                            LstItem.Add(oItem);
                            objAmiData = ObjPur.InvoiceItemDetail[i];
                            Result = ObjAmiDL.Save(objAmiData);
                            // A line save that does not return 1 stops the loop with Result set to
                            // 0, which is what the challan step and the caller see.
                            if (Result == 1) { Result = Convert.ToInt64(InvoiceId); }
                            else { Result = 0; break; }


                        }
                    }

                    // Nothing below runs when the header or a line did not save.
                    if (Result <= 0) return Result;
                    // This runs only after the header and every line have saved. An invoice with
                    // no lines still arrives here, with Result equal to the id.
                    Update_Item_Rate(ref LstItem);

                    // Cash invoices get no reference entry. Any other CashCredit value, including
                    // null, does get one.
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }

                    #region SaveToVoucher

                    // A voucher is written for every saved new invoice, cash or credit.
                    Save_JobworkToVoucher(ref ObjInvoice, "New");

                    #endregion 

                    #region Save To Stock Master

                    // Only the exact value "T" posts stock; the comparison is case-sensitive.
                    String ILink = INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "StockSaveFlag", "T");

                    if (ILink.ToString() == "T")
                    {
                        Purchase Pur = (Purchase)ObjInvoice;
                        Save_PurchaseToStockMaster(ref Pur, "New", true);
                    }

                    #endregion Save To Stock Master

                    #region Save To Reference
                    // This is a different key from the stock flag, and stock reference rows are
                    // written only when it reads exactly "T".
                    String LinkR = INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "SrockReferenceFlag", "F");

                    if (LinkR.ToString() == "T")
                    {
                        Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                    }

                    #endregion
                }

                else if (ObjInvoice.SaveFlag == "Edit")
                {

                    // An edit keeps the stored Id, RecId, MacId and invoice number; only the
                    // amount in words is recomputed.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objAmiData = ObjInvoice;
                    Result = ObjAmiDL.Save(objAmiData);
                    if (Result == 1) { Result = Convert.ToInt64(ObjInvoice.Id__IM_Id); 
                    //Parivahan   transport details save 
                        Update_Transport_CustomerWise(ref ObjInvoice);

                    }

                    // A fresh connection is taken into cn for the line delete below.
                    cn = objCmp.ConnectForReader(0);

                    if (Result > 0)
                    {
                        // All stored lines of the invoice are deleted, then the current lines are
                        // saved again under the same id. The stored lines therefore end up
                        // matching InvoiceItemDetail, and lines removed in the form disappear.
                        String Query = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id; 
                        MySqlCommand myCommand = new MySqlCommand(Query, cn);
                        myCommand.ExecuteNonQuery();

                        Purchase ObjPur = (Purchase)ObjInvoice;
                        for (int i = 0; i < ObjPur.InvoiceItemDetail.Count; i++)
                        {
                            ObjPur.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjPur.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Item oItem = new Item();
                            oItem.Id__IM_ItemId = Convert.ToInt64(ObjPur.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            oItem.SaleRate1__IM_SRate1 = ObjPur.InvoiceItemDetail[i].Rate__IT_Rate;
                            LstItem.Add(oItem);
                            objAmiData = ObjPur.InvoiceItemDetail[i];
                            Result = ObjAmiDL.Save(objAmiData);
                            // No line failure stops this loop. Result reflects only the last
                            // line's save: the id when it returned 1, its raw value otherwise.
                            // With no lines, Result stays the id.
                            if (Result == 1) { Result = Convert.ToInt64(ObjInvoice.Id__IM_Id); }
                        }

                    }
                    // The steps from here to the end of the Edit branch do not check Result. If
                    // the header did not save, LstItem is empty at this point.
                    Update_Item_Rate(ref LstItem);

                    // The old type "P" reference and voucher rows for this id are removed first.
                    // The "New" saves below then replace them rather than adding to them.
                    Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");


                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }

                    #region SaveToVoucher

                    Save_JobworkToVoucher(ref ObjInvoice, "New");

                    #endregion 

                    #region Save To Stock Master

                    String ILink2 = INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "StockSaveFlag", "T");

                    if (ILink2.ToString() == "T")
                    {
                        // Stock rows are deleted only while the flag is "T". Setting it to
                        // anything else leaves the rows from earlier saves in place.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "P");
                        Purchase Pur = (Purchase)ObjInvoice;

                        Save_PurchaseToStockMaster(ref Pur, "New",true);
                    }
                    #endregion Save To Stock Master

                    #region Save To Reference
                    String LinkR = INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "SrockReferenceFlag", "F");

                    if (LinkR.ToString() == "T")
                    {
                        // The old stock reference rows are matched by invoice id and prefix before
                        // being rebuilt.
                        Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix.ToString());
                        Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                    }
                    #endregion
                }

                // Both branches reach this step. On success Result is the invoice id, which is
                // stored on the challans. The empty Flag means the challans are only marked, not
                // reset.
                if (Result > 0)
                {

                    UpdateJobworkInClear_MILEVIA(ObjInvoice.ChallanId__IM_ChallanIds, Result, "");
                    
                }
               
                return Result;
                
            
            }
            catch (Exception ex)
            {
                
                // The method returns 0, and steps that finished before the exception are not
                // undone here.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
            
        }
      
        /// <summary>
        /// ChallanID is a comma-separated list of jobwork_master ids. Those rows are marked cleared
        /// and take InvoiceID in IM_ChallanIds. Flag "Delete" sets IM_Cleared back to 'F' on every
        /// row linked to InvoiceID. Errors are shown and logged, not thrown.
        /// </summary>
        public void UpdateJobworkInClear_MILEVIA(String ChallanID, Int64 InvoiceID, String Flag)
        {
            try
            {
                String Query = "";

                // A null list returns before the Delete branch too, so a reset needs a non-null,
                // possibly empty, ChallanID.
                if (ChallanID == null) return;

                if (ChallanID.Length > 0)
                {
                    List<String> ChallanIdList = new List<String>();
                    // Parts that are not whole numbers are dropped, and the others are rewritten
                    // from their parsed values; for example "12, 15,,x" yields "12,15". When
                    // nothing parses, no update runs.
                    foreach (String Part in ChallanID.Split(','))
                    {
                        long ChallanNo;
                        if (long.TryParse(Part.Trim(), out ChallanNo)) { ChallanIdList.Add(ChallanNo.ToString()); }
                    }

                    if (ChallanIdList.Count > 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        // IM_ChallanIds on jobwork_master receives the invoice id, which is the
                        // value the Delete branch matches on.
                        Query = "Update  jobwork_master set IM_Cleared ='T',IM_ChallanIds = " + InvoiceID + " where IM_Id in (" + String.Join(",", ChallanIdList) + ") ";
                        MySqlCommand myCommand = new MySqlCommand(Query, cn);
                        myCommand.ExecuteNonQuery();
                    }
                }


                // Both parts can run in one call. With Flag "Delete" and a list of ids, the rows
                // just marked now carry InvoiceID and are set back to 'F'.
                if (Flag == "Delete")
                {
                    cn = objCmp.ConnectForReader(0);
                    Query = "Update  jobwork_master set IM_Cleared ='F' where IM_ChallanIds = " + InvoiceID + " ";
                    MySqlCommand myCommand = new MySqlCommand(Query, cn);
                    myCommand.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
               
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
      
    }
}

/*
 * Writes report rows for invoices, challans and packing slips into rpt_invoice, splits them into
 * pages and pads the last page with blank rows; it also deletes purchase documents together with
 * their ledger, reference and stock rows. The four delete methods share one core sequence: delete
 * the purchase_master, purchase_transaction and reference rows for the id, collect account ids
 * from the matching vouchers, delete those vouchers, optionally delete and recalculate stock,
 * clear the linked challans, then recalculate each collected account. Account and item ids have to
 * be read before their rows are deleted, because the recalculation runs afterwards. Every method
 * works through the shared class fields cn, objCmp, oGlobal, ObjAmiDL and LogMessage. Each one
 * reports exceptions by message box and log instead of passing them to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using MySql.Data;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using ABM6_Account;
using ABM6_Item;
using ABM6_Challan;
using LorraTor;
using ABM6_Voucher;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using Weldano;
using Excel = Microsoft.Office.Interop.Excel;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region Public Methods

        /// <summary>
        /// Saves each row of lstRptInv to rpt_invoice with a serial number and a page number, adds
        /// blank rows to fill the last page, and then stamps the final serial number into
        /// IM_MaxSrNo. SectionType chooses both the rows-per-page counter and the invoice type text
        /// written into each row.
        /// </summary>
        public void SaveTo_rpt_invoiceForFactory(List<ABM6_Quote.Defination.rpt_invoice> lstRptInv, string SectionType)
        {
            try
            {
                LorraTor.AmiData objAmiData = new LorraTor.AmiData();
                int RetValue = 0;
                int MaxSrNo = 0;
                int divid = 0;
                int limit = 0;
                int i = 0;
                ABM6_Quote.Defination.rpt_invoice obj = new ABM6_Quote.Defination.rpt_invoice();
                // For Purchase and PurchaseD the page size comes from the PurchaseInvoiceList
                // counter. It is replaced by the INI key MaxCounterF when the first row's sales
                // account is oGlobal.PurchaseFarmerAcc. Because the first row is read, the list
                // must hold at least one row for these section types.
                if (SectionType.ToString() == "Purchase")
                {
                    MaxSrNo = Read_MaxCounter_ForReport("PurchaseInvoiceList");
                    if (lstRptInv[0].SalesAccId__IM_SalesAccId == oGlobal.PurchaseFarmerAcc)
                    {
                        MaxSrNo = int.Parse(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceList", "MaxCounterF", ""));
                    }
                    
                }
                else if (SectionType.ToString() == "PurchaseD")
                {
                    MaxSrNo = Read_MaxCounter_ForReport("PurchaseInvoiceList");
                    if (lstRptInv[0].SalesAccId__IM_SalesAccId == oGlobal.PurchaseFarmerAcc)
                    {
                        MaxSrNo = int.Parse(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceList", "MaxCounterF", ""));
                    }
                }
                else if (SectionType.ToString() == "Challan")
                {
                    // Challan, Transport and Packing Slip all use the ChallanList counter.
                    MaxSrNo = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Transport")
                {
                    MaxSrNo = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Packing Slip")
                {
                    MaxSrNo = Read_MaxCounter_ForReport("ChallanList");
                }
                else
                {
                // Any other section type reads MaxCounter from the INI section named after
                // SectionType itself, passing 20 as the default. A non-numeric value makes
                // Convert.ToInt32 throw into the catch.
                string debug = INIAccess.INIRead(oGlobal.CompanyIni, SectionType.ToString(), "MaxCounter", "20");
                MaxSrNo = Convert.ToInt32(debug.ToString());

                }

                // divid keeps the page size, while MaxSrNo is reused below as the count of padding
                // rows. limit is the current page number and starts at 1.
                divid = MaxSrNo;
                limit = 1;
                i = 0;

                for (; i < lstRptInv.Count; i++)
                {
                    // Challan and Packing Slip get fixed type captions. Every other section,
                    // Transport included, stores SectionType unchanged.
                    if (SectionType == "Challan")
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "DELIVERY CHALLAN";
                    }
                    else if (SectionType == "Packing Slip")
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = "PACKING SLIP";
                    }
                    else
                    {
                        lstRptInv[i].InvoiceType__IM_InvoiceType = SectionType.ToString();
                    }
                    
                    // Serial numbers run from 1 to Count across all pages, while DBFactor records
                    // the page the row falls on.
                    lstRptInv[i].SrNo__IT_SrNo = (i + 1);
                    lstRptInv[i].DBFactor__IM_DFactor = limit;
                    lstRptInv[i].SaveFlag = "New";
                    // obj ends up as the last real row. It is reused as the template for the
                    // padding rows and supplies the IM_Id for the final update.
                    obj = lstRptInv[i];
                    objAmiData = lstRptInv[i];
                    RetValue = ObjAmiDL.Save(objAmiData);

                    // Moves to the next page once the row just saved fills the current one. With
                    // divid 20: after row 20, 20/1 == 20, so limit becomes 2; after row 40, 40/2
                    // == 20, so limit becomes 3.
                    if ((i + 1) / limit == divid)
                    {
                        limit = limit + 1;
                    }
                }
                // After the loop i equals lstRptInv.Count, and MaxSrNo is turned into the number
                // of blank rows still needed.
                int remainder = 0;
                // When the list exactly fills one or more pages, MaxSrNo becomes negative and
                // remainder stays 0, so no padding is written.
                if (i == MaxSrNo || (i > 0 && i % divid == 0))
                {
                    MaxSrNo = MaxSrNo - (i + 1);
                    
                }
                else
                {
                    // The padding count is the page size minus (i + 1) % divid. With divid 20 and
                    // 7 rows: remainder 8 and MaxSrNo 12, so padding rows get serials 8 through
                    // 19. With 25 rows: remainder 6 and MaxSrNo 14, so serials 26 through 39. With
                    // 19 rows, remainder is 0 and nothing is added.
                    remainder = (i + 1) % divid;
                    if (remainder > 0)
                    {
                        MaxSrNo = MaxSrNo - remainder;
                    }
                }
                if (remainder > 0)
                {
                    // Each padding row continues the serial sequence from i. It is reset through
                    // Clear_Print_Transaction on the shared obj and saved as a new row with
                    // Visible set to Y.
                    for (int j = 1; j <= MaxSrNo; j++)
                    {
                        i = i + 1;
                        Clear_Print_Transaction(ref obj);
                        obj.SrNo__IT_SrNo = i;
                        obj.Visible__IM_Visible = 'Y';
                        obj.SaveFlag = "New";
                        objAmiData = obj;
                        RetValue = ObjAmiDL.Save(objAmiData);

                    }
                }
                else
                {
                    // This branch is reached only when remainder is 0, and it pads only while (i +
                    // 1) is below divid.
                    if ((remainder == 0) && ((i + 1) < divid))
                    {
                        for (int j = 1; j <= MaxSrNo; j++)
                        {
                            i = i + 1;
                            Clear_Print_Transaction(ref obj);
                            obj.SrNo__IT_SrNo = i;
                            obj.Visible__IM_Visible = 'Y';
                            obj.SaveFlag = "New";
                            objAmiData = obj;
                            RetValue = ObjAmiDL.Save(objAmiData);

                        }
                    }

                }

                // i now holds the last serial written, real or padding. With 7 rows on pages of 20
                // the stored IM_MaxSrNo is 19; with 40 rows it is 40.
                int MaxSrNoForBox = 0;
                MaxSrNoForBox = i;
                cn = objCmp.ConnectForReader(0);
                // The update matches on the last saved row's IM_Id, so every row sharing that id
                // gets the same IM_MaxSrNo.
                MySqlCommand cmd01 = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=@MaxSrNo where IM_Id=@Id", cn);
                cmd01.Parameters.AddWithValue("@MaxSrNo", MaxSrNoForBox);
                cmd01.Parameters.AddWithValue("@Id", obj.Id__IM_Id);
                cmd01.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The error is shown and logged, then swallowed, so the caller carries on as if
                // the save had finished.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Deletes the purchase document with this id and its dependent rows, then recalculates
        /// stock for the affected items and balances for the posted accounts. Its settings come
        /// from the PurchasejobworkNew INI section. It returns 0 whether or not an error occurred.
        /// </summary>
        public int DeleteJobwork(Int64 Id)
        {
            try
            {
                // Challan ids are processed in Delete mode first, while the purchase rows for this
                // id still exist.
                UpdateChallanId_Process(Id,"Delete");

                cn = objCmp.ConnectForReader(0);

                string qry01 = "delete from purchase_master where IM_Id=@Id";

                MySqlCommand cmd01 = new MySqlCommand(qry01, cn);
                cmd01.Parameters.AddWithValue("@Id", Id);
                cmd01.ExecuteNonQuery();

                // purchase_transaction rows are matched on IT_Id, the same value as the master's
                // IM_Id.
                string qry02 = "delete from purchase_transaction where IT_Id=@Id";

                MySqlCommand cmd02 = new MySqlCommand(qry02, cn);
                cmd02.Parameters.AddWithValue("@Id", Id);
                cmd02.ExecuteNonQuery();

                // Only reference rows of types P and PR with this id are removed.
                string qryReference = "Delete from reference where R_Type in ('P','PR') and R_Id = @Id";

                MySqlCommand cmdReference = new MySqlCommand(qryReference, cn);
                cmdReference.Parameters.AddWithValue("@Id", Id);
                cmdReference.ExecuteNonQuery();


                cn = objCmp.ConnectForReader(0);
                // Account ids come from the vouchers of entry types P and PR posted for this id.
                // An account that appears on several voucher rows is stored once per row, so it is
                // recalculated once per row.
                string qryLedgerOP = "select *  from vouchers where V_Id=@Id and V_EntryType in ('P','PR')";
                MySqlCommand cmdLedgerOP = new MySqlCommand(qryLedgerOP, cn);
                cmdLedgerOP.Parameters.AddWithValue("@Id", Id);
                // The array starts with room for ten account ids and grows as needed. The
                // recalculation loop below stops at the first empty slot.
                String[] arrayAcc = new String[10];
                MySqlDataReader drAcc = cmdLedgerOP.ExecuteReader();

                int k = 0;

                while (drAcc.Read())
                {
                    Int64 Acc01 = Convert.ToInt64(drAcc["V_AccId"].ToString());
                    if (k == arrayAcc.Length) Array.Resize(ref arrayAcc, arrayAcc.Length * 2);
                   
                    arrayAcc[k] = Acc01.ToString();

                    k += 1;
                
                }
               
                // cn is taken again from objCmp before the delete, instead of reusing the
                // connection that still carries the open drAcc reader.
                cn = objCmp.ConnectForReader(0);
               
                MySqlCommand cmdLedger01 = new MySqlCommand("Delete from vouchers where V_EntryType in ('P','PR') and V_Id = @Id", cn);
                cmdLedger01.Parameters.AddWithValue("@Id", Id);
                cmdLedger01.ExecuteNonQuery();
                string StockMasterDelete;
                // Stock rows are handled only when StockSaveFlag is T. Any other value, including
                // the default F, leaves stock_master alone.
                StockMasterDelete = INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "StockSaveFlag", "F");
                if (StockMasterDelete.ToString() == "T")
                {
                    // stock 
                    cn = objCmp.ConnectForReader(0);
                    // Grouping by S_ItemId gives one row per item, so each item is recalculated
                    // once. These ids must be captured before the delete below removes their rows.
                    string qryStockMaster = " select * from stock_master where S_Id=@Id and S_VoucherType in ('P','J','PR')  group by S_ItemId  ";
                    MySqlDataAdapter da1 = new MySqlDataAdapter(qryStockMaster, cn);
                    da1.SelectCommand.Parameters.AddWithValue("@Id", Id);
                    DataTable dtItem = new DataTable();

                    da1.Fill(dtItem);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd301 = new MySqlCommand("delete from stock_master where S_Id=@Id and S_VoucherType in ('P','J','PR')", cn);
                    cmd301.Parameters.AddWithValue("@Id", Id);
                    cmd301.ExecuteNonQuery();

                    // Each item is passed to the stock recalculation only after its stock_master
                    // rows for this id are gone.
                    for (int i = 0; i < dtItem.Rows.Count; i++)
                    {
                        Int64 Item = long.Parse(dtItem.Rows[i]["S_ItemId"].ToString());
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(Item, objCmp, oGlobal, ObjAmiDL);
                    }
                }
                string StockReferenceSave;
                // The key is read exactly as SrockReferenceFlag. When it is T, only
                // stock_reference rows of type P for this id are removed.
                StockReferenceSave = INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "SrockReferenceFlag", "F");
                if (StockReferenceSave.ToString() == "T")
                {
                    // cn here is whichever connection was fetched last: from the stock branch if
                    // it ran, otherwise the one taken before the voucher delete.
                    MySqlCommand cmd302 = new MySqlCommand("delete from stock_reference where SR_Id=@Id and SR_Type in ('P')", cn);
                    cmd302.Parameters.AddWithValue("@Id", Id);
                    cmd302.ExecuteNonQuery();
                }

                // Linked challans are cleared in Delete mode through UpdateJobworkInClear, with
                // empty strings for its text arguments, after stock has been handled.
                UpdateJobworkInClear("", Id, "","Delete");

                // This loop runs after the voucher delete, so each account is recalculated once
                // its P and PR vouchers for this id are gone.
                for (int i = 0; i < arrayAcc.Length; i++)
                {
                    if (arrayAcc[i] != null)
                    {

                        Int64 Acc02 = long.Parse(arrayAcc[i].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(Acc02, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }


                }
                
                return 0;
            }
            catch (Exception ex)
            {
                // The error is reported, and 0 is still returned, the same value as on success.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Deletes a purchase document like DeleteJobwork, but without the initial challan-id
        /// processing. It reads its flags from the PurchaseJobworkNewProcess section and clears
        /// challans through UpdateJobworkOutClear. It returns 0 on success and on failure alike.
        /// </summary>
        public int DeleteJobworkQuadalio(Int64 Id)
        {
            try
            {

                // cn is fetched afresh from objCmp before each statement runs.
                cn = objCmp.ConnectForReader(0);
                string qry01 = "delete from purchase_master where IM_Id=@Id";

                MySqlCommand cmd01 = new MySqlCommand(qry01, cn);
                cmd01.Parameters.AddWithValue("@Id", Id);
                cmd01.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                string qry02 = "delete from purchase_transaction where IT_Id=@Id";

                MySqlCommand cmd02 = new MySqlCommand(qry02, cn);
                cmd02.Parameters.AddWithValue("@Id", Id);
                cmd02.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                string qryReference = "Delete from reference where R_Type in ('P','PR') and R_Id = @Id";

                MySqlCommand cmdReference = new MySqlCommand(qryReference, cn);
                cmdReference.Parameters.AddWithValue("@Id", Id);
                cmdReference.ExecuteNonQuery();


                cn = objCmp.ConnectForReader(0);
                // The account ids must be read before the vouchers are deleted below. The array
                // grows as needed.
                string qryLedgerOP = "select *  from vouchers where V_Id=@Id and V_EntryType in ('P','PR')";
                MySqlCommand cmdLedgerOP = new MySqlCommand(qryLedgerOP, cn);
                cmdLedgerOP.Parameters.AddWithValue("@Id", Id);
                String[] arrayAcc = new String[10];
                MySqlDataReader drAcc = cmdLedgerOP.ExecuteReader();

                int k = 0;

                while (drAcc.Read())
                {
                    Int64 Acc01 = Convert.ToInt64(drAcc["V_AccId"].ToString());
                    if (k == arrayAcc.Length) Array.Resize(ref arrayAcc, arrayAcc.Length * 2);

                    arrayAcc[k] = Acc01.ToString();

                    k += 1;

                }

                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmdLedger01 = new MySqlCommand("Delete from vouchers where V_EntryType in ('P','PR') and V_Id = @Id", cn);
                cmdLedger01.Parameters.AddWithValue("@Id", Id);
                cmdLedger01.ExecuteNonQuery();
                string StockMasterDelete;
                // The INI section here is PurchaseJobworkNewProcess, not the PurchasejobworkNew
                // section used by DeleteJobwork, so the two methods are driven by separate
                // settings.
                StockMasterDelete = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkNewProcess", "StockSaveFlag", "F");
                if (StockMasterDelete.ToString() == "T")
                {
                    // stock 
                    cn = objCmp.ConnectForReader(0);
                    // Distinct item ids are captured before the stock rows are deleted, because
                    // the recalculation loop needs them afterwards.
                    string qryStockMaster = " select * from stock_master where S_Id=@Id and S_VoucherType in ('P','J','PR')  group by S_ItemId  ";
                    MySqlDataAdapter da1 = new MySqlDataAdapter(qryStockMaster, cn);
                    da1.SelectCommand.Parameters.AddWithValue("@Id", Id);
                    DataTable dtItem = new DataTable();

                    da1.Fill(dtItem);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd301 = new MySqlCommand("delete from stock_master where S_Id=@Id and S_VoucherType in ('P','J','PR')", cn);
                    cmd301.Parameters.AddWithValue("@Id", Id);
                    cmd301.ExecuteNonQuery();

                    for (int i = 0; i < dtItem.Rows.Count; i++)
                    {
                        Int64 Item = long.Parse(dtItem.Rows[i]["S_ItemId"].ToString());
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(Item, objCmp, oGlobal, ObjAmiDL);
                    }
                }
                string StockReferenceSave;
                StockReferenceSave = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkNewProcess", "SrockReferenceFlag", "F");
                if (StockReferenceSave.ToString() == "T")
                {
                    MySqlCommand cmd302 = new MySqlCommand("delete from stock_reference where SR_Id=@Id and SR_Type in ('P')", cn);
                    cmd302.Parameters.AddWithValue("@Id", Id);
                    cmd302.ExecuteNonQuery();
                }

                // Challans are cleared through UpdateJobworkOutClear in Delete mode, after stock
                // handling and before the account recalculation.
                UpdateJobworkOutClear("", Id, "Delete");

                // The loop stops at the first unused slot. Accounts repeated across voucher rows
                // are recalculated each time they appear.
                for (int i = 0; i < arrayAcc.Length; i++)
                {
                    if (arrayAcc[i] != null)
                    {

                        Int64 Acc02 = long.Parse(arrayAcc[i].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(Acc02, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }


                }

                return 0;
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
        /// This works like DeleteJobworkQuadalio, except that stock is recalculated through
        /// UpdateopeningClosing_Stock and the challans are cleared through
        /// UpdateJobworkOutClear_GSM.
        /// </summary>
        public int DeleteJobworkGSM(Int64 Id)
        {
            try
            {

                // Only the id is needed; nothing is read from purchase_master before it is
                // deleted.
                cn = objCmp.ConnectForReader(0);
                string qry01 = "delete from purchase_master where IM_Id=@Id";

                MySqlCommand cmd01 = new MySqlCommand(qry01, cn);
                cmd01.Parameters.AddWithValue("@Id", Id);
                cmd01.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                string qry02 = "delete from purchase_transaction where IT_Id=@Id";

                MySqlCommand cmd02 = new MySqlCommand(qry02, cn);
                cmd02.Parameters.AddWithValue("@Id", Id);
                cmd02.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                string qryReference = "Delete from reference where R_Type in ('P','PR') and R_Id = @Id";

                MySqlCommand cmdReference = new MySqlCommand(qryReference, cn);
                cmdReference.Parameters.AddWithValue("@Id", Id);
                cmdReference.ExecuteNonQuery();


                cn = objCmp.ConnectForReader(0);
                // The posted account ids are collected before their vouchers are deleted. The array
                // grows as needed.
                string qryLedgerOP = "select *  from vouchers where V_Id=@Id and V_EntryType in ('P','PR')";
                MySqlCommand cmdLedgerOP = new MySqlCommand(qryLedgerOP, cn);
                cmdLedgerOP.Parameters.AddWithValue("@Id", Id);
                String[] arrayAcc = new String[10];
                MySqlDataReader drAcc = cmdLedgerOP.ExecuteReader();

                int k = 0;

                while (drAcc.Read())
                {
                    Int64 Acc01 = Convert.ToInt64(drAcc["V_AccId"].ToString());
                    if (k == arrayAcc.Length) Array.Resize(ref arrayAcc, arrayAcc.Length * 2);

                    arrayAcc[k] = Acc01.ToString();

                    k += 1;

                }

                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmdLedger01 = new MySqlCommand("Delete from vouchers where V_EntryType in ('P','PR') and V_Id = @Id", cn);
                cmdLedger01.Parameters.AddWithValue("@Id", Id);
                cmdLedger01.ExecuteNonQuery();
                string StockMasterDelete;
                // These flags share the PurchaseJobworkNewProcess section with
                // DeleteJobworkQuadalio, so one setting governs both methods.
                StockMasterDelete = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkNewProcess", "StockSaveFlag", "F");
                if (StockMasterDelete.ToString() == "T")
                {
                    // stock 
                    cn = objCmp.ConnectForReader(0);
                    string qryStockMaster = " select * from stock_master where S_Id=@Id and S_VoucherType in ('P','J','PR')  group by S_ItemId  ";
                    MySqlDataAdapter da1 = new MySqlDataAdapter(qryStockMaster, cn);
                    da1.SelectCommand.Parameters.AddWithValue("@Id", Id);
                    DataTable dtItem = new DataTable();

                    da1.Fill(dtItem);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd301 = new MySqlCommand("delete from stock_master where S_Id=@Id and S_VoucherType in ('P','J','PR')", cn);
                    cmd301.Parameters.AddWithValue("@Id", Id);
                    cmd301.ExecuteNonQuery();

                    for (int i = 0; i < dtItem.Rows.Count; i++)
                    {
                        Int64 Item = long.Parse(dtItem.Rows[i]["S_ItemId"].ToString());
                        // This is the stock recalculation routine used by GSM and BELSAREX.
                        // DeleteJobwork and DeleteJobworkQuadalio call
                        // UpdateopeningClosing_Stock_Transaction instead.
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(Item, objCmp, oGlobal, ObjAmiDL);
                    }
                }
                string StockReferenceSave;
                StockReferenceSave = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkNewProcess", "SrockReferenceFlag", "F");
                if (StockReferenceSave.ToString() == "T")
                {
                    MySqlCommand cmd302 = new MySqlCommand("delete from stock_reference where SR_Id=@Id and SR_Type in ('P')", cn);
                    cmd302.Parameters.AddWithValue("@Id", Id);
                    cmd302.ExecuteNonQuery();
                }

                // The challan ids are not read beforehand here, so an empty string is passed along
                // with the id.
                UpdateJobworkOutClear_GSM("", Id, "Delete");

                // Accounts are recalculated only after the challans are cleared, stopping at the
                // first null slot.
                for (int i = 0; i < arrayAcc.Length; i++)
                {
                    if (arrayAcc[i] != null)
                    {

                        Int64 Acc02 = long.Parse(arrayAcc[i].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(Acc02, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }


                }

                return 0;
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
        /// This works like the other job-work deletes but never touches stock_reference. It also
        /// reads the linked challan ids first, so it can pass them to UpdateJobworkOutClear_BELSAREX.
        /// </summary>
        public int DeleteJobworkBELSAREX(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // The challan ids must be read before purchase_master is deleted below. If several
                // rows match, the last one read wins; if none matches, Challan_Idsgrn keeps its
                // initial value.
                string qryIds = "select *  from purchase_master where IM_Id=@Id";
                MySqlCommand cmdIds = new MySqlCommand(qryIds, cn);
                cmdIds.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader drIds = cmdIds.ExecuteReader();
                string Challan_Idsgrn = "";
                while (drIds.Read())
                {
                    Challan_Idsgrn = drIds["IM_ChallanIds"].ToString();

                }

                // cn is fetched again, since drIds is left open on the previous connection.
                cn = objCmp.ConnectForReader(0);

                string qry01 = "delete from purchase_master where IM_Id=@Id";

                MySqlCommand cmd01 = new MySqlCommand(qry01, cn);
                cmd01.Parameters.AddWithValue("@Id", Id);
                cmd01.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                string qry02 = "delete from purchase_transaction where IT_Id=@Id";

                MySqlCommand cmd02 = new MySqlCommand(qry02, cn);
                cmd02.Parameters.AddWithValue("@Id", Id);
                cmd02.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                string qryReference = "Delete from reference where R_Type in ('P','PR') and R_Id = @Id";

                MySqlCommand cmdReference = new MySqlCommand(qryReference, cn);
                cmdReference.Parameters.AddWithValue("@Id", Id);
                cmdReference.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                // The account ids are read before the vouchers are deleted, so their balances can
                // be recalculated afterwards. The array grows as needed.
                string qryLedgerOP = "select *  from vouchers where V_Id=@Id and V_EntryType in ('P','PR')";
                MySqlCommand cmdLedgerOP = new MySqlCommand(qryLedgerOP, cn);
                cmdLedgerOP.Parameters.AddWithValue("@Id", Id);
                String[] arrayAcc = new String[10];
                MySqlDataReader drAcc = cmdLedgerOP.ExecuteReader();

                int k = 0;

                while (drAcc.Read())
                {
                    Int64 Acc01 = Convert.ToInt64(drAcc["V_AccId"].ToString());
                    if (k == arrayAcc.Length) Array.Resize(ref arrayAcc, arrayAcc.Length * 2);

                    arrayAcc[k] = Acc01.ToString();

                    k += 1;

                }

                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmdLedger01 = new MySqlCommand("Delete from vouchers where V_EntryType in ('P','PR') and V_Id = @Id", cn);
                cmdLedger01.Parameters.AddWithValue("@Id", Id);
                cmdLedger01.ExecuteNonQuery();
                string StockMasterDelete;
                // Stock flags come from the PurchaseJobworkNewProcess section, but no
                // stock_reference flag is consulted in this method.
                StockMasterDelete = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkNewProcess", "StockSaveFlag", "F");
                if (StockMasterDelete.ToString() == "T")
                {
                    // stock 
                    cn = objCmp.ConnectForReader(0);
                    string qryStockMaster = " select * from stock_master where S_Id=@Id and S_VoucherType in ('P','J','PR')  group by S_ItemId  ";
                    MySqlDataAdapter da1 = new MySqlDataAdapter(qryStockMaster, cn);
                    da1.SelectCommand.Parameters.AddWithValue("@Id", Id);
                    DataTable dtItem = new DataTable();

                    da1.Fill(dtItem);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd301 = new MySqlCommand("delete from stock_master where S_Id=@Id and S_VoucherType in ('P','J','PR')", cn);
                    cmd301.Parameters.AddWithValue("@Id", Id);
                    cmd301.ExecuteNonQuery();

                    for (int i = 0; i < dtItem.Rows.Count; i++)
                    {
                        Int64 Item = long.Parse(dtItem.Rows[i]["S_ItemId"].ToString());
                        // Items are recalculated through UpdateopeningClosing_Stock, as in
                        // DeleteJobworkGSM.
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(Item, objCmp, oGlobal, ObjAmiDL);
                    }
                }
                // The challan ids read at the start are passed here along with the id, after stock
                // handling and before the account balances are rebuilt.
                UpdateJobworkOutClear_BELSAREX(Challan_Idsgrn, Id, "Delete");

                for (int i = 0; i < arrayAcc.Length; i++)
                {
                    if (arrayAcc[i] != null)
                    {

                        Int64 Acc02 = long.Parse(arrayAcc[i].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(Acc02, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }


                }
                return 0;
            }
            catch (Exception ex)
            {
                // As in the other deletes, the error is shown and logged, and 0 is returned just
                // as on success.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion
    }

}

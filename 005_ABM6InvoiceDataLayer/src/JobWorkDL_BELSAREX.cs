/*
 * Reads, saves and reconciles job-work entries held in jobwork_master and jobwork_transaction,
 * building each MySQL command as text. The read method loads one master row with its worker and
 * sales account names, plus the total pieces of every row that points back to it through IM_RefId.
 * The save method writes the master row and its item lines for a new or edited entry, posts stock,
 * and then passes the entry's RefId to the two update methods. Those recalculate the cleared flags
 * on the referenced master row and on its transaction lines. Every method catches all exceptions,
 * shows and logs them, and returns null, 0 or nothing.
 */
using ABM6_Account;
using ABM6_Challan;
using ABM6_Invoice.Defination;
using ABM6_Item;
using LorraTor;
using ABM6_Reference;
using Weldano;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Builds one Jobwork from the master row whose IM_Id equals Id. The inner query joins that
        /// row to account_master twice, once through IM_CustId for the worker name and once through
        /// IM_SalesAccId for the sales account name, and to account_detail for the city. The left
        /// join then adds RcvdPcs, the sum of IM_Chrg1Amt over rows whose IM_RefId is Id. If no row
        /// matches, a new Jobwork with default values is returned, not null. Null is returned only
        /// when an exception is caught.
        /// </summary>
        public Jobwork Read_JobworkInUnstitchedNew_BELSAREX(long Id)  //use in offline
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SQRY = "";
                Jobwork oParameter = new Jobwork();
                SQRY = SQRY + "  select * from  ";
                SQRY = SQRY + "  (select M.*, A.Am_AccName WorkerName , C.AD_City City,D.AM_AccName SalesAcc    ";
                SQRY = SQRY + "  from jobwork_master M, account_master A,account_detail C,account_master D  ";
                SQRY = SQRY + "  where  M.IM_CustId=A.AM_AccId   and M.IM_CustId = C.AD_AccId   ";
                SQRY = SQRY + "  and M.IM_SalesAccId = D.AM_AccID  and M.IM_Id  = " + Id + " )  ";
                // Because this is a left join, an entry with no rows referring to it still returns
                // its own row, with RcvdPcs NULL.
                SQRY = SQRY + "  A left join ";
                SQRY = SQRY + "  (select SUM(IM_Chrg1Amt) RcvdPcs,IM_RefId RefId from jobwork_master  ";
                SQRY = SQRY + "  where IM_RefID = " + Id + "  group by IM_RefId) B ";
                SQRY = SQRY + "  on  A.IM_Id = B.RefId ";
                MySqlCommand cmd = new MySqlCommand(SQRY, cn);
                MySqlDataReader dtTable = cmd.ExecuteReader();
                // Every row returned is copied into the same object. If the joins produce several
                // rows, for example several account_detail rows for the customer, the last row
                // read supplies the values.
                while (dtTable.Read())
                {
                    // Numbers are parsed from their string form. A NULL in any of these columns
                    // reads as an empty string, Convert or int.Parse throws, and the catch returns
                    // null for the whole read.
                    oParameter.Id__IM_Id = Convert.ToInt64(dtTable["IM_Id"].ToString());
                    oParameter.MacId__IM_MacId = Convert.ToInt32(dtTable["IM_MacId"].ToString());
                    oParameter.RecordId__IM_RecId = Convert.ToInt32(dtTable["IM_RecId"].ToString());
                    oParameter.UserId__IM_UserId = Convert.ToInt32(dtTable["IM_UserId"].ToString());
                    oParameter.Type__IM_Type = dtTable["IM_Type"].ToString();
                    oParameter.Prefix__IM_Prefix = dtTable["IM_Prefix"].ToString();
                    oParameter.Suffix__IM_Suffix = dtTable["IM_Suffix"].ToString();
                    oParameter.InvNo__IM_InvNo = Convert.ToInt32(dtTable["IM_InvNo"].ToString());
                    // A NULL date is DBNull rather than null, so the empty-string test is the
                    // check that skips it. The property then keeps the value Jobwork gives it by
                    // default.
                    if (!(dtTable["IM_Date"] == null) && dtTable["IM_Date"].ToString() != "")
                    {
                        oParameter.Date__IM_Date = Convert.ToDateTime(dtTable["IM_Date"].ToString());
                    }
                    oParameter.InvoiceNumber__IM_InvoiceNo = dtTable["IM_InvoiceNo"].ToString();
                    if (!(dtTable["IM_EntryDate"] == null) && dtTable["IM_EntryDate"].ToString() != "")
                    {
                        oParameter.EntryDate__IM_EntryDate = Convert.ToDateTime(dtTable["IM_EntryDate"].ToString());
                    }
                    oParameter.OrderNo__IM_OrderNo = dtTable["IM_OrderNo"].ToString();
                    oParameter.ChallanNo__IM_ChallanNo = dtTable["IM_ChallanNo"].ToString();
                    if (!(dtTable["IM_ChallanDate"] == null) && dtTable["IM_ChallanDate"].ToString() != "")
                    {
                        oParameter.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtTable["IM_ChallanDate"].ToString());
                    }
                    oParameter.LRNo__IM_LRNo = dtTable["IM_LRNo"].ToString();
                    if (!(dtTable["IM_LRDate"] == null) && dtTable["IM_LRDate"].ToString() != "")
                    {
                        oParameter.LRDate__IM_LRDate = Convert.ToDateTime(dtTable["IM_LRDate"].ToString());
                    }
                    oParameter.CustRefNo__IM_CustRefNo = dtTable["IM_CustRefNo"].ToString();
                    oParameter.OtherRef__IM_OtherRef = dtTable["IM_OtherRef"].ToString();
                    oParameter.BaleNo__IM_BaleNo = dtTable["IM_BaleNo"].ToString();
                    oParameter.NoOFBale__IM_NoOfBale = int.Parse(dtTable["IM_NoOfBale"].ToString());
                    oParameter.CashCredit__IM_CashCredit = dtTable["IM_CashCredit"].ToString();
                    oParameter.PartyId__IM_CPartyId = Convert.ToInt32(dtTable["IM_CPartyId"].ToString());
                    oParameter.CustomerAdd__IM_CustAdd = dtTable["IM_CustAdd"].ToString();
                    oParameter.CustomerId__IM_CustId = int.Parse(dtTable["IM_CustId"].ToString());
                    oParameter.CustName = dtTable["WorkerName"].ToString();
                    oParameter.SuppPartyId__IM_SPartyId = Convert.ToInt32(dtTable["IM_SPartyId"].ToString());
                    oParameter.SalesAccName = dtTable["SalesAcc"].ToString();
                    oParameter.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtTable["IM_SalesAccId"].ToString());
                    oParameter.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dtTable["IM_SalesDrAccId"].ToString());
                    oParameter.SuppId__IM_SuppId = Convert.ToInt32(dtTable["IM_SuppId"].ToString());
                    oParameter.SubAgentId__IM_SubAgentId = Convert.ToInt32(dtTable["IM_SubAgentId"].ToString());
                    oParameter.HasteId__IM_HasteId = Convert.ToInt32(dtTable["IM_HasteId"].ToString());
                    oParameter.TransportName__IM_Transport = dtTable["IM_Transport"].ToString();
                    oParameter.From__IM_From = dtTable["IM_From"].ToString();
                    oParameter.To__IM_To = dtTable["IM_To"].ToString();
                    oParameter.DeliveryAt__IM_DeliveryAt = dtTable["IM_DeliveryAt"].ToString();
                    oParameter.Freight__IM_Freight = dtTable["IM_Freight"].ToString();
                    oParameter.Weight__IM_Weight = dtTable["IM_Weight"].ToString();
                    oParameter.Courier__IM_Courier = dtTable["IM_Courier"].ToString();
                    oParameter.Insurance__IM_Insurance = dtTable["IM_Insurance"].ToString();
                    oParameter.Rno__IM_RNo = dtTable["IM_Rno"].ToString();
                    oParameter.Remarks1__IM_Remarks1 = dtTable["IM_Remarks1"].ToString();
                    oParameter.Remarks2__IM_Remarks2 = dtTable["IM_Remarks2"].ToString();
                    oParameter.Remarks3__IM_Remarks3 = dtTable["IM_Remarks3"].ToString();
                    oParameter.Note1__IM_Note1 = dtTable["IM_Note1"].ToString();
                    oParameter.Note2__IM_Note2 = dtTable["IM_Note2"].ToString();
                    oParameter.Note3__IM_Note3 = dtTable["IM_Note3"].ToString();
                    oParameter.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtTable["IM_TotalAmt01"].ToString());
                    oParameter.Tax01Desc__IM_Tax01Desc = dtTable["IM_Tax01Desc"].ToString();
                    oParameter.Tax01Perc__IM_Tax01Perc = dtTable["IM_Tax01Perc"].ToString();
                    oParameter.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtTable["IM_Tax01Amt"].ToString());
                    oParameter.Tax02Desc__IM_Tax02Desc = dtTable["IM_Tax02Desc"].ToString();
                    oParameter.Tax02Perc__IM_Tax02Perc = dtTable["IM_Tax02Perc"].ToString();
                    oParameter.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtTable["IM_Tax02Amt"].ToString());
                    oParameter.Tax03Des__IM_Tax03Desc = dtTable["IM_Tax03Desc"].ToString();
                    oParameter.Tax03Perc__IM_Tax03Perc = dtTable["IM_Tax03Perc"].ToString();
                    oParameter.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtTable["IM_Tax03Amt"].ToString());
                    oParameter.Tax04Desc__IM_Tax04Desc = dtTable["IM_Tax04Desc"].ToString();
                    oParameter.Tax04Perc__IM_Tax04Perc = dtTable["IM_Tax04Perc"].ToString();
                    oParameter.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtTable["IM_Tax04Amt"].ToString());
                    oParameter.Tax05Desc__IM_Tax05Desc = dtTable["IM_Tax05Desc"].ToString();
                    oParameter.Tax05Perc__IM_Tax05Perc = dtTable["IM_Tax05Perc"].ToString();
                    oParameter.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtTable["IM_Tax05Amt"].ToString());
                    oParameter.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtTable["IM_TotalAmt03"].ToString());
                    oParameter.tax06Desc__IM_Tax06Desc = dtTable["IM_Tax06Desc"].ToString();
                    oParameter.Tax06Perc__IM_Tax06Perc = dtTable["IM_Tax06Perc"].ToString();
                    oParameter.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtTable["IM_Tax06Amt"].ToString());
                    oParameter.tax07Desc__IM_Tax07Desc = dtTable["IM_Tax07Desc"].ToString();
                    oParameter.Tax07Perc__IM_Tax07Perc = dtTable["IM_Tax07Perc"].ToString();
                    oParameter.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtTable["IM_Tax07Amt"].ToString());
                    oParameter.tax08Desc__IM_Tax08Desc = dtTable["IM_Tax08Desc"].ToString();
                    oParameter.Tax08Perc__IM_Tax08Perc = dtTable["IM_Tax08Perc"].ToString();
                    oParameter.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtTable["IM_Tax08Amt"].ToString());
                    oParameter.tax09Desc__IM_Tax09Desc = dtTable["IM_Tax09Desc"].ToString();
                    oParameter.Tax09Perc__IM_Tax09Perc = dtTable["IM_Tax09Perc"].ToString();
                    oParameter.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtTable["IM_Tax09Amt"].ToString());
                    oParameter.tax10Desc__IM_Tax10Desc = dtTable["IM_Tax10Desc"].ToString();
                    oParameter.Tax10Perc__IM_Tax10Perc = dtTable["IM_Tax10Perc"].ToString();
                    oParameter.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtTable["IM_Tax10Amt"].ToString());
                    oParameter.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtTable["IM_TotalAmt05"].ToString());
                    oParameter.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtTable["IM_TotalAmt06"].ToString());
                    oParameter.RoundOff__IM_RndOff = Convert.ToDouble(dtTable["IM_RndOff"].ToString());
                    oParameter.BillAmt__IM_BillAmt = Convert.ToDouble(dtTable["IM_BillAmt"].ToString());
                    oParameter.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dtTable["IM_Chrg1Amt"].ToString());
                    oParameter.RefId__IM_RefId = Convert.ToInt64(dtTable["IM_RefId"].ToString());
                    oParameter.AddInStock__IM_AddInStock = dtTable["IM_AddInStock"].ToString();
                    oParameter.VoucherId__IM_VoucherId = Convert.ToInt64(dtTable["IM_VoucherId"].ToString());
                    oParameter.PymtDays__IM_PymtDays = Convert.ToInt32(dtTable["IM_PymtDays"].ToString());
                    oParameter.PaymentRemarks__IM_PaymentRemarks = dtTable["IM_PaymentRemarks"].ToString();
                    oParameter.ChallanId__IM_ChallanIds = dtTable["IM_ChallanIds"].ToString();
                    oParameter.Paid__IM_Paid = dtTable["IM_Paid"].ToString();
                    oParameter.Cleared__IM_Cleared = dtTable["IM_Cleared"].ToString();
                    // RcvdPcs is NULL when no row has IM_RefId equal to Id. RcvdQty then keeps its
                    // default instead of being set to 0 explicitly.
                    if (!(dtTable["RcvdPcs"] == null) && dtTable["RcvdPcs"].ToString() != "")
                    {
                        oParameter.RcvdQty = Convert.ToDouble(dtTable["RcvdPcs"].ToString());
                    }
                }
                dtTable.Close();

                return oParameter;
            }
            catch (Exception exc)
            {
                // The message has the form "Err ~ <runtime type> ~  <method>()  :   <message>
                // Source : <source>". The same text goes to a message box and to the exception
                // log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Saves a Jobwork according to SaveFlag. "New" assigns the machine, record and entry ids
        /// and writes the master row, then each line. "Edit" rewrites the master row, then deletes
        /// and reinserts every line. Any other flag skips both branches and returns 0, but the two
        /// cleared-flag updates still run. The result is the last save's value, with 1 mapped to
        /// the entry Id.
        /// </summary>
        public long SaveToJobInP1_BELSAREX(BaseInvoice ObjInvoice)       //Use Fot Both Offline Online
        {

            try
            {
                AmiData oAmiData = new AmiData();
                List<Item> lstItem = new List<Item>();
                long lngId = 0;


                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // GetRecId must run before GetId, because GetId takes the record id as an
                    // input. The resulting Id is kept in InvoiceId and is also used for every
                    // line.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = System.Convert.ToInt64(InvoiceId);
                    // The amount in words is derived from BillAmt before the save, so it is stored
                    // with the master row.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(System.Convert.ToDouble(ObjInvoice.BillAmt__IM_BillAmt), "");

                    oAmiData = ObjInvoice;
                    lngId = ObjAmiDL.Save(oAmiData);
                    // A save result of 1 is replaced by the new entry's Id, so on success the
                    // caller gets the Id. Results of 0 or below are kept and skip the line saves.
                    if (lngId == 1)
                    {
                        lngId = System.Convert.ToInt64(InvoiceId);
                    }

                    if (lngId > 0)
                    {
                        // If ObjInvoice is not a Jobwork, the cast gives null. Reading
                        // InvoiceItemDetail.Count then throws, and the catch returns 0 after the
                        // master row has already been saved.
                        Jobwork invdoubleData = ObjInvoice as Jobwork;
                        for (int cnt = 0; cnt < invdoubleData.InvoiceItemDetail.Count; cnt++)
                        {

                            // Each line is tied to the master row through IT_Id and marked "New",
                            // so its save inserts a row.
                            invdoubleData.InvoiceItemDetail[cnt].Id__IT_Id = InvoiceId;
                            invdoubleData.InvoiceItemDetail[cnt].SaveFlag = "New";

                            Item itm = new Item();
                            // Item id and sale rate are gathered per line into lstItem. The method
                            // reads nothing back from that list.
                            itm.Id__IM_ItemId = System.Convert.ToInt64(invdoubleData.InvoiceItemDetail[cnt].ItemId__IT_ItemId);
                            itm.SaleRate1__IM_SRate1 = invdoubleData.InvoiceItemDetail[cnt].Rate__IT_Rate;
                            lstItem.Add(itm);

                            oAmiData = invdoubleData.InvoiceItemDetail[cnt];
                            // lngId is overwritten by each line save. A failed line stops the loop,
                            // so that failure is the value returned.
                            lngId = ObjAmiDL.Save(oAmiData);
                            if (lngId == 1)
                            {
                                // The same 1-to-Id mapping as for the master row, so a run in
                                // which every line saves ends with lngId holding InvoiceId.
                                lngId = System.Convert.ToInt64(InvoiceId);
                            }
                            if (lngId <= 0)
                            {
                                break;
                            }

                        }
                    }

                    // A missing setting reads as "T", so stock is posted to Stock_Master unless
                    // the company file turns it off. The temp stock save below runs either way
                    // once the entry is saved.
                    string StkSaveFlage = INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "StockSaveFlag", "T");
                    if (lngId > 0 && StkSaveFlage.ToString() == "T")
                    {
                        Save_JonInToStockMasterP1(ref  ObjInvoice, "New");     //Save to Stock_Master  --Use in Offline  to set Amount
                    }
                    if (lngId > 0)
                    {
                        Save_JonInToStockMaste_Temp(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // The Edit path keeps the existing Id__IM_Id. Only the amount in words is
                    // refreshed before the master row is saved.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(System.Convert.ToDouble(ObjInvoice.BillAmt__IM_BillAmt), "");

                    Jobwork invdoubleData = ObjInvoice as Jobwork;
                    oAmiData = ObjInvoice;
                    lngId = ObjAmiDL.Save(oAmiData);

                    if (lngId == 1)
                    {
                        lngId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    cn = objCmp.ConnectForReader(0);

                    // Lines are replaced in full: every jobwork_transaction row with IT_Id equal
                    // to the entry's Id is deleted, then each current line is saved as "New".
                    // Unlike the New path, a failed line does not stop the loop, and lngId ends as
                    // the last line's result.
                    if (lngId > 0)
                    {
                        string DeleteQry = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand NewCmd = new MySqlCommand(DeleteQry, cn);
                        NewCmd.ExecuteNonQuery();

                        for (int nCnt = 0; nCnt < invdoubleData.InvoiceItemDetail.Count; nCnt++)
                        {
                            invdoubleData.InvoiceItemDetail[nCnt].SaveFlag = "New";
                            invdoubleData.InvoiceItemDetail[nCnt].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            oAmiData = invdoubleData.InvoiceItemDetail[nCnt];
                            lngId = ObjAmiDL.Save(oAmiData);
                            if (lngId == 1)
                            {
                                lngId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }

                        }
                    }

                    // In Edit, the stock check does not look at lngId. When the flag is "T", the
                    // stock rows for this Id and prefix are deleted and then posted again in "New"
                    // mode, since the old rows were removed first.
                    string StkSaveFlage = INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "StockSaveFlag", "T");
                    if (StkSaveFlage.ToString() == "T")
                    {
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        Save_JonInToStockMasterP1(ref  ObjInvoice, "New");     //Save to Stock_Master

                    }


                    // The temp stock save always runs on the Edit path, whatever the save results,
                    // and it receives "Edit" rather than "New".
                    Save_JonInToStockMaste_Temp(ref ObjInvoice, "Edit");

                }


                // Both updates run for New, Edit and any other SaveFlag, using the RefId of the
                // entry this one refers to. The master-level flag is set first, then the
                // line-level flags.
                update_JobOut_ClearP1_BELSAREX(ObjInvoice.RefId__IM_RefId);  //Challan

                update_JobTransaction_ClearP1_BELSAREX(ObjInvoice.RefId__IM_RefId);

                return lngId;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }


        }

        /// <summary>
        /// Sets IM_Cleared on master row RefId to 'T' when the summed IM_Chrg1Amt of all rows
        /// referring to it reaches that row's own IM_Chrg1Amt, and to 'F' otherwise. For example,
        /// 100 ordered with receipts of 60 and 40 gives 100 &gt;= 100, so 'T'; with only the
        /// receipt of 60 it gives 'F'.
        /// </summary>
        public void update_JobOut_ClearP1_BELSAREX(long RefId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                //mark cleared - Production out
                string SQRY = "";
                SQRY = "select * from jobwork_master where IM_Id =  " + RefId + " ";
                MySqlCommand NewCmd = new MySqlCommand(SQRY, cn);
                MySqlDataReader MyReader;
                double TotalPcs = 0;
                double OrdPcs = 0;
                MyReader = NewCmd.ExecuteReader();
                // If no row has IM_Id equal to RefId, OrdPcs stays 0. The comparison then gives
                // 'T', but the update matches no row.
                while (MyReader.Read())
                {
                    long stritemid = Convert.ToInt64(MyReader["IM_HasteId"].ToString());
                    // Only IM_Chrg1Amt is used in the comparison below. The IM_HasteId value read
                    // here is not used afterwards.
                    OrdPcs = Convert.ToDouble(MyReader["IM_Chrg1Amt"].ToString());
                }

                cn = objCmp.ConnectForReader(1);
                SQRY = "select sum(IM_Chrg1Amt) TotalPcs  from jobwork_master where IM_RefId =  " + RefId;
                MySqlCommand NewCmd1 = new MySqlCommand(SQRY, cn);
                MySqlDataReader MyReaderPcs;
                MyReaderPcs = NewCmd1.ExecuteReader();

                while (MyReaderPcs.Read())
                {
                    // SUM returns one row with NULL when nothing refers to RefId, so TotalPcs
                    // stays 0. An order with pieces above 0 is then marked 'F'.
                    if (!(MyReaderPcs["TotalPcs"] == null) && MyReaderPcs["TotalPcs"].ToString() != "")
                    {
                        TotalPcs = Convert.ToDouble(MyReaderPcs["TotalPcs"].ToString());
                    }


                }
                MyReaderPcs.Close();
                cn = objCmp.ConnectForReader(2);
                // The test is >= rather than equality, so receiving more than was sent out still
                // marks the row cleared.
                if (TotalPcs >= OrdPcs) //Jobworkin Toplam Recieve Girilirse Jobout`u Challan to Cleared Et
                {
                    SQRY = " Update  jobwork_master set IM_Cleared ='T' where IM_Id = " + RefId + " ";
                    MySqlCommand NewCmd2 = new MySqlCommand(SQRY, cn);
                    NewCmd2.ExecuteNonQuery();
                }
                else
                {
                    SQRY = " Update  jobwork_master set IM_Cleared ='F' where IM_Id = " + RefId + " ";
                    MySqlCommand NewCmd2 = new MySqlCommand(SQRY, cn);
                    NewCmd2.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates IT_Extra4 for each transaction line with IT_PTR above 0 whose IT_OrderId or
        /// IT_Id equals RefId. For each such line it sums IT_Mtrs over lines whose IT_OrderId is
        /// that line's IT_Id, whose IT_Ptr is its IT_SRNo and whose item is the same. It writes 'T'
        /// on an exact match with IT_PTR and 'F' otherwise.
        /// </summary>
        public void update_JobTransaction_ClearP1_BELSAREX(long RefId)
        {
            try
            {
                //set cleared jobwork transaction

                cn = objCmp.ConnectForReader(0);
                string SQRY = "";

                SQRY = " select * from jobwork_transaction  where  IT_PTR > 0 ";
                // Matching on either column lets one call cover lines that belong to RefId itself
                // and lines that point to RefId as their order.
                SQRY = SQRY + "   and  (  IT_OrderId = " + RefId + " or IT_Id = " + RefId + " )";
                //this is to update cleared of the order

                MySqlCommand NewCmd = new MySqlCommand(SQRY, cn);
                MySqlDataReader MyReader;
                MyReader = NewCmd.ExecuteReader();
                while (MyReader.Read())
                {
                    // These values are declared inside the loop, so each line's total starts from
                    // 0 and does not carry over from the previous line.
                    int rp = 0;
                    double rpsales = 0;
                    double ordmtrs = 0;
                    long stritemid = 0;
                    stritemid = Convert.ToInt64(MyReader["IT_ItemId"].ToString());
                    // IT_SRNo is the value later compared against IT_Ptr on the other lines.
                    // IT_PTR is the target quantity.
                    rp = Convert.ToInt32(MyReader["IT_SRNo"].ToString());
                    ordmtrs = Convert.ToDouble(MyReader["IT_PTR"].ToString());
                    string strRefId = MyReader["IT_Id"].ToString();

                    cn = objCmp.ConnectForReader(3);
                    // SUM with no GROUP BY always returns exactly one row, so the inner loop below
                    // runs once for each outer line.
                    string SQRYin = " select Sum(IT_Mtrs) TotalMtrs from jobwork_transaction where IT_OrderId =  " + strRefId
                                + " and IT_Ptr = " + rp + "  and IT_ItemId = " + stritemid;
                    MySqlCommand NewCminnergrn = new MySqlCommand(SQRYin, cn);
                    MySqlDataReader MyReadersaleA = NewCminnergrn.ExecuteReader();
                    while (MyReadersaleA.Read())
                    {
                        // When no lines match, the sum is NULL and rpsales stays 0. Since the
                        // outer query keeps only lines with IT_PTR above 0, that line is then set
                        // to 'F'.
                        if (!(MyReadersaleA["TotalMtrs"] == null) && MyReadersaleA["TotalMtrs"].ToString() != "")
                        {
                            rpsales = Convert.ToDouble(MyReadersaleA["TotalMtrs"].ToString());

                        }

                        // This is an exact double comparison, unlike the >= on the master row. For
                        // example, target 50 with receipts 30 and 20 gives 'T', while 30 and 25
                        // give 55 and therefore 'F'.
                        if (rpsales == ordmtrs)
                        {
                            cn = objCmp.ConnectForReader(1);
                            // The update matches on IT_Id, item and serial number, so every row
                            // that shares those three values gets the same flag.
                            SQRYin = "Update jobwork_transaction  set IT_Extra4 = 'T'  where IT_Id =  " + strRefId + "  and IT_ItemId  =" + stritemid
                                      + "  and IT_SrNo = " + rp;
                            MySqlCommand NewCminergrn = new MySqlCommand(SQRYin, cn);
                            NewCminergrn.ExecuteNonQuery();
                        }
                        else
                        {
                            cn = objCmp.ConnectForReader(1);
                            SQRYin = "Update jobwork_transaction  set IT_Extra4 = 'F'  where IT_Id =  " + strRefId + "  and IT_ItemId  =" + stritemid
                                      + "  and IT_SrNo = " + rp;
                            MySqlCommand NewCminergrn = new MySqlCommand(SQRYin, cn);
                            NewCminergrn.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

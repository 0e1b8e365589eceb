/*
 * Fills the rpt_invoice report table with purchase challan data for the Lornelio layouts, in two
 * shapes. Insert_Data_In_RptInvoiceForLornelio reads one row per transaction line of each chosen
 * note and passes each note's rows to SaveTo_rpt_invoice_Remarks. That method numbers the rows,
 * tags each with a page counter, saves them through ObjAmiDL, pads the last page with blank rows
 * and stamps the note with its last serial and remark count.
 * InsertData_InTo_RptInvoiceFORLornelioList writes one summary row per note instead, taking its
 * piece total from GetTotalQty. Every method reassigns the shared cn field from
 * objCmp.ConnectForReader before querying, and reports failures by showing and logging a message
 * rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using Weldano;
using MySql.Data.MySqlClient;


namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Copies each chosen purchase challan, one note at a time, into rpt_invoice for the
        /// "PurchaseChallanListLornelio" layout. Each note is padded on its own. Returns 0 on
        /// success and -1 after showing and logging an error. Notes already saved before a failure
        /// stay saved.
        /// </summary>
        public int Insert_Data_In_RptInvoiceForLornelio(List<long> strInvList, char WithAddress)
        {
            string qry;
            int i;
            try
            {
               
                // cn is the class's shared connection field; SaveTo_rpt_invoice_Remarks reassigns
                // it on every note, so each later command in this loop is built on whatever cn
                // then holds.
                cn = objCmp.ConnectForReader(0);

               
                // Each id gets its own query, list and save call, so the padding and the
                // IM_MaxSrNo stamp apply per note; an empty id list saves nothing and returns 0.
                for (i = 0; i < strInvList.Count; i++)
                {
                    // A fresh list per note, because SaveTo_rpt_invoice_Remarks numbers rows from
                    // 1 within the list it is given.
                    List<ABM6_Quote.Defination.rpt_invoice> lstRptInv = new List<ABM6_Quote.Defination.rpt_invoice>();
                    // Inner joins give one row per transaction line, but only where the customer's
                    // account_master and account_detail rows and the item row all exist; lines
                    // without them are not reported.
                    qry = "Select * from (SELECT  IM.*,IT.*,I.IM_ItemName itemname,  AM.AM_AccName CustName,  AD.AD_City City,  AD.AD_CSTNo  CSTNO,  AD.AD_TinNo  TINNO,  AD.AD_PrintingAddress printAddress";
                    qry += "   from purchasechallan_master IM,purchasechallan_transaction IT,account_master AM ,account_detail AD ,items I";
                    qry += "   where  IM.IM_Id = IT.IT_Id  and  IM.IM_CustId = AM.AM_AccId and  IM.IM_CustId = AD.AD_AccId and IT.IT_ItemId = I.IM_ItemId  ";
                    // The id is a long taken from the list, so the IN clause holds a single
                    // number, e.g. IN (1024).
                    qry += "   and  IM.IM_Id  in (" + strInvList[i] + ")";
                    // The left join keeps challans with no matching order; for those, OrderDate
                    // comes back NULL.
                    qry += "  )CT left join (select IM_OrderDate OrderDate,im_Id from order_master)OM ON  CT.IM_OrderId =   OM.IM_Id ";

                    MySqlCommand cmd = new MySqlCommand(qry, cn);

                    // MySQL allows only one open reader per connection, so this reader has to be
                    // closed before cn runs any other command.
                    MySqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        ABM6_Quote.Defination.rpt_invoice objRI = new ABM6_Quote.Defination.rpt_invoice();

                        objRI.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                        objRI.MacId__IM_MacId = oGlobal.MacId;
                        objRI.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                        objRI.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                        objRI.Type__IM_Type = dr["IM_Type"].ToString();

                        objRI.Prefix = dr["IM_PREFIX"].ToString();
                        string suffix = dr["IM_Suffix"].ToString();
                        objRI.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                        // The reader returns DBNull for SQL NULL, and DBNull's ToString is empty,
                        // so the empty-string test is what skips NULL dates and leaves the
                        // property at its default.
                        if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        {
                            objRI.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                        }

                        // Example: prefix PC, number 7 and suffix A give "PC- 7- A"; with an empty
                        // suffix the result is "PC- 7".
                        if (suffix != "")
                        {
                            objRI.InvoiceNumber__IM_InvoiceNo = objRI.Prefix + "- " + dr["IM_InvoiceNo"].ToString() + "- " + suffix;
                        }
                        else
                        {
                            objRI.InvoiceNumber__IM_InvoiceNo = objRI.Prefix + "- " + dr["IM_InvoiceNo"].ToString();
                        }


                        if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                        {
                            objRI.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                        }
                        objRI.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                        objRI.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                        // ChallanDate takes the linked order's date from the left-joined
                        // order_master, while LRDate below takes the challan's own IM_OrderDate.
                        if (dr["OrderDate"] != null & dr["OrderDate"].ToString() != "")
                        {
                            objRI.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["OrderDate"].ToString());
                        }
                        objRI.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                        if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                        {
                            objRI.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                        }

                        
                        objRI.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                        objRI.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                        objRI.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                        objRI.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();

                        objRI.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());

                        objRI.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                        objRI.CustomerName__IM_CustName = dr["CustName"].ToString();
                        objRI.City__IM_City = dr["City"].ToString();

                        objRI.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                        objRI.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());

                        objRI.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                        objRI.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());

                        objRI.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                        objRI.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());

                        objRI.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());

                        objRI.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                        objRI.From__IM_From = dr["IM_From"].ToString();
                        objRI.To__IM_To = dr["IM_To"].ToString();
                        objRI.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                        objRI.Freight__IM_Freight = dr["IM_Freight"].ToString();
                        objRI.Weight__IM_Weight = dr["IM_Weight"].ToString();
                        objRI.Courier__IM_Courier = dr["IM_Courier"].ToString();
                        objRI.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();

                        objRI.Rno__IM_RNo = dr["IM_Rno"].ToString();

                        objRI.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                        objRI.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                        objRI.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();

                        objRI.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                        objRI.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                        objRI.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                        objRI.PrintingAddress__IM_PrintingAddress = dr["printAddress"].ToString();
                        objRI.ItemName__IT_ItemName = dr["itemname"].ToString();

                        objRI.CSTNo__IM_CSTNo = dr["CSTNO"].ToString();
                        objRI.TinNo__IM_TinNo = dr["TINNO"].ToString();


                        // Rate and Pcs come from the transaction line, while BillAmt repeats the
                        // note total on every line of that note.
                        objRI.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                        objRI.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                        objRI.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                        objRI.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                        objRI.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                        objRI.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                        objRI.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();

                        // SubTotal is copied from the object's own PendingAmount, not from a
                        // column of the query.
                        objRI.SubTotal__IT_SubTotal = objRI.PendingAmount;

                        // Every row starts as an Original copy that carries the caller's
                        // WithAddress flag in Visible.
                        objRI.OriinalDuplicate__IM_OriginalDup = "Original";
                        objRI.Visible__IM_Visible = WithAddress;
                        objRI.SaveFlag = "New";

                        // The amount in words is built from the note's bill amount, so every line
                        // of a note carries the same text.
                        string strBillAmountInWords = Weldano.AmiGridView.CurrencyToWord(objRI.BillAmt__IM_BillAmt, "") + " Only ";
                        objRI.BillAmountInWords__IM_BillAountInWords = strBillAmountInWords;
                        
                        lstRptInv.Add(objRI);
                       
                    }

                    
                        // Closing the reader here, before the save, frees the connection for the
                        // commands that SaveTo_rpt_invoice_Remarks runs.
                        dr.Close();

                    // This section name is not Invoice, Challan, Transport or Packing Slip, so
                    // page size comes from its own INI MaxCounter key (19 if absent) and
                    // InvoiceType becomes the section name itself. Errors inside are caught there,
                    // so the loop goes on to the next note.
                    SaveTo_rpt_invoice_Remarks(lstRptInv, "PurchaseChallanListLornelio");

                }
                
                // A failure caught inside SaveTo_rpt_invoice_Remarks still leads here, because it
                // is not rethrown.
                return 0;
            }
            catch (Exception er)
            {
                // The message holds the runtime class name, this method's name, the exception
                // message and its source; it is shown in a dialog and then written to the
                // exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                 oGlobal.objLog.WriteExceptionLog(LogMessage);

                return -1;
            }

        }

        /// <summary>
        /// Saves one note's rows into rpt_invoice and pads its last page with blank rows. The steps
        /// run in order: pick the page size, count remark lines, save data rows while tracking the
        /// page, pad, then stamp the note's rows with the final serial and remark count. The
        /// closing update keys on the last row's IM_Id, so the list is expected to hold one note.
        /// </summary>
        public void SaveTo_rpt_invoice_Remarks(List<ABM6_Quote.Defination.rpt_invoice> lstRptInv, string SectionType)
        {
            try
            {
                LorraTor.AmiData objAmiData = new LorraTor.AmiData();

                int lastid = 0;
                int MaxRecord = 0;
                int drctr = 0;
                int DBFactor = 0;
                int Counter = 0;
                int Flag = 0;

                ABM6_Quote.Defination.rpt_invoice objRI = new ABM6_Quote.Defination.rpt_invoice();
                string maxDetails;

                // Named sections read page size through Read_MaxCounter_ForReport, with Transport
                // and Packing Slip sharing the ChallanList setting.
                if (SectionType.ToString() == "Invoice")
                {
                    MaxRecord = Read_MaxCounter_ForReport("SalesInvoiceList");
                }
                else if (SectionType.ToString() == "Challan")
                {
                    MaxRecord = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Transport")
                {
                    MaxRecord = Read_MaxCounter_ForReport("ChallanList");
                }
                else if (SectionType.ToString() == "Packing Slip")
                {
                    MaxRecord = Read_MaxCounter_ForReport("ChallanList");
                }
                else
                {
                    // Any other section reads MaxCounter from its own INI section, defaulting to
                    // 19 rows per page; a non-numeric value makes Convert.ToInt32 throw into the
                    // catch.
                    maxDetails = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounter", "19");
                    MaxRecord = Convert.ToInt32(maxDetails.ToString());
                }

                int i;
                // Counter ends as the number of rows whose line Remark1 is non-empty; it is stored
                // later in IT_Flag.
                for (i = Counter = 0; i < lstRptInv.Count; i++)
                {
                    if (lstRptInv[i].Remark1__IT_Remark1.ToString().Length > 0)
                    {
                        Counter++;
                    }
                }

                // If any line has a remark, page size switches to this section's MaxCounterR key
                // (default 7), overriding whichever value was chosen above.
                if (Counter > 0)
                {
                    maxDetails = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, SectionType, "MaxCounterR", "7");
                    MaxRecord = Convert.ToInt32(maxDetails.ToString());
                }

                // drctr keeps the page size fixed, because MaxRecord is reused below to hold the
                // number of blank rows to add.
                drctr = MaxRecord;
                DBFactor = 1;
                Flag = 0;

                for (i = 0; i < lstRptInv.Count; i++)
                {
                    // Challan and Packing Slip get fixed printed titles; any other section name is
                    // written as the title unchanged.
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

                    // SrNo runs from 1 to Count across all pages of the note.
                    lstRptInv[i].SrNo__IT_SrNo = i + 1;

                    lstRptInv[i].DBFactor__IM_DFactor = DBFactor;
                    lstRptInv[i].SaveFlag = "New";
                    // After the loop, objRI points at the last data row, and both the padding and
                    // the closing update use it.
                    objRI = lstRptInv[i];

                    objAmiData = lstRptInv[i];
                    lastid = ObjAmiDL.Save(objAmiData);

                    // DBFactor is the page counter stored on each row. With drctr = 19, (i + 1) /
                    // DBFactor first equals 19 at i = 18, so rows 1 to 19 get 1. Then 38 / 2 = 19
                    // at i = 37, so rows 20 to 38 get 2, and 57 / 3 follows at i = 56. The
                    // increment comes after the save, so the row that fills a page keeps that
                    // page's number.
                    if (((i + 1) / DBFactor) == drctr)
                    {
                        DBFactor++;
                    }
                }

                // Here i equals lstRptInv.Count, since the loop has ended. When the list fills one
                // or more pages exactly, MaxRecord becomes MaxRecord - (Count + 1), which is -1 for
                // Count = 19, so no blank rows follow.
                if (i == MaxRecord || (i > 0 && i % drctr == 0))
                {
                    MaxRecord = MaxRecord - (i + 1);
                }
                else
                {
                    // Partial last page: Count = 5 with drctr = 19 gives Flag = 6 and MaxRecord =
                    // 13 blank rows; Count = 20 gives Flag = 2 and 17 blank rows.
                    Flag = (i + 1) % drctr;
                    if (Flag > 0)
                    {
                        MaxRecord = MaxRecord - Flag;
                    }
                }

                // Blank rows are built from the last data row after Clear_Print_Transaction and
                // numbered on from Count + 1, so for Count = 5 and drctr = 19 they take serials 6
                // to 18.
                if (Flag > 0)
                {
                    Flag = 1;
                    for (; Flag <= MaxRecord; Flag++)
                    {
                        i++;
                        Clear_Print_Transaction(ref objRI);
                        objRI.SrNo__IT_SrNo = i;
                        objRI.Visible__IM_Visible = 'Y';
                        objRI.SaveFlag = "New";
                        objAmiData = objRI;
                        lastid = ObjAmiDL.Save(objAmiData);
                    }
                }
                else
                {
                    if (Flag == 0 && i + 1 < drctr)
                    {
                        for (Flag = 1; Flag <= MaxRecord; Flag++)
                        {
                            i++;
                            Clear_Print_Transaction(ref objRI);
                            objRI.SrNo__IT_SrNo = i;
                            objRI.Visible__IM_Visible = 'Y';
                            objRI.SaveFlag = "New";
                            objAmiData = objRI;
                            lastid = ObjAmiDL.Save(objAmiData);
                        }
                    }
                }

                int Flag2 = 0;
                // Flag2 is the highest serial written, blank rows included, e.g. 18 for Count = 5
                // and drctr = 19.
                Flag2 = i;
                cn = objCmp.ConnectForReader(0);
                // Every rpt_invoice row with this note's IM_Id receives the last serial number and
                // the count of remark lines.
                MySqlCommand maxcom = new MySqlCommand("Update rpt_invoice Set IM_MaxSrNo=" + Flag2 + ", IT_Flag = " + Counter + " where IM_Id=" + objRI.Id__IM_Id + "", cn);
                maxcom.ExecuteNonQuery();

            }
            catch (Exception er)
            {
                // The error is shown and logged but not rethrown, so the caller sees no failure
                // and carries on.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                 oGlobal.objLog.WriteExceptionLog(LogMessage);
                
            }
        }

        /// <summary>
        /// Writes one summary row per purchase challan named in strInvList, a comma-separated id
        /// string, straight to rpt_invoice with no paging or blank rows. dt1, dt2, Month and PeroId
        /// decide the period text on each row. Returns 0, or -1 after showing and logging an error;
        /// rows saved before the error stay saved.
        /// </summary>
        public int InsertData_InTo_RptInvoiceFORLornelioList(string strInvList, DateTime dt1, DateTime dt2, string Month, string PeroId, char WithAddress)
        {
            string qry;
            
            try
            {
                cn = objCmp.ConnectForReader(0);

                // Each id becomes its own parameter: "12, 15" gives "@id0,@id1", bound to "12" and
                // "15" after trimming. An empty string still yields one parameter with an empty
                // value.
                string[] idList = strInvList.Split(',');
                string idParams = "";
                for (int k = 0; k < idList.Length; k++)
                {
                    idParams += (k > 0 ? "," : "") + "@id" + k;
                }

                qry = "";

                // Inner joins drop any note whose agent, customer or customer detail row is
                // missing; only the order join is optional.
                qry = " SELECT * FROM  ";
                qry += "( select   OM.*, A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City  ";
                qry += " from purchasechallan_master OM , account_master C,  account_master A,account_detail P   where  ";
                qry += " OM.IM_AgentId = A.Am_AccId and P.AD_AccId =   OM.IM_CustId    ";
                qry += " and   OM.IM_CustId = C.AM_AccId       and   ";
                qry = qry + " OM.IM_Id in (" + idParams + ") ) A LEFT JOIN  ";
                qry += " (SELECT IM_Prefix PREFIX,IM_suffix SUFFIX,IM_InvoiceNo INVNO, IM_ID  ";
                qry += " FROM order_master )B ON  ";
                qry += " A.IM_OrderId = B.IM_Id ";


                MySqlCommand cmd = new MySqlCommand(qry, cn);
                for (int k = 0; k < idList.Length; k++)
                {
                    cmd.Parameters.AddWithValue("@id" + k, idList[k].Trim());
                }
                // This reader stays open while GetTotalQty runs for each row, and GetTotalQty
                // queries through ConnectForReader(1) rather than 0.
                MySqlDataReader dr = cmd.ExecuteReader();


                while (dr.Read())
                {
                    string suffix, prefix, suffix1;
                    ABM6_Quote.Defination.rpt_invoice objRI = new ABM6_Quote.Defination.rpt_invoice();

                    objRI.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objRI.MacId__IM_MacId = oGlobal.MacId;
                    objRI.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objRI.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objRI.Type__IM_Type = dr["IM_Type"].ToString();

                    objRI.Prefix = dr["IM_Prefix"].ToString();
                    suffix = dr["IM_Suffix"].ToString();
                    objRI.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objRI.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    if (suffix != "")
                    {
                        // Example: prefix PC, number 7 and suffix A give "PC - 7- A", which is
                        // spaced differently from the per-line method above.
                        objRI.InvoiceNumber__IM_InvoiceNo = objRI.Prefix + " - " + dr["IM_InvoiceNo"].ToString() + "- " + suffix;
                    }
                    else
                    {
                        objRI.InvoiceNumber__IM_InvoiceNo = objRI.Prefix + " - " + dr["IM_InvoiceNo"].ToString();
                    }
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objRI.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objRI.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        objRI.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }

                    prefix = "";
                    suffix1 = "";

                    // PREFIX, SUFFIX and INVNO are NULL when no order matched, and ToString turns
                    // them into empty strings.
                    if (dr["PREFIX"] != null && dr["PREFIX"].ToString() != "")
                    {
                        prefix = dr["PREFIX"].ToString();

                    }
                    if (dr["SUFFIX"] != null && dr["SUFFIX"].ToString() != "")
                    {
                        suffix1 = dr["SUFFIX"].ToString();
                    }
                    if (dr["INVNO"] != null && dr["INVNO"].ToString() != "")
                    {
                        // ChallanNo is set only when an order matched: PO, 42 and A give "PO-42A",
                        // and with no prefix the result is "-42".
                        objRI.ChallanNo__IM_ChallanNo = prefix + "-" + dr["INVNO"].ToString() + suffix1;
                    }

                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objRI.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objRI.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objRI.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    objRI.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objRI.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objRI.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objRI.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();

                    objRI.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());

                    objRI.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    objRI.CustomerName__IM_CustName = dr["CustName"].ToString();
                    objRI.City__IM_City = dr["City"].ToString();

                    objRI.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objRI.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objRI.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objRI.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());

                    objRI.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objRI.AgentName__IM_AgentName = dr["AgentName"].ToString();

                    objRI.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());

                    objRI.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objRI.TransportName__IM_Transport = dr["IM_Transport"].ToString();

                    objRI.From__IM_From = dr["IM_From"].ToString();
                    objRI.To__IM_To = dr["IM_To"].ToString();
                    objRI.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objRI.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objRI.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objRI.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objRI.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objRI.Rno__IM_RNo = dr["IM_Rno"].ToString();

                    objRI.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objRI.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objRI.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();

                    objRI.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objRI.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objRI.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // Pieces are the sum over all transaction lines of the note, taken from a
                    // separate query.
                    objRI.Pcs__IT_Pcs = GetTotalQty(objRI.Id__IM_Id);

                    objRI.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    objRI.SubTotal__IT_SubTotal = objRI.PendingAmount;

                    // MONTHWISE rows show the chosen month in Extra3, or both years joined by " -
                    // " for the all-months entry. Any other PeroId overwrites From and To with the
                    // period dates in the current culture's short date format.
                    if (PeroId == "MONTHWISE")
                    {
                        if (Month == "-------All-------")
                            objRI.Extra3__IT_Extra3 = dt1.Year.ToString() + " - " + dt2.Year.ToString();
                        else
                            objRI.Extra3__IT_Extra3 = Month;
                    }
                    else
                    {
                        objRI.From__IM_From = dt1.ToShortDateString();
                        objRI.To__IM_To = dt2.ToShortDateString();
                    }

                    
                    objRI.OriinalDuplicate__IM_OriginalDup = "Original";
                    objRI.Visible__IM_Visible = WithAddress;
                    objRI.SaveFlag = "New";

                    long lastid;

                    lastid = 0;
                    LorraTor.AmiData objAmiData = new LorraTor.AmiData();

                    objAmiData = objRI;

                    // Each row is saved as soon as it is read, so rows written before a failure
                    // stay in rpt_invoice.
                    lastid = Convert.ToInt64(ObjAmiDL.Save(objAmiData));

                }


                // The reader is closed only on the success path, after the last row.
                dr.Close();
                return 0;

            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return -1;
            }

        }
        /// <summary>
        /// Returns the sum of IT_Pcs over all lines of purchase challan Id. It returns 0 when the
        /// note has no lines, and 0 after showing and logging an error.
        /// </summary>
        public double GetTotalQty(long Id)
        {
            try
            {
                // Asks for connection index 1 while the caller's reader from index 0 is still
                // open; this also leaves cn set to this connection.
                cn = objCmp.ConnectForReader(1);

                string qry = "select  sum(IT_PCs) TotalQty from purchasechallan_transaction  where IT_Id = " + Id;


                MySqlCommand cmd = new MySqlCommand(qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                double total = 0;
                // SUM always returns one row; with no matching lines its value is NULL, which
                // reads as an empty string, so total stays 0.
                if (dr.HasRows)
                {
                    dr.Read();

                    if (dr["TotalQty"].ToString() != "")
                        total = Convert.ToDouble(dr["TotalQty"].ToString());

                }
                dr.Close();

                return total;

            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failed query counts as zero pieces, so the caller still saves its row.
                return 0;
            }
        }

     
    }

    
}

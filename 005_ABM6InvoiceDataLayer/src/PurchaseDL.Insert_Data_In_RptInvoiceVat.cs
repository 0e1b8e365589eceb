/*
 * Copies the chosen purchase invoice headers into report rows. The method turns a comma-separated
 * id list into numeric ids and reads the matching purchase_master rows, joined with tax type,
 * invoice type, several account names and the customer city. For each row it fills a fresh
 * rpt_invoice, adds received and pending amounts from Read_TotalReceived_AmountBy_InvoiceId, and
 * saves it through ObjAmiDL.Save. It uses the shared fields cn, objCmp, oGlobal, ObjAmiDL and
 * LogMessage, and returns 0 on success or -1 after any exception has been shown and logged.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

using MySql.Data.MySqlClient;


using LorraTor;


using ABM6_reference;
using ABM6_reference.Defination;

using ABM6_Item.Defination;
using ABM6_Item.DataLayer;

using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;



using ABM6_Invoice.Defination;
using ABM6_Quote.Defination;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region ======================= Rpt Insert Part =======================

        /// <summary>
        /// Returns 0 once the loop ends, however many rows were read, including none; any exception
        /// in parsing, querying or saving gives -1 instead.
        /// </summary>
        public int Insert_Data_In_RptInvoiceVat(string strInvList)
        {
            MySqlDataReader odt = null;
            try
            {
                rpt_invoice ObjData = new rpt_invoice();

                cn = objCmp.ConnectForReader(0);

                List<string> invIds = new List<string>();
                // A null list becomes "", whose single empty token fails TryParse. Each token has
                // spaces and single quotes trimmed, so "'12', 15,abc" yields "12" and "15", while
                // "abc" is dropped.
                foreach (string strId in (strInvList ?? "").Split(','))
                {
                    long lngId;
                    if (long.TryParse(strId.Trim(' ', '\''), out lngId))
                    {
                        // Re-formatting the parsed value makes the IN list hold only digits, signs
                        // and commas, and normalises tokens such as "007" to "7".
                        invIds.Add(lngId.ToString());
                    }
                }

                string strSQL = "";

                strSQL = "";
                // These are inner joins, so an invoice is read only if its tax type, invoice type
                // and every referenced account id exist. A customer with several account_detail
                // rows produces that invoice once per detail row, and each one is saved.
                strSQL = "select  IM.*,TT.z_taxtype TaxType,IT.Z_InvType InvType, AM.AM_AccName CustName , AM1.AM_AccName SalesAccName,  AM2.AM_AccName AgentName, AM3.AM_AccName Tax1AccName, AM4.AM_AccName Tax2AccName, AM5.AM_AccName partyName, AM6.AM_AccName SubAgentName, AM7.AM_AccName HasteName, AD.AD_City City  ";
                strSQL += " from  purchase_master IM ,z_taxtype TT,z_invoicetype IT,account_master AM , account_master AM1 ,  account_detail AD , account_master AM2, account_master AM3, account_master AM4,account_master AM5, account_master AM6, account_master AM7";
                strSQL += " where  IM.IM_TaxTypeId=TT.Z_Id and  IM.IM_InvoiceTypeId=IT.Z_Id and  IM.IM_CustId = AM.AM_AccId ";
                strSQL += " and  IM.IM_SalesAccId = AM1.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId  and  IM.IM_CustId = AD.AD_AccId ";
                strSQL += " and  IM.IM_Tax1AccId = AM3.AM_AccId and  IM.IM_Tax2AccId = AM4.AM_AccId  ";
                strSQL += " and  IM.IM_CpartyId = AM5.AM_AccId and  IM.IM_SubAgentId = AM6.AM_AccId and  IM.IM_HasteId = AM7.AM_AccId ";
                strSQL = strSQL + " and IM.IM_Id in (" + string.Join(",", invIds) + ")";



                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                odt = cmd.ExecuteReader();

                while (odt.Read())
                {
                    // A fresh ObjData is used for every row, so fields set only inside an if block
                    // (dates, tax type, invoice type, tax accounts) stay at their defaults when the
                    // current row's column is empty.
                    ObjData = new rpt_invoice();
                    // Unguarded conversions like this throw FormatException when the column is
                    // NULL, because a NULL value's ToString() is "". That sends control to the
                    // catch block, and rows saved earlier in the loop stay saved.
                    ObjData.Id__IM_Id = Convert.ToInt64(odt["IM_Id"].ToString());
                    // The machine id comes from the current session in oGlobal, not from the
                    // purchase row.
                    ObjData.MacId__IM_MacId = oGlobal.MacId;
                    ObjData.RecordId__IM_RecId = Convert.ToInt32(odt["IM_RecId"].ToString());
                    ObjData.UserId__IM_UserId = Convert.ToInt32(odt["IM_UserId"].ToString());
                    ObjData.Type__IM_Type = odt["IM_Type"].ToString();
                    ObjData.InvNo__IM_InvNo = Convert.ToInt32(odt["IM_InvNo"].ToString());

                    // The empty-string test is what skips NULL dates, since a NULL column prints
                    // as "" rather than being null.
                    if (odt["IM_Date"] != null && odt["IM_Date"].ToString() != "")
                    {
                        ObjData.Date__IM_Date = Convert.ToDateTime(odt["IM_Date"].ToString());
                    }
                    ObjData.InvoiceNumber__IM_InvoiceNo = odt["IM_InvoiceNo"].ToString();
                    if (odt["IM_TaxTypeId"] != null && odt["IM_TaxTypeId"].ToString() != "")
                    {
                        ObjData.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(odt["IM_TaxTypeId"].ToString());
                        // TaxType and InvType are aliases from the select list, so they are read
                        // only when their id column is present.
                        ObjData.TaxTypeName__IM_TaxTypeName = odt["TaxType"].ToString();
                    }
                    if (odt["IM_InvoiceTypeId"] != null && odt["IM_InvoiceTypeId"].ToString() != "")
                    {
                        ObjData.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(odt["IM_InvoiceTypeId"].ToString());
                        ObjData.InvoiceTypeName__IM_InvoiceTypeName = odt["InvType"].ToString();
                    }
                    if (odt["IM_EntryDate"] != null && odt["IM_EntryDate"].ToString() != "")
                    {
                        ObjData.EntryDate__IM_EntryDate = Convert.ToDateTime(odt["IM_EntryDate"].ToString());
                    }
                    ObjData.OrderNo__IM_OrderNo = odt["IM_OrderNo"].ToString();
                    if (odt["IM_OrderDate"] != null && odt["IM_OrderDate"].ToString() != "")
                    {
                        ObjData.OrderDate__IM_OrderDate = Convert.ToDateTime(odt["IM_OrderDate"].ToString());
                    }
                    ObjData.ChallanNo__IM_ChallanNo = odt["IM_ChallanNo"].ToString();
                    if (odt["IM_ChallanDate"] != null && odt["IM_ChallanDate"].ToString() != "")
                    {
                        ObjData.ChallanDate__IM_ChallanDate = Convert.ToDateTime(odt["IM_ChallanDate"].ToString());
                    }
                    ObjData.LRNo__IM_LRNo = odt["IM_LRNo"].ToString();
                    if (odt["IM_LRDate"] != null && odt["IM_LRDate"].ToString() != "")
                    {
                        ObjData.LRDate__IM_LRDate = Convert.ToDateTime(odt["IM_LRDate"].ToString());
                    }
                    ObjData.CustRefNo__IM_CustRefNo = odt["IM_CustRefNo"].ToString();
                    ObjData.OtherRef__IM_OtherRef = odt["IM_OtherRef"].ToString();
                    ObjData.BaleNo__IM_BaleNo = odt["IM_BaleNo"].ToString();
                       
                    ObjData.CashCredit__IM_CashCredit = odt["IM_CashCredit"].ToString();
                    ObjData.PartyId__IM_CPartyId = Convert.ToInt32(odt["IM_CPartyId"].ToString());
                    ObjData.PartyName__IM_CPartyName = odt["PartyName"].ToString();
                    ObjData.CustomerId__IM_CustId = Convert.ToInt32(odt["IM_CustId"].ToString());
                    ObjData.CustomerName__IM_CustName = odt["CustName"].ToString();
                    ObjData.City__IM_City = odt["City"].ToString();
                    ObjData.SuppPartyId__IM_SPartyId = Convert.ToInt32(odt["IM_SPartyId"].ToString());
                    ObjData.SuppId__IM_SuppId = Convert.ToInt32(odt["IM_SuppId"].ToString());
                    ObjData.SalesAccId__IM_SalesAccId = Convert.ToInt32(odt["IM_SalesAccId"].ToString());
                    ObjData.SalesAccName__IM_SalesAccName = odt["SalesAccName"].ToString();
                    // A NULL tax account id leaves both the id and the name at their defaults, so
                    // the other fields can still be filled.
                    if (odt["IM_Tax1AccId"] != null && odt["IM_Tax1AccId"].ToString() != "")
                    {
                        ObjData.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(odt["IM_Tax1AccId"].ToString());
                        ObjData.Tax1AccName__IM_Tax1AccName = odt["Tax1AccName"].ToString();
                    }
                    if (odt["IM_Tax2AccId"] != null && odt["IM_Tax2AccId"].ToString() != "")
                    {
                        ObjData.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(odt["IM_Tax2AccId"].ToString());
                        ObjData.Tax2AccName__IM_Tax2AccName = odt["Tax2AccName"].ToString();
                    }

                    ObjData.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(odt["IM_SalesDrAccId"].ToString());
                    ObjData.AgentId__IM_AgentId = Convert.ToInt32(odt["IM_AgentId"].ToString());
                    ObjData.AgentName__IM_AgentName = odt["AgentName"].ToString();
                    ObjData.SubAgentId__IM_SubAgentId = Convert.ToInt32(odt["IM_SubAgentId"].ToString());
                    ObjData.SubAgentName__IM_SubAgentName = odt["SubAgentName"].ToString();
                    ObjData.HasteId__IM_HasteId = Convert.ToInt32(odt["IM_HasteId"].ToString());
                    ObjData.HasteName__IM_HasteName = odt["HasteName"].ToString();
                    ObjData.TransportName__IM_Transport = odt["IM_Transport"].ToString();
                    ObjData.Remarks1__IM_Remarks1 = odt["IM_Remarks1"].ToString();
                    ObjData.Remarks2__IM_Remarks2 = odt["IM_Remarks2"].ToString();
                    ObjData.Remarks3__IM_Remarks3 = odt["IM_Remarks3"].ToString();
                    ObjData.Note1__IM_Note1 = odt["IM_Note1"].ToString();
                    ObjData.Note2__IM_Note2 = odt["IM_Note2"].ToString();
                    ObjData.Note3__IM_Note3 = odt["IM_Note3"].ToString();
                    // A NULL bill amount throws here as well, for the same reason as the integer
                    // columns.
                    ObjData.BillAmt__IM_BillAmt = Convert.ToDouble(odt["IM_BillAmt"].ToString());

                    referenceM Objref = new referenceM(objCmp, oGlobal);
                    // The received total and date are looked up by invoice id and type together.
                    // The amount is then written to both ReceivedAmount and Rate, and the receipt
                    // date overwrites the EntryDate read from the row above.
                    Objref = Read_TotalReceived_AmountBy_InvoiceId(ObjData.Id__IM_Id,ObjData.Type__IM_Type);
                    ObjData.ReceivedAmount = Objref.Amount__R_Amt;

                    ObjData.Rate__IT_Rate = Objref.Amount__R_Amt;
                    ObjData.EntryDate__IM_EntryDate = Objref.Date__R_Date;
                    // For example, a bill of 1000 with 400 received gives 600 pending, which is
                    // also stored as SubTotal. Receipts larger than the bill make it negative.
                    ObjData.PendingAmount =  ObjData.BillAmt__IM_BillAmt - ObjData.ReceivedAmount ; 
                    ObjData.SubTotal__IT_SubTotal = ObjData.PendingAmount;

                    // Every saved row is marked Original, visible 'Y' and "New", whatever the
                    // source invoice holds.
                    ObjData.OriinalDuplicate__IM_OriginalDup = "Original";
                   ObjData.Visible__IM_Visible = 'Y';
                   ObjData.SaveFlag = "New";

                    long iResult = 0;
                    AmiData odata = new AmiData();

                    // Assigning the report row to an AmiData variable lets the shared
                    // ObjAmiDL.Save handle it. Save runs once per row while the reader is still
                    // open on cn.
                    odata = ObjData; 
                    iResult = Convert.ToInt64(ObjAmiDL.Save(odata));
                }
                // The reader is closed here on success and in the catch block on error; cn is left
                // open in both cases.
                odt.Close();
                return 0;
            }
            catch (Exception ex)
            {
                // The reader may still be null if the failure came while connecting or executing,
                // or it may already be closed, so it is closed only when open.
                if (odt != null && !odt.IsClosed)
                {
                    odt.Close();
                }
                // Produces text such as "Err ~ PurchaseDL ~  Insert_Data_In_RptInvoiceVat()  :
                // <message> Source : <source>", which is both shown to the user and written to the
                // exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }
       
        #endregion
    }
}

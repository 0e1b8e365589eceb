/*
 * Prepares purchase invoice data for printing, and records purchase and TDS amounts as rows in the
 * reference table. Print_MasterData copies the header fields of a Purchase onto an rpt_invoice,
 * looks up names for the ids, and adds the bill amount in words. Save_PurchaseToreference writes
 * one credit row for the invoice amount. Save_PurchaseToreference_TDS writes a row of type "TDS"
 * for the fifth charge and then calls Clear_Reference_TDS, which sets that row's clear flag by
 * comparing its amount with the total of rows that refer back to it. Every method catches its own
 * exceptions, shows them in a message box and logs them, so callers receive no exception.
 */
using System;
using System.Linq;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;


namespace ABM6_Invoice.DataLayer
{
  public partial class PurchaseDL
    {

      #region Functions

      #region For Printing
      /// <summary>
      /// Fills objIP from the purchase header Objpurchase one field at a time; only objIP is
      /// written. Each id is copied as it is, and the matching name field is filled by a lookup, so
      /// the report carries both. If an exception is thrown partway, the fields already set stay on
      /// objIP and the rest keep their earlier values.
      /// </summary>
      public void Print_MasterData(ref rpt_invoice objIP, ref Purchase Objpurchase)
      {
          try
          {
              ABM6_Account.Account ObjAcc = new ABM6_Account.Account();

              objIP.Id__IM_Id  = Objpurchase.Id__IM_Id;
              // MacId is taken from oGlobal rather than from Objpurchase, so the report shows the
              // current session's value and not the stored one.
              objIP.MacId__IM_MacId  = oGlobal.MacId;
              objIP.RecordId__IM_RecId  = Objpurchase.RecordId__IM_RecId;
              objIP.UserId__IM_UserId  = Objpurchase.UserId__IM_UserId;
              objIP.Type__IM_Type  = Objpurchase.Type__IM_Type;
              objIP.TaxTypeId__IM_TaxTypeId  = Objpurchase.TaxTypeId__IM_TaxTypeId;
              // The name lookup reads the id already copied onto objIP, so this line must stay
              // after the id assignment above it; the id is cast to Int64 for the call.
              objIP.TaxTypeName__IM_TaxTypeName = ObjTaxtype.GetTaxTypeName((Int64)objIP.TaxTypeId__IM_TaxTypeId);
              objIP.InvoiceTypeId__IM_InvoiceTypeId  = Objpurchase.InvoiceTypeId__IM_InvoiceTypeId;
              objIP.InvoiceTypeName__IM_InvoiceTypeName =ObjInvType .GetInvoiceTypeName ((Int64 )objIP.InvoiceTypeId__IM_InvoiceTypeId);
              objIP.InvNo__IM_InvNo  = Objpurchase.InvNo__IM_InvNo;
              objIP.InvoiceNumber__IM_InvoiceNo = Objpurchase.InvoiceNumber__IM_InvoiceNo;
              objIP.Date__IM_Date  = Objpurchase.Date__IM_Date;
              objIP.OrderNo__IM_OrderNo  = Objpurchase.OrderNo__IM_OrderNo;
              objIP.OrderDate__IM_OrderDate  = Objpurchase.OrderDate__IM_OrderDate;
              objIP.ChallanNo__IM_ChallanNo  = Objpurchase.ChallanNo__IM_ChallanNo;
              objIP.ChallanDate__IM_ChallanDate  = Objpurchase.ChallanDate__IM_ChallanDate;
              objIP.LRNo__IM_LRNo  = Objpurchase.LRNo__IM_LRNo;
              objIP.LRDate__IM_LRDate  = Objpurchase.LRDate__IM_LRDate;
              objIP.CustRefNo__IM_CustRefNo  = Objpurchase.CustRefNo__IM_CustRefNo;
              objIP.OtherRef__IM_OtherRef  = Objpurchase.OtherRef__IM_OtherRef;
              objIP.BaleNo__IM_BaleNo  = Objpurchase.BaleNo__IM_BaleNo;
              // The report holds the bale count as text, so Convert.ToString turns a value such as
              // 12 into "12".
              objIP.NoOfBale__IM_NoOfBale = Convert .ToString ( Objpurchase.NoOFBale__IM_NoOfBale );
              objIP.CashCredit__IM_CashCredit  = Objpurchase.CashCredit__IM_CashCredit;
              objIP.CustomerId__IM_CustId  = Objpurchase.CustomerId__IM_CustId;
              // Names for the customer, party, accounts, agent, sub-agent and haste all come from
              // GetAgentName. Some calls read the id from objIP and others from Objpurchase; once
              // the id has been copied, both hold the same value.
              objIP.CustomerName__IM_CustName = GetAgentName(objIP.CustomerId__IM_CustId) ;
              // The customer address saved on the purchase becomes the printing address.
              objIP.PrintingAddress__IM_PrintingAddress = Objpurchase.CustomerAdd__IM_CustAdd;
              objIP.PartyId__IM_CPartyId = Objpurchase.PartyId__IM_CPartyId;
              objIP.PartyName__IM_CPartyName =GetAgentName(Objpurchase.PartyId__IM_CPartyId);
              objIP.SalesAccId__IM_SalesAccId  = Objpurchase.SalesAccId__IM_SalesAccId;
              objIP.SalesAccName__IM_SalesAccName =GetAgentName (Objpurchase.SalesAccId__IM_SalesAccId);
              objIP.Tax1AccId__IM_Tax1AccId  = Objpurchase.Tax1AccId__IM_Tax1AccId;
              objIP.Tax1AccName__IM_Tax1AccName = GetAgentName(objIP.Tax1AccId__IM_Tax1AccId);
              objIP.Tax2AccId__IM_Tax2AccId  = Objpurchase.Tax2AccId__IM_Tax2AccId;
              objIP.Tax2AccName__IM_Tax2AccName =GetAgentName (objIP.Tax2AccId__IM_Tax2AccId);
              objIP.SalesDrAccId__IM_SalesDrAccId  = Objpurchase.SalesDrAccId__IM_SalesDrAccId;
              objIP.SalesDrAccName__IM_SalesDrAccName =GetAgentName (Objpurchase.SalesDrAccId__IM_SalesDrAccId);
              objIP.AgentId__IM_AgentId  = Objpurchase.AgentId__IM_AgentId;
              objIP.AgentName__IM_AgentName = GetAgentName(Objpurchase.AgentId__IM_AgentId);
              objIP.SubAgentId__IM_SubAgentId  = Objpurchase.SubAgentId__IM_SubAgentId;
              objIP.SubAgentName__IM_SubAgentName =GetAgentName ( Objpurchase.SubAgentId__IM_SubAgentId);
              objIP.HasteId__IM_HasteId  = Objpurchase.HasteId__IM_HasteId;
              objIP.HasteName__IM_HasteName = GetAgentName(Objpurchase.HasteId__IM_HasteId);
              objIP.TransportName__IM_Transport =Objpurchase.TransportName__IM_Transport;
              objIP.From__IM_From  = Objpurchase.From__IM_From;
              objIP.To__IM_To  = Objpurchase.To__IM_To;
              // DeliveryAt is copied only when it is set, so a null on the purchase leaves
              // whatever value objIP already held.
              if (Objpurchase.DeliveryAt__IM_DeliveryAt != null)
                  objIP.DeliveryAt__IM_DeliveryAt  = Objpurchase.DeliveryAt__IM_DeliveryAt;
              objIP.Freight__IM_Freight  = Objpurchase.Freight__IM_Freight;
              objIP.Weight__IM_Weight  = Objpurchase.Weight__IM_Weight;
              objIP.Courier__IM_Courier  = Objpurchase.Courier__IM_Courier;
              objIP.Insurance__IM_Insurance  = Objpurchase.Insurance__IM_Insurance;
              objIP.Rno__IM_RNo  = Objpurchase.Rno__IM_RNo;
              // The report's remark fields take the purchase remarks with the same number.
              objIP.Remark1__IT_Remark1  = Objpurchase.Remarks1__IM_Remarks1;
              objIP.Remark2__IT_Remark2  = Objpurchase.Remarks2__IM_Remarks2;
              objIP.Remark3__IT_Remark3  = Objpurchase.Remarks3__IM_Remarks3;
              objIP.Note1__IM_Note1  = Objpurchase.Note1__IM_Note1;
              objIP.Note2__IM_Note2  = Objpurchase.Note2__IM_Note2;
              objIP.Note3__IM_Note3  = Objpurchase.Note3__IM_Note3;
              // The amount block runs in a fixed order: TotalAmt01, then charge slots 01 to 05,
              // TotalAmt02, tax slots 01 to 05, TotalAmt03, charges 06 to 10, TotalAmt04, taxes 06
              // to 10, TotalAmt05, charges 11 to 15 and TotalAmt06.
              objIP.TotalAmt01__IM_TotalAmt01  = Objpurchase.TotalAmt01__IM_TotalAmt01;
              objIP.Charges01Desc__IM_Charges01Desc  = Objpurchase.Charges01Desc__IM_Charges01Desc;
              objIP.Charges01Perc__IM_Charges01Perc  = Objpurchase.Charges01Perc__IM_Charges01Perc;
              objIP.Charges01Amt__IM_Charges01Amt  = Objpurchase.Charges01Amt__IM_Charges01Amt;
              objIP.Charges02Desc__IM_Charges02Desc  = Objpurchase.Charges02Desc__IM_Charges02Desc;
              objIP.Charges02Perc__IM_Charges02Perc  = Objpurchase.Charges02Perc__IM_Charges02Perc;
              objIP.Charges02Amt__IM_Charges02Amt  = Objpurchase.Charges02Amt__IM_Charges02Amt;
              objIP.Charges03Desc__IM_Charges03Desc  = Objpurchase.Charges03Desc__IM_Charges03Desc;
              objIP.Charges03Perc__IM_Charges03Perc  = Objpurchase.Charges03Perc__IM_Charges03Perc;
              objIP.Charges03Amt__IM_Charges03Amt  = Objpurchase.Charges03Amt__IM_Charges03Amt;
              objIP.Charges04Desc__IM_Charges04Desc  = Objpurchase.Charges04Desc__IM_Charges04Desc;
              objIP.Charges04Perc__IM_Charges04Perc  = Objpurchase.Charges04Perc__IM_Charges04Perc;
              objIP.Charges04Amt__IM_Charges04Amt  = Objpurchase.Charges04Amt__IM_Charges04Amt;
              objIP.Charges05Desc__IM_Charges05Desc  = Objpurchase.Charges05Desc__IM_Charges05Desc;
              objIP.Charges05Perc__IM_Charges05Perc  = Objpurchase.Charges05Perc__IM_Charges05Perc;
              objIP.Charges05Amt__IM_Charges05Amt  = Objpurchase.Charges05Amt__IM_Charges05Amt;
              objIP.TotalAmt02__IM_TotalAmt02  = Objpurchase.TotalAmt02__IM_TotalAmt02;
              objIP.Tax01Desc__IM_Tax01Desc  = Objpurchase.Tax01Desc__IM_Tax01Desc;
              objIP.Tax01Perc__IM_Tax01Perc  = Objpurchase.Tax01Perc__IM_Tax01Perc;
              objIP.Tax01Amt__IM_Tax01Amt  = Objpurchase.Tax01Amt__IM_Tax01Amt;
              objIP.Tax02Desc__IM_Tax02Desc  = Objpurchase.Tax02Desc__IM_Tax02Desc;
              objIP.Tax02Perc__IM_Tax02Perc  = Objpurchase.Tax02Perc__IM_Tax02Perc;
              objIP.Tax02Amt__IM_Tax02Amt  = Objpurchase.Tax02Amt__IM_Tax02Amt;
              objIP.Tax03Des__IM_Tax03Desc  = Objpurchase.Tax03Des__IM_Tax03Desc;
              objIP.Tax03Perc__IM_Tax03Perc  = Objpurchase.Tax03Perc__IM_Tax03Perc;
              objIP.Tax03Amt__IM_Tax03Amt  = Objpurchase.Tax03Amt__IM_Tax03Amt;
              objIP.Tax04Desc__IM_Tax04Desc  = Objpurchase.Tax04Desc__IM_Tax04Desc;
              objIP.Tax04Perc__IM_Tax04Perc  = Objpurchase.Tax04Perc__IM_Tax04Perc;
              objIP.Tax04Amt__IM_Tax04Amt  = Objpurchase.Tax04Amt__IM_Tax04Amt;
              objIP.Tax05Desc__IM_Tax05Desc  = Objpurchase.Tax05Desc__IM_Tax05Desc;
              objIP.Tax05Perc__IM_Tax05Perc  = Objpurchase.Tax05Perc__IM_Tax05Perc;
              objIP.Tax05Amt__IM_Tax05Amt  = Objpurchase.Tax05Amt__IM_Tax05Amt;
              objIP.TotalAmt03__IM_TotalAmt03  = Objpurchase.TotalAmt03__IM_TotalAmt03;
              objIP.Charges06Desc__IM_Charges06Desc  = Objpurchase.Charges06Desc__IM_Charges06Desc;
              objIP.Charges06Perc__IM_Charges06Perc  = Objpurchase.Charges06Perc__IM_Charges06Perc;
              objIP.Charges06Amt__IM_Charges06Amt  = Objpurchase.Charges06Amt__IM_Charges06Amt;
              objIP.Charges07Desc__IM_Charges07Desc  = Objpurchase.Charges07Desc__IM_Charges07Desc;
              objIP.Charges07Perc__IM_Charges07Perc  = Objpurchase.Charges07Perc__IM_Charges07Perc;
              objIP.Charges07Amt__IM_Charges07Amt  = Objpurchase.Charges07Amt__IM_Charges07Amt;
              objIP.Charges08Desc__IM_Charges08Desc  = Objpurchase.Charges08Desc__IM_Charges08Desc;
              objIP.Charges08Perc__IM_Charges08Perc  = Objpurchase.Charges08Perc__IM_Charges08Perc;
              objIP.Charges08Amt__IM_Charges08Amt  = Objpurchase.Charges08Amt__IM_Charges08Amt;
              objIP.Charges09Desc__IM_Charges09Desc  = Objpurchase.Charges09Desc__IM_Charges09Desc;
              objIP.Charges09Perc__IM_Charges09Perc  = Objpurchase.Charges09Perc__IM_Charges09Perc;
              objIP.Charges09Amt__IM_Charges09Amt  = Objpurchase.Charges09Amt__IM_Charges09Amt;
              objIP.Charges10Desc__IM_Charges10Desc  = Objpurchase.Charges10Desc__IM_Charges10Desc;
              objIP.Charges10Perc__IM_Charges10Perc  = Objpurchase.Charges10Perc__IM_Charges10Perc;
              objIP.Charges10Amt__IM_Charges10Amt  = Objpurchase.Charges10Amt__IM_Charges10Amt;
              objIP.TotalAmt04__IM_TotalAmt04  = Objpurchase.TotalAmt04__IM_TotalAmt04;
              objIP.tax06Desc__IM_Tax06Desc  = Objpurchase.tax06Desc__IM_Tax06Desc;
              objIP.Tax06Perc__IM_Tax06Perc  = Objpurchase.Tax06Perc__IM_Tax06Perc;
              objIP.Tax06Amt__IM_Tax06Amt  = Objpurchase.Tax06Amt__IM_Tax06Amt;
              objIP.tax07Desc__IM_Tax07Desc  = Objpurchase.tax07Desc__IM_Tax07Desc;
              objIP.Tax07Perc__IM_Tax07Perc  = Objpurchase.Tax07Perc__IM_Tax07Perc;
              objIP.Tax07Amt__IM_Tax07Amt  = Objpurchase.Tax07Amt__IM_Tax07Amt;
              objIP.tax08Desc__IM_Tax08Desc  = Objpurchase.tax08Desc__IM_Tax08Desc;
              objIP.Tax08Perc__IM_Tax08Perc  = Objpurchase.Tax08Perc__IM_Tax08Perc;
              objIP.Tax08Amt__IM_Tax08Amt  = Objpurchase.Tax08Amt__IM_Tax08Amt;
              objIP.tax09Desc__IM_Tax09Desc  = Objpurchase.tax09Desc__IM_Tax09Desc;
              objIP.Tax09Perc__IM_Tax09Perc  = Objpurchase.Tax09Perc__IM_Tax09Perc;
              objIP.Tax09Amt__IM_Tax09Amt  = Objpurchase.Tax09Amt__IM_Tax09Amt;
              objIP.tax10Desc__IM_Tax10Desc  = Objpurchase.tax10Desc__IM_Tax10Desc;
              objIP.Tax10Perc__IM_Tax10Perc  = Objpurchase.Tax10Perc__IM_Tax10Perc;
              objIP.Tax10Amt__IM_Tax10Amt  = Objpurchase.Tax10Amt__IM_Tax10Amt;
              objIP.TotalAmt05__IM_TotalAmt05  = Objpurchase.TotalAmt05__IM_TotalAmt05;
              objIP.Charges11Desc__IM_Charges11Desc  = Objpurchase.Charges11Desc__IM_Charges11Desc;
              objIP.Charges11Perc__IM_Charges11Perc  = Objpurchase.Charges11Perc__IM_Charges11Perc;
              objIP.Charges11Amt__IM_Charges11Amt  = Objpurchase.Charges11Amt__IM_Charges11Amt;
              objIP.Charges12Desc__IM_Charges12Desc  = Objpurchase.Charges12Desc__IM_Charges12Desc;
              objIP.Charges12Perc__IM_Charges12Perc  = Objpurchase.Charges12Perc__IM_Charges12Perc;
              objIP.Charges12Amt__IM_Charges12Amt  = Objpurchase.Charges12Amt__IM_Charges12Amt;
              objIP.Charges13Desc__IM_Charges13Desc  = Objpurchase.Charges13Desc__IM_Charges13Desc;
              objIP.Charges13Perc__IM_Charges13Perc  = Objpurchase.Charges13Perc__IM_Charges13Perc;
              objIP.Charges13Amt__IM_Charges13Amt  = Objpurchase.Charges13Amt__IM_Charges13Amt;
              objIP.Charges14Desc__IM_Charges14Desc  = Objpurchase.Charges14Desc__IM_Charges14Desc;
              objIP.Charges14Perc__IM_Charges14Perc  = Objpurchase.Charges14Perc__IM_Charges14Perc;
              objIP.Charges14Amt__IM_Charges14Amt  = Objpurchase.Charges14Amt__IM_Charges14Amt;
              objIP.Charges15Desc__IM_Charges15Desc  = Objpurchase.Charges15Desc__IM_Charges15Desc;
              objIP.Charges15Desc__IM_Charges15Desc = Objpurchase.Charges15Desc__IM_Charges15Desc ;
              objIP.Charges15Amt__IM_Charges15Amt  = Objpurchase.Charges15Amt__IM_Charges15Amt;
              objIP.TotalAmt06__IM_TotalAmt06  = Objpurchase.TotalAmt06__IM_TotalAmt06;
              // The round-off and the final bill amount close the amount block; BillAmt also feeds
              // the amount in words below.
              objIP.RoundOff__IM_RndOff = Objpurchase.RoundOff__IM_RndOff;
              objIP.BillAmt__IM_BillAmt  = Objpurchase.BillAmt__IM_BillAmt;

              // The report's SubTotal is filled from the purchase's PendingAmount.
              objIP.SubTotal__IT_SubTotal  = Objpurchase.PendingAmount;

              AmiGridView objGridv = new AmiGridView();
              // CurrencyToWord is called as a static member of AmiGridView with an empty second
              // argument. The words it returns are followed by " only /-" on the report.
              var StrWordBillAmt = Weldano.AmiGridView.CurrencyToWord(objIP.BillAmt__IM_BillAmt, "");
             objIP.BillAmountInWords__IM_BillAountInWords = StrWordBillAmt + " only /-";
              objIP.AddInStock__IM_AddInStock  = Objpurchase.AddInStock__IM_AddInStock;
              objIP.VoucherId__IM_VoucherId  = Objpurchase.VoucherId__IM_VoucherId;
              objIP.PymtDays__IM_PymtDays  = Objpurchase.PymtDays__IM_PymtDays;
              objIP.PaymentRemarks__IM_PaymentRemarks  = Objpurchase.PaymentRemarks__IM_PaymentRemarks;
              objIP.ChallanId__IM_ChallanIds  = Objpurchase.ChallanId__IM_ChallanIds;
              objIP.Paid__IM_Paid  = Objpurchase.Paid__IM_Paid;
              objIP.Cleared__IM_Cleared  = Objpurchase.Cleared__IM_Cleared;

          }
          catch (Exception ex)
          {
              // The log text takes the class and method names by reflection, then adds the
              // exception message and source. It is shown to the user and written to the exception
              // log, and the exception is not rethrown.
              LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
          }
      }
      #endregion
      #region Save Purchase To Reference
      /// <summary>
      /// Builds a new referenceM from the invoice header and saves it as one reference row. The row
      /// holds the customer account, the invoice amount, and whether ReceivedAmount already covers
      /// that amount.
      /// </summary>
      public void Save_PurchaseToreference(ref BaseInvoice ObjInvoice,string SaveFlag)
      {
          try
          {

              cn = objCmp.ConnectForReader(0) ;

                  // The referenceM is created with the same objCmp and oGlobal that this class
                  // uses.
                  ABM6_reference.referenceM objRef = new ABM6_reference.referenceM(objCmp,oGlobal);

                  objRef.Id__R_Id = ObjInvoice.Id__IM_Id;
                  objRef.MacId__R_MacId = ObjInvoice.MacId__IM_MacId;
                  objRef.RecId__R_RecId = ObjInvoice.RecordId__IM_RecId;
                  objRef.UserId__R_UserId = ObjInvoice .UserId__IM_UserId ;
                  objRef.Year__R_Year = ObjInvoice.Year__IM_Year;
                  objRef.Type__R_Type = ObjInvoice.Type__IM_Type;
                  // RefId is set to 0 with RefType "Z", the same pair the TDS row below uses.
                  objRef.RefId__R_RefId = 0;
                  objRef.RefType__R_RefType = "Z";
                  // The row's number is the customer's reference number, not the invoice number.
                  objRef.No__R_No = ObjInvoice.CustRefNo__IM_CustRefNo ;
                  objRef.Date__R_Date = ObjInvoice.Date__IM_Date;
                  // CustomerId is cast to Int64 to fill the row's account id.
                  objRef.AccId__R_AccId = (Int64)ObjInvoice.CustomerId__IM_CustId;
                  objRef.Amount__R_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                  // The words are first computed from the bill amount; they are recomputed below
                  // only if the reverse-charge branch changes the amount.
                  objRef.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(objRef.Amount__R_Amt, "");
                  // When ReverseCharge is "T", RefAmt replaces the bill amount if it is above
                  // zero, and the result is rounded to a whole number with halves going away from
                  // zero. For example, 1234.5 becomes 1235 and 1234.4 becomes 1234. Otherwise the
                  // unrounded bill amount is kept.
                  if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                  {
                      if (ObjInvoice.RefAmt__IM_RefAmt > 0) objRef.Amount__R_Amt = ObjInvoice.RefAmt__IM_RefAmt;

                      objRef.Amount__R_Amt = System.Math.Round(objRef.Amount__R_Amt, 0, MidpointRounding.AwayFromZero);
                      objRef.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(objRef.Amount__R_Amt, "");
                  }
                  // Sign 'C' is used for both this row and the TDS row.
                  objRef.Sign__R_Sign = 'C';
                  objRef.AgentId__R_AgentId = (Int64)ObjInvoice.AgentId__IM_AgentId;

                  // The comparison uses the amount after any reverse-charge change. Clear is "F"
                  // while that amount is above ReceivedAmount and "T" otherwise: an amount of 1000
                  // with 400 received gives "F", and with 1000 received it gives "T".
                  if (objRef.Amount__R_Amt > ObjInvoice.ReceivedAmount)
                  {
                      objRef.Clear__R_Clear = "F";
                  }
                  else { objRef.Clear__R_Clear = "T"; }

                  // ManualClear starts as "F" in both save methods.
                  objRef.ManualClear__R_ManualClear = "F";

                  LorraTor.AmiData DbData = new LorraTor.AmiData();

                  // The row is marked "New" and passed to ObjAmiDL.Save through its
                  // LorraTor.AmiData type; the assignment compiles because referenceM is
                  // assignable to AmiData.
                  objRef.SaveFlag = "New";
                  DbData = objRef;
                  ObjAmiDL.Save(DbData);
               
          }
          catch (Exception ex)
          {
              LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
          }
      }
     #endregion

      #region TDS Entry in Reference
      /// <summary>
      /// Saves a reference row of type "TDS" for the invoice's fifth charge, booked to that
      /// charge's own account, and then recalculates its clear flag. Clear is saved as "F", and
      /// Clear_Reference_TDS may change it to "T" straight after the save.
      /// </summary>
      public void Save_PurchaseToreference_TDS(ref BaseInvoice ObjInvoice, string SaveFlag)
      {
          try
          {

              cn = objCmp.ConnectForReader(0) ;

              ABM6_reference.referenceM objRef = new ABM6_reference.referenceM(objCmp,oGlobal);

              objRef.Id__R_Id = ObjInvoice.Id__IM_Id;
              objRef.MacId__R_MacId = ObjInvoice.MacId__IM_MacId;
              objRef.RecId__R_RecId = ObjInvoice.RecordId__IM_RecId;
              objRef.UserId__R_UserId = ObjInvoice.UserId__IM_UserId ;
              objRef.Year__R_Year = ObjInvoice.Year__IM_Year;
              // The literal "TDS" is also passed to Clear_Reference_TDS below, so both the sum and
              // the update match on this type.
              objRef.Type__R_Type = "TDS";
              objRef.RefId__R_RefId = 0;
              objRef.RefType__R_RefType = "Z";
              objRef.No__R_No = ObjInvoice.CustRefNo__IM_CustRefNo ;
              objRef.Date__R_Date = ObjInvoice.Date__IM_Date;
              // The account and amount come from the fifth charge slot, not from the customer and
              // the bill amount.
              objRef.AccId__R_AccId = ObjInvoice.Charges05AccId__IM_Charges05AccId;
              objRef.Amount__R_Amt = ObjInvoice.Charges05Amt__IM_Charges05Amt;
              objRef.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(objRef.Amount__R_Amt, "");
              objRef.Sign__R_Sign = 'C';
              objRef.AgentId__R_AgentId = (Int64)ObjInvoice.AgentId__IM_AgentId;
              objRef.Clear__R_Clear = "F" ;
              objRef.ManualClear__R_ManualClear ="F";

              LorraTor.AmiData DbData = new LorraTor.AmiData();

              objRef.SaveFlag = "New";
              DbData = objRef;
              ObjAmiDL.Save(DbData);

              // This call must come after Save so the new row exists when its flag is updated. It
              // passes the row's id, the type "TDS" and the charge amount.
              Clear_Reference_TDS(objRef.Id__R_Id, objRef.Type__R_Type, objRef.Amount__R_Amt);

          }
          catch (Exception ex)
          {
              LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
          }
      }

      #endregion


      #region Update Reference Clear Status
      /// <summary>
      /// Sets R_Clear on the rows with R_Id = Id and R_Type = StrType. It does this by comparing
      /// Amount with the total R_Amt of the rows whose R_RefId is Id and whose R_RefType is
      /// StrType. The sum is read on connection 0 and the update runs on connection 1.
      /// </summary>
      public void Clear_Reference_TDS(Int64  Id, String StrType,Double Amount)
      {
          try
          {
              Double CurRefAmt;
              CurRefAmt = 0;

              String strQr;
              // The type is passed as a parameter, while the Int64 Id is joined into the query
              // text. SUM without GROUP BY returns exactly one row, and its value is NULL when no
              // rows match, so the loop body runs once.
              strQr = "Select sum(R_Amt) RcvdAmt from reference where R_RefId=" + Id + " and R_RefType=@RefType";

              cn = objCmp.ConnectForReader(0);
              var cmdSql = new MySqlCommand(strQr, cn);
              cmdSql.Parameters.AddWithValue("@RefType", StrType);
              MySqlDataReader cmdReader;
              cmdReader = cmdSql.ExecuteReader();

              while (cmdReader.Read())
              {
                  // A NULL sum comes back as DBNull, whose ToString is empty, so CurRefAmt stays 0
                  // when no row refers to this id.
                  if (cmdReader["RcvdAmt"] != null && cmdReader["RcvdAmt"].ToString() != "")
                  {
                      CurRefAmt = Convert.ToDouble(cmdReader["RcvdAmt"].ToString());
                  }

                  // The row is cleared once the referring total reaches the amount. With Amount
                  // 500, a sum of 500 or more gives 'T' and a sum of 300 gives 'F'. With no
                  // referring rows the sum is 0, so only an Amount of 0 or less is cleared.
                  if (Amount <= CurRefAmt)
                  {
                      strQr = "Update reference Set R_Clear='T' where R_Id=" + Id + " and R_Type=@Type";
                  }
                  else
                  {
                      strQr = "Update reference Set R_Clear='F' where R_Id=" + Id + " and R_Type=@Type";
                  }

                  // The update goes through ConnectForReader(1) rather than the connection the
                  // open reader is still using. A MySqlConnection cannot run another command while
                  // a reader is open on it.
                  cn = objCmp.ConnectForReader(1);
                  var cmdSql2 = new MySqlCommand(strQr, cn);
                  cmdSql2.Parameters.AddWithValue("@Type", StrType);
                  cmdSql2.ExecuteNonQuery();
              }

          }
          catch (Exception ex)
          {
              // Failures are handled as in the other methods: shown and logged. The clear flag is
              // left as it was if the update did not run.
              LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
          }
      }
      #endregion


      #endregion
    }
}

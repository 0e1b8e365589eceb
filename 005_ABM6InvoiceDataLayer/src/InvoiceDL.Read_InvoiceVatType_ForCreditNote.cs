/*
 * Reads the invoices of one customer whose suffix is SR, joined to their tax type, invoice type
 * and account names, and turns each row into an Invoice. Each Invoice also gets received and
 * pending amounts from a second lookup per invoice. The single method runs one parameterised query
 * over the class's shared connection cn, maps each column by name, then calls
 * Read_TotalReceived_AmountBy_InvoiceId for every row before adding it to the list. Any exception
 * stops the whole read: the reader is closed, the error is shown and logged, and null is returned
 * in place of a partial list.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns one Invoice per matching row, in whatever order the database yields them, since
        /// the query has no ORDER BY. An empty list means the customer has no matching SR invoice,
        /// while null means something threw along the way, so callers must test for both.
        /// </summary>
        public List<Invoice> Read_InvoiceVatType_ForCreditNote(long CustId)
        {
            // Declared outside the try so the catch block can reach it and close a reader that was
            // opened before the failure; it stays null if getting the connection or running the
            // command fails first.
            MySqlDataReader dr = null;
            try
            {
                // cn is a field of the class, not a local, so the connection obtained here is
                // shared with the class's other members and outlives this call.
                cn = objCmp.ConnectForReader();
                string strQry = "";
                List<Invoice> Retlst = new List<Invoice>();

                // The comma-separated FROM list with join conditions in WHERE acts as inner joins.
                // An invoice is returned only if its tax type, invoice type, customer, sales
                // account, agent, both tax accounts and customer detail row all exist.
                // account_master is joined five times under different aliases, one per role, and
                // each alias's AM_AccName is renamed (CustName, SalesAccName, AgentName,
                // Tax1AccName, Tax2AccName) so the reader can fetch them by distinct names.
                strQry = "select  IM.*,TT.z_taxtype TaxType,IT.Z_InvType InvType, AM.AM_AccName CustName , AM1.AM_AccName SalesAccName, ";
                strQry = strQry + " AM2.AM_AccName AgentName, AM3.AM_AccName Tax1AccName, AM4.AM_AccName Tax2AccName, AD.AD_City City  ";
                strQry = strQry + " from invoice_master IM ,z_taxtype TT,z_invoicetype IT,account_master AM , account_master AM1 ,  account_detail AD , ";
                strQry = strQry + " account_master AM2, account_master AM3, account_master AM4 ";
                strQry = strQry + " where  IM.IM_TaxTypeId=TT.Z_Id and  IM.IM_InvoiceTypeId=IT.Z_Id and  IM.IM_CustId = AM.AM_AccId ";
                // Joining account_detail on the customer id yields one output row per detail row,
                // so a customer with two account_detail rows would get each invoice twice in the
                // list.
                strQry = strQry + " and  IM.IM_SalesAccId = AM1.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId  and  IM.IM_CustId = AD.AD_AccId ";
                strQry = strQry + " and  IM.IM_Tax1AccId = AM3.AM_AccId and  IM.IM_Tax2AccId = AM4.AM_AccId  ";
                // Only invoices whose suffix is the literal SR are read; this filter is fixed in
                // the text, unlike the customer id.
                strQry = strQry + " and  IM.IM_Suffix = 'SR'";
                strQry = strQry + " and  IM.IM_CustId = @CustId";

                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                // The customer id is bound as a parameter, so its value travels separately from
                // the SQL text instead of being spliced into it.
                cmd.Parameters.AddWithValue("@CustId", CustId);
                // The reader is closed on the normal path and in the catch block below. cn is
                // never closed by this method.
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // A fresh Invoice per row; any property skipped by the guarded blocks below
                    // keeps whatever default Invoice gives it.
                    Invoice outobj = new Invoice();

                    // Each numeric column is read as text and then parsed. A database NULL arrives
                    // as DBNull, whose ToString() is empty, and parsing an empty string throws
                    // FormatException, so a NULL in any unguarded column like this one aborts the
                    // whole read. IM_Id is parsed as Int64, while most other ids are parsed as
                    // Int32, where a value beyond the Int32 range throws OverflowException.
                    outobj.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    outobj.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    outobj.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());

                    outobj.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    outobj.Type__IM_Type = dr["IM_Type"].ToString();

                    // The indexer returns DBNull rather than null for a NULL column, so the
                    // empty-string test is what detects it here. The tax type name from the joined
                    // z_taxtype row is copied only together with its id.
                    if (!(dr["IM_TaxTypeId"] == null || dr["IM_TaxTypeId"].ToString() == ""))
                    {
                        outobj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                        outobj.TaxTypeName = dr["TaxType"].ToString();
                    }
                    if (!(dr["IM_InvoiceTypeId"] == null || dr["IM_InvoiceTypeId"].ToString() == ""))
                    {
                        outobj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                        outobj.InvoiceTypeName = dr["InvType"].ToString();
                    }
                    outobj.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    outobj.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    outobj.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Dates are optional: when the column is NULL or empty the property is not
                    // set. The value goes through ToString() and back through Convert.ToDateTime,
                    // and both use the current culture, so the round trip relies on formatting and
                    // parsing under the same culture.
                    if (!( dr["IM_Date"] == null || dr["IM_Date"].ToString() == "" ))
                    {
                        outobj.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    outobj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (!( dr["IM_EntryDate"] == null || dr["IM_EntryDate"].ToString() == "" ))
                    {
                        outobj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    outobj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (!( dr["IM_OrderDate"] == null || dr["IM_OrderDate"].ToString() == "" ))
                    {
                        outobj.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    outobj.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (!( dr["IM_ChallanDate"] == null || dr["IM_ChallanDate"].ToString() == "" ))
                    {
                        outobj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    outobj.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (!( dr["IM_LRDate"] == null || dr["IM_LRDate"].ToString() == "" ))
                    {
                        outobj.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    outobj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    outobj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    outobj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // The bale count is parsed without a guard, so a NULL here also ends the read
                    // with null.
                    outobj.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    outobj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    outobj.PartyId__IM_CPartyId= Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    // IM_CustId is parsed as Int32 even though the parameter is long. For every
                    // returned row it equals CustId, so a CustId above Int32.MaxValue would match
                    // rows but then throw on this line.
                    outobj.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    outobj.CustName = dr["CustName"].ToString();
                    outobj.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();

                    outobj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    outobj.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());

                    outobj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    outobj.SalesAccName = dr["SalesAccName"].ToString();
                    // Tax account ids are optional in the mapping; when a block is skipped, its
                    // account name stays unset as well.
                    if (!( dr["IM_Tax1AccId"] == null || dr["IM_Tax1AccId"].ToString() == "" ))
                    {
                        outobj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                        outobj.Tax1AccName = dr["Tax1AccName"].ToString();
                    }
                    if (!( dr["IM_Tax2AccId"] == null || dr["IM_Tax2AccId"].ToString() == ""))
                    {
                        outobj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                        outobj.Tax2AccName = dr["Tax2AccName"].ToString();
                    }

                    outobj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    outobj.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    outobj.AgentName = dr["AgentName"].ToString();
                    outobj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());

                    outobj.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    outobj.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    outobj.From__IM_From = dr["IM_From"].ToString();
                    outobj.To__IM_To = dr["IM_To"].ToString();
                    outobj.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    outobj.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    outobj.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    outobj.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    outobj.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    outobj.Rno__IM_RNo = dr["IM_Rno"].ToString();

                    outobj.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    outobj.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    outobj.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    outobj.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    outobj.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    outobj.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    outobj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());

                    // Charges and taxes come in numbered groups of description, percentage and
                    // amount. Each run of five is followed by a total column: TotalAmt02 after
                    // Charges01 to 05, TotalAmt03 after Tax01 to 05, and so on. The totals are
                    // copied as stored and are not recomputed from the groups here.
                    outobj.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    outobj.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    outobj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());

                    outobj.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    outobj.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    outobj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());

                    outobj.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    outobj.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    outobj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());

                    outobj.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    outobj.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    outobj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());

                    outobj.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    outobj.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    outobj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    outobj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());

                    outobj.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    outobj.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    outobj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());

                    outobj.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    outobj.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    outobj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());

                    outobj.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    outobj.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    outobj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());

                    outobj.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    outobj.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    outobj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());

                    outobj.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    outobj.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    outobj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    outobj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());

                    outobj.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    outobj.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    outobj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());

                    outobj.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    outobj.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    outobj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());

                    outobj.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    outobj.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    outobj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());

                    outobj.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    outobj.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    outobj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());

                    outobj.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    outobj.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    outobj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    outobj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());

                    outobj.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    outobj.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    outobj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());

                    outobj.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    outobj.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    outobj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());

                    outobj.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    outobj.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    outobj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());

                    outobj.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    outobj.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    outobj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());

                    outobj.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    outobj.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    outobj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    outobj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());

                    outobj.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    outobj.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    outobj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());

                    outobj.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    outobj.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    outobj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());

                    outobj.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    outobj.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    outobj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());

                    outobj.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    outobj.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    outobj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());

                    outobj.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    outobj.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    outobj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    outobj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());

                    // Round-off and bill amount are copied as stored; BillAmt is the base for
                    // PendingAmount below.
                    outobj.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    outobj.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    ABM6_reference.referenceM objref = new ABM6_reference.referenceM(objCmp,oGlobal);
                    
                    // Runs a separate lookup for each row while this reader is still open, keyed
                    // by the invoice id and type, so a list of n invoices costs n extra calls. The
                    // lookup's amount, date and clear flag are then copied onto the invoice.
                    objref = Read_TotalReceived_AmountBy_InvoiceId(outobj.Id__IM_Id, outobj.Type__IM_Type);
                      outobj.ReceivedAmount = objref.Amount__R_Amt;
                      outobj.ReceivedDate = objref.Date__R_Date;
                      outobj.ReceivedClear = objref.Clear__R_Clear;
                    // Pending is the bill minus the amount received. For example, BillAmt 1180.00
                    // with ReceivedAmount 500.00 gives 680.00. A receipt larger than the bill
                    // gives a negative value, since nothing clamps it at zero.
                    outobj.PendingAmount = outobj.BillAmt__IM_BillAmt - outobj.ReceivedAmount;


                    // The remaining columns are read after the receipt lookup. VoucherId is parsed
                    // as Int64 and PymtDays as Int32, both without a guard.
                    outobj.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    outobj.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    outobj.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    outobj.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();

                    // ChallanIds is kept as the raw text of the column; when it is NULL or empty
                    // the property is left at its default.
                    if (!(dr["IM_ChallanIds"] == null || dr["IM_ChallanIds"].ToString() == ""))
                    {
                        outobj.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }        

                    outobj.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    outobj.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // The row is added only after every column has been read, so a failure
                    // part-way never puts a half-filled Invoice into the list.
                    Retlst.Add(outobj);
                }
                // Closing the reader here frees cn for further commands, since MySql.Data allows
                // only one open reader per connection.
                dr.Close();
                return Retlst;
            }
            catch (Exception ex)
            {
                // A failure can come before ExecuteReader returns, leaving dr null, or after it
                // opened, leaving it open; this check handles both cases.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                // The message names the runtime class and this method, then appends the
                // exception's message and its source, so the log line shows where the read failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user dismisses the dialog, so the log entry on
                // the next line is written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null instead of rethrowing means callers get no exception and must
                // check for null before using the list.
                return null;
            }
        }//Read_InvoiceVatType_ForCreditNote

    }
}

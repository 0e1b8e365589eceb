/*
 * Builds print rows for a comma-separated list of invoice ids. One query joins each invoice with
 * its customer name, sales account name, city and PanNo. Each result row is copied field by field
 * into a new rpt_invoice, adjusted in a few fields and handed to ObjAmiDL.Save. The method uses
 * the class's shared connection field cn, which objCmp opens, and takes the machine id and the
 * exception log from oGlobal. It returns 0 once the reader has been read to the end, and -1 after
 * any exception, which is shown to the user and logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MySql.Data.MySqlClient;


using LorraTor;

using ABM6_Challan.Defination;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    /// <summary>
    /// Copies selected invoices into the print table, one saved row per invoice found. Uses the
    /// connection from objCmp, the machine id and log from oGlobal, and the saver ObjAmiDL.
    /// </summary>
    public partial class InvoiceDL
    {




        // ===== Insert Bill Print Data

        public int Insert_Data_In_RptInvoiceTdS(String strInvList, char WithAdd, string AccName)
        {
            // Everything from opening the connection to the last Save sits in this one try block,
            // so a failure on any row ends the whole run at that row. Rows already passed to Save
            // earlier are not undone by this method.
            try
            {
                // A fresh instance is created for every row. Any field a row does not assign keeps
                // its default value, so a blank date does not carry over from the invoice before
                // it.
                rpt_invoice oMaster = new rpt_invoice();
                // The opened connection is stored in the shared field cn rather than a local, and
                // the command built below runs on it.
                cn = objCmp.ConnectForReader(0);

                // Each id gets its own placeholder, so "5, 7,9" becomes @InvId0,@InvId1,@InvId2
                // with values "5", "7" and "9" after trimming. An empty list still yields one
                // placeholder with an empty value, which matches no invoice.
                string[] invIds = strInvList.Split(',');
                // Placeholder names are built by position, so idParams[k] always pairs with
                // invIds[k] when the values are bound further down.
                List<string> idParams = new List<string>();
                for (int k = 0; k < invIds.Length; k++)
                {
                    idParams.Add("@InvId" + k);
                }

                String strSQL;

                strSQL = "";
                // Every join is an inner join. An invoice whose customer, sales account or
                // customer detail row is missing is left out of the print, and a customer with
                // several detail rows prints the invoice once per detail row.
                strSQL = strSQL + "select  IM.*, AM.AM_AccName CustName , AM1.AM_AccName SalesAccName, AD.AD_City City ,  AD.AD_PANNO PanNo ";
                // The tables are listed with commas and joined through the where conditions.
                // account_master appears twice, as AM for the customer and AM1 for the sales
                // account, so each name comes from its own lookup.
                strSQL = strSQL + " from invoice_master IM ,account_master AM , account_master AM1 ,account_detail AD";
                strSQL = strSQL + " where   IM.IM_CustId = AM.AM_AccId ";
                strSQL = strSQL + " and  IM.IM_SalesAccId = AM1.AM_AccId  and  IM.IM_CustId = AD.AD_AccId ";
                // Only placeholder names go into the SQL text. The ids themselves travel as
                // parameter values, so text in strInvList never becomes part of the statement.
                strSQL = strSQL + " and IM.IM_Id in (" + string.Join(",", idParams) + ")";

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                for (int k = 0; k < invIds.Length; k++)
                {
                    // Values are bound as trimmed strings in the same order as the names. A
                    // repeated id such as "5,5" binds both @InvId0 and @InvId1 to "5", but IN
                    // matches that invoice once, so it is still printed once.
                    cmd.Parameters.AddWithValue(idParams[k], invIds[k].Trim());
                }
                // The reader is forward-only and stays open on cn while the loop calls Save for
                // each row.
                MySqlDataReader oRsMaster = cmd.ExecuteReader();

                // Each result row yields exactly one Save. If no invoice matches, the loop body
                // never runs, nothing is saved, and the method still returns 0.
                while (oRsMaster.Read())
                {
                    oMaster = new rpt_invoice();
                    // Invoice Master

                    oMaster.Id__IM_Id = Convert.ToInt64(oRsMaster["IM_Id"].ToString());
                    // The machine id comes from this session, not from the stored invoice, so
                    // printed rows are tied to the machine that prepared them.
                    oMaster.MacId__IM_MacId = oGlobal.MacId;
                    oMaster.RecordId__IM_RecId = Convert.ToInt32(oRsMaster["IM_RecId"].ToString());
                    oMaster.UserId__IM_UserId = Convert.ToInt32(oRsMaster["IM_UserId"].ToString());
                    oMaster.Type__IM_Type = oRsMaster["IM_Type"].ToString();
                    oMaster.InvNo__IM_InvNo = Convert.ToInt32(oRsMaster["IM_InvNo"].ToString());
                    // Dates are parsed only when the column is non-empty. Otherwise the field is
                    // left at its default; see the note on the instance.
                    if (!(oRsMaster["IM_Date"] == null) && oRsMaster["IM_Date"].ToString() != "")
                    {
                        oMaster.Date__IM_Date = Convert.ToDateTime(oRsMaster["IM_Date"].ToString());
                    }
                    oMaster.InvoiceNumber__IM_InvoiceNo = oRsMaster["IM_InvoiceNo"].ToString();
                    if (!(oRsMaster["IM_EntryDate"] == null) && oRsMaster["IM_EntryDate"].ToString() != "")
                    {
                        oMaster.EntryDate__IM_EntryDate = Convert.ToDateTime(oRsMaster["IM_EntryDate"].ToString());
                    }
                    oMaster.OrderNo__IM_OrderNo = oRsMaster["IM_OrderNo"].ToString();
                    if (!(oRsMaster["IM_OrderDate"] == null) && oRsMaster["IM_OrderDate"].ToString() != "")
                    {
                        oMaster.OrderDate__IM_OrderDate = Convert.ToDateTime(oRsMaster["IM_OrderDate"].ToString());
                    }
                    oMaster.ChallanNo__IM_ChallanNo = oRsMaster["IM_ChallanNo"].ToString();
                    if (!(oRsMaster["IM_ChallanDate"] == null) && oRsMaster["IM_ChallanDate"].ToString() != "")
                    {
                        oMaster.ChallanDate__IM_ChallanDate = Convert.ToDateTime(oRsMaster["IM_ChallanDate"].ToString());
                    }
                    oMaster.LRNo__IM_LRNo = oRsMaster["IM_LRNo"].ToString();
                    if (!(oRsMaster["IM_LRDate"] == null) && oRsMaster["IM_LRDate"].ToString() != "")
                    {
                        oMaster.LRDate__IM_LRDate = Convert.ToDateTime(oRsMaster["IM_LRDate"].ToString());
                    }
                    oMaster.CustRefNo__IM_CustRefNo = oRsMaster["IM_CustRefNo"].ToString();
                    oMaster.OtherRef__IM_OtherRef = oRsMaster["IM_OtherRef"].ToString();
                    oMaster.BaleNo__IM_BaleNo = oRsMaster["IM_BaleNo"].ToString();
                    oMaster.CashCredit__IM_CashCredit = oRsMaster["IM_CashCredit"].ToString();
                    oMaster.PartyId__IM_CPartyId = Convert.ToInt32(oRsMaster["IM_CPartyId"].ToString());
                    oMaster.CustomerId__IM_CustId = Convert.ToInt32(oRsMaster["IM_CustId"].ToString());
                    // CustName, City and PanNo are aliases from the joined account tables, not
                    // columns of invoice_master. The select list must keep those alias names for
                    // these reads to work.
                    oMaster.CustomerName__IM_CustName = oRsMaster["CustName"].ToString();
                    oMaster.City__IM_City = oRsMaster["City"].ToString();
                    // This value is overwritten when Note3 is read from the row just below, and
                    // overwritten again with AccName before saving. Only the last assignment
                    // reaches the table.
                    oMaster.Note3__IM_Note3 = AccName.ToString();
                    oMaster.PanNo__IM_PanNo = oRsMaster["PanNo"].ToString();

                    oMaster.SuppPartyId__IM_SPartyId = Convert.ToInt32(oRsMaster["IM_SPartyId"].ToString());
                    oMaster.SuppId__IM_SuppId = Convert.ToInt32(oRsMaster["IM_SuppId"].ToString());
                    oMaster.SalesAccId__IM_SalesAccId = Convert.ToInt32(oRsMaster["IM_SalesAccId"].ToString());
                    // SalesAccName comes from the second account_master alias AM1, matched on
                    // IM_SalesAccId.
                    oMaster.SalesAccName__IM_SalesAccName = oRsMaster["SalesAccName"].ToString();
                    oMaster.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(oRsMaster["IM_SalesDrAccId"].ToString());
                    oMaster.AgentId__IM_AgentId = Convert.ToInt32(oRsMaster["IM_AgentId"].ToString());
                    oMaster.SubAgentId__IM_SubAgentId = Convert.ToInt32(oRsMaster["IM_SubAgentId"].ToString());
                    oMaster.HasteId__IM_HasteId = Convert.ToInt32(oRsMaster["IM_HasteId"].ToString());

                    oMaster.TransportName__IM_Transport = oRsMaster["IM_Transport"].ToString();

                    oMaster.Remarks1__IM_Remarks1 = oRsMaster["IM_Remarks1"].ToString();
                    oMaster.Remarks2__IM_Remarks2 = oRsMaster["IM_Remarks2"].ToString();
                    oMaster.Remarks3__IM_Remarks3 = oRsMaster["IM_Remarks3"].ToString();
                    oMaster.Note1__IM_Note1 = oRsMaster["IM_Note1"].ToString();
                    oMaster.Note2__IM_Note2 = oRsMaster["IM_Note2"].ToString();
                    oMaster.Note3__IM_Note3 = oRsMaster["IM_Note3"].ToString();

                    oMaster.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(oRsMaster["IM_TotalAmt01"].ToString());
                    oMaster.Charges01Desc__IM_Charges01Desc = oRsMaster["IM_Charges01Desc"].ToString();
                    // Percentages are copied as raw text, unlike the amounts, which are parsed to
                    // double. Only Charges05Perc is rewritten below.
                    oMaster.Charges01Perc__IM_Charges01Perc = oRsMaster["IM_Charges01Perc"].ToString();
                    oMaster.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(oRsMaster["IM_Charges01Amt"].ToString());
                    oMaster.Charges02Desc__IM_Charges02Desc = oRsMaster["IM_Charges02Desc"].ToString();
                    oMaster.Charges02Perc__IM_Charges02Perc = oRsMaster["IM_Charges02Perc"].ToString();
                    oMaster.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(oRsMaster["IM_Charges02Amt"].ToString());
                    oMaster.Charges03Desc__IM_Charges03Desc = oRsMaster["IM_Charges03Desc"].ToString();
                    oMaster.Charges03Perc__IM_Charges03Perc = oRsMaster["IM_Charges03Perc"].ToString();
                    oMaster.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(oRsMaster["IM_Charges03Amt"].ToString());
                    oMaster.Charges04Desc__IM_Charges04Desc = oRsMaster["IM_Charges04Desc"].ToString();
                    oMaster.Charges04Perc__IM_Charges04Perc = oRsMaster["IM_Charges04Perc"].ToString();
                    oMaster.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(oRsMaster["IM_Charges04Amt"].ToString());
                    oMaster.Charges05Desc__IM_Charges05Desc = oRsMaster["IM_Charges05Desc"].ToString();
                    oMaster.Charges05Perc__IM_Charges05Perc = oRsMaster["IM_Charges05Perc"].ToString();

                    string Per = oRsMaster["IM_Charges05Perc"].ToString();
                    int I = 0;
                    int J = 0;
                    // An empty percentage skips the reformat and keeps the empty raw text.
                    if (Per != "")
                    {
                        I = Per.Length;
                        Per = Per.Substring(0, I - 4);
                        J = Per.IndexOf(",", 2);
                        I = Per.Length - J;
                        Per = Per.Substring(J + 1, I - 1);
                        oMaster.Charges05Perc__IM_Charges05Perc = Per + " %";
                    }

                    // The amount is read from its own column. The text reformat above changes only
                    // the percentage shown.
                    oMaster.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(oRsMaster["IM_Charges05Amt"].ToString());

                    oMaster.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(oRsMaster["IM_TotalAmt02"].ToString());
                    oMaster.Tax01Desc__IM_Tax01Desc = oRsMaster["IM_Tax01Desc"].ToString();
                    oMaster.Tax01Perc__IM_Tax01Perc = oRsMaster["IM_Tax01Perc"].ToString();
                    oMaster.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(oRsMaster["IM_Tax01Amt"].ToString());
                    oMaster.Tax02Desc__IM_Tax02Desc = oRsMaster["IM_Tax02Desc"].ToString();
                    oMaster.Tax02Perc__IM_Tax02Perc = oRsMaster["IM_Tax02Perc"].ToString();
                    oMaster.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(oRsMaster["IM_Tax02Amt"].ToString());
                    oMaster.Tax03Des__IM_Tax03Desc = oRsMaster["IM_Tax03Desc"].ToString();
                    oMaster.Tax03Perc__IM_Tax03Perc = oRsMaster["IM_Tax03Perc"].ToString();
                    oMaster.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(oRsMaster["IM_Tax03Amt"].ToString());
                    oMaster.Tax04Desc__IM_Tax04Desc = oRsMaster["IM_Tax04Desc"].ToString();
                    oMaster.Tax04Perc__IM_Tax04Perc = oRsMaster["IM_Tax04Perc"].ToString();
                    oMaster.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(oRsMaster["IM_Tax04Amt"].ToString());
                    oMaster.Tax05Desc__IM_Tax05Desc = oRsMaster["IM_Tax05Desc"].ToString();
                    oMaster.Tax05Perc__IM_Tax05Perc = oRsMaster["IM_Tax05Perc"].ToString();
                    oMaster.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(oRsMaster["IM_Tax05Amt"].ToString());

                    oMaster.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(oRsMaster["IM_TotalAmt03"].ToString());
                    oMaster.Charges06Desc__IM_Charges06Desc = oRsMaster["IM_Charges06Desc"].ToString();
                    oMaster.Charges06Perc__IM_Charges06Perc = oRsMaster["IM_Charges06Perc"].ToString();
                    oMaster.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(oRsMaster["IM_Charges06Amt"].ToString());
                    oMaster.Charges07Desc__IM_Charges07Desc = oRsMaster["IM_Charges07Desc"].ToString();
                    oMaster.Charges07Perc__IM_Charges07Perc = oRsMaster["IM_Charges07Perc"].ToString();
                    oMaster.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(oRsMaster["IM_Charges07Amt"].ToString());
                    oMaster.Charges08Desc__IM_Charges08Desc = oRsMaster["IM_Charges08Desc"].ToString();
                    oMaster.Charges08Perc__IM_Charges08Perc = oRsMaster["IM_Charges08Perc"].ToString();
                    oMaster.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(oRsMaster["IM_Charges08Amt"].ToString());
                    oMaster.Charges09Desc__IM_Charges09Desc = oRsMaster["IM_Charges09Desc"].ToString();
                    oMaster.Charges09Perc__IM_Charges09Perc = oRsMaster["IM_Charges09Perc"].ToString();
                    oMaster.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(oRsMaster["IM_Charges09Amt"].ToString());
                    oMaster.Charges10Desc__IM_Charges10Desc = oRsMaster["IM_Charges10Desc"].ToString();
                    oMaster.Charges10Perc__IM_Charges10Perc = oRsMaster["IM_Charges10Perc"].ToString();
                    oMaster.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(oRsMaster["IM_Charges10Amt"].ToString());

                    oMaster.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(oRsMaster["IM_TotalAmt04"].ToString());
                    oMaster.tax06Desc__IM_Tax06Desc = oRsMaster["IM_Tax06Desc"].ToString();
                    oMaster.Tax06Perc__IM_Tax06Perc = oRsMaster["IM_Tax06Perc"].ToString();
                    oMaster.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(oRsMaster["IM_Tax06Amt"].ToString());
                    oMaster.tax07Desc__IM_Tax07Desc = oRsMaster["IM_Tax07Desc"].ToString();
                    oMaster.Tax07Perc__IM_Tax07Perc = oRsMaster["IM_Tax07Perc"].ToString();
                    oMaster.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(oRsMaster["IM_Tax07Amt"].ToString());
                    oMaster.tax08Desc__IM_Tax08Desc = oRsMaster["IM_Tax08Desc"].ToString();
                    oMaster.Tax08Perc__IM_Tax08Perc = oRsMaster["IM_Tax08Perc"].ToString();
                    oMaster.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(oRsMaster["IM_Tax08Amt"].ToString());
                    oMaster.tax09Desc__IM_Tax09Desc = oRsMaster["IM_Tax09Desc"].ToString();
                    oMaster.Tax09Perc__IM_Tax09Perc = oRsMaster["IM_Tax09Perc"].ToString();
                    oMaster.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(oRsMaster["IM_Tax09Amt"].ToString());
                    oMaster.tax10Desc__IM_Tax10Desc = oRsMaster["IM_Tax10Desc"].ToString();
                    oMaster.Tax10Perc__IM_Tax10Perc = oRsMaster["IM_Tax10Perc"].ToString();
                    oMaster.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(oRsMaster["IM_Tax10Amt"].ToString());

                    oMaster.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(oRsMaster["IM_TotalAmt05"].ToString());
                    oMaster.Charges11Desc__IM_Charges11Desc = oRsMaster["IM_Charges11Desc"].ToString();
                    oMaster.Charges11Perc__IM_Charges11Perc = oRsMaster["IM_Charges11Perc"].ToString();
                    oMaster.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(oRsMaster["IM_Charges11Amt"].ToString());
                    oMaster.Charges12Desc__IM_Charges12Desc = oRsMaster["IM_Charges12Desc"].ToString();
                    oMaster.Charges12Perc__IM_Charges12Perc = oRsMaster["IM_Charges12Perc"].ToString();
                    oMaster.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(oRsMaster["IM_Charges12Amt"].ToString());
                    oMaster.Charges13Desc__IM_Charges13Desc = oRsMaster["IM_Charges13Desc"].ToString();
                    oMaster.Charges13Perc__IM_Charges13Perc = oRsMaster["IM_Charges13Perc"].ToString();
                    oMaster.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(oRsMaster["IM_Charges13Amt"].ToString());
                    oMaster.Charges14Desc__IM_Charges14Desc = oRsMaster["IM_Charges14Desc"].ToString();
                    oMaster.Charges14Perc__IM_Charges14Perc = oRsMaster["IM_Charges14Perc"].ToString();
                    oMaster.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(oRsMaster["IM_Charges14Amt"].ToString());
                    oMaster.Charges15Desc__IM_Charges15Desc = oRsMaster["IM_Charges15Desc"].ToString();
                    oMaster.Charges15Perc__IM_Charges15Perc = oRsMaster["IM_Charges15Perc"].ToString();
                    oMaster.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(oRsMaster["IM_Charges15Amt"].ToString());

                    oMaster.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(oRsMaster["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are copied as stored. This method recomputes no
                    // total from the charge and tax lines.
                    oMaster.RoundOff__IM_RndOff = Convert.ToDouble(oRsMaster["IM_RndOff"].ToString());
                    oMaster.BillAmt__IM_BillAmt = Convert.ToDouble(oRsMaster["IM_BillAmt"].ToString());
                    // This is the final value of Note3: the caller's AccName, whatever the invoice
                    // itself stored.
                    oMaster.Note3__IM_Note3 = AccName;
                    // Every row written here is marked as the original copy.
                    oMaster.OriinalDuplicate__IM_OriginalDup = "Original";
                    // The caller's WithAdd character is stored unchanged in the Visible field of
                    // every row saved in this run.
                    oMaster.Visible__IM_Visible = WithAdd;

                    // Tells the saver to insert a new row rather than update an existing one.
                    // Printing the same invoice twice therefore adds two rows.
                    oMaster.SaveFlag = "New";

                    // MasterId is local to one loop pass and receives the converted result of
                    // Save.
                    long MasterId = 0;

                    // This new AmiData is replaced straight away by the assignment below, so Save
                    // receives the rpt_invoice itself.
                    AmiData oAmiData = new AmiData();

                    // The print object is passed to the saver through its base type, and the
                    // fields set above are what get written. The id returned by Save is not used
                    // further.
                    oAmiData = oMaster;

                    // Save's result is converted with Convert.ToInt64. A result that cannot be
                    // converted throws and ends the run like any other failure.
                    MasterId = Convert.ToInt64(ObjAmiDL.Save(oAmiData));
                }


                // Reached only after every row has been saved. An exception before this point goes
                // straight to the catch block.
                oRsMaster.Close();

                // The result does not report how many rows were saved. 0 means the whole reader
                // was read and every row was saved without an exception, and it is also returned
                // when there were no rows.
                return 0;
            }
            catch (Exception ex)
            {
                // Message format: "Err ~ <class> ~ <method>() : <message> Source : <source>". It
                // is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the exception log is written only after the user
                // closes the message.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // -1 is the only failure signal the caller gets, because the exception itself is
                // not rethrown.
                return -1;
            }
        }

    }
}

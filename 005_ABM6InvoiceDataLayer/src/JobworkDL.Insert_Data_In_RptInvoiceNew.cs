/*
 * Copies jobwork invoice headers into report invoice records. A comma-separated list of IDs is
 * turned into bound parameters for a query that joins each jobwork_master row to its customer,
 * sales account and agent names and to the customer's city and PAN. Each returned row is mapped
 * column by column into a new rpt_invoice, stamped with the machine ID, the caller's account name
 * and fixed markers, and passed to ObjAmiDL.Save before the next row is read. The method relies on
 * members of the partial class (cn, objCmp, oGlobal, ObjAmiDL, LogMessage) and returns 0 when
 * every row is saved, or -1 after any exception is shown to the user and logged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;
using System.Reflection;
using LorraTor;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// WithAdd is stored unchanged in each record's Visible field and AccName becomes each
        /// record's Note3. The return value is 0 or -1 only; how many rows were saved is not
        /// reported, and a failure partway leaves the records saved before it in place.
        /// </summary>
        public int Insert_Data_In_RptInvoiceNew(string strInvList, char WithAdd, string AccName)
        {
            // Declared outside the try block so the catch block can still close a reader that was
            // opened before the exception.
            MySql.Data.MySqlClient.MySqlDataReader oReader = null;
            try
            {
                //Save Data in RptInvoice
                rpt_invoice c = new rpt_invoice();
                // The connection is stored in the shared field cn, so it is the connection the
                // command below runs on.
                cn = objCmp.ConnectForReader(0);
                // A null list becomes an empty string, which splits into one empty ID, so the IN
                // clause always has at least one placeholder. Example: "12, 15" splits into "12"
                // and " 15"; the spaces are trimmed when the values are bound.
                string[] InvIdList = (strInvList ?? "").Split(',');
                // One placeholder name per ID, @InvId0 to @InvIdN-1, so the ID values are bound as
                // parameters rather than pasted into the SQL text.
                List<string> InvParamNames = new List<string>();
                for (int n = 0; n < InvIdList.Length; n++)
                {
                    InvParamNames.Add("@InvId" + n);
                }
                string strSql = "";
                // IM.* supplies every IM_ column read in the loop; the aliases CustName,
                // SalesAccName, City, PanNo and AgentName are the names the loop reads the joined
                // values by.
                strSql = strSql + "select  IM.*, AM.AM_AccName CustName , AM1.AM_AccName SalesAccName, AD.AD_City City ,  AD.AD_PANNO PanNo,AM2.AM_AccName AgentName";
                // Five tables are joined with the comma syntax, so every condition below acts as
                // an inner join.
                strSql = strSql + " from jobwork_master IM,account_master AM , account_master AM1 ,account_detail AD ,account_master AM2";
                // An invoice whose customer, agent or sales account has no account_master row, or
                // whose customer has no account_detail row, is left out of the results and gets no
                // record. A customer with several account_detail rows yields one result row, and
                // one save, for each of them.
                strSql = strSql + " where   IM.IM_CustId = AM.AM_AccId and  IM.IM_AgentID = AM2.AM_AccId ";
                strSql = strSql + " and  IM.IM_SalesAccId = AM1.AM_AccId  and  IM.IM_CustId = AD.AD_AccId ";
                // With two IDs this becomes "IM.IM_Id in (@InvId0,@InvId1)".
                strSql = strSql + " and IM.IM_Id in (" + string.Join(",", InvParamNames) + ")";

                MySql.Data.MySqlClient.MySqlCommand ocmd;
                ocmd = new MySql.Data.MySqlClient.MySqlCommand(strSql, cn);
                for (int n = 0; n < InvIdList.Length; n++)
                {
                    // Names and values share the index n, so the nth placeholder always receives
                    // the nth trimmed ID.
                    ocmd.Parameters.AddWithValue(InvParamNames[n], InvIdList[n].Trim());
                }
                oReader = ocmd.ExecuteReader();
                // A fresh rpt_invoice object is filled and saved for every row.
                while (oReader.Read())
                {
                    c = new rpt_invoice();
                    // Numeric columns go through ToString and Convert. A NULL column gives "",
                    // which makes Convert throw FormatException, so the loop stops and the method
                    // returns -1.
                    c.Id__IM_Id = Convert.ToInt64(oReader["IM_Id"].ToString());
                    // The machine ID comes from oGlobal, not from the IM_MacId column of the row.
                    c.MacId__IM_MacId = oGlobal.MacId;
                    c.RecordId__IM_RecId = Convert.ToInt32(oReader["IM_RecId"].ToString());
                    c.UserId__IM_UserId = Convert.ToInt32(oReader["IM_UserId"].ToString());
                    c.Type__IM_Type = oReader["IM_Type"].ToString();
                    c.InvNo__IM_InvNo = Convert.ToInt32(oReader["IM_InvNo"].ToString());
                    // A NULL date reads as "" through ToString, so this branch is skipped and
                    // Date__IM_Date keeps whatever value a new rpt_invoice holds. A non-empty
                    // value is parsed with the current culture's date rules. The other four date
                    // fields below follow the same rule.
                    if (!(oReader["IM_Date"] == null || oReader["IM_Date"].ToString() == ""))
                    {
                        c.Date__IM_Date = Convert.ToDateTime(oReader["IM_Date"].ToString());
                    }

                    // Text columns never fail: a NULL column becomes an empty string.
                    c.InvoiceNumber__IM_InvoiceNo = oReader["IM_InvoiceNo"].ToString();
                    if (!(oReader["IM_EntryDate"] == null || oReader["IM_EntryDate"].ToString() == ""))
                    {
                        c.EntryDate__IM_EntryDate = Convert.ToDateTime(oReader["IM_EntryDate"].ToString());
                    }

                    c.OrderNo__IM_OrderNo = oReader["IM_OrderNo"].ToString();
                    if (!(oReader["IM_OrderDate"] == null || oReader["IM_OrderDate"].ToString() == ""))
                    {
                        c.OrderDate__IM_OrderDate = Convert.ToDateTime(oReader["IM_OrderDate"].ToString());
                    }

                    c.ChallanNo__IM_ChallanNo = oReader["IM_ChallanNo"].ToString();
                    if (!(oReader["IM_ChallanDate"] == null || oReader["IM_ChallanDate"].ToString() == ""))
                    {
                        c.ChallanDate__IM_ChallanDate = Convert.ToDateTime(oReader["IM_ChallanDate"].ToString());
                    }

                    c.LRNo__IM_LRNo = oReader["IM_LRNo"].ToString();
                    if (!(oReader["IM_LRDate"] == null || oReader["IM_LRDate"].ToString() == ""))
                    {
                        c.LRDate__IM_LRDate = Convert.ToDateTime(oReader["IM_LRDate"].ToString());
                    }

                    c.CustRefNo__IM_CustRefNo = oReader["IM_CustRefNo"].ToString();
                    c.OtherRef__IM_OtherRef = oReader["IM_OtherRef"].ToString();
                    c.BaleNo__IM_BaleNo = oReader["IM_BaleNo"].ToString();
                    c.CashCredit__IM_CashCredit = oReader["IM_CashCredit"].ToString();
                    c.PartyId__IM_CPartyId = Convert.ToInt32(oReader["IM_CPartyId"].ToString());
                    c.CustomerId__IM_CustId = Convert.ToInt32(oReader["IM_CustId"].ToString());
                    c.CustomerName__IM_CustName = oReader["CustName"].ToString();
                    c.City__IM_City = oReader["City"].ToString();
                    // Note3 is assigned three times. AccName is set here, the row's IM_Note3
                    // replaces it at the Note2 step, and AccName is written again just before the
                    // save, so the saved value is AccName. A null AccName throws here and sends
                    // the method to the catch block.
                    c.Note3__IM_Note3 = AccName.ToString();

                    c.PanNo__IM_PanNo = oReader["PanNo"].ToString();

                    c.SuppPartyId__IM_SPartyId = Convert.ToInt32(oReader["IM_SPartyId"].ToString());
                    c.SuppId__IM_SuppId = Convert.ToInt32(oReader["IM_SuppId"].ToString());
                    c.SalesAccId__IM_SalesAccId = Convert.ToInt32(oReader["IM_SalesAccId"].ToString());
                    c.SalesAccName__IM_SalesAccName = oReader["SalesAccName"].ToString();
                    c.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(oReader["IM_SalesDrAccId"].ToString());
                    c.AgentId__IM_AgentId = Convert.ToInt32(oReader["IM_AgentId"].ToString());

                    c.AgentName__IM_AgentName = oReader["AgentName"].ToString();
                    c.SubAgentId__IM_SubAgentId = Convert.ToInt32(oReader["IM_SubAgentId"].ToString());

                    c.HasteId__IM_HasteId = Convert.ToInt32(oReader["IM_HasteId"].ToString());

                    c.TransportName__IM_Transport = oReader["IM_Transport"].ToString();
                    c.Remarks1__IM_Remarks1 = oReader["IM_Remarks1"].ToString();
                    c.Remarks2__IM_Remarks2 = oReader["IM_Remarks2"].ToString();
                    c.Remarks3__IM_Remarks3 = oReader["IM_Remarks3"].ToString();
                    c.Note1__IM_Note1 = oReader["IM_Note1"].ToString();
                    c.Note2__IM_Note2 = oReader["IM_Note2"].ToString();
                    c.Note3__IM_Note3 = oReader["IM_Note3"].ToString();


                    // Add
                    c.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(oReader["IM_TotalAmt01"].ToString());
                    c.Charges01Desc__IM_Charges01Desc = oReader["IM_Charges01Desc"].ToString();
                    c.Charges01Perc__IM_Charges01Perc = oReader["IM_Charges01Perc"].ToString();
                    c.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(oReader["IM_Charges01Amt"].ToString());

                    c.Charges02Desc__IM_Charges02Desc = oReader["IM_Charges02Desc"].ToString();
                    c.Charges02Perc__IM_Charges02Perc = oReader["IM_Charges02Perc"].ToString();
                    c.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(oReader["IM_Charges02Amt"].ToString());

                    c.Charges03Desc__IM_Charges03Desc = oReader["IM_Charges03Desc"].ToString();
                    c.Charges03Perc__IM_Charges03Perc = oReader["IM_Charges03Perc"].ToString();
                    c.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(oReader["IM_Charges03Amt"].ToString());

                    c.Charges04Desc__IM_Charges04Desc = oReader["IM_Charges04Desc"].ToString();
                    c.Charges04Perc__IM_Charges04Perc = oReader["IM_Charges04Perc"].ToString();
                    c.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(oReader["IM_Charges04Amt"].ToString());

                    c.Charges05Desc__IM_Charges05Desc = oReader["IM_Charges05Desc"].ToString();
                    c.Charges05Perc__IM_Charges05Perc = oReader["IM_Charges05Perc"].ToString();
                    // Only the fifth charge's percentage text is reshaped for display; every other
                    // Perc field is copied unchanged.
                    string CA = oReader["IM_Charges05Perc"].ToString();
                    int p = 0;
                    p = CA.Length;
                    // Text shorter than six characters keeps its raw value.
                    if (p >= 6)
                    {
                        // The last four characters are dropped, then everything after the first
                        // comma found at index 2 or later is kept. Example: "1,2,18.50000" is cut
                        // to "1,2,18.5", the comma at index 3 is found, and "18.5" remains.
                        CA = CA.Substring(0, p - 4);
                        // The search starts at index 2, which the length check keeps inside the
                        // string. If no comma is found, location is -1, p becomes the full length
                        // plus one, and the whole cut text is kept. Example: "123456" is cut to
                        // "12" and becomes "12 %".
                        int location = CA.IndexOf(",", 2);
                        p = CA.Length - location;
                        CA = CA.Substring(location + 1, (p - 1));


                        // This replaces the raw text set a few lines above, and only when the
                        // length check passes.
                        c.Charges05Perc__IM_Charges05Perc = CA + " %";
                    }
                    // The charge and tax amounts and the running totals below are copied as
                    // stored; this method recomputes no totals.
                    c.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(oReader["IM_Charges05Amt"].ToString());

                    // Total
                    c.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(oReader["IM_TotalAmt02"].ToString());

                    // Add
                    c.Tax01Desc__IM_Tax01Desc = oReader["IM_Tax01Desc"].ToString();
                    c.Tax01Perc__IM_Tax01Perc = oReader["IM_Tax01Perc"].ToString();
                    c.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(oReader["IM_Tax01Amt"].ToString());
                    c.Tax02Desc__IM_Tax02Desc = oReader["IM_Tax02Desc"].ToString();
                    c.Tax02Perc__IM_Tax02Perc = oReader["IM_Tax02Perc"].ToString();
                    c.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(oReader["IM_Tax02Amt"].ToString());
                    c.Tax03Des__IM_Tax03Desc = oReader["IM_Tax03Desc"].ToString();
                    c.Tax03Perc__IM_Tax03Perc = oReader["IM_Tax03Perc"].ToString();
                    c.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(oReader["IM_Tax03Amt"].ToString());
                    c.Tax04Desc__IM_Tax04Desc = oReader["IM_Tax04Desc"].ToString();
                    c.Tax04Perc__IM_Tax04Perc = oReader["IM_Tax04Perc"].ToString();
                    c.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(oReader["IM_Tax04Amt"].ToString());
                    c.Tax05Desc__IM_Tax05Desc = oReader["IM_Tax05Desc"].ToString();
                    c.Tax05Perc__IM_Tax05Perc = oReader["IM_Tax05Perc"].ToString();
                    c.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(oReader["IM_Tax05Amt"].ToString());

                    // Total
                    c.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(oReader["IM_TotalAmt03"].ToString());

                    /******************************  Add  ******************************/
                    c.Charges06Desc__IM_Charges06Desc = oReader["IM_Charges06Desc"].ToString();
                    c.Charges06Perc__IM_Charges06Perc = oReader["IM_Charges06Perc"].ToString();
                    c.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(oReader["IM_Charges06Amt"].ToString());

                    c.Charges07Desc__IM_Charges07Desc = oReader["IM_Charges07Desc"].ToString();
                    c.Charges07Perc__IM_Charges07Perc = oReader["IM_Charges07Perc"].ToString();
                    c.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(oReader["IM_Charges07Amt"].ToString());

                    c.Charges08Desc__IM_Charges08Desc = oReader["IM_Charges08Desc"].ToString();
                    c.Charges08Perc__IM_Charges08Perc = oReader["IM_Charges08Perc"].ToString();
                    c.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(oReader["IM_Charges08Amt"].ToString());

                    c.Charges09Desc__IM_Charges09Desc = oReader["IM_Charges09Desc"].ToString();
                    c.Charges09Perc__IM_Charges09Perc = oReader["IM_Charges09Perc"].ToString();
                    c.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(oReader["IM_Charges09Amt"].ToString());

                    c.Charges10Desc__IM_Charges10Desc = oReader["IM_Charges10Desc"].ToString();
                    c.Charges10Perc__IM_Charges10Perc = oReader["IM_Charges10Perc"].ToString();
                    c.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(oReader["IM_Charges10Amt"].ToString());

                    /********************************** Total    **********************************/
                    c.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(oReader["IM_TotalAmt04"].ToString());

                    /******************************  Add -  Tax***********************************/
                    c.tax06Desc__IM_Tax06Desc = oReader["IM_Tax06Desc"].ToString();
                    c.Tax06Perc__IM_Tax06Perc = oReader["IM_Tax06Perc"].ToString();
                    c.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(oReader["IM_Tax06Amt"].ToString());

                    c.tax07Desc__IM_Tax07Desc = oReader["IM_Tax07Desc"].ToString();
                    c.Tax07Perc__IM_Tax07Perc = oReader["IM_Tax07Perc"].ToString();
                    c.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(oReader["IM_Tax07Amt"].ToString());

                    c.tax08Desc__IM_Tax08Desc = oReader["IM_Tax08Desc"].ToString();
                    c.Tax08Perc__IM_Tax08Perc = oReader["IM_Tax08Perc"].ToString();
                    c.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(oReader["IM_Tax08Amt"].ToString());

                    c.tax09Desc__IM_Tax09Desc = oReader["IM_Tax09Desc"].ToString();
                    c.Tax09Perc__IM_Tax09Perc = oReader["IM_Tax09Perc"].ToString();
                    c.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(oReader["IM_Tax09Amt"].ToString());

                    c.tax10Desc__IM_Tax10Desc = oReader["IM_Tax10Desc"].ToString();
                    c.Tax10Perc__IM_Tax10Perc = oReader["IM_Tax10Perc"].ToString();
                    c.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(oReader["IM_Tax10Amt"].ToString());

                    /********************************** Total    **********************************/
                    // Total 
                    c.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(oReader["IM_TotalAmt05"].ToString());


                    /******************************  Add  ******************************/
                    c.Charges11Desc__IM_Charges11Desc = oReader["IM_Charges11Desc"].ToString();
                    c.Charges11Perc__IM_Charges11Perc = oReader["IM_Charges11Perc"].ToString();
                    c.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(oReader["IM_Charges11Amt"].ToString());

                    c.Charges12Desc__IM_Charges12Desc = oReader["IM_Charges12Desc"].ToString();
                    c.Charges12Perc__IM_Charges12Perc = oReader["IM_Charges12Perc"].ToString();
                    c.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(oReader["IM_Charges12Amt"].ToString());

                    c.Charges13Desc__IM_Charges13Desc = oReader["IM_Charges13Desc"].ToString();
                    c.Charges13Perc__IM_Charges13Perc = oReader["IM_Charges13Perc"].ToString();
                    c.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(oReader["IM_Charges13Amt"].ToString());

                    c.Charges14Desc__IM_Charges14Desc = oReader["IM_Charges14Desc"].ToString();
                    c.Charges14Perc__IM_Charges14Perc = oReader["IM_Charges14Perc"].ToString();
                    c.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(oReader["IM_Charges14Amt"].ToString());

                    c.Charges15Desc__IM_Charges15Desc = oReader["IM_Charges15Desc"].ToString();
                    c.Charges15Perc__IM_Charges15Perc = oReader["IM_Charges15Perc"].ToString();
                    c.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(oReader["IM_Charges15Amt"].ToString());

                    /********************************** Total    **********************************/
                    // Total 
                    c.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(oReader["IM_TotalAmt06"].ToString());

                    /********************************** Final Line    **********************************/
                    // Final Total
                    c.RoundOff__IM_RndOff = (Convert.ToDouble(oReader["IM_RndOff"].ToString()));
                    c.BillAmt__IM_BillAmt = (Convert.ToDouble(oReader["IM_BillAmt"].ToString()));

                    c.Note3__IM_Note3 = AccName;


                    // Every record written by this method is marked "Original".
                    c.OriinalDuplicate__IM_OriginalDup = "Original";
                    // The char from the caller is stored as is, the same for every row in this
                    // call.
                    c.Visible__IM_Visible = WithAdd;

                    c.SaveFlag = "New";

                    Int64 RetId = 0;
                    AmiData oAmiData = new AmiData();

                    // Save receives the record as an AmiData, so rpt_invoice must convert to that
                    // type. The cast throws if it does not.
                    oAmiData = (AmiData)c;

                    // Each record is saved while the reader is still open, one call per row. An
                    // exception from Save ends the loop, and earlier saves are not undone by this
                    // method.
                    RetId = Convert.ToInt64(ObjAmiDL.Save(oAmiData));

                }
                // The reader is closed here on the success path and in the catch block on failure.
                oReader.Close();
                ////End of Savig Data in RptInvoice

                return 0;
            }
            catch (Exception Ex)
            {
                // The reader is null when the failure happened before ExecuteReader, and IsClosed
                // prevents closing it a second time.
                if (oReader != null && !oReader.IsClosed)
                {
                    oReader.Close();
                }
                // The message names the runtime class, this method and the exception text and
                // source, for example "Err ~ JobworkDL ~  Insert_Data_In_RptInvoiceNew()  :
                // <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show blocks the calling thread until the user dismisses it, so the
                // log entry below is written only after that.
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // -1 is the only failure signal the caller receives; the exception itself is not
                // rethrown.
                return -1;
            }

        }

    }
}

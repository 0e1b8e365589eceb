/*
 * Copies selected purchase challan records, with the customer name, agent name and customer city,
 * into report rows that are saved through ObjAmiDL. Both public methods take a comma-separated id
 * list and turn it into named parameters with BuildInvoiceIdParameters. Each then runs one joined
 * select on the connection held in the shared cn field and saves one new rpt_invoice for every row
 * returned. The two differ only in Remarks3: the first copies the column, and the second writes
 * the Header argument. Each returns 0 after all rows are read, or -1 after any exception, which is
 * shown in a message box and written to the exception log.
 */
namespace ABM6_Challan.DataLayer
{
    using LorraTor;
    using System;
    using System.Reflection;

    using System.Windows.Forms;  
    using MySql.Data.MySqlClient; 

    using System.Collections.Generic;

    public partial class PChallanDL
    {
        private static string BuildInvoiceIdParameters(string idList, List<MySqlParameter> parameters)
        {
            List<string> names = new List<string>();
            // A null list is treated as empty text. Splitting empty text still yields one empty
            // entry, so one parameter with an empty value is added and the IN clause is never left
            // empty. An entry between two adjacent commas also becomes an empty-string parameter.
            // Values are passed as trimmed strings, not as parsed numbers.
            foreach (string id in (idList ?? "").Split(','))
            {
                string name = "@invId" + parameters.Count;
                parameters.Add(new MySqlParameter(name, id.Trim()));
                names.Add(name);
            }
            return string.Join(",", names.ToArray());
        }

        /// <summary>
        /// For each purchase challan whose IM_Id is in strInvList, builds and saves one report row,
        /// storing WithAddress unchanged in the row's Visible field. Returns 0 when every row was
        /// read and saved, and -1 when anything throws.
        /// </summary>
        public int Insert_Data_In_RptInvoice(string strInvList , char WithAddress)
        {
            // Declared outside the try so the catch can close a reader that a failure left open
            // partway through the loop.
            MySqlDataReader r = null;
            try
            {
                // A fresh row object is created for every record. Date fields are only assigned
                // when the column has a value, so an empty date keeps the row object's default.
                ABM6_Quote.Defination.rpt_invoice ra = new ABM6_Quote.Defination.rpt_invoice();
                // The connection is stored in the shared cn field and is opened before the query
                // text is built.
                this.cn = this.objCmp.ConnectForReader(0L);
                // The comma joins act as inner joins. A challan is returned only if its agent and
                // its customer both exist in account_master and the customer has an account_detail
                // row. A customer with several account_detail rows yields one saved row per detail
                // row.
                string s = " select   OM.*,A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City   ";
                s += " from purchasechallan_master OM, account_master C, account_master A,account_detail P  ";
                s += " where    OM.IM_AgentId = A.AM_Accid and P.AD_AccId =   OM.IM_CustId  ";
                s += " and   OM.IM_CustId = C.AM_AccId      ";
                List<MySqlParameter> idParams = new List<MySqlParameter>();
                // Only the generated placeholder names are pasted into the SQL text. The id values
                // travel as parameters, which are attached on the following lines.
                s = s+ " and   OM.IM_Id in ("+BuildInvoiceIdParameters(strInvList, idParams)+")";
                  
                MySqlCommand command = new MySqlCommand(s, this.cn);
                command.Parameters.AddRange(idParams.ToArray());
                r = command.ExecuteReader();
                while (r.Read())
                {
                    ra = new ABM6_Quote.Defination.rpt_invoice();
                    // Numeric columns go through ToString and Convert. A NULL column reads as
                    // DBNull, whose text is empty, so Convert throws a FormatException. That ends
                    // the loop and returns -1, and rows saved before it are not undone by this
                    // method.
                    ra.Id__IM_Id = Convert.ToInt64(r["IM_Id"].ToString());
                    // MacId comes from the running session held in oGlobal, not from the stored
                    // challan.
                    ra.MacId__IM_MacId = this.oGlobal.MacId;
                    ra.RecordId__IM_RecId = Convert.ToInt32(r["IM_RecId"].ToString());
                    ra.UserId__IM_UserId = Convert.ToInt32(r["IM_UserId"].ToString());
                    ra.Type__IM_Type = r["IM_Type"].ToString();
                    ra.InvNo__IM_InvNo = Convert.ToInt32(r["IM_InvNo"].ToString());
                    // The reader's indexer returns DBNull rather than null for a NULL column, so
                    // it is the empty-text test that actually skips NULL dates.
                    if ((r["IM_Date"] != null) && (r["IM_Date"].ToString() != ""))
                    {
                        ra.Date__IM_Date = Convert.ToDateTime(r["IM_Date"].ToString());
                    }
                    ra.InvoiceNumber__IM_InvoiceNo = r["IM_InvoiceNo"].ToString();
                    if ((r["IM_EntryDate"] != null) && (r["IM_EntryDate"].ToString() != ""))
                    {
                        ra.EntryDate__IM_EntryDate = Convert.ToDateTime(r["IM_EntryDate"].ToString());
                    }
                    ra.OrderNo__IM_OrderNo = r["IM_OrderNo"].ToString();
                    if ((r["IM_OrderDate"] != null) && (r["IM_OrderDate"].ToString() != ""))
                    {
                        ra.OrderDate__IM_OrderDate = Convert.ToDateTime(r["IM_OrderDate"].ToString());
                    }
                    
                    ra.ChallanNo__IM_ChallanNo = r["IM_ChallanNo"].ToString();
                    if ((r["IM_ChallanDate"] != null) && (r["IM_ChallanDate"].ToString() != ""))
                    {
                        ra.ChallanDate__IM_ChallanDate = Convert.ToDateTime(r["IM_ChallanDate"].ToString());
                    }
                    ra.LRNo__IM_LRNo = r["IM_LRNo"].ToString();
                    if ((r["IM_LRDate"] != null) && (r["IM_LRDate"].ToString() != ""))
                    {
                        ra.LRDate__IM_LRDate = Convert.ToDateTime(r["IM_LRDate"].ToString());
                    }
                    ra.CustRefNo__IM_CustRefNo = r["IM_CustRefNo"].ToString();
                    ra.OtherRef__IM_OtherRef = r["IM_OtherRef"].ToString();
                    ra.BaleNo__IM_BaleNo = r["IM_BaleNo"].ToString();
                    ra.CashCredit__IM_CashCredit = r["IM_CashCredit"].ToString();
                    ra.PartyId__IM_CPartyId = Convert.ToInt32(r["IM_CPartyId"].ToString());
                    ra.CustomerId__IM_CustId = Convert.ToInt32(r["IM_CustId"].ToString());
                    // CustName, City and AgentName are the aliases defined in the select list, not
                    // columns of the challan table.
                    ra.CustomerName__IM_CustName = r["CustName"].ToString();
                    
                    ra.City__IM_City = r["City"].ToString();
                    ra.SuppPartyId__IM_SPartyId = Convert.ToInt32(r["IM_SPartyId"].ToString());
                    ra.SuppId__IM_SuppId = Convert.ToInt32(r["IM_SuppId"].ToString());
                    ra.SalesAccId__IM_SalesAccId = Convert.ToInt32(r["IM_SalesAccId"].ToString());
                    ra.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(r["IM_SalesDrAccId"].ToString());
                    ra.AgentId__IM_AgentId = Convert.ToInt32(r["IM_AgentId"].ToString());
                    ra.AgentName__IM_AgentName = r["AgentName"].ToString();
                    ra.SubAgentId__IM_SubAgentId = Convert.ToInt32(r["IM_SubAgentId"].ToString());
                    ra.HasteId__IM_HasteId = Convert.ToInt32(r["IM_HasteId"].ToString());
                    ra.TransportName__IM_Transport = r["IM_Transport"].ToString();
                    ra.From__IM_From = r["IM_From"].ToString();
                    ra.To__IM_To = r["IM_To"].ToString();
                    ra.DeliveryAt__IM_DeliveryAt = r["IM_DeliveryAt"].ToString();
                    ra.Freight__IM_Freight = r["IM_Freight"].ToString();
                    ra.Weight__IM_Weight = r["IM_Weight"].ToString();
                    ra.Courier__IM_Courier = r["IM_Courier"].ToString();
                    ra.Insurance__IM_Insurance = r["IM_Insurance"].ToString();
                    ra.Rno__IM_RNo = r["IM_Rno"].ToString();
                    ra.Remarks1__IM_Remarks1 = r["IM_Remarks1"].ToString();
                    ra.Remarks2__IM_Remarks2 = r["IM_Remarks2"].ToString();
                    ra.Remarks3__IM_Remarks3 = r["IM_Remarks3"].ToString();
                    ra.Note1__IM_Note1 = r["IM_Note1"].ToString();
                    ra.Note2__IM_Note2 = r["IM_Note2"].ToString();
                    ra.Note3__IM_Note3 = r["IM_Note3"].ToString();
                    ra.BillAmt__IM_BillAmt = Convert.ToDouble(r["IM_BillAmt"].ToString());
                    ra.SubTotal__IT_SubTotal = ra.PendingAmount;
                    // Every row is saved as an "Original" copy with SaveFlag "New"; these values
                    // are fixed here, not read from the challan.
                    ra.OriinalDuplicate__IM_OriginalDup = "Original";
                    ra.Visible__IM_Visible = WithAddress;
                    ra.SaveFlag = "New";
                    
                    long num = 0L;
                    AmiData oAmiData = new AmiData();
                    // The rpt_invoice is assigned to an AmiData variable so that it can be handed
                    // to ObjAmiDL.Save, whose result is converted to long.
                    oAmiData = ra;
                    num = Convert.ToInt64(this.ObjAmiDL.Save(oAmiData));
                }
                // The reader is closed here on the success path, and in the catch when an
                // exception occurs.
                r.Close();
                // Zero is returned whether or not any id matched, so an id list that matches
                // nothing saves nothing and still reports success.
                return 0;
            }
            catch (Exception exception)
            {
                // Closes the reader only if it exists and is still open. The failure may come
                // before ExecuteReader has run, or after the close on the success path.
                if (r != null && !r.IsClosed) r.Close();
                // The message joins the runtime class name, this method's name, the exception text
                // and its source. Example: "Err ~ PChallanDL ~  Insert_Data_In_RptInvoice()  :
                // ..." for a PChallanDL instance.
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log write and the -1
                // return happen only afterwards.
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return -1;
            }
        }




        /// <summary>
        /// Uses the same query, mapping and 0/-1 return as Insert_Data_In_RptInvoice. The one
        /// difference is that the saved Remarks3 is the Header argument instead of the challan's
        /// IM_Remarks3 column.
        /// </summary>
        public int Insert_Data_In_RptInvoice_torvavo(string strInvList, char WithAddress,string Header)
        {
            MySqlDataReader r = null;
            try
            {
                ABM6_Quote.Defination.rpt_invoice ra = new ABM6_Quote.Defination.rpt_invoice();
                this.cn = this.objCmp.ConnectForReader(0L);
                string s = " select   OM.*,A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City   ";
                s += " from purchasechallan_master OM, account_master C, account_master A,account_detail P  ";
                s += " where    OM.IM_AgentId = A.AM_Accid and P.AD_AccId =   OM.IM_CustId  ";
                s += " and   OM.IM_CustId = C.AM_AccId      ";
                List<MySqlParameter> idParams = new List<MySqlParameter>();
                // The id list is bound through the same generated placeholders, so a null or empty
                // list again yields one empty-valued parameter.
                s = s + " and   OM.IM_Id in (" + BuildInvoiceIdParameters(strInvList, idParams) + ")";

                MySqlCommand command = new MySqlCommand(s, this.cn);
                command.Parameters.AddRange(idParams.ToArray());
                r = command.ExecuteReader();
                while (r.Read())
                {
                    ra = new ABM6_Quote.Defination.rpt_invoice();
                    // The same conversions apply here: a NULL numeric column throws, stops the
                    // loop and returns -1, and earlier rows stay saved.
                    ra.Id__IM_Id = Convert.ToInt64(r["IM_Id"].ToString());
                    ra.MacId__IM_MacId = this.oGlobal.MacId;
                    ra.RecordId__IM_RecId = Convert.ToInt32(r["IM_RecId"].ToString());
                    ra.UserId__IM_UserId = Convert.ToInt32(r["IM_UserId"].ToString());
                    ra.Type__IM_Type = r["IM_Type"].ToString();
                    ra.InvNo__IM_InvNo = Convert.ToInt32(r["IM_InvNo"].ToString());
                    if ((r["IM_Date"] != null) && (r["IM_Date"].ToString() != ""))
                    {
                        ra.Date__IM_Date = Convert.ToDateTime(r["IM_Date"].ToString());
                    }
                    ra.InvoiceNumber__IM_InvoiceNo = r["IM_InvoiceNo"].ToString();
                    if ((r["IM_EntryDate"] != null) && (r["IM_EntryDate"].ToString() != ""))
                    {
                        ra.EntryDate__IM_EntryDate = Convert.ToDateTime(r["IM_EntryDate"].ToString());
                    }
                    ra.OrderNo__IM_OrderNo = r["IM_OrderNo"].ToString();
                    if ((r["IM_OrderDate"] != null) && (r["IM_OrderDate"].ToString() != ""))
                    {
                        ra.OrderDate__IM_OrderDate = Convert.ToDateTime(r["IM_OrderDate"].ToString());
                    }

                    ra.ChallanNo__IM_ChallanNo = r["IM_ChallanNo"].ToString();
                    if ((r["IM_ChallanDate"] != null) && (r["IM_ChallanDate"].ToString() != ""))
                    {
                        ra.ChallanDate__IM_ChallanDate = Convert.ToDateTime(r["IM_ChallanDate"].ToString());
                    }
                    ra.LRNo__IM_LRNo = r["IM_LRNo"].ToString();
                    if ((r["IM_LRDate"] != null) && (r["IM_LRDate"].ToString() != ""))
                    {
                        ra.LRDate__IM_LRDate = Convert.ToDateTime(r["IM_LRDate"].ToString());
                    }
                    ra.CustRefNo__IM_CustRefNo = r["IM_CustRefNo"].ToString();
                    ra.OtherRef__IM_OtherRef = r["IM_OtherRef"].ToString();
                    ra.BaleNo__IM_BaleNo = r["IM_BaleNo"].ToString();
                    ra.CashCredit__IM_CashCredit = r["IM_CashCredit"].ToString();
                    ra.PartyId__IM_CPartyId = Convert.ToInt32(r["IM_CPartyId"].ToString());
                    ra.CustomerId__IM_CustId = Convert.ToInt32(r["IM_CustId"].ToString());
                    ra.CustomerName__IM_CustName = r["CustName"].ToString();

                    ra.City__IM_City = r["City"].ToString();
                    ra.SuppPartyId__IM_SPartyId = Convert.ToInt32(r["IM_SPartyId"].ToString());
                    ra.SuppId__IM_SuppId = Convert.ToInt32(r["IM_SuppId"].ToString());
                    ra.SalesAccId__IM_SalesAccId = Convert.ToInt32(r["IM_SalesAccId"].ToString());
                    ra.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(r["IM_SalesDrAccId"].ToString());
                    ra.AgentId__IM_AgentId = Convert.ToInt32(r["IM_AgentId"].ToString());
                    ra.AgentName__IM_AgentName = r["AgentName"].ToString();
                    ra.SubAgentId__IM_SubAgentId = Convert.ToInt32(r["IM_SubAgentId"].ToString());
                    ra.HasteId__IM_HasteId = Convert.ToInt32(r["IM_HasteId"].ToString());
                    ra.TransportName__IM_Transport = r["IM_Transport"].ToString();
                    ra.From__IM_From = r["IM_From"].ToString();
                    ra.To__IM_To = r["IM_To"].ToString();
                    ra.DeliveryAt__IM_DeliveryAt = r["IM_DeliveryAt"].ToString();
                    ra.Freight__IM_Freight = r["IM_Freight"].ToString();
                    ra.Weight__IM_Weight = r["IM_Weight"].ToString();
                    ra.Courier__IM_Courier = r["IM_Courier"].ToString();
                    ra.Insurance__IM_Insurance = r["IM_Insurance"].ToString();
                    ra.Rno__IM_RNo = r["IM_Rno"].ToString();
                    ra.Remarks1__IM_Remarks1 = r["IM_Remarks1"].ToString();
                    ra.Remarks2__IM_Remarks2 = r["IM_Remarks2"].ToString();
                    // IM_Remarks3 is not read from the row in this method; Remarks3 is filled from
                    // Header further down.
                    ra.Note1__IM_Note1 = r["IM_Note1"].ToString();
                    ra.Note2__IM_Note2 = r["IM_Note2"].ToString();
                    ra.Note3__IM_Note3 = r["IM_Note3"].ToString();
                    ra.BillAmt__IM_BillAmt = Convert.ToDouble(r["IM_BillAmt"].ToString());
                    ra.SubTotal__IT_SubTotal = ra.PendingAmount;
                    ra.OriinalDuplicate__IM_OriginalDup = "Original";
                    ra.Visible__IM_Visible = WithAddress;
                    // Header is stored exactly as passed, and the same text goes on every row
                    // saved by this call.
                    ra.Remarks3__IM_Remarks3 = Header;
                    ra.SaveFlag = "New";

                    long num = 0L;
                    AmiData oAmiData = new AmiData();
                    oAmiData = ra;
                    num = Convert.ToInt64(this.ObjAmiDL.Save(oAmiData));
                }
                // Closing here covers the success path; the catch closes the reader when an
                // exception interrupts the loop.
                r.Close();
                return 0;
            }
            catch (Exception exception)
            {
                // The same guarded close as in the first method, because the reader may be null or
                // already closed when the exception arrives.
                if (r != null && !r.IsClosed) r.Close();
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                // As above, the user must dismiss the box before the exception log is written and
                // -1 is returned.
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return -1;
            }
        }
    }
}

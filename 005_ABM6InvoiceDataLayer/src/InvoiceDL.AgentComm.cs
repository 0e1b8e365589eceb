/*
 * Reads commission bills from the MySQL tables invoice_master, invoice_transaction and
 * account_master/account_detail. One method loads a single bill header into an Invoice. The other
 * copies the lines of several bills into rpt_invoice rows for a report. Both methods open their
 * connection through objCmp.ConnectForReader(0) into the shared field cn. On any exception each
 * shows the message, writes it to oGlobal.objLog and returns a sentinel value in place of its
 * normal result.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Reads the header of agent commission bill Id (the agent is IM_CustId, the commission
        /// account IM_SalesAccId, the TDS account IM_OrderId; an agency bill's supplier IM_SuppId
        /// and its TDS charge text IM_Charges05Perc). Returns null after logging if
        /// anything throws; an Id that matches no row gives an Invoice with Id 0.
        /// </summary>
        public ABM6_Invoice.Defination.Invoice Read_AgentComm(long Id)
        {
            try
            {
                // The connection is stored in the class field cn and is never closed here.
                cn = objCmp.ConnectForReader(0);
                ABM6_Invoice.Defination.Invoice ObjInv = new ABM6_Invoice.Defination.Invoice();
                MySqlCommand cmd = new MySqlCommand("select * from invoice_master where IM_Id = @Id", cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader rd = cmd.ExecuteReader();
                // Only the first matching row is read; when nothing matches, every field keeps the
                // value the Invoice constructor gave it.
                if (rd.Read())
                {
                    // A NULL column turns into an empty string here, and Convert.ToInt64("")
                    // throws, so a NULL in any unguarded numeric column sends the call to the
                    // catch block.
                    ObjInv.Id__IM_Id = Convert.ToInt64(rd["IM_Id"].ToString());
                    ObjInv.RecordId__IM_RecId = Convert.ToInt32(rd["IM_RecId"].ToString());
                    ObjInv.MacId__IM_MacId = Convert.ToInt32(rd["IM_MacId"].ToString());
                    ObjInv.UserId__IM_UserId = Convert.ToInt32(rd["IM_UserId"].ToString());
                    ObjInv.Year__IM_Year = rd["IM_Year"].ToString();
                    ObjInv.Type__IM_Type = rd["IM_Type"].ToString();
                    ObjInv.Prefix__IM_Prefix = rd["IM_Prefix"].ToString();
                    ObjInv.InvNo__IM_InvNo = Convert.ToInt32(rd["IM_InvNo"].ToString());
                    ObjInv.InvoiceNumber__IM_InvoiceNo = rd["IM_InvoiceNo"].ToString();
                    // DBNull.ToString() returns an empty string, so a NULL date leaves
                    // Date__IM_Date at its default instead of throwing.
                    if (rd["IM_Date"].ToString() != "")
                        ObjInv.Date__IM_Date = Convert.ToDateTime(rd["IM_Date"].ToString());
                    if (rd["IM_EntryDate"].ToString() != "")
                        ObjInv.EntryDate__IM_EntryDate = Convert.ToDateTime(rd["IM_EntryDate"].ToString());
                    ObjInv.CustomerId__IM_CustId = Convert.ToInt32(rd["IM_CustId"].ToString());
                    ObjInv.AgentId__IM_AgentId = Convert.ToInt32(rd["IM_AgentId"].ToString());
                    ObjInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(rd["IM_SalesAccId"].ToString());
                    ObjInv.OrderId__IM_OrderId = Convert.ToInt64(rd["IM_OrderId"].ToString());
                    ObjInv.Remarks1__IM_Remarks1 = rd["IM_Remarks1"].ToString();
                    ObjInv.BillAmt__IM_BillAmt = Convert.ToDouble(rd["IM_BillAmt"].ToString());
                    // IM_SuppId is the only guarded id column, so a bill with no supplier still
                    // loads.
                    if (rd["IM_SuppId"].ToString() != "")
                        ObjInv.SuppId__IM_SuppId = Convert.ToInt32(rd["IM_SuppId"].ToString());
                    ObjInv.Charges05Perc__IM_Charges05Perc = rd["IM_Charges05Perc"].ToString();
                }
                rd.Close();
                return ObjInv;
            }
            catch (Exception Ex)
            {
                // The log text has the form "Err ~ InvoiceDL ~  Read_AgentComm()  :   <message>
                // Source : <source>", built from the runtime type and method name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Fills rpt_invoice with one row per line of the agent commission bills in strInvList
        /// (comma-separated ids): the bill's header with the agent as customer, and in each line
        /// the sales invoice it pays commission on (IT_RefId): its number in Extra1, its customer
        /// reference in Extra2, its date in MfgDate and its bill amount in Cut. The bill amount is
        /// given on the first line of each bill only. Returns 0 on success, -1 after an error.
        /// </summary>
        public int Insert_Data_In_RptInvoice_AgentDetail(string strInvList)
        {
            try
            {
                rpt_invoice ObjRpt = new rpt_invoice();
                cn = objCmp.ConnectForReader(0);

                // Spaces and single quotes are stripped and blank entries are dropped, so "'12',
                // 15,," gives ["12","15"]. A null or empty list leaves "in ()", which MySQL
                // rejects, and the call ends in the catch block.
                string[] strIds = (strInvList ?? "").Split(',').Select(s => s.Trim().Trim('\'')).Where(s => s != "").ToArray();
                // Each id gets its own placeholder (@InvId0, @InvId1, …), so the ids are sent as
                // values and are never spliced into the SQL.
                string[] lstParams = new string[strIds.Length];
                for (int i = 0; i < strIds.Length; i++)
                {
                    lstParams[i] = "@InvId" + i;
                }
                // This holds the last bill id seen; starting at 0 makes the first row of the first
                // bill take the amount unless a bill id is 0.
                long lgInvId = 0;
                string strSQL = " select OM.*, OT.*, C.AM_AccName AgentName, I.AM_AccName ItemName, P.AD_PrintingAddress Address, P.AD_City City, ";
                strSQL += " IM.IM_InvoiceNo BillNo, IM.IM_Date BillDate, IM.IM_CustRefNo CustRefNo, IM.IM_BillAmt BillAmt ";
                strSQL += " from invoice_master OM, invoice_transaction OT, account_master C, account_detail P, invoice_master IM, account_master I ";
                strSQL += " where OT.IT_Id = OM.IM_Id and C.AM_AccId = OM.IM_CustId and P.AD_AccId = OM.IM_CustId and OT.IT_RefId = IM.IM_Id and I.AM_AccId = IM.IM_CustId ";
                // The order by bill and serial number keeps each bill's lines together, and the
                // first-line test below depends on that.
                strSQL += " and OM.IM_Id in (" + string.Join(",", lstParams) + ") order by OT.IT_Id, OT.IT_SrNo";

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                for (int i = 0; i < strIds.Length; i++)
                {
                    cmd.Parameters.AddWithValue(lstParams[i], strIds[i]);
                }
                MySqlDataReader rd = cmd.ExecuteReader();
                System.Collections.Generic.List<rpt_invoice> lstRpt = new System.Collections.Generic.List<rpt_invoice>();
                while (rd.Read())
                {
                    ObjRpt = new rpt_invoice();
                    // IM is selected only through aliased columns, so unaliased IM_* and IT_*
                    // names read the commission bill and its line.
                    ObjRpt.Id__IM_Id = Convert.ToInt64(rd["IM_Id"].ToString());
                    // The current machine's id from oGlobal is used, not the MacId stored on the
                    // bill.
                    ObjRpt.MacId__IM_MacId = oGlobal.MacId;
                    ObjRpt.RecordId__IM_RecId = Convert.ToInt32(rd["IM_RecId"].ToString());
                    ObjRpt.UserId__IM_UserId = Convert.ToInt32(rd["IM_UserId"].ToString());
                    ObjRpt.Type__IM_Type = rd["IM_Type"].ToString();
                    ObjRpt.InvNo__IM_InvNo = Convert.ToInt32(rd["IM_InvNo"].ToString());
                    if (rd["IM_Date"].ToString() != "")
                        ObjRpt.Date__IM_Date = Convert.ToDateTime(rd["IM_Date"].ToString());
                    ObjRpt.InvoiceNumber__IM_InvoiceNo = rd["IM_InvoiceNo"].ToString();
                    ObjRpt.CustomerId__IM_CustId = Convert.ToInt32(rd["IM_CustId"].ToString());
                    ObjRpt.CustomerName__IM_CustName = rd["AgentName"].ToString();
                    ObjRpt.AgentId__IM_AgentId = Convert.ToInt32(rd["IM_AgentId"].ToString());
                    ObjRpt.PrintingAddress__IM_PrintingAddress = rd["Address"].ToString();
                    ObjRpt.City__IM_City = rd["City"].ToString();
                    ObjRpt.Remarks1__IM_Remarks1 = rd["IM_Remarks1"].ToString();

                    // The bill amount only on the first line of each bill, so a sum gives it once.
                    if (lgInvId != ObjRpt.Id__IM_Id)
                    {
                        ObjRpt.BillAmt__IM_BillAmt = Convert.ToDouble(rd["IM_BillAmt"].ToString());
                        lgInvId = ObjRpt.Id__IM_Id;
                    }
                    // On later lines of a bill the amount was not assigned, so the words come from
                    // the object's default amount.
                    ObjRpt.BillAmountInWords__IM_BillAountInWords = AmiGridView.CurrencyToWord(ObjRpt.BillAmt__IM_BillAmt, "") + " only /-";

                    ObjRpt.Id__IT_Id = Convert.ToInt64(rd["IT_Id"].ToString());
                    ObjRpt.SrNo__IT_SrNo = Convert.ToInt32(rd["IT_SrNo"].ToString());
                    ObjRpt.ItemId__IT_ItemId = Convert.ToInt32(rd["IT_ItemId"].ToString());
                    ObjRpt.ItemName__IT_ItemName = rd["ItemName"].ToString();
                    ObjRpt.Pcs__IT_Pcs = Convert.ToDouble(rd["IT_Pcs"].ToString());
                    ObjRpt.Rate__IT_Rate = Convert.ToDouble(rd["IT_Rate"].ToString());
                    ObjRpt.SubTotal__IT_SubTotal = Convert.ToDouble(rd["IT_SubTotal"].ToString());
                    ObjRpt.RefId__IT_refId = Convert.ToDouble(rd["IT_RefId"].ToString());
                    ObjRpt.RefType__IT_RefType = rd["IT_RefType"].ToString();
                    ObjRpt.Extra1__IT_Extra1 = rd["BillNo"].ToString();
                    if (rd["BillDate"].ToString() != "")
                        ObjRpt.MfgDate__IT_MfgDate = Convert.ToDateTime(rd["BillDate"].ToString());
                    ObjRpt.Extra2__IT_Extra2 = rd["CustRefNo"].ToString();
                    // Cut takes BillAmt, the sales invoice's amount (IM.IM_BillAmt), while
                    // BillAmt__IM_BillAmt above came from the commission bill's own IM_BillAmt.
                    ObjRpt.Cut__IT_Cut = Convert.ToDouble(rd["BillAmt"].ToString());
                    ObjRpt.OriinalDuplicate__IM_OriginalDup = "Original";
                    ObjRpt.Visible__IM_Visible = 'Y';
                    ObjRpt.SaveFlag = "New";
                    lstRpt.Add(ObjRpt);
                }
                // All rows are gathered in lstRpt and the reader is closed before any
                // ObjAmiDL.Save runs.
                rd.Close();

                // Rows are saved one at a time in query order. If a save throws, the rows saved
                // before it stay saved and the method returns -1.
                for (int i = 0; i < lstRpt.Count; i++)
                {
                    AmiData d = lstRpt[i];
                    ObjAmiDL.Save(d);
                }
                return 0;
            }
            catch (Exception Ex)
            {
                // Uses the same log format as Read_AgentComm and returns -1.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }
    }
}

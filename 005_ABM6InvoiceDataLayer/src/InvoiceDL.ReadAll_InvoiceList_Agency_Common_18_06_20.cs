/*
 * Builds and runs one MySQL query that lists invoice_master rows and fills a caller-supplied
 * DataTable with them. ReadAll_InvoiceList_Agency_Common_18_06_20 assembles the SQL text step by
 * step from an InvoiceFilter, a date-type string and a sort flag. Text values are bound as command
 * parameters, while numeric ids, amounts and the due date are written straight into the SQL text.
 * An EditId above zero narrows the result to a single invoice and skips the date and field
 * filters. The table goes back through the ref argument, and any exception is shown in a message
 * box and logged rather than rethrown.
 */
#region ### NameSpace used ###
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Windows;
using LorraTor;
using Weldano;
#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region ### Variables initialization ###

          
        #endregion      

        #region ### Invoice Methods ###

        /// <summary>
        /// Replaces dt with a new table of matching invoices that also holds the computed RcvdAmt
        /// and PendingAmt columns; DateType picks both the date column that is filtered and the
        /// sort column.
        /// </summary>
        public void ReadAll_InvoiceList_Agency_Common_18_06_20(InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag, ref DataTable dt)
        {
            try
            {
                // dt is set to a new table first, so when an exception is caught the caller
                // receives an empty table.
                dt = new DataTable();
                // Both bounds are reduced to yyyy-MM-dd text, which drops any time part before
                // they are bound to @FromDate and @ToDate.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                MySqlCommand cmd = new MySqlCommand();

                string Qry = "  " + Environment.NewLine;

                Qry = Qry + " select M.IM_ID,M.IM_InvoiceNo,M.IM_EntryDate ,M.IM_Date,M.IM_CustRefNo,M.IM_CPartyId,M.IM_CustId, " + Environment.NewLine;
                Qry = Qry + " M.IM_SPartyId,M.IM_SuppId,M.IM_AgentId,M.IM_BillAmt,M.IM_NetAmt,M.IM_CommPer,IM_Pcs,IM_Mtrs, " + Environment.NewLine;
                Qry = Qry + " M.IM_AgentCommPer,M.IM_LRNo,M.IM_LRDate,M.IM_Transport,M.IM_Remarks2,M.IM_Remarks1,M.IM_PymtDays,IM_Note3,IM_PackingCharges,IM_DeliveryCharges,IM_GRAmt, " + Environment.NewLine;
                Qry = Qry + " IM_ASCommPer,IM_GTaxable,IM_GCGST,IM_GSGST,IM_GIGST,IM_GST,IM_RndOff," + Environment.NewLine;
                // Worked example: BillAmt 1000, NetAmt 700 and GrAmt 100 give RcvdAmt 800 and
                // PendingAmt 200. The BillType filters below reuse the same pending expression.
                Qry = Qry + "  M.IM_Year,M.IM_VchNo,M.IM_CommFlag,M.IM_Prefix,M.IM_GrNo,IM_RcvdDate,(IM_NetAmt + IM_GrAmt) RcvdAmt,(IM_BillAmt- IM_NetAmt - IM_GrAmt) PendingAmt" + Environment.NewLine;
                Qry = Qry + " , M.IM_CPartyName PartyNameCustomer, M.IM_CustName CustomerName ,M.IM_SPartyName PartyNameSupplier ,M.IM_SuppName SupplierName, M.IM_AgentName AgentName, M.IM_CustCity  City ,M.IM_SuppCity SuppCity " + Environment.NewLine;
                // invoice_transaction is added as a comma join only when a bale number is given.
                // The matching condition and the group by further down are added under the same
                // test.
                Qry = Qry + " from invoice_master M " + Environment.NewLine;
                
                //TO get Bale No From Invoice Transaction.
                if (ObjInvoiceFilter.BaleNoTran != null && ObjInvoiceFilter.BaleNoTran != "")
                    Qry += ", invoice_transaction IT";

                // This prefix exclusion applies on every path, including a lookup by EditId.
                Qry = Qry + " where M.IM_Prefix NOT IN ('SR','AC')   " + Environment.NewLine; //Don't show SR and AC Invoices in Regular Section.

                //TO get Bale No From Invoice Transaction.
                if (ObjInvoiceFilter.BaleNoTran != null && ObjInvoiceFilter.BaleNoTran != "")
                    Qry += " and M.IM_Id = IT.IT_Id ";

                // A positive EditId selects one invoice by id. No date, party, amount or bill-type
                // filter is added in that case.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    Qry = Qry + " and  M.IM_Id = " + ObjInvoiceFilter.EditId;                    
                }
                else
                {
                    // This open "and" is completed only by the date clause below, so DateType must
                    // be exactly InvoiceDate, EntryDate or DeliverDate.
                    Qry = Qry + " and" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@ToDate", ToDate);

                    if (DateType.ToString() == "InvoiceDate")//invoice Date
                        Qry = Qry + "  M.IM_Date BETWEEN (@FromDate) and (@ToDate)" + Environment.NewLine;
                    if (DateType.ToString() == "EntryDate") //Entry Date.
                        Qry = Qry + " M.IM_EntryDate BETWEEN (@FromDate) and (@ToDate)" + Environment.NewLine;
                    if (DateType.ToString() == "DeliverDate") //Delivery Date.
                        Qry = Qry + " M.IM_DeliverDate BETWEEN (@FromDate) and (@ToDate)" + Environment.NewLine;

                    // For each id filter, zero means that no filter is applied for that field.
                    if (ObjInvoiceFilter.PartyId != 0)
                        Qry = Qry + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId + Environment.NewLine;

                    if (ObjInvoiceFilter.CustId != 0)
                        Qry = Qry + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;

                    if (ObjInvoiceFilter.Cust2Id != 0)
                        Qry = Qry + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + Environment.NewLine;

                    if (ObjInvoiceFilter.SuppId != 0)
                        Qry = Qry + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId +Environment.NewLine;

                    if (ObjInvoiceFilter.SuppPartyId != 0)
                        Qry = Qry + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId + Environment.NewLine;

                    // The text "--All--" turns the station filter off; any other text must equal
                    // IM_Remarks2 exactly.
                    if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                    {
                        Qry = Qry + " and M.IM_Remarks2=@StationType" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@StationType", ObjInvoiceFilter.StationType.ToString());
                    }

                    if (ObjInvoiceFilter.AgentId != 0)
                        Qry = Qry + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;

                    if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo != "")
                    {
                        Qry = Qry + " and M.IM_InvoiceNo=@InvoiceNo" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                    }

                    if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                    {
                        // @Suffix is bound as one value, so this clause excludes exactly one
                        // prefix string, not a list.
                        Qry = Qry + " and M.IM_Prefix NOT IN (@Suffix)" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix);
                    }

                    if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                    {
                        Qry = Qry + " and M.IM_CommFlag=@CommFlag" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@CommFlag", ObjInvoiceFilter.CommFlag);
                    }

                    if (ObjInvoiceFilter.LRNo != "")
                    {
                        // The literal text "null" selects invoices whose LR number is a single
                        // space. Any other text is a prefix match, so "12" matches both "123" and
                        // "12A".
                        if (ObjInvoiceFilter.LRNo.ToString() == "null")
                            Qry = Qry + " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                        else
                        {
                            Qry = Qry + " and M.IM_LRNo Like CONCAT(@LRNo, '%')" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                        }
                    }

                    if (ObjInvoiceFilter.TransportName != "")
                    {
                        // As with LRNo, the text "null" matches a single-space transport name, but
                        // other text must match the whole value.
                        if (ObjInvoiceFilter.TransportName.ToString() == "null")
                            Qry = Qry + " and M.IM_Transport  = ' ' " + Environment.NewLine;
                        else
                        {
                            Qry = Qry + " and M.IM_Transport = @TransportName" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName);
                        }
                    }

#region PartyCity Details ( GetCustomer City & Supplier City Details)  
                    if (ObjInvoiceFilter.City!= null && ObjInvoiceFilter.City!= "")
                    {
                        // The text "null" selects a single-space customer city, and other text
                        // must match exactly.
                        if (ObjInvoiceFilter.City.ToString() == "null")
                            Qry = Qry + " and M.IM_CustCity  = ' ' " + Environment.NewLine;
                        else
                        {
                            Qry = Qry + " and M.IM_CustCity  = @City" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                        }
                    }

                     if (ObjInvoiceFilter.SuppCity!= null && ObjInvoiceFilter.SuppCity!= "")
                    {
                        // The supplier city uses the same rule, applied to IM_SuppCity.
                        if (ObjInvoiceFilter.SuppCity.ToString() == "null")
                            Qry = Qry + " and M.IM_SuppCity  = ' ' " + Environment.NewLine;
                        else
                        {
                            Qry = Qry + " and M.IM_SuppCity  = @SuppCity" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@SuppCity", ObjInvoiceFilter.SuppCity);
                        }
                    } 
#endregion
                    // A value of -1 means there is no bound. Both bounds are inclusive, so
                    // AmountFrom 500 with AmountTo 1000 keeps bills from 500 through 1000.
                    if (ObjInvoiceFilter.AmountFrom != -1)
                        Qry = Qry + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;

                    if (ObjInvoiceFilter.AmountTo != -1)
                        Qry = Qry + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;

                    if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        Qry = Qry + " and M.IM_CustRefNo=@CustRefNo" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo);
                    }

                    if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                    {
                        // A bill is due when its date plus IM_PymtDays falls before DueDate. A
                        // bill dated day D with 30 payment days counts only if D plus 30 days is
                        // earlier than DueDate.
                        if (ObjInvoiceFilter.BillType == "Due Bills")//Get Due Bills Details.
                            Qry = Qry + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) < '" + ObjInvoiceFilter.DueDate.ToString("yyyy-MM-dd") + "' " + Environment.NewLine;
                    }

                    // Paid means the pending amount is zero and Unpaid means it is positive. Due
                    // Bills gets both the overdue date test above and this positive-pending test,
                    // and G.R.Bills keeps any invoice with a goods-return amount.
                    if (ObjInvoiceFilter.BillType == "Paid Bills")
                        Qry += " and (IM_BillAmt- IM_NetAmt - IM_GrAmt) = 0 ";
                    else if (ObjInvoiceFilter.BillType == "UnPaid Bills" || ObjInvoiceFilter.BillType == "Due Bills") //UnPaid or Due. Same Conditions for Unpaid And Due Bills.
                        Qry += " and  (IM_BillAmt- IM_NetAmt - IM_GrAmt) > 0 ";
                    else if(ObjInvoiceFilter.BillType == "G.R.Bills")
                        Qry += " and   IM_GrAmt > 0 ";
                    // A user filter is added only for positive UserId values.
                    if (ObjInvoiceFilter.UserId > 0)
                        Qry = Qry + " and M.IM_UserId=" + ObjInvoiceFilter.UserId + Environment.NewLine;

                    if (ObjInvoiceFilter.BaleNoTran != null && ObjInvoiceFilter.BaleNoTran != "")
                    {
                        // The bale number is compared with IT_Desc4 only on the filtered path. The
                        // join condition itself is applied on both paths.
                        Qry = Qry + " and IT.IT_Desc4 = @BaleNoTran";
                        cmd.Parameters.AddWithValue("@BaleNoTran", ObjInvoiceFilter.BaleNoTran);
                    }
                }


                // Grouping by IT_Id collapses the rows, so an invoice with several matching
                // transaction lines appears once.
                if (ObjInvoiceFilter.BaleNoTran != null && ObjInvoiceFilter.BaleNoTran != "")
                    Qry += " group by IT.IT_Id";

                if (ObjInvoiceFilter.OrderByFlag != null)
                {
                // With OrderByFlag InvNo, rows sort by invoice date and then customer reference,
                // whatever the DateType is.
                if (ObjInvoiceFilter.OrderByFlag == "InvNo")
                {
                    if (DateType.ToString() == "EntryDate")
                        Qry = Qry + " Order By M.IM_Date, M.IM_CustRefNo " + Environment.NewLine;
                    else
                        Qry = Qry + " Order By M.IM_Date, M.IM_CustRefNo" + Environment.NewLine;
                }
                else
                {
                    // For any other flag, or for no flag, EntryDate sorts by entry date and every
                    // other DateType sorts by invoice date; ties are broken by invoice number.
                    if (DateType.ToString() == "EntryDate") //TO Get Invoice By Entry Date And Inv No
                        Qry = Qry + " Order By M.IM_EntryDate, M.IM_InvoiceNo " + Environment.NewLine;
                    else
                        Qry = Qry + " Order By M.IM_Date, M.IM_InvoiceNo " + Environment.NewLine; //Default Inv No By Invoice Date.
                }
                }
                else //Default Order By Date && Inv No
                {
                    if (DateType.ToString() == "EntryDate") //TO Get Invoice By Entry Date And Inv No
                        Qry = Qry + " Order By M.IM_EntryDate, M.IM_InvoiceNo " + Environment.NewLine;
                    else
                        Qry = Qry + " Order By M.IM_Date, M.IM_InvoiceNo " + Environment.NewLine; //Default Inv No By Invoice Date.
                }
               
                // The table is created again just before the fill, so only rows from this query
                // end up in it.
                dt = new DataTable();
                // The connection for the adapter is taken from objCmp.ConnectForReader(0) and
                // attached to the command that already holds every parameter added above.
                cn = objCmp.ConnectForReader(0);
                cmd.CommandText = Qry;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);

                // Fill adds one column per selected alias, including PartyNameCustomer,
                // CustomerName, City and SuppCity.
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                // The message joins the class name, the method name, the exception text and its
                // source, separated by "~". The same text is shown to the user and written to the
                // exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion 
    }
}

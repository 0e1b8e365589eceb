/*
 * Reads and updates invoice-related rows in MySQL for one company. The constructor keeps the
 * company and global objects and builds tax, invoice-type, voucher, data and rate-list helpers
 * from them. Check_Invoice_Duplication looks up invoice_master by invoice number and returns the
 * stored IM_InvNo, or 0. The two Update_Transport_CustomerWise overloads copy an invoice's
 * transport details, and the customer discount when flagged, onto that customer's account_detail
 * row. None of the methods rethrows: each shows the error, writes it to the exception log and
 * keeps the text in LogMessage.
 */
using System;
using LorraTor;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Account.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Item;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        Company objCmp;
        /// <summary>
        /// Shared by all methods and replaced on each call, so it holds whichever connection the
        /// last method opened.
        /// </summary>
        MySqlConnection cn;
        MySqlConnection localcn;
        TaxType ObjTaxtype;
        InvoiceType ObjInvType;
        ABM6_Global oGlobal;
        public long InvoiceId;
        private VoucherDL oVDL;
         ABM6_Item.RateListDL ObjRateListDL;
        /// <summary>
        /// Set only in the catch blocks, so it holds the most recent error text and is not cleared
        /// by a later successful call.
        /// </summary>
        public string LogMessage = "";
        LorraTor.AmiDataDL ObjAmiDL;
        public double TotalPcs = 0;
        /// <summary>
        /// Every helper is built from the same company and global objects passed in here.
        /// </summary>
        public InvoiceDL(Company ObjC, LorraTor.ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjTaxtype = new TaxType(ObjC);
            ObjInvType = new InvoiceType(ObjC);
            oVDL = new VoucherDL(objCmp, oGlobal);
            ObjAmiDL = new AmiDataDL(ObjC, OG);
            ObjRateListDL = new RateListDL(objCmp, oGlobal);


        }
        public long Check_Invoice_Duplication(string InvoiceNo, string Suffix)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                Int64 MC_IdRet = 0;
                string strSQLQuery;
                strSQLQuery = "Select * from invoice_master  where IM_InvoiceNo=@InvoiceNo";
                MySqlCommand Cmd = new MySqlCommand(strSQLQuery, cn);
                // A null invoice number is sent as an empty string rather than as a database NULL.
                Cmd.Parameters.AddWithValue("@InvoiceNo", InvoiceNo ?? "");
                MySqlDataReader oRS = Cmd.ExecuteReader();
                // If several rows share the number, the loop keeps overwriting the result, so the
                // IM_InvNo of the last row read is returned.
                while (oRS.Read())
                {
                    MC_IdRet = Convert.ToInt64(oRS["IM_InvNo"].ToString());
                }
                oRS.Close();
                return MC_IdRet;
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Zero is also the result when no row matches, so a caller cannot tell a failed
                // lookup from a unique number.
                return 0;
            }
        }
        public void Update_Transport_CustomerWise(ref BaseInvoice ObjInvoice)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string strSQLQuery;

                strSQLQuery = "update  account_detail Set AD_Transport=@Transport  " 
                              + " ,AD_TransportId=@TransportId ";
                               // The discount clause here and its parameter below depend on the
                               // same flag, so they must be changed together or the command will
                               // not match its parameters.
                               if (ObjInvoice.custdiscupdateflag == true)
                               {
                                   strSQLQuery = strSQLQuery + " ,AD_Discount=@Discount ";
                               }
                strSQLQuery= strSQLQuery+ "  where AD_AccId=@CustId";

                MySqlCommand oCmd = new MySqlCommand(strSQLQuery, cn);
                // The cast to object lets ?? swap a null value for an empty string, since the
                // property and the string literal have different types.
                oCmd.Parameters.AddWithValue("@Transport", (object)ObjInvoice.TransportName__IM_Transport ?? "");
                oCmd.Parameters.AddWithValue("@TransportId", (object)ObjInvoice.TransportId__IM_TransportId ?? "");
                if (ObjInvoice.custdiscupdateflag == true)
                {
                    oCmd.Parameters.AddWithValue("@Discount", ObjInvoice.custdisc);
                }
                oCmd.Parameters.AddWithValue("@CustId", ObjInvoice.CustomerId__IM_CustId);
                // Updates every account_detail row with this AD_AccId. The affected-row count is
                // not checked, so an unknown customer id changes nothing and raises no error.
                oCmd.ExecuteNonQuery();
      
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);                

            }
        }
        /// <summary>
        /// Works like the overload above, but on a connection opened for DBName.
        /// </summary>
        public void Update_Transport_CustomerWise(ref BaseInvoice ObjInvoice, string DBName)
        {
            try
            {
                cn = objCmp.ConnectForNewConnection(DBName);
                string strSQLQuery;

                // Unlike the other overload, this one sets only AD_Transport and leaves
                // AD_TransportId unchanged.
                strSQLQuery = "update  account_detail Set AD_Transport=@Transport  ";
                     
                if (ObjInvoice.custdiscupdateflag == true)
                {
                    strSQLQuery = strSQLQuery + " ,AD_Discount=@Discount ";
                }
                strSQLQuery = strSQLQuery + "  where AD_AccId=@CustId";
                MySqlCommand oCmd = new MySqlCommand(strSQLQuery, cn);
                oCmd.Parameters.AddWithValue("@Transport", (object)ObjInvoice.TransportName__IM_Transport ?? "");
                if (ObjInvoice.custdiscupdateflag == true)
                {
                    oCmd.Parameters.AddWithValue("@Discount", ObjInvoice.custdisc);
                }
                oCmd.Parameters.AddWithValue("@CustId", ObjInvoice.CustomerId__IM_CustId);
                oCmd.ExecuteNonQuery();

            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
    }
}

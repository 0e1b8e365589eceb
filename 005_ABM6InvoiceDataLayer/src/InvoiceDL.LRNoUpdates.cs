/*
 * Writes shipping, delivery and commission fields into the invoice_master table through MySQL
 * UPDATE commands. Each public method gets a connection from objCmp and stores it in the shared cn
 * field. It then builds one UPDATE, binds most values as parameters through SqlText, and runs it
 * once. On success it returns the invoice Id, or 1 for the delivery update. Any exception is shown
 * in a message box, written to the exception log through oGlobal, and turned into a return of 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        /// <summary>
        /// Turns any field value into the string bound to a parameter; Convert.ToString on a null
        /// object gives an empty string, so a missing field is written as "" rather than as a null.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value);
        }

        /// <summary>
        /// Writes the LR number, LR date, transport, delivery, vehicle, distance, remark and packer
        /// fields of one invoice row. It returns the Id it was given whether or not a row matched,
        /// and 0 when anything throws.
        /// </summary>
        public long UPdate_LRNo_Invoice(BaseInvoice ObjInvoice)
        {
            try
            {
                // The connection goes into the shared cn field, which the command below uses; a
                // later call on this instance replaces it.
                cn = objCmp.ConnectForReader(0);

                // If the value can't be converted to a date, this throws before any SQL runs, and
                // the catch turns it into a return of 0.
                DateTime dtLrDate = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate);

                string ydate = "";
                string mmDate = "";
                string yyDate = "";
                string mDate = "";
                string ssDate = "";
                string hhDate = "";
                ydate = dtLrDate.Day.ToString();
                mmDate = dtLrDate.Minute.ToString();
                yyDate = dtLrDate.Year.ToString();
                mDate = dtLrDate.Month.ToString();
                ssDate = dtLrDate.Second.ToString();
                hhDate = dtLrDate.Hour.ToString();
                string sLRDate = "";
                // The parts are joined without zero padding, so month 3, day 5, hour 9, minute 7
                // and second 4 become year + "/3/5 9:7:4". This string, not a DateTime, is what
                // gets bound to @LRDate.
                sLRDate = yyDate + "/" + mDate + "/" + ydate + " " + hhDate + ":" + mmDate + ":" + ssDate + "";
                string sQry = " update invoice_master  Set IM_LRNo=@LRNo  ";
                sQry = sQry + " , IM_LRDate=@LRDate ";
                // The transport Id goes into the SQL text in its default string form, while the
                // transport name beside it is bound as @Transport.
                sQry = sQry + " , IM_Transport = @Transport" + "  ,IM_TransportId = " + ObjInvoice.TransportId__IM_TransportId + " ";
                sQry = sQry + "   ,IM_DeliveryAt = @DeliveryAt ";
                sQry = sQry + "   ,IM_TransMode = @TransMode ";
                sQry = sQry + "   ,IM_vehicleNo = @vehicleNo ";
                sQry = sQry + "   ,IM_vehicleType = @vehicleType ";
                sQry = sQry + "   ,IM_Distance = @Distance ";
                sQry = sQry + "   ,IM_Remarks1 = @Remarks1 ";
                sQry = sQry + "   ,IM_PackedBy = @PackedBy ";
                // Only the row whose IM_Id equals the Id placed in the text is changed.
                sQry = sQry + "  where IM_Id = " + ObjInvoice.Id__IM_Id + "";

                MySqlCommand oCMD = new MySqlCommand(sQry, cn);
                // Each name here must match a placeholder in sQry. Because every value passes
                // through SqlText, all ten parameters are bound as strings.
                oCMD.Parameters.AddWithValue("@LRNo", SqlText(ObjInvoice.LRNo__IM_LRNo));
                oCMD.Parameters.AddWithValue("@LRDate", sLRDate);
                oCMD.Parameters.AddWithValue("@Transport", SqlText(ObjInvoice.TransportName__IM_Transport));
                oCMD.Parameters.AddWithValue("@DeliveryAt", SqlText(ObjInvoice.DeliveryAt__IM_DeliveryAt));
                oCMD.Parameters.AddWithValue("@TransMode", SqlText(ObjInvoice.TransMode__IM_TransMode));
                oCMD.Parameters.AddWithValue("@vehicleNo", SqlText(ObjInvoice.vehicleNo__IM_vehicleNo));
                oCMD.Parameters.AddWithValue("@vehicleType", SqlText(ObjInvoice.vehicleType__IM_vehicleType));
                oCMD.Parameters.AddWithValue("@Distance", SqlText(ObjInvoice.Distance__IM_Distance));
                oCMD.Parameters.AddWithValue("@Remarks1", SqlText(ObjInvoice.Remarks1__IM_Remarks1));
                oCMD.Parameters.AddWithValue("@PackedBy", SqlText(ObjInvoice.PackedBy__IM_PackedBy));

                // The affected row count is discarded, so a missing row looks the same as a
                // successful update.
                oCMD.ExecuteNonQuery();

                return ObjInvoice.Id__IM_Id;
            }
            catch (Exception ex)
            {

                // LogMessage is a shared field; it holds the class name, the method name, the
                // exception message and its source, separated by tildes.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the log write below waits until the user closes it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
        /// <summary>
        /// Runs the same update as UPdate_LRNo_Invoice, but on a connection opened for the database
        /// named by DBName. A row changes only if that database has one with the same IM_Id.
        /// </summary>
        public long UPdate_LRNo_Invoice_Another(BaseInvoice ObjInvoice,string DBName)
        {
            try
            {
                cn = objCmp.ConnectForNewConnection(DBName);

                DateTime dtLrDate = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate);

                string ydate = "";
                string mmDate = "";
                string yyDate = "";
                string mDate = "";
                string ssDate = "";
                string hhDate = "";
                ydate = dtLrDate.Day.ToString();
                mmDate = dtLrDate.Minute.ToString();
                yyDate = dtLrDate.Year.ToString();
                mDate = dtLrDate.Month.ToString();
                ssDate = dtLrDate.Second.ToString();
                hhDate = dtLrDate.Hour.ToString();
                string sLRDate = "";
                // Builds the same unpadded date string as UPdate_LRNo_Invoice.
                sLRDate = yyDate + "/" + mDate + "/" + ydate + " " + hhDate + ":" + mmDate + ":" + ssDate + "";
                string sQry = " update invoice_master  Set IM_LRNo=@LRNo  ";
                sQry = sQry + " , IM_LRDate=@LRDate ";
                sQry = sQry + " , IM_Transport = @Transport" + "  ,IM_TransportId = " + ObjInvoice.TransportId__IM_TransportId + " ";
                sQry = sQry + "   ,IM_DeliveryAt = @DeliveryAt ";
                sQry = sQry + "   ,IM_TransMode = @TransMode ";
                sQry = sQry + "   ,IM_vehicleNo = @vehicleNo ";
                sQry = sQry + "   ,IM_vehicleType = @vehicleType ";
                sQry = sQry + "   ,IM_Distance = @Distance ";
                sQry = sQry + "   ,IM_Remarks1 = @Remarks1 ";
                sQry = sQry + "   ,IM_PackedBy = @PackedBy ";
                sQry = sQry + "  where IM_Id = " + ObjInvoice.Id__IM_Id + "";

                MySqlCommand oCMD = new MySqlCommand(sQry, cn);
                oCMD.Parameters.AddWithValue("@LRNo", SqlText(ObjInvoice.LRNo__IM_LRNo));
                oCMD.Parameters.AddWithValue("@LRDate", sLRDate);
                oCMD.Parameters.AddWithValue("@Transport", SqlText(ObjInvoice.TransportName__IM_Transport));
                oCMD.Parameters.AddWithValue("@DeliveryAt", SqlText(ObjInvoice.DeliveryAt__IM_DeliveryAt));
                oCMD.Parameters.AddWithValue("@TransMode", SqlText(ObjInvoice.TransMode__IM_TransMode));
                oCMD.Parameters.AddWithValue("@vehicleNo", SqlText(ObjInvoice.vehicleNo__IM_vehicleNo));
                oCMD.Parameters.AddWithValue("@vehicleType", SqlText(ObjInvoice.vehicleType__IM_vehicleType));
                oCMD.Parameters.AddWithValue("@Distance", SqlText(ObjInvoice.Distance__IM_Distance));
                oCMD.Parameters.AddWithValue("@Remarks1", SqlText(ObjInvoice.Remarks1__IM_Remarks1));
                oCMD.Parameters.AddWithValue("@PackedBy", SqlText(ObjInvoice.PackedBy__IM_PackedBy));

                oCMD.ExecuteNonQuery();

                return ObjInvoice.Id__IM_Id;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A return of 0 here cannot be told apart from an invoice whose Id is 0.
                return 0;
            }

        }

        /// <summary>
        /// Sets IM_DeliverdBy to one name on every invoice whose Id is in the comma-separated list.
        /// It returns 1 after the update runs, and 0 on any exception, including a null Ids.
        /// </summary>
        public int UPdate_Deliveredby_Invoice(string Ids, string DeliveredByName)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // Each piece gets its own numbered placeholder, so the list can be any length. For
                // example, "'12', '15'" splits into two pieces and gives "in (@Id0,@Id1)".
                string[] arrIds = Ids.Split(',');
                List<string> lstIdParams = new List<string>();
                for (int i = 0; i < arrIds.Length; i++)
                {
                    lstIdParams.Add("@Id" + i);
                }

                string sQry = " update invoice_master  Set IM_DeliverdBy=@DeliveredBy  ";
                sQry = sQry + "  where IM_Id in (" + string.Join(",", lstIdParams) + ")";

                MySqlCommand oCMD = new MySqlCommand(sQry, cn);
                oCMD.Parameters.AddWithValue("@DeliveredBy", SqlText(DeliveredByName));
                // This loop walks the same arrIds as the placeholder loop, so @Id0 to @IdN line up
                // with the text built above.
                for (int i = 0; i < arrIds.Length; i++)
                {
                    // Spaces are trimmed first, then single quotes, so " '15'" binds as "15". An
                    // empty Ids gives one empty piece, bound as @Id0 = "".
                    oCMD.Parameters.AddWithValue("@Id" + i, arrIds[i].Trim().Trim('\''));
                }

                oCMD.ExecuteNonQuery();

                return 1;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
        
        /// <summary>
        /// Updates the LR number, LR date, transport name, other reference, weight and first note
        /// of one invoice. The transport Id, vehicle, delivery and packer columns are left
        /// unchanged.
        /// </summary>
        public long UPdate_LRNo_Tempo_Invoice(BaseInvoice ObjInvoice)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                DateTime dtLrDate = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate);

                string ydate = "";
                string mmDate = "";
                string yyDate = "";
                string mDate = "";
                string ssDate = "";
                string hhDate = "";
                ydate = dtLrDate.Day.ToString();
                mmDate = dtLrDate.Minute.ToString();
                yyDate = dtLrDate.Year.ToString();
                mDate = dtLrDate.Month.ToString();
                ssDate = dtLrDate.Second.ToString();
                hhDate = dtLrDate.Hour.ToString();
                string sLRDate = "";
                // Builds the same unpadded date string as the other LR updates, for example "/3/5
                // 9:7:4" after the year.
                sLRDate = yyDate + "/" + mDate + "/" + ydate + " " + hhDate + ":" + mmDate + ":" + ssDate + "";
                string sQry = " update invoice_master  Set ";
                sQry = sQry + " IM_LRNo=@LRNo , ";
                sQry = sQry + " IM_LRDate=@LRDate ,  ";
                sQry = sQry + " IM_Transport = @Transport , ";
                sQry = sQry + " IM_OtherRef = @OtherRef ,  ";
                sQry = sQry + " IM_Weight = @Weight ,";
                sQry = sQry + " IM_Note1 = @Note1  ";
                // The row is chosen by the invoice Id placed in the text, as in
                // UPdate_LRNo_Invoice.
                sQry = sQry + " where IM_Id=" + ObjInvoice.Id__IM_Id + " ";

                MySqlCommand oCMD = new MySqlCommand(sQry, cn);
                oCMD.Parameters.AddWithValue("@LRNo", SqlText(ObjInvoice.LRNo__IM_LRNo));
                oCMD.Parameters.AddWithValue("@LRDate", sLRDate);
                oCMD.Parameters.AddWithValue("@Transport", SqlText(ObjInvoice.TransportName__IM_Transport));
                oCMD.Parameters.AddWithValue("@OtherRef", SqlText(ObjInvoice.OtherRef__IM_OtherRef));
                oCMD.Parameters.AddWithValue("@Weight", SqlText(ObjInvoice.Weight__IM_Weight));
                oCMD.Parameters.AddWithValue("@Note1", SqlText(ObjInvoice.Note1__IM_Note1));

                oCMD.ExecuteNonQuery();

                return ObjInvoice.Id__IM_Id;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Writes both commission rates, the agent Id, the LR number and the LR date of one
        /// invoice. It returns the given Id on success, or 0 on any exception.
        /// </summary>
        public long UPdate_Comm_AgencyInvoice(BaseInvoice ObjInvoice)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // The agent and invoice Ids are concatenated into the SQL text using their default
                // string form; the rates are bound as parameters.
                string sQry = "update invoice_master  Set IM_CommPer=@CommPer ,";
                sQry = sQry + " IM_AgentCommPer=@AgentCommPer , ";
                sQry = sQry + " IM_AgentId=" + ObjInvoice.AgentId__IM_AgentId + " , ";

                sQry = sQry + " IM_LRNo= @LRNo , ";
                sQry = sQry + " IM_LRDate=@LRDate  ";
                sQry = sQry + " where IM_Id=" + ObjInvoice.Id__IM_Id + " ";

                MySqlCommand oCMD = new MySqlCommand(sQry, cn);
                oCMD.Parameters.AddWithValue("@LRNo", SqlText(ObjInvoice.LRNo__IM_LRNo));
                // The rates are bound with their own values rather than turned into strings by
                // SqlText.
                oCMD.Parameters.AddWithValue("@CommPer", ObjInvoice.CommPer__IM_CommPer);
                oCMD.Parameters.AddWithValue("@AgentCommPer", ObjInvoice.AgentCommPer__IM_AgentCommPer);
                // Unlike the other LR updates, this date is zero-padded as yyyy-MM-dd and sends no
                // time part, so month 3 and day 5 appear as "-03-05".
                oCMD.Parameters.AddWithValue("@LRDate", ObjInvoice.LRDate__IM_LRDate.ToString("yyyy-MM-dd"));

                oCMD.ExecuteNonQuery();

                return ObjInvoice.Id__IM_Id;
            }
            catch (Exception ex)
            {

                // The error is reported and logged the same way as in the other updates before
                // returning 0.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

    }
}

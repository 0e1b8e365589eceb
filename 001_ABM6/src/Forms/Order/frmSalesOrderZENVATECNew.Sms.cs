/*
 * Handles two tasks on the sales order form: warning when the chosen item was already ordered for
 * the chosen customer, and texting order details to the customer's mobile numbers after a save.
 * Send_Sms_AfterSave reads the message template from the company INI file and passes it, with the
 * order id, to sendSMS. sendSMS loads each order with its account and calls Send_Message once for
 * each non-empty mobile number. Send_Message fills in the template, sends it through the gateway
 * and, only when the gateway answers "OK", appends a CSV line to an outbox file under the
 * application folder. Catch blocks build their text in the shared LogMessage field, show it and
 * write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxveRix.Defination;
using ClassLibrary1;
using ABM6_Account;
using LorraTor;
using System.IO;
using ABM6_Utilites;
using ABM_6.Forms.Challan;
using System.Drawing;
using System.Data;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderZENVATECNew : Form
    {
        #region Variable Declaration

        #region Property

        /// <summary>
        /// Holds the last error text built by a catch block. Each catch overwrites it before
        /// showing and logging it, so it means nothing outside that moment.
        /// </summary>
        private string LogMessage;
      

        #region General and Control

      

        /// <summary>
        /// Customer picker whose SelId supplies the customer half of the duplicate-item lookup in
        /// alstItem_Leave.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
 
     

       
        /// <summary>
        /// Item picker. Leaving it starts the duplicate check, using its SelId.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid alstItem;


 



        /// <summary>
        /// Data layer used both for the duplicate lookup and for loading the orders and accounts to
        /// text.
        /// </summary>
        IxveRix.DataLayer.OrderDL ObjOrderDL;
        private System.ComponentModel.IContainer components;

        #endregion General and Control

        #region Methods

        /// <summary>
        /// When focus leaves the item list, asks the data layer which orders of the selected
        /// customer already contain the selected item.
        /// </summary>
        private void alstItem_Leave(object sender, EventArgs e)
        {
        
           
            DataTable dt = ObjOrderDL.Get_Count(alstCustomer.SelId, alstItem.SelId);
            if (dt.Rows.Count > 0)
            {
                string InvNos = "";
                // Each matching order number goes on its own line, so rows 101 and 102 give
                // "101\r\n102\r\n" and the dialog lists one number per line.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string x = dt.Rows[i]["IM_InvoiceNo"].ToString();
                    InvNos = InvNos + x + "\r\n";
                }
                string msg = "This Item has already been ordered by this Order No." + "\r\n";
                msg += InvNos ;
                msg += " Are you sure you want to add this item again ?  ";
                Font fnt = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                DialogResult dialogResult = AmisysMessageBox.Show(msg, " Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question, fnt);
                // On No, focus returns to the item list so another item can be chosen. On Yes
                // nothing changes and entry goes on with the same item.
                if (dialogResult == DialogResult.No)
                    alstItem.Focus();
            }
          
        }

        /// <summary>
        /// Returns true when sending stopped early, either for a customer without any mobile number
        /// or on an exception. Returns false when every loaded order was handled. Ids selects the
        /// orders.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag, string Ids)
        {
            try
            {

                List<ABM6_Account.Account> objAccount = new List<ABM6_Account.Account>();
                List<IxveRix.Defination.Order> objt = new List<IxveRix.Defination.Order>();

                // The call fills objAccount through ref and returns the orders. The loop below
                // pairs the two lists by index, so account i must belong to order i.
                objt = ObjOrderDL.ReadAll_SelectedCustomerNum(ref objAccount, Ids);

                for (int i = 0; i < objt.Count; i++)
                {
                    // This first pass joins the five numbers only to test whether any is present.
                    // The joined string is never sent.
                    string CtMob1 = "";
                    if (objAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                    {
                        CtMob1 = objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();

                    }
                    if (objAccount[i].AccDetails.CtMob2__AD_CtMob2 != null && objAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                    {
                        CtMob1 += objAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();

                    }
                    if (objAccount[i].AccDetails.CtMob3__AD_CtMob3 != null && objAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                    {
                        CtMob1 += objAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();

                    }
                    if (objAccount[i].AccDetails.CtMob4__AD_CtMob4 != null && objAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                    {
                        CtMob1 += objAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();

                    }
                    if (objAccount[i].AccDetails.CtMob5__AD_CtMob5 != null && objAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                    {

                        CtMob1 += objAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();

                    }

                    // An order whose account has no number ends the whole run with true, so orders
                    // after it in the list get no message either.
                    if (CtMob1 == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Enter  Number First");
                        return true;
                    }
                    // The order's values are copied into the template variables once and reused
                    // for each number below.
                    Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();
                    clsVariable.Prefix = objt[i].Prefix__IM_Prefix;
                    clsVariable.InvNo = objt[i].InvNo__IM_InvNo;
                    clsVariable.OrderNo = objt[i].InvoiceNumber__IM_InvoiceNo;
                    clsVariable.OrderDate = objt[i].Date__IM_Date;
                    clsVariable.LrNo = objt[i].LRNo__IM_LRNo;
                    clsVariable.LrDate = objt[i].LRDate__IM_LRDate;
                    clsVariable.OrderAmount = objt[i].BillAmt__IM_BillAmt;
                    clsVariable.TransportName = objt[i].TransportName__IM_Transport;
                    clsVariable.CustName = objt[i].CustName;
                    clsVariable.AgentName = objt[i].AgentName;
                    clsVariable.Qty = objt[i].Qty;

                    // Each non-empty number gets its own Send_Message call, so an account with
                    // three numbers sends three texts and may write three outbox lines.
                    if (objAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                    {
                        CtMob1 = objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        Send_Message(SMSDesc, CtMob1, objt[i].InvNo__IM_InvNo.ToString(), clsVariable);
                    }
                    if (objAccount[i].AccDetails.CtMob2__AD_CtMob2 != null && objAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                    {
                        CtMob1 = objAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        Send_Message(SMSDesc, CtMob1, objt[i].InvNo__IM_InvNo.ToString(), clsVariable);
                    }
                    if (objAccount[i].AccDetails.CtMob3__AD_CtMob3 != null && objAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                    {
                        CtMob1 = objAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        Send_Message(SMSDesc, CtMob1, objt[i].InvNo__IM_InvNo.ToString(), clsVariable);
                    }
                    if (objAccount[i].AccDetails.CtMob4__AD_CtMob4 != null && objAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                    {
                        CtMob1 = objAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        Send_Message(SMSDesc, CtMob1, objt[i].InvNo__IM_InvNo.ToString(), clsVariable);
                    }
                    if (objAccount[i].AccDetails.CtMob5__AD_CtMob5 != null && objAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                    {
                        CtMob1 = objAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        Send_Message(SMSDesc, CtMob1, objt[i].InvNo__IM_InvNo.ToString(), clsVariable);
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // Exceptions from Send_Message also land here because it has no catch of its own.
                // The run stops at the failing number.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
           
        }
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {

            // The template's placeholders are filled from the company name and the order values
            // before sending.
            string DeSc = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string SMSS = "";
            SMSS = Weldano.sms.SendSMS_GateWay_New(Number, DeSc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            // Only a reply exactly equal to "OK" counts as sent. Any other reply writes nothing
            // and shows nothing.
            if (SMSS == "OK")
            {

                // The outbox folders are created when missing, SMS first and then Outbox inside
                // it.
                string Path = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(Path + @"\SMS"))
                {
                    System.IO.Directory.CreateDirectory(Path + @"\SMS");
                }
                if (!System.IO.Directory.Exists(Path + @"\SMS\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(Path + @"\SMS\Outbox");
                }
                // The timestamp has one-second resolution, for example 20250314_093005. Two sends
                // in the same second for the same order add their lines to the same file because
                // FileMode.Append keeps it.
                string Dt = DateTime.Now.Date.Year + "" + DateTime.Now.Date.Month.ToString("00") + "" + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + "" + DateTime.Now.Minute.ToString("00") + "" + DateTime.Now.Second.ToString("00");

                // With company code C01 and order 55, the timestamp above gives
                // C01_20250314_093005_55.csv.
                string FileWrite = Path + @"SMS\Outbox\" + Program.CmpCode + "_" + Dt + "_" + InvNo + ".csv";
                System.IO.FileStream fs = new System.IO.FileStream(FileWrite, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                System.IO.StreamWriter m_streamWriter = new System.IO.StreamWriter(fs);
                // The CSV line holds the number and the text produced by
                // Create_Message_Invoice. The number goes first.
                Desc = Number + "," + DeSc;
                m_streamWriter.WriteLine(Desc);
                // Closing the writer also closes the FileStream it wraps.
                m_streamWriter.Close();
            }

        }



        /// <summary>
        /// Called with the saved order's id. It sends the order text and shows "OK" only when
        /// sendSMS returned false.
        /// </summary>
        private void Send_Sms_AfterSave(string OrderId)
        {
            try
            {
                string defaultMessage = "Your Order have been Booked @NewL Date: @orderdate @NewL OrderNo: @orderno Amt: @Invamt  @NewL Qty:@qty Thank You";
                // The value under section SMS, key Order, in the company INI file supplies the
                // template. The built-in text, with its @ placeholders, is passed as the fallback.
                string smsUpdateOrderMesage = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "Order", defaultMessage);
                bool resp = sendSMS(smsUpdateOrderMesage, "C", OrderId);
                if (resp)
                    return;
                MessageBox.Show("OK");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Disposes the designer components when called from code rather than a finalizer, then
        /// lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Methods


        #endregion Property
        #endregion Variable Declaration
    }

}

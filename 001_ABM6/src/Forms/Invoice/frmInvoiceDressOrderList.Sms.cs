/*
 * Sends SMS messages for the invoices ticked in the form's grid and records each accepted send in
 * a CSV file. The button handler shows frmsms modally, then calls sendSMS once per chosen customer
 * template and once per agent template. sendSMS gathers the IM_Id of every checked row, reads the
 * matching invoices and accounts through Program.ObjInvoiceDL, and calls Send_Message for each
 * non-empty mobile field. Send_Message fills the template through Weldano.sms, posts it with the
 * gateway credentials held in Program.oGlobal, and writes a line under SMS\Outbox only on an "OK"
 * reply.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Data.SqlClient;
using ABM_6.Forms;
using ABM6_Account;
using ABM6_Complaint;
using ABM6_Challan;
using IxveRix;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Voucher.Defination;
using ABM6_Voucher;
using CrystalDecisions.Shared;
using ABM6_Invoice.Defination;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Office.Interop.Excel;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressOrderList : Form
    {

        #region Method

        /// <summary>
        /// Returns true to tell the caller to stop: on no selection, on an invoice with no mobile
        /// number, or on an exception. strFlag "C" reads by customer number, and any other value
        /// reads by agent name.
        /// </summary>
        public bool sendSMS(string SMSDesc,string strFlag)
        {
            try
            {

 
                bool Flag = false;

                int TotalRecord = dataGridView1.Rows.Count;
                string strInClause = "";
                int Selectcount = 0;
                // Column 0 holds the row's tick box, and Convert.ToBoolean turns a null cell into
                // false. Ticking rows whose IM_Id are 12 and 40 builds "12,40,", which is trimmed
                // below to "12,40".
                for (int i = 0; i < TotalRecord; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        // long.Parse throws on an empty or non-numeric IM_Id, and the handler
                        // below reports it and returns true.
                        ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strInClause = strInClause + ID.ToString() + ",";
                        Selectcount++;
                    }
                }

                if (Selectcount > 0)
                {
                    // This drops the trailing comma; it runs only when at least one row was
                    // ticked, so the string is never empty here.
                    strInClause = strInClause.Substring(0, strInClause.Length - 1);
                }
                else
                {
                    strInClause = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning true makes the button handler skip every remaining template as
                    // well.
                    return true;
                }


                List<ABM6_Account.Account> lstCustomer = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strInClause != "")
                {
                    if (strFlag == "C")
                    {
                        // lstCustomer is filled through ref and read with the same index as
                        // lstInvoice, so the i-th account is taken as the i-th invoice's party. A
                        // shorter account list raises an index exception, which is caught below.
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstCustomer, strInClause);
                    }
                    else
                    {
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstCustomer, strInClause);
                    }
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        // The joined string only tests whether any of the five mobile fields has a
                        // value; each send below sets number again to a single field.
                        string number = "";
                        if (lstCustomer[i].AccDetails.CtMob1__AD_CtMob1 != null && lstCustomer[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            number = lstCustomer[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (lstCustomer[i].AccDetails.CtMob2__AD_CtMob2 != null && lstCustomer[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            number += lstCustomer[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (lstCustomer[i].AccDetails.CtMob3__AD_CtMob3 != null && lstCustomer[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            number += lstCustomer[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (lstCustomer[i].AccDetails.CtMob4__AD_CtMob4 != null && lstCustomer[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            number += lstCustomer[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (lstCustomer[i].AccDetails.CtMob5__AD_CtMob5 != null && lstCustomer[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            number += lstCustomer[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // One invoice without any mobile stops the whole run, although the
                        // invoices before it have already been sent.
                        if (number == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            return true;
                        }
                        // One variable set is filled per invoice and shared by all of its sends.
                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();

                        clsVariable.Prefix = lstInvoice[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = lstInvoice[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = lstInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = lstInvoice[i].Date__IM_Date;
                        clsVariable.LrNo = lstInvoice[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = lstInvoice[i].LRDate__IM_LRDate;
                        clsVariable.Amount = lstInvoice[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = lstInvoice[i].TransportName__IM_Transport;
                        clsVariable.CustName = lstInvoice[i].CustName;
                        clsVariable.AgentName = lstInvoice[i].AgentName;

                        // Each non-empty field gets its own send, so an account with three mobiles
                        // receives the message three times.
                        if (lstCustomer[i].AccDetails.CtMob1__AD_CtMob1 != null && lstCustomer[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            number = lstCustomer[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, number, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstCustomer[i].AccDetails.CtMob2__AD_CtMob2 != null && lstCustomer[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            number = lstCustomer[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, number, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstCustomer[i].AccDetails.CtMob3__AD_CtMob3 != null && lstCustomer[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            number = lstCustomer[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, number, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstCustomer[i].AccDetails.CtMob4__AD_CtMob4 != null && lstCustomer[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            number = lstCustomer[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, number, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstCustomer[i].AccDetails.CtMob5__AD_CtMob5 != null && lstCustomer[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            number = lstCustomer[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, number, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }
                // Flag is never set to true, so a full pass returns false and lets the handler go
                // on to the next template.
                return Flag;
            }
            catch (Exception ex)
            {
                // The error is shown and written to the exception log, and true stops the
                // remaining templates.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// The gateway reply must be exactly "OK" for the send to be logged; any other reply is
        /// dropped without notice.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {
            string message = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string sendResponse = "";
            sendResponse = Weldano.sms.SendSMS_GateWay_New(Number, message, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if(sendResponse == "OK")
            {
                string strPath = AppDomain.CurrentDomain.BaseDirectory;
                // The folders must exist before the FileStream opens, or it throws
                // DirectoryNotFoundException.
                if (!Directory.Exists(strPath + @"\SMS"))
                {
                    Directory.CreateDirectory(strPath + @"\SMS");
                }
                if (!Directory.Exists(strPath + @"\SMS\Outbox"))
                {
                    Directory.CreateDirectory(strPath + @"\SMS\Outbox");
                }

                // The name is the year, two-digit month and day, "_", then two-digit hour, minute
                // and second, all read from separate DateTime.Now calls.
                string strFileName = DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") +

                    "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");


                // Two sends for the same invoice within the same second produce the same name, and
                // FileMode.Append adds the line to the earlier file.
                String file_path = strPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strFileName + "_" + InvNo + ".csv";


                // FileMode.Append creates the file when it does not exist and otherwise writes at
                // its end.
                FileStream fs = new FileStream(file_path, FileMode.Append, FileAccess.Write);

                StreamWriter writer = new StreamWriter(fs);

                // The logged line is the number followed by the raw template Desc, not the filled
                // message. Reassigning the parameter leaves the caller's string unchanged.
                Desc = Number + "," + Desc;
                writer.WriteLine(Desc);
                // Closing the writer flushes it and also closes the underlying FileStream.
                writer.Close();
            }
            

        }
        #endregion
        /// <summary>
        /// The send buttons act on the ticked rows; the current row only serves as a guard.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {

            try
            {
                DataGridViewRow row = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell, so row.Index throws and
                // the catch below reports it. intRow is a form field and keeps this index after
                // the method ends.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;


                // A current row with no IM_Id ends the click before the template dialog opens.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }



              

              
                string[] SMSDescription;
                string[] SMSDescriptionAgent;
                string[] item;
                string[] itemA;
                frmsms fsms = new frmsms();

                bool Flag = false;

                // ShowDialog blocks until frmsms closes, so its selections are read only after the
                // user has finished.
                fsms.ShowDialog();

                // Item and SMSDescription are read as parallel arrays, as are ItemA and
                // SMSAgentDescriptionAgent. Each entry in Item runs a full sendSMS pass over every
                // ticked row.
                item = fsms.Item;
                SMSDescription = fsms.SMSDescription;
                itemA = fsms.ItemA;
                SMSDescriptionAgent = fsms.SMSAgentDescriptionAgent;

                if (item != null)
                {
                    if (item.Length > 0)
                    {
                        for (int i = 0; i < item.Length; i++)
                        {
                           // A true result ends the click at once, so the agent templates and the
                           // final "OK" box are skipped.
                           Flag =  sendSMS(SMSDescription[i], "C");
                            if (Flag)
                            {
                                 return;
                            }
                        }
                    }
                }

                if (itemA != null)
                {
                    if(itemA.Length > 0)
                    {
                        for (int i = 0; i < itemA.Length; i++)
                        {
                            Flag =  sendSMS(SMSDescriptionAgent[i], "A");
                            if (Flag)
                            {
                                return;
                            }
                        }
                    }
                }
                
                // "OK" appears only when no pass returned true, including when the user chose no
                // templates at all.
                MessageBox.Show("OK");
            }
            catch (Exception ex)
            {
                // Errors raised here, such as a missing current row, are shown and written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    
    }
}

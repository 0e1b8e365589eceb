/*
 * Sends a WhatsApp dispatch notice for each invoice whose row is ticked in dataGridView1. The
 * ticked rows' IM_Id values are joined into a comma list, which Program.ObjInvoiceDL uses to
 * return the invoices and, through the ref list, their accounts. Each invoice's fields go into an
 * SmsVariable, which is merged with a message template and sent to that account's WhatsApp number.
 * A checkbox handler switches the print button's caption between Print and WhatsApp.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using Weldano;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Drawing.Imaging;
using System.Net.Mail;
using System.Drawing.Drawing2D;

using ABM6_Reference;
using ABM6_Invoice;
using CrystalDecisions.CrystalReports.Engine;

using LorraTor;

namespace ABM_6.Forms.GInvoice
{
  public partial class frmGInvoiceEVRARAList : Form
  {
    #region Sendless & methods
    /// <summary>
    /// Returns true when no row is ticked or an exception is caught, and false once the sending
    /// loop finishes.
    /// </summary>
    public bool sendWhatsup()
    {
      try
      {
        bool b = false;
        int AddCount = dataGridView1.Rows.Count;
        string update_CustomerNumber = "";
        int selected_record = 0;

        for (int r = 0; r < AddCount; r++)
        {
            // Column 0 is the tick box, and Convert.ToBoolean treats a null cell value as false,
            // so unset rows are skipped.
            if (Convert.ToBoolean(dataGridView1[0, r].Value) == true)
          {
            long LastUpdateNumber = 0;
            // A missing or non-numeric IM_Id throws here; the catch block below handles it.
            LastUpdateNumber = long.Parse(dataGridView1["IM_Id", r].Value.ToString());
            update_CustomerNumber += LastUpdateNumber.ToString() + ",";
            selected_record++;
          }
        }
        // Removes the trailing comma, so ticked IDs 12 and 15 give "12,15" rather than "12,15,".
        if (selected_record > 0)
          update_CustomerNumber = update_CustomerNumber.Substring(0, update_CustomerNumber.Length - 1);
        else
        {
          update_CustomerNumber = "";
          MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          return true;
        }

        ///----------------- SEND SMS ----------------------///

        List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
        List<ABM6_Invoice.Defination.Invoice> InvoiceList = new List<ABM6_Invoice.Defination.Invoice>();



        if (update_CustomerNumber != "")
        {
          // AccountList is filled through ref, and AccountList[r] is read alongside InvoiceList[r]
          // below, so the code requires both lists to share the same order and count.
          InvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccountList, update_CustomerNumber);


          for (int r = 0; r < InvoiceList.Count; r++)
          {
        SmsVariable smsVariable = new SmsVariable();

            smsVariable.Prefix = InvoiceList[r].Prefix__IM_Prefix;
            smsVariable.InvNo = InvoiceList[r].InvNo__IM_InvNo;
            smsVariable.InvoiceNo = InvoiceList[r].InvoiceNumber__IM_InvoiceNo;
            smsVariable.InvDate = InvoiceList[r].Date__IM_Date;
            smsVariable.LrNo = InvoiceList[r].LRNo__IM_LRNo;
            smsVariable.LrDate = InvoiceList[r].LRDate__IM_LRDate;
            smsVariable.Amount = InvoiceList[r].BillAmt__IM_BillAmt;
                smsVariable.TransportName = InvoiceList[r].TransportName__IM_Transport;
            smsVariable.CustName = InvoiceList[r].CustName;
            smsVariable.AgentName = InvoiceList[r].AgentName;
            
            

            // Accounts with a null or empty WhatsApp number get no message, and the loop moves on
            // to the next invoice.
            if (AccountList[r].WhatsappNo__AM_WhatsappNo != null && AccountList[r].WhatsappNo__AM_WhatsappNo.ToString() != "")
            {
              // The @-prefixed tokens are placeholders that Create_Message_Invoice receives
              // together with the company name and smsVariable.
              string Whatsapp = "Dear @CustName ,Your material is dispatched by @trana transport on @LRDate. The L.R.No is @L.R.No. Your bill no @Invno."; 


              string WhatappTo = AccountList[r].WhatsappNo__AM_WhatsappNo.ToString();
              string msg = Weldano.sms.Create_Message_Invoice(Whatsapp, Program.CmpName, smsVariable);

              Program.ObjAccountDL.callWhatsAPP_api(WhatappTo, msg, String.Empty, String.Empty); 
            }

          }
        }
        

        ///----------------- SEND SMS ----------------------///


        return b;
      }
      catch (Exception err)
      {
        // The log line has the form "Err ~ form ~ method() : message Source : source".
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        return true;
      }
    }

    #endregion  
    private void chkwhatsappnew_CheckedChanged(object sender, EventArgs e)
    {
      // The caption is reset first so that unticking the box restores it; the & marks P as the
      // Alt-key mnemonic.
      btnPrintNew.Text = "&Print";
      if (chkwhatsappnew.Checked)
      {
        btnPrintNew.Text = "WhatsApp";
      }
    }

    #region VS Generated Code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // components is disposed only on an explicit Dispose call and only when it holds
      // designer-created components.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion
  }
}

/*
 * Event handlers and helpers for an invoice list form whose grid (dataGridView1) uses column 0 as
 * a check box for marking rows. Filter controls (the Complex keyword box, the agent list, two
 * combos) call Fill_InviceGridView to reload the grid. Action buttons read the checked rows and
 * either start data-layer updates (customer change, agent commission) or send SMS or WhatsApp
 * messages built from the rows or from the accounts linked to them. Send_Message reports failed
 * sends through the smsSendFailed field, which sendSMS resets before its loop and reads after it.
 * Every handler logs an exception and shows it to the user instead of letting it reach the form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using Weldano;
using ABM6_Reports;
using ABM_6.MDI;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using System.Reflection;
using ABM6_Item;
using System.IO;

using System.Windows.Forms.DataVisualization.Charting;


using ABM6_Account;
using ABM6_Utilites;
using ClassLibrary1;
using Microsoft.Office.Interop.Excel;
using ABM_6.Forms.Voucher;
using ABM6_Invoice;
using Microsoft.VisualBasic;
using System.Drawing.Imaging;
using System.Linq;
using System.IO.Compression;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELVENOList : Form
    {
         #region "Event"
        private void lblHeader_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the shared pick-list dialog for Complex keywords (keyword group 26) and writes the
        /// chosen keyword into txtComplex. Setting the text fires txtComplex_TextChanged, which
        /// reloads the grid with the new filter.
        /// </summary>
        private void txtComplex_KeyDown(object sender, KeyEventArgs e)
        {
              try
              {
                  string TemTxt = txtComplex.Text.ToString();
                  AmisysItem SelectedMatch = null;
                  frmList oList = new frmList();
                  // strKeyCode and intKeyNo tell the list which keyword set it is showing; 26
                  // matches the group passed to FillList below.
                  oList.strKeyCode = "Complex";
                  oList.intKeyNo = 26;
                  // Key codes 65–90 are the letters A–Z. For those keys the letter becomes the
                  // list's starting search text, so pressing "K" opens the list with "K" typed in.
                  // Any other key leaves the search text empty.
                  if (e.KeyValue >= 65 && e.KeyValue <= 90)
                  {
                      oList.InputText = e.KeyCode.ToString();
                  }
                  if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                  {
                      oList.InputText = Convert.ToString(e.KeyCode);
                  }
                  else
                  {
                    oList.InputText = "";
                  }
                  // Each keyword is turned into a list item made from its value and its group
                  // number, keeping the order FillList returns.
                  List<Keyword> objKeyword = new List<Keyword>();
                  objKeyword = Program.ObjKeywordDL.FillList(26);
                  List<AmisysItem> itmList1 = new List<AmisysItem>();
                  for (int i = 0; i < objKeyword.Count; i++)
                  {
                      itmList1.Add(new AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
                  }
                  oList.Myitems = itmList1;

                  // The dialog is placed at fixed offsets from the gbWork group box, so moving
                  // that box moves the pop-up with it.
                  oList.X_Axis = gbWork.Location.X + 250;
                  oList.Y_Axis = gbWork.Location.Y + 00;
                  oList.W_Width = 320;
                  oList.H_Height = 350;
                  // EnterKeyPressed tells the list whether it was opened by Return rather than by
                  // typing.
                  if (e.KeyCode == Keys.Return)
                      oList.EnterKeyPressed = true;
                  else
                      oList.EnterKeyPressed = false;

                  // ShowDialog blocks until the list closes, so SelItem is read only after the
                  // user has chosen or cancelled.
                  oList.ShowDialog();
                  SelectedMatch = oList.SelItem;
                  // If the list closes without a choice, SelItem is null and nothing is changed.
                  if (SelectedMatch == null)
                      return;
                  txtComplex.Text = SelectedMatch.Text;
                  // Sends a Tab keystroke to the active window, moving focus to the next control
                  // in tab order, as if the user had pressed Tab after choosing.
                  System.Windows.Forms.SendKeys.Send("{TAB}");

              }
              catch (Exception ex)
              {
                  // Shared error pattern: the message has the form "Err ~ <form name> ~ <method>()
                  // : <message> Source : <source>". It is shown in a box and written to the
                  // exception log, and the handler then ends normally.
                  LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                  MessageBox.Show(LogMessage);
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
              }
            
          }

        
        /// <summary>
        /// Any change to the Complex text reloads the grid, including each keystroke and the
        /// programmatic set in txtComplex_KeyDown.
        /// </summary>
        private void txtComplex_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// On close, the global selected customer, item, supplier and agent ids go back to 0 so
        /// other screens do not inherit this form's selection. The program-wide reference is then
        /// pointed at a new instance, because a closed form cannot be shown again.
        /// </summary>
        private void frmGInvoiceBELVENOList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Without this line, the next attempt to open the list through
            // Program.frmZGInvoiceList would reach the closed form.
            Program.frmZGInvoiceList = new frmGInvoiceBELVENOList();
            
        }
        /// <summary>
        /// Runs when the agent list selection changes and reloads the grid filtered by the new
        /// agent.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the agent pick list before it opens: its position relative to gbWork, its size,
        /// the company object it reads from, and the account group to list.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                // strSectionName is a fixed key passed through to the list control; the group
                // number limits the list to accounts in the agent group held in
                // Program.oGlobal.GrpAgent.
                alstagent.strSectionName = "UserAccountList12"; 
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
           
        }
        #endregion
        #region "User definded functions"
   
        /// <summary>
        /// Counts checked rows but stops once it finds a second one, so intSelRecs ends as 0, 1 or
        /// 2, where 2 means "more than one". intID and the form field intRow hold the id and index
        /// of the last checked row reached. Example: with rows 1 and 4 checked, intID is set from
        /// row 1, then overwritten by row 4's IM_Id, and the method returns with a count of 2.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // The loop stops before the grid's last row, matching the last-row check in
                // btnCust_Click.
                for (int i = 0; i < intRows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // IM_Id must hold text that parses as a long; an empty or missing value
                        // throws and is logged by the catch block below.
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs++;
                        intRow = i;
                        if (intSelRecs > 1) { return; }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the change-customer dialog for the current row, unless the data layer or the row's
        /// colour blocks the change. There is no try/catch here, so a null CurrentRow or a bad cell
        /// value ends the handler with an unhandled exception.
        /// </summary>
        private void btnCust_Click(object sender, EventArgs e)
        {
            // Nothing is done when the current row is the grid's last row.
            if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                return;
            {
                GvId = Convert.ToInt64(dataGridView1["IM_Id", dataGridView1.CurrentRow.Index].Value.ToString());
                long CustId = Convert.ToInt64(dataGridView1["IM_CustId", dataGridView1.CurrentRow.Index].Value.ToString());
                // Validate_UpdateCustomer is asked with the invoice id and its current customer
                // id; any result above 0 blocks the change. Rows painted LightGreen or LightBlue
                // are blocked by the next check whatever this call returns.
                int IFIR = Program.ObjInvoiceDL.Validate_UpdateCustomer(GvId, CustId);
                if (IFIR > 0)
                {
                    MessageBox.Show("You Can Not Change CustomerName for This Invoice.");
                }
                else if (dataGridView1.Rows[dataGridView1.CurrentRow.Index].DefaultCellStyle.BackColor == Color.LightGreen || dataGridView1.Rows[dataGridView1.CurrentRow.Index].DefaultCellStyle.BackColor == Color.LightBlue)
                {
                    MessageBox.Show("You Can Not Change CustomerName for This Invoice.");
                }
                else
                {
                    // The dialog is loaded with the row's invoice id, customer, number, date and
                    // bill amount. These cells must convert cleanly to int, DateTime and double,
                    // or the handler throws before the dialog opens.
                    ABM_6.Forms.Invoice.frmUpdateCustomer fm = new ABM_6.Forms.Invoice.frmUpdateCustomer();
                    fm.ItemId = GvId;
                    fm.CustId = Convert.ToInt32(dataGridView1["IM_CustId", dataGridView1.CurrentRow.Index].Value.ToString());
                    fm.CustName = dataGridView1["CustName", dataGridView1.CurrentRow.Index].Value.ToString();
                    fm.InvNo = dataGridView1["IM_StrInvNo", dataGridView1.CurrentRow.Index].Value.ToString();
                    fm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", dataGridView1.CurrentRow.Index].Value.ToString());
                    fm.BillAmt = double.Parse(dataGridView1["IM_BillAmt", dataGridView1.CurrentRow.Index].Value.ToString());
                    fm.ShowDialog();
                    // ShowDialog blocks until the dialog closes, so the grid is refreshed after
                    // the edit whether or not anything was saved.
                    Update_FillGV();
                }
            }

          
        }
        #endregion

        /// <summary>
        /// Changing this filter reloads the grid only while FilterFlag is exactly "T"; with any
        /// other value the grid is left as it is.
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

      


        /// <summary>
        /// Uses the same FilterFlag gate as cmbLocalOutStation: the grid reloads only when the flag
        /// is "T".
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        /// <summary>
        /// Before opening the agent commission screen, checks in order that an agent is chosen in
        /// the filter, that at least one row is checked, and that every checked row is paid. The
        /// first check that fails shows a warning and ends the handler.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                // A SelId of 0 is treated as "no agent chosen", because the commission screen
                // needs one agent id.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string SelInvIds = "";
                int intSelRecs = 0;
                bool AnyNonPaid = false;
                // Get_Selected_PaidInvoices returns the checked invoice ids as one string, the
                // checked count through intSelRecs, and sets AnyNonPaid when any checked row is
                // unpaid.
                SelInvIds = Get_Selected_PaidInvoices(ref intSelRecs,ref AnyNonPaid);
                int tot = SelInvIds.Length;
                if (!(intSelRecs > 0))
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A single unpaid row among the checked ones blocks the whole batch; nothing is
                // generated for the paid rows either.
                if (AnyNonPaid==true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // UpdateAFlag is set to "F" only on the Yes path, just before the
                        // commission screen opens.
                        UpdateAFlag = "F";
                        Forms.Invoice.frmAgentcommNew fr = new Forms.Invoice.frmAgentcommNew();
                        fr.DirectFlag = "T";
                        fr.strChallanId = SelInvIds;
                        fr.AgentId = alstagent.SelId;
                    
                        // The commission screen opens as a non-modal child of the same MDI parent.
                        // This handler returns at once and does not wait for that screen or
                        // refresh the grid.
                        fr.MdiParent = this.MdiParent;
                        fr.Show();
                        break;
                    case DialogResult.No:
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
           
        }
        /// <summary>
        /// Applies the percentage typed in txtAgnetCommPer to every checked invoice through the
        /// data layer, then writes the same value into the grid so it shows the change without a
        /// reload.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
              try
              {
                  // The new DataGridViewRow is replaced at once by CurrentRow. If there is no
                  // current row, reading Index throws and the catch block logs it.
                  DataGridViewRow myRow = new DataGridViewRow();
                  myRow = dataGridView1.CurrentRow;
                  intRow = myRow.Index;
                  if (txtAgnetCommPer.Text == "")
                  { MessageBox.Show("Add to Per First.");
                      txtAgnetCommPer.Focus();
                      return;
                  }
                  string SelInvIds = "";
                  int intSelRecs = 0;
                  // This call takes only the count and returns the checked ids as a string, unlike
                  // the two-argument form above, which returns nothing.
                  SelInvIds = Get_Selected_Invoices(ref intSelRecs);
                  if (!(intSelRecs > 0))
                  {                    
                      MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      return;
                  }
                  switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                  {
                      case DialogResult.Yes:
                          double AgentCommPer = 0;
                          AgentCommPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                          Program.ObjInvoiceDL.Update_AgentComm(SelInvIds,AgentCommPer);
                          MessageBox.Show("Update Record Saved Successfully .");
                          int tot = dataGridView1.Rows.Count;
                          // Only checked rows that are also visible get the new value shown. A
                          // checked row hidden by a filter is still included in SelInvIds and
                          // updated in the data layer, but its cell is left unchanged.
                          for (int i = 0; i < tot - 1; i++)
                          {
                                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                                {
                                    if (dataGridView1.Rows[i].Visible)
                                    {                                      
                                        dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString(); 
                                    }
                                }
                          }
                          // The box is reset to "0" rather than emptied, so the empty-text check
                          // passes on the next click and 0 would be applied if the user did not
                          // type a new value.
                          txtAgnetCommPer.Text = "0";
                          break;
                      case DialogResult.No:
                          break;
                  }

              }
              catch (Exception ex)
              {
                  LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                  MessageBox.Show(LogMessage);
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
              }
           
        }
        /// <summary>
        /// Filters typed characters for the commission percentage box.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // 48–57 are the character codes for '0'–'9' and 8 is backspace. Setting Handled to
                // true drops the key, so letters never reach the box. Pasted text does not go
                // through this event.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')//Only numeric, decimal point and backspace 
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When e-mail is checked, the print button's caption becomes "E-Mail". Otherwise it goes
        /// back to "&amp;Print", where '&amp;' makes P the Alt-key mnemonic.
        /// </summary>
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked)
            { btnPrint.Text = "E-Mail"; }
            else
            { btnPrint.Text = "&Print"; }
        }

        /// <summary>
        /// Builds one WhatsApp Web message from every checked row, then opens it in the browser
        /// once for each enabled contact number of objAcc. Returns true when nothing was sent (no
        /// rows checked, more than one customer, or an exception) and false after the URLs have
        /// been opened. strFlag is not read.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription,string[] itemType, string strFlag)
        {
            try
            {
                string SMSDesc = "";
                string SMSDesc1 = "";
                bool isError = false;

                int intRows = dataGridView1.Rows.Count;
                int intSelRow = 0;
                string Custidstr = "";
                // Unlike the commission loops, this loop also reaches the grid's last row.
                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (Custidstr == "")
                        {
                            Custidstr = dataGridView1["IM_CustId", i].Value.ToString();
                        }
                        // The first checked row fixes Custidstr. Any later checked row with a
                        // different IM_CustId stops the whole send with an error, even if earlier
                        // rows have already been formatted.
                        if (Custidstr != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // A mixed-customer selection returns true (error), as nothing is sent.
                            return true;
                        }
                        // Columns that a grid layout might lack are read only when Contains finds
                        // them. IM_Date, IM_LRNo, IM_LRDate, IM_BillAmt and IM_Transport are read
                        // without a check, so a missing column or a value that will not convert
                        // throws and is logged.
                        SmsVariable clsVariable = new SmsVariable();
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();

                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                            clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        clsVariable.TransportName = dataGridView1["IM_Transport", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName"))
                            clsVariable.CustName = dataGridView1["CustName", i].Value.ToString();

                        if (dataGridView1.Columns.Contains("SuppName"))
                            clsVariable.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("AgentName"))
                            clsVariable.AgentName = dataGridView1["AgentName", i].Value.ToString();

                        // For each row, the first template is always formatted, and the second one
                        // too when SMSDescription has more than one entry. Each result is followed
                        // by a blank line, so with two templates and three rows the body holds six
                        // blocks. Any templates after the second are ignored.
                        SMSDesc = SMSDescription[0];
                        SMSDesc1 += Weldano.sms.Create_Message_Invoice_Whatsapp(SMSDesc, Program.CmpName, clsVariable);
                        SMSDesc1 = SMSDesc1 + Environment.NewLine + Environment.NewLine;
                        // SMSDescription must have at least one element; an empty array throws at
                        // index 0 above and is logged by the catch block.
                        if (SMSDescription.Length > 1)
                        {
                            SMSDesc = SMSDescription[1];
                            SMSDesc1 += Weldano.sms.Create_Message_Invoice_Whatsapp(SMSDesc, Program.CmpName, clsVariable);
                            SMSDesc1 = SMSDesc1 + Environment.NewLine + Environment.NewLine;
                        }
                        intSelRow++;

                    }
                }
                if (intSelRow > 0)
                {
                    string TxtMsg = "";
                    // The item type is wrapped in asterisks, which WhatsApp shows as bold, and
                    // heads the message above a blank line.
                    string INVTyp = "*" + itemType[0] + "*";
                    TxtMsg = INVTyp + Environment.NewLine + Environment.NewLine + SMSDesc1;
                    string cmpftr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");

                    // The footer is appended in asterisks unless the INI value is F; "T" gives the company name.
                    if (cmpftr != "F")
                    {
                        cmpftr = cmpftr == "T" ? "*" + Program.CmpName + "*" : "*" + cmpftr + "*";
                        TxtMsg += cmpftr;
                    }
                    // Line breaks become the URL-encoded newline "%0a" so they survive in the text
                    // parameter of the URL. No other characters are encoded.
                    TxtMsg = TxtMsg.Replace("\r\n", "%0a");
                    string whatsappwebURL = "";
                    int valrespallacc = 0;

                    // Each of contact slots 1–3 is used only if its check flag is 'T' and its
                    // mobile number is not empty. The number follows the fixed prefix "91", and
                    // every qualifying slot opens its own browser tab with the same text.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        whatsappwebURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + TxtMsg;
                        System.Diagnostics.Process.Start(whatsappwebURL);
                        valrespallacc++;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        whatsappwebURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + TxtMsg;
                        System.Diagnostics.Process.Start(whatsappwebURL);
                        valrespallacc++;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        whatsappwebURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + TxtMsg;
                        System.Diagnostics.Process.Start(whatsappwebURL);
                        valrespallacc++;
                    }
                    // If no slot qualified, the message opens without a phone parameter.
                    if(valrespallacc == 0)
                    {
                        whatsappwebURL = "https://web.whatsapp.com/send/?app_absent=1&text=" + TxtMsg;

                        System.Diagnostics.Process.Start(whatsappwebURL);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                // isError is never set in this method, so the success path always returns false.
                return isError;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }


        }



        /// <summary>
        /// Sends one SMS per invoice and contact number through the gateway. strFlag "C" reads the
        /// invoices' customer accounts; any other value reads their agent accounts. Returns true if
        /// no row is checked, an account has no numbers, any send failed, or an exception occurred.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {

                bool isError = false;
                // Cleared before the loop so a failure left over from an earlier call is not
                // reported again. Only Send_Message sets it back to true.
                smsSendFailed = false;
                int intRows = dataGridView1.Rows.Count;

                string iDS = "";
                int intSelRow = 0;
                // The checked invoice ids are joined with commas: checked ids 12, 15 and 20 give
                // "12,15,20,", and the trailing comma is removed below.
                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ItemId = 0;
                        ItemId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        iDS = iDS + ItemId.ToString() + ",";
                        intSelRow++;
                    }
                }
                // The else branch returns, so after this block iDS is never empty and the next
                // check always passes.
                if (intSelRow > 0)
                {
                    iDS = iDS.Substring(0, iDS.Length - 1);
                }
                else
                {
                    iDS = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> objAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInvList = new List<ABM6_Invoice.Defination.Invoice>();

                if (iDS != "")
                {
                    // objAccount is filled through ref alongside the invoice list, and both are
                    // indexed by the same i below. Each account must line up with the invoice at
                    // the same position.
                    if (strFlag == "C")
                    {
                        objInvList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccount, iDS);
                    }
                    else
                    {
                        objInvList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objAccount, iDS);
                    }
                    // Sending goes invoice by invoice. A stop partway through leaves messages
                    // already sent for earlier invoices.
                    for (int i = 0; i < objInvList.Count; i++)
                    {
                        string strMobile = "";

                        // strMobile is built here only to test whether the account has any of its
                        // five numbers; the comma list itself is not sent.
                        if (objAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMobile = objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() + ",";
                        }
                        if (objAccount[i].AccDetails.CtMob2__AD_CtMob2 != null && objAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strMobile = strMobile + objAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() + ",";
                        }
                        if (objAccount[i].AccDetails.CtMob3__AD_CtMob3 != null && objAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strMobile = strMobile + objAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() + ",";
                        }
                        if (objAccount[i].AccDetails.CtMob4__AD_CtMob4 != null && objAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strMobile = strMobile + objAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() + ",";
                        }
                        if (objAccount[i].AccDetails.CtMob5__AD_CtMob5 != null && objAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strMobile = strMobile + objAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() + ",";
                        }
                        // An account with no numbers ends the whole method with true, and later
                        // invoices are not processed.
                        if (strMobile == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            isError = true;
                            return true;
                        }
                        // Removes the trailing comma from the list. The result is overwritten by
                        // the per-number sends below.
                        strMobile = strMobile.Substring(0, strMobile.Length - 1);
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = objInvList[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = objInvList[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = objInvList[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = objInvList[i].Date__IM_Date;
                        clsVariable.LrNo = objInvList[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = objInvList[i].LRDate__IM_LRDate;
                        clsVariable.Amount = objInvList[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = objInvList[i].TransportName__IM_Transport;
                        clsVariable.CustName = objInvList[i].CustName;
                        clsVariable.AgentName = objInvList[i].AgentName;

                        // The same message is sent separately to each non-empty number in slots
                        // 1–5, in slot order.
                        if (objAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMobile = objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, strMobile, objInvList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAccount[i].AccDetails.CtMob2__AD_CtMob2 != null && objAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strMobile = objAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, strMobile, objInvList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAccount[i].AccDetails.CtMob3__AD_CtMob3 != null && objAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strMobile = objAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, strMobile, objInvList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAccount[i].AccDetails.CtMob4__AD_CtMob4 != null && objAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strMobile = objAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, strMobile, objInvList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (objAccount[i].AccDetails.CtMob5__AD_CtMob5 != null && objAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strMobile = objAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, strMobile, objInvList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }


                    }
                }

                // One failed number marks the whole call as failed, though other numbers may
                // already have received the message.
                if (smsSendFailed)
                {
                    MessageBox.Show("SMS could not be sent to one or more numbers.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    isError = true;
                }
                return isError;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Failure flag shared by sendSMS and Send_Message: sendSMS clears it before looping,
        /// Send_Message sets it on any reply other than "OK", and sendSMS checks it afterwards.
        /// </summary>
        private bool smsSendFailed = false;

        /// <summary>
        /// Formats the template with the company name and invoice fields, sends it to one number
        /// through the gateway with the stored SMS credentials, and on success appends a line to a
        /// CSV file under SMS\Outbox in the application folder.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {

            string Message = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string strReply = "";

            // Gateway errors that come back as exceptions are not caught here; they reach the
            // caller's catch block, which ends sendSMS with true.
            strReply = Weldano.sms.SendSMS_GateWay_New(Number, Message, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            // A file is written only when the gateway reply is exactly "OK"; any other reply
            // marks the send as failed for the caller.
            if (strReply != "OK")
            {
                smsSendFailed = true;
            }
            if (strReply == "OK")
            {
                string path = System.AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(path + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(path + "\\SMS");
                }
                if (!System.IO.Directory.Exists(path + "\\SMS" + "\\" + "Outbox"))
                    System.IO.Directory.CreateDirectory(path + "\\SMS" + "\\" + "Outbox");
                // Timestamp in yyyyMMdd_HHmmss form, e.g. 2024-03-05 09:07:02 gives
                // "20240305_090702". Two messages to different numbers for the same invoice within
                // one second produce the same file name, and FileMode.Append below adds to the
                // earlier log rather than replacing it.
                string str1 = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The file name is built from the company code, the timestamp and the invoice
                // number.
                string myfile = path + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + str1 + "_" + InvNo + ".csv";
                FileStream fs = new FileStream(myfile, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                StreamWriter m_streamWriter = new StreamWriter(fs);

                // The logged line is the number followed by the template text passed in as Desc,
                // not the formatted Message that was sent.
                Desc = Number + "," + Desc;
                m_streamWriter.WriteLine(Desc);
                m_streamWriter.Close();
            }
        }

        /// <summary>
        /// Disposes the designer's component container when the form is disposed, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

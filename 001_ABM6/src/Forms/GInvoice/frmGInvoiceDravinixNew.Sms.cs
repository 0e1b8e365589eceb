/*
 * Adds the invoice form's SMS sending, grid data-error handling, payment-type field toggles,
 * item-selection defaults and keyword pick lists for the bank fields. sendSMS loads invoices and
 * their accounts for a customer or agent selection, then calls Send_Message once for each
 * non-empty mobile field of each account. Send_Message builds the text through Weldano.sms, sends
 * it through the gateway and, on an "OK" reply, writes a one-line CSV into SMS\Outbox under the
 * application base directory. The handlers share the form's controls and the LogMessage field, and
 * every catch block shows the error and writes it through Program.oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Imaging;
using MySql.Data.MySqlClient;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDravinixNew : Form
    {
        #region Private Methodes

        /// <summary>
        /// Returns true when it stops early, either because an account has no mobile number or
        /// because an exception occurred. It returns false otherwise, including when
        /// strInvoicesList is empty. A strFlag of "C" selects invoices by customer, and any other
        /// value selects them by agent.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag, string strInvoicesList)
        {
            try
            {
                bool isreturn = false;
                List<ABM6_Account.Account> oAccount_List = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oInvoice_List = new List<ABM6_Invoice.Defination.Invoice>();
                // With an empty selection string nothing is read or sent, and the method returns
                // false.
                if (strInvoicesList!="")
                {
                    if (strFlag == "C")
                    {
                        // The data-layer call fills oAccount_List through ref alongside the
                        // returned invoices. The loop below pairs account i with invoice i, so
                        // both lists must be in the same order and the account list at least as
                        // long.
                        oInvoice_List = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oAccount_List, strInvoicesList);
                    }
                    else
                    {
                        oInvoice_List = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref oAccount_List,strInvoicesList);
                    }                    
                    for (int i = 0; i < oInvoice_List.Count; i++)
                    {
                        // The five mobile fields are joined here only to test whether any of them
                        // holds a value. For example, "98" in field 1 and "77" in field 3 give
                        // "9877", which is non-empty, so sending goes ahead.
                        string MobileNo = "";
                        if (oAccount_List[i].AccDetails.CtMob1__AD_CtMob1 != null)
                        {
                            if (oAccount_List[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                MobileNo = oAccount_List[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (oAccount_List[i].AccDetails.CtMob2__AD_CtMob2 != null)
                        {
                            if (oAccount_List[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                MobileNo = MobileNo + oAccount_List[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            }
                        }
                        if (oAccount_List[i].AccDetails.CtMob3__AD_CtMob3 != null)
                        {
                            if (oAccount_List[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                MobileNo = MobileNo + oAccount_List[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            }
                        }
                        if (oAccount_List[i].AccDetails.CtMob4__AD_CtMob4 != null)
                        {
                            if (oAccount_List[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            {
                                MobileNo = MobileNo + oAccount_List[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            }
                        }
                        if (oAccount_List[i].AccDetails.CtMob5__AD_CtMob5 != null)
                        {
                            if (oAccount_List[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            {
                                MobileNo = MobileNo + oAccount_List[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            }
                        }
                            
                        // An account with no number stops the whole run at this invoice. Invoices
                        // earlier in the list have already been sent, and later ones are not
                        // processed.
                        if (MobileNo == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            isreturn = true;
                            return isreturn;
                        }
                        // One SmsVariable carries this invoice's fields into
                        // Weldano.sms.Create_Message_Invoice. The same object is reused for every
                        // number of the invoice.
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = oInvoice_List[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = oInvoice_List[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = oInvoice_List[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = oInvoice_List[i].Date__IM_Date;
                        clsVariable.LrNo = oInvoice_List[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = oInvoice_List[i].LRDate__IM_LRDate;
                        clsVariable.Amount = oInvoice_List[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = oInvoice_List[i].TransportName__IM_Transport;
                        clsVariable.CustName = oInvoice_List[i].CustName;
                        clsVariable.AgentName = oInvoice_List[i].AgentName;
                        // Each non-empty field, taken in order from 1 to 5, gets its own
                        // Send_Message call, with MobileNo reset to that single number. The same
                        // number stored in two fields is therefore sent twice.
                        if (oAccount_List[i].AccDetails.CtMob1__AD_CtMob1 != null)
                        {
                            if (oAccount_List[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                MobileNo = oAccount_List[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                                Send_Message(SMSDesc, MobileNo, oInvoice_List[i].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                        }
                        if (oAccount_List[i].AccDetails.CtMob2__AD_CtMob2 != null)
                        {
                            if (oAccount_List[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                MobileNo = oAccount_List[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                Send_Message(SMSDesc, MobileNo, oInvoice_List[i].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                        }
                        if (oAccount_List[i].AccDetails.CtMob3__AD_CtMob3 != null)
                        {
                            if (oAccount_List[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                MobileNo = oAccount_List[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                Send_Message(SMSDesc, MobileNo, oInvoice_List[i].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                        }
                        if (oAccount_List[i].AccDetails.CtMob4__AD_CtMob4 != null)
                        {
                            if (oAccount_List[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            {
                                MobileNo = oAccount_List[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                                Send_Message(SMSDesc, MobileNo, oInvoice_List[i].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                        }
                        if (oAccount_List[i].AccDetails.CtMob5__AD_CtMob5 != null)
                        {
                            if (oAccount_List[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            {
                                MobileNo = oAccount_List[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                                Send_Message(SMSDesc, MobileNo, oInvoice_List[i].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                        }
                    }
                }
                return isreturn;
            }

            catch (Exception ex)
            {
                // The error text combines the form name, the method name, the exception message
                // and its source. The method then returns true, as the early exit does.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Only an exact "OK" from the gateway leads to an outbox file. Any other result string is
        /// neither shown nor logged.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string strMsg = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string strResult = "";
            strResult = Weldano.sms.SendSMS_GateWay_New(Number, strMsg, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (strResult == "OK")
            {
                // The SMS folder is created before SMS\Outbox, so that the outbox path exists
                // before the file is opened.
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                //Check the directory exist or not. if not exist then create the folder.
                if (System.IO.Directory.Exists(dir + @"\SMS") == false)
                {
                    System.IO.Directory.CreateDirectory(dir + @"\SMS");
                }
                if (System.IO.Directory.Exists(dir + @"\SMS\Outbox") == false)
                {
                    System.IO.Directory.CreateDirectory(dir + @"\SMS\Outbox");
                }

                //Gives File Name
                string strfilenm = (DateTime.Now.Date.Year) + (DateTime.Now.Date.Month.ToString("00")) + (DateTime.Now.Date.Day.ToString("00"))
                    + "_" + (DateTime.Now.Hour.ToString("00")) + (DateTime.Now.Minute.ToString("00")) + (DateTime.Now.Second.ToString("00"));

                // The name follows the pattern company code, then yyyyMMdd, then HHmmss, then the
                // invoice number, for example "3_<yyyyMMdd>_<HHmmss>_125.csv". FileMode.Create
                // replaces a file of the same name, so sends for one invoice within the same
                // second leave only the last number's line.
                string fullfilename = dir + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + strfilenm + "_" + InvNo + ".csv";
                System.IO.FileStream objfilestream = new System.IO.FileStream(fullfilename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter objstreamwriter = new System.IO.StreamWriter(objfilestream);
                // The CSV line holds the number followed by the Desc argument, not the built
                // message text strMsg.
                Desc = Number + "," + Desc;
                objstreamwriter.WriteLine(Desc);
                // Closing the StreamWriter also closes the FileStream underneath it.
                objstreamwriter.Close();
            }

        }

        /// <summary>
        /// Handles three known error messages by exact English text. In each case it sets
        /// ThrowException to false only when the cell's value is null, and any other error is left
        /// as it arrived.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    // The Boolean case returns at once. The first case falls through to the check
                    // below, but that check compares a different message and cannot match it.
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        /// <summary>
        /// Every change of the registered selection calls GST_Fuction.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }
        #endregion



        /// <summary>
        /// Stores the selected item id in Program.oGlobal.SelectedItemId. For a positive id, it
        /// fills the HSN, unit, rate and PCS/Mtrs fields from the item's invoice row. Zero or
        /// negative ids update only the global value.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {
                    DataTable itemtbl = new DataTable();
                    itemtbl = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);
                    // Each pass reads Rows[0], so several rows write the same values repeatedly,
                    // and zero rows leave the fields unchanged.
                    for (int i = 0; i < itemtbl.Rows.Count; i++)
                    {
                        // long.Parse throws on an empty or non-numeric HSN id. The catch below
                        // then reports the error, and the fields after this one are not set.
                        alstHSNCode.SelId = long.Parse(itemtbl.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = itemtbl.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = itemtbl.Rows[0]["UnitName"].ToString();
                        txtRate.Text = itemtbl.Rows[0]["IM_SRate1"].ToString();
                        // The unit id is compared as text with Program.oGlobal.MtrsUnit. A match
                        // selects the combo's second item and anything else the first, so the
                        // combo needs at least two items.
                        if (itemtbl.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        }
                        else
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// All bank and card controls are hidden first. Only the exact texts "Cheque" and
        /// "Credit/Debit" show their group, so any other payment type leaves all three hidden.
        /// </summary>
        private void cmbPaymentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            GrpBank.Visible = false;
            cmbCardType.Visible = false;
            lblCardType.Visible = false;
            if (cmbPaymentType.Text == "Cheque")
            {
                GrpBank.Visible = true;
            }
            else if (cmbPaymentType.Text == "Credit/Debit")
            {
                cmbCardType.Visible = true;
                lblCardType.Visible = true;
            }
        }

        /// <summary>
        /// Every key press opens a modal pick list of the keyword group 14 entries. The chosen
        /// entry's text goes into txtDrawnOn, and focus moves on.
        /// </summary>
        private void txtDrawnOn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objfrmkeywordlist = new ABM_6.MDI.frmList();
                objfrmkeywordlist.strKeyCode = "Drawn On";
                objfrmkeywordlist.intKeyNo = 14;

                // Key values 65 to 90 are the letter keys A to Z. Pressing B, for example, passes
                // "B" as the list's starting text, while other keys open the list without it.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmkeywordlist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(14);
                List<AmisysItem> keyword = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    keyword.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                objfrmkeywordlist.Myitems = keyword;
                // The popup is placed at fixed offsets from gbWork's location, with a 260 by 300
                // size.
                objfrmkeywordlist.X_Axis = gbWork.Location.X + 480;
                objfrmkeywordlist.Y_Axis = gbWork.Location.Y + 240;
                objfrmkeywordlist.W_Width = 260;
                objfrmkeywordlist.H_Height = 300;
                objfrmkeywordlist.ShowDialog();
                AmisysItem item = objfrmkeywordlist.SelItem;
                txtDrawnOn.Text = item.Text;

                // Sending TAB moves focus to the next control once a value has been chosen.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the Drawn On handler but uses keyword group 13 and writes to txtBranch. Its
        /// popup sits 130 pixels further right.
        /// </summary>
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objfrmkeywordlist = new ABM_6.MDI.frmList();
                objfrmkeywordlist.strKeyCode = "Branch";
                objfrmkeywordlist.intKeyNo = 13;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmkeywordlist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(13);
                List<AmisysItem> keyword = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    keyword.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                objfrmkeywordlist.Myitems = keyword;
                objfrmkeywordlist.X_Axis = gbWork.Location.X + 610;
                objfrmkeywordlist.Y_Axis = gbWork.Location.Y + 240;
                objfrmkeywordlist.W_Width = 260;
                objfrmkeywordlist.H_Height = 300;
                objfrmkeywordlist.ShowDialog();
                AmisysItem item = objfrmkeywordlist.SelItem;
                txtBranch.Text = item.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCardType_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not during
            // finalization, and the base Form always runs its own cleanup afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

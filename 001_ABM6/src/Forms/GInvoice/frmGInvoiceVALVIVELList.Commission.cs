/*
 * Event handlers and print routines for an invoice list form whose grid has a check column at
 * index 0 for picking invoices, with cells such as IM_Id, IM_CustId, IM_RcvdChallan and
 * IM_AgentCommPer. The checked rows, or the current row, drive several actions: writing SMS
 * reminder files, opening the SMS/WhatsApp dialog, marking a challan received, setting or
 * generating agent commission, and loading a report table before showing a report viewer. The
 * combo handlers that reload the grid through Fill_InviceGridView do so only while FilterFlag is
 * "T", and the last-year checkbox rewrites the amPeriod range that GET_Date later reads. The
 * handlers share form fields such as intRow, GvId, objAcc, UpdateAFlag and LogMessage. Each catch
 * builds LogMessage from the form name, the method name and the exception, shows it and writes it
 * to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Weldano;
using MySql.Data.MySqlClient;
using System.IO;
using System.Diagnostics;
using ABM_6.Reports.Master;
using ABM6_Account;
using ClassLibrary1;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALVIVELList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Collects the IM_Id of every checked row and loads those invoices and their customer
        /// accounts. For each invoice it then fills a message template and writes the customer's
        /// mobile number and the message as one line of a .csv file under the application's SMS
        /// folder. When no row is checked, nothing is read or written and no message box appears.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 CNT = dataGridView1.Rows.Count;
                String str1 = "";
                Int32 Selected = 0;
                for (int i = 0; i < CNT; i++)
                {
                    // Convert.ToBoolean returns false for a null cell, so rows whose check cell
                    // was never touched are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 IM_Id = 0;
                        // A null IM_Id cell on a checked row makes ToString throw, and the catch
                        // below then stops the whole run.
                        IM_Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        str1 = str1 + IM_Id.ToString() + ",";
                        Selected += 1;
                    }
                }
                if (Selected > 0)
                {
                    // Drops the trailing comma, so checked ids 12 and 15 give "12,15," and then
                    // "12,15".
                    str1 = str1.Substring(0, str1.Length - 1);
                }
                else
                {
                    str1 = "";
                }
                List<ABM6_Account.Account> objAccList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInvList = new List<ABM6_Invoice.Defination.Invoice>();
                if (str1 != "")
                {
                    // objAccList is filled through the ref argument. It is read below with the
                    // same index i as objInvList, so it must hold at least as many entries as
                    // there are invoices, in the same order.
                    objInvList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccList, str1);

                    for (int i = 0; i < objInvList.Count; i++)
                    {
                        // Built-in template, used as the fallback when the company INI file has no
                        // SMS1 key in its SMS section.
                        String S1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        String S2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", S1);
                        // The mobile number and a comma come first, so each file holds one
                        // comma-separated line of the form number,message text.
                        string s3 = objAccList[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        // A template with no '@' skips the loop, and the whole text is then copied
                        // at the end.
                        bool Process = S2.Contains("@");
                        Int32 x = 0;
                        // Each pass copies the literal text up to the next '@' and then replaces
                        // one placeholder, which runs up to the next space or to the end of the
                        // template. @Cmpname is only found when it is the very last text in the
                        // template; any other unknown placeholder is copied as it stands.
                        while (Process)
                        {
                            String s4 = "";
                            // With the built-in template, the first pass finds '@' at index 13 and
                            // copies "Your bill no ". S2 becomes "@Invno dated ...", the space
                            // search gives y1 = 6, and s4 is "@Invno". The invoice number and a
                            // space are then added, and S2 continues with " dated @Invdate ...".
                            Int32 y = S2.IndexOf("@");
                            s4 = S2.Substring(0, y);
                            s3 = s3 + s4;
                            S2 = S2.Substring(y);
                            Int32 y1 = S2.IndexOf(" ");
                            // A placeholder with no space after it runs to the end of the
                            // remaining template.
                            if (y1 < 0) y1 = S2.Length;
                            if (y1 > 0)
                            {
                                s4 = S2.Substring(0, y1);
                                if (s4 == "@Invno")
                                {
                                    s3 = s3 + objInvList[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    S2 = S2.Substring(y1);
                                }
                                else if (s4 == "@Invdate")
                                {
                                    s3 = s3 + objInvList[i].Date__IM_Date.ToShortDateString() + " ";
                                    S2 = S2.Substring(y1);
                                }
                                else if (s4 == "@invamt")
                                {
                                    s3 = s3 + objInvList[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    S2 = S2.Substring(y1);
                                }
                                else if (S2 != "@Cmpname")
                                {
                                    s3 = s3 + s4;
                                    S2 = S2.Substring(y1);
                                }
                                // Last pass of the built-in template: the text " is Due " is
                                // copied, and S2 becomes "@Cmpname" with y1 = 8. None of the three
                                // names match, and S2 equals "@Cmpname", so the company name is
                                // added and S2 is emptied, which ends the loop.
                                if (S2 == "@Cmpname")
                                {
                                    S2 = "";
                                    s3 = s3 + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (S2 == "@Cmpname")
                                {
                                    S2 = "";
                                    s3 = s3 + Program.CmpName.ToString();
                                }
                            }
                            // Loops again while any '@' remains in the template text; the text
                            // after the last placeholder is added below.
                            Process = S2.Contains("@");
                            x++;
                        }
                        // Adds whatever literal text follows the last placeholder.
                        s3 = s3 + S2;
                        string Path;
                        Path = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox subfolder is created only in the same step that creates the
                        // SMS folder. The file below is written to the SMS folder itself.
                        if (!System.IO.Directory.Exists(Path + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(Path + "\\SMS");
                            if (!System.IO.Directory.Exists(Path + "\\SMS\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(Path + "\\SMS\\Outbox");
                            }
                        }
                        String a1;
                        // Builds a year, month, day, underscore, hour, minute, second stamp, with
                        // two-digit padding after the year. For example, month 3, day 5 at 9:07:02
                        // gives "0305_090702" after the year digits.
                        a1 =
                            DateTime.Now.Year +
                            DateTime.Now.Month.ToString("00") +
                            DateTime.Now.Day.ToString("00") + "_" +
                            DateTime.Now.Hour.ToString("00") +
                            DateTime.Now.Minute.ToString("00") +
                            DateTime.Now.Second.ToString("00");
                        // The file name is made of the company code, the stamp and the invoice's
                        // InvNo. FileMode.Create overwrites a file with the same name, which
                        // happens for two invoices with equal InvNo written within the same
                        // second.
                        String Path1 = Path + "SMS\\" + Program.CmpCode.ToString() + "_" + a1 + "_" +
                                 objInvList[i].InvNo__IM_InvNo.ToString() + ".csv";

                        var oFileStream = new System.IO.FileStream(Path1,
                           System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        var objStreamWriter = new System.IO.StreamWriter(oFileStream);
                        objStreamWriter.WriteLine(s3);
                        // Closing the writer also closes the FileStream under it.
                        objStreamWriter.Close();
                    }
                    // Shown once, after every selected invoice has been written.
                    System.Windows.Forms.MessageBox.Show("Success......");
                }
            }
            catch (System.Exception ex1)
            {
                // Every handler in this form follows the same catch pattern: the error is not
                // rethrown, it is shown to the user and logged, and the handler ends.
                LogMessage =
                    "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lets through only the digits '0' to '9' (codes 48 to 57) and backspace (8). Marking any
        /// other key as handled keeps the TextBox from inserting it.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == (char)8)
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
              
            }
            catch (System.Exception ex1)
            {
                LogMessage =
                    "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is reloaded only while FilterFlag is "T"; with any other value,
                // changing the selection does nothing here.
                if (this.FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (System.Exception ex1)
            {
                LogMessage =
                    "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the customer of the first checked row to the frmsmsNew dialog and shows the
        /// dialog modally. Depending on ReturnSMSType, it then either sends each customer, agent
        /// and self message through sendSMS or sends the customer messages in one sendSMS_WhatsApp
        /// call.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // When the grid has no current row, dr is null and reading Index throws, which the
                // catch reports.
                dr = this.dataGridView1.CurrentRow;
                intRow = dr.Index;
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }
                ABM_6.Forms.Invoice.frmsmsNew smss = new ABM_6.Forms.Invoice.frmsmsNew();
                bool result = false;
                long CustId = 0;
                int CNT = this.dataGridView1.Rows.Count;
                // Stops before the last grid row, which other loops in this form also leave out.
                // The break means only the first checked row's IM_CustId is used, and CustId stays
                // 0 when nothing is checked.
                for (int i = 0; i < CNT - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (CustId == 0)
                        {
                            CustId = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }
                smss.CustId = CustId;
                smss.ShowDialog();
                // The dialog's account object is kept in the form field whichever send type is
                // chosen.
                objAcc = smss.ObjAcc;
                // A value of 1 sends each message separately in three groups (customer "C", agent
                // "A", self "S"). Any other value sends the customer list through the WhatsApp
                // path.
                if (1 == smss.ReturnSMSType)
                {
                    string[] strItem = new string[] { };
                    string[] strItemA = new string[] { };
                    string[] strItemS = new string[] { };
                    string[] strsmsC = new string[] { };
                    string[] strsmsS = new string[] { };
                    string[] strsmsA = new string[] { };
                    strItem = smss.Item;


                    strItemS = smss.ItemS;
                    strItemA = smss.ItemA;
                    strsmsC = smss.SMSDescription;
                    strsmsS = smss.SMSDescriptionSelf;
                    strsmsA = smss.SMSAgentDescriptionAgent;

                    if (strItem != null && strItem.Length > 0)
                    {
                        // strsmsC is indexed by the length of strItem, so SMSDescription must have
                        // at least as many entries as Item. The agent and self loops below rely on
                        // the same pairing.
                        for (int i = 0; i < strItem.Length; i++)
                        {
                            result = sendSMS(strsmsC[i], "C");
                            if (result)
                            {
                                // A true result from sendSMS ends the handler at once, so the
                                // remaining messages and the "OK" box are skipped.
                                return;
                            }
                        }
                    }
                    if (strItemA != null && strItemA.Length > 0)
                    {
                        for (int i = 0; i < strItemA.Length; i++)
                        {
                            result = sendSMS(strsmsA[i], "A");
                            if (result)
                            {
                                return;
                            }
                        }
                    }
                    if (strItemS != null && strItemS.Length > 0)
                    {
                        for (int i = 0; i < strItemS.Length; i++)
                        {
                            result = sendSMS(strsmsS[i], "S");
                            if (result)
                            {
                                return;
                            }
                        }
                    }

                    // Reached only when every sendSMS call returned false or every list was empty.
                    MessageBox.Show("OK");
                }
                else
                {
                    string[] strItemC = new string[] { };
                    string[] strsmsC = new string[] { };

                    strItemC = smss.Item;
                    strsmsC = smss.SMSDescription;

                    // This branch checks the descriptions rather than the items before passing
                    // both arrays on.
                    if (strsmsC != null && strsmsC.Length > 0)
                    {
                        result = sendSMS_WhatsApp(strsmsC, strItemC, "C");
                        if (result)
                        {
                            return;
                        }
                    }
                }
            }
            catch (System.Exception ex1)
            {
                LogMessage =
                 "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void cmbsendSMS_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (System.Exception ex1)
            {
                LogMessage =
                 "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Marks one invoice's challan as received and reloads the grid. When the global
        /// CurrentRowFlag is "T", exactly one checked row is required. Otherwise the current row is
        /// used, and the last row is ignored.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 Count = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices returns the number of checked invoices in Count and an
                    // id in GvId.
                    Get_Selected_Invoices(ref Count, ref GvId);
                    // With zero or several checked rows, the check marks are cleared and the focus
                    // goes back to the current row's check cell. No update is made.
                    if (Count > 1 || Count == 0)
                    {
                        MessageBox.Show("Please select one record.",
                                           "Information",
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Exclamation);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // Setting 0 clears the check mark, since Convert.ToBoolean(0) is
                            // false.
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // The IM_RcvdChallan cell at intRow is passed to the update together with GvId.
                String Bankid = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, Bankid);
                MessageBox.Show("Record Update Successfully");
                // Reloads the grid so that the changed received flag is shown.
                Update_FillGV();

            }
            catch (System.Exception ex1)
            {
                LogMessage =
                  "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Allows digits and backspace always. A hyphen is allowed only while the text has none
        /// yet, so at most one can be typed; for example, once the text is "12-", a second '-' is
        /// rejected. The position of the hyphen is not checked.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == (char)8)
                        e.Handled = false;
                    else
                        e.Handled = true;
                }
                else
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == (char)8 || e.KeyChar == ('-'))
                        e.Handled = false;
                    else
                        e.Handled = true;
                }
            }
            catch (System.Exception ex1)
            {
                LogMessage =
                    "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip is attached on hover, so it stays set on the button after the first
                // hover.
                DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
            }
            catch (System.Exception ex1)
            {
                LogMessage =
                    "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the percentage typed in txtAgnetCommPer to the checked invoices after the user
        /// confirms. It then copies the same text into the IM_AgentCommPer cells of the checked
        /// visible rows, so the grid shows the new value without a reload.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // A null CurrentRow throws here, before any validation runs.
                dr = this.dataGridView1.CurrentRow;
                intRow = dr.Index;
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                {
                    MessageBox.Show("Add to Per First."); txtAgnetCommPer.Focus(); return;
                }
                
                string Sql = "";
                int SelectedRecord = 0;
                // Get_Selected_Invoices returns a string for the checked invoices, which is passed
                // unchanged to Update_AgentComm, and sets SelectedRecord to their count.
                Sql = Get_Selected_Invoices(ref SelectedRecord);
                if (!(SelectedRecord > 0))
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
                }
                DialogResult dg;
                dg = MessageBox.Show("Are You sure want to update Agent Comm for selected Record",
                                        "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dg)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        double Per = 0;
                        Per = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(Sql,Per);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // The last row and any hidden row are skipped when the grid is refreshed.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // Resets the box to "0", so pressing the button again without typing a new
                        // value is rejected by the check above.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex1)
            {
                LogMessage =
                    "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == (char)8 || e.KeyChar == ('.'))
                    e.Handled = false;
                else
                    e.Handled = true;
            }
            catch (System.Exception ex1)
            {
                LogMessage =
                 "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Requires an agent chosen in alstagent and a checked selection that
        /// Get_Selected_PaidInvoices accepts; a true Flag aborts with the "only Paid records"
        /// warning. After confirmation, it opens frmAgentcommNew as an MDI child with the selection
        /// string, the agent id and DirectFlag "T".
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = this.dataGridView1.CurrentRow;
                intRow = dr.Index;
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string Sql = "";
                int SelectedRecord = 0;
                bool Flag = false;
                Sql = Get_Selected_PaidInvoices(ref SelectedRecord, ref Flag);
                if (!(SelectedRecord > 0))
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
                }
                if (Flag == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
                }
                DialogResult dg;
                dg = MessageBox.Show("Are You sure want to Generate Agent Commission",
                                        "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dg)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        // UpdateAFlag is set to "F" before the commission form opens.
                        UpdateAFlag = "F";
                        ABM_6.Forms.Invoice.frmAgentcommNew fAcom = new ABM_6.Forms.Invoice.frmAgentcommNew();
                        fAcom.DirectFlag = "T";
                        fAcom.strChallanId = Sql;
                        fAcom.AgentId = alstagent.SelId;
                        fAcom.MdiParent = this.MdiParent;
                        // Show returns at once, so this handler does not wait for the commission
                        // form or refresh the grid afterwards.
                        fAcom.Show();
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex1)
            {
                LogMessage =
                    "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empties the report table, fills it from the checked invoices and then either sends
        /// InvoiceListDetail.rpt straight to the printer or shows it in the viewer. Both paths pass
        /// the machine id as the first report parameter. Afterwards every check mark and the
        /// select-all box are cleared.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                Int32 CNT = dataGridView1.Rows.Count;
                string rpt = "";
                List<long> lstCode = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = this.dataGridView1.CurrentRow;
                intRow = dr.Index;
                string Sql = "";
                int SelectedRecord = 0;
                Sql = Get_Selected_Invoices(ref SelectedRecord);
                if (!(SelectedRecord > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
                }
                // The table is cleared first so that rows from an earlier report are not printed
                // with this selection.
                Int32 c0 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Int32 c1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(Sql);
                ABM_6.Reports.Master.rptViewerCustomer objViewer = new
                ABM_6.Reports.Master.rptViewerCustomer();
                objViewer.ReportName = "InvoiceListDetail.rpt";
                rpt = "InvoiceListDetail.rpt";
                objViewer.ReportPath = Program.oGlobal.RptPath;
                objViewer.ParameterFieldCount = 3;
                // Only the first of the ten slots is filled, and the call passes 3 as the
                // parameter count.
                string[] ItemList = new string[10];
                ItemList[0] = Program.oGlobal.MacId.ToString();
                // The preview checkbox chooses direct printing when unchecked and the viewer when
                // checked.
                if (!this.chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rpt, Program.oGlobal.RptPath, 3, ItemList);
                }
                else if (this.chkPrintPreview.Checked)
                {
                    objViewer.item[0] = Program.oGlobal.MacId.ToString();
                    objViewer.Show();
                }
                Int32 CNT1 = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                // Unlike the selection loops, this reset also covers the last row.
                for (int i = 0; i < CNT1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (System.Exception ex1)
            {
                LogMessage =
                    "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in the check column of a row
        /// other than the last. Any other cell switches the whole grid back to read-only, so the
        /// check marks are the only values the user can change.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgvc = this.dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int colIndex = dgvc.ColumnIndex;
                int rowIndex = dgvc.RowIndex;
                if (colIndex == 0 && rowIndex != rowCount - 1)
                    dataGridView1.ReadOnly = false;
                else
                    dataGridView1.ReadOnly = true;
            }
            catch (System.Exception ex1)
            {
                LogMessage =
                  "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (System.Exception ex1)
            {
                LogMessage =
                  "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                  ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints AgentWiseOutstanding.rpt for the checked visible rows, always through the viewer.
        /// The ids are joined with commas, for example ids 7 and 9 give "7,9", and the report table
        /// is emptied before the new rows are inserted.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string Id = "";
                string ReId = "";
                string selInv = "";               
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Id = dataGridView1["IM_Id", i].Value.ToString();                         
                            string St = Id + ",";
                            ReId = ReId + St;                           
                        }
                    }
                }
                // With no checked visible row, the user is told to select an invoice and the
                // report table is left untouched.
                if (ReId.Length > 0)
                {
                    selInv = ReId.Remove(ReId.Length - 1, 1);                   
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }
                int cnt0 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(selInv, "");             
                ABM_6.Reports.Master.rptViewerCustomer objViewer = new
                ABM_6.Reports.Master.rptViewerCustomer();
                objViewer.ReportName = "AgentWiseOutstanding.rpt";
                objViewer.ReportPath = Program.oGlobal.RptPath;
                objViewer.ParameterFieldCount = 3;
                objViewer.item[0] = Program.oGlobal.MacId.ToString();
                objViewer.Show();
            }
            catch (System.Exception ex)
            {
                LogMessage =
                       "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                       ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same selection and table refill as Print_AgentWiseOutstanding. The cmbPrintList text
        /// decides both the insert flag and the report file, so "AgentWise CustList" pairs flag "C"
        /// with AgentCustSummary.rpt, and any other choice pairs "" with AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string Id = "";
                string ReId = "";
                string selInv = "";
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Id = dataGridView1["IM_Id", i].Value.ToString();
                            string St = Id + ",";
                            ReId = ReId + St;
                        }
                    }
                }
                if (ReId.Length > 0)
                {
                    selInv = ReId.Remove(ReId.Length - 1, 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }
                int cnt0 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // This test must stay in step with the report-name test below, or the report would
                // be opened over rows filled for the other layout.
                if (this.cmbPrintList.Text == "AgentWise CustList")
                {
                    Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(selInv, "C");
                }
                else
                {
                    Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(selInv, "");
                }
                
                ABM_6.Reports.Master.rptViewerCustomer objViewer = new
                ABM_6.Reports.Master.rptViewerCustomer();
                if (this.cmbPrintList.Text == "AgentWise CustList")
                {
                    objViewer.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    objViewer.ReportName = "AgentSummary.rpt";
                }
                
                objViewer.ReportPath = Program.oGlobal.RptPath;
                objViewer.ParameterFieldCount = 3;
                objViewer.item[0] = Program.oGlobal.MacId.ToString();
                objViewer.Show();
            }
            catch (System.Exception ex)
            {
                LogMessage =
                       "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                       ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When checked, the period becomes month-wise over all months. When unchecked, the range
        /// comes from the company INI: Period "M" selects month-wise around today, and any other
        /// value gives a date-wise range covering the last PeriodDays days of the current month.
        /// The grid is reloaded in both cases, whatever FilterFlag holds.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                    amPeriod.Month = "-------All-------";
                }
                else
                {
                    // Period defaults to "D" and PeriodDays to 7 when the keys are missing.
                    String dffff = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                    // Int32.Parse throws on a non-numeric PeriodDays, and the catch then reports
                    // the error without reloading the grid.
                    Int32 dfff1 = Int32.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays","7"));
                    if (dffff == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        // Period ends up as "MONTHWISE", since the second assignment replaces the
                        // first.
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string frommonth = System.DateTime.Now.Month.ToString();
                        string fromyear = System.DateTime.Now.Year.ToString();
                        Int32 DAY = System.DateTime.Now.Day;
                        string frm;
                        // The start never goes back into the previous month. With 7 days, day 20
                        // gives a start on the 13th, while day 7 or day 8 both give a start on the
                        // 1st.
                        if (DAY > dfff1)
                        {
                            frm = (DAY - dfff1) + "/" + frommonth + "/" + fromyear;
                        }
                        else
                            frm = "01/" + frommonth + "/" + fromyear;
                        // The day/month/year string is read with that fixed format, whatever the
                        // current culture.
                        amPeriod.FromDate = DateTime.ParseExact(frm, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = System.DateTime.Now;
                    }
                }
                Fill_InviceGridView();
            }
            catch (System.Exception ex1)
            {
                LogMessage =
                    "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                    ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the amPeriod range through the two ref arguments. When the last-year box is
        /// checked and the INI Common/Year value is not 1, the range is widened instead: it runs
        /// from April 1 of the year in the first four characters of Year1 to March 31 of the year
        /// in characters 5 to 8 of Program.CurrentYear.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked)
            {
                // Int32.Parse throws on any non-numeric value, including the "F" fallback used
                // when the key is missing. GET_Date has no catch, so that exception reaches the
                // caller.
                Int32 ii = Int32.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));

                if (ii == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string dtpF = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string dtpT = Program.CurrentYear;
                    dtpF = dtpF.Substring(0, 4);
                    // For a CurrentYear shaped like "AAAA-BBBB", Substring(5, 4) takes "BBBB". A
                    // string shorter than nine characters throws.
                    dtpT = dtpT.Substring(5, 4);
                    // The year is joined with a fixed month and day, April 1 here and March 31 on
                    // the next line, before conversion.
                    dtF = Convert.ToDateTime(dtpF + "-04-01");
                    dtT = Convert.ToDateTime(dtpT + "-03-31");
                }
            }
        }
    }
}

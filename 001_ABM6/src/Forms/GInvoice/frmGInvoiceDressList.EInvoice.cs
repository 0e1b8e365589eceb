/*
 * Drives the invoice list grid's selection, filtering and bulk document actions: it gathers the
 * ticked, visible rows of dataGridView1 into comma-separated IM_Id lists and hands them to
 * Program.ObjInvoiceDL for e-invoice or e-way bill generation and cancellation, or to a report
 * viewer for printing. The mode is chosen by the text of cmbPrintList, and the same text is read
 * again later in Print_EwayBill_Einvoice to pick the report file, so both methods must agree on
 * the exact strings. After any generate or cancel call, FillGV(ObjInvoiceFilter) reloads the grid
 * so the IRN and e-way bill columns show the new state. Most handlers share one catch pattern that
 * builds LogMessage from the form and method name, shows it and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ABM_6.Forms.Account;
using ABM_6.Forms.Invoice;
using ABM_6.MDI;
using MySql.Data.MySqlClient;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressList : Form
    {

        /// <summary>
        /// Builds a comma-separated list of IM_Id values from rows whose first-column checkbox is
        /// set and which are visible, and counts them into intSelRecs; for example, ticked visible
        /// rows with ids 5 and 9 give "5,9" and intSelRecs = 2. Result is only ever set to true,
        /// when any such row has Flag other than "C" or an AgentName cell coloured YellowGreen, so
        /// the caller must set it to false beforehand. Returns "" when nothing qualifies and null
        /// when an exception is caught, letting callers tell "no selection" from "failure".
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int intCnt;
                intCnt = dataGridView1.Rows.Count;
                string strIds;
                strIds = "";
                intSelRecs = 0;
                // Every row is scanned, including the last one, unlike chkSelectAll_Click, which
                // leaves the last row untouched.
                for (int i = 0; i < intCnt; i++)
                {

                    // Convert.ToBoolean treats a null cell as false and accepts the 1 or 0 written
                    // by chkSelectAll_Click, so both checkbox states and integer flags work here.
                    if ((Convert.ToBoolean(dataGridView1[0, i].Value)))
                    {
                        long id;
                        id = 0;
                        // Rows hidden by filtering keep their tick but are left out, so only what
                        // the user can see is acted on.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // This check sets Result but does not stop the row from being added to
                            // the id list; every ticked visible row is still counted.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == System.Drawing.Color.YellowGreen)
                            {
                                Result = true;
                            }
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                // Each id is appended with a trailing comma, so the last character is removed only
                // when at least one id was added; with none, Substring on an empty string would
                // throw.
                if (intSelRecs > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Reloads the grid from the current filter controls.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills CmbUser with a placeholder item "User" carrying id 0, followed by one item per
        /// entry in Program.lstUser with its user name and id. The box is cleared first, so calling
        /// it again does not duplicate entries. The placeholder always stays at index 0, and it is
        /// selected at the end, so an empty user list still leaves a valid selection.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();

                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }

                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the filter type clears the account chosen in alstFilter, so an account picked
        /// under one group (for example a Customer) is not kept when the group changes to Agent.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the alstFilter popup before it opens: places it at a fixed offset from gbWork
        /// and chooses the account group to list from the text of cmbFilter.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.strSectionName = "UserAccountList12";
                // Only the four texts Customer, Agent, Haste and Transport map to a group; any
                // other text leaves GrpNo at whatever value it held before.
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();

                }
                else if (cmbFilter.Text.ToString() == "Transport") { alstFilter.GrpNo = Program.oGlobal.GrpTransport.ToString(); }

            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an account in the filter list reloads the grid at once, without waiting for the
        /// Filter button.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While chkshowLastyer is ticked, any period change is forced back to "MONTHWISE".
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }

            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ticks or unticks the first-column checkbox of every row except the last one.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int intCnt;
                if (chkSelectAll.Checked == true)
                {
                    intCnt = dataGridView1.Rows.Count;
                    // The loop stops at intCnt - 1, so the final row, the totals row, is never
                    // ticked; this keeps it out of the id lists built by the other methods.
                    for (int i = 0; i < intCnt - 1; i++)
                    {
                        // Writes 1 or 0 instead of true or false; the readers pass the value
                        // through Convert.ToBoolean, which maps these integers correctly.
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    intCnt = dataGridView1.Rows.Count;
                    for (int i = 0; i < intCnt - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmUpdateLRNo as a modal dialog for the invoice in the current grid row, then
        /// refreshes the grid. If CurrentRow is null, reading its Index throws, and the catch block
        /// below reports the error.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start ");

                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                this.intRow = dgr.Index;
                // On the last row, the totals row, the LR form is not opened.
                if (this.intRow != dataGridView1.Rows.Count - 1)
                {
                    this.GvId = long.Parse(dataGridView1["IM_Id", this.intRow].Value.ToString());
                }
                else return;
                // The dialog is opened in "Edit" mode with Flag "N" and receives the IM_Id of the
                // row as ItemId.
                frmUpdateLRNo frm = new frmUpdateLRNo();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.ItemId = Convert.ToInt64(this.GvId.ToString());
                frm.ShowDialog();
                frm.Dispose();


                // Refresh runs only after the modal dialog has closed and been disposed, so any LR
                // number saved there shows in the grid; GvId is then reset to 0 so no stale id is
                // left for later use.
                this.Update_FillGV();
                this.GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End ");
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns Enter in the filter list into a Tab, moving focus to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in txtTransport opens a modal frmList of transport keywords (keyword
        /// group 12) and writes the chosen item's text back into the box. The item ids come from
        /// each keyword's GrpNo.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strKeyValue;
                Weldano.AmisysItem SelItem;
                strKeyValue = txtTransport.Text.ToString();
                frmList ofrmList = new frmList();

                ofrmList.strKeyCode = "Transport";
                ofrmList.Text = "Transport";
                ofrmList.intKeyNo = 12;
                // For a letter key the key name ("A" to "Z") is passed as the list's starting
                // text, so typing a letter starts a search; other keys open the list with no
                // starting text.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90)) // A=65  Z=90
                {
                    ofrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstrecords;
                lstrecords = new List<ABM6_Item.Keyword>();
                // The list is reloaded from Program.ObjKeywordDL every time the key handler runs,
                // so keywords added elsewhere show up without reopening the form.
                lstrecords = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> myItems;
                myItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstrecords.Count; i++)
                {
                    myItems.Add(new Weldano.AmisysItem(lstrecords[i].KeyValue__Z_KeyValue, (long)lstrecords[i].GrpNo__Z_GrpNo));
                }
                ofrmList.Myitems = myItems;
                ofrmList.X_Axis = gbWork.Location.X + 225;
                ofrmList.Y_Axis = gbWork.Location.Y - 5;
                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;
                // EnterKeyPressed tells frmList whether it was opened by Enter rather than by
                // typing.
                if (e.KeyCode == Keys.Return)
                    ofrmList.EnterKeyPressed = true;
                else
                    ofrmList.EnterKeyPressed = false;
                ofrmList.ShowDialog();
                SelItem = ofrmList.SelItem;
                ofrmList.Dispose();
                // SelItem is read before Dispose and then used, after which a Tab moves on so the
                // next key press does not reopen the list.
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter pressed on the form reloads the grid, the same as pressing the Filter button.
        /// </summary>
        private void frmGInvoiceDressList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region EInvoice
        /// <summary>
        /// Runs the e-invoice action named by cmbPrintList: "E-Invoice-Gen", "E-Invoice-Cancel" or
        /// "E-Invoice-Print". A row's status is read from its IM_EInvoiceIRN cell, where an empty
        /// value means no e-invoice exists. This method has no try/catch, so an exception, such as
        /// a null cell on ToString, reaches the caller.
        /// </summary>
        public void Generate_EInvoice()
        {
            int blncheck = 0;
            // Nothing is sent while GSTId is unset.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string temppath;
            temppath = Program.oGlobal.EwayPath;
            int intSelRecs = 0;
            string strIds = "";
            string CIRN = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // temppath is reset on each row so the file name is built only from this row's
                // invoice number and IRN.
                temppath = Program.oGlobal.EwayPath;
                if ((Convert.ToBoolean(dataGridView1[0, i].Value)))
                {
                    long id;
                    id = 0;
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        string strBillNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        CIRN = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                        string pratname = strBillNo + "_" + CIRN;
                        temppath = temppath + pratname + ".pdf";
                        // Generate mode leaves out, unticks and reports each row that already has
                        // an IRN, and keeps going, so the other rows are still sent.
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            if (CIRN != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + strBillNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                intSelRecs = intSelRecs + 1;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // Cancel mode stops the whole run at the first ticked row without an
                            // IRN; that row is unticked, but rows ticked before it stay ticked and
                            // nothing is sent.
                            if (CIRN == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + strBillNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // Print mode quietly unticks rows without an IRN, since there is no
                            // e-invoice for them to print.
                            if (CIRN == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                intSelRecs = intSelRecs + 1;
                            }
                        }
                    }
                }
            }
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The selected ids go to the data layer in a single call; the grid is then
                // refreshed whatever the result, and the completion message appears only when the
                // returned count is above zero.
                blncheck = Program.ObjInvoiceDL.Generate_EInvoice_Http(strIds);
                FillGV(ObjInvoiceFilter);
                if (blncheck > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                // The user confirms first; choosing No returns without sending anything.
                if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Only one e-invoice can be cancelled at a time. The check runs after the
                    // confirmation, so picking two rows and confirming still ends here with
                    // nothing sent.
                    if (intSelRecs > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // The "I" argument is passed together with the single id to the cancel call.
                    blncheck = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strIds, "I");
                    FillGV(ObjInvoiceFilter);
                    if (blncheck > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                return;
            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                // With no printable rows the method returns without a message.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    return;
                }
                // The report file is chosen inside Print_EwayBill_Einvoice from cmbPrintList,
                // which still reads "E-Invoice-Print" at this point.
                Print_EwayBill_Einvoice(strIds, "0");
            }
        }
        #endregion

        #region EWayBill
        /// <summary>
        /// Runs the e-way bill action named by cmbPrintList: generate, cancel, create PDF, or print
        /// in the standard or ShipTo layout. A row's status is read from its IM_EwayBillNo cell,
        /// and the bill number shown comes from IM_StrInvno. As with Generate_EInvoice, there is no
        /// try/catch here.
        /// </summary>
        public void Generate_EwayBill()
        {
            int blncheck = 0;
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string temppath;
            temppath = Program.oGlobal.EwayPath;
            int intSelRecs = 0;
            string strIds = "";
            string CIRN = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                temppath = Program.oGlobal.EwayPath;
                if ((Convert.ToBoolean(dataGridView1[0, i].Value)))
                {
                    long id;
                    id = 0;
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // temppath becomes EwayPath plus bill number, underscore, e-way bill
                        // number and ".pdf"; for example, bill "INV12" with e-way bill number
                        // "3411" gives EwayPath + "INV12_3411.pdf". Only the GeneratePDF mode uses
                        // it.
                        string strBillNo = dataGridView1["IM_StrInvno", i].Value.ToString();
                        CIRN = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                        string pratname = strBillNo + "_" + CIRN;
                        temppath = temppath + pratname + ".pdf";
                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            if (CIRN != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + strBillNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                intSelRecs = intSelRecs + 1;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // As with e-invoice cancel, the first ticked row without an e-way bill
                            // number ends the run, and nothing is sent.
                            if (CIRN == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + strBillNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // A PDF already on disk is opened straight from the file, and the row
                            // is not added to the list, so only rows without a saved PDF are sent
                            // to be created.
                            if (File.Exists(temppath))
                            {
                                System.Diagnostics.Process.Start(temppath);
                            }
                            else
                            {
                                // A row with no PDF and no e-way bill number cannot be turned into
                                // a PDF, so it is unticked and reported, and the loop continues.
                                if (CIRN == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + strBillNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + id.ToString() + ",";
                                    intSelRecs = intSelRecs + 1;
                                }
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            if (CIRN == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                intSelRecs = intSelRecs + 1;
                            }
                        }
                    }
                }
            }
            // Generation sends all collected ids in one call, refreshes the grid, and shows "Done"
            // only when the returned count is above zero.
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                blncheck = Program.ObjInvoiceDL.Generate_EwayBill_Http(strIds);


                FillGV(ObjInvoiceFilter);
                if (blncheck > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // Cancellation needs exactly one row; this check comes before the trailing-comma
                // trim, so a multi-row selection is turned away before anything is sent.
                if (intSelRecs > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // CIRN still holds the e-way bill number of the last ticked visible row the loop
                // read; in cancel mode every such row was added to the list, so with the
                // single-row check above it belongs to the same invoice as strIds.
                blncheck = Program.ObjInvoiceDL.Cancel_EwayBill_Http(strIds, CIRN);
                FillGV(ObjInvoiceFilter);
                if (blncheck > 0)
                {
                    MessageBox.Show("Done");
                }
                return;
            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                // When every selected row already had a PDF on disk, strIds is empty and the
                // method returns here, since those files were already opened in the loop.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    return;
                }
                // The return value of the PDF call is not checked; the grid is reloaded either
                // way.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(strIds);
                FillGV(ObjInvoiceFilter);
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                // Both print modes share this path; Print_EwayBill_Einvoice tells them apart by
                // reading cmbPrintList again.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    return;
                }
                Print_EwayBill_Einvoice(strIds, "0");
                return;
            }
        }
        #endregion


        /// <summary>
        /// Opens the e-way bill or e-invoice report for the given ids and either shows it, emails
        /// it or exports it for sending by WhatsApp. The report file depends on cmbPrintList, and
        /// the ids, GST number, firm name and place are passed as report parameters.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                string strfile;
                // rptEwaybill.rpt is the default and covers "E-WayBill-Print" and any other text
                // not matched below.
                strfile = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    strfile = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    strfile = "rptEInvoicebill.rpt";
                }
                Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();
                List<Weldano.AmisysItem> lstItem;
                lstItem = new List<Weldano.AmisysItem>();

                rpt.ReportName = strfile;
                rpt.ReportPath = Program.oGlobal.RptPath;
                string Place;
                // Place is formatted as City,State-Pincode; for example, city "CityA", state
                // "StateB" and pincode "123456" give "CityA,StateB-123456".
                Place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // Parameter names such as "strIds1" must match the ones defined in the report
                // file, or the report will not receive these values.
                lstItem.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0.00));
                lstItem.Add(new Weldano.AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0.00));
                lstItem.Add(new Weldano.AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0.00));
                lstItem.Add(new Weldano.AmisysItem("Place", 0, Place, 0.00));
                rpt.ParameterList = lstItem;
                // Email wins over WhatsApp when both boxes are ticked; the report is loaded and
                // mailed to the MailId field instead of being shown.
                if (chkEmail.Checked == true)
                {
                    rpt.blnmail = true;
                    rpt.ToEmail = MailId;
                    rpt.Load_Function();
                }
                else if (chkwhatsappnew.Checked == true)
                {
                    // For WhatsApp the report is exported and uploaded through the viewer's flags
                    // rather than shown; after Load_Function, the viewer's strAdress and
                    // strfileName are passed to callWhatsAPP_api.
                    rpt.ExportFlag = "T";
                    rpt.UploadFlag = "T";
                    rpt.blnwhatapp = false;
                    rpt.Load_Function();
                    // With no WhatsAppNo set, the report is still exported and uploaded, but no
                    // message is sent.
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", rpt.strAdress, rpt.strfileName);
                    }

                }
                else
                {
                    // With neither box ticked the viewer is shown on screen.
                    rpt.Show();
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Returns false, after showing where to set things up, when email sending is ticked but
        /// the sender email id or password is empty. When chkEmail is not ticked it returns true
        /// without checking either setting.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (this.chkEmail.Checked == true)
                {
                    string strWarningMsg = "";

                    strWarningMsg = "Please configure email" + System.Environment.NewLine;
                    strWarningMsg += " Menu : Setting -> SMS and E-Mail Setting ";
                    // Both missing values give the same message, so the user sees one warning
                    // whichever setting is missing.
                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(strWarningMsg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(strWarningMsg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

    }
}

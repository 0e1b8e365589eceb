/*
 * Fills and maintains an invoice form's item grid, its lookup combo boxes and the popup positions
 * of its autolists, and loads customer settings into the form when a customer is picked. Picking a
 * customer reads one account row into the header fields: credit days, agent, transport, delivery
 * place, discount, GST state, TCS settings and rate list. It can also block billing when the
 * customer has overdue bills. AddColumns rebuilds the grid layout, Fillgv inserts saved
 * transaction rows from row 1 downward, and SetAddItemNew validates the entry text boxes, writes
 * one item row and then has AmiGridView recalculate totals. Each method catches its own
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using Weldano;
using ClassLibrary1;
using System.Drawing;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELNew : Form
    {

        #region Grid Fill

        /// <summary>
        /// Loads the saved transactions of invoice Id and inserts one grid row per transaction at
        /// index i + 1, so the hidden row 0 left by AddColumns stays on top. Column 0 gets the
        /// 1-based serial, column 1 the invoice Id and column 10 the marker "I". For two
        /// transactions, rows 1 and 2 are inserted with serials 1 and 2, and rows already below are
        /// pushed down. Quantities go in as doubles, and most other amounts go in as strings.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {

                List<ABM6_Invoice.Defination.InvoiceTransaction> objIT = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // The list created on the line above is replaced by the list the data layer
                // returns. The second argument is passed as 0.
                objIT = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);

                // blnGridChanged is cleared before any cell is written. It is still false when
                // this method returns, because only AddColumns and SetAddItemNew set it back to
                // true.
                blnGridChanged = false;

                for (int i = 0; i < objIT.Count(); i++)
                {
                    // Each insert happens just below the rows added so far, so the transactions
                    // keep their read order.
                    dataGridView1.Rows.Insert((i + 1), 1);
                    dataGridView1[0, (i + 1)].Value = (i + 1);
                    dataGridView1[1, (i + 1)].Value = Id;
                    dataGridView1[2, (i + 1)].Value = objIT[i].GroupNo;
                    dataGridView1[3, (i + 1)].Value = objIT[i].GrpName;
                    dataGridView1[4, (i + 1)].Value = objIT[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, (i + 1)].Value = objIT[i].ItemName.ToString();
                    dataGridView1[6, (i + 1)].Value = objIT[i].ChallanId__IT_ChallanId.ToString();
                    // The "I" marker in column 10 identifies an item row. SetAddItemNew counts
                    // these markers to find the next insert position and scans them for duplicate
                    // items.
                    dataGridView1[10, (i + 1)].Value = "I";
                    dataGridView1[7, (i + 1)].Value = objIT[i].Desc2__IT_Desc2;
                    dataGridView1[21, (i + 1)].Value = objIT[i].Desc3__IT_Desc3;
                    dataGridView1[23, (i + 1)].Value = objIT[i].Desc4__IT_Desc4;
                    dataGridView1[24, (i + 1)].Value = objIT[i].Godown__IT_Godown;

                    dataGridView1[31, (i + 1)].Value = objIT[i].RateType__IT_RateType.ToString();

                    // Column 33 is loaded from InvQty here, while SetAddItemNew fills the same
                    // column from the Pcs text box.
                    dataGridView1[33, (i + 1)].Value = Convert.ToDouble(objIT[i].InvQty__IT_InvQty.ToString());

                    dataGridView1[28, (i + 1)].Value = Convert.ToDouble(objIT[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, (i + 1)].Value = Convert.ToDouble(objIT[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[32, (i + 1)].Value = objIT[i].StockQty__IT_StockQty.ToString();

                    dataGridView1[34, (i + 1)].Value = objIT[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, (i + 1)].Value = objIT[i].Total1__IT_Total1.ToString();


                    dataGridView1[11, (i + 1)].Value = objIT[i].HSNCode;
                    dataGridView1[12, (i + 1)].Value = objIT[i].HSNId__IT_HSNId;
                    dataGridView1[40, (i + 1)].Value = (objIT[i].Remark4__IT_Remark4.ToString());
                    dataGridView1[41, (i + 1)].Value = (objIT[i].DiscPer__IT_DisPer.ToString());
                    dataGridView1[42, (i + 1)].Value = objIT[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, (i + 1)].Value = objIT[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, (i + 1)].Value = objIT[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, (i + 1)].Value = objIT[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, (i + 1)].Value = objIT[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, (i + 1)].Value = objIT[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, (i + 1)].Value = objIT[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, (i + 1)].Value = objIT[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, (i + 1)].Value = objIT[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, (i + 1)].Value = objIT[i].SubTotal__IT_SubTotal.ToString();

                }

            }
            catch (Exception ex)
            {
                // When a conversion or cell write throws, the rows inserted before the failure
                // stay in the grid and the loop stops.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        # region Set Other Values to Controls

        /// <summary>
        /// Accepts digits and backspace (character 8) at any time, and accepts '.' only while the
        /// text has no dot yet. Every other key is marked handled, so it never reaches the box. For
        /// example, with "12" a '.' is accepted, and with "12.5" a second '.' is rejected. Minus
        /// signs and letters are always rejected. The non-short-circuit &amp; evaluates every
        /// operand but gives the same result as &amp;&amp;. The check looks at the whole current
        /// text, not at the caret or selection.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') & e.KeyChar != 8)
                    {

                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') & e.KeyChar != 8 & e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key of the SalesInvoiceNew section from the company INI
                // file, with "T" as the default when the key is missing.
                string EnableSMS = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");

                // "T" checks the box and "F" clears it. Any other value leaves the checkbox as it
                // was.
                if (EnableSMS == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (EnableSMS == "F")
                {
                    chkPrintPreview.Checked = false;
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
        /// Rebuilds cmbratelist from the accounts in group Program.oGlobal.RateListAcc. Each entry
        /// holds the account name as text and the account Id as value.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> c = new List<ABM6_Account.Account>();

                c = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                // The "------" placeholder with value 0 is added before the accounts, so Items[0]
                // exists even when no accounts come back. A customer whose AD_RatelistId is 0
                // later matches this entry.
                cmbratelist.Items.Add(new AmisysItem("------", 0));

                if (c.Count > 0)
                {
                    for (int i = 0; i < c.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(c[i].Name__AM_AccName.ToString(), c[i].Id__AM_AccId));

                    }
                }

                // Selects the placeholder, so the form always starts with no rate list chosen.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        # endregion

        #region All Form Events

        /// <summary>
        /// On load, writes a start entry to the form log, applies the theme, puts focus on the
        /// customer autolist and writes an end entry to the general log.
        /// </summary>
        private void frmGInvoiceGARRERELNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);

                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Autolist Events

        // Implement customer autolist events

        #region Customer Autolist Events

        private void alstcustomerNew_ShowList()
        {
            try
            {
                // Places the customer popup at a fixed offset from the gbWork group box, so moving
                // gbWork moves the popup with it.
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;

                alstcustomerNew.objCmp = Program.MyCmp2;
                // GrpNo limits the popup to accounts of the global customer group.
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Runs when the customer selection changes and copies that account's settings into the
        /// form from row 0 of dtcustomer. Several checks can return early: a missing GST state, or
        /// an overdue lock. The header fields and globals it sets, such as Discount, ClosingBal,
        /// CreaditLimit and TcsPer, keep their values after the method ends.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // Hidden on every selection and shown again only when the overdue check below
                // blocks the customer.
                btnUnlock.Visible = false;
                // strLock stays empty when no account row is read, which the overdue check below
                // treats the same as any value other than "A".
                var strLock = "";
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                // Resets TCS to the second item before the new customer's flag is read, which
                // needs at least two items in cmbtcs.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                Clear_GridTextBoxes();
                // A SelId of 0 or less means no customer. All loading and the overdue check are
                // skipped, but alstHSNCode_SelIndexChanged still runs at the end.
                if (alstcustomerNew.SelId > 0)
                {

                    dtcustomer = new DataTable();
                    // The data layer fills dtcustomer through the ref argument, and only its first
                    // row is used.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId, ref dtcustomer, "I");

                    if (dtcustomer.Rows.Count > 0)
                    {
                        // This assignment runs even when the column is empty, so an empty value
                        // clears the box. The guarded assignment further down then writes the same
                        // column again only when it has a value.
                        txtpymtdays.Text = dtcustomer.Rows[0]["AD_CreditDays"].ToString();

                        // The agent is replaced only when AD_AgentId1 has a value, so otherwise
                        // the previous agent selection stays. Non-numeric text makes int.Parse
                        // throw, and the remaining fields are not loaded.
                        if (dtcustomer.Rows[0]["AD_AgentId1"] != null && dtcustomer.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dtcustomer.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dtcustomer.Rows[0]["SubAgent"].ToString();
                        }

                        // The value "A" exempts this customer from the overdue lock further down.
                        strLock = dtcustomer.Rows[0]["AD_BlackCustFlag"].ToString();

                        // This int.Parse has no empty check, so an empty or null transport Id
                        // throws and jumps to the catch. Nothing after this line is loaded in that
                        // case.
                        alstTransport.SelId = int.Parse(dtcustomer.Rows[0]["AD_TransportId"].ToString());
                        alstTransport.SelText = dtcustomer.Rows[0]["TransportName"].ToString();

                        txtTransport.Text = dtcustomer.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = "";
                        txtDeliveryAt.Text = dtcustomer.Rows[0]["AD_DeliveryAt"].ToString();
                        // When no delivery place is stored, the account's city is used instead.
                        if (txtDeliveryAt.Text == "")
                        {
                            txtDeliveryAt.Text = dtcustomer.Rows[0]["AD_City"].ToString();

                        }

                        if (dtcustomer.Rows[0]["AD_Comm"] != null && dtcustomer.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dtcustomer.Rows[0]["AD_Comm"].ToString();
                        }
                        if (dtcustomer.Rows[0]["AD_CreditDays"] != null && dtcustomer.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dtcustomer.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // Convert.ToBoolean on the string accepts only "True" or "False", in any
                        // letter case. An empty value or any other text throws.
                        chkIsIGST.Checked = Convert.ToBoolean(dtcustomer.Rows[0]["AD_IsExportIGST"].ToString());

                        // AD_Discount is loaded first. When the selected category equals
                        // Program.oGlobal.CategoryId and AD_Discount2 has a value, AD_Discount2
                        // replaces it. An empty column leaves Discount at 0.
                        Discount = 0;
                        if (dtcustomer.Rows[0]["AD_Discount"] != null && dtcustomer.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(dtcustomer.Rows[0]["AD_Discount"].ToString());
                        }

                        if (cmbCategory.SelectedValue != null)
                        {
                            if (int.Parse(cmbCategory.SelectedValue.ToString()) == Program.oGlobal.CategoryId)
                            {
                                if (dtcustomer.Rows[0]["AD_Discount2"] != null && dtcustomer.Rows[0]["AD_Discount2"].ToString() != "")
                                {
                                    Discount = Convert.ToDouble(dtcustomer.Rows[0]["AD_Discount2"].ToString());
                                }
                            }
                        }

                        // Each of these three values starts at 0, so an empty column leaves it at
                        // 0 rather than the previous customer's figure.
                        ClosingBal = 0;
                        if (dtcustomer.Rows[0]["AB_Closing"] != null && dtcustomer.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dtcustomer.Rows[0]["AB_Closing"].ToString());
                        }

                        CreaditLimit = 0;
                        if (dtcustomer.Rows[0]["AD_CreditLimit"] != null && dtcustomer.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dtcustomer.Rows[0]["AD_CreditLimit"].ToString());
                        }


                        cmbRegisterd.Text = dtcustomer.Rows[0]["AD_GSTType"].ToString();

                        // Shows the discount worked out above. SetAddItemNew later copies this
                        // text into columns 40 and 41.
                        txtDiscper.Text = Discount.ToString();

                        // The old state code is kept before it is overwritten, so a change of
                        // state can be detected after loading.
                        string GstStateCode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dtcustomer.Rows[0]["AD_GStateCode"].ToString();

                        // An empty GST state code disables Add and Save and returns at once. The
                        // credit limit check, TCS, rate list, overdue check and
                        // alstHSNCode_SelIndexChanged are all skipped.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }

                        // The grid is rebuilt only when the state code differs from the previous
                        // customer's code, and the rebuild clears every item row already entered.
                        if (txtGStateCode.Text != GstStateCode)
                        {
                            AddColumns();
                        }

                        // A credit limit of 0 means no limit is checked. When exceeded, only a
                        // warning is shown and billing stays allowed. For example, a limit of
                        // 100000 with a closing balance of 120000 shows the message.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string message = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                System.Windows.Forms.MessageBox.Show(message, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }

                        //customer billing amount
                        double salesamt = Convert.ToDouble(dtcustomer.Rows[0]["salesamt"].ToString());

                        // salesamt is parsed without an empty check, so a missing value throws.
                        // The same 5000000 threshold here colours the label and, below, triggers
                        // the TCS question.
                        if (salesamt >= 5000000)
                        {
                            lblCustomerTurnover.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            lblCustomerTurnover.ForeColor = System.Drawing.Color.Blue;
                        }
                        lblCustomerTurnover.Text = salesamt.ToString();


                        // The whole TCS block runs only when the global TcsApply setting is "T".
                        if(Program.oGlobal.TcsApply == "T")
                        {
                            TcsPer = Convert.ToDouble(dtcustomer.Rows[0]["AD_TCSPer"].ToString());

                            // TcsPer falls back in order: the customer's AD_TCSPer, then AD_TCSPer
                            // of the global TCS account, then Program.oGlobal.TcsPer. For example,
                            // a customer rate of 0 and a TCS account rate of 0.1 give 0.1.
                            if (TcsPer == 0)
                            {
                                DataTable dtaccTCS = new DataTable();
                                Program.ObjAccountDL.ReadAccountNew_AccountDetail_DataTable(Program.oGlobal.TCSAcc, ref dtaccTCS, "I");

                                if (dtaccTCS.Rows.Count > 0)
                                {
                                    TcsPer = Convert.ToDouble(dtaccTCS.Rows[0]["AD_TCSPer"].ToString());
                                }
                            }
                            if (TcsPer == 0)
                            {
                                TcsPer = Program.oGlobal.TcsPer;
                            }

                            // Only "Y" turns TCS on, and any other flag value shows "No".
                            if (dtcustomer.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                            {
                                cmbtcs.Text = "Yes";
                            }
                            else
                            {
                                cmbtcs.Text = "No";
                            }

                            // Only new bills without TCS get the question. Edit bills keep the
                            // account's flag, and answering No leaves "No".
                            if (cmbtcs.Text == "No" && SaveFlag == "New")
                            {
                                if (salesamt >= 5000000)
                                {
                                    string TCSMessage = "Total sales in "+ Program.CurrentYear + " : " + salesamt + " " + Environment.NewLine + " Do you want to apply TCS on this bill ? ";
                                    if (System.Windows.Forms.MessageBox.Show(TCSMessage, "Message", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        cmbtcs.Text = "Yes";
                                    }
                                }
                            }

                            // Runs after cmbtcs has its final value for this customer.
                            set_tcsper();
                        }

                        // RatelistId stays 0 when the column is empty, which selects the "------"
                        // placeholder that fill_comboRateList adds.
                        int RatelistId = 0;
                        if (dtcustomer.Rows[0]["AD_RatelistId"] != null && dtcustomer.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            RatelistId = int.Parse(dtcustomer.Rows[0]["AD_RatelistId"].ToString());
                        }

                        // Every matching item sets the text, so the last match wins, and no match
                        // leaves the current text. The cast requires every item in cmbratelist to
                        // be an AmisysItem, and the new AmisysItem is replaced at once.
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            AmisysItem a = new AmisysItem();
                            a = (AmisysItem)cmbratelist.Items[i];
                            if (a.Value == RatelistId)
                            {
                                cmbratelist.Text = a.Text;
                            }
                        }
                    }

                    // DueDate starts at the current time and is moved back by the allowed number
                    // of days before the due-bill check.
                    DateTime DueDate = DateTime.Now;

                    // The overdue lock applies only when CustomerOverDueLock is "T", DirectFlag is
                    // not "T", the form is not editing a bill and the account is not marked "A".
                    // It also runs when no account row was read.
                    if (Program.oGlobal.CustomerOverDueLock == "T" && DirectFlag != "T")
                    {
                        if (SaveFlag != "Edit")
                        {
                            if (strLock != "A")
                            {
                                // Days2 is the default period, and a discount of 3 or more
                                // switches to Days1. For example, with Days1 = 60 and a discount
                                // of 5, DueDate moves back 60 days.
                                var day = Program.oGlobal.Days2;

                                if (Discount >= 3)
                                {
                                    day = Program.oGlobal.Days1;

                                    DueDate = DueDate.AddDays(-day);
                                }
                                else
                                {
                                    DueDate = DueDate.AddDays(-day);
                                }
                            

                                // Overdue bills mark the account as blacklisted ("T"), disable
                                // Save and show the unlock button. Both answers to the unlock
                                // question return, so alstHSNCode_SelIndexChanged does not run.
                                // With no overdue bills, the flag is written back as "F".
                                if (Program.ObjInvoiceDL.check_Duebills(alstcustomerNew.SelId, DueDate))
                                {
                                    Program.ObjAccountDL.account_statusupdate_forblacklist(alstcustomerNew.SelId, "T");
                                    MessageBox.Show("This customer has overdue bills more than " + day + " days... \n This customer is blocked \n You Can not create a new bill ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    btnSave.Enabled = false;
                                    btnUnlock.Visible = true;
                                    DialogResult dr = MessageBox.Show("Do You want to unlock Customer ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);


                                    if (dr == DialogResult.Yes)
                                    {
                                        unlockAcc();
                                        return;
                                    }
                                    return;

                                }
                                else
                                {
                                    Program.ObjAccountDL.account_statusupdate_forblacklist(alstcustomerNew.SelId, "F");
                                }
                            }
                        }
                    }


                }

                // Runs on every path that does not return early, including when no customer is
                // selected.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region Unit AutoList Events
        /// <summary>
        /// Rebuilds cmbUnit from all units, with the unit text as display and its Id as value.
        /// Unlike the other combos, no placeholder is added. The first unit is selected only when
        /// at least one exists, so an empty list leaves the combo empty.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> UnitList = new List<ABM6_Item.UnitMaster>();
                UnitList = Program.ObjUnitMasterDL.ReadAll();

                cmbUnit.Items.Clear();
                if (UnitList.Count > 0)
                {
                    for (int i = 0; i < UnitList.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(UnitList[i].Unit__UM_Unit.ToString(), UnitList[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Agent Autolist Events

        private void alstAgent_ShowList()
        {
            try
            {
                // Places the agent popup at a fixed offset from gbWork and gives it a fixed 420 by
                // 350 size.
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;

                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;

                alstAgent.objCmp = Program.MyCmp2;
                // GrpNo limits the list to the global agent group, and strSectionName is passed to
                // the autolist as it stands.
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Godown Autolist Events

        /// <summary>
        /// Rebuilds cmbGoDown with a "----" placeholder of value 0 followed by each godown's name
        /// and Id.
        /// </summary>
        public void Fill_ComboGodown()
        {
            try
            {
                List<ABM6_Item.GodownMaster> GodownList = new List<ABM6_Item.GodownMaster>();
                GodownList = Program.ObjItemDL.ComboItemGodown();
                cmbGoDown.Items.Clear();
                cmbGoDown.Items.Add(new AmisysItem("----", 0));
                if (GodownList.Count > 0)
                {
                    for (int i = 0; i < GodownList.Count; i++)
                    {
                        cmbGoDown.Items.Add(new AmisysItem(GodownList[i].Name__GM_Name.ToString(), GodownList[i].Id__GM_Id));
                    }
                }

                // A non-empty global Godown name becomes the combo text. Otherwise the placeholder
                // at Items[0] is selected, which always exists because it is added first.
                if (Program.oGlobal.Godown != "")
                {
                    cmbGoDown.Text = Program.oGlobal.Godown.ToString();
                }
                else
                {
                    cmbGoDown.Text = cmbGoDown.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ItemGroup Autolist Events
        /// <summary>
        /// Rebuilds cmbGroup with "--ALL--" at index 0, so the group at list index i sits at combo
        /// index i + 1.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ItemGrpist = new List<ABM6_Item.ItemGroup>();
                ItemGrpist = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ItemGrpist.Count > 0)
                {

                    for (int i = 0; i < ItemGrpist.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ItemGrpist[i].Name__IM_ItemName.ToString(), ItemGrpist[i].Id__IM_ItemId));
                        // The group whose Id equals the global ItemGroup is selected. With
                        // duplicate Ids, the last one wins.
                        if (ItemGrpist[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A global ItemGroup of 0 selects "--ALL--". This happens only inside the
                    // non-empty branch, so an empty group list leaves the text unchanged.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        #endregion

        #endregion

        #region Other Methods

        /// <summary>
        /// Clears all rows and columns and has AmiGridView build the "SalesGInvoiceNew" GST layout
        /// into the grid. Every item row already entered is lost. The layout must produce at least
        /// two rows, because row 0 is hidden and the second-to-last row is indexed next.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;

                DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                // The first cell of the second-to-last row is replaced with a checkbox cell and
                // set to checked.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chk;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                // Set to true only after the layout is finished, so nothing counts the rebuild as
                // a grid edit.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        // Set properties to grid
        public void SetAddItemNew()
        {
            // Validates the entry controls and then writes one item row. Flag "N" inserts a new
            // row, and any other Flag overwrites row IntRow. The method then recalculates totals,
            // copies two summary values into text boxes and resets the entry controls for the next
            // item.
            try
            {
                // A SelId of 0 means no item is picked, so nothing is written.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text.ToString() == "")
                { txtPcs.Text = "0"; }
                if (txtRate.Text.ToString() == "")
                { txtRate.Text = "0"; }
                if (txtMtrs.Text.ToString() == "")
                { txtMtrs.Text = "0"; }

                // "MTRS" in any letter case checks meters, and any other unit checks pieces. A
                // value of zero or less needs a Yes to continue.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dr == DialogResult.No)
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }


                // A zero or negative rate also needs confirmation, whichever unit is chosen.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }


                int i = 1;
                string date = "";
                int RowCount = dataGridView1.Rows.Count;
                // Scans rows 0 through Count - 35 for item rows with the same item Id. It skips
                // IntRow so an edited row doesn't match itself. The variable date only serves as a
                // found flag set to "T".
                for (int j = 0; j < RowCount - 34; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I" && j != IntRow)
                    {

                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            date = "T";
                        }
                    }
                }

                // A duplicate is allowed only after a Yes. Answering No returns with focus on the
                // item list.
                if (date.ToString() == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ",
                                             " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);


                    if (dr == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }

                }

                // Cleared while the row cells are written, then set back to true before the
                // recalculation.
                blnGridChanged = false;

                // In add mode, i becomes 1 plus the number of "I" rows, which is the row just
                // after the last item when items fill rows 1 through n. For example, with items in
                // rows 1 to 3, i is 4, a new row is inserted at 4 and gets serial 4.
                if (Flag == "N")
                {
                    for (int j = 0; j <= dataGridView1.Rows.Count - 1; j++)
                    {
                        if (dataGridView1[10, j].Value.ToString() == "I")
                        {
                            i = (i + 1);
                        }

                    }

                    dataGridView1.Rows.Insert(i, 1);
                }
                else
                {
                    // In edit mode, the row at IntRow is overwritten in place and nothing is
                    // inserted.
                    i = IntRow;
                }

                // The serial written to column 0 equals the row index.
                dataGridView1[0, i].Value = i;
                dataGridView1[1, i].Value = 0;                  // Invoice Id
                dataGridView1[2, i].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, i].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, i].Value = alstItem.SelId;     // Item Id
                dataGridView1[5, i].Value = alstItem.SelText;   // Item Name
                dataGridView1[7, i].Value = txtDesign.Text;                     // Design
                dataGridView1[21, i].Value = txtItemRemarks.Text;               // Remarks
                dataGridView1[23, i].Value = txtTrnasBaleNo.Text;               // Trans BaleNo
                dataGridView1[24, i].Value = cmbGoDown.Text;                    // Godown
                dataGridView1[10, i].Value = "I";                  // ActivityType
                // The meters text goes into both columns 26 and 29 as strings, while pieces go
                // into columns 28 and 33 as doubles.
                dataGridView1[26, i].Value = txtMtrs.Text.ToString();                  // Metrs
                dataGridView1[28, i].Value = double.Parse(txtPcs.Text.ToString());                  // Pcs
                dataGridView1[29, i].Value = txtMtrs.Text.ToString();                  // Metrs
                // This is an exact comparison, so any text other than "PCS", including other
                // letter casing, stores "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i].Value = "P";                 // Pcs / Mtrs
                }
                else
                {
                    dataGridView1[31, i].Value = "M";                 // Pcs / Mtrs
                }
                dataGridView1[33, i].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, i].Value = double.Parse(txtRate.Text);
                dataGridView1[35, i].Value = double.Parse(txtTotal1.Text.ToString());

                dataGridView1[11, i].Value = alstHSNCode.SelText;                 // HSN
                dataGridView1[12, i].Value = alstHSNCode.SelId;                 // HSNID
                // Column 40 keeps the discount text as typed. Column 41 gets it with '%' and '='
                // removed and trimmed, so "5 %" becomes "5".
                string TempDis = txtDiscper.Text.ToString();
                dataGridView1[40, i].Value = TempDis.ToString();
                TempDis = TempDis.Replace("%", string.Empty);
                TempDis = TempDis.Replace("=", string.Empty);
                dataGridView1[41, i].Value = TempDis.Trim();                 // Dis %


                dataGridView1[42, i].Value = txtDiscAmt.Text.ToString();                 // Dis Amt
                dataGridView1[45, i].Value = txtTaxableAmt.Text.ToString();                 // Taxable Amt

                dataGridView1[46, i].Value = txtcgstper.Text.ToString();         // CGST %
                dataGridView1[47, i].Value = txtcgstAmt.Text.ToString();         // CGST Amt
                dataGridView1[48, i].Value = txtsgstper.Text.ToString();         // SGST %
                dataGridView1[49, i].Value = txtsgstAmt.Text.ToString();         // SGST Amt
                dataGridView1[50, i].Value = txtIgstPer.Text.ToString();         // IGST %
                dataGridView1[51, i].Value = txtigstAmt.Text.ToString();         // IGST Amt

                dataGridView1[52, i].Value = txtTotalGST.Text.ToString();         // Total GST
                dataGridView1[55, i].Value = txtNetAmt.Text.ToString();                 // NetAmount

                // Moves the current cell to the row just written.
                dataGridView1.CurrentCell = dataGridView1[0, i];
                
                blnGridChanged = true;

                // Recalculates the grid's GST totals, and the totals in columns 28 and 55 are then
                // read from the last grid row into txtP and txtTotal.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns the form to add mode. The ampersand in "&Add" makes Alt+A the button's
                // keyboard shortcut.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                // On any exception, including one after the row was written, the message is shown
                // and logged. Flag and the entry boxes are then left unchanged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion
    }
}

/*
 * Runs a sales invoice entry form: it loads a saved invoice's item lines into the grid, fills the
 * lookup combos, reacts to a chosen customer, and adds or replaces item rows from the entry boxes.
 * Choosing a customer loads that account's row and copies agent, transport, discount, GST state
 * and TCS settings into the form. It can also rebuild the grid through AddColumns when the GST
 * state changes, and it can disable saving for overdue bills. Fillgv and SetAddItemNew write at
 * fixed column indices into the layout AddColumns builds, placing item rows after its hidden row 0
 * and marking them with "I" in column 10. Form fields such as blnGridChanged, Flag and IntRow
 * decide between appending and replacing a row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using ExpandableGridView;
using System.Drawing.Printing;
using Excel = Microsoft.Office.Interop.Excel;
using Weldano;
using ClassLibrary1;
using System.Reflection;
using System.Linq;
using ABM6_Account;
using ABM6_Utilites;
using ABM6_Voucher;
using ABM6_Invoice;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscNew : Form
    {

        /// <summary>
        /// Copies every transaction line of invoice Id into the grid, one row per line. It reads
        /// the lines through Read_TransactionNew with 0 as the second argument, and objI is not
        /// used in the body.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> lst = new List<ABM6_Invoice.Defination.InvoiceTransaction>();

                lst = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                // blnGridChanged stays false while rows are filled, and nothing in this method
                // sets it back to true.
                blnGridChanged = false;

                // Nothing is cleared first, so calling this on a grid that already holds items
                // adds the loaded lines to them.
                for (int i = 0; i < lst.Count; i++)
                {
                    // Rows go in at index i + 1 because row 0 is the row AddColumns hides. With
                    // three lines, they land at indices 1, 2 and 3, and each is numbered the same
                    // in column 0.
                    dataGridView1.Rows.Insert((i + 1),1);

                    dataGridView1[0, (i + 1)].Value = (i + 1);
                    // Column 1 holds the invoice id, while SetAddItemNew writes 0 there for rows
                    // it creates.
                    dataGridView1[1, (i + 1)].Value = Id;
                    dataGridView1[2, (i + 1)].Value = lst[i].GroupNo;
                    dataGridView1[3, (i + 1)].Value = lst[i].GrpName;
                    dataGridView1[4, (i + 1)].Value = lst[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, (i + 1)].Value = lst[i].ItemName.ToString();                   
                    dataGridView1[6, (i + 1)].Value = lst[i].ChallanId__IT_ChallanId.ToString();
                    // "I" in column 10 marks an item row, and SetAddItemNew relies on it both to
                    // count rows and to find duplicates.
                    dataGridView1[10, (i + 1)].Value = "I";
                    dataGridView1[7, (i + 1)].Value = lst[i].Desc2__IT_Desc2;

                    dataGridView1[21, (i + 1)].Value = lst[i].Desc3__IT_Desc3;
                    dataGridView1[23, (i + 1)].Value = lst[i].Desc4__IT_Desc4;

                    dataGridView1[31, (i + 1)].Value = lst[i].RateType__IT_RateType.ToString();
                    // Quantity, pieces and metres are stored as doubles, while most other values
                    // are stored as strings from ToString.
                    dataGridView1[33, (i + 1)].Value = Convert.ToDouble(lst[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, (i + 1)].Value = Convert.ToDouble(lst[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, (i + 1)].Value = Convert.ToDouble(lst[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, (i + 1)].Value = lst[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, (i + 1)].Value = lst[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, (i + 1)].Value = lst[i].Total1__IT_Total1.ToString();
                    dataGridView1[11, (i + 1)].Value = lst[i].HSNCode;
                    dataGridView1[12, (i + 1)].Value = lst[i].HSNId__IT_HSNId;
                    // Columns 39 and 40 get Remark3 and Remark4, the same columns where
                    // SetAddItemNew keeps the raw second and first discount texts.
                    dataGridView1[39, (i + 1)].Value = lst[i].Remark3__IT_Remark3.ToString();
                    dataGridView1[40, (i + 1)].Value = lst[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, (i + 1)].Value = lst[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, (i + 1)].Value = lst[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[43, (i + 1)].Value = lst[i].DisPer1__IT_DisPer1.ToString();
                    dataGridView1[44, (i + 1)].Value = lst[i].DisAmt1__IT_DisAmt1.ToString();
                    dataGridView1[45, (i + 1)].Value = lst[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, (i + 1)].Value = lst[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, (i + 1)].Value = lst[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, (i + 1)].Value = lst[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, (i + 1)].Value = lst[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, (i + 1)].Value = lst[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, (i + 1)].Value = lst[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, (i + 1)].Value = lst[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, (i + 1)].Value = lst[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception ex)
            {
                // The same pattern is used in every catch below: the message names the form and
                // the running method, is shown to the user and is written to the exception log,
                // and the method then ends without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Serves as a KeyPress filter for numeric text boxes. Digits and Backspace are always
        /// accepted, and a decimal point is accepted only while the text holds none. For example,
        /// with "12" a '.' is allowed, but with "12.5" a second '.' is rejected by setting Handled.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check runs on the box's current text, so once a point is present only digits
                // and Backspace pass.
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back) e.Handled = true;
                    else e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != '.')) e.Handled = true;
                    else e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the print preview check box from the PrintPreview key of the SalesInvoiceNew
        /// section in the company INI file.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // When the key is missing, the default "T" is read, so preview is on. A value
                // other than "T" or "F" leaves the check box as it was.
                string Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");

                if (Str == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Str == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the rate list combo from accounts of the group set in RateListAcc, with a
        /// placeholder first.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> lst3 = new List<ABM6_Account.Account>();
                lst3 = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                // The "------" placeholder carries value 0, so index 0 always exists for the
                // selection below. A customer whose rate list id is 0 or empty also ends up
                // matching this entry in alstcustomerNew_SelIndexChanged.
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (lst3.Count > 0)
                {
                    for (int i = 0; i < lst3.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(lst3[i].Name__AM_AccName.ToString(), lst3[i].Id__AM_AccId));
                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and puts focus on the customer list, logging the start and end of the
        /// load.
        /// </summary>
        private void frmGInvoiceDressDiscNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog( this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Get Customer

        /// <summary>
        /// Sets up the customer list before it opens. It positions the list relative to gbWork,
        /// offset by 125 and 90, and limits it to the customer group.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = this.gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = this.gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the customer changes. It resets the per-customer state, then loads the account
        /// row for the chosen id and pushes its settings into the form. It finishes with the
        /// overdue-bill checks and refreshes the HSN selection.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The chosen id is also stored globally in Program.oGlobal.SelectedCustomerId.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                BlockCustomerMaster = "";
                btnSave.Enabled = true;
                // TCS is first set to the combo's second item, and the TCS block below may
                // overwrite it.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                Clear_GridTextBoxes();
                // When no customer is chosen (SelId 0), all loading and checks are skipped, and
                // only the HSN refresh at the end runs.
                if (alstcustomerNew.SelId > 0)
                {

                    DataTable dt = new DataTable();

                    // The "I" argument is passed together with the customer id, and the row it
                    // returns supplies all the AD_, AB_ and salesamt columns read below.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable((long)alstcustomerNew.SelId, ref dt,"I");

                    if (dt.Rows.Count > 0)
                    {
                        chkIsIGST.Checked = Convert.ToBoolean(dt.Rows[0]["AD_IsExportIGST"].ToString());
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();

                        // The agent is taken from the account only when AD_AgentId1 has a value.
                        // Otherwise the agent chosen earlier stays in place.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                        }

                        // The AD_BlackCustFlag value is kept, and the overdue lock below treats
                        // "A" as exempt.
                        BlockCustomerMaster = dt.Rows[0]["AD_BlackCustFlag"].ToString();

                        // Like the agent, the transport is only set when the column has a value.
                        if (dt.Rows[0]["AD_TransportId"] != null && dt.Rows[0]["AD_TransportId"].ToString() != "")
                        {
                            alstTransport.SelId = int.Parse(dt.Rows[0]["AD_TransportId"].ToString());
                            alstTransport.SelText = dt.Rows[0]["TransportName"].ToString();
                        }
                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                        
                        // Delivery falls back to the account's city when AD_DeliveryAt is empty.
                        txtDeliveryAt.Text = "";
                        txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();
                        if (txtDeliveryAt.Text == "")
                        {
                            txtDeliveryAt.Text = dt.Rows[0]["AD_City"].ToString();
                        }

                        // The agent commission is only overwritten when the account has one.
                        if (dt.Rows[0]["AD_Comm"] != null  && dt.Rows[0]["AD_Comm"].ToString() !="" )
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }

                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // Discount, ClosingBal and CreaditLimit fall back to 0 when the column is
                        // empty.
                        Discount = 0;
                        ClosingBal = 0;
                        CreaditLimit = 0;
                        if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                        }

                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        // The customer discount also becomes the default first-discount text for
                        // new item rows.
                        cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();
                        // The previous state code is saved so the grid can be rebuilt only when
                        // the state actually changes.
                        string gstPrevState = txtGStateCode.Text.ToString(); ;
                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                        // Without IGST, a GST state code is required. Here both Add and Save are
                        // disabled and the method returns, which also skips the overdue checks and
                        // the HSN refresh.
                        if (chkIsIGST.Checked == false && txtGStateCode.Text == "")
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
                        // AddColumns clears all rows, so switching to a customer from another GST
                        // state drops any items already entered.
                        if (txtGStateCode.Text != gstPrevState)
                        {
                            AddColumns();
                        }
                        // The warning appears only when a credit limit is set (above 0) and the
                        // balance is strictly over it. With a limit of 100000 and a closing
                        // balance of 120000 it shows, while a balance of exactly 100000 does not.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string msg = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + System.Environment.NewLine + "Outstanding Amount : " + ClosingBal +" " ;
                                MessageBox.Show(msg, "Message", MessageBoxButtons.OK,MessageBoxIcon.Hand);
                            }
                        }
                        // The turnover label turns red from 5000000 upward and is blue below that.
                        double Salamt=Convert.ToDouble(dt.Rows[0]["salesamt"].ToString());
                        if(Salamt >= 5000000)
                        {
                            lblCustomerTurnover.ForeColor = Color.Red;
                        }
                        else
                        {
                            lblCustomerTurnover.ForeColor = Color.Blue;
                        }
                        lblCustomerTurnover.Text =Salamt.ToString();
                        // TCS settings are applied only when TCS is switched on globally.
                        if (Program.oGlobal.TcsApply == "T")
                        {

                            // The TCS rate has three fallbacks in order: the customer's own rate,
                            // then the rate on the TCS account, then the global rate. Each is used
                            // only while the previous one is 0.
                            TcsPer = Convert.ToDouble(dt.Rows[0]["AD_TCSPer"].ToString());
                            if (TcsPer == 0)
                            {
                                DataTable dt1 = new DataTable();
                                Program.ObjAccountDL.ReadAccountNew_AccountDetail_DataTable(Program.oGlobal.TCSAcc, ref dt1, "I");
                                if (dt1.Rows.Count > 0)
                                {
                                    TcsPer = Convert.ToDouble(dt1.Rows[0]["AD_TCSPer"].ToString());
                                }
                            }
                            if (TcsPer == 0)
                            {
                                TcsPer = Program.oGlobal.TcsPer;
                            }
                            if (dt.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                            {
                                cmbtcs.Text = "Yes";
                            }
                            else
                            {
                                cmbtcs.Text = "No";
                            }
                            // For a new bill whose customer has TCS off, the user is asked to turn
                            // it on once turnover reaches 5000000. If the user answers No, TCS
                            // stays off.
                            if (cmbtcs.Text == "No" && SaveFlag=="New")
                            {
                                
                                if (Salamt >= 5000000)
                                {
                                    string msg = "Total sales in " + Program.CurrentYear + " : " + Salamt +" " + System.Environment.NewLine + " Do you want to apply TCS on this bill ? ";
                                    
                                    if (MessageBox.Show(msg, "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) ==DialogResult.Yes)
                                    {
                                        cmbtcs.Text = "Yes";
                                    }
                                }                                
                            }

                            // set_tcsper runs after cmbtcs and TcsPer are final.
                            set_tcsper();
                        }
                        // When AD_RatelistId is empty, Rate stays 0, which matches the "------"
                        // placeholder.
                        int Rate = 0;
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            Rate = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }
                        // The loop does not stop at a match, so the last item with an equal value
                        // is selected. If nothing matches, the combo text is left as it was.
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            AmisysItem Item = new AmisysItem();
                            Item = (AmisysItem)cmbratelist.Items[i];
                            if (Item.Value == Rate)
                            {
                                cmbratelist.Text = Item.Text;
                            }
                        }

                    }
                    // The cutoff date starts at now and is moved back by a configured number of
                    // days before the due-bill check.
                    DateTime date = System.DateTime.Now;

                    // The blocking check runs only when the overdue lock is on and DirectFlag is
                    // not "T". In that case it is further limited to bills that are not being
                    // edited and customers not flagged "A". Every other case falls to the
                    // warning-only branch.
                    if (Program.oGlobal.CustomerOverDueLock == "T" && DirectFlag != "T")
                    {
                        if (SaveFlag != "Edit")
                        {
                            if (BlockCustomerMaster != "A")
                            {
                                int days = Program.oGlobal.Days2;
                                // A customer discount of 3 or more uses Days1 instead of Days2.
                                // For example, with Days1 30 and a discount of 5, bills due before
                                // a date 30 days back count as overdue.
                                if (Discount >= 3)
                                {
                                    days = Program.oGlobal.Days1;
                                    date = date.AddDays(-days);
                                }
                                else
                                {
                                    days = Program.oGlobal.Days2;
                                    date = date.AddDays(-days);
                                }
                                // Finding overdue bills marks the account "T" in the blacklist
                                // status, disables Save and returns, skipping the HSN refresh.
                                // Otherwise the account is marked "F".
                                if (Program.ObjInvoiceDL.check_Duebills((long)alstcustomerNew.SelId, date) == true)
                                {
                                    Program.ObjAccountDL.account_statusupdate_forblacklist((long)alstcustomerNew.SelId, "T");
                                    MessageBox.Show("This customer has overdue bills more than " + days + " days... \n This customer is blocked \n You Can not create a new bill ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    btnSave.Enabled = false;
                                    return;
                                }
                                else
                                {
                                    Program.ObjAccountDL.account_statusupdate_forblacklist((long)alstcustomerNew.SelId, "F");
                                }
                            }
                        }
                    }
                    else
                    {
                        // This branch only warns and blocks nothing. It is skipped entirely when
                        // Days1 is 0 or less.
                        long days = Program.oGlobal.Days1;
                        if (days > 0)
                        {
                            date = date.AddDays(-days);
                            if (Program.ObjInvoiceDL.check_Duebills((long)alstcustomerNew.SelId, date) == true)
                            {
                                MessageBox.Show("This customer has overdue bills more than " + days + " days", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }

                }
                // Reached both when no customer is chosen and after all checks pass.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region GST Applicable

        #region Fill_ComboUnit

        /// <summary>
        /// Fills the unit combo from all unit masters. It has no placeholder, so the first unit is
        /// selected, and an empty list leaves the combo blank.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> lst3 = new List<ABM6_Item.UnitMaster>();
                lst3 = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (lst3.Count > 0)
                {
                    for (int i = 0; i < lst3.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(lst3[i].Unit__UM_Unit.ToString(), lst3[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Get Agent

        /// <summary>
        /// Sets up the agent list before it opens. It places the list 580 and 130 from gbWork,
        /// sizes it to 420 by 350, limits it to the agent group and names it by section
        /// "UserAccountList12".
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = this.gbWork.Location.X + 580;
                alstAgent.Y_Axis = this.gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Fills the item group combo with "--ALL--" (value 0) first, then selects the group set in
        /// Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lst3 = new List<ABM6_Item.ItemGroup>();
                lst3 = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lst3.Count > 0)
                {
                    for (int i = 0; i < lst3.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lst3[i].Name__IM_ItemName.ToString(), lst3[i].Id__IM_ItemId));
                        if (lst3[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Because "--ALL--" occupies index 0, the group at list position i
                            // sits at combo index i + 1.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A global group of 0 selects "--ALL--". When the list is empty, no text is
                    // set at all.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from the "SalesGInvoiceNew" layout. Every existing row and column is
        /// removed, so item rows entered earlier are lost.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is false while the grid is rebuilt and becomes true only after
                // the layout is complete.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Users cannot add rows directly, so rows only enter through Fillgv and
                // SetAddItemNew.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceNew", ref dataGridView1);
                // Row 0 from the layout is hidden, and item rows are placed after it at index 1
                // and up.
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell check = new DataGridViewCheckBoxCell();
                // The cell in column 0 of the second-last row is replaced with a check box and
                // ticked.
                dataGridView1.Rows[(dataGridView1.Rows.Count - 2)].Cells[0] = check;
                dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the entry boxes and then writes one item row. When Flag is "N", it inserts a
        /// new row after the existing item rows. For any other Flag value, it overwrites row
        /// IntRow. It then recalculates the grid totals and resets the boxes.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                // Empty pieces, rate and metres become "0", so the parsing below gets a number.
                // Non-numeric text throws and ends the method through the catch.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMtrs.Text.ToString() == "")
                {
                    txtMtrs.Text = "0";
                }

                // The mode is compared case-insensitively here, so only the measure in use (metres
                // or pieces) is checked for zero.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult msgval;
                        msgval = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (msgval == DialogResult.No)
                        {
                            txtMtrs.Focus(); return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult msgval;
                        msgval = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (msgval == DialogResult.No)
                        {
                            txtPcs.Focus(); return;
                        }
                    }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult msgval;
                    msgval = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (msgval == DialogResult.No)
                    {
                        txtRate.Focus(); return;
                    }
                }
                int RowCount = 1;
                string Duplique = "";
                int RCount = dataGridView1.Rows.Count;
                // Only rows from 0 up to RCount - 34 are scanned. An item row matches when its
                // column 4 holds the selected item id, and row IntRow is excluded.
                for (int i = 0; i < RCount - 34; i++)
                {
                  if (dataGridView1[10, i].Value.ToString() == "I" && i !=IntRow)
                  {
                    {
                        if (dataGridView1[4, i ].Value.ToString() == alstItem.SelId.ToString())
                        {
                        
                            Duplique = "T";
                        }
                    }
                  }
                }

                // A duplicate item is allowed only if the user confirms it.
                if (Duplique.ToString()=="T")
                {
                    DialogResult msgval;
                    msgval = MessageBox.Show("Do You want to allow Duplicate Item " , " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (msgval == DialogResult.No)
                    {
                        alstItem.Focus(); return;
                    }
                }

                blnGridChanged = false;
                if (Flag == "N")
                {
                    // In append mode, RowCount becomes 1 plus the number of "I" rows. With hidden
                    // row 0 and three items, the new row goes in at index 4 and is numbered 4.
                    for (int RCount1 = 0; RCount1 <= dataGridView1.Rows.Count - 1; RCount1++)
                    {
                        if (dataGridView1[10, RCount1].Value.ToString() == "I")
                        {
                            RowCount = RowCount + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(RowCount, 1);
                }
                else
                {
                    // In replace mode, row IntRow is reused as is, and its column 0 number is
                    // rewritten to IntRow.
                    RowCount = IntRow;
                }
                dataGridView1[0, RowCount].Value = RowCount;
                dataGridView1[1, RowCount].Value = 0;
                dataGridView1[2, RowCount].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, RowCount].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, RowCount].Value = alstItem.SelId;
                dataGridView1[5, RowCount].Value = alstItem.SelText;
                dataGridView1[7, RowCount].Value = txtDesign.Text; 
                dataGridView1[21, RowCount].Value =txtItemRemarks.Text;
                dataGridView1[23, RowCount].Value = txtTrnasBaleNo.Text;

                dataGridView1[10, RowCount].Value = "I";

                // Columns 26 and 29 both get the metres text, and columns 28 and 33 both get the
                // pieces value.
                dataGridView1[26, RowCount].Value = txtMtrs.Text.ToString();
                dataGridView1[28, RowCount].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, RowCount].Value = txtMtrs.Text.ToString();
                // Column 31 gets "P" only for the exact text "PCS". Any other text, including
                // lower case, stores "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, RowCount].Value = "P";
                }
                else
                {
                    dataGridView1[31, RowCount].Value = "M";
                }
                dataGridView1[33, RowCount].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, RowCount].Value = double.Parse(txtRate.Text);

                dataGridView1[35, RowCount].Value =double.Parse( txtTotal1.Text.ToString());
                dataGridView1[11, RowCount].Value = alstHSNCode.SelText;
                dataGridView1[12, RowCount].Value = alstHSNCode.SelId;
                string aa;
                // The raw first-discount text is kept in column 40, and column 41 gets it with "%"
                // and "=" removed and trimmed. For example, "=5%" is stored as "5". The second
                // discount goes through the same steps into columns 39 and 43.
                aa = txtDiscper.Text.ToString();
                dataGridView1[40, RowCount].Value = aa.ToString();
                aa = aa.Replace("%", string.Empty);
                aa = aa.Replace("=", string.Empty);
                dataGridView1[41, RowCount].Value = aa.Trim();
                dataGridView1[42, RowCount].Value = txtDiscAmt.Text.ToString();
                aa=txtDiscper1.Text.ToString();
                dataGridView1[39, RowCount].Value = aa.ToString();
                aa = aa.Replace("%", string.Empty);
                aa = aa.Replace("=", string.Empty);
                dataGridView1[43, RowCount].Value = aa.Trim();
                dataGridView1[44, RowCount].Value = txtDiscAmt1.Text.ToString();
                dataGridView1[45, RowCount].Value = txtTaxableAmt.Text.ToString();

                dataGridView1[46, RowCount].Value = txtcgstper.Text.ToString();
                dataGridView1[47, RowCount].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, RowCount].Value = txtsgstper.Text.ToString();
                dataGridView1[49, RowCount].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, RowCount].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, RowCount].Value = txtigstAmt.Text.ToString();

                dataGridView1[52, RowCount].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, RowCount].Value = txtNetAmt.Text.ToString();
                
                // The new or replaced row becomes the current cell's row.
                dataGridView1.CurrentCell = dataGridView1[0, RowCount];

                blnGridChanged = true;
                // blnGridChanged is turned back on before the GST recalculation of the whole grid.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                // The pieces and net totals are read from the grid's last row into txtP and
                // txtTotal.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Flag and the button caption go back to add mode, so the next Add appends unless
                // replace mode is set again.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Adds the item through SetAddItemNew, then moves focus as set by the AddItemFocus key of
        /// the SalesGInvoiceNew INI section.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                string Str;
                
                // The default is "Group". "Item" focuses the item list, "Barcode" leaves focus
                // alone, and any other value focuses the group combo. This runs even when
                // SetAddItemNew returned early after a prompt, so it can move focus away from the
                // box that method focused.
                Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "AddItemFocus", "Group");
                if (Str == "Item")
                {
                    alstItem.Focus();
                }
                else if (Str == "Barcode")
                {
                   
                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }   
        }
    }
}

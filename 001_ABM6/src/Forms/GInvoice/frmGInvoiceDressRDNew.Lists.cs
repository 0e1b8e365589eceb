/*
 * Partial form code for a sales invoice screen: it loads lookup combos, positions popup account
 * lists, reacts to customer selection and builds and fills the invoice item grid. AddColumns
 * rebuilds the grid from a layout named "SalesGInvoiceNew" and hides row 0, so Fillgv and
 * SetAddItemNew place item rows from index 1 and tag each one with "I" in column 10. Picking a
 * customer copies master values into the header controls and into form fields such as Discount,
 * RdRate and TcsPer, which the item entry code later reads. SetAddItemNew writes the entry
 * textboxes into a row and then calls InvoiceGridCalculate_GST to refresh the totals.
 */
namespace ABM_6.Forms.GInvoice
{
    using Weldano;
    using ObbeNix;
    using ABM6_Account;


    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using ClassLibrary1;
    

    public partial class frmGInvoiceDressRDNew : Form
    {
        /// <summary>
        /// Appends the stored transaction lines of invoice Id to the grid, one row per line,
        /// starting at row 1 because row 0 is the hidden row left by AddColumns. The objI argument
        /// is not read here. Column 10 is set to "I" on each row, and SetAddItemNew uses that tag
        /// to count item rows and to look for duplicate items. Any exception, for example from a
        /// null field on ToString(), is shown in a message box and written to the exception log,
        /// and rows added before it stay in the grid.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {

            #region''''''''''''''' Begin Code To Show Details In Grid ''''''''''''"
            try
            {

                System.Collections.Generic.List<ABM6_Invoice.Defination.InvoiceTransaction> lstGetData = new System.Collections.Generic.List<ABM6_Invoice.Defination.InvoiceTransaction>();

                // The second argument is passed as 0, and the returned list replaces the empty
                // list created just above.
                lstGetData = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                // The flag is lowered before rows are inserted. This method does not raise it
                // again.
                blnGridChanged = false;
                for (int rowIndex = 0; rowIndex < lstGetData.Count; rowIndex++)
                {
                    // Inserting at rowIndex + 1 keeps the lines in stored order after the hidden
                    // row 0. For example, three lines land in rows 1, 2 and 3 and get serial
                    // numbers 1, 2 and 3 in column 0.
                    dataGridView1.Rows.Insert(rowIndex + 1, 1);
                    dataGridView1[0, rowIndex + 1].Value = rowIndex + 1;
                    // Column 1 takes the invoice Id. SetAddItemNew writes 0 there for rows typed
                    // in by hand.
                    dataGridView1[1, rowIndex + 1].Value = Id;
                    dataGridView1[2, rowIndex + 1].Value = lstGetData[rowIndex].GroupNo;
                    dataGridView1[3, rowIndex + 1].Value = lstGetData[rowIndex].GrpName;
                    dataGridView1[4, rowIndex + 1].Value = lstGetData[rowIndex].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, rowIndex + 1].Value = lstGetData[rowIndex].ItemName.ToString();
                    dataGridView1[6, rowIndex + 1].Value = lstGetData[rowIndex].ChallanId__IT_ChallanId.ToString();

                    // "I" marks this as an item row, the tag the duplicate check and the
                    // insert-position count in SetAddItemNew look for.
                    dataGridView1[10, rowIndex + 1].Value = "I";

                    dataGridView1[7, rowIndex + 1].Value = lstGetData[rowIndex].Desc2__IT_Desc2;
                    dataGridView1[21, rowIndex + 1].Value = lstGetData[rowIndex].Desc3__IT_Desc3;
                    dataGridView1[23, rowIndex + 1].Value = lstGetData[rowIndex].Desc4__IT_Desc4;

                    dataGridView1[31, rowIndex + 1].Value = lstGetData[rowIndex].RateType__IT_RateType.ToString();

                    // Quantity and price columns are stored as doubles. The rate and amount
                    // columns further down are stored as strings.
                    dataGridView1[28, rowIndex + 1].Value = Convert.ToDouble(lstGetData[rowIndex].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, rowIndex + 1].Value = Convert.ToDouble(lstGetData[rowIndex].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[30, rowIndex + 1].Value = Convert.ToDouble(lstGetData[rowIndex].MRP__IT_MRP.ToString());
                    dataGridView1[33, rowIndex + 1].Value = Convert.ToDouble(lstGetData[rowIndex].PTR__IT_PTR.ToString());
                    // Column 32 shows the Remark3 text when there is any and otherwise falls back
                    // to the PTR value. For example, a blank Remark3 with PTR 12.5 puts "12.5"
                    // there, while Remark3 "10%" puts "10%". SetAddItemNew fills this column from
                    // the RD textbox.
                    if (lstGetData[rowIndex].Remark3__IT_Remark3 == "")
                    {
                        dataGridView1[32, rowIndex + 1].Value = lstGetData[rowIndex].PTR__IT_PTR.ToString();
                    }
                    else
                    {
                        dataGridView1[32, rowIndex + 1].Value = lstGetData[rowIndex].Remark3__IT_Remark3.ToString();
                    }


                    dataGridView1[34, rowIndex + 1].Value = lstGetData[rowIndex].Rate__IT_Rate.ToString();
                    dataGridView1[35, rowIndex + 1].Value = lstGetData[rowIndex].Total1__IT_Total1.ToString();

                    dataGridView1[11, rowIndex + 1].Value = lstGetData[rowIndex].HSNCode;
                    dataGridView1[12, rowIndex + 1].Value = lstGetData[rowIndex].HSNId__IT_HSNId;
                    dataGridView1[40, rowIndex + 1].Value = lstGetData[rowIndex].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, rowIndex + 1].Value = lstGetData[rowIndex].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, rowIndex + 1].Value = lstGetData[rowIndex].DisAmt__IT_DisAmt.ToString();

                    dataGridView1[45, rowIndex + 1].Value = lstGetData[rowIndex].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, rowIndex + 1].Value = lstGetData[rowIndex].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, rowIndex + 1].Value = lstGetData[rowIndex].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, rowIndex + 1].Value = lstGetData[rowIndex].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, rowIndex + 1].Value = lstGetData[rowIndex].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, rowIndex + 1].Value = lstGetData[rowIndex].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, rowIndex + 1].Value = lstGetData[rowIndex].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, rowIndex + 1].Value = lstGetData[rowIndex].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, rowIndex + 1].Value = lstGetData[rowIndex].SubTotal__IT_SubTotal.ToString();
                }

            }

            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

            #endregion''''''''''''''' End Code To Show Details In Grid ''''''''''''"
        }
        /// <summary>
        /// Filters keystrokes for a numeric textbox by setting e.Handled to true for any key it
        /// rejects. It lets through digits (codes 48 to 57) and backspace (8), and a decimal point
        /// (46) only while the text has no '.' yet. For example, with "12" typed a '.' is accepted,
        /// but with "12.5" a second '.' is rejected. Letters, signs and every other key are always
        /// rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text has a decimal point, the check below leaves out code 46, so a
                // second point is blocked.
                if (t.Text.ToString().Contains('.'))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Sets the print preview checkbox from the "PrintPreview" key in the "SalesInvoiceNew"
        /// section of the company INI file, with "T" passed as the last argument to INIRead.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strChk;
                strChk = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                // Only "T" and "F" change the checkbox, and any other value leaves it as it
                // already was.
                if (strChk == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strChk == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Rebuilds the rate list combo from the accounts in the group given by
        /// Program.oGlobal.RateListAcc, each item carrying the account name as text and the account
        /// id as value. A "------" item with value 0 always goes first and is selected at the end.
        /// alstcustomerNew_SelIndexChanged matches a customer's rate list id against these values,
        /// and a customer with no rate list id matches this value-0 entry.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();

                System.Collections.Generic.List<ABM6_Account.Account> lstAllAcc = new System.Collections.Generic.List<ABM6_Account.Account>();
                lstAllAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (lstAllAcc.Count > 0)
                {
                    for (int rowindex = 0; rowindex < lstAllAcc.Count; rowindex++)
                    {

                        cmbratelist.Items.Add(new AmisysItem(lstAllAcc[rowindex].Name__AM_AccName.ToString(), lstAllAcc[rowindex].Id__AM_AccId));

                    }
                }
                // Item 0 exists even when no accounts come back, so this line can always run.
                cmbratelist.Text = cmbratelist.Items[0].ToString();

            }
            catch (System.Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// On load, applies the theme and then focuses the sales combo, writing a form log line
        /// before and a log line after.
        /// </summary>
        private void frmGInvoiceDressRDNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                cmbSales.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the customer popup before it opens. It places the popup at a fixed offset from
        /// the gbWork group box and limits it to the customer group in Program.oGlobal.GrpCustomer,
        /// using the company object Program.MyCmp2.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {

                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);


            }
        }

        /// <summary>
        /// Runs when a customer is picked, or when the selection is cleared to id 0. It first
        /// resets the per-customer state, and for a real customer it loads that customer's master
        /// row and fills GST type, state, agent, transport, discount, RD rate, TCS and rate list.
        /// It then applies credit limit, turnover and overdue checks. If the GST state is missing
        /// or the overdue lock blocks the customer, it returns early, so the HSN refresh at the end
        /// only runs when neither happens.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()//event of Alistgrid for change in selected item index
        {
            try
            {



                // The selected id is copied to the global before any checks, so it changes even
                // when the customer later turns out to be blocked.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                BlockCustomerMaster = "";
                btnSave.Enabled = true;
                // Sets the TCS combo to its second item before the customer's own flag is known.
                // This needs at least two items in cmbtcs, or the IndexOutOfRange error lands in
                // the catch below.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                Clear_GridTextBoxes();


                if (alstcustomerNew.SelId > 0)
                {

                    DataTable data_Get_CustomerDetails = new DataTable();
                    // The "I" argument is passed through to the data layer. Every column read
                    // below comes from the first returned row.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId, ref data_Get_CustomerDetails, "I");
                    if (data_Get_CustomerDetails.Rows.Count > 0)
                    {
                        //Show IGST true
                        chkIsIGST.Checked = Convert.ToBoolean(data_Get_CustomerDetails.Rows[0]["AD_IsExportIGST"].ToString());

                        //Show date
                        txtpymtdays.Text = data_Get_CustomerDetails.Rows[0]["AD_CreditDays"].ToString();

                        // The agent popup is only set when the master holds an agent id, so with
                        // none the previously selected agent stays.
                        if ((data_Get_CustomerDetails.Rows[0]["AD_AgentId1"] != null) && (data_Get_CustomerDetails.Rows[0]["AD_AgentId1"].ToString() != ""))
                        {
                            this.alstAgent.SelId = int.Parse(data_Get_CustomerDetails.Rows[0]["AD_AgentId1"].ToString());
                            this.alstAgent.SelText = data_Get_CustomerDetails.Rows[0]["SubAgent"].ToString();
                        }
                        // The block flag is kept for the overdue check below, where "A" skips the
                        // lock.
                        BlockCustomerMaster = data_Get_CustomerDetails.Rows[0]["AD_BlackCustFlag"].ToString();

                       // select Shiips_via for default

                        this.alstTransport.SelId = int.Parse(data_Get_CustomerDetails.Rows[0]["AD_TransportId"].ToString());
                        this.alstTransport.SelText = data_Get_CustomerDetails.Rows[0]["TransportName"].ToString();
                        this.txtTransport.Text = data_Get_CustomerDetails.Rows[0]["AD_Transport"].ToString();
                        this.txtDeliveryAt.Text = data_Get_CustomerDetails.Rows[0]["AD_DeliveryAt"].ToString();

                        // Each of these optional columns is copied only when it is non-empty. When
                        // one is empty, the matching field (Discount, RdRate, ClosingBal,
                        // CreaditLimit) keeps whatever value it already held.
                        if ((data_Get_CustomerDetails.Rows[0]["AD_Comm"] != null) && (data_Get_CustomerDetails.Rows[0]["AD_Comm"].ToString() != ""))
                        {

                            txtAgentComPer.Text = data_Get_CustomerDetails.Rows[0]["AD_Comm"].ToString();

                        }


                        if ((data_Get_CustomerDetails.Rows[0]["AD_CreditDays"] != null) && (data_Get_CustomerDetails.Rows[0]["AD_CreditDays"].ToString() != ""))
                        {
                            txtpymtdays.Text = data_Get_CustomerDetails.Rows[0]["AD_CreditDays"].ToString();

                        }
                        if ((data_Get_CustomerDetails.Rows[0]["AD_Discount"] != null) && (data_Get_CustomerDetails.Rows[0]["AD_Discount"].ToString() != ""))
                        {
                            Discount = Convert.ToDouble(data_Get_CustomerDetails.Rows[0]["AD_Discount"].ToString());
                        }

                        if ((data_Get_CustomerDetails.Rows[0]["AD_RDRate"] != null) && (data_Get_CustomerDetails.Rows[0]["AD_RDRate"].ToString() != ""))
                        {
                            RdRate = Convert.ToDouble(data_Get_CustomerDetails.Rows[0]["AD_RDRate"].ToString());
                        }

                        if ((data_Get_CustomerDetails.Rows[0]["AB_Closing"] != null) && (data_Get_CustomerDetails.Rows[0]["AB_Closing"].ToString() != ""))
                        {
                            ClosingBal = Convert.ToDouble(data_Get_CustomerDetails.Rows[0]["AB_Closing"].ToString());
                        }
                        if ((data_Get_CustomerDetails.Rows[0]["AD_CreditLimit"] != null) && (data_Get_CustomerDetails.Rows[0]["AD_CreditLimit"].ToString() != ""))
                        {
                            CreaditLimit = Convert.ToDouble(data_Get_CustomerDetails.Rows[0]["AD_CreditLimit"].ToString());
                        }

                        // The discount and RD textboxes are filled from the Discount and RdRate
                        // fields, so a value carried over from an earlier customer shows here too.
                        cmbRegisterd.Text = data_Get_CustomerDetails.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();
                        txtRD.Text = RdRate.ToString();
                        string OldState;

                        // The previous state code is saved so the grid is rebuilt only when the
                        // GST state actually changes.
                        OldState = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = data_Get_CustomerDetails.Rows[0]["AD_GStateCode"].ToString();

                        // A non-IGST customer needs a GST state code. Without one, Add and Save
                        // are turned off and the method returns, which also skips the credit, TCS,
                        // rate list, overdue and HSN steps.
                        if ((chkIsIGST.Checked == false) && (txtGStateCode.Text == ""))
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
                        // AddColumns clears every grid row, so changing to a customer in another
                        // state throws away items already entered.
                        if (txtGStateCode.Text !=OldState)
                        {
                            AddColumns();
                        }
                        string strMsg;
                        // A credit limit of 0 turns the check off. Going over the limit only shows
                        // a warning and does not block the bill. For example, limit 100000 with
                        // closing balance 120000 shows the message.
                        if (CreaditLimit > 0)
                        {


                            if (ClosingBal > CreaditLimit)
                            {
                                strMsg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";

                                MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);


                            }
                        }

                        /******Check Customer Turnover Ammount of Selected Year***********/
                        double salesamt = Convert.ToDouble(data_Get_CustomerDetails.Rows[0]["salesamt"].ToString());
                        // Year sales at or above 5000000 turn the turnover label red, and lower
                        // sales turn it blue. The same figure drives the TCS prompt below.
                        if (salesamt >= 5000000)
                        {
                            this.lblCustomerTurnover.ForeColor = Color.Red;
                        }
                        else
                        {
                            this.lblCustomerTurnover.ForeColor = Color.Blue;

                        }

                        lblCustomerTurnover.Text = salesamt.ToString();

                        /***************************************************/
                        if (Program.oGlobal.TcsApply == "T")
                        {

                            TcsPer = Convert.ToDouble(data_Get_CustomerDetails.Rows[0]["AD_TCSPer"].ToString());//Tcs Rate Per Customer Master

                            // The TCS percent falls back in three steps: the customer's own
                            // AD_TCSPer, then the AD_TCSPer of the account Program.oGlobal.TCSAcc,
                            // then Program.oGlobal.TcsPer. For example, customer 0 and TCS account
                            // 0.1 gives 0.1, and both 0 gives the global value.
                            if (TcsPer == 0)
                            {
                                DataTable data_Get_ShopKeeperAccDetails = new DataTable();
                                Program.ObjAccountDL.ReadAccountNew_AccountDetail_DataTable(Program.oGlobal.TCSAcc, ref data_Get_ShopKeeperAccDetails, "I");

                                if (data_Get_ShopKeeperAccDetails.Rows.Count > 0)
                                {
                                    TcsPer = Convert.ToDouble(data_Get_ShopKeeperAccDetails.Rows[0]["AD_TCSPer"].ToString());// Tcs per in TCSAcc
                                }
                            }

                            if (TcsPer == 0)//If zero then tcsper in variable
                            {
                                TcsPer = Program.oGlobal.TcsPer;// TCS Per in Voucher variable
                            }

                            // Only "Y" in AD_TCSFlag selects "Yes". Any other value, including
                            // empty, selects "No".
                            if (data_Get_CustomerDetails.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                            {
                                cmbtcs.Text = "Yes";
                            }
                            else
                            {
                                cmbtcs.Text = "No";
                            }


                            // The user is only asked when TCS is off for the customer, the invoice
                            // is new (SaveFlag "New") and year sales reach 5000000. Answering Yes
                            // turns TCS on for this bill only, because the customer master is not
                            // changed here.
                            if ((cmbtcs.Text == "No") && (SaveFlag == "New"))
                            {
                                if (salesamt >= 5000000)
                                {
                                    string strMsg1 = "Total sales in " + Program.CurrentYear + " : " + salesamt + " " + Environment.NewLine + " Do you want to apply TCS on this bill ? ";

                                    if (MessageBox.Show(strMsg1, "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                                    {
                                        cmbtcs.Text = "Yes";
                                    }
                                }

                            }

                            // Runs after the TCS combo and TcsPer have both been settled.
                            set_tcsper();
                        }

                        // With no rate list id in the master, rateindex stays 0, so the "------"
                        // entry added by fill_comboRateList gets selected.
                        int rateindex;//Rate SetComboCheck
                        rateindex = 0;
                        if ((data_Get_CustomerDetails.Rows[0]["AD_RatelistId"] != null) && (data_Get_CustomerDetails.Rows[0]["AD_RatelistId"].ToString() != ""))
                        {

                            rateindex = int.Parse(data_Get_CustomerDetails.Rows[0]["AD_RatelistId"].ToString());
                        }
                        // Every item is checked, so if several share the same value the last one
                        // wins. If none match, the combo text is left unchanged.
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            AmisysItem Obj;
                            Obj = new AmisysItem();
                            Obj = (AmisysItem)cmbratelist.Items[i];
                            if (Obj.Value == rateindex)
                            {
                                cmbratelist.Text = Obj.Text;


                            }
                        }



                    }


                   // check Customer overdue//



                    DateTime pastdate = DateTime.Now;



                    // The overdue lock applies only when CustomerOverDueLock is "T" and DirectFlag
                    // is not "T". In every other case the else branch just warns. In edit mode,
                    // and for customers flagged "A", the lock does nothing.
                    int custoverduedays = 0;

                    if ((Program.oGlobal.CustomerOverDueLock == "T") && (DirectFlag != "T"))
                    {

                        if (SaveFlag != "Edit")
                        {
                            if (BlockCustomerMaster != "A")
                            {
                                // The look-back period depends on the customer discount: Days1
                                // when the discount is 3 or more, Days2 otherwise. For example,
                                // with Days2 = 30 and a discount of 2, pastdate is today minus 30
                                // days, and bills due before that count as overdue.
                                custoverduedays = Program.oGlobal.Days2;
                                if (Discount >= 3)
                                {
                                    custoverduedays = Program.oGlobal.Days1;
                                    pastdate = pastdate.AddDays(-custoverduedays);
                                }
                                else
                                {

                                    pastdate = pastdate.AddDays(-custoverduedays);


                                }
                                // When overdue bills exist, the account status is updated with
                                // "T", Save is turned off and the method returns before the HSN
                                // refresh. When there are none, the status is updated with "F"
                                // instead.
                                if (Program.ObjInvoiceDL.check_Duebills(alstcustomerNew.SelId, pastdate))
                                {

                                    Program.ObjAccountDL.account_statusupdate_forblacklist(alstcustomerNew.SelId, "T");
                                    MessageBox.Show("This customer has overdue bills more than " + custoverduedays + " days... \n This customer is blocked \n You Can not create a new bill ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    btnSave.Enabled = false;
                                   
                                    return;

                                }
                                else
                                {

                                    Program.ObjAccountDL.account_statusupdate_forblacklist(alstcustomerNew.SelId, "F");
                                }
                            }

                        }
                    }
                    else
                    {
                        // Without the lock, overdue bills older than Days1 only raise a warning,
                        // and the check is skipped when Days1 is 0 or less.
                        long days;
                        days = Program.oGlobal.Days1;

                        if (days > 0)
                        {
                            pastdate = pastdate.AddDays(-days);
                            if (Program.ObjInvoiceDL.check_Duebills(alstcustomerNew.SelId, pastdate))
                            {
                                MessageBox.Show("This customer has overdue bills more than " + days + " days", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            }
                        }
                    }

                }

                // Reached for every selection that does not return early, including an id of 0.
                alstHSNCode_SelIndexChanged();

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);


            }
        }
        /// <summary>
        /// Refills the unit combo with every unit master row, using the unit name as text and the
        /// id as value. There is no placeholder entry. The first unit is selected only when the
        /// list is non-empty, so with no units the combo is left empty.
        /// </summary>
        public void Fill_ComboUnit()
        {
            #region'''''''''''''''Fill Unit Master ''''''''''''
            try
            {
                System.Collections.Generic.List<ABM6_Item.UnitMaster> Lst = new System.Collections.Generic.List<ABM6_Item.UnitMaster>();

                Lst = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (Lst.Count > 0)
                {
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem(Lst[i].Unit__UM_Unit.ToString(), Lst[i].UnitID__UM_Id));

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
            #endregion''''''''''''''''End Code To Fill Unit Master ''''''''''''
        }

        /// <summary>
        /// Sets up the agent popup before it opens: a fixed position and size relative to gbWork,
        /// the agent group from Program.oGlobal.GrpAgent, and the INI section name
        /// "UserAccountList12" passed to the list control.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {

                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";// var for for diff size for show list arrangement in ini file
               



            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);


            }
        }

        /// <summary>
        /// Refills the item group combo with a "--ALL--" entry of value 0, followed by each group.
        /// It then selects the group whose id equals Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            #region'''''''''''''''Fill Item groups ''''''''''''
            try
            {
                System.Collections.Generic.List<ABM6_Item.ItemGroup> Lst = new System.Collections.Generic.List<ABM6_Item.ItemGroup>();

                Lst = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (Lst.Count > 0)
                {
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(Lst[i].Name__IM_ItemName.ToString(), Lst[i].Id__IM_ItemId));
                        // The "--ALL--" entry shifts every group down by one, so the match at list
                        // index i is combo index i + 1. For example, a matching third group (i =
                        // 2) selects Items[3].
                        if (Lst[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }


                    // A global group of 0 selects "--ALL--". If the global group is non-zero but
                    // not in the list, no selection is made here. When no groups come back at all,
                    // nothing is selected either, not even "--ALL--".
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
            #endregion''''''''''''''''End Code To Fill Item groups ''''''''''''

        }

        #region' ''''''''''''Adding Columns In DataGrid   '''''''''''

        /// <summary>
        /// Clears the item grid and rebuilds it from the "SalesGInvoiceNew" layout, so every item
        /// row already entered is lost. blnGridChanged is kept false while this happens and set
        /// true at the end. alstcustomerNew_SelIndexChanged calls this when the customer's GST
        /// state changes.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                // Rows and columns are both cleared before SetGridViewInvoice_GST rebuilds them.
                // The lines below assume the layout supplies row 0 and at least two rows in all.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceNew", ref dataGridView1);
                // Row 0 is hidden, which is why Fillgv and SetAddItemNew place item rows from
                // index 1.
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell chk;
                chk = new DataGridViewCheckBoxCell();
                // The first cell of the second-to-last row is replaced with a checkbox cell and
                // set to checked.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chk;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }

            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);


            }
        }
        #endregion'''''''''End Adding Columns In DataGrid  '''''''''''

        #region ''''''''''' Begin Item Addition to Grid  '''''''''''

        /// <summary>
        /// Adds the item currently typed into the entry textboxes as a new grid row, or writes it
        /// over the row being edited when Flag is not "N". It checks the item, quantities, rate and
        /// duplicates first and may return early after a Yes/No prompt. After writing, it runs
        /// InvoiceGridCalculate_GST, copies the totals from the last grid row, and resets the entry
        /// area for the next item.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {

                #region'''''''''''''''End Addition Code for Update ''''''''''''
                // An item id of 0 means no item was picked, so nothing is added.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;

                }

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

                // Only the quantity that matches the PCS/MTRS choice is checked for zero. The
                // comparison is case-insensitive here, so "Mtrs" also counts as metres.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult dlgRes = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dlgRes == System.Windows.Forms.DialogResult.No)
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
                        DialogResult dlgRes = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dlgRes == System.Windows.Forms.DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }



                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dlgRes = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dlgRes == System.Windows.Forms.DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int Rowindx;

                Rowindx = 1;

                string strCheckDuplicateData;
                strCheckDuplicateData = "";

                int Rowcount;
                Rowcount = this.dataGridView1.Rows.Count;
                // Scans item rows tagged "I" for the same item id in column 4 and skips IntRow,
                // the row being edited. The scan stops 34 rows before the end of the grid.
                for (int i = 0; i < Rowcount - 34; i++)
                {

                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (i != IntRow)
                        {

                            if ((dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString()))
                            {
                                strCheckDuplicateData = "T";

                            }
                        }
                    }
                }


                // A duplicate is allowed only when the user answers Yes.
                if (strCheckDuplicateData.ToString() == "T")
                {
                    DialogResult dlgRes = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dlgRes == System.Windows.Forms.DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                blnGridChanged = false;
                // For a new item (Flag "N"), the insert position is 1 plus the number of rows
                // tagged "I". For example, with items in rows 1 and 2, Rowindx becomes 3, just
                // after them.
                if (Flag == "N")
                {

                    for (int rowIndex = 0; rowIndex <= this.dataGridView1.Rows.Count - 1; rowIndex++)
                    {
                        if (this.dataGridView1[10, rowIndex].Value.ToString() == "I")
                        {
                            Rowindx = Rowindx + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(Rowindx, 1);
                }


                else
                {
                    // In edit mode the row at IntRow is overwritten in place and no row is
                    // inserted.
                    Rowindx = this.IntRow;
                }

                dataGridView1[0, Rowindx].Value = Rowindx;
                // Column 1 is 0 for rows entered by hand. Fillgv puts the invoice Id there
                // instead.
                dataGridView1[1, Rowindx].Value = 0;
                dataGridView1[2, Rowindx].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Rowindx].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Rowindx].Value = alstItem.SelId;
                dataGridView1[5, Rowindx].Value = alstItem.SelText;
                dataGridView1[7, Rowindx].Value = txtDesign.Text;
                dataGridView1[21, Rowindx].Value = txtItemRemarks.Text;
                dataGridView1[23, Rowindx].Value = this.txtTrnasBaleNo.Text;
                dataGridView1[10, Rowindx].Value = "I";
                // The metres text goes into both column 26 and column 29.
                dataGridView1[26, Rowindx].Value = txtMtrs.Text.ToString();
                dataGridView1[28, Rowindx].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, Rowindx].Value = (txtMtrs.Text.ToString());

                // Column 31 holds the rate type: "P" only when the combo text is exactly "PCS",
                // and "M" for anything else.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, Rowindx].Value = "P";
                }
                else
                {
                    dataGridView1[31, Rowindx].Value = "M";
                }
               
                dataGridView1[30, Rowindx].Value = txtRate1.Text.ToString();

                string strrds;
                strrds = this.txtRD.Text.ToString();
                // Column 32 takes the RD text exactly as typed, including any "%" or "=" signs.
                dataGridView1[32, Rowindx].Value =strrds.ToString();

                strrds = strrds.Replace("%", string.Empty);
                strrds = strrds.Replace("=", string.Empty);
                dataGridView1[33, Rowindx].Value = this.txtRDAmount.Text.ToString();
                dataGridView1[34, Rowindx].Value = double.Parse(txtRate.Text);
                dataGridView1[35, Rowindx].Value = double.Parse(txtTotal1.Text.ToString());


                dataGridView1[11, Rowindx].Value = alstHSNCode.SelText;

                dataGridView1[12, Rowindx].Value = this.alstHSNCode.SelId;

                string strdisp;
                strdisp = txtDiscper.Text.ToString();
                dataGridView1[40, Rowindx].Value = strdisp.ToString();
                // Column 40 keeps the discount text as typed, while column 41 gets it with "%" and
                // "=" removed and trimmed. For example, "5 %" is stored as "5 %" and "5".
                strdisp = strdisp.Replace("%", string.Empty);
                strdisp = strdisp.Replace("=", string.Empty);
                dataGridView1[41, Rowindx].Value = strdisp.Trim();
                dataGridView1[42, Rowindx].Value = this.txtDiscAmt.Text.ToString();
                dataGridView1[45, Rowindx].Value = this.txtTaxableAmt.Text.ToString();


                dataGridView1[46, Rowindx].Value = this.txtcgstper.Text.ToString();
                dataGridView1[47, Rowindx].Value = this.txtcgstAmt.Text.ToString();
                dataGridView1[48, Rowindx].Value = this.txtsgstper.Text.ToString();
                dataGridView1[49, Rowindx].Value = this.txtsgstAmt.Text.ToString();
                dataGridView1[50, Rowindx].Value = this.txtIgstPer.Text.ToString();
                dataGridView1[51, Rowindx].Value = this.txtigstAmt.Text.ToString();
                dataGridView1[52, Rowindx].Value = this.txtTotalGST.Text.ToString();

                dataGridView1[55, Rowindx].Value = this.txtNetAmt.Text.ToString();

                dataGridView1.CurrentCell = dataGridView1[0, Rowindx];

                blnGridChanged = true;
                // The grid totals are recalculated after the row is written, and the piece and net
                // totals are then read from the last grid row's columns 28 and 55.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Flag goes back to "N" and the button caption back to "&Add", so the next call
                // adds a new row and does not overwrite IntRow.
                Flag = "N";
                this.btnAdd.Text = "&Add";

                Clear_GridTextBoxes();
                #endregion''''''''''''''''''''''''End Addition Code''''''''''''''


            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion'''''End Addition of Items to Grid   '''''''''''
    }
}

/*
 * Prepares the purchase form's two grids and its lookup lists, and moves data between them and the
 * reference records. dataGridView1 holds item lines: AddColumns rebuilds it with a hidden row 0,
 * and Fillgv inserts a stored purchase's lines from index 1. DataGridView2 holds the account's
 * pending bills: Set_DataGridView rebuilds it with fixed rows, then Fill_PendingBill (new entry)
 * or Fill_PendingBill_Edit (existing entry, with saved adjustments restored) inserts the bills.
 * alstcustomerNew_SelIndexChanged loads the chosen account's defaults, TCS and GST state, and
 * rebuilds and refills both grids as needed. Set_reference_transactionData turns a bill row's
 * columns 11–18 into reference lines, the inverse of how Fill_PendingBill_Edit places them. Each
 * method catches its own exceptions, shows the message and writes it to the exception log, so a
 * failure skips only the rest of that method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Reports;

using ABM6_Invoice;
using ABM6_Account;
using IxveRix;
using ABM6_Complaint;
using ABM6_reference;
using CrystalDecisions.CrystalReports.Engine;
using MySql.Data;
using ClassLibrary1;

using ABM6_Item;
using DataTable = System.Data.DataTable;


using ExpandableGridView;
using ObbeNix;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRDressNew : Form
    {
        /// <summary>
        /// Adds one reference line to ObjreferenceM.ItemDetail for each adjustment cell in
        /// DataGridView2 row i. Columns 11 to 18 are scanned. A cell that is null, empty or exactly
        /// the text "0" is skipped, so a row with no adjustments adds nothing. If a conversion
        /// throws partway, the lines already added stay in ObjreferenceM.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {

                        referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                        ObjreferenceT.Type__R_Type = "PR";
                        // The bill's id and type come from columns 2 and 3 of the same row, as
                        // written there by the pending-bill fill methods.
                        ObjreferenceT.RefId__R_RefId = System.Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        // The serial records which column the amount came from: column 11 gives 1
                        // and column 18 gives 8. Fill_PendingBill_Edit uses 10 + serial to put the
                        // amount back in the same column.
                        ObjreferenceT.SrNo__R_SrNo = j - 10;
                        // Every line is booked against the global cash account, whatever the
                        // bill's own account.
                        ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjreferenceT.Flag__R_Flag = "PR";
                        if (DataGridView2[j, i].Value != null)
                        {
                            ObjreferenceT.Amt__R_Amt = System.Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                        }
                        else
                        {
                            ObjreferenceT.Amt__R_Amt = 0;
                        }
                        ObjreferenceT.Sign__R_Sign ="D";

                        ObjreferenceM.ItemDetail.Add(ObjreferenceT);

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
        /// Fills the item grid from the stored lines of purchase Id, then loads the account's
        /// pending bills with that purchase's adjustments. It expects AddColumns to have built the
        /// grid already, because it writes fixed column indexes from 0 to 56.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Purchase objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> Objt = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                Objt = ObjPurchaseDL.Read_TransactionNew(Id);
                // The flag is cleared before the rows go in. When an account is selected,
                // Fill_PendingBill_Edit ends in Set_DataGridView, which sets it true again.
                blnGridChanged = false;

                for (int i = 0; i < Objt.Count; i++)
                {
                    // Row 0 of the item grid is hidden by AddColumns, so line i goes at index i +
                    // 1. With three lines they land at rows 1, 2 and 3, and rows already below row
                    // 0 move down beneath them.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // Column 0 is a 1-based line number, and column 1 carries the purchase id on
                    // every line.
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = Objt[i].GroupNo;
                    dataGridView1[3, i + 1].Value = Objt[i].GrpName;
                    dataGridView1[4, i + 1].Value = Objt[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = Objt[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = Objt[i].ChallanId__IT_ChallanId.ToString();

                    // Column 10 gets the fixed marker "I" for every line loaded here.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = Objt[i].Desc2__IT_Desc2;

                    dataGridView1[21, i + 1].Value = Objt[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = Objt[i].Desc4__IT_Desc4;
                    dataGridView1[24, i + 1].Value = Objt[i].Godown__IT_Godown;
                    dataGridView1[31, i + 1].Value = Objt[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(Objt[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(Objt[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(Objt[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[32, i + 1].Value = Objt[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[26, i + 1].Value = Objt[i].PTR__IT_PTR.ToString();
                    dataGridView1[34, i + 1].Value = Objt[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = Objt[i].Total1__IT_Total1.ToString();
                    dataGridView1[11, i + 1].Value = Objt[i].HSNCode;
                    dataGridView1[12, i + 1].Value = Objt[i].HSNId__IT_HSNId;
                 
                    dataGridView1[40, i + 1].Value = Objt[i].Remark4__IT_Remark4.ToString();

                    dataGridView1[41, i + 1].Value = Objt[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = Objt[i].DisAmt__IT_DisAmt.ToString();

                    dataGridView1[45, i + 1].Value = Objt[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = Objt[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = Objt[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = Objt[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = Objt[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = Objt[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = Objt[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = Objt[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = Objt[i].SubTotal__IT_SubTotal.ToString();
                    // The column 56 tick is on by default and is cleared only when Extra2 is
                    // exactly "F". Any other value, including an empty one, leaves it ticked.
                    dataGridView1[56, i + 1].Value = true;
                    if (Objt[i].Extra2__IT_Extra2 == "F")
                    {
                        dataGridView1[56, i + 1].Value = false;
                    }

                }

                // Runs after the item lines are in and reads the account from alstcustomerNew, so
                // the customer list must already hold the purchase's account.
                Fill_PendingBill_Edit(Id);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Rebuilds the bill grid for account alstcustomerNew.SelId with its pending bills,
        /// including those already adjusted by purchase Id. It then ticks each bill that has stored
        /// adjustments and puts the amounts back in their columns. When no account is selected
        /// (SelId 0 or less), nothing is done and the grid keeps its current content.
        /// </summary>
        public void Fill_PendingBill_Edit(long Id)
        {
            try
            {
                int AcId;
                AcId = alstcustomerNew.SelId;

                if (AcId > 0)
                {

                    List<referenceM> ObjReferenceDL = new List<referenceM>();
                    referenceM ObjR = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // The "P" and "PR" arguments match the Type and Flag that
                    // Set_reference_transactionData writes, so the adjustments saved by this form
                    // can be read back here.
                    ObjReferenceDL = ObjR.Read_Pending_references_RCPTPYMT_Edit_July_18(AcId, "P", Id, "", "PR");  //For Purchase
                 
                    int RowCount = ObjReferenceDL.Count;

                    Set_DataGridView();

                    // Row 1, column 11 ("Total On A/c.") gets the invoice total, or 0 when the box
                    // is empty. A non-numeric total throws, and the catch stops the method before
                    // any bill is inserted.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;

                    for (int i = 0; i < RowCount; i++)
                    {
                        // Each bill goes just above the current last row, so the fixed "Total" row
                        // stays at the bottom and the bills keep the order in which they were
                        // read.
                        int intRow = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(intRow, 1);

                        DataGridView2[0, intRow].Value = "P";

                        // Column 1 is replaced with a checkbox cell on each bill row before its
                        // value is set, so the tick can be shown there.
                        DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[intRow].Cells[1] = chk;

                        DataGridView2[1, intRow].Value = false;
                        DataGridView2[2, intRow].Value = ObjReferenceDL[i].Id__R_Id;
                        DataGridView2[3, intRow].Value = ObjReferenceDL[i].Type__R_Type;
                        DataGridView2[4, intRow].Value = ObjReferenceDL[i].No__R_No;
                        DataGridView2[5, intRow].Value = "";
                        // The date is stored as a short date string here, while Fill_PendingBill
                        // stores the date value itself.
                        DataGridView2[6, intRow].Value = ObjReferenceDL[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, intRow].Value = "";
                        DataGridView2[8, intRow].Value = ObjReferenceDL[i].Amount__R_Amt;
                        DataGridView2[9, intRow].Value = ObjReferenceDL[i].TotalAmountRcvd;
                        DataGridView2[10, intRow].Value = ObjReferenceDL[i].AmountPending;

                        DataGridView2.Rows[intRow].DefaultCellStyle.BackColor = Color.Pink;

                        // Any stored adjustment ticks the bill. Each one goes back to the column its
                        // serial came from (serial 1 is column 11).
                        for (int j = 0; j < ObjReferenceDL[i].ItemDetail.Count; j++)
                        {
                            // Because the column is 10 + serial, an amount saved from column 13
                            // (serial 3) comes back to column 13.
                            DataGridView2[10 + Convert.ToInt32(ObjReferenceDL[i].ItemDetail[j].SrNo__R_SrNo), intRow].Value = ObjReferenceDL[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, intRow].Value = true;
                        }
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
        /// Filters a key press for a numeric text box. Digits (character codes 48–57) and backspace
        /// (8) always pass. A decimal point (46) passes only while the text has no '.' yet. For
        /// example, with "12.5" in the box a second '.' is rejected, and letters are always
        /// rejected. The check looks at the whole current text, so a '.' is rejected even when the
        /// existing one is selected and about to be replaced.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                        e.Handled = true;
                    else
                        e.Handled = false;

                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                        e.Handled = true;
                    else
                        e.Handled = false;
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
        /// On load the form applies the shared theme and puts focus on the customer list. Start and
        /// end are logged through two different log calls.
        /// </summary>
        private void frmGPRDressNew_Load(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);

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

        /// <summary>
        /// Prepares the customer list before it opens. It is placed relative to the gbWork group
        /// box, and its account groups are restricted unless the company INI setting ShowAllAcc is
        /// "T".
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            string grp;
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;

                alstcustomerNew.objCmp = Program.MyCmp2;


                string showallacc;
                // The INI key defaults to "F" when absent. Any value other than exactly "T"
                // applies the group filter below.
                showallacc = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "ShowAllAcc", "F");

                // With "T" the list's GrpNo is not touched, so it keeps whatever group filter it
                // already had.
                if (showallacc == "T")
                {
                }
                else
                {
                    // The filter is a comma-separated list of three group numbers: customer,
                    // supplier and supplier expense.
                    grp = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpSupplier.ToString() + "," + Program.oGlobal.GrpSupplierExpense.ToString();
                    alstcustomerNew.GrpNo = grp;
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
        /// Reacts to a new account in the customer list. It stores the account globally, resets TCS
        /// and the grid text boxes, and copies the account's defaults from its data row into the
        /// form. It checks the GST state and rebuilds the item grid when the state changes, warns
        /// on an exceeded credit limit, and reloads pending bills. It then copies the invoice total
        /// into the bill grid and re-runs the HSN selection handler.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                 Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;

                // TCS is first set to the combo's second item, so cmbtcs needs at least two items.
                // The account's own TCS flag overrides this further down.
                cmbtcs.Text =  cmbtcs.Items[1].ToString();

                Clear_GridTextBoxes();

                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dt;

                    dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId, ref dt, "P");

                    if (dt.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();

                        // The agent is set only when the account has one. Otherwise the agent list
                        // keeps its previous selection.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                        }

                        // Unlike the guarded fields, transport id, TCS percent and salesamt are
                        // parsed with no empty check. An empty value throws, and the catch then
                        // skips every later step, including Fill_PendingBill.
                        alstTransport.SelId = int.Parse(dt.Rows[0]["AD_TransportId"].ToString());
                        alstTransport.SelText = dt.Rows[0]["TransportName"].ToString();
                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();

                        txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();
                        if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }

                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        }

                        // An empty discount, closing balance or credit limit counts as 0.
                        Discount = 0;
                        ClosingBal = 0;
                        CreaditLimit = 0;
                        if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = System.Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                        }

                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = System.Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }

                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = System.Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }

                        double SalesTurnOver;
                        TcsPer = System.Convert.ToDouble(dt.Rows[0]["AD_TCSPer"].ToString());

                        // A TCS percent of 0 on the account falls back to the global default, so
                        // an account cannot carry 0 on its own.
                        if (TcsPer == 0)
                        {
                            TcsPer = Program.oGlobal.TcsPer;
                        }

                        SalesTurnOver = System.Convert.ToDouble(dt.Rows[0]["salesamt"].ToString());


                        if (dt.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                        {
                            cmbtcs.Text = "Yes";
                        }
                        else
                        {
                            cmbtcs.Text = "No";
                        }

                        // The threshold is inclusive: a turnover of exactly 5000000 turns the
                        // label red, and anything below turns it blue.
                        if (SalesTurnOver >= 5000000)
                        {
                            lblCustomerTurnover.ForeColor = Color.Red;
                        }
                        else
                        {
                            lblCustomerTurnover.ForeColor = Color.Blue;
                        }

                        lblCustomerTurnover.Text = SalesTurnOver.ToString();
                        // Called only after TcsPer and the TCS combo have been set from the
                        // account.
                        set_tcsper();

                        cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();

                        txtDiscper.Text = Discount.ToString();

                        // The old state code is kept before it is overwritten, so the item grid is
                        // rebuilt only when the state actually differs.
                        string T = this.txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();

                        // An account without a GST state disables Add and Save and returns at
                        // once. Item grid rebuild, credit check, pending bills, total copy and HSN
                        // refresh are all skipped until a valid account is chosen.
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

                        // Switching to an account with a different state code runs AddColumns,
                        // which clears every item line already entered. The same code keeps the
                        // lines.
                        if (txtGStateCode.Text != T)
                        {
                            AddColumns();
                        }

                        //Credit Limit Checking
                        if (CreaditLimit > 0)
                        {
                            // The warning needs a limit above 0 and a balance strictly over it.
                            // For example, with a limit of 100000, a balance of 100000 gives no
                            // message and 100001 does. The message only informs and does not block
                            // the entry.
                            if (ClosingBal > CreaditLimit)
                            {
                                string MyMessage = "Credit Limit exceeds...!!!" + Environment.NewLine +
                                    "Credit Limit : " + CreaditLimit + " " + Environment.NewLine +
                                    "Outstanding Amount : " + ClosingBal + " ";

                                MessageBox.Show(MyMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }

                        int RList;
                        RList = 0;
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            RList = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }
                    }

                    // Runs for any selected account, even when no account row was found. It
                    // replaces the bill grid, including any ticks made before.
                    Fill_PendingBill();

                 
                }

                double T1;
                T1 = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    T1 = System.Convert.ToDouble(txtTotal.Text.ToString());
                }

                // Rows 1 and 2 ("Total On A/c." and "On A/c.") both receive the invoice total.
                // When no account is selected the bill grid is not rebuilt, so the total goes into
                // whatever grid is there.
                if (DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = T1.ToString();
                    DataGridView2[11, 2].Value = T1.ToString();
                }


                alstHSNCode_SelIndexChanged();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds the bill grid and lists the selected account's pending bills for a new entry.
        /// Every bill starts unticked with empty adjustment columns, unlike Fill_PendingBill_Edit,
        /// which restores stored amounts. Columns 8, 9 and 10 show the bill amount, the amount
        /// received so far and the amount still pending.
        /// </summary>
        public void Fill_PendingBill()
        {
            try
            {
                List<referenceM> ObjReferenceDL = new List<referenceM>();
                referenceM ObjR = new referenceM(Program.MyCmp2, Program.oGlobal);
                ObjReferenceDL = ObjR.Read_Pending_references_RCPTPYMT_New_July_18(alstcustomerNew.SelId, "P", "", "");
              
                int RowCount = ObjReferenceDL.Count;

                Set_DataGridView();

                for (int i = 0; i < RowCount; i++)
                {
                    // As in the edit version, each bill goes above the last row so the "Total" row
                    // stays at the bottom.
                    int intRow = DataGridView2.Rows.Count - 1;
                    DataGridView2.Rows.Insert(intRow, 1);

                    DataGridView2[0, intRow].Value = "P";

                    DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                    DataGridView2.Rows[intRow].Cells[1] = chk;

                    DataGridView2[1, intRow].Value = false;
                    DataGridView2[2, intRow].Value = ObjReferenceDL[i].Id__R_Id;
                    DataGridView2[3, intRow].Value = ObjReferenceDL[i].Type__R_Type;
                    DataGridView2[4, intRow].Value = ObjReferenceDL[i].No__R_No;
                    DataGridView2[5, intRow].Value = "";
                    DataGridView2[6, intRow].Value = ObjReferenceDL[i].Date__R_Date;
                    DataGridView2[7, intRow].Value = "";
                    DataGridView2[8, intRow].Value = ObjReferenceDL[i].Amount__R_Amt;
                    DataGridView2[9, intRow].Value = ObjReferenceDL[i].TotalAmountRcvd;
                    DataGridView2[10, intRow].Value = ObjReferenceDL[i].AmountPending;

                    // Bill rows are shaded pink, which sets them apart from the fixed rows built
                    // by Set_DataGridView.
                    DataGridView2.Rows[intRow].DefaultCellStyle.BackColor = Color.Pink;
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
        /// Fills the godown combo from the item data layer. A "----" entry with id 0 always comes
        /// first, so the combo is never empty, and it is selected when no global default godown is
        /// set.
        /// </summary>
        public void Fill_ComboGodown()
        {
            try
            {
                List<GodownMaster> ObjGodown = new List<GodownMaster>();
                ObjGodown = Program.ObjItemDL.ComboItemGodown();

                cmbGoDown.Items.Clear();    
                cmbGoDown.Items.Add(new Weldano.AmisysItem("----", 0));

                if (ObjGodown.Count > 0)
                {
                    for (int i = 0; i < ObjGodown.Count; i++)
                    {
                        cmbGoDown.Items.Add(new Weldano.AmisysItem(ObjGodown[i].Name__GM_Name.ToString(), ObjGodown[i].Id__GM_Id));
                    }
                }
                if (Program.oGlobal.Godown != "")
                {
                    // The default is matched by display text, so it takes effect only when a
                    // godown's name equals the global value.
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


        /// <summary>
        /// Fills the unit combo with every unit and selects the first. It has no placeholder entry,
        /// so with no units the combo is left empty and its text is not set.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> ObjUnit = new List<UnitMaster>();
                ObjUnit = Program.ObjUnitMasterDL.ReadAll();

                cmbUnit.Items.Clear();

                if (ObjUnit.Count > 0)
                {
                    for (int i = 0; i < ObjUnit.Count; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem(ObjUnit[i].Unit__UM_Unit.ToString(), ObjUnit[i].UnitID__UM_Id));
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

        /// <summary>
        /// Prepares the agent list before it opens: placed relative to gbWork, sized 420 by 350,
        /// limited to the agent and supplier-agent groups, and given the named list section
        /// "UserAccountList12".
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

                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the item group combo with an "--ALL--" entry (id 0) first, then each group, and
        /// selects the global default item group. With no groups returned the combo holds only
        /// "--ALL--" and its text is not set.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ObjItemGrp = new List<ItemGroup>();
                ObjItemGrp = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();

                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--",0));
                
                if (ObjItemGrp.Count > 0)
                {
                    for (int i = 0; i < ObjItemGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(ObjItemGrp[i].Name__IM_ItemName.ToString(), ObjItemGrp[i].Id__IM_ItemId));
                        if (ObjItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // The "--ALL--" entry takes index 0, so group i sits at index i + 1.
                            // If several groups share the default id, the last one wins.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // When no group matches the default item group, the combo ends on "--ALL--".
                    if (!ObjItemGrp.Any(g => g.Id__IM_ItemId == Program.oGlobal.ItemGroup))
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

        /// <summary>
        /// Rebuilds the item grid from scratch, which drops every line, and lays out its columns
        /// through the shared grid setup for the "PurchaseGInvoiceNew" section. The change flag
        /// stays false during the rebuild and becomes true only if every step succeeds.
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
                Weldano.AmiGridView.SetGridViewInvoice_GST("PurchaseGInvoiceNew", ref dataGridView1);

                // Row 0 is hidden here, which is why Fillgv inserts lines from index 1.
                dataGridView1.Rows[0].Visible = false;

                DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                // The second-to-last row gets a ticked checkbox in column 0, so the setup must
                // leave at least two rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chk;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the bill grid with the "selesReturnBillNew" section layout and labels its fixed
        /// rows 1 to 3 as "Total On A/c.", "On A/c." and "Total". Those rows carry 0 in column 0,
        /// while bill rows inserted later carry "P". Both fill methods and
        /// alstcustomerNew_SelIndexChanged rely on rows 1 and 2 being at these indexes when they
        /// write the total into column 11.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                 DataGridView2.Rows.Clear();
                   DataGridView2.Columns.Clear();

                   DataGridView2.AllowUserToAddRows = false;
                   Weldano.AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                   // Row 0 is shown while its cells are written and hidden again at the end, so
                   // only rows 1 to 3 and the bills are visible.
                   DataGridView2.Rows[0].Visible = true;

                   DataGridView2[0, 0].Value = 0;
                   DataGridView2[1, 0].Value = "";

                   DataGridView2[0, 1].Value = 0;
                   DataGridView2[4, 1].Value = "Total On A/c.";

                   DataGridView2[0, 2].Value = 0;
                   DataGridView2[4, 2].Value = "On A/c.";

                   DataGridView2[0, 3].Value = 0;
                   DataGridView2[4, 3].Value = "Total";   

                   DataGridView2.Rows[0].Visible = false;

                   blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




    }
}

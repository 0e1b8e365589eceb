/*
 * Loads and edits the item grid (dataGridView1) and the pending-bill grid (DataGridView2) of an
 * invoice form, driven by customer selection and the Add button. Choosing a customer copies that
 * account's defaults (credit days, agent, discount, GST type and state code, rate list) into the
 * entry boxes and warns when the outstanding balance passes a positive credit limit. It then
 * rebuilds DataGridView2 from the customer's pending bills. Item rows carry "I" in column 10 and
 * are inserted from row 1 on, after the row 0 that AddColumns hides. The form fields
 * blnGridChanged, IntRow and Flag are shared: blnGridChanged is cleared while rows are written by
 * code, IntRow is -1 when no row is under edit, and Flag "N" makes SetAddItemNew append rather
 * than overwrite. Every method catches its own exceptions, shows the message and writes it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ABM6_Invoice;
using System.Windows.Forms.VisualStyles;
using ABM6_Item;
using ClassLibrary1;
using System.Data.OleDb;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRTLRNew : Form
    {
        #region Fill

        /// <summary>
        /// Rebuilds the item rows of a saved invoice from its stored transactions, then loads that
        /// invoice's bill references. The grid must already hold the layout from AddColumns,
        /// because cells are written by fixed column index. The objI argument is not read.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> I = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // The second argument is passed as 0 here; the list that comes back decides how
                // many rows are inserted, and an empty list adds no item rows but still loads the
                // bills below.
                I = Program.ObjInvoiceDL.Read_TransactionNew_BELLEVIO(Id, 0);
                blnGridChanged = false;
                for (int i = 0; i < I.Count; i++)
                {
                    // Inserts at i + 1 so that transaction 0 goes to row 1, just below the hidden
                    // row 0, and each later transaction follows in read order; three transactions
                    // fill rows 1, 2 and 3.
                    dataGridView1.Rows.Insert((i + 1), 1);
                    // Column 0 gets the 1-based line number and column 1 the invoice Id, whereas
                    // rows added by SetAddItemNew store 0 in column 1.
                    dataGridView1[0, (i + 1)].Value = (i + 1);
                    dataGridView1[1, (i + 1)].Value = Id;
                    dataGridView1[2, (i + 1)].Value = I[i].GroupNo;
                    dataGridView1[3,(i + 1)].Value = I[i].Desc1__IT_Desc1;
                    dataGridView1[4, (i + 1)].Value = (I[i].ItemId__IT_ItemId).ToString();
                    dataGridView1[5, (i + 1)].Value = (I[i].ItemName).ToString();
                    // "I" in column 10 is the marker SetAddItemNew relies on, both to find
                    // duplicate items and to count item rows when it picks the insert position.
                    dataGridView1[10, (i + 1)].Value = "I";
                    dataGridView1[7, (i + 1)].Value = (I[i].Remark2__IT_Remark2);
                    dataGridView1[9, (i + 1)].Value = (I[i].MRP__IT_MRP);
                    dataGridView1[8, (i + 1)].Value = (I[i].Desc2__IT_Desc2);
                    dataGridView1[13, (i + 1)].Value = (I[i].PTR__IT_PTR);
                    dataGridView1[11, (i + 1)].Value = (I[i].HSNCode);
                    dataGridView1[12, (i + 1)].Value = (I[i].HSNId__IT_HSNId);
                    dataGridView1[23, (i + 1)].Value = (I[i].Color__IT_Color);
                    dataGridView1[24, (i + 1)].Value = (I[i].Remark3__IT_Remark3);
                    dataGridView1[31, (i + 1)].Value = (I[i].RateType__IT_RateType).ToString();
                    // Quantity, pieces and metres are turned into text and then parsed back into
                    // double, so a value whose text cannot be parsed throws and lands in the catch
                    // below.
                    dataGridView1[33, (i + 1)].Value = Convert.ToDouble(I[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, (i + 1)].Value = Convert.ToDouble(I[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, (i + 1)].Value = Convert.ToDouble(I[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, (i + 1)].Value = (I[i].StockQty__IT_StockQty).ToString();
                    dataGridView1[34, (i + 1)].Value = (I[i].Rate__IT_Rate).ToString();
                    dataGridView1[35, (i + 1)].Value = (I[i].Total1__IT_Total1).ToString();
                    dataGridView1[40, (i + 1)].Value = (I[i].Remark4__IT_Remark4).ToString();
                    dataGridView1[41, (i + 1)].Value = (I[i].DiscPer__IT_DisPer).ToString();
                    
                    dataGridView1[42, (i + 1)].Value = (I[i].DisAmt__IT_DisAmt).ToString();
                    dataGridView1[45, (i + 1)].Value = (I[i].TaxablAmt__IT_TaxablAmt).ToString();
                    dataGridView1[46, (i + 1)].Value = (I[i].CGSTPer__IT_CGSTPer).ToString();
                    dataGridView1[47, (i + 1)].Value = (I[i].CGSTAmt__IT_CGSTAmt).ToString();
                    dataGridView1[48, (i + 1)].Value = (I[i].SGSTPer__IT_SGSTPer).ToString();
                    dataGridView1[49, (i + 1)].Value = (I[i].SGSTAmt__IT_SGSTAmt).ToString();
                    dataGridView1[50, (i + 1)].Value = (I[i].IGSTPer__IT_IGSTPer).ToString();
                    dataGridView1[51, (i + 1)].Value = (I[i].IGSTAmt__IT_IGSTAmt).ToString();
                    dataGridView1[52, (i + 1)].Value = (I[i].TotalGST__IT_TotalGST).ToString();
                    dataGridView1[53, (i + 1)].Value = (I[i].CessPer__IT_CessPer).ToString();
                    dataGridView1[54, (i + 1)].Value = (I[i].CessAmt__IT_CessAmt).ToString();
                    dataGridView1[55, (i + 1)].Value = (I[i].SubTotal__IT_SubTotal).ToString();
                }
                // Runs only after every transaction row has been written, so the bill grid is
                // built once the item lines are in place.
                Fill_PendingBill_Edit(Id);
            }
            catch (Exception ex)
            {
                // Each method in this form uses this same pattern: the form name, the method name,
                // the error text and its source are joined, shown in a message box and written to
                // the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure the grid flag is set back to true before the method returns.
                blnGridChanged = true;
            }
        }

        /// <summary>
        /// Rebuilds DataGridView2 for an invoice that is being edited. It lists the customer's
        /// pending bills, which are unchecked by default, and ticks each bill that already carries
        /// an amount for invoice Id. Nothing happens when no customer is selected.
        /// </summary>
        public void Fill_PendingBill_Edit(long Id)
        {
            try
            {
                int Id1 = 0;
                // The customer comes from the customer list's current selection and not from the
                // invoice, so a customer has to be selected before this runs.
                Id1 = alstcustomerNew.SelId;    

                if (Id1 > 0)
                {
                    List<ABM6_reference.referenceM> r = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM objR = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    // Unlike Fill_PendingBill, this read also receives the invoice Id and "SR", so
                    // each reference can carry the amounts already set for this invoice in its
                    // ItemDetail list.
                    r = objR.Read_Pending_references_RCPTPYMT_Edit_July_18(Id1, "I", Id, "","SR");
                    int j;
                    j = r.Count;
                    // Set_DataGridView clears the grid and writes the labelled summary rows. Row 1
                    // ("Total On A/c.") must exist before the next lines write to it.
                    Set_DataGridView();
                    // An empty txtTotal gives 0. Text that is not a number throws from
                    // double.Parse and ends the whole fill in the catch.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = (double.Parse(txtTotal.Text));
                    else
                        DataGridView2[11, 1].Value = 0;

                    for (int i = 0; i < j; i++)
                    {
                        // Each bill is inserted at the index of the current last row, which pushes
                        // that row down, so the bills pile up in read order just above whatever
                        // row ends the grid.
                        int n2 = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(n2, 1);
                        DataGridView2[0, n2].Value = "I";
                        // Column 1 is replaced with a new checkbox cell for every inserted row, so
                        // that row can hold the true/false value set next.
                        DataGridViewCheckBoxCell cellchkbox = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[n2].Cells[1] = cellchkbox;
                        DataGridView2[1, n2].Value = false;
                        DataGridView2[2, n2].Value = r[i].Id__R_Id;
                        DataGridView2[3, n2].Value = r[i].Type__R_Type;
                        DataGridView2[4, n2].Value = r[i].No__R_No;
                        DataGridView2[5, n2].Value = "";
                        DataGridView2[6, n2].Value = (r[i].Date__R_Date).ToShortDateString();
                        DataGridView2[7, n2].Value = "";
                        DataGridView2[8, n2].Value = (r[i].Amount__R_Amt);
                        DataGridView2[9, n2].Value = (r[i].TotalAmountRcvd);
                        DataGridView2[10, n2].Value = (r[i].AmountPending);

                        DataGridView2.Rows[n2].DefaultCellStyle.BackColor = Color.Pink;

                        // Each detail overwrites column 11 and ticks the row, so the last detail's
                        // amount is the one that stays. For details of 100 and then 50, the row
                        // ends up checked with 50. A bill with no details stays unchecked with an
                        // empty amount.
                        for (int k = 0; k < r[i].ItemDetail.Count; k++)
                        {
                            DataGridView2[11, n2].Value = (r[i].ItemDetail[k].Amt__R_Amt);
                            DataGridView2[1, n2].Value = true;
                        }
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
        /// Filters keys for a numeric text box. Digits and Backspace always pass, and '.' passes
        /// only while the text has no dot yet. Setting e.Handled to true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a dot, the dot is no longer accepted: with "12.5" a second
                // '.' is dropped, while with "12" it goes through.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
                    { e.Handled = true; }
                    else { e.Handled = false; }
                }
                else
                {
                    // Any other character, such as a letter, a minus sign or a space, is dropped
                    // in both branches.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.') { e.Handled = true; }
                    else { e.Handled = false; }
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
        /// Sets the print-preview checkbox from the company INI file, section "SalesInvoiceNew".
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // The default "T" means preview is switched on when the key is missing. The value
                // read into s2 is not used below.
                string s1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string s2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");

                // Only "T" and "F" are acted on, so any other stored value leaves the checkbox as
                // it was.
                if (s1 == "T")
                { chkPrintPreview.Checked = true; }
                else if (s1 == "F")
                { chkPrintPreview.Checked = false; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the rate-list combo with the accounts under the rate-list group, behind a
        /// placeholder entry.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> A = new List<ABM6_Account.Account>();
                A = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                // The placeholder has value 0, so a customer without a rate list (the id stays 0
                // in alstcustomerNew_SelIndexChanged) matches this entry.
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (A.Count > 0)
                {
                    for (int i = 0; i < A.Count; i++)
                    {
                        // Each entry pairs the account name as text with the account id as value.
                        // The customer handler casts every combo item to AmisysItem and compares
                        // these values, so only AmisysItem entries may be added.
                        cmbratelist.Items.Add(new AmisysItem(((baseAccount)A[i]).Name__AM_AccName.ToString(), ((baseAccount)A[i]).Id__AM_AccId));
                    }
                }
                // Selects the placeholder, so the combo starts on "------" whether or not any
                // accounts were found.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Load

        /// <summary>
        /// Form load: applies the theme, sets the global HideAllForm flag to "T" and puts focus on
        /// the customer list, with a log entry at the start and the end.
        /// </summary>
        private void frmGRTLRNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.HideAllForm = "T";
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the customer list before it is shown. It is placed 125 and 90 pixels right of
        /// and below the gbWork group box's location, and given the company object and the customer
        /// group number.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the selected customer changes: it resets the entry boxes, copies the account's
        /// defaults into the form, checks the GST state code and credit limit, sets the rate list
        /// and reloads the pending bills.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The selection is stored globally before anything else, so it is set even if a
                // later step fails or returns early.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                // Clearing comes before the account values are copied in. Clear_GridTextBoxes
                // empties txtDiscper, so calling it later would wipe the customer discount that is
                // set below.
                Clear_GridTextBoxes();

                if (alstcustomerNew.SelId > 0)
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    // The account row is read into dt. If no row comes back, none of the defaults
                    // below are set, but the pending bills are still reloaded.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);

                    if (dt.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        // The agent is set only when AD_AgentId1 holds text; otherwise the
                        // previous agent selection stays. int.Parse throws if that text is not an
                        // integer.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                        }
                        txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();
                        if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }

                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        }

                        // Discount, outstanding balance and credit limit stay 0 when their column
                        // is empty, so an empty credit limit turns off the limit check further
                        // down.
                        double Discount = 0;
                        double dOutstanding = 0;
                        double dCreditLimit = 0;

                        if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                        }

                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            dOutstanding = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }

                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            dCreditLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }


                        cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();

                        // Only the exact value "Credit" maps to "Credit Sale". Any other value,
                        // including an empty one, maps to "Cash Sale".
                        if (dt.Rows[0]["AD_CashCredit"].ToString() == "Credit")
                        {
                            cmbCashCredit.Text = "Credit Sale";
                        }

                        else
                        {
                            cmbCashCredit.Text = "Cash Sale";
                        }

                        #region DiscPer  Set

                        // The discount is written as a plain number; SetAddItemNew later removes
                        // "%" and "=" from this text when it stores the row.
                        txtDiscper.Text = Discount.ToString();

                        #endregion

                        #region  GSTStateCode

                        string oldStateCode = txtGStateCode.Text.ToString();

                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();

                        // Without a state code, Add and Save are disabled and the handler returns
                        // at once. That skips the credit check, the rate-list choice, the
                        // pending-bill reload and the HSN refresh at the end.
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

                        #endregion

                        // The check runs only for a positive limit and only warns; it does not
                        // block the sale. With a limit of 50000 and 62000 outstanding the warning
                        // appears, while an outstanding of exactly 50000 gives none.
                        if (dCreditLimit > 0)
                        {
                            if (dOutstanding > dCreditLimit)
                            {
                                string strMessage = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + dCreditLimit + " " + Environment.NewLine + "Outstanding Amount : " + dOutstanding + " ";
                                DialogResult result1 = MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        // An empty AD_RatelistId leaves the id at 0, which selects the "------"
                        // placeholder from fill_comboRateList.
                        int iRatelistId = 0;
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            iRatelistId = Int32.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }

                        // Every item is compared, so if two entries share the id the later one
                        // wins. When none matches, the combo keeps whatever text it showed before.
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            AmisysItem Ai = new AmisysItem();
                            Ai = (AmisysItem)cmbratelist.Items[i];
                            if (Ai.Value == iRatelistId)
                            {
                                cmbratelist.Text = Ai.Text;
                            }
                        }
                    }

                    // Runs for any selected customer, even when the account read returned no rows.
                    Fill_PendingBill();

                    double dTotal = 0;
                    if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                    {
                        dTotal = Convert.ToDouble(txtTotal.Text.ToString());
                    }

                    // Copies the invoice total into column 11 of rows 1 and 2, the "Total On A/c."
                    // and "On A/c." rows that Set_DataGridView labels. An empty txtTotal gives 0.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dTotal.ToString();
                        DataGridView2[11, 2].Value = dTotal.ToString();
                    }


                }

                // Also runs when no customer is selected (SelId 0), but not after the early return
                // for a missing state code.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds DataGridView2 with the selected customer's pending bills for a new entry. Every
        /// bill row is added unchecked with no amount, which differs from Fill_PendingBill_Edit. No
        /// customer check is made here.
        /// </summary>
        public void Fill_PendingBill()
        {
            try
            {
                List<ABM6_reference.referenceM> r = new List<ABM6_reference.referenceM>();
                ABM6_reference.referenceM objR = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                // This read takes no invoice Id, so it returns pending bills without any amounts
                // already assigned to an invoice.
                r = objR.Read_Pending_references_RCPTPYMT_New_July_18(alstcustomerNew.SelId, "I","","");
                int J;
                J = r.Count;
                Set_DataGridView();
                for (int i = 0; i < J; i++)
                {
                    // As in Fill_PendingBill_Edit, each bill goes in at the current last row's
                    // index, which keeps the final row below every bill.
                    int n2 = DataGridView2.Rows.Count - 1;
                    DataGridView2.Rows.Insert(n2, 1);
                    DataGridView2[0, n2].Value = "I";
                    DataGridViewCheckBoxCell cellchkbox = new DataGridViewCheckBoxCell();
                    DataGridView2.Rows[n2].Cells[1] = cellchkbox;
                    DataGridView2[1, n2].Value = false;
                    DataGridView2[2, n2].Value = r[i].Id__R_Id;
                    DataGridView2[3, n2].Value = r[i].Type__R_Type;
                    DataGridView2[4, n2].Value = r[i].No__R_No;
                    DataGridView2[5, n2].Value = "";
                    DataGridView2[6, n2].Value = (r[i].Date__R_Date).ToShortDateString();
                    DataGridView2[7, n2].Value = "";
                    DataGridView2[8, n2].Value = (r[i].Amount__R_Amt);
                    DataGridView2[9, n2].Value = (r[i].TotalAmountRcvd);
                    DataGridView2[10, n2].Value = (r[i].AmountPending);

                    DataGridView2.Rows[n2].DefaultCellStyle.BackColor = Color.Pink;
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
        /// Fills the item-group combo behind an "--ALL--" entry and preselects the global
        /// ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> I = new List<ItemGroup>();
                I = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" carries value 0, matching an ItemGroup of 0.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (I.Count > 0)
                {
                    for (int i = 0; i < I.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(((baseItem)I[i]).Name__IM_ItemName.ToString(), ((baseItem)I[i]).Id__IM_ItemId));
                        // The list index is offset by one because "--ALL--" sits at index 0. A
                        // group found at i = 2 selects combo item 3.
                        if (((baseItem)I[i]).Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // This default is applied only when the group list is not empty. With no
                    // groups, the combo holds just "--ALL--" and its text is not set, and a
                    // nonzero ItemGroup that matches no group also leaves the text unchanged.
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

        #endregion

        #region GridView

        /// <summary>
        /// Resets dataGridView1 to the empty invoice layout: it clears rows and columns, switches
        /// off user-added rows and lets the shared helper build the columns for "SalesGInvoiceNew".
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

                // This call supplies both the columns and the starting rows; the lines below index
                // into rows it has created.
                AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceNew", ref dataGridView1);

                // Row 0 is hidden, which is why Fillgv and SetAddItemNew place item rows from
                // index 1 on.
                dataGridView1.Rows[0].Visible = false;

                // The second-to-last row gets a checkbox cell in column 0, set to true.
                DataGridViewCheckBoxCell cellchkbox = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = cellchkbox;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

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
        /// Rebuilds DataGridView2 with the "selesReturnBillNew" layout and writes the summary
        /// labels into rows 1 to 3. Both bill-fill methods call this first, so their writes to rows
        /// 1 and 2 depend on these rows existing.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;
                // The helper must create at least four rows, because rows 0 to 3 are written by
                // index right after.
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                // Row 0 is made visible while its cells are set and hidden again once the labels
                // are written.
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                // Column 4 of rows 1, 2 and 3 holds the labels "Total On A/c.", "On A/c." and
                // "Total"; column 11 of the first two later receives the invoice total.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Button

        /// <summary>
        /// Validates the entry boxes and then writes them into dataGridView1, either as a new item
        /// row (Flag "N") or over row IntRow. It reruns the GST calculation and copies the
        /// resulting pieces and net total back into txtP and txtTotal.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // A SelId of 0 means no item is selected; the method stops before changing the
                // grid.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                // Empty pieces or rate become "0" so the parses below do not fail; the value then
                // reaches the zero-value prompt.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                // Zero or negative pieces are allowed only after the user answers Yes; No returns
                // focus to the box. Text that is not a number throws here and goes to the catch.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    DialogResult result1 = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 != DialogResult.No)
                    { }
                    else
                    {
                        txtPcs.Focus();
                        return;
                    }
                }

                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result1 = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 != DialogResult.No)
                    { }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                blnGridChanged = false;

                int iToRow = 1;
                string strDupMessage = "";
                int iRows = dataGridView1.Rows.Count;
                // Every row except the last 34 is scanned. In a grid of 40 rows that covers
                // indexes 0 to 5.
                for (int iRowIndex = 0; iRowIndex < iRows - 34; iRowIndex++)
                {
                    // The row being edited (IntRow) is skipped, so saving an item over its own row
                    // is not reported as a duplicate. IntRow is -1 when adding, so then every
                    // scanned item row counts.
                    if (dataGridView1[10, iRowIndex].Value.ToString() == "I" && iRowIndex != IntRow)
                    {
                        if (dataGridView1[4, iRowIndex].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strDupMessage = "T";
                        }
                    }
                }
                if (strDupMessage.ToString() == "T")
                {
                    DialogResult result1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 != DialogResult.No)
                    { }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // In add mode the insert index is one plus the number of "I" rows. With item rows
                // at 1 and 2, the count is 2 and the new row goes to index 3, right after them.
                if (Flag == "N")
                {
                    for (int iRowIndex = 0; iRowIndex <= dataGridView1.Rows.Count - 1; iRowIndex++)
                    {
                        if (dataGridView1[10, iRowIndex].Value.ToString() == "I")
                        {
                            iToRow = iToRow + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(iToRow, 1);
                }
                else
                {
                    // In edit mode no row is inserted; the values overwrite row IntRow, which must
                    // point to an existing row.
                    iToRow = IntRow;
                }

                dataGridView1[0, iToRow].Value = iToRow;
                // A new row gets 0 in column 1, whereas rows loaded by Fillgv hold the invoice Id
                // there.
                dataGridView1[1, iToRow].Value = 0;
                dataGridView1[3, iToRow].Value = txtBarCode.Text.ToString();
                dataGridView1[4, iToRow].Value = alstItem.SelId;
                dataGridView1[5, iToRow].Value = alstItem.SelText;
                dataGridView1[6, iToRow].Value = txtSrNo.Text;
                dataGridView1[7, iToRow].Value = txtGodown.Text;
                dataGridView1[8, iToRow].Value = txtIPacking.Text;
                dataGridView1[9, iToRow].Value = txtMrp.Text;
                dataGridView1[10, iToRow].Value = "I";
                dataGridView1[11, iToRow].Value = alstHSNCode.SelText;
                dataGridView1[12, iToRow].Value = alstHSNCode.SelId;
                dataGridView1[13, iToRow].Value = txtRateNetAmt.Text;
                dataGridView1[23, iToRow].Value = txtColor.Text;
                dataGridView1[24, iToRow].Value = txtOffer.Text;
                dataGridView1[28, iToRow].Value = double.Parse(txtPcs.Text.ToString());
                // The rate type is always set to "P", and the pieces value fills both column 28
                // and column 33.
                dataGridView1[31, iToRow].Value = "P";
                dataGridView1[33, iToRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, iToRow].Value = double.Parse(txtRate.Text);
                dataGridView1[35, iToRow].Value = double.Parse(txtTotal1.Text.ToString());

                string Disc = txtDiscper.Text.ToString();
                dataGridView1[40, iToRow].Value = Disc.ToString();
                // Column 40 keeps the discount text as typed, while column 41 gets it with "%" and
                // "=" removed and trimmed. For example "5 %" becomes "5".
                Disc = Disc.Replace("%", string.Empty);
                Disc = Disc.Replace("=", string.Empty);
                dataGridView1[41, iToRow].Value = Disc.Trim();
                dataGridView1[42, iToRow].Value = txtDiscAmt.Text.ToString();

                dataGridView1[45, iToRow].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, iToRow].Value = txtcgstper.Text.ToString();
                dataGridView1[47, iToRow].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, iToRow].Value = txtsgstper.Text.ToString();
                dataGridView1[49, iToRow].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, iToRow].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, iToRow].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, iToRow].Value = txtTotalGST.Text.ToString();
                dataGridView1[53, iToRow].Value = txtCessPer.Text.ToString();
                dataGridView1[54, iToRow].Value = txtCessAmt.Text.ToString();
                dataGridView1[55, iToRow].Value = txtNetAmt.Text.ToString();

                // The row values must all be written before this call, because the calculation
                // works on the whole grid.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                dataGridView1.CurrentCell = dataGridView1[0, iToRow];

                // The last row's column 28 (pieces) and column 55 (net) are read only after the
                // recalculation, so txtP and txtTotal reflect the new line.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Resets to add mode and the "&Add" caption (Alt+A). Clear_GridTextBoxes then sets
                // IntRow back to -1 for the next entry.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
                blnGridChanged = true;
                txtBarCode.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the grid flag before SetAddItemNew runs its checks. SetAddItemNew sets it to true
        /// again only when the row has been written.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                blnGridChanged = false;
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Empties the item-entry boxes and the HSN selection and ends any row edit. Boxes such as
        /// txtTotal1, txtDiscAmt, txtTaxableAmt, txtOffer and txtNetAmt are not changed here.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // -1 matches no grid row, so SetAddItemNew's duplicate check then looks at every
                // scanned item row.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtBarCode.Text = "";
                txtGodown.Text = "";
                txtSrNo.Text = "";
                txtMrp.Text = "";
                txtIPacking.Text = "";
                txtDiscper.Text = "";
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                txtCessPer.Text = "";

                // The HSN choice is reset by giving it id 0 and empty text, instead of calling
                // Clear as is done for the item list.
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

                txtRateNetAmt.Text = "";
                txtIPacking.Text = "";                
                txtGodown.Text = "";
                txtMrp.Text = "";                               
                txtBarCode.Text = "";
                txtSrNo.Text = "";
                txtColor.Text = "";               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}

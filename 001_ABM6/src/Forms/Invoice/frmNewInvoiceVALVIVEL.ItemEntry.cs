/*
 * Runs item entry for the sales invoice form: it fills lookup combos and popup lists, loads a
 * picked customer's details with a credit-limit warning, and writes item lines into dataGridView1
 * by fixed column index. AddColumns has to run first, because it rebuilds the grid layout and
 * hides row 0, so item lines start at row 1. Adding and editing lines share state: Flag ("N" adds
 * a line, "E" edits one), IntRow (the row being edited, -1 for none) and SaveFlag (the invoice
 * state that AddItem checks). SetAddItemNew and SetAddItemEdit validate the entry boxes, compute
 * pieces times rate, write the row and go back to add mode. Fill_TransactionINvoice rebuilds the
 * grid from challan item details.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Account;
using ABM6_Reports;
using CrystalDecisions.Shared;
using ABM6_Voucher;
using System.Reflection;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ClassLibrary1;
using ABM6_Reports.DataLayer;
using System.Drawing.Imaging;
using Microsoft.Office.Interop.Excel;

using System.Data.OleDb;


namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceVALVIVEL : Form
    {
        /// <summary>
        /// Rebuilds the rate-list combo. The "------" placeholder with value 0 comes first, then
        /// each account of the rate-list group as its name with its account id. The placeholder is
        /// then selected, so no rate list is chosen by default. An empty group leaves only the
        /// placeholder.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (lstAccount.Count > 0)
                {
                    for (int i = 0; i < lstAccount.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId));
                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                // Every catch in this file follows this pattern. It builds text from the form
                // Name, the running method's name, the exception message and its source, shows it
                // in a message box and writes it to the exception log. The method then returns
                // without rethrowing, so the caller carries on as if the step had finished.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Events

        private void frmNewInvoiceVALVIVEL_Load(object sender, EventArgs e)
        {
            try
            {
                // The start entry goes through WriteFormLog and the end entry through WriteLog.
                // The end entry is written only if applying the theme and the user rights both
                // succeed.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstcustomerNew_ShowList()
        {
            try
            {
                // Places the customer popup 30 pixels right of the control's left edge, level with
                // its top, at 500 by 500 pixels.
                alstcustomerNew.X_Axis = alstcustomerNew.Location.X + 30; alstcustomerNew.Y_Axis = alstcustomerNew.Location.Y; alstcustomerNew.W_Width = 500; alstcustomerNew.H_Height = 500;
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string selText = alstcustomerNew.SelText;
                long selId = alstcustomerNew.SelId;
                // A SelId of zero or less means nothing is picked, so no field is touched and the
                // previous customer's values stay on screen.
                if (selId > 0)
                {
                    ABM6_Account.Account Obj_Account = new ABM6_Account.Account();
                    LedgerDL ObjledgerDl = new LedgerDL(Program.MyCmp2, Program.oGlobal);
                    Obj_Account = Program.ObjAccountDL.ReadAccountNew(selId);
                    // The agent id is parsed from its text with int.Parse. A value that does not
                    // parse throws to the catch, which skips every later field: transport, city,
                    // credit days, balance and the limit check.
                    alstAgent.SelId = int.Parse(Obj_Account.AccDetails.AgentId1__AD_AgentId1.ToString());
                    // Each null check leaves the field's existing text in place. A customer with
                    // no agent name, transport or city keeps the values shown for the previously
                    // picked customer.
                    if (Obj_Account.AccDetails.AgentName1 != null)
                    {
                        alstAgent.SelText = Obj_Account.AccDetails.AgentName1;
                    }

                    if (Obj_Account.AccDetails.Transport__AD_Transport != null)
                    {
                        alstTrasport.SelText = Obj_Account.AccDetails.Transport__AD_Transport;
                    }
                    if (Obj_Account.AccDetails.Transport__AD_Transport != null)
                    {
                        txtTransport.Text = Obj_Account.AccDetails.Transport__AD_Transport.ToString();
                    }
                    if (Obj_Account.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = Obj_Account.AccDetails.City__AD_City;
                    }

                    // Credit days are written without a null check, as the text of the numeric
                    // field.
                    txtpymtdays.Text = Obj_Account.AccDetails.creditDays__AD_CreditDays.ToString();

                    DateTime EntryDate = dtpDate.Value;
                    double ClosingBal = Obj_Account.Closing__AM_Closing;
                    // The shown balance adds the closing sign next to the amount; the limit check
                    // below applies only to a debit balance.
                    txtCustClosing.Text = ClosingBal.ToString() + " " + Obj_Account.ClosingSign__AM_ClosingSign.ToString();


                    double CreditLt = Obj_Account.AccDetails.Discount__AD_Discount;
                    double CustCrlmt = Obj_Account.AccDetails.Limit__AD_CreditLimit;

                    // A limit of 0 or less skips the check. Example: limit 50000, closing 62000,
                    // sign "Dr" gives the warning with both amounts. With sign " cr ", trimming
                    // and upper-casing give "CR", which starts with "C", so no warning is shown.
                    // The warning only informs; the customer stays selected.
                    if (CustCrlmt > 0)
                    {
                        if (ClosingBal > CustCrlmt && !Obj_Account.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            string message1 = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + CustCrlmt + " " + System.Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                            System.Windows.Forms.MessageBox.Show(message1, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    // The key's default is "F", so a missing entry turns the copy off and only an
                    // exact "T" turns it on. The value written to the grid is the account's
                    // Discount field, held in CreditLt.
                    string strCustDiscoutFlags =INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    if (strCustDiscoutFlags== "T")
                    {
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = CreditLt;
                        }
                    }


                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstDelivery_ShowList()
        {
            try
            {
                // Keyword list 2 feeds the delivery popup. Each keyword becomes its text with its
                // id, and the popup's Items list is replaced whole every time it is shown.
                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lstAmisysitms = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstAmisysitms.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].Id__Z_Id));
                }
                alstDelivery.Items = lstAmisysitms;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                
                string strSalesAccId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                strSalesAccId = Program.oGlobal.SalesAcc.ToString();
                long lSalesAccId =  Convert.ToInt64(strSalesAccId.ToString());
                int SalesDefaultInd = 0;
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                 // Only accounts of the sales group whose id equals lSalesAccId are added, and
                 // Items[0] is then shown. If no account matches, the combo stays empty and
                 // reading Items[0] throws, which the catch reports.
                 lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(),"","","");
                if (lstAccount.Count > 0)
                {
                    for (int i = 0; i < lstAccount.Count; i++)
                    {
                        if (lSalesAccId == lstAccount[i].Id__AM_AccId)
                        {
                            SalesDefaultInd = i;
                            cmbSales.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId, lstAccount[i].AccDetails.ContactPerson1__AD_CtPerson1,0));
                        }
                    }
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_ShowList()
        {
            try
            {
                // The agent popup is positioned from gbWork: 650 pixels right, 10 pixels above,
                // 300 by 350 pixels. Its items are reloaded from the agent group each time it
                // opens.
                alstAgent.X_Axis = gbWork.Location.X + 650; alstAgent.Y_Axis = gbWork.Location.Y - 10; alstAgent.W_Width = 300; alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstTrasport_ShowList()
        {
            try
            {
                // Works the same way as the delivery list, but reads keyword list 1 for transport.
                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> lstAmisysitms = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstAmisysitms.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].Id__Z_Id));
                }
                alstTrasport.Items = lstAmisysitms;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstItemGrp = new List<ItemGroup>();
                lstItemGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" sits at index 0 with value 0, which shifts every group down by one;
                // that is why the match uses Items[i + 1]. Example: a matching group at i = 2 is
                // shown from Items[3].
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lstItemGrp.Count > 0)
                {
                    for (int i = 0; i < lstItemGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItemGrp[i].Name__IM_ItemName.ToString(), lstItemGrp[i].Id__IM_ItemId));
                        if (lstItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // An ItemGroup of 0 selects "--ALL--". A nonzero ItemGroup that matches no
                    // group leaves the combo text as it was.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is held false while rows and columns are cleared and the layout
                // is rebuilt from the "SalesInvoiceNew" section. It is set true once
                // SetGridViewInvoice returns.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With no user placeholder row, Rows.Count counts only layout rows and item rows.
                // SetAddItemNew relies on this when it reads Rows.Count - 1 as the last real row.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Hiding row 0 makes item lines start at index 1. SetAddItemNew starts its count
                // at 1 and Fill_TransactionINvoice inserts at j + 1, and both depend on this. If
                // the layout created no rows, Rows[0] throws and the catch reports it.
                dataGridView1.Rows[0].Visible = false;
                int dDataGridRows = dataGridView1.Rows.Count;
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Duplicate_ItemEntry()
        {
            try
            {

                DialogResult iResDuplicate = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (iResDuplicate == DialogResult.No)
                {

                    return;


                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the entry boxes and picks the target row: a new row after the existing item
        /// lines when Flag is "N", otherwise IntRow. It then writes the cells by fixed column
        /// index, computes the subtotal and clears the entry boxes for the next line.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // An empty item stops the method before the grid changes, and focus returns to the
                // item list.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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


                // Zero or negative pieces and zero or negative rate each get their own
                // confirmation. Answering No returns with focus on that box and writes nothing.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 )
                {
                    DialogResult iRes = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (iRes == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }
                }

                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult iRes = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (iRes == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int IRowCount = 1;
                int CurrRow;
                if (Flag == "N")
                {
                    // Counts the rows marked "I" in column 10, starting from 1 for the hidden row
                    // 0. Example: hidden row 0 plus item rows 1 and 2 gives IRowCount = 3, so the
                    // new line goes in right after them and is numbered 3. A null in column 10 of
                    // any row throws to the catch, and no line is added.
                    for (CurrRow = 0; CurrRow <= dataGridView1.Rows.Count - 1; CurrRow++)
                    {
                        if (dataGridView1[10, CurrRow].Value.ToString() == "I")
                        {
                            IRowCount = IRowCount + 1;
                        }
                    }
                    // Inserting at IRowCount pushes every row at or below that index down by one.
                    dataGridView1.Rows.Insert((int)IRowCount, 1);
                }
                else
                {
                    // Any Flag other than "N" overwrites row IntRow in place. When IntRow is -1,
                    // the grid indexer throws and the catch reports it.
                    IRowCount = IntRow;
                }

                dataGridView1[0, IRowCount].Value = IRowCount;
                dataGridView1[1, IRowCount].Value = alstcustomerNew.SelId;
                dataGridView1[2, IRowCount].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, IRowCount].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, IRowCount].Value = alstItem.SelId;
                dataGridView1[5, IRowCount].Value = alstItem.SelText;
                dataGridView1[7, IRowCount].Value = txtDesign.Text;
                dataGridView1[21, IRowCount].Value = txtItemRemarks.Text;
                dataGridView1[23, IRowCount].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, IRowCount].Value = "I";
                dataGridView1[26, IRowCount].Value = txtMtrs.Text.ToString();
                // Pieces are stored as doubles in columns 28 and 33, while metres are kept as text
                // in columns 26 and 29.
                dataGridView1[28, IRowCount].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, IRowCount].Value = txtMtrs.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, IRowCount].Value = "P";
                }
                else
                {
                    dataGridView1[31, IRowCount].Value = "M";
                }
                dataGridView1[33, IRowCount].Value = double.Parse(txtPcs.Text.ToString());

                // The cast expects the selected unit to be an AmisysItem. With no unit selected,
                // selectedUnit is null and reading Value throws to the catch, after the cells
                // above have already been written.
                var selectedUnit = (AmisysItem)cmbUnit.SelectedItem;
                long unitID = selectedUnit.Value;
                // Column 32 holds metres when the unit id equals MtrsUnit, and pieces for any
                // other unit.
                if (unitID == Program.oGlobal.MtrsUnit)
                {
                    dataGridView1[32, IRowCount].Value = double.Parse(txtMtrs.Text.ToString());
                }
                else
                {
                    dataGridView1[32, IRowCount].Value = double.Parse(txtPcs.Text.ToString());
                }
                dataGridView1[34, IRowCount].Value = double.Parse(txtRate.Text);
                double Pcs = Convert.ToDouble(txtPcs.Text);
                double rat = Convert.ToDouble(txtRate.Text);
                // The subtotal is pieces times rate. Example: 12 pieces at 45.5 gives 546. Metres
                // do not enter this product.
                double subtotal = Pcs * rat;

                dataGridView1[35, IRowCount].Value = subtotal;
                dataGridView1[21, IRowCount].Value = txtItemRemarks.Text;
                // Moving the current cell to the last row and then to the written row leaves the
                // written line as the current row.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, IRowCount];
                // txtP and txtTotal take columns 28 and 35 from the last grid row, not from the
                // line just written.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Switches back to add mode, and Clear_GridTextBoxes sets IntRow to -1 so the next
                // entry is a new line.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void SetAddItemEdit()
        {
            try
            {

                // Overwrites row IntRow in place, with no insert and no change to the number in
                // column 0. IntRow must hold a valid row index; -1 makes the indexer throw to the
                // catch.
                int IRowCount = IntRow;
                int DatagridCount = dataGridView1.Rows.Count;
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtMtrs.Text == "")
                {
                    txtMtrs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMtrs.Text == "")
                {
                    txtMtrs.Text = "0";
                }
                if (txtPcs.Text == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                // One question covers both zero pieces and zero rate. Answering No returns without
                // writing anything, and Flag and IntRow stay set so the edit can be tried again.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult iRes = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (iRes == DialogResult.No)
                    {
                        return;
                    }
                }
                dataGridView1[1, IRowCount].Value = alstcustomerNew.SelId;
                dataGridView1[2, IRowCount].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, IRowCount].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, IRowCount].Value = alstItem.SelId.ToString();
                dataGridView1[5, IRowCount].Value = alstItem.SelText.ToString();
                dataGridView1[7, IRowCount].Value = txtDesign.Text;
                dataGridView1[21, IRowCount].Value = txtItemRemarks.Text;
                dataGridView1[23, IRowCount].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, IRowCount].Value = "I";
                dataGridView1[26, IRowCount].Value = txtMtrs.Text.ToString();
                // In this path, columns 28, 33 and 34 receive the box text rather than parsed
                // doubles, while column 35 gets the computed double.
                dataGridView1[28, IRowCount].Value = txtPcs.Text.ToString();
                dataGridView1[29, IRowCount].Value = txtMtrs.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, IRowCount].Value = "P";
                }
                else
                {
                    dataGridView1[31, IRowCount].Value = "M";
                }
                dataGridView1[33, IRowCount].Value = txtPcs.Text.ToString();
                
                dataGridView1[34, IRowCount].Value = txtRate.Text;
                double Pcs = Convert.ToDouble(txtPcs.Text);
                double rat = Convert.ToDouble(txtRate.Text);
                // Uses the same pieces-times-rate subtotal as adding. Example: 8 pieces at 30
                // gives 240.
                double subtotal = Pcs * rat;

                dataGridView1[35, IRowCount].Value = subtotal;
                dataGridView1[21, IRowCount].Value = txtItemRemarks.Text;
                // Ends the edit by going back to add mode. Unlike SetAddItemNew, the entry boxes
                // are not cleared here.
                Flag = "N";
                IntRow = -1;
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Work is dispatched only while the invoice is in New or Edit state. Within that, Flag "N"
        /// adds a line and "E" overwrites IntRow; any other Flag does nothing. An empty item stops
        /// it after the message.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
                }
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (this.Flag == "N")
                    {
                        this.SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        this.SetAddItemEdit();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void fill_comboUnit()
        {
            try
            {
                cmbUnit.Items.Clear();
                if (Program.lstUnitMaster.Count > 0)
                {
                    for (int i = 0; i < Program.lstUnitMaster.Count; i++)
                    {
                        // Each unit is added as its code with its unit id. SetAddItemNew reads
                        // that id back to compare it with MtrsUnit. An empty lstUnitMaster leaves
                        // the combo with no items and no selection.
                        cmbUnit.Items.Add(new AmisysItem(Program.lstUnitMaster[i].UnitCode__UM_UnitCode.ToString(), Program.lstUnitMaster[i].UnitID__UM_Id));

                    }
                    // Index 1 becomes the default unit when at least two units are loaded,
                    // otherwise index 0. The list is rebuilt on every clear, which brings back that
                    // default.
                    cmbUnit.Text = cmbUnit.Items[Math.Min(1, cmbUnit.Items.Count - 1)].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Calls SetAddItemNew directly, without the SaveFlag check that AddItem makes. With Flag
        /// "E", the button therefore overwrites row IntRow through SetAddItemNew's else branch.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Clear_GridTextBoxes()
        {
            try
            {

                // Ends any edit by setting IntRow to -1, and clears the quantity, rate, bale,
                // remarks and design boxes. The item selector and the group choice are left as
                // they are, and rebuilding the unit combo brings back its default unit.
                IntRow = -1;
                txtPcs.Text = "";
                txtMtrs.Text = "";
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                txtDesign.Text = "";
                fill_comboUnit();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                // Copies the current grid row into the entry boxes. In the "New" state it loads
                // design (column 7), pieces (28), rate (34) and remarks (21) and leaves the item
                // and group as they are. In any other state it first reloads the item and group by
                // id, then loads design, pieces and rate but not remarks.
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan objChal = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction objChalTran = new ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                    string itemName = alstItem.SelText;
                    string itemgroupname = cmbGroup.Text;
                    // A null CurrentRow or a null cell throws to the catch, and any box filled
                    // before that point keeps its new text.
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan objChal = new PChallan();
                    ChallanTransaction objChalTran = new ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                    // The item is read by ItemId; its name and id set the item selector.
                    objItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = objItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(objItem.Id__IM_ItemId);
                    ItemGroup objItemGrp = new ItemGroup();
                    // The group is read with GrpId.
                    objItemGrp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = objItemGrp.Name__IM_ItemName.ToString();

                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {

                int iItemId;
                int iItemGrpId;
                ItemGroup objItemGroup = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                int row = ObjlstChallanTran.Count;
                // AddColumns clears the grid and its layout first, so the grid ends up holding
                // only what the challan item details supply.
                this.AddColumns();
                for (int i = 0; i < row; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        // Each detail is inserted at row j + 1, directly after the hidden row 0,
                        // and its number in column 0 is also j + 1.
                        dataGridView1.Rows.Insert((int)j + 1, 1);
                        dataGridView1[0, j + 1].Value = j + 1;
                        iItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        objItem = Program.ObjItemDL.ReadItem(iItemId);
                        // The group id comes from the item master record's group number, and the
                        // group name is then read by that id. That makes two item reads for each
                        // line.
                        iItemGrpId = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        objItemGroup = Program.ObjItemDL.ReadGrpItem(iItemGrpId);
                        dataGridView1[1, j + 1].Value = "1";
                        dataGridView1[2, j + 1].Value = iItemGrpId;
                        dataGridView1[3, j + 1].Value = objItemGroup.Name__IM_ItemName;
                        dataGridView1[4, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, j + 1].Value = "I";
                        dataGridView1[6, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;

                        // Stock, invoice, pieces and metre quantities are parsed to doubles from
                        // their text. Rate and subtotal are copied as text from the challan, and
                        // the subtotal is not recomputed from pieces times rate.
                        dataGridView1[32, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();

                        dataGridView1[35, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();


                    }
                }


            }
            catch (Exception ex)
            {
                LogMessage =  "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

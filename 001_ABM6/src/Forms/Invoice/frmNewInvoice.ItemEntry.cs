/*
 * Fills the new-invoice form's lists and combo boxes from the account, keyword and item data
 * layers, and handles adding item rows to the invoice grid. Picking a customer copies that
 * account's agent, transport, city, credit days and closing balance into the form, warns when the
 * credit limit is passed, and can set a default discount in the grid. SetAddItemNew checks the
 * item entry fields and then inserts a new grid row or overwrites the row in IntRow, depending on
 * Flag. Fill_ControlsWithData loads a saved invoice into the same controls, and Clear_Controls
 * resets them. Every method catches its own exceptions, shows the message and writes it to the
 * exception log, so a failure stops that method only and the form stays open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ObbeNix;


namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoice : Form
    {
        /// <summary>
        /// Rebuilds the rate-list combo from the accounts in the Program.oGlobal.RateListAcc group,
        /// with a "------" placeholder of id 0 at the top; if the group has no accounts, the
        /// placeholder is the only entry.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> Lst = new List<ABM6_Account.Account>();
                Lst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "","", "");
                cmbratelist.Items.Add(new AmisysItem("------", Convert.ToInt64(0)));
                if (Lst.Count > 0)
                {
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(Lst[i].Name__AM_AccName.ToString(), Lst[i].Id__AM_AccId));
                    }
                }
                // Items[0] always exists here because the placeholder is added before the loop, so
                // the combo always opens on the placeholder, not on a real rate list.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                // The logged text holds the form name, the method name taken by reflection, the
                // exception message and its source; the same message is shown in a box before it
                // is written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
           /// <summary>
           /// Logs the start, applies the 2016 theme to every control on the form and puts the
           /// focus on the customer list, so typing can begin there at once.
           /// </summary>
           private void frmNewInvoice_Load(object sender, EventArgs e)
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
        /// Places the customer list 30 pixels to the right of the control's own location, at the
        /// same height, in a 500 by 500 area.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = alstcustomerNew.Location.X+30; 
                alstcustomerNew.Y_Axis = alstcustomerNew.Location.Y;
                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500; 

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works only when the selected customer id is above zero; otherwise nothing on the form
        /// changes. It reads the full account once and copies its defaults into the agent,
        /// transport, city and payment-days fields, shows the closing balance with its sign, runs
        /// the credit check and, if enabled, sets the default discount.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {

                string Text = alstcustomerNew.SelText;
                long Id = alstcustomerNew.SelId;
                if (Id > 0)
                {
                    ABM6_Account.Account objAcc = new ABM6_Account.Account();
                    objAcc = Program.ObjAccountDL.ReadAccountNew(Id);
                    if (objAcc.AccDetails.AgentName1 != null)
                    {
                        // Agent name, transport and city are copied only when not null, so a
                        // missing value leaves whatever the field already showed.
                        alstAgent.SelText = objAcc.AccDetails.AgentName1;
                    }
                    // The agent id is set even when the agent name was null. int.Parse throws for
                    // a value beyond the Int32 range, which sends control to the catch and skips
                    // the remaining fields.
                    alstAgent.SelId = int.Parse(objAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    if (objAcc.AccDetails.Transport__AD_Transport != null)
                    {
                        alstTrasport.SelText = objAcc.AccDetails.Transport__AD_Transport;
                    }
                    if (objAcc.AccDetails.Transport__AD_Transport != null)
                    {
                        txtTransport.Text = objAcc.AccDetails.Transport__AD_Transport.ToString();
                    }                    
                    if (objAcc.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = objAcc.AccDetails.City__AD_City;
                    }
                    txtpymtdays.Text = objAcc.AccDetails.creditDays__AD_CreditDays.ToString();
                    double dCustDiscount = objAcc.AccDetails.Discount__AD_Discount;
                    DateTime dDate = dtpDate.Value;                    
                    double Closing = objAcc.Closing__AM_Closing;
                    // The closing amount and its sign are joined with a space, for example "62000
                    // D".
                    txtCustClosing.Text = Closing.ToString() + " " + objAcc.ClosingSign__AM_ClosingSign.ToString();
                    double Limit = objAcc.AccDetails.Limit__AD_CreditLimit;
                    // A limit of zero or less turns the credit check off. Example: with a limit of
                    // 50000 and a closing of 62000, sign "D" shows the warning, while sign "Cr"
                    // does not, because after trimming and upper-casing it starts with "C".
                    if (Limit > 0)
                    {
                        if (Closing > Limit && !objAcc.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            string strMessage = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + Limit + " " + Environment.NewLine + "Outstanding Amount : " + Closing + " ";
                            DialogResult dlgChoice = MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }                    
                    // For Default Discount
                    string CustDiscoutFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    // The discount is applied only when the company INI key CustDiscoutFlag under
                    // SalesInvoiceNew reads exactly "T"; a missing key gives "F", and then nothing
                    // is written.
                    if (CustDiscoutFlag == "T")
                    {
                        // The customer discount goes into column 34 of the row twenty rows above
                        // the end of the grid, and only when that cell is visible.
                        if (this.dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                            this.dataGridView1[34, dataGridView1.Rows.Count - 20].Value = dCustDiscount;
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
        /// Rebuilds the delivery list from keyword list 2, with each keyword's value as the text
        /// and its id as the value; alstTrasport_ShowList does the same with list 1.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>();
                Lst = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    Items.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].Id__Z_Id));
                }
                // The whole Items list is replaced each time, so earlier entries do not pile up.
                alstDelivery.Items = Items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the sales combo from the accounts in the Program.oGlobal.GrpSales group and
        /// selects the one whose id matches the sales account.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {

                cmbSales.Items.Clear();
                string sinvsalesacc = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                sinvsalesacc = Program.oGlobal.SalesAcc.ToString();
                // Convert.ToInt64 throws FormatException for text that is not a number, which ends
                // the method in the catch and leaves the combo empty.
                long LngSalesAcc = Convert.ToInt64(sinvsalesacc.ToString());
                int intCntr = 0;
                List<ABM6_Account.Account> Lst = new List<ABM6_Account.Account>();
                Lst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "","", "");
                if (Lst.Count > 0)
                {
                    // intCntr starts at 0, so if no account matches, the first account is
                    // selected. If several match, the last one wins, because later matches
                    // overwrite the index.
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        if (LngSalesAcc == Lst[i].Id__AM_AccId)
                        {
                            intCntr = i;
                        }
                        // Each entry also carries the account's first contact person as a third
                        // value, besides the name and id.
                        cmbSales.Items.Add(new AmisysItem(Lst[i].Name__AM_AccName.ToString(), Lst[i].Id__AM_AccId, Lst[i].AccDetails.ContactPerson1__AD_CtPerson1));
                    }
                    // With an empty group this line is skipped, so the combo stays empty and its
                    // text is not changed.
                    cmbSales.Text = cmbSales.Items[intCntr].ToString();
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
        /// Unlike the customer list, the agent list is placed relative to the gbWork group box (580
        /// right, 130 down) at 420 by 350, and it is given the company object, the agent group
        /// number and a section name before use.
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
        /// Rebuilds the transport list from keyword list 1, with the same text and id pairing as
        /// the delivery list.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>();
                Lst = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    Items.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].Id__Z_Id));
                }
                alstTrasport.Items = Items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the item group combo with "--ALL--" (id 0) first, then selects the group stored
        /// in Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> Lst = new List<ABM6_Item.ItemGroup>();
                Lst = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", Convert.ToInt64(0)));
                if (Lst.Count > 0)
                {
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(Lst[i].Name__IM_ItemName.ToString(), Convert.ToInt64   (Lst[i].Id__IM_ItemId)));
                        if (Lst[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // The index is i + 1 because "--ALL--" takes slot 0. Example: if
                            // ItemGroup is 7 and that group is third in the list (i = 2), Items[3]
                            // is selected.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // When ItemGroup is 0, "--ALL--" is selected. A non-zero value with no
                    // matching group leaves no match chosen by the loop.
                    if (Program.oGlobal.ItemGroup == 0 )
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {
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
        /// Clears and rebuilds the invoice grid from the "SalesInvoiceNew" grid layout, with
        /// full-row selection and no user-added rows.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is false while rows and columns are cleared and rebuilt, and it
                // is set back to true only after the layout has been applied.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 is hidden after setup. The layout call must leave at least one row, or
                // Rows[0] throws and the error is reported through the catch.
                dataGridView1.Rows[0].Visible = false;
                int cnt = dataGridView1.Rows.Count;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the entry fields, asks before allowing zero quantities, zero rates or duplicate
        /// items, then writes the entry into the grid. It inserts a new row when Flag is "N" and
        /// overwrites row IntRow otherwise. It then refreshes the totals and clears the entry
        /// fields for the next item.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // A SelId of 0 means no item was chosen, so nothing is written.
                if (alstItem.SelId == 0)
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
                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }
                DialogResult dlgChoice;
                // The unit decides which quantity is checked: metres (txtCut) when the unit reads
                // MTRS in any case, otherwise pieces (txtPcs). Answering Yes goes on, and No
                // returns focus to that field without adding anything.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtCut.Text.ToString()) <= 0)
                    {
                        dlgChoice = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgChoice != DialogResult.No)
                        {
                        }
                        else
                        {
                            txtCut.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        dlgChoice = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgChoice != DialogResult.No)
                        {
                        }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                // The rate is checked whatever the unit is, with the same Yes to go on, No to stop
                // choice.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    dlgChoice = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgChoice != DialogResult.No)
                    {
                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int intRow = 1;
                string Tag = "";
                // The duplicate scan covers rows from 0 up to, but not including, Rows.Count minus
                // 34; with fewer than 35 rows the loop does not run and no duplicate is reported.
                int intrcount = dataGridView1.Rows.Count-34;
                for (int intcntr = 0; intcntr < intrcount; intcntr++)
                {
                    // Only rows marked "I" in column 10 are compared, and the row being edited
                    // (IntRow) is skipped so that re-saving an item does not count as its own
                    // duplicate. A null cell in column 10 or 4 throws here and ends the method in
                    // the catch.
                    if (dataGridView1[10, intcntr].Value.ToString() == "I" && intcntr !=IntRow)
                    {
                        if (dataGridView1[4, intcntr].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Tag = "T";
                        }
                    }
                }
                if (Tag.ToString() == "T")
                {
                    dlgChoice = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgChoice != DialogResult.No)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // For a new entry, intRow starts at 1 and gains one for each row marked "I".
                // Example: with three item rows, intRow becomes 4 and the new row is inserted at
                // index 4. In edit mode the stored IntRow is overwritten instead.
                if (Flag == "N")
                {
                    for (int intcntr = 0; intcntr <= dataGridView1.Rows.Count - 1; intcntr++)
                    {
                        if (dataGridView1[10, intcntr].Value.ToString() == "I")
                            intRow = intRow + 1;
                    }
                    dataGridView1.Rows.Insert(intRow, 1);
                }
                else
                {
                    intRow = IntRow;
                }

                // Column 0 gets the row index as the line's serial number, and column 1 is set to
                // 0.
                dataGridView1[0, intRow].Value = intRow;
                dataGridView1[1, intRow].Value = 0;
                dataGridView1[2, intRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intRow].Value = alstItem.SelId;
                dataGridView1[5, intRow].Value = alstItem.SelText;
                dataGridView1[7, intRow].Value = txtDesign.Text;
                dataGridView1[21, intRow].Value = txtItemRemarks.Text;
                dataGridView1[23, intRow].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, intRow].Value = "I";
                // The metre text from txtCut is stored as text in columns 26 and 29, while pieces
                // go into columns 28 and 33 as doubles.
                dataGridView1[26, intRow].Value = txtCut.Text.ToString();
                dataGridView1[28, intRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, intRow].Value = txtCut.Text.ToString();
                // Only the exact text "PCS" stores "P" in column 31; any other unit text stores
                // "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intRow].Value = "P";
                }
                else
                {
                    dataGridView1[31, intRow].Value = "M";
                }
                dataGridView1[33, intRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, intRow].Value = double.Parse(txtRate.Text);
                // The quantity used for the amount follows the same unit test as the validation
                // above: metres for MTRS, pieces otherwise.
                double Qty = Convert.ToDouble(cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS" ? txtCut.Text : txtPcs.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                // For example, 12 pcs at rate 85.5 gives an amount of 1026. When the unit is
                // MTRS, the amount is metres times rate, using the metre value that also goes
                // into columns 26 and 29.
                double Amount = Qty * Rate;
                dataGridView1[35, intRow].Value = Amount;
                dataGridView1[21, intRow].Value = txtItemRemarks.Text;
                // Moving the current cell to the row just written keeps that row selected after
                // the entry fields are cleared.
                dataGridView1.CurrentCell = dataGridView1[0, intRow];
                // The piece and amount totals are read from the last grid row, columns 28 and 35;
                // a null value in either cell throws here, which skips the reset below.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Flag goes back to "N" and the button back to "&Add", so the next click adds a
                // new row whatever mode this one was in.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only passes the click to SetAddItemNew, which handles its own errors, so this catch is
        /// reached only by errors outside that method.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Setting IntRow to -1 leaves no row in edit mode, so the next duplicate scan compares
        /// every item row. txtCut and the unit combo keep their values, and the focus moves to the
        /// group combo to start the next entry.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                txtDesign.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads invoice Id with type "I" into ObjInvoice, fills the header controls, then the item
        /// grid through Fillgv and the charges and totals through FillSetChargesAndTotal. After
        /// that it applies the received amount. cmbSales must already be filled, or the sales
        /// person cannot be found.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                // Base Invoice
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // EditDirectFlag is set to "T" only when the invoice has a non-empty challan id
                // string; otherwise it keeps its earlier value.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    EditDirectFlag = "T";
                }
                // Fill sales person
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem Items = new AmisysItem();
                    Items = (AmisysItem)cmbSales.Items[i];
                    if (Items.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = Items.Text;
                    }
                }


                // Only 'Q' shows "Qty"; any other flag shows "Rate". Likewise only the exact text
                // "Cash" shows "Cash Sale", and anything else shows "Credit Sale".
                if (ObjInvoice.CommFlag__IM_CommFlag == Convert.ToChar('Q'))
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;

                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                // Fillgv receives the invoice already read here, so the items come from the same
                // record as the header.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();

                blnGridChanged = true;
                // A received amount above zero shows the received field and locks the customer
                // list, so the customer of a partly paid invoice cannot be changed here.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The bill amount is written after FillSetChargesAndTotal, so the saved amount is
                // the text left in txtTotal.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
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
        /// Clears every control through the theme helper, then resets the lists, rebuilds the cash
        /// or credit combo with "Credit Sale" selected, and rebuilds the unit combo. The number of
        /// bales ends at "1" and the city is cleared.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // The default unit comes from the company INI key DefaultUnit under
                // SalesInvoiceNew; a missing key gives "P" and selects PCS. Any other value, such
                // as "M", selects MTRS.
                string UnitFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (UnitFlag == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }


                txtNoOfBales.Text = "1";
                txtCity.Text = "";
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

/*
 * Loads and refreshes the data behind this invoice form: the rate-list, godown, unit and
 * item-group combos, the customer and agent pop-up lists, the item grid (dataGridView1) and the
 * pending-bill grid (DataGridView2). Picking a customer drives most of it:
 * alstcustomerNew_SelIndexChanged reads the account row, sets discount, TCS, GST type, state code
 * and rate list, rebuilds the item grid through AddColumns when the state code changes, and
 * refills pending bills through Fill_PendingBill. Both pending-bill fillers call Set_DataGridView
 * first, which wipes DataGridView2 and lays down labelled rows that bill rows are then inserted
 * above. SetAddItemNew checks the entry boxes, writes one item row (a new one or the one at
 * IntRow, chosen by Flag), recalculates the grid and copies its totals back to the text boxes.
 * Every method catches its own exceptions, shows the message and writes it to the exception log,
 * keeping whatever it had already changed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;
using ABM6_reference;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRDressNew : Form
    {
        /// <summary>
        /// Refills the pending-bill grid for the selected customer while an existing bill with the
        /// given Id is being edited. Unlike Fill_PendingBill, it also puts the form total into the
        /// "Total On A/c." row and ticks the bills that carry item details for this edit. When no
        /// customer is selected (SelId 0 or less), nothing is read and the grid is left untouched.
        /// </summary>
        public void Fill_PendingBill_Edit(long Id)
        {
            try
            {
                int SelectId = 0; SelectId = alstcustomerNew.SelId;
                if (SelectId > 0)
                {
                    List<referenceM> _List = new List<referenceM>();
                    referenceM objRef = new referenceM(Program.MyCmp2, Program.oGlobal);
                    _List = objRef.Read_Pending_references_RCPTPYMT_Edit_July_18((long)SelectId,
                             "I", Id, "", "SR");
                    int cnt1 = _List.Count;

                    // Wipes DataGridView2 and rebuilds its labelled rows, so bills from an earlier
                    // customer or an earlier call never stay in the grid.
                    Set_DataGridView();

                    // Row 1 is the "Total On A/c." row laid down by Set_DataGridView. A blank
                    // total is written as 0, but non-numeric text makes double.Parse throw and
                    // sends control to the catch block.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;

                    
                    for (int i = 0; i < cnt1; i++)
                    {
                        // Inserting at Rows.Count - 1 puts each bill just above the grid's last
                        // row. Each new bill lands below the ones already added, and the labelled
                        // rows stay where they are.
                        int n = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(n, 1);
                        DataGridView2[0, n].Value = "I";

                        //can have checkbox
                        DataGridViewCheckBoxCell chkFlag = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[n].Cells[1] = chkFlag;
                        DataGridView2[1, n].Value = false;

                        DataGridView2[2, n].Value = (_List[i].Id__R_Id);
                        DataGridView2[3, n].Value = (_List[i].Type__R_Type);
                        DataGridView2[4, n].Value = (_List[i].No__R_No);
                        DataGridView2[5, n].Value = "";
                        DataGridView2[6, n].Value = (_List[i].Date__R_Date.ToShortDateString());
                        DataGridView2[7, n].Value = "";
                        DataGridView2[8, n].Value = _List[i].Amount__R_Amt;
                        DataGridView2[9, n].Value = _List[i].TotalAmountRcvd;
                        DataGridView2[10, n].Value = _List[i].AmountPending;

                        DataGridView2.Rows[n].DefaultCellStyle.BackColor = Color.Pink;

                        // Every pass overwrites column 11 with the current detail's amount, so
                        // only the last detail's amount remains. Any bill with at least one detail
                        // ends up ticked, and a bill with none stays unticked with column 11
                        // empty.
                        for ( int j = 0; j < _List[i].ItemDetail.Count; j++)
                        {
                            
                            DataGridView2[11, n].Value = _List[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, n].Value = true;
                        }

                    }
                }
            }
            catch (Exception Ex)
            {
                // LogMessage is a class field shared by every handler in this form; each catch
                // block overwrites it before showing and logging it.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Lets a numeric text box accept only digits, backspace and a single decimal point.
        /// Setting e.Handled to true swallows the key. For example, with "12" in the box a '.' is
        /// accepted, but with "12.5" a second '.' is rejected. Other characters, including Ctrl key
        /// combinations, are also rejected. The test looks at the whole current text, so a '.' is
        /// refused even when the existing dot is selected and would be replaced.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }


                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key from the company INI (section "SalesInvoiceNew"),
                // defaulting to "T" when the key is missing. Only "T" and "F" change the checkbox;
                // any other value leaves it as it was.
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;

                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the rate-list combo with the accounts of the group held in
        /// Program.oGlobal.RateListAcc, after a "------" placeholder whose value is 0. That
        /// placeholder is the item alstcustomerNew_SelIndexChanged matches when a customer has no
        /// rate list set, because the rate-list id then defaults to 0.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();

                List<ABM6_Account.Account> _List = new List<ABM6_Account.Account>();

                _List = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "","","");
                cmbratelist.Items.Add(new AmisysItem("------", 0));

                if (_List.Count > 0)
                {
                    for (int i = 0; i < _List.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(_List[i].Name__AM_AccName.ToString(), _List[i].Id__AM_AccId));
                    }

                }
                // The placeholder is always item 0, so this selects it even when the group has no
                // accounts.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGSRDressNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                ((Control)alstcustomerNew).Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets where the customer pop-up list opens, offset from the gbWork group box, and which
        /// account groups it offers.
        /// </summary>
        private void alstcustomerNew_ShowList() 
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;

                string ShowAll = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesRGInvoiceNew", "ShowAllAcc", "F");

                // With ShowAllAcc set to "T" (section "SalesRGInvoiceNew", default "F"), GrpNo is
                // not assigned here, so the list keeps whatever group filter it already has. Any
                // other value limits it to the customer and supplier groups, joined as a
                // comma-separated list such as "12,15".
                if (ShowAll == "T")
                {
                }
                else
                {
                    string GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," 
                        + Program.oGlobal.GrpSupplier.ToString();
                    alstcustomerNew.GrpNo = GrpNo;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                     "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when a customer is picked. It loads that account's defaults into the form, warns
        /// about credit limit and turnover, and refills the pending-bill grid. If the customer has
        /// no GST state code, it stops early with Add and Save disabled.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The selected id is stored globally before anything else, so it is set even when
                // a later step fails.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                // Resets TCS to the combo's second item before the account row is read; the combo
                // must already hold at least two items.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dataTable = new DataTable();
                    // Only the first row of the returned table is used. If the table comes back
                    // empty, all account defaults are skipped, but pending bills and the total
                    // rows are still refreshed.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId,
                        ref dataTable, "I");

                    if (dataTable.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dataTable.Rows[0]["AD_CreditDays"].ToString();
                        if (dataTable.Rows[0]["AD_AgentId1"] != null && dataTable.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = Int32.Parse(dataTable.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dataTable.Rows[0]["SubAgent"].ToString();
                        }

                        txtTransport.Text = dataTable.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dataTable.Rows[0]["AD_DeliveryAt"].ToString();

                        if (dataTable.Rows[0]["AD_Comm"] != null && dataTable.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dataTable.Rows[0]["AD_Comm"].ToString();
                        }

                        if (dataTable.Rows[0]["AD_CreditDays"] != null && dataTable.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dataTable.Rows[0]["AD_CreditDays"].ToString();
                        }

                        Discount = 0;
                        if (dataTable.Rows[0]["AD_Discount"] != null && dataTable.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            // Discount, closing balance and credit limit are class fields, reset to
                            // 0 first so a blank column does not keep the previous customer's value.
                            Discount = Convert.ToDouble(dataTable.Rows[0]["AD_Discount"].ToString());
                        }

                        ClosingBal = 0;
                        if (dataTable.Rows[0]["AB_Closing"] != null && dataTable.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dataTable.Rows[0]["AB_Closing"].ToString());
                        }

                        CreaditLimit = 0;
                        if (dataTable.Rows[0]["AD_CreditLimit"] != null && dataTable.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dataTable.Rows[0]["AD_CreditLimit"].ToString());
                        }

                        // salesamt is parsed without a blank check, so an empty or DBNull value
                        // throws and the rest of this handler is skipped through the catch block.
                        double salesamt = Convert.ToDouble(dataTable.Rows[0]["salesamt"].ToString());
                        // The turnover label turns red at or above 5,000,000 and blue below it.
                        // For example, 4,999,999 shows blue and 5,000,000 shows red.
                        if (salesamt >= 5000000)
                        {
                            lblCustomerTurnover.ForeColor = Color.Red;

                        }
                        else
                        {
                            lblCustomerTurnover.ForeColor = Color.Blue;

                        }
                        lblCustomerTurnover.Text = salesamt.ToString();


                        // The TCS rate comes from a fallback chain: the customer's own AD_TCSPer,
                        // then the TCS account's AD_TCSPer, then Program.oGlobal.TcsPer. For
                        // example, with 0 on the customer, 0.1 on the TCS account and a global
                        // rate of 0.075, TcsPer becomes 0.1. AD_TCSPer is parsed without a blank
                        // check, so an empty value throws.
                        if (Program.oGlobal.TcsApply == "T")
                        {
                            TcsPer = Convert.ToDouble(dataTable.Rows[0]["AD_TCSPer"].ToString());
                            if (TcsPer == 0)
                            {
                                DataTable dt1 = new DataTable();
                                Program.ObjAccountDL.ReadAccountNew_AccountDetail_DataTable(Program.oGlobal.TCSAcc, 
                                    ref dt1, "I");
                                if (dt1.Rows.Count > 0)
                                {
                                    TcsPer = Convert.ToDouble(dt1.Rows[0]["AD_TCSPer"].ToString());
                                }
                            }
                            if (TcsPer == 0) { TcsPer = Program.oGlobal.TcsPer; }

                            // Only the exact flag "Y" selects Yes; a blank or DBNull flag reads as
                            // "" and selects No.
                            if (dataTable.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                            {
                                cmbtcs.Text = "Yes";
                            }
                            else
                            {
                                cmbtcs.Text = "No";
                            }


                            // The user is asked only on a new bill (SaveFlag "New"), when the
                            // customer is not flagged for TCS and turnover is at least 5,000,000.
                            // Answering No leaves TCS at "No".
                            if (cmbtcs.Text == "No")
                            {
                                if (SaveFlag == "New")
                                {
                                    if (salesamt >= 5000000)
                                    {
                                        string tcsconfirmmsg = "Total sales in " + Program.CurrentYear + " : " + salesamt + " " +
                                            System.Environment.NewLine + " Do you want to apply TCS on this bill ? ";

                                        if (MessageBox.Show(tcsconfirmmsg, "Message",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                                        {
                                            cmbtcs.Text = "Yes";
                                        }
                                    }
                                }
                            }
                            set_tcsper();
                        }

                        
                        cmbRegisterd.Text = dataTable.Rows[0]["AD_GSTType"].ToString();

                        txtDiscper.Text = Discount.ToString();

                        // The previous state code is kept so the item grid is rebuilt only when
                        // the state actually changes.
                        string strGState = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dataTable.Rows[0]["AD_GStateCode"].ToString();
                        // A customer without a GST state code blocks the bill. The return skips
                        // the credit-limit check, the rate-list match, the pending-bill refill and
                        // the HSN refresh. Add and Save stay disabled until a customer with a
                        // state code is picked.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false; btnSave.Enabled = false;
                            ((Control)alstcustomerNew).Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true; btnSave.Enabled = true;
                        }
                        // AddColumns clears every row of the item grid. Switching to a customer in
                        // a different state therefore discards items already entered, while
                        // switching within the same state keeps them.
                        if (txtGStateCode.Text != strGState)
                            AddColumns();

                        // A credit limit of 0 or less turns the check off. Above 0 it only warns
                        // and does not block. For example, a limit of 100000 with a closing
                        // balance of 120000 shows the message, while a balance equal to the limit
                        // does not.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string strMsg = "Credit Limit exceeds...!!!" + 
                                    System.Environment.NewLine + 
                                      "Credit Limit : " + CreaditLimit + " " + 
                                      System.Environment.NewLine + 
                                      "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        // A blank or DBNull rate-list id stays 0, which matches the "------"
                        // placeholder added by fill_comboRateList.
                        int _rateListAcc = 0;
                        if (dataTable.Rows[0]["AD_RatelistId"] != null)
                        {
                            if (dataTable.Rows[0]["AD_RatelistId"].ToString() != "")
                            {
                                _rateListAcc = int.Parse(dataTable.Rows[0]["AD_RatelistId"].ToString());
                            }
                        }

                        // Selects the rate-list item whose value equals the account's id. If
                        // nothing matches, the combo keeps its current text.
                        for (int p = 0; p < cmbratelist.Items.Count; p++)
                        {
                            AmisysItem Item = new AmisysItem();
                            Item = (AmisysItem)cmbratelist.Items[p];
                            if (Item.Value == _rateListAcc)
                            {
                                cmbratelist.Text = Item.Text;
                            }

                        }
                    }

                    // Runs for any selected customer, even one whose account row was not found,
                    // and rebuilds DataGridView2 from that customer's pending bills.
                    Fill_PendingBill();

                    double _Total = 0;
                    if (txtTotal.Text != null)
                    {
                        if (txtTotal.Text.ToString() != "")
                        {
                            _Total = Convert.ToDouble(txtTotal.Text.ToString());
                        }
                    }

                    // Writes the total into column 11 of rows 1 and 2, the "Total On A/c." and "On
                    // A/c." rows. Fill_PendingBill inserts bills only above the last row, so these
                    // two rows keep their indices.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = _Total.ToString();
                        DataGridView2[11, 2].Value = _Total.ToString();
                    }
                }

                // Runs even when no customer is selected (SelId 0), but not after the early return
                // for a missing state code.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                     "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds DataGridView2 with the selected customer's pending bills for a new entry. Every
        /// bill comes in unticked, with empty adjustment columns and a pink background. Unlike
        /// Fill_PendingBill_Edit, it does not check SelId first and does not write the form total.
        /// </summary>
        public void Fill_PendingBill()
        {
            try
            {
                List<referenceM> _List = new List<referenceM>();
                referenceM objRef = new referenceM(Program.MyCmp2, Program.oGlobal);
                _List = objRef.Read_Pending_references_RCPTPYMT_New_July_18((long)alstcustomerNew.SelId,
                         "I", "", "");

                int cnt1 = _List.Count;

                Set_DataGridView();
                // Rows are inserted the same way as in Fill_PendingBill_Edit, just above the last
                // row, so the labelled rows from Set_DataGridView keep their positions.
                for (int i = 0; i < cnt1; i++)
                {
                    int n = DataGridView2.Rows.Count - 1;
                    DataGridView2.Rows.Insert(n, 1);
                    DataGridView2[0, n].Value = "I";

                    //can have checkbox
                    DataGridViewCheckBoxCell chkFlag = new DataGridViewCheckBoxCell();
                    DataGridView2.Rows[n].Cells[1] = chkFlag;
                    DataGridView2[1, n].Value = false;

                    DataGridView2[2, n].Value = (_List[i].Id__R_Id);
                    DataGridView2[3, n].Value = (_List[i].Type__R_Type);
                    DataGridView2[4, n].Value = (_List[i].No__R_No);
                    DataGridView2[5, n].Value = "";
                    DataGridView2[6, n].Value = (_List[i].Date__R_Date.ToShortDateString());
                    DataGridView2[7, n].Value = "";
                    DataGridView2[8, n].Value = _List[i].Amount__R_Amt;
                    DataGridView2[9, n].Value = _List[i].TotalAmountRcvd;
                    DataGridView2[10, n].Value = _List[i].AmountPending;
                    DataGridView2.Rows[n].DefaultCellStyle.BackColor = Color.Pink;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the godown combo behind a "----" placeholder with value 0, then selects the global
        /// default godown by its name. When no default is set, it falls back to the placeholder.
        /// </summary>
        public void Fill_ComboGodown()
        {
            try
            {
                List<GodownMaster> _List = new List<GodownMaster>();

                _List = Program.ObjItemDL.ComboItemGodown();
                cmbGoDown.Items.Clear();
                cmbGoDown.Items.Add(new AmisysItem("----", 0));

                if (_List.Count > 0)
                {
                    for (int i = 0; i < _List.Count; i++)
                    {
                        cmbGoDown.Items.Add(new AmisysItem(_List[i].Name__GM_Name.ToString(),_List[i].Id__GM_Id));
                    }

                }
                if (Program.oGlobal.Godown != "")
                {
                    cmbGoDown.Text = Program.oGlobal.Godown.ToString();
                }
                else
                {
                    cmbGoDown.Text = cmbGoDown.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the unit combo without a placeholder and selects the first unit. An empty unit
        /// list leaves the combo empty and unselected.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> _List = new List<UnitMaster>();
                _List = Program.ObjUnitMasterDL.ReadAll();

                cmbUnit.Items.Clear();

                if (_List.Count > 0)
                {
                    for (int i = 0; i < _List.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(_List[i].Unit__UM_Unit.ToString(), _List[i].UnitID__UM_Id));
                    }

                    cmbUnit.Text = cmbUnit.Items[0].ToString();



                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the position and size of the agent pop-up list, relative to gbWork, and limits it
        /// to the agent account group.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the item-group combo behind an "--ALL--" entry with value 0. It selects the group
        /// matching Program.oGlobal.ItemGroup, or "--ALL--" when that value is 0.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> _List = new List<ItemGroup>();
                _List = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (_List.Count > 0)
                {
                    for (int i = 0; i < _List.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(_List[i].Name__IM_ItemName.ToString(),
                            _List[i].Id__IM_ItemId));

                        // The "--ALL--" entry shifts every group down by one, so list index i sits
                        // at combo index i + 1. For example, a match at _List[2] selects Items[3].
                        // A non-zero ItemGroup with no match leaves the combo text as it was.
                        if (_List[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }

                    }
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {

                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds the item grid from the "SalesRGInvoiceNew" layout and removes every existing
        /// item row. blnGridChanged is held false while the grid is rebuilt and set to true at the
        /// end, the same bracket SetAddItemNew uses around its edits.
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

                AmiGridView.SetGridViewInvoice_GST("SalesRGInvoiceNew", ref dataGridView1);
                // Row 0 is hidden, which is why SetAddItemNew numbers and inserts item rows
                // starting at index 1.
                dataGridView1.Rows[0].Visible = false;

                // The second-to-last row gets a checkbox in column 0 and is ticked. This relies on
                // the layout providing at least two rows.
                DataGridViewCheckBoxCell chkFlag = new DataGridViewCheckBoxCell();
                this.dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chkFlag;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                blnGridChanged = true;

                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                     "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears DataGridView2 and rebuilds it from the "selesReturnBillNew" layout. Column 4 of
        /// rows 1, 2 and 3 gets the labels "Total On A/c.", "On A/c." and "Total", and row 0 is
        /// hidden. The pending-bill fillers insert their bills above the last row and write totals
        /// into column 11 of rows 1 and 2.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();

                DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";

                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";

                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";

                // Row 0 receives placeholder values first and is then hidden, so only rows from
                // index 1 onward are shown.
                DataGridView2.Rows[0].Visible = false;

                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Validates the item entry boxes and writes them into the item grid. When Flag is "N" it
        /// inserts a new row; otherwise it overwrites the row at IntRow. It then recalculates the
        /// grid and copies the totals back to txtP and txtTotal. Every early return keeps the entry
        /// boxes as typed, so the user can correct them.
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
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (txtMtrs.Text == "" || Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult result3 = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result3 == DialogResult.No)
                        {
                            txtMtrs.Focus(); return;
                        }

                    }
                }
                else
                {
                    if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult result3 = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result3 == DialogResult.No)
                        {
                            txtPcs.Focus(); return;
                        }

                    }
                }

                DialogResult result;
                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    result = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.No)
                    {
                        txtRate.Focus(); return;
                    }

                }


                // The duplicate-item question is asked only when DuplicateItemWarning (section
                // "SalesGInvoiceNew", default "T") is "T"; with any other value duplicates go in
                // silently.
                string strAllowDup = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "DuplicateItemWarning", "T");
                int i = 1;
                string strDupItem = "";
                int rowCount = dataGridView1.Rows.Count;
                // Only rows before the last 34 are searched. For example, with 40 rows, j runs
                // from 0 to 5. Rows marked "I" in column 10 are item rows, and IntRow is skipped
                // so that an edited row does not count as its own duplicate.
                for (int j = 0; j < rowCount - 34; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I" && j != IntRow)
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strDupItem = "T";
                        }
                    }

                }
                if (strAllowDup.ToString() == "T")
                {
                    if (strDupItem.ToString() == "T")
                    {
                        DialogResult result3 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result3 == DialogResult.No)
                        {
                            alstItem.Focus();
                            return;
                        }
                    }
                }

                // blnGridChanged stays false while cells are written and the grid is recalculated,
                // and is set back to true once the totals are in place.
                blnGridChanged = false;
                if (Flag == "N")
                {
                    // The new row goes right after the existing item rows. i starts at 1 because
                    // row 0 is hidden, then grows by one per item row. For example, with items at
                    // rows 1 and 2, i becomes 3 and the row is inserted at index 3.
                    for (int j1 = 0; j1 <= dataGridView1.Rows.Count - 1; j1++)
                    {
                        if (dataGridView1[10, j1].Value.ToString() == "I")
                        {
                            ++i;
                        }
                    }
                    dataGridView1.Rows.Insert(i, 1);
                }
                else
                {
                    i = IntRow;
                }





                // Column 0 holds the row's own index as its serial number, which for an edited row
                // is IntRow.
                dataGridView1[0, i].Value = i;
                dataGridView1[1, i].Value = 0;
                dataGridView1[2, i].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, i].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, i].Value = alstItem.SelId;
                dataGridView1[5, i].Value = alstItem.SelText;
                dataGridView1[7, i].Value = txtDesign.Text;

                // Stock defaults to "Y" and is replaced by the combo's text only when that text is
                // not empty.
                dataGridView1[8, i].Value = "Y";
                if (cmbStock.Text != null && cmbStock.Text.ToString() != "")
                {
                    dataGridView1[8, i].Value = cmbStock.Text;
                }

               
                dataGridView1[21, i].Value = txtItemRemarks.Text;
                
                dataGridView1[23, i].Value = txtTrnasBaleNo.Text;
                dataGridView1[24, i].Value = cmbGoDown.Text;
                dataGridView1[10, i].Value = "I";
                dataGridView1[26, i].Value = txtMtrs.Text.ToString();
                dataGridView1[28, i].Value = txtPcs.Text.ToString();
                dataGridView1[29, i].Value = txtMtrs.Text.ToString();
                // Column 31 stores "P" only for the exact text "PCS" and "M" for anything else.
                // This differs from the upper-cased "MTRS" test used in validation above.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i].Value = "P";

                }
                else
                {
                    dataGridView1[31, i].Value = "M";
                }

                dataGridView1[33, i].Value = txtPcs.Text.ToString();
                dataGridView1[34, i].Value = txtRate.Text;
                dataGridView1[35, i].Value = txtTotal1.Text.ToString();

                dataGridView1[11, i].Value = alstHSNCode.SelText;
                dataGridView1[12, i].Value = alstHSNCode.SelId;

                // Column 40 keeps the discount exactly as typed, and column 41 holds it with '%'
                // and '=' removed and trimmed. For example, "5% " is stored as "5% " and "5".
                string strD = txtDiscper.Text.ToString();
                dataGridView1[40, i].Value = strD.ToString();
                strD = strD.Replace("%", string.Empty);
                strD = strD.Replace("=", string.Empty);
                dataGridView1[41, i].Value = strD.Trim();
                dataGridView1[42, i].Value = txtDiscAmt.Text.ToString();

                dataGridView1[45, i].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, i].Value = txtcgstper.Text.ToString();
                dataGridView1[47, i].Value = txtcgstAmt.Text.ToString();

                dataGridView1[48, i].Value = txtsgstper.Text.ToString();
                dataGridView1[49, i].Value = txtsgstAmt.Text.ToString();

                dataGridView1[50, i].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, i].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, i].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, i].Value = txtNetAmt.Text.ToString();

                // The current cell moves to the written row before the recalculation, so that row
                // is selected afterwards.
                dataGridView1.CurrentCell = dataGridView1[0, i];

                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);


                blnGridChanged = true;

                // Pieces (column 28) and net amount (column 55) are read from the grid's last row
                // after the recalculation. A null cell there throws and leaves Flag and the entry
                // boxes unchanged.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Resets to add mode, so the next click inserts a new row. The '&' in "&Add" makes
                // Alt+A the button's keyboard shortcut.
                Flag = "N";
                btnAdd.Text = "&Add";

                Clear_GridTextBoxes();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                     "()  :   " + Ex.Message +
                     " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }
}

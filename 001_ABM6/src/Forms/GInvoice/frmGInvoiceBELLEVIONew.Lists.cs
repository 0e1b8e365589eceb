/*
 * Partial form code for a sales invoice screen that fills its combo boxes, loads the chosen
 * customer's account settings, and keeps an item grid whose rows come either from a saved invoice
 * or from the entry text boxes. The grid is built once through AmiGridView with a hidden row 0 and
 * trailing summary rows. Item rows, marked "I" in column 10, are inserted just after row 0. IntRow
 * and Flag decide whether an add inserts a new row or overwrites one, and Clear_GridTextBoxes
 * resets IntRow to -1 after each add. blnGridChanged is cleared while code writes cells and set
 * again afterwards. Each method catches its own exceptions, shows the message with the form and
 * method name, and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExpandableGridView;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Item;
using LorraTor;
using ClassLibrary1;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Account;
using ABM6_Reports;
using ABM6_Invoice;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIONew : Form
    {
        /// <summary>
        /// Reads the saved lines of invoice Id and writes one grid row per line, addressing cells
        /// by fixed column index. The layout has to match the one AmiGridView builds in AddColumns
        /// and the one SetAddItemNew writes, so any change to one column index must be made in all
        /// three places.
        /// </summary>
        public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<InvoiceTransaction> olsttrans = new List<InvoiceTransaction>();
                olsttrans = Program.ObjInvoiceDL.Read_TransactionNew_BELLEVIO(Id,0);
                // The flag is cleared while rows are written; only the catch block below sets it
                // back to true.
                blnGridChanged = false;

                for (int i = 0; i < olsttrans.Count; i++)
                {
                    // Index i + 1 keeps the hidden row 0 first, so the third line (i = 2) goes to
                    // row 3 and gets serial number 3 in column 0.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = olsttrans[i].GroupNo;
                    dataGridView1[3, i + 1].Value = olsttrans[i].Desc1__IT_Desc1;
                    dataGridView1[4, i + 1].Value = olsttrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = olsttrans[i].ItemName.ToString();

                    // "I" marks an item row; SetAddItemNew counts rows and looks for duplicates
                    // only among rows carrying this marker.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = olsttrans[i].Remark2__IT_Remark2;
                    dataGridView1[9, i + 1].Value = olsttrans[i].MRP__IT_MRP;
                    dataGridView1[8, i + 1].Value = olsttrans[i].Desc2__IT_Desc2;

                    dataGridView1[13, i + 1].Value = olsttrans[i].PTR__IT_PTR;
                    dataGridView1[14, i + 1].Value = olsttrans[i].Packing__IT_Packing;
                    dataGridView1[15, i + 1].Value = olsttrans[i].PTS__IT_PTS;
                    // Column 16 holds the carton flag that SetAddItemNew writes as "1" or "0", so
                    // a null or empty Extra4 is stored as "0".
                    if (olsttrans[i].Extra4__IT_Extra4 == null || olsttrans[i].Extra4__IT_Extra4 == "")
                    {
                        dataGridView1[16, i + 1].Value = "0";
                    }
                    else
                    {
                        dataGridView1[16, i + 1].Value = olsttrans[i].Extra4__IT_Extra4;
                    } 
                    dataGridView1[17, i + 1].Value = olsttrans[i].CessCalculateOn__IT_CessCalculateOn;

                    dataGridView1[11, i + 1].Value = olsttrans[i].HSNCode;
                    dataGridView1[12, i + 1].Value = olsttrans[i].HSNId__IT_HSNId;

                    dataGridView1[23, i + 1].Value = olsttrans[i].Color__IT_Color;
                    dataGridView1[24, i + 1].Value = olsttrans[i].Remark3__IT_Remark3;

                    dataGridView1[31, i + 1].Value = olsttrans[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = olsttrans[i].FreeQty__IT_FreeQty.ToString();
                    // Quantity, pieces and metres go through a string to double so these cells
                    // hold numbers, while most other amounts are stored as strings.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(olsttrans[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(olsttrans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(olsttrans[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[34, i + 1].Value = olsttrans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = olsttrans[i].Total1__IT_Total1.ToString();
                    dataGridView1[40, i + 1].Value = olsttrans[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = olsttrans[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = olsttrans[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = olsttrans[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = olsttrans[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = olsttrans[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = olsttrans[i].SGSTPer__IT_SGSTPer.ToString();

                    dataGridView1[49, i + 1].Value = olsttrans[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = olsttrans[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = olsttrans[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = olsttrans[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[53, i + 1].Value = olsttrans[i].CessPer__IT_CessPer.ToString();
                    dataGridView1[54, i + 1].Value = olsttrans[i].CessAmt__IT_CessAmt.ToString();
                    dataGridView1[55, i + 1].Value = olsttrans[i].SubTotal__IT_SubTotal.ToString();
                }

           }
           catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnGridChanged = true;
            }
        }
        

        /// <summary>
        /// Accepts digits, backspace (char 8) and a single decimal point, judged by the text
        /// already in the box; with "12." shown, another '.' is marked handled and dropped, while
        /// "12" still accepts it. The TextBox is only read, even though it is passed by ref.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) e.Handled = true;
                    else e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.') e.Handled = true;
                    else e.Handled = false;
                }
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads PrintPreview from the SalesInvoiceNew section of the company INI, defaulting to
        /// "T"; any value other than "T" or "F" leaves the check box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string str1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (str == "T") chkPrintPreview.Checked = true;
                else if (str == "F") chkPrintPreview.Checked = false;

            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rebuilds the rate list combo with a "------" entry of value 0 first, then every account
        /// under the RateListAcc group, and selects that first entry.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();

                List<ABM6_Account.Account> olstAccount = new List<ABM6_Account.Account>();
                olstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(),"","","");
                // Value 0 is what alstcustomerNew_SelIndexChanged matches when a customer has no
                // rate list, so this entry has to stay at index 0.
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (olstAccount.Count > 0)
                {
                    for (int i = 0; i < olstAccount.Count; i++)
                    {

                        cmbratelist.Items.Add(new AmisysItem(olstAccount[i].Name__AM_AccName.ToString(), olstAccount[i].Id__AM_AccId));

                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();

                 
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// On load the form applies the theme, disables the parent MDI window's menu strip and tool
        /// strip, sets HideAllForm to "T" and puts focus on the customer list.
        /// </summary>
        private void frmGInvoiceBELLEVIONew_Load(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                ((ABM_6.MDI.mdi1ABM6)this.MdiParent).Controls["menuStrip"].Enabled = false;
                ((ABM_6.MDI.mdi1ABM6)this.MdiParent).Controls["toolStrip1"].Enabled = false;
                Program.oGlobal.HideAllForm = "T";
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                

            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Places the customer pop-up list 125 and 90 pixels from the gbWork group box origin, and
        /// limits it to the customer group of the second company object.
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
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when a customer is picked and copies that account's settings into the form: credit
        /// days, discount, GST type, transport, cash or credit mode, GST state, TCS settings and
        /// rate list. It ends by re-running the HSN change handler.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The selected id is also stored globally, so code outside this form can see the
                // current customer.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                // TCS is reset to the combo's second entry before the customer's own flag is read
                // further down.
                cmbtcs.Text = cmbtcs.Items[1].ToString();


                txtDisplayName.Text = alstcustomerNew.SelText;
                // Clearing the entry fields also sets IntRow to -1, so the next add inserts a new
                // row.
                Clear_GridTextBoxes();
                // A customer id of zero or less skips every account lookup, but the HSN handler at
                // the end still runs.
                if (alstcustomerNew.SelId > 0)
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId, ref dt,"I");

                    if (dt.Rows.Count > 0)
                    { 
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // Null or empty account values leave these at 0; a credit limit of 0 turns
                        // the credit check off.
                        double DiscPer = 0, dblClosingBal = 0, dblCreditLimit = 0;

                        if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            DiscPer = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());                           
                        }

                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            dblClosingBal = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }

                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            dblCreditLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();
                        // An empty transport id makes int.Parse throw, and the method then ends in
                        // the catch block with the remaining fields unset.
                        alstTransport.SelId = int.Parse(dt.Rows[0]["AD_TransportId"].ToString());
                        alstTransport.SelText = dt.Rows[0]["TransportName"].ToString();
                        if (dt.Rows[0]["AD_CashCredit"].ToString() == "Credit")
                        {
                            cmbCashCredit.Text = "Credit Sale";
                        }
                        else
                        {
                            cmbCashCredit.Text= "Cash Sale";
                        }
                        txtDiscper.Text = DiscPer.ToString();
                        string strgstatecode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                        // With no GST state code, Add and Save are disabled and the method returns
                        // before the credit, TCS and rate list steps and before the HSN handler.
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
                        // Only warns and does not block; e.g. a limit of 100000 with 120000
                        // outstanding shows the message, while 90000 outstanding does not.
                        if (dblCreditLimit > 0)
                        {
                            if (dblClosingBal > dblCreditLimit)
                            {
                                string strmsg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + dblCreditLimit + " " + Environment.NewLine + "Outstanding Amount : " + dblClosingBal + " ";
                                MessageBox.Show(strmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        double salesamt = Convert.ToDouble(dt.Rows[0]["salesamt"].ToString());
                        // A turnover of 5000000 or more shows in red, and the same threshold
                        // drives the TCS prompt below.
                        if (salesamt >= 5000000)
                        {
                            lblCustomerTurnover.ForeColor = Color.Red;
                        }
                        else
                        {
                            lblCustomerTurnover.ForeColor = Color.Blue;
                        }
                        lblCustomerTurnover.Text = salesamt.ToString();

                        // The TCS percentage falls back in order: the customer's AD_TCSPer, then
                        // the TCS account's AD_TCSPer, then the global TcsPer. E.g. 0 on the
                        // customer and 0.1 on the TCS account gives 0.1.
                        if (Program.oGlobal.TcsApply == "T")
                        {
                            TcsPer = Convert.ToDouble(dt.Rows[0]["AD_TCSPer"].ToString());
                            if (TcsPer == 0)
                            {
                                System.Data.DataTable dtTCSAcc = new System.Data.DataTable();
                                Program.ObjAccountDL.ReadAccountNew_AccountDetail_DataTable(Program.oGlobal.TCSAcc, ref dtTCSAcc,"I");
                                if (dtTCSAcc.Rows.Count > 0)
                                {
                                    TcsPer =Convert.ToDouble(dtTCSAcc.Rows[0]["AD_TCSPer"].ToString());
                                }
                            }
                            if (TcsPer == 0)
                            {
                                TcsPer = Program.oGlobal.TcsPer;
                            }

                            if (dt.Rows[0]["AD_TCSFlag"].ToString() == "Y") cmbtcs.Text = "Yes";
                            else cmbtcs.Text = "No";
                            // Only for a new bill whose customer has TCS set to "No" does a
                            // turnover at or above the threshold ask whether to switch TCS to
                            // "Yes".
                            if (cmbtcs.Text == "No" && SaveFlag == "New")
                            {

                                if (salesamt >= 5000000)
                                {
                                    string msg = "Total sales in " + Program.CurrentYear + " : " + salesamt + " " + Environment.NewLine + " Do you want to apply TCS on this bill ? ";
                                    if (MessageBox.Show(msg, "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes) { cmbtcs.Text = "Yes"; }

                                }
                            }
                            // set_tcsper is called once the percentage and the Yes/No choice are
                            // both settled.
                            set_tcsper();
                        }
                        Int32 intRatelistId = 0;
                        // A missing rate list id stays 0, which matches the "------" placeholder
                        // added by fill_comboRateList.
                        if(dt.Rows[0]["AD_RatelistId"]!=null && dt.Rows[0]["AD_RatelistId"].ToString()!="")
                        { intRatelistId= int.Parse(dt.Rows[0]["AD_RatelistId"].ToString()); }


                        // Scans every entry and the last match wins; if nothing matches, the combo
                        // keeps whatever text it had.
                        for (int iR = 0; iR < cmbratelist.Items.Count; iR++)
                        {
                            AmisysItem iteml = new AmisysItem();
                            iteml = (AmisysItem)cmbratelist.Items[iR];
                            if (iteml.Value == intRatelistId)
                            {
                                cmbratelist.Text = iteml.Text;
                            }
                        }



                    }
                }

                alstHSNCode_SelIndexChanged();


            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the item group combo with "--ALL--" (value 0) first, so list item i sits at
        /// combo index i + 1, and preselects the global ItemGroup. When the list is empty, neither
        /// selection runs and the text is left unchanged.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> olstitems = new List<ItemGroup>();
                olstitems = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (olstitems.Count > 0)
                {
                    for (int i = 0; i < olstitems.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(olstitems[i].Name__IM_ItemName.ToString(), olstitems[i].Id__IM_ItemId));
                        // The i + 1 offset skips the "--ALL--" entry; e.g. a matching group at
                        // list index 2 selects combo index 3.
                        if (olstitems[i].Id__IM_ItemId == Program.oGlobal.ItemGroup) { cmbGroup.Text = cmbGroup.Items[i + 1].ToString(); }
                    }
                    if (Program.oGlobal.ItemGroup == 0) { cmbGroup.Text = cmbGroup.Items[0].ToString(); }
                }
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the grid and rebuilds its layout through SetGridViewInvoice_GST under the
        /// "SalesGInvoiceNew" key, then hides row 0. It relies on that helper having created at
        /// least two rows, because the second-to-last row's first cell is replaced with a check box
        /// that starts checked.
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

                // The fixed column indexes and the trailing summary rows used elsewhere in this
                // class come from this layout.
                AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceNew",ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;

                DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chk;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                blnGridChanged = true;
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnGridChanged = true;
            }
        }

        /// <summary>
        /// Checks the entry fields, asks about zero values and duplicate items, then either inserts
        /// a new item row or overwrites row IntRow. After writing the cells it recalculates the
        /// grid totals and clears the entry fields.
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
                if (txtPcs.Text.ToString() == "") { txtPcs.Text = "0"; }
                if (txtRate.Text.ToString() == "") { txtRate.Text = "0"; }

                // A zero or negative value needs a Yes; any other answer returns focus to the
                // field and nothing is added.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    var result = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    { }
                    else
                    {
                        txtPcs.Focus();
                        return;
                    }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    var result = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    { }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                blnGridChanged = false;

                Int32 Row;
                Row = 1;
                string dup;
                dup = "";
                int RowCount = dataGridView1.Rows.Count;
                // The scan stops 34 rows before the end so the trailing rows are skipped; with 40
                // rows it checks rows 0 to 5. The row being edited (IntRow) is left out so an item
                // is not reported as its own duplicate.
                for (int i = 0; i < RowCount - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        // The comparison is done on strings, so it works whether column 4 holds an
                        // int from this method or a string from Fillgv.
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            dup = "T";
                        }
                    }
                }
                if (dup.ToString() == "T")
                {
                    var result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    { }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // A new row goes right after the existing item rows: Row starts at 1 and grows by
                // one per "I" row, so three items in rows 1 to 3 give Row 4. Otherwise row IntRow
                // is overwritten.
                if ((Flag == "N") || (IntRow < 0))
                {
                    for (int i = 0; i <= (dataGridView1.Rows.Count - 1); i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            Row = Row + 1;
                        }
                    }

                    dataGridView1.Rows.Insert(Row, 1);
                }
                else
                {
                    Row = IntRow;
                }
                // The serial number in column 0 is the row index itself.
                dataGridView1[0, Row].Value = Row;
                dataGridView1[1, Row].Value = 0;
                dataGridView1[3, Row].Value = txtBarCode.Text.ToString();

                dataGridView1[4, Row].Value = alstItem.SelId;
                dataGridView1[5, Row].Value = alstItem.SelText;

                dataGridView1[7, Row].Value = txtGodown.Text;
                dataGridView1[8, Row].Value = txtIPacking.Text;
                dataGridView1[9, Row].Value = cmbMRP.Text;


                dataGridView1[10, Row].Value = "I";
                dataGridView1[11, Row].Value = alstHSNCode.SelText;
                dataGridView1[12, Row].Value = alstHSNCode.SelId;
                dataGridView1[13, Row].Value = txtRateNetAmt.Text;

                dataGridView1[14, Row].Value = txtCarton.Text;
                dataGridView1[15, Row].Value = txtCartoonQty.Text;

                dataGridView1[17, Row].Value = txtCessType.Text;
                
               
               
                // Column 16 stores the carton check box as "1" or "0", the same form Fillgv
                // writes.
                if (chkCarton.Checked)
                {
                    dataGridView1[16, Row].Value = "1";
                }
                else
                {
                    dataGridView1[16, Row].Value = "0";
                }

                dataGridView1[23, Row].Value = txtColor.Text;
                dataGridView1[24, Row].Value = txtOffer.Text;

                dataGridView1[28, Row].Value = double.Parse(txtPcs.Text.ToString());


                // Rows added here always get rate type "P".
                dataGridView1[31, Row].Value = "P";

                if (txtfreeqty.Text.Trim() != "") { dataGridView1[32, Row].Value = double.Parse(txtfreeqty.Text.ToString()); }
                else { dataGridView1[32, Row].Value = "0"; }
                dataGridView1[33, Row].Value = double.Parse(txtPcs.Text.ToString());

                dataGridView1[34, Row].Value = double.Parse(txtRate.Text);
                dataGridView1[35, Row].Value = double.Parse(txtTotal1.Text.ToString());
                // Column 40 keeps the discount text as typed, while column 41 gets it with "%" and
                // "=" removed and trimmed, so "5 %" becomes "5".
                string strDiscPer;
                strDiscPer = "";
                strDiscPer = txtDiscper.Text.ToString();
                dataGridView1[40, Row].Value = strDiscPer.ToString();
                strDiscPer = strDiscPer.Replace("%", string.Empty);
                strDiscPer = strDiscPer.Replace("=", string.Empty);
                dataGridView1[41, Row].Value = strDiscPer.Trim();

                dataGridView1[42, Row].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, Row].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, Row].Value = txtcgstper.Text.ToString();
                dataGridView1[47, Row].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, Row].Value = txtsgstper.Text.ToString();
                dataGridView1[49, Row].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, Row].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, Row].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, Row].Value = txtTotalGST.Text.ToString();
                dataGridView1[53, Row].Value = txtCessPer.Text.ToString();
                dataGridView1[54, Row].Value = txtCessAmt.Text.ToString();
                dataGridView1[55, Row].Value = txtNetAmt.Text.ToString();
                blnGridChanged = true;
                // The totals are recalculated over the whole grid; the pieces and net totals are
                // then read from columns 28 and 55 of the last row.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                dataGridView1.CurrentCell = dataGridView1[0, Row];
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Flag and the button text go back to adding mode, and Clear_GridTextBoxes sets
                // IntRow to -1, so the next add inserts a new row.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
                blnGridChanged = true;
           
                txtBarCode.Focus();

            }

            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnGridChanged = true;
            }

        }

        /// <summary>
        /// Calls SetAddItemNew and then moves focus according to AddItemFocus in the INI, default
        /// "Group". "Item" focuses the item list, "Barcode" leaves focus where SetAddItemNew put
        /// it, and any other value focuses the group combo. Focus moves this way even when
        /// SetAddItemNew returned early on a failed check.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                blnGridChanged = false;

                SetAddItemNew();
                string strAddItemFocus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "AddItemFocus", "Group");
                if (strAddItemFocus == "Item")
                {
                    alstItem.Focus();
                }
                else if (strAddItemFocus == "Barcode")
                { }
                else { cmbGroup.Focus(); }

                blnGridChanged = true;
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnGridChanged = true;
            }
        }

        /// <summary>
        /// Resets the item entry fields and sets IntRow to -1, meaning no grid row is being edited.
        /// Carton quantity and pieces end at "1", while the other text fields end empty.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtBarCode.Text = "";
                txtGodown.Text = "";
                cmbMRP.Text = "";
                // Setting DataSource to null removes the MRP list bound for the previous item.
                cmbMRP.DataSource = null;
                txtIPacking.Text = "";
                txtDiscper.Text = "";
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                txtCessPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                txtRateNetAmt.Text = "";
                txtIPacking.Text = "";
                txtGodown.Text = "";
                txtfreeqty.Text = "";
                txtBarCode.Text = "";
                txtCarton.Text = "";
                txtColor.Text = "";
                txtCartoonQty.Text = "1";
                txtPcs.Text = "1";

            }
            catch (Exception E) 
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }
}

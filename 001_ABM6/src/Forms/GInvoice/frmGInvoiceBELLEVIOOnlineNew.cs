/*
 * Drives a sales invoice entry form built around a DataGridView. AddColumns builds the grid layout
 * and must run before Fillgv or SetAddItemNew, which write cells by fixed column index with item
 * rows starting at index 1 below a hidden row 0. Fillgv reloads a saved invoice's lines and, when
 * the invoice carries an order id, fetches the order from a web URL to show ordered, invoiced and
 * balance quantities per item. Picking a customer copies account terms, GST state, credit,
 * turnover and TCS settings into the header controls, and pressing Add copies the entry text boxes
 * into a new or edited grid row. The shared blnGridChanged flag is cleared during programmatic
 * cell writes and set again afterwards, while Flag and IntRow decide whether Add inserts a row or
 * overwrites the one being edited. Each method catches its own exceptions, shows the message and
 * writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using Weldano;
using ABM6_Reference;
using System.Web.Script.Serialization;
using System.Linq;
using Newtonsoft.Json;
using SyncModels;
using ABM_6.MDI;


namespace ABM_6.Forms.GInvoice
{
    using Account = ABM6_Account.Account;
    public partial class frmGInvoiceBELLEVIOOnlineNew : Form
    {
        #region Fill_Grid
        /// <summary>
        /// Loads the lines of invoice Id through Read_TransactionNew_BELLEVIO and inserts one grid
        /// row per line at index i + 1, so the first line lands at row 1 below the hidden row 0.
        /// AddColumns must have built the columns first because cells are addressed by index up to
        /// 55. objI supplies the order id that switches on the order-quantity lookup.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<InvoiceTransaction> lstInvoiceTran = new List<InvoiceTransaction>();
                lstInvoiceTran = Program.ObjInvoiceDL.Read_TransactionNew_BELLEVIO(Id, 0);

                // An empty model is kept when there is no order, and orderdetails is only read
                // inside the matching OrderId > 0 branch below, so invoices without an order never
                // touch it.
                ordermodel orderdata = new ordermodel();
                if (objI.OrderId__IM_OrderId > 0)
                {
                    // Kept in the form-level OrderId field as well as sent in the query string
                    // together with the registration id and company code.
                    OrderId = objI.OrderId__IM_OrderId;
                    var urlgetordernew = Program.oGlobal.WebURL + "ABM6/PHP/v0/order_by_id.php?om_id=" + OrderId + "&username="+Program.oGlobal.RegId+"&clientcode="+Program.oGlobal.CmpCode+"";
                    var result = Program.ObjAccountDL.webGetMethod(urlgetordernew);
                    // Deserializes the response body into ordermodel; a body that isn't matching
                    // JSON throws into the catch before any row is written.
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    orderdata = serializer.Deserialize<ordermodel>(result);
                }

                // Cleared before the cell writes; this method sets it back to true only in the
                // catch, so after a successful load it is still false.
                blnGridChanged = false;
                for (int i = 0; i < lstInvoiceTran.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[2, i + 1].Value = lstInvoiceTran[i].GroupNo;
                    dataGridView1[3, i + 1].Value = lstInvoiceTran[i].Desc1__IT_Desc1;
                    dataGridView1[4, i + 1].Value = lstInvoiceTran[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstInvoiceTran[i].ItemName.ToString();
                    // Column 10 = "I" marks an item row; SetAddItemNew counts and compares only
                    // rows carrying this mark.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = lstInvoiceTran[i].Remark2__IT_Remark2;
                    dataGridView1[9, i + 1].Value = lstInvoiceTran[i].MRP__IT_MRP;
                    dataGridView1[8, i + 1].Value = lstInvoiceTran[i].Desc2__IT_Desc2;
                    dataGridView1[13, i + 1].Value = lstInvoiceTran[i].PTR__IT_PTR;
                    dataGridView1[14, i + 1].Value = lstInvoiceTran[i].Packing__IT_Packing;
                    dataGridView1[15, i + 1].Value = lstInvoiceTran[i].PTS__IT_PTS;
                    // Column 16 comes from Extra4 and holds the "1"/"0" value SetAddItemNew takes
                    // from chkCarton; a null or empty Extra4 shows as "0".
                    if (lstInvoiceTran[i].Extra4__IT_Extra4 == null || lstInvoiceTran[i].Extra4__IT_Extra4 == "")
                    {
                        dataGridView1[16, i + 1].Value = "0";
                    }
                    else
                    {
                        dataGridView1[16, i + 1].Value = lstInvoiceTran[i].Extra4__IT_Extra4;
                    }

                    dataGridView1[17, i + 1].Value = lstInvoiceTran[i].CessCalculateOn__IT_CessCalculateOn;
                    dataGridView1[11, i + 1].Value = lstInvoiceTran[i].HSNCode;
                    dataGridView1[12, i + 1].Value = lstInvoiceTran[i].HSNId__IT_HSNId;
                    dataGridView1[23, i + 1].Value = lstInvoiceTran[i].Color__IT_Color;
                    dataGridView1[24, i + 1].Value = lstInvoiceTran[i].Remark3__IT_Remark3;
                    // new Data added for Online BELLEVIO Invoice
                    double balQty = 0, invQty = 0, orderQty = 0;
                    if (objI.OrderId__IM_OrderId > 0)
                    {
                        // Takes the first order line for this item whose ot_openingorder is "1",
                        // comparing item ids as strings; with no match orderQty stays 0.
                        var orderdetatails = orderdata.orderdetails.Where(x => x.ot_openingorder == "1" && x.ot_itemid == lstInvoiceTran[i].ItemId__IT_ItemId.ToString()).FirstOrDefault();
                        // GetInvoiceQty receives this line's order id, item id and its own line
                        // id.
                        invQty = Program.ObjInvoiceDL.GetInvoiceQty(lstInvoiceTran[i].OrderId__IT_OrderId.ToString(), lstInvoiceTran[i].ItemId__IT_ItemId.ToString(),lstInvoiceTran[i].Id__IT_Id);
                        orderQty = orderdetatails != null ? Convert.ToDouble(orderdetatails.ot_qty.ToString()) : 0;
                        // Balance is ordered minus invoiced, e.g. order 10 and invoiced 4 give 6,
                        // and it goes negative when more was invoiced than ordered. Without an
                        // order all three columns 25, 26 and 27 get 0.
                        balQty = orderQty - invQty;
                    }
                    dataGridView1[25, i + 1].Value = orderQty;
                    dataGridView1[26, i + 1].Value = invQty;
                    dataGridView1[27, i + 1].Value = balQty;

                    // new Data added for Online BELLEVIO Invoice

                    dataGridView1[31, i + 1].Value = lstInvoiceTran[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = lstInvoiceTran[i].FreeQty__IT_FreeQty.ToString();
                    // Stored as doubles, unlike most neighbouring columns; a reloaded line takes
                    // InvQty for column 33 and Pcs for column 28, while SetAddItemNew writes
                    // txtPcs into both.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstInvoiceTran[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstInvoiceTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstInvoiceTran[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[34, i + 1].Value = lstInvoiceTran[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstInvoiceTran[i].Total1__IT_Total1.ToString();
                    dataGridView1[40, i + 1].Value = lstInvoiceTran[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = lstInvoiceTran[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = lstInvoiceTran[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = lstInvoiceTran[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = lstInvoiceTran[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = lstInvoiceTran[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = lstInvoiceTran[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = lstInvoiceTran[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = lstInvoiceTran[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = lstInvoiceTran[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = lstInvoiceTran[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[53, i + 1].Value = lstInvoiceTran[i].CessPer__IT_CessPer.ToString();
                    dataGridView1[54, i + 1].Value = lstInvoiceTran[i].CessAmt__IT_CessAmt.ToString();
                    dataGridView1[55, i + 1].Value = lstInvoiceTran[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception ex)
            {
                // Message format is "Err ~ form ~ method() : message Source : source"; the flag is
                // set back so it isn't left false after a failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnGridChanged = true;
            }
        }
        #endregion
        /// <summary>
        /// Filters keystrokes for a numeric text box. Digits (codes 48 to 57) and backspace (8)
        /// always pass, a decimal point passes only while the text has none yet, and anything else
        /// is swallowed through Handled, e.g. with "12.5" already typed a second '.' is rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 08) // 08=BackSpac
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 08 || e.KeyChar == '.') // 08=BackSpase,.
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #region Print_CheckBox
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the SalesInvoiceNew/PrintPreview entry of the company INI file, defaulting
                // to "T"; values other than "T" or "F" leave the check box as it was.
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string DesignVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        /// <summary>
        /// Rebuilds the rate-list combo with a "------" entry of value 0 first, then each account
        /// of the RateListAcc group as name/id pairs. alstcustomerNew_SelIndexChanged later matches
        /// a customer's AD_RatelistId against these values, so this has to be filled before a
        /// customer is picked.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> lstClosing = new List<Account>();
                lstClosing = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));

                if (lstClosing.Count > 0)
                {
                    for (int i = 0; i < lstClosing.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(lstClosing[i].Name__AM_AccName.ToString(), lstClosing[i].Id__AM_AccId));
                    }
                }
                // The "------" entry is selected by text; a customer whose rate-list id is 0 also
                // lands on it.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the theme, disables the MDI parent's menuStrip and toolStrip1, sets the global
        /// HideAllForm flag to "T" and focuses the customer list. The cast needs the MDI parent to
        /// be an mdi1ABM6, otherwise the exception goes to the catch.
        /// </summary>
        private void frmGInvoiceTLRNOnlineNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                ((mdi1ABM6)this.MdiParent).Controls["menuStrip"].Enabled = false;
                ((mdi1ABM6)this.MdiParent).Controls["toolStrip1"].Enabled = false;
                Program.oGlobal.HideAllForm = "T";
                this.alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Positions the customer pick list relative to gbWork (125 right, 90 down) and limits it
        /// to the customer group of MyCmp2 before it is shown.
        /// </summary>
        private void alstcustomerNew_ShowList() // Party Name Select
        {
            try
            {
                alstcustomerNew.X_Axis = this.gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = this.gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when a customer is picked and fills the header from that customer's account row,
        /// then refreshes the HSN selection.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged() //Party Selection Index Change (Event)
        {
            try
            {
                // Published globally first, so it is set even when the account read below fails or
                // returns no row.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                // Resets TCS to the combo's second entry up front; the TCS block below overwrites
                // it only when TcsApply is "T".
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                txtDisplayName.Text = alstcustomerNew.SelText;
                // Clears the item entry boxes so no half-entered item stays behind when the
                // customer changes.
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dt_a = new DataTable();
                    // The code below reads AD_* columns plus AB_Closing, TransportName and
                    // salesamt from the first row of this table; with no row nothing in the header
                    // changes.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId, ref dt_a, "I");
                    if (dt_a.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dt_a.Rows[0]["AD_CreditDays"].ToString();
                        if (dt_a.Rows[0]["AD_CreditDays"] != null && dt_a.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dt_a.Rows[0]["AD_CreditDays"].ToString();
                        }
                        double dblDisc = 0;
                        double dblAAmt = 0;
                        double dblCLmt = 0;
                        // Empty values leave the amount at 0; a non-numeric value throws and ends
                        // in the catch.
                        if (dt_a.Rows[0]["AD_Discount"] != null && dt_a.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            dblDisc = Convert.ToDouble(dt_a.Rows[0]["AD_Discount"].ToString());
                        }
                        if (dt_a.Rows[0]["AB_Closing"] != null && dt_a.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            dblAAmt = Convert.ToDouble(dt_a.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dt_a.Rows[0]["AD_CreditLimit"] != null && dt_a.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            dblCLmt = Convert.ToDouble(dt_a.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        cmbRegisterd.Text = dt_a.Rows[0]["AD_GSTType"].ToString();
                        // int.Parse throws on an empty AD_TransportId, which ends the method in
                        // the catch and skips everything after it, including the HSN refresh.
                        alstTransport.SelId = int.Parse(dt_a.Rows[0]["AD_TransportId"].ToString());
                        alstTransport.SelText = dt_a.Rows[0]["TransportName"].ToString();
                        // Any AD_CashCredit value other than "Credit" maps to "Cash Sale".
                        if (dt_a.Rows[0]["AD_CashCredit"].ToString() == "Credit")
                        {
                            cmbCashCredit.Text = "Credit Sale";
                        }
                        else
                        {
                            cmbCashCredit.Text = "Cash Sale";
                        }
                        txtDiscper.Text = dblDisc.ToString();
                        string State_temp = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dt_a.Rows[0]["AD_GStateCode"].ToString();
                        // Without a GST state code Add and Save are disabled and the method
                        // returns before the credit, TCS, rate-list and HSN steps; picking a
                        // customer that has a state code enables both buttons again.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            this.alstcustomerNew.Focus();
                            return;
                        }
                        btnAdd.Enabled = true; btnSave.Enabled = true;
                        // The credit check runs only when a limit above 0 is set, and it only
                        // warns, e.g. a limit of 100000 with 120000 outstanding shows the message
                        // but leaves Add and Save enabled.
                        if (dblCLmt > 0)
                        {
                            if (dblAAmt > dblCLmt)
                            {
                                string grigText = "Credit Limit exceeds...!!!" + System.Environment.NewLine
                                                + "Credit Limit : " + dblCLmt + " " + System.Environment.NewLine
                                                + "Outstanding Amount : " + dblAAmt + " ";
                                MessageBox.Show(grigText, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        // salesamt must hold a number because it is converted without the empty
                        // check used for the fields above.
                        double dblSalesamt = Convert.ToDouble(dt_a.Rows[0]["salesamt"].ToString());
                        // A turnover of 5,000,000 or more is shown in red and anything below in
                        // blue; the same threshold triggers the TCS prompt further down.
                        if (dblSalesamt >= 5000000)
                        {
                            lblCustomerTurnover.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            lblCustomerTurnover.ForeColor = System.Drawing.Color.Blue;
                        }
                        lblCustomerTurnover.Text = dblSalesamt.ToString();
                        if (Program.oGlobal.TcsApply == "T")
                        {
                            // The TCS percentage falls back in order: the customer's AD_TCSPer,
                            // then the AD_TCSPer of the TCSAcc account, then the global TcsPer,
                            // each tried only while the previous gave 0, e.g. customer 0 and TCS
                            // account 0.1 give 0.1.
                            TcsPer = Convert.ToDouble(dt_a.Rows[0]["AD_TCSPer"].ToString());
                            if (TcsPer == 0)
                            {
                                DataTable dtt = new DataTable();
                                Program.ObjAccountDL.ReadAccountNew_AccountDetail_DataTable(Program.oGlobal.TCSAcc, ref dtt, "I");
                                if (dtt.Rows.Count > 0)
                                {
                                    TcsPer = Convert.ToDouble(dtt.Rows[0]["AD_TCSPer"].ToString());
                                }
                            }
                            if (TcsPer == 0)
                            {
                                TcsPer = Program.oGlobal.TcsPer;
                            }
                            if (dt_a.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                            {
                                cmbtcs.Text = "Yes";
                            }
                            else
                            {
                                cmbtcs.Text = "No";
                            }
                            // Only for a new bill (SaveFlag "New") with TCS off: a customer at or
                            // above 5,000,000 turnover can have TCS switched on from the prompt,
                            // and answering No keeps "No".
                            if (cmbtcs.Text == "No" && SaveFlag == "New")
                            {
                                if (dblSalesamt >= 5000000)
                                {
                                    string grigText = "Total sales in " + Program.CurrentYear + " : " + dblSalesamt + " " + System.Environment.NewLine
                                                    + " Do you want to apply TCS on this bill ? ";
                                    DialogResult result = MessageBox.Show(grigText, "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                                    if (result == DialogResult.Yes)
                                    {
                                        cmbtcs.Text = "Yes";
                                    }
                                }
                            }
                            // set_tcsper runs after cmbtcs has its final value for this customer.
                            set_tcsper();
                        }
                        // Selects the rate list whose value equals AD_RatelistId; an empty id
                        // becomes 0 and matches "------", and an id with no match leaves the combo
                        // text unchanged.
                        int lnRateListId = 0; if (dt_a.Rows[0]["AD_RatelistId"] != null && dt_a.Rows[0]["AD_RatelistId"].ToString() != "") { lnRateListId = int.Parse(dt_a.Rows[0]["AD_RatelistId"].ToString()); }
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            AmisysItem _item = new AmisysItem();
                            _item = (AmisysItem)cmbratelist.Items[i];
                            if (_item.Value == lnRateListId) { cmbratelist.Text = _item.Text; }
                        }
                    }
                }

                // Reached for every pick that doesn't stop at the missing state code, including
                // SelId 0.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Buttons/ALL
        /// <summary>
        /// Fills the item-group combo with "--ALL--" (value 0) followed by every group, and
        /// preselects the group equal to the global ItemGroup. Because "--ALL--" sits at index 0,
        /// group i lands at combo index i + 1, which is why the match selects Items[i + 1].
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstComboGrp = new List<ItemGroup>();
                lstComboGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (lstComboGrp.Count > 0)
                {
                    for (int i = 0; i < lstComboGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(lstComboGrp[i].Name__IM_ItemName.ToString(), lstComboGrp[i].Id__IM_ItemId));
                        if (lstComboGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // An ItemGroup of 0 selects "--ALL--"; a nonzero ItemGroup with no matching
                    // group leaves the text unchanged, and an empty group list skips selection
                    // entirely.
                    if (Program.oGlobal.ItemGroup == 0)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the grid and rebuilds it through SetGridViewInvoice_GST with the
        /// "SalesGInvoiceOnlineNew" layout; it must run before any method here that writes cells by
        /// column index.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceOnlineNew", ref dataGridView1);
                // Row 0 is hidden, which is why Fillgv and SetAddItemNew place item rows from
                // index 1.
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                // Puts a checked check box into the first cell of the second-to-last row. This and
                // the line above need the layout to produce at least two rows, otherwise the
                // indexer throws into the catch.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chk;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnGridChanged = true;
            }
        }
        #endregion
        #region set Additem
        /// <summary>
        /// Copies the entry boxes into the grid as one item row, then calls
        /// InvoiceGridCalculate_GST and resets the entry area. With Flag "N" the row is inserted
        /// after the existing item rows; otherwise it is written over row IntRow.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {

                // SelId 0 means no item is picked, so nothing is written.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.alstItem.Focus();
                    return;
                }
                // Empty Pcs or Rate become "0" so the conversions below don't fail on blanks, and
                // they then trigger the zero-value confirmations; answering No returns focus to
                // that box without adding a row.
                if (txtPcs.Text.ToString() == "") { txtPcs.Text = "0"; }
                if (txtRate.Text.ToString() == "") { txtRate.Text = "0"; }

                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes) { }
                    else { txtPcs.Focus(); return; }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes) { }
                    else { txtRate.Focus(); return; }
                }

                blnGridChanged = false;


                int IntTemp = 1;
                string ATempItem = "";
                int gridR = dataGridView1.Rows.Count;
                // Duplicate check: looks for another item row (column 10 "I") holding the same
                // item id in column 4, skipping IntRow so an edited row doesn't match itself; the
                // scan stops 34 rows before the end of the grid.
                for (int p1 = 0; p1 < gridR - 34; p1++)
                {
                    if (dataGridView1[10, p1].Value.ToString() == "I" && p1 != IntRow)
                    {
                        if (dataGridView1[4, p1].Value.ToString() == alstItem.SelId.ToString())
                        {
                            ATempItem = "T";
                        }
                    }
                }
                if (ATempItem.ToString() == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes) { }
                    else { alstItem.Focus(); return; }
                }

                // For a new row the insert index is 1 plus the number of "I" rows, e.g. items at
                // rows 1 to 3 give IntTemp 4, so with item rows kept contiguous from index 1 the
                // new row follows them; in edit mode no row is inserted.
                if (Flag == "N")
                {
                    for (int j = 0; j <= dataGridView1.Rows.Count - 1; j++)
                    {
                        if (dataGridView1[10, j].Value.ToString() == "I")
                        {
                            IntTemp = IntTemp + 1;
                        }
                    }
                    this.dataGridView1.Rows.Insert(IntTemp, 1);
                }
                else
                {
                    IntTemp = IntRow;
                }

                // Columns follow the same layout Fillgv fills, so both methods must stay in step
                // when a column index changes.
                dataGridView1[0, IntTemp].Value = IntTemp;
                dataGridView1[3, IntTemp].Value = txtBarCode.Text.ToString();
                dataGridView1[4, IntTemp].Value = alstItem.SelId;
                dataGridView1[5, IntTemp].Value = alstItem.SelText;
                dataGridView1[7, IntTemp].Value = txtGodown.Text;
                dataGridView1[8, IntTemp].Value = txtIPacking.Text;
                dataGridView1[9, IntTemp].Value = cmbMRP.Text;
                dataGridView1[10, IntTemp].Value = "I";
                dataGridView1[11, IntTemp].Value = alstHSNCode.SelText;
                dataGridView1[12, IntTemp].Value = alstHSNCode.SelId;
                dataGridView1[13, IntTemp].Value = txtRateNetAmt.Text;
                //--new Data Added For Online BELLEVIO Invoice
                dataGridView1[14, IntTemp].Value = txtCarton.Text;
                dataGridView1[15, IntTemp].Value = txtCartoonQty.Text;
                dataGridView1[17, IntTemp].Value = txtCessType.Text;

                dataGridView1[18, IntTemp].Value = txtStock.Text;
                // Column 16 gets "1" when chkCarton is ticked and "0" otherwise; Fillgv restores
                // it from Extra4.
                if (chkCarton.Checked)
                {
                    dataGridView1[16, IntTemp].Value = "1";
                }
                else
                {
                    dataGridView1[16, IntTemp].Value = "0";
                }
                dataGridView1[23, IntTemp].Value = txtColor.Text;
                dataGridView1[24, IntTemp].Value = txtOffer.Text;
                dataGridView1[28, IntTemp].Value = double.Parse(txtPcs.Text.ToString());

                // The rate type is always "P" for rows added here, while Fillgv shows the stored
                // RateType.
                dataGridView1[31, IntTemp].Value = "P";
                // An empty free quantity is written as the string "0", while a typed one is stored
                // as a double.
                if (txtfreeqty.Text.Trim() != "") { dataGridView1[32, IntTemp].Value = double.Parse(txtfreeqty.Text.ToString()); } else { dataGridView1[32, IntTemp].Value = "0"; }
                dataGridView1[33, IntTemp].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, IntTemp].Value = double.Parse(txtRate.Text);
                dataGridView1[35, IntTemp].Value = double.Parse(txtTotal1.Text.ToString());
                // Column 40 keeps the discount text as typed, and column 41 gets the same text
                // with "%" and "=" removed and trimmed, e.g. "10 %" becomes "10".
                string Perc = txtDiscper.Text.ToString();
                dataGridView1[40, IntTemp].Value = Perc.ToString();
                Perc = Perc.Replace("%", string.Empty);
                Perc = Perc.Replace("=", string.Empty);
                dataGridView1[41, IntTemp].Value = Perc.Trim();
                dataGridView1[42, IntTemp].Value = txtDiscAmt.Text.ToString();

                dataGridView1[45, IntTemp].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, IntTemp].Value = txtcgstper.Text.ToString();
                dataGridView1[47, IntTemp].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, IntTemp].Value = txtsgstper.Text.ToString();
                dataGridView1[49, IntTemp].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, IntTemp].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, IntTemp].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, IntTemp].Value = txtTotalGST.Text.ToString();
                dataGridView1[53, IntTemp].Value = txtCessPer.Text.ToString();
                dataGridView1[54, IntTemp].Value = txtCessAmt.Text.ToString();
                dataGridView1[55, IntTemp].Value = txtNetAmt.Text.ToString();
                blnGridChanged = true;
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                dataGridView1.CurrentCell = dataGridView1[0, IntTemp];
                // Both labels are read from the grid's last row after InvoiceGridCalculate_GST has
                // run: column 28 into txtP and column 55 into txtTotal.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Back to add mode; the '&' in the caption makes Alt+A the button's access key.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();

                blnGridChanged = true;

                txtBarCode.Focus();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any parse failure above, such as a non-numeric Pcs, Rate, Total1 or free
                // quantity, lands here after the flag was cleared, so it is set back to true.
                blnGridChanged = true;
            }
        }
        #endregion
        #region Add Button Click
        /// <summary>
        /// Clears blnGridChanged, calls SetAddItemNew, then moves focus according to the
        /// SalesGInvoiceNew/AddItemFocus INI entry and sets the flag again.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                blnGridChanged = false;

                SetAddItemNew(); // Main Function
                // "Group" or any unknown value focuses cmbGroup, "Item" focuses alstItem, and
                // "Barcode" leaves focus where SetAddItemNew put it. This runs whether or not a
                // row was added, so it also replaces the focus set by an early return.
                string adTxt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "AddItemFocus", "Group");
                if (adTxt == "Group")
                    cmbGroup.Focus();
                else if (adTxt == "Item")
                    alstItem.Focus();
                else if (adTxt == "Barcode")
                { }
                else
                    cmbGroup.Focus();

                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnGridChanged = true;
            }
        }
        #endregion
    }
}

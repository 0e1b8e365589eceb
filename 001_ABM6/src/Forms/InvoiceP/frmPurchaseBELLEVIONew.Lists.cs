/*
 * Event handlers and helpers for a purchase-invoice form that control grid cell editing, open
 * keyword pick lists, load item rates and tax percentages, and cascade the tax, invoice-type,
 * purchase-account and tax-account combo boxes. The combos form a chain: filling the tax-type
 * combo selects an item, its handler refills the invoice types, that handler refills the purchase
 * accounts, and that handler fills the invoice number and the first tax combo, which in turn fills
 * the second. Rate and quantity boxes feed Calculate and Set_Total, which write line totals into
 * txtTotal1. Each handler catches every exception itself, shows it in a message box and writes it
 * to the exception log, so a failure in one step leaves the form open with whatever the earlier
 * steps already wrote.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using System.Reflection;
using ABM_6.MDI;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Account;
using MySql.Data.MySqlClient;
using Excel = Microsoft.Office.Interop.Excel;
using Font = System.Drawing.Font;

namespace ABM_6.Forms.InvoiceP
{
    using Account = ABM6_Account.Account;
    public partial class frmPurchaseBELLEVIONew : Form
    {
        /// <summary>
        /// Decides on every cell entry whether the grid may be edited, based on the column and on
        /// the marker in column 10 of the row. Example: entering column 12 of a row whose column 10
        /// holds "I" makes the grid editable and colours that cell's selection sea green and the
        /// row's other rate cells pink. Entering the same column on a row with any other marker
        /// leaves the grid read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int RCount = dataGridView1.Rows.Count;
                int InCell = e.ColumnIndex;
                int InRow = e.RowIndex;
                // The grid is locked first, so each branch below only has to unlock it; any path
                // that falls through leaves the cell read-only.
                dataGridView1.ReadOnly = true;
                if (InCell == 34)
                {
                    // The last row is checked before column 10 is read, so the trailing row never
                    // becomes editable in column 34.
                    if (InRow == RCount - 1)
                    {
                        dataGridView1.ReadOnly = true;
                        return;
                    }
                    else if(dataGridView1[10,InRow].Value.ToString() == "I")
                    {
                    }
                    else
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                }
                else if (InCell == 9 || InCell == 11 || InCell == 12 || InCell == 16 || InCell == 19 || InCell == 21 )
                {
                    // The six columns in this branch can only be edited on rows marked "I". On all
                    // other rows they keep the read-only state set above.
                    if (dataGridView1[10, InRow].Value.ToString() == "I")
                    {
                        // All six cells are reset to pink before the current one is set to sea
                        // green, so only the cell just entered stands out. Without the reset, the
                        // green would remain on the previously visited cell.
                        dataGridView1[9, InRow].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[11, InRow].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[12, InRow].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[16, InRow].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[19, InRow].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[21, InRow].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[InCell, InRow].Style.SelectionBackColor = Color.LightSeaGreen;
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region txt npl validation start
        /// <summary>
        /// Opens the shared pick-list dialog over the transport keywords (group 12) whenever a key
        /// goes down in the transport box, and writes the chosen text back into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                // The current text is kept so it can be restored when the dialog returns an empty
                // selection.
                string KeyName = txtTransport.Text.ToString();
                AmisysItem CmbItem = new AmisysItem();
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z, so typing a letter starts the
                // list filtered by that letter. For example, pressing T passes "T" as the initial
                // input. Other keys open the list unfiltered.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<Keyword> MyGropuKeywords = new List<Keyword>();
                MyGropuKeywords = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> myItems = new List<AmisysItem>();
                // Each keyword becomes a list item holding its text and its group number.
                for (int i = 0; i < MyGropuKeywords.Count; i++)
                {
                    myItems.Add(new AmisysItem(MyGropuKeywords[i].KeyValue__Z_KeyValue, MyGropuKeywords[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = myItems;
                // The dialog is placed at a fixed offset from the work group box, 15 pixels lower
                // than the delivery list opened by txtDeliveryAt_KeyDown.
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 15;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // Tells the dialog whether it was opened with Enter, so it can act on that key
                // rather than treat it as a search keystroke.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen or cancelled.
                frm.ShowDialog();
                CmbItem = frm.SelItem;
                txtTransport.Text = CmbItem.Text;
                // Moves focus to the next control once the choice is made.
                SendKeys.Send("{TAB}");
                // If the selection came back empty, the text typed before the dialog opened is put
                // back, so cancelling does not wipe the box.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = KeyName.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Loads rate, barcode, godown, MRP, packing and tax percentages for the newly selected
        /// item. The INI setting ItemRateType (default "1") chooses whose special rate is looked
        /// up: "5" uses no party, "2" uses the selected customer and "4" uses the selected agent.
        /// In those three cases a positive CRate takes priority over the item's IM_PRate1. Type "1"
        /// and any other value always use IM_PRate1.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {

            try
            {
               
                // A selection id of zero or less skips all lookups, but focus still moves to the
                // MRP box below.
                if (alstItem.SelId > 0)
                {
                    DataTable Dt = new DataTable();
                        // MRP is cleared first, so it stays empty when the lookup returns no rows.
                        txtMrp.Text = "";
                            string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew",
                           "ItemRateType", "1");  long CustId = 0;
                            if (ItemRateType == "5")
                            {
                                Dt = Program.ObjItemDL.ReadItemInvoice_dt(CustId, (long)alstItem.SelId);
                                // Each of these loops reads only row 0. The box therefore gets the
                                // first row's value when the table has rows and keeps its old text
                                // when the table is empty.
                                for (int i = 0; i < Dt.Rows.Count; i++)
                                {
                                    // CRate is parsed with double.Parse, so a non-numeric value
                                    // throws and is caught below before any other field is filled.
                                    if (double.Parse(Dt.Rows[0]["CRate"].ToString()) > 0)
                                    {
                                        // Writing txtRateNetAmt raises its TextChanged handler,
                                        // which runs Calculate with the new rate.
                                        txtRateNetAmt.Text = Dt.Rows[0]["CRate"].ToString();
                                    }
                                    else
                                    {
                                        txtRateNetAmt.Text = Dt.Rows[0]["IM_PRate1"].ToString();
                                    }
                                }
                            }
                            else if (ItemRateType == "2")
                            {
                                CustId = alstCustomer.SelId;
                                Dt = Program.ObjItemDL.ReadItemInvoice_dt(CustId, (long)alstItem.SelId);
                                for (int i = 0; i < Dt.Rows.Count; i++)
                                {
                                    if (double.Parse(Dt.Rows[0]["CRate"].ToString()) > 0)
                                    {
                                        txtRateNetAmt.Text = Dt.Rows[0]["CRate"].ToString();
                                    }
                                    else
                                    {
                                        txtRateNetAmt.Text = Dt.Rows[0]["IM_PRate1"].ToString();
                                    }
                                }
                            }
                            else if (ItemRateType == "4")
                            {
                                CustId = alstAgent.SelId;
                                Dt = Program.ObjItemDL.ReadItemInvoice_dt(CustId, (long)alstItem.SelId);
                                for (int i = 0; i < Dt.Rows.Count; i++)
                                {
                                    if (double.Parse(Dt.Rows[0]["CRate"].ToString()) > 0)
                                    {
                                        txtRateNetAmt.Text = Dt.Rows[0]["CRate"].ToString();
                                    }
                                    else
                                    {
                                        txtRateNetAmt.Text = Dt.Rows[0]["IM_PRate1"].ToString();
                                    }
                                }
                            }
                            else if (ItemRateType == "1")
                            {
                                Dt = Program.ObjItemDL.ReadItemInvoice_dt(CustId, (long)alstItem.SelId);
                                for (int i = 0; i < Dt.Rows.Count; i++)
                                {
                                    txtRateNetAmt.Text = Dt.Rows[0]["IM_PRate1"].ToString();
                                }
                            }
                            else
                            {
                                Dt = Program.ObjItemDL.ReadItemInvoice_dt(CustId, (long)alstItem.SelId);
                                for (int i = 0; i < Dt.Rows.Count; i++)
                                {
                                    txtRateNetAmt.Text = Dt.Rows[0]["IM_PRate1"].ToString();


                                }
                            }

                        // As with the rate loops, only the first row is copied. The VAT and
                        // additional-tax percentages written here are the inputs Calculate reads
                        // next time it runs.
                        for (int i = 0; i < Dt.Rows.Count; i++)
                        {
                            txtBarCode.Text =Dt.Rows[0]["IM_Extra5"].ToString();
                            txtGodown.Text = Dt.Rows[0]["Godown"].ToString();
                            txtMrp.Text = Dt.Rows[0]["IM_Remark1"].ToString();
                            txtIPacking.Text = Dt.Rows[0]["IM_Packing"].ToString();
                            txtVatPer.Text = Dt.Rows[0]["IM_Vat"].ToString();
                            txtAddTaxper.Text = Dt.Rows[0]["IM_AddTax"].ToString(); 
                        }
                    
                }

                txtMrp.Focus();

            }
           
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region form Activated function
        /// <summary>
        /// Set on the first activation so the setup in the Activated handler runs only once per
        /// form instance.
        /// </summary>
        private bool blnActivatedInit = false;
        /// <summary>
        /// Runs the one-time setup on the first activation, in a fixed order: theme, user rights,
        /// cancel button, grid columns, cleared controls, then initial focus and styling of the
        /// total boxes.
        /// </summary>
        private void frmPurchaseBELLEVIONew_Activated(object sender, EventArgs e)
        {
            try
            {

                // The start entry is written on every activation, before the guard. The end entry
                // is only reached on the first one.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivatedInit) return;
                blnActivatedInit = true;
                AmiTheme2016.ApplyTheme(this);
                // User rights are applied after the theme and before the controls are cleared and
                // refocused.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                
                this.CancelButton = btnCancel;

                // This runs on the first activation only, so switching back to the form keeps
                // whatever was entered.
                AddColumns();
                Clear_Controls();
                // The INI flag is only consulted when the form is not in "New" mode. With "T", the
                // customer list is disabled and focus goes to the LR number, so an existing
                // entry's customer cannot be changed.
                string CustmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                "PurchaseInvoiceNew", "custmoreFlag", "F");


               
                
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                        if (CustmoreFlag == "T")
                    {
                        alstCustomer.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstCustomer.Enabled = true;
                        alstCustomer.Focus();
                    }
                }
                // The two total boxes are made editable and given a maroon bold Calibri 10 font,
                // with the total right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true; txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // Runs last, after the controls have been cleared and styled.
                Fill_PrintPreview_CheckBox();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }


        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Handles a new purchase-account selection. It reads the account's detail, takes
        /// ContactPerson1 as the invoice prefix, fetches the next invoice number for that prefix
        /// and its formatted form, then refills the first tax combo. The account's tax type id
        /// comes from the item's Value2 and the tax percentage from Value3, both stored by
        /// fill_comboSales.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int CustId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail objaccdtls = new AccountDetail();
                objaccdtls = ObjPurchaseDL.Read(CustId);
                txtPrefix.Text = objaccdtls.ContactPerson1__AD_CtPerson1;
                string Pre = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(Pre));
                // The fetched number is parsed back from the text box, so a non-numeric result
                // throws and the catch below stops the refill.
                int InvNumber = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNumber);
                long TaxTypeId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value2.ToString());
                double Vainper = ((AmisysItem)cmbsales.SelectedItem).Value3;

                string VatType;
                // Only the exact tax-type text "VAT" gives the type code "I"; every other tax type
                // passes "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    VatType = "I";
                }
                else
                {
                    VatType = "-";
                }
                Fill_CmbTax1(TaxTypeId, Vainper, VatType);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the pick-list dialog over the delivery-at keywords (group 11) on any key down and
        /// copies the chosen text into the box. Unlike the transport handler, it does not signal
        /// Enter, does not move focus and does not restore the previous text when the selection is
        /// empty.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem CmbItem = new AmisysItem();
                frmList frm = new frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                // Letter keys A to Z (values 65 to 90) seed the list's filter with that letter.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<Keyword> MyGropuKeywords = new List<Keyword>();
                MyGropuKeywords = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> myItems = new List<AmisysItem>();
                for (int i = 0; i < MyGropuKeywords.Count; i++)
                {
                    myItems.Add(new AmisysItem(MyGropuKeywords[i].KeyValue__Z_KeyValue, MyGropuKeywords[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = myItems;
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 40;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                CmbItem = frm.SelItem;
                txtDeliveryAt.Text = CmbItem.Text;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        #region Cmb Pcs Mtr Key Press

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion
        #region Description function
        public void Set_Total()
        {
            try
            {
                double PcsVal = 0;
                double Rate = 0;
                double Total = 0;
                if (txtPcs.Text != "")
                    PcsVal = Convert.ToDouble(txtPcs.Text.ToString());
                if (txtRateNetAmt.Text != "")
                    Rate = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                Total = PcsVal * Rate;
                Total = Math.Round(Total, 2);
                txtTotal1.Text = Total.ToString();
                Set_GrandTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        #endregion

        #region All Fields key Press
        /// <summary>
        /// Every edit of the piece count recomputes the line total and the grand total through
        /// Set_Total.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Set_Total();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Copies the invoice date into the challan and LR dates. Any later change to the invoice
        /// date overwrites dates set separately in those two pickers.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only key characters 48 to 57 (the digits 0 to 9) and 8 (backspace) reach the invoice
        /// number box; every other typed character is swallowed by setting Handled.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Attaches the right key filter to the grid's editing control each time a cell starts
        /// editing.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell Cell = dataGridView1.CurrentCell;
                int RCount = dataGridView1.Rows.Count;
                int InCell = Cell.ColumnIndex;
                int InRow = Cell.RowIndex;
                // The editing control can be reused between cells, so all three filters are
                // detached first. This stops handlers from piling up or carrying over from a
                // previous column. Detaching a handler that was never attached has no effect.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForRCPT);
                // This filter applies when the cell is in column 34, is on the last row, or is on
                // a row not marked "I". Column 3 then accepts any key and column 34 gets the
                // invoice digit filter.
                if (InCell == 34 || InRow == RCount - 1 || dataGridView1[10, InRow].Value.ToString() != "I")
                {
                    if (InCell == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (InCell == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
                // These numeric columns get the receipt digit filter whatever the row's marker is,
                // so a column-34 or column-3 cell never receives it.
                if (InCell == 9 || InCell == 11 || InCell == 12 || InCell == 16 || InCell == 18 || InCell == 21)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForRCPT);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        // Key press check for numbers.
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allows only the digits 0 to 9 (characters 48 to 57) and backspace (character 8).
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //***********************************taxes type********************************

        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType objtxt = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> lsttxt = new List<ABM6_Account.Defination.TaxType>();
                lsttxt = objtxt.ReadAllTaxType();
                int NewFocusIndex = 0;
                if (lsttxt.Count > 0)
                {
                    for (int i = 0; i < lsttxt.Count; i++)
                    {
                        if (lsttxt[i].Id__Z_Id == 2)
                        {
                            NewFocusIndex = i;
                        }
                        cmbtaxtype.Items.Add(new AmisysItem(lsttxt[i].TaxType__z_taxtype.ToString(), lsttxt[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        // Setting Text to an item's text selects that item, which raises
                        // cmbtaxtype_SelectedIndexChanged and starts the cascade into the invoice
                        // types. When the list is empty nothing is selected and the cascade does
                        // not start.
                        cmbtaxtype.Text = cmbtaxtype.Items[NewFocusIndex].ToString();
                    }
                }
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //**********************************Invvoice type**********************************

        public void Fill_CmbInvType()
        {
            try
            {
                // Needs a selected tax type. With none, the cast or parse fails and the catch
                // reports it, leaving the invoice types cleared.
                int TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ABM6_Account.Defination.InvoiceType objinv = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> lstinv = new List<ABM6_Account.Defination.InvoiceType>();
                cmbInvType.Items.Clear();
                lstinv = objinv.Read(TaxTypeId);
                if (lstinv.Count > 0)
                {
                    for (int i = 0; i < lstinv.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(lstinv[i].InvType__Z_InvType.ToString(), lstinv[i].Id__Z_Id));
                    }
               
                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       

        /// <summary>
        /// Each tax-type change refills the invoice types, which cascades down to the accounts and
        /// tax combos.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the selected tax-type id and invoice-type id to fill_comboSales; both combos must
        /// have a selection or the catch reports the failure.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int SalesId1 = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int SalesId2 = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(SalesId1, SalesId2);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the purchase-account combo with accounts from the global purchase group that match
        /// the given tax type and invoice type, then selects the first. Each item stores the
        /// account id as Value, its tax type id as Value2 and its tax percentage as Value3;
        /// cmbsales_SelectedIndexChanged reads these back. With no matches, a single "---" item
        /// with id 0 is added so a selection still exists.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbsales.Items.Clear();
                List<Account> lstSales = new List<Account>();

                lstSales = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);
                    
                if (lstSales.Count > 0)
                {
                    for (int i = 0; i < lstSales.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(lstSales[i].Name__AM_AccName.ToString(), lstSales[i].Id__AM_AccId, "0", lstSales[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", lstSales[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                }
                else
                {
                    cmbsales.Items.Add(new AmisysItem("---", 0));
                }
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the first tax combo with tax accounts for the given tax type, percentage and type
        /// code. It preselects the entry whose id equals the selected purchase account's id, or the
        /// first entry otherwise. With no matches, a "---" item with id 0 is added and selected.
        /// Either way, the selection raises cmbTax1_SelectedIndexChanged, which fills the second
        /// tax combo.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                // The purchase account's id is only used to pick which tax entry starts selected.
                int Id = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                long TaxId = Convert.ToInt64(Id.ToString());
                int NewFocusIndex = 0;

                List<Account> lstTax1 = new List<Account>();
                lstTax1 = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                if (lstTax1.Count > 0)
                {
                    for (int i = 0; i < lstTax1.Count; i++)
                    {
                        if (TaxId == lstTax1[i].Id__AM_AccId)
                        {
                            NewFocusIndex = i;
                        }
                        cmbTax1.Items.Add(new AmisysItem(lstTax1[i].Name__AM_AccName.ToString(), lstTax1[i].Id__AM_AccId, "0", lstTax1[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if (cmbTax1.Items.Count > 0)
                    {
                        cmbTax1.Text = cmbTax1.Items[NewFocusIndex].ToString();
                    }
                }
                else
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                    cmbTax1.Text = cmbTax1.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the second tax combo, but only when TaxTypeId is positive and the tax-type combo
        /// reads "VAT". In those cases it lists the fetched accounts and preselects the one
        /// matching the purchase account's id, or the first. Otherwise it shows only the "---"
        /// placeholder with id 0. When the VAT list comes back empty, the combo is left with no
        /// items and no selection.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int Id = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                long TaxId = Convert.ToInt64(Id.ToString());
                int NewFocusIndex = 0;

                List<Account> lstTax2 = new List<Account>();
                // The list is fetched before the checks below, so it is read even when the
                // placeholder is shown instead.
                lstTax2 = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (TaxTypeId > 0)
                {
                    if (cmbtaxtype.Text == "VAT")
                    {
                        if (lstTax2.Count > 0)
                        {
                            for (int i = 0; i < lstTax2.Count; i++)
                            {
                                if (TaxId == lstTax2[i].Id__AM_AccId)
                                {
                                    NewFocusIndex = i;
                                }
                                cmbTax2.Items.Add(new AmisysItem(lstTax2[i].Name__AM_AccName.ToString(), lstTax2[i].Id__AM_AccId, "", lstTax2[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                        if (cmbTax2.Items.Count > 0)
                        {
                            cmbTax2.Text = cmbTax2.Items[NewFocusIndex].ToString();
                        }
                    }
                    else
                    {
                        cmbTax2.Items.Add(new AmisysItem("---", 0));
                        cmbTax2.Text = cmbTax2.Items[0].ToString();
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                    cmbTax2.Text = cmbTax2.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the selected first-tax account's id on as the tax type id for the second combo,
        /// always with type code "I". The "---" placeholder gives 0, which makes Fill_CmbTax2 show
        /// only its placeholder.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxTypeId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string VatType = "I";
                Fill_CmbTax2(TaxTypeId, VatType);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the globally shared customer, item, supplier and agent selections. It then
        /// replaces the program's stored form instance with a fresh one, so the next time this
        /// purchase form opens it starts from new state with its first-activation setup pending.
        /// </summary>
        private void frmPurchaseBELLEVIONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseNew = new frmPurchaseBELLEVIONew();
        }
        /// <summary>
        /// Every rate edit, including a rate written by the item lookup, recomputes the net rate
        /// and line total.
        /// </summary>
        private void txtRateNetAmt_TextChanged(object sender, EventArgs e)
        {
            Calculate();
        }

        /// <summary>
        /// Treats txtRateNetAmt as a rate that already includes VAT and additional tax, and works
        /// back to the rate before tax. It computes NetRate = Rate / (1 + VAT% / 100 + AddTax% /
        /// 100), shows it rounded in txtRate and writes NetRate times pieces, rounded, to
        /// txtTotal1. For example, a rate of 118 with 12% VAT and 6% additional tax gives a divisor
        /// of 1.18 and a net rate of 100, so 2 pieces total 200. Empty boxes and a lone "." count
        /// as 0. The RoundOff setting read at the start is not used by any of the steps that
        /// follow.
        /// </summary>
        public void Calculate()
        {
            try
            {
                string Round = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "RoundOff", "F");
                double VatPer = 0; double AddLTax = 0; double Rate = 0;  double PQty = 0; double Vat = 0; double AddTax = 0;
                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        Rate = 0;
                    }
                    else
                    {
                        Rate = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }
                }
                if (txtPcs.Text != "")
                {
                    if (txtPcs.Text == ".")
                    {
                        PQty = 0;
                    }
                    else
                    {
                        PQty = Convert.ToDouble(txtPcs.Text.ToString());
                    }
                }
                // A zero or empty piece count is replaced by "1". This raises txtPcs_TextChanged,
                // which runs Set_Total before this method continues. PQty keeps the value read
                // above, so the total written at the end uses that earlier value.
                if(PQty == 0)
                {
                    txtPcs.Text = "1";
                }
                if (txtVatPer.Text != "")
                {
                    if (txtVatPer.Text == ".")
                    {
                        VatPer = 0;
                    }
                    else
                    {
                        VatPer = Convert.ToDouble(txtVatPer.Text.ToString());
                    }
                }
                if (txtAddTaxper.Text != "")
                {
                    if (txtAddTaxper.Text == ".")
                    {
                        AddLTax = 0;
                    }
                    else
                    {
                        AddLTax = Convert.ToDouble(txtAddTaxper.Text.ToString());
                    }
                }
                Vat = VatPer / 100;
                AddTax = AddLTax / 100;
                double Percentt = Vat + AddTax + 1;
                double NetRate = Rate / Percentt;
                // For a rate of 0 or less, the two tax boxes keep their previous text. For a
                // positive rate, they receive the rounded fractions, so 12% VAT is written as
                // 0.12.
                if (Rate > 0)
                {
                    txtVatAmt.Text = Math.Round(Vat, 2).ToString();
                    txtAddTaxAmt.Text = Math.Round(AddTax, 2).ToString();
                }
                txtRate.Text = Math.Round(NetRate, 2).ToString();
                // This overwrites any total that Set_Total wrote into txtTotal1 during this call.
                txtTotal1.Text = Math.Round((NetRate * PQty), 2).ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

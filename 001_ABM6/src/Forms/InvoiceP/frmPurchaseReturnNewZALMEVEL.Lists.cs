/*
 * These are the event handlers and combo-filling routines of the purchase return form, and they
 * keep its header fields, two grids and chained combo boxes in step. Picking a tax type refills
 * the invoice-type combo, which refills the account combo. The account choice sets the prefix and
 * invoice number and refills the first tax combo, which refills the second, and each tax combo
 * writes its account into fixed rows near the end of dataGridView1. Choosing a supplier loads
 * pending references into DataGridView2, where column 11 of rows 1 and 2 mirrors the invoice total
 * and the last row holds the summed received amount. The shared blnGridChanged flag gates
 * recalculation so that bulk cell writes can skip it, and most handlers catch exceptions, show the
 * message and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Item;


namespace ABM_6.Forms.InvoiceP
{
    using Account = ABM6_Account.Account;
    public partial class frmPurchaseReturnNewZALMEVEL : Form
    {
        /// <summary>
        /// Keeps the allocation grid in step with the invoice total. When the received amount
        /// already exceeds the new total, each pending row marked "P" that has an amount in column
        /// 11 is reset to 0 and unticked while blnGridChanged is off, so these writes do not each
        /// trigger a recalculation. Example: a total of 500 against a received amount of 800 clears
        /// every allocation, and rows 1 and 2 then show 500.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblinvamt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dblinvamt = Convert.ToDouble(txtTotal.Text.ToString());
                }

                double dblrecamt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    dblrecamt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                if (dblrecamt > dblinvamt)
                {
                    if (dblrecamt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            blnGridChanged = false;
                            // The loop stops before the last row because that row holds the summed
                            // total and is not a reference row.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "P")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }

                            blnGridChanged = true;
                            // These writes happen after the flag is back on, so CellValueChanged
                            // recalculates the grid and refreshes txtRecAmt from the last row.
                            DataGridView2[11, 1].Value = dblinvamt.ToString();
                            DataGridView2[11, 2].Value = dblinvamt.ToString();
                        }
                    }
                }
                else
                {
                    // When the received amount does not exceed the total, only the two header
                    // amounts are refreshed and existing allocations are kept.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblinvamt.ToString();
                        DataGridView2[11, 2].Value = dblinvamt.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                // The message joins the form name, the current method name taken by reflection,
                // the exception message and its source with "~" separators; it is shown to the
                // user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when an account is picked. It reads the account detail, uses its first contact
        /// person field as the invoice prefix, and asks the data layer for the next invoice number
        /// for the prefix and suffix pair and its formatted invoice number. It then refills the
        /// first tax combo from the selected item's Value2 and Value3, passed as the TaxTypeId and
        /// Per arguments.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // int.Parse limits the id to the int range even though the result is held in a
                // long.
                long pAccId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail oAccountdetail = new AccountDetail();

                oAccountdetail = ObjPurchaseDL.Read(pAccId);
                txtPrefix.Text = oAccountdetail.ContactPerson1__AD_CtPerson1;

                string pPrefix = txtPrefix.Text;
                string pSufix = txtSuffix.Text;

                // The suffix is whatever txtSuffix holds at this moment. The returned number goes
                // through the text box and is parsed back to int for GetInvoiceNumber.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(pPrefix, pSufix));
                int pInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(pInvNo);

                string pVatType;
                int pAccId1 = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value2.ToString());
                double pPerAmt = ((Weldano.AmisysItem)cmbsales.SelectedItem).Value3;

                // Only a tax type whose text is exactly "VAT" uses vat type "I"; any other text
                // uses "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    pVatType = "I";
                }
                else
                {
                    pVatType = "-";
                }

                Fill_CmbTax1(pAccId1, pPerAmt, pVatType);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the box opens a modal pick list of keyword entries from group 11,
        /// placed relative to gbWork. After the list closes, the text of the chosen item replaces
        /// the box's content.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem oitem;
                ABM_6.MDI.frmList m_list = new MDI.frmList();
                m_list.strKeyCode = "DeliveryAt";
                m_list.Text = "Delivery At";
                m_list.intKeyNo = 11;

                // Key values 65 to 90 are the letter keys A to Z, and such a letter becomes the
                // list's starting input text. Other keys open the list with no input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    m_list.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> List_Group1 = new List<Keyword>();
                List_Group1 = Program.ObjKeywordDL.FillList(11);

                List<Weldano.AmisysItem> lst_items = new List<Weldano.AmisysItem>();

                for (int i = 0; i < List_Group1.Count; i++)
                {
                    // Each keyword becomes an item whose text is its key value and whose value is
                    // its group number.
                    lst_items.Add(new Weldano.AmisysItem(List_Group1[i].KeyValue__Z_KeyValue, List_Group1[i].GrpNo__Z_GrpNo));
                }

                m_list.Myitems = lst_items;

                m_list.X_Axis = gbWork.Location.X + 620;
                m_list.Y_Axis = gbWork.Location.Y + 100;
                m_list.W_Width = 300;
                m_list.H_Height = 350;
                m_list.ShowDialog();

                oitem = m_list.SelItem;
                txtDeliveryAt.Text = oitem.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtBaleNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void label19_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Recalculation runs only while blnGridChanged is true, so code that writes many cells can
        /// turn the flag off to avoid repeated passes. After RcptPymtGridCalculate updates the
        /// grid, column 11 of the last row is copied into txtRecAmt.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);

                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes the whole grid read-only or editable depending on the cell being entered. Rows 0,
        /// 1 and 2 and the last row are always locked, and in other rows only the columns from 11
        /// up to the second-to-last column are editable. Example: with 25 columns, entering column
        /// 11 of row 4 unlocks the grid, while entering column 10 or column 24 locks it.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = DataGridView2.CurrentCell;

                int nRow = DataGridView2.Rows.Count;
                int nColumn = oCell.ColumnIndex;
                int nRowIndex = oCell.RowIndex;

                if ((nRowIndex == 0) || (nRowIndex == 1) || (nRowIndex == 2) || (nRowIndex == (nRow - 1)))
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }

                if ((nColumn <= 10) || (nColumn == (DataGridView2.Columns.Count - 1)))
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    DataGridView2.ReadOnly = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// When a supplier with a positive id is chosen, this reads the account to fill the agent,
        /// transport and city fields. It then rebuilds DataGridView2 through Set_DataGridView and
        /// inserts one pink row for each pending reference. In every case the invoice total is
        /// afterwards written to column 11 of rows 1 and 2.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                string pAccount = alstCustomer.SelText;
                long nAccountId = alstCustomer.SelId;

                if (nAccountId > 0)
                {
                    Account oAccount = new Account();
                    oAccount = Program.ObjAccountDL.ReadAccountNew(nAccountId);

                    // The agent id is parsed to int, so a value outside that range throws and is
                    // reported by the catch.
                    alstAgent.SelId = int.Parse(oAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = oAccount.AccDetails.AgentName1;

                    txtTransport.Text = oAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = oAccount.AccDetails.City__AD_City;
                    
                    List<ABM6_reference.referenceM> List_Location = new List<ABM6_reference.referenceM>();

                    ABM6_reference.referenceM objrefm = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    // Pending references for this supplier are read with "P" as the second
                    // argument. The rows inserted below are marked "P" in column 0, and
                    // txtTotal_TextChanged uses that mark to find them.
                    List_Location = objrefm.Read_Pending_references_RCPTPYMT_New_July_18(alstCustomer.SelId,"P","","");

                    int CountRef = List_Location.Count;

                    Set_DataGridView();

                    for (int i = 0; i < CountRef; i++)
                    {
                        // The insert position is re-read on each pass. Inserting at Count - 1
                        // keeps the total row last and places the references in list order.
                        int row = DataGridView2.Rows.Count - 1;

                        DataGridView2.Rows.Insert(row, 1);

                        DataGridView2[0, row].Value = "P";

                        // A new checkbox cell replaces the cell in column 1 so that CellClick can
                        // tick and untick the row.
                        DataGridViewCheckBoxCell chkbxCell = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[row].Cells[1] = chkbxCell;
                        DataGridView2[1, row].Value = false;

                        DataGridView2[2, row].Value = List_Location[i].Id__R_Id;
                        DataGridView2[3, row].Value = List_Location[i].Type__R_Type;
                        DataGridView2[4, row].Value = List_Location[i].No__R_No;
                        // Columns 5 and 7 are left blank. Column 6 gets the reference date, and
                        // columns 8, 9 and 10 get the reference amount, the amount received so far
                        // and the amount still pending.
                        DataGridView2[5, row].Value = "";
                        DataGridView2[6, row].Value = List_Location[i].Date__R_Date;
                        DataGridView2[7, row].Value = "";
                        DataGridView2[8, row].Value = List_Location[i].Amount__R_Amt;
                        DataGridView2[9, row].Value = List_Location[i].TotalAmountRcvd;
                        DataGridView2[10, row].Value = List_Location[i].AmountPending;

                        DataGridView2.Rows[row].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }


                double dblinvamt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dblinvamt = Convert.ToDouble(txtTotal.Text.ToString());
                }
                                
                // This runs even when no supplier was loaded, so the header amounts always follow
                // txtTotal.
                if(DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = dblinvamt.ToString();
                    DataGridView2[11, 2].Value = dblinvamt.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the supplier list before it is shown. It places the list relative to gbWork and
        /// limits it to the supplier group of the current company.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = (gbWork.Location.X) + 125;
                alstCustomer.Y_Axis = (gbWork.Location.Y) + 110;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// The editing control is reused from cell to cell, so both key filters are detached first
        /// and at most one is attached again. Without the detach, handlers would pile up on the
        /// control and run several times per key.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int nRow = dataGridView1.Rows.Count;
                int nColumn = oCell.ColumnIndex;
                int nRowIndex = oCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // Column 34 always gets the invoice digit filter. Column 3 gets AllowAll only on
                // the last row or in a row whose column 10 is not "I", and every other cell is
                // left with no filter.
                if ((nColumn == 34) || ((nRow - 1) == nRowIndex) || (dataGridView1[10, nRowIndex].Value.ToString() != "I"))
                {
                    if (nColumn == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (nColumn == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggles the tick in column 1 of a reference row, meaning a row below row 2 and above the
        /// total row, and sets that row's allocation in column 11. A tick assigns the smaller of
        /// row 2's amount and the row's balance from column 20, and an untick assigns 0. Example:
        /// with 300 in row 2, a balance of 450 allocates 300 and a balance of 120 allocates 120.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string blnYN = "F";

                if ((e.RowIndex > 2) && ((DataGridView2.Rows.Count - 1) != e.RowIndex))
                {
                    if (e.ColumnIndex == 1)
                    {
                        // The flag is turned on so that the column 11 writes below trigger
                        // CellValueChanged and a recalculation.
                        blnGridChanged = true;

                        double dblrecAmt = 0;
                        double dblInvAmt = 0;
                        double dblbalAmt = 0;
                        double dblTotRcvAmt = 0;

                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            dblrecAmt = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }

                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            dblInvAmt = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            dblbalAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            dblTotRcvAmt = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // When more than row 1's amount is already allocated, the row is cleared
                        // with recalculation off. CellValueChanged is then called directly once,
                        // so the totals are recomputed a single time.
                        if (dblTotRcvAmt > dblrecAmt)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }

                        // The tick value may be stored as "0" or "1" text or as a boolean, and
                        // each form is checked so that an unticked cell becomes ticked and a
                        // ticked one becomes unticked.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // With nothing in row 2 there is nothing to allocate, so the method
                            // exits and the tick stays off.
                            if (dblInvAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            blnYN = "T";
                        }
                        else if ((DataGridView2[1, e.RowIndex].Value.ToString() != "1") && !Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                        {
                            // Same guard for a tick stored as a boolean false.
                            if (dblInvAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            blnYN = "T";
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                blnYN = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                blnYN = "F";
                            }
                        }

                        // The tick flag chosen above decides between allocating the capped amount
                        // and releasing the allocation.
                        if (blnYN == "T")
                        {
                            if (dblInvAmt >= dblbalAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = dblbalAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = dblInvAmt.ToString();
                            }
                        }
                        else
                        {
                            // Unticking releases the row's allocation, and the column 11 write
                            // triggers a recalculation because the flag is on.
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Meter quantity is pieces times cut. Empty boxes are first set to "0", and that
        /// assignment raises the box's TextChanged event again. Example: 12 pieces with a cut of
        /// 2.5 give 30.
        /// </summary>
        private void txtCut_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtCut.Text == "")
                {
                    txtCut.Text = "0";
                }

                double dblPcs = Convert.ToDouble(txtPcs.Text);
                double dblCut = Convert.ToDouble(txtCut.Text);

                txtMeterQty.Text = (dblPcs * dblCut).ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Performs the same calculation as txtCut_TextChanged, so editing either box refreshes
        /// txtMeterQty.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtCut.Text == "")
                {
                    txtCut.Text = "0";
                }

                double dblPcs = Convert.ToDouble(txtPcs.Text);
                double dblCut = Convert.ToDouble(txtCut.Text);

                txtMeterQty.Text = (dblPcs * dblCut).ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key filtering is handed to KeyPressValidation, with the box passed by reference.
        /// </summary>
        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtCut, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads every tax type of the current company into cmbtaxtype as name and id items and
        /// shows the first. An empty list leaves the combo cleared.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                TaxType oTaxType = new TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();

                List<TaxType> List_Location = new List<TaxType>();
                List_Location = oTaxType.ReadAllTaxType();

                if (List_Location.Count > 0)
                {
                    for (int i = 0; i < List_Location.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new Weldano.AmisysItem(List_Location[i].TaxType__z_taxtype.ToString(), List_Location[i].Id__Z_Id));
                    }

                    if (cmbtaxtype.Items.Count > 0)
                    {
                        // Setting Text to the first item selects it, which starts the chain into
                        // the invoice-type combo through cmbtaxtype_SelectedIndexChanged.
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Needs an item selected in cmbtaxtype, because its Value is parsed as the tax type id.
        /// The invoice types read for that id replace the combo's contents, and the first is shown.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                InvoiceType oInvoiceType = new InvoiceType(Program.MyCmp2);
                List<InvoiceType> List_Location = new List<InvoiceType>();

                cmbInvType.Items.Clear();

                List_Location = oInvoiceType.Read(TaxTypeId);
                if (List_Location.Count > 0)
                {
                    for (int i = 0; i < List_Location.Count; i++)
                    {
                        cmbInvType.Items.Add(new Weldano.AmisysItem(List_Location[i].InvType__Z_InvType.ToString(), List_Location[i].Id__Z_Id));
                    }

                    if (cmbInvType.Items.Count > 0)
                    {
                        // Selecting the first invoice type continues the chain into
                        // fill_comboSales through cmbInvType_SelectedIndexChanged.
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Each change of tax type rebuilds the invoice-type list and everything that
                // depends on it.
                Fill_CmbInvType();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both ids are parsed as int, so each combo must have a selected item when this
                // runs.
                int pType1 = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int pType2 = int.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());

                fill_comboSales(pType1, pType2);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists purchase-group accounts that match the tax type and invoice type ids. Under
        /// "TaxFree" only the account equal to Program.oGlobal.PurchaseReturnedAcc is kept;
        /// otherwise all of them are listed. Each item carries the account name, id, tax type id
        /// and tax rate, which cmbsales_SelectedIndexChanged reads back.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbsales.Items.Clear();
                List<Account> List_Location = new List<Account>();

                List_Location = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);

                if (List_Location.Count > 0)
                {
                    for (int i = 0; i < List_Location.Count; i++)
                    {
                        if (cmbtaxtype.Text == "TaxFree")
                        {
                            if (List_Location[i].Id__AM_AccId == Program.oGlobal.PurchaseReturnedAcc)
                                cmbsales.Items.Add(new Weldano.AmisysItem(List_Location[i].Name__AM_AccName.ToString(), List_Location[i].Id__AM_AccId, "0", List_Location[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0",List_Location[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                        else
                            cmbsales.Items.Add(new Weldano.AmisysItem(List_Location[i].Name__AM_AccName.ToString(), List_Location[i].Id__AM_AccId, "0", List_Location[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0",List_Location[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                }

                // Picking the first account triggers cmbsales_SelectedIndexChanged. When no
                // account is listed, the first tax combo is emptied and, under TaxFree, a warning
                // asks for the purchase return account variable to be set.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                    cmbTax1.Items.Clear();

                    if (cmbtaxtype.Text == "TaxFree")
                    {
                        MessageBox.Show("Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists tax accounts for the given tax type, rate and vat type, and preselects the one
        /// whose id equals the selected cmbsales account. If none matches, the first item is shown.
        /// An empty result adds a single "---" item with id 0, so the combo still has something to
        /// select.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                long pAccId = 0;
                // The selected account's id is parsed to int and then widened to long for the
                // comparison below.
                int pAccount = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                pAccId = System.Convert.ToInt64(pAccount.ToString());

                int dIndex = 0;
                List<Account> List_Location = new List<Account>();

                List_Location = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                if (List_Location.Count > 0)
                {
                    for (int i = 0; i < List_Location.Count; i++)
                    {
                        // If several entries match, the last one wins because dIndex is
                        // overwritten.
                        if (pAccId == List_Location[i].Id__AM_AccId)
                        {
                            dIndex = i;
                        }
                        cmbTax1.Items.Add(new Weldano.AmisysItem(List_Location[i].Name__AM_AccName.ToString(), List_Location[i].Id__AM_AccId, "0", List_Location[i].AccDetails.TaxPer__AD_TaxPer));
                    }

                    if (cmbTax1.Items.Count > 0)
                    {
                        cmbTax1.Text = cmbTax1.Items[dIndex].ToString();
                    }

                }
                else
                {
                    cmbTax1.Items.Add(new Weldano.AmisysItem("---", 0L));
                    cmbTax1.Text = cmbTax1.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the second tax combo with real accounts only when the tax type id is positive and
        /// cmbtaxtype reads "VAT"; otherwise it adds a single "---" placeholder with id 0.
        /// Preselection works as in Fill_CmbTax1. Under VAT with an empty list, the combo is left
        /// empty.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                long pAccId = 0;
                int pAccount = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                pAccId = System.Convert.ToInt64(pAccount.ToString());

                int dIndex = 0;
                List<Account> List_Location = new List<Account>();

                List_Location = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);

                if (TaxTypeId > 0)
                {
                    if (cmbtaxtype.Text == "VAT")
                    {
                        if (List_Location.Count > 0)
                        {
                            for (int i = 0; i < List_Location.Count; i++)
                            {
                                if (pAccId == List_Location[i].Id__AM_AccId)
                                {
                                    dIndex = i;
                                }
                                cmbTax2.Items.Add(new Weldano.AmisysItem(List_Location[i].Name__AM_AccName.ToString(), List_Location[i].Id__AM_AccId, "", List_Location[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }

                        if (cmbTax2.Items.Count > 0)
                        {
                            cmbTax2.Text = cmbTax2.Items[dIndex].ToString();
                        }
                    }
                    else
                    {
                        cmbTax2.Items.Add(new Weldano.AmisysItem("---", 0L));
                        cmbTax2.Text = cmbTax2.Items[0].ToString();
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new Weldano.AmisysItem("---", 0L));
                    cmbTax2.Text = cmbTax2.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// The selected tax account's Value is passed to Fill_CmbTax2 as the tax type id, always
        /// with vat type "I".
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int pTaxType = int.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString());

                string pvat = "I";
                Fill_CmbTax2(pTaxType, pvat);
                
                if (cmbTax1.Text != null)
                {
                    // Row Count - 14 of dataGridView1 holds the first tax line and row Count - 13
                    // the second. Because both are counted from the grid's end, changing the
                    // number of rows below them changes which rows are written. Column 3 gets the
                    // account name and column 34 gets the item's Value2.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
               
                if (cmbTax2.Text != null)
                {
                    // Writes the second tax account into the row just below the first tax line,
                    // using the same columns.
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only the digits 0 to 9 (codes 48 to 57) and Backspace (code 8), and every
            // other key is swallowed.
            if ((e.KeyChar >= (char)(48) && e.KeyChar <= (char)(57)) || e.KeyChar == (char)(8))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // Changing the main date copies it into dtpChallanDate and dtpLrDate.
            dtpChallanDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
        }

        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key filtering is handed to KeyPressValidation, as for txtCut.
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseReturnNewZALMEVEL_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the globally shared selected customer, item, supplier and agent ids so that
            // other screens do not see this form's choices.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // The global form reference is replaced with a new instance, so the next opening
            // starts from a fresh form instead of this closed one.
            Program.frmZPurchaseReturnNew = new ABM_6.Forms.InvoiceP.frmPurchaseReturnNewZALMEVEL();
        }
    }
}

/*
 * Manages the invoice form's line-item grid: it adds or rewrites item rows from the editor
 * controls, decides which grid cells can be edited, keeps the piece and total boxes in step with
 * the grid's last row, and loads a stored direct invoice with its transaction lines. AddItem
 * routes by SaveFlag and Flag: in add mode SetAddItem inserts a new row after the existing item
 * rows, and in edit mode the row at Introw is overwritten and the form goes back to add mode. Item
 * rows carry "I" in column 10 and start at row index 1, both when added and when loaded.
 * Fill_ControlsWithDataForDirectInvoice sets the order combo to the "----" placeholder when the
 * invoice has no order, and that is the only state in which SetAddItem lets items be added. Every
 * method catches its exceptions, shows the message and logs it, so a failure stops a step partway
 * and keeps the grid cells already written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using Weldano;
using ObbeNix;
using ABM6_Challan;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Voucher;
using IxveRix;
using ABM6_Reference;
using ABM6_Reference.Defination;
using Newtonsoft.Json;
using System.Net.Mail;
using ABM6_Invoice.Defination;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioNew : Form
    {
        #region Methods

        /// <summary>
        /// Writes the editor controls into the grid. An empty item text stops with a message.
        /// Nothing happens unless SaveFlag is "New" or "Edit"; then Flag "N" inserts a new row
        /// through SetAddItem, and Flag "E" overwrites the row at Introw in place.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("please enter Item...");
                    return;
                }
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItem();
                    }

                    else if (Flag == "E")
                    {
                        ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                        // Introw must be a valid row index. Column 0 is rewritten with that index,
                        // matching what SetAddItem writes, while cells not set below, such as the
                        // serial in column 6, keep their values.
                        int i = Introw;

                        dataGridView1[0, i].Value = i;
                        // Column 1 takes GvId here, while SetAddItem writes the customer id into
                        // the same column.
                        dataGridView1[1, i].Value = GvId;
                        dataGridView1[2, i].Value = alstItem.SelGroupId;
                        dataGridView1[3, i].Value = alstItem.SelGroup;
                        dataGridView1[4, i].Value = alstItem.SelId; dataGridView1[5, i].Value = alstItem.SelText;
                        dataGridView1[16, i].Value = txtItemRemarks.Text;
                        dataGridView1[10, i].Value = "I";
                        dataGridView1[11, i].Value = alstHSNCode.SelText;
                        dataGridView1[12, i].Value = alstHSNCode.SelId;
                        dataGridView1[27, i].Value = txtPackingPer.Text;
                        dataGridView1[28, i].Value = txtPcs.Text;
                        dataGridView1[31, i].Value = "P";
                        // double.Parse throws on empty or non-numeric rate or total text, and the
                        // catch block reports it after the cells above are already written.
                        dataGridView1[34, i].Value = double.Parse(txtRate.Text);
                        dataGridView1[35, i].Value = double.Parse(txtTotal1.Text.ToString());
                       
                            // Column 40 keeps the discount text as typed, and column 41 gets it
                            // with every "%" and "=" removed and then trimmed, e.g. " 5 %" becomes
                            // "5".
                            string p = txtDiscper.Text.ToString();
                            dataGridView1[40, i].Value = p.ToString();
                            p = p.Replace("%", string.Empty);
                            p = p.Replace("=", string.Empty);
                            dataGridView1[41, i].Value = p.Trim();
                        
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
                        // Column 56 is cleared when column 15 is empty or lacks a "T"; when column
                        // 15 contains "T", the stored flag is kept. dataGridView1_CellEnter uses
                        // the same "T" test to lock column 36.
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            string test = "";
                            test = dataGridView1[15, i].Value.ToString();
                            if (!test.Contains("T"))
                            {
                                dataGridView1[56, i].Value = false;//stock
                            }
                        }
                        else
                        {
                            dataGridView1[56, i].Value = false;//stock
                        }

                        // The summary boxes read columns 28 and 55 of the grid's last row, which
                        // must be non-null or ToString throws.
                        txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                        txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                        // Setting Flag back to "N" makes the next AddItem call insert a new row
                        // again, and the caption and the re-enabled item and group selectors show
                        // add mode.
                        Flag = "N";
                        btnAdd.Text = "&Add";
                        alstItem.Enabled = true;
                        cmbGroup.Enabled = true;
                    }
                }

                
            }
            catch (Exception Ex)
            {
                // The error text joins the form name, the running method's name, the exception
                // message and its source; it is shown and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Inserts a new item row built from the editor controls. Adding is refused whenever the
        /// order combo shows anything but "----", whatever the gate pass combo shows, so the
        /// selected order and gate pass ids below are read only when no order is chosen.
        /// </summary>
        public void SetAddItem()
        {
            try
            {
                #region order and gatepass selected
                if (cmbOANo.Text != "----")
                {
                    if (cmbGpNo.Text != "----")
                    {
                        # region can't add item
                        MessageBox.Show("You Can Not Add This Item ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        #endregion
                        return;
                    }
                    #region can't add item
                    MessageBox.Show("You Can Not Add This Item ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    #endregion
                    return;
                }

                #endregion
                #region  order and gatepass cmb not selected

                // The casts assume the selected items are AmisysItem. A null selection throws,
                // and the catch block reports it.
                SelectedOrderId = ((AmisysItem)cmbOANo.SelectedItem).Value;
                SelectedGPId = ((AmisysItem)cmbGpNo.SelectedItem).Value;
                #region add item code
                // n starts at 1 and grows by one per item row, so the new row lands right after
                // the existing item rows, e.g. with item rows at indexes 1 and 2, n becomes 3.
                int n = 1;
                // DuplicateFlag becomes "T" when any item row already has the selected item id in
                // column 4. The scan reads columns 10 and 4 of every row, so a null in either
                // throws and the catch block reports it.
                string DuplicateFlag = "";
                // LastSrNo is the row count before the insert, which after one row is inserted is
                // the index of the last row.
                int LastSrNo = dataGridView1.Rows.Count;

                //-----------checking for duplicacy item---------------
                for (int x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    if (dataGridView1[10, x].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, x].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DuplicateFlag = "T";
                        }
                    }
                }


                if (DuplicateFlag == "T")
                {
                    // Answering No returns focus to the item selector without adding; Yes, or no
                    // duplicate at all, goes on to the insert.
                    DialogResult Dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Dr == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {

                        n++;
                    }



                }

                // Rows.Insert needs n to be no greater than the row count; rows after the item
                // rows shift down by one.
                dataGridView1.Rows.Insert(n, 1);
                dataGridView1[0, n].Value = n;
                // Column 1 holds the customer id on rows added here.
                dataGridView1[1, n].Value = alstCustomer.SelId;

                dataGridView1[2, n].Value = alstItem.SelGroupId;
                dataGridView1[3, n].Value = alstItem.SelGroup;
                dataGridView1[4, n].Value = alstItem.SelId;
                dataGridView1[5, n].Value = alstItem.SelText;
                int count;

                // Column 6 gets its serial from GetMaxNo_srno, stored as text.
                count = GetMaxNo_srno();
                dataGridView1[6, n].Value = count.ToString();

                dataGridView1[10, n].Value = "I";

                dataGridView1[11, n].Value = alstHSNCode.SelText;
                dataGridView1[12, n].Value = alstHSNCode.SelId;

                dataGridView1[16, n].Value = txtItemRemarks.Text;
                // Quantity columns 17 to 20 start at zero on a new row.
                dataGridView1[17, n].Value = 0;
                dataGridView1[18, n].Value = 0;
                dataGridView1[19, n].Value = 0;

                dataGridView1[20, n].Value = 0;
                dataGridView1[27, n].Value = txtPackingPer.Text;
                dataGridView1[28, n].Value = txtPcs.Text;

                if (SelectedOrderId > 0 || SelectedGPId > 0)
                {
                    dataGridView1[31, n].Value = SRFlag;
                    SRFlag++;
                }
                dataGridView1[31, n].Value = "P";

                // As in AddItem, a non-numeric rate or total throws here, after the row has
                // already been inserted and partly filled.
                dataGridView1[34, n].Value = double.Parse(txtRate.Text);
                dataGridView1[35, n].Value = double.Parse(txtTotal1.Text.ToString());

                // Same discount split as in AddItem's edit branch: raw text in column 40 and the
                // text without "%" or "=" in column 41.
                string r = txtDiscper.Text.ToString();
                dataGridView1[40, n].Value = r.ToString();
                r = r.Replace("%", string.Empty);
                r = r.Replace("=", string.Empty);
                dataGridView1[41, n].Value = r.Trim();
              
                dataGridView1[42, n].Value = txtDiscAmt.Text.ToString();

                dataGridView1[45, n].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, n].Value = txtcgstper.Text.ToString();
                dataGridView1[47, n].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, n].Value = txtsgstper.Text.ToString();
                dataGridView1[49, n].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, n].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, n].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, n].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, n].Value = txtNetAmt.Text.ToString();
                // A new row always starts with column 56 false.
                dataGridView1[56, n].Value = false;

                // The current cell moves to the last row first and then to the new row, leaving
                // the new row selected.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];

                dataGridView1.CurrentCell = dataGridView1[0, n];

                // Both boxes read the last row after the insert; the total comes from column 35
                // here, while AddItem and the invoice loader read column 55.
                txtP.Text = dataGridView1[28, LastSrNo].Value.ToString();
                txtTotal.Text = dataGridView1[35, LastSrNo].Value.ToString();

                #endregion
                #endregion
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }






        /// <summary>
        /// Asks whether a duplicate item is allowed; either answer returns without changing any
        /// form state.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult Dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Dr == DialogResult.No)
                {
                    return;
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Event Methods
        /// <summary>
        /// Recalculates GST over the whole grid after a cell value changes, but only while
        /// blnGridChanged is true; otherwise edits leave the totals as they are. The grid goes by
        /// ref to AmiGridView.InvoiceGridCalculate_GST, and the summary boxes are then refreshed
        /// from columns 28 and 35 of the last row.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                          
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
    
                    int i = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void txtPaymtDays_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text or "0" resets the due date to today. Any other value adds that many
                // days to the invoice date, so each keystroke recomputes the due date from that
                // date. Text that is not a number throws in int.Parse, and the catch block
                // reports it.
                if (txtPaymtDays.Text != "" && txtPaymtDays.Text != "0")
                {
                    // Only the date part of the invoice date is used, so the time of day is
                    // dropped before the days are added.
                    DateTime Dt = dtpInvoiceDate.Value.Date;
                    int Days = int.Parse(txtPaymtDays.Text);
                    // ToShortDateString formats the date in the current culture, and the picker
                    // takes that text as its new value.
                    dtpPymtDueDate.Text = Dt.AddDays(Days).ToShortDateString();
                }
                else
                {
                    dtpPymtDueDate.Text = DateTime.Today.ToShortDateString();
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
        /// Double-clicking a row switches the add button's caption to Edit and loads the row into
        /// the editor controls; AddItem's edit branch sets the caption back to "&amp;Add" once the
        /// row is written.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On each cell entry this sets the grid-wide ReadOnly flag, which starts true and is
        /// cleared only for column 0 of the second-to-last row, column 34 on rows whose column 10
        /// is not "I", and column 36 on "I" rows whose column 15 lacks a "T". The last row is never
        /// editable, and rows with a null column 10 stay read-only apart from the column 0 case.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                //----------Validation to disable the cell-----------

                int i = dataGridView1.Rows.Count;
                {


                    DataGridViewCell dgcc = dataGridView1.CurrentCell;
                    int j = (int)dgcc.ColumnIndex;
                    int k = (int)dgcc.RowIndex;
                    dataGridView1.ReadOnly = true;

                    //----------Validation to disable the cell-----------

                    if (e.RowIndex != dataGridView1.Rows.Count - 1)
                    {
                        if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                        {
                            dataGridView1.ReadOnly = false;
                        }
                        else
                        {
                            if (dataGridView1[10, k].Value != null)
                            {
                                // Example: entering column 34 on an "I" row keeps the grid
                                // read-only, while the same column on a row with another value in
                                // column 10 becomes editable.
                                if (j == 34 && k != i - 1)
                                {
                                    if (dataGridView1[10, k].Value.ToString() != "I")
                                    {
                                        dataGridView1.ReadOnly = false;
                                    }
                                    else
                                    {
                                        dataGridView1.ReadOnly = true;
                                    }
                                }
                                else
                                {
                                    dataGridView1.ReadOnly = true;
                                }
                                // Column 15 containing "T" locks column 36, the same marker that
                                // keeps column 56 unchanged in AddItem's edit branch.
                                if (j == 36 && dataGridView1[10, k].Value.ToString() == "I")
                                {
                                    string test = "";
                                    if (dataGridView1[15, k].Value != null && dataGridView1[15, k].Value.ToString() != "")
                                    {
                                        test = dataGridView1[15, k].Value.ToString();
                                    }
                                    if (test.Contains("T"))
                                    {
                                        dataGridView1.ReadOnly = true;
                                    }
                                    else
                                    {
                                        dataGridView1.ReadOnly = false;
                                    }
                                }
                            }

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

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Edit of DirectInvoice
        /// <summary>
        /// Loads a stored direct invoice by Id into the header controls and the item grid for
        /// editing. The order, gate pass and order number inputs are disabled and DirectFlag is set
        /// to "T" before the invoice is read. An exception anywhere, such as a date text that
        /// Convert.ToDateTime cannot parse, stops the load at that point and leaves the later
        /// controls unfilled.
        /// </summary>
        public void Fill_ControlsWithDataForDirectInvoice(long Id)
        {
            try
            {
                InvoiceId = Id;
                cmbGpNo.Enabled = false;
                cmbOANo.Enabled = false;
                txtorderno.Enabled = false;
                DirectFlag = "T";
                ObjInvoice = Program.ObjInvoiceDL.Read_DirectInvoice_ForLornelio(Id);
                // The gate pass combo shows its first item, which is the text just added only when
                // the list was empty beforehand.
                cmbGpNo.Items.Add(ObjInvoice.Remarks3__IM_Remarks3);
                cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                // A comma is appended after the challan id.
                DirectInvoicechallanid = ObjInvoice.ChallanId__IM_ChallanIds + ",";
                custrefno = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                // EDITOrderId changes only for a nonzero order id; otherwise it keeps its earlier
                // value, which is then passed to the transaction read below.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    EDITOrderId = long.Parse(ObjInvoice.OrderId__IM_OrderId.ToString());
                }
                // Customer text and id are set only when the invoice has a customer name.
                if (ObjInvoice.CustName != null)
                {
                    alstCustomer.SelText = ObjInvoice.CustName.ToString();
                    alstCustomer.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
                }

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport;
                txtFrom.Text = ObjInvoice.From__IM_From;
                txtTo.Text = ObjInvoice.To__IM_To;
                txtdocthrough.Text = ObjInvoice.Note1__IM_Note1;
                txtBoxNo.Text = ObjInvoice.Note2__IM_Note2;
                txtremarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtfromtype.Text = ObjInvoice.Note3__IM_Note3;
                txtLRno.Text = ObjInvoice.LRNo__IM_LRNo;
                // Changing txtPaymtDays.Text raises txtPaymtDays_TextChanged, which sets the due
                // date from the invoice date shown at that moment; the stored due date written
                // further down replaces that value.
                if (ObjInvoice.PymtDays__IM_PymtDays != 0)
                {
                    txtPaymtDays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                }
                else
                {
                    txtPaymtDays.Text = "0";
                }
                txtPymtterms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks;
                // Each date goes through ToString and Convert.ToDateTime; the gate pass date is
                // parsed from the Remarks2 text.
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                dtporderdate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                EditChallanDate = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                dtpLRDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                dtpPymtDueDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());
                dtpGPDate.Value = Convert.ToDateTime(ObjInvoice.Remarks2__IM_Remarks2);
                // With an order, the combo selects the item whose Value equals the order id, and
                // its text stays unchanged when none matches. Without an order, the list is
                // reduced to the "----" placeholder with value 0, which SetAddItem requires before
                // it allows new items.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    for (int i = 0; i < cmbOANo.Items.Count; i++)
                    {
                        AmisysItem SelItem = new AmisysItem();
                        // Every combo item must be an AmisysItem, or the cast throws and the catch
                        // block reports it.
                        SelItem = (AmisysItem)cmbOANo.Items[i];
                        if (ObjInvoice.OrderId__IM_OrderId == SelItem.Value)
                        {
                            cmbOANo.Text = cmbOANo.Items[i].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    cmbOANo.Items.Clear();
                    cmbOANo.Items.Add(new AmisysItem("----", 0));
                    cmbOANo.Text = cmbOANo.Items[0].ToString();
                }
                // The tax type, invoice type and sales account combos are matched by Value in the
                // same way, and the first match wins.
                for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    AmisysItem SelItem = new AmisysItem();
                    SelItem = (AmisysItem)cmbtaxtype.Items[i];
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == SelItem.Value)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbInvType.Items.Count; i++)
                {
                    AmisysItem SelItem = new AmisysItem();
                    SelItem = (AmisysItem)cmbInvType.Items[i];
                    if (ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId == SelItem.Value)
                    {
                        cmbInvType.Text = cmbInvType.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem SelItem = new AmisysItem();
                    SelItem = (AmisysItem)cmbSales.Items[i];
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == SelItem.Value)
                    {
                        cmbSales.Text = cmbSales.Items[i].ToString();
                        break;
                    }
                }

                // Only the exact text "Cash" selects Cash Sale; any other value, null included,
                // gives Credit Sale.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbcash.Text = "Cash Sale";
                }

                else
                {
                    cmbcash.Text = "Credit Sale";

                }

                // The invoice number, suffix, prefix and challan number must be non-null, since
                // ToString is called on each.
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                if (ObjInvoice.OrderNo__IM_OrderNo != null && ObjInvoice.OrderNo__IM_OrderNo != "")
                {
                    txtorderno.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                }
                txtchallanno.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();

                // InvType, InvNo and InvSuffix keep the loaded numbering; int.Parse needs the
                // invoice number text to be an integer.
                InvType = txtPrefix.Text;
                InvNo = int.Parse(txtInvNo.Text);
                InvSuffix = txtSuffix.Text;
                // The text equals what was set above, so no TextChanged is raised and the stored
                // due date stays.
                if (ObjInvoice.PymtDays__IM_PymtDays != 0)
                {
                    txtPaymtDays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                }
                else
                {
                    txtPaymtDays.Text = "0";
                }
                txtPymtterms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks;
                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ABM6_Invoice.Defination.InvoiceTransaction> ObjInvTrans = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // Transactions are read with EDITOrderId and the invoice Id. Each line goes to row
                // i + 1, so rows fill from index 1 in the order returned, and row 0 must already
                // exist for Rows.Insert to accept index 1.
                ObjInvTrans = Program.ObjInvoiceDL.Read_GatePassTransactionForDirectInvoiceBelnodexEdit(EDITOrderId, Id);
                for (int i = 0; i < ObjInvTrans.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;

                    int ItemId = Convert.ToInt32(ObjInvTrans[i].ItemId__IT_ItemId.ToString());
                    // One item read per line supplies the group number and group name for columns
                    // 2 and 3.
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    int GroupId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    // Column 2 gets the group id, as in SetAddItem.
                    dataGridView1[2, i + 1].Value = GroupId;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = ObjInvTrans[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = ObjInvTrans[i].ItemName;
                    //for search
                    dataGridView1[6, i + 1].Value = ObjInvTrans[i].SrNo__IT_SrNo;
                    // Column 8 keeps the challan id of the line.
                    dataGridView1[8, i + 1].Value = ObjInvTrans[i].ChallanId__IT_ChallanId;
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = ObjInvTrans[i].Remark1__IT_Remark1;
                    dataGridView1[17, i + 1].Value = ObjInvTrans[i].Pcs__IT_Pcs;
                    dataGridView1[18, i + 1].Value = ObjInvTrans[i].Mtrs__IT_Mtrs;
                    dataGridView1[19, i + 1].Value = ObjInvTrans[i].MRP__IT_MRP;

                    dataGridView1[20, i + 1].Value = ObjInvTrans[i].InvQty__IT_InvQty;


                    double Pcs = 0;
                    double Mt = 0;
                    if (dataGridView1[17, i + 1].Value != null && dataGridView1[17, i + 1].Value.ToString() != "")
                    {
                        Pcs = Convert.ToDouble(dataGridView1[17, i + 1].Value.ToString());
                    }
                    if (dataGridView1[18, i + 1].Value != null && dataGridView1[18, i + 1].Value.ToString() != "")
                    {
                        Mt = Convert.ToDouble(dataGridView1[18, i + 1].Value.ToString());
                    }

                    dataGridView1[28, i + 1].Value = ObjInvTrans[i].PTR__IT_PTR;
                    dataGridView1[29, i + 1].Value = ObjInvTrans[i].Extra2__IT_Extra2;

                    dataGridView1[30, i + 1].Value = ObjInvTrans[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = "P";

                    #region New code Page2

                    // The rate goes into column 34, which dataGridView1_CellEnter keeps read-only
                    // on "I" rows.
                    dataGridView1[34, i + 1].Value = ObjInvTrans[i].Rate__IT_Rate;

                    #endregion

                    // Column 56 is true only when Extra1 is exactly "T"; null, empty or any other
                    // text gives false.
                    if (ObjInvTrans[i].Extra1__IT_Extra1 != null && ObjInvTrans[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (ObjInvTrans[i].Extra1__IT_Extra1 == "T")
                        {
                            dataGridView1[56, i + 1].Value = true;
                        }
                        else
                        {
                            dataGridView1[56, i + 1].Value = false;
                        }
                    }
                    else
                    {
                        dataGridView1[56, i + 1].Value = false;
                    }
                }
                // Once the lines are in, FillSetChargesAndTotal runs, and the summary boxes then
                // read columns 28 and 55 of the last row.
                FillSetChargesAndTotal();
                int LastSrNo = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, LastSrNo - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, LastSrNo - 1].Value.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

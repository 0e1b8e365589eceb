/*
 * Manages the item-entry part of a purchase invoice form, moving one item's values between a set
 * of text boxes and rows of dataGridView1. Rows whose column 10 holds "I" are item rows, and most
 * loops here act only on those. Two fields carry state between the methods: Flag is "N" while a
 * new item is being entered and "E" after Fill_Controls_From_GridView has loaded a row for
 * editing, and IntRow holds the index of that row. SetAddItemNew either inserts a row or
 * overwrites row IntRow, then renumbers the rows and calls Clear_GridTextBoxes, which resets
 * IntRow to -1. Fill_ControlsWithData loads a saved purchase by id into the header controls and
 * then fills the grid and totals.
 */
using System;
using System.Linq;
using ABM_6;
using Weldano;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using ClassLibrary1;
using ABM6_Invoice;
using ObbeNix;
using ABM6_Account.DataLayer;
using ABM6_Item.DataLayer;
using ABM6_Challan.DataLayer;
using System.Drawing.Drawing2D;
using MySql.Data.MySqlClient;
using IxveRix;
using IxveRix.DataLayer;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseBELLEVIONew : System.Windows.Forms.Form
    {
        /* -------------------  functions  -------------------- */

        #region addNew
        public void SetAddItemNew()
        {
            try
            {
                // A SelId of 0 means no item is picked in the item list, so the entry stops here
                // with focus on that list.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text.ToString() == "" )
                {
                    txtPcs.Text = "0";
                }
                if (txtRateNetAmt.Text.ToString() == "")
                {
                    txtRateNetAmt.Text = "0";
                }

                if (txtPcs.Text == ".")
                {
                    txtPcs.Text = "0";
                }
                if (txtRateNetAmt.Text == ".")
                {
                    txtRateNetAmt.Text = "0";
                }

                if (txtVatPer.Text == ".")
                {
                    txtVatPer.Text ="0";
                }

                if (txtAddTaxper.Text == ".")
                {
                    txtAddTaxper.Text = "0";
                }

                if (txtDiscper.Text == ".")
                {
                    txtDiscper.Text = "0";
                }

                if (txtDiscAmt.Text == ".")
                {
                    txtDiscAmt.Text = "0";
                }

                // Quantity and rate must both be above zero, and nothing is written to the grid
                // until both pass; the quantity check also keeps qty above zero for the per-unit
                // division further down.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Add Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPcs.Focus();
                    return;
                }
                if (Convert.ToDouble(txtRateNetAmt.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Add Rate ", " ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRateNetAmt.Focus();
                    return;
                }
                // With no "I" rows the loop below leaves this at 1, so the new item is inserted at
                // index 1.
                int intRow1 = 1;
              
                // In new mode the row goes just after the last item row: with "I" rows at indexes
                // 0 and 2, intRow1 ends at 3 and the new row is inserted at index 3, pushing the
                // old row 3 down.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        // Every row must have a value in column 10 here; a null cell throws and
                        // the item is not added.
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intRow1 = i+1;
                        }
                    }

                    dataGridView1.Rows.Insert(intRow1, 1); // now insert one row for New item

                }
                else
                {
                    // In edit mode no row is inserted, and the row that
                    // Fill_Controls_From_GridView stored in IntRow is overwritten in place.
                    intRow1 = IntRow;
                }                

                // Column 10 is set to "I" so this row counts as an item row for Fill_SrNo and for
                // the next insert position; columns 28 and 33 both take the quantity.
                dataGridView1[1, intRow1].Value = 0;
                dataGridView1[3, intRow1].Value = txtBarCode.Text.ToString();
                dataGridView1[4, intRow1].Value = alstItem.SelId;
                dataGridView1[5, intRow1].Value = alstItem.SelText;
                dataGridView1[7, intRow1].Value = txtGodown.Text;
                dataGridView1[8, intRow1].Value = txtIPacking.Text;
                dataGridView1[9, intRow1].Value = txtMrp.Text;
                dataGridView1[10, intRow1].Value = "I";
                dataGridView1[11, intRow1].Value = txtPcs.Text.ToString();
                dataGridView1[13, intRow1].Value = txtColor.Text;
                dataGridView1[12, intRow1].Value = txtRateNetAmt.Text;
                dataGridView1[14, intRow1].Value = txtRate.Text;
                dataGridView1[24, intRow1].Value = txtOffer.Text;
                dataGridView1[33, intRow1].Value = txtPcs.Text.ToString();
                dataGridView1[28, intRow1].Value =  txtPcs.Text.ToString();
                dataGridView1[15, intRow1].Value = txtTotal1.Text;
                dataGridView1[21, intRow1].Value = txtDiscper.Text;
                dataGridView1[22, intRow1].Value = txtDiscAmt.Text;
                dataGridView1[20, intRow1].Value = txtNetAmt.Text;
                dataGridView1[16, intRow1].Value = txtVatPer.Text;
                dataGridView1[17, intRow1].Value = txtVatAmt.Text;
                dataGridView1[18, intRow1].Value = txtAddTaxper.Text;
                dataGridView1[19, intRow1].Value = txtAddTaxAmt.Text;              
                // The MRP, quantity, rate, discount %, VAT % and additional tax % cells are
                // coloured pink.
                dataGridView1[9, intRow1].Style.BackColor = Color.LightPink;
                dataGridView1[11, intRow1].Style.BackColor = Color.LightPink;
                dataGridView1[12, intRow1].Style.BackColor = Color.LightPink;
                dataGridView1[21, intRow1].Style.BackColor = Color.LightPink;
                dataGridView1[16, intRow1].Style.BackColor = Color.LightPink;
                dataGridView1[18, intRow1].Style.BackColor = Color.LightPink;
                dataGridView1[31, intRow1].Value = "P";

                // Column 34 gets txtNetAt divided by the quantity, rounded to 2 places: a net
                // amount of 1050 over 4 pieces gives 262.5. A blank txtNetAt gives 0.
                double dblRate = 0; double netAt = 0; double qty = 0;
                if (txtNetAt.Text != "") { netAt =Convert.ToDouble(txtNetAt.Text.ToString()); }
                if (txtPcs.Text != "") { qty = Convert.ToDouble(txtPcs.Text.ToString()); }


                dblRate = netAt / qty;

                dblRate = Math.Round(dblRate, 2);

                dataGridView1[28, intRow1].Value = txtPcs.Text.ToString();
                dataGridView1[34, intRow1].Value = dblRate.ToString();
                dataGridView1[35, intRow1].Value = txtNetAt.Text;


                dataGridView1.CurrentCell = dataGridView1[0, intRow1];

                // txtP and txtTotal are read from columns 28 and 35 of the last grid row, so those
                // cells must not be null there.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // After renumbering, Flag goes back to "N" and the boxes are cleared, so the next
                // entry is a new item unless another row is loaded first.
                Fill_SrNo();
                Flag = "N";

                Clear_GridTextBoxes();

            }


            catch (Exception ex)
            {
                // Errors are shown to the user and written to the exception log with the form name
                // and method name.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion addNew
       
         
        /// <summary>
        /// Column 0 of each item row gets that row's grid index, so numbers follow grid position
        /// and not a running count: item rows at indexes 1, 2 and 4 get 1, 2 and 4.
        /// </summary>
        public void Fill_SrNo()
        {
            for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
            {
                if (dataGridView1[10, i].Value.ToString() == "I")
                {
                    dataGridView1[0, i].Value = i;
                }
            }
        }

        /// <summary>
        /// Setting IntRow to -1 means no grid row is marked for editing. txtRate, txtTotal1,
        /// txtNetAmt and txtNetAt are not reset here.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;

                txtPcs.Text = "";

                alstItem.SelId = 0; alstItem.SelText = "";
                txtRateNetAmt.Text = "0";
                txtIPacking.Text = "";
                txtGodown.Text = "";
                txtColor.Text = "";
                txtMrp.Text = "";
                txtDiscper.Text = "";
                txtDiscAmt.Text = "";
                txtBarCode.Text = "";
                txtVatPer.Text = "";
                txtVatAmt.Text = "";
                txtAddTaxAmt.Text = "";
                txtAddTaxper.Text = "";
                txtOffer.Text = "";
                cmbGroup.Focus();
                // Focus goes to the control picked by the FocusFlag key in the PurchaseInvoiceNew
                // section of the company INI file, with "G" as the default: "B" picks the barcode
                // box, "I" picks the item list, and any other value picks the group combo.
                string strFocus = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "FocusFlag", "G");
                if (strFocus == "B")
                {
                    txtBarCode.Focus();
                }
                else if (strFocus == "I")
                {

                    alstItem.Focus();
                }
                else
                {
                    cmbGroup.Focus();
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The purchase is read by id through ObjPurchaseDL into ObjInvoice, and its fields are
        /// copied into the header controls.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
               this.txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The ids are parsed with int.Parse from their text, so a value outside the int
                // range throws and ends in the catch block.
                this.alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                this.alstCustomer.SelText = ObjInvoice.CustName.ToString();

                this.dtpDate.Value = ObjInvoice.Date__IM_Date;
                this.dtpDate.Value = ObjInvoice.Date__IM_Date;

                this.dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate
;
                this.dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                this.alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = ObjInvoice.AgentName.ToString();
                this.txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();


                // Each combo is matched by casting its items to AmisysItem and comparing Value
                // with the stored id. When no item matches, the combo text stays as it was; when
                // several match, the last one wins.
                AmisysItem amisysitem;
                for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    amisysitem = new AmisysItem();
                    amisysitem = (AmisysItem)cmbtaxtype.Items[i];
                    if (amisysitem.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        this.cmbtaxtype.Text = amisysitem.Text;
                    }
                }

                for (int i = 0; i < cmbInvType.Items.Count; i++)
                {
                    amisysitem = new AmisysItem();
                    amisysitem = (AmisysItem)cmbInvType.Items[i];
                    if (amisysitem.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        this.cmbInvType.Text = amisysitem.Text;
                    }
                }
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    amisysitem = new AmisysItem();
                    amisysitem = (AmisysItem)cmbsales.Items[i];
                    if (amisysitem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        this.cmbsales.Text = amisysitem.Text;
                    }
                }
                for (int i = 0; i < cmbTax1.Items.Count; i++)
                {
                    amisysitem = new AmisysItem();
                    amisysitem = (AmisysItem)cmbTax1.Items[i];
                    if (amisysitem.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        this.cmbTax1.Text = amisysitem.Text;
                    }
                }
                for (int i = 0; i < cmbTax2.Items.Count; i++)
                {
                    amisysitem = new AmisysItem();
                    amisysitem = (AmisysItem)cmbTax2.Items[i];
                    if (amisysitem.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        this.cmbTax2.Text = amisysitem.Text;
                    }
                }
                this.txtPrefix.Text  = ObjInvoice.Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                this.txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;

                this.txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                this.txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                this.txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                this.txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                this.txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                // When the invoice carries challan ids, the customer picker is disabled.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                // Any stored value other than "Cash" is shown as "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    this.cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    this.cmbCashCredit.Text = "Credit Purchase";
                }
                if (strChallanId != "") { this.alstCustomer.Enabled = false;    }
                this.txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                this.txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                // The detail grid is filled first, and then charges and totals are set from it.
                Fillgv(Id); // Fills details table grid.
                FillSetChargesAndTotal();

                // In "View" mode the work group box and the Save button are disabled; any other
                // SaveFlag enables them.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }

                // The received amount is shown only when it is above zero; this method does not
                // hide those controls otherwise.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // Set last, so the stored bill amount is what remains in txtTotal whatever the
                // calls above wrote.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString ();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The form is reset through AmiTheme, and the fields it may not cover are emptied by hand.
        /// The tax type and item group combos are filled again, and the cash/credit list is rebuilt
        /// with "Credit Purchase" first and selected.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                Fill_CmbTaxType();
                Fill_ComboItemGrp();

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
          
            }
            catch (Exception ex)
            {
                // Here the error is only logged, with no message box, and the form is cleared
                // again.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                AmiTheme.ClearFormControls(this);
            }

        }




        /// <summary>
        /// Loads the current grid row back into the entry boxes, but only for item rows whose
        /// column 1 text has no 'T'. It stores the row index in IntRow and sets Flag to "E", so the
        /// next SetAddItemNew overwrites this row and does not insert a new one.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow rw = new DataGridViewRow();
                rw = dataGridView1.CurrentRow;
                // A null current row means nothing is selected, and nothing is loaded.
                if (dataGridView1.CurrentRow == null) { return; }

                    if ((dataGridView1[10, rw.Index].Value != null) && (dataGridView1[10, rw.Index].Value.ToString() != ""))
                    {
                        if (!dataGridView1[1, rw.Index].Value.ToString().Contains('T'))
                        {
                            if (dataGridView1[10, rw.Index].Value.ToString() == "I")
                            {
                            IntRow = rw.Index;
                            txtBarCode.Text = dataGridView1[3, rw.Index].Value.ToString();

                            int itemId = int.Parse(dataGridView1[4, rw.Index].Value.ToString());
                            string itemname = dataGridView1[5, rw.Index].Value.ToString();
                            alstItem.SelText = itemname.ToString();
                            alstItem.SelId   = itemId;

                          txtColor.Text = dataGridView1[13, rw.Index].Value.ToString();
                            txtGodown.Text = dataGridView1[7, rw.Index].Value.ToString();
                            txtIPacking.Text = dataGridView1[8, rw.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[11, rw.Index].Value.ToString();
                            txtRateNetAmt.Text = dataGridView1[12, rw.Index].Value.ToString();
                            txtRate.Text = dataGridView1[14, rw.Index].Value.ToString();
                            txtTotal1.Text = dataGridView1[15, rw.Index].Value.ToString();
                            txtNetAmt.Text = dataGridView1[20, rw.Index].Value.ToString();

                            // The offer box is filled only when the cell has text; otherwise
                            // txtOffer keeps its earlier value.
                            if (dataGridView1[24, rw.Index].Value != null)
                            {
                                if (dataGridView1[24, rw.Index].Value.ToString() != "")
                                {
                                    txtOffer.Text = dataGridView1[24, rw.Index].Value.ToString();
                                }
                            }
                            txtVatPer.Text = dataGridView1[16, rw.Index].Value.ToString();
                            txtVatAmt.Text = dataGridView1[17, rw.Index].Value.ToString();
                            txtAddTaxper.Text = dataGridView1[18, rw.Index].Value.ToString();
                            txtAddTaxAmt.Text = dataGridView1[19, rw.Index].Value.ToString();
                            txtDiscper.Text = dataGridView1[21, rw.Index].Value.ToString();
                            txtDiscAmt.Text = dataGridView1[22, rw.Index].Value.ToString();
                            txtNetAt.Text = dataGridView1[35, rw.Index].Value.ToString();
                            txtMrp.Text = dataGridView1[9,rw.Index].Value.ToString();

                            

                            // The mode before the switch to "E", the row's serial number, the item
                            // id and the quantity are logged.
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~ AddFlag : " + Flag
                                + ",SrNo :" + dataGridView1[0, rw.Index].Value.ToString()
                                + ",ItemId :" + alstItem.SelId.ToString() + ",Pcs :" + txtPcs.Text);
                            Flag = "E";
                        }
                    }

                    }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs while a row is being deleted and before it leaves the grid; the args let the
        /// deletion be cancelled.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // BeginInvoke queues the recalculation on the form's thread, so it runs after
                    // this handler returns.
                    case DialogResult.Yes:
                        // Totals are worked out again, once the row has left the grid, only when
                        // the grid has been marked as changed.
                        if (blnGridChanged == true)
                        {
                            this.BeginInvoke(new MethodInvoker(() => AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F")));
                        }

                        break;

                    // Choosing No cancels the deletion and makes sure the row is visible again.
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Gives the same numbering as Fill_SrNo, column 0 of each item row set to its grid index,
        /// but uses a long counter cast back to int and catches its own errors.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long intCnt = dataGridView1.Rows.Count;
                for (long i = 0; i < intCnt; i++)
                {
                    if (dataGridView1[10, (int)i].Value.ToString() == "I")
                    {
                        dataGridView1[0, (int)i].Value = i;
                    }
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Moves focus to the item list; errors are logged and shown.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
               alstItem.Focus();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// strPerc holds comma-separated fields, split one at a time by taking the text before the
        /// first comma and keeping the rest. Field 1 goes to column 31, field 2 (parsed as a
        /// number) to column 5, field 3 to column 34 and field 4 to column 2, and the remainder is
        /// appended to column 34 unless it is "#". For example, "P,2,10,3,#" gives "P", "2", "10"
        /// and "3", and a last field of "%" makes column 34 "10%".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strData = "";
                string strTemp;

                strData =  strPerc;
                // With fewer than four commas IndexOf returns -1, Substring throws, and the error
                // ends in the catch block.
                strTemp = strData.Substring(0, strData.IndexOf(','));
                strData = strData.Substring(strData.IndexOf(',') + 1, strData.Length - strTemp.Length - 1);

                string strQty;
                strQty = strData.Substring(0, strData.IndexOf(','));
                strData = strData.Substring(strData.IndexOf(',') + 1, strData.Length - strQty.Length - 1);
                // Non-numeric text in field 2 throws here, and the value written back is the
                // number's own text, so "2.50" becomes "2.5".
                double tempQty = Convert.ToDouble(strQty);

                string tempAt;
                tempAt = strData.Substring(0, strData.IndexOf(','));
                strData = strData.Substring(strData.IndexOf(',') + 1, strData.Length - tempAt.Length - 1);

                string strRate;
                string strRqty;
                strRqty = strData.Substring(0, strData.IndexOf(','));
                strData = strData.Substring(strData.IndexOf(',') + 1, strData.Length - strRqty.Length - 1);

                // Everything after the fourth comma is kept whole, so this last field may itself
                // contain commas.
                strRate = strData;

                dataGridView1[31, intRow].Value = strTemp;
                dataGridView1[5, intRow].Value = tempQty.ToString();
                dataGridView1[34, intRow].Value = tempAt;
                dataGridView1[2, intRow].Value = strRqty;
                                
                if (strRate == "#")
                {
                    dataGridView1[34, intRow].Value = tempAt;
                }
                else
                {
                    dataGridView1[34, intRow].Value = tempAt + strRate;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

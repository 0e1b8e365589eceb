/*
 * Holds the item-grid half of a purchase invoice form that works in metres or pieces. It fills the
 * grid, reads it back and copies the header controls into a purchase invoice object for saving.
 * Stored item lines are loaded with Fillgv into a grid that AddColumns has already built. Item
 * lines are added or edited through the text boxes with SetAddItemNew. Set_DataObject later reads
 * back every grid row marked "I" into the invoice's item list. Flag, IntRow and the grid's hidden
 * row 0 are shared between these methods, so AddColumns must run before rows are inserted at index
 * 1 and after.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{   public partial class frmPurchaseVATMtrsNew : Form
    {
        #region  Local Variables

        /// <summary>
        /// "N" makes SetAddItemNew insert a new grid row. Any other value makes it overwrite the
        /// row at IntRow. SetAddItemNew sets it back to "N" after each add.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Only the value "New" makes Set_DataObject stamp EntryDate with the current time, so an
        /// edited invoice keeps its first entry date.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set false while AddColumns and Fillgv write rows, and set true only once they finish. If
        /// either method throws before the end, it stays false.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject appends header values to this text and writes it to the log. It is not
        /// reset at the start of that method.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the transaction part of Set_DataObject. It then grows row by row,
        /// so each log write holds every row added so far.
        /// </summary>
        public string TransactionLogString = "";

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Copied as is into the invoice's ChallanIds field when Set_DataObject runs.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;

        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);

        string UnitType = "";

        #endregion


        public frmPurchaseVATMtrsNew()
        {
            InitializeComponent();
        }

        #region  User Defined Function

        /// <summary>
        /// Copies the header controls and the item grid into ObjInvoice, then calls
        /// SetChargesAndTotal. If no supplier is chosen, it shows a warning and returns after
        /// setting only the user and year. Any exception, such as a non-numeric invoice number or
        /// an empty combo selection, is shown and logged but not rethrown. The caller therefore
        /// returns normally whether or not the object was fully filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // Checked before any other field is set, so an empty supplier leaves the rest of
                // ObjInvoice holding values from an earlier call.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on blank or non-numeric text, which jumps to the catch block
                // with the invoice only partly filled.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                // Only a new invoice gets an entry date here, while the modified date below is
                // refreshed on every call.
                if (this.SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date part keeps only the calendar day. The
                // time of day on the picker is dropped, so the stored date has a midnight time.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                
                // A blank payment-days box leaves PymtDays at whatever the object already held,
                // instead of failing in int.Parse.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ABM6_Account.Account t1;
                // The supplier's account is read again from its id, and only its printing address
                // is used. A null account or details object throws and lands in the catch block.
                t1 = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = t1.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Any text other than exactly "Cash Purchase", including an empty combo, is stored
                // as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                
                // Each of these five combos must have a selected item whose Value parses as an
                // int. A null SelectedItem or non-numeric value throws and stops the copy.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((Weldano.AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

              

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                //************************Memo Clear
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Empties the item list from the last index down to 0, so grid rows removed since
                // the last call do not survive. For example, 3 entries are removed at indexes 2, 1
                // and 0.
                int i = ObjInvoice.InvoiceItemDetail.Count;

                if (i > 0)
                {
                    for (int j = i - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }
              
                TransactionLogString = "frmPurchaseVATMtrsNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
              
                // Rebuilds the item list from the grid, taking only rows whose column 10 holds "I"
                // in grid order.
                for (int r = 0; r < dataGridView1.Rows.Count; r++)
                {

                    // A null cell in column 10 throws here. Rows with any other marker are
                    // skipped.
                    if (dataGridView1[10, r].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction objAccTransaction = new ABM6_Invoice.Defination.PurchaseTransaction();
                       
                        // The serial number comes from column 0 and the stored item id from column
                        // 4. Both must hold text that converts to a number.
                        objAccTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0,r].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, r].Value.ToString() + " ,";

                        objAccTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1,r].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, r].Value.ToString() + " ,";

                        objAccTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4,r].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, r].Value.ToString() + " ,";
                        
                        objAccTransaction.ItemName = dataGridView1[5,r].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, r].Value.ToString() + " ,";

                        // Convert.ToString gives an empty string for a null cell, so these three
                        // description columns may be blank. Columns read with .Value.ToString()
                        // must not be null.
                        objAccTransaction.Desc1__IT_Desc1 = Convert.ToString(dataGridView1[11, r].Value);
                        objAccTransaction.Desc2__IT_Desc2 = Convert.ToString(dataGridView1[7, r].Value);
                        objAccTransaction.Desc3__IT_Desc3 = Convert.ToString(dataGridView1[23, r].Value);

                        // Column 24 holds the row remark typed in SetAddItemNew. It is stored both
                        // as Desc4 and as Remark1.
                        objAccTransaction.Desc4__IT_Desc4 = dataGridView1[24,r].Value.ToString();
                        objAccTransaction.Remark1__IT_Remark1 = objAccTransaction.Desc4__IT_Desc4.ToString();
                        // Pieces come from column 28 and stock quantity from column 32.
                        // SetAddItemNew fills column 32 with either pieces or metres, depending on
                        // the PCS/MTRS choice.
                        objAccTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28,r].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, r].Value.ToString() + " ,";
                        objAccTransaction.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32,r].Value.ToString());

                        // Metres are copied only when column 29 is non-empty, otherwise Mtrs keeps
                        // the new object's initial value.
                        if (dataGridView1[29,r].Value != null && dataGridView1[29,r].Value.ToString() != "")
                        {
                            
                            objAccTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29,r].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, r].Value.ToString() + " ,";
                        // The invoiced quantity, rate, rate type ("P" or "M") and subtotal come
                        // from columns 33, 34, 31 and 35.
                        objAccTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33,r].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, r].Value.ToString() + " ,";
                        objAccTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34,r].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, r].Value.ToString() + " ,";
                        objAccTransaction.RateType__IT_RateType = dataGridView1[31,r].Value.ToString();
                        objAccTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35,r].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, r].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(objAccTransaction);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. "; 
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                       
                    }
                }
                // Runs only after the item list is rebuilt, so charges and totals are worked out
                // from the current rows.
                SetChargesAndTotal();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // LogMessage is shared by every method of the form and is overwritten by each
                // error.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the stored item lines of the invoice with the given id into the grid, then has the
        /// grid totals recalculated. It expects AddColumns to have built the grid already, because
        /// rows are inserted from index 1 on, after the hidden row 0.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> ListItemTransaction = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                ListItemTransaction = ObjPurchaseDL.Read_TransactionNew(Id);
                blnGridChanged = false;

                for (int i = 0; i < ListItemTransaction.Count; i++)
                {
                    // Row i of the list goes to grid row i + 1, with serial number i + 1. For
                    // example, three lines land in rows 1, 2 and 3, numbered 1 to 3.
                    dataGridView1.Rows.Insert((i + 1), 1);
                    dataGridView1[0, (i + 1)].Value = (i + 1);
                    // Column 1 is given the invoice id passed in, not a value from the line
                    // itself.
                    dataGridView1[1, (i + 1)].Value = Id;
                    dataGridView1[2, (i + 1)].Value = ListItemTransaction[i].GroupNo;
                    dataGridView1[3, (i + 1)].Value = ListItemTransaction[i].GrpName;
                    dataGridView1[4, (i + 1)].Value = ListItemTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, (i + 1)].Value = ListItemTransaction[i].ItemName.ToString();
                    // Marks the row as an item row, so Set_DataObject and the duplicate check in
                    // SetAddItemNew pick it up.
                    dataGridView1[10, (i + 1)].Value = "I";
                    dataGridView1[11, (i + 1)].Value = ListItemTransaction[i].Desc1__IT_Desc1;
                    // Desc1 is written to both column 11 and column 6. Set_DataObject reads Desc1
                    // back from column 11.
                    dataGridView1[6, (i + 1)].Value = ListItemTransaction[i].Desc1__IT_Desc1; 
                    dataGridView1[7, (i + 1)].Value = ListItemTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[23, (i + 1)].Value = ListItemTransaction[i].Desc3__IT_Desc3;
                    dataGridView1[24, (i + 1)].Value = ListItemTransaction[i].Desc4__IT_Desc4;
                    dataGridView1[33, (i + 1)].Value = Convert.ToDouble(ListItemTransaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28,(i+1)].Value = Convert.ToDouble(ListItemTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, (i + 1)].Value = Convert.ToDouble(ListItemTransaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, (i + 1)].Value = ListItemTransaction[i].RateType__IT_RateType.ToString();
                    dataGridView1[32,(i+1)].Value = ListItemTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, (i + 1)].Value = ListItemTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, (i + 1)].Value = ListItemTransaction[i].SubTotal__IT_SubTotal.ToString();

                    int rw = dataGridView1.Rows.Count;
                    // Reads columns 28 and 35 of the last grid row after each insert, so the text
                    // boxes end up with whatever the last row holds once the loop ends.
                    txtP.Text = dataGridView1[28, rw - 1].Value.ToString(); 
                    txtTotal.Text = dataGridView1[35, rw - 1].Value.ToString();
                }

                // Recalculates once after all rows are in, rather than per row, and only then sets
                // blnGridChanged back to true.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets a number box accept only digits, backspace (char 8) and at most one decimal point.
        /// Every other key is marked handled so it never reaches the box. The check looks at the
        /// whole current text, so with "12.5" in the box a second '.' is rejected, while "125"
        /// still accepts one.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != 8)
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
                    if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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
        /// Sets the print-preview check box from the company INI file, section
        /// "PurchaseInvoiceNew", key "PrintPreview", defaulting to "T" when absent. Any value other
        /// than "T" or "F" leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string MyKey;
                MyKey = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");

                if (MyKey == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (MyKey == "F")
                {
                    chkPrintPreview.Checked = false;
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
        /// Fills the item group combo with a "--ALL--" entry whose id is 0, followed by the groups
        /// read from the item data layer. It then selects the group whose id matches
        /// Program.oGlobal.ItemGroupP.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> ListItemGroup = new List<ABM6_Item.ItemGroup>();
                ListItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // Because this entry sits at index 0, list entry i sits at combo index i + 1,
                // which the selection below relies on.
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0L));

                if (ListItemGroup.Count > 0)
                {
                    for (int i = 0; i < ListItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(ListItemGroup[i].Name__IM_ItemName.ToString(), ListItemGroup[i].Id__IM_ItemId));

                        if (ListItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            this.cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }

                    // A stored group id of 0 selects "--ALL--". A non-zero id with no matching
                    // group leaves the combo text unchanged, and an empty group list skips both
                    // selections.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        this.cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Rebuilds the grid from nothing through the "PurchaseInvoiceNew" layout and hides its
        /// first row. Fillgv and SetAddItemNew rely on that hidden row 0, because they insert item
        /// rows from index 1 on.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With no blank new-row at the bottom, Rows.Count counts only real rows. The
                // last-row reads in Fillgv and SetAddItemNew depend on that.
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;

                // If the layout call adds no rows, this index throws and the error is shown and
                // logged.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dr;
                dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.No)
                {
                    return;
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
        /// Checks the item entry boxes, then writes them into a grid row as a new line or over the
        /// row being edited. After that it clears the boxes. Each failed check shows a message,
        /// moves focus to the box at fault and returns without touching the grid.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }

                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }


                // In "PCS" mode the piece count must be above zero, and in any other mode the
                // metres box must be. For example, MTRS with 0 metres is refused even when pieces
                // are filled in.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Enter Pcs  ", " ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtPcs.Focus();
                        return;
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtCut.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Enter Mtrs  ", " ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtCut.Focus();
                        return;
                    }
                }

                // A zero or negative rate is allowed only if the user answers Yes.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr;
                    dr = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dr == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int i = 1;
                string DupItem = "";
  
                int rl2 = dataGridView1.Rows.Count;

                // Looks for another item row with the same item id, skipping the row being edited
                // (IntRow). An edited row therefore never counts as a duplicate of itself.
                for (int j = 0; j < rl2; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I" && j != IntRow)
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DupItem = "T";
                        }
                    }
                }

                if (DupItem.ToString() == "T")
                {
                    DialogResult dr;
                    dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dr == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // A new line goes right after the existing item rows. The count starts at 1 to
                // step past the hidden row 0. For example, with three "I" rows, i becomes 4 and
                // the row is inserted at index 4 with serial number 4.
                if (Flag == "N")
                {
                    for (int j = 0; j <= dataGridView1.Rows.Count - 1; j++)
                    {
                        if (dataGridView1[10, j].Value.ToString() == "I")
                        {
                            i++;
                        }
                    }
                    dataGridView1.Rows.Insert(i, 1);
                }
                else
                {
                    // In edit mode, the row at IntRow is overwritten in place, keeping its
                    // position.
                    i = IntRow;
                }

                dataGridView1[0, i].Value = i;
                // Column 1 gets the selected supplier id here, while Fillgv puts the invoice id in
                // it.
                dataGridView1[1, i].Value = alstCustomer.SelId;
                dataGridView1[2, i].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, i].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, i].Value = alstItem.SelId;
                dataGridView1[5, i].Value = alstItem.SelText;
                dataGridView1[6, i].Value = alstDesign.SelId;
                dataGridView1[7, i].Value = alstDesign.SelText;
                dataGridView1[10, i].Value = "I";
                dataGridView1[24, i].Value = txtItemRemarks.Text.ToString();

                dataGridView1[28, i].Value = txtPcs.Text.ToString();
                dataGridView1[29, i].Value = txtCut.Text.ToString();

                // The rate type is "P" for pieces and "M" otherwise. Column 32, the stock
                // quantity, takes pieces or metres to match.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i].Value = "P";
                }
                else
                {
                    dataGridView1[31, i].Value = "M";
                }

                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, i].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, i].Value = txtCut.Text.ToString();
                }
                // The invoiced quantity in column 33 is always the piece count, whichever mode is
                // chosen.
                dataGridView1[33, i].Value = (txtPcs.Text.ToString());
                dataGridView1[34, i].Value = double.Parse(txtRate.Text.ToString());
                double MTR;
                MTR = 0;
                // The subtotal is quantity times rate. In PCS mode 5 pieces at 120 give 600. In
                // MTRS mode 42.5 metres at 80 give 3400.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    MTR = Convert.ToDouble(txtPcs.Text);
                    double Rate;
                    Rate = Convert.ToDouble(txtRate.Text);
                    double SubTotal;
                    SubTotal = MTR * Rate;
                    dataGridView1[35, i].Value = SubTotal.ToString();
                }
                else
                {
                    if (txtCut.Text != null && txtCut.Text.ToString() != "")
                    {
                        MTR = Convert.ToDouble(txtCut.Text);
                    }
                    double Rate;
                    Rate = Convert.ToDouble(txtRate.Text);
                    double SubTotal;
                    SubTotal = MTR * Rate;

                    dataGridView1[35, i].Value = SubTotal.ToString();
                }

                // Moves the current cell first to the last row and then to the written row,
                // leaving row i as the current row.
                dataGridView1.CurrentCell = dataGridView1[0, (dataGridView1.Rows.Count - 1)];
                dataGridView1.CurrentCell = dataGridView1[0,i];

                int rl = dataGridView1.Rows.Count;
                // Copies columns 28 and 35 of the last grid row into the text boxes. No
                // recalculation is done here first.
                txtP.Text = dataGridView1[28, rl - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rl - 1].Value.ToString();

                // Always returns to add mode. The clear below also resets IntRow to -1.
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
        /// Empties the item entry boxes and sets the PCS/MTRS combo back to "MTRS", its second
        /// entry. It then sets IntRow to -1 so that no row is treated as being edited.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                alstItem.Clear();
                txtCut.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
    
        #endregion

    }
}

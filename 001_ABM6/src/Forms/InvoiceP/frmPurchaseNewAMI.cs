/*
 * Implements a purchase invoice form that loads a saved purchase into its header controls and item
 * grid, and turns them back into a Purchase object for saving. Fill_ControlsWithData reads the
 * record into the shared ObjInvoice, sets the controls, then calls Fillgv to insert item rows
 * below the hidden first row that AddColumns creates. Set_DataObject goes the other way: it copies
 * the controls onto ObjInvoice and rebuilds its InvoiceItemDetail from grid rows marked "I".
 * Fill_ComboItemGrp, Clear_Controls and Clear_GridTextBoxes reset or refill the entry controls.
 * Every method catches its own exceptions, shows the message and writes it to the exception log,
 * so callers are not told that a step failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Weldano;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Item;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewAMI : Form
    {
        public string Flag = "N";
        /// <summary>
        /// Compared against "New" in Fill_ControlsWithData to decide whether to stamp an entry
        /// date, and against "View" to disable the whole container so the loaded invoice can't be
        /// edited.
        /// </summary>
        public string SaveFlag = "New";

        #region For Logging
        /// <summary>
        /// Set to false while AddColumns and Fillgv build the grid, and back to true once they
        /// finish.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Collects header details during Set_DataObject, such as the invoice number followed by "
        /// ,", or the missing-supplier message, and is then written to the log.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Grows with every item row in Set_DataObject and is logged after each row, so each log
        /// entry repeats the text of all earlier rows.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// Copied unchanged into the invoice's ChallanIds field by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        #endregion

        public string DirectFlag = "F";

        public int SelectedChallanNo = 0;

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// The invoice being edited. Fill_ControlsWithData replaces it with the record read from
        /// the data layer, and Set_DataObject writes the form's values onto that same instance.
        /// </summary>
        Purchase ObjInvoice = new Purchase();
        PChallanDL ObjChallanPDL = new PChallanDL(Program.MyCmp2, Program.oGlobal);

        string UnitType = "";

        public frmPurchaseNewAMI()
        {
            InitializeComponent();
        }

        #region

        /// <summary>
        /// Copies the header controls and item grid onto ObjInvoice. It stops early, with UserId
        /// and Year already set, when no supplier is chosen. A bad number in txtInvNo, a missing
        /// combo selection or an empty required grid cell throws, and the catch ends the build part
        /// way through.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                // An empty supplier text counts as no selection, even if SelId still holds an
                // older value.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";

                    alstCustomer.Focus();
                    return;
                }



                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId; ;

                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Int32.Parse throws on an empty or non-numeric invoice number. Control then jumps
                // to the catch and the rest of the object is not set.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);

                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;

                // Payment days are written only when the box has text. When it is empty,
                // ObjInvoice keeps whatever PymtDays it already held, for example from a loaded
                // record.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                // Reads the supplier account again by its id so that its printing address is
                // stored on the invoice.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew((Convert.ToInt64(alstCustomer.SelId)));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;

                // Any combo text other than "Cash Purchase" is stored as "Credit".
                // Fill_ControlsWithData maps the two values back to the combo text.
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }



                // Each of these combos must have a selected AmisysItem. A missing selection
                // fails the cast or the read, and the build stops in the catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();

                // The old item list is emptied before the grid is read, so saving twice does not
                // add the rows twice.
                int cnt = ObjInvoice.InvoiceItemDetail.Count;

                if (cnt > 0)
                {
                    // Removes items from the end toward the start so the remaining indices stay
                    // valid while the list shrinks.
                    for (int i = cnt - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }


                TransactionLogString = "frmPurchaseNewAMI ~ Set_DataObject Set Transaction Data " + "  Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 holds "I" become transactions; the rest are skipped.
                // Columns 32 and 33 may be empty, but the other columns read here must hold a
                // value, because a null cell fails at Value.ToString() and ends the build in the
                // catch.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        PurchaseTransaction ObjTran = new PurchaseTransaction();

                        ObjTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        // Column 1 holds the id that Fillgv wrote, which is the parent purchase id
                        // passed to Fillgv rather than a per-row id.
                        ObjTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());

                        ObjTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        ObjTran.ItemName = dataGridView1[5, i].Value.ToString();
                        ObjTran.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        ObjTran.Desc3__IT_Desc3 = dataGridView1[9, i].Value.ToString();
                        ObjTran.Remark1__IT_Remark1 = dataGridView1[21, i].Value.ToString();
                        ObjTran.Desc1__IT_Desc1 = dataGridView1[22, i].Value.ToString();
                        ObjTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());

                        // Every row is saved with rate type "P", whatever column 31 shows.
                        ObjTran.RateType__IT_RateType = "P";

                        // An empty stock or invoice quantity cell leaves that property at its
                        // existing value instead of failing the parse.
                        if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                        {
                            ObjTran.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        }

                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            ObjTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }

                        ObjTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        ObjTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                        TransactionLogString = TransactionLogString + " SubTotal : " + (dataGridView1[35, i].Value.ToString()) + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(ObjTran);


                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction " + "  End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }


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
        /// Reads the purchase's transactions and inserts one grid row for each, then runs the grid
        /// calculation with "F". It does not clear existing rows, so AddColumns should run first to
        /// leave only the hidden first row.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<PurchaseTransaction> _lstTransaction = new List<PurchaseTransaction>();
                _lstTransaction = ObjPurchaseDL.Read_TransactionNew((Id));

                blnGridChanged = false;

                for (int i = 0; i < _lstTransaction.Count; i++)
                {
                    // Inserting at i + 1 keeps the hidden first row at index 0. With two
                    // transactions, rows are inserted at 1 and 2 and numbered 1 and 2 in column 0.
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = i + 1;
                    // Every row gets the purchase id passed in, not an id from the transaction
                    // itself.
                    dataGridView1[1, i + 1].Value = (Id);

                    dataGridView1[2, i + 1].Value = _lstTransaction[i].GroupNo;
                    dataGridView1[3, i + 1].Value = _lstTransaction[i].GrpName;
                    dataGridView1[4, i + 1].Value = (_lstTransaction[i].ItemId__IT_ItemId.ToString());
                    dataGridView1[5, i + 1].Value = (_lstTransaction[i].ItemName.ToString());
                    dataGridView1[7, i + 1].Value = (_lstTransaction[i].Desc2__IT_Desc2.ToString());
                    dataGridView1[9, i + 1].Value = (_lstTransaction[i].Desc3__IT_Desc3.ToString());
                    dataGridView1[10, i + 1].Value = ("I");
                    dataGridView1[21, i + 1].Value = (_lstTransaction[i].Remark1__IT_Remark1);
                    dataGridView1[22, i + 1].Value = (_lstTransaction[i].Desc1__IT_Desc1);


                    dataGridView1[33, i + 1].Value = (Convert.ToDouble(_lstTransaction[i].InvQty__IT_InvQty.ToString()));
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(_lstTransaction[i].Pcs__IT_Pcs.ToString());

                    dataGridView1[29, i + 1].Value = Convert.ToDouble(_lstTransaction[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[31, i + 1].Value = (_lstTransaction[i].RateType__IT_RateType.ToString());
                    dataGridView1[32, i + 1].Value = (_lstTransaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[32, i + 1].Value = (_lstTransaction[i].StockQty__IT_StockQty.ToString());
                    dataGridView1[34, i + 1].Value = (_lstTransaction[i].Rate__IT_Rate.ToString());
                    dataGridView1[35, i + 1].Value = (_lstTransaction[i].SubTotal__IT_SubTotal.ToString());

                    // Within the loop, txtP and txtTotal are refreshed from columns 28 and 35 of
                    // whichever row is currently last in the grid.
                    int LastRowNum = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, LastRowNum - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, LastRowNum - 1].Value.ToString();
                }
                // Recalculates the grid only after all rows exist; blnGridChanged is set back to
                // true afterward.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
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
        /// Filters keystrokes so a text box accepts only digits, Backspace and a single decimal
        /// point. Each rejected key is marked handled so it never reaches the box.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The whole text is checked, not the selection, so once "12.5" holds a dot a
                // second '.' is refused even if it would replace the selected dot. Minus signs and
                // other control keys are always refused.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != Convert.ToChar(Keys.Back))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != Convert.ToChar(Keys.Back) && e.KeyChar != '.')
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

        public  void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreview;

                // A missing key reads as "T", so print preview starts checked by default.
                PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");

                // Only "T" and "F" change the check box; any other stored value leaves it as it
                // was.
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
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
        /// Refills the item group combo with "--ALL--" (value 0) followed by each group from the
        /// item data layer. It then selects the group matching Program.oGlobal.ItemGroupP.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> _lstitem = new List<ABM6_Item.ItemGroup>();
                _lstitem = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                // "--ALL--" takes index 0, which shifts each group one place down in the combo.
                // That is why the match below reads Items[i + 1].
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (_lstitem.Count > 0)
                {
                    for (int i = 0; i < _lstitem.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(_lstitem[i].Name__IM_ItemName.ToString(), _lstitem[i].Id__IM_ItemId));

                        if (_lstitem[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }

                    // A configured group of 0 selects "--ALL--". A nonzero id with no matching
                    // group leaves the text unset, and an empty group list skips both choices.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Rebuilds the grid from nothing: it removes all rows and columns, lets SetGridViewInvoice
        /// lay out the "PurchaseInvoiceNew" columns, and hides the first row. Fillgv relies on that
        /// first row being present, because it inserts its rows below it.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false; 

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Turning off the new-row placeholder means every row in the grid is one the code
                // added itself.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;

                // Needs SetGridViewInvoice to have created at least one row. If none exists,
                // Rows[0] throws and the catch reports it.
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
                DialogResult result1;

                result1 = MessageBox.Show("Do You want to allow Duplicate Item " , " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result1 == DialogResult.No)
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
        /// Resets the item entry fields. Pieces and rate go back to "0" rather than empty text, and
        /// the item picker's id and text are both cleared.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtsrno.Text = "";
                txtItemRemarks.Text = "";

                txtPcs.Text = "0";
                txtRate.Text = "0";

                alstItem.SelText = "";
                alstItem.SelId = 0;

                txtDesign.Text = "";
                txtBrand.Text = "";

                // Selects the first group entry, which is "--ALL--" after Fill_ComboItemGrp has
                // run. An empty combo throws here and the error is shown.
                cmbGroup.Text = cmbGroup.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the header from a list of challans. Single-value fields come from the first
        /// challan, and the challan numbers of all of them are joined. An empty list makes
        /// ObjChallan[0] throw, so nothing is filled and the error is shown.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int cnt = ObjChallan.Count; // Count Total No Of Challan 
                string strChallanNo = "";

                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();

                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();

                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();

                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                // Builds a comma-separated list and trims the trailing comma. Challans numbered 12
                // and 15 give "12,15".
                for (int i = 0; i < cnt; i++)
                {
                    strChallanNo = strChallanNo + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = strChallanNo.TrimEnd(',');

                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();

                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();

                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;

                Fill_TransactionINvoice(ObjChallan);

                // Sets the pieces and total boxes from columns 28 and 35 of the grid's last row
                // after the transaction step.
                int LastRowNum = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, LastRowNum - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, LastRowNum - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the purchase with the given id into ObjInvoice and the form, then fills the grid
        /// and the charges and totals. SaveFlag decides whether an entry date is set and whether
        /// editing is allowed.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {

                // Replaces the shared invoice object, so Set_DataObject later updates this loaded
                // record.
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);

                txtid.Text = (Convert.ToInt64(ObjInvoice.Id__IM_Id)).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();

                // The entry date is set only for new records, while the modified date below is set
                // on every load.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                // Prefix, number and suffix are also kept in the form's InvType, InvNo and
                // InvSuffix fields, alongside the text boxes.
                InvType = ObjInvoice.Prefix__IM_Prefix.ToString();

                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                InvNo = int.Parse(ObjInvoice.InvNo__IM_InvNo.ToString());

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                InvSuffix = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;

                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();

                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                // Each of these five loops picks the combo item whose Value equals the stored id.
                // If none matches, the combo text stays as it was; if several match, the last one
                // wins.
                for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    AmisysItem _item = new AmisysItem();
                    _item = (AmisysItem)cmbtaxtype.Items[i];
                    if (_item.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        cmbtaxtype.Text = _item.Text;
                    }
                }

                for (int i = 0; i < cmbInvType.Items.Count; i++)
                {
                    AmisysItem _item = new AmisysItem();
                    _item = (AmisysItem)cmbInvType.Items[i];
                    if (_item.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        cmbInvType.Text = _item.Text;
                    }
                }

                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem _item = new AmisysItem();
                    _item = (AmisysItem)cmbsales.Items[i];
                    if (_item.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = _item.Text;
                    }
                }

                for (int i = 0; i < cmbTax1.Items.Count; i++)
                {
                    AmisysItem _item = new AmisysItem();
                    _item = (AmisysItem)cmbTax1.Items[i];
                    if (_item.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        cmbTax1.Text = _item.Text;
                    }
                }

                for (int i = 0; i < cmbTax2.Items.Count; i++)
                {
                    AmisysItem _item = new AmisysItem();
                    _item = (AmisysItem)cmbTax2.Items[i];
                    if (_item.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        cmbTax2.Text = _item.Text;
                    }
                }

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }

                // Fills the grid first, then the charges and totals, which follow the grid rows.
                Fillgv(Id);
                FillSetChargesAndTotal();

                // "View" disables the whole container. Any other flag value leaves it enabled for
                // editing.
                if (SaveFlag == "View")
                {
                    gbContainer.Enabled = false;
                }
                else
                {
                    gbContainer.Enabled = true;
                }

                // The received amount box is shown only for a positive amount. A zero amount
                // leaves its visibility unchanged.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString() ;
                }
                // Runs after Fillgv so the stored bill amount replaces the total that Fillgv took
                // from the grid.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs the shared theme clear and then resets each field it lists by hand. It rebuilds the
        /// cash/credit choices and refills the tax-type and item-group combos.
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

                // Rebuilding the list puts "Credit Purchase" first, so a cleared form defaults to
                // credit.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // Refills both combos after clearing, so Clear_GridTextBoxes and Set_DataObject
                // find items to select.
                Fill_CmbTaxType();
                Fill_ComboItemGrp();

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

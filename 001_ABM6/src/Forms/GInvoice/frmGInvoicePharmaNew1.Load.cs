/*
 * Drives the pharma sales invoice form: picking a customer, filling combos, building the item
 * grid, adding or overwriting a line, loading a saved invoice and resetting for a new one. A
 * customer change reads the account row into form fields and the Discount, ClosingBal and
 * CreaditLimit fields, and enables Add and Save only when the account has a GST state code. A
 * state code change rebuilds the grid through AddColumns. SetAddItemNew checks the entry boxes,
 * writes them into fixed grid column indexes, recalculates and reads totals back from the last
 * grid row. blnGridChanged is false while the grid is being rewritten, and Flag and IntRow choose
 * between inserting a row and overwriting one. Each method catches its own exceptions, shows them
 * and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

using Weldano;
using ABM6_Item;
using ABM6_Invoice;
using ObbeNix;
using ClassLibrary1;
using ABM6_Invoice.Defination;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaNew1 : Form
    {
    #region ' Events  '
        /// <summary>
        /// Handles a change of customer selection. When SelId is 0 or less, or the account read
        /// returns no rows, the account fields are skipped, but the cash/credit list is still
        /// rebuilt and the HSN handler still runs.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // Stores the id in the shared global first, so it is already updated if a later
                // step returns early or throws.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable oTable = new DataTable();
                    // The account data comes back by ref in oTable, and only row 0 is used below.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref oTable);
                    if (oTable.Rows.Count > 0)
                    {
                        txtpymtdays.Text = oTable.Rows[0]["AD_CreditDays"].ToString();
                        txtTransport.Text = oTable.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = oTable.Rows[0]["AD_DeliveryAt"].ToString();

                        if (oTable.Rows[0]["AD_CreditDays"] != null && oTable.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = oTable.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // Resets the three fields so that a blank column gives zero instead of
                        // keeping the previous customer's value. For example, customer A with
                        // discount 5 followed by customer B with a blank discount leaves Discount
                        // at 0.
                        Discount = 0;
                        ClosingBal = 0;
                        CreaditLimit = 0;
                        if (oTable.Rows[0]["AD_Discount"] != null && oTable.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(oTable.Rows[0]["AD_Discount"].ToString());
                        }
                        if (oTable.Rows[0]["AB_Closing"] != null && oTable.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(oTable.Rows[0]["AB_Closing"].ToString());
                        }
                        if (oTable.Rows[0]["AD_CreditLimit"] != null && oTable.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(oTable.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        cmbRegisterd.Text = oTable.Rows[0]["AD_GSTType"].ToString();

                        txtDiscper.Text = Discount.ToString();

                        String StrGstateCode = txtGStateCode.Text.ToString();

                        txtGStateCode.Text = oTable.Rows[0]["AD_GStateCode"].ToString();

                        // A blank state code disables Add and Save and returns before the credit
                        // check, the rate list, the cash/credit list and the HSN refresh, so
                        // cmbCashCredit keeps its previous items.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            this.alstcustomerNew.Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }
                        // The grid is rebuilt only when the state code differs. AddColumns clears
                        // every row, so moving from a customer with code X to one with code Y
                        // discards lines already entered, while X to X keeps them.
                        if (txtGStateCode.Text != StrGstateCode)
                        {
                            AddColumns();
                        }


                        String StrMgs;

                        // A limit of 0, or a blank one, skips the check. With a limit of 50000 and
                        // a closing balance of 62000 the message shows both numbers. It only
                        // warns, and entry continues.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                StrMgs = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(StrMgs, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        int RatelistId = 0;

                        // RatelistId stays 0 when the column is blank. int.Parse throws on text
                        // such as "3.5", and the catch handles it.
                        if (oTable.Rows[0]["AD_RatelistId"] != null && oTable.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            RatelistId = int.Parse(oTable.Rows[0]["AD_RatelistId"].ToString());
                        }

                        // Scans every rate list entry and sets the combo text for an entry whose
                        // Value matches. Each item is cast to AmisysItem, and with no match the
                        // combo text stays unchanged.
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            AmisysItem oAmisysItem = new AmisysItem();
                            oAmisysItem = (AmisysItem)cmbratelist.Items[i];
                            if (oAmisysItem.Value == RatelistId)
                            {
                                cmbratelist.Text = oAmisysItem.Text;
                            }
                        }
                    }
                }
                // Three cases, each selecting the first entry. The cash customer gets Cash and UPI
                // only. The mediclaim and solvonor customers get Credit only. Any other id gets
                // Credit, Cash and UPI, with Credit first.
                if (alstcustomerNew.SelId == Program.oGlobal.CashCustomer)
                {
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Cash Sale");
                    cmbCashCredit.Items.Add("UPI Sale");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                }
                else if (alstcustomerNew.SelId == Program.oGlobal.MediclaimCustomer || alstcustomerNew.SelId == Program.oGlobal.SolvonorCustomer)
                {
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Credit Sale");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                }
                else
                {
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Credit Sale");
                    cmbCashCredit.Items.Add("Cash Sale");
                    cmbCashCredit.Items.Add("UPI Sale");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                }

                // Calls the HSN selection handler directly, after the new customer's state code
                // and GST type are in place.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                // The logged text has the form "Err ~ <form Name> ~  <method>()  :   <message>
                // Source : <source>". It is shown and logged, and the exception is not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads cmbUnit from the unit data layer as text/id pairs and selects the first. An
        /// empty list leaves the combo empty with its text unchanged. Clear_GridTextBoxes calls
        /// this, so every clear rereads the units.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> oList = new List<UnitMaster>();
                oList = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (oList.Count > 0)
                {
                    for (int i = 0; i < oList.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(oList[i].Unit__UM_Unit.ToString(), oList[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }  
        /// <summary>
        /// Rebuilds the group combo with "--ALL--" (value 0) at index 0 and each group after it.
        /// The combo preselects the group whose id equals Program.oGlobal.ItemGroup, or "--ALL--"
        /// when that id is 0. A non-zero id with no match leaves the text unchanged, and an empty
        /// list sets no text.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> oList = new List<ItemGroup>();
                oList = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (oList.Count > 0)
                {
                    for (int i = 0; i < oList.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(oList[i].Name__IM_ItemName.ToString(), oList[i].Id__IM_ItemId));
                        if (oList[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                                // The +1 skips the leading "--ALL--" entry. A match at list index
                                // 2 selects combo item 3.
                                cmbGroup.Text = cmbGroup.Items[i+1].ToString();

                        }

                    }
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
       

        /// <summary>
        /// Clears all rows and columns and lets AmiGridView build the "SalesGInvoiceNew" layout,
        /// which fixes the column indexes used in SetAddItemNew. The layout must create at least
        /// two rows, or the row indexing below throws and the catch handles it. blnGridChanged is
        /// set back to true only when every step succeeds.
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

                AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceNew", ref dataGridView1);

                // Row 0 of the layout is hidden. Item rows go after it, which is why the insert
                // index in SetAddItemNew starts at 1.
                dataGridView1.Rows[0].Visible = false;

                DataGridViewCheckBoxCell oCheck = new DataGridViewCheckBoxCell();

                // With AllowUserToAddRows off, Count - 2 is the second-to-last real row. Its first
                // cell becomes a checkbox cell set to checked.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = oCheck;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
  
        /// <summary>
        /// Validates in a fixed order: item, batch, blank boxes set to "0", confirmation for zero
        /// pieces or rate, duplicate prompt, then stock. After that it writes the line,
        /// recalculates the grid and resets for the next entry. Any failed check returns without
        /// touching the grid.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {    
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.alstItem.Focus();
                    return;
                }

                // A selected batch is required because its AmisysItem Value becomes the batch id
                // in column 6.
                if (cmbbatch.Items.Count == 0 || cmbbatch.SelectedItem == null)
                {
                    MessageBox.Show("Please select batch", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbbatch.Focus();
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

                if (txtFreeQty.Text.ToString() == "")
                {
                    txtFreeQty.Text = "0";
                }

                // Zero or negative pieces needs a Yes to continue. The rate check below works the
                // same way.
                if (Convert.ToDouble (txtPcs.Text.ToString()) <= 0)
                {
                    DialogResult rest = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rest == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }

                }

                if (Convert.ToDouble (txtRate.Text.ToString()) <= 0)
                {
                    DialogResult rest = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rest == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }

                }


                // intRow begins at 1 because row 0 is hidden, and each "I" row adds one. With two
                // item rows the new row is inserted at index 3.
                int intRow = 1;
                String SplitOrNot = "";
                double TotalQty = 0;
                int intCount = dataGridView1.Rows.Count;
                // Looks for item rows (column 10 "I") with the same item id in column 4, skipping
                // row IntRow and the last 34 rows. TotalQty is reset at each match, so after the
                // loop it holds pieces plus free (columns 14 and 15) of the last matching row.
                for (int i = 0; i < intCount - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            SplitOrNot = "T";
                            TotalQty = 0;
                            if (!string.IsNullOrEmpty(dataGridView1[14, i].Value.ToString()))
                                TotalQty = TotalQty + Convert.ToDouble(dataGridView1[14, i].Value.ToString());
                            if (!string.IsNullOrEmpty(dataGridView1[15, i].Value.ToString()))
                                TotalQty = TotalQty + Convert.ToDouble(dataGridView1[15, i].Value.ToString());
                        }
                    }
                }
                if (SplitOrNot.ToString() == "T")
                {
                    DialogResult rest = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rest == DialogResult.No)
                    {
                        this.alstItem.Focus();
                        return;
                    }
                }

                Double Qty = Convert.ToDouble(txtPcs.Text.ToString()) + Convert.ToDouble(txtFreeQty.Text.ToString());

                Double AvailableStock = Convert.ToDouble(txtstock.Text.ToString()) - TotalQty;

                if (Qty > AvailableStock)
                {
                    MessageBox.Show("(-)ve stock is not allowed...");
                    txtPcs.Focus();
                    return;
                }


                blnGridChanged = false;

                // Flag "N" inserts a new row after the existing item rows. Any other value
                // overwrites row IntRow, which must then be a valid index, since
                // Clear_GridTextBoxes leaves it at -1.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intRow = intRow + 1;
                        }
                    }                     
                    
                    dataGridView1.Rows.Insert(intRow, 1);

                }
                else
                {
                    intRow = IntRow;
                }

                //Grid Column Value BIND
                dataGridView1[0, intRow].Value = intRow;
                // Column indexes follow the AddColumns layout. Column 10 "I" is what the counting
                // and duplicate loops look for, and columns 14 and 15 are the pieces and free
                // quantity used by the stock check. Pieces are stored as text in column 14 and as
                // numbers in columns 28 and 33.
                dataGridView1[1, intRow].Value = 0;
                dataGridView1[2, intRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intRow].Value = alstItem.SelId;
                dataGridView1[5, intRow].Value = alstItem.SelText;
                dataGridView1[7, intRow].Value = cmbbatch.Text;
                // Column 7 takes the batch text and column 6 the batch id from the selected item's
                // Value.
                dataGridView1[6, intRow].Value = ((AmisysItem)cmbbatch.SelectedItem).Value.ToString();
                dataGridView1[10, intRow].Value = "I";
                dataGridView1[28, intRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[16, intRow].Value = txtPacking.Text;
                dataGridView1[17, intRow].Value = dtpExpdate.Value.ToString();
                dataGridView1[18, intRow].Value = txtmrp.Text.ToString();
                dataGridView1[19, intRow].Value = txtpts.Text.ToString();
                dataGridView1[20, intRow].Value = txtptr.Text.ToString();
                dataGridView1[14, intRow].Value = txtPcs.Text.ToString();
                dataGridView1[15, intRow].Value = txtFreeQty.Text.ToString();
                dataGridView1[31, intRow].Value = "P";
                dataGridView1[33, intRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, intRow].Value = double.Parse(txtRate.Text);
                dataGridView1[35, intRow].Value = double.Parse(txtTotal1.Text.ToString());
                dataGridView1[11, intRow].Value = alstHSNCode.SelText;
                dataGridView1[12, intRow].Value = alstHSNCode.SelId;


                // Column 40 keeps the discount text as typed, and column 41 gets it without "%" or
                // "=" and trimmed. "5%" becomes "5", and "=10" becomes "10".
                String str = "";

                str = txtDiscper.Text.ToString();

                dataGridView1[40, intRow].Value = str.ToString();

                str = str.Replace("%", string.Empty);

                str = str.Replace("=", string.Empty);

                dataGridView1[41, intRow].Value = str.Trim();
                dataGridView1[42, intRow].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, intRow].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, intRow].Value = txtcgstper.Text.ToString();
                dataGridView1[47, intRow].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, intRow].Value = txtsgstper.Text.ToString();
                dataGridView1[49, intRow].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, intRow].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, intRow].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, intRow].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, intRow].Value = txtNetAmt.Text.ToString();
                dataGridView1.CurrentCell = dataGridView1[0, intRow];

                // Recalculates the whole grid after the line is written and before the totals are
                // read from the last row.
                AmiGridView.InvoiceGridCalculate_NoGST_Final(ref dataGridView1, "", "");

                blnGridChanged = true;

                // After the calculation the last row holds the totals: pieces in column 28 and net
                // amount in column 55.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns to add mode. Clear_GridTextBoxes also resets IntRow to -1 and empties
                // the entry boxes.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
              
                // The focus target comes from the company INI (section Invoice, key AddItemFocus,
                // default "Group"). "Item" focuses the item list, "Barcode" leaves focus where it
                // is, and any other value focuses the group combo.
                string FocusPoint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (FocusPoint == "Item")
                {
                    this.alstItem.Focus();
                }
                else if (FocusPoint == "Barcode")
                {
                }
                else
                {
                    cmbGroup.Focus();
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }  

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // SetAddItemNew catches its own exceptions, so this handler only sees failures
                // outside that call.
                SetAddItemNew();              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        
        

            
        /// <summary>
        /// Resets the line entry boxes, sets IntRow to -1, empties the batch list and reloads
        /// units. Flag and the Add button text are not changed here.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                txtFreeQty.Text = "";
                alstItem.Clear();
                txtRate.Text = "";

                // The discount box returns to the current customer's default rather than blank.
                // With Discount at 5 it shows "5".
                txtDiscper.Text = Discount.ToString();

                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                txtptr.Text = "";
                txtpts.Text = "";
                txtmrp.Text = "";
                txtPacking.Text = "";
                txtstock.Text = "";
                cmbbatch.Items.Clear();
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads invoice Id of type "I" into the form. Header fields come first, then Fillgv fills
        /// the grid and FillSetChargesAndTotal the charges, then the grid is recalculated and the
        /// total is read from column 55 of the last row.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");

                // Int32.Parse throws if the stored customer id does not fit an int, and the catch
                // handles it.
                alstcustomerNew.SelId = Int32.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;


                dtpCreatedOn.Value = ObjInvoice.EntryDate__IM_EntryDate;
                // EditDirectFlag becomes "T" when challan ids are present and not "0". No other
                // value is set here.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                {
                    EditDirectFlag = "T";
                }
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                cmbBank.SelectedValue = ObjInvoice.AgentId__IM_AgentId;


                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {
                    AmisysItem oAmisysItem = new AmisysItem();
                    oAmisysItem = (AmisysItem)cmbratelist.Items[i];
                    if (oAmisysItem.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = oAmisysItem.Text;
                    }
                }
                cmbCashCredit.Text = ObjInvoice.CashCredit__IM_CashCredit;
                
                // Maps the stored "Cash" and "Credit" to the combo labels. Other stored values,
                // such as "UPI Sale", are shown as they are.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                else
                {
                    cmbCashCredit.Text = ObjInvoice.CashCredit__IM_CashCredit;
                }
                
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();

                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();

                // The patient address box is filled from the invoice's PackedBy field, and the GST
                // type below comes from Remarks3.
                txtpatientAddress.Text = ObjInvoice.PackedBy__IM_PackedBy.ToString();

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;

                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                AmiGridView.InvoiceGridCalculate_NoGST_Final(ref dataGridView1, "", "");
                blnGridChanged = true;

                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                if (ObjInvoice.ReceivedAmount > 0)
                {
                    this.alstcustomerNew.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a new invoice: generic control clear, a new Invoice object, the
        /// default cash/credit and GST type lists, and refilled combos. It also reads the suffix
        /// from the INI key "Suffix" plus Program.MyYear in section Common, defaulting to empty.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                alstcustomerNew.Clear();
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Items.Add("UPI Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();
                // These fields are zeroed before Clear_GridTextBoxes so the discount box it fills
                // shows 0 and not the last customer's discount.
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;

                Clear_GridTextBoxes();
                    
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                txtSuffix.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix"+Program.MyYear, "");
                dtpCreatedOn.Value = DateTime.Now;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    #endregion ' Functions '
         
    }
}

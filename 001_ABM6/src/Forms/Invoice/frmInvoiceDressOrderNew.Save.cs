/*
 * Holds the add-item, load, clear, save and print logic of the invoice entry form. SetAddItemNew
 * checks the item entry boxes and writes one item row into dataGridView1, either as a new row or
 * over the row being edited. btnSave_Click validates the header, builds ObjInvoice through
 * Set_DataObject and saves it through Program.ObjInvoiceDL. Fill_ControlsWithData loads a stored
 * invoice for editing. After a successful save the user may print through Print_Invoice1 or
 * Print_DelivaryChallan_Double, with the choice made by INI entries. The row mode Flag, the edited
 * row IntRow, SaveFlag and EditId are form state shared across these methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ClassLibrary1;
using ABM6_Invoice.Defination;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Reference.Defination;
using ABM6_Reference;
using ABM_6.Reports;
using LorraTor;



namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressOrderNew : Form
    {

        #region Alst Grid Edit....

        /// <summary>
        /// Validates the item entry boxes and copies them into a grid row; on any failed check it
        /// focuses the offending box and returns without touching the grid. Flag decides the target
        /// row: "N" inserts a new row, any other value overwrites the row in IntRow. Exceptions are
        /// shown and logged, not rethrown.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // A SelId of 0 means no item is chosen in the lookup.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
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
                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }

                // In MTRS mode a zero or negative quantity is accepted without asking; only PCS
                // mode asks for confirmation.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                { }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Any answer other than No lets the zero value through; No returns to the
                        // box.
                        if (result != DialogResult.No)
                        { }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }


                // Unlike the quantity check, the zero-rate prompt applies whatever unit is
                // selected.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No)
                    { }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }


                }


                // For One Entry Row
                int intRow = 1;

                // Set to "T" when another item row already holds the same item id.
                string strDuplicate = "";
                int intGridRows = this.dataGridView1.Rows.Count;
                for (int i = 0; i < intGridRows - 34; i++)
                {
                    // Only rows whose column 10 is "I" count as item rows, and the row in IntRow
                    // is left out so an item being edited is not reported as a duplicate of
                    // itself. Clear_GridTextBoxes sets IntRow to -1, so in add mode no row is left
                    // out.
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        // Column 4 holds the item id; the comparison is on text, so SelId is
                        // turned into a string first.
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString()) // IM_ItemId 
                        {
                            strDuplicate = "T";
                        }
                    }
                }

                if (strDuplicate.ToString() == "T")
                {
                    // Yes or any non-No answer lets the duplicate item be added; No sends focus
                    // back to the item lookup.
                    DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No)
                    { }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }


                // In add mode the new row goes after the existing item rows: intRow starts at 1
                // and gains one per "I" row. For example, with two item rows intRow becomes 3 and
                // one blank row is inserted at index 3.
                if (Flag == "N")
                {
                    for (int i = 0; i <= this.dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intRow++;
                        }
                    }

                    // Insert row in dataGridview1
                    dataGridView1.Rows.Insert(intRow, 1);
                }
                else
                {
                    // In edit mode the row picked for editing is overwritten in place and no row
                    // is inserted.
                    intRow = this.IntRow;
                }

                // The serial number in column 0 is the row index itself.
                dataGridView1[0, intRow].Value = intRow;   // Sr No
                // An IM_Id of 0 marks a line that has no stored detail id.
                dataGridView1[1, intRow].Value = 0;     // IM_Id
                dataGridView1[2, intRow].Value = alstItem.SelGroupId.ToString();     // IM_ItemGroupId
                dataGridView1[3, intRow].Value = alstItem.SelGroup.ToString(); // IG_ItemGroup
                dataGridView1[4, intRow].Value = alstItem.SelId;     // IM_ItemId
                dataGridView1[5, intRow].Value = alstItem.SelText;   // IM_ItemName

                dataGridView1[21, intRow].Value = txtItemRemarks.Text; // IM_Remarks

                // Marks the row as an item row, which is what the duplicate check and the row
                // count above look for.
                dataGridView1[10, intRow].Value = "I";              // Flag

                dataGridView1[12, intRow].Value = 0;             // Duplicate Flag

                dataGridView1[26, intRow].Value = txtCut.Text.ToString();
                dataGridView1[28, intRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, intRow].Value = txtCut.Text.ToString();

                // Only the exact text "PCS" stores "P"; any other text, including "MTRS", stores
                // "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intRow].Value = "P";
                }
                else
                {
                    dataGridView1[31, intRow].Value = "M";
                }

                dataGridView1[33, intRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, intRow].Value = double.Parse(txtRate.Text);

                // The line amount in column 35 is quantity times rate; for example 12 pieces at
                // 45.5 gives 546.
                double x = Convert.ToDouble(txtPcs.Text);
                double y = Convert.ToDouble(txtRate.Text);
                double z = x * y;

                dataGridView1[35, intRow].Value = z;

                dataGridView1[21, intRow].Value = txtItemRemarks.Text;


                // Moves the grid cursor to the row just written.
                dataGridView1.CurrentCell = dataGridView1[0, intRow];
                // The quantity and total boxes are refreshed from columns 28 and 35 of the grid's
                // last row, not from the row just written.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns the form to add mode so the next click inserts a new row instead of
                // overwriting this one.
                Flag = "N";
                btnAdd.Text = "&Add";



                // Clears the entry boxes and resets IntRow, ending any edit of a row.
                Clear_GridTextBoxes();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs SetAddItemNew, then moves focus according to the Invoice/AddItemFocus entry of the
        /// company INI file.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                string ItemFocusLoc;
                // Default "Group" is used when the entry is absent.
                ItemFocusLoc = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (ItemFocusLoc == "Item")
                {
                    // "Item" focuses the item lookup, "Barcode" leaves focus where it is, and any
                    // other value focuses the group combo.
                    alstItem.Focus();
                }
                else if (ItemFocusLoc == "Barcode")
                { }
                else
                {
                    cmbGroup.Focus();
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
        /// Resets the item entry boxes after a row is added or when an edit ends, and puts focus
        /// back on the group combo.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {

                // -1 points at no grid row, so the duplicate check in SetAddItemNew leaves out no
                // row until a row is picked for editing.
                IntRow = -1;
                // txtCut is not cleared here and keeps its last value for the next item.
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        #region Fill Controls With Data

        /// <summary>
        /// Loads the invoice with the given Id and fills the header controls, the item grid and the
        /// totals from it, ready for editing. The read passes the type code "I" together with the
        /// Id. The loaded object stays in ObjInvoice for the later save.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {

                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");

                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // Selects the sales account whose Value equals the stored account id by setting
                // the combo text; if no item matches, the combo text is left as it was.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = ((AmisysItem)cmbSales.Items[i]);
                    if (obj.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = obj.Text;
                    }

                }


                // The rate list combo is matched the same way, by Value against the stored rate
                // list id.
                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = ((AmisysItem)cmbratelist.Items[i]);
                    if (obj.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = obj.Text;
                    }

                }

                // The stored value "Cash" maps to "Cash Sale"; any other stored value shows as
                // "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    
                    cmbCashCredit.Text = "Credit Sale";
                }
                SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;

                // An invoice linked to an order keeps that link: the order number box and the
                // order button are disabled so the order cannot be changed.
                if (SelectedOrderId > 0)
                {
                    txtOrderNo.Enabled = false;
                    btnOrder.Enabled = false;
                }


                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR and order dates are copied only when their numbers are present, so empty
                // entries keep the pickers' current dates.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                if (txtOrderNo.Text != "") { dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate; }

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();
                txtPackedby.Text = ObjInvoice.PackedBy__IM_PackedBy.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                // Fillgv fills the item grid from the loaded invoice, and then
                // FillSetChargesAndTotal sets the charges and totals from it.
                Fillgv(Id, ObjInvoice);

                FillSetChargesAndTotal();
                // Marks the grid as changed after loading; btnSave_Click resets it to false after
                // a save attempt.
                blnGridChanged = true;



                // The received amount box is shown only when part of the bill has already been
                // received.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The total box ends with the stored bill amount, replacing any total shown by the
                // steps above.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                // Once money has been received against the invoice, the customer lookup is locked.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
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


        #region Clear_Controls

        /// <summary>
        /// Resets the form to a blank new-invoice state: AmiTheme clears the controls first, then
        /// the lookups, the text boxes and the combo defaults are set. The sales account, item
        /// group and rate list combos are refilled last.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);

                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";

                alstHaste.Clear();
                txtChallanNo.Text = "";

                txtBaleNo.Text = "";
                txtBaleNo.Text = "";

                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                // The cash/credit items are rebuilt so "Credit Sale" is item 0 and becomes the
                // default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // The unit combo is rebuilt with "PCS" first, so new lines default to pieces.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                // A new invoice starts with one bale.
                txtNoOfBales.Text = "1";

                fill_comboSales();
                Fill_ComboItemGrp();
                fill_comboRateList();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnSave_Click

        /// <summary>
        /// Saves the invoice shown on the form: first the three dates, the invoice number and the
        /// sales account are checked, then ObjInvoice is built and checked, then it is saved as a
        /// new record or as an update according to SaveFlag. Every failed check shows a message and
        /// returns before anything is saved. After a save attempt the grid is reset, the next
        /// invoice number is fetched, and printing may be offered.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // Holds the Save result; it is also passed to the print methods as the id of the
                // saved invoice.
                Int64 intRetVal = 0;
                // Stays "T" unless the save fails; it then decides whether printing is offered.
                string FlagForecurrentForm = "T";
                string strAlret = "";
                // Each date must pass MyString.Validate_Date_License; on failure that call fills
                // strAlret with the message shown.
                if (!MyString.Validate_Date_License(this.dtpDate.Value, ref strAlret))
                {
                    System.Windows.Forms.MessageBox.Show(strAlret, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                strAlret = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strAlret))
                {
                    System.Windows.Forms.MessageBox.Show(strAlret, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                strAlret = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strAlret))
                {
                    System.Windows.Forms.MessageBox.Show(strAlret, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                // The cast reads the selected item's Value; when no sales account is selected this
                // throws, and the catch below reports it.
                Int64 salesAccountId = ((AmisysItem)cmbSales.SelectedItem).Value;
                List<ABM6_Invoice.Defination.Invoice> objInvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                int InwNo__Im_InvNo = int.Parse(txtInvNo.Text.ToString());
                // Checks whether another invoice already uses this prefix, suffix and number under
                // the same sales account. EditId is passed as well, so an invoice being edited can
                // be left out of the match.
                bool blnDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_BySalesAccId(txtPrefix.Text, txtSuffix.Text, salesAccountId, int.Parse(txtInvNo.Text.ToString()), EditId);

                if (blnDuplicate)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // These two accounts are set in Program.oGlobal; when one of them is selected the
                // user must confirm saving under it.
                if (salesAccountId == Program.oGlobal.RateDiffAcc ||
                    salesAccountId == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult result = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        this.cmbSales.Focus();
                        return;
                    }
                }

                // Builds ObjInvoice from the form and grid; the item count and bill amount checks
                // below read that object, so this must run first.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                // A bill smaller than the amount already received is refused outright, with no
                // prompt.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SaveFlag == "New")
                {
                    // A new invoice must have a customer selected.
                    if (this.alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // New records are saved with an empty where condition.
                    ObjInvoice.WhereCondition = "";
                    intRetVal = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // A result of 9 from Save means the bill number is already taken. On Yes the
                    // number is raised by one and btnSave_Click runs again, which repeats every
                    // check; for example, a taken bill 57 is retried as 58. The return that
                    // follows keeps this call from carrying on after the repeated save.
                    if (intRetVal == 9)
                    {
                        strAlret = "Bill No " + InwNo__Im_InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        strAlret = strAlret + " Do you want to incerement bill no from " + InwNo__Im_InvNo.ToString() + " to " + (InwNo__Im_InvNo + 1).ToString() + " ???";
                        DialogResult duplicateresult = MessageBox.Show(strAlret, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (duplicateresult == DialogResult.No)
                        {
                            txtInvNo.Focus();
                            return;
                        }
                        else if (duplicateresult == DialogResult.Yes)
                        {
                            this.txtInvNo.Text = (InwNo__Im_InvNo + 1).ToString();
                            this.btnSave_Click(sender, e);
                            return;
                        }

                    }

                    // Any positive result other than 9 counts as a saved new record, and the form
                    // is cleared for the next invoice.
                    if (intRetVal > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Clear_Controls();

                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Marks the failure so no print prompt is shown.
                        FlagForecurrentForm = "F";
                    }

                }
                else if (SaveFlag == "Edit")
                {
                    if (this.alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }

                    // EditId is set from the loaded invoice so later duplicate checks leave this
                    // record out.
                    EditId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    
                    ObjInvoice.SaveFlag = "Edit";
                    // The update is aimed at the loaded invoice by its IM_Id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    intRetVal = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // In edit mode a taken bill number is not raised automatically; the user must
                    // change it.
                    if (intRetVal == 9)
                    {
                        strAlret = "Bill No " + InwNo__Im_InvNo.ToString() + "   Already Exists " + Environment.NewLine;

                        MessageBox.Show(strAlret);
                        txtInvNo.Focus();
                        return;

                    }
                    // An update counts as done only when Save returns more than 1; the form is
                    // then cleared and closed.
                    if (intRetVal > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Clear_Controls();
                        this.Close();

                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        FlagForecurrentForm = "F";
                    }
                }

                // Resets the changed flag set by Fill_ControlsWithData, whether or not the save
                // worked.
                blnGridChanged = false;

                // After a positive result the grid rows and columns are removed and AddColumns
                // builds the columns again.
                if (intRetVal > 0)
                {
                    this.dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    this.AddColumns();
                }

                // Fetches the next invoice number for the next entry.
                Get_InvNo();
                alstcustomerNew.Focus();

                Int64 SavedId = intRetVal;
                // Chooses the print layout from SalesInvoiceNew/PrintFlag; "InvoiceD" is the
                // default when the entry is absent.
                string PrintOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");

                // This read is skipped after a failed save, so printing is offered only when the
                // save succeeded and the INI entry allows it. It reads the same key as PrintOption,
                // with "F" as its default.
                if (FlagForecurrentForm != "F")
                    FlagForecurrentForm = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                // Printing is offered only when FlagForecurrentForm is not "F".
                if (FlagForecurrentForm != "F")
                {
                    DialogResult PrintResult;
                    PrintResult = MessageBox.Show("Do You want to Print Challan ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Declining the print closes the form when it was opened with DirectFlag "T";
                    // in every case the method returns here.
                    if (PrintResult == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus(); return;

                    }

                    // "Challan" and "Challan-Double" print a delivery challan; any other value
                    // prints the invoice through the selection dialog.
                    if (PrintOption == "Challan") { Print_DelivaryChallan_Double(intRetVal.ToString(), PrintOption); }
                    else if (PrintOption == "Challan-Double") { Print_DelivaryChallan_Double(intRetVal.ToString(), PrintOption); }
                    else { Print_Invoice1(intRetVal.ToString()); }
                }
                else { alstcustomerNew.Focus(); }

                if (FlagForecurrentForm == "F")
                {
                    alstcustomerNew.Focus();
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // A form opened with DirectFlag "T" closes once the save has run.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Print_Invoice1
        /// <summary>
        /// Prints the saved invoice by asking the user for the invoice type, then opening one or
        /// two report viewers. frmInvoiceMultiTypeNew is shown modally and returns the chosen
        /// items, the ids and the report names. StrRefIds is the saved invoice id from
        /// btnSave_Click.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            int Max = dataGridView1.Rows.Count - 1;

            string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew ofrmckli = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            ofrmckli.SectionName = "DBSalesInvoiceList";
            ofrmckli.InvoiceFlag = "OLD";
            // The dialog's results are read only after it closes.
            ofrmckli.ShowDialog();
            string[] item = ofrmckli.item;
            string[] ReportName;
            string Ids = ofrmckli.Ids;
            ReportName = ofrmckli.ReportNameInvoice;
            // An empty selection prints nothing.
            if (item.Length == 0)
            {
                return;
            }

            int max;
            max = item.Length;

            // The "Y" or "N" flag is passed to the report as HeaderVisible, depending on the
            // with-address checkbox.
            string Withaddress="N";
            if (this.ChkWithAddress.Checked)
            {
                Withaddress = "Y";
            }
            else
            {
                Withaddress = "N";
            }
            ABM_6.Reports.Master.rptViewer _FrmPViewer = new ABM_6.Reports.Master.rptViewer();
            // rptname takes the second report name when there is one and the first otherwise.
            _FrmPViewer.ReportName = ReportName[0] + ".rpt";       //Report Name
              string rptname = ReportName[0] + ".rpt";
              if (ReportName.Length>1)
              {
                  rptname = ReportName[1] + ".rpt";
              }

            // With only one report name, or two equal names, the names match and a single viewer
            // is opened. With two different names this test fails and the else branch opens one
            // viewer for each report; for example, ["InvA", "InvB"] opens InvA.rpt and then
            // InvB.rpt.
            if (rptname == _FrmPViewer.ReportName)
            {

                _FrmPViewer.ReportPath = Program.oGlobal.RptPath;


                // An unchecked preview box sets DirectPrint to "T" on the viewer.
                if(!chkPrintPreview.Checked)
                {
                    _FrmPViewer.DirectPrint = "T";
                }

                

                string FooterName = Program.CmpName;
                string DMFactor;

                // DMFactor is read from DBSalesInvoiceList/MaxCounter1, defaulting to "20", and
                // passed on as a report parameter.
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> objrecon11 = new List<AmisysItem>();

                // Each parameter is passed as an AmisysItem whose first argument is the parameter
                // name and whose third is its value.
                objrecon11.Add(new AmisysItem("HeaderVisible", 0, Withaddress, 0));
                objrecon11.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));  //ids
                // strIds1 carries the saved invoice id, and strIds2 carries the ids returned by
                // the selection dialog.
                objrecon11.Add(new AmisysItem("strIds2", 0, Ids, 0));  //ids
                objrecon11.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                objrecon11.Add(new AmisysItem("FooterName", 0, FooterName, 0));

                _FrmPViewer.ParameterList = objrecon11;
                // The viewer is shown without waiting, so this method returns while the report is
                // still open.
                _FrmPViewer.Show();
            }
            else
            {
                _FrmPViewer.ReportPath = Program.oGlobal.RptPath;


                if (!chkPrintPreview.Checked)
                {
                    _FrmPViewer.DirectPrint = "T";
                }
                string FooterName = Program.CmpName;
                string DMFactor;

                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> objrecon11 = new List<AmisysItem>();

                objrecon11.Add(new AmisysItem("HeaderVisible", 0, Withaddress, 0));
                objrecon11.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));  //ids
                objrecon11.Add(new AmisysItem("strIds2", 0, Ids, 0));  //ids
                objrecon11.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                objrecon11.Add(new AmisysItem("FooterName", 0, FooterName, 0));

                _FrmPViewer.ParameterList = objrecon11;
                _FrmPViewer.Show();
                // A second viewer is built for the second report name, with the same path, print
                // mode and parameters as the first.
                _FrmPViewer = new ABM_6.Reports.Master.rptViewer();
                _FrmPViewer.ReportName = ReportName[1] + ".rpt";
                _FrmPViewer.ReportPath = Program.oGlobal.RptPath;


                if (!chkPrintPreview.Checked)
                {
                    _FrmPViewer.DirectPrint = "T";
                }

                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                objrecon11 = new List<AmisysItem>();

                objrecon11.Add(new AmisysItem("HeaderVisible", 0, Withaddress, 0));
                objrecon11.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));  //ids
                objrecon11.Add(new AmisysItem("strIds2", 0, Ids, 0));  //ids
                objrecon11.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                objrecon11.Add(new AmisysItem("FooterName", 0, FooterName, 0));

                _FrmPViewer.ParameterList = objrecon11;
                _FrmPViewer.Show();
            }
        }
        #endregion

        #region Print_DelivaryChallan_Double
        /// <summary>
        /// Prints the saved record as a delivery challan or a packing slip through one report
        /// viewer. Flag chooses the report file and the header text. StrRefIds is the saved invoice
        /// id.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            string Withaddress = "N";
            if (this.ChkWithAddress.Checked)
            {
                Withaddress = "Y";
            }
            else
            {
                Withaddress = "N";
            }
            string HeaderName = "D E L I V E R Y  C H A L L A N";
            ABM_6.Reports.Master.rptViewer _FrmPViewer = new ABM_6.Reports.Master.rptViewer();
            // DeliveryChallanReport.Rpt is used unless Flag is "Challan-Double", which switches to
            // the double layout.
            _FrmPViewer.ReportName = "DeliveryChallanReport.Rpt";

            if (Flag == "Challan")
            {
                HeaderName = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                _FrmPViewer.ReportName = "DeliveryChallanReportDouble.Rpt";
                HeaderName = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                HeaderName = "P A C K I N G   S L I P";
            }

            _FrmPViewer.ReportPath = Program.oGlobal.RptPath;


            // As in Print_Invoice1, an unchecked preview box sets DirectPrint to "T".
            if (!chkPrintPreview.Checked)
            {
                _FrmPViewer.DirectPrint = "T";
            }
            string DMFactor;

            // The row factor here comes from the ChallanList section, not the invoice section, and
            // also defaults to "20".
            DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> objrecon11 = new List<AmisysItem>();

            objrecon11.Add(new AmisysItem("HeaderVisible", 0, Withaddress, 0));

            

            objrecon11.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            objrecon11.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            objrecon11.Add(new AmisysItem("Header", 0, HeaderName, 0));
            // Only strIds1 is passed here; unlike Print_Invoice1, this report gets no second id
            // list.
            objrecon11.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));


            _FrmPViewer.ParameterList = objrecon11;
            _FrmPViewer.Show();
        }

        #endregion
    }
}

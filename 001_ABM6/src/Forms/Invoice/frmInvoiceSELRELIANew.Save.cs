/*
 * Adds and edits invoice lines in a DataGridView, loads a saved invoice or a set of challan
 * details into the form, saves the invoice and offers to print it. SetAddItemNew checks the item
 * entry boxes and writes one grid row using fixed column indexes: 4 item id, 10 row kind "I", 28
 * pieces, 29 metres, 34 rate and 35 amount. It then calls Clear_GridTextBoxes, which sets IntRow
 * back to -1. btnSave_Click runs its checks, reads ObjInvoice after Set_DataObject, saves through
 * Program.ObjInvoiceDL, resets the grid and can pass the saved id to Direct_Print_AfterSave. Flag,
 * IntRow, SaveFlag, DirectFlag and blnGridChanged are form fields that these methods share.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LorraTor;
using Weldano;
using ClassLibrary1;

using ABM_6.Reports.Master;
using ABM6_Invoice;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Item;
using ABM6_Reference;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSELRELIANew : Form
    {
        public void SetAddItemNew()
        {
            try
            {
                // An item must be chosen before any other check runs.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", @"Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.alstItem.Focus();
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

                // Only the quantity for the chosen unit must be positive: pieces in PCS mode,
                // metres otherwise. A MTRS line may therefore carry zero pieces.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Enter Pcs  ", " ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // In PCS mode the warning concerns pieces, and focus goes to the pieces
                        // box.
                        txtPcs.Focus(); return;
                    }

                }
                else
                {
                    if (Convert.ToDouble(txtCut.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Enter Mtrs  ", " ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtCut.Focus(); return;
                    }
                }

                // A zero or negative rate goes through only if the user answers Yes; No returns
                // with focus on the rate box.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = new DialogResult();
                    dr = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.No)
                    {
                    }
                    else
                    {
                        this.txtRate.Focus(); return;
                    }
                }

                // New Row Save in Grid
                int IntRow1 = 1;
                String strflag = "";
                // Looks for another item row (column 10 is "I") that holds the same item id in
                // column 4. The row at IntRow is skipped so an edited row does not match itself;
                // while IntRow is -1, every item row is compared.
                int i = this.dataGridView1.Rows.Count;
                for (int j = 0; j < i; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I" && j != IntRow)
                    {
                        if (this.dataGridView1[4, j].Value.ToString() == this.alstItem.SelId.ToString())
                        {
                            strflag = "T";
                        }
                    }
                }
                // Answering No to the duplicate prompt returns before anything is written to the
                // grid.
                if (strflag.ToString() == "T")
                {
                    DialogResult dr = new DialogResult();
                    dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.No)
                    {
                    }
                    else
                    {
                        this.alstItem.Focus(); return;
                    }
                }

                // For a new line, the insert index is one more than the number of item rows. With
                // 3 rows marked "I", IntRow1 becomes 4 and one blank row is inserted at index 4.
                if (this.Flag == "N")
                {
                    for (int j = 0; j <= this.dataGridView1.Rows.Count - 1; j++)
                    {
                        if (dataGridView1[10, j].Value.ToString() == "I")
                        {
                            IntRow1 = IntRow1 + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(IntRow1, 1);
                }
                else
                {
                    IntRow1 = this.IntRow;
                }

                // Column 0 gets the grid index itself as the line number, and column 1 gets the
                // selected customer id.
                dataGridView1[0, IntRow1].Value = IntRow1;
                dataGridView1[1, IntRow1].Value = this.alstcustomerNew.SelId;
                dataGridView1[2, IntRow1].Value = this.alstItem.SelGroupId.ToString();
                dataGridView1[3, IntRow1].Value = this.alstItem.SelGroup.ToString();
                dataGridView1[4, IntRow1].Value = this.alstItem.SelId;
                dataGridView1[5, IntRow1].Value = this.alstItem.SelText;
                dataGridView1[21, IntRow1].Value = this.txtItemRemarks.Text;
                // The "I" marker is what the duplicate check and the new-row count above look for.
                dataGridView1[10, IntRow1].Value = "I";

                dataGridView1[28, IntRow1].Value = this.txtPcs.Text.ToString();
                dataGridView1[29, IntRow1].Value = this.txtCut.Text.ToString();
                double q;
                // q is the billed quantity: pieces in PCS mode, metres otherwise. Column 31
                // records which one was used with "P" or "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    q = Convert.ToDouble(txtPcs.Text);
                    dataGridView1[31, IntRow1].Value = "P";
                }
                else
                {
                    q = Convert.ToDouble(txtCut.Text);
                    dataGridView1[31, IntRow1].Value = "M";
                }
                // Column 33 is filled from the pieces box in both modes, while the amount below
                // uses q.
                dataGridView1[33, IntRow1].Value = double.Parse(txtPcs.Text.ToString());  // Invoice Qty
                dataGridView1[34, IntRow1].Value = double.Parse(txtRate.Text);
                double w = Convert.ToDouble(txtRate.Text);
                // Amount = q × rate. For example, MTRS mode with 12.5 metres at rate 40 puts 500
                // in column 35, while PCS mode with 10 pieces at the same rate puts 400.
                double d = q * w;
                dataGridView1[35, IntRow1].Value = d;
                // The current cell first goes to the grid's last row and then settles on the row
                // just written.
                this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.Rows.Count - 1];
                this.dataGridView1.CurrentCell = this.dataGridView1[0, IntRow1];
                // txtP and txtTotal are read from the grid's last row, not from the row just
                // written.
                this.txtP.Text = this.dataGridView1[28, this.dataGridView1.Rows.Count - 1].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value.ToString();
                // Setting Flag back to "N" and restoring the button caption returns the form to
                // add mode after an edit.
                Flag = "N";
                btnAdd.Text = "&Add";
                this.Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                // Each catch in this form builds the same text: form name, method name, exception
                // message and source. It shows that text and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Forwards the Add button to SetAddItemNew, which catches and reports its own errors.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the item entry boxes after a line is added or edited. IntRow becomes -1, so the
        /// next duplicate check excludes no row. Metres restart at "0", while pieces and rate are
        /// left blank; SetAddItemNew later turns blanks into "0".
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                this.IntRow = -1;
                this.txtCut.Text = "0";
                this.txtPcs.Text = "";
                this.alstItem.Clear();
                this.txtRate.Text = "";
                this.txtItemRemarks.Text = "";
                this.cmbGroup.Focus();

                // The +/- list is cleared before it is refilled, so repeated calls do not stack
                // extra entries; "-" is selected each time.
                cmbPlusMinus.Items.Clear();
                cmbPlusMinus.Items.Add("+");
                cmbPlusMinus.Items.Add("-");
                cmbPlusMinus.Text = "-";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the item details of each challan into the grid, one inserted row per detail. Each
        /// item's record and its group record are read through Program.ObjItemDL to fill group
        /// number and name. Rate and subtotal are stored here as text, whereas SetAddItemNew stores
        /// them as doubles.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                // With an empty list the loop does not run and the grid is left unchanged.
                int cnt = ObjlstChallanTran.Count;
                int itemid, groupno = 0;


                ItemGroup objGrp = new ItemGroup();
                ABM6_Item.Item objItemRecord = new ABM6_Item.Item();

                for (int a = 0; a < cnt; a++)
                {


                    for (int i = 0; i < ObjlstChallanTran[a].ItemDetail.Count; i++)
                    {

                        AddColumns();
                        // The row index depends only on i. Each challan's details are therefore
                        // inserted from index 1 and numbered from 1, and a later challan's rows go
                        // in ahead of rows already inserted.
                        dataGridView1.Rows.Insert(i + 1, 1);


                        dataGridView1[0, i + 1].Value = i + 1;

                        // A non-numeric item id or group number throws here and stops the whole
                        // fill at this row.
                        itemid = Convert.ToInt32(ObjlstChallanTran[a].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        objItemRecord =Program.ObjItemDL.ReadItem(itemid);
                        groupno = Convert.ToInt32(objItemRecord.GroupNo__IM_GrpNo.ToString());
                        objGrp = Program.ObjItemDL.ReadGrpItem(groupno);


                        // Column 1 gets the fixed text "1" here, where SetAddItemNew stores the
                        // customer id.
                        dataGridView1[1, i + 1].Value = "1";
                        dataGridView1[2, i + 1].Value = groupno;
                        dataGridView1[3, i + 1].Value = objGrp.Name__IM_ItemName;
                        dataGridView1[4, i + 1].Value = ObjlstChallanTran[a].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, i + 1].Value = ObjlstChallanTran[a].ItemDetail[i].ItemName.ToString();
                        dataGridView1[10, i + 1].Value = "I";
                        dataGridView1[6, i + 1].Value = ObjlstChallanTran[a].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, i + 1].Value = ObjlstChallanTran[a].ItemDetail[i].Desc2__IT_Desc2;
                        // Stock quantity (32), invoice quantity (33), pieces (28) and metres (29)
                        // are converted to double.
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[a].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[a].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[a].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        // Column 29 holds the metres, including any decimal part.
                        dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[a].ItemDetail[i].Mtrs__IT_Mtrs.ToString());

                        // Rate and subtotal are copied as stored values and are not recomputed
                        // from quantity × rate.
                        dataGridView1[34, i + 1].Value = ObjlstChallanTran[a].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, i + 1].Value = ObjlstChallanTran[a].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Loads one saved invoice by Id, first into the header controls and then into the grid.
        /// Read_Invoice_ForVat is called with "I", and its result is kept in the ObjInvoice field.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
               ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id,"I");
               txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
               this.alstcustomerNew.SelText=ObjInvoice.CustName.ToString();
               alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
               dtpDate.Value= ObjInvoice.Date__IM_Date;
                
                
               // Only the stored value "Cash" maps to "Cash Sale"; any other value, including
               // empty, shows "Credit Sale".
               if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale"; 
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
               strChallanId= ObjInvoice.ChallanId__IM_ChallanIds ;
               alstAgent.SelId =int.Parse ( ObjInvoice.AgentId__IM_AgentId.ToString() );
                
               alstAgent.SelText= ObjInvoice.AgentName.ToString();
                
               txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
               txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
               txtRemarks.Text =  ObjInvoice.Remarks1__IM_Remarks1;
               txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // These combo boxes are selected by value, so each must already be bound with a
                // value member for the stored id to pick an entry.
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue=ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue=ObjInvoice.SalesAccId__IM_SalesAccId;
                cmbTax1.SelectedValue=ObjInvoice.Tax1AccId__IM_Tax1AccId;
                cmbTax2.SelectedValue=ObjInvoice.Tax2AccId__IM_Tax2AccId;

                txtSuffix.Text =  ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                
               // Fillgv and FillSetChargesAndTotal run only after the header fields are set.
               // blnGridChanged becomes true once they return.
               Fillgv(Id,ObjInvoice);
               FillSetChargesAndTotal();
                blnGridChanged = true;

                // The received-amount label and box are made visible only for a positive amount;
                // otherwise their visibility is not touched here.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // txtTotal is set from the stored bill amount after the charges and total are
                // filled, so the saved figure is what the box shows.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                // In View mode the data stays on screen, but Save is disabled.
                if (this.SaveFlag == "View")
                {
                    this.btnSave.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Resets the header for a new invoice. A generic clear of all form controls comes first,
        /// then explicit resets of the selectors and text boxes, with the number of bales set to
        /// "1".
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                this.alstAgent.SelId = 0;
                this.alstAgent.SelText = "";
                this.alstcustomerNew.SelId = 0;
                this.alstcustomerNew.SelText = "";
                this.txtChallanNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtRemarks.Text = "";
                this.txtTransport.Text = "";
                this.txtNoOfBales.Text = "";
                this.txtNoOfBales.Text = "";
                this.txtNoOfBales.Text = "1";
                this.txtCity.Text = "";
                // The unit list is rebuilt with PCS at index 0 and MTRS at index 1, and the index
                // choice below relies on that order.
                this.cmbPCSMtrs.Items.Clear();
                this.cmbPCSMtrs.Items.Add("PCS");
                this.cmbPCSMtrs.Items.Add("MTRS");

                // The DefaultUnit key in section SalesInvoiceNew of the company INI file picks the
                // starting unit. "P", or a missing key (default "P"), gives PCS; any other value
                // gives MTRS.
                string strPCSMtrs = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni
                              , "SalesInvoiceNew", "DefaultUnit", "P");
                if (strPCSMtrs == "P")
                {
                    this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[1].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Runs a chain of checks, each of which returns early with a message and focus on the
        /// control concerned. The checks cover three dates, a duplicate invoice number, the sales
        /// account, an empty item list, a received amount above the bill and a missing customer.
        /// After saving it refreshes the number, resets the grid and may offer printing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                "() ~   Start.");

                Int64 intChallanId = 0;
                string strsts = "T";
                string errText = "";
                // errText is cleared before each date check, so every call starts with an empty
                // message.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref errText))
                {
                    MessageBox.Show(errText, @"Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); this.dtpDate.Focus(); return;
                }
                errText = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref errText))
                {
                    MessageBox.Show(errText, @"Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); this.dtpChallanDate.Focus(); return;
                }
                errText = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref errText))
                {
                    MessageBox.Show(errText, @"Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); this.dtpLrDate.Focus(); return;
                }
                List<ABM6_Invoice.Defination.Invoice> lstPlan = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on a blank or non-numeric invoice number, which ends the save
                // in the catch below.
                int iBill = int.Parse(txtInvNo.Text.ToString());

                // The duplicate check takes prefix, suffix and number together, along with GvId. A
                // true result stops the save before anything is written.
                bool r = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), this.GvId);
                if (r == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtInvNo.Focus();
                    return;
                }
                long SalesAccId = long.Parse(cmbSales.SelectedValue.ToString());
                // Picking the rate difference or goods return account as the sales account needs a
                // Yes to continue.
                if (SalesAccId == Program.oGlobal.RateDiffAcc || SalesAccId == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult dr5 = new DialogResult();
                    dr5 = MessageBox.Show(@"You are Not Selected SalesAccount. You Want To Save this Record", @"Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr5 != DialogResult.No)
                    {
                    }
                    else
                    {
                        this.cmbSales.Focus(); return;
                    }
                }
                
                // Set_DataObject must run first because both following checks read ObjInvoice.
                // They require a non-empty item list and a bill amount not below the amount
                // received.
                Set_DataObject(); 
                if(ObjInvoice.InvoiceItemDetail.Count==0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus(); return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine  + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // "New" inserts with an empty WhereCondition, and "Edit" updates by IM_Id. Any
                // other SaveFlag saves nothing, and intChallanId stays 0.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    intChallanId = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // A result of 9 is treated as "bill number already exists". Yes raises the
                    // number by one (15 becomes 16) and calls this handler again, so every check
                    // and the save repeat; the outer call then returns.
                    if (intChallanId == 9)
                    {
                        string strMsg = "Bill No " + iBill.ToString() + "   Already Exists " + Environment.NewLine +
                            " Do you want to incerement bill no from " + iBill.ToString() + " to " + (iBill + 1).ToString() + " ???";

                        DialogResult dr1 = new DialogResult();
                        dr1 = MessageBox.Show(strMsg, "Question", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dr1 == DialogResult.No)
                        {
                            this.txtInvNo.Focus(); return;
                        }
                        if (dr1 == DialogResult.Yes)
                        {
                            txtInvNo.Text = (iBill + 1).ToString();
                            this.btnSave_Click(sender, e);
                            return;
                        }
                    }

                    // In new mode any positive result counts as saved and clears the header; zero
                    // or below sets strsts to "F".
                    if (intChallanId > 0)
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
                        strsts = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstcustomerNew.Focus();
                        return;
                    }
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    intChallanId = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // In edit mode a result of 9 only reports the clash; no renumbering is
                    // offered.
                    if (intChallanId == 9)
                    {
                        string strMsg = "Bill No " + iBill.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMsg);
                        this.txtInvNo.Focus(); return;
                    }
                    // An update counts as done only for results above 1, and the form is then
                    // cleared and closed.
                    if (intChallanId > 1)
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
                        strsts = "F";
                    }
                }
                // These steps run after either mode, and also after a failed save.
                Get_InvNo();
                blnGridChanged = false;
                // Only a positive result resets the grid: rows and columns are removed, and
                // AddColumns rebuilds the columns.
                if (intChallanId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                 alstcustomerNew.Focus();
                Int64 Id = intChallanId;


                string PrintFlag = "";

                // PrintFlag, default "InvoiceD", appears in the print question and is passed to
                // Direct_Print_AfterSave.
                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni
                               , "SalesInvoiceNew", "PrintFlag", "InvoiceD");

                // strsts is read here from the INI file only when the save did not fail, so the
                // print prompt depends on that setting and on the save result. Both this read and
                // the PrintFlag read use the same key, "PrintFlag", with different defaults.
                if (strsts != "F")
                    strsts = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni
                               , "SalesInvoiceNew", "PrintFlag", "F");

                // No closes the form when DirectFlag is "T" and returns without printing. Yes
                // opens the print selection with the saved id.
                if (strsts != "F")
                {
                    DialogResult dr = new DialogResult();
                    dr = MessageBox.Show("Do You want to Print " + PrintFlag, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        if (this.DirectFlag == "T") this.Close();
                        this.alstcustomerNew.Focus(); return;
                    }
                    Direct_Print_AfterSave(Id, PrintFlag);
                }
                else
                {
                    this.alstcustomerNew.Focus();
                }
                // A form opened with DirectFlag "T" closes once the save and any printing are
                // done.
                if (this.DirectFlag == "T") this.Close();
                if (strsts == "F") this.alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                               "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows frmInvoiceMultiTypeNew modally so the user can pick invoices and a report. It then
        /// opens rptViewer for the first chosen report, passing the saved id and the chosen ids as
        /// parameters.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            try
            {
                string[] item, ReportNameInvoice;

                frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                frm.SectionName = "SalesInvoiceList";
                frm.ShowDialog();
                item = frm.item;
                string chklist = frm.Ids;
                ReportNameInvoice = frm.ReportNameInvoice;

                // An empty selection ends the method without opening a viewer.
                if (item.Length == 0)
                {
                    return;
                }

                int i = item.Length;
                Int64[] itemid = new Int64[i];
                itemid = frm.itemid;

                //print purpose
                string pflag = "Y";
                ABM_6.Reports.Master.rptViewer frmprintBills = new ABM_6.Reports.Master.rptViewer();
                // Only the first report name is used; ".rpt" is appended and the file is looked up
                // under Program.oGlobal.RptPath.
                frmprintBills.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string strrptname = ReportNameInvoice[0].ToString() + ".rpt";
                frmprintBills.ReportPath = Program.oGlobal.RptPath;

                // DirectPrint is set to "T" only when Print Preview is unchecked.
                if (!chkPrintPreview.Checked) frmprintBills.DirectPrint = "T";


                // MaxCounter1 from section SalesInvoiceList, default "20", is passed as the
                // DMFactor parameter.
                String MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni
                      , "SalesInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> AmisysItem = new List<AmisysItem>();
                // Parameters are passed by name: header visibility "Y", the company name as
                // footer, DMFactor, the saved id as strIds1 and the dialog's Ids text as strIds2.
                AmisysItem.Add(new AmisysItem("HeaderVisible", 0, pflag, 0));
                AmisysItem.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                AmisysItem.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                AmisysItem.Add(new AmisysItem("strIds1", 0, Id.ToString(), 0));
                AmisysItem.Add(new AmisysItem("strIds2", 0, chklist, 0));

                frmprintBills.ParameterList = AmisysItem;
                // Show is non-modal, so this method returns while the viewer stays open.
                frmprintBills.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a comma-separated string of five fields into cells of row intRow. For
        /// "A,5,B,C,#", column 31 gets "A", column 5 gets "5", column 34 gets "B" and column 2 gets
        /// "C".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strPercGrp = "";
                strPercGrp = strPerc;
                // With fewer than four commas, IndexOf returns -1 and Substring throws before any
                // cell is written.
                string strPerc1 = strPercGrp.Substring(0, strPercGrp.IndexOf(','));
                // Each step drops the field just read and its comma. The length argument is the
                // remaining length minus both; for example, "A,5,B,C,#" (9 chars) minus "A" and
                // "," leaves "5,B,C,#" (7 chars).
                strPercGrp = strPercGrp.Substring(strPercGrp.IndexOf(',') + 1, strPercGrp.Length - strPerc1.Length - 1);
                string strPercVal = strPercGrp.Substring(0, strPercGrp.IndexOf(','));
                double dblPercVal = Convert.ToDouble(strPercVal);
                strPercGrp = strPercGrp.Substring(strPercGrp.IndexOf(',') + 1, strPercGrp.Length - strPercVal.Length - 1);
                string strPercVal2 = strPercGrp.Substring(0, strPercGrp.IndexOf(','));
                strPercGrp = strPercGrp.Substring(strPercGrp.IndexOf(',') + 1, strPercGrp.Length - strPercVal2.Length - 1);
                string strPercVal3 = strPercGrp.Substring(0, strPercGrp.IndexOf(','));
                strPercGrp = strPercGrp.Substring(strPercGrp.IndexOf(',') + 1, strPercGrp.Length - strPercVal3.Length - 1);
                string strPercVal4;
                // Everything after the fourth comma, commas included, becomes the last field.
                strPercVal4 = strPercGrp;

                this.dataGridView1[31, intRow].Value = strPerc1;
                this.dataGridView1[5, intRow].Value = dblPercVal.ToString();
                this.dataGridView1[34, intRow].Value = strPercVal2;
                this.dataGridView1[2, intRow].Value = strPercVal3;
                // A last field of "#" leaves column 34 as the third field alone; any other value
                // is appended, so "A,5,B,C,%" gives "B%".
                if (strPercVal4 == "#")
                {
                    this.dataGridView1[34, intRow].Value = strPercVal2;

                }
                else
                {
                    this.dataGridView1[34, intRow].Value = strPercVal2 + strPercVal4;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

    }
}

/*
 * Fills an invoice form from account, item and invoice data and builds its item grid. Selecting a
 * customer copies agent, transport, city, payment days and closing balance from the account record
 * into the header, and may warn about the credit limit. SetAddItemNew checks the entry boxes and
 * asks about zero values and duplicate items. It then either inserts a new item row after the
 * existing item rows (Flag "N") or overwrites the row at IntRow, and clears the entry boxes.
 * Fill_ControlsWithData loads a stored invoice for editing, locking challan-based fields, then
 * calls Fillgv and FillSetChargesAndTotal. AddColumns must run before items are added, because
 * item rows start after the hidden row it leaves at index 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ABM6_Item;
using System.Reflection;
using ABM6_Complaint;
using ABM6_Reports;
using ABM6_Invoice;
using ABM6_Voucher;
using IxveRix;
using EXL = Microsoft.Office.Interop.Excel;
using System.Net.NetworkInformation;
using ABM6_Quote;
using ABM6_Reference;
using ABM6_Challan;
using CrystalDecisions.Shared;
using ABM6_Attendence;
using LorraTor;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using ClassLibrary1;
using System.Text.RegularExpressions;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Dynamic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;




namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceRSHNew : Form
    {
        #region ::::  Methods  ::::
        /// <summary>
        /// Used To fill the details on customer selection
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string SelCustText = alstcustomerNew.SelText;
                // Only a positive selected id triggers the account lookup; with zero or less, the
                // header fields keep whatever they held.
                if (alstcustomerNew.SelId > 0)
                {
                    ABM6_Account.Account Obj = new ABM6_Account.Account();
                    Obj = Program.ObjAccountDL.ReadAccountNew(alstcustomerNew.SelId);
                    // The agent text is replaced only when the account has an agent name, but the
                    // agent id is always assigned. It is parsed from the id's string form, so a
                    // failure there skips every field after it and goes to the catch.
                    if (Obj.AccDetails.AgentName1 != null)
                    {
                        alstAgent.SelText = Obj.AccDetails.AgentName1;
                    }
                    alstAgent.SelId = int.Parse(Obj.AccDetails.AgentId1__AD_AgentId1.ToString());
                    if (Obj.AccDetails.Transport__AD_Transport != null)
                    {
                        txtTransport.Text = Obj.AccDetails.Transport__AD_Transport.ToString();
                    }
                    if (Obj.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = Obj.AccDetails.City__AD_City;
                    }

                    txtpymtdays.Text = Obj.AccDetails.creditDays__AD_CreditDays.ToString();
                    double dblClosingAmt = Obj.Closing__AM_Closing;
                        // The closing box shows the amount, a space, then the sign text exactly as
                        // stored on the account.
                        txtCustClosing.Text = dblClosingAmt.ToString() + " " + Obj.ClosingSign__AM_ClosingSign.ToString();

                    double dblLimit = Obj.AccDetails.Limit__AD_CreditLimit;

                    // A credit limit of zero or less means no limit is checked. Otherwise a debit
                    // closing amount is compared with the limit; a credit balance owes nothing. The
                    // warning only informs and does not block selection.
                    if (dblLimit > 0)
                    {
                        // Example: with a limit of 10000 and a closing of 12000 whose sign starts
                        // with anything but C, the stop message appears. The same closing with a
                        // sign starting with C, in any case or with leading spaces, shows nothing.
                        if (dblClosingAmt > dblLimit && !Obj.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            string sMsg = "Credit Limit exceeds...!!!" + Environment.NewLine +
                            "Credit Limit : " + dblLimit + " " + Environment.NewLine +
                            "Outstanding Amount : " + dblClosingAmt + " ";
                            MessageBox.Show(sMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }

                }
            }
            
            catch (Exception ex)
            {
                // The log text joins the form name, the method name, the exception message and its
                // source. It is shown to the user and then written to the exception log, and every
                // method here handles failures this way without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
        /// <summary>
        /// Used To fill the  Sales ComboBox Items
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                // Clearing first keeps repeated calls from piling up duplicate entries.
                cmbSales.Items.Clear();
                List<ABM6_Account.Account> ObjList = new List<ABM6_Account.Account>();
                // All accounts of the global sales group are read; the three empty strings are
                // passed as the remaining filter arguments.
                ObjList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "","");
                if (ObjList.Count > 0)
                {
                    for (int i = 0; i < ObjList.Count; i++)
                    {
                        // The goods-return and rate-difference accounts belong to the sales group
                        // but are left out, so neither can be picked as the invoice's sales
                        // account.
                        if (Program.oGlobal.GoodsReturnAcc != ObjList[i].Id__AM_AccId && Program.oGlobal.RateDiffAcc != ObjList[i].Id__AM_AccId)
                        {
                            // Each entry carries the account name as text, the account id as its
                            // value and the first contact person. Fill_ControlsWithData later
                            // matches on that value.
                            cmbSales.Items.Add(new AmisysItem(ObjList[i].Name__AM_AccName.ToString(), ObjList[i].Id__AM_AccId, ObjList[i].AccDetails.ContactPerson1__AD_CtPerson1,0));
                        }

                    }
                }
                // The first remaining account becomes the default; if none are left, the combo
                // text is not touched.
                if (cmbSales.Items.Count > 0)
                {
                    cmbSales.Text = cmbSales.Items[0].ToString();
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
        /// Used To fill the Agent List Items
        /// </summary>
        
        private void alstAgent_ShowList()
        {
            try
            {
                // The popup list is placed 650 pixels right of and 10 pixels above the gbWork
                // group box and sized 300 by 350. Its items are reloaded from the agent group on
                // every show.
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        /// <summary>
        /// Used To fill the Item Group ComboBox Items
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ObjList = new List<ItemGroup>();
                ObjList = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // The "--ALL--" entry with value 0 is always at index 0, so each group from the
                // list sits one index later than its position in ObjList.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (ObjList.Count > 0)
                {
                    for (int i = 0; i < ObjList.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjList[i].Name__IM_ItemName.ToString(), ObjList[i].Id__IM_ItemId));
                        if (ObjList[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Because of that offset the match uses i + 1. For example, the group
                            // at ObjList index 2 is the combo item at index 3.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A global group of 0 selects "--ALL--". A nonzero group that matched nothing
                    // leaves the text unchanged, and an empty group list skips this step entirely.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        /// <summary>
        /// Used To add the Column Names in DataGridView Control
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is held false while the grid is rebuilt and set true only after
                // the layout has been applied.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // Columns and starting rows both come from the shared layout named
                // "SalesInvoiceNew", and the grid is passed by reference for it to fill.
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                
                // Row 0 is hidden, and item rows are numbered from 1 after it. If the layout
                // creates no rows, this line throws and the catch reports it.
                dataGridView1.Rows[0].Visible = false;
                int Cnt = dataGridView1.Rows.Count;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

       
        /// <summary>
        /// Validates the item entry boxes, writes one item row into dataGridView1, and then resets
        /// the entry boxes for the next item. When Flag is "N", a row is inserted directly after
        /// the current item rows; any other Flag overwrites the row at IntRow. Each confirmation
        /// prompt answered No moves focus to the offending box and returns without changing the
        /// grid.
        /// </summary>
        public void SetAddItemNew()
        { 
            try
            { 
                #region validation


                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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

                if (txtMtrs.Text.ToString() == "")
                {
                    txtMtrs.Text = "0";
                }

                // The unit selection decides which quantity is checked: "MTRS" in any letter case
                // checks meters, and any other text checks pieces.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {

                    if ( Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult f;
                        // Answering Yes lets a zero or negative quantity through; No returns to
                        // the box.
                        f = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (f != DialogResult.No)
                        {

                        }
                        else
                        {
                            txtMtrs.Focus();
                            return;
                        }

                    }
                }
                else
                {
                    if ( Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {


                        DialogResult f;
                        f = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (f != DialogResult.No)
                        {

                        }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }

                }


                // The rate is checked after the quantity, so a user can be asked twice before one
                // row is added.
                if ( Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                   

                    DialogResult f;
                    f = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (f != DialogResult.No)
                    {

                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }



                #endregion validation

                int intRowCount;
                
                // Counting starts at 1 because row 0 is the hidden row left by AddColumns.
                intRowCount = 1;

                string StrItem = "";
                int rows = dataGridView1.Rows.Count;
                #region Code to Alert User On Duplicate Items
                //If Item is already present
                for (int i = 0; i < rows - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {

                            StrItem = "T";
                        }

                    }
                }

                // StrItem is set to "T" when at least one other item row holds the same item id; a
                // single prompt covers any number of matches.
                if (StrItem.ToString() == "T")
                {
                    DialogResult f;
                    f = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (f != DialogResult.No)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                #endregion

                // Example: with the hidden row 0 and item rows at 1 and 2, the count ends at 3.
                // The new row is inserted at index 3, directly after the existing items and before
                // any later rows.
                if (Flag.ToString() == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)                    
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intRowCount = intRowCount + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(intRowCount, 1);
                }
                else
                {
                    // In edit mode the row chosen earlier through IntRow is overwritten in place
                    // and no row is inserted.
                    intRowCount = IntRow;
                }


                // Column 0 receives the row index as the serial number. Column 4 and the "I"
                // marker in column 10 are what the duplicate scan and the row count above read.
                dataGridView1[0, intRowCount].Value = intRowCount;
                dataGridView1[1, intRowCount].Value = 0;
                dataGridView1[2, intRowCount].Value = alstItem.SelGroupId.ToString(); ;
                dataGridView1[3, intRowCount].Value = alstItem.SelGroup.ToString(); ;
                dataGridView1[4, intRowCount].Value = alstItem.SelId;
                dataGridView1[5, intRowCount].Value = alstItem.SelText;
                dataGridView1[7, intRowCount].Value = txtColor.Text;
                dataGridView1[21, intRowCount].Value = txtItemRemarks.Text;
                dataGridView1[10, intRowCount].Value = "I"; ;
                // The meters text goes into columns 26 and 29, the pieces as a number into 28 and
                // 33, and the rate into 34.
                dataGridView1[26, intRowCount].Value = txtMtrs.Text.ToString();
                dataGridView1[28, intRowCount].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, intRowCount].Value = txtMtrs.Text.ToString();
                // The unit code uses an exact, case-sensitive match on "PCS"; any other text,
                // including "MTRS", stores "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intRowCount].Value ="P";
                    
                }
                else
                {
                    dataGridView1[31, intRowCount].Value = "M";
                    
                }
                
                dataGridView1[33, intRowCount].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, intRowCount].Value = double.Parse(txtRate.Text);

                // The line total is pieces times rate whatever the unit mode. For example, 12
                // pieces at 45.5 gives 546.
                double PCS = Convert.ToDouble(txtPcs.Text);
                double Rate = Convert.ToDouble(txtRate.Text);

                double Total = PCS * Rate;

                dataGridView1[35, intRowCount].Value = Total;

                dataGridView1[21, intRowCount].Value = txtItemRemarks.Text;

                // Moving the current cell selects the row just written.
                dataGridView1.CurrentCell = dataGridView1[0, intRowCount];
                // txtP and txtTotal are read from the grid's last row, which is the row just
                // written only when no rows follow it.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Flag goes back to "N" and the button label back to "&Add", so the next click
                // adds rather than edits.
                Flag = "N";
                btnAdd.Text = "&Add";
                

                // Clearing also sets IntRow to -1, ending any edit of an existing row.
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        /// <summary>
        /// Used To fill the GridView On Add Button Click
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                
                // SetAddItemNew reports its own exceptions, so this handler's catch sees only
                // failures outside that method.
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
        /// Used To Clear the Grid Text Boxes
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // IntRow of -1 means no row is being edited, so the duplicate scan then skips no
                // row.
                IntRow = -1;               
                txtPcs.Text = "";
                alstItem.Clear();               
                txtMtrs.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtColor.Text = "";
                // Focus returns to the group combo, where the entry of the next item begins.
                cmbGroup.Focus();
              }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        /// <summary>
        /// Used To call function Read_Invoice_RSH for edit invoice which is generated
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
               

                // The invoice is read with type "I" and kept in the ObjInvoice field for use by
                // Fillgv and the steps after it.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_RSH(Id, "I");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The customer id is parsed from its string form, so a value outside the int range
                // throws and stops the load at this point.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // A nonempty challan id list marks the invoice as built from challans.
                // EditDirectFlag is set only in that case and otherwise keeps its previous value.
                if(ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() !="")
                {
                    EditDirectFlag = "T";
              
                }
               
                alstQuality.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstQuality.SelText = ObjInvoice.HasteName;
                int i = 0;
                AmisysItem objItem;
                // Every sales entry is compared with the stored sales account id. If several
                // match, the last one wins; if none match, the default from fill_comboSales stays.
                for (; i < cmbSales.Items.Count; i++)
                {
                    objItem = new AmisysItem();
                   
                    objItem = (AmisysItem)cmbSales.Items[i];
                    if (objItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = objItem.Text;
                    }
                }

                // Only 'Q' shows "Qty"; every other commission flag shows "Rate".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else {
                    cmbComm.Text = "Rate";
                }
                // Only the exact text "Cash" shows "Cash Sale"; anything else, including empty,
                // shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    
                    strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                    
                }
                
                // For challan-based invoices the customer, quality, challan number and date, lot,
                // job and report fields are locked.
                if (ObjInvoice.ChallanId__IM_ChallanIds!=null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    
                    alstQuality.Enabled = false;
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled=false;
                    dtpChallanDate.Enabled=false;
                    txtLotNo.Enabled = false;
                    txtJobNo.Enabled = false;
                    txtReportNo.Enabled = false;
                }


                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The stored LR date is used only when an LR number exists; otherwise the LR date
                // falls back to the invoice date set above.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                else
                {
                    dtpLrDate.Value = dtpDate.Value;
                }
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtLotNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                txtJobNo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();
                txtReportNo.Text = ObjInvoice.Rno__IM_RNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                // Note2 holding "T" ticks the item-wise box and Note3 holding "T" ticks the detail
                // summary box; any other value clears them.
                if (ObjInvoice.Note2__IM_Note2 == "T")
                {
                    chkItemwise.Checked = true;
                }
                else
                {
                    chkItemwise.Checked = false;
                }


                if (ObjInvoice.Note3__IM_Note3 == "T")
                {
                    chkdetailsummory.Checked = true;
                }
                else
                {
                    chkdetailsummory.Checked = false;
                }

                // The save button is enabled here only for challan-based invoices; otherwise its
                // state is left as it was.
                if (EditDirectFlag == "T")
                {
                    btnSave.Enabled = true; 
                  
                }
                

                
                // The grid is filled first so FillSetChargesAndTotal works on the loaded rows, and
                // blnGridChanged is set true only after both have run.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                txtInvNo.Focus();
                blnGridChanged = true;

                // The received amount row is shown only for a positive amount; otherwise its
                // visibility is not changed.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The stored bill amount is written last, after FillSetChargesAndTotal, so the box
                // shows the saved total.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        /// <summary>
        /// Used To Clear the Form Controls
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // After the generic clear, the list controls also have their selected ids reset to
                // 0 along with their text, and the header text boxes are emptied one by one.
                AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstQuality.SelId = 0;
                alstQuality.SelText = "";
                txtChallanNo.Text = "";
               
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtBaleNo.Text = "";
                txtCity.Text = "";
                txtLotNo.Text = "";
                txtJobNo.Text = "";
                txtReportNo.Text = "";

                // Focus goes to the customer list, the first field of a new invoice.
                alstcustomerNew.Focus();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
        #endregion
        
    }
}

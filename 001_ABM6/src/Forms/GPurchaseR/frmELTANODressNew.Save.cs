/*
 * Handles the working side of a purchase return form: resetting its controls, loading a stored
 * record into them, copying one grid row back into the item-entry boxes, and saving.
 * Clear_Controls resets the header, rebuilds the fixed combo lists and reads the number format
 * from the company INI file. It then calls Clear_GridTextBoxes for the item-entry area.
 * Fill_ControlsWithData reads one record through ObjPurchaseDL into ObjInvoice, copies its header
 * fields to controls, fills the grid and recalculates GST. btnSave_Click validates input, runs two
 * duplicate checks, builds ObjInvoice through Set_DataObject and passes it with ObjreferenceMLst
 * to Save_PurchaseReturn, branching on SaveFlag. Every non-empty method catches any exception,
 * shows it and writes it to the exception log instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using LorraTor;
using CrystalDecisions.CrystalReports.Engine;



namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmELTANODressNew : Form
    {
        /// <summary>
        /// Resets only the item-entry controls, not the header, so it can run after each item while
        /// the rest of the form keeps its values.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // -1 marks that no grid row is loaded for editing; Fill_Controls_From_GridView
                // sets this to the index of the row it copies.
                IntRow = -1;

                txtPcs.Text = "";
                alstItem.Clear();


                txtTrnasBaleNo.Text = "";

                txtRate.Text = "";

                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";
                // The discount box is refilled from the Discount field instead of blanked, so a
                // default discount survives each reset; Clear_Controls sets Discount to 0.00
                // before calling here, which shows "0".
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

                // The list is cleared before the two entries are added, so repeated resets do not
                // pile up duplicate items.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");


                // Reads DefaultUnit from the "PurchaseJobworkGNew" section, falling back to "P"
                // when the key is absent; "P" selects PCS and any other value selects MTRS.
                string strDefaultUnit = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "DefaultUnit", "P");
                if (strDefaultUnit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                // The stock flag defaults to "Y", the same value Fill_Controls_From_GridView uses
                // when a row's stock cell is empty.
                cmbStock.Items.Clear();
                cmbStock.Items.Add("Y");
                cmbStock.Items.Add("N");
                cmbStock.Text = cmbStock.Items[0].ToString();


                Fill_ComboUnit();

            }
            catch (Exception ex)
            {
                // The logged text has the form "Err ~ <form name> ~ <method>() : <message> Source
                // : <source>". The exception is not rethrown, so the caller carries on after the
                // message box.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the record with the given Id and shows it for editing. ObjInvoice keeps the loaded
        /// object, and btnSave_Click later uses its Id__IM_Id to build the update condition. If a
        /// parse below throws, the controls after it stay as they were.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);

                // The customer id is parsed from its string form, so a value outside the int range
                // throws and ends the load at this point.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;




                // A challan id that is null, empty or "0" counts as no challan. Only a real id
                // sets EditDirectFlag to "T"; otherwise the flag keeps its earlier value because
                // it is not reset here.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                {
                    EditDirectFlag = "T";
                }
                
                // These selections rely on the combo lists already holding entries whose values
                // match the stored ids.
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;

                // Only the stored text "Cash" maps to "Cash Purchase"; any other value maps to
                // "Credit Purchase". These are the same two texts that Clear_Controls adds to this
                // combo.
                if (ObjInvoice.CashCredit__IM_CashCredit== "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                
                


                // The commission flag is a char: 'Q' shows "Qty" and every other value shows
                // "Rate".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }

                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();

                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString(); ;

                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();

                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                

                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();

                
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();

                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;

                dtpChallanDate.Value= ObjInvoice.ChallanDate__IM_ChallanDate;

                
                // The LR and order dates are copied only when their numbers are non-empty, so the
                // number boxes above must be filled first. A blank number leaves its date picker
                // at its previous value.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value= ObjInvoice.LRDate__IM_LRDate;
                }
                
                if (txtOrderNo.Text!="" )
                {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }
                


                // The agent id goes through the same string-to-int parse as the customer id, with
                // the same out-of-range behaviour.
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;

                


                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();

                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                // Remarks3 holds the registration type. Its text is passed to the GST calculation
                // further down, so it must be set before that call.
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();






                if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                {
                    chkReverseCharge.Checked = true;
                }
                else
                {
                    chkReverseCharge.Checked = false;
                }


                // Picks the TDS entry whose AmisysItem Value equals the stored OrderId as a
                // string; the first match wins. For example, an OrderId of 3 selects the entry
                // whose Value is "3". With no match, the current selection is kept.
                for (int i = 0; i < cmbTDS.Items.Count; i++)
                {
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)cmbTDS.Items[i]).Value.ToString())
                    {
                        cmbTDS.Text = cmbTDS.Items[i].ToString();
                        break;
                    }
                }



                // blnGridChanged stays false while charges and GST are recalculated and is set
                // true only afterwards, so code that reads the flag sees the grid as unchanged
                // during the load.
                Fillgv(Id, ObjInvoice);
                blnGridChanged = false;
                FillSetChargesAndTotal();
                // The calculation receives the registration text and the reverse-charge check
                // state set above, so those controls must already hold the record's values.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;
                // The invoice total is read from column 55 of the last grid row, the same column
                // Fill_Controls_From_GridView reads as a row's net amount. With no rows the index
                // is -1, which throws and is caught below.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the whole form for a fresh entry. It also sets the defaults and flags that
        /// btnSave_Click depends on, such as blnDateWiseNumber and the combo lists.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);

                // A new Purchase object replaces the loaded one, so no header or item values from
                // the last record carry into the next save.
                ObjInvoice = new Purchase();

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


                // "Credit Purchase" is added first and selected, making credit the default;
                // Fill_ControlsWithData selects "Cash Purchase" only for stored "Cash" records.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();



                // "Registered" is the default registration type passed to the GST calculation.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();


                // These defaults are set after ClearFormControls has blanked the form, so a new
                // entry starts with suffix "JR" and one bale.
                txtSuffix.Text = "JR";
                txtNoOfBales.Text = "1";


                // NumberFormate defaults to "00000". A letter M, Y or D in either case turns on
                // date-wise numbering, so btnSave_Click passes month and day to the duplicate
                // check. For example, "YYMM00000" sets the flag, while "00000" leaves it
                // untouched; this method never sets it back to false.
                string strFormate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "NumberFormate", "00000");

                if (strFormate.Contains("M") || strFormate.Contains("m") ||
                    strFormate.Contains("Y") || strFormate.Contains("y") ||
                    strFormate.Contains("D") || strFormate.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }

                fill_comboTDS();
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();

                // Discount must be reset before Clear_GridTextBoxes runs, because that method
                // copies Discount into the discount box.
                Discount = 0.00;
                ClosingBal = 0.00;
                CreaditLimit = 0.00;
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
        /// Runs the checks in a fixed order and returns at the first one that fails, moving focus
        /// to the control at fault. Only after all checks pass are the record built and saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);


          

                // Without a sales (return) account, the save stops before any other check runs.
                if (cmbSales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                 
                }
                if (alstcustomerNew.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }

                if (txtPurchaseInvNo.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                string MyMessage = "";

               
                // The invoice, challan and LR dates are each checked in turn. MyMessage is emptied
                // before each call so that one check's message does not appear with the next. The
                // LR date is checked even when no LR number was entered.
                if (!MyString.Validate_Date_License(this.dtpDate.Value, ref MyMessage))
                {
                    System.Windows.Forms.MessageBox.Show(MyMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }

                MyMessage = "";
                if (!MyString.Validate_Date_License(this.dtpChallanDate.Value, ref MyMessage))
                {
                    System.Windows.Forms.MessageBox.Show(MyMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }

                MyMessage = "";
                if (!MyString.Validate_Date_License(this.dtpLrDate.Value, ref MyMessage))
                {
                    System.Windows.Forms.MessageBox.Show(MyMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> ObjInvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                if (txtInvNo.Text=="")
                {
                    MessageBox.Show("Enter InvNO ","Meassge",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                long CustomerId = alstcustomerNew.SelId;
                
                string strInvoiceNo = txtPurchaseInvNo.Text.ToString();

                // A tax type must be selected; with no selected value, the ToString call throws
                // and the handler below reports it.
                long TaxTypeId = long.Parse(cmbtaxtype.SelectedValue.ToString());




                // Month and Day stay 0 unless date-wise numbering is on. For example, with that
                // numbering an invoice dated 15 March passes Month 3 and Day 15; without it, both
                // stay 0.
                int Day = 0;
                int Month = 0;
                if (blnDateWiseNumber)
                {
                    Month = dtpDate.Value.Month;
                    Day = dtpDate.Value.Day;
                }

                // Non-numeric text in the number box makes Convert.ToInt32 throw, and the handler
                // below reports it.
                int InvNo = System.Convert.ToInt32(txtInvNo.Text.ToString());

                
                // With no selected sales account value, 0 is passed as the account id.
                int salesAccId = 0;
                if (cmbSales.SelectedValue!=null)
                    salesAccId = int.Parse(cmbSales.SelectedValue.ToString());

                // First duplicate check, on the form's own bill number within the sales account,
                // prefix, suffix and tax type, and also month and day when date-wise numbering is
                // on. GvId is passed with them.
                bool Exists = ObjPurchaseDL.IsDuplicateInvoiceNum_bySalesAccId_Record(salesAccId, txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo, GvId, TaxTypeId, Month, Day);

                if (Exists == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                
                
                // Second duplicate check, on the supplier's invoice number for the same customer,
                // prefix and tax type; a match sends focus to the supplier invoice box instead.
                bool Exists1 = ObjPurchaseDL.IsDuplicate_Record(CustomerId, strInvoiceNo, txtPrefix.Text.ToString(), GvId, TaxTypeId);

                if (Exists1 == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Set_DataObject fills ObjInvoice from the controls, including its item list. The
                // empty-list check below therefore depends on this call running first.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }

                long RetId = 0;

                // SaveFlag decides the branch. A value other than "New" or "Edit" saves nothing
                // and leaves RetId at 0, but the form is still cleared below.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    RetId = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);



                    // A return value of 9 means the bill number is taken. Choosing Yes raises the
                    // number by one and calls this handler again, so every validation repeats;
                    // each further clash asks again. For example, 120 becomes 121.
                    if (RetId == 9)
                    {
                        string Str = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        Str += " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";

                        switch (MessageBox.Show(Str, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case System.Windows.Forms.DialogResult.Yes:
                                txtInvNo.Text = (InvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;

                            case System.Windows.Forms.DialogResult.No:
                                txtInvNo.Focus();
                                return;
                        }

                    }
                    
                    // Any positive result other than 9 counts as saved; 9 never gets here because
                    // both dialog answers return.
                    if (RetId > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }


                }
                else if (SaveFlag == "Edit")
                {

                    if (alstcustomerNew.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Supplier" , "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;

                    }

                    ObjInvoice.SaveFlag = "Edit";
                    // The update is aimed at the IM_Id of the record that Fill_ControlsWithData
                    // loaded into ObjInvoice.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    Set_DataObject();

                    RetId = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);


                    // For an edit, a clash only shows a message and returns; unlike a new save, no
                    // renumbering is offered.
                    if (RetId == 9)
                    {
                        string Str = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(Str);
                        txtInvNo.Focus();
                        return;
                    }

                    // Edit success is tested with RetId > 0, as for new saves. A result of 0 counts
                    // as not updated. After the duplicate check, 9 cannot reach this point.
                    if (RetId > 0)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        // A successful edit closes the form and returns, so the reset steps below
                        // run only for new saves and failed edits.
                        this.Close();
                        return;



                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    

                }
                // Runs after every new-save attempt, successful or not, and after a failed edit,
                // so the form is reset in each of those cases. The grids are rebuilt only when
                // RetId is positive.
                blnGridChanged = false;
                Clear_Controls();
                if (RetId > 0)
                {

                    // Both grids lose their rows and columns before AddColumns and
                    // Set_DataGridView rebuild them. This gives the next entry an empty grid with
                    // fresh columns.
                    this.dataGridView1.Rows.Clear();
                    this.dataGridView1.Columns.Clear();
                    this.DataGridView2.Rows.Clear();
                    this.DataGridView2.Columns.Clear();
                    AddColumns();
                    this.blnGridChanged = false;
                    Set_DataGridView();
                }
                // The TDS handler is called directly so that its effects follow the selection
                // rebuilt by fill_comboTDS in Clear_Controls.
                cmbTDS_SelectedIndexChanged(sender, e);
                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closing asks for confirmation only when CloseWindowProbing in the "Common" section is
        /// "T", which is also the default; any other value closes at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult Res = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (Res == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                

                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row into the entry boxes, but only when column 10 holds "I"; any
        /// other value, or an empty cell, leaves the boxes untouched. The column numbers used here
        /// are fixed positions in the grid.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow ObjRowView = new DataGridViewRow();

                // The new row object is replaced at once by CurrentRow. If there is no current
                // row, reading its Index throws and the handler below reports it.
                ObjRowView = this.dataGridView1.CurrentRow;

                if (this.dataGridView1[10, ObjRowView.Index].Value != null && this.dataGridView1[10, ObjRowView.Index].Value.ToString() != "")
                {

                    if (this.dataGridView1[10, ObjRowView.Index].Value.ToString() == "I")
                    {
                        IntRow = ObjRowView.Index;
                        // Column map used below: 2/3 group id and name, 4/5 item id and name, 7
                        // design, 8 stock, 21 remarks, 23 bale, 28 pcs, 29 mtrs, 31 unit, 34 rate,
                        // 11/12 HSN text and id. Then 40/42 discount percent and amount, 45
                        // taxable, 46-51 CGST/SGST/IGST percent and amount pairs, 52 total GST, 55
                        // net.
                        this.GrpId = int.Parse(this.dataGridView1[2, ObjRowView.Index].Value.ToString());

                        string strItemGrp = this.dataGridView1[3, ObjRowView.Index].Value.ToString();
                        cmbGroup.Text = strItemGrp.ToString();

                        // The group is set on the item list before the item itself, so the item is
                        // chosen within that group.
                        alstItem.SelGroup = strItemGrp.ToString();
                        alstItem.SelGroupId = GrpId;


                        int strItemId = int.Parse(this.dataGridView1[4, ObjRowView.Index].Value.ToString());
                        string strItemName = this.dataGridView1[5, ObjRowView.Index].Value.ToString();
                        
                        alstItem.SelText = strItemName.ToString();
                        alstItem.SelId = strItemId;

                        txtDesign.Text = this.dataGridView1[7, ObjRowView.Index].Value.ToString();

                        if (dataGridView1[8, ObjRowView.Index].Value != null && dataGridView1[8, ObjRowView.Index].Value.ToString() != "")
                        {
                            cmbStock.Text = dataGridView1[8, ObjRowView.Index].Value.ToString();
                        }
                        else
                        {
                            cmbStock.Text = "Y";
                        }

                        // Cells read without a null guard must hold a value; a null there throws
                        // and leaves the boxes partly filled.
                        txtItemRemarks.Text = dataGridView1[21, ObjRowView.Index].Value.ToString();
                        
                        txtTrnasBaleNo.Text = dataGridView1[23, ObjRowView.Index].Value.ToString();



                        txtPcs.Text = dataGridView1[28, ObjRowView.Index].Value.ToString();
                        
                        txtMtrs.Text = dataGridView1[29, ObjRowView.Index].Value.ToString();
                        // "P" shows PCS and anything else shows MTRS, the same mapping that
                        // Clear_GridTextBoxes applies to the DefaultUnit setting.
                        if (dataGridView1[31, ObjRowView.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }

                        txtRate.Text = dataGridView1[34, ObjRowView.Index].Value.ToString();

                        // Guarded cells that are empty leave their box with its previous value
                        // rather than clearing it, so Clear_GridTextBoxes should run first for a
                        // clean copy.
                        if (dataGridView1[12, ObjRowView.Index].Value != null && dataGridView1[12, ObjRowView.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, ObjRowView.Index].Value.ToString());
                        }
                        if (dataGridView1[11, ObjRowView.Index].Value != null && dataGridView1[11, ObjRowView.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, ObjRowView.Index].Value.ToString();
                        }


                        
                        if (dataGridView1[40, ObjRowView.Index].Value != null && dataGridView1[40, ObjRowView.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, ObjRowView.Index].Value.ToString();
                        }
                        
                        if (dataGridView1[46, ObjRowView.Index].Value != null && dataGridView1[46, ObjRowView.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, ObjRowView.Index].Value.ToString();
                        }
                        if (dataGridView1[48, ObjRowView.Index].Value != null && dataGridView1[48, ObjRowView.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, ObjRowView.Index].Value.ToString();
                        }
                        if (dataGridView1[50, ObjRowView.Index].Value != null && dataGridView1[50, ObjRowView.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, ObjRowView.Index].Value.ToString();
                        }



                        if (dataGridView1[42, ObjRowView.Index].Value != null && dataGridView1[42, ObjRowView.Index].Value.ToString() != "")
                        {
                            txtDiscAmt.Text = dataGridView1[42, ObjRowView.Index].Value.ToString();
                        }
                        if (dataGridView1[45, ObjRowView.Index].Value != null && dataGridView1[45, ObjRowView.Index].Value.ToString() != "")
                        {
                            txtTaxableAmt.Text = dataGridView1[45, ObjRowView.Index].Value.ToString();
                        }
                        if (dataGridView1[47, ObjRowView.Index].Value != null && dataGridView1[47, ObjRowView.Index].Value.ToString() != "")
                        {
                            txtcgstAmt.Text = dataGridView1[47, ObjRowView.Index].Value.ToString();
                        }
                        if (dataGridView1[49, ObjRowView.Index].Value != null && dataGridView1[49, ObjRowView.Index].Value.ToString() != "")
                        {
                            txtsgstAmt.Text = dataGridView1[49, ObjRowView.Index].Value.ToString();
                        }
                        if (dataGridView1[51, ObjRowView.Index].Value != null && dataGridView1[51, ObjRowView.Index].Value.ToString() != "")
                        {
                            txtigstAmt.Text = dataGridView1[51, ObjRowView.Index].Value.ToString();
                        }
                        if (dataGridView1[52, ObjRowView.Index].Value != null && dataGridView1[52, ObjRowView.Index].Value.ToString() != "")
                        {
                            txtTotalGST.Text = dataGridView1[52, ObjRowView.Index].Value.ToString();
                        }
                        if (dataGridView1[55, ObjRowView.Index].Value != null && dataGridView1[55, ObjRowView.Index].Value.ToString() != "")
                        {
                            txtNetAmt.Text = dataGridView1[55, ObjRowView.Index].Value.ToString();
                        }
                        
                        // Flag "E" and IntRow together record which row was loaded.
                        // Clear_GridTextBoxes sets IntRow back to -1 but does not change Flag.
                        Flag = "E";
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

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button text changes to "Edit" even when the clicked row is not an item row
                // and nothing is copied.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}

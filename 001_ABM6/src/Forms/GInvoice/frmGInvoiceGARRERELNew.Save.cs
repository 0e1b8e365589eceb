/*
 * Runs the add, reset, load and save steps of a sales invoice entry form, using company INI
 * settings and an invoice data layer. Loading an invoice reads it through Program.ObjInvoiceDL and
 * copies its header fields into the controls. It then fills the item grid and recalculates TCS,
 * charges and GST totals. Saving checks dates, invoice number, customer, customer type, sales
 * type, items and amounts, builds ObjInvoice through Set_DataObject and stores it as a new or
 * edited record according to SaveFlag. Afterwards INI flags decide whether to offer a message and
 * a print, and DirectFlag decides whether the form closes. Every method catches its own
 * exceptions, shows them and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ABM6_Voucher;
using ABM6_Account;
using System.Drawing.Printing;
using MySql.Data.MySqlClient;
using ABM6_Item;
using IxveRix;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Weldano;
using LorraTor;
using ABM6_Reports;
using ObbeNix;
using ABM6_Reference;
using ABM6_Invoice;
using SyncModels;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELNew : Form
    {
        #region  Button Events
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                // The AddItemFocus key in the company INI's Invoice section picks where focus
                // lands after an add: "Item" moves to the item list, "Barcode" leaves focus where
                // it is, and any other value, including the default "Group", moves to the group
                // combo.
                string type = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (type == "Item")
                {
                    alstItem.Focus();

                }
                else if (type == "Barcode")
                {
                    
                }
                else
                {
                    cmbGroup.Focus();
                }
                // Set_Category runs after SetAddItemNew, so it scans the grid as that call leaves
                // it.
                Set_Category();
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form> ~ <method>() : <message> Source :
                // <source>". It is shown to the user and written to the exception log, and the
                // exception is swallowed so the form stays open. The other methods here use the
                // same handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks the item category for the form from the grid rows. The scan starts with a CatId of
        /// 0, which stands for "no single category".
        /// </summary>
        public void Set_Category()
        {
            try
            {
                long CatId = 0;
                // Only rows whose column 10 holds "I" are counted, and rows with an empty column 2
                // are skipped. Example: categories 5 and 5 leave CatId at 5, while 5 then 7 reset
                // it to 0 and stop the scan.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                        {
                            if (CatId == 0)
                            {
                                CatId = long.Parse(dataGridView1[2, i].Value.ToString());
                            }
                            else if (CatId != long.Parse(dataGridView1[2, i].Value.ToString()))
                            {
                                CatId = 0;
                                break;

                            }
                        }
                    }
                }

                // The global default group is selected first. It stays selected unless a list
                // entry's IM_ItemId equals the CatId found above.
                cmbItemCategory.SelectedValue = Program.oGlobal.CategoryItemGrp; ;
                for (int i = 0; i < cmbItemCategory.Items.Count; i++)
                {
                    DataRowView drView1 = (DataRowView)cmbItemCategory.Items[i];
                    DataRow dr1 = drView1.Row;
                    // The loop does not break, so if several entries carry the same IM_ItemId the
                    // last one is selected. A non-numeric IM_ItemId makes long.Parse throw, and
                    // the handler below catches it.
                    if (CatId == long.Parse(dr1["IM_ItemId"].ToString()))
                    {
                        cmbItemCategory.SelectedValue = CatId;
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
        /// Resets the item entry fields between grid rows. Some fields are set to defaults instead
        /// of being blanked.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // IntRow is put back to -1 along with the entry fields.
                IntRow = -1;

                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";
                // The discount box is refilled from the Discount field rather than emptied.
                // Because Clear_Controls sets Discount to 0 before calling this method, a full
                // reset shows 0 here.
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                txtBarCode.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

                // The unit list is rebuilt on every call, so it always holds exactly PCS then MTRS
                // before the INI default is applied.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // The DefaultUnit key selects PCS when it is "P", which is also its default. Any
                // other value selects MTRS.
                string DefaultUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (DefaultUnit == "P")
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                else
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                // Both this line and the next read Items[0]. An empty godown or unit list
                // therefore throws, and the handler catches it, leaving the fields after this
                // point unreset.
                cmbGoDown.Text = cmbGoDown.Items[0].ToString();

                cmbUnit.Text = cmbUnit.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Loads the invoice with the given id into the form for editing. The data layer is called
        /// with the "I" flag. The header controls are filled first, then the grid and totals.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                // The customer and agent ids pass through ToString and int.Parse. A value outside
                // the int range throws and ends the load in the handler.
                alstcustomerNew.SelId =int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
           
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // EditDirectFlag becomes "T" only when the stored challan ids are non-null,
                // non-empty and not "0". An invoice that did not come from challans leaves the
                // flag as it was.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                    EditDirectFlag = "T";
                
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;

                // Each rate list entry is compared by Value with the stored rate list id. The loop
                // has no break, so the last matching entry's text wins. If nothing matches, the
                // combo text is left unchanged.
                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {
                    AmisysItem Item = new AmisysItem();
                    Item = (AmisysItem)cmbratelist.Items[i];
                    if (Item.Value == ObjInvoice.RateListId__IM_RateListId)
                        cmbratelist.Text = Item.Text;
                }

                // Only the stored value "Cash" maps to "Cash Sale"; every other value, including
                // an empty one, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                //For Set Invoice Type 
                txtProformaNo.Text = ObjInvoice.PerformaNo__IM_PerformaNo.ToString();

                if (ObjInvoice.InvoiceType__IM_InvoiceType !=null)
                {
                    cmbinvoicetype.Text = ObjInvoice.InvoiceType__IM_InvoiceType.ToString();
                }
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // LR and order dates are copied only when their numbers are present. Otherwise the
                // date pickers keep whatever value they already had.
                if (txtLrNo.Text != "")
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;

                if (txtOrderNo.Text != "")
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName ;
                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                cmbRegisterd.Text =ObjInvoice.Remarks3__IM_Remarks3;
                chkIsIGST.Checked = ObjInvoice.IsExportIGST__IM_IsExportIGST;

                alstTransport.SelId = int.Parse(ObjInvoice.TransportId__IM_TransportId.ToString());
                alstTransport.SelText = ObjInvoice.TransportName.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                  txtSalesType.Text = ObjInvoice.Note1__IM_Note1.ToString();
                txtDistance.Text = ObjInvoice.Distance__IM_Distance.ToString();
                txtvehicleNo.Text = ObjInvoice.vehicleNo__IM_vehicleNo;
                txtEwayBillNo.Text = ObjInvoice.EwayBillNo__IM_EwayBillNo.ToString();
                // The item category combo is set from the stored SubSalesManId field.
                cmbItemCategory.SelectedValue = ObjInvoice.SubSalesManId__IM_SubSalesManId;
                // An empty stored category or customer type leaves that combo on its current
                // selection instead of blanking it.
                if (ObjInvoice.Category__IM_Category != "")
                {
                    cmbCategory.Text = ObjInvoice.Category__IM_Category;
                }
                    if (ObjInvoice.Note3__IM_Note3 != "")
                    {
                        cmbCustType.Text = ObjInvoice.Note3__IM_Note3;
                    }

                // Fillgv and the calculations after it come in order: the grid rows must exist
                // before TCS, charges and GST totals can be computed from them.
                Fillgv(Id,ObjInvoice);
                set_tcsper();
                FillSetChargesAndTotal();
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                // blnGridChanged is raised after the grid is filled and recalculated.
                blnGridChanged = true;

                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The invoice total is read from column 55 of the grid's last row. The grid must
                // already hold that row, so this line has to follow the calculation above.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Once any amount has been received against the invoice, the customer picker is
                // disabled. The received fields are shown only in that case.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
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
        /// Resets the whole form for a new invoice. It reloads every combo list and sets the
        /// defaults for each selector.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                btnUnlock.Visible = false;
                AmiTheme.ClearFormControls(this);

                // A fresh invoice object replaces ObjInvoice, so nothing from a previous save or
                // load is carried into the next Set_DataObject.
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                alstTransport.SelId = 0;
                alstTransport.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                // Proforma number "0" and bale count "1" are the defaults for a new invoice.
                txtProformaNo.Text = "0";
                txtNoOfBales.Text = "1";

                // Each fixed option list is cleared before it is refilled, so repeated resets do
                // not duplicate entries. Item 0 is then selected as the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                Fill_CmbTaxType1();
                fill_combocategory();
                Fill_ComboItemGrp();
                fill_comboRateList();

                // Discount must be zeroed before Clear_GridTextBoxes runs, because that method
                // copies Discount into the discount box.
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;

                // The godown and unit lists are filled before Clear_GridTextBoxes, because that
                // method selects Items[0] of both.
                Fill_ComboGodown();
                Fill_ComboUnit();
                Fill_ComboItemCategory();

                Clear_GridTextBoxes();
                cmbinvoicetype.Enabled = true;
                cmbinvoicetype.Items.Clear();
                cmbinvoicetype.Items.Add("Regular Invoice");
                cmbinvoicetype.Items.Add("Proforma Invoice");
                cmbinvoicetype.Text = cmbinvoicetype.Items[0].ToString();

                cmbCustType.Items.Clear();
                // "------" is a placeholder first entry. btnSave_Click refuses to save while it is
                // still selected.
                cmbCustType.Items.Add("------");
                cmbCustType.Items.Add("WholeSale");
                cmbCustType.Items.Add("Retailer");
                cmbCustType.Text = cmbCustType.Items[0].ToString();
              
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // TCS starts from the global percentage with "No" selected.
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                lblCustomerTurnover.Text = "0";
                chkIsIGST.Checked = false;
                // The suffix comes from the Common section under "Suffix" followed by
                // Program.MyYear, so each year can have its own suffix. A missing key gives an
                // empty suffix.
                txtSuffix.Text= INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the form and saves the invoice as new or edited. It then handles the message,
        /// print and close steps that follow.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The start entry records the SaveFlag, so the log shows whether a new or edit
                // save was attempted.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long SaveId = 0;
                // Flag stays "T" unless a save fails. The print stage below reads it.
                string Flag = "T";


                string message = "";
                // Each of the three dates must pass the license date check. The first failure
                // shows its message, focuses that picker and stops the save.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref message))
                {
                    MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpDate.Focus(); return;
                }
                message = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref message))
                {
                    MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpChallanDate.Focus(); return;
                }
                message = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref message))
                {
                    MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpLrDate.Focus(); return;
                }


                List<ABM6_Invoice.Defination.Invoice> dpInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                // txtInvNo must hold an integer. A blank or non-numeric entry makes int.Parse
                // throw, and the handler reports it. inv1 keeps the number for the duplicate
                // prompts below.
                int inv1 = int.Parse(txtInvNo.Text.ToString());
                // The prefix, suffix and number are checked together for an existing invoice. GvId
                // is passed along with them.
                bool dup_flag = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (dup_flag)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtInvNo.Focus(); return;
                }
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); alstcustomerNew.Focus(); return;
                }

                if (cmbCustType.Text == "------")
                {
                    MessageBox.Show("Please Select CustType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); cmbCustType.Focus(); return;
                }

                if (string.IsNullOrEmpty(txtSalesType.Text))
                {
                    MessageBox.Show("Please Select SalesType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtSalesType.Focus(); return;
                }
                // Set_DataObject copies the form into ObjInvoice. When it returns false, the save
                // stops without another message from here.
                if (!Set_DataObject())
                {
                    return;
                }

                // The item count is read after Set_DataObject, so it reflects what that method
                // copied from the grid.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); cmbGroup.Focus(); return;
                }
                // A zero bill amount is allowed only after the user confirms it.
                if (ObjInvoice.BillAmt__IM_BillAmt==0)
                {
                    DialogResult Result = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result == DialogResult.No)
                    {
                        return;
                    }
                }

                // A bill amount below the amount already received is rejected outright, with no
                // prompt.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                String gstmessage = "";
                // GST_validation collects the grid items that have zero GST into gstmessage. A
                // non-empty result asks the user whether to keep them.
                AmiGridView.GST_validation(ref dataGridView1, ref gstmessage);
                if (!string.IsNullOrEmpty(gstmessage))
                {
                    DialogResult Result = MessageBox.Show("Do You want to allow Save Zero gst for below product ?" +Environment.NewLine+gstmessage, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result == DialogResult.No)
                    {
                        return;
                    }
                }

                if (SaveFlag == "New")
                {



                    // A new save sends no where condition.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    SaveId = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // A return of 9 from Save is handled as "bill number already exists".
                    // Answering Yes adds one to the number and runs this whole handler again,
                    // validations included. For example, 120 becomes 121, and if 121 is also taken
                    // the prompt repeats with 122.
                    if (SaveId == 9)
                    {
                        string mesg = "Bill No " + inv1.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + inv1.ToString() + " to " + (inv1 + 1).ToString() + " ???";

                        DialogResult Result1 = MessageBox.Show(mesg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (Result1)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (inv1 + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // For a new invoice, any positive result counts as saved. The form is then
                    // reset for the next entry.
                    if (SaveId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();



                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // An edit targets the existing record through the where condition IM_Id=<id>,
                    // built from the loaded invoice's id.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    SaveId = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // On edit, a 9 result does not offer to increment; it only reports the clash
                    // and returns.
                    if (SaveId == 9)
                    {
                        string mesg = "Bill No " + inv1.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(mesg);
                        txtInvNo.Focus();
                        return;
                    }
                    // On edit, only a result above 1 is reported as updated. A 0 or 1 falls to the
                    // not-updated branch and sets Flag to "F".
                    if (SaveId > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }
                // blnGridChanged is cleared on every path that reaches here, saved or not.
                blnGridChanged = false;
                if (SaveId > 0)
                {


                    // Clearing the columns removes the grid layout, so AddColumns has to rebuild
                    // it before another item can be entered.
                    this.dataGridView1.Rows.Clear();
                    this.dataGridView1.Columns.Clear();

                    AddColumns();
                }

                alstcustomerNew.Focus();
                // inv2 carries the id returned by Save to the message step.
                long inv2 =SaveId;
                


                // The message prompt is offered only when SMSFlag is "T". Its default is "F".
                string SMSFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SMSFlag", "F");


                // When the user declines to send a message, only the message is skipped; the
                // print prompt and the DirectFlag close still follow.
                if (SMSFlag == "T")
                {
                    DialogResult Result1 = MessageBox.Show("You Want Send Message  ???", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (Result1)
                    {
                        case DialogResult.No:
                            break;
                        case DialogResult.Yes:
                            SMS_AfterSave(inv2);
                            break;
                    }

                }
                // PrintFlag chooses the print path: "Challan" prints the double delivery challan,
                // and any other value, including the default "InvoiceD", prints the invoice.
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // Flag is reread from the same PrintFlag key with "F" as the default. Printing is
                // offered only when that key is present and not "F". The "F" set after a failed
                // save is kept, so no print is offered.
                if (Flag != "F")
                    Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (Flag != "F")
                {
                    DialogResult Result = MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Declining the print closes the form when DirectFlag is "T". It then returns
                    // before the end log entry is written.
                    if (Result == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    if (PrintFlag == "Challan")
                    {
                        // Both print paths are given the saved id as a string.
                        Print_DelivaryChallan_Double(SaveId.ToString(), PrintFlag);
                    }
                    else
                    {
                        Print_Invoice1( SaveId.ToString());
                    }
                }
                else
                    alstcustomerNew.Focus();

                if (Flag == "F")
                {
                    alstcustomerNew.Focus();
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // With DirectFlag "T", the form closes after every path that reaches this point,
                // including a failed save.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the data layer, the parsing above or the print calls all end
                // here. Any steps after the failure point are skipped.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

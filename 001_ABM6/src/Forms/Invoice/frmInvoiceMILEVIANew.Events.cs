/*
 * Event handlers for an invoice entry form. On activation the form applies its theme and user
 * rights, builds the item grid once, and refills the sales, print-preview and size choices.
 * Picking a sales entry derives the prefix and the next invoice number through the invoice data
 * layer. Keyword popups fill the delivery and color boxes, and key filters keep some boxes
 * numeric. Grid rows come either from challans (Fill_DirectData_FromChallan) or from an order
 * picked in the order dialog, whose number in txtOrderNo drives txtOrderNo_TextChanged. Closing
 * the form resets global selection ids and replaces Program.frmZInvoiceNew with a new instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Account;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Item.DataLayer;
using IxveRix.DataLayer;
using IxveRix;
using ABM6_Challan.DataLayer;
using ABM6_Challan;
using ABM6_Challan.Defination;

using ABM_6.Forms.Order;
using ABM6_Item.Defination;
using ABM6_Reference.DataLayer;
using ABM6_Reference;
using ABM6_Reference.Defination;
using ABM6_Attendence;
using System.Text.RegularExpressions;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMILEVIANew : Form
    {
        /// <summary>
        /// Starts false on every instance. Because FormClosed puts a fresh instance in
        /// Program.frmZInvoiceNew, each newly opened form rebuilds its columns and clears its
        /// controls on its first activation.
        /// </summary>
        private bool blnActivatedOnce = false;

        #region Events

        /// <summary>
        /// Runs on every activation. Everything outside the once-only block (theme, rights, sales
        /// combo, focus, box styling, print-preview checkbox, size list) is redone each time the
        /// form regains focus.
        /// </summary>
        private void frmInvoiceMILEVIANew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Pressing Escape on the form now clicks btnCancel.
                this.CancelButton = btnCancel;

                // AddColumns and Clear_Controls run only on the first activation,
                // so switching back to this form keeps the grid and the fields.
                if (!blnActivatedOnce)
                {
                    blnActivatedOnce = true;
                    AddColumns();

                    Clear_Controls();
                }
                // The sales combo is refilled on every activation, not only the first.
                this.fill_comboSales();
                // Only the exact text "T" locks the customer list in edit mode; any other value
                // read from the SalesInvoiceNew section, including "F", leaves it enabled.
                String CustRefNoFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // A new invoice always starts at the customer. In any other SaveFlag state focus
                // goes to the LR number when the customer is locked, otherwise back to the
                // customer.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    if(CustRefNoFlag=="T")
                    {
                        alstCustomer.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstCustomer.Enabled = true;
                        alstCustomer.Focus();

                    }
                }

                // txtTotal and txtP are forced editable with bold maroon Calibri on each
                // activation, which overrides any earlier disabled or read-only state.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                Fill_PrintPreview_CheckBox();
                //************ SIZE COMBO ***************************
                cmbSize.Items.Clear();
                // Clearing first keeps the four sizes from piling up on repeated activations.
                // Index 0 ("L") is then selected, so a size chosen earlier is reset whenever the
                // form is reactivated.
                cmbSize.Items.Add("L");
                cmbSize.Items.Add("XL");
                cmbSize.Items.Add("XXL");
                cmbSize.Items.Add("XXXL");
                cmbSize.Text = cmbSize.Items[0].ToString();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every handler here uses this catch pattern: build a message from the form name,
                // method name, exception message and source, show it, then write it to the
                // exception log. The exception is not rethrown, so the event simply ends with
                // whatever fields were already changed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Events
        /// <summary>
        /// Selecting all the text on entry lets a typed value replace the old quantity instead of
        /// being appended.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }
        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Chains three data-layer calls. The account read by the selected item's Value gives
        /// ContactPerson1 as the invoice prefix, the prefix gives a type-wise number, and that
        /// number is formatted into the displayed invoice number.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With no selection, reading Value from the null item throws, and the catch
                // reports it; a Value that is not an integer also ends here. The number fields
                // keep their old text in both cases.
                int SalesId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail ObjAccount = new AccountDetail();
                ObjAccount = Program.ObjInvoiceDL.Read(SalesId);
                txtPrefix.Text = ObjAccount.ContactPerson1__AD_CtPerson1;
                string PrefixNo = txtPrefix.Text;
                // txtInvNo must hold integer text, because it is parsed straight back on the next
                // line. For example, a prefix that yields 15 shows 15 here, and
                // GetInvoiceNumber(15) fills txtInvoiceNo. Text that is not numeric reaches the
                // catch after txtInvNo has already changed.
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(PrefixNo));
                int Number = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(Number);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Any key pressed in txtDeliveryAt opens the list popup over keyword number 11 and puts
        /// the chosen text into the box.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem ai;
                ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
                frmLst.strKeyCode = "DeliveryAt";
                frmLst.intKeyNo = 11;
                // Key values 65 to 90 are the letter keys A to Z. Only a letter is handed to the
                // popup as InputText; other keys open it with no input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmLst.InputText = e.KeyCode.ToString();
                }
                List<Keyword> objKeyword = new List<Keyword>();
                // Each keyword becomes an AmisysItem built from its KeyValue text and its GrpNo.
                objKeyword = Program.ObjKeywordDL.FillList(Convert.ToInt64(11));
                List<AmisysItem> ailst = new List<AmisysItem>();
                for (int i = 0; i < objKeyword.Count; i++)
                {
                    ailst.Add(new AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
                }
                frmLst.Myitems = ailst;
                // The popup is placed relative to gbWork's location (650 px right, 40 px down) and
                // sized 320 by 350.
                frmLst.X_Axis = gbWork.Location.X + 650;
                frmLst.Y_Axis = gbWork.Location.Y + 40;
                frmLst.W_Width = 320;
                frmLst.H_Height = 350;

                frmLst.ShowDialog();
                ai = frmLst.SelItem;
                txtDeliveryAt.Text = ai.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Any edit to the piece count switches the unit combo to its second item (index 1). With
        /// fewer than two items the index throws, and the catch reports it.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Keeps the challan and LR dates equal to the invoice date each time the invoice date
        /// changes. Later edits to those two pickers are overwritten on the next invoice date
        /// change.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Lets only the digits 0 to 9 and backspace (char 8) through. Setting Handled to true
        /// drops any other key before it reaches the box.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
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
        /// Chooses which key filter the grid's editing control gets for the current cell.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Removing a handler that was never added has no effect, so both removals are
                // harmless the first time an editor is shown.
                e.Control.KeyPress -= AmiGridView.AllowAll;
                e.Control.KeyPress -= AmiGridView.CheckKeyDigitForInvoice;
                DataGridViewCell d = dataGridView1.CurrentCell;
                int rcount = dataGridView1.Rows.Count;
                int intCol = d.ColumnIndex;
                int introw = d.RowIndex;
                // A filter is attached only when the cell is in column 34, on the last grid row,
                // or on a row whose column 10 is not "I". Column 3 then gets AllowAll and column
                // 34 gets CheckKeyDigitForInvoice. For example, editing column 3 on an "I" row
                // that is not the last adds no handler. Column 10 is read only when the first two
                // tests fail, and a null value there throws into the catch.
                if (intCol == 34 || introw == rcount - 1 || dataGridView1[10, introw].Value.ToString() != "I")
                {
                    if (intCol == 3)
                    {
                        // Each time an editor is shown, earlier KeyPress handlers are removed from
                        // the reused editing control before one is added.
                        e.Control.KeyPress += AmiGridView.AllowAll;
                    }
                    else if (intCol == 34)
                    {
                        e.Control.KeyPress += AmiGridView.CheckKeyDigitForInvoice;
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
        /// Fills the header fields and grid rows from the challans returned for Id.
        /// ObjTempChallan[0] supplies the customer, LR, date, agent, haste, transport, delivery and
        /// remarks, while the challan and bale numbers are joined across every returned challan.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {

                List<ABM6_Challan.Defination.Challan> ObjTempChallan = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                // Same custmoreFlag check as on activation, but here it sets the customer list's
                // enabled state whatever SaveFlag holds.
                String CustRefNoFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (CustRefNoFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }
                ObjTempChallan = ObjChallanDL.Read_ChallanForInvoice(Id);
                // When no challans come back, index 0 throws, and the catch reports it before any
                // field is filled.
                ObjChallan = ObjTempChallan[0];
                string ChallanNo = "";
                string BaleNo = "";
                // Builds comma-separated lists. For example, refs "A1" and "B2" give "A1,B2,", and
                // the trailing comma is cut off below to leave "A1,B2".
                for (int i = 0; i < ObjTempChallan.Count; i++)
                {
                    ChallanNo = ChallanNo + ObjTempChallan[i].CustRefNo__IM_CustRefNo + ",";
                    BaleNo = BaleNo + ObjTempChallan[i].BaleNo__IM_BaleNo + ",";
                }
                // The length check guards the empty case. Each pass adds a comma, so the string is
                // non-empty whenever at least one challan was read.
                if (ChallanNo.Length > 0)
                {
                    ChallanNo = ChallanNo.Substring(0, ChallanNo.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }
                this.txtChallanNo.Text = ChallanNo;
                this.txtBaleNo.Text = BaleNo.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan.CustName.ToString();
                txtLrNo.Text = ObjChallan.LRNo__IM_LRNo.ToString();
                // Setting dtpDate raises dtpDate_ValueChanged when the value actually changes, and
                // that handler copies the date to the challan and LR pickers. The next line then
                // sets the challan date to the same value.
                dtpDate.Value = ObjChallan.Date__IM_Date;
                dtpChallanDate.Value = ObjChallan.Date__IM_Date;
                alstAgent.SelId = int.Parse(ObjChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan.AgentName.ToString();
                alstHaste.SelId = ObjChallan.HasteId__IM_HasteId;
                alstHaste.SelText = ObjChallan.HasteName;
                txtTransport.Text = ObjChallan.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;
                ItemGroup ObjGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ChallanTransaction> Tempitem = new List<ChallanTransaction>();
                Tempitem = ObjChallanDL.Read_Transaction_Data_ForInvoice_MILEVIA(strChallanId);
                for (int i = 0; i < Tempitem.Count; i++)
                {
                    // Rows are inserted starting at index 1, and column 0 gets SrNo 1, 2, 3 to
                    // match the row index.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;                    //SrNo
                    {
                        // Each row reads its item again to get the group number and group name for
                        // columns 2 and 3. Column 1 gets the selected customer id on every row.
                        int _ItemId = Convert.ToInt32((Tempitem[i].ItemId__IT_ItemId).ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(_ItemId);

                        int GroupId = Convert.ToInt32((ObjItem.GroupNo__IM_GrpNo).ToString());
                        dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                        dataGridView1[2, i + 1].Value = GroupId;
                        dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                        dataGridView1[4, i + 1].Value = Tempitem[i].ItemId__IT_ItemId.ToString();              //ItemId
                        dataGridView1[5, i + 1].Value = Tempitem[i].ItemName.ToString();                       //ItemName
                        // Column 10 "I" marks a row filled from a source document.
                        // dataGridView1_EditingControlShowing reads this mark to limit which cells
                        // get key filters.
                        dataGridView1[10, i + 1].Value = "I";
                        dataGridView1[23, i + 1].Value = Tempitem[i].Remark1__IT_Remark1;
                        dataGridView1[24, i + 1].Value = Tempitem[i].Remark3__IT_Remark3;
                        dataGridView1[31, i + 1].Value = Tempitem[i].RateType__IT_RateType.ToString();       //RateType
                        dataGridView1[22, i + 1].Value = Tempitem[i].Remark2__IT_Remark2.ToString();
                        dataGridView1[33, i + 1].Value = Convert.ToDouble(Tempitem[i].Pcs__IT_Pcs.ToString());      //Pcs
                        dataGridView1[28, i + 1].Value = Convert.ToDouble(Tempitem[i].Mtrs__IT_Mtrs.ToString());    //Meter(Qty)
                        dataGridView1[29, i + 1].Value = Convert.ToDouble(Tempitem[i].PTS__IT_PTS.ToString());      //PTS
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(Tempitem[i].Mtrs__IT_Mtrs.ToString());    //Qty
                        // Columns 31, 32 and 33 are written again here, and these later values are
                        // the ones the row keeps. RateType is always "K", column 32 holds StockQty
                        // as text, and column 33 holds Pcs as text.
                        dataGridView1[31, i + 1].Value = "K";                                                       //RateType  
                        dataGridView1[32, i + 1].Value = Tempitem[i].StockQty__IT_StockQty.ToString();              //StockQty  
                        dataGridView1[33, i + 1].Value = Tempitem[i].Pcs__IT_Pcs.ToString();                        //Pcs
                        dataGridView1[34, i + 1].Value = Tempitem[i].Rate__IT_Rate.ToString();                      //Rate        
                        dataGridView1[35, i + 1].Value = Tempitem[i].SubTotal__IT_SubTotal.ToString();              //SubTotal

                    }
                }
                // The total is the bill amount summed over all challans read.
                txtTotal.Text = ObjTempChallan.Sum(c => c.BillAmt__IM_BillAmt).ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same digit-and-backspace filter as txtInvNo_KeyPress, applied to the payment days box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box is passed by ref together with the key event to the shared
                // KeyPressValidation.
                KeyPressValidation(ref  txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the four global Selected*Id values to 0 so they start empty for whatever reads them
        /// next. Replacing Program.frmZInvoiceNew gives a later open a new form with
        /// blnActivatedOnce false.
        /// </summary>
        private void frmInvoiceMILEVIANew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmInvoiceMILEVIANew();
        }
        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }
        private void label17_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Works like the delivery popup, but over keyword number 33. The popup sits 400 px right
        /// and 180 px down from gbWork and is sized 300 by 350.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string s1 = txtColor.Text.ToString();
                AmisysItem ai;
                ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
                frmLst.strKeyCode = "Color";
                frmLst.intKeyNo = 33;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmLst.InputText = e.KeyCode.ToString();
                }
                List<Keyword> objKeyword = new List<Keyword>();
                objKeyword = Program.ObjKeywordDL.FillList(Convert.ToInt64(33));
                List<AmisysItem> ailst = new List<AmisysItem>();
                for (int i = 0; i < objKeyword.Count; i++)
                {
                    ailst.Add(new AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
                }
                frmLst.Myitems = ailst;
                frmLst.X_Axis = gbWork.Location.X + 400;
                frmLst.Y_Axis = gbWork.Location.Y + 180;
                frmLst.W_Width = 300;
                frmLst.H_Height = 350;

                frmLst.ShowDialog();
                ai = frmLst.SelItem;
                txtColor.Text = ai.Text;
                // Sending TAB after the dialog closes moves focus on from txtColor to the next
                // control.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Toggling direct dyeing sale rebuilds the columns through AddColumns and clears the order
        /// number and reference. When txtOrderNo held text, clearing it fires
        /// txtOrderNo_TextChanged, which clears the grid text boxes and returns on the empty text.
        /// </summary>
        private void chkDirectDyeingsale_CheckedChanged(object sender, EventArgs e)
        {
            AddColumns();
            txtOrderNo.Text = "";
            txtOrefNo.Text = "";
            // Checked disables the single-item entry boxes and relabels columns 24 and 29 as
            // RollNo and Avg. Unchecked re-enables the boxes and restores the Size and KG headers.
            if (chkDirectDyeingsale.Checked == true)
            {
                txtColor.Enabled = false;
                cmbSize.Enabled = false;
                txtPcs.Enabled = false;
                txtMeterQty.Enabled = false;
                txtRate.Enabled = false;
                cmbPCSMtrs.Enabled = false;
                dataGridView1.Columns[24].HeaderText = "RollNo";
                dataGridView1.Columns[29].HeaderText = "Avg";
            }
            else
            {
                txtColor.Enabled = true;
                cmbSize.Enabled = true;
                txtPcs.Enabled = true;
                txtMeterQty.Enabled = true;
                txtRate.Enabled = true;
                cmbPCSMtrs.Enabled = true;
                dataGridView1.Columns[24].HeaderText = "Size";
                dataGridView1.Columns[29].HeaderText = "KG";
            }
        }
        /// <summary>
        /// Opens the order dialog for the selected customer with Type "O". The dialog is not shown
        /// until a customer with SelId greater than 0 is chosen.
        /// </summary>
        private void btnOrde_Click(object sender, EventArgs e)
        {
            try
            {
                frm.CustId = alstCustomer.SelId;

                string Type = "O";
                frm.Type = Type;
                if (alstCustomer.SelId <= 0)
                {
                    MessageBox.Show("Please Select Customer");
                    alstCustomer.Focus();
                    return;
                }
                // In edit mode the dialog also gets EdityOrderId, which is the value EditOrderId
                // keeps, and the transaction id parsed from txtid. Text that is not numeric in
                // txteditOrderId or txtid throws before the dialog opens.
                if (SaveFlag == "Edit")
                {
                    frm.EditOrderId = Convert.ToInt64(txteditOrderId.Text);
                    frm.EditOrderId = EdityOrderId;
                    frm.EditITID = Convert.ToInt64(txtid.Text);
                }
                frm.ShowDialog();

                // Only a positive SelectedOrderId is taken. txtOrderNo is emptied and then set, so
                // its handler fires with "" and returns, then fires again with the new number and
                // rebuilds the grid. If the new number matches the old text, only the first firing
                // happens.
                if (frm.SelectedOrderId > 0)
                {
                    txtOrderNo.Text = "";
                    SelectedOrderId = frm.SelectedOrderId;
                    SelectedOrderNo = frm.SelectedOrderNo;
                    txtOrderNo.Text = SelectedOrderNo.ToString();
                    txtOrefNo.Text = frm.selectOANo.ToString();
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
        /// Rebuilds the grid for the order number in txtOrderNo. It picks the SR flag and
        /// transaction query by SaveFlag, reads the order header for the customer and reference,
        /// writes one row per transaction, then recalculates the whole grid.
        /// </summary>
        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            int ItemId = 0;
            int GroupId = 0;
            // Clear_GridTextBoxes runs before the try and before the empty check, so even clearing
            // the order number empties the grid entry boxes.
            Clear_GridTextBoxes();
            try
            {
                if (txtOrderNo.Text == "") { return; }
                // blnGridChanged stays false during the rebuild and becomes true only after
                // InvoiceGridCalculate returns. An exception leaves it false.
                blnGridChanged = false;
                AddColumns();
                // A non-zero selection from the dialog replaces SelectedOrderId; with 0, the field
                // keeps its earlier value.
                if (frm.SelectedOrderId != 0)
                {
                    SelectedOrderId = frm.SelectedOrderId;
                }

                List<InvoiceTransaction> TempGroup = new List<InvoiceTransaction>();
                long IDs = long.Parse(SelectedOrderId.ToString());
                if (txtOrderNo.Text.Length > 0 && txtOrderNo.Text != "")
                {
                    // There are three cases. A new invoice reads the MILEVIA SR flag and
                    // transactions. Editing the invoice's own order uses the _ForEdit query with
                    // GvId. Editing with a different order reads transactions the same way as for
                    // a new invoice.
                    if (SaveFlag == "New")
                    {
                        SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForMILEVIA(SelectedOrderId);
                        TempGroup = Program.ObjInvoiceDL.Read_InvoiceTransactionForMILEVIA(SelectedOrderId);
                    }
                    else
                    {
                        // ObjInvoice must already hold the invoice being edited, since its OrderId
                        // is compared here through a cast to BaseInvoice.
                        if (((ABM6_Invoice.BaseInvoice)ObjInvoice).OrderId__IM_OrderId == SelectedOrderId)
                        {
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForMILEVIA(SelectedOrderId);
                            TempGroup = Program.ObjInvoiceDL.Read_InvoiceTransactionForMILEVIA_ForEdit(SelectedOrderId, GvId);
                        }
                        else
                        {
                            SRFlag = 0;
                            // In edit mode with a different order, the SR flag comes from the
                            // Lornelio query, unlike the other two branches.
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(SelectedOrderId);
                            TempGroup = Program.ObjInvoiceDL.Read_InvoiceTransactionForMILEVIA(SelectedOrderId);
                        }

                    }

                    ObjOrder = ObjOrderDL.Read_Order(IDs, 0);

                    alstCustomer.SelText = ObjOrder.CustName.ToString();
                    alstCustomer.SelId = ObjOrder.CustomerId__IM_CustId;
                    // Setting txtOrderNo inside its own TextChanged handler re-enters this method
                    // only if the text differs, because an equal value raises no event. When
                    // DirectFlag is "T", this step is skipped.
                    if (SaveFlag == "New" && DirectFlag != "T")
                    {
                        txtOrderNo.Text = frm.SelectedOrderNo.ToString();
                    }
                    txtOrefNo.Text = ObjOrder.CustRefNo__IM_CustRefNo.ToString();

                }
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                blnGridChanged = false;
                for (int i = 0; i < TempGroup.Count; i++)
                {

                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;                    //SrNo
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    ItemId = Convert.ToInt32((TempGroup[i].ItemId__IT_ItemId).ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    GroupId = Convert.ToInt32((ObjItem.GroupNo__IM_GrpNo).ToString());

                    dataGridView1[2, i + 1].Value = GroupId;             // Item Group
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName; // Item Group Name

                    dataGridView1[4, i + 1].Value = TempGroup[i].ItemId__IT_ItemId;                //ItemId
                    dataGridView1[5, i + 1].Value = TempGroup[i].ItemName;                                  //ItemName
                    dataGridView1[6, i + 1].Value = TempGroup[i].SrNo__IT_SrNo;                        //SrNo

                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[23, i + 1].Value = TempGroup[i].Remark1__IT_Remark1;
                    dataGridView1[24, i + 1].Value = TempGroup[i].Remark3__IT_Remark3;
                    dataGridView1[26, i + 1].Value = TempGroup[i].MRP__IT_MRP;
                    dataGridView1[27, i + 1].Value = TempGroup[i].Mtrs__IT_Mtrs;
                    double PcsQty = 0;
                    if (TempGroup[i].Pcs__IT_Pcs != 0)
                    {
                        PcsQty = Convert.ToDouble(TempGroup[i].Pcs__IT_Pcs.ToString());
                    }

                    dataGridView1[28, i + 1].Value = TempGroup[i].Pcs__IT_Pcs;
                    dataGridView1[29, i + 1].Value = TempGroup[i].PTS__IT_PTS;
                    dataGridView1[30, i + 1].Value = TempGroup[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = TempGroup[i].RateType__IT_RateType;
                    // Column 32 is pieces divided by PTS, rounded to 2 places. For example, 25
                    // pieces at 4 PTS gives 6.25.
                    dataGridView1[32, i + 1].Value = Math.Round((TempGroup[i].Pcs__IT_Pcs / TempGroup[i].PTS__IT_PTS), 2);
                    dataGridView1[34, i + 1].Value = TempGroup[i].Rate__IT_Rate;
                    dataGridView1[35, i + 1].Value = TempGroup[i].SubTotal__IT_SubTotal;
                    // Column 36 starts true only when Extra1 is exactly "T". Null, empty or any
                    // other text gives false.
                    if (TempGroup[i].Extra1__IT_Extra1 != null && TempGroup[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (TempGroup[i].Extra1__IT_Extra1 == "T")
                        {
                            dataGridView1[36, i + 1].Value = true;
                        }
                        else
                        {
                            dataGridView1[36, i + 1].Value = false;
                        }
                    }
                    else
                    {
                        dataGridView1[36, i + 1].Value = false;
                    }

                    // Any InvManualClear that contains "T" forces column 36 to true, copies the
                    // text into column 15, and locks that cell read-only on a dark red background.
                    // The tick then cannot be changed in the grid.
                    if (TempGroup[i].InvManualClear != null && TempGroup[i].InvManualClear.ToString() != "")
                    {
                        if (TempGroup[i].InvManualClear.Contains("T"))
                        {
                            dataGridView1[36, i + 1].Value = true;
                            dataGridView1[15, i + 1].Value = TempGroup[i].InvManualClear;
                            dataGridView1[36, i + 1].ReadOnly = true;
                            dataGridView1[36, i + 1].Style.BackColor = Color.DarkRed;
                        }
                    }

                    // txtP and txtTotal take columns 28 and 35 of the grid's last row (index
                    // Rows.Count - 1), and FillSetChargesAndTotalNew runs once per inserted row.
                    // With no transactions this block never runs, and both boxes keep their
                    // earlier text.
                    int Rcount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, Rcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Rcount - 1].Value.ToString();
                    FillSetChargesAndTotalNew();
                }

                // The grid is recalculated once with "F" after all rows exist, and only then is
                // blnGridChanged set true.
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
    }
}

/*
 * Event handlers for an invoice entry form that fill its header fields and item grid and restrict
 * what the user can type. On activation the form runs its one-time grid and combo setup, then
 * picks the focus target from the edit mode and a company INI setting. Choosing a sales type pulls
 * a prefix and the next invoice numbers from Program.ObjInvoiceDL. Fill_DirectData_FromChallan
 * loads a challan's header into the text boxes and its transaction rows into dataGridView1,
 * marking each of those rows with "I" in column 10. The grid's editing handler reads that marker
 * to decide whether a key filter is attached. Closing the form clears the global selection IDs and
 * replaces the shared form instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Item;
using Weldano;
using ObbeNix;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWELNEFENNew : Form
    {
        /// <summary>
        /// Set on the first activation so that column creation, clearing and the sales combo fill
        /// happen once, even though Activated fires every time the form regains focus.
        /// </summary>
        private bool formInitialised;

        /// <summary>
        /// Runs on every activation, so only the code inside the formInitialised block is one-time.
        /// Theme, rights, focus, total-field styling and the print preview checkbox are reapplied
        /// on each activation.
        /// </summary>
        private void frmInvoiceWELNEFENNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                //applying themes..
                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                if (!formInitialised)
                {
                    formInitialised = true;
                    AddColumns();

                    Clear_Controls();

                    fill_comboSales();
                }
                // Only the value "T" disables the customer picker when editing an existing
                // invoice; any other value leaves it enabled and focused. A new invoice always
                // focuses the customer picker.
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    if (custmoreFlag == "T")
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

                //set BillAmt
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new Font("Calibri", (float)(10), FontStyle.Bold);

                txtTotal.Font = new Font("Calibri", (float)(10), FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                Fill_PrintPreview_CheckBox();

                // Removing before adding keeps exactly one frm_GotFocus subscription, however many
                // times the form is activated.
                GotFocus -= new EventHandler(frm_GotFocus);
                GotFocus += new EventHandler(frm_GotFocus);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {

                // Every handler in this form uses this pattern: the error text goes into
                // LogMessage, is shown to the user and is written to the exception log, and the
                // handler then returns without rethrowing.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_Enter(object sender, System.EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Builds the invoice number in three steps: sales account, then type prefix, then number.
        /// The selected item's Value is the account ID; the account's ContactPerson1 field is used
        /// as the invoice type prefix. The next number for that type is looked up, and the number
        /// is then turned into the displayed invoice string. A missing selection or a non-numeric
        /// value ends in the catch block and leaves the earlier fields as already set.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int SalesID = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());

                AccountDetail _Result = new AccountDetail();
                _Result = Program.ObjInvoiceDL.Read(SalesID);
                txtPrefix.Text = _Result.ContactPerson1__AD_CtPerson1;
                string _Type = txtPrefix.Text;

                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(_Type));
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key opens the keyword picker for list 11 and writes the chosen text into the field,
        /// so the user cannot type into it freely.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                ABM_6.MDI.frmList SelectList = new ABM_6.MDI.frmList();
                SelectList.strKeyCode = "DeliveryAt";
                SelectList.intKeyNo = 11;

                // Key values 65 to 90 are the letter keys A to Z. A letter press seeds the
                // picker's search text with that letter; other keys open it unfiltered.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    SelectList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> _myV = new List<ABM6_Item.Keyword>();
                _myV = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> List = new List<AmisysItem>();
                for (int i = 0; i < _myV.Count; i++)
                {
                    List.Add(new AmisysItem(_myV[i].KeyValue__Z_KeyValue, _myV[i].GrpNo__Z_GrpNo));
                }

                SelectList.Myitems = List;
                // The dialog is placed relative to the gbWork group box, 650 pixels right of and
                // 40 pixels below its top-left corner.
                SelectList.X_Axis = gbWork.Location.X + 650;
                SelectList.Y_Axis = gbWork.Location.Y + 40;
                SelectList.W_Width = 320;
                SelectList.H_Height = 350;
                SelectList.ShowDialog();

                selItem = SelectList.SelItem;
                txtDeliveryAt.Text = selItem.Text;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Any edit to the piece count switches the unit combo to its second entry. A combo with
        /// fewer than two items throws here and is reported through the catch block.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the challan and LR dates equal to the invoice date. Because
        /// Fill_DirectData_FromChallan sets dtpDate, this handler also sets the LR date during that
        /// load.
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

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only characters 48 to 57 (digits 0 to 9) and 8 (backspace) are accepted. For
                // example, '7' passes, while '-' or '.' is swallowed.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The editing control is reused between cells, so both filters are detached first. Without
        /// this, handlers from earlier edits would pile up on the same control.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int colTotalLength = dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int row = cell.RowIndex;

                // A filter is attached only in three cases: the cell is in column 34, it is on the
                // last row, or the row is not marked "I". Column 10 is read only when the first
                // two tests fail. For example, editing column 3 on a challan-loaded row above the
                // last row attaches neither filter.
                if (col == 34 || row == colTotalLength - 1 || dataGridView1[10, row].Value.ToString() != "I")
                {
                    if (col == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (col == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads every challan returned for Id into the form. The first record supplies the header
        /// fields, and all records supply the challan and bale number lists. An empty result throws
        /// at the index and is caught, after the customer picker's enabled state has already been
        /// set.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> _Return = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan _item = new ABM6_Challan.Defination.Challan();

                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (custmoreFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }

                _Return = ObjChallanDL.Read_ChallanForInvoice(Id);
                _item = _Return[0];

                DirectChallanId = Id;
                string ch = "";
                string bl = "";
                // The numbers are joined with a trailing comma, which is then cut off. For
                // example, 101 and 102 give "101,102"; no records leave the text empty.
                for (int i = 0; i < _Return.Count; i++)
                {
                    ch = ch + _Return[i].InvoiceNumber__IM_InvoiceNo + ",";
                    
                }
                if (ch.Length > 0)
                {
                    ch = ch.Substring(0, ch.Length - 1);
                }
                txtChallanNo.Text = ch;

                //ReadANDBALENO
                for (int i = 0; i < _Return.Count; i++)
                {
                    bl = bl + _Return[i].BaleNo__IM_BaleNo + ",";
                }

                if (bl.Length > 0)
                {
                    bl = bl.Substring(0, bl.Length - 1);
                }
                txtBaleNo.Text = bl.ToString();


                // Setting SelId and SelText together shows the customer without opening the
                // picker. The agent and haste pickers below are filled the same way.
                alstCustomer.SelId = int.Parse(_item.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = _item.CustName.ToString();
                SRFlag = 1;
                txtLrNo.Text = _item.LRNo__IM_LRNo.ToString();
                dtpDate.Value = _item.Date__IM_Date;
                dtpChallanDate.Value = _item.Date__IM_Date;
                alstAgent.SelId = int.Parse(_item.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = _item.AgentName.ToString();
                alstHaste.SelId = _item.HasteId__IM_HasteId;
                alstHaste.SelText = _item.HasteName;
                txtTransport.Text = _item.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = _item.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = _item.Remarks1__IM_Remarks1;

                //1-seldtls
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = _item.Charges05Desc__IM_Charges05Desc.ToString();
                // The percentage goes through ReversSetChargesPerc rather than a direct cell
                // write, and the amount is then written into column 35 of the same row.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, _item.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = _item.Charges05Amt__IM_Charges05Amt.ToString();

                //2-taxdtls
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = _item.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, _item.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = _item.Charges10Amt__IM_Charges10Amt.ToString();

                ItemGroup _ITemGroup = new ItemGroup();
                ABM6_Item.Item _Item = new ABM6_Item.Item();
                List<ChallanTransaction> _Result = new List<ChallanTransaction>();

                // Item rows come from the challan held in strChallanId, not from the Id argument
                // used for the header.
                _Result = ObjChallanDL.Read_Transaction_Data_ForInvoice_TALMERA(strChallanId);

                for (int J = 0; J < _Result.Count; J++)
                {

                    // Each row is inserted at J + 1, so row 0 stays above the items, and rows
                    // appear in result order with a 1-based serial number in column 0.
                    dataGridView1.Rows.Insert(J + 1, 1);
                    dataGridView1[0, J + 1].Value = J + 1;
                    int ItemID = Convert.ToInt32(_Result[J].ItemId__IT_ItemId.ToString());
                    // Each item is read again to get its group number and group name, which the
                    // transaction record does not hold.
                    _Item = Program.ObjItemDL.ReadItem(ItemID);
                    int GrpID = Convert.ToInt32(_Item.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, J + 1].Value = _Result[J].Id__IT_Id.ToString();
                    dataGridView1[2, J + 1].Value = GrpID;
                    dataGridView1[3, J + 1].Value = _Item.GroupName;
                    dataGridView1[4, J + 1].Value = _Result[J].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, J + 1].Value = _Result[J].ItemName.ToString();
                    dataGridView1[6, J + 1].Value = _Result[J].SrNo__IT_SrNo.ToString();
                    // Marks the row as loaded from the challan.
                    // dataGridView1_EditingControlShowing uses this marker to limit key filters on
                    // these rows.
                    dataGridView1[10, J + 1].Value = "I";
                    dataGridView1[24, J + 1].Value = _Result[J].Remark3__IT_Remark3;
                    dataGridView1[23, J + 1].Value = _Result[J].Remark1__IT_Remark1;
                    dataGridView1[31, J + 1].Value = _Result[J].RateType__IT_RateType.ToString();

                    dataGridView1[22, J + 1].Value = _Result[J].Remark2__IT_Remark2.ToString();
                    dataGridView1[26, J + 1].Value = _Result[J].Mtrs__IT_Mtrs.ToString();
                    dataGridView1[27, J + 1].Value = _Result[J].RcvdQty.ToString();
                    dataGridView1[28, J + 1].Value = _Result[J].Pcs__IT_Pcs;

                   
                    // The balance is the challan metres minus the quantity already received. For
                    // example, 50 metres with 20 received gives 30.
                    dataGridView1[29, J + 1].Value =_Result[J].Mtrs__IT_Mtrs-_Result[J].RcvdQty;
                    dataGridView1[32, J + 1].Value = Convert.ToDouble(_Result[J].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[31, J + 1].Value = _Result[J].RateType__IT_RateType.ToString();
                    // Column 32 was set to the metres a few lines above; this later write replaces
                    // it with the stock quantity.
                    dataGridView1[32, J + 1].Value = _Result[J].StockQty__IT_StockQty.ToString(); ;
                    dataGridView1[33, J + 1].Value = _Result[J].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, J + 1].Value = _Result[J].Rate__IT_Rate.ToString();
                    dataGridView1[35, J + 1].Value = _Result[J].SubTotal__IT_SubTotal.ToString();




                }
                // The bill amount is copied from the challan header, not added up from the
                // inserted rows.
                txtTotal.Text = _item.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same digit-and-backspace rule as txtInvNo_KeyPress.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                char ch = e.KeyChar;

                if ((ch < 48 || ch > 57) && ch != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by reference to the shared KeyPressValidation, which
                // decides what happens to the key press.
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the global customer, item, supplier and agent selections so that other screens
        /// start without them. It also stores a fresh form in Program.frmZInvoiceNew, so the next
        /// opening runs the one-time setup again.
        /// </summary>
        private void frmInvoiceWELNEFENNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmInvoiceWELNEFENNew();
        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }

        private void label17_Click(object sender, EventArgs e)
        {

        }
    }
}

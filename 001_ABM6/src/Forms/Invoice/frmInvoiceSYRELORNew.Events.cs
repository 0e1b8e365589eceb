/*
 * Event handlers for an invoice entry form. The item grid (dataGridView1) and the receipt grid
 * (DataGridView2) switch between editable and read-only as cells are entered, and DataGridView2 is
 * recalculated through blnGridChanged, which txtTotal_TextChanged clears while it rewrites cells.
 * Keyword text boxes (transport, design, delivery, remarks) open a modal frmList picker loaded
 * from a keyword group and copy the chosen text back. Item and salesman selections fill the rate,
 * the prefix and the invoice number from the data layer. Each handler catches its own exceptions,
 * builds the shared LogMessage text, shows it in a message box and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Weldano;
using ClassLibrary1;
using ABM6_Item;
using IxveRix;
using System.Windows.Forms;
using ABM6_Account;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSYRELORNew : Form
    {
        #region User Defined Methods
        #endregion

        #region Events

        #region Form Events


        /// <summary>
        /// Raised after the grid has already removed the row, so Fill_SequenceNo runs against the
        /// remaining rows only.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                // The method name comes from reflection at run time, so this same catch block
                // works unchanged when copied into each handler. The text goes into the shared
                // LogMessage field and is shown to the user before it is written to the exception
                // log. The exception is not rethrown, so the event completes normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Starts false and is set to true only at the end of the first-activation block in
        /// Activated. Nothing in this file sets it back, so the setup runs once for each form
        /// instance.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// Runs each time the form is activated, not only on first show; the controls are
        /// cleared, the columns added and the suffix set on the first activation only, so the
        /// form keeps its data when focus returns to this window.
        /// </summary>
        private void frmInvoiceSYRELORNew_Activated(object sender, EventArgs e)
        {
            try
            {

                // The start and end log lines bracket each activation. If an exception is thrown,
                // the end line is skipped and the catch writes an exception entry in its place.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The theme and the user rights are applied again on every activation, outside the
                // first-activation guard, so they are refreshed each time the form regains focus.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Assigning CancelButton makes the Esc key raise btnCancel's click.
                this.CancelButton = this.btnCancel;
                if (!blnFirstActivationDone)
                {
                    Clear_Controls();

                    AddColumns();

                    Fill_PrintPreview_CheckBox();

                    // A SaveFlag of exactly "New" puts focus on the customer list. Any other
                    // value, including null, focuses the LR number box.
                    if (SaveFlag == "New")
                    {
                        alstCustomer.Focus();
                    }
                    else
                    {
                        txtLrNo.Focus();
                    }

                    // The suffix is set to "SR" after Clear_Controls, on the first activation only.
                    txtSuffix.Text = "SR";
                    // Set last, so an exception in Clear_Controls, AddColumns or the focus calls
                    // leaves the flag false and the whole setup is tried again on the next
                    // activation.
                    blnFirstActivationDone = true;
                }




                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Control Events
        #endregion

        #region Buttons Events
        #endregion

        #region Others User defined Methods

        /// <summary>
        /// Public, so code outside this form can move focus to the item list. A failure is reported
        /// and logged, not thrown.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// The text box is passed by ref along with the key event, so KeyPressValidation can act on
        /// both the control and the keystroke.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same KeyPressValidation filtering used for the pieces box to the rate box.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Selecting all the text on entry lets a typed value replace the old one instead of being
        /// added to it. The same pattern is used for the rate, item remarks, challan and LR number
        /// boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {

        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void frmInvoiceSYRELORNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Character 13 is the Enter key. It is turned into a Tab with SendKeys so that
                // Enter moves focus to the next control in tab order. The key itself is not
                // suppressed.
                if (e.KeyChar == (char)13)
                    SendKeys.Send("{TAB}");


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Enter in the customer list moves focus on the same way the form-level handler
                // does.
                if (e.KeyChar == (char)13)
                    SendKeys.Send("{TAB}");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {



        }

        private void alstDesign_Load(object sender, EventArgs e)
        {

        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        private void alstItem_ShowList()
        {
            try
            {
                // The popup position is an offset from the gbWork group box (165 right, 270 down),
                // so it follows the group box if the layout moves.
                this.alstItem.X_Axis = this.gbWork.Location.X + 165;
                this.alstItem.Y_Axis = this.gbWork.Location.Y + 270;
                this.alstItem.objCmp = Program.MyCmp2;
                // Reads the group from cmbGroup's selected AmisysItem. With nothing selected, the
                // Value access throws, and the catch reports it before GrpNo and SearchFlag are
                // set.
                this.alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                // SearchFlag is the string read from the Common section, key ItemFilter, of the
                // company INI file, with "false" used when the key is absent.
                this.alstItem.SearchFlag = (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false"));
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Makes the whole grid editable or read-only each time a cell is entered, because
                // ReadOnly is a grid-wide property and not a per-cell one.
                DataGridViewCell cell = this.dataGridView1.CurrentCell;

                int RwCnt = this.dataGridView1.Rows.Count;

                int ColNo = cell.ColumnIndex;
                int RwNo = cell.RowIndex;

                // The grid becomes editable only when the cell is in column 3 or 34, is not in the
                // last row, and column 10 of that row is not "I". Example: with 5 rows, row 2,
                // column 3 and a column-10 value of "S", the grid is editable. With "I" in column
                // 10, or in row 4, it becomes read-only. A null in column 10 throws, so the catch
                // reports it and ReadOnly keeps its previous value.
                if ((ColNo == 3 || ColNo == 34) && RwNo != RwCnt - 1 && dataGridView1[10, RwNo].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is kept so it can be put back if the picker returns an empty
                // selection.
                string strTransport = txtTransport.Text.ToString();

                ABM_6.MDI.frmList obDepDetail = new ABM_6.MDI.frmList();
                obDepDetail.strKeyCode = "Transport";
                obDepDetail.Text = "Transport";
                // Keyword group 12 is used both for intKeyNo and for the FillList call below, so
                // the picker and its items refer to the same group.
                obDepDetail.intKeyNo = 12;

                // KeyValue 65 to 90 are the letter keys A to Z. Their key name, such as "T", is
                // passed as InputText to seed the picker's search. Other keys open the picker with
                // no seed text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obDepDetail.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ListKeyword = new List<ABM6_Item.Keyword>();
                ListKeyword = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> itms = new List<AmisysItem>();
                for (int i = 0; i < ListKeyword.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its key value and its group
                    // number.
                    itms.Add(new AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, ListKeyword[i].GrpNo__Z_GrpNo));
                }
                obDepDetail.Myitems = itms;

                // Placed at an offset from gbWork (650 right, 70 down) and given the text box's
                // width, so the list lines up under the field.
                obDepDetail.X_Axis = this.gbWork.Location.X + 650;
                obDepDetail.Y_Axis = this.gbWork.Location.Y + 70;
                obDepDetail.W_Width = txtTransport.Width;
                obDepDetail.H_Height = 350;
                // Tells the picker whether Enter opened it, so it can treat that keystroke
                // differently from a typed letter.
                if (e.KeyCode == Keys.Return)
                    obDepDetail.EnterKeyPressed = true;
                else
                    obDepDetail.EnterKeyPressed = false;

                // ShowDialog blocks until the picker closes. SelItem is read only after that.
                obDepDetail.ShowDialog();

                AmisysItem itmDep = obDepDetail.SelItem;

                // If SelItem is null, this line throws before the text is assigned, so the box
                // keeps its old text and the catch reports the error.
                this.txtTransport.Text = itmDep.Text;
                
                SendKeys.Send("{TAB}");

                // An empty selection clears the box, and this restores the text captured before
                // the picker opened.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strTransport.ToString();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void alstItem_SelIndexChanged()
        {
            try
            {

                // A SelId of 0 or less means no item is selected. In that case the cut and rate
                // boxes are left as they are.
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item item = new ABM6_Item.Item();

                    // The cut value is set to the fixed text "4.5" whenever a valid item is
                    // chosen, overwriting whatever was typed.
                    txtCut.Text = "4.5";

                    ABM6_Item.RateList rt = new ABM6_Item.RateList();
                    long cm = alstCustomer.SelId;
                    // The rate is looked up for the pair of customer SelId and item SelId. A SelId
                    // of 0 for the customer is still passed through.
                    rt = Program.ObjRateListDL.ReadItemInvoice(cm, alstItem.SelId);

                    // A nonzero customer rate takes priority. Example: Rate__R_Rate 0 and
                    // MasterRate 120 gives "120", while Rate__R_Rate 95 gives "95". The two
                    // conditions are mutually exclusive, so exactly one assignment runs.
                    if (rt.Rate__R_Rate != 0)
                    {
                        txtRate.Text = rt.Rate__R_Rate.ToString();
                    }
                    if (rt.Rate__R_Rate == 0)
                    {

                        txtRate.Text = rt.MasterRate.ToString();
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void alstHaste_ShowList()
        {
            try
            {
                // Positioned relative to gbWork and given its own width. The items are all
                // accounts in the group number held by Program.oGlobal.GrpHaste, passed as a
                // string.
                this.alstHaste.X_Axis = this.gbWork.Location.X + 650;
                this.alstHaste.Y_Axis = this.gbWork.Location.Y + 40;
                this.alstHaste.W_Width = alstHaste.Width;
                this.alstHaste.H_Height = 350;
                this.alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceSYRELORNew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // This follows the same picker flow as txtTransport_KeyDown, with keyword group
                // 15, a fixed width of 320 and an offset of 350 by 120 from gbWork.
                string strDesign = txtDesign.Text.ToString();

                ABM_6.MDI.frmList obDepDetail = new ABM_6.MDI.frmList();
                obDepDetail.strKeyCode = "Design No";
                obDepDetail.Text = "Design No";
                obDepDetail.intKeyNo = 15;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obDepDetail.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ListKeyword = new List<ABM6_Item.Keyword>();
                ListKeyword = Program.ObjKeywordDL.FillList(15);

                List<AmisysItem> itms = new List<AmisysItem>();
                for (int i = 0; i < ListKeyword.Count; i++)
                {
                    itms.Add(new AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, ListKeyword[i].GrpNo__Z_GrpNo));
                }
                obDepDetail.Myitems = itms;

                obDepDetail.X_Axis = this.gbWork.Location.X + 350;
                obDepDetail.Y_Axis = this.gbWork.Location.Y + 120;
                obDepDetail.W_Width = 320;
                obDepDetail.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    obDepDetail.EnterKeyPressed = true;
                else
                    obDepDetail.EnterKeyPressed = false;

                obDepDetail.ShowDialog();

                AmisysItem itmDep = obDepDetail.SelItem;

                this.txtDesign.Text = itmDep.Text;

                SendKeys.Send("{TAB}");

                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = strDesign.ToString();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The salesman id is the selected AmisysItem's Value, parsed as an int. A
                // non-numeric value or an empty selection throws, and the catch leaves the prefix
                // and number boxes unchanged.
                int SalesManId = Convert.ToInt32(((AmisysItem)this.cmbSales.SelectedItem).Value.ToString());
                AccountDetail ADL = new AccountDetail();
                ADL = Program.ObjInvoiceDL.Read(SalesManId);
                // The account's first contact person field becomes the invoice prefix. It must be
                // set before the next line, which reads it back from txtPrefix.
                this.txtPrefix.Text = ADL.ContactPerson1__AD_CtPerson1;

                string Type = txtPrefix.Text;

                // The next number for this prefix comes from GetInvNoTypeWise. It is stored as
                // text in txtInvNo and then parsed back to an int, so a non-numeric result stops
                // the chain before txtInvoiceNo is filled.
                this.txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Type));

                int invno = Convert.ToInt32(this.txtInvNo.Text.ToString());

                // GetInvoiceNumber turns the numeric invoice number into the text shown in
                // txtInvoiceNo.
                this.txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invno);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // This follows the same picker flow as txtTransport_KeyDown, with keyword group
                // 11, an offset of 650 by 95 from gbWork and the delivery box's width.
                string strDel = txtDeliveryAt.Text.ToString();

                ABM_6.MDI.frmList obDepDetail = new ABM_6.MDI.frmList();
                obDepDetail.strKeyCode = "DeliveryAt";
                obDepDetail.Text = "Delivery At";
                obDepDetail.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obDepDetail.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ListKeyword = new List<ABM6_Item.Keyword>();
                ListKeyword = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> itms = new List<AmisysItem>();
                for (int i = 0; i < ListKeyword.Count; i++)
                {
                    itms.Add(new AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, ListKeyword[i].GrpNo__Z_GrpNo));
                }
                obDepDetail.Myitems = itms;

                obDepDetail.X_Axis = this.gbWork.Location.X + 650;
                obDepDetail.Y_Axis = this.gbWork.Location.Y + 95;
                obDepDetail.W_Width = txtDeliveryAt.Width;
                obDepDetail.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    obDepDetail.EnterKeyPressed = true;
                else
                    obDepDetail.EnterKeyPressed = false;

                obDepDetail.ShowDialog();

                AmisysItem itmDep = obDepDetail.SelItem;

                this.txtDeliveryAt.Text = itmDep.Text;
                SendKeys.Send("{TAB}");

                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = strDel.ToString();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void alstHaste_Load(object sender, EventArgs e)
        {

        }

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                // The picker opens only when the SalesInvoiceNew section, key Remarks2, of the
                // company INI reads exactly "T". A missing key defaults to "F", and then
                // keystrokes pass to the box normally.
                string sRemarks = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (sRemarks == "T")
                {
                    ABM_6.MDI.frmList obDDetail = new ABM_6.MDI.frmList();
                    obDDetail.strKeyCode = "Remarks";
                    // intKeyNo is keyword group 16, the group the items are loaded from.
                    obDDetail.intKeyNo = 16;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        obDDetail.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> ListKeyword = new List<ABM6_Item.Keyword>();
                    ListKeyword = Program.ObjKeywordDL.FillList(16);

                    List<AmisysItem> itms = new List<AmisysItem>();
                    for (int i = 0; i < ListKeyword.Count; i++)
                    {
                        itms.Add(new AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, ListKeyword[i].GrpNo__Z_GrpNo));
                    }

                    obDDetail.Myitems = itms;
                    // Uses a fixed position (195, 0) and width of 300 instead of an offset from
                    // gbWork. EnterKeyPressed is not set, and the previous text is not restored
                    // when the selection is empty.
                    obDDetail.X_Axis = 195;
                    obDDetail.Y_Axis = 00;
                    obDDetail.W_Width = 300;
                    obDDetail.H_Height = 350;

                    obDDetail.ShowDialog();

                    AmisysItem ItemDep = obDDetail.SelItem;

                    this.txtRemarks.Text = ItemDep.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        private void txtCut_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {

                // Treats item remarks of the form "AxB" as a count and a multiplier, and writes
                // their product into the pieces box when focus leaves the remarks box. Text
                // without X, x, * or / leaves txtPcs untouched.
                string chkComma = this.txtItemRemarks.Text.ToString();

                if (chkComma.Contains("X") || chkComma.Contains("x") || chkComma.Contains("*") || chkComma.Contains("/"))
                {
                    int Comma1Index = 0;

                    int ll = chkComma.Length;

                    // The separator is chosen by priority: * first, then /, then X, then x. Only
                    // its first occurrence is used. Example: "3*4/2" splits at * into "3" and
                    // "4/2", and the second part fails to parse.
                    if (chkComma.Contains("*"))
                    {
                        Comma1Index = chkComma.IndexOf('*');

                    }
                    else if (chkComma.Contains("/"))
                    {
                        Comma1Index = chkComma.IndexOf('/');
                    }
                    else if (chkComma.Contains("X"))
                    {
                        Comma1Index = chkComma.IndexOf('X');
                    }
                    else if (chkComma.Contains("x"))
                    {
                        Comma1Index = chkComma.IndexOf('x');
                    }

                    int a = 0;
                    int b = 0;

                    // int.Parse accepts leading and trailing spaces, so "12 x 5" works. An empty
                    // side, as in "x5", or a non-integer side such as "2.5x4" throws, and the
                    // catch reports it with txtPcs unchanged.
                    a = int.Parse(chkComma.Substring(0, Comma1Index).ToString());
                    b = int.Parse(chkComma.Substring(Comma1Index + 1, ll - (Comma1Index + 1)).ToString());


                    // Every accepted separator multiplies the two sides, including /. Example:
                    // "12x5" gives 60, and "10/2" gives 20, not 5.
                    this.txtPcs.Text = (a * b).ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = this.DataGridView2.CurrentCell;

                int RwCnt = this.DataGridView2.Rows.Count;

                int ColNo = cell.ColumnIndex;
                int RwNo = cell.RowIndex;



                // Rows 0, 1 and 2 and the last row are always read-only. The return skips the
                // column test for them.
                if (RwNo == 0 || RwNo == 1 || RwNo == 2 || RwNo == RwCnt - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }

                // Other rows are editable only in columns after index 10, excluding the last
                // column. Example: with 13 columns, column 11 is editable, while columns 12 and 5
                // are read-only.
                if (ColNo > 10 && ColNo != DataGridView2.Columns.Count - 1)
                {
                   DataGridView2.ReadOnly = false;
                }
                else
                {
                    DataGridView2.ReadOnly = true;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // When blnGridChanged is false, the edits that txtTotal_TextChanged makes are not
                // recalculated one by one.
                if (blnGridChanged)
                {
                    // RcptPymtGridCalculate gets the grid by ref. Column 11 of the last row is
                    // then copied into txtRecAmt. If that cell is null, txtRecAmt keeps its
                    // previous text.
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);

                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }


                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double a = 0, b = 0;

                if (txtTotal.Text.ToString() != null && txtTotal.Text.ToString() != "")
                {
                    a = Convert.ToDouble(txtTotal.Text.ToString());

                }

                if (txtRecAmt.Text.ToString() != null && txtRecAmt.Text.ToString() != "")
                {
                    b = Convert.ToDouble(txtRecAmt.Text.ToString());

                }

                // When the received amount b exceeds the total a, the code first clears column 11
                // in the "I" rows and then writes a into rows 1 and 2. Otherwise it only writes a
                // into those rows. Example: total 500 and received 800 zeroes each "I" row that
                // has an amount, then puts "500" in rows 1 and 2.
                if (b > a)
                {
                    if (b > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {

                            // Turning off blnGridChanged stops the CellValueChanged recalculation
                            // from firing for each zeroed cell. The loop skips row 0 and the last
                            // row.
                            blnGridChanged = false;
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "I")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        // Sets the amount to "0" and column 1 to false in each "I"
                                        // row that has a non-empty amount. Rows marked "I" with an
                                        // empty or null column 11 are left as they are.
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;


                                    }
                                }
                            }
                            blnGridChanged = true;

                            // These writes happen after blnGridChanged is true again, so each one
                            // triggers CellValueChanged and the recalculation that updates
                            // txtRecAmt.
                            DataGridView2[11, 1].Value = a.ToString();
                            DataGridView2[11, 2].Value = a.ToString();
                        }
                    }
                }
                else
                {


                    if (DataGridView2.Rows.Count > 1)
                    {


                        DataGridView2[11, 1].Value = a.ToString();
                        DataGridView2[11, 2].Value = a.ToString();
                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtRecAmt_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = this.dataGridView1.CurrentCell;

                int RwCnt = this.dataGridView1.Rows.Count;

                int ColNo = cell.ColumnIndex;
                int RwNo = cell.RowIndex;

                // The grid reuses its editing controls, so both handlers are detached on every
                // call. Otherwise a handler would be attached again each time a cell is edited.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // Column 3 gets AllowAll, and column 34 always gets CheckKeyDigitForInvoice.
                // Example: in a row whose column 10 is "S", column 3 allows any key, while column
                // 34 filters digits with CheckKeyDigitForInvoice. Any other column gets neither
                // handler.
                if (ColNo == 34 || RwNo == RwCnt - 1 || dataGridView1[10, RwNo].Value.ToString() != "I")
                {
                    if (ColNo == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColNo == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}

/*
 * Handles the events of an order entry form: a one-time set-up on first activation, key filters
 * for numeric text boxes, pick-list dialogs that fill transport, delivery and remarks text from
 * stored keyword lists, and rules for which grid cells may be edited. Each pick-list handler
 * follows the same path: it loads keyword rows by list number from Program.ObjKeywordDL, wraps
 * each row as an AmisysItem, passes them to a new modal MDI.frmList placed near the field, and
 * copies SelItem.Text back once the dialog closes. The grid handlers treat column 10 of each row
 * as a row-type marker; rows holding "I" get a sequence number and are kept read-only. Every
 * handler catches its own errors, builds the shared LogMessage field, shows it in a message box
 * and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using IxveRix;
using ABM6_Account;
using Weldano;
using ObbeNix;
using ABM6_Item;
using LorraTor;
using ABM6_Reference;
using ABM6_Voucher;
using System.Reflection;

namespace ABM_6.Forms.Order
{
    public partial class frmNewOrderDress : Form
    {
        /// <summary>
        /// Starts false for each new form instance and is set on the first activation, so
        /// frmNewOrderDress_Activated runs its set-up at most once per instance.
        /// </summary>
        private bool blnFormInitDone = false;
        public void Fill_SequenceNo()
        {
            try
            {
                // The count is read once before the loop; the loop only writes cell values and
                // never adds or removes rows, so the bound stays valid.
                long rowCnt = dataGridView1.Rows.Count;
                for (int i = 0; i < rowCnt; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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
        /// Renumbers the remaining rows after a user deletion so that column 0 again matches each
        /// "I" row's new position.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmNewOrderDress_Activated(object sender, EventArgs e)
        {
            try
            {
                // This runs on every activation, but the set-up below runs only on the first
                // one. Columns are added and the fields are cleared once, so entered or loaded
                // order data is kept when the form becomes active again.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The start entry is logged on every activation, but the end entry further down is
                // logged only on the first, because later activations return here.
                if (blnFormInitDone) return;
                blnFormInitDone = true;

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;
                // AddColumns is reached only through this guarded block, so the grid columns are
                // never added a second time when the form is reactivated.
                AddColumns();
                Clear_Controls();

                // The sales, order-status and print-preview controls are filled once;
                // FillOrderStatus leaves "T" selected as the default.
                fill_comboSales();
                FillOrderStatus();
                Fill_PrintPreview_CheckBox();
                // Only the exact value "New" puts focus on the customer picker; any other SaveFlag
                // value, "Edit" included, starts at txtLrNo.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }
                // These settings come after Clear_Controls, so txtTotal and txtP end up enabled,
                // editable and in maroon bold text whatever state the clearing step left them in.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;

                txtP.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

                // The form is maximized after the focus calls.
                this.WindowState = FormWindowState.Maximized;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts focus on the item picker; it is public so that code outside these handlers can
        /// return the user to item entry.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The box and the key event go to KeyPressValidation, the same filter used for txtRate and
        /// txtCut, so all three accept the same characters.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        private void gbContainer_Enter(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Opens keyword list 12 ("Transport") as a pick-list placed 20 pixels to the right of
        /// txtTransport's left edge, at a fixed 320 by 350 size.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem AI;

                // A new list form is made on each click, so no search text or selection carries
                // over from an earlier opening.
                MDI.frmList ObjSearch = new MDI.frmList();
                ObjSearch.strKeyCode = "Transport";
                ObjSearch.intKeyNo = 12;
                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                lstItem = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> lstItem1 = new List<AmisysItem>();

                // Each keyword row becomes one list entry holding its key value as the text and
                // its group number as the value.
                for (int i = 0; i < lstItem.Count; i++)
                {
                    lstItem1.Add(new AmisysItem(lstItem[i].KeyValue__Z_KeyValue, lstItem[i].GrpNo__Z_GrpNo));
                }

                ObjSearch.Myitems = lstItem1;

                ObjSearch.X_Axis = txtTransport.Location.X + 20;
                ObjSearch.Y_Axis = txtTransport.Location.Y;
                ObjSearch.W_Width = 320;
                ObjSearch.H_Height = 350;

                // ShowDialog blocks until the list closes, which is why SelItem can be read
                // straight after it.
                ObjSearch.ShowDialog();

                // The chosen text is copied back only when something was chosen, so closing the
                // list without a choice keeps the old text.
                AI = ObjSearch.SelItem;
                if (AI != null && !string.IsNullOrEmpty(AI.Text))
                    txtTransport.Text = AI.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Same as the transport button, but uses keyword list 11 ("DeliveryAt") and positions the
        /// list beside txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem AI;

                MDI.frmList ObjSearch = new MDI.frmList();
                ObjSearch.strKeyCode = "DeliveryAt";
                ObjSearch.intKeyNo = 11;
                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                lstItem = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> lstItem1 = new List<AmisysItem>();

                for (int i = 0; i < lstItem.Count; i++)
                {
                    lstItem1.Add(new AmisysItem(lstItem[i].KeyValue__Z_KeyValue, lstItem[i].GrpNo__Z_GrpNo));
                }

                ObjSearch.Myitems = lstItem1;

                ObjSearch.X_Axis = txtDeliveryAt.Location.X + 20;
                ObjSearch.Y_Axis = txtDeliveryAt.Location.Y;
                ObjSearch.W_Width = 320;
                ObjSearch.H_Height = 350;

                ObjSearch.ShowDialog();

                // The old delivery text is kept unless the dialog returns a selection with
                // non-empty text.
                AI = ObjSearch.SelItem;
                if (AI != null && !string.IsNullOrEmpty(AI.Text))
                    txtDeliveryAt.Text = AI.Text;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting the whole text on entry means the first key typed replaces the existing
        /// challan number instead of being added to it.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the whole LR number on entry so that typing overwrites it.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmNewOrderDress_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is Enter; turning it into a Tab lets the user move through the
                // fields with Enter.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter on the customer picker also moves focus to the next control.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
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
        /// Prepares the item picker before it opens its list: a position offset from gbWork, the
        /// company object, the group taken from cmbGroup's selected item, and a search flag read
        /// from the company INI file (section "Common", key "ItemFilter", default "false" when
        /// missing). With nothing selected in cmbGroup, reading Value throws and the error is
        /// shown, so the search flag is not set on that call.
        /// </summary>
        void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 155;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                alstItem.objCmp = Program.MyCmp2;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ReadOnly is set on the whole grid, not on one cell, so it is worked out again on every
        /// cell entry. The grid is editable only when the current cell is in column 34, is not on
        /// the last row, and its row's column 10 is not "I". For example, in a five-row grid,
        /// entering column 34 of row 2 with marker "X" unlocks the grid, while the same column on
        /// row 4 (the last) or on an "I" row locks it.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell CurrentCell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;

                int ColumnIndex = CurrentCell.ColumnIndex;
                int RowIndex = CurrentCell.RowIndex;

                // RowCount - 1 is the index of the last row, which is always kept read-only here.
                if (ColumnIndex == 34 && RowIndex != (RowCount - 1))
                {
                    if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                    {
                        dataGridView1.ReadOnly = true;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = false;
                    }
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Any key press in the box opens keyword list 12 as a pick-list. The text is saved first
        /// so it can be restored if the dialog returns empty text. After the dialog closes, the
        /// selection replaces the box text and a Tab moves on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strTemp = txtTransport.Text.ToString();
                AmisysItem ai;

                MDI.frmList ObjSearch = new MDI.frmList();
                ObjSearch.strKeyCode = "Transport";
                ObjSearch.intKeyNo = 12;

                // Key values 65 to 90 are Keys.A to Keys.Z, so KeyCode.ToString() gives a single
                // uppercase letter such as "B", which the list uses as its starting search text;
                // other keys open the list without it.
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    ObjSearch.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                lstItem = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> lstItem1 = new List<AmisysItem>();

                for (int i = 0; i < lstItem.Count; i++)
                {
                    lstItem1.Add(new AmisysItem(lstItem[i].KeyValue__Z_KeyValue, lstItem[i].GrpNo__Z_GrpNo));
                }

                ObjSearch.Myitems = lstItem1;

                // Unlike the button, this list is placed by fixed offsets from gbWork rather than
                // next to txtTransport, at a 270 by 350 size.
                ObjSearch.X_Axis = gbWork.Location.X + 670;
                ObjSearch.Y_Axis = gbWork.Location.Y + 45;
                ObjSearch.W_Width = 270;
                ObjSearch.H_Height = 350;

                // Tells the list whether the dialog was opened by Enter, so it can treat that case
                // differently from a typed letter.
                if (e.KeyCode == Keys.Return)
                {
                    ObjSearch.EnterKeyPressed = true;
                }
                else
                    ObjSearch.EnterKeyPressed = false;

                ObjSearch.ShowDialog();

                ai = ObjSearch.SelItem;
                txtTransport.Text = ai.Text;
                SendKeys.Send("{TAB}");
                // An empty selection leaves the box blank, so the saved text is put back; for
                // example, if the box held "Road" and the list closed with no text, "Road"
                // returns.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strTemp.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
          
        }

        /// <summary>
        /// Records the picked item id globally for other code. For a positive id it sets the cut to
        /// "4.5" and copies the item's first sale rate into txtRate only when that rate is
        /// non-zero, so a zero rate leaves the earlier rate text in place. An id of zero or less
        /// changes nothing but the global value.
        /// </summary>
        void alstItem_SelIndexChanged()
        {
            try
            {
             
                Program.oGlobal.SelectedItemId = alstItem.SelId;


                // for fetching Rate
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item objRate = new ABM6_Item.Item();
                    txtCut.Text = "4.5";
                    // SelId goes through its string form to a long to match ReadItem's parameter.
                    objRate = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    if (objRate.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = objRate.SaleRate1__IM_SRate1.ToString();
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

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void frmNewOrderDress_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The prefix is always set to "O", so the invoice number shown is the next one ObjOrderDL
        /// gives for that prefix, whichever sales entry is chosen. int.Parse throws if the selected
        /// item's value is not a whole number, and the catch reports it with no number set.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int salesId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                AccountDetail objAc = new AccountDetail();
                objAc = ObjOrderDL.Read(salesId);
                txtPrefix.Text = "O";

                string strPrefix = txtPrefix.Text;

                txtInvNo.Text = Convert.ToString(ObjOrderDL.GetInvNoTypeWise(strPrefix));
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same behaviour as txtTransport_KeyDown but for keyword list 11 ("DeliveryAt"), placed 20
        /// pixels higher; an empty selection again restores the earlier text.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strTemp = txtDeliveryAt.Text.ToString();
                AmisysItem ai;

                MDI.frmList ObjSearch = new MDI.frmList();
                ObjSearch.strKeyCode = "DeliveryAt";
                ObjSearch.intKeyNo = 11;

                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    ObjSearch.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                lstItem = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> lstItem1 = new List<AmisysItem>();

                for (int i = 0; i < lstItem.Count; i++)
                {
                    lstItem1.Add(new AmisysItem(lstItem[i].KeyValue__Z_KeyValue, lstItem[i].GrpNo__Z_GrpNo));
                }

                ObjSearch.Myitems = lstItem1;

                ObjSearch.X_Axis = gbWork.Location.X + 670;
                ObjSearch.Y_Axis = gbWork.Location.Y + 25;
                ObjSearch.W_Width = 270;
                ObjSearch.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                {
                    ObjSearch.EnterKeyPressed = true;
                }
                else
                    ObjSearch.EnterKeyPressed = false;

                ObjSearch.ShowDialog();

                ai = ObjSearch.SelItem;
                txtDeliveryAt.Text = ai.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = strTemp.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Acts only when the company INI file has "T" under section "SalesInvoiceNew", key
        /// "Remarks1"; a missing key reads as "F", and then keys reach the box normally. When on,
        /// any key opens keyword list 16 with key code "Remarks2". Unlike the transport and
        /// delivery handlers, the earlier text is not restored when the selection comes back empty.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strRmk1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (strRmk1 == "T")
                {

                    AmisysItem ai;

                    MDI.frmList ObjSearch = new MDI.frmList();
                    ObjSearch.strKeyCode = "Remarks2";
                    ObjSearch.intKeyNo = 16;

                    // As in the other pick-lists, a letter key from A to Z becomes the list's
                    // starting search text.
                    if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                    {
                        ObjSearch.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                    lstItem = Program.ObjKeywordDL.FillList(16);

                    List<AmisysItem> lstItem1 = new List<AmisysItem>();

                    for (int i = 0; i < lstItem.Count; i++)
                    {
                        lstItem1.Add(new AmisysItem(lstItem[i].KeyValue__Z_KeyValue, lstItem[i].GrpNo__Z_GrpNo));
                    }

                    ObjSearch.Myitems = lstItem1;

                    // The list uses a fixed position that is not tied to any control on the form.
                    ObjSearch.X_Axis = 195;
                    ObjSearch.Y_Axis = 0;
                    ObjSearch.W_Width = 300;
                    ObjSearch.H_Height = 350;

                    ObjSearch.ShowDialog();

                    ai = ObjSearch.SelItem;
                    txtTranRemarks.Text = ai.Text;
                    SendKeys.Send("{TAB}");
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
        /// Acts only when the "Remarks2" INI key under "SalesInvoiceNew" is "T" (default "F"); it
        /// then opens keyword list 15 with key code "Remarks" and puts the selected text into
        /// txtRemarks, with no restore of the earlier text.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strRmk2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (strRmk2 == "T")
                {
                    AmisysItem ai;

                    MDI.frmList ObjSearch = new MDI.frmList();
                    ObjSearch.strKeyCode = "Remarks";
                    ObjSearch.intKeyNo = 15;

                    if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                    {
                        ObjSearch.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                    lstItem = Program.ObjKeywordDL.FillList(15);

                    List<AmisysItem> lstItem1 = new List<AmisysItem>();

                    for (int i = 0; i < lstItem.Count; i++)
                    {
                        lstItem1.Add(new AmisysItem(lstItem[i].KeyValue__Z_KeyValue, lstItem[i].GrpNo__Z_GrpNo));
                    }

                    ObjSearch.Myitems = lstItem1;

                    ObjSearch.X_Axis = 195;
                    ObjSearch.Y_Axis = 0;
                    ObjSearch.W_Width = 300;
                    ObjSearch.H_Height = 350;

                    ObjSearch.ShowDialog();

                    ai = ObjSearch.SelItem;
                    txtRemarks.Text = ai.Text;
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label9_Click(object sender, EventArgs e)
        {

        }

        private void txtRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtDesign_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter on the item picker moves focus to the next control, like the form and customer
        /// handlers.
        /// </summary>
        private void alstItem_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }

       

       

        private void label11_Click(object sender, EventArgs e)
        {

        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        private void label17_Click(object sender, EventArgs e)
        {

        }

        private void txtTranRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Attaches a key filter to the cell editor when the current cell is in column 34, or is on
        /// the last row, or is on a row whose column 10 is not "I". Column 3 then gets AllowAll and
        /// column 34 gets CheckKeyDigitForInvoice; other columns get no filter. For example,
        /// editing column 3 on a middle row marked "I" matches none of the three conditions, so no
        /// filter is added.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell CurrentCell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;

                int ColumnIndex = CurrentCell.ColumnIndex;
                int RowIndex = CurrentCell.RowIndex;

                if (ColumnIndex == 34 || RowIndex == (RowCount - 1) || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    if (ColumnIndex == 3)
                    {
                        // Column 3 has no restriction on the characters it accepts.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (ColumnIndex == 34)
                    {
                        // Column 34 is the only column CellEnter can unlock for editing, and its
                        // input goes through the invoice digit check.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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
        /// Uses the same KeyPressValidation filter as the pieces and rate boxes.
        /// </summary>
        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtCut, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0 to 9 and backspace (character 8) get through; every other
                // character, including a decimal point or a minus sign, is dropped by setting
                // Handled.
                if((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The list is cleared before the two entries are added, so calling this again does not
        /// duplicate them. "T" carries value 0 and "F" value 1, and "T" is selected by default.
        /// </summary>
        public void FillOrderStatus()
        {
            try
            {
                CmbOrderStatus.Items.Clear();
                CmbOrderStatus.Items.Add(new AmisysItem("T", 0));
                CmbOrderStatus.Items.Add(new AmisysItem("F", 1));
                CmbOrderStatus.Text = CmbOrderStatus.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The placeholder "----" hides the status label and combo. Any real previous order shows
        /// them: in "Edit" mode the status follows the order's Text3 field ("T" selects the first
        /// entry, any other value selects "F"), and in any other mode the status is always reset to
        /// "T".
        /// </summary>
        private void cmbPreviousOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbPreviousOrder.Text != "----")
                {
                    lblstatus.Visible = true;
                    CmbOrderStatus.Visible = true;
                    if (SaveFlag == "Edit")
                    {
                        if (((Weldano.AmisysItem)cmbPreviousOrder.SelectedItem).Text3 == "T")
                        {
                            CmbOrderStatus.Text = CmbOrderStatus.Items[0].ToString();
                        }
                        else
                        {
                            CmbOrderStatus.Text = CmbOrderStatus.Items[1].ToString();
                        }
                    }
                    else
                    {
                        CmbOrderStatus.Text = CmbOrderStatus.Items[0].ToString();
                    }
                }
                else
                {
                    lblstatus.Visible = false;
                    CmbOrderStatus.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPymtTerms_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allows only digits and backspace in the payment terms, the same rule as the
                // invoice number box.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryTerms_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Delivery terms accept only digits and backspace, like the payment terms.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

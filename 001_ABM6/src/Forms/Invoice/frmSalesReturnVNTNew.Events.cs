/*
 * Event handlers for a sales-return entry form that keep two grids, several text boxes and popup
 * pick lists in step. An edit in the item grid (dataGridView1) is recalculated by
 * AmiGridView.InvoiceGridCalculate, and the grid's last row feeds txtP and txtTotal. A change to
 * txtTotal then writes the invoice amount into rows 1 and 2 of the receipt grid (DataGridView2),
 * whose own recalculation feeds txtRecAmt. The shared flag blnGridChanged decides whether a cell
 * change starts a recalculation, so handlers clear it during bulk writes and set it again before
 * the writes that should recalculate. The transport, delivery and remarks boxes open frmList
 * dialogs filled from numbered keyword lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ABM_6.MDI;
using LorraTor;
using ABM6_Account;
using Weldano;
using ABM6_Invoice;
using ClassLibrary1;
using ABM6_Item;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Diagnostics;
using System.Drawing.Text;
using System.Reflection;
using CrystalDecisions.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms.DataVisualization.Charting;
using MySql.Data.MySqlClient;


namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVNTNew : Form
    {
        
        /// <summary>
        /// Set on the first Activated event, so clearing, column building and check box setup run
        /// once per form instance. FormClosed replaces the instance, and the new instance starts
        /// with this flag false again.
        /// </summary>
        private bool blnActivatedOnce = false;

        #region "Function ~ Focus_Function()"
        /// <summary>
        /// Moves keyboard focus to the item pick list alstItem. The method is public, so code
        /// outside the form can call it to return the user to item entry.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception Ex)
            {
                // The message joins the form name, the method name, the exception text and its
                // source. It is shown to the user and written to the exception log, and the
                // handler then returns normally; every catch block below follows the same steps.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Event ~ dataGridView1_CellValueChanged()"
        /// <summary>
        /// Recalculates the item grid after a cell edit and copies two totals from its last row
        /// into text boxes.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The grid is recalculated only while blnGridChanged is true. Code that writes
                // many cells can clear the flag so each write does not start a full recalculation.
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    // The row count is used to reach the last row, which holds the totals.
                    int intRowIndex = dataGridView1.Rows.Count;
                    // Column 28 of the last row goes to txtP and column 35 to txtTotal. Writing
                    // txtTotal raises txtTotal_TextChanged, which passes the amount on to the
                    // receipt grid. A null cell here throws, and the catch reports it.
                    txtP.Text = dataGridView1[28, intRowIndex - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRowIndex - 1].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Event ~ dataGridView1_UserDeletingRow()"
        /// <summary>
        /// Decides whether the row the user is deleting may go. While Flag is "E", any delete is
        /// refused. Otherwise only rows whose column 10 holds "I" are passed to
        /// Delete_RowFrom_ItemGridView; every other row is kept.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Cancelling stops the delete, and the row's Visible property is then set to
                    // true so the row stays on screen.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long intRowCount = dataGridView1.Rows.Count;
                String strRecStatus = "";

                int intRowIndex = e.Row.Index;

                // Column 10 holds the record status; "I" is the only value that lets the delete go
                // ahead.
                if (dataGridView1[10, intRowIndex].Value.ToString() == "I") //RecordStatus
                {
                    strRecStatus = "T";
                }

                if (strRecStatus == "T")
                {
                    // UserDeletingRow comes before the grid removes the row, so
                    // Delete_RowFrom_ItemGridView still sees it. The log line that follows records
                    // the formatted text of the current cell.
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    // A status other than "I" cancels the delete, keeps the row shown and skips
                    // the closing log line.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Event ~ dataGridView1_UserDeletedRow()"
        /// <summary>
        /// Fill_SequenceNo runs only after the grid has removed the row, so it works on the
        /// remaining rows.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Form ~ frmSalesReturnVNTNew_Activated(object sender, EventArgs e)"
        /// <summary>
        /// Runs on every activation. The theme and the user's rights are applied each time,
        /// one-time setup follows, and then focus and the suffix are set.
        /// </summary>
        private void frmSalesReturnVNTNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // With CancelButton set, pressing Esc clicks btnCancel.
                this.CancelButton = btnCancel;
                // Activated fires every time the form regains focus, so the controls are cleared
                // and the columns built only on the first activation.
                if (!blnActivatedOnce)
                {
                    blnActivatedOnce = true;
                    Clear_Controls();
                    AddColumns();
                    Fill_PrintPreview_CheckBox();
                }
                // A new entry starts at the customer list; any other SaveFlag value starts at the
                // LR number box.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }
                // The suffix is set to "SR" on every activation, which overwrites any change made
                // to it since the last one.
                txtSuffix.Text = "SR";

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Event ~ txtMeterQty_KeyPress()"
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key filtering for the meter quantity is done by KeyPressValidation, which gets
                // the text box by reference together with the event arguments.
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Event ~ txtRate_KeyPress()"
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Event ~ txtMeterQty_Enter()"
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
        }
        #endregion


        #region "Event ~ txtRate_Enter()"
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all the text on entry lets a typed value replace the old rate at once.
                txtRate.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion



        #region "Event ~ txtItemRemarks_Enter()"
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
        }
        #endregion


        #region "Event ~ txtChallanNo_Enter()"
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-all on entry as the rate box, here for the challan number.
                txtChallanNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Event ~ txtLrNo_Enter()"
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-all on entry, here for the LR number.
                txtLrNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


       

        #region "Event ~ txtNoOfBales_Enter()"
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
        }
        #endregion
        
        
        #region "Event ~ btnAdd_Leave()"
        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }
        #endregion

       
        #region "Event ~ cmbGroup_KeyPress()"
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion


        #region "Event ~ frmSalesReturnVNTNew_KeyPress()"
        /// <summary>
        /// Character 13 is Enter. It is turned into a Tab, so Enter moves focus to the next control
        /// in tab order.
        /// </summary>
        private void frmSalesReturnVNTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Event ~ alstCustomer_KeyPress()"
        /// <summary>
        /// The customer list does the same Enter-to-Tab step in its own key handler.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        


        #region "Event ~ cmbGroup_SelectedIndexChanged(object sender, EventArgs e)"
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion


        #region "Event ~ alstDesign_Load(object sender, EventArgs e)"
        private void alstDesign_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region "Event ~ txtMeterQty_TextChanged(object sender, EventArgs e)"
        private void txtMeterQty_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion


        #region "Event ~ txtNoOfBales_TextChanged(object sender, EventArgs e)"
        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region "Event ~ alstItem_Load(object sender, EventArgs e)"
        private void alstItem_Load(object sender, EventArgs e)
        {

        }
        #endregion 


        #region "Event ~ Function ~ alstItem_ShowList()"
        /// <summary>
        /// Prepares the item popup before it opens. It is placed at an offset of (165, 270) from
        /// gbWork, objCmp is set to Program.MyCmp2, and the list is limited to the selected group.
        /// The search mode comes from the company INI file.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 165;
                alstItem.Y_Axis = gbWork.Location.Y + 270;
                alstItem.objCmp = Program.MyCmp2;
                // The item list is limited to the group chosen in cmbGroup. SelectedItem must be a
                // AmisysItem, or the cast throws.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                // Reads key ItemFilter in section Common, with "false" used when the key is
                // absent. The string is passed on as it is read.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Event ~ dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)"
        /// <summary>
        /// Switches the grid-wide ReadOnly flag each time a cell is entered, which in effect makes
        /// single cells editable or not. Columns 28, 29, 34 and 36 can be edited except in the last
        /// row. Example: in a 5-row grid, entering column 34 of row 2 sets ReadOnly false, while
        /// column 34 of row 4 or column 5 of any row sets it true.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell1 = dataGridView1.CurrentCell as DataGridViewCell;
                long lngRowCount = dataGridView1.Rows.Count;
                int intColumnIndex = cell1.ColumnIndex;
                int intRowIndex = cell1.RowIndex;

                // A row whose status cell (column 10) is null leaves ReadOnly as the previous cell
                // set it.
                if (dataGridView1[10, intRowIndex].Value != null)
                {
                    if (intColumnIndex == 34 || intColumnIndex == 28 || intColumnIndex == 29 || intColumnIndex == 36)
                    {
                        if (intRowIndex == lngRowCount - 1) //Not Editable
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
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Event ~ txtTransport_KeyDown()"
        /// <summary>
        /// Opens the transport pick list on any key pressed in txtTransport and puts the chosen
        /// text into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is kept so it can be put back if the list returns nothing.
                string strPrevTransport = txtTransport.Text.ToString();
                frmList objfrmList = new frmList();
                objfrmList.strKeyCode = "Transport";
                objfrmList.Text = "Transport";
                objfrmList.intKeyNo = 12;

                // Key codes 65 to 90 are the letters A to Z. A letter key is handed to the list as
                // InputText; for example, pressing K passes "K". Other keys open the list with no
                // InputText.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }

                // Keyword list 12 holds the transport entries. Each AmisysItem is built from the
                // keyword value and its group number.
                List<Keyword> lstTransport = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstTransportItems = new List<AmisysItem>();

                foreach (Keyword objKeyword in lstTransport)
                    lstTransportItems.Add(new AmisysItem(objKeyword.KeyValue__Z_KeyValue, objKeyword.GrpNo__Z_GrpNo));

                objfrmList.Myitems = lstTransportItems;
                // The list is placed at an offset of (650, 70) from gbWork and is as wide as
                // txtTransport.
                objfrmList.X_Axis = (gbWork.Location.X + 650);
                objfrmList.Y_Axis = (gbWork.Location.Y + 70);
                objfrmList.W_Width = txtTransport.Width;
                objfrmList.H_Height = 350;
                // The list is told whether Enter opened it.
                objfrmList.EnterKeyPressed = (e.KeyCode == Keys.Enter);
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has finished with it.
                objfrmList.ShowDialog();
                AmisysItem objSelected = objfrmList.SelItem;
                txtTransport.Text = objSelected.Text;
                SendKeys.Send("{TAB}");
                // An empty choice puts back the text held before the list opened, so closing the
                // list without a choice does not blank the field.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strPrevTransport.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Event ~ alstItem_SelIndexChanged()"
        /// <summary>
        /// Runs when the selection in the item list changes. Example: an item whose SaleRate1 is
        /// 125.5 sets txtRate to "125.5", while a rate of 0 leaves whatever txtRate already holds.
        /// Fill_ListBox runs in both cases, and also when SelId is 0 or less.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                    // The item is read again by its id, so the rate comes from the stored item
                    // record and not from the list entry.
                    objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    if (objItem.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
                    }
                }
                Fill_ListBox();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Function ~ alstHaste_ShowList()"
        /// <summary>
        /// Fills the Haste popup with the accounts of group Program.oGlobal.GrpHaste, which is
        /// converted to a string for GetAccountListByGroupNo. The list is placed at an offset of
        /// (650, 40) from gbWork, keeps its own width and is 350 high.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = (gbWork.Location.X + 650);
                alstHaste.Y_Axis = (gbWork.Location.Y + 40);
                alstHaste.W_Width = alstHaste.Width;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Convert.ToString(Program.oGlobal.GrpHaste));
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Event ~ frmSalesReturnVNTNew_KeyDown()"
        private void frmSalesReturnVNTNew_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion


        #region "Event ~ groupBox2_Enter()"
        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        #endregion

        #region "Event ~ cmbSales_SelectedIndexChanged()"
        /// <summary>
        /// Rebuilds the invoice number from the selected agent, and each step uses the result of
        /// the one before. The agent number comes from the selected item's Value. Read returns an
        /// AccountDetail, and its ContactPerson1 becomes the prefix. The prefix is then used as the
        /// type of supply for GetInvNoTypeWise, and that number is turned into the invoice number
        /// by GetInvoiceNumber.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The cast and int.Parse throw if the selection is not an AmisysItem with a
                // whole-number Value, and the catch reports it.
                int intAgentNo = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                AccountDetail objAgent = new AccountDetail();
                objAgent = Program.ObjInvoiceDL.Read(intAgentNo);
                txtPrefix.Text = objAgent.ContactPerson1__AD_CtPerson1;

                string strTypeofSupply = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(strTypeofSupply));

                // A txtInvNo value that is not a whole number makes Convert.ToInt32 throw. The
                // catch then reports it, and txtInvoiceNo keeps its old text.
                int intMyInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intMyInvNo);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Event ~ txtDeliveryAt_KeyDown()"
        /// <summary>
        /// Works like txtTransport_KeyDown, but uses keyword list 11 and is sized to txtDeliveryAt.
        /// The list is placed at an offset of (650, 95) from gbWork, lower than the transport list.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strPrevDeliveryAt = txtDeliveryAt.Text.ToString();
                frmList objfrmList = new frmList();
                objfrmList.strKeyCode = "DeliveryAt";
                objfrmList.Text = "Delivery At";
                objfrmList.intKeyNo = 11;
               
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> objei = new List<AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                    objei.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));

                objfrmList.Myitems = objei;
                objfrmList.X_Axis = (gbWork.Location.X + 650);
                objfrmList.Y_Axis = (gbWork.Location.Y + 95);
                objfrmList.W_Width = txtDeliveryAt.Width;
                objfrmList.H_Height = 350;
                // The list is told whether Enter opened it, as in the transport handler.
                if (e.KeyCode == Keys.Enter) objfrmList.EnterKeyPressed = true; else objfrmList.EnterKeyPressed = false;
                objfrmList.ShowDialog();
                AmisysItem objWeldanoItem = objfrmList.SelItem;
                txtDeliveryAt.Text = objWeldanoItem.Text;
                SendKeys.Send("{TAB}");
                // An empty choice puts back the earlier delivery text.
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = strPrevDeliveryAt.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Event ~ txtRemarks_KeyDown()"
        /// <summary>
        /// Opens the remarks pick list only when key Remarks2 in section SalesInvoiceNew of the
        /// company INI file is "T"; the default is "F". In any other case the key is left to the
        /// text box.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strRemarks = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (strRemarks == "T")
                {
                    frmList objfrmList = new frmList();
                    objfrmList.strKeyCode = "Remarks";
                    objfrmList.intKeyNo = 16;
                    
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        objfrmList.InputText = e.KeyCode.ToString();
                    }

                    List<Keyword> lstKeyword = new List<Keyword>();
                    // This uses keyword list 16, the list set as intKeyNo.
                    lstKeyword = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> objei = new List<AmisysItem>();

                    for (int i = 0; i < lstKeyword.Count; i++)
                        objei.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));

                    objfrmList.Myitems = objei;
                    // Unlike the other lists, this one is placed at a fixed position (195, 0) with
                    // width 300, not relative to gbWork.
                    objfrmList.X_Axis = 195;
                    objfrmList.Y_Axis = 0;
                    objfrmList.W_Width = 300;
                    objfrmList.H_Height = 350;
                    objfrmList.ShowDialog();
                    AmisysItem objWeldanoItem = objfrmList.SelItem;
                    // No earlier text is saved here, so the box takes whatever Text the selected
                    // item carries.
                    txtRemarks.Text = objWeldanoItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                    
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Event ~ comboBox1_SelectedIndexChanged()"
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion 


        #region "Event ~ txtCut_TextChanged(object sender, EventArgs e)"
        private void txtCut_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion


        #region "Event ~ txtItemRemarks_TextChanged()"
        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Event ~ DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)"
        /// <summary>
        /// Sets ReadOnly for the receipt grid on each cell entry. Rows 0, 1 and 2 and the last row
        /// are read-only in every column. In other rows only the columns after 10, up to but not
        /// including the last column, can be edited. Example with 22 columns and 8 rows: row 4,
        /// columns 11 to 20 are editable; row 4, column 10 or 21, and any cell of row 7 are
        /// read-only.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell1 = DataGridView2.CurrentCell as DataGridViewCell;
                long lngRowCount = DataGridView2.Rows.Count;
                int intColumnIndex = cell1.ColumnIndex;
                int intRowIndex = cell1.RowIndex;

                if (intRowIndex == 0 || intRowIndex == 1 || intRowIndex == 2 || intRowIndex == lngRowCount - 1)//Not Editable
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    if (intColumnIndex <= 10 || intColumnIndex == DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = true;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion 


        #region "Event ~ DataGridView2_CellValueChanged()"
        /// <summary>
        /// Recalculates the receipt grid after an edit, but only while blnGridChanged is true.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    // Column 11 of the last row is copied to txtRecAmt only when it is not null;
                    // otherwise txtRecAmt keeps its old text.
                    if (DataGridView2[11, DataGridView2.Rows.Count-1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count-1].Value.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion 


        #region "Event ~ txtTotal_TextChanged()"
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblInvoiceAmt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dblInvoiceAmt = Convert.ToDouble(txtTotal.Text.ToString());
                }

                double dblPaid = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    dblPaid = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                // Example: a total of 1000 with 1200 already received clears the allocations and
                // writes 1000 into rows 1 and 2. A total of 1500 with 1200 received takes the else
                // branch, which only writes 1500 into rows 1 and 2.
                if (dblPaid > dblInvoiceAmt)
                {
                    if (dblPaid > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // Clearing the flag stops each per-row write from starting a
                            // recalculation. The flag is set again before rows 1 and 2 are
                            // written, so those writes do recalculate.
                            blnGridChanged = false;
                            // The loop skips row 0 and the last row. A row whose column 0 is "I"
                            // and whose amount (column 11) is not empty gets amount "0" and an
                            // unchecked box in column 1.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "I")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = dblInvoiceAmt.ToString();
                          
                            DataGridView2[11, 2].Value = dblInvoiceAmt.ToString();
                        }
                    }
                }
                else
                {
                    // When the receipts do not exceed the total, the allocations stay as they are
                    // and only rows 1 and 2 receive the total.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblInvoiceAmt.ToString();
                        DataGridView2[11, 2].Value = dblInvoiceAmt.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion 

        #region "Event ~ txtP_TextChanged()"
        private void txtP_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion


        #region "Event ~ txtRecAmt_TextChanged()"
        private void txtRecAmt_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion


        #region "Event ~ dataGridView1_EditingControlShowing()"
        /// <summary>
        /// Sets the key filter on the editor the item grid shows for a cell.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell1 = dataGridView1.CurrentCell as DataGridViewCell;
                long lngRowCount = dataGridView1.Rows.Count;
                int intColumnIndex = cell1.ColumnIndex;
                int intRowIndex = cell1.RowIndex;

                // Key filters are attached only to cells in column 34, the total row, or rows
                // whose status is not "I". The editing control is reused, so any filter from an
                // earlier edit is removed before a handler is added.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                if (intColumnIndex == 34 || intRowIndex == lngRowCount - 1 || dataGridView1[10, intRowIndex].Value.ToString() != "I")
                {
                    // Column 3 gets AllowAll and column 34 gets CheckKeyDigitForInvoice. Any other
                    // column in these rows is left with no filter, because both filters were
                    // removed first.
                    if (intColumnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (intColumnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "Event ~ DataGridView2_CellClick()"
        /// <summary>
        /// Handles a click on the check box (column 1) of a receipt row, meaning any row after row
        /// 2 other than the last. It toggles the box and sets the row's amount in column 11.
        /// blnGridChanged is set to true first, so these cell writes recalculate through
        /// DataGridView2_CellValueChanged.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                String strSelect = "F";
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double intBalAmt = 0;
                        double intDrCrAmt = 0;
                        double interAdjAmt = 0;
                        double intPaid = 0;
                        // Values used: intBalAmt from row 1, column 11; intDrCrAmt from row 2,
                        // column 11; interAdjAmt from column 20 of the clicked row; intPaid from
                        // column 11 of the last row. An empty cell counts as 0.
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            intBalAmt = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            intDrCrAmt = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            interAdjAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            intPaid = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // When the amount received in the last row already exceeds row 1's amount,
                        // the clicked row is cleared and unchecked with recalculation held off. A
                        // recalculation then runs through a direct call, and the click ends.
                        if (intPaid > intBalAmt)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        // The box value may be stored as "0"/"1" or as boolean text, so both forms
                        // are tested. An unchecked row becomes checked only if intDrCrAmt is not
                        // 0; when it is 0, the click changes nothing.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0") //CheckBox False
                        {
                            if (intDrCrAmt == 0) return;
                            DataGridView2[1, e.RowIndex].Value = true;
                            strSelect = "T";
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false) //CheckBox False
                        {
                            if (intDrCrAmt == 0) return;
                            DataGridView2[1, e.RowIndex].Value = true;
                            strSelect = "T";
                        }
                        else
                        {
                            // A checked row, stored either as "1" or as true, becomes unchecked.
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1") //CheckBox True
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                strSelect = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true) //CheckBox True
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                strSelect = "F";
                            }

                        }

                        // A checked row takes the smaller of intDrCrAmt and interAdjAmt. Example:
                        // with intDrCrAmt 500 and an adjustable 300 the row gets 300, and with 800
                        // it gets 500. An unchecked row gets 0.
                        if (strSelect == "T")
                        {
                            if (intDrCrAmt >= interAdjAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = interAdjAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = intDrCrAmt.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion


        #region "Event ~ txtInvNo_KeyPress()"
        /// <summary>
        /// Only the digits 0 to 9 (codes 48 to 57) and Backspace (code 8) reach the invoice number
        /// box; any other character is marked handled and is not entered.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        #endregion


        #region "Event ~ dtpDate_ValueChanged()"
        /// <summary>
        /// Changing the invoice date overwrites the challan and LR dates with it. Those two pickers
        /// can still be changed afterwards without affecting dtpDate.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            dtpChallanDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
        }
        #endregion


        #region "Event ~ frmSalesReturnVNTNew_FormClosed()"
        /// <summary>
        /// Resets the globally shared selected customer, item, supplier and agent ids to 0. It then
        /// stores a new form instance in Program.frmZSalesReturnNew, so that reference holds an
        /// instance with fresh state, including a false blnActivatedOnce.
        /// </summary>
        private void frmSalesReturnVNTNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesReturnNew = new frmSalesReturnVNTNew();
        }
        #endregion

        #region "Event ~ lstBaleNo_KeyPress()"
        /// <summary>
        /// The space bar calls fill_TransactionData again without changing the selection; a change
        /// of selection calls it as well.
        /// </summary>
        private void lstBaleNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ')
            {
                fill_TransactionData();
            }
        }
        #endregion


        #region "Event ~ lstBaleNo_SelectedIndexChanged()"
        private void lstBaleNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_TransactionData();
        }
        #endregion


        #region "Event ~ txtNoOfBale_KeyPress()"
        /// <summary>
        /// Pieces, bales, meters and rate all use the same KeyPressValidation, with the text box
        /// passed by reference.
        /// </summary>
        private void txtNoOfBale_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtNoOfBale, e);
        }
        #endregion


        #region "Event ~ txtPcs_KeyPress()"
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtPcs, e);
        }
        #endregion


        #region "Event ~ txtMeterQty_KeyPress_1()"
        private void txtMeterQty_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtMeterQty, e);
        }
        #endregion


        #region "Event ~ txtPcs_TextChanged()"
        /// <summary>
        /// Any change to the pieces text sets cmbPCSMtrs to its second item (index 1), so the combo
        /// must hold at least two items. This handler has no try block of its own.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
        }
        #endregion


        #region "Event ~ txtRate_KeyPress_1()"
        private void txtRate_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRate, e);
        }
        #endregion


        /// <summary>
        /// Standard dispose pattern: when called with disposing true, the components container is
        /// disposed before the base form's Dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

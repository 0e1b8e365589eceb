/*
 * Event handlers for a purchase return form. They fill the header fields, load a supplier's
 * pending references into DataGridView2 for allocation, and pick cases for an item. The first
 * activation builds the grid columns, clears the controls and styles the total fields. Choosing a
 * supplier inserts one pink "P" row per pending reference and writes the txtTotal value into
 * column 11 of rows 1 and 2. Ticking a row's check box allocates an amount to it, and
 * CellValueChanged recalculates the grid and copies the last row's column 11 into txtRecAmt. The
 * blnGridChanged field is shared between these handlers and turns that recalculation off while
 * several cells are rewritten.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Data.OleDb;
using ObbeNix;
using Weldano;
using ABM6_Account;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_reference;
using ABM_6.Forms.Account;
using ABM_6.MDI;
using ExpandableGridView;
using ABM_6;

#endregion

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewVALRALIN : Form
    {
        #region Form Events

        /// <summary>
        /// The Activated event fires each time the form gets focus back. This flag lets the
        /// one-time setup below run only on the first activation of this form instance, while the
        /// theme, user rights and cancel button are reapplied every time.
        /// </summary>
        private bool blnActivatedInit = false;

        private void frmPurchaseReturnNewVALRALIN_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;
                // Code above this return runs on every activation. Code below it runs once, until
                // FormClosed replaces the form with a new instance whose flag starts false again.
                if (blnActivatedInit) return;
                blnActivatedInit = true;
                // The columns are added before Clear_Controls runs, so clearing can work on a grid
                // that already has its columns.
                AddColumns();
               

                Clear_Controls();

                // A SaveFlag of "New" puts focus on the supplier picker. Any other value puts it
                // on txtLrNo.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                  
                    txtLrNo.Focus();
                }

                // txtTotal and txtP are forced editable with bold maroon text each first
                // activation, whatever state Clear_Controls left them in. txtTotal is
                // right-aligned as an amount field.
                txtTotal.Enabled =true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
               
                txtP.Enabled =true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri",10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                Fill_PrintPreview_CheckBox();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Like every handler here, errors are not rethrown. The message holds the form and
                // method name, is shown to the user and is written to the exception log, and then
                // the event returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
  
       

        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting the whole text on entry means the first key typed replaces the old
                // quantity instead of adding to it.
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region =========== OTHER METHODS ==============

       

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

     

        private void txtP_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
           
                double TotalAdjustment = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    TotalAdjustment = Convert.ToDouble(txtTotal.Text.ToString());
                }

                double TotalAmount = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    TotalAmount = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                // If more is already allocated than the new total allows, every allocation is
                // cleared first. For example, txtRecAmt 5000 and a new total of 3000 reset each
                // "P" row to 0, and then rows 1 and 2 get 3000.
                if (TotalAmount > TotalAdjustment)
                {
                    if (TotalAmount > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // Turning blnGridChanged off stops CellValueChanged from recalculating
                            // after each reset cell. It is turned back on before rows 1 and 2 are
                            // written, so those writes trigger one recalculation.
                            blnGridChanged = false;

                            // The loop skips row 0 and the last (total) row, and it changes only
                            // rows marked "P" in column 0. That marks the reference rows added by
                            // alstCustomer_SelIndexChanged.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString()=="P")
                                {

                                    // Only rows that have an allocation are reset: the amount
                                    // becomes "0" and the check box in column 1 is unticked.
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }

                                }

                             }

                            blnGridChanged = true;
                            // Both rows get the same value here. DataGridView2_CellClick reads row
                            // 1 column 11 as the limit and row 2 column 11 as the amount left to
                            // allocate.
                            DataGridView2[11, 1].Value = TotalAdjustment.ToString();
                            DataGridView2[11, 2].Value = TotalAdjustment.ToString();
                        }

                    }
                }
                else
                {
                    // When the new total covers what is allocated, no rows are cleared and only
                    // the total rows 1 and 2 are updated.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = TotalAdjustment.ToString();
                        DataGridView2[11, 2].Value = TotalAdjustment.ToString();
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

        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
               // The selected item's Value is parsed as an int account id. Text that is not an
               // integer throws, and the catch handles it.
               int idd = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
               AccountDetail ObjAccountDetail = new AccountDetail();
                ObjAccountDetail = this.ObjPurchaseDL.Read(idd);
                // The account's first contact person field is used as the invoice prefix.
                txtPrefix.Text = ObjAccountDetail.ContactPerson1__AD_CtPerson1;
                string prefix;
                prefix = txtPrefix.Text;
                // The next number for the prefix goes into txtInvNo. It is then parsed back to an
                // int and passed to GetInvoiceNumber, which gives the text shown in txtInvoiceNo.
                txtInvNo.Text = Convert.ToString(this.ObjPurchaseDL.GetInvNo(prefix));

                int No = Convert.ToInt32(txtInvNo.Text.ToString());

                txtInvoiceNo.Text = this.ObjPurchaseDL.GetInvoiceNumber(No);
             
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem itmSelRow;
                // Any key pressed in txtDeliveryAt opens a modal pick list of DeliveryAt keywords
                // instead of typing into the box.
                frmList ObjfrmList = new frmList();

                ObjfrmList.strKeyCode = "DeliveryAt";
                ObjfrmList.Text = "Delivery At";
                ObjfrmList.intKeyNo = (long)KeywordM.KeywordCode.DeliveryAt;
                // Key values 65 to 90 are the letters A to Z. The key name, such as "K" for
                // Keys.K, is passed to the list as InputText, and other keys pass nothing.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> oPMyLacs = new List<ABM6_Item.Keyword>();
                oPMyLacs = Program.ObjKeywordDL.FillList((long)KeywordM.KeywordCode.DeliveryAt);

                List<AmisysItem> PLacs = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem built from its key value and its group
                // number.
                for (int i = 0; i < oPMyLacs.Count; i++)
                {
                    PLacs.Add(new AmisysItem(oPMyLacs[i].KeyValue__Z_KeyValue, oPMyLacs[i].GrpNo__Z_GrpNo));
                }

                ObjfrmList.Myitems = PLacs;

                // The dialog is placed at a fixed offset from the gbWork group box and made as
                // wide as the text box.
                ObjfrmList.X_Axis = gbWork.Location.X + 650;
                ObjfrmList.Y_Axis = gbWork.Location.Y + 70;

                ObjfrmList.W_Width = txtDeliveryAt.Width;
                ObjfrmList.H_Height = 350;
                // ShowDialog blocks until the list closes. The text of the item it returns then
                // replaces the whole content of txtDeliveryAt.
                ObjfrmList.ShowDialog();
                itmSelRow = ObjfrmList.SelItem;
                txtDeliveryAt.Text = itmSelRow.Text;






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

        private void txtBaleNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void label19_Click(object sender, EventArgs e)
        {

        }

        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Recalculation runs only when blnGridChanged is on. The bulk-update code turns it
                // off so each cell write does not trigger a full recalculation.
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);

                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        // The last row's column 11 holds the total allocated, and it is copied
                        // into txtRecAmt. txtTotal_TextChanged and DataGridView2_CellClick then
                        // compare against it.
                        this.txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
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

        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {


                // Read-only is set for the whole grid each time a cell is entered, so it always
                // follows the cell the user is on.
                DataGridViewCell oCell = this.DataGridView2.CurrentCell;
                int rowsCount = this.DataGridView2.Rows.Count;
                int colIndex = oCell.ColumnIndex;
                int rowIndex = oCell.RowIndex;

               

                if (rowIndex == 0 || rowIndex == 1 || rowIndex == 2 || rowIndex == rowsCount - 1)
                {
                    // Header and total rows of the grid being entered are read-only.
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    // In reference rows, columns 0 to 10 hold the loaded reference data and are
                    // read-only, as is the last column. Only columns from 11 up to the
                    // second-to-last can be edited. For example, with 22 columns, columns 11 to 20
                    // are editable.
                    if (colIndex <= 10 || colIndex == this.DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = true;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = false;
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

   

        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // A SelId of 0 or less means no supplier is chosen. The account and reference load
                // is then skipped, but the total rows below are still reset.
                string supplierName = alstCustomer.SelText;
                long supplierId = alstCustomer.SelId;

             

                if (supplierId > 0)
                {

                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(supplierId);
                    // The agent id is turned into text and parsed with int.Parse, so it must fit
                    // in an int, or the catch handles the error.
                    this.alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    this.alstAgent.SelText = ObjAccount.AccDetails.AgentName1;
                    this.txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();
                    this.txtCity.Text = ObjAccount.AccDetails.City__AD_City;

                    
                    List<referenceM> Olst_pending_references = new List<referenceM>();
                    referenceM references = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Reads the pending references of this supplier with type "P" and two empty
                    // filter arguments.
                    Olst_pending_references = references.Read_Pending_references_RCPTPYMT_New_July_18(this.alstCustomer.SelId, "P", "", "");
                    int ItemCount = Olst_pending_references.Count;

                    // Set_DataGridView rebuilds the grid before rows are added. The insert
                    // position below depends on the row it leaves last.
                    Set_DataGridView();


                    for (int i = 0; i < ItemCount; i++)
                    {
                        // Each reference is inserted just above the last row, so that row stays
                        // the total row and references keep their list order. For example, with
                        // rows 0 to 3, the first reference goes to index 3 and pushes the total
                        // row to 4.
                        int RowIndex = DataGridView2.Rows.Count - 1;    //empty last row
                        DataGridView2.Rows.Insert(RowIndex, 1); //(count , no.of row insert) 

                        // Column 0 "P" marks a reference row. txtTotal_TextChanged looks for this
                        // mark when it clears allocations.
                        DataGridView2[0, RowIndex].Value = "P";
                        // Column 1 is replaced with a check box cell that starts unticked.
                        // DataGridView2_CellClick toggles it to allocate or release the row.
                        DataGridViewCheckBoxCell Cell = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[RowIndex].Cells[1] = Cell;
                        DataGridView2[1, RowIndex].Value = false;
                        DataGridView2[2, RowIndex].Value = Olst_pending_references[i].Id__R_Id;
                        DataGridView2[3, RowIndex].Value = Olst_pending_references[i].Type__R_Type;
                        DataGridView2[4, RowIndex].Value = Olst_pending_references[i].No__R_No;

                        // Columns 5 and 7 are left blank. Column 8 is the reference amount, 9 the
                        // amount received so far and 10 the amount still pending.
                        DataGridView2[5, RowIndex].Value = "";
                        DataGridView2[6, RowIndex].Value = Olst_pending_references[i].Date__R_Date;
                        DataGridView2[7, RowIndex].Value = "";

                        DataGridView2[8, RowIndex].Value = Olst_pending_references[i].Amount__R_Amt;
                        DataGridView2[9, RowIndex].Value = Olst_pending_references[i].TotalAmountRcvd;
                        DataGridView2[10, RowIndex].Value = Olst_pending_references[i].AmountPending;


                        DataGridView2.Rows[RowIndex].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }

                // Whether or not a supplier was loaded, rows 1 and 2 column 11 are set to the
                // current txtTotal value, with blank text counted as 0. When blnGridChanged is on,
                // these writes trigger recalculation.
                double TotalAmount = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    TotalAmount = Convert.ToDouble(txtTotal.Text.ToString());
                }

                if (DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = TotalAmount.ToString();
                    DataGridView2[11, 2].Value = TotalAmount.ToString();
                }

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = this.gbWork.Location.X + 125;
                alstCustomer.Y_Axis = this.gbWork.Location.Y + 87;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Runs when an edit control opens in dataGridView1. It picks a key filter from the
                // column and from the row's column 10.
                DataGridViewCell oCell = this.dataGridView1.CurrentCell;
                int rowsCount = this.dataGridView1.Rows.Count;
                int colIndex = oCell.ColumnIndex;
                int rowIndex = oCell.RowIndex;

                // Both filters are removed before either is added, so that a reused edit control
                // never carries a filter left from an earlier cell.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // A filter is added only for column 34, for the last row, or when column 10 of the
                // row is not "I". For example, column 3 in a row whose column 10 is "I" gets no
                // filter, while column 34 always gets the digit filter.
                if (colIndex == 34 || rowIndex == rowsCount - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    if (colIndex == 3)
                    {
                        // The handler is added every time an editing control is shown. The grid
                        // can reuse the same editing control, so earlier handlers are removed
                        // above before one is added.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (colIndex == 34)
                    {
                        // Column 34 gets the invoice digit filter. Other columns that pass the
                        // condition get no filter.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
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

     

        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string check = "F";
                // Only reference rows react: rows 0 to 2 and the last (total) row are skipped, and
                // only a click on the column 1 check box acts.
                if (e.RowIndex > (2) && this.DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;                   

                        double total = 0;
                        double ReceiptAmt = 0;
                        double balance = 0;
                        double DisAmt = 0;

                        // Gathers four amounts, with blanks counted as 0: the limit from row 1,
                        // the amount to allocate from row 2, this row's balance from column 20,
                        // and the total allocated from the last row.
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString()!="")
                        {
                            total = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }

                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            ReceiptAmt = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }

                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            balance = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }


                        if (DataGridView2[11, DataGridView2.Rows.Count -1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            DisAmt = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // If the amounts allocated already exceed the limit, the clicked row is
                        // cleared and unticked instead of toggled. For example, with a limit of
                        // 3000 and 3200 allocated, the row goes to 0. Events stay off during the
                        // reset, and then one recalculation is run directly.
                        if ((DisAmt > total))
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            this.DataGridView2_CellValueChanged(sender, e);                         
                            return;
                        }

                        // The check box value may be stored as "0"/"1" or as "False"/"True", and
                        // both forms are handled. Text that is neither makes Convert.ToBoolean
                        // throw, and the catch handles it.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // An unticked row can be ticked only if row 2 has a nonzero amount to
                            // allocate. Otherwise the click changes nothing.
                            if (ReceiptAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            check = "T";
                        }
                        else if (this.DataGridView2[1, e.RowIndex].Value.ToString() != null && !System.Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                        {
                            if (ReceiptAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            check = "T";
                        }
                        else
                        {
                            // A ticked row is unticked, whichever form the stored value takes.
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                check = "F";
                            }
                            else if (this.DataGridView2[1, e.RowIndex].Value.ToString() != null && System.Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                check = "F";
                            }
                        }

                        // Ticking allocates the smaller of the amount available and the row's
                        // balance. For example, 1000 available and a balance of 400 gives 400,
                        // while 300 available gives 300. Writing column 11 fires CellValueChanged,
                        // which recalculates and updates txtRecAmt.
                        if (check == "T")
                        {
                            if (ReceiptAmt >= balance)
                            {
                                DataGridView2[11, e.RowIndex].Value = balance.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = ReceiptAmt.ToString();
                            }
                            
                        }
                        else
                        {
                            // Unticking allocates a numeric 0. Readers of this cell go through
                            // ToString, so a number or a string both work.
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                      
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

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the digits 0 to 9 and backspace (character 8) reach txtInvNo. Every other typed
            // character is marked handled and dropped.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {


                // The current text is saved so it can be put back if the pick list returns an
                // empty selection.
                string old = this.txtCategory.Text.ToString();

                AmisysItem itmSelRow;
                frmList ObjfrmList = new frmList();

                ObjfrmList.strKeyCode = "Category";
                ObjfrmList.Text = "Cut No";
                // The dialog title reads "Cut No" and its items are CutNo keywords, while its key
                // code is "Category".
                ObjfrmList.intKeyNo = (long)KeywordM.KeywordCode.CutNo;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> oPMyLacs = new List<ABM6_Item.Keyword>();
                oPMyLacs = Program.ObjKeywordDL.FillList((long)KeywordM.KeywordCode.CutNo);

                List<AmisysItem> PLacs = new List<AmisysItem>();
                for (int i = 0; i < oPMyLacs.Count; i++)
                {
                    PLacs.Add(new AmisysItem(oPMyLacs[i].KeyValue__Z_KeyValue, oPMyLacs[i].GrpNo__Z_GrpNo));
                }

                ObjfrmList.Myitems = PLacs;
                ObjfrmList.X_Axis = gbWork.Location.X + 200;
                ObjfrmList.Y_Axis = gbWork.Location.Y + 150;

                ObjfrmList.W_Width = 320;
                ObjfrmList.H_Height = 350;

                // Tells the list whether the Return key opened it, so it can react to the Enter
                // that started it.
                if (e.KeyCode == Keys.Return)
                    ObjfrmList.EnterKeyPressed = true;
                else ObjfrmList.EnterKeyPressed = false;

                ObjfrmList.ShowDialog();
                itmSelRow = ObjfrmList.SelItem;
                // Writing txtCategory.Text fires txtCategory_TextChanged, which refills the case
                // list for the new cut number.
                txtCategory.Text = itmSelRow.Text;




                // Moves focus to the next control after a pick. If the pick was empty, the old
                // text is restored, which refills the case list once more.
                SendKeys.Send("{TAB}");
                if (txtCategory.Text.Length == 0)
                {
                    txtCategory.Text = old.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // The challan and LR dates follow the main date whenever it changes. Both can still be
            // changed on their own afterwards.
            this.dtpChallanDate.Value = this.dtpDate.Value;
            this.dtpLrDate.Value = this.dtpDate.Value;
        }

        private void frmPurchaseReturnNewVALRALIN_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The shared selected-id fields are reset to 0 so that another form does not pick up
            // this form's choices.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A new, unshown instance replaces the closed form in the global field. The next time
            // the form is opened it starts with blnActivatedInit false and runs its
            // first-activation setup again.
            Program.frmZPurchaseReturnNew = new frmPurchaseReturnNewVALRALIN();
        }
        #endregion

        private void cmbGodwon_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the godown or the cut number changes which cases match, so the list is
            // rebuilt.
            Fill_ListBox();
        }

        private void txtCategory_TextChanged(object sender, EventArgs e)
        {
            Fill_ListBox();
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        public void Fill_ListBox()
        {
            try
            {
                // The roll number and pending quantity fields are cleared first, so no values from
                // the old selection stay shown while the list is rebuilt.
                this.txtRollNo.Text = "";
                this.txtPenQty.Text = "0";
                this.txtPendingQty.Text = "";

                this.lstCaseNo.Items.Clear();
                List<InvoiceTransaction> lstCaseNo = new List<InvoiceTransaction>();

                // In edit mode (Flag "E") the current ItemId is passed to the case query. Any
                // other flag passes 0.
                if (Flag == "E")
                {
                    lstCaseNo = this.ObjPurchaseDL.ReadAll_CaseNo_valralin(this.alstItem.SelId, this.txtCategory.Text.ToString(), this.cmbGodwon.Text.ToString(), this.ItemId);
                }
                else
                    lstCaseNo = this.ObjPurchaseDL.ReadAll_CaseNo_valralin(this.alstItem.SelId, this.txtCategory.Text.ToString(), this.cmbGodwon.Text.ToString(), 0);

                for (int i = 0; i < lstCaseNo.Count; i++)
                {
                    // Each case shows its Desc3 text and also carries its id, Remark4 and meters.
                    // lstCaseNo_SelectedIndexChanged later reads the meters from Value2.
                    this.lstCaseNo.Items.Add(new AmisysItem(lstCaseNo[i].Desc3__IT_Desc3, lstCaseNo[i].Id__IT_Id, lstCaseNo[i].Remark4__IT_Remark4, lstCaseNo[i].Mtrs__IT_Mtrs));
                }

                if (this.lstCaseNo.Items.Count > 0)
                {
                    // When cases exist, the control's Text is set to the first entry's text.
                    this.lstCaseNo.Text = this.lstCaseNo.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lstCaseNo_SelectedIndexChanged(object sender, EventArgs e)
        {

            // With no selection, the three fields are reset to the same empty state that
            // Fill_ListBox uses.
            if (this.lstCaseNo.SelectedItem == null)
            {
                this.txtRollNo.Text = "";
                this.txtPenQty.Text = "0";
                this.txtPendingQty.Text = "";
                return;
            }

            string TakaDesc = ((Weldano.AmisysItem)this.lstCaseNo.SelectedItem).Text.ToString();

            if (TakaDesc.Length > 0)
            {
                this.txtRollNo.Text = TakaDesc.ToString();

                // The selected item's Value2 is taken as the case's total meters.
                double TotalMtrs = ((Weldano.AmisysItem)this.lstCaseNo.SelectedItem).Value2;

                double SoldQty = 0;

                // ItemId is passed here in every mode, while Fill_ListBox passes it only when Flag
                // is "E".
                SoldQty = this.ObjPurchaseDL.ReadAll_PurchasePendingQty_VALRALIN(this.alstItem.SelId, this.txtCategory.Text.ToString(), this.cmbGodwon.Text.ToString(), TakaDesc, this.ItemId);

                // Pending equals total minus sold. For example, 120 total and 45 sold gives 75 in
                // txtPenQty and "120-45=75" in txtPendingQty.
                double PendingQty = TotalMtrs - SoldQty;

                this.txtPenQty.Text = PendingQty.ToString();

                this.txtPendingQty.Text = TotalMtrs.ToString() + "-" + SoldQty.ToString() + "=" + PendingQty.ToString();


            }
            else
            {
                // A selected entry with empty text clears the fields, as when nothing is selected.
                this.txtRollNo.Text = "";
                this.txtPenQty.Text = "0";
                this.txtPendingQty.Text = "";
            }



        }

        private void txtRecAmt_TextChanged(object sender, EventArgs e)
        {

        }


    }
}

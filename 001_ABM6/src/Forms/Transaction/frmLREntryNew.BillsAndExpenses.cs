/*
 * Serves part of an entry form: a truck-type picker opened from a keystroke, a bill grid
 * (dataGridView2) filled from entry boxes and edited back through them, the loading of a saved
 * order into the form's controls, and an other-charges grid (dataGridView3) whose amounts are
 * totalled into txtTotal. The bill section shares Flag2 and IntRow1: a double-click loads the
 * current row into the boxes, sets Flag2 to "E" and IntRow1 to that row, and SetAddItemNew2 then
 * overwrites that row or appends a new one before resetting Flag2 to "N" and IntRow1 to -1.
 * Changing a charges cell reruns Calculation, and Enter on column 5 opens an account list through
 * Z_Set_Item. Most handlers catch errors, show them and write them to the exception log instead of
 * rethrowing.
 */
#region NameSpaceUsed
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using Weldano;
using ABM_6.MDI;
using System.Diagnostics;
#endregion
namespace ABM_6.Forms.Transaction
{
    public partial class frmLREntryNew : Form
    {
        #region Truck Type
        /// <summary>
        /// On any key but Tab this opens a list dialog of the keyword values stored under setting
        /// number 68, puts the chosen item's text into txtTruckType and then sends Tab to move on.
        /// </summary>
        private void txtTruckType_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Tab is let through so the user can leave the box without the list opening.
                if (e.KeyCode == Keys.Tab)
                {
                    return;
                }
                Weldano.AmisysItem Selclient = new Weldano.AmisysItem();
                ABM_6.MDI.frmList objclient = new ABM_6.MDI.frmList();
                objclient.strKeyCode = "TruckType";// -----==== Which setting table column 
                objclient.intKeyNo = 68;           // -----==== Which setting table column No
                // Key values 65 to 90 are the letter keys A to Z; pressing T, for example, passes
                // "T" as the dialog's starting text, while other keys open it with no starting
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objclient.InputText = e.KeyCode.ToString();
                }
                //-------------- -==== Keyword column Fill List 
                List<ABM6_Item.Keyword> KeywordList = new List<ABM6_Item.Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(objclient.intKeyNo);
                List<Weldano.AmisysItem> MyItems = new List<Weldano.AmisysItem>();
                // Each keyword becomes a list item of its value and its group number, in the order
                // FillList returned them.
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    MyItems.Add(new Weldano.AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].GrpNo__Z_GrpNo));
                }

                objclient.Myitems = MyItems;

                // The dialog is placed relative to the gbWork group box, so moving that box moves
                // the popup too.
                objclient.X_Axis = gbWork.Location.X + 180;
                objclient.Y_Axis = gbWork.Location.Y - 75;
                objclient.W_Width = 300;
                objclient.H_Height = 350;
                objclient.ShowDialog();
                Selclient = objclient.SelItem;
                txtTruckType.Text = Selclient.Text;
                // Tab is sent after the text is filled so focus moves to the next control as
                // though the user had tabbed out.
                SendKeys.Send("{TAB}");
            }
            catch (Exception x)
            {
                // The message carries the form name, the current method name, the exception text
                // and its source; it is shown to the user and then written to the exception log,
                // and the same pattern is repeated in the handlers below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region alstHaste

        private void cmbLRno_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region alstconsignor

        /// <summary>
        /// Before the consignor list opens, it is positioned below gbWork and limited to two
        /// account groups, given as a comma-separated string of the customer and supplier group
        /// numbers; with those numbers 3 and 5 the string is "3,5".
        /// </summary>
        private void alstconsignor_ShowList()
        {
            alstconsignor.X_Axis = gbWork.Location.X + 125;
            alstconsignor.Y_Axis = gbWork.Location.Y + 90;
            alstconsignor.objCmp = Program.MyCmp2;
            string str = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpSupplier.ToString();
            alstconsignor.GrpNo = str;
        }

        private void alstconsignor_SelIndexChanged()
        {

            // Picking a consignor also sets the customer list to the same account id and text, so
            // both start out equal until the customer is changed.
            alstcustomerNew.SelId = alstconsignor.SelId;
            alstcustomerNew.SelText = alstconsignor.SelText;

        }
        #endregion
        #region Lst Guarantee
        /// <summary>
        /// Validates the bill entry boxes and writes them into dataGridView2, either into a new row
        /// or into the row being edited (IntRow1), and then clears the boxes for the next entry.
        /// Bill No and E-way Bill No must be non-empty; the bill amount is not checked here.
        /// </summary>
        public void SetAddItemNew2()
        {
            try
            {
                if (txtBillNo.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter Bill No", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtBillNo.Focus();
                    return;
                }
                if (txtEwayBillNo.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter E-way Bill No", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtEwayBillNo.Focus();
                    return;
                }

                int NewRow = 1;
                string str = "";
                #region Duplication Check
                // The loop covers rows 0 to Count-2, leaving out the last row, which is the grid's
                // blank entry row, and leaves out IntRow1 so a row under edit is not compared with
                // itself. With 3 filled rows plus the blank one and IntRow1 = 1, rows 0 and 2 are
                // compared against column 5, the bill number.
                for (int i = dataGridView2.Rows.Count, j = 0; j < i - 1; j++)
                {
                    if (j != IntRow1)
                    {
                        if (this.dataGridView2[5, (int)j].Value.ToString() == txtBillNo.Text.ToString())
                        {

                            str = "T";

                        }
                    }
                }
                #region DeliveryNo
                // A duplicate bill number is only a warning: No returns focus to the bill box with
                // the grid unchanged, and Yes carries on and stores the duplicate.
                if (str.ToString() == "T")
                {
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Do You want to allow Duplicate BillNo ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        txtBillNo.Focus();
                        return;
                    }
                }
                #endregion
                #endregion

                // In add mode Rows.Add inserts the new row in front of the blank entry row, so its
                // index is Count-2; with 2 filled rows plus the blank one, Count becomes 4 and the
                // new row is index 2. In edit mode the row loaded by Fill_Controls_From_GridView2
                // is overwritten.
                if (Flag2 == "N")
                {
                    dataGridView2.Rows.Add();
                    NewRow = this.dataGridView2.Rows.Count - 2;
                }
                else
                {
                    NewRow = IntRow1;
                }

                // Columns 0 and 1 both get the 1-based position of the row at the moment it is
                // written.
                this.dataGridView2[0, NewRow].Value = NewRow + 1;
                this.dataGridView2[1, NewRow].Value = NewRow + 1;
                this.dataGridView2[5, NewRow].Value = txtBillNo.Text.ToString();
                // Dates are stored as DateTime.ToString() text, which Fill_Controls_From_GridView2
                // later hands back to the pickers through their Text property.
                this.dataGridView2[6, NewRow].Value = this.dtpBillDate.Value.ToString();
                this.dataGridView2[7, NewRow].Value = txtBillAmt.Text.ToString();
                this.dataGridView2[11, NewRow].Value = txtEwayBillNo.Text.ToString();
                this.dataGridView2[12, NewRow].Value = this.dtpEwayDate.Value.ToString();
                this.dataGridView2[13, NewRow].Value = this.dtpEwayvalidaty.Value.ToString();
                // Column 10 is set to "I" on every write, whether the row was added or edited.
                this.dataGridView2[10, NewRow].Value = "I";
                this.dataGridView2.CurrentCell = this.dataGridView2[0, NewRow];

                // Returning to add mode here means the next click appends unless another row is
                // double-clicked first.
                Flag2 = "N";
                btnAddTra.Text = "&Add";
                txtBillNo.Focus();
                #region C_Clear Control
                // Only the text boxes are cleared; the three date pickers keep their values for
                // the next bill.
                txtBillNo.Text = "";
                txtBillAmt.Text = "";
                txtEwayBillNo.Text = "";
                #endregion
                // IntRow1 = -1 marks that no row is under edit, so the next duplicate check
                // compares every filled row.
                IntRow1 = -1;
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //----------------- ============ Bill Section start ---- --------- - - -====
        private void btnAddTra_Click(object sender, EventArgs e)
        {
            SetAddItemNew2();
        }

        /// <summary>
        /// Copies the current bill row into the entry boxes, stores its index in IntRow1 and sets
        /// Flag2 to "E", so the next call to SetAddItemNew2 overwrites this row instead of
        /// appending.
        /// </summary>
        public void Fill_Controls_From_GridView2()
        {
            try
            {
                DataGridViewRow rowcurrent = new DataGridViewRow();
                rowcurrent = dataGridView2.CurrentRow;
                IntRow1 = rowcurrent.Index;
                txtBillNo.Text = this.dataGridView2[5, rowcurrent.Index].Value.ToString();
                this.dtpBillDate.Text = this.dataGridView2[6, rowcurrent.Index].Value.ToString();
                txtBillAmt.Text = this.dataGridView2[7, rowcurrent.Index].Value.ToString();
                this.txtEwayBillNo.Text = this.dataGridView2[11, rowcurrent.Index].Value.ToString();
                this.dtpEwayDate.Text = this.dataGridView2[12, rowcurrent.Index].Value.ToString();
                this.dtpEwayvalidaty.Text = this.dataGridView2[13, rowcurrent.Index].Value.ToString();
                Flag2 = "E";
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The button caption becomes "Edit" before the row is loaded; SetAddItemNew2 puts it back
        /// to "&amp;Add" once the row has been saved.
        /// </summary>
        private void dataGridView2_DoubleClick(object sender, EventArgs e)
        {
            btnAddTra.Text = "Edit";
            Fill_Controls_From_GridView2();
        }
        /// <summary>
        /// Suppresses a grid data error only when the cell's value is null and the exception
        /// message matches one of three exact texts; any other message, or a non-null value, keeps
        /// the grid's default error handling. Because matching is on the exact wording, a message
        /// worded differently falls through to the default handling.
        /// </summary>
        private void dataGridView2_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            object s;
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                s = dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (s == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                s = dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (s == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }


            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                s = dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (s == null)
                {
                    e.ThrowException = false;
                }
            }

        }

        /// <summary>
        /// Deletion is refused while a row is being edited, because IntRow1 still points at that
        /// row and removing a row would shift the index SetAddItemNew2 writes back to.
        /// </summary>
        private void dataGridView2_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag2 is "E" the delete is cancelled and the row kept visible.
                if (Flag2 == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    // Cancelling the event keeps the row, and making it visible again keeps it on
                    // screen.
                    e.Row.Visible = true;
                    return;
                }

                //set the index of the selected row
                int rowindex;
                rowindex = this.dataGridView2.CurrentCell.RowIndex;
                string strTruck = "T";

                if (strTruck == "T")
                {
                    // The logged value is the formatted value of whichever cell is current, so it
                    // depends on the column the user had selected, not always the bill number.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView2.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView2(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks for confirmation of a row deletion that the user started in the grid. Yes leaves
        /// e.Cancel as it was, so the grid removes the row and UserDeletedRow then renumbers the
        /// rest; No cancels the event and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView2(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                switch (result)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        break;

                    case System.Windows.Forms.DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;

                }
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes 1-based positions into column 0 for every row except the blank entry row.
        /// With 3 rows plus the blank one the values are 1 to 3.
        /// </summary>
        public void Fill_SequenceNo2()
        {
            try
            {
                long TotalRow;
                TotalRow = dataGridView2.Rows.Count;
                for (int i = 0; i < TotalRow - 1; i++)
                {
                    // Only column 0 is renumbered; column 1 keeps the position that SetAddItemNew2
                    // wrote when the row was last saved.
                    this.dataGridView2[0, i].Value = i + 1;
                }
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView2_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // After a delete the remaining rows are renumbered; deleting the second of three
                // rows numbered 1, 2, 3 leaves 1, 2 in column 0.
                Fill_SequenceNo2();
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //---------- ===============================-- Bill section  END  ---------------------------------


        #endregion

        #region Controls GotFocus & Keypress

        private void txtBillAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key filtering for the bill amount is handed to the shared KeyPressValidation, which
            // takes the box by reference together with the key event.
            KeyPressValidation(ref txtBillAmt, e);
        }
        #endregion

        #region Control Fill


        /// <summary>
        /// Reads one saved order through ObjOrderDL.Read_Challan_OrderLR and copies its fields into
        /// the header controls. An Id of 0 means no order and returns with nothing changed, which
        /// leaves blnGridChanged at whatever the caller set.
        /// </summary>
        public void Fill_Controls_fromOrder(long Id)
        {
            try
            {
                // Returning here skips the assignment to blnGridChanged at the end, so after
                // txtOrderNo_TextChanged_1 it stays false for Id 0.
                if (Id == 0)
                {
                    return;
                }
                this.ObjOrder = this.ObjOrderDL.Read_Challan_OrderLR(Id);

                this.cmbSales.SelectedValue = ObjOrder.SalesAccId__IM_SalesAccId;
                // The ids are parsed from their ToString() text, so a value that is not an integer
                // raises an exception and the remaining fields are not filled.
                this.alstHaste.SelId = int.Parse(ObjOrder.HasteId__IM_HasteId.ToString());
                this.alstHaste.SelText = ObjOrder.HasteName.ToString();
                this.alstconsignor.SelId = int.Parse(ObjOrder.Customer2Id__IM_Cust2Id.ToString());
                this.alstconsignor.SelText = ObjOrder.Customer2Name.ToString();
                this.alstcustomerNew.SelId = int.Parse(ObjOrder.CustomerId__IM_CustId.ToString());
                this.alstcustomerNew.SelText = ObjOrder.CustName.ToString();
                this.dtpDate.Value = ObjOrder.Date__IM_Date;
                // DateTimePicker cannot take DateTime.MinValue, so an unset time is skipped. The
                // test compares the date part with that of DateTime.MinValue.
                if (ObjOrder.Time__IM_Time.Date != DateTime.MinValue.Date)
                {
                    this.dtpTime.Value = ObjOrder.Time__IM_Time;
                }
                // Only the exact value "Cash" maps to "Cash Sale"; any other stored value,
                // including an empty one, shows as "Credit Sale".
                if (ObjOrder.CashCredit__IM_CashCredit == "Cash")
                {
                    this.cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    this.cmbCashCredit.Text = "Credit Sale";
                }
                this.alstHaste.SelId = ObjOrder.HasteId__IM_HasteId;
                this.alstHaste.SelText = ObjOrder.HasteName;
                this.txtRemarks.Text = ObjOrder.Remarks1__IM_Remarks1;
                this.cmbRegisterd.Text = ObjOrder.Remarks3__IM_Remarks3;
                this.chkIsIGST.Checked = ObjOrder.IsExportIGST__IM_IsExportIGST;
                this.txtTruckType.Text = ObjOrder.vehicleType__IM_vehicleType;
                // Several boxes are filled from differently named order fields: capacity from the
                // packing charges, LR type from Note1, PCS/Mtrs from Note2, weight type from
                // Note3, rate from Charges01Amt and txtTotal1 from the bill amount.
                this.txtCapacity.Text = ObjOrder.PackinCharges__IM_PackingCharges.ToString();
                this.cmbLRType.Text = ObjOrder.Note1__IM_Note1;
                this.txtFromStation.Text = ObjOrder.From__IM_From;
                this.txtToStation.Text = ObjOrder.To__IM_To;
                this.txtPcs.Text = ObjOrder.Pcs__IM_Pcs.ToString();
                this.txtMtrs.Text = ObjOrder.Mtrs__IM_Mtrs.ToString();
                this.cmbWeightType.Text = ObjOrder.Note3__IM_Note3;
                this.cmbPCSMtrs.Text = ObjOrder.Note2__IM_Note2;
                this.txtRate.Text = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
                this.txtTotal1.Text = ObjOrder.BillAmt__IM_BillAmt.ToString();
                // Once an amount above zero has been received against the order, the customer list
                // is disabled so its account cannot be changed.
                if (ObjOrder.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }
                // Because the caller sets blnGridChanged to false first, it is true only after a
                // load that reaches this line without an exception.
                blnGridChanged = true;
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On each change of the order number text the grid columns are rebuilt by AddColumns
        /// before the order is loaded; the order loaded is SelectedOrderId, not a value parsed from
        /// the text.
        /// </summary>
        private void txtOrderNo_TextChanged_1(object sender, EventArgs e)
        {
            try
            {
                AddColumns();
                blnGridChanged = false;
                Fill_Controls_fromOrder(SelectedOrderId);
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion
        private void txtCapacity_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key filtering for the capacity box uses the same KeyPressValidation as the bill
            // amount.
            KeyPressValidation(ref txtCapacity, e);
        }
        #region Seller DataGridView1

        /// <summary>
        /// Starts from column 35 of the last row of dataGridView1 (a null or blank value counts as
        /// 0) and adds column 7 of each dataGridView3 row whose column 5, the account name, is
        /// filled, then writes the sum to txtTotal. With 100 in that cell and charges rows of 50
        /// and 25, txtTotal shows 175. Column 35 is read with double.Parse, so non-numeric text
        /// there goes to the catch and txtTotal keeps its old value.
        /// </summary>
        public void Calculation()
        {
            try
            {
                double total, totalvalue;
                double Charges01Amt = 0;
                if (dataGridView1[35, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString().Trim() != "")
                {
                    Charges01Amt = double.Parse(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
                }
                totalvalue = Charges01Amt;
                total = 0;

                for (int i = 0; i < dataGridView3.Rows.Count; i++)
                {
                    // total is reset for every row because the TryParse below is skipped when
                    // column 7 is null or empty, and without the reset the previous row's amount
                    // would be added again.
                    total = 0;
                    if (dataGridView3[5, i].Value != null && dataGridView3[5, i].Value.ToString() != "")
                    {
                        if (dataGridView3[7, i].Value != null)
                        {
                            // An amount TryParse cannot read gives 0, so bad text in a charges row
                            // adds nothing instead of failing.
                            if (dataGridView3[7, i].Value.ToString() != "")
                                double.TryParse(dataGridView3[7, i].Value.ToString(), out total);
                        }
                        totalvalue += total;
                    }
                }

                txtTotal.Text = totalvalue.ToString();
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Other Charges DataGridView3
        private void dataGridView3_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The last edited column and row are kept in the form fields currentcell and
            // currentrow.
            currentcell = e.ColumnIndex;
            currentrow = e.RowIndex;
        }

        private void dataGridView3_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                // Each cell entry first makes the whole grid read-only and then unlocks it only
                // for columns 7 and 8, so the account columns 4 and 5 are filled only through the
                // list in Z_Set_Item.
                dataGridView3.ReadOnly = true;

                if (e.ColumnIndex == 7 || e.ColumnIndex == 8)
                {
                    dataGridView3.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dataGridView3_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Any value change in the charges grid, including the account columns written by
            // Z_Set_Item, recomputes the total.
            Calculation();
        }

        private void dataGridView3_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                int Clmn = dataGridView3.CurrentCell.ColumnIndex;
                int R1 = dataGridView3.CurrentCell.RowIndex;

                // Delete is ignored on column 5 in rows 0 to 5, so those rows keep their accounts.
                // Elsewhere, Delete on column 5 clears both the account id and name, on column 7
                // resets the amount to the formatted zero, and on any other column blanks the
                // cell.
                if (e.KeyCode == Keys.Delete)
                {
                    if (Clmn == 5 && R1 < 6)
                    {
                        return;
                    }
                    if (Clmn == 5)
                    {
                        dataGridView3[4, R1].Value = "";
                        dataGridView3[5, R1].Value = "";
                    }
                    else if (Clmn == 7)
                    {
                        dataGridView3[7, R1].Value = Weldano.clsStringFormat.ConvertString_intFormate("0");
                    }
                    else
                    {
                        dataGridView3[Clmn, R1].Value = "";
                    }
                }
                // Letter, digit and keypad keys leave Flg as "T"; only Return sets it to "F", so
                // only Enter reaches the block that can open the account list.
                string Flg = "T";
                if (e.KeyValue >= 49 && e.KeyValue <= 90) //Alphabets A to Z and 1 to 9
                    Flg = "T";
                else if (e.KeyValue >= 96 && e.KeyValue <= 105)// From 0 to 9 numeric keypad.
                    Flg = "T";
                else if (e.KeyCode == Keys.Return)
                {
                    Flg = "F";
                }
                if (Flg == "F")
                {
                    string C = "";
                    if (e.KeyValue == 13)
                    {
                        // Enter on column 5 opens the account list with an empty starting string,
                        // but in rows 0 to 5 it returns first, leaving the account unchanged and
                        // the current cell where it is.
                        if (Clmn == 5)
                        {
                            if (R1 < 6)
                            {
                                return;

                            }
                            Z_Set_Item(C);
                        }
                    }
                    else
                    {
                        KeysConverter kc = new KeysConverter();
                        C = kc.ConvertToString(e.KeyValue);
                    }
                }
                if (e.KeyCode == Keys.Return)
                {
                    Clmn = dataGridView3.CurrentCell.ColumnIndex;
                    R1 = dataGridView3.CurrentCell.RowIndex;
                    // Suppressing the key press stops the grid's own Enter move to the next row,
                    // so the cell movement below decides where focus goes.
                    e.SuppressKeyPress = true;
                    // From the last column, Enter jumps to column 5 of the next row; R1 + 1 must
                    // be an existing row, otherwise the exception is caught and its message shown.
                    if (Clmn == dataGridView3.Columns.Count - 1)
                    {
                        dataGridView3.CurrentCell = dataGridView3[5, R1 + 1];
                    }
                    else
                    {
                        int Clmn1 = 1;

                        // The loop searches to the right for the next visible column but stops
                        // before the last one; if it reaches the last column it returns without
                        // moving. With 10 columns, going right from column 7 with column 8 visible
                        // moves to 8, and with 8 hidden it returns, even when column 9 is visible.
                        while (Clmn + Clmn1 != dataGridView3.Columns.Count - 1)
                        {
                            if (!dataGridView3.Columns[Clmn + Clmn1].Visible)
                            { }
                            else
                            {
                                break;
                            }
                            Clmn1 = Clmn1 + 1;
                        }
                        if (Clmn + Clmn1 == dataGridView3.Columns.Count - 1)
                        {
                            return;
                        }
                        dataGridView3.CurrentCell = dataGridView3[Clmn + Clmn1, R1];
                    }
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }


        /// <summary>
        /// Like the bill grid's handler, this suppresses an error only for a null cell value with
        /// one of two exact messages, here the wrong-type and combo-box value texts.
        /// </summary>
        private void dataGridView3_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            object s;
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                s = dataGridView3.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (s == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == "datagridview combobox cell value is not valid.")
            {
                s = dataGridView3.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (s == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        private void dataGridView3_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView3_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                int Clmn = dataGridView3.CurrentCell.ColumnIndex;
                // Both handlers are removed before one is added, because the grid reuses its
                // editing control from cell to cell and handlers would otherwise pile up. Column 7
                // takes decimal input through CheckKeydouble, and every other column uses
                // Control_KeyPressAllowd.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeydouble);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.Control_KeyPressAllowd);

                if (Clmn == 7)
                {
                    e.Control.KeyPress +=
                      new KeyPressEventHandler(AmiGridView.CheckKeydouble);
                }
                else
                {
                    e.Control.KeyPress +=
                      new KeyPressEventHandler(AmiGridView.Control_KeyPressAllowd);
                }
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView3_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion

        #region Method Z_List

        /// <summary>
        /// Opens an account list limited to the GrpInDirectExp group and writes the selected
        /// account's id and name into columns 4 and 5 of the current charges row. It does nothing
        /// unless blnShowControl is true and a current cell exists, and a cancelled list
        /// (CancelFlag "T") leaves the row as it was.
        /// </summary>
        public void Z_Set_Item(string InitialString)
        {
            try
            {
                if (blnShowControl == true)
                {
                    if (dataGridView3.CurrentCell == null)
                    {
                        return;
                    }

                    ObbeNix.MyGridList ObjMyList = new ObbeNix.MyGridList(Program.MyCmp2, Program.oGlobal.GrpInDirectExp.ToString(), "", "", "0");

                    ObjMyList.W_Width = 500;
                    ObjMyList.H_Height = 300;

                    ObjMyList.X_Axis = gbWork.Location.X + 200;
                    ObjMyList.Y_Axis = gbWork.Location.Y + 150;

                    ObjMyList.InitialString = InitialString;
                    ObjMyList.ShowDialog();
                    ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
                    if (ObjMyList.CancelFlag != "T")
                    {
                        ObjAccount = ObjMyList.SelItem;

                        // A selected account with a null name clears both columns instead, so the
                        // row no longer counts toward Calculation's total.
                        if (ObjAccount.Name__AM_AccName != null)
                        {
                            dataGridView3[4, dataGridView3.CurrentRow.Index].Value = ObjAccount.Id__AM_AccId.ToString();
                            // Writing column 5 raises CellValueChanged, which reruns Calculation,
                            // so the total is updated right after an account is chosen.
                            dataGridView3[5, dataGridView3.CurrentRow.Index].Value = ObjAccount.Name__AM_AccName.ToString();
                        }
                        else
                        {
                            dataGridView3[4, dataGridView3.CurrentRow.Index].Value = "";
                            dataGridView3[5, dataGridView3.CurrentRow.Index].Value = "";
                        }
                    }
                }
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

/*
 * Event handlers for a purchase return form. Choosing a supplier loads the account's agent,
 * transport and city, then lists that supplier's pending references in DataGridView2 as tickable
 * rows, with the invoice total in column 11 of rows 1 and 2. Ticking a row puts an amount in its
 * column 11. The shared blnGridChanged flag decides whether a value change reruns
 * AmiGridView.RcptPymtGridCalculate and copies the last row's column-11 value into txtRecAmt. The
 * other handlers filter keystrokes, place the lookup popups, copy the main date into the other
 * date pickers, set Program-wide focus flags, and reset global state when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using ABM6_reference;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Reflection; 

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnZENVATECNew : Form
    {
        /// <summary>
        /// Recalculates only while blnGridChanged is true. DataGridView2_CellClick clears the flag
        /// while it writes cells, so those writes do not each start a recalculation.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2 );
                    // The last row of DataGridView2 holds the result read back here. When its
                    // column-11 cell is null, txtRecAmt keeps its old text.
                    if (DataGridView2[(int)CmpItemLinkenum.col11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[(int)CmpItemLinkenum.col11, DataGridView2.Rows.Count - 1].Value.ToString();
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
        /// Sets ReadOnly on the whole grid each time a cell is entered, so the setting always
        /// matches the current cell. Rows 0 to 2 and the last row are locked, and so are columns 0
        /// to 10 and the last column. For example, row 5 column 11 is editable, and row 5 column 10
        /// is not.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = DataGridView2.CurrentCell;
                int totalRow = DataGridView2.Rows.Count;

                int cellcol = cell.ColumnIndex;
                int cellrow = cell.RowIndex;
                if (cellrow == 0 || cellrow == 1 || cellrow == 2 || cellrow == totalRow - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }

                if (cellcol <= 10 || (cellcol == DataGridView2.Columns.Count - 1))
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }

                DataGridView2.ReadOnly = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the selected account id is positive, this copies the account's agent, transport and
        /// city into the form and rebuilds the reference rows. With no positive id, the grid is
        /// left as it is, but rows 1 and 2 still receive the current total.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                string strAccount = alstCustomer.SelText ;
                long  plngAccount = alstCustomer.SelId ;
                if (plngAccount > 0)
                {
                    ABM6_Account.Account objAcc = new ABM6_Account.Account();
                    objAcc = Program.ObjAccountDL.ReadAccountNew(plngAccount);

                    // int.Parse on the id's text throws if the id does not fit in an int. The
                    // catch below then shows and logs the error, and the rest of the method is
                    // skipped.
                    alstAgent.SelId = int.Parse(objAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAcc.AccDetails.AgentName1;

                    alstTransport.SelText = objAcc.AccDetails.TransportName.ToString();
                    alstTransport.SelId = int.Parse(objAcc.AccDetails.TransportId__AD_TransportId.ToString());
                    
                     
                    txtCity.Text = objAcc.AccDetails.City__AD_City;


                    List<referenceM> listreferenceD = new List<referenceM>();
                    referenceM objreferenceDA = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Pending references are read for the selected supplier with "P" and two empty
                    // filters.
                    listreferenceD = objreferenceDA.Read_Pending_references_RCPTPYMT_New_July_18((long)alstCustomer.SelId, "P", "" ,"" );

                    int len = listreferenceD.Count;
                   // Set_DataGridView is called before any rows are inserted. Each reference row
                   // is then added relative to the grid's row count at that moment.
                   Set_DataGridView();
                    for (int i = 0; i < len; i++)
                    {
                        // Each row is inserted just above the current last row, so the last row
                        // stays at the bottom. It is the row DataGridView2_CellValueChanged reads
                        // back. With three references and four existing rows, they land at indexes
                        // 3, 4 and 5, and the former row 3 ends at index 6.
                        int r = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(r, 1);
                        DataGridView2[(int)CmpItemLinkenum.col0, r].Value = "P";

                        // Column 1 is replaced with a check-box cell starting as false.
                        // DataGridView2_CellClick reads and toggles this value. Columns 5 and 7
                        // are left as empty text.
                        DataGridViewCheckBoxCell checkBoxCell = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[r].Cells[(int)CmpItemLinkenum.col1] = checkBoxCell;
                        DataGridView2[(int)CmpItemLinkenum.col1, r].Value = false;
                        DataGridView2[(int)CmpItemLinkenum.col2, r].Value = listreferenceD[i].Id__R_Id;
                        DataGridView2[(int)CmpItemLinkenum.col3, r].Value = listreferenceD[i].Type__R_Type;
                        DataGridView2[(int)CmpItemLinkenum.col4, r].Value = listreferenceD[i].No__R_No;
                        DataGridView2[(int)CmpItemLinkenum.col5, r].Value = "";
                        DataGridView2[(int)CmpItemLinkenum.col6, r].Value = listreferenceD[i].Date__R_Date;
                        DataGridView2[(int)CmpItemLinkenum.col7, r].Value = "";
                        DataGridView2[(int)CmpItemLinkenum.col8, r].Value = listreferenceD[i].Amount__R_Amt;
                        DataGridView2[(int)CmpItemLinkenum.col9, r].Value = listreferenceD[i].TotalAmountRcvd;
                        DataGridView2[(int)CmpItemLinkenum.col10, r].Value = listreferenceD[i].AmountPending;

                        // Pink marks the rows added from pending references.
                        DataGridView2.Rows[r].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }
                double TotalInvoiceAmt = 0;

                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    TotalInvoiceAmt = Convert.ToDouble(txtTotal.Text.ToString());
                }

                if (DataGridView2.Rows.Count > 1)
                {
                    // Rows 1 and 2 of column 11 both start at the invoice total.
                    // DataGridView2_CellClick later reads row 1 as the limit and row 2 as the
                    // amount available to allocate.
                    DataGridView2[(int)CmpItemLinkenum.col11, 1].Value = TotalInvoiceAmt.ToString();
                    DataGridView2[(int)CmpItemLinkenum.col11, 2].Value = TotalInvoiceAmt.ToString();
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
        /// Places the supplier popup at an offset from gbWork's top-left corner and limits the list
        /// to the supplier group.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 125;
                alstCustomer.Y_Axis = gbWork.Location.Y + 87;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides which key filter, if any, the editing control gets for the current dataGridView1
        /// cell.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int totalRow = dataGridView1.Rows.Count;

                int cellcol = cell.ColumnIndex;
                int cellrow = cell.RowIndex;

                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // A filter is added only for column 34, for the last row, or for a row whose
                // column-10 value is not "I". Even then only column 3 or column 34 gets one. Every
                // other cell keeps its editing control with no filter attached.
                if ((cellcol == 34) || (cellrow == totalRow - 1) ||(dataGridView1[(int)CmpItemLinkenum.col10, cellrow].Value.ToString() != "I"))
                {
                    if (cellcol == (int)CmpItemLinkenum.col3)
                    {
                        // A handler is added every time an editing control is shown. The control
                        // can be reused, so earlier handlers are removed above first.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (cellcol == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice );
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
        /// Only a click on the check-box column of a reference row counts, meaning a row after
        /// index 2 that is not the last row. It toggles the tick and sets that row's column-11
        /// amount.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string strCheck = "F"; 
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != (int)e.RowIndex)
                {
                    if ((int)CmpItemLinkenum.col1 == (int)e.ColumnIndex)
                    {

                        // Turning the flag on means the cell writes below trigger
                        // DataGridView2_CellValueChanged, which recalculates the grid.
                        blnGridChanged  = true ;

                        // Four empty or null cells count as 0: the row-1 limit (dblAmt), the row-2
                        // amount to allocate (dblRcdTotal), the clicked row's column-20 value
                        // (dblRow), and the last row's result (dblLastAmt).
                        double dblAmt = 0;
                        double dblRcdTotal = 0;
                        double dblRow = 0;
                        double dblLastAmt = 0;
                        if (DataGridView2[(int)CmpItemLinkenum.col11, 1].Value != null && DataGridView2[(int)CmpItemLinkenum.col11, 1].Value.ToString() != "")
                        {
                            dblAmt = double.Parse(DataGridView2[(int)CmpItemLinkenum.col11, 1].Value.ToString());
                        }
                        if (DataGridView2[(int)CmpItemLinkenum.col11, 2].Value != null && DataGridView2[(int)CmpItemLinkenum.col11, 2].Value.ToString() != "")
                        {
                            dblRcdTotal = double.Parse(DataGridView2[(int)CmpItemLinkenum.col11 , 2].Value.ToString());
                        }

                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            dblRow = double.Parse(DataGridView2[20 , e.RowIndex].Value.ToString());
                        }

                        if (DataGridView2[(int)CmpItemLinkenum.col11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[(int)CmpItemLinkenum.col11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            dblLastAmt = double.Parse(DataGridView2[(int)CmpItemLinkenum.col11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // When the last row's result already exceeds the row-1 limit, this row is
                        // reset to 0 and unticked. The flag is off during those two writes and
                        // then turned back on, and one recalculation is run directly. For example,
                        // a limit of 1000 with a result of 1200 clears the clicked row and stops.
                        if (dblLastAmt > dblAmt)
                        {
                            blnGridChanged = false;
                            DataGridView2[(int)CmpItemLinkenum.col11, (int)e.RowIndex].Value = "0";
                            DataGridView2[(int)CmpItemLinkenum.col1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }


                        // Check-box values can arrive as the strings "0" or "1" or as booleans.
                        // "0" and false both count as unticked, and "1" and true as ticked.
                        if (DataGridView2[(int)CmpItemLinkenum.col1, (int)e.RowIndex].Value.ToString() == "0")
                        { 
                            // With nothing left to allocate, a click on an unticked row leaves it
                            // unticked and exits without changing column 11.
                            if(dblRcdTotal == 0)
                            {
                                return;
                            }
                            else
                            {
                                DataGridView2[(int)CmpItemLinkenum.col1, e.RowIndex].Value = true;
                                strCheck = "T";
                            }
                        }
                       
                        else if ((DataGridView2[(int)CmpItemLinkenum.col1, e.RowIndex].Value.ToString() != "1") && (Convert.ToBoolean(DataGridView2[(int)CmpItemLinkenum.col1, e.RowIndex].Value.ToString()) == false))
                        {
                            if(dblRcdTotal == 0)
                            {
                                return;
                            }
                            else
                            {
                                DataGridView2[(int)CmpItemLinkenum.col1, e.RowIndex].Value = true; 
                                strCheck = "T";
                            }
                        }
                        else
                        {

                            // Clicking a ticked row unticks it, and column 11 is then set to 0
                            // below.
                            if (DataGridView2[(int)CmpItemLinkenum.col1, (int)e.RowIndex].Value.ToString() == "1") 
                            { 
                                DataGridView2[(int)CmpItemLinkenum.col1, (int)e.RowIndex].Value = false;
                                strCheck = "F";
                            } 
                            else if (Convert.ToBoolean(DataGridView2[(int)CmpItemLinkenum.col1,(int) e.RowIndex].Value.ToString()))
                            {
                                DataGridView2[(int)CmpItemLinkenum.col1,(int) e.RowIndex].Value = false;
                                strCheck = "F";
                            }
                        }

                        // A newly ticked row gets the smaller of its column-20 value and the row-2
                        // amount. For example, a row value of 500 with 300 available gives 300,
                        // and a row value of 200 gives 200.
                        if (strCheck == "T")
                        {
                            if (dblRow >= dblRcdTotal)
                            {
                                DataGridView2[(int)CmpItemLinkenum.col11,(int) e.RowIndex].Value = dblRcdTotal.ToString();
                            }
                            else
                            {
                                DataGridView2[(int)CmpItemLinkenum.col11,(int) e.RowIndex].Value = dblRow.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[(int)CmpItemLinkenum.col11,(int) e.RowIndex].Value = 0;
                        }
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
        /// Only the digits 0 to 9 (character codes 48 to 57) and backspace (8) reach the invoice
        /// number box. Every other key is marked handled and dropped.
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
        /// <summary>
        /// Every change to the main date overwrites the challan and LR dates, so those pickers only
        /// keep a different date if set after dtpDate.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            dtpChallanDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
        }
        /// <summary>
        /// KeyPressValidation does the validation. Any exception it throws is shown and logged here
        /// instead of escaping the key event.
        /// </summary>
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the customer, item, supplier and agent ids kept in Program.oGlobal. It also
        /// replaces Program.frmZPurchaseReturnNew with a new instance, so anything reaching the
        /// form through that field afterwards gets an unopened one.
        /// </summary>
        private void frmPurchaseReturnZENVATECNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseReturnNew = new frmPurchaseReturnZENVATECNew();
        }
        /// <summary>
        /// Places the transport popup at an offset from gbWork and sets it to 420 by 350 pixels. It
        /// is limited to the transport group and given the section name "UserAccountList12".
        /// </summary>
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = gbWork.Location.X + 570;
            alstTransport.Y_Axis = gbWork.Location.Y + 250;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";

        }
        /// <summary>
        /// Entering a lookup sets Program.FormTypeFlag, and for the transport and sales lookups
        /// also Program.GrpFocusId, so code elsewhere can tell which lookup has focus.
        /// </summary>
        private void alstTransport_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpTransport;
            Program.FormTypeFlag = "A";
        }
        private void alstCustomer_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "S";
        }
        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }
        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }
        private void cmbsales_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpSales;
            Program.FormTypeFlag = "A";
        }
    }
}

/*
 * Shows a filterable invoice list in dataGridView1 and gates edit, delete and LR number updates on
 * each row's state before handing off to other forms or the invoice data layer. The grid is bound
 * to the shared DataTable dt, and handlers pass the chosen invoice between steps through the
 * shared GvId and intRow members, resetting GvId to 0 after a delete or LR update. When
 * Program.oGlobal.CurrentRowFlag is "T", rows are picked by ticking the first grid column;
 * otherwise the current row is used. Filter controls, the Enter key and the popup pickers all
 * funnel into Fill_InviceGridView to reload the list. Nearly every handler catches its own
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Weldano;
using ObbeNix;
using ABM6_Reports;
using ABM6_Item;
using ABM6_Invoice;

using ABM_6.MDI;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceTORVAVOList : Form
    {
        /// <summary>
        /// Opens the selected invoice in frmInvoiceTORVAVONew for editing, but only after the row
        /// passes checks in this order: exactly one selection, not a LightYellow row, no IM_CommId,
        /// a confirmation if money was received, and not a GST invoice. Any failed check returns
        /// without opening the form.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                int i;

                // In "T" mode the selection comes from the first-column tick boxes, and the helper
                // returns the count and GvId through its ref arguments; zero or more than one tick
                // is refused.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Clears every tick so the user starts the selection again from a clean
                        // grid.
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0; 
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    // In current-row mode the last grid row is treated as not selectable, so
                    // clicking it does nothing.
                    if (dataGridView1.CurrentRow == null) return;

                    if (dataGridView1.Rows.Count-1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Rows whose second cell is painted LightYellow are locked against editing; the
                // colour itself is the marker, compared through its string form.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A positive IM_CommId blocks the edit outright; 0 lets it continue.
                if (System.Convert.ToInt64(dataGridView1["IM_CommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                
                // A true result means an amount has already been received against the bill, so the
                // user must confirm with Yes to go on.
                bool bResult = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);

                if (bResult == true)
                {
                    System.Windows.Forms.DialogResult result = MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                // A true result marks the invoice as a GST invoice, which must be edited from the
                // GST invoice list instead of this form.
                bResult = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (bResult == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The editor receives the id both as ItemId and as GvId, with SaveFlag "Edit" and
                // Flag "N".
                frmInvoiceTORVAVONew tfrmInvoiceTorvavoNew = new frmInvoiceTORVAVONew();
                tfrmInvoiceTorvavoNew.SaveFlag = "Edit";
                tfrmInvoiceTorvavoNew.Flag = "N";
                tfrmInvoiceTorvavoNew.ItemId = System.Convert.ToInt64(GvId.ToString());
                tfrmInvoiceTorvavoNew.GvId = System.Convert.ToInt64(GvId.ToString());

                string sGVRecord = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId.ToString() + " and  InvNo : " + sGVRecord);

                // The editor becomes a sibling MDI child. Show runs its load handling before
                // Fill_ControlsWithData loads the invoice, so the loaded values are not
                // overwritten by that step.
                tfrmInvoiceTorvavoNew.MdiParent = this.MdiParent;
                tfrmInvoiceTorvavoNew.Show();
                tfrmInvoiceTorvavoNew.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Reloads the whole list for the given filter; id 0 asks the data layer for all matching
        /// invoices rather than one. It then rebinds dt and recolours the rows and recomputes
        /// totals.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                Program.ObjInvoiceDL.ReadAll_InvoiceList_211116(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Refreshes a single invoice in place instead of reloading the whole list. It fetches the
        /// row for GvId, swaps it into dt and restores the date-then-number order. The method has
        /// no catch of its own, so its exceptions go to the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable tdt2 = new DataTable();
            // Uses the form's ObjInvoiceFilter member together with the current GvId, so GvId must
            // be set before the call.
            Program.ObjInvoiceDL.ReadAll_InvoiceList_211116(ref tdt2, ObjInvoiceFilter, GvId);

            if (tdt2.Rows.Count > 0)
            {
                // Remove Row
                DataRow[] foundRows;
                // dt must already hold a row with this IM_Id; if the select finds none, foundRows
                // is empty and indexing it throws.
                foundRows = dt.Select("IM_Id='" + GvId + "'");
                int i = dt.Rows.IndexOf(foundRows[0]);
                dt.Rows.RemoveAt(i);

                // Add Row
                dt.ImportRow(tdt2.Rows[0]);
            }

            // Sorting
            System.Data.DataView view = new System.Data.DataView(dt);
            view.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable builds a new table, so dt is replaced by a different object; rebinding below
            // is what makes the grid show it.
            dt = view.ToTable();           

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Deletes the invoice held in GvId, reports the result, clears GvId and reloads the grid.
        /// GvId is logged before it is reset, because the reset loses the id.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId.ToString());

                // The second argument is passed as false; its meaning is defined by the data
                // layer.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                GvId = 0;

                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes one invoice after the same selection and LightYellow checks as editing. It adds
        /// a block on unpaid credit bills, a data-layer delete check, the GST check and a Yes/No
        /// confirmation. GvId is reset to 0 once the prompt is answered.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                int i;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0; 
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    
                    if (dataGridView1.Rows.Count-1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else 
                    {
                        return;
                    }
                }

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                

                // Only bills with a positive IM_BillAmt are tested further. For example, a bill of
                // 500 with Flag "P" and IM_CashCredit "Credit" is refused, while the same bill
                // marked "Cash" may continue.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P") && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record"; 
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }

                // This check takes the id as a string, and a true result means the invoice may not
                // be deleted.
                bool bResult = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());

                if (bResult == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                bResult = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (bResult == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string GvRecord = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                // Only Yes deletes; No is logged, and any other result simply falls through to the
                // reset below.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + GvRecord + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Program.oGlobal.objLog.WriteLog("Deleted Id : " + GvId + " and  InvNo : " + GvRecord);
                        DELETE_Function();
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;

                    default:
                        break;
                }

                // GvId is cleared whatever the answer, so the next action must pick its invoice
                // again.
                GvId = 0; 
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
        /// Builds a comma-separated list of the IM_Id values of all ticked, visible rows and
        /// returns the count through intSelRecs. For example, ticked rows with ids 5 and 9 give
        /// "5,9" and a count of 2. With no ticks it returns "", and on an exception it returns
        /// null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intTotRows = dataGridView1.Rows.Count;
                string strRset = "";
                intSelRecs = 0;

                for (int i = 0; i < intTotRows; i++)
                {
                    // Convert.ToBoolean accepts the 1 and 0 written by the select-all and reset
                    // code; a null cell converts to false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long GVId = 0;
                        // Ticked rows hidden from view are skipped and are not counted.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            GVId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strRset = strRset + GVId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // Removes the trailing comma left by the loop, so "5,9," becomes "5,9".
                    strRset = strRset.Substring(0, strRset.Length - 1);
                }
                else
                {
                    strRset = "";
                }

                return strRset;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        
        /// <summary>
        /// Works like Get_Selected_Invoices, and also sets Result to true when any selected row
        /// fails the paid test. The method only ever sets Result to true, never false, so the
        /// caller must pass it in as false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int intTotRows = dataGridView1.Rows.Count;
                string strRset = "";
                intSelRecs = 0;

                for (int i = 0; i < intTotRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long GVId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // A row trips Result when its Flag is anything other than "C", or when
                            // its AgentName cell is painted YellowGreen. For example, a row with
                            // Flag "C" and no colour leaves Result unchanged.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }

                            GVId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            
                            strRset = strRset + GVId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    strRset = strRset.Substring(0, strRset.Length - 1);
                }
                else
                {
                    strRset = "";
                }

                return strRset;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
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
        
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Refills the user combo with a leading "User" entry carrying id 0, followed by one entry
        /// per loaded user with that user's id.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();

                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }

                // Selects the leading "User" entry by its text, so the combo starts on the id-0
                // entry.
                CmbUser.Text = CmbUser.Items[0].ToString(); 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region WeldanoAccountFilter
        /// <summary>
        /// Configures the account filter popup before it opens. It places the popup at fixed
        /// offsets from gbWork's position, sets its size, company, section name and customer group.
        /// </summary>
        void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 435;
                alstFilter.Y_Axis = gbWork.Location.Y + 93;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString(); 

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any change of the chosen account reloads the list straight away.
        /// </summary>
        void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While chkshowLastyer is ticked, any period change is forced back to "MONTHWISE".
        /// </summary>
        void amPeriod_PeriodChanged()
        {
            if (chkshowLastyer.Checked)
            {
                amPeriod.Period = "MONTHWISE";
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }
        #endregion 

        /// <summary>
        /// Sets the tick column to 1 or 0 on every row except the last one, which edit and delete
        /// also skip.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows, i;

                if (chkSelectAll.Checked == true)
                {
                    intRows = dataGridView1.Rows.Count;
                    for (i = 0; i < intRows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    intRows = dataGridView1.Rows.Count;
                    for (i = 0; i < intRows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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
        /// Opens frmUpdateLRNo for the current row's invoice, then refreshes just that row once the
        /// dialog closes. ShowDialog blocks, so Update_FillGV sees the saved changes.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow CurrentRow = new DataGridViewRow();
                CurrentRow = dataGridView1.CurrentRow;
                // The new row created above is discarded at once. If there is no current row,
                // reading Index throws and the catch reports it.
                intRow = CurrentRow.Index;                 
                
                // Rows with an empty or null IM_Id are ignored, so nothing opens for them.
                if (dataGridView1["IM_Id", intRow].Value != null)
                {
                    if (dataGridView1["IM_Id", intRow].Value.ToString() != "")
                    {
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());  
                        frmUpdateLRNo tfrmUpdate = new frmUpdateLRNo();
                        tfrmUpdate.SaveFlag = "Edit";
                        tfrmUpdate.Flag = "N"; 
                        tfrmUpdate.ItemId = System.Convert.ToInt64(GvId.ToString()); 
                        tfrmUpdate.ShowDialog();

                        Update_FillGV(); 
                        GvId = 0;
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
        /// Turns Enter (character 13) into a Tab so the focus moves on to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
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

        /// <summary>
        /// Every key pressed in the box opens a modal picker filled with the keyword list for group
        /// 12. The chosen text is written back, which fires txtTransport_TextChanged and reloads
        /// the grid, and focus then moves on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strWhereClause = txtTransport.Text.ToString();

                frmList tfofrm = new frmList();
                tfofrm.strKeyCode = "Transport";
                tfofrm.Text = "Transport";
                tfofrm.intKeyNo = 12;

                // Key values 65 to 90 are the letters A to Z; the pressed letter becomes the
                // picker's starting text. For example, pressing R starts the search with "R".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    tfofrm.InputText = e.KeyCode.ToString();
                }

                List<Keyword> LstAnyKeyword = new List<Keyword>();
                LstAnyKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> tmpWeldanoItemList = new List<AmisysItem>();

                for (int i = 0; i < LstAnyKeyword.Count; i++)
                {
                    tmpWeldanoItemList.Add(new AmisysItem(LstAnyKeyword[i].KeyValue__Z_KeyValue, LstAnyKeyword[i].GrpNo__Z_GrpNo));
                }
                
                tfofrm.Myitems = tmpWeldanoItemList;

                tfofrm.X_Axis = gbWork.Location.X + 225;
                tfofrm.Y_Axis = gbWork.Location.Y - 5;
                tfofrm.W_Width = 300;
                tfofrm.H_Height = 350;

                // Tells the picker whether it was opened by Enter rather than by a letter or
                // another key.
                if (e.KeyCode == Keys.Enter) tfofrm.EnterKeyPressed = true;
                else tfofrm.EnterKeyPressed = false;

                tfofrm.ShowDialog();
                // If the picker closes with no selection, SelItem is null, reading Text throws,
                // and the catch shows the message.
                AmisysItem tmpItem = tfofrm.SelItem;
                txtTransport.Text = tmpItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter anywhere that reaches this form handler reloads the list.
        /// </summary>
        private void frmInvoiceTORVAVOList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
                
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Combo changes reload the list only while FilterFlag is "T".
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the list on every change of the city text, including the change written by the
        /// city picker.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the transport picker, but uses keyword group 2, different offsets, and never
        /// sets EnterKeyPressed.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                

                frmList tfofrm = new frmList();
                tfofrm.strKeyCode = "City";
                tfofrm.Text = "City";
                tfofrm.intKeyNo = 2;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    tfofrm.InputText = e.KeyCode.ToString();
                }

                List<Keyword> LstAnyKeyword = new List<Keyword>();
                LstAnyKeyword = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> tmpWeldanoItemList = new List<AmisysItem>();

                for (int i = 0; i < LstAnyKeyword.Count; i++)
                {
                    tmpWeldanoItemList.Add(new AmisysItem(LstAnyKeyword[i].KeyValue__Z_KeyValue, LstAnyKeyword[i].GrpNo__Z_GrpNo));
                }

                tfofrm.Myitems = tmpWeldanoItemList;

                tfofrm.X_Axis = gbWork.Location.X + 710;
                tfofrm.Y_Axis = gbWork.Location.Y - 30;
                tfofrm.W_Width = 300;
                tfofrm.H_Height = 350;
                
                tfofrm.ShowDialog();
                AmisysItem tmpItem = tfofrm.SelItem;
                txtCity.Text = tmpItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Restricts the lower amount bound to digits, one decimal point and Backspace.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtAmountFrom, e); 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtAmountTo, e); 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits (48 to 57) and Backspace (8) at all times, and the point (46) only while
        /// the box has no point yet. For example, typing "." into "12" is accepted, but typing it
        /// into "12.5" is blocked.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8) //8 is Backspace 
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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
        /// Reloads the list on every change of the transport text.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

               
    }
}

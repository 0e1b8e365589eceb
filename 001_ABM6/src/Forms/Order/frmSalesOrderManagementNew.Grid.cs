/*
 * Loads, edits, exports and trims the sales order grid, and every method here works to one layout.
 * Row 0 holds item ids and row 1 item names for the item columns, which run from index 36 up to
 * the last three columns. Customer blocks of five rows start at row 20. Fillgv passes the order's
 * items and customers to Add_Item and Add_Customer, then places saved quantities, invoice numbers
 * and remarks into the matching cells. The delete handlers remove an item column or a five-row
 * block, and the double-click handler loads a cell's item or customer into the pickers for
 * editing. The shared flag blnGridChanged is cleared while the grid changes in bulk and set again
 * afterwards, and Calculation is called after each such change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Invoice.DataLayer;
using System.IO;
using ABM6_Invoice.Defination;
namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderManagementNew : Form
    {
        /// <summary>
        /// Fills the grid for order Id in three passes: items, then customer blocks, then the
        /// per-cell values from the saved transactions.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {

            try
            {
                dataGridView1.Columns["InvNo"].Visible = true;

                DataTable lstAddtem_Dt = new DataTable();
                DataTable lstBinds_Dt = new DataTable();

                // Fills both tables by ref: lstBinds_Dt with the order's items and lstAddtem_Dt
                // with its customer lines.
                ObjOrderInvoiceDL.Read_Transaction_ctr(Id, ref lstAddtem_Dt, ref lstBinds_Dt);

                // Items and customers are added before quantities are placed, because the
                // placement loop reads item ids from row 0 and customer keys from the block rows.
                for (int j = 0; j < lstBinds_Dt.Rows.Count; j++)
                {
                    long ItemId = Convert.ToInt64(lstBinds_Dt.Rows[j]["IT_ItemId"].ToString());
                    string ItemName = lstBinds_Dt.Rows[j]["IT_ItemName"].ToString();
                    Add_Item(ItemId, ItemName);
                }

                for (int i = 0; i < lstAddtem_Dt.Rows.Count; i++)
                {
                    long CustId = Convert.ToInt64(lstAddtem_Dt.Rows[i]["IT_CustId"].ToString());
                    long HasteId = Convert.ToInt64(lstAddtem_Dt.Rows[i]["IT_HasteId"].ToString());
                    string CustName = lstAddtem_Dt.Rows[i]["IT_CustName"].ToString();
                    string HasteName = lstAddtem_Dt.Rows[i]["IT_HasteName"].ToString();
                    string SerialNo = lstAddtem_Dt.Rows[i]["IT_SerialNo"].ToString();                   
                    // Passes the "E" flag for every customer loaded from a saved order.
                    Add_Customer(CustId, HasteId, CustName, HasteName, SerialNo, "E");
                }


                List<OrderDispatchTransaction> lstAddtem = new List<OrderDispatchTransaction>();

                // Each record carries one customer, item, haste and serial number combination with
                // its quantities, invoice number and four remarks.
                lstAddtem = ObjOrderInvoiceDL.Read_TransactionNew(Id, 0);

                #region//fill Item Wise Qty Info
                // Kept false while cells are written in bulk, and set back to true before
                // Calculation runs.
                this.blnGridChanged = false;

                int Line = this.dataGridView1.Columns.Count;
                // i visits only the first row of each customer block (20, 25, 30, ...), and the
                // last three grid rows are never treated as a block start.
                for (int i = 20; i < this.dataGridView1.Rows.Count - 3; i++)
                {

                    // A missing or empty key cell stays 0, so it matches only records whose key is
                    // also 0.
                    int CustId = 0;
                    int ItemId = 0;
                    int HasteId = 0;
                    int SerialNo = 0;
                    if (dataGridView1["CustId", i].Value != null && dataGridView1["CustId", i].Value.ToString() != "")
                    {
                        CustId = int.Parse(dataGridView1["CustId", i].Value.ToString());
                    }

                    if (dataGridView1["HasteId", i].Value != null && dataGridView1["HasteId", i].Value.ToString() != "")
                    {
                        HasteId = int.Parse(dataGridView1["HasteId", i].Value.ToString());
                    }

                    if (dataGridView1["No", i].Value != null && dataGridView1["No", i].Value.ToString() != "")
                    {
                        SerialNo = int.Parse(dataGridView1["No", i].Value.ToString());
                    }
                    // Walks the item columns from 36 up to, but not including, the last three
                    // columns; each column's item id is read from row 0.
                    for (int j = 36; j < Line-3; j++)
                    {
                        ItemId = 0;
                        if (dataGridView1[j, 0].Value != null && dataGridView1[j, 0].Value.ToString() != "")
                        {
                            ItemId = int.Parse(dataGridView1[j, 0].Value.ToString());
                        }
                        // A linear search that stops at the first record matching all four keys,
                        // so the cost grows with blocks × items × records.
                        for (int k = 0; k < lstAddtem.Count ; k++)
                        {
                            if (CustId == lstAddtem[k].CustId__IT_CustId && 
                                ItemId == lstAddtem[k].ItemId__IT_ItemId && 
                                HasteId == lstAddtem[k].HasteId__IT_HasteId &&
                                SerialNo == lstAddtem[k].SerialNo__IT_SerialNo)
                            {
                                   // N0 adds group separators, so these are stripped, e.g. 12345
                                   // becomes "12,345" and then "12345". Each match rewrites the
                                   // block's InvNo cell, so the last matched item column sets it.
                                   string InvN0 = lstAddtem[k].InvNo__IT_InvNo.ToString("N0");
                                   if (InvN0.Contains(","))
                                   {
                                       InvN0 = InvN0.Replace(",","");
                                   }
                                dataGridView1["InvNo", i].Value = InvN0;
                               
                                // A zero quantity leaves the cell as it was instead of writing
                                // "0".
                                if (lstAddtem[k].OrderQty__IT_OrderQty > 0)
                                {
                                    dataGridView1[j, i].Value = lstAddtem[k].OrderQty__IT_OrderQty.ToString("N0");
                                }
                                if (lstAddtem[k].InvQty__IT_InvQty > 0)
                                {
                                    // The block's second row holds the invoiced quantity for the
                                    // same item column.
                                    dataGridView1[j, i + 1].Value = lstAddtem[k].InvQty__IT_InvQty.ToString("N0");
                                }

                                // The mapping is crossed: Remark3 and Remark4 go to the first row,
                                // and Remark2 and Remark1 go to the second row, in that column
                                // order.
                                dataGridView1["Remarks1", i].Value = lstAddtem[k].Remark3__IT_Remark3;
                                dataGridView1["Remarks2", i].Value = lstAddtem[k].Remark4__IT_Remark4;

                                dataGridView1["Remarks1", i + 1].Value = lstAddtem[k].Remark2__IT_Remark2;
                                dataGridView1["Remarks2", i + 1].Value = lstAddtem[k].Remark1__IT_Remark1;

                                break;
                            }

                        }
                    }
                    // Together with the loop's i++, this steps five rows per block. Changing the
                    // block height also needs the same step in RenameHeader and the five removals
                    // in btnDeleteCustomer_Click.
                    i = i + 4;
                }


                this.blnGridChanged = true;
                // Runs after the flag is restored, with every quantity cell already filled.
                Calculation();


                #endregion

            }
            catch (Exception ex)
            {
                // Builds "Err ~ form ~ method() : message Source : source", then shows it and
                // writes it to the exception log; the other handlers here use the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                       System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
                                       ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        
        private void btnExcel_Click(object sender, EventArgs e)
        {
            MultiSelectExcelReport();
        }

        /// <summary>
        /// Writes the visible grid cells as tab-separated text, one line per visible row. Column
        /// headers are not written.
        /// </summary>
        public void MultiSelectExcelReport()
        {
            // With an empty grid nothing happens and no dialog opens.
            if (dataGridView1.Rows.Count > 0)
            {
                try
                {

                    SaveFileDialog sfd = new SaveFileDialog();
                    string fname = "";
                    // Cancelling the dialog returns before any file is created.
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        fname = sfd.FileName;
                    }
                    else
                    {
                        return;
                    }



                    // ".xls" is always appended to the chosen name, e.g. "orders" becomes
                    // "orders.xls" and "orders.xls" becomes "orders.xls.xls".
                    StreamWriter wr = new StreamWriter(fname + ".xls");

                    //write rows out
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        // Hidden rows and columns are skipped, so what is exported depends on the
                        // current visibility, including the InvNo column.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            for (int j = 0; j < dataGridView1.Columns.Count; j++)
                            {
                                if (dataGridView1.Columns[j].Visible == true)
                                {
                                    if (dataGridView1[j, i].Value != null)
                                    {
                                        if (dataGridView1[j, i].Value.ToString() != "")
                                        {
                                            // A default date value is written as blanks, the same
                                            // as an empty or null cell.
                                            if (dataGridView1[j, i].Value.ToString() == "01/01/0001")
                                            {
                                                wr.Write("  " + "\t");
                                            }
                                            else
                                            {
                                                // Line breaks inside a cell become spaces so that
                                                // each grid row stays on one text line. Every value
                                                // gets a trailing space before its tab.
                                                wr.Write(dataGridView1[j, i].Value.ToString().Replace("\r\n", " ") + " " + "\t");
                                            }
                                        }
                                        else
                                        {
                                            wr.Write("  " + "\t");
                                        }
                                    }
                                    else
                                    {
                                        wr.Write("  " + "\t");
                                    }
                                }
                            }
                            //go to next line
                            wr.WriteLine();
                        }
                    }
                    //close file
                    wr.Close();
                    MessageBox.Show("Data Exported Successfully");
                }
                catch (Exception ex)
                {
                    // Errors here are only shown; unlike the other handlers, they are not written
                    // to the exception log.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Only a Yes answer reaches Clear_Controls.
            DialogResult dlg = MessageBox.Show("Are You sure you want to clear ????  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlg == DialogResult.No)
            {
                return;
            }
            Clear_Controls();

        }

        /// <summary>
        /// Puts either the double-clicked item column or the customer block into edit mode by
        /// loading its values into the matching picker.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                int ColIndex = dataGridView1.CurrentCell.ColumnIndex;
                int RowIndex = dataGridView1.CurrentCell.RowIndex;
                // Matches only the item name row (row 1) of an item column, the same test
                // btnDelete_Click uses.
                if (ColIndex >= 36 && (ColIndex < this.dataGridView1.Columns.Count -3) && RowIndex == 1)
                {
                    // With an empty id the picker keeps its previous selection, but edit mode is
                    // still entered below.
                    if (dataGridView1[ColIndex, 0].Value != null && dataGridView1[ColIndex, 0].Value.ToString() != "")
                    {
                        alstItem.SelId = Convert.ToInt32(dataGridView1[ColIndex, 0].Value.ToString());
                        alstItem.SelText = dataGridView1[ColIndex, 1].Value.ToString();
                    }
                    // The form-level ColIndex records which column the next Edit will change.
                    this.ColIndex = ColIndex;
                    this.ItemEditFlag = "E";
                    btnAdd.Text = "Edit";
                    btnDelete.Enabled = false;

                }
                else if (RowIndex >= 20 && (RowIndex <= dataGridView1.Rows.Count - 2) && dataGridView1.Columns[ColIndex].Name == "CustName")
                {
                    // Only rows whose column 0 holds "0" can be edited. A null in column 0 throws
                    // and lands in the catch below.
                    if (dataGridView1[0, RowIndex].Value.ToString() == "0")
                    {
                        if (dataGridView1["CustId", RowIndex].Value != null && dataGridView1["CustId", RowIndex].Value.ToString() != "")
                        {
                            alstcustomerNew.SelId = Convert.ToInt32(dataGridView1["CustId", RowIndex].Value.ToString());
                            alstcustomerNew.SelText = dataGridView1["CustName", RowIndex].Value.ToString();
                        }

                        if (dataGridView1["HasteId", RowIndex].Value != null && dataGridView1["HasteId", RowIndex].Value.ToString() != "")
                        {
                            alstHaste.SelId = Convert.ToInt32(dataGridView1["HasteId", RowIndex].Value.ToString());
                            alstHaste.SelText = dataGridView1["Haste", RowIndex].Value.ToString();
                        }

                        
                        // The form-level rowIndex records which block the next Edit will change.
                        this.rowIndex = RowIndex;
                        this.CustomerEditFlag = "E";
                        btnCustomer.Text = "Edit";
                        btnDeleteCustomer.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " +
                                       System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
                                       ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Deletes the selected item column after confirmation, then recalculates and renumbers the
        /// headers.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                this.blnGridChanged = false;
                if (this.dataGridView1.CurrentCell != null)
                {
                    int ColIndex = this.dataGridView1.CurrentCell.ColumnIndex;
                    int RowIndex = this.dataGridView1.CurrentCell.RowIndex;
                    // The current cell must be in the item name row of an item column.
                    if (ColIndex >= 36 && (ColIndex < this.dataGridView1.Columns.Count - 3) && RowIndex == 1 )
                    {
                        if (dataGridView1[ColIndex, 0].Value != null && dataGridView1[ColIndex, 0].Value.ToString() != "")
                        {
                            int id = int.Parse(dataGridView1[ColIndex, 0].Value.ToString());

                            // Columns whose id is empty or not positive are never removed.
                            if (id > 0)
                            {

                                DialogResult dlg = MessageBox.Show("are You sure want to Delete  Item ???? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dlg == DialogResult.No)
                                {
                                    // The flag is restored before the early return, as it would be
                                    // at the end of the method.
                                    this.blnGridChanged = true;
                                    return;
                                }

                                this.dataGridView1.Columns.Remove(dataGridView1.Columns[ColIndex].Name);
                                Calculation();
                                // Renumbers the remaining columns, e.g. deleting header "2" of
                                // "1","2","3" leaves "1","2".
                                RenameHeader();
                            }
                        }
                    }
                }
                this.blnGridChanged = true;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " +
                                       System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
                                       ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }

        }

        /// <summary>
        /// Deletes the five-row customer block whose first row is current, after confirmation.
        /// </summary>
        private void btnDeleteCustomer_Click(object sender, EventArgs e)
        {
            try
            {
                this.blnGridChanged = false;
                if (this.dataGridView1.CurrentCell != null)
                {
                    int ColIndex = this.dataGridView1.CurrentCell.ColumnIndex;
                    int RowIndex = this.dataGridView1.CurrentCell.RowIndex;
                    if (RowIndex >= 20 && (RowIndex < this.dataGridView1.Rows.Count - 2) && dataGridView1.Columns[ColIndex].Name == "CustName")
                    {
                        // The "0" in column 0 is the same marker the double-click handler
                        // requires.
                        if (dataGridView1[0, RowIndex].Value.ToString() == "0")
                        {

                            DialogResult dlg = MessageBox.Show("are You sure want to Delete Customer ???? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dlg == DialogResult.No)
                            {
                                this.blnGridChanged = true;
                                return;
                            }

                            // Each RemoveAt at the same index shifts the next row up, so these
                            // five calls remove rows RowIndex to RowIndex+4.
                            this.dataGridView1.Rows.RemoveAt(RowIndex);
                            this.dataGridView1.Rows.RemoveAt(RowIndex);
                            this.dataGridView1.Rows.RemoveAt(RowIndex);
                            this.dataGridView1.Rows.RemoveAt(RowIndex);
                            this.dataGridView1.Rows.RemoveAt(RowIndex);
                        }
                    }
                    // Called whenever a cell is current, even when nothing was removed.
                    Calculation();
                }

                this.blnGridChanged = true;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " +
                                       System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
                                       ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }

        }

        /// <summary>
        /// Rewrites the item header texts as 1, 2, 3, ... and the serial numbers in column 1 of
        /// each customer block.
        /// </summary>
        public void RenameHeader()
        {
            try
            {
                int No = 1;
                for (int j = 36; j < dataGridView1.Columns.Count-3; j++)
                {
                    // E.g. item columns at 36, 37 and 38 get the headers "1", "2" and "3".
                    dataGridView1.Columns[j].HeaderText = (No++).ToString();
                }

                int SerialNo = 1;
                // Visits rows 20, 25, 30, ... stepping five rows like Fillgv, and numbers the
                // blocks 1, 2, 3, ... in grid order.
                for (int l = 20; l < dataGridView1.Rows.Count -2; l++)
                {
                    dataGridView1[1, l].Value = SerialNo.ToString();
                    l = l + 4;
                    SerialNo++;

                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " +
                                       System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
                                       ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Copies account defaults for CustId into block row i and writes the derived rate remarks
        /// into the Remarks cells of rows i+2 and i+3. If HasteId is positive, the haste account
        /// can override the transport and the rates.
        /// </summary>
        public void Add_CustomerDetail(int i,long CustId ,long HasteId,string flag)
        {
            try
            {
                DataTable dt = new DataTable();
                DataTable dt_dt = new DataTable();

                // Both accounts are read with the same "I" argument into separate tables.
                Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(CustId, ref dt, "I");
                Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(HasteId, ref dt_dt, "I");

                // With no customer row, nothing is written, and the haste account is ignored as
                // well.
                if (dt.Rows.Count > 0)
                {
                    dataGridView1["AgentId", i].Value = dt.Rows[0]["AD_AgentId1"].ToString();
                    dataGridView1["Agent", i].Value = dt.Rows[0]["SubAgent"].ToString();
                    dataGridView1["AgentComm", i].Value = dt.Rows[0]["AComm"].ToString();
                    dataGridView1["TransportId", i].Value = dt.Rows[0]["AD_TransportId"].ToString();
                    dataGridView1["Transport", i].Value = dt.Rows[0]["TransportName"].ToString();

                    // Falls back to the account's city when no delivery place is set.
                    if (dt.Rows[0]["AD_DeliveryAt"] != null && dt.Rows[0]["AD_DeliveryAt"].ToString() != "")
                    {
                        dataGridView1["DeliveryAt", i].Value = dt.Rows[0]["AD_DeliveryAt"].ToString();
                    }
                    else
                    {
                        dataGridView1["DeliveryAt", i].Value = dt.Rows[0]["AD_City"].ToString();
                    }

                    dataGridView1["GStateCode", i].Value = dt.Rows[0]["AD_GStateCode"].ToString();
                    dataGridView1["CGSTNo", i].Value = dt.Rows[0]["AD_CGSTNo"].ToString();
                    dataGridView1["PrintingAddress", i].Value = dt.Rows[0]["AD_PrintingAddress"].ToString();

                    dataGridView1["Distance", i].Value = dt.Rows[0]["AD_Distance"].ToString();
                    dataGridView1["PymtDays", i].Value = dt.Rows[0]["AD_CreditDays"].ToString();
                    dataGridView1["Discount", i].Value = dt.Rows[0]["AD_Discount"].ToString();

                    string strRateType = "";
                    string strRemark2 = "";
                    string strRemark = "";
                    double dblCIR = 0;
                    

                    // An empty rate type stays "", which falls into the final else branch below.
                    if (dt.Rows[0]["AD_ItemRateType"] != null && dt.Rows[0]["AD_ItemRateType"].ToString() != "")
                    {
                        strRateType = dt.Rows[0]["AD_ItemRateType"].ToString();

                    }
                    if (dt.Rows[0]["AD_CIR"] != null && dt.Rows[0]["AD_CIR"].ToString() != "")
                    {
                        dblCIR = Convert.ToDouble(dt.Rows[0]["AD_CIR"].ToString());
                    }
                    // N0 rounds to whole numbers with group separators, e.g. 1500.4 becomes
                    // "1,500" in a culture that uses commas.
                    dataGridView1["CIR", i].Value = dblCIR.ToString("N0");

                    dataGridView1["ItemRateType", i].Value = strRateType;
                    // E.g. CIR 30 gives: Fixed "30"/"Rate-30", FixedRev "Rate-30"/"30", Per
                    // "30"/"70" (100 - 30), and any other type "30"/"0".
                    if (strRateType == "Fixed")
                    {
                        strRemark = dblCIR.ToString("N0");
                        strRemark2 = "Rate-" + dblCIR.ToString("N0");
                    }
                    else if (strRateType == "FixedRev")
                    {
                        strRemark2 = dblCIR.ToString("N0");
                        strRemark = "Rate-" + dblCIR.ToString("N0");
                    }
                    else if (strRateType == "Per")
                    {
                        strRemark = dblCIR.ToString("N0");
                        strRemark2 = (100 - dblCIR).ToString("N0");
                    }
                    else
                    {
                        strRemark = dblCIR.ToString("N0");
                        strRemark2 = "0";
                    }
                    // The first value goes to the third block row and the second value to the
                    // fourth.
                    dataGridView1["Remarks", i + 2].Value = strRemark;
                    dataGridView1["Remarks", i + 3].Value = strRemark2;


                    // The TCS cells are filled only for flag "N", so with any other flag they keep
                    // their existing values.
                    if (flag == "N")
                    {
                        dataGridView1["TCSFlag", i].Value = dt.Rows[0]["AD_TCSFlag"].ToString();
                        dataGridView1["TCSPer", i].Value = dt.Rows[0]["AD_TCSPer"].ToString();

                        double salesamt = Convert.ToDouble(dt.Rows[0]["salesamt"].ToString());
                    }



                    // The haste account's transport always replaces the customer's when its row
                    // exists.
                    if (HasteId > 0 && dt_dt.Rows.Count > 0)
                    {
                        dataGridView1["TransportId", i].Value = dt_dt.Rows[0]["AD_TransportId"].ToString();
                        dataGridView1["Transport", i].Value = dt_dt.Rows[0]["TransportName"].ToString();
                        if (dt_dt.Rows[0]["AD_CIR"] != null && dt_dt.Rows[0]["AD_CIR"].ToString() != "")
                        {
                            // Rates are overridden only when the haste's CIR is positive.
                            // Otherwise the customer's CIR, rate type and remarks written above
                            // stay in place.
                            if (Convert.ToDouble(dt_dt.Rows[0]["AD_CIR"].ToString()) > 0)
                            {
                                strRateType = "";
                                strRemark2 = "";
                                strRemark = "";
                                dblCIR = 0;


                                if (dt_dt.Rows[0]["AD_ItemRateType"] != null && dt_dt.Rows[0]["AD_ItemRateType"].ToString() != "")
                                {
                                    strRateType = dt_dt.Rows[0]["AD_ItemRateType"].ToString();

                                }
                                if (dt_dt.Rows[0]["AD_CIR"] != null && dt_dt.Rows[0]["AD_CIR"].ToString() != "")
                                {
                                    dblCIR = Convert.ToDouble(dt_dt.Rows[0]["AD_CIR"].ToString());
                                }
                                dataGridView1["CIR", i].Value = dblCIR.ToString("N0");

                                dataGridView1["ItemRateType", i].Value = strRateType;
                                if (strRateType == "Fixed")
                                {
                                    strRemark = dblCIR.ToString("N0");
                                    strRemark2 = "Rate-" + dblCIR.ToString("N0");
                                }
                                else if (strRateType == "FixedRev")
                                {
                                    strRemark2 = dblCIR.ToString("N0");
                                    strRemark = "Rate-" + dblCIR.ToString("N0");
                                }
                                else if (strRateType == "Per")
                                {
                                    strRemark = dblCIR.ToString("N0");
                                    strRemark2 = (100 - dblCIR).ToString("N0");
                                }
                                else
                                {
                                    strRemark = dblCIR.ToString("N0");
                                    strRemark2 = "0";
                                }

                                dataGridView1["Remarks", i + 2].Value = strRemark;
                                dataGridView1["Remarks", i + 3].Value = strRemark2;
                            }
                        }
                    }


                }

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " +
                                       System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
                                       ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }

        }


        /// <summary>
        /// Publishes the chosen customer id globally and clears the haste picker, so no haste from
        /// the previous customer stays selected.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
            alstHaste.SelId = 0;
            alstHaste.SelText = "";

        }

        private void frmSalesOrderManagementNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Resets the global HideAllForm flag to "F" as this form closes.
            Program.oGlobal.HideAllForm = "F";
        }

        private void alstItem_SelIndexChanged()
        {
            // Publishes the chosen item id globally.
            Program.oGlobal.SelectedItemId = alstItem.SelId;
        }

        /// <summary>
        /// Releases the designer components along with the form.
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

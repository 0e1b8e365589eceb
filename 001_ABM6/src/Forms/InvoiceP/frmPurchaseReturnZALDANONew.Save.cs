/*
 * Saves a purchase-return entry from this form and handles the form's supporting input events.
 * btnSave_Click validates the header and then calls Set_DataObject to fill ObjInvoice. It passes
 * ObjInvoice with ObjreferenceMLst to ObjPurchaseDL.Save_PurchaseReturn, taking the "New" or
 * "Edit" path according to SaveFlag, and then reloads the next invoice number and rebuilds the
 * grids. The grid handlers recalculate dataGridView1 through AmiGridView.InvoiceGridCalculate only
 * while blnGridChanged is true, and they copy the last row's totals into txtP and txtTotal.
 * Activated runs its one-time setup under the blnFormActivated guard, and the Transport and
 * DeliveryAt pickers fill frmList from keyword lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM_6.MDI;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using LorraTor;
using ClassLibrary1;
using ABM6_reference;
using Weldano;
using ABM6_Item;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnZALDANONew : Form
    {
        /// <summary>
        /// The checks run in a fixed order, and each failure shows a message, focuses the offending
        /// control and returns before anything is saved. Set_DataObject runs only after the header
        /// and duplicate checks pass. When a new save reports the bill number as taken and the user
        /// accepts, the handler raises the number by one and calls itself again, so every check
        /// runs again against the new number.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {

                // Writes the start of the save to the log together with the current SaveFlag, so
                // the log shows whether this attempt was "New" or "Edit".
                Program.oGlobal.objLog.WriteLog(this.Name + @" ~  "
                   + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   "
                    + "Start.  SaveFlag : " + SaveFlag);
                // A "TaxFree" return is blocked until cmbsales has text, because the message asks
                // the user to set the Purchase Return Account first.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (cmbsales.Text == "")
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Purchase Return Account "
                            , "Warning Message", MessageBoxButtons.OK
                             , MessageBoxIcon.Warning);
                        return;
                    }
                }
                // Id holds the result of Save_PurchaseReturn. It stays 0 when SaveFlag is neither
                // "New" nor "Edit", so the grid reset further down is skipped in that case.
                long Id = 0;
                string strResult = "";
                // The voucher, challan and LR dates each go through Validate_Date_License.
                // strResult is cleared before each call so the warning shows only the text from
                // that call.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strResult))
                {
                    MessageBox.Show(strResult, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                strResult = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strResult))
                {
                    MessageBox.Show(strResult, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                strResult = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strResult))
                {
                    MessageBox.Show(strResult, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
              

                List<ABM6_Invoice.Defination.Invoice> ObjInvoiceLst = new List<ABM6_Invoice.Defination.Invoice>();
                // The invoice number is checked for empty text here, but non-numeric text passes
                // and later fails in Convert.ToInt32 with a FormatException, which the catch block
                // reports.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // CMId is the selected supplier's id and Code is the purchase invoice number. Both
                // feed the second duplicate check below.
                long CMId = alstCustomer.SelId;
                string Code = txtPurchaseInvNo.Text.ToString();
                // ItemId comes from the record id that ObjInvoice holds at this point, and it is
                // passed to IsDuplicate_Record together with the supplier, code and prefix.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                // The first duplicate check uses prefix, suffix, numeric invoice number and GvId.
                // A match stops the save and returns focus to txtInvNo.
                bool bln = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), int.Parse(txtInvNo.Text.ToString()), GvId);
                if (bln == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // The second duplicate check rejects a purchase invoice number that has already
                // been used, judged by supplier, code, prefix and ItemId.
                bln = ObjPurchaseDL.IsDuplicate_Record(CMId, Code, txtPrefix.Text.ToString(), ItemId);
                if (bln == true)
                {
                    MessageBox.Show("PurchaseInvoice Number is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // The item-count and amount checks that follow read ObjInvoice, so they see only
                // the values present after Set_DataObject has run.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // A bill amount of zero or less is refused. For example, a bill of 0 stops here,
                // while a bill of 0.01 continues.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                // The received amount may equal the bill but not exceed it. For example, a bill of
                // 1000 with 1200 received is refused, while 1000 received is accepted.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.",
                        "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A new record goes to the save with an empty WhereCondition. The Edit branch
                // below sets a condition on IM_Id instead.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag=SaveFlag;
                    ObjInvoice.WhereCondition = "";
                    Id = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                    // A return value of 9 is treated as "bill number already exists". The user can
                    // then either go back to the number field or let the code bump the number and
                    // retry.
                    if (Id == 9)
                    {
                        string s1 =    "Bill No "+InvNo.ToString() + "   Already Exists "+ Environment.NewLine  ;
                                s1 =s1 +" Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";

                        DialogResult dr = MessageBox.Show(s1, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dr)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // For example, with InvNo 15 the box becomes "16" and the
                                // recursive call reads 16 back from txtInvNo. If 16 is also taken,
                                // the user is asked about 17. Setting the text also fires
                                // txtInvNo_TextChanged, which refreshes txtInvoiceNo and
                                // txtBaleNo.
                                this.txtInvNo.Text = (InvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // Any other positive id counts as a successful insert: the user is told, the
                    // message is logged and the entry controls are cleared for the next return.
                    if (Id > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // In edit mode the save targets the existing row through WhereCondition. For
                    // example, a record with id 42 gives the condition "IM_Id=42".
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag=SaveFlag;
                    ObjInvoice.WhereCondition="IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();
                    Id = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                    
                    // In edit mode a duplicate bill number is only reported, with no offer to
                    // increment it, because the number belongs to the record being edited.
                    if (Id == 9)
                    {
                        string s1 = "Bill No " +InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(s1);
                        txtInvNo.Focus();
                        return;
                    }
                    // An edit is reported as successful only when the result is greater than 1. On
                    // success the form is cleared and then closed, and a result of 1 or less shows
                    // the "Not Updated" message.
                    if (Id > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
               
                // This runs after both branches whenever they did not return early, including
                // after a failed save. It fetches the next invoice number for the current prefix,
                // and writing it into txtInvNo fires txtInvNo_TextChanged.
                int intA = 0;
                intA = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                this.txtInvNo.Text = intA.ToString();
                // Clearing the flag makes the CurrentCellChanged and CellValueChanged handlers
                // skip recalculation while the grids are cleared and rebuilt below.
                blnGridChanged = false;
                // Both grids lose all rows and columns and are rebuilt by AddColumns only when the
                // save returned a positive id. Otherwise the entered rows remain on screen so the
                // user can try again.
                if (Id > 0)
                {
                    this.dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                }
                long SRId;
                SRId = Id;
                // When DirectFlag is "T" the form closes as soon as the save attempt finishes.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + @" ~  "
                + System.Reflection.MethodBase.GetCurrentMethod().Name
                  + "() ~  End.");
            }
            catch (Exception p)
            {
                // Every handler in this form reports errors the same way: it builds one line from
                // the form name, method name, exception message and source, shows it to the user
                // and writes it to the exception log.
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + p.Message
                 + @" Source : " + p.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
      
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Closing asks for confirmation unless the company INI sets Common/CloseWindowProbing to
        /// something other than "T". "T" is also the default when the key is missing, so the
        /// question is asked unless the key is set otherwise.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult d = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d == DialogResult.No)
                    { return;}
                }
                this.Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        /// <summary>
        /// Empty text is treated as invoice number 0 and non-numeric text throws into the catch
        /// block. The display number in txtInvoiceNo comes from GetInvoiceNumber, and txtBaleNo
        /// simply mirrors the raw number typed in txtInvNo.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Convert.ToInt64(InvNo));
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
 
        /// <summary>
        /// Recalculation runs only while blnGridChanged is true. After InvoiceGridCalculate,
        /// columns 28 and 35 of the last row are copied into txtP and txtTotal, so that row acts as
        /// the totals row. On an empty grid, RCount - 1 is -1 and the indexer throws, which the
        /// catch block reports.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {

                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F");
                    int RCount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RCount - 1].Value.ToString();
                    this.txtTotal.Text = dataGridView1[35, RCount - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
             + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Double-clicking a row changes btnAdd's caption to "Edit" and copies the row back into
        /// the entry controls through Fill_Controls_From_GridView.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {

                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();


            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
             + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
     
        /// <summary>
        /// This repeats the CurrentCellChanged recalculation, so an edit typed into one of the
        /// editable cells updates txtP and txtTotal as soon as its value is committed.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    int RCount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RCount - 1].Value.ToString();
                    this.txtTotal.Text = dataGridView1[35, RCount - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
             + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A row can be deleted only when column 10 holds "I". In that case
        /// Delete_RowFrom_ItemGridView removes it and the current cell's text is logged. For any
        /// other value the deletion is cancelled and the row is kept visible.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + @" ~  "
            + System.Reflection.MethodBase.GetCurrentMethod().Name + @"() ~   "
             + "Start.");
                long Rcount = dataGridView1.Rows.Count;
                string s = "";
                int RowNo = e.Row.Index;
                if (dataGridView1[10, RowNo].Value.ToString() == "I")
                {
                    s = "T";
                }
                if (s == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(@" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }

                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + @" ~  "
          + System.Reflection.MethodBase.GetCurrentMethod().Name + @"() ~   "
           + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
           + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
              + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// After a row is deleted, Fill_SequenceNo renumbers the remaining rows so the sequence
        /// stays without gaps.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
            + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
               + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


      
        /// <summary>
        /// Key filtering for the pieces box is done by KeyPressValidation, which receives the text
        /// box by reference. The rate box below uses the same routine.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
               + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                  + @" Source : " + ex.Source;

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
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
       
        /// <summary>
        /// The transport picker builds its items from keyword list 12, turning each keyword's value
        /// and group number into an AmisysItem. It shows frmList modally beside txtTransport and
        /// copies the chosen item's text into the box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                frmList f2 = new frmList();
                f2.strKeyCode = "Transport";
                f2.intKeyNo = 12;
                List<ABM6_Item.Keyword> myitem = new List<ABM6_Item.Keyword>();
                myitem = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myList = new List<AmisysItem>();
                for (int i = 0; i < myitem.Count; i++)
                {
                    myList.Add(new AmisysItem(myitem[i].KeyValue__Z_KeyValue, myitem[i].GrpNo__Z_GrpNo));
                }
                f2.Myitems = myList;
                f2.X_Axis = txtTransport.Location.X + 20;
                f2.Y_Axis = txtTransport.Location.Y;
                f2.W_Width = 320;
                f2.H_Height = 350;
                f2.ShowDialog();
                AmisysItem sel1 = f2.SelItem;
                txtTransport.Text = sel1.Text;
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This works the same as the transport picker but reads keyword list 11 and writes the
        /// choice into txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                frmList f2 = new frmList();
                f2.strKeyCode = "DeliveryAt";
                f2.intKeyNo = 11;
                List<ABM6_Item.Keyword> myitem = new List<ABM6_Item.Keyword>();
                myitem = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myList = new List<AmisysItem>();
                for (int i = 0; i < myitem.Count; i++)
                {
                    myList.Add(new AmisysItem(myitem[i].KeyValue__Z_KeyValue, myitem[i].GrpNo__Z_GrpNo));
                }
                f2.Myitems = myList;
                f2.X_Axis = txtDeliveryAt.Location.X + 20;
                f2.Y_Axis = txtDeliveryAt.Location.Y;
                f2.W_Width = 320;
                f2.H_Height = 350;
                f2.ShowDialog();
                AmisysItem sel1 = f2.SelItem;
                txtDeliveryAt.Text = sel1.Text;
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The text is selected on entry so the first keystroke replaces the old value instead of
        /// adding to it. The rate and LR number boxes do the same.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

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
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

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
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The Enter key is turned into Tab, so pressing Enter moves focus to the next control as a
        /// Tab press would.
        /// </summary>
        private void frmPurchaseReturnZALDANONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The supplier list gets the same Enter-to-Tab handling, so Enter leaves the list after a
        /// supplier has been chosen.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The item list is placed relative to gbWork and filtered to the Value of the group
        /// selected in cmbGroup. If no group is selected, SelectedItem is null and reading Value
        /// throws into the catch block. The search mode comes from Common/ItemFilter in the company
        /// INI, which defaults to "false".
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                this.alstItem.X_Axis = gbWork.Location.X + 130;
                this.alstItem.Y_Axis = gbWork.Location.Y + 290;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                this.alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The ReadOnly state of the whole grid is reset on each cell entry, so permission follows
        /// the current cell. Only columns 3 and 34 can be edited, and never in the last (totals)
        /// row or in rows marked "I" in column 10. For example, in a five-row grid, row 4 stays
        /// read-only even in column 3.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {


                DataGridViewCell cc = dataGridView1.CurrentCell;
                int rc = dataGridView1.Rows.Count;

                int ci = cc.ColumnIndex;
                int ri = cc.RowIndex;

                if (ci != 3 && ci!=34)
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }
                else if (ri == rc - 1)
                {
                    dataGridView1.ReadOnly = true;
                    return;

                }
                else if (dataGridView1[10, ri].Value.ToString() == "I")
                {
                    dataGridView1.ReadOnly = true;
                    return;

                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the box opens the transport picker. A letter key, for example T, is
        /// passed in as the initial search text "T", and Enter sets EnterKeyPressed. After the
        /// picker closes a Tab is sent, and if nothing was chosen the text typed before the picker
        /// opened is restored from TR.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string TR = txtTransport.Text.ToString();
                frmList f2 = new frmList();
                f2.strKeyCode = "Transport";
                f2.Text = "Transport";
                f2.intKeyNo = 12;
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    f2.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> myitem = new List<ABM6_Item.Keyword>();
                myitem = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myList = new List<AmisysItem>();
                for (int i = 0; i < myitem.Count; i++)
                {
                    myList.Add(new AmisysItem(myitem[i].KeyValue__Z_KeyValue, myitem[i].GrpNo__Z_GrpNo));
                }
                f2.Myitems = myList;
                f2.X_Axis = gbWork.Location.X + 650;
                f2.Y_Axis = gbWork.Location.Y + 92;
                f2.W_Width = txtTransport.Width;
                f2.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    f2.EnterKeyPressed = true;
                else
                    f2.EnterKeyPressed = false;
                f2.ShowDialog();
                AmisysItem sel1 = f2.SelItem;
                txtTransport.Text = sel1.Text;

                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = TR.ToString();

                }
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When PurchaseInvoiceNew/ItemRateFlag is "T", choosing an item loads it and copies its
        /// first purchase rate into txtRate, but only when that rate is non-zero, and it stores the
        /// item's unit name in UnitType. With any other flag value, pieces and meter quantity are
        /// reset to "0" instead.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    string rateflag = "ItemRateFlag";
                    rateflag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "F");
                    if (rateflag == "T")
                    {
                        ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                        ObjItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        if (!(ObjItem.PurchaseRate1__IM_PRate1 == 0))
                        {
                            txtRate.Text = ObjItem.PurchaseRate1__IM_PRate1.ToString();
                        }
                        UnitType = ObjItem.UnitName;


                    }
                    else
                    {
                        this.txtPcs.Text = "0";
                        this.txtMeterQty.Text = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
              + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
                 + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The theme, the user-rights status and the Esc key mapping to btnCancel are applied on
        /// every activation, before the one-time guard below.
        /// </summary>
        private void frmPurchaseReturnZALDANONew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + @" ~  "
                     + System.Reflection.MethodBase.GetCurrentMethod().Name + @"() ~   "
                     + "Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // Activated fires every time the form regains focus. The setup below runs on the
                // first activation only, so switching back to this form keeps the unsaved entry.
                if (blnFormActivated)
                {
                    return;
                }
                blnFormActivated = true;
                // The first activation builds the grid columns and clears the controls. Focus then
                // depends on the mode: a new entry starts on the supplier list, while other modes
                // with PurchaseInvoiceNew/custmoreFlag set to "T" lock the supplier and start on
                // txtLrNo.
                AddColumns();
                Clear_Controls();
                
                string custFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    if (custFlag == "T")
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


                // txtTotal and txtP are enabled and editable and styled in maroon bold 10-point
                // Calibri. Only txtTotal is right-aligned.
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
                Program.oGlobal.objLog.WriteLog(this.Name + @" ~  "
                    + System.Reflection.MethodBase.GetCurrentMethod().Name + @"() ~   "
                    + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = @"Err ~ " + this.Name + @" ~  "
            + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message
               + @" Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

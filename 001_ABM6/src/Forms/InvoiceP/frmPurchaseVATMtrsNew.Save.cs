/*
 * Runs the save flow and the field, grid and picker event handlers of a purchase invoice entry
 * form. A save checks three dates, the required fields and two duplicate rules, then copies the
 * form into ObjInvoice through Set_DataObject and hands it to ObjPurchaseDL.Save as an insert or
 * an update, chosen by SaveFlag. After a save, the next invoice number is fetched and the grid is
 * rebuilt. The grid handlers recalculate totals only while blnGridChanged is set, and they copy
 * two values from the last grid row into txtP and txtTotal. The Transport and DeliveryAt pickers
 * fill a frmList dialog from keyword lists 12 and 11, and the form's one-time setup runs on its
 * first activation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Account;
using ABM6_Invoice;
using ClassLibrary1;
using ABM6_Item;

using System.Reflection;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseVATMtrsNew : Form
    {

        /// <summary>
        /// Each check below shows a warning, moves focus to the field at fault and returns before
        /// anything is written, so the order of the checks decides which field the user is sent to
        /// first. Everything sits in one try block, so an exception anywhere (a non-numeric invoice
        /// number, a failing data call) is shown and logged by the catch at the end instead of
        /// leaving the handler.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Holds the result of ObjPurchaseDL.Save. It stays 0 if neither the New nor the Edit
            // branch runs, and it is read again after both branches to decide whether the grid is
            // rebuilt.
            long IMId;
            try
            {
                // SaveFlag is written into the start entry, so the log shows which mode each save
                // attempt ran in.
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                IMId = 0;
                string strMessage = "";


                //Validate Date
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strMessage))
                {
                    // On rejection, Validate_Date_License fills strMessage through ref, and that
                    // text is what the user sees.
                    System.Windows.Forms.MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                //Verify Challan Date
                strMessage = "";
                // strMessage is emptied before each date check so one date's message cannot carry
                // over to the next. The voucher date, challan date and LR date are checked in that
                // order.
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strMessage))
                {
                    System.Windows.Forms.MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                strMessage = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strMessage))
                {

                    System.Windows.Forms.MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice> lstVoucher;
                lstVoucher = new List<ABM6_Invoice.Defination.Invoice>();

                //Validation
                if (txtInvNo.Text == "")
                {
                    // Only a completely empty box is rejected here. Text that is not a number
                    // passes and fails later in Convert.ToInt32, where the catch block reports it.
                    System.Windows.Forms.MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // An empty SelText means no supplier is picked. The matching SelId is read below
                // as the account id for the duplicate check.
                if (alstCustomer.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }


                if (txtPurchaseInvNo.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // AccId and PInvNo feed the supplier-level duplicate check. ItemId is taken from
                // ObjInvoice's IM_Id as it stands before Set_DataObject runs.
                Int64 AccId = alstCustomer.SelId;
                string PInvNo = txtPurchaseInvNo.Text.ToString();
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                // Convert.ToInt32 throws on non-numeric or out-of-range text, which sends control
                // to the catch block.
                int Invno = Convert.ToInt32(txtInvNo.Text.ToString());

                // First duplicate rule: the prefix, suffix and number together, plus GvId. A true
                // result stops the save and puts focus back on the invoice number.
                bool flag = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), Invno, GvId);
                if (flag)
                {
                    System.Windows.Forms.MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // Second duplicate rule: the same supplier account, the same supplier invoice
                // number and the same prefix, with the current IM_Id also passed. Focus goes to
                // the supplier's invoice number box.
                bool flag1 = ObjPurchaseDL.IsDuplicate_Record(AccId, PInvNo, txtPrefix.Text.ToString(), ItemId);
                if (flag1)
                {
                    System.Windows.Forms.MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // Set_DataObject must run before the next three checks, because the item count,
                // bill amount and received amount are all read from ObjInvoice rather than from
                // the controls.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // Zero and negative bill amounts are both rejected.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {

                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                // For example, a bill of 1000 with 1200 received is refused, while 1000 received
                // against 1000 passes.
                if (this.ObjInvoice.BillAmt__IM_BillAmt < this.ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // "New" inserts and "Edit" updates. Any other value, such as "View", skips both
                // branches but still runs the invoice-number refresh and the closing steps below.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";//Add
                    // An empty WhereCondition goes with an insert. The Edit branch instead sets it
                    // to the row key.
                    ObjInvoice.WhereCondition = "";

                    IMId = ObjPurchaseDL.Save((BaseInvoice)ObjInvoice);
                    // A result of 9 is handled apart from success. Both answers of the Yes/No box
                    // return, so a 9 never reaches the success test below.
                    if (IMId == 9)
                    {
                        string Smsg = "Bill No " + Convert.ToString(Invno) + "   Already Exists " + Environment.NewLine;
                        Smsg = Smsg + " Do you want to incerement bill no from " + Convert.ToString(Invno) + " to " + Convert.ToString(Invno + 1) + " ???";
                        switch (System.Windows.Forms.MessageBox.Show(Smsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // Yes writes Invno + 1 into txtInvNo, which fires
                                // txtInvNo_TextChanged to refresh the invoice and bale numbers.
                                // The whole handler then runs again, with every check. For
                                // example, 41 becomes 42, and if 42 also comes back as 9 the same
                                // question is asked about 43.
                                string invno = Convert.ToString((Invno + 1));
                                txtInvNo.Text = invno;
                                btnSave_Click(sender, e);
                                return;

                        }

                    }
                    // Any other positive result counts as saved and the form is cleared for the
                    // next entry. A result of zero or below reports failure and keeps the entries,
                    // so the user can try again.
                    if (IMId > 0)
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
                    // SaveFlag and WhereCondition are set on ObjInvoice before Set_DataObject is
                    // called again and the object is passed to Save.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    // The key is concatenated from the invoice id. For example, id 57 gives
                    // "IM_Id=57".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();
                    IMId = ObjPurchaseDL.Save((BaseInvoice)ObjInvoice);
                    // In Edit mode a 9 only shows the message. No new number is offered and
                    // nothing else runs.
                    if (IMId == 9)
                    {
                        string Smsg = "Bill No " + Convert.ToString(Invno) + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(Smsg);
                        txtInvNo.Focus();
                        return;
                    }
                    // An update counts as done only for a result above 1. The form is then cleared
                    // and closed; a result of 1, 0 or below shows the not-updated message instead.
                    if (IMId > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }


                // This runs after either branch, including the not-saved paths. It fetches the
                // next number for the current prefix and writes it to txtInvNo, which fires
                // txtInvNo_TextChanged. Clearing blnGridChanged stops the grid handlers from
                // recalculating until it is set again.
                int invno1 = 0;
                invno1 = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = invno1.ToString();
                blnGridChanged = false;


                // The grid is rebuilt only when Save returned a positive id. The columns are
                // removed as well as the rows, so AddColumns must follow to restore the layout
                // before any item is added.
                if (IMId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }


                // With DirectFlag "T" the form closes after the save attempt. Otherwise focus
                // returns to the supplier list, ready for the next entry.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception Ex)
            {
                // The message includes the exception text and its Source, and it is both shown and
                // written to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// The CloseWindowProbing key in the Common section of the company INI decides whether
        /// closing needs confirmation. It defaults to "T" when the key is missing, so the question
        /// is asked unless the key is set to another value. Answering No returns with the form
        /// still open.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    var dialogResult = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }

                }
                Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This fires on every keystroke and also whenever btnSave_Click writes a number into the
        /// box. Empty text maps to 0 and is passed on, while non-numeric text throws and is
        /// reported. The bale number copies the raw text, not the parsed value.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                int v = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    v = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber((long)v);
                txtBaleNo.Text = txtInvNo.Text;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This recalculates only while blnGridChanged is set. After InvoiceGridCalculate runs,
        /// columns 28 and 35 of the last row are copied into txtP and txtTotal. With zero rows the
        /// index is -1, and the resulting exception is caught and shown.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {

                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    var rows = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, rows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rows - 1].Value.ToString();

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The add button is relabeled "Edit" before Fill_Controls_From_GridView loads the clicked
        /// row into the input fields.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {

                btnAdd.Text = "Edit";

                Fill_Controls_From_GridView();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This repeats the recalculation in dataGridView1_CurrentCellChanged, so both a changed
        /// cell value and moving to another cell refresh txtP and txtTotal from the last row.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    var rows = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, rows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rows - 1].Value.ToString();

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Cancelling the event keeps the row in the grid, and setting Visible re-shows it. While
        /// Flag is "E", no row can be deleted, so a row loaded for editing cannot be removed under
        /// the user.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long Rows = dataGridView1.Rows.Count;
                string Show = "";
                // Only rows whose column 10 holds "I" may be deleted. For such a row,
                // Delete_RowFrom_ItemGridView runs before the grid removes it. Any other row is
                // kept by cancelling the event.
                int currentlocation = e.Row.Index;

                if (dataGridView1[10, currentlocation].Value.ToString() == "I")
                {
                    Show = "T";
                }
                if (Show == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The logged name comes from the grid's current cell as it stands after
                    // Delete_RowFrom_ItemGridView has run.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This runs only after the deleting handler lets a removal go through. Fill_SequenceNo
        /// then renumbers the remaining rows so no gap is left.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyPressValidation gets the box by ref together with the key event, so it can
                // look at the current text and reject the key through e.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Rate keys pass through the same KeyPressValidation filter as the pieces box.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Each keyword from list 12 becomes an AmisysItem of its KeyValue and GrpNo. The dialog
        /// opens 20 pixels right of txtTransport in a 320 by 350 box, and once ShowDialog returns,
        /// the chosen item's text is copied into the box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem Item;
                ABM_6.MDI.frmList ImList = new ABM_6.MDI.frmList();
                ImList.strKeyCode = "Transport";
                ImList.intKeyNo = 12;
                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myItems = new List<AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    myItems.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));
                }
                ImList.Myitems = myItems;
                ImList.X_Axis = (txtTransport.Location.X) + 20;
                ImList.Y_Axis = txtTransport.Location.Y;
                ImList.W_Width = 320;
                ImList.H_Height = 350;
                ImList.ShowDialog();
                Item = ImList.SelItem;
                txtTransport.Text = Item.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This follows btnTransport_Click but uses keyword list 11 and anchors the dialog to
        /// txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem Item;
                ABM_6.MDI.frmList ImList = new ABM_6.MDI.frmList();
                ImList.strKeyCode = "DeliveryAt";
                ImList.intKeyNo = 11;
                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myItems = new List<AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    myItems.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));
                }
                ImList.Myitems = myItems;
                ImList.X_Axis = (txtDeliveryAt.Location.X) + 20;
                ImList.Y_Axis = txtDeliveryAt.Location.Y;
                ImList.W_Width = 320;
                ImList.H_Height = 350;
                ImList.ShowDialog();
                Item = ImList.SelItem;
                txtDeliveryAt.Text = Item.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all the text on entry lets the next keystrokes replace the old value
                // instead of adding to it. The rate, LR number and cut boxes do the same.
                txtPcs.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseVATMtrsNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter is turned into Tab so that Enter moves focus to the next control.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    // The supplier list gets the same Enter-to-Tab move on its own key presses.
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The item list is placed relative to gbWork and filtered by the group chosen in cmbGroup.
        /// With no group chosen, the cast gives null and reading Value throws, which the catch
        /// reports. SearchFlag comes from the ItemFilter key in the INI and defaults to "false".
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                this.alstItem.X_Axis = this.gbWork.Location.X + 180;
                this.alstItem.Y_Axis = this.gbWork.Location.Y + 290;
                this.alstItem.GrpNo = ((AmisysItem)this.cmbGroup.SelectedItem).Value.ToString();
                this.alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell;
                //tracking current cell
                currentCell = this.dataGridView1.CurrentCell;
                int Row = dataGridView1.Rows.Count;
                int coloum = currentCell.ColumnIndex;
                int rowindex = currentCell.RowIndex;

                // The whole grid's ReadOnly flag is switched on each cell entry, not just the one
                // cell. Editing is allowed only in columns 3 and 34, on any row except the last,
                // and only where column 10 is not "I". For example, entering column 3 of a middle
                // charge row unlocks the grid, while column 5 on any row locks it.
                if ((coloum != 3 && coloum != 34) || (rowindex == Row - 1) || dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    //Item Row
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    //Charge Row
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key opens the picker. A letter A to Z is passed as InputText to start the search,
        /// and Enter sets EnterKeyPressed. The text held before the dialog is kept in v and put
        /// back if the picker leaves the box empty, after Tab has been sent to move focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                string v = this.txtTransport.Text.ToString();
                AmisysItem Item;
                ABM_6.MDI.frmList ImList = new ABM_6.MDI.frmList();
                ImList.strKeyCode = "Transport";
                ImList.intKeyNo = 12;
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    ImList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myItems = new List<AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    myItems.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));
                }
                ImList.Myitems = myItems;
                ImList.X_Axis = (gbWork.Location.X) + 650;
                ImList.Y_Axis = (gbWork.Location.Y) + 15;
                ImList.W_Width = 320;
                ImList.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    ImList.EnterKeyPressed = true;
                else
                    ImList.EnterKeyPressed = false;
                ImList.ShowDialog();
                Item = ImList.SelItem;
                txtTransport.Text = Item.Text;
                SendKeys.Send("{TAB}");
                if (this.txtTransport.Text.Length == 0)
                {
                    this.txtTransport.Text = v.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// This acts only when an item is selected. With ItemRateFlag "T" in the PurchaseInvoiceNew
        /// section, the item is read and its first purchase rate is filled in, but a rate of zero
        /// keeps whatever the user typed; UnitType is taken from the item either way. With any
        /// other flag value, pieces and cut are reset to "0" and the rate is left as it is.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    string RateFlag = "ItemRateFlag";
                    RateFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "F");
                    if (RateFlag == "T")
                    {
                        ABM6_Item.Item oItem = new ABM6_Item.Item();
                        oItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        if (oItem.PurchaseRate1__IM_PRate1 != 0)
                        {
                            txtRate.Text = oItem.PurchaseRate1__IM_PRate1.ToString();
                        }
                        UnitType = oItem.UnitName;
                    }
                    else
                    {
                        txtPcs.Text = "0";
                        txtCut.Text = "0";
                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The flag is set before the setup steps run, so if one of them throws, later activations
        /// still return early and do not try the setup again.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// Rebuilds the grid and clears the fields on the first activation only, so entries are
        /// kept when the form regains focus.
        /// </summary>
        private void frmPurchaseVATMtrsNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // The start entry is written on every activation, before the guard. Only the first
                // activation goes on to log its end entry.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnFirstActivationDone) return;
                blnFirstActivationDone = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;

                this.AddColumns();
                Clear_Controls();
                // The custmoreFlag key, default "F", applies only outside New mode. There, "T"
                // disables the supplier list and puts focus on the LR number instead.
                string CLF = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                if (this.SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    if (CLF == "T")
                    {
                        alstCustomer.Enabled = false; ;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstCustomer.Enabled = true;
                        alstCustomer.Focus();
                    }
                }
                // The two total boxes are set editable and styled here, on the first activation,
                // overriding the theme applied above.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // The print preview check box is filled last, after the theme, user rights,
                // columns and cleared fields are all in place.
                Fill_PrintPreview_CheckBox();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCut_Enter(object sender, EventArgs e)
        {
            try
            {
                txtCut.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
    }
}

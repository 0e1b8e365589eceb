/*
 * Saves a purchase invoice entered on this form and handles the form's grid, lookup and keyboard
 * events. The save handler checks three dates, the invoice number, the supplier and the purchase
 * invoice number, then runs two duplicate checks through ObjPurchaseDL. It then copies the
 * controls into ObjInvoice with Set_DataObject and saves either a new record or an update, chosen
 * by SaveFlag. The grid handlers recalculate totals through AmiGridView.InvoiceGridCalculate only
 * while blnGridChanged is true, and the value in grid column 10 decides whether a row may be
 * edited or deleted. The transport and delivery lookups fill a frmList popup from keyword lists 12
 * and 11 and copy the picked text back into the text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ABM_6.Forms;
using Weldano;
using ClassLibrary1;
using System.Reflection;
using System.Diagnostics;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseZALDANONew : Form
    {
        /// <summary>
        /// Each validation failure shows a message, moves focus to the control at fault and
        /// returns, so later checks and the save never run. After a New or Edit save, the next
        /// invoice number is fetched for the current prefix, and the grid is rebuilt only when the
        /// save returned a positive value.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The start entry records SaveFlag, because that flag decides which branch below does
            // the saving.
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

            try
            {
                // Holds the value returned by ObjPurchaseDL.Save; if SaveFlag is neither "New" nor
                // "Edit" no save runs, it stays 0, and the grid is not rebuilt further down.
                long lngRtn = 0;
                string strmsg = "";
                // The same license-date check runs on the invoice, challan and LR date pickers in
                // turn; on failure it has written the text to show into strmsg through the ref
                // parameter.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value,ref strmsg))
                {
                    MessageBox.Show(strmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus(); return;
                }
                // Cleared before each check so the next call starts from an empty message instead
                // of text left by the previous one.
                strmsg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value,ref strmsg))
                {
                    MessageBox.Show(strmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus(); return;
                }
                strmsg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strmsg))
                {
                    MessageBox.Show(strmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus(); return;
                }
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                // Only an empty box is caught here; text that is not a number passes this check
                // and fails later at the Convert.ToInt32 call.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus(); return;
                }
                // An empty SelText means no supplier has been picked in the alstCustomer list.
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
                // The supplier id and the purchase invoice text feed the second duplicate check
                // below.
                long lngId = alstCustomer.SelId;
                string strInvNo = txtPurchaseInvNo.Text.ToString();
                // Read from ObjInvoice before Set_DataObject runs, so it is the id of the invoice
                // as currently loaded, which the second duplicate check receives.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                // Convert.ToInt32 throws a FormatException on non-numeric text such as "12A"; the
                // catch at the end of this method shows and logs it.
                int Invno = Convert.ToInt32(txtInvNo.Text.ToString());
                //Dublicate Invoice Num Check
                
                bool _IsDuevicate = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), Invno,GvId);
                // A match on prefix, suffix and number, together with GvId, stops the save before
                // any data is copied into ObjInvoice.
                if (_IsDuevicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                //dublicate item and supname and invno
                bool IsDublicate = ObjPurchaseDL.IsDuplicate_Record(lngId, strInvNo, txtPrefix.Text.ToString(), ItemId);
                // This check works from the supplier id, the purchase invoice text, the prefix and
                // ItemId, which is separate from the bill-number check above.
                if (IsDublicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // Copies the form values into ObjInvoice; it must run before the item-count and
                // amount checks, because those read ObjInvoice and not the controls.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }
                // A bill amount of 0 or less, for example 0.00 with items that carry no amount, is
                // rejected.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                // Example: a bill of 1000 with 1200 received is rejected, while 1000 received
                // against 1000 is allowed because only a strictly larger payment fails.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine +
                                      " Payment Amount is greter then Bill Amount.", "Message",
                                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // New saves with an empty WhereCondition, while Edit sets it to the record id, so
                // the data layer receives the mode both through SaveFlag and through the
                // condition.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    lngRtn = ObjPurchaseDL.Save(ObjInvoice);
                    // The form treats a return of 9 as "bill number already exists" and offers to
                    // move on to the next number.
                    if (lngRtn == 9)
                    {
                        string strMsg = "Bill No " + Invno + "   Already Exists " + Environment.NewLine;
                        strMsg += " Do you want to incerement bill no from " + Invno + " to " + (Invno + 1) + " ???";
                        const MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                        const MessageBoxIcon icon = MessageBoxIcon.Question;

                        switch (MessageBox.Show(strMsg, "Question", buttons, icon))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // Yes writes Invno + 1 into the box, for example 45 becomes 46,
                                // and calls this handler again, so every check and the duplicate
                                // tests repeat for the new number. Setting the text also fires
                                // txtInvNo_TextChanged, which refreshes txtInvoiceNo and
                                // txtBaleNo. The return stops this outer call from going on to the
                                // code below.
                                txtInvNo.Text = (Invno + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // A return of 9 never reaches this line, because both dialog answers return
                    // above; any other positive value counts as saved.
                    if (lngRtn > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Resets the form for the next entry only after a successful save, so a
                        // failed save keeps what the user typed.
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
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // Example: an invoice with id 57 produces the condition "IM_Id=57", which the
                    // data layer receives together with SaveFlag "Edit".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    Set_DataObject();
                    lngRtn = ObjPurchaseDL.Save(ObjInvoice);

                    // In Edit mode a duplicate bill number is only reported; there is no offer to
                    // increase the number as in New mode.
                    if (lngRtn == 9)
                    {
                        string strMsg = "Bill No " + Invno + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMsg);
                        txtInvNo.Focus();
                        return;
                    }
                    else if (lngRtn > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // A successful update closes the form after clearing it.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // GetInvoice No :
                int InvNo = 0;
                // Runs after both branches, including when the save returned 0, so txtInvNo always
                // ends up with the number GetInvNo gives for the current prefix; the text change
                // then fires txtInvNo_TextChanged.
                InvNo = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = InvNo.ToString();
                // Turning the flag off stops the grid's change handlers from recalculating totals
                // while the rows and columns are cleared and rebuilt.
                blnGridChanged = false;
                if (lngRtn > 0)
                {

                    // Rows and columns are both cleared, so AddColumns has to run next to give the
                    // grid its column layout back.
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                long lnRtn2 = lngRtn;
                // A "T" value closes the form once the save has been attempted.
                if (DirectFlag == "T")
                {
                    Close();
                }
                // Focus returns to the supplier list so the next invoice can be started from
                // there.
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
                // Every handler in this form catches errors the same way: the message and source
                // are shown in a box and written to the exception log, and no error reaches the
                // caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Btn Cancel Click
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The CloseWindowProbing key in the company INI file defaults to "T" when missing,
                // so the confirmation question is asked unless the key is set to something else.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }
                }
                
                Close();
                if(SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Invoice No Tex Box
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int _InvNo = 0;
                // An empty box sends 0 to GetInvoiceNumber; non-numeric text makes Convert.ToInt32
                // throw, and the catch reports it.
                if (txtInvNo.Text.Length > 0)
                {
                    _InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                // txtInvoiceNo shows the number as returned by the data layer, while txtBaleNo
                // copies the raw text typed in txtInvNo.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(_InvNo);
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculation happens only while blnGridChanged is true; the save handler sets
                // it to false after saving.
                if (blnGridChanged == true)
                {
                    // After InvoiceGridCalculate runs with "F", the totals are read from columns
                    // 28 and 35 of the last row. With no rows the index a - 1 is -1, the indexer
                    // throws, and the catch reports it.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int a = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, a - 1].Value.ToString();

                    txtTotal.Text = dataGridView1[35, a - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The Add button caption changes to "Edit" before Fill_Controls_From_GridView
                // copies the clicked row into the entry controls.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //CellValue is Changed then auto Calculate the All Total Amount :
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int a = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, a - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, a - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //User Deleting For Deleting Item By grd :

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                #region Write Code in Event
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E", a row is loaded for editing; setting e.Cancel keeps the row
                // in the grid, and it is made visible again.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;

                    return;
                }


                long _intCount = dataGridView1.Rows.Count;
                string _EditFlag = "";
                int _rowIndex = e.Row.Index;
                // Only rows whose column 10 holds "I" go on to Delete_RowFrom_ItemGridView; every
                // other row is kept by cancelling the event.
                if (dataGridView1[10, _rowIndex].Value.ToString() == "I")
                {
                    _EditFlag = "T";
                }


                if (_EditFlag == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The log line takes the formatted value of the grid's current cell after the
                    // delete routine has run.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;

                    return;
                }
                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Runs after the grid has removed the row, so Fill_SequenceNo works on the rows
                // that remain.
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //Pcs key  Press
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by ref together with the key event, so KeyPressValidation
                // can act on both.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Rate Key press
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Transport btn Click
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {

                // The popup gets its key code and list number, is filled with items and placed on
                // screen, then shown modally; its SelItem is read only after it closes.
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();

                objfrmList.strKeyCode = "Transport";
                objfrmList.intKeyNo = 12;

                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                // Keyword list 12 is converted into AmisysItem pairs of KeyValue and GrpNo, which
                // is the form frmList takes for Myitems.
                lstItem = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> lstAItem = new List<Weldano.AmisysItem>();
                for (int k = 0; k < lstItem.Count; k++)
                {
                    lstAItem.Add(new AmisysItem(lstItem[k].KeyValue__Z_KeyValue, lstItem[k].GrpNo__Z_GrpNo));
                }

                objfrmList.Myitems = lstAItem;
                // The popup opens 20 pixels to the right of the transport box, level with its top
                // edge.
                objfrmList.X_Axis = this.txtTransport.Location.X + 20;
                objfrmList.Y_Axis = this.txtTransport.Location.Y;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;
                objfrmList.ShowDialog();
                Weldano.AmisysItem aaa = objfrmList.SelItem;
                txtTransport.Text = aaa.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Delivery btn Click
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {

                // Works like the transport button but uses keyword list 11 and places the popup
                // beside txtDeliveryAt.
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();

                objfrmList.strKeyCode = "DeliveryAt";
                objfrmList.intKeyNo = 11;

                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                lstItem = Program.ObjKeywordDL.FillList(11);

                List<Weldano.AmisysItem> lstAItem = new List<Weldano.AmisysItem>();
                for (int k = 0; k < lstItem.Count; k++)
                {
                    lstAItem.Add(new AmisysItem(lstItem[k].KeyValue__Z_KeyValue, lstItem[k].GrpNo__Z_GrpNo));
                }

                objfrmList.Myitems = lstAItem;
                objfrmList.X_Axis = this.txtDeliveryAt.Location.X + 20;
                objfrmList.Y_Axis = this.txtDeliveryAt.Location.Y;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;
                objfrmList.ShowDialog();
                Weldano.AmisysItem aaa = objfrmList.SelItem;
                txtDeliveryAt.Text = aaa.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all the text on entry means the first key typed replaces the old value; the
        /// rate, LR number and meter quantity boxes do the same.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseZALDANONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key character 13 is Enter, and sending Tab makes Enter move focus to the next
                // control.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the supplier list is turned into Tab in the same way, so the user moves
                // on to the next control after choosing a supplier.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_ShowList()
        {
            try
            {

                // The item list is placed at fixed offsets from the gbWork group box and filtered
                // by the Value of the group picked in cmbGroup; with nothing selected the cast
                // gives null, reading Value throws, and the catch reports it.
                alstItem.X_Axis = gbWork.Location.X + 180;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;

                // The ItemFilter key defaults to "false" when it is missing from the company INI
                // file.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                // Only columns 3 and 34 can be edited, and only on rows other than the last whose
                // column 10 is not "I". Example: with 5 rows, rows 0 to 3 qualify and row 4 stays
                // read-only. Rows marked "I" are the ones that may be deleted, but they cannot be
                // edited here.
                DataGridViewCell crntCell = dataGridView1.CurrentCell;
                int intGrdCount = dataGridView1.Rows.Count;
                int _ColIndex = crntCell.ColumnIndex;
                int _RowIndex = crntCell.RowIndex;
                if (_ColIndex == 3 || (_ColIndex == 34))
                {
                    if (_RowIndex != (intGrdCount - 1) && dataGridView1[10, _RowIndex].Value.ToString() != "I")
                    {
                        // ReadOnly is set on the whole grid, and it is set again each time a cell
                        // is entered, so the cell just entered decides it.
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
                    }
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is kept so it can be put back if the popup returns an empty
                // selection.
                string strTransport = txtTransport.Text.ToString();
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "Transport";
                objfrmList.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z; KeyCode.ToString() gives the
                // letter, for example Keys.T becomes "T", which is passed as the popup's starting
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90) objfrmList.InputText = e.KeyCode.ToString();

                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                lstItem = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> lstAItem = new List<Weldano.AmisysItem>();
                for (int k = 0; k < lstItem.Count; k++)
                {
                    lstAItem.Add(new AmisysItem(lstItem[k].KeyValue__Z_KeyValue, lstItem[k].GrpNo__Z_GrpNo));
                }

                objfrmList.Myitems = lstAItem;
                // This popup is placed from the gbWork group box, not from the text box as in
                // btnTransport_Click.
                objfrmList.X_Axis = this.gbWork.Location.X + 650;
                objfrmList.Y_Axis = this.gbWork.Location.Y + 15;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;
                // The popup is told whether Return opened it; any other key, including a letter,
                // opens it with EnterKeyPressed false.
                if (e.KeyCode == Keys.Return) objfrmList.EnterKeyPressed = true;
                else objfrmList.EnterKeyPressed = false;
                objfrmList.ShowDialog();
                Weldano.AmisysItem aaa = objfrmList.SelItem;
                txtTransport.Text = aaa.Text;
                // Tab moves focus on after the choice; the check below then restores the earlier
                // text if the popup gave back nothing.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strTransport.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // A SelId above 0 means an item has been chosen; otherwise nothing changes.
                if (alstItem.SelId > 0)
                {
                    string _ItemRateFlag = "ItemRateFlag";
                    // The starting value of _ItemRateFlag is overwritten here; when the key is
                    // missing from the company INI file the default is "F".
                    _ItemRateFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "F");

                    if (_ItemRateFlag == "T")
                    {
                        ABM6_Item.Item objItem = new ABM6_Item.Item();
                        objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        // The rate box is filled only when the item has a non-zero purchase rate,
                        // so a rate the user typed stays when the stored rate is 0.
                        if (objItem.PurchaseRate1__IM_PRate1 != 0)
                        {
                            txtRate.Text = objItem.PurchaseRate1__IM_PRate1.ToString();
                        }
                        UnitType = objItem.UnitName;
                    }
                    else
                    {
                        // With the flag off, no item record is read; the pieces and meter quantity
                        // boxes are reset to "0" instead.
                        txtPcs.Text = "0";
                        txtMeterQty.Text = "0";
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

        /// <summary>
        /// Sets the theme, rights and Cancel button on every activation; the grid columns are built
        /// and the controls cleared on the first activation only.
        /// </summary>
        private void frmPurchaseZALDANONew_Activated(object sender, EventArgs e)
        {
            try
            {
               
                #region Write Code in Event
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                // The setup below runs on the first activation only, so switching back to this
                // window keeps the unsaved entry.
                if (blnFormActivated)
                {
                    return;
                }
                blnFormActivated = true;
                AddColumns();
                Clear_Controls();

                // The custmoreFlag key defaults to "F" when missing. In any mode other than "New",
                // "T" locks the supplier list and puts focus on the LR number.
                string _CutmomerEditFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");

                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }  
                else 
                {
                    if (_CutmomerEditFlag == "T")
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
                // The total boxes are forced editable with maroon bold text.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);

                txtTotal.TextAlign = HorizontalAlignment.Right;

                // Fill_PrintPreview_CheckBox runs last, after the controls have been cleared and
                // the total boxes styled.
                Fill_PrintPreview_CheckBox();

            #endregion
           Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

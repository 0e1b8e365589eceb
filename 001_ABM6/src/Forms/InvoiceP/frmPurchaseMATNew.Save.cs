/*
 * Saves a material purchase invoice and drives the entry form around it. btnSave_Click checks the
 * dates, the numbers and the supplier, and rejects duplicates through ObjPurchaseDL.
 * Set_DataObject then loads ObjInvoice from the form, and Save_MAT writes it in "New" or "Edit"
 * mode according to SaveFlag. The grid handlers recalculate through
 * AmiGridView.InvoiceGridCalculate only while blnGridChanged is true, and copy two cells of the
 * last grid row into txtP and txtTotal. The lookup buttons and the transport key handler fill
 * frmList from keyword list 11 or 12 and copy the chosen text back, and Activated runs a one-time
 * set-up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using MySql.Data.MySqlClient;

using LorraTor;
using ABM6_Account;
using ABM6_Invoice;
using IxveRix;
using ABM6_Item;
using Weldano;

using MicrosoftExcel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMATNew : Form
    {
        /// <summary>
        /// Runs its checks in a fixed order; the first one that fails shows a message, focuses the
        /// control concerned and returns before anything is written. A clash reported by Save_MAT
        /// can make this handler call itself again with the next invoice number, and any exception
        /// ends in the catch block below.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

            // i keeps the Save_MAT result and, after both save branches, decides whether the grid
            // is rebuilt; it stays 0 when SaveFlag is neither "New" nor "Edit".
            long i;
            string strErrorMsg = "";

            try
            {
                i = 0;

                // Each of the three dates is checked the same way; strErrorMsg is reset before the
                // second and third calls so an earlier message is not carried into a later one.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strErrorMsg))
                {
                    MessageBox.Show(strErrorMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                strErrorMsg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strErrorMsg))
                {
                    MessageBox.Show(strErrorMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                strErrorMsg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strErrorMsg))
                {
                    MessageBox.Show(strErrorMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                // Only a completely empty text is rejected here; a number that is not an integer
                // gets past this check and makes Convert.ToInt32 below throw, which the catch
                // block reports.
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

                string pv1;
                int invno;
                bool retvalue;
                bool retvalue1;
                // id is the selected supplier's SelId and NoteNo is the supplier's own invoice
                // number; both feed the second duplicate check.
                long id = alstCustomer.SelId;
                string NoteNo = txtPurchaseInvNo.Text.ToString();
                invno = Convert.ToInt32(txtInvNo.Text.ToString());
                // The first check uses the form's own numbering (prefix, suffix and integer
                // number) and the second uses the supplier with its invoice number and the prefix;
                // GvId is passed to both, and either hit stops the save.
                retvalue = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), invno, GvId);
                if (retvalue == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                retvalue1 = ObjPurchaseDL.IsDuplicate_Record(id, NoteNo, txtPrefix.Text.ToString(), GvId);
                if (retvalue1 == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Must run before the item-count and amount checks, because those read ObjInvoice
                // and not the form controls.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }


                // Blocks a bill amount of zero or less, then blocks a received amount above the
                // bill amount; an equal received amount is allowed, e.g. bill 500 with 500
                // received passes.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // In "New" mode the WhereCondition is emptied, so only the "Edit" branch targets
                // an existing row.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    i = ObjPurchaseDL.Save_MAT(ObjInvoice);
                    // A result of exactly 9 is treated as a bill-number clash. Answering Yes sets
                    // the number one higher and reruns this whole handler, with every check
                    // including the duplicate ones; e.g. 105 becomes 106, and each further clash
                    // and Yes adds one more. The return after the nested call stops this outer
                    // call from running the tail a second time.
                    if (i == 9)
                    {
                        pv1 = "Bill No " + invno + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + invno + " to " + (invno + 1) + " ???";
                        DialogResult dir = MessageBox.Show(pv1, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dir)
                        {
                            case DialogResult.No:
                                {
                                    txtInvNo.Focus();
                                    return;
                                }
                            case DialogResult.Yes:
                                {
                                    txtInvNo.Text = (invno + 1).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                                }
                        }
                    }

                    // Any positive result other than 9 counts as saved, and Clear_Controls resets
                    // the form for the next entry; zero or a negative value only reports and logs
                    // the failure.
                    if (i > 0)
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
                    // ItemId takes the invoice id already loaded into ObjInvoice, and
                    // WhereCondition points the update at that IM_Id row; Set_DataObject runs
                    // again after SaveFlag and WhereCondition are set.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();

                    i = ObjPurchaseDL.Save_MAT(ObjInvoice);
                    // Unlike "New" mode, a clash while editing offers no renumbering and only
                    // returns focus to the number box.
                    if (i == 9)
                    {
                        pv1 = "Bill No " + invno + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(pv1);
                        txtInvNo.Focus();
                        return;
                    }
                    // An edit counts as done only for a result greater than 1, while "New" mode
                    // accepts any value greater than 0; a result of 1 here is reported as not
                    // updated. On success the form closes.
                    if (i > 1)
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


                // Reached after either branch whenever it did not return early: the next number
                // for the current prefix is shown, and blnGridChanged is cleared so the grid
                // handlers do not recalculate while the grid is emptied.
                int InvNo = 0;
                InvNo = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                txtInvNo.Text = InvNo.ToString();
                blnGridChanged = false;

                // The grid, columns included, is torn down and rebuilt only after a positive
                // result; after a failed save the entered rows stay in place.
                if (i > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();  

                    AddColumns();
                }


                // With DirectFlag "T" the form closes after the save attempt, whatever its
                // outcome.
                if (DirectFlag == "T")
                {
                    Close();
                }
                alstCustomer.Focus();

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception Err)
            {
                // Every exception raised in the handler, including a bad number conversion or an
                // error from the data layer, ends here with a message box and an entry in the
                // exception log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
            }
            catch (Exception Err)
            {

                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The closing prompt appears only when the Common/CloseWindowProbing INI key reads
                // "T", which is also the default when the key is missing. Only a No answer keeps
                // the form open.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Purchase ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dr)
                    {
                        case DialogResult.No:
                            {
                                return;
                            }
                        default:
                            {
                                break;
                            }
                    }

                }


                Close();

                if ((SaveFlag == "Edit") || (SaveFlag == "View"))
                {
                    Close();
                }

            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the formatted invoice number and the bale number in step with each change to
        /// txtInvNo.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvNo = 0;
                // An empty box maps to 0 before GetInvoiceNumber is called; text that is not an
                // integer throws, and the catch block shows it on that keystroke.
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
                // The bale number copies the raw text, not the formatted number from
                // GetInvoiceNumber.
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Same body as CellValueChanged: nothing happens until blnGridChanged is set, and then the
        /// grid is recalculated with flag "F".
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int RwCount = dataGridView1.Rows.Count;
                    // Columns 28 and 35 of the last row go to txtP and txtTotal. With no rows the
                    // index is -1 and the indexer throws into the catch block.
                    txtP.Text = dataGridView1[28, RwCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RwCount - 1].Value.ToString();
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The button caption is switched to "Edit" before the row is loaded into the entry
        /// controls, so the next Add press works on that row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs for every cell change, so with blnGridChanged set each edit recalculates the grid
        /// and refreshes txtP and txtTotal from columns 28 and 35 of the last row.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int RwCount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RwCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RwCount - 1].Value.ToString();
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E" no row may be removed; cancelling the event and keeping the
                // row visible leaves the grid unchanged.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                string flg = "";
                int dgrow_index = e.Row.Index;

                // Only rows whose column 10 holds "I" can be deleted; any other value cancels the
                // deletion below.
                if (dataGridView1[10, dgrow_index].Value.ToString() == "I")
                {
                    flg = "T";
                }

                if (flg == "T")
                {
                    // The same event arguments are handed on, so Delete_RowFrom_ItemGridView sees
                    // the row that is being removed.
                    Delete_RowFrom_ItemGridView(sender, e);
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
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Runs after the row has gone, so the sequence numbers are rebuilt over the
                // remaining rows.
                Fill_SequenceNo();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both quantity and rate boxes pass through the same KeyPressValidation, with the
                // box given by reference.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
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
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // The lookup list is filled from keyword group 12, each entry built from the
                // keyword's value and group number; the dialog appears 20 pixels right of
                // txtTransport and blocks until closed, then its SelItem text replaces the box
                // text.
                Weldano.AmisysItem nitem;
                ABM_6.MDI.frmList New = new ABM_6.MDI.frmList();
                New.strKeyCode = "Transport";
                New.intKeyNo = 12;
                List<ABM6_Item.Keyword> klist = new List<ABM6_Item.Keyword>();
                klist = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> gitems = new List<AmisysItem>();
                for (int i = 0; i < klist.Count; i++)
                {
                    gitems.Add(new AmisysItem(klist[i].KeyValue__Z_KeyValue, klist[i].GrpNo__Z_GrpNo));
                }
                New.Myitems = gitems;
                New.X_Axis = txtTransport.Location.X + 20;
                New.Y_Axis = txtTransport.Location.Y;
                New.W_Width = 320;
                New.H_Height = 350;
                New.ShowDialog();
                nitem = New.SelItem;
                txtTransport.Text = nitem.Text;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same pattern as the transport button but with keyword group 11, placed beside
        /// txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem nitem;
                ABM_6.MDI.frmList New = new ABM_6.MDI.frmList();
                New.strKeyCode = "DeliveryAt";
                New.intKeyNo = 11;
                List<ABM6_Item.Keyword> klist = new List<ABM6_Item.Keyword>();
                klist = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> gitems = new List<AmisysItem>();
                for (int i = 0; i < klist.Count; i++)
                {
                    gitems.Add(new AmisysItem(klist[i].KeyValue__Z_KeyValue, klist[i].GrpNo__Z_GrpNo));
                }
                New.Myitems = gitems;
                New.X_Axis = txtDeliveryAt.Location.X + 20;
                New.Y_Axis = txtDeliveryAt.Location.Y;
                New.W_Width = 320;
                New.H_Height = 350;
                New.ShowDialog();
                nitem = New.SelItem;
                txtDeliveryAt.Text = nitem.Text;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all on entry lets the next keystroke replace the old value instead of
                // adding to it; the rate, LR number and meter-quantity boxes do the same.
                txtPcs.SelectAll();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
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
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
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
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseMATNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Turns Enter into Tab so the user moves to the next control with Enter.
                if (e.KeyChar == (char)(Keys.Enter))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The supplier list gets the same Enter-to-Tab handling as the form.
                if (e.KeyChar == (char)(Keys.Enter))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_ShowList()
        {
            try
            {
                // Places the item list at a fixed offset from gbWork (180 across, 290 down).
                alstItem.X_Axis = gbWork.Location.X + 180;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                // Needs cmbGroup to hold a selected AmisysItem; its Value becomes the group the
                // item list is limited to.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag is the raw text of the Common/ItemFilter INI key, "false" when the
                // key is missing.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only column 34 of a row that is not the last and whose column 10 is not "I" can
                // be edited. For example, column 34 of the second of five rows with column 10 "X"
                // is editable, and the last row is always read-only.
                DataGridViewCell cl = dataGridView1.CurrentCell;
                int rw = dataGridView1.Rows.Count;
                int ColNo = cl.ColumnIndex;
                int rowIndex = cl.RowIndex;
                // This is the reverse of the deletion rule: rows marked "I" can be deleted but not
                // edited here.
                if (ColNo == 34 && rowIndex != rw - 1 && dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }

            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The previous text is saved so it can be put back when the dialog returns an
                // empty choice.
                string prv_values = txtTransport.Text.ToString();

                Weldano.AmisysItem selitem;
                ABM_6.MDI.frmList objfrmlist = new ABM_6.MDI.frmList();
                objfrmlist.strKeyCode = "Transport";
                objfrmlist.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z; the letter is passed to the list as
                // its starting text, e.g. pressing T sets InputText to "T". Any other key still
                // opens the list, with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmlist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> klist = new List<ABM6_Item.Keyword>();
                klist = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> gitems = new List<AmisysItem>();
                for (int i = 0; i < klist.Count; i++)
                {
                    gitems.Add(new AmisysItem(klist[i].KeyValue__Z_KeyValue, klist[i].GrpNo__Z_GrpNo));
                }
                objfrmlist.Myitems = gitems;
                objfrmlist.X_Axis = gbWork.Location.X + 650;
                objfrmlist.Y_Axis = gbWork.Location.Y + 15;
                objfrmlist.W_Width = 320;
                objfrmlist.H_Height = 350;
                // Tells the list whether Enter opened it; the dialog's handling of that flag is
                // its own.
                if (e.KeyCode == Keys.Return) objfrmlist.EnterKeyPressed = true; else objfrmlist.EnterKeyPressed = false;
                objfrmlist.ShowDialog();
                selitem = objfrmlist.SelItem;
                txtTransport.Text = selitem.Text;
                // The Tab moves focus on, and the restore below puts back the old text if nothing
                // was chosen.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = prv_values.ToString();
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // Only a real selection (SelId above 0) is handled.
                if (alstItem.SelId > 0)
                {
                    string strFlag = "ItemRateFlag";
                    // With the PurchaseInvoiceNew/ItemRateFlag INI key set to "T", the item's
                    // purchase rate and unit are taken from the item record; any other value,
                    // including the default "F", only resets pieces and meter quantity to "0".
                    strFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "F");
                    if (strFlag == "T")
                    {
                        ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                        ObjItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        // A zero purchase rate leaves whatever rate is already typed; e.g. an item
                        // with PRate1 0 keeps a rate of 12.5 already entered.
                        if (ObjItem.PurchaseRate1__IM_PRate1 != 0)
                        {
                            txtRate.Text = ObjItem.PurchaseRate1__IM_PRate1.ToString();
                        }
                        UnitType = ObjItem.UnitName;

                    }
                    else
                    {
                        txtPcs.Text = "0";
                        txtMeterQty.Text = "0";
                    }
                }

            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    
        /// <summary>
        /// Set before the rest of the set-up runs, so if the set-up throws part way, later
        /// activations still skip it.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// Activated fires each time the form regains focus; the set-up runs only on the first
        /// activation, so entries and chosen accounts are kept on a return to the form.
        /// </summary>
        private void frmPurchaseMATNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnFirstActivationDone) return;
                blnFirstActivationDone = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;
                // The grid columns are built before Clear_Controls and the combo fills run.
                AddColumns();
                Clear_Controls();
                fill_comboSales();
                // Outside "New" mode, the PurchaseInvoiceNew/custmoreFlag INI key set to "T" locks
                // the supplier and starts at txtLrNo; otherwise the supplier stays editable and
                // takes focus. "New" mode always starts on the supplier.
                string strFlg=ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag","F");
                if (SaveFlag == "New") { alstCustomer.Focus(); }
                else {
                    if (strFlg=="T")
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
                // txtTotal and txtP are editable, but the grid handlers overwrite them whenever a
                // recalculation runs.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Fill_PrintPreview_CheckBox();

                // Clearing first leaves exactly "Rate" and "Qty" in cmbComm, with "Rate" shown by
                // default.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();


                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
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
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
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
    }
}

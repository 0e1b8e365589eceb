/*
 * Saves a new purchase bill or updates an existing one, and handles the grid, key and picker
 * events around that save. btnSave_Click validates the three dates and the required fields, then
 * checks for a duplicate bill number and a duplicate supplier invoice number. It then fills
 * ObjInvoice through Set_DataObject and passes it to ObjPurchaseDL.Save_BELLEVIO, with the
 * SaveFlag field choosing between the "New" and "Edit" branches. Calculate_Index derives rate,
 * tax, net and discount cells for one grid row. The grid change handlers run it and
 * InvoiceGridCalculate only while blnGridChanged is true, then copy two totals from the last row
 * into text boxes. Row deletion, keyword pickers, Enter-as-Tab handling and a close confirmation
 * read from the company INI complete the form's input flow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;
using ABM6_Reports.Defination;
using ObbeNix;
using ABM6_Item;


namespace ABM_6.Forms.InvoiceP
{
    using Invoice = ABM6_Invoice.Defination.Invoice;
    public partial class frmPurchaseBELLEVIONew : Form
    {
        /// <summary>
        /// Each failed check shows a warning, moves focus to the control at fault and returns
        /// before anything is written, so the order of the checks decides which problem the user
        /// sees first.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The start entry records SaveFlag, so the log shows which branch this click took.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.  SaveFlag : " + this.SaveFlag);
                long FrmId = 0;

                // Validate_Date_License returns false and fills strDate with the text to show when
                // a date is refused; strDate is cleared before each call so one message never
                // carries into the next check.
                string strDate = "";
                
                if (LorraTor.MyString.Validate_Date_License(this.dtpDate.Value, ref strDate) == false)
                {
                    MessageBox.Show(strDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                strDate = "";
                if (LorraTor.MyString.Validate_Date_License(this.dtpChallanDate.Value, ref strDate) == false)
                {
                    MessageBox.Show(strDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                strDate = "";
                if (LorraTor.MyString.Validate_Date_License(this.dtpLrDate.Value, ref strDate) == false)
                {
                    MessageBox.Show(strDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();

                    return;
                }


                List<Invoice> InvoicelistObj = new List<Invoice>();
                
                // Only empty text is refused here; a non-numeric bill number gets past this test
                // and fails at Convert.ToInt32 below, which throws into the catch and shows the
                // error text instead of a warning.
                if (this.txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtInvNo.Focus();
                    return;
                }
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                if (this.txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // SelId of the chosen supplier is one key of the supplier-invoice duplicate check
                // below.
                Int64 intLrId = alstCustomer.SelId;
                string strPurchaseInvoiceNumber = txtPurchaseInvNo.Text.ToString();

                // ItemId is taken from the id of the bill held in ObjInvoice and passed to
                // IsDuplicate_Record together with supplier, supplier invoice number and prefix.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                int strInvoiceNumber = Convert.ToInt32(txtInvNo.Text.ToString());
                // The bill-number check is keyed on prefix, suffix, number and GvId; a true result
                // stops the save with focus on the bill number.
                var duplicateReturnValue = this.ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), strInvoiceNumber, GvId);

                if (duplicateReturnValue == true)
                {

                        MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // A second check looks for the same supplier invoice number under the same
                // supplier and prefix; a true result stops the save with focus on the supplier
                // invoice box.
                var duplicateReturnValuePI = this.ObjPurchaseDL.IsDuplicate_Record(intLrId, strPurchaseInvoiceNumber,txtPrefix.Text.ToString(),ItemId);
                if (duplicateReturnValuePI == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }


                

                // Set_DataObject must run before the next checks, because they read the item list
                // and the amounts from ObjInvoice, not from the controls.
                Set_DataObject();

                // A bill with no item lines is refused before any amount test.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // Zero and negative totals are both refused. In the next test a received amount
                // equal to the bill passes and only a larger one is refused: bill 1000 with 1000
                // received saves, 1200 received does not.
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
                // SaveFlag is compared as exact text, so any value other than "New" or "Edit"
                // skips both branches, leaves FrmId at 0 and still reaches the bill-number refresh
                // below.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition goes with the "New" flag; the edit branch sets it to
                    // the IM_Id match instead.
                    ObjInvoice.WhereCondition = "";
                    // For a new bill, Save_BELLEVIO returns the new id when it is greater than zero. A
                    // return of exactly 9 is handled first as "bill number already exists", so
                    // that value is never reported as a successful save.
                    FrmId = this.ObjPurchaseDL.Save_BELLEVIO(ObjInvoice);
                    if (FrmId == 9)
                    {
                        string Mmsg = "Bill No " + strInvoiceNumber.ToString() + "   Already Exists " + Environment.NewLine;

                        Mmsg += @" Do you want to incerement bill no from " + strInvoiceNumber.ToString() + " to " + (strInvoiceNumber + 1).ToString() + " ???";
                        // Answering Yes writes the next number into txtInvNo, which fires
                        // txtInvNo_TextChanged, and reruns the whole click handler, so every
                        // check, including both duplicate checks, runs again. For example, if 105
                        // exists, the rerun tries 106, and another 9 asks again for 107. The
                        // return after the call stops this outer run from repeating the steps
                        // below.
                        switch(MessageBox.Show(Mmsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case System.Windows.Forms.DialogResult.No:
                                        txtInvNo.Focus();
                                        return;
                            case System.Windows.Forms.DialogResult.Yes:
                                        txtInvNo.Text = (strInvoiceNumber + 1).ToString();
                                        btnSave_Click(sender, e);
                                        return;
                        }
                           
                        
                    }
                    // Any other positive id counts as saved, and Clear_Controls resets the form
                    // for the next bill.
                    if (FrmId > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        // LogMessage is a shared field, so the same text is both shown and written
                        // to the log.
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // In the edit branch the id is read again and the where condition names the
                    // row by IM_Id, for example "IM_Id=42" for bill id 42.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    // Set_DataObject runs a second time, after the edit flag and condition are set
                    // on ObjInvoice and before the save call.
                    Set_DataObject();
                    FrmId = this.ObjPurchaseDL.Save_BELLEVIO(ObjInvoice);
                    // In edit mode a 9 only reports the clash and returns; no renumbering is
                    // offered.
                    if (FrmId == 9)
                    {
                        string Mmsg = "Bill No " + strInvoiceNumber.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(Mmsg);
                        txtInvNo.Focus();
                        return;
                    }
                    // The edit branch counts only results above 1 as updated, so 1 and 0 both show
                    // the not-updated message and keep the form open. EditNotSaved below uses the
                    // same cut-off.
                    if (FrmId > 1)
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
                int intSaleInvoice = 0;
                // EditNotSaved is true only for an edit whose result was 1 or less. A new bill
                // that failed to save leaves it false, so the bill number is still refreshed for
                // it.
                bool EditNotSaved = (SaveFlag == "Edit" && FrmId <= 1);

                // After any outcome that gets this far, except an edit that was not updated, the
                // bill number is refreshed to the next number for the current prefix.
                if (!EditNotSaved)
                {
                    // GetInvNo returns the next bill number for the prefix. Writing it to txtInvNo
                    // fires txtInvNo_TextChanged, which refreshes the invoice number and bale
                    // number boxes.
                    intSaleInvoice = ObjPurchaseDL.GetInvNo(txtPrefix.Text);
                    txtInvNo.Text = intSaleInvoice.ToString();
                }
                // blnGridChanged is cleared before the grid is rebuilt, so the change handlers,
                // which test this flag, skip recalculation while rows and columns are removed.
                blnGridChanged = false;
                // The grid is emptied and its columns rebuilt only when the save succeeded. A
                // failed save keeps the user's lines.
                if (FrmId > 0 && !EditNotSaved)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    // AddColumns runs after both clears so the grid has its columns again before
                    // the next item is entered.
                    AddColumns();
                }
                long returnValue = FrmId;
                // When DirectFlag is "T" the form closes after the save attempt, whatever its
                // result.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                this.alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  " + "End.");
            }

            catch (Exception ex)
            {                                       // ERROR MESSAGE WITH NAME PATH.
                // Every handler in this file reports failures the same way: the form name, the
                // method name from reflection, the exception message and its source are joined
                // into LogMessage, shown in a message box and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        public void Direct_Print_AfterSave(long Id,string PrintFlag)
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // When the CloseWindowProbing entry in the Common section of the company INI reads
                // "T", the user must confirm; No returns and keeps the form open, and any other
                // setting closes at once.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")     //for  close window msg
                {
                    DialogResult diag = MessageBox.Show("Do You want to Close the Purchase ", " ",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (diag == DialogResult.No) return;
                }
                this.Close();

                if (this.SaveFlag == "Edit" || this.SaveFlag == "View")
                {
                    this.Close();
                }
            }

            catch (Exception ex)
            {  // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        /// <summary>
        /// Every change to the bill number, typed or set by code, looks up the matching invoice
        /// number text and copies the bill number into the bale number box. An empty box sends 0 to
        /// GetInvoiceNumber; non-numeric text throws at Convert.ToInt32, and the catch reports it
        /// before either box changes.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int BillNumber = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    BillNumber = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = this.ObjPurchaseDL.GetInvoiceNumber(BillNumber);
                txtBaleNo.Text = txtInvNo.Text;
                
            }

            catch (Exception ex)
            {  // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
  
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Moving between cells recalculates the whole grid only while blnGridChanged is
                // true, then copies columns 28 and 35 of the last row into txtP and txtTotal.
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");

                    // Rows.Count minus one is the last row. With no rows the index is -1 and the
                    // indexer throws into the catch; a null Value in either cell throws the same
                    // way.
                    int rowindex = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, (rowindex - 1)].Value.ToString();
                    txtTotal.Text = dataGridView1[35, (rowindex - 1)].Value.ToString();
                 
                }
            }

            catch (Exception ex)
            {  // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Fill_Controls_From_GridView();
               

            }
            catch (Exception ex)
            {                                       // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // A changed cell first recomputes its own row with Calculate_Index, then the
                    // whole grid with InvoiceGridCalculate, so the grid-wide pass sees the row's
                    // new values before the two totals are copied.
                    Calculate_Index(e.RowIndex);
                    Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    

                    int rowindex = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, (rowindex - 1)].Value.ToString();
                    txtTotal.Text = dataGridView1[35, (rowindex - 1)].Value.ToString();

                }
            }

            catch (Exception ex)
            {                                       // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Calculate_Index reads weight from column 11, an amount from 12, two percentages from 16
        /// and 18, and discount inputs from 21 and 22. It writes rate to 14, gross to 15, the two
        /// tax amounts to 17 and 19, net to 20, the discount amount to 22 and a per-weight net to
        /// 34. Empty or null cells count as 0. Any exception is caught without a message, and cells
        /// written before the failing step keep their new values.
        /// </summary>
        public void Calculate_Index(int rowindex)
        {
            try
            {
                double WT, Rate, GrossAmt, Point, Per, LvVatAmt, CSTAmt, LessAmt, NetAmt, DisPer;
                WT = Rate = GrossAmt = Point = Per = LvVatAmt = CSTAmt = LessAmt = NetAmt = DisPer = 0;

                // Column 28 gets a copy of the weight only when column 11 has a value; an empty
                // weight leaves column 28 untouched and the local WT at 0.
                if (dataGridView1[11, rowindex].Value != null && dataGridView1[11, rowindex].Value.ToString() != "")
                {
                    WT = Convert.ToDouble(dataGridView1[11, rowindex].Value.ToString());   //WT
                    // A weight of 0 is written back as 1 in columns 11 and 28. The local WT used
                    // in the sums below becomes 1 as well.
                    if (WT == 0)
                    {
                        WT = 1;
                        dataGridView1[28, rowindex].Value = "1";
                        dataGridView1[11, rowindex].Value = "1";
                    }
                    else
                    {
                        dataGridView1[28, rowindex].Value = WT.ToString();
                    }
                }

                double TCS_Per = 0;
                if (dataGridView1[12, rowindex].Value != null && dataGridView1[12, rowindex].Value.ToString() != "")
                {
                    // Column 12 is treated as an amount that already includes both percentages,
                    // and Rate below backs them out of it.
                    LessAmt = Convert.ToDouble(dataGridView1[12, rowindex].Value.ToString());   //Less Amt
                }
                double Tds_Per = 0, GstPer = 0, Tcs_Per = 0, GstDiv = 0;
                if (dataGridView1[16, rowindex].Value != null && dataGridView1[16, rowindex].Value.ToString() != "")
                {
                    Tds_Per = Convert.ToDouble(dataGridView1[16, rowindex].Value.ToString());  //VatPer
                }
                if (dataGridView1[18, rowindex].Value != null && dataGridView1[18, rowindex].Value.ToString() != "")
                {
                    Tcs_Per = Convert.ToDouble(dataGridView1[18, rowindex].Value.ToString());  //Tcs Per
                }
                Tds_Per = (Tds_Per / 100);
                Tcs_Per = (Tcs_Per / 100);

                // Example: 112 in column 12 with 10 in column 16 and 2 in column 18 gives GstDiv 1
                // + 0.10 + 0.02 = 1.12 and Rate 100. Both percentages are read before the check
                // below may rewrite column 18, so Rate uses column 18 as entered.
                GstDiv = Tds_Per + Tcs_Per + 1;
                Rate = LessAmt / GstDiv;

                // Only the displayed rate is rounded; GrossAmt below multiplies the unrounded
                // Rate, so with weight 2 the example gives 200.
                dataGridView1[14, rowindex].Value = Math.Round(Rate, 2).ToString();     // RATE

                GrossAmt = Math.Round((WT * Rate), 2);                    // Gross AMT
                dataGridView1[15, rowindex].Value = GrossAmt.ToString();


                //Check For Validation
                if (dataGridView1[16, rowindex].Value != null && dataGridView1[16, rowindex].Value.ToString() != "")
                {
                    // The check forces column 18 to a fixed partner of column 16: 12.5 and 22.5
                    // set 2.5, 4 sets 1, 0 sets 0, and any other text leaves column 18 alone. The
                    // match is on the exact string, so "4.0" or "12.50" are not matched. A null
                    // column 18 throws here, which ends the method with rate and gross already
                    // written.
                    if (dataGridView1[16, rowindex].Value.ToString() == "12.5")
                    {
                        if (dataGridView1[18, rowindex].Value.ToString() != "2.5")
                        {
                            dataGridView1[18, rowindex].Value = "2.5";
                        }
                    }
                    else if (dataGridView1[16, rowindex].Value.ToString() == "4")
                    {
                        if (dataGridView1[18, rowindex].Value.ToString() != "1")
                        {
                            dataGridView1[18, rowindex].Value = "1";
                        }
                    }
                    else if (dataGridView1[16, rowindex].Value.ToString() == "22.5")
                    {
                        if (dataGridView1[18, rowindex].Value.ToString() != "2.5")
                        {
                            dataGridView1[18, rowindex].Value = "2.5";
                        }
                    }
                    else if (dataGridView1[16, rowindex].Value.ToString() == "0")
                    {
                        if (dataGridView1[18, rowindex].Value.ToString() != "0")
                        {
                            dataGridView1[18, rowindex].Value = "0";
                        }
                    }
                    else
                    {

                    }
                }
                //Check End

                if (dataGridView1[16, rowindex].Value != null && dataGridView1[16, rowindex].Value.ToString() != "")
                {
                    // From here column 18 is read after the check. Continuing the example, 10
                    // percent of 200 gives 20 in column 17 and 2 percent gives 4 in column 19, so
                    // NetAmt is 224.
                    Per = Convert.ToDouble(dataGridView1[16, rowindex].Value.ToString());   // Tds Per
                }
                LvVatAmt = ((GrossAmt * Per) / 100);                  // LvVatAmt
                LvVatAmt = Math.Round(LvVatAmt, 2);
                dataGridView1[17, rowindex].Value = LvVatAmt.ToString();

                if (dataGridView1[18, rowindex].Value != null && dataGridView1[18, rowindex].Value.ToString() != "")
                {
                    Point = Convert.ToDouble(dataGridView1[18, rowindex].Value.ToString());   //Tcs Per
                }
                CSTAmt = ((GrossAmt * Point) / 100);                  //CSTAmt
                CSTAmt = Math.Round(CSTAmt, 2);
                dataGridView1[19, rowindex].Value = CSTAmt.ToString();

                NetAmt = GrossAmt + LvVatAmt + CSTAmt;               // NetAmt
                dataGridView1[20, rowindex].Value = NetAmt.ToString();

                if (dataGridView1[21, rowindex].Value != null && dataGridView1[21, rowindex].Value.ToString() != "")
                {
                    DisPer = Convert.ToDouble(dataGridView1[21, rowindex].Value.ToString());   //DisPer
                }

                //By Percentage
                if (DisPer > 0)
                {
                    TCS_Per = ((NetAmt * DisPer) / 100);
                }
                else
                {
                    if (dataGridView1[22, rowindex].Value != null && dataGridView1[22, rowindex].Value.ToString() != "")
                    {
                        TCS_Per = Convert.ToDouble(dataGridView1[22, rowindex].Value.ToString());   //By Amount
                    }
                }
                TCS_Per = Math.Round(TCS_Per, 2);
                dataGridView1[22, rowindex].Value = TCS_Per.ToString();

                double Pointvv;
                // Pointvv spreads the net after discount over the weight: (224 - 11.2) / 2 = 106.4
                // in the example. Column 34 is written only when the result is positive, so a zero
                // or negative result leaves its earlier value.
                Pointvv = ((NetAmt - TCS_Per) / WT);
                if(Pointvv > 0)
                {
                    dataGridView1[34, rowindex].Value = Pointvv.ToString();
                }


            }
            catch (Exception)
            {
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                // Deleting is refused while Flag is "E". Cancelling the event and making the row
                // visible again keeps it in the grid.
                if (Flag == "E")      
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Int64 rowIndex = dataGridView1.Rows.Count;
                string FlagItem = "";

                int i = e.Row.Index;

                // Only rows whose column 10 holds "I" may be deleted, and for them
                // Delete_RowFrom_ItemGridView runs with the same sender and event arguments. Any
                // other row is kept by cancelling the event.
                if (dataGridView1[10, i].Value.ToString() == "I")
                {
                    FlagItem = "T";
                }


                if (FlagItem == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The log entry reads the row's cell in the current cell's column, so what it
                    // records depends on where the cursor stands.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1[dataGridView1.CurrentCell.ColumnIndex, i].FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {                                       // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // UserDeletedRow fires after the row is removed, so Fill_SequenceNo runs against
                // the remaining rows only.
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {                                       // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both key filters hand their text box by reference, together with the key event,
                // to the shared KeyPressValidation.
                KeyPressValidation(ref txtPcs, e);

            }
            catch (Exception ex)
            {                                       // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRateNetAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRateNetAmt, e);

            }
            catch (Exception ex)
            {                                       // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // frmList is a modal picker. It is placed 20 pixels right of txtTransport's left
                // edge at the same top, sized 320 by 350, and ShowDialog blocks until it closes,
                // after which SelItem holds the choice.
                Weldano.AmisysItem objSelItem;
                ABM_6.MDI.frmList ObjList = new ABM_6.MDI.frmList();
                // The transporter list is filled from keyword group 12, and each entry pairs the
                // key value with its group number. Closing the list with no selection keeps the
                // previous text.
                ObjList.strKeyCode = "Transport";
                ObjList.intKeyNo = 12;

                List<ABM6_Item.Keyword> SubCats = new List<ABM6_Item.Keyword>();
                // FillList returns the keywords of the group. Each becomes an AmisysItem of key
                // value and group number in list order, so the picker shows them in the order
                // returned.
                SubCats = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> nItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < SubCats.Count; i++)
                {
                    nItems.Add(new Weldano.AmisysItem(SubCats[i].KeyValue__Z_KeyValue, SubCats[i].GrpNo__Z_GrpNo));
                }
                ObjList.Myitems = nItems;
                ObjList.X_Axis = txtTransport.Location.X + 20;
                ObjList.Y_Axis = txtTransport.Location.Y;
                ObjList.W_Width = 320;
                ObjList.H_Height = 350;

                ObjList.ShowDialog();
                objSelItem = ObjList.SelItem;
                if (objSelItem != null && !String.IsNullOrEmpty(objSelItem.Text)) { txtTransport.Text = objSelItem.Text; }
            }
            catch (Exception ex)
            {                                       // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem objSelItem;
                ABM_6.MDI.frmList ObjList = new ABM_6.MDI.frmList();
                // Delivery places are built the same way from keyword group 11, and the chosen
                // text is copied straight into txtDeliveryAt.
                ObjList.strKeyCode = "DeliveryAt";
                ObjList.intKeyNo = 11;

                List<ABM6_Item.Keyword> SubCats = new List<ABM6_Item.Keyword>();
                SubCats = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> nItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < SubCats.Count; i++)
                {
                    nItems.Add(new Weldano.AmisysItem(SubCats[i].KeyValue__Z_KeyValue, SubCats[i].GrpNo__Z_GrpNo));
                }
                ObjList.Myitems = nItems;
                ObjList.X_Axis = txtDeliveryAt.Location.X + 20;
                ObjList.Y_Axis = txtDeliveryAt.Location.Y;
                ObjList.W_Width = 320;
                ObjList.H_Height = 350;

                ObjList.ShowDialog();
                objSelItem = ObjList.SelItem;
                txtDeliveryAt.Text = objSelItem.Text;
            }
            catch (Exception ex)
            {                                       // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all text on entry lets a typed value replace the old one instead of
                // adding to it; the other Enter handlers below do the same for their boxes.
                txtPcs.SelectAll();

            }
            catch (Exception ex)
            {                                       // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRateNetAmt_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRateNetAmt.SelectAll();

            }
            catch (Exception ex)
            {                                       // ERROR MESSAGE WITH NAME PATH.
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
            {                                       // ERROR MESSAGE WITH NAME PATH.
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
            {                                       // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseBELLEVIONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (13) is turned into Tab so focus moves to the next control in tab order.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
                // Backslash, backtick, single quote, double quote, semicolon and colon are
                // swallowed by marking the key handled, so they never reach the focused control.
                if (e.KeyChar == 92 || e.KeyChar == 96 || e.KeyChar == 39 || e.KeyChar == 34 || e.KeyChar == 59 || e.KeyChar == 58)
                {
                    e.Handled = true;
                }
                // Escape (27) closes the form after the same CloseWindowProbing confirmation as
                // the cancel button.
                if (e.KeyChar == 27)
                {
                    if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")     //for  close window msg
                    {
                        DialogResult diag = MessageBox.Show("Do You want to Close the Purchase ", " ",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (diag == DialogResult.No) return;
                    }
                    this.Close();
                }

            }
            catch (Exception ex)
            {                                       // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the supplier list also sends Tab, so the user moves on after choosing a
                // supplier.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {                                       // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prepares the item list before it opens. It is placed at a fixed offset from gbWork,
        /// limited to the group chosen in cmbGroup, and given Program.MyCmp2 and the ItemFilter
        /// setting from the company INI as text. With no group selected the cast yields null and
        /// reading Value throws, which the catch reports.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 180;
                alstItem.Y_Axis = this.gbWork.Location.Y + 290;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {                                       // ERROR MESSAGE WITH NAME PATH.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

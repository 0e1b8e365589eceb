/*
 * Loads, clears, checks, saves and prints a sales invoice on this form, moving data between the
 * screen controls, the grid dataGridView1 and the invoice object passed to Program.ObjInvoiceDL.
 * Fill_ControlsWithData reads a stored invoice into the header controls and grid and recalculates
 * the totals, while Set_Existing_Value copies the grid's "I" rows into TemplstPendingInvoiceTran.
 * btnSave_Click checks the dates, the customer and the invoice number, builds ObjInvoice through
 * Set_DataObject and saves it as new or edited according to SaveFlag. It then resets the form and
 * can print through Print_Invoice1. txtInvNo_TextChanged keeps the invoice, bale and challan
 * number boxes in step with the bill number, and it also fires when code sets that box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection; //For GetCurrentMethod().Name
using ABM6_Invoice;
using ABM6_Invoice.Defination;


using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELVENONew : Form
    {
        //All method definition for BELVENOPaiting
        #region "Methods for BELVENO Painting"
        public void Set_Existing_Value()
        {
            // Rebuilds TemplstPendingInvoiceTran from scratch on each call, so earlier contents
            // are dropped. Only grid rows whose column 10 reads "I" are copied, with one
            // InvoiceTransaction per row.
            TemplstPendingInvoiceTran = new List<InvoiceTransaction>();
            InvoiceTransaction objIT;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {

                // Columns 0, 1, 4, 5, 10, 20 to 22, 25, 28 and 31 to 35 are read without a null
                // test, so they must hold a value on each row that reaches them. ToString on a
                // null cell Value throws, and this method has no catch, so the exception goes to
                // the caller. The numeric columns among them must also parse.
                if (dataGridView1[10, i].Value.ToString() == "I")
                {

                    objIT = new InvoiceTransaction();

                    objIT.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());

                    // TransactionLogString is only appended to in this method and never reset.
                    // Each log write at the end of a row therefore also carries the text built for
                    // earlier rows, plus any text the field held before the call.
                    TransactionLogString += dataGridView1[0, i].Value.ToString() + " ,";
                    objIT.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());

                    TransactionLogString += " Id : " + dataGridView1[1, i].Value.ToString() + " ,";

                    objIT.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());

                    TransactionLogString += " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";

                    objIT.ItemName = dataGridView1[5, i].Value.ToString();

                    TransactionLogString += " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";

                    // Optional columns 7, 8, 11, 16 to 19 and 29 are copied only when the cell is
                    // non-null and non-empty. Otherwise the property keeps the value a new
                    // InvoiceTransaction starts with.
                    if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                    {
                        objIT.Desc1__IT_Desc1 = dataGridView1[7, i].Value.ToString();
                    }
                    if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                    {
                        objIT.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                    }
                    if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                    {
                        objIT.Desc4__IT_Desc4 = dataGridView1[11, i].Value.ToString();
                    }
                    if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                    {
                        objIT.PTS__IT_PTS = Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                    }
                    if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                    {
                        objIT.PTR__IT_PTR = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                    }
                    if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                    {
                        objIT.Packing__IT_Packing = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                    }
                    if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                    {
                        // Convert.ToDateTime parses the cell text with the current culture, so the
                        // grid text must be in a form that culture accepts.
                        objIT.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[19, i].Value.ToString());
                    }
                    objIT.Extra1__IT_Extra1 = dataGridView1[20, i].Value.ToString();
                    objIT.Flag__IT_Flag = Convert.ToInt32(dataGridView1[21, i].Value.ToString());

                    objIT.RefId__IT_refId = Convert.ToInt64(dataGridView1[22, i].Value.ToString());
                    objIT.RefType__IT_RefType = dataGridView1[25, i].Value.ToString();
                    objIT.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                    TransactionLogString += " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";

                    objIT.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                    if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                    {
                        objIT.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                    }
                    // The value logged under MTR is column 29, the same column Mtrs is read from.
                    TransactionLogString += " MTR : " + Convert.ToString(dataGridView1[29, i].Value) + " ,";

                    objIT.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                    TransactionLogString += " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                    objIT.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                    TransactionLogString += " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                    objIT.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                    objIT.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                    TransactionLogString += " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                    // One WriteLog call is made per "I" row, after the row is already in the list.
                    TemplstPendingInvoiceTran.Add(objIT);

                    TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                    Program.oGlobal.objLog.WriteLog(TransactionLogString);
                }


            }
        }

        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // Loads the stored invoice for Id with the type argument "I" and keeps it in the
                // ObjInvoice field. Every control below is set from this object.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_BELVENO(Id, "I");

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The ids go through ToString and then int.Parse, so a stored id outside the Int32
                // range throws and is reported by the catch below.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // Only the exact stored value "Cash" shows "Cash Sale". Any other value, including
                // an empty one, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                ObjInvoice.Edit_Prefix = ObjInvoice.Prefix__IM_Prefix.ToString();
                // Setting txtInvNo fires txtInvNo_TextChanged, which overwrites the invoice
                // number, bale number and challan number boxes. The lines that set those three
                // from the stored invoice come after this one, so the stored values win. Moving
                // this line below them would replace the stored values with derived ones.
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = (ObjInvoice.HasteId__IM_HasteId);
                alstHaste.SelText = ObjInvoice.HasteName;
                alstTransport.SelId = int.Parse(ObjInvoice.TransportId__IM_TransportId.ToString());
                alstTransport.SelText = ObjInvoice.TransportName.ToString();
                alstcust2.SelId = int.Parse(ObjInvoice.Customer2Id__IM_Cust2Id.ToString());
                alstcust2.SelText = ObjInvoice.Customer2Name.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtcomplex.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtweight.Text = ObjInvoice.Weight__IM_Weight.ToString();
                txtwidth.Text = ObjInvoice.Freight__IM_Freight.ToString();
                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                // The sales-return box is only ever ticked here, never cleared. The unticked case
                // depends on Clear_Controls or the form's starting state.
                if (ObjInvoice.Note1__IM_Note1 == "T")
                {
                    chkSalesreturn.Checked = true;
                }
                // Fillgv fills the grid from Id and the loaded invoice before the calls that
                // follow. The total box is set only after InvoiceGridCalculate_GST has
                // recalculated the grid, which it receives by reference.
                Fillgv(Id, ObjInvoice);
                set_tcsper();
                FillSetChargesAndTotal();

                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                // The total shown is column 55 of the grid's last row. If the grid has no rows,
                // Rows.Count - 1 is -1 and the indexer throws, which the catch reports.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and written to the exception log, not rethrown, so
                // a caller cannot tell a failed load from a successful one.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region Clear Control
        public void Clear_Controls()
        {
            try
            {
                // The general clear runs first, and the lines after it set the values this form
                // needs. A field touched by both ends with the value set here.
                AmiTheme.ClearFormControls(this);
                chkSalesreturn.Checked = false;
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstDelivery.Clear();
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtcomplex.Text = "";
                txtNoOfBales.Text = "";
                alstTransport.SelId = 0;
                alstTransport.SelText = "";
                alstcust2.SelId = 0;
                alstcust2.SelText = "";
                txtNoOfBales.Text = "";

                // Each combo's item list is emptied before items are added, so repeated calls do
                // not stack duplicate entries. The defaults are index 0 "Credit Sale", index 1
                // "No" for cmbtcs and index 0 "Registered".
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // The number of bales ends as "1", because this assignment comes after the two
                // that blank it.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                alstItem.SelId = 0;
                alstItem.SelText = "";
                // TcsPer goes back to the global value, so a rate changed while editing does not
                // carry over to the next invoice.
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                lblCustomerTurnover.Text = "0";
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                // The suffix comes from the company INI file, section Common, key "Suffix"
                // followed by Program.MyYear, and is empty when the key is absent. For example, a
                // MyYear of 7 reads the key Suffix7.
                txtSuffix.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Event methods
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Id stays 0 unless a save runs, and chkflag starts as "T" and drops to "F" on a
                // failed save. Both decide the reset and print steps after the save.
                long Id = 0;
                string chkflag = "T";
                string strMsg = "";
                //Validation
                if (dtpDate.Visible == true && dtpDate.Enabled == true && LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                if (dtpChallanDate.Visible == true && dtpChallanDate.Enabled == true)
                {
                    strMsg = "";
                    if (LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strMsg) == false)
                    {
                        MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpChallanDate.Focus();
                        return;
                    }
                }
                if (dtpLrDate.Visible == true && dtpLrDate.Enabled == true)
                {
                    strMsg = "";
                    if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg) == false)
                    {
                        MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                }

                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice> lstinvoice = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on an empty or non-numeric invoice number. The catch at the end
                // then shows the error and nothing is saved.
                int InvNo = int.Parse(txtInvNo.Text.ToString());
                Int64 TaxId = long.Parse(cmbtaxtype.SelectedValue.ToString());
                // The duplicate test runs before Set_DataObject, so a clash stops the save before
                // the invoice object is rebuilt.
                bool InvoiceNoExist = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_Suffix_BELVENO(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId, TaxId);
                if (InvoiceNoExist == true)
                {
                    MessageBox.Show("Invoice No  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                //Validation End
                //Set object for Insert or Update.
                Set_DataObject();
                // These checks read ObjInvoice after Set_DataObject has run. A save with no item
                // lines, or with a received amount above the bill amount, stops here.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                else if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // The new and edit branches differ only in SaveFlag, WhereCondition and how
                    // the returned Id is judged. A new record goes out with an empty condition, an
                    // edit with "IM_Id=" plus the current id.
                    ObjInvoice.WhereCondition = "";
                    Id = Program.ObjInvoiceDL.Save_Inventory(ObjInvoice);
                    // A return of 9 is handled as the duplicate bill-number case, as its message
                    // shows. It is tested before the success test because 9 is also above 0.
                    if (Id == 9)
                    {
                        strMsg = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";

                        switch (MessageBox.Show(strMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                {
                                    txtInvNo.Focus();
                                    return;
                                }
                            case DialogResult.Yes:
                                {
                                    // Yes writes InvNo + 1 into the box, which fires
                                    // txtInvNo_TextChanged to refresh the invoice, bale and
                                    // challan numbers, and then reruns this whole handler with all
                                    // its checks. For example, 105 becomes 106, and if 106 also
                                    // returns 9 the question is asked again for 107. The return
                                    // stops this call from also running its own reset and print
                                    // steps.
                                    txtInvNo.Text = (InvNo + 1).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                                }
                        }
                    }
                    // Any other positive Id counts as saved and clears the form. A value of 0 or
                    // below is reported as not saved and sets chkflag to "F".
                    if (Id > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        chkflag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // ItemId takes the id of the invoice being edited, which is the same id the
                    // update targets through WhereCondition.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Id = Program.ObjInvoiceDL.Save_Inventory(ObjInvoice);
                    // For an edit, a return of 9 only reports the clash. The number is not
                    // incremented as it is for a new record.
                    if (Id == 9)
                    {
                        strMsg = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;

                        MessageBox.Show(strMsg);
                        txtInvNo.Focus();
                        return;
                    }
                    else if (Id > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close returns to this method, so the steps below still run after an
                        // update.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        chkflag = "F";
                    }
                }
                // Get_InvNo runs on every path that gets this far, whether the save worked or not,
                // and blnGridChanged is cleared either way.
                Get_InvNo();
                blnGridChanged = false;

                // AddColumns tears down and rebuilds the grid only after a save with a positive
                // Id, so a failed save keeps the rows for correction.
                if (Id > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstcustomerNew.Focus();
                long ID = Id;
                // InvType is read with the default "InvoiceD" and is used only as text in the
                // print question.
                String InvType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintFlag", "InvoiceD");
                // The PrintFlag setting is read only when a record was saved; a failed save or a
                // skipped save keeps chkflag at "F", so printing is not offered.
                chkflag = (Id > 0 && chkflag != "F") ? ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintFlag", "F") : "F";
                if (chkflag != "F")
                {
                    DialogResult dig;
                    dig = MessageBox.Show("Do You want to Print " + InvType, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No returns early. With DirectFlag "T" the form closes first, and
                    // in every case the later focus and close steps are skipped.
                    if (dig == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    else
                    {
                        // ID is the id returned by the save, and the report receives it as its
                        // strIds1 parameter.
                        Print_Invoice1(ID.ToString());
                    }
                }
                else
                {
                    cmbSales.Focus();
                }
                // With DirectFlag "T" the form closes on every outcome that gets this far, saved
                // or not.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                if (chkflag == "F")
                {
                    cmbSales.Focus();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any exception in the handler ends up here, including a parse failure on the
                // invoice number, and no step after the failing one runs.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Print_Invoice1(String StrRefIds)
        {

            string x1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            // The chooser form is shown modally. Its item, Ids and ReportNameInvoice results are
            // read before Dispose, while the form still exists.
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew sItem = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            sItem.SectionName = "DBSalesGInvoiceList";
            sItem.InvoiceFlag = "OLD";
            sItem.ShowDialog();
            string[] strs = sItem.item;
            string Ids;
            string[] ReportName;
            Ids = sItem.Ids;
            ReportName = sItem.ReportNameInvoice;
            sItem.Dispose();

            // An empty item array from the chooser ends the method without showing any report.
            if (strs.Length == 0)
            {
                return;
            }
            else
            {

                int Len = strs.Length;
                string strHeaderVisible = "Y";
                ABM_6.Reports.Master.rptViewer TheReport1;

                TheReport1 = new ABM_6.Reports.Master.rptViewer();
                // The first report name always gets a viewer. ReprintReport equals it unless a
                // second, different name was returned.
                TheReport1.ReportName = ReportName[0].ToString() + ".rpt";



                string ReprintReport = ReportName[0].ToString() + ".rpt";
                if (ReportName.Length > 1)
                {
                    ReprintReport = ReportName[1].ToString() + ".rpt";
                }
                // With one name, or a second name equal to the first, a single viewer is shown.
                // For example, names A and B show A and then B, while names A and A show A once.
                if (ReprintReport == TheReport1.ReportName)
                {

                    TheReport1.ReportPath = ABM_6.Program.oGlobal.RptPath;
                    // When print preview is unticked, DirectPrint is set to "T". When it is
                    // ticked, the viewer keeps its own setting.
                    if (chkPrintPreview.Checked != true)
                    {
                        TheReport1.DirectPrint = "T";
                    }
                    string strMaxCounter;
                    // DMFactor comes from MaxCounter1 in section DBSalesGInvoiceList, or "20" when
                    // the key is absent.
                    strMaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParameterListFields1;

                    ParameterListFields1 = new List<AmisysItem>();
                    ParameterListFields1.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    // strIds1 carries the id passed in by the caller and strIds2 the Ids string
                    // from the chooser. State and StateCode are fixed values passed as they stand.
                    ParameterListFields1.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParameterListFields1.Add(new AmisysItem("strIds2", 0, Ids, 0));
                    ParameterListFields1.Add(new AmisysItem("DMFactor", 0, strMaxCounter, 0));
                    ParameterListFields1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterListFields1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterListFields1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterListFields1.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterListFields1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    TheReport1.ParameterList = ParameterListFields1;

                    TheReport1.Show();
                }
                else
                {
                    TheReport1.ReportPath = ABM_6.Program.oGlobal.RptPath;

                    if (chkPrintPreview.Checked != true)
                    {
                        TheReport1.DirectPrint = "T";
                    }
                    string strMaxCounter;
                    strMaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParameterListFields1;

                    ParameterListFields1 = new List<AmisysItem>();
                    ParameterListFields1.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ParameterListFields1.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParameterListFields1.Add(new AmisysItem("strIds2", 0, Ids, 0));
                    ParameterListFields1.Add(new AmisysItem("DMFactor", 0, strMaxCounter, 0));
                    ParameterListFields1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterListFields1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterListFields1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterListFields1.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterListFields1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    TheReport1.ParameterList = ParameterListFields1;

                    TheReport1.Show();
                    // The second viewer gets its own report name and DirectPrint setting, but the
                    // same parameter values as the first.
                    ABM_6.Reports.Master.rptViewer TheReport2 = new ABM_6.Reports.Master.rptViewer();

                    TheReport2.ReportName = ReportName[1].ToString() + ".rpt";
                    TheReport2.ReportPath = ABM_6.Program.oGlobal.RptPath;

                    if (chkPrintPreview.Checked != true)
                    {
                        TheReport2.DirectPrint = "T";
                    }
                    strMaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    ParameterListFields1 = new List<AmisysItem>();
                    ParameterListFields1.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ParameterListFields1.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParameterListFields1.Add(new AmisysItem("strIds2", 0, Ids, 0));
                    ParameterListFields1.Add(new AmisysItem("DMFactor", 0, strMaxCounter, 0));
                    ParameterListFields1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParameterListFields1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParameterListFields1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParameterListFields1.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParameterListFields1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    TheReport2.ParameterList = ParameterListFields1;

                    TheReport2.Show();
                }

            }
        }
        #endregion

        #region Control event

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The close question is asked only when CloseWindowProbing is "T", which is also
                // the default when the key is missing. Any other value closes without asking.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dig;
                    dig = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dig == DialogResult.No)
                    { return; }
                }
                // Both branches close the form, so SaveFlag does not change the outcome here.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();

                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int BillNo = 0;
                // An empty box gives BillNo 0, which still refreshes the three dependent boxes.
                // Non-numeric text makes Convert.ToInt32 throw, and the catch shows the error and
                // leaves those boxes unchanged.
                if (txtInvNo.Text.Length > 0)
                {
                    BillNo = Convert.ToInt32(txtInvNo.Text);
                }
                // The invoice number comes from GetInvoiceNumber for the bill number, the bale
                // number copies it, and the challan number is the bare bill number, so typing 42
                // sets the challan number to "42". This runs on every keystroke and on every
                // assignment by code, such as in Fill_ControlsWithData and the retry in
                // btnSave_Click.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(BillNo);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = BillNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

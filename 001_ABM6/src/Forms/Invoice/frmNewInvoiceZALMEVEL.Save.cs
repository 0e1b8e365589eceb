/*
 * Fills, clears, saves and prints a sales invoice form. Fill_TransactionINvoice copies challan
 * item lines into the grid and looks up each item and its group through Program.ObjItemDL.
 * Fill_ControlsWithData loads a stored invoice into the header, then calls Fillgv and
 * FillSetChargesAndTotal. btnSave_Click runs its checks, builds ObjInvoice with Set_DataObject and
 * saves it as new or edited. It then resets the form and may pass the saved id to
 * Direct_Print_AfterSave, which refills the report table and shows or prints a report. Every
 * method catches its own exceptions, shows the message and logs it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Common;
using Weldano;
using LorraTor;
using ABM_6.Reports.Master;
using ABM_6.Reports;
using ABM6_Invoice;
using IxveRix;
using ClassLibrary1;
using ObbeNix;
using System.Reflection;
using ABM6_Challan;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceZALMEVEL : Form
    {
        ///
        /// THis method will fill gridvieriw from Transaction
        /// 
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            // Any exception lands in the catch below, for example a FormatException from an id
            // that is not numeric; rows inserted before the failing line stay in the grid.
            try
            {
                int itemId,Grpid;

                // Both objects are replaced by the reads inside the loop; these first instances
                // only give the variables a value.
                ABM6_Item.ItemGroup objItemGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                // For each challan and each of its item lines, a row is inserted at position h +
                // 1, and its Sr. No. is set to h + 1. The numbering starts again at 1 for every
                // challan in the list.
                //add Columnsin gridview
                AddColumns();
                // g holds the challan count, taken once before the loop. Rows go in at index h +
                // 1, so the row at index 0 always stays above them, and Rows.Insert throws if the
                // grid holds fewer than h + 1 rows. Trace: challan A with two lines puts A0 (1)
                // and A1 (2) at rows 1 and 2. Challan B with one line then puts B0 (1) at row 1,
                // which pushes A0 and A1 down to rows 2 and 3.
                for (int g = ObjlstChallanTran.Count, e = 0; e < g; e++)
                {
                    for (int h = 0; h < ObjlstChallanTran[e].ItemDetail.Count; h++)
                    {




                        //insert new row in gridview
                        dataGridView1.Rows.Insert(h + 1, 1);
                        // fill Column one wiyh Sr.No
                        dataGridView1[0, h + 1].Value = h + 1;


                        // Read item and read group item

                        itemId = Convert.ToInt32(ObjlstChallanTran[e].ItemDetail[h].ItemId__IT_ItemId.ToString());
                        // The item is read first because its group number is needed to read the
                        // group; column 3 gets the group's name, not the item's own name.
                        objItem = Program.ObjItemDL.ReadItem(itemId);


                        // Convert.ToInt32 on the string form throws if the group number is not a
                        // whole number, and that ends the fill through the catch.
                        Grpid = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        objItemGrp = Program.ObjItemDL.ReadGrpItem(Grpid);

                        //set static values formating
                        dataGridView1[1, h + 1].Value = "1";
                        // Column 2 gets the group id from the lookup and column 4 the item id from
                        // the challan line; neither is typed by the user.
                        dataGridView1[2, h + 1].Value = Grpid;
                        dataGridView1[3, h + 1].Value = objItemGrp.Name__IM_ItemName;
                        dataGridView1[4, h + 1].Value = ObjlstChallanTran[e].ItemDetail[h].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, h + 1].Value = ObjlstChallanTran[e].ItemDetail[h].ItemName.ToString();

                        // Column 10 is set to the literal "I" for every row filled from a challan.
                        dataGridView1[10, h + 1].Value = "I";
                        dataGridView1[6, h + 1].Value = ObjlstChallanTran[e].ItemDetail[h].Desc1__IT_Desc1;
                        dataGridView1[7, h + 1].Value = ObjlstChallanTran[e].ItemDetail[h].Desc2__IT_Desc2;


                        // Load Data of Grid from Challan
                        //Double
                        dataGridView1[32, h + 1].Value = Convert.ToDouble(ObjlstChallanTran[e].ItemDetail[h].StockQty__IT_StockQty.ToString());
                        // Stock quantity, invoice quantity, pieces and metres are stored as
                        // doubles, while rate and subtotal in columns 34 and 35 stay strings, so
                        // reading those two back needs a conversion.
                        dataGridView1[33, h + 1].Value = Convert.ToDouble(ObjlstChallanTran[e].ItemDetail[h].InvQty__IT_InvQty.ToString());


                        dataGridView1[28, h + 1].Value = Convert.ToDouble(ObjlstChallanTran[e].ItemDetail[h].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, h + 1].Value = Convert.ToDouble(ObjlstChallanTran[e].ItemDetail[h].Mtrs__IT_Mtrs.ToString());




                        dataGridView1[34, h + 1].Value = ObjlstChallanTran[e].ItemDetail[h].Rate__IT_Rate.ToString();
                        dataGridView1[35, h + 1].Value = ObjlstChallanTran[e].ItemDetail[h].SubTotal__IT_SubTotal.ToString();


 
                    }
                }

            }
            catch (Exception ex)
            {
                // The message joins the form name, the method name found by reflection, the
                // exception text and its source. It is shown to the user and written to the
                // exception log, and then the method returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fill Header of Invoice
        /// </summary>
        /// <param name="Id"></param>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The invoice is read with type "I" and kept in the shared ObjInvoice field, which
                // Fillgv and btnSave_Click also use. If the read throws, every control stays as it
                // was.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "I");

                //fill header fromDB
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // int.Parse on the string form throws if the stored customer id is not numeric or
                // does not fit in an int, and the fill stops at this point.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                

                // Only the exact value "Cash" selects Cash Sale; any other stored value, an empty
                // one included, shows Credit Sale.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                    cmbCashCredit.Text = "Cash Sale";
                else
                    cmbCashCredit.Text = "Credit Sale";



                //Tax amount
                cmbtaxtype.Text = ObjInvoice.TaxTypeName.ToString();
                cmbInvType.Text =ObjInvoice.InvoiceTypeName.ToString();


                //Sales To Set from sales combo
                for (int j = 0; j < cmbSales.Items.Count; j++)
                {
                    // The loop checks every entry and keeps going after a match, so if two entries
                    // carry the same Value the last one sets the text. With no match, cmbSales
                    // keeps its current text.
                    AmisysItem item = new AmisysItem();
                    item = (AmisysItem)cmbSales.Items[j];
                    if (item.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = item.Text;

                    }
                }

                cmbTax1.Text = ObjInvoice.Tax1AccName.ToString();
                cmbTax2.Text = ObjInvoice.Tax2AccName.ToString();



                // The stored challan ids go into strChallanId, a form field, so they outlive this
                // method.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;


                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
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
                alstHaste.SelText = (ObjInvoice.HasteName);
                // The transport name and the delivery place are each written to both a lookup list
                // and a text box, so both controls show the stored value.
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();


                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();


                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();






                // Fill grid 
                // Filling of datagrdi column
                Fillgv(Id, ObjInvoice);

                // fills charges and Totals of Grid
                FillSetChargesAndTotal();

                // blnGridChanged is set only after the grid and charges are filled; btnSave_Click
                // sets it back to false after a save attempt.
                blnGridChanged = true;



                // With no received amount, the label and box keep whatever visibility they already
                // had; this method does not hide them.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // The total box is set last, so when the method ends it shows the stored BillAmt.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the header for a new entry: the generic form clear runs first, then the lists and
        /// boxes are reset and the defaults below are applied on top of it.
        /// </summary>
        public void Clear_Controls()
        {

            try
            {
               //Clear fields Of Challan
              AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";

                alstTrasport.Clear();
                alstDelivery.Clear();
                alstHaste.Clear();

                txtChallanNo.Text = "";


                txtBaleNo.Text = "";

                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";


                // Items are cleared before they are added, so repeated calls do not duplicate
                // entries; Credit Sale is added first, so taking index 0 makes it the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");//The Credit Sale
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // PCS is added first and so becomes the default unit.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                // The bale count is blanked above and then set to 1, so after a clear it reads 1,
                // not empty.
                txtNoOfBales.Text = "1";

                txtCity.Text = "";

                // The cut box is reset to 10 on every clear.
                txtCut.Text = "10";

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


       


        #region "Save Button Click Event"
        /// <summary>
        /// Runs the checks in order and returns at the first failure, with focus on the control
        /// that failed, so nothing is saved unless every check passes. After a save attempt it
        /// fetches the next invoice number and resets the grid if the save worked. Whether printing
        /// is offered depends on the INI PrintFlag key.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                //First set oblivation To Save the record sucsessfully           
                long Id = 0;//flag to know that record is saved or not
                // strSaveFlag starts as "T" and becomes "F" only when Save returns 0 or less;
                // later it decides whether printing is offered.
                string strSaveFlag = "T";
               
            // defines the month  =----- check for month of Invoice date
                string MsgDate = "";
               
                //months are not avilable
               if(!MyString.Validate_Date_License(dtpDate.Value, ref MsgDate))
                {
                    // The invoice date, order date and LR date each go through the same license
                    // date check. The first one that fails shows the message the check returned
                    // and focuses its date picker.
                    MessageBox.Show(MsgDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    dtpDate.Focus();
                    return;

                }

                // MsgDate is emptied before each check so that a message from an earlier check
                // cannot carry over.
                MsgDate = "";
                //validation , agian checking of order date with license , check the month of order 
                
                if(!MyString.Validate_Date_License(dtpOrderDate.Value,ref MsgDate))
                  {
                    MessageBox.Show(MsgDate, "Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                   }



                MsgDate = "";
               //validation , agian checking of LR date with license , check the month of LR 
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref MsgDate))
                 {
                    MessageBox.Show(MsgDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;

                }

                //Assign Object


                List<ABM6_Invoice.Defination.Invoice> objlstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                //Stoe Inv No In Temporary Variable as it is After Record Save it is INCREMET BY 1

                int intBillNo = int.Parse(txtInvNo.Text.ToString());
        



                //Validation -  CHECK DUPLICATY   
           bool blnDublicate_InvNo = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);

                    // The duplicate check runs before Set_DataObject and before the New/Edit
                    // branch, so it applies to both modes; GvId is passed along with the prefix,
                    // suffix and number.
                    if (blnDublicate_InvNo)
                    {
                        MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtInvNo.Focus();
                        return;

                    }

                // The account id stays 0 when the combo text is empty, and an id of 0 is refused
                // just below.
                long intSalesAccId = 0;
                //Check For Sales Acoount select or not
               if (cmbSales.Text != "")
                {
                    intSalesAccId = ((AmisysItem)cmbSales.SelectedItem).Value;
                }

               if (intSalesAccId == 0)
                {
                    MessageBox.Show("Please Select Any sales Account", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbSales.Focus();
                    return;
                }

                // The rate difference account and the goods return account are accepted only after
                // the user answers Yes; No returns focus to the sales combo.
                if (intSalesAccId == Program.oGlobal.RateDiffAcc || intSalesAccId == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult dr;

                    dr = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dr == DialogResult.No)
                    {
                        cmbSales.Focus();
                        return;
                    }
                }


                //Setting Data of Sales  To Sales Object
                Set_DataObject();


                // These checks read ObjInvoice, so they depend on Set_DataObject having just
                // copied the form into it. An invoice with no item lines, or with a received
                // amount above the bill amount, is not saved. Equal amounts pass, for example a
                // bill of 500 with 500 received.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    //Receive Amt
                    MessageBox.Show("You Can Not Save this Record... " +Environment.NewLine+ " Received Amount is greter then Bill Amount." , "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }



                //Checking for New And Editing Which Flag
                if (SaveFlag == "New")
                {

                    // In both branches the customer check runs after Set_DataObject, so a missing
                    // customer is caught only here.
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // New records carry an empty WhereCondition, while edits carry "IM_Id="
                    // followed by the invoice id.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    Id = Program.ObjInvoiceDL.Save(ObjInvoice);


                    // A result of 9 is handled as a duplicate invoice number. Yes writes intBillNo
                    // + 1 into txtInvNo and runs the whole click handler again (41 is retried as
                    // 42), and that call repeats every check. This call then returns, so its own
                    // clear and print steps do not run twice.
                    if (Id == 9)//Duplicat IM No
                    {
                        string strmsg = "Bill No " + intBillNo.ToString() + "   Already Exists " + Environment.NewLine;


                        strmsg += " Do you want to incerement bill no from " + (intBillNo.ToString()) + " to " + (intBillNo + 1).ToString() + " ???";

                        switch (MessageBox.Show(strmsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (intBillNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }


                    }



                    // Any other positive result counts as saved: the user is told, the log is
                    // written and the form is cleared for the next invoice. Zero or less sets
                    // strSaveFlag to "F".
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
                        strSaveFlag = "F";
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
               

                    // ItemId, a form field, gets the invoice id before the update.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id.ToString();
              
                    Id = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // In edit mode a duplicate number is only reported, with no offer to raise it,
                    // and focus goes back to the number box.
                    if (Id == 9)//Duplicat IM No
                    {
                        string strmsg = "Bill No " + intBillNo.ToString() + "   Already Exists " + Environment.NewLine;

                        MessageBox.Show(strmsg);
                        
                        txtInvNo.Focus();
                            return;

                    }



               
                    // An update counts as done only when Save returns more than 0. A result of 9
                    // has already returned above.
                    if (Id > 0) //Record Saved
                    {


                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Close does not end this method: Get_InvNo, the grid reset and the print
                        // steps below still run after it.
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strSaveFlag = "F";
                    }
                }




                //Get Maximum No of Invoice

                Get_InvNo();

                // Get_InvNo has already run by this point, after either branch and whether or not
                // the save worked, and the grid is then marked unchanged.
                blnGridChanged = false;


                // The grid loses all rows and columns and is rebuilt by AddColumns only after a
                // save that worked; after a failed save the entered lines stay for another try.
                if (Id > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }


                alstcustomerNew.Focus();

                //Condition for Direct Print

                long strVCId;
                string strprtype;

                // strprtype comes from the same PrintFlag key that decides below whether to ask,
                // with InvoiceD as its default. For example, PrintFlag=Invoice both enables the
                // question and names Invoice as the report.
                strVCId = Id;//save to local variable
                strprtype = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // strSaveFlag is reassigned here from the INI PrintFlag key only after a successful
                // save, so the "F" set on a failed save carries over to this point. With the default
                // "F", no print question is asked.
                if (strSaveFlag != "F")
                    strSaveFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");



                if (strSaveFlag != "F")
                {

                    DialogResult dr;
                    // The report name appears in the question. No closes the form when DirectFlag
                    // is "T" and returns before the End log line; Yes prints the saved id with
                    // that report.
                    dr = MessageBox.Show("Do You want to Print " + strprtype, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dr == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                            Close();

                        alstcustomerNew.Focus();
                        return;
                    }
                    else
                    {
                        Direct_Print_AfterSave(strVCId, strprtype);
                    }
                }
                else
                {
                    alstcustomerNew.Focus();
                }


                // After printing, or when no question was asked, a DirectFlag of "T" closes the
                // form.
                if (DirectFlag == "T")
                    Close();

               

                if (strSaveFlag == "F")//focus more on the alist only if direct flag is false
                    alstcustomerNew.Focus();




                // The End log line is written only on paths that reach it, not after an early
                // return.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // A failure anywhere above, the save call included, is shown and logged;
                // ObjInvoice and the controls stay as they were at that moment.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        


        #endregion
        // Direct_Print_AfterSave
        //First Delete on seleced appplication in rpt_table

        #region "DrectPrint After Save"
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {


                //Delete Record
             
                int intDeleted;
                // Delete_rpt_invoice is called with 0 before this invoice's rows are inserted. Its
                // returned count is not checked, so the insert runs whatever it returns.
                intDeleted = Program.ObjInvoiceDL.Delete_rpt_invoice(0);// Delete Rpt


                //first load data of Inovice
                // insert Recods to rpt_invoice for printing

                //NOTE - my sql database Microsoft Views Are not Working WHHhile crystal report refreshing system
                // that is why we use rpt_invoice instead of using of Views
                //Other benefit is Print Two Invoice and Challan at the Same time

                 string strVchNo = "";

               // The rows for the saved id are written with "Duplicate", an empty string, the
               // chosen report name and 'Y'.
               Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, "Duplicate", "", PrintFlag, 'Y');//Load Data from Vocher
             

                rptViewerCustomer rv1 = new rptViewerCustomer();


                // Only Challan, Transport, Invoice and InvoiceD map to a report file; any other
                // value leaves ReportName unset and strVchNo empty.
                if (PrintFlag == "Challan")
                {
                    rv1.ReportName = "ChallanNew.rpt";
                    strVchNo = "ChallanNew.rpt";


                }
                else if (PrintFlag == "Transport")
                {
                    rv1.ReportName = "Transport.rpt";
                    strVchNo = "Transport.rpt";


                }
                else if (PrintFlag == "Invoice")
                {
                    rv1.ReportName = "Invoice.rpt";
                    strVchNo = "Invoice.rpt";


                }
                else if (PrintFlag == "InvoiceD")
                {
                    rv1.ReportName = "InvoiceD.rpt";
                    strVchNo = "InvoiceD.rpt";
                }
                rv1.ReportPath = Program.oGlobal.RptPath;
                // The viewer expects three parameters, but only slot 0 of strPara, the machine id,
                // is filled; the other slots stay null.
                rv1.ParameterFieldCount = 3;

                // ExportFlag is read from the SalesInvoiceList section, with "F" as the default.
                rv1.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");


                string[] strPara = new string[10];
                strPara[0] = Program.oGlobal.MacId.ToString();
                PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();


                //If cliened want to send print itself wothout preiw
                if (!chkPrintPreview.Checked)
                {
                    // When the preview box is unchecked, the report goes straight to the printer
                    // with the machine id; otherwise the viewer opens with the same id in item[0].
                    rptViewerCustomer.MyDirect_PrintToPrinter(strVchNo, Program.oGlobal.RptPath, 3, strPara);
                }
                else
                {
                    rv1.item[0] = Program.oGlobal.MacId.ToString();
                    rv1.Show();
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        
        #endregion



        #region "Reverse Getting Of hsn Percentage From string"



        //Original string is like    "96.00, 0.00, 800.00, 4.00, 4.00, 8.00, 8.00, "

        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            // Takes the first four comma-separated values off the front and keeps the rest as one
            // string. Each step cuts at the first comma; because that comma's index equals the
            // token's length, the Substring length is exactly the remainder. With fewer than four
            // commas, IndexOf returns -1 and Substring(0, -1) throws, and the catch shows and logs
            // it before any cell is written.
            try
            {
                string strPerc1;

                //CGST

                strPerc1 = strPerc;//96.00, 0.00, 800.00, 4.00, 4.00, 8.00, 8.00, 


                string strCGSTHSN=strPerc1.Substring(0, strPerc1.IndexOf(','));//96.00
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - strCGSTHSN.Length - 1);//0.00, 800.00, 4.00, 4.00, 8.00, 8.00, 

                string strOthertax = strPerc1.Substring(0, strPerc1.IndexOf(','));//0.00
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - strOthertax.Length - 1);//800.00, 4.00, 4.00, 8.00, 8.00, 

                double dbltaxable= Convert.ToDouble(strOthertax);

                string strRate = strPerc1.Substring(0, strPerc1.IndexOf(','));//800.00
                strPerc1 =strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - strRate.Length - 1);// 4.00, 4.00, 8.00, 8.00, 

                string strHsnId = strPerc1.Substring(0, strPerc1.IndexOf(','));//4.00
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - strHsnId.Length - 1);//4.00, 8.00, 8.00, 

                // strUnit keeps everything after the fourth comma, with its leading space; in the
                // sample that is " 4.00, 8.00, 8.00, ".
                string strUnit = strPerc1;

                //Physicaly set Data in grid
                dataGridView1[31, intRow].Value = strCGSTHSN;
                dataGridView1[5, intRow].Value = dbltaxable.ToString();

                dataGridView1[34, intRow].Value = strRate;
                dataGridView1[2, intRow].Value = strHsnId;

                // Column 34 is written above and again here. Only an exact "#" leaves the rate
                // alone; anything else appends strUnit, so the sample gives " 800.00 4.00, 8.00,
                // 8.00, ".
                if (strUnit=="#")
                {
                    dataGridView1[34, intRow].Value = strRate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strRate + strUnit;

                }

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

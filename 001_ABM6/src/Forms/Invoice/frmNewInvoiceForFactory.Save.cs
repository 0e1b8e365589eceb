/*
 * A partial Windows Forms class that loads a stored factory invoice into the form, resets the
 * form, validates and saves the invoice, and can then print it. Fill_ControlsWithData reads the
 * invoice into the shared ObjInvoice field and pushes its values into the controls. btnSave_Click
 * rebuilds that same object through Set_DataObject and passes it to Save_Factory, with SaveFlag
 * choosing between a new save and an edit. After a successful save, Direct_Print_AfterSave fills
 * the rptInvoice table and either prints the report directly or opens a viewer. Each method
 * catches its own exceptions, then shows and logs a message built from the form and method names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;
using ObbeNix;
using Weldano;
namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceForFactory : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads invoice Id into ObjInvoice and copies its fields into the controls. The combo
        /// boxes must already hold their AmisysItem entries, for example from Clear_Controls, or
        /// the selection loops find nothing and leave the text unchanged. Any exception stops the
        /// fill partway, such as a null field on ToString or an id too large for int.Parse.
        /// Controls set before that point keep their new values.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            //Id = this is IM_Id -auto id use for refrense and read datafrom table
            try
            {
                //Fill control with record data from object return By IL
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForFactory(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The id is turned into a string and parsed back to int, so a value outside the
                // int range throws and ends the fill here.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                
                int i = 0;
                alstDriver.SelText = ObjInvoice.DriverName.ToString();

                i = 0;
                //Fill Combo of Tax Type
                Weldano.AmisysItem Objx = new Weldano.AmisysItem();
                // An item is selected by matching its Value against the invoice's id. The loop
                // does not stop at the first match, so if two items share a Value, the last one's
                // text is shown. With no match, the combo keeps its current text.
                for (i = 0; i < this.cmbtaxtype.Items.Count; i++)
                {
                    Objx = new Weldano.AmisysItem();
                    Objx = (Weldano.AmisysItem)this.cmbtaxtype.Items[i];
                    if (Objx.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        this.cmbtaxtype.Text = Objx.Text;
                    }
                }
                i = 0;
                //Fill combo Of inv Type
                for (i = 0; i < this.cmbInvType.Items.Count; i++)
                {
                    Objx = new Weldano.AmisysItem();
                    Objx = (Weldano.AmisysItem)this.cmbInvType.Items[i];
                    if (Objx.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        //To select Type of Inventory 
                        this.cmbInvType.Text = Objx.Text;
                    }
                }

                i = 0;
                //Fill Combo Of Sales
                for (i = 0; i < this.cmbSales.Items.Count; i++)
                {
                    Objx = new Weldano.AmisysItem();
                    Objx = (Weldano.AmisysItem)this.cmbSales.Items[i];
                    if (Objx.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        //This regarding to account head leadgre
                        this.cmbSales.Text = Objx.Text;
                    }
                }

                //Fill Combo Of Tax 1
                i = 0;
                for (i = 0; i < this.cmbTax1.Items.Count; i++)
                {
                    Objx = new Weldano.AmisysItem();
                    Objx = (Weldano.AmisysItem)this.cmbTax1.Items[i];
                    if (Objx.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        //This is Regarding to Account head leadger
                        this.cmbTax1.Text = Objx.Text;
                    }
                }
                //Fill Combo of Tax 2
                i = 0;
                for (i = 0; i < this.cmbTax2.Items.Count; i++)
                {
                    Objx = new Weldano.AmisysItem();
                    Objx = (Weldano.AmisysItem)this.cmbTax2.Items[i];
                    if (Objx.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        //This is Regarding to Account head leadger
                        this.cmbTax2.Text = Objx.Text;
                    }
                }
                // Only the exact string "Cash" maps to "Cash Sale". Any other value, including an
                // empty string or different casing, shows "Credit Sale". Both texts are the ones
                // Clear_Controls loads into this combo.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else { cmbCashCredit.Text = "Credit Sale"; }

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtlrno.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                txtFormNo.Text = ObjInvoice.From__IM_From.ToString();
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                alstDriver.SelId = ObjInvoice.PartyId__IM_CPartyId;
                alstTransport.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstTransport.SelText = ObjInvoice.HasteName;
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                // The same delivery value fills both the delivery picker text and the plain text
                // box.
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTermsOfPayment.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                //Pass Id to show Item from grid

                Fillgv(Id, ObjInvoice);

                //Fill TextBox Setcharges
                FillSetChargesAndTotal();
                blnGridChanged = true;

                // The received amount is shown only when it is positive. For zero or less, the
                // label and box keep whatever visibility they already had.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // This is set last, so the box shows the stored bill amount even if the totals
                // step above wrote a value there.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ <form Name> ~  <method>()  :   <message> Source
                // : <source>". It is shown to the user and also written to the exception log.
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }

        }

        /// <summary>
        /// Resets the form for a fresh entry. The generic clear runs first and the combos are
        /// refilled afterwards, so they end up populated rather than emptied. Cash/credit defaults
        /// to its first item, "Credit Sale", and the stock combo defaults to "Y".
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstDriver.Clear();
                txtAgentComPer.Text = "";
                alstDelivery.Clear();
                // These two calls rebuild the item group and tax type lists, which
                // Fill_ControlsWithData later relies on for its selection loops.
                Fill_ComboItemGrp();
                Fill_CmbTaxType();
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbstck.Items.Clear();
                cmbstck.Items.Add("Y");
                cmbstck.Items.Add("N");
                cmbstck.Text = cmbstck.Items[0].ToString();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Loads every tax type for Program.MyCmp2 into cmbtaxtype and selects the first one. The
        /// combo is cleared before reading, so an empty result or a read exception leaves it with
        /// no items.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType oTt = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                this.cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> ObjTaxType = new List<ABM6_Account.Defination.TaxType>();
                ObjTaxType = oTt.ReadAllTaxType();
                if (ObjTaxType.Count > 0)
                {
                    for (int i = 0; i < ObjTaxType.Count; i++)
                    {
                        // Each entry pairs the tax type text with its Z_Id as a long. That Value
                        // is what Fill_ControlsWithData compares with the invoice's TaxTypeId.
                        this.cmbtaxtype.Items.Add(new Weldano.AmisysItem(ObjTaxType[i].TaxType__z_taxtype.ToString(), (long)ObjTaxType[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        this.cmbtaxtype.Text = this.cmbtaxtype.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Saves the invoice in a fixed order: date license checks, duplicate number check,
        /// building ObjInvoice, amount checks, customer check, the save itself, grid reset, then an
        /// optional print. Every early return skips the save and the closing "End." log line.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Int64 ResId = 0;
                // Flag stays "T" unless a save call returns 0 or less. Only when it is still "T"
                // is the user asked about printing. If SaveFlag is neither "New" nor "Edit", no
                // save runs, ResId stays 0 and Flag stays "T", so the print prompt still follows.
                string Flag = "T";
                string strMsg = "";
                //this is for license check
                if (MyString.Validate_Date_License(dtpDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                // strMsg is emptied before each check so the warning shows only the current date's
                // message. The invoice, order and LR dates are checked in that order, and the
                // first failure focuses its picker and stops.
                strMsg = "";
                if (MyString.Validate_Date_License(dtpOrderDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }
                strMsg = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                //Check Duplicate Bill Number CompanyIdd and SerialNumber
                List<ABM6_Invoice.Defination.Invoice> ListItem = new List<ABM6_Invoice.Defination.Invoice>();
                // The invoice number box is parsed with int.Parse, so an empty or non-numeric
                // entry throws here, lands in the catch block, and nothing is saved.
                bool yesOrNo = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(this.txtPrefix.Text, this.txtSuffix.Text, int.Parse(this.txtInvNo.Text.ToString()), this.GvId);
                if(yesOrNo==true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtInvNo.Focus();
                    return;
                }
                
                //Set Data in Object befor Save 
                Set_DataObject();
                // These checks read ObjInvoice, so they must come after Set_DataObject has filled
                // it from the form. Example: a bill of 500 with 600 received is rejected by the
                // third check, while 500 received against 500 passes.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cmbGroup.Focus();
                    return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (this.SaveFlag == "New")
                {
                    // The customer check runs only after the item and amount checks have passed,
                    // in both the New and the Edit branch.
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstCustomer.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // A new save passes an empty WhereCondition, while an edit passes
                    // "IM_Id=<id>". For example, invoice 42 gives "IM_Id=42".
                    ObjInvoice.WhereCondition = "";
                    ResId = Program.ObjInvoiceDL.Save_Factory(ObjInvoice);
                    if (ResId > 0)
                    {
                        this.LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(this.LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(this.LogMessage);

                        // After a new save the form is cleared and stays open for the next
                        // invoice. The Edit branch instead closes the form after clearing it.
                        Clear_Controls();
                    }
                    else
                    {
                        this.LogMessage = "Record Not Saved.";
                        MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                        Flag = "F";
                    }
                }
                else if (this.SaveFlag == "Edit")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstCustomer.Focus();
                        return;
                    }

                    // ItemId is set to the id of the invoice being edited before it is saved.
                    this.ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id + "";
                    ResId = Program.ObjInvoiceDL.Save_Factory(ObjInvoice);
                    // An edit counts as updated when the save returns more than 0, as a
                    // new record does at line 278.
                    if (ResId > 0)
                    {
                        this.LogMessage = "Record Update Successfully.";
                        MessageBox.Show(this.LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        this.LogMessage = "Record is not Updated ";
                        MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                        Flag = "F";
                    }
                }
                // The flag is reset after any save attempt, whether it succeeded or not.
                blnGridChanged = false;
                // The grid is emptied and its columns rebuilt through AddColumns only when the
                // save returned a positive result.
                if (ResId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    this.AddColumns();
                }

                // Printing uses the value returned by Save_Factory as the invoice id.
                long Id = ResId;
                // The print mode comes from the company INI file, section SalesInvoiceNew, key
                // PrintFlag, with "Invoice" as the default. It is shown in the prompt text and
                // also chooses the report file.
                string PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "Invoice");
               
                if (Flag == "T")
                {
                    
                    DialogResult msgRes = MessageBox.Show("Do You want to Print "+ PrintFlag, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No skips printing. If DirectFlag is "T" the form closes, and the
                    // method returns before writing the "End." log line.
                    if (msgRes == DialogResult.No)
                    {
                        if (this.DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstCustomer.Focus();
                        return;
                    }
                    else
                    {
                        Direct_Print_AfterSave(Id, PrintFlag);
                    }

                }
               
                // After printing, or when no prompt was shown, the form closes if DirectFlag is
                // "T".
                if (this.DirectFlag == "T"){
                    this.Close();
                    }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prepares the report table and then prints or previews the report for invoice Id. The
        /// table is cleared first and then filled from the invoice. In the reverse order, the rows
        /// just inserted would be deleted before the report reads them.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            try
            {
                //delete record on rptInvoice //For Print Data base on this rptInvoice Table
                int DeleteRecords = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string ReportName = "";
                //Insert into rptInvoice from Invoice 
                //Fill data into RptInvoice table 
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoiceForFactory(Id, "Original", "", PrintFlag, 'Y', "RS");
                ABM_6.Reports.Master.rptViewerCustomer Obj = new ABM_6.Reports.Master.rptViewerCustomer();
                // Only four PrintFlag values are recognised: Challan, Transport, Invoice and
                // InvoiceD. Any other value leaves ReportName empty and the viewer's ReportName
                // unset.
                if(PrintFlag== "Challan")
                {
                    Obj.ReportName = "ChallanNew.rpt";
                    ReportName = "ChallanNew.rpt";
                }
                if (PrintFlag == "Transport")
                {
                    Obj.ReportName = "Transport.rpt";
                    ReportName = "Transport.rpt";
                }
                if (PrintFlag == "Invoice")
                {
                    Obj.ReportName = "Invoice.rpt";
                    ReportName = "Invoice.rpt";
                }
                if (PrintFlag == "InvoiceD")
                {
                    Obj.ReportName = "InvoiceD.rpt";
                    ReportName = "InvoiceD.rpt";
                }
                Obj.ReportPath = Program.oGlobal.RptPath;
                Obj.ParameterFieldCount = 3;
                // Only Items[0] is filled, with the machine id. It is passed along with a
                // parameter count of 3 when printing directly.
                string[] Items = new string[10];
                Items[0] = Program.oGlobal.MacId.ToString();
                // With preview unchecked, the report goes straight to the printer. With preview
                // checked, the viewer gets the machine id and is shown. Exactly one of the two
                // branches runs.
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, Items);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    Obj.item[0] = Program.oGlobal.MacId.ToString();
                    Obj.Show();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
 
        /// <summary>
        /// Splits strPerc, a five-part comma-separated string, into cells of row intRow: column 31,
        /// column 5 (parsed as a double), column 34, column 2, and a final part that decides column
        /// 34's final text. Any commas after the fourth part stay inside that final part. With
        /// fewer than five parts, IndexOf returns -1 and Substring throws, so the catch block
        /// reports the error.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strSetChargesPerc = "";
                strSetChargesPerc = strPerc;
                string strCalOnAmt = strSetChargesPerc.Substring(0, strSetChargesPerc.IndexOf(','));
                // Each step cuts off the leading field and its comma. Trace for "100,5,5,P,#": the
                // remainder becomes "5,5,P,#", then "5,P,#", then "P,#", and finally "#".
                strSetChargesPerc = strSetChargesPerc.Substring(strSetChargesPerc.IndexOf(',') + 1, strSetChargesPerc.Length - strCalOnAmt.Length - 1);

                string strSetChargesPerct = strSetChargesPerc.Substring(0, strSetChargesPerc.IndexOf(','));
                strSetChargesPerc = strSetChargesPerc.Substring(strSetChargesPerc.IndexOf(',') + 1, strSetChargesPerc.Length - strSetChargesPerct.Length - 1);
                double dblSetChargesPerct = Convert.ToDouble(strSetChargesPerct);
                string strSetChargesInRs = strSetChargesPerc.Substring(0, strSetChargesPerc.IndexOf(','));
                strSetChargesPerc = strSetChargesPerc.Substring(strSetChargesPerc.IndexOf(',') + 1, strSetChargesPerc.Length - strSetChargesInRs.Length - 1);

                string strSetChargesType = strSetChargesPerc.Substring(0, strSetChargesPerc.IndexOf(','));
                strSetChargesPerc = strSetChargesPerc.Substring(strSetChargesPerc.IndexOf(',') + 1, strSetChargesPerc.Length - strSetChargesType.Length - 1);

                string strPlusTaxable = strSetChargesPerc;
                dataGridView1[31, intRow].Value = strCalOnAmt;
                dataGridView1[5, intRow].Value = dblSetChargesPerct.ToString();
                dataGridView1[34, intRow].Value = strSetChargesInRs;
                dataGridView1[2, intRow].Value = strSetChargesType;
                // A final part of "#" leaves column 34 as the in-rupees value. Any other final
                // part is appended to it, so "100,5,5,P,T" gives "5T".
                if (strPlusTaxable == "#")
                {
                    dataGridView1[34, intRow].Value = strSetChargesInRs;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strSetChargesInRs + strPlusTaxable;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }


    }
}

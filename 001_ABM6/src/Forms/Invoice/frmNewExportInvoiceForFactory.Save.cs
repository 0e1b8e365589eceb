/*
 * Loads a saved factory export invoice into the form, resets the form for a new entry, fills the
 * tax-type list, saves new or edited invoices, prints after saving and unpacks a comma-separated
 * charge string into grid cells. Fill_ControlsWithData reads the record into the shared ObjInvoice
 * field, and btnSave_Click writes that same field back through Program.ObjInvoiceDL after
 * Set_DataObject has filled it from the controls. After a save, Direct_Print_AfterSave stages
 * report rows and then either prints them or shows them, depending on company INI settings. The
 * save path also relies on the SaveFlag, DirectFlag, GvId and blnGridChanged fields. Every method
 * catches any exception, shows its message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using LorraTor;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using ExpandableGridView;
using ABM6_Quote.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewExportInvoiceForFactory : Form
    {
        /// <summary>
        /// Select record of specified id and fill data in all the controls
        /// </summary>
        /// <param name="Id"></param>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // The record read here becomes the form's current invoice in ObjInvoice, and every
                // control assignment below reads from it.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForFactory(Id);
                this.txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The id is turned into a string and parsed as an int, so a value outside the int
                // range throws and the catch block stops the rest of the fill.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                int j = 0;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                j = 0;
                // Each combo is matched by item Value rather than by text. There is no break, so
                // the last matching item wins, and if nothing matches, the combo keeps its current
                // text.
                Weldano.AmisysItem b;
                for (; j < cmbtaxtype.Items.Count; j++)
                {
                    b = new Weldano.AmisysItem();
                    b = (Weldano.AmisysItem)cmbtaxtype.Items[j];
                    if (b.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        cmbtaxtype.Text = b.Text;
                    }
                }
                j = 0;
                for (; j < cmbInvType.Items.Count; j++)
                {
                    b = new Weldano.AmisysItem();
                    b = (Weldano.AmisysItem)cmbInvType.Items[j];
                    if (b.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        cmbInvType.Text = b.Text;
                    }
                }
                j = 0;
                for (; j < cmbSales.Items.Count; j++)
                {
                    b = new Weldano.AmisysItem();
                    b = (Weldano.AmisysItem)cmbSales.Items[j];
                    if (b.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = b.Text;
                    }
                }
                j = 0;
                for (; j < cmbTax1.Items.Count; j++)
                {
                    b = new Weldano.AmisysItem();
                    b = (Weldano.AmisysItem)cmbTax1.Items[j];
                    if (b.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        cmbTax1.Text = b.Text;
                    }
                }
                j = 0;
                for (; j < cmbTax2.Items.Count; j++)
                {
                    b = new Weldano.AmisysItem();
                    b = (Weldano.AmisysItem)cmbTax2.Items[j];
                    if (b.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        cmbTax2.Text = b.Text;
                    }
                }

                // Only the exact string "Cash" maps to Cash Sale. Any other stored value,
                // including a different letter case, shows as Credit Sale.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtlrno.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;

                txtFrom.Text = ObjInvoice.From__IM_From.ToString();
                txtTo.Text = ObjInvoice.To__IM_To.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();
                // The stored bale number is shown in the flight-number textbox.
                txtFlightNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                txtOtherRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();

                // The delivery-at value sets only the picker's text, not its SelId, and it also
                // fills txtDeliveryAt.
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTermsOfPayment.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // Grid rows are loaded before charges and totals are set, because the charge step
                // works on the filled grid.
                this.Fillgv(Id, ObjInvoice);

                this.FillSetChargesAndTotal();
                // Whatever FillSetChargesAndTotal left in the total box, it ends up showing the
                // stored bill amount.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                // The flag is set to true once loading finishes, and btnSave_Click sets it back to
                // false after a save attempt.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clear all the controls and add new entry
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The generic clear runs first, and the custom pickers and the agent fields are
                // then reset one by one.
                Weldano.AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtAgentComPer.Text = "";
                alstDelivery.Clear();

                // The combos are refilled after the clear, so each new entry starts with fresh
                // lists.
                Fill_ComboItemGrp();
                Fill_CmbTaxType();

                cmbCashCredit.Items.Clear();
                // Credit Sale is added first, so it becomes the default choice.
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_CmbTaxType()
        {
            try
            {
                // Tax types are read for the company held in Program.MyCmp2.
                ABM6_Account.Defination.TaxType s = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> l = new List<ABM6_Account.Defination.TaxType>();
                // If the read returns null, the Count check throws and the catch block reports it.
                // An empty list leaves the combo empty.
                l = s.ReadAllTaxType();
                if (l.Count > 0)
                {
                    for (int i = 0; i < l.Count; i++)
                    {
                        // Each item shows the tax type name and carries its id as Value, which is
                        // what Fill_ControlsWithData matches against.
                        this.cmbtaxtype.Items.Add(new Weldano.AmisysItem(l[i].TaxType__z_taxtype.ToString(), l[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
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

        #region Save Button Event
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The id stays 0 unless a save call returns a positive id, and that value later
                // decides whether the grid is rebuilt and which invoice is printed.
                Int64 id = 0;
                // "T" means the print question is offered. A failed save changes it to "F" so that
                // step is skipped.
                string FrmType = "T";
                // Validate Date, date is valid or not
                string errMsg = "";
                // The three dates are checked in order: invoice, order, then LR. The first failure
                // shows the message, focuses that picker and stops the save.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref errMsg))
                {
                    MessageBox.Show(errMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                errMsg = "";
                if (!MyString.Validate_Date_License(dtpOrderDate.Value, ref errMsg))
                {
                    MessageBox.Show(errMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }

                errMsg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref errMsg))
                {
                    MessageBox.Show(errMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                // int.Parse throws on an empty or non-numeric invoice number, and the outer catch
                // reports it. GvId is passed to the duplicate check along with the prefix, suffix
                // and number.
                bool IsExist = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (IsExist)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // This must run before the amount check, because the bill amount is read from
                // ObjInvoice and not from the controls.
                Set_DataObject();
                // Zero and negative totals are both rejected.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                // The customer check runs only after the duplicate and amount checks, and it is
                // repeated in each branch.
                if (SaveFlag == "New")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    // A new record has an empty condition, while an edit targets its own row. For
                    // example, Id 42 gives "IM_Id=42".
                    ObjInvoice.WhereCondition = "";
                    id = Program.ObjInvoiceDL.Save_FactoryForInvoice(ObjInvoice);


                    if (id > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // A successful new save clears the form so the next invoice can be
                        // entered, while a successful edit also closes the form.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        FrmType = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }

                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    id = Program.ObjInvoiceDL.Save_FactoryForInvoice(ObjInvoice);
                    if (id > 0)
                    {

                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close does not leave the method, so the grid reset and the print step
                        // below still run after an edit.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        FrmType = "F";
                    }
                }
                blnGridChanged = false;
                // The grid's rows and columns are removed and AddColumns rebuilds the layout, but
                // only after a save that returned a positive id.
                if (id > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                Int64 InvId = id;
                // The print choice comes from the SalesInvoiceNew section of the company INI and
                // defaults to "Invoice". It also selects the report in Direct_Print_AfterSave.
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "Invoice");

                if (FrmType == "T")
                {
                    // Answering No closes the form when DirectFlag is "T", focuses the customer
                    // picker and returns before the end-of-method log line.
                    DialogResult DR = MessageBox.Show("Do You want to Print " + PrintFlag, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DR == System.Windows.Forms.DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            Close();
                        }
                        alstCustomer.Focus();
                        return;
                    }
                    Direct_Print_AfterSave(InvId, PrintFlag);
                }
                // Direct-mode forms close after printing or after a failed save, because this
                // check runs in either case.
                if (DirectFlag == "T")
                {
                    Close();
                }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region private direct Print After Save Edit Invoice
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                int count = 0;
                // The report table is emptied first, so the report shows only the rows inserted
                // for this invoice.
                count = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string ReportName = "";
                // Rows for the saved invoice are copied into the report table, marked "Original"
                // and passed the print choice and "DOLLER" as arguments.
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoiceForFactory(Id, "Original", "", PrintFlag, 'Y', "DOLLER");

                Reports.Master.rptViewerCustomer ObjViewer = new Reports.Master.rptViewerCustomer();


                // Challan maps to ChallanNew.rpt, Transport maps to Transport.rpt, and both
                // Invoice and InvoiceD map to ExportInvoice.rpt. Any other value leaves ReportName
                // empty.
                if (PrintFlag == "Challan")
                {
                    ObjViewer.ReportName = "ChallanNew.rpt";
                    ReportName = "ChallanNew.rpt"; // Set only Report Name not path because machin time path is diffrent
                }
                else if (PrintFlag == "Transport")
                {
                    ObjViewer.ReportName = "Transport.rpt";
                    ReportName = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    ObjViewer.ReportName = "ExportInvoice.rpt";
                    ReportName = "ExportInvoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    ObjViewer.ReportName = "ExportInvoice.rpt";
                    ReportName = "ExportInvoice.rpt";
                }


                // Only the report file name is set above, and the folder comes from the global
                // report path.
                ObjViewer.ReportPath = Program.oGlobal.RptPath;
                ObjViewer.ParameterFieldCount = 3;

                // The array has ten slots, but only the first is filled, with this machine's id.
                // The viewer is told three parameter fields.
                string[] PField = new string[10];
                PField[0] = Program.oGlobal.MacId.ToString();

                // PrintFlag is reused here for the preview setting, so the report must already be
                // chosen by this point. The default "T" shows a preview.
                PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();
                if (PrintFlag == "F")
                {
                    // "F" sends the report straight to the printer without opening the viewer.
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, PField);
                }
                else
                {
                    // Any value other than "F" passes the machine id to the viewer and opens it as
                    // a preview.
                    ObjViewer.item[0] = Program.oGlobal.MacId.ToString();
                    ObjViewer.Show();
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


        #region private Get Data From Given String TO Set Charge Precentage
        /// <summary>
        /// The string holds five comma-separated fields in order: id, round, percentage, amount and
        /// type. Everything after the fourth comma counts as the type.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strPerctemp = "";
                string strID;
                string strAmt;
                string strdType;
                string strdRound;
                string strdPerc;

                strPerctemp = strPerc;
                strID = strPerctemp.Substring(0, strPerctemp.IndexOf(','));
                // Each step keeps what follows the first comma. Its length is the current length
                // minus the removed field and its comma.
                strPerctemp = strPerctemp.Substring(strPerctemp.IndexOf(',') + 1, strPerctemp.Length - strID.Length - 1);

                strdRound = strPerctemp.Substring(0, strPerctemp.IndexOf(','));
                Double dblRound = Convert.ToDouble(strdRound);
                strPerctemp = strPerctemp.Substring(strPerctemp.IndexOf(',') + 1, strPerctemp.Length - strdRound.Length - 1);

                // With fewer than five fields, IndexOf returns -1 and Substring throws, so no cell
                // is written.
                strdPerc = strPerctemp.Substring(0, strPerctemp.IndexOf(','));
                strPerctemp = strPerctemp.Substring(strPerctemp.IndexOf(',') + 1, strPerctemp.Length - strdPerc.Length - 1);

                strAmt = strPerctemp.Substring(0, strPerctemp.IndexOf(','));
                strPerctemp = strPerctemp.Substring(strPerctemp.IndexOf(',') + 1, strPerctemp.Length - strAmt.Length - 1);
                // For example, "7,0.5,18,120,%" gives id "7", round 0.5, percentage "18", amount
                // "120" and type "%". The remainder shrinks from "0.5,18,120,%" to "18,120,%",
                // then to "120,%", then to "%".
                strdType = strPerctemp;

                // The id goes to column 31, the round value to column 5, the percentage to column
                // 34 and the amount to column 2.
                this.dataGridView1[31, intRow].Value = strID; //new id
                this.dataGridView1[5, intRow].Value = dblRound.ToString();
                this.dataGridView1[34, intRow].Value = strdPerc;
                this.dataGridView1[2, intRow].Value = strAmt;

                // A "#" type shows the bare percentage. Any other type is appended, so the example
                // above shows "18%".
                if (strdType == "#")
                {
                    this.dataGridView1[34, intRow].Value = strdPerc;
                }
                else
                {
                    this.dataGridView1[34, intRow].Value = strdPerc + strdType;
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

/*
 * Loads a saved sales-return invoice into the form, resets the form, validates and saves a return
 * as new or edited, prints it, and splits a packed charge string into grid cells.
 * Fill_ControlsWithData reads the record into the form-level ObjInvoice and copies its fields to
 * the controls. btnSave_Click rebuilds that same object from the controls through Set_DataObject
 * before saving, so both directions share one object. SaveFlag ("New" or "Edit") picks between an
 * insert and an update, both through Save_Inventory_Return. Every method catches all exceptions,
 * shows the message and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ObbeNix;
using Weldano;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using LorraTor;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnInventory : Form
    {
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // Replaces the shared ObjInvoice with the stored record, so a later save in Edit
                // mode works on this loaded object. If any step below throws, the controls filled
                // before it keep their new values and the rest keep their old ones.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id,"I");

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();


                // int.Parse throws on a non-numeric customer id, which sends control to the catch
                // block and leaves the form only partly filled.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // Scans every item without stopping, so if two items share the value, the last
                // match decides the text. If none match, cmbSales keeps its current text. Every
                // item must be an AmisysItem or the cast throws.
                for (int k = 0; k < cmbSales.Items.Count; k++)
                {
                    AmisysItem objC = new AmisysItem();
                    objC = (AmisysItem)cmbSales.Items[k];
                    if (objC.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = objC.Text;
                    }
                }
                // Only the exact string "Cash" shows as "Cash Sale". Any other value, including a
                // different letter case, shows as "Credit Sale". These texts match the two items
                // that Clear_Controls adds.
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
                // Keeps the prefix as loaded on the object, apart from txtPrefix, which the user
                // may still change before saving.
                ObjInvoice.Edit_Prefix = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();

                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtcustrefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                txtweight.Text = ObjInvoice.Weight__IM_Weight.ToString();
                txtwidth.Text = ObjInvoice.Freight__IM_Freight.ToString();

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                // The grid must be filled before charges and totals are worked out from it. The
                // grid is then flagged as changed.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                blnGridChanged = true;

                // Set after FillSetChargesAndTotal, so the stored bill amount replaces whatever
                // total that call put in txtTotal.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_Controls()
        {
            try
            {

                // The generic clear runs first. The lines after it then reset the list controls
                // and restore the defaults this form needs.
                Weldano.AmiTheme.ClearFormControls(this);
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
                // Rebuilds the combo so "Credit Sale" is index 0 and becomes the default
                // selection.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // This runs after the earlier blanking, so the bale count always ends as "1" after
                // a clear.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                alstItem.SelId = 0;
                alstItem.SelText = "";
                txtSuffix.Text = "SR";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                long h = 0;
                string strMassage = "";

                // The three dates are checked in order. The first one that fails shows its
                // message, takes focus and stops the save, so nothing is written.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strMassage))
                {
                    MessageBox.Show(strMassage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                strMassage = "";
                if (!MyString.Validate_Date_License(dtpOrderDate.Value, ref strMassage))
                {
                    MessageBox.Show(strMassage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }

                strMassage = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strMassage))
                {
                    MessageBox.Show(strMassage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> colInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws a FormatException on an empty or non-numeric invoice number.
                // The catch block reports it and nothing is saved.
                Int32 Invno = int.Parse(txtInvNo.Text.ToString());

                // Checks prefix, suffix and number together, with GvId passed along, before
                // anything is built or saved.
                bool blnDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (blnDuplicate == true)
                {
                    MessageBox.Show("Invoice No  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject must run first, because the item-count and amount checks below
                // read the object it fills from the controls.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // For example, with a bill of 1000 and 1200 received, the save is blocked. Equal
                // amounts are allowed.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A SaveFlag other than "New" or "Edit" saves nothing, but still runs the tail
                // below with h = 0.
                if (SaveFlag == "New")
                {


                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    h = Program.ObjInvoiceDL.Save_Inventory_Return(ObjInvoice);
                    // A return value of 9 means the invoice number clashed when the record was
                    // written. Both dialog answers return here, so 9 never counts as success
                    // below.
                    if (h == 9)
                    {
                        string strAlert = "Bill No " + Invno + "   Already Exists " + Environment.NewLine;
                        strAlert = strAlert + " Do you want to incerement bill no from " + Invno + " to " + (Invno + 1) + " ???";
                        switch (MessageBox.Show(strAlert, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:

                                txtInvNo.Focus();

                                return;
                            case DialogResult.Yes:

                                // For example, if 41 is taken, the number becomes 42 and the whole
                                // handler runs again, including every check. If 42 is also taken,
                                // the same question appears again.
                                txtInvNo.Text = (Invno + 1).ToString();

                                btnSave_Click(sender, e);

                                return;
                        }
                    }



                    // Any other positive result counts as saved, and the form is cleared for the
                    // next entry.
                    if (h > 0)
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
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update is aimed at this record by its IM_Id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    h = Program.ObjInvoiceDL.Save_Inventory_Return(ObjInvoice);

                    if (h == 9)
                    {
                        string strAlert = "Bill No " + Invno + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strAlert);
                        txtInvNo.Focus();
                        return;
                    }

                    // An edit counts as successful only when the result is above 1. A result of
                    // exactly 1 shows "Record is not Updated". A successful edit closes the form
                    // and returns, skipping the tail below.
                    if (h > 1)
                    {

                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                        return;
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                }

                // Reached after any new-record attempt and after a failed edit. The next invoice
                // number is refreshed each time, but the grid is rebuilt empty only when h > 0.
                // After a failed save the rows stay, so the user can retry.
                Get_InvNo();
                blnGridChanged = false;
                if (h > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstcustomerNew.Focus();



                // Focus ends on cmbSales, because this call comes after the customer focus above.
                cmbSales.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            try
            {
                // Clears the report table before copying this invoice into it as a "Duplicate"
                // copy. The report then reads only this invoice's rows.
                int h = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string rptPath = "";
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice_Inventory(Id, "Duplicate", "", PrintFlag, 'Y');

                ABM_6.Reports.Master.rptViewerCustomer objR = new ABM_6.Reports.Master.rptViewerCustomer();
                // PrintFlag picks the report file. Any other value leaves rptPath empty and
                // ReportName unset.
                if (PrintFlag == "Challan")
                {
                    objR.ReportName = "ChallanNew.rpt";
                    rptPath = "ChallanNew.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    objR.ReportName = "Transport.rpt";
                    rptPath = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    objR.ReportName = "Invoice.rpt";
                    rptPath = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    objR.ReportName = "InvoiceD.rpt";
                    rptPath = "InvoiceD.rpt";
                }
                objR.ReportPath = Program.oGlobal.RptPath;

                objR.ParameterFieldCount = 3;

                objR.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                // Only the first slot gets a value, the machine id. The direct-print call below is
                // given a parameter count of 3.
                string[] strValues = new string[10];
                strValues[0] = Program.oGlobal.MacId.ToString();
                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();


                // With preview off, the report goes straight to the printer. With preview on, the
                // viewer opens with the machine id as its first parameter.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptPath, Program.oGlobal.RptPath, 3, strValues);
                }
                else
                {
                    objR.item[0] = Program.oGlobal.MacId.ToString();
                    objR.Show();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc into five comma-separated fields, in this order: set charges, discount
        /// percent, cash discount, other charges and freight. Each field goes into a fixed grid
        /// column of row intRow. Each step takes the text before the first comma and keeps the
        /// remainder for the next step.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, String strPerc)
        {
            try
            {

                String RestCharges;
                RestCharges = strPerc;
                // If fewer than four commas are present, IndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException. That is caught below, and the row keeps the values
                // already written.
                String strSetCharges = RestCharges.Substring(0, RestCharges.IndexOf(','));
                RestCharges = RestCharges.Substring(RestCharges.IndexOf(',') + 1, RestCharges.Length - strSetCharges.Length - 1);
                String strDisPer = RestCharges.Substring(0, RestCharges.IndexOf(','));
                RestCharges = RestCharges.Substring(RestCharges.IndexOf(',') + 1, RestCharges.Length - strDisPer.Length - 1);

                double disc = Convert.ToDouble(strDisPer);

                String strCashDis = RestCharges.Substring(0, RestCharges.IndexOf(','));
                RestCharges = RestCharges.Substring(RestCharges.IndexOf(',') + 1, RestCharges.Length - strCashDis.Length - 1);

                String strOTCharges = RestCharges.Substring(0, RestCharges.IndexOf(','));
                RestCharges = RestCharges.Substring(RestCharges.IndexOf(',') + 1, RestCharges.Length - strOTCharges.Length - 1);
                String strFreight = RestCharges;


                // For "A,10,2,5,#", column 31 gets "A", column 5 gets "10", column 34 gets "2" and
                // column 2 gets "5".
                dataGridView1[31, intRow].Value = strSetCharges;
                dataGridView1[5, intRow].Value = disc.ToString();
                dataGridView1[34, intRow].Value = strCashDis;
                dataGridView1[2, intRow].Value = strOTCharges;


                // "#" marks no freight, so column 34 keeps the cash discount alone. Otherwise the
                // two strings are joined, not added: cash discount "2" with freight "3" gives
                // "23".
                if (strFreight == "#")
                    dataGridView1[34, intRow].Value = strCashDis;
                else
                    dataGridView1[34, intRow].Value = strCashDis + strFreight;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Loads a stored invoice into the form's controls, clears the form back to its defaults, and saves
 * the form's invoice through Program.ObjInvoiceDL, then prints it as an invoice or a delivery
 * challan. The save handler first validates the dates, the invoice number, the sales account, the
 * items and the amounts. It then calls Set_DataObject to build ObjInvoice from the controls and
 * saves it as a new or edited record, depending on SaveFlag. The form-level SaveFlag, DirectFlag,
 * GvId, ObjInvoice and blnGridChanged carry state between these methods. Company INI keys choose
 * the default unit, whether the print prompt appears, and which report is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using MySql.Data.MySqlClient;
using Microsoft.VisualBasic;
using System.Reflection;
using System.Windows.Forms.DataVisualization;

using ABM_6;
using ABM6_Account;
using Weldano;
using LorraTor;
using ABM6_Item;
using ABM6_Invoice;
using IxveRix;
using ABM6_Reference;
using ABM6_Voucher;
using ABM6_Reports;
using ABM6_Challan;
using ABM6_Attendence;
using ABM6_Quote;
using ABM6_Complaint;
using ExpandableGridView;
using SyncModels;
using ABM_6.Forms.Account;
using ABM_6.Reports.Master;
using ClassLibrary1;

using ObbeNix;
using Tools = Microsoft.VisualBasic.Interaction;
using Strings = Microsoft.VisualBasic.Strings;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceEVRARANew : Form
    {
        #region DataObject Interaction

        /// <summary>
        /// Reads the invoice with the "I" flag and copies each field into its control. Calls Fillgv
        /// and then FillSetChargesAndTotal, so the item grid exists before the charges and totals
        /// are worked out. Any exception stops the copy part way, leaves the controls partly
        /// filled, and is shown and logged.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                alstcustomerNew.SelId = Int32.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // A non-null, non-empty challan id list marks the invoice as built from challans,
                // and EditDirectFlag records this as "T".
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    EditDirectFlag = "T";
                }                

                // Searches every item for one whose Value equals the stored sales account id. If
                // none matches, the combo keeps whatever text it had before.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem objItem = new AmisysItem();
                    objItem = (AmisysItem)cmbSales.Items[i];
                    if (objItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = objItem.Text;
                    }
                }

                // Selects the rate list the same way, by matching the item Value against the
                // stored rate list id.
                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {
                    AmisysItem objItem = new AmisysItem();
                    objItem = (AmisysItem)cmbratelist.Items[i];
                    if (objItem.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = objItem.Text;
                    }
                }

                // Only 'Q' shows "Qty"; any other commission flag shows "Rate".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }
                
                // Only the exact string "Cash" maps to "Cash Sale"; every other value shows
                // "Credit Sale".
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
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;

                alstAgent.SelId = Int32.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                // Set after the grid is filled, so the loaded record counts as changed.
                blnGridChanged = true; // for save button enable

                // The received-amount label and box appear only for a positive amount. At zero
                // they keep their current visibility.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // Assigned after FillSetChargesAndTotal, so the box shows the stored bill amount
                // even if that call wrote a computed total into it.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                // Once any amount has been received, the customer can no longer be changed.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a new entry. The generic theme clear runs first, and then the
        /// lookups, text boxes and combos are set to explicit defaults. The sales, item group and
        /// rate list combos are refilled at the end.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();

                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";

                // Rebuilds the list with "Credit Sale" at index 0, so a cleared form defaults to
                // credit.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // The DefaultUnit key defaults to "P" when it is missing. "P" selects PCS and any
                // other value selects MTRS.
                string strInvType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (strInvType == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                // Set after the earlier blanking of the same box, so a cleared form starts with
                // one bale.
                txtNoOfBales.Text = "1";

                chkqtyDisc.Checked = false;
                txtQtyDisc.Visible = false;
                txtQtyDisc.Text = "0";

                fill_comboSales();
                Fill_ComboItemGrp();
                fill_comboRateList();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every check below returns early, after focusing the control at fault, so nothing is
        /// saved until all checks pass. After a save, the number field is refreshed and the user
        /// may be asked whether to print. An exception anywhere, including a non-numeric invoice
        /// number in Int32.Parse, ends in the catch block and is shown and logged.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                #region SaveCode

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : "+ SaveFlag);
                long SaveCount = 0;
                // "T" until a save fails. "F" later suppresses the print prompt.
                string SaveStr = "T";
                string strMsg = "";
                // Each of the four dates goes through the same license date check. strMsg is reset
                // before each call, so the warning text belongs to the date that failed.
                if (! MyString.Validate_Date_License(dtpDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                strMsg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                strMsg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                strMsg = "";
                if (!MyString.Validate_Date_License(dtpOrderDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }
                var objList = new List<ABM6_Invoice.Defination.Invoice>();


                // Kept so that the retry prompt below can offer this number plus one.
                var MaxBillNo = Int32.Parse(txtInvNo.Text.ToString());
                // GvId is passed with the prefix, suffix and number, so the duplicate check can
                // take the record being edited into account.
                var blnFlag = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, Int32.Parse(txtInvNo.Text.ToString()), GvId);   

                if (blnFlag)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                } 

                long SalesAccId = ((AmisysItem)cmbSales.SelectedItem).Value;
                // Choosing the rate difference or goods return account instead of a real sales
                // account is allowed only after the user confirms it.
                if (SalesAccId == Program.oGlobal.RateDiffAcc | SalesAccId == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult oDr = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (oDr == DialogResult.No)
                    {
                        cmbSales.Focus();
                        return;
                    }
                }

                // Must run before the checks below, because they read the item list, the bill
                // amount and the received amount from ObjInvoice, not from the controls.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult oDr = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (oDr == DialogResult.No)
                    {
                        return;
                    }
                }               



                // Example: a bill of 500 with 600 already received is refused. A bill of 600 with
                // 600 received is allowed.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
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

                    // New records are saved with an empty where condition.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                   

                    SaveCount = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // The code treats a return of 9 as an invoice number clash. Example: if 120
                    // clashes and the user answers Yes, the box becomes 121 and the handler runs
                    // again from the start, repeating every check. The return that follows stops
                    // this outer call, so it doesn't also report a result.
                    if (SaveCount == 9)
                    {
                        var msg = "Bill No " + MaxBillNo + "   Already Exists " + Environment.NewLine;
                        msg = msg + " Do you want to incerement bill no from " + MaxBillNo + " to " + (MaxBillNo + 1) + " ???";
                        switch (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (MaxBillNo + 1).ToString();
                                this.btnSave_Click(sender, e);
                                return;
                        }
                    }

                    // Any positive return counts as saved, and the form is cleared for the next
                    // entry.
                    if (SaveCount > 0)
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
                        SaveStr = "F";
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

                    // GvId is taken from the loaded record so it matches the id used in the where
                    // condition below.
                    GvId = Convert.ToInt64( ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    // Limits the update to the loaded invoice's IM_Id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    SaveCount = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // In edit mode a number clash gives no offer to increment; the user has to
                    // change the number by hand.
                    if (SaveCount == 9)
                    {
                        var msg = "Bill No " + MaxBillNo + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(msg);
                        txtInvNo.Focus();
                        return;
                    }
                    // Edit counts only a return above 1 as success, so a return of exactly 1 is
                    // reported as "not updated". On success the form is cleared and closed.
                    if (SaveCount > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        SaveStr = "F";
                    }
                }


                // The grid is marked unchanged whether or not the save succeeded.
                blnGridChanged = false;
                // After a save, the rows and the column layout are both dropped, and AddColumns
                // rebuilds the empty grid's columns.
                if (SaveCount > 0)
                {
                    dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        AddColumns();
                }
                    
                // Called on every path that reaches here, including a failed save, to refresh the
                // invoice number.
                Get_InvNo();                

                alstcustomerNew.Focus();

                        #endregion

                // The value returned by Save is what the print routines receive as the record
                // reference.
                long NewId = SaveCount;
                // PrintFlag is read twice with different defaults. With "InvoiceD" as the default
                // here, a missing key routes printing to the invoice report.
                var strPrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // After a successful save, SaveStr is read again from the PrintFlag key with a
                // default of "F". The "F" set above when the save failed is kept, so no print
                // prompt appears then.
                if (SaveStr != "F")
                    SaveStr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");

                if (SaveStr != "F")
                {
                    // Answering No skips printing. If DirectFlag is "T" the form closes; otherwise
                    // focus returns to the customer field.
                    var Pres = MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Pres == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }


                    // Only the exact value "Challan" prints the delivery challan; any other value,
                    // including the "InvoiceD" default, prints the invoice.
                    if (strPrintFlag == "Challan")
                    {
                       Print_DelivaryChallan_Double(NewId.ToString(), strPrintFlag);                        
                    }
                    else
                    {
                        Print_Invoice1(NewId.ToString());
                    }
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                
                    
                if (SaveStr == "F")
                   { alstcustomerNew.Focus(); }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

                // Forms opened with DirectFlag "T" close at the end of every path that gets this
                // far.
                if (DirectFlag == "T")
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
       
        #endregion
        #region User Define Method
        /// <summary>
        /// Asks the user for report types through a modal dialog, then opens one or two report
        /// viewers with the same parameters. There is no try/catch here, so an exception goes back
        /// to the caller.
        /// </summary>
        public void Print_Invoice1(string StrRefIds )
        {
            int intcounter = dataGridView1.Rows.Count - 1;

            string strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
            // The dialog's item, Ids and ReportNameInvoice are read only after ShowDialog returns,
            // so they reflect the user's choices.
            var f = new frmInvoiceMultiTypeNew();
            f.SectionName = "DBSalesInvoiceList";
            f.InvoiceFlag = "OLD";
            f.ShowDialog();
            var item = f.item;
            string[] AReportName;
            string Ids = f.Ids;

            // When item is non-empty, ReportNameInvoice needs at least one entry, because index 0
            // is read unconditionally.
            AReportName = f.ReportNameInvoice;
            // An empty selection prints nothing.
            if (item.Length == 0)
            {
            }
            else
            {
                var arlength = item.Length;

                string HeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                rptViewer o = new rptViewer();                
                o.ReportName = AReportName[0].ToString() + ".rpt";

                // R2 falls back to the first report name, so one name gives equal names. Example:
                // names X and Y open X.rpt and then Y.rpt. Names X alone, or X and X, open X.rpt
                // once.
                string R2= AReportName[0].ToString() + ".rpt";
                if (AReportName.Length > 1)
                {
                    R2 = AReportName[1].ToString() + ".rpt";
                }

                if (R2 == o.ReportName)
                {
                    o.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        // An unchecked preview box means the viewer prints directly.
                        o.DirectPrint = "T";
                    }
                    // MaxCounter1 defaults to "20" and is passed to the report as DMFactor.
                    string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    var ML = new List<AmisysItem>();
                    ML.Add(new AmisysItem("HeaderVisible", 0L, HeaderVisible, 0));
                    // strIds1 is the reference passed in by the caller; strIds2 is the Ids string
                    // returned by the type dialog.
                    ML.Add(new AmisysItem("strIds1", 0L, StrRefIds, 0));
                    ML.Add(new AmisysItem("strIds2", 0L, Ids, 0));
                    ML.Add(new AmisysItem("DMFactor", 0L, MaxCounter1, 0));
                    ML.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0));

                    o.ParameterList = ML;
                    o.Show();
                }
                else
                {
                    o.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        o.DirectPrint = "T";
                    }
                    string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    var ML = new List<AmisysItem>();
                    ML.Add(new AmisysItem("HeaderVisible", 0L, HeaderVisible, 0));
                    ML.Add(new AmisysItem("strIds1", 0L, StrRefIds, 0));
                    ML.Add(new AmisysItem("strIds2", 0L, Ids, 0));
                    ML.Add(new AmisysItem("DMFactor", 0L, MaxCounter1, 0));
                    ML.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0));

                    o.ParameterList = ML;
                    o.Show();

                    // A separate viewer object is created for the second report, so the first one
                    // keeps its own name and parameters.
                    o = new rptViewer();
                    o.ReportName = AReportName[1].ToString() + ".rpt";
                    o.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        o.DirectPrint = "T";
                    }
                    MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");


                     ML = new List<AmisysItem>();
                    ML.Add(new AmisysItem("HeaderVisible", 0L, HeaderVisible, 0));
                    ML.Add(new AmisysItem("strIds1", 0L, StrRefIds, 0));
                    ML.Add(new AmisysItem("strIds2", 0L, Ids, 0));
                    ML.Add(new AmisysItem("DMFactor", 0L, MaxCounter1, 0));
                    ML.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0));

                    o.ParameterList = ML;

                    o.Show();


                }
            }
        }

        /// <summary>
        /// Chooses the report file and its heading text from Flag, then opens a viewer with six
        /// parameters. Example: "Challan" gives rptDeliveryChallanReport with the delivery challan
        /// heading. "Transport" gives rptTransportCopy with the same heading. "Challan-Double"
        /// gives DeliveryChallanReportDouble. Any other Flag keeps the default report with the
        /// packing slip heading.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {

            string HeaderVisible = "N";
            string WithRate = "T";
            if (ChkWithAddress.Checked)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            // WithRate stays "T" only while chkWithOutrate is checked; unchecked gives "F".
            if (!chkWithOutrate.Checked)
            {
                WithRate = "F";
            }
            string AOption="D E L I V E R Y  C H A L L A N";
            rptViewer o = new rptViewer();
            o.ReportName = "rptDeliveryChallanReport.Rpt";
            if (Flag == "Challan" || Flag == "Transport")
            {
                AOption = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                o.ReportName = "DeliveryChallanReportDouble.Rpt";
                AOption = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                AOption = "P A C K I N G   S L I P";
            }            
            o.ReportPath = Program.oGlobal.RptPath;
            // Applied after the heading choice, so "Transport" keeps the delivery challan heading
            // but replaces the report file.
            if (Flag == "Transport")
            {
                o.ReportName = "rptTransportCopy.Rpt";
            }

            if (chkPrintPreview.Checked == false)
            {
                o.DirectPrint = "T";
            }

            // Reads MaxCounter1 from the ChallanList section, not the invoice section; it also
            // defaults to "20".
            string ChallanMaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            var ML = new List<AmisysItem>();

            ML.Add(new AmisysItem("HeaderVisible", 0L, HeaderVisible, 0));
            ML.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0));
            ML.Add(new AmisysItem("DMFactor", 0L, ChallanMaxCounter1, 0));
            ML.Add(new AmisysItem("Header", 0L, AOption, 0));
            ML.Add(new AmisysItem("strIds1", 0L, StrRefIds, 0));
            ML.Add(new AmisysItem("WithRate", 0L, WithRate, 0));

            o.ParameterList = ML;
            o.Show();
        }

        #endregion

        /// <summary>
        /// Splits a comma-separated string into five fields and writes them into grid columns 31,
        /// 5, 34 and 2 of the given row. Example: "P,5,A,1,#" gives "P", 5, "A" and "1"; the "#"
        /// suffix leaves column 34 as "A", while a suffix "X" makes it "AX".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str = "";
                str = strPerc;
                // Each step takes the text before the first comma, then keeps the text after it.
                // Its length is the remaining length minus the field minus one. In the example
                // this goes "P,5,A,1,#", then "5,A,1,#", "A,1,#", "1,#", "#".
                string colTypeName = str.Substring(0, str.IndexOf(','));

                str = str.Substring(str.IndexOf(',') + 1, str.Length - colTypeName.Length - 1);
                string strTypeValue = str.Substring(0, str.IndexOf(','));

                str = str.Substring(str.IndexOf(',') + 1, str.Length - strTypeValue.Length - 1);

                // A non-numeric second field throws here. The grid is written only after all
                // parsing, so a bad string leaves the row unchanged and the error is shown and
                // logged.
                double ColTypeValue = Convert.ToDouble(strTypeValue);

                string strSumTypeName = str.Substring(0, str.IndexOf(','));     //A

                str = str.Substring(str.IndexOf(',') + 1, str.Length - strSumTypeName.Length - 1);
                // With fewer than four commas, IndexOf returns -1 and Substring throws, so this
                // also ends in the catch block with the row untouched.
                string strHd_ItemGCId = str.Substring(0, str.IndexOf(','));     //1

                str = str.Substring(str.IndexOf(',') + 1, str.Length - strHd_ItemGCId.Length - 1);
                string strSuffix = str;                                    //#
                dataGridView1[31, intRow].Value = colTypeName;
                dataGridView1[5, intRow].Value = ColTypeValue.ToString();
                dataGridView1[34, intRow].Value = strSumTypeName;
                dataGridView1[2, intRow].Value = strHd_ItemGCId;
                // "#" marks an empty suffix. Any other text is appended to the sum type name.
                if (strSuffix == "#")
                {
                    dataGridView1[34, intRow].Value = strSumTypeName;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strSumTypeName + strSuffix;
                }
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

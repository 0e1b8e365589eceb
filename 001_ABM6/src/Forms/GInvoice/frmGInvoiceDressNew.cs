/*
 * Builds and fills a sales invoice entry form. The invoice header and line items are copied from
 * the controls and the grid into the shared ObjInvoice object, and stored lines are loaded back
 * into that grid. Fillgv and Set_DataObject use the same grid column layout. Only rows marked "I"
 * in column 10 become invoice lines on save, and Fillgv writes that marker on every row it loads.
 * Set_DataObject calls SetChargesAndTotal before it derives the reference amount and the cleared
 * flag, so those two values depend on that call. The other methods fill the rate list combo,
 * filter numeric key presses, set the print preview box from the company INI file and apply the
 * theme on load. Each method catches its own exceptions, then shows the message and writes it to
 * the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Item;
using IxveRix;
using ABM6_Reports;
using ABM6_Voucher;
using ABM6_Challan;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressNew : Form
    {
        /// <summary>
        /// Field initialisers run before this body. They include the challan and order data-layer
        /// objects built from Program.MyCmp2 and Program.oGlobal, so those globals must be ready
        /// before the form is created.
        /// </summary>
        public frmGInvoiceDressNew()
        {
            InitializeComponent();
        }
        #region Temprory Variable
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Starts empty and is not read or written by the methods here.
        /// </summary>
        private string BlockCustomerMaster = "";
        public string Flag = "N";
        public string SFlag = "F";

        /// <summary>
        /// The pending order list form is created together with this form, even if it is never
        /// shown.
        /// </summary>
        private Forms.Order.frmPendingDressOrderList frm = new Forms.Order.frmPendingDressOrderList();
        /// <summary>
        /// Copied into the invoice header and into every line built by Set_DataObject, so all lines
        /// share one order id.
        /// </summary>
        public long SelectedOrderId = 0;
        public long EditOrderId = 0;
        /// <summary>
        /// Set_DataObject stamps the entry date only while this is "New". Any other value keeps the
        /// stored entry date and updates only the modified date.
        /// </summary>
        public string SaveFlag = "New";
        baseAccount ObjAccount = new baseAccount();
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        private bool blnGridChanged = false;
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        /// <summary>
        /// Written unchanged into the invoice's challan id field. It is an empty string unless
        /// other code sets it.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        /// <summary>
        /// Both round-off flags are copied into the invoice header as they stand, and both stay
        /// empty unless set elsewhere.
        /// </summary>
        string TDSRoundOffFlag = "";
        string TCSRoundOffFlag = "";

        /// <summary>
        /// Read from the global settings once, when the form is constructed. Later changes to the
        /// global value do not reach this form.
        /// </summary>
        double TcsPer = Program.oGlobal.TcsPer;
        double Discount = 0;

        double ClosingBal = 0;
        double CreaditLimit = 0;

        /// <summary>
        /// Set_DataObject appends to this string and never clears it, so a second save on the same
        /// form logs the first save's text again before the new values.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        #endregion

        #region Set Master Methods
        /// <summary>
        /// Copies the form into ObjInvoice, first the header and then the lines. Returns true when
        /// every field converted, and false once any parse or cast throws. On false the message has
        /// already been shown and logged, and ObjInvoice may be partly filled, so callers should
        /// not save it.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.TDSRndFlag__IM_TDSRndFlag = TDSRoundOffFlag;
                ObjInvoice.TCSRndFlag__IM_TCSRndFlag = TCSRoundOffFlag;

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.Time__IM_Time = dtpTime.Value;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // Each combo's SelectedValue is parsed as an integer. An empty selection or a
                // non-numeric value throws here and makes the method return false.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());

                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                // The rate list combo holds AmisysItem entries, with a placeholder "------" at
                // value 0 first. If nothing is selected, the cast yields null and reading Value
                // throws.
                ObjInvoice.RateListId__IM_RateListId = (cmbratelist.SelectedItem as AmisysItem).Value; ;

                // The customer chosen in the list supplies the header id, and the same id is used
                // below to read the account's address, GST number and distance.
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The running number must be a whole number. An empty text box throws a
                // FormatException and ends the save with false.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";

                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString += txtLrNo.Text.ToString() + " ,";

                // Only the exact text "Cash Sale" gives "Cash". Every other text, an empty one
                // included, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.IsService__IM_IsService = chkisService.Checked;

                // The sales combo is bound to data rows, so the selected item is cast to
                // DataRowView to reach the account's own columns.
                DataRowView dr1 = (DataRowView)cmbSales.SelectedItem;
                DataRow drr = dr1.Row;
                // Starts at "T" and takes the sales account's AD_CtPerson5 value only when that
                // value is non-empty. For example, "F" there gives "F", and a blank cell leaves
                // "T".
                ObjInvoice.AddInStock__IM_AddInStock = "T";
                if (drr["AD_CtPerson5"].ToString() != null && drr["AD_CtPerson5"].ToString() != "")
                {
                    ObjInvoice.AddInStock__IM_AddInStock = drr["AD_CtPerson5"].ToString();
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                ABM6_Account.Account acc = new ABM6_Account.Account();
                // Reads the customer account once to copy its printing address, GST number and
                // distance. The distance can still be replaced from the distance text box further
                // down.
                acc = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = acc.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = acc.AccDetails.CGSTNo__AD_CGSTNo;
                ObjInvoice.Distance__IM_Distance = acc.AccDetails.Distance__AD_Distance;
                MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";

                // The haste id is converted through its string form to Int32, and its display text
                // is kept next to it for logging.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString += " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString += " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";
                // The bale count is set only when the box has text. It is converted to Int16, so a
                // value above 32767 throws and the method returns false.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString += txtNoOfBales.Text.ToString() + " ,";
                }
                // Same time-stripping as the invoice date. It applies to the challan,
                // LR and order dates below as well.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                // Commission percent and payment days are set only when their boxes are filled.
                // Otherwise the object keeps whatever value it already held.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                // The transport text is logged here, but it is copied into the object only later,
                // together with the transport id.
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjInvoice.From__IM_From = txtFrom.Text.ToString();
                MasterLogString += txtFrom.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text.ToString();
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                ObjInvoice.IsExportIGST__IM_IsExportIGST = chkIsIGST.Checked;

                // Transport mode and vehicle type are always written as fixed values, "Road" and
                // "Regular". Only the vehicle number comes from the form.
                ObjInvoice.TransMode__IM_TransMode = "Road";
                ObjInvoice.vehicleType__IM_vehicleType = "Regular";
                ObjInvoice.vehicleNo__IM_vehicleNo = txtvehicleNo.Text.ToString();
                // A non-empty distance box overrides the distance copied from the customer
                // account. For example, an account distance of 120 with "85" typed gives 85.
                if (txtDistance.Text.ToString() != "")
                {
                    ObjInvoice.Distance__IM_Distance = Convert.ToInt32(txtDistance.Text.ToString());
                }

                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                // Net amount takes the received amount as it is at this moment, before
                // SetChargesAndTotal runs below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                ObjInvoice.EwayBillNo__IM_EwayBillNo = txtEwayBillNo.Text.ToString();

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // RefAmt takes GTaxable as it stands after this call, and the cleared flag
                // compares BillAmt and ReceivedAmount after it. Moving this call below those lines
                // would change both results.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // Header discount percent is reset to 0 here. The line loop below then overwrites
                // it with the percent of each line that has one above zero, so the last such line
                // wins. For example, lines with 5, 0 and 3 leave 3.
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                // The flag is "F" while the bill exceeds what was received, and "T" otherwise. For
                // example, a bill of 1000 with 600 received gives "F", and 1000 received gives
                // "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                #endregion

                #region transactionObjectSet

                // Empties the line list by removing from the last index down to 0, so no removal
                // shifts an index that is still to be visited. The list is then rebuilt from the
                // grid on each call.
                Int32 i = ObjInvoice.InvoiceItemDetail.Count;
                if (i > 0)
                {
                    for (int j = i - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }

                // The transaction log text is reset once per call. It then gains one suffix per
                // line and is written after each line, so the second line's entry repeats the
                // first one's suffix.
                TransactionLogString = "frmGInvoiceDressNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    // Only rows marked "I" in column 10 become invoice lines, and all other rows
                    // are skipped. Fillgv sets this marker on every row it loads.
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction ObjIT = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // Serial number, id, item id, item name and the size, description,
                        // stock-flag and total columns are converted with no empty check. An empty
                        // cell in any of them throws and fails the whole save.
                        ObjIT.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, k].Value.ToString());
                        ObjIT.Id__IT_Id = Convert.ToInt64(dataGridView1[1, k].Value.ToString());
                        if (dataGridView1[2, k].Value != null && dataGridView1[2, k].Value.ToString() != "")
                        {
                            ObjIT.GroupNo = Convert.ToInt32(dataGridView1[2, k].Value.ToString());
                        }
                        ObjIT.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, k].Value.ToString());
                        ObjIT.OrderId__IT_OrderId = SelectedOrderId;
                        ObjIT.ItemName = dataGridView1[5, k].Value.ToString();
                        if (dataGridView1[6, k].Value != null && dataGridView1[6, k].Value.ToString() != "")
                        {
                            ObjIT.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, k].Value.ToString());
                        }
                        ObjIT.Desc2__IT_Desc2 = dataGridView1[7, k].Value.ToString();
                        ObjIT.StockFlag__IT_StockFlag = dataGridView1[8, k].Value.ToString();
                        // Column 21 supplies both the third description and the size of the line.
                        ObjIT.Desc3__IT_Desc3 = dataGridView1[21, k].Value.ToString();//Size
                        ObjIT.Size__IT_Size = dataGridView1[21, k].Value.ToString();//item Size
                        ObjIT.Desc4__IT_Desc4 = dataGridView1[16, k].Value.ToString();
                        if (dataGridView1[17, k].Value != null && dataGridView1[17, k].Value.ToString() != "")
                        {
                            ObjIT.Godown__IT_Godown = dataGridView1[17, k].Value.ToString();
                        }
                        if (dataGridView1[28, k].Value != null && dataGridView1[28, k].Value.ToString() != "")
                        {
                            ObjIT.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, k].Value.ToString());
                        }
                        if (dataGridView1[29, k].Value != null && dataGridView1[29, k].Value.ToString() != "")
                        {
                            ObjIT.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, k].Value.ToString());
                        }
                        if (dataGridView1[33, k].Value != null && dataGridView1[33, k].Value.ToString() != "")
                        {
                            ObjIT.InvQty__IT_InvQty =Convert.ToDouble(dataGridView1[33, k].Value.ToString());
                        }
                        ObjIT.RateType__IT_RateType = dataGridView1[31, k].Value.ToString();
                        // For any rate type other than "P", stock quantity equals metres. For
                        // example, rate type "M" with 40 metres stores 40, and "P" leaves the
                        // stock quantity unchanged.
                        if (ObjIT.RateType__IT_RateType != "P")
                        {
                            ObjIT.StockQty__IT_StockQty = ObjIT.Mtrs__IT_Mtrs;
                        }
                        if (dataGridView1[34, k].Value != null && dataGridView1[34, k].Value.ToString() != "")
                        {
                            ObjIT.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, k].Value.ToString());
                        }
                        ObjIT.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, k].Value.ToString());
                        if (dataGridView1[12, k].Value != null && dataGridView1[12, k].Value.ToString() != "")
                        {
                            ObjIT.HSNId__IT_HSNId = long.Parse(dataGridView1[12, k].Value.ToString());
                        }
                        if (dataGridView1[40, k].Value != null && dataGridView1[40, k].Value.ToString() != "")
                        {
                            ObjIT.Remark4__IT_Remark4 = dataGridView1[40, k].Value.ToString();
                        }
                        if (dataGridView1[41, k].Value != null && dataGridView1[41, k].Value.ToString() != "")
                        {
                            ObjIT.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, k].Value.ToString());
                        }
                        // Only a positive line discount updates the header percent. A line with 0
                        // or an empty cell leaves the previous value.
                        if (ObjIT.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = ObjIT.DiscPer__IT_DisPer;
                        }
                        if (dataGridView1[42, k].Value != null && dataGridView1[42, k].Value.ToString() != "")
                        {
                            ObjIT.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, k].Value.ToString());
                        }
                        if (dataGridView1[45, k].Value != null && dataGridView1[45, k].Value.ToString() != "")
                        {
                            ObjIT.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, k].Value.ToString());
                        }
                        if (dataGridView1[46, k].Value != null && dataGridView1[46, k].Value.ToString() != "")
                        {
                            ObjIT.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, k].Value.ToString());
                        }
                        if (dataGridView1[47, k].Value != null && dataGridView1[47, k].Value.ToString() != "")
                        {
                            ObjIT.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, k].Value.ToString());
                        }
                        if (dataGridView1[48, k].Value != null && dataGridView1[48, k].Value.ToString() != "")
                        {
                            ObjIT.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, k].Value.ToString());
                        }
                        if (dataGridView1[49, k].Value != null && dataGridView1[49, k].Value.ToString() != "")
                        {
                            ObjIT.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, k].Value.ToString());
                        }
                        if (dataGridView1[50, k].Value != null && dataGridView1[50, k].Value.ToString() != "")
                        {
                            ObjIT.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, k].Value.ToString());
                        }
                        if (dataGridView1[51, k].Value != null && dataGridView1[51, k].Value.ToString() != "")
                        {
                            ObjIT.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, k].Value.ToString());
                        }
                        if (dataGridView1[52, k].Value != null && dataGridView1[52, k].Value.ToString() != "")
                        {
                            ObjIT.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, k].Value.ToString());
                        }
                        // A positive IGST percent is the whole GST rate. Otherwise the rate is
                        // CGST plus SGST. For example, 2.5 and 2.5 give 5, and an IGST of 12 gives
                        // 12 whatever the other two hold.
                        if (ObjIT.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjIT.GSTPer__IT_GSTPer = ObjIT.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            ObjIT.GSTPer__IT_GSTPer = ObjIT.SGSTPer__IT_SGSTPer + ObjIT.CGSTPer__IT_CGSTPer;
                        }
                        if (dataGridView1[55, k].Value != null && dataGridView1[55, k].Value.ToString() != "")
                        {
                            ObjIT.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, k].Value.ToString());
                        }
                        // Every line copies the same export-IGST checkbox state as the header.
                        ObjIT.IsExportIGST__IT_IsExportIGST = chkIsIGST.Checked;
                        ObjInvoice.InvoiceItemDetail.Add(ObjIT);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        #endregion

        #region Check Box Methods
        /// <summary>
        /// Reads PrintPreview from section SalesInvoiceNew of the company INI file, with "T" as the
        /// default when the key is absent. "T" checks the box, "F" clears it, and any other value
        /// leaves it as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreview;
                PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region fillMethods

        /// <summary>
        /// Loads the stored lines for invoice Id into the grid, using the column layout that
        /// Set_DataObject reads back. Every loaded row gets "I" in column 10, so saving without
        /// changes rebuilds the same lines.
        /// </summary>
        public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> LstInvoicetran = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // The second argument is passed as 0. An empty result adds no rows and leaves the
                // grid as it was.
                LstInvoicetran = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                // The changed flag is cleared before the rows are inserted, so filling the grid
                // does not count as a user edit in this flag.
                blnGridChanged = false;
                for (int k = 0; k < LstInvoicetran.Count; k++)
                {
                    // Each row is inserted at k + 1, so the first loaded line lands at index 1 and
                    // row 0 stays above the loaded lines. Serial numbers run 1 to Count, matching
                    // the row index.
                    dataGridView1.Rows.Insert(k + 1, 1);
                    dataGridView1[0, k + 1].Value = k + 1;
                    // Column 1 gets the invoice Id on every row. Set_DataObject reads this column
                    // back into each line's id field.
                    dataGridView1[1, k + 1].Value = Id;
                    dataGridView1[2, k + 1].Value = LstInvoicetran[k].GroupNo;
                    // Group name in column 3 and HSN code in column 11 are display values.
                    // Set_DataObject does not read either of them back.
                    dataGridView1[3, k + 1].Value = LstInvoicetran[k].GrpName;
                    dataGridView1[4, k + 1].Value = LstInvoicetran[k].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, k + 1].Value = LstInvoicetran[k].ItemName.ToString();
                    dataGridView1[6, k + 1].Value = LstInvoicetran[k].ChallanId__IT_ChallanId.ToString();
                    dataGridView1[10, k + 1].Value = "I";
                    dataGridView1[7, k + 1].Value = LstInvoicetran[k].Desc2__IT_Desc2;
                    dataGridView1[8, k + 1].Value = LstInvoicetran[k].StockFlag__IT_StockFlag;
                    dataGridView1[21, k + 1].Value = LstInvoicetran[k].Desc3__IT_Desc3;
                    dataGridView1[16, k + 1].Value = LstInvoicetran[k].Desc4__IT_Desc4;
                    dataGridView1[17, k + 1].Value = LstInvoicetran[k].Godown__IT_Godown;
                    dataGridView1[31, k + 1].Value = LstInvoicetran[k].RateType__IT_RateType.ToString();
                    dataGridView1[33, k + 1].Value = Convert.ToDouble(LstInvoicetran[k].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, k + 1].Value = Convert.ToDouble(LstInvoicetran[k].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, k + 1].Value = Convert.ToDouble(LstInvoicetran[k].Mtrs__IT_Mtrs.ToString());
                    // Stock quantity is shown in column 32, but Set_DataObject does not read this
                    // column. On save it sets stock quantity from metres for rate types other than
                    // "P".
                    dataGridView1[32, k + 1].Value = LstInvoicetran[k].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, k + 1].Value = LstInvoicetran[k].Rate__IT_Rate.ToString();
                    dataGridView1[35, k + 1].Value = LstInvoicetran[k].Total1__IT_Total1.ToString();
                    dataGridView1[11, k + 1].Value = LstInvoicetran[k].HSNCode;
                    dataGridView1[12, k + 1].Value = LstInvoicetran[k].HSNId__IT_HSNId;
                    dataGridView1[40, k + 1].Value = LstInvoicetran[k].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, k + 1].Value = LstInvoicetran[k].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, k + 1].Value = LstInvoicetran[k].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, k + 1].Value = LstInvoicetran[k].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, k + 1].Value = LstInvoicetran[k].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, k + 1].Value = LstInvoicetran[k].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, k + 1].Value = LstInvoicetran[k].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, k + 1].Value = LstInvoicetran[k].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, k + 1].Value = LstInvoicetran[k].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, k + 1].Value = LstInvoicetran[k].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, k + 1].Value = LstInvoicetran[k].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, k + 1].Value = LstInvoicetran[k].SubTotal__IT_SubTotal.ToString();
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
        /// Rebuilds the rate list combo from the accounts in the group set by
        /// Program.oGlobal.RateListAcc. The placeholder "------" with value 0 always comes first
        /// and is the item shown after filling, so an empty group leaves only that placeholder.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------",0));
                if (lstAccount.Count > 0)
                {
                    for (int i = 0; i < lstAccount.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId));
                    }
                }
                // Setting the text to the first item's string selects the placeholder, which is
                // the entry Set_DataObject reads when the user picks no rate list.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region KeyPressEvents
        /// <summary>
        /// Lets a text box accept only digits, backspace and one decimal point. Character codes 48
        /// to 57 are digits, 8 is backspace and 46 is the point.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text already holds a point, a second point is refused. For example,
                // typing '.' after "12" is accepted, and typing it after "12.5" is rejected.
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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
        #endregion

        #region form_Load
        /// <summary>
        /// Applies the shared theme to every control and then puts focus on the customer list, so
        /// entry starts with the customer.
        /// </summary>
        private void frmGInvoiceDressNew_Load(object sender, EventArgs e)
        {
            try
            {
                // The start entry goes to the form log and the end entry to the general log.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Timer

        /// <summary>
        /// Clock settings with default values: enabled "T", auto-update "F", interval 60 and format
        /// "24H". None of them is read by the methods here.
        /// </summary>
        string TimeEnable = "T";
        string TimeAutoUpdate = "F";
        int TimeInterval = 60;
        string TimeFormate = "24H";
        /// <summary>
        /// With System.Windows.Forms imported and no other timer namespace in use, this is the
        /// WinForms timer. It is created together with the form and is not started here.
        /// </summary>
        Timer timer = new Timer();

        #endregion
    }
}

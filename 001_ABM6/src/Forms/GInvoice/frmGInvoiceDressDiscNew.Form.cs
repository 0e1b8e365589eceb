// The members of the dress GST invoice with two discounts that no piece holds and its other pieces
// call (its state, constructor, Set_DataObject, Fill_ControlsWithData, Clear_Controls,
// btnSave_Click, Print_Invoice1, Clear_GridTextBoxes), as its twin frmGInvoiceDressDiscNew has them,
// with the line columns its own Add and Fillgv write: the bale number in 23, the second discount
// in 39 (as typed), 43 (percent) and 44 (amount); it keeps no stock flag or godown on a line.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM6_Account;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscNew : Form
    {
        /// <summary>
        /// Only builds the designer controls. Field initializers run before this body, so
        /// ObjChallanDL and ObjOrderDL are created from Program.MyCmp2 and Program.oGlobal as they
        /// stand at that moment, and TcsPer copies the global rate then. Those globals must be set
        /// before the form is created.
        /// </summary>
        public frmGInvoiceDressDiscNew()
        {
            InitializeComponent();
        }
        #region Temprory Variable
        /// <summary>
        /// The last error text built by a catch block. Each catch shows it in a message box and
        /// writes it to the exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// The invoice being built or edited. Set_DataObject fills it from the controls,
        /// Fill_ControlsWithData replaces it with the stored invoice, and Clear_Controls replaces
        /// it with a fresh one. btnSave_Click passes it to the data layer.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Compared with "A" after a successful new save, which then calls
        /// account_statusupdate_forblacklist for the selected customer with "F". Clear_Controls
        /// resets it to empty.
        /// </summary>
        private string BlockCustomerMaster = "";
        public string Flag = "N";
        public string SFlag = "F";

        /// <summary>
        /// The pending dress order list form, created along with every instance of this form.
        /// </summary>
        private Forms.Order.frmPendingDressOrderList frm = new Forms.Order.frmPendingDressOrderList();
        /// <summary>
        /// Order the invoice is tied to. Set_DataObject copies it to the header and to every line.
        /// Fill_ControlsWithData reloads it, and a value above zero locks the order number box and
        /// order button.
        /// </summary>
        public long SelectedOrderId = 0;
        public long EditOrderId = 0;
        /// <summary>
        /// "New", "Edit" or "View". New stamps the entry date and saves without a where condition.
        /// Edit saves against the stored IM_Id. View disables the Save button after loading.
        /// </summary>
        public string SaveFlag = "New";
        baseAccount ObjAccount = new baseAccount();
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Set true after a stored invoice is loaded and false after each save attempt that gets
        /// past validation.
        /// </summary>
        private bool blnGridChanged = false;
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        /// <summary>
        /// The challan ids of the invoice, kept as one string. Fill_ControlsWithData reloads it and
        /// Set_DataObject writes it back unchanged.
        /// </summary>
        public string strChallanId = "";
        /// <summary>
        /// When "T", the form closes after saving, whether or not the user prints, and also when
        /// the print question is answered No.
        /// </summary>
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Set to "T" on load when the stored invoice carries challan ids other than empty or "0".
        /// </summary>
        public string EditDirectFlag = "F";
        /// <summary>
        /// GST TDS and TCS round-off settings. Clear_Controls reads them from the company INI and
        /// Fill_ControlsWithData replaces them with the stored invoice's flags in Edit mode only.
        /// Set_DataObject copies them to the header, and the grid GST calculation uses them.
        /// </summary>
        string TDSRoundOffFlag = "";
        string TCSRoundOffFlag = "";

        /// <summary>
        /// Reset to the global TCS rate by Clear_Controls.
        /// </summary>
        double TcsPer = Program.oGlobal.TcsPer;
        /// <summary>
        /// Default first discount. Clear_GridTextBoxes writes it into the discount box, and
        /// Clear_Controls zeroes it before that call so a cleared form shows "0".
        /// </summary>
        double Discount = 0;

        /// <summary>
        /// Customer balance and credit limit holders, both reset to zero by Clear_Controls.
        /// </summary>
        double ClosingBal = 0;
        double CreaditLimit = 0;

        /// <summary>
        /// Log text built while copying the header. Set_DataObject only appends to it and writes it
        /// once, so each further call in the same form life adds to the same string.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Log text for the line copy. It is reset at the start of each line pass, then appended to
        /// and written once per line, so later log entries repeat the earlier lines' text.
        /// </summary>
        public string TransactionLogString = "";
        #endregion

        #region Set Master Methods
        /// <summary>
        /// Copies the header controls and then every item row of the grid into ObjInvoice, ready
        /// for the data layer. Returns true when done. Any failure (an empty combo, a non-numeric
        /// number box, a null cell in a required column) is caught, shown, logged and returns
        /// false, leaving ObjInvoice with whatever was set before the failure. btnSave_Click stops
        /// on false.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.TDSRndFlag__IM_TDSRndFlag = TDSRoundOffFlag;
                ObjInvoice.TCSRndFlag__IM_TCSRndFlag = TCSRoundOffFlag;

                // The entry date is stamped only for a new invoice. In Edit the value loaded by
                // Read_Invoice is kept. The modified date below is restamped on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.Time__IM_Time = dtpTime.Value;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // These three combos must have a selected value. A null SelectedValue or a
                // non-numeric one throws into the catch and the save stops.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());

                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                // The rate list combo holds AmisysItem entries, with a placeholder "------" at
                // value 0 first. If nothing is selected, the cast yields null and reading Value
                // throws.
                ObjInvoice.RateListId__IM_RateListId = (cmbratelist.SelectedItem as AmisysItem).Value; ;

                // The customer id comes from the customer picker. Its text is logged too, and
                // btnSave_Click has already refused an empty customer text.
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse requires a numeric invoice number. btnSave_Click parses the same box
                // earlier, so a bad value stops the save before this point.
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

                // Only the exact text "Cash Sale" gives "Cash". Any other text, including an empty
                // combo, saves "Credit". Fill_ControlsWithData maps the values back the same way.
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.IsService__IM_IsService = chkisService.Checked;

                // Reads the add-in-stock setting from the AD_CtPerson5 column of the selected
                // sales account's row. It defaults to "T" and is replaced only by a non-empty
                // value. The combo must be bound to rows for this cast to work.
                DataRowView dr1 = (DataRowView)cmbSales.SelectedItem;
                DataRow drr = dr1.Row;
                ObjInvoice.AddInStock__IM_AddInStock = "T";
                if (drr["AD_CtPerson5"].ToString() != null && drr["AD_CtPerson5"].ToString() != "")
                {
                    ObjInvoice.AddInStock__IM_AddInStock = drr["AD_CtPerson5"].ToString();
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // Loads the customer's account to copy its printing address, GST number and
                // distance onto the header. The distance may be overridden below by the distance
                // box when that box is not empty.
                ABM6_Account.Account acc = new ABM6_Account.Account();
                acc = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = acc.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = acc.AccDetails.CGSTNo__AD_CGSTNo;
                ObjInvoice.Distance__IM_Distance = acc.AccDetails.Distance__AD_Distance;
                MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Repeats the New-only entry-date stamp and the modified-date stamp made at the
                // top of the method, with the same effect.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Turns the picker value into a day/month/year string and parses it back, so only
                // the calendar date is stored. The challan, LR and order dates below go the same
                // way.
                ObjInvoice.Date__IM_Date = Convert.ToDateTime(dtpDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";

                // The haste id and name come from the haste picker. The id is converted through
                // its string form.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString += " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString += " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";
                // An empty bale count leaves the header field at its default. A non-numeric or
                // out-of-range value for a 16-bit integer throws into the catch.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString += txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtpChallanDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dtpLrDate.Value.ToString("dd/MM/yyyy"));
                MasterLogString += dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dtpOrderDate.Value.ToString("dd/MM/yyyy"));
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                // Agent commission percent and payment days are optional. Empty boxes leave the
                // defaults, while non-numeric text throws.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjInvoice.From__IM_From = txtFrom.Text.ToString();
                MasterLogString += txtFrom.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text.ToString();
                // The registration combo text ("Registered", "UnRegistered" or "Composition" as
                // Clear_Controls fills it) is stored in Remarks3. Fill_ControlsWithData reads it
                // back from there.
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                ObjInvoice.IsExportIGST__IM_IsExportIGST = chkIsIGST.Checked;

                // Transport mode and vehicle type are fixed to "Road" and "Regular" for every
                // invoice saved here, and only the vehicle number comes from the form.
                ObjInvoice.TransMode__IM_TransMode = "Road";
                ObjInvoice.vehicleType__IM_vehicleType = "Regular";
                ObjInvoice.vehicleNo__IM_vehicleNo = txtvehicleNo.Text.ToString();
                // A typed distance replaces the one taken from the customer's account. An empty
                // box keeps the account's value.
                if (txtDistance.Text.ToString() != "")
                {
                    ObjInvoice.Distance__IM_Distance = Convert.ToInt32(txtDistance.Text.ToString());
                }

                // The transport id is set again with the same picker value as above, and the
                // transport name is taken from the free-text box rather than the picker.
                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                // Net amount is copied from the invoice's received amount as it stands on the
                // object at this point.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                ObjInvoice.EwayBillNo__IM_EwayBillNo = txtEwayBillNo.Text.ToString();

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Runs before the lines below, which read GTaxable and BillAmt back from the
                // object.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // Header discount starts at 0. During the line pass each line with a positive
                // first-discount percent overwrites it, so the last such line wins. For example,
                // lines at 5% and then 10% leave 10.
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                // Marks the bill cleared unless the bill amount exceeds what was received. For
                // example, a bill of 1000 with 400 received gives "F", and 1000 received gives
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

                // Empties the line list from the last index down, so each Remove leaves the lower
                // indexes valid. Repeated calls therefore rebuild the lines instead of adding
                // duplicates.
                Int32 i = ObjInvoice.InvoiceItemDetail.Count;
                if (i > 0)
                {
                    for (int j = i - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }

                TransactionLogString = "frmGInvoiceDressDiscNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Walks every grid row but turns only those whose column 10 holds "I" into invoice
                // lines. A null in column 10 throws and fails the whole copy.
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction ObjIT = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // Serial number and line id are read without a check, so columns 0 and 1
                        // must hold numbers.
                        ObjIT.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, k].Value.ToString());
                        ObjIT.Id__IT_Id = Convert.ToInt64(dataGridView1[1, k].Value.ToString());
                        // Group number, challan id and the numeric amount columns are
                        // optional. Empty cells leave the line object's defaults. The columns read
                        // without a check (0, 1, 4, 5, 7, 21, 23, 31, 35) must hold values, or
                        // the whole save fails.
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
                        // Column 21 fills both Desc3 and Size, so the two fields always carry the
                        // same text.
                        ObjIT.Desc3__IT_Desc3 = dataGridView1[21, k].Value.ToString();//Size
                        ObjIT.Size__IT_Size = dataGridView1[21, k].Value.ToString();//item Size
                        // Column 23 is the bale number the line's Add and Fillgv write.
                        ObjIT.Desc4__IT_Desc4 = dataGridView1[23, k].Value.ToString();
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
                        // Lines rated by piece ("P") keep the object's default stock quantity. Any
                        // other rate type takes the metres as stock quantity. For example, rate
                        // type "M" with 12.5 metres stores 12.5.
                        ObjIT.RateType__IT_RateType = dataGridView1[31, k].Value.ToString();
                        if (ObjIT.RateType__IT_RateType != "P")
                        {
                            ObjIT.StockQty__IT_StockQty = ObjIT.Mtrs__IT_Mtrs;
                        }
                        if (dataGridView1[34, k].Value != null && dataGridView1[34, k].Value.ToString() != "")
                        {
                            ObjIT.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, k].Value.ToString());
                        }
                        // Total1 from column 35 is read without a check, so an empty or null cell
                        // fails the save.
                        ObjIT.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, k].Value.ToString());
                        if (dataGridView1[12, k].Value != null && dataGridView1[12, k].Value.ToString() != "")
                        {
                            ObjIT.HSNId__IT_HSNId = long.Parse(dataGridView1[12, k].Value.ToString());
                        }
                        if (dataGridView1[40, k].Value != null && dataGridView1[40, k].Value.ToString() != "")
                        {
                            // Column 40 is kept as text in Remark4, next to the numeric first
                            // discount percent and amount in columns 41 and 42.
                            ObjIT.Remark4__IT_Remark4 = dataGridView1[40, k].Value.ToString();
                        }
                        if (dataGridView1[41, k].Value != null && dataGridView1[41, k].Value.ToString() != "")
                        {
                            ObjIT.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, k].Value.ToString());
                        }
                        if (ObjIT.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = ObjIT.DiscPer__IT_DisPer;
                        }
                        if (dataGridView1[42, k].Value != null && dataGridView1[42, k].Value.ToString() != "")
                        {
                            ObjIT.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, k].Value.ToString());
                        }
                        // The second discount: as typed (39), its percent (43) and amount (44).
                        if (dataGridView1[39, k].Value != null && dataGridView1[39, k].Value.ToString() != "")
                        {
                            ObjIT.Remark3__IT_Remark3 = dataGridView1[39, k].Value.ToString();
                        }
                        if (dataGridView1[43, k].Value != null && dataGridView1[43, k].Value.ToString() != "")
                        {
                            ObjIT.DisPer1__IT_DisPer1 = Convert.ToDouble(dataGridView1[43, k].Value.ToString());
                        }
                        if (dataGridView1[44, k].Value != null && dataGridView1[44, k].Value.ToString() != "")
                        {
                            ObjIT.DisAmt1__IT_DisAmt1 = Convert.ToDouble(dataGridView1[44, k].Value.ToString());
                        }
                        // Taxable amount and the CGST, SGST and IGST percent and amount pairs in
                        // columns 45 to 52 are each optional. An empty cell keeps the default.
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
                        // The line's total GST rate is the IGST percent when positive, or else
                        // CGST plus SGST. For example, 9 and 9 give 18, and an IGST of 12 gives 12
                        // whatever the other two hold.
                        if (ObjIT.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjIT.GSTPer__IT_GSTPer = ObjIT.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            ObjIT.GSTPer__IT_GSTPer = ObjIT.SGSTPer__IT_SGSTPer + ObjIT.CGSTPer__IT_CGSTPer;
                        }
                        // Column 55 holds the line's net amount and goes into SubTotal.
                        if (dataGridView1[55, k].Value != null && dataGridView1[55, k].Value.ToString() != "")
                        {
                            ObjIT.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, k].Value.ToString());
                        }
                        // The export-IGST choice on the form is stamped on every line as well as
                        // on the header.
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
                // Any exception in the copy ends up here. The user sees the message, it is logged,
                // and false tells btnSave_Click to stop before saving.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Loads a stored invoice by id (with "I") into ObjInvoice and shows it: header controls
        /// first, then the grid through Fillgv, the TCS rate, charges and totals, and finally a GST
        /// recalculation of the grid with the round-off flags. Errors are shown and logged, and the
        /// form stays partly filled.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id )
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                // Only Edit takes the stored round-off flags. Other modes keep the ones
                // Clear_Controls read from the company INI, and those flags feed the grid
                // recalculation below.
                if (SaveFlag == "Edit")
                {
                    TDSRoundOffFlag = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TDSRndFlag__IM_TDSRndFlag;
                    TCSRoundOffFlag = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TCSRndFlag__IM_TCSRndFlag;
                }
                alstcustomerNew.SelId = int.Parse(((ABM6_Invoice.BaseInvoice)ObjInvoice).CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ((ABM6_Invoice.BaseInvoice)ObjInvoice).CustName.ToString();

                dtpDate.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Date__IM_Date;
                // A stored time that shows as the default date is treated as unset and leaves the
                // picker at its current time.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).Time__IM_Time.ToShortDateString() != "01/01/0001")
                {
                    dtpTime.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Time__IM_Time;
                }

                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds != null && ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds.ToString() != "" && ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds.ToString() != "0")
                {
                    EditDirectFlag = "T";
                }
                SelectedOrderId = ((ABM6_Invoice.BaseInvoice)ObjInvoice).OrderId__IM_OrderId;
                // An invoice made from an order cannot have its order changed, so the order number
                // box and the order button are disabled.
                if (SelectedOrderId > 0)
                {
                    txtOrderNo.Enabled = false;
                    btnOrder.Enabled = false;

                }

                cmbtaxtype.SelectedValue = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ((ABM6_Invoice.BaseInvoice)ObjInvoice).SalesAccId__IM_SalesAccId;

                int n = 0;
                // Selects the rate list by matching each combo item's value with the stored id. If
                // several match, the last one's text is set. With no match the combo keeps its
                // current text.
                for (n = 0; n < cmbratelist.Items.Count; n++)
                {
                    Weldano.AmisysItem objAmisysitem = new Weldano.AmisysItem();
                    objAmisysitem = (Weldano.AmisysItem)cmbratelist.Items[n];
                    if (objAmisysitem.Value == ((ABM6_Invoice.BaseInvoice)ObjInvoice).RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = objAmisysitem.Text;
                    }

                }
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }


                strChallanId = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds;
                txtPrefix.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvoiceNumber__IM_InvoiceNo.ToString();

                txtChallanNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).OrderNo__IM_OrderNo.ToString();

                txtBaleNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).NoOFBale__IM_NoOfBale.ToString();

                dtpChallanDate.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanDate__IM_ChallanDate;
                // LR and order dates are restored only when their numbers are present, so an empty
                // number leaves the picker as it was.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).LRDate__IM_LRDate;
                }
                if (txtOrderNo.Text != "")
                {
                    dtpOrderDate.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).OrderDate__IM_OrderDate;
                }

                alstAgent.SelId = int.Parse(((ABM6_Invoice.BaseInvoice)ObjInvoice).AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ((ABM6_Invoice.BaseInvoice)ObjInvoice).AgentName.ToString();

                txtSuffix.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Suffix__IM_Suffix.ToString();

                alstHaste.SelId = ((ABM6_Invoice.BaseInvoice)ObjInvoice).HasteId__IM_HasteId;
                alstHaste.SelText = ((ABM6_Invoice.BaseInvoice)ObjInvoice).HasteName;


                txtStrInvNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).StrInvNo__IM_StrInvNo.ToString();
                txtFrom.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).From__IM_From.ToString();
                txtDeliveryAt.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Remarks1__IM_Remarks1;
                txtDeliveryBy.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).DeliverdBy__IM_DeliverdBy.ToString();
                txtpymtdays.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).AgentCommPer__IM_AgentCommPer.ToString();
                txtTranRemarks.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Remarks2__IM_Remarks2;
                cmbRegisterd.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Remarks3__IM_Remarks3;
                chkIsIGST.Checked = ((ABM6_Invoice.BaseInvoice)ObjInvoice).IsExportIGST__IM_IsExportIGST;

                alstTransport.SelId = int.Parse(((ABM6_Invoice.BaseInvoice)ObjInvoice).TransportId__IM_TransportId.ToString());
                alstTransport.SelText = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TransportName.ToString();

                txtTransport.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TransportName__IM_Transport.ToString();
                txtDistance.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Distance__IM_Distance.ToString();
                txtvehicleNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).vehicleNo__IM_vehicleNo;
                txtEwayBillNo.Text= ((ABM6_Invoice.BaseInvoice)ObjInvoice).EwayBillNo__IM_EwayBillNo.ToString();
                chkisService.Checked = ((ABM6_Invoice.BaseInvoice)ObjInvoice).IsService__IM_IsService;

                // Fillgv must run before the totals and the GST recalculation, since both work on
                // the filled grid. Set_DataObject later copies these recalculated cells back.
                Fillgv(Id, ObjInvoice);
                set_tcsper();
                FillSetChargesAndTotal();

                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1, TDSRoundOffFlag, TCSRoundOffFlag);

                blnGridChanged = true;
                // Once any amount has been received, the received box is shown with it and the
                // customer picker is locked.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount.ToString();
                }
                // Shows column 55 of the last grid row as the total. An empty grid makes the index
                // -1 and throws into the catch.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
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
        /// Resets the form for a new invoice: blanks the controls, replaces ObjInvoice with a fresh
        /// object, refills the choice lists and combos, clears the line entry boxes and rereads the
        /// INI defaults. btnSave_Click calls it after each successful save.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                alstTransport.SelId = 0;
                alstTransport.SelText = "";

                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";               
                txtNoOfBales.Text = "";
                txtFrom.Text = "";
                txtDeliveryAt.Text = "";
                BlockCustomerMaster = "";
                txtNoOfBales.Text = "";
                // The payment combo is rebuilt with "Credit Sale" first and defaults to it, so a
                // new invoice is on credit unless changed.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");

                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // With the INI key missing the default is "T", so the bale count starts at 1. Any
                // other value leaves the box empty.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "NoOfBale", "T") == "T")
                {
                    txtNoOfBales.Text = "1";
                }
                else
                {
                    txtNoOfBales.Text = "";
                }
                // The suffix comes from a per-year key, "Suffix" plus Program.MyYear, in the
                // Common section, and is empty when that key is missing.
                txtSuffix.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();
                // Discount must be zeroed before Clear_GridTextBoxes, which writes it into the
                // discount box.
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;
                Clear_GridTextBoxes();

                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // TCS is reset to the global rate and the TCS combo defaults to "No", the second
                // item.
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();

                lblCustomerTurnover.Text = "0";
                chkIsIGST.Checked = false;
                dtpTime.Value = System.DateTime.Now.ToLocalTime();

                TDSRoundOffFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "GSTTDSRoundOff", "");
                TCSRoundOffFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "GSTTCSRoundOff", "");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates and saves the invoice, then offers an SMS and printing. The order is: license
        /// dates for the invoice, challan and LR dates, then a duplicate number check, the
        /// customer, Set_DataObject, at least one line, a zero-bill confirm, and received not above
        /// bill. Only then comes Save, in New or Edit mode. Errors are caught, shown and logged.
        /// </summary>
        private void btnSave_Click(System.Object sender, System.EventArgs e)
        {
            Int64 reslt = 0;
            string dialogResult;
            string f = "T";
            string partyName = "";

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                reslt = 0;
                f = "T";
                partyName = "";

                // Validate_Date_License returns false with its message in partyName, which is
                // shown before focus moves to the failing picker. partyName is cleared before each
                // check.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref partyName) == false)
                {
                    MessageBox.Show(partyName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();

                    return;
                }
                partyName = "";
                if (LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref partyName) == false)
                {
                    MessageBox.Show(partyName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    dtpChallanDate.Focus();

                    return;
                }
                partyName = "";
                if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref partyName) == false)
                {
                    MessageBox.Show(partyName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    dtpLrDate.Focus();

                    return;
                }

                // SalesId stays 0 when no sales account is selected. The invoice number box must
                // be numeric or int.Parse throws into the catch.
                int SalesId = 0;
                if (cmbSales.SelectedValue != null) SalesId = int.Parse(cmbSales.SelectedValue.ToString());

                int InvoiceNo = int.Parse(txtInvNo.Text.ToString());
                // Checks the number against the same sales account, prefix and suffix, passing
                // GvId along with it.
                bool IsInvoiceNoDup = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_BySalesId_GST(SalesId, txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (IsInvoiceNoDup)
                {
                    // On a duplicate, Yes adds one to the number and calls this handler again,
                    // which reruns every check. If 120 exists, the retry uses 121, and if that
                    // exists too the question repeats. The outer call then returns without saving
                    // again.
                    dialogResult = "Bill No " + InvoiceNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + InvoiceNo.ToString() + " to " + (InvoiceNo + 1).ToString() + " ???";
                    switch (MessageBox.Show(dialogResult, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.No:
                            txtInvNo.Focus();
                            return;
                        case System.Windows.Forms.DialogResult.Yes:
                            txtInvNo.Text = (InvoiceNo + 1).ToString();
                            btnSave_Click(sender, e);
                            break;
                    }

                    return;
                }

                if (this.alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();

                    return;
                }

                if (Set_DataObject() == false)
                {
                    return;
                }

                // A grid with no "I" rows yields no lines and cannot be saved.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).BillAmt__IM_BillAmt == 0)
                {

                    dialogResult = "Do You want to  allow Save Zero BillAmt ?";
                    if (MessageBox.Show(dialogResult, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

                // Blocks the save when more was received than billed. For example, a bill of 800
                // with 1000 received is refused. A bill of 1000 with 1000 received passes, and
                // Set_DataObject marks it cleared.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).BillAmt__IM_BillAmt < ((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // New saves clear WhereCondition, and Edit saves set it to the stored IM_Id, so
                // Save targets an insert or that one row.
                if (SaveFlag == "New")
                {
                    ((LorraTor.AmiData)ObjInvoice).SaveFlag = "New";
                    ((LorraTor.AmiData)ObjInvoice).WhereCondition = "";
                    reslt = Program.ObjInvoiceDL.Save((ABM6_Invoice.BaseInvoice)ObjInvoice);
                    // A result of 9 takes the duplicate-number path shown in the message. Yes
                    // retries through a new call with the number plus one and returns, and No
                    // returns to the number box.
                    if (reslt == 9)
                    {
                        dialogResult = "Bill No " + InvoiceNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + InvoiceNo.ToString() + " to " + (InvoiceNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(dialogResult, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case System.Windows.Forms.DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case System.Windows.Forms.DialogResult.Yes:
                                txtInvNo.Text = (InvoiceNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }

                    // Any other positive result counts as saved: it is reported, the customer
                    // status update runs when BlockCustomerMaster is "A", and the form is cleared.
                    // Zero or a negative result counts as not saved, and f becomes "F" so nothing
                    // prints.
                    if (reslt > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        if (BlockCustomerMaster == "A")
                        {
                            int AccId = alstcustomerNew.SelId;
                            Program.ObjAccountDL.account_statusupdate_forblacklist(AccId, "F");

                        }
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        f = "F";
                    }

                }
                else if (SaveFlag == "Edit")
                {
                    // Takes GvId from the loaded invoice's id before saving, and the where
                    // condition pins the update to that IM_Id.
                    GvId = Convert.ToInt64(((ABM6_Invoice.BaseInvoice)ObjInvoice).Id__IM_Id.ToString());
                    ((LorraTor.AmiData)ObjInvoice).SaveFlag = "Edit";
                    ((LorraTor.AmiData)ObjInvoice).WhereCondition = "IM_Id=" + ((ABM6_Invoice.BaseInvoice)ObjInvoice).Id__IM_Id;
                    reslt = Program.ObjInvoiceDL.Save((ABM6_Invoice.BaseInvoice)ObjInvoice);
                    // In Edit a duplicate number only shows a message and returns. There is no
                    // offer to bump the number.
                    if (reslt == 9)
                    {
                        dialogResult = "Bill No " + InvoiceNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(dialogResult);

                        txtInvNo.Focus();
                        return;
                    }
                    // An edit counts as updated only for a result above 1, so a result of 1 goes
                    // to the not-updated branch. On success the form is cleared and closed, and
                    // the code below still runs.
                    if (reslt > 1)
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
                        f = "F";
                    }


                }
                blnGridChanged = false;
                // After a save with a positive result the grid is emptied and its columns rebuilt
                // through AddColumns, ready for the next invoice.
                if (reslt > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstcustomerNew.Focus();

                // The save result is used as the invoice id for the SMS and for printing below.
                Int64 InvoiceId = reslt;
                // The SMS question is asked only when SMSFlag is "T" in the company INI. The
                // default is "F", so no message is offered without the key.
                string SMSFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SMSFlag", "F");
                if (SMSFlag == "T")
                {
                    switch (MessageBox.Show("You Want Send Message  ???", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.No:
                            // Answering No here skips only the message; printing and the
                            // DirectFlag close still follow.
                            break;
                        case System.Windows.Forms.DialogResult.Yes:
                            SMS_AfterSave(InvoiceId);
                            break;
                    }
                }

                // strPrintFlag and f are both read from SalesInvoiceNew/PrintFlag, with different
                // defaults. If the key is missing, strPrintFlag is "InvoiceD" and f is "F", so
                // nothing prints. A failed save keeps its "F", so nothing prints either.
                string strPrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni,"SalesInvoiceNew", "PrintFlag", "InvoiceD");
                if (f != "F")
                    f = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");

                // Printing is offered only when f is not "F". No on the print question ends the
                // handler, closing the form first when DirectFlag is "T".
                if (f != "F")
                {
                    dialogResult = "Do You want to Print Invoice ? ";
                    if (MessageBox.Show(dialogResult, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            Close();
                        }

                        alstcustomerNew.Focus();
                        return;
                    }
                    // A PrintFlag of "Challan" prints the double delivery challan. Any other value
                    // goes through Print_Invoice1 with the saved id.
                    if (strPrintFlag == "Challan")
                    {
                        Print_DelivaryChallan_Double((reslt).ToString(), strPrintFlag);

                    }
                    else
                    {
                        Print_Invoice1((reslt).ToString());
                    }
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                if (f == "F")
                {
                    alstcustomerNew.Focus();
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // Forms opened directly (DirectFlag "T") close once the save, SMS and printing
                // steps are done.
                if (DirectFlag == "T")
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

        /// <summary>
        /// Lets the user pick invoice types and copies in the modal frmInvoiceMultiTypeNew, then
        /// opens one or two report viewers with the given ids and the chosen ids. Each viewer gets
        /// the same parameter list. Leaving the chooser with no items prints nothing.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {

         
            int RowCount = this.dataGridView1.Rows.Count - 1;
            string InvoiceReport;
            // The default report name comes from the INI, defaulting to "Invoice". Any other name
            // passes its last character as InvoiceFlag. For example, "Invoice2" gives "2", and
            // "Invoice" gives "0".
            InvoiceReport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
            string strInvType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew g1 = new Forms.Invoice.frmInvoiceMultiTypeNew();
            g1.SectionName = "DBSalesGInvoiceList";
            if (InvoiceReport == "Invoice")
            {
                g1.InvoiceFlag = "0";
            }
            else
            {
                g1.InvoiceFlag = InvoiceReport.Substring(InvoiceReport.Length - 1);
            }
            // ShowDialog blocks until the chooser closes, so item, Ids and ReportNameInvoice are
            // read after the user's choice.
            g1.ShowDialog();
            string[] item  = g1.item;
            string[] dd;
            string strTempId2 = g1.Ids;
            dd = g1.ReportNameInvoice;
          

            if (item.Length == 0)
            {
                return;
            }
            else
            {
                int  ipr = item.Length;
            }
             
            string HeaderVisible;
            // The With Address check box decides the HeaderVisible report parameter: "Y" when
            // checked, "N" otherwise.
            if (ChkWithAddress.Checked  )
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }


            ABM_6.Reports.Master.rptViewer frmrptviewer1 = new ABM_6.Reports.Master.rptViewer();
            // The first report name is dd[0]. Rn takes dd[1] when there is a second name. For
            // example, {"A"} or {"A","A"} open one viewer for A.rpt, while {"A","B"} opens A.rpt
            // and then B.rpt. dd must hold at least one name.
            frmrptviewer1.ReportName = dd[0].ToString() + ".rpt";

            string Rn = dd[0].ToString()+ ".rpt";
            if (dd.Length > 1)
            {
                Rn = dd[1].ToString() + ".rpt";
            }
            if (Rn == frmrptviewer1.ReportName)
            {
                frmrptviewer1.ReportPath = Program.oGlobal.RptPath;
                // With Print Preview unchecked the viewer is set to DirectPrint "T". Otherwise it
                // is shown for preview.
                if (chkPrintPreview.Checked == false)
                {
                    frmrptviewer1.DirectPrint = "T";
                }


                // MaxCounter1 from the INI, default "20", goes to the report as DMFactor.
                string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


                // The nine parameters are the header flag, both id lists, DMFactor, the company
                // name as footer, the company GST number, the fixed state name and code, and the
                // GST charges group.
                frmrptviewer1.ParameterList = new List<AmisysItem> {new AmisysItem("HeaderVisible",0,HeaderVisible,0),  new AmisysItem("strIds1",0,StrRefIds,0),new AmisysItem("strIds2", 0,strTempId2,0), 
                                                                    new AmisysItem("DMFactor",0,MaxCounter1,0),new AmisysItem("FooterName",0, Program.CmpName,0),                                                                     
                                                                    new AmisysItem("strGSTNo",0,Program.oGlobal.GSTNo,0) ,new AmisysItem("State",0,"Gujarat",0)     
                                                                    ,new AmisysItem("StateCode",0,"24",0),new AmisysItem("ChargesGroup",0,Program.oGlobal.GSTChargesGroup.ToString(),0)
                };
                frmrptviewer1.Show();

            }
            else
            {
                frmrptviewer1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frmrptviewer1.DirectPrint = "T";
                }


                string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


                frmrptviewer1.ParameterList = new List<AmisysItem> {new AmisysItem("HeaderVisible",0,HeaderVisible,0),  new AmisysItem("strIds1",0,StrRefIds,0),new AmisysItem("strIds2", 0,strTempId2,0), 
                                                                    new AmisysItem("DMFactor",0,MaxCounter1,0),new AmisysItem("FooterName",0, Program.CmpName,0),                                                                     
                                                                    new AmisysItem("strGSTNo",0,Program.oGlobal.GSTNo,0) ,new AmisysItem("State",0,"Gujarat",0)     
                                                                    ,new AmisysItem("StateCode",0,"24",0),new AmisysItem("ChargesGroup",0,Program.oGlobal.GSTChargesGroup.ToString(),0)
                };
                frmrptviewer1.Show();

                // The second report gets its own viewer instance, built with the same path, print
                // mode and parameters as the first.
                frmrptviewer1 = new ABM_6.Reports.Master.rptViewer();
                frmrptviewer1.ReportName = dd[1].ToString() + ".rpt";
                frmrptviewer1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frmrptviewer1.DirectPrint = "T";
                }

                MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                frmrptviewer1.ParameterList = new List<AmisysItem> {new AmisysItem("HeaderVisible",0,HeaderVisible,0),  new AmisysItem("strIds1",0,StrRefIds,0),new AmisysItem("strIds2", 0,strTempId2,0), 
                                                                    new AmisysItem("DMFactor",0,MaxCounter1,0),new AmisysItem("FooterName",0, Program.CmpName,0),                                                                     
                                                                    new AmisysItem("strGSTNo",0,Program.oGlobal.GSTNo,0) ,new AmisysItem("State",0,"Gujarat",0)     
                                                                    ,new AmisysItem("StateCode",0,"24",0),new AmisysItem("ChargesGroup",0,Program.oGlobal.GSTChargesGroup.ToString(),0)
                };
                frmrptviewer1.Show();
            }



        }

        /// <summary>
        /// Resets the line entry boxes and IntRow to -1, sets the first discount box to Discount,
        /// clears the second discount, and rebuilds the unit combo. The unit comes from the INI
        /// DefaultUnit: "P" (also the default) selects PCS and any other value selects MTRS. Then
        /// the unit list is refilled.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {

                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";
                txtDiscper.Text = Discount.ToString();
                txtDiscper1.Text = "";
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                txtBarCode.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                

                // The unit combo is rebuilt with PCS first and MTRS second, and the index chosen
                // below depends on that order.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                string DefaultUnit;
                DefaultUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "DefaultUnit", "P");
                if (DefaultUnit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Timer
        /// <summary>
        /// Clock settings start as enabled, no auto update, interval 60 and 24-hour format. The
        /// timer is a Windows Forms timer, so its Tick runs on the form's UI thread.
        /// </summary>
        string TimeEnable = "T";
        string TimeAutoUpdate = "F";
        int TimeInterval = 60;
        string TimeFormate = "24H";
        Timer timer = new Timer();
        #endregion
    }
}

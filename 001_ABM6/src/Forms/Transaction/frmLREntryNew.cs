/*
 * Copies what the user entered on the lorry receipt (LR) entry form into the shared ObjInvoice
 * object so that it can be saved. Set_DataObject first checks five required selections, then fills
 * the header fields and the customer's address details. It then maps the first ten rows of
 * dataGridView3 onto fixed charge slots, rebuilds ItemDetail from the dataGridView1 rows flagged
 * "I", and rebuilds ItemDetail1 from dataGridView2. The return value is inverted: true means stop
 * (a validation warning was shown or an exception was caught), and false means the object has been
 * filled. MasterLogString and TransactionLogString carry log text across steps and calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Challan.Defination;
using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Item.DataLayer;

using ABM6_Challan.DataLayer;
using ABM6_Account.DataLayer;
using ABM6_Voucher.Defination;
using ABM6_Reports;
using ABM6_Challan;

namespace ABM_6.Forms.Transaction
{
    public partial class frmLREntryNew : Form
    {
        public frmLREntryNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These data-layer objects are field initialisers, so they are built before the
        /// constructor body and InitializeComponent run. They need Program.MyCmp2 and
        /// Program.oGlobal to be ready by the time the form is constructed.
        /// </summary>
        ABM6_Account.DataLayer.BranchDL ObjBranchDL = new ABM6_Account.DataLayer.BranchDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Account.DataLayer.SRAllocationDL ObjSRAllocationDL = new ABM6_Account.DataLayer.SRAllocationDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// ObjInvoice is one object reused by every call to Set_DataObject. Its item lists are
        /// cleared on each call, but fields that are only set conditionally keep their values from
        /// the earlier call: PymtDays, OrderNo, the charge descriptions and account ids,
        /// DeliverDate and AODate.
        /// </summary>
        ABM6_Challan.Defination.Challan ObjInvoice = new ABM6_Challan.Defination.Challan();
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        public string Flag = "N";
        public string Flag2 = "N";
        public long SelectedOrderId = 0;
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject compares this only against "New". Any other value leaves the stored entry
        /// date as it is and updates only the modified date.
        /// </summary>
        public string SaveFlag = "New";
        int currentrow = -1;
        int currentcell = -1;
        Boolean blnGridChanged = false;
        public Boolean blnShowControl = false;
        /// <summary>
        /// This is a double, so the TCS percentage is copied once when the form is built. Later
        /// changes to Program.oGlobal.TcsPer do not reach this field.
        /// </summary>
        double TcsPer = Program.oGlobal.TcsPer;
        double Discount = 0;
        /// <summary>
        /// Set_DataObject only appends to this, so each call adds to the text left by the previous
        /// one.
        /// </summary>
        public String MasterLogString = "";
        public String TransactionLogString = "";

        string TimeEnable = "T";
        string TimeAutoUpdate = "F";
        int TimeInterval = 60;
        string TimeFormate = "24H";

        /// <summary>
        /// This is a Windows Forms timer, so its ticks run on the UI thread. It is created here but
        /// not started.
        /// </summary>
        Timer timer = new Timer();

        /// <summary>
        /// Returns true when saving should not go ahead and false once ObjInvoice holds the form's
        /// data. Any parse or grid-index failure inside is caught, shown, logged and reported as
        /// true, which can leave ObjInvoice partly filled.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start."); 
                // The fields are checked in this order: from station, to station, bill party,
                // consignee, consignor. The first empty one gets a warning and focus, and the
                // method returns true before ObjInvoice is touched.
                if (txtFromStation.Text == "")
                {
                    MessageBox.Show("Please Select From Station", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtFromStation.Focus();
                    return true;
                }
                else if (txtToStation.Text == "")
                {
                    MessageBox.Show("Please Select To Station", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtToStation.Focus();
                    return true;
                }
                else if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select BillParty", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return true;
                }
                else if (alstHaste.SelText == "")
                {
                    MessageBox.Show("Please Select Consignee", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstHaste.Focus();
                    return true;
                }
                else if (alstconsignor.SelText == "")
                {
                    MessageBox.Show("Please Select Consignor", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstconsignor.Focus();
                    return true;
                }
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // The full DateTime from the time picker is stored, date part included. The date
                // fields below strip their time of day instead.
                ObjInvoice.Time__IM_Time = dtpTime.Value;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // If nothing is selected, SelectedValue is null and ToString throws; a non-numeric
                // value makes int.Parse throw. Either way the catch block returns true.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.To__IM_To = txtToStation.Text.ToString();
                ObjInvoice.From__IM_From = txtFromStation.Text.ToString();
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                ObjInvoice.Customer2Id__IM_Cust2Id = alstconsignor.SelId;
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // An empty or non-numeric invoice number throws FormatException here, which the
                // catch block turns into a true result.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                // Builds a comma-separated audit line from the invoice number, invoice string,
                // challan number, customer address and date. For example it becomes "12 ,LR12 ,C5
                // ,addr ,date ," before it is logged.
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" maps to "Cash". Every other text, including an
                // empty one, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ABM6_Account.Account CustAdd = new ABM6_Account.Account();
                // Reads the bill party's account record so that its printing address, GST number
                // and distance are copied onto the invoice at save time.
                CustAdd = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = CustAdd.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = CustAdd.AccDetails.CGSTNo__AD_CGSTNo;
                ObjInvoice.Distance__IM_Distance = CustAdd.AccDetails.Distance__AD_Distance;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
               
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // The pickers' dates are taken without their time of day, whatever the culture.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                // Payment days are set only when the box has text. An empty box leaves whatever
                // ObjInvoice already held.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());

                }

                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderdate.Value.Date;
                if (txtOrderNo.Text != null && txtOrderNo.Text.ToString() != "")
                {
                    ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                }
                // SelectedOrderId defaults to 0 when no order has been picked. The same id is also
                // stamped on every item row below.
                ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.IsExportIGST__IM_IsExportIGST = chkIsIGST.Checked;
                ObjInvoice.TransMode__IM_TransMode = "Road";
                ObjInvoice.vehicleType__IM_vehicleType = txtTruckType.Text.ToString();
                ObjInvoice.Note1__IM_Note1 = cmbLRType.Text.ToString();
                ObjInvoice.Note2__IM_Note2 = cmbServiceTaxBy.Text.ToString();
                // The net amount comes from ObjInvoice.ReceivedAmount as it stands at this point,
                // not from any control read in this method.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                // Charge amounts 2 to 5 and 7 to 12 are zeroed before the grid is read. This stops
                // a charge row that is now empty from keeping an amount from an earlier call.
                ObjInvoice.Chrg2Amt__IM_Chrg2Amt = 0;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                ObjInvoice.Chrg2Amt__IM_Chrg2Amt = 0;
                ObjInvoice.Chrg3Amt__IM_Chrg3Amt = 0;
                ObjInvoice.Chrg4Amt__IM_Chrg4Amt = 0;
                ObjInvoice.Chrg5Amt__IM_Chrg5Amt = 0;
                ObjInvoice.Chrg7Amt__IM_Chrg7Amt = 0;
                ObjInvoice.Chrg8Amt__IM_Chrg8Amt = 0;
                ObjInvoice.Chrg9Amt__IM_Chrg9Amt = 0;
                ObjInvoice.Chrg10Amt__IM_Chrg10Amt = 0;
                ObjInvoice.Chrg11Amt__IM_Chrg11Amt = 0;
                ObjInvoice.Chrg12Amt__IM_Chrg12Amt = 0;
                // These are parse targets for double.TryParse, which writes 0 on text that is not
                // a number. A bad amount is therefore stored as 0 rather than throwing.
                double charges01 = 0;
                double charges02 = 0;
                double charges03 = 0;
                double charges04 = 0;
                double charges05 = 0;
                double charges06 = 0;
                double chage11 = 0;
                double chage12 = 0;
                double chage13 = 0;
                double chage14 = 0;
                // The grid indexer is [column, row]. Column 7 holds the amount and column 8 the
                // description. The rows map out of order: row 0 goes to Chrg5, row 1 to Chrg2, row
                // 2 to Chrg3, row 3 to Chrg4, row 4 to Chrg7 and row 5 to Chrg8. A grid with fewer
                // than ten rows throws, and the catch block returns true.
                if (dataGridView3[7, 0].Value != null && dataGridView3[7, 0].Value.ToString() != "")
                {
                    double.TryParse(dataGridView3[7, 0].Value.ToString(), out charges01);
                    ObjInvoice.Chrg5Amt__IM_Chrg5Amt = charges01;

                    // A description is stored only when its row has an amount. A description typed
                    // with no amount is ignored.
                    if (dataGridView3[8, 0].Value != null)
                    {
                        ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView3[8, 0].Value.ToString();
                    }
                }
                if (dataGridView3[7, 1].Value != null && dataGridView3[7, 1].Value.ToString() != "")
                {
                    double.TryParse(dataGridView3[7, 1].Value.ToString(), out charges02);
                    ObjInvoice.Chrg2Amt__IM_Chrg2Amt = charges02;
                    if (dataGridView3[8, 1].Value != null)
                    {
                        ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView3[8, 1].Value.ToString();
                    }
                }
                if (dataGridView3[7, 2].Value != null && dataGridView3[7, 2].Value.ToString() != "")
                {
                    double.TryParse(dataGridView3[7, 2].Value.ToString(), out charges03);
                    ObjInvoice.Chrg3Amt__IM_Chrg3Amt = charges03;
                    // The row 2 description is written to both PackedBy and Charges03Desc.
                    if (dataGridView3[8, 2].Value != null)
                    {
                        ObjInvoice.PackedBy__IM_PackedBy = dataGridView3[8, 2].Value.ToString();
                        ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView3[8, 2].Value.ToString();
                    }
                }
                if (dataGridView3[7, 3].Value != null && dataGridView3[7, 3].Value.ToString() != "")
                {
                    double.TryParse(dataGridView3[7, 3].Value.ToString(), out charges04);
                    ObjInvoice.Chrg4Amt__IM_Chrg4Amt = charges04;
                    // The row 3 description is written to both OtherRef and Charges04Desc.
                    if (dataGridView3[8, 3].Value != null)
                    {
                        ObjInvoice.OtherRef__IM_OtherRef = dataGridView3[8, 3].Value.ToString();
                        ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView3[8, 3].Value.ToString();
                    }
                }
                if (dataGridView3[7, 4].Value != null && dataGridView3[7, 4].Value.ToString() != "")
                {
                    double.TryParse(dataGridView3[7, 4].Value.ToString(), out charges05);
                    ObjInvoice.Chrg7Amt__IM_Chrg7Amt = charges05;
                    if (dataGridView3[8, 4].Value != null)
                    {
                        ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView3[8, 4].Value.ToString();
                    }
                }
                if (dataGridView3[7, 5].Value != null && dataGridView3[7, 5].Value.ToString() != "")
                {
                    double.TryParse(dataGridView3[7, 5].Value.ToString(), out charges06);
                    ObjInvoice.Chrg8Amt__IM_Chrg8Amt = charges06;
                    if (dataGridView3[8, 5].Value != null)
                    {
                        ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView3[8, 5].Value.ToString();
                    }
                }
                // Rows 6 to 9 are read only when column 5 has text. Column 4 then gives the
                // account id, which Convert.ToInt32 rejects if it is not numeric. For example, row
                // 7 fills Charges12AccId, Chrg10Amt and Charges12Desc.
                if (dataGridView3[5, 6].Value != null && dataGridView3[5, 6].Value.ToString() != "")
                {
                    if (dataGridView3[4, 6].Value != null && dataGridView3[4, 6].Value.ToString() != "")
                    {
                        ObjInvoice.Charges11AccId__IM_Charges11AccId = Convert.ToInt32(dataGridView3[4, 6].Value.ToString());
                    }

                    if (dataGridView3[7, 6].Value != null && dataGridView3[7, 6].Value.ToString() != "")
                    {
                        double.TryParse(dataGridView3[7, 6].Value.ToString(), out chage11);
                        ObjInvoice.Chrg9Amt__IM_Chrg9Amt = chage11;
                    }
                    if (dataGridView3[8, 6].Value != null)
                    {
                        ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView3[8, 6].Value.ToString();
                    }
                }

                if (dataGridView3[5, 7].Value != null && dataGridView3[5, 7].Value.ToString() != "")
                {
                    if (dataGridView3[4, 7].Value != null && dataGridView3[4, 7].Value.ToString() != "")
                    {
                        ObjInvoice.Charges12AccId__IM_Charges12AccId = Convert.ToInt32(dataGridView3[4, 7].Value.ToString());
                    }

                    if (dataGridView3[7, 7].Value != null && dataGridView3[7, 7].Value.ToString() != "")
                    {
                        double.TryParse(dataGridView3[7, 7].Value.ToString(), out chage12);
                        ObjInvoice.Chrg10Amt__IM_Chrg10Amt = chage12;
                    }
                    if (dataGridView3[8, 7].Value != null)
                    {
                        ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView3[8, 7].Value.ToString();
                    }
                }
                if (dataGridView3[5, 8].Value != null && dataGridView3[5, 8].Value.ToString() != "")
                {
                    if (dataGridView3[4, 8].Value != null && dataGridView3[4, 8].Value.ToString() != "")
                    {
                        ObjInvoice.Charges13AccId__IM_Charges13AccId = Convert.ToInt32(dataGridView3[4, 8].Value.ToString());
                    }

                    if (dataGridView3[7, 8].Value != null && dataGridView3[7, 8].Value.ToString() != "")
                    {
                        double.TryParse(dataGridView3[7, 8].Value.ToString(), out chage13);
                        ObjInvoice.Chrg11Amt__IM_Chrg11Amt = chage13;
                    }
                    if (dataGridView3[8, 8].Value != null)
                    {
                        ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView3[8, 8].Value.ToString();
                    }
                }
                if (dataGridView3[5, 9].Value != null && dataGridView3[5, 9].Value.ToString() != "")
                {
                    if (dataGridView3[4, 9].Value != null && dataGridView3[4, 9].Value.ToString() != "")
                    {
                        ObjInvoice.Charges14AccId__IM_Charges14AccId = Convert.ToInt32(dataGridView3[4, 9].Value.ToString());
                    }

                    if (dataGridView3[7, 9].Value != null && dataGridView3[7, 9].Value.ToString() != "")
                    {
                        double.TryParse(dataGridView3[7, 9].Value.ToString(), out chage14);
                        ObjInvoice.Chrg12Amt__IM_Chrg12Amt = chage14;
                    }
                    if (dataGridView3[8, 9].Value != null)
                    {
                        ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView3[8, 9].Value.ToString();
                    }
                }
                 
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    ObjInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(txtTotal.Text.ToString());
                }

                // The capacity box is checked with Trim, but the raw text is parsed.
                // double.Parse's default number style accepts leading and trailing spaces, so
                // padded input still parses.
                if (txtCapacity.Text.Trim() != "")
                {
                    ObjInvoice.PackinCharges__IM_PackingCharges = double.Parse(txtCapacity.Text);
                }
                // Both flags start at "F" and turn to "T" only when their checkable picker is
                // checked. Their dates are stored only in that case, so an unchecked picker leaves
                // any earlier date in ObjInvoice.
                ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = "F";
                ObjInvoice.AONo__IM_AONo = "F";
                if (dtpDeliveredDate.Checked == true)
                {
                    ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = "T";
                    ObjInvoice.DeliverDate__IM_DeliverDate = dtpDeliveredDate.Value.Date;
                }
                if (dtpPodReceivedDate.Checked == true)
                {
                    ObjInvoice.AONo__IM_AONo = "T";
                    ObjInvoice.AODate__IM_AODate = dtpPodReceivedDate.Value.Date;
                }
                // The header discount is reset here, and the item loop then sets it to the
                // percentage of the last item with a positive discount. For example, rows at 5%,
                // 0% and 3% leave 3.
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    ObjInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(txtTotal.Text.ToString());
                }
                // Removes the item rows from last to first so the list is empty before it is
                // rebuilt from the grid. Without this, saving twice would double the items.
                int counts = ObjInvoice.ItemDetail.Count;

                int p;
                if (counts > 0)
                {
                    for (p = counts - 1; p >= 0; p--)
                    {
                        ObjInvoice.ItemDetail.Remove(ObjInvoice.ItemDetail[p]);
                    }
                }
                TransactionLogString = "frmLREntryNew ~ Set_DataObject Set Transaction Data   Start. ";
             

                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Only rows whose column 10 reads "I" become items. Columns 0, 1, 4, 5, 6, 7, 10,
                // 31, 35 and 36 are read without a null check, so an empty cell there throws and
                // the method returns true.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Challan.ChallanTransaction Invtrans = new ABM6_Challan.ChallanTransaction();
                        Invtrans.OrderId__IT_OrderId = SelectedOrderId;
                        Invtrans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        Invtrans.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        Invtrans.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        Invtrans.ItemName = dataGridView1[5, i].Value.ToString();
                        Invtrans.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                        Invtrans.Unit = dataGridView1[7, i].Value.ToString();
                        Invtrans.Desc3__IT_Desc3 = dataGridView1[36, i].Value.ToString();
                        if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                        {
                            Invtrans.Extra1__IT_Extra1 = dataGridView1[30, i].Value.ToString();
                        }
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            Invtrans.Pcs__IT_Pcs = System.Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            Invtrans.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        Invtrans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            Invtrans.Rate__IT_Rate = System.Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        // Column 35 fills both Total1 and SubTotal. Total1 is converted
                        // unconditionally, while SubTotal is guarded.
                        Invtrans.Total1__IT_Total1 = System.Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            Invtrans.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            Invtrans.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            Invtrans.DiscPer__IT_DisPer = System.Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        // A positive line discount overwrites the header percentage, so later rows
                        // take precedence over earlier ones.
                        if (Invtrans.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = Invtrans.DiscPer__IT_DisPer;
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            Invtrans.DisAmt__IT_DisAmt = System.Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            Invtrans.TaxablAmt__IT_TaxablAmt = System.Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            Invtrans.CGSTPer__IT_CGSTPer = System.Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            Invtrans.CGSTAmt__IT_CGSTAmt = System.Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            Invtrans.SGSTPer__IT_SGSTPer = System.Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            Invtrans.SGSTAmt__IT_SGSTAmt = System.Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            Invtrans.IGSTPer__IT_IGSTPer = System.Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            Invtrans.IGSTAmt__IT_IGSTAmt = System.Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            Invtrans.TotalGST__IT_TotalGST = System.Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }
                        // IGST, when present, is the whole GST rate. Otherwise the rate is CGST
                        // plus SGST; for example 9 + 9 gives 18, and IGST 18 with the others at 0
                        // also gives 18.
                        if (Invtrans.IGSTPer__IT_IGSTPer > 0)
                        {
                            Invtrans.GSTPer__IT_GSTPer = Invtrans.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            Invtrans.GSTPer__IT_GSTPer = Invtrans.SGSTPer__IT_SGSTPer + Invtrans.CGSTPer__IT_CGSTPer;
                        }
                        if (dataGridView1[35, i].Value != null && dataGridView1[35, i].Value.ToString() != "")
                        {
                            Invtrans.SubTotal__IT_SubTotal = System.Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        }

                        ObjInvoice.ItemDetail.Add(Invtrans);
                        // The suffix is appended once per item, and the whole growing string is
                        // logged each time. After two items the log holds the start text with one
                        // suffix, then with two.
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                // Clears ItemDetail1 from the end, as with ItemDetail, before the bill rows are
                // added again.
                counts = ObjInvoice.ItemDetail1.Count;
                if (counts > 0)
                {
                    for (p = counts - 1; p >= 0; p--)
                    {
                        ObjInvoice.ItemDetail1.Remove(ObjInvoice.ItemDetail1[p]);
                    }
                }
                // The last row of dataGridView2 is never read, so a grid with only one row adds no
                // bills. Columns 0, 1, 5 and 11 are read without a null check.
                for (int i = 0; i < dataGridView2.Rows.Count - 1; i++)
                {
                    // A new ChallanTransaction1 is made for each row. A date cell left empty
                    // leaves that field at whatever the new object starts with.
                    ABM6_Challan.ChallanTransaction1 Invtrans = new ABM6_Challan.ChallanTransaction1();
                    Invtrans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView2[0, i].Value.ToString());
                    Invtrans.Id__IT_Id = Convert.ToInt64(dataGridView2[1, i].Value.ToString());
                    Invtrans.BillNo__IT_BillNo = dataGridView2[5, i].Value.ToString();
                    if (dataGridView2[6, i].Value != null && dataGridView2[6, i].Value.ToString() != "")
                    {
                        // Convert.ToDateTime parses with the current culture, the one the cell's
                        // text was written in.
                        Invtrans.BillDate__IT_BillDate = Convert.ToDateTime(dataGridView2[6, i].Value.ToString());
                    }
                    if (dataGridView2[7, i].Value != null && dataGridView2[7, i].Value.ToString() != "")
                    {
                        Invtrans.Amount__IT_Amount = Convert.ToDouble(dataGridView2[7, i].Value.ToString());
                    }
                    Invtrans.EwayBillNo__IT_EwayBillNo = dataGridView2[11, i].Value.ToString();
                    if (dataGridView2[12, i].Value != null && dataGridView2[12, i].Value.ToString() != "")
                    {
                        // The e-way bill date and its validity date are parsed the same
                        // culture-dependent way as the bill date.
                        Invtrans.EwayBillDate__IT_EwayBillDate = Convert.ToDateTime(dataGridView2[12, i].Value.ToString());
                    }
                    if (dataGridView2[13, i].Value != null && dataGridView2[13, i].Value.ToString() != "")
                    {
                        Invtrans.EwayBillValidateDate__IT_EwayBillValidateDate = Convert.ToDateTime(dataGridView2[13, i].Value.ToString());
                    }

                    ObjInvoice.ItemDetail1.Add(Invtrans);
                }
                // This is the only success path. Validation is complete and both item lists
                // reflect the grids at this moment.
                return false;
            }
            catch (Exception ex)
            {
                // The message joins the form name, the method name, the exception text and its
                // source. It is shown to the user, written to the exception log, and turned into a
                // true result so the caller does not go on to save.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
    }
}

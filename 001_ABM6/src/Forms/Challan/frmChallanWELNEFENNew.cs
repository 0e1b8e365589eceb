/*
 * Builds and saves challan notes. A customer is picked, item rows are loaded into dataGridView1,
 * and btnSave_Click checks both dates, the customer and the note number before it calls
 * Set_DataObject. Set_DataObject empties the shared ObjInvoice's ItemDetail and refills the object
 * from the header fields and the qualifying grid rows. It returns true when the save has to stop.
 * ChallanDL.SaveFor_TALMERA then writes the note in New or Edit mode, as SaveFlag says. After that
 * the next number is fetched and AddColumns rebuilds the grid. Grid cells are read by column
 * index, so the "ChallanItemNew" layout must keep those positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Weldano;
using ObbeNix;
using ABM6_Account.DataLayer;
using ABM6_Account;
using LorraTor;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using IxveRix.DataLayer;
using IxveRix;
using ABM_6.Forms.Order;
using ClassLibrary1;


namespace ABM_6.Forms.Challan
{
    public partial class frmChallanWELNEFENNew : Form
    {
        private IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        private ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// One checkbox column instance, appended to the grid again by each AddColumns call after
        /// Columns.Clear. Set_DataObject reads it as column 36 for the per-row tick.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Held false while AddColumns rebuilds the grid and set true once the layout is in place,
        /// so other code can tell a grid being built from one being edited.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// A single object reused for every save from this form. Set_DataObject overwrites its
        /// header fields and empties ItemDetail before adding rows, so no rows carry over from an
        /// earlier save.
        /// </summary>
        private ABM6_Challan.Defination.Challan ObjInvoice = new ABM6_Challan.Defination.Challan();
        string LogMessage;
        /// <summary>
        /// "New" or "Edit". It picks the branch in btnSave_Click and whether Set_DataObject stamps
        /// an entry date and can set DeleteFlag.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "N";
        public long ItemId = 0;
        public long OldItemId = 0;
        public int ItemTranId;
        public int Introw = 0;
        public string TextboxFalg = "N";
        public string FilterFlag = "New";
        public string MasterLogString = "";
        public string TransactionLogString = "";
        public long EdityOrderId = 0;
        public long GvId = 0;
        public int GrpId = 0;
        public string MasterString = "";
        public string TransactionString = "";
        public int GroupId = 0;
        public long InvoiceId = 0;
        public string DirectFlag = "";
        public int Cid = 0;
        public int SRFlag = 0;
        bool ResultFlag = false;
        /// <summary>
        /// Starts true and is set false by Set_DataObject as soon as a row goes into ItemDetail.
        /// btnSave_Click reads it after Set_DataObject to refuse a note with no saved rows.
        /// </summary>
        bool resultFlag1 = true;
        public string IniPath = "";
        public string PrintAfterSave = "";
        public string PrintFlag = "";
        public string Prefix = "";

        double orderQty1 = 0;
        double Processqty = 0;
        public String UnitName = "";
        /// <summary>
        /// Passed to SaveFor_TALMERA with each save. Set_DataObject sets it to "T" in edit mode
        /// when a grid row is skipped under the conditions traced there.
        /// </summary>
        public string DeleteFlag = "F";

        ABM_6.Forms.Order.frmPendingOrderMtrsTALMERA frm = new ABM_6.Forms.Order.frmPendingOrderMtrsTALMERA();



        public string SelectedOrderNo = "";
        /// <summary>
        /// Copied to the header and to each row as the order id, but only while txtOrderNo holds
        /// text. Otherwise 0 is written.
        /// </summary>
        public long SelectedOrderId = 0;
        /// <summary>
        /// Handed to SaveFor_TALMERA next to the note, apart from SelectedOrderId.
        /// </summary>
        public long OldSelectedOrderId = 0;
        public string selectOANo = "";

        private IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();

        public frmChallanWELNEFENNew()
        {
            this.InitializeComponent();
        }

        #region Public Methods

        #region " ADD Columns "

        /// <summary>
        /// Rebuilds the grid from the "ChallanItemNew" layout, then appends the Ochk checkbox
        /// column and narrows it to 20.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Cleared before the rows and columns are wiped, and set back to true only after
                // the layout and checkbox column are added. If anything below throws, it stays
                // false.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;
              
                AmiGridView.SetGridViewInvoice("ChallanItemNew", ref dataGridView1);
                dataGridView1.Columns.Add(Ochk);
                // Column 36 is the index Set_DataObject reads as the row tick. Setting its width
                // here, right after Ochk is added, relies on the layout creating exactly the
                // columns before it.
                dataGridView1.Columns[36].Width = 20;
                blnGridChanged = true;
                // AllowUserToAddRows is false, so row 0 exists only if SetGridViewInvoice added
                // one. With no rows, this index throws and the catch reports it.
                dataGridView1.Rows[0].Visible = false;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " Customer Events "

        /// <summary>
        /// Runs before the customer picker opens. It places the popup relative to gbWork's position
        /// and gives it the company and the customer group to list.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                // The popup's X and Y follow gbWork, so moving that group box moves the list with
                // it.
                this.alstCustomer.X_Axis = this.gbWork.Location.X + 175;
                this.alstCustomer.Y_Axis = this.gbWork.Location.Y + 95;
                this.alstCustomer.objCmp = Program.MyCmp2;
                this.alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Stores the chosen id in Program.oGlobal for other screens. For a real customer it also
        /// resets the order fields and the item grid, so no rows from the previous customer stay on
        /// the note.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = this.alstCustomer.SelId;
                long Id = this.alstCustomer.SelId;

                // A SelId of 0 or less changes only the global id above. The city, order fields
                // and grid keep their current contents.
                if (alstCustomer.SelId > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(alstCustomer.SelId);
                    txtCity.Text = ObjAccount.AccDetails.City__AD_City;

                    txtOrderNo.Text = "";
                    txtOrefNo.Text = "";

                    Clear_GridText();

                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    // AddColumns clears rows and columns as well, so the grid ends empty apart
                    // from the layout's own rows.
                    AddColumns();
                 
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

        #region " Set_DataObject "

        /// <summary>
        /// Fills ObjInvoice from the header controls and the grid. The return value is read as
        /// "stop the save": btnSave_Click shows its zero-pcs message when this returns true.
        /// </summary>
        public bool Set_DataObject()
        {
            try 
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ResultFlag = false;
                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                #region Master data object
                MasterLogString += "Master Set_DataObject Start : ";
                ObjInvoice.CustomerId__IM_CustId = this.alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + this.alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + this.alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The number box must hold an integer. Empty or non-numeric text throws here and
                // ends in the catch below.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtAccNo.Text);
                MasterLogString = MasterLogString + txtAccNo.Text.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtAcceptanceNo.Text;
                MasterLogString = MasterLogString + txtAcceptanceNo.Text.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                // The customer is read again so that its printing address can be copied onto the
                // note.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(System.Convert.ToInt64(alstCustomer.SelId));

                
                ObjInvoice.TransportName__IM_Transport = this.txtTransport.Text;
                ObjInvoice.DeliveryAt__IM_DeliveryAt = this.txtDeliveryAt.Text;
               

                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;

                // The entry date is stamped only for a new note. The modified date below is
                // refreshed on every save.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;


                // Only the date part is kept, which drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.OrderDate__IM_OrderDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.OrderDate__IM_OrderDate.ToString() + " ,";
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;
               
                ObjInvoice.CustRefNo__IM_CustRefNo = this.txtCustRefNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;

                // An order id is linked only when an order number is shown. Clearing txtOrderNo
                // writes 0 even if SelectedOrderId still holds an older value.
                if (txtOrderNo.Text != "")
                {
                    ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;
                }
                else
                {
                    ObjInvoice.OrderId__IM_OrderId = 0;
                }
                ObjInvoice.OtherRef__IM_OtherRef = this.txtOrefNo.Text;
               
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                #endregion

             
                ObjInvoice.Remarks1__IM_Remarks1 = this.txtRemarks.Text;

                 SetChargesAndTotal();

                // ItemDetail is emptied from the last index down, so removing an entry never moves
                // one not yet visited.
                int Count = ObjInvoice.ItemDetail.Count;
                int Idetail;

                if (Count > 0)
                {
                    for (Idetail = Count - 1; Idetail >= 0; Idetail--)
                    {
                        ObjInvoice.ItemDetail.Remove(ObjInvoice.ItemDetail[Idetail]);
                    }
                }

                #region Transaction Data Object
                TransactionLogString = "frmChallanWELNEFENNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                String FlagCut;

                // Counts item rows with the tick set and no 'T' in column 15, but only while
                // txtTotal reads "0". Since that test does not depend on the row, the count is
                // either every such row or 0.
                int ICountZero = 0;

                for (Idetail = 0; Idetail < dataGridView1.Rows.Count; Idetail++)
                {
                    // Only rows whose column 10 holds "I" are looked at. Any other marker skips
                    // the row in all three passes.
                    if (dataGridView1[10, Idetail].Value.ToString() == "I")
                    {

                        FlagCut = "";
                        if (dataGridView1[15, Idetail].Value != null && dataGridView1[15, Idetail].Value.ToString() != "")
                        {
                            FlagCut = dataGridView1[15, Idetail].Value.ToString();
                        }

                       
                        if ((!FlagCut.Contains('T')) && (System.Convert.ToBoolean(dataGridView1[36, Idetail].Value.ToString())))
                        {
                            if (txtTotal.Text == "0")
                            {
                                ICountZero = ICountZero + 1;
                            }
                        }
                    }
                }

                // The same ticked rows without 'T', counted whatever txtTotal says. ICountZero can
                // therefore never exceed this count.
                int ICustomerWiseCutCount = 0;

                for (Idetail = 0; Idetail < dataGridView1.Rows.Count; Idetail++)
                {
                    if (dataGridView1[10, Idetail].Value.ToString() == "I")
                    {

                        FlagCut = "";
                        if (dataGridView1[15, Idetail].Value != null && dataGridView1[15, Idetail].Value.ToString() != "")
                        {
                            FlagCut = dataGridView1[15, Idetail].Value.ToString();
                        }


                        if ((!FlagCut.Contains('T')) && (System.Convert.ToBoolean(dataGridView1[36, Idetail].Value.ToString())))
                        {
                            ICustomerWiseCutCount = ICustomerWiseCutCount + 1;
                        }
                    }
                }


                for (Idetail = 0; Idetail < dataGridView1.Rows.Count; Idetail++)
                {
                    if (dataGridView1[10, Idetail].Value.ToString() == "I")
                    {

                        FlagCut = "";
                        if (dataGridView1[15, Idetail].Value != null && dataGridView1[15, Idetail].Value.ToString() != "")
                        {
                            FlagCut = dataGridView1[15, Idetail].Value.ToString();
                        }

                        // A row is saved when its column 29 amount is not 0, or when it is ticked
                        // and column 15 has no 'T'. Example: 0 in column 29, ticked, column 15 "T"
                        // goes to the else branch. The same row with column 15 empty is saved.
                        if ((System.Convert.ToDouble(dataGridView1[29, Idetail].Value.ToString()) != 0) || 
                            ((!FlagCut.Contains('T')) && (System.Convert.ToBoolean(dataGridView1[36, Idetail].Value.ToString()))))
                        {
                            // Each saved row resets ResultFlag to false. Each skipped row in the
                            // branch below may set it again, so the row handled last decides the
                            // return value.
                            resultFlag1 = false;
                            ResultFlag = false;
                            ABM6_Challan.ChallanTransaction ObjChallanTran = new ABM6_Challan.ChallanTransaction();

                            ObjChallanTran.SrNo__IT_SrNo = System.Convert.ToInt32(dataGridView1[6, Idetail].Value.ToString());
                            TransactionLogString = TransactionLogString + dataGridView1[6, Idetail].Value.ToString() + " ,";

                           
                            ObjChallanTran.Id__IT_Id = System.Convert.ToInt64(dataGridView1[1, Idetail].Value.ToString());
                            TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, Idetail].Value.ToString() + " ,";

                            ObjChallanTran.ItemId__IT_ItemId = System.Convert.ToInt32(dataGridView1[4, Idetail].Value.ToString());
                            TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, Idetail].Value.ToString() + " ,";

                            ObjChallanTran.ItemName = dataGridView1[5, Idetail].Value.ToString();
                            TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, Idetail].Value.ToString() + " ,";

                           

                            if (txtOrderNo.Text != "")
                            {
                                ObjChallanTran.OrderId__IT_OrderId = SelectedOrderId;
                            }
                            else
                            {
                                ObjChallanTran.OrderId__IT_OrderId=0;
                            }


                            ObjChallanTran.Desc2__IT_Desc2 = this.dataGridView1[12, Idetail].Value.ToString();
                            ObjChallanTran.Remark3__IT_Remark3 = dataGridView1[23, Idetail].Value.ToString();
                            ObjChallanTran.Remark1__IT_Remark1 = dataGridView1[21, Idetail].Value.ToString();
                            ObjChallanTran.Pcs__IT_Pcs = System.Convert.ToDouble(dataGridView1[28, Idetail].Value.ToString());
                            ObjChallanTran.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[29, Idetail].Value.ToString());
                            ObjChallanTran.Cut__IT_Cut = System.Convert.ToDouble(dataGridView1[29, Idetail].Value.ToString());
                            ObjChallanTran.RateType__IT_RateType = dataGridView1[31, Idetail].Value.ToString();

                            if (dataGridView1[30, Idetail].Value != null && dataGridView1[30, Idetail].Value.ToString() != "")
                            {
                                ObjChallanTran.Flag__IT_Flag = int.Parse(dataGridView1[30, Idetail].Value.ToString());
                            }
                            ObjChallanTran.Rate__IT_Rate = System.Convert.ToDouble(dataGridView1[34, Idetail].Value.ToString());
                            TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, Idetail].Value.ToString() + " ,";
                            ObjChallanTran.SubTotal__IT_SubTotal = System.Convert.ToDouble(dataGridView1[35, Idetail].Value.ToString());
                            TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, Idetail].Value.ToString() + " ,";

                            // Marks the row cleared when column 24 is at most column 25 plus this
                            // row's column 29. Example: 100 against 60 + 40 = 100 gives "T". With
                            // 30 in this row, 60 + 30 = 90 is below 100 and gives "F". An empty
                            // cell or "0" leaves Cleard unset.
                            if (dataGridView1[24, Idetail].Value != null && dataGridView1[24, Idetail].Value.ToString() != "")
                            {
                                if (dataGridView1[24, Idetail].Value.ToString() != "0")
                                {
                                    double aa = System.Convert.ToDouble(dataGridView1[24, Idetail].Value);
                                    double Qty = System.Convert.ToDouble(dataGridView1[29, Idetail].Value);
                                    double dcQty = System.Convert.ToDouble(dataGridView1[25, Idetail].Value);
                                    double Procqty = dcQty + Qty;

                                    if (aa <= Procqty)
                                    {
                                        ObjChallanTran.Cleard = "T";
                                    }
                                    else
                                    {
                                        ObjChallanTran.Cleard = "F";
                                    }
                                }
                            }

                            // The tick in column 36 sets the manual-clear fields only when column
                            // 15 has no 'T'. An unticked row, or one with 'T', gets "F". An empty
                            // cell leaves them unset.
                            if (dataGridView1[36, Idetail].Value != null && dataGridView1[36, Idetail].Value.ToString() != "")
                            {
                                if (dataGridView1[36, Idetail].Value.ToString() == "True")
                                {
                                    string FlagCutmlt;

                                    FlagCutmlt = "";
                                    if (dataGridView1[15, Idetail].Value != null && dataGridView1[15, Idetail].Value.ToString() != "")
                                    {
                                        FlagCutmlt = dataGridView1[15, Idetail].Value.ToString();
                                    }

                                    if (!FlagCutmlt.Contains('T'))
                                    {
                                        // A ticked row with 0 in column 29 gets the extra
                                        // ManualClear marker too, which is how a row with no
                                        // amount can still be saved.
                                        if (System.Convert.ToDouble(dataGridView1[29, Idetail].Value.ToString()) == 0)
                                        {
                                            ObjChallanTran.ManualClear__IT_ManualCLeared = "T";
                                        }

                                        ObjChallanTran.ManualCleared = "T";
                                        ObjChallanTran.Extra1__IT_Extra1 = "T";
                                    }
                                    else
                                    {
                                        ObjChallanTran.ManualCleared = "F";
                                        ObjChallanTran.Extra1__IT_Extra1 = " F ";
                                    }

                                }
                                else
                                {
                                    ObjChallanTran.ManualCleared = "F";
                                    ObjChallanTran.Extra1__IT_Extra1 = " F ";
                                }
                            }

                            // TransactionLogString keeps growing across rows, so each log line
                            // repeats every row written before it in this call.
                            TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                            Program.oGlobal.objLog.WriteLog(TransactionLogString);
                            ObjInvoice.ItemDetail.Add(ObjChallanTran);

                        }
                        else
                        {
                            // Reaching this else means column 29 is 0, so the first half of this
                            // test always holds. Only the totals or the ticked-row count decide.
                            // When txtTotal and txtP are both non-"0", or any ticked row without
                            // 'T' exists, the row is dropped quietly.
                            if (((System.Convert.ToDouble(dataGridView1[29, Idetail].Value.ToString()) == 0)
                                || !System.Convert.ToBoolean(dataGridView1[36, Idetail].Value.ToString()))
                                && (((txtTotal.Text != "0") && (txtP.Text != "0"))
                                || (ICustomerWiseCutCount > 0)))
                            {
                               
                            }
                            else
                            {
                                // In edit mode, a skipped row of this kind sets DeleteFlag to "T",
                                // which is passed to SaveFor_TALMERA. Nothing on this screen sets it
                                // back to "F".
                                if (SaveFlag == "Edit")
                                {
                                    DeleteFlag = "T";

                                }


                                // Here ICustomerWiseCutCount is 0, which makes ICountZero 0 as
                                // well. The result comes down to txtTotal and txtP. Example:
                                // txtTotal "0" and txtP "3" gives false. txtTotal "5" and txtP "0"
                                // gives true, which blocks the save.
                                if (txtTotal.Text == "0" && ICountZero > 0)
                                {
                                    ResultFlag = false;
                                }
                                else if (txtTotal.Text == "0" && txtP.Text != "0" && ICountZero == 0)
                                {
                                    ResultFlag = false;
                                }
                                else
                                {
                                    ResultFlag = true;
                                }
                            }
                        }
                    }
                }
                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // The final value comes from the last row that changed ResultFlag. With no item
                // rows it keeps the false set at the start.
                return ResultFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        
        #endregion

        #region " btnSave_Click "

        /// <summary>
        /// Runs every check in order and stops at the first one that fails. Only then does it save
        /// in New or Edit mode, then fetch the next number and reset the grid.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                long nResult = 0;
                string strRangeMsg = "";

                // Both dates must pass the licence date check. The message text comes back through
                // strRangeMsg, which is cleared before the second check.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strRangeMsg) == false)
                {
                    MessageBox.Show(strRangeMsg, "Message",
                    System.Windows.Forms.MessageBoxButtons.OK,  System.Windows.Forms.MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                strRangeMsg = "";
                if (LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strRangeMsg) == false)
                {
                    MessageBox.Show(strRangeMsg, "Message",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                // This customer check happens before any number parsing, so a missing customer is
                // reported first.
                if (this.alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    this.MasterLogString = "Please Select Customer";
                    this.alstCustomer.Focus();
                    return;
                }

                
                bool invFlag = false;
                // orderno1 keeps the number as typed. The "already exists" messages and the retry
                // below use it even after txtAccNo changes.
                int orderno1 = int.Parse(txtAccNo.Text.ToString());
                // The duplicate check uses prefix, suffix, number and the current InvoiceId. A
                // match stops the save before anything is built.
                invFlag = ObjChallanDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtAccNo.Text.ToString()), InvoiceId);
                if (invFlag == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtAccNo.Focus();
                    return;

                }


                // Set_DataObject also fills ObjInvoice, so the two checks below read the rows it
                // has just built.
                if (Set_DataObject())
                {
                    MessageBox.Show("You Can Not Save Zero Pcs ");
                    this.dataGridView1.Focus();
                    return;
                }
                // No grid row passed the selection in Set_DataObject, so there is nothing to save.
                if (ObjInvoice.ItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    this.cmbGroup.Focus();
                    return;
                }
                // resultFlag1 is still true only when Set_DataObject added no row during this or
                // any earlier call.
                if (resultFlag1 == true)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill");
                    this.alstItem.Focus();
                    return;
                }

            
                // The customer check inside each branch repeats the one at the top against the
                // same SelText.
                if (SaveFlag == "New")
                {
                    if (this.alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        this.alstCustomer.Focus();
                        return;
                    }
               
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    nResult = ObjChallanDL.SaveFor_TALMERA(ObjInvoice, OldSelectedOrderId, DeleteFlag);

                    

                    // A result of 9 from SaveFor_TALMERA means the number is already taken. Choosing
                    // Yes bumps the number by one and reruns the whole save, including the licence
                    // and duplicate checks. Example: note 57 is taken, so the save retries with 58
                    // and repeats until a free number is found or the user says No.
                    if (nResult == 9)
                    {
                        // The prompt offers orderno1 + 1. Example: 57 was typed, so the message
                        // offers 58.
                        strRangeMsg = "Bill No " + orderno1.ToString() + "   Already Exists " + Environment.NewLine;
                        strRangeMsg = strRangeMsg + " Do you want to incerement bill no from " + orderno1.ToString() + " to "+ (orderno1+1).ToString() + " ???";


                        DialogResult dlgresult1 = MessageBox.Show(strRangeMsg, "Question",
                                           System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                        switch (dlgresult1)
                        {
                            case DialogResult.No:
                                {
                                    txtAccNo.Focus();                                  
                                    return;
                                }
                            case DialogResult.Yes:
                                {
                                    // Setting the text fires txtAccNo_TextChanged, which
                                    // recomputes txtAcceptanceNo before the recursive call copies
                                    // both into ObjInvoice.
                                    txtAccNo.Text=  (orderno1 + 1).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                                }
                        }
                    }

                    
                    // A new note that saved clears the form. A failed one returns here and skips
                    // the number refresh and grid reset below.
                    if (nResult > 0)
                    {
                     
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();

                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.PrintFlag = "F";

                        return;
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (this.alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        this.alstCustomer.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "Edit";
                    // The edit targets the stored note id through this condition string.
                    // ObjInvoice.Id__IM_Id is not set in this method, so it must already hold the
                    // loaded note's id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    nResult = ObjChallanDL.SaveFor_TALMERA(ObjInvoice, OldSelectedOrderId, DeleteFlag);

                    if (nResult == 9)
                    {
                        strRangeMsg = "Bill No " + orderno1.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strRangeMsg);
                        txtAccNo.Focus();
                        return;
                    }

                    // An edit counts as successful when the result, the note id, is above 0, as
                    // for a new note.
                    if (nResult > 0)
                    {

                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // The form closes after a successful edit, but the statements after this
                        // if-else still run in the same call.
                        this.Close();

                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        
                    }
                }
              
                // Reached after a successful new save and after any edit. The next free number is
                // loaded into the number box.
                orderno1 = 0;

                orderno1 = ObjChallanDL.GetInvNo();
                txtAccNo.Text = orderno1.ToString();
                // Setting txtAccNo above already fired txtAccNo_TextChanged, so this line writes
                // the same formatted number a second time.
                txtAcceptanceNo.Text = ObjChallanDL.GetInvoiceNumber(orderno1);

                blnGridChanged = false;
                // The grid is rebuilt only after a save that succeeded, so a failed edit keeps the
                // rows for correction.
                if (nResult > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                Fill_ListBox();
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


        #region " Reset "

        /// <summary>
        /// Keeps the formatted note number in step with the numeric box on every keystroke.
        /// </summary>
        private void txtAccNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int orderno = 0;

                // An empty box formats number 0. Non-numeric text, or a value too large for an int
                // (the box allows 10 digits), throws and is shown by the catch.
                if (txtAccNo.Text.Length > 0)
                {
                    orderno = Convert.ToInt32(txtAccNo.Text);
                }
                // The formatted number is built by the data layer from the plain integer. This
                // form copies it into the header as InvoiceNumber.
                txtAcceptanceNo.Text = ObjChallanDL.GetInvoiceNumber(orderno);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " Reset "

        /// <summary>
        /// Resets the form for the next note. It clears the controls, restores the prefix and print
        /// preview setting from the company INI file, and puts focus back on the customer picker.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstHaste.Clear();
                IniPath = Program.oGlobal.CompanyIni;
                // The prefix is read from section "ChallanItemNew", key "Prefix", with "C" as the
                // fallback argument.
                Prefix = INIAccess.INIRead(IniPath, "ChallanItemNew", "Prefix", "C");
                txtPrefix.Text = Prefix;
                Fill_PrintPreview_CheckBox();

                this.alstCustomer.Focus();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the preview checkbox from the INI key "PrintPreview" in section "ChallanItemNew".
        /// The fallback argument is "T".
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {

                string PrintPreviewIni = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNew", "PrintPreview", "T");
                // Only "T" or "F" changes the checkbox. Any other stored value leaves it as it
                // was.
                if (PrintPreviewIni == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreviewIni == "F")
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

        #endregion

    }
}

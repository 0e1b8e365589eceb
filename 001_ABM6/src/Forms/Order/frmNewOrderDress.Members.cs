/*
 * Moves a dress order between the form's controls, its line grid and one IxveRix Order object.
 * Set_DataObject copies the header fields into ObjOrder, then rebuilds its line list from the grid
 * rows marked "I". Fillgv goes the other way: it inserts one grid row per order line below row 0
 * and recalculates the grid. AddColumns clears and rebuilds the grid layout and hides row 0, so it
 * must run before Fillgv. The other methods fill the sales and item-group combos, the keyword
 * lists and the lookup popups. Each method except the constructor catches its own exceptions,
 * shows the message and writes it to the exception log, so callers never see a failure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using IxveRix;
using ClassLibrary1;
using ObbeNix;
using IxveRix.Defination;
using ABM6_Voucher.DataLayer;
using System.Linq;
using ABM6_Item;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Order
{
    // The declarations and the methods the dress order's pieces call or wire and no piece holds
    // (its constructor and Load, Set_DataObject / Fillgv that the save and the edit use, AddColumns,
    // the account, item-group and sales fills, KeyPressValidation, the print-preview setting),
    // written after its sibling, the sales order frmNewOrder (same controls, same
    // IxveRix Order and grid rows, saved through OrderDL).
    public partial class frmNewOrderDress : Form
    {
        /// <summary>
        /// Designer container for components. Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public string Flag = "N";
        /// <summary>
        /// "New" makes Set_DataObject stamp EntryDate. Any other value keeps the order's existing
        /// entry date and only refreshes ModifiedDate.
        /// </summary>
        public string SaveFlag ="New";
        /// <summary>
        /// Header trace text. Set_DataObject appends to it rather than resetting it, so on one form
        /// instance its text keeps growing across calls.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Line trace text. It is reset before the grid loop and then appended per row, and it is
        /// written after each row, so each log entry repeats the earlier rows of that call.
        /// </summary>
        public string TransactionLogString = "";        
        /// <summary>
        /// False while AddColumns and Fillgv rebuild the grid in bulk, and set back to true once
        /// they finish.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Holds the error text built in the catch blocks, which is shown to the user and written
        /// to the exception log.
        /// </summary>
        string LogMessage;
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        // The order being edited (Fill_ControlsWithData), left out of the customer's previous orders.
        public long EditId;
        ABM6_Account.baseAccount ObjAccount=new baseAccount();
        /// <summary>
        /// The one order that Set_DataObject fills. Its InvoiceItemDetail list is emptied and
        /// refilled on each call, so a repeated save does not add duplicate lines.
        /// </summary>
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();
        /// <summary>
        /// Data layer built on Program.MyCmp2 and Program.oGlobal. Here it supplies keyword lists
        /// through alstKey: group 1 for transport and group 2 for delivery.
        /// </summary>
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2,Program.oGlobal);
        /// <summary>
        /// Starts as "RD". AddColumns replaces it with a column-3 cell read from the rebuilt grid.
        /// </summary>
        string RD="RD";

        /// <summary>
        /// Only builds the designer controls. The combos, the lists and the grid are filled by the
        /// other methods.
        /// </summary>
        public frmNewOrderDress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the form into ObjOrder. With no customer selected it warns and returns early, but
        /// by then the entry date, modified date, user and year are already written. A parse
        /// failure further on jumps to the catch, so header fields set before it stay and the line
        /// list is not rebuilt.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ////Invoice_Register_Master Start
                if (SaveFlag == "New")
                {
                    // Entry date is stamped only for a new order. The same check is repeated
                    // further down with the same effect.
                    ObjOrder.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjOrder.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjOrder.UserId__IM_UserId = Program.UserId;
                ObjOrder.Year__IM_Year = Program.CurrentYear;

                // This blank instance is replaced by the account read from ReadAccountNew further
                // down.
                ABM6_Account.Account ObjAcc = new ABM6_Account.Account(); 
                OrderTransaction OrderTran;

                // An empty customer text counts as no selection, whatever the id holds.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Customer";
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";  
                ObjOrder.Suffix__IM_Suffix = txtSuffix.Text;                
                // The cast reads the selected AmisysItem. If nothing is selected, SelectedItem is
                // null, the next line throws, and the catch ends the method.
                AmisysItem SalaccItem = (AmisysItem)cmbSales.SelectedItem;
                long SalesAccId = SalaccItem.Value;
                // Converting through a string to int throws OverflowException for an id above
                // int.MaxValue, and that exception is caught below.
                ObjOrder.SalesAccId__IM_SalesAccId = Convert.ToInt32(SalesAccId.ToString());
                ObjOrder.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjOrder.Suffix__IM_Suffix = txtSuffix.Text;
                ObjOrder.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number. For example, "" or
                // "12A" ends the method before the lines are rebuilt.
                ObjOrder.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjOrder.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjOrder.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjOrder.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" maps to "Cash". Any other text, empty included,
                // is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjOrder.CashCredit__IM_CashCredit = "Cash";
                } else {
                    ObjOrder.CashCredit__IM_CashCredit = "Credit";
                }
                // The customer address is read fresh from the account master, so edits to the
                // account show up on the next save.
                ObjAcc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjOrder.CustomerAdd__IM_CustAdd = ObjAcc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjOrder.CustomerAdd__IM_CustAdd + " ,";
                if (SaveFlag == "New")
                {
                    ObjOrder.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjOrder.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Only the calendar date of the picker value is kept and the time of day is
                // dropped. The challan and LR dates below are handled the same way.
                ObjOrder.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjOrder.Date__IM_Date.ToString() + " ,";
                // Haste id goes through a string to int, so a value outside int range throws and
                // is caught.
                ObjOrder.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjOrder.HasteId__IM_HasteId + " ,";
                ObjOrder.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjOrder.HasteName + " ,";
                ObjOrder.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // With an empty box, NoOfBale is not touched and keeps whatever ObjOrder held
                // before. Convert.ToInt16 limits the count to -32768..32767, so "40000" throws.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjOrder.NoOFBale__IM_NoOfBale = (int)Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }


                ObjOrder.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjOrder.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjOrder.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The log records the full picker value including its time, while the stored LR
                // date keeps only the date.
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjOrder.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjOrder.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjOrder.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";                
                ObjOrder.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjOrder.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                // Sets SalesAccId again from the same selected item, with the same value as the
                // earlier assignment.
                ObjOrder.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                /////Invoice Master End

                SetChargesAndTotal();
                //Invoice_Register_Items
                int i = ObjOrder.InvoiceItemDetail.Count;
                // Empties the line list by removing from the last index down. For example, with 3
                // lines it removes index 2, then 1, then 0, so the indexes not yet visited never
                // shift.
                if (i > 0)
                {
                    for (int j = i - 1; j >= 0; --j)
                    {
                        ObjOrder.InvoiceItemDetail.Remove(ObjOrder.InvoiceItemDetail[j]);
                    }
                }
                TransactionLogString = "frmNewOrderDress ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);


                // Only rows whose column 10 reads "I" become order lines, and Fillgv writes that
                // marker. A row with a null column-10 value throws a NullReferenceException here,
                // which ends the method in the catch.
                for (int j = 0; j < dataGridView1.Rows.Count; ++j)
                    if (dataGridView1[10, j].Value.ToString() == "I")
                {                        
                    OrderTran = new OrderTransaction();

                    // Column 0 gives the serial number and column 1 the Id. Fillgv fills column 1
                    // with the order id it was passed.
                    OrderTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, j].Value.ToString());
                    TransactionLogString = TransactionLogString + dataGridView1[0, j].Value.ToString() + " ,";
                    OrderTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, j].Value.ToString());
                    TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, j].Value.ToString() + " ,";
                    OrderTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                    TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, j].Value.ToString() + " ,";
                    OrderTran.ItemName = dataGridView1[5, j].Value.ToString();
                    TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, j].Value.ToString() + " ,";
                    // Convert.ToString turns a null design cell into an empty string. The other
                    // columns use Value.ToString() and throw on a null cell.
                    OrderTran.Desc2__IT_Desc2 = Convert.ToString(dataGridView1[7, j].Value);
                    OrderTran.Desc3__IT_Desc3 = dataGridView1[21 , j].Value.ToString();
                    // The grid columns map to order line fields by fixed index as the dress order's
                    // SetAddItemNew writes them: 28 pieces, 26 cut, 29 metres, 31 rate type,
                    // 33 quantity, 34 rate, 35 subtotal, 7 design (not set by the entry) and
                    // 21 remarks. These must stay aligned with SetAddItemNew and Fillgv.
                    OrderTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28,j].Value.ToString());
                    OrderTran.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, j].Value.ToString());
                    OrderTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                    TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28,j].Value.ToString() + " ,";
                    OrderTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33,j].Value.ToString());
                    TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33,j].Value.ToString() + " ,";
                    OrderTran.RateType__IT_RateType = dataGridView1[31,j].Value.ToString();
                    OrderTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34,j].Value.ToString());
                    TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, j].Value.ToString() + " ,";
                    OrderTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35,j].Value.ToString());
                    TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, j].Value.ToString() + " ,";

                    // The line is added only after all of its columns have converted. A bad number
                    // in any column stops the loop, and rows already added stay in the list.
                    ObjOrder.InvoiceItemDetail.Add(OrderTran);
                    TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                    Program.oGlobal.objLog.WriteLog(TransactionLogString);
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Shows the error and logs it. The caller gets no signal, and ObjOrder holds
                // whatever was set before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the order's lines into a grid that AddColumns has prepared. It writes the Id
        /// argument into column 1 of every line and reads each item's master record to show its
        /// group number and name.
        /// </summary>
        public void Fillgv(Int64 Id, IxveRix.Defination.Order objI )
        {
            try
            {
                int SrNo; 
                int GrpNo;
                ItemGroup ItemGrp = new ItemGroup();
                ABM6_Item.Item ObjItem  = new ABM6_Item.Item();
                // This new list is replaced at once by objI's own list, so the loop below reads
                // the order's lines directly.
                List<OrderTransaction> W = new List<OrderTransaction>();

                W = objI.InvoiceItemDetail;
                // Held false during the bulk fill and set back to true after the recalculation.
                blnGridChanged = false;
                for (int i = 0; i < W.Count; i++)
                {
                    // Inserts at i + 1 so the hidden row 0 from AddColumns stays first. Three
                    // lines land in rows 1, 2 and 3 with serials 1, 2 and 3, and any rows already
                    // below row 0 are pushed down.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Despite its name, SrNo holds the item id, which is used to read the item
                    // master.
                    SrNo = Convert.ToInt32(W[i].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(SrNo);
                    // Group number and group name come from the item master as it is now, not from
                    // the stored order line.
                    GrpNo = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    // Every row gets the same Id argument. Set_DataObject later reads this column
                    // back as each line's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = GrpNo;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = W[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = W[i].ItemName.ToString();
                    // Marks the row as an item line so that Set_DataObject includes it on save.
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = W[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = W[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = W[i].Desc3__IT_Desc3;

                    dataGridView1[31, i + 1].Value = W[i].RateType__IT_RateType.ToString();

                    dataGridView1[33, i + 1].Value = Convert.ToDouble(W[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(W[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(W[i].Cut__IT_Cut.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(W[i].Mtrs__IT_Mtrs.ToString());

                    // Stock quantity goes to column 32, which Set_DataObject does not read back.
                    dataGridView1[32, i + 1].Value = W[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = W[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = W[i].SubTotal__IT_SubTotal.ToString();
                }


                // Passes the filled grid by reference to AmiGridView.InvoiceGridCalculate in mode
                // "F" once all the rows are in place.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                blnGridChanged = true;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Filters keys for a numeric box. Digits and backspace (0x8) are always allowed, and a '.'
        /// is allowed only while the text has no dot yet. For example, in "12" a '.' is accepted,
        /// but in "12.5" a second '.' is rejected. A minus sign and letters are rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 0x8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 0x8 && e.KeyChar != '.')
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

        /// <summary>
        /// Reads two keys from the company INI, section "OrderItemNew". PrintPreview defaults to
        /// "T" when the key is missing, and DesignVisible defaults to an empty string.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string VisibleTrueFalse;
                string DesignVisble;
                VisibleTrueFalse = INIAccess.INIRead(Program.oGlobal.CompanyIni, "OrderItemNew", "PrintPreview", "T");
                DesignVisble = INIAccess.INIRead(Program.oGlobal.CompanyIni, "OrderItemNew", "DesignVisible", "");
                // The design label and box are shown only for exactly "T". Any other value, the
                // empty default included, hides them.
                if (DesignVisble == "T"   )
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                // "T" checks the box and "F" clears it. Any other value leaves the checkbox as it
                // was.
                if (VisibleTrueFalse == "T")
                {
                    chkPrintPreview.Checked = true;                    
                }
                else if (VisibleTrueFalse == "F")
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

        /// <summary>
        /// Load only applies the theme and then the user's rights. The grid and the combos are
        /// filled by the other methods.
        /// </summary>
        private void frmNewOrderDress_Load(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                // Rights are applied after the theme, so the control states that UserStatus sets
                // are the ones left in place.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the customer popup at an offset of (127, 90) from the gbWork group box and points
        /// it at the company. It then restricts the popup to the customer group number, passed as
        /// text.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 127;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Publishes the chosen customer id globally. For an id above 0 it copies the account's
        /// first agent, transport and city into the form. An id of 0 or below leaves those fields
        /// as they were.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = alstCustomer.SelId;
                string txtaccname = alstCustomer.SelText;
                long accid = alstCustomer.SelId;
                if (accid > 0)
                {
                    ABM6_Account.Account objAcc = new ABM6_Account.Account();
                    objAcc = Program.ObjAccountDL.ReadAccountNew(accid);
                    // The agent id goes through a string into int.Parse, so a value outside int
                    // range throws and is caught.
                    alstAgent.SelId = int.Parse(objAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAcc.AccDetails.AgentName1;
                    alstTrasport.SelText = objAcc.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = objAcc.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objAcc.AccDetails.City__AD_City;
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
        /// Fills the delivery list from keyword group 2. Each item pairs the keyword text with its
        /// keyword id.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> LstKey = new List<Keyword>();
                LstKey = ObjOrderDL.alstKey(2);
                List<AmisysItem> Wres1 = new List<AmisysItem>();
                for (int i = 0; i < LstKey.Count; i++)
                {
                    Wres1.Add(new AmisysItem(LstKey[i].KeyValue__Z_KeyValue, LstKey[i].Id__Z_Id));
                }
                alstDelivery.Items = Wres1;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the accounts of the sales group and preselects the one whose id equals
        /// Program.oGlobal.SalesAcc. With ids [5, 9, 12] and SalesAcc 9, k becomes 1 and the second
        /// entry is shown. With no match, k stays 0 and the first entry is shown. With duplicate
        /// ids, the last match wins.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                string SelTORVAVO = Program.oGlobal.SalesAcc.ToString();
                // The default sales account is parsed through a string, so a non-numeric value
                // throws before the combo is refilled, leaving the combo already cleared.
                long OrgTORVAVO = (long)(Convert.ToInt64(SelTORVAVO.ToString()));
                int k = 0;
                List<ABM6_Account.Account> LstCl = new List<ABM6_Account.Account>();
                LstCl = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                // With no sales accounts, the combo stays empty, and Set_DataObject then fails on
                // the null SelectedItem.
                if (LstCl.Count > 0)
                {
                    for (int i = 0; i < LstCl.Count; i++)
                    {
                        if (OrgTORVAVO == LstCl[i].Id__AM_AccId)
                        {
                            k = i;
                        }
                        cmbSales.Items.Add(new AmisysItem(LstCl[i].Name__AM_AccName.ToString(), LstCl[i].Id__AM_AccId, LstCl[i].AccDetails.ContactPerson1__AD_CtPerson1.ToString(), 0));
                    }
                    cmbSales.Text = cmbSales.Items[k].ToString();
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
        /// Places the agent popup at an offset of (590, 115) from gbWork with a size of 420 x 350.
        /// It uses the list settings section "UserAccountList12" and restricts the popup to the
        /// agent group number.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 590;
                alstAgent.Y_Axis = gbWork.Location.Y + 115;
                alstAgent.objCmp = Program.MyCmp2;

                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.strSectionName = "UserAccountList12";
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the transport list from keyword group 1, in the same way as the delivery list.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> LstKey = new List<Keyword>();
                LstKey = ObjOrderDL.alstKey(1);
                List<AmisysItem> Wres1 = new List<AmisysItem>();
                for (int i = 0; i < LstKey.Count; i++)
                {
                    Wres1.Add(new AmisysItem(LstKey[i].KeyValue__Z_KeyValue, LstKey[i].Id__Z_Id));
                }
                alstTrasport.Items = Wres1;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the item-group combo from comboItemGrp("G", "").
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {

                List<ABM6_Item.ItemGroup> objTemp = new List<ABM6_Item.ItemGroup>();
                objTemp = Program.ObjItemDL.comboItemGrp("G", "");
                cmbGroup.Items.Clear();

                if (objTemp.Count > 0)
                {
                    for (int i = 0; i < objTemp.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(objTemp[i].Name__IM_ItemName.ToString(), objTemp[i].Id__IM_ItemId));
                    }
                    // Defaults to the second entry when there are at least two and to the first
                    // otherwise. An empty list leaves the combo blank.
                    if (cmbGroup.Items.Count >= 2)
                    {
                        cmbGroup.Text = cmbGroup.Items[1].ToString();
                    }
                    else
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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

        /// <summary>
        /// Rebuilds the grid layout from the "OrderItemNew" settings. Rows and columns are cleared
        /// first, so it must run before Fillgv, and any loaded lines are lost.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("OrderItemNew", ref dataGridView1);
                blnGridChanged = true;

                // Hides row 0, which needs SetGridViewInvoice to have created at least one row.
                // Fillgv inserts its lines after this row.
                dataGridView1.Rows[0].Visible = false;
               int d =  dataGridView1.Rows.Count;
               // Reads column 3 of the row 25 from the end. With 30 rows that is row 5. With fewer
               // than 25 rows the index is negative and throws, the catch runs, and RD keeps its
               // earlier value.
               RD = dataGridView1[3, d-25].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

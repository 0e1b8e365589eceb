/*
 * Windows Forms entry screen that builds a challan from header controls and an item grid.
 * Set_DataObject copies the header controls into the shared ObjChallan object, then rebuilds its
 * ItemDetail list from grid rows whose column 10 holds "I". Fillgv goes the other way: it writes a
 * challan's item list into the grid and marks each row "I" so a later Set_DataObject picks the row
 * up again. AddColumns must lay out the grid before Fillgv or Set_DataObject use fixed column
 * indexes. Choosing a customer wipes the grid and calls AddColumns again. The list and combo
 * helpers fill pickers from keyword groups and account groups, and every method reports exceptions
 * the same way, in a message box and the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Item;
using ABM6_Account;
using ABM_6.MDI;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ClassLibrary1;

namespace ABM_6.Forms.Challan
{
    public partial class frmChallanNewVALRALIN : Form
    {
        public string Flag = "N";
        /// <summary>
        /// "New" makes Set_DataObject stamp a fresh EntryDate; any other value keeps the entry date
        /// ObjChallan already holds.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Held false while AddColumns and Fillgv rebuild the grid, and set back to true once each
        /// is done.
        /// </summary>
        private bool blnGridChanged = false;
        public int SRFlag = 0;
        public string TextboxFalg = "N";
        
        
        /// <summary>
        /// Set_DataObject returns this value; it sets it to false at the start and again for every
        /// item row it takes.
        /// </summary>
        private bool ResultFlag = false;
        private bool resultFlag1 = true;
        public long OrderId = 0;
        public string MasterLogString = "";
        public string TransactionLogString = "";
        public string DeleteFlag = "F";
        baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// One instance serves the whole life of the form, so any field that Set_DataObject skips
        /// keeps the value from the previous call.
        /// </summary>
        ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);

        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        /// <summary>
        /// Replaced by AddColumns with the column-3 text of a row counted back from the end of the
        /// grid.
        /// </summary>
        string RD = "RD";
       
        frmpendingOrder frm = new frmpendingOrder();
       
        public frmChallanNewVALRALIN()
        {
        InitializeComponent();
        }

        #region SaveLogic
        /// <summary>
        /// Copies every header control into ObjChallan and appends its values to MasterLogString.
        /// It then clears ObjChallan.ItemDetail and adds one ChallanTransaction for each grid row
        /// marked "I". Reaching the end returns false. Any exception, for example an empty or
        /// non-numeric txtInvNo or a null cell in a required column, shows the message, logs it and
        /// returns true.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                ResultFlag = false;
                baseAccount s = new baseAccount();
                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";
                ObjChallan.UserId__IM_UserId = Program.UserId;
                ObjChallan.Year__IM_Year = Program.CurrentYear;

                // If nothing is selected in cmbSales, E is null and E.Value throws, which sends
                // control to the catch and makes the method return true.
                AmisysItem E = (AmisysItem)cmbSales.SelectedItem;
              
                long SalesAccId = E.Value;
                ObjChallan.SalesAccId__IM_SalesAccId = Convert.ToInt32(SalesAccId.ToString());
                ObjChallan.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjChallan.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjChallan.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty or non-numeric text, so the invoice number must be
                // filled in before saving.
                ObjChallan.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text + " ,";
                ObjChallan.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text + " ,";
                ObjChallan.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text + " ,";
                ObjChallan.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text + " ,";
                // The match is exact: any other text, including empty text, stores "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjChallan.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjChallan.CashCredit__IM_CashCredit = "Credit";
                }
                
                // The account is read again from alstCustomer.SelId only to copy its printing
                // address; it also serves as the source for the header address logged below.
                s = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjChallan.CustomerAdd__IM_CustAdd = s.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjChallan.CustomerAdd__IM_CustAdd + " ,";
                //Check To Save Or Update
                if (SaveFlag == "New")
                {
                    // Set only for new challans, so an update keeps the original entry date while
                    // ModifiedDate changes on every call.
                    ObjChallan.EntryDate__IM_EntryDate = DateTime.Now;
                }
                //For Both Save and Update
                ObjChallan.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Only the date part is kept, which drops the time of day.
                ObjChallan.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjChallan.Date__IM_Date + " ,";
                ObjChallan.HasteId__IM_HasteId =Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjChallan.HasteId__IM_HasteId + " ,";
                ObjChallan.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjChallan.HasteName + " ,";
                ObjChallan.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text + " ,";
                // When the field is empty, NoOfBale is not written and keeps whatever ObjChallan
                // held before; Convert.ToInt16 throws for values above 32767.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjChallan.NoOFBale__IM_NoOfBale=Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text + " ,";
                }
                // Like Date, the challan and LR dates drop their time of day, so a time-only
                // change in the pickers changes nothing stored.
                ObjChallan.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjChallan.ChallanDate__IM_ChallanDate + " ,";
                ObjChallan.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjChallan.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId + " ,";
                ObjChallan.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text + " ,";
                ObjChallan.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text + " ,";
                ObjChallan.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text + " Set_MasterObject   End. ,";
                ObjChallan.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                ObjChallan.SalesAccId__IM_SalesAccId =int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                // The order id is always stored as 0 here; only the typed order number text links
                // the challan to an order.
                ObjChallan.OrderId__IM_OrderId = 0;
                ObjChallan.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
               
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Runs after the header fields are set and before ItemDetail is cleared and
                // rebuilt below.
                SetChargesAndTotal();
                //Deleting ObjChallan.ItemDetail
                int i = ObjChallan.ItemDetail.Count;
                if (i > 0)
                {
                    // Removing from the last index down to 0 clears the list, so items from an
                    // earlier call are not added twice when the rows are added again.
                    for (int ii = i - 1; ii >= 0; ii--)
                    {

                        ObjChallan.ItemDetail.Remove(ObjChallan.ItemDetail[ii]);

                    }
                }

                //Transaction

                TransactionLogString = "frmChallanNewVALRALIN ~ Set_DataObject Set Transaction Data   Start. ";
               
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every row is scanned, including row 0, which AddColumns hides; only the
                // column-10 marker decides whether a row becomes an item.
                for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                {
                    // A null value in column 10 makes ToString throw, which aborts the whole save
                    // through the catch.
                    if (dataGridView1[10, i1].Value.ToString() == "I")
                    {
                        resultFlag1 = false;
                        ResultFlag = false;
                        ChallanTransaction X = new ChallanTransaction();
                        // The serial number is the grid row index plus one, so the row at index 3
                        // gets SrNo 4.
                        X.SrNo__IT_SrNo = (i1 +1);
                        X.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i1].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " +dataGridView1[1,i1].Value.ToString()+ " ,";
                        X.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[2, i1].Value.ToString());
                        X.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i1].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " +dataGridView1[4,i1].Value.ToString()+ " ,";
                        X.ItemName = dataGridView1[5, i1].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5,i1].Value.ToString() + " ,";

                        // Columns 6 to 9, 11 and 12 are optional: null or empty cells leave the
                        // property at the default of the new ChallanTransaction.
                        if (dataGridView1[6, i1].Value != null)
                        {
                            if (dataGridView1[6, i1].Value.ToString() != "")
                            {
                                X.Desc1__IT_Desc1 = dataGridView1[6, i1].Value.ToString();
                            }
                        }

                        if (dataGridView1[7, i1].Value != null)
                        {
                            if (dataGridView1[7, i1].Value.ToString() != "")
                            {
                                X.Desc2__IT_Desc2 = dataGridView1[7, i1].Value.ToString();
                            }
                        }

                        if (dataGridView1[8, i1].Value != null)
                        {
                            if (dataGridView1[8, i1].Value.ToString() != "")
                            {
                                X.Desc3__IT_Desc3 = dataGridView1[8, i1].Value.ToString();
                            }
                        }

                        if (dataGridView1[9, i1].Value != null)
                        {
                            if (dataGridView1[9, i1].Value.ToString() != "")
                            {
                                X.Desc4__IT_Desc4 = dataGridView1[9, i1].Value.ToString();
                            }
                        }
                        
                       

                        if (dataGridView1[11, i1].Value != null)
                        {
                            if (dataGridView1[11, i1].Value.ToString() != "")
                            {
                                X.Remark1__IT_Remark1 = dataGridView1[11, i1].Value.ToString();
                            }
                        }

                        if (dataGridView1[12, i1].Value != null)
                        {
                            if (dataGridView1[12, i1].Value.ToString() != "")
                            {
                                X.Remark4__IT_Remark4 = dataGridView1[12, i1].Value.ToString();
                            }
                        }

                        // The unit id is taken from column 13; Fillgv writes the unit text to
                        // column 14, but this loop never reads it back.
                        if (dataGridView1[13, i1].Value != null)
                        {
                            if (dataGridView1[13, i1].Value.ToString() != "")
                            {
                                X.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[13, i1].Value.ToString());
                            }
                        }
                        X.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[20, i1].Value.ToString());
                        X.Cleared__IT_Cleared = dataGridView1[22, i1].Value.ToString();
                        // Column 29 feeds both metres and pieces, so a cell of 12.5 gives Mtrs
                        // 12.5 and Pcs 12.5. An empty cell leaves both at the default of the new
                        // ChallanTransaction.
                        if (dataGridView1[29, i1].Value != null)
                        {
                            if (dataGridView1[29, i1].Value.ToString() != "")
                            {
                                X.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i1].Value.ToString());
                                X.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[29, i1].Value.ToString());
                            }
                        }
                        // Both quantities mirror the single column-29 value, so InvQty and
                        // StockQty are always equal for rows built here.
                        X.InvQty__IT_InvQty =X.Pcs__IT_Pcs;
                        X.StockQty__IT_StockQty = X.Mtrs__IT_Mtrs;
                        // The rate type is fixed to "M", matching the "M" that Fillgv writes to
                        // column 31.
                        X.RateType__IT_RateType = "M";

                        // Rate and SubTotal are stored exactly as the grid shows them; nothing is
                        // recalculated here.
                        X.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i1].Value.ToString());
                        TransactionLogString = TransactionLogString+ " Rate : " + dataGridView1[34, i1].Value.ToString() + " ,";
                        X.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i1].Value.ToString());
                        TransactionLogString = TransactionLogString+ " SubTotal : " + dataGridView1[35, i1].Value.ToString() + " ,";
                        ObjChallan.ItemDetail.Add(X);
                       
                       
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";

                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                //End of Save

                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
                return ResultFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The exception path returns true, the opposite of the normal path, which returns
                // false.
                return true;
            }

        }
        #endregion SaveLogic

        /// <summary>
        /// Writes each item of objI into the grid from row 1 downward, below the row 0 that
        /// AddColumns hides. Each row gets the given Id in column 1 and the "I" marker that
        /// Set_DataObject filters on. An exception partway through, for example a null ItemName1,
        /// leaves the rows written so far in place and skips the grid calculation.
        /// </summary>
        public void Fillgv(long Id, ABM6_Challan.Defination.Challan objI)
        {
            try
            {
                List<ChallanTransaction> x = new List<ChallanTransaction>();
                x =  objI.ItemDetail;
                blnGridChanged = false;
                
                for (int j = 0; j < x.Count; j++)
                {
                    // Inserts one row at index j+1, which pushes any existing rows at that index
                    // and below further down; the grid must already have at least j+1 rows.
                    dataGridView1.Rows.Insert(j + 1, 1);

                    dataGridView1[0, j + 1].Value = (j + 1);
                    // Every row gets the same Id argument, not a value from the item itself;
                    // Set_DataObject reads it back from column 1 as the transaction Id.
                    dataGridView1[1, j + 1].Value = Id;
                    dataGridView1[2, j + 1].Value = x[j].ItemId1__IT_ItemId1.ToString();
                    dataGridView1[3, j + 1].Value = x[j].ItemName1.ToString();
                    dataGridView1[4, j + 1].Value = x[j].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, j + 1].Value = x[j].ItemName.ToString();
                    // "I" is the marker Set_DataObject checks in column 10, so only rows written
                    // here or marked the same way are saved.
                    dataGridView1[10, j + 1].Value = "I";
                    dataGridView1[6, j + 1].Value = x[j].Desc1__IT_Desc1;
                    dataGridView1[7, j + 1].Value = x[j].Desc2__IT_Desc2;
                    dataGridView1[8, j + 1].Value = x[j].Desc3__IT_Desc3;
                    dataGridView1[9, j + 1].Value = x[j].Desc4__IT_Desc4;
                    dataGridView1[11, j + 1].Value = x[j].Remark1__IT_Remark1;
                    dataGridView1[12, j + 1].Value = x[j].Remark4__IT_Remark4;
                    dataGridView1[13, j + 1].Value = x[j].UnitId__IT_UnitId;
                    dataGridView1[14, j + 1].Value = x[j].Unit;
                    dataGridView1[20, j + 1].Value =x[j].ChallanId__IT_ChallanId;
                    dataGridView1[22, j + 1].Value =x[j].Cleared__IT_Cleared;
                    dataGridView1[31, j + 1].Value ="M";
                    // Only Mtrs is written to column 29; on the next save Set_DataObject copies it
                    // into both Mtrs and Pcs, so a Pcs value that differed from Mtrs is not kept.
                    dataGridView1[29, j + 1].Value = Convert.ToDouble(x[j].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[34, j + 1].Value = x[j].Rate__IT_Rate.ToString();
                    dataGridView1[35, j + 1].Value = x[j].SubTotal__IT_SubTotal.ToString();
                }

                // Runs once after all rows are written rather than once per row; blnGridChanged
                // becomes true only after it returns.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1 ,"F");
                blnGridChanged = true;
                
                

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Validation
        /// <summary>
        /// Lets through digits '0' to '9' (key codes 48 to 57) and backspace (8), plus one decimal
        /// point. For example, "12" accepts '.', but "12.5" rejects a second one. The minus sign
        /// and every other character are rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // t.Text is the text before this keystroke is applied, so the check asks whether a
                // point is already present.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    // Without a point in the text, '.' is allowed along with digits and backspace.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the print-preview checkbox from the company INI file, where a missing entry gives
        /// "T".
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                String PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNew", "PrintPreview", "T");
                string DesignVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");

                // Only "T" and "F" change the checkbox; any other value leaves its current state
                // as it is.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Validation

        /// <summary>
        /// Applies the theme first and the user-rights settings after, so the rights are applied to
        /// the themed controls.
        /// </summary>
        private void frmChallanNewVALRALIN_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
               
                
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                
               
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
           
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #region alist
        /// <summary>
        /// Places the customer list at a fixed offset from gbContainer and limits it to the
        /// customer account group of company MyCmp2.
        /// </summary>
        private void alstCustomer_ShowList()
        {

            try
            {
                alstCustomer.X_Axis = this.gbContainer.Location.X + 130;
                alstCustomer.Y_Axis = this.gbContainer.Location.Y + 90;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                alstCustomer.objCmp = Program.MyCmp2;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the chosen customer globally, then copies its agent, transport and city into the
        /// form. It also discards every item row and rebuilds the grid, so changing the customer
        /// loses any items already entered.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = alstCustomer.SelId;
                string ChangeCustId = alstCustomer.SelText;

                long AccId =alstCustomer.SelId;
                // A SelId of zero or less changes only the global customer id; the grid and the
                // other fields stay as they are.
                if (AccId > 0)
                {
                    baseAccount objAccount = new baseAccount();
                    objAccount = Program.ObjAccountDL.ReadAccountNew(AccId);
                    // The agent id is converted through its string form, so a value outside the
                    // int range throws and the catch reports it.
                    alstAgent.SelId = int.Parse(objAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAccount.AccDetails.AgentName1;
                    alstTrasport.SelText = objAccount.AccDetails.Transport__AD_Transport;
                    txtTransport.Text  =objAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objAccount.AccDetails.City__AD_City;
                    txtOrderNo.Text = "";
                    // AddColumns clears rows and columns again and rebuilds the layout, leaving
                    // only the rows that SetGridViewInvoice creates.
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        /// <summary>
        /// Fills alstDelivery from keyword group 2, pairing each keyword's value text with its Id,
        /// and replaces the previous list on each call.
        /// </summary>
        private void alstDelivery_ShowList()
        {

            try
            {
                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    Items.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].Id__Z_Id));
                }
                alstDelivery.Items = Items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads every account of the sales group but adds to cmbSales only the account whose id
        /// equals Program.oGlobal.SalesAcc, then shows the first entry.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                string SalesAccId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                SalesAccId = Program.oGlobal.SalesAcc.ToString();
                long TempSalesId = Convert.ToInt64(SalesAccId.ToString());
                    
                int TempIndex = 0;

                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                AccountList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (AccountList.Count > 0)
                {
                    for (int i = 0; i < AccountList.Count; i++)
                    {
                        // Only matching ids are added, so the combo usually ends up with a single
                        // item.
                        if (TempSalesId == AccountList[i].Id__AM_AccId)
                        {
                            TempIndex = i;
                            cmbSales.Items.Add(new AmisysItem(AccountList[i].Name__AM_AccName.ToString(), AccountList[i].Id__AM_AccId, AccountList[i].AccDetails.ContactPerson1__AD_CtPerson1, 0.00));

                        }
                    }
                    // If the group has accounts but none matches, Items is empty, Items[0] throws,
                    // and the catch shows the error.
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Same set-up as the customer list, at a different offset and limited to the agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {

            try
            {
                alstAgent.X_Axis = this.gbContainer.Location.X + 360;
                alstAgent.Y_Axis = this.gbContainer.Location.Y + 120;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.objCmp = Program.MyCmp2;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills alstTrasport in the same way as alstDelivery, pairing value text with Id, but from
        /// keyword group 1.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(1);//Keyword Group 1 Is For Transport

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    Items.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].Id__Z_Id));
                }
                alstTrasport.Items = Items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds cmbGroup from every item group and shows the one whose id equals
        /// Program.oGlobal.ItemGroup; if several match, the last one wins.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                
                List<ItemGroup> ItemGrp = new List<ItemGroup>();
                ItemGrp = Program.ObjItemDL.ComboItemGroup();
                if (ItemGrp.Count > 0)
                {
                    for (int ii = 0; ii < ItemGrp.Count; ii++)
                    {
                        // The combo is cleared first and gets exactly one item per group, so index
                        // ii in Items matches index ii in ItemGrp.
                        cmbGroup.Items.Add(new AmisysItem(ItemGrp[ii].Name__IM_ItemName.ToString(), ItemGrp[ii].Id__IM_ItemId));
                        //Default Combo Selection Defined in Set Function
                        if (ItemGrp[ii].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[ii].ToString();
                        }
                    }
                }
                // This runs after the loop and selects the first group only when no group matched
                // above. With no groups at all, Items[0] throws and the catch reports it.
                if (!ItemGrp.Any(g => g.Id__IM_ItemId == Program.oGlobal.ItemGroup))
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
       
        #endregion alist

        /// <summary>
        /// Any key opens a modal category picker filled from keyword group 25, then moves focus on
        /// with TAB. If the picked text is empty, the previous category text is put back.
        /// </summary>
        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string OldText = txtCategory.Text.ToString();
                AmisysItem Item;
                frmList objList1 = new frmList();
                objList1.strKeyCode = "Category";
                objList1.intKeyNo = 25;
                // Key values 65 to 90 are the letters A to Z, so pressing K starts the picker with
                // "K" as its input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList1.InputText = e.KeyCode.ToString();
                }
                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(25);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    // Unlike the delivery and transport lists, each item's value here is the
                    // keyword's group number, not its Id.
                    Items.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, (long)KeywordList[i].GrpNo__Z_GrpNo));
                }
                objList1.Myitems = Items;
                objList1.X_Axis = this.gbContainer.Location.X + 200;
                objList1.Y_Axis = this.gbContainer.Location.Y + 165;
                objList1.W_Width = 320;
                objList1.H_Height = 350;
                // Tells the picker whether Enter opened it.
                if (e.KeyCode == Keys.Return) objList1.EnterKeyPressed = true;
                else objList1.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes, so the selection read below is final.
                objList1.ShowDialog();

                // If the picker returns no item, Item.Text throws: the catch reports it, no TAB is
                // sent and the old text is not restored.
                Item = objList1.SelItem;
                txtCategory.Text = Item.Text;
                // Moves focus to the next control in tab order.
                SendKeys.Send("{TAB}");

                // A picked item with empty text would clear the field, so the text that was there
                // before the key press is restored.
                if (txtCategory.Text.Length==0)
                {
                    txtCategory.Text = OldText.ToString();
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid from the "ChallanItemNew" layout. It turns off the user's new-row
        /// line, clears everything, sets full-row selection and, after the layout is applied, hides
        /// row 0 and reads RD. Fillgv and Set_DataObject rely on the column indexes this layout
        /// produces.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // With the user's new-row line turned off, every row in the grid comes from
                // SetGridViewInvoice, Fillgv or other code.
                dataGridView1.AllowUserToAddRows = false;
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Adding Header Column's
               
                AmiGridView.SetGridViewInvoice("ChallanItemNew", ref dataGridView1);
                
                blnGridChanged = true;
                // Row 0 stays in the grid but is hidden; Fillgv inserts items after it and
                // Set_DataObject still scans it.
                dataGridView1.Rows[0].Visible = false;
                int rc = dataGridView1.Rows.Count;
                // The row index is counted back from the end: with 30 rows it reads row 5. With
                // fewer than 25 rows the index is negative, the access throws, and the catch
                // reports it, leaving RD unchanged.
                RD = dataGridView1[3, rc - 25].Value.ToString();
            } 
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Duplicate_ItemEntry()
        {
            try
            {
                // Any answer other than No, which with these buttons means Yes, takes the empty
                // first branch.
                DialogResult dlgResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult != DialogResult.No)
                {

                }
                else
                    return;
            }

           
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Copies the entries of a sales-return form into the invoice object `ObjInvoice` and adds or edits
 * item rows in `dataGridView1`. `Set_DataObject` fills the header from the pickers, text boxes and
 * date pickers, and builds a trace string in `MasterString` that goes to the log. It then calls
 * `SetChargesAndTotal`, copies the totals into the G fields and rebuilds `InvoiceItemDetail` from
 * the grid rows tagged "I". `AddItem` and `SetAddItem` write those item rows, using the shared
 * `Flag` ("N" add, "E" edit), `Introw` (the row being edited) and `SaveFlag`. Per-item tax rates
 * and packing charges are read from trailing grid rows counted back from the end.
 */
using Weldano;
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyNew : System.Windows.Forms.Form
    {
        public void Set_DataObject()
        {
            try
            {
                // The start of the method is logged first, so a failure later in the method can be
                // matched to this entry in the log.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // User and year are set before the customer check below, so they stay set on
                // `ObjInvoice` even when that check returns early.
                ObjInvoice.UserId__IM_UserId = Program.UserId;

                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();

                // With no customer party chosen, the method warns, puts focus on the picker and
                // returns. Nothing after this point is filled, and `SetChargesAndTotal` is not
                // called.
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }

                ObjInvoice.PartyId__IM_CPartyId = alstCustParty.SelId;
                // `MasterString` is rebuilt from scratch here and grows one "name: value ," pair
                // per field. It is written to the log as a whole after the header fields are set.
                this.MasterString = " FrmInvoiceNew ~ SetDataObject  Party Id : " + ObjInvoice.PartyId__IM_CPartyId + " , ";

                ObjInvoice.CustomerId__IM_CustId = alstCustomer1.SelId;
                this.MasterString = MasterString + "CustomerId: " + ObjInvoice.CustomerId__IM_CustId + " , ";

                ObjInvoice.Prefix__IM_Prefix = txtprifix.Text.ToString();

                ObjInvoice.SuppPartyId__IM_SPartyId = alstSupplierParty.SelId;
                this.MasterString = MasterString + "IM_SPartyId: " + ObjInvoice.SuppPartyId__IM_SPartyId + " , ";

                ObjInvoice.Suffix__IM_Suffix = "SR";

                ObjInvoice.SuppId__IM_SuppId = alstSupplier1.SelId;
                this.MasterString = MasterString + "IM_SuppId: " + ObjInvoice.SuppId__IM_SuppId + " , ";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                this.MasterString = MasterString + "IM_AgentId: " + ObjInvoice.AgentId__IM_AgentId + " , ";

                // `int.Parse` throws on empty or non-numeric text. The catch at the end then shows
                // and logs the error, and `ObjInvoice` is left partly filled.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);

                this.MasterString = MasterString + "IM_InvNo: " + ObjInvoice.InvNo__IM_InvNo + " , ";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                this.MasterString = MasterString + "IM_InvoiceNo: " + ObjInvoice.InvoiceNumber__IM_InvoiceNo + " , ";

                // The entry date is stamped with the current time only for a new record. The
                // modified date below is stamped on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                // Only the date part is kept, so the time of day is dropped.
                ObjInvoice.Date__IM_Date = dtpInvoiceDate.Value.Date;
                this.MasterString = MasterString + "IM_Date: " + ObjInvoice.Date__IM_Date + " , ";

                ObjInvoice.CustRefNo__IM_CustRefNo = this.txtCustRefNo.Text;
                this.MasterString = MasterString + "IM_CustRefNo: " + ObjInvoice.CustRefNo__IM_CustRefNo + " , ";

                // `EntryDate` is assigned here from the entry-date picker, so this value replaces
                // the timestamp set above for new records.
                ObjInvoice.EntryDate__IM_EntryDate = dtpEntryDate.Value.Date;
                this.MasterString = MasterString + "IM_EntryDate: " + ObjInvoice.EntryDate__IM_EntryDate + " , ";

                ObjInvoice.OrderNo__IM_OrderNo = this.txtOrderNo.Text;
                this.MasterString = MasterString + "IM_OrderNo: " + ObjInvoice.OrderNo__IM_OrderNo + " , ";

                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                this.MasterString = MasterString + "IM_OrderDate: " + ObjInvoice.OrderDate__IM_OrderDate + " , ";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                this.MasterString = MasterString + "IM_ChallanNo: " + ObjInvoice.ChallanNo__IM_ChallanNo + " , ";

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpEntryDate.Value.Date;
                this.MasterString = MasterString + "IM_ChallanDate: " + ObjInvoice.ChallanDate__IM_ChallanDate + " , ";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                this.MasterString = MasterString + "IM_LRNo: " + ObjInvoice.LRNo__IM_LRNo + " , ";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                this.MasterString = MasterString + "IM_LRDate: " + ObjInvoice.LRDate__IM_LRDate + " , ";

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text;
                this.MasterString = MasterString + "IM_Transport: " + ObjInvoice.TransportName__IM_Transport + " , ";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                this.MasterString = MasterString + "IM_Remarks1: " + ObjInvoice.Remarks1__IM_Remarks1 + " , ";

                ObjInvoice.BaleNo__IM_BaleNo = this.txtBaleNo.Text;
                this.MasterString = MasterString + "IM_BaleNo: " + ObjInvoice.BaleNo__IM_BaleNo + " , ";

                // The customer's account is read so that its printing address can be copied into
                // `IM_CustAdd` further down. The same variable is then reused for the supplier's
                // account.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer1.SelId));

                // Commission percentages are only overwritten when their boxes hold text. An empty
                // box leaves whatever value `ObjInvoice` already carried. Non-numeric text throws
                // into the catch.
                if ((txtCommPer.Text) != null && (txtCommPer.Text.ToString()) != "")
                {
                    ObjInvoice.CommPer__IM_CommPer = Convert.ToDouble(txtCommPer.Text.ToString());
                }
                if ((txtAgentComPer.Text) != null && (txtAgentComPer.Text.ToString()) != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                ObjInvoice.From__IM_From = txtfrom.Text.ToString();

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();


                // The printing address is converted with `ToString`, so a null address throws
                // here. The supplier address below is assigned as it is.
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();
                this.MasterString = MasterString + "IM_CustAdd: " + ObjInvoice.CustomerAdd__IM_CustAdd + " , ";

                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstSupplier1.SelId));
                ObjInvoice.SuppAdd__IM_SuppAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;

                ObjInvoice.Remarks2__IM_Remarks2 = cmbStation.Text.ToString();
                MasterString = MasterString + "IM_Remarks2: " + ObjInvoice.Remarks2__IM_Remarks2;

                // An empty bale count is stored as 0. Any other text must parse as an int or the
                // catch takes over.
                if (txtNoOfBales.Text == "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = 0;
                }
                else
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(this.txtNoOfBales.Text);
                }
                this.MasterString = MasterString + "IM_NoOfBale: " + ObjInvoice.NoOFBale__IM_NoOfBale + " , ";

                // The header trace is written between blank lines, so it stands apart from the
                // per-item traces written in the loop below.
                Program.oGlobal.objLog.WriteLog(System.Environment.NewLine);
                Program.oGlobal.objLog.WriteLog(this.MasterString);
                Program.oGlobal.objLog.WriteLog(System.Environment.NewLine);

                // The G totals below are copied from `ObjInvoice` right after this call, so they
                // take whatever totals it leaves there. Moving the copies above this call would
                // store the earlier values.
                SetChargesAndTotal();

                ObjInvoice.GTaxable__IM_GTaxable = ObjInvoice.TotalAmt04__IM_TotalAmt04;
                ObjInvoice.GCGST__IM_GCGST = ObjInvoice.Tax08Amt__IM_Tax08Amt;
                ObjInvoice.GSGST__IM_GSGST = ObjInvoice.Tax09Amt__IM_Tax09Amt;
                ObjInvoice.GIGST__IM_GIGST = ObjInvoice.Tax10Amt__IM_Tax10Amt;
                // Total GST is the sum of the three tax amounts. For example, CGST 45 + SGST 45 +
                // IGST 0 gives 90.
                ObjInvoice.GST__IM_GST = ObjInvoice.Tax08Amt__IM_Tax08Amt + ObjInvoice.Tax09Amt__IM_Tax09Amt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                ObjInvoice.GNetAmt__IM_GNetAmt = ObjInvoice.BillAmt__IM_BillAmt;

                // The item list is emptied before it is rebuilt, so calling this method again does
                // not duplicate items. Removing from the last index down keeps the remaining
                // indexes valid during removal.
                int count1 = ObjInvoice.InvoiceItemDetail.Count;
                if (count1 > 0)
                {
                    for (int i = count1 - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                // Every grid row is scanned, but only rows whose column 10 holds "I" become items.
                // The trailing rows for tax rates and charges are skipped this way. A row whose
                // column 10 is null throws into the catch.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if ((dataGridView1.Rows[i].Cells[10].Value.ToString()) == "I")
                    {
                        // The trace string is reset for each item, so each logged line describes
                        // one item only.
                        MasterString = "frmSalesRetunAgencyNew ~ Set_DataObject ~";
                        ABM6_Invoice.Defination.InvoiceTransaction objInvTrans = new ABM6_Invoice.Defination.InvoiceTransaction();

                        // Column layout used here: 0 is the serial, 1 is the id, 3 is the group
                        // name, 4 is the item id and 5 is the item name. Columns 28 and 29 hold
                        // pieces and metres, 31 the rate type, 32 and 33 the stock and invoice
                        // quantities, 34 the rate and 35 the amount.
                        objInvTrans.SrNo__IT_SrNo = Convert.ToInt32(this.dataGridView1[0, i].Value);

                        this.MasterString = MasterString + "IT_SrNo: " + objInvTrans.SrNo__IT_SrNo + " , ";

                        objInvTrans.Id__IT_Id = Convert.ToInt64(this.dataGridView1[1, i].Value.ToString());
                        this.MasterString = MasterString + "IT_Id: " + objInvTrans.Id__IT_Id + " , ";

                        objInvTrans.GrpName = this.dataGridView1[3, i].Value.ToString();
                        this.MasterString = MasterString + "GrpName: " + objInvTrans.GrpName + " , ";

                        objInvTrans.ItemId__IT_ItemId = Convert.ToInt32(this.dataGridView1[4, i].Value.ToString());
                        this.MasterString = MasterString + "IT_ItemId: " + objInvTrans.ItemId__IT_ItemId + " , ";

                        objInvTrans.ItemName = this.dataGridView1[5, i].Value.ToString();
                        this.MasterString = MasterString + "ItemName: " + objInvTrans.ItemName + " , ";

                        // `Desc3` comes from column 27 only when that cell is non-null and
                        // non-empty. Otherwise it keeps the default of the new transaction object.
                        if ((this.dataGridView1[27, i].Value) != null)
                        {
                            if ((this.dataGridView1[27, i].Value.ToString()) != "")
                            {
                                objInvTrans.Desc3__IT_Desc3 = this.dataGridView1[27, i].Value.ToString();
                            }
                        }

                        objInvTrans.Pcs__IT_Pcs = Convert.ToDouble(this.dataGridView1[28, i].Value.ToString());
                        this.MasterString = MasterString + "IT_Pcs: " + objInvTrans.Pcs__IT_Pcs + " , ";

                        objInvTrans.Mtrs__IT_Mtrs = Convert.ToDouble(this.dataGridView1[29, i].Value.ToString());

                        objInvTrans.StockQty__IT_StockQty = Convert.ToDouble(this.dataGridView1[32, i].Value.ToString());
                        this.MasterString = MasterString + "IT_StockQty: " + objInvTrans.StockQty__IT_StockQty + " , ";

                        objInvTrans.InvQty__IT_InvQty = Convert.ToDouble(this.dataGridView1[33, i].Value.ToString());
                        this.MasterString = MasterString + "IT_InvQty: " + objInvTrans.InvQty__IT_InvQty + " , ";

                        objInvTrans.Rate__IT_Rate = Convert.ToDouble(this.dataGridView1[34, i].Value.ToString());
                        this.MasterString = MasterString + "IT_Rate: " + objInvTrans.Rate__IT_Rate + " , ";

                        objInvTrans.SubTotal__IT_SubTotal = Convert.ToDouble(this.dataGridView1[35, i].Value.ToString());
                        this.MasterString = MasterString + "IT_SubTotal: " + objInvTrans.SubTotal__IT_SubTotal + " , ";

                        // `Desc2` is taken from column 12 whenever the cell is non-null, even when
                        // it holds an empty string.
                        if ((this.dataGridView1[12, i].Value) != null)
                        {
                            objInvTrans.Desc2__IT_Desc2 = this.dataGridView1[12, i].Value.ToString();
                        }

                        objInvTrans.RateType__IT_RateType = this.dataGridView1[31, i].Value.ToString();

                        // The CGST, SGST and IGST rates are read from column 34 of the rows 12, 11
                        // and 10 places from the end of the grid. The same three cells are used
                        // for every item row, so all items get the same rates.
                        if (this.dataGridView1[34, this.dataGridView1.Rows.Count - 12].Value != null && (this.dataGridView1[34, this.dataGridView1.Rows.Count - 12].Value.ToString() != ""))
                        {
                            double tax1 = 0; string temptax1; 
                            // A rate may be typed with a percent sign. For example, "9 %" has the
                            // sign removed, giving "9 ", which is then trimmed to "9" and parsed
                            // as 9.
                            if (this.dataGridView1[34, this.dataGridView1.Rows.Count - 12].Value.ToString().Contains("%"))
                            {
                                temptax1 = this.dataGridView1[34, this.dataGridView1.Rows.Count - 12].Value.ToString();
                                temptax1 = temptax1.Replace("%", "");
                                temptax1 = temptax1.Trim();
                                tax1 = Convert.ToDouble(temptax1);
                            }
                            else
                            {
                                tax1 = Convert.ToDouble(this.dataGridView1[34, this.dataGridView1.Rows.Count - 12].Value.ToString());
                            }
                            // A blank or null rate cell skips its assignment, so that rate stays
                            // at the new object's default.
                            objInvTrans.CGSTPer__IT_CGSTPer = tax1;
                        }
                        if (this.dataGridView1[34, this.dataGridView1.Rows.Count - 11].Value != null && (this.dataGridView1[34, this.dataGridView1.Rows.Count - 11].Value.ToString() != ""))
                        {
                            double tax2 = 0; string temptax2; 
                            if (this.dataGridView1[34, this.dataGridView1.Rows.Count - 11].Value.ToString().Contains("%"))
                            {
                                temptax2 = this.dataGridView1[34, this.dataGridView1.Rows.Count - 11].Value.ToString();
                                temptax2 = temptax2.Replace("%", "");
                                temptax2 = temptax2.Trim();
                                tax2 = Convert.ToDouble(temptax2);
                            }
                            else
                            {
                                tax2 = Convert.ToDouble(this.dataGridView1[34, this.dataGridView1.Rows.Count - 11].Value.ToString());
                            }
                            objInvTrans.SGSTPer__IT_SGSTPer = tax2;
                        }
                        if (this.dataGridView1[34, this.dataGridView1.Rows.Count - 10].Value != null && (this.dataGridView1[34, this.dataGridView1.Rows.Count - 10].Value.ToString() != ""))
                        {
                            double tax3 = 0; string temptax3;
                            if (this.dataGridView1[34, this.dataGridView1.Rows.Count - 10].Value.ToString().Contains("%"))
                            {
                                temptax3 = this.dataGridView1[34, this.dataGridView1.Rows.Count - 10].Value.ToString();
                                temptax3 = temptax3.Replace("%", "");
                                temptax3 = temptax3.Trim();
                                tax3 = Convert.ToDouble(temptax3);
                            }
                            else
                            {
                                tax3 = Convert.ToDouble(this.dataGridView1[34, this.dataGridView1.Rows.Count - 10].Value.ToString());
                            }
                            objInvTrans.IGSTPer__IT_IGSTPer = tax3;
                        }
                        // The total GST rate is the sum of the three rates. For example, 9 + 9 + 0
                        // gives 18.
                        objInvTrans.GSTPer__IT_GSTPer = objInvTrans.CGSTPer__IT_CGSTPer + objInvTrans.SGSTPer__IT_SGSTPer + objInvTrans.IGSTPer__IT_IGSTPer;

                        Program.oGlobal.objLog.WriteLog(System.Environment.NewLine);
                        Program.oGlobal.objLog.WriteLog(this.MasterString);
                        Program.oGlobal.objLog.WriteLog(System.Environment.NewLine);

                        // Each item is added only after its trace is logged, so a throw in the
                        // middle of a row leaves that row out of the list.
                        ObjInvoice.InvoiceItemDetail.Add(objInvTrans);
                    }
                }

                // This runs after the item list has been rebuilt, so it sees the complete set of
                // item rows.
                Set_TransactionData();

                // Packing charges come from column 28 of the last grid row. They are only set when
                // that cell is non-empty, so a blank cell keeps the earlier value.
                if ((this.dataGridView1[28, this.dataGridView1.Rows.Count - 1].Value) != null && (this.dataGridView1[28, this.dataGridView1.Rows.Count - 1].Value.ToString() != ""))
                {
                    ObjInvoice.PackinCharges__IM_PackingCharges = Double.Parse(this.dataGridView1[28, this.dataGridView1.Rows.Count - 1].Value.ToString());
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the method at that point. Its message and source are shown
                // to the user and written to the exception log, and the method returns normally.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                                + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Adds or edits one item row. It requires an item to be chosen and `SaveFlag` to be "New"
        /// or "Edit", and otherwise does nothing. With `Flag` "N" the work goes to `SetAddItem`.
        /// With `Flag` "E" the row at `Introw` is overwritten here, and rows whose index is above
        /// 22 are refused.
        /// </summary>
        public void AddItem(Int64 Id)
        {
            try
            {
                if (this.alstItem.SelText == "")
                {
                    MessageBox.Show("please enter Item...");
                    return;
                }

                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItem();
                    }
                    else if (Flag == "E")
                    {
                        // After this branch, `Flag` goes back to "N" and the button back to
                        // "&Add", even when the row was refused. The form therefore leaves edit
                        // mode either way.
                        int count = Introw;
                        if (count > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, count].Value = count;

                            dataGridView1[1, count].Value = alstCustParty.SelId;

                            // The group id and name come from the selected group entry. A missing
                            // selection or a non-numeric `Value` throws into the catch.
                            Weldano.AmisysItem selItm = (Weldano.AmisysItem)(this.cmbGroup.SelectedItem);

                            int GrpId = int.Parse(selItm.Value.ToString());
                            string GrpName = selItm.Text;
                            dataGridView1[2, count].Value = GrpId;
                            dataGridView1[3, count].Value = GrpName;

                            dataGridView1[4, count].Value = (alstItem.SelId);
                            dataGridView1[5, count].Value = (alstItem.SelText);

                            dataGridView1[12, count].Value = (txtItemRemarks.Text);

                            // The edit path always marks the row as an item and sets rate type
                            // "P". It fills both stock and invoice quantity from the pieces box,
                            // whatever the unit setting.
                            dataGridView1[10, count].Value = "I";
                            dataGridView1[28, count].Value = (txtQty.Text);
                            dataGridView1[31, count].Value = "P";

                            dataGridView1[32, count].Value = double.Parse(this.txtQty.Text);
                            dataGridView1[33, count].Value = double.Parse(this.txtQty.Text);

                            dataGridView1[34, count].Value = double.Parse(this.txtRate.Text);

                            double qty = double.Parse(this.txtQty.Text);
                            double rate = double.Parse(this.txtRate.Text);
                            // The amount is pieces × rate. For example, 12 at 30 gives 360.
                            double amt = qty * rate;
                            dataGridView1[35, count].Value = amt;

                        }
                        Flag = "N";
                        this.btnAdd.Text = "&Add";
                    }

                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                                + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }

        }
        /// <summary>
        /// Asks whether a duplicate item may be entered. Either answer ends the method, and a "No"
        /// also moves focus to the item picker.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult selID = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (selID == DialogResult.No)
                {
                    this.alstItem.Focus();
                    return;
                }
            }

            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                                + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Validates the entry boxes, warns about zero values and duplicate items, then fills a
        /// grid row with the entered item. With `Flag` "N" the row is inserted after the existing
        /// item rows. Otherwise the row at `Introw` is reused. Afterwards it resets to add mode and
        /// clears the boxes.
        /// </summary>
        public void SetAddItem()
        {
            try
            {
                if (txtQty.Text == "")
                {
                    txtQty.Text = "0";
                }

                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                if (txtMtrs.Text.ToString() == "")
                {
                    this.txtMtrs.Text = "0";
                }

                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                // The unit check ignores case, so "mtrs" also takes the metres branch. With metres
                // only the metres box is checked for zero; otherwise only the pieces box is
                // checked.
                if (this.cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(this.txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult selID = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (selID == DialogResult.No)
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(this.txtQty.Text.ToString()) <= 0)
                    {
                        DialogResult selID = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (selID == DialogResult.No)
                        {
                            txtQty.Focus();
                            return;
                        }
                    }
                }

                // A zero or negative rate needs the user's consent. Answering No returns with
                // focus in the rate box, and nothing is written to the grid.
                if (Convert.ToDouble(this.txtRate.Text.ToString()) <= 0)
                {
                    DialogResult selID = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (selID == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int count1 = 1;
                string FlagDuplicate = "";

                int CountRows = dataGridView1.Rows.Count;

                // The duplicate scan compares item ids in column 4 as strings across all item
                // rows. It skips `Introw`, so a row being edited is not counted as a duplicate of
                // itself.
                for (int k = 0; k < CountRows; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I" && k != Introw)
                    {
                        if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                        {
                            FlagDuplicate = "T";
                        }
                    }
                }

                if (FlagDuplicate == "T")
                {
                    DialogResult selID = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (selID == DialogResult.No)
                    {
                        this.alstItem.Focus();
                        return;
                    }
                }

                // In add mode the insert position is 1 plus the number of item rows. For example,
                // with 3 item rows the new row goes in at index 4 and gets serial 4. Inserting
                // there pushes any rows below it down by one.
                if (Flag == "N")
                {
                    for (int j = 0; j <= this.dataGridView1.Rows.Count - 1; j++)
                    {
                        if (this.dataGridView1[10, j].Value.ToString() == "I")
                        {
                            count1 = count1 + 1;
                        }
                    }

                    dataGridView1.Rows.Insert(count1, 1);
                }
                else
                {
                    // In edit mode no row is inserted. The row at `Introw` is overwritten with the
                    // new values.
                    count1 = this.Introw;
                }

                dataGridView1[0, count1].Value = count1;
                dataGridView1[1, count1].Value = alstCustParty.SelId;

                Weldano.AmisysItem selItm = (Weldano.AmisysItem)(cmbGroup.SelectedItem);

                int GrpId = int.Parse(selItm.Value.ToString());
                string GrpName = selItm.Text;
                dataGridView1[2, count1].Value = GrpId;
                dataGridView1[3, count1].Value = GrpName;

                dataGridView1[4, count1].Value = (alstItem.SelId);
                dataGridView1[5, count1].Value = (alstItem.SelText);
                dataGridView1[12, count1].Value = (txtItemRemarks.Text);
                dataGridView1[27, count1].Value = (txtChartNo.Text);
                dataGridView1[10, count1].Value = "I";
                dataGridView1[28, count1].Value = (txtQty.Text);
                dataGridView1[29, count1].Value = (txtMtrs.Text.ToString());

                // The unit decides the rate type and quantities. Exactly "PCS" gives type "P" and
                // uses pieces. Any other text gives type "M" and uses metres for both stock and
                // invoice quantity.
                double StockQty = 0;
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, count1].Value = "P";
                    dataGridView1[32, count1].Value = double.Parse(this.txtQty.Text);
                    dataGridView1[33, count1].Value = double.Parse(this.txtQty.Text);
                    StockQty = double.Parse(this.txtQty.Text);
                }
                else
                {
                    dataGridView1[31, count1].Value = "M";
                    dataGridView1[32, count1].Value = double.Parse(this.txtMtrs.Text);
                    dataGridView1[33, count1].Value = double.Parse(this.txtMtrs.Text);
                    StockQty = double.Parse(this.txtMtrs.Text);
                }

                dataGridView1[34, count1].Value = double.Parse(this.txtRate.Text);

                // The amount is the stock quantity (pieces or metres) × rate. For example, 10 pcs at 45.50 gives 455.
                double Qty = StockQty;
                double Rate = double.Parse(this.txtRate.Text);
                double Amt = Qty * Rate;
                dataGridView1[35, count1].Value = Amt;

                // The current cell is moved to the last row and then to the new row, which leaves
                // the new row's first cell selected.
                this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.Rows.Count - 1];
                this.dataGridView1.CurrentCell = this.dataGridView1[0, count1];

                // The total box shows whatever the last row's amount cell holds. This method does
                // not recompute that cell.
                txtTotal.Text = this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value.ToString();
                Flag = "N";
                this.btnAdd.Text = "&Add";
                // Edit mode ends here and the entry boxes are cleared, so the next entry starts in
                // add mode.
                Clear_GridTextBoxes();

            }

            catch (Exception ex)
            {
                // Any failure, such as a non-numeric box or a missing group selection, is shown
                // and logged. The grid may then already hold a partly filled inserted row.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                                + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}

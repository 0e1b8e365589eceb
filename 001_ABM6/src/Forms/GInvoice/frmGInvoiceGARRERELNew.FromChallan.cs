/*
 * Fills the goods-invoice form from the challans returned for an id: header fields are copied from
 * the first challan, and each challan transaction becomes a grid row whose GST rates come from the
 * item's HSN slab table. The shared grid calculation then fills the totals row. The form's
 * Discount field is set when a category is chosen and is used both for the grid discount columns
 * and for the slab lookup, so it should be current before a fill. Other handlers build the
 * displayed invoice number from an INI template, resolve barcodes to items, set the TCS rate row
 * and unlock saving with an admin password. After a save, invoice SMS go to customer or agent
 * mobiles, and each accepted send is appended to a CSV file under SMS\Outbox.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELNew : System.Windows.Forms.Form
    {
        #region Display Data ...

        /// <summary>
        /// Id is the challan key passed to Read_ChallanForInvoice; the header comes from the first
        /// challan returned, while the challan and bale number boxes list every returned challan.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            // Any exception aborts the fill partway, leaving the controls set so far, and is
            // reported by the catch at the end.
            try
            {
                List<ABM6_Challan.Defination.Challan> ListChallan = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();

                // The INI value "T" locks the customer picker and challan number box so a filled
                // invoice keeps the challan's customer; any other value, including the default
                // "F", leaves both editable.
                string enable = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (enable == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }

                // An empty result makes ListChallan[0] throw ArgumentOutOfRangeException, which
                // the catch reports, so nothing after this point is filled.
                ListChallan = ObjChallanDL.Read_ChallanForInvoice(Id);
                ObjChallan = ListChallan[0];


                string challanNos = "";
                string Inumbers = "";

                // Every returned challan contributes its invoice and bale number followed by a
                // comma; for challans 12 and 15 this builds "12,15,".
                for (int i = 0; i < ListChallan.Count; i++)
                {
                    challanNos = challanNos + ListChallan[i].InvoiceNumber__IM_InvoiceNo + ",";
                    Inumbers = Inumbers + ListChallan[i].BaleNo__IM_BaleNo + ",";
                }

                // Drops the single trailing comma, so "12,15," becomes "12,15"; the length check
                // keeps Substring from being called with -1 when the list is empty.
                if (challanNos.Length > 0)
                {
                    challanNos = challanNos.Substring(0, challanNos.Length - 1);
                }
                if (Inumbers.Length > 0)
                {
                    Inumbers = Inumbers.Substring(0, Inumbers.Length - 1);
                }

                this.txtChallanNo.Text = challanNos.ToString();
                this.txtBaleNo.Text = Inumbers.ToString();
                // The item category combo is matched by value against the challan's sub-salesman
                // id field.
                this.cmbItemCategory.SelectedValue = ObjChallan.SubSalesManId__IM_SubSalesManId;
                // An empty category on the challan leaves whatever category is already shown.
                if (ObjChallan.Category__IM_Category != "")
                {
                    cmbCategory.Text = ObjChallan.Category__IM_Category;
                }
                // int.Parse on the string form throws for a non-integral or null customer id,
                // which stops the fill through the catch.
                alstcustomerNew.SelId = int.Parse(ObjChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjChallan.CustName.ToString();
                this.txtLrNo.Text = ObjChallan.LRNo__IM_LRNo.ToString();
                this.txtOrderNo.Text = ObjChallan.OrderNo__IM_OrderNo.ToString();
                // The bale count shows the form field SelectedChallanNo, not the number of
                // challans read above.
                this.txtNoOfBales.Text = this.SelectedChallanNo.ToString();

                /* cmbratelist access */
                for (int idx = 0; idx < cmbratelist.Items.Count; ++idx)
                {
                    Weldano.AmisysItem objAmisysItemClass = new Weldano.AmisysItem();
                    objAmisysItemClass = (Weldano.AmisysItem)cmbratelist.Items[idx];
                    if (objAmisysItemClass.Value == ObjChallan.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = objAmisysItemClass.Text;
                    }
                }

                // With the default "F", all three dates are reset to now and the invoice and
                // challan dates can be edited only while Program.SpecialPassword is set. Any other
                // value copies the challan date into both the invoice and challan pickers and
                // copies the LR date, leaving their Enabled state as it was.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "DateFromChalan", "F") == "F")
                {
                    dtpDate.Value = System.DateTime.Now;
                    dtpChallanDate.Value = System.DateTime.Now;
                    dtpLrDate.Value = System.DateTime.Now;
                    if (Program.SpecialPassword == true)
                    {
                        dtpDate.Enabled = true;
                        dtpChallanDate.Enabled = true;
                    }
                    else
                    {
                        dtpDate.Enabled = false;
                        dtpChallanDate.Enabled = false;
                    }
                }
                else
                {
                    dtpDate.Value = ObjChallan.Date__IM_Date;
                    dtpChallanDate.Value = ObjChallan.Date__IM_Date;
                    dtpLrDate.Value = ObjChallan.LRDate__IM_LRDate;
                }

                // Like the customer id, the agent id goes through int.Parse, so a non-integral
                // value ends the fill here.
                alstAgent.SelId = int.Parse(ObjChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan.AgentName.ToString();

                //Haste
                alstHaste.SelId = ObjChallan.HasteId__IM_HasteId;
                alstHaste.SelText = ObjChallan.HasteName;

                this.txtDeliveryAt.Text = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;
                this.txtTranRemarks.Text = ObjChallan.Remarks2__IM_Remarks2;
                this.cmbCustType.Text = ObjChallan.Note3__IM_Note3;
                this.txtTransport.Text = ObjChallan.TransportName__IM_Transport.ToString();
                this.txtSalesType.Text = ObjChallan.Note1__IM_Note1.ToString();

                ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                /* Challan Transaction */
                List<ABM6_Challan.ChallanTransaction> ListCT = new List<ABM6_Challan.ChallanTransaction>();
                // The transaction list is read with the form field strChallanId, not the Id
                // argument of this method.
                ListCT = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);

                int ItemId;
                int GroupId;
                bool blnFlag = true;
                // blnFlag false means intra-state, which applies when no GST state code is entered
                // or it equals the company's state code; these rows get CGST and SGST, while other
                // rows get IGST.
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    blnFlag = false;
                }
                // blnGridChanged stays false while rows are written and is set back to true only
                // after InvoiceGridCalculate_GST has run, so any code that checks it sees the
                // whole fill as one change.
                blnGridChanged = false;
                for (int idx = 0; idx < ListCT.Count; ++idx)
                {
                    // Inserting at idx + 1 keeps row 0 at the top and needs the grid to hold at
                    // least one row already; the first transaction goes to row 1 with serial
                    // number 1.
                    dataGridView1.Rows.Insert(idx + 1, 1);
                    dataGridView1[0, idx + 1].Value = (idx + 1);
                    ItemId = Convert.ToInt32(ListCT[idx].ItemId__IT_ItemId.ToString());

                    //GroupFill
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    GroupId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    // Column 1 of every row carries the customer id just set on the picker, not a
                    // value from the transaction.
                    dataGridView1[1, idx + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, idx + 1].Value = GroupId;
                    dataGridView1[3, idx + 1].Value = ObjItem.GroupName;

                    dataGridView1[4, idx + 1].Value = ListCT[idx].ItemId__IT_ItemId.ToString();

                    /*Item*/
                    dataGridView1[5, idx + 1].Value = ListCT[idx].ItemName.ToString();
                    // Column 10 is marked "I" for each row filled from a challan transaction.
                    dataGridView1[10, idx + 1].Value = "I";
                    dataGridView1[6, idx + 1].Value = ListCT[idx].Id__IT_Id.ToString();
                    dataGridView1[7, idx + 1].Value = (ListCT[idx].Desc2__IT_Desc2);
                    dataGridView1[21, idx + 1].Value = ListCT[idx].Desc3__IT_Desc3.ToString();

                    dataGridView1[23, idx + 1].Value = ListCT[idx].Desc4__IT_Desc4;
                    dataGridView1[24, idx + 1].Value = ListCT[idx].Godown__IT_Godown;
                    dataGridView1[31, idx + 1].Value = ListCT[idx].RateType__IT_RateType.ToString();
                    // Column 33 receives the pieces as a double here and then as a string a few
                    // lines below, so the string value is what stays in the cell.
                    dataGridView1[33, idx + 1].Value = Convert.ToDouble(ListCT[idx].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, idx + 1].Value = System.Convert.ToDouble(ListCT[idx].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, idx + 1].Value = System.Convert.ToDouble(ListCT[idx].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, idx + 1].Value = ListCT[idx].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, idx + 1].Value = ListCT[idx].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, idx + 1].Value = ListCT[idx].Rate__IT_Rate.ToString();
                    dataGridView1[35, idx + 1].Value = ListCT[idx].SubTotal__IT_SubTotal.ToString();

                    // Both discount columns take the form-level Discount, so every row of the
                    // invoice gets the same percentage whatever the challan held.
                    dataGridView1[40, idx + 1].Value = Discount.ToString();
                    dataGridView1[41, idx + 1].Value = Discount.ToString();

                    dataGridView1[12, idx + 1].Value = ListCT[idx].HSNId__IT_HSNId.ToString();
                    dataGridView1[11, idx + 1].Value = ListCT[idx].HSNCode.ToString();

                    // Rows with HSN id 0 or less get no GST rate columns from this lookup and keep
                    // whatever those cells already hold.
                    if (ListCT[idx].HSNId__IT_HSNId > 0)
                    {
                        DataTable DtHSN = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref DtHSN, ListCT[idx].HSNId__IT_HSNId);
                        for (int z = 0; z < DtHSN.Rows.Count; z++)
                        {
                            double StartOfRange = 0;
                            double EndOfRange = 0;
                            double ScanRate = 0;
                            // The rate tested against the slabs is the discounted rate. With rate
                            // 1000 and Discount 5, ScanRate becomes 1000 - 50 = 950, and a slab of
                            // 0 to 999 would match.
                            ScanRate = ListCT[idx].Rate__IT_Rate;

                            double discAmt = 0;
                            double discPer = 0;
                            discPer = Discount;
                            discAmt = ScanRate - ((ScanRate * discPer) / 100);
                            ScanRate = discAmt;

                            StartOfRange = double.Parse(DtHSN.Rows[z]["HT_StartRate"].ToString());
                            EndOfRange = double.Parse(DtHSN.Rows[z]["HT_EndRate"].ToString());

                            // A slab that contains the discounted rate wins and stops the scan.
                            // Intra-state rows write CGST and SGST into columns 46 and 48, and
                            // inter-state rows write IGST into column 50; with chkIsIGST ticked,
                            // the Export variants of those rates are used instead.
                            if (StartOfRange <= ScanRate && EndOfRange >= ScanRate)
                            {
                                if (blnFlag == false)
                                {
                                    if (chkIsIGST.Checked == false)
                                    {
                                        dataGridView1[46, idx + 1].Value = DtHSN.Rows[z]["HT_CGST"].ToString();
                                        dataGridView1[48, idx + 1].Value = DtHSN.Rows[z]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[46, idx + 1].Value = DtHSN.Rows[z]["HT_CGSTExport"].ToString();
                                        dataGridView1[48, idx + 1].Value = DtHSN.Rows[z]["HT_SGSTExport"].ToString();
                                    }
                                }
                                else
                                {
                                    if (chkIsIGST.Checked == false)
                                    {
                                        dataGridView1[50, idx + 1].Value = DtHSN.Rows[z]["HT_IGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[50, idx + 1].Value = DtHSN.Rows[z]["HT_IGSTExport"].ToString();
                                    }
                                }
                                break;
                            }
                            else
                            {
                                // A slab with end rate 0 is treated as open-ended and writes its
                                // rates without stopping the scan, so a later slab that contains
                                // the rate overwrites them; the last such open slab wins if none
                                // contains it.
                                if (EndOfRange == 0)
                                {
                                    if (blnFlag == false)
                                    {
                                        if (chkIsIGST.Checked == false)
                                        {
                                            dataGridView1[46, idx + 1].Value = DtHSN.Rows[z]["HT_CGST"].ToString();
                                            dataGridView1[48, idx + 1].Value = DtHSN.Rows[z]["HT_SGST"].ToString();
                                        }
                                        else
                                        {
                                            dataGridView1[46, idx + 1].Value = DtHSN.Rows[z]["HT_CGSTExport"].ToString();
                                            dataGridView1[48, idx + 1].Value = DtHSN.Rows[z]["HT_SGSTExport"].ToString();
                                        }
                                    }
                                    else
                                    {
                                        if (chkIsIGST.Checked == false)
                                        {
                                            dataGridView1[50, idx + 1].Value = DtHSN.Rows[z]["HT_IGST"].ToString();
                                        }
                                        else
                                        {
                                            dataGridView1[50, idx + 1].Value = DtHSN.Rows[z]["HT_IGSTExport"].ToString();
                                        }
                                    }
                                }
                            }
                            
                        }
                    }
                }
                // The shared calculation fills the bottom totals row, which the two text boxes
                // below read from. The grid is passed by ref, so it must run after every
                // transaction row has been written.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                // The last grid row is read as the totals row: column 28 gives total pieces and
                // column 55 the invoice total. A null cell there makes ToString throw into the
                // catch.
                int rCount = dataGridView1.Rows.Count;
                this.txtP.Text = dataGridView1[28, rCount - 1].Value.ToString();
                this.txtTotal.Text = dataGridView1[55, rCount - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // The log line names the form and the method taken from reflection, then the
                // exception message and source, and is both shown and written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Display Data.....

        #region Amisys Events ...
        #region NewRate

        private void txtRate_TextChanged(object sender, System.EventArgs e)
        {
            // Runs on every character typed, so both routines also see partial rates such as 9 and
            // 95 on the way to 950; the HSN handler runs before the GST routine each time.
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }
        #endregion NewRate
        #region Light
        private void alstHSNCode_Enter(object sender, System.EventArgs e)
        {
            // Program.FormTypeFlag is a single global, so whichever of these pickers was entered
            // last decides its value: "HC" for HSN code, "I" for item, "C" for customer.
            Program.FormTypeFlag = "HC";
        }
        private void alstItem_Enter(object sender, System.EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }
        private void alstcustomerNew_Enter(object sender, System.EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }

        #endregion Light
        #endregion Amisys Events
        #region SMS Type
        /// <summary>
        /// Id is the saved invoice's id, passed as text to sendSMS. The dialog returns the chosen
        /// customer and agent templates, and each chosen template is sent in turn.
        /// </summary>
        private void SMS_AfterSave(long Id)
        {
            try
            {
                Forms.Invoice.frmsms sms = new Forms.Invoice.frmsms();
                string[] AmtSelected;
                string[] SelectedNo;
                string[] SelectedText;
                string[] SelectedNoA;
                string[] SelectedTextA;
                bool chkflag_SMS = false;

                // The dialog is modal, so its selection arrays are read only after it closes;
                // cancelling leaves them null or empty and no SMS is sent.
                sms.ShowDialog();

                AmtSelected = sms.Item;
                SelectedText = sms.SMSDescription;
                SelectedNo = sms.ItemA;
                SelectedTextA = sms.SMSAgentDescriptionAgent;
                int i;
                if (AmtSelected != null && AmtSelected.Length > 0)
                {
                    // The loop length comes from sms.Item but the template text comes from
                    // SMSDescription, so SMSDescription must be at least as long or indexing
                    // throws into the catch.
                    for (i = 0; i < AmtSelected.Length; i++)
                    {
                        // A true result means a missing mobile number or an error inside sendSMS;
                        // the method then returns at once, skipping the agent messages and the
                        // final "OK".
                        chkflag_SMS = sendSMS(SelectedText[i], "C", Id.ToString());
                        if (chkflag_SMS)
                        {
                            return;
                        }
                    }
                }

                if (SelectedNo != null && SelectedNo.Length > 0)
                {
                    for (i = 0; i < SelectedNo.Length; i++)
                    {
                        // Agent templates are sent the same way, using ItemA for the count and
                        // SMSAgentDescriptionAgent for the text.
                        chkflag_SMS = sendSMS(SelectedTextA[i], "A", Id.ToString());
                        if (chkflag_SMS)
                        {
                            return;
                        }
                    }
                }

                // "OK" is also shown when nothing was selected in either list, because neither
                // loop stopped early.
                MessageBox.Show("OK");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns true to tell the caller to stop: either an account had no mobile number or an
        /// exception occurred. The flag "C" reads customer accounts for the invoices and any other
        /// flag reads agent accounts, both filling ListAc through ref.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag, string strInvoicesList)
        {
            try
            {
                bool boolFLag = false;
                List<ABM6_Account.Account> ListAc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> ListInv = new List<ABM6_Invoice.Defination.Invoice>();
                // An empty invoice list skips all reading and returns false, so the caller carries
                // on.
                if (strInvoicesList != "")
                {
                    if (strFlag == "C")
                    {
                        ListInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ListAc, strInvoicesList);
                    }
                    else
                    {
                        ListInv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref ListAc, strInvoicesList);
                    }

                    // ListAc is indexed in step with ListInv, so the data layer must return one
                    // account per invoice, in the same order.
                    for (int i = 0; i < ListInv.Count; i++)
                    {
                        String strMessage = "";

                        // The five mobile fields are joined only to test whether any exists. For
                        // example, "" plus "98" gives "98", which is not empty, so sending goes
                        // ahead.
                        if (ListAc[i].AccDetails.CtMob1__AD_CtMob1 != null && ListAc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMessage = ListAc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (ListAc[i].AccDetails.CtMob2__AD_CtMob2 != null && ListAc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strMessage = strMessage + ListAc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (ListAc[i].AccDetails.CtMob3__AD_CtMob3 != null && ListAc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strMessage = strMessage + ListAc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (ListAc[i].AccDetails.CtMob4__AD_CtMob4 != null && ListAc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strMessage = strMessage + ListAc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (ListAc[i].AccDetails.CtMob5__AD_CtMob5 != null && ListAc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strMessage = strMessage + ListAc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }

                        // An account with no mobile at all stops the whole run with a prompt, even
                        // when earlier invoices in the list were already messaged.
                        if (strMessage == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            boolFLag = true;
                            return true;
                        }

                        // One set of template variables per invoice is shared by every mobile of
                        // that account.
                        Weldano.SmsVariable variable = new Weldano.SmsVariable();

                        variable.Prefix = ListInv[i].Prefix__IM_Prefix;
                        variable.InvNo = ListInv[i].InvNo__IM_InvNo;
                        variable.InvoiceNo = ListInv[i].InvoiceNumber__IM_InvoiceNo;
                        variable.InvDate = ListInv[i].Date__IM_Date;
                        variable.LrNo = ListInv[i].LRNo__IM_LRNo;
                        variable.LrDate = ListInv[i].LRDate__IM_LRDate;
                        variable.Amount = ListInv[i].BillAmt__IM_BillAmt;
                        variable.TransportName = ListInv[i].TransportName__IM_Transport;
                        variable.CustName = ListInv[i].CustName;
                        variable.AgentName = ListInv[i].AgentName;

                        // Each non-empty mobile field gets its own send, so an account with three
                        // numbers receives three messages for the same invoice.
                        if (ListAc[i].AccDetails.CtMob1__AD_CtMob1 != null && ListAc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMessage = ListAc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, strMessage, ListInv[i].InvNo__IM_InvNo.ToString(), variable);
                        }
                        if (ListAc[i].AccDetails.CtMob2__AD_CtMob2 != null && ListAc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strMessage = ListAc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, strMessage, ListInv[i].InvNo__IM_InvNo.ToString(), variable);
                        }
                        if (ListAc[i].AccDetails.CtMob3__AD_CtMob3 != null && ListAc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strMessage = ListAc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, strMessage, ListInv[i].InvNo__IM_InvNo.ToString(), variable);
                        }
                        if (ListAc[i].AccDetails.CtMob4__AD_CtMob4 != null && ListAc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strMessage = ListAc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, strMessage, ListInv[i].InvNo__IM_InvNo.ToString(), variable);
                        }
                        if (ListAc[i].AccDetails.CtMob5__AD_CtMob5 != null && ListAc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strMessage = ListAc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, strMessage, ListInv[i].InvNo__IM_InvNo.ToString(), variable);
                        }
                    }
                }
                // boolFLag is only set true just before the early return, so reaching this line
                // always returns false.
                return boolFLag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning true here makes SMS_AfterSave stop at the first failing template.
                return true;
            }
        }

        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {
            // The message is composed from the template description, the company name and the
            // invoice variables before being passed to the gateway with the global SMS
            // credentials.
            string Message = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string strResult = "";

            strResult = Weldano.sms.SendSMS_GateWay_New(Number, Message, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            // Only the exact gateway reply "OK" is logged; any other reply, including an error
            // text, leaves no file.
            if (strResult == "OK")
            {
                string strCurrentDir = System.AppDomain.CurrentDomain.BaseDirectory;
                String sFolder = "";
                // The SMS folder is created before SMS\Outbox, and CreateDirectory is skipped when
                // each one already exists.
                if (!System.IO.Directory.Exists(strCurrentDir + "\\" + @"SMS"))
                {
                    System.IO.Directory.CreateDirectory(strCurrentDir + "\\" + @"SMS");
                }
                if (!System.IO.Directory.Exists(strCurrentDir + "\\" + @"SMS\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(strCurrentDir + "\\" + @"SMS\Outbox");
                }
                // Timestamp to the second, e.g. 20240105_093007; two sends for the same invoice
                // within one second share a file name and the later is appended to the earlier.
                string strDate = String.Concat(DateTime.Now.Date.Year, DateTime.Now.Date.Month.ToString("00"), DateTime.Now.Date.Day.ToString("00"), "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00"));
                // This path joins BaseDirectory directly to "SMS", relying on BaseDirectory ending
                // with a separator, as it normally does. Company code, timestamp and invoice
                // number form the file name.
                sFolder = strCurrentDir + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strDate + "_" + InvNo + ".csv";
                // FileMode.Append creates the file when absent and adds to it otherwise. Closing
                // the StreamWriter also closes the FileStream underneath.
                FileStream fs = new FileStream(sFolder, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                StreamWriter m_streamWriter = new StreamWriter(fs);
                // The line written is the mobile number followed by the template description
                // passed in, not the composed message text.
                Desc = Number + "," + Desc;
                m_streamWriter.WriteLine(Desc);
                m_streamWriter.Close();
            }
        }

        #endregion SIns Type
        #region dataGridView1
        #region DataError
        /// <summary>
        /// Matches the grid's exception messages by exact text, so these cases are suppressed only
        /// when the framework reports them in this wording. A different message or a non-null cell
        /// value leaves ThrowException as the grid set it.
        /// </summary>
        private void dataGridView1_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    // Set this to indicate that you did not 
                    // want to throw an exception, just want to 
                    // show blank cell.
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                // Unlike the other two checks, this one returns after suppressing, so the checkbox
                // test below is not reached.
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    // Set this to indicate that you did not 
                    // want to throw an exception, just want to 
                    // show blank cell.
                    e.ThrowException = false;
                    return;
                }
            }


            // This check also runs after the first branch, but it cannot match the same message
            // text.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    // Set this to indicate that you did not 
                    // want to throw an exception, just want to 
                    // show blank cell.
                    e.ThrowException = false;
                }
            }


        }

        #endregion DataError
        #endregion dataGridView1

        private void cmbRegisterd_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            GST_Fuction();
        }

        private void alstTransport_SelIndexChanged()
        {
            try
            {
                // The chosen transport account id goes into the global SelectedSupplierId, which
                // other forms reading that field will also see.
                Program.oGlobal.SelectedSupplierId = alstTransport.SelId;
                txtTransport.Text = alstTransport.SelText;
              

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTransport_ShowList()
        {
            // The popup is placed at a fixed offset of 580 by 130 from the gbWork group box, with
            // a size of 420 by 350, and lists accounts of the transport group.
            alstTransport.X_Axis = gbWork.Location.X + 580;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }
       

        // INVOICE NO
        #region Text Change

        private void txtPrefix_TextChanged(object sender, System.EventArgs e)
        {
            Set_strInvoiceNo();
        }

        /// <summary>
        /// Fills the INI template, "PFX-INVOICENO-SFX" by default. With prefix GI, invoice number
        /// 15 and no suffix, it becomes "GI-15-SFX", and removing "-SFX" gives "GI-15"; with suffix
        /// A it gives "GI-15-A".
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                string strInvoiceFormat = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                strInvoiceFormat = strInvoiceFormat.Replace("PFX", txtPrefix.Text.ToString());
                strInvoiceFormat = strInvoiceFormat.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                // INVNO is a separate token filled from txtInvNo, so a template may use either
                // number or both.
                strInvoiceFormat = strInvoiceFormat.Replace("INVNO", txtInvNo.Text.ToString());
                if (txtSuffix.Text.Length > 0)
                {
                    strInvoiceFormat = strInvoiceFormat.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    // An empty suffix removes "-SFX" only when written with its dash; a template
                    // with a bare SFX token keeps that text in the result.
                    strInvoiceFormat = strInvoiceFormat.Replace("-SFX", "");
                }
                txtStrInvNo.Text = strInvoiceFormat;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Text Change
        #region Barcode
        private void txtBarCode_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // Whitespace-only input does nothing; otherwise the code is upper-cased before
                // lookup and only the first matching row is used.
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    string strBar = txtBarCode.Text.ToString().ToUpper();
                    DataTable dt = new DataTable();
                    Program.ObjItemDL.Read_ItemFromBarcode(strBar, ref dt);
                    // On a miss the item selection and rate are cleared and focus returns to the
                    // barcode box with its text selected, so the next scan replaces it.
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Item is not available for this barcode");

                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        this.txtRate.Text = "";
                        this.txtBarCode.Focus();
                        this.txtBarCode.SelectAll();
                        return;
                    }
                    // Group and item id are parsed from the row's text, so a non-numeric value
                    // throws into the catch before the picker is changed.
                    int barGroupId = int.Parse(dt.Rows[0]["IM_GrpNo"].ToString());
                    int barItemId = int.Parse(dt.Rows[0]["IM_ItemId"].ToString());
                    alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                    alstItem.SelGroupId = barGroupId;
                    alstItem.SelId = barItemId;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Exit
        // other ...
        #region No Events
        private void gbMain_Enter(object sender, System.EventArgs e)
        {

        }
        private void label21_Click(object sender, System.EventArgs e)
        {

        }
        private void cmbtcs_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Re-applies the TCS rate whenever the Yes or No choice changes.
            set_tcsper();
        }

        public void set_tcsper()
        {
            // The TCS rate is kept in column 34 of the row eighth from the bottom. The grid is
            // only checked for being non-empty, so it must hold at least eight rows or the index
            // is negative, and this method has no catch.
            if (dataGridView1.Rows.Count > 0)
            {
                if (cmbtcs.Text == "Yes")
                {
                    // Hidden rows are left unchanged; "Yes" writes the form's TcsPer, and any
                    // other choice writes "0".
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = TcsPer;
                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = "0";
                    }
                }
            }
        }

        private void btnUnlock_Click(object sender, System.EventArgs e)
        {
            unlockAcc();
        }
        /// <summary>
        /// Only a disabled Save button can be unlocked. The modal password dialog enables it when
        /// its flag comes back true and keeps it disabled otherwise.
        /// </summary>
        public void unlockAcc()
        {
            if (btnSave.Enabled == false)
            {
                Forms.Account.AdminPassword objAdminPassword = new Forms.Account.AdminPassword();
                objAdminPassword.ShowDialog();
                if (objAdminPassword.blnflag == true)
                {
                    this.btnSave.Enabled = true;
                }
                else
                {
                    this.btnSave.Enabled = false;

                }
            }
            else
            {
                MessageBox.Show("Already Unlock ");
            }
        }

        #endregion No Events
        private void cmbItemCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the first customer row is read. AD_Discount sets the base Discount, and
                // AD_Discount2 replaces it when the chosen category equals the global CategoryId.
                // A blank column keeps the previous Discount.
                if (dtcustomer.Rows.Count > 0)
                {
                    if (dtcustomer.Rows[0]["AD_Discount"] != null && dtcustomer.Rows[0]["AD_Discount"].ToString() != "")
                    {
                        Discount = Convert.ToDouble(dtcustomer.Rows[0]["AD_Discount"].ToString());

                    }
                    if (cmbCategory.SelectedValue != null)
                    {
                        // int.Parse of the selected value throws for a non-numeric value, which
                        // the catch reports after AD_Discount may already have been applied.
                        if (int.Parse(cmbCategory.SelectedValue.ToString()) == Program.oGlobal.CategoryId)
                        {
                            if (dtcustomer.Rows[0]["AD_Discount2"] != null && dtcustomer.Rows[0]["AD_Discount2"].ToString() != "")
                            {
                                Discount = Convert.ToDouble(dtcustomer.Rows[0]["AD_Discount2"].ToString());

                            }
                        }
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

        private void cmbinvoicetype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the invoice type fetches the invoice number again through Get_InvNo.
            Get_InvNo();
        }
    }
}

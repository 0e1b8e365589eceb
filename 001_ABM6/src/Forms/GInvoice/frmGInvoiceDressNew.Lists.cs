/*
 * Partial form code that drives customer selection, lookup-list setup and item-line entry for a
 * GST sales invoice grid. Picking a customer reads its account row and fills the tax, agent,
 * transport, discount, credit, TCS and rate-list controls. It then runs the overdue-bill check,
 * which can block the customer. When the customer's GST state code changes, AddColumns rebuilds
 * the grid. SetAddItemNew validates the entry boxes, writes one row and recalculates totals. It
 * then calls Clear_GridTextBoxes, which resets the entry boxes and IntRow, the index of the row
 * being edited (-1 for none), which it shares with the duplicate check. Flag, Discount and
 * blnGridChanged are fields shared across these methods.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


using Weldano;
using ClassLibrary1;
using ABM6_Invoice;
using IxveRix;
using ABM6_Voucher;
using ABM6_Reference;
using ABM6_Item;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressNew : Form
    {
        private void alstcustomerNew_ShowList()
        {
            try
            {
                // Places the customer popup at fixed offsets from the work group box and limits it
                // to the customer account group of the current company.
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                // Every method here handles errors the same way: it builds a message from the form
                // name, the running method's name, the exception text and its source, then shows
                // it and writes it to the exception log, so the form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // Stores the new selection globally and clears the block flag, so that a customer
                // with no account row is not left with the previous customer's flag.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                BlockCustomerMaster = "";

                btnSave.Enabled = true;
                // Resets TCS to the combo's second entry; this needs at least two items in cmbtcs,
                // or it throws into the catch block.
                cmbtcs.Text = cmbtcs.Items[1].ToString();

                // Clears the entry boxes before the new customer's discount is read, so the
                // discount box briefly shows the previous Discount value; it is set again below.
                Clear_GridTextBoxes();

                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dtAccount = new DataTable();
                    // Fills dtAccount with the account details plus a "salesamt" turnover column;
                    // only the first row is used below.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId, ref dtAccount, "I");

                    if (dtAccount.Rows.Count > 0)
                    {
                        // The export-IGST flag decides below whether a GST state code is required.
                        chkIsIGST.Checked = Convert.ToBoolean(dtAccount.Rows[0]["AD_IsExportIGST"].ToString());
                        txtpymtdays.Text = dtAccount.Rows[0]["AD_CreditDays"].ToString();

                        if (dtAccount.Rows[0]["AD_AgentId1"] != null && dtAccount.Rows[0]["AD_AgentId1"].ToString()!="")
                        {
                            alstAgent.SelId = int.Parse(dtAccount.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dtAccount.Rows[0]["SubAgent"].ToString();                            
                        }

                        BlockCustomerMaster = dtAccount.Rows[0]["AD_BlackCustFlag"].ToString();
                        if (dtAccount.Rows[0]["AD_TransportId"] != null && dtAccount.Rows[0]["AD_TransportId"].ToString() != "")
                        {
                            alstTransport.SelId = int.Parse(dtAccount.Rows[0]["AD_TransportId"].ToString());
                        }
                        else
                        {
                            alstTransport.SelId = 0;
                        }
                        alstTransport.SelText = dtAccount.Rows[0]["TransportName"].ToString();

                        txtTransport.Text = dtAccount.Rows[0]["AD_Transport"].ToString();                                             
                        txtDeliveryAt.Text = ""; 
                        // The delivery place falls back to the account's city when no delivery
                        // address is stored.
                        txtDeliveryAt.Text = dtAccount.Rows[0]["AD_DeliveryAt"].ToString();
                        if (txtDeliveryAt.Text == "")
                        {
                            txtDeliveryAt.Text = dtAccount.Rows[0]["AD_City"].ToString();
                        }

                        if (dtAccount.Rows[0]["AD_Comm"] != null && dtAccount.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dtAccount.Rows[0]["AD_Comm"].ToString();
                        }
                        if (dtAccount.Rows[0]["AD_CreditDays"] != null && dtAccount.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dtAccount.Rows[0]["AD_CreditDays"].ToString();
                        }
                        if (dtAccount.Rows[0]["AD_Discount"] != null && dtAccount.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            // Discount is 0 when the account has none. It is
                            // copied into the discount box below and on every clear.
                            Discount = Convert.ToDouble(dtAccount.Rows[0]["AD_Discount"].ToString());
                        }
                        else
                        {
                            Discount = 0;
                        }
                        // A blank closing balance or credit limit becomes 0, and a limit of 0
                        // turns the credit check below off.
                        if (dtAccount.Rows[0]["AB_Closing"] != null && dtAccount.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dtAccount.Rows[0]["AB_Closing"].ToString());
                        }
                        else
                        {
                            ClosingBal = 0;
                        }
                        if (dtAccount.Rows[0]["AD_CreditLimit"] != null && dtAccount.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dtAccount.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        else
                        {
                            CreaditLimit = 0;
                        }
                        cmbRegisterd.Text = dtAccount.Rows[0]["AD_GSTType"].ToString(); 
                        // Copies the customer's discount into the entry box; Clear_GridTextBoxes
                        // copies it again on every clear.
                        txtDiscper.Text = Discount.ToString();

                        // Saves the old state code before overwriting it, so the grid is rebuilt
                        // only when the state actually changes.
                        string GstState =  txtGStateCode.Text.ToString();
                        txtGStateCode.Text =  dtAccount.Rows[0]["AD_GStateCode"].ToString();

                        // A customer that is not export-IGST and has no GST state code disables
                        // Add and Save. The early return skips the credit, TCS, rate-list and
                        // overdue checks and the HSN refresh at the end.
                        if ((!chkIsIGST.Checked) && (txtGStateCode.Text == ""))
                        {

                            MessageBox.Show("Add GST State In Account " );
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }
                       
                        // AddColumns clears all grid rows, so changing to a customer in another
                        // state discards lines already entered.
                        if (txtGStateCode.Text != GstState)
                        {
                            AddColumns();
                        }


                        // Warns only. For example, a limit of 100000 and a closing balance of
                        // 120000 shows the message, but Save stays enabled.
                        if ((CreaditLimit > 0) && (ClosingBal > CreaditLimit))
                        {
                            string Message = "Credit Limit exceeds...!!!" + Environment.NewLine +
                                            "Credit Limit : " + CreaditLimit + " " + Environment.NewLine +
                                            "Outstanding Amount : " + ClosingBal + " ";
                            MessageBox.Show(Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        }

                        // The customer's sales total for the year; at 5,000,000 or more the label
                        // turns red, and the same threshold triggers the TCS prompt below.
                        double salesamt = Convert.ToDouble(dtAccount.Rows[0]["salesamt"].ToString());
                        if (salesamt >= 5000000)
                            lblCustomerTurnover.ForeColor = System.Drawing.Color.Red;
                        else
                            lblCustomerTurnover.ForeColor = System.Drawing.Color.Blue;
                        lblCustomerTurnover.Text = salesamt.ToString();


                        // TCS rate lookup order: the customer's own rate, then the rate on the
                        // configured TCS account, then the global default. Each later source is
                        // used only while the rate is still 0.
                        if (Program.oGlobal.TcsApply == "T")
                        {
                            TcsPer = Convert.ToDouble(dtAccount.Rows[0]["AD_TCSPer"].ToString());
                            if (TcsPer == 0)
                            {
                                // read tcs per from tcs Acc...
                                DataTable dtAccount1 = new DataTable();
                                Program.ObjAccountDL.ReadAccountNew_AccountDetail_DataTable(Program.oGlobal.TCSAcc, ref dtAccount1, "I");
                                if(dtAccount1.Rows.Count>0)
                                {
                                    TcsPer = Convert.ToDouble(dtAccount1.Rows[0]["AD_TCSPer"].ToString());
                                }                                
                            }
                            if (TcsPer == 0)
                            {
                                TcsPer = Program.oGlobal.TcsPer;
                            }

                            // The account's TCS flag sets the Yes/No combo, and this overrides the
                            // reset done at the start of the method.
                            if (dtAccount.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                            {
                                cmbtcs.Text = "Yes";
                            }
                            else
                            {
                                cmbtcs.Text = "No";
                            }
                        
                            // The prompt appears only for new bills, with warnings enabled, TCS
                            // off, and turnover of at least 5,000,000; answering No leaves TCS at
                            // "No".
                            if ((cmbtcs.Text == "No") && (SaveFlag == "New"))
                            {
                                if (Program.oGlobal.TcsWarningMessage == "T")
                                {
                                    if (salesamt >= 5000000)
                                    {
                                        string Message = "Total sales in " + Program.CurrentYear + " : " + salesamt + " " + Environment.NewLine
                                            + " Do you want to apply TCS on this bill ? ";

                                        DialogResult dialogResult = MessageBox.Show(Message, "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                                        if (dialogResult == DialogResult.Yes)
                                        {
                                            cmbtcs.Text = "Yes";
                                        }
                                    }
                                }
                            }

                            // Applies TcsPer and the combo choice after both are final.
                            set_tcsper();

                        }

                     

                        // A blank rate-list id stays 0. If no combo item has that value, the
                        // rate-list text is left unchanged; if several match, the last one wins.
                        int RateListId = 0;
                        if ((dtAccount.Rows[0]["AD_RatelistId"] != null) && (dtAccount.Rows[0]["AD_RatelistId"].ToString() != ""))
                        {
                            RateListId = int.Parse(dtAccount.Rows[0]["AD_RatelistId"].ToString());
                        }

                        Weldano.AmisysItem objAmisysItem;
                        for (int k = 0; k < cmbratelist.Items.Count; k++)
                        {
                            objAmisysItem = new Weldano.AmisysItem();
                            objAmisysItem = ((Weldano.AmisysItem)cmbratelist.Items[k]);

                            if (objAmisysItem.Value == RateListId)
                            {
                                cmbratelist.Text = objAmisysItem.Text;
                            }
                        }                        

                    }

                    // ************ check overdue bills
                    DateTime myDate = DateTime.Now;
                    // The blocking path runs only when the overdue lock is on and DirectFlag is
                    // not "T". Every other case falls to the warning-only branch below.
                    if ((Program.oGlobal.CustomerOverDueLock == "T") && (DirectFlag != "T"))
                    {
                        // Edited bills and customers whose block flag is "A" skip the check, so
                        // neither can be blocked here.
                        if (SaveFlag != "Edit")
                        {
                            if (BlockCustomerMaster != "A")
                            {
                                // The allowed age is Days2, or Days1 when the customer's discount
                                // is 3 or more. For example, with Days2 = 60 and Discount = 2,
                                // bills due before the date 60 days ago count as overdue.
                                int dayCount = Program.oGlobal.Days2;

                                if (Discount >= 3)
                                {
                                    dayCount = Program.oGlobal.Days1;
                                    myDate = myDate.AddDays(-dayCount);
                                }
                                else
                                {
                                    myDate = myDate.AddDays(-dayCount);
                                }

                                // A hit marks the account with "T" in the database, disables Save
                                // and returns before the HSN refresh; no hit writes "F", which
                                // clears an earlier mark on the next selection.
                                if (Program.ObjInvoiceDL.check_Duebills(alstcustomerNew.SelId, myDate))
                                {
                                    Program.ObjAccountDL.account_statusupdate_forblacklist(alstcustomerNew.SelId, "T");

                                    System.Windows.Forms.MessageBox.Show("This customer has overdue bills more than " + dayCount + " days... " + "\n This customer is blocked " + "\n You Can not create a new bill ", "Warning",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    btnSave.Enabled = false;
                                    return;
                                }
                                else
                                {
                                    Program.ObjAccountDL.account_statusupdate_forblacklist(alstcustomerNew.SelId, "F");
                                }

                            }
                        }
                    }
                    else
                    {
                        // Warning-only branch: uses Days1, and does nothing when Days1 is 0 or
                        // less. It never changes the account or the buttons.
                        Int64 dayCount = Program.oGlobal.Days1;
                        if (dayCount > 0)
                        {
                            myDate = myDate.AddDays(-dayCount);
                            if (Program.ObjInvoiceDL.check_Duebills(alstcustomerNew.SelId, myDate))
                            {

                                System.Windows.Forms.MessageBox.Show("This customer has overdue bills more than " + dayCount + " days", "Warning",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }

                }


                // Runs after every selection that did not return early, including one where no
                // account row came back or no customer is selected.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Reloads the unit combo from the unit master, with each unit's id as its value, and
        /// selects the first unit. An empty master leaves the combo empty and its text unchanged.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> baseUnit = new List<UnitMaster>();
                baseUnit = Program.ObjUnitMasterDL.ReadAll();

                cmbUnit.Items.Clear();
                if (baseUnit.Count > 0)
                {
                    for (int i = 0; i < baseUnit.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(baseUnit[i].Unit__UM_Unit.ToString(), baseUnit[i].UnitID__UM_Id));                        
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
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
        /// Reloads the godown combo. The "----" entry with value 0 is always at index 0, so a
        /// default exists even when no godowns are returned.
        /// </summary>
        public void Fill_ComboGodown()
        {
            try
            {
                List<GodownMaster> baseUnitDL = new List<GodownMaster>();
                baseUnitDL = Program.ObjItemDL.ComboItemGodown();

                cmbGoDown.Items.Clear();
                cmbGoDown.Items.Add(new AmisysItem("----", 0));
                if (baseUnitDL.Count > 0)
                {
                    for (int i = 0; i < baseUnitDL.Count; i++)
                    {
                        cmbGoDown.Items.Add(new AmisysItem(baseUnitDL[i].Name__GM_Name.ToString(), baseUnitDL[i].Id__GM_Id));

                    }
                    
                    
                }

                // A configured global godown name is chosen by text. Because Clear_GridTextBoxes
                // calls this, every cleared entry returns to that default.
                if (Program.oGlobal.Godown != "")
                {
                    cmbGoDown.Text = Program.oGlobal.Godown.ToString();
                }
                else
                {
                    cmbGoDown.Text = cmbGoDown.Items[0].ToString(); ;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_ShowList()
        {
            try
            {
                // Places the agent popup at its own offsets and size and limits it to the agent
                // account group, reading its layout from the "UserAccountList12" section.
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;

                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;

                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Reloads the item group combo with "--ALL--" (value 0) first, then selects the globally
        /// configured group.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> baseItemGrp = new List<ItemGroup>();
                baseItemGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (baseItemGrp.Count > 0)
                {
                    for (int i = 0; i < baseItemGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(baseItemGrp[i].Name__IM_ItemName.ToString(), baseItemGrp[i].Id__IM_ItemId));

                        // List index i maps to combo index i + 1 because of the "--ALL--" entry at
                        // 0. For example, the third group, at i = 2, is combo item 3.
                        if (baseItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }

                    }
                    // A global group of 0 selects "--ALL--". A non-zero group that matches no
                    // entry leaves the text unchanged.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {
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
        /// Rebuilds the invoice grid from scratch. blnGridChanged is false during the rebuild and
        /// true afterwards, the same way SetAddItemNew sets it while it writes a row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                // Rows are cleared before columns, and AllowUserToAddRows is off, so the grid
                // holds only rows that code adds.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                
                // Lays out the grid from the "SalesGInvoiceNew" setting. The lines after it assume
                // this leaves at least two rows, with row 0 hidden and never used for an item.
                AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;

                // Puts a checkbox cell in column 0 of the second-to-last row and ticks it.
                DataGridViewCheckBoxCell FromDatedgvCmbBx = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = FromDatedgvCmbBx;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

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
        /// Adds the entered item as a new line when Flag is "N", or overwrites row IntRow
        /// otherwise. It then recalculates the grid and clears the entry boxes, so a successful
        /// call always leaves the form in add mode.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // An item must be picked first. Nothing else is checked or written without one.
                if (alstItem.SelId == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter Item", "Message",
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMtrs.Text.ToString() == "")
                {
                    txtMtrs.Text = "0";
                }

                // Only the quantity matching the PCS/MTRS choice is checked for zero. Answering
                // Yes, or closing the box any other way than No, lets a zero value through.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult != DialogResult.No)
                        {
                        }
                        else
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult != DialogResult.No)
                        {
                        }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }

                }

                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult != DialogResult.No)
                    {
                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }


                string DuplicateStockWarning;
                // The duplicate-item prompt is on unless the company INI sets DuplicateItemWarning
                // to something other than "T".
                DuplicateStockWarning = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "DuplicateItemWarning", "T");

                int i, count;

                i = 1;
                string DuplicateRecord = "";

                count = dataGridView1.Rows.Count;
                // Rows whose column 10 holds "I" are item lines, and column 4 holds their item id.
                // The row being edited (IntRow) is excluded, so saving an edited line does not
                // flag itself. Only rows with index below count - 34 are scanned.
                for (int k = 0; k < count - 34; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        if (k != IntRow)
                        {
                            if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                            {
                                DuplicateRecord = "T";
                            }
                        }
                    }
                }

                if (DuplicateStockWarning.ToString() == "T")
                {
                    if (DuplicateRecord.ToString() == "T")
                    {
                        DialogResult dialogResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult != DialogResult.No)
                        {
                        }
                        else
                        {
                            alstItem.Focus();
                            return;
                        }
                    }
                }

                // blnGridChanged is held false while cells are written, then set back to true
                // before the totals are recalculated.
                blnGridChanged = false;
                if (Flag == "N")
                {
                    // In add mode, the new row goes right after the existing item lines. For
                    // example, with two item rows i becomes 1 + 2 = 3, following hidden row 0 and
                    // items at 1 and 2.
                    for (int k = 0; k <= dataGridView1.Rows.Count - 1; k++)
                    {
                        if (dataGridView1[10, k].Value.ToString() == "I")
                        {
                            i = i + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(i, 1);
                }
                else
                {
                    // In edit mode, the row picked for editing is overwritten in place.
                    i = IntRow;
                }

                // Column 0 holds the row position as the line number, and column 10 is set to "I"
                // so later scans treat this row as an item line.
                dataGridView1[0, i].Value = i;
                dataGridView1[1, i].Value = 0;
                dataGridView1[2, i].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, i].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, i].Value = alstItem.SelId;
                dataGridView1[5, i].Value = alstItem.SelText;
                dataGridView1[8, i].Value = cmbStock.Text;
                dataGridView1[7, i].Value = txtDesign.Text;
                dataGridView1[21, i].Value = txtItemRemarks.Text;
                dataGridView1[16, i].Value = txtTrnasBaleNo.Text;
                dataGridView1[17, i].Value = cmbGoDown.Text;
                dataGridView1[10, i].Value = "I";

                dataGridView1[26, i].Value = txtMtrs.Text.ToString();
                
                dataGridView1[28, i].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, i].Value = txtMtrs.Text.ToString();
                // Stores "P" for pieces and "M" for any other unit choice.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i].Value = "P";
                }
                else
                {
                    dataGridView1[31, i].Value = "M";
                }
                dataGridView1[33, i].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, i].Value = double.Parse(txtRate.Text);
                dataGridView1[35, i].Value = double.Parse(txtTotal1.Text.ToString());
                dataGridView1[11, i].Value = alstHSNCode.SelText;
                dataGridView1[12, i].Value = alstHSNCode.SelId;

                // Column 40 keeps the discount text as typed, and column 41 gets it with "%" and
                // "=" removed and trimmed. For example, "5 %" is stored as "5".
                string DisPer;
                DisPer = txtDiscper.Text.ToString();
                dataGridView1[40, i].Value = DisPer.ToString();
                DisPer = DisPer.Replace("%", string.Empty);
                DisPer = DisPer.Replace("=", string.Empty);
                dataGridView1[41, i].Value = DisPer.Trim();
                dataGridView1[42, i].Value = txtDiscAmt.Text.ToString();
                // Taxable, GST and net amounts are copied as text from their boxes; the grid
                // calculation below works from the grid cells.
                dataGridView1[45, i].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, i].Value = txtcgstper.Text.ToString();
                dataGridView1[47, i].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, i].Value = txtsgstper.Text.ToString();
                dataGridView1[49, i].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, i].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, i].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, i].Value = txtTotalGST.Text.ToString();
                
                dataGridView1[55, i].Value = txtNetAmt.Text.ToString();

                dataGridView1.CurrentCell = dataGridView1[0, i];
                blnGridChanged = true;

                // Recalculates the GST totals with the TDS/TCS round-off flags. The totals land in
                // the last row, which the next two lines read: pieces from column 28 and net
                // amount from column 55.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1, TDSRoundOffFlag, TCSRoundOffFlag);

                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString(); 
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString(); 

                // Returns to add mode. Clear_GridTextBoxes also sets IntRow back to -1.
                Flag = "N";
                btnAdd.Text = "&Add";

                Clear_GridTextBoxes();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The focus move below happens even when SetAddItemNew returned early on a
                // validation failure.
                SetAddItemNew();

                string AddItemFocus;
                // The focus target comes from the company INI: "Item" focuses the item list,
                // "Barcode" leaves focus where it is, and any other value, including the default
                // "Group", focuses the group combo.
                AddItemFocus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "AddItemFocus", "Group");
                if (AddItemFocus == "Item")
                {
                    alstItem.Focus();
                }
                else if (AddItemFocus == "Barcode")
                {
                }
                else
                {
                    cmbGroup.Focus();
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
        /// Resets every entry box for the next line and leaves edit mode.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {

                // IntRow -1 means no row is being edited, so the duplicate scan in SetAddItemNew
                // compares against every item row.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";
                // The discount box is refilled with the selected customer's discount instead of
                // being emptied.
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                txtBarCode.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                

                // Rebuilds the PCS/MTRS list so its two entries are always at index 0 and 1, which
                // the INI default below relies on.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                string DefaultUnit;
                // DefaultUnit "P", also used when the setting is missing, selects PCS; any other
                // value selects MTRS.
                DefaultUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "DefaultUnit", "P");
                if (DefaultUnit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                // Reloads the unit and godown combos, which resets the godown to the configured
                // default after every add or clear.
                Fill_ComboUnit();
                Fill_ComboGodown();                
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

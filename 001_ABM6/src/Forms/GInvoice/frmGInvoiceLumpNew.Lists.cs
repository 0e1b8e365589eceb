/*
 * Fills and drives an invoice entry form: picking a customer loads that account's settings into
 * the form and checks its credit and overdue bills, and item lines are validated and written into
 * dataGridView1. Customer selection reads one account row through Program.ObjAccountDL and fills
 * agent, transport, discount, GST type, TCS and rate list from it. It calls AddColumns, which
 * empties and rebuilds the grid, when the GST state code changes. SetAddItemNew copies the entry
 * fields into a new or edited grid row and recalculates through
 * AmiGridView.InvoiceGridCalculate_GST. Clear_GridTextBoxes then resets the fields and sets IntRow
 * to -1. Fill_ControlsWithData loads a saved invoice into the same controls. The fields Discount,
 * IntRow, Flag and blnGridChanged are shared by these methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using System.Linq.Expressions;
using MySql.Data.MySqlClient;
using Weldano;
using System.Data.SqlClient;
using ABM6_Item;
using ABM6_Invoice;
using ClassLibrary1;
using Microsoft.VisualBasic;
using ABM6_Challan;
using ABM6_Reference;
using IxveRix;
using ABM6_Voucher;



namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpNew : Form
    {
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The id is published to Program.oGlobal first, so it is set even if the account
                // lookup below fails.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                BlockCustomerMaster = "";
                btnSave.Enabled = true;
                // Reading Items[1] needs the TCS combo to hold at least two entries; with fewer it
                // throws and the catch block only logs the error.
                cmbtcs.Text = cmbtcs.Items[1].ToString();                

                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dtAccount = new DataTable();
                    // The "I" argument and the extra "salesamt" column read later are supplied by
                    // this data-layer call. Every lookup below uses only row 0.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable((long)alstcustomerNew.SelId, ref dtAccount, "I");

                    if (dtAccount.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dtAccount.Rows[0]["AD_CreditDays"].ToString();
                        if (dtAccount.Rows[0]["AD_AgentId1"] != null && dtAccount.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dtAccount.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dtAccount.Rows[0]["SubAgent"].ToString();                            
                        }

                        BlockCustomerMaster = dtAccount.Rows[0]["AD_BlackCustFlag"].ToString();
                        txtTransport.Text = dtAccount.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dtAccount.Rows[0]["AD_DeliveryAt"].ToString();
                        if (dtAccount.Rows[0]["AD_Comm"] != null && dtAccount.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dtAccount.Rows[0]["AD_Comm"].ToString();
                        }
                        if (dtAccount.Rows[0]["AD_CreditDays"] != null && dtAccount.Rows[0]["AD_CreditDays"].ToString() != "")
                        {

                            txtpymtdays.Text = dtAccount.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // AD_TransportId is parsed without a blank check, so an empty value throws
                        // FormatException and the catch block skips all the remaining setup.
                        alstTransport.SelId = int.Parse(dtAccount.Rows[0]["AD_TransportId"].ToString());
                        alstTransport.SelText = dtAccount.Rows[0]["TransportName"].ToString();

                        if (dtAccount.Rows[0]["AD_Discount"] != null && dtAccount.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            // Discount, ClosingBal and CreaditLimit are assigned only when the
                            // column is non-blank. Otherwise they keep whatever the previous
                            // customer left. This matters for the overdue rule below, which
                            // branches on Discount.
                            Discount = System.Convert.ToDouble(dtAccount.Rows[0]["AD_Discount"].ToString());
                        }
                        if (dtAccount.Rows[0]["AB_Closing"] != null && dtAccount.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = System.Convert.ToDouble(dtAccount.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dtAccount.Rows[0]["AD_CreditLimit"] != null && dtAccount.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = System.Convert.ToDouble(dtAccount.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        cmbRegisterd.Text = dtAccount.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();
                        // The old state code is kept so the grid is rebuilt only on a real change.
                        // If the code switches from one state to another, AddColumns runs and
                        // wipes every line already entered.
                        string GStateCode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dtAccount.Rows[0]["AD_GStateCode"].ToString();
                        // A blank state code disables Add and Save and returns early. That skips
                        // the credit, TCS, rate list and overdue checks and the HSN refresh at the
                        // end.
                        if(txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        btnAdd.Enabled = true;
                        btnSave.Enabled = true;
                        if (txtGStateCode.Text != GStateCode) { AddColumns(); }
                        
                        // A limit of zero or less means no check. With a limit of 100000 and a
                        // closing balance of 120000 the error is shown, but saving stays enabled.
                        if(CreaditLimit > 0)
                        {
                            if(ClosingBal > CreaditLimit)
                            {
                                MessageBox.Show("Credit Limit exceeds...!!!"+ Environment.NewLine+"Credit Limit : "+ CreaditLimit + " "+ Environment.NewLine + "Outstanding Amount : "+ ClosingBal +" ","Message",MessageBoxButtons.OK,MessageBoxIcon.Error);
                            }
                        }

                        double dTotSalesAmt = System.Convert.ToDouble(dtAccount.Rows[0]["salesamt"].ToString());
                        // At 5000000 or more the turnover label turns red, and for new bills
                        // without TCS the user is asked below whether to apply it.
                        if(dTotSalesAmt>=5000000)
                        {
                            lblCustomerTurnover.ForeColor = Color.Red;
                        }
                        else
                        {
                            lblCustomerTurnover.ForeColor = Color.Blue;
                        }
                        lblCustomerTurnover.Text = dTotSalesAmt.ToString();
                        if(Program.oGlobal.TcsApply == "T")
                        {
                            // The TCS rate falls back in three steps: the customer's own
                            // AD_TCSPer, then the AD_TCSPer of the account in
                            // Program.oGlobal.TCSAcc, then the global Program.oGlobal.TcsPer.
                            TcsPer = System.Convert.ToDouble(dtAccount.Rows[0]["AD_TCSPer"].ToString());
                            if (TcsPer == 0)                            
                            {
                                DataTable dtAccountCash = new DataTable();
                                Program.ObjAccountDL.ReadAccountNew_AccountDetail_DataTable(Program.oGlobal.TCSAcc, ref dtAccountCash, "I");
                                
                                if (dtAccountCash.Rows.Count > 0)
                                {
                                    TcsPer = System.Convert.ToDouble(dtAccountCash.Rows[0]["AD_TCSPer"].ToString());
                                }
                            }
                            if (TcsPer == 0)
                            {
                                TcsPer = Program.oGlobal.TcsPer;
                            }
                            // Only the exact value "Y" turns TCS on. Any other flag value,
                            // including blank, gives "No".
                            if(dtAccount.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                            {
                                cmbtcs.Text = "Yes";
                            }
                            else
                            {
                                cmbtcs.Text = "No";
                            }

                            if(cmbtcs.Text == "No")
                            {
                                // The prompt is offered only while creating a bill, never when
                                // editing. Answering Yes switches TCS on for this bill only; the
                                // account flag is not changed.
                                if (SaveFlag == "New")
                                {
                                    if (dTotSalesAmt >= 5000000)
                                    {
                                        string strSales = "Total sales in " + Program.CurrentYear + " : " + dTotSalesAmt + " " + System.Environment.NewLine + " Do you want to apply TCS on this bill ? ";
                                        if (MessageBox.Show(strSales, "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                                        {
                                            cmbtcs.Text = "Yes";
                                        }
                                    }
                                }
                            }
                                                        
                            // set_tcsper runs after both the rate and the Yes/No choice are final,
                            // so it sees the values settled above.
                            set_tcsper();
                        }

                        int nRateListId = 0;
                        // A blank rate list id stays 0, so the loop below then selects a rate list
                        // whose value is 0, if one exists.
                        if(dtAccount.Rows[0]["AD_RatelistId"] != null && dtAccount.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            nRateListId = int.Parse(dtAccount.Rows[0]["AD_RatelistId"].ToString());
                        }

                        // The loop does not stop at the first hit, so if several items share the
                        // id the last one is selected. With no match, the previous selection
                        // stays.
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            AmisysItem objbase = new AmisysItem();
                            objbase = (AmisysItem)cmbratelist.Items[i];
                            if (objbase.Value == nRateListId)
                            {
                                cmbratelist.Text = objbase.Text;
                            }
                        }
                    }
                    // dtPending becomes the cutoff date. Bills older than it that are still unpaid
                    // count as overdue in check_Duebills.
                    DateTime dtPending = System.DateTime.Now;

                    // Hard blocking applies only when the lock setting is "T" and the bill is not
                    // a direct one. When the lock is on and DirectFlag is "T", control falls to
                    // the warning-only branch below.
                    if (Program.oGlobal.CustomerOverDueLock == "T" && DirectFlag != "T")
                    {
                        // Edits are exempt from blocking, and so are customers whose
                        // AD_BlackCustFlag is "A".
                        if (SaveFlag != "Edit" && BlockCustomerMaster != "A")
                        {
                            long nDays = Program.oGlobal.Days2;
                            // Customers with a discount of 3 or more are measured against Days1,
                            // and all others against Days2. For example, with Days2 = 30 and
                            // Discount = 2, the cutoff is 30 days before now.
                            if(Discount>=3)
                            {
                                nDays = Program.oGlobal.Days1;
                                dtPending = dtPending.AddDays(-nDays);
                            }
                            else
                            {
                                dtPending = dtPending.AddDays(-nDays);
                            }
                            
                            if (Program.ObjInvoiceDL.check_Duebills((long)alstcustomerNew.SelId, dtPending))
                            {
                                // The account's blacklist status is written to the database here
                                // as "T", and as "F" when nothing is overdue. The state follows
                                // the latest check whenever the customer is picked.
                                Program.ObjAccountDL.account_statusupdate_forblacklist((long)alstcustomerNew.SelId, "T");
                                MessageBox.Show("This customer has overdue bills more than " + nDays + " days... \n This customer is blocked \n You Can not create a new bill ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                btnSave.Enabled = false;
                                // Returning here leaves Save disabled and skips the HSN refresh
                                // below.
                                return;

                            }
                            else { Program.ObjAccountDL.account_statusupdate_forblacklist((long)alstcustomerNew.SelId, "F"); }
                        }
                    }
                    else
                    {
                        long nDays = Program.oGlobal.Days1;
                        // A Days1 of zero or less turns the warning off. In this branch an overdue
                        // customer only gets a warning and saving is not blocked.
                        if (nDays > 0)
                        {

                            dtPending = dtPending.AddDays(-nDays);

                            if (Program.ObjInvoiceDL.check_Duebills((long)alstcustomerNew.SelId, dtPending))
                            {
                                MessageBox.Show("This customer has overdue bills more than " + nDays + " days", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                
                            }
                        }

                    }

                }

                // This also runs when no customer is selected (SelId of 0 or less).
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                // Every method here handles errors the same way: it builds a message from the form
                // name, method name, exception message and source, shows it, and writes it to the
                // exception log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Re-reads every unit from Program.ObjUnitMasterDL on each call; Clear_GridTextBoxes calls
        /// it after every add. Each entry pairs the unit text with its id. The first unit is
        /// selected, and an empty list leaves the combo empty.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> lstUnit = new List<ABM6_Item.UnitMaster>();
                lstUnit = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (lstUnit.Count > 0)
                {
                    for (int i = 0; i < lstUnit.Count; i++)
                        cmbUnit.Items.Add(new AmisysItem(lstUnit[i].Unit__UM_Unit.ToString(),
                              lstUnit[i].UnitID__UM_Id));
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Positions the agent popup list 580 and 130 pixels right of and below the gbWork group
        /// box, at a size of 420 by 350. It also points the list at Program.MyCmp2 and the agent
        /// account group. It only sets properties and opens nothing itself.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Rebuilds the item group combo with a "--ALL--" entry of value 0 first, followed by the
        /// groups from Program.ObjItemDL.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lstItemGrp = new List<ABM6_Item.ItemGroup>();
                lstItemGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lstItemGrp.Count > 0)
                {
                    // "--ALL--" is selected first and stays selected unless a group matches the
                    // configured default. With no groups, "--ALL--" is added but left unselected.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                    for (int i = 0; i < lstItemGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItemGrp[i].Name__IM_ItemName.ToString(), lstItemGrp[i].Id__IM_ItemId));
                        if (lstItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // The index is i + 1 because "--ALL--" takes position 0. Group i
                            // therefore sits at combo index i + 1.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties and rebuilds the invoice grid from the "SalesGInvoiceNew" layout. blnGridChanged
        /// is held false during the rebuild. If the layout call throws, it stays false.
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
                // The steps below assume this layout call adds at least two rows. It hides row 0
                // and puts a checked checkbox cell in column 0 of the second-to-last row.
                AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell chk2 = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chk2;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Validates the entry fields, then writes them into the grid. When Flag is "N" it inserts
        /// a new row; otherwise it overwrites row IntRow, which marks a row being edited. Any
        /// validation refusal returns with the focus on the field at fault and the grid unchanged.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
    
                // Blank quantity and rate boxes are set to "0" so the conversions below succeed
                // and the zero prompts appear. Non-numeric text still throws and ends in the catch
                // block.
                if (txtPcs.Text.ToString() == "") { txtPcs.Text = "0"; }
                if (txtRate.Text.ToString() == "") { txtRate.Text = "0"; }
                if (txtMtrs.Text.ToString() == "") { txtMtrs.Text = "0"; }

                
                
                // Only the measure picked in cmbPCSMtrs is checked for zero: metres for "MTRS",
                // pieces for anything else. The rate is checked in every case.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    
                    if (System.Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult drs = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (drs == DialogResult.No)
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (System.Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult drs = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (drs == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }

                }

                if (System.Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult drs = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drs == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int RowIndex = 1;

                string Itemnamedup = "";

                int datarow = dataGridView1.Rows.Count;

                // Duplicates are found by the item id in column 4 among rows marked "I" in column
                // 10. The row being edited (IntRow) is skipped, so re-saving an edited line does
                // not flag the line itself.
                for(int i = 0; i < datarow-34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Itemnamedup = "T";
                        }
                    }
                }

                if (Itemnamedup.ToString() == "T")
                {
                    DialogResult drs = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drs == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }


                blnGridChanged = false;

                // A new line goes right after the existing item rows. RowIndex starts at 1 because
                // row 0 is the hidden row, and it grows by one for each "I" row. For example,
                // items in rows 1 and 2 give RowIndex 3.
                if (Flag == "N")
                {
                    for (int r = 0; r <= dataGridView1.Rows.Count - 1; r++)
                    {
                        if (dataGridView1[10, r].Value.ToString() == "I")
                        {
                            RowIndex = RowIndex + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(RowIndex, 1);
                }
                else
                {
                    RowIndex = IntRow;
                }

                // Column 0 gets the row position as the line's serial number. Column 10 is set to
                // "I" below, which marks the row as an item line for the duplicate scan and the
                // row count above.
                dataGridView1[0, RowIndex].Value = RowIndex;
                dataGridView1[1, RowIndex].Value = 0;
                dataGridView1[2, RowIndex].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, RowIndex].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, RowIndex].Value = alstItem.SelId;
                dataGridView1[5, RowIndex].Value = alstItem.SelText;
                dataGridView1[7, RowIndex].Value = txtDesign.Text;
                dataGridView1[11, RowIndex].Value = alstHSNCode.SelText;
                dataGridView1[12, RowIndex].Value = alstHSNCode.SelId;
                dataGridView1[21, RowIndex].Value = txtItemRemarks.Text;
                dataGridView1[23, RowIndex].Value = txtTrnasBaleNo.Text;
                dataGridView1[13, RowIndex].Value = txtstrmtrs.Text.ToString();
                dataGridView1[10, RowIndex].Value = "I";
                // Metres are stored as text in both columns 26 and 29. Pieces go into columns 28
                // and 33 as doubles, so a non-numeric txtPcs throws here even after passing the
                // check above.
                dataGridView1[26, RowIndex].Value = txtMtrs.Text.ToString();

                dataGridView1[28, RowIndex].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, RowIndex].Value = txtMtrs.Text.ToString();

                if (cmbPCSMtrs.Text == "PCS")
                {
                    // The operation code "P" or "M" in column 31 records which measure the line
                    // was entered in. Only the exact text "PCS" gives "P".
                    dataGridView1[31, RowIndex].Value = "P"; //PCS Operation
                }
                else
                {
                    dataGridView1[31, RowIndex].Value = "M"; //MTRS Operation
                }

                dataGridView1[33, RowIndex].Value = double.Parse(txtPcs.Text.ToString());

                dataGridView1[34, RowIndex].Value = double.Parse(txtRate.Text);

                dataGridView1[35, RowIndex].Value = double.Parse(txtTotal1.Text.ToString());
                string txtdiscpert = txtDiscper.Text.ToString();
                // Column 40 keeps the discount text as typed, and column 41 gets it stripped of
                // "%" and "=" and trimmed. For example, "5 %" is stored as "5".
                dataGridView1[40, RowIndex].Value = txtdiscpert.ToString();
                txtdiscpert = txtdiscpert.Replace("%", string.Empty);
                txtdiscpert = txtdiscpert.Replace("=", string.Empty);
                dataGridView1[41, RowIndex].Value = txtdiscpert.Trim();
                dataGridView1[42, RowIndex].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, RowIndex].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, RowIndex].Value = txtcgstper.Text.ToString();
                dataGridView1[47, RowIndex].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, RowIndex].Value = txtsgstper.Text.ToString();
                dataGridView1[49, RowIndex].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, RowIndex].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, RowIndex].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, RowIndex].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, RowIndex].Value = txtNetAmt.Text.ToString();

                



                // The HSN text is shown as a tooltip on the pieces and metres cells. A null HSN
                // value in column 11 would throw here.
                dataGridView1.Rows[RowIndex].Cells[28].ToolTipText = dataGridView1[11, RowIndex].Value.ToString();
                dataGridView1.Rows[RowIndex].Cells[29].ToolTipText = dataGridView1[11, RowIndex].Value.ToString();

                dataGridView1.CurrentCell = dataGridView1[0, RowIndex];

                blnGridChanged = true;

                // After recalculation the pieces and net totals are read from the grid's last row,
                // so the calculation must fill that row before these reads.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Flag goes back to "N" and the button caption back to "&Add" (Alt+A), so the next
                // click inserts rather than edits.
                Flag = "N";
                btnAdd.Text = "&Add";

                // Clearing sets IntRow to -1, ending any edit. The current cell is set again
                // afterwards to keep the new or edited row selected.
                Clear_GridTextBoxes();
                dataGridView1.CurrentCell = dataGridView1[0, RowIndex];

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds the entered line, then moves focus according to the "AddItemFocus" key in the
        /// company INI, which defaults to "Group".
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {

                SetAddItemNew();

                // This runs even when SetAddItemNew refused the line, so the focus it set on the
                // field at fault is replaced here.
                string strAfterItem = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                // "Item" sends focus to the item list, and "Barcode" leaves focus alone. Any other
                // value, including the default, goes to the group combo.
                if(strAfterItem == "Item")
                {
                    alstItem.Focus();
                }
                else if(strAfterItem != "Barcode")
                {
                    cmbGroup.Focus();
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Resets the line entry fields after an add or on customer change. IntRow is set to -1 so
        /// no grid row is treated as being edited.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                txtstrmtrs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";

                txtDesign.Text = "";
                txtMtrs.Text = "";
                // The discount box goes back to the customer's default Discount, not to blank, so
                // each new line starts with the account discount.
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
				txtsgstper.Text = "";
                txtIgstPer.Text = "";
                
                   alstHSNCode.SelId = 0;
                   alstHSNCode.SelText = "";
                
                // The measure combo is refilled with "MTRS" as its only entry, so after every
                // clear the zero check in SetAddItemNew applies to metres.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("MTRS");
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                Fill_ComboUnit();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads invoice Id through Program.ObjInvoiceDL and copies its header into the controls.
        /// The lines are then filled through Fillgv, followed by TCS, charges and a grid
        /// recalculation in that order, and the total is read from the grid's last row.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // A non-empty challan id list other than "0" marks the invoice as built from
                // challans, through EditDirectFlag.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null)
                {
                    if (ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                    {
                        EditDirectFlag = "T";
                    }
                }
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // The rate list is matched by value, as in customer selection. With no match the
                // current text stays.
                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {

                    AmisysItem objbase = new AmisysItem();
                    objbase = (AmisysItem)cmbratelist.Items[i];
                    if (objbase.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = objbase.Text;
                    }
                }
                // Only the stored value "Cash" shows "Cash Sale". Any other value, including
                // blank, shows "Credit Sale".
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
                // The LR and order dates are loaded only when their numbers are present, so empty
                // references leave the pickers at their current values.
                if (txtLrNo.Text != "") { dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate; }
                if (txtOrderNo.Text != "") { dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate; }
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;

                alstTransport.SelId = int.Parse(ObjInvoice.TransportId__IM_TransportId.ToString());
                alstTransport.SelText = ObjInvoice.TransportName.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtstrType.Text = ObjInvoice.PackedBy__IM_PackedBy;
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                // The GST registration type is restored from the Remarks3 field of the invoice.
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                
                Fillgv(Id, ObjInvoice);

                set_tcsper();

                FillSetChargesAndTotal();

                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                // When part of the invoice has been received, the received amount is shown. The
                // customer list is then disabled below, so the customer cannot be changed.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

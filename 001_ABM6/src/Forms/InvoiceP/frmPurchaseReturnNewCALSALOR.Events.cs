/*
 * Handles the events of a purchase-return entry form and moves data between the form's controls,
 * its two grids and the data-layer objects. The form is set up once on first activation.
 * dataGridView1 holds the returned items and is filled from a challan record. DataGridView2 is a
 * bill-wise adjustment grid: the total box writes into its summary rows, clicks and edits in its
 * bill rows recalculate it, and its running total flows back into txtRecAmt. Set_TransactionData
 * then turns the adjusted bill rows into referenceM records with referenceT details in
 * ObjreferenceMLst, so the grid must be built by Set_DataGridView before any of these handlers
 * run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using Weldano;
using ClassLibrary1;
using ABM6_Challan;
using ABM_6.MDI;
using ABM6_Item;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Invoice;
using ABM6_Account.Defination;
using ABM6_Account;
using ABM6_Reports;
using ABM6_reference;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using IxveRix;
using IxveRix.DataLayer;
using IxveRix.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewCALSALOR : Form
    {
        /// <summary>
        /// Set to true on the first activation and reset nowhere in this code. FormClosed replaces
        /// the form with a new instance, so each opening starts again with false.
        /// </summary>
        private bool blnActivatedInit = false;

        /// <summary>
        /// Runs each time the form is activated; columns are added and all controls cleared on the
        /// first activation only, so regaining focus keeps what was entered.
        /// </summary>
        private void frmPurchaseReturnNewCALSALOR_Activated(object sender, EventArgs e)
        {
            try
            {
                // Logging, theme and user rights come before the one-time guard, so they are
                // applied again on every activation.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Escape maps to btnCancel on every activation, not only the first.
                this.CancelButton = btnCancel;
                if (blnActivatedInit) return;
                blnActivatedInit = true;
                AddColumns();
                Clear_Controls();
                // The flag comes from the PurchaseInvoiceNew section of the company INI and
                // defaults to "F" when the key is missing. It only matters when SaveFlag is not
                // "New": then "T" locks the customer picker and moves focus to the LR number.
                string custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    if (custmoreFlag == "T")
                    {
                        alstCustomer.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstCustomer.Enabled = true;
                        alstCustomer.Focus();
                    }
                }
                // The total and P boxes are left editable and styled alike (maroon, bold Calibri
                // 10). The total is also right-aligned because txtTotal_TextChanged reads it as a
                // number.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Fill_PrintPreview_CheckBox();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double Total = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    Total = Convert.ToDouble(txtTotal.Text.ToString());
                }

                double RecAmt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    RecAmt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                // When the adjusted amount exceeds the new total, every marked row is cleared
                // first. Example: total 500 and adjusted 800 zeroes and unchecks each "P" row with
                // an amount, then writes "500" into summary rows 1 and 2.
                if (RecAmt > Total)
                {
                    if (RecAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // Turning the flag off stops CellValueChanged from recalculating after
                            // each cell written in the loop. It is turned back on before rows 1
                            // and 2 are written, so those two writes do trigger the recalculation.
                            blnGridChanged = false;
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "P")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = Total.ToString();
                            DataGridView2[11, 2].Value = Total.ToString();
                        }
                    }
                }
                else
                {
                    // When the adjusted amount is within the total, the existing adjustments are
                    // kept and only the two summary rows get the new total.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = Total.ToString();
                        DataGridView2[11, 2].Value = Total.ToString();
                    }
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// The selected item's Value is the account id. The account's first contact person becomes
        /// the bill prefix, and GetInvNo returns the next number for that prefix. That number is
        /// read back from txtInvNo as an int to build the formatted invoice number, so these steps
        /// must run in this order. With nothing selected, SelectedItem is null and the catch
        /// reports it.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int Id = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail ObjAccountDetailM = new AccountDetail();
                ObjAccountDetailM = ObjPurchaseDL.Read(Id);

                txtPrefix.Text = ObjAccountDetailM.ContactPerson1__AD_CtPerson1;
                string BillPrefix = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(BillPrefix));
                int BillNoCode = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(BillNoCode);
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Every key pressed in the box opens the pick list, not only letters. A letter key A–Z
        /// also pre-fills the list's search text with the key name, because KeyValue for a letter
        /// key equals its uppercase character code.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem; frmList ofrmlst = new frmList(); ofrmlst.strKeyCode = "DeliveryAt"; ofrmlst.intKeyNo = 11;
                if (e.KeyValue >= 'A' && e.KeyValue <= 'Z') { ofrmlst.InputText = e.KeyCode.ToString(); }
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> MyIt = new List<AmisysItem>();
                for (int I = 0; I < lst.Count; I++)
                {
                    // Each entry of keyword list 11 shows its KeyValue text and carries its group
                    // number as the value.
                    MyIt.Add(new AmisysItem(lst[I].KeyValue__Z_KeyValue, (long)lst[I].GrpNo__Z_GrpNo));
                }
                ofrmlst.Myitems = MyIt;
                // The popup is placed relative to gbWork (650 right, 40 down) at a fixed 320 by
                // 350 size.
                ofrmlst.X_Axis = gbWork.Location.X + 650;
                ofrmlst.Y_Axis = gbWork.Location.Y + 40;
                ofrmlst.W_Width = 320;
                ofrmlst.H_Height = 350;
                // The chosen item's text replaces the box's text once the modal list closes.
                ofrmlst.ShowDialog(); SelItem = ofrmlst.SelItem; txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The challan and LR dates follow the invoice date. Code that needs a different LR or
        /// challan date must set it after setting dtpDate.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Only the digits 0–9 and backspace (8) get through. Setting Handled to true drops the
        /// character. Text pasted in does not raise KeyPress and is not checked here.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// The numeric filter is attached to the editing control for every column except 22, which
        /// holds the free-text remark filled from Remark2.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentCell.ColumnIndex != 22)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Accepts digits, backspace (8) and the period (46), so decimal quantities and rates can
        /// be typed. Char.IsDigit also accepts non-ASCII Unicode digits.
        /// </summary>
        public void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Loads a challan into the form. The header fields come from the first record returned for
        /// Id, while the customer reference and bale numbers of all returned records are joined. An
        /// empty result makes ObjChallanList[0] throw, and the catch reports it. The item rows are
        /// read with the form field strChallanId rather than the Id argument, so that field must
        /// already hold the matching challan id.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<PChallan> ObjChallanList = new List<PChallan>();
                PChallan ObjChallanM = new PChallan();
                // This read uses the SalesInvoiceNew section of the INI, while the Activated
                // handler reads the flag from PurchaseInvoiceNew. "T" disables the customer
                // picker.
                string custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (custmoreFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }
                ObjChallanList = ObjChallanPDL.Read_ChallanForInvoice(Id);
                ObjChallanM = ObjChallanList[0];
                string strCustrefno = "";
                string strbaleno = "";
                for (int K = 0; K < ObjChallanList.Count; K++)
                {
                    strCustrefno += ObjChallanList[K].CustRefNo__IM_CustRefNo + ",";
                    strbaleno += ObjChallanList[K].BaleNo__IM_BaleNo + ",";
                }
                // Drops the trailing comma left by the loop. Example: references "A1" and "B2"
                // build "A1,B2," and end as "A1,B2".
                if (strCustrefno.Length > 0)
                {
                    strCustrefno = strCustrefno.Substring(0, strCustrefno.Length - 1);
                }
                if (strbaleno.Length > 0)
                {
                    strbaleno = strbaleno.Substring(0, strbaleno.Length - 1);
                }
                txtChallanNo.Text = strCustrefno;
                txtBaleNo.Text = strbaleno.ToString();

                // Customer and agent ids are passed through ToString and int.Parse, so a value
                // outside int range throws here.
                alstCustomer.SelId = int.Parse(ObjChallanM.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallanM.CustName.ToString();
                txtLrNo.Text = ObjChallanM.LRNo__IM_LRNo.ToString();
                // dtpDate is set first because its ValueChanged handler copies it into both other
                // pickers. The challan and LR dates are assigned afterwards so their own values
                // stay.
                dtpDate.Value = ObjChallanM.Date__IM_Date;
                dtpChallanDate.Value = ObjChallanM.Date__IM_Date;
                dtpLrDate.Value = ObjChallanM.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallanM.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallanM.AgentName.ToString();
                alstHaste.SelId = ObjChallanM.HasteId__IM_HasteId;
                alstHaste.SelText = ObjChallanM.HasteName;
                txtTransport.Text = ObjChallanM.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjChallanM.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallanM.Remarks1__IM_Remarks1;
                ItemGroup objItM = new ItemGroup(); ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                List<PChallanTransaction> ObjTransactionLst = new List<PChallanTransaction>();
                ObjTransactionLst = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int ItemId; int GroupNo;
                // Each item row is inserted at i + 1, so row 0 stays above the data, and column 0
                // holds a 1-based serial number. Group number and name come from a ReadItem lookup
                // for each row.
                for (int i = 0; i < ObjTransactionLst.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    ItemId = Convert.ToInt32(ObjTransactionLst[i].ItemId__IT_ItemId.ToString()); ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    GroupNo = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    // Column 1 takes the selected customer id, so alstCustomer must be set before
                    // the loop. Column 10 marks the row with "I".
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = GroupNo;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = ObjTransactionLst[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ObjTransactionLst[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ObjTransactionLst[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = ObjTransactionLst[i].Desc2__IT_Desc2;
                    dataGridView1[11, i + 1].Value = ObjTransactionLst[i].Desc1__IT_Desc1;
                    dataGridView1[23, i + 1].Value = ObjTransactionLst[i].Desc3__IT_Desc3;
                    dataGridView1[24, i + 1].Value = ObjTransactionLst[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = ObjTransactionLst[i].RateType__IT_RateType.ToString();
                    dataGridView1[22, i + 1].Value = ObjTransactionLst[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[23, i + 1].Value = ObjTransactionLst[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[24, i + 1].Value = ObjTransactionLst[i].Desc4__IT_Desc4.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjTransactionLst[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjTransactionLst[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjTransactionLst[i].Mtrs__IT_Mtrs.ToString());
                    // The rate type chooses the quantity for column 32: metres when it is "M",
                    // pieces otherwise.
                    if (ObjTransactionLst[i].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ObjTransactionLst[i].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ObjTransactionLst[i].Pcs__IT_Pcs.ToString());
                    }

                    // These string values replace the numbers written above for columns 32 and 33,
                    // so the row ends with the stock quantity and the piece count as text.
                    dataGridView1[32, i + 1].Value = ObjTransactionLst[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = ObjTransactionLst[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = ObjTransactionLst[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ObjTransactionLst[i].SubTotal__IT_SubTotal.ToString();
                }
                // The bill total is set last. Its TextChanged handler pushes the total into
                // DataGridView2's summary rows, so Set_DataGridView must already have built that
                // grid.
                txtTotal.Text = ObjChallanM.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The same digits-and-backspace filter as the invoice number box, applied to the
                // payment days.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Fills the combo with the configured purchase-return account only. Of the accounts
        /// ReadAccountAll returns for that ledger id, only those with a positive id equal to
        /// PurchaseReturnedAcc are added.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string Ledger_G = "0";
                Ledger_G = Program.oGlobal.PurchaseReturnedAcc.ToString();

                List<ABM6_Account.Account> ObjAccountLst = new List<ABM6_Account.Account>();
                ObjAccountLst = Program.ObjAccountDL.ReadAccountAll(Ledger_G);
                if (ObjAccountLst.Count > 0)
                {
                    for (int I = 0; I < ObjAccountLst.Count; I++)
                    {
                        if (ObjAccountLst[I].Id__AM_AccId > 0)
                        {
                            if (ObjAccountLst[I].Id__AM_AccId.ToString() == Ledger_G)
                            {
                                cmbsales.Items.Add(new AmisysItem(ObjAccountLst[I].Name__AM_AccName.ToString(), ObjAccountLst[I].Id__AM_AccId));
                            }
                        }
                    }
                }
                // The first match is shown as the selection. With no match, a warning asks for the
                // purchase-return account variable to be set and the combo stays empty.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                    MessageBox.Show("Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }


        /// <summary>
        /// Recalculation runs only while blnGridChanged is true. Handlers that write several cells
        /// turn it off to avoid a recalculation per cell. After AmiGridView.RcptPymtGridCalculate,
        /// the last row's column 11 holds the adjusted total, and copying it to txtRecAmt is how
        /// txtTotal_TextChanged learns the adjusted amount.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// ReadOnly is set for the whole grid each time a cell is entered. Only bill rows (past
        /// rows 0–2 and before the last row) in columns beyond 10, except the last column, can be
        /// edited. Example: row 5, column 12 is editable, while row 5, column 1 and any cell of row
        /// 1 are not. The checkbox in column 1 is toggled by CellClick instead.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oDataGridViewCell = DataGridView2.CurrentCell;
                int iRowCount = DataGridView2.Rows.Count;
                int iColumn = oDataGridViewCell.ColumnIndex;
                int iRow = oDataGridViewCell.RowIndex;
                if (iRow != 0 && iRow != 1 && iRow != 2 && iRow != (iRowCount - 1))
                {
                    if (iColumn > 10 && iColumn != (DataGridView2.Columns.Count - 1))
                    {
                        DataGridView2.ReadOnly = false;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = true;
                    }
                }
                else
                {
                    DataGridView2.ReadOnly = true;
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Toggles the checkbox of a bill row by hand and fills its amount. Row1 and Row2 are
        /// column 11 of summary rows 1 and 2, rowX is column 20 of the clicked row, and Row11 is
        /// the adjusted total in the last row. Empty cells count as 0.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string FlaggCheck = "F";
                if (e.RowIndex > 2 && (DataGridView2.Rows.Count - 1) != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double Row1 = 0, Row2 = 0, rowX = 0, Row11 = 0;
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            Row1 = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            Row2 = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            rowX = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            Row11 = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // When the adjusted total already exceeds row 1's amount, the clicked row
                        // is zeroed and unchecked instead of toggled. The flag is off during those
                        // two writes, and the handler is then called once directly to recalculate.
                        // Example: Row1 500 and Row11 600 clear the row.
                        if (Row11 > Row1)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        // The checkbox value may be "0"/"1" or a boolean, so both forms are
                        // tested. An unchecked row is checked only when Row2 is not zero;
                        // otherwise the click leaves it as it was.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {

                            if (Row2 == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            FlaggCheck = "T";
                        }
                        else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (Row2 == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            FlaggCheck = "T";
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                FlaggCheck = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                FlaggCheck = "F";
                            }
                        }

                        // A newly checked row gets the smaller of rowX and Row2. Example: with
                        // Row2 300, rowX 200 gives 200 and rowX 450 gives 300. Unchecking writes
                        // 0. Each write recalculates the grid through CellValueChanged because the
                        // flag is on.
                        if (FlaggCheck == "T")
                        {
                            if (Row2 >= rowX)
                            {
                                DataGridView2[11, e.RowIndex].Value = rowX.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = Row2.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Rebuilds ObjreferenceMLst from the grid, so repeated calls do not add records twice.
        /// Only rows from index 3 to the second-last row count, and only those marked "P" in column
        /// 0 with a positive amount in column 11.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();
                int RowCount = DataGridView2.Rows.Count;
                for (int i = 3; i < RowCount - 1; i++)
                {
                    if (DataGridView2[0, i].Value.ToString() == "P")
                    {
                        double RecAmt = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            RecAmt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        if (RecAmt > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT Objreferencet = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "PR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId numbers the records from the grid position, so grid row 3
                            // becomes 1 and row 4 becomes 2.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // Taking the date part drops the time part, whatever the culture.
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstCustomer.SelId;
                            // The stored amount and its words come from column 19, not from the
                            // adjusted amount in column 11.
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "PR";
                            // The bill is marked cleared ("T") only when column 8 exactly equals
                            // column 9 plus column 19. Example: 1000 = 600 + 400 gives "T". If
                            // column 9 or 19 is empty the sum stays 0, so "T" then needs column 8
                            // to be 0. A null in column 8 or 19 gives "F".
                            double AmtBillWise = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                                {
                                    AmtBillWise = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                }
                            }
                            if (DataGridView2[8, i].Value != null && DataGridView2[19, i].Value != null)
                            {
                                if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == AmtBillWise)
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }
                            // The detail lines are attached before the record is added to the
                            // list, so each stored record already carries its ItemDetail.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Turns the amount columns 11–18 of grid row i into detail lines posted to the cash
        /// account with sign "D". SrNo runs 1–8 from the column (11 gives 1, 18 gives 8). A cell
        /// counts unless it is null, empty or exactly "0". A value such as "0.00" is not "0", so it
        /// still creates a detail with amount 0.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int J = 11; J <= 18; J++)
                {
                    if (DataGridView2[J, i].Value != null && DataGridView2[J, i].Value.ToString() != "0" && DataGridView2[J, i].Value.ToString() != "")
                    {
                        referenceT Objreferencet = new referenceT(Program.MyCmp2, Program.oGlobal);
                        Objreferencet.Type__R_Type = "PR"; Objreferencet.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString()); Objreferencet.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        Objreferencet.SrNo__R_SrNo = J - 10;
                        Objreferencet.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        Objreferencet.Flag__R_Flag = "PR";
                        if (DataGridView2[J, i].Value != null)
                        {
                            Objreferencet.Amt__R_Amt = Convert.ToDouble(DataGridView2[J, i].Value.ToString());
                        }
                        else
                        {
                            Objreferencet.Amt__R_Amt = 0;
                        }
                        Objreferencet.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(Objreferencet);
                    }
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Rebuilds DataGridView2 from the "selesReturnBillNew" layout of
        /// AmiGridView.SetGridViewRcptPymt. That layout must create at least four rows, or the
        /// indexing below throws into the catch. Row 0 is hidden, rows 1–3 are labelled as summary
        /// rows, and the recalculation flag is turned on only after these writes.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear(); DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0; DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0; DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0; DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0; DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                blnGridChanged = true;

            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Clears the globally selected customer, item, supplier and agent ids. It then stores a
        /// fresh instance in Program.frmZPurchaseReturnNew, so the next opening starts with
        /// blnActivatedInit false and empty controls.
        /// </summary>
        private void frmPurchaseReturnNewCALSALOR_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseReturnNew = new ABM_6.Forms.InvoiceP.frmPurchaseReturnNewCALSALOR();
        }

        /// <summary>
        /// Prepares the item list for the group chosen in cmbGroup. It has no try block, so an
        /// empty group selection raises a NullReferenceException to the caller. The search flag
        /// comes from the Common section's ItemFilter key and defaults to "false".
        /// </summary>
        private void alstGrpItem_ShowList()
        {

            alstGrpItem.X_Axis = gbWork.Location.X + 260;
            alstGrpItem.Y_Axis = gbWork.Location.Y + 200;
            alstGrpItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
            alstGrpItem.objCmp = Program.MyCmp2;
            alstGrpItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

        }
    }
}

/*
 * Handles line-item entry and saving for a WinForms GST sales invoice form. btnAdd_Click checks
 * the required fields and rejects a case no, item and cut no combination already in the grid or in
 * saved records. It then calls AddItem, which picks SetAddItemNew or SetAddItemEdit from Flag, and
 * clears the entry boxes. Fill_ControlsWithData loads a saved invoice into the header controls and
 * the grid, and Fill_TransactionINvoice builds grid rows from challan item details. btnSave_Click
 * checks the form, builds ObjInvoice, saves it as new or edit, then resets the grid and may offer
 * printing. Flag, IntRow, SaveFlag, ObjInvoice and the fixed grid column indices are shared across
 * these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Weldano;
using ABM6_Challan;
using ABM6_Invoice;
using ABM6_Item;
using LorraTor;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALRALINNew : Form
    {

        /// <summary>
        /// Writes the entry boxes back into the existing grid row IntRow, the path taken when Flag
        /// is "E"; IntRow must be a valid row index or the indexer throws and the catch reports it.
        /// Column layout matches what btnAdd_Click reads for duplicates: 4 item id, 6 cut no, 8
        /// case no, 10 row kind.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                //Set Grid first and store current row no
                int i = IntRow;
                int j = dataGridView1.Rows.Count;
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMeterQty.Text == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult z = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (z == DialogResult.No)
                    { return; }
                }
                // Customer id comes from the header customer list, so the edited row takes
                // whichever customer is selected now.
                dataGridView1[1, i].Value = alstcustomerNew.SelId;
                // Group and unit combo items are cast to AmisysItem; Value goes to the id column
                // and Text to the name column beside it.
                AmisysItem oItem = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, i].Value = oItem.Value;
                dataGridView1[3, i].Value = oItem.Text;
                dataGridView1[4, i].Value = alstItem.SelId.ToString();
                dataGridView1[5, i].Value = alstItem.SelText.ToString();
                dataGridView1[6, i].Value = txtCategory.Text;
                dataGridView1[7, i].Value = cmbGodwon.Text;
                dataGridView1[8, i].Value = txtRollNo.Text;

                dataGridView1[11, i].Value = txtBox.Text;
                // Column 10 set to "I" marks the row as saleable; btnAdd_Click's duplicate scan
                // compares only rows carrying this mark.
                dataGridView1[10, i].Value = "I";// For Saleable
                dataGridView1[13, i].Value = ((AmisysItem)cmbUnit.SelectedItem).Value.ToString();
                dataGridView1[14, i].Value = ((AmisysItem)cmbUnit.SelectedItem).Text.ToString();
                dataGridView1[29, i].Value = txtMeterQty.Text.ToString();
                // Unit marker is the fixed text "M" here, while Fill_TransactionINvoice writes
                // "Mtrs." into the same column 31.
                dataGridView1[31, i].Value = "M";
                dataGridView1[34, i].Value = txtRate.Text;
                // The total is stored as a double parsed from txtTotal1, while the other amounts
                // are stored as text; a blank or non-numeric total throws here after the earlier
                // columns have already been written.
                dataGridView1[35, i].Value = double.Parse(txtTotal1.Text.ToString());
                dataGridView1[36, i].Value = alstHSNCode.SelText.ToString();
                dataGridView1[37, i].Value = alstHSNCode.SelId.ToString();
                // Column 40 keeps the discount as typed and column 41 a bare number: for "=10 %"
                // the Replace calls give "10 " and Trim gives "10".
                string a = txtDiscper.Text.ToString();
                dataGridView1[40, i].Value = a.ToString();
                a = a.Replace("%", string.Empty);
                a = a.Replace("=", string.Empty);
                dataGridView1[41, i].Value = a.Trim();
                dataGridView1[42, i].Value = txtDiscAmt.Text.ToString();

                dataGridView1[45, i].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, i].Value = txtcgstper.Text.ToString();
                dataGridView1[47, i].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, i].Value = txtsgstper.Text.ToString();
                dataGridView1[49, i].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, i].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, i].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, i].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, i].Value = txtNetAmt.Text.ToString();

                // Setting Flag back to "N" and the button caption to Add ends edit mode, so the
                // next AddItem call goes to SetAddItemNew.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception E)
            {
                // Failures are shown to the user and written to the exception log with the form
                // and method name; the method then just returns, so cells already written stay as
                // they are.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Dispatches only when SaveFlag is "New" or "Edit": Flag "N" adds a row via SetAddItemNew,
        /// Flag "E" rewrites row IntRow via SetAddItemEdit, and any other combination does nothing.
        /// </summary>
        public void AddItem()
        {
            try
            {
                // The message is shown but execution continues to the dispatch below; btnAdd_Click
                // already stops on an empty item before calling here.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }
                if (this.SaveFlag == "New" || this.SaveFlag == "Edit")
                {

                    if (Flag == "N")
                    {

                        SetAddItemNew();

                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit();
                    }
                }
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the entry row, rejects duplicates, then adds or updates through AddItem and
        /// clears the entry boxes. Each failed check shows a message, focuses the control concerned
        /// and returns without touching the grid.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {

                if (alstItem.SelText == "")
                {

                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (txtRollNo.Text == "")
                {
                    MessageBox.Show("Please Enter CaseNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRollNo.Focus();
                    return;
                }
                if (txtCategory.Text == "")
                {
                    MessageBox.Show("Please Enter Cut No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtCategory.Focus();
                    return;
                }
                // Only an empty box or the literal "0" is rejected here; text such as "0.0" passes
                // and meets the zero-value prompt inside the add routines instead.
                if (txtMeterQty.Text.ToString() == "" || txtMeterQty.Text.ToString() == "0")
                {
                    MessageBox.Show("Please enter Qty", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtMeterQty.Focus();
                    return;
                }

                string flag33 = "";
                int i;
                // The scan compares saleable rows on case no, item id and cut no together, and
                // only a row matching all three counts as a duplicate. In edit mode row IntRow is
                // skipped, so saving the edited row unchanged doesn't clash with itself.
                int Rowtemp = dataGridView1.Rows.Count;
                AmisysItem oItem = (AmisysItem)cmbGroup.SelectedItem;
                // If duplicate Combination found then do not allow to insert
                for (i = 0; i < Rowtemp; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (Flag == "E" && i == IntRow)
                        {
                            continue;
                        }
                        if (dataGridView1[8, i].Value.ToString() == txtRollNo.Text)
                        {
                            if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                            {
                                if (dataGridView1[6, i].Value.ToString() == txtCategory.Text.ToString())
                                {
                                    flag33 = "T";

                                    break;
                                }
                            }
                        }
                    }
                }

                // The data-layer check adds godown and GvId to the same case no, item and cut no
                // key, so it can find clashes with saved records that aren't in the grid. It runs
                // even after a grid match, and either source sets flag33.
                bool blnFlag = Program.ObjInvoiceDL.IsDuplicateCaseNo_VALRALIN(txtRollNo.Text.ToString(), alstItem.SelId, txtCategory.Text.ToString(), cmbGodwon.Text.ToString(), GvId);
                if (blnFlag)
                {
                    flag33 = "T";
                }

                if (flag33.ToString() == "T")
                {
                    MessageBox.Show("Case No Alredy Exits.You Can Not Add This Item.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRollNo.Focus();
                    return;
                }


                AddItem();

                // Clearing runs after AddItem even when AddItem wrote nothing, for example after
                // the user refused a zero value, so the typed entries are discarded in that case
                // too.
                Clear_GridTextBoxes();
                cmbGroup.Focus();

            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Resets only the line-entry controls: the discount goes back to the form's Discount value
        /// rather than blank, the HSN selection to id 0, and Fill_ComboUnit refills the unit combo.
        /// Group, godown and header fields keep their values for the next line.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtMeterQty.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtRollNo.Text = "";
                txtBox.Text = "";
                txtCategory.Text = "";                
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                Fill_ComboUnit();

            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds grid rows from the item details of each challan in the list, looking up each item
        /// and then its group through ObjItemDL to fill the group columns. Row positions come only
        /// from j, so each challan's details are inserted starting at row 1 and numbered j + 1
        /// within that challan.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int ID;
                int GroupNo;
                ItemGroup oItemGrp = new ItemGroup();
                ABM6_Item.Item oItem = new ABM6_Item.Item();
                int Count = ObjlstChallanTran.Count;
                for (int i = 0; i < Count; i++)
                {
                    for (int j = 0; j < ((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail.Count; j++)
                    {
                        // AddColumns is invoked once for every detail, before that detail's row
                        // insert.
                        AddColumns();


                        // Insert(j + 1, 1) adds one row at that index, so row 0 keeps its place
                        // and the values below go into the freshly inserted row.
                        dataGridView1.Rows.Insert(j + 1, 1);
                        //Serial NO
                        dataGridView1[0, j + 1].Value = (j + 1);
                        ID = Convert.ToInt32(((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].ItemId__IT_ItemId.ToString());
                        oItem = Program.ObjItemDL.ReadItem(ID);
                        // The item record gives the group number, which is read back as a group
                        // record to get the group name for column 3.
                        GroupNo = Convert.ToInt32(((ABM6_Item.baseItem)oItem).GroupNo__IM_GrpNo.ToString());
                        oItemGrp = Program.ObjItemDL.ReadGrpItem(GroupNo);
                        // The customer column is set to the fixed text "1" for every challan row.
                        dataGridView1[1, j + 1].Value = "1";// DT_CustomerId
                        dataGridView1[2, j + 1].Value = GroupNo;
                        dataGridView1[3, j + 1].Value = ((ABM6_Item.baseItem)oItemGrp).Name__IM_ItemName;
                        dataGridView1[4, j + 1].Value = ((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, j + 1].Value = ((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, j + 1].Value = "I";

                        dataGridView1[6, j + 1].Value = ((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, j + 1].Value = ((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].Desc2__IT_Desc2;
                        // For Purchase
                        dataGridView1[32, j + 1].Value = Convert.ToDouble(((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, j + 1].Value = Convert.ToDouble(((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, j + 1].Value = Convert.ToDouble(((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, j + 1].Value = Convert.ToInt32(((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[31, j + 1].Value = "Mtrs.";
                        dataGridView1[34, j + 1].Value = ((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, j + 1].Value = ((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].SubTotal__IT_SubTotal.ToString();

                    }
                }

            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Loads invoice Id, read with type "I", into the header controls. Then Fillgv fills the
        /// grid, FillSetChargesAndTotal sets charges and totals, and InvoiceGridCalculate_GST
        /// recomputes GST. The order matters because the total read at the end comes from the
        /// recalculated grid, and an empty grid makes that final index -1 throw into the catch.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                txtid.Text = Convert.ToInt64(((ABM6_Invoice.BaseInvoice)ObjInvoice).Id__IM_Id).ToString();
                //Customer List
                alstcustomerNew.SelId = int.Parse(((ABM6_Invoice.BaseInvoice)ObjInvoice).CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ((ABM6_Invoice.BaseInvoice)ObjInvoice).CustName.ToString();
                //Date
                dtpDate.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Date__IM_Date;
                // A non-null, non-empty challan id list sets EditDirectFlag to "T".
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds != null && ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds.ToString() != "")
                {
                    EditDirectFlag = "T";
                }
                cmbtaxtype.SelectedValue = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ((ABM6_Invoice.BaseInvoice)ObjInvoice).SalesAccId__IM_SalesAccId;
                //Cash Credit 
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).CashCredit__IM_CashCredit == "Cash") { cmbCashCredit.Text = "Cash Sale"; } else { cmbCashCredit.Text = "Credit Sale"; }
                strChallanId = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds;
                txtPrefix.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).OrderNo__IM_OrderNo.ToString();

                txtBaleNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).NoOFBale__IM_NoOfBale.ToString();
                //Date 
                dtpChallanDate.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanDate__IM_ChallanDate;
                // int.Parse on the stored agent id throws if it isn't an integer, as it does for
                // the customer id above, ending the load in the catch with the remaining controls
                // unfilled.
                alstAgent.SelId = int.Parse(((ABM6_Invoice.BaseInvoice)ObjInvoice).AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ((ABM6_Invoice.BaseInvoice)ObjInvoice).AgentName.ToString();
                txtSuffix.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ((ABM6_Invoice.BaseInvoice)ObjInvoice).HasteId__IM_HasteId;
                alstHaste.SelText = ((ABM6_Invoice.BaseInvoice)ObjInvoice).HasteName;
                txtStrInvNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).StrInvNo__IM_StrInvNo.ToString();

                txtTransport.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Remarks2__IM_Remarks2;
                cmbRegisterd.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Remarks3__IM_Remarks3;
                txtpymtdays.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).AgentCommPer__IM_AgentCommPer.ToString();
                txtNetPer.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).CommPer__IM_CommPer.ToString();
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                // Loading marks the grid as changed; btnSave_Click sets the flag false after a
                // successful save.
                blnGridChanged = true;
                // The received-amount controls are shown only when a payment above zero is
                // recorded; otherwise their visibility is left as it was.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount.ToString();
                }
                //This code are use for direct calculation
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the form for a new invoice. The generic clear via AmiTheme runs first, then a
        /// fresh Invoice object is created, then the combos are refilled with fixed choices and
        /// their first entry selected: Credit Sale, Shop and Registered. Later assignments win, so
        /// the number of bales ends as "1".
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                //Customer List
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";

                alstHaste.Clear();


                txtChallanNo.Text = "";

                txtBaleNo.Text = "";

                txtBaleNo.Text = "";
                //Remarks
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";

                // The tax type combo is repopulated after the generic clear.
                Fill_CmbTaxType1();

                txtNoOfBales.Text = "";

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                txtNoOfBales.Text = "1";

                txtCity.Text = "";
                cmbGodwon.Items.Clear();
                cmbGodwon.Items.Add("Shop");
                cmbGodwon.Items.Add("Godown");


                cmbGodwon.Text = cmbGodwon.Items[0].ToString();

                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // Line-entry boxes are reset through Clear_GridTextBoxes, so the discount returns
                // to its default here as well.
                Clear_GridTextBoxes();
                // The suffix is read from the company INI, Common section, under the key "Suffix"
                // followed by Program.MyYear, so each year can carry its own suffix.
                txtSuffix.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");

            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks dates and the invoice number, builds ObjInvoice with Set_DataObject, and saves it
        /// as new or edit through ObjInvoiceDL.Save. After that it resets the grid, fetches the
        /// next number and may offer printing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start."  + 
                    "  SaveFlag : " + SaveFlag);
                long ItemId = 0;
                // This local Flag hides the form-level Flag used by AddItem, so the assignments
                // below never change add or edit mode; it ends up holding the print setting.
                string Flag = "T";
                string strDateMessage = "";
                // Each date picker is checked with Validate_Date_License only when it is visible
                // and enabled, and strDateMessage is cleared between checks so one picker's
                // message isn't reused for another.
                if (dtpDate.Visible && dtpDate.Enabled) { if (MyString.Validate_Date_License(dtpDate.Value, ref strDateMessage) == false) { MessageBox.Show(strDateMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); dtpDate.Focus(); return; } }
                strDateMessage = "";
                if (dtpOrderDate.Visible && dtpOrderDate.Enabled) { if (MyString.Validate_Date_License(dtpOrderDate.Value, ref strDateMessage) == false) { MessageBox.Show(strDateMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); dtpOrderDate.Focus(); return; } }
                strDateMessage = "";
                if (dtpLrDate.Visible && dtpLrDate.Enabled) { if (MyString.Validate_Date_License(dtpLrDate.Value, ref strDateMessage) == false) { MessageBox.Show(strDateMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); dtpLrDate.Focus(); return; } }
                List<ABM6_Invoice.Defination.Invoice> oInvList = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on an empty or non-numeric number box, and the catch reports it
                // before anything is saved.
                int InvNo = int.Parse(txtInvNo.Text.ToString());
                // The duplicate-number check uses prefix, suffix and number with GvId, and runs
                // before Set_DataObject, so a clash stops the save before the object is built.
                bool blnIsDuplicateSrno = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (blnIsDuplicateSrno)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                Set_DataObject();

                // The item count and the amounts below are checked on the object that
                // Set_DataObject just produced.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }
                // Saving is blocked when the received amount exceeds the bill amount; equal
                // amounts are allowed.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).BillAmt__IM_BillAmt < ((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... "
                        + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (this.SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // Save returns a long: 9 is handled as the bill number already existing, any
                    // other positive value as success, and zero or less as failure.
                    ItemId = Program.ObjInvoiceDL.Save(ObjInvoice);
                    if (ItemId == 9)
                    {
                        string strmsg = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;

                        strmsg = strmsg + " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(strmsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                // Yes raises the number by one and calls btnSave_Click again,
                                // repeating every check, and the return stops this outer call from
                                // handling the result twice. Each further clash offers another
                                // increment, for example 120 taken, then 121 taken, then 122.
                                txtInvNo.Text = (InvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                        }
                    }
                    if (ItemId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Clear_Controls runs on a successful new save, resetting header and entry
                        // controls before the grid reset below.
                        Clear_Controls();

                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }
                else if (this.SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // this.ItemId keeps the invoice's own id on the form, while the local ItemId
                    // declared above receives the Save result.
                    this.ItemId = Convert.ToInt64(((ABM6_Invoice.BaseInvoice)ObjInvoice).Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The edit targets the record whose IM_Id equals the loaded invoice's id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ((ABM6_Invoice.BaseInvoice)ObjInvoice).Id__IM_Id;
                    ItemId = Program.ObjInvoiceDL.Save(ObjInvoice);
                    if (ItemId == 9)
                    {
                        string strmsg = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strmsg);
                        txtInvNo.Focus();
                        return;
                    }
                    // An edit counts as a success only for results above 1, so a result of 1 goes
                    // to the not-updated message.
                    if (ItemId > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close doesn't end this method, so the code below still runs after the
                        // form is closed.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }

                // A save that returns no id neither closes the form nor offers to print.
                if (ItemId <= 0)
                {
                    return;
                }
                // DirectFlag "T" closes the form here, yet execution continues through the grid
                // reset and the print prompt.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                blnGridChanged = false;
                if (ItemId > 0)
                {
                    // Rows and columns are both cleared and AddColumns rebuilds the layout,
                    // leaving an empty grid for the next invoice.
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    this.AddColumns();
                }
                // Get_InvNo refreshes the invoice number for the next entry after the grid is
                // rebuilt.
                Get_InvNo();
                alstcustomerNew.Focus();
                long InvoiceId = ItemId;
                string strBillFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintFlag", "InvoiceD");
                // Printing follows the PrintFlag key of the SalesGInvoiceNew section. A missing
                // key yields "F", which skips the prompt, and any other value asks whether to
                // print. strBillFormat reads the same key with a different default.
                Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintFlag", "F");
                if (Flag != "F")
                {
                    DialogResult Result = MessageBox.Show("Do You want to Print Invoice ", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result == DialogResult.Yes)
                    {
                        // The id returned by Save is passed as text to Print_Invoice1.
                        Print_Invoice1(InvoiceId.ToString());
                    }
                    else
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                if (Flag == "F")
                {
                    alstcustomerNew.Focus();
                }

                // The End log entry is written only when the method reaches this point; every
                // early return skips it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

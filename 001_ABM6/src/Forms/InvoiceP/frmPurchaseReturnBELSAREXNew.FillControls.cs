/*
 * Moves data between the purchase return form's fields and its item grid. Fill_TransactionINvoice
 * turns delivery-note item lists into grid rows. Fill_ControlsWithData loads a saved purchase by
 * id into the header fields, then hands the grid and totals to other methods. Clear_Controls
 * resets the form to defaults read from the company INI file. Rows are read through fixed column
 * indexes: column 10 holds the row kind ("I" for items), column 0 the sequence number, and columns
 * 28, 29 and 34 the pieces, metres and rate the row editor reads back. Every method catches its
 * own exceptions, shows the message and writes it to the log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Item.DataLayer;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using LorraTor;
using ABM6_Challan.DataLayer;
using ABM6_Reports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Item;
using ObbeNix;
using ABM6_Item.Defination;
using System.Linq;
using System.Reflection;
using ClassLibrary1;
using ABM6_Challan.Defination;
using ABM6_Account.DataLayer;
using ABM6_Account.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnBELSAREXNew : Form
    {
        /// <summary>
        /// Builds one grid row for each item detail of every given delivery note, looking up each
        /// item's group through the item data layer. For two notes with 2 and 3 items, rows 1 to 5
        /// are inserted and numbered 1 to 5. Columns 11, 23, 24 and 31 are left unset, so the row
        /// editor later loads empty colour, bale and remarks text and falls back to MTRS for the
        /// unit. An empty list adds no rows after AddColumns.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int ItemId;
                int intCount = ObjlstChallanTran.Count;
                // rowno is incremented before each insert, so the first item lands at index 1 and
                // a row 0 must already exist; Rows.Insert throws for an index past the row count.
                int rowno = 0;
                // AddColumns clears the grid, so it runs once before the lines are added.
                AddColumns();
                for (int intRow = 0; intRow < intCount; intRow++)
                {
                    //Filling the Item Details in grid  
                    for (int i = 0; i < ObjlstChallanTran[intRow].ItemDetail.Count; i++)
                    {
                        rowno++;
                        // Row numbers run on across the delivery notes, so each note's items
                        // follow those of the notes before it.
                        dataGridView1.Rows.Insert(rowno + 0, 1);

                        dataGridView1[0, rowno].Value = rowno + 0;

                        // Ids go through ToString and Convert.ToInt32, so text that isn't a whole
                        // number throws, and the catch ends the fill with the rows inserted so far
                        // left in the grid.
                        ItemId = Convert.ToInt32(ObjlstChallanTran[intRow].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                        // The group number comes from the stored item record, not from the
                        // delivery note, and the group record then supplies the name written to
                        // column 3.
                        int itmGrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGroup = Program.ObjItemDL.ReadGrpItem(itmGrpId);
                        // Column 1 gets the note's supplier id here; the row editor skips any row
                        // whose column 1 contains 'T'.
                        dataGridView1[1, rowno].Value = int.Parse(ObjlstChallanTran[intRow].CustomerId__IM_CustId.ToString());
                        dataGridView1[2, rowno].Value = itmGrpId;
                        dataGridView1[3, rowno].Value = ObjItemGroup.Name__IM_ItemName;
                        dataGridView1[4, rowno].Value = ObjlstChallanTran[intRow].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, rowno].Value = ObjlstChallanTran[intRow].ItemDetail[i].ItemName.ToString();
                        // The "I" in column 10 marks an item row; Fill_SequenceNo and
                        // Fill_Controls_From_GridView act only on rows carrying it.
                        dataGridView1[10, rowno].Value = "I";

                        dataGridView1[6, rowno].Value = ObjlstChallanTran[intRow].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, rowno].Value = ObjlstChallanTran[intRow].ItemDetail[i].Desc2__IT_Desc2;
                        // Stock quantity, invoice quantity, pieces and metres are stored as
                        // doubles, while rate and subtotal in columns 34 and 35 are stored as
                        // text.
                        dataGridView1[32, rowno].Value = Convert.ToDouble(ObjlstChallanTran[intRow].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, rowno].Value = Convert.ToDouble(ObjlstChallanTran[intRow].ItemDetail[i].InvQty__IT_InvQty.ToString());

                        dataGridView1[28, rowno].Value = Convert.ToDouble(ObjlstChallanTran[intRow].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, rowno].Value = Convert.ToDouble(ObjlstChallanTran[intRow].ItemDetail[i].Mtrs__IT_Mtrs.ToString());

                        dataGridView1[34, rowno].Value = ObjlstChallanTran[intRow].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, rowno].Value = ObjlstChallanTran[intRow].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Loads the purchase with this id into the header fields, then calls Fillgv for the grid
        /// and FillSetChargesAndTotal for charges and totals, in that order. ObjInvoice and
        /// strChallanId are form fields, so the loaded record stays available after the call.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {

                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // Ids and names are read through ToString, and int.Parse throws for text that
                // isn't a whole number, which ends the load at that field.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                // Each combo is scanned in full and its text set for every item whose value equals
                // the stored id. With duplicate values the last match wins; with no match the text
                // stays as it was. The four loops below work the same way.
                for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    AmisysItem ActIt = new AmisysItem();
                    ActIt = (AmisysItem)cmbtaxtype.Items[i];
                    if (ActIt.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        cmbtaxtype.Text = ActIt.Text;
                    }
                }
                for (int i = 0; i < cmbInvType.Items.Count; i++)
                {
                    AmisysItem ActIt = new AmisysItem();
                    ActIt = (AmisysItem)cmbInvType.Items[i];
                    if (ActIt.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        cmbInvType.Text = ActIt.Text;
                    }
                }
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem ActIt = new AmisysItem();
                    ActIt = (AmisysItem)cmbsales.Items[i];
                    if (ActIt.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = ActIt.Text;
                    }
                }

                for (int i = 0; i < cmbTax1.Items.Count; i++)
                {
                    AmisysItem ActIt = new AmisysItem();
                    ActIt = (AmisysItem)cmbTax1.Items[i];
                    if (ActIt.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        cmbTax1.Text = ActIt.Text;
                    }
                }

                for (int i = 0; i < cmbTax2.Items.Count; i++)
                {
                    AmisysItem ActIt = new AmisysItem();
                    ActIt = (AmisysItem)cmbTax2.Items[i];
                    if (ActIt.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        cmbTax2.Text = ActIt.Text;
                    }
                }

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                // Only the exact value "Cash" selects Cash Purchase; any other value, including
                // null, shows Credit Purchase.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // A null challan id list also passes this test, so the supplier picker is locked
                // unless the stored value is exactly empty.
                if (strChallanId != "")
                {
                    alstCustomer.Enabled = false;
                }

                txtTransport.Text = ObjInvoice.TransportName.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                Fillgv(Id);
                FillSetChargesAndTotal();

                // Only the exact flag "View" makes the form read-only; any other value enables the
                // work area and the save button.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }
                // With no received amount, the label and box keep whatever visibility they already
                // had; nothing here hides them.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRecAmt.Visible = true;
                    txtRecAmt.Text = ObjInvoice.ReceivedAmount.ToString();

                }
                // Set last, so the total box ends with the stored bill amount whatever the earlier
                // steps put there.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets every field and reloads the tax type and item group lists. It then rebuilds the
        /// unit and cash/credit choices before applying the INI defaults.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // blnGridChanged is off only while the generic clear runs, and the delete handler
                // skips its recalculation while it is off. If the clear throws, the catch leaves
                // the flag off.
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                blnGridChanged = true;

                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";

                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";

                Fill_CmbTaxType();
                Fill_ComboItemGrp();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // The DefaultUnit key defaults to "M"; only "P" picks PCS, so a missing key or any
                // other value gives MTRS.
                string pcsmtrs = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultUnit", "M");
                if (pcsmtrs == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                // Credit Purchase is the starting choice after every clear.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // The default item is preselected with 1 piece and 1 metre only when
                // DefaultPurchaseItem is exactly "T"; the key itself defaults to "F".
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F"))
                {
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row back into the entry fields for editing. Only item rows whose
        /// column 1 has no 'T' are loaded. Empty colour, bale, remarks and unit cells load as
        /// empty text; a null cell in any other column read here throws, and the error is shown.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // CurrentRow is null when no cell is current, and dr.Index then throws into the
                // catch.
                dr = dataGridView1.CurrentRow;

                if ((dataGridView1[10, dr.Index].Value != null) && (dataGridView1[10, dr.Index].Value.ToString() != ""))
                {
                    // A null column 1 throws here. Rows from Fill_TransactionINvoice hold an
                    // integer id, whose text never contains 'T', so they always pass.
                    if (!dataGridView1[1, dr.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            // IntRow and Flag are form fields and keep their values after the
                            // method returns. If a later read throws, IntRow already points to
                            // this row while Flag keeps its earlier value.
                            IntRow = dr.Index;

                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                            string strGroup = dataGridView1[3, dr.Index].Value.ToString();
                            cmbGroup.Text = strGroup.ToString();
                            alstItem.SelGroup = strGroup.ToString();
                            alstItem.SelGroupId = GrpId;

                            int intItemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            string strItemName = dataGridView1[5, dr.Index].Value.ToString();

                            alstItem.SelText = strItemName.ToString();
                            alstItem.SelId = intItemId;

                            txtColour.Text = Convert.ToString(dataGridView1[11, dr.Index].Value);
                            txtTrnasBaleNo.Text = Convert.ToString(dataGridView1[23, dr.Index].Value);
                            txtItemRemarks.Text = Convert.ToString(dataGridView1[24, dr.Index].Value);
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            txtMeterQty.Text = dataGridView1[29, dr.Index].Value.ToString();
                            string strUnit = Convert.ToString(dataGridView1[31, dr.Index].Value);
                            // Only "P" selects PCS, so an empty unit cell shows MTRS, as on rows
                            // built from delivery notes.
                            if (strUnit == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }

                            txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                            LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();

                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm before a grid row is removed. Yes recalculates the totals once
        /// the row is gone, but only when blnGridChanged is set. No cancels the removal and keeps the row shown.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            // BeginInvoke posts the recalculation to run after this event returns,
                            // when the grid no longer holds the deleted row; a direct call would
                            // still see that row.
                            BeginInvoke((MethodInvoker)delegate { AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F"); });
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renumbers item rows by their grid index, so the numbers match positions after deletions.
        /// Rows of other kinds keep their numbers and leave gaps: items at rows 0 and 2 with
        /// another row at 1 get 0 and 2.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                //filling sequence no of Item Grid
                Int64 RowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < RowCount; i++)
                {
                    // A row whose column 10 is null throws here, and the catch leaves every later
                    // row unnumbered.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i + 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Moves input focus to the item picker.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc at its first four commas into five fields and writes them to row intRow.
        /// The first goes to column 31 and the second, parsed as a number, to column 5 as text. The
        /// fourth goes to column 2, and the third to column 34 with the fifth appended unless the
        /// fifth is "#". For "10,2.5,25,7,%", column 31 gets "10", column 5 "2.5", column 2 "7" and
        /// column 34 "25%"; with "#" last, column 34 gets just "25".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strVal = "";
                strVal = strPerc;
                string strperc = strVal.Substring(0, strVal.IndexOf(','));
                // Each step keeps the text after the comma just consumed, its length being the
                // remaining length minus the field and its comma; in the example, taking "10,"
                // leaves "2.5,25,7,%".
                strVal = strVal.Substring(strVal.IndexOf(',') + 1, strVal.Length - strperc.Length - 1);
                string strPercName = strVal.Substring(0, strVal.IndexOf(','));
                // Parsing follows the current culture; "2.50" is written back as "2.5", and
                // non-numeric text throws.
                double dblPercName = Convert.ToDouble(strPercName);
                strVal = strVal.Substring(strVal.IndexOf(',') + 1, strVal.Length - strPercName.Length - 1);
                string strPercValue = strVal.Substring(0, strVal.IndexOf(','));
                strVal = strVal.Substring(strVal.IndexOf(',') + 1, strVal.Length - strPercValue.Length - 1);
                string strPercGrpId = strVal.Substring(0, strVal.IndexOf(','));
                strVal = strVal.Substring(strVal.IndexOf(',') + 1, strVal.Length - strPercGrpId.Length - 1);
                string strPercSign = "";
                // The fifth field is all text after the fourth comma, so any further commas stay
                // in it.
                strPercSign = strVal;
                // Columns are written only after all parsing succeeds. With fewer than four
                // commas, IndexOf returns -1 and Substring throws, so the row is left unchanged.
                dataGridView1[31, intRow].Value = strperc;
                dataGridView1[5, intRow].Value = dblPercName.ToString();
                dataGridView1[34, intRow].Value = strPercValue;
                dataGridView1[2, intRow].Value = strPercGrpId;
                if (strPercSign == "#")
                {
                    dataGridView1[34, intRow].Value = strPercValue;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPercValue + strPercSign;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

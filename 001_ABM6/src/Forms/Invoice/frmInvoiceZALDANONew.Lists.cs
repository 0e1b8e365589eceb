/*
 * Loads and refreshes the invoice form's item grid and its chain of selection lists: the order,
 * gate-pass, tax-type, invoice-type, sales and tax combos. FillGridView reads the order and
 * gate-pass choices and fetches the matching transactions. It writes one grid row per transaction,
 * derives a balance column and runs the grid calculation once at the end. Each combo handler
 * refills the next list down the chain (tax type, invoice type, sales, tax 1, tax 2) and copies
 * the chosen tax accounts into fixed rows counted from the grid's end. Every method catches its
 * own exceptions, shows the message and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;
using ABM6_Account;
using ABM6_Invoice;
using ClassLibrary1;
using System.Reflection;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZALDANONew : Form
    {
        /// <summary>
        /// Picks one of several data reads from the order id, the gate-pass id, SaveFlag and the
        /// ids saved for the invoice being edited. The "Edit" reads, which also take InvoiceId, are
        /// used only when the current selection is the one the invoice was saved with. Any other
        /// selection uses the plain read, as for a new invoice. When both ids are zero it empties
        /// the grid, rebuilds the columns and returns without filling rows.
        /// </summary>
        public void FillGridView()
        {
            Int32 ItmId = 0;
            Int32 GrpNo = 0;
            Int64 OAId = 0;
            Int64 Gpid = 0;

            try
            {
                // blnGridChanged stays false while rows are written and becomes true only at the
                // very end. An early return or an exception therefore leaves it false.
                blnGridChanged = false;
                List<ABM6_Invoice.Defination.InvoiceTransaction> _Trans = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                // The order combo's selected item supplies the id. An entry whose value is 0 sends
                // control to the gate-pass-only branch or to the clearing branch below.
                OAId = Int64.Parse(((AmisysItem)cmbOANo.SelectedItem).Value.ToString());

                // Gpid stays 0 when the gate-pass combo shows empty text. The "----" entry added
                // by FillGPNO also yields 0, so both cases count as "no gate pass".
                if (cmbGpNo.Text != "")
                {


                    if (cmbGpNo.Text != "")
                    {
                        Gpid = Int64.Parse(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                    }


                }


                if (OAId != 0)
                {
                    // Columns are rebuilt before rows are inserted, because the writes below
                    // address cells by fixed column index.
                    AddColumns();


                    if (Gpid != 0)
                    {
                        if (SaveFlag == "New")
                        {
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OAId);
                            // A gate pass is selected on a new invoice, so the plain gate-pass
                            // read is used. SRFlag is refreshed from the order id in every branch
                            // that loads data.
                            _Trans = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(OAId, Gpid);
                           
                        }
                        else
                        {
                            // The edit read, which passes InvoiceId, is used only when the gate
                            // pass is the one saved with the invoice. Choosing a different gate
                            // pass while editing falls back to the plain read.
                            if (EDITGpId == Gpid)
                            {
                                SRFlag = 0;
                                SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OAId);
                                _Trans = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodexEdit(OAId, Gpid, InvoiceId);

                            }
                            else
                            {
                                SRFlag = 0;
                                SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OAId);
                                _Trans = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(OAId, Gpid);
                            }
                        }
                    }
                    else
                    {
                        if (SaveFlag == "New")
                        {
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OAId);
                            _Trans = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodex(OAId);

                        }
                        else
                        {
                            // The order edit read is used only when the edited invoice was saved
                            // against an order with no gate pass, and that same order is selected
                            // again.
                            if (EDITOrderId != 0 && EDITGpId == 0)
                            {

                                if (EDITOrderId == OAId)
                                {
                                    SRFlag = 0;
                                    SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OAId);

                                    _Trans = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodexEdit(OAId, InvoiceId);
                                }
                                else
                                {
                                    SRFlag = 0;
                                    SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OAId);
                                    _Trans = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodex(OAId);

                                }

                            }
                            else
                            {
                                SRFlag = 0;
                                SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OAId);
                                _Trans = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodex(OAId);
                            }
                        }
                    }
                }
                else if (OAId == 0 && Gpid != 0)
                {
                    AddColumns();
                    if (Flag == "New")
                    {
                        SRFlag = 0;
                        SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OAId);
                        _Trans = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(OAId, Gpid);
                    }
                    else
                    {

                        if (EDITGpId == Gpid)
                        { 
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OAId);
                            _Trans = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodexEdit(OAId, Gpid, InvoiceId);

                        }
                        else
                        {
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OAId);
                            _Trans = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(OAId, Gpid);
                        }
                    }
                }
                else
                {

                    // Neither an order nor a gate pass is selected. The grid is emptied and
                    // rebuilt with columns only, and the method returns before the row loop and
                    // the grid calculation.
                    Clear_GridText();
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                    return;
                }


                blnGridChanged = false;

                // Transaction rows go in starting at index 1, leaving row 0 above them. Each
                // insert lands at i + 1, so rows that follow, including the tax rows addressed
                // from the end, shift down and keep their offset from the end.
                for (int i = 0; i < _Trans.Count; i++)
                {

                    dataGridView1.Rows.Insert(i + 1, 1);

                    // Column 0 holds a 1-based serial: the first transaction shows 1, the second
                    // 2.
                    dataGridView1[0, i + 1].Value = (i + 1);

                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;

                    ItmId = System.Convert.ToInt32(_Trans[i].ItemId__IT_ItemId.ToString());
                    // Each transaction triggers its own item lookup, which supplies the group name
                    // for column 3. Column 2 and column 4 both receive the transaction's item id.
                    objItem = Program.ObjItemDL.ReadItem(ItmId);
                    GrpNo = System.Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[2, i + 1].Value = ItmId;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;

                    dataGridView1[4, i + 1].Value = _Trans[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = _Trans[i].ItemName;

                    dataGridView1[6, i + 1].Value = _Trans[i].SrNo__IT_SrNo;
                    dataGridView1[7, i + 1].Value = _Trans[i].Remark3__IT_Remark3;
                    // Column 10 and column 31 receive fixed marker strings ("I" and "P") on every
                    // row loaded here.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = _Trans[i].Remark1__IT_Remark1;
                    dataGridView1[17, i + 1].Value = _Trans[i].Pcs__IT_Pcs;
                    dataGridView1[18, i + 1].Value = _Trans[i].Mtrs__IT_Mtrs;
                    dataGridView1[19, i + 1].Value = _Trans[i].MRP__IT_MRP;
                    dataGridView1[20, i + 1].Value = _Trans[i].InvQty__IT_InvQty;


                    // Column 28 gets a balance. A gate pass that is not the one being edited gets
                    // a computed value; otherwise the stored PTR value is shown as it was saved.
                    if (Gpid != 0)
                    {
                        if (EDITGpId != Gpid)
                        {
                            double _GpqPcs = 0;
                            double _BalPcs = 0;
                            double _Balqty = 0;

                            // Empty or null cells count as 0, so a missing value never throws
                            // here. The balance is column 19 minus column 20: for example 10 and 4
                            // give 6, and an empty column 20 leaves 10.
                            if (dataGridView1[19, i + 1].Value != null && dataGridView1[19, i + 1].Value.ToString() != "")
                            {
                                _GpqPcs = System.Convert.ToDouble(dataGridView1[19, i + 1].Value.ToString());

                            }

                            if (dataGridView1[20, i + 1].Value != null && dataGridView1[20, i + 1].Value.ToString() != "")
                            {
                                _BalPcs = System.Convert.ToDouble(dataGridView1[20, i + 1].Value.ToString());

                            }

                            _Balqty = _GpqPcs - _BalPcs;

                            dataGridView1[28, i + 1].Value = _Balqty.ToString();

                        }
                        else
                        {

                            dataGridView1[28, i + 1].Value = _Trans[i].PTR__IT_PTR;
                        }
                    }
                    else
                    {
                        // With no gate pass, the balance uses columns 17 and 18 instead. It is
                        // computed only for a new invoice; when editing, the saved PTR value is
                        // reused.
                        double _OrdPcs = 0;
                        double _ShpPcs = 0;
                        double _Balqty = 0;

                        if (dataGridView1[17, i + 1].Value != null && dataGridView1[17, i + 1].Value.ToString() != "")
                        {
                            _OrdPcs = System.Convert.ToDouble(dataGridView1[17, i + 1].Value.ToString());

                        }

                        if (dataGridView1[18, i + 1].Value != null && dataGridView1[18, i + 1].Value.ToString() != "")
                        {
                            _ShpPcs = System.Convert.ToDouble(dataGridView1[18, i + 1].Value.ToString());

                        }

                        if (SaveFlag == "New")
                        {
                            // For order lines on a new invoice the balance is column 17 minus
                            // column 18, so it goes negative when column 18 is larger. Example: 8
                            // and 5 give 3, while 5 and 8 give -3.
                            _Balqty = _OrdPcs - _ShpPcs;

                            dataGridView1[28, i + 1].Value = _Balqty.ToString();
                        }
                        else
                        {

                            dataGridView1[28, i + 1].Value = _Trans[i].PTR__IT_PTR;
                        }

                    }


                    dataGridView1[29, i + 1].Value = _Trans[i].Extra2__IT_Extra2;

                    dataGridView1[30, i + 1].Value = _Trans[i].Flag__IT_Flag;

                    dataGridView1[31, i + 1].Value = "P";




                    dataGridView1[34, i + 1].Value = _Trans[i].Rate__IT_Rate;

                    // Column 36 is a checkbox driven by Extra1. Only the exact string "T" ticks
                    // it; null, empty or any other value leaves it unticked.
                    if (_Trans[i].Extra1__IT_Extra1 != null && _Trans[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (_Trans[i].Extra1__IT_Extra1 == "T")
                        {
                            dataGridView1[36, i + 1].Value = true;
                        }
                        else
                        {
                            dataGridView1[36, i + 1].Value = false;

                        }
                    }
                    else
                    {
                        dataGridView1[36, i + 1].Value = false;

                    }


                    // ChnManualClear overrides the Extra1 result when it contains a capital "T"
                    // anywhere. It ticks column 36, copies the string into column 15, locks the
                    // cell read-only and colours it dark red, so the user cannot untick it.
                    if (_Trans[i].ChnManualClear != null && _Trans[i].ChnManualClear.ToString() != "")
                    {
                        if (_Trans[i].ChnManualClear.Contains("T"))
                        {
                            dataGridView1[36, i + 1].Value = true;
                            dataGridView1[15, i + 1].Value = _Trans[i].ChnManualClear;
                            dataGridView1[36, i + 1].ReadOnly = true;
                            dataGridView1[36, i + 1].Style.BackColor = Color.DarkRed;
                        }
                    }
                }

                // The totals calculation runs once, after all rows are written, rather than once
                // per row while the grid is being filled.
                Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                // Every catch block in this file builds the same "Err ~ form ~ method() : message
                // Source : source" text, shows it to the user and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the gate-pass combo for the selected customer and order. It always puts a
        /// "----" entry with value 0 first, which FillGridView reads as "no gate pass".
        /// </summary>
        public void FillGPNO()
        {
            Int64 CustId;
            Int64 _OAId;

            try
            {

                CustId = alstCustomer.SelId;


                _OAId = ((AmisysItem)cmbOANo.SelectedItem).Value;

                List<ABM6_Invoice.Defination.Invoice> _lstOA = new List<ABM6_Invoice.Defination.Invoice>();

                cmbGpNo.Items.Clear();



                #region For GPNO
                if (SaveFlag == "New")
                {
                    // A new invoice has no challan of its own, so Challanid is reset to 0 before
                    // the lookup. When editing, the stored Challanid and EDITOrderId are passed
                    // through.
                    Challanid = 0;
                }
                _lstOA = Program.ObjInvoiceDL.ReadGPforLornelio(_OAId, alstCustomer.SelId, Challanid, EDITOrderId);


                cmbGpNo.Items.Add(new AmisysItem("----", 0));
                for (int i = 0; i < _lstOA.Count; i++)
                {
                    if (_lstOA[i].Suffix__IM_Suffix != null && _lstOA[i].Suffix__IM_Suffix.ToString() != "")
                    {
                        // Entry text is Prefix-Number-Suffix followed by the customer reference in
                        // parentheses. For example, prefix "A", number 12, suffix "B" and
                        // reference "R1" give "A-12-B  (R1)". The order date goes in as a short
                        // date string, which the selection handler later uses for the gate-pass
                        // date.
                        cmbGpNo.Items.Add(new AmisysItem(_lstOA[i].Prefix__IM_Prefix + "-"
                                            + _lstOA[i].InvoiceNumber__IM_InvoiceNo.ToString() + "-"
                                            + _lstOA[i].Suffix__IM_Suffix
                                            + "  (" + _lstOA[i].CustRefNo__IM_CustRefNo.ToString()
                                            + ")", _lstOA[i].Id__IM_Id, _lstOA[i].CustRefNo__IM_CustRefNo, 0, _lstOA[i].OrderDate__IM_OrderDate.ToShortDateString(), 0));
                    }
                    else
                    {
                        // With no suffix, the middle dash and the suffix are left out: "A-12
                        // (R1)".
                        cmbGpNo.Items.Add(new AmisysItem(_lstOA[i].Prefix__IM_Prefix + "-"
                                           + _lstOA[i].InvoiceNumber__IM_InvoiceNo.ToString() 
                                           + "  (" + _lstOA[i].CustRefNo__IM_CustRefNo.ToString()
                                           + ")", _lstOA[i].Id__IM_Id, _lstOA[i].CustRefNo__IM_CustRefNo, 0, _lstOA[i].OrderDate__IM_OrderDate.ToShortDateString(), 0));
                    }

                }

                // The "----" entry is always added first, so this test always passes and the combo
                // starts on "----".
                if (cmbGpNo.Items.Count > 0)
                {
                    cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                }

                #endregion

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Of the two labels, lblgp is shown exactly when the gate-pass combo shows something other
        /// than "----"; otherwise lblorder is shown. The order combo's text does not change the
        /// outcome in any branch.
        /// </summary>
        public void HideLabel()
        {
            try
            {
                if (cmbOANo.Text == "----" && cmbGpNo.Text == "----")
                {
                    lblorder.Visible = true;
                    lblgp.Visible = false;
                }
                else if (cmbOANo.Text != "----" && cmbGpNo.Text == "----")
                {
                    lblorder.Visible = true;
                    lblgp.Visible = false;
                }
                else if (cmbOANo.Text == "----" && cmbGpNo.Text != "----")
                {
                    lblorder.Visible = false;
                    lblgp.Visible = true;
                }
                else if (cmbOANo.Text != "----" && cmbGpNo.Text != "----")
                {
                    lblorder.Visible = false;
                    lblgp.Visible = true;
                }
                else
                {
                    lblorder.Visible = true;
                    lblgp.Visible = false;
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
        /// Does anything only when DirectFlag is "F". It sets the gate-pass date, refills the grid
        /// when EditFlag is "T", rewrites the three tax rows and then updates the labels.
        /// </summary>
        private void cmbGpNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (DirectFlag == "F")
                {
                    Clear_GridText();
                    if (cmbGpNo.Text != "----")
                    {
                        // Text3 holds the short date string that FillGPNO stored with the entry.
                        // For "----", the date falls back to today.
                        dtpGPDate.Text = ((AmisysItem)cmbGpNo.SelectedItem).Text3;
                        lblgp.Visible = true;
                        lblorder.Visible = false;

                    }
                    else
                    {
                        dtpGPDate.Text = DateTime.Today.ToShortDateString();
                    }

                    Int64 BallagePartyId = Int64.Parse(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());


                    if (EditFlag == "T")
                    {
                        FillGridView();
                    }

                    // The tax rows sit at fixed offsets from the end of the grid: Tax1 at
                    // Count-14, Tax2 at Count-13 and Tax3 at Count-12. With 20 rows, that is rows
                    // 6, 7 and 8. Column 3 gets the account name and column 34 gets Value2. A
                    // combo left on the "---" placeholder leaves its row unchanged.
                    if (cmbTax1.Text != "---")
                    {
                        dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                        dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                    }


                    if (cmbTax2.Text != "---")
                    {
                        dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                        dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                    }

                    if (cmbTax3.Text != "---")
                    {
                        dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ((AmisysItem)cmbTax3.SelectedItem).Text.ToString();
                        dataGridView1[34, dataGridView1.Rows.Count - 12].Value = ((AmisysItem)cmbTax3.SelectedItem).Value2.ToString();
                    }


                    // The labels are updated last, after the grid refill, so the final visibility
                    // follows the combo text through HideLabel.
                    HideLabel();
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
        /// Lists every tax type and preselects the one whose id matches Get_TaxType. If no id
        /// matches, index 0 is used. If several match, the last match wins because j is overwritten
        /// on each hit.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                Int64 _TaxTypeId = Program.oGlobal.SalesAcc;
                Int32 TaxType = 0;
                Int32 j = 0;

                TaxType = Program.ObjAccountDL.Get_TaxType();



                ABM6_Account.Defination.TaxType taxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> _List = new List<ABM6_Account.Defination.TaxType>();
                _List = taxType.ReadAllTaxType();
                if (_List.Count > 0)
                {
                    for (int i = 0; i < _List.Count; i++)
                    {

                        if (TaxType == _List[i].Id__Z_Id)
                        {
                            j = i;
                        }


                        cmbtaxtype.Items.Add(new AmisysItem(_List[i].TaxType__z_taxtype.ToString(), _List[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        // Setting Text to an item's text selects that item, and a change of index
                        // raises cmbtaxtype_SelectedIndexChanged, which starts the downstream
                        // chain.
                        cmbtaxtype.Text = cmbtaxtype.Items[j].ToString();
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
        /// Lists the invoice types for the tax type currently selected and selects the first one.
        /// If no tax type is selected, the cast throws and the error is shown and logged.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int _TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                ABM6_Account.Defination.InvoiceType invType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);

                List<ABM6_Account.Defination.InvoiceType> _ListInvType = new List<ABM6_Account.Defination.InvoiceType>();

                cmbInvType.Items.Clear();



                _ListInvType = invType.Read(_TaxTypeId);

                if (_ListInvType.Count > 0)
                {
                    for (int i = 0; i < _ListInvType.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(_ListInvType[i].InvType__Z_InvType.ToString(), _ListInvType[i].Id__Z_Id));

                    }

                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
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
        /// Refills invoice types first, and that selection can in turn cascade through sales and
        /// tax 1 into tax 2. After that it sets SRFlag to 1. Only "Service Tax" fills the three tax
        /// combos here; every other type resets just Tax3 to the "---" placeholder.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                Fill_CmbInvType();
                SRFlag = 1;
                if (cmbtaxtype.Text == "Service Tax")
                {
                    List<ABM6_Account.Account> _List = new List<ABM6_Account.Account>();

                    // The fixed arguments 5, 0 and "-" select the service-tax account list. From
                    // that list, each combo keeps only the account whose id equals the matching
                    // ServiceTax1, ServiceTax2 or ServiceTax3 global.
                    _List = Program.ObjAccountDL.ReadTax1Acc(5, 0, "-");
                    cmbTax1.Items.Clear();

                    cmbTax2.Items.Clear();

                    cmbTax3.Items.Clear();

                    for (int i = 0; i < _List.Count; i++)
                    {
                        if (Program.oGlobal.ServiceTax1 == _List[i].Id__AM_AccId)
                        {
                            cmbTax1.Items.Add(new AmisysItem(_List[i].Name__AM_AccName.ToString(), _List[i].Id__AM_AccId, "", _List[i].AccDetails.TaxPer__AD_TaxPer));

                            // The combo was cleared before the loop, so Items[0] is the account
                            // just added, and that entry becomes selected.
                            cmbTax1.Text = cmbTax1.Items[0].ToString();
                        }

                        if (Program.oGlobal.ServiceTax2 == _List[i].Id__AM_AccId)
                        {
                            cmbTax2.Items.Add(new AmisysItem(_List[i].Name__AM_AccName.ToString(), _List[i].Id__AM_AccId, "", _List[i].AccDetails.TaxPer__AD_TaxPer));

                            cmbTax2.Text = cmbTax2.Items[0].ToString();
                        }

                        if (Program.oGlobal.ServiceTax3 == _List[i].Id__AM_AccId)
                        {
                            cmbTax3.Items.Add(new AmisysItem(_List[i].Name__AM_AccName.ToString(), _List[i].Id__AM_AccId, "", _List[i].AccDetails.TaxPer__AD_TaxPer));

                            cmbTax3.Text = cmbTax3.Items[0].ToString();
                        }


                    }

                    // The checks run in order and stop at the first empty combo, so only one
                    // warning appears per change. For example, if Tax1 and Tax3 are both missing,
                    // only the Tax1 warning shows.
                    if (cmbTax1.Items.Count == 0)
                    {
                        MessageBox.Show("Set Variable - Service Tax1 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (cmbTax2.Items.Count == 0)
                    {
                        MessageBox.Show("Set Variable - Service Tax2 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (cmbTax3.Items.Count == 0)
                    {
                        MessageBox.Show("Set Variable - Service Tax3 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    // For tax types other than "Service Tax", Tax1 and Tax2 are refilled later by
                    // the sales and Tax1 handlers. Only Tax3 is reset here, to a single "---"
                    // entry with value 0.
                    cmbTax3.Items.Clear();
                    cmbTax3.Items.Add(new AmisysItem("---", 0));
                    cmbTax3.Text = cmbTax3.Items[0].ToString();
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
        /// Passes the selected tax type id and invoice type id to fill_comboSales. Both are parsed
        /// as int, and the first is widened to Int64.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Int32 _TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                Int32 _InvTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(_TaxTypeId, _InvTypeId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists sales accounts from the global sales group filtered by the two ids, and preselects
        /// the global SalesAcc account if it is present, otherwise index 0. Each entry carries
        /// extra values that cmbSales_SelectedIndexChanged reads back as Text2, Value2 and Value3.
        /// </summary>
        public void fill_comboSales(Int64 SalesId1, Int32 SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();

                Int64 _SelSalesId = Program.oGlobal.SalesAcc;

                Int32 _Post = 0;

                List<ABM6_Account.Account> _List = new List<ABM6_Account.Account>();

                _List = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);

                if (_List.Count > 0)
                {
                    for (int i = 0; i < _List.Count; i++)
                    {
                        if (_SelSalesId == _List[i].Id__AM_AccId)
                        {
                            _Post = i;
                        }

                        cmbSales.Items.Add(new AmisysItem(_List[i].Name__AM_AccName.ToString(), _List[i].Id__AM_AccId, _List[i].AccDetails.ContactPerson1__AD_CtPerson1, _List[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", _List[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if (cmbSales.Items.Count > 0)
                    {
                        cmbSales.Text = cmbSales.Items[_Post].ToString();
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
        /// Fills Tax1 and preselects the account whose id matches the SalesAccId key in the company
        /// INI file, falling back to index 0. An empty or non-numeric INI value makes
        /// Convert.ToInt64 throw, which is caught and shown and leaves the combo empty.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, Double Per, String VatType)
        {
            try
            {

                cmbTax1.Items.Clear();
                String _TempSAC = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                    "SalesInvoiceNewZALDANO",
                    "SalesAccId",
                    "");

                Int64 _SalesId = Convert.ToInt64(_TempSAC.ToString());

                Int32 Post = 0;
                List<ABM6_Account.Account> _List = new List<ABM6_Account.Account>();

                _List = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);

                // "TaxFree" ignores the fetched list and offers only the "---" placeholder. Post
                // stays 0, so that placeholder is selected.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                }
                else
                {
                    if (_List.Count > 0)
                    {
                        for (int i = 0; i < _List.Count; i++)
                        {
                            if (_SalesId == _List[i].Id__AM_AccId)
                            {
                                Post = i;
                            }
                            cmbTax1.Items.Add(new AmisysItem(_List[i].Name__AM_AccName.ToString(), _List[i].Id__AM_AccId, "0", _List[i].AccDetails.TaxPer__AD_TaxPer));
                        }


                    }
                }

                if (cmbTax1.Items.Count > 0)
                {
                    cmbTax1.Text = cmbTax1.Items[Post].ToString();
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
        /// Fills Tax2 with the same INI-based preselection as Fill_CmbTax1. Only the "VAT" tax type
        /// lists real accounts; every other type gets the single "---" placeholder. The account
        /// list is fetched before the type check, in both cases.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, String VatType)
        {
            try
            {

                cmbTax2.Items.Clear();
                String _TempSAC = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                    "SalesInvoiceNewZALDANO",
                                    "SalesAccId",
                                    "");

                Int64 _SalesId = Convert.ToInt64(_TempSAC.ToString());

                Int32 Post = 0;

                List<ABM6_Account.Account> _List = new List<ABM6_Account.Account>();

                _List = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);

                if (cmbtaxtype.Text == "VAT")
                {


                    if (_List.Count > 0)
                    {
                        for (int i = 0; i < _List.Count; i++)
                        {
                            if (_SalesId == _List[i].Id__AM_AccId)
                            {
                                Post = i;
                            }

                            cmbTax2.Items.Add(new AmisysItem(_List[i].Name__AM_AccName.ToString(), _List[i].Id__AM_AccId, "", _List[i].AccDetails.TaxPer__AD_TaxPer));
                        }


                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                }

                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[Post].ToString();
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
        /// On a new invoice the number comes from Get_InvNo. When editing, switching to a sales
        /// account whose Text2 differs from the saved InvType fetches the next number for that type
        /// and clears the suffix. Switching back to the saved type restores the saved prefix,
        /// number and suffix.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    Get_InvNo();
                }
                else
                {
                    string InvoiceType = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
                    if (InvoiceType != this.InvType)
                    {

                        txtSuffix.Text = "";
                        // GetInvNoTypeWise gives the raw number. It is then parsed back to int and
                        // formatted by GetInvoiceNumber for the display box, so a non-numeric
                        // result throws and is caught below.
                        txtInvNo.Text = System.Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(InvoiceType));
                        int _InvNo = System.Convert.ToInt32(txtInvNo.Text.ToString());
                        txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(_InvNo);
                        txtPrefix.Text = InvoiceType;
                    }
                    else
                    {
                        txtPrefix.Text = this.InvType;
                        txtInvNo.Text = this.InvNo.ToString();
                        txtSuffix.Text = this.InvSuffix;
                    }
                }



                // Outside "Service Tax", Tax1 is refilled from the sales entry's tax type id
                // (Value2) and tax percent (Value3). VatType is "O" for "VAT" and "-" for every
                // other type.
                if (cmbtaxtype.Text != "Service Tax")
                {
                    Int32 vTaxTypeId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                    Double vTaxPer = ((AmisysItem)cmbSales.SelectedItem).Value3;
                    String VatType;

                    if (cmbtaxtype.Text == "VAT")
                    {
                        VatType = "O";
                    }
                    else
                    {
                        VatType = "-";
                    }


                    Fill_CmbTax1(vTaxTypeId, vTaxPer, VatType);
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
        /// Refills Tax2 from the chosen Tax1 account's id, with VAT type "O", unless the tax type
        /// is "Service Tax". It then writes the Tax1 name and Value2 into the row at Count-14, the
        /// same row that cmbGpNo_SelectedIndexChanged writes.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The id is parsed as int and then widened to Int64, so an id beyond the int range
                // would throw here rather than reach Fill_CmbTax2.
                Int64 TaxTypeId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string CalVat = "O";

                if (cmbtaxtype.Text != "Service Tax")
                {
                    Fill_CmbTax2(TaxTypeId, CalVat);
                }

                if (cmbTax1.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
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

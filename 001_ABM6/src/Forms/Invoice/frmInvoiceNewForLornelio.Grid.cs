/*
 * Loads the invoice form's item grid and drives the cascade of tax, sales and gate-pass combo
 * boxes. FillGridView reads order or gate-pass transactions through Program.ObjInvoiceDL and
 * writes one grid row per transaction, starting at row 1. It picks a new-mode or edit-mode read
 * from SaveFlag (or Flag), EDITOrderId and EDITGpId, then runs AmiGridView.InvoiceGridCalculate.
 * Each selection handler refills the next combo: tax type refills invoice types, invoice type
 * refills sales accounts, a sales account refills Tax1 and the invoice number, and Tax1 refills
 * Tax2. Tax names and rates are written into rows counted back from the bottom of the grid. Every
 * method wraps its body in a catch that shows the error and logs it, so no exception reaches the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;
using LorraTor;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Item;
using ObbeNix;
using IxveRix;
using ABM6_Account;
using Microsoft.Office.Interop.Excel;
using IxveRix.Defination;
using ExpandableGridView;
using ABM6_Reports;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewForLornelio : Form
    {
        /// <summary>
        /// Rebuilds the grid from the order in cmbOANo and the gate pass in cmbGpNo.
        /// cmbOANo.SelectedItem must be an AmisysItem; a null selection throws, and the catch below
        /// reports it with the grid left part-built. There are four cases: an order with a gate
        /// pass uses gate-pass reads, an order alone uses order reads, a gate pass alone uses
        /// gate-pass reads with order id 0, and neither gives an empty grid.
        /// </summary>
        public void FillGridView()
        {
            int intCatNo = 0;
            // Filled from the item master for each row; only the item's group name reaches the
            // grid.
            int intGroupNo = 0;
            long lngOrderId = 0;
            // Stays 0 when cmbGpNo shows no text, which sends an order that has one into the
            // order-only reads.
            long lngGPId = 0;
            try
            {
                // Held false while rows are written and set to true only after the final
                // recalculation, so any exception or the empty-selection return leaves it false.
                blnGridChanged = false;
                List<InvoiceTransaction> lstTransaction = new List<InvoiceTransaction>();

                ABM6_Item.Item objItem = new ABM6_Item.Item();
                // The item's Value is converted through a string, so any numeric value parses; 0
                // is what the "----" placeholder entries carry.
                lngOrderId = long.Parse(((AmisysItem)cmbOANo.SelectedItem).Value.ToString());
                if (cmbGpNo.Text != "")
                {
                    lngGPId = long.Parse(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                }
                if (lngOrderId != 0)
                {
                    // Columns are set up before any transaction is read or any row inserted.
                    AddColumns();
                    if (lngGPId != 0)
                    {
                        // In new mode the plain gate-pass read is used. In edit mode the Edit
                        // variant, which also takes InvoiceId, is used only when the chosen gate
                        // pass is the one the invoice was saved with (EDITGpId).
                        if (SaveFlag == "New")
                        {
                            // Resetting SRFlag first means a failing call leaves it at 0 rather
                            // than at a value from an earlier order.
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                            lstTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(lngOrderId, lngGPId);
                        }
                        else
                        {
                            if (EDITGpId == lngGPId)
                            {
                                SRFlag = 0;
                                SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                                lstTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodexEdit(lngOrderId, lngGPId, InvoiceId);
                            }
                            else
                            {
                                SRFlag = 0;
                                SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                                lstTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(lngOrderId, lngGPId);
                            }
                        }
                    }
                    else
                    {
                        if (SaveFlag == "New")
                        {
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                            lstTransaction = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodex(lngOrderId);
                        }
                        else
                        {
                            // The order Edit read is used only when the invoice was saved against
                            // an order with no gate pass and that same order is selected again.
                            // Every other edit-mode combination falls back to the plain order
                            // read.
                            if ((EDITOrderId != 0) && (EDITGpId == 0))
                            {
                                if (EDITOrderId == lngOrderId)
                                {
                                    SRFlag = 0;
                                    SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                                    lstTransaction = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodexEdit(lngOrderId, InvoiceId);
                                }
                                else
                                {
                                    SRFlag = 0;
                                    SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                                    lstTransaction = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodex(lngOrderId);
                                }
                            }
                            else
                            {
                                SRFlag = 0;
                                SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                                lstTransaction = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodex(lngOrderId);
                            }
                        }
                    }
                }
                else if ((lngOrderId == 0) && (lngGPId != 0))
                {
                    AddColumns();
                    // This branch decides new mode by Flag, where the order branch above uses
                    // SaveFlag.
                    if (Flag == "New")
                    {
                        SRFlag = 0;
                        SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                        lstTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(lngOrderId, lngGPId);
                    }
                    else
                    {
                        if (EDITGpId == lngGPId)
                        {
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                            lstTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodexEdit(lngOrderId, lngGPId, InvoiceId);
                        }
                        else
                        {
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(lngOrderId);
                            lstTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(lngOrderId, lngGPId);
                        }
                    }

                }
                else
                {
                    // With neither an order nor a gate pass, the grid is emptied of rows and
                    // columns and its columns are rebuilt. The method returns before the
                    // recalculation, so no totals are computed and blnGridChanged stays false.
                    Clear_GridText();
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                    return;
                }

                blnGridChanged = false;
                for (int i = 0; i < lstTransaction.Count; i++)
                {
                    // Inserts one row at index i + 1, so transactions fill rows 1 to Count above
                    // any rows already present; for 3 transactions these are rows 1, 2 and 3. The
                    // first insert needs the grid to hold at least one row already, or Insert
                    // throws.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // Column 0 holds a 1-based serial number and column 1 the selected customer's
                    // id, repeated on every row.
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = this.alstCustomer.SelId;

                    // The item id is converted to an int, and one ReadItem call is made per
                    // transaction. The same id is written to both column 2 and column 4.
                    intCatNo = Convert.ToInt32(lstTransaction[i].ItemId__IT_ItemId.ToString());
                    objItem = Program.ObjItemDL.ReadItem(intCatNo);
                    intGroupNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[2, i + 1].Value = intCatNo;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstTransaction[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = lstTransaction[i].ItemName;
                    dataGridView1[6, i + 1].Value = lstTransaction[i].SrNo__IT_SrNo;
                    // Column 10 gets the fixed marker "I" on every loaded row, as column 31 gets
                    // "P" further down.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = lstTransaction[i].Remark1__IT_Remark1;
                    dataGridView1[17, i + 1].Value = lstTransaction[i].Pcs__IT_Pcs;
                    dataGridView1[18, i + 1].Value = lstTransaction[i].Mtrs__IT_Mtrs;
                    dataGridView1[19, i + 1].Value = lstTransaction[i].MRP__IT_MRP;
                    dataGridView1[20, i + 1].Value = lstTransaction[i].InvQty__IT_InvQty;
                    // Column 28 depends on the source. For a gate pass other than the one saved
                    // with the invoice, it is column 19 minus column 20; for the saved gate pass,
                    // the stored PTR value is shown.
                    if (lngGPId != 0)
                    {
                        if (EDITGpId != lngGPId)
                        {
                            double dblOrdMRP = 0;
                            double dblinvmtrs = 0;
                            double dblbal = 0;
                            if (dataGridView1[19, i + 1].Value != null && dataGridView1[19, i + 1].Value.ToString() != "")
                            {
                                dblOrdMRP = Convert.ToDouble(dataGridView1[19, i + 1].Value.ToString());
                            }
                            if (dataGridView1[20, i + 1].Value != null && dataGridView1[20, i + 1].Value.ToString() != "")
                            {
                                dblinvmtrs = Convert.ToDouble(dataGridView1[20, i + 1].Value.ToString());
                            }
                            // For example, 100 in column 19 and 40 in column 20 give 60, stored as
                            // the string "60"; a larger column 20 gives a negative balance.
                            dblbal = dblOrdMRP - dblinvmtrs;
                            dataGridView1[28, i + 1].Value = dblbal.ToString();
                        }
                        else
                        {
                            dataGridView1[28, i + 1].Value = lstTransaction[i].PTR__IT_PTR;
                        }
                    }
                    else
                    {
                        // For order-based rows, column 28 comes from columns 17 and 18 in new mode
                        // and from the stored PTR value in edit mode.
                        double dblordpcs = 0;
                        double dblinvpcs = 0;
                        double dblqty = 0;
                        if (dataGridView1[17, i + 1].Value != null && dataGridView1[17, i + 1].Value.ToString() != "")
                        {
                            dblordpcs = Convert.ToDouble(dataGridView1[17, i + 1].Value.ToString());
                        }
                        if (dataGridView1[18, i + 1].Value != null && dataGridView1[18, i + 1].Value.ToString() != "")
                        {
                            dblinvpcs = Convert.ToDouble(dataGridView1[18, i + 1].Value.ToString());
                        }
                        if (SaveFlag == "New")
                        {
                            // Both branches give the absolute difference: 10 and 4 give 6, 4 and
                            // 10 also give 6, and equal values give 0.
                            if (dblordpcs > dblinvpcs)
                            {
                                dblqty = dblordpcs - dblinvpcs;
                            }
                            else
                            {
                                dblqty = dblinvpcs - dblordpcs;
                            }
                            dataGridView1[28, i + 1].Value = dblqty.ToString();
                        }
                        else
                        {
                            dataGridView1[28, i + 1].Value = lstTransaction[i].PTR__IT_PTR;
                        }

                    }
                    dataGridView1[29, i + 1].Value = lstTransaction[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = lstTransaction[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[34, i + 1].Value = lstTransaction[i].Rate__IT_Rate;
                    // The column 36 check box is true only when Extra1 is exactly "T"; null, empty
                    // or any other value leaves it false.
                    if (lstTransaction[i].Extra1__IT_Extra1 != null && lstTransaction[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (lstTransaction[i].Extra1__IT_Extra1 == "T")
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

                    // A ChnManualClear value containing an uppercase "T" anywhere overrides column
                    // 36 to true and copies the value into column 15. It then locks the check box
                    // and colours it dark red, so that row cannot be unticked in the grid.
                    if (lstTransaction[i].ChnManualClear != null && lstTransaction[i].ChnManualClear.ToString() != "")
                    {
                        if (lstTransaction[i].ChnManualClear.Contains("T"))
                        {
                            dataGridView1[36, i + 1].Value = true;
                            dataGridView1[15, i + 1].Value = lstTransaction[i].ChnManualClear;
                            dataGridView1[36, i + 1].ReadOnly = true;
                            dataGridView1[36, i + 1].Style.BackColor = Color.DarkRed;
                        }
                    }
                }
                // Totals are recalculated once, after all rows exist, passing "F"; only then is
                // the grid marked as changed.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception e1)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown to the user first and then written to the exception
                // log; the other methods use the same pattern.
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name
                                    + "()  :   " + e1.Message + " Source : " + e1.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Fill GPNo
        public void FillGPNO()
        {
            // Refills cmbGpNo with the gate passes returned for the selected order and customer,
            // behind a "----" placeholder. A null cmbOANo selection throws here and is reported by
            // the catch, leaving cmbGpNo unchanged.
            try
            {
                long lngCataguId = alstCustomer.SelId;
                long lngOrderID = ((AmisysItem)cmbOANo.SelectedItem).Value;
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                cmbGpNo.Items.Clear();
                // In new mode Challanid is forced to 0 before the read, so only edit mode passes a
                // saved challan id to ReadGPforLornelio.
                if (SaveFlag == "New")
                {
                    Challanid = 0;
                }
                lstInvoice = Program.ObjInvoiceDL.ReadGPforLornelio(lngOrderID, alstCustomer.SelId, Challanid, EDITOrderId);
                // The placeholder has value 0, which makes FillGridView treat the gate pass as
                // absent. Its "----" text is what HideLabel and cmbGpNo_SelectedIndexChanged test
                // for.
                cmbGpNo.Items.Add(new AmisysItem("----", 0));
                for (int i = 0; i < lstInvoice.Count; i++)
                {
                    // The label is Prefix-Number-Suffix followed by the customer reference in
                    // brackets; for prefix "GP", number 12, suffix "A" and reference "R5" it reads
                    // "GP-12-A  (R5)". Without a suffix it is "GP-12  (R5)". Each item also
                    // carries the id, the reference and the order date as a short date string.
                    if (lstInvoice[i].Suffix__IM_Suffix != null && lstInvoice[i].Suffix__IM_Suffix.ToString() != "")
                    {
                        cmbGpNo.Items.Add(new AmisysItem(lstInvoice[i].Prefix__IM_Prefix + "-" + lstInvoice[i].InvoiceNumber__IM_InvoiceNo + "-" + lstInvoice[i].Suffix__IM_Suffix + "  (" + lstInvoice[i].CustRefNo__IM_CustRefNo + ")", lstInvoice[i].Id__IM_Id, lstInvoice[i].CustRefNo__IM_CustRefNo, 0, lstInvoice[i].OrderDate__IM_OrderDate.ToShortDateString(), 0));
                    }
                    else
                    {
                        cmbGpNo.Items.Add(new AmisysItem(lstInvoice[i].Prefix__IM_Prefix + "-" + lstInvoice[i].InvoiceNumber__IM_InvoiceNo + "  (" + lstInvoice[i].CustRefNo__IM_CustRefNo + ")", lstInvoice[i].Id__IM_Id, lstInvoice[i].CustRefNo__IM_CustRefNo, 0, lstInvoice[i].OrderDate__IM_OrderDate.ToShortDateString(), 0));
                    }
                }
                // This always holds because the placeholder was added first, so the combo ends
                // showing "----".
                if (cmbGpNo.Items.Count > 0)
                {
                    cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                }

            }
            catch (Exception e1)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e1.Message
                                + " Source : " + e1.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //OANO,GPNO  Lable SHOW or HIDE
        public void HideLabel()
        {
            // The four tests cover every combination, so the result depends only on cmbGpNo. A
            // chosen gate pass shows lblgp and hides lblorder; the "----" placeholder does the
            // reverse.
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
            catch (Exception e1)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e1.Message
                                + " Source : " + e1.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGpNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Does nothing unless DirectFlag is "F".
                if (DirectFlag == "F")
                {
                    Clear_GridText();
                    if (cmbGpNo.Text != "----")
                    {
                        // A real gate pass copies its stored date text into dtpGPDate. The
                        // placeholder instead resets the date to today and clears the challan
                        // number.
                        dtpGPDate.Text = ((AmisysItem)cmbGpNo.SelectedItem).Text3;
                        lblgp.Visible = true;
                        lblorder.Visible = false;
                    }
                    else
                    {
                        dtpGPDate.Text = DateTime.Today.ToShortDateString();
                        txtchallanno.Text = "";
                    }
                    long lngGPId = long.Parse(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                    // The grid is rebuilt from the new gate pass only when EditFlag is "T";
                    // otherwise only the date and labels change.
                    if (EditFlag == "T")
                    {
                        FillGridView();
                    }

                    // The three tax rows sit 14, 13 and 12 rows from the bottom of the grid; with
                    // 20 rows these are rows 6, 7 and 8. Column 3 gets the tax account name and
                    // column 34 its Value2. The "---" placeholder (three dashes) leaves its row
                    // untouched, and a grid with fewer than 14 rows throws into the catch.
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
                    HideLabel();
                }
            }
            catch (Exception e1)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Fill cmbTaxType
        public void Fill_CmbTaxType()
        {
            // Lists every tax type and preselects the one whose id matches
            // Program.ObjAccountDL.Get_TaxType().
            try
            {
                long lngSaleAccId = Program.oGlobal.SalesAcc;
                int lngTypeId = 0;
                int id = 0;
                lngTypeId = Program.ObjAccountDL.Get_TaxType();
                ABM6_Account.Defination.TaxType objTax = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> lstTax = new List<ABM6_Account.Defination.TaxType>();
                lstTax = objTax.ReadAllTaxType();
                if (lstTax.Count > 0)
                {
                    for (int i = 0; i < lstTax.Count; i++)
                    {
                        // When several entries match, the last one wins; when none match, id stays
                        // 0 and the first entry is selected.
                        if (lngTypeId == lstTax[i].Id__Z_Id)
                        {
                            id = i;
                        }
                        cmbtaxtype.Items.Add(new AmisysItem(lstTax[i].TaxType__z_taxtype.ToString(), lstTax[i].Id__Z_Id));
                    }
                    // This is always true inside this branch, since one item is added per tax type
                    // read.
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[id].ToString();
                    }
                }
            }
            catch (Exception e1)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e1.Message
                                    + " Source : " + e1.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Fill cmbInvType
        public void Fill_CmbInvType()
        {
            // Lists the invoice types for the tax type selected in cmbtaxtype and selects the
            // first one. A null tax-type selection throws here and leaves cmbInvType empty.
            try
            {
                int intTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ABM6_Account.Defination.InvoiceType invType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> lstType = new List<ABM6_Account.Defination.InvoiceType>();
                cmbInvType.Items.Clear();
                lstType = invType.Read(intTypeId);
                if (lstType.Count > 0)
                {
                    for (int i = 0; i < lstType.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(lstType[i].InvType__Z_InvType.ToString(), lstType[i].Id__Z_Id));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (Exception e1)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e1.Message
                                    + " Source : " + e1.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Invoice types are refilled before anything else, and SRFlag is set to 1 for every tax
        /// type.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
                SRFlag = 1;

                // For "Service Tax", all three tax combos come from the accounts ReadTax1Acc(5, 0,
                // "-") returns. Each combo keeps only the accounts whose id equals
                // Program.oGlobal.ServiceTax1, ServiceTax2 or ServiceTax3 respectively, and shows
                // its first entry.
                if (cmbtaxtype.Text == "Service Tax")
                {
                    List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                    lstAccount = Program.ObjAccountDL.ReadTax1Acc(5, 0, "-");

                    cmbTax1.Items.Clear();
                    cmbTax2.Items.Clear();
                    cmbTax3.Items.Clear();
                    for (int i = 0; i < lstAccount.Count; i++)
                    {
                        if (Program.oGlobal.ServiceTax1 == lstAccount[i].Id__AM_AccId)
                        {
                            cmbTax1.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId, "", lstAccount[i].AccDetails.TaxPer__AD_TaxPer));
                            cmbTax1.Text = cmbTax1.Items[0].ToString();
                        }
                        if (Program.oGlobal.ServiceTax2 == lstAccount[i].Id__AM_AccId)
                        {
                            cmbTax2.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId, "", lstAccount[i].AccDetails.TaxPer__AD_TaxPer));
                            cmbTax2.Text = cmbTax2.Items[0].ToString();
                        }
                        if (Program.oGlobal.ServiceTax3 == lstAccount[i].Id__AM_AccId)
                        {
                            cmbTax3.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId, "", lstAccount[i].AccDetails.TaxPer__AD_TaxPer));
                            cmbTax3.Text = cmbTax3.Items[0].ToString();
                        }
                    }
                    // Only the first empty combo is reported, because each warning returns before
                    // the later checks.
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
                    // For any other tax type, only Tax3 is reset to the "---" placeholder. Tax1
                    // and Tax2 are left for the sales and Tax1 handlers to refill.
                    cmbTax3.Items.Clear();
                    cmbTax3.Items.Add(new AmisysItem("---", 0));
                    cmbTax3.Text = cmbTax3.Items[0].ToString();
                }

            }
            catch (Exception e1)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e1.Message
                    + " Source : " + e1.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both ids are parsed from the current selections; a missing selection in either
                // combo throws and leaves cmbSales as it was.
                int intTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int intInvId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(intTypeId, intInvId);
            }
            catch (Exception e1)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e1.Message
                                    + " Source : " + e1.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Fill cmbSales
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            // Lists the sales accounts in the group Program.oGlobal.GrpSales for the given tax
            // type and invoice type ids. It preselects Program.oGlobal.SalesAcc when present, else
            // the first account; if ids repeat, the last match wins. Each item carries the
            // account's contact-person field, tax type id and tax percentage along with its name
            // and id.
            try
            {
                cmbSales.Items.Clear();
                long lngSaleAccId = Program.oGlobal.SalesAcc;
                int id = 0;
                List<ABM6_Account.Account> Accounts = new List<ABM6_Account.Account>();
                Accounts = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);
                if (Accounts.Count > 0)
                {
                    for (int i = 0; i < Accounts.Count; i++)
                    {
                        if (lngSaleAccId == Accounts[i].Id__AM_AccId)
                        {
                            id = i;
                        }
                        cmbSales.Items.Add(new AmisysItem(Accounts[i].Name__AM_AccName.ToString(), Accounts[i].Id__AM_AccId, Accounts[i].AccDetails.ContactPerson1__AD_CtPerson1, Accounts[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", Accounts[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                    if (cmbSales.Items.Count > 0)
                    {
                        cmbSales.Text = cmbSales.Items[id].ToString();
                    }
                }
            }
            catch (Exception e1)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e1.Message
                                    + " Source : " + e1.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Fill Tax1 ComboBox
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            // Refills Tax1 with the accounts ReadTax1Acc returns for the tax type id, percentage
            // and VAT type. It preselects the account whose id matches SalesAccId in section
            // SalesInvoiceNewLornelio of the company INI file.
            try
            {
                cmbTax1.Items.Clear();
                string val = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNewLornelio", "SalesAccId", "");
                // When the INI key is missing, the default "" fails Convert.ToInt64 with a
                // FormatException. The method then ends in the catch with cmbTax1 already cleared.
                long DefaultSales = Convert.ToInt64(val.ToString());
                int id = 0;
                List<ABM6_Account.Account> Accounts = new List<ABM6_Account.Account>();
                Accounts = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                // For "TaxFree", only the "---" placeholder is listed, whatever accounts were
                // read, and it is selected at index 0.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                }
                else
                {
                    if (Accounts.Count > 0)
                    {
                        for (int i = 0; i < Accounts.Count; i++)
                        {
                            if (DefaultSales == Accounts[i].Id__AM_AccId)
                            {
                                id = i;
                            }
                            cmbTax1.Items.Add(new AmisysItem(Accounts[i].Name__AM_AccName.ToString(), Accounts[i].Id__AM_AccId, "0", Accounts[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                // When no account matches the INI id, index 0 is selected. When the account list
                // is empty, the combo stays empty and nothing is selected.
                if (cmbTax1.Items.Count > 0)
                {
                    cmbTax1.Text = cmbTax1.Items[id].ToString();
                }
            }
            catch (Exception e1)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e1.Message
                                     + " Source : " + e1.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Fill Tax2 ComboBox
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            // Refills Tax2 from ReadTax2Acc. When called from cmbTax1_SelectedIndexChanged,
            // TaxTypeId is the selected Tax1 account id. The same INI SalesAccId picks the
            // default, and a missing key ends the method in the catch.
            try
            {
                cmbTax2.Items.Clear();
                string val = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNewLornelio", "SalesAccId", "");
                long DefaultSales = Convert.ToInt64(val.ToString());
                int id = 0;
                List<ABM6_Account.Account> Accounts = new List<ABM6_Account.Account>();
                Accounts = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                // Only "VAT" lists real accounts; every other tax type gets just the "---"
                // placeholder. A VAT read that returns nothing leaves the combo empty.
                if (cmbtaxtype.Text == "VAT")
                {
                    if (Accounts.Count > 0)
                    {
                        for (int i = 0; i < Accounts.Count; i++)
                        {
                            if (DefaultSales == Accounts[i].Id__AM_AccId)
                            {
                                id = i;
                            }
                            cmbTax2.Items.Add(new AmisysItem(Accounts[i].Name__AM_AccName.ToString(), Accounts[i].Id__AM_AccId, "", Accounts[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                }
                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[id].ToString();
                }
            }
            catch (Exception e1)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e1.Message
                                    + " Source : " + e1.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In new mode the invoice number comes from Get_InvNo. In edit mode the selected
            // account's Text2 is compared with the saved InvType to decide whether the number must
            // change.
            try
            {
                if (SaveFlag == "New")
                {
                    Get_InvNo();
                }
                else
                {
                    string InvoiceTypeName = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
                    // A different type fetches the next number for that type, clears the suffix
                    // and uses the type as the prefix. Picking the saved type again restores the
                    // saved prefix, number and suffix.
                    if (InvoiceTypeName != InvType)
                    {
                        txtSuffix.Text = "";
                        txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(InvoiceTypeName));
                        // txtInvNo must now hold an integer, or the conversion throws and the
                        // formatted invoice number is not set.
                        int val_InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                        txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(val_InvNo);
                        txtPrefix.Text = InvoiceTypeName;
                    }
                    else
                    {
                        txtPrefix.Text = InvType;
                        txtInvNo.Text = InvNo.ToString();
                        txtSuffix.Text = InvSuffix;
                    }
                }
                // Outside "Service Tax", Tax1 is refilled from the selected account's tax id
                // (Value2) and tax percentage (Value3). The VAT type is "O" for VAT and "-"
                // otherwise; Service Tax keeps the three combos its own handler filled.
                if (cmbtaxtype.Text != "Service Tax")
                {
                    int intTaxId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                    double dblTaxPer = ((AmisysItem)cmbSales.SelectedItem).Value3;
                    string VatType;
                    if (cmbtaxtype.Text == "VAT")
                    {
                        VatType = "O";
                    }
                    else
                    {
                        VatType = "-";
                    }
                    Fill_CmbTax1(intTaxId, dblTaxPer, VatType);
                }
            }
            catch (Exception e1)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e1.Message
                                    + " Source : " + e1.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Outside "Service Tax", Tax2 is refilled from the chosen Tax1 account with VAT type
            // "O". The Tax1 name and rate are then written to the tax row 14 from the bottom, as
            // in cmbGpNo_SelectedIndexChanged. A null Tax1 selection throws before either step.
            try
            {
                int intTax1Id = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string VatType = "O";
                if (cmbtaxtype.Text != "Service Tax")
                {
                    Fill_CmbTax2(intTax1Id, VatType);
                }
                // Text is never null for a ComboBox, so this always runs. With the "---"
                // placeholder selected, its rate 0 is written, which clears the tax row.
                if (cmbTax1.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception e1)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e1.Message
                                   + " Source : " + e1.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

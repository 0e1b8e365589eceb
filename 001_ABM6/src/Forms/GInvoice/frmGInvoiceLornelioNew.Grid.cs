/*
 * Loads and edits the item grid of a goods invoice form. It fills the gate-pass combo for the
 * chosen customer, either tied to the selected order or without one, and rebuilds dataGridView1
 * from order or gate-pass transactions read through Program.ObjInvoiceDL. Each loaded row gets its
 * item group, quantities, pending quantity, HSN code and GST percentages, and then
 * AmiGridView.InvoiceGridCalculate_GST recomputes the whole grid. AddColumns must run before any
 * rows are written, because it recreates the columns whose indexes come from
 * eColumnsSalesGInvoiceNewLornelio and hides row 0, so data rows start at index 1. Shared form
 * state (SaveFlag, Flag, EditFlag, DirectFlag, the EDIT ids, InvoiceId and the quantity limits)
 * picks the new or edit readers and guards manual item entry in btnAdd_Click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Item;
using IxveRix;
using ABM6_Reference;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioNew : Form
    {
        #region User defined Methods        

        /// <summary>
        /// Rebuilds cmbGpNo with the selected customer's gate passes that are not tied to an order.
        /// The selected gate-pass id is read before the items are cleared, and a blank combo text
        /// gives 0. That id and EDITGpId are then passed to the reader.
        /// </summary>
        public void FillGPNoWithOutOrder()
        {
            try
            {
                List<ABM6_Invoice.Defination.Invoice> c = new List<ABM6_Invoice.Defination.Invoice>();
                long GpId = 0;
                if (cmbGpNo.Text != "")
                {
                    // The cast expects SelectedItem to be an AmisysItem. If text is typed with
                    // nothing selected, SelectedItem is null and .Value throws. The catch below
                    // then reports it and the list stays as it was.
                    GpId = long.Parse(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                }

                c = Program.ObjInvoiceDL.ReadGPforLornelioWithoutOrder((long)alstCustomer.SelId, GpId, EDITGpId);


                cmbGpNo.Items.Clear();
                // A "----" entry with value 0 always heads the list. FillGridView treats value 0
                // as no gate pass, and HideLabel and the selection handler compare against this
                // text.
                cmbGpNo.Items.Add(new AmisysItem("----", 0));

                for (int i = 0; i < c.Count; i++)
                {
                    // Entries read as Prefix-Number-Suffix followed by the customer reference in
                    // brackets. For example, prefix GP, number 12, suffix A and reference R7 give
                    // "GP-12-A  (R7)". Without a suffix the middle part is dropped, giving "GP-12
                    // (R7)". The id becomes the item value, and the order date is carried as a
                    // short date string.
                    if (c[i].Suffix__IM_Suffix != null && c[i].Suffix__IM_Suffix.ToString() != "")
                    {
                        cmbGpNo.Items.Add(new AmisysItem(c[i].Prefix__IM_Prefix + "-" + c[i].InvoiceNumber__IM_InvoiceNo + "-" + c[i].Suffix__IM_Suffix + "  (" + c[i].CustRefNo__IM_CustRefNo + ")", c[i].Id__IM_Id, c[i].CustRefNo__IM_CustRefNo, 0,c[i].OrderDate__IM_OrderDate.ToShortDateString(),0));
                    }
                    else
                    {
                        cmbGpNo.Items.Add(new AmisysItem(c[i].Prefix__IM_Prefix + "-" + c[i].InvoiceNumber__IM_InvoiceNo + "  (" + c[i].CustRefNo__IM_CustRefNo + ")", c[i].Id__IM_Id, c[i].CustRefNo__IM_CustRefNo, 0, c[i].OrderDate__IM_OrderDate.ToShortDateString(), 0));
                    }
                }

                if (cmbGpNo.Items.Count > 0)
                {
                    // Sets the combo text from the first entry, which is the placeholder added
                    // above, so no real gate pass is left selected after a refill.
                    cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                // Every handler in this file formats errors the same way: "Err ~ <form name> ~
                // <method>()  :   <message> Source : <source>". It shows the message to the user,
                // writes it to the exception log, and then the method ends.
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Rebuilds dataGridView1 from the order and gate pass chosen in cmbOANo and cmbGpNo. The
        /// pair of ids picks the transaction reader, and each loaded transaction becomes one grid
        /// row with its GST data filled. The grid totals are recomputed at the end. When neither an
        /// order nor a gate pass is chosen, the grid is emptied and left with only its columns.
        /// </summary>
        public void FillGridView()
        {
            int l_itemId = 0;
            int l_intGroupNo = 0;
            long OrderId = 0, gatepassId = 0;

            try
            {
                // blnGridChanged stays false while the grid is rebuilt and turns true only after
                // the GST calculation at the end. An exception part way through leaves it false.
                blnGridChanged = false;
                List<InvoiceTransaction> ListInvoiceTransaction = new List<InvoiceTransaction>();
                ABM6_Item.Item oItem= new ABM6_Item.Item();

                if (cmbOANo.Text != "")
                {
                    // Value 0 comes from the "----" entries, so selecting a placeholder counts the
                    // same as selecting nothing.
                    OrderId = long.Parse(((AmisysItem)cmbOANo.SelectedItem).Value.ToString());
                }

                if (cmbGpNo.Text != "")
                {
                    gatepassId = long.Parse(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                }
                // Four cases follow. With an order chosen, the gate-pass reader is used if a gate
                // pass is also chosen, and the order reader otherwise. With only a gate pass
                // chosen, the gate-pass reader is used with an order id of 0. With neither, the
                // grid is cleared and the method returns before any row is written.
                if (OrderId != 0)
                {
                    AddColumns();
                    if (gatepassId != 0)
                    {                        
                        // A new invoice uses the plain gate-pass reader. The edit reader, which
                        // also takes InvoiceId, is used only when EDITGpId, the gate pass saved
                        // with the edited invoice, is still the selected one. Every loading branch
                        // also refreshes SRFlag from the order id.
                        if (SaveFlag == "New")
                        {
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OrderId);
                            ListInvoiceTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(OrderId, gatepassId);
                            
                        }
                        else
                        {
                            if (EDITGpId == gatepassId)
                            {
                                SRFlag = 0;
                                SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OrderId);
                                ListInvoiceTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodexEdit(OrderId, gatepassId, InvoiceId);
                            }
                            else
                            {
                                SRFlag = 0;
                                SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OrderId);
                                ListInvoiceTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(OrderId, gatepassId);
                            }
                        }
                    }
                    else
                    {
                        if (SaveFlag == "New")
                        {
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OrderId);
                            ListInvoiceTransaction = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodex(OrderId);
                        }
                        else
                        {
                            // The order edit reader is used only when the invoice being edited was
                            // made from an order alone (EDITOrderId set, EDITGpId zero) and that
                            // same order is still selected. Any other edit case reads the order as
                            // if the invoice were new.
                            if (EDITOrderId != 0 && EDITGpId == 0)
                            {
                                if (EDITOrderId == OrderId)
                                {
                                    SRFlag = 0;
                                    SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OrderId);
                                    ListInvoiceTransaction = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodexEdit(OrderId, InvoiceId);                                    
                                }
                                else
                                {
                                    SRFlag = 0;
                                    SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OrderId);
                                    ListInvoiceTransaction = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodex(OrderId);
                                    
                                }
                            }
                            else
                            {
                                SRFlag = 0;
                                SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OrderId);
                                ListInvoiceTransaction = Program.ObjInvoiceDL.Read_OrderTransactionForBelnodex(OrderId);
                            }
                        }
                    }                   
                }
                else if (OrderId == 0 && gatepassId != 0)
                {
                    AddColumns();
                    // This case chooses by Flag == "New". Apart from that it matches the gate-pass
                    // branch above, with OrderId passed as 0 to both the SRFlag call and the
                    // readers.
                    if (Flag == "New")
                    {
                        SRFlag = 0;
                        SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OrderId);
                        ListInvoiceTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(OrderId, gatepassId);
                    }
                    else
                    {
                        if (EDITGpId == gatepassId)
                        {
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OrderId);
                            ListInvoiceTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodexEdit(OrderId, gatepassId, InvoiceId);
                        }
                        else
                        {
                            SRFlag = 0;
                            SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForLornelio(OrderId);
                            ListInvoiceTransaction = Program.ObjInvoiceDL.Read_GatePassTransactionForBelnodex(OrderId, gatepassId);
                        }
                    }                    
                }
                else
                {
                    // With no order and no gate pass, the entry fields are cleared and AddColumns
                    // rebuilds the empty columns, so the grid keeps its layout with no data rows.
                    Clear_GridText();
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                    return;
                }                

                // Set to false again because AddColumns ends by setting it true. This way the row
                // writes below run with the flag false.
                blnGridChanged = false;

                // Row 0 is the hidden row left by AddColumns, so transaction i goes into row i + 1
                // with Sno i + 1. For example, the third transaction fills row 3 with Sno 3.
                for (int i = 0; i < ListInvoiceTransaction.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.Sno.GetHashCode(), i + 1].Value = (i + 1);
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.CustomerId.GetHashCode(), i + 1].Value = alstCustomer.SelId;
                    l_itemId = Convert.ToInt32(ListInvoiceTransaction[i].ItemId__IT_ItemId.ToString());

                    // The group number and name are not in the transaction, so the full item
                    // record is read for each row. A non-numeric GroupNo throws and stops the
                    // whole fill in the catch.
                    oItem = Program.ObjItemDL.ReadItem(l_itemId);

                    // to populate GroupNo
                     l_intGroupNo = Convert.ToInt32(oItem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.GroupNo.GetHashCode(), i + 1].Value = l_intGroupNo;
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.GroupName.GetHashCode(), i + 1].Value = oItem.GroupName;

                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.ItemId.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].ItemId__IT_ItemId;
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.ItemName.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].ItemName;
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.SrNo.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].SrNo__IT_SrNo;
                    // Every loaded row gets Flag "I", which GetMaxNo_srno relies on when picking
                    // the next serial number. GPFlag "P" is set further down.
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.Flag.GetHashCode(), i + 1].Value = "I";
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.Remark1.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].Remark1__IT_Remark1;
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.Pcs.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].Pcs__IT_Pcs;
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.Mtrs.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].Mtrs__IT_Mtrs;
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.MRP.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].MRP__IT_MRP;
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.InvQty.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].InvQty__IT_InvQty;
                    // The pending quantity depends on the source. For a gate pass other than the
                    // one saved with the edited invoice, it is the MRP cell minus the InvQty cell;
                    // for example, 10 and 4 give "6". For that same gate pass it is copied from
                    // the transaction's PTR field. Null or empty cells count as 0.
                    if (gatepassId != 0)
                    {
                        if (EDITGpId != gatepassId)
                        {                                
                            double l_pcs = 0, l_inv = 0, l_pendQty = 0;

                            if (dataGridView1[eColumnsSalesGInvoiceNewLornelio.MRP.GetHashCode(), i + 1].Value != null && dataGridView1[eColumnsSalesGInvoiceNewLornelio.MRP.GetHashCode(), i + 1].Value.ToString() != "")
                            {
                                l_pcs = Convert.ToDouble(dataGridView1[eColumnsSalesGInvoiceNewLornelio.MRP.GetHashCode(), i + 1].Value.ToString());
                            }

                            if (dataGridView1[eColumnsSalesGInvoiceNewLornelio.InvQty.GetHashCode(), i + 1].Value != null && dataGridView1[eColumnsSalesGInvoiceNewLornelio.InvQty.GetHashCode(), i + 1].Value.ToString() != "")
                            {
                                l_inv = Convert.ToDouble(dataGridView1[eColumnsSalesGInvoiceNewLornelio.InvQty.GetHashCode(), i + 1].Value.ToString());
                            }

                            l_pendQty = l_pcs - l_inv;

                            dataGridView1[eColumnsSalesGInvoiceNewLornelio.PendingQty.GetHashCode(), i + 1].Value = l_pendQty.ToString();

                        }
                        else
                        {
                            dataGridView1[eColumnsSalesGInvoiceNewLornelio.PendingQty.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].PTR__IT_PTR;
                        }                        
                    }
                    else
                    {
                        // Without a gate pass, a new invoice's pending quantity is the absolute
                        // difference of Pcs and Mtrs. For example, Pcs 10 and Mtrs 4 give 6, and
                        // Pcs 3 and Mtrs 8 give 5. When editing, it is taken from PTR instead.
                        double l_pcs1 = 0, l_inv1 = 0, l_pendQty1 = 0;

                        if (dataGridView1[eColumnsSalesGInvoiceNewLornelio.Pcs.GetHashCode(), i + 1].Value != null && dataGridView1[eColumnsSalesGInvoiceNewLornelio.Pcs.GetHashCode(), i + 1].Value.ToString() != "")
                        {
                            l_pcs1 = Convert.ToDouble(dataGridView1[eColumnsSalesGInvoiceNewLornelio.Pcs.GetHashCode(), i + 1].Value.ToString());

                        }
                        if (dataGridView1[eColumnsSalesGInvoiceNewLornelio.Mtrs.GetHashCode(), i + 1].Value != null && dataGridView1[eColumnsSalesGInvoiceNewLornelio.Mtrs.GetHashCode(), i + 1].Value.ToString() != "")
                        {
                            l_inv1 = Convert.ToDouble(dataGridView1[eColumnsSalesGInvoiceNewLornelio.Mtrs.GetHashCode(), i + 1].Value.ToString());
                        }
                        if (SaveFlag == "New")
                        {
                            if (l_pcs1 > l_inv1)
                            {
                                l_pendQty1 = l_pcs1 - l_inv1;
                            }
                            else
                            {
                                l_pendQty1 = l_inv1 - l_pcs1;
                            }
                            dataGridView1[eColumnsSalesGInvoiceNewLornelio.PendingQty.GetHashCode(), i + 1].Value = l_pendQty1.ToString();
                        }
                        else
                        {
                            dataGridView1[eColumnsSalesGInvoiceNewLornelio.PendingQty.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].PTR__IT_PTR;
                        }
                    }
                    // OrderNo comes from Extra2 and OrderFlag from the transaction's Flag field.
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.OrderNo.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].Extra2__IT_Extra2;
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.OrderFlag.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].Flag__IT_Flag;
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.GPFlag.GetHashCode(), i + 1].Value = "P";

                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.Rate.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].Rate__IT_Rate;
                    // Amount is written as text from Total1, while Rate keeps its numeric value.
                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.Amount.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].Total1__IT_Total1.ToString();

                    // HSN and tax details already saved against this invoice, item and SrNo are
                    // looked up first, keyed by the form's InvoiceId.
                    InvoiceTransaction oHSNDetailsInvoice = new InvoiceTransaction();
                    oHSNDetailsInvoice = Program.ObjInvoiceDL.Read_HSNDetail_Lornelio(InvoiceId, (long)ListInvoiceTransaction[i].ItemId__IT_ItemId, ListInvoiceTransaction[i].SrNo__IT_SrNo);

                    // A positive HSNId means saved values exist. HSN, unit (from Remark4),
                    // discount, taxable value, the CGST, SGST and IGST percentages and amounts,
                    // total GST and net are then copied as stored, not worked out here.
                    if (oHSNDetailsInvoice.HSNId__IT_HSNId > 0)
                    {
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.HSNID.GetHashCode(), i + 1].Value = oHSNDetailsInvoice.HSNId__IT_HSNId.ToString();
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.HSNCode.GetHashCode(), i + 1].Value = oHSNDetailsInvoice.HSNCode.ToString();
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.Unit.GetHashCode(), i + 1].Value = oHSNDetailsInvoice.Remark4__IT_Remark4.ToString();
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.DiscPer.GetHashCode(), i + 1].Value = oHSNDetailsInvoice.DiscPer__IT_DisPer.ToString();
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.DisAmt.GetHashCode(), i + 1].Value = oHSNDetailsInvoice.DisAmt__IT_DisAmt.ToString();
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.TaxValue.GetHashCode(), i + 1].Value = oHSNDetailsInvoice.TaxablAmt__IT_TaxablAmt.ToString();
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.CGSTP.GetHashCode(), i + 1].Value = oHSNDetailsInvoice.CGSTPer__IT_CGSTPer.ToString();
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.CGST.GetHashCode(), i + 1].Value = oHSNDetailsInvoice.CGSTAmt__IT_CGSTAmt.ToString();
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.SGSTP.GetHashCode(), i + 1].Value = oHSNDetailsInvoice.SGSTPer__IT_SGSTPer.ToString();
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.SGST.GetHashCode(), i + 1].Value = oHSNDetailsInvoice.SGSTAmt__IT_SGSTAmt.ToString();
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.IGSTP.GetHashCode(), i + 1].Value = oHSNDetailsInvoice.IGSTPer__IT_IGSTPer.ToString();
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.IGST.GetHashCode(), i + 1].Value = oHSNDetailsInvoice.IGSTAmt__IT_IGSTAmt.ToString();
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.Total.GetHashCode(), i + 1].Value = oHSNDetailsInvoice.TotalGST__IT_TotalGST.ToString();
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.Net.GetHashCode(), i + 1].Value = oHSNDetailsInvoice.SubTotal__IT_SubTotal.ToString();
                    }
                    else
                    {
                        // Otherwise the GST split is chosen from the state code. An empty GST
                        // state code, or one equal to Program.oGlobal.StateCode, means CGST plus
                        // SGST; any other code means IGST only.
                        bool isIGST = true;
                        if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                        {
                            isIGST = false;
                        }

                        // The item's HSN slabs are scanned in table order. HSNID and HSNCode are
                        // written on every row visited, so they end up from the matching slab or,
                        // with no match, from the last row. With no rows at all, the HSN and GST
                        // cells stay empty. A blank StartRate or EndRate makes double.Parse throw.
                        DataTable dtbl_HSN = Program.ObjItemDL.Read_HSNDetail((long)ListInvoiceTransaction[i].ItemId__IT_ItemId, 0);

                        for (int j = 0; j < dtbl_HSN.Rows.Count; j++)
                        {
                            double l_dblStartAmt = 0, l_dblEndAmt = 0, l_dblRate = 0;
                            l_dblRate = ListInvoiceTransaction[i].Rate__IT_Rate;
                            l_dblStartAmt = double.Parse(dtbl_HSN.Rows[j]["HT_StartRate"].ToString());
                            l_dblEndAmt = double.Parse(dtbl_HSN.Rows[j]["HT_EndRate"].ToString());
                            dataGridView1[eColumnsSalesGInvoiceNewLornelio.HSNID.GetHashCode(), i + 1].Value = dtbl_HSN.Rows[j]["HM_Id"].ToString();
                            dataGridView1[eColumnsSalesGInvoiceNewLornelio.HSNCode.GetHashCode(), i + 1].Value = dtbl_HSN.Rows[j]["HM_HSNCode"].ToString();
                            // A slab matches when StartRate < Rate ≤ EndRate, and the scan stops
                            // there. For example, rate 1200 fits 1000–2000 but not 1200–2000. A
                            // slab with EndRate 0 sets the percentages without stopping, so a
                            // later matching slab overwrites them.
                            if (l_dblStartAmt < l_dblRate && l_dblEndAmt >= l_dblRate)
                            {
                                if (!isIGST)
                                {
                                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.CGSTP.GetHashCode(), i + 1].Value = dtbl_HSN.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.SGSTP.GetHashCode(), i + 1].Value = dtbl_HSN.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.IGSTP.GetHashCode(), i + 1].Value = dtbl_HSN.Rows[j]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            else if ((l_dblEndAmt == 0))
                            {
                                if (!isIGST)
                                {
                                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.CGSTP.GetHashCode(), i + 1].Value = dtbl_HSN.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.SGSTP.GetHashCode(), i + 1].Value = dtbl_HSN.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[eColumnsSalesGInvoiceNewLornelio.IGSTP.GetHashCode(), i + 1].Value = dtbl_HSN.Rows[j]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }

                    // IsManualClose is ticked only when Extra1 is exactly "T". Null, empty or any
                    // other value leaves it unticked.
                    if (ListInvoiceTransaction[i].Extra1__IT_Extra1 != null && ListInvoiceTransaction[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (ListInvoiceTransaction[i].Extra1__IT_Extra1 == "T")
                        {
                            dataGridView1[eColumnsSalesGInvoiceNewLornelio.IsManualClose.GetHashCode(), i + 1].Value = true;
                        }
                        else
                        {
                            dataGridView1[eColumnsSalesGInvoiceNewLornelio.IsManualClose.GetHashCode(), i + 1].Value = false;
                        }
                    }
                    else
                    {
                        dataGridView1[eColumnsSalesGInvoiceNewLornelio.IsManualClose.GetHashCode(), i + 1].Value = false;
                    }

                    // A challan manual-clear text containing a capital "T" anywhere overrides
                    // that. The box is ticked, made read-only and coloured dark red, and the full
                    // text is shown as the close reason. Text without a "T" leaves the Extra1
                    // result in place.
                    if (ListInvoiceTransaction[i].ChnManualClear != null && ListInvoiceTransaction[i].ChnManualClear.ToString() != "")
                    {
                        if (ListInvoiceTransaction[i].ChnManualClear.Contains("T"))
                        {
                            dataGridView1[eColumnsSalesGInvoiceNewLornelio.IsManualClose.GetHashCode(), i + 1].Value = true;
                            dataGridView1[eColumnsSalesGInvoiceNewLornelio.ReasonForClose.GetHashCode(), i + 1].Value = ListInvoiceTransaction[i].ChnManualClear;
                            dataGridView1[eColumnsSalesGInvoiceNewLornelio.IsManualClose.GetHashCode(), i + 1].ReadOnly = true;
                            dataGridView1[eColumnsSalesGInvoiceNewLornelio.IsManualClose.GetHashCode(), i + 1].Style.BackColor = Color.DarkRed;
                        }
                    }
                }

                
                // Totals are recomputed over the whole grid only after all rows are in, with two
                // empty strings as the remaining arguments.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1, "", "");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills cmbGpNo with the gate passes of the selected order and customer. In new mode
        /// Challanid is reset to 0 first, so only an edit passes a saved challan id, along with
        /// EDITOrderId, to the reader. Entries are built the same way as in FillGPNoWithOutOrder,
        /// headed by the "----" entry.
        /// </summary>
        public void FillGPNO()
        {
            try
            {
                long l_intCustomerId = alstCustomer.SelId;
                // A null selection in cmbOANo throws here, before cmbGpNo is cleared. The old list
                // then stays and the catch reports the error.
                long l_intOrderId = ((AmisysItem)cmbOANo.SelectedItem).Value;
                List<ABM6_Invoice.Defination.Invoice> ListInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                cmbGpNo.Items.Clear();
                if (SaveFlag == "New")
                {
                    Challanid = 0;
                }
                ListInvoice = Program.ObjInvoiceDL.ReadGPforLornelio(l_intOrderId, (long)alstCustomer.SelId, Challanid, EDITOrderId);
                cmbGpNo.Items.Add(new AmisysItem("----", 0));
                for (int i = 0; i < ListInvoice.Count; i++)
                {
                    if (ListInvoice[i].Suffix__IM_Suffix != null && ListInvoice[i].Suffix__IM_Suffix.ToString() != "")
                    {
                        cmbGpNo.Items.Add(new AmisysItem(ListInvoice[i].Prefix__IM_Prefix + "-" + ListInvoice[i].InvoiceNumber__IM_InvoiceNo + "-" + ListInvoice[i].Suffix__IM_Suffix + "  (" + ListInvoice[i].CustRefNo__IM_CustRefNo + ")", ListInvoice[i].Id__IM_Id, ListInvoice[i].CustRefNo__IM_CustRefNo, 0, ListInvoice[i].OrderDate__IM_OrderDate.ToShortDateString(), 0));
                    }
                    else
                    {
                        cmbGpNo.Items.Add(new AmisysItem(ListInvoice[i].Prefix__IM_Prefix + "-" + ListInvoice[i].InvoiceNumber__IM_InvoiceNo + "  (" + ListInvoice[i].CustRefNo__IM_CustRefNo + ")", ListInvoice[i].Id__IM_Id, ListInvoice[i].CustRefNo__IM_CustRefNo, 0, ListInvoice[i].OrderDate__IM_OrderDate.ToShortDateString(), 0));
                    }
                }
                if (cmbGpNo.Items.Count > 0)
                {
                    cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only cmbGpNo's text decides the outcome. cmbOANo is compared in each branch, but both of
        /// its values lead to the same labels. The comparison with "----" is exact, so any other
        /// typed text counts as a chosen entry.
        /// </summary>
        public void HideLabel()
        {
            try
            {
                // The gate pass label replaces the order label whenever a gate pass is chosen;
                // without one the order label shows.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        #endregion User Defined Methods

        #region Events

        /// <summary>
        /// Runs only when DirectFlag is "F". It clears the item entry fields and sets the gate-pass
        /// date from the selected entry's Text3. For the placeholder it resets the date to today
        /// and clears the challan number instead. It reloads the grid only when EditFlag is "T",
        /// and finally sets the labels through HideLabel.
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
                        dtpGPDate.Text = ((AmisysItem)cmbGpNo.SelectedItem).Text3;
                        // The labels are set here and again by HideLabel, which gives the same
                        // result for a chosen gate pass.
                        lblgp.Visible = true;
                        lblorder.Visible = false;
                    }
                    else
                    {
                        dtpGPDate.Text = DateTime.Today.ToShortDateString();
                        txtchallanno.Text = "";
                    }
                    // Parsing the selected value throws when nothing is selected. The grid reload
                    // and HideLabel below are then skipped and the error is reported.
                    long l_intGpno = long.Parse(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                    if (EditFlag == "T")
                    {
                        FillGridView();
                    }


                    HideLabel();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion Events
        #region Methods
        /// <summary>
        /// Clears all rows and rebuilds the grid's columns. Callers must run this before writing
        /// rows, because FillGridView writes cells by enum index starting at row 1.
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
                // Columns are recreated from the "SalesGInvoiceNewLornelio" layout, and then Ochk
                // is appended. The column indexes used throughout are the enum values of
                // eColumnsSalesGInvoiceNewLornelio, so the layout order must match that enum.
                Weldano.AmiGridView.SetGridViewInvoice("SalesGInvoiceNewLornelio", ref dataGridView1);

                // Ochk is appended after the layout columns, and the column at the IsManualClose
                // index is then narrowed to 20 pixels.
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.Columns[eColumnsSalesGInvoiceNewLornelio.IsManualClose.GetHashCode()].Width = 20;

                dataGridView1.Rows[0].Visible = false; // header row not visible                

                // Cell 0 of the second-last row is replaced with a new check-box cell, and
                // BillItemCheck on that row is ticked. This needs the layout to produce at least
                // two rows; with fewer, the index is negative, the exception is reported, and
                // blnGridChanged stays false.
                DataGridViewCheckBoxCell chkcell = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chkcell;
                dataGridView1[eColumnsSalesGInvoiceNewLornelio.BillItemCheck.GetHashCode(), dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the next free item serial number: one more than the largest SrNo among rows
        /// whose Flag is "I", or 1 when there are none. For example, SrNo values 1, 4 and 2 give 5.
        /// Rows with other flags or a null SrNo are ignored. An empty or non-numeric SrNo makes it
        /// return 0 after the error message.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                int rowCountForSr = dataGridView1.Rows.Count;
                int SrLastNo = 1;
                for (int i = 0; i < rowCountForSr; i++)
                {
                    if (dataGridView1[eColumnsSalesGInvoiceNewLornelio.Flag.GetHashCode(), i].Value != null && dataGridView1[eColumnsSalesGInvoiceNewLornelio.Flag.GetHashCode(), i].Value.ToString() == "I")
                    {
                        int NoL = 0;
                        if (dataGridView1[eColumnsSalesGInvoiceNewLornelio.SrNo.GetHashCode(), i].Value != null)
                        {
                            NoL = int.Parse(dataGridView1[eColumnsSalesGInvoiceNewLornelio.SrNo.GetHashCode(), i].Value.ToString());
                            if (SrLastNo <= NoL)
                            {
                                SrLastNo = NoL;
                                SrLastNo++;
                            }
                        }
                    }                    
                }
                return SrLastNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Validates the item entry fields, adds the item through AddItem(0) and clears the fields.
        /// It then resets the four quantity limits to 0 so the next entry is not checked against
        /// this item's figures.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text == "")
                {
                    MessageBox.Show("Please enter Pcs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPcs.Focus();
                    return;
                }

                if (txtRate.Text == "")
                {
                    MessageBox.Show("Please enter Rate", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRate.Focus();
                    return;
                }

                // Only the exact text "0" reaches the zero-rate question. The user can accept it
                // or go back to the rate field.
                if (txtRate.Text == "0")
                {
                    if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult DR = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (DR == DialogResult.No)
                        {
                            txtRate.Focus();
                            return;
                        }
                    }
                }

                // In mode "E", the entered Pcs is checked against what is left. With both an order
                // and a gate-pass quantity, the limit is the gate-pass quantity minus the
                // processed challan quantity. With an order quantity only, it is the order
                // quantity minus the processed order quantity. For example, a gate pass of 50 with
                // 30 processed allows at most 20, so 25 is refused and focus returns to Pcs.
                if (Flag == "E")
                {
                    if (orderQty1 > 0)
                    {
                        if (gatepassqty>0)
                        {
                            // Non-numeric Pcs text makes double.Parse throw, and the catch below
                            // reports the error.
                            double currentQty = double.Parse(txtPcs.Text), PendingQty=0;
                            PendingQty = gatepassqty - ProcessChallanQty;
                            if (PendingQty < currentQty)
                            {
                                MessageBox.Show("Qty Should not more than " + PendingQty);
                                txtPcs.Focus();
                                return;
                            }
                        }
                        else {
                            double currentQty = double.Parse(txtPcs.Text), PendingQty = 0;
                            PendingQty = orderQty1 - ProceeOrderQty;
                            if (PendingQty < currentQty)
                            {
                                MessageBox.Show("Qty Should not more than " + PendingQty);
                                txtPcs.Focus();
                                return;
                            }
                        }
                    }

                    // The gate-pass limit is checked again on its own, so it also applies when no
                    // order quantity is set.
                    if (gatepassqty > 0)
                    {
                        double currentQty = double.Parse(txtPcs.Text), PendingQty = 0;
                        PendingQty = gatepassqty - ProcessChallanQty;
                        if (PendingQty < currentQty)
                        {
                            MessageBox.Show("Qty Should not more than " + PendingQty);
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                AddItem(0);
                Clear_GridTextBoxes();
                alstItem.Focus();
                orderQty1 = 0;
                ProceeOrderQty = 0;
                gatepassqty = 0;
                ProcessChallanQty = 0;

                alstItem.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the item entry fields after an item is added. It returns Flag to "N", the unit to
        /// its first entry and the packing percentage to "0", and clears discount, the GST
        /// percentages and the HSN pick. An empty cmbUnit throws on Items[0] and leaves the later
        /// fields uncleared.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                Flag = "N";
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbUnit.Text = cmbUnit.Items[0].ToString();
                txtOrderqty.Text = "";
                txtrcvdqty.Text = "";
                txtpendingqty.Text = "";
                txtPackingPer.Text = "0";
                alstItem.Enabled = true;
                cmbGroup.Enabled = true;               
                txtDiscper.Text = "";
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A lighter reset used when the order or gate pass changes. It also returns the group
        /// combo to its first entry, but leaves the discount, GST, packing and HSN fields as they
        /// are. An empty cmbGroup or cmbUnit item list throws and stops the reset part way.
        /// </summary>
        public void Clear_GridText()
        {
            try
            {
                Flag = "N";
                cmbGroup.Text = cmbGroup.Items[0].ToString();
                cmbUnit.Text = cmbUnit.Items[0].ToString();

                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtOrderqty.Text = "";
                txtrcvdqty.Text = "";
                txtpendingqty.Text = "";
                alstItem.Enabled = true;
                cmbGroup.Enabled = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Methods
    }
}

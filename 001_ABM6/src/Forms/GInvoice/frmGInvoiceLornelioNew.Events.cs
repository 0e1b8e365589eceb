/*
 * Loads a saved invoice into the entry form for editing and handles the form's grid and key
 * events. Fill_ControlsWithData reads the invoice header through Program.ObjInvoiceDL into
 * ObjInvoice and copies it into the controls, selecting matching order and gate-pass entries in
 * their combo boxes. FillGV reads the invoice's lines into dataGridView1 from row 1 onward and
 * then recalculates GST through AmiGridView. Fill_Controls_From_GridView copies the current item
 * row back into the entry controls and sets Flag to "E", and the row-deleting handler refuses
 * deletions while that flag is set. Grid cells are addressed by fixed column index throughout, and
 * every method catches any exception, shows it in a message box and writes it to the exception
 * log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using IxveRix;
using IxveRix.Defination;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using ObbeNix;
using ABM6_Item;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using ABM6_Quote;
using ABM6_Reference.Defination;
using ABM6_Account.Defination;
using ABM_6.MDI;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioNew
    {
        // it will be used in EDIT Mode
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // InvoiceId and ObjInvoice are form-level fields set here. Every step below reads
                // from ObjInvoice, so the first exception, such as a failed parse, jumps to the
                // catch and leaves the remaining controls with their earlier values.
                InvoiceId = Id;
                this.ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForLornelio(Id);

                // The challan id is held as text. It is parsed as a long only when it is
                // non-empty, and the same number is kept in EDITGpId; non-numeric text makes
                // long.Parse throw, which the catch reports.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    Challanid = long.Parse(ObjInvoice.ChallanId__IM_ChallanIds.ToString());
                    EDITGpId = Challanid;
                }

                // An order id of zero means no order is linked, so EDITOrderId is left as it was
                // in that case.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    EDITOrderId = long.Parse(ObjInvoice.OrderId__IM_OrderId.ToString());
                }


                // The customer picker gets both the display name and the id. The id is converted
                // with Convert.ToInt32, so it must fit in an int.
                if (ObjInvoice.CustName != null)
                {
                    alstCustomer.SelText = ObjInvoice.CustName.ToString();
                    alstCustomer.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
                }

                // Setting SelectedValue picks the entry whose value matches, so these combo boxes
                // need their items loaded before this method is called.
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                txtFrom.Text = ObjInvoice.From__IM_From;
                txtTo.Text = ObjInvoice.To__IM_To;
                txtdocthrough.Text = ObjInvoice.Note1__IM_Note1;
                txtBoxNo.Text = ObjInvoice.Note2__IM_Note2;
                txtremarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtfromtype.Text = ObjInvoice.Note3__IM_Note3;
                txtLRno.Text = ObjInvoice.LRNo__IM_LRNo;
                // The invoice date is set before the other dates. dtpInvoiceDate_ValueChanged
                // copies the invoice date into the other pickers, so the stored dates assigned on
                // the following lines overwrite that copy and are the values that remain. Each
                // date goes through ToString and Convert.ToDateTime, which parses with the current
                // culture.
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                dtporderdate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                EditChallanDate = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                dtpLRDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                dtpPymtDueDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;

                AmisysItem Item;

                // cmbOANo is searched item by item for the stored order id. The first match sets
                // EditFlag to "T", puts that item's display text in the combo and ends the loop;
                // if nothing matches, the combo keeps its current text.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    // Find in the Item List 
                    for (int i = 0; i < cmbOANo.Items.Count; i++)
                    {
                        Item = new AmisysItem();
                        Item = (AmisysItem)cmbOANo.Items[i];
                        if (ObjInvoice.OrderId__IM_OrderId == Item.Value)
                        {
                            // Set the Search Flag ON for Entry Time  
                            EditFlag = "T";
                            cmbOANo.Text = (cmbOANo.Items[i]).ToString();
                            break;
                        }
                    }
                }

                //  EDIT Gp no
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    // Find in the Item List 
                    for (int i = 0; i < cmbGpNo.Items.Count; i++)
                    {
                        Item = new AmisysItem();
                        Item = (AmisysItem)cmbGpNo.Items[i];
                        // The challan id is compared with the item's value as strings, so the
                        // match must be exact. For example, "12" matches an item whose value is
                        // 12, but "012" does not.
                        if (ObjInvoice.ChallanId__IM_ChallanIds == Item.Value.ToString())
                        {
                            // Set the Search Flag ON for Entry Time  
                            EditFlag = "T";
                            cmbGpNo.Text = (cmbGpNo.Items[i]).ToString();
                            break;
                        }
                    }
                }
                else
                {
                    // With no challan linked, the gate-pass list is replaced by a single "----"
                    // entry with value 0, which Fill_Controls_From_GridView treats as no gate pass
                    // selected.
                    cmbGpNo.Items.Clear();
                    cmbGpNo.Items.Add(new AmisysItem("----", 0));
                    cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                }

                // Only the exact text "Cash" shows as a cash sale; null or any other value shows
                // as a credit sale.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbcash.Text = "Cash Sale";
                }
                else
                {
                    cmbcash.Text = "Credit Sale";
                }

                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();

                if (ObjInvoice.OrderNo__IM_OrderNo != null && ObjInvoice.OrderNo__IM_OrderNo != "")
                {
                    txtorderno.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                }

                if (ObjInvoice.ChallanNo__IM_ChallanNo != null && ObjInvoice.ChallanNo__IM_ChallanNo != "")
                {
                    txtchallanno.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                    EditChallanNO = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                }

                // InvType, InvNo and InvSuffix are taken from the text boxes just filled, so they
                // match the stored numbering. int.Parse means the invoice number must be numeric
                // and within int range, or the catch stops the fill here.
                InvType = txtPrefix.Text;
                InvNo = int.Parse(txtInvNo.Text);
                InvSuffix = txtSuffix.Text;

                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport;

                if (ObjInvoice.PymtDays__IM_PymtDays != 0)
                {
                    txtPaymtDays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                }
                else
                {
                    txtPaymtDays.Text = "0";
                }

                txtPymtterms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks;

                FillSetChargesAndTotal();

                // The received-amount box and its label are shown only for a positive amount. They
                // are not hidden otherwise, so they keep whatever visibility they already had.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                    lblRcvd.Visible = true;
                }
                // The total comes from column 55 of the grid's last row, so the grid must already
                // hold its rows when this runs. With an empty grid the row index is -1, the
                // indexer throws, and the catch reports it.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGV(long Id)
        {
            try
            {
                int Grpid = 0;
                int Invid = 0;

                // blnGridChanged stays false while rows are inserted and becomes true only after
                // the GST recalculation at the end. Delete_RowFrom_ItemGridView checks this flag
                // before recalculating, and if an exception stops the load the flag stays false.
                blnGridChanged = false;
                ABM6_Invoice.Defination.Invoice Obj = new ABM6_Invoice.Defination.Invoice();
                List<InvoiceTransaction> objItem = new List<InvoiceTransaction>();
                ABM6_Item.Item ItemObj = new ABM6_Item.Item();

                objItem = Program.ObjInvoiceDL.Read_InvoiceTransactionForBelnodexEdit(Id);

                // AddColumns runs before any rows are inserted. Lines go in at index iRow + 1, so
                // row 0 is left ahead of them; for example, three transactions fill rows 1, 2 and
                // 3 and get serial numbers 1 to 3 in column 0.
                AddColumns();
                blnGridChanged = false;
                for (int iRow = 0; iRow < objItem.Count; iRow++)
                {
                    dataGridView1.Rows.Insert(iRow + 1, 1);
                    dataGridView1[0, iRow + 1].Value = iRow + 1;
                    // Column 1 holds the selected customer id for every line.
                    // Fill_Controls_From_GridView reads it back as GvId and skips any row whose
                    // column 1 text contains "T".
                    dataGridView1[1, iRow + 1].Value = alstCustomer.SelId;

                    // The line's item id is read into Grpid and used to look up the item. The
                    // group number comes back in Invid, which column 2 stores.
                    Grpid = Convert.ToInt32(objItem[iRow].ItemId__IT_ItemId.ToString());
                    // One item lookup is made per line, and the item supplies the group number and
                    // group name written to columns 2 and 3.
                    ItemObj = Program.ObjItemDL.ReadItem(Grpid);

                    Invid = Convert.ToInt32(ItemObj.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[2, iRow + 1].Value = Invid;
                    dataGridView1[3, iRow + 1].Value = ItemObj.GroupName;
                    dataGridView1[4, iRow + 1].Value = objItem[iRow].ItemId__IT_ItemId;
                    dataGridView1[5, iRow + 1].Value = objItem[iRow].ItemName;
                    dataGridView1[6, iRow + 1].Value = objItem[iRow].SrNo__IT_SrNo;

                    // Column 10 marks the row as an item row with "I". The edit, delete and
                    // renumbering code act only on rows carrying this marker.
                    dataGridView1[10, iRow + 1].Value = "I";

                    dataGridView1[16, iRow + 1].Value = objItem[iRow].Remark1__IT_Remark1;

                    // Columns 17 to 20 hold the order, processed-order, gate-pass and
                    // processed-challan quantities read by Fill_Controls_From_GridView. They start
                    // at zero for every loaded line.
                    dataGridView1[17, iRow + 1].Value = 0;


                    dataGridView1[18, iRow + 1].Value = 0;
                    dataGridView1[19, iRow + 1].Value = 0;
                    dataGridView1[20, iRow + 1].Value = 0;

                    dataGridView1[27, iRow + 1].Value = objItem[iRow].PTS__IT_PTS;
                    dataGridView1[28, iRow + 1].Value = objItem[iRow].Pcs__IT_Pcs;
                    dataGridView1[29, iRow + 1].Value = objItem[iRow].Extra2__IT_Extra2;

                    dataGridView1[30, iRow + 1].Value = objItem[iRow].Flag__IT_Flag;

                    dataGridView1[31, iRow + 1].Value = objItem[iRow].RateType__IT_RateType;

                    // Column 34 holds the rate, which Fill_Controls_From_GridView copies into
                    // txtRate.
                    dataGridView1[34, iRow + 1].Value = objItem[iRow].Rate__IT_Rate;

                    dataGridView1[40, iRow + 1].Value = objItem[iRow].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, iRow + 1].Value = objItem[iRow].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, iRow + 1].Value = objItem[iRow].DisAmt__IT_DisAmt.ToString();

                    // Columns 45 to 52 carry the taxable amount, the CGST, SGST and IGST
                    // percentage and amount pairs, and the total GST. Column 55 holds the line
                    // subtotal, which Fill_ControlsWithData reads from the last row for the
                    // invoice total.
                    dataGridView1[45, iRow + 1].Value = objItem[iRow].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, iRow + 1].Value = objItem[iRow].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, iRow + 1].Value = objItem[iRow].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, iRow + 1].Value = objItem[iRow].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, iRow + 1].Value = objItem[iRow].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, iRow + 1].Value = objItem[iRow].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, iRow + 1].Value = objItem[iRow].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, iRow + 1].Value = objItem[iRow].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, iRow + 1].Value = objItem[iRow].SubTotal__IT_SubTotal.ToString();

                    // Column 56 gets a boolean. It is true only when Extra1 is exactly "T"; null,
                    // empty or any other text gives false.
                    if (objItem[iRow].Extra1__IT_Extra1 != null && objItem[iRow].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (objItem[iRow].Extra1__IT_Extra1 == "T")
                        {
                            dataGridView1[56, iRow + 1].Value = true;
                        }
                        else
                        {
                            dataGridView1[56, iRow + 1].Value = false;
                        }
                    }
                    else
                    {
                        dataGridView1[56, iRow + 1].Value = false;
                    }
                }


                // The grid is passed by reference to InvoiceGridCalculate_GST once, after all
                // lines are inserted, rather than after each row.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow Crrow = new DataGridViewRow();
                Crrow = dataGridView1.CurrentRow;

                // The current row's cells are copied into the entry controls only when all three
                // checks pass: column 10 is non-empty, column 1 text contains no "T", and column
                // 10 is "I". Otherwise nothing changes and Flag stays as it was.
                if (dataGridView1[10, Crrow.Index].Value != null && dataGridView1[10, Crrow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[1, Crrow.Index].Value.ToString().Contains("T") == false)
                    {
                        if (dataGridView1[10, Crrow.Index].Value.ToString() == "I")
                        {
                            // Introw records which row is being edited. GvId and GrpId take the
                            // customer id and group id from columns 1 and 2.
                            Introw = Crrow.Index;

                            GvId = Convert.ToInt64(dataGridView1[1, Crrow.Index].Value.ToString());
                            GrpId = int.Parse(dataGridView1[2, Crrow.Index].Value.ToString());
                            string ItmGrp = dataGridView1[3, Crrow.Index].Value.ToString();
                            cmbGroup.Text = ItmGrp.ToString();

                            alstItem.SelGroup = ItmGrp.ToString();
                            alstItem.SelGroupId = GrpId;

                            int ItemId = int.Parse(dataGridView1[4, Crrow.Index].Value.ToString());

                            string ItmName = dataGridView1[5, Crrow.Index].Value.ToString();
                            alstItem.SelText = ItmName.ToString();
                            alstItem.SelId = ItemId;

                            // When neither an order nor a gate pass is selected ("----" in both
                            // combos), the item and group pickers stay editable. If either one is
                            // linked, both pickers are disabled so the line's item cannot change.
                            if (cmbOANo.Text == "----" && cmbGpNo.Text == "----")
                            {
                                alstItem.Enabled = true;
                                cmbGroup.Enabled = true;
                            }
                            else
                            {
                                alstItem.Enabled = false;
                                cmbGroup.Enabled = false;
                            }

                            // The HSN text from column 11 and the id from column 12 are set
                            // together, and only when column 12 has a value.
                            if (dataGridView1[12, Crrow.Index].Value != null && dataGridView1[12, Crrow.Index].Value.ToString() != "")
                            {
                                alstHSNCode.SelText = dataGridView1[11, Crrow.Index].Value.ToString();
                                alstHSNCode.SelId = long.Parse(dataGridView1[12, Crrow.Index].Value.ToString());
                            }

                            if (dataGridView1[27, Crrow.Index].Value != null && dataGridView1[27, Crrow.Index].Value.ToString() != "")
                            {
                                txtPackingPer.Text = dataGridView1[27, Crrow.Index].Value.ToString();
                            }

                            txtPcs.Text = dataGridView1[28, Crrow.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, Crrow.Index].Value.ToString();

                            // The quantity pair shown depends on the combos. If any gate pass is
                            // selected, columns 19 and 20 are used with the gate-pass label;
                            // otherwise columns 17 and 18 are used with the order label. For
                            // example, order "----" with a gate pass chosen fills txtOrderqty from
                            // column 19. An empty cell leaves its box with its previous text.
                            if (cmbOANo.Text != "----")
                            {
                                if (cmbGpNo.Text != "----")
                                {
                                    lblorder.Visible = false;
                                    lblgp.Visible = true;

                                    if (dataGridView1[19, Crrow.Index].Value != null && dataGridView1[19, Crrow.Index].Value.ToString() != "")
                                    {
                                        txtOrderqty.Text = dataGridView1[19, Crrow.Index].Value.ToString();
                                    }

                                    if (dataGridView1[20, Crrow.Index].Value != null && dataGridView1[20, Crrow.Index].Value.ToString() != "")
                                    {
                                        txtrcvdqty.Text = dataGridView1[20, Crrow.Index].Value.ToString();
                                    }
                                }
                                else
                                {
                                    lblorder.Visible = true;
                                    lblgp.Visible = false;

                                    if (dataGridView1[17, Crrow.Index].Value != null && dataGridView1[17, Crrow.Index].Value.ToString() != "")
                                    {
                                        txtOrderqty.Text = dataGridView1[17, Crrow.Index].Value.ToString();
                                    }

                                    if (dataGridView1[18, Crrow.Index].Value != null && dataGridView1[18, Crrow.Index].Value.ToString() != "")
                                    {
                                        txtrcvdqty.Text = dataGridView1[18, Crrow.Index].Value.ToString();
                                    }
                                }
                            }
                            else if (cmbOANo.Text == "----" && cmbGpNo.Text != "----")
                            {
                                lblorder.Visible = false;
                                lblgp.Visible = true;

                                if (dataGridView1[19, Crrow.Index].Value != null && dataGridView1[19, Crrow.Index].Value.ToString() != "")
                                {
                                    txtOrderqty.Text = dataGridView1[19, Crrow.Index].Value.ToString();
                                }

                                if (dataGridView1[20, Crrow.Index].Value != null && dataGridView1[20, Crrow.Index].Value.ToString() != "")
                                {
                                    txtrcvdqty.Text = dataGridView1[20, Crrow.Index].Value.ToString();
                                }
                            }
                            else
                            {
                                lblorder.Visible = true;
                                lblgp.Visible = false;

                                if (dataGridView1[17, Crrow.Index].Value != null && dataGridView1[17, Crrow.Index].Value.ToString() != "")
                                {
                                    txtOrderqty.Text = dataGridView1[17, Crrow.Index].Value.ToString();
                                }

                                if (dataGridView1[18, Crrow.Index].Value != null && dataGridView1[18, Crrow.Index].Value.ToString() != "")
                                {
                                    txtrcvdqty.Text = dataGridView1[18, Crrow.Index].Value.ToString();
                                }
                            }

                            // The four quantity fields are updated only from non-empty cells, so
                            // an empty cell leaves that field with its value from an earlier row.
                            if (dataGridView1[17, Crrow.Index].Value != null && dataGridView1[17, Crrow.Index].Value.ToString() != "")
                            {
                                orderQty1 = Convert.ToDouble(dataGridView1[17, Crrow.Index].Value.ToString());
                            }

                            if (dataGridView1[19, Crrow.Index].Value != null && dataGridView1[19, Crrow.Index].Value.ToString() != "")
                            {
                                gatepassqty = Convert.ToDouble(dataGridView1[19, Crrow.Index].Value.ToString());
                            }

                            if (dataGridView1[18, Crrow.Index].Value != null && dataGridView1[18, Crrow.Index].Value.ToString() != "")
                            {
                                ProceeOrderQty = Convert.ToDouble(dataGridView1[18, Crrow.Index].Value.ToString());
                            }

                            if (dataGridView1[20, Crrow.Index].Value != null && dataGridView1[20, Crrow.Index].Value.ToString() != "")
                            {
                                ProcessChallanQty = Convert.ToDouble(dataGridView1[20, Crrow.Index].Value.ToString());
                            }

                            if (dataGridView1[16, Crrow.Index].Value == null)
                            {
                                txtItemRemarks.Text = "";
                            }
                            else
                            {
                                txtItemRemarks.Text = dataGridView1[16, Crrow.Index].Value.ToString();
                            }

                            // pending
                            double orderqty = 0;
                            double rcvdqty = 0;

                            if (txtOrderqty.Text != null && txtOrderqty.Text != "")
                            {
                                orderqty = Convert.ToDouble(txtOrderqty.Text);
                            }

                            if (txtrcvdqty.Text != null && txtrcvdqty.Text != "")
                            {
                                rcvdqty = Convert.ToDouble(txtrcvdqty.Text);
                            }

                            double dblPending = orderqty - rcvdqty;

                            txtpendingqty.Text = dblPending.ToString();

                            if (dataGridView1[40, Crrow.Index].Value != null && dataGridView1[40, Crrow.Index].Value.ToString() != "")
                            {
                                txtDiscper.Text = dataGridView1[40, Crrow.Index].Value.ToString();
                            }

                            // The GST percentages come from columns 46, 48 and 50, and each is
                            // copied only when its cell has a value.
                            if (dataGridView1[46, Crrow.Index].Value != null && dataGridView1[46, Crrow.Index].Value.ToString() != "")
                            {
                                txtcgstper.Text = dataGridView1[46, Crrow.Index].Value.ToString();
                            }

                            if (dataGridView1[48, Crrow.Index].Value != null && dataGridView1[48, Crrow.Index].Value.ToString() != "")
                            {
                                txtsgstper.Text = dataGridView1[48, Crrow.Index].Value.ToString();
                            }

                            if (dataGridView1[50, Crrow.Index].Value != null && dataGridView1[50, Crrow.Index].Value.ToString() != "")
                            {
                                txtIgstPer.Text = dataGridView1[50, Crrow.Index].Value.ToString();
                            }

                            // Flag "E" marks a line as loaded for editing, and
                            // dataGridView1_UserDeletingRow refuses deletions while it is set. It
                            // is set only after every earlier copy has succeeded.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_SequenceNo()
        {
            try
            {
                /*
                 * Delete Method to Set the Serial Number
                 */
                long nRows = dataGridView1.Rows.Count;
                // Each row whose column 10 is "I" gets its own row index as its serial number.
                // Because lines start at row 1, the remaining lines after a deletion number 1, 2,
                // 3 and so on in grid order.
                for (int iRow = 0; iRow < nRows; iRow++)
                {
                    if (dataGridView1[10, iRow].Value.ToString() == "I")
                    {
                        dataGridView1[0, iRow].Value = iRow;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // This runs after a row is removed: totals are recalculated first, then serial
                // numbers are reassigned from the row positions.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While a line is loaded for editing, the deletion is cancelled, the row is made
                // visible again, and the handler returns before any confirmation is asked.
                if (Flag == "E")
                {
                    System.Windows.Forms.MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true; e.Row.Visible = true;
                    return;
                }

                // The row checked is the row being deleted, e.Row.
                int CurentRow = e.Row.Index;

                string strFlag = "";
                // Only item rows (column 10 "I") can be deleted. Any other row is cancelled and
                // stays visible.
                if (dataGridView1[10, CurentRow].Value.ToString() == "I")
                {
                    strFlag = "T";
                }


                if (strFlag == "T")
                {
                    // For Item
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The confirmation and the cancel decision happen inside
                    // Delete_RowFrom_ItemGridView, which receives the same event args.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true; e.Row.Visible = true;
                    return;
                }

                // This recalculation runs before the row is actually removed, including when the
                // user answered No. UserDeletedRow recalculates again after a real removal.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Yes lets the deletion proceed; if blnGridChanged is true (the grid has finished
                // loading), it also sets DeleteFlag to "T" and recalculates. No cancels the
                // deletion and makes the row visible again.
                DialogResult ans = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (ans)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            DeleteFlag = "T";
                            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                        }
                        break;

                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel) { e.Row.Visible = true; }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Keypress Function-----
        private void txtPaymtDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            /*
             * For Validation of Text box
             * Accept Only Numeric
             */

            try
            {
                // Only the digits 0 to 9 and backspace (character code 8) are accepted. Every
                // other character, including a decimal point or minus sign, is swallowed, so the
                // box takes whole non-negative numbers typed by key.
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (int)e.KeyChar == 8)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            /*
             * For Validation of Text box
             * Accept Only Numeric
             */

            try
            {
                // The same digits-and-backspace filter applies here, because Fill_ControlsWithData
                // and the numbering fields read this box with int.Parse.
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (int)e.KeyChar == 8)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion End of Keypress Function-

        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> ListUnit = new List<UnitMaster>();

                // Units are loaded into cmbUnit as text and id pairs in the order returned, and
                // the first unit is selected. If there are no units, the combo is left empty with
                // no selection.
                ListUnit = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();

                if (ListUnit.Count > 0)
                {
                    for (int i = 0; i < ListUnit.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(ListUnit[i].Unit__UM_Unit.ToString(), ListUnit[i].UnitID__UM_Id));
                    }

                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Any change to the invoice date is copied into every other date picker,
                // overwriting dates chosen earlier. Fill_ControlsWithData relies on this order by
                // setting the invoice date before the stored dates.
                dtporderdate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpOADate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpGPDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpChallanDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpPymtDueDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpChallanDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpLRDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPymtterms_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Ecode = txtPymtterms.Text.ToString();
                AmisysItem item;
                // Any key pressed in the payment terms box opens a modal pick list titled "Payment
                // Remarks" with keyword number 24.
                ABM_6.MDI.frmList objList = new ABM_6.MDI.frmList();
                objList.strKeyCode = "Payment Remarks";
                objList.intKeyNo = 24;
                // A letter key A to Z (key codes 65 to 90) is passed as the list's starting text.
                // The second check repeats the same test and clears the starting text for any
                // other key.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    objList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objList.InputText = "";
                }

                List<Keyword> ListKeyword = new List<Keyword>();
                // Keyword group 24, the same number given to intKeyNo, supplies the entries as
                // value and group-number pairs.
                ListKeyword = Program.ObjKeywordDL.FillList(24);
                List<AmisysItem> MyList = new List<AmisysItem>();
                for (int i = 0; i < ListKeyword.Count; i++)
                {
                    MyList.Add(new AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, ListKeyword[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = MyList;
                // The list opens at a fixed offset from gbWork and is 300 by 350 in size.
                objList.X_Axis = this.gbWork.Location.X + 615;
                objList.Y_Axis = this.gbWork.Location.Y + 165;
                objList.W_Width = 300;
                objList.H_Height = 350;
                objList.ShowDialog();
                // The chosen item's text replaces the box, and a TAB keystroke moves focus on. If
                // SelItem is null, reading Text throws and the catch shows and logs the error.
                item = objList.SelItem;
                txtPymtterms.Text = item.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

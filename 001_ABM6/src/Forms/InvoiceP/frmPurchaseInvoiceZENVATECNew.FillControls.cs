/*
 * Loads a stored purchase invoice into this form's header fields, combo boxes and item grid, and
 * moves a selected grid row into the item editing controls. Fill_ControlsWithDataForDirectInvoice
 * reads an invoice and its gate-pass lines through ObjPurchaseDL, fills the grid itself and then
 * calls FillSetChargesAndTotalNew. Fill_ControlsWithData fills only the header and totals, and
 * FillGV fills the grid from the invoice's saved transactions. Every grid row that represents an
 * item gets "I" in column 10; Fill_Controls_From_GridView and Fill_SequenceNo act only on those
 * rows. Every method catches any exception, shows the message and writes it to the exception log,
 * so controls set before the failing line keep their new values.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using ABM6_Invoice;
using System.Collections.Generic;
using Weldano;
using System.Linq;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM_6.Forms;
using ABM6_Voucher;
using System.Reflection;
using ABM6_Voucher.Defination;



namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInvoiceZENVATECNew : Form
    {
        /// <summary>
        /// Opens an invoice in direct mode: the gate-pass, order-number and order-no controls are
        /// locked, DirectFlag becomes "T", and the item grid is filled here rather than by FillGV.
        /// The customer must be set before the row loop, because every row copies
        /// alstCustomer.SelId into column 1.
        /// </summary>
        public void Fill_ControlsWithDataForDirectInvoice(long Id)
        {
            try{
                // InvoiceId and the fields below are shared with the rest of the form, so they are
                // set before any control is filled.
                InvoiceId = Id;
                cmbGpNo.Enabled = false;
                cmbOANo.Enabled = false;
                txtorderno.Enabled = false;
                DirectFlag = "T";
                ObjInvoice = ObjPurchaseDL.Read_DirectInvoice_ZENVATEC(Id);
                // Items[0] is the entry just added only if the combo held no items before this
                // call.
                cmbGpNo.Items.Add(ObjInvoice.Remarks3__IM_Remarks3);
                cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                
                // The stored challan id text gets a trailing comma, so "15" becomes "15,".
                DirectInvoicechallanid = ObjInvoice.ChallanId__IM_ChallanIds + ",";
               
                custrefno = ObjInvoice.OtherRef__IM_OtherRef.ToString();
                // EDITOrderId is only written when the invoice has an order; otherwise it keeps
                // whatever value it already had, and that value is passed to the transaction read
                // below.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    EDITOrderId = long.Parse(ObjInvoice.OrderId__IM_OrderId.ToString());
                }
                
                // When CustName is null both the customer name and id are left unchanged.
                if (ObjInvoice.CustName != null)
                {
                    alstCustomer.SelText = ObjInvoice.CustName.ToString();
                    alstCustomer.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
                }

               
                txtFrom.Text = ObjInvoice.From__IM_From;
                txtTo.Text = ObjInvoice.To__IM_To;
                txtdocthrough.Text = ObjInvoice.Note1__IM_Note1;
                txtBoxNo.Text = ObjInvoice.Note2__IM_Note2;
                txtremarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtfromtype.Text = ObjInvoice.Note3__IM_Note3;
                txtSuppRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtLRno.Text = ObjInvoice.LRNo__IM_LRNo;
                // A payment-days value of 0 is shown as the literal "0".
                if (ObjInvoice.PymtDays__IM_PymtDays != 0)
                {
                    txtPaymtDays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                }
                else
                {
                    txtPaymtDays.Text = "0";
                }

                txtPymtterms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks;
                // Each date goes through ToString and Convert.ToDateTime; if a value cannot be
                // parsed, the exception jumps to the catch and every later field stays unfilled.
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                dtporderdate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());

                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                EditChallanDate = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                dtpLRDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                // The payment due date picker is filled from EntryDate.
                dtpPymtDueDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString()); 
                // The gate-pass date comes from the Remarks2 text, so that text must parse as a
                // date.
                dtpGPDate.Value=Convert.ToDateTime( ObjInvoice.Remarks2__IM_Remarks2);
                
                
              // The order combo is matched by comparing each item's AmisysItem.Value with the
              // order id, and the first match is selected. If nothing matches, the text is left as
              // it was.
              if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    for (int i = 0; i < cmbOANo.Items.Count; i++)
                    {
                        Weldano.AmisysItem amiS = new Weldano.AmisysItem();
                        amiS = (AmisysItem)cmbOANo.Items[i];
                        if (ObjInvoice.OrderId__IM_OrderId == amiS.Value)
                        {
                            cmbOANo.Text = cmbOANo.Items[i].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    // With no order (id 0), the list is replaced by one "----" placeholder whose
                    // value is 0. Fill_Controls_From_GridView tests the combo text against "----".
                    cmbOANo.Items.Clear();
                    cmbOANo.Items.Add(new AmisysItem("----", 0));
                    cmbOANo.Text = cmbOANo.Items[0].ToString();
                }

                // The sales account is found the same way, by value, and the first match is
                // selected.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    Weldano.AmisysItem amiS = new Weldano.AmisysItem();
                    amiS = (Weldano.AmisysItem)cmbSales.Items[i];
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == amiS.Value)
                    {
                        cmbSales.Text = cmbSales.Items[i].ToString();
                        break;
                    }
                }
                
                // Only the exact string "Cash" selects "Cash Sale"; any other value, including
                // null, gives "Credit Sale".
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

                txtchallanno.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();

                InvType = txtPrefix.Text;
                // int.Parse throws when the invoice number text is not a plain integer; the catch
                // then ends the method before the grid is filled.
                InvNo = int.Parse(txtInvNo.Text);
                InvSuffix = txtSuffix.Text;

                if (ObjInvoice.PymtDays__IM_PymtDays != 0)
                {
                    txtPaymtDays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                }
                else
                {
                    txtPaymtDays.Text = "0";
                }
                txtPymtterms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks;

                ///read order detail in grid view
                
                ABM6_Item.ItemGroup objGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                List<ABM6_Invoice.Defination.PurchaseTransaction> objlstPurchaseTrans = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                // Loads the gate-pass transactions for the current EDITOrderId together with this
                // invoice id; each entry becomes one grid row.
                objlstPurchaseTrans = ObjPurchaseDL.Read_GatePassTransactionForDirectInvoiceBallageeEdit(EDITOrderId, Id);


                for (int i = 0; i < objlstPurchaseTrans.Count; i++)
                {

                    // Rows are inserted from index 1 onward, so the grid must already hold at
                    // least one row. Row numbers in column 0 start at 1 (i + 1), the same
                    // numbering Fill_SequenceNo produces from the row index.
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;

                    int MainItemId;
                    MainItemId = Convert.ToInt32(objlstPurchaseTrans[i].ItemId__IT_ItemId.ToString());
                    // One item lookup per row supplies the group number and group name for columns
                    // 2 and 3.
                    objItem = Program.ObjItemDL.ReadItem(MainItemId);
                    int gno;
                    gno = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[2, i + 1].Value = gno;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = objlstPurchaseTrans[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = objlstPurchaseTrans[i].ItemName;
                    dataGridView1[6, i + 1].Value = objlstPurchaseTrans[i].SrNo__IT_SrNo;
                    dataGridView1[8, i + 1].Value = objlstPurchaseTrans[i].ChallanId__IT_ChallanId;

                    // The "I" marker in column 10 is what lets Fill_Controls_From_GridView and
                    // Fill_SequenceNo treat this row as an item.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = objlstPurchaseTrans[i].Remark1__IT_Remark1;
                    // Columns 17 to 20 hold the quantities that the editor later shows as ordered
                    // and received. Columns 17/18 are the order pair and 19/20 the gate-pass pair.
                    dataGridView1[17, i + 1].Value = objlstPurchaseTrans[i].Pcs__IT_Pcs;
                    dataGridView1[18, i + 1].Value = objlstPurchaseTrans[i].Mtrs__IT_Mtrs;
                    dataGridView1[19, i + 1].Value = objlstPurchaseTrans[i].MRP__IT_MRP;

                    dataGridView1[20, i + 1].Value = objlstPurchaseTrans[i].InvQty__IT_InvQty;
                    double x = 0, y = 0;
                    if (dataGridView1[17, i + 1].Value != null && dataGridView1[17, i + 1].Value.ToString() != "")
                    { x = Convert.ToDouble(dataGridView1[17, i + 1].Value.ToString()); }
                    if (dataGridView1[18, i + 1].Value != null && dataGridView1[18, i + 1].Value.ToString() != "")
                    { y = Convert.ToDouble(dataGridView1[18, i + 1].Value.ToString()); }
                    // In this direct path column 28 gets PTR and column 31 gets the fixed "M".
                    // FillGV puts Pcs and the stored rate type in those columns instead.
                    dataGridView1[28, i + 1].Value = objlstPurchaseTrans[i].PTR__IT_PTR;
                    dataGridView1[29, i + 1].Value = objlstPurchaseTrans[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = objlstPurchaseTrans[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = "M";
                    dataGridView1[34, i + 1].Value = objlstPurchaseTrans[i].Rate__IT_Rate;
                    // Column 36 is true only when Extra1 is exactly "T"; null, empty or any other
                    // text gives false.
                    if (objlstPurchaseTrans[i].Extra1__IT_Extra1 != null && objlstPurchaseTrans[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (objlstPurchaseTrans[i].Extra1__IT_Extra1 == "T") { dataGridView1[36, i + 1].Value = true; }
                        else { dataGridView1[36, i + 1].Value = false; }
                    }
                    else { dataGridView1[36, i + 1].Value = false; }                    
                }
                // Charges and totals are worked out only after every row has been inserted.
                FillSetChargesAndTotalNew();
              
                // The two summary boxes take their values from whichever row is last once the
                // charges step has run. A null cell there throws in ToString and is reported by
                // the catch.
                int n = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, n - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, n - 1].Value.ToString();
               
            }
            catch (Exception err)
            {
                // The log line combines the form name, the name of the running method, the
                // exception message and its source. The same text is shown to the user and then
                // written to the log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a regular (non-direct) invoice: it fills header controls, selects the matching
        /// order, gate-pass and sales-account entries, locks the customer when the invoice is tied
        /// to an order or challan, and then computes charges. Item rows are not added here; FillGV
        /// does that.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {

                InvoiceId = Id;
                ObjInvoice = ObjPurchaseDL.Read_Invoice_For_ZENVATEC(Id);

                // A non-empty challan id must be a plain number, or long.Parse throws. For
                // example, "15" sets both Challanid and EDITGpId to 15.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    Challanid = long.Parse(ObjInvoice.ChallanId__IM_ChallanIds.ToString());
                    EDITGpId = Challanid;
                }
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                { EDITOrderId = long.Parse(ObjInvoice.OrderId__IM_OrderId.ToString()); }

               
                if (ObjInvoice.CustName != null)
                {
                    alstCustomer.SelText = ObjInvoice.CustName.ToString();
                    alstCustomer.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
                }

              
                // Agent and transport are copied without null checks, unlike the customer; a null
                // AgentName or TransportName throws and ends the fill.
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                alstAgent.SelId = Convert.ToInt32(ObjInvoice.AgentId__IM_AgentId.ToString());

                    alstTransport.SelText = ObjInvoice.TransportName.ToString();
                    alstTransport.SelId = int.Parse(ObjInvoice.TransportId__IM_TransportId.ToString());

                txtFrom.Text = ObjInvoice.From__IM_From;
                txtTo.Text = ObjInvoice.To__IM_To;
                txtdocthrough.Text = ObjInvoice.Note1__IM_Note1;
                txtBoxNo.Text = ObjInvoice.Note2__IM_Note2;
                txtremarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtfromtype.Text = ObjInvoice.Note3__IM_Note3;
                txtSuppRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtLRno.Text = ObjInvoice.LRNo__IM_LRNo;



                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                dtporderdate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());

                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                EditChallanDate= Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                dtpLRDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                dtpPymtDueDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString()); 

                // EditFlag becomes "T" only when the stored order id matches a combo item; with no
                // match the flag and the text are left unchanged.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    for (int i = 0; i < cmbOANo.Items.Count; i++)
                    {
                        Weldano.AmisysItem amiS = new Weldano.AmisysItem();
                        amiS = (AmisysItem)cmbOANo.Items[i];
                        if (ObjInvoice.OrderId__IM_OrderId == amiS.Value)
                        {
                            EditFlag = "T";
                            cmbOANo.Text = cmbOANo.Items[i].ToString();
                            break;
                        }
                    }
                }

                ///for challan
               if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" )
                {
                    for (int i = 0; i < cmbGpNo.Items.Count; i++)
                    {
                        Weldano.AmisysItem amiS = new Weldano.AmisysItem();
                        amiS = (AmisysItem)cmbGpNo.Items[i];
                        if (ObjInvoice.ChallanId__IM_ChallanIds == amiS.Value.ToString())
                        {
                            EditFlag = "T";
                            cmbGpNo.Text = cmbGpNo.Items[i].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    // With no challan id, the gate-pass list becomes a single "----" entry with
                    // value 0.
                    cmbGpNo.Items.Clear();
                    cmbGpNo.Items.Add(new AmisysItem("----", 0));
                    cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                }

                // The customer list is disabled when the invoice has an order, or a challan id
                // other than empty or "0". Nothing in this method enables it again.
                if (ObjInvoice.OrderId__IM_OrderId > 0)
                {
                    alstCustomer.Enabled = false;
                }
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    if (ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                    {
                      
                        alstCustomer.Enabled = false;
                       
                    }
                }


                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    Weldano.AmisysItem amiS = new Weldano.AmisysItem();
                    amiS = (AmisysItem)cmbSales.Items[i];
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == amiS.Value)
                    {
                        cmbSales.Text = cmbSales.Items[i].ToString();
                        break;
                    }
                }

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

              
                // An empty order or challan number leaves that text box, and EditChallanNO, at its
                // earlier value.
                if (ObjInvoice.OrderNo__IM_OrderNo != null && ObjInvoice.OrderNo__IM_OrderNo != "")
                {
                    txtorderno.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                }

                if (ObjInvoice.ChallanNo__IM_ChallanNo != null && ObjInvoice.ChallanNo__IM_ChallanNo != "")
                {
                    txtchallanno.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                    EditChallanNO = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();

                }
                // InvType, InvNo and InvSuffix keep the invoice's numbering as loaded. As in the
                // direct path, a non-integer invoice number ends the method at int.Parse.
                InvType = txtPrefix.Text;
                InvNo = int.Parse(txtInvNo.Text);
                InvSuffix = txtSuffix.Text;


                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                if (ObjInvoice.PymtDays__IM_PymtDays != 0)
                {
                    txtPaymtDays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                }
                else
                {
                    txtPaymtDays.Text = "0";
                }
                txtPymtterms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks;


                // Charges are computed before the received amount and bill total are shown, and
                // the stored BillAmt then sets txtTotal.
                FillSetChargesAndTotalNew();

                // The received-amount box and its label are made visible only for a positive
                // amount; at zero or below their visibility is not changed.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                    lblRcvd.Visible = true;
                }
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
               
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the item grid from the invoice's saved transactions. blnGridChanged is held
        /// false while rows are written and set true only at the end, so an exception part-way
        /// through leaves it false.
        /// </summary>
        public void FillGV(long Id)
        {
            try
            {                     
                int Gno = 0, Id1 = 0;
                blnGridChanged = false;
                Purchase objPur = new Purchase();
                List<PurchaseTransaction> objLstPurTrans = new List<PurchaseTransaction>();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                // One transaction per saved invoice line; an empty list adds no rows, but the
                // charge calculation below still runs.
                objLstPurTrans = ObjPurchaseDL.Read_InvoiceTransactionForBallageeEdit(Id);

                // AddColumns runs before any row is written, because the cell writes below use
                // fixed column indexes up to 36.
                AddColumns();

                blnGridChanged = false;
                for (int i = 0; i < objLstPurTrans.Count; i++)
                {
                    // As in the direct path, rows go in from index 1 onward and column 0 holds i +
                    // 1.
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;


                    Id1 = Convert.ToInt32(objLstPurTrans[i].ItemId__IT_ItemId.ToString());
                    objItem = Program.ObjItemDL.ReadItem(Id1);
                    Gno = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[2, i + 1].Value = Gno;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = objLstPurTrans[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = objLstPurTrans[i].ItemName;
                    dataGridView1[6, i + 1].Value = objLstPurTrans[i].SrNo__IT_SrNo;

                    dataGridView1[10, i + 1].Value = "I";
                    // Column 7 gets Desc2 here; the editor later shows it in txtDesign.
                    dataGridView1[7, i + 1].Value = objLstPurTrans[i].Desc2__IT_Desc2;
                    dataGridView1[16, i + 1].Value = objLstPurTrans[i].Remark1__IT_Remark1;
                    // The four quantity columns (17–20) are set to 0 here, so an editor opened on
                    // one of these rows shows 0 ordered and 0 received, and therefore a pending
                    // figure of 0.
                    dataGridView1[17, i + 1].Value = 0;
                    dataGridView1[18, i + 1].Value = 0;
                    dataGridView1[19, i + 1].Value = 0;
                    dataGridView1[20, i + 1].Value = 0;

                    // Column 28 gets Pcs, which the editor shows in txtPcs. Column 35 gets the
                    // line's stored SubTotal.
                    dataGridView1[28, i + 1].Value = objLstPurTrans[i].Pcs__IT_Pcs;
                    dataGridView1[29, i + 1].Value = objLstPurTrans[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = objLstPurTrans[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = objLstPurTrans[i].RateType__IT_RateType;
                    dataGridView1[34, i + 1].Value = objLstPurTrans[i].Rate__IT_Rate;
                    dataGridView1[35, i + 1].Value = objLstPurTrans[i].SubTotal__IT_SubTotal;

                    // Same rule as the direct path: column 36 is true only for an Extra1 of
                    // exactly "T".
                    if (objLstPurTrans[i].Extra1__IT_Extra1 != null && objLstPurTrans[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (objLstPurTrans[i].Extra1__IT_Extra1 == "T")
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
                }
              
                // The grid is passed by reference with the mode "F" once all rows are in place;
                // the next line then switches blnGridChanged back on.
                AmiGridView.InvoiceGridCalculate_EveryCharge(ref dataGridView1, "F");

                blnGridChanged = true;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row into the item editor. It acts only when column 10 holds "I"
        /// and the column 1 text has no 'T'. A null column 1 throws in ToString, which the catch
        /// reports.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            { 
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {

                    if (!dataGridView1[1, dr.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            // Introw and GvId record which row and which column 1 value are being
                            // edited, for use elsewhere in the form.
                            Introw = dr.Index;
                            GvId = Convert.ToInt64(dataGridView1[1, dr.Index].Value.ToString());
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                            string strGroup = dataGridView1[3, dr.Index].Value.ToString();
                    
                            cmbGroup.Text = strGroup.ToString();
                            alstItem.SelGroup = strGroup.ToString();
                            alstItem.SelGroupId = GrpId;
                            int ItemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            string strItem = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = strItem.ToString();
                            alstItem.SelId = ItemId;
                            
                          

                            // Group and item can be changed only when both the order combo and the
                            // gate-pass combo show "----"; otherwise they are locked to what the
                            // row already holds.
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

                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();

                            // The quantity pair depends only on the gate-pass combo: with a gate
                            // pass selected, columns 19/20 are shown and lblgp is visible;
                            // otherwise columns 17/18 are shown with lblorder. The order combo
                            // changes which branch runs, not the result.
                            if (cmbOANo.Text != "----")
                            {
                                if (cmbGpNo.Text != "----")
                                {
                                    lblorder.Visible = false;
                                    lblgp.Visible = true;
                                    if (dataGridView1[19, dr.Index].Value != null && dataGridView1[19, dr.Index].Value.ToString() != "")
                                    {
                                        txtOrderqty.Text = dataGridView1[19, dr.Index].Value.ToString();
                                    }
                                    if (dataGridView1[20, dr.Index].Value != null && dataGridView1[20, dr.Index].Value.ToString() != "")
                                    {
                                        txtrcvdqty.Text = dataGridView1[20, dr.Index].Value.ToString();
                                    }
                                }
                                else
                                {
                                    lblorder.Visible = true;
                                    lblgp.Visible = false;
                                    // A null or empty cell leaves the text box holding its earlier
                                    // text, which then feeds the pending figure below.
                                    if (dataGridView1[17, dr.Index].Value != null && dataGridView1[17, dr.Index].Value.ToString() != "")
                                    {
                                        txtOrderqty.Text = dataGridView1[17, dr.Index].Value.ToString();
                                    }
                                    if (dataGridView1[18, dr.Index].Value != null && dataGridView1[18, dr.Index].Value.ToString() != "")
                                    {
                                        txtrcvdqty.Text = dataGridView1[18, dr.Index].Value.ToString();
                                    }
                                }
                            }
                            else if (cmbOANo.Text == "----" && cmbGpNo.Text != "----")
                            {
                                lblorder.Visible = false;
                                lblgp.Visible = true;
                                if (dataGridView1[19, dr.Index].Value != null && dataGridView1[19, dr.Index].Value.ToString() != "")
                                {
                                    txtOrderqty.Text = dataGridView1[19, dr.Index].Value.ToString();
                                }
                                if (dataGridView1[20, dr.Index].Value != null && dataGridView1[20, dr.Index].Value.ToString() != "")
                                {
                                    txtrcvdqty.Text = dataGridView1[20, dr.Index].Value.ToString();
                                }
                            }
                            else
                            {
                                lblorder.Visible = true;
                                lblgp.Visible = false;
                                if (dataGridView1[17, dr.Index].Value != null && dataGridView1[17, dr.Index].Value.ToString() != "")
                                {
                                    txtOrderqty.Text = dataGridView1[17, dr.Index].Value.ToString();
                                }
                                if (dataGridView1[18, dr.Index].Value != null && dataGridView1[18, dr.Index].Value.ToString() != "")
                                {
                                    txtrcvdqty.Text = dataGridView1[18, dr.Index].Value.ToString();
                                }
                            }


                            // These four fields keep the row's raw order, gate-pass,
                            // processed-order and processed-challan quantities whichever pair is
                            // on display. Each one is written only when its cell has a value.
                            if (dataGridView1[17, dr.Index].Value != null && dataGridView1[17, dr.Index].Value.ToString() != "")
                            {
                                orderQty1 = Convert.ToDouble(dataGridView1[17, dr.Index].Value.ToString());
                            }

                            if (dataGridView1[19, dr.Index].Value != null && dataGridView1[19, dr.Index].Value.ToString() != "")
                             {
                                gatepassqty = Convert.ToDouble(dataGridView1[19, dr.Index].Value.ToString());
                             }

                            if (dataGridView1[18, dr.Index].Value != null && dataGridView1[18, dr.Index].Value.ToString() != "")
                            {
                                ProceeOrderQty = Convert.ToDouble(dataGridView1[18, dr.Index].Value.ToString());
                            }
                            if (dataGridView1[20, dr.Index].Value != null && dataGridView1[20, dr.Index].Value.ToString() != "")
                            {
                                ProcessChallanQty = Convert.ToDouble(dataGridView1[20, dr.Index].Value.ToString());
                            }

                            if (dataGridView1[16, dr.Index].Value == null) { txtItemRemarks.Text = ""; }
                            else { txtItemRemarks.Text = dataGridView1[16, dr.Index].Value.ToString(); }
                            if (dataGridView1[7, dr.Index].Value == null) { txtDesign.Text = ""; }
                            else { txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString(); }

                            // The pending quantity is shown quantity minus received quantity,
                            // parsed from the text boxes. For example, 10 and 4 give 6, and an
                            // empty box counts as 0.
                            double xx = 0, yy = 0;
                            if (txtOrderqty.Text != null && txtOrderqty.Text != "")
                            {
                                xx = Convert.ToDouble(txtOrderqty.Text);
                            }
                            if (txtrcvdqty.Text != null && txtrcvdqty.Text != "")
                            {
                                yy = Convert.ToDouble(txtrcvdqty.Text);
                            }
                            double zz = xx - yy;
                            txtpendingqty.Text = zz.ToString();
                            // Flag becomes "E" only after a row has been loaded into the editor.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renumbers column 0 of item rows with the row's own index, so the first item row after
        /// row 0 gets 1. Rows without "I" keep their number. A null in column 10 throws, and the
        /// catch stops numbering at that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long count = dataGridView1.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            dataGridView1[0, i].Value = i;
                        }
                    
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Loads a purchase invoice's data into the form and moves item data between the item grid and the
 * entry controls. Fill_TransactionINvoice turns delivery-note item lists into grid rows, looking
 * up each item's group through Program.ObjItemDL. Fill_ControlsWithData reads one saved purchase
 * into the ObjInvoice field, fills the header controls, then calls Fillgv and
 * FillSetChargesAndTotal. Clear_Controls resets the form and reloads defaults from the company INI
 * file. Item rows carry "I" in column 10, and Fill_Controls_From_GridView, Fill_SequenceNo and the
 * loader all rely on that tag. Every method catches its own exceptions, shows the message and
 * writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using ObbeNix;
using System.Reflection;
using System.Linq;

using Weldano;
using ABM6_Challan.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;

using IxveRix;
using ClassLibrary1;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewZALMEVEL : Form
    {
        #region Function Fillcontrol_with_TransactionInvoice
        /// <summary>
        /// This function fill controls with transaction invoice
        /// </summary>
        /// <param name="ObjlstChallanTran"></param>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            // On an exception the rows already inserted stay in the grid, so a failure partway
            // leaves a partly filled grid rather than an empty one.
            try
            {
                int ItemId;
                int ItemGrpId;

                // These first instances are placeholders only; both are replaced for each item
                // line by ReadItem and ReadGrpItem.
                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                int LoopCount = ObjlstChallanTran.Count;
                int RowNo = 0;
                // AddColumns clears the grid, so it runs once, before the first insert, and the
                // grid has its columns before any cell is written.
                AddColumns();
                // The outer loop walks the delivery notes and the inner loop walks each note's
                // item lines. An empty list, or notes with no items, leaves the grid with only
                // what AddColumns produced.
                for (int transInvoiceCount = 0; transInvoiceCount < LoopCount; transInvoiceCount++)
                {
                    for (int ch = 0; ch < ObjlstChallanTran[transInvoiceCount].ItemDetail.Count; ch++)
                    {
                        // RowNo runs on across delivery notes, so each note's items follow those
                        // of the notes before it and row 0 stays on top.
                        RowNo++;
                        // Inserts one row at index RowNo, so the grid must already hold at least
                        // RowNo rows. For example, notes with 2 and 1 items insert rows at 1, 2
                        // and 3 and number them 1, 2 and 3.
                        dataGridView1.Rows.Insert(RowNo, 1);

                        // The sequence number counts the lines of the whole grid.
                        dataGridView1[0, RowNo].Value = RowNo; //Sequence No.

                        // The id goes through ToString before Convert.ToInt32, so a value that is
                        // not an integer string throws FormatException, which the catch below
                        // reports.
                        ItemId = Convert.ToInt32((ObjlstChallanTran[transInvoiceCount].ItemDetail[ch].ItemId__IT_ItemId).ToString());

                        // The item is read only to get its group number; that group is then read
                        // so that its name can go into column 3.
                        ObjItem = Program.ObjItemDL.ReadItem(ItemId);

                        ItemGrpId = Convert.ToInt32((ObjItem.GroupNo__IM_GrpNo).ToString());
                        ObjItemGroup = Program.ObjItemDL.ReadGrpItem(ItemGrpId);

                        // Column 1 is set to "1". Fill_Controls_From_GridView skips rows whose
                        // column 1 contains 'T', so these rows can still be loaded back into the
                        // entry controls.
                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = ItemGrpId;
                        dataGridView1[3, RowNo].Value = ObjItemGroup.Name__IM_ItemName;
                        dataGridView1[4, RowNo].Value = ObjlstChallanTran[transInvoiceCount].ItemDetail[ch].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = ObjlstChallanTran[transInvoiceCount].ItemDetail[ch].ItemName.ToString();// Set Item
                        // The "I" tag in column 10 marks an item row. Fill_Controls_From_GridView
                        // and Fill_SequenceNo act only on rows that carry it.
                        dataGridView1[10, RowNo].Value = "I";
                        dataGridView1[6, RowNo].Value = ObjlstChallanTran[transInvoiceCount].ItemDetail[ch].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ObjlstChallanTran[transInvoiceCount].ItemDetail[ch].Desc2__IT_Desc2;

                        // Quantities are stored as doubles: stock quantity in column 32, invoice
                        // quantity in 33 and pieces in 28.
                        dataGridView1[32, RowNo].Value = Convert.ToDouble((ObjlstChallanTran[transInvoiceCount].ItemDetail[ch].StockQty__IT_StockQty).ToString());
                        dataGridView1[33, RowNo].Value = Convert.ToDouble((ObjlstChallanTran[transInvoiceCount].ItemDetail[ch].InvQty__IT_InvQty).ToString());
                        dataGridView1[28, RowNo].Value = Convert.ToDouble((ObjlstChallanTran[transInvoiceCount].ItemDetail[ch].Pcs__IT_Pcs).ToString());
                        // Column 29 holds the metres quantity.
                        dataGridView1[29, RowNo].Value = Convert.ToDouble((ObjlstChallanTran[transInvoiceCount].ItemDetail[ch].Mtrs__IT_Mtrs).ToString());

                        // Rate and subtotal are stored as strings, unlike the quantities.
                        // Fill_Controls_From_GridView later reads column 34 back into txtRate
                        // through ToString.
                        dataGridView1[34, RowNo].Value = (ObjlstChallanTran[transInvoiceCount].ItemDetail[ch].Rate__IT_Rate).ToString();
                        dataGridView1[35, RowNo].Value = (ObjlstChallanTran[transInvoiceCount].ItemDetail[ch].SubTotal__IT_SubTotal).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown to the user first and then written to the exception
                // log; the other methods report errors the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
            finally
            {

            }

        }
        #endregion

        #region Function Fill_ControlsWith_Data
        /// <summary>
        /// This function Fill Controls With Data
        /// </summary>
        /// <param name="Id"></param>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // ObjInvoice is a form field, so the record read here is what all later steps of
                // this method read from.
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
                int i = 0;
                // Each combo is scanned for the entry whose Value equals the stored id. There is
                // no break, so if several entries match, the last one sets Text; if none match,
                // Text is left as it was.
                for (i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    AmisysItem ObjfrmInvoiceBaseMainTax = new AmisysItem();
                    ObjfrmInvoiceBaseMainTax = (AmisysItem)cmbtaxtype.Items[i];
                    if (ObjfrmInvoiceBaseMainTax.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        cmbtaxtype.Text = ObjfrmInvoiceBaseMainTax.Text;
                    }

                }
                // The same lookup pattern is repeated for the invoice type, sales account and both
                // tax account combos.
                i = 0;
                for (i = 0; i < cmbInvType.Items.Count; i++)
                {
                    AmisysItem ObjfrmInvoiceBaseMainTax = new AmisysItem();
                    ObjfrmInvoiceBaseMainTax = (AmisysItem)cmbInvType.Items[i];
                    if (ObjfrmInvoiceBaseMainTax.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        cmbInvType.Text = ObjfrmInvoiceBaseMainTax.Text;
                    }
                }
                i = 0;
                for (i = 0; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem ObjfrmInvoiceBaseMainTax = new AmisysItem();
                    ObjfrmInvoiceBaseMainTax = (AmisysItem)cmbsales.Items[i];
                    if (ObjfrmInvoiceBaseMainTax.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = ObjfrmInvoiceBaseMainTax.Text;
                    }
                }
                i = 0;
                for (i = 0; i < cmbTax1.Items.Count; i++)
                {
                    AmisysItem ObjfrmInvoiceBaseMainTax = new AmisysItem();
                    ObjfrmInvoiceBaseMainTax = (AmisysItem)cmbTax1.Items[i];
                    if (ObjfrmInvoiceBaseMainTax.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        cmbTax1.Text = ObjfrmInvoiceBaseMainTax.Text;
                    }
                }
                i = 0;
                for (i = 0; i < cmbTax2.Items.Count; i++)
                {
                    AmisysItem ObjfrmInvoiceBaseMainTax = new AmisysItem();
                    ObjfrmInvoiceBaseMainTax = (AmisysItem)cmbTax2.Items[i];
                    if (ObjfrmInvoiceBaseMainTax.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        cmbTax2.Text = ObjfrmInvoiceBaseMainTax.Text;
                    }
                }

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // int.Parse on the ToString of the customer id throws if the stored value does not
                // fit in an int; the agent id below is parsed the same way.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text =ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // strChallanId keeps the delivery-note ids saved with the invoice and is tested
                // just below.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                // Only the exact value "Cash" shows "Cash Purchase"; any other value, including
                // empty, shows "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // Any non-empty challan id list, and also a null one since null != "" is true,
                // disables the customer picker. Invoices built from delivery notes therefore keep
                // their customer.
                if (strChallanId != "")
                    alstCustomer.Enabled = false;
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                // The grid is filled from the saved lines first, and only then are charges and
                // totals set.
                Fillgv(Id);
                FillSetChargesAndTotal();
                // Only SaveFlag "View" disables the gbWork group; any other value enables it.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;

                }
                else
                    gbWork.Enabled = true;
                // The received-amount label and box are made visible only for a positive amount;
                // otherwise their visibility is left as it was.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // This runs after FillSetChargesAndTotal, so whatever earlier steps put in
                // txtTotal is replaced by the stored bill amount.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
            finally
            {

            }
        }


        #endregion

        #region Function CleareControlsCall
        /// <summary>
        /// This function Call To Clear Controls
        /// </summary>
        public void Clear_Controls()
        {

            try
            {
                // The generic clear runs first; the customer, agent and text boxes below are then
                // reset explicitly.
                Weldano.AmiTheme.ClearFormControls(this);
                alstCustomer.Clear(); //Very Matter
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

                // PCS must stay at index 0 and MTRS at index 1, because the default unit below is
                // chosen by index.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");


                // Both defaults come from the PurchaseInvoiceNew section of the company INI file:
                // DefaultCut fills txtCut, and DefaultUnit picks the unit.
                txtCut.Text =  INIAccess.INIRead(Program.oGlobal.CompanyIni,"PurchaseInvoiceNew", "DefaultCut", "10");
                string strPcsMtrs="";
                strPcsMtrs=INIAccess.INIRead(Program.oGlobal.CompanyIni,"PurchaseInvoiceNew", "DefaultUnit", "M");
                // Only "P" selects PCS; any other value, including the "M" passed in the call
                // above, selects MTRS.
                if (strPcsMtrs == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();

                }


                // "Credit Purchase" is index 0, so a cleared form defaults to credit.
                // Fill_ControlsWithData later sets the text by name.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // Only an exact "T" for DefaultPurchaseItem preloads the item picker with
                // Program.oGlobal.DefaultPurchaseItem and its name, and sets pieces and metres to
                // 1.
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni,"PurchaseInvoiceNew", "DefaultPurchaseItem", "F"))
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
            finally
            {

            }
        }
        #endregion

        #region Function Fill_Controls_From_GridView
        /// <summary>
        /// This function fill the controls wirth deals control
        /// </summary>

        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row is only a placeholder before CurrentRow replaces it. With no current
                // row, dr is null, reading dr.Index throws, and the catch reports it.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // A row loads only if column 10 is non-null and non-empty, column 1 does not
                // contain 'T', and column 10 is exactly "I".
                if (dataGridView1[10, dr.Index].Value != null)
                    if (dataGridView1[10, dr.Index].Value.ToString() != "")
                    {
                        if (!((dataGridView1[1, dr.Index].Value.ToString()).Contains('T')))
                        {

                            if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                            {
                                // IntRow and GrpId are form fields, so the row index and group id
                                // chosen here stay available to the form's other methods.
                                IntRow = dr.Index;
                                GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                                string strName = dataGridView1[3, dr.Index].Value.ToString();
                                cmbGroup.Text = strName.ToString();
                                alstItem.SelGroup = strName.ToString();
                                alstItem.SelGroupId = GrpId;

                                int itemno = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                                string itemnm = dataGridView1[5, dr.Index].Value.ToString();
                                alstItem.SelText = itemnm.ToString();
                                alstItem.SelId = itemno;


                                // Source columns: 26 is cut, 23 is bale number, 28 is pieces, 29
                                // is metres, 31 is the unit code and 34 is the rate.
                                txtCut.Text = dataGridView1[26, dr.Index].Value.ToString();
                                txtTrnasBaleNo.Text = dataGridView1[23, dr.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                                txtMeterQty.Text = dataGridView1[29, dr.Index].Value.ToString();
                                string strcmbvalue = dataGridView1[31, dr.Index].Value.ToString();
                                // Unit code "P" shows PCS and anything else shows MTRS, the same
                                // rule Clear_Controls uses for the INI default.
                                if (strcmbvalue == "P")
                                {
                                    cmbPCSMtrs.Text = "PCS";
                                }
                                else
                                {
                                    cmbPCSMtrs.Text = "MTRS";
                                }
                                txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();


                                // This appends to the form's LogMessage field instead of replacing
                                // it, so the text grows with each row loaded.
                                LogMessage += " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();

                                
                                // Flag becomes "E" only when a row has actually been copied into
                                // the controls; every other path leaves Flag unchanged.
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
            finally
            {

            }
        }
        #endregion


        #region Function Delete_RowFrom_GridView
        /// <summary>
        /// This function Delete seleted Row From gridview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        public void Delete_RowFrom_ItemGridView(Object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
                // On Yes, the deletion goes ahead and the grid is recalculated with the "F"
                // argument, but only when blnGridChanged is set. On No, the deletion is cancelled
                // through e.Cancel and the row is made visible again.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            if (blnGridChanged)
                            {
                                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            }
                            break;
                        }
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel) { e.Row.Visible = true; }
                        break;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
            finally
            {

            }
        }
        #endregion

        #region Function Fill_SequenceNo
        /// <summary>
        /// This function Fill the grid view Sequence No . 
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Each item row is renumbered with its own grid index, and rows without "I" keep
                // their value. For example, items at indices 1, 2 and 3 become items at 1 and 2
                // after index 2 is deleted, and are numbered 1 and 2.
                long LoopCount = dataGridView1.Rows.Count; ;
                for (int i = 0; i < LoopCount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
            finally
            {

            }
        }
        #endregion

        #region Funtion Set_Focus
        /// <summary>
        /// This function Set the Focus at the defult control
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                // The item picker is the control that receives focus, so entry restarts at item
                // selection.
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
            finally
            {

            }
        }
        #endregion Funtion Set_Focus

        #region Function Reverse_SetChargesPerc
        /// <summary>
        /// This function reverse set charges Percentage 
        /// </summary>
        /// <param name="intRow"></param>
        /// <param name="strPerc"></param>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                {
                    // strPerc holds five comma-separated fields: type, percentage, method,
                    // service-tax type id and logo. Each step takes the text before the first
                    // comma and keeps the rest. For example, "A,5,X,2,#" gives type A, percentage
                    // 5, method X, id 2 and logo "#".
                    string strNewPerc = "";
                    strNewPerc = strPerc;
                    // If a comma is missing, IndexOf returns -1 and Substring throws
                    // ArgumentOutOfRangeException, which the catch reports. A percentage that is
                    // not a number throws FormatException in the same way.
                    string strType = strNewPerc.Substring(0, strNewPerc.IndexOf(','));
                    // The length argument, Length - strType.Length - 1, is exactly the text after
                    // the first comma; the same arithmetic repeats for each later field.
                    strNewPerc = strNewPerc.Substring(strNewPerc.IndexOf(',') + 1, strNewPerc.Length - strType.Length - 1);
                    string strstrPerc = strNewPerc.Substring(0, strNewPerc.IndexOf(','));
                    strNewPerc = strNewPerc.Substring(strNewPerc.IndexOf(',') + 1, strNewPerc.Length - strstrPerc.Length - 1);
                    double iPerc = Convert.ToDouble(strstrPerc);
                    string strMethod = strNewPerc.Substring(0, strNewPerc.IndexOf(','));
                    strNewPerc = strNewPerc.Substring(strNewPerc.IndexOf(',') + 1, strNewPerc.Length - strMethod.Length - 1);
                    string strLogo;

                    string strSERTAXTYPEID = strNewPerc.Substring(0, strNewPerc.IndexOf(','));
                    strNewPerc = strNewPerc.Substring(strNewPerc.IndexOf(',') + 1, strNewPerc.Length - strSERTAXTYPEID.Length - 1);
                    strLogo = strNewPerc;

                    // The fields go to column 31 (type), 5 (percentage), 34 (method) and 2 (id).
                    // Column 34 is then written again by the logo check below.
                    dataGridView1[31, intRow].Value = strType;
                    dataGridView1[5, intRow].Value = iPerc.ToString();
                    dataGridView1[34, intRow].Value = strMethod;
                    dataGridView1[2, intRow].Value = strSERTAXTYPEID;
                    // "#" means no logo, so the method is stored alone; any other logo is appended
                    // to it, so method "X" with logo "%" gives "X%".
                    if (strLogo == "#")
                        dataGridView1[34, intRow].Value = strMethod;
                    else
                        dataGridView1[34, intRow].Value = strMethod + strLogo;

                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
            finally
            {

            }

        }
        #endregion Function Reverse_SetChargesPerc
    }

}

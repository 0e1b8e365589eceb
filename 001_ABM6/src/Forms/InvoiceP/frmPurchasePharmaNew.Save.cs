/*
 * Fills a purchase invoice object from the form's header controls and item grid, loads stored
 * invoice lines back into that grid, limits typed input to decimal numbers, and fills combo boxes
 * and pop-up lists from account, tax-type, invoice-type and keyword lookups. Set_DataObject copies
 * header fields into ObjInvoice and calls SetChargesAndTotal. It then empties
 * ObjInvoice.InvoiceItemDetail and rebuilds it from grid rows marked "I" in column 10, the same
 * marker Fillgv writes when it inserts stored lines. Fill_CmbInvType reads the current tax-type
 * selection, so Fill_CmbTaxType has to run first. Each method except the constructor catches its
 * own exceptions, shows the message, writes it to the exception log and does not rethrow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.DataLayer;
using ClassLibrary1;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;
using MySql.Data;
using MySql.Data.MySqlClient;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchasePharmaNew : Form
    {
        private System.ComponentModel.IContainer components = null;
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject compares this with "New" and stamps EntryDate only in that case; any
        /// other value keeps the entry date already on ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject does not clear this at its start, so each call appends to what earlier
        /// calls left. Only the missing-supplier path replaces the whole text with the warning.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this once per call, then appends each included grid row. The text
        /// is written to the log after every row, so each write also repeats the earlier rows.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// Fillgv uses this to read the stored lines of an invoice.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        public string PFlag = "F";
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// A single invoice object reused across saves. Set_DataObject overwrites its header fields
        /// and rebuilds its item list on every call.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        int SelectedItemId = 0;

        #region Active
        public frmPurchasePharmaNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills ObjInvoice from the form. If the supplier text is empty it warns and returns
        /// before touching ObjInvoice. A parse or cast failure partway through jumps to the catch
        /// and leaves ObjInvoice partly updated, with no result returned to the caller.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account objAccount = new ABM6_Account.Account();
                // An empty supplier text is the only validation done before the fields are copied.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString += "Master Set_DataObject Start : ";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                // The combo items carry their database id as Value. If no item is selected,
                // SelectedItem is null, the cast-and-read throws, and control goes to the catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseNo.Text.ToString();
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, for example "" or
                // "12A".
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Reads the supplier account again only to copy its printing address into the
                // invoice.
                objAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // EntryDate is set only for new invoices so that later saves keep the first entry
                // time, while ModifiedDate is refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;

                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking only the date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The haste id goes through its string form and is converted to int. A SelId
                // outside the int range would throw here.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;

                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including an
                // empty one, is saved as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The sales and the two tax account ids come from the combo items' Value, the same
                // way as the tax and invoice types above.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                // The header log is written before SetChargesAndTotal runs and before the item
                // lines are rebuilt.
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                SetChargesAndTotal();
                // Removes every existing line, from the last index down to 0, so the indexes still
                // to be removed stay valid. With 3 lines it removes index 2, then 1, then 0.
                int Cnt = ObjInvoice.InvoiceItemDetail.Count;
                if (Cnt > 0)
                {
                    for (int k = Cnt - 1; k >= 0; k--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[k]);
                    }
                }
                TransactionLogString = "frmPurchasePharmaNewNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is scanned, but only rows whose column 10 holds "I" become
                // invoice lines. If a row's column 10 is null, calling ToString on it throws and
                // ends the whole method in the catch.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction objInvTrn = new ABM6_Invoice.Defination.PurchaseTransaction();
                        // Column 0 holds the serial number, column 1 the id and column 6 the item
                        // id. Fillgv writes these same positions.
                        objInvTrn.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        objInvTrn.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        objInvTrn.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[6, i].Value.ToString());                        
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[7, i].Value.ToString() + " ,";
                        objInvTrn.ItemName = dataGridView1[5, i].Value.ToString();                        
                        objInvTrn.Extra1__IT_Extra1 = dataGridView1[8, i].Value.ToString();
                        // The date is parsed from text. Fillgv stores the DateTime's ToString
                        // form, so the round trip uses the current culture's format.
                        objInvTrn.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[9, i].Value.ToString());
                        // Optional numeric cells (MRP, PTS, PTR, free qty, rate, rates and
                        // amounts) fall back to 0 when null or empty. Columns 14, 23, 28, 38 and
                        // 40 are parsed without that check and throw if empty.
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            objInvTrn.MRP__IT_MRP = Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                        }
                        else
                        {
                            objInvTrn.MRP__IT_MRP = 0;
                        }
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            objInvTrn.PTS__IT_PTS = Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                        }
                        else
                        {
                            objInvTrn.PTS__IT_PTS = 0;
                        }
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                        {
                            objInvTrn.PTR__IT_PTR = Convert.ToDouble(dataGridView1[13, i].Value.ToString());
                        }
                        else
                        {
                            objInvTrn.PTR__IT_PTR = 0;
                        }
                        // Pcs comes from column 14, while InvQty below comes from column 38.
                        // Fillgv writes the stored InvQty into both columns.
                        objInvTrn.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[14, i].Value.ToString());
                       
                        {
                            if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                            {
                                objInvTrn.FreeQty__IT_FreeQty = Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                            }
                            else
                            {
                                objInvTrn.FreeQty__IT_FreeQty = 0;
                            }
                            if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                            {
                                objInvTrn.Rate__IT_Rate = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                            }
                            else
                            {
                                objInvTrn.Rate__IT_Rate = 0;
                            }
                            if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                            {
                                objInvTrn.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                            }
                            else
                            {
                                objInvTrn.ToatalRare1__IT_ToatalRare1 = 0;
                            }

                            if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                            {
                                objInvTrn.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                            }
                            else
                            {
                                objInvTrn.DiscPer__IT_DisPer = 0;
                            }
                            if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                            {
                                objInvTrn.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                            }
                            else
                            {
                                objInvTrn.DisAmt__IT_DisAmt = 0;
                            }


                            // Column 23 is required: an empty cell throws instead of defaulting to
                            // 0.
                            objInvTrn.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dataGridView1[23, i].Value.ToString());

                            if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                            {
                                objInvTrn.VatPer__IT_VatPer = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                            }
                            else
                            {
                                objInvTrn.VatPer__IT_VatPer = 0;
                            }
                            if (dataGridView1[27, i].Value != null && dataGridView1[27, i].Value.ToString() != "")
                            {
                                objInvTrn.VatAmt__IT_VatAmt = Convert.ToDouble(dataGridView1[27, i].Value.ToString());
                            }
                            else
                            {
                                objInvTrn.VatAmt__IT_VatAmt = 0;
                            }

                            // Column 28 is also parsed without a null check, like column 23.
                            objInvTrn.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dataGridView1[28, i].Value.ToString());

                            if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                            {
                                objInvTrn.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dataGridView1[30, i].Value.ToString());
                            }
                            else
                            {
                                objInvTrn.AddTaxPer__IT_AddTaxPer = 0;
                            }
                            if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                            {
                                objInvTrn.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                            }
                            else
                            {
                                objInvTrn.AddtaxAmt__IT_AddtaxAmt = 0;
                            }

                            objInvTrn.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[40, i].Value.ToString());
                            objInvTrn.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[38, i].Value.ToString());

                            // Column 31 holds the rate type as text and is copied without
                            // conversion.
                            objInvTrn.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                            objInvTrn.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[40, i].Value.ToString());
                            // The line is added only after all of its cells have parsed, so a
                            // failing row is never partly added. Rows added before it stay in the
                            // list.
                            ObjInvoice.InvoiceItemDetail.Add(objInvTrn);
                            TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                            Program.oGlobal.objLog.WriteLog(TransactionLogString);
                        }
                    }
                }
                // The end-of-method log line is skipped both by the early return for a missing
                // supplier and by any exception.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + " End.");
            }
            catch (Exception ex)
            {
                // LogMessage is built once, then shown to the user and written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the stored lines of invoice Id and inserts one grid row per line, starting at row
        /// 1 so row 0 stays at the top. Rows.Insert throws if its index is past the current row
        /// count, so the grid needs at least one row before the call. For each line it also reads
        /// the item and its group to fill the group columns.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                int ItemId;
                int GrpId;
                ABM6_Item.ItemGroup ObjGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ABM6_Invoice.Defination.PurchaseTransaction> lstInvTxn = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                // The second argument is passed as 0 to ReadInvoiceItem.
                lstInvTxn = ObjPurchaseDL.ReadInvoiceItem(Id, 0);

                for (int i = 0; i < lstInvTxn.Count; i++)
                {

                    // Row i+1 is inserted and then filled. With 3 stored lines, rows 1, 2 and 3
                    // are added, and any rows that were already below row 0 move down.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    ItemId = Convert.ToInt32(lstInvTxn[i].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId, "P");
                    // The brand id of the item is used as the group id: it selects the group
                    // record and is stored in column 2.
                    GrpId = Convert.ToInt32(ObjItem.BrandId__IM_BrandId.ToString());
                    ObjGrp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    // Column 1 receives the invoice id passed in, the same value for every line.
                    // Set_DataObject reads this column back as each line's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = GrpId;
                    dataGridView1[3, i + 1].Value = ObjGrp.Name__IM_ItemName;
                    dataGridView1[4, i + 1].Value = ObjItem.GroupNo__IM_GrpNo.ToString();
                    dataGridView1[5, i + 1].Value = ObjItem.GroupName.ToString();
                    dataGridView1[6, i + 1].Value = lstInvTxn[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[7, i + 1].Value = lstInvTxn[i].ItemName.ToString();
                    dataGridView1[8, i + 1].Value = lstInvTxn[i].Extra1__IT_Extra1.ToString();
                    dataGridView1[9, i + 1].Value = lstInvTxn[i].MfgDate__IT_MfgDate.ToString();
                    // The "I" marker makes Set_DataObject include these rows when it rebuilds the
                    // invoice lines.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[11, i + 1].Value = lstInvTxn[i].MRP__IT_MRP.ToString();
                    dataGridView1[12, i + 1].Value = lstInvTxn[i].PTS__IT_PTS.ToString();
                    dataGridView1[13, i + 1].Value = lstInvTxn[i].PTR__IT_PTR.ToString();
                    // Numeric cells are stored as double here, while columns 11 to 13, 38, 39 and
                    // 40 are stored as strings. Set_DataObject parses all of them back through
                    // ToString, so either form works.
                    dataGridView1[14, i + 1].Value = Convert.ToDouble(lstInvTxn[i].InvQty__IT_InvQty.ToString());
                    
                    dataGridView1[16, i + 1].Value = Convert.ToDouble(lstInvTxn[i].FreeQty__IT_FreeQty.ToString());
                    dataGridView1[17, i + 1].Value = Convert.ToDouble(lstInvTxn[i].Rate__IT_Rate.ToString());
                    dataGridView1[22, i + 1].Value = Convert.ToDouble(lstInvTxn[i].ToatalRare1__IT_ToatalRare1.ToString());

                    dataGridView1[18, i + 1].Value = Convert.ToDouble(lstInvTxn[i].DiscPer__IT_DisPer.ToString());
                    dataGridView1[21, i + 1].Value = Convert.ToDouble(lstInvTxn[i].DisAmt__IT_DisAmt.ToString());
                    dataGridView1[23, i + 1].Value = Convert.ToDouble(lstInvTxn[i].ToatalRare2__IT_ToatalRare2.ToString());

                    dataGridView1[26, i + 1].Value = Convert.ToDouble(lstInvTxn[i].VatPer__IT_VatPer.ToString());
                    dataGridView1[27, i + 1].Value = Convert.ToDouble(lstInvTxn[i].VatAmt__IT_VatAmt.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstInvTxn[i].ToatalRare3__IT_ToatalRare3.ToString());
                    dataGridView1[30, i + 1].Value = Convert.ToDouble(lstInvTxn[i].AddTaxPer__IT_AddTaxPer.ToString());
                    dataGridView1[32, i + 1].Value = Convert.ToDouble(lstInvTxn[i].AddtaxAmt__IT_AddtaxAmt.ToString());
                    // The subtotal is written to columns 33, 39 and 40. Set_DataObject reads it
                    // back from column 40 only.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstInvTxn[i].SubTotal__IT_SubTotal.ToString());

                    dataGridView1[31, i + 1].Value = lstInvTxn[i].RateType__IT_RateType.ToString();
                    dataGridView1[38, i + 1].Value = lstInvTxn[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[39, i + 1].Value = lstInvTxn[i].SubTotal__IT_SubTotal.ToString();
                    dataGridView1[40, i + 1].Value = lstInvTxn[i].SubTotal__IT_SubTotal.ToString();
                }
                // Reads quantity and subtotal from the grid's last row. If the grid held only row
                // 0 before the call, that is the last inserted line. With no stored lines it reads
                // row 0, and a null cell there throws into the catch.
                int X = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[14, X - 1].Value.ToString();
                txtTotal.Text = dataGridView1[40, X - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows only digits (48–57), backspace (8) and one decimal point (46). When the box
        /// already contains a '.', another '.' is rejected, so "12.5" cannot become "12.5.".
        /// Setting Handled to true stops the character from reaching the box.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    // This branch runs when a '.' is already present: only digits and backspace
                    // pass.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 08)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    // This branch runs when there is no '.' yet: digits, backspace and a first '.'
                    // pass. A minus sign is rejected in both branches.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 08 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the print-preview setting from the company INI file, with "T" as the default when
        /// it is missing. "T" checks the box, "F" unchecks it, and any other value leaves the box
        /// as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaPurchaseNew", "PrintPreview", "T");
                string DesignVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "DesignVisible", "");
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Runs once when the form loads: it applies the theme and the current user's rights.
        /// Activated repeats both steps.
        /// </summary>
        private void frmPurchasePharmaNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
     
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region PrivateFun
        /// <summary>
        /// Rebuilds the tax-type combo as (name, id) items and selects the first entry by matching
        /// its text. If no tax types are read, the combo stays empty, and Fill_CmbInvType and
        /// Set_DataObject will then fail when they read SelectedItem.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType objDetails = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> ls = new List<ABM6_Account.Defination.TaxType>();
                ls = objDetails.ReadAllTaxType();
                if (ls.Count > 0)
                {
                    for (int i = 0; i < ls.Count; i++)
                        cmbtaxtype.Items.Add(new AmisysItem(ls[i].TaxType__z_taxtype.ToString(), (long)ls[i].Id__Z_Id));

                    if (cmbtaxtype.Items.Count > 0)
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                        
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Lists the invoice types for the currently selected tax type, so it must run after
        /// Fill_CmbTaxType, and again whenever the tax type changes. The old items are cleared
        /// before reading, so a failing read leaves the combo empty.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                ABM6_Account.Defination.InvoiceType oInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> lst = new List<ABM6_Account.Defination.InvoiceType>();
                cmbInvType.Items.Clear();
                lst = oInvType.Read(TaxTypeId);
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                        cmbInvType.Items.Add(new AmisysItem(lst[i].InvType__Z_InvType.ToString(), (long)lst[i].Id__Z_Id));

                    // As in Fill_CmbTaxType, the first entry is selected by setting its text.
                    if (cmbInvType.Items.Count > 0)
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation, not only the first. Each time the user returns to the form,
        /// the columns are added again, Clear_Controls runs and the cash/credit list is rebuilt.
        /// </summary>
        private void frmPurchasePharmaNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Pressing Esc on the form clicks btnCancel.
                this.CancelButton = this.btnCancel;

                AddColumns();

                Clear_Controls();
                // The list is cleared before the two entries are added, so repeated activations do
                // not duplicate them. "Credit Purchase" is preselected, and Set_DataObject maps it
                // to "Credit".
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // The print-preview checkbox is reloaded from the INI file on every activation.
                Fill_PrintPreview_CheckBox();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region List_Events
        /// <summary>
        /// Before the supplier list opens, places it 120 and 90 units right of and below
        /// gbContainer's location, and sets GrpNo to the program's supplier group number.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbContainer.Location.X + 120;
                alstCustomer.Y_Axis = gbContainer.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// When a supplier with a positive id is chosen, copies the agent, transport and city from
        /// the supplier's account. It also selects the tax type and invoice type whose ids match
        /// that account. A SelId of 0 or below changes nothing.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                string a = alstCustomer.SelText;
                long i = alstCustomer.SelId;
                if (i > 0)
                {
                    ABM6_Account.Account ObjAcc = new ABM6_Account.Account();
                    ObjAcc = Program.ObjAccountDL.ReadAccountNew(i);
                    // The agent id is converted through its string form to int, so a non-numeric
                    // or out-of-range value throws into the catch.
                    alstAgent.SelId = int.Parse(ObjAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAcc.AccDetails.AgentName1;
                    alstTrasport.SelText = ObjAcc.AccDetails.Transport__AD_Transport;
                    txtCity.Text = ObjAcc.AccDetails.City__AD_City;
                    // The loop compares each combo item's id with the account's tax type and does
                    // not stop at a match, so the last matching item wins. If none matches, the
                    // current selection stays.
                    for (int k = 0; k < cmbtaxtype.Items.Count; k++)
                    {
                        AmisysItem Ai = new AmisysItem();
                        Ai = (AmisysItem)cmbtaxtype.Items[k];
                        if (Ai.Value == ObjAcc.AccDetails.TaxTypeId__AD_TaxTypeId)
                        {
                            cmbtaxtype.Text = Ai.Text;
                        }
                    }
                    // The invoice-type combo is matched against the items it holds now, which
                    // Fill_CmbInvType built for the tax type selected before this handler ran.
                    for (int l = 0; l < cmbInvType.Items.Count; l++)
                    {
                        AmisysItem Ai = new AmisysItem();
                        Ai = (AmisysItem)cmbInvType.Items[l];
                        if (Ai.Value == ObjAcc.AccDetails.InvTypeId__AD_InvTypeId)
                        {
                            cmbInvType.Text = Ai.Text;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        /// <summary>
        /// Each time the delivery list opens, reads keyword list 2 and replaces alstDelivery's
        /// items with (value, id) pairs built from it.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> lstKey = new List<ABM6_Item.Keyword>();
                lstKey = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> p = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstKey.Count; i++)
                    p.Add(new Weldano.AmisysItem(lstKey[i].KeyValue__Z_KeyValue, lstKey[i].Id__Z_Id));
                alstDelivery.Items = p;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}

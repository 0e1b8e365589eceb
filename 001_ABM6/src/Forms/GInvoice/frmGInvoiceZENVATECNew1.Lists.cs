/*
 * Builds and fills the invoice item grid of a sales invoice form, and handles the entry panel that
 * adds rows to it. AddColumns rebuilds the grid from a saved layout, adds a trailing check column
 * and hides row 0, so item rows start at index 1. Fillgv loads stored lines into those rows.
 * AddItem validates the entry boxes and hands off to SetAddItemNew, which writes one row and
 * reruns the GST grid calculation. Selecting a customer loads that account's terms, TCS setting
 * and rate list, and may rebuild the grid. Apart from the Add button handler, each method catches
 * exceptions, shows the message and writes it to the exception log.
 */
using ABM6_Challan;
using ABM6_Voucher;
using Weldano;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using Excel = Microsoft.Office.Interop.Excel;
using System.Linq;
using IxveRix;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ClassLibrary1;
using System.Drawing.Drawing2D;
using ABM6_Invoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECNew1 : Form
    {
        /// <summary>
        /// Loads the stored lines of invoice Id into a freshly rebuilt grid, one row per line in
        /// the order the data layer returns them. Values are copied as text into fixed column
        /// indexes. SetAddItemNew writes new rows into the same indexes, so both paths must change
        /// together. The OrderId argument is not read here.
        /// </summary>
        public void Fillgv(long Id, long OrderId)
        {
            // If a conversion fails partway through, the rows already inserted stay in the grid
            // and the rest of the lines are not loaded.
            try
            {
                #region Set Function
                // Rebuilding first clears every row and column, so loading twice does not append
                // duplicates.
                this.AddColumns();
                #endregion

                #region Set Function

                DataTable dtIterm = new DataTable();
                Program.ObjInvoiceDL.ReadTransactionForZENVATEC(Id, ref dtIterm);

                // AddColumns has just set the flag back to true, so it is cleared again for the
                // bulk load. It stays false when this method ends.
                blnGridChanged = false;

                for (int i = 0; i < dtIterm.Rows.Count; i++)
                {
                    // Row 0 is hidden by AddColumns, so line i goes in at index i + 1. Three
                    // stored lines land at rows 1, 2 and 3, ahead of the rows the layout setup
                    // left after row 0.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = dtIterm.Rows[i]["IT_SrNo"].ToString();
                    dataGridView1[2, i + 1].Value = dtIterm.Rows[i]["GrpId"].ToString();
                    dataGridView1[3, i + 1].Value = dtIterm.Rows[i]["GrpName"].ToString();
                    dataGridView1[4, i + 1].Value = dtIterm.Rows[i]["IT_ItemId"].ToString();
                    dataGridView1[5, i + 1].Value = dtIterm.Rows[i]["ItemName"].ToString();
                    dataGridView1[6, i + 1].Value = dtIterm.Rows[i]["IT_Extra4"].ToString();
                    dataGridView1[7, i + 1].Value = dtIterm.Rows[i]["IT_ItemId1"].ToString();
                    dataGridView1[8, i + 1].Value = dtIterm.Rows[i]["IT_OrderId"].ToString();
                    dataGridView1[9, i + 1].Value = dtIterm.Rows[i]["IT_Flag"].ToString();
                    // Lines whose IT_Flag is "0" are painted violet, but only when the loaded
                    // invoice is linked to an order.
                    if (dtIterm.Rows[i]["IT_Flag"].ToString() == "0" && ObjInvoice.OrderId__IM_OrderId > 0)
                    {
                        dataGridView1.Rows[i + 1].DefaultCellStyle.BackColor = Color.Violet;
                    }
                    // "I" in column 10 marks an item row. SetAddItemNew and Fill_SequenceNo only
                    // count or number rows carrying this mark.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[11, i + 1].Value = dtIterm.Rows[i]["IT_S"].ToString();
                    dataGridView1[12, i + 1].Value = dtIterm.Rows[i]["IT_M"].ToString();
                    dataGridView1[13, i + 1].Value = dtIterm.Rows[i]["IT_L"].ToString();
                    dataGridView1[14, i + 1].Value = dtIterm.Rows[i]["IT_XL"].ToString();
                    dataGridView1[15, i + 1].Value = dtIterm.Rows[i]["IT_2XL"].ToString();
                    dataGridView1[16, i + 1].Value = dtIterm.Rows[i]["IT_3XL"].ToString();
                    dataGridView1[17, i + 1].Value = dtIterm.Rows[i]["IT_4XL"].ToString();
                    dataGridView1[19, i + 1].Value = dtIterm.Rows[i]["IT_Size"].ToString();
                    dataGridView1[20, i + 1].Value = dtIterm.Rows[i]["IT_SerialNo"].ToString();
                    dataGridView1[21, i + 1].Value = dtIterm.Rows[i]["ColorCode"].ToString();
                    dataGridView1[22, i + 1].Value = dtIterm.Rows[i]["IT_ColorIds"].ToString();
                    dataGridView1[23, i + 1].Value = dtIterm.Rows[i]["IT_Cut"].ToString();
                    dataGridView1[25, i + 1].Value = dtIterm.Rows[i]["OrderQty"].ToString();
                    // Both quantities must parse as numbers; a blank value throws and ends the
                    // load through the catch block.
                    double d_Orderqty = Convert.ToDouble(dtIterm.Rows[i]["OrderQty"].ToString());
                    double d_Invoiceqty = Convert.ToDouble(dtIterm.Rows[i]["IT_Pcs"].ToString());
                    // The balance is only computed when there is an order quantity. With OrderQty
                    // 10 and IT_Pcs 4 it is 6, but with OrderQty 0 it stays 0 rather than going to
                    // -4.
                    double d_Balqty = 0;
                    if (d_Orderqty > 0)
                    {
                        d_Balqty = d_Orderqty - d_Invoiceqty;
                    }

                    dataGridView1[26, i + 1].Value = d_Balqty.ToString();
                    // IT_Pcs fills both columns 27 and 28, just as txtPcs does in SetAddItemNew.
                    dataGridView1[27, i + 1].Value = dtIterm.Rows[i]["IT_Pcs"].ToString();
                    dataGridView1[28, i + 1].Value = dtIterm.Rows[i]["IT_Pcs"].ToString();
                    dataGridView1[29, i + 1].Value = dtIterm.Rows[i]["IT_Mtrs"].ToString();
                    dataGridView1[31, i + 1].Value = dtIterm.Rows[i]["IT_RateType"].ToString();
                    dataGridView1[33, i + 1].Value = dtIterm.Rows[i]["IT_InvQty"].ToString();
                    dataGridView1[34, i + 1].Value = dtIterm.Rows[i]["IT_Rate"].ToString();
                    dataGridView1[30, i + 1].Value = dtIterm.Rows[i]["IT_PTS"].ToString();
                    dataGridView1[32, i + 1].Value = dtIterm.Rows[i]["IT_PTR"].ToString();
                    dataGridView1[35, i + 1].Value = dtIterm.Rows[i]["IT_Total1"].ToString();
                    dataGridView1[36, i + 1].Value = dtIterm.Rows[i]["HSNCode"].ToString();
                    dataGridView1[37, i + 1].Value = dtIterm.Rows[i]["IT_HSNId"].ToString();
                    dataGridView1[40, i + 1].Value = dtIterm.Rows[i]["IT_Remark4"].ToString();
                    dataGridView1[41, i + 1].Value = dtIterm.Rows[i]["IT_DisPer"].ToString();
                    dataGridView1[42, i + 1].Value = dtIterm.Rows[i]["IT_DisAmt"].ToString();
                    dataGridView1[45, i + 1].Value = dtIterm.Rows[i]["IT_TaxablAmt"].ToString();
                    dataGridView1[46, i + 1].Value = dtIterm.Rows[i]["IT_CGSTPer"].ToString();
                    dataGridView1[47, i + 1].Value = dtIterm.Rows[i]["IT_CGSTAmt"].ToString();
                    dataGridView1[48, i + 1].Value = dtIterm.Rows[i]["IT_SGSTPer"].ToString();
                    dataGridView1[49, i + 1].Value = dtIterm.Rows[i]["IT_SGSTAmt"].ToString();
                    dataGridView1[50, i + 1].Value = dtIterm.Rows[i]["IT_IGSTPer"].ToString();
                    dataGridView1[51, i + 1].Value = dtIterm.Rows[i]["IT_IGSTAmt"].ToString();
                    dataGridView1[52, i + 1].Value = dtIterm.Rows[i]["IT_TotalGST"].ToString();
                    dataGridView1[55, i + 1].Value = dtIterm.Rows[i]["IT_SubTotal"].ToString();

                    // The last column is the check column added at the end of AddColumns. Only "T"
                    // ticks it; any other value leaves the cell unset.
                    string s_IsChkBox = dtIterm.Rows[i]["IT_Extra1"].ToString();
                    if (s_IsChkBox == "T")
                    {
                        dataGridView1[dataGridView1.Columns.Count - 1, i + 1].Value = true;
                    }

                }
            }
            #endregion


            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
        /// <summary>
        /// Limits a numeric text box to digits, backspace (char 8) and a single decimal point.
        /// Setting e.Handled to true stops the key from reaching the box. Minus signs and other
        /// characters are always rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                #region Call Function
                // The check looks at the whole current text. Once "12.5" holds a point, typing
                // another '.' is refused, while digits and backspace still pass.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                #region Call Function
                string s_value;

                // The key defaults to "T", so a company file with no entry turns the print preview
                // box on.
                s_value = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew",
                    "PrintPreview", "T");

                // Values other than "T" or "F" leave the check box as it was.
                if (s_value == "T")
                {
                    chkPrintPreview.Checked = true;

                }
                else if (s_value == "F")
                {
                    chkPrintPreview.Checked = false;
                }
                #endregion
            }

            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
        /// <summary>
        /// Reloads the rate list combo from the accounts in the configured rate list group. A
        /// placeholder with value 0 goes first, so a customer with no rate list matches it when
        /// alstcustomerNew_SelIndexChanged searches by value.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                #region Set Function
                // Clearing first keeps repeated calls from stacking duplicate entries.
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> lstcomRate = new List<ABM6_Account.Account>();
                lstcomRate = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");

                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (lstcomRate.Count > 0)
                {
                    for (int i = 0; i < lstcomRate.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(lstcomRate[i].Name__AM_AccName.ToString(), lstcomRate[i].Id__AM_AccId));
                    }
                }


                // The placeholder is shown whether or not any accounts were found.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
                #endregion
            }

            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
        #region Events
        /// <summary>
        /// Logs the start and end of loading, applies the theme and puts focus on the customer list
        /// so typing begins there.
        /// </summary>
        private void frmGInvoiceZENVATECNew1_Load(object sender, EventArgs e)
        {
            try
            {
                #region Set Function 
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);

                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
        /// <summary>
        /// Runs when a customer is picked and copies that account's terms into the form. Several
        /// outcomes discard the item grid: a new invoice, an order unlink in edit mode, or a change
        /// of GST state code. A missing state code disables Add and Save and returns before TCS and
        /// rate list are set. The early returns also skip the final HSN refresh.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            #region
            try
            {
                #region Variable Declarations
                DataTable dt;
                string s;
                double dAccountbal, dcreditlmt;
                string ls_msg2;
                double d;
                DataTable dt1;
                string lsmsg2;
                int i_RetListVlue;
                int i;
                AmisysItem item;
                #endregion


                #region Set Functions
                // The shared selected customer id and the cleared entry panel are updated before
                // any check below can return early.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                // Items[1] must exist; index 0 and 1 are assumed to be filled by the form's setup.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    // EditCustId keeps the first customer seen (or the one already set for an
                    // edit), and later selections are compared against it.
                    if (EditCustId == 0)
                    {
                        EditCustId = alstcustomerNew.SelId;
                    }

                    if (SaveFlag == "Edit")
                    {
                        #region If condition: Customer Changed
                        // This applies only when editing an invoice tied to an order and the
                        // customer now differs. Answering No returns early and the new customer's
                        // details are not loaded. Answering Yes unlinks the order and clears the
                        // grid.
                        if (SelectedOrderId > 0 && EditCustId != alstcustomerNew.SelId)
                        {
                            if (MessageBox.Show("This Bill Is against Order..order booked by " + EditCustName + " " + Environment.NewLine +
                                "  Are you sure you want to Change Customer Name ?? "
                                , "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                            {
                                return;
                            }
                            else
                            {
                                SelectedOrderId = 0;
                                SelectedOrderNo = "";
                                txtOrderNo.Text = "";
                                AddColumns();
                            }

                        }
                        #endregion
                    }
                    else
                    {
                        // On a new invoice every customer selection drops any linked order and
                        // rebuilds the grid, so rows already added are lost.
                        SelectedOrderId = 0;
                        SelectedOrderNo = "";
                        txtOrderNo.Text = "";
                        AddColumns();
                    }

                    #region Read Customer details
                    // Row 0 is read without a count check. If the account returns no row, the
                    // exception ends the method through the catch block.
                    dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable
                        (alstcustomerNew.SelId, ref dt, "I");

                    txtCity.Text = dt.Rows[0]["AD_City"].ToString();
                    txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                    // The agent and transport ids must parse as integers; a blank value throws.
                    alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                    alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                    alstTransport.SelId = int.Parse(dt.Rows[0]["AD_TransportId"].ToString());
                    alstTransport.SelText = dt.Rows[0]["TransportName"].ToString();
                    txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();
                    if (dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                    }
                    // Discount is a field, so a blank AD_Discount falls back to 0 before it is
                    // shown in txtDiscper.
                    Discount = 0;
                    if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
                    {
                        Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                    }
                    cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();
                    // AD_IsExportIGST must hold text that Convert.ToBoolean accepts, such as
                    // "True" or "False".
                    chkIsIGST.Checked = Convert.ToBoolean(dt.Rows[0]["AD_IsExportIGST"].ToString());
                    txtDiscper.Text = Discount.ToString();
                    // The previous state code is kept so the grid is rebuilt only when the code
                    // actually changes.
                    s = txtGStateCode.Text.ToString();
                    txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                    // Without a state code the GST split cannot be chosen, so Add and Save stay
                    // disabled until a customer with a code is picked.
                    if (txtGStateCode.Text == "")
                    {
                        MessageBox.Show("Add GST State In Account ");
                        btnAdd.Enabled = false;
                        btnSave.Enabled = false;
                        alstcustomerNew.Focus();
                        return;
                    }
                    else
                    {
                        btnAdd.Enabled = true;
                        btnSave.Enabled = true;
                    }
                    // Switching, for example, from one state code to another clears all grid rows,
                    // because the tax columns depend on the state.
                    if (txtGStateCode.Text != s)
                    {
                        AddColumns();
                    }

                    #region Customer Limit
                    dAccountbal = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                    txtCustClosing.Text = dAccountbal.ToString() + " " + dt.Rows[0]["AB_ClosingSign"].ToString();
                    dcreditlmt = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                    // A limit of 0 turns the check off. With limit 100000 and closing 120000 Dr a
                    // warning is shown; the same balance marked Cr is skipped because its sign
                    // starts with C.
                    if (dcreditlmt > 0)
                    {
                        if (dAccountbal > dcreditlmt && !dt.Rows[0]["AB_ClosingSign"].ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            ls_msg2 = "Credit Limit exceeds...!!!"
                            + Environment.NewLine + "Credit Limit : " + dcreditlmt + " " + Environment.NewLine + "Outstanding Amount : " + dAccountbal + " ";
                            MessageBox.Show(ls_msg2, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    #endregion
                    // Turnover of 5000000 or more is shown in red. The same threshold drives the
                    // TCS prompt below.
                    d = Convert.ToDouble(dt.Rows[0]["salesamt"].ToString());
                    if (d >= 5000000)
                    {
                        lblCustomerTurnover.ForeColor = Color.Red;
                    }
                    else
                    {
                        lblCustomerTurnover.ForeColor = Color.Blue;
                    }
                    lblCustomerTurnover.Text = d.ToString();
                    #region TCS
                    // The TCS rate falls back in order: the customer's own AD_TCSPer, then the
                    // configured TCS account, then the global default. A customer at 0 with a TCS
                    // account at 0.1 ends with 0.1.
                    if (Program.oGlobal.TcsApply == "T")
                    {
                        TcsPer = Convert.ToDouble(dt.Rows[0]["AD_TCSPer"].ToString());

                        if (TcsPer == 0)
                        {
                            dt1 = new DataTable();
                            Program.ObjAccountDL.ReadAccountNew_AccountDetail_DataTable(Program.oGlobal.TCSAcc, ref dt1, "I");
                            if (dt1.Rows.Count > 0)
                            {
                                TcsPer = Convert.ToDouble(dt1.Rows[0]["AD_TCSPer"].ToString());
                            }
                        }
                        if (TcsPer == 0)
                        {
                            TcsPer = Program.oGlobal.TcsPer;
                        }

                        // Only the exact flag "Y" turns TCS on; anything else sets "No".
                        if (dt.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                        {
                            cmbtcs.Text = "Yes";



                        }
                        else
                        {
                            cmbtcs.Text = "No";
                        }
                        // The prompt only appears for new invoices. Editing keeps whatever the
                        // account flag chose.
                        if (cmbtcs.Text == "No" && SaveFlag == "New")
                        {
                            if (d >= 5000000)
                            {
                                lsmsg2 = "Total sales in " + Program.CurrentYear + " : " + d + " " + Environment.NewLine + " Do you want to apply TCS on this bill ? ";

                                if (MessageBox.Show(lsmsg2, "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                                {
                                    cmbtcs.Text = "Yes";
                                }
                            }
                        }
                        // set_tcsper runs after cmbtcs has its final value so it sees the user's
                        // answer.
                        set_tcsper();
                    }
                    #endregion
                    // A blank AD_RatelistId stays 0, which selects the "------" placeholder.
                    i_RetListVlue = 0;
                    if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                    {
                        i_RetListVlue = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                    }

                    // Every item is checked and the last match wins. If nothing matches, the combo
                    // keeps its previous text, which may belong to the previously chosen customer.
                    for (i = 0; i < cmbratelist.Items.Count; i++)
                    {
                        item = new AmisysItem();
                        item = (AmisysItem)cmbratelist.Items[i];
                        if (item.Value == i_RetListVlue)
                        {
                            cmbratelist.Text = item.Text;
                        }
                    }

                    #endregion
                }

                // Runs also when no customer is selected (SelId 0), but not after the early
                // returns above.
                alstHSNCode_SelIndexChanged();
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }

            #endregion
        }
        /// <summary>
        /// Sets up the agent popup before it opens: position relative to the work group box, fixed
        /// size, company, and the agent account group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                // The section name picks the saved layout used by the list control.
                alstAgent.strSectionName = "UserAccountList12";
            }

            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
        #region Function
        /// <summary>
        /// Refills the item group combo with an "--ALL--" entry of value 0 followed by every group,
        /// and preselects the configured default group.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                #region Call Function
                List<ABM6_Item.ItemGroup> lstItem = new List<ABM6_Item.ItemGroup>();
                lstItem = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (lstItem.Count > 0)
                {
                    for (int i = 0; i < lstItem.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(lstItem[i].Name__IM_ItemName.ToString(), lstItem[i].Id__IM_ItemId));
                        // The combo index is i + 1 because "--ALL--" sits at index 0. The group at
                        // list position 2 shows as combo item 3.
                        if (lstItem[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A default of 0 selects "--ALL--". A nonzero default that matches no group
                    // leaves the text unchanged. If no groups are returned, only "--ALL--" is
                    // added and nothing is selected.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }

                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
        /// <summary>
        /// Rebuilds the grid from scratch: all rows and columns are dropped, the saved layout is
        /// applied, and the check column Ochk is appended last. Callers use this to reset the item
        /// grid, so any unsaved rows are discarded.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                #region Set Function
                // The flag is held false while the grid is rebuilt and set true only at the end.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // The layout call must create at least two rows, because row 0 and the second-last
                // row are addressed below.
                AmiGridView.SetGridViewInvoice("SalesGInvoiceNew1", "InvoiceChargesId", ref dataGridView1);
                // Ochk is appended after the layout, so it is always the last column. Fillgv
                // relies on this when it writes Columns.Count - 1.
                dataGridView1.Columns.Add(Ochk);
                // Hiding row 0 is why item rows are placed from index 1 onwards.
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell checkBoxCell = new DataGridViewCheckBoxCell();
                // Only column 0 of the second-last row becomes a ticked check box cell.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = checkBoxCell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;
                blnGridChanged = true;
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
        /// <summary>
        /// Writes the entry panel into a grid row. In add mode (Flag "N") a new row is inserted
        /// after the existing item rows; otherwise the row at IntRow is overwritten in place. The
        /// panel is then cleared and the GST totals recalculated.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                #region Variable Declaration
                int i_Count, i_RowCount;
                double d_Qty;
                string s;
                #endregion

                #region Set Function
                // AddItem checks this too, but the method is public and guards itself.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                #region Check Qty
                // Blank quantity and rate boxes become "0" so the Convert calls below do not fail
                // on empty text. Non-numeric text still throws and is caught.
                if (txtmtrs.Text.ToString() == "")
                {
                    txtmtrs.Text = "0";
                }

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                #endregion

                // A zero or negative rate needs confirmation; answering No returns focus to the
                // rate box and adds nothing.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dialogresult = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogresult != System.Windows.Forms.DialogResult.No)
                    {
                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                // Counting starts at 1 for the hidden row 0. With two item rows present i_RowCount
                // becomes 3, the index just past them.
                i_RowCount = 1;
                if (Flag == "N")
                {
                    for (i_Count = 0; i_Count <= dataGridView1.Rows.Count - 1; i_Count++)
                    {
                        if (dataGridView1[10, i_Count].Value.ToString() == "I")
                        {
                            i_RowCount = i_RowCount + 1;
                        }
                    }
                }
                else
                {
                    // In edit mode IntRow names the row being changed, and no row is inserted.
                    i_RowCount = IntRow;
                }
                blnGridChanged = false;
                if (Flag == "N")
                {
                    dataGridView1.Rows.Insert(i_RowCount, 1);
                }

                // The serial is the grid index, so it matches what Fill_SequenceNo would assign.
                dataGridView1[0, i_RowCount].Value = i_RowCount;
                dataGridView1[1, i_RowCount].Value = 0;
                dataGridView1[2, i_RowCount].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, i_RowCount].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, i_RowCount].Value = alstItem.SelId;
                dataGridView1[5, i_RowCount].Value = alstItem.SelText;
                dataGridView1[6, i_RowCount].Value = txtBarCode.Text.ToString();
                dataGridView1[10, i_RowCount].Value = "I";
                dataGridView1[19, i_RowCount].Value = txtsize.Text.ToString();
                dataGridView1[20, i_RowCount].Value = txtSrNoBarcode.Text.ToString();
                dataGridView1[21, i_RowCount].Value = txtColor.Text.ToString();
                dataGridView1[22, i_RowCount].Value = txtColorId.Text.ToString();
                dataGridView1[10, i_RowCount].Value = "I";

                // The unit choice decides the rate type ("M" or "P") and which quantity goes into
                // the invoiced quantity column 33.
                if (cmbPCSMtrs.Text == "MTRS")
                {
                    dataGridView1[31, i_RowCount].Value = "M";
                    d_Qty = Convert.ToDouble(txtmtrs.Text);
                    dataGridView1[33, i_RowCount].Value = txtmtrs.Text.ToString();
                }
                else
                {
                    dataGridView1[31, i_RowCount].Value = "P";
                    d_Qty = Convert.ToDouble(txtPcs.Text);
                    dataGridView1[33, i_RowCount].Value = txtPcs.Text.ToString();
                }


                dataGridView1[34, i_RowCount].Value = double.Parse(txtRate.Text);

                // Pieces and metres are stored whatever the unit, in the same columns Fillgv fills
                // from IT_Pcs and IT_Mtrs.
                dataGridView1[27, i_RowCount].Value = txtPcs.Text.ToString();
                dataGridView1[28, i_RowCount].Value = txtPcs.Text.ToString();
                dataGridView1[29, i_RowCount].Value = txtmtrs.Text.ToString();

                // Columns 30 and 32 are the columns Fillgv fills from IT_PTS and IT_PTR. A new row
                // always gets "1" in column 23.
                dataGridView1[23, i_RowCount].Value = "1";
                dataGridView1[30, i_RowCount].Value = txtRate1.Text.ToString();
                dataGridView1[32, i_RowCount].Value = txtRD.Text.ToString();
                dataGridView1[35, i_RowCount].Value = double.Parse(txtTotal1.Text.ToString());
                dataGridView1[36, i_RowCount].Value = alstHSNCode.SelText;
                dataGridView1[37, i_RowCount].Value = alstHSNCode.SelId.ToString();

                // Column 40 keeps the discount text as typed, while column 41 strips "%" and "=".
                // "5 %" stores "5" and "=10" stores "10".
                s = txtDiscper.Text.ToString();
                dataGridView1[40, i_RowCount].Value = s.ToString();
                s = s.Replace("%", string.Empty);
                s = s.Replace("=", string.Empty);
                dataGridView1[41, i_RowCount].Value = s.Trim();
                dataGridView1[42, i_RowCount].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, i_RowCount].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, i_RowCount].Value = txtcgstper.Text.ToString();
                dataGridView1[47, i_RowCount].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, i_RowCount].Value = txtsgstper.Text.ToString();
                dataGridView1[49, i_RowCount].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, i_RowCount].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, i_RowCount].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, i_RowCount].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, i_RowCount].Value = txtNetAmt.Text.ToString();
                // Setting Flag back to "N" returns the form to add mode after an edit, so the next
                // Add inserts a new row.
                Flag = "N";
                btnAdd.Text = "&Add";

                dataGridView1.CurrentCell = dataGridView1[0, i_RowCount];
                i_RowCount++;

                Flag = "N";
                btnAdd.Text = "&Add";

                // The panel is cleared before the recalculation so the next entry starts blank.
                Clear_GridTextBoxes();

                blnGridChanged = true;
                // The flag is set true before the recalculation so the grid's change handling is
                // active again.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                #endregion
            }

            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
        #endregion
        /// <summary>
        /// The button only forwards to AddItem, so keyboard shortcuts can reuse the same checks.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddItem();
        }
        /// <summary>
        /// Checks the entry panel, adds the row through SetAddItemNew, then moves focus as the
        /// company file directs.
        /// </summary>
        public void AddItem()
        {
            try
            {
                #region Call function

                #region Item Validation
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Enter Item", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                #endregion

                #region Check Qty
                if (txtmtrs.Text.ToString() == "")
                {
                    txtmtrs.Text = "0";
                }

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                // Pieces mode needs a nonzero piece count, except for items in the GST charges
                // group, which may be added with 0 pieces. Metres mode always needs a nonzero
                // metre count.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) == 0)
                    {
                        if (alstItem.SelGroupId.ToString() != Program.oGlobal.GSTChargesGroup.ToString())
                        {
                            MessageBox.Show("Add Pcs");
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtmtrs.Text.ToString()) == 0)
                    {
                        MessageBox.Show("Add Mtrs");
                        txtmtrs.Focus();
                        return;
                    }
                }
                #endregion

                // Focus is moved below even when SetAddItemNew stops early on a prompt.
                SetAddItemNew();
                // "AddItemFocus" chooses where typing resumes: "Item", "Barcode", or the group
                // combo for any other value, including the default "Group". This overrides the
                // focus set by Clear_GridTextBoxes.
                string s = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice",
                    "AddItemFocus", "Group");

                if (s == "Item")
                {
                    alstItem.Focus();
                }
                else if (s == "Barcode")
                {
                    txtBarCode.Focus();
                }
                else
                {
                    cmbGroup.Focus();
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }


        /// <summary>
        /// Resets the item entry panel for the next line. The size, serial, discount and amount
        /// boxes are not cleared here.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                #region Function Call
                alstItem.Items.Clear();
                alstItem.SelId = 0;
                alstItem.SelText = "";
                txtColor.Text = "";
                txtColorId.Text = "";
                txtPcs.Text = "";
                txtmtrs.Text = "";
                txtRate.Text = "";
                txtRate1.Text = "";
                txtRD.Text = "";
                txtmtrs.Enabled = true;
                txtBarCode.Text = "";
                txtmtrs.Enabled = true;
                // The unit list is rebuilt with PCS first, so every cleared panel defaults to
                // pieces.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // The order serial link and the size and form flags are reset, so the next item
                // starts without them.
                ordersrNo = 0;
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstbarcode.SelText = "";
                alstbarcode.SelId = 0;
                frmflag = false;
                blnsizeflag = false;
                alstItem.Focus();
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
        /// <summary>
        /// Renumbers column 0 of each item row with its own grid index. Because row 0 is hidden,
        /// item rows at indexes 1 to n get the numbers 1 to n.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                #region Call Function
                long I_TotalRowCount;
                int i;
                I_TotalRowCount = dataGridView1.Rows.Count;
                for (i = 0; i < I_TotalRowCount; i++)
                {
                    // Rows without an "I" mark keep their column 0 value. A row whose column 10 is
                    // empty makes ToString throw, which ends the numbering through the catch
                    // block.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
        #endregion
    }
}

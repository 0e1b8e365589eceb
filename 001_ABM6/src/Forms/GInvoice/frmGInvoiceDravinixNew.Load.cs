/*
 * Drives a GST sales invoice screen: it themes the form on load, pulls customer defaults when a
 * customer is picked, adds item lines to the invoice grid, and reloads a saved invoice into the
 * controls for editing. Picking a customer reads that account's row, resets the line-entry
 * controls through Clear_GridTextBoxes, and rebuilds the grid through AddColumns only when the GST
 * state code changes. SetAddItemNew writes the entry controls into grid cells by fixed column
 * index, runs AmiGridView.InvoiceGridCalculate_GST, then reads the totals back from the last grid
 * row. The fields Flag, IntRow, Discount and blnGridChanged carry state between these methods:
 * Flag "N" inserts a new line, any other value overwrites row IntRow, and blnGridChanged stays
 * false while the grid is rebuilt or written. Every method catches its own exceptions, shows the
 * message, and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;

using Weldano;

using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Reflection;

using ABM6_Item;

using System.Runtime.InteropServices;
using Rectangle = System.Drawing.Rectangle;
using Font = System.Drawing.Font;
using Brushes = System.Drawing.Brushes;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using ComboBox = System.Windows.Forms.ComboBox;
using DataGridView = System.Windows.Forms.DataGridView;
using TextBox = System.Windows.Forms.TextBox;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using CheckBox = System.Windows.Forms.CheckBox;
using GroupBox = System.Windows.Forms.GroupBox;
using DateTimePicker = System.Windows.Forms.DateTimePicker;
using DataGridViewComboBoxColumn = System.Windows.Forms.DataGridViewComboBoxColumn;
using DataGridViewCheckBoxColumn = System.Windows.Forms.DataGridViewCheckBoxColumn;
using ABM6_Invoice;
using ObbeNix;



namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDravinixNew : Form
    {
        #region "Invoice"

        #region " Dispatch "

        /// <summary>
        /// Writes start and end markers to the log around theming, and focuses the customer picker
        /// so the user's first input goes to customer selection.
        /// </summary>
        private void frmGInvoiceDravinixNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error text has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>", and every catch block in this form builds it the same way.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the customer drop-down 125 pixels right of and 90 pixels below gbWork's top-left
        /// corner, and gives it the company object and the customer group number.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;

                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the chosen customer id globally and resets the line-entry controls. For a
        /// positive id it then copies credit days, agent, transport, commission, the IGST flag,
        /// discount, GST type and state code from the account row into the form. It ends by calling
        /// alstHSNCode_SelIndexChanged whether or not a customer was loaded.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                // This runs before the new Discount is read, so it briefly fills txtDiscper from
                // the previous customer's Discount, and the later assignment from the new row
                // overwrites it.
                Clear_GridTextBoxes();


                // An id of zero or less (a cleared selection) skips all account loading, and
                // fields that Clear_GridTextBoxes does not touch keep the earlier customer's
                // values.
                if (alstcustomerNew.SelId > 0)
                {

                  

                    DataTable dp = new DataTable();
                    // The data layer fills dp through the ref argument, and only row 0 is read; an
                    // empty table leaves every customer field as it was.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dp);
                    if (dp.Rows.Count > 0)
                    {

                        txtpymtdays.Text = dp.Rows[0]["AD_CreditDays"].ToString();

                        if (dp.Rows[0]["AD_AgentId1"] != null)
                        {
                            if (dp.Rows[0]["AD_AgentId1"].ToString() != "")
                            {
                                // int.Parse throws on non-numeric agent text, and the catch then
                                // skips every remaining customer default.
                                alstAgent.SelId = int.Parse(dp.Rows[0]["AD_AgentId1"].ToString());
                                alstAgent.SelText = dp.Rows[0]["SubAgent"].ToString();
                            }
                        }

                        txtTransport.Text = dp.Rows[0]["AD_Transport"].ToString();
                        // Commission is copied only when it is non-empty, so an empty value leaves
                        // the previous text in txtAgentComPer.
                        if (dp.Rows[0]["AD_Comm"] != null)
                        {
                            if (dp.Rows[0]["AD_Comm"].ToString() != "")
                            {
                                txtAgentComPer.Text = dp.Rows[0]["AD_Comm"].ToString();
                            }
                        }

                        if (dp.Rows[0]["AD_CreditDays"] != null)
                        {
                            if (dp.Rows[0]["AD_CreditDays"].ToString() != "")
                            {
                                txtpymtdays.Text = dp.Rows[0]["AD_CreditDays"].ToString();
                            }
                        }

                        // Convert.ToBoolean accepts only "True" or "False" here, in any case; an
                        // empty or other string throws, and the remaining defaults are not
                        // applied.
                        chkIsIGST.Checked = Convert.ToBoolean(dp.Rows[0]["AD_IsExportIGST"].ToString());


                        // These are reset before reading so that a previously selected customer's
                        // values cannot carry over.
                        Discount = 0;
                        ClosingBal = 0;
                        CreaditLimit = 0;
                        if (dp.Rows[0]["AD_Discount"] != null)
                        {
                            if (dp.Rows[0]["AD_Discount"].ToString() != "")
                            {
                                // Discount, ClosingBal and the credit limit stay 0 when the
                                // customer's field is empty.
                                Discount = Convert.ToDouble(dp.Rows[0]["AD_Discount"].ToString());
                            }
                        }
                        if (dp.Rows[0]["AB_Closing"] != null)
                        {
                            if (dp.Rows[0]["AB_Closing"].ToString() != "")
                            {
                                ClosingBal = Convert.ToDouble(dp.Rows[0]["AB_Closing"].ToString());
                            }
                        }
                        if (dp.Rows[0]["AD_CreditLimit"] != null)
                        {
                            if (dp.Rows[0]["AD_CreditLimit"].ToString() != "")
                            {
                                CreaditLimit = Convert.ToDouble(dp.Rows[0]["AD_CreditLimit"].ToString());
                            }
                        }

                        // "T" ticks chkESZ and any other non-empty value clears it; an empty value
                        // leaves the checkbox unchanged.
                        if (dp.Rows[0]["AD_ExtraNo2"] != null)
                        {
                            if (dp.Rows[0]["AD_ExtraNo2"].ToString() != "")
                            {
                                if (dp.Rows[0]["AD_ExtraNo2"].ToString() == "T")
                                {
                                    chkESZ.Checked = true;
                                }
                                else
                                {
                                    chkESZ.Checked = false;
                                }
                            }
                        }

                        cmbRegisterd.Text = dp.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();
                       
                        // gpre keeps the state code shown before this customer, so the grid is
                        // rebuilt only on a real change. For example, moving between two customers
                        // with the same code keeps the entered rows, while a different code calls
                        // AddColumns, which clears them.
                        string gpre = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dp.Rows[0]["AD_GStateCode"].ToString();
                        // An empty customer state code falls back to the company's StateCode. Add
                        // and Save are enabled only when the customer supplies its own code; with
                        // the fallback they keep their current enabled state.
                        if (txtGStateCode.Text == "")
                        {
                            txtGStateCode.Text = Program.oGlobal.StateCode;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }

                        if (txtGStateCode.Text != gpre)
                        {
                            AddColumns();
                        }

                        // The check runs only for a positive limit and uses strict greater-than.
                        // With a limit of 50000, a closing balance of 62000 shows the warning and
                        // 50000 does not. The message only warns and does not undo the selection.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                var msg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                System.Windows.Forms.MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);

                              
                            }
                        }

                        int ratelistId = 0;

                        if (dp.Rows[0]["AD_RatelistId"] != null)
                        {
                            if (dp.Rows[0]["AD_RatelistId"].ToString() != "")
                            {
                                ratelistId = int.Parse(dp.Rows[0]["AD_RatelistId"].ToString());

                                


                            }
                        }
                    }
                }
                // This runs outside the id check, so the HSN-dependent handling also runs when the
                // customer was cleared.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        /// <summary>
        /// Reloads cmbUnit from the unit master on every call, building each entry from the unit
        /// name and its id, and selects the first unit when any exist. When the store returns no
        /// units, the combo has no items.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> p = new List<ABM6_Item.UnitMaster>();
                p = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (p.Count > 0)
                {
                    for (int i = 0; i < p.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(p[i].Unit__UM_Unit.ToString(), p[i].UnitID__UM_Id));
                    }
                    // The first unit becomes the default shown; Clear_GridTextBoxes calls this
                    // method, so every clear brings the default back.
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion " Dispatch "


        #region " Other "


        /// <summary>
        /// Places the agent drop-down 580 pixels right of and 130 pixels below gbWork's corner, at
        /// 420 by 350 pixels, and gives it the company object, the agent group number and the
        /// section name "UserAccountList12".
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
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion " Other "

        #region " Combo Group "

        /// <summary>
        /// Rebuilds cmbGroup with "--ALL--" (id 0) always at index 0, followed by each item group
        /// from the store.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> p = new List<ABM6_Item.ItemGroup>();
                p = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();

                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (p.Count > 0)
                {
                    for (int i = 0; i < p.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(p[i].Name__IM_ItemName.ToString(), p[i].Id__IM_ItemId));
                    }
                    // "--ALL--" is selected only when the store returned at least one group;
                    // otherwise it is the sole item and is not explicitly selected.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion " Combo Group "


        #region "Grid Events"

        /// <summary>
        /// Clears all rows and columns, then has AmiGridView build the "SalesGInvoiceNew" GST
        /// layout. Row 0 is hidden, and the row second from the end gets a ticked checkbox in
        /// column 0. blnGridChanged is set back to true only after every step succeeds; if one
        /// throws, it stays false.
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

               
                AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceNew", ref dataGridView1);

                // With row 0 hidden, item lines begin at index 1, which matches SetAddItemNew
                // starting its insert position at 1.
                dataGridView1.Rows[0].Visible = false;

                DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                // The layout must create at least two rows; with, say, 3 rows, row 1 gets the
                // checkbox, and with fewer than 2 the index is negative and the call throws into
                // the catch.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chk;
                dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value = true;

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion "Grid Events"

        #region "Add Items In GridView"


        #region "Add Items To GridView"

        /// <summary>
        /// Validates the entry controls, warns on a duplicate item, then inserts a new grid row or
        /// overwrites row IntRow. It copies item, quantity, rate, discount and GST values into
        /// fixed columns, recalculates the grid, reads the totals from the last row, and resets the
        /// entry controls for the next line.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // SelId 0 means no item has been chosen, so nothing is added.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }

                // Blank pieces and metres default to "0", and a blank rate takes txtTotal1's text.
                // These are parsed with double.Parse, so non-numeric text throws into the catch
                // and no line is added.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = txtTotal1.Text.ToString();
                }

                if (txtMtrs.Text.ToString() == "")
                {
                    txtMtrs.Text = "0";
                }

                // A rate of zero or below needs the user's confirmation; answering No returns
                // focus to the rate box.
                if (System.Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    var yes = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (yes == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }


                int i, r;
                string flagDuplicate;
                int j, k;
                string Remarks;
                DialogResult Msg;

                i = 1;
                flagDuplicate = "";
                j = dataGridView1.Rows.Count;

                k = 0;

                // The scan skips IntRow, so a row being edited does not count as a duplicate of
                // itself, and it compares the item id in column 4 as text. With j = 40 rows, k
                // runs from 0 to 5.
                for (k = 0; k < j - 34; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        if (k != IntRow)
                        {
                            if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                            {
                                flagDuplicate = "T";
                            }
                        }
                    }
                }

                if (flagDuplicate.ToString() == "T")
                {
                    Msg = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Msg == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                blnGridChanged = false;
                // For a new line, i starts at 1 and grows by one for each row marked "I" in column
                // 10. With item rows at 1 and 2, i becomes 3, and the new row goes straight after
                // them. This relies on item rows lying together from index 1.
                if (Flag == "N")
                {
                    for (r = 0; r <= dataGridView1.Rows.Count - 1; r++)
                    {
                        if (dataGridView1[10, r].Value.ToString() == "I")
                        {
                            i = i + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(i, 1);
                }
                else
                    i = IntRow;

                // Column 0 gets the row index as the line's serial number.
                dataGridView1[0, i].Value = i;
                dataGridView1[1, i].Value = 0;
                dataGridView1[2, i].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, i].Value = alstItem.SelGroup.ToString();
               
                dataGridView1[4, i].Value = alstItem.SelId;
                dataGridView1[5, i].Value = alstItem.SelText;
                dataGridView1[7, i].Value = txtDesign.Text;
               
                dataGridView1[21, i].Value = txtItemRemarks.Text;
                dataGridView1[23, i].Value = txtTrnasBaleNo.Text;
               
                // "I" in column 10 marks an item row, and both the duplicate scan and the
                // insert-position count depend on it.
                dataGridView1[10, i].Value = "I";
                dataGridView1[26, i].Value = txtMtrs.Text.ToString();


                dataGridView1[28, i].Value = double.Parse(txtPcs.Text.ToString());
               
                dataGridView1[29, i].Value = txtMtrs.Text.ToString();

                // "PCS" is stored as "P"; any other unit text, including "MTRS", is stored as "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i].Value = "P";
                }
                else
                    dataGridView1[31, i].Value = "M";
             
                // Pieces are written to both columns 28 and 33, and metres to both columns 26 and
                // 29.
                dataGridView1[33, i].Value = double.Parse(txtPcs.Text.ToString());
              

                dataGridView1[34, i].Value = double.Parse(txtRate.Text);
                dataGridView1[35, i].Value = double.Parse(txtTotal1.Text.ToString());

                dataGridView1[11, i].Value = alstHSNCode.SelText;
                dataGridView1[12, i].Value = alstHSNCode.SelId;


                // Column 40 keeps the raw discount text, and column 41 holds it without "%" and
                // "=". For example, "=5%" is stored as "=5%" and as "5".
                string dper = txtDiscper.Text.ToString();
                dataGridView1[40, i].Value = dper.ToString();
                dper = dper.Replace("%", string.Empty);
                dper = dper.Replace("=", string.Empty);
                dataGridView1[41, i].Value = dper.Trim();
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

                dataGridView1.CurrentCell = dataGridView1[0, i];

                // The recalculation runs before blnGridChanged is restored, and the pieces total
                // (column 28) and net total (column 55) are then read from the last grid row.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;

                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();


                // Flag is reset to "N" and the caption to "&Add", so the next Add inserts a new
                // line; Clear_GridTextBoxes sets IntRow back to -1.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion "Add Items To GridView"


        #endregion "Add Items In GridView"


        #region "Click Events"

        #region "Add Button"

        /// <summary>
        /// After the add attempt, focus moves according to the company INI key
        /// Invoice/AddItemFocus. "Item" focuses the item list, "Barcode" leaves focus where it is,
        /// and any other value, including the default "Group", focuses the group combo. This also
        /// happens when validation rejected the line: a missing item focuses alstItem, then the
        /// default setting moves focus on to cmbGroup.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                string val = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
               
                if (val == "Item")
                {
                    alstItem.Focus();
                }
                else if (val != "Barcode")
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion "Add Button"

        #endregion "Click Events"

        /// <summary>
        /// Resets the line-entry controls and sets IntRow to -1; Flag is left as it is. The
        /// discount box is refilled from the current Discount field, not blanked. The PCS/MTRS
        /// choice comes from the company INI key SalesInvoiceNew/DefaultUnit: "P" (the default)
        /// selects PCS, and any other value selects MTRS. The unit list is reloaded at the end.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
              
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

               

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                string strUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (strUnit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }


                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads invoice Id into ObjInvoice and copies its header fields into the controls. It then
        /// rebuilds the grid, fills its lines, and sets charges and totals. Once anything has been
        /// received on the invoice, it shows the received amount and locks the customer picker.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                this.ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_Complaint(Id, "I");


                // Direct data is loaded only when a challan id is present.
                if (!string.IsNullOrEmpty(this.ObjInvoice.ChallanId__IM_ChallanIds))
                    Fill_DirectData_FromComplaint(long.Parse(this.ObjInvoice.ChallanId__IM_ChallanIds));
               

                alstcustomerNew.SelId = int.Parse(this.ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = this.ObjInvoice.CustName.ToString();
                dtpDate.Value = this.ObjInvoice.Date__IM_Date;

                // Unlike the direct-data load above, a challan id of "0" is excluded here, so
                // EditDirectFlag becomes "T" only for a non-empty id other than "0".
                if (this.ObjInvoice.ChallanId__IM_ChallanIds != null)
                {
                    if (this.ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && this.ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                    {
                        EditDirectFlag = "T";
                    }
                }

                cmbtaxtype.SelectedValue = this.ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = this.ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
              


                cmbSales.SelectedValue = this.ObjInvoice.SalesAccId__IM_SalesAccId;
                // A stored "Cash" shows as "Cash Sale", and any other value shows as "Credit
                // Sale".
                if (this.ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                strChallanId = this.ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = this.ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = this.ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = this.ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = this.ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtOrderNo.Text = this.ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = this.ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = this.ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = this.ObjInvoice.ChallanDate__IM_ChallanDate;




                alstAgent.SelId = int.Parse(this.ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = this.ObjInvoice.AgentName.ToString();
               

                txtSuffix.Text = this.ObjInvoice.Suffix__IM_Suffix.ToString();

                txtTransport.Text = this.ObjInvoice.TransportName__IM_Transport.ToString();
                txtCustAddress.Text = this.ObjInvoice.CustomerAdd__IM_CustAdd;

                


                txtRemarks.Text = this.ObjInvoice.Remarks1__IM_Remarks1;
                txtDeliveryBy.Text = this.ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();
                txtpymtdays.Text = this.ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = this.ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtTranRemarks.Text = this.ObjInvoice.Remarks2__IM_Remarks2;
                cmbRegisterd.Text = this.ObjInvoice.Remarks3__IM_Remarks3;

                chkIsIGST.Checked = this.ObjInvoice.IsExportIGST__IM_IsExportIGST;

                cmbPaymentType.Text = this.ObjInvoice.PaymentRemarks__IM_PaymentRemarks;
                txtDrawnOn.Text = this.ObjInvoice.DeliveryAt__IM_DeliveryAt;
                txtBranch.Text = this.ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag;
                if (txtchqNo.Text != "")
                {
                    dtpChqDate.Value = this.ObjInvoice.LRDate__IM_LRDate;
                }
                this.ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = txtBranch.Text.ToString();
                this.ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDrawnOn.Text.ToString();
                cmbCardType.Text = this.ObjInvoice.Paid__IM_Paid;

                // PackingPaidFlag "T" ticks chkESZ; any other value clears it.
                if (this.ObjInvoice.PackingPaidFlag__IM_PackingPaidFlag == "T")
                {
                    chkESZ.Checked = true;
                }
                else
                {
                    chkESZ.Checked = false;
                }

                // AddColumns clears every row, so it has to run before Fillgv adds the saved
                // lines. The GST recalculation then runs after the charges are set, so the totals
                // cover the loaded rows.
                AddColumns();

                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();

                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;

                if (this.ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = this.ObjInvoice.ReceivedAmount.ToString();
                }

                // The invoice total is read from column 55 of the last grid row, the same place
                // SetAddItemNew reads it from.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                if (this.ObjInvoice.ReceivedAmount > 0)
                {
                    
                    // Once a payment is recorded, the customer cannot be changed in this form.
                    alstcustomerNew.Enabled = false;
                   
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form to a blank new invoice. It clears controls generically and creates a
        /// fresh Invoice object, then fills the fixed combo lists with their defaults (Cash Sale,
        /// Cash, Master, Registered, Under warranty). It also sets the bale count to 1, reloads tax
        /// types and item groups, and resets line entry.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The generic clear runs first, so the specific defaults set below take precedence
                // over it.
                AmiTheme.ClearFormControls(this);
               
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                alstcustomerNew.Clear();

                alstAgent.SelId = 0;
                alstAgent.SelText = "";

                alstHaste.Clear();

                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                // Index 1 is "Cash Sale", so a new invoice starts as a cash sale.
                cmbCashCredit.Text = cmbCashCredit.Items[1].ToString();

                cmbPaymentType.Items.Clear();
                cmbPaymentType.Items.Add("Cash");
                cmbPaymentType.Items.Add("Cheque");
                cmbPaymentType.Items.Add("IMPS/RTGS");
                cmbPaymentType.Items.Add("Credit/Debit");
                cmbPaymentType.Text = cmbPaymentType.Items[0].ToString();

                cmbCardType.Items.Clear();
                cmbCardType.Items.Add("Master");
                cmbCardType.Items.Add("Visa");
                cmbCardType.Items.Add("Rupay");
                cmbCardType.Text = cmbCardType.Items[0].ToString();



                txtNoOfBales.Text = "1";
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();

                ClosingBal = 0;
                // Discount is not reset here, so the line discount box shows whatever Discount
                // last held, for example the previous customer's rate.
                Clear_GridTextBoxes();

               
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                cmbServiceType.Items.Clear();
                cmbServiceType.Items.Add("Under warranty");
                cmbServiceType.Items.Add("Non warranty");
                cmbServiceType.Text = cmbServiceType.Items[0].ToString();
                chkIsIGST.Checked = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

     

        

        #endregion "Invoice"
    }
}

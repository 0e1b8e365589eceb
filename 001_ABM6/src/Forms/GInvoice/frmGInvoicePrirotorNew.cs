/*
 * Runs a GST invoice entry form. It fills the rate-list, unit and item-group combo boxes, loads a
 * chosen customer's account defaults into the header fields, and moves the item-entry textbox
 * values into rows of dataGridView1. Picking a customer clears the entry boxes and copies credit
 * days, agent, transport, discount and GST state code from the account row; a change of state code
 * rebuilds the grid through AddColumns. SetAddItemNew validates the entry boxes, then either
 * inserts a new grid row or overwrites row IntRow according to Flag, recalculates the grid and
 * clears the boxes again. The fields Discount, IntRow, Flag and blnGridChanged are shared between
 * these methods, and each method catches its own exceptions, shows the message and writes it to
 * the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using ABM6_Item;
using ABM6_Account;
using System.Reflection;
using Weldano;
using ObbeNix;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePrirotorNew : Form
    {
        /// <summary>
        /// Filters keystrokes for a numeric textbox. Digits (char codes 48 to 57) and backspace (8)
        /// always pass, and a dot passes only while the text holds no dot yet. So "12.5" can be
        /// typed, but a second '.' is swallowed by setting e.Handled to true.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text already has a dot, only digits and backspace are let through.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                        return;
                    }

                }
                else
                {
                    // Without a dot in the text yet, the dot itself is accepted as well.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is built from the form name, the current method name found through
                // reflection, the exception message and its source. It is shown to the user first
                // and then written to the exception log; the same pattern closes every method
                // here.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key of the SalesInvoiceNew section of the company INI,
                // with "T" when the key is absent. Any value other than "T" or "F" leaves the
                // checkbox as it was.
                string Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                if (Flag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Flag == "F")
                {
                    chkPrintPreview.Checked = false;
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
        /// Rebuilds cmbratelist from the accounts of the rate-list group. Index 0 is a "------"
        /// placeholder with value 0, so the box holds one item even when no account comes back, and
        /// the selection resets to that placeholder. The customer handler later matches
        /// AD_RatelistId against these item values, and an id of 0 lands on the placeholder.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> ObjAc = new List<ABM6_Account.Account>();
                ObjAc = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new Weldano.AmisysItem("------", 0));
                if (ObjAc.Count > 0)
                {
                    for (int i = 0; i < ObjAc.Count; i++)
                    {
                        cmbratelist.Items.Add(new Weldano.AmisysItem(ObjAc[i].Name__AM_AccName.ToString(), ObjAc[i].Id__AM_AccId));
                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// On load the form applies the theme and puts focus on the customer list; no combo box is
        /// filled here.
        /// </summary>
        private void frmGInvoicePrirotorNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the customer popup at a fixed offset from the gbWork group box and limits it to
        /// the customer account group.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stores the selection in the global SelectedCustomerId and clears the item-entry boxes
        /// first, so changing customer drops any half-entered item. Clear_GridTextBoxes also sets
        /// IntRow to -1 and refills txtDiscper from the previous customer's Discount, which is
        /// replaced further down. With SelId 0 or no account row, only the clearing and the HSN
        /// refresh at the end run.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        // The agent comes from AD_AgentId1, with the SubAgent column as its
                        // display text; an empty id clears the agent selection.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString(); ;
                        }
                        else
                        {
                            alstAgent.SelId = 0;
                            alstAgent.SelText = "";
                        }
                        // An empty transport id becomes 0 rather than being passed to int.Parse.
                        alstTransport.SelId = dt.Rows[0]["AD_TransportId"].ToString() != "" ? int.Parse(dt.Rows[0]["AD_TransportId"].ToString()) : 0;
                        alstTransport.SelText = dt.Rows[0]["TransportName"].ToString();
                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = "";
                        txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();
                        // When the account has no delivery place, its city is used instead.
                        if (txtDeliveryAt.Text == "")
                        {
                            txtDeliveryAt.Text = dt.Rows[0]["AD_City"].ToString();
                        }
                        if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }
                        else
                        {
                            txtAgentComPer.Text = "";
                        }
                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // Convert.ToBoolean on a string accepts only "True" or "False" in any
                        // case. Other text raises a FormatException, which the catch below
                        // handles, and the fields after this line are then left unset.
                        chkIsIGST.Checked = Convert.ToBoolean(dt.Rows[0]["AD_IsExportIGST"].ToString());
                        if (dt.Rows[0]["AD_Discount"]!=null && dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            // Discount, ClosingBal and CreaditLimit fall back to zero when the
                            // field is empty.
                            Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                        }
                        else
                        {
                            Discount = 0;
                        }
                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }
                        else
                        {
                            ClosingBal = 0;
                        }
                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        else
                        {
                            CreaditLimit = 0;
                        }
                        cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();
                        // Discount is known by this point, so txtDiscper shows this customer's
                        // discount. Later calls to Clear_GridTextBoxes restore the same value.
                        txtDiscper.Text = Discount.ToString();

                        // The previous state code is kept so the grid is rebuilt only when the
                        // state differs. AddColumns also clears every row, so items entered for
                        // the previous customer are dropped when the new customer's state code is
                        // different.
                        string OldStateCode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                        // An account without a GST state code disables Add and Save and returns
                        // early. That return skips the credit check, the rate-list match and the
                        // HSN refresh.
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

                        if (txtGStateCode.Text != OldStateCode)
                        {
                            AddColumns();      //for Refershing Grid header Colomn
                        }

                        // The check runs only for a positive limit. For example, a limit of 50000
                        // with a closing balance of 62000 shows an error box listing both amounts;
                        // the warning does not stop item entry.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string msg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        // Every combo item is compared with RateListID, and each match sets the
                        // text, so the last match wins. When nothing matches, the text stays as
                        // fill_comboRateList or the previous customer left it.
                        int RateListID = 0;
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            RateListID = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            Weldano.AmisysItem objItem = new Weldano.AmisysItem();
                            objItem = (Weldano.AmisysItem)cmbratelist.Items[i];
                            if (objItem.Value == RateListID)
                            {
                                cmbratelist.Text = objItem.Text;
                            }
                        }
                    }
                }

                // The HSN refresh runs on every path that reaches here, including a cleared
                // selection with SelId 0.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills cmbUnit from the unit master on every call, and Clear_GridTextBoxes calls it
        /// after each add. An empty unit list leaves the combo empty with no text set; otherwise
        /// the first unit is selected.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> ObjUnMs = new List<UnitMaster>();
                ObjUnMs = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (ObjUnMs.Count > 0)
                {
                    for (int i = 0; i < ObjUnMs.Count; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem(ObjUnMs[i].Unit__UM_Unit.ToString(), ObjUnMs[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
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
        /// Places the agent popup further right than the customer popup, sizes it to 420 by 350,
        /// limits it to the agent group and passes the section name "UserAccountList12" to the
        /// list.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The "--ALL--" placeholder with value 0 takes index 0 and shifts every group down by one,
        /// which is why Items[i + 1] is used. For example, the third group read (i = 2) sits at
        /// combo index 3 and is selected when its id equals the global ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ObjIms = new List<ItemGroup>();
                ObjIms = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (ObjIms.Count > 0)
                {
                    for (int i = 0; i < ObjIms.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(ObjIms[i].Name__IM_ItemName.ToString(), ObjIms[i].Id__IM_ItemId));
                        if (ObjIms[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // The placeholder is chosen only when the global ItemGroup is 0 and at least
                    // one group came back. A non-zero ItemGroup that matches no group leaves the
                    // text unset by this method.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Rebuilds the grid from the layout that AmiGridView.SetGridViewInvoice_GST defines under
        /// the key "SalesGInvoiceNew". blnGridChanged is held false during the rebuild and set true
        /// only at the end. Row 0 is hidden, and the first cell of the second-to-last row is
        /// swapped for a checked checkbox cell, which needs at least two rows; fewer rows raise an
        /// exception that the catch handles.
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
                dataGridView1.Rows[0].Visible = false;

                DataGridViewCheckBoxCell ck = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = ck;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Validates the entry boxes and writes one item row into the grid. Each failed check shows
        /// a message, moves focus to the box concerned and returns before the grid is touched. Flag
        /// "N" inserts a new row after the existing item rows; any other value overwrites row
        /// IntRow. After writing, the whole grid is recalculated, the totals boxes are refreshed
        /// and the entry boxes are cleared.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter Item", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMtrs.Text.ToString() == "")
                {
                    txtMtrs.Text = "0";
                }



                // The chosen unit decides which quantity is checked: "MTRS" in any case checks
                // meters, and anything else checks pieces. A value of zero or less asks for
                // confirmation, and answering No returns with focus on that box.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dr == DialogResult.Yes)
                        {
                        }
                        else
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dr == DialogResult.Yes)
                        {
                        }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                // A rate of zero or less is allowed only after the user confirms it.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dr == DialogResult.Yes)
                    {
                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }


                // i1 starts at 1, so the first inserted item goes to row 1, below the hidden row
                // 0.
                Int32 i1 = 1;
                string blnFound = "";
                Int32 icount = dataGridView1.Rows.Count;
                // Scans rows whose column 10 holds "I", the marker this method writes for item
                // rows, skipping the row under edit and stopping 34 rows before the end of the
                // grid. A row with the same lot text in column 7 blocks the add with no prompt,
                // unless the lot text is the "-------" placeholder.
                for (int i = 0; i < icount - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[7, i].Value.ToString() == cmbLotNo.Text.ToString())
                        {
                            if (cmbLotNo.Text.ToString() != "-------")
                            {
                                blnFound = "T";
                            }
                        }
                    }
                }
                if (blnFound.ToString() == "T")
                {
                    MessageBox.Show("Lot No already Added");
                    return;
                }
                // A second scan compares the item id in column 4. A duplicate item only asks for
                // confirmation, unlike a duplicate lot, which is refused outright.
                icount = dataGridView1.Rows.Count;
                blnFound = "F";
                for (int i = 0; i < icount - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            blnFound = "T";
                        }
                    }
                }
                if (blnFound.ToString() == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dr == DialogResult.Yes)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // For a new row, i1 becomes 1 plus the count of item rows in the whole grid. For
                // example, with items in rows 1 to 3, i1 is 4 and a blank row is inserted at index
                // 4, straight after them. When editing, the existing row IntRow is overwritten in
                // place.
                blnGridChanged = false;
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            i1 = i1 + 1;
                        }
                    }

                    dataGridView1.Rows.Insert(i1, 1);
                }
                else
                {
                    i1 = IntRow;
                }
                // Column 0 gets the row index as its serial number.
                dataGridView1[0, i1].Value = i1;
                dataGridView1[1, i1].Value = 0;
                dataGridView1[2, i1].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, i1].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, i1].Value = alstItem.SelId;
                dataGridView1[5, i1].Value = alstItem.SelText;
                dataGridView1[7, i1].Value = cmbLotNo.Text.ToString();
                dataGridView1[21, i1].Value = txtItemRemarks.Text;
                dataGridView1[23, i1].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, i1].Value = "I";
                dataGridView1[26, i1].Value = txtMtrs.Text.ToString();
                // Pieces are stored as doubles in columns 28 and 33, and meters as text in columns
                // 26 and 29.
                dataGridView1[28, i1].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, i1].Value = txtMtrs.Text.ToString();
                // Only the exact text "PCS" gives the unit code "P"; any other text gives "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i1].Value = "P";
                }
                else
                {
                    dataGridView1[31, i1].Value = "M";
                }
                dataGridView1[33, i1].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, i1].Value = double.Parse(txtRate.Text);
                dataGridView1[35, i1].Value = double.Parse(txtTotal1.Text.ToString());
                dataGridView1[11, i1].Value = alstHSNCode.SelText;
                dataGridView1[12, i1].Value = alstHSNCode.SelId;
                // Column 40 keeps the discount text as typed. Column 41 gets the same text with
                // "%" and "=" removed and then trimmed, so "= 5 %" becomes "5".
                string strDiscPer = txtDiscper.Text.ToString();
                dataGridView1[40, i1].Value = strDiscPer.ToString();
                strDiscPer = strDiscPer.Replace("%", string.Empty);
                strDiscPer = strDiscPer.Replace("=", string.Empty);
                dataGridView1[41, i1].Value = strDiscPer.Trim();
                dataGridView1[42, i1].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, i1].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, i1].Value = txtcgstper.Text.ToString();
                dataGridView1[47, i1].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, i1].Value = txtsgstper.Text.ToString();
                dataGridView1[49, i1].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, i1].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, i1].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, i1].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, i1].Value = txtNetAmt.Text.ToString();

                // The current cell moves to the written row, then InvoiceGridCalculate_GST
                // recomputes the whole grid while blnGridChanged is still false.
                dataGridView1.CurrentCell = dataGridView1[0, i1];
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;

                // The pieces and net totals are read from columns 28 and 55 of the last grid row
                // after the recalculation.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Flag goes back to "N" and the caption back to "&Add", so the next click inserts
                // a new row; Clear_GridTextBoxes then sets IntRow to -1.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// After the add, focus follows the AddItemFocus key of the Invoice INI section: "Item"
        /// focuses the item list, "Barcode" sets no focus, and any other value focuses the group
        /// combo. A positive item selection then moves focus to txtPcs. This step runs whether or
        /// not SetAddItemNew returned early.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                string Focus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (Focus == "Item")
                {
                    alstItem.Focus();
                }
                else if (Focus == "Barcode")
                {
                }
                else
                {
                    cmbGroup.Focus();
                }
                if (alstItem.SelId > 0)
                {
                    txtPcs.Focus();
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
        /// Resets the item-entry state. IntRow -1 marks that no grid row is under edit, and the
        /// discount box takes the stored Discount of the current customer. The PCS/MTRS choices are
        /// rebuilt on each call; a DefaultUnit of "P" selects PCS and any other value selects MTRS.
        /// The item list is then set to the global default sales item, so its SelId is not 0 after
        /// clearing whenever that default is set.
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
                string UnitDefault = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (UnitDefault == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }
             
                Fill_ComboUnit();
                txtStockQty.Text = "0";
                // The stock display and the stored closing stock both return to zero until an item
                // is chosen again.
                ClosingStock = 0.0f;
                alstItem.SelId = int.Parse(Program.oGlobal.DefaultSalesItem.ToString());
                alstItem.SelText = Program.ObjItemDL.GetItemName(Program.oGlobal.DefaultSalesItem);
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

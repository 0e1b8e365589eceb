/*
 * Runs a transport order entry form: it loads a saved order into the controls, keeps derived
 * fields in step as the user types, and sets up pick lists for owner, city, customer, agent and
 * vehicle. Fill_ControlsWithData copies one order row into text boxes, radio buttons, pick lists
 * and the shared objOrder, and its later assignments put back stored values over whatever the
 * TextChanged handlers derive along the way. The first Activated event clears the controls and
 * computes the day count, and bActivatedOnce keeps later activations from repeating that set-up.
 * Numeric boxes share KeyPressValidation, which admits digits, backspace and a single decimal
 * point. The FIXED choice in the two rate-type combos switches between typing a total and
 * computing it from quantity and rate. On close, the global selected ids are zeroed and a fresh
 * form instance replaces the program's reference.
 */
using System;
using Weldano;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SqlClient;
namespace ABM_6.Forms.Order
{
    public partial class frmOrderCALRIVIONew : Form
    {
        /// <summary>
        /// Set by the first Activated event and never reset on this instance. FormClosed swaps in a
        /// new form, and that form's flag starts false again.
        /// </summary>
        private bool bActivatedOnce = false;

        #region "Methods"

        #region For CheckBoxes

        /// <summary>
        /// Loads the order whose id is AccId and spreads its first row over the form and objOrder.
        /// It expects the read to return at least one row whose numeric and date columns parse.
        /// Otherwise Rows[0] or a Parse call throws, the catch shows and logs the message, and the
        /// controls are left partly filled.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                // EditId selects one saved order. alstvehicleNo_SelIndexChanged uses the same read
                // with Flag and TransportId instead, to look for an open order of a vehicle.
                InvoiceFilter oFilter = new InvoiceFilter();
                DataTable dt = new DataTable();
                oFilter.EditId = AccId;
                oFilter.OrderByFlag = "";
                ObjOrderDL.ReadALL_SalesOrder_CALRIVIO(oFilter, ref dt);


               

                // These columns go only to objOrder, not to any control on this form. Each numeric
                // column must hold text that int.Parse or long.Parse accepts.
                objOrder.MacId__IM_MacId = int.Parse(dt.Rows[0]["IM_MacId"].ToString());
                objOrder.Id__IM_Id = long.Parse(dt.Rows[0]["IM_Id"].ToString());
                objOrder.RecordId__IM_RecId = int.Parse(dt.Rows[0]["IM_RecId"].ToString());
                objOrder.Year__IM_Year = dt.Rows[0]["IM_Year"].ToString();
                objOrder.DeliveryPaidFlag__IM_DeliveryPaidFlag = dt.Rows[0]["IM_DeliveryPaidFlag"].ToString();
                objOrder.CustRefNo__IM_CustRefNo = dt.Rows[0]["IM_CustRefNo"].ToString();


                // txtInvNo is assigned before txtInvoiceNo and txtOrderNo. When
                // txtInvNo_TextChanged runs for this assignment it rebuilds both boxes from the
                // number, and the next two assignments then restore the stored values.
                txtInvNo.Text = dt.Rows[0]["IM_InvNo"].ToString();
                txtInvoiceNo.Text = dt.Rows[0]["IM_InvoiceNo"].ToString();
                txtOrderNo.Text = dt.Rows[0]["IM_OrderNo"].ToString();
                alstvehicleNo.SelText = dt.Rows[0]["IM_Transport"].ToString();
                alstvehicleNo.SelId = int.Parse(dt.Rows[0]["IM_TransportId"].ToString());
                txtLrNo.Text = dt.Rows[0]["IM_LRNo"].ToString();
                // The courier column holds "1" for one way. Any other text, including an empty
                // value, selects two way.
                if (dt.Rows[0]["IM_Courier"].ToString() == "1")
                {
                    rdOneWay.Checked = true;
                }
                else
                {
                    rdTwoWay.Checked = true;
                }
                // Each pick list takes both its id and its display text from the row, and every id
                // column must parse as int.
                alstcustomerNew.SelId = int.Parse(dt.Rows[0]["IM_CustId"].ToString());
                alstcustomerNew.SelText = dt.Rows[0]["CustName"].ToString();
                alstAgent.SelId = int.Parse(dt.Rows[0]["IM_AgentId"].ToString());
                alstAgent.SelText = dt.Rows[0]["AgentName"].ToString();
                alstDriverName.SelId = int.Parse(dt.Rows[0]["IM_SubAgentId"].ToString());
                alstDriverName.SelText = dt.Rows[0]["SuppAgentName"].ToString();
                // DateTime.Parse reads the text in the current culture. A null column becomes an
                // empty string and makes Parse throw.
                dtpDate.Value = DateTime.Parse(dt.Rows[0]["IM_Date"].ToString());
                dtpOrderDate.Value= DateTime.Parse(dt.Rows[0]["IM_OrderDate"].ToString());
                dtpLrDate.Value = DateTime.Parse(dt.Rows[0]["IM_LRDate"].ToString());
                // Note1 to Note3 carry the vehicle's outside flag, owner and PAN text. These are
                // the same three fields that alstvehicleNo_SelIndexChanged fills from the vehicle
                // record.
                cmbOutSide.Text = dt.Rows[0]["IM_Note1"].ToString();
                txtOwner.Text = dt.Rows[0]["IM_Note2"].ToString();
                txtPanNo.Text = dt.Rows[0]["IM_Note3"].ToString();
                // Remarks2 and Remarks3 restore the two mode texts that
                // cmbPCSMtrs_SelectedIndexChanged and cmbRateTypeT_SelectedIndexChanged compare
                // with "FIXED".
                cmbPCSMtrs.Text = dt.Rows[0]["IM_Remarks2"].ToString();
                cmbRateTypeT.Text = dt.Rows[0]["IM_Remarks3"].ToString();

                txtFromCity.Text = dt.Rows[0]["IM_From"].ToString();
                txtToCity.Text = dt.Rows[0]["IM_DeliveryAt"].ToString();
                txtRemarks.Text = dt.Rows[0]["IM_Remarks1"].ToString();

                // Order matters in this block. txtWeight_TextChanged copies weight into txtQty,
                // and txtQty_TextChanged recomputes txtPartyTotal from whatever rate is shown at
                // that moment. Quantity and total are therefore assigned afterwards, so the stored
                // values win.
                txtWeight.Text = dt.Rows[0]["IM_TotalAmt01"].ToString();
                txtQty.Text = dt.Rows[0]["IM_Charges15Amt"].ToString();
                txtRate.Text = dt.Rows[0]["IM_TotalAmt02"].ToString();
                txtPartyTotal.Text = dt.Rows[0]["IM_Tax05Amt"].ToString();

                txtRatio.Text = dt.Rows[0]["IM_TotalAmt03"].ToString();
                txtOdsP.Text = dt.Rows[0]["IM_Charges04Amt"].ToString();
                txtpFreight.Text = dt.Rows[0]["IM_TotalAmt05"].ToString();
                txtTFreight.Text = dt.Rows[0]["IM_TotalAmt06"].ToString();

                txtPAdvance.Text = dt.Rows[0]["IM_Charges01Amt"].ToString();
                txtTAdvance.Text = dt.Rows[0]["IM_Charges02Amt"].ToString();
                txtPBal.Text = dt.Rows[0]["IM_Charges03Amt"].ToString();
                txtComm.Text = dt.Rows[0]["IM_CommAmt"].ToString();
                txtTBal.Text = dt.Rows[0]["IM_BillAmt"].ToString();

                // The column holds a code: 1 checks the consignor button, 2 the consignee button
                // and 3 the transporter button. Any other value checks none of the three here and
                // leaves whichever was checked before.
                if (Convert.ToDouble(dt.Rows[0]["IM_AgentCommPer"].ToString()) == 1)
                {
                    rdConsignor.Checked = true;
                }
                if (Convert.ToDouble(dt.Rows[0]["IM_AgentCommPer"].ToString()) == 2)
                {
                    rdConsignee.Checked = true;
                }
                if (Convert.ToDouble(dt.Rows[0]["IM_AgentCommPer"].ToString()) == 3)
                {
                    rdTransporter.Checked = true;
                }

                txtFDeteLoading.Text = dt.Rows[0]["IM_Charges06Amt"].ToString();
                txtFDeteUnLoading.Text = dt.Rows[0]["IM_Charges07Amt"].ToString();
                txtFDeteBorder.Text = dt.Rows[0]["IM_Charges08Amt"].ToString();
                txtDetantion.Text = dt.Rows[0]["IM_Charges09Amt"].ToString();

                // Same ordering as on the party side: txtWeightT_TextChanged copies into txtQtyT,
                // which is then assigned from its own column.
                txtWeightT.Text = dt.Rows[0]["IM_Tax07Amt"].ToString();
                txtQtyT.Text = dt.Rows[0]["IM_Tax06Amt"].ToString();
                txtRateT.Text = dt.Rows[0]["IM_Tax08Amt"].ToString();
                txtLorryTotal.Text= dt.Rows[0]["IM_Tax09Amt"].ToString();
                txtRatioT.Text = dt.Rows[0]["IM_Tax10Amt"].ToString();
                txtOdsT.Text = dt.Rows[0]["IM_Charges05Amt"].ToString();

                txtTDeteLoading.Text = dt.Rows[0]["IM_Charges11Amt"].ToString();
                txtTDeteUnLoading.Text = dt.Rows[0]["IM_Charges12Amt"].ToString();
                txtTDeteBorder.Text = dt.Rows[0]["IM_Charges13Amt"].ToString();
                txtTDetantion.Text = dt.Rows[0]["IM_Charges14Amt"].ToString();

                // While the dates change, dtpFromdate_ValueChanged may write a day count. txtTime
                // is assigned from its column afterwards, so the stored count replaces it.
                dtpFromdate.Value = DateTime.Parse(dt.Rows[0]["IM_FormDate"].ToString());
                dtpToDate.Value= DateTime.Parse(dt.Rows[0]["IM_DeliverDate"].ToString());
                txtTime.Text = dt.Rows[0]["IM_PymtDays"].ToString();

                txtRTOReamrksP.Text= dt.Rows[0]["IM_SuppAdd"].ToString();
                txtRTOReamrksT.Text= dt.Rows[0]["IM_CustAdd"].ToString();

                // The clearing and commission flags are kept only on objOrder.
                objOrder.Cleared__IM_Cleared = dt.Rows[0]["IM_Cleared"].ToString();
                objOrder.RClear__IM_RClear = dt.Rows[0]["IM_RClear"].ToString();
                objOrder.CommFlag__IM_CommFlag = dt.Rows[0]["IM_CommFlag"].ToString();
                objOrder.RMClear__IM_RMClear = dt.Rows[0]["IM_RMClear"].ToString();

                // "View" opens the order read-only by disabling the work group box and Save. Every
                // other flag value leaves both of them usable.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }
                // Both calls run only after every field above is filled, and they are skipped if
                // any earlier line throws.
                Fill_ComboTypeOfAdvance();
                FillGV_New();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion For CheckBoxes

        #endregion "Methods"

        #region "Events"

        #region "Form & Control Events"

        #region "Form"

        /// <summary>
        /// Runs before the first Activated event, which applies the theme and user rights a second
        /// time.
        /// </summary>
        private void frmOrderCALRIVIONew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a new entry can ask for confirmation, and only when the company INI value
                // MasterCancelFlag reads "T". "F" is passed as the last argument, and any value
                // other than "T" closes the form at once.
                if (SaveFlag == "New")
                {
                    string sMasterCancel = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterCancelFlag", "F");
                    if (sMasterCancel == "T")
                    {
                        // No keeps the form open, while Yes falls through to Close.
                        DialogResult dlgres = MessageBox.Show("Do You want to Close the Group New " + "", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgres == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmOrderCALRIVIONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Escape only points CancelButton at btnCancel here. This handler itself does not
                // close the form for that key.
                if (e.KeyChar == (char)Keys.Escape)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)Keys.Enter)
                {
                    // Enter is turned into Tab, so it moves focus to the next control in tab
                    // order.
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                // Trimming the start and then the end removes leading and trailing white space,
                // the same result as a single Trim call.
                string val = txtRemarks.Text;
                val = val.TrimStart();
                val = val.TrimEnd();
                txtRemarks.Text = val;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmOrderCALRIVIONew_Activated(object sender, EventArgs e)
        {
            try
            {
                // Activated fires every time the form becomes active again, not only on first
                // show. The set-up below therefore runs only on the first activation.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Start is logged on every activation because the log call comes before this
                // check. End is logged only on the first.
                if (bActivatedOnce) return;
                bActivatedOnce = true;
                // ApplyTheme and UserStatus repeat the work that Load has already done.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // Clear_Controls runs before the day count, so txtTime reflects the two pickers as
                // they stand after clearing.
                Clear_Controls();
                txtInvNo.Focus();

                // Counts inclusively on calendar dates, the same way as dtpFromdate_ValueChanged.
                TimeSpan t1 = (dtpToDate.Value.Date) - (dtpFromdate.Value.Date);
                txtTime.Text = (t1.Days + 1).ToString();
                // For user id 101, the first tab page is removed for the life of this form
                // instance.
                if (Program.UserId== 101)
                {
                    this.tabControl1.TabPages.Remove(this.tabPage1);
                }

                txtKM.ForeColor = System.Drawing.Color.Red;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmOrderCALRIVIONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Zeroes the program-wide selected ids, which outlive this form.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // Replaces the program's reference with a new instance that has not been shown. The
            // next use of that reference gets fresh controls and a bActivatedOnce of false.
            Program.frmZOrderSalesNew = new frmOrderCALRIVIONew();
        }

        #endregion "Form"

        #region Txt

        /// <summary>
        /// Every key down in the box opens the owner pick list, not only letter keys. Enter
        /// additionally sets EnterKeyPressed on the list.
        /// </summary>
        private void txtOwner_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oItem;
                ABM_6.MDI.frmList oList = new ABM_6.MDI.frmList();
                oList.strKeyCode = "Owner";
                oList.intKeyNo = 85;
                // KeyValue 65 to 90 are the keys A to Z. KeyCode.ToString() then gives the letter
                // itself, for example "M", which becomes the list's starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                // Keyword group 85 supplies the entries. Each keyword becomes a list item built
                // from its value and its group number.
                lstKeyword = Program.ObjKeywordDL.FillList(oList.intKeyNo);
                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    myitems.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                oList.Myitems = myitems;
                // The popup is placed at a fixed offset from the top left corner of the work group
                // box and sized 300 by 350 pixels.
                oList.X_Axis = this.gbWork.Location.X + 275;
                oList.Y_Axis = this.gbWork.Location.Y + 505;
                oList.W_Width = 300;
                oList.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    oList.EnterKeyPressed = true;
                else
                    oList.EnterKeyPressed = false;

                
                // ShowDialog blocks until the list closes. SelItem is read before Dispose, and the
                // chosen text replaces the box's content.
                oList.ShowDialog();
                oItem = oList.SelItem;
                oList.Dispose();
                txtOwner.Text = oItem.Text;

                // After a choice, Tab moves focus on to the next control.
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shared by the numeric boxes: it lets through digits 0 to 9, backspace (char 8) and a
        /// decimal point, and swallows every other key by setting Handled. The point is let through
        /// only while the box text does not already contain one.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {

                // Example: with "12" in the box, '.' passes and gives "12.". With "12.5", a second
                // '.' is swallowed while '7' still passes. A minus sign or a comma is swallowed in
                // either branch.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') & e.KeyChar != (char)08)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') & e.KeyChar != (char)08 & (e.KeyChar != '.'))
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
        #region "KeyPress Validation"

        /// <summary>
        /// Each handler below passes its own box to KeyPressValidation.
        /// </summary>
        private void txtWeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtWeight, e);
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRate, e);
        }

        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtQty, e);
        }

        private void txtQtyT_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtQtyT, e);
        }

        private void txtRatio_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRatio, e);
        }

        private void txtDetantion_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDetantion, e);
        }

        private void txtpFreight_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtpFreight, e);
        }

        private void txtTFreight_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtTFreight, e);
        }

        private void txtPAdvance_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtPAdvance, e);
        }

        private void txtTAdvance_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtTAdvance, e);
        }

        private void txtPBal_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtPBal, e);
        }

        private void txtComm_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtComm, e);
        }

        private void txtTBal_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtTBal, e);
        }

        /// <summary>
        /// The invoice number box takes only digits and backspace, with no decimal point.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') & e.KeyChar != (char)08)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Follows the same flow as txtOwner_KeyDown but uses keyword group 2 for cities.
        /// txtToCity_KeyDown below uses the same group.
        /// </summary>
        private void txtFromCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oItem;
                ABM_6.MDI.frmList oList = new ABM_6.MDI.frmList();
                oList.strKeyCode = "City";
                oList.intKeyNo = 2; 
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(oList.intKeyNo);
                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    myitems.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                oList.Myitems = myitems;
                oList.X_Axis = this.gbWork.Location.X + 275;
                oList.Y_Axis = this.gbWork.Location.Y + 505;
                oList.W_Width = 300;
                oList.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    oList.EnterKeyPressed = true;
                else
                    oList.EnterKeyPressed = false;


                oList.ShowDialog();
                oItem = oList.SelItem;
                oList.Dispose();
                txtFromCity.Text = oItem.Text;

                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like txtFromCity_KeyDown, except that the choice goes into txtToCity.
        /// </summary>
        private void txtToCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oItem;
                ABM_6.MDI.frmList oList = new ABM_6.MDI.frmList();
                oList.strKeyCode = "City";
                oList.intKeyNo = 2; 
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(oList.intKeyNo);
                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    myitems.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                oList.Myitems = myitems;
                oList.X_Axis = this.gbWork.Location.X + 275;
                oList.Y_Axis = this.gbWork.Location.Y + 505;
                oList.W_Width = 300;
                oList.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    oList.EnterKeyPressed = true;
                else
                    oList.EnterKeyPressed = false;


                oList.ShowDialog();
                oItem = oList.SelItem;
                oList.Dispose();
                txtToCity.Text = oItem.Text;

                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion "KeyPress Validation"

        #endregion Txt

        #region "Weldano List"

        /// <summary>
        /// Sets up the customer list before it opens: it places the list relative to the work group
        /// box and limits it to the customer group of company Program.MyCmp2.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            alstcustomerNew.X_Axis = gbWork.Location.X + 127;
            alstcustomerNew.Y_Axis = gbWork.Location.Y + 250;
            alstcustomerNew.objCmp = Program.MyCmp2;
            alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
        }

        private void alstAgent_ShowList()
        {
            alstAgent.X_Axis = gbWork.Location.X + 127;
            alstAgent.Y_Axis = gbWork.Location.Y + 90;
            alstAgent.objCmp = Program.MyCmp2;
            // GrpNo is a comma-separated list of three groups, so agents, suppliers and supplier
            // agents all appear. With groups 4, 6 and 9 it becomes "4,6,9".
            alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplier + "," + Program.oGlobal.GrpSupplierAgent;
        }

        #endregion "Weldano List"

        #region "Others"

        private void txtPanNo_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtPanNo_Leave(object sender, EventArgs e)
        {
        }

        #endregion "Others"

        #region "invoiceno"

        /// <summary>
        /// Empty or non-numeric text gives 0, and that 0 is still passed to GetInvoiceNumber. The
        /// order number is then set to the same text as the invoice number.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            int iInvNo = 0;
            if (txtInvNo.Text.Length > 0)
            {
                int.TryParse(txtInvNo.Text, out iInvNo);
            }
            txtInvoiceNo.Text = ObjOrderDL.GetInvoiceNumber(iInvNo);
            txtOrderNo.Text = txtInvoiceNo.Text;
        }

        #endregion "invoiceno"

        #region "alstvehicle"
        /// <summary>
        /// X adds the left offsets of gbWork and gbMain to the control's own X, while Y takes only
        /// the control's Y.
        /// </summary>
        private void alstvehicleNo_ShowList()
        {
            alstvehicleNo.X_Axis = gbWork.Left + gbMain.Left + alstvehicleNo.Location.X;
            alstvehicleNo.Y_Axis = alstvehicleNo.Location.Y;
            alstvehicleNo.W_Width = alstvehicleNo.Width;
            alstvehicleNo.H_Height = 200;
            
            DataTable dt = new DataTable();
            // Passing 0 reads the vehicle list for the popup. alstvehicleNo_SelIndexChanged passes
            // the chosen id instead, to read one vehicle.
            Program.ObjAccountDL.ReadAll_vehicle(ref dt, 0);
            // Rows show V_No and return V_Id as the selected id.
            alstvehicleNo.FilterFlag = "V";
            alstvehicleNo.DisplayMember = "V_No";
            alstvehicleNo.ValueMember = "V_Id";
            alstvehicleNo.dt = dt;
        }

        /// <summary>
        /// Runs when a vehicle is picked. An id of 0 or less changes nothing.
        /// </summary>
        private void alstvehicleNo_SelIndexChanged()
        {
            DataTable dt = new DataTable();
            if (alstvehicleNo.SelId > 0)
            {
                Program.ObjAccountDL.ReadAll_vehicle(ref dt, alstvehicleNo.SelId);
                // The chosen vehicle is taken from the first row of the read.
                cmbOutSide.Text = dt.Rows[0]["V_OutSide"].ToString();
                txtOwner.Text = dt.Rows[0]["OwnerName"].ToString();
                txtPanNo.Text = dt.Rows[0]["V_PanNo"].ToString();

                //Transport
                alstAgent.SelId = int.Parse(dt.Rows[0]["V_AgentId"].ToString());
                // The agent name is shown only for an id above 0. With 0, the id is set but the
                // previous text stays.
                if (alstAgent.SelId > 0)
                {
                    alstAgent.SelText = dt.Rows[0]["AgentName"].ToString();
                }

                //Driver
                alstDriverName.SelId= int.Parse(dt.Rows[0]["V_DriverId"].ToString());
                // Same rule for the driver: an id of 0 keeps the previous name text.
                if (alstDriverName.SelId > 0)
                {
                    alstDriverName.SelText = dt.Rows[0]["DriverName"].ToString();
                }

                // Flag "F" together with the vehicle's id looks for an existing order for this
                // vehicle. Only the first row found is offered to the user.
                InvoiceFilter oFilter = new InvoiceFilter();
                oFilter.Flag = "F";
                oFilter.TransportId = alstvehicleNo.SelId;
                dt = new DataTable();
                oFilter.OrderByFlag = "";
                ObjOrderDL.ReadALL_SalesOrder_CALRIVIO(oFilter, ref dt);
                if (dt.Rows.Count > 0)
                {
                    // The prompt shows that order's number, date, from city and to city, one per
                    // line.
                    string msgs = "Do You want to Close the Previous Order ?? " + Environment.NewLine;
                    msgs = msgs + " OrderNo :" + dt.Rows[0]["IM_OrderNo"].ToString() + Environment.NewLine;
                    msgs = msgs + " Date    :" + Convert.ToDateTime(dt.Rows[0]["IM_OrderDate"].ToString()).ToShortDateString() + Environment.NewLine;
                    msgs = msgs + " From    :" + dt.Rows[0]["IM_From"].ToString() + Environment.NewLine;
                    msgs = msgs + " To      :" + dt.Rows[0]["IM_DeliveryAt"].ToString() + Environment.NewLine;
                    DialogResult dlgres = MessageBox.Show(msgs, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No leaves OrderId unchanged, but the vehicle, owner, agent and
                    // driver fields filled above stay in place.
                    if (dlgres == DialogResult.No)
                    {
                        return;
                    }
                    // Yes stores that order's IM_Id in objOrder.OrderId__IM_OrderId.
                    objOrder.OrderId__IM_OrderId = long.Parse(dt.Rows[0]["IM_Id"].ToString());
                }
            }
        }

        #endregion "alstvehicle"

        /// <summary>
        /// Counts both end days. A to date two days after the from date gives 2 + 1 = 3, equal
        /// dates give 1, and a to date one day earlier gives 0.
        /// </summary>
        private void dtpFromdate_ValueChanged(object sender, EventArgs e)
        {
            TimeSpan t1 = (dtpToDate.Value.Date) - (dtpFromdate.Value.Date);
            txtTime.Text = (t1.Days+1).ToString();
        }

        /// <summary>
        /// The check is an exact, case-sensitive match on "FIXED". In that mode the lorry total can
        /// be typed and weight, quantity and rate are locked, and any other text does the reverse.
        /// Both branches reset all four boxes to "0", so switching mode discards what was entered.
        /// </summary>
        private void cmbRateTypeT_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbRateTypeT.Text.ToString() == "FIXED")
            {
                txtLorryTotal.Enabled = true;
                txtWeightT.Enabled = false;
                txtQtyT.Enabled = false;
                txtRateT.Enabled = false;
                txtWeightT.Text = "0";
                txtQtyT.Text = "0";
                txtRateT.Text = "0";
                txtLorryTotal.Text = "0";
            }
            else
            {
                
                txtLorryTotal.Enabled = false;
                txtWeightT.Enabled = true;
                txtQtyT.Enabled = true;
                txtRateT.Enabled = true;
                txtWeightT.Text = "0";
                txtQtyT.Text = "0";
                txtRateT.Text = "0";
                txtLorryTotal.Text = "0";
            }
        }

        /// <summary>
        /// Applies the same switch to the party side. Read_Rate then runs after the reset,
        /// whichever mode was picked.
        /// </summary>
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPCSMtrs.Text.ToString() == "FIXED")
            {
                txtPartyTotal.Enabled = true;
                txtWeight.Enabled = false;
                txtQty.Enabled = false;
                txtRate.Enabled = false;
                // Resetting weight to "0" flows through txtWeight_TextChanged into quantity, and
                // the party total is set to "0" last.
                txtWeight.Text = "0";
                txtQty.Text = "0";
                txtRate.Text = "0";
                txtPartyTotal.Text = "0";
            }
            else
            {
                txtPartyTotal.Enabled = false;
                txtWeight.Enabled = true;
                txtQty.Enabled = true;
                txtRate.Enabled = true;
                txtWeight.Text = "0";
                txtQty.Text = "0";
                txtRate.Text = "0";
                txtPartyTotal.Text = "0";
            }
            Read_Rate();
            


        }

        private void txtFDeteLoading_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtFDeteLoading, e);
        }

        private void txtFDeteUnLoading_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtFDeteUnLoading, e);
        }

        private void txtFDeteBorder_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtFDeteBorder, e);
        }

        private void txtTDeteLoading_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtTDeteLoading, e);
        }

        private void txtTDeteUnLoading_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtTDeteUnLoading, e);
        }

        /// <summary>
        /// This handler validates txtTDeteBorder.
        /// </summary>
        private void txtBDeteBorder_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtTDeteBorder, e);
        }

        private void txtPartyTotal_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtPartyTotal, e);
        }

        private void txtLorryTotal_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtLorryTotal, e);
        }

        private void txtRateT_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRateT, e);
        }

        private void txtWeightT_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtWeightT, e);
        }

        private void txtRatioT_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRatioT, e);
        }

        private void txtOdsT_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtOdsT, e);
        }

        private void txtOdsP_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtOdsP, e);
        }

        /// <summary>
        /// Quantity always follows weight, so typing a weight also drives the party total through
        /// txtQty_TextChanged.
        /// </summary>
        private void txtWeight_TextChanged(object sender, EventArgs e)
        {
            txtQty.Text = txtWeight.Text.ToString();
        }
        /// <summary>
        /// Same copy on the lorry side, from weight into txtQtyT.
        /// </summary>
        private void txtWeightT_TextChanged(object sender, EventArgs e)
        {
            txtQtyT.Text = txtWeightT.Text.ToString();
        }

        /// <summary>
        /// The party total is quantity times the rate currently shown, each read as 0 when empty or
        /// unparsable. Example: 12.5 × 3.333 = 41.6625, which is shown as 41.66, and a quantity of
        /// "abc" gives 0.
        /// </summary>
        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            double dTOT = 0;
            double dQty = 0;
            double dRate = 0;
            if (txtQty.Text.Length > 0)
            {
                double.TryParse(txtQty.Text.ToString(), out dQty);
            }
            if (txtRate.Text.Length > 0)
            {
                double.TryParse(txtRate.Text.ToString(), out dRate);
            }
            dTOT =dQty* dRate;

            // Rounds to two decimals, with exact midpoints going away from zero rather than to the
            // even digit.
            dTOT = Math.Round(dTOT, 2, MidpointRounding.AwayFromZero);

            txtPartyTotal.Text = dTOT.ToString();
        }
        #endregion "Form & Control Events"
        #endregion "Events"
    }
}

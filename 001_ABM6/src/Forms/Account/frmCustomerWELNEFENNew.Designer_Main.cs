/*
 * Event handlers and helpers for a customer account form; they share the form's ObjCustomer, its
 * LogMessage field and the data layers hung off Program. Typing in the address boxes re-runs
 * printingAddress. KeyDown in the bank, branch, brand and category boxes opens a modal frmList
 * filled from Program.ObjKeywordDL.FillList, then writes the picked text back and tabs on.
 * Contact-person buttons edit entries of ObjCustomer.OAccount.CtPersonDetail, which are told apart
 * by a flag string, and clearing a contact name box offers to delete its entry. The GSTIN button
 * fetches details through Program.ObjAccountDL, cuts fields out of the reply text and, on
 * confirmation, fills the name, address and state boxes; most handlers report failures through a
 * catch that shows and logs the error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using ABM6_Account;
using ABM6_Account.Defination;
using System.Data;
using System.Data.SqlClient;
using ClassLibrary1;

using System.Drawing.Imaging;

using ABM6_Reports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Script.Serialization;
using TeldeRia;
namespace ABM_6.Forms.Account
{
    public partial class frmCustomerWELNEFENNew : Form
    {
        #region Methods
        /// <summary>
        /// Once the text already holds an apostrophe, any further apostrophe keystroke is marked
        /// handled and swallowed, while other keys pass through. While the text has none, e.Handled
        /// keeps its default of false, so exactly one apostrophe can be typed. For example, in
        /// "O'Neil" a second ' is blocked but letters still go in.
        /// </summary>
        private void txtDisplayName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtDisplayName.Text.Contains("'"))
                {
                    if (!(e.KeyChar == '\''))
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }

            }
            catch (Exception ex)
            {
                // LogMessage is a form-level field rebuilt here from the form name, the current
                // method name (read by reflection), the exception message and its source. It is
                // shown to the user first and then written through Program.oGlobal.objLog. Every
                // catch block in this form follows the same three steps.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Each address-part TextChanged handler below only calls printingAddress, so that method
        /// runs again on every keystroke in these boxes and on any code that assigns their Text.
        /// </summary>
        private void txtAddress1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAddress3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The body is empty, so edits to txtArea do not run printingAddress, unlike the other
        /// address boxes.
        /// </summary>
        private void txtArea_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPinCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtState_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the transport list popup at fixed pixel coordinates (630, 100) with a size of 300
        /// by 350. It then loads the popup's items with the accounts whose group number equals
        /// Program.oGlobal.GrpTransport, which is passed as a string.
        /// </summary>
        private void alstTransport_ShowList()
        {
            try
            {
                this.alstTransport.X_Axis = 630;
                this.alstTransport.Y_Axis = 100;
                this.alstTransport.W_Width = 300;
                this.alstTransport.H_Height = 350;
                this.alstTransport.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpTransport.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtBankAccNum_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// No key filter guards this handler, so any KeyDown in txtBankName opens the picker
        /// dialog. The picker is filled with keyword group 22, and the chosen entry's text replaces
        /// the box contents.
        /// </summary>
        private void txtBankName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objfrm = new ABM_6.MDI.frmList();
                objfrm.strKeyCode = "BankName";
                objfrm.intKeyNo = 22;
                // KeyValue 65 to 90 are the A to Z key codes. When a letter key opens the picker,
                // its KeyCode name (for example "B") is passed as InputText so the list starts
                // from what was typed; other keys open it with no seed text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> strArr = new List<ABM6_Item.Keyword>();
                // The group number given to FillList must match intKeyNo set above, because both
                // are written as the literal 22.
                strArr = Program.ObjKeywordDL.FillList(22);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < strArr.Count; i++)
                {
                    // Each keyword becomes one AmisysItem made from its key value text and its
                    // group number, kept in the order FillList returns them.
                    items.Add(new AmisysItem(strArr[i].KeyValue__Z_KeyValue, strArr[i].GrpNo__Z_GrpNo));
                }
                objfrm.Myitems = items;
                // The dialog is placed relative to gbWork: 620 pixels right of its left edge and
                // 60 pixels above its top.
                objfrm.X_Axis = gbWork.Location.X + 620;
                objfrm.Y_Axis = gbWork.Location.Y - 60;
                objfrm.W_Width = 300;
                objfrm.H_Height = 350;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen.
                objfrm.ShowDialog();
                AmisysItem objitem;
                objitem = objfrm.SelItem;
                txtBankName.Text = objitem.Text;
                // Sending Tab moves focus to the next control in tab order, so the user carries on
                // entering data and this box's KeyDown does not fire again right away.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow as the bank name box, but it uses keyword group 13 and sits 35 pixels
        /// above gbWork instead of 60.
        /// </summary>
        private void txtBranchName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objfrm = new ABM_6.MDI.frmList();
                objfrm.strKeyCode = "Branch";
                objfrm.intKeyNo = 13;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> strArr = new List<ABM6_Item.Keyword>();
                strArr = Program.ObjKeywordDL.FillList(13);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < strArr.Count; i++)
                {
                    items.Add(new AmisysItem(strArr[i].KeyValue__Z_KeyValue, strArr[i].GrpNo__Z_GrpNo));
                }
                objfrm.Myitems = items;
                objfrm.X_Axis = gbWork.Location.X + 620;
                objfrm.Y_Axis = gbWork.Location.Y - 35;
                objfrm.W_Width = 300;
                objfrm.H_Height = 350;
                objfrm.ShowDialog();
                AmisysItem objitem;
                objitem = objfrm.SelItem;
                txtBranchName.Text = objitem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDiscount_TextChanged(object sender, EventArgs e)
        {

        }
        private void alstParty_SelIndexChanged()
        {

        }
        private void alstAgent_SelIndexChanged()
        {

        }
        private void alstRateList_SelIndexChanged()
        {

        }
        #endregion

        #region Controls Events

        /// <summary>
        /// Edits the contact detail tagged "1" in ObjCustomer.OAccount.CtPersonDetail through a
        /// modal frmPersonDetail. CtFlag tells the dialog which slot it serves.
        /// </summary>
        private void btnCtPer1_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objfrm = new frmPersonDetail();
                objfrm.CtFlag = "1";
                int intI;
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    intI = 0;
                    const int intJ = 0;
                    // The loop does not stop at the first match, so if several entries carry flag
                    // "1", the dialog opens with the last one.
                    for (intI = intJ; intI <= ObjCustomer.OAccount.CtPersonDetail.Count - 1; intI++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[intI].Flag__PD_Flag == "1")
                        {
                            objfrm.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[intI];
                        }
                    }
                }
                objfrm.ShowDialog();

                // Only a SaveFlag of exactly "Save" commits changes. Any other value after the
                // dialog closes leaves CtPersonDetail as it was.
                if (objfrm.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        intI = 0;
                        const int intJ = 0;
                        // The slot's existing entry is dropped before the new one is added, so the
                        // slot is not listed twice after a save.
                        for (intI = intJ; intI <= ObjCustomer.OAccount.CtPersonDetail.Count - 1; intI++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[intI].Flag__PD_Flag == "1")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(intI);
                            }
                        }
                    }
                    // A ClearAllFlag of "T" means the old entry is removed and nothing is added
                    // back, so saving with clear deletes the slot's detail.
                    if (objfrm.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objfrm.ObjPersonDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The detail button is enabled only while the contact name box has text, so details cannot
        /// be opened for a blank contact.
        /// </summary>
        private void txtCtPerson1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson1.Text != "")
                {
                    btnCtPer1.Enabled = true;
                }
                else
                {
                    btnCtPer1.Enabled = false;
                    // When the name is cleared, the first entry tagged "1" is looked up, and the
                    // user is asked whether to delete it.
                    for (int intI = 0; intI < (ObjCustomer.OAccount.CtPersonDetail.Count + 0); ++intI)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[intI].Flag__PD_Flag == "1")
                        {
                            if (txtCtPerson1.Text == "")
                            {
                                DialogResult dg = new DialogResult();
                                dg = MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                switch (dg)
                                {
                                    // Yes removes that entry. No puts focus back in the empty name
                                    // box and keeps the detail. Both cases return, so at most one
                                    // entry is handled per text change.
                                    case DialogResult.Yes:
                                        ObjCustomer.OAccount.CtPersonDetail.RemoveAt(intI);
                                        return;
                                    case DialogResult.No:
                                        txtCtPerson1.Focus();
                                        return;
                                }
                            }


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as btnCtPer1_Click, but for the contact detail tagged "2".
        /// </summary>
        private void btnCtPer2_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objfrm = new frmPersonDetail();
                objfrm.CtFlag = "2";
                int intI;
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    intI = 0;
                    const int intJ = 0;
                    for (intI = intJ; intI <= ObjCustomer.OAccount.CtPersonDetail.Count - 1; intI++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[intI].Flag__PD_Flag == "2")
                        {
                            objfrm.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[intI];
                        }
                    }
                }

                objfrm.ShowDialog();
                if (objfrm.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        intI = 0;
                        const int intJ = 0;
                        for (intI = intJ; intI <= ObjCustomer.OAccount.CtPersonDetail.Count - 1; intI++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[intI].Flag__PD_Flag == "2")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(intI);
                            }
                        }
                    }
                    if (objfrm.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objfrm.ObjPersonDetail);
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as btnCtPer1_Click, but for the contact detail tagged "3".
        /// </summary>
        private void btnCtPer3_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objfrm = new frmPersonDetail();
                objfrm.CtFlag = "3";
                int intI;
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    intI = 0;
                    const int intJ = 0;
                    for (intI = intJ; intI <= ObjCustomer.OAccount.CtPersonDetail.Count - 1; intI++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[intI].Flag__PD_Flag == "3")
                        {
                            objfrm.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[intI];

                        }
                    }
                }
                objfrm.ShowDialog();
                if (objfrm.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        intI = 0;
                        const int intJ = 0;
                        for (intI = intJ; intI <= ObjCustomer.OAccount.CtPersonDetail.Count - 1; intI++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[intI].Flag__PD_Flag == "3")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(intI);
                            }
                        }
                    }
                    if (objfrm.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objfrm.ObjPersonDetail);
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same enable-or-delete logic as txtCtPerson1_TextChanged, working on the entry tagged "2"
        /// and btnCtPer2.
        /// </summary>
        private void txtCtPerson2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson2.Text != "")
                {
                    btnCtPer2.Enabled = true;
                }
                else
                {
                    btnCtPer2.Enabled = false;
                    for (int intI = 0; intI < (ObjCustomer.OAccount.CtPersonDetail.Count + 0); ++intI)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[intI].Flag__PD_Flag == "2")
                        {
                            if (txtCtPerson2.Text == "")
                            {
                                DialogResult dg = new DialogResult();
                                dg = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                switch (dg)
                                {
                                    case DialogResult.Yes:
                                        ObjCustomer.OAccount.CtPersonDetail.RemoveAt(intI);
                                        return;
                                    case DialogResult.No:
                                        txtCtPerson2.Focus();


                                        return;
                                }
                            }


                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same enable-or-delete logic as txtCtPerson1_TextChanged, working on the entry tagged "3"
        /// and btnCtPer3.
        /// </summary>
        private void txtCtPerson3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson3.Text != "")
                {
                    btnCtPer3.Enabled = true;
                }
                else
                {
                    btnCtPer3.Enabled = false;
                    for (int intI = 0; intI < (ObjCustomer.OAccount.CtPersonDetail.Count + 0); ++intI)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[intI].Flag__PD_Flag == "3")
                        {
                            if (txtCtPerson3.Text == "")
                            {
                                DialogResult dg = new DialogResult();
                                dg = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                switch (dg)
                                {
                                    case DialogResult.Yes:
                                        ObjCustomer.OAccount.CtPersonDetail.RemoveAt(intI);
                                        return;
                                    case DialogResult.No:
                                        txtCtPerson3.Focus();
                                        return;
                                }
                            }

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows only digits 0 to 9 (codes 48 to 57), backspace (8) and, at most once, a decimal
        /// point (46). For example, "12" accepts '.' to become "12.", but a second '.' is blocked.
        /// The minus sign and all letters are blocked in both branches.
        /// </summary>
        private void txtComm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtComm.Text.Contains('.'))
            {
                // A point is already present, so only digits and backspace pass here.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                { e.Handled = true; }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                // No point yet, so a single '.' is allowed along with digits and backspace.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                { e.Handled = true; }
                else
                {
                    e.Handled = false;
                }
            }

        }


        /// <summary>
        /// After this form closes, a fresh instance replaces Program.frmZCustomerNew, so later code
        /// using that reference gets a new, unopened form.
        /// </summary>
        private void frmCustomerWELNEFENNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.frmZCustomerNew = new ABM_6.Forms.Account.frmCustomerWELNEFENNew();
        }




        /// <summary>
        /// The selected state's id becomes a two-digit code through the "00" format, so an id of 7
        /// gives "07". When the display text contains '-', its first three characters are dropped;
        /// for example, "07-Alpha" gives "Alpha". Otherwise the whole text is used as the state
        /// name.
        /// </summary>
        private void alstState_SelIndexChanged()
        {
            txtGStateCode.Text = alstState.SelId.ToString("00");
            if (alstState.SelText.Contains('-'))
            {
                txtState.Text = alstState.SelText.ToString().Substring(3);
            }
            else
            {
                txtState.Text = alstState.SelText.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Positions the state popup over its own control, offset by gbWork.Left, and loads every
        /// state row from ReadAll_State into a DataTable.
        /// </summary>
        private void alstState_ShowList()
        {
            alstState.X_Axis = gbWork.Left + this.alstState.Location.X;
            alstState.Y_Axis = this.alstState.Location.Y;
            alstState.W_Width = 140;
            alstState.H_Height = 200;
            DataTable dt = new DataTable();
            Program.ObjAccountDL.ReadAll_State(ref dt);
            // The company INI setting StateWithCode in section Common picks the display column.
            // Only the exact value "T" shows StateNameCode; any other value shows S_Name. The text
            // shown affects how alstState_SelIndexChanged splits the name.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "StateWithCode", "F") == "T")
            {
                alstState.DisplayMember = "StateNameCode";

            }
            else
            {
                alstState.DisplayMember = "S_Name";
            }
            alstState.ValueMember = "S_Id";
            // dt is assigned last, after DisplayMember and ValueMember are set, so the list binds
            // with the chosen columns.
            alstState.dt = dt;
        }
        /// <summary>
        /// Same picker flow as the bank name box for keyword group 950. FillList reads
        /// objfrm.intKeyNo, so the group number is written in one place only.
        /// </summary>
        private void txtBrandName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objfrm = new ABM_6.MDI.frmList();
                objfrm.strKeyCode = "Brand";
                objfrm.intKeyNo = 950;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> strArr = new List<ABM6_Item.Keyword>();
                strArr = Program.ObjKeywordDL.FillList(objfrm.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < strArr.Count; i++)
                {
                    items.Add(new AmisysItem(strArr[i].KeyValue__Z_KeyValue, strArr[i].GrpNo__Z_GrpNo));
                }
                objfrm.Myitems = items;
                // Unlike the other pickers, this popup is placed relative to groupBox4 and the
                // brand box's own position, 100 pixels to the right, and it is 330 pixels wide.
                objfrm.X_Axis = groupBox4.Location.X + txtBrandName.Location.X + 100;
                objfrm.Y_Axis = groupBox4.Location.Y + txtBrandName.Location.Y;
                objfrm.W_Width = 330;
                objfrm.H_Height = 350;
                objfrm.ShowDialog();
                AmisysItem objitem;
                objitem = objfrm.SelItem;
                txtBrandName.Text = objitem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow for keyword group 997, placed 635 pixels right of gbWork and 55 pixels
        /// above it.
        /// </summary>
        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                ABM_6.MDI.frmList objfrm = new ABM_6.MDI.frmList();
                objfrm.strKeyCode = "Category";
                objfrm.intKeyNo = 997;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> strArr = new List<ABM6_Item.Keyword>();
                strArr = Program.ObjKeywordDL.FillList(objfrm.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < strArr.Count; i++)
                {
                    items.Add(new AmisysItem(strArr[i].KeyValue__Z_KeyValue, strArr[i].GrpNo__Z_GrpNo));
                }
                objfrm.Myitems = items;
                objfrm.X_Axis = gbWork.Location.X + 635;
                objfrm.Y_Axis = gbWork.Location.Y - 55;
                objfrm.W_Width = 300;
                objfrm.H_Height = 350;
                objfrm.ShowDialog();
                AmisysItem objitem;
                objitem = objfrm.SelItem;
                txtCategory.Text = objitem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Looks up a GSTIN through Program.ObjAccountDL, shows the details it finds and, if the
        /// user agrees, copies them into the account, address and state boxes.
        /// </summary>
        private void btnCustDetail_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty box and a length other than 15 both get the same message and focus back
                // on the box. Only a 15-character value reaches the lookup; its characters are not
                // checked here.
                if (txtcgstNo.Text.Length == 0)
                {
                    MessageBox.Show("Enter Valid GSTNO");
                    txtcgstNo.Focus();
                    return;
                }
                if (txtcgstNo.Text.Length > 0)
                {
                    if (txtcgstNo.Text.Length != 15)
                    {
                        MessageBox.Show("Enter Valid GSTNO");
                        txtcgstNo.Focus();
                        return;
                    }
                }
                // The lookup returns the reply as a string, and all later checks and extractions
                // work on that raw text.
                var gstdetail = Program.ObjAccountDL.Get_GSTDtailfrom_API(txtcgstNo.Text.ToString());
                // The reply counts as invalid only when it contains the exact text "status_cd":"0"
                // with no spaces. A reply formatted differently passes this check.
                if (gstdetail.Contains("\"status_cd\":\"0\""))
                {
                    MessageBox.Show("Invalid GSTIN", "Message", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }
                var result = gstdetail;
                string strLglnm = "";
                string strTrdnm = "";

                string strFlno = "";
                string strBnm = "";
                string strBno = "";
                string strSt = "";
                string strLoc = "";
                string strDst = "";
                string strStcd = "";
                string strPncd = "";
                // start and end are reused by every extraction below, so each block sets both
                // before it uses them.
                int start = 0;
                int end = 0;

                // JObject.Parse throws on text that is not JSON, which ends the method in the
                // catch before any box is changed.
                JObject joGSTNO = JObject.Parse(gstdetail);
                string strpradr = "";
                // When there is no "pradr" key, strpradr stays empty, so every address field below
                // stays empty too.
                if (result.Contains("\"pradr\""))
                {
                    start = result.IndexOf("\"pradr\"");
                    end = result.IndexOf("\"ntr\"", start);
                    // The value of "pradr" is cut out as raw text instead of being read through
                    // joGSTNO. Offset 8 is the length of "pradr" with its quotes plus the colon,
                    // so the cut starts at the opening brace. It ends just before the first "ntr" key
                    // found after the key, and every address field below is searched only inside
                    // this slice.
                    strpradr = result.Substring(start + 8, end - start - 8);
                }

                // Each field is found by its quoted key. The value starts after the key, the colon
                // and the opening quote, and it ends at the next "," sequence. For "lgnm", the
                // quoted key is 6 characters plus 2, so the offset is 8. Legal and trade names are
                // searched in the whole reply, and the first occurrence wins.
                if (result.Contains("\"lgnm\""))
                {
                    start = result.IndexOf("\"lgnm\"");
                    end = result.IndexOf("\",\"", start);
                    strLglnm = result.Substring(start + 8, end - start - 8);
                }

                if (result.Contains("\"tradeNam\""))
                {
                    start = result.IndexOf("\"tradeNam\"");
                    end = result.IndexOf("\",\"", start);
                    // Offset 12 is the 10 characters of "tradeNam" with its quotes plus the colon
                    // and the opening quote.
                    strTrdnm = result.Substring(start + 12, end - start - 12);
                }

                // The address keys are searched only inside the pradr slice, with offsets of key
                // length plus 2: 7 for bno, bnm, loc and dst, 8 for flno, stcd and pncd, and 6 for
                // st.
                if (strpradr.Contains("\"bno\""))
                {
                    start = strpradr.IndexOf("\"bno\"");
                    end = strpradr.IndexOf("\",\"", start);
                    strBno = strpradr.Substring(start + 7, end - start - 7);
                }
                if (strpradr.Contains("\"flno\""))
                {
                    start = strpradr.IndexOf("\"flno\"");
                    end = strpradr.IndexOf("\",\"", start);
                    strFlno = strpradr.Substring(start + 8, end - start - 8);
                }
                if (strpradr.Contains("\"bnm\""))
                {
                    start = strpradr.IndexOf("\"bnm\"");
                    end = strpradr.IndexOf("\",\"", start);

                    strBnm = strpradr.Substring(start + 7, end - start - 7);

                }

                if (strpradr.Contains("\"st\""))
                {
                    // The search includes both quotes, so "st" does not match the start of "stcd".
                    start = strpradr.IndexOf("\"st\"");
                    end = strpradr.IndexOf("\",\"", start);
                    strSt = strpradr.Substring(start + 6, end - start - 6);
                }
                if (strpradr.Contains("\"loc\""))
                {
                    start = strpradr.IndexOf("\"loc\"");
                    end = strpradr.IndexOf("\",\"", start);
                    strLoc = strpradr.Substring(start + 7, end - start - 7);
                }
                if (strpradr.Contains("\"dst\""))
                {
                    start = strpradr.IndexOf("\"dst\"");
                    end = strpradr.IndexOf("\",\"", start);

                    strDst = strpradr.Substring(start + 7, end - start - 7);

                }
                if (strpradr.Contains("\"stcd\""))
                {
                    start = strpradr.IndexOf("\"stcd\"");
                    end = strpradr.IndexOf("\",\"", start);
                    strStcd = strpradr.Substring(start + 8, end - start - 8);
                }

                if (strpradr.Contains("\"pncd\""))
                {
                    start = strpradr.IndexOf("\"pncd\"");
                    end = strpradr.IndexOf("\",\"", start);
                    strPncd = strpradr.Substring(start + 8, end - start - 8);
                }

                // The extra braces only scope the message-building variables.
                string strmsg = "";
                {
                    strmsg = strmsg + "Do you want to update this Details ????:" + Environment.NewLine;
                    strmsg = strmsg + Environment.NewLine;
                    strmsg = strmsg + Environment.NewLine;
                    strmsg = strmsg + "Legal Name :" + strLglnm + Environment.NewLine;
                    strmsg = strmsg + "Trade Name :" + strTrdnm + Environment.NewLine;
                    // The two address lines are built by joining two parts with a comma. For
                    // example, bno "12" and flno "2" give "12,2"; if both are missing, the line is
                    // just ",".
                    var str1 = strBno + "," + strFlno;
                    var str2 = strBnm + "," + strSt;
                    strmsg = strmsg + "Address1:" + str1 + Environment.NewLine;
                    strmsg = strmsg + "Address2 :" + str2 + Environment.NewLine;
                    strmsg = strmsg + "City :" + strLoc + Environment.NewLine;
                    strmsg = strmsg + "Pincode :" + strPncd + Environment.NewLine;
                    // The State line shows the stcd value from the reply, not the two-digit code
                    // from the GSTIN.
                    strmsg = strmsg + "State:" + strStcd + Environment.NewLine;
                    System.Windows.Forms.DialogResult dialogResult = MessageBox.Show(strmsg, "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    switch (dialogResult)
                    {
                        // No returns at once and leaves every box as it was.
                        case System.Windows.Forms.DialogResult.No:
                            return;

                        case DialogResult.Yes:
                            long lngStateId = long.Parse(txtcgstNo.Text.Substring(0, 2));
                            // The trade name goes into the account name and the legal name into
                            // txtCtPerson4. Setting txtAddress1, txtCity and txtPinCode fires
                            // their TextChanged handlers, so printingAddress runs once for each.
                            txtAccountName.Text = strTrdnm.ToString();
                            txtCtPerson4.Text = strLglnm.ToString();
                            txtAddress1.Text = str1;
                            txtAddress2.Text = str2;
                            txtCity.Text = strLoc;
                            txtPinCode.Text = strPncd;

                            // The first two characters of the GSTIN are taken as the state id. A
                            // non-numeric prefix throws before the name, address, city and
                            // pincode fields are filled.
                            alstState.SelId = lngStateId;
                            // The state list's text and txtState take the state value from the
                            // reply, while txtGStateCode takes the GSTIN's first two characters as
                            // they are.
                            alstState.SelText = strStcd;
                            txtGStateCode.Text = txtcgstNo.Text.Substring(0, 2);
                            txtState.Text = strStcd;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Like the other handlers, this catch shows the error and logs it.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as btnCtPer1_Click, but for the contact detail tagged "9", with one difference
        /// in how old entries are removed.
        /// </summary>
        private void btnCtPer9_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objfrm = new frmPersonDetail();
                objfrm.CtFlag = "9";
                int intI;
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    intI = 0;
                    const int intJ = 0;
                    for (intI = intJ; intI <= ObjCustomer.OAccount.CtPersonDetail.Count - 1; intI++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[intI].Flag__PD_Flag == "9")
                        {
                            objfrm.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[intI];
                        }
                    }
                }
                objfrm.ShowDialog();

                if (objfrm.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        intI = 0;
                        const int intJ = 0;
                        for (intI = intJ; intI <= ObjCustomer.OAccount.CtPersonDetail.Count - 1; intI++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[intI].Flag__PD_Flag == "9")
                            {
                                // Stepping the index back after RemoveAt rechecks the element that
                                // shifted into the freed position, so every entry tagged "9" is
                                // removed. For example, flags [9, 9, 1]: index 0 is removed,
                                // leaving [9, 1]; intI returns to 0 and that entry is removed too,
                                // leaving [1].
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(intI);
                                intI--;
                            }
                        }
                    }
                    // As with the other slots, a ClearAllFlag of "T" leaves the slot empty after
                    // the save.
                    if (objfrm.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objfrm.ObjPersonDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}

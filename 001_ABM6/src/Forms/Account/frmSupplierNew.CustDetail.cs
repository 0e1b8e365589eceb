/*
 * Event handlers and helpers for the supplier account form, working on the account record held in
 * ObjSuplier.OAccount and on the form's controls. Two contact-person slots, keyed by the flag
 * values "9" and "10", are edited through a modal person-detail dialog, and their entries in
 * CtPersonDetail are replaced or removed as the dialog and the linked text boxes change. A
 * GST-number lookup calls an API through Program.ObjAccountDL, cuts name and address fields out of
 * the raw JSON text, and fills the address controls once the user confirms. Other handlers filter
 * key presses for numeric fields, fill the state and sub-group lists, check for duplicate account
 * names and set the shared Program.FormTypeFlag when certain controls get focus. Each catch block
 * builds the same "Err ~ form ~ method()" message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Data;
using Weldano;
using ObbeNix;
using ABM_6.MDI;
using ABM6_Account;
using Newtonsoft.Json.Linq;

namespace ABM_6.Forms.Account
{
    public partial class frmSupplierNew : Form
    {
        // User Defined Method

        private void btnCtPer9_Click(object sender, EventArgs e)
        {
            // Edits contact person slot "9": opens the dialog with any existing slot-9 entry
            // preloaded, and on save replaces every slot-9 entry with what the dialog returns.
            try
            {
                // A new dialog is created per click, so nothing carries over from an earlier edit
                // except the entry passed in below.
                frmPersonDetail ObjfrmPersonDetail = new frmPersonDetail();

                ObjfrmPersonDetail.CtFlag = "9";

                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {
                    // The loop does not stop at the first match, so if several entries carry flag
                    // "9" the last one is the one shown in the dialog.
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                        {
                            ObjfrmPersonDetail.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                // ShowDialog blocks until the dialog closes, so SaveFlag and ClearAllFlag are read
                // only after the user has finished.
                ObjfrmPersonDetail.ShowDialog();
                if (ObjfrmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {
                        // Walks backwards so that RemoveAt does not shift entries the loop has not
                        // reached yet; a forward loop would skip the entry after each removal.
                        for (int i = ObjSuplier.OAccount.CtPersonDetail.Count - 1; i >= 0; i--)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    // When the dialog reports ClearAllFlag "T" the old slot-9 entries stay removed
                    // and nothing is added, which leaves the slot empty.
                    if (ObjfrmPersonDetail.ClearAllFlag != "T")
                    {
                        ObjSuplier.OAccount.CtPersonDetail.Add(ObjfrmPersonDetail.ObjPersonDetail);
                    }
                }

            }
            catch (Exception Ex)
            {
                // Shows the error to the user and also writes it to the exception log; the
                // collection may be partly changed if the failure happens between the removal and
                // the add.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as the slot-9 handler, for contact person slot "10": preload the last matching
        /// entry, and on save drop every slot-10 entry, then add the dialog's result unless
        /// ClearAllFlag is "T".
        /// </summary>
        private void btnCtPer10_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail ObjfrmPersonDetail = new frmPersonDetail();

                ObjfrmPersonDetail.CtFlag = "10";

                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                        {
                            ObjfrmPersonDetail.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                // Waits for the modal dialog to close before SaveFlag is checked.
                ObjfrmPersonDetail.ShowDialog();
                if (ObjfrmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {
                        // Backward iteration keeps RemoveAt from skipping the entry that follows
                        // each removed one.
                        for (int i = ObjSuplier.OAccount.CtPersonDetail.Count - 1; i >= 0; i--)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (ObjfrmPersonDetail.ClearAllFlag != "T")
                    {
                        ObjSuplier.OAccount.CtPersonDetail.Add(ObjfrmPersonDetail.ObjPersonDetail);
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the slot-9 detail button in step with the person-name box, and offers to drop the
        /// stored slot-9 detail when the box is cleared.
        /// </summary>
        private void txtCtPerson9_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson9.Text != "")
                {
                    btnCtPer9.Enabled = true;
                }
                else
                {
                    // With the name empty there is nothing to edit, so the detail button is
                    // disabled before any stored entry is considered.
                    btnCtPer9.Enabled = false;
                    {
                        for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                            {
                                if (txtCtPerson9.Text == "")
                                {
                                    DialogResult Msg = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    // Both answers return at once, so only the first entry flagged
                                    // "9" is ever offered for deletion; Yes removes it, No keeps
                                    // it and puts focus back in the name box.
                                    switch (Msg)
                                    {
                                        case DialogResult.Yes:
                                            ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                                            return;
                                        case DialogResult.No:
                                            txtCtPerson9.Focus();
                                            return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same rule for slot "10": a non-empty name enables the detail button, and clearing it
        /// asks whether to remove the first stored slot-10 entry.
        /// </summary>
        private void txtCtPerson10_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson10.Text != "")
                {
                    btnCtPer10.Enabled = true;
                }
                else
                {
                    btnCtPer10.Enabled = false;
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                        {
                            if (txtCtPerson10.Text == "")
                            {
                                DialogResult Msg = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                // Returning from either branch ends the loop after the first
                                // slot-10 match, so any further slot-10 entries are left in place.
                                switch (Msg)
                                {
                                    case DialogResult.Yes:
                                        ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                                        return;
                                    case DialogResult.No:
                                        txtCtPerson10.Focus();
                                        return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Despite the event, this reads the blacklist combo's text rather than a checkbox state:
        /// "Yes" writes a fixed remark into txtRemarks1, any other value clears that box.
        /// </summary>
        private void chkBlackListedCust_CheckedChanged(object sender, EventArgs e)
        {
            if (cmbBlackList.Text == "Yes")
            {
                txtRemarks1.Text = "PARTY CHOR HAI.";
            }
            else
            {
                // Any other value, including an empty combo, wipes the remark box, so text the
                // user typed there is lost too.
                txtRemarks1.Text = "";
            }
        }

        /// <summary>
        /// Calls printingAddress on every change to the district text, including changes made in
        /// code such as the GST lookup below.
        /// </summary>
        private void txtDistrict_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On entering the transport list, sets the shared focus group to the transport group and
        /// FormTypeFlag to "A"; other forms read these static values.
        /// </summary>
        private void alstTransport_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpTransport;
            Program.FormTypeFlag = "A";
        }

        /// <summary>
        /// Sets only FormTypeFlag, to "B", and leaves Program.GrpFocusId as it was.
        /// </summary>
        private void alstSupplierAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        #region Junk

        /// <summary>
        /// Rebuilds the sub-group combo from the groups under the item selected in cmbUnderGrp,
        /// with a "-" entry of id 0 first so the combo always has a selectable item even when no
        /// groups come back.
        /// </summary>
        public void Fill_SubGroupCombo()
        {
            try
            {
                List<ABM6_Account.AccountGroup> TG = new List<ABM6_Account.AccountGroup>();

                // If cmbUnderGrp has no selection, or its item is not an AmisysItem, the cast
                // yields null and reading Value throws, which the catch below reports.
                TG = Program.ObjAccountDL.ReadAllUnderGroup("-", "", "SG", (cmbUnderGrp.SelectedItem as AmisysItem).Value.ToString());

                cmbSubUnderGroup.Items.Clear();

                cmbSubUnderGroup.Items.Add(new AmisysItem("-", 0, "", 0));
                if (TG.Count > 0)
                {
                    for (int i = 0; i < TG.Count; i++)
                    {
                        cmbSubUnderGroup.Items.Add(new AmisysItem(TG[i].Name__AM_AccName.ToString(), TG[i].Id__AM_AccId, TG[i].AccType__AM_AccType, 0));
                    }
                }
                // Selects the "-" placeholder; Items[0] always exists because it was added before
                // the loop.
                cmbSubUnderGroup.Text = cmbSubUnderGroup.Items[0].ToString();
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //State
        private void alstState_SelIndexChanged()
        {
            // Formats the selected state id as two digits, e.g. SelId 7 gives "07".
            txtGStateCode.Text = alstState.SelId.ToString("00");

            // When the list text contains a dash, Substring(3) drops the first three characters,
            // e.g. "07-XYZ" becomes "XYZ"; text without a dash is copied as is.
            if (alstState.SelText.Contains('-'))
            {
                txtState.Text = alstState.SelText.ToString().Substring(3);
            }
            else
            {
                txtState.Text = alstState.SelText.ToString();
            }

        }

        /// <summary>
        /// Prepares the state pick list: sets its position and size, loads the state table, then
        /// chooses which column is displayed.
        /// </summary>
        private void alstState_ShowList()
        {
            alstState.X_Axis = this.gbWork.Left + alstState.Location.X;
            alstState.Y_Axis = alstState.Location.Y;
            alstState.W_Width = 140;
            alstState.H_Height = 200;

            System.Data.DataTable dt = new DataTable();
            Program.ObjAccountDL.ReadAll_State(ref dt);

            // The company INI key Common/StateWithCode chooses the display column; when the key is
            // missing the default "F" applies and plain S_Name is shown.
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "StateWithCode", "F") == "T")
            {
                alstState.DisplayMember = "StateNameCode";
            }
            else
            {
                alstState.DisplayMember = "S_Name";
            }
            // Values are always taken from S_Id whichever display column is chosen, so the id read
            // in alstState_SelIndexChanged does not depend on the INI setting.
            alstState.ValueMember = "S_Id";
            alstState.dt = dt;
        }

        #endregion Junk

        //************************
        private void txtAccountName_Leave(object sender, EventArgs e)
        {
            if (txtAccountName.Text != "")
            {
                // DeleteFlag is filled by reference inside the data-layer call and is read right
                // after it.
                bool Duplicate = Program.ObjAccountDL.IsDuplicate_AccountName(txtAccountName.Text, SupplierId, "", 0, ref DeleteFlag);
                // The warning appears only when the call reports DeleteFlag "F" and a duplicate;
                // focus returns to the name box, but leaving is not otherwise blocked.
                if (DeleteFlag == "F")
                {
                    if (Duplicate)
                    {
                        MessageBox.Show("Account Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtAccountName.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the agent form modally and sets FormTypeFlag to "S" only after that form closes.
        /// </summary>
        private void btnTransaction_Click(object sender, EventArgs e)
        {
            frmAgentNew ObjfrmTranMaster = new frmAgentNew();
            ObjfrmTranMaster.ShowDialog();
            Program.FormTypeFlag = "S";
        }

        private void txtAccSubType_KeyDown(object sender, KeyEventArgs e)
        {

            // Any key in the sub-type box opens the keyword pick list instead of being typed.
            ShowDialogflag = true;

            AmisysItem item;

            MDI.frmList frm = new MDI.frmList();
            frm.strKeyCode = "SubType";
            frm.intKeyNo = 666;
            // KeyValue 65 to 90 are the keys A to Z; for those the key name (e.g. "K") is passed
            // as the list's starting text, other keys open it unfiltered.
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                frm.InputText = e.KeyCode.ToString();
            }
            List<ABM6_Item.Keyword> ObjKeyword = new List<ABM6_Item.Keyword>();
            // Keyword group 666 supplies the entries; each becomes an AmisysItem from its key
            // value and group number.
            ObjKeyword = Program.ObjKeywordDL.FillList(frm.intKeyNo);
            List<AmisysItem> ObjAmisysItem = new List<AmisysItem>();

            for (int i = 0; i < ObjKeyword.Count; i++)
            {
                ObjAmisysItem.Add(new AmisysItem(ObjKeyword[i].KeyValue__Z_KeyValue, ObjKeyword[i].GrpNo__Z_GrpNo));
            }

            frm.Myitems = ObjAmisysItem;
            // Places the list 10 pixels above and to the left of the text box, measured from the
            // gbWork group box.
            frm.X_Axis = this.gbWork.Location.X + this.txtAccSubType.Location.X - 10;
            frm.Y_Axis = this.gbWork.Location.Y + this.txtAccSubType.Location.Y - 10;
            frm.W_Width = 300;
            frm.H_Height = 350;
            frm.ShowDialog();
            // The chosen item's text is copied into the box after the list closes, and the TAB
            // sent afterwards moves focus to the next control.
            item = frm.SelItem;

            txtAccSubType.Text = item.Text;

            SendKeys.Send("{TAB}");
        }

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the exact texts "No" and "Yes" change visibility; any other text leaves the TCS
            // box and its label as they were.
            if (cmbtcs.Text == "No")
            {
                txttcs.Visible = false;
                label83.Visible = false;
            }
            if (cmbtcs.Text == "Yes")
            {
                txttcs.Visible = true;
                label83.Visible = true;
            }
        }

        /// <summary>
        /// Lets through only digits, backspace (char 8) and one decimal point.
        /// </summary>
        private void txttcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Once the text already contains a '.', a second '.' is rejected, e.g. "12"
                // accepts '.', while "12.5" does not.
                if (txttcs.Text.Contains('.'))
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
                    // Without a '.' yet, char 46 ('.') is allowed along with digits and backspace.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != (char)46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Looks up the GST number through the API, shows the parsed name and address in a Yes/No
        /// box, and copies them into the form only on Yes.
        /// </summary>
        private void btnCustDetail_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtcgstNo.Text.Length == 0)
                {
                    MessageBox.Show("Enter Valid GSTNO");
                    txtcgstNo.Focus();
                    return;
                }

                // Any length other than 15 is rejected with the same message; the empty case is
                // caught just above.
                if (txtcgstNo.Text.Length > 0 && txtcgstNo.Text.Length != 15)
                {
                    MessageBox.Show("Enter Valid GSTNO");
                    txtcgstNo.Focus();
                    return;
                }

                string xx = Program.ObjAccountDL.Get_GSTDtailfrom_API(txtcgstNo.Text.ToString());
                // A raw response containing "status_cd":"0" is treated as an invalid number and
                // nothing is parsed.
                if (xx.Contains("\"status_cd\":\"0\""))
                {
                    MessageBox.Show("Invalid GSTIN", "Message", MessageBoxButtons.OK);
                    return;
                }
                string EWBDetails = xx;

                string legalNam = "";
                string tradeName = "";
                string tradeaddress = "";
                string tradebuildno = "";
                string tradeflatno = "";
                string tradebuildname = "";
                string tradelocname = "";
                string tradecity = "";
                string tradestate = "";
                string tradestcode = "";
                string tradePinCode = "";
                int strpost = 0;
                int strpre = 0;
                // If the response is not valid JSON, Parse throws and the catch below logs the
                // error without showing it.
                JObject o = JObject.Parse(xx);

                string str;

                if (EWBDetails.Contains("\"pradr\""))
                {
                    strpost = EWBDetails.IndexOf("\"pradr\"");
                    strpre = EWBDetails.IndexOf("\"ntr\"", strpost);
                    // The address block is taken as the text from just after `"pradr":` (7
                    // characters plus the colon, hence +8) up to the first "ntr" key that follows. The
                    // field lookups below search only this slice, so they cannot pick up keys of
                    // the same name elsewhere in the response.
                    str = EWBDetails.Substring(strpost + 8, strpre - strpost - 8);
                    tradeaddress = str;
                }
                if (EWBDetails.Contains("\"lgnm\""))
                {
                    strpost = EWBDetails.IndexOf("\"lgnm\"");
                    // `"lgnm":"` is 8 characters, so the value starts at strpost + 8 and ends at
                    // the next `","`; for `"lgnm":"ABC","` this yields "ABC".
                    strpre = EWBDetails.IndexOf("\",\"", strpost);
                    str = EWBDetails.Substring(strpost + 8, strpre - strpost - 8);
                    legalNam = str;
                }

                if (EWBDetails.Contains("\"tradeNam\""))
                {
                    strpost = EWBDetails.IndexOf("\"tradeNam\"");
                    strpre = EWBDetails.IndexOf("\",\"", strpost);
                    // `"tradeNam":"` is 12 characters, hence the offset 12.
                    str = EWBDetails.Substring(strpost + 12, strpre - strpost - 12);
                    tradeName = str;
                }

                if (tradeaddress.Contains("\"bno\""))
                {
                    strpost = tradeaddress.IndexOf("\"bno\"");
                    // The address keys use the same scheme inside the pradr slice: key with quotes
                    // plus `:"` gives the offset (7 for bno, bnm, loc and dst, 8 for flno, stcd
                    // and pncd, 6 for st), and the value ends at the next quote.
                    strpre = tradeaddress.IndexOf("\"", strpost + 7);
                    str = tradeaddress.Substring(strpost + 7, strpre - strpost - 7);
                    tradebuildno = str;
                }
                if (tradeaddress.Contains("\"flno\""))
                {
                    strpost = tradeaddress.IndexOf("\"flno\"");
                    strpre = tradeaddress.IndexOf("\"", strpost + 8);
                    str = tradeaddress.Substring(strpost + 8, strpre - strpost - 8);
                    tradeflatno = str;
                }
                if (tradeaddress.Contains("\"bnm\""))
                {
                    strpost = tradeaddress.IndexOf("\"bnm\"");
                    strpre = tradeaddress.IndexOf("\"", strpost + 7);
                    str = tradeaddress.Substring(strpost + 7, strpre - strpost - 7);
                    tradebuildname = str;
                }
                if (tradeaddress.Contains("\"st\""))
                {
                    // Searching with the quotes included means `"st"` cannot match the start of
                    // `"stcd"`.
                    strpost = tradeaddress.IndexOf("\"st\"");
                    strpre = tradeaddress.IndexOf("\"", strpost + 6);
                    str = tradeaddress.Substring(strpost + 6, strpre - strpost - 6);
                    tradelocname = str;
                }
                if (tradeaddress.Contains("\"loc\""))
                {
                    strpost = tradeaddress.IndexOf("\"loc\"");
                    strpre = tradeaddress.IndexOf("\"", strpost + 7);
                    str = tradeaddress.Substring(strpost + 7, strpre - strpost - 7);
                    tradecity = str;
                }
                if (tradeaddress.Contains("\"dst\""))
                {
                    strpost = tradeaddress.IndexOf("\"dst\"");
                    // The dst value ends up in the district box, while the state fields use the
                    // stcd value.
                    strpre = tradeaddress.IndexOf("\"", strpost + 7);
                    str = tradeaddress.Substring(strpost + 7, strpre - strpost - 7);
                    tradestate = str;
                }
                if (tradeaddress.Contains("\"stcd\""))
                {
                    strpost = tradeaddress.IndexOf("\"stcd\"");
                    strpre = tradeaddress.IndexOf("\"", strpost + 8);
                    str = tradeaddress.Substring(strpost + 8, strpre - strpost - 8);
                    tradestcode = str;
                }

                if (tradeaddress.Contains("\"pncd\""))
                {
                    strpost = tradeaddress.IndexOf("\"pncd\"");
                    strpre = tradeaddress.IndexOf("\"", strpost + 8);
                    str = tradeaddress.Substring(strpost + 8, strpre - strpost - 8);
                    tradePinCode = str;
                }

                string CustDetails = "";
                CustDetails += "Do you want to update this Details ????:" + Environment.NewLine;
                CustDetails += Environment.NewLine;
                CustDetails += Environment.NewLine;
                CustDetails = CustDetails + "Legal Name :" + legalNam + Environment.NewLine;
                CustDetails = CustDetails + "Trade Name :" + tradeName + Environment.NewLine;

                // The address lines join their two parts with a comma even when one is empty, e.g.
                // bno "12" and flno "" give "12,".
                string tradeaddres1 = tradebuildno + "," + tradeflatno;
                string tradeaddres2 = tradebuildname + "," + tradelocname;
                CustDetails = CustDetails + "Address1:" + tradeaddres1 + Environment.NewLine;
                CustDetails = CustDetails + "Address2 :" + tradeaddres2 + Environment.NewLine;
                CustDetails = CustDetails + "City :" + tradecity + Environment.NewLine;

                CustDetails = CustDetails + "Pincode :" + tradePinCode + Environment.NewLine;
                CustDetails = CustDetails + "State:" + tradestcode + Environment.NewLine;

                DialogResult result = (MessageBox.Show(CustDetails, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question));
                switch (result)
                {
                    case DialogResult.No:
                        return;
                    case DialogResult.Yes:
                        txtAccountName.Text = tradeName.ToString();
                        txtAddress1.Text = tradeaddres1;
                        txtAddress2.Text = tradeaddres2;
                        txtCity.Text = tradecity;
                        txtPinCode.Text = tradePinCode;

                        // The first two characters of the GST number are parsed as the state id;
                        // if they are not digits, long.Parse throws and the error is only logged.
                        alstState.SelId = long.Parse(txtcgstNo.Text.Substring(0, 2));
                        alstState.SelText = tradestcode;
                        txtGStateCode.Text = txtcgstNo.Text.Substring(0, 2);
                        txtState.Text = tradestcode;
                        // Setting txtDistrict fires txtDistrict_TextChanged, which runs
                        // printingAddress with the new values.
                        txtDistrict.Text = tradestate;

                        break;

                }



            }
            catch (Exception Ex)
            {
                // Unlike the other handlers, this catch only logs and shows no message, so a
                // failed lookup leaves the form unchanged without telling the user.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same one-decimal-point filter as the TCS box, with no exception handler around it.
        /// </summary>
        private void txtPODCharges_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtPODCharges.Text.Contains('.'))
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != (char)46)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// Digits and backspace only; no decimal point is accepted for mobile numbers.
        /// </summary>
        private void txtCtMob1_KeyPress(object sender, KeyPressEventArgs e)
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

        /// <summary>
        /// Same digits-and-backspace filter as the mobile box.
        /// </summary>
        private void txtWhatsappNo_KeyPress(object sender, KeyPressEventArgs e)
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

        /// <summary>
        /// Copies the chosen transport's display text into the transport box.
        /// </summary>
        private void alstTransport_SelIndexChanged()
        {
            txtTransport.Text = alstTransport.SelText;
        }

        /// <summary>
        /// Disposes the designer's component container when called with disposing true, then lets
        /// the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

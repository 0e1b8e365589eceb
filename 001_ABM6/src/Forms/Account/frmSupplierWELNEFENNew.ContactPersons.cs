/*
 * Handles the contact-person slots, the GST-number lookup, the state and keyword pickers and the
 * digit-only phone boxes of the supplier form. All contact-person handlers share one list,
 * ObjSuplier.OAccount.CtPersonDetail, and tell its entries apart only by the string in
 * Flag__PD_Flag ("1", "2", "3", "9" or "10"), which is the slot number each button and text box
 * works with. The buttons open a modal frmPersonDetail for one slot and, after a save, write its
 * result back into the list. The text boxes enable their slot's button and, when emptied, offer to
 * delete that slot's entry. Most handlers catch every exception, then show it and write it to
 * Program.oGlobal.objLog in one shared message format.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ABM6_Account;
using ClassLibrary1;
using System.Reflection;

namespace ABM_6.Forms.Account
{
    public partial class frmSupplierWELNEFENNew : Form
    {
        /// <summary>
        /// Opens the person-detail dialog for contact slot "1" and, after a save, puts the dialog's
        /// result in place of that slot's entries in CtPersonDetail. CtFlag tells the dialog which
        /// slot it is editing. The list is changed only when the dialog reports SaveFlag "Save";
        /// any other close leaves it as it was.
        /// </summary>
        private void btnCtPer1_Click(object sender, EventArgs e)
        {
            try
            {
                // A new dialog instance is built on every click, so each opening starts from a new
                // form object and is then given the slot's stored entry, if there is one.
                ABM_6.Forms.Account.frmPersonDetail ObjPersonDetail = new ABM_6.Forms.Account.frmPersonDetail();
                ObjPersonDetail.CtFlag = "1";
                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {
                    // The loop does not break, so if several entries carry flag "1", the last one
                    // is handed to the dialog. If none match, ObjPersonDetail keeps whatever value
                    // the dialog was created with.
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                        {
                            ObjPersonDetail.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                // ShowDialog blocks until the user closes the dialog, so SaveFlag, ClearAllFlag
                // and ObjPersonDetail are read only after the editing is done.
                ObjPersonDetail.ShowDialog();
                if (ObjPersonDetail.SaveFlag == "Save")
                {
                    // Entries for the slot are removed before the new one is added, so saving
                    // replaces the slot's detail instead of appending a second copy next to the
                    // old one.
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    // ClearAllFlag "T" leaves the slot with no entry after the removal above, so a
                    // save can also clear a contact's details. Any other value adds the dialog's
                    // object to the list.
                    if (ObjPersonDetail.ClearAllFlag != "T")
                    {
                        ObjSuplier.OAccount.CtPersonDetail.Add(ObjPersonDetail.ObjPersonDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <exception
                // message> Source : <source>". It is shown to the user first and then written to
                // the exception log, so the log entry is written only after the message box is
                // dismissed.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same read, edit and replace flow as the slot "1" button, for contact slot "2": the last
        /// entry flagged "2" goes into the dialog, and a save removes the "2" entries and adds the
        /// result unless ClearAllFlag is "T".
        /// </summary>
        private void btnCtPer2_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Account.frmPersonDetail ObjPersonDetail = new ABM_6.Forms.Account.frmPersonDetail();
                ObjPersonDetail.CtFlag = "2";
                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                        {
                            ObjPersonDetail.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                ObjPersonDetail.ShowDialog();
                if (ObjPersonDetail.SaveFlag == "Save")
                {
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (ObjPersonDetail.ClearAllFlag != "T")
                    {
                        ObjSuplier.OAccount.CtPersonDetail.Add(ObjPersonDetail.ObjPersonDetail);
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
        /// Same read, edit and replace flow as the slot "1" button, for contact slot "3", matching
        /// and replacing entries whose Flag__PD_Flag is "3".
        /// </summary>
        private void btnCtPer3_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Account.frmPersonDetail ObjPersonDetail = new ABM_6.Forms.Account.frmPersonDetail();
                ObjPersonDetail.CtFlag = "3";
                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                        {
                            ObjPersonDetail.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                ObjPersonDetail.ShowDialog();
                if (ObjPersonDetail.SaveFlag == "Save")
                {
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (ObjPersonDetail.ClearAllFlag != "T")
                    {
                        ObjSuplier.OAccount.CtPersonDetail.Add(ObjPersonDetail.ObjPersonDetail);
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
        /// Keeps btnCtPer2 usable only while txtCtPerson2 has text. When the box is emptied and a
        /// slot "2" entry exists, the handler asks whether to delete that detail. Yes removes the
        /// first matching entry. No puts focus back in the box and keeps the entry, while the box
        /// stays empty and the button stays disabled.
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
                    // The search runs only in the empty-text branch, so typing never deletes
                    // anything. If the list has no "2" entry, clearing the box only disables the
                    // button and asks nothing.
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                        {
                            if (txtCtPerson2.Text == "")
                            {
                                DialogResult result1;
                                // Both answers return at once, so at most one entry is removed and
                                // the question is asked at most once per text change.
                                result1 = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (result1)
                                {
                                    case DialogResult.Yes:
                                        ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same enable and delete-on-empty behaviour as txtCtPerson2_TextChanged, for txtCtPerson3,
        /// btnCtPer3 and the entries flagged "3".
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
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                        {
                            if (txtCtPerson3.Text == "")
                            {
                                DialogResult result1;
                                result1 = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (result1)
                                {
                                    case DialogResult.Yes:
                                        ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On close, a new, unshown instance is stored in Program.frmZSuppLierNew, so any code that
        /// later reads that field gets a fresh form and not the one that was just closed.
        /// </summary>
        private void frmSupplierWELNEFENNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.frmZSuppLierNew = new ABM_6.Forms.Account.frmSupplierWELNEFENNew();
        }
        /// <summary>
        /// Copies the picked state into the two state text boxes. The id goes into txtGStateCode as
        /// two digits. The display text goes into txtState, with a leading code cut off when the
        /// text contains a dash.
        /// </summary>
        private void alstState_SelIndexChanged()
        {
            // The "00" format pads to two digits, e.g. SelId 7 gives "07" and 27 gives "27", which
            // matches the two-character code written by the GST lookup below.
            txtGStateCode.Text = alstState.SelId.ToString("00");
            if (alstState.SelText.Contains("-"))
            {
                // Any dash anywhere in the text triggers this, and exactly three characters are
                // always cut from the front, e.g. "AB-Text" becomes "Text". The code assumes a
                // two-character prefix followed by a dash.
                txtState.Text = alstState.SelText.ToString().Substring(3);
            }
            else
            {
                txtState.Text = alstState.SelText.ToString();
            }
        }

        /// <summary>
        /// Sets the state picker's position and size, loads every state into a new DataTable
        /// through ReadAll_State and binds it. S_Id is used as the value. The display column
        /// depends on a company INI setting, and the table is handed to the control only after both
        /// members are set.
        /// </summary>
        private void alstState_ShowList()
        {
            alstState.X_Axis = gbWork.Left + alstState.Location.X;
            alstState.Y_Axis = alstState.Location.Y;
            alstState.W_Width = 140;
            alstState.H_Height = 200;
            DataTable dt = new DataTable();
            Program.ObjAccountDL.ReadAll_State(ref dt);
            // The key StateWithCode in section "Common" of the company INI file defaults to "F"
            // when it is absent. Only the exact value "T" switches the list to the StateNameCode
            // column; anything else shows the plain S_Name column.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "StateWithCode", "F") == "T")
            {
                alstState.DisplayMember = "StateNameCode";
            }
            else
            {
                alstState.DisplayMember = "S_Name";
            }
            // S_Id is the value that alstState_SelIndexChanged later formats with "00" into
            // txtGStateCode.
            alstState.ValueMember = "S_Id";
            alstState.dt = dt;
        }

        /// <summary>
        /// Every key pressed in txtBrandName opens a modal pick list of brand keywords, not only
        /// letter keys. The chosen item's text replaces the box's text, and a Tab keystroke then
        /// moves focus on.
        /// </summary>
        private void txtBrandName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem Selvalue;
                ABM_6.MDI.frmList obj = new ABM_6.MDI.frmList();
                obj.strKeyCode = "Brand";
                obj.intKeyNo = 950;
                // Key values 65 to 90 are the letter keys A to Z. For these, the key's name is
                // passed as the list's starting text, e.g. pressing B passes "B". Other keys open
                // the list with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90) //a to z
                {
                    obj.InputText = e.KeyCode.ToString();
                }
                System.Collections.Generic.List<ABM6_Item.Keyword> listKeyword = new System.Collections.Generic.List<ABM6_Item.Keyword>();

                // The keyword rows come from FillList for the group number set in intKeyNo just
                // above. Reading it back from obj keeps the list request and the dialog's key
                // number the same.
                listKeyword = Program.ObjKeywordDL.FillList(obj.intKeyNo);
                System.Collections.Generic.List<Weldano.AmisysItem> Myitems = new System.Collections.Generic.List<Weldano.AmisysItem>();
                for (int i = 0; i < listKeyword.Count; i++)
                {
                    // Each keyword becomes one list item: its KeyValue is the text and its GrpNo,
                    // cast to Int64, is the number.
                    Myitems.Add(new Weldano.AmisysItem(listKeyword[i].KeyValue__Z_KeyValue, (Int64)listKeyword[i].GrpNo__Z_GrpNo));
                }

                obj.Myitems = Myitems;
                // The list is placed 100 pixels right of the brand box, using groupBox4's position
                // plus the box's position inside it, with a fixed size of 330 by 350.
                obj.X_Axis = groupBox4.Location.X + txtBrandName.Location.X + 100;
                obj.Y_Axis = groupBox4.Location.Y + txtBrandName.Location.Y;
                obj.W_Width = 330;
                obj.H_Height = 350;
                obj.ShowDialog();
                Selvalue = obj.SelItem;

                txtBrandName.Text = Selvalue.Text;
                // SendKeys queues a Tab for the active window, so after the dialog closes focus
                // moves from txtBrandName to the next control in tab order.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same pick-list flow as txtBrandName_KeyDown, but for category keywords from group 997,
        /// and the result is written to txtCategory.
        /// </summary>
        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem Selvalue;
                ABM_6.MDI.frmList obj = new ABM_6.MDI.frmList();
                obj.strKeyCode = "Category";
                obj.intKeyNo = 997;
                if (e.KeyValue >= 65 && e.KeyValue <= 90) //a to z
                {
                    obj.InputText = e.KeyCode.ToString();
                }
                System.Collections.Generic.List<ABM6_Item.Keyword> listKeyword = new System.Collections.Generic.List<ABM6_Item.Keyword>();

                listKeyword = Program.ObjKeywordDL.FillList(obj.intKeyNo);
                System.Collections.Generic.List<Weldano.AmisysItem> Myitems = new System.Collections.Generic.List<Weldano.AmisysItem>();
                for (int i = 0; i < listKeyword.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem(listKeyword[i].KeyValue__Z_KeyValue, (Int64)listKeyword[i].GrpNo__Z_GrpNo));
                }

                obj.Myitems = Myitems;
                // Unlike the brand list, this one is placed at fixed offsets from gbWork and does
                // not follow the text box's own position.
                obj.X_Axis = gbWork.Location.X + 635;
                obj.Y_Axis = gbWork.Location.Y - 55;
                obj.W_Width = 300;
                obj.H_Height = 350;
                obj.ShowDialog();
                Selvalue = obj.SelItem;
                txtCategory.Text = Selvalue.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Looks up the GST number typed in txtcgstNo through an API call, shows the returned names
        /// and address and, if the user answers Yes, copies them into the account, address, city,
        /// pincode and state fields. Fields are cut out of the response text by searching for their
        /// keys instead of reading them from the parsed JSON object.
        /// </summary>
        private void btnCustDetail_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty box and a box whose length is not exactly 15 characters get the same
                // message and focus, and no request is sent for either.
                if (txtcgstNo.Text.Length == 0)
                {
                    MessageBox.Show("Enter Valid GSTNO");
                    txtcgstNo.Focus();
                    return;
                }
                if (txtcgstNo.Text.Length > 0 && txtcgstNo.Text.Length != 15)
                {
                    MessageBox.Show("Enter Valid GSTNO");
                    txtcgstNo.Focus();
                    return;
                }
                // The response body comes back as one string. A body containing "status_cd":"0" is
                // reported as an invalid GSTIN, and no field is read from it.
                string res_body = Program.ObjAccountDL.Get_GSTDtailfrom_API(txtcgstNo.Text.ToString());
                if (res_body.Contains("\"status_cd\":\"0\""))
                {
                    MessageBox.Show("Invalid GSTIN", "Message", MessageBoxButtons.OK);
                }
                else
                {
                    string strGSTResponse = res_body;
                    string lgnm = "";
                    string tradeNam = "";
                    string bno = "";
                    string flno = "";
                    string bnm = "";
                    string st = "";
                    string loc = "";
                    string dst = "";
                    string stcd = "";
                    string pncd = "";
                    int tempindex = 0;
                    int tempindex2 = 0;
                    // JObject.Parse throws when the body is not a JSON object, so a malformed
                    // response goes to the catch before any field is read.
                    Newtonsoft.Json.Linq.JObject objjsarray = Newtonsoft.Json.Linq.JObject.Parse(res_body);
                    string strprAdrr = "";
                    if (strGSTResponse.Contains("\"pradr\""))
                    {
                        tempindex = strGSTResponse.IndexOf("\"pradr\"");
                        tempindex2 = strGSTResponse.IndexOf("\"ntr\"", tempindex);
                        // The "pradr" block is cut out as raw text, from just past its key up to
                        // the first later "ntr" key. The 8 skips the 7 characters of "pradr" with its
                        // quotes plus the colon. The address fields below are searched only inside
                        // this slice, so keys with the same name elsewhere in the response are
                        // never picked up.
                        strprAdrr = strGSTResponse.Substring(tempindex + 8, tempindex2 - tempindex - 8);
                    }
                    // Each value starts just past its key, its colon and its opening quote, and
                    // ends at the next "," after the key. For "lgnm" that is 6 + 1 + 1 = 8
                    // characters, e.g. "lgnm":"X Y","… yields X Y. If no "," follows, IndexOf
                    // returns -1, Substring throws, and the catch reports it. No spaces may appear
                    // between the key, the colon and the quote.
                    if (strGSTResponse.Contains("\"lgnm\""))
                    {
                        tempindex = strGSTResponse.IndexOf("\"lgnm\"");
                        tempindex2 = strGSTResponse.IndexOf("\",\"", tempindex);
                        lgnm = strGSTResponse.Substring(tempindex + 8, tempindex2 - tempindex - 8);
                    }
                    // "tradeNam" with its quotes is 10 characters, plus the colon and the opening
                    // quote gives the offset of 12.
                    if (strGSTResponse.Contains("\"tradeNam\""))
                    {
                        tempindex = strGSTResponse.IndexOf("\"tradeNam\"");
                        tempindex2 = strGSTResponse.IndexOf("\",\"", tempindex);
                        tradeNam = strGSTResponse.Substring(tempindex + 12, tempindex2 - tempindex - 12);
                    }

                    // These keys are searched only in the pradr slice. The offset is the key
                    // length with quotes plus 2, e.g. 7 for "bno", 8 for "flno" and 6 for "st".
                    // The quotes in the search text keep "st" from matching inside "stcd". A key
                    // that is not found leaves its variable empty.
                    if (strprAdrr.Contains("\"bno\""))
                    {
                        tempindex = strprAdrr.IndexOf("\"bno\"");
                        tempindex2 = strprAdrr.IndexOf("\",\"", tempindex);
                        bno = strprAdrr.Substring(tempindex + 7, tempindex2 - tempindex - 7);
                    }
                    if (strprAdrr.Contains("\"flno\""))
                    {
                        tempindex = strprAdrr.IndexOf("\"flno\"");
                        tempindex2 = strprAdrr.IndexOf("\",\"", tempindex);
                        flno = strprAdrr.Substring(tempindex + 8, tempindex2 - tempindex - 8);
                    }
                    if (strprAdrr.Contains("\"bnm\""))
                    {
                        tempindex = strprAdrr.IndexOf("\"bnm\"");
                        tempindex2 = strprAdrr.IndexOf("\",\"", tempindex);
                        bnm = strprAdrr.Substring(tempindex + 7, tempindex2 - tempindex - 7);
                    }
                    if (strprAdrr.Contains("\"st\""))
                    {
                        tempindex = strprAdrr.IndexOf("\"st\"");
                        tempindex2 = strprAdrr.IndexOf("\",\"", tempindex);
                        st = strprAdrr.Substring(tempindex + 6, tempindex2 - tempindex - 6);
                    }
                    if (strprAdrr.Contains("\"loc\""))
                    {
                        tempindex = strprAdrr.IndexOf("\"loc\"");
                        tempindex2 = strprAdrr.IndexOf("\",\"", tempindex);
                        loc = strprAdrr.Substring(tempindex + 7, tempindex2 - tempindex - 7);
                    }
                    
                    if (strprAdrr.Contains("\"dst\""))
                    {
                        tempindex = strprAdrr.IndexOf("\"dst\"");
                        tempindex2 = strprAdrr.IndexOf("\",\"", tempindex);
                        dst = strprAdrr.Substring(tempindex + 7, tempindex2 - tempindex - 7);
                    }
                    if (strprAdrr.Contains("\"stcd\""))
                    {
                        tempindex = strprAdrr.IndexOf("\"stcd\"");
                        tempindex2 = strprAdrr.IndexOf("\",\"", tempindex);
                        stcd = strprAdrr.Substring(tempindex + 8, tempindex2 - tempindex - 8);
                    }
                    if (strprAdrr.Contains("\"pncd\""))
                    {
                        tempindex = strprAdrr.IndexOf("\"pncd\"");
                        tempindex2 = strprAdrr.IndexOf("\",\"", tempindex);
                        pncd = strprAdrr.Substring(tempindex + 8, tempindex2 - tempindex - 8);
                    }
                    // The confirmation text lists the parsed values as they will be written. The
                    // State line shows the stcd text, which is also what ends up in txtState.
                    string strMessage = "";
                    strMessage = strMessage + "Do you want to update this Details ????:" + Environment.NewLine;
                    strMessage = strMessage + Environment.NewLine;
                    strMessage = strMessage + Environment.NewLine;
                    strMessage = strMessage + "Legal Name :" + lgnm + Environment.NewLine;
                    strMessage = strMessage + "Trade Name :" + tradeNam + Environment.NewLine;

                    // The parts are always joined with a comma, so missing parts still leave one,
                    // e.g. empty bno and flno give ",".
                    string StrAddress1 = bno + "," + flno;
                    string StrAddress2 = bnm + "," + st;
                    strMessage = strMessage + "Address1:" + StrAddress1 + Environment.NewLine;
                    strMessage = strMessage + "Address2 :" + StrAddress2 + Environment.NewLine;
                    strMessage = strMessage + "City :" + loc + Environment.NewLine;

                    strMessage = strMessage + "Pincode :" + pncd + Environment.NewLine;
                    strMessage = strMessage + "State:" + stcd + Environment.NewLine;
                    
                    // Only a Yes answer writes anything, and No returns without changing the form.
                    // The trade name goes into txtAccountName and the legal name into
                    // txtCtPerson4.
                    switch (MessageBox.Show(strMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.No:
                            return;
                        case DialogResult.Yes:
                            txtAccountName.Text = tradeNam.ToString();
                            txtCtPerson4.Text = lgnm.ToString();
                            txtAddress1.Text = StrAddress1;
                            txtAddress2.Text = StrAddress2;
                            txtCity.Text = loc;
                            txtPinCode.Text = pncd;
                            // The state id comes from the first two characters of the GST number,
                            // e.g. "27…" selects id 27. Non-digit characters make Int64.Parse
                            // throw. That exception is logged and shown by the catch below, so
                            // the fields set above it stay filled and the state fields do not.
                            alstState.SelId = Int64.Parse(txtcgstNo.Text.Substring(0, 2));
                            alstState.SelText = stcd;
                            // txtGStateCode gets the first two characters of the GST number as
                            // typed, which for a two-digit state id equals what
                            // alstState_SelIndexChanged writes with its "00" format.
                            txtGStateCode.Text = (txtcgstNo.Text.Substring(0, 2));
                            txtState.Text =stcd;
                            break;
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
        /// Same read, edit and replace flow as the slot "1" button, for contact slot "9". The
        /// removal loop here walks from the end of the list toward index 0.
        /// </summary>
        private void btnCtPer9_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Account.frmPersonDetail ObjPersonDetail = new ABM_6.Forms.Account.frmPersonDetail();
                ObjPersonDetail.CtFlag = "9";
                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                        {
                            ObjPersonDetail.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                ObjPersonDetail.ShowDialog();
                if (ObjPersonDetail.SaveFlag == "Save")
                {
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {
                        // Walking backward means each RemoveAt shifts only entries that have
                        // already been checked, so every entry flagged "9" is visited and removed,
                        // e.g. with matches at indexes 1 and 2, index 2 is removed first and index
                        // 1 is still in place.
                        for (int i = ObjSuplier.OAccount.CtPersonDetail.Count - 1; i >= 0; i--)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (ObjPersonDetail.ClearAllFlag != "T")
                    {
                        ObjSuplier.OAccount.CtPersonDetail.Add(ObjPersonDetail.ObjPersonDetail);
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
        /// Same flow as btnCtPer9_Click, for contact slot "10", including the backward removal
        /// loop. The match is on the whole string "10", so entries flagged "1" are never touched.
        /// </summary>
        private void btnCtPer10_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Account.frmPersonDetail ObjPersonDetail = new ABM_6.Forms.Account.frmPersonDetail();
                ObjPersonDetail.CtFlag = "10";
                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                        {
                            ObjPersonDetail.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                ObjPersonDetail.ShowDialog();
                if (ObjPersonDetail.SaveFlag == "Save")
                {
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = ObjSuplier.OAccount.CtPersonDetail.Count - 1; i >= 0; i--)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (ObjPersonDetail.ClearAllFlag != "T")
                    {
                        ObjSuplier.OAccount.CtPersonDetail.Add(ObjPersonDetail.ObjPersonDetail);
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
        /// Same enable and delete-on-empty behaviour as txtCtPerson2_TextChanged, for txtCtPerson9,
        /// btnCtPer9 and the entries flagged "9". Only the first matching entry is offered for
        /// deletion.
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
                    btnCtPer9.Enabled = false;
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                        {
                            if (txtCtPerson9.Text == "")
                            {
                                DialogResult result1;
                                result1 = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (result1)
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same enable and delete-on-empty behaviour as txtCtPerson2_TextChanged, for
        /// txtCtPerson10, btnCtPer10 and the entries flagged "10".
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
                                DialogResult result1;
                                result1 = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (result1)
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets only the digits 0 to 9 and backspace ('\b') reach the mobile-number box. Setting
        /// Handled to true drops any other typed character before it is inserted.
        /// </summary>
        private void txtCtMob1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                e.Handled = true;
            else
                e.Handled = false;
        }

        /// <summary>
        /// Same digit-and-backspace-only key filter as txtCtMob1_KeyPress, for the WhatsApp number
        /// box.
        /// </summary>
        private void txtWhatsappNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                e.Handled = true;
            else
                e.Handled = false;
        }

        /// <summary>
        /// Disposes the designer's components container only on an explicit dispose (disposing
        /// true) and only when it was created. base.Dispose runs in every case, so the form's own
        /// handle and controls are always released.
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

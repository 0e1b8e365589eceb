/*
 * Handles the supplier form's contact-person slots, state list, brand and category pick lists,
 * GSTIN lookup and digit-only key filtering. Each contact slot button opens a person-detail dialog
 * seeded with the record whose Flag__PD_Flag matches the slot. On save it replaces that slot's
 * records in ObjSuplier.OAccount.CtPersonDetail, and the matching name boxes disable the button
 * and offer to delete the record when they are cleared. The GSTIN button fetches a reply through
 * Program.ObjAccountDL, cuts name and address fields out of its raw text and copies them into the
 * form after the user confirms. Every handler with a try block shows its error and logs it through
 * the shared LogMessage field and Program.oGlobal.objLog instead of letting it propagate.
 */
using System;
using System.Data;
using ABM6_Account;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM_6.MDI;
using ClassLibrary1;
using Weldano;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace ABM_6.Forms.Account
{
    public partial class frmSupplierANew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Slot "1" of the contact list. It seeds the dialog with the slot's stored record and,
        /// after a save, drops the slot's old records and appends the dialog's record unless the
        /// dialog asked to clear the slot.
        /// </summary>
        private void btnCtPer1_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail PersonDetailForm = new frmPersonDetail();
                // CtFlag tells the dialog which slot it edits; the same string is the
                // Flag__PD_Flag value matched in both loops below.
                PersonDetailForm.CtFlag = "1";

                if (this.ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {
                    // The loop does not stop at a match, so if several records share the flag, the
                    // dialog ends up with the last one in list order.
                    for (int i = 0; i < this.ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (this.ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                        {
                            PersonDetailForm.ObjPersonDetail = this.ObjSuplier.OAccount.CtPersonDetail[i];
                        }

                    }
                }

                // ShowDialog blocks until the dialog closes, so SaveFlag, ClearAllFlag and
                // ObjPersonDetail are read only after the user has finished with it.
                PersonDetailForm.ShowDialog();
                // Any SaveFlag other than "Save" leaves the list exactly as it was.
                if (PersonDetailForm.SaveFlag == "Save")
                {
                    if (this.ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < this.ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (this.ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                            {
                                this.ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }

                        }
                    }

                    // With ClearAllFlag "T" nothing is added after the removal, so the slot ends
                    // up with no record; any other value appends whatever record the dialog holds.
                    if (PersonDetailForm.ClearAllFlag != "T")
                    {
                        this.ObjSuplier.OAccount.CtPersonDetail.Add(PersonDetailForm.ObjPersonDetail);
                    }

                }

            }
            catch (Exception ex)
            {
                // The message combines the form name, the running method's name found through
                // reflection, and the exception's message and source. It is shown to the user
                // first and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as slot 1, keyed on the flag "2".
        /// </summary>
        private void btnCtPer2_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail PersonDetailForm = new frmPersonDetail();
                PersonDetailForm.CtFlag = "2";

                if (this.ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < this.ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (this.ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                        {
                            PersonDetailForm.ObjPersonDetail = this.ObjSuplier.OAccount.CtPersonDetail[i];
                        }

                    }
                }

                PersonDetailForm.ShowDialog();
                if (PersonDetailForm.SaveFlag == "Save")
                {
                    if (this.ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < this.ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (this.ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                            {
                                this.ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }

                        }
                    }

                    if (PersonDetailForm.ClearAllFlag != "T")
                    {
                        this.ObjSuplier.OAccount.CtPersonDetail.Add(PersonDetailForm.ObjPersonDetail);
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
        /// Same flow as slot 1, keyed on the flag "3".
        /// </summary>
        private void btnCtPer3_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail PersonDetailForm = new frmPersonDetail();
                PersonDetailForm.CtFlag = "3";

                if (this.ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < this.ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (this.ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                        {
                            PersonDetailForm.ObjPersonDetail = this.ObjSuplier.OAccount.CtPersonDetail[i];
                        }

                    }
                }

                PersonDetailForm.ShowDialog();
                if (PersonDetailForm.SaveFlag == "Save")
                {
                    if (this.ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < this.ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (this.ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                            {
                                this.ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }

                        }
                    }

                    if (PersonDetailForm.ClearAllFlag != "T")
                    {
                        this.ObjSuplier.OAccount.CtPersonDetail.Add(PersonDetailForm.ObjPersonDetail);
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
        /// Keeps the slot 2 button enabled only while the name box has text. Emptying the box
        /// disables the button and offers to delete the slot's stored record.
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
                    // Only the first record with flag "2" is acted on, because both answers to the
                    // question return from the handler.
                    for (int i = 0; i < this.ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (this.ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                        {
                            if (txtCtPerson2.Text == "")
                            {
                                DialogResult d;
                                // TextChanged also fires when code empties the box, so the
                                // question can appear without the user typing.
                                d = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                switch (d)
                                {
                                    case DialogResult.Yes:
                                        // Yes removes the record straight from the list; the slot
                                        // button stays disabled until text is typed again.
                                        this.ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                                        return;
                                    case DialogResult.No:
                                        // No keeps the record and puts the cursor back in the now
                                        // empty box.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as the slot 2 handler, for txtCtPerson3, btnCtPer3 and records flagged "3".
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
                    for (int i = 0; i < this.ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (this.ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                        {
                            if (txtCtPerson3.Text == "")
                            {
                                DialogResult d;
                                d = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                switch (d)
                                {
                                    case DialogResult.Yes:
                                        this.ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Points the shared Program.frmZSuppLierNew field at a new, unshown instance, so that
        /// reference stops pointing at this closed form.
        /// </summary>
        private void frmSupplierANew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.frmZSuppLierNew = new Account.frmSupplierANew();
        }

        /// <summary>
        /// Copies the picked state into the code and name boxes.
        /// </summary>
        private void alstState_SelIndexChanged()
        {
            // The "00" format pads the id to two digits, so an id of 7 becomes "07".
            txtGStateCode.Text = alstState.SelId.ToString("00");
            if (alstState.SelText.Contains("-"))
            {
                // A dash marks display text with a code prefix. Substring(3) drops the first three
                // characters, so "07-Name" becomes "Name".
                txtState.Text = alstState.SelText.ToString().Substring(3);
            }
            else
            {
                txtState.Text = alstState.SelText.ToString();
            }
        }

        /// <summary>
        /// Positions and sizes the state drop list, then loads every state into it.
        /// </summary>
        private void alstState_ShowList()
        {
            // X adds gbWork's left edge to the control's own X, while Y uses the control's Y
            // alone.
            alstState.X_Axis = gbWork.Left + alstState.Location.X;
            alstState.Y_Axis = alstState.Location.Y;
            alstState.W_Width = 140;
            alstState.H_Height = 200;
            DataTable odt = new DataTable();
            // ReadAll_State fills odt through its ref parameter.
            Program.ObjAccountDL.ReadAll_State(ref odt);
            // The company INI key StateWithCode under Common, read with "F" as the default,
            // chooses the display column. Only the exact value "T" selects StateNameCode.
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "StateWithCode", "F") == "T")
            {
                alstState.DisplayMember = "StateNameCode";
            }
            else
            {
                alstState.DisplayMember = "S_Name";
            }
            alstState.ValueMember = "S_Id";
            // The table is handed over last, once both column names are set; S_Id is what later
            // comes back as SelId.
            alstState.dt = odt;
        }

        /// <summary>
        /// Any key pressed in the brand box opens a keyword pick list, writes the chosen text into
        /// the box and then tabs on to the next control.
        /// </summary>
        private void txtBrandName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem Objselitem;

                frmList ObjList = new frmList();
                ObjList.strKeyCode = "Brand";
                ObjList.intKeyNo = 950;

                // KeyValue 65 to 90 are the letter keys A to Z, so pressing B seeds the list's
                // search text with "B". Other keys open the list with no seed text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ObjKeywordList = new List<ABM6_Item.Keyword>();
                // FillList loads the keywords for the number set on intKeyNo, and each keyword
                // becomes an AmisysItem made of its key value and group number.
                ObjKeywordList = Program.ObjKeywordDL.FillList(ObjList.intKeyNo);

                List<AmisysItem> BrandItemList = new List<AmisysItem>();
                for (int i = 0; i < ObjKeywordList.Count; i++)
                {
                    BrandItemList.Add(new AmisysItem(ObjKeywordList[i].KeyValue__Z_KeyValue, ObjKeywordList[i].GrpNo__Z_GrpNo));
                }

                ObjList.Myitems = BrandItemList;
                // The list is placed at the text box position plus groupBox4's offset, with 100
                // more pixels to the right.
                ObjList.X_Axis = (txtBrandName.Location.X + groupBox4.Location.X) + 100;
                ObjList.Y_Axis = txtBrandName.Location.Y + groupBox4.Location.Y;
                ObjList.W_Width = 330;
                ObjList.H_Height = 350;
                ObjList.ShowDialog();
                // SelItem is read only after the modal list has closed; its Text replaces whatever
                // the box held.
                Objselitem = ObjList.SelItem;

                txtBrandName.Text = Objselitem.Text;
                // SendKeys queues a Tab keystroke, so focus leaves the box once the handler
                // returns.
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
        /// Same pick-list flow as the brand box, but for the category keyword list.
        /// </summary>
        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem Objselitem;

                frmList ObjList = new frmList();
                ObjList.strKeyCode = "Category";
                ObjList.intKeyNo = 997;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ObjKeywordList = new List<ABM6_Item.Keyword>();
                ObjKeywordList = Program.ObjKeywordDL.FillList(ObjList.intKeyNo);

                List<AmisysItem> BrandItemList = new List<AmisysItem>();
                for (int i = 0; i < ObjKeywordList.Count; i++)
                {
                    BrandItemList.Add(new AmisysItem(ObjKeywordList[i].KeyValue__Z_KeyValue, ObjKeywordList[i].GrpNo__Z_GrpNo));
                }

                ObjList.Myitems = BrandItemList;
                // Unlike the brand list, this one is placed at a fixed offset from gbWork and not
                // from the text box.
                ObjList.X_Axis = gbWork.Location.X + 635;
                ObjList.Y_Axis = gbWork.Location.Y - 55;
                ObjList.W_Width = 300;
                ObjList.H_Height = 350;
                ObjList.ShowDialog();
                Objselitem = ObjList.SelItem;

                txtCategory.Text = Objselitem.Text;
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
        /// Looks up a GSTIN through the data layer, shows the parsed name and address, and fills
        /// the form only if the user answers Yes.
        /// </summary>
        private void btnCustDetail_Click(object sender, EventArgs e)
        {
            try
            {
                string res1;
                // An empty box and any length other than 15 characters both stop with the same
                // message and return focus to the box, because a GSTIN is 15 characters long.
                if (txtcgstNo.Text.Length == 0)
                {
                    MessageBox.Show("Enter Valid GSTNO");
                    txtcgstNo.Focus();
                    return;
                }
                if (txtcgstNo.Text.Length > 0)
                {
                    if (!(txtcgstNo.Text.Length == 15))
                    {
                        MessageBox.Show("Enter Valid GSTNO");
                        txtcgstNo.Focus();
                        return;
                    }
                }

                // The reply is handled as JSON text. A status_cd of "0" anywhere in it counts as a
                // rejected number, and nothing on the form changes.
                res1 = Program.ObjAccountDL.Get_GSTDtailfrom_API(txtcgstNo.Text.ToString());
                if (res1.Contains("\"status_cd\":\"0\""))
                {
                    MessageBox.Show("Invalid GSTIN", "Message", MessageBoxButtons.OK);
                }
                else
                {
                    string res = res1;
                    string lgname = "";
                    string tname = "";
                    string tno = "";
                    string bno = "";
                    string flno = "";
                    string bnm = "";
                    string @on = "";
                    string cty = "";
                    string dst = "";
                    string state = "";
                    string pincd = "";
                    int startpoint = 0, endpont = 0;
                    string substr1;
                    // Parsing throws into the catch if the reply is not valid JSON. The fields
                    // themselves are cut out of the raw text with fixed offsets below.
                    JObject obj = JObject.Parse(res);
                    string pradr = "";
                    // The address block runs from the "pradr" key up to the first quoted "ntr" key after it.
                    // The 8 skips the quoted key plus the colon, since "pradr" in quotes is 7
                    // characters.
                    if (res.Contains("\"pradr\""))
                    {
                        startpoint = res.IndexOf("\"pradr\"");
                        endpont = res.IndexOf("\"ntr\"", startpoint);
                        pradr = res.Substring(startpoint + 8, endpont - startpoint - 8);
                    }
                    // Each field uses the same pattern: find the quoted key, skip the key, the
                    // colon and the value's opening quote, then stop at the next quote, comma and
                    // quote. The quoted "lgnm" is 6 characters, so the offset is 8.
                    if (res.Contains("\"lgnm\""))
                    {
                        startpoint = res.IndexOf("\"lgnm\"");
                        endpont = res.IndexOf("\",\"", startpoint);
                        // Worked example: with ..."lgnm":"ABC","... and the key at index s, the
                        // value starts at s + 8, and the end marker sits right after ABC, so the
                        // length end - s - 8 is 3.
                        lgname = res.Substring(startpoint + 8, endpont - startpoint - 8);
                    }
                    // The quoted "tradeNam" is 10 characters, plus the colon and the opening
                    // quote, which gives the offset of 12.
                    if (res.Contains("\"tradeNam\""))
                    {
                        startpoint = res.IndexOf("\"tradeNam\"");
                        endpont = res.IndexOf("\",\"", startpoint);
                        tname = res.Substring(startpoint + 12, endpont - startpoint - 12);
                    }
                    // The address keys are searched only inside pradr, so keys with the same names
                    // elsewhere in the reply are not picked up. The quoted "bno" is 5 characters,
                    // so the offset is 7.
                    if (pradr.Contains("\"bno\""))
                    {
                        startpoint = pradr.IndexOf("\"bno\"");
                        endpont = pradr.IndexOf("\",\"", startpoint);
                        bno = pradr.Substring(startpoint + 7, endpont - startpoint - 7);
                    }
                    // The quoted "flno" is 6 characters, so the offset is 8.
                    if (pradr.Contains("\"flno\""))
                    {
                        startpoint = pradr.IndexOf("\"flno\"");
                        endpont = pradr.IndexOf("\",\"", startpoint);
                        flno = pradr.Substring(startpoint + 8, endpont - startpoint - 8);
                    }
                    if (pradr.Contains("\"bnm\""))
                    {
                        startpoint = pradr.IndexOf("\"bnm\"");
                        endpont = pradr.IndexOf("\",\"", startpoint);
                        bnm = pradr.Substring(startpoint + 7, endpont - startpoint - 7);
                    }
                    // "st" is matched with its quotes, so it does not hit "stcd". The offset of 6
                    // is the 4-character quoted key plus the colon and the opening quote.
                    if (pradr.Contains("\"st\""))
                    {
                        startpoint = pradr.IndexOf("\"st\"");
                        endpont = pradr.IndexOf("\",\"", startpoint);
                        @on = pradr.Substring(startpoint + 6, endpont - startpoint - 6);
                    }
                    // The "loc" value becomes the city.
                    if (pradr.Contains("\"loc\""))
                    {
                        startpoint = pradr.IndexOf("\"loc\"");
                        endpont = pradr.IndexOf("\",\"", startpoint);
                        cty = pradr.Substring(startpoint + 7, endpont - startpoint - 7);
                    }
                    if (pradr.Contains("\"dst\""))
                    {
                        startpoint = pradr.IndexOf("\"dst\"");
                        endpont = pradr.IndexOf("\",\"", startpoint);
                        dst = pradr.Substring(startpoint + 7, endpont - startpoint - 7);
                    }
                    // The state here is whatever text the reply gives under "stcd". It is used for
                    // display, while the numeric id is taken from the GSTIN itself.
                    if (pradr.Contains("\"stcd\""))
                    {
                        startpoint = pradr.IndexOf("\"stcd\"");
                        endpont = pradr.IndexOf("\",\"", startpoint);
                        state = pradr.Substring(startpoint + 8, endpont - startpoint - 8);
                    }
                    // The pincode is kept as text exactly as it appears in the reply.
                    if (pradr.Contains("\"pncd\""))
                    {
                        startpoint = pradr.IndexOf("\"pncd\"");
                        endpont = pradr.IndexOf("\",\"", startpoint);
                        pincd = pradr.Substring(startpoint + 8, endpont - startpoint - 8);
                    }
                    string msg = "";
                    // The confirmation lists every value that the Yes branch will write, so the
                    // user sees them before the form changes.
                    msg += "Do you want to update this Details ????:" + Environment.NewLine;
                    msg += Environment.NewLine;
                    msg += Environment.NewLine;
                    msg += "Legal Name :" + lgname + Environment.NewLine;
                    msg += "Trade Name :" + tname + Environment.NewLine;
                    string add1, add2;
                    // Each address line joins two parts with a comma, so bno "12" and flno "3"
                    // give "12,3". Missing parts still leave the bare ",".
                    add1 = bno + "," + flno;
                    add2 = bnm + "," + @on;
                    msg += "Address1:" + add1 + Environment.NewLine;
                    msg += "Address2 :" + add2 + Environment.NewLine;
                    msg += "City :" + cty + Environment.NewLine;
                    msg += "Pincode :" + pincd + Environment.NewLine;
                    msg += "State:" + state + Environment.NewLine;

                    DialogResult d;
                    // Only Yes changes the form; No returns with every field untouched.
                    d = MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (d)
                    {
                        case DialogResult.No:
                            {
                                return;
                            }
                        case DialogResult.Yes:
                            {
                                // The trade name becomes the account name, and the legal name goes
                                // into txtCtPerson4.
                                txtAccountName.Text = tname.ToString();
                                txtCtPerson4.Text = lgname.ToString();
                                txtAddress1.Text = add1;
                                txtAddress2.Text = add2;
                                txtCity.Text = cty;
                                txtPinCode.Text = pincd;
                                // The state id comes from the first two characters of the GSTIN,
                                // which are its state code; long.Parse throws into the catch if
                                // they are not digits.
                                alstState.SelId = long.Parse(txtcgstNo.Text.Substring(0, 2));
                                // SelText and txtState get the reply's "stcd" text, while
                                // txtGStateCode takes the GSTIN prefix directly.
                                alstState.SelText = state;
                                txtGStateCode.Text = (txtcgstNo.Text.Substring(0, 2)).ToString();
                                txtState.Text = state;
                                break;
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
        /// Same flow as slot 1, keyed on the flag "9".
        /// </summary>
        private void btnCtPer9_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail PersonDetailForm = new frmPersonDetail();
                PersonDetailForm.CtFlag = "9";

                if (this.ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < this.ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (this.ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                        {
                            PersonDetailForm.ObjPersonDetail = this.ObjSuplier.OAccount.CtPersonDetail[i];
                        }

                    }
                }

                PersonDetailForm.ShowDialog();
                if (PersonDetailForm.SaveFlag == "Save")
                {
                    if (this.ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {
                        // This loop runs from the end of the list, so each RemoveAt only shifts
                        // records that have already been checked. Every record flagged "9" is
                        // removed.
                        for (int i = this.ObjSuplier.OAccount.CtPersonDetail.Count - 1; i >= 0; i--)
                        {
                            if (this.ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                            {
                                this.ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }

                        }
                    }

                    if (PersonDetailForm.ClearAllFlag != "T")
                    {
                        this.ObjSuplier.OAccount.CtPersonDetail.Add(PersonDetailForm.ObjPersonDetail);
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
        /// Same flow as slot 9, keyed on the flag "10", and it also removes from the end of the
        /// list.
        /// </summary>
        private void btnCtPer10_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail PersonDetailForm = new frmPersonDetail();
                PersonDetailForm.CtFlag = "10";

                if (this.ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < this.ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (this.ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                        {
                            PersonDetailForm.ObjPersonDetail = this.ObjSuplier.OAccount.CtPersonDetail[i];
                        }

                    }
                }

                PersonDetailForm.ShowDialog();
                if (PersonDetailForm.SaveFlag == "Save")
                {
                    if (this.ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = this.ObjSuplier.OAccount.CtPersonDetail.Count - 1; i >= 0; i--)
                        {
                            if (this.ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                            {
                                this.ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }

                        }
                    }

                    if (PersonDetailForm.ClearAllFlag != "T")
                    {
                        this.ObjSuplier.OAccount.CtPersonDetail.Add(PersonDetailForm.ObjPersonDetail);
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
        /// Same as the slot 2 handler, for txtCtPerson9, btnCtPer9 and records flagged "9".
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
                    for (int i = 0; i < this.ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (this.ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                        {
                            if (txtCtPerson9.Text == "")
                            {
                                DialogResult d;
                                d = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                switch (d)
                                {
                                    case DialogResult.Yes:
                                        this.ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as the slot 2 handler, for txtCtPerson10, btnCtPer10 and records flagged "10".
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
                    for (int i = 0; i < this.ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (this.ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                        {
                            if (txtCtPerson10.Text == "")
                            {
                                DialogResult d;
                                d = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                switch (d)
                                {
                                    case DialogResult.Yes:
                                        this.ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets only the digits 0 to 9 and backspace through. Setting Handled to true drops any
        /// other typed character before it reaches the box.
        /// </summary>
        private void txtCtMob1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b'))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Same digit-and-backspace filter as the mobile number box.
        /// </summary>
        private void txtWhatsappNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b'))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
    }
}

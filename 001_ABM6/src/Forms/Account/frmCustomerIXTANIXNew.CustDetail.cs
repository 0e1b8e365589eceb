/*
 * Filters keystrokes, looks up distances, fills in GST details and joins mobile numbers for the
 * customer form, as one part of the partial form class. The key press handlers drop any character
 * that is not a digit or backspace, and some of them also allow a single decimal point. The
 * distance button asks the local data layer first, falls back to a server data layer only when the
 * local count is not positive, and stores the result in dctr. The GST button fetches a reply
 * string for the entered GSTIN, cuts fields out of it by fixed key offsets and, after a Yes
 * answer, copies them into the address controls. Each of five contact mobile boxes rebuilds the
 * combined mobile number on every text change when an INI flag is set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM6_Reference.DataLayer;

namespace ABM_6.Forms.Account
{
    partial class frmCustomerIXTANIXNew
    {
        /// <summary>
        /// Releases the components container only on an explicit dispose (disposing true), then
        /// lets the base form release its own handles; on a finalizer call only the base runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void txtDistance_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Allows only '0' to '9' and backspace (char 8); setting Handled to true swallows the
            // key so it never reaches the box, which keeps the distance text numeric for the
            // lookup that fills it.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
            else
                e.Handled = false;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                // Reset first so that every early return below and every failure leaves dctr at
                // zero rather than at a previous customer's distance.
                dctr = 0;
                // The form's own pincode is the origin of the lookup, so nothing is queried until
                // it is set.
                if (Program.oGlobal.FormPincode == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please set youy Pincode");
                    return;
                }
                // A "0" pincode is rejected the same as an empty one, since neither can name a
                // destination.
                if (txtPinCode.Text == "" || txtPinCode.Text == "0")
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter Pincode");
                    txtPinCode.Focus();
                    return;
                }

                // The local data layer is asked first; only a count above zero counts as found.
                int count = Program.ObjAccountDL.Read_dustance(Program.oGlobal.FormPincode, txtPinCode.Text.ToString());
                if (count > 0)
                {
                    txtDistance.Text = count.ToString();
                }
                else
                {
                    // The server object is created lazily and kept on the shared global, so later
                    // lookups reuse it.
                    if (Program.oGlobal.MyServer == null) Program.oGlobal.MyServer = new LorraTor.Server("");
                    ABM6_Account.DataLayer.ServerDL oServerDL = new ABM6_Account.DataLayer.ServerDL(Program.oGlobal.MyServer);

                    // Second chance: the same pincode pair is asked of the server data layer,
                    // again accepting only a count above zero.
                    count = oServerDL.Read_distance(Program.oGlobal.FormPincode, txtPinCode.Text.ToString());
                    if (count > 0)
                    {
                        txtDistance.Text = count.ToString();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("distance not found");
                        txtDistance.Text = "0";
                    }
                }
                // Reached on both found and not found paths, so dctr ends as the last count read,
                // which is zero or below when neither source had a distance.
                dctr = count;
            }
            catch (Exception ex)
            {
                // On any exception the distance is forced to zero in both the field and the box,
                // and the error is shown and written to the exception log.
                dctr = 0;
                txtDistance.Text = "0";
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only the exact texts "No" and "Yes" act; any other text leaves the TCS box and its label
        /// as they are.
        /// </summary>
        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbtcs.Text == "No")
            {
                txttcs.Visible = false;
                label83.Visible = false;
                // Hiding the box also zeroes it, so a value typed before choosing "No" is not
                // kept.
                txttcs.Text = "0";
            }
            if (cmbtcs.Text == "Yes")
            {
                txttcs.Visible = true;
                label83.Visible = true;
            }
        }

        private void txttcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Once the text already holds a '.', a second one is refused; before that, a
                // single '.' is let through with the digits and backspace. The check reads the
                // whole text, not the caret position.
                if (txttcs.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ShowDialog blocks until the agent form closes, so FormTypeFlag is set to "C" only after
        /// that form is done; the agent form is opened on the group held in GrpHaste.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            frmAgentNew objfrmGroup = new frmAgentNew();
            objfrmGroup.GrpNo = Program.oGlobal.GrpHaste;
            objfrmGroup.ShowDialog();
            Program.FormTypeFlag = "C";
        }

        #region Special User
        /// <summary>
        /// Digits and backspace only, so the rate read by the rate type handler is a whole number.
        /// </summary>
        private void txtRateforInvoice_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
            else
                e.Handled = false;
        }

        private void cmbItemRateType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty or blank rate box is treated as 0.
            double txtrate = 0;
            if (txtRateforInvoice.Text != null && txtRateforInvoice.Text.Trim() != "")
            {
                txtrate = Convert.ToDouble(txtRateforInvoice.Text.Trim());
            }
            // For "Per" the rate is a percentage: above 100 it is refused and reset to 0,
            // otherwise the second box gets the remainder, e.g. 30 gives "70".
            if (cmbItemRateType.Text == "Per")
            {
                if (txtrate > 100)
                {
                    System.Windows.Forms.MessageBox.Show("You Can not entry 100 per above");
                    txtRateforInvoice.Text = "0";
                    return;
                }
                else
                    txtRateforInvoice1.Text = (100.00 - txtrate).ToString();
            }
            else if (cmbItemRateType.Text == "Fixed")
            {
                // "Fixed" and "FixedRev" build the same text, the "ItemRate-" prefix followed by
                // the raw rate, e.g. 25 gives "ItemRate-25".
                txtRateforInvoice1.Text = "ItemRate-" + txtRateforInvoice.Text.ToString();
            }
            else if (cmbItemRateType.Text == "FixedRev")
            {
                txtRateforInvoice1.Text = "ItemRate-" + txtRateforInvoice.Text.ToString();
            }
            else
            {
                // Any other rate type clears both boxes to "0".
                txtRateforInvoice.Text = "0";
                txtRateforInvoice1.Text = "0";
            }
        }

        #endregion

        #region alsthaste Method
        /// <summary>
        /// Sets up the pop-up list near the gbWork group box (620 right, 60 down, 300 by 350),
        /// loads the accounts of the GrpHaste group and preselects the item whose value equals
        /// GrpHaste.
        /// </summary>
        private void alsthaste_ShowList()
        {

            try
            {
                // Flags that a list dialog is being shown.
                ShowDialogflag = true;
                alsthaste.X_Axis = (gbWork.Location.X) + 620;
                alsthaste.Y_Axis = (gbWork.Location.Y) + 60;
                alsthaste.W_Width = 300;
                alsthaste.H_Height = 350;
                alsthaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
                // Every item is checked, so if more than one matches, the last one ends up
                // selected; with no match the current selection stays.
                for (int i = 0; i < alsthaste.Items.Count; i++)
                {
                    if (alsthaste.Items[i].Value == Program.oGlobal.GrpHaste)
                    {
                        this.alsthaste.SelectedItem = alsthaste.Items[i];
                        this.alsthaste.SelId = Convert.ToInt32(alsthaste.Items[i].Value);
                        this.alsthaste.SelText = alsthaste.Items[i].Text;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }



        }
        #endregion
        /// <summary>
        /// Validates the GSTIN, fetches its details as a JSON string, cuts the wanted fields out by
        /// text search, asks the user to confirm and then fills the name, address, city, pincode,
        /// state and district boxes.
        /// </summary>
        private void btnCustDetail_Click(object sender, EventArgs e)
        {

            try
            {
                // Two checks with the same message: an empty box first, then any length other than
                // 15 characters.
                if (txtcgstNo.Text.Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Enter Valid GSTNO");
                    txtcgstNo.Focus();
                    return;
                }
                if (txtcgstNo.Text.Length > 0 && txtcgstNo.Text.Length != 15)
                {
                    System.Windows.Forms.MessageBox.Show("Enter Valid GSTNO");
                    txtcgstNo.Focus();
                    return;
                }
                String GSTJsonString = Program.ObjAccountDL.Get_GSTDtailfrom_API(txtcgstNo.Text.ToString());

                // A reply carrying status_cd "0" is taken as a rejected GSTIN and nothing is
                // filled in.
                if (GSTJsonString.Contains("\"status_cd\":\"0\""))
                {
                    MessageBox.Show("Invalid GSTIN", "Message", MessageBoxButtons.OK);
                    return;
                }
                else
                {
                    var stringdtinfo = GSTJsonString;

                    string lgnm = "";
                    string tradeNm = "";
                    string bno = "";
                    string flno = "";
                    string bnm = "";
                    string loc = "";
                    string st = "";
                    string dst = "";
                    string stcd = "";
                    string pncd = "";

                    int from;
                    int to;

                    // Parsing the reply as JSON throws on text that is not valid JSON, which sends
                    // control to the catch below before any field is read.
                    var result = Newtonsoft.Json.Linq.JObject.Parse(GSTJsonString);
                    string PrAdrddr = "";

                    if (stringdtinfo.Contains("\"pradr\""))
                    {
                        from = stringdtinfo.IndexOf("\"pradr\"");
                        to = stringdtinfo.IndexOf("\"ntr\"", from);
                        // Worked offsets: "\"pradr\"" is 7 characters and the colon makes 8, so
                        // the slice starts at the opening brace of the address object and runs up
                        // to the next "ntr" key after it. The later field searches run only inside
                        // this slice, so keys of the same name elsewhere in the reply are not
                        // picked up.
                        PrAdrddr = stringdtinfo.Substring(from + 8, to - from - 8);

                    }

                    // Worked offsets for a string value: "\"lgnm\"" is 6 characters, and the colon
                    // and opening quote make 8, so from + 8 is the first character of the value.
                    // The end is the next "," after the key, that is the closing quote before the
                    // next key; e.g. "lgnm":"ABC TRADERS","x" yields ABC TRADERS.
                    if (stringdtinfo.Contains("\"lgnm\""))
                    {
                        from = stringdtinfo.IndexOf("\"lgnm\"");
                        to = stringdtinfo.IndexOf("\",\"", from);
                        lgnm = stringdtinfo.Substring(from + 8, to - from - 8);

                    }

                    // "\"tradeNam\"" is 10 characters, so 12 skips the key, colon and opening
                    // quote.
                    if (stringdtinfo.Contains("\"tradeNam\""))
                    {
                        from = stringdtinfo.IndexOf("\"tradeNam\"");
                        to = stringdtinfo.IndexOf("\",\"", from);
                        tradeNm = stringdtinfo.Substring(from + 12, to - from - 12);
                    }
                    // Address fields are searched only inside the pradr slice; when the reply has
                    // no pradr, the slice is empty and these fields stay empty.
                    if (PrAdrddr.Contains("\"bno\""))
                    {
                        from = PrAdrddr.IndexOf("\"bno\"");
                        to = PrAdrddr.IndexOf("\",\"", from);
                        // "\"bno\"" is 5 characters, plus colon and quote gives 7; loc, dst and
                        // bnm use the same 7, flno, stcd and pncd 8, and st 6.
                        bno = PrAdrddr.Substring(from + 7, to - from - 7);
                    }
                    if (PrAdrddr.Contains("\"flno\""))
                    {
                        from = PrAdrddr.IndexOf("\"flno\"");
                        to = PrAdrddr.IndexOf("\",\"", from);
                        flno = PrAdrddr.Substring(from + 8, to - from - 8);
                    }
                    if (PrAdrddr.Contains("\"bnm\""))
                    {
                        from = PrAdrddr.IndexOf("\"bnm\"");
                        to = PrAdrddr.IndexOf("\",\"", from);
                        bnm = PrAdrddr.Substring(from + 7, to - from - 7);
                    }
                    if (PrAdrddr.Contains("\"st\""))
                    {
                        from = PrAdrddr.IndexOf("\"st\"");
                        to = PrAdrddr.IndexOf("\",\"", from);
                        st = PrAdrddr.Substring(from + 6, to - from - 6);
                    }
                    if (PrAdrddr.Contains("\"loc\""))
                    {
                        from = PrAdrddr.IndexOf("\"loc\"");
                        to = PrAdrddr.IndexOf("\",\"", from);
                        loc = PrAdrddr.Substring(from + 7, to - from - 7);
                    }
                    if (PrAdrddr.Contains("\"dst\""))
                    {
                        from = PrAdrddr.IndexOf("\"dst\"");
                        to = PrAdrddr.IndexOf("\",\"", from);
                        dst = PrAdrddr.Substring(from + 7, to - from - 7);
                    }
                    if (PrAdrddr.Contains("\"stcd\""))
                    {
                        from = PrAdrddr.IndexOf("\"stcd\"");
                        to = PrAdrddr.IndexOf("\",\"", from);
                        stcd = PrAdrddr.Substring(from + 8, to - from - 8);
                    }
                    if (PrAdrddr.Contains("\"pncd\""))
                    {
                        from = PrAdrddr.IndexOf("\"pncd\"");
                        to = PrAdrddr.IndexOf("\",\"", from);
                        pncd = PrAdrddr.Substring(from + 8, to - from - 8);
                    }
                    string Str1 = "";

                    Str1 = Str1 + "Do you want to update this Details ????:" + Environment.NewLine;
                    Str1 = Str1 + Environment.NewLine;
                    Str1 = Str1 + Environment.NewLine;
                    Str1 = Str1 + "Legal Name :" + lgnm + Environment.NewLine;
                    Str1 = Str1 + "Trade Name :" + tradeNm + Environment.NewLine;

                    // Each address line joins two parts with a comma, so a missing part still
                    // leaves the comma, e.g. an empty flno gives "12,".
                    string Building_AddressNo = bno + "," + flno;
                    string Building_Address1 = bnm + "," + st;

                    string CityName = loc;
                    string Pin = pncd;


                    Str1 = Str1 + "Address1:" + Building_AddressNo + Environment.NewLine;
                    Str1 = Str1 + "Address2 :" + Building_Address1 + Environment.NewLine;

                    Str1 = Str1 + "City :" + CityName + Environment.NewLine;
                    Str1 = Str1 + "Pincode :" + Pin + Environment.NewLine;
                    Str1 = Str1 + "State:" + stcd + Environment.NewLine;

                    // Only a Yes answer writes anything to the form; No returns with all boxes
                    // untouched.
                    switch (MessageBox.Show(Str1, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.No:
                            return;
                        case DialogResult.Yes:

                            // The account name takes the trade name, not the legal name, even
                            // though both are shown in the question.
                            txtAccountName.Text = tradeNm.ToString();
                            txtAddress1.Text = Building_AddressNo;
                            txtAddress2.Text = Building_Address1;
                            txtCity.Text = CityName;
                            txtPinCode.Text = Pin;

                            // The state is set from the first two characters of the GSTIN, parsed
                            // as a number; non-digit characters there make Parse throw and end in
                            // the catch.
                            alstState.SelId = (long)Int32.Parse((txtcgstNo.Text.Substring(0, 2)));
                            alstState.SelText = stcd;
                            txtGStateCode.Text = txtcgstNo.Text.Substring(0, 2);
                            txtState.Text = stcd;

                            this.txtDistrict.Text = dst;
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                // This catch logs the error and shows it in a message box, so a failed lookup is reported to the user.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Same one-decimal-point rule as the TCS box, but a failure here is shown and logged
        /// instead of ignored.
        /// </summary>
        private void txtComm_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtComm.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Same one-decimal-point filter for the POD charges box, with no exception handling around
        /// it.
        /// </summary>
        private void txtPODCharges_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtPODCharges.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
        }

        /// <summary>
        /// Digits and backspace only for this mobile box, so the joined mobile list holds digits
        /// and commas.
        /// </summary>
        private void txtCtMob1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
            else
                e.Handled = false;
        }

        /// <summary>
        /// Digits and backspace only for the WhatsApp number.
        /// </summary>
        private void txtWhatsappNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
            else
                e.Handled = false;
        }

        /// <summary>
        /// One-decimal-point filter for the second discount, logging any exception like the
        /// commission box.
        /// </summary>
        private void txtDiscount2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtDiscount2.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Rebuilds txtMobileNo from the five contact mobile boxes, only when the company INI file
        /// has MobileNoConcat set to "T" (the default read is "F"); with any other value
        /// txtMobileNo is left as typed.
        /// </summary>
        public void MobileConcat()
        {

            try
            {


                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MobileNoConcat", "F") == "T")
                {
                    string No1 = "";
                    string CompanyMob = txtMobileNo.Text;
                    string CustMob1 = txtCtMob1.Text;
                    string CustMob2 = txtCtMob2.Text;
                    string CustMob3 = txtCtMob3.Text;
                    string CustMob4 = txtCtMob9.Text;
                    string CustMob5 = txtCtMob10.Text;

                    // Each non-empty box is added in a fixed order (Mob1, Mob2, Mob3, Mob9,
                    // Mob10), with a comma only between entries, e.g. "98", "" and "77" give
                    // "98,77"; empty boxes leave no gap.
                    if (CustMob1.Length > 0)
                    {
                        if (No1.Length > 0)
                        {
                            No1 = No1 + ",";
                        }
                        No1 = No1 + CustMob1;
                    }

                    if (CustMob2.Length > 0)
                    {
                        if (No1.Length > 0)
                        {
                            No1 = No1 + ",";
                        }
                        No1 = No1 + CustMob2;
                    }

                    if (CustMob3.Length > 0)
                    {
                        if (No1.Length > 0)
                        {
                            No1 = No1 + ",";
                        }
                        No1 = No1 + CustMob3;
                    }

                    if (CustMob4.Length > 0)
                    {
                        if (No1.Length > 0)
                        {
                            No1 = No1 + ",";
                        }
                        No1 = No1 + CustMob4;
                    }

                    if (CustMob5.Length > 0)
                    {
                        if (No1.Length > 0)
                        {
                            No1 = No1 + ",";
                        }
                        No1 = No1 + CustMob5;
                    }

                    // The joined list replaces whatever txtMobileNo held, and all five boxes empty
                    // gives an empty text.
                    txtMobileNo.Text = No1;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Each of the five contact boxes calls MobileConcat on every text change, so the joined
        /// number follows each keystroke.
        /// </summary>
        private void txtCtMob1_TextChanged(object sender, EventArgs e)
        {
            MobileConcat();
        }

        private void txtCtMob2_TextChanged(object sender, EventArgs e)
        {
            MobileConcat();
        }

        private void txtCtMob3_TextChanged(object sender, EventArgs e)
        {
            MobileConcat();
        }

        private void txtCtMob9_TextChanged(object sender, EventArgs e)
        {
            MobileConcat();
        }

        private void txtCtMob10_TextChanged(object sender, EventArgs e)
        {
            MobileConcat();
        }

        /// <summary>
        /// Has no body, so a text change here does nothing.
        /// </summary>
        private void txtMobileNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtFax_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty click handler; clicking this label has no effect.
        /// </summary>
        private void label27_Click(object sender, EventArgs e)
        {

        }

        private void label26_Click(object sender, EventArgs e)
        {

        }

        private void txtDiscount2_TextChanged(object sender, EventArgs e)
        {

        }

        private void lblDisc2_Click(object sender, EventArgs e)
        {

        }

        private void txtTransportDetail_TextChanged(object sender, EventArgs e)
        {

        }

        private void label61_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty load handler; loading this list does nothing beyond the control's own behaviour.
        /// </summary>
        private void alstRateList_Load(object sender, System.EventArgs e)
        {

        }
        private void label42_Click(object sender, EventArgs e)
        {

        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        private void label80_Click(object sender, EventArgs e)
        {

        }
    }
}

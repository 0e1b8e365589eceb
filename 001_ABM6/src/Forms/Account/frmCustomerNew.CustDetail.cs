/*
 * This part of the customer entry form filters keystrokes and fills fields from lookups. Several
 * numeric boxes accept only digits, and some also accept a single decimal point. The distance
 * button looks up the distance between the form's pincode and the customer's pincode, trying the
 * account data layer first and the server data layer second, and keeps the result in dctr. The GST
 * button fetches GSTIN details, cuts fields out of the returned text and, after the user confirms,
 * copies them into the address controls. When an INI flag is set, each contact-mobile edit
 * rebuilds txtMobileNo as a comma-joined list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Security.Principal;
using ObbeNix;
using ABM_6.Forms;


namespace ABM_6.Forms.Account
{
    public partial class frmCustomerNew : Form
    {
        /// <summary>
        /// Accepts only the keys '0' to '9' and backspace; setting Handled to true stops any other
        /// key from reaching the box.
        /// </summary>
        private void txtDistance_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char 8 is backspace, so deleting still works even though every other non-digit key
            // is rejected.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        //Button Distance
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {


                // dctr is cleared first, so each early return and each failure below leaves it at
                // 0 rather than at an earlier result.
                dctr = 0;
                // The starting pincode comes from global settings, and without it no lookup can be
                // made.
                if (Program.oGlobal.FormPincode == "")
                {
                    MessageBox.Show("Please set youy Pincode");

                    return;
                }
                // A pincode of "0" is rejected in the same way as an empty one.
                if (txtPinCode.Text == "" || txtPinCode.Text == "0")
                {
                    MessageBox.Show("Please Enter Pincode");
                    txtPinCode.Focus();
                    return;
                }
                // This first lookup counts as found only when it returns a positive number; zero
                // or negative falls through to the server lookup.
                int distance = Program.ObjAccountDL.Read_dustance(Program.oGlobal.FormPincode, txtPinCode.Text.ToString());
                if (distance > 0)
                {
                    txtDistance.Text = distance.ToString();

                }
                else
                {
                    // The server object is created only when it is missing and is stored globally,
                    // so later clicks reuse it.
                    if (Program.oGlobal.MyServer == null)
                    {
                        Program.oGlobal.MyServer = new LorraTor.Server("");
                    }
                    ABM6_Account.DataLayer.ServerDL oServerDL1 = new ABM6_Account.DataLayer.ServerDL(Program.oGlobal.MyServer);
                    // The second attempt uses the same pair of pincodes through the server data
                    // layer.
                    distance = oServerDL1.Read_distance(Program.oGlobal.FormPincode, txtPinCode.Text.ToString());
                    if (distance > 0)
                    {
                        txtDistance.Text = distance.ToString();

                    }
                    else
                    {
                        MessageBox.Show("distance not found");
                        // Only the text box is forced to "0"; dctr below still receives whatever
                        // this second lookup returned.
                        txtDistance.Text = "0";
                    }


                }
                dctr = distance;
            }
            catch (Exception ex)
            {

                // Any exception resets dctr to 0 and shows no message.
                dctr = 0;
            }

        }




        /// <summary>
        /// "No" hides the TCS box and its label and resets the value to "0". "Yes" shows them
        /// again, and any other text leaves visibility as it was.
        /// </summary>
        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbtcs.Text == "No")
            {
                txttcs.Visible = false;
                label83.Visible = false;
                txttcs.Text = "0";
            }
            if (cmbtcs.Text == "Yes")
            {
                txttcs.Visible = true;

                label83.Visible = true;
            }
        }

        /// <summary>
        /// Allows digits, backspace and at most one decimal point. Once the text contains '.',
        /// another '.' is rejected, so with "12." typed a '.' is blocked but '5' gives "12.5".
        /// </summary>
        private void txttcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (txttcs.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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


            }
        }

        /// <summary>
        /// Opens the agent form modally for the group in GrpHaste. FormTypeFlag is set to "C" only
        /// after that dialog closes.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

            frmAgentNew Frm = new frmAgentNew();
            Frm.GrpNo = Program.oGlobal.GrpHaste;
            Frm.ShowDialog();
            Program.FormTypeFlag = "C";


        }

        /// <summary>
        /// Whole numbers only: digits and backspace, with no decimal point.
        /// </summary>
        private void txtRateforInvoice_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }

        }



        /// <summary>
        /// Uses the rate type to fill txtRateforInvoice1 from the rate in txtRateforInvoice, where
        /// a blank rate counts as 0.
        /// </summary>
        private void cmbItemRateType_SelectedIndexChanged(object sender, EventArgs e)
        {
            double rate = 0.0;
            if (txtRateforInvoice.Text != null)
            {
                if (txtRateforInvoice.Text.Trim() != "")
                {
                    rate = Convert.ToDouble(txtRateforInvoice.Text.Trim());
                }
            }
            // For "Per" the rate is a percentage. A rate of 15 gives "85" in the second box, while
            // a rate of 120 shows a message, resets the rate to "0" and leaves the second box
            // unchanged.
            if (cmbItemRateType.Text == "Per")
            {
                if (rate > 100)
                {
                    MessageBox.Show("You Can not entry 100 per above");
                    txtRateforInvoice.Text = "0";
                }
                else
                    txtRateforInvoice1.Text = (100 - rate).ToString();
            }
            else if (cmbItemRateType.Text == "Fixed")
            {
                // For "Fixed" the second box shows a text expression rather than a number, for
                // example rate 20 gives "ItemRate-20".
                txtRateforInvoice1.Text = "ItemRate-" + txtRateforInvoice.Text.ToString();
            }
            else if (cmbItemRateType.Text == "FixedRev")
            {
                // "FixedRev" produces exactly the same text as "Fixed".
                txtRateforInvoice1.Text = "ItemRate-" + txtRateforInvoice.Text.ToString();
            }
            else
            {
                // Any other rate type clears both boxes to "0".
                txtRateforInvoice.Text = "0";
                txtRateforInvoice1.Text = "0";
            }
        }




        /// <summary>
        /// Prepares the alsthaste list before it is shown: it places the list 620 pixels right of
        /// and 60 pixels below gbWork's corner, sizes it 300 by 350, fills it with accounts of
        /// group GrpHaste and preselects a matching entry.
        /// </summary>
        private void alsthaste_ShowList()
        {
            try
            {
                // The flag is raised before the list is filled.
                ShowDialogflag = true;

                alsthaste.X_Axis = gbWork.Location.X + (620);
                alsthaste.Y_Axis = gbWork.Location.Y + (60);
                alsthaste.W_Width = 300;
                alsthaste.H_Height = 350;
                alsthaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
                // The loop does not stop at the first match, so if several items match, the last
                // one becomes the selection.
                for (int i = 0; i < alsthaste.Items.Count; i++)
                {
                    // The item is matched against the group number itself, and SelectedItem, SelId
                    // and SelText are all set together from it.
                    if (alsthaste.Items[i].Value == Program.oGlobal.GrpHaste)
                    {
                        alsthaste.SelectedItem = alsthaste.Items[i];
                        alsthaste.SelId = Convert.ToInt32(alsthaste.Items[i].Value);
                        alsthaste.SelText = alsthaste.Items[i].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                // The log line holds the form name, the current method name taken by reflection,
                // the exception message and its source. It is shown to the user and then written
                // to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Fetches details for a 15-character GSTIN, cuts each wanted field out of the raw response
        /// text, shows them for confirmation and fills the form only if the user answers Yes.
        /// </summary>
        private void btnCustDetail_Click(object sender, EventArgs e)
        {
            try
            {

                // An empty box and a length other than 15 both give the same message and return
                // focus to the box.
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
                string GSTDetail;
                // The response is handled as one string; the fields below are found by searching
                // for quoted key names in it.
                GSTDetail = Program.ObjAccountDL.Get_GSTDtailfrom_API(txtcgstNo.Text.ToString());
                // A response containing status_cd "0" counts as invalid, and nothing on the form
                // changes.
                if (GSTDetail.Contains("\"status_cd\":\"0\""))
                {
                    MessageBox.Show("Invalid GSTIN", "Message", MessageBoxButtons.OK);
                    return;
                }
                else
                {
                    string txt2 = GSTDetail;
                    string legalname = "";
                    string tradename = "";
                    string address1 = "";
                    string address2 = "";
                    string bno = "";
                    string flno = "";
                    string bnm = "";
                    string st = "";
                    string loc = "";
                    string dst = "";
                    string stcd = "";
                    string pncd = "";
                    int index = 0;
                    int index2 = 0;

                    Newtonsoft.Json.Linq.JObject us = Newtonsoft.Json.Linq.JObject.Parse(GSTDetail);
                    string pradr = "";
                    if (txt2.Contains("\"pradr\""))
                    {
                        // The address block runs from just past "pradr": (the 7-character key plus
                        // the colon, hence +8) up to the first "ntr" key after it. The inner keys
                        // below are searched only within this slice.
                        index = txt2.IndexOf("\"pradr\"");
                        index2 = txt2.IndexOf("\"ntr\"", index);
                        pradr = txt2.Substring(index + 8, index2 - (index + 8));
                    }
                    // Every offset equals the quoted key's length plus 2, for the colon and the
                    // value's opening quote. For "lgnm":"ABC"," the start lands on A, index2 finds
                    // the quote after C, and the slice is ABC.
                    if (txt2.Contains("\"lgnm\""))
                    {
                        index = txt2.IndexOf("\"lgnm\"");
                        index2 = txt2.IndexOf("\",\"", index);
                        legalname = txt2.Substring(index + 8, index2 - (index + 8));
                    }
                    // Legal name and trade name are searched in the whole response, while the
                    // address fields below are searched only inside the pradr slice. A missing
                    // pradr block leaves all of them empty.
                    if (txt2.Contains("\"tradeNam\""))
                    {
                        index = txt2.IndexOf("\"tradeNam\"");
                        index2 = txt2.IndexOf("\",\"", index);
                        // Here "tradeNam" in quotes is 10 characters, so the value starts 12
                        // characters past the key.
                        tradename = txt2.Substring(index + 12, index2 - (index + 12));
                    }
                    if (pradr.Contains("\"bno\""))
                    {
                        index = pradr.IndexOf("\"bno\"");
                        index2 = pradr.IndexOf("\",\"", index);
                        bno = pradr.Substring(index + 7, index2 - (index + 7));
                    }
                    if (pradr.Contains("\"flno\""))
                    {
                        index = pradr.IndexOf("\"flno\"");
                        index2 = pradr.IndexOf("\",\"", index);
                        flno = pradr.Substring(index + 8, index2 - (index + 8));
                    }
                    if (pradr.Contains("\"bnm\""))
                    {
                        index = pradr.IndexOf("\"bnm\"");
                        index2 = pradr.IndexOf("\",\"", index);
                        bnm = pradr.Substring(index + 7, index2 - (index + 7));
                    }
                    // Because the quotes are part of the search text, "st" cannot match inside
                    // "stcd" or "dst".
                    if (pradr.Contains("\"st\""))
                    {
                        index = pradr.IndexOf("\"st\"");
                        index2 = pradr.IndexOf("\",\"", index);
                        st = pradr.Substring(index + 6, index2 - (index + 6));
                    }
                    if (pradr.Contains("\"loc\""))
                    {
                        index = pradr.IndexOf("\"loc\"");
                        index2 = pradr.IndexOf("\",\"", index);
                        loc = pradr.Substring(index + 7, index2 - (index + 7));
                    }
                    if (pradr.Contains("\"dst\""))
                    {
                        index = pradr.IndexOf("\"dst\"");
                        index2 = pradr.IndexOf("\",\"", index);
                        dst = pradr.Substring(index + 7, index2 - (index + 7));
                    }
                    if (pradr.Contains("\"stcd\""))
                    {
                        index = pradr.IndexOf("\"stcd\"");
                        index2 = pradr.IndexOf("\",\"", index);
                        stcd = pradr.Substring(index + 8, index2 - (index + 8));
                    }
                    if (pradr.Contains("\"pncd\""))
                    {
                        index = pradr.IndexOf("\"pncd\"");
                        index2 = pradr.IndexOf("\",\"", index);
                        pncd = pradr.Substring(index + 8, index2 - (index + 8));
                    }
                    string address;
                    // The confirmation text lists every value found, including empty ones, so the
                    // user sees exactly what would be copied.
                    address = "Do you want to update this Details ????:" + System.Environment.NewLine;
                    address = address + System.Environment.NewLine;
                    address = address + System.Environment.NewLine;
                    address = address + "Legal Name :" + legalname + System.Environment.NewLine;
                    address = address + "Trade Name :" + tradename + System.Environment.NewLine;
                    // The comma is always added, so a building number of "12" with no floor gives
                    // "12,".
                    string add1 = bno + "," + flno;
                    string add2 = bnm + "," + st;

                    address = address + "Address1:" + add1 + System.Environment.NewLine;
                    address = address + "Address2 :" + add2 + System.Environment.NewLine;
                    address = address + "City :" + loc + System.Environment.NewLine;
                    address = address + "Pincode :" + pncd + System.Environment.NewLine;
                    address = address + "State:" + stcd + System.Environment.NewLine;
                    // Only a Yes answer changes the form; No returns with nothing changed.
                    DialogResult dr = MessageBox.Show(address, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dr)
                    {
                        case DialogResult.No:
                            {
                                return;
                            }
                        case DialogResult.Yes:
                            {
                                // The account name is taken from the trade name; the legal name is
                                // only displayed.
                                txtAccountName.Text = tradename.ToString();
                                txtAddress1.Text = add1;
                                txtAddress2.Text = add2;
                                txtCity.Text = loc;
                                txtPinCode.Text = pncd;
                                // The state is taken from the GSTIN's first two characters, not
                                // from the response: "27..." gives SelId 27 and state code "27".
                                // If those characters are not digits, long.Parse throws and the
                                // outer catch logs the error.
                                alstState.SelId = long.Parse(txtcgstNo.Text.Substring(0, 2));
                                alstState.SelText = stcd;
                                txtGStateCode.Text = txtcgstNo.Text.Substring(0, 2);
                                txtState.Text = stcd;
                                txtDistrict.Text = dst;
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {

                // Unlike the other handlers, this one only logs the error and shows the user no
                // message.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Same single-decimal-point rule as the TCS box; any error is shown and logged.
        /// </summary>
        private void txtComm_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtComm.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
        /// Same single-decimal-point rule, without error handling.
        /// </summary>
        private void txtPODCharges_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtPODCharges.Text.Contains("."))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
        /// Contact mobile boxes take only digits and backspace.
        /// </summary>
        private void txtCtMob1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Same digits-and-backspace rule for the WhatsApp number.
        /// </summary>
        private void txtWhatsappNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }

        }

        /// <summary>
        /// Same single-decimal-point rule for the second discount; errors are shown and logged.
        /// </summary>
        private void txtDiscount2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtDiscount2.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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

        #region Update

        //Concatenate 5 contact Mobile nos separated with comma in the MobileNo field for SMS reason

        public void MobileConcat()
        {
            // Joins the contact numbers only when the company INI sets MobileNoConcat to "T". A
            // missing key defaults to "F", and txtMobileNo is then left untouched.
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MobileNoConcat", "F") == "T")
                {
                    string MobileNoConcatStr = "";
                    string OldMob = txtMobileNo.Text;
                    string Mob1 = txtCtMob1.Text;
                    string Mob2 = txtCtMob2.Text;
                    string Mob3 = txtCtMob3.Text;
                    string Mob9 = txtCtMob9.Text;
                    string Mob10 = txtCtMob10.Text;

                    // Boxes are joined in the order 1, 2, 3, 9, 10, and empty ones are skipped. A
                    // comma goes in only between non-empty numbers, so "98", "", "77" gives
                    // "98,77".
                    if (Mob1.Length > 0)
                    {
                        if (MobileNoConcatStr.Length > 0)
                        {
                            MobileNoConcatStr += ",";
                        }

                        MobileNoConcatStr += Mob1;
                    }

                    if (Mob2.Length > 0)
                    {
                        if (MobileNoConcatStr.Length > 0)
                        {
                            MobileNoConcatStr += ",";
                        }

                        MobileNoConcatStr += Mob2;
                    }

                    if (Mob3.Length > 0)
                    {
                        if (MobileNoConcatStr.Length > 0)
                        {
                            MobileNoConcatStr += ",";
                        }

                        MobileNoConcatStr += Mob3;
                    }

                    if (Mob9.Length > 0)
                    {
                        if (MobileNoConcatStr.Length > 0)
                        {
                            MobileNoConcatStr += ",";
                        }

                        MobileNoConcatStr += Mob9;
                    }

                    if (Mob10.Length > 0)
                    {
                        if (MobileNoConcatStr.Length > 0)
                        {
                            MobileNoConcatStr += ",";
                        }

                        MobileNoConcatStr += Mob10;
                    }

                    // The whole field is overwritten each time, so with every contact box empty
                    // the mobile number becomes empty.
                    txtMobileNo.Text = MobileNoConcatStr;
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
        /// Every contact-box edit rebuilds the joined list from all five boxes, so txtMobileNo
        /// always reflects their current contents.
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

        private void txtMobileNo_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion
    }
}

/*
 * Saves a customer account from this form. btnSave_Click checks the entries and, when DeleteFlag
 * is "T", can offer to restore an earlier matching record. It then fills ObjCustomer through
 * Set_DataObject and passes it to Program.ObjAccountDL.Save, in new or edit mode as SaveFlag says.
 * After that save, INI settings and a global flag decide whether login details and the saved
 * account rows are posted to web URLs, and a changed distance is sent through ServerDL. Images are
 * saved for the account id, and the count returned by Save picks the message shown and is written
 * to the company INI file under Temp/CustId.
 */
using ABM6_Account.DataLayer;
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerNew : Form
    {
        public frmCustomerNew()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;

        private List<ABM6_reference.referenceM> oR = new List<ABM6_reference.referenceM>();
        /// <summary>
        /// Compared with the customer's stored distance after a save; the distance upload runs only
        /// when the two differ. It starts at 0 here.
        /// </summary>
        private int dctr = 0;
        /// <summary>
        /// Chooses the save path in btnSave_Click: "New" inserts and "Edit" updates the row for
        /// ObjCustomer.Id__AM_AccId. Any other value skips both paths but still writes 0 to
        /// Temp/CustId.
        /// </summary>
        public string SaveFlag = "New";
        public string SaveDetailFag = "Save";

        /// <summary>
        /// Only "T" brings up the retrieve prompt, and only when the SaveMessgeFlag setting reads
        /// "T" or "Y".
        /// </summary>
        public string DeleteFlag = "F";
        /// <summary>
        /// A single customer object built once per form with the customer group from global
        /// settings. It is refilled before each save, and its Id__AM_AccId feeds the images, the
        /// update condition and the user details upload.
        /// </summary>
        private ABM6_Account.Customer ObjCustomer = new ABM6_Account.Customer(Program.oGlobal.GrpCustomer);
        private List<ABM6_Account.Defination.PersonDetail> ObjPersonDetailList = new List<ABM6_Account.Defination.PersonDetail>();
        private ABM6_Account.Defination.PersonDetail ObjPersonDetail = new ABM6_Account.Defination.PersonDetail();


        public string AllowDilogFlag = "F";
        public bool ShowDialogflag = false;
        /// <summary>
        /// Runs checks in order (Validate_Entry, optional retrieve prompt, contact persons, state,
        /// GST number), then saves through the path chosen by SaveFlag. The first failed check
        /// shows a message, focuses the control and returns before anything is saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // A failed validation returns before any prompt or save, so the end log line is
                // not written.
                if (!Validate_Entry())
                {
                    return;
                }


                // The default "N" means a missing key turns the retrieve prompt off; "T" is mapped
                // to "Y" so either value turns it on.
                string SaveMsgFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");

                if (SaveMsgFlag == "T")
                {
                    SaveMsgFlag = "Y";
                }

                if (SaveMsgFlag == "Y")
                {
                    if (DeleteFlag == "T")
                    {
                        DialogResult iResult = MessageBox.Show("Record Already Exits.Do You Want to Retrive This Record.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (iResult)
                        {
                            // The account name, passed through LorraTor.MyString.txtTb, goes to
                            // Save_AccountName_Retrive with SaveFlag and CustId. The success
                            // message follows without a test of Cctr. Either answer ends the click
                            // with no normal save; in edit mode Yes also resets to "New" and
                            // closes the form.
                            case DialogResult.Yes:

                                string AccName = LorraTor.MyString.txtTb(txtAccountName.Text.ToString());
                                int Cctr = Program.ObjAccountDL.Save_AccountName_Retrive(AccName, SaveFlag, CustId);
                                LogMessage = "Record Retrive Successfully ";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                                ClearControls();
                                if (SaveFlag == "Edit")
                                {
                                    SaveFlag = "New";
                                    Close();
                                }
                                return;
                            case DialogResult.No:
                                return;

                        }
                    }
                }
                // Each contact detail whose Flag__PD_Flag is "1", "2", "3", "9" or "10" needs text
                // in the matching txtCtPerson box. The first empty one found stops the save and
                // gets focus; other flag values are not checked.
                for (int pctr = 0; pctr < ObjCustomer.OAccount.CtPersonDetail.Count; pctr++)
                {
                    if (ObjCustomer.OAccount.CtPersonDetail[pctr].Flag__PD_Flag == "1")
                    {
                        if (txtCtPerson1.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtCtPerson1.Focus();
                            return;
                        }
                    }
                    if (ObjCustomer.OAccount.CtPersonDetail[pctr].Flag__PD_Flag == "2")
                    {
                        if (txtCtPerson2.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtCtPerson2.Focus();
                            return;
                        }
                    }
                    if (ObjCustomer.OAccount.CtPersonDetail[pctr].Flag__PD_Flag == "3")
                    {
                        if (txtCtPerson3.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtCtPerson3.Focus();
                            return;
                        }
                    }
                    if (ObjCustomer.OAccount.CtPersonDetail[pctr].Flag__PD_Flag == "9")
                    {
                        if (txtCtPerson9.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtCtPerson9.Focus();
                            return;
                        }
                    }
                    if (ObjCustomer.OAccount.CtPersonDetail[pctr].Flag__PD_Flag == "10")
                    {
                        if (txtCtPerson10.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtCtPerson10.Focus();
                            return;
                        }
                    }
                }
                // A state is required only when IGST is unchecked.
                if (chkIsIGST.Checked == false)
                {
                    if (alstState.SelText == "")
                    {
                        MessageBox.Show("Please select State ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstState.Focus();
                        return;
                    }
                }
                // An empty box passes, as does "URP" in any case, since ToUpper turns "urp" into
                // "URP". Any other value must be exactly 15 characters: a 10-character entry fails
                // and a 15-character one passes, with its content not checked further.
                if (txtcgstNo.Text.Length > 0 && txtcgstNo.Text.Length != 15 && txtcgstNo.Text.ToUpper() != "URP")
                {
                    MessageBox.Show("Enter Valid GSTNO");
                    txtcgstNo.Focus();
                    return;
                }

                long Ctr = 0;

                // Set_DataObject copies the controls into ObjCustomer. The contact list is then
                // copied from OAccount onto the customer itself, so the customer carries the same
                // list the loop above checked.
                Set_DataObject();
                ObjCustomer.CtPersonDetail = ObjCustomer.OAccount.CtPersonDetail;

                // For an insert the where condition is empty and the year comes from
                // Program.CurrentYear.
                if (SaveFlag == "New")
                {
                    ObjCustomer.SaveFlag = "New";
                    ObjCustomer.WhereCondition = "";
                    ObjCustomer.Year__AM_Year = Program.CurrentYear;
                    ObjCustomer.DBName = "";
                    // The same SaveMessgeFlag key is read again. Here only a raw "T" brings up the
                    // all-company question, and Yes turns it into "Y"; a stored "Y" sets
                    // SaveAllFlag without asking.
                    string SaveAllFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                    if (SaveAllFlag == "T")
                    {
                        DialogResult dr = MessageBox.Show("Do You want Save this Account in All Company ? ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dr)
                        {
                            case System.Windows.Forms.DialogResult.No:
                                break;
                            case System.Windows.Forms.DialogResult.Yes:
                                SaveAllFlag = "Y";
                                break;
                        }
                    }
                    //... Save Master

                    if (SaveAllFlag == "Y")
                    {
                        ObjCustomer.SaveAllFlag = "Y";
                    }
                    // Ctr is the save's result; it is later passed as id text to saveToServer and
                    // written to the INI file.
                    Ctr = Program.ObjAccountDL.Save(ObjCustomer);

                    // Both uploads run after the local save whatever Ctr is. User details depend
                    // on an INI key, the customer upload on a global flag.
                    if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveUserDetailsOnServer", "N") == "Y")
                    {
                        saveToServer_userdetails();
                    }


                    if (Program.oGlobal.SaveCustomerOnServer == "Y")
                    {
                        saveToServer(Ctr.ToString());
                    }

                    // The distance sent is read from txtDistance, not from the customer object;
                    // the comparison only decides whether to send it.
                    if (dctr != ObjCustomer.AccDetails.Distance__AD_Distance)
                    {

                        int distance = 0;
                        // An empty box counts as zero, and zero or a negative number is never
                        // sent. Non-numeric text also counts as zero, so nothing is sent for it.
                        if (txtDistance.Text != "")
                        {
                            int.TryParse(txtDistance.Text, out distance);
                        }

                        if (distance > 0)
                        {
                            // When no server object exists yet, one is created with an empty
                            // argument and kept on the global for later calls.
                            if (Program.oGlobal.MyServer == null)
                            {
                                Program.oGlobal.MyServer = new LorraTor.Server("");

                            }
                            ServerDL ServerDL = new ServerDL(Program.oGlobal.MyServer);
                            // Sends the global FormPincode, the customer's pincode and the
                            // distance under the company name; the returned count is not used.
                            int DCtr = ServerDL.save_distance(Program.oGlobal.FormPincode, txtPinCode.Text, distance, Program.oGlobal.CmpName);
                        }

                    }
                    // Images are saved against the customer's account id whether or not Ctr is
                    // positive.
                    Save_Images(ObjCustomer.Id__AM_AccId.ToString());

                    // A positive Ctr counts as success and clears the form for the next entry; 0
                    // or less shows a warning and keeps the entries.
                    if (Ctr > 0)
                    {
                        LogMessage = "Record Saved Successfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        ClearControls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                    txtAccountName.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    ObjCustomer.SaveFlag = "Edit";
                    // The update targets the row whose AM_AccId equals the customer's id; for
                    // example, id 42 gives "AM_AccId=42". Year__AM_Year and DBName are not set on
                    // this path.
                    ObjCustomer.WhereCondition = "AM_AccId=" + ObjCustomer.Id__AM_AccId;
                    //....Update Master Table
                    string SaveAllFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                    if (SaveAllFlag == "T")
                    {
                        DialogResult dr = MessageBox.Show("Do You want Save this Account in All Company ? ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dr)
                        {
                            case System.Windows.Forms.DialogResult.No:
                                break;
                            case System.Windows.Forms.DialogResult.Yes:
                                SaveAllFlag = "Y";
                                break;
                        }
                    }
                    //... Save Master

                    if (SaveAllFlag == "Y")
                    {
                        ObjCustomer.SaveAllFlag = "Y";
                    }
                    Ctr = Program.ObjAccountDL.Save(ObjCustomer);

                    if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveUserDetailsOnServer", "N") == "Y")
                    {
                        saveToServer_userdetails();
                    }



                    if (Program.oGlobal.SaveCustomerOnServer == "Y")
                    {
                        saveToServer(Ctr.ToString());
                    }

                    // On this path images are saved before the distance upload, the reverse of the
                    // new path.
                    Save_Images(ObjCustomer.Id__AM_AccId.ToString());
                    
                    if (dctr != ObjCustomer.AccDetails.Distance__AD_Distance)
                    {

                        int distance = 0;
                        if (txtDistance.Text != "")
                        {
                            int.TryParse(txtDistance.Text, out distance);
                        }
                        if (distance > 0)
                        {
                            if (Program.oGlobal.MyServer == null)
                            {
                                Program.oGlobal.MyServer = new LorraTor.Server("");

                            }
                            ServerDL ServerDL = new ServerDL(Program.oGlobal.MyServer);
                            int DCtr = ServerDL.save_distance(Program.oGlobal.FormPincode, txtPinCode.Text, distance, Program.oGlobal.CmpName);
                        }
                    }

                    // Success resets SaveFlag to "New" and closes the form. A result of 0 warns
                    // and leaves the form open, and a negative result shows nothing.
                    if (Ctr > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        ClearControls();
                        SaveFlag = "New";
                        this.Close();
                    }
                    else if (Ctr == 0)
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                    }

                }
                // Runs after both paths, even after Close in edit mode. The last Ctr is stored
                // under Temp/CustId: 0 when no save path ran or the save returned 0.
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Temp", "CustId", Ctr.ToString());
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any exception above is shown and written to the exception log. Steps already
                // done, such as the save itself, are not undone here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a customer-type ("C") login record from the account's id and name, the login
        /// boxes and the account's first mobile number. It serializes the record to JSON with
        /// JavaScriptSerializer and posts it to the account user PHP script, with the client id and
        /// company code in the query, then shows the reply text as is.
        /// </summary>
        public void saveToServer_userdetails()
        {
            string mobException = txtLoginId.Text.ToString();

            string mobPwd = txtLoginPassword.Text.ToString();


            SyncModels.SyncAccountMaster.userDetails userDetails = new SyncModels.SyncAccountMaster.userDetails();
            userDetails.au_accid = ObjCustomer.Id__AM_AccId;
            userDetails.au_accname = ObjCustomer.Name__AM_AccName;
            userDetails.au_loginid = txtLoginId.Text.ToString();
            userDetails.au_loginpwd = txtLoginPassword.Text.ToString();
            // The mobile number comes from ObjCustomer, so this must run after Set_DataObject has
            // filled it; the login id and password come straight from the text boxes.
            userDetails.au_mobile = ObjCustomer.AccDetails.Mobile1__AD_Mobile1.ToString();
            userDetails.au_usertype = "C";

            JavaScriptSerializer serializer = new JavaScriptSerializer();

            string details = serializer.Serialize(userDetails);

            string phpURL = Program.oGlobal.WebURL + "ABM6/PHP/v0/accountuser_insert.php?" + "clientid=" + Program.ClientId
                 + "&cmpcode=" + Program.oGlobal.CmpCode + "&" + "strtype=account";

            string Result = Program.ObjInvoiceDL.webPostMethod(details, phpURL, "GENEWAYBILL", System.String.Empty);
            MessageBox.Show(Result.ToString());
        }

        /// <summary>
        /// Reads the account rows for the given id text with ReadAccountByDate and hands the table
        /// to insertaccountDataToServer with the customers script URL. StrRefIds is Ctr's text, so
        /// a save that returned 0 sends "0". SaveFlag goes into strflag, so both calls come before
        /// btnSave_Click resets SaveFlag to "New".
        /// </summary>
        private void saveToServer(string StrRefIds)
        {
            string phpURL = Program.oGlobal.WebURL + "ABM6/PHP/v0/customers.php?" + "clientid=" + Program.ClientId
                + "&cmpcode=" + Program.oGlobal.CmpCode + "&" + "strtype=item" + "&strflag=" + SaveFlag;
            DateTime localDate = DateTime.Now;

            System.Data.DataTable dt = new System.Data.DataTable();
            dt = Program.ObjAccountDL.ReadAccountByDate(StrRefIds);
            Program.ObjAccountDL.insertaccountDataToServer(dt, phpURL);
        }



    }
}

/*
 * Handles the contact-person slots, keyword lookups, state list and GST lookup on the customer
 * entry form. Each contact button opens a person-detail dialog for one slot flag, seeded with that
 * slot's current entry from ObjCustomer.OAccount.CtPersonDetail, and on save swaps that slot's
 * entries for the dialog's result. Clearing a contact name box can drop the slot's entry after a
 * Yes/No prompt. Key presses in the bank, branch, brand and category boxes open frmList filled
 * from a numbered keyword group. The GST button fetches a reply as text, cuts fields out of it by
 * searching for JSON keys, and after confirmation writes them into the name, address and state
 * boxes; ObjCustomer must be assigned before any contact handler fires, since they all read its
 * OAccount.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using System.Data;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Item;
using Weldano;
using ClassLibrary1;
using ABM_6.MDI;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerANew : Form
    {
      #region Data Members

        #region Screen Variables

        private TextBox txtComm;
        private GroupBox gbWork;
        private TextBox txtAccountName;
        private GroupBox groupBox4;
        private Button btnCtPer3;
        private Button btnCtPer2;
        private Button btnCtPer1;
        private TextBox txtBranchName;
        private TextBox txtBankName;
        private TextBox txtCtPerson3;
        private TextBox txtState;
        private TextBox txtCity;
        private TextBox txtPinCode;
        private TextBox txtAddress2;
        private TextBox txtAddress1;
        private TextBox txtCtPerson2;
        private TextBox txtCtPerson1;
        private ObbeNix.ObbeNix alstTransport;
        /// <summary>
        /// Two-digit state code box, written either from the state list's id or from the first two
        /// characters of the GST number.
        /// </summary>
        private TextBox txtGStateCode;
        /// <summary>
        /// State picker; alstState_ShowList loads its rows and alstState_SelIndexChanged copies the
        /// chosen row into txtGStateCode and txtState.
        /// </summary>
        private TeldeRia.TeldeRia alstState;
        /// <summary>
        /// GST number box; btnCustDetail_Click accepts it only at exactly 15 characters and takes
        /// its first two characters as the state id.
        /// </summary>
        private TextBox txtcgstNo;
        private TextBox txtBrandName;
        /// <summary>
        /// Receives the legal name from the GST lookup, while txtAccountName receives the trade
        /// name.
        /// </summary>
        private TextBox txtCtPerson4;
        private TextBox txtCategory;

        #endregion 

        #region Class Variables

        //Common
        string LogMessage = string.Empty;
        public string SaveFlag;

        /// <summary>
        /// Customer being edited; its OAccount.CtPersonDetail list holds contact details told apart
        /// by Flag__PD_Flag values "1", "2", "3", "9" and "10", one per button.
        /// </summary>
        Customer ObjCustomer;
        PersonDetail ObjPersonDetail;
        
   #endregion

        #endregion

        #region Events

        private void txtArea_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// City, pin code and state all rerun printingAddress on every change, so its result
        /// follows whichever of the three boxes was edited last.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();

            }

            catch (Exception ex)
            {
                // Same pattern in most handlers here: the message joins form name, the running
                // method's name, the exception text and its source, is shown to the user and then
                // written to the exception log, and the handler returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the lookup's screen position and size, then replaces its items with the accounts of
        /// the transport group.
        /// </summary>
        private void alstTransport_ShowList()
        {
            try
            {
                alstTransport.X_Axis = 630;
                alstTransport.Y_Axis = 100;
                alstTransport.W_Width = 300;
                alstTransport.H_Height = 350;
                // Items is reloaded on each show, so accounts added to the group since the last
                // opening appear; the group number is passed as text.
                alstTransport.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpTransport.ToString());
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtBankAccNum_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Any key pressed in the box opens the bank-name list from keyword group 22; the chosen
        /// item's text is written back and focus moves on.
        /// </summary>
        private void txtBankName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                MDI.frmList f = new MDI.frmList();
                f.strKeyCode = "BankName";
                f.intKeyNo = 22;
                // Only A to Z (key values 65 to 90) also pass the key's name as InputText; other
                // keys open the list with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f.InputText = e.KeyCode.ToString();
                }

                List<Keyword> myKeyWord = new List<Keyword>();
                // FillList replaces the empty list made on the line above; each Keyword then
                // becomes an AmisysItem of its value and group number.
                myKeyWord = Program.ObjKeywordDL.FillList(22);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < myKeyWord.Count; i++)
                {
                    myitems.Add(new AmisysItem(myKeyWord[i].KeyValue__Z_KeyValue, myKeyWord[i].GrpNo__Z_GrpNo));
                }

                f.Myitems = myitems;
                // Position is relative to gbWork; with gbWork at (10, 100) the list opens at (630,
                // 40) and is 300 by 350.
                f.X_Axis = gbWork.Location.X + 620; f.Y_Axis = gbWork.Location.Y - 60; f.W_Width = 300; f.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen.
                f.ShowDialog(); SelItem = f.SelItem;
                txtBankName.Text = SelItem.Text;

                // Sending Tab moves focus to the next control once the text is filled in.
                SendKeys.Send("{TAB}");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same flow as txtBankName_KeyDown but reads keyword group 13 and opens 25 pixels lower (Y
        /// offset -35 instead of -60).
        /// </summary>
        private void txtBranchName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                MDI.frmList f = new MDI.frmList();
                f.strKeyCode = "Branch";
                f.intKeyNo = 13;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f.InputText = e.KeyCode.ToString();
                }

                List<Keyword> myKeyWord = new List<Keyword>();
                myKeyWord = Program.ObjKeywordDL.FillList(13);

                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < myKeyWord.Count; i++)
                {
                    myitems.Add(new AmisysItem(myKeyWord[i].KeyValue__Z_KeyValue, myKeyWord[i].GrpNo__Z_GrpNo));
                }

                f.Myitems = myitems;
                f.X_Axis = gbWork.Location.X + 620; f.Y_Axis = gbWork.Location.Y - 35; f.W_Width = 300; f.H_Height = 350;
                f.ShowDialog(); SelItem = f.SelItem;
                txtBranchName.Text = SelItem.Text;

                SendKeys.Send("{TAB}");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
      
        /// <summary>
        /// Edits contact slot "1": the dialog gets the slot's current detail, and after a save
        /// every entry flagged "1" is removed before the dialog's detail is added, so the slot ends
        /// with one entry or, when cleared, none.
        /// </summary>
        private void btnCtPer1_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objFrm = new frmPersonDetail();
                objFrm.CtFlag = "1";

                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {

                        // If several entries carry flag "1", the last one found is the one handed
                        // to the dialog.
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                        {
                            objFrm.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }

                    }

                }

                objFrm.ShowDialog();

                // Any SaveFlag other than "Save", such as closing the dialog, leaves the list as
                // it was.
                if (objFrm.SaveFlag == "Save")
                {

                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                        {

                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                                // RemoveAt shifts the next entry into index i, so stepping i back
                                // makes the loop check that index again; without it two adjacent
                                // "1" entries would leave the second in place.
                                i--;
                            }

                        }

                    }

                    // ClearAllFlag "T" leaves the slot empty: the old entries are already gone and
                    // nothing is added back.
                    if (objFrm.ClearAllFlag != "T")
                    {

                        ObjCustomer.OAccount.CtPersonDetail.Add(objFrm.ObjPersonDetail);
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
        /// A non-empty name enables the slot's detail button; an empty one disables it and offers
        /// to drop the slot's stored detail.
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
                    // Only the first entry flagged "1" is considered: both answers return from the
                    // handler, and with no such entry nothing is asked.
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                        {
                            if (txtCtPerson1.Text == "")
                            {
                                var result = MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (result)
                                {
                                    case DialogResult.Yes:
                                        // Yes removes the stored detail at once, before any save
                                        // of the customer.
                                        ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                                        return;
                                    case DialogResult.No:
                                        // No leaves the detail in the list and returns focus to
                                        // the now empty box.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Same edit flow as btnCtPer1_Click for contact slot "2".
        /// </summary>
        private void btnCtPer2_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objFrm = new frmPersonDetail();
                objFrm.CtFlag = "2";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {

                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                        {
                            objFrm.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }

                    }

                }

                objFrm.ShowDialog();

                if (objFrm.SaveFlag == "Save")
                {

                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                        {

                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                                i--;
                            }

                        }

                    }

                    if (objFrm.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objFrm.ObjPersonDetail);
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
        /// Same edit flow as btnCtPer1_Click for contact slot "3".
        /// </summary>
        private void btnCtPer3_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objFrm = new frmPersonDetail();
                objFrm.CtFlag = "3";

                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {

                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                        {
                            objFrm.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }

                    }

                }

                objFrm.ShowDialog();

                if (objFrm.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                        {

                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                                i--;
                            }

                        }

                    }

                    if (objFrm.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objFrm.ObjPersonDetail);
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
        /// Same rule as txtCtPerson1_TextChanged for slot "2" and btnCtPer2.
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
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                        {
                            if (txtCtPerson2.Text == "")
                            {
                                var result = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (result)
                                {
                                    case DialogResult.Yes:
                                        ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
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
        /// Same rule as txtCtPerson1_TextChanged for slot "3" and btnCtPer3.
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
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                        {
                            if (txtCtPerson3.Text == "")
                            {
                                var result = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (result)
                                {
                                    case DialogResult.Yes:
                                        ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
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

        /// <summary>
        /// Limits the commission box to digits (48 to 57), backspace (8) and at most one '.' (46);
        /// setting Handled to true drops the key.
        /// </summary>
        private void txtComm_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Once the text holds a '.', a second '.' is refused; for example "12." accepts '5'
            // but not '.', while "12" still accepts '.'.
            if (txtComm.Text.Any(x => x == '.'))
            {
                // only allow one decimal point
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        #endregion
        /// <summary>
        /// A fresh form replaces the closed one in Program.frmZCustomerNew, so later code reaching
        /// that field gets a new instance rather than the closed form.
        /// </summary>
        private void frmCustomerANew_FormClosed(object sender, FormClosedEventArgs e)
        {

            Program.frmZCustomerNew = new frmCustomerANew();
        }

        /// <summary>
        /// Writes the list id as two digits and the name as the state text; id 7 becomes "07", and
        /// a text like "27-Name" loses its first three characters and becomes "Name".
        /// </summary>
        private void alstState_SelIndexChanged()
        {
                 txtGStateCode.Text = alstState.SelId.ToString("00");
            if (alstState.SelText.Contains("-"))
            {
                // Substring(3) assumes a two-character code plus the dash in front; a text
                // containing '-' that is shorter than three characters would throw, and this
                // handler has no catch.
                txtState.Text = alstState.SelText.ToString().Substring(3);
            }
            else
            {
                txtState.Text = alstState.SelText.ToString();
            }
        }

        /// <summary>
        /// Places the state list next to its control inside gbWork, loads all states through
        /// ReadAll_State and binds them with S_Id as the value.
        /// </summary>
        private void alstState_ShowList()
        {
            alstState.X_Axis = gbWork.Left + alstState.Location.X;
            alstState.Y_Axis = alstState.Location.Y;
            alstState.W_Width = 140;
            alstState.H_Height = 200;
            DataTable dt = new DataTable();
            Program.ObjAccountDL.ReadAll_State(ref dt);
            // The company INI key StateWithCode under Common, read with default "F", chooses the
            // display column: "T" shows StateNameCode, anything else shows S_Name.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "StateWithCode", "F") == "T")
            {
                alstState.DisplayMember = "StateNameCode";
            }
            else
            {
                alstState.DisplayMember = "S_Name";
            }
                alstState.ValueMember = "S_Id";
            alstState.dt = dt;
        }     
        
        /// <summary>
        /// Same lookup flow as the bank box, using keyword group 950, a list positioned from
        /// groupBox4 plus the box's own position, and a width of 330.
        /// </summary>
        private void txtBrandName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                MDI.frmList f = new MDI.frmList();
                f.strKeyCode = "Brand";
                f.intKeyNo = 950;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f.InputText = e.KeyCode.ToString();
                }

                List<Keyword> myKeyWord = new List<Keyword>();
                // Reading the group from f.intKeyNo means the number is set in one place for both
                // the form and the query.
                myKeyWord = Program.ObjKeywordDL.FillList(f.intKeyNo);

                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < myKeyWord.Count; i++)
                {
                    myitems.Add(new AmisysItem(myKeyWord[i].KeyValue__Z_KeyValue, myKeyWord[i].GrpNo__Z_GrpNo));
                }

                f.Myitems = myitems;
                f.X_Axis = groupBox4.Location.X + txtBrandName.Location.X + 100; f.Y_Axis = groupBox4.Location.Y + txtBrandName.Location.Y; f.W_Width = 330; f.H_Height = 350;
                f.ShowDialog(); SelItem = f.SelItem;
                txtBrandName.Text = SelItem.Text;

                SendKeys.Send("{TAB}");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same lookup flow as the bank box, using keyword group 997 and opening at gbWork plus
        /// (635, -55).
        /// </summary>
        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                MDI.frmList f = new MDI.frmList();
                f.strKeyCode = "Category";
                f.intKeyNo = 997;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f.InputText = e.KeyCode.ToString();
                }

                List<Keyword> myKeyWord = new List<Keyword>();
                myKeyWord = Program.ObjKeywordDL.FillList(f.intKeyNo);

                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < myKeyWord.Count; i++)
                {
                    myitems.Add(new AmisysItem(myKeyWord[i].KeyValue__Z_KeyValue, myKeyWord[i].GrpNo__Z_GrpNo));
                }

                f.Myitems = myitems;
                f.X_Axis = gbWork.Location.X + 635; f.Y_Axis = gbWork.Location.Y - 55; f.W_Width = 300; f.H_Height = 350;
                f.ShowDialog(); SelItem = f.SelItem;
                txtCategory.Text = SelItem.Text;

                SendKeys.Send("{TAB}");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Checks the GST number, fetches its details, pulls the name and address fields out of the
        /// reply text, shows them for confirmation and, on Yes, copies them into the form.
        /// </summary>
        private void btnCustDetail_Click(object sender, EventArgs e)
        {
            try
            {
                
                // An empty box and a wrong length give the same message and return focus to the
                // box; only a 15-character number reaches the lookup.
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
                // The reply comes back as one string, and all the extraction below works on that
                // text.
                string mydata = Program.ObjAccountDL.Get_GSTDtailfrom_API(txtcgstNo.Text.ToString());
                // A reply containing "status_cd":"0" is taken as a rejected number, and nothing on
                // the form is changed.
                if (mydata.Contains("\"status_cd\":\"0\""))
                {
                    MessageBox.Show("Invalid GSTIN", "Message", MessageBoxButtons.OK);
                    return;
                }
                string mygst = mydata;
                string mylegalnam = "";
                string mytradename = "";
                string myBuildNumber = "";
                string myFlno = "";
                string myBnm = "";
                string myState = "";
                string mystatecode = "";
                string myDistrict = "";
                string mypin = "";
                string mycity = "";
                int index = 0;
                int targetIndex = 0;


                // Parsing makes any reply that is not valid JSON throw here, so the catch reports
                // it before any string cutting starts.
                Newtonsoft.Json.Linq.JObject objs = Newtonsoft.Json.Linq.JObject.Parse(mydata);

                string myadd = "";
                if (mygst.Contains("\"pradr\""))
                {
                    index = mygst.IndexOf("\"pradr\"");

                    // The address block runs from the "pradr" key up to the next "ntr" key after it.
                    // All address keys below are searched only inside this slice, so a key with
                    // the same name elsewhere in the reply is not picked up.
                    targetIndex = mygst.IndexOf("\"ntr\"", index);
                    // The offset 8 is the length of "pradr" with its quotes plus the colon, so
                    // myadd starts at the address value's opening brace.
                    myadd = mygst.Substring(index + 8, ((targetIndex - index) - 8));

                }
                if (mygst.Contains("\"lgnm\""))
                {
                    index = mygst.IndexOf("\"lgnm\"");
                    targetIndex = mygst.IndexOf("\",\"", index);
                    // The offset is the key with both quotes plus :" and the end is the next "," ;
                    // for "lgnm":"ABC Ltd","x" the value taken is ABC Ltd.
                    mylegalnam = mygst.Substring(index + 8, ((targetIndex - index) - 8));

                }

                if (mygst.Contains("\"tradeNam\""))
                {
                    index = mygst.IndexOf("\"tradeNam\"");
                    {
                        targetIndex = mygst.IndexOf("\",\"", index);
                        // Offset 12 covers "tradeNam" with its quotes plus :" before the value.
                        mytradename = mygst.Substring(index + 12, ((targetIndex - index) - 12));
                    }

                }
                // The address keys from here on are searched in myadd, not in the whole reply.
                if (myadd.Contains("\"bno\""))
                {
                    index = myadd.IndexOf("\"bno\"");
                    targetIndex = myadd.IndexOf("\",\"", index);

                    // Each offset is the key's length plus 4 for two quotes, the colon and the
                    // value's opening quote: 7 for bno, bnm, loc and dst, 8 for flno, stcd and
                    // pncd, 6 for st.
                    myBuildNumber = myadd.Substring(index + 7, ((targetIndex - index) - 7));

                }
                if (myadd.Contains("\"flno\""))
                {
                    index = myadd.IndexOf("\"flno\"");
                    targetIndex = myadd.IndexOf("\",\"", index);
                    myFlno = myadd.Substring(index + 8, ((targetIndex - index) - 8));

                }
                if (myadd.Contains("\"bnm\""))
                {
                    index = myadd.IndexOf("\"bnm\"");
                    targetIndex = myadd.IndexOf("\",\"", index);

                    myBnm = myadd.Substring(index + 7, ((targetIndex - index) - 7));

                }
                if (myadd.Contains("\"st\""))
                {
                    index = myadd.IndexOf("\"st\"");
                    targetIndex = myadd.IndexOf("\",\"", index);

                    myState = myadd.Substring(index + 6, ((targetIndex - index) - 6));

                }
                if (myadd.Contains("\"loc\""))
                {
                    index = myadd.IndexOf("\"loc\"");
                    targetIndex = myadd.IndexOf("\",\"", index);

                    // The "loc" value is the one shown as City and later written to txtCity.
                    myDistrict = myadd.Substring(index + 7, ((targetIndex - index) - 7));

                }
                if (myadd.Contains("\"dst\""))
                {
                    index = myadd.IndexOf("\"dst\"");
                    targetIndex = myadd.IndexOf("\",\"", index);

                    mycity = myadd.Substring(index + 7, ((targetIndex - index) - 7));

                }
                if (myadd.Contains("\"stcd\""))
                {
                    index = myadd.IndexOf("\"stcd\"");
                    targetIndex = myadd.IndexOf("\",\"", index);

                    // The "stcd" value is what the confirmation shows as State and what ends up in
                    // both alstState.SelText and txtState.
                    mystatecode = myadd.Substring(index + 8, ((targetIndex - index) - 8));

                }
                if (myadd.Contains("\"pncd\""))
                {
                    index = myadd.IndexOf("\"pncd\"");
                    targetIndex = myadd.IndexOf("\",\"", index);

                    mypin = myadd.Substring(index + 8, ((targetIndex - index) - 8));

                }
                string msg11 = "";
                // The confirmation lists legal and trade name, the two address lines, city, pin
                // code and state code so the user sees every value before anything is written.
                msg11 = msg11 + "Do you want to update this Details ????:" + Environment.NewLine;
                msg11 = msg11 + Environment.NewLine;
                msg11 += Environment.NewLine;
                msg11 += "Legal Name :" + mylegalnam + Environment.NewLine;
                msg11 += "Trade Name :" + mytradename + Environment.NewLine;
                // Parts are joined with a comma even when empty; bno "12" with an empty flno gives
                // "12,".
                string myadd1 = myBuildNumber + "," + myFlno;
                string myadd2 = myBnm + "," + myState;
                msg11 += "Address1:" + myadd1 + Environment.NewLine;
                msg11 += "Address2 :" + myadd2 + Environment.NewLine;
                msg11 += "City :" + myDistrict + Environment.NewLine;
                msg11 += "Pincode :" + mypin + Environment.NewLine;
                msg11 += "State:" + mystatecode + Environment.NewLine;


                // No returns and leaves the form untouched; Yes writes the values.
                DialogResult dresult1 = MessageBox.Show(msg11, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dresult1)
                {
                    case DialogResult.No:

                        return;
                    case DialogResult.Yes:

                        // The first two characters of the 15-character number are parsed as the
                        // state id, so they must be digits or long.Parse throws and the catch
                        // below reports it before any field is written. For example, a number
                        // starting "27" selects id 27, and the same "27" goes into the state code box.
                        alstState.SelId = long.Parse(txtcgstNo.Text.Substring(0, 2));
                        // Trade name goes to the account name, legal name to the fourth contact
                        // box, and the address, city and pin code to their boxes.
                        txtAccountName.Text=mytradename.ToString();
                        txtCtPerson4.Text=mylegalnam.ToString();
                        txtAddress1.Text = myadd1;
                        txtAddress2.Text = myadd2;
                        txtCity.Text = myDistrict;
                        txtPinCode.Text = mypin;
                        alstState.SelText = mystatecode;
                        // The state code box takes the number's first two characters, not the
                        // "stcd" value.
                        txtGStateCode.Text = txtcgstNo.Text.Substring(0, 2);
                        txtState.Text = mystatecode;
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Create Person
        /// <summary>
        /// Same edit flow as btnCtPer1_Click for contact slot "9", except the removal loop walks
        /// from the end of the list toward the start.
        /// </summary>
        private void btnCtPer9_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objFrm = new frmPersonDetail();
                objFrm.CtFlag = "9";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {

                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                        {
                            objFrm.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }

                    }

                }

                objFrm.ShowDialog();

                if (objFrm.SaveFlag == "Save")
                {

                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        // Starting at the last index means a RemoveAt only shifts entries that the
                        // loop has already passed.
                        for (int i = ObjCustomer.OAccount.CtPersonDetail.Count - 1; i >= 0; i--)
                        {

                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                                i--;
                            }

                        }

                    }

                    if (objFrm.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objFrm.ObjPersonDetail);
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
        /// Same edit flow as btnCtPer9_Click for contact slot "10", with the removal loop also
        /// walking from the end.
        /// </summary>
        private void btnCtPer10_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objFrm = new frmPersonDetail();
                objFrm.CtFlag = "10";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {

                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                        {
                            objFrm.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }

                    }

                }

                objFrm.ShowDialog();

                if (objFrm.SaveFlag == "Save")
                {

                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = ObjCustomer.OAccount.CtPersonDetail.Count - 1; i >= 0; i--)
                        {

                            // Flags are compared as whole strings, so "10" is never matched as
                            // slot "1" and the two slots stay apart.
                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                                i--;
                            }

                        }

                    }

                    if (objFrm.ClearAllFlag != "T")
                    {

                        ObjCustomer.OAccount.CtPersonDetail.Add(objFrm.ObjPersonDetail);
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
        #endregion
    }
}

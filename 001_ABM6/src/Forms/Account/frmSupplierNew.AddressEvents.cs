/*
 * Handles the supplier account form's input events. It fixes the keyboard tab chain and opens
 * modal picker lists that fill City, State, Area, Transport and the second address line from
 * keyword lists. It also fills the supplier-agent and parent-party pick lists from account groups.
 * Key-press filters keep the numeric boxes to digits, backspace and a single decimal point, and
 * keep the name and code boxes to one typed apostrophe. The opening-balance checkbox and the
 * opening dialog share ObjSuplier.Openingreferences: the dialog fills it and the checkbox clears
 * it. Text changes in the address lines, city, state and pin code call printingAddress, and most
 * handlers report any exception to the user and the exception log.
 */
using System;
using ABM_6.Properties;
using Weldano;
using System.Windows.Forms;
using ClassLibrary1;
using System.Collections.Generic;
using System.Linq;
using ABM6_Account;
using LorraTor;
using ABM6_Reference;

namespace ABM_6.Forms.Account
{
    public partial class frmSupplierNew : Form
    {
        //Set TabIndex
        public void Set_tabIndex()
        {
            // Turning TabStop off takes these controls out of the Tab cycle, so the Tab key skips
            // them. They can still be reached by mouse or by code that focuses them.
            txtAccountCode.TabStop = false;
            txtDisplayName.TabStop = false;
            cmbSign.TabStop = false;
            cmbUnderGrp.TabStop = false;
            txtopeningBal.TabStop = false;
            txtRemarks.TabStop = false;
            txtCtPerson2.TabStop = false;
            txtCtMob2.TabStop = false;
            txtCtPerson3.TabStop = false;
            txtCtMob3.TabStop = false;
            btnCtPer1.TabStop = false;
            btnCtPer2.TabStop = false;
            btnCtPer3.TabStop = false;
            txtCtPerson9.TabStop = false;
            txtCtMob9.TabStop = false;
            txtCtPerson10.TabStop = false;
            txtCtMob10.TabStop = false;
            txtTinPassword.TabStop = false;
            txtDistrict.TabStop = false;
            btnCtPer9.TabStop = false;
            btnCtPer10.TabStop = false;
            txtAddress1.TabStop = false;
            txtAddress2.TabStop = false;
            txtAddress3.TabStop = false;
            txtArea.TabStop = false;
            txtprintingadd.TabStop = false;
            txtPinCode.TabStop = false;
            chk1.TabStop = false;
            chK2.TabStop = false;
            chk3.TabStop = false;
            txtMobileNo.TabStop = false;
            txtOfficeNo.TabStop = false;
            txtResidenceNo.TabStop = false;
            txtFax.TabStop = false;
            txtEmail.TabStop = false;
            txtTdsPer.TabStop = false;
            cmbTDSType.TabStop = false;
            chkUpdateAgent.TabStop = false;
            chkOppBalance.TabStop = false;
            btnOpening.TabStop = false;
            txtDebit.TabStop = false;
            txtCredit.TabStop = false;
            txtDifference.TabStop = false;
            txtBankAccNum.TabStop = false;
            txtFax.TabStop = false;
            txtBankName.TabStop = false;
            txtBranchName.TabStop = false;
            txtIFCSCode.TabStop = false;
            txtIncomeTax.TabStop = false;
            cmboIsparty.TabStop = false;
            alstParty.TabStop = false;
            // Only these twelve controls get an explicit order, 0 to 11. Tab walks account name,
            // first contact person and mobile, city, state, discount, payment terms, transport,
            // CST, TIN, the supplier agent list and the vouchers combo. From the last one,
            // cmbAllvouchers_Leave hands focus to btnSave.
            txtAccountName.TabIndex = 0;
            txtCtPerson1.TabIndex = 1;
            txtCtMob1.TabIndex = 2;
            txtCity.TabIndex = 3;
            txtState.TabIndex = 4;
            txtDiscount.TabIndex = 5;
            txtPymtTerms.TabIndex = 6;
            txtTransport.TabIndex = 7;
            txtCSTNo.TabIndex = 8;
            txtTINNo.TabIndex = 9;
            alstSupplierAgent.TabIndex = 10;
            cmbAllvouchers.TabIndex = 11;



        }

      

        //Show Popup for Supplier agent Code

        private void alstSupplierAgent_ShowList()
        {
            try
            {                             
                // ShowDialogflag is a form-level flag that every picker handler in this file sets
                // to true before it builds its list.
                ShowDialogflag = true;
                // The popup is placed relative to gbWork's location rather than at fixed
                // coordinates, so it follows the work group box. The party list uses the same X
                // but sits 55 pixels lower (+50 against -5).
                alstSupplierAgent.X_Axis = gbWork.Location.X + 635;
                alstSupplierAgent.Y_Axis = gbWork.Location.Y - 5;
                alstSupplierAgent.W_Width = 300;
                alstSupplierAgent.H_Height = 350;

                // Two account group numbers are joined with a comma, so one query returns accounts
                // from both groups. For example, groups 7 and 9 give the string "7,9".
                string strAgentGroup = Program.oGlobal.GrpSupplierAgent + "," + Program.oGlobal.GrpAgent;
                
                // The returned list replaces the pick list's items, and the selection loop below
                // runs on this fresh list.
                alstSupplierAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(strAgentGroup);

                // Every item is compared with the stored default supplier agent, and the loop does
                // not stop at a match. If several items carried that value, the last one would end
                // up selected. With no match, SelectedItem, SelId and SelText keep whatever they
                // held before.
                for (int i = 0; i < alstSupplierAgent.Items.Count; i++)
                {
                    if (alstSupplierAgent.Items[i].Value == Program.oGlobal.SupAgentAcc)
                    {
                        alstSupplierAgent.SelectedItem = alstSupplierAgent.Items[i];                       
                        // SelId is numeric, so Convert.ToInt32 turns the item value into the id. A
                        // value that cannot be converted throws and is handled by the catch below.
                        alstSupplierAgent.SelId = Convert.ToInt32(alstSupplierAgent.Items[i].Value);
                        alstSupplierAgent.SelText = alstSupplierAgent.Items[i].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message joins the form's Name, the current method name taken by reflection,
                // the exception text and its source, as "Err ~ <form name> ~
                // alstSupplierAgent_ShowList()  :   <message> Source : <source>". It is shown in a
                // message box and then written to the exception log, and the handler returns
                // without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmboIsparty_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Only the exact text "Y" disables the party list. "N", an empty text or any other
                // value leaves it enabled.
                if (cmboIsparty.Text == "Y")
                    alstParty.Enabled = false;
                else
                    alstParty.Enabled = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Show Popup for  Parent Code
        private void alstParty_ShowList()
        {
            try
            {
                ShowDialogflag = true;
                alstParty.X_Axis = gbWork.Location.X + 635;
                // Same width and height as the agent list, 55 pixels further down.
                alstParty.Y_Axis = gbWork.Location.Y + 50;
                alstParty.W_Width = 300;
                alstParty.H_Height = 350;

                List<ABM6_Account.Account> lstMainAccount = new List<ABM6_Account.Account>();
                // The main party accounts are read for the supplier group, whose number is passed
                // as a string.
                lstMainAccount = Program.ObjAccountDL.ReadMainPartyAccount(Program.oGlobal.GrpSupplier.ToString());
                // Items are cleared before refilling so that opening the list again does not
                // duplicate entries. Each account then becomes one item built from its name and
                // its id.
                alstParty.Items.Clear();
                for (int i = 0; i < lstMainAccount.Count; i++)
                {
                    alstParty.Items.Add(new AmisysItem(lstMainAccount[i].Name__AM_AccName, lstMainAccount[i].Id__AM_AccId));
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        //Show Popup for Area

        private void btnArea_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Builds a modal keyword picker for keyword list 3, tagged "Area". The same number
                // goes to intKeyNo and to FillList, and each keyword row contributes its value
                // text and group number.
                ABM_6.MDI.frmList objList = new ABM_6.MDI.frmList();

                objList.strKeyCode = "Area";
                objList.intKeyNo = 3;

                List<ABM6_Item.Keyword> lstArea = new List<ABM6_Item.Keyword>();
                lstArea = Program.ObjKeywordDL.FillList(3);

                List<AmisysItem> Lst1 = new List<AmisysItem>();

                for (int i = 0; i < lstArea.Count; i++)
                {
                    Lst1.Add(new AmisysItem(lstArea[i].KeyValue__Z_KeyValue, lstArea[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = Lst1;
                // Unlike txtArea_KeyDown, this picker opens at the fixed position 200, 0 rather
                // than relative to gbWork.
                objList.X_Axis = 200;
                objList.Y_Axis = 0;
                objList.W_Width = 330;
                objList.H_Height = 350;

                // ShowDialog blocks until the picker closes, and only then is SelItem read. The
                // chosen text goes into txtArea, whose TextChanged handler is empty, so the
                // printing address is not refreshed by this choice.
                objList.ShowDialog();

                AmisysItem SelItem = (AmisysItem)objList.SelItem;
                txtArea.Text = SelItem.Text;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPinCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allowed keys are digits, backspace (char 8) and, only while the box holds no
                // '.', the '.' key (char 46). Anything else is swallowed by setting Handled. With
                // "56.1" typed, a second '.' is rejected, while "561" still accepts one.
                if (txtPinCode.Text.Contains("."))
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
                    // Before a point exists, 46 joins the allowed set, so the first '.' goes
                    // through and any later one is caught by the branch above.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupplierAgent_Load(object sender, EventArgs e)
        {

        }

        private void alstParty_Load(object sender, EventArgs e)
        {

        }

        private void txtRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                // When txtRemarks loses focus, focus moves to the first contact person box, which
                // holds TabIndex 1, so entry continues in the contact section. txtRemarks has no
                // tab stop, so it is left this way after being reached by mouse or code.
                txtCtPerson1.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbAllvouchers_Leave(object sender, EventArgs e)
        {
            try
            {
                // The vouchers combo is last in the tab order, so leaving it puts focus on the
                // save button.
                btnSave.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPymtTerms_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same rule as the pin code box, read from txtPymtTerms' own text. Digits and
                // backspace always pass, and a '.' is accepted only while none is present: "30"
                // accepts '.', "30.5" does not.
                if (txtPymtTerms.Text.Contains("."))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        private void btnOpening_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog is configured through its public fields before ShowDialog: strFlag
                // "P", the current references, the save mode and CustSuppFlag "PO".
                frmOpening objOp = new frmOpening();
                objOp.strFlag = "P";

                // References are handed over only when the list exists and has at least one entry.
                // A null list and an empty list both pass null.
                if (ObjSuplier.Openingreferences != null)
                {
                    if (ObjSuplier.Openingreferences.Count > 0)
                    {
                        objOp.objOpeningRef = ObjSuplier.Openingreferences;
                    }
                    else
                        objOp.objOpeningRef = null;
                }
                else
                    objOp.objOpeningRef = null;

                // Only "New" and "Edit" are copied across. Any other SaveFlag value leaves the
                // dialog's own default in place.
                if (SaveFlag == "New")
                {
                    objOp.SaveFlag = "New";
                }
                else if (SaveFlag == "Edit")
                {
                    objOp.SaveFlag = "Edit";
                }
                objOp.CustSuppFlag = "PO";
                objOp.ShowDialog();

                // After the dialog closes, a non-null reference object with a non-empty ToString
                // replaces the supplier's references whatever CancelFlag says. Only the balance
                // text below depends on CancelFlag.
                if (objOp.objOpeningRef != null)
                {
                    if (objOp.objOpeningRef.ToString() != "")
                    {
                        ObjSuplier.Openingreferences = objOp.objOpeningRef;
                        // When CancelFlag is "N", the dialog's total opening amount is written
                        // into txtopeningBal with its default ToString formatting.
                        if (objOp.CancelFlag == "N")
                        {
                            txtopeningBal.Text = objOp.dblTotalOpening.ToString();
                        }

                    }
                }
                objOp.CancelFlag = "N";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAddress2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The flag is set before the INI check, so it becomes true on every key down in
                // this box even when no picker opens.
                ShowDialogflag = true;
                // The setting comes from the company INI file, section "SupplierList", key
                // "Add2Flag", with "F" when it is missing. Only "T" turns this box into an area
                // picker; otherwise the key reaches the text box as normal typing.
                string str_add2Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SupplierList", "Add2Flag", "F");

                if (str_add2Flag == "T")
                {
                    ABM_6.MDI.frmList objList = new ABM_6.MDI.frmList();

                    objList.strKeyCode = "Area";
                    objList.intKeyNo = 3;

                    // Only letter keys A to Z seed the picker's InputText. KeyCode.ToString gives
                    // the key name, so pressing k with or without Shift passes "K". Digits, arrows
                    // and other keys open the picker with no seed text.
                    if ((e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z))
                    {
                        objList.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> lstArea = new List<ABM6_Item.Keyword>();
                    lstArea = Program.ObjKeywordDL.FillList(3);

                    List<AmisysItem> Lst1 = new List<AmisysItem>();

                    for (int i = 0; i < lstArea.Count; i++)
                    {
                        Lst1.Add(new AmisysItem(lstArea[i].KeyValue__Z_KeyValue, lstArea[i].GrpNo__Z_GrpNo));
                    }

                    objList.Myitems = Lst1;

                    objList.X_Axis = 200;
                    objList.Y_Axis = 0;
                    objList.W_Width = 330;
                    objList.H_Height = 350;

                    objList.ShowDialog();

                    AmisysItem SelItem = (AmisysItem)objList.SelItem;
                    // Setting the text raises txtAddress2_TextChanged, so the printing address is
                    // rebuilt with the chosen area.
                    txtAddress2.Text = SelItem.Text;
                    // SendKeys queues a Tab, so focus moves to the next tab stop as if the user
                    // had pressed Tab after choosing.
                    SendKeys.Send("{TAB}");
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;

                // Any key pressed in txtArea opens the area picker (keyword list 3), seeded the
                // same way as in txtAddress2_KeyDown.
                ABM_6.MDI.frmList objList = new ABM_6.MDI.frmList();

                objList.strKeyCode = "Area";
                objList.intKeyNo = 3;

                if ((e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z))
                {
                    objList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstArea = new List<ABM6_Item.Keyword>();
                lstArea = Program.ObjKeywordDL.FillList(3);

                List<AmisysItem> Lst1 = new List<AmisysItem>();

                for (int i = 0; i < lstArea.Count; i++)
                {
                    Lst1.Add(new AmisysItem(lstArea[i].KeyValue__Z_KeyValue, lstArea[i].GrpNo__Z_GrpNo));
                }

                objList.Myitems = Lst1;

                // Placed 180 pixels right of and 55 pixels above gbWork's origin, 330 wide and 350
                // high.
                objList.X_Axis = gbWork.Location.X + 180;
                objList.Y_Axis = gbWork.Location.Y - 55;
                objList.W_Width = 330;
                objList.H_Height = 350;

                objList.ShowDialog();

                AmisysItem SelItem = (AmisysItem)objList.SelItem;
                // txtArea_TextChanged does nothing, so this choice leaves the printing address as
                // it was. The queued Tab then moves focus on.
                txtArea.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;

                // City uses keyword list 2 with the same flow: seed from a letter key, modal pick,
                // copy the text, then Tab onward.
                ABM_6.MDI.frmList objList = new ABM_6.MDI.frmList();

                objList.strKeyCode = "City";
                objList.intKeyNo = 2;

                if ((e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z))
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstArea = new List<ABM6_Item.Keyword>();
                lstArea = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> Lst1 = new List<AmisysItem>();

                for (int i = 0; i < lstArea.Count; i++)
                {
                    Lst1.Add(new AmisysItem(lstArea[i].KeyValue__Z_KeyValue, lstArea[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = Lst1;
                // The city picker opens 30 pixels lower than the area picker (Y offset -25 against
                // -55) and is 30 pixels narrower (300 against 330).
                objList.X_Axis = gbWork.Location.X + 180;
                objList.Y_Axis = gbWork.Location.Y - 25;
                objList.W_Width = 300;

                objList.H_Height = 350;

                objList.ShowDialog();

                AmisysItem SelItem = (AmisysItem)objList.SelItem;
                // Setting txtCity.Text raises txtCity_TextChanged, so printingAddress runs with
                // the new city.
                txtCity.Text = SelItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtState_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                ShowDialogflag = true;

                // State uses keyword list 1. Its picker sits level with gbWork's top edge, 25
                // pixels below the city picker.
                ABM_6.MDI.frmList objList = new ABM_6.MDI.frmList();

                objList.strKeyCode = "State";
                objList.intKeyNo = 1;

                if ((e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z))
                {
                    objList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstArea = new List<ABM6_Item.Keyword>();
                lstArea = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> Lst1 = new List<AmisysItem>();


                for (int i = 0; i < lstArea.Count; i++)
                {
                    Lst1.Add(new AmisysItem(lstArea[i].KeyValue__Z_KeyValue, lstArea[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = Lst1;
                objList.X_Axis = gbWork.Location.X + 180;
                objList.Y_Axis = gbWork.Location.Y;
                objList.W_Width = 300;
                objList.H_Height = 350;

                objList.ShowDialog();

                AmisysItem SelItem = (AmisysItem)objList.SelItem;
                // The new text raises txtState_TextChanged, which refreshes the printing address.
                txtState.Text = SelItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;

                // Transport uses keyword list 12 with the same seed, pick and Tab flow as the
                // address pickers.
                ABM_6.MDI.frmList objList = new ABM_6.MDI.frmList();

                objList.strKeyCode = "Transport";
                objList.intKeyNo = 12;

                if ((e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z))
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstArea = new List<ABM6_Item.Keyword>();
                lstArea = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Lst1 = new List<AmisysItem>();

                for (int i = 0; i < lstArea.Count; i++)
                {
                    Lst1.Add(new AmisysItem(lstArea[i].KeyValue__Z_KeyValue, lstArea[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = Lst1;
                // Opens on the right side, 635 pixels across and 240 pixels below gbWork's origin,
                // and 20 pixels shorter (330) than the other pickers.
                objList.X_Axis = gbWork.Location.X + 635;
                objList.Y_Axis = gbWork.Location.Y + 240;
                objList.W_Width = 300;
                objList.H_Height = 330;

                objList.ShowDialog();

                AmisysItem SelItem = (AmisysItem)objList.SelItem;
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTDSType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only "No" hides and only "Yes" shows the TDS percentage box and its label. Any
                // other text, such as an empty selection, leaves their visibility unchanged.
                if (cmbTDSType.Text == "No")
                {
                    txtTdsPer.Visible = false;
                    lblTDSPer.Visible = false;
                }

                if (cmbTDSType.Text == "Yes")
                {
                    txtTdsPer.Visible = true;
                    lblTDSPer.Visible = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTdsPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same decimal rule, read from txtTdsPer's text: "2.5" refuses another '.', "2"
                // accepts one.
                if (txtTdsPer.Text.Contains("."))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCtPerson1_TextChanged(object sender, EventArgs e)
        {
            {
                try
                {
                    // A non-empty first contact name enables its button. Clearing the name
                    // disables the button and may remove a stored contact row.
                    if (txtCtPerson1.Text != "")
                    {
                        btnCtPer1.Enabled = true;
                    }
                    else
                    {
                        btnCtPer1.Enabled = false;
                        // The rows in CtPersonDetail are scanned for the first one flagged "1",
                        // and the user is asked once. Yes removes that row and No puts focus back
                        // in the box. Both answers return, so at most one row goes per event, and
                        // with no flagged row nothing is removed.
                        for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                            {
                                if (txtCtPerson1.Text == "")
                                {
                                    switch (MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                                    {
                                        case DialogResult.Yes:
                                            // RemoveAt uses the index found by the scan, and
                                            // returning straight away keeps the loop from running
                                            // on over the shortened list.
                                            ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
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
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    System.Windows.Forms.MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }

            }
        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void chkOppBalance_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checked: the balance is no longer typed, so the text box is disabled. btnOpening
                // and the agent-update box are enabled, and the sign is locked to "C".
                if (chkOppBalance.Checked == true)
                {
                    txtopeningBal.Enabled = false;
                    btnOpening.Enabled = true;
                    chkUpdateAgent.Enabled = true;
                    cmbSign.Enabled = false;
                    cmbSign.Text = "C";
                }
                // Unchecked: any references gathered through btnOpening are cleared, and the
                // balance resets to "0.00" for manual entry. The sign is unlocked but set back to
                // "C", and the opening button and agent-update box are disabled. Checked is either
                // true or false, so exactly one of the two blocks runs.
                if (chkOppBalance.Checked == false)
                {
                    if (ObjSuplier.Openingreferences != null)
                    {
                        if (ObjSuplier.Openingreferences.Count > 0)
                        {
                            ObjSuplier.Openingreferences.Clear();
                        }
                    }
                    txtopeningBal.Text = "0.00";
                    txtopeningBal.Enabled = true;
                    cmbSign.Enabled = true;
                    cmbSign.Text = "C";
                    btnOpening.Enabled = false;
                    chkUpdateAgent.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The decimal rule here reads txtcommPer's text: "1.5" there blocks a further '.',
                // while "1" allows one. Digits and backspace always pass.
                if (txtcommPer.Text.Contains("."))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        private void txtAccountName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Once the account name already holds an apostrophe, a further typed one is
                // swallowed. All other keys, and the first apostrophe, pass. A paste arrives as
                // text rather than as typed characters, so it is not checked here.
                if (txtAccountName.Text.Contains("'"))
                {
                    if (e.KeyChar == '\'')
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAccountCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same one-apostrophe rule for the account code: "O'K" blocks a second apostrophe,
                // "OK" accepts one.
                if (txtAccountCode.Text.Contains("'"))
                {
                    if (e.KeyChar == '\'')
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDisplayName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The display name follows the same rule, checked against its own text.
                if (txtDisplayName.Text.Contains("'"))
                {
                    if (e.KeyChar == '\'')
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label15_Click(object sender, EventArgs e)
        {

        }

        private void txtState_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Each change to the state text rebuilds the printing address, whether it comes
                // from a keystroke or from the state picker.
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAddress1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The first address line refreshes the printing address on every change.
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAddress2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Also fires when the area picker in txtAddress2_KeyDown sets this box's text.
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAddress3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The third address line refreshes the printing address on every change.
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtArea_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Fires both for typing and for a city chosen in txtCity_KeyDown.
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPinCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Pin code changes, limited to digits and one '.' by txtPinCode_KeyPress, also
                // rebuild the printing address.
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
    }
}

/*
 * Event handlers for a supplier account form: key filters for numeric and text boxes, pop-up
 * pickers that fill address, transport and bank fields from keyword lists, toggles for the TDS and
 * opening-balance controls, and the group combo that sets the debit/credit sign. Each picker
 * handler builds a frmList, loads it from Program.ObjKeywordDL.FillList with the same number it
 * sets as intKeyNo, shows it modally, copies the chosen item's text into its box and sends a Tab
 * to move on. Opening references and contact-person details live on the shared ObjSuplier object,
 * which btnOpening_Click, the opening-balance checkbox and the contact-name handler read and
 * change. Every method with a body wraps it in the same try/catch, which formats the exception
 * with the form and method name, shows it and writes it to the global exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ABM6_Item;
using ABM_6.MDI;
using System.Reflection;
using System.Linq;

namespace ABM_6.Forms.Account
{
    public partial class frmSupplierANew : Form
    {
        /// <summary>
        /// Runs when focus leaves the voucher combo and moves focus straight to the Save button, so
        /// the next key goes to Save.
        /// </summary>
        private void cmbAllvouchers_Leave(object sender, EventArgs e)
        {
            try
            {
                btnSave.Focus();
            }
            catch (Exception ex)
            {
                // The message reads "Err ~ <form name> ~  <method>()  :   <message> Source :
                // <source>"; GetCurrentMethod gives this handler's own name, so the log shows
                // which event failed. The same build, show and log steps end every catch block
                // below.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// Lets through digits, backspace (char 8) and at most one decimal point; any other
        /// character is swallowed by setting Handled to true.
        /// </summary>
        private void txtPymtTerms_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the whole current text, not the caret position: with "12.5"
                // in the box a second '.' is blocked wherever the caret is, while with "125" one
                // '.' is still accepted.
                if (txtPymtTerms.Text.Contains('.'))
                {

                    // Once a point exists only digits and backspace pass; if backspace removes the
                    // point, the next key sees no '.' and a point is allowed again.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                        e.Handled = true;
                    else
                        e.Handled = false;

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// Opens the opening-references dialog for this supplier, hands it any references already
        /// held, and on return stores the references and, when the dialog was not cancelled, shows
        /// its total as the opening balance.
        /// </summary>
        private void btnOpening_Click(object sender, EventArgs e)
        {
            try
            {

                frmOpening FrmOpe = new frmOpening();
                FrmOpe.strFlag = "P";
                // Only a non-empty list is handed over; a null list and an empty list both reach
                // the dialog as null.
                if (ObjSuplier.Openingreferences != null)
                {
                    if (ObjSuplier.Openingreferences.Count > 0)
                    {
                        FrmOpe.objOpeningRef = ObjSuplier.Openingreferences;
                    }
                    else
                    {
                        FrmOpe.objOpeningRef = null;
                    }
                }
                else
                {
                    FrmOpe.objOpeningRef = null;
                }

                // Only "New" and "Edit" are copied; any other SaveFlag leaves the dialog's
                // SaveFlag at whatever default frmOpening gives it.
                if (SaveFlag == "New")
                {
                    FrmOpe.SaveFlag = "New";
                }
                else if (SaveFlag == "Edit")
                {
                    FrmOpe.SaveFlag = "Edit";
                }

                // strFlag "P" and CustSuppFlag "PO" are fixed values for this form; what they
                // select is decided inside frmOpening.
                FrmOpe.CustSuppFlag = "PO";
     

                // ShowDialog blocks until the dialog closes, so every line below reads the values
                // the user left in it.
                FrmOpe.ShowDialog();

                // References are stored whenever the dialog returns a list whose ToString is not
                // empty, whatever CancelFlag holds; only the balance text depends on CancelFlag
                // being "N".
                if (FrmOpe.objOpeningRef != null && FrmOpe.objOpeningRef.ToString() != "")
                {
                    ObjSuplier.Openingreferences = FrmOpe.objOpeningRef;

                    if (FrmOpe.CancelFlag == "N")
                    {
                        // The total is shown with double.ToString in the current culture, so
                        // 1500.5 appears as "1500.5", not "1500.50", and 2000 appears as "2000".
                        double sum = FrmOpe.dblTotalOpening;
                        txtopeningBal.Text = sum.ToString();

                       
                    }
                    
                    

                }

                // Resets the flag on the closed dialog object after its values have been read;
                // FrmOpe is local, so nothing in this method reads it again.
                FrmOpe.CancelFlag = "N";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// When the company INI enables it, any key pressed in the second address line opens the
        /// area picker and puts the chosen area into this box.
        /// </summary>
        private void txtAddress2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Reads Add2Flag from the SupplierList section of the company INI, passing "F" as
                // the fallback; only the exact value "T" turns the picker on, and any other value
                // leaves the key to the text box.
                string commAly = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SupplierList", "Add2Flag", "F");
                if (commAly == "T")
                {
                    frmList frmLst = new frmList();
                    Weldano.AmisysItem Citem;
                    
                    // strKeyCode and intKeyNo are set on the picker before it is shown; the same
                    // number 3 is passed to FillList below, so the two stay paired.
                    frmLst.strKeyCode = "Area";
                    frmLst.intKeyNo = 3;
                    // KeyValue 65 to 90 are the A to Z keys, so a letter key seeds the picker's
                    // search text with that letter, e.g. pressing K gives "K"; other keys such as
                    // arrows or Enter still open the picker, but with no seed text.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                        frmLst.InputText = e.KeyCode.ToString();
                    List<ABM6_Item.Keyword> objKeyword = new List<ABM6_Item.Keyword>();
                    // Same keyword list as the area picker in txtArea_KeyDown, so both boxes offer
                    // the same choices.
                    objKeyword = Program.ObjKeywordDL.FillList(3);
                    List<AmisysItem> objList = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < objKeyword.Count; i++)
                    {
                        // Each keyword becomes one picker item built from its key value and group
                        // number, in the order FillList returns them.
                        objList.Add(new Weldano.AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
                    }

                    frmLst.Myitems = objList;
                    // Unlike the other pickers, this one has a fixed position instead of an offset
                    // from gbWork.
                    frmLst.X_Axis = 200;
                    frmLst.Y_Axis = 0;
                    frmLst.W_Width = 330;
                    frmLst.H_Height = 350;
                    frmLst.ShowDialog();
                    // SelItem is read after the modal dialog closes, and its Text replaces
                    // whatever was in the box.
                    Citem = frmLst.SelItem;
                    txtAddress2.Text = Citem.Text;
                    // Sending Tab moves focus to the next control in tab order once a value has
                    // been chosen.
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// Any key in the area box opens the area picker, with no INI check like the one on the
        /// second address line, and writes the chosen area here.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList frmLst = new frmList();
                Weldano.AmisysItem Citem;
               
                frmLst.strKeyCode = "Area";
                frmLst.intKeyNo = 3;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    frmLst.InputText = e.KeyCode.ToString();
                List<ABM6_Item.Keyword> objKeyword = new List<ABM6_Item.Keyword>();
                objKeyword = Program.ObjKeywordDL.FillList(3);
                List<AmisysItem> objList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objKeyword.Count; i++)
                {
                    objList.Add(new Weldano.AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
                }

                frmLst.Myitems = objList;
                // The picker is placed relative to gbWork, 180 to the right of and 55 above its
                // top-left corner, so it follows the group box if the layout moves.
                frmLst.X_Axis = this.gbWork.Location.X + 180;
                frmLst.Y_Axis = this.gbWork.Location.Y - 55;
                frmLst.W_Width = 330;
                frmLst.H_Height = 350;
                frmLst.ShowDialog();
                Citem = frmLst.SelItem;
                // This is the only picker in these handlers that is disposed after use; SelItem is
                // read before Dispose, and Citem keeps the reference used on the next line.
                frmLst.Dispose();
                txtArea.Text = Citem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// City picker; same flow as txtArea_KeyDown with keyword list 2, a 300-wide list and an
        /// offset 25 above gbWork.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
             try
            {
                frmList frmLst = new frmList();
                Weldano.AmisysItem Citem;

                frmLst.strKeyCode = "City";
                frmLst.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    frmLst.InputText = e.KeyCode.ToString();
                List<ABM6_Item.Keyword> objKeyword = new List<ABM6_Item.Keyword>();
                objKeyword = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> objList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objKeyword.Count; i++)
                {
                    objList.Add(new Weldano.AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
                }

                frmLst.Myitems = objList;
                frmLst.X_Axis = this.gbWork.Location.X + 180;
                frmLst.Y_Axis = this.gbWork.Location.Y -25;
                frmLst.W_Width = 300;
                frmLst.H_Height = 350;
                frmLst.ShowDialog();
                Citem = frmLst.SelItem;
                txtCity.Text = Citem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// State picker with keyword list 1, opened level with the top edge of gbWork.
        /// </summary>
        private void txtState_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList frmLst = new frmList();
                Weldano.AmisysItem Citem;

                frmLst.strKeyCode = "State";
                frmLst.intKeyNo = 1;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    frmLst.InputText = e.KeyCode.ToString();
                List<ABM6_Item.Keyword> objKeyword = new List<ABM6_Item.Keyword>();
                objKeyword = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> objList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objKeyword.Count; i++)
                {
                    objList.Add(new Weldano.AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
                }

                frmLst.Myitems = objList;
                frmLst.X_Axis = this.gbWork.Location.X + 180;
                frmLst.Y_Axis = this.gbWork.Location.Y;
                frmLst.W_Width = 300;
                frmLst.H_Height = 350;
                frmLst.ShowDialog();
                Citem = frmLst.SelItem;
                txtState.Text = Citem.Text;
                // When the chosen text differs from the current one, setting it fires
                // txtState_TextChanged, which calls printingAddress before focus moves on.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// Transport picker with keyword list 12, shown 635 to the right of and 240 below gbWork's
        /// corner and shorter (330) than the other lists.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
             try
            {
                frmList frmLst = new frmList();
                Weldano.AmisysItem Citem;

                frmLst.strKeyCode = "Transport";
                frmLst.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    frmLst.InputText = e.KeyCode.ToString();
                List<ABM6_Item.Keyword> objKeyword = new List<ABM6_Item.Keyword>();
                objKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> objList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objKeyword.Count; i++)
                {
                    objList.Add(new Weldano.AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
                }

                frmLst.Myitems = objList;
                frmLst.X_Axis = this.gbWork.Location.X + 635;
                frmLst.Y_Axis = this.gbWork.Location.Y + 240;
                frmLst.W_Width = 300;
                frmLst.H_Height = 330;
                frmLst.ShowDialog();
                Citem = frmLst.SelItem;
                txtTransport.Text = Citem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// Shows the TDS percentage box and its label only when the combo reads "Yes" and hides
        /// both on "No"; any other text leaves their visibility as it was.
        /// </summary>
        private void cmbTDSType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }


        /// <summary>
        /// Same one-decimal-point numeric filter as txtPymtTerms_KeyPress, applied to the TDS
        /// percentage.
        /// </summary>
        private void txtTdsPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtTdsPer.Text.Contains('.'))
                {

                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                        e.Handled = true;
                    else
                        e.Handled = false;

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// Enables the contact-person button while the first contact name has text; clearing the
        /// name disables it and offers to delete the stored contact details.
        /// </summary>
        private void txtCtPerson1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any non-empty text, even a single space, counts as a name and enables the
                // button.
                if (txtCtPerson1.Text != "")
                {
                    btnCtPer1.Enabled = true;
                }
                else
                {
                    btnCtPer1.Enabled = false;

                    // Walks the contact-person details on ObjSuplier.OAccount for an entry whose
                    // flag is "1"; both answers return, so at most the first such entry is
                    // handled, and when no entry has flag "1" nothing is asked.
                    for (int i1 = 0; i1 < ObjSuplier.OAccount.CtPersonDetail.Count; i1++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i1].Flag__PD_Flag == "1")
                        {
                            if (txtCtPerson1.Text == "")
                            {
                                // No keeps the entry and puts focus back in the name box, which
                                // stays empty, so the button stays disabled.
                                switch (MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                                {
                                    case DialogResult.Yes:
                                        // RemoveAt uses the loop index, which still points at the
                                        // flagged entry because the method returns right after,
                                        // before the loop could move over the shifted list.
                                        ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i1);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switches the opening balance between being typed by hand and being built from opening
        /// references.
        /// </summary>
        private void chkOppBalance_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checked: the balance box is locked because its value now comes from the
                // references dialog through btnOpening_Click, and the sign is fixed at "C".
                if (chkOppBalance.Checked == true)
                {
                    txtopeningBal.Enabled = false;
                    btnOpening.Enabled = true;
                    chkUpdateAgent.Enabled = true;
                    cmbSign.Enabled = false;
                    cmbSign.Text = "C";

                }
                // Unchecked: any stored references are cleared, the balance resets to "0.00" and
                // becomes editable, and the references button and agent option are turned off;
                // both branches leave the sign at "C".
                if (chkOppBalance.Checked == false)
                {


                    if (ObjSuplier.Openingreferences != null)
                    {
                        if (ObjSuplier.Openingreferences.Count > 0)
                        {
                            // Clear empties the list in place, so ObjSuplier keeps the same list
                            // object; a null list or an already empty list is left as it is.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }

        }
        /// <summary>
        /// Filters keys for txtcommPer, the box whose text this handler reads, with the same rule
        /// as the other numeric boxes: digits, backspace and one decimal point.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtcommPer.Text.Contains('.'))
                {

                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                        e.Handled = true;
                    else
                        e.Handled = false;

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// Acts only when the account name already contains an apostrophe: then a further
        /// apostrophe is swallowed and every other key passes. While the text has none, Handled is
        /// left unset, so any key, one apostrophe included, is accepted; typing ab'c keeps its
        /// apostrophe, and a second one is blocked.
        /// </summary>
        private void txtAccountName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAccountName.Text.Contains("'"))
                {
                    if (e.KeyChar != '\'')
                    {
                        e.Handled = false;
                    }
                    else
                        e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// Same apostrophe rule as txtAccountName_KeyPress, applied to the account code.
        /// </summary>
        private void txtAccountCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAccountCode.Text.Contains("'"))
                {
                    if (e.KeyChar != '\'')
                    {
                        e.Handled = false;
                    }
                    else
                        e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// Same apostrophe rule, applied to the display name.
        /// </summary>
        private void txtDisplayName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtDisplayName.Text.Contains("'"))
                {
                    if (e.KeyChar != '\'')
                    {
                        e.Handled = false;
                    }
                    else
                        e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        private void label15_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The state, the three address lines, the city and the pin code each call printingAddress
        /// on every text change, so it runs after each keystroke or picker choice in those boxes.
        /// </summary>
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
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        private void txtAddress1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        private void txtAddress2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// The area box's handler is empty, so changing the area alone does not call
        /// printingAddress.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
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
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }


        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets a fixed position and size for the transport account list and reloads its items on
        /// each call from the accounts under the transport group number held in Program.oGlobal.
        /// </summary>
        private void alstTransport_ShowList()
        {
            try
            {
                alstTransport.X_Axis = 630;
                alstTransport.Y_Axis = 100;
                alstTransport.W_Width = 300;
                alstTransport.H_Height = 350;
                alstTransport.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpTransport.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        private void txtMobileNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtOfficeNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void label35_Click(object sender, EventArgs e)
        {

        }

        private void label32_Click(object sender, EventArgs e)
        {

        }

        private void label19_Click(object sender, EventArgs e)
        {

        }

        private void label22_Click(object sender, EventArgs e)
        {

        }

        private void cmbTDSType_SelectedIndexChanged_1(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void txtprintingadd_TextChanged(object sender, EventArgs e)
        {

        }

        private void label24_Click(object sender, EventArgs e)
        {

        }

        private void txtBankAccNum_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void txtTINNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Bank-name picker with keyword list 22, shown 635 to the right of and 80 above gbWork's
        /// corner.
        /// </summary>
        private void txtBankName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList frmLst = new frmList();
                Weldano.AmisysItem Citem;

                frmLst.strKeyCode = "BankName";
                frmLst.intKeyNo = 22;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    frmLst.InputText = e.KeyCode.ToString();
                List<ABM6_Item.Keyword> objKeyword = new List<ABM6_Item.Keyword>();
                objKeyword = Program.ObjKeywordDL.FillList(22);
                List<AmisysItem> objList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objKeyword.Count; i++)
                {
                    objList.Add(new Weldano.AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
                }

                frmLst.Myitems = objList;
                frmLst.X_Axis = this.gbWork.Location.X + 635;
                frmLst.Y_Axis = this.gbWork.Location.Y - 80;
                frmLst.W_Width = 300;
                frmLst.H_Height = 350;
                frmLst.ShowDialog();
                Citem = frmLst.SelItem;
                txtBankName.Text = Citem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// Branch picker with keyword list 13, shown 635 to the right of and 55 above gbWork's
        /// corner.
        /// </summary>
        private void txtBranchName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList frmLst = new frmList();
                Weldano.AmisysItem Citem;

                frmLst.strKeyCode = "Branch";
                frmLst.intKeyNo = 13;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    frmLst.InputText = e.KeyCode.ToString();
                List<ABM6_Item.Keyword> objKeyword = new List<ABM6_Item.Keyword>();
                objKeyword = Program.ObjKeywordDL.FillList(13);
                List<AmisysItem> objList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objKeyword.Count; i++)
                {
                    objList.Add(new Weldano.AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
                }

                frmLst.Myitems = objList;
                frmLst.X_Axis = this.gbWork.Location.X + 635;
                frmLst.Y_Axis = this.gbWork.Location.Y - 55;
                frmLst.W_Width = 300;
                frmLst.H_Height = 350;
                frmLst.ShowDialog();
                Citem = frmLst.SelItem;
                txtBranchName.Text = Citem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        #region CmbUnderGrp
        /// <summary>
        /// Chooses the default balance sign from the selected group's account type: "A" or "I"
        /// gives "D", and any other type, an empty one included, gives "C".
        /// </summary>
        private void cmbUnderGrp_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The cast expects the AmisysItem objects that Fill_GroupCombo adds; if nothing is
                // selected, reading Text2 throws and the catch below shows and logs the error.
                AmisysItem objAmsItem = (AmisysItem)cmbUnderGrp.SelectedItem;
                string accType = objAmsItem.Text2;
                if (accType == "A" || accType == "I")
                {
                    cmbSign.Text = "D";
                }
                else
                {
                    cmbSign.Text = "C";
                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        /// <summary>
        /// Fills the group combo with the groups found under the supplier and worker group numbers
        /// and shows the first one.
        /// </summary>
        public void Fill_GroupCombo()
        {
            try
            {
                string mStr = "";
                List<AccountGroup> aList = new List<AccountGroup>();
                // The two group numbers are joined with a comma into one search string, e.g.
                // supplier 5 and worker 9 give "5,9".
                string searchStrNo = Program.oGlobal.GrpSupplier.ToString() + "," + Program.oGlobal.GrpWorker.ToString();
                aList = Program.ObjAccountDL.ReadAllUnderGroup(mStr, searchStrNo, "G", "");
                // Items are cleared before the fill, so calling this again replaces the list
                // instead of appending to it; if no groups come back, the combo stays empty and
                // its text is not set.
                cmbUnderGrp.Items.Clear();
                if (aList.Count > 0)
                {
                    for (int i = 0; i < aList.Count; i++)
                    {
                        // Each item carries the group's name, id and account type.
                        cmbUnderGrp.Items.Add(new AmisysItem(aList[i].Name__AM_AccName.ToString(), aList[i].Id__AM_AccId, aList[i].AccType__AM_AccType));
                    }
                    cmbUnderGrp.Text = cmbUnderGrp.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }



        #endregion




        /// <summary>
        /// The discount box uses the same filter: digits, backspace and a single decimal point, so
        /// "10.5" can be typed but a further '.' after it is blocked.
        /// </summary>
        private void txtDiscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtDiscount.Text.Contains('.'))
                {

                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                        e.Handled = true;
                    else
                        e.Handled = false;

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }





    }
}
